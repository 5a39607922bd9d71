namespace VELVITRA
{
    partial class PlaybackForm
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.maximGroupBox1 = new LookAndFeel.ADIGroupBox();
            this.maximCheckBoxWBONLY = new LookAndFeel.ADICheckBox();
            this.maximCheckBoxWBFILTEN = new LookAndFeel.ADICheckBox();
            this.maximCheckBoxSAFEEN = new LookAndFeel.ADICheckBox();
            this.maximCheckBoxINV = new LookAndFeel.ADICheckBox();
            this.maximCheckBoxDITHEN = new LookAndFeel.ADICheckBox();
            this.maximCheckBoxAMPDSPEN = new LookAndFeel.ADICheckBox();
            this.labelBLK = new System.Windows.Forms.Label();
            this.maximComboBoxDCBLK = new LookAndFeel.ADIComboBox();
            this.maximToggleButtonEN = new LookAndFeel.ADIToggleButton();
            this.labelDGAIN = new System.Windows.Forms.Label();
            this.maximComboBoxDGAIN = new LookAndFeel.ADIComboBox();
            this.labelDGAINB = new System.Windows.Forms.Label();
            this.maximComboBoxDGAINB = new LookAndFeel.ADIComboBox();
            this.maximToggleButtonENB = new LookAndFeel.ADIToggleButton();
            this.labelBLKB = new System.Windows.Forms.Label();
            this.maximComboBoxDCBLKB = new LookAndFeel.ADIComboBox();
            this.maximGroupBox2 = new LookAndFeel.ADIGroupBox();
            this.maximCheckBoxWBONLYB = new LookAndFeel.ADICheckBox();
            this.maximCheckBoxWBFILTENB = new LookAndFeel.ADICheckBox();
            this.maximCheckBoxSAFEENB = new LookAndFeel.ADICheckBox();
            this.maximCheckBoxINVB = new LookAndFeel.ADICheckBox();
            this.maximCheckBoxDITHENB = new LookAndFeel.ADICheckBox();
            this.maximCheckBoxAMPDSPENB = new LookAndFeel.ADICheckBox();
            this.maximGroupBoxIDLE = new LookAndFeel.ADIGroupBox();
            this.maximToggleButtonIDLE = new LookAndFeel.ADIToggleButton();
            this.maximGroupBox3 = new LookAndFeel.ADIGroupBox();
            this.maximToggleButtonPNEN = new LookAndFeel.ADIToggleButton();
            this.maximGroupBoxNG = new LookAndFeel.ADIGroupBox();
            this.maximToggleButtonNGEN = new LookAndFeel.ADIToggleButton();
            this.labelUNMUTETHRESH = new System.Windows.Forms.Label();
            this.maximComboBoxUNMUTETHRESH = new LookAndFeel.ADIComboBox();
            this.labelMUTETHRESH = new System.Windows.Forms.Label();
            this.maximComboBoxMUTETHRESH = new LookAndFeel.ADIComboBox();
            this.maximGroupBoxTG = new LookAndFeel.ADIGroupBox();
            this.labelTONEAMP = new System.Windows.Forms.Label();
            this.maximToggleButtonTGEN = new LookAndFeel.ADIToggleButton();
            this.maximComboBoxTONEAMP = new LookAndFeel.ADIComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelTONECONFIG = new System.Windows.Forms.Label();
            this.textBoxTONEDC = new System.Windows.Forms.TextBox();
            this.maximComboBoxTONECFG = new LookAndFeel.ADIComboBox();
            this.maximGroupBox1.SuspendLayout();
            this.maximGroupBox2.SuspendLayout();
            this.maximGroupBoxIDLE.SuspendLayout();
            this.maximGroupBox3.SuspendLayout();
            this.maximGroupBoxNG.SuspendLayout();
            this.maximGroupBoxTG.SuspendLayout();
            this.SuspendLayout();
            // 
            // maximGroupBox1
            // 
            this.maximGroupBox1.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBox1.Controls.Add(this.maximCheckBoxWBONLY);
            this.maximGroupBox1.Controls.Add(this.maximCheckBoxWBFILTEN);
            this.maximGroupBox1.Controls.Add(this.maximCheckBoxSAFEEN);
            this.maximGroupBox1.Controls.Add(this.maximCheckBoxINV);
            this.maximGroupBox1.Controls.Add(this.maximCheckBoxDITHEN);
            this.maximGroupBox1.Controls.Add(this.maximCheckBoxAMPDSPEN);
            this.maximGroupBox1.Location = new System.Drawing.Point(13, 13);
            this.maximGroupBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBox1.Name = "maximGroupBox1";
            this.maximGroupBox1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBox1.Size = new System.Drawing.Size(186, 198);
            this.maximGroupBox1.TabIndex = 34;
            this.maximGroupBox1.TabStop = false;
            this.maximGroupBox1.Text = "AMP A Path Settings";
            // 
            // maximCheckBoxWBONLY
            // 
            this.maximCheckBoxWBONLY.AutoSize = true;
            this.maximCheckBoxWBONLY.Location = new System.Drawing.Point(14, 164);
            this.maximCheckBoxWBONLY.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximCheckBoxWBONLY.Name = "maximCheckBoxWBONLY";
            this.maximCheckBoxWBONLY.Size = new System.Drawing.Size(127, 21);
            this.maximCheckBoxWBONLY.TabIndex = 12;
            this.maximCheckBoxWBONLY.Tag = "AMPA_SPK_WIDEBAND_ONLY_EN";
            this.maximCheckBoxWBONLY.Text = "Wideband Only";
            this.maximCheckBoxWBONLY.UseVisualStyleBackColor = true;
            // 
            // maximCheckBoxWBFILTEN
            // 
            this.maximCheckBoxWBFILTEN.AutoSize = true;
            this.maximCheckBoxWBFILTEN.Location = new System.Drawing.Point(14, 138);
            this.maximCheckBoxWBFILTEN.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximCheckBoxWBFILTEN.Name = "maximCheckBoxWBFILTEN";
            this.maximCheckBoxWBFILTEN.Size = new System.Drawing.Size(129, 21);
            this.maximCheckBoxWBFILTEN.TabIndex = 11;
            this.maximCheckBoxWBFILTEN.Tag = "AMPA_SPK_WBAND_FILT_EN";
            this.maximCheckBoxWBFILTEN.Text = "Wideband Filter";
            this.maximCheckBoxWBFILTEN.UseVisualStyleBackColor = true;
            // 
            // maximCheckBoxSAFEEN
            // 
            this.maximCheckBoxSAFEEN.AutoSize = true;
            this.maximCheckBoxSAFEEN.Location = new System.Drawing.Point(14, 86);
            this.maximCheckBoxSAFEEN.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximCheckBoxSAFEEN.Name = "maximCheckBoxSAFEEN";
            this.maximCheckBoxSAFEEN.Size = new System.Drawing.Size(154, 21);
            this.maximCheckBoxSAFEEN.TabIndex = 10;
            this.maximCheckBoxSAFEEN.Tag = "AMPA_SPK_SAFE_EN";
            this.maximCheckBoxSAFEEN.Text = "Speaker Safe Mode";
            this.maximCheckBoxSAFEEN.UseVisualStyleBackColor = true;
            // 
            // maximCheckBoxINV
            // 
            this.maximCheckBoxINV.AutoSize = true;
            this.maximCheckBoxINV.Location = new System.Drawing.Point(14, 57);
            this.maximCheckBoxINV.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximCheckBoxINV.Name = "maximCheckBoxINV";
            this.maximCheckBoxINV.Size = new System.Drawing.Size(97, 21);
            this.maximCheckBoxINV.TabIndex = 9;
            this.maximCheckBoxINV.Tag = "AMPA_SPK_INVERT";
            this.maximCheckBoxINV.Text = "Invert Data";
            this.maximCheckBoxINV.UseVisualStyleBackColor = true;
            // 
            // maximCheckBoxDITHEN
            // 
            this.maximCheckBoxDITHEN.AutoSize = true;
            this.maximCheckBoxDITHEN.Location = new System.Drawing.Point(14, 31);
            this.maximCheckBoxDITHEN.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximCheckBoxDITHEN.Name = "maximCheckBoxDITHEN";
            this.maximCheckBoxDITHEN.Size = new System.Drawing.Size(66, 21);
            this.maximCheckBoxDITHEN.TabIndex = 6;
            this.maximCheckBoxDITHEN.Tag = "AMPA_SPK_DITH_EN";
            this.maximCheckBoxDITHEN.Text = "Dither";
            this.maximCheckBoxDITHEN.UseVisualStyleBackColor = true;
            // 
            // maximCheckBoxAMPDSPEN
            // 
            this.maximCheckBoxAMPDSPEN.AutoSize = true;
            this.maximCheckBoxAMPDSPEN.Location = new System.Drawing.Point(14, 112);
            this.maximCheckBoxAMPDSPEN.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximCheckBoxAMPDSPEN.Name = "maximCheckBoxAMPDSPEN";
            this.maximCheckBoxAMPDSPEN.Size = new System.Drawing.Size(106, 21);
            this.maximCheckBoxAMPDSPEN.TabIndex = 7;
            this.maximCheckBoxAMPDSPEN.Tag = "AMPA_SPK_FB_EN";
            this.maximCheckBoxAMPDSPEN.Text = "DSP Output";
            this.maximCheckBoxAMPDSPEN.UseVisualStyleBackColor = true;
            // 
            // labelBLK
            // 
            this.labelBLK.AutoSize = true;
            this.labelBLK.Location = new System.Drawing.Point(10, 272);
            this.labelBLK.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBLK.Name = "labelBLK";
            this.labelBLK.Size = new System.Drawing.Size(165, 17);
            this.labelBLK.TabIndex = 36;
            this.labelBLK.Text = "AMP A Cutoff Frequency";
            // 
            // maximComboBoxDCBLK
            // 
            this.maximComboBoxDCBLK.BackColor = System.Drawing.Color.White;
            this.maximComboBoxDCBLK.DropDownHeight = 200;
            this.maximComboBoxDCBLK.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxDCBLK.DropDownWidth = 186;
            this.maximComboBoxDCBLK.Location = new System.Drawing.Point(13, 293);
            this.maximComboBoxDCBLK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximComboBoxDCBLK.Name = "maximComboBoxDCBLK";
            this.maximComboBoxDCBLK.Size = new System.Drawing.Size(186, 24);
            this.maximComboBoxDCBLK.TabIndex = 35;
            this.maximComboBoxDCBLK.Tag = "AMPA_SPK_IVF_DCBLK_CFG";
            this.maximComboBoxDCBLK.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxDCBLK.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // maximToggleButtonEN
            // 
            this.maximToggleButtonEN.Location = new System.Drawing.Point(13, 231);
            this.maximToggleButtonEN.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximToggleButtonEN.Name = "maximToggleButtonEN";
            this.maximToggleButtonEN.Size = new System.Drawing.Size(215, 26);
            this.maximToggleButtonEN.TabIndex = 37;
            this.maximToggleButtonEN.Tag = "AMPA_SPK_DCBLK_EN";
            this.maximToggleButtonEN.Text = "AMP A DC Blocker Enable";
            this.maximToggleButtonEN.UseVisualStyleBackColor = true;
            // 
            // labelDGAIN
            // 
            this.labelDGAIN.AutoSize = true;
            this.labelDGAIN.Location = new System.Drawing.Point(10, 342);
            this.labelDGAIN.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDGAIN.Name = "labelDGAIN";
            this.labelDGAIN.Size = new System.Drawing.Size(127, 17);
            this.labelDGAIN.TabIndex = 44;
            this.labelDGAIN.Text = "AMP A Digital Gain";
            // 
            // maximComboBoxDGAIN
            // 
            this.maximComboBoxDGAIN.BackColor = System.Drawing.Color.White;
            this.maximComboBoxDGAIN.DropDownHeight = 200;
            this.maximComboBoxDGAIN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxDGAIN.DropDownWidth = 186;
            this.maximComboBoxDGAIN.Items.AddRange(new object[] {
            "0dB",
            "0.5dB",
            "1.0dB",
            "1.5dB",
            "2.0dB",
            "2.5dB",
            "3.0dB",
            "3.5dB",
            "4.0dB",
            "5.0dB",
            "6.0dB"});
            this.maximComboBoxDGAIN.Location = new System.Drawing.Point(13, 363);
            this.maximComboBoxDGAIN.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximComboBoxDGAIN.Name = "maximComboBoxDGAIN";
            this.maximComboBoxDGAIN.Size = new System.Drawing.Size(186, 27);
            this.maximComboBoxDGAIN.TabIndex = 43;
            this.maximComboBoxDGAIN.Tag = "AMPA_SPK_CLIP";
            this.maximComboBoxDGAIN.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxDGAIN.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelDGAINB
            // 
            this.labelDGAINB.AutoSize = true;
            this.labelDGAINB.Location = new System.Drawing.Point(248, 342);
            this.labelDGAINB.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDGAINB.Name = "labelDGAINB";
            this.labelDGAINB.Size = new System.Drawing.Size(130, 17);
            this.labelDGAINB.TabIndex = 50;
            this.labelDGAINB.Text = "AMP B Digital Gain";
            // 
            // maximComboBoxDGAINB
            // 
            this.maximComboBoxDGAINB.BackColor = System.Drawing.Color.White;
            this.maximComboBoxDGAINB.DropDownHeight = 200;
            this.maximComboBoxDGAINB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxDGAINB.DropDownWidth = 186;
            this.maximComboBoxDGAINB.Items.AddRange(new object[] {
            "0dB",
            "0.5dB",
            "1.0dB",
            "1.5dB",
            "2.0dB",
            "2.5dB",
            "3.0dB",
            "3.5dB",
            "4.0dB",
            "5.0dB",
            "6.0dB"});
            this.maximComboBoxDGAINB.Location = new System.Drawing.Point(251, 363);
            this.maximComboBoxDGAINB.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximComboBoxDGAINB.Name = "maximComboBoxDGAINB";
            this.maximComboBoxDGAINB.Size = new System.Drawing.Size(186, 27);
            this.maximComboBoxDGAINB.TabIndex = 49;
            this.maximComboBoxDGAINB.Tag = "AMPB_SPK_CLIP";
            this.maximComboBoxDGAINB.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxDGAINB.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // maximToggleButtonENB
            // 
            this.maximToggleButtonENB.Location = new System.Drawing.Point(251, 231);
            this.maximToggleButtonENB.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximToggleButtonENB.Name = "maximToggleButtonENB";
            this.maximToggleButtonENB.Size = new System.Drawing.Size(219, 26);
            this.maximToggleButtonENB.TabIndex = 48;
            this.maximToggleButtonENB.Tag = "AMPB_SPK_DCBLK_EN";
            this.maximToggleButtonENB.Text = "AMP B DC Blocker Enable";
            this.maximToggleButtonENB.UseVisualStyleBackColor = true;
            // 
            // labelBLKB
            // 
            this.labelBLKB.AutoSize = true;
            this.labelBLKB.Location = new System.Drawing.Point(248, 272);
            this.labelBLKB.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBLKB.Name = "labelBLKB";
            this.labelBLKB.Size = new System.Drawing.Size(168, 17);
            this.labelBLKB.TabIndex = 47;
            this.labelBLKB.Text = "AMP B Cutoff Frequency";
            // 
            // maximComboBoxDCBLKB
            // 
            this.maximComboBoxDCBLKB.BackColor = System.Drawing.Color.White;
            this.maximComboBoxDCBLKB.DropDownHeight = 200;
            this.maximComboBoxDCBLKB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxDCBLKB.DropDownWidth = 186;
            this.maximComboBoxDCBLKB.Location = new System.Drawing.Point(251, 293);
            this.maximComboBoxDCBLKB.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximComboBoxDCBLKB.Name = "maximComboBoxDCBLKB";
            this.maximComboBoxDCBLKB.Size = new System.Drawing.Size(186, 24);
            this.maximComboBoxDCBLKB.TabIndex = 46;
            this.maximComboBoxDCBLKB.Tag = "AMPB_SPK_IVF_DCBLK_CFG";
            this.maximComboBoxDCBLKB.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxDCBLKB.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // maximGroupBox2
            // 
            this.maximGroupBox2.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBox2.Controls.Add(this.maximCheckBoxWBONLYB);
            this.maximGroupBox2.Controls.Add(this.maximCheckBoxWBFILTENB);
            this.maximGroupBox2.Controls.Add(this.maximCheckBoxSAFEENB);
            this.maximGroupBox2.Controls.Add(this.maximCheckBoxINVB);
            this.maximGroupBox2.Controls.Add(this.maximCheckBoxDITHENB);
            this.maximGroupBox2.Controls.Add(this.maximCheckBoxAMPDSPENB);
            this.maximGroupBox2.Location = new System.Drawing.Point(251, 13);
            this.maximGroupBox2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBox2.Name = "maximGroupBox2";
            this.maximGroupBox2.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBox2.Size = new System.Drawing.Size(186, 198);
            this.maximGroupBox2.TabIndex = 45;
            this.maximGroupBox2.TabStop = false;
            this.maximGroupBox2.Text = "AMP B Path Settings";
            // 
            // maximCheckBoxWBONLYB
            // 
            this.maximCheckBoxWBONLYB.AutoSize = true;
            this.maximCheckBoxWBONLYB.Location = new System.Drawing.Point(14, 164);
            this.maximCheckBoxWBONLYB.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximCheckBoxWBONLYB.Name = "maximCheckBoxWBONLYB";
            this.maximCheckBoxWBONLYB.Size = new System.Drawing.Size(127, 21);
            this.maximCheckBoxWBONLYB.TabIndex = 12;
            this.maximCheckBoxWBONLYB.Tag = "AMPB_SPK_WIDEBAND_ONLY_EN";
            this.maximCheckBoxWBONLYB.Text = "Wideband Only";
            this.maximCheckBoxWBONLYB.UseVisualStyleBackColor = true;
            // 
            // maximCheckBoxWBFILTENB
            // 
            this.maximCheckBoxWBFILTENB.AutoSize = true;
            this.maximCheckBoxWBFILTENB.Location = new System.Drawing.Point(14, 138);
            this.maximCheckBoxWBFILTENB.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximCheckBoxWBFILTENB.Name = "maximCheckBoxWBFILTENB";
            this.maximCheckBoxWBFILTENB.Size = new System.Drawing.Size(129, 21);
            this.maximCheckBoxWBFILTENB.TabIndex = 11;
            this.maximCheckBoxWBFILTENB.Tag = "AMPB_SPK_WBAND_FILT_EN";
            this.maximCheckBoxWBFILTENB.Text = "Wideband Filter";
            this.maximCheckBoxWBFILTENB.UseVisualStyleBackColor = true;
            // 
            // maximCheckBoxSAFEENB
            // 
            this.maximCheckBoxSAFEENB.AutoSize = true;
            this.maximCheckBoxSAFEENB.Location = new System.Drawing.Point(14, 86);
            this.maximCheckBoxSAFEENB.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximCheckBoxSAFEENB.Name = "maximCheckBoxSAFEENB";
            this.maximCheckBoxSAFEENB.Size = new System.Drawing.Size(154, 21);
            this.maximCheckBoxSAFEENB.TabIndex = 10;
            this.maximCheckBoxSAFEENB.Tag = "AMPB_SPK_SAFE_EN";
            this.maximCheckBoxSAFEENB.Text = "Speaker Safe Mode";
            this.maximCheckBoxSAFEENB.UseVisualStyleBackColor = true;
            // 
            // maximCheckBoxINVB
            // 
            this.maximCheckBoxINVB.AutoSize = true;
            this.maximCheckBoxINVB.Location = new System.Drawing.Point(14, 57);
            this.maximCheckBoxINVB.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximCheckBoxINVB.Name = "maximCheckBoxINVB";
            this.maximCheckBoxINVB.Size = new System.Drawing.Size(97, 21);
            this.maximCheckBoxINVB.TabIndex = 9;
            this.maximCheckBoxINVB.Tag = "AMPB_SPK_INVERT";
            this.maximCheckBoxINVB.Text = "Invert Data";
            this.maximCheckBoxINVB.UseVisualStyleBackColor = true;
            // 
            // maximCheckBoxDITHENB
            // 
            this.maximCheckBoxDITHENB.AutoSize = true;
            this.maximCheckBoxDITHENB.Location = new System.Drawing.Point(14, 31);
            this.maximCheckBoxDITHENB.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximCheckBoxDITHENB.Name = "maximCheckBoxDITHENB";
            this.maximCheckBoxDITHENB.Size = new System.Drawing.Size(66, 21);
            this.maximCheckBoxDITHENB.TabIndex = 6;
            this.maximCheckBoxDITHENB.Tag = "AMPB_SPK_DITH_EN";
            this.maximCheckBoxDITHENB.Text = "Dither";
            this.maximCheckBoxDITHENB.UseVisualStyleBackColor = true;
            // 
            // maximCheckBoxAMPDSPENB
            // 
            this.maximCheckBoxAMPDSPENB.AutoSize = true;
            this.maximCheckBoxAMPDSPENB.Location = new System.Drawing.Point(14, 112);
            this.maximCheckBoxAMPDSPENB.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximCheckBoxAMPDSPENB.Name = "maximCheckBoxAMPDSPENB";
            this.maximCheckBoxAMPDSPENB.Size = new System.Drawing.Size(106, 21);
            this.maximCheckBoxAMPDSPENB.TabIndex = 7;
            this.maximCheckBoxAMPDSPENB.Tag = "AMPB_SPK_FB_EN";
            this.maximCheckBoxAMPDSPENB.Text = "DSP Output";
            this.maximCheckBoxAMPDSPENB.UseVisualStyleBackColor = true;
            // 
            // maximGroupBoxIDLE
            // 
            this.maximGroupBoxIDLE.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxIDLE.Controls.Add(this.maximToggleButtonIDLE);
            this.maximGroupBoxIDLE.Location = new System.Drawing.Point(475, 261);
            this.maximGroupBoxIDLE.Name = "maximGroupBoxIDLE";
            this.maximGroupBoxIDLE.Size = new System.Drawing.Size(168, 61);
            this.maximGroupBoxIDLE.TabIndex = 54;
            this.maximGroupBoxIDLE.TabStop = false;
            this.maximGroupBoxIDLE.Text = "Idle Mode";
            // 
            // maximToggleButtonIDLE
            // 
            this.maximToggleButtonIDLE.AutoSize = true;
            this.maximToggleButtonIDLE.Location = new System.Drawing.Point(15, 32);
            this.maximToggleButtonIDLE.Name = "maximToggleButtonIDLE";
            this.maximToggleButtonIDLE.Size = new System.Drawing.Size(85, 23);
            this.maximToggleButtonIDLE.TabIndex = 35;
            this.maximToggleButtonIDLE.Tag = "IDLE_MODE_EN";
            this.maximToggleButtonIDLE.Text = "Enable";
            this.maximToggleButtonIDLE.UseVisualStyleBackColor = true;
            // 
            // maximGroupBox3
            // 
            this.maximGroupBox3.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBox3.Controls.Add(this.maximToggleButtonPNEN);
            this.maximGroupBox3.Location = new System.Drawing.Point(477, 184);
            this.maximGroupBox3.Name = "maximGroupBox3";
            this.maximGroupBox3.Size = new System.Drawing.Size(168, 61);
            this.maximGroupBox3.TabIndex = 53;
            this.maximGroupBox3.TabStop = false;
            this.maximGroupBox3.Text = "Pink Noise Generator";
            // 
            // maximToggleButtonPNEN
            // 
            this.maximToggleButtonPNEN.AutoSize = true;
            this.maximToggleButtonPNEN.Location = new System.Drawing.Point(13, 32);
            this.maximToggleButtonPNEN.Name = "maximToggleButtonPNEN";
            this.maximToggleButtonPNEN.Size = new System.Drawing.Size(85, 23);
            this.maximToggleButtonPNEN.TabIndex = 35;
            this.maximToggleButtonPNEN.Tag = "PINK_NOISE_EN";
            this.maximToggleButtonPNEN.Text = "Enable";
            this.maximToggleButtonPNEN.UseVisualStyleBackColor = true;
            // 
            // maximGroupBoxNG
            // 
            this.maximGroupBoxNG.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxNG.Controls.Add(this.maximToggleButtonNGEN);
            this.maximGroupBoxNG.Controls.Add(this.labelUNMUTETHRESH);
            this.maximGroupBoxNG.Controls.Add(this.maximComboBoxUNMUTETHRESH);
            this.maximGroupBoxNG.Controls.Add(this.labelMUTETHRESH);
            this.maximGroupBoxNG.Controls.Add(this.maximComboBoxMUTETHRESH);
            this.maximGroupBoxNG.Location = new System.Drawing.Point(665, 186);
            this.maximGroupBoxNG.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBoxNG.Name = "maximGroupBoxNG";
            this.maximGroupBoxNG.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBoxNG.Size = new System.Drawing.Size(220, 151);
            this.maximGroupBoxNG.TabIndex = 52;
            this.maximGroupBoxNG.TabStop = false;
            this.maximGroupBoxNG.Text = "Noise Gate";
            // 
            // maximToggleButtonNGEN
            // 
            this.maximToggleButtonNGEN.AutoSize = true;
            this.maximToggleButtonNGEN.Location = new System.Drawing.Point(98, 0);
            this.maximToggleButtonNGEN.Name = "maximToggleButtonNGEN";
            this.maximToggleButtonNGEN.Size = new System.Drawing.Size(85, 23);
            this.maximToggleButtonNGEN.TabIndex = 37;
            this.maximToggleButtonNGEN.Tag = "NOISEGATE_EN";
            this.maximToggleButtonNGEN.Text = "Enable";
            this.maximToggleButtonNGEN.UseVisualStyleBackColor = true;
            // 
            // labelUNMUTETHRESH
            // 
            this.labelUNMUTETHRESH.AutoSize = true;
            this.labelUNMUTETHRESH.Location = new System.Drawing.Point(11, 90);
            this.labelUNMUTETHRESH.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUNMUTETHRESH.Name = "labelUNMUTETHRESH";
            this.labelUNMUTETHRESH.Size = new System.Drawing.Size(128, 17);
            this.labelUNMUTETHRESH.TabIndex = 33;
            this.labelUNMUTETHRESH.Tag = "";
            this.labelUNMUTETHRESH.Text = "Unmute Threshold";
            // 
            // maximComboBoxUNMUTETHRESH
            // 
            this.maximComboBoxUNMUTETHRESH.BackColor = System.Drawing.Color.White;
            this.maximComboBoxUNMUTETHRESH.DropDownHeight = 200;
            this.maximComboBoxUNMUTETHRESH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxUNMUTETHRESH.DropDownWidth = 162;
            this.maximComboBoxUNMUTETHRESH.Items.AddRange(new object[] {
            "1 LSB",
            "2 LSBs",
            "3 LSBs",
            "4 LSBs",
            "5 LSBs",
            "6 LSBs",
            "7 LSBs",
            "8 LSBs",
            "9 LSBs",
            "10 LSBs"});
            this.maximComboBoxUNMUTETHRESH.Location = new System.Drawing.Point(14, 109);
            this.maximComboBoxUNMUTETHRESH.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximComboBoxUNMUTETHRESH.Name = "maximComboBoxUNMUTETHRESH";
            this.maximComboBoxUNMUTETHRESH.Size = new System.Drawing.Size(162, 27);
            this.maximComboBoxUNMUTETHRESH.TabIndex = 32;
            this.maximComboBoxUNMUTETHRESH.Tag = "NG_UNMUTE_THRESH";
            this.maximComboBoxUNMUTETHRESH.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxUNMUTETHRESH.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelMUTETHRESH
            // 
            this.labelMUTETHRESH.AutoSize = true;
            this.labelMUTETHRESH.Location = new System.Drawing.Point(11, 35);
            this.labelMUTETHRESH.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMUTETHRESH.Name = "labelMUTETHRESH";
            this.labelMUTETHRESH.Size = new System.Drawing.Size(108, 17);
            this.labelMUTETHRESH.TabIndex = 31;
            this.labelMUTETHRESH.Text = "Mute Threshold";
            // 
            // maximComboBoxMUTETHRESH
            // 
            this.maximComboBoxMUTETHRESH.BackColor = System.Drawing.Color.White;
            this.maximComboBoxMUTETHRESH.DropDownHeight = 200;
            this.maximComboBoxMUTETHRESH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxMUTETHRESH.DropDownWidth = 162;
            this.maximComboBoxMUTETHRESH.Items.AddRange(new object[] {
            "1 LSB",
            "2 LSBs",
            "3 LSBs",
            "4 LSBs",
            "5 LSBs",
            "6 LSBs",
            "7 LSBs",
            "8 LSBs",
            "9 LSBs",
            "10 LSBs"});
            this.maximComboBoxMUTETHRESH.Location = new System.Drawing.Point(14, 54);
            this.maximComboBoxMUTETHRESH.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximComboBoxMUTETHRESH.Name = "maximComboBoxMUTETHRESH";
            this.maximComboBoxMUTETHRESH.Size = new System.Drawing.Size(162, 27);
            this.maximComboBoxMUTETHRESH.TabIndex = 30;
            this.maximComboBoxMUTETHRESH.Tag = "NG_MUTE_THRESH";
            this.maximComboBoxMUTETHRESH.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxMUTETHRESH.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // maximGroupBoxTG
            // 
            this.maximGroupBoxTG.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxTG.Controls.Add(this.labelTONEAMP);
            this.maximGroupBoxTG.Controls.Add(this.maximToggleButtonTGEN);
            this.maximGroupBoxTG.Controls.Add(this.maximComboBoxTONEAMP);
            this.maximGroupBoxTG.Controls.Add(this.label2);
            this.maximGroupBoxTG.Controls.Add(this.labelTONECONFIG);
            this.maximGroupBoxTG.Controls.Add(this.textBoxTONEDC);
            this.maximGroupBoxTG.Controls.Add(this.maximComboBoxTONECFG);
            this.maximGroupBoxTG.Location = new System.Drawing.Point(475, 13);
            this.maximGroupBoxTG.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBoxTG.Name = "maximGroupBoxTG";
            this.maximGroupBoxTG.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBoxTG.Size = new System.Drawing.Size(410, 162);
            this.maximGroupBoxTG.TabIndex = 51;
            this.maximGroupBoxTG.TabStop = false;
            this.maximGroupBoxTG.Text = "Tone Generator";
            // 
            // labelTONEAMP
            // 
            this.labelTONEAMP.AutoSize = true;
            this.labelTONEAMP.Location = new System.Drawing.Point(14, 93);
            this.labelTONEAMP.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTONEAMP.Name = "labelTONEAMP";
            this.labelTONEAMP.Size = new System.Drawing.Size(106, 17);
            this.labelTONEAMP.TabIndex = 34;
            this.labelTONEAMP.Text = "Tone Amplitude";
            // 
            // maximToggleButtonTGEN
            // 
            this.maximToggleButtonTGEN.AutoSize = true;
            this.maximToggleButtonTGEN.Location = new System.Drawing.Point(316, 0);
            this.maximToggleButtonTGEN.Name = "maximToggleButtonTGEN";
            this.maximToggleButtonTGEN.Size = new System.Drawing.Size(85, 23);
            this.maximToggleButtonTGEN.TabIndex = 36;
            this.maximToggleButtonTGEN.Tag = "TONE_EN";
            this.maximToggleButtonTGEN.Text = "Enable";
            this.maximToggleButtonTGEN.UseVisualStyleBackColor = true;
            // 
            // maximComboBoxTONEAMP
            // 
            this.maximComboBoxTONEAMP.BackColor = System.Drawing.Color.White;
            this.maximComboBoxTONEAMP.DropDownHeight = 200;
            this.maximComboBoxTONEAMP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxTONEAMP.DropDownWidth = 143;
            this.maximComboBoxTONEAMP.Items.AddRange(new object[] {
            "-6dBFS",
            "-4.8dBFS",
            "0dBFS"});
            this.maximComboBoxTONEAMP.Location = new System.Drawing.Point(17, 112);
            this.maximComboBoxTONEAMP.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximComboBoxTONEAMP.Name = "maximComboBoxTONEAMP";
            this.maximComboBoxTONEAMP.Size = new System.Drawing.Size(143, 27);
            this.maximComboBoxTONEAMP.TabIndex = 33;
            this.maximComboBoxTONEAMP.Tag = "TONE_AMPLITUDE";
            this.maximComboBoxTONEAMP.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxTONEAMP.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(210, 93);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(124, 17);
            this.label2.TabIndex = 32;
            this.label2.Text = "Custom DC Level";
            // 
            // labelTONECONFIG
            // 
            this.labelTONECONFIG.AutoSize = true;
            this.labelTONECONFIG.Location = new System.Drawing.Point(14, 35);
            this.labelTONECONFIG.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTONECONFIG.Name = "labelTONECONFIG";
            this.labelTONECONFIG.Size = new System.Drawing.Size(43, 17);
            this.labelTONECONFIG.TabIndex = 12;
            this.labelTONECONFIG.Text = "Mode";
            // 
            // textBoxTONEDC
            // 
            this.textBoxTONEDC.Location = new System.Drawing.Point(213, 114);
            this.textBoxTONEDC.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxTONEDC.MaxLength = 8;
            this.textBoxTONEDC.Name = "textBoxTONEDC";
            this.textBoxTONEDC.Size = new System.Drawing.Size(111, 25);
            this.textBoxTONEDC.TabIndex = 31;
            this.textBoxTONEDC.Tag = "TONE_DC";
            // 
            // maximComboBoxTONECFG
            // 
            this.maximComboBoxTONECFG.BackColor = System.Drawing.Color.White;
            this.maximComboBoxTONECFG.DropDownHeight = 200;
            this.maximComboBoxTONECFG.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxTONECFG.DropDownWidth = 143;
            this.maximComboBoxTONECFG.Location = new System.Drawing.Point(17, 54);
            this.maximComboBoxTONECFG.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximComboBoxTONECFG.Name = "maximComboBoxTONECFG";
            this.maximComboBoxTONECFG.Size = new System.Drawing.Size(143, 27);
            this.maximComboBoxTONECFG.TabIndex = 11;
            this.maximComboBoxTONECFG.Tag = "TONE_CONFIG";
            this.maximComboBoxTONECFG.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxTONECFG.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // PlaybackForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(898, 418);
            this.Controls.Add(this.maximGroupBoxIDLE);
            this.Controls.Add(this.maximGroupBox3);
            this.Controls.Add(this.maximGroupBoxNG);
            this.Controls.Add(this.maximGroupBoxTG);
            this.Controls.Add(this.labelDGAINB);
            this.Controls.Add(this.maximComboBoxDGAINB);
            this.Controls.Add(this.maximToggleButtonENB);
            this.Controls.Add(this.labelBLKB);
            this.Controls.Add(this.maximComboBoxDCBLKB);
            this.Controls.Add(this.maximGroupBox2);
            this.Controls.Add(this.labelDGAIN);
            this.Controls.Add(this.maximComboBoxDGAIN);
            this.Controls.Add(this.maximToggleButtonEN);
            this.Controls.Add(this.labelBLK);
            this.Controls.Add(this.maximComboBoxDCBLK);
            this.Controls.Add(this.maximGroupBox1);
            this.Name = "PlaybackForm";
            this.Text = "Playback Path Settings";
            this.maximGroupBox1.ResumeLayout(false);
            this.maximGroupBox1.PerformLayout();
            this.maximGroupBox2.ResumeLayout(false);
            this.maximGroupBox2.PerformLayout();
            this.maximGroupBoxIDLE.ResumeLayout(false);
            this.maximGroupBoxIDLE.PerformLayout();
            this.maximGroupBox3.ResumeLayout(false);
            this.maximGroupBox3.PerformLayout();
            this.maximGroupBoxNG.ResumeLayout(false);
            this.maximGroupBoxNG.PerformLayout();
            this.maximGroupBoxTG.ResumeLayout(false);
            this.maximGroupBoxTG.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private LookAndFeel.ADIGroupBox maximGroupBox1;
        private LookAndFeel.ADICheckBox maximCheckBoxINV;
        private LookAndFeel.ADICheckBox maximCheckBoxDITHEN;
        private LookAndFeel.ADICheckBox maximCheckBoxAMPDSPEN;
        private LookAndFeel.ADICheckBox maximCheckBoxSAFEEN;
        private LookAndFeel.ADICheckBox maximCheckBoxWBFILTEN;
        private LookAndFeel.ADICheckBox maximCheckBoxWBONLY;
        private System.Windows.Forms.Label labelBLK;
        private LookAndFeel.ADIComboBox maximComboBoxDCBLK;
        public LookAndFeel.ADIToggleButton maximToggleButtonEN;
        private System.Windows.Forms.Label labelDGAIN;
        private LookAndFeel.ADIComboBox maximComboBoxDGAIN;
        private System.Windows.Forms.Label labelDGAINB;
        private LookAndFeel.ADIComboBox maximComboBoxDGAINB;
        public LookAndFeel.ADIToggleButton maximToggleButtonENB;
        private System.Windows.Forms.Label labelBLKB;
        private LookAndFeel.ADIComboBox maximComboBoxDCBLKB;
        private LookAndFeel.ADIGroupBox maximGroupBox2;
        private LookAndFeel.ADICheckBox maximCheckBoxWBONLYB;
        private LookAndFeel.ADICheckBox maximCheckBoxWBFILTENB;
        private LookAndFeel.ADICheckBox maximCheckBoxSAFEENB;
        private LookAndFeel.ADICheckBox maximCheckBoxINVB;
        private LookAndFeel.ADICheckBox maximCheckBoxDITHENB;
        private LookAndFeel.ADICheckBox maximCheckBoxAMPDSPENB;
        private LookAndFeel.ADIGroupBox maximGroupBoxIDLE;
        public LookAndFeel.ADIToggleButton maximToggleButtonIDLE;
        private LookAndFeel.ADIGroupBox maximGroupBox3;
        public LookAndFeel.ADIToggleButton maximToggleButtonPNEN;
        private LookAndFeel.ADIGroupBox maximGroupBoxNG;
        public LookAndFeel.ADIToggleButton maximToggleButtonNGEN;
        private System.Windows.Forms.Label labelUNMUTETHRESH;
        private LookAndFeel.ADIComboBox maximComboBoxUNMUTETHRESH;
        private System.Windows.Forms.Label labelMUTETHRESH;
        private LookAndFeel.ADIComboBox maximComboBoxMUTETHRESH;
        private LookAndFeel.ADIGroupBox maximGroupBoxTG;
        private System.Windows.Forms.Label labelTONEAMP;
        public LookAndFeel.ADIToggleButton maximToggleButtonTGEN;
        private LookAndFeel.ADIComboBox maximComboBoxTONEAMP;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelTONECONFIG;
        private System.Windows.Forms.TextBox textBoxTONEDC;
        private LookAndFeel.ADIComboBox maximComboBoxTONECFG;
    }
}
