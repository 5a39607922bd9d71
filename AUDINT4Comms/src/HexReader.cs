using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AUDINT4Comms
{
    /// <summary>
    /// Parses an Intel HEX file into a flat address/byte list and into contiguous MemoryRegions.
    /// </summary>
    public class HexReader
    {
        private enum RecordType
        {
            data = 0x00,
            eof = 0x01,
            extSegment = 0x02,
            startSegment = 0x03,
            extLinear = 0x04,
            startLinear = 0x05
        }

        private string[] hexLines;
        /// <summary>
        /// The next address expected if the following data record continues the current region.
        /// </summary>
        private uint curAddress;
        private uint curSegAddress;
        /// <summary>
        /// The region still being filled; it is only added to memRegions when a gap appears or the
        /// file ends.
        /// </summary>
        private MemoryRegion memReg;

        /// <summary>
        /// Holds every byte with its absolute address in file order; duplicates are kept as they
        /// are.
        /// </summary>
        public List<Tuple<uint, byte>> binFile { get; private set; }

        //
        //  Add MemRegions to describe the file
        //

        public uint lowestAddress { get; private set; }
        public uint highestAddress { get; private set; }
        public List<MemoryRegion> memRegions { get; private set; }

        /// <summary>
        /// Returns number of bytes in memory as opposed to total file length
        /// </summary>
        public uint size
        {
            get
            {
                return (uint)binFile.Count;
            }
        }

        /// <summary>
        /// Get an array with each memory element beginning at index 0.  This does not require
        /// the complete memory space (addressable memory) so offsets must be managed by the user
        /// </summary>
        public byte[] memArray
        {
            // Built once per read and cached. Addresses not present in the file read as 0, and
            // re-reading a file clears the cache.
            get
            {

                if (_memArray == null)
                {
                    // Inclusive range, e.g. lowest 0x100 and highest 0x10F give 16 bytes.
                    uint trueSize = highestAddress - lowestAddress + 1;

                    _memArray = new byte[trueSize];

                    //workhorse code
                    //for each element in the binFile
                    foreach (Tuple<uint,byte> t in binFile)
                    {
                        //find the offset from the base of byte array using lowest addres subtraction
                        uint newAddress = (t.Item1 - lowestAddress);

                        //cast to the internal type
                        _memArray[newAddress] = t.Item2;
                    }

                }

                return _memArray;
            }
        }

        private byte[] _memArray;

        /// <summary>
        /// Constructors
        /// </summary>
        public HexReader()
        {
        }

        public HexReader(string fileName)
        {
            // The result is discarded here; a failed read leaves the lists null or partial.
            ReadFile(fileName);
        }

        /// <summary>
        /// Method ReadFile reads an .HEX file and stores its content in a memory buffer accessible trough the array property memArray
        /// </summary>
        /// <param name="fileName">Full path and filename of the hex file</param>
        /// <returns>bool True if file has been succefully loaded, False if failed</returns>
        public bool ReadFile(string fileName)
        {
            try
            {
                hexLines = File.ReadAllLines(fileName);

                // Only the first character of the first line is checked up front; an empty file
                // throws and is caught as false.
                if (hexLines[0][0] != ':') return false;

                // Fresh lists and parse state per read.
                memRegions = new List<MemoryRegion>();
                binFile = new List<Tuple<uint,byte>>();
                memReg = null;
                curSegAddress = 0;
                curAddress = 0;
                highestAddress = 0;
                _memArray = null;
                foreach (string hexLine in hexLines)
                {
                    if (!ReadHexRecord(hexLine))
                        return false;
                }

                // Flushes the last open region, which is never closed by a gap.
                if (memReg != null)
                    memRegions.Add(memReg);

                GetAddressLimits();
            }
            catch { return false; }

            return true;
        }

        private bool ReadHexRecord(string record)
        {
            //logic to make sure that this is a valid record
            if (record[0] != ':') return false;
            // Minimum record: colon, count, address, type and checksum add up to 11 characters.
            if (record.Length < (1 + 2 + 4 + 2 + 2)) return false;

            int checksum = 0;

            //convert to all capitals for parsing as 2 byte ascii
            record = record.ToUpper();

            // Odd-length trailing characters are dropped by the integer division.
            byte[] bytes = new byte[record.Length / 2];

            //parse as 2 ascii chars for each byte, starting after the : first char
            for (int i = 0; i < bytes.Length; i++)
            {
                // Characters are read from offset 1 to skip the colon.
                bytes[i] = GetByteFromHex(record[2 * i + 1], record[2 * i + 2]);
                checksum += bytes[i];
            }

            //lowest byte of checksum sum must be 0
            if ((checksum & 0x0FF) != 0x0)
            {
                return false;
            }

            //for record types I haven't seen before
            if (bytes[3] > (byte)RecordType.startLinear)
            {
                return false;
            }

            // The 16-bit offset within the current segment or linear window.
            uint address = ((uint)bytes[1] << 8 | (uint)bytes[2]);

            //test for address record
            switch (bytes[3])
            {
                //Data record
                case (byte)RecordType.data:
                    //  we don't have a current memReg at all, so create one and set the start address
                    if (memReg == null)
                    {
                        memReg = new MemoryRegion();
                        curAddress = curSegAddress + address;
                        memReg.startAddress = curAddress;
                    }
                    else  //do check current segment address and address to make sure it is contiguous
                    {
                        // A record that does not start exactly where the last one ended begins a
                        // new region, including records written out of order or duplicates.
                        if ((curSegAddress + address) != curAddress)
                        {
                            //if not, put the memory region away and start a new one
                            memRegions.Add(memReg);
                            memReg = new MemoryRegion();
                            curAddress = curSegAddress + address;
                            memReg.startAddress = curAddress;
                        }
                    }

                    //for each byte we read, add the byte at address and increment address count
                    //data will have to go into file format correctly
                    for (int i = 4; i < bytes.Length - 1; i++)
                    {
                        //for our differencing algorithms, this allows for easy comparison to other device's .hex reads.
                        //   though it is better for us in the short term to assume differences exist when the data files don't match
                        binFile.Add(new Tuple<uint, byte>(curAddress++, bytes[i]));
                        memReg.dataList.Add((byte)bytes[i]);
                    }

                    //the checksum value bytes[bytes.Length - 1] is ignored

                    break;

                //the extended segment addres record
                case (byte)RecordType.extSegment:
                    //save the new segment 
                    
                    curSegAddress = ((uint)bytes[4] << 12);
                    curSegAddress |= ((uint)bytes[5] << 4);

                    break;
                //the extended linear address record
                case (byte)RecordType.extLinear:
                    //cut off any junk
                    curSegAddress &= 0xFFFF;

                    //add new segment address in high bytes
                    curSegAddress |= ((uint)bytes[4] << 24);
                    curSegAddress |= ((uint)bytes[5] << 16);


                    break;

                case (byte)RecordType.startLinear:
                    break;

                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Assumes at least one region; a file with no data records throws here and the read
        /// reports false.
        /// </summary>
        private void GetAddressLimits()
        {
            if (memRegions == null)
                return;

            lowestAddress = memRegions[0].startAddress;

            foreach (MemoryRegion mr in memRegions) 
            {
                if (mr.startAddress < lowestAddress)
                {
                    lowestAddress = mr.startAddress;
                }

                if (mr.endAddress > highestAddress)
                {
                    highestAddress = mr.endAddress;
                }
            }
        }

        /// <summary>
        /// Helpers
        /// </summary>
        private static byte GetByteFromHex(char ch1, char ch2)
        {
            // Maps '0'-'9' by subtracting 0x30 and 'A'-'F' by subtracting 0x37, so 'A' becomes 10.
            // Other characters give wrong values without an error.
            return (byte)(((byte)(ch1 - (ch1 < ':' ? 0x30 : 0x37)) << 4)
                | (byte)(ch2 - (ch2 < ':' ? 0x30 : 0x37)));
        }

    }
}
