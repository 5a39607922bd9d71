/*
 * Main window of a desktop tool that drives an audio interface board through an AI3COM object. The
 * constructor takes or creates the board and supply limits, then InitializeApplication builds the
 * controls, subscribes to board events and connects to the first listed board.
 * InterfaceBoardConnected then reads firmware version, supplies, DAI, clocking, channel maps and
 * signal generator state into the controls. Board events can arrive off the UI thread, so the
 * output, status-strip, menu and enable helpers re-invoke themselves through Invoke when needed.
 * Closing the form detaches the handlers, and key shortcuts drive the I2C controls and toggle the
 * hidden controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using AUDINT4Interface;

namespace AUDINT3Interface {
	public partial class MainForm : System.Windows.Forms.Form {
		/// <summary>
		/// All board traffic goes through this object; its events are attached in
		/// InitializeApplication and detached again in MainForm_FormClosing and the finalizer.
		/// </summary>
		private AUDINT3Comms.AI3COM board;
		private AutomationServer _automationServer;
		/// <summary>
		/// One-shot timer that blanks status-strip slot 0 five seconds after
		/// DisplayStatusStripAlert starts it.
		/// </summary>
		private System.Timers.Timer statusStripTimer;
		private System.Timers.Timer AutoReadTimer = new System.Timers.Timer();
		private byte i2cSlaveAddress;
		/// <summary>
		/// disableCallback is true only while InitializeApplication runs. SupplyChangeEventHandler
		/// clears settingSupplies and drops that one event while it is set.
		/// </summary>
		private bool disableCallback, settingSupplies, connected;
		private uint writeCount;
		private bool hiddenControlsEnabled;
		private SigGenData sgData;
		/// <summary>
		/// Filled by reference from GetMclkFrequency on connect and overwritten by each
		/// clock-change event.
		/// </summary>
		private int mclkFreq;
		private byte dutGpioOutputs, extGpioOutputs;
		public AUDINT4Comms.SupplyLimits supplyLimits;
		private AUDINT4Comms.NVMSequence[] sequences;
		private AUDINT4Comms.NVMPacket[] packets;
		/// <summary>
		/// Moving average over a 256-sample window, created in InitializeApplication.
		/// </summary>
		private MovingAverage idPinFilter;
		/// <summary>
		/// Passed to ConfigureIrqService on every successful connect.
		/// </summary>
		private AUDINT4Comms.AutoIrqService irqServiceObject;
		/// <summary>
		/// Only incremented, once per IRQService event.
		/// </summary>
		private int irqCounter;
		/// <summary>
		/// Null whenever no log window is open; the log window's FormClosing handler resets it to
		/// null.
		/// </summary>
		private LogForm _logForm;
		/// <summary>
		/// Checked for null and disposal before each connect or disconnect notice is passed on.
		/// </summary>
		private FirmwareUtility _fuForm;
		private int AutoRead_TimerPeriod;
		private int AutoRead_UdpPort;
		private int AutoRead_ReadCount;
		private byte AutoRead_SlaveAddress;
		private ushort AutoRead_RegAddress;

		/// <summary>
		/// The controls below are built by InitializeComponent, so none of them can be touched
		/// before InitializeApplication has called it.
		/// </summary>
		private System.ComponentModel.IContainer components;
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
		private LookAndFeel.ADIGroupBox grpBoardControlDAI;
		private System.Windows.Forms.TabPage tpAuxControls;
		private LookAndFeel.ADIComboBox cmbDaiConfig;
		private LookAndFeel.ADIButton btnBoardControlSaveDefaults;
		private System.Windows.Forms.DataGridView dgvDaiChannelMap;
		private LookAndFeel.ADIButton btnBoardCtrlUpdate;
		private System.Windows.Forms.TextBox txtBoardConfigSupplyIOVDD;
		private System.Windows.Forms.TextBox txtBoardConfigSupplyI2CVDD;
		private System.Windows.Forms.TextBox txtBoardConfigSupplyHPVDD;
		private System.Windows.Forms.TextBox txtBoardConfigSupplyDVDDIO;
		private System.Windows.Forms.TextBox txtBoardConfigSupplyDVDD;
		private System.Windows.Forms.TextBox txtBoardConfigSupplyAVDD;
		private LookAndFeel.ADIGroupBox grpBoardControlControls;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TabPage tpAudioControl;
		private LookAndFeel.ADIGroupBox grpBoardConfigGPIO;
		private LookAndFeel.ADIGroupBox grpAudioControlSigGen;
		private LookAndFeel.ADIComboBox cmbDaiControlPlaybackSource;
		private System.Windows.Forms.Label label15;
		private LookAndFeel.ADIGroupBox grpAudioClocking;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtAudioControlMCLKFrequency;
		private LookAndFeel.ADIRadioButton rbAudioControlMCLKOSC;
		private LookAndFeel.ADIRadioButton rbAudioControlMCLKUSB;
		private LookAndFeel.ADIGroupBox grpAudioControlChannelMap;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSlot;
		private System.Windows.Forms.DataGridViewComboBoxColumn colPlaybackMap;
		private System.Windows.Forms.DataGridViewComboBoxColumn colRecordMap;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label22;
		private LookAndFeel.ADIGroupBox grpAudioClockingRefSource;
		private System.Windows.Forms.TextBox txtAudioControlBclkFrequency;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txtAudioControlSampleRate;
		private System.Windows.Forms.DataGridView dgvGpio;
		private System.Windows.Forms.DataGridViewTextBoxColumn colGpioTxtName;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colGpioChkInput;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colGpioChkOutput;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colGpioChkLow;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colGpioChkHigh;
		private System.Windows.Forms.DataGridViewTextBoxColumn colGpioTxtState;
		private LookAndFeel.ADIGroupBox grpAudioControlDAIEnables;
		private LookAndFeel.ADICheckBox chkAudioControlsBCLKInvert;
		private LookAndFeel.ADICheckBox chkAudioControlsDOUTEnable;
		private LookAndFeel.ADICheckBox chkAudioControlsBCLKEnable;
		private LookAndFeel.ADICheckBox chkAudioControlsMCLKEnable;
		private System.Windows.Forms.Label label19;
		private LookAndFeel.ADIComboBox cmbBoardConfigUsbMode;
		private LookAndFeel.ADIButton btnBoardConfigRestoreFactoryDefaults;
		private System.Windows.Forms.Label label20;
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
		private LookAndFeel.ADIGroupBox grpAutoRead;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox txtAutoReadRegAddress;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label27;
		private LookAndFeel.ADINumericUpDown numAutoReadReadCount;
		private System.Windows.Forms.TextBox txtAutoReadUDPPort;
		private System.Windows.Forms.TextBox txtAutoReadSlaveAddress;
		private System.Windows.Forms.Label label29;
		private LookAndFeel.ADICheckBox chkAutoReadEnable;
		private System.Windows.Forms.TextBox txtAutoReadPeriod;
		private System.Windows.Forms.Label lblAutoReadInfo;
		private LookAndFeel.ADIButton btnAutoReadSingle;

		//constructors, copy constructors, destructor
		public MainForm(AUDINT3Comms.AI3COM _brd = null, AUDINT4Comms.SupplyLimits _lmts = null, bool hideSequencesTab = false) {
			// Null arguments get fresh instances, so a caller may pass in a board object it
			// already uses and the form then shares it.
			board = _brd ?? new AUDINT3Comms.AI3COM();
			supplyLimits = _lmts ?? new AUDINT4Comms.SupplyLimits();

			InitializeApplication(hideSequencesTab);
		}
		/// <summary>
		/// Repeats the event detachment from FormClosing and turns async reports off, for a form
		/// that is collected without having been closed.
		/// </summary>
		~MainForm() {
			board.ConnectedBoardsChanged -= ConnectionEventHandler;
			board._log.cbAppendLog -= LogEventHandler;
			board._log.LogEnable = false;
			board.ClockChange -= ClockChangeEventHandler;
			board.BoardStateChanged -= BoardChangeEventHandler;
			board.SupplyChange -= SupplyChangeEventHandler;
			board.IRQService -= IRQServiceEventHandler;
			board.EnableAsyncReports(false);
			_automationServer.Dispose();
		}

		//methods
		private void InitializeApplication (bool hideSequencesTab=false) {
			// Stays true until the end of this method, while controls are built and filled.
			disableCallback = true;
			InitializeComponent();
			FormClosing+= MainForm_FormClosing;
			// Both groups start hidden; Ctrl+U shows them again through EnableHiddenControls.
			grpI2CDestination.Hide();
			grpI2CBaudRate.Hide();
			// Controls stay disabled until InterfaceBoardConnected(true) enables them.
			EnableControls(false);
			EnableMclkControls(false);

			// With AutoReset false the timer fires once per Start, and DisplayStatusStripAlert
			// restarts it for each alert.
			statusStripTimer = new System.Timers.Timer(5000);
			statusStripTimer.AutoReset = false;
			statusStripTimer.Elapsed += statusStripTimer_Elapsed;

			irqServiceObject = new AUDINT4Comms.AutoIrqService();

			// Eight fixed entries: the 2-channel LJ and I2S modes at 32 and then 16 bits, followed
			// by the 8-channel TDM0 and TDM1 modes.
			cmbDaiConfig.Items.Clear();
			cmbDaiConfig.Items.Add("2 Channel 32-bit LJ");
			cmbDaiConfig.Items.Add("2 Channel 32-bit I2S");
			cmbDaiConfig.Items.Add("2 Channel 16-bit LJ");
			cmbDaiConfig.Items.Add("2 Channel 16-bit I2S");
			cmbDaiConfig.Items.Add("8 Channel 32-bit TDM0");
			cmbDaiConfig.Items.Add("8 Channel 32-bit TDM1");
			cmbDaiConfig.Items.Add("8 Channel 16-bit TDM0");
			cmbDaiConfig.Items.Add("8 Channel 16-bit TDM1");

			dgvDaiChannelMap.Rows.Clear();
			dgvDaiChannelMap.SelectionMode = DataGridViewSelectionMode.CellSelect;
			// Rows CH0 to CH7 get their label in column 0. The grid stays disabled until channel
			// maps are read on connect.
			for (int ch = 0; ch < 8; ch++) {
				int newIdx = dgvDaiChannelMap.Rows.Add();
				dgvDaiChannelMap.Rows[newIdx].Cells[0].Value = "CH" + ch;
			}
			dgvDaiChannelMap.Enabled = false;

			dgvGpio.Rows.Clear();
			// Thirteen rows: row 0 is RST, rows 1 to 4 become GPIO1 to GPIO4, and rows 5 to 12
			// become E0 to E7. For example r = 7 gives "E2".
			dgvGpio.Rows.Add(13);
			dgvGpio.Rows[0].Cells[0].Value = "RST";

			for (int r = 0; r < 13; r++) {
				dgvGpio.Rows[r].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				if (r >= 1 && r <= 4) {
					dgvGpio.Rows[r].Cells[0].Value = "GPIO" + r;
				} else if (r >= 5) {
					dgvGpio.Rows[r].Cells[0].Value = "E" + (r - 5);
				}
				// Each pin starts as input (column 1 checked) with output, low and high unchecked,
				// and its state shows "-" on cyan.
				dgvGpio.Rows[r].Cells[1].Value = true;
				dgvGpio.Rows[r].Cells[2].Value = false;
				dgvGpio.Rows[r].Cells[3].Value = false;
				dgvGpio.Rows[r].Cells[4].Value = false;
				dgvGpio.Rows[r].Cells[5].Value = "-";
				dgvGpio.Rows[r].Cells[5].Style.BackColor = Color.Cyan;
				dgvGpio.Rows[r].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}

			txtOutput.Text = "Application started at " + DateTime.Now;
			SetStatusStripText ("", 0);
			SetStatusStripText ("", 1);
			SetStatusStripText ("Interface Board Disconnected", 2);
			// The signal generator helper is created here and later handed to the automation
			// server, so both work on the same instance.
			sgData = new SigGenData(board, grpAudioControlSigGen);

			// The handlers may run on another thread, which is why the helpers they call check
			// InvokeRequired.
			board.ConnectedBoardsChanged += ConnectionEventHandler;
			board._log.cbAppendLog += LogEventHandler;
			board._log.LogEnable = true;
			board.ClockChange += ClockChangeEventHandler;
			board.BoardStateChanged += BoardChangeEventHandler;
			board.SupplyChange += SupplyChangeEventHandler;
			board.IRQService += IRQServiceEventHandler;
			board.DebugMessage += DebugMessageEventHandler;

			// If boards are already listed, index 0 is connected only when the board object has no
			// active board yet. A board passed in already connected is kept as it is.
			if (board.BoardList.Count> 0) {
				if (!board.HasActiveBoard)
					board.ConnectToDevice(0);

				connected = true;
				InterfaceBoardConnected(true);
				PopulateInterfaceBoardList();
			}

			ConfigureSequencesTab();
			SetupDSPTab();

			// The sequences tab goes only on request. The aux and DSP tabs are always removed, and
			// only the aux tab comes back, through Ctrl+U.
			if (hideSequencesTab)
				tcTabs.TabPages.Remove(tcTabs.TabPages["tpSequences"]);
			tcTabs.TabPages.Remove(tcTabs.TabPages["tpAuxControls"]);
			tcTabs.TabPages.Remove(tcTabs.TabPages["tpDSP"]);
			idPinFilter = new MovingAverage(256);

			// Messages from the automation server go to the same output box as board messages.
			_automationServer = new AutomationServer(board, sgData);
			_automationServer.MessageCallback += appendOutputText;

			// Cleared only after every control, event and helper above is set up.
			disableCallback = false;
		}
		/// <summary>
		/// Detaches every board handler and stops async reports so the board object raises no
		/// callbacks into a closing form.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
			board.ConnectedBoardsChanged -= ConnectionEventHandler;
			board.DebugMessage -= DebugMessageEventHandler;
			board.Progress -= SequencesProgressEventCallback;
			board._log.cbAppendLog -= LogEventHandler;
			board._log.LogEnable = false;
			board.ClockChange -= ClockChangeEventHandler;
			board.BoardStateChanged -= BoardChangeEventHandler;
			board.SupplyChange -= SupplyChangeEventHandler;
			board.IRQService -= IRQServiceEventHandler;
			board.EnableAsyncReports(false);
			_automationServer.Dispose();
		}
		/// <summary>
		/// The result of board.Connect() picks the connected or the disconnected path, and the
		/// board menu is rebuilt from BoardList either way.
		/// </summary>
		private void ConnectionEventHandler(object sender, EventArgs e) {
			InterfaceBoardConnected(board.Connect());
			PopulateInterfaceBoardList();
		}
		private void ClockChangeEventHandler(object sender, AUDINT4Comms.ClockingChangeEventArgs e) {
			SetMclkControls(e.PllFrequency, e.ReferenceSource);
			mclkFreq = e.PllFrequency;

			// The sample rate is the PLL frequency over 512, in floating point. For example
			// 24576000 / 512.0 = 48000 Hz.
			sgData.SetSamplingFrequency(e.PllFrequency / 512.0);
		}
		private void BoardChangeEventHandler(object sender, AUDINT4Comms.BoardChangeEventArgs e) {
			appendOutputText("Board change detected;" +
							 " board ID = 0x" + e.ConnectedBoard.ToString("X2") +
							 "; ID Pin resistance = " + e.GetIDPinResistance().ToString("F0") + "Ω");
		}
		private void SupplyChangeEventHandler(object sender, AUDINT4Comms.SupplyChangeEventArgs e) {
			// A set flag swallows exactly one supply event and is cleared, so the controls are not
			// refreshed for that event.
			if (settingSupplies) {
				settingSupplies = false;
				return;
			}
			SetSupplyControls(e.Supplies);
		}
		private void IRQServiceEventHandler(object sender, byte[] usbData) {
			irqCounter++;
		}
		private void DebugMessageEventHandler (object sender, string str) {
			appendOutputText("FW Debug Msg: " + str);
		}
		/// <summary>
		/// Runs on a timer thread; SetStatusStripText marshals onto the UI thread.
		/// </summary>
		private void statusStripTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
			SetStatusStripText(String.Empty, 0);
		}
		private void InterfaceBoardConnected(bool connectStatus) {
			if (connectStatus) {
				// connected is set before the active board is checked, so it stays true even when
				// the method returns early with an error.
				connected = true;
				if (board.ActiveBoard == null ||
					board.ActiveBoard.DeviceString == null) {
					appendOutputText("Error connecting to board");
					return;
				}
				var b = board.ActiveBoard;
				EnableControls(true);
				string boardVersion = "Serial " + b.SerialString;
				// High byte in hex without padding, low byte as two hex digits. For example
				// FWVersion 0x115 gives "Version 1.15".
				string fwVersion = "Version " + (b.FWVersion >> 8).ToString("X") + "." + (b.FWVersion & 0xff).ToString("X2");
				SetStatusStripText("Connected: " + b.DeviceString.Trim(), 2);
				SetStatusStripText(boardVersion + ", " + fwVersion, 1);
				SetSupplyControls(b.SupplyVoltages);
				// The baud rate is shown in kHz with two decimals. For example 400000 gives
				// "400.00".
				SetI2CBaudRateText ((b.I2CBaudRate / 1000.0).ToString("F2"));
				if (_fuForm != null && !_fuForm.IsDisposed)
					_fuForm.HostConnectionStatusChange(true);

				UpdateGpioDatagrid();
				board.EnableAsyncReports(true);

				// These locals are filled by reference. The DAI controls are updated only if
				// GetDAIInfo returns true.
				AUDINT3Comms.AI3COM.DAI_MODE mode = 0;
				AUDINT3Comms.AI3COM.DAI_PB_SOURCE src = 0;
				byte clkCtrl = 0;
				bool bclkInvert = false;

				byte refSrc = 0;

				if (board.GetDAIInfo(ref mode, ref clkCtrl, ref src, ref bclkInvert)) {
					SetDaiControls(mode, clkCtrl, src, bclkInvert);
				}

				// BCLK invert needs firmware 0x115 or later, and the defaults controls need 0x118
				// or later.
				EnableBclkInvert (b.FWVersion >= 0x115);
				EnableDefaultsControls(b.FWVersion >= 0x118);

				// On failure the MCLK controls are disabled and mclkFreq keeps whatever the call
				// left in it.
				if (board.GetMclkFrequency(ref mclkFreq, ref refSrc))
					SetMclkControls(mclkFreq, refSrc);
				else
					EnableMclkControls(false);

				AUDINT4Comms.DAIChannelMap playbackMap = new AUDINT4Comms.DAIChannelMap();
				AUDINT4Comms.DAIChannelMap recordMap = new AUDINT4Comms.DAIChannelMap();
				// The channel-map grid is enabled only when both maps are read successfully.
				if (board.GetDAIChannelMaps(ref playbackMap, ref recordMap)) {
					SetDaiChannelMapGrid(playbackMap, recordMap);
					EnableDGVChannelMap(true);
				}

				// Signal generator controls are enabled only after its state has been read from
				// the board.
				if (sgData.UpdateFromBoard())
					sgData.EnableSgenControls(true);

				SetUsbModeComboBox((int)b.UsbMode);
				board.ConfigureIrqService(irqServiceObject, true, false, false);
				appendOutputText("Device " + b.DeviceString + ", Serial " + b.SerialString + " connected");
			} else {
				// Leaves the board menu alone; ConnectionEventHandler rebuilds it after this
				// returns.
				appendOutputText("Board disconnected");
				SetStatusStripText("Disconnected", 2);
				SetStatusStripText("", 1);
				connected = false;
				EnableControls(false);
				if (_fuForm != null && !_fuForm.IsDisposed)
					_fuForm.HostConnectionStatusChange(false);
			}
		}
		/// <summary>
		/// One button's InvokeRequired stands for the whole form. The method re-invokes itself
		/// synchronously on the UI thread.
		/// </summary>
		private void EnableControls(bool enable) {
			if (btnI2CDeviceSearch.InvokeRequired) {
				BooleanDelegate methodDelegate = new BooleanDelegate(EnableControls);
				this.Invoke(methodDelegate, enable);
			} else {
				btnI2CDeviceSearch.Enabled = enable;
				btnI2CExecute.Enabled = enable;
				cmbI2CSlaveAddress.Enabled = enable;
				grpBoardConfiglSupplies.Enabled = enable;
				grpBoardControlDAI.Enabled = enable;
				btnBoardControlSaveDefaults.Enabled = enable;
				btnBoardCtrlUpdate.Enabled = enable;
				// A true value enables only the base set of controls. The channel map, signal
				// generator, clocking and DAI-enable groups are disabled here but enabled by the
				// connect path.
				if (!enable) {
					dgvDaiChannelMap.Enabled = false;
					grpAudioControlSigGen.Enabled = false;
					grpAudioClocking.Enabled = false;
					grpAudioControlDAIEnables.Enabled = false;
					EnableDefaultsControls(false);
				}
			}
		}
		private void LogEventHandler (string str) {
			// Log lines are dropped while no log window is open.
			_logForm?.AppendLog(str);
		}
		private void appendOutputText(string str) {
			// Invoke blocks the calling thread until the UI thread has appended the text.
			if (txtOutput.InvokeRequired) {
				StringDelegate methodDelegate = new StringDelegate(appendOutputText);
				this.Invoke(methodDelegate, str);
			} else {
				// The newline goes before the text, so each message starts on its own line after
				// the startup line.
				txtOutput.AppendText(Environment.NewLine + str);
				txtOutput.ScrollToCaret();
			}
		}
		private void PopulateInterfaceBoardList() {
			ClearInterfaceBoardList();
			for (int i = 0; i < board.BoardList.Count; i++) {
				ToolStripMenuItem it = new ToolStripMenuItem();
				// The list index is stored in the item name and parsed back by
				// menuInterfaceBoardList_Click. An item is ticked when its DevicePath matches the
				// active board.
				it.Name = "Board" + i;
				it.Text = board.BoardList[i].DeviceString + ", S/N:" + board.BoardList[i].SerialString;
				it.Checked = (board.ActiveBoard != null &&
							  board.BoardList[i].DevicePath == board.ActiveBoard.DevicePath);
				it.Click += menuInterfaceBoardList_Click;
				AddInterfaceBoardToList(it);
			}
		}
		private void menuInterfaceBoardList_Click(object sender, EventArgs e) {
			ToolStripMenuItem it = (ToolStripMenuItem)sender;
			// Substring(5) strips the five-character "Board" prefix. For example "Board3" gives
			// index 3.
			int deviceIndex = Int32.Parse(it.Name.Substring(5));

			if (board.ConnectToDevice(deviceIndex)) {
				InterfaceBoardConnected(true);
				connected = true;
				// Every item is unticked before the clicked one is ticked, so exactly one stays
				// checked.
				foreach (ToolStripMenuItem item in interfacesToolStripMenuItem.DropDownItems) {
					item.Checked = false;
				}
				it.Checked = true;
			} else {
				appendOutputText("Error connecting to board");
				connected = false;
			}
		}
		private void ClearInterfaceBoardList() {
			if (msMenus.InvokeRequired) {
				VoidDelegate methodDelegate = new VoidDelegate(ClearInterfaceBoardList);
				this.Invoke(methodDelegate);
			} else {
				interfacesToolStripMenuItem.DropDownItems.Clear();
			}
		}
		private void AddInterfaceBoardToList(ToolStripMenuItem item) {
			if (msMenus.InvokeRequired) {
				TSItemDelegate methodDelegate = new TSItemDelegate(AddInterfaceBoardToList);
				this.Invoke(methodDelegate, item);
			} else {
				interfacesToolStripMenuItem.DropDownItems.Add(item);
			}
		}
		private void DisplayStatusStripAlert(string str) {
			SetStatusStripText(str, 0);
			// Stop then Start resets the countdown, so the latest alert stays visible for a full
			// five seconds.
			statusStripTimer.Stop();
			statusStripTimer.Start();
		}
		private void SetStatusStripText(string str, int indx) {
			if (ssStatus.InvokeRequired) {
				StringAndIntDelegate methodDelegate = new StringAndIntDelegate(SetStatusStripText);
				this.Invoke(methodDelegate, str, indx);
			} else {
				// Slot 0 holds alerts, slot 1 serial and version, slot 2 connection state. Any
				// other index is ignored.
				if (indx < 0 || indx > 2) {
					return;
				}
				ssStatus.Items[indx].Text = str;
			}
		}
		private void mainForm_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode ==  Keys.F1) {
				e.Handled = true;
				rbI2CTargetI2C1.Checked = true;
				return;
			} else if (e.KeyCode ==  Keys.F2) {
				e.Handled = true;
				rbI2CTargetI2C2.Checked = true;
				return;
			} else if (e.KeyCode ==  Keys.X && (e.Modifiers & Keys.Control) == Keys.Control) {
				e.Handled = true;
				btnI2CExecute.PerformClick();
				cmbI2CDataOut.SelectAll();
				return;
			} else if (e.KeyCode ==  Keys.D && (e.Modifiers & Keys.Control) == Keys.Control) {
				e.Handled = true;
				btnI2CDeviceSearch.PerformClick();
				return;
			} else if (e.KeyCode ==  Keys.X) {
				e.Handled = true;
				cmbI2CDataOut.Focus();
				cmbI2CDataOut.SelectAll();
				return;
			} else if (e.KeyCode ==  Keys.Oemplus ||
					   e.KeyCode ==  Keys.Add) {
				e.Handled = true;
				// Keeps the read count from rising above the control's maximum.
				if (numI2CReadCount.Value < numI2CReadCount.Maximum) {
					numI2CReadCount.Value++;
				}
				return;
			} else if (e.KeyCode ==  Keys.OemMinus ||
					   e.KeyCode ==  Keys.Subtract) {
				e.Handled = true;
				// Decrementing stops at zero.
				if (numI2CReadCount.Value > 0) {
					numI2CReadCount.Value--;
				}
				return;
			} else if (e.KeyCode ==  Keys.A && (e.Modifiers & Keys.Control) == Keys.Control) {
				e.Handled = true;
				cmbI2CSlaveAddress.Focus();
				cmbI2CSlaveAddress.DroppedDown = true;
				return;
			} else if (e.KeyCode ==  Keys.U && (e.Modifiers & Keys.Control) == Keys.Control) {
				// Each Ctrl+U press toggles the hidden controls on or off.
				e.Handled = true;
				EnableHiddenControls();
			}
		}
		private void EnableHiddenControls() {
			if (!hiddenControlsEnabled) {
				hiddenControlsEnabled = true;
				grpI2CDestination.Show();
				grpI2CBaudRate.Show();
				// Add puts the aux tab at the end of the tab strip, not at its first position.
				// Removing it looks it up by name.
				tcTabs.TabPages.Add(tpAuxControls);
			} else {
				hiddenControlsEnabled = false;
				grpI2CDestination.Hide();
				grpI2CBaudRate.Hide();
				tcTabs.TabPages.Remove(tcTabs.TabPages["tpAuxControls"]);
			}
		}
		private void logToolStripMenuItem_Click(object sender, EventArgs e) {
			// The log window is created on first use and then reused; later clicks only show it
			// again.
			if (_logForm == null) {
				_logForm = new LogForm();
				_logForm.FormClosing += _logForm_FormClosing;
				_logForm.Show();
			} else {
				_logForm.Show();
			}
		}
		private void _logForm_FormClosing(object sender, FormClosingEventArgs e) {
			// Disposing the window and clearing the field lets the next menu click create a new
			// one, and LogEventHandler drops lines in the meantime.
			_logForm.Dispose();
			_logForm = null;
		}
	}
}
