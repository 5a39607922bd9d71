/*
 * Handles the main form's connection and menu work. It connects to the interface board and probes
 * the bus for device addresses, switching the form between demo and evaluation mode. It also
 * serves read and write requests from the block diagram, interrupt and register map views. Those
 * requests go through RegMaps, which acts as a cache: writes update the cached register bytes
 * before they are sent to the device, and reads store the returned bytes in RegMaps before values
 * are decoded. Shared state includes RegMaps, ActiveCommAddress, the per-address test-mode
 * dictionaries, comboBoxActiveDeviceAddress, deviceFound, demoMode and groupAddressModeEnabled. On
 * connect, the steps run as ConnectToUSB, then ResetAddressingObjects, then
 * CommAddressInitialization, then per-address ID reads and test-mode checks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Deployment.Application;
using CommManager;
using LookAndFeel;
using AUDINT3Comms;
using AUDINT4Comms;
using RegisterMapTypes;
using EVKitGUILibrary.Properties;
using System.Xml.Linq;

namespace EVKitGUILibrary
{
    public partial class EVKitGUI : Form
    {
        /// <summary>
        /// Reads one bit field from the active device and returns its decoded value, always
        /// returning true. Each register backing the field is read, stored in the map and refreshed
        /// in the matching register map views before the value is taken from the field.
        /// </summary>
        private bool BlockDiagramForm_RequestBitFieldRead(object sender, string name, out int value, RegisterSpace registerSpace)
        {
            var bitField = RegMaps[registerSpace].BitFields[name];
            var enableTestMode = false;
            // Test mode is entered only for Internal-audience fields, and only when the active
            // address is not already flagged as being in test mode.
            if (bitField.AudienceLevel == AudienceLevel.Internal && !DevAddr_to_TestMode[ActiveCommAddress])
            {
                EnterDeviceTestMode();
                enableTestMode = DevAddr_to_TestMode[ActiveCommAddress];
            }

            // Registers are read in the reverse of the order the field lists them, unlike
            // InterruptsForm_RequestBitFieldRead, which reads them in listed order.
            foreach (var address in bitField.RegisterAddresses.Reverse())
            {
                Comm_ReadByteAndLog(registerSpace, address, out var value1);
                RegMaps[registerSpace].SetRegister(address, value1);
                // Only register map views for the same register space are refreshed. ToList is
                // needed because ForEach is a List method.
                registerMapForms?.Where(x => x.RegisterSpace == registerSpace).ToList()
                    .ForEach(x => x.UpdateRegisterValue(address));
            }

            if (enableTestMode) ExitDeviceTestMode();

            // Interrupt fields also refresh the interrupt status panel so it shows the freshly
            // read bits.
            if (RegMaps[registerSpace].IRQBitFields.ContainsKey(name))
                interruptStatusForm?.UpdatePanel();

            value = (int) RegMaps[registerSpace].BitFields[name].Value;
            return true;
        }

        /// <summary>
        /// Rebuilds the address list from the valid addresses that answer on the bus, so it can
        /// reflect whether the group address now responds.
        /// </summary>
        private void BlockDiagramForm_I2CGroupAddressEnableChanged(object sender, bool enableStatus)
        {
            comboBoxActiveDeviceAddress.Items.Clear();

            foreach (var DUTAddressInGroupMode in ValidDUTAddresses)
            {
                if (commManager.DevicePresent(RegisterSpace.DUT, DUTAddressInGroupMode))
                    comboBoxActiveDeviceAddress.Items.Add($"0x{DUTAddressInGroupMode:X2}");
            }

            // Group mode counts as enabled only if the group address answered the probe. The X02
            // and X2 formats produce identical strings, so the Contains check matches the added
            // items.
            groupAddressModeEnabled = comboBoxActiveDeviceAddress.Items.Contains($"0x{GroupCommAddress:X02}");

            if (ActiveCommAddress == GroupCommAddress)
            {
                // Falls back to the first responding address, parsed from its hex text; for
                // example "0x3A" becomes "3A", which is 58. This line needs at least one item in
                // the list.
                ActiveCommAddress = Convert.ToByte(comboBoxActiveDeviceAddress.Items[0].ToString().Replace("0x", ""), 16);
                comboBoxActiveDeviceAddress.SelectedIndex = 0;
                blockDiagramForm?.SetAddrLabel(comboBoxActiveDeviceAddress.SelectedItem.ToString());
                WriteToStatusStrip($"Active Device: 0x{ActiveCommAddress:X2}", StatusStripMessageType.Hardware);
            }
            else
            {
                // Selecting by string only works because the items were added with the same "0x"
                // plus two-hex-digit format.
                comboBoxActiveDeviceAddress.SelectedItem = $"0x{ActiveCommAddress:X2}";
                blockDiagramForm?.SetAddrLabel(comboBoxActiveDeviceAddress.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// MCLK changes are forwarded only when an AUDINT4 interface is active; every other
        /// interface type ignores the change.
        /// </summary>
        private void BlockDiagramForm_MCLKChanged(object sender, double frequency)
        {
            if (commManager.ActiveInterfaceType == CommInterfaceType.AUDINT4)
                commManager.AUDINT4.SetMclkFrequency(frequency, ref frequency);
        }

        /// <summary>
        /// Applies a register edit: the byte is cached first, the block diagram is told which
        /// fields changed, and then the byte is written to the device.
        /// </summary>
        private void RegMap_RegisterChanged(object sender, RegisterChangedEventArgs e)
        {
            RegMap regMap = RegMaps[e.registerSpace];

            regMap.SetRegister(e.address, e.value);

            List<string> CustomBitFields = new List<string>();

            foreach (IBitField b in regMap.Registers[e.address].BitFields)
            {

                // A fragment is reported by its base name, so a field spanning several registers
                // appears under the one name the block diagram knows.
                BitFieldFragment b_f = b as BitFieldFragment;
                if (b_f != null)
                {
                    CustomBitFields.Add(b_f.BaseName);
                }
                else
                {
                    CustomBitFields.Add(b.Name);
                }
            }

            blockDiagramForm?.UpdateBitFields(CustomBitFields, e.registerSpace);

            Comm_WriteByteAndLog(e.registerSpace, e.address, e.value);
        }

        /// <summary>
        /// Sets one field in the map and then writes every register it spans. Each write sends the
        /// whole cached byte, so other fields sharing that register are rewritten with their cached
        /// values.
        /// </summary>
        private void InterruptsForm_BitFieldChanged(object sender, string bfName, int bfValue, RegisterSpace registerSpace)
        {
            RegMaps[registerSpace].SetBitField(bfName, bfValue);

            foreach (var address in RegMaps[registerSpace].BitFields[bfName].RegisterAddresses)
            {
                registerMapForms?.Where(x => x.RegisterSpace == registerSpace).ToList()
                    .ForEach(x => x.UpdateRegisterValue(address));
                Comm_WriteByteAndLog(registerSpace, address, RegMaps[registerSpace].Registers[address].Value);
            }
        }
        /// <summary>
        /// Applies several field changes and then writes each affected register once in a single
        /// bulk transfer. If an unknown name throws partway through, the fields handled before it
        /// are already changed in the map but have not been written to the device.
        /// </summary>
        private void InterruptsForm_BitFieldsChanged(object sender, List<BitFieldNameValuePair> bitFields, RegisterSpace registerSpace)
        {
            var regAddresses = new List<int>();
            foreach (var bitField in bitFields)
            {

                RegMaps[registerSpace].BitFields.TryGetValue(bitField.Name, out var regMapDataBf);
                if (regMapDataBf == null)
                {
                    throw new ArgumentException("Bit Field, '" + bitField.Name + "', does not exist.");
                }

                RegMaps[registerSpace].SetBitField(bitField.Name, bitField.Value);
                // Removes duplicate addresses across fields. For example, field A at 0x10 and 0x11
                // plus field B at 0x11 gives {0x10, 0x11}.
                var newRegisters = regMapDataBf.RegisterAddresses.Where(x => !regAddresses.Contains(x));
                regAddresses.AddRange(newRegisters);
            }

            // Register bytes are collected only after all SetBitField calls, so a register shared
            // by several fields carries every update.
            var data = new List<(int Address, byte Value)>();
            foreach (var regAddress in regAddresses)
            {
                data.Add((regAddress, RegMaps[registerSpace].Registers[regAddress].Value));
                registerMapForms?.Where(x => x.RegisterSpace == registerSpace).ToList()
                    .ForEach(x => x.UpdateRegisterValue(regAddress));
            }

            Comm_WriteBytesAndLog(registerSpace, data);
        }

        /// <summary>
        /// Reads one field with no test-mode handling, throwing for an unknown name. It stores each
        /// register, refreshes the views and the GUI enable state, and always returns true.
        /// </summary>
        private bool InterruptsForm_RequestBitFieldRead(object sender, string name, out int value, RegisterSpace registerSpace)
        {
            RegMaps[registerSpace].BitFields.TryGetValue(name, out var regMapDataBf);
            if (regMapDataBf == null)
                throw new ArgumentException("Bit Field, '" + name + "', does not exist.");

            foreach (var address in regMapDataBf.RegisterAddresses)
            {
                Comm_ReadByteAndLog(registerSpace, address, out var value1);
                RegMaps[registerSpace].SetRegister((int)address, value1);
                registerMapForms?.Where(x => x.RegisterSpace == registerSpace).ToList()
                    .ForEach(x => x.UpdateRegisterValue(address));
            }

            UpdateGUIENState();

            // The value is taken from the field object after its registers have been stored, so it
            // is decoded from the bytes just read.
            value = (int) regMapDataBf.Value;
            return true;
        }

        /// <summary>
        /// Builds the set of unique registers behind the requested fields, reads them in one bulk
        /// call and stores the results in the map and views. An unknown name throws before any read
        /// happens.
        /// </summary>
        private bool InterruptsForm_RequestBitFieldsRead(object sender, List<string> names, out List<BitFieldNameValuePair> values, RegisterSpace registerSpace)
        {
            var regAddresses = new List<int>();
            values = new List<BitFieldNameValuePair>();
            foreach (var name in names)
            {
                RegMaps[registerSpace].BitFields.TryGetValue(name, out var regMapDataBf);
                if (regMapDataBf == null)
                    throw new ArgumentException("Bit Field, '" + name + "', does not exist.");
                var newRegisters = regMapDataBf.RegisterAddresses
                    .Where(x => !regAddresses.Contains(x));
                regAddresses.AddRange(newRegisters);

                values.Add(new BitFieldNameValuePair(name, (int) regMapDataBf.Value));
            }
            // Sorting passes the bulk read an ascending address list; for example {0x12, 0x10,
            // 0x11} becomes {0x10, 0x11, 0x12}.
            regAddresses.Sort();
            Comm_ReadBytesAndLog(registerSpace, regAddresses, out var data);
            foreach (var (Address, Value) in data)
            {
                RegMaps[registerSpace].SetRegister(Address, Value);
                registerMapForms?.Where(x => x.RegisterSpace == registerSpace).ToList()
                .ForEach(x => x.UpdateRegisterValue(Address));
            }
            return true;
        }

        /// <summary>
        /// The group-config label simply mirrors the current groupAddressModeEnabled flag.
        /// </summary>
        private void groupWriteForm_GroupModeStatusChanged(object sender, EventArgs e)
        {
            labelGroupConfig.Visible = groupAddressModeEnabled;
        }


        private void CommManager_ActiveMCLKChanged(double frequency)
        {
            blockDiagramForm?.UpdateMCLK(frequency);
        }

        /// <summary>
        /// The menu check drives the search bar of a control named "RegisterMapForm" anywhere
        /// inside the selected tab, including nested controls.
        /// </summary>
        private void searchBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (searchBarToolStripMenuItem.Enabled)
            {
                var regMapForm = ADITabControlMain.SelectedTab.Controls.Find("RegisterMapForm", true);
                if (regMapForm.Length > 0 && regMapForm[0] is RegisterMapForm)
                    ((RegisterMapForm)regMapForm[0]).SearchBarVisible = searchBarToolStripMenuItem.Checked;
            }
        }

        /// <summary>
        /// Keeps the search-bar menu item in step with the newly selected tab, and disables it when
        /// the tab has no control with that name.
        /// </summary>
        private void ADITabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            var regMapForm = ADITabControlMain.SelectedTab.Controls.Find("RegisterMapForm", true);
            if (regMapForm.Length > 0)
            {
                // If a control has the name but is not a RegisterMapForm, the item is enabled but
                // its check state is left unchanged.
                if (regMapForm[0] is RegisterMapForm)
                {
                    var registerMapForm = (RegisterMapForm)regMapForm[0];
                    searchBarToolStripMenuItem.Checked = registerMapForm.SearchBarVisible;
                }
                searchBarToolStripMenuItem.Enabled = true;
            }
            else
            {
                searchBarToolStripMenuItem.Checked = false;
                searchBarToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Accepts only file drops, shown with the copy cursor; any other data is refused.
        /// </summary>
        private void EVKitGUI_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Only the first dropped file is opened and passed to LoadConfigFile; any further dropped
        /// files are ignored.
        /// </summary>
        private void EVKitGUI_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[]) e.Data.GetData(DataFormats.FileDrop);
            var fileStream = File.OpenRead(files[0]);
            LoadConfigFile(fileStream);
        }

        /// <summary>
        /// Full connect sequence. If the interface is found, addresses are probed; if at least one
        /// non-group device responds, IDs and test-mode state are read for each address, otherwise
        /// the form falls back to demo mode.
        /// </summary>
        private void DUT_Connect()
        {
            deviceFound = false;
            if (ConnectToUSB())
            {
                pictureBoxDevTestModeState.Image = Resources.GreyStatus_15px;
                ResetAddressingObjects();
                var deviceFound = CommAddressInitialization();
                // Both operands are evaluated. A bus where only the group address answered has an
                // empty DUTAddressesOnBus, so it goes to demo mode.
                if (DUTAddressesOnBus.Count > 0 & deviceFound)
                {
                    groupWriteModeForm.SetAddresses(DUTAddressesOnBus, ActiveCommAddress);

                    // Items were added in ValidDUTAddresses order, so the first responding address
                    // becomes active.
                    comboBoxActiveDeviceAddress.SelectedIndex = 0;
                    ActiveCommAddress = Convert.ToByte(comboBoxActiveDeviceAddress.Items[0].ToString().Replace("0x", ""), 16);

                    foreach (byte DUTAddress in DUTAddressesOnBus)
                    {
                        ReadRevID(DUTAddress);
                        ReadDevID(DUTAddress);

                        // Device Test Mode Check

                        DevAddr_to_TestModeUserActivated[DUTAddress] = false;
                        var args = new CheckDeviceTestModeActiveArgs(Comm_ReadByte);
                        // A missing handler or a null result counts as not in test mode, because
                        // only an exact true is stored.
                        DevAddr_to_TestMode[DUTAddress] = CheckDeviceTestModeActive?.Invoke(this, args) == true;
                    }

                    registerMapForms?.ForEach(x => x.UpdateRegisterValues());

                    // A RevIDAddress of -1 skips showing the revision ID.
                    if (RevIDAddress != -1)
                    {
                        UpdateDisplayedRevID(dict_I2C_ADDR_TO_REVID[ActiveCommAddress]);
                    }

                    if (DevIDAddresses.Count() > 0 && !DevIDsAreExcluded)
                    {
                        UpdateDevID(dict_I2C_ADDR_TO_DEVID[ActiveCommAddress]);
                    }

                    // Recomputed the same way as in BlockDiagramForm_I2CGroupAddressEnableChanged,
                    // from whether the group address string is in the list.
                    groupAddressModeEnabled = comboBoxActiveDeviceAddress.Items.Contains($"0x{GroupCommAddress:X02}");

                    ClearStatusStripIndex(StatusStripMessageType.Alert);
                    WriteToStatusStrip($"EV System Ready", StatusStripMessageType.Status);
                }
                else
                {
                    EnterDemoMode();
                }
            }
            // Outside the if block this reads the field, which CommAddressInitialization or
            // EnterDemoMode has set to the detection result.
            blockDiagramForm?.UpdateBlockImage_DevConnected(deviceFound);
        }

        /*****************************************************************************
        * bool EVKitGUI::ConnectToUSB()
        * Summary: 
        *   This subroutine is called to manage all aspects of the tasks needed to connect 
        * to a USB device and update the GUI depending on the connection status. It has a
        * return on whether the device was found or not to be handled by additional logic in
        * this file that cascades from DUT_Connect.
        * **************************************************************************/
        private bool ConnectToUSB()
        {
            // The interface menu is rebuilt before the interface list is checked, and it may
            // select an active interface as a side effect.
            UpdateInterfaceMenu();
            RedrawRegMap(RegisterSpace.AUDINT);
            RedrawRegMap(RegisterSpace.SWMaster);
            var connectedInterfaces = commManager.ConnectedInterfaces;
            if (connectedInterfaces.Count() == 0)
            {
                ClearStatusStrip();
                WriteToStatusStrip($"Interface Not Found", StatusStripMessageType.Alert);
                WriteToStatusStrip("EV System Not Ready", StatusStripMessageType.Status);
                EnterDemoMode();
                return false;
            }
            var currentInterface = readInterfaceFirmwareBanner();
            WriteToStatusStrip($"USB Connected", StatusStripMessageType.Alert);
            WriteToStatusStrip($"{currentInterface}", StatusStripMessageType.Interface);
            WriteToStatusStrip($"Interface Ready", StatusStripMessageType.Status);
            // Pumps pending messages so the status strip repaints before address probing starts.
            Application.DoEvents();
            return true;
        }

        /// <summary>
        /// Clears the address list and every per-address dictionary, so no stale address or ID
        /// survives a reconnect or a move to demo mode.
        /// </summary>
        private void ResetAddressingObjects()
        {
            comboBoxActiveDeviceAddress.Items.Clear();
            comboBoxActiveDeviceAddress.Text = "";
            Application.DoEvents();
            DUTAddressesOnBus.Clear();
            dict_I2C_ADDR_TO_REVID.Clear();
            dict_I2C_ADDR_TO_DEVID.Clear();
            DevAddr_to_TestMode.Clear();
            DevAddr_to_TestModeUserActivated.Clear();
        }
        /// <summary>
        /// Probes each valid address and returns whether any responded. Every response switches to
        /// evaluation mode and adds the address to the list. The group address is listed but kept
        /// out of DUTAddressesOnBus and the test-mode dictionaries.
        /// </summary>
        private bool CommAddressInitialization()
        {
            deviceFound = false;
            foreach (byte DeviceAddress in ValidDUTAddresses)
            {
                if (commManager.DevicePresent(RegisterSpace.DUT, DeviceAddress))
                {
                    EnterEvalMode();
                    Application.DoEvents();
                    comboBoxActiveDeviceAddress.Items.Add($"0x{DeviceAddress:X2}");
                    if (DeviceAddress != GroupCommAddress)
                    {
                        DUTAddressesOnBus.Add(DeviceAddress);
                        // When a handler exists, its result is not stored here; DUT_Connect
                        // records it later. Without a handler, false entries are added so later
                        // lookups find the key.
                        if (CheckDeviceTestModeActive != null)
                        {
                            var args = new CheckDeviceTestModeActiveArgs(Comm_ReadByte);
                            CheckDeviceTestModeActive.Invoke(this, args);
                        }
                        else
                        {
                            DevAddr_to_TestModeUserActivated.Add(DeviceAddress, false);
                            DevAddr_to_TestMode.Add(DeviceAddress, false);
                        }
                    }
                    deviceFound = true;
                    WriteToStatusStrip($"I2C Device Detected", StatusStripMessageType.Hardware);
                }
            }
            if (!deviceFound)
            {
                WriteToStatusStrip($"I2C Device Not Detected", StatusStripMessageType.Hardware);
                WriteToStatusStrip($"Device Detection Fail", StatusStripMessageType.Alert);
            }
            return deviceFound;
        }

        /// <summary>
        /// Rebuilds the interface menu from the connected boards and makes sure one entry is
        /// checked.
        /// </summary>
        private void UpdateInterfaceMenu()
        {
            interfaceSelectionToolStripMenuItem.DropDownItems.Clear();
            audioInterface3AdvancedUsersToolStripMenuItem.Visible = false;
            audioInterface4AdvancedUsersToolStripMenuItem.Visible = false;
            int num = 0;
            bool flag = false;

            foreach (var connectedInterface in commManager.ConnectedInterfaces)
            {
                switch (connectedInterface.Type)
                {
                    case CommInterfaceType.AUDINT3:
                        // Under SoundWire, AUDINT3 boards are left out of the menu entirely, not
                        // just hidden from the advanced menu.
                        if (ActiveCommProtocol == Protocol.SoundWire)
                            continue;
                        audioInterface3AdvancedUsersToolStripMenuItem.Visible = true;
                        break;
                    case CommInterfaceType.AUDINT4:
                        audioInterface4AdvancedUsersToolStripMenuItem.Visible = true;
                        break;
                    default:
                        break;
                }

                var toolStripMenuItem = new ToolStripMenuItem();
                toolStripMenuItem.Name = "Board" + num.ToString();
                // Produces labels such as "AUDINT4 HW, S/N:" followed by the serial number; only
                // AUDINT4 gets the " HW" suffix.
                toolStripMenuItem.Text = connectedInterface.Type.ToString() +
                                         (connectedInterface.Type == CommInterfaceType.AUDINT4 ? " HW" : "") +
                                         ", S/N:" + connectedInterface.SerialNumber;
                toolStripMenuItem.Checked = commManager.ActiveInterfaceSerialNumber == connectedInterface.SerialNumber;
                toolStripMenuItem.Click += MenuInterfaceBoardList_Click;
                toolStripMenuItem.Tag = connectedInterface;
                flag |= toolStripMenuItem.Checked;
                interfaceSelectionToolStripMenuItem.DropDownItems.Add(toolStripMenuItem);
            }

            // If no entry matches the active serial number, the last listed board is made active
            // and checked. An empty menu leaves the selection unchanged.
            if (!flag)
            {
                int count = interfaceSelectionToolStripMenuItem.DropDownItems.Count;
                if (count == 0)
                    return;

                var res = (ToolStripMenuItem)interfaceSelectionToolStripMenuItem.DropDownItems[count - 1];
                var tag = (CommInterfaceInfo)res.Tag;
                commManager.SelectActiveInterface(tag.Type, tag.SerialNumber, ActiveCommProtocol);
                res.Checked = true;
            }
        }

        /// <summary>
        /// Disconnecting only switches to demo mode and redraws the block image, using deviceFound
        /// after EnterDemoMode has cleared it.
        /// </summary>
        private void DUT_Disconnect()
        {
            WriteToStatusStrip("USB Disconnecting", StatusStripMessageType.Alert);
            EnterDemoMode();
            blockDiagramForm?.UpdateBlockImage_DevConnected(deviceFound);
        }

        /* This following helper subroutine is called whenever the device is not properly accessible, either
         * At startup or because is disconnected. It clears the hardware field of the status strip
         * and sets the GUI bool "deviceFound" to false
         */
        private void ClearDUTSpecificFields()
        {
            ClearStatusStripIndex(StatusStripMessageType.Hardware);
            deviceFound = false;
        }


        /* This following helper subroutine is called whenever the Interface board is not properly accessible,
         * either at default setup, or because is disconnected. It reports the Interface as disconnected
         * and the EV system as not ready in the status strip
         */
        private void ClearINTSpecificFields()
        {
            WriteToStatusStrip($"Interface Disconnected", StatusStripMessageType.Interface);
            WriteToStatusStrip("EV System Not Ready", StatusStripMessageType.Status);
        }


        /// <summary>
        /// Resets the addressing state and disables hardware actions. It refills the address list
        /// with every valid address so pages can still be browsed without hardware. Interface
        /// fields are cleared only when no interface board is connected.
        /// </summary>
        private void EnterDemoMode()
        {
            demoMode = true;
            if (commManager.ConnectedInterfaces.Count() == 0)
            {
                ClearINTSpecificFields();
            }

            ClearDUTSpecificFields();
            ResetAddressingObjects();
            WriteToStatusStrip("EV System Not Ready", StatusStripMessageType.Status);
            WriteToStatusStrip($"Demo Mode", StatusStripMessageType.Alert);
            labelDemo.Visible = true;


            comboBoxActiveDeviceAddress.Items.Clear();
            // These entries come from the valid-address list, not from a probe, so they do not
            // show which devices are actually present.
            foreach (byte DeviceAddress in ValidDUTAddresses)  // Update comboBoxActiveDeviceAddress for DUT pages
            {
                comboBoxActiveDeviceAddress.Items.Add($"0x{DeviceAddress:X2}");
            }

            comboBoxActiveDeviceAddress.Text = "";
            comboBoxActiveDeviceAddress.SelectedIndex = -1;

            buttonConnect.Text = "Connect";
            connectToolStripMenuItem.Enabled = true;

            buttonReadAll.Enabled = false;
            buttonWriteAll.Enabled = false;
            readAllToolStripMenuItem.Enabled = false;
            writeAllToolStripMenuItem.Enabled = false;
            groupWriteModeToolStripMenuItem.Enabled = false;

            readRevIDToolStripMenuItem.Enabled = false;
            readDevIDToolStripMenuItem.Enabled = false;
            Application.DoEvents();
        }

        /// <summary>
        /// The reverse of EnterDemoMode for the flags and controls, but it does not touch the
        /// address list or the status strip.
        /// </summary>
        private void EnterEvalMode()
        {
            demoMode = false;
            labelDemo.Visible = false;

            buttonConnect.Text = "Disconnect";
            connectToolStripMenuItem.Enabled = false;
         
            buttonReadAll.Enabled = true;
            buttonWriteAll.Enabled = true;
            readAllToolStripMenuItem.Enabled = true;
            writeAllToolStripMenuItem.Enabled = true;
            groupWriteModeToolStripMenuItem.Enabled = true;

            readRevIDToolStripMenuItem.Enabled = true;
            readDevIDToolStripMenuItem.Enabled = true;
            Application.DoEvents();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DUT_Connect();
        }

        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DUT_Disconnect();
        }

        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The form itself is passed as the sender, not the menu item.
            ADIButtonReset_Click(this, e);
        }

        private void readAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonReadAll_Click(sender, e);
        }

        private void writeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonWriteAll_Click(sender, e);
        }

        private void readRevIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reading the revision ID clears both test-mode flags for the active address and greys
            // the test-mode icon.
            DevAddr_to_TestModeUserActivated[ActiveCommAddress] = false;
            DevAddr_to_TestMode[ActiveCommAddress] = false;
            var revIDValue = ReadRevID(ActiveCommAddress);
            UpdateDisplayedRevID(revIDValue);
            pictureBoxDevTestModeState.Image = Resources.GreyStatus_15px;
        }

        private void readDevIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same test-mode reset as the revision ID read, applied before the device IDs are read
            // and shown.
            DevAddr_to_TestModeUserActivated[ActiveCommAddress] = false;
            DevAddr_to_TestMode[ActiveCommAddress] = false;
            var DevIDValues = ReadDevID(ActiveCommAddress);          
            UpdateDevID(DevIDValues);
            pictureBoxDevTestModeState.Image = Resources.GreyStatus_15px;
        }

        private void audioInterface3AdvancedUsersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowAI3GUI();
        }
        private void audioInterface4AdvancedUsersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowAI4GUI();
        }
        private void MenuInterfaceBoardList_Click(object sender, EventArgs e)
        {
            // The Tag was set to the board's CommInterfaceInfo in UpdateInterfaceMenu. Check marks
            // are not updated here.
            var tag = (CommInterfaceInfo)((ToolStripMenuItem)sender).Tag;
            commManager.SelectActiveInterface(tag.Type, tag.SerialNumber, ActiveCommProtocol);
        }

        private void groupWriteModeModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When group mode is unavailable, the configuration dialog opens; otherwise the group
            // address is selected as the active address.
            if (!groupAddressModeEnabled)
                groupWriteModeForm.ShowDialog();
            else
                comboBoxActiveDeviceAddress.SelectedItem = $"0x{GroupCommAddress:X02}";
        }


        private void communicationLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The log tab is shown by adding it back and hidden by removing it from the tab
            // control.
            if (communicationLogToolStripMenuItem.Checked)
                MakeTabPageVisible(tabPageLog);
            else
                ADITabControlMain.Controls.Remove(tabPageLog);
        }
    }
}
