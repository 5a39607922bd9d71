using System;
using System.Collections.Generic;

namespace AUDINT4Comms
{
    /// <summary>
    /// A run of contiguous bytes that starts at startAddress; end and length follow from the data
    /// count.
    /// </summary>
    public class MemoryRegion
    {
        public enum RegionTypes
        {
            Code,
            Constant,
            Serial,
            Text
        }

        //
        //  Fields
        //
        public RegionTypes regionType { get; set; }

        public UInt32 startAddress { get; set; }

        public UInt32 endAddress 
        { 
            get
            { 
                // Inclusive last address. For an empty region this is startAddress - 1, and at 0
                // it wraps to 0xFFFFFFFF.
                return (UInt32)(startAddress + dataList.Count - 1); 
            }
            
        }

        public UInt32 length
        {
            get
            {
                return (uint)dataList.Count;
            }
        }

        //
        //  To me, a public setup method (class variable is a list to just be added to) seems better
        //  than a public variable convention (these all can be bytes or longs, not just an array
        //  of one with variable length)
        //
        //  However if an array of 1 is better, this can easily be changed
        public List<byte> dataList { get; private set; }

        //
        //  Empty constructor also sets type to code by default
        //
        public MemoryRegion()
        {
            dataList = new List<byte>();
            regionType = RegionTypes.Code;
        }
    }
}
