namespace VELVITRA
{
    partial class PCMForm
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
            this.maximToggleButtonRXEN = new LookAndFeel.ADIToggleButton();
            this.maximToggleButtonTXEN = new LookAndFeel.ADIToggleButton();
            this.labelSR = new System.Windows.Forms.Label();
            this.maximComboBoxSR = new LookAndFeel.ADIComboBox();
            this.SuspendLayout();
            // 
            // maximToggleButtonRXEN
            // 
            this.maximToggleButtonRXEN.AutoSize = true;
            this.maximToggleButtonRXEN.Location = new System.Drawing.Point(21, 17);
            this.maximToggleButtonRXEN.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximToggleButtonRXEN.Name = "maximToggleButtonRXEN";
            this.maximToggleButtonRXEN.Size = new System.Drawing.Size(190, 32);
            this.maximToggleButtonRXEN.TabIndex = 0;
            this.maximToggleButtonRXEN.Tag = "PCM_RX_EN";
            this.maximToggleButtonRXEN.Text = "Receive (RX) Enable";
            this.maximToggleButtonRXEN.UseVisualStyleBackColor = true;
            // 
            // maximToggleButtonTXEN
            // 
            this.maximToggleButtonTXEN.AutoSize = true;
            this.maximToggleButtonTXEN.Location = new System.Drawing.Point(21, 64);
            this.maximToggleButtonTXEN.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximToggleButtonTXEN.Name = "maximToggleButtonTXEN";
            this.maximToggleButtonTXEN.Size = new System.Drawing.Size(190, 32);
            this.maximToggleButtonTXEN.TabIndex = 1;
            this.maximToggleButtonTXEN.Tag = "PCM_TX_EN";
            this.maximToggleButtonTXEN.Text = "Transmit (TX) Enable";
            this.maximToggleButtonTXEN.UseVisualStyleBackColor = true;
            // 
            // labelSR
            // 
            this.labelSR.AutoSize = true;
            this.labelSR.Location = new System.Drawing.Point(16, 117);
            this.labelSR.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelSR.Name = "labelSR";
            this.labelSR.Size = new System.Drawing.Size(110, 24);
            this.labelSR.TabIndex = 2;
            this.labelSR.Text = "Sample Rate";
            // 
            // maximComboBoxSR
            // 
            this.maximComboBoxSR.BackColor = System.Drawing.Color.White;
            this.maximComboBoxSR.DropDownHeight = 200;
            this.maximComboBoxSR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxSR.DropDownWidth = 221;
            this.maximComboBoxSR.Items.AddRange(new object[] {
            "8kHz",
            "11.025kHz",
            "12kHz",
            "16kHz",
            "22.05kHz",
            "24kHz",
            "32kHz",
            "44.1kHz",
            "48kHz",
            "88.2kHz",
            "96kHz",
            "176.4kHz",
            "192kHz"});
            this.maximComboBoxSR.Location = new System.Drawing.Point(16, 147);
            this.maximComboBoxSR.Margin = new System.Windows.Forms.Padding(6);
            this.maximComboBoxSR.Name = "maximComboBoxSR";
            this.maximComboBoxSR.Size = new System.Drawing.Size(221, 41);
            this.maximComboBoxSR.TabIndex = 3;
            this.maximComboBoxSR.Tag = "PCM_SR";
            this.maximComboBoxSR.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxSR.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // PCMForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(451, 212);
            this.Controls.Add(this.maximComboBoxSR);
            this.Controls.Add(this.labelSR);
            this.Controls.Add(this.maximToggleButtonTXEN);
            this.Controls.Add(this.maximToggleButtonRXEN);
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.Name = "PCMForm";
            this.Text = "PCM Interface";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LookAndFeel.ADIToggleButton maximToggleButtonRXEN;
        private LookAndFeel.ADIToggleButton maximToggleButtonTXEN;
        private System.Windows.Forms.Label labelSR;
        private LookAndFeel.ADIComboBox maximComboBoxSR;
    }
}
