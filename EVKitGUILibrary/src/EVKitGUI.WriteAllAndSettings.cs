/*
 * Implements the Write All button, the reset and device test-mode buttons, the temperature
 * readout, and saving and loading register configuration files. Write All and the file load follow
 * the same write path. AddWriteConditions splits the addresses into groups, each group's condition
 * bytes are written before its batch, and the extra list it returns is written after all groups.
 * Saving fills a ConfigData, either by reading every device on the bus through AddReadConditions
 * or, for a single device, from the cached DUT map. Loading parses a stream with ConfigTranslator
 * and then applies the AUDINT, SWMaster and DUT registers in that order. These paths share
 * RegMaps, DUTRegMap, ActiveCommAddress, GUITestMode and the per-address test-mode dictionaries,
 * and the multi-device save switches ActiveCommAddress temporarily.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using CommManager;

using LookAndFeel;

using RegisterMapTypes;

namespace EVKitGUILibrary
{
    public partial class EVKitGUI : Form
    {
        #region EVENT HANDLERS

        #region GUI HANDLERS

        //  This function writes all writable registers from low address to high address.
        private void buttonWriteAll_Click(object sender, EventArgs e)
        {
            // The section progress bar moves to 30% here and to 60% after filtering, then returns
            // to its minimum at the end. These values only show progress and carry no meaning.
            ToolStripProgressBar TSPB = ADIStatusStrip1.SectionProgressBar;

            TSPB.Value = (int)(TSPB.Maximum * 0.3);

            #region Variables

            // Despite its name, this flag starts true and is ANDed with each batch-write result.
            // It ends true only when no batch write reported failure, which selects the
            // "Successful" message.
            bool fails;

            fails = true;

            #endregion

            // Register spaces are written in list order: AUDINT, then SWMaster, then DUT. A space
            // with no loaded map in RegMaps is skipped without error.
            List<RegisterSpace> workspace_addresses = new List<RegisterSpace>
            {
                RegisterSpace.AUDINT,
                RegisterSpace.SWMaster,
                RegisterSpace.DUT
            };

            // The filtered address list is rebuilt for each space from that space's own map.
            foreach (RegisterSpace registerSpace in workspace_addresses)
            {
                if (RegMaps.ContainsKey(registerSpace))
                {
                    // Create a list of register addresses and data that are going to be written
                    IEnumerable<(int, byte)> WritableToEnumBtw = RegMaps[registerSpace].Registers.Select(x => (x.Key, x.Value.Value));

                    // Registers flagged to skip in batch writes are removed in every space and
                    // mode, before the test-mode filtering below.
                    WritableToEnumBtw = WritableToEnumBtw.Where(x => !RegMaps[registerSpace].RegistersToSkipInBatchWrite.Contains(x.Item1));

                    // Test and excluded registers are written only when both the GUI and the
                    // active device are in test mode. If either is off, those addresses are
                    // filtered out. An address with no DevAddr_to_TestMode entry counts as a
                    // device not in test mode.
                    if (GUITestMode == false || DevAddr_to_TestMode.TryGetValue(ActiveCommAddress, out bool devTestMode) == false || devTestMode == false)
                    {
                        // The test addresses are removed first, then the excluded ones. The Where
                        // calls are lazy, so no filtering runs until AddWriteConditions enumerates
                        // the sequence.
                        WritableToEnumBtw = WritableToEnumBtw.Where(x => !RegMaps[registerSpace].TestRegisterAddresses.Contains(x.Item1));
                        WritableToEnumBtw = WritableToEnumBtw.Where(x => !RegMaps[registerSpace].ExcludedRegisters.Contains(x.Item1));
                    }

                    // The progress value is set once per space. With several spaces loaded it
                    // stays at 60% until the end.
                    TSPB.Value = (int)(TSPB.Maximum * 0.6);

                    //if Page 0 (Control Registers), filter out non-writable Dev/RevID and I2C factory-programmable and reserved register values from this batch write command
                    if (registerSpace == RegisterSpace.DUT)
                    {
                        // DevIDAddresses is only searched when it has entries. An empty list would
                        // remove nothing either way.
                        if (DevIDAddresses.Count() > 0)
                        { WritableToEnumBtw = WritableToEnumBtw.Where(x => !DevIDAddresses.Contains(x.Item1)); }  // Strip out all Dev ID Registers

                        // The revision register is removed by its single address. The device ID
                        // registers use a list because there can be several.
                        WritableToEnumBtw = WritableToEnumBtw.Where(x => !(x.Item1 == RevIDAddress)); // Strip out Revision ID Register

                        // Registers in OTPRegisters are never part of a DUT batch write, whatever
                        // the test mode.
                        WritableToEnumBtw = WritableToEnumBtw = WritableToEnumBtw.Where(x => !OTPRegisters.Contains(x.Item1));
                    }

                    // Query the register map for the write conditions.
                    List<RegistersWithConditions> workspaceQueue = AddWriteConditions(registerSpace, WritableToEnumBtw, out List<(int, byte)> MCConfigRegs);

                    // The message is written once for each space that has a map, just before that
                    // space's writes begin.
                    WriteToStatusStrip("Write All Started", StatusStripMessageType.Alert);

                    // Each group is written in this order: its condition bytes one at a time, a
                    // refresh of the enable state, and then its registers in one batch. This way
                    // the batch lands after the conditions it depends on have taken effect.
                    foreach (RegistersWithConditions item in workspaceQueue)
                    {
                        foreach ((int addr, byte data) RegWithCondition in item.Conditions)
                        {
                            // Condition bytes are mirrored into the map right after the bus write,
                            // so the map matches what was last sent. Their success is not added to
                            // the overall result.
                            Comm_WriteByteAndLog(registerSpace, RegWithCondition.addr, RegWithCondition.data, devAddress: 255);
                            RegMaps[registerSpace].SetRegister(RegWithCondition.addr, RegWithCondition.data);
                        }
                        
                        // Refreshing here lets the enable-state indicators show the condition
                        // values before the batch follows.
                        UpdateGUIENState();

                        // Only the batch values are left out of the map update, because they were
                        // taken from the map's own values and already match it.
                        fails &= Comm_WriteBytesAndLog(registerSpace, item.Registers.Select(x => new ValueTuple<int, byte>(x.Item1, x.Item2)).ToList(), devAddress: 255);
                    }

                    // This list comes back from AddWriteConditions and is written only after every
                    // group. loadRegisters handles the same output the same way, naming it
                    // conditionRestores.
                    foreach ((int addr, byte data) RegWithCondition in MCConfigRegs)
                    {
                        Comm_WriteByteAndLog(registerSpace, RegWithCondition.addr, RegWithCondition.data, devAddress: 255);
                        RegMaps[registerSpace].SetRegister(RegWithCondition.addr, RegWithCondition.data);
                    }
                }
            }

            // True means every batch write in every loaded space reported success. If no space had
            // a map, no writes happen and the message still reports success.
            if (fails)
            {
                WriteToStatusStrip("Write All Successful", StatusStripMessageType.Alert);
            }
            else
            {
                WriteToStatusStrip("Write All Fail", StatusStripMessageType.Alert);
            }

            // The bar returns to its minimum on both the success and the failure path.
            TSPB.Value = TSPB.Minimum;
            return;
        }

        #region RALDAREN BUTTON CONTROLS

        /// <summary>
        /// This method resets the register map and writes "1" to the soft reset bit.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ADIButtonReset_Click(object sender, EventArgs e)
        {
            // Resetting the device leaves test mode, so the grey icon and both per-address flags
            // are cleared for the active address. The indexer adds an entry if the address has
            // none.
            pictureBoxDevTestModeState.Image = EVKitGUILibrary.Properties.Resources.GreyStatus_15px;
            DevAddr_to_TestModeUserActivated[ActiveCommAddress] = false;
            DevAddr_to_TestMode[ActiveCommAddress] = false;

            // In demo mode there is no bus traffic. Every DUT register is set to 0x00 in the cache
            // and the views are redrawn, and the handler returns before UpdateGUIENState.
            if (demoMode)
            {
                foreach (int addr in DUTRegMap.AllRegisterAddresses)
                {
                    DUTRegMap.SetRegister(addr, 0x00);
                }

                blockDiagramForm?.UpdateAllBitFields();

                registerMapForms?.ForEach(x => x.UpdateRegisterValues());
                return;
            }
            else
            { 
                // The bit field is looked up only to find its register address. SetBitField
                // updates the cached value first, so RSTReg.Value below already carries the reset
                // bit set to 1.
                DUTRegMap.BitFields.TryGetValue(RSTBitName, out IBitField RSTBitField);

                DUTRegMap.SetBitField(RSTBitName, 1);

                IRegister RSTReg = DUTRegMap.Registers[((BitField)RSTBitField).RegisterAddress];

                // Only register-map views for DUT are refreshed, and only for the reset
                // register's address.
                registerMapForms?.Where(x => x.RegisterSpace == RegisterSpace.DUT).ToList().ForEach(x => x.UpdateRegisterValue(RSTReg.Address));

                // Only the register holding the reset bit goes on the bus. The other cached DUT
                // values are left untouched by this handler.
                Comm_WriteByteAndLog(RegisterSpace.DUT, RSTReg.Address, RSTReg.Value, 255);
            }

            // Reached only on the non-demo path, after the reset byte has been sent.
            UpdateGUIENState();
            

            return;
        }
        
        private void RALDARENRadioButtonAudioMode_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes manufacturing codes to enter test mode
        /// </summary>
        private void RALDARENButtonEnterTestMode_Click(object sender, EventArgs e)
        {
            // The user-activated flags change only when EnterDeviceTestMode returns true.
            if (EnterDeviceTestMode())
            {
                // When the group address is active, every address already in the dictionary is
                // flagged, because one write reaches every device. Otherwise only the active
                // address is flagged.
                if(ActiveCommAddress == GroupCommAddress)
                {
                    // A copy is enumerated, since setting a value through the indexer ends an
                    // enumeration of the dictionary itself.
                    foreach(KeyValuePair<int, bool> kvp in DevAddr_to_TestModeUserActivated.ToList())
                    {
                        DevAddr_to_TestModeUserActivated[kvp.Key] = true;
                    }
                }
                else 
                { 
                    DevAddr_to_TestModeUserActivated[ActiveCommAddress] = true;
                }
            }
            // "X2" formats the address as two uppercase hex digits, for example 0x4A becomes "4A".
            WriteToStatusStrip(String.Format("Test Mode Activated (Device: 0x{0})", ActiveCommAddress.ToString("X2")), StatusStripMessageType.Alert);
            pictureBoxDevTestModeState.Image = EVKitGUILibrary.Properties.Resources.YellowStatus_15px;

            // DoEvents lets the status strip and the icon repaint before the handler returns.
            Application.DoEvents();
        }

        /// <summary>
        /// Clears manufacturing codes and leaves test mode
        /// </summary>
        private void RALDARENButtonExitTestMode_Click(object sender, EventArgs e)
        {
            // DevAddr_to_TestModeUserActivated is not changed by this handler.
            ExitDeviceTestMode();

            WriteToStatusStrip(String.Format("Test Mode Deactivated (Device: 0x{0})", ActiveCommAddress.ToString("X2")), StatusStripMessageType.Alert);
            pictureBoxDevTestModeState.Image = EVKitGUILibrary.Properties.Resources.GreyStatus_15px;
            Application.DoEvents();
        }

        /// <summary>
        /// Hides the test mode group box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RALDARENButtonHideTest_Click(object sender, EventArgs e)
        {
            // Only the GUI test-mode controls are hidden. No bus access happens in this handler.
            HideGUITestMode();
        }
        #endregion
        /// <summary>
        /// Two bytes are combined into degrees Celsius. The first is read as a signed whole part
        /// and the second as a fraction in 1/256 steps.
        /// </summary>
        private void buttonReadTemp_Click(object sender, EventArgs e)
        {
            // Two bytes are read from DUT addresses 0x00 and 0x01, with 0x90 passed as the log
            // argument. The result is not checked, so a failed read that returns fewer than two
            // entries makes the indexing below throw.
            Comm_ReadBytesAndLog(RegisterSpace.DUT, new List<int> { 0x00, 0x01 }, out List<(int addr, byte data)> temperature, 0x90);
            float temp_float;

            // The sbyte cast sign-extends the whole part, so a byte of 0xFF becomes -1 rather than
            // 255.
            temp_float = (sbyte)temperature[0].data;
            // The fraction is always added. For example, 0x19 and 0x80 give 25 + 128/256 = 25.5,
            // and 0xFF and 0x40 give -1 + 64/256 = -0.75.
            temp_float += temperature[1].data / (256F);
            // float.ToString uses the current culture, so the decimal separator follows the system
            // settings.
            textBoxTemp.Text = temp_float.ToString() + "°C";
        }
        #endregion

        #region INTERFACE HANDLERS
        /// <summary>
        /// Opens a 'Save As' dialog and allows user to save all or just control register values to disc.
        /// </summary>
        private void saveSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripProgressBar TSPB = ADIStatusStrip1.SectionProgressBar;

            WriteToStatusStrip("File Save In Progress", StatusStripMessageType.Alert);

            // This is logged before the dialog opens, so a cancelled save still leaves this entry.
            logger.LogMessage_TimeStamp("Save Register Settings", Logger.LogAction.logMsg);

            Cursor.Current = Cursors.WaitCursor;

            SaveFileDialog saveConf = new SaveFileDialog();
            // The extension is the product name with "MAX" removed. For example, a product name
            // "MAX12" gives "12", and the control-and-test variant appends "t" to give "12t".
            saveConf.DefaultExt = Application.ProductName.ToString().Replace("MAX", "");
            // The sender decides the file kind. Only the saveCtrlAndTest menu item includes test
            // registers, here and again when the data is gathered below.
            if (sender == saveCtrlAndTest)
            {
                saveConf.DefaultExt += "t";
                saveConf.Title = "Save Configuration File - Control & Test Registers";
            }
            else
            {
                saveConf.Title = "Save Configuration File - Control Registers";
            }
            saveConf.AddExtension = true;
            // The filter string has the form "description|pattern", giving a single entry that
            // matches the chosen extension.
            saveConf.Filter = Application.ProductName.ToString() + " configuration files (*." + saveConf.DefaultExt + ")" + "|*." + saveConf.DefaultExt;
            saveConf.FilterIndex = 1;

            if (saveConf.ShowDialog() == DialogResult.OK)
            {
                // This flag is the inverse of gatherSaveData's result: true means at least one bus
                // read failed.
                bool testValue = false;

                ConfigData configData;

                if (sender == saveCtrlAndTest)
                {
                    // gatherSaveData may read from the devices and change ActiveCommAddress on the
                    // way. It restores the address before returning.
                    testValue |= !gatherSaveData(out configData, true);
                }
                else
                {
                    testValue |= !gatherSaveData(out configData, false);
                }

                TSPB.Value = (int)(TSPB.Maximum * 0.5);

                bool output;
                // File.Create replaces any existing file. The using block closes the stream before
                // the status is reported. The file is written even when some reads failed, with
                // whatever values were gathered.
                using (FileStream fs = ((FileStream)File.Create(saveConf.FileName))) { output = ConfigTranslator.WriteConfigFile(fs, configData); };

                TSPB.Value = TSPB.Maximum;

                // A false result from WriteConfigFile returns before the progress bar is reset.
                if (!output)
                {
                    WriteToStatusStrip("Error Saving File", StatusStripMessageType.Alert);
                    logger.LogMessage_TimeStamp("File Save Error", Logger.LogAction.logMsg);
                    return;
                }
                else
                {
                    // The save itself succeeded here. Read errors are reported through the
                    // buffered log rather than the main log.
                    if (testValue)
                    {
                        WriteToStatusStrip( string.Format("File Save Complete - Error, See Log"), StatusStripMessageType.Alert);

                        logger.LogMessage_TimeStamp(string.Format("File Load Complete - Communication Bus Error" + Environment.NewLine), Logger.LogAction.bufMsg);
                        logger.LogMessage("\tOne or more errors reported on the device communication bus\r\n", Logger.LogAction.bufMsg);
                        logger.LogMessage(Environment.NewLine, Logger.LogAction.logMsg);
                    }
                    else
                    {
                        WriteToStatusStrip("File Save Complete", StatusStripMessageType.Alert);
                        logger.LogMessage_TimeStamp("Save Register Settings Complete", Logger.LogAction.logMsg);
                    }
                }
            }
            else
            {
                // Cancelling returns before the progress bar reset at the end.
                WriteToStatusStrip("File Save Canceled", StatusStripMessageType.Alert);
                logger.LogMessage_TimeStamp("File Save Canceled - File Save Canceled By User", Logger.LogAction.logMsg);
                return;
            }


            TSPB.Value = TSPB.Minimum;
            return;
        }

        /// <summary>
        /// Fills configData with the AUDINT and SWMaster maps, then one entry per device for DUT.
        /// Returns false if any bus read failed. Returns true at once when there is no DUT map,
        /// so no device entries are added in that case.
        /// </summary>
        private bool gatherSaveData(out ConfigData configData, bool includeTestRegisters = false)
        {
            // exeVer is handed to the ConfigData constructor before any registers are added.
            configData = new ConfigData(exeVer);

            #region Form Variables

            bool testValue;

            #endregion

            #region Exctract Non-AlignPage registers into configData

            // AUDINT and SWMaster values are taken from the cached maps without any bus reads.
            if (RegMaps.ContainsKey(RegisterSpace.AUDINT))
            {
                configData.AddAUDINTRegisters(RegMaps[RegisterSpace.AUDINT].Registers.Select(x => new ValueTuple<int, byte>(x.Key, x.Value.Value)).ToList());
            }
            if (RegMaps.ContainsKey(RegisterSpace.SWMaster))
            {
                configData.AddSWMstRegisters(RegMaps[RegisterSpace.SWMaster].Registers.Select(x => new ValueTuple<int, byte>(x.Key, x.Value.Value)).ToList());
            }


            #region Device loop

            // With no DUT map, only the AUDINT and SWMaster entries are saved and no read can
            // fail.
            if (!RegMaps.ContainsKey(RegisterSpace.DUT))
            {
                return true;
            }

            IEnumerable<byte> instancesToCheck;

            // With no address-to-revision entries, only the displayed revision is prepared.
            // Otherwise each distinct revision is prepared once, for example devices at revisions
            // 0x10, 0x10 and 0x11 give the set {0x10, 0x11}.
            if (dict_I2C_ADDR_TO_REVID.Values.Count == 0)
            {
                instancesToCheck = new List<byte> { displayedREVID };
            }
            else
            {
                instancesToCheck = dict_I2C_ADDR_TO_REVID.Values.Distinct();
            }

            // Both dictionaries are keyed by revision ID, so devices that share a revision share
            // one control list and one test list.
            Dictionary<int, List<int>> Dict_RevID_to_ControlRegisterList = new Dictionary<int, List<int>>();
            Dictionary<int, List<int>> Dict_RevID_to_TestRegisterList = new Dictionary<int, List<int>>();

            foreach (byte instanceKey in instancesToCheck)
            {
                // The displayed revision reuses the loaded DUTRegMap. The revision and device ID
                // addresses are filtered out as the list is built.
                if(instanceKey == displayedREVID)
                {
                    Dict_RevID_to_ControlRegisterList.Add(
                        instanceKey,
                        DUTRegMap.NonTestRegisterAddresses.Where(
                            x => !(x == RevIDAddress || DevIDAddresses.Contains(x))
                        ).ToList()
                    );

                    if (includeTestRegisters)
                    {
                        Dict_RevID_to_TestRegisterList.Add(instanceKey, DUTRegMap.TestRegisterAddresses.ToList());
                    }
                    else
                    {
                        Dict_RevID_to_TestRegisterList.Add(instanceKey, new List<int>());
                    }
                }
                else
                {
                    // Any other revision loads a temporary map from the file supplied through
                    // RaiseRegMapFileNeeded. Only its address lists are used, and the same ID
                    // addresses are then removed from them.
                    RegMap tmpRegMap = new RegMap(RaiseRegMapFileNeeded(instanceKey, out RegMapFileType rmft), rmft, UseCustomerFacingNames, null, TestRegisters);

                    Dict_RevID_to_ControlRegisterList.Add(instanceKey, tmpRegMap.NonTestRegisterAddresses.ToList());
                    Dict_RevID_to_ControlRegisterList[instanceKey].RemoveAll(x => x == RevIDAddress);
                    Dict_RevID_to_ControlRegisterList[instanceKey].RemoveAll(x => DevIDAddresses.Contains(x));

                    if (includeTestRegisters)
                    {
                        Dict_RevID_to_TestRegisterList.Add(instanceKey, tmpRegMap.TestRegisterAddresses.ToList());
                    }
                    else
                    {
                        Dict_RevID_to_TestRegisterList.Add(instanceKey, new List<int>());
                    }
                }

                // Excluded registers stay in the control list only while the GUI is in test mode.
                // This filter, like the two below, uses DUTRegMap's lists for every revision.
                if (!GUITestMode)
                {
                    Dict_RevID_to_ControlRegisterList[instanceKey].RemoveAll(x => DUTRegMap.ExcludedRegisters.Contains(x));
                }

                Dict_RevID_to_ControlRegisterList[instanceKey].RemoveAll(x => DUTRegMap.RegistersToSkipInBatchWrite.Contains(x));
                Dict_RevID_to_TestRegisterList[instanceKey].RemoveAll(x => DUTRegMap.RegistersToSkipInBatchWrite.Contains(x));

                // OTP registers are removed only from the test list.
                Dict_RevID_to_TestRegisterList[instanceKey].RemoveAll(x => OTPRegisters.Contains(x));
            }

            // The flag is ANDed with every bus read below. The single-device branch does no reads
            // and leaves it true.
            testValue = true;

            // Several devices, or the group address, mean every device on the bus is read. A
            // single addressed device is saved from the cache instead.
            if (DUTAddressesOnBus.Count > 1 || ActiveCommAddress == GroupCommAddress)
            {
                List<(int, byte)> workingControlRegisterList = new List<(int, byte)> { };
                List<(int, byte)> workingTestRegisterList = new List<(int, byte)> { };


                // ActiveCommAddress is switched to each bus device in turn and restored once all
                // of them are read.
                byte OriginalCommAddress = ActiveCommAddress;

                foreach (byte CommKey in DUTAddressesOnBus)
                {
                    WriteToStatusStrip("Reading from 0x" + CommKey.ToString("X2"), StatusStripMessageType.Alert);
                    Application.DoEvents();

                    workingControlRegisterList.Clear();
                    workingTestRegisterList.Clear();

                    ActiveCommAddress = CommKey;

                    byte RevIDKey;

                    // When the displayed revision is 0xFF, every device uses the 0xFF lists.
                    // Otherwise each bus address needs an entry in dict_I2C_ADDR_TO_REVID.
                    if(displayedREVID == 0xFF)
                    {
                        RevIDKey = 0xFF;
                    }
                    else
                    {
                        RevIDKey = dict_I2C_ADDR_TO_REVID[CommKey];
                    }

                    List<(int, byte)> MCConfigRegs;
                    // Each read group has its condition bytes written before its batch read. The
                    // condition bytes are mirrored into DUTRegMap for every device, but the enable
                    // state is refreshed only for the device the user had selected.
                    foreach (RegistersWithConditions readQueue in AddReadConditions(RegisterSpace.DUT, Dict_RevID_to_ControlRegisterList[RevIDKey], out MCConfigRegs))
                    {
                        foreach ((int addr, byte data) rConfig in readQueue.Conditions)
                        {
                            Comm_WriteByteAndLog(RegisterSpace.DUT, rConfig.addr, rConfig.data, 255);
                            DUTRegMap.SetRegister(rConfig.addr, rConfig.data);

                            if(CommKey == OriginalCommAddress)
                                UpdateGUIENState();
                        }

                        // The values read are appended in group order, so the control list follows
                        // AddReadConditions' grouping rather than address order.
                        testValue &= Comm_ReadBytesAndLog(RegisterSpace.DUT, readQueue.Registers.Select(x => x.Item1).ToList(), out List<(int addr, byte value)> ControlValues, 255);
                        workingControlRegisterList.AddRange(ControlValues);
                    }

                    // This list from AddReadConditions is written after all read groups, in the
                    // same way Write All handles its write counterpart.
                    foreach ((int addr, byte data) rConfig_SL in MCConfigRegs)
                    {
                        Comm_WriteByteAndLog(RegisterSpace.DUT, rConfig_SL.addr, rConfig_SL.data, 255);
                        DUTRegMap.SetRegister(rConfig_SL.addr, rConfig_SL.data);
                    }

                    // Test registers are read in device test mode. That mode is left again
                    // afterward unless the GUI is in test mode. The result of EnterDeviceTestMode
                    // is not checked.
                    if (Dict_RevID_to_TestRegisterList[RevIDKey].Count > 0)
                    {
                        EnterDeviceTestMode();

                        testValue &= Comm_ReadBytesAndLog(RegisterSpace.DUT, Dict_RevID_to_TestRegisterList[RevIDKey], out workingTestRegisterList, 0xFF);

                        if (!GUITestMode)
                        {
                            ExitDeviceTestMode();
                        }
                    }


                    // Only the originally selected device's values are copied into DUTRegMap and
                    // shown. Values from other devices go to the file alone.
                    if (CommKey == OriginalCommAddress)
                    {
                        foreach (var CRReg in workingControlRegisterList)
                        {
                            DUTRegMap.SetRegister(CRReg.Item1, CRReg.Item2);
                        }

                        foreach (var TReg in workingTestRegisterList)
                        {
                            DUTRegMap.SetRegister(TReg.Item1, TReg.Item2);
                        }

                        blockDiagramForm?.UpdateAllBitFields();
                        UpdateGUIENState();

                        Application.DoEvents();
                    }

                    // The values are copied into fresh lists so that clearing the working lists
                    // for the next device cannot reach the data handed to AddDevice.
                    List<(int, byte)> joinedCollection1 = new List<(int, byte)> { };

                    foreach ((int, byte) vm in workingControlRegisterList)
                    {
                        joinedCollection1.Add(new ValueTuple<int, byte>(vm.Item1, vm.Item2));
                    }

                    List<(int, byte)> joinedCollection2 = new List<(int, byte)> { };

                    foreach ((int, byte) vm in workingTestRegisterList)
                    {
                        joinedCollection2.Add(new ValueTuple<int, byte>(vm.Item1, vm.Item2));
                    }

                    // ActiveCommAddress equals CommKey at this point. The revision is looked up
                    // from the dictionary even when the 0xFF lists were used for the reads.
                    configData.AddDevice(ActiveCommAddress, dict_I2C_ADDR_TO_REVID[ActiveCommAddress], joinedCollection1, joinedCollection2);
                }

                ActiveCommAddress = OriginalCommAddress;
            }
            else
            {
                // The values come from DUTRegMap as cached. No bus traffic happens on this path.
                List<(int, byte)> workingControlRegisterList = new List<(int, byte)> { };
                List<(int, byte)> workingTestRegisterList = new List<(int, byte)> { };

                foreach (int addr in Dict_RevID_to_ControlRegisterList[displayedREVID])
                {
                    DUTRegMap.GetRegister(addr, out byte val);
                    workingControlRegisterList.Add(new ValueTuple<int, byte>(addr, val));
                }

                foreach (int addr2 in Dict_RevID_to_TestRegisterList[displayedREVID])
                {
                    DUTRegMap.GetRegister(addr2, out byte val2);
                    workingTestRegisterList.Add(new ValueTuple<int, byte>(addr2, val2));
                }

                // The first bus address is recorded, or 0xFF when none are known. The revision
                // comes from the dictionary only when the dictionary has entries.
                byte tempCommAddress = DUTAddressesOnBus.Count == 0 ? (byte)0xFF : DUTAddressesOnBus.First();
                byte tempRevID = dict_I2C_ADDR_TO_REVID.Count == 0 ? displayedREVID : dict_I2C_ADDR_TO_REVID[tempCommAddress];

                configData.AddDevice(tempCommAddress, tempRevID, workingControlRegisterList, workingTestRegisterList);

                // Only this branch lists the saved values in the buffered log.
                logger.LogMessage_TimeStamp("Registers saved to file:", Logger.LogAction.bufMsg);
                logger.LogMessage_ReadData_List(workingControlRegisterList);
                if (workingTestRegisterList.Count > 0)
                    logger.LogMessage_ReadData_List(workingTestRegisterList);
            }
            #endregion

            #endregion
         
            return testValue;
        }

        private void loadSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripProgressBar TSPB = ADIStatusStrip1.SectionProgressBar;

            WriteToStatusStrip("File Load In Progress", StatusStripMessageType.Alert);

            logger.LogMessage_TimeStamp("Load Register Settings", Logger.LogAction.logMsg);

            Cursor.Current = Cursors.WaitCursor; // Change cursor appearance.

            // ShowDialog blocks until the form closes. The choice is then read back from its fType
            // and file name fields.
            loadForm.Location = this.GetGUICoordinates();
            loadForm.ShowDialog();
            Stream stream = null;

            // undefined means the dialog was closed without a choice. The stream stays null for any
            // other unhandled file type and is still passed to LoadConfigFile.
            if (loadForm.fType == LoadConfigForm.FileType.undefined)
            {
                WriteToStatusStrip("File Load Canceled", StatusStripMessageType.Alert);
                logger.LogMessage_TimeStamp("File Load Canceled - File Load Canceled By User", Logger.LogAction.logMsg);
                return;
            }
            else if (loadForm.fType == LoadConfigForm.FileType.resourceFile)
            {
                try
                {
                    string fileName = loadForm.resFileName;

                    // GetManifestResourceStream returns null for a name that is not in the entry
                    // assembly rather than throwing. The catch therefore handles only exceptions
                    // thrown while getting the stream.
                    stream = Assembly.GetEntryAssembly().GetManifestResourceStream(fileName);

                    WriteToStatusStrip("File Loading", StatusStripMessageType.Alert);
                    logger.LogMessage(String.Format("Loading Configuration File: {0}", fileName), Logger.LogAction.logMsg);
                }
                catch
                {
                    WriteToStatusStrip("File Access Failed", StatusStripMessageType.Alert);
                    logger.LogMessage_TimeStamp(String.Format("File Load Canceled - Embedded File Access Error ({0})", loadForm.resFileName), Logger.LogAction.logMsg);
                    return;
                }
            }
            else if (loadForm.fType == LoadConfigForm.FileType.userFile)
            {
                string filename = loadForm.userFileName;

                // FileMode.Open requires the file to exist, and this call sits outside any try
                // block.
                stream = new FileStream(filename, FileMode.Open);

                WriteToStatusStrip("File Loading", StatusStripMessageType.Alert);
                logger.LogMessage(String.Format("Loading Configuration File ({0})", filename), Logger.LogAction.logMsg);
            }

            // The parse, the device writes and all reporting happen in LoadConfigFile. This
            // handler only chooses the stream.
            LoadConfigFile(stream);
        }

        /// <summary>
        /// Returns false when the stream cannot be parsed or the user cancels. Otherwise it returns
        /// true, even after bus write errors, which are reported only in the status strip and the
        /// log.
        /// </summary>
        public bool LoadConfigFile(Stream configFile)
        {
            ToolStripProgressBar TSPB = ADIStatusStrip1.SectionProgressBar;

            WriteToStatusStrip("Processing File...", StatusStripMessageType.Alert);
            Application.DoEvents();

            //Open File, Parse File Data Into Config Data Structure
            ConfigData configData;
            // A failed parse returns before the progress bar moves, and no register is written.
            if (!ConfigTranslator.ParseConfigFile(configFile, out configData))
            {
                WriteToStatusStrip("Error Reading File", StatusStripMessageType.Alert);
                logger.LogMessage_TimeStamp("File Read Error", Logger.LogAction.logMsg);
                return false;
            }

            TSPB.Value = (int)(TSPB.Maximum * 0.5);

            // Pass the configData to the loadConfigData which is a local member function that
            // attempts to load data in the configData back into the system.
            bool testValue;

            // Save results if the fileload was completed or cancelled.
            testValue = !loadConfigData(configData, out bool cancel);
            TSPB.Value = TSPB.Maximum;

            // A cancel is checked before the write result. Nothing was written when cancel is set,
            // because it is only set before the first write.
            if (cancel)
            {
                WriteToStatusStrip("File Load Canceled", StatusStripMessageType.Alert);
                logger.LogMessage(string.Format("File Load Canceled by User"), Logger.LogAction.logMsg);
                TSPB.Value = TSPB.Minimum;
                return false;
            }
            else
            {
                if (testValue)
                {
                    WriteToStatusStrip(string.Format("File Load Complete - Error, See Log"), StatusStripMessageType.Alert);

                    logger.LogMessage_TimeStamp(string.Format("Load Register Settings Complete - Communication Bus Error" + Environment.NewLine), Logger.LogAction.bufMsg);
                    logger.LogMessage("\tOne or more errors reported on the device communication bus\r\n", Logger.LogAction.bufMsg);
                    logger.LogMessage(Environment.NewLine, Logger.LogAction.logMsg);
                }
                else
                {
                    WriteToStatusStrip("File Load Complete", StatusStripMessageType.Alert);
                    logger.LogMessage_TimeStamp("Load Register Settings Complete", Logger.LogAction.logMsg);
                }
            }

            Application.DoEvents();

            TSPB.Value = TSPB.Minimum;

            return true;
        }

        /// <summary>
        /// Applies a loaded configuration to the device and the views: the MCLK frequency, the
        /// AUDINT and SoundWire master registers, then one device's control and test registers.
        /// The device data is the file's entry for the active address; otherwise the user picks an
        /// entry, except in demo mode with a single entry. Nothing is written when the user skips
        /// or the revision check refuses the file; cancel is then set. Returns false if a bus
        /// write failed.
        /// </summary>
        private bool loadConfigData(ConfigData configData, out bool cancel)
        {
            // cancel is set only when the user declines the device choice or the revision check
            // fails. Either way it happens before any bus write.
            cancel = false;
            bool success = true;

            ConfigDevice configDevice = null;
            // Device registers are applied only when the file holds device entries and a DUT map
            // is loaded. Otherwise configDevice stays null and only the MCLK, AUDINT and SWMaster
            // data are applied.
            if (configData.deviceCount > 0 && RegMaps.ContainsKey(RegisterSpace.DUT))
            {
                int configAddress = ActiveCommAddress;
                // The file's entry for the active address is used directly. Otherwise, with
                // address 0xFF and exactly one entry, that entry is taken. Any other case asks the
                // user through DeviceMismatchForm.
                if (!configData.DUTAddresses.Contains(ActiveCommAddress))
                {
                    if (ActiveCommAddress == 0xFF && configData.deviceCount == 1)
                    {
                        configAddress = configData.DUTAddresses.First();
                    }
                    else
                    {
                        DeviceMismatchForm deviceMismatchForm = new DeviceMismatchForm(ActiveCommAddress, configData.DUTAddresses.ToList());
                        if (deviceMismatchForm.ShowDialog(this) != DialogResult.OK)
                        {
                            cancel = true;
                            // success is still true here, so the caller relies on cancel to tell
                            // this case apart from a completed load.
                            return success;
                        }
                        configAddress = deviceMismatchForm.SelectedAddress;
                    }
                }
                configDevice = configData[configAddress];

                // A file without a revision is not checked.
                if (configDevice.REVID > -1 && !RaiseRequestRevIDIsValid(displayedREVID, (byte)configDevice.REVID))
                {
                    // Only the Block setting shows a message box. The load is cancelled for every
                    // setting once the revision check fails.
                    if (RevIDMismatchOnConfigLoad == RevIDMismatchAction.Block)
                    {
                        MessageBox.Show(string.Format("The configuration file is for revision 0x{0:X2}; the device is revision 0x{1:X2}.", configDevice.REVID, displayedREVID), "Revision Mismatch");
                    }
                    cancel = true;
                    return success;
                }
            }

            // The clock is set only when the file has a frequency and the active interface is
            // AUDINT4. frequency is passed both as the request and by ref, and the block diagram
            // shows whatever value the variable holds afterward.
            if (configData.MCLKFrequency != null && commManager.ActiveInterfaceType == CommInterfaceType.AUDINT4)
            {
                double frequency = (double)configData.MCLKFrequency;
                success &= commManager.AUDINT4.SetMclkFrequency(frequency, ref frequency);
                blockDiagramForm?.UpdateMCLK(frequency);
            }

            // Host-side spaces are written before the DUT, and each call returns true at once for
            // an empty list or a space with no map.
            success &= loadRegisters(RegisterSpace.AUDINT, configData.AUDINTRegisters);
            success &= loadRegisters(RegisterSpace.SWMaster, configData.SWMstRegisters);

            if (configDevice != null)
            {
                success &= loadRegisters(RegisterSpace.DUT, configDevice.ControlRegisters);

                // Test registers are written in device test mode, which is left again unless the
                // GUI is in test mode.
                if (configDevice.TestRegisters.Count > 0)
                {
                    // The result of EnterDeviceTestMode is not checked. The test registers are
                    // written whatever it returns.
                    EnterDeviceTestMode();
                    success &= loadRegisters(RegisterSpace.DUT, configDevice.TestRegisters);
                    if (!GUITestMode)
                    {
                        ExitDeviceTestMode();
                    }
                }
            }

            // All views are refreshed even after failed writes, since the maps were updated
            // alongside each write.
            registerMapForms?.ForEach(x => x.UpdateRegisterValues());
            blockDiagramForm?.UpdateAllBitFields();
            interruptStatusForm?.UpdatePanel();
            UpdateGUIENState();

            return success;
        }

        /// <summary>
        /// Writes the registers of one space with their write conditions, as Write All does, and
        /// mirrors them into that space's map. A space without a map is skipped.
        /// </summary>
        private bool loadRegisters(RegisterSpace registerSpace, IReadOnlyCollection<(int regAddress, byte value)> registers)
        {
            // An empty list or a space with no map counts as success, and nothing is written.
            if (registers.Count == 0 || !RegMaps.ContainsKey(registerSpace))
            {
                return true;
            }

            bool success = true;
            // The grouping is the same one Write All uses. The values here come from the file
            // rather than the map.
            List<RegistersWithConditions> registerSets = AddWriteConditions(registerSpace, registers, out List<(int, byte)> conditionRestores);
            foreach (RegistersWithConditions item in registerSets)
            {
                foreach ((int addr, byte data) in item.Conditions)
                {
                    // No devAddress is passed, so the method's default applies, unlike the 255
                    // used by Write All.
                    Comm_WriteByteAndLog(registerSpace, addr, data);
                    RegMaps[registerSpace].SetRegister(addr, data);
                }

                success &= Comm_WriteBytesAndLog(registerSpace, item.Registers.Select(x => new ValueTuple<int, byte>(x.Item1, x.Item2)).ToList());
                // Unlike Write All, the batch values are mirrored into the map, because they come
                // from the file and differ from the cache.
                item.Registers.ForEach(x => RegMaps[registerSpace].SetRegister(x.Item1, x.Item2));
            }

            // These bytes are written after every group, and their results are not counted in
            // success.
            foreach ((int addr, byte data) in conditionRestores)
            {
                Comm_WriteByteAndLog(registerSpace, addr, data);
                RegMaps[registerSpace].SetRegister(addr, data);
            }

            return success;
        }

        #endregion

        #endregion
    }
}
