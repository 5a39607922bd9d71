/*
 * Packs a list of I2C transfers into one 65-byte USB report, and unpacks the matching reply back
 * into those transfers. Callers queue packets with AddI2CPacket, which keeps running write and
 * read offsets so the request and the reply both fit in the report. GetUsbPacket then builds the
 * outgoing bytes. When the reply arrives, SetUsbReturnPacket walks the same list in the same
 * order, so the list must not change between building a request and parsing its reply.
 * ClearI2CPackets empties the list and resets both offsets to 3.
 */
using System;
using System.Collections.Generic;

namespace AUDINT2Comms
{
    public class AutoIrqService
    {
        /// <summary>
        /// One I2C transaction: a slave address, an optional delay, the bytes to write, a buffer
        /// sized for the bytes to read, and the status taken from the reply.
        /// </summary>
        public class I2CPacket
        {
            public byte SlaveAddress { get; set; }

            public byte DelayMs { get; set; }

            private byte[] _writeData;

            private byte[] _readData;

            public byte ReadCount { get; set; }

            public byte WriteCount 
            { 
                get
                {
                    // Derived from the stored write array, so the constructors cap it at 60.
                    // WriteData must be set first, because the parameterless constructor leaves
                    // the array null.
                    return (byte)_writeData.Length;
                }
            }

            public byte[] WriteData
            {
                get { return _writeData; }
                set { _writeData = value; }
            }

            public byte[] ReadData
            {
                get 
                {
                    return _readData;
                }
                set
                {
                    _readData = value;
                }
            }

            public bool Status { get; set; }

            public int WriteStartIndex { get; set; }

            public int ReadStartIndex { get; set; }

            public I2CPacket()
            {
                
            }

            /// <summary>
            /// Copies the caller's write bytes, keeping at most the first 60, so 70 bytes become a
            /// 60-byte array. ReadData is allocated at readCnt bytes so SetUsbReturnPacket can copy
            /// into it. DelayMs stays 0.
            /// </summary>
            public I2CPacket(byte slvAddress, byte readCnt, byte[] writeData)
            {
                if (writeData.Length > 60)
                {
                    _writeData = new byte[60];
                    Array.Copy(writeData, _writeData, 60);
                }
                else
	            {
                    _writeData = new byte[writeData.Length];
                    Array.Copy(writeData, _writeData, writeData.Length);
	            }
                SlaveAddress = slvAddress;
                ReadCount = readCnt;
                _readData = new byte[readCnt];
            }

            /// <summary>
            /// Same copy and 60-byte cap as the three-argument constructor, plus the delay byte
            /// that GetUsbPacket puts in each packet header.
            /// </summary>
            public I2CPacket(byte slvAddress, byte msDelay, byte readCnt, byte[] writeData)
            {
                if (writeData.Length > 60)
                {
                    _writeData = new byte[60];
                    Array.Copy(writeData, _writeData, 60);
                }
                else
                {
                    _writeData = new byte[writeData.Length];
                    Array.Copy(writeData, _writeData, writeData.Length);
                }
                SlaveAddress = slvAddress;
                ReadCount = readCnt;
                _readData = new byte[readCnt];
                DelayMs = msDelay;
            }
        }

        /// <summary>
        /// Packets in the order they were added; the request layout and the reply parsing both
        /// depend on this order.
        /// </summary>
        List<I2CPacket>  pktList;

        /// <summary>
        /// Next free offsets in the request and reply reports. Both start at 3 because bytes 0 to 2
        /// of each report are not packet data.
        /// </summary>
        int writePacketIndex;
        int readPacketIndex;


        byte[] writeBuffer;
        byte[] readBuffer;

        public AutoIrqService()
        {
            writePacketIndex = 3;
            readPacketIndex = 3;
            pktList = new List<I2CPacket>();
            writeBuffer = new byte[65];
            readBuffer = new byte[65];
        }

        public bool AddI2CPacket(I2CPacket pkt)
        {
            // Rejects the packet, changing nothing, if its write bytes or read bytes would end
            // past offset 60.
            if (pkt.WriteCount + writePacketIndex > 60 || pkt.ReadCount + readPacketIndex > 60)
            {
                return false;
            }
            else
            {
                pktList.Add(pkt);
                // Each request entry takes 4 header bytes (address, delay, write count, read
                // count) plus the write data. Each reply entry takes 2 bytes (status, read count)
                // plus the read data. Example: from 3, a packet writing 2 bytes and reading 1
                // moves the write offset to 9 and the read offset to 6.
                this.writePacketIndex += pkt.WriteCount + 4;
                this.readPacketIndex += pkt.ReadCount + 2;
                return true;
            }
        }

        public void ClearI2CPackets()
        {
            pktList.Clear();
            writePacketIndex = 3;
            readPacketIndex = 3;
        }

        public byte[] GetUsbPacket()
        {
            // Byte 0 is left 0, bytes 1 and 2 carry a fixed header, and packet entries begin at
            // byte 3.
            byte[] returnVal = new byte[65];
            int tempWriteCount = 3;

            returnVal[1] = 0x52;
            returnVal[2] = 00;

            foreach (I2CPacket singlePkt in pktList)
            {
                // A packet whose data would pass offset 60 ends the loop early, and the report is
                // returned holding only the packets already written.
                if (tempWriteCount + singlePkt.WriteCount > 60)
                {
                    return returnVal;
                }
                returnVal[tempWriteCount++] = singlePkt.SlaveAddress;
                returnVal[tempWriteCount++] = singlePkt.DelayMs;
                returnVal[tempWriteCount++] = singlePkt.WriteCount;
                returnVal[tempWriteCount++] = singlePkt.ReadCount;
                Array.Copy(singlePkt.WriteData, 0, returnVal, tempWriteCount, singlePkt.WriteCount);
                tempWriteCount += singlePkt.WriteCount;
            }
            return returnVal;
        }

        public bool SetUsbReturnPacket(byte[] usbPkt)
        {

            // Reply entries start at byte 3. Each is a status byte, the echoed read count, then
            // that many data bytes.
            int tempWriteCount = 3;

            try
            {
                foreach (I2CPacket singlePkt in pktList)
                {
                    // Any nonzero status byte counts as success.
                    if (usbPkt[tempWriteCount++] != 0)
                    {
                        singlePkt.Status = true;
                    }
                    else
                    {
                        singlePkt.Status = false;
                    }
                    // A read count that differs from the request means the reply is out of step
                    // with the list. Parsing stops and returns false, and earlier packets keep the
                    // values already copied into them.
                    if(singlePkt.ReadCount != usbPkt[tempWriteCount++])
                    {
                        return false;
                    }
                    Array.Copy(usbPkt, tempWriteCount, singlePkt.ReadData, 0, singlePkt.ReadCount);
                    tempWriteCount += singlePkt.ReadCount;
                }
            }
            catch
            {
                // Any exception, such as a reply shorter than the expected entries, is reported as
                // false.
                return false;
            }

            return true;
        }






    }
}
