namespace AUDINT4Interface
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ssStatus = new LookAndFeel.ADIStatusStrip();
            this.tcTabs = new LookAndFeel.ADITabControl();
            this.tpI2C = new System.Windows.Forms.TabPage();
            this.prgMainProgress = new LookAndFeel.ADIHProgressBar();
            this.txtOutput = new System.Windows.Forms.RichTextBox();
            this.grpI2CData = new LookAndFeel.ADIGroupBox();
            this.cmbI2CDataOut = new System.Windows.Forms.ComboBox();
            this.btnI2CExecute = new LookAndFeel.ADIButton();
            this.numI2CReadCount = new LookAndFeel.ADINumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.txtI2CDataIn = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.grpI2CDeviceAddress = new LookAndFeel.ADIGroupBox();
            this.cmbI2CSlaveAddress = new System.Windows.Forms.ComboBox();
            this.btnI2CDeviceSearch = new LookAndFeel.ADIButton();
            this.lblI2CAddressBinary = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.grpI2CDestination = new LookAndFeel.ADIGroupBox();
            this.rbI2CTargetFPGA = new LookAndFeel.ADIRadioButton();
            this.rbI2CTargetI2C3 = new LookAndFeel.ADIRadioButton();
            this.rbI2CTargetI2C2 = new LookAndFeel.ADIRadioButton();
            this.rbI2CTargetI2C1 = new LookAndFeel.ADIRadioButton();
            this.grpI2CBaudRate = new LookAndFeel.ADIGroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtI2CBaudRate = new System.Windows.Forms.TextBox();
            this.tpBoardCtrl = new System.Windows.Forms.TabPage();
            this.grpBoardConfigGPIO = new LookAndFeel.ADIGroupBox();
            this.dgvGpio = new System.Windows.Forms.DataGridView();
            this.colGpioTxtName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGpioChkInput = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colGpioChkOutput = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colGpioChkLow = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colGpioChkHigh = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colGpioTxtState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpBoardControlControls = new LookAndFeel.ADIGroupBox();
            this.btnBoardConfigRestoreFactoryDefaults = new LookAndFeel.ADIButton();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbBoardConfigUsbMode = new LookAndFeel.ADIComboBox();
            this.btnBoardControlSaveDefaults = new LookAndFeel.ADIButton();
            this.btnBoardCtrlUpdate = new LookAndFeel.ADIButton();
            this.grpBoardConfiglSupplies = new LookAndFeel.ADIGroupBox();
            this.txtBoardConfigSupplyIOVDD = new System.Windows.Forms.TextBox();
            this.txtBoardConfigSupplyI2CVDD = new System.Windows.Forms.TextBox();
            this.txtBoardConfigSupplyHPVDD = new System.Windows.Forms.TextBox();
            this.txtBoardConfigSupplyDVDDIO = new System.Windows.Forms.TextBox();
            this.txtBoardConfigSupplyDVDD = new System.Windows.Forms.TextBox();
            this.txtBoardConfigSupplyAVDD = new System.Windows.Forms.TextBox();
            this.chkBoardConfigEnSupply5V = new LookAndFeel.ADICheckBox();
            this.chkBoardConfigEnSupply3V3 = new LookAndFeel.ADICheckBox();
            this.chkBoardConfigEnSupplyHPVDD = new LookAndFeel.ADICheckBox();
            this.chkBoardConfigEnSupplyDVDDIO = new LookAndFeel.ADICheckBox();
            this.chkBoardConfigEnSupplyDVDD = new LookAndFeel.ADICheckBox();
            this.chkBoardConfigSupplyAuto = new LookAndFeel.ADICheckBox();
            this.chkBoardConfigEnSupplyAVDD = new LookAndFeel.ADICheckBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tpAudioControl = new System.Windows.Forms.TabPage();
            this.grpAudioClocking = new LookAndFeel.ADIGroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtAudioControlMclkFrequency = new System.Windows.Forms.TextBox();
            this.tpSequences = new System.Windows.Forms.TabPage();
            this.prgSequences = new LookAndFeel.ADIHProgressBar();
            this.grpSequencesFileOperations = new LookAndFeel.ADIGroupBox();
            this.btnSequencesImportFile = new LookAndFeel.ADIButton();
            this.btnSequencesExportFile = new LookAndFeel.ADIButton();
            this.grpSequencesExecution = new LookAndFeel.ADIGroupBox();
            this.grpSequencesMemoryOperations = new LookAndFeel.ADIGroupBox();
            this.btnSequencesWriteNVM = new LookAndFeel.ADIButton();
            this.btnSequencesReadNVM = new LookAndFeel.ADIButton();
            this.tpAuxControls = new System.Windows.Forms.TabPage();
            this.grpIDPin = new LookAndFeel.ADIGroupBox();
            this.numIDPinPullupResistance = new LookAndFeel.ADINumericUpDown();
            this.numIDPinReferenceOffset = new LookAndFeel.ADINumericUpDown();
            this.numIDPinReferenceVoltage = new LookAndFeel.ADINumericUpDown();
            this.numIDPinAutoReadInterval = new LookAndFeel.ADINumericUpDown();
            this.chkIDPinAutoRead = new LookAndFeel.ADICheckBox();
            this.btnIDPinStatClear = new LookAndFeel.ADIButton();
            this.btnReadIDPin = new LookAndFeel.ADIButton();
            this.label6 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtIDReadingOhms = new System.Windows.Forms.TextBox();
            this.txtIDReadingVolts = new System.Windows.Forms.TextBox();
            this.txtIDReadingDec = new System.Windows.Forms.TextBox();
            this.txtIDPinValueMax = new System.Windows.Forms.TextBox();
            this.txtIDPinValueMin = new System.Windows.Forms.TextBox();
            this.txtIDPinValueAverage = new System.Windows.Forms.TextBox();
            this.txtIDReadingHex = new System.Windows.Forms.TextBox();
            this.tpDSP = new System.Windows.Forms.TabPage();
            this.tcDspTabs = new LookAndFeel.ADITabControl();
            this.tpDspBiquadCoefficients = new System.Windows.Forms.TabPage();
            this.btnDSPBiquadCoefficientsUpdate = new LookAndFeel.ADIButton();
            this.dgvDSPBiquadCoefficients = new System.Windows.Forms.DataGridView();
            this.colBQ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colB0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colB1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colB2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colA1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colA2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colF0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpDspBiquadResponse = new System.Windows.Forms.TabPage();
            this.msMenus = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeFPGAImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readFPGAImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.programFPGAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eraseFPGAImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.interfacesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tcTabs.SuspendLayout();
            this.tpI2C.SuspendLayout();
            this.grpI2CData.SuspendLayout();
            this.grpI2CDeviceAddress.SuspendLayout();
            this.grpI2CDestination.SuspendLayout();
            this.grpI2CBaudRate.SuspendLayout();
            this.tpBoardCtrl.SuspendLayout();
            this.grpBoardConfigGPIO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGpio)).BeginInit();
            this.grpBoardControlControls.SuspendLayout();
            this.grpBoardConfiglSupplies.SuspendLayout();
            this.tpAudioControl.SuspendLayout();
            this.grpAudioClocking.SuspendLayout();
            this.tpSequences.SuspendLayout();
            this.grpSequencesFileOperations.SuspendLayout();
            this.grpSequencesMemoryOperations.SuspendLayout();
            this.tpAuxControls.SuspendLayout();
            this.grpIDPin.SuspendLayout();
            this.tpDSP.SuspendLayout();
            this.tcDspTabs.SuspendLayout();
            this.tpDspBiquadCoefficients.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDSPBiquadCoefficients)).BeginInit();
            this.msMenus.SuspendLayout();
            this.SuspendLayout();
            // 
            // ssStatus
            // 
            this.ssStatus.BackColor = System.Drawing.Color.Transparent;
            this.ssStatus.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.ssStatus.Location = new System.Drawing.Point(0, 419);
            this.ssStatus.Name = "ssStatus";
            this.ssStatus.SectionsNumberOf = 3;
            this.ssStatus.SectionUseStatusProgressBar = false;
            this.ssStatus.Size = new System.Drawing.Size(624, 22);
            this.ssStatus.SizingGrip = false;
            this.ssStatus.TabIndex = 0;
            this.ssStatus.Text = "ADIStatusStrip1";
            // 
            // tcTabs
            // 
            this.tcTabs.Controls.Add(this.tpI2C);
            this.tcTabs.Controls.Add(this.tpBoardCtrl);
            this.tcTabs.Controls.Add(this.tpAudioControl);
            this.tcTabs.Controls.Add(this.tpSequences);
            this.tcTabs.Controls.Add(this.tpAuxControls);
            this.tcTabs.Controls.Add(this.tpDSP);
            this.tcTabs.Font = new System.Drawing.Font("Arial", 9F);
            this.tcTabs.Location = new System.Drawing.Point(5, 25);
            this.tcTabs.Name = "tcTabs";
            this.tcTabs.SelectedIndex = 0;
            this.tcTabs.Size = new System.Drawing.Size(612, 391);
            this.tcTabs.TabIndex = 1;
            // 
            // tpI2C
            // 
            this.tpI2C.BackColor = System.Drawing.Color.White;
            this.tpI2C.Controls.Add(this.prgMainProgress);
            this.tpI2C.Controls.Add(this.txtOutput);
            this.tpI2C.Controls.Add(this.grpI2CData);
            this.tpI2C.Controls.Add(this.grpI2CDeviceAddress);
            this.tpI2C.Controls.Add(this.grpI2CDestination);
            this.tpI2C.Controls.Add(this.grpI2CBaudRate);
            this.tpI2C.Location = new System.Drawing.Point(4, 25);
            this.tpI2C.Name = "tpI2C";
            this.tpI2C.Padding = new System.Windows.Forms.Padding(3);
            this.tpI2C.Size = new System.Drawing.Size(604, 362);
            this.tpI2C.TabIndex = 0;
            this.tpI2C.Text = "I2C Control";
            // 
            // prgMainProgress
            // 
            this.prgMainProgress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.prgMainProgress.Location = new System.Drawing.Point(384, 79);
            this.prgMainProgress.Name = "prgMainProgress";
            this.prgMainProgress.Size = new System.Drawing.Size(114, 23);
            this.prgMainProgress.TabIndex = 8;
            this.prgMainProgress.Text = "ADIHProgressBar1";
            // 
            // txtOutput
            // 
            this.txtOutput.BackColor = System.Drawing.SystemColors.Window;
            this.txtOutput.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtOutput.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOutput.Location = new System.Drawing.Point(6, 223);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            this.txtOutput.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtOutput.ShortcutsEnabled = false;
            this.txtOutput.Size = new System.Drawing.Size(592, 136);
            this.txtOutput.TabIndex = 5;
            this.txtOutput.Text = "";
            // 
            // grpI2CData
            // 
            this.grpI2CData.BackColor = System.Drawing.Color.White;
            this.grpI2CData.BackgroundColor = System.Drawing.Color.White;
            this.grpI2CData.Controls.Add(this.cmbI2CDataOut);
            this.grpI2CData.Controls.Add(this.btnI2CExecute);
            this.grpI2CData.Controls.Add(this.numI2CReadCount);
            this.grpI2CData.Controls.Add(this.label4);
            this.grpI2CData.Controls.Add(this.txtI2CDataIn);
            this.grpI2CData.Controls.Add(this.label2);
            this.grpI2CData.Controls.Add(this.label3);
            this.grpI2CData.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.grpI2CData.Location = new System.Drawing.Point(6, 108);
            this.grpI2CData.Name = "grpI2CData";
            this.grpI2CData.Size = new System.Drawing.Size(592, 109);
            this.grpI2CData.TabIndex = 5;
            this.grpI2CData.TabStop = false;
            this.grpI2CData.Text = "Data";
            // 
            // cmbI2CDataOut
            // 
            this.cmbI2CDataOut.FormattingEnabled = true;
            this.cmbI2CDataOut.Location = new System.Drawing.Point(95, 24);
            this.cmbI2CDataOut.Name = "cmbI2CDataOut";
            this.cmbI2CDataOut.Size = new System.Drawing.Size(491, 24);
            this.cmbI2CDataOut.TabIndex = 9;
            this.cmbI2CDataOut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbI2CDataOut_KeyPress);
            // 
            // btnI2CExecute
            // 
            this.btnI2CExecute.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.btnI2CExecute.Location = new System.Drawing.Point(476, 79);
            this.btnI2CExecute.Name = "btnI2CExecute";
            this.btnI2CExecute.Size = new System.Drawing.Size(110, 23);
            this.btnI2CExecute.TabIndex = 8;
            this.btnI2CExecute.Text = "Execute";
            this.btnI2CExecute.UseVisualStyleBackColor = true;
            this.btnI2CExecute.Click += new System.EventHandler(this.btnI2CExecute_Click);
            // 
            // numI2CReadCount
            // 
            this.numI2CReadCount.DecimalPlaces = 3;
            this.numI2CReadCount.EnforceMultiple = false;
            this.numI2CReadCount.Font = new System.Drawing.Font("Arial", 8F);
            this.numI2CReadCount.Increment = 1;
            this.numI2CReadCount.IncrementFloat = 0.5D;
            this.numI2CReadCount.Location = new System.Drawing.Point(95, 79);
            this.numI2CReadCount.Maximum = 255;
            this.numI2CReadCount.MaximumFloat = 5D;
            this.numI2CReadCount.Minimum = 0;
            this.numI2CReadCount.MinimumFloat = 0D;
            this.numI2CReadCount.Name = "numI2CReadCount";
            this.numI2CReadCount.Size = new System.Drawing.Size(68, 23);
            this.numI2CReadCount.TabIndex = 7;
            this.numI2CReadCount.Text = "ADINumericUpDown1";
            this.numI2CReadCount.Thousands = false;
            this.numI2CReadCount.Value = 0;
            this.numI2CReadCount.ValueFloat = 0D;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 83);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Read Count";
            // 
            // txtI2CDataIn
            // 
            this.txtI2CDataIn.Location = new System.Drawing.Point(95, 53);
            this.txtI2CDataIn.Name = "txtI2CDataIn";
            this.txtI2CDataIn.ReadOnly = true;
            this.txtI2CDataIn.Size = new System.Drawing.Size(491, 22);
            this.txtI2CDataIn.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Data In (Hex)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 16);
            this.label3.TabIndex = 3;
            this.label3.Text = "Data Out (Hex)";
            // 
            // grpI2CDeviceAddress
            // 
            this.grpI2CDeviceAddress.BackColor = System.Drawing.Color.White;
            this.grpI2CDeviceAddress.BackgroundColor = System.Drawing.Color.White;
            this.grpI2CDeviceAddress.Controls.Add(this.cmbI2CSlaveAddress);
            this.grpI2CDeviceAddress.Controls.Add(this.btnI2CDeviceSearch);
            this.grpI2CDeviceAddress.Controls.Add(this.lblI2CAddressBinary);
            this.grpI2CDeviceAddress.Controls.Add(this.label1);
            this.grpI2CDeviceAddress.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.grpI2CDeviceAddress.Location = new System.Drawing.Point(6, 3);
            this.grpI2CDeviceAddress.Name = "grpI2CDeviceAddress";
            this.grpI2CDeviceAddress.Size = new System.Drawing.Size(592, 53);
            this.grpI2CDeviceAddress.TabIndex = 4;
            this.grpI2CDeviceAddress.TabStop = false;
            this.grpI2CDeviceAddress.Text = "Device Address";
            // 
            // cmbI2CSlaveAddress
            // 
            this.cmbI2CSlaveAddress.FormattingEnabled = true;
            this.cmbI2CSlaveAddress.Location = new System.Drawing.Point(134, 25);
            this.cmbI2CSlaveAddress.Name = "cmbI2CSlaveAddress";
            this.cmbI2CSlaveAddress.Size = new System.Drawing.Size(65, 24);
            this.cmbI2CSlaveAddress.TabIndex = 4;
            this.cmbI2CSlaveAddress.SelectedIndexChanged += new System.EventHandler(this.cmbI2CSlaveAddress_SelectedIndexChanged);
            this.cmbI2CSlaveAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbI2CSlaveAddress_KeyPress);
            // 
            // btnI2CDeviceSearch
            // 
            this.btnI2CDeviceSearch.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.btnI2CDeviceSearch.Location = new System.Drawing.Point(476, 24);
            this.btnI2CDeviceSearch.Name = "btnI2CDeviceSearch";
            this.btnI2CDeviceSearch.Size = new System.Drawing.Size(110, 23);
            this.btnI2CDeviceSearch.TabIndex = 3;
            this.btnI2CDeviceSearch.Text = "Device Search";
            this.btnI2CDeviceSearch.UseVisualStyleBackColor = true;
            this.btnI2CDeviceSearch.Click += new System.EventHandler(this.btnI2CDeviceSearch_Click);
            // 
            // lblI2CAddressBinary
            // 
            this.lblI2CAddressBinary.AutoSize = true;
            this.lblI2CAddressBinary.Location = new System.Drawing.Point(205, 29);
            this.lblI2CAddressBinary.Name = "lblI2CAddressBinary";
            this.lblI2CAddressBinary.Size = new System.Drawing.Size(88, 16);
            this.lblI2CAddressBinary.TabIndex = 2;
            this.lblI2CAddressBinary.Text = "0 0 0 0 0 0 0 r/w";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.label1.Location = new System.Drawing.Point(6, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Target Device Address";
            // 
            // grpI2CDestination
            // 
            this.grpI2CDestination.BackColor = System.Drawing.Color.White;
            this.grpI2CDestination.BackgroundColor = System.Drawing.Color.White;
            this.grpI2CDestination.Controls.Add(this.rbI2CTargetFPGA);
            this.grpI2CDestination.Controls.Add(this.rbI2CTargetI2C3);
            this.grpI2CDestination.Controls.Add(this.rbI2CTargetI2C2);
            this.grpI2CDestination.Controls.Add(this.rbI2CTargetI2C1);
            this.grpI2CDestination.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.grpI2CDestination.Location = new System.Drawing.Point(6, 55);
            this.grpI2CDestination.Name = "grpI2CDestination";
            this.grpI2CDestination.Size = new System.Drawing.Size(372, 53);
            this.grpI2CDestination.TabIndex = 6;
            this.grpI2CDestination.TabStop = false;
            this.grpI2CDestination.Text = "Target Interface";
            // 
            // rbI2CTargetFPGA
            // 
            this.rbI2CTargetFPGA.AutoSize = true;
            this.rbI2CTargetFPGA.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.rbI2CTargetFPGA.Location = new System.Drawing.Point(310, 29);
            this.rbI2CTargetFPGA.Name = "rbI2CTargetFPGA";
            this.rbI2CTargetFPGA.Size = new System.Drawing.Size(55, 18);
            this.rbI2CTargetFPGA.TabIndex = 0;
            this.rbI2CTargetFPGA.Text = "FPGA";
            this.rbI2CTargetFPGA.UseVisualStyleBackColor = true;
            // 
            // rbI2CTargetI2C3
            // 
            this.rbI2CTargetI2C3.AutoSize = true;
            this.rbI2CTargetI2C3.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.rbI2CTargetI2C3.Location = new System.Drawing.Point(208, 28);
            this.rbI2CTargetI2C3.Name = "rbI2CTargetI2C3";
            this.rbI2CTargetI2C3.Size = new System.Drawing.Size(86, 18);
            this.rbI2CTargetI2C3.TabIndex = 0;
            this.rbI2CTargetI2C3.Text = "I2C3 (FPGA)";
            this.rbI2CTargetI2C3.UseVisualStyleBackColor = true;
            // 
            // rbI2CTargetI2C2
            // 
            this.rbI2CTargetI2C2.AutoSize = true;
            this.rbI2CTargetI2C2.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.rbI2CTargetI2C2.Location = new System.Drawing.Point(102, 28);
            this.rbI2CTargetI2C2.Name = "rbI2CTargetI2C2";
            this.rbI2CTargetI2C2.Size = new System.Drawing.Size(94, 18);
            this.rbI2CTargetI2C2.TabIndex = 0;
            this.rbI2CTargetI2C2.Text = "I2C2 (LOCAL)";
            this.rbI2CTargetI2C2.UseVisualStyleBackColor = true;
            // 
            // rbI2CTargetI2C1
            // 
            this.rbI2CTargetI2C1.AutoSize = true;
            this.rbI2CTargetI2C1.Checked = true;
            this.rbI2CTargetI2C1.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.rbI2CTargetI2C1.Location = new System.Drawing.Point(9, 28);
            this.rbI2CTargetI2C1.Name = "rbI2CTargetI2C1";
            this.rbI2CTargetI2C1.Size = new System.Drawing.Size(77, 18);
            this.rbI2CTargetI2C1.TabIndex = 0;
            this.rbI2CTargetI2C1.TabStop = true;
            this.rbI2CTargetI2C1.Text = "I2C1 (DUT)";
            this.rbI2CTargetI2C1.UseVisualStyleBackColor = true;
            // 
            // grpI2CBaudRate
            // 
            this.grpI2CBaudRate.BackColor = System.Drawing.Color.White;
            this.grpI2CBaudRate.BackgroundColor = System.Drawing.Color.White;
            this.grpI2CBaudRate.Controls.Add(this.label21);
            this.grpI2CBaudRate.Controls.Add(this.txtI2CBaudRate);
            this.grpI2CBaudRate.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.grpI2CBaudRate.Location = new System.Drawing.Point(504, 55);
            this.grpI2CBaudRate.Name = "grpI2CBaudRate";
            this.grpI2CBaudRate.Size = new System.Drawing.Size(94, 53);
            this.grpI2CBaudRate.TabIndex = 7;
            this.grpI2CBaudRate.TabStop = false;
            this.grpI2CBaudRate.Text = "I2C Baud Rate";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(58, 30);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(33, 16);
            this.label21.TabIndex = 1;
            this.label21.Text = "kbps";
            // 
            // txtI2CBaudRate
            // 
            this.txtI2CBaudRate.Location = new System.Drawing.Point(6, 27);
            this.txtI2CBaudRate.Name = "txtI2CBaudRate";
            this.txtI2CBaudRate.Size = new System.Drawing.Size(50, 22);
            this.txtI2CBaudRate.TabIndex = 0;
            this.txtI2CBaudRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtI2CBaudRate_KeyPress);
            this.txtI2CBaudRate.Leave += new System.EventHandler(this.txtI2CBaudRate_Leave);
            // 
            // tpBoardCtrl
            // 
            this.tpBoardCtrl.BackColor = System.Drawing.Color.White;
            this.tpBoardCtrl.Controls.Add(this.grpBoardConfigGPIO);
            this.tpBoardCtrl.Controls.Add(this.grpBoardControlControls);
            this.tpBoardCtrl.Controls.Add(this.grpBoardConfiglSupplies);
            this.tpBoardCtrl.Location = new System.Drawing.Point(4, 25);
            this.tpBoardCtrl.Name = "tpBoardCtrl";
            this.tpBoardCtrl.Padding = new System.Windows.Forms.Padding(3);
            this.tpBoardCtrl.Size = new System.Drawing.Size(604, 362);
            this.tpBoardCtrl.TabIndex = 1;
            this.tpBoardCtrl.Text = "Board Control";
            // 
            // grpBoardConfigGPIO
            // 
            this.grpBoardConfigGPIO.BackColor = System.Drawing.Color.White;
            this.grpBoardConfigGPIO.BackgroundColor = System.Drawing.Color.White;
            this.grpBoardConfigGPIO.Controls.Add(this.dgvGpio);
            this.grpBoardConfigGPIO.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.grpBoardConfigGPIO.Location = new System.Drawing.Point(224, 6);
            this.grpBoardConfigGPIO.Name = "grpBoardConfigGPIO";
            this.grpBoardConfigGPIO.Size = new System.Drawing.Size(250, 342);
            this.grpBoardConfigGPIO.TabIndex = 18;
            this.grpBoardConfigGPIO.TabStop = false;
            this.grpBoardConfigGPIO.Text = "GPIO Pins";
            // 
            // dgvGpio
            // 
            this.dgvGpio.AllowUserToAddRows = false;
            this.dgvGpio.AllowUserToDeleteRows = false;
            this.dgvGpio.AllowUserToResizeColumns = false;
            this.dgvGpio.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Barlow Medium", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGpio.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGpio.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvGpio.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colGpioTxtName,
            this.colGpioChkInput,
            this.colGpioChkOutput,
            this.colGpioChkLow,
            this.colGpioChkHigh,
            this.colGpioTxtState});
            this.dgvGpio.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvGpio.Location = new System.Drawing.Point(6, 27);
            this.dgvGpio.MultiSelect = false;
            this.dgvGpio.Name = "dgvGpio";
            this.dgvGpio.RowHeadersVisible = false;
            this.dgvGpio.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvGpio.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGpio.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvGpio.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvGpio.Size = new System.Drawing.Size(238, 310);
            this.dgvGpio.TabIndex = 0;
            this.dgvGpio.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGpio_CellContentClick);
            // 
            // colGpioTxtName
            // 
            this.colGpioTxtName.HeaderText = "Pin";
            this.colGpioTxtName.Name = "colGpioTxtName";
            this.colGpioTxtName.ReadOnly = true;
            this.colGpioTxtName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colGpioTxtName.Width = 50;
            // 
            // colGpioChkInput
            // 
            this.colGpioChkInput.HeaderText = "In";
            this.colGpioChkInput.Name = "colGpioChkInput";
            this.colGpioChkInput.ReadOnly = true;
            this.colGpioChkInput.Width = 35;
            // 
            // colGpioChkOutput
            // 
            this.colGpioChkOutput.HeaderText = "Out";
            this.colGpioChkOutput.Name = "colGpioChkOutput";
            this.colGpioChkOutput.ReadOnly = true;
            this.colGpioChkOutput.Width = 35;
            // 
            // colGpioChkLow
            // 
            this.colGpioChkLow.HeaderText = "Low";
            this.colGpioChkLow.Name = "colGpioChkLow";
            this.colGpioChkLow.ReadOnly = true;
            this.colGpioChkLow.Width = 35;
            // 
            // colGpioChkHigh
            // 
            this.colGpioChkHigh.HeaderText = "High";
            this.colGpioChkHigh.Name = "colGpioChkHigh";
            this.colGpioChkHigh.ReadOnly = true;
            this.colGpioChkHigh.Width = 35;
            // 
            // colGpioTxtState
            // 
            this.colGpioTxtState.HeaderText = "Input";
            this.colGpioTxtState.Name = "colGpioTxtState";
            this.colGpioTxtState.ReadOnly = true;
            this.colGpioTxtState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colGpioTxtState.Width = 45;
            // 
            // grpBoardControlControls
            // 
            this.grpBoardControlControls.BackColor = System.Drawing.Color.White;
            this.grpBoardControlControls.BackgroundColor = System.Drawing.Color.White;
            this.grpBoardControlControls.Controls.Add(this.btnBoardConfigRestoreFactoryDefaults);
            this.grpBoardControlControls.Controls.Add(this.label19);
            this.grpBoardControlControls.Controls.Add(this.cmbBoardConfigUsbMode);
            this.grpBoardControlControls.Controls.Add(this.btnBoardControlSaveDefaults);
            this.grpBoardControlControls.Controls.Add(this.btnBoardCtrlUpdate);
            this.grpBoardControlControls.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.grpBoardControlControls.Location = new System.Drawing.Point(6, 211);
            this.grpBoardControlControls.Name = "grpBoardControlControls";
            this.grpBoardControlControls.Size = new System.Drawing.Size(212, 137);
            this.grpBoardControlControls.TabIndex = 17;
            this.grpBoardControlControls.TabStop = false;
            this.grpBoardControlControls.Text = "Board Configuration";
            // 
            // btnBoardConfigRestoreFactoryDefaults
            // 
            this.btnBoardConfigRestoreFactoryDefaults.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.btnBoardConfigRestoreFactoryDefaults.Location = new System.Drawing.Point(6, 105);
            this.btnBoardConfigRestoreFactoryDefaults.Name = "btnBoardConfigRestoreFactoryDefaults";
            this.btnBoardConfigRestoreFactoryDefaults.Size = new System.Drawing.Size(200, 23);
            this.btnBoardConfigRestoreFactoryDefaults.TabIndex = 19;
            this.btnBoardConfigRestoreFactoryDefaults.Text = "Restore Factory Defaults";
            this.btnBoardConfigRestoreFactoryDefaults.UseVisualStyleBackColor = true;
            this.btnBoardConfigRestoreFactoryDefaults.Click += new System.EventHandler(this.btnBoardConfigRestoreFactoryDefaults_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(5, 55);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(60, 16);
            this.label19.TabIndex = 18;
            this.label19.Text = "USB Mode";
            // 
            // cmbBoardConfigUsbMode
            // 
            this.cmbBoardConfigUsbMode.BackColor = System.Drawing.Color.White;
            this.cmbBoardConfigUsbMode.DropDownHeight = 200;
            this.cmbBoardConfigUsbMode.DropDownWidth = 201;
            this.cmbBoardConfigUsbMode.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.cmbBoardConfigUsbMode.Items.AddRange(new object[] {
            "USB Control Only",
            "USB Audio Device Class 1.0"});
            this.cmbBoardConfigUsbMode.Location = new System.Drawing.Point(6, 73);
            this.cmbBoardConfigUsbMode.Name = "cmbBoardConfigUsbMode";
            this.cmbBoardConfigUsbMode.Size = new System.Drawing.Size(201, 23);
            this.cmbBoardConfigUsbMode.TabIndex = 17;
            this.cmbBoardConfigUsbMode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.cmbBoardConfigUsbMode.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            this.cmbBoardConfigUsbMode.SelectedIndexChanged += new System.EventHandler(this.cmbBoardConfigUsbMode_SelectedIndexChanged);
            // 
            // btnBoardControlSaveDefaults
            // 
            this.btnBoardControlSaveDefaults.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.btnBoardControlSaveDefaults.Location = new System.Drawing.Point(6, 24);
            this.btnBoardControlSaveDefaults.Name = "btnBoardControlSaveDefaults";
            this.btnBoardControlSaveDefaults.Size = new System.Drawing.Size(98, 23);
            this.btnBoardControlSaveDefaults.TabIndex = 15;
            this.btnBoardControlSaveDefaults.Text = "Set Default";
            this.btnBoardControlSaveDefaults.UseVisualStyleBackColor = true;
            this.btnBoardControlSaveDefaults.Click += new System.EventHandler(this.btnBoardControlSaveDefaults_Click);
            // 
            // btnBoardCtrlUpdate
            // 
            this.btnBoardCtrlUpdate.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.btnBoardCtrlUpdate.Location = new System.Drawing.Point(110, 24);
            this.btnBoardCtrlUpdate.Name = "btnBoardCtrlUpdate";
            this.btnBoardCtrlUpdate.Size = new System.Drawing.Size(98, 23);
            this.btnBoardCtrlUpdate.TabIndex = 16;
            this.btnBoardCtrlUpdate.Text = "Read Settings";
            this.btnBoardCtrlUpdate.UseVisualStyleBackColor = true;
            this.btnBoardCtrlUpdate.Click += new System.EventHandler(this.btnBoardCtrlUpdate_Click);
            // 
            // grpBoardConfiglSupplies
            // 
            this.grpBoardConfiglSupplies.BackColor = System.Drawing.Color.White;
            this.grpBoardConfiglSupplies.BackgroundColor = System.Drawing.Color.White;
            this.grpBoardConfiglSupplies.Controls.Add(this.txtBoardConfigSupplyIOVDD);
            this.grpBoardConfiglSupplies.Controls.Add(this.txtBoardConfigSupplyI2CVDD);
            this.grpBoardConfiglSupplies.Controls.Add(this.txtBoardConfigSupplyHPVDD);
            this.grpBoardConfiglSupplies.Controls.Add(this.txtBoardConfigSupplyDVDDIO);
            this.grpBoardConfiglSupplies.Controls.Add(this.txtBoardConfigSupplyDVDD);
            this.grpBoardConfiglSupplies.Controls.Add(this.txtBoardConfigSupplyAVDD);
            this.grpBoardConfiglSupplies.Controls.Add(this.chkBoardConfigEnSupply5V);
            this.grpBoardConfiglSupplies.Controls.Add(this.chkBoardConfigEnSupply3V3);
            this.grpBoardConfiglSupplies.Controls.Add(this.chkBoardConfigEnSupplyHPVDD);
            this.grpBoardConfiglSupplies.Controls.Add(this.chkBoardConfigEnSupplyDVDDIO);
            this.grpBoardConfiglSupplies.Controls.Add(this.chkBoardConfigEnSupplyDVDD);
            this.grpBoardConfiglSupplies.Controls.Add(this.chkBoardConfigSupplyAuto);
            this.grpBoardConfiglSupplies.Controls.Add(this.chkBoardConfigEnSupplyAVDD);
            this.grpBoardConfiglSupplies.Controls.Add(this.label36);
            this.grpBoardConfiglSupplies.Controls.Add(this.label35);
            this.grpBoardConfiglSupplies.Controls.Add(this.label10);
            this.grpBoardConfiglSupplies.Controls.Add(this.label9);
            this.grpBoardConfiglSupplies.Controls.Add(this.label8);
            this.grpBoardConfiglSupplies.Controls.Add(this.label7);
            this.grpBoardConfiglSupplies.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.grpBoardConfiglSupplies.Location = new System.Drawing.Point(6, 6);
            this.grpBoardConfiglSupplies.Name = "grpBoardConfiglSupplies";
            this.grpBoardConfiglSupplies.Size = new System.Drawing.Size(212, 199);
            this.grpBoardConfiglSupplies.TabIndex = 0;
            this.grpBoardConfiglSupplies.TabStop = false;
            this.grpBoardConfiglSupplies.Text = "Power Supplies";
            // 
            // txtBoardConfigSupplyIOVDD
            // 
            this.txtBoardConfigSupplyIOVDD.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoardConfigSupplyIOVDD.Location = new System.Drawing.Point(64, 169);
            this.txtBoardConfigSupplyIOVDD.Name = "txtBoardConfigSupplyIOVDD";
            this.txtBoardConfigSupplyIOVDD.Size = new System.Drawing.Size(45, 22);
            this.txtBoardConfigSupplyIOVDD.TabIndex = 10;
            this.txtBoardConfigSupplyIOVDD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBoardConfigSupplyIOVDD.Click += new System.EventHandler(this.txtBoardSupplyVoltage_Click);
            this.txtBoardConfigSupplyIOVDD.Enter += new System.EventHandler(this.txtBoardSupplyVoltage_Enter);
            this.txtBoardConfigSupplyIOVDD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoardSupplyVoltage_KeyPress);
            this.txtBoardConfigSupplyIOVDD.Leave += new System.EventHandler(this.txtBoardSupplyVoltage_Leave);
            // 
            // txtBoardConfigSupplyI2CVDD
            // 
            this.txtBoardConfigSupplyI2CVDD.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoardConfigSupplyI2CVDD.Location = new System.Drawing.Point(64, 141);
            this.txtBoardConfigSupplyI2CVDD.Name = "txtBoardConfigSupplyI2CVDD";
            this.txtBoardConfigSupplyI2CVDD.Size = new System.Drawing.Size(45, 22);
            this.txtBoardConfigSupplyI2CVDD.TabIndex = 9;
            this.txtBoardConfigSupplyI2CVDD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBoardConfigSupplyI2CVDD.Click += new System.EventHandler(this.txtBoardSupplyVoltage_Click);
            this.txtBoardConfigSupplyI2CVDD.Enter += new System.EventHandler(this.txtBoardSupplyVoltage_Enter);
            this.txtBoardConfigSupplyI2CVDD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoardSupplyVoltage_KeyPress);
            this.txtBoardConfigSupplyI2CVDD.Leave += new System.EventHandler(this.txtBoardSupplyVoltage_Leave);
            // 
            // txtBoardConfigSupplyHPVDD
            // 
            this.txtBoardConfigSupplyHPVDD.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoardConfigSupplyHPVDD.Location = new System.Drawing.Point(64, 113);
            this.txtBoardConfigSupplyHPVDD.Name = "txtBoardConfigSupplyHPVDD";
            this.txtBoardConfigSupplyHPVDD.Size = new System.Drawing.Size(45, 22);
            this.txtBoardConfigSupplyHPVDD.TabIndex = 7;
            this.txtBoardConfigSupplyHPVDD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBoardConfigSupplyHPVDD.Click += new System.EventHandler(this.txtBoardSupplyVoltage_Click);
            this.txtBoardConfigSupplyHPVDD.Enter += new System.EventHandler(this.txtBoardSupplyVoltage_Enter);
            this.txtBoardConfigSupplyHPVDD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoardSupplyVoltage_KeyPress);
            this.txtBoardConfigSupplyHPVDD.Leave += new System.EventHandler(this.txtBoardSupplyVoltage_Leave);
            // 
            // txtBoardConfigSupplyDVDDIO
            // 
            this.txtBoardConfigSupplyDVDDIO.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoardConfigSupplyDVDDIO.Location = new System.Drawing.Point(64, 84);
            this.txtBoardConfigSupplyDVDDIO.Name = "txtBoardConfigSupplyDVDDIO";
            this.txtBoardConfigSupplyDVDDIO.Size = new System.Drawing.Size(45, 22);
            this.txtBoardConfigSupplyDVDDIO.TabIndex = 5;
            this.txtBoardConfigSupplyDVDDIO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBoardConfigSupplyDVDDIO.Click += new System.EventHandler(this.txtBoardSupplyVoltage_Click);
            this.txtBoardConfigSupplyDVDDIO.Enter += new System.EventHandler(this.txtBoardSupplyVoltage_Enter);
            this.txtBoardConfigSupplyDVDDIO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoardSupplyVoltage_KeyPress);
            this.txtBoardConfigSupplyDVDDIO.Leave += new System.EventHandler(this.txtBoardSupplyVoltage_Leave);
            // 
            // txtBoardConfigSupplyDVDD
            // 
            this.txtBoardConfigSupplyDVDD.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoardConfigSupplyDVDD.Location = new System.Drawing.Point(64, 56);
            this.txtBoardConfigSupplyDVDD.Name = "txtBoardConfigSupplyDVDD";
            this.txtBoardConfigSupplyDVDD.Size = new System.Drawing.Size(45, 22);
            this.txtBoardConfigSupplyDVDD.TabIndex = 3;
            this.txtBoardConfigSupplyDVDD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBoardConfigSupplyDVDD.Click += new System.EventHandler(this.txtBoardSupplyVoltage_Click);
            this.txtBoardConfigSupplyDVDD.Enter += new System.EventHandler(this.txtBoardSupplyVoltage_Enter);
            this.txtBoardConfigSupplyDVDD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoardSupplyVoltage_KeyPress);
            this.txtBoardConfigSupplyDVDD.Leave += new System.EventHandler(this.txtBoardSupplyVoltage_Leave);
            // 
            // txtBoardConfigSupplyAVDD
            // 
            this.txtBoardConfigSupplyAVDD.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoardConfigSupplyAVDD.Location = new System.Drawing.Point(64, 27);
            this.txtBoardConfigSupplyAVDD.Name = "txtBoardConfigSupplyAVDD";
            this.txtBoardConfigSupplyAVDD.Size = new System.Drawing.Size(45, 22);
            this.txtBoardConfigSupplyAVDD.TabIndex = 1;
            this.txtBoardConfigSupplyAVDD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBoardConfigSupplyAVDD.Click += new System.EventHandler(this.txtBoardSupplyVoltage_Click);
            this.txtBoardConfigSupplyAVDD.Enter += new System.EventHandler(this.txtBoardSupplyVoltage_Enter);
            this.txtBoardConfigSupplyAVDD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoardSupplyVoltage_KeyPress);
            this.txtBoardConfigSupplyAVDD.Leave += new System.EventHandler(this.txtBoardSupplyVoltage_Leave);
            // 
            // chkBoardConfigEnSupply5V
            // 
            this.chkBoardConfigEnSupply5V.AutoSize = true;
            this.chkBoardConfigEnSupply5V.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkBoardConfigEnSupply5V.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.chkBoardConfigEnSupply5V.Location = new System.Drawing.Point(124, 171);
            this.chkBoardConfigEnSupply5V.Name = "chkBoardConfigEnSupply5V";
            this.chkBoardConfigEnSupply5V.Size = new System.Drawing.Size(77, 18);
            this.chkBoardConfigEnSupply5V.TabIndex = 12;
            this.chkBoardConfigEnSupply5V.Text = "5V Enable";
            this.chkBoardConfigEnSupply5V.UseVisualStyleBackColor = true;
            this.chkBoardConfigEnSupply5V.CheckedChanged += new System.EventHandler(this.BoardConfigSupply_SettingChanged);
            this.chkBoardConfigEnSupply5V.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chkBoardSupplyEnables_KeyPress);
            // 
            // chkBoardConfigEnSupply3V3
            // 
            this.chkBoardConfigEnSupply3V3.AutoSize = true;
            this.chkBoardConfigEnSupply3V3.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkBoardConfigEnSupply3V3.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.chkBoardConfigEnSupply3V3.Location = new System.Drawing.Point(115, 143);
            this.chkBoardConfigEnSupply3V3.Name = "chkBoardConfigEnSupply3V3";
            this.chkBoardConfigEnSupply3V3.Size = new System.Drawing.Size(86, 18);
            this.chkBoardConfigEnSupply3V3.TabIndex = 11;
            this.chkBoardConfigEnSupply3V3.Text = "3.3V Enable";
            this.chkBoardConfigEnSupply3V3.UseVisualStyleBackColor = true;
            this.chkBoardConfigEnSupply3V3.CheckedChanged += new System.EventHandler(this.BoardConfigSupply_SettingChanged);
            this.chkBoardConfigEnSupply3V3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chkBoardSupplyEnables_KeyPress);
            // 
            // chkBoardConfigEnSupplyHPVDD
            // 
            this.chkBoardConfigEnSupplyHPVDD.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.chkBoardConfigEnSupplyHPVDD.Location = new System.Drawing.Point(115, 117);
            this.chkBoardConfigEnSupplyHPVDD.Name = "chkBoardConfigEnSupplyHPVDD";
            this.chkBoardConfigEnSupplyHPVDD.Size = new System.Drawing.Size(15, 19);
            this.chkBoardConfigEnSupplyHPVDD.TabIndex = 8;
            this.chkBoardConfigEnSupplyHPVDD.UseVisualStyleBackColor = true;
            this.chkBoardConfigEnSupplyHPVDD.CheckedChanged += new System.EventHandler(this.BoardConfigSupply_SettingChanged);
            this.chkBoardConfigEnSupplyHPVDD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chkBoardSupplyEnables_KeyPress);
            // 
            // chkBoardConfigEnSupplyDVDDIO
            // 
            this.chkBoardConfigEnSupplyDVDDIO.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.chkBoardConfigEnSupplyDVDDIO.Location = new System.Drawing.Point(115, 88);
            this.chkBoardConfigEnSupplyDVDDIO.Name = "chkBoardConfigEnSupplyDVDDIO";
            this.chkBoardConfigEnSupplyDVDDIO.Size = new System.Drawing.Size(15, 19);
            this.chkBoardConfigEnSupplyDVDDIO.TabIndex = 6;
            this.chkBoardConfigEnSupplyDVDDIO.UseVisualStyleBackColor = true;
            this.chkBoardConfigEnSupplyDVDDIO.CheckedChanged += new System.EventHandler(this.BoardConfigSupply_SettingChanged);
            this.chkBoardConfigEnSupplyDVDDIO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chkBoardSupplyEnables_KeyPress);
            // 
            // chkBoardConfigEnSupplyDVDD
            // 
            this.chkBoardConfigEnSupplyDVDD.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.chkBoardConfigEnSupplyDVDD.Location = new System.Drawing.Point(115, 60);
            this.chkBoardConfigEnSupplyDVDD.Name = "chkBoardConfigEnSupplyDVDD";
            this.chkBoardConfigEnSupplyDVDD.Size = new System.Drawing.Size(15, 19);
            this.chkBoardConfigEnSupplyDVDD.TabIndex = 4;
            this.chkBoardConfigEnSupplyDVDD.UseVisualStyleBackColor = true;
            this.chkBoardConfigEnSupplyDVDD.CheckedChanged += new System.EventHandler(this.BoardConfigSupply_SettingChanged);
            this.chkBoardConfigEnSupplyDVDD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chkBoardSupplyEnables_KeyPress);
            // 
            // chkBoardConfigSupplyAuto
            // 
            this.chkBoardConfigSupplyAuto.AutoSize = true;
            this.chkBoardConfigSupplyAuto.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkBoardConfigSupplyAuto.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.chkBoardConfigSupplyAuto.Location = new System.Drawing.Point(156, 30);
            this.chkBoardConfigSupplyAuto.Name = "chkBoardConfigSupplyAuto";
            this.chkBoardConfigSupplyAuto.Size = new System.Drawing.Size(51, 18);
            this.chkBoardConfigSupplyAuto.TabIndex = 0;
            this.chkBoardConfigSupplyAuto.Text = "Auto";
            this.chkBoardConfigSupplyAuto.UseVisualStyleBackColor = true;
            this.chkBoardConfigSupplyAuto.CheckedChanged += new System.EventHandler(this.BoardConfigSupply_SettingChanged);
            this.chkBoardConfigSupplyAuto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chkBoardSupplyEnables_KeyPress);
            // 
            // chkBoardConfigEnSupplyAVDD
            // 
            this.chkBoardConfigEnSupplyAVDD.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.chkBoardConfigEnSupplyAVDD.Location = new System.Drawing.Point(115, 30);
            this.chkBoardConfigEnSupplyAVDD.Name = "chkBoardConfigEnSupplyAVDD";
            this.chkBoardConfigEnSupplyAVDD.Size = new System.Drawing.Size(15, 19);
            this.chkBoardConfigEnSupplyAVDD.TabIndex = 2;
            this.chkBoardConfigEnSupplyAVDD.UseVisualStyleBackColor = true;
            this.chkBoardConfigEnSupplyAVDD.CheckedChanged += new System.EventHandler(this.BoardConfigSupply_SettingChanged);
            this.chkBoardConfigEnSupplyAVDD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chkBoardSupplyEnables_KeyPress);
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(5, 173);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(51, 15);
            this.label36.TabIndex = 8;
            this.label36.Text = "IOVDD";
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(5, 144);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(51, 15);
            this.label35.TabIndex = 9;
            this.label35.Text = "I2CVDD";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(5, 117);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(51, 15);
            this.label10.TabIndex = 10;
            this.label10.Text = "HPVDD";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(5, 88);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 15);
            this.label9.TabIndex = 11;
            this.label9.Text = "DVDDIO";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 60);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 15);
            this.label8.TabIndex = 12;
            this.label8.Text = "DVDD";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(5, 31);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 15);
            this.label7.TabIndex = 13;
            this.label7.Text = "AVDD";
            // 
            // tpAudioControl
            // 
            this.tpAudioControl.BackColor = System.Drawing.Color.White;
            this.tpAudioControl.Controls.Add(this.grpAudioClocking);
            this.tpAudioControl.Location = new System.Drawing.Point(4, 25);
            this.tpAudioControl.Name = "tpAudioControl";
            this.tpAudioControl.Size = new System.Drawing.Size(604, 362);
            this.tpAudioControl.TabIndex = 4;
            this.tpAudioControl.Text = "Audio Controls";
            // 
            // grpAudioClocking
            // 
            this.grpAudioClocking.BackColor = System.Drawing.Color.White;
            this.grpAudioClocking.BackgroundColor = System.Drawing.Color.White;
            this.grpAudioClocking.Controls.Add(this.label18);
            this.grpAudioClocking.Controls.Add(this.txtAudioControlMclkFrequency);
            this.grpAudioClocking.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.grpAudioClocking.Location = new System.Drawing.Point(3, 3);
            this.grpAudioClocking.Name = "grpAudioClocking";
            this.grpAudioClocking.Size = new System.Drawing.Size(111, 69);
            this.grpAudioClocking.TabIndex = 4;
            this.grpAudioClocking.TabStop = false;
            this.grpAudioClocking.Text = "Clocking";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(3, 23);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(73, 16);
            this.label18.TabIndex = 15;
            this.label18.Text = "Master Clock";
            // 
            // txtAudioControlMclkFrequency
            // 
            this.txtAudioControlMclkFrequency.Location = new System.Drawing.Point(6, 41);
            this.txtAudioControlMclkFrequency.Name = "txtAudioControlMclkFrequency";
            this.txtAudioControlMclkFrequency.Size = new System.Drawing.Size(97, 22);
            this.txtAudioControlMclkFrequency.TabIndex = 14;
            this.txtAudioControlMclkFrequency.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMclkControlFrequency_KeyPress);
            // 
            // tpSequences
            // 
            this.tpSequences.BackColor = System.Drawing.Color.White;
            this.tpSequences.Controls.Add(this.prgSequences);
            this.tpSequences.Controls.Add(this.grpSequencesFileOperations);
            this.tpSequences.Controls.Add(this.grpSequencesExecution);
            this.tpSequences.Controls.Add(this.grpSequencesMemoryOperations);
            this.tpSequences.Location = new System.Drawing.Point(4, 25);
            this.tpSequences.Name = "tpSequences";
            this.tpSequences.Size = new System.Drawing.Size(604, 362);
            this.tpSequences.TabIndex = 2;
            this.tpSequences.Text = "Sequences";
            // 
            // prgSequences
            // 
            this.prgSequences.ForeColor = System.Drawing.SystemColors.ControlText;
            this.prgSequences.Location = new System.Drawing.Point(3, 180);
            this.prgSequences.Name = "prgSequences";
            this.prgSequences.Size = new System.Drawing.Size(173, 23);
            this.prgSequences.TabIndex = 1;
            this.prgSequences.Text = "ADIHProgressBar1";
            // 
            // grpSequencesFileOperations
            // 
            this.grpSequencesFileOperations.BackColor = System.Drawing.Color.White;
            this.grpSequencesFileOperations.BackgroundColor = System.Drawing.Color.White;
            this.grpSequencesFileOperations.Controls.Add(this.btnSequencesImportFile);
            this.grpSequencesFileOperations.Controls.Add(this.btnSequencesExportFile);
            this.grpSequencesFileOperations.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.grpSequencesFileOperations.Location = new System.Drawing.Point(3, 91);
            this.grpSequencesFileOperations.Name = "grpSequencesFileOperations";
            this.grpSequencesFileOperations.Size = new System.Drawing.Size(173, 85);
            this.grpSequencesFileOperations.TabIndex = 0;
            this.grpSequencesFileOperations.TabStop = false;
            this.grpSequencesFileOperations.Text = "File Operations";
            // 
            // btnSequencesImportFile
            // 
            this.btnSequencesImportFile.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.btnSequencesImportFile.Location = new System.Drawing.Point(6, 56);
            this.btnSequencesImportFile.Name = "btnSequencesImportFile";
            this.btnSequencesImportFile.Size = new System.Drawing.Size(161, 23);
            this.btnSequencesImportFile.TabIndex = 0;
            this.btnSequencesImportFile.Text = "Import Settings from XLSX";
            this.btnSequencesImportFile.UseVisualStyleBackColor = true;
            this.btnSequencesImportFile.Click += new System.EventHandler(this.btnSequencesOperations_Click);
            // 
            // btnSequencesExportFile
            // 
            this.btnSequencesExportFile.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.btnSequencesExportFile.Location = new System.Drawing.Point(6, 27);
            this.btnSequencesExportFile.Name = "btnSequencesExportFile";
            this.btnSequencesExportFile.Size = new System.Drawing.Size(161, 23);
            this.btnSequencesExportFile.TabIndex = 0;
            this.btnSequencesExportFile.Text = "Export Settings to XLSX";
            this.btnSequencesExportFile.UseVisualStyleBackColor = true;
            this.btnSequencesExportFile.Click += new System.EventHandler(this.btnSequencesOperations_Click);
            // 
            // grpSequencesExecution
            // 
            this.grpSequencesExecution.BackColor = System.Drawing.Color.White;
            this.grpSequencesExecution.BackgroundColor = System.Drawing.Color.White;
            this.grpSequencesExecution.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.grpSequencesExecution.Location = new System.Drawing.Point(182, 3);
            this.grpSequencesExecution.Name = "grpSequencesExecution";
            this.grpSequencesExecution.Size = new System.Drawing.Size(179, 260);
            this.grpSequencesExecution.TabIndex = 0;
            this.grpSequencesExecution.TabStop = false;
            this.grpSequencesExecution.Text = "Execution";
            // 
            // grpSequencesMemoryOperations
            // 
            this.grpSequencesMemoryOperations.BackColor = System.Drawing.Color.White;
            this.grpSequencesMemoryOperations.BackgroundColor = System.Drawing.Color.White;
            this.grpSequencesMemoryOperations.Controls.Add(this.btnSequencesWriteNVM);
            this.grpSequencesMemoryOperations.Controls.Add(this.btnSequencesReadNVM);
            this.grpSequencesMemoryOperations.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.grpSequencesMemoryOperations.Location = new System.Drawing.Point(3, 3);
            this.grpSequencesMemoryOperations.Name = "grpSequencesMemoryOperations";
            this.grpSequencesMemoryOperations.Size = new System.Drawing.Size(173, 85);
            this.grpSequencesMemoryOperations.TabIndex = 0;
            this.grpSequencesMemoryOperations.TabStop = false;
            this.grpSequencesMemoryOperations.Text = "Memory Operations";
            // 
            // btnSequencesWriteNVM
            // 
            this.btnSequencesWriteNVM.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.btnSequencesWriteNVM.Location = new System.Drawing.Point(6, 55);
            this.btnSequencesWriteNVM.Name = "btnSequencesWriteNVM";
            this.btnSequencesWriteNVM.Size = new System.Drawing.Size(161, 23);
            this.btnSequencesWriteNVM.TabIndex = 0;
            this.btnSequencesWriteNVM.Text = "Write Settings to NVM";
            this.btnSequencesWriteNVM.UseVisualStyleBackColor = true;
            this.btnSequencesWriteNVM.Click += new System.EventHandler(this.btnSequencesOperations_Click);
            // 
            // btnSequencesReadNVM
            // 
            this.btnSequencesReadNVM.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.btnSequencesReadNVM.Location = new System.Drawing.Point(6, 26);
            this.btnSequencesReadNVM.Name = "btnSequencesReadNVM";
            this.btnSequencesReadNVM.Size = new System.Drawing.Size(161, 23);
            this.btnSequencesReadNVM.TabIndex = 0;
            this.btnSequencesReadNVM.Text = "Read Contents of NVM";
            this.btnSequencesReadNVM.UseVisualStyleBackColor = true;
            this.btnSequencesReadNVM.Click += new System.EventHandler(this.btnSequencesOperations_Click);
            // 
            // tpAuxControls
            // 
            this.tpAuxControls.BackColor = System.Drawing.Color.White;
            this.tpAuxControls.Controls.Add(this.grpIDPin);
            this.tpAuxControls.Location = new System.Drawing.Point(4, 25);
            this.tpAuxControls.Name = "tpAuxControls";
            this.tpAuxControls.Size = new System.Drawing.Size(604, 362);
            this.tpAuxControls.TabIndex = 3;
            this.tpAuxControls.Text = "Aux Controls";
            // 
            // grpIDPin
            // 
            this.grpIDPin.BackColor = System.Drawing.Color.White;
            this.grpIDPin.BackgroundColor = System.Drawing.Color.White;
            this.grpIDPin.Controls.Add(this.numIDPinPullupResistance);
            this.grpIDPin.Controls.Add(this.numIDPinReferenceOffset);
            this.grpIDPin.Controls.Add(this.numIDPinReferenceVoltage);
            this.grpIDPin.Controls.Add(this.numIDPinAutoReadInterval);
            this.grpIDPin.Controls.Add(this.chkIDPinAutoRead);
            this.grpIDPin.Controls.Add(this.btnIDPinStatClear);
            this.grpIDPin.Controls.Add(this.btnReadIDPin);
            this.grpIDPin.Controls.Add(this.label6);
            this.grpIDPin.Controls.Add(this.label13);
            this.grpIDPin.Controls.Add(this.label12);
            this.grpIDPin.Controls.Add(this.label11);
            this.grpIDPin.Controls.Add(this.label5);
            this.grpIDPin.Controls.Add(this.txtIDReadingOhms);
            this.grpIDPin.Controls.Add(this.txtIDReadingVolts);
            this.grpIDPin.Controls.Add(this.txtIDReadingDec);
            this.grpIDPin.Controls.Add(this.txtIDPinValueMax);
            this.grpIDPin.Controls.Add(this.txtIDPinValueMin);
            this.grpIDPin.Controls.Add(this.txtIDPinValueAverage);
            this.grpIDPin.Controls.Add(this.txtIDReadingHex);
            this.grpIDPin.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.grpIDPin.Location = new System.Drawing.Point(3, 3);
            this.grpIDPin.Name = "grpIDPin";
            this.grpIDPin.Size = new System.Drawing.Size(301, 199);
            this.grpIDPin.TabIndex = 1;
            this.grpIDPin.TabStop = false;
            this.grpIDPin.Text = "ID Pin";
            // 
            // numIDPinPullupResistance
            // 
            this.numIDPinPullupResistance.DecimalPlaces = 3;
            this.numIDPinPullupResistance.EnforceMultiple = false;
            this.numIDPinPullupResistance.Font = new System.Drawing.Font("Arial", 8F);
            this.numIDPinPullupResistance.Increment = 100;
            this.numIDPinPullupResistance.IncrementFloat = 0.01D;
            this.numIDPinPullupResistance.Location = new System.Drawing.Point(6, 135);
            this.numIDPinPullupResistance.Maximum = 100000;
            this.numIDPinPullupResistance.MaximumFloat = 5D;
            this.numIDPinPullupResistance.Minimum = 100;
            this.numIDPinPullupResistance.MinimumFloat = 1D;
            this.numIDPinPullupResistance.Name = "numIDPinPullupResistance";
            this.numIDPinPullupResistance.Size = new System.Drawing.Size(74, 23);
            this.numIDPinPullupResistance.TabIndex = 4;
            this.numIDPinPullupResistance.Text = "Reference";
            this.numIDPinPullupResistance.Thousands = false;
            this.numIDPinPullupResistance.Value = 49900;
            this.numIDPinPullupResistance.ValueFloat = 0D;
            // 
            // numIDPinReferenceOffset
            // 
            this.numIDPinReferenceOffset.DecimalPlaces = 3;
            this.numIDPinReferenceOffset.EnforceMultiple = false;
            this.numIDPinReferenceOffset.Font = new System.Drawing.Font("Arial", 8F);
            this.numIDPinReferenceOffset.Increment = 1;
            this.numIDPinReferenceOffset.IncrementFloat = 0.01D;
            this.numIDPinReferenceOffset.Location = new System.Drawing.Point(6, 108);
            this.numIDPinReferenceOffset.Maximum = 1000;
            this.numIDPinReferenceOffset.MaximumFloat = 5D;
            this.numIDPinReferenceOffset.Minimum = -1000;
            this.numIDPinReferenceOffset.MinimumFloat = 0D;
            this.numIDPinReferenceOffset.Name = "numIDPinReferenceOffset";
            this.numIDPinReferenceOffset.Size = new System.Drawing.Size(74, 23);
            this.numIDPinReferenceOffset.TabIndex = 4;
            this.numIDPinReferenceOffset.Text = "Reference";
            this.numIDPinReferenceOffset.Thousands = false;
            this.numIDPinReferenceOffset.Value = 0;
            this.numIDPinReferenceOffset.ValueFloat = 0D;
            // 
            // numIDPinReferenceVoltage
            // 
            this.numIDPinReferenceVoltage.DecimalPlaces = 3;
            this.numIDPinReferenceVoltage.EnforceMultiple = false;
            this.numIDPinReferenceVoltage.Font = new System.Drawing.Font("Arial", 8F);
            this.numIDPinReferenceVoltage.Increment = 1;
            this.numIDPinReferenceVoltage.IncrementFloat = 0.01D;
            this.numIDPinReferenceVoltage.Location = new System.Drawing.Point(6, 80);
            this.numIDPinReferenceVoltage.Maximum = 100;
            this.numIDPinReferenceVoltage.MaximumFloat = 5D;
            this.numIDPinReferenceVoltage.Minimum = 0;
            this.numIDPinReferenceVoltage.MinimumFloat = 0D;
            this.numIDPinReferenceVoltage.Name = "numIDPinReferenceVoltage";
            this.numIDPinReferenceVoltage.Size = new System.Drawing.Size(74, 23);
            this.numIDPinReferenceVoltage.TabIndex = 4;
            this.numIDPinReferenceVoltage.Text = "Reference";
            this.numIDPinReferenceVoltage.Thousands = false;
            this.numIDPinReferenceVoltage.Value = 0;
            this.numIDPinReferenceVoltage.ValueFloat = 3.3D;
            this.numIDPinReferenceVoltage.ValueType = ((LookAndFeel.Common.Helpers.eValueType)(5));
            // 
            // numIDPinAutoReadInterval
            // 
            this.numIDPinAutoReadInterval.DecimalPlaces = 3;
            this.numIDPinAutoReadInterval.EnforceMultiple = false;
            this.numIDPinAutoReadInterval.Font = new System.Drawing.Font("Arial", 8F);
            this.numIDPinAutoReadInterval.Increment = 1;
            this.numIDPinAutoReadInterval.IncrementFloat = 0.5D;
            this.numIDPinAutoReadInterval.Location = new System.Drawing.Point(6, 164);
            this.numIDPinAutoReadInterval.Maximum = 100;
            this.numIDPinAutoReadInterval.MaximumFloat = 5D;
            this.numIDPinAutoReadInterval.Minimum = 0;
            this.numIDPinAutoReadInterval.MinimumFloat = 0D;
            this.numIDPinAutoReadInterval.Name = "numIDPinAutoReadInterval";
            this.numIDPinAutoReadInterval.Size = new System.Drawing.Size(74, 23);
            this.numIDPinAutoReadInterval.TabIndex = 4;
            this.numIDPinAutoReadInterval.Text = "Interval";
            this.numIDPinAutoReadInterval.Thousands = false;
            this.numIDPinAutoReadInterval.Value = 500;
            this.numIDPinAutoReadInterval.ValueFloat = 0D;
            // 
            // chkIDPinAutoRead
            // 
            this.chkIDPinAutoRead.AutoSize = true;
            this.chkIDPinAutoRead.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIDPinAutoRead.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.chkIDPinAutoRead.Location = new System.Drawing.Point(96, 168);
            this.chkIDPinAutoRead.Name = "chkIDPinAutoRead";
            this.chkIDPinAutoRead.Size = new System.Drawing.Size(51, 18);
            this.chkIDPinAutoRead.TabIndex = 3;
            this.chkIDPinAutoRead.Text = "Auto";
            this.chkIDPinAutoRead.UseVisualStyleBackColor = true;
            this.chkIDPinAutoRead.CheckedChanged += new System.EventHandler(this.chkIDPinAutoRead_CheckedChanged);
            // 
            // btnIDPinStatClear
            // 
            this.btnIDPinStatClear.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.btnIDPinStatClear.Location = new System.Drawing.Point(232, 107);
            this.btnIDPinStatClear.Name = "btnIDPinStatClear";
            this.btnIDPinStatClear.Size = new System.Drawing.Size(60, 23);
            this.btnIDPinStatClear.TabIndex = 2;
            this.btnIDPinStatClear.Text = "Clear";
            this.btnIDPinStatClear.UseVisualStyleBackColor = true;
            this.btnIDPinStatClear.Click += new System.EventHandler(this.btnIDPinStatClear_Click);
            // 
            // btnReadIDPin
            // 
            this.btnReadIDPin.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.btnReadIDPin.Location = new System.Drawing.Point(86, 141);
            this.btnReadIDPin.Name = "btnReadIDPin";
            this.btnReadIDPin.Size = new System.Drawing.Size(60, 23);
            this.btnReadIDPin.TabIndex = 2;
            this.btnReadIDPin.Text = "Read";
            this.btnReadIDPin.UseVisualStyleBackColor = true;
            this.btnReadIDPin.Click += new System.EventHandler(this.btnReadIDPin_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(27, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 16);
            this.label6.TabIndex = 1;
            this.label6.Text = "Decimal";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(168, 82);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(57, 16);
            this.label13.TabIndex = 1;
            this.label13.Text = "Maximum";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(168, 55);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(55, 16);
            this.label12.TabIndex = 1;
            this.label12.Text = "Minimum";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(175, 30);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(50, 16);
            this.label11.TabIndex = 1;
            this.label11.Text = "Average";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 30);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 16);
            this.label5.TabIndex = 1;
            this.label5.Text = "Hexadecimal";
            // 
            // txtIDReadingOhms
            // 
            this.txtIDReadingOhms.Location = new System.Drawing.Point(86, 107);
            this.txtIDReadingOhms.Name = "txtIDReadingOhms";
            this.txtIDReadingOhms.ReadOnly = true;
            this.txtIDReadingOhms.Size = new System.Drawing.Size(60, 22);
            this.txtIDReadingOhms.TabIndex = 0;
            // 
            // txtIDReadingVolts
            // 
            this.txtIDReadingVolts.Location = new System.Drawing.Point(86, 80);
            this.txtIDReadingVolts.Name = "txtIDReadingVolts";
            this.txtIDReadingVolts.ReadOnly = true;
            this.txtIDReadingVolts.Size = new System.Drawing.Size(60, 22);
            this.txtIDReadingVolts.TabIndex = 0;
            // 
            // txtIDReadingDec
            // 
            this.txtIDReadingDec.Location = new System.Drawing.Point(86, 53);
            this.txtIDReadingDec.Name = "txtIDReadingDec";
            this.txtIDReadingDec.ReadOnly = true;
            this.txtIDReadingDec.Size = new System.Drawing.Size(60, 22);
            this.txtIDReadingDec.TabIndex = 0;
            // 
            // txtIDPinValueMax
            // 
            this.txtIDPinValueMax.Location = new System.Drawing.Point(232, 79);
            this.txtIDPinValueMax.Name = "txtIDPinValueMax";
            this.txtIDPinValueMax.ReadOnly = true;
            this.txtIDPinValueMax.Size = new System.Drawing.Size(60, 22);
            this.txtIDPinValueMax.TabIndex = 0;
            // 
            // txtIDPinValueMin
            // 
            this.txtIDPinValueMin.Location = new System.Drawing.Point(232, 53);
            this.txtIDPinValueMin.Name = "txtIDPinValueMin";
            this.txtIDPinValueMin.ReadOnly = true;
            this.txtIDPinValueMin.Size = new System.Drawing.Size(60, 22);
            this.txtIDPinValueMin.TabIndex = 0;
            // 
            // txtIDPinValueAverage
            // 
            this.txtIDPinValueAverage.Location = new System.Drawing.Point(232, 27);
            this.txtIDPinValueAverage.Name = "txtIDPinValueAverage";
            this.txtIDPinValueAverage.ReadOnly = true;
            this.txtIDPinValueAverage.Size = new System.Drawing.Size(60, 22);
            this.txtIDPinValueAverage.TabIndex = 0;
            // 
            // txtIDReadingHex
            // 
            this.txtIDReadingHex.Location = new System.Drawing.Point(86, 26);
            this.txtIDReadingHex.Name = "txtIDReadingHex";
            this.txtIDReadingHex.ReadOnly = true;
            this.txtIDReadingHex.Size = new System.Drawing.Size(60, 22);
            this.txtIDReadingHex.TabIndex = 0;
            // 
            // tpDSP
            // 
            this.tpDSP.Controls.Add(this.tcDspTabs);
            this.tpDSP.Location = new System.Drawing.Point(4, 25);
            this.tpDSP.Name = "tpDSP";
            this.tpDSP.Size = new System.Drawing.Size(604, 362);
            this.tpDSP.TabIndex = 5;
            this.tpDSP.Text = "DSP";
            this.tpDSP.UseVisualStyleBackColor = true;
            // 
            // tcDspTabs
            // 
            this.tcDspTabs.Controls.Add(this.tpDspBiquadCoefficients);
            this.tcDspTabs.Controls.Add(this.tpDspBiquadResponse);
            this.tcDspTabs.Font = new System.Drawing.Font("Arial", 9F);
            this.tcDspTabs.Location = new System.Drawing.Point(3, 3);
            this.tcDspTabs.Name = "tcDspTabs";
            this.tcDspTabs.SelectedIndex = 0;
            this.tcDspTabs.Size = new System.Drawing.Size(598, 359);
            this.tcDspTabs.TabIndex = 0;
            // 
            // tpDspBiquadCoefficients
            // 
            this.tpDspBiquadCoefficients.Controls.Add(this.btnDSPBiquadCoefficientsUpdate);
            this.tpDspBiquadCoefficients.Controls.Add(this.dgvDSPBiquadCoefficients);
            this.tpDspBiquadCoefficients.Location = new System.Drawing.Point(4, 25);
            this.tpDspBiquadCoefficients.Name = "tpDspBiquadCoefficients";
            this.tpDspBiquadCoefficients.Padding = new System.Windows.Forms.Padding(3);
            this.tpDspBiquadCoefficients.Size = new System.Drawing.Size(590, 330);
            this.tpDspBiquadCoefficients.TabIndex = 0;
            this.tpDspBiquadCoefficients.Text = "Biquad Coefficients";
            this.tpDspBiquadCoefficients.UseVisualStyleBackColor = true;
            // 
            // btnDSPBiquadCoefficientsUpdate
            // 
            this.btnDSPBiquadCoefficientsUpdate.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.btnDSPBiquadCoefficientsUpdate.Location = new System.Drawing.Point(6, 3);
            this.btnDSPBiquadCoefficientsUpdate.Name = "btnDSPBiquadCoefficientsUpdate";
            this.btnDSPBiquadCoefficientsUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnDSPBiquadCoefficientsUpdate.TabIndex = 1;
            this.btnDSPBiquadCoefficientsUpdate.Text = "Update";
            this.btnDSPBiquadCoefficientsUpdate.UseVisualStyleBackColor = true;
            // 
            // dgvDSPBiquadCoefficients
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDSPBiquadCoefficients.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDSPBiquadCoefficients.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDSPBiquadCoefficients.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBQ,
            this.colB0,
            this.colB1,
            this.colB2,
            this.colA1,
            this.colA2,
            this.colType,
            this.colF0,
            this.colQ,
            this.colGain});
            this.dgvDSPBiquadCoefficients.Location = new System.Drawing.Point(6, 30);
            this.dgvDSPBiquadCoefficients.Name = "dgvDSPBiquadCoefficients";
            this.dgvDSPBiquadCoefficients.RowHeadersVisible = false;
            this.dgvDSPBiquadCoefficients.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvDSPBiquadCoefficients.RowTemplate.Height = 17;
            this.dgvDSPBiquadCoefficients.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDSPBiquadCoefficients.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvDSPBiquadCoefficients.Size = new System.Drawing.Size(578, 298);
            this.dgvDSPBiquadCoefficients.TabIndex = 0;
            // 
            // colBQ
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colBQ.DefaultCellStyle = dataGridViewCellStyle3;
            this.colBQ.HeaderText = "BQ#";
            this.colBQ.Name = "colBQ";
            this.colBQ.ReadOnly = true;
            this.colBQ.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colBQ.Width = 38;
            // 
            // colB0
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colB0.DefaultCellStyle = dataGridViewCellStyle4;
            this.colB0.HeaderText = "b0";
            this.colB0.Name = "colB0";
            this.colB0.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colB0.Width = 55;
            // 
            // colB1
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colB1.DefaultCellStyle = dataGridViewCellStyle5;
            this.colB1.HeaderText = "b1";
            this.colB1.Name = "colB1";
            this.colB1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colB1.Width = 55;
            // 
            // colB2
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colB2.DefaultCellStyle = dataGridViewCellStyle6;
            this.colB2.HeaderText = "b2";
            this.colB2.Name = "colB2";
            this.colB2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colB2.Width = 55;
            // 
            // colA1
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colA1.DefaultCellStyle = dataGridViewCellStyle7;
            this.colA1.HeaderText = "a1";
            this.colA1.Name = "colA1";
            this.colA1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colA1.Width = 55;
            // 
            // colA2
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colA2.DefaultCellStyle = dataGridViewCellStyle8;
            this.colA2.HeaderText = "a2";
            this.colA2.Name = "colA2";
            this.colA2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colA2.Width = 55;
            // 
            // colType
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colType.DefaultCellStyle = dataGridViewCellStyle9;
            this.colType.HeaderText = "Type";
            this.colType.Name = "colType";
            this.colType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colType.Width = 105;
            // 
            // colF0
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colF0.DefaultCellStyle = dataGridViewCellStyle10;
            this.colF0.HeaderText = "f0";
            this.colF0.Name = "colF0";
            this.colF0.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colF0.Width = 56;
            // 
            // colQ
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colQ.DefaultCellStyle = dataGridViewCellStyle11;
            this.colQ.HeaderText = "Q";
            this.colQ.Name = "colQ";
            this.colQ.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colQ.Width = 50;
            // 
            // colGain
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colGain.DefaultCellStyle = dataGridViewCellStyle12;
            this.colGain.HeaderText = "Gain";
            this.colGain.Name = "colGain";
            this.colGain.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colGain.Width = 50;
            // 
            // tpDspBiquadResponse
            // 
            this.tpDspBiquadResponse.Location = new System.Drawing.Point(4, 25);
            this.tpDspBiquadResponse.Name = "tpDspBiquadResponse";
            this.tpDspBiquadResponse.Size = new System.Drawing.Size(590, 330);
            this.tpDspBiquadResponse.TabIndex = 1;
            this.tpDspBiquadResponse.Text = "Biquad Response";
            this.tpDspBiquadResponse.UseVisualStyleBackColor = true;
            // 
            // msMenus
            // 
            this.msMenus.BackColor = System.Drawing.Color.Transparent;
            this.msMenus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.interfacesToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.msMenus.Location = new System.Drawing.Point(0, 0);
            this.msMenus.Name = "msMenus";
            this.msMenus.Size = new System.Drawing.Size(624, 24);
            this.msMenus.TabIndex = 2;
            this.msMenus.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.firmwareUpdateToolStripMenuItem,
            this.logToolStripMenuItem,
            this.writeFPGAImageToolStripMenuItem,
            this.readFPGAImageToolStripMenuItem,
            this.programFPGAToolStripMenuItem,
            this.eraseFPGAImageToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.fileToolStripMenuItem.Text = "Tools";
            // 
            // firmwareUpdateToolStripMenuItem
            // 
            this.firmwareUpdateToolStripMenuItem.Name = "firmwareUpdateToolStripMenuItem";
            this.firmwareUpdateToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.firmwareUpdateToolStripMenuItem.Text = "Firmware Update";
            this.firmwareUpdateToolStripMenuItem.Click += new System.EventHandler(this.firmwareUpdateToolStripMenuItem_Click);
            // 
            // logToolStripMenuItem
            // 
            this.logToolStripMenuItem.Name = "logToolStripMenuItem";
            this.logToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.logToolStripMenuItem.Text = "Log";
            this.logToolStripMenuItem.Click += new System.EventHandler(this.logToolStripMenuItem_Click);
            // 
            // writeFPGAImageToolStripMenuItem
            // 
            this.writeFPGAImageToolStripMenuItem.Name = "writeFPGAImageToolStripMenuItem";
            this.writeFPGAImageToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.writeFPGAImageToolStripMenuItem.Text = "Write FPGA Image";
            this.writeFPGAImageToolStripMenuItem.Click += new System.EventHandler(this.writeFPGAImageToolStripMenuItem_Click);
            // 
            // readFPGAImageToolStripMenuItem
            // 
            this.readFPGAImageToolStripMenuItem.Name = "readFPGAImageToolStripMenuItem";
            this.readFPGAImageToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.readFPGAImageToolStripMenuItem.Text = "Read FPGA Image";
            this.readFPGAImageToolStripMenuItem.Click += new System.EventHandler(this.readFPGAImageToolStripMenuItem_Click);
            // 
            // programFPGAToolStripMenuItem
            // 
            this.programFPGAToolStripMenuItem.Name = "programFPGAToolStripMenuItem";
            this.programFPGAToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.programFPGAToolStripMenuItem.Text = "Program FPGA";
            // 
            // eraseFPGAImageToolStripMenuItem
            // 
            this.eraseFPGAImageToolStripMenuItem.Name = "eraseFPGAImageToolStripMenuItem";
            this.eraseFPGAImageToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.eraseFPGAImageToolStripMenuItem.Text = "Erase FPGA Image";
            this.eraseFPGAImageToolStripMenuItem.Click += new System.EventHandler(this.eraseFPGAImageToolStripMenuItem_Click);
            // 
            // interfacesToolStripMenuItem
            // 
            this.interfacesToolStripMenuItem.Name = "interfacesToolStripMenuItem";
            this.interfacesToolStripMenuItem.Size = new System.Drawing.Size(70, 20);
            this.interfacesToolStripMenuItem.Text = "Interfaces";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.tcTabs);
            this.Controls.Add(this.ssStatus);
            this.Controls.Add(this.msMenus);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.msMenus;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(640, 480);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "MainForm";
            this.Text = "AUDINT4 Interface Application";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mainForm_KeyDown);
            this.tcTabs.ResumeLayout(false);
            this.tpI2C.ResumeLayout(false);
            this.grpI2CData.ResumeLayout(false);
            this.grpI2CData.PerformLayout();
            this.grpI2CDeviceAddress.ResumeLayout(false);
            this.grpI2CDeviceAddress.PerformLayout();
            this.grpI2CDestination.ResumeLayout(false);
            this.grpI2CDestination.PerformLayout();
            this.grpI2CBaudRate.ResumeLayout(false);
            this.grpI2CBaudRate.PerformLayout();
            this.tpBoardCtrl.ResumeLayout(false);
            this.grpBoardConfigGPIO.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGpio)).EndInit();
            this.grpBoardControlControls.ResumeLayout(false);
            this.grpBoardControlControls.PerformLayout();
            this.grpBoardConfiglSupplies.ResumeLayout(false);
            this.grpBoardConfiglSupplies.PerformLayout();
            this.tpAudioControl.ResumeLayout(false);
            this.grpAudioClocking.ResumeLayout(false);
            this.grpAudioClocking.PerformLayout();
            this.tpSequences.ResumeLayout(false);
            this.grpSequencesFileOperations.ResumeLayout(false);
            this.grpSequencesMemoryOperations.ResumeLayout(false);
            this.tpAuxControls.ResumeLayout(false);
            this.grpIDPin.ResumeLayout(false);
            this.grpIDPin.PerformLayout();
            this.tpDSP.ResumeLayout(false);
            this.tcDspTabs.ResumeLayout(false);
            this.tpDspBiquadCoefficients.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDSPBiquadCoefficients)).EndInit();
            this.msMenus.ResumeLayout(false);
            this.msMenus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LookAndFeel.ADIStatusStrip ssStatus;
        private LookAndFeel.ADITabControl tcTabs;
        private System.Windows.Forms.TabPage tpI2C;
        private System.Windows.Forms.TabPage tpBoardCtrl;
        private System.Windows.Forms.MenuStrip msMenus;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firmwareUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem interfacesToolStripMenuItem;
        private System.Windows.Forms.RichTextBox txtOutput;
        private LookAndFeel.ADIGroupBox grpI2CData;
        private System.Windows.Forms.ComboBox cmbI2CDataOut;
        private LookAndFeel.ADIButton btnI2CExecute;
        private LookAndFeel.ADINumericUpDown numI2CReadCount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtI2CDataIn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private LookAndFeel.ADIGroupBox grpI2CDeviceAddress;
        private System.Windows.Forms.ComboBox cmbI2CSlaveAddress;
        private LookAndFeel.ADIButton btnI2CDeviceSearch;
        private System.Windows.Forms.Label lblI2CAddressBinary;
        private System.Windows.Forms.Label label1;
        private LookAndFeel.ADIGroupBox grpI2CDestination;
        private LookAndFeel.ADIRadioButton rbI2CTargetI2C2;
        private LookAndFeel.ADIRadioButton rbI2CTargetI2C1;
        private LookAndFeel.ADIGroupBox grpBoardConfiglSupplies;
        private LookAndFeel.ADICheckBox chkBoardConfigEnSupplyHPVDD;
        private LookAndFeel.ADICheckBox chkBoardConfigEnSupplyDVDDIO;
        private LookAndFeel.ADICheckBox chkBoardConfigEnSupplyDVDD;
        private LookAndFeel.ADICheckBox chkBoardConfigEnSupplyAVDD;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private LookAndFeel.ADICheckBox chkBoardConfigEnSupply5V;
        private LookAndFeel.ADICheckBox chkBoardConfigEnSupply3V3;
        private System.Windows.Forms.ToolStripMenuItem logToolStripMenuItem;
        private LookAndFeel.ADIGroupBox grpIDPin;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtIDReadingDec;
        private System.Windows.Forms.TextBox txtIDReadingHex;
        private LookAndFeel.ADINumericUpDown numIDPinAutoReadInterval;
        private LookAndFeel.ADICheckBox chkIDPinAutoRead;
        private LookAndFeel.ADIButton btnReadIDPin;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Timer timer1;
        private LookAndFeel.ADINumericUpDown numIDPinReferenceVoltage;
        private System.Windows.Forms.TextBox txtIDReadingVolts;
        private LookAndFeel.ADINumericUpDown numIDPinReferenceOffset;
        private System.Windows.Forms.TextBox txtIDReadingOhms;
        private LookAndFeel.ADINumericUpDown numIDPinPullupResistance;
        private LookAndFeel.ADIButton btnIDPinStatClear;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtIDPinValueMax;
        private System.Windows.Forms.TextBox txtIDPinValueMin;
        private System.Windows.Forms.TextBox txtIDPinValueAverage;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.TabPage tpSequences;
        private LookAndFeel.ADIGroupBox grpSequencesFileOperations;
        private LookAndFeel.ADIButton btnSequencesImportFile;
        private LookAndFeel.ADIButton btnSequencesExportFile;
        private LookAndFeel.ADIGroupBox grpSequencesExecution;
        private LookAndFeel.ADIGroupBox grpSequencesMemoryOperations;
        private LookAndFeel.ADIButton btnSequencesWriteNVM;
        private LookAndFeel.ADIButton btnSequencesReadNVM;
        private LookAndFeel.ADIHProgressBar prgSequences;
        private LookAndFeel.ADICheckBox chkBoardConfigSupplyAuto;
        private System.Windows.Forms.TabPage tpAuxControls;
        private LookAndFeel.ADIButton btnBoardControlSaveDefaults;
        private LookAndFeel.ADIButton btnBoardCtrlUpdate;
        private System.Windows.Forms.TextBox txtBoardConfigSupplyIOVDD;
        private System.Windows.Forms.TextBox txtBoardConfigSupplyI2CVDD;
        private System.Windows.Forms.TextBox txtBoardConfigSupplyHPVDD;
        private System.Windows.Forms.TextBox txtBoardConfigSupplyDVDDIO;
        private System.Windows.Forms.TextBox txtBoardConfigSupplyDVDD;
        private System.Windows.Forms.TextBox txtBoardConfigSupplyAVDD;
        private LookAndFeel.ADIGroupBox grpBoardControlControls;
        private System.Windows.Forms.TabPage tpAudioControl;
        private LookAndFeel.ADIGroupBox grpBoardConfigGPIO;
        private LookAndFeel.ADIGroupBox grpAudioClocking;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtAudioControlMclkFrequency;
        private System.Windows.Forms.DataGridView dgvGpio;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGpioTxtName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colGpioChkInput;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colGpioChkOutput;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colGpioChkLow;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colGpioChkHigh;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGpioTxtState;
        private System.Windows.Forms.Label label19;
        private LookAndFeel.ADIComboBox cmbBoardConfigUsbMode;
        private LookAndFeel.ADIButton btnBoardConfigRestoreFactoryDefaults;
        private System.Windows.Forms.TabPage tpDSP;
        private LookAndFeel.ADITabControl tcDspTabs;
        private System.Windows.Forms.TabPage tpDspBiquadCoefficients;
        private System.Windows.Forms.TabPage tpDspBiquadResponse;
        private System.Windows.Forms.DataGridView dgvDSPBiquadCoefficients;
        private LookAndFeel.ADIButton btnDSPBiquadCoefficientsUpdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBQ;
        private System.Windows.Forms.DataGridViewTextBoxColumn colB0;
        private System.Windows.Forms.DataGridViewTextBoxColumn colB1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colB2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colA1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colA2;
        private System.Windows.Forms.DataGridViewComboBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colF0;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQ;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGain;
        private LookAndFeel.ADIGroupBox grpI2CBaudRate;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtI2CBaudRate;
        private System.Windows.Forms.ToolStripMenuItem writeFPGAImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readFPGAImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem programFPGAToolStripMenuItem;
        private LookAndFeel.ADIRadioButton rbI2CTargetFPGA;
        private LookAndFeel.ADIHProgressBar prgMainProgress;
        private System.Windows.Forms.ToolStripMenuItem eraseFPGAImageToolStripMenuItem;
        private LookAndFeel.ADIRadioButton rbI2CTargetI2C3;
    }
}
