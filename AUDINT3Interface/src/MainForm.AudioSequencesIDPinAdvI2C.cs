/*
 * Drives the audio-interface tabs of the main window: it sends DAI mode, output enables, playback
 * source, clock settings and an eight-channel playback/record map to the board. It also runs
 * stored sequences, moves sequence and packet data between the board's NVM and xlsx files, shows
 * ID pin readings, and repeats an I2C register read whose bytes are forwarded as UDP datagrams.
 * Handlers that react to user edits call the board object and report through the status strip or
 * output text. The Set/Enable methods redraw controls from board data and move to the UI thread
 * with Invoke when called from another thread. The shared disableCallback flag is raised around
 * programmatic control updates so the matching change handlers return at once instead of echoing
 * values back to the board. Fields such as mclkFreq, the sequences and packets arrays and the
 * AutoRead_ settings carry state between handlers.
 */
using System;

using System.Windows.Forms;
using System.IO;
using AUDINT3Comms;
using AUDINT4Comms;
using System.Drawing;
using System.Collections.Generic;
using LookAndFeel;

namespace AUDINT3Interface
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region AUDIO CONTROLS TAB
        /////////////////////////////
        // * AUDIO CONTROLS TAB * //
        /////////////////////////////

        //delegate to allow cross-thread handling of Channel Map
        void SetDaiChannelMapGrid(AUDINT4Comms.DAIChannelMap pbMap, AUDINT4Comms.DAIChannelMap recMap)
        {
            // A call from another thread is re-run on the UI thread with the same two maps through
            // the blocking Invoke, and this pass returns, so the grid is only touched on the
            // thread that owns it.
            if (dgvDaiChannelMap.InvokeRequired)
            {
                //invoke the thread safe delegate function instead
                DAIChannelMapDelegate cb = new DAIChannelMapDelegate(SetDaiChannelMapGrid);
                this.Invoke(cb, new object[] { pbMap, recMap });
                return;
            }

            // Without this flag each cell assignment below would raise CellValueChanged, whose
            // handler would send a half-updated map back to the board.
            disableCallback = true;          //prevent callback triggering set Channel Map

            // Row i of the grid stands for output channel i; column 1 holds its playback source
            // and column 2 its record source.
            for (int i = 0; i < 8; i++)                       //for each channel
            {
                int pb = pbMap.GetChannel(i);
                int rec = recMap.GetChannel(i);
                // Any source number of 8 or more is shown as OFF, so 3 becomes "CH3" while 8 and
                // 255 both become "OFF"; WriteDaiChannelMap turns OFF back into 8.
                if (pb >= 8) dgvDaiChannelMap.Rows[i].Cells[1].Value = "OFF";
                else dgvDaiChannelMap.Rows[i].Cells[1].Value = "CH" + pb.ToString();

                if (rec >= 8) dgvDaiChannelMap.Rows[i].Cells[2].Value = "OFF";
                else dgvDaiChannelMap.Rows[i].Cells[2].Value = "CH" + rec.ToString();
            }
            disableCallback = false;                  //allow callback
        }

        /// <summary>
        /// Rebuilds both maps from the grid text and sends them in one board call, so the grid must
        /// hold the "CHn"/"OFF" strings that SetDaiChannelMapGrid writes.
        /// </summary>
        void WriteDaiChannelMap()
        {
            DAIChannelMap pbMap = new DAIChannelMap();
            DAIChannelMap recMap = new DAIChannelMap();

            //for each row in table
            foreach (DataGridViewRow row in dgvDaiChannelMap.Rows)
            {
                //convert values to int
                string outputChannel = row.Cells[0].Value.ToString();
                string pbValue = row.Cells[1].Value.ToString();
                string recValue = row.Cells[2].Value.ToString();
                int output;  byte pb; byte rec;

                // Column 0 must read "CH" followed by the channel number; if any row fails to
                // parse, the method returns and nothing is sent, not even the rows already added.
                if (!int.TryParse(outputChannel.Substring(2), out output))
                    return;

                // Dropping the first two characters turns "CH5" into 5, while "OFF" leaves "F",
                // which fails to parse and maps to 8, the value shown as OFF.
                if (!byte.TryParse(pbValue.Substring(2), out pb))
                    pb = 8;

                if (!byte.TryParse(recValue.Substring(2), out rec))
                    rec = 8;
                
                //add to map
                pbMap.SetChannel(output, pb);
                recMap.SetChannel(output, rec);
            }

            //send to AI3 board
            if (board.SetDAIChannelMaps(pbMap, recMap))
                DisplayStatusStripAlert("Channel Map Set");
            else
                DisplayStatusStripAlert("Error Setting Channel Map");

        }

        /// <summary>
        /// Whichever enable checkbox changed, all three current states are sent together, so the
        /// board always receives a full set.
        /// </summary>
        private void chkBoardControlDAIEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (disableCallback)  //ignore check event if disableCallback set
                return;

            if (board.EnableDAIOutputs(chkAudioControlsMCLKEnable.Checked, chkAudioControlsBCLKEnable.Checked, 
                                        chkAudioControlsDOUTEnable.Checked))
                DisplayStatusStripAlert("DAI Output Enables Set Successfully");
            else
                DisplayStatusStripAlert("Error Setting DAI Output Enables");
        }

        private void cmbDaiConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (disableCallback)  //ignore check event if disableCallback set
                return;

            // The combo's item order must match the DAI_MODE enum, because the selected index is
            // cast straight to it.
            AI3COM.DAI_MODE newConfig = (AI3COM.DAI_MODE)cmbDaiConfig.SelectedIndex;
            if (board.SetDAIMode(newConfig, chkAudioControlsBCLKInvert.Checked))
            {
                byte source = 0;

                //source of MCLK
                if (rbAudioControlMCLKOSC.Checked) source = 1;

                // The BCLK display depends on the mode, so the clock text is redrawn with the
                // stored mclkFreq and the source read from the radio buttons; nothing is redrawn
                // or reported when the board call fails.
                SetMclkControls(mclkFreq, source);
                DisplayStatusStripAlert("DAI Mode Set");
            }
        }

        private void cmbDaiPlaybackSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (disableCallback)  //ignore selectionchanged if disableCallback set
                return;

            // As with the mode combo, the item order must follow DAI_PB_SOURCE.
            AI3COM.DAI_PB_SOURCE newSource = (AI3COM.DAI_PB_SOURCE)cmbDaiControlPlaybackSource.SelectedIndex;

            // The clocking group is enabled or disabled from the chosen source after this call,
            // whether the board accepted it or not.
            if (board.SetPlaybackSource(newSource))
                DisplayStatusStripAlert("Playback Source Set");
            else
                DisplayStatusStripAlert("Error Setting Playback Source");

            //clocking does not apply when signal generator is playback source
            grpAudioClocking.Enabled = !(newSource == AI3COM.DAI_PB_SOURCE.SIGGEN);
        }

        //delegate to allow cross-thread handling of SetDAIModeControls
        void SetDaiControls(AUDINT3Comms.AI3COM.DAI_MODE mode, byte enables, AI3COM.DAI_PB_SOURCE src, bool bclkInv)
        {
            if (cmbDaiConfig.InvokeRequired)
            {
                //invoke the thread safe delegate function instead
                DAIModeDelegate cb = new DAIModeDelegate(SetDaiControls);
                this.Invoke(cb, new object[] { mode, enables, src, bclkInv});
                return;
            }

            // The combos and checkboxes below raise change events; the flag keeps their handlers
            // from sending mode, source or enable commands while the board's own state is being
            // shown.
            disableCallback = true;          //prevent callback triggering SetDAIMode

            cmbDaiConfig.SelectedIndex = (int)mode;
            cmbDaiControlPlaybackSource.SelectedIndex = (int)src;
            // enables is a bit mask: bit 0 is BCLK, bit 1 DOUT and bit 4 MCLK, so 0x13 ticks all
            // three and 0x02 only DOUT; other bits are ignored.
            chkAudioControlsBCLKEnable.Checked = (enables & 0x1) != 0;
            chkAudioControlsDOUTEnable.Checked = (enables & 0x2) != 0;
            chkAudioControlsMCLKEnable.Checked = (enables & 0x10) != 0;
            chkAudioControlsBCLKInvert.Checked = bclkInv;
            // The enables group is always switched on here, while the clocking group follows the
            // same SIGGEN rule as the playback-source handler.
            grpAudioControlDAIEnables.Enabled = true;
            grpAudioClocking.Enabled = !(src == AI3COM.DAI_PB_SOURCE.SIGGEN);
            
            disableCallback = false;                  //allow callback
        }


        //delegate to allow cross-thread handling of Sample Rate / Sampling Rate messages
        void SetMclkControls(Int32 freq, byte source)
        {
            // freq is the MCLK frequency in Hz and source is 1 for the local oscillator and
            // anything else for USB, the same coding the radio button handler sends.
            if (txtAudioControlMCLKFrequency.InvokeRequired)
            {
                //invoke the thread safe delegate function instead
                IntAndByteDelegate cb = new IntAndByteDelegate(SetMclkControls);
                this.Invoke(cb, new object[] { freq, source });
                return;
            }

            // The sample rate is taken as MCLK / 512; for example 24576000 gives fs = 48000.
            double fs = (double)freq / 512.0; 
            double bclk = 0;
            // Two adjacent DAI config indices share one clock ratio: indices 0 and 1 give 0, 2 and
            // 3 give 1, up to 6 and 7 giving 3; an index of -1 also truncates to 0.
            int dispMode = (cmbDaiConfig.SelectedIndex) / 2;

            //update the frequency of the AD2425 signal generator
            sgData.SetSamplingFrequency(fs);

            // With fs = 48000, case 0 gives a BCLK of 3072000 and case 2 gives 12288000; an index
            // outside -1 to 7 leaves BCLK at 0.
            switch (dispMode)
            {
                case 0:     //mode 1 or 2
                    bclk = fs * 64.0;
                    break;
                case 1:     //mode 3 or 4
                    bclk = fs * 32.0;
                    break;
                case 2:     //mode 5 or 6
                    bclk = fs * 256.0;
                    break;
                case 3:     //mode 7 or 8
                    bclk = fs * 128.0;
                    break;
                default:    //illegal value
                    break;
            }

            // Setting the radio buttons below would otherwise fire
            // rbMclkControlSource_CheckedChanged and send the frequency back to the board.
            disableCallback = true;     //prevent callback left being triggered

            // Values are scaled only for display: 24576000 shows as "12.2880MHz", the case 0 BCLK
            // as "3.0720MHz" and fs as "48.0000kHz".
            double mclk = (double)freq / 2000000.0;
            bclk /= 1000000.0;
            fs /= 1000.0;

            txtAudioControlMCLKFrequency.Text = mclk.ToString("F4") + "MHz";
            txtAudioControlBclkFrequency.Text = bclk.ToString("F4") + "MHz";
            txtAudioControlSampleRate.Text = fs.ToString("F4") + "kHz";

            // Only the local oscillator lets the user type a sample rate; with USB the field is
            // read-only.
            if (source == 1)        //local OSC
            {
                rbAudioControlMCLKOSC.Checked = true;
                txtAudioControlSampleRate.ReadOnly = false;     //enable sample rate text box
            }
            else
            {                      //USB
                rbAudioControlMCLKUSB.Checked = true;
                txtAudioControlSampleRate.ReadOnly = true;     //disable sample rate text box
            }

            disableCallback = false;     //allow callback
        }

        //delegate to allow cross-thread handling of TxMCLKFreq
        void EnableMclkControls(bool enable)
        {
            // Like the other setters, a call from another thread is re-run on the UI thread; it
            // only switches the clocking group on or off.
            if (txtAudioControlMCLKFrequency.InvokeRequired)
            {
                //invoke the thread safe delegate function instead
                BooleanDelegate cb = new BooleanDelegate(EnableMclkControls);
                this.Invoke(cb, new object[] { enable });
                return;
            }

            //enable clock ui controls
            grpAudioClocking.Enabled = enable;
        }

        //delegate to allow cross-thread handling of BCLK invert enable
        void EnableBclkInvert(bool enable)
        {
            if (chkAudioControlsBCLKInvert.InvokeRequired)
            {
                //invoke the thread safe delegate function instead
                BooleanDelegate cb = new BooleanDelegate(EnableBclkInvert);
                this.Invoke(cb, new object[] { enable });
                return;
            }

            //enable BCLK invert
            chkAudioControlsBCLKInvert.Enabled = enable;
        }

        /// <summary>
        /// Handles both MCLK source radio buttons; the unchecked event of the old button is
        /// skipped, so only the newly checked one sends a request.
        /// </summary>
        private void rbMclkControlSource_CheckedChanged(object sender, EventArgs e)
        {
            ADIRadioButton rb = (ADIRadioButton)sender;

            if (disableCallback)  return;  //ignore check event if disableCallback set
            if (!rb.Checked) return;       //ignore unchecked event 

            //source of MCLK
            byte source = 0;
            if (rb == rbAudioControlMCLKOSC)
                source = 1;

            // On failure the source is flipped, 0 to 1 or 1 to 0, and the UI is redrawn so the
            // other radio button is checked again; the stored mclkFreq is kept either way.
            if (!board.SetMclkFrequency(mclkFreq, source))
            {
                //update UI if failed to set MCLK Frequency / Source
                source++;
                source &= 1;
                SetMclkControls(mclkFreq, source);
            }
        }

        /// <summary>
        /// Filters typed keys and commits on Return or Tab by parsing the text of the sample rate
        /// box.
        /// </summary>
        private void txtMclkControlFrequency_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Signal that user needs to update frequency
            char ch = Char.ToUpper(e.KeyChar);

            // Digits, the letters of the k, M and Hz suffixes, a dot, backspace (0x8) and space
            // are left for the text box to handle.
            if (ch >= '0' && ch <= '9' || //allow for decimal numbers
               ch == 'K' || ch == 'M' ||  //allow for k,m and h suffixes
               ch == 'H' || ch == 'Z' ||
               ch == '.' || ch == 0x8 || ch == ' ')    //allow delete and space
            {
                //do nothing
            }
            else if (e.KeyChar == (char)System.Windows.Forms.Keys.Return ||
                     e.KeyChar == (char)System.Windows.Forms.Keys.Tab)
            {
                //source of MCLK
                byte source = 0;
                // The request keeps the currently selected MCLK source.
                if (rbAudioControlMCLKOSC.Checked)
                    source = 1;

                // GetFreqFromString returns -1 for unparsable text, which the range check rejects
                // just like zero or a rate above 96 kHz.
                double freqVal = GetFreqFromString(txtAudioControlSampleRate.Text);

                if (freqVal > 0.0 && freqVal <= 96000.0)
                {
                    // The accepted sample rate becomes an MCLK frequency 512 times higher; 48000
                    // becomes 24576000, which is stored in mclkFreq only if the board accepts it.
                    freqVal *= 512.0;

                    // Whatever happens, the fields are then rewritten from mclkFreq, so a rejected
                    // or failed entry reverts to the last rate the board accepted.
                    if (board.SetMclkFrequency((int)freqVal, source))
                    {
                        mclkFreq = (int)freqVal;
                        DisplayStatusStripAlert("Sample Rate Set");
                    }
                    else
                        DisplayStatusStripAlert("Error Setting Sample Rate");
                }

                //update ui and reset cursor position
                SetMclkControls(mclkFreq, source);
            }
            else
                e.Handled = true;  //otherwise ignore
        }

        //gets the frequency from a string representing signals not > 100MHz
        double GetFreqFromString(string str)
        {
            //parse text box value
            double freqVal = 0.0;

            //remove suffixes / decimal seperators from string
            str = str.ToUpper().Trim();
            // Upper-casing, trimming and removing HZ let "48000 hz", "48000Hz" and "48000" all
            // parse alike.
            str = str.Replace("HZ", "");
            // K is checked before M; the letter becomes a decimal point and trailing points are
            // trimmed, so "48K" becomes "48" and "44K1" becomes "44.1", giving 48000 and 44100.
            if (str.Contains("K"))
            {
                //replace K with decimal, remove preceding decimals then parse
                str = str.Replace('K', '.');
                while (str.EndsWith(".")) str = str.Substring(0, str.Length - 1);
                if (!double.TryParse(str, out freqVal))
                    return -1;

                freqVal *= 1000.0;
            }
            else if (str.Contains("M"))
            {
                //replace M with decimal, remove preceding decimals then parse
                str = str.Replace('M', '.');
                while (str.EndsWith(".")) str = str.Substring(0, str.Length - 1);
                // The M branch works the same way, so "1M" gives 1000000 and "12M288" gives
                // 12288000.
                if (!double.TryParse(str, out freqVal))
                    return -1;

                freqVal *= 1000000.0;
            }
            else
            {
                // With no suffix the number is taken as Hz; an empty string fails here and returns
                // -1.
                if (!double.TryParse(str, out freqVal))
                    return -1;
            }

            return freqVal;
        }

        /// <summary>
        /// Only user edits reach WriteDaiChannelMap; changes written while disableCallback is set
        /// are ignored, so each real edit sends the whole map once.
        /// </summary>
        private void dgvDaiChannelMap_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (disableCallback)  return;  //ignore check event if disableCallback set
            WriteDaiChannelMap();
        }

        /// <summary>
        /// A combo box cell stays dirty until its selection is committed; committing at once makes
        /// CellValueChanged fire as soon as an item is picked instead of when the cell is left.
        /// </summary>
        private void dgvDaiChannelMap_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

            if (dgv !=null && disableCallback == false && dgv.IsCurrentCellDirty)
            {
                // This fires the cell value changed handler
                dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Entering a combo box cell starts editing and drops its list open, so a single click is
        /// enough to choose.
        /// </summary>
        private void datagridview_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            bool valid = e.RowIndex != -1 &&    e.ColumnIndex != -1;
            DataGridView dgv = sender as DataGridView;

            //open combo boxes on selection
            if (dgv.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn && valid)
            {
                // BeginEdit must come first, because the EditingControl combo box only exists
                // while the cell is being edited.
                dgv.BeginEdit(true);
                ((ComboBox)dgv.EditingControl).DroppedDown = true;
            }
        }

        //allow editing of combo boxes
        private void datagridview_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Any grid wired to this handler needs columns named colFrequencyCmb and
            // colAmplitudeCmb; in those columns the combo style becomes DropDown so values can be
            // typed, with suggestions drawn from the list items.
            DataGridView dgv = (DataGridView)sender;
            if (dgv.CurrentCell.ColumnIndex == dgv.Columns["colFrequencyCmb"].Index ||
                dgv.CurrentCell.ColumnIndex == dgv.Columns["colAmplitudeCmb"].Index)
            {
                ComboBox comboBox = e.Control as ComboBox;
                comboBox.DropDownStyle = ComboBoxStyle.DropDown;
                comboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
                comboBox.AutoCompleteMode = AutoCompleteMode.Suggest;
            }
        }
        #endregion

        #region SEQUENCES TAB
        /////////////////////////////
        // * SEQUENCES TAB * //
        /////////////////////////////
        private void btnSequencesExecute_Click(object sender, EventArgs e)
        {
            // Each button's TabIndex is its zero-based position from ConfigureSequencesTab, so
            // index 0 runs sequence 1 and index 15 runs sequence 16.
            ADIButton btn = (ADIButton)sender;
            if (board.NVMExecuteSequence(btn.TabIndex + 1))
                DisplayStatusStripAlert("Sequence " + (btn.TabIndex+1).ToString() + " Executed");
            else
                DisplayStatusStripAlert("Error Executing Sequence " + (btn.TabIndex + 1).ToString());
        }

        /// <summary>
        /// Builds the sixteen execute buttons at run time in two columns of eight and hooks board
        /// progress events to the progress bar; each call adds sixteen more buttons and another
        /// Progress subscription.
        /// </summary>
        void ConfigureSequencesTab()
        {
            const int BUTTON_WIDTH = 80, BUTTON_HEIGHT = 23;
            const int MARGIN_LEFT = 6, MARGIN_TOP = 26;
            const int MARGIN_HORIZ = 6, MARGIN_VERT = 6;

            //create 16 buttons
            for(int i=0; i<16; i++)
            {
                ADIButton btn = new ADIButton();
                btn.Name = "btnSequencesExecute" + (i + 1).ToString();
                btn.TabIndex = i;
                btn.Size = new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
                grpSequencesExecution.Controls.Add(btn);

                // Even indices go in the left column and odd ones in the right, two per row; for i
                // = 5, x = 6 + 86 = 92 and y = 26 + 2 × 29 = 84.
                int x = MARGIN_LEFT + (i%2 * (BUTTON_WIDTH + MARGIN_HORIZ));
                int y = MARGIN_TOP + (i/2 * (BUTTON_HEIGHT + MARGIN_VERT));
                btn.Location = new Point(x, y);
                btn.Text = "Sequence " + (i + 1).ToString();
                btn.Click += new System.EventHandler(this.btnSequencesExecute_Click);
            }
            prgSequences.Value = 0;
            // From here on, board progress events drive prgSequences through
            // SequencesProgressEventCallback.
            board.Progress += new AI3COM.ProgressEventHandler(this.SequencesProgressEventCallback);
        }

        //set status strip depending on events
        private void SequencesProgressEventCallback(object sender, ProgressEventArgs e)
        {
            if (prgSequences.InvokeRequired)
            {
                //invoke the thread safe delegate function instead
                ProgressCallbackDelegate cb = new ProgressCallbackDelegate(SequencesProgressEventCallback);
                this.Invoke(cb, new object[] { sender, e });
                return;
            }

            // Minimum, maximum and value arrive as separate actions, so the Maximum must be set
            // before values beyond the old one arrive; larger values are clamped to it.
            switch (e.Action)
            {
                case ProgressEventArgs.ActionType.SetMinimum:
                    prgSequences.Minimum = (int)e.Value;
                    break;
                case ProgressEventArgs.ActionType.SetMaximum:
                    prgSequences.Maximum = (int)e.Value;
                    break;
                case ProgressEventArgs.ActionType.SetValue:
                    // ProgressBar.Value throws when set above Maximum, so an oversized value pins
                    // the bar at full instead.
                    if (e.Value <= prgSequences.Maximum)
                        prgSequences.Value = (int)e.Value;
                    else
                        prgSequences.Value = prgSequences.Maximum;
                    // Refresh repaints the bar at once rather than waiting for the next paint
                    // message.
                    prgSequences.Refresh();
                    break;
                default:
                    break;
            }
        }

        private void btnSequencesOperations_Click(object sender, EventArgs e)
        {
            // The operation is chosen by the button caption, lower-cased, so each caption must
            // match one of the case strings apart from letter case; any other caption does
            // nothing.
            switch (((ADIButton)sender).Text.ToLower())
            {
                case "read contents of nvm":
                    // A successful read replaces the local sequences and packets arrays, which the
                    // write and export cases then use.
                    if(board.NVMReadAll(out sequences, out packets))
                        appendOutputText("Successfully read contents of NVM from board. " + 
                                            sequences.Length.ToString() + " sequences, " + 
                                            packets.Length.ToString() + " packets.");
                    break;
                case "write settings to nvm":
                    //check memory has been populated
                    if (sequences == null || packets == null)
                    {
                        // Writing needs both arrays, filled by a read, an import or a template
                        // export.
                        MessageBox.Show("Local packet / sequence memory is empty. Please import data before attempting to write to NVM.",
                                        "Error", MessageBoxButtons.OK);
                        break;
                    }

                    // The arrays are passed by ref, so the board call is able to replace them.
                    if (board.NVMWriteAll(ref sequences, ref packets))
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
                    //check memory has been populated
                    if (sequences == null || packets == null)
                    {
                        // With empty memory the user may export a blank template instead; No
                        // leaves the case without showing the save dialog.
                        if (MessageBox.Show("Local packet / sequence memory is empty. Do you want to write an empty packet / sequence template?",
                                        "Error", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // Template sizes come from the connected board's NVM description when
                            // it reports NVM available; otherwise 16 sequences and 384 packets of
                            // default size are built.
                            if (board.ActiveBoard != null && board.ActiveBoard.NvmInfo.NVMAvailable)    //get number of sequences / packets from NVM
                            {
                                sequences = new NVMSequence[board.ActiveBoard.NvmInfo.SequenceCount];
                                packets = new NVMPacket[board.ActiveBoard.NvmInfo.PacketCount];

                                for(int i=0; i<sequences.Length; i++) 
                                    sequences[i] = new NVMSequence((int)board.ActiveBoard.NvmInfo.SequenceSize);
                                for (int i = 0; i<packets.Length; i++)
                                    packets[i] = new NVMPacket((int)board.ActiveBoard.NvmInfo.PacketSize);
                            }
                            else                                                                    //assume default NVM
                            {
                                sequences = new NVMSequence[16];
                                packets = new NVMPacket[384];

                                for(int i=0; i<sequences.Length; i++)
                                    sequences[i] = new NVMSequence();
                                for (int i = 0; i < packets.Length; i++)
                                    packets[i] = new NVMPacket();
                            }
                        }
                        else break;     //exit case without generating template
                    }

                    // The existing or newly built arrays are exported; cancelling the dialog
                    // writes nothing but keeps any template arrays in memory.
                    SaveFileDialog save = new SaveFileDialog();
                    save.RestoreDirectory = true;
                    save.Filter = "xlsx files|*.xlsx";

                    if (save.ShowDialog() == DialogResult.OK)
                    {
                        xlsxReaderWriter files = new xlsxReaderWriter();
                        if (files.exportNVMDataToXlsx(save.FileName, ref packets, ref sequences))
                        {
                            appendOutputText("Packets and sequences successfully exported to file " + save.FileName);
                            DisplayStatusStripAlert("XLSX File Exported");
                        }
                        else
                        {
                            appendOutputText("Error exporting packet and sequence data to file " + save.FileName);
                            DisplayStatusStripAlert("Error Exporting XLSX File");
                        }
                    }
                    break;
                case "import settings from xlsx":
                    OpenFileDialog open = new OpenFileDialog();
                    open.RestoreDirectory = true;
                    open.Filter = "xlsx files|*.xlsx";

                    if (open.ShowDialog() == DialogResult.OK)
                    {
                        // The local arrays are replaced with blank ones, sized as for the
                        // template, before the import, so earlier data is discarded even when the
                        // import then fails.
                        xlsxReaderWriter files = new xlsxReaderWriter();

                        //get number of sequences / packets from NVM
                        if (board.ActiveBoard != null && board.ActiveBoard.NvmInfo.NVMAvailable)
                        {
                            sequences = new NVMSequence[board.ActiveBoard.NvmInfo.SequenceCount];
                            packets = new NVMPacket[board.ActiveBoard.NvmInfo.PacketCount];

                            for (int i = 0; i < sequences.Length; i++)
                                sequences[i] = new NVMSequence((int)board.ActiveBoard.NvmInfo.SequenceSize);
                            for (int i = 0; i < packets.Length; i++)
                                packets[i] = new NVMPacket((int)board.ActiveBoard.NvmInfo.PacketSize);
                        }
                        else     //assume default NVM
                        {
                            sequences = new NVMSequence[16];
                            packets = new NVMPacket[384];

                            for (int i = 0; i < sequences.Length; i++)
                                sequences[i] = new NVMSequence();
                            for (int i = 0; i < packets.Length; i++)
                                packets[i] = new NVMPacket();
                        }

                        // Import fills the prepared arrays by ref; the file is reported by its
                        // name without the directory.
                        if (files.importNVMDataFromXlsx(open.FileName, ref packets, ref sequences))
                        {
                            appendOutputText("Packets and sequences successfully imported from file " + open.SafeFileName);
                            DisplayStatusStripAlert("Data Imported From XLSX");
                        }
                        else
                        {
                            appendOutputText("Error importing packet and sequence data from file " + open.SafeFileName);
                            DisplayStatusStripAlert("Error Importing Data From XLSX");
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion  /* Sequences Tab */

        #region IDPIN TAB
        /// <summary>
        /// The interval is re-read on every tick, so a change to the interval control takes effect
        /// from the next tick without restarting.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            //update idpin reading
            timer1.Interval = numIDPinAutoReadInterval.Value;

            UInt16 val = 0;
            // A failed read leaves the displays and statistics unchanged.
            if (board.GetIDPinVoltage(ref val))
                WriteIDPinTextBoxes(val);
        }

        private void btnIDPinStatClear_Click(object sender, EventArgs e)
        {
            // Resets the statistics that UpdateIDPinAverage shows.
            idPinFilter.clear();
        }

        private void btnReadIDPin_Click(object sender, EventArgs e)
        {
            UInt16 val = 0;
            if (board.GetIDPinVoltage(ref val))
                WriteIDPinTextBoxes(val);
        }

        /// <summary>
        /// Auto read uses timer1 with the current interval; unchecking only disables the timer and
        /// keeps the statistics.
        /// </summary>
        private void chkIDPinAutoRead_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIDPinAutoRead.Checked)
            {
                timer1.Interval = numIDPinAutoReadInterval.Value;
                timer1.Enabled = true;
            }
            else timer1.Enabled = false;
        }

        //Delegate function to do cross-thread calling methodology
        private void WriteIDPinTextBoxes(Int32 val)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (txtIDReadingDec.InvokeRequired)
            {
                // No return is needed after Invoke here, because the UI update sits in the else
                // branch.
                IntegerDelegate del = new IntegerDelegate(WriteIDPinTextBoxes);
                this.Invoke(del, new object[] { val });
            }
            else
            {
                // Average, maximum and minimum track the raw reading, before the reference offset
                // is taken off.
                UpdateIDPinAverage(val);

                txtIDReadingDec.Text = val.ToString();
                txtIDReadingHex.Text = "0x" + val.ToString("X4");
                // The offset only affects the volts and ohms shown below; the decimal and hex
                // fields keep the raw value, so 20000 shows as "20000" and "0x4E20".
                val -= numIDPinReferenceOffset.Value;

                // With an offset of 0 and a reading of 20000, the voltage is (20000 + 3.173) /
                // 19972 ≈ 1.0016 V.
                double dvals = ((double)val + 3.173) / 19972.0;

                txtIDReadingVolts.Text = dvals.ToString("F4") + "V";
                // For the same reading, 52000 × 20000 / (65500 − 20000) gives about 22857 Ω; an
                // offset-corrected value of 65500 divides by zero, which for doubles gives
                // infinity rather than an exception.
                txtIDReadingOhms.Text = ((52000.0 * (double)val) / (65500.0 - (double)val)).ToString("f0") + "Ω";
            }
        }

        private void UpdateIDPinAverage(int val)
        {
            // Each reading is added before the statistics are read back, so the displayed average
            // includes the newest value.
            idPinFilter.AddElement(val);
            txtIDPinValueAverage.Text = idPinFilter.average.ToString("F0");
            txtIDPinValueMax.Text = idPinFilter.maximum.ToString();
            txtIDPinValueMin.Text = idPinFilter.minimum.ToString();
        }
        #endregion

        #region ADV_I2C TAB
        /// <summary>
        /// These text box handlers are shared by the auto-read fields and tell the fields apart by
        /// Name.
        /// </summary>
        private void txtAutoRead_Enter(object sender, EventArgs e)
        {
            //select all on textbox entry
            TextBox tb = (TextBox)sender;
            tb.SelectAll();
        }

        /// <summary>
        /// Leaving a field normalizes its text, so a bad entry is replaced by that field's default
        /// before it is parsed.
        /// </summary>
        private void txtAutoRead_Leave(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;

            tb.DeselectAll();
            txtAutoRead_FormatText(tb);
        }
        private void txtAutoRead_Click(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.SelectAll();
        }

        private void txtAutoRead_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tb = (TextBox)sender;

            // Digits and backspace are always accepted; hex letters and a lower-case x are
            // accepted only in the slave and register address fields, and any other key falls into
            // this branch.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 0x8 &&                                   //only accept chars 1-9 and delete
                ((tb.Name != "txtAutoReadSlaveAddress" && tb.Name != "txtAutoReadRegAddress") ||            //hex values accepted in addresses
                 (e.KeyChar < 'A' || e.KeyChar > 'F') && (e.KeyChar < 'a' || e.KeyChar > 'f') && e.KeyChar != 'x'))   //only accept chars 0-F and delete
            {
                // Return does not move focus; it formats the field and selects its text so a new
                // value can be typed over it.
                if (e.KeyChar == (char)System.Windows.Forms.Keys.Return)    //move to next line
                {
                    txtAutoRead_FormatText(tb);
                    tb.SelectAll();
                }
                else e.Handled = true;  //ignore other keys
            }
        }

        /// <summary>
        /// The flag check lets AutoReadTimer_Elapsed untick the box after a failure without
        /// AutoRead_StopTimer being called a second time.
        /// </summary>
        private void chkAutoRead_CheckChanged(object sender, EventArgs e)
        {
            if (disableCallback) return;    //ignore check event if disableCallback set
            
            ADICheckBox chk = (ADICheckBox)sender;

            if (chk.Checked)                    //Enable AutoRead mode
            {
                // Inputs are read once when auto read starts; edits made while it runs are not
                // picked up until it is restarted.
                AutoRead_GetInputs();              //parse input fields

                AutoRead_StartTimer();             //start timer for autoread mode
            }
            else
            {                                    //Disable AutoRead mode
                AutoRead_StopTimer();              //stop autoread mode if it's still on
            }
        }
        private void btnAutoRead_Click(object sender, EventArgs e)
        {
            // A single manual read also re-reads the fields first, then reports the result in the
            // label.
            AutoRead_GetInputs();                               //parse input fields

            if (AutoRead_DoOperation())      //do autoread operation
                AutoRead_SetLabelText("Operation successful");  //update label with success
            else
                AutoRead_SetLabelText("Operation failed");      //or failure  
        }

        private void AutoRead_SetLabelText(string str)
        {
            if (lblAutoReadInfo.InvokeRequired)
            {
                //invoke the thread safe delegate function instead
                StringDelegate cb = new StringDelegate(AutoRead_SetLabelText);
                this.Invoke(cb, new object[] { str });
                return;
            }
            else
                lblAutoReadInfo.Text = str;
        }

        /// <summary>
        /// Elapsed, as a System.Timers event, is raised on a pool thread, which is why the elapsed
        /// handler and the label setter marshal to the UI thread; each start adds one handler and
        /// each stop removes one, so starts and stops must alternate or the read runs several times
        /// per tick.
        /// </summary>
        void AutoRead_StartTimer()
        {
            //start timer for AutoRead mode
            AutoReadTimer.Elapsed += new System.Timers.ElapsedEventHandler(AutoReadTimer_Elapsed);
            AutoReadTimer.Interval = AutoRead_TimerPeriod;
            AutoReadTimer.AutoReset = true;
            AutoReadTimer.Start();
        }

        void AutoRead_StopTimer()
        {
            AutoReadTimer.Stop();
            // A new delegate for the same method and target compares equal, so this removes the
            // handler added in AutoRead_StartTimer.
            AutoReadTimer.Elapsed -= new System.Timers.ElapsedEventHandler(AutoReadTimer_Elapsed); //in case goes off before timer stops
        }

        private void AutoReadTimer_Elapsed(Object sender, System.Timers.ElapsedEventArgs e)
        {
            if (!AutoRead_DoOperation())                        //do autoread operation
            {
                AutoRead_StopTimer();                             //stop autoread mode
                // The checkbox belongs to the UI thread, so it is unticked through Invoke;
                // disableCallback keeps chkAutoRead_CheckChanged from reacting.
                this.Invoke((MethodInvoker)delegate
                {
                    disableCallback = true;                       //prevent callback from occurring
                    chkAutoReadEnable.Checked = false;            //disable checkbox
                    disableCallback = false;
                });
                AutoRead_SetLabelText("Operaton failed");         //update label with failure
            }
            else
                AutoRead_SetLabelText("Operation Successful");    //otherwise updated label with success
        }

        /// <summary>
        /// Copies the four fields into the AutoRead_ fields used by AutoRead_DoOperation and the
        /// timer; a field that fails to parse falls back to slave 0x78, register 0x20BB, period 100
        /// or UDP port 6384.
        /// </summary>
        void AutoRead_GetInputs()
        {
            string str = txtAutoReadSlaveAddress.Text;
            // Only a lower-case "0x" prefix is stripped here, the form that txtAutoRead_FormatText
            // writes; the hex parse itself does not accept a prefix.
            if (str.StartsWith("0x")) str = str.Substring(2);

            if (!byte.TryParse(str, System.Globalization.NumberStyles.HexNumber, null, out AutoRead_SlaveAddress))
                AutoRead_SlaveAddress = 0x78;

            str = txtAutoReadRegAddress.Text;
            if (str.StartsWith("0x")) str = str.Substring(2);

            if (!UInt16.TryParse(str, System.Globalization.NumberStyles.HexNumber, null, out AutoRead_RegAddress))
                AutoRead_RegAddress = 0x20BB;

            str = txtAutoReadPeriod.Text;
            if (!int.TryParse(str, out AutoRead_TimerPeriod))
                AutoRead_TimerPeriod = 100;

            str = txtAutoReadUDPPort.Text;
            if (!int.TryParse(str, out AutoRead_UdpPort))
                AutoRead_UdpPort = 6384;

            // The read count comes from the numeric control and sets the size of each read and
            // datagram.
            AutoRead_ReadCount = numAutoReadReadCount.Value;
        }


        /// <summary>
        /// Rewrites a field in canonical form: addresses as upper-case hex with a 0x prefix, port
        /// and period as plain decimals; text that is too long, out of range or unparsable is
        /// replaced by the same defaults AutoRead_GetInputs uses.
        /// </summary>
        void txtAutoRead_FormatText(TextBox tb)
        {
            //get values from input string
            uint val = 0;
            string str = tb.Text.ToUpper();
            if (str.StartsWith("0X")) str = str.Substring(2);

            switch (tb.Name)
            {
                case "txtAutoReadSlaveAddress":     //8bit hex input
                    // More than two hex digits cannot fit a byte, so "123" resets to 0x78, while
                    // "7" becomes "0x07".
                    if (str.Length > 2) { tb.Text = "0x78"; return; }
                    if (!uint.TryParse(str, System.Globalization.NumberStyles.HexNumber, null, out val))
                    { tb.Text = "0x78"; return; }
                    tb.Text = "0x" + val.ToString("X2");
                    break;
                case "txtAutoReadRegAddress":     //16bit input
                    // Register addresses allow up to four hex digits, so "20bb" becomes "0x20BB"
                    // and "12345" resets to 0x20BB.
                    if (str.Length > 4) { tb.Text = "0x20BB"; return; }
                    if (!uint.TryParse(str, System.Globalization.NumberStyles.HexNumber, null, out val))
                    { tb.Text = "0x20BB"; return; }
                    tb.Text = "0x" + val.ToString("X4");
                    break;
                case "txtAutoReadUDPPort":      //16bit dec
                    if (!uint.TryParse(str, out val))
                    { tb.Text = "6384"; return; }
                    // Ports above 65535 reset to 6384; leading zeros are dropped because the
                    // parsed number is written back.
                    if (val > 65535) { tb.Text = "6384"; return; }
                    tb.Text = val.ToString();
                    break;
                case "txtAutoReadPeriod":       //32bit dec
                    if (!uint.TryParse(str, out val))
                    { tb.Text = "100"; return; }
                    // Periods above 99999 reset to 100.
                    if (val > 99999) { tb.Text = "100"; return; }
                    tb.Text = val.ToString();
                    break;                
                default:
                    break;                          //do nothing
            }
        }

        bool AutoRead_DoOperation()
        {
            //Do the I2C read operation
            byte[] data = new byte[2];
            // The read buffer is sized from the count taken by AutoRead_GetInputs, so that must
            // have run first.
            byte[] readData = new byte[AutoRead_ReadCount];

            // The register address goes out high byte first: 0x20BB is sent as 0x20 then 0xBB.
            data[0] = (byte)(AutoRead_RegAddress >> 8);             //MSB byte
            data[1] = (byte)(AutoRead_RegAddress & 0x00FF);         //LSB byte

            // Writes the two address bytes, then reads AutoRead_ReadCount bytes from the slave; on
            // failure no datagram is sent.
            if (!board.DutI2CWriteAndRead(AutoRead_SlaveAddress, ref data, ref readData, 2, (byte)AutoRead_ReadCount))
                return false;

            //Send temporal elements in a UDP datagram
            byte[] sendData = new byte[2 + AutoRead_ReadCount]; //temporal marker and register data
            // The datagram is the two marker bytes followed by the register data, so a read count
            // of 4 gives a 6-byte datagram.
            sendData[0] = 0xBE;                                 //Temporal marker of BEEF
            sendData[1] = 0xEF;
            Array.Copy(readData, 0, sendData, 2, AutoRead_ReadCount);

            // A failed send also counts as failure, which in auto-read mode stops the timer.
            if (!_automationServer.SendUdpDatagram(sendData, AutoRead_UdpPort))
                return false;

            return true;
        }
        #endregion

        /// <summary>
        /// Adds 15 rows to the biquad grid, numbers every row in column 0 from 0 and fills each
        /// row's column 6 combo with the filter type names; any rows present beforehand are
        /// numbered and filled too.
        /// </summary>
        private void SetupDSPTab()
        {
            //setup DSP tab table with dropdowns
            string[] vals = { "Mute", "Flat", "Lowpass", "Highpass", "Bandpass", "Bandpass Q", "Notch",
                              "Allpass", "Peaking", "Low Shelf", "High Shelf", "Unknown" };

            dgvDSPBiquadCoefficients.Rows.Add(15);
            int i = 0;
            foreach (DataGridViewRow row in dgvDSPBiquadCoefficients.Rows)
            {
                ((DataGridViewComboBoxCell)row.Cells[6]).Items.AddRange(vals);
                row.Cells[0].Value = i;
                i++;
            }
        }

        /// <summary>
        /// Standard form disposal: the components container is disposed only on an explicit
        /// Dispose, and the base form is always disposed afterwards.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
    }
}
