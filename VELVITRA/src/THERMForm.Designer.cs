namespace VELVITRA
{
    partial class THERMForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelTW1;
        private LookAndFeel.ADIComboBox maximComboBoxTH;
        private System.Windows.Forms.Label labelTS;
        private LookAndFeel.ADIComboBox maximComboBoxTS;
        private System.Windows.Forms.Label labelTH;
        private LookAndFeel.ADIComboBox maximComboBoxTW1;
        private LookAndFeel.ADICheckBox maximCheckBoxThermAutoRestart;
        private LookAndFeel.ADIGroupBox maximGroupBoxSETTINGS;
        private LookAndFeel.ADIGroupBox maximGroupBoxFBSETTINGS;
        private System.Windows.Forms.Label labelBFRR;
        private LookAndFeel.ADIComboBox maximComboBoxFBSLOPE1;
        private System.Windows.Forms.Label labelFBHT;
        private System.Windows.Forms.Label labelFBSLOPE1;
        private LookAndFeel.ADIComboBox maximComboBoxFBRR;
        private LookAndFeel.ADIComboBox maximComboBoxFBHT;
        public LookAndFeel.ADIToggleButton maximToggleButtonFBEN;
        private LookAndFeel.ADIComboBox maximComboBoxTW2;
        private System.Windows.Forms.Label labelTW2;
        private LookAndFeel.ADIComboBox maximComboBoxSLOPE2;
        private System.Windows.Forms.Label labelSLOPE2;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTW1 = new System.Windows.Forms.Label();
            this.maximComboBoxTH = new LookAndFeel.ADIComboBox();
            this.labelTS = new System.Windows.Forms.Label();
            this.maximComboBoxTS = new LookAndFeel.ADIComboBox();
            this.labelTH = new System.Windows.Forms.Label();
            this.maximComboBoxTW1 = new LookAndFeel.ADIComboBox();
            this.maximCheckBoxThermAutoRestart = new LookAndFeel.ADICheckBox();
            this.maximGroupBoxSETTINGS = new LookAndFeel.ADIGroupBox();
            this.maximComboBoxTW2 = new LookAndFeel.ADIComboBox();
            this.labelTW2 = new System.Windows.Forms.Label();
            this.maximGroupBoxFBSETTINGS = new LookAndFeel.ADIGroupBox();
            this.maximComboBoxSLOPE2 = new LookAndFeel.ADIComboBox();
            this.labelSLOPE2 = new System.Windows.Forms.Label();
            this.maximToggleButtonFBEN = new LookAndFeel.ADIToggleButton();
            this.labelBFRR = new System.Windows.Forms.Label();
            this.maximComboBoxFBSLOPE1 = new LookAndFeel.ADIComboBox();
            this.labelFBHT = new System.Windows.Forms.Label();
            this.labelFBSLOPE1 = new System.Windows.Forms.Label();
            this.maximComboBoxFBRR = new LookAndFeel.ADIComboBox();
            this.maximComboBoxFBHT = new LookAndFeel.ADIComboBox();
            this.maximGroupBoxSETTINGS.SuspendLayout();
            this.maximGroupBoxFBSETTINGS.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTW1
            // 
            this.labelTW1.AutoSize = true;
            this.labelTW1.Location = new System.Drawing.Point(26, 116);
            this.labelTW1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelTW1.Name = "labelTW1";
            this.labelTW1.Size = new System.Drawing.Size(309, 26);
            this.labelTW1.TabIndex = 24;
            this.labelTW1.Text = "Thermal Warning Threshold 1";
            // 
            // maximComboBoxTH
            // 
            this.maximComboBoxTH.BackColor = System.Drawing.Color.White;
            this.maximComboBoxTH.DropDownHeight = 200;
            this.maximComboBoxTH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxTH.DropDownWidth = 306;
            this.maximComboBoxTH.Items.AddRange(new object[] {
            "2°C",
            "5°C",
            "7°C",
            "10°C"});
            this.maximComboBoxTH.Location = new System.Drawing.Point(26, 410);
            this.maximComboBoxTH.Margin = new System.Windows.Forms.Padding(6);
            this.maximComboBoxTH.MaxDropDownItems = 10;
            this.maximComboBoxTH.Name = "maximComboBoxTH";
            this.maximComboBoxTH.Size = new System.Drawing.Size(306, 41);
            this.maximComboBoxTH.TabIndex = 23;
            this.maximComboBoxTH.Tag = "THERM_HYST";
            this.maximComboBoxTH.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxTH.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelTS
            // 
            this.labelTS.AutoSize = true;
            this.labelTS.Location = new System.Drawing.Point(26, 292);
            this.labelTS.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelTS.Name = "labelTS";
            this.labelTS.Size = new System.Drawing.Size(303, 26);
            this.labelTS.TabIndex = 22;
            this.labelTS.Text = "Thermal Shutdown Threshold";
            // 
            // maximComboBoxTS
            // 
            this.maximComboBoxTS.BackColor = System.Drawing.Color.White;
            this.maximComboBoxTS.DropDownHeight = 200;
            this.maximComboBoxTS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxTS.DropDownWidth = 306;
            this.maximComboBoxTS.Location = new System.Drawing.Point(26, 321);
            this.maximComboBoxTS.Margin = new System.Windows.Forms.Padding(6);
            this.maximComboBoxTS.MaxDropDownItems = 10;
            this.maximComboBoxTS.Name = "maximComboBoxTS";
            this.maximComboBoxTS.Size = new System.Drawing.Size(306, 41);
            this.maximComboBoxTS.TabIndex = 21;
            this.maximComboBoxTS.Tag = "THERMSHDN_THRESH";
            this.maximComboBoxTS.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxTS.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelTH
            // 
            this.labelTH.AutoSize = true;
            this.labelTH.Location = new System.Drawing.Point(26, 381);
            this.labelTH.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelTH.Name = "labelTH";
            this.labelTH.Size = new System.Drawing.Size(315, 26);
            this.labelTH.TabIndex = 20;
            this.labelTH.Text = "Thermal Threshold Hysteresis";
            // 
            // maximComboBoxTW1
            // 
            this.maximComboBoxTW1.BackColor = System.Drawing.Color.White;
            this.maximComboBoxTW1.DropDownHeight = 200;
            this.maximComboBoxTW1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxTW1.DropDownWidth = 306;
            this.maximComboBoxTW1.Location = new System.Drawing.Point(26, 145);
            this.maximComboBoxTW1.Margin = new System.Windows.Forms.Padding(6);
            this.maximComboBoxTW1.MaxDropDownItems = 10;
            this.maximComboBoxTW1.Name = "maximComboBoxTW1";
            this.maximComboBoxTW1.Size = new System.Drawing.Size(306, 41);
            this.maximComboBoxTW1.TabIndex = 19;
            this.maximComboBoxTW1.Tag = "THERMWARN1_THRESH";
            this.maximComboBoxTW1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxTW1.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // maximCheckBoxThermAutoRestart
            // 
            this.maximCheckBoxThermAutoRestart.AutoSize = true;
            this.maximCheckBoxThermAutoRestart.Location = new System.Drawing.Point(26, 58);
            this.maximCheckBoxThermAutoRestart.Margin = new System.Windows.Forms.Padding(5);
            this.maximCheckBoxThermAutoRestart.Name = "maximCheckBoxThermAutoRestart";
            this.maximCheckBoxThermAutoRestart.Size = new System.Drawing.Size(265, 30);
            this.maximCheckBoxThermAutoRestart.TabIndex = 25;
            this.maximCheckBoxThermAutoRestart.Tag = "THERM_AUTORESTART_EN";
            this.maximCheckBoxThermAutoRestart.Text = "Thermal Auto Restart?";
            this.maximCheckBoxThermAutoRestart.UseVisualStyleBackColor = true;
            // 
            // maximGroupBoxSETTINGS
            // 
            this.maximGroupBoxSETTINGS.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxSETTINGS.Controls.Add(this.maximComboBoxTW2);
            this.maximGroupBoxSETTINGS.Controls.Add(this.labelTW2);
            this.maximGroupBoxSETTINGS.Controls.Add(this.labelTS);
            this.maximGroupBoxSETTINGS.Controls.Add(this.maximComboBoxTW1);
            this.maximGroupBoxSETTINGS.Controls.Add(this.maximCheckBoxThermAutoRestart);
            this.maximGroupBoxSETTINGS.Controls.Add(this.labelTH);
            this.maximGroupBoxSETTINGS.Controls.Add(this.labelTW1);
            this.maximGroupBoxSETTINGS.Controls.Add(this.maximComboBoxTS);
            this.maximGroupBoxSETTINGS.Controls.Add(this.maximComboBoxTH);
            this.maximGroupBoxSETTINGS.Location = new System.Drawing.Point(21, 20);
            this.maximGroupBoxSETTINGS.Margin = new System.Windows.Forms.Padding(6);
            this.maximGroupBoxSETTINGS.Name = "maximGroupBoxSETTINGS";
            this.maximGroupBoxSETTINGS.Padding = new System.Windows.Forms.Padding(6);
            this.maximGroupBoxSETTINGS.Size = new System.Drawing.Size(379, 465);
            this.maximGroupBoxSETTINGS.TabIndex = 26;
            this.maximGroupBoxSETTINGS.TabStop = false;
            this.maximGroupBoxSETTINGS.Text = "Threshold Settings";
            // 
            // maximComboBoxTW2
            // 
            this.maximComboBoxTW2.BackColor = System.Drawing.Color.White;
            this.maximComboBoxTW2.DropDownHeight = 200;
            this.maximComboBoxTW2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxTW2.DropDownWidth = 306;
            this.maximComboBoxTW2.Location = new System.Drawing.Point(26, 232);
            this.maximComboBoxTW2.Margin = new System.Windows.Forms.Padding(6);
            this.maximComboBoxTW2.MaxDropDownItems = 10;
            this.maximComboBoxTW2.Name = "maximComboBoxTW2";
            this.maximComboBoxTW2.Size = new System.Drawing.Size(306, 41);
            this.maximComboBoxTW2.TabIndex = 26;
            this.maximComboBoxTW2.Tag = "THERMWARN2_THRESH";
            this.maximComboBoxTW2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxTW2.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelTW2
            // 
            this.labelTW2.AutoSize = true;
            this.labelTW2.Location = new System.Drawing.Point(26, 203);
            this.labelTW2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelTW2.Name = "labelTW2";
            this.labelTW2.Size = new System.Drawing.Size(309, 26);
            this.labelTW2.TabIndex = 27;
            this.labelTW2.Text = "Thermal Warning Threshold 2";
            // 
            // maximGroupBoxFBSETTINGS
            // 
            this.maximGroupBoxFBSETTINGS.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxFBSETTINGS.Controls.Add(this.maximComboBoxSLOPE2);
            this.maximGroupBoxFBSETTINGS.Controls.Add(this.labelSLOPE2);
            this.maximGroupBoxFBSETTINGS.Controls.Add(this.maximToggleButtonFBEN);
            this.maximGroupBoxFBSETTINGS.Controls.Add(this.labelBFRR);
            this.maximGroupBoxFBSETTINGS.Controls.Add(this.maximComboBoxFBSLOPE1);
            this.maximGroupBoxFBSETTINGS.Controls.Add(this.labelFBHT);
            this.maximGroupBoxFBSETTINGS.Controls.Add(this.labelFBSLOPE1);
            this.maximGroupBoxFBSETTINGS.Controls.Add(this.maximComboBoxFBRR);
            this.maximGroupBoxFBSETTINGS.Controls.Add(this.maximComboBoxFBHT);
            this.maximGroupBoxFBSETTINGS.Location = new System.Drawing.Point(413, 20);
            this.maximGroupBoxFBSETTINGS.Margin = new System.Windows.Forms.Padding(6);
            this.maximGroupBoxFBSETTINGS.Name = "maximGroupBoxFBSETTINGS";
            this.maximGroupBoxFBSETTINGS.Padding = new System.Windows.Forms.Padding(6);
            this.maximGroupBoxFBSETTINGS.Size = new System.Drawing.Size(380, 465);
            this.maximGroupBoxFBSETTINGS.TabIndex = 27;
            this.maximGroupBoxFBSETTINGS.TabStop = false;
            this.maximGroupBoxFBSETTINGS.Text = "Foldback Settings";
            // 
            // maximComboBoxSLOPE2
            // 
            this.maximComboBoxSLOPE2.BackColor = System.Drawing.Color.White;
            this.maximComboBoxSLOPE2.DropDownHeight = 200;
            this.maximComboBoxSLOPE2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxSLOPE2.DropDownWidth = 306;
            this.maximComboBoxSLOPE2.Items.AddRange(new object[] {
            "0.25dB/°C",
            "0.5dB/°C",
            "1.0dB/°C",
            "2.0dB/°C"});
            this.maximComboBoxSLOPE2.Location = new System.Drawing.Point(26, 232);
            this.maximComboBoxSLOPE2.Margin = new System.Windows.Forms.Padding(6);
            this.maximComboBoxSLOPE2.MaxDropDownItems = 10;
            this.maximComboBoxSLOPE2.Name = "maximComboBoxSLOPE2";
            this.maximComboBoxSLOPE2.Size = new System.Drawing.Size(306, 41);
            this.maximComboBoxSLOPE2.TabIndex = 34;
            this.maximComboBoxSLOPE2.Tag = "THERMFB_SLOPE2";
            this.maximComboBoxSLOPE2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxSLOPE2.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelSLOPE2
            // 
            this.labelSLOPE2.AutoSize = true;
            this.labelSLOPE2.Location = new System.Drawing.Point(26, 203);
            this.labelSLOPE2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelSLOPE2.Name = "labelSLOPE2";
            this.labelSLOPE2.Size = new System.Drawing.Size(88, 26);
            this.labelSLOPE2.TabIndex = 35;
            this.labelSLOPE2.Text = "Slope 2";
            // 
            // maximToggleButtonFBEN
            // 
            this.maximToggleButtonFBEN.AutoSize = true;
            this.maximToggleButtonFBEN.Location = new System.Drawing.Point(26, 58);
            this.maximToggleButtonFBEN.Margin = new System.Windows.Forms.Padding(5);
            this.maximToggleButtonFBEN.Name = "maximToggleButtonFBEN";
            this.maximToggleButtonFBEN.Size = new System.Drawing.Size(111, 32);
            this.maximToggleButtonFBEN.TabIndex = 33;
            this.maximToggleButtonFBEN.Tag = "THERMFB_EN";
            this.maximToggleButtonFBEN.Text = "Enable";
            this.maximToggleButtonFBEN.UseVisualStyleBackColor = true;
            // 
            // labelBFRR
            // 
            this.labelBFRR.AutoSize = true;
            this.labelBFRR.Location = new System.Drawing.Point(26, 292);
            this.labelBFRR.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelBFRR.Name = "labelBFRR";
            this.labelBFRR.Size = new System.Drawing.Size(152, 26);
            this.labelBFRR.TabIndex = 22;
            this.labelBFRR.Text = "Release Rate";
            // 
            // maximComboBoxFBSLOPE1
            // 
            this.maximComboBoxFBSLOPE1.BackColor = System.Drawing.Color.White;
            this.maximComboBoxFBSLOPE1.DropDownHeight = 200;
            this.maximComboBoxFBSLOPE1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxFBSLOPE1.DropDownWidth = 306;
            this.maximComboBoxFBSLOPE1.Items.AddRange(new object[] {
            "0.25dB/°C",
            "0.5dB/°C",
            "1.0dB/°C",
            "2.0dB/°C"});
            this.maximComboBoxFBSLOPE1.Location = new System.Drawing.Point(26, 145);
            this.maximComboBoxFBSLOPE1.Margin = new System.Windows.Forms.Padding(6);
            this.maximComboBoxFBSLOPE1.MaxDropDownItems = 10;
            this.maximComboBoxFBSLOPE1.Name = "maximComboBoxFBSLOPE1";
            this.maximComboBoxFBSLOPE1.Size = new System.Drawing.Size(306, 41);
            this.maximComboBoxFBSLOPE1.TabIndex = 19;
            this.maximComboBoxFBSLOPE1.Tag = "THERMFB_SLOPE1";
            this.maximComboBoxFBSLOPE1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxFBSLOPE1.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelFBHT
            // 
            this.labelFBHT.AutoSize = true;
            this.labelFBHT.Location = new System.Drawing.Point(26, 381);
            this.labelFBHT.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelFBHT.Name = "labelFBHT";
            this.labelFBHT.Size = new System.Drawing.Size(113, 26);
            this.labelFBHT.TabIndex = 20;
            this.labelFBHT.Text = "Hold Time";
            // 
            // labelFBSLOPE1
            // 
            this.labelFBSLOPE1.AutoSize = true;
            this.labelFBSLOPE1.Location = new System.Drawing.Point(26, 116);
            this.labelFBSLOPE1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelFBSLOPE1.Name = "labelFBSLOPE1";
            this.labelFBSLOPE1.Size = new System.Drawing.Size(88, 26);
            this.labelFBSLOPE1.TabIndex = 24;
            this.labelFBSLOPE1.Text = "Slope 1";
            // 
            // maximComboBoxFBRR
            // 
            this.maximComboBoxFBRR.BackColor = System.Drawing.Color.White;
            this.maximComboBoxFBRR.DropDownHeight = 200;
            this.maximComboBoxFBRR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxFBRR.DropDownWidth = 306;
            this.maximComboBoxFBRR.Items.AddRange(new object[] {
            "3ms/dB",
            "10ms/dB",
            "100ms/dB",
            "300ms/dB"});
            this.maximComboBoxFBRR.Location = new System.Drawing.Point(26, 321);
            this.maximComboBoxFBRR.Margin = new System.Windows.Forms.Padding(6);
            this.maximComboBoxFBRR.MaxDropDownItems = 10;
            this.maximComboBoxFBRR.Name = "maximComboBoxFBRR";
            this.maximComboBoxFBRR.Size = new System.Drawing.Size(306, 41);
            this.maximComboBoxFBRR.TabIndex = 21;
            this.maximComboBoxFBRR.Tag = "THERMFB_RLS";
            this.maximComboBoxFBRR.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxFBRR.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // maximComboBoxFBHT
            // 
            this.maximComboBoxFBHT.BackColor = System.Drawing.Color.White;
            this.maximComboBoxFBHT.DropDownHeight = 200;
            this.maximComboBoxFBHT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxFBHT.DropDownWidth = 306;
            this.maximComboBoxFBHT.Items.AddRange(new object[] {
            "0ms",
            "20ms",
            "40ms",
            "80ms"});
            this.maximComboBoxFBHT.Location = new System.Drawing.Point(26, 410);
            this.maximComboBoxFBHT.Margin = new System.Windows.Forms.Padding(6);
            this.maximComboBoxFBHT.MaxDropDownItems = 10;
            this.maximComboBoxFBHT.Name = "maximComboBoxFBHT";
            this.maximComboBoxFBHT.Size = new System.Drawing.Size(306, 41);
            this.maximComboBoxFBHT.TabIndex = 23;
            this.maximComboBoxFBHT.Tag = "THERMFB_HOLD";
            this.maximComboBoxFBHT.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxFBHT.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // THERMForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(812, 503);
            this.Controls.Add(this.maximGroupBoxFBSETTINGS);
            this.Controls.Add(this.maximGroupBoxSETTINGS);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "THERMForm";
            this.Text = "Thermal";
            this.maximGroupBoxSETTINGS.ResumeLayout(false);
            this.maximGroupBoxSETTINGS.PerformLayout();
            this.maximGroupBoxFBSETTINGS.ResumeLayout(false);
            this.maximGroupBoxFBSETTINGS.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
