/*
 * Manages USB HID communication with AUDINT4-class boards. A background timer rescans for devices
 * and queries each new one for its identity, firmware, supplies, MCU serial and NVM layout, then
 * keeps a board list from which one active board is selected. Each command builds a 65-byte report
 * with the command code in byte 1 and sends it through USBSendAndReceive. USBSendAndReceive waits
 * for a reply with the same code, found through a waiting pool keyed by command and read handle.
 * Unclaimed reports with codes 0x80 to 0x8F are queued and raised as events on a dedicated thread.
 * All transactions, including the timer's discovery queries, share the single rxBuf field, so
 * commands must run one at a time and each result must be decoded before the next exchange.
 */
using System;
using System.Threading;
using System.Runtime.CompilerServices;
using System.IO;
using System.Management;
using System.Diagnostics;

using Force.Crc32;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace AUDINT4Comms
{
    /// <summary>
    /// Owns the board list, the active-board selection and the receive routing. Most public methods
    /// act on _ActiveBoard, open a log entry with LogEntryStart, and return false after logging the
    /// reason when no board is selected, the board is UNSUPPORTED, the exchange fails or the
    /// board's status byte shows failure. The FPGA bitstream and header methods throw instead of
    /// returning false.
    /// </summary>
    public class AI4COM
    {
        /// <summary>
        /// Transport used for device search, opening handles, starting a read thread per handle,
        /// writing reports and raising UsbRxEvent for each received report. It is built from
        /// vidPidList, so the ID list must be filled before construction.
        /// </summary>
        private readonly CommClass comms;
        /// <summary>
        /// Vendor/product ID pairs handed to CommClass. Both entries are added before comms is
        /// created in the constructor.
        /// </summary>
        private readonly List<VidPid> vidPidList;

        /// <summary>
        /// Fires CheckConnection through ConnectionTimer_Tick, first after 1000 ms and then every
        /// 500 ms. Each callback stops the timer while it scans.
        /// </summary>
        private readonly System.Threading.Timer ConnectionTimer;
        /// <summary>
        /// Registry of outstanding synchronous requests. USBSendAndReceive adds an entry keyed by
        /// command byte and read handle before writing. Comms_UsbRxEvent looks up each incoming
        /// report there to find the queue of the caller waiting for it.
        /// </summary>
        private readonly UsbRxWaitingPool RxWaitPool;
        /// <summary>
        /// Holds asynchronous reports that no waiter claimed. Comms_UsbRxEvent fills it on the read
        /// side, and AsyncPacketThread drains it, so event handlers run on their own thread and not
        /// on the USB read thread.
        /// </summary>
        private readonly BlockingQueue<UsbRxEventArgs> AsyncEventPacketQueue;

        /// <summary>
        /// Every device path seen by CheckConnection, including unsupported boards and boards still
        /// starting up. Outside code sees it only through the filtered copy that BoardList returns.
        /// </summary>
        private readonly List<DeviceInfo> _BoardList;
        /// <summary>
        /// Board addressed by every public command. Connect or ConnectToDevice sets it, and
        /// CheckConnection clears it when its path disappears. It is passed by ref into
        /// USBSendAndReceive and GetInfoFromDevice.
        /// </summary>
        private DeviceInfo _ActiveBoard;

        public Log _log;
        
        /// <summary>
        /// Handler signatures for the events below. IRQService handlers receive the raw report
        /// array, not a parsed object.
        /// </summary>
        public delegate void BoardChangeEventHandler(object sender, BoardChangeEventArgs e);
        public delegate void ClockingChangeEventHandler(object sender, ClockingChangeEventArgs e);
        public delegate void DebugMessageEventHandler(object sender, string msg);
        public delegate void IRQServiceEventHandler(object sender, byte[] usbData);
        public delegate void MCLKChangedEventHandler(object sender, double frequency);
        public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
        public delegate void SupplyChangeEventHandler(object sender, SupplyChangeEventArgs e);

        /// <summary>
        /// Raised from the timer thread by CheckConnection, or from the async packet thread when a
        /// board reports that initialization is complete. Handlers run on those threads, not on the
        /// thread that created this object.
        /// </summary>
        public event EventHandler ConnectedBoardsChanged;
        /// <summary>
        /// Raised synchronously on the caller's thread during NVM reads and writes and FPGA file
        /// transfers. The sequence is SetMaximum and SetValue, plus SetMinimum for FPGA transfers,
        /// then one SetValue per item or chunk.
        /// </summary>
        public event ProgressEventHandler Progress;
        /// <summary>
        /// Comes only from unsolicited 0x81 reports on the async thread. MCLKChanged, by contrast,
        /// is raised directly by SetMclkFrequency.
        /// </summary>
        public event ClockingChangeEventHandler ClockChanged;
        public event BoardChangeEventHandler BoardStateChanged;
        public event SupplyChangeEventHandler SupplyChanged;
        public event IRQServiceEventHandler IRQService;
        public event DebugMessageEventHandler DebugMessage;
        /// <summary>
        /// Raised on the caller's thread by SetMclkFrequency with the frequency the board reports
        /// it achieved, not the one requested.
        /// </summary>
        public event MCLKChangedEventHandler MCLKChanged;

        /// <summary>
        /// Receive buffer shared by every transaction. It is passed by ref to USBSendAndReceive,
        /// and callers then decode the reply from it. Its contents are overwritten by the next
        /// exchange on any thread, including the discovery queries run by the connection timer.
        /// </summary>
        private byte[] rxBuf = new byte[65];


        /// <summary>
        /// Builds a new filtered list on every access. It includes boards that have reported
        /// initialization and any board whose FWVersion is below 35. A newer-firmware board that is
        /// still starting up stays hidden until the 0x80 async event sets Initialized.
        /// ConnectToDevice and Connect index into this filtered list, not into _BoardList.
        /// </summary>
        public List <DeviceInfo> BoardList
        {
            get
            {
                return _BoardList.Where(x => x.Initialized || x.FWVersion < 35).ToList();
            }
        }

        public DeviceInfo ActiveBoard
        {
            get { return _ActiveBoard; }
        }

        public bool HasActiveBoard
        {
            get { return _ActiveBoard != null; }
        }

        /// <summary>
        /// SetDAIMode sends these values raw in byte 3 of command 0x33. GetDAIInfo reads them back
        /// from the low four bits, so only 0 to 15 fit, and bit 7 of the same byte carries the BCLK
        /// inversion flag.
        /// </summary>
        public enum DAI_MODE
        {
            DAI_2CH_32BIT_LJ_MASTER = 0,
            DAI_2CH_32BIT_I2S_MASTER = 1,
            DAI_2CH_16BIT_LJ_MASTER = 2,
            DAI_2CH_16BIT_I2S_MASTER = 3,
            DAI_8CH_32BIT_TDM0_MASTER = 4,
            DAI_8CH_32BIT_TDM1_MASTER = 5,
            DAI_8CH_16BIT_TDM0_MASTER = 6,
            DAI_8CH_16BIT_TDM1_MASTER = 7,
            DAI_2CH_32BIT_LJ_SLAVE = 8,
            DAI_2CH_32BIT_I2S_SLAVE = 9,
            DAI_2CH_16BIT_LJ_SLAVE = 10,
            DAI_2CH_16BIT_I2S_SLAVE = 11,
            DAI_8CH_32BIT_TDM0_SLAVE = 12,
            DAI_8CH_32BIT_TDM1_SLAVE = 13,
            DAI_8CH_16BIT_TDM0_SLAVE = 14,
            DAI_8CH_16BIT_TDM1_SLAVE = 15,
        };

        /// <summary>
        /// SetPlaybackSource sends it as byte 7 of command 0x33, and GetDAIInfo reads it from the
        /// same byte.
        /// </summary>
        public enum DAI_PB_SOURCE
        {
            NONE = 0,
            USB = 1,
            SIGGEN = 2,
            LOOPBACK = 3,
            LB_FILTER = 4
        };

        /// <summary>
        /// SetSgenMode packs these values four bits per channel into a 32-bit word. GetSgenModes
        /// turns any nibble of 6 or more into SINE, because only six values are defined.
        /// </summary>
        public enum SGEN_MODE
        {
            DISABLED = 0,
            SINE = 1,
            SQUARE = 2,
            WHITE = 3,
            PINK = 4,
            CONST = 5
        };

        /// <summary>
        /// Build order matters. The wait pool, async queue and async thread exist before comms
        /// starts raising UsbRxEvent, and the timer is created last, so the first scan after one
        /// second finds every field initialized.
        /// </summary>
        public AI4COM()
        {
            vidPidList = new List<VidPid>();
            vidPidList.Add(new VidPid(0x0B6A, 0x004F));
            vidPidList.Add(new VidPid(0x0B6A, 0x0961));

            RxWaitPool = new UsbRxWaitingPool(10);
            AsyncEventPacketQueue = new BlockingQueue<UsbRxEventArgs>();

            // Runs as a background thread, so it does not keep the process alive. It loops forever
            // on the blocking Dequeue and has no stop signal.
            Thread AsyncPacketThreadInst = new Thread(() => AsyncPacketThread())
            {
                Name = "AUDINT4 Async Packet",
                IsBackground = true
            };
            AsyncPacketThreadInst.Start();

            comms = new CommClass(vidPidList);
            comms.UsbRxEvent += Comms_UsbRxEvent;

            _BoardList = new List<DeviceInfo>();

            _log = new Log();

            // set up the timer to check for USB connections.
            ConnectionTimer = new System.Threading.Timer(new TimerCallback(ConnectionTimer_Tick), null, 1000, 500);
        }

        /// <summary>
        /// Disposes the polling timer when the object is finalized.
        /// </summary>
        ~AI4COM()
        {
            ConnectionTimer.Dispose();
        }

        /// <summary>
        /// Blocks on the queue and dispatches each unsolicited report by its code in byte 1. Codes
        /// 0x80 and 0x81 carry their payload from byte 5, while 0x82 to 0x84 hand the whole report
        /// to the event arguments or handler. Codes in the 0x80 to 0x8F range that no case handles
        /// are dropped.
        /// </summary>
        private void AsyncPacketThread()
        {
            while (true)
            {
                UsbRxEventArgs rx = AsyncEventPacketQueue.Dequeue();

                uint errors;

                switch (rx.data[1])
                {
                    case 0x80:  // Errors/Events

                        // Bytes 5 to 8 form a 32-bit event mask, read in host byte order by
                        // BitConverter. It is logged in full through DebugMessage before being
                        // tested.
                        errors = BitConverter.ToUInt32(rx.data, 5);
                        DebugMessage?.Invoke(this, "Asynchronous Event: 0x" + errors.ToString("X8"));

                        // Only the exact value 0x00400000 counts as completed initialization. A
                        // mask that combines that bit with any other bit, such as 0x00400001, does
                        // not match.
                        if (errors == 0x0040_0000)
                        {
                            // Board successfully completed initialization
                            // Find the device with this read handle and set it to initialized
                            DeviceInfo dev = _BoardList.ToList().FirstOrDefault(x => x.ReadHandle == rx.handle);
                            // The search runs over a ToList copy rather than over _BoardList
                            // itself, which CheckConnection modifies on the timer thread. A report
                            // from a handle not in the list changes no board.
                            if (dev != null) dev.Initialized = true;

                            // Raised whether or not a board matched, so listeners re-read
                            // BoardList. A board that matched now passes the Initialized filter
                            // and appears in it.
                            ConnectedBoardsChanged?.Invoke(this, EventArgs.Empty);
                        }

                        break;

                    case 0x81:  // Clocking changes
                        // Bytes 5 to 8 are read as a single-precision float in host byte order and
                        // passed on as the new clock value.
                        ClockingChangeEventArgs args81 = new ClockingChangeEventArgs(BitConverter.ToSingle(rx.data, 5));
                        ClockChanged?.Invoke(this, args81);
                        break;

                    case 0x82:  // Board state change
                        BoardChangeEventArgs args82 = new BoardChangeEventArgs(rx.data);
                        BoardStateChanged?.Invoke(this, args82);
                        break;

                    case 0x83:  // Supply events
                        SupplyChangeEventArgs args83 = new SupplyChangeEventArgs(rx.data);
                        SupplyChanged?.Invoke(this, args83);
                        break;

                    case 0x84:  // IRQ Service
                        // Copies the delegate to a local before invoking it, so an unsubscribe on
                        // another thread between the null check and the call cannot make it null.
                        IRQServiceEventHandler handler = IRQService;
                        handler?.Invoke(this, rx.data);
                        break;

                    case 0x85:  // Debug Message
                        // Byte 2 gives the text length. It is capped at 62 because the text starts
                        // at byte 3 and 3 + 62 reaches the end of a 65-byte report. For example, a
                        // length byte of 80 still reads only 62 bytes from offset 3.
                        int msgLen = rx.data[2];
                        if (msgLen > 62) msgLen = 62;
                        // Log
                        string msg = Encoding.UTF8.GetString(rx.data, 3, msgLen);
                        DebugMessage?.Invoke(this, msg);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Stops the timer for the duration of the scan and then restarts it with a fresh 500 ms
        /// delay. A slow scan, where each new device costs several request round trips, therefore
        /// does not queue further callbacks behind it.
        /// </summary>
        private void ConnectionTimer_Tick(Object stateinfo)
        {
            ConnectionTimer.Change(Timeout.Infinite, Timeout.Infinite);

            CheckConnection();

            ConnectionTimer.Change(500, 500);
        }

        /// <summary>
        /// Runs on the read thread for every incoming report. If a waiter is registered for this
        /// command byte and read handle, the report goes to that waiter's queue. Otherwise only
        /// codes 0x80 to 0x8F are kept for the async thread, and anything else is dropped,
        /// including a reply that arrives after its waiter timed out and was removed.
        /// </summary>
        private void Comms_UsbRxEvent(object sender, UsbRxEventArgs e)
        {
            // Serves only as a placeholder. GetElement replaces its contents through the ref
            // parameter when it finds a match.
            UsbRxWaitData waitData = new UsbRxWaitData();

            if (RxWaitPool.GetElement(e.data[1], e.handle, ref waitData))
            {
                waitData.RxQueue.Enqueue(e.data);
            }
            else
            {
                // A command reply that no one is waiting for does not reach the event thread, even
                // if its code would otherwise be valid.
                if (e.data[1] >= 0x80 && e.data[1] <= 0x8F)
                {
                    AsyncEventPacketQueue.Enqueue(e);
                }
            }
        }

        /// <summary>
        /// WMI event handler. It reads DeviceID from the event's TargetInstance and rescans only
        /// for HID device IDs whose vendor part matches the ID used in vidPidList.
        /// </summary>
        private void DeviceChangeEventHandler(object sender, EventArrivedEventArgs e)
        {
            string devicePath = ((ManagementBaseObject)e.NewEvent.Properties["TargetInstance"].Value).Properties["DeviceID"].Value.ToString();
            if (devicePath.StartsWith(@"HID\VID_0B6A"))
            {
                CheckConnection();
            }
        }

        /// <summary>
        /// Reconciles _BoardList with the paths returned by SearchForDevices in two passes. The
        /// first pass drops boards whose path has vanished. The second opens, starts reading from
        /// and queries each new path. ConnectedBoardsChanged fires at most once, at the end, if
        /// either pass made a change.
        /// </summary>
        private void CheckConnection()
        {
            // Fixed at true, so any removal in the first pass marks the list as changed.
            bool devChanged = true;

            // search for connections on every available interface path
            List<DeviceSearchResult> devices = comms.SearchForDevices();

            // check if any of the existing devices are no longer connected
            bool connectedBoardsChanged = false;
            bool found = false;
            // Iterates over a copy because the loop body removes entries from _BoardList.
            List<DeviceInfo> currentList = _BoardList.ToList();

            DeviceInfo target;

            foreach (DeviceInfo dev in currentList)
            {
                // CMOD entries are skipped by the removal pass, so a scan never drops them even
                // when their path is missing from the search result.
                if (dev.DeviceType != DeviceTypes.CMOD)
                {
                    found = false;
                    foreach (DeviceSearchResult sdr in devices)
                    {
                        if (sdr.DevicePath == dev.DevicePath)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        _BoardList.Remove(dev);
                        if (_ActiveBoard == dev) _ActiveBoard = null;
                        // A removal counts as a change even if the removed board was hidden by the
                        // BoardList filter.
                        connectedBoardsChanged |= devChanged;
                    }
                }
            }

            // check for new connections not already in the list of connected boards
            foreach (DeviceSearchResult sdr in devices)
            {
                found = false;
                foreach (DeviceInfo dev in _BoardList)
                {
                    if (sdr.DevicePath == dev.DevicePath)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    // The handles must be open and the read thread running before
                    // GetInfoFromDevice. Its replies arrive through that read thread and are
                    // routed by Comms_UsbRxEvent, so without it every query would time out.
                    target = new DeviceInfo();
                    target.DevicePath = sdr.DevicePath;
                    target.DeviceIDs = sdr.DeviceIDs;
                    comms.GetFileHandles(ref target);

                    comms.StartReadThread(target.ReadHandle);
                    GetInfoFromDevice(ref target);

                    // Added whatever the query outcome, including UNSUPPORTED. Later scans match
                    // the same path and do not query it again.
                    _BoardList.Add(target);

                    // A new board counts as a visible change only if BoardList would show it. A
                    // newer-firmware board that is still starting up is announced later by the
                    // async initialization event.
                    connectedBoardsChanged |= (target.Initialized || target.FWVersion < 35);
                }
            }

            if (connectedBoardsChanged)
            {
                ConnectedBoardsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This function performs a synchronized USB transaction on the currently specified device.  The I/O threads are used to verify that
        /// the correct response is received.  Before calling this function the user must note whether the currently specified device can support
        /// asynchronous operation or not.  USB functions using this method must be run sequentially.
        /// </summary>
        /// <param name="target">The device that the communication will be done on</param>
        /// <param name="txBuffer">Buffer containing data to be transmitted on USB port</param>
        /// <param name="rxBuffer">Buffer to be filled with data from USB port</param>
        /// <param name="millisecondTimeout">Full cycle timeout (TX request + ACK + RX response)</param>
        /// <returns></returns>
        private bool USBSendAndReceive(ref DeviceInfo target, byte[] txBuffer, ref byte[] rxBuffer, Int32 millisecondTimeout)
        {
            try
            {
                // The waiter is registered before the write so that a reply arriving immediately
                // already finds its queue in the pool. Each call gets its own queue, and the pool
                // key is this request's command byte plus the target's read handle.
                UsbRxWaitData rxWaitData = new UsbRxWaitData();
                BlockingQueue<byte[]> synchronizeTx = new BlockingQueue<byte[]>();

                rxWaitData.Command = txBuffer[1];
                rxWaitData.Handle = target.ReadHandle;
                rxWaitData.RxQueue = synchronizeTx;

                // If the pool refuses the entry, the call fails before anything is written to the
                // device.
                if (!RxWaitPool.Add(rxWaitData)) return false;
                // A failed write removes the waiter at once, so no stale entry can catch a later
                // reply with the same command code.
                if (!comms.USBHIDWrite(target.WriteHandle, txBuffer))
                {
                    RxWaitPool.RemoveElement(rxWaitData);
                    return false;
                }

                // Waits up to millisecondTimeout for the routed report. On timeout the waiter is
                // removed, so a reply that arrives late is dropped by Comms_UsbRxEvent instead of
                // going into a queue no one reads.
                if (!synchronizeTx.TryDequeue(ref rxBuffer, millisecondTimeout))
                {
                    RxWaitPool.RemoveElement(rxWaitData);
                    return false;
                }

                // The reply counts as a success only if its byte 1 echoes the request's command
                // code. Status bytes inside the payload are left for each caller to check.
                return rxBuffer[1] == txBuffer[1];

            }
            catch
            {
                // Any exception during registration, the write or the wait becomes a plain false.
                // The same applies to the NullReferenceException raised when target is null, which
                // is how the FPGA methods without board checks fail when no board is selected.
                return false;
            }
        }

        /// <summary>
        /// This function performs a synchronized USB transaction on the currently specified device.  The I/O threads are used to verify that
        /// the correct response is received.  Before calling this function the user must note whether the currently specified device can support
        /// asynchronous operation or not.  USB functions using this method must be run sequentially.
        /// </summary>
        /// <param name="target">The device that the communication will be done on</param>
        /// <param name="txBuffer">Buffer containing data to be transmitted on USB port</param>
        /// <param name="rxBuffer">Buffer to be filled with data from USB port</param>
        /// <returns></returns>
        private bool USBSendAndReceive(ref DeviceInfo target, byte[] txBuffer, ref byte[] rxBuffer)
        {
            // Applies a 500 ms full-cycle timeout and passes the shared rxBuf field as the receive
            // target. Every caller in this class passes rxBuf as rxBuffer anyway.
            return USBSendAndReceive(ref target, txBuffer, ref rxBuf, 500);
        }

        /// <summary>
        /// Identification query with command 0x01, run for each newly found path and by
        /// UpdateDeviceInfo. A board counts as AUDINT4 only if the 16-byte name at offset 9
        /// contains that text, compared case-insensitively. For such a board the method decodes
        /// version, USB mode, I2C rate, serial and bootloader strings and the init flag, then runs
        /// three follow-up queries. A failed first exchange, or any other name, marks the device
        /// UNSUPPORTED.
        /// </summary>
        private void GetInfoFromDevice(ref DeviceInfo device)
        {
            //Get the device string and version of the AUDINT4 board
            byte[] txBuffer = new byte[65];
            // Byte 0 is zero in every request built in this class, and byte 1 is the command code
            // that the reply must echo.
            txBuffer[0] = 0x00;
            txBuffer[1] = 0x01;

            if (!USBSendAndReceive(ref device, txBuffer, ref rxBuf))
            {
                device.DeviceType = DeviceTypes.UNSUPPORTED;
                return;
            }

            device.DeviceString = Encoding.UTF8.GetString(rxBuf, 9, 16);
            device.DeviceString = device.DeviceString.Trim();

            if (device.DeviceString.ToUpper().Contains("AUDINT4"))
            {
                device.DeviceType = DeviceTypes.AUDINT4;

                // The version is big-endian in bytes 4 and 5. For example, 0x01 0x18 gives 280,
                // the first value that passes the > 279 test below.
                device.FWVersion = (short)((rxBuf[4] << 8) | rxBuf[5]);

                // The USB mode is taken from byte 3 only from version 280 on and only when byte 3
                // is 0, 1 or 2. Otherwise UAC1 is assumed. For example, version 0x0117 (279) falls
                // back to UAC1 whatever byte 3 holds.
                if (device.FWVersion > 279 && rxBuf[3] < 3)
                {
                    device.UsbMode = (USBMode)rxBuf[3];
                }
                else
                {
                    device.UsbMode = USBMode.UAC1;
                }

                // A 24-bit big-endian value from bytes 6 to 8. For example, 0x06 0x1A 0x80 gives
                // 400000.
                device.I2CBaudRate = rxBuf[6] << 16 | rxBuf[7] << 8 | rxBuf[8];

                // The serial and bootloader strings are 16-byte fields at offsets 33 and 49, and
                // together they end exactly at byte 64, the last byte of the report.
                device.SerialString = Encoding.UTF8.GetString(rxBuf, 33, 16);
                device.BootloaderString = Encoding.UTF8.GetString(rxBuf, 49, 16);

                // trim the nulls out of the strings
                device.SerialString = device.SerialString.Trim();
                device.BootloaderString = device.BootloaderString.Trim();

                // Byte 2 reports whether the board has completed initialization.
                device.Initialized = rxBuf[2] == 1;

                // Each of these three runs its own exchange and overwrites rxBuf, so every field
                // above must be decoded before they run. Their results are ignored, and a failure
                // leaves that part of the device record unchanged.
                GetBoardSupplies(device.SupplyVoltages, device);
                GetMCUSerialNumber(device);
                GetNVMInfoFromDevice(device);
            }
            else
            {
                device.DeviceType = DeviceTypes.UNSUPPORTED;
            }
        }

        /// <summary>
        /// Same NVM layout query as NVMGetInfo, but it stores the result in the device's own
        /// NvmInfo during discovery and writes no log. It returns true even when the board reports
        /// no NVM, and false only for UNSUPPORTED devices or a failed exchange.
        /// </summary>
        private bool GetNVMInfoFromDevice(DeviceInfo device)
        {
            //Check the device string to see if it is a supported hardware, if not return false
            if (device.DeviceType == DeviceTypes.UNSUPPORTED) return false;

            byte[] txBuffer = new byte[65];
            txBuffer[0] = 0x00;
            // Command 0x48 carries two fixed bytes after the code. NVMGetInfo sends the same pair.
            txBuffer[1] = 0x48;
            txBuffer[2] = 0x55;
            txBuffer[3] = 0xAA;

            if (!USBSendAndReceive(ref device, txBuffer, ref rxBuf)) return false;
            // Any status other than 1 means the board has no NVM. That is a valid answer and not
            // an error, so the method still returns true.
            if (rxBuf[2] != 1)
            {
                device.NvmInfo.NVMAvailable = false;
                return true;
            }

            device.NvmInfo.NVMAvailable = true;
            // Nine big-endian 16-bit fields follow at offsets 3, 5 and so on up to 19.
            // ShortFromBytes would return 0 rather than throw if an offset ran past the buffer.
            device.NvmInfo.RowSize = ShortFromBytes(ref rxBuf, 3);
            device.NvmInfo.PageSize = ShortFromBytes(ref rxBuf, 5);
            device.NvmInfo.SequenceSize = ShortFromBytes(ref rxBuf, 7);
            device.NvmInfo.PacketSize = ShortFromBytes(ref rxBuf, 9);
            device.NvmInfo.NVMSize_kB = ShortFromBytes(ref rxBuf, 11);
            device.NvmInfo.SequenceCount = ShortFromBytes(ref rxBuf, 13);
            device.NvmInfo.PacketCount = ShortFromBytes(ref rxBuf, 15);
            device.NvmInfo.SequenceStartRow = ShortFromBytes(ref rxBuf, 17);
            device.NvmInfo.PacketStartRow = ShortFromBytes(ref rxBuf, 19);
            return true;
        }

        /// <summary>
        /// Command 0x03. When status byte 2 is 1, it stores bytes 5 to 12 as a 64-bit serial in
        /// host byte order. On any other status MCUSerial is left unchanged and the method returns
        /// false.
        /// </summary>
        private bool GetMCUSerialNumber(DeviceInfo device)
        {
            //Check the device string to see if it is a supported hardware, if not return false
            if (device.DeviceType == DeviceTypes.UNSUPPORTED) return false;

            byte[] txBuffer = new byte[65];
            txBuffer[0] = 0x00;
            txBuffer[1] = 0x03;

            // Try to Send the Request and retrieve data
            if (!USBSendAndReceive(ref device, txBuffer, ref rxBuf)) return false;

            // See if it is responding
            if (rxBuf[2] != 1) return false;

            // extract the convert the data
            device.MCUSerial = BitConverter.ToUInt64(rxBuf, 5);

            return true;
        }

        /// <summary>
        /// devIndx refers to the filtered BoardList, which is rebuilt on each access. An index
        /// taken from an earlier BoardList can therefore point to a different board if the list
        /// changed in between. An index outside 0 to Count-1 returns false and keeps the current
        /// active board.
        /// </summary>
        public bool ConnectToDevice(int devIndx)
        {
            //validate 
            if (devIndx < 0 || devIndx > BoardList.Count - 1) return false;

            _ActiveBoard = BoardList[devIndx];

            return true;
        }

        /// <summary>
        /// Keeps an already selected board even if it is not first in the list, and picks
        /// BoardList[0] only when none is selected. It returns false whenever BoardList is empty,
        /// even if an active board is still set.
        /// </summary>
        public bool Connect()
        {
            if (BoardList.Count < 1) return false;
            if (_ActiveBoard != null) return true;

            _ActiveBoard = BoardList[0];

            return true;
        }

        /// <summary>
        /// Re-runs the whole identification sequence on the active board and refreshes its fields
        /// in place. It returns true whenever a board is active, whatever the exchange result, and
        /// a failed first exchange turns that board UNSUPPORTED.
        /// </summary>
        public bool UpdateDeviceInfo()
        {
            if (!HasActiveBoard) return false;

            GetInfoFromDevice(ref _ActiveBoard);

            return true;
        }

        /// <summary>
        /// Sets the baud rate of the I2C interface at which DUTI2C packets will be sent and 
        /// received by the AUDINT4.  This does not effect LOCI2C packets.  This command 
        /// will suspend any device housekeeping connection maintenance, so the client should 
        /// take care to reset the baud rate before returning to normal operating mode.
        /// </summary>
        /// <param name="desiredBaudRate">The desired baud rate in Hz</param>
        /// <param name="actualBaudRate">The actual baud rate set on the board</param>
        /// <returns>A boolean indicating success</returns>
        public bool DutI2CSetBaudRate(double desiredBaudRate, ref double actualBaudRate)
        {
            // Before the board-type branch below, the request buffer is all zeros.
            byte[] txBuffer = new byte[65];

            // The cast truncates toward zero, so fractional hertz are dropped. For example,
            // 100000.9 becomes 100000.
            uint baudRate = (uint)desiredBaudRate;

            // This check must come before the board-type branch below, which reads
            // _ActiveBoard.DeviceType.
            if (_ActiveBoard == null)
            {
                _log.LogEntryStart(_ActiveBoard, "DutI2CSetBaudRate", desiredBaudRate.ToString());
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Init Buffer
            txBuffer[0] = 0x00;
            txBuffer[1] = 0x57;

            // These boards take the rate in hertz as a 32-bit big-endian value in bytes 3 to 6.
            // For example, 400000 goes out as 0x00 0x06 0x1A 0x80.
            if (_ActiveBoard.DeviceType == DeviceTypes.AUDINT002 || _ActiveBoard.DeviceType == DeviceTypes.AUDINT003 || _ActiveBoard.DeviceType == DeviceTypes.AUDINT4)
            {
                // this board uses a direct setting in units of Hz
                txBuffer[3] = (byte)(baudRate >> 24);
                txBuffer[4] = (byte)(baudRate >> 16);
                txBuffer[5] = (byte)(baudRate >> 8);
                txBuffer[6] = (byte)(baudRate);
            }
            else if (_ActiveBoard.DeviceType == DeviceTypes.I2CBRIDGE)
            {
                // Conversion from desired baud rate to a timing parameter on the bridge board
                txBuffer[2] = (byte)(Math.Round(32083 * Math.Pow((desiredBaudRate / 1000), -1.107)));
                actualBaudRate = 11775000 * Math.Pow(txBuffer[2], -0.903);
            }
            else
            {
                // Any other board type returns here before LogEntryStart, so nothing is logged for
                // it.
                return false;
            }

            _log.LogEntryStart(_ActiveBoard, "DutI2CSetBaudRate", desiredBaudRate.ToString());

            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            // Hz-based boards report the rate they actually set, big-endian in bytes 3 to 6. For
            // the bridge, the value computed before sending is kept.
            if (_ActiveBoard.DeviceType == DeviceTypes.AUDINT002 || _ActiveBoard.DeviceType == DeviceTypes.AUDINT003 || _ActiveBoard.DeviceType == DeviceTypes.AUDINT4)
            {
                // set the actual baudrate returned by the board
                actualBaudRate = (rxBuf[3] << 24) | rxBuf[4] << 16 | rxBuf[5] << 8 | rxBuf[6];
            }

            _log.LogEntryFinish(true, actualBaudRate.ToString());

            return true;
        }

        /// <summary>
        /// Scans the DUT's I2C address space for all devices found between 0x08 and 0x77 (7-bit address) that acknowledge the device presence.
        /// Devices responding to a General Call address (0x00) will also be found.
        /// </summary>
        /// <param name="numFound">Number of devices found</param>
        /// <param name="foundList">Array of addresses of devices that were found</param>
        /// <returns>A boolean indicating success</returns>
        public bool DutI2CDeviceSearch(ref byte numFound, ref byte[] foundList)
        {
            // LogEntryStart runs before the null check, so a missing board still produces a paired
            // start and finish entry.
            _log.LogEntryStart(_ActiveBoard, "DutI2CDeviceSearch");

            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            // Command 0x21 has no parameters, and the board chooses the scan range itself.
            byte[] txBuffer = new byte[65];
            txBuffer[0] = 0x00;
            txBuffer[1] = 0x21;

            // Send the write
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // Byte 2 is the number of devices found, and their addresses start at byte 4.
            // foundList must hold at least that many entries.
            numFound = rxBuf[2];

            string msg = numFound.ToString() + " Found: ";
            // get the list of 8-bit the i2c addresses that are responding to the master device
            for (int ndx = 0; ndx < numFound; ndx++)
            {
                // For example, two hits at 0x1A and 0x50 fill foundList[0..1] and log "2 Found:
                // 0x1A, 0x50". The separator is added only while more entries follow.
                foundList[ndx] = rxBuf[ndx + 4];
                msg += "0x" + foundList[ndx].ToString("X2");

                if (numFound - ndx > 1) msg += ", ";
            }

            _log.LogEntryFinish(true, msg);

            return true;
            
        }

        /// <summary>
        /// Runs the write buffer and then the read buffer on the I2C bus.
        /// </summary>
        /// <param name="slaveAddress">7-bit I2C Address of the target device</param>
        /// <param name="writeBuffer">Buffer contatining the data to be written</param>
        /// <param name="readBuffer">The data that was read back</param>
        /// <param name="writeCount">Number of bytes in the Write Buffer</param>
        /// <param name="readCount">Number of bytes to read.  Operation will fail if they are NAK'ed instead of ACK'ed.</param>
        /// <returns>A boolean indicating success</returns>
        public bool DutI2CWriteAndRead(byte slaveAddress, ref byte[] writeBuffer, ref byte[] readBuffer, byte writeCount, byte readCount)
        {
            // The write data is formatted for the log before any check, so writeBuffer must hold
            // writeCount bytes even when the call then fails for another reason.
            string msg = "writeCount = " + writeCount.ToString() + (writeCount > 0 ? ", writeBuffer[] = " : "");
            for (int ndx = 0; ndx < writeCount; ndx++)
            {
                msg += "0x" + writeBuffer[ndx].ToString("X2");

                if (writeCount - ndx > 1) msg += ", ";
            }

            _log.LogEntryStart(_ActiveBoard, "DutI2CWriteAndRead", msg);

            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            // Routes by size. Writes over 60 bytes use the multi-packet write, which is allowed
            // only when nothing is read back and the board is not CMOD. Reads over 60 bytes use
            // the multi-packet read. Everything else fits one 0x24 report. When both counts exceed
            // 60, the write rule applies and the call fails.
            if (writeCount > 60)
            {
                if (_ActiveBoard.DeviceType == DeviceTypes.CMOD)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
                else if (readCount > 0)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
                else
                    return DutI2CWriteLong(slaveAddress, ref writeBuffer, writeCount);
            }
            else if (readCount > 60)
            {
                return DutI2CReadLong(slaveAddress, ref writeBuffer, ref readBuffer, writeCount, readCount);
            }

            // Single-report layout: address in byte 2, write and read counts in bytes 3 and 4, and
            // write data from byte 5. A full 60-byte write therefore ends exactly at byte 64.
            byte[] txBuffer = new byte[65];
            txBuffer[0] = 0x00;
            txBuffer[1] = 0x24;
            txBuffer[2] = slaveAddress;
            txBuffer[3] = writeCount;
            txBuffer[4] = readCount;
            // set the data payload in the Tx Buffer
            for (int ndx = 0; ndx < writeCount; ndx++) txBuffer[ndx + 5] = writeBuffer[ndx];

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // See if it is responding
            if (rxBuf[1] != 0x24)
            {
                _log.LogEntryFinish(false);
                return false;
            }

            // For command 0x24 the board's success flag is byte 3, and zero means failure, such as
            // a NAK on the bus.
            if (rxBuf[3] == 0)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            // Read data comes back from byte 5, at most 60 bytes, and readBuffer must hold
            // readCount bytes. The log entry is replaced by a dump of the data read.
            if (readCount > 0)
            {
                msg = "readCount = " + readCount.ToString() + ", readBuffer[] = ";
                for (int ndx = 0; ndx < readCount; ndx++)
                {
                    // retrieve the read packet
                    readBuffer[ndx] = rxBuf[ndx + 5];
                    msg += "0x" + readBuffer[ndx].ToString("X2");

                    if (readCount - ndx > 1) msg += ", ";
                }

                _log.LogEntryFinish(true, msg);

                return true;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Splits a write of more than 60 bytes into 0x25 reports that each carry up to 59 data
        /// bytes from byte 6, tagged with a 1-based packet number and the total count. For example,
        /// 130 bytes give (129 / 59) + 1 = 3 packets of 59, 59 and 12 bytes. The method stops at
        /// the first failed or non-echoed reply, after the earlier packets have already gone out.
        /// It finishes the log entry opened by its caller.
        /// </summary>
        private bool DutI2CWriteLong(byte slaveAddress, ref byte[] writeBuffer, byte writeCount)
        {
            byte[] txBuffer = new byte[65];

            byte totalPackets = (byte)(((writeCount - 1) / 59) + 1);
            byte writeLength;

            for (byte pkt = 1; pkt <= totalPackets; pkt++)
            {
                txBuffer[0] = 0x00;
                txBuffer[1] = 0x25;
                txBuffer[2] = slaveAddress;
                // Byte 3 repeats the full write count in every packet, not the length of this
                // packet, and the board uses bytes 4 and 5 to place the chunk.
                txBuffer[3] = writeCount;
                txBuffer[4] = pkt;
                txBuffer[5] = totalPackets;

                if (pkt == totalPackets)
                {
                    // The last packet takes the remainder. With 130 bytes that is 130 − 2 × 59 =
                    // 12.
                    writeLength = (byte)(writeCount - (pkt - 1) * 59);
                }
                else
                {
                    writeLength = 59;
                }


                for (int ndx = 0; ndx < writeLength; ndx++)
                    txBuffer[ndx + 6] = writeBuffer[(pkt - 1) * 59 + ndx];

                // Send the write  
                if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
                // See if it is responding
                if (rxBuf[1] != 0x25)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }

                if (rxBuf[3] == 0)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Handles reads of more than 60 bytes with 0x26 requests that repeat the same write phase
        /// and ask for packet index 0, 1 and so on. Each reply carries up to 60 bytes from offset
        /// 5. For example, readCount 150 gives (149 / 60) + 1 = 3 packets, filling indexes 0 to 59,
        /// 60 to 119, and 120 to 149, where copying stops.
        /// </summary>
        private bool DutI2CReadLong(byte slaveAddress, ref byte[] writeBuffer, ref byte[] readBuffer, byte writeCount, byte readCount)
        {
            // Write data starts at byte 6 here, one byte later than in the single-report form, so
            // at most 59 write bytes fit.
            if (writeCount > 59) return false;

            StringBuilder sb = new StringBuilder("readCount = " + readCount.ToString() + ", readBuffer[] = ");

            byte[] txBuffer = new byte[65];

            byte totalPackets = (byte)(((readCount - 1) / 60) + 1);

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x26;
            txBuffer[2] = slaveAddress;
            txBuffer[3] = writeCount;
            txBuffer[4] = readCount;
            txBuffer[5] = 0;  // packet indx

            for (int ndx = 0; ndx < writeCount; ndx++) txBuffer[ndx + 6] = writeBuffer[ndx];

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false);
                return false;
            }

            // See if it is responding
            if (rxBuf[1] != 0x26)
            {
                _log.LogEntryFinish(false);
                return false;
            }

            // The status for this command is byte 2, unlike byte 3 for 0x24.
            if (rxBuf[2] == 0)
            {
                _log.LogEntryFinish(false);
                return false;
            }

            // Packet 0 is copied whole, all 60 bytes. The method runs only for readCount above 60,
            // so readBuffer has room for them.
            for (int ndx = 0; ndx < 60; ndx++)
            {
                // retrieve the read packet
                readBuffer[ndx] = rxBuf[ndx + 5];
                sb.Append("0x" + rxBuf[ndx + 5].ToString("X2") + ", ");
            }

            for (int pkt = 1; pkt < totalPackets; pkt++)
            {
                txBuffer[0] = 0x00;
                txBuffer[1] = 0x26;
                txBuffer[2] = slaveAddress;
                txBuffer[3] = writeCount;
                txBuffer[4] = readCount;
                txBuffer[5] = (byte)pkt;

                // Send the write  
                if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
                // See if it is responding
                if (rxBuf[1] != 0x26)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }

                if (rxBuf[2] == 0)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }

                // Copying stops at readCount, which ends the method early with the log holding
                // only the bytes actually stored.
                for (int ndx = 0; ndx < 60; ndx++)
                {
                    // retrieve the read packet
                    if ((ndx + (60 * pkt)) >= readCount)
                    {
                        _log.LogEntryFinish(true, sb.ToString());
                        return true;
                    }

                    readBuffer[ndx + (60 * pkt)] = rxBuf[ndx + 5];
                    sb.Append("0x" + rxBuf[ndx + 5].ToString("X2") + ", ");

                }
            }

            _log.LogEntryFinish(true, sb.ToString());
            return true;
        }

        /// <summary>
        /// Writes a single register device on the I2C bus with an 8-bit register address and 8 bits of data.
        /// </summary>
        /// <param name="slaveAddress">7-bit I2C Address of the target device</param>
        /// <param name="regAddress">8-bit Data Address of the target device</param>
        /// <param name="data">Data to be written to the target address</param>
        /// <returns>A boolean indicating success</returns>
        public bool DutI2CWriteSingleRegister_8bit(byte slaveAddress, byte regAddress, byte data)
        {
            // Two-byte payload of register address then value, with no read phase. The read buffer
            // is only a placeholder for the shared call.
            byte[] writeBuffer = new byte[2];
            byte[] readBuffer = new byte[1];

            writeBuffer[0] = regAddress;
            writeBuffer[1] = data;

            return DutI2CWriteAndRead(slaveAddress, ref writeBuffer, ref readBuffer, 2, 0);
        }

        /// <summary>
        /// Writes a single register device on the I2C bus with a 16-bit register address and 8 bits of data.
        /// </summary>
        /// <param name="slaveAddress">7-bit I2C Address of the target device</param>
        /// <param name="regAddress">16-bit Data Address of the target device</param>
        /// <param name="data">Data to be written to the target address</param>
        /// <returns>A boolean indicating success</returns>
        public bool DutI2CWriteSingleRegister_16bit(byte slaveAddress, UInt16 regAddress, byte data)
        {
            // Three-byte payload: register address high byte, then low byte, then the value.
            byte[] writeBuffer = new byte[3];
            byte[] readBuffer = new byte[1];

            writeBuffer[0] = (byte)(regAddress >> 8);        // Most Significant
            writeBuffer[1] = (byte)(regAddress & 0xFF);      // Least Significant
            writeBuffer[2] = data;

            return DutI2CWriteAndRead(slaveAddress, ref writeBuffer, ref readBuffer, 3, 0);
        }

        /// <summary>
        /// Reads a single register device on the I2C bus with an 8-bit register address and 8 bits of data.
        /// </summary>
        /// <param name="slaveAddress">7-bit I2C Address of the target device.</param>
        /// <param name="regAddress">8-bit Data Address of the target device</param>
        /// <param name="data">Data returned from the target address</param>
        /// <returns>A boolean indicating success</returns>
        public bool DutI2CReadSingleRegister_8bit(byte slaveAddress, byte regAddress, ref byte data)
        {
            byte[] writeBuffer = new byte[1];
            byte[] readBuffer = new byte[1];

            writeBuffer[0] = regAddress;

            // A one-byte write of the register address followed by a one-byte read, done as a
            // single combined transaction.
            if (!DutI2CWriteAndRead(slaveAddress, ref writeBuffer, ref readBuffer, 1, 1))
            {
                return false;
            }

            data = readBuffer[0];
            return true;
        }
        
        /// <summary>
        /// Reads a single register device on the I2C bus with a 16-bit register address and 8 bits of data.
        /// </summary>
        /// <param name="slaveAddress">7-bit I2C Address of the target device.</param>
        /// <param name="regAddress">16-bit Data Address of the target device</param>
        /// <param name="data">Data returned from the target address</param>
        /// <returns>A boolean indicating success</returns>
        public bool DutI2CReadSingleRegister_16bit(byte slaveAddress, UInt16 regAddress, ref byte data)
        {
            // The two address bytes are written big-endian before the one-byte read.
            byte[] writeBuffer = new byte[2];
            byte[] readBuffer = new byte[1];

            writeBuffer[0] = (byte)(regAddress >> 8);        // Most Significant
            writeBuffer[1] = (byte)(regAddress & 0xFF);      // Least Significant

            if (!DutI2CWriteAndRead(slaveAddress, ref writeBuffer, ref readBuffer, 2, 1))
            {
                return false;
            }

            data = readBuffer[0];
            return true;
        }

        /// <summary>
        /// Writes a multi-register block on the I2C bus with an 8-bit register address starting the count and sending data sequentially.
        /// </summary>
        /// <param name="slaveAddress">7-bit I2C Address of the target device</param>
        /// <param name="regAddress">8-bit Data Address of the target device</param>
        /// <param name="count">Number of bytes to be written</param>
        /// <param name="data">Data to be written to the target address</param>
        /// <returns>A boolean indicating success</returns>
        /// <remarks>The data array will be loaded into sequential registers starting with the address provided in the regAddress argument.  Only 253 bytes can be written at a time with this function due to ByteCount_w payload restrictions</remarks>
        public bool DutI2CWriteMultipleRegisters_8bit(byte slaveAddress, byte regAddress, byte count, byte[] data)
        {
            // The cap of 254 keeps count + 1 within a byte, the type of writeCount. Any payload
            // over 60 bytes then goes through the multi-packet write.
            if (count < 0 || count > 254) return false;
            if (count > data.Length) return false;

            byte[] writeBuffer = new byte[count + 1];
            byte[] readBuffer = new byte[1];

            writeBuffer[0] = regAddress;

            for (int ndx = 0; ndx < count; ndx++)
            {
                writeBuffer[ndx + 1] = data[ndx];
            }

            // The cast cannot wrap because of the cap above. For example, count 254 gives a
            // writeCount of 255.
            return DutI2CWriteAndRead(slaveAddress, ref writeBuffer, ref readBuffer, (byte)(count + 1), 0);
        }

        /// <summary>
        /// Writes a multi-register block on the I2C bus with a 16-bit register address starting the count and sending data sequentially.
        /// </summary>
        /// <param name="slaveAddress">7-bit I2C Address of the target device</param>
        /// <param name="regAddress">16-bit Data Address of the target device</param>
        /// <param name="count">Number of bytes to be written</param>
        /// <param name="data">Data to be written to the target address</param>
        /// <returns>A boolean indicating success</returns>
        /// <remarks>The data array will be loaded into sequential registers starting with the address provided in the regAddress argument.  Only 253 bytes can be written at a time with this function due to ByteCount_w payload restrictions</remarks>
        public bool DutI2CWriteMultipleRegisters_16bit(byte slaveAddress, UInt16 regAddress, byte count, byte[] data)
        {
            // The cap of 253 keeps count + 2, the payload with both address bytes, within a byte.
            if (count < 0 || count > 253) return false;
            if (count > data.Length) return false;

            byte[] writeBuffer = new byte[count + 2];
            byte[] readBuffer = new byte[1];

            writeBuffer[0] = (byte)(regAddress >> 8);        // Most Significant
            writeBuffer[1] = (byte)(regAddress & 0xFF);      // Least Significant

            for (int ndx = 0; ndx < count; ndx++)
            {
                writeBuffer[ndx + 2] = data[ndx];
            }

            return DutI2CWriteAndRead(slaveAddress, ref writeBuffer, ref readBuffer, (byte)(count + 2), 0);
        }

        /// <summary>
        /// Reads a multi-register block from the I2C bus with an 8-bit register address starting the count and reading data sequentially.
        /// </summary>
        /// <param name="slaveAddress">7-bit I2C Address of the target device</param>
        /// <param name="regAddress">8-bit Data Address of the target device</param>
        /// <param name="count">Number of bytes to be read</param>
        /// <param name="data">Data to be written to the target address</param>
        /// <returns>A boolean indicating success</returns>
        public bool DutI2CReadMultipleRegisters_8bit(byte slaveAddress, byte regAddress, byte count, ref byte[] data)
        {
            byte[] writeBuffer = new byte[1];

            writeBuffer[0] = regAddress;

            // data is passed straight through as the read buffer, so it must already hold count
            // bytes. Counts above 60 use the multi-packet read.
            return DutI2CWriteAndRead(slaveAddress, ref writeBuffer, ref data, 1, count);
        }

        /// <summary>
        /// Reads a multi-register block from the I2C bus with a 16-bit register address starting the count and reading data sequentially.
        /// </summary>
        /// <param name="slaveAddress">7-bit I2C Address of the target device</param>
        /// <param name="regAddress">16-bit Data Address of the target device</param>
        /// <param name="count">Number of bytes to be read</param>
        /// <param name="data">Data to be written to the target address</param>
        /// <returns>A boolean indicating success</returns>
        public bool DutI2CReadMultipleRegisters_16bit(byte slaveAddress, UInt16 regAddress, byte count, ref byte[] data)
        {
            byte[] writeBuffer = new byte[2];

            writeBuffer[0] = (byte)(regAddress >> 8);        // Most Significant
            writeBuffer[1] = (byte)(regAddress & 0xFF);      // Least Significant

            return DutI2CWriteAndRead(slaveAddress, ref writeBuffer, ref data, 2, count);
        }

        /// <summary>
        /// Indicates whether a device at a given I2C address returns an ACK bit signalling its presence.
        /// </summary>
        /// <param name="slaveAddress">7-bit I2C Address of the target device</param>
        /// <returns></returns>
        public bool DUTI2CDevicePresent(byte slaveAddress)
        {
            byte[] writeBuffer = new byte[1];
            byte[] readBuffer = new byte[1];

            // Zero write and read counts send an address-only transaction. The result reflects the
            // board's status byte for that address.
            return DutI2CWriteAndRead(slaveAddress, ref writeBuffer, ref readBuffer, 0, 0);
        }

        /// <summary>
        /// Same flow and reply layout as DutI2CDeviceSearch, using command 0x22 for the board's
        /// local bus.
        /// </summary>
        public bool LocI2CDeviceSearch(ref byte numFound, ref byte[] foundList)
        {
            _log.LogEntryStart(_ActiveBoard, "LocI2CDeviceSearch");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            byte[] txBuffer = new byte[65];
            txBuffer[0] = 0x00;
            txBuffer[1] = 0x22;

            // Send the write
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            numFound = rxBuf[2];

            string msg = numFound.ToString() + " Found: ";
            // get the list of 8-bit the i2c addresses that are responding to the master device
            for (int ndx = 0; ndx < numFound; ndx++)
            {
                foundList[ndx] = rxBuf[ndx + 4];
                msg += "0x" + foundList[ndx].ToString("X2");

                if (numFound - ndx > 1) msg += ", ";
            }

            _log.LogEntryFinish(true, msg);

            return true;
        }

        /// <summary>
        /// Mirrors DutI2CWriteAndRead for the local bus, with command 0x27 and multi-packet forms
        /// 0x28 and 0x29. The report layout, the routing by size and the status byte positions are
        /// the same.
        /// </summary>
        public bool LocI2CWriteAndRead(byte slaveAddress, ref byte[] writeBuffer, ref byte[] readBuffer, byte writeCount, byte readCount)
        {
            string msg = "writeCount = " + writeCount.ToString() + (writeCount > 0 ? ", writeBuffer[] = " : "");
            for (int ndx = 0; ndx < writeCount; ndx++)
            {
                msg += "0x" + writeBuffer[ndx].ToString("X2");

                if (writeCount - ndx > 1) msg += ", ";
            }

            _log.LogEntryStart(_ActiveBoard, "LocI2CWriteAndRead", msg);

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            if (writeCount > 60)
            {
                if (_ActiveBoard.DeviceType == DeviceTypes.CMOD)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
                else if (readCount > 0)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
                else
                    return LocI2CWriteLong(slaveAddress, ref writeBuffer, writeCount);
            }
            else if (readCount > 60)
            {
                return LocI2CReadLong(slaveAddress, ref writeBuffer, ref readBuffer, writeCount, readCount);
            }

            byte[] txBuffer = new byte[65];
            txBuffer[0] = 0x00;
            txBuffer[1] = 0x27;
            txBuffer[2] = slaveAddress;
            txBuffer[3] = writeCount;
            txBuffer[4] = readCount;

            // set the data payload in the Tx Buffer
            for (int ndx = 0; ndx < writeCount; ndx++) txBuffer[ndx + 5] = writeBuffer[ndx];

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // See if it is responding
            if (rxBuf[1] != 0x27)
            {
                _log.LogEntryFinish(false);
                return false;
            }

            if (rxBuf[3] == 0)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            if (readCount > 0)
            {
                msg = "readCount = " + readCount.ToString() + ", readBuffer[] = ";
                for (int ndx = 0; ndx < readCount; ndx++)
                {
                    // retrieve the read packet
                    readBuffer[ndx] = rxBuf[ndx + 5];
                    msg += "0x" + readBuffer[ndx].ToString("X2");

                    if (readCount - ndx > 1) msg += ", ";
                }

                _log.LogEntryFinish(true, msg);
                return true;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Same packetization as DutI2CWriteLong under command 0x28. For example, writeCount 200
        /// gives (199 / 59) + 1 = 4 packets of 59, 59, 59 and 23 bytes.
        /// </summary>
        private bool LocI2CWriteLong(byte slaveAddress, ref byte[] writeBuffer, byte writeCount)
        {
            byte[] txBuffer = new byte[65];

            byte totalPackets = (byte)(((writeCount - 1) / 59) + 1);
            byte writeLength;

            for (byte pkt = 1; pkt <= totalPackets; pkt++)
            {
                txBuffer[0] = 0x00;
                txBuffer[1] = 0x28;
                txBuffer[2] = slaveAddress;
                txBuffer[3] = writeCount;
                txBuffer[4] = pkt;
                txBuffer[5] = totalPackets;

                if (pkt == totalPackets)
                {
                    writeLength = (byte)(writeCount - (pkt - 1) * 59);
                }
                else
                {
                    writeLength = 59;
                }


                for (int ndx = 0; ndx < writeLength; ndx++)
                    txBuffer[ndx + 6] = writeBuffer[(pkt - 1) * 59 + ndx];

                // Send the write  
                if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
                // See if it is responding
                if (rxBuf[1] != 0x28)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }

                if (rxBuf[3] == 0)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Same paging as DutI2CReadLong under command 0x29. For example, readCount 61 gives 2
        /// packets: packet 0 fills indexes 0 to 59, and packet 1 stores one byte at index 60 before
        /// reaching the limit.
        /// </summary>
        private bool LocI2CReadLong(byte slaveAddress, ref byte[] writeBuffer, ref byte[] readBuffer, byte writeCount, byte readCount)
        {
            if (writeCount > 59) return false;

            StringBuilder sb = new StringBuilder("readCount = " + readCount.ToString() + ", readBuffer[] = ");

            byte[] txBuffer = new byte[65];

            byte totalPackets = (byte)(((readCount - 1) / 60) + 1);

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x29;
            txBuffer[2] = slaveAddress;
            txBuffer[3] = writeCount;
            txBuffer[4] = readCount;
            txBuffer[5] = 0;  // packet index

            for (int ndx = 0; ndx < writeCount; ndx++)
                txBuffer[ndx + 6] = writeBuffer[ndx];

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false);
                return false;
            }

            // See if it is responding
            if (rxBuf[1] != 0x29)
            {
                _log.LogEntryFinish(false);
                return false;
            }

            if (rxBuf[2] == 0)
            {
                _log.LogEntryFinish(false);
                return false;
            }

            for (int ndx = 0; ndx < 60; ndx++)
            {
                // retrieve the read packet
                readBuffer[ndx] = rxBuf[ndx + 5];
                sb.Append("0x" + rxBuf[ndx + 5].ToString("X2") + ", ");

            }

            for (int pkt = 1; pkt < totalPackets; pkt++)
            {
                txBuffer[0] = 0x00;
                txBuffer[1] = 0x29;
                txBuffer[2] = slaveAddress;
                txBuffer[3] = writeCount;
                txBuffer[4] = readCount;
                txBuffer[5] = (byte)pkt;

                // Send the write  
                if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
                // See if it is responding
                if (rxBuf[1] != 0x29)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }

                if (rxBuf[2] == 0)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }

                for (int ndx = 0; ndx < 60; ndx++)
                {
                    // retrieve the read packet
                    if ((ndx + (60 * pkt)) >= readCount)
                    {
                        _log.LogEntryFinish(true, sb.ToString());
                        return true;
                    }

                    readBuffer[ndx + (60 * pkt)] = rxBuf[ndx + 5];
                    sb.Append("0x" + rxBuf[ndx + 5].ToString("X2") + ", ");

                }
            }

            _log.LogEntryFinish(true, sb.ToString());
            return true;
        }

        /// <summary>
        /// Same flow and reply layout as DutI2CDeviceSearch under command 0x23. The log name is
        /// passed to GetMethodName explicitly, so it is that literal string.
        /// </summary>
        public bool FPGAI2CDeviceSearch(ref byte numFound, ref byte[] foundList)
        {
            _log.LogEntryStart(_ActiveBoard, GetMethodName("FPGAI2CDeviceSearch"));

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            byte[] txBuffer = new byte[65];
            txBuffer[0] = 0x00;
            txBuffer[1] = 0x23;

            // Send the write
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            numFound = rxBuf[2];

            string msg = numFound.ToString() + " Found: ";
            // get the list of 8-bit the i2c addresses that are responding to the master device
            for (int ndx = 0; ndx < numFound; ndx++)
            {
                foundList[ndx] = rxBuf[ndx + 4];
                msg += "0x" + foundList[ndx].ToString("X2");

                if (numFound - ndx > 1) msg += ", ";
            }

            _log.LogEntryFinish(true, msg);

            return true;
        }

        /// <summary>
        /// Runs the write buffer and then the read buffer on the I2C bus.
        /// </summary>
        /// <param name="slaveAddress">7-bit I2C Address of the target device</param>
        /// <param name="writeBuffer">Buffer contatining the data to be written</param>
        /// <param name="readBuffer">The data that was read back</param>
        /// <param name="writeCount">Number of bytes in the Write Buffer</param>
        /// <param name="readCount">Number of bytes to read.  Operation will fail if they are NAK'ed instead of ACK'ed.</param>
        /// <returns>A boolean indicating success</returns>
        public bool FPGAI2CWriteAndRead(byte slaveAddress, ref byte[] writeBuffer, ref byte[] readBuffer, byte writeCount, byte readCount)
        {
            // Mirrors DutI2CWriteAndRead for the FPGA bus, with command 0x2A and multi-packet
            // forms 0x2B and 0x2C.
            string msg = "writeCount = " + writeCount.ToString() + (writeCount > 0 ? ", writeBuffer[] = " : "");
            for (int ndx = 0; ndx < writeCount; ndx++)
            {
                msg += "0x" + writeBuffer[ndx].ToString("X2");

                if (writeCount - ndx > 1) msg += ", ";
            }

            _log.LogEntryStart(_ActiveBoard, GetMethodName("FPGAI2CWriteAndRead"), msg);

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            if (writeCount > 60)
            {
                if (_ActiveBoard.DeviceType == DeviceTypes.CMOD)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
                else if (readCount > 0)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
                else
                    return FPGAI2CWriteLong(slaveAddress, ref writeBuffer, writeCount);
            }
            else if (readCount > 60)
            {
                return FPGAI2CReadLong(slaveAddress, ref writeBuffer, ref readBuffer, writeCount, readCount);
            }

            byte[] txBuffer = new byte[65];
            txBuffer[0] = 0x00;
            txBuffer[1] = 0x2A;
            txBuffer[2] = slaveAddress;
            txBuffer[3] = writeCount;
            txBuffer[4] = readCount;

            // set the data payload in the Tx Buffer
            for (int ndx = 0; ndx < writeCount; ndx++) txBuffer[ndx + 5] = writeBuffer[ndx];

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // See if it is responding
            if (rxBuf[1] != 0x2A)
            {
                _log.LogEntryFinish(false);
                return false;
            }

            if (rxBuf[3] == 0)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            if (readCount > 0)
            {
                msg = "readCount = " + readCount.ToString() + ", readBuffer[] = ";
                for (int ndx = 0; ndx < readCount; ndx++)
                {
                    // retrieve the read packet
                    readBuffer[ndx] = rxBuf[ndx + 5];
                    msg += "0x" + readBuffer[ndx].ToString("X2");

                    if (readCount - ndx > 1) msg += ", ";
                }

                _log.LogEntryFinish(true, msg);

                return true;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Same packetization as DutI2CWriteLong under command 0x2B. For example, writeCount 61
        /// gives 2 packets of 59 and 2 bytes.
        /// </summary>
        private bool FPGAI2CWriteLong(byte slaveAddress, ref byte[] writeBuffer, byte writeCount)
        {
            byte[] txBuffer = new byte[65];

            byte totalPackets = (byte)(((writeCount - 1) / 59) + 1);
            byte writeLength;

            for (byte pkt = 1; pkt <= totalPackets; pkt++)
            {
                txBuffer[0] = 0x00;
                txBuffer[1] = 0x2B;
                txBuffer[2] = slaveAddress;
                txBuffer[3] = writeCount;
                txBuffer[4] = pkt;
                txBuffer[5] = totalPackets;

                if (pkt == totalPackets)
                {
                    writeLength = (byte)(writeCount - (pkt - 1) * 59);
                }
                else
                {
                    writeLength = 59;
                }

                for (int ndx = 0; ndx < writeLength; ndx++)
                    txBuffer[ndx + 6] = writeBuffer[(pkt - 1) * 59 + ndx];

                // Send the write  
                if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
                // See if it is responding
                if (rxBuf[1] != 0x2B)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }

                if (rxBuf[3] == 0)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Same paging as DutI2CReadLong under command 0x2C. For example, readCount 255 gives (254
        /// / 60) + 1 = 5 packets, the last storing 15 bytes at indexes 240 to 254.
        /// </summary>
        private bool FPGAI2CReadLong(byte slaveAddress, ref byte[] writeBuffer, ref byte[] readBuffer, byte writeCount, byte readCount)
        {
            if (writeCount > 59) return false;

            StringBuilder sb = new StringBuilder("readCount = " + readCount.ToString() + ", readBuffer[] = ");

            byte[] txBuffer = new byte[65];

            byte totalPackets = (byte)(((readCount - 1) / 60) + 1);

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x2C;
            txBuffer[2] = slaveAddress;
            txBuffer[3] = writeCount;
            txBuffer[4] = readCount;
            txBuffer[5] = 0;  // packet index

            for (int ndx = 0; ndx < writeCount; ndx++)
                txBuffer[ndx + 6] = writeBuffer[ndx];

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false);
                return false;
            }

            // See if it is responding
            if (rxBuf[1] != 0x2C)
            {
                _log.LogEntryFinish(false);
                return false;
            }

            if (rxBuf[2] == 0)
            {
                _log.LogEntryFinish(false);
                return false;
            }

            for (int ndx = 0; ndx < 60; ndx++)
            {
                // retrieve the read packet
                readBuffer[ndx] = rxBuf[ndx + 5];
                sb.Append("0x" + rxBuf[ndx + 5].ToString("X2") + ", ");

            }

            for (int pkt = 1; pkt < totalPackets; pkt++)
            {
                txBuffer[0] = 0x00;
                txBuffer[1] = 0x2C;
                txBuffer[2] = slaveAddress;
                txBuffer[3] = writeCount;
                txBuffer[4] = readCount;
                txBuffer[5] = (byte)pkt;

                // Send the write  
                if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
                // See if it is responding
                if (rxBuf[1] != 0x2C)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }

                if (rxBuf[2] == 0)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }

                for (int ndx = 0; ndx < 60; ndx++)
                {
                    // retrieve the read packet
                    if ((ndx + (60 * pkt)) >= readCount)
                    {
                        _log.LogEntryFinish(true, sb.ToString());
                        return true;
                    }

                    readBuffer[ndx + (60 * pkt)] = rxBuf[ndx + 5];
                    sb.Append("0x" + rxBuf[ndx + 5].ToString("X2") + ", ");

                }
            }

            _log.LogEntryFinish(true, sb.ToString());
            return true;
        }
        
        /// <summary>
        /// Sends all six voltages and the enable byte in one 0x30 report. GetBoardSupplies uses the
        /// same command code with byte 3 set to 0x00 instead of 0x3F. The log text reads the
        /// supplies object before the board checks, so supplies must not be null.
        /// </summary>
        public bool SetBoardSupplies(BoardSupplies supplies)
        {
            byte[] txBuffer = new byte[65];
            string msg =  "AVDD: " + supplies.AVDD.ToString("F2") + "V - " + (supplies.EN_AVDD ? "Enabled, " : "Disabled, ") +
                          "DVDD: " + supplies.DVDD.ToString("F2") + "V - " + (supplies.EN_DVDD ? "Enabled, " : "Disabled, ") +
                          "DVDDIO: " + supplies.DVDDIO.ToString("F2") + "V - " + (supplies.EN_DVDDIO ? "Enabled, " : "Disabled, ") +
                          "HPVDD: " + supplies.HPVDD.ToString("F2") + "V - " + (supplies.EN_HPVDD ? "Enabled, " : "Disabled, ") +
                          "I2CVDD: " + supplies.I2CVDD.ToString("F2") + "V, " +
                          "IOVDD: " + supplies.IOVDD.ToString("F2") + "V, " +
                          "3V3: " + (supplies.EN_3V3 ? "Enabled, " : "Disabled, ") +
                          "5V: " + (supplies.EN_5V ? "Enabled" : "Disabled, ") +
                          "Configuration: " + (supplies.SupplyAuto ? "Automatic" : "Manual"); 

            _log.LogEntryStart(_ActiveBoard, "SetBoardSupplies", msg);

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x30;
            // Byte 2 carries the automatic-configuration choice as 1 or 0.
            txBuffer[2] = (byte)(supplies.SupplyAuto ? 1 : 0);
            txBuffer[3] = 0x3F;
            txBuffer[4] = supplies.enables;

            // Each voltage takes four bytes in host float order at offsets 5, 9, 13, 17, 21 and
            // 25, the same offsets GetBoardSupplies reads back.
            Array.Copy(BitConverter.GetBytes((Single)supplies.AVDD), 0, txBuffer, 5, 4);
            Array.Copy(BitConverter.GetBytes((Single)supplies.DVDD), 0, txBuffer, 9, 4);
            Array.Copy(BitConverter.GetBytes((Single)supplies.DVDDIO), 0, txBuffer, 13, 4);
            Array.Copy(BitConverter.GetBytes((Single)supplies.HPVDD), 0, txBuffer, 17, 4);
            Array.Copy(BitConverter.GetBytes((Single)supplies.I2CVDD), 0, txBuffer, 21, 4);
            Array.Copy(BitConverter.GetBytes((Single)supplies.IOVDD), 0, txBuffer, 25, 4);

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 0x01)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Reads the board's supply settings into the caller's object, which is changed in place,
        /// for any device, not only the active one. During discovery it is called with the new
        /// device's SupplyVoltages before that device is added to the list.
        /// </summary>
        private bool GetBoardSupplies(BoardSupplies supplies, DeviceInfo dev)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(dev, "GetBoardSupplies");

            // A null device is still logged, because LogEntryStart has already run.
            if (dev == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (dev.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x30;
            txBuffer[3] = 0x00;

            // Send the write  
            if (!USBSendAndReceive(ref dev, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 0x01)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            // Same float offsets that SetBoardSupplies writes, followed by the enable bits from
            // byte 4.
            supplies.AVDD   = BitConverter.ToSingle(rxBuf, 5);
            supplies.DVDD   = BitConverter.ToSingle(rxBuf, 9);
            supplies.DVDDIO = BitConverter.ToSingle(rxBuf, 13);
            supplies.HPVDD  = BitConverter.ToSingle(rxBuf, 17);
            supplies.I2CVDD = BitConverter.ToSingle(rxBuf, 21);
            supplies.IOVDD  = BitConverter.ToSingle(rxBuf, 25);
            supplies.enables = rxBuf[4];
            supplies.SupplyAuto = rxBuf[2] != 0;

            string msg =  "AVDD: " + supplies.AVDD.ToString("F2") + "V - " + (supplies.EN_AVDD ? "Enabled, " : "Disabled, ") +
                          "DVDD: " + supplies.DVDD.ToString("F2") + "V - " + (supplies.EN_DVDD ? "Enabled, " : "Disabled, ") +
                          "DVDDIO: " + supplies.DVDDIO.ToString("F2") + "V - " + (supplies.EN_DVDDIO ? "Enabled, " : "Disabled, ") +
                          "HPVDD: " + supplies.HPVDD.ToString("F2") + "V - " + (supplies.EN_HPVDD ? "Enabled, " : "Disabled, ") +
                          "I2CVDD: " + supplies.I2CVDD.ToString("F2") + "V - " + (supplies.EN_I2CVDD ? "Enabled, " : "Disabled, ") +
                          "IOVDD: " + supplies.IOVDD.ToString("F2") + "V - " + (supplies.EN_IOVDD ? "Enabled, " : "Disabled, ") +
                          "3V3: " + (supplies.EN_3V3 ? "Enabled, " : "Disabled, ") +
                          "5V: " + (supplies.EN_5V ? "Enabled" : "Disabled, ") +
                          "Configuration: " + (supplies.SupplyAuto ? "Automatic" : "Manual"); 

            _log.LogEntryFinish(true, msg);
            return true;
        }

        /// <summary>
        /// Applies the private reader to the active board. A null active board is handled inside,
        /// with a logged failure.
        /// </summary>
        public bool GetBoardSupplies(BoardSupplies supplies)
        {
            // wrap the internal function to hide the device parameter
            return GetBoardSupplies(supplies, _ActiveBoard);
        }

        /// <summary>
        /// Command 0x33 is shared by the DAI setters and GetDAIInfo. Each setter writes its value
        /// and a 1 in the following byte: bytes 3 and 4 for mode, 5 and 6 for enables, 7 and 8 for
        /// source. A request with none of those 1s is a plain read. This setter does not check the
        /// reply's status byte.
        /// </summary>
        public bool EnableDAIOutputs(bool enable)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "EnableDAIOutputs", enable ? "Enabled" : "Disabled");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x33;
            // 0x13 is the union of the three bits that the other overload sets one by one: 0x10
            // for MCLK, 0x01 for BCLK/LRCLK and 0x02 for DOUT.
            txBuffer[5] = (byte)(enable ? 0x13 : 0x00);
            txBuffer[6] = 1;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Sets each DAI output separately. For example, MCLK and DOUT on with BCLK off gives an
        /// enable byte of 0x12.
        /// </summary>
        public bool EnableDAIOutputs(bool mclk, bool bclk, bool dout)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "EnableDAIOutputs", "MCLK = " + (mclk ? "on" : "off") + ", BCLK / LRCLK = " + (bclk ? "on" : "off") + ", DOUT = " + (dout ? "on" : "off"));

            #region Property Checks

            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x33;
            txBuffer[5] = (byte)(mclk ? 0x10 : 0x00);
            txBuffer[5] |= (byte)(bclk ? 0x01 : 0x00);
            txBuffer[5] |= (byte)(dout ? 0x02 : 0x00);
            txBuffer[6] = 1;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Bit 7 of byte 3 stays 0 in this overload. The other overload sets that bit for BCLK
        /// inversion.
        /// </summary>
        public bool SetDAIMode(DAI_MODE mode)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "SetDAIMode", mode.ToString());

            #region Property Checks

            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x33;
            txBuffer[3] = (byte)mode;
            txBuffer[4] = 1;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        public bool SetDAIMode(DAI_MODE mode, bool bclkInvert)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "SetDAIMode", mode.ToString());

            #region Property Checks

            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x33;
            txBuffer[3] = (byte)mode;
            // The inversion flag shares the mode byte. For example, DAI_8CH_32BIT_TDM0_MASTER (4)
            // with inversion goes out as 0x84.
            txBuffer[3] |= (byte)(bclkInvert ? 0x80 : 0x00);
            txBuffer[4] = 1;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Plain 0x33 read. The mode is the low nibble of byte 3, with the inversion bit masked
        /// off, the enables are byte 5 and the source is byte 7. For example, byte 3 = 0x84 decodes
        /// to mode 4 here.
        /// </summary>
        public bool GetDAIInfo(ref DAI_MODE mode, ref byte enables, ref DAI_PB_SOURCE src)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "GetDAIInfo");

            #region Property Checks

            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x33;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 0x01)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            mode = (DAI_MODE)(rxBuf[3] & 0x0F);
            enables = rxBuf[5];
            src = (DAI_PB_SOURCE)rxBuf[7];

            _log.LogEntryFinish(true, "Mode = " + mode.ToString() + ", source = " + src.ToString() + ", enables = 0x" + enables.ToString("X2"));

            return true;
        }

        /// <summary>
        /// Same read as the shorter overload. It also reports bit 7 of byte 3 as the BCLK inversion
        /// flag.
        /// </summary>
        public bool GetDAIInfo(ref DAI_MODE mode, ref byte enables, ref DAI_PB_SOURCE src, ref bool bclkInvert)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "GetDAIInfo");

            #region Property Checks

            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x33;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 0x01)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            mode = (DAI_MODE)(rxBuf[3] & 0x0F);
            bclkInvert = (rxBuf[3] & 0x80) != 0;
            enables = rxBuf[5];
            src = (DAI_PB_SOURCE)rxBuf[7];

            _log.LogEntryFinish(true, "Mode = " + mode.ToString() + ", source = " + src.ToString() + ", enables = 0x" + enables.ToString("X2"));

            return true;
        }


        /// <summary>
        /// Sets only the playback source, in byte 7 with its flag in byte 8. The reply status is
        /// not checked.
        /// </summary>
        public bool SetPlaybackSource(DAI_PB_SOURCE src)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "SetPlaybackSource", src.ToString());

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false,"Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x33;
            txBuffer[7] = (byte)src;
            txBuffer[8] = 1;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Command 0x34: byte 3 = 1 applies the playback map in bytes 5 to 8, and byte 4 = 1
        /// applies the record map in bytes 9 to 12. The reply carries both maps. The passed object
        /// is overwritten with the playback map the board returned, which may differ from the one
        /// requested.
        /// </summary>
        public bool SetDAIPlaybackChannelMap(DAIChannelMap map)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "SetDAIPlaybackChannelMap");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x34;
            txBuffer[3] = 1;
            txBuffer[5] = map.GetByte(0);
            txBuffer[6] = map.GetByte(1);
            txBuffer[7] = map.GetByte(2);
            txBuffer[8] = map.GetByte(3);

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 0x01)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            map.SetByte(0, rxBuf[5]);
            map.SetByte(1, rxBuf[6]);
            map.SetByte(2, rxBuf[7]);
            map.SetByte(3, rxBuf[8]);

            _log.LogEntryFinish(true, "Playback map = 0x" + map.GetWord().ToString("X8"));

            return true;
        }

        public bool SetDAIRecordChannelMap(DAIChannelMap map)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "SetDAIRecordChannelMap");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x34;
            // Only the record flag is set, so the playback map in the reply is ignored here.
            txBuffer[4] = 1;
            txBuffer[9] = map.GetByte(0);
            txBuffer[10] = map.GetByte(1);
            txBuffer[11] = map.GetByte(2);
            txBuffer[12] = map.GetByte(3);

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 0x01)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            // The board's reply is read back from the record-map position at bytes 9 to 12.
            map.SetByte(0, rxBuf[9]);
            map.SetByte(1, rxBuf[10]);
            map.SetByte(2, rxBuf[11]);
            map.SetByte(3, rxBuf[12]);

            _log.LogEntryFinish(true, "Record map = 0x" + map.GetWord().ToString("X8"));

            return true;
        }

        /// <summary>
        /// Sets both flags so that both maps are applied in one exchange. Both objects are then
        /// overwritten with the board's echo.
        /// </summary>
        public bool SetDAIChannelMaps(DAIChannelMap pbMap, DAIChannelMap recMap)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "SetDAIChannelMaps");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x34;
            txBuffer[3] = 1;
            txBuffer[4] = 1;
            txBuffer[5] = pbMap.GetByte(0);
            txBuffer[6] = pbMap.GetByte(1);
            txBuffer[7] = pbMap.GetByte(2);
            txBuffer[8] = pbMap.GetByte(3);
            txBuffer[9] = recMap.GetByte(0);
            txBuffer[10] = recMap.GetByte(1);
            txBuffer[11] = recMap.GetByte(2);
            txBuffer[12] = recMap.GetByte(3);

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 0x01)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            pbMap.SetByte(0, rxBuf[5]);
            pbMap.SetByte(1, rxBuf[6]);
            pbMap.SetByte(2, rxBuf[7]);
            pbMap.SetByte(3, rxBuf[8]);

            recMap.SetByte(0, rxBuf[9]);
            recMap.SetByte(1, rxBuf[10]);
            recMap.SetByte(2, rxBuf[11]);
            recMap.SetByte(3, rxBuf[12]);

            _log.LogEntryFinish(true, "Playback map = 0x" + pbMap.GetWord().ToString("X8") + "; Record map = 0x" + recMap.GetWord().ToString("X8"));

            return true;
        }

        /// <summary>
        /// Neither flag is set, so this only reads. The objects passed in are filled in place, so
        /// both must already exist.
        /// </summary>
        public bool GetDAIChannelMaps(ref DAIChannelMap pbMap, ref DAIChannelMap recMap)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "GetDAIChannelMaps");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x34;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 0x01)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            pbMap.SetByte(0, rxBuf[5]);
            pbMap.SetByte(1, rxBuf[6]);
            pbMap.SetByte(2, rxBuf[7]);
            pbMap.SetByte(3, rxBuf[8]);

            recMap.SetByte(0, rxBuf[9]);
            recMap.SetByte(1, rxBuf[10]);
            recMap.SetByte(2, rxBuf[11]);
            recMap.SetByte(3, rxBuf[12]);

            _log.LogEntryFinish(true, "Playback map = 0x" + pbMap.GetWord().ToString("X8") + "; Record map = 0x" + recMap.GetWord().ToString("X8"));

            return true;
        }

        /// <summary>
        /// Command 0x38 with byte 3 = 1 sends the requested frequency as a single-precision float.
        /// The board replies with the frequency it achieved, which is returned and raised through
        /// MCLKChanged. The float limits precision: 24576000 survives exactly, but values needing
        /// more than about 7 significant digits are rounded before sending.
        /// </summary>
        public bool SetMclkFrequency(double setFreq, ref double actFreq)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, GetMethodName("SetMclkFrequency"), setFreq.ToString("F6"));

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[1] = 0x38;
            txBuffer[3] = 1;
            Array.Copy(BitConverter.GetBytes((float)setFreq), 0, txBuffer, 5, 4);


            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // Any status other than 1 returns false, and actFreq keeps its previous value.
            if (rxBuf[2] != 0x01)
            {
                return false;
            }

            actFreq = BitConverter.ToSingle(rxBuf, 5);
            MCLKChanged?.Invoke(this, actFreq);

            _log.LogEntryFinish(true, "Actual frequency = " + actFreq.ToString("F6") + "Hz");
            return true;
        }

        /// <summary>
        /// Convenience overload that discards the achieved frequency. MCLKChanged still reports it.
        /// </summary>
        public bool SetMclkFrequency(double setFreq)
        {
            double actFreq = 0;
            return SetMclkFrequency(setFreq, ref actFreq);
        }

        /// <summary>
        /// Byte 3 = 0 turns the same 0x38 command into a read of the current frequency from bytes 5
        /// to 8.
        /// </summary>
        public bool GetMclkFrequency(ref double freq)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, GetMethodName("GetMclkFrequency"));

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[1] = 0x38;
            txBuffer[3] = 0;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 0x01)
            {
                return false;
            }

            freq = BitConverter.ToSingle(rxBuf, 5);

            _log.LogEntryFinish(true, "MCLK frequency = " + freq.ToString("F6") + "Hz");
            return true;
        }

        /// <summary>
        /// Command 0x3A carries per-channel values in bytes 9 to 40, four bytes per channel, and
        /// byte 4 holds a mask of which slots to apply. For example, channel 3 sets mask 0x08 and
        /// writes its value at bytes 21 to 24 (3 × 4 + 9). Other slots stay zero but are ignored
        /// because their mask bits are clear.
        /// </summary>
        public bool SetSgenEpsilon(int channel, int epsilonValue)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "SetSgenEpsilon", "Channel " + channel.ToString() + ", value = 0x" + epsilonValue.ToString("X8"));

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            // Channels 0 to 7, because the mask is a single byte.
            if (channel < 0 || channel > 7)
            {
                _log.LogEntryFinish(false, "Channel " + channel.ToString() + " is out of range");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x3A;
            txBuffer[4] = (byte)(1 << channel);

            int txNdx = channel * 4 + 9;

            // Epsilon arrives little endian and be loaded into RAM big endian (so top byte of RAM is least significant byte of epsilon)
            txBuffer[txNdx++] = (byte)(epsilonValue & 0xFF);
            txBuffer[txNdx++] = (byte)((epsilonValue >> 8) & 0xFF);
            txBuffer[txNdx++] = (byte)((epsilonValue >> 16) & 0xFF);
            txBuffer[txNdx++] = (byte)((epsilonValue >> 24) & 0xFF);

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Mask 0xFF applies all eight slots in one report. Only the first 8 array entries are
        /// sent, even if the array is longer.
        /// </summary>
        public bool SetSgenEpsilon(int[] epsilonValues)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "SetSgenEpsilon");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            if (epsilonValues.Length < 8)
            {
                _log.LogEntryFinish(false, "Epsilon value array must have at least 8 elements");
                return false;
            }

            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x3A;
            txBuffer[4] = 0xFF;

            int txNdx = 9;
            for (int ndx = 0; ndx < 8; ndx++)
            {
                // Epsilon arrives little endian and be loaded into RAM big endian (so top byte of RAM is least significant byte of epsilon)
                txBuffer[txNdx++] = (byte)(epsilonValues[ndx] & 0xFF);
                txBuffer[txNdx++] = (byte)((epsilonValues[ndx] >> 8) & 0xFF);
                txBuffer[txNdx++] = (byte)((epsilonValues[ndx] >> 16) & 0xFF);
                txBuffer[txNdx++] = (byte)((epsilonValues[ndx] >> 24) & 0xFF);
            }

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Same layout as SetSgenEpsilon, under command 0x3B. For example, channel 7 sets mask 0x80
        /// and writes bytes 37 to 40.
        /// </summary>
        public bool SetSgenLevel(int channel, int levelValue)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "SetSgenLevel", "Channel " + channel.ToString() + ", value = 0x" + levelValue.ToString("X8"));

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            if (channel < 0 || channel > 7)
            {
                _log.LogEntryFinish(false, "Channel " + channel.ToString() + " is out of range");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x3B;
            txBuffer[4] = (byte)(1<<channel);

            int txNdx = channel * 4 + 9;

            // Epsilon arrives little endian and be loaded into RAM big endian (so top byte of RAM is least significant byte of epsilon)
            txBuffer[txNdx++] = (byte)(levelValue & 0xFF);
            txBuffer[txNdx++] = (byte)((levelValue >> 8) & 0xFF);
            txBuffer[txNdx++] = (byte)((levelValue >> 16) & 0xFF);
            txBuffer[txNdx++] = (byte)((levelValue >> 24) & 0xFF);

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Mask 0xFF applies all eight levels, one four-byte little-endian slot each from byte 9.
        /// </summary>
        public bool SetSgenLevel(int[] levelValues)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "SetSgenLevel");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            if (levelValues.Length < 8)
            {
                _log.LogEntryFinish(false, "Level value array must have at least 8 elements");
                return false;
            }

            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x3B;
            txBuffer[4] = 0xFF;

            int txNdx = 9;
            for (int ndx = 0; ndx < 8; ndx++)
            {
                // Epsilon arrives little endian and be loaded into RAM big endian (so top byte of RAM is least significant byte of epsilon)
                txBuffer[txNdx++] = (byte)(levelValues[ndx] & 0xFF);
                txBuffer[txNdx++] = (byte)((levelValues[ndx] >> 8) & 0xFF);
                txBuffer[txNdx++] = (byte)((levelValues[ndx] >> 16) & 0xFF);
                txBuffer[txNdx++] = (byte)((levelValues[ndx] >> 24) & 0xFF);
            }

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Shares command 0x3A with the epsilon setter but uses byte 3 as the mode mask and bytes 5
        /// to 8 as a 32-bit little-endian word holding one 4-bit mode per channel. For example,
        /// channel 2 with SQUARE (2) gives mask 0x04 and value 2 &lt;&lt; 8 = 0x200, so byte 6 =
        /// 0x02 and the other bytes are 0.
        /// </summary>
        public bool SetSgenMode(int channel, SGEN_MODE mode)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "SetSgenMode", "Channel " + channel.ToString() + ", mode = " + mode.ToString());

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            if (channel < 0 || channel > 7)
            {
                _log.LogEntryFinish(false, "Channel " + channel.ToString() + " is out of range");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x3A;
            txBuffer[3] = (byte)(1 << channel);

            // Shifting by channel × 4 places the mode in that channel's nibble.
            int value = (int)mode;
            value <<= channel * 4;
            txBuffer[5] = (byte)(value & 0xFF);
            txBuffer[6] = (byte)((value >> 8) & 0xFF);
            txBuffer[7] = (byte)((value >> 16) & 0xFF);
            txBuffer[8] = (byte)((value >> 24) & 0xFF);

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Assigns modes to each signal generator channel.  modes[0] is the mode for channel 1, etc.
        /// </summary>
        /// <param name="modes"></param>
        /// <returns></returns>
        public bool SetSgenMode(SGEN_MODE[] modes)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "SetSgenMode");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            if (modes.Length < 8)
            {
                _log.LogEntryFinish(false, "Epsilon value array must have at least 8 elements");
                return false;
            }

            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x3A;
            txBuffer[3] = 0xFF;

            int value = 0;
            // Builds the word from channel 7 down, so channel 0 ends in the lowest nibble. For
            // example, modes {SINE, SQUARE, DISABLED, …} give 0x21, sent as byte 5 = 0x21.
            for (int ndx = 7; ndx >= 0; ndx--)
            {
                value <<= 4;
                value |= (int)modes[ndx];
            }

            txBuffer[5] = (byte)(value & 0xFF);
            txBuffer[6] = (byte)((value >> 8) & 0xFF);
            txBuffer[7] = (byte)((value >> 16) & 0xFF);
            txBuffer[8] = (byte)((value >> 24) & 0xFF);

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Plain 0x3A read. The reply carries all eight epsilons little-endian at bytes 9 to 40,
        /// the same layout the setters write. The array is filled in place and must have at least 8
        /// elements.
        /// </summary>
        public bool GetSgenEpsilons(ref int[] epsilonValues)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "GetSgenEpsilons");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            if (epsilonValues.Length < 8)
            {
                _log.LogEntryFinish(false, "Epsilon value array must have at least 8 elements");
                return false;
            }

            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x3A;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            // Epsilon arrives little endian and be loaded into RAM big endian (so top byte of RAM is least significant byte of epsilon)
            int rxNdx = 9;
            // Each value is reassembled from four little-endian bytes. The top byte shifted by 24
            // can make the int negative.
            for (int ndx = 0; ndx < 8; ndx++)
            {
                epsilonValues[ndx] = rxBuf[rxNdx++];
                epsilonValues[ndx] |= rxBuf[rxNdx++] << 8;
                epsilonValues[ndx] |= rxBuf[rxNdx++] << 16;
                epsilonValues[ndx] |= rxBuf[rxNdx++] << 24;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Same read under command 0x3B, returning the eight levels.
        /// </summary>
        public bool GetSgenLevels(ref int[] levelValues)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "GetSgenLevels");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            if (levelValues.Length < 8)
            {
                _log.LogEntryFinish(false, "Level value array must have at least 8 elements");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x3B;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            // Epsilon arrives little endian and be loaded into RAM big endian (so top byte of RAM is least significant byte of epsilon)
            int rxNdx = 9;
            for (int ndx = 0; ndx < 8; ndx++)
            {
                levelValues[ndx] = rxBuf[rxNdx++];
                levelValues[ndx] |= rxBuf[rxNdx++] << 8;
                levelValues[ndx] |= rxBuf[rxNdx++] << 16;
                levelValues[ndx] |= rxBuf[rxNdx++] << 24;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Reads the mode word from bytes 5 to 8 of a plain 0x3A read and takes one nibble per
        /// channel, low nibble first.
        /// </summary>
        public bool GetSgenModes(ref SGEN_MODE[] modes)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "GetSgenModes");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            if (modes.Length < 8)
            {
                _log.LogEntryFinish(false, "Mode value array must have at least 8 elements");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x3A;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            // The four reply bytes form the same little-endian word that SetSgenMode packs.
            int value = rxBuf[5] | (rxBuf[6] << 8) | (rxBuf[7] << 16) | (rxBuf[8] << 24);

            for (int ndx = 0; ndx < 8; ndx++)
            {
                // Six modes are defined, so nibbles 0 to 5 map directly and 6 to 15 become SINE.
                // For example, 0x21 gives channel 0 SINE, channel 1 SQUARE and the rest DISABLED.
                if ((value & 0x0F) < Enum.GetValues(typeof(SGEN_MODE)).Length)
                    modes[ndx] = (SGEN_MODE)(value & 0x0F);
                else
                    modes[ndx] = SGEN_MODE.SINE;

                value >>= 4;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Command 0x40 returns bytes 3 and 4 as an unsigned 16-bit value in host byte order. The
        /// status byte is not checked.
        /// </summary>
        public bool GetIDPinVoltage(ref UInt16 val)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "GetIDPinVoltage");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x40;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            val = BitConverter.ToUInt16(rxBuf, 3);

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Makes no USB call and returns the version cached during discovery. It does not check for
        /// UNSUPPORTED boards.
        /// </summary>
        public bool GetFirmwareVersion(ref Int16 fwver)
        {
            _log.LogEntryStart(_ActiveBoard, "GetFirmwareVersion");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }
            #endregion

            fwver = _ActiveBoard.FWVersion;
            // Logged as major.minor in hex. For example, 0x0118 is logged as "1.18".
            _log.LogEntryFinish(true, "Version " + GetFwVersionString(fwver));
            return true;
        }

        /// <summary>
        /// Same request as GetNVMInfoFromDevice, but it fills the caller's struct and logs the
        /// layout. It does not update _ActiveBoard.NvmInfo, which NVMReadAll, NVMWriteAll and
        /// NVMExecuteSequence rely on.
        /// </summary>
        public bool NVMGetInfo(ref NVMInfo info)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "NVMGetInfo");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x48;
            txBuffer[2] = 0x55;
            txBuffer[3] = 0xAA;

            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 1)
            {
                info.NVMAvailable = false;
                _log.LogEntryFinish(true, "NVM not available");
                return true;
            }

            info.NVMAvailable = true;
            info.RowSize = ShortFromBytes(ref rxBuf, 3);
            info.PageSize = ShortFromBytes(ref rxBuf, 5);
            info.SequenceSize = ShortFromBytes(ref rxBuf, 7);
            info.PacketSize = ShortFromBytes(ref rxBuf, 9);
            info.NVMSize_kB = ShortFromBytes(ref rxBuf, 11);
            info.SequenceCount = ShortFromBytes(ref rxBuf, 13);
            info.PacketCount = ShortFromBytes(ref rxBuf, 15);
            info.SequenceStartRow = ShortFromBytes(ref rxBuf, 17);
            info.PacketStartRow = ShortFromBytes(ref rxBuf, 19);

            string msg = "Nonvolatile memory available. ";
            msg += "Total NVM size = " + info.NVMSize.ToString() + " bytes; ";
            msg += "Page size = " + info.PageSize.ToString() + " bytes; ";
            msg += "Row size = " + info.RowSize.ToString() + " bytes; ";
            msg += "Packet size = " + info.PacketSize.ToString() + " bytes; ";
            msg += "Sequence size = " + info.SequenceSize.ToString() + " bytes; ";
            msg += "Packet count = " + info.PacketCount.ToString() + " packets; ";
            msg += "Sequence count = " + info.SequenceCount.ToString() + " sequences; ";
            msg += "Packet start row = " + info.PacketStartRow.ToString() + "; ";
            msg += "Sequence start row = " + info.SequenceStartRow.ToString() + "."; 

            _log.LogEntryFinish(true, msg);

            return true;
        }

        /// <summary>
        /// Command 0x49 with a fixed four-byte sequence after the code. Status 1 means the sequence
        /// area was erased. NVMWriteAll calls this before writing.
        /// </summary>
        public bool NVMEraseSequenceData()
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, GetMethodName("NVMEraseSequenceData"));

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x49;
            txBuffer[2] = 0xAA;
            txBuffer[3] = 0x99;
            txBuffer[4] = 0x66;
            txBuffer[5] = 0x55;

            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            _log.LogEntryFinish(true, "Sequence memory successfully erased");
            return true;
        }

        /// <summary>
        /// Reads data.Length bytes from address in chunks of up to 60 with command 0x4B. The 24-bit
        /// address goes little-endian in bytes 2 to 4. For example, 150 bytes at 0x100 are read as
        /// 60, 60 and 30 bytes at 0x100, 0x13C and 0x178. No logging happens here; callers log.
        /// </summary>
        private bool NVMRead(byte[] data, int address)
        {
            int length = data.Length;
            int readCount;
            byte[] txBuffer = new byte[65];

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x4B;

            int txNdx = 0;
            while (txNdx < length)
            {
                txBuffer[2] = (byte)(address & 0xFF);
                txBuffer[3] = (byte)((address >> 8) & 0xFF);
                txBuffer[4] = (byte)((address >> 16) & 0xFF);

                // Only the address is sent. The chunk length is chosen here and used only when
                // copying from the reply.
                readCount = (length - txNdx) > 60 ? 60 : length - txNdx;

                if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
                {
                    return false;
                }

                // The reply must echo the low address byte in byte 2, and only that byte is
                // compared.
                if (rxBuf[2] != txBuffer[2])
                {
                    return false;
                }

                Array.Copy(rxBuf, 5, data, txNdx, readCount);

                txNdx += readCount;
                address += readCount;
            }

            return true;
        }

        /// <summary>
        /// Sequences are read back-to-back from address 0, and packets from row PacketStartRow. This
        /// layout must agree with the one NVMWriteAll writes.
        /// </summary>
        public bool NVMReadAll(out NVMSequence[] sequences, out NVMPacket[] packets)
        {
            _log.LogEntryStart(_ActiveBoard, GetMethodName("NVMReadAll"));

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                sequences = null;
                packets = null;
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                sequences = null;
                packets = null;
                return false;
            }

            // Relies on the NVM layout cached at discovery. A board without NVM fails here without
            // any USB traffic.
            if (!_ActiveBoard.NvmInfo.NVMAvailable)
            {
                _log.LogEntryFinish(false, "Connected board does not support sequence storage");
                sequences = null;
                packets = null;
                return false;
            }
            #endregion

            NVMInfo info = _ActiveBoard.NvmInfo;

            sequences = new NVMSequence[info.SequenceCount];
            packets = new NVMPacket[info.PacketCount];

            // Progress runs from 0 to SequenceCount + PacketCount, one step per sequence or packet
            // read.
            ProgressEventArgs progressEventArgs = new ProgressEventArgs();
            int progCount = 0;

            progressEventArgs.Action = ProgressEventArgs.ActionType.SetMaximum;
            progressEventArgs.Value = sequences.Length + packets.Length;
            Progress?.Invoke(this, progressEventArgs);

            progressEventArgs.Action = ProgressEventArgs.ActionType.SetValue;
            progressEventArgs.Value = progCount;
            Progress?.Invoke(this, progressEventArgs);

            // Sequences sit back to back from address 0, each SequenceSize bytes long.
            int address = 0;

            for (int ndx = 0; ndx < sequences.Length; ndx++)
            {
                byte[] dataBuf = new byte[info.SequenceSize];
                if (!NVMRead(dataBuf, address))
                {
                    _log.LogEntryFinish(false, "Error reading data at address 0x" + address.ToString("X4"));
                    // Every failure path nulls both outputs, so the caller never receives a partly
                    // filled set.
                    sequences = null;
                    packets = null;
                    return false;
                }
                sequences[ndx] = new NVMSequence(info.SequenceSize);
                sequences[ndx].StoreData(dataBuf, 0, 0, dataBuf.Length);
                address += dataBuf.Length;

                progressEventArgs.Action = ProgressEventArgs.ActionType.SetValue;
                progressEventArgs.Value = ++progCount;
                Progress?.Invoke(this, progressEventArgs);
            }

            // Packets start at PacketStartRow × RowSize. For example, row 16 with 256-byte rows
            // gives address 4096.
            address = info.PacketStartRow * info.RowSize;
            for (int ndx = 0; ndx < packets.Length; ndx++)
            {
                byte[] dataBuf = new byte[info.PacketSize];
                if (!NVMRead(dataBuf, address))
                {
                    _log.LogEntryFinish(false, "Error reading data at address 0x" + address.ToString("X4"));
                    sequences = null;
                    packets = null;
                    return false;
                }
                packets[ndx] = new NVMPacket(info.PacketSize);
                packets[ndx].StoreData(dataBuf, 0, 0, dataBuf.Length);
                address += dataBuf.Length;

                progressEventArgs.Action = ProgressEventArgs.ActionType.SetValue;
                progressEventArgs.Value = ++progCount;
                Progress?.Invoke(this, progressEventArgs);
            }

            _log.LogEntryFinish(true, "Sequence memory successfully read");
            return true;
        }

        /// <summary>
        /// Writes buf to NVM from address 0 in 60-byte chunks with command 0x4A. The address goes
        /// little-endian in bytes 2 to 4 and the data from byte 5. The image must not exceed
        /// NVMSize. For example, 4100 bytes go out as 68 full chunks plus one of 20.
        /// </summary>
        private bool NVMWriteBuffer(byte[] buf)
        {
            if (_ActiveBoard == null || !_ActiveBoard.NvmInfo.NVMAvailable)
                return false;

            NVMInfo info = _ActiveBoard.NvmInfo;
            int totalCount = buf.Length;

            // An oversize image is refused before any write, so nothing on the board changes.
            if (totalCount > info.NVMSize)
                return false;

            int txNdx = 0;
            int writeCount;

            ProgressEventArgs progressEventArgs = new ProgressEventArgs();
            int progCount = 0;

            progressEventArgs.Action = ProgressEventArgs.ActionType.SetMaximum;
            progressEventArgs.Value = totalCount / 60;
            Progress?.Invoke(this, progressEventArgs);

            progressEventArgs.Action = ProgressEventArgs.ActionType.SetValue;
            progressEventArgs.Value = progCount;
            Progress?.Invoke(this, progressEventArgs);

            byte[] txBuffer = new byte[65];

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x4A;

            // The loop variable is also the NVM address of the chunk, because the image is written
            // from 0.
            for (
                txNdx = 0; 
                txNdx < totalCount; 
                txNdx += 60
                )
            {
                txBuffer[2] = (byte)(txNdx & 0xFF);
                txBuffer[3] = (byte)((txNdx >> 8) & 0xFF);
                txBuffer[4] = (byte)((txNdx >> 16) & 0xFF);

                writeCount = (totalCount - txNdx) > 60 ? 60 : totalCount - txNdx;
                Array.Copy(buf, txNdx, txBuffer, 5, writeCount);

                if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
                {
                    return false;
                }

                if (rxBuf[2] != 1)
                {
                    return false;
                }

                progressEventArgs.Action = ProgressEventArgs.ActionType.SetValue;
                progressEventArgs.Value = ++progCount;
                Progress?.Invoke(this, progressEventArgs);
            }

            return true;
        }

        /// <summary>
        /// Checks that the counts match the cached layout, erases, assembles a zero-filled image of
        /// NVMSize bytes with sequences from 0 and packets from PacketStartRow × RowSize, and
        /// writes the whole image. Unused gaps are written as zeros.
        /// </summary>
        public bool NVMWriteAll(NVMSequence[] sequences, NVMPacket[] packets)
        {
            _log.LogEntryStart(_ActiveBoard, GetMethodName("NVMWriteAll"));

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            if (!_ActiveBoard.NvmInfo.NVMAvailable)
            {
                _log.LogEntryFinish(false, "Connected board does not support sequence storage");
                return false;
            }
            #endregion

            NVMInfo info = _ActiveBoard.NvmInfo;

            // Make sure that the current settings of the storage match the configuration loaded from the file (could be different if it was loaded from another board)
            if (sequences.Length != info.SequenceCount ||
                packets.Length != info.PacketCount)
            {
                _log.LogEntryFinish(false, "Storage properties on Flash don't match loaded sequence settings");
                return false;
            }

            // The erase happens before the image is written. If the write fails later, the
            // sequence area is already erased.
            if (!NVMEraseSequenceData())
            {
                _log.LogEntryFinish(false, "Error erasing sequence data");
                return false;
            }

            // Create data packet for sending to USB device
            byte[] dataBuf = new byte[info.NVMSize];

            // Populate Data Buffer with Sequences and Packets, observing memory layout requirements
            for (int ndx = 0; ndx < sequences.Length; ndx++)
            {
                // Each sequence is placed at index × its own SequenceLength. For example, index 2
                // of 128-byte sequences lands at offset 256.
                sequences[ndx].LoadData(dataBuf, ndx * (int)sequences[ndx].SequenceLength, 0, sequences[ndx].SequenceLength);
            }
            for (int ndx = 0; ndx < packets.Length; ndx++)
            {
                // For example, PacketStartRow 16, RowSize 256 and PacketSize 64 put packet 3 at
                // 4096 + 192 = 4288.
                int indx = info.PacketStartRow * info.RowSize + ndx * info.PacketSize;
                packets[ndx].LoadData(dataBuf, indx, 0, packets[ndx].PacketLength);
            }

            if (!NVMWriteBuffer(dataBuf))
            {
                _log.LogEntryFinish(false, "Error writing sequence data");
                return false;
            }

            _log.LogEntryFinish(true, "Sequence memory successfully erased");
            return true;
        }

        /// <summary>
        /// seqNum is 1-based: valid values run from 1 to SequenceCount and are sent as one byte.
        /// </summary>
        public bool NVMExecuteSequence(int seqNum)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "NVMExecuteSequence");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            if (!_ActiveBoard.NvmInfo.NVMAvailable)
            {
                _log.LogEntryFinish(false, "Connected board does not support NVM operations");
                return false;
            }
            #endregion

            // Check limits
            if (seqNum < 1 || seqNum > _ActiveBoard.NvmInfo.SequenceCount)
            {
                _log.LogEntryFinish(false, seqNum.ToString() + " is not a valid sequence index.");
                return false;
            }

            //NVM_Execute_Sequence
            txBuffer[0] = 0x00;
            txBuffer[1] = 0x4C;
            txBuffer[2] = (byte)seqNum;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // This command reports success in byte 3, not byte 2.
            if (rxBuf[3] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            _log.LogEntryFinish(true, "Sequence " + seqNum.ToString() + " successfully executed");
            return true;
        }

        /// <summary>
        /// Command 0x74 with an 8-byte control block at bytes 3 to 10, made of (value, apply-flag)
        /// pairs for DUT direction, DUT output, external direction and external output. The setters
        /// each fill one pair, and an all-zero block is how the getters read state. The reply stays
        /// in rxBuf for callers to decode.
        /// </summary>
        private bool GPIOAccessAll(byte[] data)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "GPIOAccessAll");

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x74;
            txBuffer[2] = 0x00;

            try
            {
                // Array.Copy throws if data holds fewer than 8 bytes. That is turned into a logged
                // failure.
                Array.Copy(data, 0, txBuffer, 3, 8);
            }
            catch
            {
                _log.LogEntryFinish(false, "Array copy");
                return false;
            }

            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            // Reply layout: status at byte 2, DUT direction, input and output at bytes 3 to 5,
            // external direction, input and output at bytes 7 to 9.
            string msg = "DUT_GP_DIR = 0x" + rxBuf[3].ToString("X2");
            msg += ", DUT_GP_IN = 0x" + rxBuf[4].ToString("X2");
            msg += ", DUT_GP_OUT = 0x" + rxBuf[5].ToString("X2");
            msg += ", EXT_GP_DIR = 0x" + rxBuf[7].ToString("X2");
            msg += ", EXT_GP_IN = 0x" + rxBuf[8].ToString("X2");
            msg += ", EXT_GP_OUT = 0x" + rxBuf[9].ToString("X2");

            _log.LogEntryFinish(true, msg);
            return true;
        }

        public bool GPIOGetInfo(ref GpioInfo info)
        {
            _log.LogEntryStart(_ActiveBoard, "GetGpioInfo");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            byte[] buf = new byte[8];
            if (!GPIOAccessAll(buf)) return false;

            // Decodes from rxBuf straight after GPIOAccessAll, so no other exchange may run in
            // between.
            info.DutDirections = rxBuf[3];
            info.DutInputs = rxBuf[4];
            info.DutOutputs = rxBuf[5];
            info.ExtDirections = rxBuf[7];
            info.ExtInputs = rxBuf[8];
            info.ExtOutputs = rxBuf[9];

            return true;
        }

        /// <summary>
        /// Raw pass-through. The first 8 bytes of data go out as the control block, and an 8-byte
        /// result comes back with 0x14 in byte 0, reply bytes 2 to 5 (status and DUT fields) and
        /// reply bytes 7 to 9 (external fields). On failure the result comes back with only byte 0
        /// set, and data shorter than 8 bytes returns null. No board checks happen here.
        /// </summary>
        public byte[] GPIOAccess(byte[] data)
        {
            if (data.Length < 8)
                return null;

            byte[] buf = new byte[8];
            buf[0] = 0x14;

            if (!GPIOAccessAll(data))
                return buf;

            // Result bytes 1 to 4 hold the status and DUT fields, and bytes 5 to 7 hold the
            // external fields.
            Array.Copy(rxBuf, 2, buf, 1, 4);
            Array.Copy(rxBuf, 7, buf, 5, 3);

            return buf;
        }

        /// <summary>
        /// Fills the DUT-direction pair of the control block: the value in block byte 0 and 1 in
        /// block byte 1, which become report bytes 3 and 4.
        /// </summary>
        public bool GPIOSetDUTDirections(byte data)
        {
            _log.LogEntryStart(_ActiveBoard, "GPIOSetDUTDirections", "data = 0x" + data.ToString("X2"));

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            byte[] buf = new byte[8];
            buf[0] = data;
            buf[1] = 0x01;

            return GPIOAccessAll(buf);
        }

        /// <summary>
        /// Fills the DUT-output pair. For example, data 0xA5 goes to block byte 2 (report byte 5)
        /// with its flag in block byte 3 (report byte 6).
        /// </summary>
        public bool GPIOSetDUTOutputs(byte data)
        {
            _log.LogEntryStart(_ActiveBoard, "GPIOSetDUTOutputs", "data = 0x" + data.ToString("X2"));

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            byte[] buf = new byte[8];
            buf[2] = data;
            buf[3] = 0x01;

            return GPIOAccessAll(buf);
        }

        /// <summary>
        /// Fills the external-direction pair, block bytes 4 and 5.
        /// </summary>
        public bool GPIOSetExtDirections(byte data)
        {
            _log.LogEntryStart(_ActiveBoard, "GPIOSetExtDirections", "data = 0x" + data.ToString("X2"));

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            byte[] buf = new byte[8];
            buf[4] = data;
            buf[5] = 0x01;

            return GPIOAccessAll(buf);
        }

        /// <summary>
        /// Fills the external-output pair, block bytes 6 and 7.
        /// </summary>
        public bool GPIOSetExtOutputs(byte data)
        {
            _log.LogEntryStart(_ActiveBoard, "GPIOSetExtOutputs", "data = 0x" + data.ToString("X2"));

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            byte[] buf = new byte[8];
            buf[6] = data;
            buf[7] = 0x01;

            return GPIOAccessAll(buf);
        }

        /// <summary>
        /// Sends an empty block so nothing changes, then reads the DUT inputs from reply byte 4.
        /// </summary>
        public bool GPIOGetDutInputs(ref byte data)
        {
            _log.LogEntryStart(_ActiveBoard, "GPIOGetDutInputs");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            byte[] buf = new byte[8];
            if (!GPIOAccessAll(buf))
                return false;

            data = rxBuf[4];

            return true;
        }

        /// <summary>
        /// Same empty-block read, returning the external inputs from reply byte 8.
        /// </summary>
        public bool GPIOGetExtInputs(ref byte data)
        {
            _log.LogEntryStart(_ActiveBoard, "GPIOGetExtInputs");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            byte[] buf = new byte[8];
            if (!GPIOAccessAll(buf))
                return false;

            data = rxBuf[8];

            return true;
        }

        /// <summary>
        /// Command 0x4D guarded by a fixed four-byte key in bytes 2 to 5. This form sets no option
        /// byte. The USBMode form adds the mode in byte 6 with a flag in byte 7, and
        /// RestoreFactoryDefaults sets byte 8 instead.
        /// </summary>
        public bool SaveDefaults()
        {
            _log.LogEntryStart(_ActiveBoard, "SaveDefaults");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            byte[] txBuffer = new byte[65];

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x4D;
            txBuffer[2] = 0x33;
            txBuffer[3] = 0x55;
            txBuffer[4] = 0xFE;
            txBuffer[5] = 0xDA;

            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        public bool SaveDefaults(USBMode mode)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "SaveDefaults", "Mode = " + mode.ToString());

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x4D;
            txBuffer[2] = 0x33;
            txBuffer[3] = 0x55;
            txBuffer[4] = 0xFE;
            txBuffer[5] = 0xDA;
            // The enum value is cast to a byte as is, with no range check here.
            txBuffer[6] = (byte)mode;
            txBuffer[7] = 0x01;

            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        public bool RestoreFactoryDefaults()
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "RestoreFactoryDefaults");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x4D;
            txBuffer[2] = 0x33;
            txBuffer[3] = 0x55;
            txBuffer[4] = 0xFE;
            txBuffer[5] = 0xDA;
            // Only byte 8 differs from the plain SaveDefaults request.
            txBuffer[8] = 0x01;

            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }


        /// <summary>
        /// Command 0x50 sends 0x0D in byte 5 when enabling and 0 when disabling, and byte 9 is 0x0D
        /// in both cases. Reports the board then sends arrive unsolicited and reach the events
        /// through Comms_UsbRxEvent and AsyncPacketThread.
        /// </summary>
        public bool EnableAsyncReports(bool enable)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "EnableAsyncReports");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x50;
            txBuffer[5] = (byte)(enable ? 0x0D : 0x00);
            txBuffer[9] = 0x0D; // Don't enable pedantic debug work packets

            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Starts from the packet that AutoIrqService builds and overwrites bytes 0 to 2 with the
        /// header and a flag byte. For example, enable, setEdge and edge give 0x11 | 0x20 | 0x02 =
        /// 0x33. With enable false, byte 2 keeps whatever GetUsbPacket put there, and the edge bits
        /// are ORed into it. Serviced interrupts arrive as 0x84 reports on IRQService.
        /// </summary>
        public bool ConfigureIrqService(AutoIrqService svc, bool enable, bool edge, bool setEdge)
        {
            _log.LogEntryStart(_ActiveBoard, "ConfigureIrqService");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            byte[] txBuffer = svc.GetUsbPacket();

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x52;

            if (enable) txBuffer[2] = 0x11;     // Host and Minimal interrupts by default
            if (setEdge) txBuffer[2] |= 0x20;   // Command to set the edge sensitivity (0 = level)
            if (edge) txBuffer[2] |= 0x02;      // Active high or rising edge

            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        public bool ResetBoard()
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, "ResetBoard");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            //Check the device string to see if it is a supported hardware, if not return false
            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            #endregion

            txBuffer[0] = 0x00;
            // Command 0x02 with a fixed four-byte sequence in bytes 2 to 5.
            txBuffer[1] = 0x02;
            txBuffer[2] = 0x55;
            txBuffer[3] = 0xAA;
            txBuffer[4] = 0x99;
            txBuffer[5] = 0x33;

            // This packet does not get a response
            if (!comms.USBHIDWrite(ActiveBoard.WriteHandle, txBuffer))
            {
                _log.LogEntryFinish(false, "ResetBoard");
                return false;
            }

            _log.LogEntryFinish(true, "ResetBoard");
            return true;
        }
        /// <summary>
        /// FPGA images 0 to 3. For this command, success is byte 2 = 0, the opposite of most
        /// commands here. There are no board checks, so a null active board fails inside
        /// USBSendAndReceive and is logged as a transport failure.
        /// </summary>
        public bool EraseFPGAImage(int imgNum)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, GetMethodName("EraseFPGAImage"));

            if (imgNum < 0 || imgNum > 3)
            {
                _log.LogEntryFinish(false, "Image number (" + imgNum.ToString() + " must be less than 4.");
                return false;
            }

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x62;
            txBuffer[2] = (byte)imgNum;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // See if it is responding
            if (rxBuf[1] != 0x62)
            {
                _log.LogEntryFinish(false);
                return false;
            }

            if (rxBuf[2] != 0x00)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Sends a 0x60 header and then streams the file in 0x61 chunks of 60 bytes, each addressed
        /// by a 24-bit offset in bytes 2 to 4. The header holds the image number, file size,
        /// CRC-32C of the whole file, last-write time ticks, a version field and the file name.
        /// Failures throw exceptions after logging instead of returning false.
        /// </summary>
        public bool WriteFPGABitstream(FileStream fs, int imgNum)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, GetMethodName("WriteFPGABitstream"));

            if (imgNum < 0 || imgNum > 3)
            {
                _log.LogEntryFinish(false, "Image number (" + imgNum.ToString() + ") must be less than 4.");
                return false;
            }

            string fileName = Path.GetFileName(fs.Name);
            int fileSize = (int)fs.Length;

            FileInfo fInfo = new FileInfo(fs.Name);

            // Ticks of the local last-write time. ReadFPGAFileHeader decodes them with
            // DateTime.FromBinary, which yields a value of unspecified kind for a plain tick
            // count.
            byte[] times = BitConverter.GetBytes(fInfo.LastWriteTime.Ticks);
            // GetCRC32 reads the whole stream and rewinds it to 0, so the chunk loop below starts
            // at the beginning of the file.
            UInt32 crc = GetCRC32(fs);

            // The name is capped at 31 characters so that, starting at byte 33, it ends by byte 63
            // and leaves byte 64 zero.
            if (fileName.Length > 31) fileName = fileName.Substring(0, 31);
            Encoding.ASCII.GetBytes(fileName, 0, fileName.Length, txBuffer, 33);

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x60;
            txBuffer[2] = (byte)imgNum;

            // Size and CRC go out in host byte order at bytes 5 and 9, the positions
            // ReadFPGAFileHeader reads them from.
            Array.Copy(BitConverter.GetBytes(fileSize), 0, txBuffer, 5, 4);
            Array.Copy(BitConverter.GetBytes(crc), 0, txBuffer, 9, 4);
            Array.Copy(times, 0, txBuffer, 13, 8);

            // Bytes 21 and 22 are the version field. ReadFPGAFileHeader reads them as byte 21 |
            // byte 22 << 8, giving 0x0100.
            txBuffer[21] = 0x00;
            txBuffer[22] = 0x01;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                throw new Exception("Error at USBSendAndReceive() in " + GetMethodName("WriteFPGABitstream") + "().");
            }

            // See if it is responding
            if (rxBuf[1] != 0x60)
            {
                _log.LogEntryFinish(false);
                throw new Exception("Client returned invalid result in " + GetMethodName("WriteFPGABitstream") + "().");
            }

            if (rxBuf[2]  != 0x00)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                throw new Exception("Client returned fail status (0x" + rxBuf[2].ToString("X2") + ") in " + GetMethodName("WriteFPGABitstream") + "().");
            }

            UInt32 filePointer = 0;
            UInt32 newPointer = 0;
            int progCount = 0;
            int progMax = fileSize / 60;
            if (fileSize % 60 != 0) progMax++;

            Progress?.Invoke(this, new ProgressEventArgs { Action = ProgressEventArgs.ActionType.SetMinimum, Value = 0 });
            Progress?.Invoke(this, new ProgressEventArgs { Action = ProgressEventArgs.ActionType.SetMaximum, Value = progMax });
            Progress?.Invoke(this, new ProgressEventArgs { Action = ProgressEventArgs.ActionType.SetValue, Value = progCount });

            // The loop ends when Read returns 0 at the end of the stream. Each pass puts up to 60
            // file bytes at report bytes 5 to 64.
            while (fs.Read(txBuffer, 5, 60) > 0)
            {
                txBuffer[1] = 0x61;
                txBuffer[2] = (byte)filePointer;
                txBuffer[3] = (byte)(filePointer >> 8);
                txBuffer[4] = (byte)(filePointer >> 16);

                // Send the write  
                if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
                {
                    _log.LogEntryFinish(false, "USBSendAndReceive");
                    throw new Exception("Error at USBSendAndReceive() in " + GetMethodName("WriteFPGABitstream") + "() at filePointer = 0x" + filePointer.ToString("X8") + ".");
                }

                // See if it is responding
                if (rxBuf[1] != 0x61)
                {
                    _log.LogEntryFinish(false);
                    throw new Exception("Client returned invalid result in " + GetMethodName("WriteFPGABitstream") + "() at filePointer = 0x" + filePointer.ToString("X8") + ".");
                }

                if (rxBuf[2] != 0x00)
                {
                    _log.LogEntryFinish(false, "Board returned fail status");
                    throw new Exception("Client returned fail status (0x" + rxBuf[2].ToString("X2") + ") in " + GetMethodName("WriteFPGABitstream") + "() at filePointer = 0x" + filePointer.ToString("X8") + ".");
                }

                // The board returns the next offset it expects as a 24-bit little-endian value in
                // reply bytes 5 to 7.
                newPointer = rxBuf[5] | (UInt32)rxBuf[6] << 8 | (UInt32)rxBuf[7] << 16;
                // The board returns the offset it expects next. When that differs from the current
                // offset plus 60, the position is taken from the board. The stream is moved to
                // that offset, so the next chunk starts there.
                if (newPointer != filePointer + 60)
                {
                    filePointer = newPointer;
                    fs.Position = newPointer;
                }
                else
                {
                    filePointer += 60;
                }

                // Progress follows the current offset, so a repositioning by the board moves the
                // progress value back or forward.
                progCount = (int)filePointer / 60;
                Progress?.Invoke(this, new ProgressEventArgs { Action = ProgressEventArgs.ActionType.SetValue, Value = progCount });
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Command 0x64 returns the header stored for an image, in the layout WriteFPGABitstream
        /// sends. Failures throw exceptions, and there are no board checks.
        /// </summary>
        public bool ReadFPGAFileHeader(int imgNum, ref FpgaFileHeader header)
        {
            byte[] txBuffer = new byte[65];

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x64;
            // Byte 2 carries the image number.
            txBuffer[2] = (byte)imgNum;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                throw new Exception("Error at USBSendAndReceive() in " + GetMethodName("ReadFPGAFileHeader") + "().");
            }

            // See if it is responding
            if (rxBuf[1] != 0x64)
            {
                _log.LogEntryFinish(false);
                throw new Exception("Client returned invalid result in " + GetMethodName("ReadFPGAFileHeader") + "().");
            }

            if (rxBuf[2] != 0x00)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                throw new Exception("Client returned fail status (0x" + rxBuf[2].ToString("X2") + ") in " + GetMethodName("ReadFPGAFileHeader") + "().");
            }

            // Size and CRC are rebuilt little-endian from bytes 5 to 8 and 9 to 12.
            header.fileSize = (UInt32)(rxBuf[5] | rxBuf[6] << 8 | rxBuf[7] << 16 | (UInt32)rxBuf[8] << 24);
            header.crc32 = (UInt32)(rxBuf[9] | rxBuf[10] << 8 | rxBuf[11] << 16 | (UInt32)rxBuf[12] << 24);
            header.fileTime = DateTime.FromBinary(BitConverter.ToInt64(rxBuf, 13));
            header.fileVersion = (UInt16)(rxBuf[21] | rxBuf[22] << 8);
            // NUL padding is removed before trimming. For example, a 10-character name comes back
            // without its 22 trailing zeros.
            header.fileName = Encoding.Default.GetString(rxBuf, 33, 32).Replace("\0", string.Empty).Trim();
            return true;
        }

        /// <summary>
        /// Pulls header.fileSize bytes with 0x65 requests at 60-byte offsets and writes each chunk
        /// at fs's current position, without rewinding it. For example, 130 bytes arrive as chunks
        /// of 60, 60 and 10. A transport or protocol error throws an exception, and a read-only
        /// stream returns false before any traffic.
        /// </summary>
        public bool ReadFPGAFile(FileStream fs, FpgaFileHeader header)
        {
            byte[] txBuffer = new byte[65];
            UInt32 filePtr = 0;
            UInt32 filePtr2 = 0;

            if (!fs.CanWrite) return false;

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x65;

            int progCount = 0;
            int progMax = (int)(header.fileSize / 60);
            if (header.fileSize % 60 != 0) progMax++;

            Progress?.Invoke(this, new ProgressEventArgs { Action = ProgressEventArgs.ActionType.SetMinimum, Value = 0 });
            Progress?.Invoke(this, new ProgressEventArgs { Action = ProgressEventArgs.ActionType.SetMaximum, Value = progMax });
            Progress?.Invoke(this, new ProgressEventArgs { Action = ProgressEventArgs.ActionType.SetValue, Value = progCount });

            while (filePtr < header.fileSize)
            {
                Progress?.Invoke(this, new ProgressEventArgs { Action = ProgressEventArgs.ActionType.SetValue, Value = progCount });

                txBuffer[2] = (byte)(filePtr & 0xFF);
                txBuffer[3] = (byte)((filePtr >> 8) & 0xFF);
                txBuffer[4] = (byte)((filePtr >> 16) & 0xFF);

                // Send the write  
                if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
                {
                    _log.LogEntryFinish(false, "USBSendAndReceive");
                    throw new Exception("Error at USBSendAndReceive() in " + GetMethodName("ReadFPGAFile") + "().");
                }

                // See if it is responding
                if (rxBuf[1] != 0x65)
                {
                    _log.LogEntryFinish(false);
                    throw new Exception("Client returned invalid result in " + GetMethodName("ReadFPGAFile") + "().");
                }

                // The board must echo the requested 24-bit offset in bytes 2 to 4. A mismatch
                // throws instead of writing data from the wrong place.
                filePtr2 = (UInt32)(rxBuf[2] | rxBuf[3] << 8 | rxBuf[4] << 16);

                if (filePtr2 != filePtr)
                {
                    _log.LogEntryFinish(false, "Board returned fail status");
                    throw new Exception("Client returned wrong file position (0x" + filePtr2.ToString("X8") + ") in " + GetMethodName("ReadFPGAFile") + "().");
                }

                // Only the bytes that remain are written from the last chunk, so the output ends
                // exactly at fileSize.
                if (header.fileSize - filePtr > 60)
                {
                    fs.Write(rxBuf, 5, 60);
                }
                else
                {
                    fs.Write(rxBuf, 5, (int)(header.fileSize - filePtr));
                }

                filePtr += 60;
                progCount++;
            }

            return true;
        }

        /// <summary>
        /// Command 0x69: the 16-bit register address goes little-endian in bytes 3 and 4, and the
        /// data byte in byte 5. Success is status 1. There are no board checks.
        /// </summary>
        public bool FPGAWriteRegister(UInt16 regAddr, byte data)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, GetMethodName("FPGAWriteRegister"));

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x69;
            txBuffer[2] = 0x00;
            txBuffer[3] = (byte)(regAddr & 0xFF);
            txBuffer[4] = (byte)((regAddr >> 8) & 0xFF);

            txBuffer[5] = data;

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 0x01)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }


            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Command 0x68 with the same address layout. The register value comes back in byte 5.
        /// </summary>
        public bool FPGAReadRegister(UInt16 regAddr, ref byte data)
        {
            byte[] txBuffer = new byte[65];

            _log.LogEntryStart(_ActiveBoard, GetMethodName("FPGAReadRegister"));

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x68;
            txBuffer[2] = 0x00;
            txBuffer[3] = (byte)(regAddr & 0xFF);
            txBuffer[4] = (byte)((regAddr >> 8) & 0xFF);

            // Send the write  
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 0x01)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            data = rxBuf[5];

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Command 0x6B splits data into chunks of at most 60 bytes, with the chunk length in byte
        /// 2 and the address advanced by each chunk. For example, 130 bytes at 0x0100 go as 60 at
        /// 0x0100, 60 at 0x013C and 10 at 0x0178. An empty array sends nothing and returns true.
        /// </summary>
        public bool FPGAWriteRegisterBlock(UInt16 regAddr, byte[] data)
        {
            byte[] txBuffer = new byte[65];
            int bytesRemain = data.Length;
            int txNdx = 0;

            _log.LogEntryStart(_ActiveBoard, GetMethodName("FPGAWriteRegisterBlock"));

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x6B;
            txBuffer[2] = 0x00;

            while (bytesRemain > 0)
            {
                if (bytesRemain <= 60)
                {
                    txBuffer[2] = (byte)bytesRemain;
                }
                else
                {
                    txBuffer[2] = 60;
                }

                txBuffer[3] = (byte)(regAddr & 0xFF);
                txBuffer[4] = (byte)((regAddr >> 8) & 0xFF);

                Array.Copy(data, txNdx, txBuffer, 5, txBuffer[2]);

                // Send the write  
                if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
                {
                    _log.LogEntryFinish(false, "USBSendAndReceive");
                    return false;
                }

                if (rxBuf[2] != 0x01)
                {
                    _log.LogEntryFinish(false, "Board returned fail status");
                    return false;
                }

                // The length byte of the chunk just sent moves the data index, the remaining count
                // and the register address together.
                txNdx += txBuffer[2];
                bytesRemain -= txBuffer[2];
                regAddr += txBuffer[2];

            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Command 0x6A with the same chunking as the block write. It reads length bytes into data
        /// from index 0, so data must hold at least length bytes. A length of 0 or less reads
        /// nothing.
        /// </summary>
        public bool FPGAReadRegisterBlock(UInt16 regAddr, byte[] data, int length)
        {
            byte[] txBuffer = new byte[65];
            int rxNdx = 0;

            _log.LogEntryStart(_ActiveBoard, GetMethodName("FPGAReadRegisterBlock"));

            txBuffer[0] = 0x00;
            txBuffer[1] = 0x6A;
            txBuffer[2] = 0x00;

            while(length > 0)
            {
                if (length <= 60)
                {
                    txBuffer[2] = (byte)(length);
                }
                else
                {
                    txBuffer[2] = 60;
                }

                txBuffer[3] = (byte)(regAddr & 0xFF);
                txBuffer[4] = (byte)((regAddr >> 8) & 0xFF);

                // Send the write  
                if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
                {
                    _log.LogEntryFinish(false, "USBSendAndReceive");
                    return false;
                }

                if (rxBuf[2] != 0x01)
                {
                    _log.LogEntryFinish(false, "Board returned fail status");
                    return false;
                }

                Array.Copy(rxBuf, 5, data, rxNdx, txBuffer[2]);

                rxNdx += txBuffer[2];
                length -= txBuffer[2];
                regAddr += txBuffer[2];

            }

            _log.LogEntryFinish(true);
            return true;
        }

        public bool FPGAGetIDs(ref UInt16 ids)
        {
            _log.LogEntryStart(_ActiveBoard, "FPGAGetIDs");

            #region Property Checks
            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }
            #endregion

            byte[] txBuffer = new byte[2];

            if (!FPGAReadRegisterBlock(0x0002, txBuffer, 2))
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            // Registers 0x0002 and 0x0003 form a big-endian pair, with register 2 as the high
            // byte.
            ids = (UInt16)((txBuffer[0] << 8) | txBuffer[1]);

            _log.LogEntryFinish(true, "FPGA Version " + GetFwVersionString((Int16)ids));
            return true;
        }

        /// <summary>
        /// The major part is the high byte in hex without padding, and the minor part is the low
        /// byte as two hex digits. For example, 0x0A07 becomes "A.07".
        /// </summary>
        private string GetFwVersionString(Int16 fwversion)
        {
            return ((fwversion >> 8).ToString("X") + "." + (fwversion & 0xFF).ToString("X2"));
        }

        /// <summary>
        /// Big-endian 16-bit read at indx. It returns 0 instead of throwing when either byte lies
        /// outside the buffer.
        /// </summary>
        private UInt16 ShortFromBytes(ref byte[] buffer, int indx)
        {
            try
            {
                return (UInt16)((buffer[indx] << 8) | buffer[indx + 1]);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Loads the whole file into memory, computes CRC-32C over it, and rewinds the stream to 0
        /// so the caller can stream from the start.
        /// </summary>
        private UInt32 GetCRC32(FileStream fs)
        {
            UInt32 result;

            byte[] fileBuf = new byte[fs.Length];

            fs.Read(fileBuf, 0, (int)fs.Length);
            fs.Position = 0;

            result = Crc32CAlgorithm.Compute(fileBuf);

            return result;
        }

        /// <summary>
        /// Because every caller passes the name explicitly, CallerMemberName is not applied and the
        /// given string is returned unchanged. The attribute supplies the caller's name only when
        /// the argument is omitted.
        /// </summary>
        private string GetMethodName([CallerMemberName] string memberName = "")
        {
            return memberName;
        }
    }
}
