/*
 * Drives the AUDINT3 interface with no board attached: the main window's tabs, status text and
 * address box, the log window fed by the driver's log, the automation server's TCP echo, the
 * signal generator's unit conversions, and an xlsx export and import of NVM packets and sequences.
 * The tests share the automation ports, so each one that builds a MainForm or AutomationServer
 * first waits until they are free. Windows and servers are closed or disposed at the end of each
 * test.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AUDINT3Interface;
using AUDINT4Comms;
using Xunit;

namespace AUDINT3Interface.Tests
{
    public class AUDINT3InterfaceTests
    {
        // The automation server binds TCP 6381 and UDP 6382 on loopback; a server closed by an earlier
        // test lets go of its UDP port only when its thread wakes, so each test waits for it.
        static void WaitForAutomationPorts()
        {
            // Up to 100 tries 50 ms apart, about 5 s; if the port is still held after that, the
            // method returns anyway and the test proceeds.
            for (int i = 0; i < 100; i++)
            {
                // Binding UDP 6382 and closing it at once shows the port is free and releases it
                // again for the next server.
                try { new UdpClient(6382).Close(); return; }
                catch (SocketException) { Thread.Sleep(50); }
            }
        }

        [Fact]
        public void WindowOpensAndClosesWithNoBoard()
        {
            WaitForAutomationPorts();
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            var tabs = form.Controls.OfType<TabControl>().Single();
            // Aux controls and DSP are removed at start; Ctrl+U brings the aux tab back.
            Assert.Equal(new[] { "tpI2C", "tpBoardCtrl", "tpAudioControl", "tpSequences" },
                         tabs.TabPages.Cast<TabPage>().Select(p => p.Name));
            Assert.Equal("Interface Board Disconnected", form.Controls.OfType<StatusStrip>().Single().Items[2].Text);
            // Enter in an emptied slave address box keeps the address shown
            var address = (ComboBox)form.Controls.Find("cmbI2CSlaveAddress", true).Single();
            string binary = form.Controls.Find("lblI2CAddressBinary", true).Single().Text;
            // A blank address; the assertion below requires the binary label to stay unchanged
            // after Enter.
            address.Text = " ";
            // OnKeyPress is protected, so reflection raises an Enter key press on the combo box
            // directly, with no real keyboard event.
            typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(address, new object[] { new KeyPressEventArgs('\r') });
            Assert.Equal(binary, form.Controls.Find("lblI2CAddressBinary", true).Single().Text);
            form.Close();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void EvalBoardBoxWindowHidesSequencesTab()
        {
            WaitForAutomationPorts();
            // Only hideSequencesTab is set; the tab list is checked without showing the window.
            var form = new MainForm(null, null, hideSequencesTab: true);
            var tabs = form.Controls.OfType<TabControl>().Single();
            Assert.DoesNotContain("tpSequences", tabs.TabPages.Cast<TabPage>().Select(p => p.Name));
            form.Close();
        }

        [Fact]
        public void LogMenuOpensLogWindowFedByBoardLog()
        {
            WaitForAutomationPorts();
            var board = new AUDINT3Comms.AI3COM();
            var form = new MainForm(board);
            form.Show();
            var tools = (ToolStripMenuItem)form.MainMenuStrip.Items["fileToolStripMenuItem"];
            // PerformClick runs the Log item's handler under the file menu as a user click would.
            tools.DropDownItems["logToolStripMenuItem"].PerformClick();
            var log = Application.OpenForms.OfType<AUDINT4Interface.LogForm>().Single();
            // A log entry written straight to the driver, with no board, must reach the open
            // window's text box in the form "[device serial] <operation>  ...Success".
            board._log.LogEntryStart(new DeviceInfo { DeviceString = "AUDINT3", SerialString = "42" }, "I2CWrite");
            board._log.LogEntryFinish(true);
            Assert.Contains("[AUDINT3 42] <I2CWrite>  ...Success", log.Controls.OfType<TextBox>().Single().Text);
            log.Close();
            form.Close();
        }

        [Fact]
        public void AutomationServerEchoesUnknownCommandInUpperCase()
        {
            WaitForAutomationPorts();
            var server = new AutomationServer(new AUDINT3Comms.AI3COM(), new SigGenData(new AUDINT3Comms.AI3COM(), new Panel()));
            try
            {
                using (var client = new TcpClient())
                {
                    for (int i = 0; !client.Connected; i++)
                    {
                        // Retries up to 50 times, 50 ms apart, while the server thread starts; the
                        // filter lets the failure after the last retry escape and fail the test.
                        try { client.Connect(IPAddress.Loopback, 6381); }
                        catch (SocketException) when (i < 50) { Thread.Sleep(50); }
                    }
                    var stream = client.GetStream();
                    // A server that never replies fails the read after 5 s instead of hanging the
                    // run.
                    stream.ReadTimeout = 5000;
                    byte[] msg = Encoding.ASCII.GetBytes("hello board");
                    stream.Write(msg, 0, msg.Length);
                    byte[] reply = new byte[64];
                    int n = stream.Read(reply, 0, reply.Length);
                    Assert.Equal("HELLO BOARD", Encoding.ASCII.GetString(reply, 0, n));
                }
            }
            finally
            {
                // Disposed in finally, so the server is stopped even when an assertion fails.
                server.Dispose();
            }
        }

        [Fact]
        public void SignalGeneratorConvertsBetweenUnits()
        {
            var sg = new SigGenData(new AUDINT3Comms.AI3COM(), new Panel());
            // eps = 2·sin(π·f/(2·fs)): 1.0 (2^29) at 48 kHz is fs/3 = 16 kHz.
            sg.EpsilonArray = new[] { 1 << 29 };
            // Epsilon 1.0 gives sin(π·f/(2·fs)) = 0.5, so π·f/(2·fs) = π/6 and f = fs/3.
            Assert.Equal(16000.0, sg.GetFrequency(0, "Hz"), 6);
            Assert.Equal("16.0000 kHz", sg.GetFrequencyString(0, "Hz"));
            // 16000/48000 = 0.33333, shown as 333.33 thousandths of fs or as 33.333 percent; Hex
            // shows the raw 2^29.
            Assert.Equal("333.33 mf / fs", sg.GetFrequencyString(0, "f / fs"));
            Assert.Equal("33.333 %fs", sg.GetFrequencyString(0, "%fs"));
            Assert.Equal("0x20000000", sg.GetFrequencyString(0, "Hex"));
            sg.SetSamplingFrequency(96000);
            // The same epsilon at twice the sampling rate is twice the frequency: 96000/3.
            Assert.Equal(32000.0, sg.GetFrequency(0, "Hz"), 6);
            // Half of full scale is -6.021 dBFS.
            sg.AmplitudeArray = new[] { int.MaxValue / 2 };
            // 20·log10(0.5) = −6.021; FFS shows the same 0.5 as 500.00 thousandths.
            Assert.Equal("-6.021 dBFS", sg.GetAmplitudeString(0, "dBFS"));
            Assert.Equal("500.00 mFFS", sg.GetAmplitudeString(0, "FFS"));
            Assert.Equal(double.NaN, sg.GetAmplitude(0, "volts"));
            // Out-of-range values are refused before anything is sent to the board.
            Assert.False(sg.SetFrequency(0, 0.6, "f / fs"));
            Assert.False(sg.SetAmplitude(0, 1.0, "dBFS"));
        }

        [Fact]
        public void XlsxExportThenImportRoundTripsSequencesAndPackets()
        {
            // A GUID in the name keeps runs from sharing a file, and the finally block deletes it.
            string path = Path.Combine(Path.GetTempPath(), "ai3-nvm-" + Guid.NewGuid().ToString("N") + ".xlsx");
            var packets = new[] { new NVMPacket(7), new NVMPacket(7) };
            packets[0].SlaveAddress = 0x3A; packets[0].ReadCount = 2; packets[0].WriteCount = 3;
            packets[0].SetWriteData(0, 0x20); packets[0].SetWriteData(1, 0xBB); packets[0].SetWriteData(3, 0xFF);
            packets[1].SlaveAddress = 0x78; packets[1].WriteCount = 1; packets[1].SetWriteData(0, 0x01);
            var sequences = new[] { new NVMSequence(16), new NVMSequence(16) };
            sequences[0].SlaveAddress = 0x3A;
            sequences[0].SetInterruptEvent(NVMSequence.InteruptEvent.Falling);
            sequences[0].SetTurnOnEvent(true);
            // Sequence 0 fills packet slots 0 and 2 and leaves slot 1 empty, while sequence 1 uses
            // a button event and slot 1, so both kinds of trigger and a gap between slots go
            // through the export.
            sequences[0].SetPacketIndex(0, 1); sequences[0].SetPacketDelay(0, 1230);
            sequences[0].SetPacketIndex(2, 300); sequences[0].SetPacketDelay(2, 655350);
            sequences[1].SetButtonEvent(5);
            sequences[1].SetPacketIndex(1, 2);
            try
            {
                Assert.True(new xlsxReaderWriter().exportNVMDataToXlsx(path, ref packets, ref sequences));
                var packetsIn = new[] { new NVMPacket(7), new NVMPacket(7) };
                var sequencesIn = new[] { new NVMSequence(16), new NVMSequence(16) };
                Assert.True(new xlsxReaderWriter().importNVMDataFromXlsx(path, ref packetsIn, ref sequencesIn));
                for (int i = 0; i < 2; i++)
                {
                    // Each object is compared through its own serialised bytes, so every field
                    // that LoadData writes must survive the round trip.
                    Assert.Equal(Bytes(packets[i]), Bytes(packetsIn[i]));
                    Assert.Equal(Bytes(sequences[i]), Bytes(sequencesIn[i]));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        static byte[] Bytes(NVMPacket p) { var b = new byte[p.PacketLength]; p.LoadData(b, 0, 0, b.Length); return b; }
        static byte[] Bytes(NVMSequence s) { var b = new byte[s.SequenceLength]; s.LoadData(b, 0, 0, b.Length); return b; }
    }
}
