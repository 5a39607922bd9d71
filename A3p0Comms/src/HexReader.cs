/*
 * Parses an Intel HEX file into two views: binFile, a flat list of (address, byte) pairs, and
 * memRegions, a list of contiguous blocks. ReadFile resets all parse state, passes each line to
 * ReadHexRecord, closes the region still open at the end, and then computes the lowest and highest
 * addresses. Segment and linear records change a base address that is added to each data record's
 * 16-bit offset. memArray flattens binFile on first use into one array spanning those limits.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace A3p0Comms
{
    public class HexReader
    {
        private enum RecordType { data, eof, extSegment, startSegment, extLinear, startLinear };

        public UInt32 lowestAddress { get; private set; }
        public UInt32 highestAddress { get; private set; }
        public List<Tuple<UInt32, byte>> binFile { get; private set; }
        public List<MemoryRegion> memRegions { get; private set; }

        /// <summary>
        /// Counts the data bytes read, not the address span, so gaps between regions are not
        /// included.
        /// </summary>
        public UInt32 size { get { return (UInt32)binFile.Count; } }

        private string[] hexLines;
        /// <summary>
        /// The address the next data record must start at to extend the current region.
        /// </summary>
        private UInt32 curAddress;
        private UInt32 curSegAddress;
        private MemoryRegion memReg;

        private byte[] _memArray;
        public byte[] memArray
        {
            get
            {
                // Built once per load, since ReadFile sets it back to null. Gap bytes stay zero.
                // For example, lowest 0x1000 and highest 0x10FF give 256 bytes, and the byte at
                // 0x1010 lands at index 0x10.
                if (_memArray == null)
                {
                    UInt32 len = highestAddress - lowestAddress + 1;
                    _memArray = new byte[len];
                    foreach (var mem in binFile)
                    {
                        UInt32 e = mem.Item1 - lowestAddress;
                        _memArray[e] = mem.Item2;
                    }
                }

                return _memArray;
            }
        }
        public HexReader()
        {

        }

        public HexReader(string fileName)
        {
            ReadFile(fileName);
        }

        public bool ReadFile(string fileName)
        {
            try
            {
                hexLines = File.ReadAllLines(fileName);
                // Only the first line is checked here; ReadHexRecord checks every line again. An
                // empty file or an unreadable path throws and ends in the catch below.
                if (hexLines[0][0] != ':')
                    return false;

                memRegions = new List<MemoryRegion>();
                binFile = new List<Tuple<UInt32, byte>>();
                memReg = null;
                curAddress = 0;
                curSegAddress = 0;
                lowestAddress = 0;
                highestAddress = 0;
                _memArray = null;

                foreach (string hexLine in hexLines)
                {
                    if (!ReadHexRecord(hexLine))
                        return false;
                }

                // The last region is still open after the loop and is only added to the list here.
                if (memReg != null)
                    memRegions.Add(memReg);
                GetAddressLimits();
            }
            catch
            {
                return false;
            }

            return true;
        }

        private bool ReadHexRecord(string record)
        {
            // Eleven characters is the shortest record: a colon plus five bytes (count, two
            // address bytes, type, checksum) written as hex.
            if (record[0] != ':' || record.Length < 11)
                return false;

            int totalCheck = 0;

            // Upper-casing lets GetByteFromHex read 'a' to 'f' the same way as 'A' to 'F'.
            record = record.ToUpper();

            byte[] recordBytes = new byte[record.Length / 2];
            for (int i = 0; i < recordBytes.Length; i++)
            {
                // 2*i+1 skips the leading colon, so byte i comes from the character pair after it.
                recordBytes[i] = GetByteFromHex(record[2 * i + 1], record[2 * i + 2]);
                totalCheck += recordBytes[i];
            }

            // The Intel HEX rule: all bytes, including the checksum, must add up to 0 modulo 256.
            if ((totalCheck & 0xFF) != 0)
                return false;

            // Values above 5 have no RecordType member.
            if (recordBytes[3] > 5)
                return false;
            UInt32 startAddr = (UInt32)(recordBytes[1] << 8 | recordBytes[2]);
            RecordType type = (RecordType)recordBytes[3];

            switch (type)
            {
                case RecordType.data:
                    if (memReg == null)
                    {
                        memReg = new MemoryRegion();
                        curAddress = curSegAddress + startAddr;
                        memReg.startAddress = curAddress;
                    }
                    else
                    {
                        // Any record that does not continue at curAddress closes the region. For
                        // example, after a region ending at 0x0FFF, a record at 0x2000 starts a
                        // new region.
                        if (curSegAddress + startAddr != curAddress)
                        {
                            memRegions.Add(memReg);
                            memReg = new MemoryRegion();
                            curAddress = curSegAddress + startAddr;
                            memReg.startAddress = curAddress;
                        }
                    }

                    // The data span is taken from the line length: indices 4 up to, but not
                    // including, the final checksum byte.
                    for (int i = 4; i < recordBytes.Length - 1; i++)
                    {
                        binFile.Add(new Tuple<UInt32, byte>(curAddress++, recordBytes[i]));
                        memReg.dataList.Add(recordBytes[i]);
                    }
                    break;

                case RecordType.eof:

                    break;
                case RecordType.extSegment:
                    // The segment value times 16 is the base: bytes 0x10, 0x00 give 0x10000.
                    curSegAddress = (UInt32)recordBytes[4] << 12;
                    curSegAddress |= (UInt32)recordBytes[5] << 4;
                    break;
                case RecordType.startSegment:

                    break;
                case RecordType.extLinear:
                    curSegAddress &= 0xFFFF; // clear the upper 16 bits.
                    // The two bytes form the upper 16 bits of the base: 0x08, 0x00 give
                    // 0x08000000.
                    curSegAddress |= ((UInt32)recordBytes[4] << 24);
                    curSegAddress |= ((UInt32)recordBytes[5] << 16);
                    break;
                case RecordType.startLinear:
                    // ignore in current application
                    break;
                default:

                    break;
            }

            return true;
        }

        private void GetAddressLimits()
        {
            if (memRegions == null)
                return;

            // Needs at least one region in the list.
            lowestAddress = memRegions[0].startAddress;
            foreach (MemoryRegion mReg in memRegions)
            {
                if (mReg.startAddress < lowestAddress)
                    lowestAddress = mReg.startAddress;
                if (mReg.endAddress > highestAddress)
                    highestAddress = mReg.endAddress;
            }
        }

        private static byte GetByteFromHex(char ch1, char ch2)
        {
            // In ASCII, ':' follows '9', so anything below it is a digit; '7' is 55, so 'A' (65)
            // minus '7' gives 10.
            return (byte)(((ch1 < ':' ? ch1 - '0' : ch1 - '7') << 4) | (ch2 < ':' ? ch2 - '0' : ch2 - '7'));
        }
    }
}
