/*
 * Checks the AI3COM report layouts on hand-built 65-byte buffers: the identity reply read into a
 * DeviceInfo, the MCLK request and reply carrying hertz, and the supplies report in 20 mV steps.
 * The MCLK frequency travels low byte first, while the identity reply's baud rate is high byte
 * first.
 */
using System.Linq;
using System.Text;
using AUDINT3Comms;
using AUDINT4Comms;
using Xunit;

public class ReportTests
{
    static byte[] IdentityReply(string name, byte fwHigh, byte fwLow, byte usbMode)
    {
        byte[] reply = new byte[65];
        reply[1] = 0x01;
        reply[3] = usbMode;
        reply[4] = fwHigh;
        reply[5] = fwLow;
        // High byte first: 0x061A80 is 400000.
        reply[6] = 0x06; reply[7] = 0x1A; reply[8] = 0x80;     // 400000 Hz
        Encoding.ASCII.GetBytes(name.PadRight(16)).CopyTo(reply, 9);
        reply[25] = 90; reply[26] = 165;                        // AVDD 1.8 V, DVDD 3.3 V
        reply[31] = 1; reply[32] = 0x05;
        // Name and serial are both space-padded to 16 bytes, and the serial reads back trimmed to
        // "SN0042".
        Encoding.ASCII.GetBytes("SN0042".PadRight(16)).CopyTo(reply, 33);
        return reply;
    }

    [Fact]
    public void IdentityReplyIsReadOnlyFromAnAudint3()
    {
        var dev = new DeviceInfo();
        // Bytes 4 and 5 give firmware 0x0118, and mode byte 2 reads as UAC2.
        AI3COM.ReadDeviceInfo(dev, IdentityReply("AUDINT003", 0x01, 0x18, 2));
        Assert.Equal(DeviceTypes.AUDINT003, dev.DeviceType);
        Assert.Equal(0x118, dev.FWVersion);
        Assert.Equal(USBMode.UAC2, dev.UsbMode);
        Assert.Equal(400000, dev.I2CBaudRate);
        Assert.Equal(1.8, dev.SupplyVoltages.AVDD, 6);
        Assert.Equal(3.3, dev.SupplyVoltages.DVDD, 6);
        Assert.True(dev.SupplyVoltages.SupplyAuto && dev.SupplyVoltages.EN_AVDD && dev.SupplyVoltages.EN_DVDDIO);
        Assert.Equal("SN0042", dev.SerialString);

        // Firmware before 0x0110 has no USB mode byte.
        dev = new DeviceInfo();
        // 0x0105 is below 0x0110, so the mode byte is ignored even though it holds 2.
        AI3COM.ReadDeviceInfo(dev, IdentityReply("AUDINT003", 0x01, 0x05, 2));
        Assert.Equal(USBMode.NOAUDIO, dev.UsbMode);

        // Another board on the same ids is no AUDINT3.
        dev = new DeviceInfo();
        AI3COM.ReadDeviceInfo(dev, IdentityReply("AUDINT002", 0x01, 0x18, 2));
        Assert.Equal(DeviceTypes.UNSUPPORTED, dev.DeviceType);
        // A rejected name leaves FWVersion at 0.
        Assert.Equal(0, dev.FWVersion);
    }

    [Fact]
    public void MclkTravelsInHertzWithItsSource()
    {
        byte[] report = AI3COM.MclkReport(12288000, 1);
        // 12288000 is 0xBB8000, sent low byte first in bytes 5 to 8.
        Assert.Equal(new byte[] { 0x00, 0x31, 1, 1, 1, 0x00, 0x80, 0xBB, 0x00, 0 }, report.Take(10));

        byte[] reply = new byte[65];
        reply[1] = 0x31; reply[2] = 1; reply[3] = 0;
        reply[5] = 0x00; reply[6] = 0x00; reply[7] = 0x77; reply[8] = 0x01;
        AI3COM.ReadMclk(reply, out int freq, out byte source);
        Assert.Equal(24576000, freq);
        Assert.Equal(0, source);
    }

    [Fact]
    public void SuppliesGoOutIn20mVSteps()
    {
        var supplies = new BoardSupplies { AVDD = 1.8, DVDD = 1.2, DVDDIO = 3.3, HPVDD = 5.0, I2CVDD = 1.8, IOVDD = 0, SupplyAuto = true, enables = 0x3F };
        byte[] report = AI3COM.SuppliesReport(supplies);
        // Each voltage is divided by 0.02 V (1.8→90, 1.2→60, 3.3→165, 5.0→250, 0→0) in the order
        // AVDD, DVDD, DVDDIO, HPVDD, I2CVDD, IOVDD, with the auto flag and enables byte after
        // them.
        Assert.Equal(new byte[] { 0x00, 0x30, 0, 90, 60, 165, 250, 90, 0, 0, 1, 0x3F }, report.Take(12));
    }
}
