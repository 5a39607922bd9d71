/*
 * Represents one bit field that sits in a single register, with its position, access rules, reset
 * value and current value. Instances are made by the XML parser, or by the fragment constructor
 * when a lone fragment is turned into a plain field. The class enumerates itself as a one-item
 * sequence and reports a one-item address list through IBitField, so callers can walk
 * single-register and multi-register fields the same way.
 */
using System.Collections;
using System.Collections.Generic;

namespace RegisterMapTypes
{
    public class BitField : IBitField, IEnumerable<BitField>
    {
        public int RegisterAddress { get; internal set; }
        
        IEnumerable<int> IBitField.RegisterAddresses
        {
            get
            {
                yield return RegisterAddress;
            }
        }
        public string RegisterName { get; internal set; }
        public string Name { get; internal set; }
        public string DisplayName { get; internal set; }
        public string Description { get; internal set; }
        public int Width { get; internal set; }
        public int Offset { get; internal set; }
        /// <summary>
        /// Highest bit position the field occupies in its register; for example Width 3 and Offset
        /// 2 give bit 4.
        /// </summary>
        public int StartBitLeftSide
        {
            get
            {
                return Width + Offset - 1;
            }
        }
        public AccessType AccessType { get; internal set; }
        public WriteAccessRestriction WriteAccessRestriction { get; internal set; }
        public string WriteAccessRestrictionBlockEnableBitFieldName { get; internal set; }
        public long ResetValue { get; internal set; }
        public bool ExportToDatasheet { get; internal set; }
        public AudienceLevel AudienceLevel { get; internal set; }
        public long Value { get; internal set; }

        internal BitField() { }

        /// <summary>
        /// Copies every property of the fragment but takes Name from BaseName, so a fragment
        /// treated as a whole field becomes an ordinary field under its base name.
        /// </summary>
        internal BitField(BitFieldFragment bff)
        {
            RegisterAddress = bff.RegisterAddress;
            RegisterName = bff.RegisterName;
            Name = bff.BaseName;
            DisplayName = bff.DisplayName;
            Description = bff.Description;
            Width = bff.Width;
            Offset = bff.Offset;
            AccessType = bff.AccessType;
            WriteAccessRestriction = bff.WriteAccessRestriction;
            WriteAccessRestrictionBlockEnableBitFieldName = bff.WriteAccessRestrictionBlockEnableBitFieldName;
            ResetValue = bff.ResetValue;
            ExportToDatasheet = bff.ExportToDatasheet;
            AudienceLevel = bff.AudienceLevel;
            Value = bff.Value;
        }

        public IEnumerator<BitField> GetEnumerator()
        {
            yield return this;
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
