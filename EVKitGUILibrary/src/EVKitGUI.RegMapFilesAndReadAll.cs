/*
 * Handles the main form's menu and button actions for register maps and hardware. It converts a
 * comma-separated bit-field table into an IP-XACT register description saved on the desktop, and
 * exports the loaded DUT register map as bit-field or register CSV tables. It also opens the help,
 * link, release-notes and about windows, sets the software enable bit and updates the controls
 * when the active device address changes. The read-all handler reads every loaded register space
 * back from hardware. The handlers share the form's register maps (DUTRegMap and RegMaps), the
 * comm layer and the child forms, and they refresh the register map forms, block diagram and
 * enable-state display after register values change.
 */
using LookAndFeel;
using CommManager;
using RegisterMapTypes;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using EVKitGUILibrary.Properties;
using System.Text;
using System.Diagnostics;
using System.Deployment.Application;

namespace EVKitGUILibrary
{
    public partial class EVKitGUI : Form
    {
        #region Constructors

        #endregion Constructors
        #region BlockDiagramForm

        #endregion
        #region Generate Register Map Files



        /// <summary>
        /// Reads the chosen CSV file line by line and builds an XML document from a blank template
        /// resource. The first line is checked as the header. Each later row becomes one field, and
        /// consecutive rows that share an address text are grouped into one register. The finished
        /// document is written to a folder on the desktop; any validation error returns early and
        /// writes nothing.
        /// </summary>
        private void convertBFTableToRegMapFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = ".csv";
            dlg.Title = "Load Reg Map Table for RegMap IPXACT Creation";
            dlg.AddExtension = true;
            dlg.Filter = Application.ProductName.ToString() + " Bit Field Table (*." + dlg.DefaultExt + ")|*." + dlg.DefaultExt;
            dlg.FilterIndex = 1;

            // Show open file dialog box
            DialogResult result = dlg.ShowDialog();

