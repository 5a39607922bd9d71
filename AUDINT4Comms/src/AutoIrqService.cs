/*
 * Batches I2C transactions into one 65-byte USB report and unpacks the reply back into the same
 * packet objects. AddI2CPacket keeps running write and read positions and refuses a packet that
 * would push either past 60. GetUsbPacket serializes the list in insertion order, and
 * SetUsbReturnPacket walks the list in that same order to fill in each packet's status and read
 * data. The reply must therefore be applied before the list is cleared or extended.
 * ClearI2CPackets resets the list and both positions.
 */
using System;
using System.Collections.Generic;

namespace AUDINT4Comms
{
    public class AutoIrqService
    {
        /// <summary>
        /// Insertion order is the layout order in both the outgoing report and the reply, so the
        /// two must stay in step.
        /// </summary>
        List<I2CPacket> pktList;
        /// <summary>
        /// Running byte positions in the outgoing and incoming reports, starting at 3 after the
        /// leading bytes. Each added packet advances the write position by its data plus a 4-byte
        /// header, and the read position by its data plus 2.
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
            // Example: starting at 3, a packet writing 10 bytes and reading 4 passes, since 13 and
            // 7 are within 60. It then moves the write position to 17 and the read position to 9.
            if (pkt.WriteCount + writePacketIndex > 60 || pkt.ReadCount + readPacketIndex > 60)
                return false;
            pktList.Add(pkt);
            writePacketIndex += pkt.WriteCount + 4;
            readPacketIndex += pkt.ReadCount + 2;
            return true;
        }

        public void ClearI2CPackets()
        {
            pktList.Clear();
            writePacketIndex = 3;
            readPacketIndex = 3;
        }

        public byte[] GetUsbPacket() {
            byte[] packet = new byte[65];
            int index = 3;
            // Byte 1 carries the command code for this report; byte 0 is left zero.
            packet[1] = 82;
            packet[2] = (byte)0;
            foreach (I2CPacket pkt in pktList)
            {
                // Once a packet's write data would reach past byte 60, serialization stops quietly
                // and that packet and all later ones are left out of this report.
                if (index + pkt.WriteCount > 60)
                    return packet;
                // Each packet is laid out as address, delay, write count and read count, followed
                // by the write bytes.
                packet[index++] = pkt.SlaveAddress;
                packet[index++] = pkt.DelayMs;
                packet[index++] = pkt.WriteCount;
                packet[index++] = pkt.ReadCount;
                Array.Copy(pkt.WriteData, 0, packet, index, pkt.WriteCount);
                index += pkt.WriteCount;
            }
            return packet;
        }

        public bool SetUsbReturnPacket(byte[] usbPkt)
        {
            // The reply holds, for each packet from offset 3, a status byte, an echo of the read
            // count and then the read bytes.
            int index = 3;
            try
            {
                foreach (I2CPacket pkt in pktList)
                {
                    pkt.Status = usbPkt[index++] != 0;
                    // A count that differs from the one requested means the reply does not line up
                    // with the list, so parsing stops with false. Packets already walked keep
                    // their updated values.
                    if (pkt.ReadCount != usbPkt[index++])
                        return false;
                    Array.Copy(usbPkt, index, pkt.ReadData, 0, pkt.ReadCount);
                    index += pkt.ReadCount;
                }
            }
            catch
            {
                // An index past the end of the reply, or a null reply, ends up here as false.
                return false;
            }
            return true;
        }

        /// <summary>
        /// One I2C transaction: target address, bytes to write, number of bytes to read back, an
        /// optional delay, and the status and data filled in from the reply.
        /// </summary>
        public class I2CPacket {
            byte[] _writeData;
            byte[] _readData;

            public byte SlaveAddress { get; set; }

            public byte DelayMs { get; set; }

            public byte ReadCount { get; set; }

            /// <summary>
            /// Requires WriteData to be set; the parameterless constructor leaves it null.
            /// </summary>
            public byte WriteCount { get { return (byte)_writeData.Length; } }

            public byte[] WriteData { 
                get {
                    return _writeData;
                }
                set {
                    _writeData = value;
                }
            }

            public byte[] ReadData {
                get {
                    return _readData;
                }
                set {
                    _readData = value;
                }
            }

            public bool Status { get; set; }
            public int WriteStartIndex { get; set; }
            public int ReadStartIndex { get; set; }

            public I2CPacket()
            {
            }
            public I2CPacket
                (byte slvAddress,
                byte readCnt,
                byte[] writeData)
            {
                // The write data is copied and cut to 60 bytes, so later changes to the caller's
                // array do not reach the packet.
                if (writeData.Length > 60)
                {
                    _writeData = new byte[60];
                    Array.Copy(writeData, _writeData, 60);
                }
                else {
                    _writeData = new byte[writeData.Length];
                    Array.Copy(writeData, _writeData, writeData.Length);
                }
                SlaveAddress = slvAddress;
                ReadCount = readCnt;
                // ReadData is allocated at exactly readCnt bytes for SetUsbReturnPacket to copy
                // into.
                _readData = new byte[readCnt];
            }
            /// <summary>
            /// Same as the three-argument form, plus the delay byte that goes into the packet
            /// header.
            /// </summary>
            public I2CPacket
                (byte slvAddress,
                byte msDelay,
                byte readCnt,
                byte[] writeData)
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

    }
}
