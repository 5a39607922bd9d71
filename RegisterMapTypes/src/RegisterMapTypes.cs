namespace RegisterMapTypes
{
    /// <summary>
    /// ResetValue, Value and Mask are bytes, so every implementing register holds eight bits.
    /// </summary>
    public interface IRegister
    {
        System.Collections.Generic.IEnumerable<BitField> BitFields { get; }
        string Name { get; }
        int Address { get; }
        byte ResetValue { get; }
        bool ExportToDatasheet { get; }
        byte Value { get; }
        AccessType AccessType { get; }
        byte Mask { get; }
        string[] BitNames { get; }
    }


    /// <summary>
    /// Unknown is listed first, so it is the enum's default value.
    /// </summary>
    public enum WriteAccessRestriction { Unknown, Dynamic, Static, Restricted }
}
