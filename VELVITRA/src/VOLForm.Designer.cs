namespace VELVITRA
{
    partial class VOLForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.maximGroupBoxRAMPUP = new LookAndFeel.ADIGroupBox();
            this.maximRadioButtonVRUP1 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButtonVRUP0 = new LookAndFeel.ADIRadioButton();
            this.maximGroupBoxRAMPDOWN = new LookAndFeel.ADIGroupBox();
            this.maximRadioButtonVDN1 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButtonVDN0 = new LookAndFeel.ADIRadioButton();
            this.maximGroupBoxVOL = new LookAndFeel.ADIGroupBox();
            this.adiCheckBoxMUTEA = new LookAndFeel.ADICheckBox();
            this.labelVolume = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.maximHTrackBarDVOL = new LookAndFeel.ADIHTrackBar();
            this.maximComboBoxRMPRATE = new LookAndFeel.ADIComboBox();
            this.maximGroupBoxRMPRATE = new LookAndFeel.ADIGroupBox();
            this.maximGroupBox1 = new LookAndFeel.ADIGroupBox();
            this.maximRadioButton1 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton2 = new LookAndFeel.ADIRadioButton();
            this.maximGroupBox2 = new LookAndFeel.ADIGroupBox();
            this.maximRadioButton3 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton4 = new LookAndFeel.ADIRadioButton();
            this.maximGroupBox3 = new LookAndFeel.ADIGroupBox();
            this.adiCheckBoxMUTEB = new LookAndFeel.ADICheckBox();
            this.labelVolumeB = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.maximHTrackBarDVOLB = new LookAndFeel.ADIHTrackBar();
            this.maximGroupBox4 = new LookAndFeel.ADIGroupBox();
            this.maximComboBoxRMPRATEB = new LookAndFeel.ADIComboBox();
            this.adiButtonAVOLUPD = new LookAndFeel.ADIButton();
            this.adiButtonBVOLUPD = new LookAndFeel.ADIButton();
            this.maximGroupBoxRAMPUP.SuspendLayout();
            this.maximGroupBoxRAMPDOWN.SuspendLayout();
            this.maximGroupBoxVOL.SuspendLayout();
            this.maximGroupBoxRMPRATE.SuspendLayout();
            this.maximGroupBox1.SuspendLayout();
            this.maximGroupBox2.SuspendLayout();
            this.maximGroupBox3.SuspendLayout();
            this.maximGroupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // maximGroupBoxRAMPUP
            // 
            this.maximGroupBoxRAMPUP.BackColor = System.Drawing.Color.White;
            this.maximGroupBoxRAMPUP.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxRAMPUP.Controls.Add(this.maximRadioButtonVRUP1);
            this.maximGroupBoxRAMPUP.Controls.Add(this.maximRadioButtonVRUP0);
            this.maximGroupBoxRAMPUP.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximGroupBoxRAMPUP.Location = new System.Drawing.Point(18, 175);
            this.maximGroupBoxRAMPUP.Margin = new System.Windows.Forms.Padding(5);
            this.maximGroupBoxRAMPUP.Name = "maximGroupBoxRAMPUP";
            this.maximGroupBoxRAMPUP.Padding = new System.Windows.Forms.Padding(5);
            this.maximGroupBoxRAMPUP.Size = new System.Drawing.Size(257, 144);
            this.maximGroupBoxRAMPUP.TabIndex = 38;
            this.maximGroupBoxRAMPUP.TabStop = false;
            this.maximGroupBoxRAMPUP.Text = "AMP A Ramping Up";
            // 
            // maximRadioButtonVRUP1
            // 
            this.maximRadioButtonVRUP1.AutoSize = true;
            this.maximRadioButtonVRUP1.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximRadioButtonVRUP1.Location = new System.Drawing.Point(20, 96);
            this.maximRadioButtonVRUP1.Margin = new System.Windows.Forms.Padding(5);
            this.maximRadioButtonVRUP1.Name = "maximRadioButtonVRUP1";
            this.maximRadioButtonVRUP1.Size = new System.Drawing.Size(97, 26);
            this.maximRadioButtonVRUP1.TabIndex = 1;
            this.maximRadioButtonVRUP1.TabStop = true;
            this.maximRadioButtonVRUP1.Tag = "AMPA_SPK_VOL_RMPUP_BYPASS";
            this.maximRadioButtonVRUP1.Text = "Disabled";
            this.maximRadioButtonVRUP1.UseVisualStyleBackColor = true;
            // 
            // maximRadioButtonVRUP0
            // 
            this.maximRadioButtonVRUP0.AutoSize = true;
            this.maximRadioButtonVRUP0.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximRadioButtonVRUP0.Location = new System.Drawing.Point(20, 47);
            this.maximRadioButtonVRUP0.Margin = new System.Windows.Forms.Padding(5);
            this.maximRadioButtonVRUP0.Name = "maximRadioButtonVRUP0";
            this.maximRadioButtonVRUP0.Size = new System.Drawing.Size(93, 26);
            this.maximRadioButtonVRUP0.TabIndex = 0;
            this.maximRadioButtonVRUP0.TabStop = true;
            this.maximRadioButtonVRUP0.Tag = "AMPA_SPK_VOL_RMPUP_BYPASS";
            this.maximRadioButtonVRUP0.Text = "Enabled";
            this.maximRadioButtonVRUP0.UseVisualStyleBackColor = true;
            // 
            // maximGroupBoxRAMPDOWN
            // 
            this.maximGroupBoxRAMPDOWN.BackColor = System.Drawing.Color.White;
            this.maximGroupBoxRAMPDOWN.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxRAMPDOWN.Controls.Add(this.maximRadioButtonVDN1);
            this.maximGroupBoxRAMPDOWN.Controls.Add(this.maximRadioButtonVDN0);
            this.maximGroupBoxRAMPDOWN.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximGroupBoxRAMPDOWN.Location = new System.Drawing.Point(284, 175);
            this.maximGroupBoxRAMPDOWN.Margin = new System.Windows.Forms.Padding(5);
            this.maximGroupBoxRAMPDOWN.Name = "maximGroupBoxRAMPDOWN";
            this.maximGroupBoxRAMPDOWN.Padding = new System.Windows.Forms.Padding(5);
            this.maximGroupBoxRAMPDOWN.Size = new System.Drawing.Size(288, 144);
            this.maximGroupBoxRAMPDOWN.TabIndex = 37;
            this.maximGroupBoxRAMPDOWN.TabStop = false;
            this.maximGroupBoxRAMPDOWN.Text = "AMP A Ramping Down";
            // 
            // maximRadioButtonVDN1
            // 
            this.maximRadioButtonVDN1.AutoSize = true;
            this.maximRadioButtonVDN1.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximRadioButtonVDN1.Location = new System.Drawing.Point(20, 96);
            this.maximRadioButtonVDN1.Margin = new System.Windows.Forms.Padding(5);
            this.maximRadioButtonVDN1.Name = "maximRadioButtonVDN1";
            this.maximRadioButtonVDN1.Size = new System.Drawing.Size(97, 26);
            this.maximRadioButtonVDN1.TabIndex = 1;
            this.maximRadioButtonVDN1.TabStop = true;
            this.maximRadioButtonVDN1.Tag = "AMPA_SPK_VOL_RMPDN_BYPASS";
            this.maximRadioButtonVDN1.Text = "Disabled";
            this.maximRadioButtonVDN1.UseVisualStyleBackColor = true;
            // 
            // maximRadioButtonVDN0
            // 
            this.maximRadioButtonVDN0.AutoSize = true;
            this.maximRadioButtonVDN0.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximRadioButtonVDN0.Location = new System.Drawing.Point(20, 47);
            this.maximRadioButtonVDN0.Margin = new System.Windows.Forms.Padding(5);
            this.maximRadioButtonVDN0.Name = "maximRadioButtonVDN0";
            this.maximRadioButtonVDN0.Size = new System.Drawing.Size(93, 26);
            this.maximRadioButtonVDN0.TabIndex = 0;
            this.maximRadioButtonVDN0.TabStop = true;
            this.maximRadioButtonVDN0.Tag = "AMPA_SPK_VOL_RMPDN_BYPASS";
            this.maximRadioButtonVDN0.Text = "Enabled";
            this.maximRadioButtonVDN0.UseVisualStyleBackColor = true;
            // 
            // maximGroupBoxVOL
            // 
            this.maximGroupBoxVOL.BackColor = System.Drawing.Color.White;
            this.maximGroupBoxVOL.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxVOL.Controls.Add(this.adiCheckBoxMUTEA);
            this.maximGroupBoxVOL.Controls.Add(this.labelVolume);
            this.maximGroupBoxVOL.Controls.Add(this.label7);
            this.maximGroupBoxVOL.Controls.Add(this.label6);
            this.maximGroupBoxVOL.Controls.Add(this.maximHTrackBarDVOL);
            this.maximGroupBoxVOL.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximGroupBoxVOL.Location = new System.Drawing.Point(18, 21);
            this.maximGroupBoxVOL.Margin = new System.Windows.Forms.Padding(5);
            this.maximGroupBoxVOL.Name = "maximGroupBoxVOL";
            this.maximGroupBoxVOL.Padding = new System.Windows.Forms.Padding(5);
            this.maximGroupBoxVOL.Size = new System.Drawing.Size(1138, 144);
            this.maximGroupBoxVOL.TabIndex = 35;
            this.maximGroupBoxVOL.TabStop = false;
            this.maximGroupBoxVOL.Tag = "DSM_VOL_CTRL";
            this.maximGroupBoxVOL.Text = "AMP A Digital Volume";
            // 
            // adiCheckBoxMUTEA
            // 
            this.adiCheckBoxMUTEA.AutoSize = true;
            this.adiCheckBoxMUTEA.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.adiCheckBoxMUTEA.Location = new System.Drawing.Point(991, 0);
            this.adiCheckBoxMUTEA.Margin = new System.Windows.Forms.Padding(6);
            this.adiCheckBoxMUTEA.Name = "adiCheckBoxMUTEA";
            this.adiCheckBoxMUTEA.Size = new System.Drawing.Size(136, 26);
            this.adiCheckBoxMUTEA.TabIndex = 46;
            this.adiCheckBoxMUTEA.Tag = "";
            this.adiCheckBoxMUTEA.Text = "MUTE AMP A";
            this.adiCheckBoxMUTEA.UseVisualStyleBackColor = true;
            // 
            // labelVolume
            // 
            this.labelVolume.AutoSize = true;
            this.labelVolume.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.labelVolume.Location = new System.Drawing.Point(552, 104);
            this.labelVolume.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelVolume.Name = "labelVolume";
            this.labelVolume.Size = new System.Drawing.Size(41, 24);
            this.labelVolume.TabIndex = 21;
            this.labelVolume.Text = "0dB";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(1069, 92);
            this.label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 24);
            this.label7.TabIndex = 20;
            this.label7.Text = "0dB";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 92);
            this.label6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 24);
            this.label6.TabIndex = 19;
            this.label6.Text = "-90dB";
            // 
            // maximHTrackBarDVOL
            // 
            this.maximHTrackBarDVOL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.maximHTrackBarDVOL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.maximHTrackBarDVOL.LargeChange = 0;
            this.maximHTrackBarDVOL.Location = new System.Drawing.Point(21, 41);
            this.maximHTrackBarDVOL.Margin = new System.Windows.Forms.Padding(5);
            this.maximHTrackBarDVOL.Maximum = 180;
            this.maximHTrackBarDVOL.Name = "maximHTrackBarDVOL";
            this.maximHTrackBarDVOL.Size = new System.Drawing.Size(1103, 30);
            this.maximHTrackBarDVOL.SmallChange = 1;
            this.maximHTrackBarDVOL.TabIndex = 18;
            this.maximHTrackBarDVOL.Tag = "AMPA_SPK_VOL";
            this.maximHTrackBarDVOL.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.maximHTrackBarDVOL.ValuesMirror = true;
            // 
            // maximComboBoxRMPRATE
            // 
            this.maximComboBoxRMPRATE.BackColor = System.Drawing.Color.White;
            this.maximComboBoxRMPRATE.DropDownHeight = 200;
            this.maximComboBoxRMPRATE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxRMPRATE.DropDownWidth = 232;
            this.maximComboBoxRMPRATE.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximComboBoxRMPRATE.Location = new System.Drawing.Point(25, 68);
            this.maximComboBoxRMPRATE.Margin = new System.Windows.Forms.Padding(6);
            this.maximComboBoxRMPRATE.Name = "maximComboBoxRMPRATE";
            this.maximComboBoxRMPRATE.Size = new System.Drawing.Size(232, 41);
            this.maximComboBoxRMPRATE.TabIndex = 42;
            this.maximComboBoxRMPRATE.Tag = "AMPA_SPK_VOL_RMP_RATE";
            this.maximComboBoxRMPRATE.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxRMPRATE.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // maximGroupBoxRMPRATE
            // 
            this.maximGroupBoxRMPRATE.BackColor = System.Drawing.Color.White;
            this.maximGroupBoxRMPRATE.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxRMPRATE.Controls.Add(this.maximComboBoxRMPRATE);
            this.maximGroupBoxRMPRATE.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximGroupBoxRMPRATE.Location = new System.Drawing.Point(597, 175);
            this.maximGroupBoxRMPRATE.Margin = new System.Windows.Forms.Padding(5);
            this.maximGroupBoxRMPRATE.Name = "maximGroupBoxRMPRATE";
            this.maximGroupBoxRMPRATE.Padding = new System.Windows.Forms.Padding(5);
            this.maximGroupBoxRMPRATE.Size = new System.Drawing.Size(288, 144);
            this.maximGroupBoxRMPRATE.TabIndex = 41;
            this.maximGroupBoxRMPRATE.TabStop = false;
            this.maximGroupBoxRMPRATE.Text = "AMP A Ramp Rate";
            // 
            // maximGroupBox1
            // 
            this.maximGroupBox1.BackColor = System.Drawing.Color.White;
            this.maximGroupBox1.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBox1.Controls.Add(this.maximRadioButton1);
            this.maximGroupBox1.Controls.Add(this.maximRadioButton2);
            this.maximGroupBox1.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximGroupBox1.Location = new System.Drawing.Point(18, 518);
            this.maximGroupBox1.Margin = new System.Windows.Forms.Padding(5);
            this.maximGroupBox1.Name = "maximGroupBox1";
            this.maximGroupBox1.Padding = new System.Windows.Forms.Padding(5);
            this.maximGroupBox1.Size = new System.Drawing.Size(257, 144);
            this.maximGroupBox1.TabIndex = 44;
            this.maximGroupBox1.TabStop = false;
            this.maximGroupBox1.Text = "AMP B Ramping Up";
            // 
            // maximRadioButton1
            // 
            this.maximRadioButton1.AutoSize = true;
            this.maximRadioButton1.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximRadioButton1.Location = new System.Drawing.Point(20, 96);
            this.maximRadioButton1.Margin = new System.Windows.Forms.Padding(5);
            this.maximRadioButton1.Name = "maximRadioButton1";
            this.maximRadioButton1.Size = new System.Drawing.Size(97, 26);
            this.maximRadioButton1.TabIndex = 1;
            this.maximRadioButton1.TabStop = true;
            this.maximRadioButton1.Tag = "AMPB_SPK_VOL_RMPUP_BYPASS";
            this.maximRadioButton1.Text = "Disabled";
            this.maximRadioButton1.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton2
            // 
            this.maximRadioButton2.AutoSize = true;
            this.maximRadioButton2.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximRadioButton2.Location = new System.Drawing.Point(20, 47);
            this.maximRadioButton2.Margin = new System.Windows.Forms.Padding(5);
            this.maximRadioButton2.Name = "maximRadioButton2";
            this.maximRadioButton2.Size = new System.Drawing.Size(93, 26);
            this.maximRadioButton2.TabIndex = 0;
            this.maximRadioButton2.TabStop = true;
            this.maximRadioButton2.Tag = "AMPB_SPK_VOL_RMPUP_BYPASS";
            this.maximRadioButton2.Text = "Enabled";
            this.maximRadioButton2.UseVisualStyleBackColor = true;
            // 
            // maximGroupBox2
            // 
            this.maximGroupBox2.BackColor = System.Drawing.Color.White;
            this.maximGroupBox2.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBox2.Controls.Add(this.maximRadioButton3);
            this.maximGroupBox2.Controls.Add(this.maximRadioButton4);
            this.maximGroupBox2.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximGroupBox2.Location = new System.Drawing.Point(284, 518);
            this.maximGroupBox2.Margin = new System.Windows.Forms.Padding(5);
            this.maximGroupBox2.Name = "maximGroupBox2";
            this.maximGroupBox2.Padding = new System.Windows.Forms.Padding(5);
            this.maximGroupBox2.Size = new System.Drawing.Size(288, 144);
            this.maximGroupBox2.TabIndex = 43;
            this.maximGroupBox2.TabStop = false;
            this.maximGroupBox2.Text = "AMP B Ramping Down";
            // 
            // maximRadioButton3
            // 
            this.maximRadioButton3.AutoSize = true;
            this.maximRadioButton3.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximRadioButton3.Location = new System.Drawing.Point(20, 96);
            this.maximRadioButton3.Margin = new System.Windows.Forms.Padding(5);
            this.maximRadioButton3.Name = "maximRadioButton3";
            this.maximRadioButton3.Size = new System.Drawing.Size(97, 26);
            this.maximRadioButton3.TabIndex = 1;
            this.maximRadioButton3.TabStop = true;
            this.maximRadioButton3.Tag = "AMPB_SPK_VOL_RMPDN_BYPASS";
            this.maximRadioButton3.Text = "Disabled";
            this.maximRadioButton3.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton4
            // 
            this.maximRadioButton4.AutoSize = true;
            this.maximRadioButton4.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximRadioButton4.Location = new System.Drawing.Point(20, 47);
            this.maximRadioButton4.Margin = new System.Windows.Forms.Padding(5);
            this.maximRadioButton4.Name = "maximRadioButton4";
            this.maximRadioButton4.Size = new System.Drawing.Size(93, 26);
            this.maximRadioButton4.TabIndex = 0;
            this.maximRadioButton4.TabStop = true;
            this.maximRadioButton4.Tag = "AMPB_SPK_VOL_RMPDN_BYPASS";
            this.maximRadioButton4.Text = "Enabled";
            this.maximRadioButton4.UseVisualStyleBackColor = true;
            // 
            // maximGroupBox3
            // 
            this.maximGroupBox3.BackColor = System.Drawing.Color.White;
            this.maximGroupBox3.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBox3.Controls.Add(this.adiCheckBoxMUTEB);
            this.maximGroupBox3.Controls.Add(this.labelVolumeB);
            this.maximGroupBox3.Controls.Add(this.label2);
            this.maximGroupBox3.Controls.Add(this.label3);
            this.maximGroupBox3.Controls.Add(this.maximHTrackBarDVOLB);
            this.maximGroupBox3.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximGroupBox3.Location = new System.Drawing.Point(18, 364);
            this.maximGroupBox3.Margin = new System.Windows.Forms.Padding(5);
            this.maximGroupBox3.Name = "maximGroupBox3";
            this.maximGroupBox3.Padding = new System.Windows.Forms.Padding(5);
            this.maximGroupBox3.Size = new System.Drawing.Size(1138, 144);
            this.maximGroupBox3.TabIndex = 42;
            this.maximGroupBox3.TabStop = false;
            this.maximGroupBox3.Tag = "DSM_VOL_CTRL";
            this.maximGroupBox3.Text = "AMP B Digital Volume";
            // 
            // adiCheckBoxMUTEB
            // 
            this.adiCheckBoxMUTEB.AutoSize = true;
            this.adiCheckBoxMUTEB.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.adiCheckBoxMUTEB.Location = new System.Drawing.Point(991, 0);
            this.adiCheckBoxMUTEB.Margin = new System.Windows.Forms.Padding(6);
            this.adiCheckBoxMUTEB.Name = "adiCheckBoxMUTEB";
            this.adiCheckBoxMUTEB.Size = new System.Drawing.Size(136, 26);
            this.adiCheckBoxMUTEB.TabIndex = 47;
            this.adiCheckBoxMUTEB.Tag = "";
            this.adiCheckBoxMUTEB.Text = "MUTE AMP B";
            this.adiCheckBoxMUTEB.UseVisualStyleBackColor = true;
            // 
            // labelVolumeB
            // 
            this.labelVolumeB.AutoSize = true;
            this.labelVolumeB.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.labelVolumeB.Location = new System.Drawing.Point(552, 104);
            this.labelVolumeB.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelVolumeB.Name = "labelVolumeB";
            this.labelVolumeB.Size = new System.Drawing.Size(41, 24);
            this.labelVolumeB.TabIndex = 21;
            this.labelVolumeB.Text = "0dB";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1069, 92);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 24);
            this.label2.TabIndex = 20;
            this.label2.Text = "0dB";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 92);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 24);
            this.label3.TabIndex = 19;
            this.label3.Text = "-90dB";
            // 
            // maximHTrackBarDVOLB
            // 
            this.maximHTrackBarDVOLB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.maximHTrackBarDVOLB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.maximHTrackBarDVOLB.LargeChange = 0;
            this.maximHTrackBarDVOLB.Location = new System.Drawing.Point(21, 41);
            this.maximHTrackBarDVOLB.Margin = new System.Windows.Forms.Padding(5);
            this.maximHTrackBarDVOLB.Maximum = 180;
            this.maximHTrackBarDVOLB.Name = "maximHTrackBarDVOLB";
            this.maximHTrackBarDVOLB.Size = new System.Drawing.Size(1103, 30);
            this.maximHTrackBarDVOLB.SmallChange = 1;
            this.maximHTrackBarDVOLB.TabIndex = 18;
            this.maximHTrackBarDVOLB.Tag = "AMPB_SPK_VOL";
            this.maximHTrackBarDVOLB.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.maximHTrackBarDVOLB.ValuesMirror = true;
            // 
            // maximGroupBox4
            // 
            this.maximGroupBox4.BackColor = System.Drawing.Color.White;
            this.maximGroupBox4.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBox4.Controls.Add(this.maximComboBoxRMPRATEB);
            this.maximGroupBox4.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximGroupBox4.Location = new System.Drawing.Point(597, 518);
            this.maximGroupBox4.Margin = new System.Windows.Forms.Padding(5);
            this.maximGroupBox4.Name = "maximGroupBox4";
            this.maximGroupBox4.Padding = new System.Windows.Forms.Padding(5);
            this.maximGroupBox4.Size = new System.Drawing.Size(288, 144);
            this.maximGroupBox4.TabIndex = 45;
            this.maximGroupBox4.TabStop = false;
            this.maximGroupBox4.Text = "AMP B Ramp Rate";
            // 
            // maximComboBoxRMPRATEB
            // 
            this.maximComboBoxRMPRATEB.BackColor = System.Drawing.Color.White;
            this.maximComboBoxRMPRATEB.DropDownHeight = 200;
            this.maximComboBoxRMPRATEB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maximComboBoxRMPRATEB.DropDownWidth = 232;
            this.maximComboBoxRMPRATEB.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximComboBoxRMPRATEB.Location = new System.Drawing.Point(25, 68);
            this.maximComboBoxRMPRATEB.Margin = new System.Windows.Forms.Padding(6);
            this.maximComboBoxRMPRATEB.Name = "maximComboBoxRMPRATEB";
            this.maximComboBoxRMPRATEB.Size = new System.Drawing.Size(232, 41);
            this.maximComboBoxRMPRATEB.TabIndex = 42;
            this.maximComboBoxRMPRATEB.Tag = "AMPB_SPK_VOL_RMP_RATE";
            this.maximComboBoxRMPRATEB.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maximComboBoxRMPRATEB.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // adiButtonAVOLUPD
            // 
            this.adiButtonAVOLUPD.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.adiButtonAVOLUPD.Location = new System.Drawing.Point(896, 202);
            this.adiButtonAVOLUPD.Margin = new System.Windows.Forms.Padding(6);
            this.adiButtonAVOLUPD.Name = "adiButtonAVOLUPD";
            this.adiButtonAVOLUPD.Size = new System.Drawing.Size(255, 46);
            this.adiButtonAVOLUPD.TabIndex = 46;
            this.adiButtonAVOLUPD.Tag = "AMPA_VOL_UPDATE";
            this.adiButtonAVOLUPD.Text = "Update AMP A Volume";
            this.adiButtonAVOLUPD.UseVisualStyleBackColor = true;
            this.adiButtonAVOLUPD.Click += new System.EventHandler(this.adiButtonUPD_Click);
            // 
            // adiButtonBVOLUPD
            // 
            this.adiButtonBVOLUPD.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.adiButtonBVOLUPD.Location = new System.Drawing.Point(896, 545);
            this.adiButtonBVOLUPD.Margin = new System.Windows.Forms.Padding(6);
            this.adiButtonBVOLUPD.Name = "adiButtonBVOLUPD";
            this.adiButtonBVOLUPD.Size = new System.Drawing.Size(255, 46);
            this.adiButtonBVOLUPD.TabIndex = 47;
            this.adiButtonBVOLUPD.Tag = "AMPB_VOL_UPDATE";
            this.adiButtonBVOLUPD.Text = "Update AMP B Volume";
            this.adiButtonBVOLUPD.UseVisualStyleBackColor = true;
            this.adiButtonBVOLUPD.Click += new System.EventHandler(this.adiButtonUPD_Click);
            // 
            // VOLForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1173, 714);
            this.Controls.Add(this.adiButtonBVOLUPD);
            this.Controls.Add(this.adiButtonAVOLUPD);
            this.Controls.Add(this.maximGroupBox1);
            this.Controls.Add(this.maximGroupBox2);
            this.Controls.Add(this.maximGroupBox3);
            this.Controls.Add(this.maximGroupBox4);
            this.Controls.Add(this.maximGroupBoxRAMPUP);
            this.Controls.Add(this.maximGroupBoxRAMPDOWN);
            this.Controls.Add(this.maximGroupBoxVOL);
            this.Controls.Add(this.maximGroupBoxRMPRATE);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "VOLForm";
            this.Text = "Volume";
            this.maximGroupBoxRAMPUP.ResumeLayout(false);
            this.maximGroupBoxRAMPUP.PerformLayout();
            this.maximGroupBoxRAMPDOWN.ResumeLayout(false);
            this.maximGroupBoxRAMPDOWN.PerformLayout();
            this.maximGroupBoxVOL.ResumeLayout(false);
            this.maximGroupBoxVOL.PerformLayout();
            this.maximGroupBoxRMPRATE.ResumeLayout(false);
            this.maximGroupBox1.ResumeLayout(false);
            this.maximGroupBox1.PerformLayout();
            this.maximGroupBox2.ResumeLayout(false);
            this.maximGroupBox2.PerformLayout();
            this.maximGroupBox3.ResumeLayout(false);
            this.maximGroupBox3.PerformLayout();
            this.maximGroupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private LookAndFeel.ADIGroupBox maximGroupBoxRAMPUP;
        private LookAndFeel.ADIRadioButton maximRadioButtonVRUP1;
        private LookAndFeel.ADIRadioButton maximRadioButtonVRUP0;
        private LookAndFeel.ADIGroupBox maximGroupBoxRAMPDOWN;
        private LookAndFeel.ADIRadioButton maximRadioButtonVDN1;
        private LookAndFeel.ADIRadioButton maximRadioButtonVDN0;
        private LookAndFeel.ADIGroupBox maximGroupBoxVOL;
        public System.Windows.Forms.Label labelVolume;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private LookAndFeel.ADIHTrackBar maximHTrackBarDVOL;
        private LookAndFeel.ADIComboBox maximComboBoxRMPRATE;
        private LookAndFeel.ADIGroupBox maximGroupBoxRMPRATE;
        private LookAndFeel.ADIGroupBox maximGroupBox1;
        private LookAndFeel.ADIRadioButton maximRadioButton1;
        private LookAndFeel.ADIRadioButton maximRadioButton2;
        private LookAndFeel.ADIGroupBox maximGroupBox2;
        private LookAndFeel.ADIRadioButton maximRadioButton3;
        private LookAndFeel.ADIRadioButton maximRadioButton4;
        private LookAndFeel.ADIGroupBox maximGroupBox3;
        public System.Windows.Forms.Label labelVolumeB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private LookAndFeel.ADIHTrackBar maximHTrackBarDVOLB;
        private LookAndFeel.ADIGroupBox maximGroupBox4;
        private LookAndFeel.ADIComboBox maximComboBoxRMPRATEB;
        public LookAndFeel.ADICheckBox adiCheckBoxMUTEA;
        public LookAndFeel.ADICheckBox adiCheckBoxMUTEB;
        private LookAndFeel.ADIButton adiButtonAVOLUPD;
        private LookAndFeel.ADIButton adiButtonBVOLUPD;
    }
}
