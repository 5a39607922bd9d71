using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommManager;
using EVKitGUILibrary;
using VELVITRA;
using Xunit;

/// <summary>
/// Reaches into the running program (inside its domain) as a user would: controls by their names,
/// clicks and key presses through the controls' own event methods, and the virtual board's registers.
/// </summary>
static class Gui
{
    public static EVKitGUI Window => Application.OpenForms.OfType<EVKitGUI>().Single();

    public static T Field<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);

    public static void Raise(Control control, string onEvent, EventArgs e) =>
        control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });

    public static SplitContainer DiagramTab => Field<SplitContainer>(Window, "splitContainerDiagramTab");

    public static FormDiagramHZ32 Diagram => DiagramTab.Panel1.Controls.OfType<FormDiagramHZ32>().Single();

    public static BlockForm Block(string name) => Field<Dictionary<string, BlockForm>>(Diagram, "dict_FormName_to_FormObject")[name];

    public static CommManager.CommManager Board => Field<CommManager.CommManager>(Window, "commManager");

    /// <summary>
    /// The field's value in the register map, after checking that each of its registers on the
    /// virtual board holds what the map holds.
    /// </summary>
    public static long OnBoard(string bitField)
    {
        var map = EVKitGUI.DUTRegMap;
        foreach (int address in map.BitFields[bitField].RegisterAddresses)
        {
            Board.ReadRegister(RegisterSpace.DUT, address, out byte value);
            Assert.Equal(map.Registers[address].Value, value);
        }
        return map.BitFields[bitField].Value;
    }
}

[Collection("Program")]
public class BlockFormsTests
{
    private readonly RunningProgram program;
    public BlockFormsTests(RunningProgram program) { this.program = program; }

    [Fact]
    public void EachBlockOfTheDiagramOpensItsForm() => program.OnUi(() =>
    {
        var shown = new[] { "pictureBoxPCM", "pictureBoxSPKA", "pictureBoxBPE", "pictureBoxADC" }.Select(box =>
        {
            Gui.Raise(Gui.Field<PictureBox>(Gui.Diagram, box), "OnClick", EventArgs.Empty);
            var form = Application.OpenForms.OfType<BlockForm>().Single(f => f.Visible);
            form.Hide();
            return form.Name;
        });

        Assert.Equal(new[] { "PCMForm", "AMPForm", "BPEForm", "MEASADCForm" }, shown);
    });

    [Fact]
    public void ThePcmSampleRateReachesTheBoardAndTheEnvelopeTrackingDelays() => program.OnUi(() =>
    {
        // a user's choice of 8kHz
        Gui.Field<ComboBox>(Gui.Block("PCMForm"), "maximComboBoxSR").SelectedIndex = 0;

        Assert.Equal(0, Gui.OnBoard("PCM_SR"));
        Assert.Equal(33, Gui.Field<ComboBox>(Gui.Block("ENVTRKForm"), "maximComboBoxETDLY").Items.Count); // 0 to 4ms in 0.125ms steps at 8kHz
    });

    [Fact]
    public void TheEnvelopeTrackingDelayChoiceOutlivesASampleRateChange() => program.OnUi(() =>
    {
        var sampleRate = Gui.Field<ComboBox>(Gui.Block("PCMForm"), "maximComboBoxSR");
        var delay = Gui.Field<ComboBox>(Gui.Block("ENVTRKForm"), "maximComboBoxETDLY");
        sampleRate.SelectedIndex = 8; // 48kHz
        delay.SelectedIndex = 48;

        sampleRate.SelectedIndex = 10; // 96kHz: 97 delays

        Assert.Equal(48, delay.SelectedIndex);
        Assert.Equal(48, Gui.OnBoard("ET_PB_DELAY_TIME"));
    });

    [Fact]
    public void AGpioChoiceOfThreeReachesItsOwnFieldAlone() => program.OnUi(() =>
    {
        var highest = Gui.Field<RadioButton>(Gui.Block("GPIOForm"), "maximRadioButton1DRV3"); // GPIO 1 drive strength
        highest.Checked = true;
        Gui.Raise(highest, "OnClick", EventArgs.Empty);

        var map = EVKitGUI.DUTRegMap;
        int address = ((RegisterMapTypes.BitField)map.BitFields["GPIO1_DRV"]).RegisterAddress;
        Gui.Board.ReadRegister(RegisterSpace.DUT, address, out byte onBoard);
        map.SetRegister(address, onBoard); // as a read of the board brings it back
        Assert.Equal(3, map.BitFields["GPIO1_DRV"].Value);
        Assert.Equal(0, map.BitFields["GPIO2_DRV"].Value);
    });

    [Fact]
    public void AReservedCodeReadFromTheBoardClearsTheChoice() => program.OnUi(() =>
    {
        foreach (var (form, combo, bitField) in new[] { ("PlaybackForm", "maximComboBoxTONECFG", "TONE_CONFIG"), ("ABYPForm", "maximComboBoxOUTSEL", "BYP_PATH_AMP_SEL") })
        {
            var choice = Gui.Field<ComboBox>(Gui.Block(form), combo);
            choice.SelectedIndex = 1;
            EVKitGUI.DUTRegMap.SetBitField(bitField, choice.Items.Count); // the code past the last choice, as a read brings it
            Gui.Block(form).UpdateBitField(bitField);

            Assert.Equal(-1, choice.SelectedIndex);
        }

        EVKitGUI.DUTRegMap.SetBitField("AMPA_RMS_LIM_THRESH", 100); // past the slider's 80 codes: shown as out of range
        Gui.Block("RMSForm").UpdateBitField("AMPA_RMS_LIM_THRESH");
        Assert.Equal(TickStyle.None, Gui.Field<TrackBar>(Gui.Block("RMSForm"), "maximHTrackBarALIMTHRESH").TickStyle);

        // the limiter read back in Mode 1, then in Mode 3: mode bit set, threshold 0, rotation point 3
        var dht = Gui.Block("DHTForm");
        EVKitGUI.DUTRegMap.SetBitField("DHT_LIM_MODE", 0);
        dht.UpdateBitField("DHT_LIM_MODE");
        EVKitGUI.DUTRegMap.SetBitField("DHT_LIM_THRESH", 0);
        EVKitGUI.DUTRegMap.SetBitField("DHT_VROT_PNT", 3);
        EVKitGUI.DUTRegMap.SetBitField("DHT_LIM_MODE", 1);
        dht.UpdateBitField("DHT_LIM_MODE");
        Assert.True(Gui.Field<RadioButton>(dht, "maximRadioButtonDRCMode").Checked);
        Assert.True(Gui.Field<ComboBox>(dht, "maximComboBoxROTPNT").Enabled);
    });

