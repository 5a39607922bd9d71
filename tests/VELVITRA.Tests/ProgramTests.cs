using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommManager;
using EVKitGUILibrary;
using VELVITRA;
using Xunit;

/// <summary>
/// Runs VELVITRA's Main once (the register maps are static, so once per process) on its own UI thread,
/// on the virtual board, and closes the window after the tests.
/// </summary>
public sealed class RunningProgram : IDisposable
{
    public EVKitGUI Gui { get; }
    private readonly Thread uiThread;
    private Exception failure;

    public RunningProgram()
    {
        uiThread = new Thread(() =>
        {
            try { typeof(FormDiagramHZ32).Assembly.EntryPoint.Invoke(null, null); }
            catch (Exception e) { failure = e; }
        });
        uiThread.SetApartmentState(ApartmentState.STA);
        uiThread.Start();
        for (int i = 0; i < 600 && failure == null && uiThread.IsAlive; i++)
        {
            Gui = Application.OpenForms.OfType<EVKitGUI>().FirstOrDefault(f => f.IsHandleCreated && f.Visible);
            if (Gui != null && (bool)Gui.Invoke((Func<bool>)(() => Application.OpenForms.Count == 1))) break;
            Gui = null;
            Thread.Sleep(100);
        }
        if (Gui == null) throw new InvalidOperationException("The program did not show its window.", failure);
    }

    public T OnUi<T>(Func<T> f) => (T)Gui.Invoke(f);

    public void Dispose()
    {
        Gui.BeginInvoke((Action)(() => Gui.Close()));
        uiThread.Join(10000);
    }
}

public class ProgramTests : IClassFixture<RunningProgram>
{
    private readonly RunningProgram program;
    public ProgramTests(RunningProgram program) { this.program = program; }

    static T Field<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);

    [Fact]
    public void MainShowsTheMapTheDiagramTheInterruptPanelAndBothTabs()
    {
        var (tabs, diagram, panel) = program.OnUi(() =>
        {
            var split = Field<SplitContainer>(program.Gui, "splitContainerDiagramTab");
            return (Field<TabControl>(program.Gui, "ADITabControlMain").TabPages.Cast<TabPage>().Select(t => t.Text).ToList(),
                    split.Panel1.Controls.OfType<FormDiagramHZ32>().SingleOrDefault(),
                    split.Panel2.Controls.OfType<InterruptRawStateFlagEnClrForm>().SingleOrDefault());
        });

        Assert.Contains("Control Registers", tabs);
        Assert.NotNull(diagram);
        Assert.NotNull(panel);
        Assert.Equal(44, EVKitGUI.DUTRegMap.IRQBitFields.Count);
        Assert.Equal(new[] { 0x3FFE, 0x3FFD }, program.Gui.DevIDAddresses);
        // every interrupt's raw, state, flag, enable and clear bits are in the map
        Assert.All(EVKitGUI.DUTRegMap.IRQBitFields.Keys, irq => Assert.All(new[] { "_RAW", "_STATE", "_FLAG", "_EN", "_CLR" },
            s => Assert.True(EVKitGUI.DUTRegMap.BitFields.ContainsKey(irq + s), irq + s)));
    }

    [Fact]
    public void TheIrqFormsEnableReachesTheVirtualBoardsRegister()
    {
        var map = EVKitGUI.DUTRegMap;
        int address = map.BitFields["IRQ_EN"].RegisterAddresses.Single();

        byte onBoard = program.OnUi(() =>
        {
            var diagram = Field<SplitContainer>(program.Gui, "splitContainerDiagramTab").Panel1.Controls.OfType<FormDiagramHZ32>().Single();
            var irqForm = (IRQForm)Field<Dictionary<string, BlockForm>>(diagram, "dict_FormName_to_FormObject")["IRQForm"];
            // a user's click on the Enable toggle
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(irqForm.maximToggleButtonEN, new object[] { EventArgs.Empty });
            Field<CommManager.CommManager>(program.Gui, "commManager").ReadRegister(RegisterSpace.DUT, address, out byte value);
            return value;
        });

        Assert.Equal(1, map.BitFields["IRQ_EN"].Value);
        Assert.Equal(1 << ((RegisterMapTypes.BitField)map.BitFields["IRQ_EN"]).Offset, onBoard & (1 << ((RegisterMapTypes.BitField)map.BitFields["IRQ_EN"]).Offset));
    }
}
