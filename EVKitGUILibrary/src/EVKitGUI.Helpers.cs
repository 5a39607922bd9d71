/*
 * Keeps the main form's register maps, tabs, status strip and device identity in step with the
 * connected hardware. It reloads a register map per register space and redraws the register map
 * forms bound to that space. It also turns register reads and writes into groups wrapped in the
 * condition bitfields they need. AddWriteConditions and AddReadConditions first read each
 * condition register's current byte, then split the address sequence wherever the needed
 * conditions change, and return the restore writes in reverse order. ReadRevID and ReadDevID cache
 * IDs per device address, and UpdateDisplayedRevID reloads the DUT map when the revision changes.
 */
using CommManager;
using LookAndFeel;
using RegisterMapTypes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    public partial class EVKitGUI : Form
    {
        /// <summary>
        /// Returns without effect for a space that has no entry in RegMaps. DUT maps are rebuilt
        /// from files chosen for displayedREVID, while AUDINT and SWMaster take the map commManager
        /// holds. The communication manager's address width is updated only after the map is in
        /// place, and then the forms for that space are redrawn.
        /// </summary>
        private void RedrawRegMap(RegisterSpace registerSpace)
        {
            // check
            if (!RegMaps.ContainsKey(registerSpace))
            {
                return;
            }

            // for each register space
            if (registerSpace == RegisterSpace.DUT)
            {
                // The first returned file replaces the current DUT map and each later file is
                // merged into it, so the order of the returned files matters.
                var newPanelData = RaiseRegMapFileNeeded(displayedREVID, out RegMapFileType regMapFileType);
                RegMaps[registerSpace].ReplaceRegMapFile(newPanelData[0], regMapFileType, UseCustomerFacingNames);
                if (blockDiagramForm != null)
                {
                    // The block diagram is told the new revision so that its view matches the
                    // reloaded map.
                    blockDiagramForm.DisplayedRevID = displayedREVID;
                }
                foreach (string regMapFilename in newPanelData.Skip(1))
                {
                    RegMaps[RegisterSpace.DUT].AddRegMapFile(regMapFilename, regMapFileType, UseCustomerFacingNames);
                }
            }
            else if (registerSpace == RegisterSpace.AUDINT)
            {
                // With no active map the method returns early, leaving both the address width and
                // the forms untouched.
                if (commManager.ActiveAUDINTRegMap != null)
                {
                    _RegMaps[RegisterSpace.AUDINT] = commManager.ActiveAUDINTRegMap;
                }
                else
                {
                    return;
                }
            }
            else if (registerSpace == RegisterSpace.SWMaster)
            {
                if (commManager.ActiveSWMasterRegMap != null)
                {
                    _RegMaps[RegisterSpace.SWMaster] = commManager.ActiveSWMasterRegMap;
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Any other space that has an entry in RegMaps ends up here.
                throw new InvalidOperationException($"{registerSpace} not handled.");
            }

            // update managers
            commManager.RegMapAddressWidth[registerSpace] = RegMaps[registerSpace].RegisterAddressWidth;

            // update forms
            registerMapForms.Where(x => x.RegisterSpace == registerSpace).ToList().ForEach(y => y.RedrawRegMap());
        }

        /// <summary>
        /// Tab Tags hold numeric priorities, and the page goes in just after the last tab whose
        /// priority is lower than its own. With tabs tagged 1, 3 and 5 and a new page tagged 4, ind
        /// becomes 1 and then 2, so the page lands between 3 and 5. A tab with an equal priority
        /// does not move ind, so the new page goes before it.
        /// </summary>
        private void MakeTabPageVisible(TabPage tbPage)
        {
            // Force handle creation so that TabPages.Insert takes effect
            IntPtr pntr = ADITabControlMain.Handle;
            int dummy = ADITabControlMain.TabCount;

            int priority = Convert.ToInt32(tbPage.Tag);
            int ind = 0;
            int tps;
            int ind_i;
            foreach (TabPage tb in ADITabControlMain.TabPages)
            {
                // A null Tag converts to 0, so untagged tabs count as the lowest priority.
                tps = Convert.ToInt16(tb.Tag);
                ind_i = ADITabControlMain.TabPages.IndexOf(tb);
                if (priority > tps)
                {
                    ind = ind_i + 1;
                }
            }
            // The selection is captured before the insert because the insert can shift which page
            // sits at this index.
            int selected = ADITabControlMain.SelectedIndex;
            ADITabControlMain.TabPages.Insert(ind, tbPage);
            // Mono keeps the selected index when a page goes in before the selected one, so the
            // page shown no longer matches its tab; selecting the shown page again, as Windows
            // does, keeps them together.
            if (ind <= selected)
                ADITabControlMain.SelectedIndex = selected + 1;
        }

        /// <summary>
        /// The banner is logged with bufMsg, so it goes to the logger's buffer.
        /// </summary>
        private string readInterfaceFirmwareBanner()
        {
            string str = commManager.GetFirmwareBanner();
            logger.LogMessage(string.Format("Get Firmware Banner -> {0}" + Environment.NewLine, str), Logger.LogAction.bufMsg);
            return str;
        }

        /// <summary>
        /// Selects the editable digits when a hex box gets focus, skipping a "0x" prefix. An odd
        /// MaxLength is rounded up to even. For example, MaxLength 3 with text "0x1F" gives
        /// Select(2, 2), and MaxLength 2 with text "1F" gives Select(0, 2).
        /// </summary>
        private void TextBoxSelectOnEnter(object comp)
        {
            TextBox txt_box = (TextBox)comp;
            int selectionStart = 0;
            int selectionLength = 0;
            int trueMaxLength = 0;
            if (txt_box.MaxLength % 2 > 0)
            {
                trueMaxLength = txt_box.MaxLength + 1;
            }
            else
            {
                trueMaxLength = txt_box.MaxLength;
            }
            // Contains matches "0x" anywhere in the text, not only at the start.
            if (txt_box.Text.Contains("0x"))
            {
                selectionStart = 2;
            }
            else
            {
                selectionStart = 0;
            }
            selectionLength = trueMaxLength - selectionStart;
            ((TextBox)comp).Select(selectionStart, selectionLength);
        }

        /// <summary>
        /// Rewrites hexValue_str into the form "0x" plus upper-case digits, and changes it only
        /// when the entry matches. Group 2 takes the first one or two digits and group 3 the rest,
        /// and group 3 is kept only in sixteen-bit mode. So "0xe" becomes "0x0E", "1234" becomes
        /// "0x12", and "1234" in sixteen-bit mode becomes "0x1234". Because group 2 is greedy,
        /// "abc" in sixteen-bit mode becomes "0xABC".
        /// </summary>
        private bool ValidateHexEntry(ref string hexValue_str, bool sixteenBit = false)
        {
            // The (0x)* prefix allows zero or more repeats of "0x".
            Regex rgx = new Regex(@"^(0x)*([0-9A-Fa-f]{1,2})([0-9A-Fa-f]{0,2})$");
            if (rgx.IsMatch(hexValue_str))
            {
                Match match = rgx.Match(hexValue_str);
                hexValue_str = match.Groups[2].Value;
                if (sixteenBit)
                {
                    hexValue_str = hexValue_str + match.Groups[3].Value;
                }
                hexValue_str = hexValue_str.ToUpper();
                // Only a lone digit is padded. In sixteen-bit mode a three-digit result keeps its
                // odd length.
                if (hexValue_str.Length == 1)
                {
                    hexValue_str = "0" + hexValue_str;
                }
                hexValue_str = "0x" + hexValue_str;
                return true;
            }
            else
            {
                MessageBox.Show("Invalid Entry. Please enter in the form of \"0x0e\", \"0xe\", \"0e\", or \"e\"");
                return false;
            }
        }

        /// <summary>
        /// The enum value is used as the item index, so StatusStripMessageType values must line up
        /// with the strip's item positions.
        /// </summary>
        private void WriteToStatusStrip(string ssText, StatusStripMessageType ssIndex)
        {
            ADIStatusStrip1.Items[(int)ssIndex].Text = ssText;
        }

        private void ClearStatusStripIndex(StatusStripMessageType ssIndex)
        {
            ADIStatusStrip1.Items[(int)ssIndex].Text = "";
        }

        /// <summary>
        /// Requires the strip to hold at least four items.
        /// </summary>
        private void ClearStatusStrip()
        {
            ADIStatusStrip1.Items[0].Text = "";
            ADIStatusStrip1.Items[1].Text = "";
            ADIStatusStrip1.Items[2].Text = "";
            ADIStatusStrip1.Items[3].Text = "";
        }

        /// <summary>
        /// Splits a write sequence into groups. Each group holds the condition-register values set
        /// for it and the writes that follow. Starting values force a condition bitfield to its
        /// ActiveValue, and ending values are the bytes read back. For example, suppose only B
        /// needs condition X in writes A, B, C. The groups are ([], [A]), ([X start], [B]) and ([X
        /// end], [C]), and the restore list is empty.
        /// </summary>
        private List<RegistersWithConditions> AddWriteConditions(RegisterSpace registerSpace, IEnumerable<(int, byte)> registerData, out List<(int, byte)> conditionRestores)
        {
            var allAddresses = registerData.Select(x => x.Item1).ToList();

            var commConditions = RegMaps[registerSpace].WriteRegisterConditions.GetConditions(allAddresses);
            var startingCommConditionValues = new Dictionary<string, (int, byte)>();
            var endingCommConditionValues = new Dictionary<string, (int, byte)>();

            foreach (var commCondition in commConditions)     // for each CommCondtion
            {
                RegMaps[registerSpace].BitFields.TryGetValue(commCondition.BitFieldName, out IBitField outBitField);
                ushort bitFieldAddress = (ushort)((BitField)outBitField).RegisterAddress;
                int bfOffset = ((BitField)outBitField).Offset;
                // The mask clears the field bits. With Width 2 and Offset 3, the field is 0x18 and
                // the mask is ~0x18.
                int bfMask = ~(((int)Math.Pow(2, ((BitField)outBitField).Width) - 1) << bfOffset);
                Comm_ReadByteAndLog(registerSpace, bitFieldAddress, out byte readbackValue);

                // The field is cleared first, so adding the shifted ActiveValue sets it, provided
                // the value fits in Width bits. With readback 0xFF and ActiveValue 1, this gives
                // 0xE7 + 0x08 = 0xEF.
                startingCommConditionValues[commCondition.BitFieldName] = ((int)bitFieldAddress, (byte)((readbackValue & bfMask) + (commCondition.ActiveValue << bfOffset)));
                endingCommConditionValues[commCondition.BitFieldName] = ((int)bitFieldAddress, readbackValue);
            }

            // The conditions of the first address are assumed to be in force before the first
            // write, so the first group carries their starting values.
            var activeConditions = RegMaps[registerSpace].WriteRegisterConditions.GetConditions(allAddresses.First());
            var registersWithConditions = new List<RegistersWithConditions>();
            var currentConditions = new List<(int, byte)>();
            foreach (var activeCondition in activeConditions)
            {
                currentConditions.Add(startingCommConditionValues[activeCondition.BitFieldName]);
            }
            var commandList = new List<(int, byte)>();
            foreach (var (address, data) in registerData)
            {
                var nextConditions = RegMaps[registerSpace].WriteRegisterConditions.GetConditions(address);
                // Conditions to add
                var conditionsToAdd = nextConditions.Where(x => !activeConditions.Contains(x)).ToList();
                // Conditions to reverse
                var conditionsToReverse = activeConditions.Where(x => !nextConditions.Contains(x)).ToList();
                // Create new commands AFTER new conditions are set
                if (conditionsToAdd.Count > 0 || conditionsToReverse.Count > 0)
                {
                    // The group built so far is closed, and the new group's conditions list is
                    // only the changes: starting values for added conditions and read-back values
                    // for reversed ones.
                    registersWithConditions.Add(new RegistersWithConditions(currentConditions, commandList));
                    commandList = new List<(int, byte)>();
                    currentConditions = new List<(int, byte)>();
                    foreach (var conditionToAdd in conditionsToAdd)
                    {
                        currentConditions.Add(startingCommConditionValues[conditionToAdd.BitFieldName]);
                    }
                    foreach (var conditionToReverse in conditionsToReverse)
                    {
                        currentConditions.Add(endingCommConditionValues[conditionToReverse.BitFieldName]);
                    }
                    activeConditions = nextConditions;
                }

                // A write to a register that holds a condition bitfield updates both stored
                // values, so later condition writes and restores build on the new data rather than
                // the old readback.
                if (startingCommConditionValues.Select(x => x.Value.Item1).Contains(address))    // if this register has a condition to change
                {
                    // If several condition bitfields share this register, only the first one found
                    // is updated.
                    var bfName = startingCommConditionValues.Where(x => x.Value.Item1 == address).First().Key;
                    RegMaps[registerSpace].BitFields.TryGetValue(bfName, out IBitField bf);
                    int bfOffset = ((BitField)bf).Offset;
                    int bfMask = ~(((int)Math.Pow(2, ((BitField)bf).Width) - 1) << bfOffset);
                    int desiredConditionVal = commConditions.Where(x => x.BitFieldName == bfName).First().ActiveValue;
                    startingCommConditionValues[bfName] = (address, (byte)((data & bfMask) + (desiredConditionVal << bfOffset)));
                    endingCommConditionValues[bfName] = (address, data);

                    // add starting command condition value as a register to be written
                    if (activeConditions.Select(x => x.BitFieldName).Contains(bfName))
                    {
                        commandList.Add((address, startingCommConditionValues[bfName].Item2));
                    }
                    else
                    {
                        commandList.Add((address, data));
                    }
                }
                else
                {
                    commandList.Add((address, data));
                }

                // The final group is emitted when the current address equals the last address of
                // the input.
                if (address == allAddresses.Last())
                {
                    registersWithConditions.Add(new RegistersWithConditions(currentConditions, commandList));
                }
            }

            conditionRestores = new List<(int, byte)>();
            // Only conditions still in force after the last write need restoring. The list is
            // reversed so that they are undone in reverse order.
            foreach (var conditionToReverse in activeConditions)
            {
                conditionRestores.Add(endingCommConditionValues[conditionToReverse.BitFieldName]);
            }
            conditionRestores.Reverse();

            return registersWithConditions;
        }

        /// <summary>
        /// Does the same grouping as AddWriteConditions for reads, with each command carrying a 0
        /// data byte. Groups are index ranges of the address list. At each change the range
        /// [startIndex, i) is closed, and at the last index [startIndex, i] is closed. With reads
        /// A, B, C where only B needs condition X, this yields ([], [A]), ([X start], [B]) and ([X
        /// end], [C]).
        /// </summary>
        private List<RegistersWithConditions> AddReadConditions(RegisterSpace registerSpace, IEnumerable<int> addresses, out List<(int, byte)> conditionRestores)
        {
            // get list of conditions for all addresses
            // find condition periods
            // determine conditions active before first read
            var readConditions = RegMaps[registerSpace].ReadRegisterConditions.GetConditions(addresses);

            var startingCommConditionValues = new Dictionary<string, (int, byte)>();
            var endingCommConditionValues = new Dictionary<string, (int, byte)>();

            foreach (var readCondition in readConditions)
            {
                RegMaps[registerSpace].BitFields.TryGetValue(readCondition.BitFieldName, out IBitField outBitField);
                ushort bitFieldAddress = (ushort)((BitField)outBitField).RegisterAddress;
                int bfOffset = ((BitField)outBitField).Offset;
                int bfMask = ~(((int)Math.Pow(2, ((BitField)outBitField).Width) - 1) << bfOffset);
                Comm_ReadByteAndLog(registerSpace, bitFieldAddress, out byte readbackValue);

                startingCommConditionValues[readCondition.BitFieldName] = (bitFieldAddress, (byte)((readbackValue & bfMask) + (readCondition.ActiveValue << bfOffset)));
                endingCommConditionValues[readCondition.BitFieldName] = (bitFieldAddress, readbackValue);
            }

            var addressList = addresses.ToList();

            // This list is changed in place as conditions come and go, so it ends up holding the
            // conditions in force after the last address.
            var currentConditions = RegMaps[registerSpace].ReadRegisterConditions.GetConditions(addressList.First());
            var registersWithConditions = new List<RegistersWithConditions>();

            var registerConditions = RegMaps[registerSpace].ReadRegisterConditions.GetConditions(addressList.First());
            var currentConditionsValues = new List<(int, byte)>();
            foreach (var registerCondition in registerConditions)
            {
                currentConditionsValues.Add(startingCommConditionValues[registerCondition.BitFieldName]);
            }

            var startIndex = 0;
            for (int i = 0; i < addressList.Count; i++)
            {
                var registerAddress = addressList[i];
                registerConditions = RegMaps[registerSpace].ReadRegisterConditions.GetConditions(registerAddress);
                var conditionsToAdd = registerConditions.Where(x => !currentConditions.Contains(x)).ToList();
                var conditionsToReverse = currentConditions.Where(x => !registerConditions.Contains(x)).ToList();

                if (conditionsToAdd.Count > 0 || conditionsToReverse.Count > 0)
                {
                    currentConditions.AddRange(conditionsToAdd);
                    currentConditions.RemoveAll(x => conditionsToReverse.Contains(x));

                    var commandList = new List<(int, byte)>();
                    // Addresses are picked by their position in the list, from startIndex up to
                    // but not including the address that triggered the change.
                    foreach (var address in addressList.Where(x => addressList.IndexOf(x) >= startIndex && addressList.IndexOf(x) < i))
                    {
                        commandList.Add((address, (byte)0));
                    }

                    startIndex = i;
                    registersWithConditions.Add(new RegistersWithConditions(currentConditionsValues, commandList));

                    currentConditionsValues = new List<(int, byte)>();
                    foreach (var conditionToAdd in conditionsToAdd)
                    {
                        currentConditionsValues.Add(startingCommConditionValues[conditionToAdd.BitFieldName]);
                    }
                    foreach (var conditionToReverse in conditionsToReverse)
                    {
                        currentConditionsValues.Add(endingCommConditionValues[conditionToReverse.BitFieldName]);
                    }
                }
                if (i == addressList.Count - 1)
                {
                    // At the last address, the addresses from startIndex through i form the
                    // final group.
                    var commandList = new List<(int, byte)>();
                    foreach (var address in addressList.Where(x => addressList.IndexOf(x) >= startIndex && addressList.IndexOf(x) <= i))
                    {
                        commandList.Add((address, (byte)0));
                    }
                    registersWithConditions.Add(new RegistersWithConditions(currentConditionsValues, commandList));
                }
            }

            conditionRestores = new List<(int, byte)>();
            // Restores are built from the conditions still active after the last group. Each is
            // mapped to its original readback.
            foreach (var commCondition in currentConditions)
            {
                conditionRestores.Add(endingCommConditionValues[commCondition.BitFieldName]);
            }
            conditionRestores.Reverse();

            return registersWithConditions;
        }

        /// <summary>
        /// In group address mode only the status text changes. Otherwise 0xFF is treated as "no
        /// device" and nothing else happens. A new revision first updates displayedREVID, which
        /// RedrawRegMap reads, then reloads the DUT map and reads all registers. The RevID register
        /// is set after that reload, so the value lands in the new map.
        /// </summary>
        private void UpdateDisplayedRevID(byte newRevID)
        {
            // if broadcast ID selected, don't do anything
            if (ActiveCommAddress == GroupCommAddress)
            {
                WriteToStatusStrip(Application.ProductName + " Group Address Mode", StatusStripMessageType.Hardware);
            }
            else
            {
                // if no device detected leave unchanged
                if (newRevID == 0xFF)
                {
                    return;
                }

                // if revision IDs are different mark blockdiagram to redraw GUI
                if (displayedREVID != newRevID)
                {
                    displayedREVID = newRevID;
                    RedrawRegMap(RegisterSpace.DUT);
                    buttonReadAll_Click(this, EventArgs.Empty);
                }

                // update revID register
                DUTRegMap.SetRegister(RevIDAddress, newRevID);

                registerMapForms?.Where(x => x.RegisterSpace == RegisterSpace.DUT).ToList().ForEach(x => x.UpdateRegisterValue(RevIDAddress));

                // SelectedItem must be non-null whenever the block diagram form exists.
                blockDiagramForm?.SetAddrLabel(comboBoxActiveDeviceAddress.SelectedItem.ToString());
                WriteToStatusStrip($"{Application.ProductName}, RevID (0x{newRevID:X2})", StatusStripMessageType.Hardware);
            }
        }

        /// <summary>
        /// The ID at each list position is stored at the matching position of DevIDAddresses. IDs
        /// of 0xFF are skipped.
        /// </summary>
        private void UpdateDevID(List<byte> devIDs)
        {
            // if broadcast ID selected, don't do anything
            if (ActiveCommAddress == GroupCommAddress)
            {
                return;
            }

            // If more than one addr returned, handle accordingly.
            foreach (byte id in devIDs)
            {
                if (id != 0xFF)
                {
                    DUTRegMap.SetRegister(DevIDAddresses[devIDs.IndexOf(id)], id);
                    registerMapForms?.Where(x => x.RegisterSpace == RegisterSpace.DUT).ToList().ForEach(x => x.UpdateRegisterValue(DevIDAddresses[devIDs.IndexOf(id)]));
                }
            }
        }

        /// <summary>
        /// Temporarily points ActiveCommAddress at devAddr so the read goes to that device, then
        /// puts back the previous address. A RevIDAddress of -1 means there is no revision
        /// register, and 0xFF is returned as the "no ID" value that UpdateDisplayedRevID ignores.
        /// The result is cached per device address, overwriting any earlier entry.
        /// </summary>
        private byte ReadRevID(byte devAddr)
        {
            // Skip if broadcast ID selected
            if (devAddr == GroupCommAddress)
            {
                return 0xFF;
            }

            byte revID;
            byte activeCommAddress_bkp = ActiveCommAddress;
            ActiveCommAddress = devAddr;
            if (RevIDAddress != -1)
            {
                Comm_ReadByteAndLog(RegisterSpace.DUT, RevIDAddress, out revID);
            }
            else
            {
                revID = 0xFF;
            }
            ActiveCommAddress = activeCommAddress_bkp;
            if (dict_I2C_ADDR_TO_REVID.ContainsKey(devAddr))
            {
                dict_I2C_ADDR_TO_REVID[devAddr] = revID;
            }
            else
            {
                dict_I2C_ADDR_TO_REVID.Add(devAddr, revID);
            }
            return revID;
        }

        /// <summary>
        /// Returns null both for the group address and when device IDs are excluded. Otherwise it
        /// returns one byte per entry of DevIDAddresses that is not 0xFF. The per-address cache
        /// list is appended to on each call rather than replaced.
        /// </summary>
        private List<byte> ReadDevID(byte devAddr)
        {
            // Skip if broadcast ID selected
            if (devAddr == GroupCommAddress)
            {
                return null;
            }

            List<byte> devIDs = new List<byte>();

            // Skip if no devid_addr selected
            if (DevIDsAreExcluded)
            {
                return null;
            }

            foreach (int devid_addr in DevIDAddresses)
            {
                if (devid_addr != 0xFF)
                {
                    Comm_ReadByteAndLog(RegisterSpace.DUT, devid_addr, out byte devID);
                    if (dict_I2C_ADDR_TO_DEVID.ContainsKey(devAddr))
                    {
                        dict_I2C_ADDR_TO_DEVID[devAddr].Add(devID);
                    }
                    else
                    {
                        dict_I2C_ADDR_TO_DEVID.Add(devAddr, new List<byte> { devID });
                    }
                    devIDs.Add(devID);
                }
            }
            return devIDs;
        }

        private void ShowAI2GUI()
        {
        }

        /// <summary>
        /// Creates the window on first use. Closing it disposes the window and clears the field, so
        /// the next call builds a fresh one. An open window is brought to the front, and a hidden
        /// one is shown using this form's StartPosition.
        /// </summary>
        private void ShowAI3GUI()
        {
            if (AI3GUI == null)
            {
                AI3GUI = new AUDINT3Interface.MainForm(commManager.AUDINT3, AI3SupplyLimits, hideSequencesTab: true);
                AI3GUI.FormClosing += delegate { AI3GUI.Dispose(); AI3GUI = null; };
            }
            if (AI3GUI.Visible)
            {
                AI3GUI.BringToFront();
            }
            else
            {
                AI3GUI.StartPosition = StartPosition;
                AI3GUI.Show();
            }
        }

        /// <summary>
        /// Works like ShowAI3GUI for the AUDINT4 window, without the sequences-tab option.
        /// </summary>
        private void ShowAI4GUI()
        {
            if (AI4GUI == null)
            {
                AI4GUI = new AUDINT4Interface.MainForm(commManager.AUDINT4, AI4SupplyLimits);
                AI4GUI.FormClosing += delegate { AI4GUI.Dispose(); AI4GUI = null; };
            }
            if (AI4GUI.Visible)
            {
                AI4GUI.BringToFront();
            }
            else
            {
                AI4GUI.StartPosition = StartPosition;
                AI4GUI.Show();
            }
        }

        /// <summary>
        /// The splash is modal, so the rest of loading waits until it closes. DUT_Connect runs
        /// last, once the first tab and menu visibility are set.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            if (!Properties.Settings.Default.DisableSplash)
            {
                splashScreen.EnableTimer = true;
                splashScreen.ShowDialog(this);
            }
            if (ReleaseNotesFileName != null)
            {
                releaseNotesToolStripMenuItem.Visible = true;
            }
            ADITabControlMain.SelectedIndex = 0;

            readDevIDToolStripMenuItem.Visible = !DevIDsAreExcluded;

            DUT_Connect();
        }

        private void EVKitGUI_Shown(object sender, EventArgs e)
        {
            string[] args;

            // ClickOnce programs don't use command line arguments and instead use 'ActivationData' built into the .appref-ms LNK
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                args = AppDomain.CurrentDomain.SetupInformation.ActivationArguments.ActivationData ?? new string[0];
                if (args.Length > 0)
                {
                    args[0] = args[0].Replace("file:///", "").Replace("%20", " ");
                }
            }
            else
            {
                args = Environment.GetCommandLineArgs();
                args = args.Skip(1).ToArray();
            }

            if (args.Length > 0)
            {
                // First command line argument is an optional config filename
                if (Path.IsPathRooted(args[0]))
                {
                    LoadConfigFile(File.OpenRead(args[0]));
                }
            }
        }

        /// <summary>
        /// Board changes are ignored while the form is hidden. Invoke runs DUT_Connect on the UI
        /// thread and waits for it to finish.
        /// </summary>
        private void commManager_BoardsChanged(object sender, EventArgs e)
        {
            if (!Visible)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke((Action)(() => DUT_Connect()));
            }
            else
            {
                DUT_Connect();
            }
        }

        /// <summary>
        /// Sets the field in the in-memory map first. It then writes the full value of every
        /// register the field spans, so bits of other fields in those registers are sent as the map
        /// holds them. The matching forms are refreshed, and the interrupt panel is refreshed only
        /// for IRQ bitfields.
        /// </summary>
        private void BlockDiagramForm_BitFieldChanged(object sender, string name, int value, RegisterSpace registerSpace)
        {
            var selectedRegMap = RegMaps[registerSpace];

            selectedRegMap.SetBitField(name, value);
            var addresses = selectedRegMap.BitFields[name].RegisterAddresses;

            foreach (var address in addresses)
            {
                Comm_WriteByteAndLog(registerSpace, address, selectedRegMap.Registers[address].Value);

                registerMapForms?.Where(x => x.RegisterSpace == registerSpace).ToList().ForEach(uut => uut.UpdateRegisterValue(address));
            }

            if (RegMaps[registerSpace].IRQBitFields.ContainsKey(name))
            {
                interruptStatusForm?.UpdatePanel();
            }
        }
    }
}
