using AUDINT3Comms;
using AUDINT4Comms;
using CommManager;
using LookAndFeel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Deployment.Application;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using RegisterMapTypes;

namespace EVKitGUILibrary
{
	public partial class EVKitGUI : Form
	{
		#region Delegate Declarations

		/// <summary>
		/// This Enum defines what action the GUI should take on an RevID mismatch when loading a config.
		/// </summary>
		public enum RevIDMismatchAction
		{
			Allow,	// Do nothing if there is a mismatch
			Ask,	// Launch the RevIDIsValid event, which will result in calling the RequestRevIDIsValid control method.
			Block,	// Indicate to the user that the revision does not match, and block loading the config file
		}

		/// <summary>
		/// Event that allows the user to override the button behaviors to set up special custom behavior for entering/exiting test
		/// mode (e.g. the DUT has to use a 16-bit register address and/or read data).
		/// </summary>
		/// <param name="inTestMode">Indicates the operation that is taking place, true means enter test mode,
		/// false means exit test mode.</param>
		public event CustomTestModeSequenceHandler CustomEnterTestModeSequence;
		public event CustomTestModeSequenceHandler CustomExitTestModeSequence;
		/// <summary>
		/// Override for the default behavior of checking if the DUT is in/out of test mode.
		/// </summary>
		public event CheckDeviceTestModeActiveHandler CheckDeviceTestModeActive;

		/// <summary>
		/// Event to changed contents of the OTP (or TRIM) registers on device based on OTP Remap File
		/// </summary>
		public event OTPRemapWriteSequenceHandler OTPRemapWrite;

		/// <summary>
		/// Event to write updated working contents of OTP (or TRIM) registers in GUI to device
		/// </summary>
		public event OTPRemapReadSequenceHandler OTPRemapRead;

		/// <summary>
		/// This event returns a list of file contents for a board by its revid, so that the appropriate GUI and DUT state
		/// can be configured.
		/// </summary>
		/// <param name="activeRevID"></param>
		/// <returns>List of file contents, must be of length one or two. Two files must also include the .ini as the second one.
		/// The ini file must appear as the second entry in the list.</returns>
		public event DUTPDPFileNeededDelegate RegMapFileNeeded;
		
		/// <summary>
		/// Calls the event to get a list of file contents for a DUT revboard. If there is no handler defined, an InvalidOperation exection
		/// is thrown.
		/// </summary>
		/// <param name="activeRevID"></param>
		/// <returns>List of file contents, must be of length one or two. Two files must also include the .ini as the second one.
		/// The ini file must appear as the second entry in the list.</returns>
		private List<string> RaiseRegMapFileNeeded(byte activeRevID, out RegMapFileType fileType)
		{
			// A missing handler is treated as a configuration error rather than returning an empty
			// list, because the caller cannot build a register map without file contents.
			if (this.RegMapFileNeeded == null)
			{
				throw new InvalidOperationException("DUTPDPFileNeeded event must have a handler.");
			}

			return this.RegMapFileNeeded(activeRevID, out fileType);
		}

		/// <summary>
		/// Event requesting that the user determine if the two revision ids are compatible.
		/// </summary>
		public event RevIDValidationDelegate RequestRevIDIsValid;

