namespace VELVITRA
{
    partial class CMONForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private LookAndFeel.ADIGroupBox maximGroupBox1;
        private LookAndFeel.ADIRadioButton maximRadioButtonAuto1;
        private LookAndFeel.ADIRadioButton maximRadioButtonAuto0;
        public LookAndFeel.ADIToggleButton maximToggleButtonEN;
        private LookAndFeel.ADIComboBox maximComboBoxCMON_ERRTOL;
        private System.Windows.Forms.Label labelCMON_CMONERRTOL;
        private System.Windows.Forms.Label label1;
        private LookAndFeel.ADIComboBox maximComboBoxCMONBSELTOL;
        private LookAndFeel.ADIGroupBox maximGroupBoxSpeakerMonitor;
        private LookAndFeel.ADICheckBox maximCheckBox1;
        private System.Windows.Forms.Label label3;
        private LookAndFeel.ADIComboBox maximComboBoxSpkMonThresh;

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
            this.maximGroupBox1 = new LookAndFeel.ADIGroupBox();
            this.maximRadioButtonAuto1 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButtonAuto0 = new LookAndFeel.ADIRadioButton();
            this.maximToggleButtonEN = new LookAndFeel.ADIToggleButton();
            this.maximComboBoxCMON_ERRTOL = new LookAndFeel.ADIComboBox();
            this.labelCMON_CMONERRTOL = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.maximComboBoxCMONBSELTOL = new LookAndFeel.ADIComboBox();
            this.maximGroupBoxSpeakerMonitor = new LookAndFeel.ADIGroupBox();
            this.maximCheckBox1 = new LookAndFeel.ADICheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.maximComboBoxSpkMonThresh = new LookAndFeel.ADIComboBox();
            this.maximGroupBox1.SuspendLayout();
            this.maximGroupBoxSpeakerMonitor.SuspendLayout();
            this.SuspendLayout();
            // 
            // maximGroupBox1
            // 
            this.maximGroupBox1.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBox1.Controls.Add(this.maximRadioButtonAuto1);
            this.maximGroupBox1.Controls.Add(this.maximRadioButtonAuto0);
            this.maximGroupBox1.Location = new System.Drawing.Point(20, 64);
            this.maximGroupBox1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximGroupBox1.Name = "maximGroupBox1";
            this.maximGroupBox1.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximGroupBox1.Size = new System.Drawing.Size(246, 155);
            this.maximGroupBox1.TabIndex = 23;
            this.maximGroupBox1.TabStop = false;
            this.maximGroupBox1.Text = "Autorestart";
            // 
            // maximRadioButtonAuto1
            // 
            this.maximRadioButtonAuto1.AutoSize = true;
            this.maximRadioButtonAuto1.Location = new System.Drawing.Point(36, 102);
            this.maximRadioButtonAuto1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximRadioButtonAuto1.Name = "maximRadioButtonAuto1";
            this.maximRadioButtonAuto1.Size = new System.Drawing.Size(183, 30);
            this.maximRadioButtonAuto1.TabIndex = 1;
            this.maximRadioButtonAuto1.Tag = "CMON_AUTORESTART_EN";
            this.maximRadioButtonAuto1.Text = "On Valid Clock";
            this.maximRadioButtonAuto1.UseVisualStyleBackColor = true;
            // 
            // maximRadioButtonAuto0
            // 
            this.maximRadioButtonAuto0.AutoSize = true;
            this.maximRadioButtonAuto0.Location = new System.Drawing.Point(36, 60);
            this.maximRadioButtonAuto0.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximRadioButtonAuto0.Name = "maximRadioButtonAuto0";
            this.maximRadioButtonAuto0.Size = new System.Drawing.Size(125, 30);
            this.maximRadioButtonAuto0.TabIndex = 0;
            this.maximRadioButtonAuto0.Tag = "CMON_AUTORESTART_EN";
            this.maximRadioButtonAuto0.Text = "Disabled";
            this.maximRadioButtonAuto0.UseVisualStyleBackColor = true;
            // 
            // maximToggleButtonEN
            // 
            this.maximToggleButtonEN.AutoSize = true;
            this.maximToggleButtonEN.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.maximToggleButtonEN.Location = new System.Drawing.Point(20, 17);
            this.maximToggleButtonEN.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximToggleButtonEN.Name = "maximToggleButtonEN";
            this.maximToggleButtonEN.Size = new System.Drawing.Size(259, 32);
            this.maximToggleButtonEN.TabIndex = 2;
            this.maximToggleButtonEN.Tag = "CMON_EN";
            this.maximToggleButtonEN.Text = "Clock Monitor Enable";
            this.maximToggleButtonEN.UseVisualStyleBackColor = true;
            // 
            // maximComboBoxCMON_ERRTOL
            // 
            this.maximComboBoxCMON_ERRTOL.BackColor = System.Drawing.Color.White;
            this.maximComboBoxCMON_ERRTOL.DropDownHeight = 200;
            this.maximComboBoxCMON_ERRTOL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxCMON_ERRTOL.DropDownWidth = 689;
            this.maximComboBoxCMON_ERRTOL.Items.AddRange(new object[] {
            "   1 LRCLK Frame to Trigger, 1 LRCLK Frame to Recover",
            "   2 LRCLK Frames to Trigger, 16 LRCLK Frames to Recover",
            "   3 LRCLK Frames to Trigger, 24 LRCLK Frames to Recover",
            "   4 LRCLK Frames to Trigger, 32 LRCLK Frames to Recover",
            "   5 LRCLK Frames to Trigger, 40 LRCLK Frames to Recover",
            "   6 LRCLK Frames to Trigger, 48 LRCLK Frames to Recover",
            "   7 LRCLK Frames to Trigger, 56 LRCLK Frames to Recover",
            "   8 LRCLK Frames to Trigger, 64 LRCLK Frames to Recover"});
            this.maximComboBoxCMON_ERRTOL.Location = new System.Drawing.Point(19, 306);
            this.maximComboBoxCMON_ERRTOL.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.maximComboBoxCMON_ERRTOL.Name = "maximComboBoxCMON_ERRTOL";
            this.maximComboBoxCMON_ERRTOL.Size = new System.Drawing.Size(689, 38);
            this.maximComboBoxCMON_ERRTOL.TabIndex = 3;
            this.maximComboBoxCMON_ERRTOL.Tag = "CMON_BSELTOL";
            this.maximComboBoxCMON_ERRTOL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maximComboBoxCMON_ERRTOL.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelCMON_CMONERRTOL
            // 
            this.labelCMON_CMONERRTOL.AutoSize = true;
            this.labelCMON_CMONERRTOL.Location = new System.Drawing.Point(14, 275);
            this.labelCMON_CMONERRTOL.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelCMON_CMONERRTOL.Name = "labelCMON_CMONERRTOL";
            this.labelCMON_CMONERRTOL.Size = new System.Drawing.Size(311, 26);
            this.labelCMON_CMONERRTOL.TabIndex = 4;
            this.labelCMON_CMONERRTOL.Text = "BCLK/LRCLK Rate Detection";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 367);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(252, 26);
            this.label1.TabIndex = 6;
            this.label1.Text = "Framing Rate Detection";
            // 
            // maximComboBoxCMONBSELTOL
            // 
            this.maximComboBoxCMONBSELTOL.BackColor = System.Drawing.Color.White;
            this.maximComboBoxCMONBSELTOL.DropDownHeight = 200;
            this.maximComboBoxCMONBSELTOL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxCMONBSELTOL.DropDownWidth = 687;
            this.maximComboBoxCMONBSELTOL.Items.AddRange(new object[] {
            "   1 LRCLK Frame to Trigger, 1 LRCLK Frame to Recover",
            "   2 LRCLK Frames to Trigger, 16 LRCLK Frames to Recover",
            "   3 LRCLK Frames to Trigger, 24 LRCLK Frames to Recover",
            "   4 LRCLK Frames to Trigger, 32 LRCLK Frames to Recover",
            "   5 LRCLK Frames to Trigger, 40 LRCLK Frames to Recover",
            "   6 LRCLK Frames to Trigger, 48 LRCLK Frames to Recover",
            "   7 LRCLK Frames to Trigger, 56 LRCLK Frames to Recover",
            "   8 LRCLK Frames to Trigger, 64 LRCLK Frames to Recover"});
            this.maximComboBoxCMONBSELTOL.Location = new System.Drawing.Point(19, 398);
            this.maximComboBoxCMONBSELTOL.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.maximComboBoxCMONBSELTOL.Name = "maximComboBoxCMONBSELTOL";
            this.maximComboBoxCMONBSELTOL.Size = new System.Drawing.Size(687, 38);
            this.maximComboBoxCMONBSELTOL.TabIndex = 5;
            this.maximComboBoxCMONBSELTOL.Tag = "CMON_ERRTOL";
            this.maximComboBoxCMONBSELTOL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maximComboBoxCMONBSELTOL.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // maximGroupBoxSpeakerMonitor
            // 
            this.maximGroupBoxSpeakerMonitor.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxSpeakerMonitor.Controls.Add(this.maximCheckBox1);
            this.maximGroupBoxSpeakerMonitor.Controls.Add(this.label3);
            this.maximGroupBoxSpeakerMonitor.Controls.Add(this.maximComboBoxSpkMonThresh);
            this.maximGroupBoxSpeakerMonitor.Location = new System.Drawing.Point(387, 23);
            this.maximGroupBoxSpeakerMonitor.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximGroupBoxSpeakerMonitor.Name = "maximGroupBoxSpeakerMonitor";
            this.maximGroupBoxSpeakerMonitor.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximGroupBoxSpeakerMonitor.Size = new System.Drawing.Size(276, 196);
            this.maximGroupBoxSpeakerMonitor.TabIndex = 40;
            this.maximGroupBoxSpeakerMonitor.TabStop = false;
            this.maximGroupBoxSpeakerMonitor.Text = "Speaker Monitor";
            // 
            // maximCheckBox1
            // 
            this.maximCheckBox1.AutoSize = true;
            this.maximCheckBox1.Location = new System.Drawing.Point(21, 54);
            this.maximCheckBox1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximCheckBox1.Name = "maximCheckBox1";
            this.maximCheckBox1.Size = new System.Drawing.Size(107, 30);
            this.maximCheckBox1.TabIndex = 15;
            this.maximCheckBox1.Tag = "SPKMON_EN";
            this.maximCheckBox1.Text = "Enable";
            this.maximCheckBox1.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 106);
            this.label3.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 26);
            this.label3.TabIndex = 12;
            this.label3.Text = "Threshold";
            // 
            // maximComboBoxSpkMonThresh
            // 
            this.maximComboBoxSpkMonThresh.BackColor = System.Drawing.Color.White;
            this.maximComboBoxSpkMonThresh.DropDownHeight = 200;
            this.maximComboBoxSpkMonThresh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxSpkMonThresh.DropDownWidth = 206;
            this.maximComboBoxSpkMonThresh.Location = new System.Drawing.Point(21, 133);
            this.maximComboBoxSpkMonThresh.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximComboBoxSpkMonThresh.Name = "maximComboBoxSpkMonThresh";
            this.maximComboBoxSpkMonThresh.Size = new System.Drawing.Size(206, 41);
            this.maximComboBoxSpkMonThresh.TabIndex = 11;
            this.maximComboBoxSpkMonThresh.Tag = "SPKMON_THRESH";
            this.maximComboBoxSpkMonThresh.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxSpkMonThresh.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // CMONForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(730, 465);
            this.Controls.Add(this.maximGroupBoxSpeakerMonitor);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.maximComboBoxCMONBSELTOL);
            this.Controls.Add(this.labelCMON_CMONERRTOL);
            this.Controls.Add(this.maximComboBoxCMON_ERRTOL);
            this.Controls.Add(this.maximToggleButtonEN);
            this.Controls.Add(this.maximGroupBox1);
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.Name = "CMONForm";
            this.Text = "Clock Monitor";
            this.maximGroupBox1.ResumeLayout(false);
            this.maximGroupBox1.PerformLayout();
            this.maximGroupBoxSpeakerMonitor.ResumeLayout(false);
            this.maximGroupBoxSpeakerMonitor.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
