/*
 * Drives flash programming of a USB HID device. A 500 ms timer polls for the device, opens it and
 * reads its flash layout; the public methods then erase, program, read back and verify flash
 * against a hex image loaded with LoadHexFile. Every command is a 65-byte report with the command
 * code in byte 1, sent by USBSendAndReceive. Before writing, it registers a reply queue in
 * RxWaitPool keyed by command and read handle, and the UsbRxEvent handler routes each reply into
 * that queue. Connection changes and progress reach the caller through cbConnect and cbProgress.
 */
using System;
using System.Collections.Generic;

using System.IO.Ports;
using System.Management;
using System.Threading;
using System.IO;

namespace AUDINT4Comms
{
	public class FirmwareUpdate
	{
        #region Private Fields and Methods

        private CommClass _comms;
        public HexReader hexReader;

        /// <summary>
        /// USB vendor/product ID pairs that SearchForDevices looks for; ClassInit adds exactly one.
        /// </summary>
        private List<VidPid> vidPidList;
        private System.Timers.Timer _timer;
        /// <summary>
        /// Set to 1 while CheckConnection runs, so an overlapping timer tick skips instead of
        /// running it twice.
        /// </summary>
        private int _checking;
        private bool _connected;
        /// <summary>
        /// Null whenever no device is connected; the command methods check it before sending
        /// anything.
        /// </summary>
        private BTLInfo _connectedDevice;
        Semaphore rxWait;                           //< Semaphore to indicate RX message received
        UsbRxWaitingPool RxWaitPool;                //< Collection of waiting threads for USB data

        /// <summary>
        /// Acts only on a change between the search result and _connected. A newly found device
        /// (the first result only) is opened, its read thread started and its info fetched before
        /// Connected becomes true. When no device is found any more, the state is cleared. A failed
        /// GetInfo leaves _connected false, so the next tick tries again.
        /// </summary>
        private void CheckConnection() {
            List<DeviceSearchResult> resultList = _comms.SearchForDevices();
            if(resultList.Count > 0 && !_connected)
            {
                _connectedDevice = new BTLInfo();
                _connectedDevice.DevicePath = resultList[0].DevicePath;
                _connectedDevice.DeviceIDs = resultList[0].DeviceIDs;
                DeviceInfo deviceInfo = new DeviceInfo();
                deviceInfo.DevicePath = _connectedDevice.DevicePath;
                _comms.GetFileHandles(ref deviceInfo);
                _connectedDevice.WriteHandle = deviceInfo.WriteHandle;
                _connectedDevice.ReadHandle = deviceInfo.ReadHandle;
                _comms.StartReadThread(_connectedDevice.ReadHandle);
                // GetInfo sends through USBSendAndReceive using _connectedDevice, so both the
                // field and the running read thread must already be in place, which is why they
                // are set up first.
                if (GetInfo(_connectedDevice) != 0)
                {
                    // Closing the read handle also ends the read thread started above.
                    _connectedDevice.WriteHandle.Close();
                    _connectedDevice.ReadHandle.Close();
                    _connectedDevice = null;
                    return;
                }
                _connected = true;
                if (cbConnect != null)
                    cbConnect(true);
            }
            else if (resultList.Count == 0 && _connected)
            {
                // Device gone: state is reset so the next detection runs the full open sequence
                // again.
                _connectedDevice = null;
                _connected = false;
                if (cbConnect != null)
                    cbConnect(false);
            }
        }

