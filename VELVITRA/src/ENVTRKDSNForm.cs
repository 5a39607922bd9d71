/*
 * Shows envelope-tracker register fields on a block form and adds a small circuit calculator.
 * Controls whose Tag holds a field name edit those fields: three track bars and two combo lists.
 * The constructor builds the controls, passes the form through parseFormForControls and
 * RegisterControlEvents, and then fills the combo lists. Register values reach the bars through
 * customUpdateControl, user moves go out through customEventHandler, and handleControlDependencies
 * turns a raw count into label text. ETButtonClicked reads only local text boxes and track-bar
 * positions and writes its results to three labels.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LookAndFeel;

namespace VELVITRA
{
    public class ENVTRKDSNForm : EVKitGUILibrary.BlockForm
    {
        private System.ComponentModel.IContainer components = null;
        public ADIToggleButton maximToggleButtonPBTL;
        private ADIGroupBox maximGroupBoxTG;
        private LookAndFeel.ADIGroupBox maximGroupBoxMINPVDD;
        public System.Windows.Forms.Label labelMinPVDD;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Each of the three track bars is set in the designer to 0–511 with a small change of 1,
        /// so its Value is the raw field count; 511 × 0.025 V gives the 12.775V end label.
        /// </summary>
        private LookAndFeel.ADIHTrackBar maximHTrackBarMINPVDD;
        private LookAndFeel.ADIGroupBox maximGroupBoxLSTEP;
        public System.Windows.Forms.Label labelLSTEP;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;
        private LookAndFeel.ADIHTrackBar maximHTrackBarLSTEP;
        private System.Windows.Forms.Label labelLVL;
        private LookAndFeel.ADIGroupBox maximGroupBoxPSTEP;
        public System.Windows.Forms.Label labelPSTEP;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private LookAndFeel.ADIHTrackBar maximHTrackBarPSTEP;
        private ADIComboBox maximComboBoxLVL;
        private System.Windows.Forms.Label labelDUR;
        private ADIComboBox maximComboBoxETHDRM;
        private LookAndFeel.ADIGroupBox adiGroupBoxCKT;
        private System.Windows.Forms.Label labelVFB;
        /// <summary>
        /// These text boxes are read only by ETButtonClicked. The DVDD box starts with a prompt
        /// sentence, so it fails to parse until the user replaces it.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxVFB;
        private System.Windows.Forms.Label labelDVDD;
        private System.Windows.Forms.TextBox textBoxDVDD;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxReVal;
        private System.Windows.Forms.Label labelR2Val;
        private System.Windows.Forms.TextBox textBoxR2Val;
        private System.Windows.Forms.Label labelR1VAL;
        private System.Windows.Forms.TextBox textBoxR1Val;
        private LookAndFeel.ADIButton maximButtonETCalc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// The combo items are added after InitializeComponent, so the level list keeps its
        /// designer item "Reserved" at index 0 and the generated entries follow it.
        /// </summary>
        public ENVTRKDSNForm()
		{
            InitializeComponent();
            parseFormForControls();
            RegisterControlEvents();
            InitializeControls();
        }
         private void InitializeControls()
        {
            double drm;
            maximComboBoxETHDRM.Items.Add("0dB");
            for (int dh = 2; dh <= 64; dh++)
            {
                // Headroom entries run from 2 to 64 in steps of -0.046875 dB, so 2 gives
                // -0.09375dB and 64 gives -3dB. They follow the 0dB entry, so list index 1 is
                // the entry for 2 (as in the ENVTRK form).
                drm = dh * -0.046875;
                maximComboBoxETHDRM.Items.Add(drm.ToString() + "dB");
            }

            // These follow the designer's "Reserved" item, so index 1 reads "2 Levels" and index
            // 15 reads "16 Levels".
            for (int j = 2; j <= 16; j++)
            {
                drm = j;
                maximComboBoxLVL.Items.Add(drm.ToString() + " Levels");
            }
        }

        /// <summary>
        /// Moves a register value into the matching track bar and returns true. Any other field
        /// name returns false and is not handled here. The bar's own Maximum is passed on unchanged
        /// together with the new value.
        /// </summary>
        protected override bool customUpdateControl(string bfName, int value)
        {
            switch (bfName)
            {
                case "ET_LVL_STEPSIZE":
                    maximHTrackBarLSTEP.Value = value;
                    updateMaximTrackBar_MaxValue_ClearSel(maximHTrackBarLSTEP, value, (int)(maximHTrackBarLSTEP.Maximum));
                    break;
                case "ET_PVDD_STEPSIZE":
                    maximHTrackBarPSTEP.Value = value;
                    updateMaximTrackBar_MaxValue_ClearSel(maximHTrackBarPSTEP, value, (int)(maximHTrackBarPSTEP.Maximum));
                    break;
                case "Min_PVDD_Lvl":
                    maximHTrackBarMINPVDD.Value = value;
                    updateMaximTrackBar_MaxValue_ClearSel(maximHTrackBarMINPVDD, value, (int)(maximHTrackBarMINPVDD.Maximum));
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the track-bar position as the raw field value and raises the change in DUT. For
        /// other fields it returns false with value 0, because an out parameter must always be set.
        /// </summary>
        protected override bool customEventHandler(object sender, string bfName, out int value)
        {
            switch (bfName)
            {
                case "ET_LVL_STEPSIZE":
                    value = maximHTrackBarLSTEP.Value;
                    RaiseBitFieldChanged(bfName, value, CommManager.RegisterSpace.DUT);
                    break;
                case "ET_PVDD_STEPSIZE":
                    value = maximHTrackBarPSTEP.Value;
                    RaiseBitFieldChanged(bfName, value, CommManager.RegisterSpace.DUT);
                    break;
                case "Min_PVDD_Lvl":
                    value = maximHTrackBarMINPVDD.Value;
                    RaiseBitFieldChanged(bfName, value, CommManager.RegisterSpace.DUT);
                    break;
                default:
                    value = 0;
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Turns a raw count into the text of the label under each bar. Fields not listed here
        /// leave every label unchanged.
        /// </summary>
        protected override void handleControlDependencies(string bfName, long data)
        {
            switch (bfName)
            {
                case "ET_LVL_STEPSIZE":
                    {
                        // 0.001953125 is 1/512, so a count of 256 gives 256/512 × 100 and shows
                        // "50.0%".
                        labelLSTEP.Text = ((double)data * 0.001953125 * 100).ToString("F1") + "%";
                        break;
                    }
                case "ET_PVDD_STEPSIZE":
                    {
                        // At 0.025 V per count, a count of 100 shows "2.5V", while a single count
                        // (0.025 V) rounds to "0.0V" under the one-decimal format.
                        labelPSTEP.Text = ((double)data * 0.025).ToString("F1") + "V";
                        break;
                    }
                case "Min_PVDD_Lvl":
                    {
                        // Same 0.025 V per count as the PVDD step size. The text keeps one
                        // decimal.
                        labelMinPVDD.Text = ((double)data * 0.025).ToString("F1") + "V";
                        break;
                    }
            }
        }

        /// <summary>
        /// Only the six names listed return true, and only when the restriction field is "EN". Any
        /// other pairing, including any other restriction name, returns false.
        /// </summary>
        protected override bool checkBitFieldHasRestrictions(string bfName, string restrictionBitFieldName)
        {
            switch (restrictionBitFieldName)
            {
                case "EN":
                    {
                        if (bfName == "ET_HOLD_TIME" || bfName == "ET_PVDD_HDRM" || bfName == "ET_LVL_SEL" || bfName == "ET_LVL_STEPSIZE" || bfName == "ET_PVDD_STEPSIZE" || bfName == "Min_PVDD_Lvl")
                        {
                            return true;
                        }
                        return false;
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Any text that double.TryParse rejects, including the DVDD box's starting prompt, ends
        /// the handler early and leaves the result labels as they were.
        /// </summary>
        private void ETButtonClicked(object sender, System.EventArgs e)
        {
            double DVDD, _VFB, _R1, _R2, _Re;
            if (!double.TryParse(textBoxDVDD.Text, out DVDD) || !double.TryParse(textBoxVFB.Text, out _VFB)
                || !double.TryParse(textBoxR1Val.Text, out _R1) || !double.TryParse(textBoxR2Val.Text, out _R2)
                || !double.TryParse(textBoxReVal.Text, out _Re))
            {
                return;
            }
            // Both values are taken from the track-bar counts at 0.025 V per count, not from the
            // display labels, which are rounded to 0.1 V.
            double MinPVDD = maximHTrackBarMINPVDD.Value * 0.025;
            double PVDD_Stepsize = maximHTrackBarPSTEP.Value * 0.025;

            // Worked case: VFB 1, R1 = R2 = Re = 1000 and MinPVDD 40 counts (1.0 V) give (1 ×
            // 3,000,000 − 1.0 × 1,000,000) / 1,000,000 = 2. A zero R1 or R2 makes the double
            // division give infinity or NaN instead of throwing.
            double _ReVal = ((_VFB * ((_R1 * _R2) + (_R1 * _Re) + (_R2 * _Re)) - MinPVDD * ((_R2 * _Re)))) / ((_R1 * _R2));
            // With a PVDD step of 40 counts (1.0 V), Re 1000, DVDD 1.8 and R1 1000, CODE = 1000 /
            // 1800 ≈ 0.556. A DVDD or R1 of 0 gives infinity or NaN.
            double CODE = (PVDD_Stepsize * _Re) / (DVDD * _R1);
            // The three labels lose their designer captions: label2 echoes the parsed DVDD, label3
            // gets _ReVal and label4 gets CODE, each as a bare number.
            label2.Text = System.Convert.ToString(DVDD);
            label3.Text = System.Convert.ToString(_ReVal);
            label4.Text = System.Convert.ToString(CODE);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            maximGroupBoxTG = new ADIGroupBox();
            maximGroupBoxMINPVDD = new LookAndFeel.ADIGroupBox();
            labelMinPVDD = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            maximHTrackBarMINPVDD = new LookAndFeel.ADIHTrackBar();
            maximGroupBoxLSTEP = new LookAndFeel.ADIGroupBox();
            labelLSTEP = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            maximHTrackBarLSTEP = new LookAndFeel.ADIHTrackBar();
            labelLVL = new System.Windows.Forms.Label();
            maximGroupBoxPSTEP = new LookAndFeel.ADIGroupBox();
            labelPSTEP = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            maximHTrackBarPSTEP = new LookAndFeel.ADIHTrackBar();
            maximComboBoxLVL = new ADIComboBox();
            labelDUR = new System.Windows.Forms.Label();
            maximComboBoxETHDRM = new ADIComboBox();
            adiGroupBoxCKT = new LookAndFeel.ADIGroupBox();
            maximButtonETCalc = new LookAndFeel.ADIButton();
            label2 = new System.Windows.Forms.Label();
            labelVFB = new System.Windows.Forms.Label();
            textBoxVFB = new System.Windows.Forms.TextBox();
            labelDVDD = new System.Windows.Forms.Label();
            textBoxDVDD = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            textBoxReVal = new System.Windows.Forms.TextBox();
            labelR2Val = new System.Windows.Forms.Label();
            textBoxR2Val = new System.Windows.Forms.TextBox();
            labelR1VAL = new System.Windows.Forms.Label();
            textBoxR1Val = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            maximGroupBoxTG.SuspendLayout();
            maximGroupBoxMINPVDD.SuspendLayout();
            maximGroupBoxLSTEP.SuspendLayout();
            maximGroupBoxPSTEP.SuspendLayout();
            adiGroupBoxCKT.SuspendLayout();
            SuspendLayout();
            // 
            // maximGroupBoxTG
            // 
            maximGroupBoxTG.BackColor = System.Drawing.Color.White;
            maximGroupBoxTG.BackgroundColor = System.Drawing.Color.White;
            maximGroupBoxTG.Controls.Add(maximGroupBoxMINPVDD);
            maximGroupBoxTG.Controls.Add(maximGroupBoxLSTEP);
            maximGroupBoxTG.Controls.Add(labelLVL);
            maximGroupBoxTG.Controls.Add(maximGroupBoxPSTEP);
            maximGroupBoxTG.Controls.Add(maximComboBoxLVL);
            maximGroupBoxTG.Controls.Add(labelDUR);
            maximGroupBoxTG.Controls.Add(maximComboBoxETHDRM);
            maximGroupBoxTG.Font = new System.Drawing.Font("Barlow Medium", 9F);
            maximGroupBoxTG.Location = new System.Drawing.Point(15, 24);
            maximGroupBoxTG.Margin = new System.Windows.Forms.Padding(6);
            maximGroupBoxTG.Name = "maximGroupBoxTG";
            maximGroupBoxTG.Padding = new System.Windows.Forms.Padding(6);
            maximGroupBoxTG.Size = new System.Drawing.Size(1166, 624);
            maximGroupBoxTG.TabIndex = 52;
            maximGroupBoxTG.TabStop = false;
            maximGroupBoxTG.Text = "General Envelope Tracker Parameters";
            // 
            // maximGroupBoxMINPVDD
            // 
            maximGroupBoxMINPVDD.BackColor = System.Drawing.Color.White;
            maximGroupBoxMINPVDD.BackgroundColor = System.Drawing.Color.White;
            maximGroupBoxMINPVDD.Controls.Add(labelMinPVDD);
            maximGroupBoxMINPVDD.Controls.Add(label8);
            maximGroupBoxMINPVDD.Controls.Add(label9);
            maximGroupBoxMINPVDD.Controls.Add(maximHTrackBarMINPVDD);
            maximGroupBoxMINPVDD.Font = new System.Drawing.Font("Barlow Medium", 9F);
            maximGroupBoxMINPVDD.Location = new System.Drawing.Point(16, 459);
            maximGroupBoxMINPVDD.Margin = new System.Windows.Forms.Padding(5);
            maximGroupBoxMINPVDD.Name = "maximGroupBoxMINPVDD";
            maximGroupBoxMINPVDD.Padding = new System.Windows.Forms.Padding(5);
            maximGroupBoxMINPVDD.Size = new System.Drawing.Size(1126, 144);
            maximGroupBoxMINPVDD.TabIndex = 59;
            maximGroupBoxMINPVDD.TabStop = false;
            maximGroupBoxMINPVDD.Tag = "Min_PVDD_Lvl";
            maximGroupBoxMINPVDD.Text = "Envelope Tracker MIN PVDD Level";
            // 
            // labelMinPVDD
            // 
            labelMinPVDD.AutoSize = true;
            labelMinPVDD.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            labelMinPVDD.Location = new System.Drawing.Point(552, 104);
            labelMinPVDD.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            labelMinPVDD.Name = "labelMinPVDD";
            labelMinPVDD.Size = new System.Drawing.Size(31, 24);
            labelMinPVDD.TabIndex = 21;
            labelMinPVDD.Text = "0V";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(1026, 92);
            label8.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(69, 24);
            label8.TabIndex = 20;
            label8.Text = "12.775V";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(16, 92);
            label9.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(31, 24);
            label9.TabIndex = 19;
            label9.Text = "0V";
            // 
            // maximHTrackBarMINPVDD
            // 
            maximHTrackBarMINPVDD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            maximHTrackBarMINPVDD.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            maximHTrackBarMINPVDD.LargeChange = 0;
            maximHTrackBarMINPVDD.Location = new System.Drawing.Point(21, 41);
            maximHTrackBarMINPVDD.Margin = new System.Windows.Forms.Padding(5);
            maximHTrackBarMINPVDD.Maximum = 511;
            maximHTrackBarMINPVDD.Name = "maximHTrackBarMINPVDD";
            maximHTrackBarMINPVDD.RightToLeft = System.Windows.Forms.RightToLeft.No;
            maximHTrackBarMINPVDD.Size = new System.Drawing.Size(1103, 30);
            maximHTrackBarMINPVDD.SmallChange = 1;
            maximHTrackBarMINPVDD.TabIndex = 18;
            maximHTrackBarMINPVDD.Tag = "Min_PVDD_Lvl";
            maximHTrackBarMINPVDD.TickStyle = System.Windows.Forms.TickStyle.Both;
            maximHTrackBarMINPVDD.ValuesMirror = true;
            // 
            // maximGroupBoxLSTEP
            // 
            maximGroupBoxLSTEP.BackColor = System.Drawing.Color.White;
            maximGroupBoxLSTEP.BackgroundColor = System.Drawing.Color.White;
            maximGroupBoxLSTEP.Controls.Add(labelLSTEP);
            maximGroupBoxLSTEP.Controls.Add(label7);
            maximGroupBoxLSTEP.Controls.Add(label10);
            maximGroupBoxLSTEP.Controls.Add(maximHTrackBarLSTEP);
            maximGroupBoxLSTEP.Font = new System.Drawing.Font("Barlow Medium", 9F);
            maximGroupBoxLSTEP.Location = new System.Drawing.Point(16, 143);
            maximGroupBoxLSTEP.Margin = new System.Windows.Forms.Padding(5);
            maximGroupBoxLSTEP.Name = "maximGroupBoxLSTEP";
            maximGroupBoxLSTEP.Padding = new System.Windows.Forms.Padding(5);
            maximGroupBoxLSTEP.Size = new System.Drawing.Size(1126, 144);
            maximGroupBoxLSTEP.TabIndex = 57;
            maximGroupBoxLSTEP.TabStop = false;
            maximGroupBoxLSTEP.Tag = "ET_LVL_STEPSIZE";
            maximGroupBoxLSTEP.Text = "Envelope Tracker Level Stepsize";
            // 
            // labelLSTEP
            // 
            labelLSTEP.AutoSize = true;
            labelLSTEP.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            labelLSTEP.Location = new System.Drawing.Point(552, 104);
            labelLSTEP.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            labelLSTEP.Name = "labelLSTEP";
            labelLSTEP.Size = new System.Drawing.Size(35, 24);
            labelLSTEP.TabIndex = 21;
            labelLSTEP.Text = "0%";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(1038, 92);
            label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(57, 24);
            label7.TabIndex = 20;
            label7.Text = "99.9%";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(16, 92);
            label10.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(35, 24);
            label10.TabIndex = 19;
            label10.Text = "0%";
            // 
            // maximHTrackBarLSTEP
            // 
            maximHTrackBarLSTEP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            maximHTrackBarLSTEP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            maximHTrackBarLSTEP.LargeChange = 0;
            maximHTrackBarLSTEP.Location = new System.Drawing.Point(21, 41);
            maximHTrackBarLSTEP.Margin = new System.Windows.Forms.Padding(5);
            maximHTrackBarLSTEP.Maximum = 511;
            maximHTrackBarLSTEP.Name = "maximHTrackBarLSTEP";
            maximHTrackBarLSTEP.Size = new System.Drawing.Size(1103, 30);
            maximHTrackBarLSTEP.SmallChange = 1;
            maximHTrackBarLSTEP.TabIndex = 18;
            maximHTrackBarLSTEP.Tag = "ET_LVL_STEPSIZE";
            maximHTrackBarLSTEP.TickStyle = System.Windows.Forms.TickStyle.Both;
            maximHTrackBarLSTEP.ValuesMirror = true;
            // 
            // labelLVL
            // 
            labelLVL.AutoSize = true;
            labelLVL.Location = new System.Drawing.Point(568, 54);
            labelLVL.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            labelLVL.Name = "labelLVL";
            labelLVL.Size = new System.Drawing.Size(249, 24);
            labelLVL.TabIndex = 56;
            labelLVL.Text = "Envelope Tracker Level Select";
            // 
            // maximGroupBoxPSTEP
            // 
            maximGroupBoxPSTEP.BackColor = System.Drawing.Color.White;
            maximGroupBoxPSTEP.BackgroundColor = System.Drawing.Color.White;
            maximGroupBoxPSTEP.Controls.Add(labelPSTEP);
            maximGroupBoxPSTEP.Controls.Add(label5);
            maximGroupBoxPSTEP.Controls.Add(label6);
            maximGroupBoxPSTEP.Controls.Add(maximHTrackBarPSTEP);
            maximGroupBoxPSTEP.Font = new System.Drawing.Font("Barlow Medium", 9F);
            maximGroupBoxPSTEP.Location = new System.Drawing.Point(16, 297);
            maximGroupBoxPSTEP.Margin = new System.Windows.Forms.Padding(5);
            maximGroupBoxPSTEP.Name = "maximGroupBoxPSTEP";
            maximGroupBoxPSTEP.Padding = new System.Windows.Forms.Padding(5);
            maximGroupBoxPSTEP.Size = new System.Drawing.Size(1126, 144);
            maximGroupBoxPSTEP.TabIndex = 58;
            maximGroupBoxPSTEP.TabStop = false;
            maximGroupBoxPSTEP.Tag = "ET_PVDD_STEPSIZE";
            maximGroupBoxPSTEP.Text = "Envelope Tracker PVDD Stepsize";
            // 
            // labelPSTEP
            // 
            labelPSTEP.AutoSize = true;
            labelPSTEP.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            labelPSTEP.Location = new System.Drawing.Point(552, 104);
            labelPSTEP.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            labelPSTEP.Name = "labelPSTEP";
            labelPSTEP.Size = new System.Drawing.Size(31, 24);
            labelPSTEP.TabIndex = 21;
            labelPSTEP.Text = "0V";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(1026, 92);
            label5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(69, 24);
            label5.TabIndex = 20;
            label5.Text = "12.775V";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(16, 92);
            label6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(31, 24);
            label6.TabIndex = 19;
            label6.Text = "0V";
            // 
            // maximHTrackBarPSTEP
            // 
            maximHTrackBarPSTEP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            maximHTrackBarPSTEP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            maximHTrackBarPSTEP.LargeChange = 0;
            maximHTrackBarPSTEP.Location = new System.Drawing.Point(21, 41);
            maximHTrackBarPSTEP.Margin = new System.Windows.Forms.Padding(5);
            maximHTrackBarPSTEP.Maximum = 511;
            maximHTrackBarPSTEP.Name = "maximHTrackBarPSTEP";
            maximHTrackBarPSTEP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            maximHTrackBarPSTEP.Size = new System.Drawing.Size(1103, 30);
            maximHTrackBarPSTEP.SmallChange = 1;
            maximHTrackBarPSTEP.TabIndex = 18;
            maximHTrackBarPSTEP.Tag = "ET_PVDD_STEPSIZE";
            maximHTrackBarPSTEP.TickStyle = System.Windows.Forms.TickStyle.Both;
            maximHTrackBarPSTEP.ValuesMirror = true;
            // 
            // maximComboBoxLVL
            // 
            maximComboBoxLVL.BackColor = System.Drawing.Color.White;
            maximComboBoxLVL.DropDownHeight = 200;
            maximComboBoxLVL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            maximComboBoxLVL.DropDownWidth = 382;
            maximComboBoxLVL.Font = new System.Drawing.Font("Barlow Medium", 9F);
            maximComboBoxLVL.Items.AddRange(new object[] { "Reserved" });
            maximComboBoxLVL.Location = new System.Drawing.Point(573, 84);
            maximComboBoxLVL.Margin = new System.Windows.Forms.Padding(5);
            maximComboBoxLVL.Name = "maximComboBoxLVL";
            maximComboBoxLVL.Size = new System.Drawing.Size(382, 41);
            maximComboBoxLVL.TabIndex = 55;
            maximComboBoxLVL.Tag = "ET_LVL_SEL";
            maximComboBoxLVL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            maximComboBoxLVL.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelDUR
            // 
            labelDUR.AutoSize = true;
            labelDUR.Location = new System.Drawing.Point(22, 54);
            labelDUR.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            labelDUR.Name = "labelDUR";
            labelDUR.Size = new System.Drawing.Size(282, 24);
            labelDUR.TabIndex = 54;
            labelDUR.Text = "Envelope Tracker PVDD Headroom";
            // 
            // maximComboBoxETHDRM
            // 
            maximComboBoxETHDRM.BackColor = System.Drawing.Color.White;
            maximComboBoxETHDRM.DropDownHeight = 200;
            maximComboBoxETHDRM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            maximComboBoxETHDRM.DropDownWidth = 382;
            maximComboBoxETHDRM.Font = new System.Drawing.Font("Barlow Medium", 9F);
            maximComboBoxETHDRM.Location = new System.Drawing.Point(27, 85);
            maximComboBoxETHDRM.Margin = new System.Windows.Forms.Padding(5);
            maximComboBoxETHDRM.Name = "maximComboBoxETHDRM";
            maximComboBoxETHDRM.Size = new System.Drawing.Size(382, 41);
            maximComboBoxETHDRM.TabIndex = 53;
            maximComboBoxETHDRM.Tag = "ET_PVDD_HDRM";
            maximComboBoxETHDRM.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            maximComboBoxETHDRM.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // adiGroupBoxCKT
            // 
            adiGroupBoxCKT.BackColor = System.Drawing.Color.White;
            adiGroupBoxCKT.BackgroundColor = System.Drawing.Color.White;
            adiGroupBoxCKT.Controls.Add(label4);
            adiGroupBoxCKT.Controls.Add(label3);
            adiGroupBoxCKT.Controls.Add(maximButtonETCalc);
            adiGroupBoxCKT.Controls.Add(label2);
            adiGroupBoxCKT.Controls.Add(labelVFB);
            adiGroupBoxCKT.Controls.Add(textBoxVFB);
            adiGroupBoxCKT.Controls.Add(labelDVDD);
            adiGroupBoxCKT.Controls.Add(textBoxDVDD);
            adiGroupBoxCKT.Controls.Add(label1);
            adiGroupBoxCKT.Controls.Add(textBoxReVal);
            adiGroupBoxCKT.Controls.Add(labelR2Val);
            adiGroupBoxCKT.Controls.Add(textBoxR2Val);
            adiGroupBoxCKT.Controls.Add(labelR1VAL);
            adiGroupBoxCKT.Controls.Add(textBoxR1Val);
            adiGroupBoxCKT.Font = new System.Drawing.Font("Barlow Medium", 9F);
            adiGroupBoxCKT.Location = new System.Drawing.Point(15, 673);
            adiGroupBoxCKT.Margin = new System.Windows.Forms.Padding(6);
            adiGroupBoxCKT.Name = "adiGroupBoxCKT";
            adiGroupBoxCKT.Padding = new System.Windows.Forms.Padding(6);
            adiGroupBoxCKT.Size = new System.Drawing.Size(1104, 340);
            adiGroupBoxCKT.TabIndex = 53;
            adiGroupBoxCKT.TabStop = false;
            adiGroupBoxCKT.Text = "Circuit Parameters";
            // 
            // maximButtonETCalc
            // 
            maximButtonETCalc.Font = new System.Drawing.Font("Barlow Medium", 9F);
            maximButtonETCalc.Location = new System.Drawing.Point(721, 204);
            maximButtonETCalc.Margin = new System.Windows.Forms.Padding(6);
            maximButtonETCalc.Name = "maximButtonETCalc";
            maximButtonETCalc.Size = new System.Drawing.Size(222, 46);
            maximButtonETCalc.TabIndex = 45;
            maximButtonETCalc.Tag = "";
            maximButtonETCalc.Text = "Calculate ET Parameters";
            maximButtonETCalc.UseVisualStyleBackColor = true;
            maximButtonETCalc.Click += ETButtonClicked;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(717, 99);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(100, 24);
            label2.TabIndex = 43;
            label2.Text = "DVDD Input";
            // 
            // labelVFB
            // 
            labelVFB.AutoSize = true;
            labelVFB.Location = new System.Drawing.Point(317, 142);
            labelVFB.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            labelVFB.Name = "labelVFB";
            labelVFB.Size = new System.Drawing.Size(222, 24);
            labelVFB.TabIndex = 42;
            labelVFB.Text = "Feedback Voltage Level (V)";
            // 
            // textBoxVFB
            // 
            textBoxVFB.Location = new System.Drawing.Point(322, 174);
            textBoxVFB.Margin = new System.Windows.Forms.Padding(6);
            textBoxVFB.MaxLength = 8;
            textBoxVFB.Name = "textBoxVFB";
            textBoxVFB.Size = new System.Drawing.Size(178, 29);
            textBoxVFB.TabIndex = 41;
            textBoxVFB.Tag = "";
            // 
            // labelDVDD
            // 
            labelDVDD.AutoSize = true;
            labelDVDD.Location = new System.Drawing.Point(316, 62);
            labelDVDD.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            labelDVDD.Name = "labelDVDD";
            labelDVDD.Size = new System.Drawing.Size(190, 24);
            labelDVDD.TabIndex = 40;
            labelDVDD.Text = "DVDD Voltage Level (V)";
            // 
            // textBoxDVDD
            // 
            textBoxDVDD.Location = new System.Drawing.Point(315, 94);
            textBoxDVDD.Margin = new System.Windows.Forms.Padding(6);
            textBoxDVDD.MaxLength = 8;
            textBoxDVDD.Name = "textBoxDVDD";
            textBoxDVDD.Size = new System.Drawing.Size(357, 29);
            textBoxDVDD.TabIndex = 39;
            textBoxDVDD.Tag = "";
            textBoxDVDD.Text = "Enter DVDD: Valid Range 1.71V - 1.89V...";
            textBoxDVDD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 226);
            label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(208, 24);
            label1.TabIndex = 38;
            label1.Text = "Resistor Re Value (ohms)";
            // 
            // textBoxReVal
            // 
            textBoxReVal.Location = new System.Drawing.Point(17, 258);
            textBoxReVal.Margin = new System.Windows.Forms.Padding(6);
            textBoxReVal.MaxLength = 8;
            textBoxReVal.Name = "textBoxReVal";
            textBoxReVal.Size = new System.Drawing.Size(178, 29);
            textBoxReVal.TabIndex = 37;
            textBoxReVal.Tag = "";
            // 
            // labelR2Val
            // 
            labelR2Val.AutoSize = true;
            labelR2Val.Location = new System.Drawing.Point(12, 142);
            labelR2Val.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            labelR2Val.Name = "labelR2Val";
            labelR2Val.Size = new System.Drawing.Size(208, 24);
            labelR2Val.TabIndex = 36;
            labelR2Val.Text = "Resistor R2 Value (ohms)";
            // 
            // textBoxR2Val
            // 
            textBoxR2Val.Location = new System.Drawing.Point(17, 174);
            textBoxR2Val.Margin = new System.Windows.Forms.Padding(6);
            textBoxR2Val.MaxLength = 8;
            textBoxR2Val.Name = "textBoxR2Val";
            textBoxR2Val.Size = new System.Drawing.Size(178, 29);
            textBoxR2Val.TabIndex = 35;
            textBoxR2Val.Tag = "";
            // 
            // labelR1VAL
            // 
            labelR1VAL.AutoSize = true;
            labelR1VAL.Location = new System.Drawing.Point(12, 62);
            labelR1VAL.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            labelR1VAL.Name = "labelR1VAL";
            labelR1VAL.Size = new System.Drawing.Size(204, 24);
            labelR1VAL.TabIndex = 34;
            labelR1VAL.Text = "Resistor R1 Value (ohms)";
            // 
            // textBoxR1Val
            // 
            textBoxR1Val.Location = new System.Drawing.Point(17, 94);
            textBoxR1Val.Margin = new System.Windows.Forms.Padding(6);
            textBoxR1Val.MaxLength = 8;
            textBoxR1Val.Name = "textBoxR1Val";
            textBoxR1Val.Size = new System.Drawing.Size(178, 29);
            textBoxR1Val.TabIndex = 33;
            textBoxR1Val.Tag = "";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(330, 239);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(125, 24);
            label3.TabIndex = 46;
            label3.Text = "MaxDuty Cycle";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(330, 293);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(158, 24);
            label4.TabIndex = 47;
            label4.Text = "ET Level Step Size";
            // 
            // ENVTRKDSNForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(13F, 26F);
            ClientSize = new System.Drawing.Size(1210, 1176);
            Controls.Add(adiGroupBoxCKT);
            Controls.Add(maximGroupBoxTG);
            Name = "ENVTRKDSNForm";
            Tag = "";
            Text = "Envelope Tracker Designer";
            maximGroupBoxTG.ResumeLayout(false);
            maximGroupBoxTG.PerformLayout();
            maximGroupBoxMINPVDD.ResumeLayout(false);
            maximGroupBoxMINPVDD.PerformLayout();
            maximGroupBoxLSTEP.ResumeLayout(false);
            maximGroupBoxLSTEP.PerformLayout();
            maximGroupBoxPSTEP.ResumeLayout(false);
            maximGroupBoxPSTEP.PerformLayout();
            adiGroupBoxCKT.ResumeLayout(false);
            adiGroupBoxCKT.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Releases the components container only when disposing explicitly and a container exists,
        /// then lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
