/*
 * Main window logic for an AI4COM interface board: it maps the designer's controls onto board
 * calls for raw I2C transfers, supply voltages and enables, GPIO direction and level, master
 * clock, USB mode and defaults, NVM sequence data, ID pin readings and FPGA image transfer. Every
 * constructor ends in InitializeApplication, which builds the controls, detaches several tabs,
 * subscribes to the board's events and connects to the first listed board if none is active yet;
 * MainForm_FormClosing removes those subscriptions again. Board events can arrive on other
 * threads, so each method that touches controls from them checks InvokeRequired and re-runs itself
 * on the UI thread through one of the private delegates. The shared disableCallback flag is raised
 * while code writes values into controls, so their change handlers do not send those values back
 * to the board. The connected flag gates the I2C search and execute buttons.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;
using AUDINT4Comms;
using AUDINT3Interface;
using LookAndFeel;
using LookAndFeel.Common.Helpers;

namespace AUDINT4Interface
{
    public partial class MainForm : Form
    {
        //----------------------------------------
        //----------------------------------------
        //----------------------------------------
        private AI4COM board;
        /// <summary>
        /// Created at the end of InitializeApplication with the board and sgData; its
        /// MessageCallback feeds appendOutputText, and it is disposed in MainForm_FormClosing.
        /// </summary>
        private AutomationServer _automationServer;
        /// <summary>
        /// One-shot 5000 ms timer that blanks status section 0 after DisplayStatusStripAlert; as a
        /// System.Timers.Timer its Elapsed runs on a pool thread, which is why SetStatusStripText
        /// marshals itself onto the UI thread.
        /// </summary>
        private System.Timers.Timer statusStripTimer;
        /// <summary>
        /// Address byte taken from the address combo box by its two handlers and passed unchanged
        /// to the bus write-and-read calls; lblI2CAddressBinary shows its bits 7 to 1, with the bit
        /// 0 position labelled r/w.
        /// </summary>
        private byte i2cSlaveAddress;
        /// <summary>
        /// True while code fills checkboxes, the USB mode combo box or text, so
        /// BoardConfigSupply_SettingChanged and cmbBoardConfigUsbMode_SelectedIndexChanged return
        /// early instead of sending the same values back to the board.
        /// </summary>
        private bool disableCallback;
        /// <summary>
        /// Set by the connection paths; btnI2CDeviceSearch_Click and btnI2CExecute_Click return at
        /// once while it is false.
        /// </summary>
        private bool connected;
        /// <summary>
        /// Byte count of the last formatted entry, e.g. Data Out "0A BC" gives 2 and address "0x34"
        /// gives 1.
        /// </summary>
        private uint writeCount;
        private bool hiddenControlsEnabled;    // Used for disabling access to hidden functions
        private SigGenData sgData;
        private double mclkFreq;
        /// <summary>
        /// Output-level masks cached by UpdateGpioDatagrid; a Low or High click flips one bit here
        /// and sends the whole byte, so the other pins keep their last known level. DUT bits 0-3
        /// are GPIO1-GPIO4 and 0x10 is RST; external bits 0-7 are E0-E7.
        /// </summary>
        private byte dutGpioOutputs;
        private byte extGpioOutputs;
        /// <summary>
        /// Per-rail minimum and maximum that UpdateSupplyFromTextBox checks before any supply call;
        /// the two-argument constructor replaces the defaults with the host's limits.
        /// </summary>
        public SupplyLimits supplyLimits;
        /// <summary>
        /// Local NVM image, filled by a board read, an XLSX import or an empty template on export;
        /// the write and export paths treat null as nothing loaded.
        /// </summary>
        private NVMSequence[] sequences;
        private NVMPacket[] packets;
        /// <summary>
        /// Running statistics over ID pin samples, constructed with 256, emptied by the Clear
        /// button; its average, maximum and minimum are shown beside each reading.
        /// </summary>
        private MovingAverage idPinFilter;
        /// <summary>
        /// Handed to ConfigureIrqService on every successful connect, so the same object is reused
        /// across reconnects.
        /// </summary>
        private AutoIrqService irqServiceObject;
        /// <summary>
        /// Incremented once per IRQ report by IRQServiceEventHandler.
        /// </summary>
        int irqCounter;
        /// <summary>
        /// Log window created on demand; null whenever no window is open, in which case
        /// LogEventHandler drops the line.
        /// </summary>
        private LogForm _logForm;

        //----------------------------------------
        //----------------------------------------
        //----------------------------------------
        /// <summary>
        /// Main Form Constructor with Input
        /// </summary>
        public MainForm()
        {
            // This form owns a new AI4COM and the default SupplyLimits.
            board = new AI4COM();
            supplyLimits = new SupplyLimits();
            InitializeApplication();
        }

        //----------------------------------------
        //----------------------------------------
        //----------------------------------------
        /// <summary>
        /// Main Form Constructor with Input
        /// </summary>
        /// <param name="_brd">AI4COM object from GUI executable.</param>
        public MainForm(AI4COM _brd)
        {
            // The board object is shared with the host executable; board must be set before
            // InitializeApplication, which subscribes to its events at once.
            board = _brd;
            supplyLimits = new SupplyLimits();
            InitializeApplication();
        }

        //----------------------------------------
        //----------------------------------------
        //----------------------------------------
        /// <summary>
        /// Main Form Constructor with Input
        /// </summary>
        /// <param name="_brd">AI4COM object from GUI executable.</param>
        /// <param name="_lmts">SupplyLimits object from GUI executable.</param>
        public MainForm(AI4COM _brd, SupplyLimits _lmts)
        {
            // Host-supplied limits replace the defaults used to validate typed supply voltages.
            board = _brd;
            supplyLimits = _lmts;
            InitializeApplication();
        }

        //----------------------------------------
        //----------------------------------------
        //----------------------------------------
        /// <summary>
        /// Deconstructor
        /// </summary>
        ~MainForm()
        {
            // Detaches this form's handlers, stops logging and async reports and disposes the
            // automation server, much as MainForm_FormClosing does, so a board that outlives the
            // form no longer calls into it.
            board.ConnectedBoardsChanged -= ConnectionEventHandler;
            board._log.cbAppendLog -= LogEventHandler;
            board._log.LogEnable = false;
            board.ClockChanged -= ClockChangeEventHandler;
            board.BoardStateChanged -= BoardChangeEventHandler;
            board.SupplyChanged -= SupplyChangeEventHandler;
            board.IRQService -= IRQServiceEventHandler;
            board.EnableAsyncReports(false);
            _automationServer.Dispose();
        }

        //----------------------------------------
        //----------------------------------------
        //----------------------------------------
        /// <summary>
        /// Initiates the main form in startup
        /// </summary>
        private void InitializeApplication()
        {
            // Held true for the whole setup so change events raised while controls are created and
            // filled do not reach the board; it is cleared as the last step.
            disableCallback = true;
            // Builds every designer control; all later steps read or change those controls, so it
            // has to run first.
            InitializeComponent();
            this.FormClosing += MainForm_FormClosing;

            // The Sequences tab is taken out of view, but its controls stay alive and
            // ConfigureSequencesTab still populates them.
            tcTabs.TabPages.Remove(tcTabs.TabPages["tpSequences"]);

            // Board-dependent controls start disabled until InterfaceBoardConnected enables them;
            // EnableControls(false) also disables the clocking group, and the next call turns it
            // back on.
            EnableControls(false);
            EnableMclkControls(true);
            prgMainProgress.Hide();

            // AutoReset false makes it fire once per Start, so each alert is cleared 5 s after it
            // is shown.
            statusStripTimer = new System.Timers.Timer(5000);
            statusStripTimer.AutoReset = false;
            statusStripTimer.Elapsed += statusStripTimer_Elapsed;

            irqServiceObject = new AutoIrqService();

            // Initialize GPIO data grid view
            dgvGpio.Rows.Clear();
            // Thirteen rows: row 0 is RST, rows 1-4 are GPIO1-GPIO4 and rows 5-12 are E0-E7, e.g.
            // i = 7 gives "E2". Columns are name, In, Out, Low, High and input state.
            dgvGpio.Rows.Add(13);
            dgvGpio.Rows[0].Cells[0].Value = "RST";
            for (int i = 0; i < 13; i++)
            {
                dgvGpio.Rows[i].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                if (i >= 1 && i <= 4)
                {
                    dgvGpio.Rows[i].Cells[0].Value = "GPIO" + i;
                }
                else if (i >= 5)
                {
                    dgvGpio.Rows[i].Cells[0].Value = "E" + (i - 5);
                }

                // Direction
                dgvGpio.Rows[i].Cells[1].Value = true;
                // Every pin starts as an input with neither level ticked; real values arrive from
                // UpdateGpioDatagrid once a board connects.
                dgvGpio.Rows[i].Cells[2].Value = false;
                // Output State
                dgvGpio.Rows[i].Cells[3].Value = false;
                dgvGpio.Rows[i].Cells[4].Value = false;
                // Input State
                dgvGpio.Rows[i].Cells[5].Value = "-";
                // A cyan "-" marks a pin not read yet; SetGpioDgvRow later replaces it with HIGH
                // on green or LOW on red.
                dgvGpio.Rows[i].Cells[5].Style.BackColor = System.Drawing.Color.Cyan;
                dgvGpio.Rows[i].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            txtOutput.Text = "Application started at " + DateTime.Now.ToString();
            SetStatusStripText("", 0);
            SetStatusStripText("", 1);
            // Section 0 holds short alerts, section 1 serial and firmware version, section 2
            // connection state.
            SetStatusStripText("Interface Board Disconnected", 2);

            // All board events are hooked before the connect attempt below; MainForm_FormClosing
            // removes each of them.
            board.ConnectedBoardsChanged += ConnectionEventHandler;
            board._log.cbAppendLog += LogEventHandler;
            board._log.LogEnable = true;
            board.ClockChanged += ClockChangeEventHandler;
            board.BoardStateChanged += BoardChangeEventHandler;
            board.SupplyChanged += SupplyChangeEventHandler;
            board.IRQService += IRQServiceEventHandler;
            board.DebugMessage += DebugMessageEventHandler;
            board.Progress += Board_cbProgress;

            // When the board already lists devices, index 0 is connected unless the host picked
            // one already, then the UI and Interfaces menu are filled; with no devices the form
            // waits for ConnectedBoardsChanged.
            if (board.BoardList.Count > 0)
            {
                if (!board.HasActiveBoard)
                {
                    board.ConnectToDevice(0);
                }
                connected = true;
                InterfaceBoardConnected(true);
                PopulateInterfaceBoardList();
            } // End if connected

            // Besides adding the sequence buttons this subscribes SequencesProgressEventCallback,
            // so both progress bars follow the same Progress events.
            ConfigureSequencesTab();

            SetupDSPTab();
            // Remove hidden tab pages
            tcTabs.TabPages.Remove(tcTabs.TabPages["tpAuxControls"]);
            // Aux Controls returns only through Ctrl+U in EnableHiddenControls; the DSP tab has
            // been filled by SetupDSPTab but stays detached.
            tcTabs.TabPages.Remove(tcTabs.TabPages["tpDSP"]);

            // Initialize ID pin averaging filter
            idPinFilter = new MovingAverage(256);

            // The automation server receives the same board and sgData; its messages end up in the
            // output box.
            _automationServer = new AutomationServer(board, sgData);
            _automationServer.MessageCallback += appendOutputText;

            // From here on control changes are treated as user actions and reach the board.
            disableCallback = false;
        }

        //****************************************
        /// <summary>
        /// Function called when main form is closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Undoes the subscriptions made in InitializeApplication and ConfigureSequencesTab,
            // including both Progress handlers, then stops async reports and disposes the
            // automation server.
            board.ConnectedBoardsChanged -= ConnectionEventHandler;
            board.DebugMessage -= DebugMessageEventHandler;
            board.Progress -= Board_cbProgress;
            board.Progress -= SequencesProgressEventCallback;
            board._log.cbAppendLog -= LogEventHandler;
            board._log.LogEnable = false;
            board.ClockChanged -= ClockChangeEventHandler;
            board.BoardStateChanged -= BoardChangeEventHandler;
            board.SupplyChanged -= SupplyChangeEventHandler;
            board.IRQService -= IRQServiceEventHandler;
            board.EnableAsyncReports(false);
            _automationServer.Dispose();
        }

        //****************************************
        //*************Event Handler**************
        //****************************************
        /// <summary>
        /// Event handler for connection events
        /// </summary>
        private void ConnectionEventHandler(object sender, EventArgs e)
        {
            // Runs whenever the board list changes; board.Connect's result sets connected and the
            // enable state, and the Interfaces menu is rebuilt from the new list.
            connected = board.Connect();
            InterfaceBoardConnected(connected);
            PopulateInterfaceBoardList();
        }

        //****************************************
        /// <summary>
        /// Event handler for clock change event
        /// </summary>
        private void ClockChangeEventHandler(object sender, ClockingChangeEventArgs e)
        {
            // Shows and caches the new PLL frequency; sgData gets that frequency divided by 512 as
            // its sample rate, e.g. 24.576 MHz gives 48000 Hz, and the ?. skips it when sgData is
            // null.
            SetMclkControls(e.PllFrequency);
            this.mclkFreq = e.PllFrequency;
            sgData?.SetSamplingFrequency(e.PllFrequency / 512d);
        }

        //****************************************
        /// <summary>
        /// Event handler for board change events
        /// </summary>
        private void BoardChangeEventHandler(object sender, BoardChangeEventArgs e)
        {
            // Board ID is printed as two hex digits and the ID pin resistance rounded to whole
            // ohms.
            appendOutputText("Board change detected; board ID = 0x" + e.ConnectedBoard.ToString("X2") + "; ID Pin resistance = " + e.GetIDPinResistance().ToString("F0") + "Ω");
        }

        //****************************************
        /// <summary>
        /// Event handler for supply change events
        /// </summary>
        private void SupplyChangeEventHandler(object sender, SupplyChangeEventArgs e)
        {
            // SetSupplyControls handles the thread switch and raises disableCallback, so the
            // checkbox writes do not loop back to the board.
            SetSupplyControls(e.Supplies);
        }        

        //****************************************
        /// <summary>
        /// Event handler for asynchronous IRQ reports from the audio
        /// interface board. Counts the received reports.
        /// </summary>
        private void IRQServiceEventHandler(object sender, byte[] usbData)
        {
            // The report bytes are not inspected; only the count changes.
            irqCounter += 1;
        }
        
        //**********************************************
        /// <summary>
        /// Event handler for debug messages
        /// </summary>
        private void DebugMessageEventHandler(object sender, string str)
        {
            appendOutputText("FW Debug Msg: " + str);
        }


        //**********************************************
        /// <summary>
        /// Event handler for firmware update progress events
        /// </summary>
        private void Board_cbProgress(object sender, ProgressEventArgs e)
        {
            // Progress can be raised from a worker thread during long transfers, so the call is
            // re-run on the UI thread; ssStatus is only the control used for the thread check.
            if (ssStatus.InvokeRequired == true)
            {
                ProgressCallbackDelegate _delInvokeUpdateProgress = new ProgressCallbackDelegate(Board_cbProgress);
                this.Invoke(_delInvokeUpdateProgress, new object[] { sender, e });
            }
            else
            {
                // Only the three set actions are handled and the value is not clamped, unlike
                // SequencesProgressEventCallback.
                if (e.Action == ProgressEventArgs.ActionType.SetMinimum)
                {
                    prgMainProgress.Minimum = e.Value;
                }
                else if (e.Action == ProgressEventArgs.ActionType.SetMaximum)
                {
                    prgMainProgress.Maximum = e.Value;
                }
                else if (e.Action == ProgressEventArgs.ActionType.SetValue)
                {
                    prgMainProgress.Value = e.Value;
                }
            }
        }

        //*********************************************
        //*************Utilities*********************** 
        //*********************************************

        //*********************************************
        /// <summary>
        /// Function clears status strip green text after 5 seconds
        /// </summary>
        private void statusStripTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a pool thread; SetStatusStripText marshals the clear onto the UI thread.
            SetStatusStripText(string.Empty, 0);
        }


        //*******************************************
        /// <summary>
        /// Handles creation of interface board device and related objects.
        /// Enables/disables controls as needed.
        /// Populates string with device info
        /// </summary>
        private void InterfaceBoardConnected(bool connectStatus)
        {
            if (connectStatus)
            {
                // A connection without device data counts as failure: the error is logged and the
                // controls keep their current state.
                if (board.ActiveBoard == null || board.ActiveBoard.DeviceString == null)
                {
                    appendOutputText("Error connecting to board");
                    return;
                }

                DeviceInfo activeBoard = board.ActiveBoard;

                EnableControls(true);

                var serial = "Serial " + activeBoard.SerialString;
                // High byte in hex, then low byte as two hex digits, e.g. FWVersion 0x0118 gives
                // "Version 1.18".
                var version = "Version " + (activeBoard.FWVersion >> 8).ToString("X") + "." + (activeBoard.FWVersion & 0x00ff).ToString("X2");

                SetStatusStripText("Connected: " + activeBoard.DeviceString.Trim(), 2);
                SetStatusStripText(serial + ", " + version, 1);
                SetSupplyControls(activeBoard.SupplyVoltages);
                // The board rate is held in Hz and shown in kbps, e.g. 400000 becomes "400.00".
                SetI2CBaudRateText((activeBoard.I2CBaudRate / 1000d).ToString("F2"));

                UpdateGpioDatagrid();

                // From here the board raises supply, clock, board-change and IRQ events that the
                // handlers above consume.
                board.EnableAsyncReports(true);

                // The USB mode box and factory-default button need FWVersion 280 (0x118, shown as
                // 1.18) or later.
                EnableDefaultsControls(activeBoard.FWVersion >= 280);

                // mclkFreq is filled by reference; if the board cannot report a clock, the
                // clocking group stays disabled.
                if (board.GetMclkFrequency(ref mclkFreq))
                {
                    EnableMclkControls(true);
                    SetMclkControls(mclkFreq);
                }
                else
                {
                    EnableMclkControls(false);
                }

                // UsbMode is used as the combo index; SetUsbModeComboBox turns any value outside
                // 0-1 into 1.
                SetUsbModeComboBox((int)activeBoard.UsbMode);

                board.ConfigureIrqService(irqServiceObject, true, false, false);

                appendOutputText("Device " + activeBoard.DeviceString + ", Serial " + activeBoard.SerialString + " connected");
                
                return;
            }
            else
            {
                // Disconnect path: the serial section is cleared and controls disabled; the caller
                // rebuilds the menu.
                appendOutputText("Board disconnected");
                SetStatusStripText("Disconnected", 2);
                SetStatusStripText("", 1);
                connected = false;
                EnableControls(false);
            }
        }

        //***********************************************
        /// <summary>
        /// Enables/disables controls as needed.
        /// </summary>
        private void EnableControls(bool enable)
        {
            // Can be called from connection events on other threads, hence the Invoke. Enabling
            // leaves the clocking group and defaults controls alone because
            // InterfaceBoardConnected sets them from board capabilities; disabling turns them off
            // too.
            if (btnI2CDeviceSearch.InvokeRequired == true)
            {
                BooleanDelegate _delInvokeUpdateControls = new BooleanDelegate(EnableControls);
                Invoke(_delInvokeUpdateControls, new object[] { enable});
            }
            else
            {
                btnI2CDeviceSearch.Enabled = enable;
                btnI2CExecute.Enabled = enable;

                cmbI2CSlaveAddress.Enabled = enable;
                grpBoardConfiglSupplies.Enabled = enable;
                btnBoardControlSaveDefaults.Enabled = enable;
                btnBoardCtrlUpdate.Enabled = enable;
                if (!enable)
                {
                    grpAudioClocking.Enabled = false;
                    EnableDefaultsControls(false);
                }
            }
        }

        //***********************************************
        private void LogEventHandler(string str)
        {
            // Lines logged while no log window is open are dropped.
            _logForm?.AppendLog(str);
        }

        //*********************************************
        /// <summary>
        /// Displays string in output window
        /// </summary>
        private void appendOutputText(string str)
        {
            // Each message starts on a new line and the caret is scrolled so the newest text stays
            // visible.
            if (this.txtOutput.InvokeRequired == true)
            {
                StringDelegate _delInvokeUpdateText = new StringDelegate(appendOutputText);
                Invoke(_delInvokeUpdateText, new object[] { str });
            }
            else
            {
                txtOutput.AppendText(Environment.NewLine + str);
                txtOutput.ScrollToCaret();
            }
        }


        //************************************************
        private void PopulateInterfaceBoardList()
        {
            // The menu is rebuilt from scratch; item names "Board<i>" carry the list index that
            // menuInterfaceBoardList_Click parses back, and the active board is ticked by matching
            // DevicePath.
            ClearInterfaceBoardList();
            for (int i = 0; i < board.BoardList.Count; i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Name = "Board" + i;
                item.Text = board.BoardList[i].DeviceString + ", S/N:" + board.BoardList[i].SerialString;
                item.Checked = (board.ActiveBoard == null ? false : board.BoardList[i].DevicePath == board.ActiveBoard.DevicePath);
                item.Click += menuInterfaceBoardList_Click;
                AddInterfaceBoardToList(item);
            }
        }

        //*************************************************
        private void menuInterfaceBoardList_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // Drops the five-letter "Board" prefix, e.g. "Board12" gives 12.
            string itemIndex = item.Name.Substring(5);
            int boardIndex = Int32.Parse(itemIndex);

            // On success every item is unticked and the clicked one ticked, so exactly one board
            // shows as active.
            if (board.ConnectToDevice(boardIndex))
            {
                InterfaceBoardConnected(true);
                connected = true;

                foreach (ToolStripMenuItem tsItem in interfacesToolStripMenuItem.DropDownItems)
                {
                    tsItem.Checked = false; // Explicitly uncheck all items.
                }

                item.Checked = true; // Direct assignment ensures true state
            }
            else
            {
                // On failure connected is cleared but the controls keep their state.
                appendOutputText("Error connecting to board");
                connected = false;
            }
        }

        //************************************************
        private void ClearInterfaceBoardList()
        {
            if (msMenus.InvokeRequired)
            {
                VoidDelegate _delInvokeUpdateControls = new VoidDelegate(ClearInterfaceBoardList);
                Invoke(_delInvokeUpdateControls);
            }
            else
            {
                interfacesToolStripMenuItem.DropDownItems.Clear();
            }
        }

        //************************************************
        private void AddInterfaceBoardToList(ToolStripMenuItem item)
        {
            if (msMenus.InvokeRequired)
            {
                TSItemDelegate _delInvokeUpdateControls = new TSItemDelegate(AddInterfaceBoardToList);
                Invoke(_delInvokeUpdateControls, new object[] { item });
            }
            else
            {
                interfacesToolStripMenuItem.DropDownItems.Add(item);
            }
        }

        //************************************************
        /// <summary>
        /// Shows an alert in the status strip; the alert is cleared by the status strip timer.
        /// </summary>
        /// <param name="str">Alert text</param>
        private void DisplayStatusStripAlert(string str)
        {
            // Stop then Start restarts the countdown, so the latest alert always stays up a full 5
            // s.
            SetStatusStripText(str, 0);
            statusStripTimer.Stop();
            statusStripTimer.Start();
        }

        //***********************************************
        /// <summary>
        /// Updates status strip with new string
        /// </summary>
        /// <param name="str">Target update string</param>
        /// <param name="indx">Section target index</param>
        private void SetStatusStripText(string str, int indx)
        {
            if (ssStatus.InvokeRequired)
            {
                StringAndIntDelegate _delInvokeUpdateControls = new StringAndIntDelegate(SetStatusStripText);
                Invoke(_delInvokeUpdateControls, new object[] { str, indx });
            }
            else
            {
                // Indexes outside 0-2 are ignored, matching the three sections set on ssStatus in
                // the designer.
                if (indx >= 0 && indx <= 2)
                {
                    ssStatus.Items[indx].Text = str;
                }
            }
        }

        //************************************************
        /// <summary>
        /// Key listener for main form; responsible for hot keys.
        /// </summary>
        private void mainForm_KeyDown(object sender, KeyEventArgs e)
        {

            // Select target I2C1
            if (e.KeyCode == Keys.F1)
            {
                // KeyPreview is set on the form, so these hot keys fire while any child control
                // has focus; Handled keeps that control from also processing the KeyDown.
                e.Handled = true;
                rbI2CTargetI2C1.Checked = true;
            }
            // Select target I2C2
            else if (e.KeyCode == Keys.F2)
            {
                e.Handled = true;
                rbI2CTargetI2C2.Checked = true;
            }
            // Execute: Ctrl X
            else if (e.KeyCode == Keys.X && (e.Modifiers & Keys.Control) == Keys.Control)
            {
                // This Ctrl+X branch has to stay ahead of the plain X branch below, which matches
                // X whatever the modifiers; it runs the transfer and re-selects Data Out for the
                // next entry.
                e.Handled = true;
                btnI2CExecute.PerformClick();
                cmbI2CDataOut.SelectAll();
            }
            // Device Search: Ctrl D
            else if (e.KeyCode == Keys.D && (e.Modifiers & Keys.Control) == Keys.Control)
            {
                e.Handled = true;
                btnI2CDeviceSearch.PerformClick();
            }
            // Select text box: X
            else if (e.KeyCode == Keys.X)
            {
                e.Handled = true;
                // Plain X jumps to the Data Out box with its text selected, ready to be typed
                // over.
                cmbI2CDataOut.Focus();
                cmbI2CDataOut.SelectAll();
            }
            // Read Count ++
            else if (e.KeyCode == Keys.Oemplus || e.KeyCode == Keys.Add)
            {
                e.Handled = true;
                // Keeps the read count from rising above the control's maximum.
                if (numI2CReadCount.Value < numI2CReadCount.Maximum)
                {
                    // Stops at the control's Maximum, 255 in the designer.
                    numI2CReadCount.Value += 1;
                }
            }
            // Read Count --
            else if (e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract)
            {
                e.Handled = true;
                // Never goes below zero, the control's Minimum.
                if (numI2CReadCount.Value > 0)
                {
                    numI2CReadCount.Value -= 1;
                }
            }
            // Slave Address: Ctrl A
            else if (e.KeyCode == Keys.A && (e.Modifiers & Keys.Control) == Keys.Control)
            {
                e.Handled = true;
                cmbI2CSlaveAddress.Focus();
                // Focuses the address box and opens its list of found addresses.
                cmbI2CSlaveAddress.DroppedDown = true;
            }
            else if (e.KeyCode == Keys.U && (e.Modifiers & Keys.Control) == Keys.Control)
            {
                e.Handled = true;
                // Ctrl+U toggles the hidden I2C target and baud-rate groups and the Aux Controls
                // tab.
                EnableHiddenControls();
            }
        }

        //***********************************************
        private void EnableHiddenControls()
        {
            // First call shows the two groups and adds Aux Controls; the next hides them and
            // removes the tab, and so on alternately.
            if (hiddenControlsEnabled == false)
            {
                hiddenControlsEnabled = true;
                grpI2CDestination.Show();
                grpI2CBaudRate.Show();
                tcTabs.TabPages.Add(tpAuxControls);
            }
            else
            {
                hiddenControlsEnabled = false;
                grpI2CDestination.Hide();
                grpI2CBaudRate.Hide();
                tcTabs.TabPages.Remove(tcTabs.TabPages["tpAuxControls"]);
            }
        }

        //***********************************************
        //***********************************************
        //*************Basic / Connection I2C Control*************
        //***********************************************
        //***********************************************

        //***********************************************
        private void logToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reuses the open log window, or makes one and hooks its closing handler so the field
            // is reset.
            if (_logForm == null)
            {
                _logForm = new LogForm();
                _logForm.FormClosing += _logForm_FormClosing;
                _logForm.Show();
            }
            else
            {
                _logForm.Show();
            }
        }

        //***********************************************
        private void _logForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposing and nulling on close makes the next menu click build a new window.
            _logForm.Dispose();
            _logForm = null;
        }

        //***********************************************
        /// <summary>
        /// Shows about box when menu item is selected
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A ClickOnce network deployment reports its deployment version; otherwise the entry
            // assembly's file version is shown.
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                System.Deployment.Application.ApplicationDeployment currentAppVersion = System.Deployment.Application.ApplicationDeployment.CurrentDeployment;

                MessageBox.Show("AUDINT4 Interface Application Version " + currentAppVersion.CurrentVersion + Environment.NewLine
                    + "(c) 2022 DortaTor, Inc.");
            }
            else
            {
                var ver = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly().Location);

                MessageBox.Show("AUDINT4 Interface Application Version " + ver.FileVersion + Environment.NewLine
                    + "(c) 2022 DortaTor, Inc.");
            }
        }

        //********************************************
        #region Firmware Utility
        private FirmwareUtility _fuForm;


        //********************************************
        /// <summary>
        /// Opens the FIrmware Utility window.
        /// </summary>
        private void firmwareUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // IsDisposed is checked too, so a window disposed by other means is also replaced.
            if (_fuForm == null || _fuForm.IsDisposed)
            {
                _fuForm = new FirmwareUtility(board);
                _fuForm.FormClosing += _fuForm_FormClosing;
                _fuForm.Show();
            }
            else
            {
                _fuForm.Show();
            }
        }

        //********************************************
        /// <summary>
        /// Handler for when the Firmware Utility window is closed.
        /// </summary>
        private void _fuForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the field lets the next menu click create a fresh Firmware Utility window.
            _fuForm.Dispose();
            _fuForm = null;
        }
        #endregion

        //********************************************
        private void btnI2CDeviceSearch_Click(object sender, EventArgs e)
        {
            // The search fills devCount and the first devCount bytes of foundAddr; later bytes are
            // not read.
            byte devCount = 0;
            byte[] foundAddr = new byte[60];

            if (!connected)
                return;

            // The branches differ only in which bus is searched. Each refills the address list and
            // selects the first find, which raises SelectedIndexChanged and so sets
            // i2cSlaveAddress. With the FPGA target chosen none of them runs.
            if (rbI2CTargetI2C1.Checked)
            {
                if (board.DutI2CDeviceSearch(ref devCount, ref foundAddr))
                {
                    var str = "I2C Device Search: " + devCount + " devices found";
                    cmbI2CSlaveAddress.Items.Clear();
                    cmbI2CSlaveAddress.Text = "";

                    for (int i = 0; i < devCount; i++)
                    {
                        cmbI2CSlaveAddress.Items.Add("0x" + foundAddr[i].ToString("X2"));
                        str += Environment.NewLine + "Device found at address: 0x" + foundAddr[i].ToString("X2");
                    }
                    if (cmbI2CSlaveAddress.Items.Count > 0)
                        cmbI2CSlaveAddress.SelectedIndex = 0;

                    appendOutputText(str);
                }
            }
            else if (rbI2CTargetI2C2.Checked)
            {
                if (board.LocI2CDeviceSearch(ref devCount, ref foundAddr))
                {
                    var str = "I2C Device Search: " + devCount + " devices found";
                    cmbI2CSlaveAddress.Items.Clear();
                    cmbI2CSlaveAddress.Text = "";

                    for (int i = 0; i < devCount; i++)
                    {
                        cmbI2CSlaveAddress.Items.Add("0x" + foundAddr[i].ToString("X2"));
                        str += Environment.NewLine + "Device found at address: 0x" + foundAddr[i].ToString("X2");
                    }
                    if (cmbI2CSlaveAddress.Items.Count > 0)
                        cmbI2CSlaveAddress.SelectedIndex = 0;

                    appendOutputText(str);
                }
            }
            else if (rbI2CTargetI2C3.Checked)
            {
                if (board.FPGAI2CDeviceSearch(ref devCount, ref foundAddr))
                {
                    var str = "I2C Device Search: " + devCount + " devices found";
                    cmbI2CSlaveAddress.Items.Clear();
                    cmbI2CSlaveAddress.Text = "";

                    for (int i = 0; i < devCount; i++)
                    {
                        cmbI2CSlaveAddress.Items.Add("0x" + foundAddr[i].ToString("X2"));
                        str += Environment.NewLine + "Device found at address: 0x" + foundAddr[i].ToString("X2");
                    }
                    if (cmbI2CSlaveAddress.Items.Count > 0)
                        cmbI2CSlaveAddress.SelectedIndex = 0;

                    appendOutputText(str);
                }
            }
        }


        //**********************************************
        private void btnI2CExecute_Click(object sender, EventArgs e)
        {
            string dataOut = "";
            string msgStr;

            if (!connected)
                return;

            // The text is normalized first so it splits into whole byte pairs, e.g. "abc" becomes
            // "0A BC", which is stripped below to "0ABC" and parsed as {0x0A, 0xBC}.
            FormatI2CDataOutTextBox();
            for (int i = 0; i < cmbI2CDataOut.Text.Length; i++)
            {
                if (cmbI2CDataOut.Text[i] != ' ')
                    dataOut += cmbI2CDataOut.Text[i];
            }

            txtI2CDataIn.Clear();

            dataOut = dataOut.ToUpper();
            var writeData = new byte[dataOut.Length / 2];
            // The receive buffer is sized by Read Count, so zero means a write-only transfer.
            var readData = new byte[numI2CReadCount.Value];

            for (int i = 0; i < writeData.Length; i++)
            {
                // Each two-character pair is parsed in base 16.
                writeData[i] = Convert.ToByte(dataOut.Substring(i*2, 2), 16);
            }

            // Builds a C-style trace of the call, e.g. "dataOut[2] = { 0A, BC }" followed by the
            // I2CWriteAndRead line with address and counts.
            msgStr = "dataOut[" + writeData.Length + "] = { ";
            for (int i = 0; i < writeData.Length; i++)
            {
                msgStr += writeData[i].ToString("X2");
                if (i < writeData.Length - 1)
                    msgStr += ", ";
            }
            msgStr += " }" + Environment.NewLine;

            msgStr += "I2CWriteAndRead (0x" + i2cSlaveAddress.ToString("X2") + ", &dataOut, &dataIn, "
                + writeData.Length + ", " + numI2CReadCount.Value + ")";

            if (rbI2CTargetI2C1.Checked)
            {
                // Lengths are cast to byte; Read Count is capped at 255 by the control, so it
                // fits.
                if (board.DutI2CWriteAndRead(i2cSlaveAddress, ref writeData, ref readData, (byte)writeData.Length, (byte)numI2CReadCount.Value))
                {
                    // Write Data Display
                    msgStr += " -> Success";

                    // Read Data Display
                    if (numI2CReadCount.Value > 0)
                    {
                        msgStr += Environment.NewLine + "dataIn[" + numI2CReadCount.Value + "] = { ";
                        for (int i = 0; i < numI2CReadCount.Value; i++)
                        {
                            // The first byte replaces the Data In text and later bytes are
                            // appended with a space, giving e.g. "12 34 56".
                            if (i == 0)
                                txtI2CDataIn.Text = readData[i].ToString("X2");
                            else
                                txtI2CDataIn.AppendText(" " + readData[i].ToString("X2"));

                            msgStr += readData[i].ToString("X2");
                            if (i < readData.Length - 1)
                                msgStr += ", ";
                        }
                        msgStr += " }";
                    }
                }
                else
                {
                    msgStr += " -> Failure";
                }
            }
            else if (rbI2CTargetI2C2.Checked)
            {
                if (board.LocI2CWriteAndRead(i2cSlaveAddress, ref writeData, ref readData, (byte)writeData.Length, (byte)numI2CReadCount.Value))
                {
                    // Write Data Display
                    msgStr += " -> Success";

                    // Read Data Display
                    if (numI2CReadCount.Value > 0)
                    {
                        msgStr += Environment.NewLine + "dataIn[" + numI2CReadCount.Value + "] = { ";
                        for (int i = 0; i < numI2CReadCount.Value; i++)
                        {
                            if (i == 0)
                                txtI2CDataIn.Text = readData[i].ToString("X2");
                            else
                                txtI2CDataIn.AppendText(" " + readData[i].ToString("X2"));

                            msgStr += readData[i].ToString("X2");
                            if (i < readData.Length - 1)
                                msgStr += ", ";
                        }
                        msgStr += " }";
                    }
                }
                else
                {
                    msgStr += " -> Failure";
                }
            }
            else if (rbI2CTargetI2C3.Checked)
            {
                if (board.FPGAI2CWriteAndRead(i2cSlaveAddress, ref writeData, ref readData, (byte)writeData.Length, (byte)numI2CReadCount.Value))
                {
                    // Write Data Display
                    msgStr += " -> Success";

                    // Read Data Display
                    if (numI2CReadCount.Value > 0)
                    {
                        msgStr += Environment.NewLine + "dataIn[" + numI2CReadCount.Value + "] = { ";
                        for (int i = 0; i < numI2CReadCount.Value; i++)
                        {
                            if (i == 0)
                                txtI2CDataIn.Text = readData[i].ToString("X2");
                            else
                                txtI2CDataIn.AppendText(" " + readData[i].ToString("X2"));

                            msgStr += readData[i].ToString("X2");
                            if (i < readData.Length - 1)
                                msgStr += ", ";
                        }
                        msgStr += " }";
                    }
                }
                else
                {
                    msgStr += " -> Failure";
                }
            }
            else if (rbI2CTargetFPGA.Checked)
            {
                // FPGA register target: the first two Data Out bytes form a big-endian register
                // address, e.g. "12 34 56" gives 0x1234, and any further bytes are written there
                // before an optional read.
                if (writeData.Length < 2)
                {
                    appendOutputText("16-bit FPGA register address must be " +
                        "provided as first two bytes in Data Out field");
                    return;
                }
                // The bus-style trace built above does not apply to register access, so the
                // message starts over.
                msgStr = "";
                var regAddr = (ushort)((writeData[0] << 8) | (writeData[1] << 0));

                if (writeData.Length > 2)
                {
                    var writeBlock = new byte[writeData.Length - 2];
                    Array.Copy(writeData, 2, writeBlock, 0, writeBlock.Length);

                    msgStr = "dataOut[" + writeBlock.Length + "] = { ";
                    for (int i = 0; i < writeBlock.Length; i++)
                    {
                        msgStr += writeBlock[i].ToString("X2");
                        if (i < writeBlock.Length - 1)
                            msgStr += ", ";
                    }
                    msgStr += " }" + Environment.NewLine;

                    msgStr += "FPGARegisterWrite(0x" + regAddr.ToString("X4") + ", &dataOut, "
                                                    + writeBlock.Length + ") -> ";

                    if (board.FPGAWriteRegisterBlock(regAddr, writeBlock))
                    {
                        msgStr += "Success";
                    }
                    else
                    {
                        msgStr += "Failure";
                    }

                    if (numI2CReadCount.Value > 0)
                        msgStr += Environment.NewLine;
                }

                if (numI2CReadCount.Value > 0)
                {
                    // Read Command Display
                    msgStr += "FPGARegisterRead(0x" + regAddr.ToString("X4") + ", &dataIn, "
                                                    + numI2CReadCount.Value + ") -> ";


                    // readData[0] is read only inside this block, where Read Count is above zero.
                    if (board.FPGAReadRegisterBlock(regAddr, readData, readData.Length))
                    {
                        // Write Data Display
                        msgStr += "Success" + Environment.NewLine;

                        // Read Data Display
                        msgStr += "dataIn[" + readData.Length + "] = { " + readData[0].ToString("X2");
                        txtI2CDataIn.Text = readData[0].ToString("X2");
                        for (int i = 1; i < readData.Length; i++)
                        {
                            msgStr += ", " + readData[i].ToString("X2");
                            txtI2CDataIn.AppendText(" " + readData[i].ToString("X2"));
                        }
                        msgStr += " }";
                    }
                    else
                        msgStr += "Failure";
                }
            }

            // One output entry per execute, whether it succeeded or failed.
            appendOutputText(msgStr);
        }


        //********************************************
        /// <summary>
        /// Function removes space and invalid characters from text box
        /// before number
        /// </summary>
        private void cmbI2CDataOut_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allow valid hex characters
            if (e.KeyChar >= 'a' && e.KeyChar <= 'f' ||
                e.KeyChar >= 'A' && e.KeyChar <= 'F' ||
                e.KeyChar >= '0' && e.KeyChar <= '9' ||
                e.KeyChar == ' ')
            {
            }
            // Allow backspace
            else if (e.KeyChar == 8)
            {}
            // On enter, add entry to drop-down list
            else if (e.KeyChar == '\r')
            {
                // Hex digits, space and backspace (8) pass through; Enter normalizes the text and
                // remembers it in the drop-down; every other key is swallowed through Handled.
                FormatI2CDataOutTextBox();
            }
            // Ignore all else
            else
            {
                e.Handled = true;
            }
        }


        //**********************************************
        private void FormatI2CDataOutTextBox()
        {
            // Strips spaces, uppercases, left-pads an odd digit count with 0 and regroups into
            // pairs, e.g. "a bc" becomes "0A BC".
            string numOnly = "";

            for (int i = 0; i < cmbI2CDataOut.Text.Length; i++)
            {
                if (cmbI2CDataOut.Text[i] != ' ')
                    numOnly += cmbI2CDataOut.Text[i];
            }

            numOnly = numOnly.ToUpper();

            // A leading zero keeps the pairing aligned at the right, so "ABC" is read as 0x0A 0xBC
            // rather than 0xAB plus a stray digit.
            if (numOnly.Length % 2 == 1)
            {
                numOnly = "0" + numOnly;
            }

            cmbI2CDataOut.Text = "";
            for (int i = 0; i < numOnly.Length; i += 2)
            {
                cmbI2CDataOut.Text += numOnly.Substring(i, 2);
                if (i < numOnly.Length - 2)
                    cmbI2CDataOut.Text += " ";
            }

            writeCount = (uint)(numOnly.Length / 2);

            // Check to see if text is already in list
            for (int i = 0; i < cmbI2CDataOut.Items.Count; i++)
            {
                // An entry already in the list returns early, so the history holds no duplicates.
                if (cmbI2CDataOut.Items[i].ToString() == cmbI2CDataOut.Text)
                    return;
            }

            // If not, add list to list of items
            cmbI2CDataOut.Items.Add(cmbI2CDataOut.Text);
        }

        //**********************************************
        #region Target Device Address and Delegate

        private delegate void BooleanDelegate(bool val);
        /// <summary>
        /// Signatures used with Invoke to re-run a method on the UI thread when InvokeRequired is
        /// true.
        /// </summary>
        private delegate void BoardSuppliesDelegate(BoardSupplies data);
        private delegate void DAIChannelMapDelegate(DAIChannelMap ch1, DAIChannelMap ch2);
        private delegate void DAIModeDelegate(AI4COM.DAI_MODE mode, byte enables, AI4COM.DAI_PB_SOURCE src, bool bclkInv);
        private delegate void DoubleDelegate(double val); 
        private delegate void IntAndByteDelegate(int val1, byte val2);
        private delegate void IntegerDelegate(int val); 
        private delegate void ProgressCallbackDelegate(object sender, ProgressEventArgs e);
        private delegate void SigGenDataDelegate(SigGenData data);
        private delegate void StringAndIntDelegate(string str, int val);
        private delegate void StringDelegate(string str);
        private delegate void TSItemDelegate(ToolStripMenuItem item);
        private delegate void VoidDelegate();

        //********************************************
        private void cmbI2CSlaveAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            string numOnly = string.Empty;

            // Accepts "0x34" (four characters) or "34" (two); any other length leaves the previous
            // address in place.
            if (cmbI2CSlaveAddress.Text.Length == 4)
            {
                numOnly = cmbI2CSlaveAddress.Text.Substring(2, 2);
            }
            else if (cmbI2CSlaveAddress.Text.Length == 2)
            {
                numOnly = cmbI2CSlaveAddress.Text;
            }
            else
                return;

            // Convert to hex byte
            i2cSlaveAddress = Convert.ToByte(numOnly, 16);

            // Update Binary Address
            numOnly = "";
            // Prints bits 7 down to 1 and labels the bit 0 position r/w, e.g. 0x34 gives "0 0 1 1
            // 0 1 0 r/w".
            for (int i = 7; i > 0; i--)
            {
                if ((i2cSlaveAddress & (byte)(1 << i)) == (byte)(1 << i))
                    numOnly += "1 ";
                else
                    numOnly += "0 ";
            }
            numOnly += "r/w";
            lblI2CAddressBinary.Text = numOnly;
        }


        //***********************************************
        /// <summary>
        /// Removes invalid characters from I2C slave address drop down
        /// </summary>
        private void cmbI2CSlaveAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allow valid hex characters
            if (e.KeyChar >= 'a' && e.KeyChar <= 'f' ||
                e.KeyChar >= 'A' && e.KeyChar <= 'F' ||
                e.KeyChar >= '0' && e.KeyChar <= '9' ||
                e.KeyChar == ' ')
            {
                // Allow: 0xAA
                if (cmbI2CSlaveAddress.Text.Length > 2)
                {
                    // Hex digits and space are accepted only while the box holds at most two
                    // characters, so typing stops at three.
                    e.Handled = true;
                }
            }
            // Allow backspace
            else if (e.KeyChar == 8)
            { }
            // On enter, add entry to drop-down list
            else if (e.KeyChar == '\r')
            {
                // Enter is handled only with the list closed; picking an item from the open list
                // goes through SelectedIndexChanged.
                if (cmbI2CSlaveAddress.DroppedDown == false)
                {
                    string numOnly = "";
                    for (int i = 0; i < cmbI2CSlaveAddress.Text.Length; i++)
                    {
                        if (cmbI2CSlaveAddress.Text[i] != ' ')
                            numOnly += cmbI2CSlaveAddress.Text[i];
                    }

                    numOnly = numOnly.ToUpper();

                    // A "0x" prefix, present when the text came from the list, is removed before
                    // re-formatting.
                    if (numOnly.Length == 4 && numOnly.Substring(0, 2) == "0X")
                    {
                        numOnly = numOnly.Substring(2, 2);
                    }

                    // Empty input returns without touching the address or label.
                    if (numOnly.Length == 0)
                        return;

                    if (numOnly.Length % 2 == 1)
                    {
                        numOnly = "0" + numOnly;
                    }

                    cmbI2CSlaveAddress.Text = "";
                    // Rebuilds the text as "0x" plus the digit pairs, e.g. "5" becomes "05" and
                    // then "0x05".
                    cmbI2CSlaveAddress.Text = "0x";
                    for (int i = 0; i < numOnly.Length; i += 2)
                    {
                        cmbI2CSlaveAddress.Text += numOnly.Substring(i, 2);
                        if (i < numOnly.Length - 2)
                            cmbI2CSlaveAddress.Text += " ";
                    }

                    writeCount = (uint)(numOnly.Length / 2);

                    bool inList = false;
                    // Check to see if text is already in list
                    for (int i = 0; i < cmbI2CSlaveAddress.Items.Count; i++)
                    {
                        if (cmbI2CSlaveAddress.Items[i].ToString() == cmbI2CSlaveAddress.Text)
                            inList = true;
                    }

                    // If not, add list to list of items
                    if (inList == false)
                        cmbI2CSlaveAddress.Items.Add(cmbI2CSlaveAddress.Text);

                    // Convert to hex byte
                    numOnly = cmbI2CSlaveAddress.Text.Substring(2, 2);
                    // Characters 2-3 of the rebuilt text are the address byte; the binary label is
                    // then redrawn the same way as in SelectedIndexChanged.
                    i2cSlaveAddress = Convert.ToByte(numOnly, 16);

                    // Update Binary Address
                    numOnly = "";
                    for (int i = 7; i > 0; i--)
                    {
                        if ((i2cSlaveAddress & (byte)(1 << i)) == (byte)(1 << i))
                            numOnly += "1 ";
                        else
                            numOnly += "0 ";
                    }
                    numOnly += "r/w";
                    lblI2CAddressBinary.Text = numOnly;
                }
            }
            else
                e.Handled = true;
        }
        #endregion

        //**********************************************
        /// <summary>
        /// Removes invalid characters from I2C baud rate
        /// </summary>
        private void txtI2CBaudRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits, '.' and backspace pass; Enter or Tab applies the value; anything else is
            // blocked.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '.' && e.KeyChar != 8)
            {
                if (e.KeyChar == '\r' || e.KeyChar == '\t')
                {
                    UpdateI2CBaud();
                    return;
                }
                e.Handled = true;
            }

        }

        //********************************************************
        private void txtI2CBaudRate_Leave(object sender, EventArgs e)
        {
            // Leaving the box also applies the value, so a change is never left pending.
            UpdateI2CBaud();
        }

        private void SetI2CBaudRateText(string str)
        {
            if (txtI2CBaudRate.InvokeRequired == true)
            {
                StringDelegate _delInvokeUpdateControls = new StringDelegate(SetI2CBaudRateText);
                Invoke(_delInvokeUpdateControls, new object[] { str });
            }
            else
            {
                txtI2CBaudRate.Text = str;
            }
        }

        //*******************************************************
        private void UpdateI2CBaud()
        {
            string str = txtI2CBaudRate.Text;
            double baud = 0;

            // Text that does not parse is replaced by the board's current rate.
            if (!double.TryParse(str, out baud))
            {
                txtI2CBaudRate.Text = (board.ActiveBoard.I2CBaudRate / 1000.0).ToString("F2");
                appendOutputText("Unable to parse I2C Baud Rate value");
                return;
            }

            // The range check is in kbps; out-of-range text is left as typed and nothing is sent.
            if (baud < 50 || baud > 1500)
            {
                appendOutputText("I2C baud rate must be in the range 50kHz - 1.5MHz");
                return;
            }

            // Converted to Hz to match ActiveBoard.I2CBaudRate.
            baud *= 1000;

            // Ignore changes within 2% of the current baud rate
            if (baud > board.ActiveBoard.I2CBaudRate * 0.98 && baud < board.ActiveBoard.I2CBaudRate * 1.02)
            {
                // E.g. current 400000 Hz and entry 405: 405000 lies inside 392000-408000, so
                // nothing is sent and the text goes back to "400.00".
                txtI2CBaudRate.Text = (board.ActiveBoard.I2CBaudRate / 1000.0).ToString("F2");
                return;
            }

            double actualBaud = 0;
            // The board reports the rate it actually set, which is shown and cached.
            if (board.DutI2CSetBaudRate(baud, ref actualBaud) == false)
            {
                appendOutputText("Error setting I2C baud rate");
                return;
            }

            txtI2CBaudRate.Text = (actualBaud / 1000.0).ToString("F2");
            // Caching the achieved rate makes the next 2% comparison use the real value.
            board.ActiveBoard.I2CBaudRate = actualBaud;

            appendOutputText("DUT I2C Baud Rate updated to " + (actualBaud / 1000.0).ToString("F2") + "kHz");
        }

        //********************************************************
        /// <summary>
        /// This method sets the supply settings in the application GUI.
        /// </summary>
        /// <param name="settings">Supply settings to set in GUI.</param>
        private void SetSupplyControls(BoardSupplies settings)
        {
            if (chkBoardConfigSupplyAuto.InvokeRequired == true)
            {
                BoardSuppliesDelegate _delInvokeUpdateControls = new BoardSuppliesDelegate(SetSupplyControls);
                Invoke(_delInvokeUpdateControls, new object[] { settings });
            }
            else
            {
                // Held true while the checkboxes are written so their CheckedChanged handler does
                // not send these values straight back to the board.
                disableCallback = true;

                // Voltages show with two decimals and a V suffix, e.g. 3.3 becomes "3.30V";
                // GetVoltageFromString accepts that form back.
                txtBoardConfigSupplyAVDD.Text = settings.AVDD.ToString("F2") + "V";
                txtBoardConfigSupplyDVDD.Text = settings.DVDD.ToString("F2") + "V";
                txtBoardConfigSupplyDVDDIO.Text = settings.DVDDIO.ToString("F2") + "V";
                txtBoardConfigSupplyHPVDD.Text = settings.HPVDD.ToString("F2") + "V";
                txtBoardConfigSupplyI2CVDD.Text = settings.I2CVDD.ToString("F2") + "V";
                txtBoardConfigSupplyIOVDD.Text = settings.IOVDD.ToString("F2") + "V";

                chkBoardConfigEnSupplyAVDD.Checked = settings.EN_AVDD;
                chkBoardConfigEnSupplyDVDD.Checked = settings.EN_DVDD;
                chkBoardConfigEnSupplyDVDDIO.Checked = settings.EN_DVDDIO;
                chkBoardConfigEnSupplyHPVDD.Checked = settings.EN_HPVDD;
                chkBoardConfigEnSupply3V3.Checked = settings.EN_3V3;
                chkBoardConfigEnSupply5V.Checked = settings.EN_5V;

                chkBoardConfigSupplyAuto.Checked = settings.SupplyAuto;

                disableCallback = false;
            }
        }


        //********************************************************
        /// <summary>
        /// Filters supply voltage input; applies the new voltage on Enter.
        /// </summary>
        private void txtBoardSupplyVoltage_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tb = (TextBox)sender;

            // Digits, '.', 'v', 'V' and backspace pass. Enter applies the entry and redisplays the
            // board's values, so a rejected voltage snaps back to the current one.
            if ((e.KeyChar < '0' || e.KeyChar > '9') &&
                e.KeyChar != '.' && e.KeyChar != 'v' && e.KeyChar != 'V' && e.KeyChar != 8)
            {
                if (e.KeyChar == '\r')
                {
                    UpdateSupplyFromTextBox(tb);
                    SetSupplyControls(board.ActiveBoard.SupplyVoltages);
                    return;
                }
                e.Handled = true;
            }
        }

        //********************************************************
        private void txtBoardSupplyVoltage_Click(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        //********************************************************
        private void txtBoardSupplyVoltage_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        //********************************************************
        /// <summary>
        /// Function updates board voltages
        /// </summary>
        private void txtBoardSupplyVoltage_Leave(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.DeselectAll();
            // Leaving the box applies the entry, then the board's values are redisplayed, so any
            // rejected input reverts.
            UpdateSupplyFromTextBox(tb);
            SetSupplyControls(board.ActiveBoard.SupplyVoltages);
        }

        //********************************************************
        /// <summary>
        /// Function toggles checkboxes when space is pressed.
        /// </summary>
        private void chkBoardSupplyEnables_KeyPress(object sender, KeyPressEventArgs e)
        {
            ADICheckBox tb = (ADICheckBox)sender;
            if (e.KeyChar == ' ' || e.KeyChar == '\r')
            {
                // The toggle raises CheckedChanged, which sends all enables through
                // BoardConfigSupply_SettingChanged.
                tb.Checked = !tb.Checked;
            }
        }

        //********************************************************
        /// <summary>
        /// This method updates supply settings.
        /// </summary>
        /// <param name="tb">Supply to be updated.</param>
        /// <returns>False on failure to validate new supply settings</returns>
        private bool UpdateSupplyFromTextBox(TextBox tb)
        {
            // The rail name is everything after the 20-character "txtBoardConfigSupply" prefix,
            // e.g. txtBoardConfigSupplyDVDDIO gives "DVDDIO"; renaming a box breaks this mapping.
            var supply = tb.Name.Substring(20, tb.Name.Length - 20);
            double val = GetVoltageFromString(tb.Text);
            // GetVoltageFromString returns -1 on bad text, so any negative value counts as
            // invalid.
            if (val < 0) return false;

            BoardSupplies currSupplies = board.ActiveBoard.SupplyVoltages;

            // An unchanged voltage returns true with no board call; an unknown suffix returns
            // false.
            switch (supply)
            {
                case "AVDD":
                    if (currSupplies.AVDD == val)
                        return true;
                    break;
                case "DVDD":
                    if (currSupplies.DVDD == val)
                        return true;
                    break;
                case "DVDDIO":
                    if (currSupplies.DVDDIO == val)
                        return true;
                    break;
                case "HPVDD":
                    if (currSupplies.HPVDD == val)
                        return true;
                    break;
                case "I2CVDD":
                    if (currSupplies.I2CVDD == val)
                        return true;
                    break;
                case "IOVDD":
                    if (currSupplies.IOVDD == val)
                        return true;
                    break;
                default:
                    return false;
            }

            if (supply == "AVDD")
            {
                // Each rail is checked against its own limits; out of range returns false and
                // nothing is sent.
                if (val < supplyLimits.AVDD.min || val > supplyLimits.AVDD.max)
                    return false;

                currSupplies.AVDD = val;
            }
            if (supply == "DVDD")
            {
                if (val < supplyLimits.DVDD.min || val > supplyLimits.DVDD.max)
                    return false;

                currSupplies.DVDD = val;
            }
            if (supply == "DVDDIO")
            { 
                if (val < supplyLimits.DVDDIO.min || val > supplyLimits.DVDDIO.max)
                    return false;

                currSupplies.DVDDIO = val;
            }
            if (supply == "HPVDD")
            {
                if (val < supplyLimits.HPVDD.min || val > supplyLimits.HPVDD.max)
                    return false;

                currSupplies.HPVDD = val;
            }
            if (supply == "I2CVDD")
            {
                if (val < supplyLimits.I2CVDD.min || val > supplyLimits.I2CVDD.max)
                    return false;

                currSupplies.I2CVDD = val;
            }
            if (supply == "IOVDD")
            {
                if (val < supplyLimits.IOVDD.min || val > supplyLimits.IOVDD.max)
                    return false;

                currSupplies.IOVDD = val;
            }

            // The whole supply set goes to the board, with only the one rail changed.
            return board.SetBoardSupplies(currSupplies);
        }

        //*********************************************
        /// <summary>
        /// This method gets the voltage in double form from string.
        /// </summary>
        /// <param name="str">Input string value to convert.</param>
        /// <returns>-1 on failure, else voltage</returns>
        private double GetVoltageFromString(string str)
        {
            str = str.ToUpper();

            // Trailing V's are dropped and an inner V becomes the decimal point, e.g. "3.3V" gives
            // 3.3 and "1v8" gives 1.8.
            while (str.EndsWith("V"))
            {
                str = str.Substring(0, str.Length - 1);
            }
            str = str.Replace('V', '.');

            if (double.TryParse(str, out double val))
            {
                return val;
            }
            return -1;
        }

        //*************************************************
        /// <summary>
        /// Callback event to update checkbox state
        /// </summary>
        private void BoardConfigSupply_SettingChanged(object sender, EventArgs e)
        {
            // Ignored while code is filling the checkboxes.
            if (disableCallback)
                return;

            var supplies = new BoardSupplies();
            // Starts from the board's current settings so the voltages stay as they are; only the
            // enable and auto flags come from the checkboxes.
            supplies = board.ActiveBoard.SupplyVoltages;
            supplies.EN_AVDD = chkBoardConfigEnSupplyAVDD.Checked;
            supplies.EN_DVDD = chkBoardConfigEnSupplyDVDD.Checked;
            supplies.EN_DVDDIO = chkBoardConfigEnSupplyDVDDIO.Checked;
            supplies.EN_HPVDD = chkBoardConfigEnSupplyHPVDD.Checked;
            supplies.EN_3V3 = chkBoardConfigEnSupply3V3.Checked;
            supplies.EN_5V = chkBoardConfigEnSupply5V.Checked;
            supplies.SupplyAuto = chkBoardConfigSupplyAuto.Checked;

            board.SetBoardSupplies(supplies);
        }

        //*************************************************
        /// <summary>
        /// Event handler for the Set Defaults button.
        /// </summary>
        private void btnBoardControlSaveDefaults_Click(object sender, EventArgs e)
        {
            // The result appears as a 5 s status alert.
            if (board.SaveDefaults())
            {
                DisplayStatusStripAlert("Defaults Saved Successfully");
            }
            else
            {
                DisplayStatusStripAlert("Error Saving Defaults");
            }
        }

        //*************************************************
        /// <summary>
        /// Event handler for the Update button.
        /// </summary>
        private void btnBoardCtrlUpdate_Click(object sender, EventArgs e)
        {
            // Re-reads device info, redisplays supplies, re-queries the master clock and refreshes
            // the GPIO grid.
            board.UpdateDeviceInfo();
            SetSupplyControls(board.ActiveBoard.SupplyVoltages);

            if (board.UpdateDeviceInfo())
            {
                SetSupplyControls(board.ActiveBoard.SupplyVoltages);
            }
            double _mclkFreq = 0;
            if (board.GetMclkFrequency(ref _mclkFreq))
            {
                EnableMclkControls(true);
                SetMclkControls(_mclkFreq);
            }
            else
            {
                EnableMclkControls(false);
            }

            UpdateGpioDatagrid();

            DisplayStatusStripAlert("Controls Updated");
        }

        //*************************************************
        private void UpdateGpioDatagrid()
        {
            // Update the GPIO GUI
            GpioInfo info = new GpioInfo();
            // If GPIO info cannot be read, the whole GPIO group is disabled and the grid keeps its
            // old values.
            if (!board.GPIOGetInfo(ref info))
            {
                grpBoardConfigGPIO.Enabled = false;
                return;
            }

            // The cached masks are what later Low and High clicks modify.
            dutGpioOutputs = info.DutOutputs;
            extGpioOutputs = info.ExtOutputs;

            grpBoardConfigGPIO.Enabled = true;
            // RST uses DUT bit 0x10, GPIO1-GPIO4 use bits 0x01-0x08.
            SetGpioDgvRow(dgvGpio.Rows[0], (info.DutDirections & 0x10) != 0, (info.DutInputs & 0x10) != 0, (info.DutOutputs & 0x10) != 0);
            SetGpioDgvRow(dgvGpio.Rows[1], (info.DutDirections & 0x01) != 0, (info.DutInputs & 0x01) != 0, (info.DutOutputs & 0x01) != 0);
            SetGpioDgvRow(dgvGpio.Rows[2], (info.DutDirections & 0x02) != 0, (info.DutInputs & 0x02) != 0, (info.DutOutputs & 0x02) != 0);
            SetGpioDgvRow(dgvGpio.Rows[3], (info.DutDirections & 0x04) != 0, (info.DutInputs & 0x04) != 0, (info.DutOutputs & 0x04) != 0);
            SetGpioDgvRow(dgvGpio.Rows[4], (info.DutDirections & 0x08) != 0, (info.DutInputs & 0x08) != 0, (info.DutOutputs & 0x08) != 0);
            // E0-E7 in rows 5-12 map to external bits 0-7, e.g. row 8 reads bit 3.
            for (int i = 0; i < 8; i++)
            {
                SetGpioDgvRow(dgvGpio.Rows[i + 5], (info.ExtDirections & (1 << i)) != 0, (info.ExtInputs & (1 << i)) != 0, (info.ExtOutputs & (1 << i)) != 0);
            }
        }

        //***********************************************
        private void SetGpioDgvRow(DataGridViewRow row, bool dir, bool inState, bool outState)
        {
            // A set direction bit means input: In is ticked and Out cleared; Low or High is ticked
            // only for outputs, from outState.
            row.Cells[1].Value = dir;
            row.Cells[2].Value = !dir;
            row.Cells[3].Value = (!dir && !outState);
            row.Cells[4].Value = (!dir && outState);

            // The input state column is always updated, whatever the direction.
            if (inState == true)
            {
                row.Cells[5].Value = "HIGH";
                row.Cells[5].Style.BackColor = System.Drawing.Color.Green;

            }
            else
            {
                row.Cells[5].Value = "LOW";
                row.Cells[5].Style.BackColor = System.Drawing.Color.Red;
            }
        }

        //*************************************************
        private byte GetDutGpioDirectionsFromDgv()
        {
            byte dirMask = 0;
            // RST maps to 0x10 and rows 1-4 to bits 0-3, e.g. RST and GPIO2 as inputs give 0x12.
            if ((bool)dgvGpio.Rows[0].Cells[1].Value)
                dirMask |= 0x10;

            for (int i = 0; i < 4; i++)
            {
                if ((bool)dgvGpio.Rows[i + 1].Cells[1].Value)
                    dirMask |= (byte)(1 << i);
            }

            return dirMask;
        }

        //*************************************************
        private byte GetExtGpioDirectionsFromDgv()
        {
            byte dirMask = 0;

            for (int i = 0; i < 8; i++)
            {
                // Rows 5-12 map to bits 0-7, e.g. E0 and E7 as inputs give 0x81.
                if ((bool)dgvGpio.Rows[i + 5].Cells[1].Value)
                    dirMask |= (byte)(1 << i);
            }

            return dirMask;
        }

        //*************************************************
        private void dgvGpio_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var DGV = sender as DataGridView; //Get the sender datagrid view

            var column = e.ColumnIndex; //Requested column index
            var row = e.RowIndex; //Request row index

            // Only the four checkbox columns, 1 to 4, act on clicks.
            if (column < 1 || column > 4)   // Do nothing if invalid column selected
                return;

            // Clicks on the header row (index -1) end here.
            if (row == -1)  // Refresh button selected
            {
                if (column == 5)
                {
                    UpdateGpioDatagrid();
                }
                return;
            }

            var isChecked = (DataGridViewCheckBoxCell)DGV.Rows[row].Cells[column];
            // Action is taken only when the clicked box was unticked; clicking a ticked box
            // changes nothing, so each pair of boxes behaves like a radio choice.
            if (!(bool)isChecked.Value)
            {
                switch (column)
                {
                    // Input Enable
                    case 1:
                        // Input: clears Out, Low and High, ticks In, then sends the direction mask
                        // of the pin's group (rows 0-4 DUT, 5-12 external).
                        DGV.Rows[row].Cells[2].Value = false;
                        DGV.Rows[row].Cells[3].Value = false;
                        DGV.Rows[row].Cells[4].Value = false;
                        isChecked.Value = true;
                        if (row < 5)
                            board.GPIOSetDUTDirections(GetDutGpioDirectionsFromDgv());
                        else
                            board.GPIOSetExtDirections(GetExtGpioDirectionsFromDgv());
                        break;

                    // Output Enable
                    case 2:
                        // Output: Low or High is restored from the cached level so the grid shows
                        // what the pin will drive, e.g. row 2 reads DUT bit 1.
                        DGV.Rows[row].Cells[1].Value = false;
                        isChecked.Value = true;
                        if (row == 0)
                        {
                            DGV.Rows[row].Cells[3].Value = (dutGpioOutputs & 0x10) == 0;
                            DGV.Rows[row].Cells[4].Value = (dutGpioOutputs & 0x10) != 0;
                        }
                        else if (row < 5)
                        {
                            DGV.Rows[row].Cells[3].Value = (dutGpioOutputs & (1 << (row - 1))) == 0;
                            DGV.Rows[row].Cells[4].Value = (dutGpioOutputs & (1 << (row - 1))) != 0;
                        }
                        else
                        {
                            DGV.Rows[row].Cells[3].Value = (extGpioOutputs & (1 << (row - 5))) == 0;
                            DGV.Rows[row].Cells[4].Value = (extGpioOutputs & (1 << (row - 5))) != 0;
                        }

                        if (row < 5)
                            board.GPIOSetDUTDirections(GetDutGpioDirectionsFromDgv());
                        else
                            board.GPIOSetExtDirections(GetExtGpioDirectionsFromDgv());
                        break;

                    // Set Low
                    case 3:
                        // Levels can be set only on pins marked as outputs.
                        if (!(bool)DGV.Rows[row].Cells[2].Value)    // Must be an output to change state
                            break;
                        DGV.Rows[row].Cells[4].Value = false;
                        isChecked.Value = true;
                        if (row == 0)
                        {
                            // Clears the pin's bit in the cache and sends the whole byte, e.g. row
                            // 3 (GPIO3) clears bit 2 with ~0x04.
                            dutGpioOutputs = (byte)(dutGpioOutputs & ~0x10);
                            board.GPIOSetDUTOutputs(dutGpioOutputs);
                        }
                        else if (row < 5)
                        {
                            dutGpioOutputs = (byte)(dutGpioOutputs & ~(1 << (row - 1)));
                            board.GPIOSetDUTOutputs(dutGpioOutputs);
                        }
                        else
                        {
                            extGpioOutputs = (byte)(extGpioOutputs & ~(1 << (row - 5)));
                            board.GPIOSetExtOutputs(extGpioOutputs);
                        }
                        break;

                    // Set High
                    case 4:
                        if (!(bool)DGV.Rows[row].Cells[2].Value)    // Must be an output to change state
                            break;
                        DGV.Rows[row].Cells[3].Value = false;
                        isChecked.Value = true;
                        if (row == 0)
                        {
                            // Sets the pin's bit and sends the whole byte, e.g. row 0 (RST) ORs in
                            // 0x10.
                            dutGpioOutputs = (byte)(dutGpioOutputs | 0x10);
                            board.GPIOSetDUTOutputs(dutGpioOutputs);
                        }
                        else if (row < 5)
                        {
                            dutGpioOutputs = (byte)(dutGpioOutputs | (1 << (row - 1)));
                            board.GPIOSetDUTOutputs(dutGpioOutputs);
                        }
                        else
                        {
                            extGpioOutputs = (byte)(extGpioOutputs | (1 << (row - 5)));
                            board.GPIOSetExtOutputs(extGpioOutputs);
                        }
                        break;
                }
            }
        }

        //*************************************************
        private void dgvGpio_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            //if current cell is checkbox cell
            var dgv = (DataGridView)sender;
            if (dgv.IsCurrentCellDirty)
                dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        #region Defaults and Miscellaneous Controls
        private void EnableDefaultsControls(bool enable)
        {
            // Marshals when called from a connection event off the UI thread.
            if (btnBoardConfigRestoreFactoryDefaults.InvokeRequired)
            {
                BooleanDelegate _delInvokeUpdateControls = new BooleanDelegate(EnableDefaultsControls);
                Invoke(_delInvokeUpdateControls, new object[] { enable });
            }
            else
            {
                cmbBoardConfigUsbMode.Enabled = enable;
                btnBoardConfigRestoreFactoryDefaults.Enabled = enable;
            }
        }

        //*************************************************
        /// <summary>
        /// This method sets the USB mode combo box value.
        /// </summary>
        private void SetUsbModeComboBox(int index)
        {
            if (cmbBoardConfigUsbMode.InvokeRequired)
            {
                IntegerDelegate _delInvokeUpdateControls = new IntegerDelegate(SetUsbModeComboBox);
                Invoke(_delInvokeUpdateControls, new object[] { index });
            }
            else
            {
                disableCallback = true;

                // Indexes outside 0-1 are shown as 1, the second USB mode entry.
                if (index < 0 || index > 1)
                    index = 1;
                cmbBoardConfigUsbMode.SelectedIndex = index;

                disableCallback = false;
            }
        }

        //*************************************************
        /// <summary>
        /// Event handler for the USB mode combo box. Sets the USB mode on the active board.
        /// </summary>
        private void cmbBoardConfigUsbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (disableCallback)
                return;

            // Changing the USB mode stores all current settings as board defaults, so the user
            // confirms first.
            if (MessageBox.Show("Current settings will be saved as board defaults. Continue?", "Save Defaults", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (board.SaveDefaults((USBMode)cmbBoardConfigUsbMode.SelectedIndex))
                {
                    DisplayStatusStripAlert("USB Mode Updated. Please Reset Board.");
                }
                else
                {
                    DisplayStatusStripAlert("Failed to Update USB Mode");
                }
            }
            else
            {
                // On No the box returns to the board's mode with disableCallback set, so the
                // revert does not open the prompt again.
                disableCallback = true;
                cmbBoardConfigUsbMode.SelectedIndex = (int)board.ActiveBoard.UsbMode;
                disableCallback = false;
            }
        }

        //*************************************************
        private void btnBoardConfigRestoreFactoryDefaults_Click(object sender, EventArgs e)
        {
            // The result appears as a status alert.
            if (board.RestoreFactoryDefaults())
            {
                DisplayStatusStripAlert("Factory Defaults Restored. Please Reset Board.");
            }
            else
            {
                DisplayStatusStripAlert("Failed to Restore Factory Defaults");
            }
        }
        #endregion

        //*************************************************
        /// <summary>
        /// Displays the master clock frequency
        /// </summary>
        /// <param name="freq">Frequency in Hz</param>
        private void SetMclkControls(double freq)
        {
            if (txtAudioControlMclkFrequency.InvokeRequired)
            {
                DoubleDelegate _delInvokeUpdateControls = new DoubleDelegate(SetMclkControls);
                Invoke(_delInvokeUpdateControls, new object[] { freq });
            }
            else
            {
                disableCallback = true;
                // Picks the unit by size with four decimals, e.g. 12288000 shows as "12.2880MHz"
                // and 44100 as "44.1000kHz".
                if (freq > 1000000)
                    txtAudioControlMclkFrequency.Text = (freq / 1000000).ToString("F4") + "MHz";
                else if (freq > 1000)
                    txtAudioControlMclkFrequency.Text = (freq / 1000).ToString("F4") + "kHz";
                else
                    txtAudioControlMclkFrequency.Text = freq.ToString("F4") + "Hz";
                disableCallback = false;
            }
        }

        //*************************************************
        /// <summary>
        /// Enable Master Clock Tab Controls
        /// </summary>
        private void EnableMclkControls(bool enable)
        {
            if (txtAudioControlMclkFrequency.InvokeRequired)
            {
                BooleanDelegate _delInvokeUpdateControls = new BooleanDelegate(EnableMclkControls);
                Invoke(_delInvokeUpdateControls, new object[] { enable });
            }
            else
            {
                grpAudioClocking.Enabled = enable;
            }
        }

        //**********************************************
        /// <summary>
        /// Filters master clock frequency input; sets the new frequency on Enter or Tab.
        /// </summary>
        /// <param name="sender">Frequency text box.</param>
        /// <param name="e">Key press event arguments.</param>
        private void txtMclkControlFrequency_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = char.ToUpper(e.KeyChar);
            // Digits, K, M, H, Z, '.', backspace (8) and space (32) pass; Enter or Tab applies the
            // value; everything else is blocked.
            if ((c >= '0' && c <= '9') ||
                 c == 'K' || c == 'M' || c == 'H' || c == 'Z' ||
                 c == '.' || c == 8 || c == 32)
            { }
            else if (e.KeyChar == '\r' || e.KeyChar == '\t')
            {
                double freq = GetFreqFromString(txtAudioControlMclkFrequency.Text);

                double pllFreq = 0;
                // The board returns the PLL frequency it achieved, which is shown and cached
                // rather than the typed value.
                board.SetMclkFrequency(freq, ref pllFreq);
                SetMclkControls(pllFreq);
                this.mclkFreq = pllFreq;
            }
            else
                e.Handled = true;
        }


        //**********************************************
        /// <param name="str">Input string to convert to double frequency value</param>
        /// <returns>Frequency value described by string in double value</returns>
        private double GetFreqFromString(string str)
        {
            double freq = 0;
            str = str.ToUpper().Trim();
            str = str.Replace("HZ", "");

            // A K or M multiplier may also act as the decimal point, e.g. "24k576" gives 24.576 ×
            // 1000 = 24576 and "12.288MHz" gives 12.288 × 1000000.
            if (str.Contains("K"))
            {
                str = str.Replace('K', '.');
                while (str.EndsWith("."))
                {
                    str = str.Substring(0, str.Length - 1);
                }

                if (double.TryParse(str, out freq))
                    freq *= 1000;
                else
                    return -1;
            }
            else if (str.Contains("M"))
            {
                // The trailing-dot loop handles forms like "12.288M", which becomes "12.288." and
                // then "12.288".
                str = str.Replace('M', '.');
                while (str.EndsWith("."))
                {
                    str = str.Substring(0, str.Length - 1);
                }

                if (double.TryParse(str, out freq))
                    freq *= 1000000;
                else
                    return -1;
            }
            else
            {
                if (double.TryParse(str, out freq) == false)
                    return -1;
            }

            return freq;
        }

        //*************************************************
        #region Messing Around
        //*************************************************
        /// <summary>
        /// Sequence execution button click event handler.
        /// </summary>
        private void btnSequencesExecute_Click(object sender, EventArgs e)
        {
            ADIButton btn = (ADIButton)sender;
            // Buttons are created with TabIndex 0-15, so the sequence number sent is TabIndex + 1.
            if (board.NVMExecuteSequence(btn.TabIndex + 1))
            {
                DisplayStatusStripAlert("Sequence " + (btn.TabIndex + 1) + " Executed");
            }
            else
            {
                DisplayStatusStripAlert("Error Executing Sequence " + (btn.TabIndex + 1));
            }
        }

        //*************************************************
        /// <summary>
        /// Dynamically generates execution buttons for each EEPROM sequence based on active board info.
        /// </summary>
        private void ConfigureSequencesTab()
        {
            // Assuming 16 sequences. Should be based on active board info, but BoardInfo struct doesn't contain that info.
            for (int i = 0; i < 16; i++)
            {
                // Sixteen buttons in two columns 86 px apart and rows 29 px apart, e.g. i = 5 sits
                // at (92, 84).
                ADIButton _button = new ADIButton();
                _button.Name = "btnSequencesExecute" + (i + 1);
                _button.TabIndex = i;
                _button.Size = new System.Drawing.Size(80, 23);
                grpSequencesExecution.Controls.Add(_button);
                int xCoord = 6 + (i % 2) * 86;
                int yCoord = 26 + (i / 2) * 29;
                _button.Location = new System.Drawing.Point(xCoord, yCoord);
                _button.Text = "Sequence " + (i + 1);
                _button.Click += new EventHandler(btnSequencesExecute_Click);
            }

            prgSequences.Value = 0;
            // Paired with the unsubscribe in MainForm_FormClosing.
            board.Progress += SequencesProgressEventCallback;
        }

        //*************************************************
        /// <summary>
        /// Event callback function for firmware update progress events
        /// </summary>
        private void SequencesProgressEventCallback(object sender, ProgressEventArgs e)
        {
            if (prgSequences.InvokeRequired == true)
            {
                ProgressCallbackDelegate _delInvokeUpdateProgress = new ProgressCallbackDelegate(SequencesProgressEventCallback);
                this.Invoke(_delInvokeUpdateProgress, new object[] { sender, e });
            }
            else
            {
                if (e.Action == ProgressEventArgs.ActionType.SetMinimum)
                {
                    prgSequences.Minimum = e.Value;
                }
                else if (e.Action == ProgressEventArgs.ActionType.SetMaximum)
                {
                    prgSequences.Maximum = e.Value;
                }
                else if (e.Action == ProgressEventArgs.ActionType.SetValue)
                {
                    // Values above Maximum are clamped, so an out-of-range report cannot throw.
                    if (e.Value <= prgSequences.Maximum)
                    {
                        prgSequences.Value = e.Value;
                    }
                    else
                    {
                        prgSequences.Value = prgSequences.Maximum;
                    }
                    prgSequences.Refresh();
                }
            }
        }

        //*************************************************
        /// <summary>
        /// Event handler for the Sequences tab operation buttons.
        /// </summary>
        private void btnSequencesOperations_Click(object sender, EventArgs e)
        {
            // Dispatch is by lowercased button text, so the four designer captions must keep these
            // exact words.
            ADIButton btn = (ADIButton)sender;
            switch (btn.Text.ToLower())
            {
                case "read contents of nvm":
                    // Replaces both local arrays with what the board returns.
                    if (board.NVMReadAll(out sequences, out packets))
                    {
                        appendOutputText("Successfully read contents of NVM from board. " + sequences.Length + " sequences, " + packets.Length + " packets.");
                    }
                    break;
                case "write settings to nvm":
                    // Nothing is written until data has been read or imported.
                    if (sequences == null || packets == null)
                    {
                        MessageBox.Show("Local packet / sequence memory is empty. Please import data before attempting to write to NVM.", "Error", MessageBoxButtons.OK);
                        break;
                    }
                    if (board.NVMWriteAll(sequences, packets))
                    {
                        appendOutputText("Successfully wrote data to NVM");
                        DisplayStatusStripAlert("NVM Data Written");
                    }
                    else
                    {
                        appendOutputText("Error writing data to NVM");
                        DisplayStatusStripAlert("Error Writing NVM Data");
                    }
                    break;
                case "export settings to xlsx":
                    if (sequences == null || packets == null)
                    {
                        if (MessageBox.Show("Local packet / sequence memory is empty. Do you want to write an empty packet / sequence template?", "Error", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // The template follows the board's NVM layout when the board reports
                            // one.
                            if (board.ActiveBoard != null && board.ActiveBoard.NvmInfo.NVMAvailable)
                            {
                                sequences = new NVMSequence[board.ActiveBoard.NvmInfo.SequenceCount];
                                packets = new NVMPacket[board.ActiveBoard.NvmInfo.PacketCount];
                                for (int i = 0; i < sequences.Length; i++)
                                {
                                    sequences[i] = new NVMSequence((int)board.ActiveBoard.NvmInfo.SequenceSize);
                                }
                                for (int i = 0; i < packets.Length; i++)
                                {
                                    packets[i] = new NVMPacket((int)board.ActiveBoard.NvmInfo.PacketSize);
                                }
                            }
                            else
                            {
                                // Without board NVM info the template falls back to 16 sequences
                                // and 384 packets with default sizes.
                                sequences = new NVMSequence[16];
                                packets = new NVMPacket[384];
                                for (int i = 0; i < sequences.Length; i++)
                                {
                                    sequences[i] = new NVMSequence();
                                }
                                for (int i = 0; i < packets.Length; i++)
                                {
                                    packets[i] = new NVMPacket();
                                }
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    saveDialog.RestoreDirectory = true;
                    saveDialog.Filter = "xlsx files|*.xlsx";
                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {
                        xlsxReaderWriter reader = new xlsxReaderWriter();
                        if (reader.exportNVMDataToXlsx(saveDialog.FileName, ref packets, ref sequences))
                        {
                            appendOutputText("Packets and sequences successfully exported to file " + saveDialog.FileName);
                            DisplayStatusStripAlert("XLSX File Exported");
                        }
                        else
                        {
                            appendOutputText("Error exporting packet and sequence data to file " + saveDialog.FileName);
                            DisplayStatusStripAlert("Error Exporting XLSX File");
                        }
                    }
                    break;
                case "import settings from xlsx":
                    OpenFileDialog openDialog = new OpenFileDialog();
                    openDialog.RestoreDirectory = true;
                    openDialog.Filter = "xlsx files|*.xlsx";
                    if (openDialog.ShowDialog() == DialogResult.OK)
                    {
                        xlsxReaderWriter reader = new xlsxReaderWriter();
                        // The arrays are preallocated to the board's layout, or to the 16/384
                        // default, before the reader fills them by reference.
                        if (board.ActiveBoard != null && board.ActiveBoard.NvmInfo.NVMAvailable)
                        {
                            sequences = new NVMSequence[board.ActiveBoard.NvmInfo.SequenceCount];
                            packets = new NVMPacket[board.ActiveBoard.NvmInfo.PacketCount];
                            for (int i = 0; i < sequences.Length; i++)
                            {
                                sequences[i] = new NVMSequence((int)board.ActiveBoard.NvmInfo.SequenceSize);
                            }
                            for (int i = 0; i < packets.Length; i++)
                            {
                                packets[i] = new NVMPacket((int)board.ActiveBoard.NvmInfo.PacketSize);
                            }
                        }
                        else
                        {
                            sequences = new NVMSequence[16];
                            packets = new NVMPacket[384];
                            for (int i = 0; i < sequences.Length; i++)
                            {
                                sequences[i] = new NVMSequence();
                            }
                            for (int i = 0; i < packets.Length; i++)
                            {
                                packets[i] = new NVMPacket();
                            }
                        }
                        // SafeFileName in the messages is the file name without its folder.
                        if (reader.importNVMDataFromXlsx(openDialog.FileName, ref packets, ref sequences))
                        {
                            appendOutputText("Packets and sequences successfully imported from file " + openDialog.SafeFileName);
                            DisplayStatusStripAlert("Data Imported From XLSX");
                        }
                        else
                        {
                            appendOutputText("Error importing packet and sequence data from file " + openDialog.SafeFileName);
                            DisplayStatusStripAlert("Error Importing Data From XLSX");
                        }
                    }
                    break;
            }
        }
        #endregion

        #region Aux Control Event Methods

        //*************************************************
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The interval is reloaded every tick, so edits to the interval box take effect
            // without restarting the timer.
            timer1.Interval = numIDPinAutoReadInterval.Value;
            UInt16 val = 0;
            if (board.GetIDPinVoltage(ref val))
                WriteIDPinTextBoxes(val);
        }

        //*************************************************
        private void btnIDPinStatClear_Click(object sender, EventArgs e)
        {
            // Only the statistics are reset; the last reading stays on screen.
            idPinFilter.clear();
        }

        //*************************************************
        private void btnReadIDPin_Click(object sender, EventArgs e)
        {
            UInt16 val = 0;
            if (board.GetIDPinVoltage(ref val))
                WriteIDPinTextBoxes(val);
        }

        //*************************************************
        private void chkIDPinAutoRead_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIDPinAutoRead.Checked)
            {
                // Designer default is 500 ms; each tick does one reading.
                timer1.Interval = numIDPinAutoReadInterval.Value;
                timer1.Enabled = true;
            }
            else
                timer1.Enabled = false;
        }

        //***********************************************
        private void WriteIDPinTextBoxes(int val)
        {
            if (txtIDReadingDec.InvokeRequired)
            {
                IntegerDelegate delInvokeText = new IntegerDelegate(WriteIDPinTextBoxes);
                Invoke(delInvokeText, new object[] { val });
            }
            else
            {
                // Statistics and the decimal and hex boxes use the raw reading; volts and ohms use
                // it after the offset.
                UpdateIDPinAverage(val);

                txtIDReadingDec.Text = val.ToString();
                txtIDReadingHex.Text = "0x" + val.ToString("X4");

                // The offset box value is subtracted before conversion.
                val -= numIDPinReferenceOffset.Value;
                // E.g. a reading of 32750 with zero offset gives (32750 + 3.173) / 19972 ≈ 1.6400
                // V.
                double volts = (val + 3.173) / 19972.0;
                txtIDReadingVolts.Text = volts.ToString("F4") + "V";

                // With the same 32750, 52000 × 32750 / (65500 − 32750) gives exactly 52000 Ω.
                txtIDReadingOhms.Text = ((52000.0 * (double)val) / (65500.0 - (double)val)).ToString("f0") + "Ω";
            }
        }

        //***********************************************
        private void UpdateIDPinAverage(int val)
        {
            idPinFilter.AddElement(val);

            // The average is rounded to a whole number; maximum and minimum are shown as stored.
            txtIDPinValueAverage.Text = (idPinFilter.average).ToString("F0");
            txtIDPinValueMax.Text = (idPinFilter.maximum).ToString();
            txtIDPinValueMin.Text = (idPinFilter.minimum).ToString();
        }
        #endregion

        //******************************************************
        private void SetupDSPTab()
        {
            var type = new string[] { "Mute", "Flat", "Lowpass", "Highpass", "Bandpass", "Bandpass Q", "Notch", "Allpass", "Peaking", "Low Shelf", "High Shelf", "Unknown" };

            // Fifteen rows, each with its own Type list and its row index as BQ#.
            dgvDSPBiquadCoefficients.Rows.Add(15);
            for (int i = 0; i < dgvDSPBiquadCoefficients.Rows.Count; i++)
            {
                var row = dgvDSPBiquadCoefficients.Rows[i];
                ((DataGridViewComboBoxCell)row.Cells[6]).Items.AddRange(type);
                // Column 0 is the BQ# number, counting from 0.
                row.Cells[0].Value = i;
            }
        }

        #region FPGA Programming Control

        //*************************************************
        private void writeFPGAImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "FPGA Image Files|*.bin";
            openFileDialog.Title = "Browse FPGA Image File";
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    System.IO.FileStream fileStream = System.IO.File.OpenRead(openFileDialog.FileName);  
                    // The progress bar is visible only during the write and is hidden on success,
                    // failure and exception.
                    prgMainProgress.Show();

                    // The image is streamed with 0 as the second argument, the same value the read
                    // and erase calls pass.
                    if (board.WriteFPGABitstream(fileStream, 0))
                    {
                        appendOutputText("File downloaded successfully!");
                    }
                    else
                    {
                        appendOutputText("Error downloading file");
                    }

                    prgMainProgress.Hide();
                }
                catch (Exception ex)
                {
                    appendOutputText("Exception: " + ex.Message);
                    prgMainProgress.Hide();
                }
            }
        }

        //*************************************************
        private void readFPGAImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var header = new FpgaFileHeader();

            // The stored header supplies the file name and is needed to read the image back.
            if (!board.ReadFPGAFileHeader(0, ref header))
            {
                appendOutputText("Error reading file header");
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // The filter comes from the stored extension, e.g. "top.bin" gives "bin files|*.bin".
            saveFileDialog.Filter = string.Concat(
                System.IO.Path.GetExtension(header.fileName).Replace(".", string.Empty),
                " files",
                "|*",
                System.IO.Path.GetExtension(header.fileName)
                );
            saveFileDialog.FileName = header.fileName;
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using (System.IO.FileStream fileStream = System.IO.File.Create(saveFileDialog.FileName))
                    {
                        // The using block closes the new file on every path, including the early
                        // return on failure.
                        if (!board.ReadFPGAFile(fileStream, header))
                        {
                            appendOutputText("Error reading FPGA file");
                            return;
                        }
                        appendOutputText("FPGA file read successfully");
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message);
                }
            }
        }

        //*************************************************
        private void eraseFPGAImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Erases the image at the same index 0 used when writing and reading.
            if (board.EraseFPGAImage(0))
            {
                appendOutputText("FPGA image erased successfully.");
            }
            else
            {
                appendOutputText("Error erasing FPGA image.");
            }
        }
        #endregion
    }
}
