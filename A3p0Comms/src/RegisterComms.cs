/*
 * Turns register reads and writes into 65-byte reports and reads the results from the replies,
 * through the SendAndReceive delegate given at construction. Every register method funnels into
 * WriteAndRead. WriteAndRead sends transfers of up to 60 bytes as one report, passes longer writes
 * to I2CWriteLong and longer reads to I2CReadLong. busType picks the command byte, so the same
 * class serves either the DUT bus or the backpack bus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace A3p0Comms
{
    public class RegisterComms : IRegisterComms
    {
        readonly RegisterCommType busType;
        private SendAndReceiveMethod SendAndReceive { get; }
        private ComponentLogEntryStartMethod LogEntryStart { get; }
        private LogEntryFinishMethod LogEntryFinish { get; }

        /// <summary>
        /// Only I2C is supported: the getter always returns I2C, and setting any other mode throws
        /// InvalidOperationException.
        /// </summary>
        public RegisterCommsMode Mode 
        {
            get => RegisterCommsMode.I2C;

            set { if (value != RegisterCommsMode.I2C) throw new InvalidOperationException("Only I2C mode is supported."); }
        }
        /// <summary>
        /// Base command per bus. I2CWriteLong sends base + 1 and I2CReadLong sends base + 2, so the
        /// DUT bus uses 0x24, 0x25 and 0x26.
        /// </summary>
        Dictionary<RegisterCommType, byte> busTypeToCommand = new Dictionary<RegisterCommType, byte>() { {RegisterCommType.BackpackBoard, 0x2B }, {RegisterCommType.DUT, 0x24 } };

        public RegisterComms(RegisterCommType type, SendAndReceiveMethod sendAndReceiveMethod, ComponentLogEntryStartMethod logStart, LogEntryFinishMethod logFinish)
        {
            busType = type;
            SendAndReceive = sendAndReceiveMethod; // should be the base classes SendAndReceive method
            LogEntryStart = logStart;
            LogEntryFinish = logFinish;
        }

        /// <summary>
        /// Short transfer layout: [0] is 0, [1] the command, [2] the slave address, [3] the write
        /// count and [4] the read count, with write bytes from [5]. Sixty bytes therefore fill the
        /// 65-byte report exactly. Success needs reply byte [3] to equal 1, and read bytes come
        /// back from [5]. readBuf may be null when readCount is 0; otherwise it must hold readCount
        /// bytes.
        /// </summary>
        public bool WriteAndRead(byte slaveAddress, byte[] writeBuf, byte[] readBuf, byte writeCount, byte readCount)
        {
            // Builds log text such as "writeCount = 2, writeBuffer[] = 0x03, 0xFF", leaving out
            // the separator after the last byte.
            string writeBufValues = "writeCount = " + writeCount + (writeCount > 0 ? ", writeBuffer[] = " : "");
            for (int i = 0; i < writeCount; i++)
            {
                writeBufValues = writeBufValues + "0x" + writeBuf[i].ToString("X2");
                if ((writeCount - i) > 1)
                {
                    writeBufValues += ", ";
                }
            }
            LogEntryStart("DutI2CWriteAndRead", writeBufValues);
            // A long write cannot carry a read, so a write above 60 bytes with any read fails
            // here. A long read still needs its write bytes to fit one packet, which I2CReadLong
            // checks.
            if (writeCount > 60)
            {
                if (readCount > 0)
                {
                    LogEntryFinish(false, "Cannot read if write count is > 60.");
                    return false;
                }
                return I2CWriteLong(slaveAddress, ref writeBuf, writeCount);
            }
            if (readCount > 60)
            {
                return I2CReadLong(slaveAddress, ref writeBuf, ref readBuf, writeCount, readCount);
            }

            byte[] txBuffer = new byte[65];
            txBuffer[0] = 0x00; // HID Header
            txBuffer[1] = busTypeToCommand[busType]; // Command
            txBuffer[2] = slaveAddress; // Address
            txBuffer[3] = writeCount;
            txBuffer[4] = readCount;
            for (int i = 0; i < writeCount; i++)
            {
                txBuffer[i + 5] = writeBuf[i];
            }

            if (SendAndReceive(txBuffer, out byte[] rxBuffer) != SendAndReceiveResponse.Success) return false;

            if (readCount > 0)
            {
                string readBufValues = "readCount = " + readCount + ", readBuffer[] = ";
                for (int i = 0; i < readCount; i++)
                {
                    readBuf[i] = rxBuffer[i + 5];
                    readBufValues = readBufValues + "0x" + readBuf[i].ToString("X2");
                    if ((readCount - i) > 1)
                    {
                        readBufValues += ", ";
                    }
                }
                LogEntryFinish(true, readBufValues);

                // Read data is copied before the status byte is checked, so readBuf can be filled
                // even when this returns false.
                return ((int)rxBuffer[3] == 1 ? true : false);
            }

            LogEntryFinish(true);
            return ((int)rxBuffer[3] == 1 ? true : false);
        }

        /// <summary>
        /// Splits the write into 59-byte chunks behind a 6-byte header, rounding the packet count
        /// up. For example, 130 bytes give (129 / 59) + 1 = 3 packets of 59, 59 and 12 bytes. Each
        /// packet repeats the total count and carries its 1-based number in [4] and the packet
        /// count in [5]. The first reply with status [3] equal to 0 stops the transfer.
        /// </summary>
        private bool I2CWriteLong(byte slaveAddress, ref byte[] writeBuffer, byte writeCount)
        {
            byte[] txBuffer = new byte[65];
            byte packetCount = (byte)(((writeCount - 1) / 59) + 1);    // This is the formula to round up

            for (int packetNumber = 1; packetNumber <= packetCount; packetNumber++)
            {
                txBuffer[0] = 0x00; // HID Header
                txBuffer[1] = (byte)(busTypeToCommand[busType] + 1); // Command
                txBuffer[2] = slaveAddress; // Address
                txBuffer[3] = writeCount; // Write Count
                txBuffer[4] = (byte)packetNumber;
                txBuffer[5] = packetCount;

                byte packetByteCount;
                if (packetNumber == packetCount)
                    packetByteCount = (byte)(writeCount - ((packetNumber - 1) * 59));
                else
                    packetByteCount = 59;

                for (int i = 0; i < packetByteCount; i++)
                {
                    // Chunk n starts at (n - 1) * 59, so packet 3 in the 130-byte example copies
                    // writeBuffer[118..129].
                    txBuffer[i + 6] = writeBuffer[((packetNumber - 1) * 59) + i];
                }

                if (SendAndReceive(txBuffer, out byte[] rxBuffer) != SendAndReceiveResponse.Success) return false;
                if (rxBuffer[3] == 0x0)
                {
                    LogEntryFinish(false, "Board returned fail status");
                    return false;
                }
            }

            LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// The first request carries the write bytes with [5] = 0, and its reply fills
        /// readBuffer[0..59]. Each further request puts its number in [5] and adds the next 60
        /// bytes. For readCount 150, packetCount is (149 / 60) + 1 = 3: the replies fill 0..59,
        /// 60..119 and 120..149, and the last loop returns at index 150. readBuffer must hold
        /// readCount bytes.
        /// </summary>
        private bool I2CReadLong(byte slaveAddress, ref byte[] writeBuffer, ref byte[] readBuffer, byte writeCount, byte readCount)
        {
            // Six header bytes plus the write bytes must fit in the 65-byte report.
            if (writeCount > 59)
                return false;

            StringBuilder readBufValues = new StringBuilder("readCount = " + readCount + ", readBuffer[] = ");

            byte[] txBuffer = new byte[65];
            byte packetCount = (byte)(((readCount - 1) / 60) + 1);      // This is the formula to round up

            txBuffer[0] = 0x00;                         // HID Header
            txBuffer[1] = (byte)(busTypeToCommand[busType] + 2);     // Command
            txBuffer[2] = slaveAddress;                 // Address
            txBuffer[3] = writeCount;                   // Write Count
            txBuffer[4] = readCount;                    // Read Count
            txBuffer[5] = 0x00;                         // First Write / First Read

            for (int i = 0; i < writeCount; i++)
            {
                txBuffer[i + 6] = writeBuffer[i];
            }

            // 0 is SendAndReceiveResponse.Success, so any other response ends the read with false.
            if (SendAndReceive(txBuffer, out byte[] rxBuffer) != 0) return false;

            if (rxBuffer[2] == 0x0)
            {
                LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            for (int i = 0; i < 60; i++)
            {
                readBuffer[i] = rxBuffer[i + 5];
                readBufValues.Append("0x" + rxBuffer[i + 5].ToString("X2") + ", ");
            }

            // Later requests reuse txBuffer, so the write bytes from the first request stay in
            // place after the header.
            for (int packetNumber = 1; packetNumber < packetCount; packetNumber++)
            {
                txBuffer[0] = 0x00; // HID Header
                txBuffer[1] = (byte)(busTypeToCommand[busType] + 2); // Command
                txBuffer[2] = slaveAddress; // Address
                txBuffer[3] = writeCount; // Write Count
                txBuffer[4] = readCount; // Read Count
                txBuffer[5] = (byte)packetNumber;

                if (SendAndReceive(txBuffer, out rxBuffer) != SendAndReceiveResponse.Success) return false;
                
                for (int i = 0; i < 60; i++)
                {
                    // Stops once the destination index reaches readCount and ignores the rest of
                    // the final reply.
                    if ((i + (60 * packetNumber)) >= readCount)
                    {
                        LogEntryFinish(true, readBufValues.ToString());
                        return true;
                    }
                    readBuffer[i + (60 * packetNumber)] = rxBuffer[i + 5];
                    readBufValues.Append("0x" + rxBuffer[i + 5].ToString("X2") + ", ");
                }
            }

            LogEntryFinish(true, readBufValues.ToString());
            return true;
        }

        /// <summary>
        /// Probes addresses 0x20 through 0xDE with a zero-length write and read, and lists each
        /// address whose reply reports status 1. It returns true however many addresses answer, and
        /// each probe opens its own log entry.
        /// </summary>
        public bool DeviceSearch(out List<byte> foundList)
        {
            foundList = new List<byte>();
            byte[] buffer = new byte[1];
            for (byte i = 0x20; i < 0xDF; ++i)
            {
                if (WriteAndRead(i, buffer, buffer, 0, 0))
                {
                    foundList.Add(i);
                }
            }

            return true;
        }
        
        /// <summary>
        /// Sends the same zero-length probe as DeviceSearch, for one address.
        /// </summary>
        public bool DevicePresent(byte slaveAddress)
        {
            byte[] buf = new byte[1];

            return WriteAndRead(slaveAddress, buf, buf, 0, 0);

        }

        /// <summary>
        /// Sends the register and then the value as a two-byte write with no read, which is why
        /// readBuf can be null.
        /// </summary>
        public bool WriteRegister_8bit(byte slaveAddress, byte regAddress, byte data)
        {
            byte[] buf = new byte[2];
            buf[0] = regAddress;
            buf[1] = data;

            return WriteAndRead(slaveAddress, buf, null, 2, 0);
        }

        /// <summary>
        /// 16-bit register addresses go most significant byte first: 0x1234 is sent as 0x12, 0x34,
        /// followed by the data byte.
        /// </summary>
        public bool WriteRegister_16bit(byte slaveAddress, ushort regAddress, byte data)
        {
            byte[] buf = new byte[3];
            buf[0] = (byte)(regAddress >> 8);
            buf[1] = (byte)(regAddress & 0xFF);
            buf[2] = data;
            
            return WriteAndRead(slaveAddress, buf, null, 3, 0);
        }

        /// <summary>
        /// Writes the register address and reads one byte in the same transfer. data is resp[0]
        /// whatever the outcome, so it stays 0 when no reply bytes were copied.
        /// </summary>
        public bool ReadRegister_8bit(byte slaveAddress, byte regAddress, out byte data)
        {
            byte[] buf = new byte[1];
            byte[] resp = new byte[1];
            buf[0] = regAddress;
            bool success;

            success = WriteAndRead(slaveAddress, buf, resp, 1, 1);
            data = resp[0];

            return success;

        }

        public bool ReadRegister_16bit(byte slaveAddress, ushort regAddress, out byte data)
        {
            byte[] buf = new byte[2];
            byte[] resp = new byte[1];
            bool success;

            buf[0] = (byte)(regAddress >> 8);
            buf[1] = (byte)(regAddress & 0xFF);

            success = WriteAndRead(slaveAddress, buf, resp, 2, 1);
            data = resp[0];

            return success;
        }

        public bool WriteRegisterSequence_8bit(byte slaveAddress, byte regAddress, byte count, byte[] data)
        {
            // The 254 limit keeps count + 1, which includes the address byte, within a byte. A
            // total above 60 bytes goes through I2CWriteLong inside WriteAndRead.
            if ((count < 0) || (count > 254))
                return false;

            // data must hold count bytes; a shorter array returns false instead of throwing.
            if (count > data.Length)
                return false;

            byte[] buffer = new byte[count+1];
            byte[] resp = new byte[1];

            buffer[0] = regAddress;
            for (int i = 0; i < count; i++)
                buffer[i + 1] = data[i];

            return WriteAndRead(slaveAddress, buffer, resp, (byte)(count + 1), 0);
        }

        public bool WriteRegisterSequence_16bit(byte slaveAddress, ushort regAddress, byte count, byte[] data)
        {
            // The 253 limit leaves room for the two address bytes: 253 + 2 = 255.
            if ((count < 0) || (count > 253))
                return false;

            if (count > data.Length)
                return false;

            byte[] buffer = new byte[count+2];
            byte[] resp = new byte[1];

            buffer[0] = (byte)(regAddress >> 8);
            buffer[1] = (byte)(regAddress & 0xFF);
            for (int i = 0; i < count; i++)
                buffer[i + 2] = data[i];

            return WriteAndRead(slaveAddress, buffer, resp, (byte)(count + 2), 0);
        }

        /// <summary>
        /// A count above 60 routes through I2CReadLong; data must hold count bytes.
        /// </summary>
        public bool ReadRegisterSequence_8bit(byte slaveAddress, byte regAddress, byte count, byte[] data)
        {
            byte[] buffer = new byte[1];

            buffer[0] = regAddress;

            return WriteAndRead(slaveAddress, buffer, data, 1, count);
        }

        public bool ReadRegisterSequence_16bit(byte slaveAddress, ushort regAddress, byte count, byte[] data)
        {
            byte[] buffer = new byte[2];

            buffer[0] = (byte)(regAddress >> 8);
            buffer[1] = (byte)(regAddress & 0xFF);

            return WriteAndRead(slaveAddress, buffer, data, 2, count);
        }

        /// <summary>
        /// The baud rate travels big-endian in [3] to [6]: 115200 (0x0001C200) goes as 0x00, 0x01,
        /// 0xC2, 0x00. This report uses command 0x57 whatever busType is. Any response other than
        /// Success throws IOException instead of returning false.
        /// </summary>
        public bool SetBaudRate(uint desiredBaud, out uint actualBaud)
        {
            byte[] txBuffer = new byte[65];

            txBuffer[1] = 0x57;                         // Set Baud COMMAND
            txBuffer[3] = (byte)(desiredBaud >> 24);    // Next 4 bytes are the desired Baud rate (split bytewise)
            txBuffer[4] = (byte)((desiredBaud & 0xFF0000) >> 16);
            txBuffer[5] = (byte)((desiredBaud & 0xFF00) >> 8);
            txBuffer[6] = (byte)(desiredBaud & 0xFF);

            if (SendAndReceive(txBuffer, out byte[] rxBuffer) != 0) throw new System.IO.IOException("Communication error with Automation Board");
            actualBaud = 0;
            // Reassembles the four big-endian reply bytes into the 32-bit actual baud rate.
            for (int i = 3; i < (3 + 4); i++)
            {
                actualBaud = (actualBaud << 8) | rxBuffer[i];
            }

            return (rxBuffer[1] == 0x01 ? true : false);
        }
    }
}