    [Fact]
    public void TheRmsLimitersTimeConstantShowsAtTheHighestSampleRate() => program.OnUi(() =>
    {
        Gui.Field<ComboBox>(Gui.Block("PCMForm"), "maximComboBoxSR").SelectedIndex = 12; // 192kHz
        Gui.Block("RMSForm").UpdateBitField("AMPA_RMS_LIM_TIME_CONST");

        Assert.Equal("64.00", Gui.Field<TextBox>(Gui.Block("RMSForm"), "textBoxATIME").Text);
    });

    [Fact]
    public void TheEnvelopeTrackingChoicesShowTheSameInItsDesignForm() => program.OnUi(() =>
    {
        // a user's choice of -3dB headroom and a minimum PVDD level in the envelope tracking form
        Gui.Field<ComboBox>(Gui.Block("ENVTRKForm"), "maximComboBoxETHDRM").SelectedIndex = 63;
        var minPvdd = Gui.Field<TrackBar>(Gui.Block("ENVTRKForm"), "maximHTrackBarMINPVDD");
        minPvdd.Value = 100;
        Gui.Raise(minPvdd, "OnScroll", EventArgs.Empty);

        Assert.Equal(63, Gui.OnBoard("ET_PVDD_HDRM"));
        Assert.Equal(100, Gui.OnBoard("Min_PVDD_Lvl"));
        Gui.Diagram.UpdateAllBitFields(); // as after a read of the board
        Assert.Equal("-3dB", Gui.Field<ComboBox>(Gui.Block("ENVTRKDSNForm"), "maximComboBoxETHDRM").Text);
        Assert.Equal(100, Gui.Field<TrackBar>(Gui.Block("ENVTRKDSNForm"), "maximHTrackBarMINPVDD").Value);

        // Calculate pressed while the boxes still hold their prompts does nothing; with values in
        // them, the ET level step code takes the PVDD step of one count as 0.025 V
        var design = Gui.Block("ENVTRKDSNForm");
        var pvddStep = Gui.Field<TrackBar>(design, "maximHTrackBarPSTEP");
        pvddStep.Value = 1;
        Gui.Raise(pvddStep, "OnScroll", EventArgs.Empty);
        var calculate = Gui.Field<Button>(design, "maximButtonETCalc");
        Gui.Raise(calculate, "OnClick", EventArgs.Empty);
        Assert.Equal("ET Level Step Size", Gui.Field<Label>(design, "label4").Text);
        foreach (var (box, text) in new[] { ("textBoxDVDD", "1.8"), ("textBoxVFB", "1"), ("textBoxR1Val", "1000"), ("textBoxR2Val", "1000"), ("textBoxReVal", "1000") })
            Gui.Field<TextBox>(design, box).Text = text;
        Gui.Raise(calculate, "OnClick", EventArgs.Empty);
        Assert.Equal(0.025 / 1.8, double.Parse(Gui.Field<Label>(design, "label4").Text), 6);
    });

    [Fact]
    public void TheToneDcIsWrittenInVoltsOfTheAmplifiersGain() => program.OnUi(() =>
    {
        // 9.44V output full scale chosen in the amplifier form
        Gui.Field<ComboBox>(Gui.Block("AMPForm"), "maximComboBoxGAINMAX").SelectedIndex = (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_0dBFS;
        var toneDc = Gui.Field<TextBox>(Gui.Block("PlaybackForm"), "textBoxTONEDC");
        toneDc.Text = "4.72";
        Gui.Raise(toneDc, "OnKeyPress", new KeyPressEventArgs('\r'));

        Assert.Equal(10, Gui.OnBoard("AMPA_SPK_GAIN_MAX"));
        Assert.Equal(0x3FFFFF, Gui.OnBoard("TONE_DC")); // half of full scale: (2^23 - 1) / 2, truncated
        Assert.Equal("4.72V", toneDc.Text);
    });

    [Fact]
    public void APvddReadInTheBpeFormShowsInBothPvddForms() => program.OnUi(() =>
    {
        int address = EVKitGUI.DUTRegMap.BitFields["MEAS_ADC_PVDD_DATA"].RegisterAddresses.Single();
        Gui.Board.WriteRegister(RegisterSpace.DUT, address, 0xA5); // the ADC's measurement

        Gui.Raise(Gui.Field<Button>(Gui.Block("BPEForm"), "adiButtonPVDDRead"), "OnClick", EventArgs.Empty);

        Assert.Equal("0xA5", Gui.Field<TextBox>(Gui.Block("BPEForm"), "textBoxPVDD").Text);
        Assert.Equal("0xA5", Gui.Field<TextBox>(Gui.Block("MEASADCForm"), "textBoxPVDD").Text);
    });
}
