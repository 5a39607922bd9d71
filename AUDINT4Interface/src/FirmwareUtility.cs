using System;
using System.Drawing;
using System.Windows.Forms;

using System.Timers;

using System.IO;

using LookAndFeel;

using AUDINT4Comms;

namespace AUDINT4Interface
{
    /// <summary>
    /// Provides functionality to update the firmware of the AudInt4.
    /// </summary>
    public partial class FirmwareUtility : Form
    {
        private System.Timers.Timer statusStripTimer;

        private FirmwareUpdate fu;
        private AI4COM _comms;
        private AUDINT3Comms.AI3COM _comms3;
        private bool _connected;

        /// <summary>
        /// Initializes FirmwareUtility.
        /// </summary>
        /// <param name="com">AUDINT4 handled by AUDINT4Interface.</param>
        public FirmwareUtility(AI4COM com)
        {
            InitializeComponent();

            // Initialize variables
            slStatus.Text = "Not Connected";
            txtOutput.Text = "Firmware Update Utility Started";
            // Kept only to reset the board when entering update mode.
            _comms = com;

            // Initialize objects in the application
            fu = new FirmwareUpdate();

            // Callback handler initialization
            fu.cbConnect += new FirmwareUpdate.cbConnectedHandler(ConnectionHandler);
            fu.cbProgress += new FirmwareUpdate.cbProgressHandler(ProgressHandler);

            // Initialize timers here before other functions are called
            statusStripTimer = new System.Timers.Timer(2000);
            // One-shot timer. Each progress update restarts it, so the bar drops back to zero 2000
            // ms after the last update rather than every 2000 ms.
            statusStripTimer.AutoReset = false;
            // No SynchronizingObject is set, so Elapsed runs on a thread-pool thread, and
            // SetProgressValue has to marshal to the UI thread.
            statusStripTimer.Elapsed += statusStripTimer_Elapsed;

        } // FirmwareUtility()

        /// <summary>
        /// Initializes FirmwareUtility for the AudInt3.
        /// </summary>
        /// <param name="com">AUDINT3 handled by AUDINT3Interface.</param>
        public FirmwareUtility(AUDINT3Comms.AI3COM com) : this((AI4COM)null)
        {
            _comms3 = com;
        }

        /// <summary>
        /// Told by the AUDINT3 window when its board, running the application, connects or
        /// disconnects; entering update mode resets that board.
        /// </summary>
        /// <param name="connected">Updated connection state of the board</param>
        public void HostConnectionStatusChange(bool connected)
        {
            AppendOutputTextWithTimestamp(connected ? "Interface board connected" : "Interface board disconnected");
        }

        /// <summary>
        /// Called after the status strip timer ellapses.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void statusStripTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Put progress bar back to zero
            SetProgressValue(0);

        } // statusStripTimer_Elapsed()

        #region Provided Handlers

        /// <summary>
        /// Handled when connection state of fu object changes
        /// </summary>
        /// <param name="connected">Updated connection state</param>
        private void ConnectionHandler(bool connected)
        {
            if (connected)
            {
                SetStatusStripText("Connected");
                // The button label tracks the mode, and btnEnterExit_Click picks its action from
                // _connected, set just below.
                SetControlText(btnEnterExit, "Exit Firmware Update Mode");
                _connected = true;
            }
            else
            {
                SetStatusStripText("Not Connected");
                SetControlText(btnEnterExit, "Enter Firmware Update Mode");
                _connected = false;
            }

        } // ConnectionHandler()

        /// <summary>
        /// Handles processing when the FirmwareUpdate.cs object calls a callback to
        /// update the progress bar on the status strip.
        /// </summary>
        /// <param name="value">The value to apply</param>
        /// <param name="setMax">Whether to set the maximum or update progress value</param>
        private void ProgressHandler(int value, bool setMax)
        {
            if (setMax)
            {
                SetProgressMaximum(value);
            }
            else
            {
                SetProgressValue(value);
                // Stop then Start restarts the full 2000 ms countdown. A steady stream of updates
                // keeps the bar from being cleared mid-operation.
                statusStripTimer.Stop();
                statusStripTimer.Start();
            }

        } // ProgressHandler()

        #endregion Provided Handlers

        #region Helper Functions

        // string and control delegate for function to set the text of a control
        private delegate void ControlAndStringDelegate(Control ctrl, string str);

