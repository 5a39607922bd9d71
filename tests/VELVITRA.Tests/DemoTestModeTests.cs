using System;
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

    [Fact]
    public void WriteAllWritesTheMapsRegistersToTheBoardBeforeAnyReset() => program.OnUi(() => InTestMode("0x7E", () =>
    {
        Gui.Board.WriteRegister(RegisterSpace.DUT, 0x2036, 0x00);
        EVKitGUI.DUTRegMap.SetRegister(0x2036, 0x5A); // changed in the Control Registers tab

        Gui.Field<Button>(Gui.Window, "buttonWriteAll").PerformClick();

        Gui.Board.ReadRegister(RegisterSpace.DUT, 0x2036, out byte onBoard);
        Assert.Equal(0x5A, onBoard);
    }));
}
