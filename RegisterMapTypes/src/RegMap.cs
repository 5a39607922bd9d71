/*
 * Holds a parsed register map: bit fields keyed by name and registers keyed by address. Both are
 * filled by the PDP or Yoda parsers through the internal AddBitField and RemoveBitField. Resource
 * tables then add exclusions, renames, restrictions and IRQ names on top of the parsed fields. A
 * test-register list marks which of the loaded addresses are test registers. Setting a register
 * splits its byte across that register's bit fields, and both registers and fields can be read
 * back by address or name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Linq;

namespace RegisterMapTypes
{
    public class RegMap : IRegMap
    {
        /// <summary>
        /// The caller's test register list as given, kept so ReplaceRegMapFile can filter it again
        /// against the new addresses.
        /// </summary>
        private readonly List<int> testRegisterRange;
        /// <summary>
        /// Taken from the parser of the most recently added file.
        /// </summary>
        public AddressWidth RegisterAddressWidth { get; private set; }

        public IReadOnlyDictionary<int, IRegister> Registers => _Registers;
        public IReadOnlyDictionary<string, IBitField> BitFields => _BitFields;
        public IReadOnlyDictionary<string, string> IRQBitFields => _IRQBitFields;
        public IEnumerable<string> ExcludedBitFields => _ExcludedBitFields;
        
        /// <summary>
        /// Yields each register whose bit fields are all excluded, comparing fragments by their
        /// base name. All is true for an empty list, so a register with no bit fields is reported
        /// too.
        /// </summary>
        public IEnumerable<int> ExcludedRegisters
        {
            get
            {
                foreach (Register reg in Registers.Values)
                {
                    if (reg.BitFields.All(x => ExcludedBitFields.Contains(x is BitFieldFragment frag ? frag.BaseName : x.Name)))
                    {
                        yield return reg.Address;
                    }
                }
            }
        }
        public IReadOnlyDictionary<string, string> RenamedBitFields => _RenamedBitFields;
        public IReadOnlyDictionary<string, List<int>> RestrictedBitFields => _RestrictedBitFields;
        public IEnumerable<int> AllRegisterAddresses => Registers.Keys;
        /// <summary>
        /// Builds a new list on each read, in the order of the register dictionary's keys.
        /// </summary>
        public IEnumerable<int> NonTestRegisterAddresses => AllRegisterAddresses.Where(x => !_TestRegisterAddresses.Contains(x)).ToList();
        public IEnumerable<int> TestRegisterAddresses => _TestRegisterAddresses;
        

        /// <summary>
        /// Replaced by the resource objects in the constructor when resources are given; otherwise
        /// these empty defaults stay.
        /// </summary>
        public CommAccessConditionsCollection WriteRegisterConditions { get; } = new CommAccessConditionsCollection();
        public CommAccessConditionsCollection ReadRegisterConditions { get; } = new CommAccessConditionsCollection();
        public List<int> RegistersToSkipInBatchWrite { get; } = new List<int>();

        private RegisterCollection _Registers = new RegisterCollection();
        private BitFieldCollection _BitFields = new BitFieldCollection();
        private readonly Dictionary<string, string> _IRQBitFields = new Dictionary<string, string>();
        private readonly List<string> _ExcludedBitFields = new List<string>();
        private readonly Dictionary<string, string> _RenamedBitFields = new Dictionary<string, string>();
        private readonly Dictionary<string, List<int>> _RestrictedBitFields = new Dictionary<string, List<int>>();
        /// <summary>
        /// The part of testRegisterRange that is present in AllRegisterAddresses; empty when no
        /// test list was given.
        /// </summary>
        private List<int> _TestRegisterAddresses;

        /// <summary>
        /// Treats pdpFile as file contents, as AddRegMapFile does, and delegates to the list
        /// constructor.
        /// </summary>
        public RegMap(string pdpFile, RegMapFileType fileType, bool UseCustomerFacingNames = true,
            RegMapResources resources = null, List<int> testRegisters = null)
            : this(new List<string> { pdpFile }, fileType, UseCustomerFacingNames, resources, testRegisters)
        {
        }

        public RegMap(List<string> pdpFiles, RegMapFileType fileType, bool UseCustomerFacingNames = true,
            RegMapResources resources = null, List<int> testRegisters = null)
        {
            // Each string is parsed in order into the same map, so a plain bit field name repeated
            // across files throws from AddBitField.
            pdpFiles.ForEach(x =>
            {
                AddRegMapFile(x, fileType, UseCustomerFacingNames);
            });
            // Resources are applied after parsing because SetResources expands * exclusions
            // against the bit field names already loaded.
            if (resources != null)
            {
                SetResources(resources);
                WriteRegisterConditions = resources.WriteRegisterConditions;
                ReadRegisterConditions = resources.ReadRegisterConditions;
                RegistersToSkipInBatchWrite = resources.RegistersToSkipInBatchWrite;
            }
            if (testRegisters != null)
            {
                testRegisterRange = testRegisters;
                // Addresses not loaded from any file are dropped: with test list [0x10, 0x99] and
                // only 0x10 loaded, TestRegisterAddresses becomes [0x10].
                _TestRegisterAddresses = ((IEnumerable<int>)testRegisters).Where(x => AllRegisterAddresses.Contains(x)).ToList();
            }
            else
            {
                _TestRegisterAddresses = new List<int>();
            }
        }

        /// <summary>
        /// Wraps the string as UTF-8 in a memory stream and dispatches on fileType. A new parser is
        /// created per call, so base address widths are only compared within one file, and the
        /// map's width becomes the width of the last file added.
        /// </summary>
        public void AddRegMapFile(string fileContents, RegMapFileType fileType, bool UseCustomerFacingNames = true) // Takes a register map xml file as a string
        {
            Stream fileStream = new MemoryStream(Encoding.UTF8.GetBytes(fileContents));
            switch (fileType)
            {
                case RegMapFileType.PDP:
                    PDPXmlParser parser = new PDPXmlParser();
                    parser.ParseRegMapFile(fileStream, this, UseCustomerFacingNames);
                    RegisterAddressWidth = parser.RegisterAddressWidth;
                    break;
                case RegMapFileType.Yoda:
                    YodaXmlParser yodaParser = new YodaXmlParser();
                    yodaParser.ParseRegMapFile(fileStream, this, UseCustomerFacingNames);
                    RegisterAddressWidth = yodaParser.RegisterAddressWidth;
                    break;
            }
        }

        /// <summary>
        /// Discards all registers and bit fields before parsing but keeps the resource tables,
        /// conditions and skip list. Exclusions expanded from * prefixes still hold the names
        /// matched before the replace.
        /// </summary>
        public void ReplaceRegMapFile(string fileContents, RegMapFileType fileType, bool UseCustomerFacingNames = true) // Takes a register map xml file as a string
        {
            _Registers = new RegisterCollection();
            _BitFields = new BitFieldCollection();
            AddRegMapFile(fileContents, fileType, UseCustomerFacingNames);
            // Test addresses are filtered again only when a test list was given; otherwise the
            // empty list stays.
            if (testRegisterRange != null)
            {
                _TestRegisterAddresses = ((IEnumerable<int>)testRegisterRange).Where(x => AllRegisterAddresses.Contains(x)).ToList();
            }
        }

        /// <summary>
        /// Clears the exclusion, rename, restriction and IRQ tables and refills them from
        /// resources; the read and write conditions and the skip list are not touched here.
        /// </summary>
        public void SetResources(RegMapResources resources)
        {
            //Clear previous resources
            _ExcludedBitFields.Clear();
            _IRQBitFields.Clear();
            _RenamedBitFields.Clear();
            _RestrictedBitFields.Clear();
            //Update resources
            if (resources.rsExclusions != null)
            {
                foreach (System.Collections.DictionaryEntry entry in resources.rsExclusions)
                {
                    string strbf = entry.Value.ToString();
                    if (strbf != "")
                    {
                        if (strbf.EndsWith("*")) //This is a prefix to be globally removed from the remote control
                        {
                            // Every * is removed, so GAIN_* excludes each loaded name starting
                            // with GAIN_; names loaded afterwards are not added.
                            string excludedBFPrefix = strbf.Replace("*", "");
                            _ExcludedBitFields.AddRange(this.BitFields.Select(x => x.Key).Where(x => x.StartsWith(excludedBFPrefix)));
                        }
                        else
                            _ExcludedBitFields.Add(strbf);
                    }
                }
            }
            if (resources.rsRename != null)
            {
                foreach (System.Collections.DictionaryEntry entry in resources.rsRename)
                {
                    string strbf = entry.Key.ToString();
                    // Blank keys and the key String0 are skipped, here and in the two tables
                    // below.
                    if ((strbf != "") && (strbf != "String0"))
                        _RenamedBitFields.Add(strbf, entry.Value.ToString());
                }
            }
            if (resources.rsRestrictions != null)
            {
                foreach (System.Collections.DictionaryEntry entry in resources.rsRestrictions)
                {
                    string strbf = entry.Key.ToString();
                    if ((strbf != "") && (strbf != "String0"))
                    {
                        // The value is a comma separated list of decimal numbers, so "3,5" gives
                        // [3, 5]; a non-numeric item throws FormatException.
                        List<int> enableBits = entry.Value.ToString().Split(',').Select(x => Convert.ToInt32(x)).ToList();
                        _RestrictedBitFields.Add(strbf, enableBits);
                    }
                }
            }
            if (resources.rsIRQBFs != null)
            {
                foreach (System.Collections.DictionaryEntry entry in resources.rsIRQBFs)
                {
                    string strbf = entry.Key.ToString();
                    if ((strbf != "") && (strbf != "String0"))
                        _IRQBitFields.Add(strbf, entry.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Unknown addresses are ignored silently, unlike in GetRegister, which throws.
        /// </summary>
        public void SetRegister(int address, byte value) // Sets the value of a register, updating the bit fields as needed
        {
            IRegister register;
            if (this.Registers.TryGetValue(address, out register)) // if the register is found
            {
                if (register is Register reg)
                {
                    reg.Value = value;
                }
            }
        }

        /// <summary>
        /// Reads the register's Value, assembled from its bit fields; throws ArgumentException for
        /// an unknown address.
        /// </summary>
        public void GetRegister(int address, out byte value)
        {
            IRegister register;
            if (!this.Registers.TryGetValue(address, out register))
                throw new ArgumentException($"The RegMapStore does not contain address: {address}");
            value = register.Value;
        }

        /// <summary>
        /// Unknown names are ignored. MultiRegisterBitField is tested first so that a field
        /// spanning registers is set through its own Value property.
        /// </summary>
        public void SetBitField(string bfName, long value)
        {
            IBitField foundBitField;
            if (this.BitFields.TryGetValue(bfName, out foundBitField)) // if the field is found
            {
                if (foundBitField is MultiRegisterBitField multiBitField)
                {
                    multiBitField.Value = value;
                }
                else if (foundBitField is BitField bf)
                {
                    bf.Value = value;
                }
            }
        }

        /// <summary>
        /// Throws ArgumentException for an unknown name.
        /// </summary>
        public void GetBitField(string bfName, out long value)
        {
            if (!this.BitFields.TryGetValue(bfName, out IBitField foundBitField))
                throw new ArgumentException("The RegMapStore does not contain bit field: " + bfName);
            value = foundBitField.Value;
        }
        #region Internal Use Only
        /// <summary>
        /// Fragments are stored under their BaseName: the first one creates a MultiRegisterBitField
        /// wrapping it, and later ones are appended to that field. A fragment whose BaseName
        /// already belongs to a plain field throws InvalidDataException, and a plain field with an
        /// existing name throws ArgumentException.
        /// </summary>
        internal void AddBitField(BitField bitField)
        {
            //MultiRegisterBitField case
            if (bitField is BitFieldFragment)
            {
                if (_BitFields.ContainsKey(((BitFieldFragment)bitField).BaseName))
                {
                    if (this._BitFields[((BitFieldFragment)bitField).BaseName] is MultiRegisterBitField)
                    {
                        ((MultiRegisterBitField)this._BitFields[((BitFieldFragment)bitField).BaseName]).AddBitFieldFragment((BitFieldFragment)bitField);
                    }
                    else
                    {
                        throw new System.IO.InvalidDataException("This reg map file contains multiple copies of the bit field: " + ((BitFieldFragment)bitField).BaseName);
                    }
                }
                else
                {
                    MultiRegisterBitField TempMulti = new MultiRegisterBitField((BitFieldFragment)bitField);
                    _BitFields.Add(((BitFieldFragment)bitField).BaseName, TempMulti);
                }

            }
            else if (this.BitFields.ContainsKey(bitField.Name))
            {
                throw new ArgumentException("BitField with this key already exists.");
            }
            else
            {
                _BitFields.Add(bitField.Name, bitField);
            }
            // Each BitField the new field enumerates is filed under its RegisterAddress, and the
            // Register is created with that field's register name on first use.
            // Register.AddBitField throws if a later field at the same address carries a different
            // register name.
            foreach (BitField bf in bitField)
            {
                if (!_Registers.Keys.Contains(bf.RegisterAddress))
                {
                    Register newReg = new Register(bf.RegisterName, bf.RegisterAddress);
                    _Registers.Add(bf.RegisterAddress, newReg);
                }
                _Registers[bf.RegisterAddress].AddBitField(bf);
            }
        }

        /// <summary>
        /// Removes the name from the field table, then from every register that holds a plain field
        /// of that name or fragments with that base name; throws ArgumentException when the name is
        /// absent.
        /// </summary>
        internal void RemoveBitField(string bfName)
        {
            if (_BitFields.ContainsKey(bfName))
            {
                _BitFields.Remove(bfName);
                foreach (Register reg in this.Registers.Values)
                {
                    bool found = false;
                    foreach (BitField bf in reg.BitFields)
                    {
                        if (bf is BitFieldFragment)
                        {
                            found |= ((BitFieldFragment)bf).BaseName == bfName;
                        }
                        else
                        {
                            found |= bf.Name == bfName;
                        }
                    }
                    if (found)
                    {
                        reg.RemoveBitField(bfName);
                    }
                }
            }
            else
            {
                throw new ArgumentException(bfName + " not found.");
            }
        }
        #endregion
    }
}
