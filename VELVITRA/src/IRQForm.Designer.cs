namespace VELVITRA
{
    partial class IRQForm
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
            this.maximGroupBoxMode = new LookAndFeel.ADIGroupBox();
            this.maximRadioButtonMode1 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButtonMode0 = new LookAndFeel.ADIRadioButton();
            this.maximGroupBoxPolarity = new LookAndFeel.ADIGroupBox();
            this.maximRadioButtonPol1 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButtonPol0 = new LookAndFeel.ADIRadioButton();
            this.maximToggleButtonEN = new LookAndFeel.ADIToggleButton();
            this.maximGroupBoxMode.SuspendLayout();
            this.maximGroupBoxPolarity.SuspendLayout();
            this.SuspendLayout();
            // 
            // maximGroupBoxMode
            // 
            this.maximGroupBoxMode.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxMode.Controls.Add(this.maximRadioButtonMode1);
            this.maximGroupBoxMode.Controls.Add(this.maximRadioButtonMode0);
            this.maximGroupBoxMode.Location = new System.Drawing.Point(260, 64);
            this.maximGroupBoxMode.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximGroupBoxMode.Name = "maximGroupBoxMode";
            this.maximGroupBoxMode.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximGroupBoxMode.Size = new System.Drawing.Size(200, 153);
            this.maximGroupBoxMode.TabIndex = 1;
            this.maximGroupBoxMode.TabStop = false;
            this.maximGroupBoxMode.Text = "Mode";
            // 
            // maximRadioButtonMode1
            // 
            this.maximRadioButtonMode1.AutoSize = true;
            this.maximRadioButtonMode1.Location = new System.Drawing.Point(13, 98);
            this.maximRadioButtonMode1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximRadioButtonMode1.Name = "maximRadioButtonMode1";
            this.maximRadioButtonMode1.Size = new System.Drawing.Size(106, 30);
            this.maximRadioButtonMode1.TabIndex = 1;
            this.maximRadioButtonMode1.TabStop = true;
            this.maximRadioButtonMode1.Tag = "IRQ_MODE";
            this.maximRadioButtonMode1.Text = "CMOS";
            this.maximRadioButtonMode1.UseVisualStyleBackColor = true;
            // 
            // maximRadioButtonMode0
            // 
            this.maximRadioButtonMode0.AutoSize = true;
            this.maximRadioButtonMode0.Location = new System.Drawing.Point(13, 54);
            this.maximRadioButtonMode0.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximRadioButtonMode0.Name = "maximRadioButtonMode0";
            this.maximRadioButtonMode0.Size = new System.Drawing.Size(150, 30);
            this.maximRadioButtonMode0.TabIndex = 0;
            this.maximRadioButtonMode0.TabStop = true;
            this.maximRadioButtonMode0.Tag = "IRQ_MODE";
            this.maximRadioButtonMode0.Text = "Open-drain";
            this.maximRadioButtonMode0.UseVisualStyleBackColor = true;
            // 
            // maximGroupBoxPolarity
            // 
            this.maximGroupBoxPolarity.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxPolarity.Controls.Add(this.maximRadioButtonPol1);
            this.maximGroupBoxPolarity.Controls.Add(this.maximRadioButtonPol0);
            this.maximGroupBoxPolarity.Location = new System.Drawing.Point(21, 64);
            this.maximGroupBoxPolarity.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximGroupBoxPolarity.Name = "maximGroupBoxPolarity";
            this.maximGroupBoxPolarity.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximGroupBoxPolarity.Size = new System.Drawing.Size(197, 153);
            this.maximGroupBoxPolarity.TabIndex = 2;
            this.maximGroupBoxPolarity.TabStop = false;
            this.maximGroupBoxPolarity.Text = "Polarity";
            // 
            // maximRadioButtonPol1
            // 
            this.maximRadioButtonPol1.AutoSize = true;
            this.maximRadioButtonPol1.Location = new System.Drawing.Point(13, 98);
            this.maximRadioButtonPol1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximRadioButtonPol1.Name = "maximRadioButtonPol1";
            this.maximRadioButtonPol1.Size = new System.Drawing.Size(151, 30);
            this.maximRadioButtonPol1.TabIndex = 1;
            this.maximRadioButtonPol1.TabStop = true;
            this.maximRadioButtonPol1.Tag = "IRQ_POL";
            this.maximRadioButtonPol1.Text = "Active High";
            this.maximRadioButtonPol1.UseVisualStyleBackColor = true;
            // 
            // maximRadioButtonPol0
            // 
            this.maximRadioButtonPol0.AutoSize = true;
            this.maximRadioButtonPol0.Location = new System.Drawing.Point(13, 54);
            this.maximRadioButtonPol0.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximRadioButtonPol0.Name = "maximRadioButtonPol0";
            this.maximRadioButtonPol0.Size = new System.Drawing.Size(146, 30);
            this.maximRadioButtonPol0.TabIndex = 0;
            this.maximRadioButtonPol0.TabStop = true;
            this.maximRadioButtonPol0.Tag = "IRQ_POL";
            this.maximRadioButtonPol0.Text = "Active Low";
            this.maximRadioButtonPol0.UseVisualStyleBackColor = true;
            // 
            // maximToggleButtonEN
            // 
            this.maximToggleButtonEN.AutoSize = true;
            this.maximToggleButtonEN.Location = new System.Drawing.Point(21, 17);
            this.maximToggleButtonEN.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximToggleButtonEN.Name = "maximToggleButtonEN";
            this.maximToggleButtonEN.Size = new System.Drawing.Size(111, 32);
            this.maximToggleButtonEN.TabIndex = 2;
            this.maximToggleButtonEN.Tag = "IRQ_EN";
            this.maximToggleButtonEN.Text = "Enable";
            this.maximToggleButtonEN.UseVisualStyleBackColor = true;
            // 
            // IRQForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(481, 235);
            this.Controls.Add(this.maximToggleButtonEN);
            this.Controls.Add(this.maximGroupBoxPolarity);
            this.Controls.Add(this.maximGroupBoxMode);
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.Name = "IRQForm";
            this.Text = "Interrupt";
            this.maximGroupBoxMode.ResumeLayout(false);
            this.maximGroupBoxMode.PerformLayout();
            this.maximGroupBoxPolarity.ResumeLayout(false);
            this.maximGroupBoxPolarity.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LookAndFeel.ADIGroupBox maximGroupBoxMode;
        private LookAndFeel.ADIRadioButton maximRadioButtonMode1;
        private LookAndFeel.ADIRadioButton maximRadioButtonMode0;
        private LookAndFeel.ADIGroupBox maximGroupBoxPolarity;
        private LookAndFeel.ADIRadioButton maximRadioButtonPol1;
        private LookAndFeel.ADIRadioButton maximRadioButtonPol0;
        public LookAndFeel.ADIToggleButton maximToggleButtonEN;
    }
}
