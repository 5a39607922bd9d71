namespace EVKitGUILibrary
{
    partial class EVKitGUI
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.filieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCtrl = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCtrlAndTest = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportIPXACTXMLToRegMapFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportRevisionHistoryFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportRegMapFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeRegMapFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.readRevIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readDevIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupWriteModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.interfaceSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.audioInterface3AdvancedUsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.audioInterface4AdvancedUsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsDevToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertBFTableToRegMapFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateBitFieldTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateMaskInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.internalLinksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jIRAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.boardTrackerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eVKitHardwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.panelTab = new System.Windows.Forms.Panel();
            this.buttonConnect = new LookAndFeel.ADIButton();
            this.buttonReadAll = new LookAndFeel.ADIButton();
            this.buttonWriteAll = new LookAndFeel.ADIButton();
            this.ADIButtonReset = new LookAndFeel.ADIButton();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxActiveDeviceAddress = new LookAndFeel.ADIComboBox();
            this.labelDemo = new System.Windows.Forms.Label();
            this.labelGroupConfig = new System.Windows.Forms.Label();
            this.labelGroupAddressEnabled = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonSWEN0 = new LookAndFeel.ADIButton();
            this.buttonSWEN1 = new LookAndFeel.ADIButton();
            this.pictureEN = new System.Windows.Forms.PictureBox();
            this.buttonReadTemp = new LookAndFeel.ADIButton();
            this.textBoxTemp = new System.Windows.Forms.TextBox();
            this.ADIButtonEnterTestMode = new LookAndFeel.ADIButton();
            this.ADIButtonExitTestMode = new LookAndFeel.ADIButton();
            this.ADIButtonHideTest = new LookAndFeel.ADIButton();
            this.labelDevTestModeStatus = new System.Windows.Forms.Label();
            this.pictureBoxDevTestModeState = new System.Windows.Forms.PictureBox();
            this.ADIGroupBoxAudioMode = new LookAndFeel.ADIGroupBox();
            this.labelAIMODE = new System.Windows.Forms.Label();
            this.ADIRadioButtonSoundwire = new LookAndFeel.ADIRadioButton();
            this.ADIRadioButtonPDM = new LookAndFeel.ADIRadioButton();
            this.panelTabs = new System.Windows.Forms.Panel();
            this.ADITabControlMain = new LookAndFeel.ADITabControl();
            this.tabPageBlockDiagram = new System.Windows.Forms.TabPage();
            this.splitContainerDiagramTab = new System.Windows.Forms.SplitContainer();
            this.tabPageLog = new System.Windows.Forms.TabPage();
            this.richTextBoxLog = new System.Windows.Forms.RichTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.textBoxRegAddr = new System.Windows.Forms.TextBox();
            this.ADIButtonRead = new LookAndFeel.ADIButton();
            this.ADIButtonClearCommLog = new LookAndFeel.ADIButton();
            this.ADIStatusStrip1 = new LookAndFeel.ADIStatusStrip();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.panelTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevTestModeState)).BeginInit();
            this.ADIGroupBoxAudioMode.SuspendLayout();
            this.panelTabs.SuspendLayout();
            this.ADITabControlMain.SuspendLayout();
            this.tabPageBlockDiagram.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDiagramTab)).BeginInit();
            this.splitContainerDiagramTab.SuspendLayout();
            this.tabPageLog.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filieToolStripMenuItem,
            this.deviceToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolsDevToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1280, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // filieToolStripMenuItem
            // 
            this.filieToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadSettingsToolStripMenuItem,
            this.saveCtrl,
            this.saveCtrlAndTest,
            this.exportToolStripMenuItem,
            this.changeRegMapFileToolStripMenuItem,
            this.toolStripMenuItem3,
            this.exitToolStripMenuItem});
            this.filieToolStripMenuItem.Name = "filieToolStripMenuItem";
            this.filieToolStripMenuItem.Text = "File";
            // 
            // loadSettingsToolStripMenuItem
            // 
            this.loadSettingsToolStripMenuItem.Name = "loadSettingsToolStripMenuItem";
            this.loadSettingsToolStripMenuItem.Text = "Load Register Settings...";
            this.loadSettingsToolStripMenuItem.Click += new System.EventHandler(this.loadSettingsToolStripMenuItem_Click);
            // 
            // saveCtrl
            // 
            this.saveCtrl.Name = "saveCtrl";
            this.saveCtrl.Text = "Save Control Register Settings...";
            this.saveCtrl.Click += new System.EventHandler(this.saveSettingsToolStripMenuItem_Click);
            // 
            // saveCtrlAndTest
            // 
            this.saveCtrlAndTest.Name = "saveCtrlAndTest";
            this.saveCtrlAndTest.Text = "Save Control && Test Register Settings...";
            this.saveCtrlAndTest.Visible = false;
            this.saveCtrlAndTest.Click += new System.EventHandler(this.saveSettingsToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportIPXACTXMLToRegMapFileToolStripMenuItem,
            this.exportRevisionHistoryFileToolStripMenuItem,
            this.exportRegMapFileToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Text = "Export";
            this.exportToolStripMenuItem.Visible = false;
            // 
            // exportIPXACTXMLToRegMapFileToolStripMenuItem
            // 
            this.exportIPXACTXMLToRegMapFileToolStripMenuItem.Name = "exportIPXACTXMLToRegMapFileToolStripMenuItem";
            this.exportIPXACTXMLToRegMapFileToolStripMenuItem.Text = "IP-XACT XML To Reg Map File";
            // 
            // exportRevisionHistoryFileToolStripMenuItem
            // 
            this.exportRevisionHistoryFileToolStripMenuItem.Name = "exportRevisionHistoryFileToolStripMenuItem";
            this.exportRevisionHistoryFileToolStripMenuItem.Text = "Revision History File";
            this.exportRevisionHistoryFileToolStripMenuItem.Visible = false;
            // 
            // exportRegMapFileToolStripMenuItem
            // 
            this.exportRegMapFileToolStripMenuItem.Name = "exportRegMapFileToolStripMenuItem";
            this.exportRegMapFileToolStripMenuItem.Text = "Reg Map File";
            this.exportRegMapFileToolStripMenuItem.Visible = false;
            // 
            // changeRegMapFileToolStripMenuItem
            // 
            this.changeRegMapFileToolStripMenuItem.Name = "changeRegMapFileToolStripMenuItem";
            this.changeRegMapFileToolStripMenuItem.Text = "Change Reg Map File...";
            this.changeRegMapFileToolStripMenuItem.Visible = false;
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.toolStripMenuItem4,
            this.resetToolStripMenuItem,
            this.readAllToolStripMenuItem,
            this.writeAllToolStripMenuItem,
            this.toolStripMenuItem5,
            this.readRevIDToolStripMenuItem,
            this.readDevIDToolStripMenuItem,
            this.groupWriteModeToolStripMenuItem});
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            this.deviceToolStripMenuItem.Text = "Device";
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Text = "Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Text = "Reset";
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // readAllToolStripMenuItem
            // 
            this.readAllToolStripMenuItem.Name = "readAllToolStripMenuItem";
            this.readAllToolStripMenuItem.Text = "Read All";
            this.readAllToolStripMenuItem.Click += new System.EventHandler(this.readAllToolStripMenuItem_Click);
            // 
            // writeAllToolStripMenuItem
            // 
            this.writeAllToolStripMenuItem.Name = "writeAllToolStripMenuItem";
            this.writeAllToolStripMenuItem.Text = "Write All";
            this.writeAllToolStripMenuItem.Click += new System.EventHandler(this.writeAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            // 
            // readRevIDToolStripMenuItem
            // 
            this.readRevIDToolStripMenuItem.Name = "readRevIDToolStripMenuItem";
            this.readRevIDToolStripMenuItem.Text = "Read RevID";
            this.readRevIDToolStripMenuItem.Click += new System.EventHandler(this.readRevIDToolStripMenuItem_Click);
            // 
            // readDevIDToolStripMenuItem
            // 
            this.readDevIDToolStripMenuItem.Name = "readDevIDToolStripMenuItem";
            this.readDevIDToolStripMenuItem.Text = "Read DevID";
            this.readDevIDToolStripMenuItem.Click += new System.EventHandler(this.readDevIDToolStripMenuItem_Click);
            // 
            // groupWriteModeToolStripMenuItem
            // 
            this.groupWriteModeToolStripMenuItem.Name = "groupWriteModeToolStripMenuItem";
            this.groupWriteModeToolStripMenuItem.Text = "Group Write Mode";
            this.groupWriteModeToolStripMenuItem.Click += new System.EventHandler(this.groupWriteModeModeToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.interfaceSelectionToolStripMenuItem,
            this.audioInterface3AdvancedUsersToolStripMenuItem,
            this.audioInterface4AdvancedUsersToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Text = "Options";
            // 
            // interfaceSelectionToolStripMenuItem
            // 
            this.interfaceSelectionToolStripMenuItem.Name = "interfaceSelectionToolStripMenuItem";
            this.interfaceSelectionToolStripMenuItem.Text = "Interface Selection";
            // 
            // audioInterface3AdvancedUsersToolStripMenuItem
            // 
            this.audioInterface3AdvancedUsersToolStripMenuItem.Name = "audioInterface3AdvancedUsersToolStripMenuItem";
            this.audioInterface3AdvancedUsersToolStripMenuItem.Text = "Audio Interface 3 (Advanced Users)";
            this.audioInterface3AdvancedUsersToolStripMenuItem.Visible = false;
            this.audioInterface3AdvancedUsersToolStripMenuItem.Click += new System.EventHandler(this.audioInterface3AdvancedUsersToolStripMenuItem_Click);
            // 
            // audioInterface4AdvancedUsersToolStripMenuItem
            // 
            this.audioInterface4AdvancedUsersToolStripMenuItem.Name = "audioInterface4AdvancedUsersToolStripMenuItem";
            this.audioInterface4AdvancedUsersToolStripMenuItem.Text = "Audio Interface 4 (Advanced Users)";
            this.audioInterface4AdvancedUsersToolStripMenuItem.Visible = false;
            this.audioInterface4AdvancedUsersToolStripMenuItem.Click += new System.EventHandler(this.audioInterface4AdvancedUsersToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchBarToolStripMenuItem,
            this.communicationLogToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "View";
            // 
            // searchBarToolStripMenuItem
            // 
            this.searchBarToolStripMenuItem.CheckOnClick = true;
            this.searchBarToolStripMenuItem.Enabled = false;
            this.searchBarToolStripMenuItem.Name = "searchBarToolStripMenuItem";
            this.searchBarToolStripMenuItem.Text = "Search Bar";
            this.searchBarToolStripMenuItem.Click += new System.EventHandler(this.searchBarToolStripMenuItem_Click);
            // 
            // communicationLogToolStripMenuItem
            // 
            this.communicationLogToolStripMenuItem.Checked = true;
            this.communicationLogToolStripMenuItem.CheckOnClick = true;
            this.communicationLogToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.communicationLogToolStripMenuItem.Name = "communicationLogToolStripMenuItem";
            this.communicationLogToolStripMenuItem.Text = "Communication Log";
            this.communicationLogToolStripMenuItem.Click += new System.EventHandler(this.communicationLogToolStripMenuItem_Click);
            // 
            // toolsDevToolStripMenuItem
            // 
            this.toolsDevToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.convertBFTableToRegMapFileToolStripMenuItem,
            this.generateBitFieldTableToolStripMenuItem,
            this.generateMaskInfoToolStripMenuItem});
            this.toolsDevToolStripMenuItem.Name = "toolsDevToolStripMenuItem";
            this.toolsDevToolStripMenuItem.Text = "Developer Tools";
            this.toolsDevToolStripMenuItem.Visible = false;
            // 
            // convertBFTableToRegMapFileToolStripMenuItem
            // 
            this.convertBFTableToRegMapFileToolStripMenuItem.Name = "convertBFTableToRegMapFileToolStripMenuItem";
            this.convertBFTableToRegMapFileToolStripMenuItem.Text = "Convert Bit Field Table To IP-XACT File...";
            this.convertBFTableToRegMapFileToolStripMenuItem.Click += new System.EventHandler(this.convertBFTableToRegMapFileToolStripMenuItem_Click);
            // 
            // generateBitFieldTableToolStripMenuItem
            // 
            this.generateBitFieldTableToolStripMenuItem.Name = "generateBitFieldTableToolStripMenuItem";
            this.generateBitFieldTableToolStripMenuItem.Text = "Generate Bit Field Table...";
            this.generateBitFieldTableToolStripMenuItem.Click += new System.EventHandler(this.generateBFTableToolStripMenuItem_Click);
            // 
            // generateMaskInfoToolStripMenuItem
            // 
            this.generateMaskInfoToolStripMenuItem.Name = "generateMaskInfoToolStripMenuItem";
            this.generateMaskInfoToolStripMenuItem.Text = "Generate Register Table (Mask Info)...";
            this.generateMaskInfoToolStripMenuItem.Click += new System.EventHandler(this.generateRegMapTableToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.releaseNotesToolStripMenuItem,
            this.internalLinksToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // releaseNotesToolStripMenuItem
            // 
            this.releaseNotesToolStripMenuItem.Name = "releaseNotesToolStripMenuItem";
            this.releaseNotesToolStripMenuItem.Text = "Release Notes";
            this.releaseNotesToolStripMenuItem.Visible = false;
            this.releaseNotesToolStripMenuItem.Click += new System.EventHandler(this.revisionHistoryToolStripMenuItem_Click);
            // 
            // internalLinksToolStripMenuItem
            // 
            this.internalLinksToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.jIRAToolStripMenuItem,
            this.boardTrackerToolStripMenuItem,
            this.registerMapToolStripMenuItem,
            this.eVKitHardwareToolStripMenuItem});
            this.internalLinksToolStripMenuItem.Name = "internalLinksToolStripMenuItem";
            this.internalLinksToolStripMenuItem.Text = "Internal Links";
            this.internalLinksToolStripMenuItem.Visible = false;
            // 
            // jIRAToolStripMenuItem
            // 
            this.jIRAToolStripMenuItem.Name = "jIRAToolStripMenuItem";
            this.jIRAToolStripMenuItem.Text = "JIRA";
            this.jIRAToolStripMenuItem.Click += new System.EventHandler(this.jIRAToolStripMenuItem_Click);
            // 
            // boardTrackerToolStripMenuItem
            // 
            this.boardTrackerToolStripMenuItem.Name = "boardTrackerToolStripMenuItem";
            this.boardTrackerToolStripMenuItem.Text = "Board Tracker";
            this.boardTrackerToolStripMenuItem.Click += new System.EventHandler(this.boardTrackerToolStripMenuItem_Click);
            // 
            // registerMapToolStripMenuItem
            // 
            this.registerMapToolStripMenuItem.Name = "registerMapToolStripMenuItem";
            this.registerMapToolStripMenuItem.Text = "Register Map";
            this.registerMapToolStripMenuItem.Click += new System.EventHandler(this.regmapToolStripMenuItem_Click);
            // 
            // eVKitHardwareToolStripMenuItem
            // 
            this.eVKitHardwareToolStripMenuItem.Name = "eVKitHardwareToolStripMenuItem";
            this.eVKitHardwareToolStripMenuItem.Text = "EVKit Hardware";
            this.eVKitHardwareToolStripMenuItem.Click += new System.EventHandler(this.eVKitHardwareToolStripMenuItem_Click);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 24);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerMain.Panel1.Controls.Add(this.panelTab);
            this.splitContainerMain.Panel2.Controls.Add(this.panelTabs);
            this.splitContainerMain.Size = new System.Drawing.Size(1280, 754);
            this.splitContainerMain.SplitterDistance = 72;
            this.splitContainerMain.TabIndex = 1;
            // 
            // panelTab
            // 
            this.panelTab.Controls.Add(this.buttonConnect);
            this.panelTab.Controls.Add(this.buttonReadAll);
            this.panelTab.Controls.Add(this.buttonWriteAll);
            this.panelTab.Controls.Add(this.ADIButtonReset);
            this.panelTab.Controls.Add(this.label1);
            this.panelTab.Controls.Add(this.comboBoxActiveDeviceAddress);
            this.panelTab.Controls.Add(this.labelDemo);
            this.panelTab.Controls.Add(this.labelGroupConfig);
            this.panelTab.Controls.Add(this.labelGroupAddressEnabled);
            this.panelTab.Controls.Add(this.label2);
            this.panelTab.Controls.Add(this.buttonSWEN0);
            this.panelTab.Controls.Add(this.buttonSWEN1);
            this.panelTab.Controls.Add(this.pictureEN);
            this.panelTab.Controls.Add(this.buttonReadTemp);
            this.panelTab.Controls.Add(this.textBoxTemp);
            this.panelTab.Controls.Add(this.ADIButtonEnterTestMode);
            this.panelTab.Controls.Add(this.ADIButtonExitTestMode);
            this.panelTab.Controls.Add(this.ADIButtonHideTest);
            this.panelTab.Controls.Add(this.labelDevTestModeStatus);
            this.panelTab.Controls.Add(this.pictureBoxDevTestModeState);
            this.panelTab.Controls.Add(this.ADIGroupBoxAudioMode);
            this.panelTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTab.Name = "panelTab";
            this.panelTab.TabIndex = 0;
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(8, 6);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(90, 25);
            this.buttonConnect.TabIndex = 0;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // buttonReadAll
            // 
            this.buttonReadAll.Enabled = false;
            this.buttonReadAll.Location = new System.Drawing.Point(104, 6);
            this.buttonReadAll.Name = "buttonReadAll";
            this.buttonReadAll.Size = new System.Drawing.Size(90, 25);
            this.buttonReadAll.TabIndex = 1;
            this.buttonReadAll.Text = "Read All";
            this.buttonReadAll.Click += new System.EventHandler(this.buttonReadAll_Click);
            // 
            // buttonWriteAll
            // 
            this.buttonWriteAll.Enabled = false;
            this.buttonWriteAll.Location = new System.Drawing.Point(200, 6);
            this.buttonWriteAll.Name = "buttonWriteAll";
            this.buttonWriteAll.Size = new System.Drawing.Size(90, 25);
            this.buttonWriteAll.TabIndex = 2;
            this.buttonWriteAll.Text = "Write All";
            this.buttonWriteAll.Click += new System.EventHandler(this.buttonWriteAll_Click);
            // 
            // ADIButtonReset
            // 
            this.ADIButtonReset.Location = new System.Drawing.Point(296, 6);
            this.ADIButtonReset.Name = "ADIButtonReset";
            this.ADIButtonReset.Size = new System.Drawing.Size(90, 25);
            this.ADIButtonReset.TabIndex = 3;
            this.ADIButtonReset.Text = "Reset";
            this.ADIButtonReset.Visible = false;
            this.ADIButtonReset.Click += new System.EventHandler(this.ADIButtonReset_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(400, 11);
            this.label1.Name = "label1";
            this.label1.Text = "Device Address:";
            // 
            // comboBoxActiveDeviceAddress
            // 
            this.comboBoxActiveDeviceAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxActiveDeviceAddress.Location = new System.Drawing.Point(496, 7);
            this.comboBoxActiveDeviceAddress.Name = "comboBoxActiveDeviceAddress";
            this.comboBoxActiveDeviceAddress.Size = new System.Drawing.Size(80, 23);
            this.comboBoxActiveDeviceAddress.TabIndex = 4;
            this.comboBoxActiveDeviceAddress.SelectedIndexChanged += new System.EventHandler(this.comboBoxActiveDeviceAddress_SelectedIndexChanged);
            // 
            // labelDemo
            // 
            this.labelDemo.AutoSize = true;
            this.labelDemo.ForeColor = System.Drawing.Color.Red;
            this.labelDemo.Location = new System.Drawing.Point(590, 11);
            this.labelDemo.Name = "labelDemo";
            this.labelDemo.Text = "DEMO MODE";
            // 
            // labelGroupConfig
            // 
            this.labelGroupConfig.AutoSize = true;
            this.labelGroupConfig.Location = new System.Drawing.Point(690, 11);
            this.labelGroupConfig.Name = "labelGroupConfig";
            this.labelGroupConfig.Text = "Group Write Configured";
            this.labelGroupConfig.Visible = false;
            // 
            // labelGroupAddressEnabled
            // 
            this.labelGroupAddressEnabled.AutoSize = true;
            this.labelGroupAddressEnabled.Location = new System.Drawing.Point(690, 11);
            this.labelGroupAddressEnabled.Name = "labelGroupAddressEnabled";
            this.labelGroupAddressEnabled.Text = "Group Address Enabled";
            this.labelGroupAddressEnabled.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 44);
            this.label2.Name = "label2";
            this.label2.Text = "SW Enable:";
            // 
            // buttonSWEN0
            // 
            this.buttonSWEN0.Enabled = false;
            this.buttonSWEN0.Location = new System.Drawing.Point(80, 39);
            this.buttonSWEN0.Name = "buttonSWEN0";
            this.buttonSWEN0.Size = new System.Drawing.Size(40, 25);
            this.buttonSWEN0.TabIndex = 5;
            this.buttonSWEN0.Text = "0";
            this.buttonSWEN0.Click += new System.EventHandler(this.buttonSWEN0_Click);
            // 
            // buttonSWEN1
            // 
            this.buttonSWEN1.Enabled = false;
            this.buttonSWEN1.Location = new System.Drawing.Point(124, 39);
            this.buttonSWEN1.Name = "buttonSWEN1";
            this.buttonSWEN1.Size = new System.Drawing.Size(40, 25);
            this.buttonSWEN1.TabIndex = 6;
            this.buttonSWEN1.Text = "1";
            this.buttonSWEN1.Click += new System.EventHandler(this.buttonSWEN1_Click);
            // 
            // pictureEN
            // 
            this.pictureEN.Image = global::EVKitGUILibrary.Properties.Resources.GreyStatus_15px;
            this.pictureEN.Location = new System.Drawing.Point(170, 44);
            this.pictureEN.Name = "pictureEN";
            this.pictureEN.Size = new System.Drawing.Size(15, 15);
            this.pictureEN.TabStop = false;
            // 
            // buttonReadTemp
            // 
            this.buttonReadTemp.Location = new System.Drawing.Point(200, 39);
            this.buttonReadTemp.Name = "buttonReadTemp";
            this.buttonReadTemp.Size = new System.Drawing.Size(90, 25);
            this.buttonReadTemp.TabIndex = 7;
            this.buttonReadTemp.Text = "Read Temp";
            this.buttonReadTemp.Visible = false;
            this.buttonReadTemp.Click += new System.EventHandler(this.buttonReadTemp_Click);
            // 
            // textBoxTemp
            // 
            this.textBoxTemp.Location = new System.Drawing.Point(296, 40);
            this.textBoxTemp.Name = "textBoxTemp";
            this.textBoxTemp.ReadOnly = true;
            this.textBoxTemp.Size = new System.Drawing.Size(80, 23);
            this.textBoxTemp.TabStop = false;
            this.textBoxTemp.Visible = false;
            // 
            // ADIButtonEnterTestMode
            // 
            this.ADIButtonEnterTestMode.Location = new System.Drawing.Point(400, 39);
            this.ADIButtonEnterTestMode.Name = "ADIButtonEnterTestMode";
            this.ADIButtonEnterTestMode.Size = new System.Drawing.Size(110, 25);
            this.ADIButtonEnterTestMode.TabIndex = 8;
            this.ADIButtonEnterTestMode.Text = "Enter Test Mode";
            this.ADIButtonEnterTestMode.Visible = false;
            this.ADIButtonEnterTestMode.Click += new System.EventHandler(this.RALDARENButtonEnterTestMode_Click);
            // 
            // ADIButtonExitTestMode
            // 
            this.ADIButtonExitTestMode.Location = new System.Drawing.Point(516, 39);
            this.ADIButtonExitTestMode.Name = "ADIButtonExitTestMode";
            this.ADIButtonExitTestMode.Size = new System.Drawing.Size(110, 25);
            this.ADIButtonExitTestMode.TabIndex = 9;
            this.ADIButtonExitTestMode.Text = "Exit Test Mode";
            this.ADIButtonExitTestMode.Visible = false;
            this.ADIButtonExitTestMode.Click += new System.EventHandler(this.RALDARENButtonExitTestMode_Click);
            // 
            // ADIButtonHideTest
            // 
            this.ADIButtonHideTest.Location = new System.Drawing.Point(632, 39);
            this.ADIButtonHideTest.Name = "ADIButtonHideTest";
            this.ADIButtonHideTest.Size = new System.Drawing.Size(90, 25);
            this.ADIButtonHideTest.TabIndex = 10;
            this.ADIButtonHideTest.Text = "Hide Test";
            this.ADIButtonHideTest.Visible = false;
            this.ADIButtonHideTest.Click += new System.EventHandler(this.RALDARENButtonHideTest_Click);
            // 
            // labelDevTestModeStatus
            // 
            this.labelDevTestModeStatus.AutoSize = true;
            this.labelDevTestModeStatus.Location = new System.Drawing.Point(730, 44);
            this.labelDevTestModeStatus.Name = "labelDevTestModeStatus";
            this.labelDevTestModeStatus.Text = "Device Test Mode:";
            this.labelDevTestModeStatus.Visible = false;
            // 
            // pictureBoxDevTestModeState
            // 
            this.pictureBoxDevTestModeState.Image = global::EVKitGUILibrary.Properties.Resources.GreyStatus_15px;
            this.pictureBoxDevTestModeState.Location = new System.Drawing.Point(840, 44);
            this.pictureBoxDevTestModeState.Name = "pictureBoxDevTestModeState";
            this.pictureBoxDevTestModeState.Size = new System.Drawing.Size(15, 15);
            this.pictureBoxDevTestModeState.TabStop = false;
            this.pictureBoxDevTestModeState.Visible = false;
            // 
            // ADIGroupBoxAudioMode
            // 
            this.ADIGroupBoxAudioMode.Controls.Add(this.labelAIMODE);
            this.ADIGroupBoxAudioMode.Controls.Add(this.ADIRadioButtonSoundwire);
            this.ADIGroupBoxAudioMode.Controls.Add(this.ADIRadioButtonPDM);
            this.ADIGroupBoxAudioMode.Location = new System.Drawing.Point(870, 2);
            this.ADIGroupBoxAudioMode.Name = "ADIGroupBoxAudioMode";
            this.ADIGroupBoxAudioMode.Size = new System.Drawing.Size(120, 66);
            this.ADIGroupBoxAudioMode.Text = "Audio Mode";
            this.ADIGroupBoxAudioMode.Visible = false;
            // 
            // labelAIMODE
            // 
            this.labelAIMODE.AutoSize = true;
            this.labelAIMODE.Location = new System.Drawing.Point(6, 4);
            this.labelAIMODE.Name = "labelAIMODE";
            this.labelAIMODE.Text = "Audio Mode";
            // 
            // ADIRadioButtonSoundwire
            // 
            this.ADIRadioButtonSoundwire.Location = new System.Drawing.Point(6, 22);
            this.ADIRadioButtonSoundwire.Name = "ADIRadioButtonSoundwire";
            this.ADIRadioButtonSoundwire.Size = new System.Drawing.Size(100, 20);
            this.ADIRadioButtonSoundwire.Text = "SoundWire";
            this.ADIRadioButtonSoundwire.CheckedChanged += new System.EventHandler(this.RALDARENRadioButtonAudioMode_CheckedChanged);
            // 
            // ADIRadioButtonPDM
            // 
            this.ADIRadioButtonPDM.Location = new System.Drawing.Point(6, 42);
            this.ADIRadioButtonPDM.Name = "ADIRadioButtonPDM";
            this.ADIRadioButtonPDM.Size = new System.Drawing.Size(100, 20);
            this.ADIRadioButtonPDM.Text = "PDM";
            this.ADIRadioButtonPDM.CheckedChanged += new System.EventHandler(this.RALDARENRadioButtonAudioMode_CheckedChanged);
            // 
            // panelTabs
            // 
            this.panelTabs.Controls.Add(this.ADITabControlMain);
            this.panelTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTabs.Name = "panelTabs";
            this.panelTabs.TabIndex = 0;
            // 
            // ADITabControlMain
            // 
            this.ADITabControlMain.Controls.Add(this.tabPageBlockDiagram);
            this.ADITabControlMain.Controls.Add(this.tabPageLog);
            this.ADITabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ADITabControlMain.Name = "ADITabControlMain";
            this.ADITabControlMain.SelectedIndex = 0;
            this.ADITabControlMain.TabIndex = 0;
            this.ADITabControlMain.SelectedIndexChanged += new System.EventHandler(this.ADITabControlMain_SelectedIndexChanged);
            // 
            // tabPageBlockDiagram
            // 
            this.tabPageBlockDiagram.Controls.Add(this.splitContainerDiagramTab);
            this.tabPageBlockDiagram.Name = "tabPageBlockDiagram";
            this.tabPageBlockDiagram.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBlockDiagram.Text = "Block Diagram";
            this.tabPageBlockDiagram.UseVisualStyleBackColor = true;
            this.tabPageBlockDiagram.SizeChanged += new System.EventHandler(this.SizeFrontPage_SizeChanged);
            // 
            // splitContainerDiagramTab
            // 
            this.splitContainerDiagramTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerDiagramTab.Name = "splitContainerDiagramTab";
            this.splitContainerDiagramTab.TabIndex = 0;
            // 
            // tabPageLog
            // 
            this.tabPageLog.Controls.Add(this.richTextBoxLog);
            this.tabPageLog.Controls.Add(this.panel2);
            this.tabPageLog.Name = "tabPageLog";
            this.tabPageLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLog.Tag = 99;
            this.tabPageLog.Text = "Communication Log";
            this.tabPageLog.UseVisualStyleBackColor = true;
            // 
            // richTextBoxLog
            // 
            this.richTextBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxLog.Name = "richTextBoxLog";
            this.richTextBoxLog.ReadOnly = true;
            this.richTextBoxLog.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.textBoxRegAddr);
            this.panel2.Controls.Add(this.ADIButtonRead);
            this.panel2.Controls.Add(this.ADIButtonClearCommLog);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1270, 34);
            this.panel2.TabIndex = 0;
            // 
            // textBoxRegAddr
            // 
            this.textBoxRegAddr.Location = new System.Drawing.Point(4, 6);
            this.textBoxRegAddr.MaxLength = 6;
            this.textBoxRegAddr.Name = "textBoxRegAddr";
            this.textBoxRegAddr.Size = new System.Drawing.Size(80, 23);
            this.textBoxRegAddr.TabIndex = 0;
            this.textBoxRegAddr.Text = "0x";
            this.textBoxRegAddr.Enter += new System.EventHandler(this.textBoxRegAddr_Enter);
            // 
            // ADIButtonRead
            // 
            this.ADIButtonRead.Location = new System.Drawing.Point(90, 4);
            this.ADIButtonRead.Name = "ADIButtonRead";
            this.ADIButtonRead.Size = new System.Drawing.Size(80, 25);
            this.ADIButtonRead.TabIndex = 1;
            this.ADIButtonRead.Text = "Read";
            this.ADIButtonRead.Click += new System.EventHandler(this.RALDARENButtonRead_Click);
            // 
            // ADIButtonClearCommLog
            // 
            this.ADIButtonClearCommLog.Location = new System.Drawing.Point(176, 4);
            this.ADIButtonClearCommLog.Name = "ADIButtonClearCommLog";
            this.ADIButtonClearCommLog.Size = new System.Drawing.Size(80, 25);
            this.ADIButtonClearCommLog.TabIndex = 2;
            this.ADIButtonClearCommLog.Text = "Clear Log";
            this.ADIButtonClearCommLog.Click += new System.EventHandler(this.RALDARENButtonClearCommLog_Click);
            // 
            // ADIStatusStrip1
            // 
            this.ADIStatusStrip1.Name = "ADIStatusStrip1";
            this.ADIStatusStrip1.SectionsNumberOf = 4;
            this.ADIStatusStrip1.TabIndex = 2;
            // 
            // EVKitGUI
            // 
            this.AllowDrop = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.ADIStatusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "EVKitGUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EVKit GUI";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.EVKitGUI_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.EVKitGUI_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.EVKitGUI_DragEnter);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.panelTab.ResumeLayout(false);
            this.panelTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevTestModeState)).EndInit();
            this.ADIGroupBoxAudioMode.ResumeLayout(false);
            this.ADIGroupBoxAudioMode.PerformLayout();
            this.panelTabs.ResumeLayout(false);
            this.ADITabControlMain.ResumeLayout(false);
            this.tabPageBlockDiagram.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDiagramTab)).EndInit();
            this.splitContainerDiagramTab.ResumeLayout(false);
            this.tabPageLog.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
