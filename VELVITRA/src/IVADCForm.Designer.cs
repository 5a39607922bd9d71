using System.Windows.Forms;
using LookAndFeel;

namespace VELVITRA
{
   partial class IVADCForm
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

      private void InitializeComponent()
      {
          this.maximCheckBoxIDCBEN = new LookAndFeel.ADICheckBox();
          this.maximGroupBoxIMON = new LookAndFeel.ADIGroupBox();
          this.maximToggleButtonIEN = new LookAndFeel.ADIToggleButton();
          this.maximGroupBoxVFB = new LookAndFeel.ADIGroupBox();
          this.maximToggleButtonVEN = new LookAndFeel.ADIToggleButton();
          this.maximCheckBoxVDCBEN = new LookAndFeel.ADICheckBox();
          this.maximGroupBox1 = new LookAndFeel.ADIGroupBox();
          this.adiCheckBoxIVADC = new LookAndFeel.ADICheckBox();
          this.adiCheckBoxISENSE = new LookAndFeel.ADICheckBox();
          this.maximCheckBoxULTSNDFILT = new LookAndFeel.ADICheckBox();
          this.label6 = new System.Windows.Forms.Label();
          this.maximComboBoxSR = new LookAndFeel.ADIComboBox();
          this.maximCheckBoxIMODE = new LookAndFeel.ADICheckBox();
          this.maximGroupBoxVFBB = new LookAndFeel.ADIGroupBox();
          this.maximToggleButtonVENB = new LookAndFeel.ADIToggleButton();
          this.maximCheckBoxVDCBENB = new LookAndFeel.ADICheckBox();
          this.maximGroupBoxIMONB = new LookAndFeel.ADIGroupBox();
          this.maximToggleButtonIENB = new LookAndFeel.ADIToggleButton();
          this.maximCheckBoxIDCBENB = new LookAndFeel.ADICheckBox();
          this.maximCheckBoxIMODEB = new LookAndFeel.ADICheckBox();
          this.maximGroupBoxIMON.SuspendLayout();
          this.maximGroupBoxVFB.SuspendLayout();
          this.maximGroupBox1.SuspendLayout();
          this.maximGroupBoxVFBB.SuspendLayout();
          this.maximGroupBoxIMONB.SuspendLayout();
          this.SuspendLayout();
          // 
          // maximCheckBoxIDCBEN
          // 
          this.maximCheckBoxIDCBEN.AutoSize = true;
          this.maximCheckBoxIDCBEN.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.maximCheckBoxIDCBEN.Location = new System.Drawing.Point(23, 104);
          this.maximCheckBoxIDCBEN.Margin = new System.Windows.Forms.Padding(6);
          this.maximCheckBoxIDCBEN.Name = "maximCheckBoxIDCBEN";
          this.maximCheckBoxIDCBEN.Size = new System.Drawing.Size(179, 26);
          this.maximCheckBoxIDCBEN.TabIndex = 5;
          this.maximCheckBoxIDCBEN.Tag = "AMPA_IVF_I_DCBLK_EN";
          this.maximCheckBoxIDCBEN.Text = "DC Blocker Enable";
          this.maximCheckBoxIDCBEN.UseVisualStyleBackColor = true;
          // 
          // maximGroupBoxIMON
          // 
          this.maximGroupBoxIMON.BackColor = System.Drawing.Color.White;
          this.maximGroupBoxIMON.BackgroundColor = System.Drawing.Color.White;
          this.maximGroupBoxIMON.Controls.Add(this.maximToggleButtonIEN);
          this.maximGroupBoxIMON.Controls.Add(this.maximCheckBoxIDCBEN);
          this.maximGroupBoxIMON.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.maximGroupBoxIMON.Location = new System.Drawing.Point(354, 20);
          this.maximGroupBoxIMON.Margin = new System.Windows.Forms.Padding(6);
          this.maximGroupBoxIMON.Name = "maximGroupBoxIMON";
          this.maximGroupBoxIMON.Padding = new System.Windows.Forms.Padding(6);
          this.maximGroupBoxIMON.Size = new System.Drawing.Size(378, 156);
          this.maximGroupBoxIMON.TabIndex = 5;
          this.maximGroupBoxIMON.TabStop = false;
          this.maximGroupBoxIMON.Text = "AMP A Current Measurement";
          // 
          // maximToggleButtonIEN
          // 
          this.maximToggleButtonIEN.AutoSize = true;
          this.maximToggleButtonIEN.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.maximToggleButtonIEN.Location = new System.Drawing.Point(23, 57);
          this.maximToggleButtonIEN.Margin = new System.Windows.Forms.Padding(6);
          this.maximToggleButtonIEN.Name = "maximToggleButtonIEN";
          this.maximToggleButtonIEN.Size = new System.Drawing.Size(96, 26);
          this.maximToggleButtonIEN.TabIndex = 6;
          this.maximToggleButtonIEN.Tag = "IVF_AMPA_I_EN";
          this.maximToggleButtonIEN.Text = "Enable";
          this.maximToggleButtonIEN.UseVisualStyleBackColor = true;
          // 
          // maximGroupBoxVFB
          // 
          this.maximGroupBoxVFB.BackColor = System.Drawing.Color.White;
          this.maximGroupBoxVFB.BackgroundColor = System.Drawing.Color.White;
          this.maximGroupBoxVFB.Controls.Add(this.maximToggleButtonVEN);
          this.maximGroupBoxVFB.Controls.Add(this.maximCheckBoxVDCBEN);
          this.maximGroupBoxVFB.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.maximGroupBoxVFB.Location = new System.Drawing.Point(354, 188);
          this.maximGroupBoxVFB.Margin = new System.Windows.Forms.Padding(6);
          this.maximGroupBoxVFB.Name = "maximGroupBoxVFB";
          this.maximGroupBoxVFB.Padding = new System.Windows.Forms.Padding(6);
          this.maximGroupBoxVFB.Size = new System.Drawing.Size(378, 156);
          this.maximGroupBoxVFB.TabIndex = 6;
          this.maximGroupBoxVFB.TabStop = false;
          this.maximGroupBoxVFB.Text = "AMP A Voltage Measurement";
          // 
          // maximToggleButtonVEN
          // 
          this.maximToggleButtonVEN.AutoSize = true;
          this.maximToggleButtonVEN.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.maximToggleButtonVEN.Location = new System.Drawing.Point(23, 57);
          this.maximToggleButtonVEN.Margin = new System.Windows.Forms.Padding(6);
          this.maximToggleButtonVEN.Name = "maximToggleButtonVEN";
          this.maximToggleButtonVEN.Size = new System.Drawing.Size(96, 26);
          this.maximToggleButtonVEN.TabIndex = 7;
          this.maximToggleButtonVEN.Tag = "IVF_AMPA_V_EN";
          this.maximToggleButtonVEN.Text = "Enable";
          this.maximToggleButtonVEN.UseVisualStyleBackColor = true;
          // 
          // maximCheckBoxVDCBEN
          // 
          this.maximCheckBoxVDCBEN.AutoSize = true;
          this.maximCheckBoxVDCBEN.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.maximCheckBoxVDCBEN.Location = new System.Drawing.Point(23, 104);
          this.maximCheckBoxVDCBEN.Margin = new System.Windows.Forms.Padding(6);
          this.maximCheckBoxVDCBEN.Name = "maximCheckBoxVDCBEN";
          this.maximCheckBoxVDCBEN.Size = new System.Drawing.Size(179, 26);
          this.maximCheckBoxVDCBEN.TabIndex = 5;
          this.maximCheckBoxVDCBEN.Tag = "AMPA_IVF_V_DCBLK_EN";
          this.maximCheckBoxVDCBEN.Text = "DC Blocker Enable";
          this.maximCheckBoxVDCBEN.UseVisualStyleBackColor = true;
          // 
          // maximGroupBox1
          // 
          this.maximGroupBox1.BackColor = System.Drawing.Color.White;
          this.maximGroupBox1.BackgroundColor = System.Drawing.Color.White;
          this.maximGroupBox1.Controls.Add(this.adiCheckBoxIVADC);
          this.maximGroupBox1.Controls.Add(this.adiCheckBoxISENSE);
          this.maximGroupBox1.Controls.Add(this.maximCheckBoxULTSNDFILT);
          this.maximGroupBox1.Controls.Add(this.label6);
          this.maximGroupBox1.Controls.Add(this.maximComboBoxSR);
          this.maximGroupBox1.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.maximGroupBox1.Location = new System.Drawing.Point(21, 20);
          this.maximGroupBox1.Margin = new System.Windows.Forms.Padding(6);
          this.maximGroupBox1.Name = "maximGroupBox1";
          this.maximGroupBox1.Padding = new System.Windows.Forms.Padding(6);
          this.maximGroupBox1.Size = new System.Drawing.Size(320, 278);
          this.maximGroupBox1.TabIndex = 7;
          this.maximGroupBox1.TabStop = false;
          this.maximGroupBox1.Text = "General Settings";
          // 
          // adiCheckBoxIVADC
          // 
          this.adiCheckBoxIVADC.AutoSize = true;
          this.adiCheckBoxIVADC.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.adiCheckBoxIVADC.Location = new System.Drawing.Point(15, 187);
          this.adiCheckBoxIVADC.Margin = new System.Windows.Forms.Padding(6);
          this.adiCheckBoxIVADC.Name = "adiCheckBoxIVADC";
          this.adiCheckBoxIVADC.Size = new System.Drawing.Size(174, 26);
          this.adiCheckBoxIVADC.TabIndex = 36;
          this.adiCheckBoxIVADC.Tag = "IVADC_DITH_EN";
          this.adiCheckBoxIVADC.Text = "IVF Dither Enable";
          this.adiCheckBoxIVADC.UseVisualStyleBackColor = true;
          // 
          // adiCheckBoxISENSE
          // 
          this.adiCheckBoxISENSE.AutoSize = true;
          this.adiCheckBoxISENSE.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.adiCheckBoxISENSE.Location = new System.Drawing.Point(16, 225);
          this.adiCheckBoxISENSE.Margin = new System.Windows.Forms.Padding(6);
          this.adiCheckBoxISENSE.Name = "adiCheckBoxISENSE";
          this.adiCheckBoxISENSE.Size = new System.Drawing.Size(209, 26);
          this.adiCheckBoxISENSE.TabIndex = 36;
          this.adiCheckBoxISENSE.Tag = "IVF_PCM_DITH_EN";
          this.adiCheckBoxISENSE.Text = "ISENSE Dither Enable";
          this.adiCheckBoxISENSE.UseVisualStyleBackColor = true;
          // 
          // maximCheckBoxULTSNDFILT
          // 
          this.maximCheckBoxULTSNDFILT.AutoSize = true;
          this.maximCheckBoxULTSNDFILT.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.maximCheckBoxULTSNDFILT.Location = new System.Drawing.Point(16, 149);
          this.maximCheckBoxULTSNDFILT.Margin = new System.Windows.Forms.Padding(6);
          this.maximCheckBoxULTSNDFILT.Name = "maximCheckBoxULTSNDFILT";
          this.maximCheckBoxULTSNDFILT.Size = new System.Drawing.Size(229, 26);
          this.maximCheckBoxULTSNDFILT.TabIndex = 31;
          this.maximCheckBoxULTSNDFILT.Tag = "IVF_WBAND_FILT_EN";
          this.maximCheckBoxULTSNDFILT.Text = "Ultrasound Filter Enable";
          this.maximCheckBoxULTSNDFILT.UseVisualStyleBackColor = true;
          // 
          // label6
          // 
          this.label6.AutoSize = true;
          this.label6.Location = new System.Drawing.Point(11, 57);
          this.label6.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
          this.label6.Name = "label6";
          this.label6.Size = new System.Drawing.Size(110, 24);
          this.label6.TabIndex = 30;
          this.label6.Text = "Sample Rate";
          // 
          // maximComboBoxSR
          // 
          this.maximComboBoxSR.BackColor = System.Drawing.Color.White;
          this.maximComboBoxSR.DropDownHeight = 200;
          this.maximComboBoxSR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.maximComboBoxSR.DropDownWidth = 221;
          this.maximComboBoxSR.Font = new System.Drawing.Font("Barlow Medium", 9F);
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
          this.maximComboBoxSR.Location = new System.Drawing.Point(16, 87);
          this.maximComboBoxSR.Margin = new System.Windows.Forms.Padding(6);
          this.maximComboBoxSR.Name = "maximComboBoxSR";
          this.maximComboBoxSR.Size = new System.Drawing.Size(221, 41);
          this.maximComboBoxSR.TabIndex = 29;
          this.maximComboBoxSR.Tag = "IVFB_SR";
          this.maximComboBoxSR.TextAlign = HorizontalAlignment.Left;
          this.maximComboBoxSR.TextAlignDropDownList = HorizontalAlignment.Left;
          // 
          // maximCheckBoxIMODE
          // 
          this.maximCheckBoxIMODE.AutoSize = true;
          this.maximCheckBoxIMODE.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.maximCheckBoxIMODE.Location = new System.Drawing.Point(21, 320);
          this.maximCheckBoxIMODE.Margin = new System.Windows.Forms.Padding(6);
          this.maximCheckBoxIMODE.Name = "maximCheckBoxIMODE";
          this.maximCheckBoxIMODE.Size = new System.Drawing.Size(229, 26);
          this.maximCheckBoxIMODE.TabIndex = 32;
          this.maximCheckBoxIMODE.Tag = "IVF_AMPA_IM_EN";
          this.maximCheckBoxIMODE.Text = "IV A On During Idle Mode";
          this.maximCheckBoxIMODE.UseVisualStyleBackColor = true;
          // 
          // maximGroupBoxVFBB
          // 
          this.maximGroupBoxVFBB.BackColor = System.Drawing.Color.White;
          this.maximGroupBoxVFBB.BackgroundColor = System.Drawing.Color.White;
          this.maximGroupBoxVFBB.Controls.Add(this.maximToggleButtonVENB);
          this.maximGroupBoxVFBB.Controls.Add(this.maximCheckBoxVDCBENB);
          this.maximGroupBoxVFBB.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.maximGroupBoxVFBB.Location = new System.Drawing.Point(354, 524);
          this.maximGroupBoxVFBB.Margin = new System.Windows.Forms.Padding(6);
          this.maximGroupBoxVFBB.Name = "maximGroupBoxVFBB";
          this.maximGroupBoxVFBB.Padding = new System.Windows.Forms.Padding(6);
          this.maximGroupBoxVFBB.Size = new System.Drawing.Size(378, 156);
          this.maximGroupBoxVFBB.TabIndex = 34;
          this.maximGroupBoxVFBB.TabStop = false;
          this.maximGroupBoxVFBB.Text = "AMP B Voltage Measurement";
          // 
          // maximToggleButtonVENB
          // 
          this.maximToggleButtonVENB.AutoSize = true;
          this.maximToggleButtonVENB.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.maximToggleButtonVENB.Location = new System.Drawing.Point(23, 57);
          this.maximToggleButtonVENB.Margin = new System.Windows.Forms.Padding(6);
          this.maximToggleButtonVENB.Name = "maximToggleButtonVENB";
          this.maximToggleButtonVENB.Size = new System.Drawing.Size(96, 26);
          this.maximToggleButtonVENB.TabIndex = 7;
          this.maximToggleButtonVENB.Tag = "IVF_AMPB_V_EN";
          this.maximToggleButtonVENB.Text = "Enable";
          this.maximToggleButtonVENB.UseVisualStyleBackColor = true;
          // 
          // maximCheckBoxVDCBENB
          // 
          this.maximCheckBoxVDCBENB.AutoSize = true;
          this.maximCheckBoxVDCBENB.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.maximCheckBoxVDCBENB.Location = new System.Drawing.Point(23, 104);
          this.maximCheckBoxVDCBENB.Margin = new System.Windows.Forms.Padding(6);
          this.maximCheckBoxVDCBENB.Name = "maximCheckBoxVDCBENB";
          this.maximCheckBoxVDCBENB.Size = new System.Drawing.Size(179, 26);
          this.maximCheckBoxVDCBENB.TabIndex = 5;
          this.maximCheckBoxVDCBENB.Tag = "AMPB_IVF_V_DCBLK_EN";
          this.maximCheckBoxVDCBENB.Text = "DC Blocker Enable";
          this.maximCheckBoxVDCBENB.UseVisualStyleBackColor = true;
          // 
          // maximGroupBoxIMONB
          // 
          this.maximGroupBoxIMONB.BackColor = System.Drawing.Color.White;
          this.maximGroupBoxIMONB.BackgroundColor = System.Drawing.Color.White;
          this.maximGroupBoxIMONB.Controls.Add(this.maximToggleButtonIENB);
          this.maximGroupBoxIMONB.Controls.Add(this.maximCheckBoxIDCBENB);
          this.maximGroupBoxIMONB.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.maximGroupBoxIMONB.Location = new System.Drawing.Point(354, 356);
          this.maximGroupBoxIMONB.Margin = new System.Windows.Forms.Padding(6);
          this.maximGroupBoxIMONB.Name = "maximGroupBoxIMONB";
          this.maximGroupBoxIMONB.Padding = new System.Windows.Forms.Padding(6);
          this.maximGroupBoxIMONB.Size = new System.Drawing.Size(378, 156);
          this.maximGroupBoxIMONB.TabIndex = 33;
          this.maximGroupBoxIMONB.TabStop = false;
          this.maximGroupBoxIMONB.Text = "AMP B Current Measurement";
          // 
          // maximToggleButtonIENB
          // 
          this.maximToggleButtonIENB.AutoSize = true;
          this.maximToggleButtonIENB.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.maximToggleButtonIENB.Location = new System.Drawing.Point(23, 57);
          this.maximToggleButtonIENB.Margin = new System.Windows.Forms.Padding(6);
          this.maximToggleButtonIENB.Name = "maximToggleButtonIENB";
          this.maximToggleButtonIENB.Size = new System.Drawing.Size(96, 26);
          this.maximToggleButtonIENB.TabIndex = 6;
          this.maximToggleButtonIENB.Tag = "IVF_AMPB_I_EN";
          this.maximToggleButtonIENB.Text = "Enable";
          this.maximToggleButtonIENB.UseVisualStyleBackColor = true;
          // 
          // maximCheckBoxIDCBENB
          // 
          this.maximCheckBoxIDCBENB.AutoSize = true;
          this.maximCheckBoxIDCBENB.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.maximCheckBoxIDCBENB.Location = new System.Drawing.Point(23, 104);
          this.maximCheckBoxIDCBENB.Margin = new System.Windows.Forms.Padding(6);
          this.maximCheckBoxIDCBENB.Name = "maximCheckBoxIDCBENB";
          this.maximCheckBoxIDCBENB.Size = new System.Drawing.Size(179, 26);
          this.maximCheckBoxIDCBENB.TabIndex = 5;
          this.maximCheckBoxIDCBENB.Tag = "AMPB_IVF_I_DCBLK_EN";
          this.maximCheckBoxIDCBENB.Text = "DC Blocker Enable";
          this.maximCheckBoxIDCBENB.UseVisualStyleBackColor = true;
          // 
          // maximCheckBoxIMODEB
          // 
          this.maximCheckBoxIMODEB.AutoSize = true;
          this.maximCheckBoxIMODEB.Font = new System.Drawing.Font("Barlow Medium", 9F);
          this.maximCheckBoxIMODEB.Location = new System.Drawing.Point(21, 373);
          this.maximCheckBoxIMODEB.Margin = new System.Windows.Forms.Padding(6);
          this.maximCheckBoxIMODEB.Name = "maximCheckBoxIMODEB";
          this.maximCheckBoxIMODEB.Size = new System.Drawing.Size(229, 26);
          this.maximCheckBoxIMODEB.TabIndex = 35;
          this.maximCheckBoxIMODEB.Tag = "IVF_AMPB_IM_EN";
          this.maximCheckBoxIMODEB.Text = "IV B On During Idle Mode";
          this.maximCheckBoxIMODEB.UseVisualStyleBackColor = true;
          // 
          // IVADCForm
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 26F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.BackColor = System.Drawing.Color.White;
          this.ClientSize = new System.Drawing.Size(770, 726);
          this.Controls.Add(this.maximCheckBoxIMODEB);
          this.Controls.Add(this.maximGroupBoxVFBB);
          this.Controls.Add(this.maximGroupBoxIMONB);
          this.Controls.Add(this.maximCheckBoxIMODE);
          this.Controls.Add(this.maximGroupBox1);
          this.Controls.Add(this.maximGroupBoxVFB);
          this.Controls.Add(this.maximGroupBoxIMON);
          this.Margin = new System.Windows.Forms.Padding(6);
          this.Name = "IVADCForm";
          this.Text = "Speaker IV Feedback";
          this.maximGroupBoxIMON.ResumeLayout(false);
          this.maximGroupBoxIMON.PerformLayout();
          this.maximGroupBoxVFB.ResumeLayout(false);
          this.maximGroupBoxVFB.PerformLayout();
          this.maximGroupBox1.ResumeLayout(false);
          this.maximGroupBox1.PerformLayout();
          this.maximGroupBoxVFBB.ResumeLayout(false);
          this.maximGroupBoxVFBB.PerformLayout();
          this.maximGroupBoxIMONB.ResumeLayout(false);
          this.maximGroupBoxIMONB.PerformLayout();
          this.ResumeLayout(false);
          this.PerformLayout();

      }

