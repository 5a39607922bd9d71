using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

//
//  for representing a byte array in an INTEL hex file

namespace AUDINT4Comms
{
    /// <summary>
    /// Turns byte lists, memory regions or flat arrays into Intel HEX text lines and writes them to
    /// a file; one instance holds the output of the most recent call only.
    /// </summary>
    public class HexWriter
    {
        /// <summary>
        /// Record type codes as they appear in the fourth byte of each record.
        /// </summary>
        enum RecordType
        {
            data = 0x00,
            eof = 0x01,
            extSegment = 0x02,
            startSegment = 0x03,
            extLinear = 0x04,
            startLinear = 0x05
        }

        List<String> outputLines;
        /// <summary>
        /// Base of the 64K window that data record addresses are relative to; set only by
        /// WriteSegmentAddress.
        /// </summary>
        UInt32 curSegmentAddress;
        UInt32 curLinearAddress;

        public HexWriter()
        {
            outputLines = new List<string>();
        }

        /// <summary>
        /// Sorts the caller's list in place, then packs consecutive addresses into data records of
        /// up to 16 bytes. An empty list throws at the first-element check.
        /// </summary>
        public Boolean WriteHexFile(List<Tuple<UInt32, Byte>> memoryList, String fileName)
        {
            //empty the output lines in case this is not the first output that was done
            outputLines.Clear();
            // Only the segment base is reset here; curLinearAddress is left as the last call set
            // it.
            curSegmentAddress = 0;

            //sort memory list
            memoryList.Sort((x, y) => x.Item1.CompareTo(y.Item1));

            //if the first value in the file is above the lowest segmented address, write an address record with that value
            if(memoryList[0].Item1 > 65535)
            {
                // Emits the address record up front so the first data record is not written
                // against a zero base.
                WriteSegmentAddress(memoryList[0].Item1);
            }

            // Starting at 0 means a first tuple at address 1 counts as contiguous, so no empty
            // record is written before it; an empty record is rejected by WriteDataRecord anyway.
            UInt32 prevAddress = 0;
            UInt16 currentStartAddress = 0;
            int currentByteCount = 0;
            byte[] currentData = new byte[16];

            foreach (Tuple<UInt32, Byte> memTuple in memoryList)
            {

                //if the current address is 64k above the current segment address, write a new segment address
                if((memTuple.Item1 - curSegmentAddress) > 65535)
                {
                    // Pending data of the old window is flushed before the segment record.
                    WriteDataRecord(currentStartAddress, currentData, currentByteCount);
                    currentByteCount = 0;
                    WriteSegmentAddress(memTuple.Item1);
                }

                //if the current address is not the next in the sequential, write out the saved values
                //start a new record with the current address
                if (memTuple.Item1 != (prevAddress + 1))
                {
                    // Flushes the run that just broke; with a zero count this is a no-op because
                    // WriteDataRecord rejects it.
                    WriteDataRecord(currentStartAddress, currentData, currentByteCount);
                    currentByteCount = 0;
                }

                //if we are just starting, set the current start address to the address of this memory tuple
                if(currentByteCount == 0)
                {

                    //
                    // !!!! This is a risk !!!!
                    //
                    //  I am casting Uint32 to Uint16.  this could drop address significance, so you need to be
                    //  sure that you don't start or stop your writes on an 0xXXFFFF or 0xXX0000.  The address
                    //  segment flags don't really help

                    currentStartAddress = (UInt16)(memTuple.Item1 & 0xFFFF);
                }

                //save the current value
                currentData[currentByteCount++] = memTuple.Item2;

                //if we hit 16 values for this one, write it out
                if (currentByteCount == 16 || memTuple == memoryList.Last())
                {
                    // Flushes on a full 16-byte line or on the last tuple; the reference
                    // comparison with Last() relies on each tuple being a distinct object.
                    WriteDataRecord(currentStartAddress, currentData, currentByteCount);
                    //start a new call
                    currentByteCount = 0;
                }

                //bookkeeping for the next loop
                prevAddress = memTuple.Item1;
            }

            WriteEndOfFile();

            // Unlike the region overload, an IO failure here throws instead of returning false.
            File.WriteAllLines(fileName, outputLines.ToArray());


            return true;
        }

