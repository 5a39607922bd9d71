/*
 * Models one 8-bit register as a view over the bit fields filed under its address. Value,
 * ResetValue and Mask are computed on every read by shifting each field to its Offset and adding
 * the results. Writing Value splits the byte back into the fields. AddBitField also tracks the
 * register's AccessType and fills BitNames with one label per bit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RegisterMapTypes
{
    public class Register : IRegister
    {
        public IEnumerable<BitField> BitFields
        {
            get
            {
                return (IEnumerable<BitField>)this._bitFields;
            }
        }

        public string Name { get; }

        public int Address { get; }

        /// <summary>
        /// For example, a field with reset 1 at offset 0 and one with reset 2 at offset 4 give
        /// 0x21; the sum is truncated to a byte.
        /// </summary>
        public byte ResetValue
        {
            get
            {
                byte num = 0;
                foreach (BitField bitField in this._bitFields)
                {
                    num += (byte)((int)bitField.ResetValue << bitField.Offset);
                }
                return num;
            }
        }

        /// <summary>
        /// True when at least one bit field is exported.
        /// </summary>
        public bool ExportToDatasheet
        {
            get
            {
                bool exportFlag = false;
                foreach (BitField bitField in this._bitFields)
                    exportFlag |= bitField.ExportToDatasheet ? true : false;
                return exportFlag;
            }
        }

        public byte Value
        {
            get
            {
                byte num = 0;
                foreach (BitField bitField in this._bitFields)
                    num += (byte)(bitField.Value << bitField.Offset);
                return num;
            }
            set
            {
                foreach (BitField bitField in this._bitFields)
                {
                    // Width 3 at offset 2 gives mask 0x1C, so writing 0xF5 keeps 0x14, which
                    // shifts down to 5. Only fields whose value differs are written.
                    byte fieldMask = (byte)((int)Math.Pow(2.0, (double)bitField.Width) - 1 << bitField.Offset);
                    long fieldValue = ((long)value & (long)fieldMask) >> bitField.Offset;
                    if (bitField.Value != fieldValue)
                        bitField.Value = fieldValue;
                }
            }
        }

        /// <summary>
        /// Holds the first field's access type, or Mixed once any later field differs from it.
        /// </summary>
        public AccessType AccessType { get; private set; }

        /// <summary>
        /// Marks the bits covered by fields, so width 3 at offset 2 plus width 1 at offset 0 gives
        /// 0x1D.
        /// </summary>
        public byte Mask
        {
            get
            {
                byte num = 0;
                foreach (BitField bitField in this._bitFields)
                    num += (byte)((1 << (int)bitField.Width) - 1 << bitField.Offset);
                return num;
            }
        }

        private readonly List<BitField> _bitFields = new List<BitField>();

        /// <summary>
        /// One label per bit position 0 to 7; positions no field covers stay null, and an Offset
        /// plus Width beyond 8 makes AddBitField throw IndexOutOfRangeException.
        /// </summary>
        public string[] BitNames { get; } = new string[8];

        public Register(string name, int address)
        {
            this.Name = name;
            this.Address = address;
        }

        internal void AddBitField(BitField bf)
        {
            if (bf.RegisterAddress != this.Address)
                throw new ArgumentException("BitField RegisterAddress does not match Register Address");
            // Proceeds only when the field's register name equals this register's Name.
            if (!(bf.RegisterName != this.Name))
            {
                if (this._bitFields.Count == 0)
                    this.AccessType = bf.AccessType;
                else if (bf.AccessType != this.AccessType)
                    this.AccessType = AccessType.Mixed;
                this._bitFields.Add(bf);
                if (bf is BitFieldFragment)
                {
                    BitFieldFragment bitFieldFragment = (BitFieldFragment)bf;
                    // Fragment bits are numbered from LowRangeBit, so GAIN with LowRangeBit 4,
                    // width 4 and offset 0 labels bits 0 to 3 as GAIN[4] to GAIN[7].
                    for (int index = 0; index < bitFieldFragment.Width; ++index)
                        this.BitNames[index + bitFieldFragment.Offset] = bitFieldFragment.BaseName + "[" + (index + bitFieldFragment.LowRangeBit).ToString() + "]";
                }
                else if (bf.Width == 1)
                {
                    this.BitNames[bf.Offset] = bf.Name;
                }
                else
                {
                    for (int index = 0; index < bf.Width; ++index)
                        this.BitNames[index + bf.Offset] = bf.Name + "[" + index.ToString() + "]";
                }
            }
            else
                throw new ArgumentException("BitField RegisterDisplayName does not match Register DisplayName");
        }

        /// <summary>
        /// Iterates a copy so entries can be removed during the loop; fragments match on BaseName
        /// and plain fields on Name.
        /// </summary>
        internal void RemoveBitField(string bfName)
        {
            foreach (BitField bitField in this.BitFields.ToList<BitField>())
            {
                if (bitField is BitFieldFragment)
                {
                    if (((BitFieldFragment)bitField).BaseName == bfName)
                        this._bitFields.Remove(bitField);
                }
                else if (bitField.Name == bfName)
                    this._bitFields.Remove(bitField);
            }
        }
    }
}
