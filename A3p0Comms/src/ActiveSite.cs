/*
 * Drives one A3p0 site over USB HID. Most operations pack a 65-byte report with 0x00 in byte 0 and
 * a command code in byte 1, send it through USBSendAndReceive, check status bytes in the reply and
 * log the outcome. The constructor hooks the board's receive event and starts a background thread.
 * Packets with codes 0x80–0x8F are queued for that thread, which raises the clocking, supply,
 * interrupt and debug events; other packets go to a waiter found in RxWaitPool by command code.
 * Transfers longer than one report are split into numbered parts of 59 or 60 bytes, and FPGA image
 * transfers report progress through FPGATransferProgress.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Force.Crc32;

namespace A3p0Comms
{
    /// <summary>
    /// This class is responsible for implemnting functions that directly change the state or device parameters.
    /// </summary>
    public class ActiveSite : Site
    {
        public delegate void ClockingChangeEventHandler(object sender, ClockingChangeEventArgs e);

        /// <summary>
        /// Raised by AsyncPacketThread for each CSC_GATE_CLOCK_CHANGE packet, with arguments built
        /// from the raw packet; handlers run on that background thread, not on the thread that
        /// called into this class.
        /// </summary>
        public event ClockingChangeEventHandler ClockingChanged;

        public delegate void SupplyChangeEventHandler(object sender, SupplyChangeEventArgs e);

        /// <summary>
        /// Raised by AsyncPacketThread for each SUPPLY_CHANGE packet, with SupplyChangeEventArgs
        /// built from the whole packet.
        /// </summary>
        public event SupplyChangeEventHandler SupplyChange;

        public delegate void IRQServiceEventHandler(object sender, byte[] usbData);

        /// <summary>
        /// Raised for each MEMBLASTER_INTERRUPT packet; handlers receive the raw packet bytes
        /// unparsed, with the command code still in byte 1.
        /// </summary>
        public event IRQServiceEventHandler IRQTriggered;

        public delegate void DebugMessageEventHandler(object sender, string msg);

        /// <summary>
        /// Raised for each DEBUG_DATA packet, carrying the UTF-8 text decoded from the packet
        /// payload, sized by the packet's byte 2.
        /// </summary>
        public event DebugMessageEventHandler DebugMessage;

        public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

        /// <summary>
        /// Raised by WriteFPGABitstream and ReadFPGAFile on the caller's thread: first SetMinimum
        /// 0, then SetMaximum with the number of 60-byte packets, then SetValue as packets
        /// complete, so the value counts packets rather than percent.
        /// </summary>
        public event ProgressEventHandler FPGATransferProgress;

        public delegate void FaultHandler(ActiveSite board);

        public event FaultHandler FaultOccured;

        /// <summary>
        /// Carries event packets (command codes 0x80–0x8F) from Board_UsbHidDataReady to
        /// AsyncPacketThread, so event handlers run apart from the receive callback.
        /// </summary>
        private readonly BlockingQueue<byte[]> AsyncEventPacketQueue;

        public DeviceTypes DeviceType { get; internal set; }

        /// <summary>
        /// Filled by GetSiteInfo from bytes 49–64 of the site-info reply, decoded as UTF-8 and
        /// trimmed.
        /// </summary>
        public string BootloaderVersion { get; internal set; }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public ActiveSite(HIDBoard board)
            : base(board)
        {
            // The queue must exist before the thread below starts, because AsyncPacketThread
            // begins dequeuing from it at once.
            AsyncEventPacketQueue = new BlockingQueue<byte[]>();

            this.board = board;

            // A background thread does not keep the process alive; AsyncPacketThread loops
            // forever, so this flag is what lets the application exit while it runs.
            Thread t = new Thread(() => { AsyncPacketThread(); }) { IsBackground = true };
            t.Start();

            // Hooked before GetSiteInfo sends its first command, since Board_UsbHidDataReady is
            // the path by which a reply reaches the waiter in RxWaitPool.
            this.board.UsbHidDataReady += Board_UsbHidDataReady;

            ID = 0;
            // GetSiteInfo throws unless the site-info reply names an "A3p0 Single Site" device and
            // the PID is 76, so construction fails with that exception.
            GetSiteInfo();
            // PID 76 maps to A3P0CC and 77 to A3P0SS; the switch has no default branch, so any
            // other PID leaves DeviceType at its default.
            switch (DeviceID.PID)
            {
                case 76:
                    DeviceType = DeviceTypes.A3P0CC;
                    break;
                case 77:
                    DeviceType = DeviceTypes.A3P0SS;
                    break;
            }

            // Created last because it needs DeviceName and SerialNumber, which GetSiteInfo fills;
            // the public methods log through it, so none of them can be used before construction
            // finishes.
            Log = new Log(DeviceName, SerialNumber);
        }

        #region FW Version
        /// <summary>
        /// Gets the caller's site absolute firmware version.
        /// </summary>
        /// <param name="fwver">Firmware version</param>
        /// <returns>True if the command was sent</returns>
        public bool GetFirmwareVersion(out short fwver)
        {
            // Gives the caller the version read once in GetSiteInfo, without asking the board
            // again.
            fwver = FWVersion;

            Log.LogEntryStart("GetFirmwareVersion", "");

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }

            // No USB traffic takes place here, so the result is true whenever this point is
            // reached.
            Log.LogEntryFinish(true, "Version " + FwVersionString);
            return true;
        }
        #endregion

        #region Reset

        /// <summary>
        /// Sends the reset command to the board
        /// </summary>
        /// <returns>True if the reset command was written</returns>
        public bool ResetBoard()
        {
            Log.LogEntryStart("ResetBoard", "");

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }

            // Bytes 2–5 carry a fixed four-byte sequence after the RESET_BOARD code; the rest of
            // the 65-byte report stays zero.
            byte[] buffer = new byte[65];

            buffer[0] = (byte)0x00;
            buffer[1] = (byte)USBInformation.USBCommand.RESET_BOARD;
            buffer[2] = (byte)0x55;
            buffer[3] = (byte)0xAA;
            buffer[4] = (byte)0x99;
            buffer[5] = (byte)0x33;

            // This is a write only: unlike the other commands, no reply is awaited, so true means
            // just that UsbHidWrite reported success.
            if (!board.UsbHidWrite(buffer))
            {
                Log.LogEntryFinish(false, "ResetBoard");
                return false;
            }
            Log.LogEntryFinish(true, "ResetBoard");
            return true;
        }

        #endregion

        #region DUT I2C Port
        /// <summary>
        /// Searches the DUT I2C bus for connected devices
        /// </summary>
        /// <param name="numFound">Receives the number of devices detected</param>
        /// <param name="foundList">Receives an array of detected device addresses</param>
        /// <returns>True if command sent</returns>
        public bool DutI2CDeviceSearch(out byte numFound, out byte[] foundList)
        {
            numFound = 0;
            // Both outputs start as zero and empty, so callers get defined values on every failure
            // path.
            foundList = new byte[0];

            Log.LogEntryStart("DutI2CDeviceSearch", "");

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }

            byte[] hostBuffer = new byte[65];
            byte[] boardBuffer;

            hostBuffer[0] = (byte)0x00;
            // The request carries no parameters beyond the command code.
            hostBuffer[1] = (byte)USBInformation.USBCommand.I2C_DUT_DEVICE_SEARCH;

            if (USBSendAndReceive(hostBuffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            if (boardBuffer[3] != 1)   // Board returned a fail response
            {
                Log.LogEntryFinish(false, "Target returned failure");
                return false;
            }
            // Reply layout: byte 2 holds the device count, byte 3 the status (1 for success), and
            // addresses start at byte 4, one per byte.
            numFound = boardBuffer[2];
            foundList = new byte[numFound];
            string message = numFound.ToString() + " Found: ";
            // Builds the log text in the same pass. For example, a count of 2 with bytes 0x50 and
            // 0x68 logs "2 Found: 0x50, 0x68"; the comma is skipped after the last entry because
            // numFound - i is then 1.
            for (int i = 0; i < numFound; ++i)
            {
                foundList[i] = boardBuffer[i + 4];
                message += "0x" + foundList[i].ToString("X2");
                if (numFound - i > 1)
                    message += ", ";
            }
            Log.LogEntryFinish(true, message);
            return true;
        }

        /// <summary>
        /// Legacy function. I2C Write and/or Read to the device under test (DUT).
        /// </summary>
        /// <param name="slaveAddress">7bit i2c target address</param>
        /// <param name="writeBuf">write data</param>
        /// <param name="readBuf">read data</param>
        /// <param name="writeCount">number of bytes to be written to target</param>
        /// <param name="readCount">number of bytes to read from target</param>
        /// <returns>True if the board returned a success status</returns>
        public bool DutWriteAndRead(byte slaveAddress, byte[] writeBuf, out byte[] readBuf, byte writeCount, byte readCount)
        {
            // readBuf is allocated up front so the out parameter holds writeCount-independent
            // zeros on early failures; the long-read path replaces it with its own array.
            readBuf = new byte[readCount];

            // Only writeCount entries of writeBuf are logged and sent, so the caller's array may
            // be longer than the count but must not be shorter.
            string message = "writeCount = " + writeCount.ToString() + (writeCount > 0 ? ", writeBuffer[] = " : "");
            for (int i = 0; i < writeCount; ++i)
            {
                message += "0x" + writeBuf[i].ToString("X2");
                if (writeCount - i > 1)
                    message += ", ";
            }
            Log.LogEntryStart("DutI2CWriteAndRead", message);

            // Routing by size. A write over 60 bytes cannot be combined with a read and goes to
            // DutI2CWriteLong in 59-byte parts. A read over 60 bytes goes to DutI2CReadLong.
            // Anything else fits one report, whose bytes 5–64 give room for exactly 60 data bytes.
            if (writeCount > 60)
            {
                if (readCount > 0)
                {
                    Log.LogEntryFinish(false, "Cannot read if write count is > 60.");
                    return false;
                }
                else
                {
                    // LogEntryStart has already run, so the long helpers are the ones that call
                    // LogEntryFinish.
                    return DutI2CWriteLong(slaveAddress, writeBuf, writeCount);
                }
            }
            if (readCount > 60)
            {
                // The write part travels in the first request of DutI2CReadLong, which refuses
                // more than 59 write bytes.
                return DutI2CReadLong(slaveAddress, writeBuf, out readBuf, writeCount, readCount);
            }

            byte[] buffer = new byte[65];

            buffer[0] = (byte)0x00;
            buffer[1] = (byte)USBInformation.USBCommand.I2C_DUT_REQUEST_COMMAND;
            buffer[2] = (byte)slaveAddress;
            // Bytes 3 and 4 hold the write and read counts, and write data follows from byte 5.
            buffer[3] = (byte)writeCount;
            buffer[4] = (byte)readCount;
            for (int i = 0; i < writeCount; ++i)
                buffer[i + 5] = (byte)writeBuf[i];

            byte[] response;
            if (USBSendAndReceive(buffer, out response) != 0)
                return false;

            if (readCount > 0)
            {
                message = "readCount = " + readCount.ToString() + ", readBuffer[] = ";
                for (int i = 0; i < readCount; ++i)
                {
                    // Read data comes back from byte 5, the same offset the write data used in the
                    // request.
                    readBuf[i] = response[i + 5];
                    message += "0x" + readBuf[i].ToString("X2");
                    if (readCount - i > 1)
                        message += ", ";
                }
                Log.LogEntryFinish(true, message);
                // The result is reply byte 3 equal to 1; the read bytes are copied and logged
                // whatever that status is.
                return response[3] == 1;
            }
            Log.LogEntryFinish(true, "");
            return response[3] == 1;
        }
        #endregion

        #region Local I2C Port
        /// <summary>
        /// Searches the local I2C bus for connected I2C devices
        /// </summary>
        /// <param name="numFound">The number of devices found</param>
        /// <param name="foundList">A list of device addresses that responded</param>
        /// <returns>True if command sent</returns>
        public bool LocI2CDeviceSearch(out byte numFound, out byte[] foundList)
        {
            numFound = 0;
            foundList = new byte[0];

            Log.LogEntryStart("LocI2CDeviceSearch", "");

            byte[] buffer = new byte[65];

            buffer[0] = (byte)0x00;
            buffer[1] = (byte)USBInformation.USBCommand.I2C_LOC_DEVICE_SEARCH;

            byte[] response;
            if (USBSendAndReceive(buffer, out response) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            // Unlike the DUT, backpack, HDMI and LVSC searches, no status byte is checked here:
            // the count in byte 2 and the addresses from byte 4 are taken as they come.
            numFound = response[2];
            foundList = new byte[numFound];
            string message = numFound.ToString() + " Found: ";
            for (int i = 0; i < numFound; ++i)
            {
                foundList[i] = response[i + 4];
                message += "0x" + foundList[i].ToString("X2");
                if (numFound - i > 1)
                    message += ", ";
            }
            Log.LogEntryFinish(true, message);
            return true;
        }

        /// <summary>
        /// Performs an I2C write, read transaction on the local I2C bus
        /// </summary>
        /// <param name="slaveAddress">The I2C address of the target device</param>
        /// <param name="writeBuffer">The data buffer to write to the device</param>
        /// <param name="readBuffer">The data buffer read from the device</param>
        /// <param name="writeCount">The number of bytes to write</param>
        /// <param name="readCount">The number of bytes to read</param>
        /// <returns>True if the command was sent</returns>
        public bool LocI2CWriteAndRead(byte slaveAddress, byte[] writeBuffer, out byte[] readBuffer, byte writeCount, byte readCount)
        {
            readBuffer = new byte[readCount];

            string message = "writeCount = " + writeCount.ToString() + (writeCount > 0 ? ", writeBuffer[] = " : "");
            for (int i = 0; i < writeCount; ++i)
            {
                message += "0x" + writeBuffer[i].ToString("X2");
                if (writeCount - i > 1)
                    message += ", ";
            }
            Log.LogEntryStart("LocI2CWriteAndRead", message);

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }
            // Same size routing as DutWriteAndRead, except that a long write combined with a read
            // fails with an empty log message, and the long paths go to LocI2CWriteLong and
            // LocI2CReadLong.
            if (writeCount > 60)
            {
                if (readCount > 0)
                {
                    Log.LogEntryFinish(false, "");
                    return false;
                }
                else
                {
                    return LocI2CWriteLong(slaveAddress, writeBuffer, writeCount);
                }
            }
            if (readCount > 60)
            {
                return LocI2CReadLong(slaveAddress, writeBuffer, out readBuffer, writeCount, readCount);
            }

            byte[] buffer = new byte[65];

            buffer[0] = (byte)0x00;
            buffer[1] = (byte)USBInformation.USBCommand.I2C_LOC_REQUEST_COMMAND;
            buffer[2] = (byte)slaveAddress;
            buffer[3] = (byte)writeCount;
            buffer[4] = (byte)readCount;
            for (int i = 0; i < writeCount; ++i)
                buffer[i + 5] = (byte)writeBuffer[i];

            byte[] response;
            if (USBSendAndReceive(buffer, out response) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            // Reply byte 1 must equal 39 before the status at byte 3 is looked at.
            if (response[1] != 39)
            {
                Log.LogEntryFinish(false, "");
                return false;      // Host command did not match the expected
            }
            // Here any nonzero status counts as success, while DutWriteAndRead requires exactly 1.
            if (response[3] == 0)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                return false;       // Board returned a fail response
            }
            if (readCount > 0)
            {
                message = "readCount = " + readCount.ToString() + ", readBuffer[] = ";
                for (int i = 0; i < readCount; ++i)
                {
                    // Read data starts at reply byte 5; with readCount up to 60 it ends at byte
                    // 64, the last byte of the report.
                    readBuffer[i] = response[i + 5];
                    message += "0x" + readBuffer[i].ToString("X2");
                    if (readCount - i > 1)
                        message += ", ";
                }
                Log.LogEntryFinish(true, message);
                return true;
            }
            Log.LogEntryFinish(true, "");
            return true;
        }

        /// <summary>
        /// Searches the backpack boardcard I2C bus for connected devices
        /// </summary>
        /// <param name="numFound">Receives the number of devices detected</param>
        /// <param name="foundList">Receives an array of detected device addresses</param>
        /// <returns>True if command sent</returns>
        public bool BacpkackI2CDeviceSearch(out byte numFound, out byte[] foundList)
        {
            // Same request and reply handling as DutI2CDeviceSearch, with the backpack search
            // command code.
            numFound = 0;
            foundList = new byte[0];

            Log.LogEntryStart("BacpkackI2CDeviceSearch", "");

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }

            byte[] hostBuffer = new byte[65];
            byte[] boardBuffer;

            hostBuffer[0] = (byte)0x00;
            hostBuffer[1] = (byte)USBInformation.USBCommand.I2C_BACKPACK_DEVICE_SEARCH;

            if (USBSendAndReceive(hostBuffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            if (boardBuffer[3] != 1)   // Board returned a fail response
            {
                Log.LogEntryFinish(false, "Target returned failure");
                return false;
            }
            numFound = boardBuffer[2];
            foundList = new byte[numFound];

            string message = numFound.ToString() + " Found: ";
            for (int i = 0; i < numFound; ++i)
            {
                foundList[i] = boardBuffer[i + 4];
                message += "0x" + foundList[i].ToString("X2");
                if (numFound - i > 1)
                    message += ", ";
            }
            Log.LogEntryFinish(true, message);
            return true;
        }

        /// <summary>
        /// Performs an I2C transaction with a backpack boardcard
        /// </summary>
        /// <param name="slaveAddress">The boardcard I2C address</param>
        /// <param name="writeBuffer">The data to write to the boardcard</param>
        /// <param name="readBuffer">Receives the data read from the boardcard</param>
        /// <param name="writeCount">The number of data bytes to write</param>
        /// <param name="readCount">The number of data bytes to read</param>
        /// <returns>True if command sent</returns>
        public bool BackpackI2CWriteAndRead(byte slaveAddress, byte[] writeBuffer, out byte[] readBuffer, byte writeCount, byte readCount)
        {
            readBuffer = new byte[readCount];

            string message = "writeCount = " + writeCount.ToString() + (writeCount > 0 ? ", writeBuffer[] = " : "");
            for (int i = 0; i < writeCount; ++i)
            {
                message += "0x" + writeBuffer[i].ToString("X2");
                if (writeCount - i > 1)
                    message += ", ";
            }
            Log.LogEntryStart("BackpackI2CWriteAndRead", message);

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }

            // There is no multi-part path for the backpack bus: either count above 60 fails, since
            // 60 data bytes from offset 5 fill the 65-byte report.
            if (writeCount > 60 || readCount > 60)
            {
                Log.LogEntryFinish(false, "");
                return false;
            }

            byte[] hostBuffer = new byte[65];
            byte[] boardBuffer;

            hostBuffer[0] = (byte)0x00;
            hostBuffer[1] = (byte)USBInformation.USBCommand.I2C_BACKPACK_REQUEST_COMMAND;
            hostBuffer[2] = (byte)slaveAddress;
            hostBuffer[3] = (byte)writeCount;
            hostBuffer[4] = (byte)readCount;
            for (int i = 0; i < writeCount; ++i)
                hostBuffer[i + 5] = (byte)writeBuffer[i];

            if (USBSendAndReceive(hostBuffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            // A zero status at byte 3 is failure; any other value is success.
            if (boardBuffer[3] == 0)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }
            if (readCount > 0)
            {
                message = "readCount = " + readCount.ToString() + ", readBuffer[] = ";
                for (int i = 0; i < readCount; ++i)
                {
                    readBuffer[i] = boardBuffer[i + 5];
                    message += "0x" + readBuffer[i].ToString("X2");
                    if (readCount - i > 1)
                        message += ", ";
                }
                Log.LogEntryFinish(true, message);
                return true;
            }
            Log.LogEntryFinish(true, "");
            return true;
        }

        /// <summary>
        /// Performs an I2C search for the HDMI receiver
        /// </summary>
        /// <param name="numFound">Receives the number of devices detected</param>
        /// <param name="foundList">Receives an array of detected device addresses</param>
        /// <returns>True if command sent</returns>
        public bool HdmiI2CDeviceSearch(out byte numFound, out byte[] foundList)
        {
            // Same handling as DutI2CDeviceSearch, with the HDMI search command code.
            numFound = 0;
            foundList = new byte[0];

            Log.LogEntryStart("HdmiI2CDeviceSearch", "");

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }

            byte[] hostBuffer = new byte[65];
            byte[] boardBuffer;

            hostBuffer[0] = (byte)0x00;
            hostBuffer[1] = (byte)USBInformation.USBCommand.I2C_HDMI_DEVICE_SEARCH;

            if (USBSendAndReceive(hostBuffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            if (boardBuffer[3] != 1)   // Board returned a fail response
            {
                Log.LogEntryFinish(false, "Target returned failure");
                return false;
            }
            numFound = boardBuffer[2];
            foundList = new byte[numFound];

            string message = numFound.ToString() + " Found: ";
            for (int i = 0; i < numFound; ++i)
            {
                foundList[i] = boardBuffer[i + 4];
                message += "0x" + foundList[i].ToString("X2");
                if (numFound - i > 1)
                    message += ", ";
            }
            Log.LogEntryFinish(true, message);
            return true;
        }

        /// <summary>
        /// Performs an I2C write and/or a read transaction with the HDMI receiver
        /// </summary>
        /// <param name="slaveAddress">The HDMI receiver I2C address</param>
        /// <param name="writeBuffer">The data to write to the HDMI receiver</param>
        /// <param name="readBuffer">Receives the data read from the HDMI receiver</param>
        /// <param name="writeCount">The number of data bytes to write</param>
        /// <param name="readCount">The number of data bytes to read</param>
        /// <returns>True if command sent</returns>
        public bool HdmiI2CWriteAndRead(byte slaveAddress, byte[] writeBuffer, out byte[] readBuffer, byte writeCount, byte readCount)
        {
            readBuffer = new byte[readCount];

            string message = "writeCount = " + writeCount.ToString() + (writeCount > 0 ? ", writeBuffer[] = " : "");
            for (int i = 0; i < writeCount; ++i)
            {
                message += "0x" + writeBuffer[i].ToString("X2");
                if (writeCount - i > 1)
                    message += ", ";
            }
            Log.LogEntryStart("HdmiI2CWriteAndRead", message);

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }

            // As for the backpack bus, each transfer is limited to one report each way: at most 60
            // bytes written and 60 read.
            if (writeCount > 60 || readCount > 60)
            {
                Log.LogEntryFinish(false, "");
                return false;
            }

            byte[] hostBuffer = new byte[65];
            byte[] boardBuffer;

            hostBuffer[0] = (byte)0x00;
            hostBuffer[1] = (byte)USBInformation.USBCommand.I2C_HDMI_REQUEST_COMMAND;
            hostBuffer[2] = (byte)slaveAddress;
            hostBuffer[3] = (byte)writeCount;
            hostBuffer[4] = (byte)readCount;
            for (int i = 0; i < writeCount; ++i)
                hostBuffer[i + 5] = (byte)writeBuffer[i];

            if (USBSendAndReceive(hostBuffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            // Zero at byte 3 means failure; read data, if any, follows from byte 5.
            if (boardBuffer[3] == 0)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }
            if (readCount > 0)
            {
                message = "readCount = " + readCount.ToString() + ", readBuffer[] = ";
                for (int i = 0; i < readCount; ++i)
                {
                    readBuffer[i] = boardBuffer[i + 5];
                    message += "0x" + readBuffer[i].ToString("X2");
                    if (readCount - i > 1)
                        message += ", ";
                }
                Log.LogEntryFinish(true, message);
                return true;
            }
            Log.LogEntryFinish(true, "");
            return true;
        }

        /// <summary>
        /// Performs an I2C search for the LVSCs
        /// </summary>
        /// <param name="numFound">Receives the number of devices detected</param>
        /// <param name="foundList">Receives an array of detected device addresses</param>
        /// <returns>True if command sent</returns>
        public bool LvscI2CDeviceSearch(out byte numFound, out byte[] foundList)
        {
            // Same handling as DutI2CDeviceSearch, with the LVSC search command code.
            numFound = 0;
            foundList = new byte[0];

            Log.LogEntryStart("LvscI2CDeviceSearch", "");

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }

            byte[] hostBuffer = new byte[65];
            byte[] boardBuffer;

            hostBuffer[0] = (byte)0x00;
            hostBuffer[1] = (byte)USBInformation.USBCommand.I2C_LVSC_DEVICE_SEARCH;

            if (USBSendAndReceive(hostBuffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            if (boardBuffer[3] != 1)   // Board returned a fail response
            {
                Log.LogEntryFinish(false, "Target returned failure");
                return false;
            }
            numFound = boardBuffer[2];
            foundList = new byte[numFound];

            string message = numFound.ToString() + " Found: ";
            for (int i = 0; i < numFound; ++i)
            {
                foundList[i] = boardBuffer[i + 4];
                message += "0x" + foundList[i].ToString("X2");
                if (numFound - i > 1)
                    message += ", ";
            }
            Log.LogEntryFinish(true, message);
            return true;
        }

        /// <summary>
        /// Performs an I2C write and/or a read transaction with the specified LVSC
        /// </summary>
        /// <param name="slaveAddress">The LVSC I2C address</param>
        /// <param name="writeBuffer">The data to write to the LVSC</param>
        /// <param name="readBuffer">Receives the data read from the LVSC</param>
        /// <param name="writeCount">The number of data bytes to write</param>
        /// <param name="readCount">The number of data bytes to read</param>
        /// <returns>True if command sent</returns>
        public bool LvscI2CWriteAndRead(byte slaveAddress, byte[] writeBuffer, out byte[] readBuffer, byte writeCount, byte readCount)
        {
            readBuffer = new byte[readCount];

            string message = "writeCount = " + writeCount.ToString() + (writeCount > 0 ? ", writeBuffer[] = " : "");
            for (int i = 0; i < writeCount; ++i)
            {
                message += "0x" + writeBuffer[i].ToString("X2");
                if (writeCount - i > 1)
                    message += ", ";
            }
            Log.LogEntryStart("LvscI2CWriteAndRead", message);

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }

            // Limited to a single report each way, as for the backpack and HDMI buses.
            if (writeCount > 60 || readCount > 60)
            {
                Log.LogEntryFinish(false, "");
                return false;
            }

            byte[] hostBuffer = new byte[65];
            byte[] boardBuffer;

            hostBuffer[0] = (byte)0x00;
            hostBuffer[1] = (byte)USBInformation.USBCommand.I2C_LVSC_REQUEST_COMMAND;
            hostBuffer[2] = (byte)slaveAddress;
            hostBuffer[3] = (byte)writeCount;
            hostBuffer[4] = (byte)readCount;
            for (int i = 0; i < writeCount; ++i)
                hostBuffer[i + 5] = (byte)writeBuffer[i];

            if (USBSendAndReceive(hostBuffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            // Zero at byte 3 means failure; any other value lets the read bytes be copied from
            // byte 5.
            if (boardBuffer[3] == 0)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }
            if (readCount > 0)
            {
                message = "readCount = " + readCount.ToString() + ", readBuffer[] = ";
                for (int i = 0; i < readCount; ++i)
                {
                    readBuffer[i] = boardBuffer[i + 5];
                    message += "0x" + readBuffer[i].ToString("X2");
                    if (readCount - i > 1)
                        message += ", ";
                }
                Log.LogEntryFinish(true, message);
                return true;
            }
            Log.LogEntryFinish(true, "");
            return true;
        }
        #endregion

        #region FPGA BitLoading
        /// <summary>
        /// Writes a bitstream to one of the memblaster FPGA image locations
        /// </summary>
        /// <param name="fs">The file stream to write</param>
        /// <param name="imgNum">The image number to write</param>
        /// <returns>True if successful</returns>
        public bool WriteFPGABitstream(FileStream fs, int imgNum)
        {
            // Image slots 0–3 are accepted. An out-of-range number returns false before anything
            // is logged or sent, whereas later failures throw instead of returning false.
            if (imgNum < 0 || imgNum > 3)
                return false;

            byte[] buffer = new byte[65];
            byte[] boardBuffer;

            string fileName = Path.GetFileName(fs.Name);

            // The length is cast to int; the same value is sent as four bytes at offset 5 in
            // BitConverter order and drives the packet count below.
            int fileLength = (int)fs.Length;

            FileInfo fileInfo = new FileInfo(fs.Name);

            // The last-write time is sent as its raw 64-bit tick count, which ReadFPGAFileHeader
            // turns back into a DateTime with DateTime.FromBinary.
            byte[] fileTime = BitConverter.GetBytes(fileInfo.LastWriteTime.Ticks);

            // GetCRC32 reads the whole stream and rewinds it to position 0; it must run before the
            // page loop, which reads from the current position.
            uint crc32 = GetCRC32(fs);
            // Only the bare file name is kept, cut to 31 characters and placed from byte 33, so it
            // ends by byte 63 and byte 64 stays zero.
            if (fileName.Length > 31)
                fileName = fileName.Substring(0, 31);

            // Encoding.ASCII replaces any character outside ASCII with '?'.
            Encoding.ASCII.GetBytes(fileName, 0, fileName.Length, buffer, 33);

            buffer[0] = 0x00;
            buffer[1] = (byte)USBInformation.USBCommand.MEMBLASTER_FLASH_FILE_CMD;
            buffer[2] = (byte)imgNum;

            // Header layout: bytes 5–8 length, 9–12 CRC, 13–20 file time, 21–22 a fixed pair 0x00
            // and 0x01, and from 33 the name. These are the offsets ReadFPGAFileHeader parses.
            Array.Copy(BitConverter.GetBytes(fileLength), 0, buffer, 5, 4);
            Array.Copy(BitConverter.GetBytes(crc32), 0, buffer, 9, 4);
            Array.Copy(fileTime, 0, buffer, 13, 8);
            buffer[21] = 0x00;
            buffer[22] = 0x01;

            // The header command must be accepted before any page is sent. A transport failure, a
            // reply code other than 0x60, or a nonzero status at byte 2 each throws.
            if (USBSendAndReceive(buffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                throw new Exception("Error at USBSendAndReceive() in WriteFPGABitstream()." );
            }
            if (boardBuffer[1] != 0x60)
            {
                Log.LogEntryFinish(false, "");
                throw new Exception("Client returned invalid result in WriteFPGABitstream().");
            }
            if (boardBuffer[2] != 0x00)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                throw new Exception("Client returned fail status (0x" + boardBuffer[2].ToString("X2") + ") in WriteFPGABitstream().");
            }

            // Write the  file
            uint filePointer = 0;
            uint boardFilePointer = 0;
            int percentComplete = 0;

            // Number of 60-byte packets, rounded up: a 1000-byte file gives 16 full packets plus
            // one of 40 bytes, so 17.
            int totalCommands = fileLength / 60;
            if (fileLength % 60 != 0)
                ++totalCommands;

            // Progress is reset to a range from 0 to the packet count, with value 0, before the
            // first page.
            FPGATransferProgress?.Invoke(this, new ProgressEventArgs
            {
                Action = ProgressEventArgs.ActionType.SetMinimum,
                Value = 0
            });
            FPGATransferProgress?.Invoke(this, new ProgressEventArgs
            {
                Action = ProgressEventArgs.ActionType.SetMaximum,
                Value = totalCommands
            });
            FPGATransferProgress?.Invoke(this, new ProgressEventArgs
            {
                Action = ProgressEventArgs.ActionType.SetValue,
                Value = percentComplete
            });

            // Each page reuses the header buffer: file data is read straight into bytes 5–64,
            // overwriting the header fields, and the loop ends when the stream returns no more
            // bytes.
            while (fs.Read(buffer, 5, 60) > 0)
            {
                // Byte 1 switches to the page command, and bytes 2–4 give the offset low byte
                // first; only the low 24 bits of filePointer are sent.
                buffer[1] = (byte)USBInformation.USBCommand.MEMBLASTER_FLASH_PAGE_CMD;
                buffer[2] = (byte)(filePointer);
                buffer[3] = (byte)(filePointer >> 8);
                buffer[4] = (byte)(filePointer >> 16);

                if (USBSendAndReceive(buffer, out boardBuffer) != 0)
                {
                    Log.LogEntryFinish(false, "USBSendAndReceive");
                    throw new Exception("Error at USBSendAndReceive() in WriteFPGABitstream() at filePointer = 0x" + filePointer.ToString("X8") + ".");
                }
                if (boardBuffer[1] != 0x61)
                {
                    Log.LogEntryFinish(false, "");
                    throw new Exception("Client returned invalid result in WriteFPGABitstream() at filePointer = 0x" + filePointer.ToString("X8") + ".");
                }
                if (boardBuffer[2] != 0x00)
                {
                    Log.LogEntryFinish(false, "Board returned fail status");
                    throw new Exception("Client returned fail status (0x" + boardBuffer[2].ToString("X2") + ") in WriteFPGABitstream() at filePointer = 0x" + filePointer.ToString("X8") + ".");
                }

                // Reply bytes 5–7 hold the next offset the board wants, in the same 24-bit
                // little-endian form.
                boardFilePointer = (uint)(boardBuffer[5] | boardBuffer[6] << 8 | boardBuffer[7] << 16);

                // If the board asks for a different offset, the host's pointer and the file
                // stream both follow it.
                if (boardFilePointer == filePointer + 60)
                {
                    // In the normal case the board accepted the whole 60-byte page (after offset
                    // 120 it asks for 180), and the stream is already there.
                    filePointer += 60;
                }
                else
                {
                    // Otherwise the stream is moved so the next Read returns data from the
                    // requested offset, whether that repeats a page or skips ahead.
                    filePointer = boardFilePointer;
                    fs.Position = filePointer;
                }

                // The value is the number of whole packets covered so far, on the same scale as
                // the maximum set earlier; for example, offset 180 gives 3.
                percentComplete = (int)filePointer / 60;
                FPGATransferProgress?.Invoke(this, new ProgressEventArgs
                {
                    Action = ProgressEventArgs.ActionType.SetValue,
                    Value = percentComplete
                });
            }
            Log.LogEntryFinish(true, "");
            return true;
        }

        /// <summary>
        /// Reads info about a bitstream file, in one of the memblaster image blocks
        /// </summary>
        /// <param name="imgNum">The image number to query</param>
        /// <param name="header">A struct containing the info from the FPGA file header</param>
        /// <returns>True if successful</returns>
        public bool ReadFPGAFileHeader(int imgNum, out FpgaFileHeader header)
        {
            // The header starts with default fields, and failures throw rather than return false,
            // so a true result always comes with the fields filled from the reply.
            header = new FpgaFileHeader();
            byte[] buffer = new byte[65];
            byte[] boardBuffer;

            buffer[0] = 0x00;
            buffer[1] = (byte)USBInformation.USBCommand.MEMBLASTER_GET_FLASH_INFO_CMD;
            buffer[2] = (byte)imgNum;

            // The header query names the image slot in byte 2.
            if (USBSendAndReceive(buffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                throw new Exception("Error at USBSendAndReceive() in ReadFPGAFileHeader().");
            }
            if (boardBuffer[1] != 0x64)
            {
                Log.LogEntryFinish(false, "");
                throw new Exception("Client returned invalid result in ReadFPGAFileHeader().");
            }
            if (boardBuffer[2] != 0x00)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                throw new Exception("Client returned fail status (0x" + boardBuffer[2].ToString("X2") + ") in ReadFPGAFileHeader().");
            }

            // Size and CRC are each assembled little-endian from four bytes, at the offsets
            // WriteFPGABitstream uses for them.
            header.fileSize = (uint)(boardBuffer[5] | boardBuffer[6] << 8 | boardBuffer[7] << 16 | boardBuffer[8] << 24);
            header.crc32 = (uint)(boardBuffer[9] | boardBuffer[10] << 8 | boardBuffer[11] << 16 | boardBuffer[12] << 24);
            // DateTime.FromBinary on a plain tick count, with the top two kind bits clear, gives a
            // DateTime of unspecified kind.
            header.fileTime = DateTime.FromBinary(BitConverter.ToInt64(boardBuffer, 13));
            // The version is little-endian, so byte 21 = 0x00 and byte 22 = 0x01 give 0x0100.
            header.fileVersion = (ushort)(boardBuffer[21] | boardBuffer[22] << 8);
            // The name field runs 32 bytes, from offset 33 to the end of the report; NUL padding
            // is removed before trimming.
            header.fileName = Encoding.Default.GetString(boardBuffer, 33, 32).Replace("\0", string.Empty).Trim();
            return true;
        }

        /// <summary>
        /// Reads the bitsteam file from the memblaster flash image location
        /// </summary>
        /// <param name="fs">The file stream to write the file to</param>
        /// <param name="header">The FPGA file headaer</param>
        /// <returns>True if successful</returns>
        public bool ReadFPGAFile(FileStream fs, FpgaFileHeader header)
        {
            byte[] buffer = new byte[65];
            byte[] boardBuffer;

            uint filePointer = 0;
            uint boardFilePointer = 0;

            // A stream that cannot be written returns false before any request; nothing here seeks
            // fs, so data lands at its current position.
            if (!fs.CanWrite)
                return false;

            buffer[0] = 0x00;
            buffer[1] = (byte)USBInformation.USBCommand.MEMBLASTER_READ_FLASH_PAGE_CMD;

            int percentComplete = 0;
            // Packet count is rounded up from header.fileSize: 130 bytes gives 2 + 1 = 3 requests,
            // at offsets 0, 60 and 120.
            int totalCommands = (int)(header.fileSize / 60);
            if (header.fileSize % 60 != 0)
                ++totalCommands;

            FPGATransferProgress?.Invoke(this, new ProgressEventArgs
            {
                Action = ProgressEventArgs.ActionType.SetMinimum,
                Value = 0
            });
            FPGATransferProgress?.Invoke(this, new ProgressEventArgs
            {
                Action = ProgressEventArgs.ActionType.SetMaximum,
                Value = totalCommands
            });
            FPGATransferProgress?.Invoke(this, new ProgressEventArgs
            {
                Action = ProgressEventArgs.ActionType.SetValue,
                Value = percentComplete
            });

            // Requests go out in strict offset order until fileSize is covered, so header.fileSize
            // must match the stored image, such as one read with ReadFPGAFileHeader.
            while (filePointer < header.fileSize)
            {
                FPGATransferProgress?.Invoke(this, new ProgressEventArgs
                {
                    Action = ProgressEventArgs.ActionType.SetValue,
                    Value = percentComplete
                });

                // The offset goes in bytes 2–4, low byte first; byte 1 keeps the read-page command
                // set before the loop.
                buffer[2] = (byte)(filePointer & 0xFF);
                buffer[3] = (byte)((filePointer >> 8) & 0xFF);
                buffer[4] = (byte)((filePointer >> 16) & 0xFF);

                if (USBSendAndReceive(buffer, out boardBuffer) != 0)
                {
                    Log.LogEntryFinish(false, "USBSendAndReceive");
                    throw new Exception("Error at USBSendAndReceive() in ReadFPGAFileHeader().");
                }
                if (boardBuffer[1] != 0x65)
                {
                    Log.LogEntryFinish(false, "");
                    throw new Exception("Client returned invalid result in ReadFPGAFileHeader().");
                }

                // The reply echoes the offset in bytes 2–4; a different value throws, so pages
                // cannot land out of order in fs.
                boardFilePointer = (uint)(boardBuffer[2] | boardBuffer[3] << 8 | boardBuffer[4] << 16);

                if (boardFilePointer != filePointer)
                {
                    Log.LogEntryFinish(false, "Board returned fail status");
                    throw new Exception("Client returned wrong file position (0x" + boardFilePointer.ToString("X8") + ") in ReadFPGAFileHeader().");
                }  

                // From the last page, only the bytes still owed are written: in the 130-byte
                // example the third reply contributes 130 - 120 = 10 bytes from offset 5.
                if (header.fileSize - filePointer > 60)
                {
                    fs.Write(boardBuffer, 5, 60);
                }
                else
                {
                    fs.Write(boardBuffer, 5, (int)(header.fileSize - filePointer));
                }
                // The pointer advances by a full page each time, so after the last page it passes
                // fileSize and ends the loop.
                filePointer += 60;
                ++percentComplete;
            }

            return true;
        }

        /// <summary>
        /// Programs the FPGA using one of the memblaster images
        /// </summary>
        /// <param name="imageNum">The image number to use</param>
        /// <returns>True if successful</returns>
        public bool FPGAProgram(int imageNum)
        {
            Log.LogEntryStart("FPGAProgram", "");

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }

            // Image slots 0–3 only, as in WriteFPGABitstream and EraseFPGAImage.
            if (imageNum < 0 || imageNum > 3)
            {
                Log.LogEntryFinish(false, "Invalid image number: " + imageNum.ToString());
                return false;
            }

            byte[] hostBuffer = new byte[65];
            byte[] boardBuffer;

            hostBuffer[0] = (byte)0x00;
            hostBuffer[1] = (byte)USBInformation.USBCommand.MEMBLASTER_PROGRAM_FPGA_CMD;
            hostBuffer[2] = (byte)imageNum;

            // This call passes 5000 as an extra argument to USBSendAndReceive, while the other
            // calls in this class pass only the request and reply buffers.
            if (USBSendAndReceive(hostBuffer, out boardBuffer, 5000) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            // Here success is status byte 2 equal to 1, unlike the flash image commands, which
            // report success as 0.
            if (boardBuffer[2] != 1)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }
            Log.LogEntryFinish(true, "FPGA successfully programmed with image " + imageNum.ToString());
            return true;
        }

        /// <summary>
        /// Erases one of the memblaster flash image locations
        /// </summary>
        /// <param name="imgNum">The image number to erase</param>
        /// <returns>True if successful</returns>
        public bool EraseFPGAImage(int imgNum)
        {
            // An out-of-range slot returns false without logging or sending anything.
            if (imgNum < 0 || imgNum > 3)
                return false;

            byte[] hostBuffer = new byte[65];
            byte[] boardBuffer;

            hostBuffer[0] = 0x00;
            hostBuffer[1] = (byte)USBInformation.USBCommand.MEMBLASTER_ERASE_FLASH_CMD;
            hostBuffer[2] = (byte)imgNum;

            if (USBSendAndReceive(hostBuffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            // Reply byte 1 must equal 0x62 before the status is read.
            if (boardBuffer[1] != 0x62)
            {
                Log.LogEntryFinish(false, "");
                return false;
            }
            // The flash image commands report success as 0, as in WriteFPGABitstream.
            if (boardBuffer[2] != 0x00)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }
            Log.LogEntryFinish(true, "");
            return true;
        }

        /// <summary>
        /// Writes a single byte to the FPGA register at the specified address
        /// </summary>
        /// <param name="regAddress">The address of the register</param>
        /// <param name="data">The byte to write to the register</param>
        /// <returns>True if successful</returns>
        public bool FPGAWriteRegister(ushort regAddress, byte data)
        {
            string message = "Address = 0x" + regAddress.ToString("X4") + ", Data = 0x" + data.ToString("X2");
            Log.LogEntryStart("FPGAWriteRegister", message);

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }

            byte[] hostBuffer = new byte[65];
            byte[] boardBuffer;

            // Byte 2 stays zero for the single-register command; the multi-register form puts its
            // length there.
            hostBuffer[0] = (byte)0x00;
            hostBuffer[1] = (byte)USBInformation.USBCommand.MEMBLASTER_FPGA_REG;
            // The address goes low byte first: 0x1234 is sent as 0x34 at byte 3 and 0x12 at byte
            // 4, with the data byte at 5.
            hostBuffer[3] = (byte)(regAddress & 0xFF);
            hostBuffer[4] = (byte)((regAddress >> 8) & 0xFF);
            hostBuffer[5] = (byte)data;

            if (USBSendAndReceive(hostBuffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            // Register commands report success as status 1 in byte 2.
            if (boardBuffer[2] != 1)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }
            Log.LogEntryFinish(true, "");
            return true;
        }

        /// <summary>
        /// Writes a sequential block of bytes to the FPGA starting at the specified address
        /// </summary>
        /// <param name="regAddress">The starting address of the register block</param>
        /// <param name="data">The array of bytes to write to the FPGA</param>
        /// <param name="length">The number of byte to write to the FPGA</param>
        /// <returns>True if successful</returns>
        public bool FPGAWriteRegisters(ushort regAddress, byte[] data, byte length)
        {
            // data[0] is formatted before any check, so data needs at least one element even when
            // length is 0, and at least length elements in all cases.
            string message = "Address = 0x" + regAddress.ToString("X4") + ", Length = " + length.ToString() + ", Data[] = 0x" + data[0].ToString("X2");
            for (int i = 1; i < length; ++i)
            {
                message += ", 0x" + data[i].ToString("X2");
            }
            Log.LogEntryStart("FPGAWriteRegisters", message);

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }

            // At most 60 bytes, which fill bytes 5–64 of the report; there is no multi-part form.
            if (length > 60)
            {
                Log.LogEntryFinish(false, "Attempting to write too many bytes");
                return false;
            }

            byte[] hostBuffer = new byte[65];
            byte[] boardBuffer;

            hostBuffer[0] = (byte)0x00;
            hostBuffer[1] = (byte)USBInformation.USBCommand.MEMBLASTER_FPGA_MULTI_REG;
            hostBuffer[2] = (byte)length;
            hostBuffer[3] = (byte)(regAddress & 0xFF);
            hostBuffer[4] = (byte)((regAddress >> 8) & 0xFF);

            for (int i = 0; i < length; ++i)
            {
                hostBuffer[5 + i] = (byte)data[i];
            }

            if (USBSendAndReceive(hostBuffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            if (boardBuffer[2] != 1)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }
            Log.LogEntryFinish(true, "");
            return true;
        }

        /// <summary>
        /// Reads a single byte from the FPGA register at the specified address
        /// </summary>
        /// <param name="regAddress">The register address</param>
        /// <param name="data">A byte containing the data read from the FPGA</param>
        /// <returns>True if successful</returns>
        public bool FPGAReadRegister(ushort regAddress, out byte data)
        {
            data = 0;

            string message = "Address = 0x" + regAddress.ToString("X4");
            Log.LogEntryStart("FPGAReadRegister", message);

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }

            byte[] hostBuffer = new byte[65];
            byte[] boardBuffer;

            hostBuffer[0] = (byte)0x00;
            hostBuffer[1] = (byte)USBInformation.USBCommand.MEMBLASTER_FPGA_READ_REG;
            hostBuffer[3] = (byte)(regAddress & 0xFF);
            hostBuffer[4] = (byte)((regAddress >> 8) & 0xFF);

            if (USBSendAndReceive(hostBuffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            if (boardBuffer[2] != 1)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }
            // The register value comes back at reply byte 5, the same position write data uses in
            // requests.
            data = boardBuffer[5];
            Log.LogEntryFinish(true, "0x" + data.ToString("X2"));
            return true;
        }

        /// <summary>
        /// Reads a block of sequential bytes from the FPGA registers starting at the specified address
        /// </summary>
        /// <param name="regAddress">The starting register address</param>
        /// <param name="data">An array of bytes containing the data read from the FPGA</param>
        /// <param name="length">The number of bytes to read</param>
        /// <returns>True if successful</returns>
        public bool FPGAReadRegisters(ushort regAddress, out byte[] data, byte length)
        {
            // data is sized from length before the checks, so on any failure it holds length
            // zeros.
            data = new byte[length];

            string message = "Address = 0x" + regAddress.ToString("X4") + ", Length = " + length.ToString();
            Log.LogEntryStart("FPGAReadRegisters", message);

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }

            // A read over 60 bytes is refused, since the reply has room for 60 data bytes from
            // offset 5.
            if (length > 60)
            {
                Log.LogEntryFinish(false, "Attempting to read too many bytes");
                return false;
            }

            byte[] hostBuffer = new byte[65];
            byte[] boardBuffer;

            hostBuffer[0] = (byte)0x00;
            hostBuffer[1] = (byte)USBInformation.USBCommand.MEMBLASTER_FPGA_MULTI_READ_REG;
            hostBuffer[2] = (byte)length;
            hostBuffer[3] = (byte)(regAddress & 0xFF);
            hostBuffer[4] = (byte)((regAddress >> 8) & 0xFF);

            if (USBSendAndReceive(hostBuffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            if (boardBuffer[2] != 1)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }
            // data[0] is copied outside the loop to start the comma-separated log text, so length
            // must be at least 1.
            message = "0x" + boardBuffer[5].ToString("X2");
            data[0] = boardBuffer[5];
            for (int i = 1; i < length; ++i)
            {
                data[i] = boardBuffer[5 + i];
                message += ", 0x" + data[i].ToString("X2");
            }
            Log.LogEntryFinish(true, message);
            return true;
        }
        #endregion

        #region C2C
        /// <summary>
        /// Writes a packet over the C2C interface
        /// </summary>
        /// <param name="target">Target for packet - 0x01 = Memblaster</param>
        /// <param name="command">The command number</param>
        /// <param name="payload">(up to 60 bytes) of data to send to target</param>
        /// <returns>True if successful</returns>
        public bool C2CWritePacket(byte target, byte command, byte[] payload)
        {
            // payload.Length sets the length byte, so the whole array is sent; up to 60 bytes fit
            // after the four header bytes.
            int length = payload.Length;

            string message = "target = 0x" + target.ToString("X2") + ", command = 0x" + command.ToString("X2") + ", payload length = " + length.ToString() + (length > 0 ? ", payload[] = " : "");
            for (int i = 0; i < length; ++i)
            {
                message += "0x" + payload[i].ToString("X2");
                if (length - i > 1)
                    message += ", ";
            }
            Log.LogEntryStart("C2CWritePacket", message);

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (length > 60)
            {
                Log.LogEntryFinish(false, "writeCount must be <= 60!");
                return false;
            }

            byte[] hostBuffer = new byte[65];
            byte[] boardBuffer;

            // Request layout: byte 2 target, byte 3 command, byte 4 payload length, and payload
            // from byte 5.
            hostBuffer[0] = (byte)0x00;
            hostBuffer[1] = (byte)USBInformation.USBCommand.CUSTOM_DATA;
            hostBuffer[2] = (byte)target;
            hostBuffer[3] = (byte)command;
            hostBuffer[4] = (byte)length;

            for (int i = 0; i < length; ++i)
            {
                hostBuffer[i + 5] = payload[i];
            }

            if (USBSendAndReceive(hostBuffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // Any nonzero status at byte 2 is success.
            if (boardBuffer[2] == 0)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }
            Log.LogEntryFinish(true, "");
            return true;
        }
        #endregion

        #region Supply Voltage Control

        /// <summary>
        /// Configures the A3p0 local power supplies (VDD1-5)
        /// </summary>
        /// <param name="supplyNum">The number of the supply (0-5)</param>
        /// <param name="voltage">The supply voltage</param>
        /// <param name="enable">True to enable the supply</param>
        /// <returns>True if communications successful</returns>
        public bool SetSupplySettings(byte supplyNum, double voltage, bool enable)
        {
            string message = string.Format("supplyNum = {0}, voltage = {1}V, enable = {2}", supplyNum, voltage, enable);
            Log.LogEntryStart("SetSupply(byte, double, bool)", message);

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }
            // Supplies 0–5 are accepted; supplyNum is a byte, so only the upper bound needs
            // checking.
            if (supplyNum > 5)
            {
                Log.LogEntryFinish(false, "supplyNum must be in the range 0-5");
                return false;
            }

            byte[] buffer = new byte[65];

            buffer[0] = (byte)0x00;
            buffer[1] = (byte)USBInformation.USBCommand.SUPPLY_COMMAND;
            buffer[2] = (byte)supplyNum;                                                      // Supply number
            buffer[3] = enable ? (byte)0x01 : (byte)0x00;                                     // Enable
            // Both flag bits are set in the mask, so the enable flag in byte 3 and the DAC code in
            // bytes 5–8 are applied by one command.
            buffer[4] = (byte)(USBInformation.ConfigMask.SUPPLY_DAC_CODE | USBInformation.ConfigMask.SUPPLY_ENABLE);    // Config mask
            // To get the DAC code, subtract the 2.5 V offset, divide by the 6.8 V span and scale
            // to 2^24. For example, 3.3 V gives 0.8 / 6.8 × 16777216 = 1973790.1, truncated to
            // 1973790, sent as four bytes in BitConverter order. Voltages under 2.5 V give
            // negative codes.
            Array.Copy(BitConverter.GetBytes((int)((voltage - 2.5) / 6.8 * Math.Pow(2, 24))), 0, buffer, 5, 4); // DAC value - 2.5V offset

            byte[] response;
            if (USBSendAndReceive(buffer, out response) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // Supply commands report failure as 0 in byte 2; any other value passes.
            if (response[2] == 0)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            Log.LogEntryFinish(true, "");
            return true;
        }

        /// <summary>
        /// Enables or disables the A3p0 local power supplies (VDD1-5)
        /// </summary>
        /// <param name="supplyNum">The number of the supply (0-5)</param>        
        /// <param name="enable">True to enable the supply</param>
        /// <returns>True if communications successful</returns>
        public bool SetSupplyEnable(byte supplyNum, bool enable)
        {
            string message = "supplyNum = " + supplyNum.ToString() + ", enable = " + (enable ? "true" : "false");
            Log.LogEntryStart("SetSupplyEnable(byte, bool)", message);

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }
            if (supplyNum > 5)
            {
                Log.LogEntryFinish(false, "supplyNum must be in the range 0-5");
                return false;
            }

            byte[] buffer = new byte[65];

            buffer[0] = (byte)0x00;
            buffer[1] = (byte)USBInformation.USBCommand.SUPPLY_COMMAND;
            buffer[2] = (byte)supplyNum;                                                      // Supply number
            buffer[3] = (byte)(enable ? 0x01 : 0x00);                                         // Enable
            // Only the enable bit is set in the mask, and bytes 5–8 stay zero, so this command
            // carries no voltage.
            buffer[4] = (byte)USBInformation.ConfigMask.SUPPLY_ENABLE;                        // Config mask

            byte[] response;
            if (USBSendAndReceive(buffer, out response) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (response[2] == 0)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            Log.LogEntryFinish(true, "");
            return true;
        }


        /// <summary>
        /// Sets the voltage of one of the A3p0 power supplies (VDD1-5)
        /// </summary>
        /// <param name="supplyNum">The number of the supply (0-5)</param>
        /// <param name="voltage">The supply voltage</param>
        /// <returns>True if communications successful</returns>
        public bool SetSupplyVoltage(byte supplyNum, double voltage)
        {
            string message = string.Format("supplyNum = {0} + voltage = {1}V", supplyNum, voltage);
            Log.LogEntryStart("SetSupplyVoltage(byte, double)", message);

            // The same mapping as in SetSupplySettings. A failure of SetSupplyDacCode is passed
            // on.
            int code = (int)((voltage - 2.5) / 6.8 * Math.Pow(2, 24));
            // Example: 5.0 V gives 2.5 / 6.8 × 16777216 = 6168094.1, truncated to 6168094, which
            // SetSupplyDacCode sends with only the DAC-code bit in the mask.
            if (!SetSupplyDacCode(supplyNum, code))
            {
                Log.LogEntryFinish(false, "SetSupplyDacCode");
                return false;
            }

            message = string.Format("voltage = {0}V", voltage);
            Log.LogEntryFinish(true, message);
            return true;
        }

        /// <summary>
        /// Sets the raw code on one of the A3p0 power supply DACs (VDD1-5)
        /// </summary>
        /// <param name="supplyNum">The number of the supply (0-5)</param>
        /// <param name="code">The 24 bit A3p0 supply DAC code</param>
        /// <returns>True if communications successful</returns>
        public bool SetSupplyDacCode(byte supplyNum, int code)
        {
            string message = string.Format("supplyNum = {0} + code = {1}", supplyNum, code);
            Log.LogEntryStart("SetSupply(byte, int)", message);

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }
            if (supplyNum > 5)
            {
                Log.LogEntryFinish(false, "supplyNum must be in the range 0-5");
                return false;
            }

            byte[] buffer = new byte[65];

            buffer[0] = (byte)0x00;
            buffer[1] = (byte)USBInformation.USBCommand.SUPPLY_COMMAND;
            buffer[2] = (byte)supplyNum;                                                      // Supply number
            // With only the DAC-code bit in the mask, byte 3 is left 0. The code is sent as given,
            // with no range check.
            buffer[3] = (byte)0x00;                                                           // Enable - don't care
            buffer[4] = (byte)USBInformation.ConfigMask.SUPPLY_DAC_CODE;                      // Config mask    
            Array.Copy(BitConverter.GetBytes(code), 0, buffer, 5, 4);                        // DAC code (packed into 4 bytes)

            byte[] response;
            if (USBSendAndReceive(buffer, out response) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (response[2] == 0)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            Log.LogEntryFinish(true, "");
            return true;
        }

        /// <summary>
        /// Gets the setting of one of the A3p0 power supplies (VDD1-5)
        /// </summary>
        /// <param name="supplyNum">The number of the supply (0-5)</param>
        /// <param name="voltage">The supply voltage</param>
        /// <param name="enable">True if the supply is enabled</param>
        /// <returns>True if communications successful</returns>
        public bool GetSupplySettings(byte supplyNum, out double voltage, out bool enable)
        {
            voltage = 0;
            enable = false;

            string message = "supplyNum = " + supplyNum.ToString();
            Log.LogEntryStart("GetSupply(byte, int, bool)", message);

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }
            if (supplyNum > 5)
            {
                Log.LogEntryFinish(false, "supplyNum must be in the range 0-5");
                return false;
            }

            byte[] hostBuffer = new byte[65];
            byte[] boardBuffer;

            hostBuffer[0] = (byte)0x00;
            hostBuffer[1] = (byte)USBInformation.USBCommand.SUPPLY_COMMAND;
            hostBuffer[2] = (byte)supplyNum;                                                      // Supply number
            hostBuffer[3] = (byte)0x00;                                                           // Not used
            // This is the same supply command with the read-back mask; the reply keeps the set
            // layout, with enable in byte 3 and the code in bytes 5–8.
            hostBuffer[4] = (byte)USBInformation.ConfigMask.GET_SUPPLY_SETTINGS;                 // Config mask

            if (USBSendAndReceive(hostBuffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (boardBuffer[2] == 0)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            // Only exactly 1 counts as enabled.
            enable = boardBuffer[3] == 0x01 ? true : false;
            int code = BitConverter.ToInt32(boardBuffer, 5);
            // This is the inverse of the set mapping: 1973790 / 16777216 × 6.8 + 2.5 ≈ 3.2999996
            // V. Because the code was truncated when set, a round trip can read back slightly
            // below the requested voltage.
            voltage = ((code / Math.Pow(2, 24) ) * 6.8) + 2.5;

            message = string.Format("voltage = 0x {0}, enable = {1}", voltage, enable);
            Log.LogEntryFinish(true, message);
            return true;
        }

        /// <summary>
        /// Obtain the supply voltage and current
        /// </summary>
        /// <param name="supplyNum">The number of the supply (0-5)</param>
        /// <param name="voltage">The voltage in volts</param>
        /// <param name="current">The current in amps</param>
        /// <param name="count">The number of ADC readings this represents</param>
        /// <returns>True if communications successful</returns>
        public bool GetSupplyMeasurement(byte supplyNum, out double voltage, out double current, out ushort count)
        {
            // The outputs stay zero whenever false is returned.
            voltage = 0;
            current = 0;
            count = 0;

            string message = "supplyNum = " + supplyNum.ToString();
            Log.LogEntryStart("MeasureSupply(byte, double, double, ushort)", message);

            // A failure of GetSupplyAdcCodes is passed on.
            if (!GetSupplyAdcCodes(supplyNum, out int vCode, out int iCode, out count))
            {
                Log.LogEntryFinish(false, "GetSupplyAdcCodes");
                return false;
            }

            // Codes are scaled against 2^31: a voltage code of 2^30 gives 0.5 × 5 = 2.5 V, and a
            // current code of 2^30 gives 0.5 × 0.5 = 0.25 A.
            voltage = vCode / 2147483648.0 * 5;                // Assuming 5V full scale
            current = iCode / 2147483648.0 * 0.5;              // Assuming 500mA full scale
            message = string.Format("voltage = {0}V, current = {1}A, count = {2}", voltage, current, count);
            Log.LogEntryFinish(true, message);
            return true;
        }

        /// <summary>
        /// Obtain the supply voltage and current ADC codes
        /// </summary>
        /// <param name="supplyNum">The number of the supply (0-5)</param>
        /// <param name="voltageCode">The voltage ADC code</param>
        /// <param name="currentCode">The current ADC code</param>
        /// <param name="count">The number of ADC readings this represents</param>
        /// <returns>True if communications successful</returns>
        public bool GetSupplyAdcCodes(byte supplyNum, out int voltageCode, out int currentCode, out ushort count)
        {
            voltageCode = 0;
            currentCode = 0;
            count = 0;

            string message = "supplyNum = " + supplyNum.ToString();
            Log.LogEntryStart("GetSupplyAdcCodes(byte, int, int, ushort)", message);

            if (this == null)
            {
                Log.LogEntryFinish(false, "No board connected");
                return false;
            }
            if (supplyNum > 5)
            {
                Log.LogEntryFinish(false, "supplyNum must be in the range 0-5");
                return false;
            }

            byte[] hostBuffer = new byte[65];
            byte[] boardBuffer;

            hostBuffer[0] = (byte)0x00;
            hostBuffer[1] = (byte)USBInformation.USBCommand.GET_SUPPLY_MEASUREMENT;
            // Only the supply number follows the command code.
            hostBuffer[2] = (byte)supplyNum;                                                      // Supply number

            if (USBSendAndReceive(hostBuffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (boardBuffer[2] == 0)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            // Reply layout: byte 2 status; bytes 3–4 the reading count, low byte first (0x10, 0x00
            // gives 16); bytes 5–8 the current code; bytes 9–12 the voltage code. Current comes
            // before voltage.
            count = (ushort)(boardBuffer[3] | boardBuffer[4] << 8);
            voltageCode = BitConverter.ToInt32(boardBuffer, 9);
            currentCode = BitConverter.ToInt32(boardBuffer, 5);
            message = "voltage = " + voltageCode.ToString() + ", current = " + currentCode.ToString() + ", count = " + count.ToString();
            Log.LogEntryFinish(true, message);
            return true;
        }
        #endregion

        #region Private

        /// <summary>
        /// Sends the site-info command once, from the constructor, and fills DeviceName, FWVersion,
        /// SerialNumber and BootloaderVersion from fixed reply offsets; any failure throws, which
        /// fails construction.
        /// </summary>
        private void GetSiteInfo()
        {
            byte[] buffer = new byte[65];

            buffer[0] = (byte)0x00;
            buffer[1] = (byte)USBInformation.USBCommand.SITE_INFO;

            byte[] response;

            if (USBSendAndReceive(buffer, out response) != 0)
            {
                throw new Exception("Site access error.");
            }

            // The name comes from reply bytes 9–24, decoded as UTF-8; Trim removes surrounding
            // whitespace only.
            DeviceName = Encoding.UTF8.GetString(response, 9, 16).Trim();
            // Accepted only when the name contains "A3p0 Single Site" and the PID is 76; otherwise
            // the same exception as a transport failure is thrown.
            if (DeviceName.Contains("A3p0 Single Site") && DeviceID.PID == 76)
            {
                // Unlike the other multi-byte fields, the version is high byte first: byte 4 =
                // 0x01 and byte 5 = 0x23 give 0x0123.
                FWVersion = (short)((response[4] << 8) | response[5]);                // Get absolute firmware version
                // The serial number comes from bytes 33–48 and the bootloader version from bytes
                // 49–64, 16 bytes each.
                SerialNumber = Encoding.UTF8.GetString(response, 33, 16).Trim();
                BootloaderVersion = Encoding.UTF8.GetString(response, 49, 16).Trim();
                return;
            }
            else
            {
                throw new Exception("Site access error.");
            }
        }

        /// <summary>
        /// Sends a write of more than 60 bytes as a numbered series of reports; DutWriteAndRead has
        /// already started the log entry, so this method finishes it.
        /// </summary>
        private bool DutI2CWriteLong(byte slaveAddress, byte[] writeBuffer, byte writeCount)
        {
            byte[] buffer = new byte[65];
            byte[] boardBuffer;

            // The part count is writeCount divided by 59, rounded up: 130 bytes gives 129 / 59 + 1
            // = 3 parts, of 59, 59 and 12 bytes. A byte-sized count allows at most 5 parts.
            byte bufferSeqMax = (byte)((writeCount - 1) / 59 + 1);

            for (byte bufferSeq = 1; bufferSeq <= bufferSeqMax; ++bufferSeq)
            {
                buffer[0] = (byte)0x00;
                buffer[1] = (byte)USBInformation.USBCommand.I2C_DUT_REQUEST_COMMAND_LONG;
                buffer[2] = (byte)slaveAddress;
                buffer[3] = (byte)writeCount;
                buffer[4] = (byte)bufferSeq;
                // Each report carries the total length at byte 3, the 1-based part number at 4 and
                // the part count at 5, leaving bytes 6–64, exactly 59 bytes, for data.
                buffer[5] = (byte)bufferSeqMax;

                byte bytesInBuffer;
                // Only the last part can be short: 130 - 2 × 59 = 12 bytes in the example.
                if (bufferSeq == bufferSeqMax)
                {
                    bytesInBuffer = (byte)(writeCount - (bufferSeq - 1) * 59);
                }
                else
                {
                    bytesInBuffer = 59;
                }

                // Part n takes writeBuffer from index (n - 1) × 59, so the parts cover the array
                // in order with no overlap.
                for (int i = 0; i < bytesInBuffer; ++i)
                    buffer[i + 6] = writeBuffer[(bufferSeq - 1) * 59 + i];

                if (USBSendAndReceive(buffer, out boardBuffer) != 0)
                    return false;

                // A zero status in byte 3 stops the series at that part; earlier parts have
                // already been sent.
                if (boardBuffer[3] == 0)
                {
                    Log.LogEntryFinish(false, "Board returned fail status");
                    return false;
                }
            }

            Log.LogEntryFinish(true, "");
            return true;
        }

        /// <summary>
        /// Reads more than 60 bytes. A first request (part 0) carries the write data and returns
        /// the first 60 bytes; requests for parts 1, 2 and so on each return the next 60.
        /// </summary>
        private bool DutI2CReadLong(byte slaveAddress, byte[] writeBuffer, out byte[] readBuffer, byte writeCount, byte readCount)
        {
            readBuffer = new byte[readCount];

            if (writeCount > 59)   // Hwd i2c engine only repared to repeatedt start for 59 byte or less
                return false;      // transactions. Need StartOnly for 60 byte transactions

            System.Text.StringBuilder message = new System.Text.StringBuilder("readCount = " + readCount.ToString() + ", readBuffer[] = ");

            byte[] buffer = new byte[65];
            byte[] boardBuffer;

            // Part count for the read, rounded up: 150 bytes gives 149 / 60 + 1 = 3, covering 60 +
            // 60 + 30 bytes.
            byte bufferSeqMax = (byte)((readCount - 1) / 60 + 1);

            // Send request and recieve first response
            buffer[0] = (byte)0x00;
            // This path writes the command code as the literal 38, with the part number in byte 5
            // and write data from byte 6.
            buffer[1] = (byte)38;
            buffer[2] = (byte)slaveAddress;
            buffer[3] = (byte)writeCount;
            buffer[4] = (byte)readCount;
            buffer[5] = (byte)0x00;

            for (int i = 0; i < writeCount; ++i)
                buffer[i + 6] = (byte)writeBuffer[i];

            if (USBSendAndReceive(buffer, out boardBuffer) != 0)
                return false;

            if (boardBuffer[3] == 0)
            {
                Log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            // readCount is over 60 on this path, so the first reply fills all of readBuffer[0..59]
            // from reply bytes 5–64.
            for (int i = 0; i < 60; ++i)
            {
                readBuffer[i] = boardBuffer[i + 5];
                message.Append("0x" + boardBuffer[i + 5].ToString("X2") + ", ");
            }


            // Send request for n + 1 bytes and recieve n + 1 response
            for (byte bufferSeq = 1; bufferSeq < bufferSeqMax; ++bufferSeq)
            {
                // Later requests repeat the header with the next part number; bytes 6 onward still
                // hold the write data from the first request, because the buffer is reused.
                buffer[0] = (byte)0x00;
                buffer[1] = (byte)38;
                buffer[2] = (byte)slaveAddress;
                buffer[3] = (byte)writeCount;
                buffer[4] = (byte)readCount;
                buffer[5] = (byte)bufferSeq;

                if (USBSendAndReceive(buffer, out boardBuffer) != 0)
                    return false;

                for (int i = 0; i < 60; ++i)
                {
                    // Copying stops once the index reaches readCount: in the 150-byte example,
                    // part 2 supplies indices 120–149 and returns at i = 30.
                    if (i + 60 * bufferSeq >= readCount)
                    {
                        Log.LogEntryFinish(true, message.ToString());
                        return true;
                    }
                    readBuffer[i + 60 * bufferSeq] = boardBuffer[i + 5];
                    message.Append("0x" + boardBuffer[i + 5].ToString("X2") + ", ");
                }
            }

            // Reached when readCount is an exact multiple of 60, such as 120, where the last part
            // is copied in full.
            Log.LogEntryFinish(true, message.ToString());
            return true;
        }

        /// <summary>
        /// Same part scheme as DutI2CWriteLong, for the local bus.
        /// </summary>
        private bool LocI2CWriteLong(byte slaveAddress, byte[] writeBuffer, byte writeCount)
        {
            byte[] buffer = new byte[65];
            byte[] boardBuffer;

            byte bufferSeqMax = (byte)((writeCount - 1) / 59 + 1);

            for (byte bufferSeq = 1; bufferSeq <= bufferSeqMax; ++bufferSeq)
            {
                buffer[0] = (byte)0x00;
                buffer[1] = (byte)USBInformation.USBCommand.I2C_LOC_REQUEST_COMMAND_LONG;
                buffer[2] = (byte)slaveAddress;
                buffer[3] = (byte)writeCount;
                buffer[4] = (byte)bufferSeq;
                buffer[5] = (byte)bufferSeqMax;

                byte bytesInBuffer;
                if (bufferSeq == bufferSeqMax)
                {
                    bytesInBuffer = (byte)(writeCount - (bufferSeq - 1) * 59);
                }
                else
                {
                    bytesInBuffer = 59;
                }

                for (int i = 0; i < bytesInBuffer; ++i)
                    buffer[i + 6] = writeBuffer[(bufferSeq - 1) * 59 + i];

                if (USBSendAndReceive(buffer, out boardBuffer) != 0)
                {
                    Log.LogEntryFinish(false, "");
                    return false;
                }

                // Each reply must echo the long-write command code in byte 1 and carry a nonzero
                // status in byte 3, or the series stops with false.
                if (boardBuffer[1] != (byte)USBInformation.USBCommand.I2C_LOC_REQUEST_COMMAND_LONG)
                {
                    Log.LogEntryFinish(false, "");
                    return false;
                }

                if (boardBuffer[3] == 0)
                {
                    Log.LogEntryFinish(false, "");
                    return false;
                }
            }

            Log.LogEntryFinish(true, "");
            return true;
        }

        /// <summary>
        /// The same part scheme as DutI2CReadLong, but every reply is also checked for the command
        /// echo and the status at byte 3.
        /// </summary>
        private bool LocI2CReadLong(byte slaveAddress, byte[] writeBuffer, out byte[] readBuffer, byte writeCount, byte readCount)
        {
            readBuffer = new byte[readCount];

            if (writeCount > 59)   // Hwd i2c engine only repared to repeatedt start for 59 byte or less
                return false;      // transactions. Need StartOnly for 60 byte transactions

            System.Text.StringBuilder message = new System.Text.StringBuilder("readCount = " + readCount.ToString() + ", readBuffer[] = ");

            byte[] buffer = new byte[65];
            byte[] boardBuffer;

            // With readCount over 60 here, at least two parts are always requested.
            byte bufferSeqMax = (byte)((readCount - 1) / 60 + 1);

            // Send request and recieve first response
            buffer[0] = (byte)0x00;
            // This path uses the literal command code 41 and expects it echoed in byte 1 of every
            // reply.
            buffer[1] = (byte)41;
            buffer[2] = (byte)slaveAddress;
            buffer[3] = (byte)writeCount;
            buffer[4] = (byte)readCount;
            buffer[5] = (byte)0x00;

            for (int i = 0; i < writeCount; ++i)
                buffer[i + 6] = (byte)writeBuffer[i];

            if (USBSendAndReceive(buffer, out boardBuffer) != 0)
            {
                Log.LogEntryFinish(false, "");
                return false;
            }

            if (boardBuffer[1] != 41)
            {
                Log.LogEntryFinish(false, "");
                return false;
            }

            if (boardBuffer[3] == 0)
            {
                Log.LogEntryFinish(false, "");
                return false;
            }

            for (int i = 0; i < 60; ++i)
            {
                readBuffer[i] = boardBuffer[i + 5];
                message.Append("0x" + boardBuffer[i + 5].ToString("X2") + ", ");
            }


            // Send request for n + 1 bytes and recieve n + 1 response
            for (byte bufferSeq = 1; bufferSeq < bufferSeqMax; ++bufferSeq)
            {
                buffer[0] = (byte)0x00;
                buffer[1] = (byte)41;
                buffer[2] = (byte)slaveAddress;
                buffer[3] = (byte)writeCount;
                buffer[4] = (byte)readCount;
                buffer[5] = (byte)bufferSeq;

                if (USBSendAndReceive(buffer, out boardBuffer) != 0)
                {
                    Log.LogEntryFinish(false, "");
                    return false;
                }

                if (boardBuffer[1] != 41)
                {
                    Log.LogEntryFinish(false, "");
                    return false;
                }

                if (boardBuffer[3] == 0)
                {
                    Log.LogEntryFinish(false, "");
                    return false;
                }

                for (int i = 0; i < 60; ++i)
                {
                    if (i + 60 * bufferSeq >= readCount)
                    {
                        Log.LogEntryFinish(true, message.ToString());
                        return true;
                    }
                    readBuffer[i + 60 * bufferSeq] = boardBuffer[i + 5];
                    message.Append("0x" + boardBuffer[i + 5].ToString("X2") + ", ");
                }
            }

            Log.LogEntryFinish(true, message.ToString());
            return true;
        }
        #endregion
        #region Async

        /// <summary>
        /// Runs for each packet the board receives, on whatever thread raises UsbHidDataReady, and
        /// only routes the packet.
        /// </summary>
        private void Board_UsbHidDataReady(object sender, UsbRxEventArgs e)
        {
            byte command = e.data[1];
            // Codes 0x80–0x8F are treated as events and go to the async queue, so they are never
            // matched to a pending request.
            if (command >= 0x80 && command <= 0x8F)
            {
                AsyncEventPacketQueue.Enqueue(e.data);
            }
            else
            {
                // Other packets are handed to the waiter registered under their command code; a
                // packet with no registered waiter is dropped.
                if (RxWaitPool.GetElement(command, out UsbRxWaitData waitData))
                {
                    waitData.RxQueue.Enqueue(e.data);
                }
            }
        }

        /// <summary>
        /// Runs for the life of the process, taking queued event packets one at a time in arrival
        /// order and raising the matching event. A packet matching none of the four event codes is
        /// discarded.
        /// </summary>
        private void AsyncPacketThread()
        {
            while (true)
            {
                byte[] usbData = AsyncEventPacketQueue.Dequeue();
                if ((USBInformation.USBCommand)usbData[1] == USBInformation.USBCommand.CSC_GATE_CLOCK_CHANGE)
                {
                    ClockingChangeEventArgs e = new ClockingChangeEventArgs(usbData);

                    ClockingChanged?.Invoke(this, e);
                }
                else if ((USBInformation.USBCommand)usbData[1] == USBInformation.USBCommand.SUPPLY_CHANGE)
                {
                    SupplyChangeEventArgs e = new SupplyChangeEventArgs(usbData);

                    SupplyChange?.Invoke(this, e);
                }
                else if ((USBInformation.USBCommand)usbData[1] == USBInformation.USBCommand.MEMBLASTER_INTERRUPT)
                {
                    IRQTriggered?.Invoke(this, usbData);
                }
                else if ((USBInformation.USBCommand)usbData[1] == USBInformation.USBCommand.DEBUG_DATA)
                {
                    // Byte 2 holds the text length and the text starts at byte 3; the length is
                    // capped at 62 so the read ends at byte 64, the last byte of a 65-byte packet.
                    int payloadLength = usbData[2];
                    if (payloadLength > 62)
                        payloadLength = 62;
                    string buffer = Encoding.UTF8.GetString(usbData, 3, payloadLength);
                    DebugMessage?.Invoke(this, buffer);
                }
            }
        }

        /// <summary>
        /// Computes the checksum that WriteFPGABitstream puts in its header, over the file's full
        /// contents.
        /// </summary>
        private uint GetCRC32(FileStream fs)
        {
            // The whole file is read into one array, so memory use equals the file size.
            byte[] buffer = new byte[fs.Length];
            fs.Read(buffer, 0, (int)fs.Length);
            // Rewinding is required: the page loop in WriteFPGABitstream reads from the current
            // position and would otherwise find the stream at its end.
            fs.Position = 0;

            // Crc32CAlgorithm from Force.Crc32 computes the CRC-32C (Castagnoli) variant, not the
            // plain CRC-32.
            return Crc32CAlgorithm.Compute(buffer);
        }
        #endregion
    }
}