        /// <summary>
        /// Writes each region in list order; regions are not sorted here, so the caller's order
        /// decides where segment records fall.
        /// </summary>
        public Boolean WriteHexFile(List<MemoryRegion> memRegions, String filePath)
        {

            //empty the output lines in case this is not the first output that was done
            outputLines.Clear();

            //the current address in this record
            curSegmentAddress = 0;
            // Every call starts again from a zero segment base, so the first region above 64K
            // always gets its own address record.
            curLinearAddress = 0;

            //for each memory region:  Segment, start at some address, write bytes until you hit an FF address
            //   send the data and segment
            foreach(MemoryRegion region in memRegions)
            {
                //this should either output a string or throw an error
                if (!WriteRegion(region))
                {
                    // WriteRegion as shown always returns true, so this exit is only reached if
                    // that changes.
                    return false;
                }
            }

            WriteEndOfFile();

            try {
                File.WriteAllLines(filePath, outputLines.ToArray());
            }catch{
                // Any file error is reported as false and the exception is discarded.
                return false;
            }

            return true;
        }

        //
        //  Here is an abridged function to take a byte[] and assume they start at startAddress and go on sequentially
        //  for length length
        //
        public Boolean WriteHexFile(byte[] memArray, uint startAddress, String fileName)
        {
            // Expands the array into address/byte tuples, e.g. 3 bytes at 0x100 become 0x100,
            // 0x101, 0x102, so the list overload can be reused.
            List<Tuple<uint, byte>> newArray = new List<Tuple<uint, byte>>();
            uint currentAddress = startAddress;

            for (int index = 0; index < memArray.Length; index++)
            {
                newArray.Add(new Tuple<uint,byte>(currentAddress++, memArray[index]));
            }

            return WriteHexFile(newArray, fileName);
        }

        //
        //  This file will take a region and add output lines for it, with the correct
        //      segment addresses to produce an intel hex type output
        //
        //  Use of global variables for tracking segment address and current string output
        //
        //  region:     MemoryRegion for output
        //
        private Boolean WriteRegion(MemoryRegion region)
        {
            

            //  check the linear address to see if we need a new segment address
            //
            if (region.startAddress - curSegmentAddress > 65535)
            {
                
                //make a new segment address record
                WriteSegmentAddress(region.startAddress);
            }

            //
            //  we are going to write out the data in this region, 16 bytes at a time.
            //
            int index = 0;

            //16 byte array
            byte[] thisLine = new byte[16];
            int writeCount = 0;

            // Offset of the region inside the current 64K window, e.g. start 0x12345 with base
            // 0x10000 gives 0x2345.
            UInt16 startAddr = (UInt16)(region.startAddress - curSegmentAddress);
            curLinearAddress = region.startAddress;

            // The loop body always runs once, so a region with no data still reaches CopyTo with a
            // count of 0.
            do
            {

                //write either 16 bytes, or the amount remaining if it is less, ending at the 64k window end if more data follows
                writeCount = (index + 16) < (int)(region.length) && (startAddr + 16) <= 65535 ? 16 : 
                    ((startAddr + 16) > 65535) && (65535 - startAddr + 1) < (int)(region.length) - index ? (65535 - startAddr + 1) : (int)(region.length - index);


                //build the 16 byte array to write for this row
                //  we already have this in a C# List, so I can use the utility functions to do the copy

                region.dataList.CopyTo(index, thisLine, 0, writeCount);

                //write out the line
                WriteDataRecord(startAddr, thisLine, writeCount);

                //move the index count
                index += writeCount;

                //move the linear address
                curLinearAddress += (uint)writeCount;

                //if we have another line to write
                if (((curLinearAddress - curSegmentAddress) > 65535) && (index < (int)(region.length)))
                {
                    //must put in a new address because we just crossed 64k
                    //
                    //this routine automatically updates the segment address variables
                    WriteSegmentAddress(curLinearAddress);

                    //recalculate the starting address for the next line
                    startAddr = (UInt16)(curLinearAddress - curSegmentAddress);
                }
                else  //not done 
                {
                    // Stays in the same window; the ushort addition wraps to 0 past 0xFFFF, which
                    // the segment check above is meant to catch first.
                    startAddr += (ushort)writeCount;
                    
                }

            } while (index < (int)(region.length));



            return true;
        }


