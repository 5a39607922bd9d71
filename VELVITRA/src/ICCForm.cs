/*
 * Lays out a Windows Forms panel for inter-chip communication settings: a TX enable toggle, a link
 * enable, a 16-entry TX destination list, sixteen RX channel enables, and three pairs of radio
 * buttons. Every input control carries a Tag holding a field name such as ICC_TX_DEST, while the
 * label and group boxes carry none. The constructor builds the controls first and only then hands
 * the form to the BlockForm base methods.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVITRA
{
    public class ICCForm : EVKitGUILibrary.BlockForm
    {

        private System.ComponentModel.IContainer components;

        #region control variables

        /// <summary>
        /// Holds the sixteen RX checkboxes in two columns: CH0 to CH7 at x 24 and CH8 to CH15 at x
        /// 145.
        /// </summary>
        private LookAndFeel.ADIGroupBox welrevexGroupBoxRx;
        /// <summary>
        /// Field numbers do not match channels. The Tag and Text set in InitializeComponent decide
        /// the channel: welrevexCheckBox0 is CH6, welrevexCheckBox1 is CH0, and welrevexCheckBox8
        /// is CH15.
        /// </summary>
        private LookAndFeel.ADICheckBox welrevexCheckBox0;
        private LookAndFeel.ADICheckBox welrevexCheckBox15;
        private LookAndFeel.ADICheckBox welrevexCheckBox14;
        private LookAndFeel.ADICheckBox welrevexCheckBox13;
        private LookAndFeel.ADICheckBox welrevexCheckBox12;
        private LookAndFeel.ADICheckBox welrevexCheckBox11;
        private LookAndFeel.ADICheckBox welrevexCheckBox10;
        private LookAndFeel.ADICheckBox welrevexCheckBox9;
        private LookAndFeel.ADICheckBox welrevexCheckBox8;
        private LookAndFeel.ADICheckBox welrevexCheckBox7;
        private LookAndFeel.ADICheckBox welrevexCheckBox6;
        private LookAndFeel.ADICheckBox welrevexCheckBox5;
        private LookAndFeel.ADICheckBox welrevexCheckBox4;
        private LookAndFeel.ADICheckBox welrevexCheckBox3;
        private LookAndFeel.ADICheckBox welrevexCheckBox2;
        private LookAndFeel.ADICheckBox welrevexCheckBox1;
        /// <summary>
        /// This is the only public control on the form, and its Tag is ICC_TX_EN.
        /// </summary>
        public LookAndFeel.ADIToggleButton welrevexToggleButtonEN;
        private System.Windows.Forms.Label labelTXDEST;
        /// <summary>
        /// Despite its name, this combo picks the TX destination (Tag ICC_TX_DEST), and item index
        /// N reads "Channel N". DropDownList style blocks typed text.
        /// </summary>
        private LookAndFeel.ADIComboBox welrevexComboBoxCH0;
        private LookAndFeel.ADICheckBox welrevexCheckBoxLINKEN;
        private LookAndFeel.ADIGroupBox welrevexGroupBoxDATASEL;
        /// <summary>
        /// Both DATASEL buttons share the Tag ICC_DATA_SEL and sit in one group box, so checking
        /// one clears the other.
        /// </summary>
        private LookAndFeel.ADIRadioButton welrevexRadioButtonDATASEL1;
        private LookAndFeel.ADIRadioButton welrevexRadioButtonDATASEL0;
        /// <summary>
        /// The INTERLV pair shares the Tag ICC_INTERLEAVE_MODE; index 0 is "Data Select" and index
        /// 1 is "Interleave".
        /// </summary>
        private LookAndFeel.ADIRadioButton welrevexRadioButtonINTERLV0;
        private LookAndFeel.ADIRadioButton welrevexRadioButtonINTERLV1;
        private LookAndFeel.ADIGroupBox welrevexGroupBoxINTERLV;
        private LookAndFeel.ADIGroupBox welrevexGroupBoxEXTRA;
        /// <summary>
        /// ICC0 ("ICC to 0") and ICC1 ("ICC Hi-Z") share the Tag ICC_TX_EXTRA_HIZ.
        /// </summary>
        private LookAndFeel.ADIRadioButton welrevexRadioButtonICC1;
        private LookAndFeel.ADIRadioButton welrevexRadioButtonICC0;
        #endregion

        public ICCForm()
        {
            InitializeComponent();

            // These calls come after InitializeComponent, so every control and its Tag already
            // exist when the base methods run.
            base.parseFormForControls();
            base.RegisterControlEvents();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check keeps Dispose from throwing when no container was created.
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
            this.welrevexRadioButtonICC0 = new LookAndFeel.ADIRadioButton();
            this.welrevexRadioButtonICC1 = new LookAndFeel.ADIRadioButton();
            this.welrevexGroupBoxRx = new LookAndFeel.ADIGroupBox();
            this.welrevexCheckBox0 = new LookAndFeel.ADICheckBox();
            this.welrevexCheckBox15 = new LookAndFeel.ADICheckBox();
            this.welrevexCheckBox14 = new LookAndFeel.ADICheckBox();
            this.welrevexCheckBox13 = new LookAndFeel.ADICheckBox();
            this.welrevexCheckBox12 = new LookAndFeel.ADICheckBox();
            this.welrevexCheckBox11 = new LookAndFeel.ADICheckBox();
            this.welrevexCheckBox10 = new LookAndFeel.ADICheckBox();
            this.welrevexCheckBox9 = new LookAndFeel.ADICheckBox();
            this.welrevexCheckBox8 = new LookAndFeel.ADICheckBox();
            this.welrevexCheckBox7 = new LookAndFeel.ADICheckBox();
            this.welrevexCheckBox6 = new LookAndFeel.ADICheckBox();
            this.welrevexCheckBox5 = new LookAndFeel.ADICheckBox();
            this.welrevexCheckBox4 = new LookAndFeel.ADICheckBox();
            this.welrevexCheckBox3 = new LookAndFeel.ADICheckBox();
            this.welrevexCheckBox2 = new LookAndFeel.ADICheckBox();
            this.welrevexCheckBox1 = new LookAndFeel.ADICheckBox();
            this.welrevexToggleButtonEN = new LookAndFeel.ADIToggleButton();
            this.labelTXDEST = new System.Windows.Forms.Label();
            this.welrevexComboBoxCH0 = new LookAndFeel.ADIComboBox();
            this.welrevexCheckBoxLINKEN = new LookAndFeel.ADICheckBox();
            this.welrevexGroupBoxDATASEL = new LookAndFeel.ADIGroupBox();
            this.welrevexRadioButtonDATASEL1 = new LookAndFeel.ADIRadioButton();
            this.welrevexRadioButtonDATASEL0 = new LookAndFeel.ADIRadioButton();
            this.welrevexRadioButtonINTERLV0 = new LookAndFeel.ADIRadioButton();
            this.welrevexRadioButtonINTERLV1 = new LookAndFeel.ADIRadioButton();
            this.welrevexGroupBoxINTERLV = new LookAndFeel.ADIGroupBox();
            this.welrevexGroupBoxEXTRA = new LookAndFeel.ADIGroupBox();
            this.welrevexGroupBoxRx.SuspendLayout();
            this.welrevexGroupBoxDATASEL.SuspendLayout();
            this.welrevexGroupBoxINTERLV.SuspendLayout();
            this.welrevexGroupBoxEXTRA.SuspendLayout();
            this.SuspendLayout();
            // 
            // welrevexRadioButtonICC0
            // 
            this.welrevexRadioButtonICC0.AutoSize = true;
            this.welrevexRadioButtonICC0.Location = new System.Drawing.Point(26, 57);
            this.welrevexRadioButtonICC0.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexRadioButtonICC0.Name = "welrevexRadioButtonICC0";
            this.welrevexRadioButtonICC0.Size = new System.Drawing.Size(121, 30);
            this.welrevexRadioButtonICC0.TabIndex = 0;
            this.welrevexRadioButtonICC0.TabStop = true;
            this.welrevexRadioButtonICC0.Tag = "ICC_TX_EXTRA_HIZ";
            this.welrevexRadioButtonICC0.Text = "ICC to 0";
            this.welrevexRadioButtonICC0.UseVisualStyleBackColor = true;
            // 
            // welrevexRadioButtonICC1
            // 
            this.welrevexRadioButtonICC1.AutoSize = true;
            this.welrevexRadioButtonICC1.Location = new System.Drawing.Point(26, 98);
            this.welrevexRadioButtonICC1.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexRadioButtonICC1.Name = "welrevexRadioButtonICC1";
            this.welrevexRadioButtonICC1.Size = new System.Drawing.Size(127, 30);
            this.welrevexRadioButtonICC1.TabIndex = 1;
            this.welrevexRadioButtonICC1.TabStop = true;
            this.welrevexRadioButtonICC1.Tag = "ICC_TX_EXTRA_HIZ";
            this.welrevexRadioButtonICC1.Text = "ICC Hi-Z";
            this.welrevexRadioButtonICC1.UseVisualStyleBackColor = true;
            // 
            // welrevexGroupBoxRx
            // 
            this.welrevexGroupBoxRx.BackgroundColor = System.Drawing.Color.White;
            this.welrevexGroupBoxRx.Controls.Add(this.welrevexCheckBox0);
            this.welrevexGroupBoxRx.Controls.Add(this.welrevexCheckBox15);
            this.welrevexGroupBoxRx.Controls.Add(this.welrevexCheckBox14);
            this.welrevexGroupBoxRx.Controls.Add(this.welrevexCheckBox13);
            this.welrevexGroupBoxRx.Controls.Add(this.welrevexCheckBox12);
            this.welrevexGroupBoxRx.Controls.Add(this.welrevexCheckBox11);
            this.welrevexGroupBoxRx.Controls.Add(this.welrevexCheckBox10);
            this.welrevexGroupBoxRx.Controls.Add(this.welrevexCheckBox9);
            this.welrevexGroupBoxRx.Controls.Add(this.welrevexCheckBox8);
            this.welrevexGroupBoxRx.Controls.Add(this.welrevexCheckBox7);
            this.welrevexGroupBoxRx.Controls.Add(this.welrevexCheckBox6);
            this.welrevexGroupBoxRx.Controls.Add(this.welrevexCheckBox5);
            this.welrevexGroupBoxRx.Controls.Add(this.welrevexCheckBox4);
            this.welrevexGroupBoxRx.Controls.Add(this.welrevexCheckBox3);
            this.welrevexGroupBoxRx.Controls.Add(this.welrevexCheckBox2);
            this.welrevexGroupBoxRx.Controls.Add(this.welrevexCheckBox1);
            this.welrevexGroupBoxRx.Location = new System.Drawing.Point(26, 72);
            this.welrevexGroupBoxRx.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexGroupBoxRx.Name = "welrevexGroupBoxRx";
            this.welrevexGroupBoxRx.Padding = new System.Windows.Forms.Padding(6);
            this.welrevexGroupBoxRx.Size = new System.Drawing.Size(270, 392);
            this.welrevexGroupBoxRx.TabIndex = 0;
            this.welrevexGroupBoxRx.TabStop = false;
            this.welrevexGroupBoxRx.Text = "RX Enables";
            // 
            // welrevexCheckBox0
            // 
            this.welrevexCheckBox0.AutoSize = true;
            this.welrevexCheckBox0.Location = new System.Drawing.Point(24, 298);
            this.welrevexCheckBox0.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexCheckBox0.Name = "welrevexCheckBox0";
            this.welrevexCheckBox0.Size = new System.Drawing.Size(85, 30);
            this.welrevexCheckBox0.TabIndex = 15;
            this.welrevexCheckBox0.Tag = "ICC_RX_CH6_EN";
            this.welrevexCheckBox0.Text = "CH6";
            this.welrevexCheckBox0.UseVisualStyleBackColor = true;
            // 
            // welrevexCheckBox15
            // 
            this.welrevexCheckBox15.AutoSize = true;
            this.welrevexCheckBox15.Location = new System.Drawing.Point(145, 298);
            this.welrevexCheckBox15.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexCheckBox15.Name = "welrevexCheckBox15";
            this.welrevexCheckBox15.Size = new System.Drawing.Size(98, 30);
            this.welrevexCheckBox15.TabIndex = 14;
            this.welrevexCheckBox15.Tag = "ICC_RX_CH14_EN";
            this.welrevexCheckBox15.Text = "CH14";
            this.welrevexCheckBox15.UseVisualStyleBackColor = true;
            // 
            // welrevexCheckBox14
            // 
            this.welrevexCheckBox14.AutoSize = true;
            this.welrevexCheckBox14.Location = new System.Drawing.Point(145, 258);
            this.welrevexCheckBox14.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexCheckBox14.Name = "welrevexCheckBox14";
            this.welrevexCheckBox14.Size = new System.Drawing.Size(98, 30);
            this.welrevexCheckBox14.TabIndex = 13;
            this.welrevexCheckBox14.Tag = "ICC_RX_CH13_EN";
            this.welrevexCheckBox14.Text = "CH13";
            this.welrevexCheckBox14.UseVisualStyleBackColor = true;
            // 
            // welrevexCheckBox13
            // 
            this.welrevexCheckBox13.AutoSize = true;
            this.welrevexCheckBox13.Location = new System.Drawing.Point(145, 219);
            this.welrevexCheckBox13.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexCheckBox13.Name = "welrevexCheckBox13";
            this.welrevexCheckBox13.Size = new System.Drawing.Size(98, 30);
            this.welrevexCheckBox13.TabIndex = 12;
            this.welrevexCheckBox13.Tag = "ICC_RX_CH12_EN";
            this.welrevexCheckBox13.Text = "CH12";
            this.welrevexCheckBox13.UseVisualStyleBackColor = true;
            // 
            // welrevexCheckBox12
            // 
            this.welrevexCheckBox12.AutoSize = true;
            this.welrevexCheckBox12.Location = new System.Drawing.Point(145, 177);
            this.welrevexCheckBox12.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexCheckBox12.Name = "welrevexCheckBox12";
            this.welrevexCheckBox12.Size = new System.Drawing.Size(96, 30);
            this.welrevexCheckBox12.TabIndex = 11;
            this.welrevexCheckBox12.Tag = "ICC_RX_CH11_EN";
            this.welrevexCheckBox12.Text = "CH11";
            this.welrevexCheckBox12.UseVisualStyleBackColor = true;
            // 
            // welrevexCheckBox11
            // 
            this.welrevexCheckBox11.AutoSize = true;
            this.welrevexCheckBox11.Location = new System.Drawing.Point(145, 138);
            this.welrevexCheckBox11.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexCheckBox11.Name = "welrevexCheckBox11";
            this.welrevexCheckBox11.Size = new System.Drawing.Size(98, 30);
            this.welrevexCheckBox11.TabIndex = 10;
            this.welrevexCheckBox11.Tag = "ICC_RX_CH10_EN";
            this.welrevexCheckBox11.Text = "CH10";
            this.welrevexCheckBox11.UseVisualStyleBackColor = true;
            // 
            // welrevexCheckBox10
            // 
            this.welrevexCheckBox10.AutoSize = true;
            this.welrevexCheckBox10.Location = new System.Drawing.Point(145, 98);
            this.welrevexCheckBox10.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexCheckBox10.Name = "welrevexCheckBox10";
            this.welrevexCheckBox10.Size = new System.Drawing.Size(85, 30);
            this.welrevexCheckBox10.TabIndex = 9;
            this.welrevexCheckBox10.Tag = "ICC_RX_CH9_EN";
            this.welrevexCheckBox10.Text = "CH9";
            this.welrevexCheckBox10.UseVisualStyleBackColor = true;
            // 
            // welrevexCheckBox9
            // 
            this.welrevexCheckBox9.AutoSize = true;
            this.welrevexCheckBox9.Location = new System.Drawing.Point(145, 58);
            this.welrevexCheckBox9.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexCheckBox9.Name = "welrevexCheckBox9";
            this.welrevexCheckBox9.Size = new System.Drawing.Size(85, 30);
            this.welrevexCheckBox9.TabIndex = 8;
            this.welrevexCheckBox9.Tag = "ICC_RX_CH8_EN";
            this.welrevexCheckBox9.Text = "CH8";
            this.welrevexCheckBox9.UseVisualStyleBackColor = true;
            // 
            // welrevexCheckBox8
            // 
            this.welrevexCheckBox8.AutoSize = true;
            this.welrevexCheckBox8.Location = new System.Drawing.Point(145, 338);
            this.welrevexCheckBox8.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexCheckBox8.Name = "welrevexCheckBox8";
            this.welrevexCheckBox8.Size = new System.Drawing.Size(98, 30);
            this.welrevexCheckBox8.TabIndex = 7;
            this.welrevexCheckBox8.Tag = "ICC_RX_CH15_EN";
            this.welrevexCheckBox8.Text = "CH15";
            this.welrevexCheckBox8.UseVisualStyleBackColor = true;
            // 
            // welrevexCheckBox7
            // 
            this.welrevexCheckBox7.AutoSize = true;
            this.welrevexCheckBox7.Location = new System.Drawing.Point(24, 338);
            this.welrevexCheckBox7.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexCheckBox7.Name = "welrevexCheckBox7";
            this.welrevexCheckBox7.Size = new System.Drawing.Size(85, 30);
            this.welrevexCheckBox7.TabIndex = 6;
            this.welrevexCheckBox7.Tag = "ICC_RX_CH7_EN";
            this.welrevexCheckBox7.Text = "CH7";
            this.welrevexCheckBox7.UseVisualStyleBackColor = true;
            // 
            // welrevexCheckBox6
            // 
            this.welrevexCheckBox6.AutoSize = true;
            this.welrevexCheckBox6.Location = new System.Drawing.Point(24, 258);
            this.welrevexCheckBox6.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexCheckBox6.Name = "welrevexCheckBox6";
            this.welrevexCheckBox6.Size = new System.Drawing.Size(85, 30);
            this.welrevexCheckBox6.TabIndex = 5;
            this.welrevexCheckBox6.Tag = "ICC_RX_CH5_EN";
            this.welrevexCheckBox6.Text = "CH5";
            this.welrevexCheckBox6.UseVisualStyleBackColor = true;
            // 
            // welrevexCheckBox5
            // 
            this.welrevexCheckBox5.AutoSize = true;
            this.welrevexCheckBox5.Location = new System.Drawing.Point(24, 219);
            this.welrevexCheckBox5.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexCheckBox5.Name = "welrevexCheckBox5";
            this.welrevexCheckBox5.Size = new System.Drawing.Size(85, 30);
            this.welrevexCheckBox5.TabIndex = 4;
            this.welrevexCheckBox5.Tag = "ICC_RX_CH4_EN";
            this.welrevexCheckBox5.Text = "CH4";
            this.welrevexCheckBox5.UseVisualStyleBackColor = true;
            // 
            // welrevexCheckBox4
            // 
            this.welrevexCheckBox4.AutoSize = true;
            this.welrevexCheckBox4.Location = new System.Drawing.Point(24, 177);
            this.welrevexCheckBox4.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexCheckBox4.Name = "welrevexCheckBox4";
            this.welrevexCheckBox4.Size = new System.Drawing.Size(85, 30);
            this.welrevexCheckBox4.TabIndex = 3;
            this.welrevexCheckBox4.Tag = "ICC_RX_CH3_EN";
            this.welrevexCheckBox4.Text = "CH3";
            this.welrevexCheckBox4.UseVisualStyleBackColor = true;
            // 
            // welrevexCheckBox3
            // 
            this.welrevexCheckBox3.AutoSize = true;
            this.welrevexCheckBox3.Location = new System.Drawing.Point(24, 138);
            this.welrevexCheckBox3.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexCheckBox3.Name = "welrevexCheckBox3";
            this.welrevexCheckBox3.Size = new System.Drawing.Size(85, 30);
            this.welrevexCheckBox3.TabIndex = 2;
            this.welrevexCheckBox3.Tag = "ICC_RX_CH2_EN";
            this.welrevexCheckBox3.Text = "CH2";
            this.welrevexCheckBox3.UseVisualStyleBackColor = true;
            // 
            // welrevexCheckBox2
            // 
            this.welrevexCheckBox2.AutoSize = true;
            this.welrevexCheckBox2.Location = new System.Drawing.Point(24, 98);
            this.welrevexCheckBox2.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexCheckBox2.Name = "welrevexCheckBox2";
            this.welrevexCheckBox2.Size = new System.Drawing.Size(85, 30);
            this.welrevexCheckBox2.TabIndex = 1;
            this.welrevexCheckBox2.Tag = "ICC_RX_CH1_EN";
            this.welrevexCheckBox2.Text = "CH1";
            this.welrevexCheckBox2.UseVisualStyleBackColor = true;
            // 
            // welrevexCheckBox1
            // 
            this.welrevexCheckBox1.AutoSize = true;
            this.welrevexCheckBox1.Location = new System.Drawing.Point(24, 58);
            this.welrevexCheckBox1.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexCheckBox1.Name = "welrevexCheckBox1";
            this.welrevexCheckBox1.Size = new System.Drawing.Size(85, 30);
            this.welrevexCheckBox1.TabIndex = 0;
            this.welrevexCheckBox1.Tag = "ICC_RX_CH0_EN";
            this.welrevexCheckBox1.Text = "CH0";
            this.welrevexCheckBox1.UseVisualStyleBackColor = true;
            // 
            // welrevexToggleButtonEN
            // 
            this.welrevexToggleButtonEN.AutoSize = true;
            this.welrevexToggleButtonEN.Location = new System.Drawing.Point(21, 17);
            this.welrevexToggleButtonEN.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexToggleButtonEN.Name = "welrevexToggleButtonEN";
            this.welrevexToggleButtonEN.Size = new System.Drawing.Size(111, 32);
            this.welrevexToggleButtonEN.TabIndex = 8;
            this.welrevexToggleButtonEN.Tag = "ICC_TX_EN";
            this.welrevexToggleButtonEN.Text = "Enable";
            this.welrevexToggleButtonEN.UseVisualStyleBackColor = true;
            // 
            // labelTXDEST
            // 
            this.labelTXDEST.AutoSize = true;
            this.labelTXDEST.Location = new System.Drawing.Point(328, 72);
            this.labelTXDEST.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelTXDEST.Name = "labelTXDEST";
            this.labelTXDEST.Size = new System.Drawing.Size(161, 26);
            this.labelTXDEST.TabIndex = 37;
            this.labelTXDEST.Text = "TX Destination";
            // 
            // welrevexComboBoxCH0
            // 
            this.welrevexComboBoxCH0.BackColor = System.Drawing.Color.White;
            this.welrevexComboBoxCH0.DropDownHeight = 200;
            this.welrevexComboBoxCH0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.welrevexComboBoxCH0.DropDownWidth = 242;
            this.welrevexComboBoxCH0.Items.AddRange(new object[] {
            "Channel 0",
            "Channel 1",
            "Channel 2",
            "Channel 3",
            "Channel 4",
            "Channel 5",
            "Channel 6",
            "Channel 7",
            "Channel 8",
            "Channel 9",
            "Channel 10",
            "Channel 11",
            "Channel 12",
            "Channel 13",
            "Channel 14",
            "Channel 15"});
            this.welrevexComboBoxCH0.Location = new System.Drawing.Point(333, 107);
            this.welrevexComboBoxCH0.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexComboBoxCH0.Name = "welrevexComboBoxCH0";
            this.welrevexComboBoxCH0.Size = new System.Drawing.Size(242, 41);
            this.welrevexComboBoxCH0.TabIndex = 36;
            this.welrevexComboBoxCH0.Tag = "ICC_TX_DEST";
            this.welrevexComboBoxCH0.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.welrevexComboBoxCH0.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // welrevexCheckBoxLINKEN
            // 
            this.welrevexCheckBoxLINKEN.AutoSize = true;
            this.welrevexCheckBoxLINKEN.Location = new System.Drawing.Point(333, 17);
            this.welrevexCheckBoxLINKEN.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexCheckBoxLINKEN.Name = "welrevexCheckBoxLINKEN";
            this.welrevexCheckBoxLINKEN.Size = new System.Drawing.Size(154, 30);
            this.welrevexCheckBoxLINKEN.TabIndex = 38;
            this.welrevexCheckBoxLINKEN.Tag = "ICC_LINK_EN";
            this.welrevexCheckBoxLINKEN.Text = "Link Enable";
            this.welrevexCheckBoxLINKEN.UseVisualStyleBackColor = true;
            // 
            // welrevexGroupBoxDATASEL
            // 
            this.welrevexGroupBoxDATASEL.BackgroundColor = System.Drawing.Color.White;
            this.welrevexGroupBoxDATASEL.Controls.Add(this.welrevexRadioButtonDATASEL1);
            this.welrevexGroupBoxDATASEL.Controls.Add(this.welrevexRadioButtonDATASEL0);
            this.welrevexGroupBoxDATASEL.Location = new System.Drawing.Point(333, 329);
            this.welrevexGroupBoxDATASEL.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexGroupBoxDATASEL.Name = "welrevexGroupBoxDATASEL";
            this.welrevexGroupBoxDATASEL.Padding = new System.Windows.Forms.Padding(6);
            this.welrevexGroupBoxDATASEL.Size = new System.Drawing.Size(375, 184);
            this.welrevexGroupBoxDATASEL.TabIndex = 39;
            this.welrevexGroupBoxDATASEL.TabStop = false;
            this.welrevexGroupBoxDATASEL.Text = "Data Select (for 16bit Ch Sizes)";
            // 
            // welrevexRadioButtonDATASEL1
            // 
            this.welrevexRadioButtonDATASEL1.AutoSize = true;
            this.welrevexRadioButtonDATASEL1.Location = new System.Drawing.Point(24, 130);
            this.welrevexRadioButtonDATASEL1.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexRadioButtonDATASEL1.Name = "welrevexRadioButtonDATASEL1";
            this.welrevexRadioButtonDATASEL1.Size = new System.Drawing.Size(286, 30);
            this.welrevexRadioButtonDATASEL1.TabIndex = 1;
            this.welrevexRadioButtonDATASEL1.TabStop = true;
            this.welrevexRadioButtonDATASEL1.Tag = "ICC_DATA_SEL";
            this.welrevexRadioButtonDATASEL1.Text = "Thermal Foldback + BPE";
            this.welrevexRadioButtonDATASEL1.UseVisualStyleBackColor = true;
            // 
            // welrevexRadioButtonDATASEL0
            // 
            this.welrevexRadioButtonDATASEL0.AutoSize = true;
            this.welrevexRadioButtonDATASEL0.Location = new System.Drawing.Point(24, 70);
            this.welrevexRadioButtonDATASEL0.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexRadioButtonDATASEL0.Name = "welrevexRadioButtonDATASEL0";
            this.welrevexRadioButtonDATASEL0.Size = new System.Drawing.Size(155, 30);
            this.welrevexRadioButtonDATASEL0.TabIndex = 0;
            this.welrevexRadioButtonDATASEL0.TabStop = true;
            this.welrevexRadioButtonDATASEL0.Tag = "ICC_DATA_SEL";
            this.welrevexRadioButtonDATASEL0.Text = "DHT + BPE";
            this.welrevexRadioButtonDATASEL0.UseVisualStyleBackColor = true;
            // 
            // welrevexRadioButtonINTERLV0
            // 
            this.welrevexRadioButtonINTERLV0.AutoSize = true;
            this.welrevexRadioButtonINTERLV0.Location = new System.Drawing.Point(24, 70);
            this.welrevexRadioButtonINTERLV0.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexRadioButtonINTERLV0.Name = "welrevexRadioButtonINTERLV0";
            this.welrevexRadioButtonINTERLV0.Size = new System.Drawing.Size(155, 30);
            this.welrevexRadioButtonINTERLV0.TabIndex = 0;
            this.welrevexRadioButtonINTERLV0.TabStop = true;
            this.welrevexRadioButtonINTERLV0.Tag = "ICC_INTERLEAVE_MODE";
            this.welrevexRadioButtonINTERLV0.Text = "Data Select";
            this.welrevexRadioButtonINTERLV0.UseVisualStyleBackColor = true;
            // 
            // welrevexRadioButtonINTERLV1
            // 
            this.welrevexRadioButtonINTERLV1.AutoSize = true;
            this.welrevexRadioButtonINTERLV1.Location = new System.Drawing.Point(203, 70);
            this.welrevexRadioButtonINTERLV1.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexRadioButtonINTERLV1.Name = "welrevexRadioButtonINTERLV1";
            this.welrevexRadioButtonINTERLV1.Size = new System.Drawing.Size(136, 30);
            this.welrevexRadioButtonINTERLV1.TabIndex = 1;
            this.welrevexRadioButtonINTERLV1.TabStop = true;
            this.welrevexRadioButtonINTERLV1.Tag = "ICC_INTERLEAVE_MODE";
            this.welrevexRadioButtonINTERLV1.Text = "Interleave";
            this.welrevexRadioButtonINTERLV1.UseVisualStyleBackColor = true;
            // 
            // welrevexGroupBoxINTERLV
            // 
            this.welrevexGroupBoxINTERLV.BackgroundColor = System.Drawing.Color.White;
            this.welrevexGroupBoxINTERLV.Controls.Add(this.welrevexRadioButtonINTERLV1);
            this.welrevexGroupBoxINTERLV.Controls.Add(this.welrevexRadioButtonINTERLV0);
            this.welrevexGroupBoxINTERLV.Location = new System.Drawing.Point(333, 170);
            this.welrevexGroupBoxINTERLV.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexGroupBoxINTERLV.Name = "welrevexGroupBoxINTERLV";
            this.welrevexGroupBoxINTERLV.Padding = new System.Windows.Forms.Padding(6);
            this.welrevexGroupBoxINTERLV.Size = new System.Drawing.Size(375, 135);
            this.welrevexGroupBoxINTERLV.TabIndex = 40;
            this.welrevexGroupBoxINTERLV.TabStop = false;
            this.welrevexGroupBoxINTERLV.Text = "Data Format (for 16bit Ch Sizes)";
            // 
            // welrevexGroupBoxEXTRA
            // 
            this.welrevexGroupBoxEXTRA.BackgroundColor = System.Drawing.Color.White;
            this.welrevexGroupBoxEXTRA.Controls.Add(this.welrevexRadioButtonICC1);
            this.welrevexGroupBoxEXTRA.Controls.Add(this.welrevexRadioButtonICC0);
            this.welrevexGroupBoxEXTRA.Location = new System.Drawing.Point(26, 495);
            this.welrevexGroupBoxEXTRA.Margin = new System.Windows.Forms.Padding(6);
            this.welrevexGroupBoxEXTRA.Name = "welrevexGroupBoxEXTRA";
            this.welrevexGroupBoxEXTRA.Padding = new System.Windows.Forms.Padding(6);
            this.welrevexGroupBoxEXTRA.Size = new System.Drawing.Size(234, 147);
            this.welrevexGroupBoxEXTRA.TabIndex = 41;
            this.welrevexGroupBoxEXTRA.TabStop = false;
            this.welrevexGroupBoxEXTRA.Text = "BCLK Extra Cycles";
            // 
            // ICCForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(738, 671);
            this.Controls.Add(this.welrevexGroupBoxEXTRA);
            this.Controls.Add(this.welrevexGroupBoxINTERLV);
            this.Controls.Add(this.welrevexGroupBoxDATASEL);
            this.Controls.Add(this.welrevexCheckBoxLINKEN);
            this.Controls.Add(this.labelTXDEST);
            this.Controls.Add(this.welrevexComboBoxCH0);
            this.Controls.Add(this.welrevexToggleButtonEN);
            this.Controls.Add(this.welrevexGroupBoxRx);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "ICCForm";
            this.Text = "Inter Chip Communication (ICC)";
            this.welrevexGroupBoxRx.ResumeLayout(false);
            this.welrevexGroupBoxRx.PerformLayout();
            this.welrevexGroupBoxDATASEL.ResumeLayout(false);
            this.welrevexGroupBoxDATASEL.PerformLayout();
            this.welrevexGroupBoxINTERLV.ResumeLayout(false);
            this.welrevexGroupBoxINTERLV.PerformLayout();
            this.welrevexGroupBoxEXTRA.ResumeLayout(false);
            this.welrevexGroupBoxEXTRA.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }
}
