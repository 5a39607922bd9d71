/*
 * Defines the enums and read-only interfaces shared by the register map types. They cover address
 * width, access and audience levels, and the map file format. They also include the IBitField and
 * IRegMap views through which RegMap and its bit fields are read.
 */
namespace RegisterMapTypes
{
    /// <summary>Describes how many bytes a register address has.</summary>
    public enum AddressWidth
    {
        /// <summary>
        /// The PDP parser sets OneByte for base addresses of two hex digits and TwoBytes for four.
        /// </summary>
        OneByte = 0,
        TwoBytes = 1,
        FourBytes = 2
    }

    /// <summary>Describes how accessable a bit field or register is</summary>
    public enum AccessType
    {
        ReadWrite = 0,
        Read = 1,
        Write = 2,
        /// <summary>
        /// Register switches to Mixed when its bit fields have differing access types; the PDP
        /// parser never assigns it to a field.
        /// </summary>
        Mixed = 3
    }

    /// <summary>Describes the audience level at which a bit field can be accessed</summary>
    public enum AudienceLevel
    {
        /// <summary>
        /// Parsed from the _audience_level parameter, where 1 gives Test, 2 gives Internal and
        /// anything else Normal.
        /// </summary>
        Normal = 0,
        Test = 1,
        Internal = 2
    }

    /// <summary>
    /// Enumerating an IBitField yields BitField objects, and RegMap files each of them under its
    /// own register address.
    /// </summary>
    public interface IBitField : System.Collections.Generic.IEnumerable<BitField>, System.Collections.IEnumerable
    {
        string Name { get; }
        string DisplayName { get; }
        int Width { get;}

        System.Collections.Generic.IEnumerable<int> RegisterAddresses { get;}
        AccessType AccessType { get;}

        WriteAccessRestriction WriteAccessRestriction { get; }

        string WriteAccessRestrictionBlockEnableBitFieldName { get; }

        long ResetValue { get;}
        bool ExportToDatasheet { get;}
        AudienceLevel AudienceLevel { get;}
        long Value { get; }
    }

    /// <summary>
    /// RegMap.AddRegMapFile chooses which parser to run from this value.
    /// </summary>
    public enum RegMapFileType
    {
        PDP,
        Yoda
    }

    public interface IRegMap
    {
        AddressWidth RegisterAddressWidth { get;}
        System.Collections.Generic.IReadOnlyDictionary<int, IRegister> Registers { get;}
        System.Collections.Generic.IReadOnlyDictionary<string, IBitField> BitFields { get;}
        System.Collections.Generic.IReadOnlyDictionary<string, string> IRQBitFields { get;}
        System.Collections.Generic.IEnumerable<string> ExcludedBitFields { get;}
        System.Collections.Generic.IEnumerable<int> ExcludedRegisters { get;}
        System.Collections.Generic.IReadOnlyDictionary<string, string> RenamedBitFields { get;}
        /// <summary>
        /// Maps a bit field name to the enable-bit numbers parsed from its comma separated resource
        /// entry.
        /// </summary>
        System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.List<int>> RestrictedBitFields { get;}
        System.Collections.Generic.IEnumerable<int> AllRegisterAddresses { get;}
        System.Collections.Generic.IEnumerable<int> NonTestRegisterAddresses { get;}
        System.Collections.Generic.IEnumerable<int> TestRegisterAddresses { get;}

        CommAccessConditionsCollection WriteRegisterConditions { get;}
        CommAccessConditionsCollection ReadRegisterConditions { get;}
        System.Collections.Generic.List<int> RegistersToSkipInBatchWrite { get;}
    }
}
