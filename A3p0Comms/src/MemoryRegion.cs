/*
 * Holds one contiguous block of bytes starting at startAddress. endAddress and length are derived
 * from dataList, so both grow as bytes are appended; for an empty region endAddress is
 * startAddress minus 1.
 */
using System;
using System.Collections.Generic;

namespace A3p0Comms
{
    public class MemoryRegion
    {
        public enum RegionTypes { Code, Constant, Serial, Text };
        public RegionTypes regionType { get; set; }
        public UInt32 startAddress { get; set; }
        public UInt32 endAddress { get { return (UInt32)(startAddress + dataList.Count - 1); } }
        public UInt32 length { get { return (UInt32)dataList.Count; } }
        public List<byte> dataList { get; private set; }

        public MemoryRegion()
        {
            dataList = new List<byte>();
            regionType = RegionTypes.Code;
        }
    }
}
