using System;
using System.Linq;
using System.Text;

namespace A3p0Comms
{
    /// <summary>
    /// Talks to the board's bootloader over USB HID. Each operation builds a 65-byte report, sends
    /// it with USBSendAndReceive and reads a status from byte 2 of the reply. Public methods return
    /// 0 on success and negative codes on failure.
    /// </summary>
    public class BootloaderSite : Site
    {
        public HexReader hexReader;

        /// <summary>
        /// With setMax true, value is the total packet count. With setMax false, it is the number
        /// of packets completed so far.
        /// </summary>
        public delegate void ProgressHandler(int value, bool setMax);
        public event ProgressHandler ProgressReported;

        // propertyies:
        public UInt32 StartAddress { get; set; }
        public UInt32 MemorySize { get; set; }
        public UInt32 PageSize { get; set; }
        public UInt32 SectorSize { get; set; }
        public UInt32 BlockSize { get; set; }

        /// <summary>
        /// The reply handler is attached before GetInfo, so replies that arrive during the info
        /// request reach RxWaitPool. Log is created after GetInfo because it takes DeviceName and
        /// SerialNumber. The result of GetInfo is ignored, so on failure those properties keep
        /// their previous values.
        /// </summary>
        public BootloaderSite(HIDBoard board) : base(board)
        {
            this.board = board;
            this.board.UsbHidDataReady += Board_UsbHidDataReady;
            GetInfo();                     // this will get the site info from the device                
            Log = new Log(DeviceName, SerialNumber);
        }

        #region private methods:
        /// <summary>
        /// Reply layout: byte 2 is the firmware version and bytes 3-4 are the ID. Bytes 5, 9, 13,
        /// 17 and 21 each start a 32-bit value: start address, memory size, page size, sector size
        /// and block size. BitConverter reads these in host byte order. Name and serial are 16
        /// bytes each at 33 and 49, decoded with Encoding.Default, and any padding is kept. Returns
        /// -1 on transport failure without touching the properties.
        /// </summary>
        private int GetInfo() // get the info from the bootloader
        {
            byte[] buf65 = new byte[65];
            byte[] rxBytes;

            buf65[(int)UsbHidPorts.A3P0UsbCmd.Command] = 1;

            if (USBSendAndReceive(buf65, out rxBytes) != ErrorCodes.Success)
                return -1;

            this.FWVersion = rxBytes[2];
            this.ID = BitConverter.ToUInt16(rxBytes, 3);
            this.StartAddress = BitConverter.ToUInt32(rxBytes, 5);
            this.MemorySize = BitConverter.ToUInt32(rxBytes, 9);
            this.PageSize = BitConverter.ToUInt32(rxBytes, 13);
            this.SectorSize = BitConverter.ToUInt32(rxBytes, 17);
            this.BlockSize = BitConverter.ToUInt32(rxBytes, 21);
            this.DeviceName = Encoding.Default.GetString(rxBytes, 33, 16);
            this.SerialNumber = Encoding.Default.GetString(rxBytes, 49, 16);
            return 0;
        }

        /// <summary>
        /// Request layout: command 2, three fixed bytes at 2-4, start address at 5-8 and length at
        /// 9-12, both in host byte order. Returns the reply's status byte (0-255), or -1 if the
        /// transfer fails.
        /// </summary>
        private int EraseRegion(UInt32 startAddress, UInt32 length)
        {
            byte[] buf65 = new byte[65];
            byte[] rxBytes;

            // Create transmit array:
            buf65[(int)UsbHidPorts.A3P0UsbCmd.Command] = 2;
            buf65[2] = 0xA3;
            buf65[3] = 0x5E;
            buf65[4] = 0xC2;          
            byte[] tempBytes = BitConverter.GetBytes(startAddress);
            Array.Copy(tempBytes, 0, buf65, 5, tempBytes.Length);
            tempBytes = BitConverter.GetBytes(length);
            Array.Copy(tempBytes, 0, buf65, 9, tempBytes.Length);
            if (USBSendAndReceive(buf65, out rxBytes) != ErrorCodes.Success)
                return -1;
            return (int)rxBytes[2];

        }