            // Process open file dialog box results
            if (result == DialogResult.OK)
            {
                #region XML Namespace
                // Every element name is qualified with this namespace, so the template lookups and
                // the new elements must use the same namespace as the template itself.
                string ns = "http://www.spiritconsortium.org/XMLSchema/SPIRIT/1685-2009";

                XName element_component = XName.Get("component", ns);
                XName element_memoryMaps = XName.Get("memoryMaps", ns);
                XName element_memoryMap = XName.Get("memoryMap", ns);
                XName element_addressBlock = XName.Get("addressBlock", ns);
                XName element_register = XName.Get("register", ns);
                XName element_field = XName.Get("field", ns);

                XName element_baseAddress = XName.Get("baseAddress", ns);
                XName element_addressOffset = XName.Get("addressOffset", ns);
                XName element_name = XName.Get("name", ns);
                XName element_displayName = XName.Get("displayName", ns);
                XName element_description = XName.Get("description", ns);
                XName element_address = XName.Get("address", ns);
                XName element_offset = XName.Get("offset", ns);
                XName element_size = XName.Get("size", ns);
                XName element_reset = XName.Get("reset", ns);
                XName element_value = XName.Get("value", ns);
                XName element_bitOffset = XName.Get("bitOffset", ns);
                XName element_bitWidth = XName.Get("bitWidth", ns);
                XName element_access = XName.Get("access", ns);
                #endregion
                XDocument xDoc;
                string tmpName, tmpVal;
                using (StreamReader sr = new StreamReader(dlg.FileName))
                { 
                    // True only until the first line has been read; that line is treated as the
                    // header and is never added as a field.
                    bool headerRead = true;
                    // Holds the address text of the register being built. It stays empty until the
                    // first data row, and the comparison is textual, so "0x10" and "0x0010" count
                    // as different registers.
                    string regAddr = "";

                    XElement regMapNode;
                    int currMapAddress;

                    XElement currentRegister;
                    int resetSum;


                    // The blank template is parsed from a resource string, and its
                    // component/memoryMaps/memoryMap chain must exist, because the address block
                    // is appended to that memoryMap element.
                    using (MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(Resources.BlankIPXACT)))
                    {
                        xDoc = XDocument.Load(ms);
                        regMapNode = xDoc.Element(element_component)
                        .Element(element_memoryMaps)
                        .Element(element_memoryMap);
                    }
                    currMapAddress = 0;
                    // Placeholder register with an empty reset value, so the first address change
                    // has a reset element to write into; this placeholder is never added to the
                    // document.
                    currentRegister = new XElement(element_register,
                                                        new XElement(element_reset, new XElement(element_value))
                                                    );

                    


                    resetSum = 0;
                    while (!sr.EndOfStream)
                    {
                        // Fields are split on every comma with no quote handling, so field text
                        // must not contain commas.
                        string[] s = sr.ReadLine().Split(',');

                        if (headerRead)
                        {
                            string errormessage = "Bit Field Table must have the following ordered Columns:\n\nBit Field Name\nRegister Name\nRegister Address\nWidth\nPOR\nAccess Type";
                            // The header must have exactly seven columns with these exact names in
                            // this order; any mismatch shows the message and abandons the
                            // conversion.
                            if (s.Length != 7) { MessageBox.Show(errormessage); return; }
                            if (s[0] != "Bit Field Name") { MessageBox.Show(errormessage); return; }
                            if (s[1] != "Register Name") { MessageBox.Show(errormessage); return; }
                            if (s[2] != "Register Address") { MessageBox.Show(errormessage); return; }
                            if (s[3] != "Width") { MessageBox.Show(errormessage); return; }
                            if (s[4] != "Offset") { MessageBox.Show(errormessage); return; }
                            if (s[5] != "POR") { MessageBox.Show(errormessage); return; }
                            if (s[6] != "Access Type") { MessageBox.Show(errormessage); return; }
                            headerRead = false;
                        }
                        else
                        {
                            // The first data row creates the only address block, and its base
                            // address text is copied from that row's address column.
                            if (regAddr == "") // The first line will be caught by this if statement to define an address since it isnt known by the declaration of section xml
                            {
                                regMapNode.Add(
                                    new XElement(element_addressBlock,
                                        new XElement(element_name, "AddressBlock"),
                                        new XElement(element_baseAddress, s[2])
                                    )
                                );
                                // Base-16 parsing accepts an optional 0x prefix, so "0x0010" gives
                                // 16; later register offsets are measured from this value.
                                currMapAddress = Convert.ToInt32(s[2], 16);
                            }

                            // A new register starts whenever the address text changes, so all rows
                            // for one register must be adjacent; if an address reappears later, a
                            // second register with the same offset is created.
                            if (s[2] != regAddr)
                            {
                                // Stores the finished register's reset value as a decimal string
                                // before the accumulator is cleared; on the first data row this
                                // writes into the unused placeholder.
                                currentRegister.Element(element_reset).Element(element_value).Value = resetSum.ToString();
                                resetSum = 0;

                                regAddr = s[2];
                                // Offset is relative to the block base. For example, base 0x0010
                                // and row address 0x0013 give 3, which is written as "0x3".
                                int offset = Convert.ToInt32(regAddr, 16) - currMapAddress;
                                // Each register is declared 8 bits wide, and its name and display
                                // name are the register name with surrounding quotes removed.
                                currentRegister = new XElement(element_register,
                                                        new XElement(element_name, s[1].Trim('"')),
                                                        new XElement(element_displayName, s[1].Trim('"')),
                                                        new XElement(element_description, ""),
                                                        new XElement(element_addressOffset, "0x" + offset.ToString("X")),
                                                        new XElement(element_size, "8"),
                                                        new XElement(element_reset, new XElement(element_value, ""))
                                                    );
                                regMapNode.Element(element_addressBlock).Add(currentRegister);
                            }

                            // Maps the table's W, R and RW codes to IP-XACT access values; any
                            // other code stops the whole conversion with no file written.
                            string access = "read-only";
                            switch (s[6])
                            {
                                case "W":
                                    access = "write-only";
                                    break;
                                case "R":
                                    access = "read-only";
                                    break;
                                case "RW":
                                    access = "read-write";
                                    break;
                                default:
                                    MessageBox.Show("Unknown Access Type: " + s[6] + ".");
                                    return;
                            }
                            // The Offset and Width columns are copied as text into bitOffset and
                            // bitWidth, and the field name is used as both name and display name.
                            currentRegister.Add(new XElement(element_field,
                                                        new XElement(element_name, s[0]),
                                                        new XElement(element_displayName, s[0]),
                                                        new XElement(element_description, ""),
                                                        new XElement(element_bitOffset, s[4]),
                                                        new XElement(element_bitWidth, s[3]),
                                                        new XElement(element_access, access)
                                                    )
                                            );

                            // POR is parsed as hex and shifted left by the decimal Offset column,
                            // then summed. POR 0x3 at offset 4 adds 48, and POR 0x1 at offset 0
                            // adds 1, giving 49. Width is not used here, so each POR must already
                            // fit its field.
                            resetSum += Convert.ToInt32(s[5], 16) << Convert.ToInt32(s[4]);

                        }


                    }

                    // Closes the last register after the loop; with no data rows this only touches
                    // the placeholder, and the saved document has no address block.
                    currentRegister.Element(element_reset).Element(element_value).Value = resetSum.ToString();

                }