      #endregion

      private LookAndFeel.ADIGroupBox maximGroupBoxIMON;
      private LookAndFeel.ADIGroupBox maximGroupBoxVFB;
      public ADICheckBox maximCheckBoxIDCBEN;
      public ADICheckBox maximCheckBoxVDCBEN;
      public ADIToggleButton maximToggleButtonIEN;
      public ADIToggleButton maximToggleButtonVEN;
      private LookAndFeel.ADIGroupBox maximGroupBox1;
      private System.Windows.Forms.Label label6;
      private LookAndFeel.ADIComboBox maximComboBoxSR;
      public ADICheckBox maximCheckBoxULTSNDFILT;
      public ADICheckBox maximCheckBoxIMODE;
      private LookAndFeel.ADIGroupBox maximGroupBoxVFBB;
      public ADIToggleButton maximToggleButtonVENB;
      public ADICheckBox maximCheckBoxVDCBENB;
      private LookAndFeel.ADIGroupBox maximGroupBoxIMONB;
      public ADIToggleButton maximToggleButtonIENB;
      public ADICheckBox maximCheckBoxIDCBENB;
      public ADICheckBox maximCheckBoxIMODEB;
      public ADICheckBox adiCheckBoxISENSE;
      public ADICheckBox adiCheckBoxIVADC;
   }
}