        /// <summary>
        /// Command 3 is sent with seven fixed bytes at 2-8. Returns the reply status byte (0-255),
        /// or -1 on transfer failure.
        /// </summary>
        private int EraseAll()
        {
            byte[] buf65 = new byte[65];
            byte[] rxBytes;

            buf65[(int)UsbHidPorts.A3P0UsbCmd.Command] = 3;
            buf65[2] = 0x59;
            buf65[3] = 0x37;
            buf65[4] = 0xED;
            buf65[5] = 0xEF;
            buf65[6] = 0xBE;
            buf65[7] = 0xAD;
            buf65[8] = 0xDE;

            if (USBSendAndReceive(buf65, out rxBytes) != ErrorCodes.Success)
                return -1;
            return (int)rxBytes[2];
        }


        /// <summary>
        /// This is a 16-bit additive sum that wraps on overflow. For example, 56 bytes of 0xFF sum
        /// to 56 * 255 = 14280 (0x37C8).
        /// </summary>
        private UInt16 ComputeChecksum(byte[] block, int start, int len)
        {
            UInt16 sum = 0;
            while (len-- > 0)
            {
                sum += block[start++];
            }

            return sum;
        }

        /// <summary>
        /// Data goes out in packets of at most 56 bytes at offset 9, which fills the 65-byte
        /// report. Byte 2 holds the packet length, with bit 7 set on a packet shorter than 56. The
        /// checksum goes low byte first in 3-4, and the address in 5-8. For example, 120 bytes go
        /// as 56, 56 and 8 (byte 2 = 0x88), and totalPackets = 120 / 56 + 1 = 3.
        /// </summary>
        private int WriteData(UInt32 startAddress, byte[] dataBlock)
        {
            byte[] buf65 = new byte[65];
            int errCount = 0;
            int len = dataBlock.Length;
            int totalPackets = (len / 56) + 1;
            int i = 0;
            int startIndex = 0;

            if (ProgressReported != null)
                ProgressReported(totalPackets, true);

            buf65[(int)UsbHidPorts.A3P0UsbCmd.Command] = 4;
            while (len > 0)
            {
                Array.Copy(BitConverter.GetBytes(startAddress), 0, buf65, 5, 4);
                int writeLen = (len > 56) ? 56 : len;
                buf65[2] = (byte)writeLen;
                if (writeLen < 56)
                    buf65[2] |= 0x80;
                Array.Copy(dataBlock, startIndex, buf65, 9, writeLen);
                UInt16 chksum = ComputeChecksum(buf65, 9, writeLen);
                buf65[3] = (byte)(chksum & 0xFF);
                buf65[4] = (byte)((chksum >> 8) & 0xFF);

                byte[] rxBytes;
                // A failed transfer resends the same packet. On the seventh consecutive failure
                // (errCount already 6), the method gives up with -1.
                if (USBSendAndReceive(buf65, out rxBytes) != ErrorCodes.Success)
                {
                    if (errCount++ > 5)
                        return -1;
                    continue;
                }
                // A nonzero device status resends the same packet unchanged, and counts as a
                // failure like a failed transfer.
                if (rxBytes[2] != 0)
                {
                    if (errCount++ > 5)
                        return -1;
                    continue;
                }
                // The counter resets after every accepted packet, so the limit applies to
                // consecutive failures only.
                errCount = 0;
                startAddress += (uint)writeLen;
                startIndex += writeLen;
                len -= writeLen;

                if (ProgressReported != null)
                    ProgressReported(++i, false);
            }
            return 0;
        }

