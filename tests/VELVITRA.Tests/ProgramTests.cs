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
/// Starts VELVITRA.exe as a program in an application domain of its own (it is the entry assembly there, and its
/// register maps are static, so once per domain), on the virtual board; the tests run their checks inside that domain
/// on its UI thread, and the window is closed after them.
/// </summary>
public sealed class RunningProgram : IDisposable
{
    private readonly AppDomain domain;
    private readonly Thread uiThread;

    public RunningProgram()
    {
        string exe = typeof(FormDiagramHZ32).Assembly.Location;
        domain = AppDomain.CreateDomain("VELVITRA", null, AppDomain.CurrentDomain.SetupInformation);
        uiThread = new Thread(() => domain.ExecuteAssembly(exe));
        uiThread.SetApartmentState(ApartmentState.STA);
        uiThread.Start();
        for (int i = 0; i < 600 && uiThread.IsAlive; i++)
        {
            domain.DoCallBack(FindShownWindow);
            if ((bool)domain.GetData("shown")) return;
            Thread.Sleep(100);
        }
        throw new InvalidOperationException("The program did not show its window: " + domain.GetData("forms"));
    }

    /// <summary>Runs a static check inside the program's domain, on its UI thread.</summary>
    public void OnUi(Action check)
    {
        domain.SetData("check", check);
        domain.DoCallBack(RunCheck);
    }

    static EVKitGUI Gui => Application.OpenForms.OfType<EVKitGUI>().FirstOrDefault();

    static void FindShownWindow()
    {
        var gui = Gui;
        AppDomain.CurrentDomain.SetData("forms", string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + ":" + f.Visible)));
        // shown, its Load over (the program's message loop runs) and no dialog (the splash screen) in front of it.
        // InvokeRequired first: until the window's handle is made, Invoke runs a check on this thread, beside the UI thread.
        AppDomain.CurrentDomain.SetData("shown", gui != null && gui.InvokeRequired && gui.Visible &&
            (bool)gui.Invoke((Func<bool>)(() => Application.MessageLoop && !Application.OpenForms.Cast<Form>().Any(f => f != gui && f.TopLevel && f.Visible))));
    }

    static void RunCheck()
    {
        try { Gui.Invoke((Action)AppDomain.CurrentDomain.GetData("check")); }
        // as text: xunit's assertion failures cannot be serialized into the runner's domain (Mono's runner then hangs at its end)
        catch (Exception e) { throw new Exception(e.ToString()); }
    }

    static void CloseWindow() => Gui.Invoke((Action)(() => Gui.Close()));

    public void Dispose()
    {
        domain.DoCallBack(CloseWindow);
        uiThread.Join(10000);
    }
}

/// <summary>
/// The one running program every test class drives: a second program in the same process (another
/// domain with its own WinForms X11 driver) crashes Mono.
/// </summary>
[CollectionDefinition("Program")]
public class ProgramCollection : ICollectionFixture<RunningProgram> { }

[Collection("Program")]
public class ProgramTests
{
    private readonly RunningProgram program;
    public ProgramTests(RunningProgram program) { this.program = program; }

    static EVKitGUI Gui => Application.OpenForms.OfType<EVKitGUI>().Single();

    static T Field<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);

    static SplitContainer DiagramTab => Field<SplitContainer>(Gui, "splitContainerDiagramTab");

    [Fact]
    public void MainShowsTheDiagramTheInterruptPanelAndTheRegisterTabsOfTheMap() => program.OnUi(() =>
    {
        Assert.Single(DiagramTab.Panel1.Controls.OfType<FormDiagramHZ32>());
        Assert.Single(DiagramTab.Panel2.Controls.OfType<InterruptRawStateFlagEnClrForm>());
        Assert.Contains("Control Registers", Field<TabControl>(Gui, "ADITabControlMain").TabPages.Cast<TabPage>().Select(t => t.Text));

        var map = EVKitGUI.DUTRegMap;
        Assert.Equal(0x42, map.BitFields["REV_ID"].ResetValue);
        Assert.Equal(44, map.IRQBitFields.Count);
        // every interrupt's raw, state, flag, enable and clear bits are in the map
        Assert.All(map.IRQBitFields.Keys, irq => Assert.All(new[] { "_RAW", "_STATE", "_FLAG", "_EN", "_CLR" },
            bit => Assert.True(map.BitFields.ContainsKey(irq + bit), irq + bit)));
    });

    [Fact]
    public void TheIrqFormsEnableReachesTheVirtualBoardsRegister() => program.OnUi(() =>
    {
        var diagram = DiagramTab.Panel1.Controls.OfType<FormDiagramHZ32>().Single();
        var irqForm = (IRQForm)Field<Dictionary<string, BlockForm>>(diagram, "dict_FormName_to_FormObject")["IRQForm"];
        var irqEn = (RegisterMapTypes.BitField)EVKitGUI.DUTRegMap.BitFields["IRQ_EN"];

        // a user's click on the Enable toggle
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(irqForm.maximToggleButtonEN, new object[] { EventArgs.Empty });

        Field<CommManager.CommManager>(Gui, "commManager").ReadRegister(RegisterSpace.DUT, irqEn.RegisterAddress, out byte onBoard);
        Assert.Equal(1, irqEn.Value);
        Assert.Equal(1 << irqEn.Offset, onBoard & (1 << irqEn.Offset));
    });

    [Fact]
    public void EachRevisionsMapCarriesEveryFieldItsFormsShow() => program.OnUi(() =>
    {
        var diagram = DiagramTab.Panel1.Controls.OfType<FormDiagramHZ32>().Single();
        var showRevision = (Action<byte>)(rev =>
        {
            Gui.GetType().GetField("displayedREVID", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Gui, rev);
            Gui.GetType().GetMethod("RedrawRegMap", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Gui, new object[] { RegisterSpace.DUT });
            diagram.UpdateAllBitFields();
        });
        try
        {
            showRevision(0x40);
            Assert.Equal(0x40, EVKitGUI.DUTRegMap.BitFields["REV_ID"].ResetValue);
            Assert.Equal(1, EVKitGUI.DUTRegMap.BitFields["BYP_PATH_AMP_SEL"].Width);
            Assert.False(EVKitGUI.DUTRegMap.BitFields.ContainsKey("AMPA_VOL_UPDATE"));
            showRevision(0x41);
            Assert.True(EVKitGUI.DUTRegMap.BitFields.ContainsKey("AMPA_VOL_UPDATE"));
        }
        finally { showRevision(0x42); }
    });
}
