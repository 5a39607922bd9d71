using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AUDINT4Comms;
using AUDINT4Interface;
using Xunit;

namespace AUDINT4Interface.Tests
{
    public class AUDINT4InterfaceTests
    {
        static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        static void Call(object form, string name, params object[] args) =>
            form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);

        // The automation server binds TCP 6385 on loopback from its own thread; a client is sent once it listens.
        static byte[] ExchangeWithAutomationServer(byte[] msg)
        {
            using (var client = new TcpClient())
            {
                for (int i = 0; !client.Connected; i++)
                {
                    try { client.Connect(IPAddress.Loopback, 6385); }
                    catch (SocketException) when (i < 50) { Thread.Sleep(50); }
                }
                var stream = client.GetStream();
                stream.ReadTimeout = 5000;
                stream.Write(msg, 0, msg.Length);
                byte[] reply = new byte[64];
                int n = stream.Read(reply, 0, reply.Length);
                return reply.Take(n).ToArray();
            }
        }

        [Fact]
        public void WindowOpensAndClosesWithNoBoard()
        {
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            // Sequences, aux controls and DSP are taken out at start.
            Assert.Equal(new[] { "tpI2C", "tpBoardCtrl", "tpAudioControl" },
                         Field<TabControl>(form, "tcTabs").TabPages.Cast<TabPage>().Select(p => p.Name));
            Assert.Equal("Interface Board Disconnected", Field<StatusStrip>(form, "ssStatus").Items[2].Text);
            // A text message to the automation server is echoed and shown in the output box (through the UI thread).
            var echo = Task.Run(() => ExchangeWithAutomationServer(Encoding.ASCII.GetBytes("ping")));
            while (!echo.IsCompleted) Application.DoEvents();
            Assert.Equal("PING", Encoding.ASCII.GetString(echo.Result));
            Assert.EndsWith("ping", Field<RichTextBox>(form, "txtOutput").Text.TrimEnd());
            form.Close();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void IdPinReadingShowsVoltsOhmsAndStatistics()
        {
            var form = new MainForm();
            try
            {
                form.Show();
                Call(form, "btnIDPinStatClear_Click", null, EventArgs.Empty);
                Field<LookAndFeel.ADINumericUpDown>(form, "numIDPinReferenceOffset").Value = 100;
                Call(form, "WriteIDPinTextBoxes", 32868);
                Call(form, "WriteIDPinTextBoxes", 32668);
                // The statistics and the raw fields keep the reading; the conversions use it less the offset:
                // (32568 + 3.173) / 19972 V, and 52000·32568 / (65500 − 32568) Ω.
                Assert.Equal("32668", Field<TextBox>(form, "txtIDReadingDec").Text);
                Assert.Equal("0x7F9C", Field<TextBox>(form, "txtIDReadingHex").Text);
                Assert.Equal("1.6308V", Field<TextBox>(form, "txtIDReadingVolts").Text);
                Assert.Equal("51425Ω", Field<TextBox>(form, "txtIDReadingOhms").Text);
                Assert.Equal("32768", Field<TextBox>(form, "txtIDPinValueAverage").Text);
                Assert.Equal("32668", Field<TextBox>(form, "txtIDPinValueMin").Text);
                Assert.Equal("32868", Field<TextBox>(form, "txtIDPinValueMax").Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void LogWindowShowsTheDriversLog()
        {
            var board = new AI4COM();
            var form = new MainForm(board);
            try
            {
                form.Show();
                Call(form, "logToolStripMenuItem_Click", null, EventArgs.Empty);
                board._log.LogEntryStart(new DeviceInfo { DeviceString = "AUDINT4", SerialString = "0001" }, "Probe");
                board._log.LogEntryFinish(true);
                var log = Field<LogForm>(form, "_logForm");
                Assert.Contains("[AUDINT4 0001] <Probe>  ...Success", log.Controls.OfType<TextBox>().Single().Text);
                log.Close();
                Assert.Null(Field<LogForm>(form, "_logForm"));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void AutomationServerEchoesTextAndAnswersCommandsWithNoBoard()
        {
            var server = new AutomationServer(new AI4COM(), null);
            try
            {
                // Read audio clock (0x31) with no board: command echoed, failure code, no frequency.
                Assert.Equal(new byte[] { 0x31, 0, 0, 0, 0, 0 }, ExchangeWithAutomationServer(new byte[] { 0x31 }));
                // DUT I2C write and read (0x01) shorter than its write count: header echoed with code 0.
                Assert.Equal(new byte[] { 0x01, 0x3A, 0, 1 }, ExchangeWithAutomationServer(new byte[] { 0x01, 0x3A, 2, 1, 0x10 }));
                // A client that stays quiet past the server's 100 ms read timeout is dropped; the server goes on serving
                // (text that is not a command is echoed in upper case).
                using (var idle = new TcpClient())
                {
                    idle.Connect(IPAddress.Loopback, 6385);
                    Thread.Sleep(300);
                }
                Assert.Equal("AGAIN", Encoding.ASCII.GetString(ExchangeWithAutomationServer(Encoding.ASCII.GetBytes("again"))));
            }
            finally
            {
                server.Dispose();
            }
        }

        [Fact]
        public void FirmwareUtilityLoadsHexFileAndStopsAtEraseWithNoBootloader()
        {
            string path = Path.Combine(Path.GetTempPath(), "ai4-fw-" + Guid.NewGuid().ToString("N") + ".hex");
            var image = Enumerable.Range(0, 2048).Select(i => (byte)i).ToArray();
            Assert.True(new HexWriter().WriteHexFile(image, 0x08004000, path));
            var form = new FirmwareUtility(new AI4COM());
            try
            {
                form.Show();
                var output = Field<RichTextBox>(form, "txtOutput");
                Call(form, "btnProgram_Click", null, EventArgs.Empty);
                Assert.Contains("Load HEX File Before Programming", output.Text);

                var update = Field<FirmwareUpdate>(form, "fu");
                Assert.Equal(2048, update.LoadHexFile(path));
                Assert.Equal(0x08004000u, update.hexReader.lowestAddress);
                Call(form, "btnProgram_Click", null, EventArgs.Empty);
                // Erase fails with no bootloader attached, and the sequence ends there.
                Assert.Contains("Error Erasing Flash", output.Text);
                Assert.DoesNotContain("Programming Flash", output.Text);
            }
            finally
            {
                form.Close();
                File.Delete(path);
            }
        }

        [Fact]
        public void FirmwareUtilityForAudint3EntersUpdateModeThroughItsDriver()
        {
            var form = new FirmwareUtility(new AUDINT3Comms.AI3COM());
            try
            {
                form.Show();
                form.HostConnectionStatusChange(false);
                Assert.Contains("Interface board disconnected", Field<RichTextBox>(form, "txtOutput").Text);
                // The reset goes to the AUDINT3 driver (which refuses it with no board), not to a missing AI4COM.
                Call(form, "btnEnterExit_Click", null, EventArgs.Empty);
            }
            finally
            {
                form.Close();
            }
        }
    }
}
