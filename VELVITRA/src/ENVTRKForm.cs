/*
 * Envelope tracker settings page built on BlockForm: each designer control carries a bitfield name
 * in its Tag, and this class fills in choice lists and overrides hooks for the cases the generic
 * handling leaves to it. The constructor builds the controls, then calls the base parsing and
 * event registration, then fills the combo lists, and last registers SRHandler for PCM_SR so the
 * delay list can be rebuilt from the sample rate. The four track-bar fields (ET_LVL_STEPSIZE,
 * ET_PVDD_STEPSIZE, ET_MAXDUTYCYC, Min_PVDD_Lvl) have their own code in three hooks: register to
 * bar, bar to register, and raw value to readout text. A fourth hook lists every field on the page
 * as tied to the "EN" restriction name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVKitGUILibrary;
using LookAndFeel;
using CommManager;

namespace VELVITRA
{
    public class ENVTRKForm : BlockForm
    {
        private IContainer components;

        private ADIComboBox maximComboBoxETHLD;
        private Label labelHOLD;
        private Label labelETDLY;
        private ADIComboBox maximComboBoxETDLY;
        private ADIComboBox maximComboBoxETHDRM;
        private Label labelDUR;
        public ADIToggleButton maximToggleButtonETEN;
        private Label labelLVL;
        private ADIComboBox maximComboBoxLVL;
        private ADIGroupBox maximGroupBoxLSTEP;
        public Label labelLSTEP;
        private Label label7;
        private Label label6;
        private ADIHTrackBar maximHTrackBarLSTEP;
        private ADIGroupBox maximGroupBoxPSTEP;
        public Label labelPSTEP;
        private Label label2;
        private Label label3;
        private ADIHTrackBar maximHTrackBarPSTEP;
        private ADIGroupBox maximGroupBoxMAXDUTY;
        public Label labelMAXDUTY;
        private Label label4;
        private Label label5;
        private ADIHTrackBar maximHTrackBarMAXDUTY;
        private ADIGroupBox maximGroupBoxMINPVDD;
        public Label label1;
        private Label label8;
        private Label label9;
        private ADIHTrackBar maximHTrackBarMINPVDD;

        // Create abstract Block Form object
        private BlockForm frm = new ENVTRKDSNForm();

        /// <summary>
        /// Order matters: InitializeComponent must run first so the fields below are non-null when
        /// the base helpers and InitializeControls touch them.
        /// </summary>
        public ENVTRKForm()
        {
            InitializeComponent();

            parseFormForControls();
            RegisterControlEvents();
            InitializeControls();

            // Add any custom bitfields with their handlers
            // (the delay choices depend on the sample rate)
            AddCustomBitField("PCM_SR", RegisterSpace.DUT, SRHandler);
        }

        /// <summary>
        /// Appends the computed items after the designer ones, so index positions are fixed here.
        /// Headroom: index 0 is "0dB" and index k≥1 comes from i=k+1, giving 64 items from
        /// -0.09375dB (i=2) to -3dB (i=64). Level select already holds "Reserved" at index 0, so "2
        /// Levels" sits at index 1 and "16 Levels" at index 15.
        /// </summary>
        private void InitializeControls()
        {
            // Headroom
            this.maximComboBoxETHDRM.Items.Add("0dB");
            for (int i = 2; i <= 64; i++)
            {
                // double.ToString uses the current culture, so the decimal separator in these
                // labels follows the system locale.
                double headroom = i * -0.046875;
                this.maximComboBoxETHDRM.Items.Add(headroom.ToString() + "dB");
            }

            // Delay
            for (int i = 0; i <= 127; i++)
            {
                // 128 delay items from 0ms to 3.96875ms in 0.03125ms steps. SRHandler replaces
                // this whole list whenever it runs.
                double delay = i * 0.03125;
                this.maximComboBoxETDLY.Items.Add(delay.ToString() + "ms");
            }

            // Level select
            for (int i = 2; i <= 16; i++)
            {
                double levels = i;
                this.maximComboBoxLVL.Items.Add(levels.ToString() + " Levels");
            }
        }

        /// <summary>
        /// Returns true for the four track-bar fields after setting the bar position and passing
        /// the mirrored value and the bar maximum to the helper. Example: ET_LVL_STEPSIZE = 100
        /// passes 411 and 511. Returns false for any other field so the caller's default handling
        /// runs. The maxima 511 and 1023 match each bar's designer Maximum.
        /// </summary>
        protected override bool customUpdateControl(string bfName, int value)
        {
            switch (bfName)
            {
                case "ET_LVL_STEPSIZE":
                    maximHTrackBarLSTEP.Value = value;
                    updateMaximTrackBarInv_MaxValue_ClearSel(maximHTrackBarLSTEP, 511 - value, 511);
                    break;
                case "ET_PVDD_STEPSIZE":
                    maximHTrackBarPSTEP.Value = value;
                    updateMaximTrackBarInv_MaxValue_ClearSel(maximHTrackBarPSTEP, 511 - value, 511);
                    break;
                case "ET_MAXDUTYCYC":
                    maximHTrackBarMAXDUTY.Value = value;
                    updateMaximTrackBarInv_MaxValue_ClearSel(maximHTrackBarMAXDUTY, 1023 - value, 1023);
                    break;
                case "Min_PVDD_Lvl":
                    maximHTrackBarMINPVDD.Value = value;
                    updateMaximTrackBarInv_MaxValue_ClearSel(maximHTrackBarMINPVDD, 511 - value, 511);
                    break;
                default:
                    return false;

            }
            return true;
        }

        /// <summary>
        /// Rebuilds the delay list for the PCM_SR code, with one item per step. Each step is the
        /// sample period in milliseconds: 1/8 kHz = 0.125ms gives 33 items (0 to 4ms), and 1/16 kHz
        /// = 0.0625ms gives 65 items. A code outside 0–12 falls to default and leaves the list
        /// empty.
        /// </summary>
        private void SRHandler()
        {
            // Reset the combobox index to -1 so the "Change" event always fires and the
            // delay selection stays aligned with the sample rate; this only causes a short flicker.

            this.maximComboBoxETDLY.Items.Clear();
            this.maximComboBoxETDLY.SetSelectedIndex(-1);
            // The bitfield Value is cast to int to pick the case; the same cast is used for the
            // delay field below.
            int val = (int)EVKitGUI.DUTRegMap.BitFields["PCM_SR"].Value;
            switch (val)
            {
                case 0:     //  8kHz
                    for (int i = 0; i <= 32; i++)
                    {
                        double time = i * 0.125;
                        this.maximComboBoxETDLY.Items.Add(time.ToString() + "ms");
                    }
                    break;
                case 1:     //  11.025kHz
                    for (int i = 0; i <= 48; i++)
                    {
                        double time = i * 0.0907;
                        this.maximComboBoxETDLY.Items.Add(time.ToString() + "ms");
                    }
                    break;
                case 2:     //  12kHz
                    for (int i = 0; i <= 48; i++)
                    {
                        double time = i * 0.0833;
                        this.maximComboBoxETDLY.Items.Add(time.ToString() + "ms");
                    }
                    break;
                case 3:     //  16kHz
                    for (int i = 0; i <= 64; i++)
                    {
                        double time = i * 0.0625;
                        this.maximComboBoxETDLY.Items.Add(time.ToString() + "ms");
                    }
                    break;
                case 4:     //  22.05kHz
                    for (int i = 0; i <= 96; i++)
                    {
                        double time = i * 0.0444;
                        this.maximComboBoxETDLY.Items.Add(time.ToString() + "ms");
                    }
                    break;
                case 5:     //  24kHz
                    for (int i = 0; i <= 96; i++)
                    {
                        double time = i * 0.04167;
                        this.maximComboBoxETDLY.Items.Add(time.ToString() + "ms");
                    }
                    break;
                case 6:     //  32kHz
                    for (int i = 0; i <= 96; i++)
                    {
                        double time = i * 0.03125;
                        this.maximComboBoxETDLY.Items.Add(time.ToString() + "ms");
                    }
                    break;
                case 7:     //  44.1kHz
                    for (int i = 0; i <= 96; i++)
                    {
                        double time = i * 0.022675;
                        this.maximComboBoxETDLY.Items.Add(time.ToString() + "ms");
                    }
                    break;
                case 8:     //  48kHz
                    for (int i = 0; i <= 96; i++)
                    {
                        double time = i * 0.020833;
                        this.maximComboBoxETDLY.Items.Add(time.ToString() + "ms");
                    }
                    break;
                case 9:     //  88.2kHz
                    for (int i = 0; i <= 96; i++)
                    {
                        double time = i * 0.011338;
                        this.maximComboBoxETDLY.Items.Add(time.ToString() + "ms");
                    }
                    break;
                case 10:    //  96kHz
                    for (int i = 0; i <= 96; i++)
                    {
                        double time = i * 0.0104167;
                        this.maximComboBoxETDLY.Items.Add(time.ToString() + "ms");
                    }
                    break;
                case 11:    //  176.4kHz
                    for (int i = 0; i <= 96; i++)
                    {
                        double time = i * 0.005669;
                        this.maximComboBoxETDLY.Items.Add(time.ToString() + "ms");
                    }
                    break;
                case 12:    //  192kHz
                    for (int i = 0; i <= 96; i++)
                    {
                        double time = i * 0.0052083;
                        this.maximComboBoxETDLY.Items.Add(time.ToString() + "ms");
                    }
                    break;
                default:
                    break;
            }
            
            // The choice is re-applied from the value the delay field holds; a value past the end
            // of the new list falls back to -1 (no selection).
            int delay = (int)EVKitGUI.DUTRegMap.BitFields["ET_PB_DELAY_TIME"].Value;
            // The stored delay index can exceed the new list. Example: at 16kHz (65 items) a delay
            // of 70 selects -1 rather than an out-of-range index. An empty list from an unknown
            // rate also always lands here.
            if (delay >= this.maximComboBoxETDLY.Items.Count)
            {
                this.maximComboBoxETDLY.SetSelectedIndex(-1);
            }
            else
            {
                this.maximComboBoxETDLY.SetSelectedIndex(delay);
            }
        }

        /// <summary>
        /// Reads the raw bar value for the four track-bar fields and raises the change in DUT
        /// space; other fields return false with value 0 so default handling runs.
        /// </summary>
        protected override bool customEventHandler(object sender, string bfName, out int value)
        {
            switch (bfName)
            {
                case "ET_LVL_STEPSIZE":
                    value = maximHTrackBarLSTEP.Value;
                    // The raw bar position is raised unchanged. Only customUpdateControl passes a
                    // mirrored (maximum minus value) figure to its helper.
                    RaiseBitFieldChanged(bfName, value, RegisterSpace.DUT);
                    break;
                case "ET_PVDD_STEPSIZE":
                    value = maximHTrackBarPSTEP.Value;
                    RaiseBitFieldChanged(bfName, value, RegisterSpace.DUT);
                    break;
                case "ET_MAXDUTYCYC":
                    value = maximHTrackBarMAXDUTY.Value;
                    RaiseBitFieldChanged(bfName, value, RegisterSpace.DUT);
                    break;
                case "Min_PVDD_Lvl":
                    value = maximHTrackBarMINPVDD.Value;
                    RaiseBitFieldChanged(bfName, value, RegisterSpace.DUT);
                    break;
                default:
                    value = 0;
                    return false;
            }
            return true;
        }

        // We use this function to basically handle a big "switch" for custom controls and checks
        // (this class->subclass integration has many more functions for other types of hooks..)
        protected override void handleControlDependencies(string bfName, long data)
        {
            switch (bfName)
            {
                case "ET_LVL_STEPSIZE":
                    labelLSTEP.Text = (data * 0.0009765625 * 100).ToString("F1") + "%";
                    break;
                case "ET_PVDD_STEPSIZE":
                    labelPSTEP.Text = (data * 0.025).ToString("F1") + "V";
                    break;
                case "ET_MAXDUTYCYC":
                    labelMAXDUTY.Text = (data * 0.0009765625 * 100).ToString("F1") + "%";
                    break;
                case "Min_PVDD_Lvl":
                    label1.Text = (data * 0.025).ToString("F1") + "V";
                    break;
                default:
                    return;
            }
        }

        // Called for control dependencies or user-specified exclusions
        protected override bool checkBitFieldHasRestrictions(string bfName, string restrictionBitFieldName)
        {
            // Only the "EN" restriction name is handled. Any other restriction name returns false
            // for every field.
            if (restrictionBitFieldName == "EN")
            {
                switch (bfName)
                {   // List all the bitfields that should be unchecked with "EN"
                    // These nine cases cover every Tag set on this page's controls. A new control
                    // added to the page needs its own case here to fall under the same
                    // restriction.
                    case "ET_EN":
                    case "ET_HOLD_TIME":
                    case "ET_PVDD_HDRM":
                    case "ET_LVL_SEL":
                    case "ET_PB_DELAY_TIME":
                    case "ET_LVL_STEPSIZE":
                    case "ET_PVDD_STEPSIZE":
                    case "ET_MAXDUTYCYC":
                    case "Min_PVDD_Lvl":
                        return true;
                    default: break;
                }
            }
            return false;
        }


        /// <summary>
        /// The components container is disposed only when disposing is true, and the base class
        /// always gets the call after it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Lays out the page and sets each control's Tag to its bitfield name. The group box and
        /// its track bar share the same Tag. The hold-time list is fixed at eight items, and level
        /// select starts with only "Reserved", which InitializeControls then extends. The delay and
        /// headroom lists start empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.maximToggleButtonETEN = new LookAndFeel.ADIToggleButton();
            this.maximComboBoxETHLD = new LookAndFeel.ADIComboBox();
            this.labelHOLD = new System.Windows.Forms.Label();
            this.labelETDLY = new System.Windows.Forms.Label();
            this.maximComboBoxETDLY = new LookAndFeel.ADIComboBox();
            this.maximComboBoxETHDRM = new LookAndFeel.ADIComboBox();
            this.labelDUR = new System.Windows.Forms.Label();
            this.labelLVL = new System.Windows.Forms.Label();
            this.maximComboBoxLVL = new LookAndFeel.ADIComboBox();
            this.maximGroupBoxLSTEP = new LookAndFeel.ADIGroupBox();
            this.labelLSTEP = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.maximHTrackBarLSTEP = new LookAndFeel.ADIHTrackBar();
            this.maximGroupBoxPSTEP = new LookAndFeel.ADIGroupBox();
            this.labelPSTEP = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.maximHTrackBarPSTEP = new LookAndFeel.ADIHTrackBar();
            this.maximGroupBoxMAXDUTY = new LookAndFeel.ADIGroupBox();
            this.labelMAXDUTY = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.maximHTrackBarMAXDUTY = new LookAndFeel.ADIHTrackBar();
            this.maximGroupBoxMINPVDD = new LookAndFeel.ADIGroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.maximHTrackBarMINPVDD = new LookAndFeel.ADIHTrackBar();
            this.maximGroupBoxLSTEP.SuspendLayout();
            this.maximGroupBoxPSTEP.SuspendLayout();
            this.maximGroupBoxMAXDUTY.SuspendLayout();
            this.maximGroupBoxMINPVDD.SuspendLayout();
            this.SuspendLayout();
            // 
            // maximToggleButtonETEN
            // 
            this.maximToggleButtonETEN.AutoSize = true;
            this.maximToggleButtonETEN.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximToggleButtonETEN.Location = new System.Drawing.Point(20, 18);
            this.maximToggleButtonETEN.Margin = new System.Windows.Forms.Padding(5);
            this.maximToggleButtonETEN.Name = "maximToggleButtonETEN";
            this.maximToggleButtonETEN.Size = new System.Drawing.Size(237, 26);
            this.maximToggleButtonETEN.TabIndex = 0;
            this.maximToggleButtonETEN.Tag = "ET_EN";
            this.maximToggleButtonETEN.Text = "Envelope Tracker Enable";
            this.maximToggleButtonETEN.UseVisualStyleBackColor = true;
            // 
            // maximComboBoxETHLD
            // 
            this.maximComboBoxETHLD.BackColor = System.Drawing.Color.White;
            this.maximComboBoxETHLD.DropDownHeight = 200;
            this.maximComboBoxETHLD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxETHLD.DropDownWidth = 382;
            this.maximComboBoxETHLD.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximComboBoxETHLD.Items.AddRange(new object[] {
            "10 ms",
            "50 ms",
            "100 ms",
            "250 ms",
            "500 ms",
            "750 ms",
            "1000 ms",
            "1500 ms"});
            this.maximComboBoxETHLD.Location = new System.Drawing.Point(20, 106);
            this.maximComboBoxETHLD.Margin = new System.Windows.Forms.Padding(5);
            this.maximComboBoxETHLD.Name = "maximComboBoxETHLD";
            this.maximComboBoxETHLD.Size = new System.Drawing.Size(509, 41);
            this.maximComboBoxETHLD.TabIndex = 2;
            this.maximComboBoxETHLD.Tag = "ET_HOLD_TIME";
            this.maximComboBoxETHLD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maximComboBoxETHLD.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelHOLD
            // 
            this.labelHOLD.AutoSize = true;
            this.labelHOLD.Location = new System.Drawing.Point(15, 80);
            this.labelHOLD.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelHOLD.Name = "labelHOLD";
            this.labelHOLD.Size = new System.Drawing.Size(296, 26);
            this.labelHOLD.TabIndex = 3;
            this.labelHOLD.Text = "Envelope Tracker Hold Time";
            // 
            // labelETDLY
            // 
            this.labelETDLY.AutoSize = true;
            this.labelETDLY.Location = new System.Drawing.Point(15, 161);
            this.labelETDLY.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelETDLY.Name = "labelETDLY";
            this.labelETDLY.Size = new System.Drawing.Size(308, 26);
            this.labelETDLY.TabIndex = 5;
            this.labelETDLY.Text = "Envelope Tracker Delay Time";
            // 
            // maximComboBoxETDLY
            // 
            this.maximComboBoxETDLY.BackColor = System.Drawing.Color.White;
            this.maximComboBoxETDLY.DropDownHeight = 200;
            this.maximComboBoxETDLY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxETDLY.DropDownWidth = 382;
            this.maximComboBoxETDLY.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximComboBoxETDLY.Location = new System.Drawing.Point(20, 187);
            this.maximComboBoxETDLY.Margin = new System.Windows.Forms.Padding(5);
            this.maximComboBoxETDLY.Name = "maximComboBoxETDLY";
            this.maximComboBoxETDLY.Size = new System.Drawing.Size(509, 41);
            this.maximComboBoxETDLY.TabIndex = 4;
            this.maximComboBoxETDLY.Tag = "ET_PB_DELAY_TIME";
            this.maximComboBoxETDLY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maximComboBoxETDLY.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // maximComboBoxETHDRM
            // 
            this.maximComboBoxETHDRM.BackColor = System.Drawing.Color.White;
            this.maximComboBoxETHDRM.DropDownHeight = 200;
            this.maximComboBoxETHDRM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxETHDRM.DropDownWidth = 382;
            this.maximComboBoxETHDRM.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximComboBoxETHDRM.Location = new System.Drawing.Point(629, 106);
            this.maximComboBoxETHDRM.Margin = new System.Windows.Forms.Padding(5);
            this.maximComboBoxETHDRM.Name = "maximComboBoxETHDRM";
            this.maximComboBoxETHDRM.Size = new System.Drawing.Size(480, 41);
            this.maximComboBoxETHDRM.TabIndex = 6;
            this.maximComboBoxETHDRM.Tag = "ET_PVDD_HDRM";
            this.maximComboBoxETHDRM.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maximComboBoxETHDRM.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelDUR
            // 
            this.labelDUR.AutoSize = true;
            this.labelDUR.Location = new System.Drawing.Point(624, 80);
            this.labelDUR.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDUR.Name = "labelDUR";
            this.labelDUR.Size = new System.Drawing.Size(372, 26);
            this.labelDUR.TabIndex = 7;
            this.labelDUR.Text = "Envelope Tracker PVDD Headroom";
            // 
            // labelLVL
            // 
            this.labelLVL.AutoSize = true;
            this.labelLVL.Location = new System.Drawing.Point(624, 162);
            this.labelLVL.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelLVL.Name = "labelLVL";
            this.labelLVL.Size = new System.Drawing.Size(318, 26);
            this.labelLVL.TabIndex = 9;
            this.labelLVL.Text = "Envelope Tracker Level Select";
            // 
            // maximComboBoxLVL
            // 
            this.maximComboBoxLVL.BackColor = System.Drawing.Color.White;
            this.maximComboBoxLVL.DropDownHeight = 200;
            this.maximComboBoxLVL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxLVL.DropDownWidth = 382;
            this.maximComboBoxLVL.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximComboBoxLVL.Items.AddRange(new object[] {
            "Reserved"});
            this.maximComboBoxLVL.Location = new System.Drawing.Point(629, 187);
            this.maximComboBoxLVL.Margin = new System.Windows.Forms.Padding(5);
            this.maximComboBoxLVL.Name = "maximComboBoxLVL";
            this.maximComboBoxLVL.Size = new System.Drawing.Size(480, 41);
            this.maximComboBoxLVL.TabIndex = 8;
            this.maximComboBoxLVL.Tag = "ET_LVL_SEL";
            this.maximComboBoxLVL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maximComboBoxLVL.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // maximGroupBoxLSTEP
            // 
            this.maximGroupBoxLSTEP.BackColor = System.Drawing.Color.White;
            this.maximGroupBoxLSTEP.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxLSTEP.Controls.Add(this.labelLSTEP);
            this.maximGroupBoxLSTEP.Controls.Add(this.label7);
            this.maximGroupBoxLSTEP.Controls.Add(this.label6);
            this.maximGroupBoxLSTEP.Controls.Add(this.maximHTrackBarLSTEP);
            this.maximGroupBoxLSTEP.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximGroupBoxLSTEP.Location = new System.Drawing.Point(14, 261);
            this.maximGroupBoxLSTEP.Margin = new System.Windows.Forms.Padding(5);
            this.maximGroupBoxLSTEP.Name = "maximGroupBoxLSTEP";
            this.maximGroupBoxLSTEP.Padding = new System.Windows.Forms.Padding(5);
            this.maximGroupBoxLSTEP.Size = new System.Drawing.Size(1138, 144);
            this.maximGroupBoxLSTEP.TabIndex = 36;
            this.maximGroupBoxLSTEP.TabStop = false;
            this.maximGroupBoxLSTEP.Tag = "ET_LVL_STEPSIZE";
            this.maximGroupBoxLSTEP.Text = "Envelope Tracker Level Stepsize";
            // 
            // labelLSTEP
            // 
            this.labelLSTEP.AutoSize = true;
            this.labelLSTEP.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.labelLSTEP.Location = new System.Drawing.Point(552, 104);
            this.labelLSTEP.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelLSTEP.Name = "labelLSTEP";
            this.labelLSTEP.Size = new System.Drawing.Size(35, 24);
            this.labelLSTEP.TabIndex = 21;
            this.labelLSTEP.Text = "0%";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(1069, 92);
            this.label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(66, 36);
            this.label7.TabIndex = 20;
            this.label7.Text = "50%";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 92);
            this.label6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 24);
            this.label6.TabIndex = 19;
            this.label6.Text = "0%";
            // 
            // maximHTrackBarLSTEP
            // 
            this.maximHTrackBarLSTEP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.maximHTrackBarLSTEP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.maximHTrackBarLSTEP.LargeChange = 0;
            this.maximHTrackBarLSTEP.Location = new System.Drawing.Point(21, 41);
            this.maximHTrackBarLSTEP.Margin = new System.Windows.Forms.Padding(5);
            this.maximHTrackBarLSTEP.Maximum = 511;
            this.maximHTrackBarLSTEP.Name = "maximHTrackBarLSTEP";
            this.maximHTrackBarLSTEP.Size = new System.Drawing.Size(1103, 30);
            this.maximHTrackBarLSTEP.SmallChange = 1;
            this.maximHTrackBarLSTEP.TabIndex = 18;
            this.maximHTrackBarLSTEP.Tag = "ET_LVL_STEPSIZE";
            this.maximHTrackBarLSTEP.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.maximHTrackBarLSTEP.ValuesMirror = true;
            // 
            // maximGroupBoxPSTEP
            // 
            this.maximGroupBoxPSTEP.BackColor = System.Drawing.Color.White;
            this.maximGroupBoxPSTEP.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxPSTEP.Controls.Add(this.labelPSTEP);
            this.maximGroupBoxPSTEP.Controls.Add(this.label2);
            this.maximGroupBoxPSTEP.Controls.Add(this.label3);
            this.maximGroupBoxPSTEP.Controls.Add(this.maximHTrackBarPSTEP);
            this.maximGroupBoxPSTEP.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximGroupBoxPSTEP.Location = new System.Drawing.Point(14, 429);
            this.maximGroupBoxPSTEP.Margin = new System.Windows.Forms.Padding(5);
            this.maximGroupBoxPSTEP.Name = "maximGroupBoxPSTEP";
            this.maximGroupBoxPSTEP.Padding = new System.Windows.Forms.Padding(5);
            this.maximGroupBoxPSTEP.Size = new System.Drawing.Size(1138, 144);
            this.maximGroupBoxPSTEP.TabIndex = 37;
            this.maximGroupBoxPSTEP.TabStop = false;
            this.maximGroupBoxPSTEP.Tag = "ET_PVDD_STEPSIZE";
            this.maximGroupBoxPSTEP.Text = "Envelope Tracker PVDD Stepsize";
            // 
            // labelPSTEP
            // 
            this.labelPSTEP.AutoSize = true;
            this.labelPSTEP.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.labelPSTEP.Location = new System.Drawing.Point(552, 104);
            this.labelPSTEP.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelPSTEP.Name = "labelPSTEP";
            this.labelPSTEP.Size = new System.Drawing.Size(31, 24);
            this.labelPSTEP.TabIndex = 21;
            this.labelPSTEP.Text = "0V";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1026, 92);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 24);
            this.label2.TabIndex = 20;
            this.label2.Text = "12.775V";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 92);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 24);
            this.label3.TabIndex = 19;
            this.label3.Text = "0V";
            // 
            // maximHTrackBarPSTEP
            // 
            this.maximHTrackBarPSTEP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.maximHTrackBarPSTEP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.maximHTrackBarPSTEP.LargeChange = 0;
            this.maximHTrackBarPSTEP.Location = new System.Drawing.Point(21, 41);
            this.maximHTrackBarPSTEP.Margin = new System.Windows.Forms.Padding(5);
            this.maximHTrackBarPSTEP.Maximum = 511;
            this.maximHTrackBarPSTEP.Name = "maximHTrackBarPSTEP";
            this.maximHTrackBarPSTEP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.maximHTrackBarPSTEP.Size = new System.Drawing.Size(1103, 30);
            this.maximHTrackBarPSTEP.SmallChange = 1;
            this.maximHTrackBarPSTEP.TabIndex = 18;
            this.maximHTrackBarPSTEP.Tag = "ET_PVDD_STEPSIZE";
            this.maximHTrackBarPSTEP.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.maximHTrackBarPSTEP.ValuesMirror = true;
            // 
            // maximGroupBoxMAXDUTY
            // 
            this.maximGroupBoxMAXDUTY.BackColor = System.Drawing.Color.White;
            this.maximGroupBoxMAXDUTY.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxMAXDUTY.Controls.Add(this.labelMAXDUTY);
            this.maximGroupBoxMAXDUTY.Controls.Add(this.label4);
            this.maximGroupBoxMAXDUTY.Controls.Add(this.label5);
            this.maximGroupBoxMAXDUTY.Controls.Add(this.maximHTrackBarMAXDUTY);
            this.maximGroupBoxMAXDUTY.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximGroupBoxMAXDUTY.Location = new System.Drawing.Point(14, 583);
            this.maximGroupBoxMAXDUTY.Margin = new System.Windows.Forms.Padding(5);
            this.maximGroupBoxMAXDUTY.Name = "maximGroupBoxMAXDUTY";
            this.maximGroupBoxMAXDUTY.Padding = new System.Windows.Forms.Padding(5);
            this.maximGroupBoxMAXDUTY.Size = new System.Drawing.Size(1138, 144);
            this.maximGroupBoxMAXDUTY.TabIndex = 38;
            this.maximGroupBoxMAXDUTY.TabStop = false;
            this.maximGroupBoxMAXDUTY.Tag = "ET_MAXDUTYCYC";
            this.maximGroupBoxMAXDUTY.Text = "Envelope Tracker Max Duty Cycle";
            // 
            // labelMAXDUTY
            // 
            this.labelMAXDUTY.AutoSize = true;
            this.labelMAXDUTY.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.labelMAXDUTY.Location = new System.Drawing.Point(552, 104);
            this.labelMAXDUTY.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelMAXDUTY.Name = "labelMAXDUTY";
            this.labelMAXDUTY.Size = new System.Drawing.Size(35, 24);
            this.labelMAXDUTY.TabIndex = 21;
            this.labelMAXDUTY.Text = "0%";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(1069, 92);
            this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 24);
            this.label4.TabIndex = 20;
            this.label4.Text = "99.9%";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 92);
            this.label5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 24);
            this.label5.TabIndex = 19;
            this.label5.Text = "0%";
            // 
            // maximHTrackBarMAXDUTY
            // 
            this.maximHTrackBarMAXDUTY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.maximHTrackBarMAXDUTY.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.maximHTrackBarMAXDUTY.LargeChange = 0;
            this.maximHTrackBarMAXDUTY.Location = new System.Drawing.Point(21, 41);
            this.maximHTrackBarMAXDUTY.Margin = new System.Windows.Forms.Padding(5);
            this.maximHTrackBarMAXDUTY.Maximum = 1023;
            this.maximHTrackBarMAXDUTY.Name = "maximHTrackBarMAXDUTY";
            this.maximHTrackBarMAXDUTY.Size = new System.Drawing.Size(1103, 30);
            this.maximHTrackBarMAXDUTY.SmallChange = 1;
            this.maximHTrackBarMAXDUTY.TabIndex = 18;
            this.maximHTrackBarMAXDUTY.Tag = "ET_MAXDUTYCYC";
            this.maximHTrackBarMAXDUTY.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.maximHTrackBarMAXDUTY.ValuesMirror = true;
            // 
            // maximGroupBoxMINPVDD
            // 
            this.maximGroupBoxMINPVDD.BackColor = System.Drawing.Color.White;
            this.maximGroupBoxMINPVDD.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxMINPVDD.Controls.Add(this.label1);
            this.maximGroupBoxMINPVDD.Controls.Add(this.label8);
            this.maximGroupBoxMINPVDD.Controls.Add(this.label9);
            this.maximGroupBoxMINPVDD.Controls.Add(this.maximHTrackBarMINPVDD);
            this.maximGroupBoxMINPVDD.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximGroupBoxMINPVDD.Location = new System.Drawing.Point(14, 737);
            this.maximGroupBoxMINPVDD.Margin = new System.Windows.Forms.Padding(5);
            this.maximGroupBoxMINPVDD.Name = "maximGroupBoxMINPVDD";
            this.maximGroupBoxMINPVDD.Padding = new System.Windows.Forms.Padding(5);
            this.maximGroupBoxMINPVDD.Size = new System.Drawing.Size(1138, 144);
            this.maximGroupBoxMINPVDD.TabIndex = 39;
            this.maximGroupBoxMINPVDD.TabStop = false;
            this.maximGroupBoxMINPVDD.Tag = "Min_PVDD_Lvl";
            this.maximGroupBoxMINPVDD.Text = "Envelope Tracker MIN PVDD Level";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label1.Location = new System.Drawing.Point(552, 104);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 24);
            this.label1.TabIndex = 21;
            this.label1.Text = "0V";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(1026, 92);
            this.label8.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(69, 24);
            this.label8.TabIndex = 20;
            this.label8.Text = "12.775V";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 92);
            this.label9.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(31, 24);
            this.label9.TabIndex = 19;
            this.label9.Text = "0V";
            // 
            // maximHTrackBarMINPVDD
            // 
            this.maximHTrackBarMINPVDD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.maximHTrackBarMINPVDD.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.maximHTrackBarMINPVDD.LargeChange = 0;
            this.maximHTrackBarMINPVDD.Location = new System.Drawing.Point(21, 41);
            this.maximHTrackBarMINPVDD.Margin = new System.Windows.Forms.Padding(5);
            this.maximHTrackBarMINPVDD.Maximum = 511;
            this.maximHTrackBarMINPVDD.Name = "maximHTrackBarMINPVDD";
            this.maximHTrackBarMINPVDD.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.maximHTrackBarMINPVDD.Size = new System.Drawing.Size(1103, 30);
            this.maximHTrackBarMINPVDD.SmallChange = 1;
            this.maximHTrackBarMINPVDD.TabIndex = 18;
            this.maximHTrackBarMINPVDD.Tag = "Min_PVDD_Lvl";
            this.maximHTrackBarMINPVDD.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.maximHTrackBarMINPVDD.ValuesMirror = true;
            // 
            // ENVTRKForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1171, 907);
            this.Controls.Add(this.maximGroupBoxMINPVDD);
            this.Controls.Add(this.maximGroupBoxMAXDUTY);
            this.Controls.Add(this.maximGroupBoxPSTEP);
            this.Controls.Add(this.maximGroupBoxLSTEP);
            this.Controls.Add(this.labelLVL);
            this.Controls.Add(this.maximComboBoxLVL);
            this.Controls.Add(this.labelDUR);
            this.Controls.Add(this.maximComboBoxETHDRM);
            this.Controls.Add(this.labelETDLY);
            this.Controls.Add(this.maximComboBoxETDLY);
            this.Controls.Add(this.labelHOLD);
            this.Controls.Add(this.maximComboBoxETHLD);
            this.Controls.Add(this.maximToggleButtonETEN);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "ENVTRKForm";
            this.Text = "Envelope Tracker";
            this.maximGroupBoxLSTEP.ResumeLayout(false);
            this.maximGroupBoxLSTEP.PerformLayout();
            this.maximGroupBoxPSTEP.ResumeLayout(false);
            this.maximGroupBoxPSTEP.PerformLayout();
            this.maximGroupBoxMAXDUTY.ResumeLayout(false);
            this.maximGroupBoxMAXDUTY.PerformLayout();
            this.maximGroupBoxMINPVDD.ResumeLayout(false);
            this.maximGroupBoxMINPVDD.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
