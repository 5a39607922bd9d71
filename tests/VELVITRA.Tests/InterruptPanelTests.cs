/*
 * Drives the interrupt panel in the running program's diagram tab on its UI thread. Each test
 * raises click handlers on the panel's buttons and table cells, then checks a checkbox or the
 * virtual board's bit fields.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CommManager;
using EVKitGUILibrary;
using VELVITRA;
using Xunit;

[Collection("Program")]
public class InterruptPanelTests
{
    private readonly RunningProgram program;
    public InterruptPanelTests(RunningProgram program) { this.program = program; }

    static InterruptRawStateFlagEnClrForm Panel => Gui.DiagramTab.Panel2.Controls.OfType<InterruptRawStateFlagEnClrForm>().Single();

    /// <summary>
    /// Cells are matched by their Tag holding a bit field name; Single fails when a name is missing
    /// or shared.
    /// </summary>
    static Control Cell(string bitField) =>
        Gui.Field<TableLayoutPanel>(Panel, "tableLayoutPanelIRQ").Controls.Cast<Control>().Single(c => (c.Tag as string) == bitField);

    [Fact]
    public void AFlagReadFromTheBoardIsClearedFromThePanel() => program.OnUi(() =>
    {
        var flag = (RegisterMapTypes.BitField)EVKitGUI.DUTRegMap.BitFields["AMPA_SPK_OVC_FLAG"];
        // Sets only the flag bit: an offset of 3 writes 0x08 and zeroes the register's other bits.
        Gui.Board.WriteRegister(RegisterSpace.DUT, flag.RegisterAddress, (byte)(1 << flag.Offset)); // the chip flags an overcurrent

        Gui.Raise(Gui.Field<Button>(Panel, "adiButtonRead"), "OnClick", EventArgs.Empty);
        Assert.True(((CheckBox)Cell("AMPA_SPK_OVC_FLAG")).Checked);

        Gui.Raise(Cell("AMPA_SPK_OVC_CLR"), "OnClick", EventArgs.Empty);
        Assert.Equal(1, Gui.OnBoard("AMPA_SPK_OVC_CLR"));
    });

    [Fact]
    public void AnInterruptIsEnabledAndAllFlagsClearedFromThePanel() => program.OnUi(() =>
    {
        Gui.Raise(Cell("CLK_ERR_EN"), "OnClick", EventArgs.Empty); // a user's tick
        Gui.Raise(Gui.Field<Button>(Panel, "adiButtonClearAll"), "OnClick", EventArgs.Empty);

        Assert.Equal(1, Gui.OnBoard("CLK_ERR_EN"));
        // Each interrupt key plus "_CLR" names that interrupt's clear bit.
        Assert.All(EVKitGUI.DUTRegMap.IRQBitFields.Keys, irq => Assert.Equal(1, Gui.OnBoard(irq + "_CLR")));
    });
}
