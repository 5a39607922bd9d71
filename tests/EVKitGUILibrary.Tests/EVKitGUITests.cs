using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using CommManager;
using EVKitGUILibrary;
using RegisterMapTypes;
using Xunit;

/// <summary>
/// The main window as a program joins it: a DUT map added, shown on the virtual board (no board is
/// attached, so it starts in demo mode).
/// </summary>
public class EVKitGUITests
{
    const string Spirit = "http://www.spiritconsortium.org/XMLSchema/SPIRIT/1685-2009";

    static string Register(string name, string offset) =>
        $"<spirit:register><spirit:name>{name}</spirit:name><spirit:displayName>{name}</spirit:displayName>" +
        $"<spirit:addressOffset>{offset}</spirit:addressOffset><spirit:reset><spirit:value>0</spirit:value></spirit:reset>" +
        $"<spirit:field><spirit:name>{name}_F</spirit:name><spirit:description></spirit:description><spirit:bitOffset>0</spirit:bitOffset>" +
        "<spirit:bitWidth>8</spirit:bitWidth><spirit:access>read-write</spirit:access></spirit:field></spirit:register>";

    // Registers 0x2000-0x2002.
    static readonly string DutMap =
        $"<spirit:component xmlns:spirit=\"{Spirit}\"><spirit:memoryMaps><spirit:memoryMap><spirit:addressBlock>" +
        "<spirit:baseAddress>0x2000</spirit:baseAddress>" + Register("R0", "0x00") + Register("R1", "0x01") + Register("R2", "0x02") +
        "</spirit:addressBlock></spirit:memoryMap></spirit:memoryMaps></spirit:component>";

    /// <summary>
    /// Builds and shows a window on its own UI thread and runs the test there. The register maps
    /// are static, so each window starts from a fresh DUT map.
    /// </summary>
    static void WithShownWindow(Action<EVKitGUI> test, RegMapResources resources = null)
    {
        ExceptionDispatchInfo failure = null;
        var ui = new Thread(() =>
        {
            try
            {
                EVKitGUI._RegMaps.Clear();
                using (var gui = new EVKitGUI())
                {
                    gui.AddRegMapFile(DutMap, RegMapFileType.PDP, RegisterSpace.DUT, resources);
                    gui.AddRegisterMapTab("Registers", RegisterSpace.DUT, false);
                    gui.Show();   // Load shows the splash screen, which closes on its own timer
                    Application.DoEvents();
                    test(gui);
                }
            }
            catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
        });
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
        ui.Join();
        failure?.Throw();
    }

    static T Find<T>(Control gui, string name) where T : Control => (T)gui.Controls.Find(name, true).Single();

    static ToolStripMenuItem MenuItem(EVKitGUI gui, string menu, string item) =>
        (ToolStripMenuItem)((ToolStripMenuItem)gui.menuStrip1.Items[menu]).DropDownItems[item];

    static byte Cached(int address)
    {
        EVKitGUI.DUTRegMap.GetRegister(address, out byte value);
        return value;
    }

