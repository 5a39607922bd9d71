namespace VELVITRA
{
    partial class BPEForm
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
            this.maximToggleButtonEN = new LookAndFeel.ADIToggleButton();
            this.maximGroupBoxPVDD = new LookAndFeel.ADIGroupBox();
            this.labelPVDD = new System.Windows.Forms.Label();
            this.textBoxPVDD = new System.Windows.Forms.TextBox();
            this.adiButtonPVDDRead = new LookAndFeel.ADIButton();
            this.maximGroupBoxPVDD.SuspendLayout();
            this.SuspendLayout();
            // 
            // maximToggleButtonEN
            // 
            this.maximToggleButtonEN.AutoSize = true;
            this.maximToggleButtonEN.Location = new System.Drawing.Point(21, 17);
            this.maximToggleButtonEN.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximToggleButtonEN.Name = "maximToggleButtonEN";
            this.maximToggleButtonEN.Size = new System.Drawing.Size(111, 32);
            this.maximToggleButtonEN.TabIndex = 0;
            this.maximToggleButtonEN.Tag = "BPE_EN";
            this.maximToggleButtonEN.Text = "Enable";
            this.maximToggleButtonEN.UseVisualStyleBackColor = true;
            // 
            // maximGroupBoxPVDD
            // 
            this.maximGroupBoxPVDD.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxPVDD.Controls.Add(this.adiButtonPVDDRead);
            this.maximGroupBoxPVDD.Controls.Add(this.textBoxPVDD);
            this.maximGroupBoxPVDD.Controls.Add(this.labelPVDD);
            this.maximGroupBoxPVDD.Location = new System.Drawing.Point(21, 64);
            this.maximGroupBoxPVDD.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximGroupBoxPVDD.Name = "maximGroupBoxPVDD";
            this.maximGroupBoxPVDD.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximGroupBoxPVDD.Size = new System.Drawing.Size(410, 110);
            this.maximGroupBoxPVDD.TabIndex = 1;
            this.maximGroupBoxPVDD.TabStop = false;
            this.maximGroupBoxPVDD.Text = "PVDD Measurement";
            // 
            // labelPVDD
            // 
            this.labelPVDD.AutoSize = true;
            this.labelPVDD.Location = new System.Drawing.Point(13, 54);
            this.labelPVDD.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelPVDD.Name = "labelPVDD";
            this.labelPVDD.Size = new System.Drawing.Size(110, 24);
            this.labelPVDD.TabIndex = 0;
            this.labelPVDD.Text = "PVDD Data";
            // 
            // textBoxPVDD
            // 
            this.textBoxPVDD.Location = new System.Drawing.Point(140, 50);
            this.textBoxPVDD.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.textBoxPVDD.MaxLength = 2;
            this.textBoxPVDD.Name = "textBoxPVDD";
            this.textBoxPVDD.ReadOnly = true;
            this.textBoxPVDD.Size = new System.Drawing.Size(110, 32);
            this.textBoxPVDD.TabIndex = 1;
            this.textBoxPVDD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // adiButtonPVDDRead
            // 
            this.adiButtonPVDDRead.Location = new System.Drawing.Point(270, 48);
            this.adiButtonPVDDRead.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.adiButtonPVDDRead.Name = "adiButtonPVDDRead";
            this.adiButtonPVDDRead.Size = new System.Drawing.Size(110, 36);
            this.adiButtonPVDDRead.TabIndex = 2;
            this.adiButtonPVDDRead.Text = "Read";
            this.adiButtonPVDDRead.UseVisualStyleBackColor = true;
            // 
            // BPEForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(451, 194);
            this.Controls.Add(this.maximGroupBoxPVDD);
            this.Controls.Add(this.maximToggleButtonEN);
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.Name = "BPEForm";
            this.Text = "Brownout Protection Engine (BPE)";
            this.maximGroupBoxPVDD.ResumeLayout(false);
            this.maximGroupBoxPVDD.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LookAndFeel.ADIToggleButton maximToggleButtonEN;
        private LookAndFeel.ADIGroupBox maximGroupBoxPVDD;
        private System.Windows.Forms.Label labelPVDD;
        private System.Windows.Forms.TextBox textBoxPVDD;
        private LookAndFeel.ADIButton adiButtonPVDDRead;
    }
}
