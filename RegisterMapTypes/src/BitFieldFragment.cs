/*
 * One slice of a bit field that spans several registers; LowRangeBit places the slice within the
 * whole field, so HighRangeBit is LowRangeBit + Width - 1, e.g. low 4 and width 4 give 7.
 */
using System.Collections;
using System.Collections.Generic;

namespace RegisterMapTypes
{
    public class BitFieldFragment : BitField, IEnumerable<BitFieldFragment>
    {
        public string BaseName { get; internal set; }
        public int HighRangeBit
        {
            get
            {
                return Width - 1 + LowRangeBit;
            }
        }
        public int LowRangeBit { get; internal set; }

        public new IEnumerator<BitFieldFragment> GetEnumerator()
        {
            yield return this;
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