    [Fact]
    public void ConfigSavedByTheTranslatorIsLoadedOntoTheVirtualBoardAndReadBack()
    {
        WithShownWindow(gui =>
        {
            string file = Path.GetTempFileName();
            var saved = new ConfigData("1.0");
            saved.AddDevice(0xFF, -1, new List<(int, byte)> { (0x2001, 0x5A), (0x2002, 0xA5) }, new List<(int, byte)> { (0x2000, 0x33) });
            using (var stream = File.Create(file))
                Assert.True(ConfigTranslator.WriteConfigFile(stream, saved));

            // The file's test registers are written in device test mode.
            int testModeEntries = 0;
            CustomTestModeSequenceHandler enterTestMode = (sender, args) => testModeEntries++;
            gui.CustomEnterTestModeSequence += enterTestMode;
            using (var stream = File.OpenRead(file))
                Assert.True(gui.LoadConfigFile(stream));
            gui.CustomEnterTestModeSequence -= enterTestMode;
            File.Delete(file);
            Assert.Equal(1, testModeEntries);
            Assert.Equal(0x33, Cached(0x2000));
            Assert.Equal(0x5A, Cached(0x2001));
            Assert.Equal("File Load Complete", gui.ADIStatusStrip1.Items[0].Text);

            // The log tab's Read button reads one register from the board into the log.
            var tabs = Find<TabControl>(gui, "ADITabControlMain");
            tabs.SelectedTab = tabs.TabPages["tabPageLog"];
            Find<TextBox>(gui, "textBoxRegAddr").Text = "0x2002";
            Find<Button>(gui, "ADIButtonRead").PerformClick();
            string log = Find<RichTextBox>(gui, "richTextBoxLog").Text;
            Assert.Contains("Registers written to", log);
            Assert.Contains("Reg 0x2002, Data 0xA5", log);

            // Read All (open on the demo board in test mode) reads every register back into the map.
            EVKitGUI.DUTRegMap.SetRegister(0x2001, 0x00);
            gui.ShowGUITestMode();
            Find<Button>(gui, "buttonReadAll").PerformClick();
            gui.ADIButtonHideTest.PerformClick();
            Assert.Equal(0x5A, Cached(0x2001));
            Assert.Equal(0xA5, Cached(0x2002));
        });
    }

    [Fact]
    public void ReadAllReadsARegisterBehindAReadConditionAndThenRestoresTheCondition()
    {
        // R2 reads only while R0_F is 1, and it is the last register read
        var resources = new RegMapResources();
        resources.ReadRegisterConditions.Add(new List<CommAccessCondition> { new CommAccessCondition("R0_F", 1, 0) }, new[] { 0x2002 });
        WithShownWindow(gui =>
        {
            var board = (CommManager.CommManager)typeof(EVKitGUI).GetField("commManager", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(gui);
            board.WriteRegister(RegisterSpace.DUT, 0x2000, 0x10);
            board.WriteRegister(RegisterSpace.DUT, 0x2002, 0xA5);

            gui.ShowGUITestMode();
            Find<Button>(gui, "buttonReadAll").PerformClick();
            gui.ADIButtonHideTest.PerformClick();

            Assert.Equal(0xA5, Cached(0x2002));
            board.ReadRegister(RegisterSpace.DUT, 0x2000, out byte r0);
            Assert.Equal(0x10, r0);
        }, resources);
    }

    [Fact]
    public void ShownWindowIsInDemoModeAndItsMenuItemsReachTheirHandlers()
    {
        WithShownWindow(gui =>
        {
            Assert.Equal("Demo Mode", gui.ADIStatusStrip1.Items[0].Text);
            Assert.Equal("EV System Not Ready", gui.ADIStatusStrip1.Items[3].Text);

            var tabs = Find<TabControl>(gui, "ADITabControlMain");
            var communicationLog = MenuItem(gui, "viewToolStripMenuItem", "communicationLogToolStripMenuItem");
            communicationLog.PerformClick();
            Assert.False(tabs.TabPages.ContainsKey("tabPageLog"));
            communicationLog.PerformClick();
            Assert.True(tabs.TabPages.ContainsKey("tabPageLog"));

            // Device > Reset on the demo board clears the map.
            EVKitGUI.DUTRegMap.SetRegister(0x2000, 0x77);
            MenuItem(gui, "deviceToolStripMenuItem", "resetToolStripMenuItem").PerformClick();
            Assert.Equal(0, Cached(0x2000));
        });
    }

    [Fact]
    public void LoadSettingsDialogClosedLeavesTheWindowUsable()
    {
        WithShownWindow(gui =>
        {
            // the user closes the Load Configuration File dialog once it shows
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != gui && f.Visible && f.Text == "Load Configuration File");
                if (dialog == null) return;
                timer.Stop();
                dialog.Close();
            };
            timer.Start();
            MenuItem(gui, "filieToolStripMenuItem", "loadSettingsToolStripMenuItem").PerformClick();
            timer.Dispose();

            Assert.Equal("File Load Canceled", gui.ADIStatusStrip1.Items[0].Text);
            Assert.True(gui.Enabled);
        });
    }
}
