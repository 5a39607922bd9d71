/*
 * Shows the RMS limiter settings of two amplifier channels, A and B, on a form whose controls are
 * tied to register bit fields through their Tag strings. When a field value arrives,
 * customUpdateControl moves the matching threshold slider or writes a computed time-constant
 * figure into a text box. When the user drags a slider, customEventHandler turns its position back
 * into a field value and raises a change. handleControlDependencies separately rewrites the
 * threshold label in dBFS. Both threshold paths invert around 80, so the slider's right end stands
 * for field value 0.
 */
using LookAndFeel;
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace VELVITRA
{
    public class RMSForm : EVKitGUILibrary.BlockForm
    {
        private System.ComponentModel.IContainer components = null;

        private ADIGroupBox maximGroupBoxALIMTHRESH;
        public Label labelALIMTHRESH;
        private Label label7;
        private Label label6;
        /// <summary>
        /// Slider spans 0 to 80 and runs opposite to the register: position = 80 - field value.
        /// </summary>
        private ADIHTrackBar maximHTrackBarALIMTHRESH;
        private ADIGroupBox maximGroupBoxBLIMTHRESH;
        public Label labelBLIMTHRESH;
        private Label label2;
        private Label label3;
        private ADIHTrackBar maximHTrackBarBLIMTHRESH;

        public RMSForm() : base()
        {
            // InitializeComponent runs first so the controls and their Tag strings exist before
            // the two base-class calls that follow.
            InitializeComponent();

            this.parseFormForControls();
            this.RegisterControlEvents();
        }

        // Called to update the GUI control value.
        protected override bool customUpdateControl(string bfName, int value)
        {
            // Returns true when bfName is one of the four fields handled here and false otherwise.
            // For a threshold, field value 20 puts the slider at 60; values above 80 clamp the
            // slider to 0 instead of going negative.
            switch (bfName)
            {
                case "AMPA_RMS_LIM_THRESH":
                    maximHTrackBarALIMTHRESH.Value = Math.Max(0, 80 - value);
                    this.updateMaximTrackBarInv_MaxValue_ClearSel(this.maximHTrackBarALIMTHRESH, value, 80);
                    break;
                case "AMPB_RMS_LIM_THRESH":
                    maximHTrackBarBLIMTHRESH.Value = Math.Max(0, 80 - value);
                    this.updateMaximTrackBarInv_MaxValue_ClearSel(this.maximHTrackBarBLIMTHRESH, value, 80);
                    break;
                case "AMPA_RMS_LIM_TIME_CONST":
                    // The figure shown is 2 raised to 6 / (value × sample rate + 1), printed to
                    // two decimals; value 0 gives 2^6 = 64.00 at any rate.
                    double SampleRateA;
                    // PCM_SR codes 0 to 12 map to sample rates from 8 kHz to 192 kHz; any other
                    // code blanks the box and still reports the field as handled.
                    switch ((int)EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["PCM_SR"].Value)
                    {
                        case 0: 
                            SampleRateA = 8000; 
                            break;
                        case 1: 
                            SampleRateA = 11025; 
                            break;
                        case 2: 
                            SampleRateA = 12000; 
                            break;
                        case 3: 
                            SampleRateA = 16000; 
                            break;
                        case 4: 
                            SampleRateA = 22050; 
                            break;
                        case 5: 
                            SampleRateA = 24000; 
                            break;
                        case 6: 
                            SampleRateA = 32000; 
                            break;
                        case 7: 
                            SampleRateA = 44100; 
                            break;
                        case 8: 
                            SampleRateA = 48000; 
                            break;
                        case 9: 
                            SampleRateA = 88200; 
                            break;
                        case 10: 
                            SampleRateA = 96000; 
                            break;
                        case 11: 
                            SampleRateA = 176400; 
                            break;
                        case 12: 
                            SampleRateA = 192000; 
                            break;
                        default: 
                            textBoxATIME.Text = "";
                            return true;
                    };
                    // Apply sign extension to value
                    value = ((value >> 23) == 1) ? (int)(0xFF000000 | (uint)value) : value;
                    // With value -1 at 48 kHz the exponent is 6 / -47999, so the box shows 1.00.
                    textBoxATIME.Text = (Math.Pow(2, 6.0 / ((value * SampleRateA) + 1))).ToString("F2");
                    break;
                // Same steps as channel A, reading the same PCM_SR field but writing textBoxBTIME.
                case "AMPB_RMS_LIM_TIME_CONST":
                    double SampleRateB;
                    switch ((int)EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["PCM_SR"].Value)
                    {
                        case 0: 
                            SampleRateB = 8000; 
                            break;
                        case 1: 
                            SampleRateB = 11025; 
                            break;
                        case 2: 
                            SampleRateB = 12000; 
                            break;
                        case 3: 
                            SampleRateB = 16000; 
                            break;
                        case 4: 
                            SampleRateB = 22050; 
                            break;
                        case 5: 
                            SampleRateB = 24000; 
                            break;
                        case 6: 
                            SampleRateB = 32000; 
                            break;
                        case 7: 
                            SampleRateB = 44100; 
                            break;
                        case 8: 
                            SampleRateB = 48000; 
                            break;
                        case 9: 
                            SampleRateB = 88200; 
                            break;
                        case 10: 
                            SampleRateB = 96000; 
                            break;
                        case 11: 
                            SampleRateB = 176400; 
                            break;
                        case 12: 
                            SampleRateB = 192000; 
                            break;
                        default: 
                            textBoxBTIME.Text = "";
                            return true;                            
                    };
                    // Apply sign extension to value
                    value = ((value >> 23) == 1) ? (int)(0xFF000000 | (uint)value) : value;
                    textBoxBTIME.Text = (Math.Pow(2, 6.0 / ((value * SampleRateB) + 1))).ToString("F2");
                    break;
                default:
                    // Returning false tells the caller this form did not handle the field.
                    return false;
            }
            return true;
        }

        // Called when a user has interacted with the GUI control in order to determine what action to take on the bit field.
        protected override bool customEventHandler(object sender, string bfName, out int value)
        {
            // Reverses the mapping in customUpdateControl: slider 60 gives field value 20, and
            // slider 0 gives 80. Only the two thresholds are handled here.
            switch(bfName)
            {
                case "AMPA_RMS_LIM_THRESH":
                    value = 80 - maximHTrackBarALIMTHRESH.Value;
                    this.RaiseBitFieldChanged(bfName, value);
                    break;
                case "AMPB_RMS_LIM_THRESH":
                    value = 80 - maximHTrackBarBLIMTHRESH.Value;
                    this.RaiseBitFieldChanged(bfName, value);
                    break;
                default:
                    // An out parameter must be assigned on every path, so 0 is set even though
                    // false is returned.
                    value = 0;
                    return false;
            }
            return true;
        }

        // Manages control dependencies that are separate from register updates.
        protected override void handleControlDependencies(string bfName, long data)
        {
            // Each step of the field is 0.25 dB down. Data 20 shows -5.0dBFS and data 80 shows
            // -20.0dBFS, which matches the 0dBFS and -20dBFS end labels of the slider. Values of
            // 81 or more lie past the 0 to 80 span and show N/A.
            switch(bfName)
            {
                case "AMPA_RMS_LIM_THRESH":
                    if(data >= 81)
                    {
                        labelALIMTHRESH.Text = "N/A";
                    }
                    else
                    {
                        labelALIMTHRESH.Text = ((double)data * -0.250).ToString("F1") + "dBFS";
                    }
                    break;
                case "AMPB_RMS_LIM_THRESH":
                    if(data >= 81)
                    {
                        labelBLIMTHRESH.Text = "N/A";
                    }
                    else
                    {
                        labelBLIMTHRESH.Text = ((double)data * -0.250).ToString("F1") + "dBFS";
                    }
                    break;
                default:
                    break;
            }

        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, and the base form
            // then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The time-constant text boxes are only written, by customUpdateControl; nothing in this
        /// form reads them back.
        /// </summary>
        private System.Windows.Forms.Label labelATIME;
        private System.Windows.Forms.TextBox textBoxATIME;
        private System.Windows.Forms.Label labelBTIME;
        private System.Windows.Forms.TextBox textBoxBTIME;
        /// <summary>
        /// Neither override in this form has a case for the enable fields named in these buttons'
        /// tags.
        /// </summary>
        public LookAndFeel.ADIToggleButton maximToggleButtonALIMEN;
        public LookAndFeel.ADIToggleButton maximToggleButtonBLIMEN;

        /// <summary>
        /// Builds the layout and sets each bound control's Tag to its bit-field name. The sliders'
        /// Maximum of 80 is the same 80 that the inversion in the overrides relies on. The A and B
        /// blocks differ only in position and tag.
        /// </summary>
        private void InitializeComponent()
        {
            this.maximGroupBoxALIMTHRESH = new LookAndFeel.ADIGroupBox();
            this.labelALIMTHRESH = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.maximHTrackBarALIMTHRESH = new LookAndFeel.ADIHTrackBar();
            this.maximGroupBoxBLIMTHRESH = new LookAndFeel.ADIGroupBox();
            this.labelBLIMTHRESH = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.maximHTrackBarBLIMTHRESH = new LookAndFeel.ADIHTrackBar();
            this.maximToggleButtonALIMEN = new LookAndFeel.ADIToggleButton();
            this.maximToggleButtonBLIMEN = new LookAndFeel.ADIToggleButton();
            this.labelATIME = new System.Windows.Forms.Label();
            this.textBoxATIME = new System.Windows.Forms.TextBox();
            this.labelBTIME = new System.Windows.Forms.Label();
            this.textBoxBTIME = new System.Windows.Forms.TextBox();
            this.maximGroupBoxALIMTHRESH.SuspendLayout();
            this.maximGroupBoxBLIMTHRESH.SuspendLayout();
            this.SuspendLayout();
            // 
            // maximGroupBoxALIMTHRESH
            // 
            this.maximGroupBoxALIMTHRESH.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxALIMTHRESH.Controls.Add(this.labelALIMTHRESH);
            this.maximGroupBoxALIMTHRESH.Controls.Add(this.label7);
            this.maximGroupBoxALIMTHRESH.Controls.Add(this.label6);
            this.maximGroupBoxALIMTHRESH.Controls.Add(this.maximHTrackBarALIMTHRESH);
            this.maximGroupBoxALIMTHRESH.Location = new System.Drawing.Point(18, 78);
            this.maximGroupBoxALIMTHRESH.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.maximGroupBoxALIMTHRESH.Name = "maximGroupBoxALIMTHRESH";
            this.maximGroupBoxALIMTHRESH.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.maximGroupBoxALIMTHRESH.Size = new System.Drawing.Size(1138, 144);
            this.maximGroupBoxALIMTHRESH.TabIndex = 35;
            this.maximGroupBoxALIMTHRESH.TabStop = false;
            this.maximGroupBoxALIMTHRESH.Tag = "AMPA_RMS_LIM_THRESH";
            this.maximGroupBoxALIMTHRESH.Text = "AMP A RMS Limiter Threshold";
            // 
            // labelALIMTHRESH
            // 
            this.labelALIMTHRESH.AutoSize = true;
            this.labelALIMTHRESH.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.labelALIMTHRESH.Location = new System.Drawing.Point(552, 104);
            this.labelALIMTHRESH.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelALIMTHRESH.Name = "labelALIMTHRESH";
            this.labelALIMTHRESH.Size = new System.Drawing.Size(81, 26);
            this.labelALIMTHRESH.TabIndex = 21;
            this.labelALIMTHRESH.Text = "0dBFS";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(1047, 92);
            this.label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 26);
            this.label7.TabIndex = 20;
            this.label7.Text = "0dBFS";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 92);
            this.label6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(102, 26);
            this.label6.TabIndex = 19;
            this.label6.Text = "-20dBFS";
            // 
            // maximHTrackBarALIMTHRESH
            // 
            this.maximHTrackBarALIMTHRESH.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.maximHTrackBarALIMTHRESH.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.maximHTrackBarALIMTHRESH.LargeChange = 0;
            this.maximHTrackBarALIMTHRESH.Location = new System.Drawing.Point(21, 41);
            this.maximHTrackBarALIMTHRESH.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.maximHTrackBarALIMTHRESH.Maximum = 80;
            this.maximHTrackBarALIMTHRESH.Name = "maximHTrackBarALIMTHRESH";
            this.maximHTrackBarALIMTHRESH.Size = new System.Drawing.Size(1103, 30);
            this.maximHTrackBarALIMTHRESH.SmallChange = 1;
            this.maximHTrackBarALIMTHRESH.TabIndex = 18;
            this.maximHTrackBarALIMTHRESH.Tag = "AMPA_RMS_LIM_THRESH";
            this.maximHTrackBarALIMTHRESH.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.maximHTrackBarALIMTHRESH.ValuesMirror = true;
            // 
            // maximGroupBoxBLIMTHRESH
            //
            this.maximGroupBoxBLIMTHRESH.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxBLIMTHRESH.Controls.Add(this.labelBLIMTHRESH);
            this.maximGroupBoxBLIMTHRESH.Controls.Add(this.label2);
            this.maximGroupBoxBLIMTHRESH.Controls.Add(this.label3);
            this.maximGroupBoxBLIMTHRESH.Controls.Add(this.maximHTrackBarBLIMTHRESH);
            this.maximGroupBoxBLIMTHRESH.Location = new System.Drawing.Point(18, 364);
            this.maximGroupBoxBLIMTHRESH.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.maximGroupBoxBLIMTHRESH.Name = "maximGroupBoxBLIMTHRESH";
            this.maximGroupBoxBLIMTHRESH.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.maximGroupBoxBLIMTHRESH.Size = new System.Drawing.Size(1138, 144);
            this.maximGroupBoxBLIMTHRESH.TabIndex = 42;
            this.maximGroupBoxBLIMTHRESH.TabStop = false;
            this.maximGroupBoxBLIMTHRESH.Tag = "AMPB_RMS_LIM_THRESH";
            this.maximGroupBoxBLIMTHRESH.Text = "AMP B RMS Limiter Threshold";
            // 
            // labelBLIMTHRESH
            // 
            this.labelBLIMTHRESH.AutoSize = true;
            this.labelBLIMTHRESH.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.labelBLIMTHRESH.Location = new System.Drawing.Point(552, 104);
            this.labelBLIMTHRESH.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelBLIMTHRESH.Name = "labelBLIMTHRESH";
            this.labelBLIMTHRESH.Size = new System.Drawing.Size(81, 26);
            this.labelBLIMTHRESH.TabIndex = 21;
            this.labelBLIMTHRESH.Text = "0dBFS";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1047, 92);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 26);
            this.label2.TabIndex = 20;
            this.label2.Text = "0dBFS";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 92);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 26);
            this.label3.TabIndex = 19;
            this.label3.Text = "-20dBFS";
            // 
            // maximHTrackBarBLIMTHRESH
            // 
            this.maximHTrackBarBLIMTHRESH.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.maximHTrackBarBLIMTHRESH.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.maximHTrackBarBLIMTHRESH.LargeChange = 0;
            this.maximHTrackBarBLIMTHRESH.Location = new System.Drawing.Point(21, 41);
            this.maximHTrackBarBLIMTHRESH.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.maximHTrackBarBLIMTHRESH.Maximum = 80;
            this.maximHTrackBarBLIMTHRESH.Name = "maximHTrackBarBLIMTHRESH";
            this.maximHTrackBarBLIMTHRESH.Size = new System.Drawing.Size(1103, 30);
            this.maximHTrackBarBLIMTHRESH.SmallChange = 1;
            this.maximHTrackBarBLIMTHRESH.TabIndex = 18;
            this.maximHTrackBarBLIMTHRESH.Tag = "AMPB_RMS_LIM_THRESH";
            this.maximHTrackBarBLIMTHRESH.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.maximHTrackBarBLIMTHRESH.ValuesMirror = true;
            // 
            // maximToggleButtonALIMEN
            // 
            this.maximToggleButtonALIMEN.Location = new System.Drawing.Point(18, 6);
            this.maximToggleButtonALIMEN.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximToggleButtonALIMEN.Name = "maximToggleButtonALIMEN";
            this.maximToggleButtonALIMEN.Size = new System.Drawing.Size(312, 61);
            this.maximToggleButtonALIMEN.TabIndex = 46;
            this.maximToggleButtonALIMEN.Tag = "AMPA_RMS_LIM_EN";
            this.maximToggleButtonALIMEN.Text = "AMP A RMS Limiter Enable";
            this.maximToggleButtonALIMEN.UseVisualStyleBackColor = true;
            // 
            // maximToggleButtonBLIMEN
            // 
            this.maximToggleButtonBLIMEN.Location = new System.Drawing.Point(18, 273);
            this.maximToggleButtonBLIMEN.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximToggleButtonBLIMEN.Name = "maximToggleButtonBLIMEN";
            this.maximToggleButtonBLIMEN.Size = new System.Drawing.Size(312, 61);
            this.maximToggleButtonBLIMEN.TabIndex = 47;
            this.maximToggleButtonBLIMEN.Tag = "AMPB_RMS_LIM_EN";
            this.maximToggleButtonBLIMEN.Text = "AMP B RMS Limiter Enable";
            this.maximToggleButtonBLIMEN.UseVisualStyleBackColor = true;
            // 
            // labelATIME
            // 
            this.labelATIME.AutoSize = true;
            this.labelATIME.Location = new System.Drawing.Point(417, 2);
            this.labelATIME.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelATIME.Name = "labelATIME";
            this.labelATIME.Size = new System.Drawing.Size(363, 26);
            this.labelATIME.TabIndex = 49;
            this.labelATIME.Text = "AMP A RMS Limiter Time Constant";
            // 
            // textBoxATIME
            // 
            this.textBoxATIME.Location = new System.Drawing.Point(422, 34);
            this.textBoxATIME.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.textBoxATIME.MaxLength = 8;
            this.textBoxATIME.Name = "textBoxATIME";
            this.textBoxATIME.Size = new System.Drawing.Size(178, 33);
            this.textBoxATIME.TabIndex = 48;
            this.textBoxATIME.Tag = "AMPA_RMS_LIM_TIME_CONST";
            // 
            // labelBTIME
            // 
            this.labelBTIME.AutoSize = true;
            this.labelBTIME.Location = new System.Drawing.Point(417, 254);
            this.labelBTIME.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelBTIME.Name = "labelBTIME";
            this.labelBTIME.Size = new System.Drawing.Size(365, 26);
            this.labelBTIME.TabIndex = 51;
            this.labelBTIME.Text = "AMP B RMS Limiter Time Constant";
            // 
            // textBoxBTIME
            // 
            this.textBoxBTIME.Location = new System.Drawing.Point(422, 286);
            this.textBoxBTIME.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.textBoxBTIME.MaxLength = 8;
            this.textBoxBTIME.Name = "textBoxBTIME";
            this.textBoxBTIME.Size = new System.Drawing.Size(178, 33);
            this.textBoxBTIME.TabIndex = 50;
            this.textBoxBTIME.Tag = "AMPB_RMS_LIM_TIME_CONST";
            // 
            // RMSForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1173, 524);
            this.Controls.Add(this.labelBTIME);
            this.Controls.Add(this.textBoxBTIME);
            this.Controls.Add(this.labelATIME);
            this.Controls.Add(this.textBoxATIME);
            this.Controls.Add(this.maximToggleButtonBLIMEN);
            this.Controls.Add(this.maximToggleButtonALIMEN);
            this.Controls.Add(this.maximGroupBoxBLIMTHRESH);
            this.Controls.Add(this.maximGroupBoxALIMTHRESH);
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.Name = "RMSForm";
            this.Text = "RMS Limiter";
            this.maximGroupBoxALIMTHRESH.ResumeLayout(false);
            this.maximGroupBoxALIMTHRESH.PerformLayout();
            this.maximGroupBoxBLIMTHRESH.ResumeLayout(false);
            this.maximGroupBoxBLIMTHRESH.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