        #region USB Event Handlers
        void _comms_UsbRxEvent(object sender, UsbRxEventArgs e)
        {
            // A reply is delivered only if a waiter registered the same command code (byte 1) and
            // read handle; any other reply is dropped.
            UsbRxWaitData elem = new UsbRxWaitData();
            // Check for waiting thread
            if (RxWaitPool.GetElement(e.data[1], e.handle, ref elem))
            {
                elem.RxQueue.Enqueue(e.data);
            }
        }
        #endregion
        #region Timer
        /// <summary>
        /// Checks the connection status of the device to the pc
        /// </summary>
        /// <param name="source">Timer element</param>
        /// <param name="e">Event arguments</param>
        private void TimerElapsed(Object source, System.Timers.ElapsedEventArgs e)
        {
            // Atomically claims the flag. If an earlier tick is still inside CheckConnection,
            // which can block waiting for a USB reply, this tick returns at once.
            if (Interlocked.CompareExchange(ref _checking, 1, 0) != 0)
                return;
            try
            {
                CheckConnection();
            }
            finally
            {
                // Released in finally so that an exception from CheckConnection cannot leave the
                // flag stuck and stop all later checks.
                Interlocked.Exchange(ref _checking, 0);
            }
        }
        #endregion

        /// <summary>
        /// The device filter, comms object, reply routing and wait pool are all created before the
        /// timer is enabled, because the first tick uses every one of them.
        /// </summary>
        private void ClassInit() {
            _connected = false;
            vidPidList = new List<VidPid>();
            vidPidList.Add(new VidPid(0xB6A, 0x4E));
            _comms = new CommClass(vidPidList);

            _comms.UsbRxEvent += this._comms_UsbRxEvent;

            RxWaitPool = new UsbRxWaitingPool(10);

            _timer = new System.Timers.Timer(500.0);
            _timer.Elapsed += TimerElapsed;
            _timer.AutoReset = true;
            _timer.Enabled = true;
        }

        /// <summary>
        /// Shared reply buffer. USBSendAndReceive replaces it with the received array, so callers
        /// read the newest reply from here right after each call.
        /// </summary>
        byte[] inBuf = new byte[65];

