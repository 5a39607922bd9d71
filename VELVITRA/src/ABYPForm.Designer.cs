namespace VELVITRA
{
    partial class ABYPForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.maximToggleButtonABYPEN = new LookAndFeel.ADIToggleButton();
            this.maximComboBoxABYPSRC = new LookAndFeel.ADIComboBox();
            this.labelSource = new System.Windows.Forms.Label();
            this.labelOUTSEL = new System.Windows.Forms.Label();
            this.maximComboBoxOUTSEL = new LookAndFeel.ADIComboBox();
            this.maximGroupBoxBYPSET = new LookAndFeel.ADIGroupBox();
            this.maximCheckBoxBYPINV = new LookAndFeel.ADICheckBox();
            this.maximCheckBoxBYPWBAND = new LookAndFeel.ADICheckBox();
            this.maximGroupBoxBYPSET.SuspendLayout();
            this.SuspendLayout();
            // 
            // maximToggleButtonABYPEN
            // 
            this.maximToggleButtonABYPEN.AutoSize = true;
            this.maximToggleButtonABYPEN.Location = new System.Drawing.Point(20, 18);
            this.maximToggleButtonABYPEN.Margin = new System.Windows.Forms.Padding(5);
            this.maximToggleButtonABYPEN.Name = "maximToggleButtonABYPEN";
            this.maximToggleButtonABYPEN.Size = new System.Drawing.Size(259, 32);
            this.maximToggleButtonABYPEN.TabIndex = 0;
            this.maximToggleButtonABYPEN.Tag = "PCM_BYP_EN";
            this.maximToggleButtonABYPEN.Text = "Audio Bypass Enable";
            this.maximToggleButtonABYPEN.UseVisualStyleBackColor = true;
            // 
            // maximComboBoxABYPSRC
            // 
            this.maximComboBoxABYPSRC.BackColor = System.Drawing.Color.White;
            this.maximComboBoxABYPSRC.DropDownHeight = 200;
            this.maximComboBoxABYPSRC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxABYPSRC.DropDownWidth = 420;
            this.maximComboBoxABYPSRC.Location = new System.Drawing.Point(208, 80);
            this.maximComboBoxABYPSRC.Margin = new System.Windows.Forms.Padding(5);
            this.maximComboBoxABYPSRC.Name = "maximComboBoxABYPSRC";
            this.maximComboBoxABYPSRC.Size = new System.Drawing.Size(420, 41);
            this.maximComboBoxABYPSRC.TabIndex = 2;
            this.maximComboBoxABYPSRC.Tag = "PCM_BYPASS_SOURCE";
            this.maximComboBoxABYPSRC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maximComboBoxABYPSRC.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelSource
            // 
            this.labelSource.AutoSize = true;
            this.labelSource.Location = new System.Drawing.Point(15, 80);
            this.labelSource.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSource.Name = "labelSource";
            this.labelSource.Size = new System.Drawing.Size(174, 26);
            this.labelSource.TabIndex = 3;
            this.labelSource.Text = "Source Channel";
            // 
            // labelOUTSEL
            // 
            this.labelOUTSEL.AutoSize = true;
            this.labelOUTSEL.Location = new System.Drawing.Point(15, 161);
            this.labelOUTSEL.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelOUTSEL.Name = "labelOUTSEL";
            this.labelOUTSEL.Size = new System.Drawing.Size(147, 26);
            this.labelOUTSEL.TabIndex = 5;
            this.labelOUTSEL.Text = "Output Select";
            // 
            // maximComboBoxOUTSEL
            // 
            this.maximComboBoxOUTSEL.BackColor = System.Drawing.Color.White;
            this.maximComboBoxOUTSEL.DropDownHeight = 200;
            this.maximComboBoxOUTSEL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxOUTSEL.DropDownWidth = 420;
            this.maximComboBoxOUTSEL.Location = new System.Drawing.Point(208, 161);
            this.maximComboBoxOUTSEL.Margin = new System.Windows.Forms.Padding(5);
            this.maximComboBoxOUTSEL.Name = "maximComboBoxOUTSEL";
            this.maximComboBoxOUTSEL.Size = new System.Drawing.Size(420, 41);
            this.maximComboBoxOUTSEL.TabIndex = 4;
            this.maximComboBoxOUTSEL.Tag = "BYP_PATH_AMP_SEL";
            this.maximComboBoxOUTSEL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maximComboBoxOUTSEL.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // maximGroupBoxBYPSET
            // 
            this.maximGroupBoxBYPSET.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxBYPSET.Controls.Add(this.maximCheckBoxBYPINV);
            this.maximGroupBoxBYPSET.Controls.Add(this.maximCheckBoxBYPWBAND);
            this.maximGroupBoxBYPSET.Location = new System.Drawing.Point(20, 234);
            this.maximGroupBoxBYPSET.Margin = new System.Windows.Forms.Padding(6);
            this.maximGroupBoxBYPSET.Name = "maximGroupBoxBYPSET";
            this.maximGroupBoxBYPSET.Padding = new System.Windows.Forms.Padding(6);
            this.maximGroupBoxBYPSET.Size = new System.Drawing.Size(608, 117);
            this.maximGroupBoxBYPSET.TabIndex = 6;
            this.maximGroupBoxBYPSET.TabStop = false;
            this.maximGroupBoxBYPSET.Text = "Path Settings";
            // 
            // maximCheckBoxBYPINV
            // 
            this.maximCheckBoxBYPINV.AutoSize = true;
            this.maximCheckBoxBYPINV.Location = new System.Drawing.Point(274, 64);
            this.maximCheckBoxBYPINV.Margin = new System.Windows.Forms.Padding(6);
            this.maximCheckBoxBYPINV.Name = "maximCheckBoxBYPINV";
            this.maximCheckBoxBYPINV.Size = new System.Drawing.Size(94, 30);
            this.maximCheckBoxBYPINV.TabIndex = 6;
            this.maximCheckBoxBYPINV.Tag = "BYP_INVERT";
            this.maximCheckBoxBYPINV.Text = "Invert";
            this.maximCheckBoxBYPINV.UseVisualStyleBackColor = true;
            // 
            // maximCheckBoxBYPWBAND
            // 
            this.maximCheckBoxBYPWBAND.AutoSize = true;
            this.maximCheckBoxBYPWBAND.Location = new System.Drawing.Point(23, 64);
            this.maximCheckBoxBYPWBAND.Margin = new System.Windows.Forms.Padding(6);
            this.maximCheckBoxBYPWBAND.Name = "maximCheckBoxBYPWBAND";
            this.maximCheckBoxBYPWBAND.Size = new System.Drawing.Size(196, 30);
            this.maximCheckBoxBYPWBAND.TabIndex = 5;
            this.maximCheckBoxBYPWBAND.Tag = "BYP_WBAND_FILT_EN";
            this.maximCheckBoxBYPWBAND.Text = "Wideband Filter";
            this.maximCheckBoxBYPWBAND.UseVisualStyleBackColor = true;
            // 
            // ABYPForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(649, 375);
            this.Controls.Add(this.maximGroupBoxBYPSET);
            this.Controls.Add(this.labelOUTSEL);
            this.Controls.Add(this.maximComboBoxOUTSEL);
            this.Controls.Add(this.labelSource);
            this.Controls.Add(this.maximComboBoxABYPSRC);
            this.Controls.Add(this.maximToggleButtonABYPEN);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "ABYPForm";
            this.Text = "Audio Bypass";
            this.maximGroupBoxBYPSET.ResumeLayout(false);
            this.maximGroupBoxBYPSET.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LookAndFeel.ADIComboBox maximComboBoxABYPSRC;
        private System.Windows.Forms.Label labelSource;
        private System.Windows.Forms.Label labelOUTSEL;
        private LookAndFeel.ADIComboBox maximComboBoxOUTSEL;
        public LookAndFeel.ADIToggleButton maximToggleButtonABYPEN;
        private LookAndFeel.ADIGroupBox maximGroupBoxBYPSET;
        public LookAndFeel.ADICheckBox maximCheckBoxBYPINV;
        public LookAndFeel.ADICheckBox maximCheckBoxBYPWBAND;

    }
}