        private void SetControlText(Control ctrl, string str)
        {
            // Callbacks from fu and the timer can arrive off the UI thread. Invoke blocks the
            // caller until the UI thread has applied the change.
            if (ctrl.InvokeRequired)
            {
                ControlAndStringDelegate setCallback = new ControlAndStringDelegate(SetControlText);
                Invoke(setCallback, new object[] { ctrl, str });
            }
            else
            {
                ctrl.Text = str;
            }
        } // SetControlText()

        // string delegate for function to set the status strip text
        private delegate void StringDelegate(string str);

        private void SetStatusStripText(string str)
        {
            if (ssStatus.InvokeRequired)
            {
                StringDelegate setCallback = new StringDelegate(SetStatusStripText);
                Invoke(setCallback, new object[] { str });
            }
            else
            {
                slStatus.Text = str;
            }
        } // SetStatusStripText()

        // integer delegate to function to set progress bar values
        private delegate void IntegerDelegate(int val);

        private void SetProgressValue(int val)
        {
            if (ssStatus.InvokeRequired)
            {
                IntegerDelegate setCallback = new IntegerDelegate(SetProgressValue);
                Invoke(setCallback, new object[] { val });
            }
            else
            {
                // Value must lie between Minimum and Maximum or the setter throws. The setMax
                // callback has to arrive before any value above the previous maximum (default
                // 100).
                prgProgress.Value = val;
            }
        } // SetProgressValue()

        private void SetProgressMinimum(int val)
        {
            if (ssStatus.InvokeRequired)
            {
                IntegerDelegate setCallback = new IntegerDelegate(SetProgressMinimum);
                Invoke(setCallback, new object[] { val });
            }
            else
            {
                prgProgress.Minimum = val;
            }
        }

        private void SetProgressMaximum(int val)
        {
            if (ssStatus.InvokeRequired)
            {
                IntegerDelegate setCallback = new IntegerDelegate(SetProgressMaximum);
                Invoke(setCallback, new object[] { val });
            }
            else
            {
                prgProgress.Maximum = val;
            }
        }

        /// <summary>
        /// Displays a status alert on the status strip.
        /// </summary>
        /// <param name="str">Text to display on the alert.</param>
        private void DisplayStatusStripAlert(string str)
        {
            SetStatusStripText(str);

            // Only the progress bar is reset when the timer fires; the alert text stays until
            // something else replaces it.
            statusStripTimer.Stop();
            statusStripTimer.Start();

        } // DisplayStatusStripAlert()

        /// <summary>
        /// Appends text to the richtextbox.
        /// </summary>
        /// <param name="str">Text to append.</param>
        private void AppendOutputText(string str)
        {
            if (txtOutput.InvokeRequired)
            {
                StringDelegate setCallback = new StringDelegate(AppendOutputText);
                Invoke(setCallback, new object[] { str });
            }
            else
            {
                // The newline goes first, so the first logged line follows the startup text set in
                // the constructor.
                txtOutput.AppendText(Environment.NewLine + str);
                txtOutput.ScrollToCaret();
            }

        } // AppendOutputText()

        /// <summary>
        /// Appends text to the output window with a timestmap.
        /// </summary>
        /// <param name="str">Text to append.</param>
        private void AppendOutputTextWithTimestamp(string str)
        {
            if (txtOutput.InvokeRequired)
            {
                StringDelegate setCallback = new StringDelegate(AppendOutputTextWithTimestamp);
                Invoke(setCallback, new object[] { str });
            }
            else
            {
                // Start appending at new line
                txtOutput.AppendText(Environment.NewLine);
                txtOutput.ScrollToCaret();

                // Get position before text is appended to textbox
                int pos = txtOutput.SelectionStart;

                // Set the string for the timestamp
                string tsStr = DateTime.Now.ToString("G") + ">";

                // Append timestamp
                txtOutput.AppendText(tsStr);

                // Select only the recently added text and make it bold
                txtOutput.Select(pos, tsStr.Length);
                txtOutput.SelectionFont = new Font(txtOutput.Font, FontStyle.Bold);

                // Reset point and stop selection
                txtOutput.SelectionStart = pos + tsStr.Length;
                // Collapse the selection and restore the regular font so the message appended next
                // is not bold.
                txtOutput.SelectionLength = 0;
                txtOutput.SelectionFont = txtOutput.Font;

                // Append actual passed text
                txtOutput.AppendText(" " + str);
                txtOutput.ScrollToCaret();
            }

        } // AppendOutputTextWithTimestamp()