		/// <summary>
		/// Calls the event handler to determine if the Revision ID of the board is compatible with the file it is trying to load.
		/// If the control method is not defined, it is assumed that they must match in order to continue operation. If the revision
		/// mismatch is set to allow, nothing is done, regardless of whether or not the handler is defined.
		/// </summary>
		/// <param name="activeRevID">The active board revision</param>
		/// <param name="revIDForCompare">The revision that the file thinks it should be</param>
		/// <returns></returns>
		private bool RaiseRequestRevIDIsValid(byte activeRevID, byte revIDForCompare)
		{
			// Simple return true if allow.
			switch (this.RevIDMismatchOnConfigLoad)
			{
				// Always then continue
				case RevIDMismatchAction.Allow:
					return true;
				
				// Process the event.
				case RevIDMismatchAction.Ask:
					// If not defined, then just return true if the revids match.
					if (this.RequestRevIDIsValid == null)
					{
						return activeRevID == revIDForCompare;
					}

					// Otherwise, use the event handler.
					return this.RequestRevIDIsValid(activeRevID, revIDForCompare);
				
				// Only continue if they match.
				case RevIDMismatchAction.Block:
					return activeRevID == revIDForCompare;

				// Reached only if an out-of-range integer is cast to RevIDMismatchAction.
				default:
					throw new InvalidOperationException("Unexpected value of RevIDMismatch enum.");
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Indicates if the GUI should support I2C communications based on the BoardTypeResolver.ini file.
		/// </summary>
		public bool SupportsI2C
		{
			get => _supportsI2C;
			set
			{
				this._supportsI2C = value;

				// The comm manager is re-initialized on every assignment, so the interface choice
				// follows the new I2C support flag; it also subscribes ActiveMCLKChanged again
				// each time, so repeated assignments add repeated handlers.
				InitializeCommManager();
				if (value)
				{
					this.ActiveCommProtocol = Protocol.I2C;
				}
			}
		}
		private bool _supportsI2C = true;

		/// <summary>
		/// Indicates if the GUI should support SoundWire communications based on the BoardTypeResolver.ini file.
		/// </summary>
		public bool SupportsSoundWire
		{
			get => _supportsSoundWire;
			set
			{
				this._supportsSoundWire = value;
				// The register-map entries are added before the protocol is switched, so the
				// SoundWire interface maps exist when SelectActiveInterface runs. Add throws if
				// the key is already present, so this setter can be assigned only once per process
				// because _RegMaps is static.
				_RegMaps.Add(RegisterSpace.AUDINT, commManager.ActiveAUDINTRegMap);
				_RegMaps.Add(RegisterSpace.SWMaster, commManager.ActiveSWMasterRegMap);
				if (value)
				{
					this.ActiveCommProtocol = Protocol.SoundWire;
				}
			}
		}
		private bool _supportsSoundWire;

		/// <summary>
		/// Indicates the active communications protocol being used to communicate with the DUT.
		/// </summary>
		public Protocol ActiveCommProtocol
		{
			get => _activeProtocol;
			set
			{
				// Double check we have this protocol enabled by the BoardTypeResolver.ini
				switch (value)
				{
					case Protocol.I2C:
						if (!this.SupportsI2C)
						{
							throw new InvalidDataException("This EVKit GUI does not support I2C.");
						}

						break;
					case Protocol.SoundWire:
						if (!this.SupportsSoundWire)
						{
							throw new InvalidDataException("This EVKit GUI does not support SoundWire.");
						}

						break;
				}

				_activeProtocol = value;
				// The interface type and serial number are kept and only the protocol changes, so
				// switching protocol never selects a different board.
				commManager.SelectActiveInterface(commManager.ActiveInterfaceType, commManager.ActiveInterfaceSerialNumber, _activeProtocol);
			}
		}
		CommManager.Protocol _activeProtocol;
		
		/// <summary>
		/// Name of global enable field to be passed to EVKitGUI run-time environmnet
		/// </summary>
		public string ENBitName
		{
			set
			{
				buttonSWEN0.Enabled = true;
				buttonSWEN1.Enabled = true;
				GlobalEnableName = value;
			}
			get { return GlobalEnableName; }
		}
		
		/// <summary>
		/// Name of global enable field to be passed to EVKitGUI run-time environmnet
		/// </summary>
		public static string GlobalEnableName
		{
			set
			{
				hasEnableBitField = true;
				_GlobalEnableName = value;
				// Adds a write condition that requires the enable field to be 0 before any
				// register in the DUT map is written. AddRegMapFile later removes every condition
				// naming this field for the I2C map, so the order of setting this name and adding
				// map files decides whether the condition survives.
				DUTRegMap?.WriteRegisterConditions.Add(new List<CommAccessCondition> { new CommAccessCondition(_GlobalEnableName, 0, 1) }, DUTRegMap.Registers.Keys);
			}
			get
			{
				return _GlobalEnableName;
			}
		}

		public static string _GlobalEnableName = "";
		
		/// <summary>
		/// Allow CDM Users to Specify which Device Address to use when enumerating connected board(s) for CommServer access
		/// </summary>
		public byte[] ValidDUTAddresses = new byte[] { };

		/// <summary>
		/// Indicates the address that the main EVKit GUI form should send group read and write transactions to, does nothing unless setup.
		/// </summary>
		public byte GroupCommAddress = 0xFE;

		/// <summary>
		/// Indicates the register address (local to device) of the revision register. Note in SDW, the user must set read only exclusion.
		/// Also must be set if using config management (need to restrict writing this register).
		/// </summary>
		public int RevIDAddress = -1;

		/// <summary>
		/// Indicates what behavior should be taken when a revision mismatch between the GUI and the config revision.
		/// </summary>
		public RevIDMismatchAction RevIDMismatchOnConfigLoad = RevIDMismatchAction.Allow;

		/// <summary>
		/// Indicates a list of device register addresses (local to device) that are in included in the devid table
		/// </summary>
		public int[] DevIDAddresses = new int[] { };

		/// <summary>
		/// Indicates the address of the DUT's reset bit field
		/// </summary>
		int RSTAddress = -1;

		/// <summary>
		/// Determines if this GUI instance will display customer facing names from the PDP XML file (if not setup, the given name is shown).
		/// </summary>
		public bool UseCustomerFacingNames = true;

		/// <summary>
		/// The device register address of the test mode register
		/// </summary>
		public int TestModeRegister;

		/// <summary>
		/// The test mode password code in ASCII (string) form. Two characters, most significant character first.
		/// </summary>
		public int[] TestModeCode = new int[] { 0x54, 0x4D };

		/// <summary>
		/// The OTP Remap Registers can be specified and then all values written to the device and read back so they can be viewed in
		/// the register editors.
		/// </summary>
		public List<int> OTPRemapRegisters;

		public AUDINT4Comms.SupplyLimits AI3SupplyLimits { get; set; } = new AUDINT4Comms.SupplyLimits();

		public AUDINT4Comms.SupplyLimits AI4SupplyLimits { get; set; } = new AUDINT4Comms.SupplyLimits();

		/// <summary>
		/// Returns the list of register addresses which allow the user to enter test mode.
		/// </summary>
		public List<int> TestRegisters = new List<int>();

		/// <summary>
		/// Returns the list of register addresses that have OTP data to be shown in the GUI.
		/// </summary>
		public List<int> OTPRegisters = new List<int>();

		/// <summary>
		/// Returns the list of register addresses that have TRIM data to be shown in the GUI.
		/// </summary>
		public List<int> TrimRegisters = new List<int>();

		/// <summary>
		/// Returns the list of register addresses which have an OTP or TRIM Block End bit
		/// </summary>
		public List<int> BlockEndRegisters = new List<int>();

		public string JiraWebLink;
		public string BoardTrackerWebLink;
		public string RegmapWebLink;
		public string EvkitHardwareWebLink;
		public string ReleaseNotesFileName; // Location of the public release notes
		public string ReleaseNotesInternalFileName; // Location of the internal release notes

		bool hasResetBitField = false;
		public string RSTBitName
		{
			get
			{
				if (hasResetBitField)
				{
					return _rstBitName;
				}
				else
				{
					// Reading the name before it is assigned is an error rather than an empty
					// value, so callers can rely on the reset address being valid whenever this
					// returns.
					throw new MemberAccessException("The Reset Bit has not been initialized.");
				}
			}
			set
			{
				hasResetBitField = true;
				ADIButtonReset.Visible = true;
				_rstBitName = value;
				// TryGetValue leaves bf null if the name is not in the DUT map, and the cast and
				// property access then throw, so the name must exist in the map before it is
				// assigned. DUTRegMap must already be set as well.
				DUTRegMap.BitFields.TryGetValue(_rstBitName, out IBitField bf);
				RSTAddress = ((BitField)bf).RegisterAddress;
			}
		}
		string _rstBitName;
		#endregion

		#region Public API Fields

		/// <summary>
		/// The maps are static and shared by every EVKitGUI instance in the process; the dictionary
		/// is exposed read-only so only this class adds or replaces entries.
		/// </summary>
		public static IReadOnlyDictionary<RegisterSpace, RegMap> RegMaps => _RegMaps;
		static public RegMap DUTRegMap
		{
			get
			{
				// Returns null until an I2C register map has been added, so callers must check for
				// null before the first map load.
				if (RegMaps.ContainsKey(RegisterSpace.DUT))
				{
					return RegMaps[RegisterSpace.DUT];
				}
				else return null;
			}
			private set { _RegMaps[RegisterSpace.DUT] = value; }
		}

		#endregion

		#region Neither API nor GUI Code Fields
		private readonly SplashScreenForm splashScreen = new SplashScreenForm();
		private readonly GroupWriteModeForm groupWriteModeForm = new GroupWriteModeForm();
		private readonly LoadConfigForm loadForm = new LoadConfigForm();
		private readonly List<RegisterMapForm> registerMapForms = new List<RegisterMapForm>();

		private readonly CommManager.CommManager commManager = new CommManager.CommManager();
		internal static bool GUITestMode { get; private set; }

		private readonly Logger logger = new Logger();

		private BlockDiagramForm blockDiagramForm;
		private StatusForm interruptStatusForm;
		AUDINT3Interface.MainForm AI3GUI;
		AUDINT4Interface.MainForm AI4GUI;


		byte ActiveCommAddress = 0xFF;

		bool demoMode = true;

		bool deviceFound;

		// Used to keep line length shorter
		private bool DevIDsAreExcluded => ((DUTRegMap.ExcludedRegisters.Intersect(DevIDAddresses)).Count() != 0);

		List<byte> DUTAddressesOnBus = new List<byte>();
		readonly Dictionary<byte, byte> dict_I2C_ADDR_TO_REVID = new Dictionary<byte, byte>();
		Dictionary<byte, List<byte>> dict_I2C_ADDR_TO_DEVID = new Dictionary<byte, List<byte>>();


		private bool groupAddressModeEnabled
		{
			get => _groupAddressMode;
			set
			{
				_groupAddressMode = value;
				if (value)
				{
					groupWriteModeToolStripMenuItem.Text = "Activate Group Write Address";
					groupWriteModeToolStripMenuItem.Enabled = true;
				}
				else
				{
					groupWriteModeToolStripMenuItem.Text = "Group Write Mode";
				}
			}
		}
		private bool _groupAddressMode;

		byte displayedREVID = 0xFF;	// Keeps track of the REVID that is displayed in the GUI

		#endregion

		#region Designer Fields
		private System.ComponentModel.IContainer components;
		private ToolStripMenuItem filieToolStripMenuItem;
		private ToolStripMenuItem loadSettingsToolStripMenuItem;
		private ToolStripMenuItem saveCtrl;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripMenuItem readRevIDToolStripMenuItem;
		private ToolStripMenuItem resetToolStripMenuItem;
		private ToolStripMenuItem readAllToolStripMenuItem;
		private ToolStripMenuItem writeAllToolStripMenuItem;
		private ToolStripMenuItem optionsToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem aboutToolStripMenuItem;
		private Label label1;
		private Label label2;
		private ToolStripSeparator toolStripMenuItem3;
		private ToolStripSeparator toolStripMenuItem4;
		private ToolStripMenuItem disconnectToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem5;
		private ADIButton buttonConnect;
		private ADIButton buttonReadAll;
		private ADIButton buttonWriteAll;
		private ADIButton ADIButtonReset;
		private Panel panelTabs;
		public SplitContainer splitContainerMain;
		private ToolStripMenuItem viewToolStripMenuItem;
		public ADIButton buttonSWEN0;
		public ADIButton buttonSWEN1;
		public PictureBox pictureEN;
		public MenuStrip menuStrip1;
		private ToolStripMenuItem saveCtrlAndTest;
		private ToolStripMenuItem interfaceSelectionToolStripMenuItem;
		public ADIButton ADIButtonEnterTestMode;
		public ADIButton ADIButtonExitTestMode;
		public ADIButton ADIButtonHideTest;
		private ToolStripMenuItem exportIPXACTXMLToRegMapFileToolStripMenuItem;
		private Panel panelTab;
		private Label labelDemo;
		public ToolStripMenuItem readDevIDToolStripMenuItem;
		public ToolStripMenuItem deviceToolStripMenuItem;
		private ToolStripMenuItem groupWriteModeToolStripMenuItem;
		public ADIStatusStrip ADIStatusStrip1;
		public ADIComboBox comboBoxActiveDeviceAddress;
		public Label labelGroupConfig;
		private ToolStripMenuItem connectToolStripMenuItem;
		public Label labelDevTestModeStatus;
		public ToolStripMenuItem internalLinksToolStripMenuItem;
		public ToolStripMenuItem jIRAToolStripMenuItem;
		public PictureBox pictureBoxDevTestModeState;
		private ToolStripMenuItem releaseNotesToolStripMenuItem;
		private ToolStripStatusLabel toolStripStatusLabel;
		private ToolStripMenuItem exportToolStripMenuItem;
		public ADIGroupBox ADIGroupBoxAudioMode;
		public Label labelAIMODE;
		private ADIRadioButton ADIRadioButtonSoundwire;
		private ADIRadioButton ADIRadioButtonPDM;
		private ToolStripMenuItem exportRevisionHistoryFileToolStripMenuItem;
		private ToolStripMenuItem toolsDevToolStripMenuItem;
		private ToolStripMenuItem convertBFTableToRegMapFileToolStripMenuItem;
		private ToolStripMenuItem communicationLogToolStripMenuItem;
		public ADIButton buttonReadTemp;
		public TextBox textBoxTemp;
		private ToolStripMenuItem generateMaskInfoToolStripMenuItem;
		private ToolStripMenuItem generateBitFieldTableToolStripMenuItem;
		private ToolStripMenuItem audioInterface3AdvancedUsersToolStripMenuItem;
		public Label labelGroupAddressEnabled;
		private ToolStripMenuItem boardTrackerToolStripMenuItem;
		private ToolStripMenuItem registerMapToolStripMenuItem;
		private ToolStripMenuItem eVKitHardwareToolStripMenuItem;
		private ADITabControl ADITabControlMain;
		private TabPage tabPageBlockDiagram;
		public SplitContainer splitContainerDiagramTab;
		private TabPage tabPageLog;
		private RichTextBox richTextBoxLog;
		private Panel panel2;
		private TextBox textBoxRegAddr;
		private ADIButton ADIButtonClearCommLog;
		private ADIButton ADIButtonRead;
		private ToolStripMenuItem audioInterface4AdvancedUsersToolStripMenuItem;
		private ToolStripMenuItem searchBarToolStripMenuItem;
		private ToolStripMenuItem changeRegMapFileToolStripMenuItem;
		private ToolStripMenuItem exportRegMapFileToolStripMenuItem;
		#endregion

		public EVKitGUI()
		{
			InitializeComponent();
			RegisterEvents();
			SetupSplashScreen();
			SetupLoadForm();
			HideBlockDiagramTab();

			ADIStatusStrip1.SectionProgressBar.Minimum = 0;
			ADIStatusStrip1.SectionProgressBar.Maximum = 100;
			ADIStatusStrip1.SectionProgressBar.Value = 0;
		}

		private void RegisterEvents()
		{
			groupWriteModeForm.GroupModeStatusChanged += groupWriteForm_GroupModeStatusChanged;
			logger.LogUpdated += delegate (object o, EventArgs e)
			{
				richTextBoxLog.AppendText(logger.Log);
				richTextBoxLog.ScrollToCaret();
			};

			commManager.BoardsChanged += this.commManager_BoardsChanged;
		}

		private void SetupSplashScreen()
		{
			// Extract the title attribute
			ICustomAttributeProvider assemblyEntry = (Assembly)Assembly.GetEntryAssembly();
			// FirstOrDefault gives null if the entry assembly has no title attribute, and the next
			// line then throws.
			AssemblyTitleAttribute titleAttribute = assemblyEntry.GetCustomAttributes(typeof(AssemblyTitleAttribute), false).OfType<AssemblyTitleAttribute>().FirstOrDefault();
			splashScreen.ADISplashScreen.ApplicationName = titleAttribute.Title;

			// Set the current state of the splash screen
            splashScreen.ADISplashScreen.Checked = Properties.Settings.Default.DisableSplash;

			// Bind the disable notification
			splashScreen.ADISplashScreen.DisableSplashScreenClicked += toggleSplashScreenHide;

			// A ClickOnce deployment reports its deployment version; otherwise the file version of
			// the executable is shown.
			if (ApplicationDeployment.IsNetworkDeployed)
			{
				exeVer = ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
			}
			else
			{
				Assembly asm = (Assembly)assemblyEntry;
				exeVer = FileVersionInfo.GetVersionInfo(asm.Location).FileVersion;
			}

			splashScreen.ADISplashScreen.VersionString = "Version " + exeVer;
		}
		string exeVer;

		private void NonMaxim_Click(object sender, EventArgs e)
		{
			Process.Start("https://www.gnu.org/licenses/gpl-3.0.txt");
            Process.Start("https://www.gnu.org/licenses/lgpl-3.0.txt");
		}

		private void toggleSplashScreenHide(object sender, EventArgs e)
		{
			var cb = (ADICheckBox)sender;
			Properties.Settings.Default.DisableSplash = cb.Checked;
			Properties.Settings.Default.Save();
		}

		private void SetupLoadForm()
		{
			//List all embedded resources
			var assembly = Assembly.GetEntryAssembly();
			var resources = assembly.GetManifestResourceNames();
			// Embedded config resources are matched by a name ending in "." plus the product name
			// without "MAX". The third and fourth dot-separated parts become the config name and
			// version, so a name such as "A.B.cfg.v1.X" lists "cfg.v1", and a name with fewer than
			// four parts throws.
			var appname = Application.ProductName.ToString().Replace("MAX", "");
			foreach (var resource in resources)
			{
				if (resource.EndsWith("." + appname))
				{
					var config = resource.Split('.')[2];
					var version = resource.Split('.')[3];
					loadForm.ADIComboBoxConfigFiles.Items.Add(config + "." + version);
				}
			}

            // With no embedded configs, the preload controls are disabled so the user cannot pick
            // from an empty list.
            if (loadForm.ADIComboBoxConfigFiles.Items.Count < 1)
            {
                loadForm.ADIComboBoxConfigFiles.Enabled = false;
				loadForm.ADIButtonPreLoad.Enabled = false;
            }
            else
            {
                loadForm.ADIComboBoxConfigFiles.Enabled = true;
				loadForm.ADIButtonPreLoad.Enabled = true;
			}
		}

		private void HideBlockDiagramTab()
		{
			ADITabControlMain.Controls.Remove(tabPageBlockDiagram);
		}

		private void InitializeCommManager()
		{
			commManager.ActiveMCLKChanged += CommManager_ActiveMCLKChanged;

			// Start with something.
			if (commManager.ConnectedInterfaces.Count() > 0)
			{
				// The USB entry is the starting point, and any connected interface with a higher
				// type value replaces it, so the highest-valued type wins.
				CommInterfaceInfo selectedInterface = new CommInterfaceInfo(CommInterfaceType.Virtual, string.Empty);

				foreach (var item in commManager.ConnectedInterfaces)
				{
					// Check that if we support I2C, so only allow SoundWire type interface (USB/USBI2C).
					if(!this.SupportsI2C && item.Type == CommInterfaceType.AUDINT3)
					{
						continue;
					}

					// Then just pick the highest version interface available.
					if (selectedInterface.Type < item.Type)
					{
						selectedInterface = item;
					}
				}
				
				if (selectedInterface != null)
				{
					commManager.SelectActiveInterface(selectedInterface.Type, selectedInterface.SerialNumber, ActiveCommProtocol);
				}
			}
		}


		public void SetGUITitleText(string title, string description)
		{
			Text = description + " - " + title;
		}

		/// <summary>
		/// This unfortunately exposes more layers of the application model but it's the latest incantation of the
		/// max root project needing to use these methods for OTP and Trim file capabilites.
		/// </summary>
		/// <param name="fileContents"></param>
		public void AddRegMapFile(string fileContents, RegMapFileType fileType, RegisterSpace registerSpace, RegMapResources resources = null,  List<int> testRegisters=null)
		{
			if (!RegMaps.ContainsKey(registerSpace))
			{
				_RegMaps.Add(registerSpace, new RegMap(fileContents, fileType, UseCustomerFacingNames, resources, testRegisters));

				// This is a special check in case commmanager is connected before EVKitGUI is initialized
				if (!commManager.RegMapAddressWidth.ContainsKey(registerSpace))
				{
					commManager.RegMapAddressWidth.Add(registerSpace, RegMaps[registerSpace].RegisterAddressWidth);
				}
				else
				{
					commManager.RegMapAddressWidth[registerSpace] = RegMaps[registerSpace].RegisterAddressWidth;
				}

			}
			else
			{
				// An existing space merges the new file into its map instead of replacing it.
				RegMaps[registerSpace].AddRegMapFile(fileContents, fileType, UseCustomerFacingNames);
			}
			if (registerSpace == RegisterSpace.DUT)
			{
				// Always clobber the enable field, which is now there by default.
				var regConditionToRemove =
					DUTRegMap.WriteRegisterConditions.Where(x => x.BitFieldConditions.Any(y => y.BitFieldName == GlobalEnableName)).ToList();

				foreach (var enableCondition in regConditionToRemove)
				{
					DUTRegMap.WriteRegisterConditions.Remove(enableCondition);
				}
			}
		}

		#region Diagram/Interrupts

		public void SetupBlockDiagram(BlockDiagramForm blockDiagramForm)
		{
			if (blockDiagramForm == null)
			{
				throw new ArgumentNullException("Parameter, blockDiagramForm, cannot be null.");
			}

			this.blockDiagramForm = blockDiagramForm;
			this.blockDiagramForm.BitFieldChanged += BlockDiagramForm_BitFieldChanged;
			this.blockDiagramForm.RequestBitFieldRead += BlockDiagramForm_RequestBitFieldRead;
			this.blockDiagramForm.I2CGroupAddressEnableChanged += BlockDiagramForm_I2CGroupAddressEnableChanged;
			this.blockDiagramForm.MCLKChanged += BlockDiagramForm_MCLKChanged;

			blockDiagramForm.TopLevel = false;
			blockDiagramForm.Visible = true;
			blockDiagramForm.WindowState = FormWindowState.Normal;
			blockDiagramForm.FormBorderStyle = FormBorderStyle.None;
			splitContainerDiagramTab.Panel1.Controls.Add(blockDiagramForm);

			// The tab index is recorded as the last current tab position before the page is shown
			// again.
			tabPageBlockDiagram.Tag = ADITabControlMain.TabCount - 1;
			MakeTabPageVisible(tabPageBlockDiagram);

			SizeFrontPage();
		}

		public void SetupInterruptStatus(StatusForm interruptsForm)
		{
			interruptStatusForm = interruptsForm;
			interruptsForm.BitFieldChanged += InterruptsForm_BitFieldChanged;
			interruptsForm.BitFieldsChanged += InterruptsForm_BitFieldsChanged;
			interruptsForm.RequestBitFieldRead += InterruptsForm_RequestBitFieldRead;
			interruptsForm.RequestBitFieldsRead += InterruptsForm_RequestBitFieldsRead;

			interruptsForm.TopLevel = false;
			interruptsForm.Visible = true;
			interruptsForm.WindowState = FormWindowState.Normal;
			interruptsForm.FormBorderStyle = FormBorderStyle.None;
			splitContainerDiagramTab.Panel2.Controls.Add(interruptsForm);

			SizeFrontPage();
		}

		/// <summary>
		/// Once this and setup block diagram are called, everything is sized up so that things just fit.
		/// </summary>
		void SizeFrontPage()
		{
			// Sizing needs both forms, so nothing happens until both setup methods have run, in
			// either order.
			if (blockDiagramForm == null || interruptStatusForm == null)
			{
				return;
			}
			// The 70 pixels of extra width and the height padding of 60, 10 and 50 leave room
			// around the forms so the front page fits without cropping.
			Width = blockDiagramForm.Width + splitContainerDiagramTab.SplitterWidth + interruptStatusForm.Width + 70;
			splitContainerDiagramTab.SplitterDistance = blockDiagramForm.Width;

			Height = menuStrip1.Height +
						ADIStatusStrip1.Height +
						splitContainerMain.SplitterWidth + 60 +
						ADITabControlMain.ItemSize.Height +
						(blockDiagramForm.Height + 10) + 50;

			// Ratio calculations used by SizeFrontPage_SizeChanged
			blockDiagramRatio = (float)(blockDiagramForm.Width + 20) / Width;

			Application.DoEvents();
		}

		float blockDiagramRatio;

		/// <summary>
		/// The frontpage and front page tabs needs to track any changes when maximizing the form so that it doesn't get cropped. This goes into
		/// the event handler for each TabPage in this MainForm.
		/// </summary>
		private void SizeFrontPage_SizeChanged(object sender, EventArgs e)
		{
			var tabpage = (TabPage)sender;
			int width = (int)(blockDiagramRatio * tabpage.ClientSize.Width);
			// This centres the diagram in its share, leaving 10 pixels of margin on each side.
			blockDiagramForm.Left = (width - blockDiagramForm.Width - 20) / 2; //ten pixels each side
			splitContainerDiagramTab.Width = tabpage.ClientSize.Width;
			splitContainerDiagramTab.SplitterDistance = (int)(blockDiagramRatio * tabpage.ClientSize.Width);
		}

		#endregion

		#region RegisterMaps

		public void AddRegisterMapTab(string name, RegisterSpace registerSpace, bool showInTestModeOnly, List<int> addressRange=null)
		{
			var tabPage = new TabPage(name);
			tabPage.Location = new Point(4, 25);
			tabPage.Padding = new Padding(3);
			tabPage.UseVisualStyleBackColor = true;

			// The map must be added first; the tab is built but not attached until this check
			// passes.
			if (!RegMaps.ContainsKey(registerSpace))
			{
				throw new ArgumentException($"No PDP XML file has been added for register space :{registerSpace}.");
			}

			RegisterMapForm regMap = new RegisterMapForm(registerSpace, addressRange);
			//Automatically adjust regmap sizes when opened or resized for better editing
			tabPage.SizeChanged += (sender, e) =>
			{
				var page = (TabPage)sender;
				regMap.Width = page.ClientSize.Width;
				regMap.Height = page.ClientSize.Height;
			};

			//Make Visual Cleaner because there is a maximize, minimize and close built in.
			regMap.SearchBarVisible = false;
			regMap.TopLevel = false;
			regMap.Visible = true;
			regMap.WindowState = FormWindowState.Normal;
			regMap.FormBorderStyle = FormBorderStyle.None;

			//Change the subscription of this form's subscription to RegisterChanged. We need to ensure that the
			//right regmap is talked to here.
			regMap.RegisterChanged += RegMap_RegisterChanged;

			registerMapForms.Add(regMap);
			tabPage.Controls.Add(regMap);

			// Indicate the list of masked visible tabs.
			tabPage.Tag = ADITabControlMain.TabCount + testModeTabPages.Count - 1;
			// Test-mode-only tabs are kept in a list so they can be shown later, and are shown now
			// only if the GUI is already in test mode.
			if (showInTestModeOnly)
			{
				testModeTabPages.Add(tabPage);

				// If we want to show those tabs, go ahead and make them visible.
				if (GUITestMode)
				{
					MakeTabPageVisible(tabPage);
				}
			}
			else
			{
				MakeTabPageVisible(tabPage);
			}
		}

		#endregion

		/// <summary>
		/// UserTwoByteInputSequence_List saves keypad data as entered by the user. When the user enters data,
		/// the number is appended to the end of the list. At the start of a new data input, the list is cleared.
		/// The final result is an array consisting of values 0-9. If size of list is 2, then the sequence is
		/// complete and data is accepted.
		/// </summary>
		List<int> userTwoByteInputSequence_List = new List<int>(2);

		#region Test Mode Implementation

		readonly List<TabPage> testModeTabPages = new List<TabPage>();

		#endregion

		#region WndProc

		protected override void WndProc(ref Message m)
		{
			// Avoid doing this if we set it to demomode true.
			if (demoMode != true)
			{
				if (commManager.ConnectedInterfaces.Count() == 0)
				{
					DUT_Disconnect();
				}
			}

			// Call the base handler.
			base.WndProc(ref m);
		}
		#endregion

		#region Helper Methods

		private Point GetGUICoordinates() => new Point(this.Location.X + 100, this.Location.Y + 100);

		// UpdateGUIENState: Update the GUI display of SWEN1 buttons
		private void UpdateGUIENState()
		{
			// Make sure that we actually have an EN_FIELD to read, or DUTRegMap is initialized
			if (hasEnableBitField)
			{

				// Update the panel graphics

				if (DUTRegMap.BitFields[ENBitName].Value == 1)
				{
					pictureEN.Image = Properties.Resources.GreenStatus_15px;
					buttonSWEN0.Font = new Font(buttonSWEN0.Font, FontStyle.Regular);
					buttonSWEN0.BackColor = Color.White;
					buttonSWEN1.Font = new Font(buttonSWEN1.Font, FontStyle.Bold);
					buttonSWEN1.BackColor = Color.FromArgb(216, 243, 241);
				}
				else
				{
					pictureEN.Image = Properties.Resources.GreyStatus_15px;
					buttonSWEN0.Font = new Font(buttonSWEN0.Font, FontStyle.Bold);
					buttonSWEN0.BackColor = Color.FromArgb(216, 243, 241);
					buttonSWEN1.Font = new Font(buttonSWEN1.Font, FontStyle.Regular);
					buttonSWEN1.BackColor = Color.White;
				}
			}
		}
		#endregion

	}
}