        /// <summary>
        /// Sends a USB packet and waits for the response
        /// </summary>
        /// <param name="target">Specified target</param>
        /// <param name="txBuffer">Data to be sent</param>
        /// <param name="rxBuffer">Data received</param>
        /// <param name="millisecondTimeout">Timeout in milliseconds</param>
        /// <returns>True: Success, False: Failure</returns>
        private bool USBSendAndReceive(ref BTLInfo target, byte[] txBuffer, ref byte[] rxBuffer, int millisecondTimeout)
        {
            // The waiter is registered before the write because the reply can arrive on the read
            // thread as soon as the write completes; registering afterwards could miss it. If the
            // pool refuses the entry, nothing is sent.
            try
            {
                // Create and populate an element for the receive processing thread
                UsbRxWaitData elem = new UsbRxWaitData();
                BlockingQueue<byte[]> RxMessages = new BlockingQueue<byte[]>();
                // Keyed by the command code in byte 1 and the device's read handle, the same pair
                // the receive handler looks up.
                elem.Command = txBuffer[1];
                elem.Handle = target.ReadHandle;
                elem.RxQueue = RxMessages;
                // Adds receive processing thread to Rx thread pool
                if (!RxWaitPool.Add(elem))
                    return false;

                // Write command to target
                if (!_comms.USBHIDWrite(target.WriteHandle, txBuffer))
                {
                    // The write failed, so no reply will come; the entry is removed before
                    // returning.
                    RxWaitPool.RemoveElement(elem);
                    return false;
                }
                // Wait for receive processing of the data
                if (millisecondTimeout < 0)
                {
                    // if no timeout then wait forever
                    rxBuffer = RxMessages.Dequeue();
                }

                else
                {
                    // Timeout after specified number of milliseconds
                    if (!RxMessages.TryDequeue(ref rxBuffer, millisecondTimeout))
                    {
                        // On timeout the entry is removed so that a late reply has no queue to
                        // land in.
                        RxWaitPool.RemoveElement(elem);
                        return false;
                    }
                }

                if (rxBuffer[1] != txBuffer[1])
                {
                    return false;
                }
                else
                    return true;

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sends a USB packet and waits for the response
        /// </summary>
        /// <param name="target">Specified target</param>
        /// <param name="txBuffer">Data to be sent</param>
        /// <param name="rxBuffer">Data received</param>
        /// <returns>True: Success, False: Failure</returns>
        private bool USBSendAndReceive(ref BTLInfo target, byte[] txBuffer, ref byte[] rxBuffer)
        {
            // A timeout of -1 selects the wait-forever path, so the caller blocks until the device
            // answers.
            return USBSendAndReceive(ref target, txBuffer, ref rxBuffer, -1);
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Initialize the class
        /// </summary>
        public FirmwareUpdate()
        {
            ClassInit();
        }
        /// <summary>
        /// Load the hex file into memory
        /// </summary>
        /// <param name="filePath">Path of file to load</param>
        /// <returns>Size in bytes of the loaded memory image</returns>
        public int LoadHexFile(string filePath)
        {
            // Replaces any previously loaded image. The flash methods read size, memArray and
            // lowestAddress from it.
            hexReader = new HexReader(filePath);
            return (int)hexReader.size;
        }

        /// <summary>
        /// Gets the target information
        /// </summary>
        /// <param name="dev">Target to gather info from</param>
        /// <returns>0: Success, less than 0: Failure</returns>
        private int GetInfo(BTLInfo dev) {
            if (dev == null)
                return -2;
            byte[] outbuf = new byte[65];
            outbuf[1] = 1;
            // Command 1 is sent to _connectedDevice, so dev must be that same object for the
            // decoded fields to describe the device queried.
            if (!USBSendAndReceive(ref _connectedDevice, outbuf, ref inBuf))
                return -1;
            // Reply layout: version at 2 and a 16-bit ID at 3. Start address and the memory, page,
            // sector and block sizes follow as 32-bit values at 5, 9, 13, 17 and 21, read by
            // BitConverter in host byte order. Name and serial are 16-byte fields at 33 and 49,
            // decoded with the default code page, so padding bytes stay in the strings.
            dev.Version = inBuf[2];
            dev.DevID = BitConverter.ToUInt16(inBuf, 3);
            dev.StartAddress = BitConverter.ToUInt32(inBuf, 5);
            dev.MemorySize = BitConverter.ToUInt32(inBuf, 9);
            dev.PageSize = BitConverter.ToUInt32(inBuf, 13);
            dev.SectorSize = BitConverter.ToUInt32(inBuf, 17);
            dev.BlockSize = BitConverter.ToUInt32(inBuf, 21);
            dev.DeviceName = System.Text.Encoding.Default.GetString(inBuf, 33, 16);
            dev.SerialString = System.Text.Encoding.Default.GetString(inBuf, 49, 16);
            return 0;
        }
        /// <summary>
        /// Erases memory Region
        /// </summary>
        /// <param name="startAddress">Starting address for erase</param>
        /// <param name="length">Length of memory to erase</param>
        /// <returns>0: Success, less than 0: Failure</returns>
        private int EraseRegion(uint startAddress, uint length)
        {
            if (_connectedDevice == null)
                return -2;
            byte[] outbuf = new byte[65];
            // Command 2 takes a fixed three-byte sequence in bytes 2 to 4, then the start address
            // and the length as 32-bit values at offsets 5 and 9.
            outbuf[1] = 2;
            outbuf[2] = 0xA3;
            outbuf[3] = 0x5E;
            outbuf[4] = 0xC2;
            byte[] startBytes = BitConverter.GetBytes(startAddress);
            byte[] lengthBytes = BitConverter.GetBytes(length);
            System.Array.Copy(startBytes, 0, outbuf, 5, 4);
            System.Array.Copy(lengthBytes, 0, outbuf, 9, 4);
            if (!USBSendAndReceive(ref _connectedDevice, outbuf, ref inBuf))
                return -1;
            // The device's status byte is returned as is, so any nonzero value makes
            // EraseAndProgram and EraseFlash return -4.
            return (int)inBuf[2];
        }
        /// <summary>
        /// Erases entire flash
        /// </summary>
        /// <returns>0: Success, less than 0: Failure</returns>
        private int EraseAll()
        {
            if (_connectedDevice == null)
                return -2;
            byte[] outbuf = new byte[65];
            // Command 3 carries a fixed seven-byte sequence in bytes 2 to 8 and no address.
            outbuf[1] = 3;
            outbuf[2] = 0x59;
            outbuf[3] = 0x37;
            outbuf[4] = 0xED;
            outbuf[5] = 0xEF;
            outbuf[6] = 0xBE;
            outbuf[7] = 0xAD;
            outbuf[8] = 0xDE;
            if (!USBSendAndReceive(ref _connectedDevice, outbuf, ref inBuf))
                return -1;
            return (int)inBuf[2];
        }
        /// <summary>
        /// Computes checksum for write
        /// </summary>
        /// <param name="block">Block to compute checksum for</param>
        /// <param name="start">Starting index in block</param>
        /// <param name="len">Length in bytes</param>
        /// <returns>Checksum</returns>
        private ushort ComputeChecksum(byte[] block, int start, int len)
        {
            // A 16-bit sum that wraps on overflow, since ushort arithmetic is unchecked by
            // default. Example: 300 bytes of 0xFF sum to 76500, which wraps to 10964.
            ushort accum = 0;
            while (len-- > 0)
            {
                accum += block[start++];
            }
            return accum;
        }
        /// <summary>
        /// Writes data to a location
        /// </summary>
        /// <param name="startAddress">Starting address for writing</param>
        /// <param name="dataBlock">Data block to write</param>
        /// <returns>0: Success, less than 0: Failure</returns>
        private int WriteData(uint startAddress, byte[] dataBlock)
        {
            if (_connectedDevice == null)
                return -2;
            // Sends dataBlock as command 4 in chunks of up to 56 bytes. It advances only after the
            // device reports status 0, so a rejected or unanswered chunk is resent at the same
            // address.
            byte[] outbuf = new byte[65];
            int failCount = 0;
            int dataLength = dataBlock.Length;
            // The progress maximum is the chunk count plus one. Example: 112 bytes give a maximum
            // of 3 for 2 chunks.
            int progressMax = (dataLength / 56) + 1;
            int counter = 0;
            int dataBlockIndex = 0;
            if (cbProgress != null)
                cbProgress(progressMax, true);
            outbuf[1] = 4;
            while (dataLength > 0)
            {
                // Set starting address
                byte[] addressBytes = System.BitConverter.GetBytes(startAddress);
                System.Array.Copy(addressBytes, 0, outbuf, 5, 4);
                // Set length
                int tempLen = dataLength > 56 ? 56 : dataLength;
                // Byte 2 holds the chunk length, with bit 7 set on a chunk shorter than 56; a
                // final chunk of exactly 56 bytes carries no such flag.
                outbuf[2] = (byte)(tempLen & 0xFF);
                if (tempLen < 56)
                    outbuf[2] |= 0x80;

                // Write Data block
                System.Array.Copy(dataBlock, dataBlockIndex, outbuf, 9, tempLen);
                // The checksum covers only the payload from offset 9 and goes into bytes 3 and 4,
                // low byte first.
                ushort checksum = ComputeChecksum(outbuf, 9, tempLen);
                outbuf[3] = (byte)(checksum & 0xFF);
                outbuf[4] = (byte)((checksum >> 8) & 0xFF);

                // Send to Device
                if (!USBSendAndReceive(ref _connectedDevice, outbuf, ref inBuf))
                {
                    // The seventh failure in a row ends the write with -1.
                    if (failCount++ > 5)
                        return -1;
                    continue;
                }
                if (inBuf[2] == 0)
                {
                    // A success resets the count, so the limit applies only to consecutive
                    // failures.
                    failCount = 0;
                    startAddress += (uint)tempLen;
                    dataBlockIndex += tempLen;
                    dataLength -= tempLen;
                    if (cbProgress != null)
                        cbProgress(++counter,false); 
                }
                else
                {
                    if (failCount++ > 5)
                        return -1;
                }
            }
            return 0;
        }
        /// <summary>
        /// Reads data from a location
        /// </summary>
        /// <param name="startAddress">Starting address for reading</param>
        /// <param name="length">Length to read</param>
        /// <param name="buf">Data block read</param>
        /// <returns>0: Success, less than 0: Failure</returns>
        private int ReadData(uint startAddress, uint length, ref byte[] buf)
        {
            // Reads length bytes as command 5 in chunks of up to 56. A chunk is accepted only when
            // the status byte is 0 and the sum of its bytes from offset 9 matches the device's
            // checksum at 3 and 4. Otherwise the same chunk is requested again, with the same
            // seven-in-a-row failure limit as WriteData.
            if (_connectedDevice == null)
                return -2;
            byte[] outbuf = new byte[65];
            int failCount = 0;
            int progressMax = (int)length / 56 + 1;
            int counter = 0;
            int dataBlockIndex = 0;
            if (cbProgress != null)
                cbProgress(progressMax, true);
            outbuf[1] = 5;
            while (length > 0)
            {
                // Set starting address
                byte[] addressBytes = System.BitConverter.GetBytes(startAddress);
                System.Array.Copy(addressBytes, 0, outbuf, 5, 4);
                // Set length
                int tempLen = length > 56 ? 56 : (int)length;
                outbuf[2] = (byte)(tempLen & 0xFF);

                if (!USBSendAndReceive(ref _connectedDevice, outbuf, ref inBuf))
                {
                    if (failCount++ > 5)
                        return -1;
                    continue;
                }
                if (inBuf[2] != 0)
                {
                    if (failCount++ > 5)
                        return -1;
                    continue;
                }
                // Validate data
                ushort checksum = ComputeChecksum(inBuf, 9, tempLen);
                ushort devCheckSum = BitConverter.ToUInt16(inBuf, 3);
                if (checksum != devCheckSum)
                {
                    if (failCount++ > 5)
                        return -1;
                    continue;
                }
                else
                {
                    // buf must hold at least length bytes; each chunk lands at the running offset.
                    System.Array.Copy(inBuf, 9, buf, dataBlockIndex, tempLen);
                    failCount = 0;
                    startAddress += (uint)tempLen;
                    dataBlockIndex += tempLen;
                    length -= (uint)tempLen;
                    if (cbProgress != null)
                        cbProgress(++counter,false);
                }
            }
            return 0;
        }
        /// <summary>
        /// Erases and programs the device
        /// </summary>
        /// <returns>0: Success, less than 0: Failure</returns>
        public int EraseAndProgram()
        {
            // The checks run in order, each with its own code: -1 no device or device memory under
            // 1000 bytes; -2 no image or an image under 1000 bytes; -3 image start differs from
            // device start; -4 erase failed; -5 write failed.
            if (_connectedDevice == null || _connectedDevice.MemorySize < 1000)
                return -1;
            if (hexReader == null || hexReader.size < 1000)
                return -2;
            if (_connectedDevice.StartAddress != hexReader.lowestAddress)
                return -3;
            // Only as many bytes as the image holds are erased, from the device's start address,
            // before the image is written there.
            if (EraseRegion(_connectedDevice.StartAddress, hexReader.size) != 0)
                return -4;
            if (WriteData(_connectedDevice.StartAddress, hexReader.memArray) < 0)
                return -5;
            return 0;
        }
        /// <summary>
        /// Erases the entire flash
        /// </summary>
        /// <returns>0: Success, less than 0: Failure</returns>
        public int EraseFlash()
        {
            if (_connectedDevice == null || _connectedDevice.MemorySize < 1000)
                return -1;
            if (hexReader == null || hexReader.memArray.Length < 1000)
                return -2;
            if (_connectedDevice.StartAddress != hexReader.lowestAddress)
                return -3;
            if (EraseRegion(_connectedDevice.StartAddress, (uint)hexReader.memArray.Length) != 0)
                return -4;
            return 0;
        }
        /// <summary>
        /// Verifies erasure
        /// </summary>
        /// <returns>0: Success, less than 0: Failure</returns>
        public int VerifyErased()
        {
            if (_connectedDevice == null || _connectedDevice.MemorySize < 1000)
                return -1;
            if (hexReader == null || hexReader.memArray.Length < 1000)
                return -2;
            if (_connectedDevice.StartAddress != hexReader.lowestAddress)
                return -3;
            byte[] memoryRead = new byte[hexReader.memArray.Length];
            // A read failure returns -1, the same code as a missing device.
            if (ReadData(_connectedDevice.StartAddress, (uint)hexReader.memArray.Length, ref memoryRead) < 0)
                return -1;
            for (int i = 0; i < memoryRead.Length; i++)
            {
                // Erased flash must read back as all 0xFF. The first other byte returns -2, which
                // here means not erased rather than no image.
                if (memoryRead[i] != 0xFF)
                    return -2;
            }
            return 0;
        }
        /// <summary>
        /// Programs the flash from a loaded hex file
        /// </summary>
        /// <returns>0: Success, less than 0: Failure</returns>
        public int ProgramFlash()
        {
            if (_connectedDevice == null || _connectedDevice.MemorySize < 1000)
                return -1;
            if (hexReader == null || hexReader.memArray.Length < 1000)
                return -2;
            if (_connectedDevice.StartAddress != hexReader.lowestAddress)
                return -3;
            if (WriteData(_connectedDevice.StartAddress, hexReader.memArray) < 0)
                return -5;
            return 0;
        }
        /// <summary>
        /// Verifies flash
        /// </summary>
        /// <returns>0: Success, less than 0: Failure</returns>
        public int VerifyFlash()
        {
            if (_connectedDevice == null || _connectedDevice.MemorySize < 1000)
                return -1;
            if (hexReader == null || hexReader.memArray.Length < 1000)
                return -2;
            if (_connectedDevice.StartAddress != hexReader.lowestAddress)
                return -3;
            byte[] memoryRead = new byte[hexReader.memArray.Length];
            if (ReadData(_connectedDevice.StartAddress, (uint)hexReader.memArray.Length, ref memoryRead) < 0)
                return -1;
            // Compares the read-back memory byte by byte against the image; the first mismatch
            // returns -2.
            for (int i = 0; i < memoryRead.Length; i++)
            {
                byte readData = memoryRead[i];
                byte fileData = hexReader.memArray[i];
                if (readData != fileData)
                    return -2;
            }
            return 0;
        }
        public int JumpToApp() {
            if (_connectedDevice == null)
                return -2;
            byte[] outbuf = new byte[65];
            // Command 8 with a fixed seven-byte sequence in bytes 2 to 8. Success means only that
            // a reply with the same command byte came back; its status byte is not checked.
            outbuf[1] = 8;
            outbuf[2] = 0x9E;
            outbuf[3] = 0x21;
            outbuf[4] = 0x5A;
            outbuf[5] = 0xEF;
            outbuf[6] = 0xBE;
            outbuf[7] = 0xAD;
            outbuf[8] = 0xDE;
            if (!USBSendAndReceive(ref _connectedDevice, outbuf, ref inBuf))
                return -1;
            return 0;
        }

        /// <summary>
        /// Reads size bytes from the device's start address and saves them as a hex file based at
        /// that address; on a read failure no file is written.
        /// </summary>
        public int ReadAppMemory(int size, string filePath)
        {          
            if (_connectedDevice == null)
                return -2;
            HexWriter hw = new HexWriter();
            byte[] mem = new byte[size];
            if (ReadData(_connectedDevice.StartAddress, (uint)size, ref mem) < 0)
                return -1;
            hw.WriteHexFile(mem, _connectedDevice.StartAddress, filePath);
            return 0;
        }

        #endregion

        #region Events + Handlers
        /// <summary>
        /// Raised with true after a device is opened and its info read, and with false when it
        /// disappears; it runs on the timer's thread-pool thread.
        /// </summary>
        public event cbConnectedHandler cbConnect;
        public delegate void cbConnectedHandler(bool connected);
 
        /// <summary>
        /// Called once with setMax true and the maximum, then with setMax false and the running
        /// chunk count after each accepted chunk.
        /// </summary>
        public event cbProgressHandler cbProgress;
        public delegate void cbProgressHandler(int value, bool setMax);
        #endregion

        #region Properties
        public bool Connected
        {
            get {
                return _connected;
            }
        }
        #endregion
    }
}
