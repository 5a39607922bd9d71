/*
 * Handles the board-configuration tab. It refreshes the supply, DAI, MCLK, channel-map and GPIO
 * controls from the board, edits GPIO pins through a grid, and saves or restores board defaults
 * and the USB mode. Clicks in the GPIO grid change the cached output bytes dutGpioOutputs and
 * extGpioOutputs and then the board, while UpdateGpioDatagrid reloads both caches and the grid
 * from the device. Setters that may be called off the UI thread re-enter themselves through
 * Invoke. disableCallback is raised around programmatic combo-box changes so the change handler
 * does not treat them as user input.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace AUDINT3Interface
{
    partial class MainForm
    {
        private void btnBoardControlSaveDefaults_Click(object sender, EventArgs e)
        {
            if (board.SaveDefaults())
            {
                DisplayStatusStripAlert("Defaults Saved Successfully");
            }
            else
            {
                DisplayStatusStripAlert("Error Saving Defaults");
            }
        }

        /// <summary>
        /// Reads each area from the board and updates its controls. A failed read leaves that
        /// area's controls as they were, with two exceptions: MCLK and GPIO controls are disabled
        /// on failure, and the channel-map grid is only enabled on success.
        /// </summary>
        private void btnBoardCtrlUpdate_Click(object sender, EventArgs e)
        {
            board.UpdateDeviceInfo();
            SetSupplyControls(board.ActiveBoard.SupplyVoltages);
            // These are zero-initialised placeholders that GetDAIInfo fills through ref; the DAI
            // controls are only set when it reports success.
            AUDINT3Comms.AI3COM.DAI_MODE mode = 0;
            AUDINT3Comms.AI3COM.DAI_PB_SOURCE pb_source = 0;
            byte interfaceID = 0;
            bool sgo = false;
            if (board.GetDAIInfo(ref mode, ref interfaceID, ref pb_source, ref sgo))
                SetDaiControls(mode, interfaceID, pb_source, sgo);
            if (board.UpdateDeviceInfo())
                SetSupplyControls(board.ActiveBoard.SupplyVoltages);
            int freq = 0;
            byte mult = 0;
            if (board.GetMclkFrequency(ref freq, ref mult))
            {
                EnableMclkControls(true);
                SetMclkControls(freq, mult);
            }
            else
                EnableMclkControls(false);
            AUDINT4Comms.DAIChannelMap channels = new AUDINT4Comms.DAIChannelMap();
            AUDINT4Comms.DAIChannelMap loopbackChannels = new AUDINT4Comms.DAIChannelMap();
            if (board.GetDAIChannelMaps(ref channels, ref loopbackChannels))
            {
                SetDaiChannelMapGrid(channels, loopbackChannels);
                EnableDGVChannelMap(true);
            }
            UpdateGpioDatagrid();
            DisplayStatusStripAlert("Controls Updated");
        }

        /// <summary>
        /// Grid rows map to pins as follows: row 0 is DUT bit 4 (0x10), rows 1 to 4 are DUT bits 0
        /// to 3, and rows 5 to 12 are external bits 0 to 7. The output bytes are cached because
        /// later clicks edit one bit and resend the whole byte.
        /// </summary>
        private void UpdateGpioDatagrid()
        {
            AUDINT4Comms.GpioInfo gInfo = new AUDINT4Comms.GpioInfo();
            if (!board.GPIOGetInfo(ref gInfo))
            {
                grpBoardConfigGPIO.Enabled = false;
                return;
            }
            dutGpioOutputs = gInfo.DutOutputs;
            extGpioOutputs = gInfo.ExtOutputs;
            grpBoardConfigGPIO.Enabled = true;
            SetGpioDgvRow(dgvGpio.Rows[0], (gInfo.DutDirections & 0x10) != 0, (gInfo.DutInputs & 0x10) != 0, (gInfo.DutOutputs & 0x10) != 0);
            SetGpioDgvRow(dgvGpio.Rows[1], (gInfo.DutDirections & 0x01) != 0, (gInfo.DutInputs & 0x01) != 0, (gInfo.DutOutputs & 0x01) != 0);
            SetGpioDgvRow(dgvGpio.Rows[2], (gInfo.DutDirections & 0x02) != 0, (gInfo.DutInputs & 0x02) != 0, (gInfo.DutOutputs & 0x02) != 0);
            SetGpioDgvRow(dgvGpio.Rows[3], (gInfo.DutDirections & 0x04) != 0, (gInfo.DutInputs & 0x04) != 0, (gInfo.DutOutputs & 0x04) != 0);
            SetGpioDgvRow(dgvGpio.Rows[4], (gInfo.DutDirections & 0x08) != 0, (gInfo.DutInputs & 0x08) != 0, (gInfo.DutOutputs & 0x08) != 0);
            // For example, i = 2 tests mask 0x04 and fills row 7.
            for (int i = 0; i < 8; ++i)
                SetGpioDgvRow(dgvGpio.Rows[i + 5], (gInfo.ExtDirections & (1 << i)) != 0, (gInfo.ExtInputs & (1 << i)) != 0, (gInfo.ExtOutputs & (1<<i))!=0);
        }

        /// <summary>
        /// Columns are 1 input, 2 output, 3 low, 4 high and 5 read-back level. A set direction bit
        /// means input, so both level boxes are cleared; for an output, exactly one of low or high
        /// is checked according to outState.
        /// </summary>
        private void SetGpioDgvRow(DataGridViewRow row, bool dir, bool inState, bool outState)
        {
            row.Cells[1].Value = dir;
            row.Cells[2].Value = !dir;
            row.Cells[3].Value = (!dir) && !outState;
            row.Cells[4].Value = dir ? false : outState;
            if (inState)
            {
                row.Cells[5].Value = "HIGH";
                row.Cells[5].Style.BackColor = Color.Green;
            }
            else
            {
                row.Cells[5].Value = "LOW";
                row.Cells[5].Style.BackColor = Color.Red;
            }
        }

        /// <summary>
        /// Rebuilds the DUT direction byte from column 1 using the same row-to-bit layout as
        /// UpdateGpioDatagrid; for example, rows 0 and 2 checked gives 0x10 | 0x02 = 0x12.
        /// </summary>
        private byte GetDutGpioDirectionsFromDgv()
        {
            byte dirs = 0;
            if ((Boolean)dgvGpio.Rows[0].Cells[1].Value)
                dirs |= 0x10;
            for (int x = 0; x < 4; x++)
            {
                if ((Boolean)dgvGpio.Rows[x + 1].Cells[1].Value)
                    dirs |= (byte)(1 << x);
            }
            return dirs;
        }
        /// <summary>
        /// Row 5 + x holds external bit x, so rows 5 to 12 fill all eight bits.
        /// </summary>
        private byte GetExtGpioDirectionsFromDgv()
        {
            byte dirs = 0;
            for (int x = 0; x < 8; x++)
            {
                if ((Boolean)dgvGpio.Rows[x + 5].Cells[1].Value)
                    dirs |= (byte)(1 << x);
            }
            return dirs;
        }

        /// <summary>
        /// Columns 1 to 4 act like radio buttons within a row. Only a click on a currently
        /// unchecked box does anything, so clicking an option that is already checked leaves the
        /// row unchanged. Header clicks (row -1) return early.
        /// </summary>
        private void dgvGpio_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            int col = e.ColumnIndex;
            int row = e.RowIndex;

            if (col >= 1 && col <= 4)
            {
                if (row == -1)
                {
                    if (col == 5)
                        UpdateGpioDatagrid();
                    return;
                }
                DataGridViewCheckBoxCell btn = (DataGridViewCheckBoxCell)dgv.Rows[row].Cells[col];
                if ((Boolean)btn.Value == false)
                {
                    switch (col)
                    {
                        case 1: // input
                            dgv.Rows[row].Cells[2].Value = false;
                            dgv.Rows[row].Cells[3].Value = false;
                            dgv.Rows[row].Cells[4].Value = false;
                            btn.Value = true;
                            // Rows 0 to 4 belong to the DUT port and rows 5 and up to the external
                            // port, so only the matching direction byte is rebuilt and sent.
                            if (row < 5)
                                board.GPIOSetDUTDirections(GetDutGpioDirectionsFromDgv());
                            else
                                board.GPIOSetExtDirections(GetExtGpioDirectionsFromDgv());
                            break;
                        case 2: // output checkbox
                            dgv.Rows[row].Cells[1].Value = false;
                            btn.Value = true;
                            // Switching to output shows the level held in the cached output byte,
                            // so the row displays what the pin will drive once its direction
                            // changes.
                            if (row == 0)
                            {
                                dgv.Rows[row].Cells[3].Value = (dutGpioOutputs & 0x10) == 0;
                                dgv.Rows[row].Cells[4].Value = (dutGpioOutputs & 0x10) != 0;
                            }
                            else if (row < 5)
                            {
                                dgv.Rows[row].Cells[3].Value = (dutGpioOutputs & (1 << (row - 1))) == 0;
                                dgv.Rows[row].Cells[4].Value = (dutGpioOutputs & (1 << (row - 1))) != 0;
                            }
                            else
                            {
                                dgv.Rows[row].Cells[3].Value = (extGpioOutputs & (1 << (row - 5))) == 0;
                                dgv.Rows[row].Cells[4].Value = (extGpioOutputs & (1 << (row - 5))) != 0;
                            }
                            if (row < 5)
                                board.GPIOSetDUTDirections(GetDutGpioDirectionsFromDgv());
                            else
                                board.GPIOSetExtDirections(GetExtGpioDirectionsFromDgv());
                            break;
                        case 3: // low state
                            // A level can only be chosen while the row is an output; on an input
                            // row the click is ignored.
                            if ((Boolean)dgv.Rows[row].Cells[2].Value)
                            {
                                dgv.Rows[row].Cells[4].Value = false;
                                btn.Value = true;
                                if (row == 0)
                                {
                                    // 0xEF clears bit 4, the DUT bit for row 0.
                                    dutGpioOutputs &= 0xEF;
                                    board.GPIOSetDUTOutputs(dutGpioOutputs);
                                }
                                else if (row < 5)
                                {
                                    // Subtraction binds tighter than the shift, so row 3 clears
                                    // bit 2 (mask 0x04) before the whole byte is resent.
                                    dutGpioOutputs &= (byte)~(1 << row - 1);
                                    board.GPIOSetDUTOutputs(dutGpioOutputs);
                                }
                                else
                                {
                                    extGpioOutputs &= (byte)~(1 << (row - 5));
                                    board.GPIOSetExtOutputs(extGpioOutputs);
                                }
                            }
                            break;
                        case 4: // high state
                            if ((Boolean)dgv.Rows[row].Cells[2].Value)
                            {
                                dgv.Rows[row].Cells[3].Value = false;
                                btn.Value = true;
                                if (row == 0)
                                {
                                    dutGpioOutputs |= 0x10;
                                    board.GPIOSetDUTOutputs(dutGpioOutputs);
                                }
                                else if (row < 5)
                                {
                                    // For example, row 2 sets 0x02; only the edited bit changes in
                                    // the cached byte sent to the board.
                                    dutGpioOutputs |= (byte)(1 << row - 1);
                                    board.GPIOSetDUTOutputs(dutGpioOutputs);
                                }
                                else
                                {
                                    extGpioOutputs |= (byte)(1 << (row - 5));
                                    board.GPIOSetExtOutputs(extGpioOutputs);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Commits a checkbox edit as soon as it becomes dirty, so the cell's Value holds the new
        /// state without waiting for the cell to lose focus.
        /// </summary>
        private void dgvGpio_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.IsCurrentCellDirty)
            {
                dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }



        // Board Defaults controls
        private void EnableDefaultsControls(Boolean enable)
        {
            // When called from another thread, re-posts the same call onto the UI thread via
            // Invoke; only the UI-thread branch touches the controls.
            if (btnBoardConfigRestoreFactoryDefaults.InvokeRequired)
            {
                BooleanDelegate d = new BooleanDelegate(EnableDefaultsControls);
                Invoke(d, new object[] { enable });
            }
            else
            {
                cmbBoardConfigUsbMode.Enabled = enable;
                btnBoardConfigRestoreFactoryDefaults.Enabled = enable;
            }
        }

        private void SetUsbModeComboBox(int index)
        {
            if (cmbBoardConfigUsbMode.InvokeRequired)
            {
                IntegerDelegate d = new IntegerDelegate(SetUsbModeComboBox);
                Invoke(d, new object[] { index });
            }
            else
            {
                // Suppresses cmbBoardConfigUsbMode_SelectedIndexChanged so a programmatic
                // selection neither prompts the user nor saves defaults. Indexes outside 0 to 1
                // fall back to 1.
                disableCallback = true;
                if (index < 0 || index > 1)
                    index = 1;
                cmbBoardConfigUsbMode.SelectedIndex = index;
                disableCallback = false;
            }
        }

        private void cmbBoardConfigUsbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (disableCallback)
                return;
            // The selected index is cast directly to USBMode, so the combo item order must match
            // that enum.
            if (MessageBox.Show("Current settings will be saved as board defaults. Continue?",
                    "Save Defaults", MessageBoxButtons.YesNo) == DialogResult.Yes) 
            {
                if (board.SaveDefaults((AUDINT4Comms.USBMode)cmbBoardConfigUsbMode.SelectedIndex))
                {
                    DisplayStatusStripAlert("USB Mode Updated. Please Reset Board.");
                }
                else
                    DisplayStatusStripAlert("Failed to Update USB Mode");
            }
            else
            {
                // On No, restores the board's current USB mode with the handler suppressed, so the
                // prompt does not reappear.
                disableCallback = true;
                cmbBoardConfigUsbMode.SelectedIndex = (int)board.ActiveBoard.UsbMode;
                disableCallback = false;
            }
        }

        private void btnBoardConfigRestoreFactoryDefaults_Click(object sender, EventArgs e)
        {
            if (board.RestoreFactoryDefaults())
            {
                DisplayStatusStripAlert("Factory Defaults Restored. Please Reset Board.");
            }
            else
                DisplayStatusStripAlert("Failed to Restore Factory Defaults");
        }
        private void EnableDGVChannelMap(Boolean enable)
        {
            if (dgvDaiChannelMap.InvokeRequired)
            {
                BooleanDelegate d = new BooleanDelegate(EnableDGVChannelMap);
                Invoke(d, new object[] { enable });
            }
            else
            {
                dgvDaiChannelMap.Enabled = enable;
            }
        }
    }
}