        #endregion Helper Functions

        #region UI Event Handlers

        private void btnBrowseFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog of = new OpenFileDialog();
            // Restores the process's current directory after the dialog closes, so relative paths
            // used elsewhere are unaffected.
            of.RestoreDirectory = true;
            of.Filter = "Intel HEX Files|*.hex";

            if (of.ShowDialog() == DialogResult.OK)
            {
                // Show the file path
                txtHexPath.Text = of.FileName;

                // Attempt to open hex file
                if (fu.LoadHexFile(of.FileName) > 0)
                {
                    AppendOutputTextWithTimestamp("Hex file loaded: " + of.FileName);
                    // X8 pads to eight hex digits, e.g. an address of 4096 shows as 0x00001000.
                    AppendOutputText("Start Address: 0x" + fu.hexReader.lowestAddress.ToString("X8"));
                    AppendOutputText("Length: " + fu.hexReader.size.ToString() + " bytes");
                    AppendOutputText("Regions: " + fu.hexReader.memRegions.Count.ToString());
                }
            }  // if of.openfiledialog() == ok

        } // btnBrowseFile_Click()

        private void btnEnterExit_Click(object sender, EventArgs e)
        {
            // _connected changes only in ConnectionHandler. Entering update mode goes through
            // the board driver's ResetBoard (_comms3 or _comms), while exiting goes through fu.
            if (_connected)
            {
                fu.JumpToApp();
            }
            else if (_comms3 != null)
            {
                _comms3.ResetBoard();
            }
            else
            {
                _comms.ResetBoard();
            }
        }

        private void btnProgram_Click(object sender, EventArgs e)
        {
            // Sanity check for data in hex reader
            if (!(fu.hexReader is null) && fu.hexReader.size > 100)
            {
                AppendOutputTextWithTimestamp("Erasing Flash...");
                // Each step runs only if the one before returned a non-negative result: erase,
                // check erased, program, verify. The first failure ends the sequence.
                if (fu.EraseFlash() < 0)
                {
                    AppendOutputTextWithTimestamp("Error Erasing Flash");
                }
                else
                {
                    AppendOutputTextWithTimestamp("Flash Erase Complete");
                    AppendOutputTextWithTimestamp("Verifying Flash Erased...");
                    if (fu.VerifyErased() < 0)
                    {
                        AppendOutputTextWithTimestamp("Failed to Verify Flash Erased");
                    }
                    else
                    {
                        AppendOutputTextWithTimestamp("Flash Verified Erased");

                        AppendOutputTextWithTimestamp("Programming Flash...");
                        int programResult = fu.ProgramFlash();
                        if (programResult < 0)
                        {
                            // Only the programming step reports its numeric result code.
                            AppendOutputTextWithTimestamp("Error Programming: Code = " + programResult.ToString());
                        }
                        else
                        {
                            AppendOutputTextWithTimestamp("Flash Programming Complete");
                            AppendOutputTextWithTimestamp("Verifying Flash...");
                            if (fu.VerifyFlash() < 0)
                            {
                                AppendOutputTextWithTimestamp("Flash Verification Failed");
                            }
                            else
                            {
                                AppendOutputTextWithTimestamp("Flash Programmed Successfully");
                            }
                        }
                    }

                }
            }
            else
            {
                AppendOutputTextWithTimestamp("Load HEX File Before Programming");
            }
        }

        /// <summary>
        /// Saves the application memory to a file for a debugging operation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void slStatus_Click(object sender, EventArgs e)
        {
            // Sanity check for data in hex reader
            if (!(fu.hexReader is null) && fu.hexReader.size > 100)
            {
                SaveFileDialog sf = new SaveFileDialog();
                sf.RestoreDirectory = true;
                sf.Filter = "HEX Files|*.hex";

                // Only actaully do something if the file wasn't canceled from the save file dialog
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    // The number of bytes read from the device equals the loaded hex file's size,
                    // so a file must be loaded even though this only saves device memory.
                    fu.ReadAppMemory((int)fu.hexReader.size, sf.FileName);
                }
            }

        } // slStatus_Click()

        #endregion UI Event Handlers

    } // class FirmwareUtility()

} // namespace AUDINT4Interface