        /// <summary>
        /// Reads length bytes in packets of at most 56 into buf from index 0, so buf must hold at
        /// least length bytes. Each reply carries its data at offset 9 and its checksum at 3-4 in
        /// host byte order.
        /// </summary>
        private int ReadData(UInt32 startAddress, UInt32 length, ref byte[] buf)
        {
            byte[] buf65 = new byte[65];
            int errCount = 0;
            int totalPackets = (int)length / 56 + 1;
            int i = 0;
            int destIndex = 0;

            if (ProgressReported != null)
                ProgressReported(totalPackets, true);
            buf65[(int)UsbHidPorts.A3P0UsbCmd.Command] = 5;
            while (length > 0)
            {

                Array.Copy(BitConverter.GetBytes(startAddress), 0, buf65, 5, 4);
                int readLen = (int)(length > 56 ? 56 : length);
                buf65[2] = (byte)readLen;

                byte[] rxBytes;
                if (USBSendAndReceive(buf65, out rxBytes) != ErrorCodes.Success)
                {
                    if (errCount++ > 5)
                        return -1;
                    continue;
                }
                // Device errors, transfer failures and checksum mismatches all share one retry
                // counter.
                if (rxBytes[2] != 0)
                {
                    if (errCount++ > 5)
                        return -1;
                    continue;
                }

                UInt16 chksum = ComputeChecksum(rxBytes, 9, readLen);
                UInt16 rxCheck = BitConverter.ToUInt16(rxBytes, 3);
                if (chksum != rxCheck)
                {
                    if (errCount++ > 5)
                        return -1;
                    continue;
                }

                Array.Copy(rxBytes, 9, buf, destIndex, readLen);

                errCount = 0;
                startAddress += (uint)readLen;
                destIndex += readLen;
                length -= (uint)readLen;

                if (ProgressReported != null)
                    ProgressReported(++i, false);
            }

            return 0;
        }
        /// <summary>
        /// A reply is matched to a waiting request by the command byte echoed at index 1. A reply
        /// with no matching waiter is dropped.
        /// </summary>
        private void Board_UsbHidDataReady(object sender, UsbRxEventArgs e)
        {
            byte[] rxBytes = e.data;
            byte txCommand = rxBytes[1];
            if (RxWaitPool.GetElement(txCommand, out UsbRxWaitData rxWaitData))
            {
                rxWaitData.RxQueue.Enqueue(rxBytes);
            }
        }
        #endregion
        #region public methods:

        /// <summary>
        /// This will erase the flash and program the flash with the values loaded in the hexReader class.
        /// This method will fail if the hexReader hasn't been loaded with values yet, or if the memeory
        /// space defined in the hex file doesn't match the memory space on the device... This includes
        /// the starting address.
        /// </summary>
        /// <returns></returns>
        public int EraseAndProgram()
        {
            // All flash operations check the same preconditions in this order. -1: the device
            // reports under 1000 bytes of memory. -2: no hex file is loaded, or it holds under
            // 1000 data bytes. -3: the image's lowest address differs from the bootloader's start
            // address.
            if (MemorySize < 1000)
                return -1;  // memory size is too small

            if (hexReader == null || hexReader.size < 1000)
                return -2;  // hex reader is not initialized with hex file yet

            if (StartAddress != hexReader.lowestAddress)
                return -3;  // hex file starts at a different location that what's in the bootloader

            // The erase length is memArray.Length, which spans from the lowest to the highest
            // address in the file, gaps included.
            if (EraseRegion(StartAddress, (uint)hexReader.memArray.Length) != 0)
                return -4;  // problem erasing

            // Gap bytes between hex regions are written as 0, as held in memArray.
            if (WriteData(StartAddress, hexReader.memArray) < 0)
                return -5;  // problem writing

            return 0; // success
        }

        public int EraseFlash()
        {
            if (MemorySize < 1000)
                return -1;  // memory size is too small

            if (hexReader == null || hexReader.size < 1000)
                return -2;  // hex reader is not initialized with hex file yet

            if (StartAddress != hexReader.lowestAddress)
                return -3;  // hex file starts at a different location that what's in the bootloader

            if (EraseRegion(StartAddress, (uint)hexReader.memArray.Length) != 0)
                return -4;  // problem erasing

            return 0; // success
        }

