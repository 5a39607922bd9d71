/*
 * A Windows Forms panel for viewing and editing the dynamic headroom tracking bit fields of the
 * device. Each editable control's Tag holds a bit field name, and the two overridden hooks switch
 * on those names. customUpdateControl turns a register value into a selection, a checked mode
 * button and enabled combo boxes. customEventHandler turns a user choice into a value and raises
 * RaiseBitFieldChanged. Modes 2 and 3 write the same limiter mode value, so this form keeps them
 * apart by zeroing the rotation point or the threshold.
 */
using EVKitGUILibrary;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace VELVITRA
{
    public class DHTForm : BlockForm
    {
        private System.ComponentModel.IContainer components;
        private LookAndFeel.ADIComboBox maximComboBoxMAXATN;
        private Label labelMAXATN;
        private Label labelROTPNT;
        private LookAndFeel.ADIComboBox maximComboBoxROTPNT;
        private Label labelARATE;
        private LookAndFeel.ADIComboBox maximComboBoxARATE;
        private Label labelRRATE;
        private LookAndFeel.ADIComboBox maximComboBoxRRATE;
        public LookAndFeel.ADIToggleButton maximToggleButtonEN;
        private Label labelLIMTHRESH;
        private LookAndFeel.ADIComboBox maximComboBoxLIMTHRESH;
        private Label labelHDRM;
        private LookAndFeel.ADIComboBox maximComboBoxHDRM;
        private Label labelHYST;
        private LookAndFeel.ADIComboBox maximComboBoxHYST;
        private LookAndFeel.ADICheckBox maximCheckBoxHYSTEN;
        private LookAndFeel.ADIGroupBox maximGroupBox1;
        private LookAndFeel.ADIRadioButton maximRadioButtonSLLMode;
        private LookAndFeel.ADIRadioButton maximRadioButtonSDLMode;
        private LookAndFeel.ADIRadioButton maximRadioButtonDRCMode;

        public DHTForm()
          : base()
        {
            // This must run first because it creates the controls that InitializeControls fills
            // with items.
            InitializeComponent();

            InitializeControls();
            parseFormForControls();
            RegisterControlEvents();
        }

        /// <summary>
        /// In every combo box filled here, the item index is the bit field code, so entries must
        /// not be reordered or inserted. For example, ROTPNT index 7 is "-8dBFS" even though the
        /// list skips "-7dBFS".
        /// </summary>
        private void InitializeControls()
        {
            this.maximComboBoxMAXATN.Items.AddRange(new object[] { "-1dB", "-2dB", "-3dB", "-4dB",
                                                                "-5dB", "-6dB", "-7dB", "-8dB",
                                                                "-9dB", "-10dB", "-11dB","-12dB",
                                                                "-13dB", "-14dB", "-15dB", "-16dB",
                                                                "-17dB", "-18dB", "-19dB", "-20dB"});

            this.maximComboBoxROTPNT.Items.AddRange(new object[] { "0dBFS", "-1dBFS", "-2dBFS", "-3dBFS",
                                                                "-4dBFS", "-5dBFS", "-6dBFS", "-8dBFS",
                                                                "-10dBFS","-12dBFS","-15dBFS" });
            this.maximComboBoxARATE.Items.AddRange(new object[] { "20µs/dB", "40µs/dB", "80µs/dB",
                                                                "160µs/dB", "320µs/dB", "640µs/dB",
                                                                "1.28ms/dB", "2.56ms/dB", "5.12ms/dB",
                                                                "10.24ms/dB", "20.48ms/dB", "40.96ms/dB",
                                                                "81.92ms/dB", "163.84ms/dB" });

            this.maximComboBoxRRATE.Items.AddRange(new object[] { "2ms/dB", "4ms/dB", "8ms/dB", "16ms/dB",
                                                                "32ms/dB", "64ms/dB", "128ms/dB", "256ms/dB",
                                                                "512ms/dB", "1.024s/dB", "2.048s/dB", "4.096s/dB",
                                                                "8.192s/dB", "16.384s/dB" });

            this.maximComboBoxHDRM.Items.AddRange(new object[] { "-20%", "-17.5%", "-15%", "-12.5%",
                                                                "-10%", "-7.5%", "-5.0%", "-2.5%",
                                                                "0%", "+2.5%", "+5.0%", "+7.5%",
                                                                "+10%", "+12.5%", "+15%", "+17.5%","+20%" });

            this.maximComboBoxLIMTHRESH.Items.AddRange(new object[] { "0dBFS", "-1dBFS", "-2dBFS", "-3dBFS",
                                                                "-4dBFS", "-5dBFS", "-6dBFS", "-7dBFS",
                                                                "-8dBFS","-9dBFS","-10dBFS", "-11dBFS",
                                                                "-12dBFS","-13dBFS","-14dBFS","-15dBFS" });



            // Hysteresis has no case in either hook, so both hooks return false for
            // DHT_SUPPLY_HYST.
            this.maximComboBoxHYST.Items.AddRange(new object[] { "1LSB", "2LSB", "3LSB", "4LSB",
                                                                "6LSB", "8LSB", "10LSB", "12LSB" });


        }

        /// <summary>
        /// Returns true when bfName is one of the names handled here, and false for any other name,
        /// such as DHT_EN or DHT_SUPPLY_HYST_EN.
        /// </summary>
        protected override bool customUpdateControl(string bfName, int value)
        {
            switch (bfName)
            {
                case "DHT_LIM_MODE":

                    if (value == 0)
                    {
                        // Value 0 is Mode 1. Only headroom applies in this mode, so the threshold
                        // and rotation combo boxes are locked.
                        maximRadioButtonSDLMode.Checked = true;
                        maximComboBoxHDRM.Enabled = true;
                        maximComboBoxLIMTHRESH.Enabled = false;
                        maximComboBoxROTPNT.Enabled = false;
                    }
                    else
                    {
                        // The limiter mode register is one bit, so a nonzero value covers both
                        // Mode 2 and Mode 3. Mode 2 is inferred from the stored threshold and
                        // rotation-point bit fields rather than from the combo boxes. If the
                        // Mode 2 rule doesn't match, Mode 3 is shown.
                        EVKitGUI.DUTRegMap.BitFields.TryGetValue(maximComboBoxLIMTHRESH.Tag.ToString(), out RegisterMapTypes.IBitField bf);
                        int ltValue = (int)bf.Value;

                        EVKitGUI.DUTRegMap.BitFields.TryGetValue(maximComboBoxROTPNT.Tag.ToString(), out bf);
                        int rtValue= (int)bf.Value;

                        // Traces: threshold 3 with rotation 0 shows Mode 2; threshold 0 with
                        // rotation 4 shows Mode 3; threshold 3 with rotation 4 also shows Mode 3.
                        // A Mode 2 setting whose threshold is code 0 reads back as Mode 3.
                        if (ltValue > 0 && rtValue== 0)
                        {
                            maximRadioButtonSLLMode.Checked = true;
                            maximComboBoxHDRM.Enabled = false;
                            maximComboBoxLIMTHRESH.Enabled = true;
                            maximComboBoxROTPNT.Enabled = false;
                        }
                        else
                        {
                            maximRadioButtonDRCMode.Checked = true;
                            maximComboBoxHDRM.Enabled = true;
                            maximComboBoxLIMTHRESH.Enabled = false;
                            maximComboBoxROTPNT.Enabled = true;
                        }
                    }


                    break;

                case "DHT_VROT_PNT":
                    // The limit 10 is the last index of the 11 ROTPNT items. Each other call below
                    // passes its own list's last index: 16 for 17 HDRM items, 15 for 16 LIMTHRESH
                    // items, and 13 for 14 rate items.
                    updateADIComboBox_MaxValue_ClearSel(maximComboBoxROTPNT, value, 10);
                    break;

                case "DHT_HR":
                    updateADIComboBox_MaxValue_ClearSel(maximComboBoxHDRM, value, 16);
                    break;

                case "DHT_LIM_THRESH":
                    updateADIComboBox_MaxValue_ClearSel(maximComboBoxLIMTHRESH, value, 15);
                    break;

                case "DHT_MAX_ATN":
                    // MAXATN codes start at 1, so code n selects index n-1. For example, code 5
                    // selects index 4, "-5dB". Code 0 and codes above 20 have no item, so the
                    // selection is cleared.
                    if (value == 0)
                        maximComboBoxMAXATN.SetSelectedIndex(-1);
                    else if (value < 21)
                        maximComboBoxMAXATN.SetSelectedIndex(value - 1);
                    else
                        maximComboBoxMAXATN.SetSelectedIndex(-1);
                    break;

                case "DHT_ATK_RATE":
                    updateADIComboBox_MaxValue_ClearSel(maximComboBoxARATE, value, 13);
                    break;

                case "DHT_RLS_RATE":
                    updateADIComboBox_MaxValue_ClearSel(maximComboBoxRRATE, value, 13);
                    break;

                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Sets value to the code for bfName and raises it. Names not listed, including every combo
        /// box except MAXATN, return false with value 0.
        /// </summary>
        protected override bool customEventHandler(object sender, string bfName, out int value)
        {
            switch (bfName)
            {
                case "DHT_LIM_MODE":

                    // The mode comes from the sender's TabIndex, set in InitializeComponent: 0 is
                    // SDL, 1 is SLL and 2 is DRC. Changing those tab indexes changes which mode
                    // each button writes.
                    switch (((LookAndFeel.ADIRadioButton)sender).TabIndex)
                    {
                        case 0:// Mode 1
                            value = 0;
                            RaiseBitFieldChanged(bfName, value);
                            maximComboBoxHDRM.Enabled = true;
                            maximComboBoxLIMTHRESH.Enabled = false;
                            maximComboBoxROTPNT.Enabled = false;
                            break;
                        case 1: // Mode 2
                            {
                                value = 1;
                                RaiseBitFieldChanged(bfName, value);

                                // Modes 2 and 3 both write 1. Forcing the rotation point to 0
                                // makes customUpdateControl's readback rule pick Mode 2. The
                                // forced value is raised as well, so the rotation bit field
                                // follows the combo box.
                                if (maximComboBoxROTPNT.SelectedIndex != 0)
                                {
                                    maximComboBoxROTPNT.SetSelectedIndex(0);
                                    RaiseBitFieldChanged(maximComboBoxROTPNT.Tag.ToString(), 0);
                                }

                                maximComboBoxHDRM.Enabled = false;
                                maximComboBoxLIMTHRESH.Enabled = true;
                                maximComboBoxROTPNT.Enabled = false;
                            }
                            break;
                        case 2: // MODE 3
                            {
                                value = 1;
                                RaiseBitFieldChanged(bfName, value);

                                // For Mode 3 the threshold is forced to 0 instead. When this form
                                // refreshes, customUpdateControl reads that zero threshold and
                                // shows Mode 3, not Mode 2.
                                if (maximComboBoxLIMTHRESH.SelectedIndex != 0)
                                {
                                    maximComboBoxLIMTHRESH.SetSelectedIndex(0);
                                    RaiseBitFieldChanged(maximComboBoxLIMTHRESH.Tag.ToString(), 0);
                                }

                                maximComboBoxHDRM.Enabled = true;
                                maximComboBoxLIMTHRESH.Enabled = false;
                                maximComboBoxROTPNT.Enabled = true;
                            }
                            break;
                        default:
                            value = 0;
                            return false;
                    }

                    break;

                case "DHT_MAX_ATN":
                    // Inverse of the update mapping. Index 4 writes 5, and no selection (index -1)
                    // writes 0, which clears the selection again on refresh.
                    value = maximComboBoxMAXATN.SelectedIndex + 1;
                    RaiseBitFieldChanged(bfName, value);
                    break;

                default:
                    value = 0;
                    return false;
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only if it was created.
            // base.Dispose runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Tag strings are the bit field names that the hooks switch on. The
        /// three radio buttons share "DHT_LIM_MODE" and differ only by TabIndex 0, 1 and 2. The
        /// form's own Tag is "DHT_ATK_STEP".
        /// </summary>
        private void InitializeComponent()
        {
            this.maximComboBoxMAXATN = new LookAndFeel.ADIComboBox();
            this.labelMAXATN = new System.Windows.Forms.Label();
            this.labelROTPNT = new System.Windows.Forms.Label();
            this.maximComboBoxROTPNT = new LookAndFeel.ADIComboBox();
            this.labelARATE = new System.Windows.Forms.Label();
            this.maximComboBoxARATE = new LookAndFeel.ADIComboBox();
            this.labelRRATE = new System.Windows.Forms.Label();
            this.maximComboBoxRRATE = new LookAndFeel.ADIComboBox();
            this.maximToggleButtonEN = new LookAndFeel.ADIToggleButton();
            this.labelLIMTHRESH = new System.Windows.Forms.Label();
            this.maximComboBoxLIMTHRESH = new LookAndFeel.ADIComboBox();
            this.labelHDRM = new System.Windows.Forms.Label();
            this.maximComboBoxHDRM = new LookAndFeel.ADIComboBox();
            this.labelHYST = new System.Windows.Forms.Label();
            this.maximComboBoxHYST = new LookAndFeel.ADIComboBox();
            this.maximCheckBoxHYSTEN = new LookAndFeel.ADICheckBox();
            this.maximGroupBox1 = new LookAndFeel.ADIGroupBox();
            this.maximRadioButtonSLLMode = new LookAndFeel.ADIRadioButton();
            this.maximRadioButtonSDLMode = new LookAndFeel.ADIRadioButton();
            this.maximRadioButtonDRCMode = new LookAndFeel.ADIRadioButton();
            this.maximGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // maximComboBoxMAXATN
            // 
            this.maximComboBoxMAXATN.BackColor = System.Drawing.Color.White;
            this.maximComboBoxMAXATN.DropDownHeight = 200;
            this.maximComboBoxMAXATN.DropDownWidth = 241;
            this.maximComboBoxMAXATN.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximComboBoxMAXATN.Location = new System.Drawing.Point(13, 488);
            this.maximComboBoxMAXATN.Margin = new System.Windows.Forms.Padding(4);
            this.maximComboBoxMAXATN.MaxDropDownItems = 15;
            this.maximComboBoxMAXATN.Name = "maximComboBoxMAXATN";
            this.maximComboBoxMAXATN.Size = new System.Drawing.Size(241, 27);
            this.maximComboBoxMAXATN.TabIndex = 0;
            this.maximComboBoxMAXATN.Tag = "DHT_MAX_ATN";
            this.maximComboBoxMAXATN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maximComboBoxMAXATN.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelMAXATN
            // 
            this.labelMAXATN.AutoSize = true;
            this.labelMAXATN.Location = new System.Drawing.Point(8, 458);
            this.labelMAXATN.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMAXATN.Name = "labelMAXATN";
            this.labelMAXATN.Size = new System.Drawing.Size(109, 17);
            this.labelMAXATN.TabIndex = 1;
            this.labelMAXATN.Text = "Max Attenuation";
            // 
            // labelROTPNT
            // 
            this.labelROTPNT.AutoSize = true;
            this.labelROTPNT.Location = new System.Drawing.Point(8, 390);
            this.labelROTPNT.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelROTPNT.Name = "labelROTPNT";
            this.labelROTPNT.Size = new System.Drawing.Size(136, 17);
            this.labelROTPNT.TabIndex = 3;
            this.labelROTPNT.Text = "DRC Rotation Point";
            // 
            // maximComboBoxROTPNT
            // 
            this.maximComboBoxROTPNT.BackColor = System.Drawing.Color.White;
            this.maximComboBoxROTPNT.DropDownHeight = 200;
            this.maximComboBoxROTPNT.DropDownWidth = 241;
            this.maximComboBoxROTPNT.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximComboBoxROTPNT.Location = new System.Drawing.Point(13, 411);
            this.maximComboBoxROTPNT.Margin = new System.Windows.Forms.Padding(4);
            this.maximComboBoxROTPNT.MaxDropDownItems = 15;
            this.maximComboBoxROTPNT.Name = "maximComboBoxROTPNT";
            this.maximComboBoxROTPNT.Size = new System.Drawing.Size(241, 27);
            this.maximComboBoxROTPNT.TabIndex = 2;
            this.maximComboBoxROTPNT.Tag = "DHT_VROT_PNT";
            this.maximComboBoxROTPNT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maximComboBoxROTPNT.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelARATE
            // 
            this.labelARATE.AutoSize = true;
            this.labelARATE.Location = new System.Drawing.Point(283, 231);
            this.labelARATE.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelARATE.Name = "labelARATE";
            this.labelARATE.Size = new System.Drawing.Size(83, 17);
            this.labelARATE.TabIndex = 5;
            this.labelARATE.Text = "Attack Rate";
            // 
            // maximComboBoxARATE
            // 
            this.maximComboBoxARATE.BackColor = System.Drawing.Color.White;
            this.maximComboBoxARATE.DropDownHeight = 200;
            this.maximComboBoxARATE.DropDownWidth = 241;
            this.maximComboBoxARATE.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximComboBoxARATE.Location = new System.Drawing.Point(288, 261);
            this.maximComboBoxARATE.Margin = new System.Windows.Forms.Padding(4);
            this.maximComboBoxARATE.MaxDropDownItems = 15;
            this.maximComboBoxARATE.Name = "maximComboBoxARATE";
            this.maximComboBoxARATE.Size = new System.Drawing.Size(241, 27);
            this.maximComboBoxARATE.TabIndex = 4;
            this.maximComboBoxARATE.Tag = "DHT_ATK_RATE";
            this.maximComboBoxARATE.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maximComboBoxARATE.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelRRATE
            // 
            this.labelRRATE.AutoSize = true;
            this.labelRRATE.Location = new System.Drawing.Point(283, 304);
            this.labelRRATE.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRRATE.Name = "labelRRATE";
            this.labelRRATE.Size = new System.Drawing.Size(97, 17);
            this.labelRRATE.TabIndex = 7;
            this.labelRRATE.Text = "Release Rate";
            // 
            // maximComboBoxRRATE
            // 
            this.maximComboBoxRRATE.BackColor = System.Drawing.Color.White;
            this.maximComboBoxRRATE.DropDownHeight = 200;
            this.maximComboBoxRRATE.DropDownWidth = 241;
            this.maximComboBoxRRATE.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximComboBoxRRATE.Location = new System.Drawing.Point(288, 334);
            this.maximComboBoxRRATE.Margin = new System.Windows.Forms.Padding(4);
            this.maximComboBoxRRATE.MaxDropDownItems = 15;
            this.maximComboBoxRRATE.Name = "maximComboBoxRRATE";
            this.maximComboBoxRRATE.Size = new System.Drawing.Size(241, 27);
            this.maximComboBoxRRATE.TabIndex = 6;
            this.maximComboBoxRRATE.Tag = "DHT_RLS_RATE";
            this.maximComboBoxRRATE.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maximComboBoxRRATE.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // maximToggleButtonEN
            // 
            this.maximToggleButtonEN.AutoSize = true;
            this.maximToggleButtonEN.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximToggleButtonEN.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.maximToggleButtonEN.Location = new System.Drawing.Point(16, 14);
            this.maximToggleButtonEN.Margin = new System.Windows.Forms.Padding(5);
            this.maximToggleButtonEN.Name = "maximToggleButtonEN";
            this.maximToggleButtonEN.Size = new System.Drawing.Size(76, 18);
            this.maximToggleButtonEN.TabIndex = 8;
            this.maximToggleButtonEN.Tag = "DHT_EN";
            this.maximToggleButtonEN.Text = "Enable";
            this.maximToggleButtonEN.UseVisualStyleBackColor = true;
            // 
            // labelLIMTHRESH
            // 
            this.labelLIMTHRESH.AutoSize = true;
            this.labelLIMTHRESH.Location = new System.Drawing.Point(8, 304);
            this.labelLIMTHRESH.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelLIMTHRESH.Name = "labelLIMTHRESH";
            this.labelLIMTHRESH.Size = new System.Drawing.Size(159, 17);
            this.labelLIMTHRESH.TabIndex = 10;
            this.labelLIMTHRESH.Text = "Level Limiter Threshold";
            // 
            // maximComboBoxLIMTHRESH
            // 
            this.maximComboBoxLIMTHRESH.BackColor = System.Drawing.Color.White;
            this.maximComboBoxLIMTHRESH.DropDownHeight = 200;
            this.maximComboBoxLIMTHRESH.DropDownWidth = 241;
            this.maximComboBoxLIMTHRESH.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximComboBoxLIMTHRESH.Location = new System.Drawing.Point(13, 334);
            this.maximComboBoxLIMTHRESH.Margin = new System.Windows.Forms.Padding(4);
            this.maximComboBoxLIMTHRESH.MaxDropDownItems = 15;
            this.maximComboBoxLIMTHRESH.Name = "maximComboBoxLIMTHRESH";
            this.maximComboBoxLIMTHRESH.Size = new System.Drawing.Size(241, 27);
            this.maximComboBoxLIMTHRESH.TabIndex = 9;
            this.maximComboBoxLIMTHRESH.Tag = "DHT_LIM_THRESH";
            this.maximComboBoxLIMTHRESH.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maximComboBoxLIMTHRESH.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelHDRM
            // 
            this.labelHDRM.AutoSize = true;
            this.labelHDRM.Location = new System.Drawing.Point(8, 231);
            this.labelHDRM.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelHDRM.Name = "labelHDRM";
            this.labelHDRM.Size = new System.Drawing.Size(76, 17);
            this.labelHDRM.TabIndex = 14;
            this.labelHDRM.Text = "Headroom";
            // 
            // maximComboBoxHDRM
            // 
            this.maximComboBoxHDRM.BackColor = System.Drawing.Color.White;
            this.maximComboBoxHDRM.DropDownHeight = 200;
            this.maximComboBoxHDRM.DropDownWidth = 244;
            this.maximComboBoxHDRM.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximComboBoxHDRM.Location = new System.Drawing.Point(10, 261);
            this.maximComboBoxHDRM.Margin = new System.Windows.Forms.Padding(4);
            this.maximComboBoxHDRM.MaxDropDownItems = 15;
            this.maximComboBoxHDRM.Name = "maximComboBoxHDRM";
            this.maximComboBoxHDRM.Size = new System.Drawing.Size(244, 27);
            this.maximComboBoxHDRM.TabIndex = 13;
            this.maximComboBoxHDRM.Tag = "DHT_HR";
            this.maximComboBoxHDRM.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maximComboBoxHDRM.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelHYST
            // 
            this.labelHYST.AutoSize = true;
            this.labelHYST.Location = new System.Drawing.Point(283, 381);
            this.labelHYST.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelHYST.Name = "labelHYST";
            this.labelHYST.Size = new System.Drawing.Size(77, 17);
            this.labelHYST.TabIndex = 16;
            this.labelHYST.Text = "Hysteresis";
            // 
            // maximComboBoxHYST
            // 
            this.maximComboBoxHYST.BackColor = System.Drawing.Color.White;
            this.maximComboBoxHYST.DropDownHeight = 200;
            this.maximComboBoxHYST.DropDownWidth = 241;
            this.maximComboBoxHYST.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximComboBoxHYST.Location = new System.Drawing.Point(288, 411);
            this.maximComboBoxHYST.Margin = new System.Windows.Forms.Padding(4);
            this.maximComboBoxHYST.MaxDropDownItems = 15;
            this.maximComboBoxHYST.Name = "maximComboBoxHYST";
            this.maximComboBoxHYST.Size = new System.Drawing.Size(241, 27);
            this.maximComboBoxHYST.TabIndex = 15;
            this.maximComboBoxHYST.Tag = "DHT_SUPPLY_HYST";
            this.maximComboBoxHYST.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maximComboBoxHYST.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // maximCheckBoxHYSTEN
            // 
            this.maximCheckBoxHYSTEN.AutoSize = true;
            this.maximCheckBoxHYSTEN.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximCheckBoxHYSTEN.Location = new System.Drawing.Point(288, 485);
            this.maximCheckBoxHYSTEN.Margin = new System.Windows.Forms.Padding(4);
            this.maximCheckBoxHYSTEN.Name = "maximCheckBoxHYSTEN";
            this.maximCheckBoxHYSTEN.Size = new System.Drawing.Size(120, 18);
            this.maximCheckBoxHYSTEN.TabIndex = 30;
            this.maximCheckBoxHYSTEN.Tag = "DHT_SUPPLY_HYST_EN";
            this.maximCheckBoxHYSTEN.Text = "Hysteresis Enable";
            this.maximCheckBoxHYSTEN.UseVisualStyleBackColor = true;
            // 
            // maximGroupBox1
            // 
            this.maximGroupBox1.BackColor = System.Drawing.Color.White;
            this.maximGroupBox1.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBox1.Controls.Add(this.maximRadioButtonDRCMode);
            this.maximGroupBox1.Controls.Add(this.maximRadioButtonSLLMode);
            this.maximGroupBox1.Controls.Add(this.maximRadioButtonSDLMode);
            this.maximGroupBox1.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximGroupBox1.Location = new System.Drawing.Point(16, 49);
            this.maximGroupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.maximGroupBox1.Name = "maximGroupBox1";
            this.maximGroupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.maximGroupBox1.Size = new System.Drawing.Size(519, 154);
            this.maximGroupBox1.TabIndex = 31;
            this.maximGroupBox1.TabStop = false;
            this.maximGroupBox1.Text = "Mode";
            // 
            // maximRadioButtonSLLMode
            // 
            this.maximRadioButtonSLLMode.AutoSize = true;
            this.maximRadioButtonSLLMode.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximRadioButtonSLLMode.Location = new System.Drawing.Point(22, 69);
            this.maximRadioButtonSLLMode.Margin = new System.Windows.Forms.Padding(4);
            this.maximRadioButtonSLLMode.Name = "maximRadioButtonSLLMode";
            this.maximRadioButtonSLLMode.Size = new System.Drawing.Size(175, 18);
            this.maximRadioButtonSLLMode.TabIndex = 1;
            this.maximRadioButtonSLLMode.TabStop = true;
            this.maximRadioButtonSLLMode.Tag = "DHT_LIM_MODE";
            this.maximRadioButtonSLLMode.Text = "Signal Level Limiter (Mode 2)";
            this.maximRadioButtonSLLMode.UseVisualStyleBackColor = true;
            // 
            // maximRadioButtonSDLMode
            // 
            this.maximRadioButtonSDLMode.AutoSize = true;
            this.maximRadioButtonSDLMode.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximRadioButtonSDLMode.Location = new System.Drawing.Point(22, 39);
            this.maximRadioButtonSDLMode.Margin = new System.Windows.Forms.Padding(4);
            this.maximRadioButtonSDLMode.Name = "maximRadioButtonSDLMode";
            this.maximRadioButtonSDLMode.Size = new System.Drawing.Size(196, 18);
            this.maximRadioButtonSDLMode.TabIndex = 0;
            this.maximRadioButtonSDLMode.TabStop = true;
            this.maximRadioButtonSDLMode.Tag = "DHT_LIM_MODE";
            this.maximRadioButtonSDLMode.Text = "Signal Distortion Limiter (Mode 1)";
            this.maximRadioButtonSDLMode.UseVisualStyleBackColor = true;
            // 
            // maximRadioButtonDRCMode
            // 
            this.maximRadioButtonDRCMode.AutoSize = true;
            this.maximRadioButtonDRCMode.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximRadioButtonDRCMode.Location = new System.Drawing.Point(22, 98);
            this.maximRadioButtonDRCMode.Margin = new System.Windows.Forms.Padding(4);
            this.maximRadioButtonDRCMode.Name = "maximRadioButtonDRCMode";
            this.maximRadioButtonDRCMode.Size = new System.Drawing.Size(218, 18);
            this.maximRadioButtonDRCMode.TabIndex = 2;
            this.maximRadioButtonDRCMode.TabStop = true;
            this.maximRadioButtonDRCMode.Tag = "DHT_LIM_MODE";
            this.maximRadioButtonDRCMode.Text = "Dynamic Range Compressor (Mode 3)";
            this.maximRadioButtonDRCMode.UseVisualStyleBackColor = true;
            // 
            // DHTForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(603, 538);
            this.Controls.Add(this.maximGroupBox1);
            this.Controls.Add(this.maximCheckBoxHYSTEN);
            this.Controls.Add(this.labelHYST);
            this.Controls.Add(this.maximComboBoxHYST);
            this.Controls.Add(this.labelHDRM);
            this.Controls.Add(this.maximComboBoxHDRM);
            this.Controls.Add(this.labelLIMTHRESH);
            this.Controls.Add(this.maximComboBoxLIMTHRESH);
            this.Controls.Add(this.maximToggleButtonEN);
            this.Controls.Add(this.labelRRATE);
            this.Controls.Add(this.maximComboBoxRRATE);
            this.Controls.Add(this.labelARATE);
            this.Controls.Add(this.maximComboBoxARATE);
            this.Controls.Add(this.labelROTPNT);
            this.Controls.Add(this.maximComboBoxROTPNT);
            this.Controls.Add(this.labelMAXATN);
            this.Controls.Add(this.maximComboBoxMAXATN);
            this.Font = new System.Drawing.Font("Arial", 11.25F);
            this.Name = "DHTForm";
            this.Tag = "DHT_ATK_STEP";
            this.Text = "Dynamic Headroom Tracking (DHT)";
            this.maximGroupBox1.ResumeLayout(false);
            this.maximGroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