                // The output name keeps the input file name up to its first dot, so "chip.v2.csv"
                // becomes "chip.xml".
                tmpName = System.IO.Path.GetFileName(dlg.FileName).Split('.')[0] + ".xml";
                // Output goes to a fixed folder on the user's desktop, which is created if absent;
                // a file with the same name is overwritten.
                tmpVal = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + @"\Converted_BFTableFiles";

                if (!Directory.Exists(tmpVal))
                {
                    Directory.CreateDirectory(tmpVal);
                }

                // The XML is written as text and no message is shown on success.
                System.IO.File.WriteAllText(tmpVal + @"\" + tmpName, xDoc.ToString());
            }
        }

        /// <summary>
        /// Walks every register and bit field in DUTRegMap, builds the CSV text in memory, then
        /// asks for a save path. The header matches the columns the converter above checks for, and
        /// cancelling the dialog discards the text.
        /// </summary>
        private void generateBFTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string buffer = "Bit Field Name,Register Name,Register Address,Width,Offset,POR,Access Type\n";

            foreach (RegisterMapTypes.Register reg in DUTRegMap.Registers.Values)
            {
                foreach (RegisterMapTypes.IBitField bf in reg.BitFields)
                {
                    // The register name is wrapped in quotes, which the converter trims off when
                    // it reads the table back.
                    buffer += bf.Name + ",\"";

                    int offset;
                    if (bf is RegisterMapTypes.BitField)
                    {
                        // The register address is formatted as four hex digits, for example
                        // 0x0012.
                        buffer += ((RegisterMapTypes.BitField)bf).RegisterName + "\",0x" + ((RegisterMapTypes.BitField)bf).RegisterAddress.ToString("X4") + ",";
                        offset = ((RegisterMapTypes.BitField)bf).Offset;
                    }
                    else if (bf is RegisterMapTypes.BitFieldFragment)
                    {
                        buffer += ((RegisterMapTypes.BitFieldFragment)bf).RegisterName + "\",0x" + ((RegisterMapTypes.BitFieldFragment)bf).RegisterAddress.ToString("X4") + ",";
                        offset = ((RegisterMapTypes.BitFieldFragment)bf).Offset;
                    }
                    else
                    {
                        // Any other bit field type aborts the export before the save dialog is
                        // shown.
                        throw new InvalidDataException("Unknown bit field type.");
                    }

                    buffer += bf.Width + ",";
                    buffer += offset + ",";
                    // The reset value uses two hex digits when the width is over 4 bits and one
                    // otherwise. Width 3 with reset 5 gives "0x5", and width 8 with reset 10 gives
                    // "0x0A".
                    buffer += "0x" + bf.ResetValue.ToString("X" + (bf.Width > 4 ? 2 : 1)) + ",";

                    string itemName;
                    // The access type name is shortened by removing "ead" and then "rite", so a
                    // name such as ReadWrite becomes RW, matching the codes the converter accepts.
                    itemName = bf.AccessType.ToString().Replace("ead", "").Replace("rite", "");

                    buffer += itemName + "\n";
                }
            }

