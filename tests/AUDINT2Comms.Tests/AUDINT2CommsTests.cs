using System.Linq;
using AUDINT2Comms;
using Xunit;

public class AUDINT2CommsTests
{
    [Fact]
    public void ClockChangeReportGivesHertzAndSource()
    {
        // The report AI2COM's async thread decodes for command 129: source in byte 4, the PLL
        // frequency in whole hertz from byte 5, low byte first.
        var report = new byte[65];
        report[1] = 129;
        report[4] = 2;
        report[5] = 0x00; report[6] = 0x00; report[7] = 0x77; report[8] = 0x01; // 0x01770000 = 24576000

        var e = new AUDINT4Comms.ClockingChangeEventArgs(report);

        Assert.Equal(24576000, e.PllFrequency);
        Assert.Equal(2, e.ReferenceSource);
    }

    [Fact]
    public void IrqServiceBatchFitsOneReportAndSplitsTheReply()
    {
        var svc = new AutoIrqService();
        var first = new AutoIrqService.I2CPacket(0x38, 5, 2, new byte[] { 0x10, 0x20 });
        var second = new AutoIrqService.I2CPacket(0x39, 1, new byte[] { 0x30 });
        Assert.True(svc.AddI2CPacket(first));
        Assert.True(svc.AddI2CPacket(second));
        Assert.False(svc.AddI2CPacket(new AutoIrqService.I2CPacket(0x3A, 0, new byte[50])));

        byte[] report = svc.GetUsbPacket();
        Assert.Equal(new byte[] { 0, 0x52, 0, 0x38, 5, 2, 2, 0x10, 0x20, 0x39, 0, 1, 1, 0x30, 0 }, report.Take(15));

        // Reply: per packet a status byte, the read count, then the data.
        var reply = new byte[65];
        new byte[] { 1, 2, 0xAA, 0xBB, 0, 1, 0xCC }.CopyTo(reply, 3);
        Assert.True(svc.SetUsbReturnPacket(reply));
        Assert.True(first.Status);
        Assert.Equal(new byte[] { 0xAA, 0xBB }, first.ReadData);
        Assert.False(second.Status);
        Assert.Equal(new byte[] { 0xCC }, second.ReadData);

        reply[4] = 3; // a read count other than the one asked for
        Assert.False(svc.SetUsbReturnPacket(reply));
    }
}
