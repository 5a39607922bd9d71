/*
 * Builds a window of six four-button radio groups: the top row picks what each of GPIO pins 1 to 3
 * outputs, and the bottom row sets each pin's drive strength. Each button's Tag names its pin and
 * setting, such as GPIO2_SEL, and all four buttons in a group share that Tag. Once the controls
 * exist, the constructor passes the form to two BlockForm methods.
 */
using EVKitGUILibrary;
namespace VELVITRA
{
    public class GPIOForm : BlockForm
    {
        private System.ComponentModel.IContainer components = null;
        private LookAndFeel.ADIGroupBox maximGroupBox1DRV;
        private LookAndFeel.ADIRadioButton maximRadioButton1DRV3;
        private LookAndFeel.ADIRadioButton maximRadioButton1DRV2;
        private LookAndFeel.ADIRadioButton maximRadioButton1DRV1;
        private LookAndFeel.ADIRadioButton maximRadioButton1DRV0;
        private LookAndFeel.ADIGroupBox maximGroupBox2DRV;
        /// <summary>
        /// Buttons 1 to 4 are in the GPIO 2 drive group and 5 to 8 are in the GPIO 3 drive group,
        /// each run listed Highest first.
        /// </summary>
        private LookAndFeel.ADIRadioButton maximRadioButton1;
        private LookAndFeel.ADIRadioButton maximRadioButton2;
        private LookAndFeel.ADIRadioButton maximRadioButton3;
        private LookAndFeel.ADIRadioButton maximRadioButton4;
        private LookAndFeel.ADIGroupBox maximGroupBox3DRV;
        private LookAndFeel.ADIRadioButton maximRadioButton5;
        private LookAndFeel.ADIRadioButton maximRadioButton6;
        private LookAndFeel.ADIRadioButton maximRadioButton7;
        private LookAndFeel.ADIRadioButton maximRadioButton8;
        private LookAndFeel.ADIGroupBox maximGroupBox1SEL;
        private LookAndFeel.ADIRadioButton maximRadioButton1SEL4;
        private LookAndFeel.ADIRadioButton maximRadioButton1SEL3;
        private LookAndFeel.ADIRadioButton maximRadioButton1SEL2;
        private LookAndFeel.ADIRadioButton maximRadioButton1SEL1;
        private LookAndFeel.ADIGroupBox maximGroupBox2SEL;
        private LookAndFeel.ADIRadioButton maximRadioButton2SEL4;
        private LookAndFeel.ADIRadioButton maximRadioButton2SEL3;
        private LookAndFeel.ADIRadioButton maximRadioButton2SEL2;
        private LookAndFeel.ADIRadioButton maximRadioButton2SEL1;
        private LookAndFeel.ADIGroupBox maximGroupBox3SEL;
        private LookAndFeel.ADIRadioButton maximRadioButton3SEL4;
        private LookAndFeel.ADIRadioButton maximRadioButton3SEL3;
        private LookAndFeel.ADIRadioButton maximRadioButton3SEL2;
        private LookAndFeel.ADIRadioButton maximRadioButton3SEL1;

