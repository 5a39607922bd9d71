namespace VELVITRA
{
    partial class AMPForm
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
            this.maximToggleButtonAEN = new LookAndFeel.ADIToggleButton();
            this.maximToggleButtonBEN = new LookAndFeel.ADIToggleButton();
            this.labelGAINMAX = new System.Windows.Forms.Label();
            this.maximComboBoxGAINMAX = new LookAndFeel.ADIComboBox();
            this.SuspendLayout();
            // 
            // maximToggleButtonAEN
            // 
            this.maximToggleButtonAEN.AutoSize = true;
            this.maximToggleButtonAEN.Location = new System.Drawing.Point(21, 17);
            this.maximToggleButtonAEN.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximToggleButtonAEN.Name = "maximToggleButtonAEN";
            this.maximToggleButtonAEN.Size = new System.Drawing.Size(190, 32);
            this.maximToggleButtonAEN.TabIndex = 0;
            this.maximToggleButtonAEN.Tag = "AMPA_SPK_EN";
            this.maximToggleButtonAEN.Text = "Amplifier A Enable";
            this.maximToggleButtonAEN.UseVisualStyleBackColor = true;
            // 
            // maximToggleButtonBEN
            // 
            this.maximToggleButtonBEN.AutoSize = true;
            this.maximToggleButtonBEN.Location = new System.Drawing.Point(21, 64);
            this.maximToggleButtonBEN.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximToggleButtonBEN.Name = "maximToggleButtonBEN";
            this.maximToggleButtonBEN.Size = new System.Drawing.Size(190, 32);
            this.maximToggleButtonBEN.TabIndex = 1;
            this.maximToggleButtonBEN.Tag = "AMPB_SPK_EN";
            this.maximToggleButtonBEN.Text = "Amplifier B Enable";
            this.maximToggleButtonBEN.UseVisualStyleBackColor = true;
            // 
            // labelGAINMAX
            // 
            this.labelGAINMAX.AutoSize = true;
            this.labelGAINMAX.Location = new System.Drawing.Point(16, 117);
            this.labelGAINMAX.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelGAINMAX.Name = "labelGAINMAX";
            this.labelGAINMAX.Size = new System.Drawing.Size(300, 24);
            this.labelGAINMAX.TabIndex = 2;
            this.labelGAINMAX.Text = "Maximum Gain (Output Full Scale)";
            // 
            // maximComboBoxGAINMAX
            // 
            this.maximComboBoxGAINMAX.BackColor = System.Drawing.Color.White;
            this.maximComboBoxGAINMAX.DropDownHeight = 200;
            this.maximComboBoxGAINMAX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxGAINMAX.DropDownWidth = 221;
            this.maximComboBoxGAINMAX.Location = new System.Drawing.Point(16, 147);
            this.maximComboBoxGAINMAX.Margin = new System.Windows.Forms.Padding(6);
            this.maximComboBoxGAINMAX.Name = "maximComboBoxGAINMAX";
            this.maximComboBoxGAINMAX.Size = new System.Drawing.Size(221, 41);
            this.maximComboBoxGAINMAX.TabIndex = 3;
            this.maximComboBoxGAINMAX.Tag = "AMPA_SPK_GAIN_MAX";
            this.maximComboBoxGAINMAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxGAINMAX.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // AMPForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(451, 212);
            this.Controls.Add(this.maximComboBoxGAINMAX);
            this.Controls.Add(this.labelGAINMAX);
            this.Controls.Add(this.maximToggleButtonBEN);
            this.Controls.Add(this.maximToggleButtonAEN);
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.Name = "AMPForm";
            this.Text = "Speaker Amplifiers";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LookAndFeel.ADIToggleButton maximToggleButtonAEN;
        private LookAndFeel.ADIToggleButton maximToggleButtonBEN;
        private System.Windows.Forms.Label labelGAINMAX;
        private LookAndFeel.ADIComboBox maximComboBoxGAINMAX;
    }
}