        /// <summary>
        /// Builds one type-00 record. Returns false for lengths outside 1..16 and writes nothing.
        /// </summary>
        private Boolean WriteDataRecord(UInt16 startAddr, byte[] data, int len)
        {
            //can't write over 16 bytes, and can't have a 0 length
            if (len > 16 || len < 1)
            {
                return false;
            }

            //the full data record is byte count, 2 address, record type, data, checksum
            byte[] fullRecord = new byte[len + 5];
            int checksum = 0;

            fullRecord[0] = (byte)len;

            // Address is big-endian: high byte first.
            fullRecord[1] = (byte)(startAddr >> 8);
            fullRecord[2] = (byte)(startAddr & 0xFF);
            fullRecord[3] = (byte)RecordType.data;

            for (int i = 0; i < len; i++)
            {
                fullRecord[4 + i] = data[i];
            }

            //checksum is the 2s complement of the sum of all bytes
            for (int i = 0; i < len + 4; i++)
            {
                checksum += fullRecord[i];
            }

            //flip the sign of the checksum and keep the rightmost byte
            checksum *= -1;
            // Two's complement of the byte sum, low byte only, e.g. sum 0x1A3 gives 0x5D, because
            // 0xA3 + 0x5D = 0x100.
            fullRecord[len + 4] = (byte)(checksum & 0xFF);

            WriteBinaryLineToHexOutput(fullRecord);

            return true;
        }

        /// <summary>
        /// Emits a type-02 record below 1 MB or a type-04 record above it, and moves
        /// curSegmentAddress to the 64K boundary at or below the address.
        /// </summary>
        private void WriteSegmentAddress(UInt32 address)
        {

            //byte count, 2 address bytes, record type, 2 segment address bytes, and CS
            byte[] segmentAddress = new byte[7];

            //for extended segment if address is less than 2^20 = 0x100000
            if (address < 0x100000)
            {
                //mask off any distance from the last 64K boundary for the start of the new segment
                curSegmentAddress = (address & 0xF0000);

                //length of snippet value is 2
                segmentAddress[0] = 0x02;

                //address is 0
                segmentAddress[1] = 0x00;
                segmentAddress[2] = 0x00;

                //extended segment address command is 02
                segmentAddress[3] = 0x02;

                //first two segment address address bytes
                //shift the segment address to cut off junk from base memory address
                //take the top 8 bits and make it a byte
                segmentAddress[4] = (byte)(curSegmentAddress >> 12);

                segmentAddress[5] = 0x00;

                int checksum = 0;
                for (int i = 0; i < 6; i++)
                {
                    checksum += segmentAddress[i];
                }
                checksum *= -1;

                //rightmost 8 bits of the checksum
                segmentAddress[6] = (byte)(checksum & 0x0FF);
            }
            else //extended linear address to 32 bit memory
            {
                //mask off remainder from memory 64K boundary.  shifting is so we can get the byte value right
                curSegmentAddress = (address & 0xFFFF0000);

                //length of snippet value is 2
                segmentAddress[0] = 0x02;

                //address is 0
                segmentAddress[1] = 0x00;
                segmentAddress[2] = 0x00;

                //extended linear address command is 04
                segmentAddress[3] = 0x04;

                //first two segment address address bytes
                segmentAddress[4] = (byte)(curSegmentAddress >> 24);
                // Upper 16 bits of the base go out big-endian, e.g. 0x12340000 gives 0x12 then
                // 0x34.
                segmentAddress[5] = (byte)(curSegmentAddress >> 16);

                //calculate checksum.  complement plus 1
                int checksum = 0;

                for (int i = 0; i < 6; i++)
                {

                    checksum += segmentAddress[i];
                }

                checksum *= -1;

                //rightmost 8 bits of the checksum
                segmentAddress[6] = (byte)(checksum & 0x0FF);
            }

            WriteBinaryLineToHexOutput(segmentAddress);
        }

        private void WriteEndOfFile()
        {
            // The byte count and address bytes stay 0; 0xFF is the checksum of 00 0000 01, which
            // gives the standard ":00000001FF".
            byte[] data = new byte[5];

            data[3] = (byte)RecordType.eof;
            data[4] = 0xFF;

            WriteBinaryLineToHexOutput(data);

        }

        /// <summary>
        /// Each byte becomes two uppercase hex digits after a leading colon.
        /// </summary>
        private void WriteBinaryLineToHexOutput(Byte[] binLine)
        {
            String thisLine = ":";

            for (int j = 0; j < binLine.Length; j++)
            {
                thisLine += (binLine[j]).ToString("X2");
            }

            outputLines.Add(thisLine);
        }

    }
}
