namespace EVKitGUILibrary
{
    partial class AUDINT3Form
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
            this.RALDARENCheckBoxMCLK = new LookAndFeel.ADICheckBox();
            this.RALDARENGroupBox1 = new LookAndFeel.ADIGroupBox();
            this.RALDARENCheckBoxDOUT = new LookAndFeel.ADICheckBox();
            this.RALDARENCheckBoxBLRCLK = new LookAndFeel.ADICheckBox();
            this.RALDARENToggleButtonEN = new LookAndFeel.ADIToggleButton();
            this.RALDARENGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // RALDARENCheckBoxMCLK
            // 
            this.RALDARENCheckBoxMCLK.AutoSize = true;
            this.RALDARENCheckBoxMCLK.Location = new System.Drawing.Point(8, 35);
            this.RALDARENCheckBoxMCLK.Margin = new System.Windows.Forms.Padding(4);
            this.RALDARENCheckBoxMCLK.Name = "RALDARENCheckBoxMCLK";
            this.RALDARENCheckBoxMCLK.Size = new System.Drawing.Size(116, 21);
            this.RALDARENCheckBoxMCLK.TabIndex = 7;
            this.RALDARENCheckBoxMCLK.Tag = "";
            this.RALDARENCheckBoxMCLK.Text = "MCLK Enable";
            this.RALDARENCheckBoxMCLK.UseVisualStyleBackColor = true;
            this.RALDARENCheckBoxMCLK.CheckedChanged += new System.EventHandler(this.RALDARENCheckBoxDAI_CheckedChanged);
            // 
            // RALDARENGroupBox1
            // 
            this.RALDARENGroupBox1.BackgroundColor = System.Drawing.Color.White;
            this.RALDARENGroupBox1.Controls.Add(this.RALDARENCheckBoxDOUT);
            this.RALDARENGroupBox1.Controls.Add(this.RALDARENCheckBoxBLRCLK);
            this.RALDARENGroupBox1.Controls.Add(this.RALDARENCheckBoxMCLK);
            this.RALDARENGroupBox1.Location = new System.Drawing.Point(13, 13);
            this.RALDARENGroupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.RALDARENGroupBox1.Name = "RALDARENGroupBox1";
            this.RALDARENGroupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.RALDARENGroupBox1.Size = new System.Drawing.Size(176, 124);
            this.RALDARENGroupBox1.TabIndex = 7;
            this.RALDARENGroupBox1.TabStop = false;
            this.RALDARENGroupBox1.Text = "DAI";
            // 
            // RALDARENCheckBoxDOUT
            // 
            this.RALDARENCheckBoxDOUT.AutoSize = true;
            this.RALDARENCheckBoxDOUT.Location = new System.Drawing.Point(8, 93);
            this.RALDARENCheckBoxDOUT.Margin = new System.Windows.Forms.Padding(4);
            this.RALDARENCheckBoxDOUT.Name = "RALDARENCheckBoxDOUT";
            this.RALDARENCheckBoxDOUT.Size = new System.Drawing.Size(118, 21);
            this.RALDARENCheckBoxDOUT.TabIndex = 10;
            this.RALDARENCheckBoxDOUT.Tag = "";
            this.RALDARENCheckBoxDOUT.Text = "DOUT Enable";
            this.RALDARENCheckBoxDOUT.UseVisualStyleBackColor = true;
            this.RALDARENCheckBoxDOUT.CheckedChanged += new System.EventHandler(this.RALDARENCheckBoxDAI_CheckedChanged);
            // 
            // RALDARENCheckBoxBLRCLK
            // 
            this.RALDARENCheckBoxBLRCLK.AutoSize = true;
            this.RALDARENCheckBoxBLRCLK.Location = new System.Drawing.Point(8, 64);
            this.RALDARENCheckBoxBLRCLK.Margin = new System.Windows.Forms.Padding(4);
            this.RALDARENCheckBoxBLRCLK.Name = "RALDARENCheckBoxBLRCLK";
            this.RALDARENCheckBoxBLRCLK.Size = new System.Drawing.Size(167, 21);
            this.RALDARENCheckBoxBLRCLK.TabIndex = 8;
            this.RALDARENCheckBoxBLRCLK.Tag = "";
            this.RALDARENCheckBoxBLRCLK.Text = "BCLK/LRCLK Enable";
            this.RALDARENCheckBoxBLRCLK.UseVisualStyleBackColor = true;
            this.RALDARENCheckBoxBLRCLK.CheckedChanged += new System.EventHandler(this.RALDARENCheckBoxDAI_CheckedChanged);
            // 
            // RALDARENToggleButtonEN
            // 
            this.RALDARENToggleButtonEN.AutoSize = true;
            this.RALDARENToggleButtonEN.Location = new System.Drawing.Point(106, 13);
            this.RALDARENToggleButtonEN.Margin = new System.Windows.Forms.Padding(4);
            this.RALDARENToggleButtonEN.Name = "RALDARENToggleButtonIEN";
            this.RALDARENToggleButtonEN.Size = new System.Drawing.Size(85, 23);
            this.RALDARENToggleButtonEN.TabIndex = 11;
            this.RALDARENToggleButtonEN.Tag = "IVADC_I_EN";
            this.RALDARENToggleButtonEN.Text = "Enable";
            this.RALDARENToggleButtonEN.UseVisualStyleBackColor = true;
            this.RALDARENToggleButtonEN.CheckedChanged += new System.EventHandler(this.RALDARENToggleButtonEN_CheckedChanged);
            // 
            // AUDINT3Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(199, 146);
            this.Controls.Add(this.RALDARENToggleButtonEN);
            this.Controls.Add(this.RALDARENGroupBox1);
            this.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AUDINT3Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AUDINT3";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.VisibleChanged += new System.EventHandler(this.Form_VisibleChanged);
            this.RALDARENGroupBox1.ResumeLayout(false);
            this.RALDARENGroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LookAndFeel.ADIGroupBox RALDARENGroupBox1;
        public LookAndFeel.ADIToggleButton RALDARENToggleButtonEN;
        public LookAndFeel.ADICheckBox RALDARENCheckBoxMCLK;
        public LookAndFeel.ADICheckBox RALDARENCheckBoxDOUT;
        public LookAndFeel.ADICheckBox RALDARENCheckBoxBLRCLK;
    }
}
