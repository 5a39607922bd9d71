/*
 * Joins the fragments of a bit field that is split across registers into one logical field.
 * Fragments are kept sorted by LowRangeBit and checked for overlap as they are added. Most
 * descriptive properties come from the first fragment, while Width, ResetValue and Value are
 * assembled from all fragments by shifting each slice to its LowRangeBit. The parser checks Valid
 * after loading to decide whether the fragments form a complete multi-register field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace RegisterMapTypes
{
    public class MultiRegisterBitField : IBitField, IEnumerable<BitField>
    {
        private List<BitFieldFragment> _BitFieldFragments;
        /// <summary>
        /// True only when there are at least two fragments and each starts at the bit right after
        /// the previous one ends, such as 0..3 followed by 4..7; where the first fragment starts is
        /// not tested.
        /// </summary>
        internal bool Valid
        {
            get
            {
                var ValidFragments = true;
                for (int i = 0; i < _BitFieldFragments.Count - 1; i++)
                {
                    ValidFragments &= _BitFieldFragments[i + 1].LowRangeBit == _BitFieldFragments[i].HighRangeBit + 1;
                }
                if (_BitFieldFragments.Count == 1)
                    ValidFragments = false;
                return ValidFragments;
            }
        }
        /// <summary>
        /// Linear search by register address; throws KeyNotFoundException when no fragment sits in
        /// that register.
        /// </summary>
        public BitField this[int registerAddress]
        {
            get
            {
                foreach (var field in _BitFieldFragments)
                {
                    if (field.RegisterAddress == registerAddress)
                        return field;
                }

                throw new KeyNotFoundException();
            }
        }
        public IEnumerable<int> RegisterAddresses
        {
            get
            {
                foreach (BitFieldFragment bff in _BitFieldFragments) 
                {
                    yield return bff.RegisterAddress;
                }
            }

        }
        /// <summary>
        /// When the first fragment's name holds a tag of the form "::n::" or "::n:m::", returns the
        /// word just before it, so "GAIN::7:4::" yields "GAIN"; a name without such a tag is
        /// returned whole.
        /// </summary>
        public string Name
        {
            get
            {
                Regex regex = new Regex("(\\w+)::(([0-9]+):?[0-9]*)::");
                Match match = regex.Match(_BitFieldFragments[0].Name);
                return match.Success ? match.Groups[1].Value : _BitFieldFragments[0].Name;
            }
        }


        public string DisplayName
        {
            get
            {
                return _BitFieldFragments[0].DisplayName;
            }
        }

        /// <summary>
        /// Sum of fragment widths, which is the full field width when the fragments are contiguous
        /// as Valid checks.
        /// </summary>
        public int Width
        {
            get
            {
                var width = 0;
                foreach (var field in _BitFieldFragments)
                {
                    width += field.Width;
                }
                return width;
            }
        }

        public AccessType AccessType => _BitFieldFragments[0].AccessType;

        public WriteAccessRestriction WriteAccessRestriction => _BitFieldFragments[0].WriteAccessRestriction;

        public string WriteAccessRestrictionBlockEnableBitFieldName => _BitFieldFragments[0].WriteAccessRestrictionBlockEnableBitFieldName;

        /// <summary>
        /// Each fragment's reset value is shifted up to its LowRangeBit; since fragments do not
        /// overlap, the additions act like a bitwise OR.
        /// </summary>
        public long ResetValue
        {
            get
            {
                long val = 0;
                foreach (var field in _BitFieldFragments)
                {
                    val += field.ResetValue << field.LowRangeBit;
                }
                return val;
            }
        }

        public bool ExportToDatasheet => _BitFieldFragments[0].ExportToDatasheet;


        public AudienceLevel AudienceLevel => _BitFieldFragments[0].AudienceLevel;


        public long Value
        {
            get
            {
                long val = 0;
                foreach (var field in _BitFieldFragments)
                {
                    val += (field.Value << field.LowRangeBit);
                }
                return val;
            }
            // Splits the value back into the fragments: each gets bits LowRangeBit through
            // HighRangeBit, shifted down. With fragments 0..3 and 4..7, 0xAB gives 0xB and 0xA,
            // and the getter rebuilds 0xAB.
            internal set
            {
                foreach (var field in _BitFieldFragments)
                {
                    long fieldMask = (long)(Math.Pow(2, field.Width) - 1) << field.LowRangeBit;
                    field.Value = (value & fieldMask) >> field.LowRangeBit;
                }
            }
        }
        /// <summary>
        /// Null or empty input throws ArgumentException; every fragment then goes through
        /// AddBitFieldFragment, so the same checks apply as for later additions.
        /// </summary>
        internal MultiRegisterBitField(IEnumerable<BitFieldFragment> bfFragments)
        {
            if (bfFragments == null)
                throw new ArgumentException("bfFragments cannot be null.");
            if (bfFragments.Count() == 0)
                throw new ArgumentException("bfFragments must contain at least 1 BitFieldFragment.");


            _BitFieldFragments = new List<BitFieldFragment>();

            foreach (var bff in bfFragments)
            {
                AddBitFieldFragment(bff);

            }
        }

        /// <summary>
        /// The first fragment is stored as is and sets the reference values; each later one must
        /// have a BaseName equal to Name, a register address not yet used, and the first fragment's
        /// access, restriction, datasheet and audience settings, or ArgumentException is thrown.
        /// </summary>
        internal void AddBitFieldFragment(BitFieldFragment newBF)
        {
            if (_BitFieldFragments.Count > 0)
            {
                if (newBF.BaseName != Name)
                    throw new ArgumentException("The new BitField's name does not match the target BitField.");

                foreach (var field in _BitFieldFragments)
                {
                    if (field.RegisterAddress == newBF.RegisterAddress)
                        throw new ArgumentException("A BitField object with this Register Address has already been added.");
                }

                if (_BitFieldFragments[0].AccessType != newBF.AccessType)
                    throw new ArgumentException("All BitField objects must have the same AccessType.");

                if (_BitFieldFragments[0].WriteAccessRestriction != newBF.WriteAccessRestriction)
                    throw new ArgumentException("All BitField objects must have the same WriteAccessRestriction.");

                if (_BitFieldFragments[0].WriteAccessRestrictionBlockEnableBitFieldName != newBF.WriteAccessRestrictionBlockEnableBitFieldName)
                    throw new ArgumentException("All BitField objects must have the same WriteAccessRestrictionBlockEnableBitFieldName.");

                if (_BitFieldFragments[0].ExportToDatasheet != newBF.ExportToDatasheet)
                    throw new ArgumentException("All BitField objects must have the same ExportToDataSheet value.");

                if (_BitFieldFragments[0].AudienceLevel != newBF.AudienceLevel)
                    throw new ArgumentException("All BitField objects must have the same AudienceLevel.");

                // Counts the fragments lying wholly below the new one and stops at the first lying
                // wholly above, so the list stays sorted. With 0..3 and 8..11 stored, 4..7 passes
                // the first, stops at the second and is inserted at index 1; any partial overlap
                // throws.
                int spot = 0;
                foreach (var field in _BitFieldFragments)
                {
                    if (newBF.HighRangeBit > field.HighRangeBit && newBF.LowRangeBit > field.HighRangeBit)
                        spot++;
                    else if (newBF.HighRangeBit < field.LowRangeBit && newBF.LowRangeBit < field.LowRangeBit)
                        break;
                    else
                        throw new ArgumentException("This BitField overlaps an already added BitField.");
                }
                _BitFieldFragments.Insert(spot, newBF);

            }
            else
            {
                _BitFieldFragments.Add(newBF);
            }
        }

        public IEnumerator<BitField> GetEnumerator()
        {
            foreach (var field in _BitFieldFragments)
            {
                yield return field as BitField;
            }
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