        public GPIOForm()
            : base()
        {
            // Runs first so every control and Tag exists before the two BlockForm calls below see
            // the form.
            InitializeComponent();
            parseFormForControls();
            RegisterControlEvents();
        }
        private void maximGroupBoxDRV_Enter(object sender, System.EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended on every group box and the form while properties are set, then
        /// resumes. In each group the TabIndex 0 button sits at y 38 and the others follow at 65,
        /// 93 and 120.
        /// </summary>
        private void InitializeComponent()
        {
            this.maximGroupBox1DRV = new LookAndFeel.ADIGroupBox();
            this.maximRadioButton1DRV3 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton1DRV2 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton1DRV1 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton1DRV0 = new LookAndFeel.ADIRadioButton();
            this.maximGroupBox2DRV = new LookAndFeel.ADIGroupBox();
            this.maximRadioButton1 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton2 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton3 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton4 = new LookAndFeel.ADIRadioButton();
            this.maximGroupBox3DRV = new LookAndFeel.ADIGroupBox();
            this.maximRadioButton5 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton6 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton7 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton8 = new LookAndFeel.ADIRadioButton();
            this.maximGroupBox1SEL = new LookAndFeel.ADIGroupBox();
            this.maximRadioButton1SEL4 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton1SEL3 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton1SEL2 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton1SEL1 = new LookAndFeel.ADIRadioButton();
            this.maximGroupBox2SEL = new LookAndFeel.ADIGroupBox();
            this.maximRadioButton2SEL4 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton2SEL3 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton2SEL2 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton2SEL1 = new LookAndFeel.ADIRadioButton();
            this.maximGroupBox3SEL = new LookAndFeel.ADIGroupBox();
            this.maximRadioButton3SEL4 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton3SEL3 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton3SEL2 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButton3SEL1 = new LookAndFeel.ADIRadioButton();
            this.maximGroupBox1DRV.SuspendLayout();
            this.maximGroupBox2DRV.SuspendLayout();
            this.maximGroupBox3DRV.SuspendLayout();
            this.maximGroupBox1SEL.SuspendLayout();
            this.maximGroupBox2SEL.SuspendLayout();
            this.maximGroupBox3SEL.SuspendLayout();
            this.SuspendLayout();
            // 
            // maximGroupBox1DRV
            // 
            this.maximGroupBox1DRV.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBox1DRV.Controls.Add(this.maximRadioButton1DRV3);
            this.maximGroupBox1DRV.Controls.Add(this.maximRadioButton1DRV2);
            this.maximGroupBox1DRV.Controls.Add(this.maximRadioButton1DRV1);
            this.maximGroupBox1DRV.Controls.Add(this.maximRadioButton1DRV0);
            this.maximGroupBox1DRV.Location = new System.Drawing.Point(9, 174);
            this.maximGroupBox1DRV.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBox1DRV.Name = "maximGroupBox1DRV";
            this.maximGroupBox1DRV.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBox1DRV.Size = new System.Drawing.Size(198, 144);
            this.maximGroupBox1DRV.TabIndex = 7;
            this.maximGroupBox1DRV.TabStop = false;
            this.maximGroupBox1DRV.Text = "GPIO 1 Pin - Drive Strength";
            this.maximGroupBox1DRV.Enter += new System.EventHandler(this.maximGroupBoxDRV_Enter);
            // 
            // maximRadioButton1DRV3
            // 
            this.maximRadioButton1DRV3.AutoSize = true;
            this.maximRadioButton1DRV3.Location = new System.Drawing.Point(15, 120);
            this.maximRadioButton1DRV3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton1DRV3.Name = "maximRadioButton1DRV3";
            this.maximRadioButton1DRV3.Size = new System.Drawing.Size(75, 21);
            this.maximRadioButton1DRV3.TabIndex = 3;
            this.maximRadioButton1DRV3.TabStop = true;
            this.maximRadioButton1DRV3.Tag = "GPIO1_DRV";
            this.maximRadioButton1DRV3.Text = "Highest";
            this.maximRadioButton1DRV3.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton1DRV2
            // 
            this.maximRadioButton1DRV2.AutoSize = true;
            this.maximRadioButton1DRV2.Location = new System.Drawing.Point(15, 93);
            this.maximRadioButton1DRV2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton1DRV2.Name = "maximRadioButton1DRV2";
            this.maximRadioButton1DRV2.Size = new System.Drawing.Size(55, 21);
            this.maximRadioButton1DRV2.TabIndex = 2;
            this.maximRadioButton1DRV2.TabStop = true;
            this.maximRadioButton1DRV2.Tag = "GPIO1_DRV";
            this.maximRadioButton1DRV2.Text = "High";
            this.maximRadioButton1DRV2.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton1DRV1
            // 
            this.maximRadioButton1DRV1.AutoSize = true;
            this.maximRadioButton1DRV1.Location = new System.Drawing.Point(15, 65);
            this.maximRadioButton1DRV1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton1DRV1.Name = "maximRadioButton1DRV1";
            this.maximRadioButton1DRV1.Size = new System.Drawing.Size(73, 21);
            this.maximRadioButton1DRV1.TabIndex = 1;
            this.maximRadioButton1DRV1.TabStop = true;
            this.maximRadioButton1DRV1.Tag = "GPIO1_DRV";
            this.maximRadioButton1DRV1.Text = "Normal";
            this.maximRadioButton1DRV1.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton1DRV0
            // 
            this.maximRadioButton1DRV0.AutoSize = true;
            this.maximRadioButton1DRV0.Location = new System.Drawing.Point(15, 38);
            this.maximRadioButton1DRV0.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton1DRV0.Name = "maximRadioButton1DRV0";
            this.maximRadioButton1DRV0.Size = new System.Drawing.Size(85, 21);
            this.maximRadioButton1DRV0.TabIndex = 0;
            this.maximRadioButton1DRV0.TabStop = true;
            this.maximRadioButton1DRV0.Tag = "GPIO1_DRV";
            this.maximRadioButton1DRV0.Text = "Reduced";
            this.maximRadioButton1DRV0.UseVisualStyleBackColor = true;
            // 
            // maximGroupBox2DRV
            // 
            this.maximGroupBox2DRV.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBox2DRV.Controls.Add(this.maximRadioButton1);
            this.maximGroupBox2DRV.Controls.Add(this.maximRadioButton2);
            this.maximGroupBox2DRV.Controls.Add(this.maximRadioButton3);
            this.maximGroupBox2DRV.Controls.Add(this.maximRadioButton4);
            this.maximGroupBox2DRV.Location = new System.Drawing.Point(215, 174);
            this.maximGroupBox2DRV.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBox2DRV.Name = "maximGroupBox2DRV";
            this.maximGroupBox2DRV.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBox2DRV.Size = new System.Drawing.Size(197, 144);
            this.maximGroupBox2DRV.TabIndex = 40;
            this.maximGroupBox2DRV.TabStop = false;
            this.maximGroupBox2DRV.Text = "GPIO 2 Pin - Drive Strength";
            // 
            // maximRadioButton1
            // 
            this.maximRadioButton1.AutoSize = true;
            this.maximRadioButton1.Location = new System.Drawing.Point(15, 120);
            this.maximRadioButton1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton1.Name = "maximRadioButton1";
            this.maximRadioButton1.Size = new System.Drawing.Size(75, 21);
            this.maximRadioButton1.TabIndex = 3;
            this.maximRadioButton1.TabStop = true;
            this.maximRadioButton1.Tag = "GPIO2_DRV";
            this.maximRadioButton1.Text = "Highest";
            this.maximRadioButton1.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton2
            // 
            this.maximRadioButton2.AutoSize = true;
            this.maximRadioButton2.Location = new System.Drawing.Point(15, 93);
            this.maximRadioButton2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton2.Name = "maximRadioButton2";
            this.maximRadioButton2.Size = new System.Drawing.Size(55, 21);
            this.maximRadioButton2.TabIndex = 2;
            this.maximRadioButton2.TabStop = true;
            this.maximRadioButton2.Tag = "GPIO2_DRV";
            this.maximRadioButton2.Text = "High";
            this.maximRadioButton2.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton3
            // 
            this.maximRadioButton3.AutoSize = true;
            this.maximRadioButton3.Location = new System.Drawing.Point(15, 65);
            this.maximRadioButton3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton3.Name = "maximRadioButton3";
            this.maximRadioButton3.Size = new System.Drawing.Size(73, 21);
            this.maximRadioButton3.TabIndex = 1;
            this.maximRadioButton3.TabStop = true;
            this.maximRadioButton3.Tag = "GPIO2_DRV";
            this.maximRadioButton3.Text = "Normal";
            this.maximRadioButton3.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton4
            // 
            this.maximRadioButton4.AutoSize = true;
            this.maximRadioButton4.Location = new System.Drawing.Point(15, 38);
            this.maximRadioButton4.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton4.Name = "maximRadioButton4";
            this.maximRadioButton4.Size = new System.Drawing.Size(85, 21);
            this.maximRadioButton4.TabIndex = 0;
            this.maximRadioButton4.TabStop = true;
            this.maximRadioButton4.Tag = "GPIO2_DRV";
            this.maximRadioButton4.Text = "Reduced";
            this.maximRadioButton4.UseVisualStyleBackColor = true;
            // 
            // maximGroupBox3DRV
            // 
            this.maximGroupBox3DRV.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBox3DRV.Controls.Add(this.maximRadioButton5);
            this.maximGroupBox3DRV.Controls.Add(this.maximRadioButton6);
            this.maximGroupBox3DRV.Controls.Add(this.maximRadioButton7);
            this.maximGroupBox3DRV.Controls.Add(this.maximRadioButton8);
            this.maximGroupBox3DRV.Location = new System.Drawing.Point(420, 174);
            this.maximGroupBox3DRV.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBox3DRV.Name = "maximGroupBox3DRV";
            this.maximGroupBox3DRV.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBox3DRV.Size = new System.Drawing.Size(197, 144);
            this.maximGroupBox3DRV.TabIndex = 41;
            this.maximGroupBox3DRV.TabStop = false;
            this.maximGroupBox3DRV.Text = "GPIO 3 Pin - Drive Strength";
            // 
            // maximRadioButton5
            // 
            this.maximRadioButton5.AutoSize = true;
            this.maximRadioButton5.Location = new System.Drawing.Point(15, 120);
            this.maximRadioButton5.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton5.Name = "maximRadioButton5";
            this.maximRadioButton5.Size = new System.Drawing.Size(75, 21);
            this.maximRadioButton5.TabIndex = 3;
            this.maximRadioButton5.TabStop = true;
            this.maximRadioButton5.Tag = "GPIO3_DRV";
            this.maximRadioButton5.Text = "Highest";
            this.maximRadioButton5.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton6
            // 
            this.maximRadioButton6.AutoSize = true;
            this.maximRadioButton6.Location = new System.Drawing.Point(15, 93);
            this.maximRadioButton6.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton6.Name = "maximRadioButton6";
            this.maximRadioButton6.Size = new System.Drawing.Size(55, 21);
            this.maximRadioButton6.TabIndex = 2;
            this.maximRadioButton6.TabStop = true;
            this.maximRadioButton6.Tag = "GPIO3_DRV";
            this.maximRadioButton6.Text = "High";
            this.maximRadioButton6.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton7
            // 
            this.maximRadioButton7.AutoSize = true;
            this.maximRadioButton7.Location = new System.Drawing.Point(15, 65);
            this.maximRadioButton7.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton7.Name = "maximRadioButton7";
            this.maximRadioButton7.Size = new System.Drawing.Size(73, 21);
            this.maximRadioButton7.TabIndex = 1;
            this.maximRadioButton7.TabStop = true;
            this.maximRadioButton7.Tag = "GPIO3_DRV";
            this.maximRadioButton7.Text = "Normal";
            this.maximRadioButton7.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton8
            // 
            this.maximRadioButton8.AutoSize = true;
            this.maximRadioButton8.Location = new System.Drawing.Point(15, 38);
            this.maximRadioButton8.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton8.Name = "maximRadioButton8";
            this.maximRadioButton8.Size = new System.Drawing.Size(85, 21);
            this.maximRadioButton8.TabIndex = 0;
            this.maximRadioButton8.TabStop = true;
            this.maximRadioButton8.Tag = "GPIO3_DRV";
            this.maximRadioButton8.Text = "Reduced";
            this.maximRadioButton8.UseVisualStyleBackColor = true;
            // 
            // maximGroupBox1SEL
            // 
            this.maximGroupBox1SEL.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBox1SEL.Controls.Add(this.maximRadioButton1SEL4);
            this.maximGroupBox1SEL.Controls.Add(this.maximRadioButton1SEL3);
            this.maximGroupBox1SEL.Controls.Add(this.maximRadioButton1SEL2);
            this.maximGroupBox1SEL.Controls.Add(this.maximRadioButton1SEL1);
            this.maximGroupBox1SEL.Location = new System.Drawing.Point(9, 16);
            this.maximGroupBox1SEL.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBox1SEL.Name = "maximGroupBox1SEL";
            this.maximGroupBox1SEL.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBox1SEL.Size = new System.Drawing.Size(198, 144);
            this.maximGroupBox1SEL.TabIndex = 42;
            this.maximGroupBox1SEL.TabStop = false;
            this.maximGroupBox1SEL.Text = "GPIO 1 Pin Select";
            // 
            // maximRadioButton1SEL4
            // 
            this.maximRadioButton1SEL4.AutoSize = true;
            this.maximRadioButton1SEL4.Location = new System.Drawing.Point(15, 120);
            this.maximRadioButton1SEL4.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton1SEL4.Name = "maximRadioButton1SEL4";
            this.maximRadioButton1SEL4.Size = new System.Drawing.Size(68, 21);
            this.maximRadioButton1SEL4.TabIndex = 3;
            this.maximRadioButton1SEL4.TabStop = true;
            this.maximRadioButton1SEL4.Tag = "GPIO1_SEL";
            this.maximRadioButton1SEL4.Text = "DOUT";
            this.maximRadioButton1SEL4.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton1SEL3
            // 
            this.maximRadioButton1SEL3.AutoSize = true;
            this.maximRadioButton1SEL3.Location = new System.Drawing.Point(15, 93);
            this.maximRadioButton1SEL3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton1SEL3.Name = "maximRadioButton1SEL3";
            this.maximRadioButton1SEL3.Size = new System.Drawing.Size(139, 21);
            this.maximRadioButton1SEL3.TabIndex = 2;
            this.maximRadioButton1SEL3.TabStop = true;
            this.maximRadioButton1SEL3.Tag = "GPIO1_SEL";
            this.maximRadioButton1SEL3.Text = "Envelope Tracker";
            this.maximRadioButton1SEL3.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton1SEL2
            // 
            this.maximRadioButton1SEL2.AutoSize = true;
            this.maximRadioButton1SEL2.Location = new System.Drawing.Point(15, 65);
            this.maximRadioButton1SEL2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton1SEL2.Name = "maximRadioButton1SEL2";
            this.maximRadioButton1SEL2.Size = new System.Drawing.Size(99, 21);
            this.maximRadioButton1SEL2.TabIndex = 1;
            this.maximRadioButton1SEL2.TabStop = true;
            this.maximRadioButton1SEL2.Tag = "GPIO1_SEL";
            this.maximRadioButton1SEL2.Text = "ICC Output";
            this.maximRadioButton1SEL2.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton1SEL1
            // 
            this.maximRadioButton1SEL1.AutoSize = true;
            this.maximRadioButton1SEL1.Location = new System.Drawing.Point(15, 38);
            this.maximRadioButton1SEL1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton1SEL1.Name = "maximRadioButton1SEL1";
            this.maximRadioButton1SEL1.Size = new System.Drawing.Size(100, 21);
            this.maximRadioButton1SEL1.TabIndex = 0;
            this.maximRadioButton1SEL1.TabStop = true;
            this.maximRadioButton1SEL1.Tag = "GPIO1_SEL";
            this.maximRadioButton1SEL1.Text = "IRQ Output";
            this.maximRadioButton1SEL1.UseVisualStyleBackColor = true;
            // 
            // maximGroupBox2SEL
            // 
            this.maximGroupBox2SEL.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBox2SEL.Controls.Add(this.maximRadioButton2SEL4);
            this.maximGroupBox2SEL.Controls.Add(this.maximRadioButton2SEL3);
            this.maximGroupBox2SEL.Controls.Add(this.maximRadioButton2SEL2);
            this.maximGroupBox2SEL.Controls.Add(this.maximRadioButton2SEL1);
            this.maximGroupBox2SEL.Location = new System.Drawing.Point(215, 16);
            this.maximGroupBox2SEL.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBox2SEL.Name = "maximGroupBox2SEL";
            this.maximGroupBox2SEL.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBox2SEL.Size = new System.Drawing.Size(197, 144);
            this.maximGroupBox2SEL.TabIndex = 43;
            this.maximGroupBox2SEL.TabStop = false;
            this.maximGroupBox2SEL.Text = "GPIO 2 Pin Select";
            // 
            // maximRadioButton2SEL4
            // 
            this.maximRadioButton2SEL4.AutoSize = true;
            this.maximRadioButton2SEL4.Location = new System.Drawing.Point(15, 120);
            this.maximRadioButton2SEL4.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton2SEL4.Name = "maximRadioButton2SEL4";
            this.maximRadioButton2SEL4.Size = new System.Drawing.Size(68, 21);
            this.maximRadioButton2SEL4.TabIndex = 3;
            this.maximRadioButton2SEL4.TabStop = true;
            this.maximRadioButton2SEL4.Tag = "GPIO2_SEL";
            this.maximRadioButton2SEL4.Text = "DOUT";
            this.maximRadioButton2SEL4.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton2SEL3
            // 
            this.maximRadioButton2SEL3.AutoSize = true;
            this.maximRadioButton2SEL3.Location = new System.Drawing.Point(15, 93);
            this.maximRadioButton2SEL3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton2SEL3.Name = "maximRadioButton2SEL3";
            this.maximRadioButton2SEL3.Size = new System.Drawing.Size(139, 21);
            this.maximRadioButton2SEL3.TabIndex = 2;
            this.maximRadioButton2SEL3.TabStop = true;
            this.maximRadioButton2SEL3.Tag = "GPIO2_SEL";
            this.maximRadioButton2SEL3.Text = "Envelope Tracker";
            this.maximRadioButton2SEL3.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton2SEL2
            // 
            this.maximRadioButton2SEL2.AutoSize = true;
            this.maximRadioButton2SEL2.Location = new System.Drawing.Point(15, 65);
            this.maximRadioButton2SEL2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton2SEL2.Name = "maximRadioButton2SEL2";
            this.maximRadioButton2SEL2.Size = new System.Drawing.Size(99, 21);
            this.maximRadioButton2SEL2.TabIndex = 1;
            this.maximRadioButton2SEL2.TabStop = true;
            this.maximRadioButton2SEL2.Tag = "GPIO2_SEL";
            this.maximRadioButton2SEL2.Text = "ICC Output";
            this.maximRadioButton2SEL2.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton2SEL1
            // 
            this.maximRadioButton2SEL1.AutoSize = true;
            this.maximRadioButton2SEL1.Location = new System.Drawing.Point(15, 38);
            this.maximRadioButton2SEL1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton2SEL1.Name = "maximRadioButton2SEL1";
            this.maximRadioButton2SEL1.Size = new System.Drawing.Size(100, 21);
            this.maximRadioButton2SEL1.TabIndex = 0;
            this.maximRadioButton2SEL1.TabStop = true;
            this.maximRadioButton2SEL1.Tag = "GPIO2_SEL";
            this.maximRadioButton2SEL1.Text = "IRQ Output";
            this.maximRadioButton2SEL1.UseVisualStyleBackColor = true;
            // 
            // maximGroupBox3SEL
            // 
            this.maximGroupBox3SEL.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBox3SEL.Controls.Add(this.maximRadioButton3SEL4);
            this.maximGroupBox3SEL.Controls.Add(this.maximRadioButton3SEL3);
            this.maximGroupBox3SEL.Controls.Add(this.maximRadioButton3SEL2);
            this.maximGroupBox3SEL.Controls.Add(this.maximRadioButton3SEL1);
            this.maximGroupBox3SEL.Location = new System.Drawing.Point(420, 16);
            this.maximGroupBox3SEL.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBox3SEL.Name = "maximGroupBox3SEL";
            this.maximGroupBox3SEL.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximGroupBox3SEL.Size = new System.Drawing.Size(197, 144);
            this.maximGroupBox3SEL.TabIndex = 44;
            this.maximGroupBox3SEL.TabStop = false;
            this.maximGroupBox3SEL.Text = "GPIO 3 Pin Select";
            // 
            // maximRadioButton3SEL4
            // 
            this.maximRadioButton3SEL4.AutoSize = true;
            this.maximRadioButton3SEL4.Location = new System.Drawing.Point(15, 122);
            this.maximRadioButton3SEL4.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton3SEL4.Name = "maximRadioButton3SEL4";
            this.maximRadioButton3SEL4.Size = new System.Drawing.Size(68, 21);
            this.maximRadioButton3SEL4.TabIndex = 3;
            this.maximRadioButton3SEL4.TabStop = true;
            this.maximRadioButton3SEL4.Tag = "GPIO3_SEL";
            this.maximRadioButton3SEL4.Text = "DOUT";
            this.maximRadioButton3SEL4.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton3SEL3
            // 
            this.maximRadioButton3SEL3.AutoSize = true;
            this.maximRadioButton3SEL3.Location = new System.Drawing.Point(15, 93);
            this.maximRadioButton3SEL3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton3SEL3.Name = "maximRadioButton3SEL3";
            this.maximRadioButton3SEL3.Size = new System.Drawing.Size(139, 21);
            this.maximRadioButton3SEL3.TabIndex = 2;
            this.maximRadioButton3SEL3.TabStop = true;
            this.maximRadioButton3SEL3.Tag = "GPIO3_SEL";
            this.maximRadioButton3SEL3.Text = "Envelope Tracker";
            this.maximRadioButton3SEL3.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton3SEL2
            // 
            this.maximRadioButton3SEL2.AutoSize = true;
            this.maximRadioButton3SEL2.Location = new System.Drawing.Point(15, 65);
            this.maximRadioButton3SEL2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton3SEL2.Name = "maximRadioButton3SEL2";
            this.maximRadioButton3SEL2.Size = new System.Drawing.Size(99, 21);
            this.maximRadioButton3SEL2.TabIndex = 1;
            this.maximRadioButton3SEL2.TabStop = true;
            this.maximRadioButton3SEL2.Tag = "GPIO3_SEL";
            this.maximRadioButton3SEL2.Text = "ICC Output";
            this.maximRadioButton3SEL2.UseVisualStyleBackColor = true;
            // 
            // maximRadioButton3SEL1
            // 
            this.maximRadioButton3SEL1.AutoSize = true;
            this.maximRadioButton3SEL1.Location = new System.Drawing.Point(15, 38);
            this.maximRadioButton3SEL1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maximRadioButton3SEL1.Name = "maximRadioButton3SEL1";
            this.maximRadioButton3SEL1.Size = new System.Drawing.Size(100, 21);
            this.maximRadioButton3SEL1.TabIndex = 0;
            this.maximRadioButton3SEL1.TabStop = true;
            this.maximRadioButton3SEL1.Tag = "GPIO3_SEL";
            this.maximRadioButton3SEL1.Text = "IRQ Output";
            this.maximRadioButton3SEL1.UseVisualStyleBackColor = true;
            // 
            // GPIOForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(631, 329);
            this.Controls.Add(this.maximGroupBox3SEL);
            this.Controls.Add(this.maximGroupBox2SEL);
            this.Controls.Add(this.maximGroupBox1SEL);
            this.Controls.Add(this.maximGroupBox3DRV);
            this.Controls.Add(this.maximGroupBox2DRV);
            this.Controls.Add(this.maximGroupBox1DRV);
            this.Name = "GPIOForm";
            this.Text = "GPIO Control";
            this.maximGroupBox1DRV.ResumeLayout(false);
            this.maximGroupBox1DRV.PerformLayout();
            this.maximGroupBox2DRV.ResumeLayout(false);
            this.maximGroupBox2DRV.PerformLayout();
            this.maximGroupBox3DRV.ResumeLayout(false);
            this.maximGroupBox3DRV.PerformLayout();
            this.maximGroupBox1SEL.ResumeLayout(false);
            this.maximGroupBox1SEL.PerformLayout();
            this.maximGroupBox2SEL.ResumeLayout(false);
            this.maximGroupBox2SEL.PerformLayout();
            this.maximGroupBox3SEL.ResumeLayout(false);
            this.maximGroupBox3SEL.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
