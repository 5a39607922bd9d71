using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommManager;
using EVKitGUILibrary;
using Xunit;

/// <summary>
/// Test mode shown on the demo board (no board attached), as Ctrl+T and the password show it.
/// Each test leaves test mode hidden and no device address picked.
/// </summary>
[Collection("Program")]
public class DemoTestModeTests
{
    private readonly RunningProgram program;
    public DemoTestModeTests(RunningProgram program) { this.program = program; }

    static void InTestMode(string address, Action steps)
    {
        var addresses = Gui.Window.comboBoxActiveDeviceAddress;
        Gui.Window.ShowGUITestMode(); // what the password dialog calls on "AudioHertz"
        try
        {
            addresses.SelectedItem = address; // picked in "Device Address:" (null: none)
            steps();
        }
        finally
        {
            addresses.SelectedIndex = -1;
            Gui.Window.ADIButtonHideTest.PerformClick();
        }
    }

    /// <summary>Clicks a File menu item and answers its save dialog with the file name.</summary>
    static void SaveAs(string menuItem, string fileName)
    {
        var timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Gui.Window && f.Visible && f.Text.StartsWith("Save Configuration File"));
            if (dialog == null) return;
            timer.Stop();
            dialog.Controls.OfType<ComboBox>().Single(c => c.Text == "").Text = fileName;
            dialog.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
        };
        timer.Start();
        ((ToolStripMenuItem)Gui.Window.menuStrip1.Items["filieToolStripMenuItem"]).DropDownItems[menuItem].PerformClick();
        timer.Dispose();
    }

    [Fact]
    public void WriteAllWritesTheMapsRegistersToTheBoardBeforeAnyReset() => program.OnUi(() => InTestMode("0x7E", () =>
    {
        Gui.Board.WriteRegister(RegisterSpace.DUT, 0x2036, 0x00);
        EVKitGUI.DUTRegMap.SetRegister(0x2036, 0x5A); // changed in the Control Registers tab

        Gui.Field<Button>(Gui.Window, "buttonWriteAll").PerformClick();

        Gui.Board.ReadRegister(RegisterSpace.DUT, 0x2036, out byte onBoard);
        Assert.Equal(0x5A, onBoard);
    }));

    [Fact]
    public void ControlRegisterSettingsAreSavedAfterTestModeIsEnteredAndExited() => program.OnUi(() => InTestMode(null, () =>
    {
        EVKitGUI.DUTRegMap.SetRegister(0x2010, 0x5A);
        Gui.Window.ADIButtonEnterTestMode.PerformClick();
        Gui.Window.ADIButtonExitTestMode.PerformClick();
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        SaveAs("saveCtrl", Path.Combine(folder, "settings"));

        Assert.Contains("0x2010\t0x5A", File.ReadAllText(Directory.GetFiles(folder).Single()));
        Directory.Delete(folder, true);
    }));
}
