/*
 * Sends the GUI's register reads and writes through the comm manager and logs each one; it also
 * shows, hides and enters the hidden test mode. The single-register methods hand any address
 * listed in OTPRemapRegisters to OTPRemapWrite or OTPRemapRead. They pass along a delegate that
 * writes back through Comm_WriteByteAndLog on the DUT space and one that reads through
 * Comm_ReadByte. The list methods split their input into block transfers around those addresses,
 * and the write list can also be cut at BlockEndRegisters. Test mode state is kept per device in
 * DevAddr_to_TestMode and DevAddr_to_TestModeUserActivated, keyed by ActiveCommAddress;
 * CheckForTestEntrySequence and EnterDeviceTestMode set it, and ExitDeviceTestMode clears it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using CommManager;
using LookAndFeel;
using RegisterMapTypes;

namespace EVKitGUILibrary
{
    public partial class EVKitGUI : Form
    {
        #region Construction and Destruction
        #region Comm Methods
        /// <summary>
        /// Writes one register, logs it and returns the comm manager's success flag. If
        /// OTPRemapRegisters contains the address (after a cast to byte), the write goes to
        /// OTPRemapWrite instead; that branch ignores registerSpace and devAddress and logs nothing
        /// here. A devAddress of 0xFF means ActiveCommAddress, so passing 0xFF explicitly also
        /// selects the active device.
        /// </summary>
        bool Comm_WriteByteAndLog(CommManager.RegisterSpace registerSpace, 
                                  int regAddress, 
                                  byte regValue, 
                                  byte devAddress = 0xFF)
        {
            bool success = true;

            if ((OTPRemapRegisters != null) 
             && OTPRemapRegisters.Contains((byte)regAddress))
            {
                // The remap sequence writes through this method again with
                // RegisterSpace.DUT. Recursion ends only if the sequence's own addresses
                // are not in OTPRemapRegisters.
                I2CWriteByteAndLogMethod writeRegMethod = (regAddress1, regValue1, devAddress1) => Comm_WriteByteAndLog(RegisterSpace.DUT, regAddress1, regValue1, devAddress1);
                // Reads inside the remap sequence use Comm_ReadByte, not the logging read method
                // in this file.
                I2CReadByteAndLogMethod readRegMethod = Comm_ReadByte;
                OTPRemapSequenceArgs otpRemapSequenceArgs = new OTPRemapSequenceArgs(writeRegMethod, readRegMethod);

                // The remap result replaces the initial true, so a failed sequence is returned as
                // is.
                success = OTPRemapWrite(this, regAddress, regValue, otpRemapSequenceArgs);
            }
            else
            {
                // The 0xFF default is resolved only on this direct path; on the remap path, the
                // delegates carry their own device address.
                if (devAddress == 0xFF)
                    devAddress = ActiveCommAddress;

                success = commManager.WriteRegister(registerSpace, regAddress, regValue, devAddress);

                // The timestamp line names the register space through getOperationTypeString and
                // the outcome; a failed write still logs the value that was sent.
                logger.LogMessage_TimeStamp("Register written to " + getOperationTypeString(registerSpace) + (success == true ? " ... Successful" : " ... Fail"), Logger.LogAction.bufMsg);
                logger.LogMessage_AddrData(regAddress, regValue); //Device Address will be appended to log by Logger
            }

            return success;
        }

        /// <summary>
        /// Writes a list of address/value pairs and returns true only if every transfer succeeded,
        /// because results are combined with &amp;=. The paths are tried in order. If
        /// OTPRemapRegisters is set, remapped addresses are written one at a time and the rest in
        /// batched runs. Otherwise, if BlockEndRegisters is set, the list is cut at each end
        /// register. Otherwise the list goes out in one WriteRegisters call. The whole list is
        /// logged once at the end, whichever path ran.
        /// </summary>
        bool Comm_WriteBytesAndLog(CommManager.RegisterSpace registerSpace, List<(int RegAddress, byte Value)> regData, byte devAddress = 0xFF)
        {
            if (devAddress == 0xFF)
                devAddress = ActiveCommAddress;

            bool success = true;
            
            if (OTPRemapRegisters != null)
            {
                // lastOpWasBlockWrite is true while blockData holds entries not yet sent, so a
                // remapped address flushes them first and the device gets the writes in list
                // order.
                bool lastOpWasBlockWrite = false;
                List<(int RegAddress, byte Value)> blockData = new List<(int RegAddress, byte Value)>();
                
                foreach (var data in regData)
                {
                    // Example: for addresses 0x10, 0x11, 0x20, 0x21 with only 0x20 remapped, this
                    // gives a block write of 0x10 and 0x11, a single remap write of 0x20, then a
                    // final block write of 0x21.
                    if (OTPRemapRegisters.Contains((short)data.RegAddress))
                    {
                        if (lastOpWasBlockWrite == true)
                        {
                            success &= commManager.WriteRegisters(registerSpace, blockData, devAddress); //Write the remaining data that was buffered

                            blockData.Clear();
                        }
                        // No devAddress is passed, so the 0xFF default applies inside
                        // Comm_WriteByteAndLog.
                        success &= Comm_WriteByteAndLog(registerSpace, data.RegAddress, data.Value);
                        lastOpWasBlockWrite = false;
                    }
                    else
                    {
                        blockData.Add(data);
                        lastOpWasBlockWrite = true;
                    }
                }

                // Sends the run left after the last remapped address, or the whole list when no
                // address was remapped.
                if (blockData.Count > 0)
                    success &= commManager.WriteRegisters(registerSpace, blockData, devAddress);
            }
            else if ((BlockEndRegisters != null) 
             && (BlockEndRegisters.Count > 0)) //Block Write and respect Block protections feature is requested
            {
                // blockStartIdx is the index in regData where the next block begins, and
                // remainingDataSize counts the entries not yet written.
                List<(int RegAddress, byte Value)> tempBlockData = new List<(int RegAddress, byte Value)>();
                int blockStartIdx = 0;
                int blockEndIdx = 0;
                int remainingDataSize = regData.Count;

                // The sorted copy leaves the shared BlockEndRegisters unchanged while the blocks
                // are walked in ascending address order. Cutting blocks by index relies on regData
                // also being in ascending address order.
                List<int> BlockEndRegistersLocal = new List<int>();
                BlockEndRegistersLocal.AddRange(BlockEndRegisters);
                BlockEndRegistersLocal.Sort();

                // Adding the last data address as a final end register makes sure the entries
                // above the highest block end are still written.
                if (BlockEndRegistersLocal.Last() < regData[regData.Count - 1].RegAddress) //last entry wasn't added
                {
                    BlockEndRegistersLocal.Add(regData[regData.Count - 1].RegAddress);
                }

                foreach (var BlockEndAddress in BlockEndRegistersLocal)
                {
                    // Once every entry has been written, the remaining end registers are skipped.
                    if (remainingDataSize > 0)
                    {
                        // Example: for data at 0x00 to 0x05 with end registers 0x02 and 0x08, 0x02
                        // is found at index 2, which gives block 0..2. 0x08 is missing, so
                        // FindLastIndex picks index 5, which gives block 3..5. Since 0x08 is not
                        // below 0x05, nothing is appended.
                        blockEndIdx = regData.FindIndex(a => a.RegAddress == BlockEndAddress);
                        if (blockEndIdx == -1) //BlockEndAddress not found, in which we end at the last entry below it
                            blockEndIdx = regData.FindLastIndex(a => a.RegAddress < BlockEndAddress);
                        // This happens when an end register falls inside a block already written,
                        // or below all the data, where FindLastIndex returns -1.
                        if (blockEndIdx < blockStartIdx) //no data in this block
                            continue;

                        // blockEndIdx - blockStartIdx + 1 is the count of entries. An end register
                        // that is missing from the data ends the block at the last entry below it.
                        tempBlockData = regData.GetRange(blockStartIdx, blockEndIdx - blockStartIdx + 1); //+1 to include BlockEndRegister in range since GetRange is exclusive for End
                        success &= commManager.WriteRegisters(registerSpace, tempBlockData, devAddress);

                        remainingDataSize -= (blockEndIdx - blockStartIdx + 1);
                        tempBlockData.Clear();
                        // The next block starts right after this block's end entry.
                        blockStartIdx = blockEndIdx + 1;
                    }
                }
            }
            else //Block Write with no register Block protection
            {
                // With neither remap nor block limits set, the list is sent unchanged in one call.
                success = commManager.WriteRegisters(registerSpace, regData, devAddress);
            }

            // One summary line covers all the transfers, and the full requested list is logged
            // even when part of it failed.
            logger.LogMessage_TimeStamp("Registers written to " + getOperationTypeString(registerSpace) + (success == true ? " ... Successful" : " ... Fail"), Logger.LogAction.bufMsg);
            logger.LogMessage_WriteData_List(regData);

            return success;
        }

        /// <summary>
        /// Reads one register, the twin of Comm_WriteByteAndLog. Addresses listed in
        /// OTPRemapRegisters go through OTPRemapRead instead of a direct read, and that path logs
        /// nothing at this level.
        /// </summary>
        bool Comm_ReadByteAndLog(CommManager.RegisterSpace registerSpace,
                                 int regAddress,
                                 out byte regValue,
                                 byte devAddress = 0xFF)
        {
            bool success;

            if ((OTPRemapRegisters != null)
             && OTPRemapRegisters.Contains((byte)regAddress))
            {
                // The remap read gets a write delegate as well as a read delegate, built the same
                // way as in Comm_WriteByteAndLog.
                I2CWriteByteAndLogMethod writeRegMethod = (regAddress1, regValue1, devAddress1) => Comm_WriteByteAndLog(RegisterSpace.DUT, regAddress1, regValue1, devAddress1);
                I2CReadByteAndLogMethod readRegMethod = Comm_ReadByte;
                OTPRemapSequenceArgs otpRemapSequenceArgs = new OTPRemapSequenceArgs(writeRegMethod, readRegMethod);

                success = OTPRemapRead(this, regAddress, out regValue, otpRemapSequenceArgs);
            }
            else
            {
                if (devAddress == 0xFF)
                    devAddress = ActiveCommAddress;

                success = commManager.ReadRegister(registerSpace, regAddress, out regValue, devAddress);

                logger.LogMessage_TimeStamp("Register read from " + getOperationTypeString(registerSpace) + (success == true ? " ... Successful" : " ... Fail"), Logger.LogAction.bufMsg);
                // regValue is logged even on failure, holding whatever ReadRegister put in the out
                // parameter.
                logger.LogMessage_AddrData(regAddress, regValue);
            }

            return success;
        }

        /// <summary>
        /// Reads a list of registers, the twin of Comm_WriteBytesAndLog. Remapped addresses are
        /// read one at a time and the rest in block reads, in the caller's order; the values come
        /// back in that order.
        /// </summary>
        bool Comm_ReadBytesAndLog(CommManager.RegisterSpace registerSpace, List<int> regAddresses, out List<(int RegAddress, byte Value)> regData, byte devAddress = 0xFF)
        {
            if (devAddress == 0xFF)
                devAddress = ActiveCommAddress;

            bool success = true;
            // regData is created before any branch, so the out parameter is always assigned; block
            // results are appended in the order the reads run.
            regData = new List<(int RegAddress, byte Value)>();

            if (OTPRemapRegisters != null)
            {
                List<int> blockAddresses = new List<int>();
                foreach (var regAddress in regAddresses)
                {
                    if (OTPRemapRegisters.Contains((short)regAddress))
                    {
                        // Reads the buffered addresses first, so the device sees the reads in the
                        // caller's order.
                        if (blockAddresses.Count > 0)
                        {
                            success &= commManager.ReadRegisters(registerSpace, blockAddresses, out List<(int, byte)> blockData, devAddress);
                            regData.AddRange(blockData);
                            blockAddresses.Clear();
                        }
                        // No devAddress is passed, so this single read resolves the 0xFF default
                        // inside Comm_ReadByteAndLog.
                        success &= Comm_ReadByteAndLog(registerSpace, regAddress, out byte value);
                        regData.Add((regAddress, value));
                    }
                    else
                    {
                        blockAddresses.Add(regAddress);
                    }
                }

                if (blockAddresses.Count > 0)
                {
                    success &= commManager.ReadRegisters(registerSpace, blockAddresses, out List<(int, byte)> blockData, devAddress);
                    regData.AddRange(blockData);
                }
            }
            else
            {
                // Without remap registers, one ReadRegisters call covers every address;
                // BlockEndRegisters plays no part in reads.
                success = commManager.ReadRegisters(registerSpace, regAddresses, out List<(int, byte)> data, devAddress);
                regData.AddRange(data);
            }

            logger.LogMessage_TimeStamp("Registers read from " + getOperationTypeString(registerSpace) + (success == true ? " ... Successful" : " ... Fail"), Logger.LogAction.bufMsg);
            // The values logged are the ones gathered in regData, in the caller's address order.
            logger.LogMessage_ReadData_List(regData);

            return success;
        }

        /// <summary>
        /// Gives the name used in log lines: the application's product name for the DUT and fixed
        /// labels for AUDINT and SoundWire Master. Any other space throws ArgumentException, which
        /// reaches the logging methods' callers after the transfer has already run.
        /// </summary>
        string getOperationTypeString(CommManager.RegisterSpace registerSpace)
        {
            switch (registerSpace)
            {
                case CommManager.RegisterSpace.DUT:
                    return Application.ProductName;
                case CommManager.RegisterSpace.AUDINT:
                    return "AUDINT";
                case CommManager.RegisterSpace.SWMaster:
                    return "SoundWire Master";
                default:
                    throw new ArgumentException($"{registerSpace} is not handled.");
            }
        }
        #endregion
        #region Test Entry & Exit
        /// <summary>
        /// Ctrl+T opens the PasswordTestRegisters dialog modally. The key is still passed to the
        /// base class afterwards.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.T))
            {
                PasswordTestRegisters passwordTestRegisters = new PasswordTestRegisters(this);
                passwordTestRegisters.ShowDialog(this);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Shows the test-mode tabs, menu items and status controls, and sets GUITestMode along
        /// with the TestMode flag of each child form. It returns at once if GUITestMode is already
        /// set, so the tab pages are not made visible twice.
        /// </summary>
        public void ShowGUITestMode()
        {
            if (GUITestMode)
                return;

            foreach (TabPage tabPage in testModeTabPages)
            {
                MakeTabPageVisible(tabPage);
            }

            saveCtrlAndTest.Visible = true;
            exportRegMapFileToolStripMenuItem.Visible = true;
            changeRegMapFileToolStripMenuItem.Visible = true;
            exportToolStripMenuItem.Visible = true;
            exportRevisionHistoryFileToolStripMenuItem.Visible = true;

            GUITestMode = true;
            if (blockDiagramForm != null)
                blockDiagramForm.TestMode = true;

            if (registerMapForms != null)
                registerMapForms.ForEach(x => x.TestMode = true);

            ADIButtonEnterTestMode.Visible = true;
            ADIButtonExitTestMode.Visible = true;
            this.labelDevTestModeStatus.Visible = true;
            ADIButtonHideTest.Visible = true;
            readDevIDToolStripMenuItem.Visible = true;
            internalLinksToolStripMenuItem.Visible = true;
            pictureBoxDevTestModeState.Visible = true;
            // In demo mode, the read-all and write-all controls are enabled only while test mode
            // is shown.
            if (demoMode)
            {
                this.buttonReadAll.Enabled = true;
                this.buttonWriteAll.Enabled = true;
                this.readAllToolStripMenuItem.Enabled = true;
                this.writeAllToolStripMenuItem.Enabled = true;
            }

            if (ReleaseNotesInternalFileName != null) //only get internal release notes when in test mode
                releaseNotesToolStripMenuItem.Visible = true;

            // DoEvents lets the form repaint with the new controls before the 250 ms pause, which
            // blocks the UI thread.
            Application.DoEvents();
            Thread.Sleep(250);
        }

        /// <summary>
        /// Undoes ShowGUITestMode by removing the test tabs from the main tab control and hiding
        /// the same controls. There is no early return, so it runs even when test mode is not
        /// shown.
        /// </summary>
        private void HideGUITestMode()
        {
            foreach (TabPage tabPage in testModeTabPages)
            {
                ADITabControlMain.Controls.Remove(tabPage);
            }
            saveCtrlAndTest.Visible = false;
            exportRegMapFileToolStripMenuItem.Visible = false;
            changeRegMapFileToolStripMenuItem.Visible = false;
            exportToolStripMenuItem.Visible = false;
            exportRevisionHistoryFileToolStripMenuItem.Visible = false;

            GUITestMode = false;
            if (blockDiagramForm != null)
                blockDiagramForm.TestMode = false;

            if (registerMapForms != null)
                registerMapForms.ForEach(x => x.TestMode = false);
            
            // The release notes item is hidden only when there is no ReleaseNotesFileName, so
            // public notes stay reachable outside test mode.
            if (ReleaseNotesFileName == null)
                releaseNotesToolStripMenuItem.Visible = false; //only get internal release notes when in test mode
            
            if (demoMode)
            {
                this.buttonReadAll.Enabled = false;
                this.buttonWriteAll.Enabled = false;
                this.readAllToolStripMenuItem.Enabled = false;
                this.writeAllToolStripMenuItem.Enabled = false;
            }

            ADIButtonEnterTestMode.Visible = false;
            ADIButtonExitTestMode.Visible = false;
            this.labelDevTestModeStatus.Visible = false;
            ADIButtonHideTest.Visible = false;
            // The device ID menu item is hidden only when DevIDsAreExcluded; otherwise it stays
            // visible outside test mode.
            if(DevIDsAreExcluded)
                readDevIDToolStripMenuItem.Visible = false;
            internalLinksToolStripMenuItem.Visible = false;
            pictureBoxDevTestModeState.Visible = false;

            Application.DoEvents();
            Thread.Sleep(250);
        }

        /// <summary>
        /// Watches the user's writes for the two TestModeCode values at TestModeRegister, in order.
        /// Any other address or value clears the list, so the first code must come directly before
        /// the second. For example, writing TestModeCode[0] and then TestModeCode[1] to
        /// TestModeRegister unlocks test mode, while a write to any other address in between resets
        /// the sequence.
        /// </summary>
        private void CheckForTestEntrySequence(int address, int value)
        {
            if (address == TestModeRegister)
            {
                if (value == TestModeCode[0])
                {
                    userTwoByteInputSequence_List.Add(value);
                }
                else if (value == TestModeCode[1])
                {
                    if (userTwoByteInputSequence_List.Contains(TestModeCode[0]))
                    {
                        userTwoByteInputSequence_List.Add(value);

                        DevAddr_to_TestModeUserActivated[ActiveCommAddress] = true; //This code is only reached if user unlocks hidden tab
                        DevAddr_to_TestMode[ActiveCommAddress] = true; //Since the user hacked this by typing the secret seq, the device should also be placed in test mode

                        // The status message shows the active device address as two hex digits,
                        // for example 0x3A.
                        WriteToStatusStrip($"Test Mode Activated (Device: 0x{ActiveCommAddress.ToString("X2")})", StatusStripMessageType.Alert);

                        pictureBoxDevTestModeState.Image = Properties.Resources.YellowStatus_15px;
                    }
                    else
                        userTwoByteInputSequence_List.Clear();
                }
                else
                    userTwoByteInputSequence_List.Clear();
            }
            else
                userTwoByteInputSequence_List.Clear();
        }
        /// <summary>
        /// Puts the active device into test mode and returns its per-device flag. A custom
        /// sequence, when set, gets the AUDINT3 handle, a DUT write delegate and the logger. In
        /// demo mode both flags are forced to false. Otherwise each TestModeCode value is written
        /// in order to RevIDAddress.
        /// </summary>
        bool EnterDeviceTestMode()
        {
            if (CustomEnterTestModeSequence != null)
            {
                I2CWriteByteAndLogMethod writeRegMethod = (regAddress, regValue, devAddress) => Comm_WriteByteAndLog(RegisterSpace.DUT, regAddress, regValue, devAddress);
                CustomEnterTestModeSequence?.Invoke(this, new CustomTestModeSequenceArgs(commManager.AUDINT3, 
                                                                                         writeRegMethod, 
                                                                                         logger.LogMessage));
                DevAddr_to_TestMode[ActiveCommAddress] = true;
            }
            else if(demoMode)
            {
                DevAddr_to_TestMode[ActiveCommAddress] = false; //Even if user logged into test mode page, they can't place demo modules into test mode
                DevAddr_to_TestModeUserActivated[ActiveCommAddress] = false;
            }
            else
            {
                foreach (int code in TestModeCode)
                {
                    Comm_WriteByteAndLog(RegisterSpace.DUT, RevIDAddress, (byte)code);
                }
                // The flag is set whatever the writes returned, since their results are not
                // checked.
                DevAddr_to_TestMode[ActiveCommAddress] = true;
            }

            return DevAddr_to_TestMode[ActiveCommAddress];
        }

        /// <summary>
        /// Clears both flags before any exit sequence runs, so they read false even if the sequence
        /// fails. Without a custom sequence and outside demo mode, it finishes by reading the RevID
        /// of the active device.
        /// </summary>
        private void ExitDeviceTestMode()
        {
            DevAddr_to_TestModeUserActivated[ActiveCommAddress] = false;
            DevAddr_to_TestMode[ActiveCommAddress] = false;

            if (CustomExitTestModeSequence != null)
            {
                I2CWriteByteAndLogMethod writeRegMethod = (regAddress, regValue, devAddress) => Comm_WriteByteAndLog(RegisterSpace.DUT, regAddress, regValue, devAddress);
                CustomExitTestModeSequence?.Invoke(this, new CustomTestModeSequenceArgs(commManager.AUDINT3, 
                                                                                         writeRegMethod, 
                                                                                         logger.LogMessage));
            }
            else if (!demoMode) // demo modules were never placed into test mode, and there is no device to read
            {
                ReadRevID(ActiveCommAddress);
            }
        }
        #endregion
        #region Developer Mode
        /// <summary>
        /// Shows the developer tools menu, then yields and pauses the same way as ShowGUITestMode.
        /// </summary>
        public void ShowDevMode()
        {
            toolsDevToolStripMenuItem.Visible = true;

            Application.DoEvents();
            Thread.Sleep(250);
        }
        #endregion
        #region Misc/Unorganized, needs refactoring
        /// <summary>
        /// Reads a register 
        /// </summary>
        private void RALDARENButtonRead_Click(object sender, EventArgs e)
        {
            // Any exception is swallowed, and the value read is discarded, so the result appears
            // only in the log.
            try
            {
                string regAddrString = textBoxRegAddr.Text.ToString();

                int regAddr;
                // An invalid entry resets the box to the 0x prefix and reads nothing.
                if (ValidateHexEntry(ref regAddrString, true))
                    regAddr = Convert.ToInt32(regAddrString.ToString(), 16);
                else
                {
                    textBoxRegAddr.Text = "0x";
                    return;
                }

                Comm_ReadByteAndLog(RegisterSpace.DUT, regAddr, out _);
            }
            catch { }
        }

        private void textBoxRegAddr_Enter(object sender, EventArgs e)
        {
            TextBoxSelectOnEnter(sender);
        }
        #endregion

        private void RALDARENButtonClearCommLog_Click(object sender, EventArgs e)
        {
            richTextBoxLog.Clear();
        }

        /// <summary>
        /// Disposes the designer components only on explicit disposal, then lets the base Form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