            // Create new save file dialog
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = ".csv";
            dlg.Title = "Save Reg Map Bit Field Table";
            dlg.AddExtension = true;
            dlg.Filter = Application.ProductName.ToString() + " Bit Field Table (*." + dlg.DefaultExt + ")|*." + dlg.DefaultExt;
            dlg.FilterIndex = 1;

            // Show save file dialog box
            DialogResult result = dlg.ShowDialog();

            // Process save file dialog box results
            if (result == DialogResult.OK)
            {
                System.IO.File.WriteAllText(dlg.FileName, buffer);
            }
        }

        /// <summary>
        /// Builds a one-row-per-register CSV from DUTRegMap with address, name, shortened access
        /// type, reset value and mask, then writes it to a user-chosen path.
        /// </summary>
        private void generateRegMapTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string buffer = "Register Address,Register Name,Access Type,Default POR,Mask\n";

            foreach (IRegister reg in DUTRegMap.Registers.Values)
            {
                // The cast requires every register in the map to be a Register; any other
                // IRegister implementation throws here.
                var reg2 = (Register)reg;
                buffer += "0x" + reg2.Address.ToString("X4") + ",";
                buffer += reg2.Name + ",";
                buffer += reg2.AccessType.ToString().Replace("ead", "").Replace("rite", "") + ",";
                // The reset value and mask are formatted with at least two hex digits, for example
                // 0x0A.
                buffer += "0x" + reg2.ResetValue.ToString("X2") + ",";
                buffer += "0x" + reg2.Mask.ToString("X2");

                buffer += "\n";
            }

            // Create new save file dialog
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = ".csv";
            dlg.Title = "Save Reg Map Register Table";
            dlg.AddExtension = true;
            dlg.Filter = Application.ProductName.ToString() + " Register Table (*." + dlg.DefaultExt + ")|*." + dlg.DefaultExt;
            dlg.FilterIndex = 1;

            // Show save file dialog box
            DialogResult result = dlg.ShowDialog();

            // Process save file dialog box results
            if (result == DialogResult.OK)
            {
                System.IO.File.WriteAllText(dlg.FileName, buffer);
            }
        }
        #endregion
        #region Help & Contact Menu
        /// <summary>
        /// Shows a fixed help message box.
        /// </summary>
        private void viewHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("For Help visit ADIs webside. https://www.support.example/", "Help");
        }


        private void jIRAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An empty link string means no link is configured, so a message is shown instead;
            // otherwise the shell opens the link.
            if (JiraWebLink == "") { MessageBox.Show("This link is not implemented"); return; }
            System.Diagnostics.Process.Start(JiraWebLink);
        }

        private void boardTrackerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same empty-check and shell launch as above, using the board tracker link.
            if (BoardTrackerWebLink == "") { MessageBox.Show("This link is not implemented"); return; }
            System.Diagnostics.Process.Start(BoardTrackerWebLink);
        }

        private void regmapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern, using the register map link.
            if (RegmapWebLink == "") { MessageBox.Show("This link is not implemented"); return; }
            System.Diagnostics.Process.Start(RegmapWebLink);
        }

        private void eVKitHardwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern, using the hardware link.
            if (EvkitHardwareWebLink == "") { MessageBox.Show("This link is not implemented"); return; }
            System.Diagnostics.Process.Start(EvkitHardwareWebLink);
        }

        private void revisionHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Test mode selects the internal release notes. The resource is looked up in the entry
            // assembly under the product name, a dot and the file name.
            string releaseNotesPath = GUITestMode ? this.ReleaseNotesInternalFileName : this.ReleaseNotesFileName;
            ReleaseNotesForm releaseNotesForm = new ReleaseNotesForm(
                Assembly.GetEntryAssembly().GetManifestResourceStream(Application.ProductName + "." + releaseNotesPath)
            );
            releaseNotesForm.Show();
        }




        /// <summary>
        /// Reuses the splash screen as a modal about box; showing its OK button and disabling its
        /// timer keeps it open until the user closes it.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.splashScreen.btn_OK.Visible = true;
            this.splashScreen.EnableTimer = false;
            this.splashScreen.ShowDialog();
        }


        #endregion
        #region EN_Bit_Specific_Functionality

        private void buttonSWEN0_Click(object sender, EventArgs e)
        {
            // Looks up the enable bit field only to find its register address; the cast below
            // requires the field to be a BitField.
            DUTRegMap.BitFields.TryGetValue(this.ENBitName, out IBitField ENBitField);
            // The model is updated before the write, so the register value sent below already
            // includes the new bit.
            DUTRegMap.SetBitField(this.ENBitName, 0);//Sets the SW EN bit to disable HW ENABLE pin
            IRegister reg = DUTRegMap.Registers[((BitField)ENBitField).RegisterAddress]; ;

            //Update the single register map form that conatins the sw enable bit
            registerMapForms?
                .Where(x => x.RegisterSpace == RegisterSpace.DUT)
                .ToList().ForEach(x => x.UpdateRegisterValue(reg.Address));

            // The whole register byte is written, so the other bits in that register are sent with
            // their current model values.
            this.Comm_WriteByteAndLog(RegisterSpace.DUT, reg.Address, reg.Value);
            blockDiagramForm?.UpdateBitField(ENBitName, RegisterSpace.DUT);
            // Refreshes the displayed enable state after the block diagram has been updated.
            UpdateGUIENState();
        }

        private void buttonSWEN1_Click(object sender, EventArgs e)
        {
            // Same sequence as the handler above, but it sets the enable bit to 1.
            DUTRegMap.BitFields.TryGetValue(this.ENBitName, out IBitField ENBitField);
            DUTRegMap.SetBitField(this.ENBitName, 1);//Sets the SW EN bit to disable HW ENABLE pin
            IRegister reg = DUTRegMap.Registers[((BitField)ENBitField).RegisterAddress];

            //Update the single register map form that conatins the sw enable bit
            registerMapForms?
                .Where(x => x.RegisterSpace == RegisterSpace.DUT)
                .ToList().ForEach(x => x.UpdateRegisterValue(reg.Address));

            // Writes the full byte holding the enable bit, using the model value updated two steps
            // earlier.
            this.Comm_WriteByteAndLog(RegisterSpace.DUT, reg.Address, reg.Value);
            blockDiagramForm?.UpdateBitField(ENBitName, RegisterSpace.DUT);
            UpdateGUIENState();
        }
        #endregion
        #region Register_Map_Functionality


        #endregion
        #region Comm_and_UI_Object_Declarations

        #region INTERUPT Form

        #endregion
        #endregion Properties
        #region UI_Interaction_including_Read-Write_from_Textboxes
       
        /// <summary>
        /// This should update the label that shows the address of where we are writing to, as well as the Rev ID of the current device.
        /// </summary>
        private void comboBoxActiveDeviceAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty selection sets the active address to 255 and shows a blank address
            // placeholder on the block diagram.
            if (this.comboBoxActiveDeviceAddress.Text == "")
            {
                this.ActiveCommAddress = 255;
                this.blockDiagramForm?.SetAddrLabel("0x__");
            }
            else
            {
                // The selected text is parsed as hex after "0x" is removed, so "0x3A" becomes 58;
                // the value must fit in a byte.
                this.ActiveCommAddress = Convert.ToByte(
                    this.comboBoxActiveDeviceAddress.SelectedItem.ToString().Replace("0x", ""),
                    16);
                this.blockDiagramForm?.SetAddrLabel(this.comboBoxActiveDeviceAddress.SelectedItem.ToString());
                this.WriteToStatusStrip(string.Format("Active Device: 0x{0}", this.ActiveCommAddress.ToString("X2")), StatusStripMessageType.Hardware);
            }

            // A rev ID address of -1 means there is no rev ID register, and the cached rev ID is
            // shown only if one is known for this address.
            if( RevIDAddress != -1 )
            {
                if (dict_I2C_ADDR_TO_REVID.ContainsKey(this.ActiveCommAddress))
                    this.UpdateDisplayedRevID(this.dict_I2C_ADDR_TO_REVID[this.ActiveCommAddress]);
            }

            // The test-mode indicator is yellow only for an address flagged as being in test mode;
            // unflagged or unknown addresses get grey.
            if (EVKitGUI.DevAddr_to_TestMode.ContainsKey(this.ActiveCommAddress))
            {
                pictureBoxDevTestModeState.Image = DevAddr_to_TestMode[ActiveCommAddress] ? Resources.YellowStatus_15px : Resources.GreyStatus_15px;
            }
            else
            {
                pictureBoxDevTestModeState.Image = Resources.GreyStatus_15px;
            }

            // There are three cases. Addresses in the group write configuration lose all read
            // controls. The group comm address loses the read buttons but keeps the read menu
            // items. Any other address has all reads enabled.
            if (this.groupWriteModeForm.GroupModeEnabled &&
                this.groupWriteModeForm.GroupAddresses.Contains(this.ActiveCommAddress))
            {
                this.labelGroupConfig.Visible = true;
                this.ADIButtonRead.Enabled = false;
                this.buttonReadAll.Enabled = false;
                this.readAllToolStripMenuItem.Enabled = false;
                this.readRevIDToolStripMenuItem.Enabled = false;
                this.readDevIDToolStripMenuItem.Enabled = false;
            }
            else if (this.groupAddressModeEnabled && this.ActiveCommAddress == this.GroupCommAddress)
            {
                this.labelGroupAddressEnabled.Visible = true;
                this.buttonReadAll.Enabled = false;
                this.ADIButtonRead.Enabled = false;
                this.interruptStatusForm?.SetReadEnable(false);
                this.WriteToStatusStrip("Device Read Disabled", StatusStripMessageType.Alert);

                this.labelGroupConfig.Visible = false;
                this.readAllToolStripMenuItem.Enabled = true;
                this.readRevIDToolStripMenuItem.Enabled = true;
                this.readDevIDToolStripMenuItem.Enabled = true;
            }
            else
            {
                this.labelGroupAddressEnabled.Visible = false;
                this.buttonReadAll.Enabled = true;
                this.ADIButtonRead.Enabled = true;
                this.interruptStatusForm?.SetReadEnable(true);
                this.WriteToStatusStrip("Device Read Enabled", StatusStripMessageType.Alert);

                this.labelGroupConfig.Visible = false;
                this.readAllToolStripMenuItem.Enabled = true;
                this.readRevIDToolStripMenuItem.Enabled = true;
                this.readDevIDToolStripMenuItem.Enabled = true;
            }
        }

        #endregion UI_Interaction
        #region Connection
        /// <summary>
        /// This button is used to connect to the EVAL Board, Update this method as you see fit.
        /// </summary>
        private void buttonConnect_Click(object sender, EventArgs e)
        {
            //Check to see if they want to CONNECT or DISCONNECT with the EVAL Board
            if (this.buttonConnect.Text == "Connect")
            {
                // The button caption decides the direction; any other caption does nothing.
                this.DUT_Connect();
            }
            else if (this.buttonConnect.Text == "Disconnect")
            {
                this.DUT_Disconnect();
            }
        }

        #endregion Connection
        #region Form Mouse Pan Capability (DWELL)
        /// <summary>
        /// Reads the AUDINT, SWMaster and DUT register spaces, each only if loaded, into their
        /// register maps. It then refreshes every dependent form, stepping the status-strip
        /// progress bar and restoring its original value at the end.
        /// </summary>
        private void buttonReadAll_Click(object sender, EventArgs e)
        {
            ToolStripProgressBar progressBar = ADIStatusStrip1.SectionProgressBar;
            // The progress bar's current value and maximum are saved so the bar can be stepped as
            // fractions of the maximum and returned to its prior state afterwards.
            int tmpProgressBarValue = progressBar.Value;
            int tmpProgressBarMaximum = progressBar.Maximum;



            bool ReadSuccessful = true;


            // The MCLK frequency is queried and shown only for this interface type.
            if (commManager.ActiveInterfaceType == CommManager.CommInterfaceType.AUDINT4)
            {
                double freq = 0.0;
                commManager.AUDINT4.GetMclkFrequency(ref freq);
                blockDiagramForm?.UpdateMCLK(freq);
            }

            // Returns before any read when the group address is active, leaving the progress bar
            // and status untouched.
            if (this.ActiveCommAddress == this.GroupCommAddress)
                        return;

            progressBar.Value = 0;
            // Pumps UI messages so the bar reset is painted before the blocking reads start.
            Application.DoEvents();

                    if (RegMaps.ContainsKey(RegisterSpace.AUDINT))
                    {
                        var afeAddresses = RegMaps[RegisterSpace.AUDINT].AllRegisterAddresses.ToList();
                        // Outside test mode, registers listed as excluded for this space are
                        // skipped.
                        if (!GUITestMode) afeAddresses = afeAddresses.Where(x => !RegMaps[RegisterSpace.AUDINT].ExcludedRegisters.Contains(x)).ToList();

                        // Each space's result is combined with AND, so one failed space marks the
                        // whole read as failed while later spaces are still read.
                        ReadSuccessful &= this.Comm_ReadBytesAndLog(RegisterSpace.AUDINT, afeAddresses, out List<(int, byte)> afeValues);
                        foreach ((int address, byte value) in afeValues)
                            RegMaps[RegisterSpace.AUDINT].SetRegister(address, value);
                    }

                    //Reading DIGITAL
                    if (RegMaps.ContainsKey(RegisterSpace.SWMaster))
                    {
                        var digitalIsoAddresses = RegMaps[RegisterSpace.SWMaster].AllRegisterAddresses.ToList();

                        if (!GUITestMode) digitalIsoAddresses = digitalIsoAddresses.Where(x => !RegMaps[RegisterSpace.SWMaster].ExcludedRegisters.Contains(x)).ToList();

                        ReadSuccessful &= this.Comm_ReadBytesAndLog(
                            RegisterSpace.SWMaster, digitalIsoAddresses, out List<(int, byte)> digitalIsoValues,
                            0x6A);

                        foreach ((int address, byte value) in digitalIsoValues)
                            RegMaps[RegisterSpace.SWMaster].SetRegister(address, value);
                    }

                    if (RegMaps.ContainsKey(RegisterSpace.DUT))
                    {
                        IEnumerable<int> digitalAddresses;
                        // The rev ID and device ID registers are left out in both modes; test mode
                        // starts from all addresses, and normal mode starts only from non-test
                        // addresses.
                        if (GUITestMode)
                        {
                            // The revision ID and device ID registers are left out of the DUT
                            // read. Test mode reads all registers; otherwise only non-test
                            // registers are read.
                            if (this.DevIDAddresses.Count() > 0) digitalAddresses = DUTRegMap.AllRegisterAddresses.Where(x => x != RevIDAddress && !this.DevIDAddresses.Contains((int)x));
                            else digitalAddresses = DUTRegMap.AllRegisterAddresses.Where(x => x != RevIDAddress);
                        }
                        else
                        {
                            if (this.DevIDAddresses.Count() > 0) digitalAddresses = DUTRegMap.NonTestRegisterAddresses.Where(x => x != RevIDAddress && !this.DevIDAddresses.Contains((int)x));
                            else digitalAddresses = DUTRegMap.NonTestRegisterAddresses.Where(x => x != RevIDAddress);
                        }


                        // Applies the excluded-register filter outside test mode and turns the
                        // query into a concrete list.
                        if (!GUITestMode) digitalAddresses = digitalAddresses.Where(x => !RegMaps[RegisterSpace.DUT].ExcludedRegisters.Contains(x)).ToList();

                        // Splits the addresses into sets, each with condition writes to apply
                        // before reading it; writesPerformed returns the pairs that are written
                        // back after all reads.
                        var registerSets =
                            this.AddReadConditions(
                                RegisterSpace.DUT,
                                digitalAddresses,
                                out List<(int, byte)> writesPerformed);

                        this.WriteToStatusStrip("Reading Registers", StatusStripMessageType.Alert);
                        Application.DoEvents();

                        List<(int, byte)> digitalValues = new List<(int, byte)> { };
                        foreach (var set in registerSets)
                        {
                            foreach ((int address, byte value) in set.Conditions)
                            {
                                // Condition writes go to both the device and the model before the
                                // set is read.
                                this.Comm_WriteByteAndLog(RegisterSpace.DUT, address, value);
                                DUTRegMap.SetRegister(address, value);
                            }

                            // Refreshes the enable-state display after each set's condition writes
                            // have been applied to the model.
                            this.UpdateGUIENState();


                            //Reads the Main Digitally
                            ReadSuccessful &= this.Comm_ReadBytesAndLog(RegisterSpace.DUT,
                                set.Registers.Select(x => x.Item1).ToList(),
                                out List<(int, byte)> valuesRead);

                            digitalValues.AddRange(valuesRead);
                        }
                        // Read values are stored in the model only after every set has been read,
                        // so they replace any condition values the model held for the same
                        // addresses.
                        foreach ((int address, byte value) in digitalValues)
                            DUTRegMap.SetRegister(address, value);

                        // The writesPerformed pairs are written to the device and model after
                        // reading, so these values are the final model state for those addresses.
                        foreach ((int address, byte value) in writesPerformed)
                        {
                            this.Comm_WriteByteAndLog(RegisterSpace.DUT, address, value);
                            DUTRegMap.SetRegister(address, value);
                        }
                    }

                    // The status strip reports failure if any space's read failed.
                    if (ReadSuccessful == false)
                        this.WriteToStatusStrip("Read All Fail", StatusStripMessageType.Alert);
                    else
                        this.WriteToStatusStrip("Read All Successful", StatusStripMessageType.Alert);

            // The bar steps to 50, 75, 85 and then 100 percent of the saved maximum; for example,
            // a maximum of 200 gives 100, 150, 170 and 200.
            progressBar.Value = (int)(tmpProgressBarMaximum * 0.5); ;

            Application.DoEvents();

            progressBar.Value = (int)(tmpProgressBarMaximum * 0.75); ;

            Application.DoEvents();
            // Every open register map form reloads its values from the updated maps.
            this.registerMapForms?.ToList().ForEach(x => x.UpdateRegisterValues());

            this.blockDiagramForm?.UpdateAllBitFields();
            UpdateGUIENState();

            progressBar.Value = (int)(tmpProgressBarMaximum * 0.85); ;

            Application.DoEvents();

            // The interrupt status panel is refreshed after the block diagram and enable state.
            this.interruptStatusForm?.UpdatePanel();


            progressBar.Value = (int)(tmpProgressBarMaximum * 1);

            Application.DoEvents();

            // Restores the progress bar to the value it had before the read started.
            progressBar.Value = tmpProgressBarValue;


            Application.DoEvents();

            return;
        }

        #endregion

    }
}
