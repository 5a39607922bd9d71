/*
 * Reads a register map from SPIRIT 1685-2009 style XML into a RegMap. ParseRegMapFile walks each
 * addressBlock, each register inside it and each field inside that register. The private process
 * helpers each pull one tag's value, and every field is handed to RegMap.AddBitField. Fields whose
 * names contain "::" become fragments that RegMap gathers into multi-register fields; once all
 * blocks are read, incomplete groups are turned back into plain fields or rejected. The address
 * width found in the first base address is kept on the parser, and RegMap creates a new parser per
 * file and copies that width afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace RegisterMapTypes
{
    internal class PDPXmlParser
    {
        // http://www.spiritconsortium.org/XMLSchema/SPIRIT/1685-2009
        private const string nmspace = "http://www.spiritconsortium.org/XMLSchema/SPIRIT/1685-2009";
        /// <summary>
        /// Marks a field name as a fragment of a multi-register field, as in GAIN::7:4::, whose low
        /// bit is 4.
        /// </summary>
        private const string multiRegisterBitFieldDesignator = "::";
        /// <summary>
        /// Fixed by the first base address read; later blocks must match it.
        /// </summary>
        internal AddressWidth RegisterAddressWidth { get; private set; }

        private const string nameTagName = "name";
        private const string valueTagName = "value";
        private const string displayNameTagName = "displayName";
        private const string descriptionTagName = "description";
        private const string addressBlockTagName = "addressBlock";
        private const string baseAddressTagName = "baseAddress";
        private const string registerTagName = "register";
        private const string addressOffsetTagName = "addressOffset";
        private const string resetTagName = "reset";
        private const string bitFieldTagName = "field";
        private const string bitFieldOffsetTagName = "bitOffset";
        private const string bitFieldWidthTagName = "bitWidth";
        private const string accessTypeTagName = "access";
        private const string parametersTagName = "parameters";
        private const string vendorExtensionsTagName = "vendorExtensions";

        /// <summary>
        /// False until processBaseAddrTag has seen its first base address and fixed
        /// RegisterAddressWidth.
        /// </summary>
        private bool registerWidthSet;

        /// <summary>
        /// When UseCustomerFacingNames is true, a field's customerfacing_mnemonic replaces its name
        /// tag as the key it is stored under, while the display name comes from that mnemonic
        /// whenever one exists. Throws InvalidDataException for bad base addresses or incomplete
        /// fragments; XML and number parsing failures propagate as well.
        /// </summary>
        internal void ParseRegMapFile(Stream pdpFileStream, RegMap regStore, bool UseCustomerFacingNames = true)
        {
            try
            {
                XElement fileAsXElement = XElement.Load(pdpFileStream);
                BitField bitFieldReg;
                IEnumerable<XElement> addressBlockTags = 
                    fileAsXElement.Descendants(XName.Get(addressBlockTagName, nmspace));
                XName registerTag = XName.Get(registerTagName, nmspace);
                XName bitFieldTag = XName.Get(bitFieldTagName, nmspace);
                foreach (XElement addressBlock in addressBlockTags)
                {
                    int baseAddress = processBaseAddrTag(addressBlock);
                    // A block that is not exported forces every register and field inside it to
                    // false, without reading their own export tags.
                    bool registerBlockExportToDatasheet = processExportToDatasheetTag(addressBlock);
                    foreach (XElement reg in addressBlock.Elements(registerTag))
                    {
                        string registerDisplayName = processDisplayNameTag(reg).Trim();
                        int regAddr;
                        // Only the out value, base plus offset, is used here.
                        processAddrOffTag(reg, baseAddress, out regAddr);
                        int resetValue = processResetTag(reg);
                        bool registerExportToDatasheet;
                        if (registerBlockExportToDatasheet)
                        {
                            registerExportToDatasheet = processExportToDatasheetTag(reg);
                        }
                        else
                        {
                            registerExportToDatasheet = false;
                        }

                        // Fields are visited in reverse document order, so RegMap and each
                        // Register receive them in that order.
                        foreach (XElement bf in reg.Elements(bitFieldTag).Reverse())
                        {
                            string bitFieldName = processNameTag(bf).Trim();
                            string bitFieldCFFullName = processCustomerFacingMnemonicTag(bf) ?? bitFieldName;
                            if (UseCustomerFacingNames)
                            {
                                bitFieldName = bitFieldCFFullName;
                            }
                            // Tested on the chosen name, so whether a field counts as a fragment
                            // can depend on UseCustomerFacingNames when the mnemonic and name tag
                            // differ.
                            if (bitFieldName.Contains(multiRegisterBitFieldDesignator))
                            {
                                bitFieldReg = new BitFieldFragment();
                            }
                            else
                            {
                                bitFieldReg = new BitField();
                            }
                            bitFieldReg.Name = bitFieldName;
                            // Strips fragment markers from the display name, so GAIN::7:4::
                            // becomes GAIN and GAIN::3:: also becomes GAIN.
                            string newDispName = Regex.Replace(bitFieldCFFullName, @"::[0-9]+(:[0-9]+)?::", "");
                            bitFieldReg.DisplayName = newDispName;
                            bitFieldReg.RegisterAddress = regAddr;
                            bitFieldReg.RegisterName = registerDisplayName;
                            bitFieldReg.Description = processDescTag(bf);
                            bitFieldReg.Width = processBitWidthTag(bf);
                            bitFieldReg.Offset = processBitOffTag(bf);
                            bitFieldReg.AccessType = processAccessTag(bf);
                            bitFieldReg.WriteAccessRestrictionBlockEnableBitFieldName = "";
                            // Picks the field's bits out of the register reset value: with reset
                            // 0xA5, offset 4 and width 3, 0xA5 >> 4 is 0x0A and 0xff >> 5 is 0x07,
                            // giving 2.
                            bitFieldReg.ResetValue = (resetValue >> bitFieldReg.Offset) & (0xff >> (8 - bitFieldReg.Width));
                            if (registerExportToDatasheet)
                            {
                                bitFieldReg.ExportToDatasheet = processExportToDatasheetTag(bf);
                            }
                            else
                            {
                                bitFieldReg.ExportToDatasheet = false;
                            }
                            bitFieldReg.AudienceLevel = processAudienceLevelTag(bf);
                            if (bitFieldReg is BitFieldFragment)
                            {
                                // Group 1 is the base name, group 2 the first number and group 3
                                // the optional number after a colon. For GAIN::7:4:: the base name
                                // is GAIN and LowRangeBit becomes 4; for GAIN::3:: group 3 is
                                // empty and LowRangeBit becomes 3.
                                Regex rx = new Regex(@"(\w+)::([0-9]+):?([0-9]*)::");
                                Match name = rx.Match(bitFieldReg.Name);
                                ((BitFieldFragment)bitFieldReg).BaseName = name.Groups[1].Value;
                                // if there is only 1 bit in this fragment
                                if (name.Groups[3].Value == "")
                                {
                                    ((BitFieldFragment)bitFieldReg).LowRangeBit = Convert.ToInt32(name.Groups[2].Value);

                                }
                                else
                                {
                                    ((BitFieldFragment)bitFieldReg).LowRangeBit = Convert.ToInt32(name.Groups[3].Value);
                                }
                            }
                            // RegMap groups fragments by BaseName and creates the Register for
                            // regAddr on first use; a duplicate name throws there.
                            regStore.AddBitField(bitFieldReg);
                        }
                    }
                }
                // ToList takes a snapshot because the loop body removes and adds entries in the
                // same collection.
                foreach (MultiRegisterBitField bitField in regStore.BitFields.Values.Where(x => x is MultiRegisterBitField).ToList())
                {
                    if (!bitField.Valid)
                    {
                        // A lone fragment starting at bit 0, such as FLAG::0::, is removed from
                        // the map and its registers and added back as an ordinary BitField built
                        // from that fragment.
                        if ((bitField.Count() == 1) && (((BitFieldFragment)bitField.First()).LowRangeBit == 0))
                        {
                            BitFieldFragment bf = (BitFieldFragment)bitField.First();
                            regStore.RemoveBitField(bitField.Name);
                            regStore.AddBitField(new BitField(bf));
                        }
                        else
                        {
                            // Any other group that is not Valid aborts the parse; entries already
                            // added to the RegMap stay in it.
                            throw new InvalidDataException("Multi-Register Bit Field: " + bitField.Name + " has incomplete bit field fragments");
                        }
                    }
                }
            }
            catch (System.IO.IOException ioex)
            {
                throw ioex;
            }
        }

        /// <summary>
        /// Returns the raw name text; a field without a name element throws NullReferenceException.
        /// </summary>
        private string processNameTag(XElement elem)
        {
            XName name = XName.Get(nameTagName, nmspace);
            string result = elem.Element(name).Value;
            return result;
        }

        /// <summary>
        /// Searches contourField elements, which have no namespace, anywhere below the field for
        /// one named customerfacing_mnemonic and returns its value. Returns null when no entry
        /// exists or its value is empty, so the caller's ?? falls back to the name tag.
        /// </summary>
        private string processCustomerFacingMnemonicTag(XElement elem)
        {
            XName descendantName = XName.Get("contourField");
            IEnumerable<XElement> bitFieldContourFieldTag = elem.Descendants(descendantName);
            foreach (XElement field in bitFieldContourFieldTag)
            {
                XName name = XName.Get(nameTagName, nmspace);
                XElement nameElem = field.Element(name);
                if (nameElem.Value == "customerfacing_mnemonic")
                {
                    name = XName.Get(valueTagName, nmspace);
                    nameElem = field.Element(name);
                    if (nameElem.Value == "")
                    {
                        return null;
                    }
                    return nameElem.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the same search for customerfacing_name and returns its value, or an empty string
        /// when no entry exists.
        /// </summary>
        private string processCustomerFacingNameTag(XElement elem)
        {
            XName descendantName = XName.Get("contourField");
            IEnumerable<XElement> bitFieldContourFieldTag = elem.Descendants(descendantName);
            foreach (XElement field in bitFieldContourFieldTag)
            {
                XName name = XName.Get(nameTagName, nmspace);
                if (field.Element(name).Value == "customerfacing_name")
                {
                    name = XName.Get(valueTagName, nmspace);
                    XElement valueElem = field.Element(name);
                    if (valueElem.Value == "")
                    {
                        processDisplayNameTag(elem);
                    }
                    return valueElem.Value;
                }
            }
            return "";
        }

        /// <summary>
        /// Parses the value child as a decimal integer, unlike the hexadecimal address tags.
        /// </summary>
        private int processValueTag(XElement elem)
        {
            XName name = XName.Get(valueTagName, nmspace);
            int result = Convert.ToInt32(elem.Element(name).Value);
            return result;
        }

        /// <summary>
        /// Removes fragment markers such as ::7:4:: or ::3:: from the display name text.
        /// </summary>
        private string processDisplayNameTag(XElement elem)
        {
            XName name = XName.Get(displayNameTagName, nmspace);
            string result = elem.Element(name).Value;
            return Regex.Replace(result, @"::([0-9]+):?([0-9]*)::", "");
        }

        /// <summary>
        /// Text with no space is returned whole; otherwise everything before the first space is
        /// dropped, so "R1 Sets the gain" becomes "Sets the gain". Tabs are removed in both cases.
        /// </summary>
        private string processDescTag(XElement elem)
        {
            XName name = XName.Get(descriptionTagName, nmspace);
            XElement desc = elem.Element(name);
            if (!desc.Value.Contains(' '))
            {
                return (desc.Value).Replace("\t", string.Empty);
            }
            string result = desc.Value.Substring(desc.Value.IndexOf(' ')).Trim();
            return result.Replace("\t", string.Empty);
        }

        /// <summary>
        /// Parses the offset as hexadecimal with any 0x removed: base 0x10 and offset 0x04 put 0x14
        /// in addr, and 0x04 is returned.
        /// </summary>
        private int processAddrOffTag(XElement elem, int baseAddress, out int addr)
        {
            int regAddrOff;
            XName name = XName.Get(addressOffsetTagName, nmspace);
            regAddrOff = Convert.ToInt32(elem.Element(name).Value.Replace("0x", ""), 16);
            addr = baseAddress + regAddrOff;
            return regAddrOff;
        }

        /// <summary>
        /// The digit count left after removing 0x sets the width, so 0x00 gives OneByte and 0x0100
        /// gives TwoBytes. Other lengths throw, so FourBytes is never produced here.
        /// </summary>
        private int processBaseAddrTag(XElement elem)
        {
            XName name = XName.Get(baseAddressTagName, nmspace);
            string baseAddr = elem.Element(name).Value.Replace("0x", "");
            AddressWidth addrWidth;
            if (baseAddr.Length == 2)
            {
                addrWidth = AddressWidth.OneByte;
            }
            else if (baseAddr.Length == 4)
            {
                addrWidth = AddressWidth.TwoBytes;
            }
            else
            {
                throw new InvalidDataException("Base Address of 0x" + baseAddr + " is not 1 or 2 bytes long.");
            }
            // The first block fixes the width; a later block of another width throws.
            if (!registerWidthSet)
            {
                this.RegisterAddressWidth = addrWidth;
                registerWidthSet = true;
            }
            else if (this.RegisterAddressWidth != addrWidth)
            {
                throw new InvalidDataException("Base Address of 0x" + baseAddr + " does not match the width of previous base addresses.");
            }
            int result = Convert.ToInt32(baseAddr, 16);
            return result;
        }

        private int processBitOffTag(XElement elem)
        {
            XName name = XName.Get(bitFieldOffsetTagName, nmspace);
            int result = Convert.ToInt32(elem.Element(name).Value);
            return result;
        }

        private int processBitWidthTag(XElement elem)
        {
            XName name = XName.Get(bitFieldWidthTagName, nmspace);
            int result = Convert.ToInt32(elem.Element(name).Value);
            return result;
        }

        /// <summary>
        /// Maps the access strings; read-writeOnce is treated as read-only, and any other string
        /// throws IOException.
        /// </summary>
        private AccessType processAccessTag(XElement elem)
        {
            XName name = XName.Get(accessTypeTagName, nmspace);
            XElement accessStr = elem.Element(name);
            switch (accessStr.Value)
            {
                case "read-write":
                    return AccessType.ReadWrite;
                case "read-writeOnce":
                case "read-only":
                    return AccessType.Read;
                case "write-only":
                    return AccessType.Write;
                default:
                    throw new IOException("Access Type, " + accessStr.Value + ", is invalid.");
            }
        }
        /// <summary>
        /// Reads the register's reset/value child as a decimal number.
        /// </summary>
        private int processResetTag(XElement elem)
        {
            XName name = XName.Get(resetTagName, nmspace);
            XElement resetElem = elem.Element(name);
            return processValueTag(resetElem);
        }
        /// <summary>
        /// Looks under vendorExtensions for an element whose text is export_to_datasheet and reads
        /// the node right after it. YES in any letter case gives true; any other value, or no entry
        /// at all, gives false.
        /// </summary>
        private bool processExportToDatasheetTag(XElement elem)
        {
            XName name = XName.Get(vendorExtensionsTagName, nmspace);
            foreach (XElement field in elem.Elements(name).Descendants())
            {
                if (field.Value == "export_to_datasheet")
                {
                    if (((XElement)field.NextNode).Value.ToUpper() == "YES")
                    {
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same pattern under parameters for _audience_level: a following value of 1 gives
        /// Test, 2 gives Internal, and anything else, or no entry, gives Normal.
        /// </summary>
        private AudienceLevel processAudienceLevelTag(XElement elem)
        {
            XName name = XName.Get(parametersTagName, nmspace);
            foreach (XElement field in elem.Elements(name).Descendants())
            {
                if (field.Value == "_audience_level")
                {
                    if (((XElement)field.NextNode).Value == "1")
                    {
                        return AudienceLevel.Test;
                    }
                    else if (((XElement)field.NextNode).Value == "2")
                    {
                        return AudienceLevel.Internal;
                    }
                    return AudienceLevel.Normal;
                }
            }
            return AudienceLevel.Normal;
        }
    }
}
