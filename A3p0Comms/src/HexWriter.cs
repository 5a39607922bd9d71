/*
 * Builds Intel HEX text in outputLines from a list of (address, byte) pairs, from a list of
 * MemoryRegions, or from a flat array with a start address, and then writes the lines to a file.
 * Each public overload clears the output and the window base first and ends with an end-of-file
 * record. Data records carry only a 16-bit offset, so curSegmentAddress holds the base of the
 * current 64 KiB window. A segment record (type 2) below 0x100000, or a linear record (type 4)
 * above it, is written whenever an address leaves that window. The array overload converts to
 * pairs and uses the pair path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace A3p0Comms
{
    public class HexWriter
    {
        private enum RecordType { data, eof, extSegment, startSegment, extLinear, startLinear };

        /// <summary>
        /// Holds the lines as they are built; nothing reaches the file until the whole image has
        /// been formatted.
        /// </summary>
        private List<string> outputLines;

        // This keeps track of how the addresses are being written.
        private UInt32 curSegmentAddress;
        /// <summary>
        /// The absolute address of the next byte in WriteRegion, used to detect when a region
        /// crosses into the next window.
        /// </summary>
        private UInt32 curLinearAddress;

        public HexWriter()
        {
            outputLines = new List<string>();
        }
        
        public bool WriteHexFile(List<Tuple<UInt32, byte>> memoryList, string fileName)
        {
            // Output and segment state are reset first, as in the region overload.
            outputLines.Clear();
            curSegmentAddress = 0;
            // Sorts the caller's list in place. Ascending order is needed for gap and window
            // detection. memoryList[0] below means the list must not be empty.
            memoryList.Sort(delegate (Tuple<UInt32, byte> x, Tuple<UInt32, byte> y) { return x.Item1.CompareTo(y.Item1); });

            // Data below 64 KiB needs no base record, because the window starts at 0.
            if (memoryList[0].Item1 > 65535u)
                WriteSegmentAddress(memoryList[0].Item1);

            UInt32 prevAddress = 0;
            // The record's offset inside the current window; for either base type this equals the
            // low 16 bits of the address.
            UInt16 startAddress = 0;

            int len = 0;
            byte[] dataBytes = new byte[16];
            foreach (Tuple<UInt32, byte> mem in memoryList)
            {
                if (mem.Item1 - curSegmentAddress > 65535u)
                {
                    // Pending data of the old window is flushed before the segment record.
                    WriteDataRecord(startAddress, dataBytes, len);
                    len = 0;
                    WriteSegmentAddress(mem.Item1);
                }

                // On the first entry, or on a repeated address, this flushes with len 0, which
                // WriteDataRecord ignores.
                if (mem.Item1 != prevAddress + 1)
                {
                    WriteDataRecord(startAddress, dataBytes, len);
                    len = 0;
                }

                if (len == 0)
                    startAddress = (UInt16)(mem.Item1 & 0xFFFF);
                dataBytes[len++] = mem.Item2;

                // Flushes a full 16-byte record, or the final bytes when the last element of the
                // list is reached.
                if (len == 16 || mem == memoryList.Last())
                {
                    
                    WriteDataRecord(startAddress, dataBytes, len);
                    len = 0;
                }

                prevAddress = mem.Item1;
            }
            WriteEndOfFile();

            File.WriteAllLines(fileName, outputLines);

            return true;
        }


        public bool WriteHexFile(List<MemoryRegion> memRegions, string filePath)
        {           
            outputLines.Clear();

            curSegmentAddress = 0;
            curLinearAddress = 0;

            foreach (MemoryRegion mReg in memRegions)
            {

                if (!WriteRegion(mReg))
                    return false;
            }

            WriteEndOfFile();

            // Only this overload turns file write exceptions into false; the pair overload lets
            // them propagate.
            try
            {
                File.WriteAllLines(filePath, outputLines);
            }
            catch
            {
                return false;
            }
            return true;

        }

        public bool WriteHexFile(byte[] memArray, UInt32 startAddress, string fileName)
        {
            List<Tuple<UInt32, byte>> memoryList = new List<Tuple<UInt32, byte>>();
            UInt32 addr = startAddress;
            for (int i = 0; i < memArray.Length; i++)
            {
                // Consecutive addresses: for example, a start of 0x08000000 with 3 bytes gives
                // 0x08000000 to 0x08000002.
                memoryList.Add(new Tuple<UInt32, byte>(addr++, memArray[i]));
            }
            return WriteHexFile(memoryList, fileName);
        }


        private bool WriteRegion(MemoryRegion region)
        {
            // Moves to the window holding the region start before any data is written.
            if (region.startAddress - curSegmentAddress > 65535u)
                WriteSegmentAddress(region.startAddress);

            int startIndex = 0;
            byte[] dataArr = new byte[0x10];
            int writeLen = 0;
            UInt16 startAddr = (UInt16)(region.startAddress - curSegmentAddress);
            curLinearAddress = region.startAddress;

            // In case there is a segment roll-over in the middle of the region... This
            // shouldn't happen, but whatever...  Also there is usually a control state
            // region that is written as a separate memory region that can spoof this HexWriter
            // software. This should take care of it.
            do
            {
                // Chooses the record length: 16 when more than 16 bytes remain and they fit in the
                // window, only the bytes left before the window end when more data follows, and
                // otherwise the remainder. The result never exceeds 16. An empty region gets
                // length 0 and writes no data record.
                if (startIndex + 16 < region.length && startAddr + 16 <= 65535u)
                {
                    writeLen = 16;
                }
                else if (startAddr + 16 > 65535u && 65535u - startAddr + 1 < region.length - startIndex)
                {
                    // Stops the record at the window end when more data follows. For example,
                    // startAddr 0xFFF8 gives 65535 - 0xFFF8 + 1 = 8 bytes.
                    writeLen = (int)(65535u - startAddr + 1);
                }
                else
                {
                    writeLen = (int)(region.length - startIndex);
                }

                // Copy data to array...
                region.dataList.CopyTo(startIndex, dataArr, 0, writeLen);
                WriteDataRecord(startAddr, dataArr, writeLen);
                startIndex += writeLen;

                curLinearAddress += (uint)writeLen;
                // For example, with base 0x10000 and startAddr 0xFFF8, 8 bytes bring
                // curLinearAddress to 0x20000. The difference exceeds 65535, so a new segment
                // record for 0x20000 is written and startAddr restarts at 0.
                if (curLinearAddress - curSegmentAddress > 65535 && startIndex < region.length)
                {
                    WriteSegmentAddress(curLinearAddress);
                    startAddr = (UInt16)(curLinearAddress - curSegmentAddress);
                }
                else
                {
                    // May wrap past 0xFFFF, but only when no data is left to write.
                    startAddr += (UInt16)writeLen;
                }

               
            } while (startIndex < region.length);

            return true;
        }

        /// <summary>
        /// Lengths outside 1 to 16 return false and write nothing; the empty flushes above depend
        /// on this.
        /// </summary>
        private bool WriteDataRecord(UInt16 startAddr, byte[] data, int len)
        {
            // Basic checks:
            if (len > 16 || len < 1)
                return false;

            byte[] recordBytes = new byte[len + 5];
            int sumCheck = 0;
            recordBytes[0] = (byte)len;
            recordBytes[1] = (byte)(startAddr >> 8);
            recordBytes[2] = (byte)(startAddr & 0xFF);
            recordBytes[3] = (int)RecordType.data;

            for (int i = 0; i < len; i++)
                recordBytes[4 + i] = data[i];

            for (int i = 0; i < len + 4; i++)
                sumCheck += recordBytes[i];
            // Two's complement of the byte sum: for count 1, address 0, type 0 and data 0x01, the
            // sum is 2 and the checksum is 0xFE.
            sumCheck *= -1;
            recordBytes[len + 4] = (byte)(sumCheck & 0xFF);

            WriteBinaryLineToHexOutput(recordBytes);

            return true;
        }

        private void WriteSegmentAddress(UInt32 address)
        {
            byte[] recordBytes = new byte[7]; 

            // Addresses below 1 MiB use an extended segment record, and higher addresses use an
            // extended linear record.
            if (address < 0x100000)
            {
                curSegmentAddress = address & 0xF0000;
                recordBytes[0] = 2;
                recordBytes[1] = 0;
                recordBytes[2] = 0;
                recordBytes[3] = 2;
                // The segment value is the base divided by 16: 0x20000 gives bytes 0x20, 0x00,
                // which HexReader shifts back to 0x20000.
                recordBytes[4] = (byte)(curSegmentAddress >> 12);
                recordBytes[5] = 0;

                int sumCheck = 0;
                for (int i = 0; i < 6; i++)
                    sumCheck += recordBytes[i];
                sumCheck *= -1;
                recordBytes[6] = (byte)(sumCheck & 0xFF);
            }
            else
            {
                curSegmentAddress = address & 0xFFFF0000;
                recordBytes[0] = 2;
                recordBytes[1] = 0;
                recordBytes[2] = 0;
                recordBytes[3] = 4;
                recordBytes[4] = (byte)(curSegmentAddress >> 24);
                recordBytes[5] = (byte)(curSegmentAddress >> 16);

                int sumCheck = 0;
                for (int i = 0; i < 6; i++)
                    sumCheck += recordBytes[i];
                sumCheck *= -1;
                recordBytes[6] = (byte)(sumCheck & 0xFF);
            }
            WriteBinaryLineToHexOutput(recordBytes);
        }

        private void WriteEndOfFile()
        {
            byte[] recordBytes = new byte[5];
            // Produces the line ":00000001FF".
            recordBytes[3] = (int)RecordType.eof;
            recordBytes[4] = 0xFF;
            WriteBinaryLineToHexOutput(recordBytes);
        }
        
        private void WriteBinaryLineToHexOutput(byte[] binLine)
        {
            string hexLine = ":";
            for (int i = 0; i < binLine.Length; i++)
            {
                // Two upper-case hex digits per byte after the colon.
                hexLine += binLine[i].ToString("X2");
            }
            outputLines.Add(hexLine);
        }
    }
}
