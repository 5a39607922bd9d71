/*
 * Reads a register map XML stream into a RegMap. It first indexes every BitField definition by
 * UID, then walks each RegisterMap and Register, turning each non-reserved BitFieldRef into a
 * BitField, or into a BitFieldFragment when the definition is wider than the slice, and hands each
 * to the RegMap. After all registers it checks the RegMap's multi-register fields, turns a lone
 * fragment starting at bit 0 into a plain field, and rejects any other incomplete set. Numeric
 * tags carry a prefix such as 'h, 'b or 'd that is stripped before conversion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Linq;

namespace RegisterMapTypes
{
    internal class YodaXmlParser
    {
        private bool registerWidthSet = false;
        private const string nmspace = "";
        /// <summary>
        /// Set by ParseRegMapFile from the Properties/AddressWidth tag, so it holds a parsed value
        /// only after a parse.
        /// </summary>
        internal AddressWidth RegisterAddressWidth { get; private set; }
        internal void ParseRegMapFile(Stream yodaFileStream, RegMap regStore, bool UseCustomerFacingNames = true)
        {
            try
            {
                XElement fileContent = XElement.Load(yodaFileStream);
                RegisterAddressWidth = processAddrWidthTag(fileContent);


                // A repeated UID makes Dictionary.Add throw ArgumentException.
                Dictionary<string, XElement> bitFieldElements = new Dictionary<string, XElement>();
                foreach (var bfElem in GetBitFieldElements(fileContent))
                {
                    string uid = processUIDTag(bfElem);
                    bitFieldElements.Add(uid, bfElem);
                }

                foreach (var registerMap in GetRegisterMapElements(fileContent))
                {
                    int baseAddress = processBaseAddrTag(registerMap);
                    foreach (XElement regElem in GetRegisterElements(registerMap))
                    {
                        string regName = processDisplayNameTag(regElem).Trim();
                        int address = processAddrOffTag(regElem,baseAddress);
                        var resetValue = processResetTag(regElem);
                        var exportToDatasheet = processVisibilityTag(regElem);
                        foreach (var bfRefElement in GetBitFieldRefElements(regElem))
                        {
                            string refUID = processRefUIDTag(bfRefElement);
                            int sliceWidth = processSliceWidthTag(bfRefElement);
                            int regOffset = processRegOffsetTag(bfRefElement);
                            int bitOffset = processBitOffsetTag(bfRefElement);

                            // Throws KeyNotFoundException if a reference names a UID with no
                            // BitField definition.
                            XElement bfDefinition = bitFieldElements[refUID];

                            //Check is is a Reserved Bit and exit early if it is
                            if ((processNameTag(bfDefinition)).Trim() == "RESERVED")
                                continue;

                            string bfName = processDisplayNameTag(bfDefinition);
                            int bitWidth = processBitWidthTag(bfDefinition);

                            BitField bf;

                            // A definition wider than the slice means the field continues in
                            // another register, so the slice becomes a fragment to be joined
                            // later.
                            if (bitWidth > sliceWidth)
                            {
                                bf = new BitFieldFragment();
                            }
                            else
                            {
                                bf = new BitField();
                            }

                            bf.Name = bfName;
                            // Drops any "::n::" or "::n:m::" tag from the display name, so
                            // "GAIN::7:4::" becomes "GAIN".
                            bf.DisplayName = System.Text.RegularExpressions.Regex.Replace(bfName, "::[0-9]+(:[0-9]+)?::", "");
                            bf.RegisterAddress = address;
                            bf.RegisterName = regName;
                            bf.Description = processDescTag(bfDefinition);
                            bf.Width = sliceWidth;
                            bf.Offset = regOffset;
                            bf.AccessType = processAccessTag(bfDefinition);
                            bf.WriteAccessRestrictionBlockEnableBitFieldName = "";
                            // Takes Width bits starting at Offset from the register's reset value;
                            // the mask 0xFF >> (8 - Width) has Width one-bits for widths 1 to 8.
                            // For reset 0b10110100, Offset 2 and Width 3, shifting gives 0b101101
                            // and masking gives 0b101, so 5.
                            bf.ResetValue = ((resetValue >> bf.Offset) & (0xFF >> (8 - bf.Width)));
                            // Exported only when both the register and the field definition are
                            // Public or Mixed.
                            bf.ExportToDatasheet = exportToDatasheet ? processVisibilityTag(bfDefinition) : false;

                            if (bf is BitFieldFragment bff)
                            {
                                // BaseName is set to the same name as Name, and LowRangeBit, taken
                                // from BitOffset, places the slice within the whole field.
                                bff.BaseName = bf.Name;
                                bff.LowRangeBit = bitOffset;
                            }

                            regStore.AddBitField(bf);
                        }
                    }
                }

                // The matching entries are copied with ToList so that RemoveBitField and
                // AddBitField can change the RegMap inside the loop without disturbing the
                // sequence being walked.
                foreach (var mrBF in regStore.BitFields.Values.Where((x) => x is MultiRegisterBitField).ToList())
                {
                    //Check All Bit Fields for Completion. If the Bit Fields are included in only one register then they will be = to the Bit Field Base Name. 
                    //However, if a Bit Field is split across multiple registers, they will be labeled 
                    //with a suffix of ::BIT#::FRAGMENT#:: and need to be combined to create one Bit Field
                    if (!((MultiRegisterBitField)mrBF).Valid)
                    {
                        // A single fragment starting at bit 0 is treated as a complete field and
                        // replaced by a plain BitField built from it; any other invalid set, such
                        // as one with a gap, throws InvalidDataException.
                        if ((((MultiRegisterBitField)mrBF).Count()) == 1 && ((BitFieldFragment)((MultiRegisterBitField)mrBF).First()).LowRangeBit == 0)
                        {
                            regStore.RemoveBitField(mrBF.Name);
                            regStore.AddBitField(new BitField((BitFieldFragment)((MultiRegisterBitField)mrBF).First()));
                        }
                        else
                            throw new System.IO.InvalidDataException("Multi-Register Bit Field: " + ((MultiRegisterBitField)mrBF).Name + " has incomplete bit field fragments");
                    }
                }
            }
            catch (IOException e)
            {
                throw e;
            }
        }

        #region Register Address Width Tag Methods
        /// <summary>
        /// Maps 'd32, 'd16 and 'd8 to four, two and one byte address widths; any other text throws
        /// InvalidDataException.
        /// </summary>
        private AddressWidth processAddrWidthTag(XElement elem)
        {
            XName tbl = XName.Get("Properties", nmspace);
            XElement myTbl = elem.Element(tbl);
            XName en = XName.Get("AddressWidth", nmspace);
            XElement addrWidth = myTbl.Element(en);
            switch (addrWidth.Value)
            {
                case "'d32":
                    return AddressWidth.FourBytes;
                case "'d16":
                    return AddressWidth.TwoBytes;
                case "'d8":
                    return AddressWidth.OneByte;
                default:
                    {
                        throw new InvalidDataException("Base Address of 0x" + addrWidth.Value + " is not 8, 16 or 32 bits long.");
                    }
            }
        }
        #endregion

        #region Register Map Tag Methods
        private IEnumerable<XElement> GetRegisterMapElements(XElement elem)
        {
            XName en = XName.Get("RegisterMap", nmspace);
            // Descendants searches at every depth, not only among direct children.
            return elem.Descendants(en);
        }
        #endregion

        #region UID Tag Methods
        private string processUIDTag(XElement elem)
        {
            XName en = XName.Get("UID", nmspace);
            XElement UID = elem.Element(en);
            return UID.Value;
        }
        #endregion

        #region Base Address Tag Methods
        /// <summary>
        /// Strips the 'h prefix and parses the rest as hexadecimal, so "'h1A" gives 26; register
        /// offsets are read this way too.
        /// </summary>
        private int processBaseAddrTag(XElement elem)
        {
            XName en = XName.Get("Address", nmspace);
            XElement baseAddress = elem.Element(en);
            return System.Convert.ToInt32(baseAddress.Value.Replace("'h", ""), 16);
        }
        #endregion

        #region Visibility Tag Methods
        private bool processVisibilityTag(XElement elem)
        {
            XName en = XName.Get("Visibility", nmspace);
            XElement visibility = elem.Element(en);

            // Both Public and Mixed count as visible; any other value gives false.
            return ((visibility.Value == "Public") || (visibility.Value == "Mixed"));
        }
        #endregion

        #region Register Elements Methods
        private IEnumerable<XElement> GetRegisterElements(XElement elem)
        {
            XName en = XName.Get("Register", nmspace);
            return elem.Descendants(en);
        }
        #endregion

        #region Address Offset Tag Methods
        /// <summary>
        /// Reads the register's own Address tag through processBaseAddrTag and adds the map's base,
        /// e.g. base 0x100 and offset 'h04 give 0x104.
        /// </summary>
        private int processAddrOffTag(XElement elem, int baseAddress)
        {
            int addressOffset = processBaseAddrTag(elem);
            return (baseAddress + addressOffset);
        }
        #endregion

        #region Reset Value Tag Methods
        private int processResetTag(XElement elem)
        {
            XName en = XName.Get("ResetValue", nmspace);
            XElement resVal = elem.Element(en);
            // Strips 'b and parses as binary, so "'b00000101" gives 5.
            return System.Convert.ToInt32(resVal.Value.Replace("'b", ""), 2);
        }
        #endregion

        #region Name Tag Methods
        private string processNameTag(XElement elem)
        {
            XName en = XName.Get("Name", nmspace);
            XElement name = elem.Element(en);
            return name.Value;
        }
        #endregion

        #region Display Name Tag Methods
        /// <summary>
        /// Reads the SWName tag, which supplies both register names and bit field names.
        /// </summary>
        private string processDisplayNameTag(XElement elem)
        {
            XName en = XName.Get("SWName", nmspace);
            XElement customerFacing = elem.Element(en);
            return customerFacing.Value;
        }
        #endregion

        #region Bitfield Reference Methods
        private IEnumerable<XElement> GetBitFieldRefElements(XElement elem)
        {
            // The string converts implicitly to an XName, and Descendants finds references at any
            // depth below the register.
            XName en = "BitFieldRef";
            return elem.Descendants(en);
        }
        #endregion

        #region Bit Field Reference UID Methods
        private string processRefUIDTag(XElement elem)
        {
            XName en = XName.Get("BF-UID", nmspace);
            XElement UID = elem.Element(en);
            return UID.Value;
        }
        #endregion

        #region Slice Width Tag Methods
        private int processSliceWidthTag(XElement elem)
        {
            XName en = XName.Get("SliceWidth", nmspace);
            XElement sliceWidth = elem.Element(en);
            // Strips 'd and parses as decimal, e.g. "'d4" gives 4; RegOffset, BitOffset and Width
            // are read the same way.
            return System.Convert.ToInt32(sliceWidth.Value.Replace("'d", ""));
        }
        #endregion

        #region Register Offset Tag Methods
        private int processRegOffsetTag(XElement elem)
        {
            XName en = XName.Get("RegOffset", nmspace);
            XElement regOffset = elem.Element(en);
            return System.Convert.ToInt32(regOffset.Value.Replace("'d", ""));
        }
        #endregion

        #region Bit Offset Tag Methods
        private int processBitOffsetTag(XElement elem)
        {
            XName en = XName.Get("BitOffset", nmspace);
            XElement bitOffset = elem.Element(en);
            return System.Convert.ToInt32(bitOffset.Value.Replace("'d", ""));
        }
        #endregion

        #region Data Field Methods
        private IEnumerable<XElement> GetBitFieldElements(XElement elem)
        {
            XName en = XName.Get("BitField", nmspace);
            return elem.Descendants(en);
        }
        #endregion

        #region Description Tag Methods
        /// <summary>
        /// Without a space the text is returned whole with tabs removed; otherwise everything
        /// before the first space is dropped, then the rest is trimmed and tabs removed, so "X1
        /// Sets gain" gives "Sets gain".
        /// </summary>
        private string processDescTag(XElement elem)
        {
            XName en = XName.Get("Description", nmspace);
            XElement descElem = elem.Element(en);
            if (!descElem.Value.Contains(' '))
                return descElem.Value.Replace("\t", string.Empty);

            else
                return descElem.Value.Substring(descElem.Value.IndexOf(' ')).Trim().Replace("\t", string.Empty);
        }
        #endregion

        #region BitWidth Tag Methods
        private int processBitWidthTag(XElement elem)
        {
            XName en = XName.Get("Width", nmspace);
            XElement bitWidth = elem.Element(en);
            return System.Convert.ToInt32(bitWidth.Value.Replace("'d", ""));
        }
        #endregion

        #region Access Tag Methods
        private AccessType processAccessTag(XElement elem)
        {
            XName en = XName.Get("Access", nmspace);
            XElement access = elem.Element(en);
            // Only "R/W", "R" and "W" are accepted; anything else throws IOException, which
            // ParseRegMapFile's catch rethrows.
            switch (access.Value)
            {
                case "R/W":
                    return AccessType.ReadWrite;
                case "R":
                    return AccessType.Read;
                case "W":
                    return AccessType.Write;
                default:
                    {
                        throw new IOException("Access Type, " + access.Value + ", is invalid.");
                    }
            }


        }
        #endregion
    }
}