        /// <summary>
        /// Reads back the image's address span and expects every byte to be 0xFF. A read failure
        /// returns -1 and a non-erased byte returns -2, the same codes the precondition checks use.
        /// </summary>
        public int VerifyErased()
        {
            if (MemorySize < 1000)
                return -1;  // memory size is too small

            if (hexReader == null || hexReader.size < 1000)
                return -2;  // hex reader is not initialized with hex file yet

            if (StartAddress != hexReader.lowestAddress)
                return -3;  // hex file starts at a different location that what's in the bootloader

            byte[] flashBuf = new byte[hexReader.memArray.Length];

            if (ReadData(StartAddress, (uint)hexReader.memArray.Length, ref flashBuf) < 0)
                return -1;

            for (int i = 0; i < flashBuf.Length; i++)
            {
                if (flashBuf[i] != 0xFF)
                    return -2;
            }

            return 0; // success
        }

        public int ProgramFlash()
        {
            if (MemorySize < 1000)
                return -1;  // memory size is too small

            if (hexReader == null || hexReader.size < 1000)
                return -2;  // hex reader is not initialized with hex file yet

            if (StartAddress != hexReader.lowestAddress)
                return -3;  // hex file starts at a different location that what's in the bootloader

            if (WriteData(StartAddress, hexReader.memArray) < 0)
                return -5;  // problem writing

            return 0; // success
        }

        public int VerifyFlash()
        {
            if (MemorySize < 1000)
                return -1;  // memory size is too small

            if (hexReader == null || hexReader.size < 1000)
                return -2;  // hex reader is not initialized with hex file yet

            if (StartAddress != hexReader.lowestAddress)
                return -3;  // hex file starts at a different location that what's in the bootloader

            byte[] flashBuf = new byte[hexReader.memArray.Length];

            if (ReadData(StartAddress, (uint)hexReader.memArray.Length, ref flashBuf) < 0)
                return -1;

            // The comparison covers the whole span, including gap bytes, which memArray holds as
            // 0.
            for (int i = 0; i < flashBuf.Length; i++)
            {
                byte b1 = flashBuf[i];
                byte b2 = hexReader.memArray[i];
                if (b1 != b2)
                    return -2;
            }

            return 0; // success
        }

        /// <summary>
        /// Command 8 is sent with seven fixed bytes. The reply content is not inspected; only a
        /// transfer failure is reported.
        /// </summary>
        public int JumpToApp()
        {
            byte[] buf65 = new byte[65];

            buf65[(int)UsbHidPorts.A3P0UsbCmd.Command] = 8;
            buf65[2] = 0x9E;
            buf65[3] = 0x21;
            buf65[4] = 0x5A;
            buf65[5] = 0xEF;
            buf65[6] = 0xBE;
            buf65[7] = 0xAD;
            buf65[8] = 0xDE;

            if (USBSendAndReceive(buf65, out byte[] rxBytes) != ErrorCodes.Success)
                return -1;

            return 0; // success
        }

        /// <summary>
        /// Replaces any previously loaded image. Returns the number of data bytes parsed from the
        /// file.
        /// </summary>
        public int ReadHexFileToAppMemory(string filePath)
        {
            hexReader = new HexReader(filePath);
            return (int)hexReader.size;
        }

        /// <summary>
        /// Reads size bytes starting at StartAddress and saves them as an Intel HEX file based at
        /// that address.
        /// </summary>
        public int WriteAppMemoryToFile(int size, string filePath)
        {
            HexWriter hexMaker = new HexWriter();
            byte[] tempBytes = new byte[size];

            if (ReadData(StartAddress, (uint)size, ref tempBytes) < 0)
                return -1;

            hexMaker.WriteHexFile(tempBytes, StartAddress, filePath);
            return 0;
        }
        #endregion
    }
}
