/*
 * Drives HID-class USB boards: a timer polls every half second for matching devices, keeps
 * deviceList in step with what is plugged in, and queries each new device for its identity,
 * firmware, supplies and NVM layout. Each public call builds a 65-byte report (byte 0 is 0, byte 1
 * the command id), sends it through USBSendAndReceive, checks a status byte in the reply and
 * brackets the call with _log.LogEntryStart and LogEntryFinish. Replies travel back through
 * Comms_UsbRxEvent, which hands each packet to the caller waiting in RxWaitPool for that command
 * id and read handle, or queues ids 128-143 for a background thread that raises the status events.
 * Most calls act on _connectedDevice, so Connect or ConnectToDevice has to run first. Most
 * exchanges also read their replies through the one shared rxBuf field.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace AUDINT2Comms
{


    //The primary class for AUDINT2COMM.  
    public class AI2COM
    {
        //  This is the low-level comms wrapper class that deals directly with WinAPI code.
        private CommClass comms;

        //  Whenever a device is plugged in, it is added to this list of connected devices.  
        //  When they are pulled out, they are removed.
        public List<DeviceInfo> deviceList;

        //  This is a list of the USB VID/PID pairs we recognize.
        private List<VidPid> vidPidList;

        //  This is a pointer that points the the current connected device, or "target".
        private DeviceInfo _connectedDevice = null;
        /// <summary>
        /// Holds whatever Connect or ConnectToDevice last selected, or null; ConnectionLost sets it
        /// back to null when that device leaves deviceList.
        /// </summary>
        public DeviceInfo connectedDevice { get { return _connectedDevice; } }
        /// <summary>
        /// Reports only whether a target is selected; it sends nothing to the board, so a board
        /// that stops answering still reads as connected until the next poll removes it.
        /// </summary>
        public bool connected { get { return _connectedDevice != null; } }

        //  Delegate for the Connect callback
        public delegate void cbConnectedHandler(DeviceInfo device, bool connected);
        /// <summary>
        /// Raised with true after a new device has been queried and added to deviceList, and with
        /// false from ConnectionLost after removal, on whichever thread ran CheckConnection,
        /// including the ConnectionTimer callback.
        /// </summary>
        public event cbConnectedHandler cbConnect;

        //  Other delegates
        public delegate void ClockingChangeEventHandler(object sender, ClockingChangeEventArgs e);
        /// <summary>
        /// Raised from the async thread when a packet with id 129 arrives, and also from
        /// SetMclkFrequency_AlertChange on the caller's own thread after a successful change.
        /// </summary>
        public event ClockingChangeEventHandler cbClockChange;

        public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
        /// <summary>
        /// Raised by NVMReadAll and NVMWriteAll: first once with SetMaximum, then with SetValue at
        /// 0 and again after every row is transferred.
        /// </summary>
        public event ProgressEventHandler cbProgress;

        public delegate void BoardChangeEventHandler(object sender, BoardChangeEventArgs e);
        /// <summary>
        /// Raised from the async packet thread for id 130, with the arguments parsed from the raw
        /// packet.
        /// </summary>
        public event BoardChangeEventHandler cbBoardChange;

        public delegate void SupplyChangeEventHandler(object sender, SupplyChangeEventArgs e);
        /// <summary>
        /// Raised from the async packet thread for id 131, with the arguments parsed from the raw
        /// packet.
        /// </summary>
        public event SupplyChangeEventHandler cbSupplyChange;

        public delegate void IRQServiceEventHandler(object sender, byte[] usbData);
        /// <summary>
        /// Receives the whole raw packet for id 132, with no parsing, so handlers read the bytes
        /// themselves starting at index 1 (the id).
        /// </summary>
        public event IRQServiceEventHandler cbIRQService;

        public delegate void DebugMessageEventHandler(object sender, string msg);
        /// <summary>
        /// Receives the text of an id 133 packet, decoded as UTF-8 with its length capped so the
        /// read stays inside the packet.
        /// </summary>
        public event DebugMessageEventHandler cbDebugMessage;

        //  This is a timer object that we use to periodically look for new devices
        //  that have connected, or existing devices that have disconnected.
        private System.Threading.Timer ConnectionTimer;

        /// <summary>
        /// Most replies share this one 65-byte buffer (report id plus 64 bytes). Results have to be
        /// copied out before the next exchange.
        /// </summary>
        private byte[] rxBuf = new byte[65];

        //  This is the log object used to log API calls.
        public Log _log;

        //  This is the receive waiting pool object.
        private UsbRxWaitingPool RxWaitPool;

        //  This is the thread and supporting objects for asynchronous data received from
        //  a device.  Async data is indicated by a command id in the range of 128-143.
        //  The CommClass UsbRxEvent event handler redirects these packets to a separate
        //  thread where the them processing won't interfere with other communications
        //  with the device.  
        private BlockingQueue<byte[]> AsyncEventPacketQueue;

        #region Constructors

        //  Constructor without a handler for the Comms Connect event
        public AI2COM()
        {
            // ClassInit starts the packet thread and the polling timer, so the object begins
            // watching for devices as soon as it is constructed.
            ClassInit();
        }

        //  Constructor with a handler for the Comms Connect event
        public AI2COM(cbConnectedHandler connectHandler)
        {
            // The handler is attached before ClassInit so that it is already in place when the
            // timer, first due one second later, reports the devices found by the first poll.
            cbConnect += connectHandler;
            ClassInit();
        }

        //  Destructor
        ~AI2COM()
        {
            // Stops the polling timer when the object is collected; the async packet thread is a
            // background thread and is left to end with the process.
            ConnectionTimer.Dispose();
        }

        //  Method to initialize the class once we have constructed it.
        private void ClassInit()
        {
            // The VID/PID pairs are collected before CommClass is created, because the list is
            // passed to its constructor.
            vidPidList = new List<VidPid>();
            vidPidList.Add(new VidPid(0xB6A, 0x38));
            vidPidList.Add(new VidPid(0xB6A, 0x40));
            vidPidList.Add(new VidPid(0xB6A, 0x41));

            // The meaning of the argument lives in UsbRxWaitingPool; whenever Add refuses an
            // entry, USBSendAndReceive returns false without sending anything.
            RxWaitPool = new UsbRxWaitingPool(10);

            // The queue has to exist before the thread starts, since the thread's first act is a
            // blocking Dequeue on it.
            AsyncEventPacketQueue = new BlockingQueue<byte[]>();
            // IsBackground lets the process exit even though AsyncPacketThread never returns.
            System.Threading.Thread th = new System.Threading.Thread(() => AsyncPacketThread() ) { IsBackground = true };
            th.Start();

            // comms is created after RxWaitPool and the queue, so Comms_UsbRxEvent never meets
            // either of them as null.
            comms = new CommClass(vidPidList);
            // From here on every packet any read thread receives passes through Comms_UsbRxEvent.
            comms.UsbRxEvent += Comms_UsbRxEvent;

            // deviceList and _log are created before the timer is started, because its callback
            // reads the list and the API calls it makes write to the log; the first tick comes
            // after 1000 ms and later ones every 500 ms.
            deviceList = new List<DeviceInfo>();
            _log = new Log();

            // The device checker thread
            ConnectionTimer = new System.Threading.Timer(ConnectionTimer_Tick, null, 1000, 500);
        }

        #endregion

        #region Events

        //  Packets received from a device over USB are directed to one of two places.  
        //  If a calling method has instituted a wait for a specific kind of reply packet,
        //  such as DutI2CWriteAndRead, then this incomming packet will get routed to that method
        //  via a RxQueue object inserted into th RxWaitPoll.
        //  If no one is waiting a a reply with the same handle and command id, then the packet
        //  is probably an asynchronous event packet that needs to be looked at by this API.
        //  In that case we put it in the AsyncEventPacketQueue for processing by the async thread.
        private void Comms_UsbRxEvent(object sender, UsbRxEventArgs e)
        {
            // An empty record that GetElement fills in when it finds a waiter.
            UsbRxWaitData RxWaitData = new UsbRxWaitData();

            // The key is the command id in byte 1 plus the handle the packet arrived on, the same
            // pair USBSendAndReceive registers (txBuffer[1] and target.ReadHandle), so a board's
            // reply has to echo the command id of its request.
            if (RxWaitPool.GetElement(e.data[1], e.handle, ref RxWaitData))
            {
                // Enqueuing wakes the caller blocked in TryDequeue inside USBSendAndReceive.
                RxWaitData.RxQueue.Enqueue(e.data);
            }
            else
            {
                // With no waiter, only ids 128 to 143 are kept for the async thread; any other
                // unmatched packet, such as a reply that arrives after its caller timed out and
                // removed its entry, is dropped.
                if (e.data[1] >= 128 && e.data[1] <= 143)
                    AsyncEventPacketQueue.Enqueue(e.data);
            }
        }

        //  The AsyncPacketThread watches the AsyncEventPacketQueue and processes any packets that it
        //  finds there.
        private void AsyncPacketThread()
        {
            // Runs for the life of the process; there is no exit path, which is why the thread is
            // a background one.
            while (true)
            {
                // Packets are handled one at a time in arrival order, so a slow event handler
                // delays every later event.
                byte[] data = AsyncEventPacketQueue.Dequeue(); //  This is a blocking queue, so this line waits until an element is available.

                // Ids 128 and 134 to 143 can reach this queue but have no case below, so they are
                // consumed and ignored.
                switch (data[1])
                {
                    case 129: //SampleRateChange
                        {
                            // The event-args constructor takes the raw packet and does its own
                            // parsing.
                            var e = new ClockingChangeEventArgs(data);

                            cbClockChange?.Invoke(this, e);
                            break;
                        }
                    case 130: //BoardChange
                        {
                            var e = new BoardChangeEventArgs(data);

                            cbBoardChange?.Invoke(this, e);
                            break;
                        }
                    case 131: //SupplyChange
                        {
                            var e = new SupplyChangeEventArgs(data);

                            cbSupplyChange?.Invoke(this, e);
                            break;
                        }
                    case 132: //IRQ Service
                        {
                            // The IRQ handler gets the raw array itself, not a copy.
                            cbIRQService?.Invoke(this, data);
                            break;
                        }
                    case 133: //DiagMessage
                        {
                            // Byte 2 holds the text length and the text starts at byte 3; capping
                            // the length at 62 keeps the read inside a 65-byte packet, since 3 +
                            // 62 = 65. A length byte of 200 therefore decodes only 62 bytes.
                            int length = data[2];
                            if (length > 62) length = 62;
                            var msg = System.Text.Encoding.UTF8.GetString(data, 3, length);

                            cbDebugMessage?.Invoke(this, msg);
                            break;
                        }
                }

            }
        }

        //  The ConnectionTimer_Tick routine checks for device connections and disconnections every time the ConnectionTimer fires.
        private void ConnectionTimer_Tick(object stateinfo)
        {
            // Infinite due time and period halt further ticks, so a slow CheckConnection, which
            // can make several USB exchanges of up to 500 ms each, never overlaps with a second
            // tick on another pool thread.
            ConnectionTimer.Change(-1, -1);  // This doesn't restart until the end of the routine

            // Runs on a thread-pool thread, so cbConnect handlers called from here run on that
            // thread as well.
            CheckConnection();

            // The next check starts 500 ms after this one finishes, not 500 ms after it started.
            ConnectionTimer.Change(500, 500);  //  Restart the timer with a 1/2sec interval
        }
        #endregion

        #region Connection Management

        //  Deal with supported USB devices being plugged in and unplugged. 
        //  This method will check for any new devices plugged in, or disapearing ones, and add 
        //  or remove them from tha DeviceList.
        public void CheckConnection()
        {
            // Each result is matched to known devices by DevicePath alone.
            List<DeviceSearchResult> SearchResults = comms.SearchForDevices();  //  get the list of connected AudInt2 devices

            //  Check for devices in the SearchResults that we already know about.
            //  If a device in our current list is not in the new list, then remove it from the
            //  device list, as it has been disconnected.
            List<DeviceInfo> RemoveList = new List<DeviceInfo>();
            // Shared by the removal pass and the addition pass below; each pass resets it before
            // its inner search.
            bool found;
            foreach (DeviceInfo device in deviceList)
            {
                // CMOD entries are skipped here, so this pass never removes them from deviceList.
                if (device.DeviceType != DeviceTypes.CMOD)
                {
                    found = false;
                    // Linear search of this poll's results for the known device's path.
                    foreach (var Result in SearchResults)
                    {
                        if (Result.DevicePath == device.DevicePath)
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        // Removals are collected and applied after the loop, because removing from
                        // deviceList inside its own foreach would throw InvalidOperationException.
                        RemoveList.Add(device);
                    }
                }
            }
            foreach (DeviceInfo device in RemoveList)
            {
                // The entry leaves the list before ConnectionLost runs, so cbConnect(false)
                // handlers already see the updated deviceList.
                deviceList.Remove(device);
                // Clears the target if it was this device, then raises cbConnect with false.
                ConnectionLost(device);
            }

            //  Check for devices in the new list that are not in the old list.
            //  Any device that is not in the old list is a new conection.
            foreach (var Result in SearchResults)
            {
                // Every result whose path matches no entry left in deviceList is treated as a new
                // connection.
                found = false;
                foreach (DeviceInfo device in deviceList)
                {
                    if (Result.DevicePath == device.DevicePath)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    //  This is a newly connected device.
                    var newDevice = new DeviceInfo();
                    // Only the path and IDs come from the search; everything else is filled in by
                    // the steps that follow.
                    newDevice.DevicePath = Result.DevicePath;
                    // The steps run in a fixed order: file handles first, then the read thread on
                    // ReadHandle, then GetInfoFromDevice, whose reply can only come back through
                    // that read thread and Comms_UsbRxEvent.
                    newDevice.DeviceIDs = Result.DeviceIDs;

                    //  Open the device and get the HID API handles for read and write operations.
                    comms.GetFileHandles(ref newDevice);

                    //  Send the connected device the command to start its read thread.
                    //  The new read thread will get the DevInfo command and return a data packet,
                    //  which will be caught by the UsbRxWaitingPool.
                    NewConnection(newDevice);
                    
                    //  Send the device a command to get info about itself.
                    GetInfoFromDevice(ref newDevice);

                    // The device is added even when GetInfoFromDevice marked it UNSUPPORTED, so
                    // such boards appear in deviceList and can be selected, but most API calls
                    // will then refuse them.
                    deviceList.Add(newDevice);

                    // Raised only after the info query, so handlers see the device's type,
                    // versions and supplies already filled in.
                    cbConnect?.Invoke(newDevice, true);
                }
            }
        }


        //  Like the other calls to USBSendAndReceive, but with default timeout.
        private bool USBSendAndReceive(ref DeviceInfo target, byte[] txBuffer, ref byte[] rxBuffer)
        {
            // Default wait of 500 ms for the reply.
            return (USBSendAndReceive(ref target, txBuffer, ref rxBuffer, 500));
        }

        //  Send a packet to the target device via HID API and wait for a reply packet with the same command id.
        private bool USBSendAndReceive(ref DeviceInfo target, byte[] txBuffer, ref byte[] rxBuffer, int millisecondTimeout)
        {
            try
            {
                // A fresh private queue per exchange, so a reply can only reach the caller that
                // registered it.
                var RxWaitData = new UsbRxWaitData();
                var queue = new BlockingQueue<byte[]>();
                // The waiter is keyed on the same two values Comms_UsbRxEvent matches on: the
                // command id and the read handle the reply will arrive on.
                RxWaitData.Command = txBuffer[1];
                RxWaitData.Handle = target.ReadHandle;
                RxWaitData.RxQueue = queue;
                // The waiter is registered before the write so that a reply arriving right after
                // the write already has somewhere to go instead of being dropped.
                if (!RxWaitPool.Add(RxWaitData)) return false;

                // On a failed write the waiter is removed, so later packets with this command id
                // are not routed into a queue nobody reads.
                if (!comms.USBHIDWrite(target.WriteHandle, txBuffer)) // Transmit failed
                {
                    // Removing the entry keeps RxWaitPool from filling up with dead waiters.
                    RxWaitPool.RemoveElement(RxWaitData);
                    return false;
                }
                // Blocks the calling thread for up to the timeout; the reply packet comes back
                // through the ref parameter.
                if (!queue.TryDequeue(ref rxBuffer, millisecondTimeout))  //  Wait up to the timeout for the expected answer
                {
                    //  Read failed.
                    RxWaitPool.RemoveElement(RxWaitData);
                    return false;
                }

                //  Check the command ID of the returned packet and the sent packet.
                return rxBuffer[1] == txBuffer[1];
            }
            catch
            {
                // Any exception, such as a txBuffer shorter than two bytes or a failure inside
                // comms, is reported as an ordinary false without logging.
                return false;
            }
        }

        //  Get info from a connected device.   This is a private wrapper method
        //  that does the basic get info command to the device, and fills in the 
        //  device info structure.
        private void GetInfoFromDevice(ref DeviceInfo device)
        {
            // Command 1 with every parameter byte zero asks the board to describe itself.
            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 1;

            // If the exchange fails, the device is marked UNSUPPORTED but is still added to
            // deviceList by CheckConnection.
            if (!USBSendAndReceive(ref device, txBuf, ref rxBuf))
            {
                device.DeviceType = DeviceTypes.UNSUPPORTED;
                return;
            }

            // The identity text is the 16 bytes at offsets 9 to 24 of the reply.
            device.DeviceString = System.Text.Encoding.UTF8.GetString(rxBuf, 9, 16);
            device.DeviceString = device.DeviceString.Trim();  //  remove any trailing whitespace
            // The test is case-insensitive because of ToUpper, and any identity containing the
            // marker is accepted; this method never assigns any type other than AUDINT002 or
            // UNSUPPORTED.
            if (device.DeviceString.ToUpper().Contains("AUDINT002"))
            {
                // Every later field is parsed only for this type, so an UNSUPPORTED device keeps
                // whatever defaults DeviceInfo starts with.
                device.DeviceType = DeviceTypes.AUDINT002;

                // Big-endian from bytes 4 and 5: bytes 0x01, 0x10 give 0x0110, which
                // GetFwVersionString prints as "1.10".
                device.FWVersion = (short)((rxBuf[4] << 8) | rxBuf[5]);

                // The mode byte is trusted only from firmware 0x0110 onward and only for values 0
                // to 2; firmware 0x0105 gets NOAUDIO whatever byte 3 holds. FWVersion is a short,
                // so values of 0x8000 and up are negative and also fall to NOAUDIO.
                if(device.FWVersion >= 0x0110 && rxBuf[3] < 3)
                {
                    device.UsbMode = (USBMode)rxBuf[3];
                }
                else
                {
                    device.UsbMode = USBMode.NOAUDIO;
                }

                // A 24-bit big-endian rate from bytes 6 to 8: 0x06, 0x1A, 0x80 gives 400000.
                device.I2CBaudRate = rxBuf[6] << 16 | rxBuf[7] << 8 | rxBuf[8];
                // Supply bytes 25 to 30 count steps of 1/50 V, the same scale SetBoardSupplies
                // writes: a byte of 125 reads as 2.5 V, and 255 is the highest value, 5.1 V.
                device.SupplyVoltages.AVDD = (double)(rxBuf[25] / 50.0);
                device.SupplyVoltages.DVDD = (double)(rxBuf[26] / 50.0);
                device.SupplyVoltages.DVDDIO = (double)(rxBuf[27] / 50.0);
                device.SupplyVoltages.HPVDD = (double)(rxBuf[28] / 50.0);
                device.SupplyVoltages.I2CVDD = (double)(rxBuf[29] / 50.0);
                device.SupplyVoltages.IOVDD = (double)(rxBuf[30] / 50.0);
                // Only an exact 1 in byte 31 means automatic; any other value reads as manual.
                device.SupplyVoltages.SupplyAuto = (rxBuf[31] == 1) ? true : false;
                // The raw enables byte is kept unchanged; SetBoardSupplies writes this same field
                // back in byte 11 of its request.
                device.SupplyVoltages.enables = rxBuf[32];
                // Serial text is bytes 33 to 48 and bootloader text bytes 49 to 64, the last byte
                // of the 65-byte packet.
                device.SerialString = System.Text.Encoding.UTF8.GetString(rxBuf, 33, 16);
                device.BootloaderString = System.Text.Encoding.UTF8.GetString(rxBuf, 49, 16);
                device.SerialString = device.SerialString.Trim();  //  remove any trailing whitespace
                device.BootloaderString = device.BootloaderString.Trim();  //  remove any trailing whitespace

                //  Get the NVM info on the device.
                GetNVMInfoFromDevice(ref device);

                //  Get the FPGA version
                short fpgaVer = 0;
                // GetNVMInfoFromDevice and GetFPGAVersion reuse rxBuf, which is why every field
                // above has to be copied out first. The overload taking a device is used because
                // this device is usually not yet the connected target.
                GetFPGAVersion(ref fpgaVer, device);
                // If the FPGA query fails, fpgaVer is still 0 and that is what gets stored.
                device.FpgaVersion = fpgaVer;
            }
            else
            {
                // Any identity without the marker leaves the device unusable for calls that reject
                // UNSUPPORTED.
                device.DeviceType = DeviceTypes.UNSUPPORTED;
            }
        }


        //  Wrapper method to request and process NVM info from a connected device.
        //  This routine is called by GetInfoFromDevice.
        private bool GetNVMInfoFromDevice(ref DeviceInfo device)
        {
            // Guards direct calls; GetInfoFromDevice itself reaches this method only for AUDINT002
            // devices.
            if (device.DeviceType == DeviceTypes.UNSUPPORTED) return false;

            // The same request NVMGetInfo sends: command 0x48 with two fixed bytes in positions 2
            // and 3.
            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 0x48;
            txBuf[2] = 0x55;
            txBuf[3] = 0xAA;

            // On a failed exchange NvmInfo is left as it was, so NVMAvailable keeps its earlier
            // value.
            if (!USBSendAndReceive(ref device, txBuf, ref rxBuf)) return false;

            // A status other than 1 is taken to mean the board has no NVM; the call still counts
            // as a success.
            if (rxBuf[2] != 1)
            {
                device.NvmInfo.NVMAvailable = false;        //  Nonvolatile memory is not available.
                return true;
            }

            device.NvmInfo.NVMAvailable = true;        //  Nonvolatile memory is available.
            // Nine 16-bit big-endian fields at offsets 3, 5, and so on up to 19; bytes 0x01, 0x00
            // at offsets 3 and 4 give a RowSize of 256.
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


        //  Process a connection event by opening the device and setting up the read thread.
        private void NewConnection(DeviceInfo device)
        {
            // The read thread is tied to the device's read handle; its packets reach
            // Comms_UsbRxEvent tagged with that handle.
            comms.StartReadThread(device.ReadHandle);
        }


        //  Process a disconnect event.
        private void ConnectionLost(DeviceInfo device)
        {
            // A reference comparison; clearing the target makes every later API call fail with "No
            // board connected" until another device is selected.
            if (_connectedDevice == device)
            {
                _connectedDevice = null;
            }
            // Raised for every removed device, whether or not it was the target.
            cbConnect?.Invoke(device, false);
        }
        #endregion

        #region  Basic Audint2Comm API Methods

        /// <summary>
        /// Selects by zero-based position in deviceList without checking the device's type;
        /// UNSUPPORTED boards can be selected and are then refused by the individual calls.
        /// </summary>
        public bool ConnectToDevice(int devIndx)
        {
            // With three devices, indexes 0 to 2 are accepted and 3 is refused.
            if (devIndx < 0 || devIndx > deviceList.Count - 1) return false;

            _connectedDevice = deviceList[devIndx];
            return true;
        }

        /// <summary>
        /// Keeps an existing target; otherwise picks the first device in the list, which is the
        /// oldest connection still present.
        /// </summary>
        public bool Connect()
        {
            // Fails while nothing is plugged in, even if a target is still set.
            if (deviceList.Count < 1) return false;
            if (_connectedDevice != null) return true;

            _connectedDevice = deviceList[0];
            return true;
        }


        //  Refresh the device info for the connected device, even if
        //  it has not just been connected.
        public bool UpdateDeviceInfo()
        {

            // Runs the full info query again against the current target and overwrites its fields
            // in place.
            if (connected)
            {
                GetInfoFromDevice(ref _connectedDevice);
                // Returns true even when the query failed and the device was marked UNSUPPORTED,
                // so callers check DeviceType afterwards.
                return true;
            }
            return false;
        }


        //  Set the DUT I2C baud rate.  Note that this command is not 100% reliable,
        //  as the requested rate maty not be possible.  Always check the return value.
        public bool DutI2CSetBaudRate(double desiredBaudRate, ref double actualBaudRate)
        {
            // Every byte not set below stays zero in the request.
            byte[] txBuf = new byte[65];
            // The requested rate is truncated toward zero for the AUDINT branch: 399999.9 becomes
            // 399999.
            var desBaud = (UInt32)desiredBaudRate;
            txBuf[0] = 0;
            txBuf[1] = 0x57;

            //  Parameters for AUDINT002 and AUDINT003
            if (_connectedDevice?.DeviceType == DeviceTypes.AUDINT002 || _connectedDevice?.DeviceType == DeviceTypes.AUDINT003)
            {
                // Big-endian 32-bit rate in bytes 3 to 6.
                txBuf[3] = (byte)(desBaud >> 24);
                txBuf[4] = (byte)(desBaud >> 16);
                txBuf[5] = (byte)(desBaud >> 8);
                txBuf[6] = (byte)(desBaud);
            }
            else if (_connectedDevice?.DeviceType == DeviceTypes.I2CBRIDGE)
            {
                // An I2CBRIDGE gets a one-byte divisor from a power law and the achieved rate is
                // computed here rather than read back: 100000 gives 32083 × 100^-1.107 ≈ 196.1,
                // rounded to 196, and 11775000 × 196^-0.903 ≈ 100240.
                txBuf[2] = (byte)Math.Round(32083 * Math.Pow(desiredBaudRate / 1000.0, -1.107));
                actualBaudRate = 11775000 * Math.Pow((double)txBuf[2], -0.903);
            }

            // Logging starts before the null check; the ?. tests above let the code reach this
            // point with no target.
            _log.LogEntryStart(this._connectedDevice, "DutI2CSetBaudRate", desiredBaudRate.ToString());
            if (this._connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (this._connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }


            // For an I2CBRIDGE, actualBaudRate has already been set by this point even if the
            // exchange fails.
            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // Byte 2 of the reply is the status; only 1 means success.
            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            //  Return the actual achieved baud rate for AUDINT002 and AUDINT003
            if (_connectedDevice.DeviceType == DeviceTypes.AUDINT002 || _connectedDevice.DeviceType == DeviceTypes.AUDINT003)
            {
                // AUDINT boards echo the rate they really set in bytes 3 to 6, big-endian; other
                // types keep the value computed above or whatever the caller passed in.
                actualBaudRate = (UInt32)rxBuf[3] << 24 | (UInt32)rxBuf[4] << 16 | (UInt32)rxBuf[5] << 8 | rxBuf[6];
            }
            _log.LogEntryFinish(true, actualBaudRate.ToString());
            return true;
        }


        //  Perform a search for available/responding I2C addresses on the DUT I2C bus.
        public bool DutI2CDeviceSearch(ref byte numFound, ref byte[] foundList)
        {
            byte[] txBuf = new byte[65];
            String s;

            // Nothing but command 0x21 is sent; the board does the scan.
            _log.LogEntryStart(_connectedDevice, "DutI2CDeviceSearch");

            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            txBuf[0] = 0;
            txBuf[1] = 0x21;

            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // Byte 2 is the count and the addresses start at byte 4; foundList must hold at least
            // numFound entries or the copy throws.
            numFound = rxBuf[2];
            s = numFound.ToString() + " Found: ";
            for (int i = 0; i < numFound; i++)
            {
                foundList[i] = rxBuf[i + 4];
                s += "0x" + foundList[i].ToString("X2");
                // Adds a separator after every address except the last.
                if (numFound - i > 1) s += ", ";
            }
            _log.LogEntryFinish(true, s);
            return true;
        }


        //  Perform a write to the slave with the provided address, then optionally do not issue a
        //  stop condition and perform a repeated start followed by a read.
        public bool DutI2CWriteAndRead(byte slaveAddress, ref byte[] writeBuffer, ref byte[] readBuffer, byte writeCount, byte readCount)
        {
            // The log text reads writeBuffer before any check, so writeBuffer must hold writeCount
            // bytes even when the call goes on to fail.
            String s = "writeCount = " + writeCount.ToString() + (writeCount > 0 ? ", writeBuffer[] = " : "");
            for (int i = 0; i < writeCount; i++)
            {
                s += "0x" + writeBuffer[i].ToString("X2");
                if (writeCount - i > 1) s += ", ";
            }
            _log.LogEntryStart(_connectedDevice, "DutI2CWriteAndRead", s);

            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            // Writes over 60 bytes are refused for CMOD boards and when a read is also requested;
            // otherwise they go to the chunked path, which finishes the log entry itself.
            if (writeCount > 60)
            {
                if (_connectedDevice.DeviceType == DeviceTypes.CMOD)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
                if (readCount > 0)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
                return DutI2CWriteLong(slaveAddress, ref writeBuffer, writeCount);
            }

            // Reads over 60 bytes use the chunked read; that path refuses a writeCount over 59.
            if (readCount > 60)
            {
                return (DutI2CReadLong(slaveAddress, ref writeBuffer, ref readBuffer, writeCount, readCount));
            }

            // Layout: address in byte 2, write count in 3, read count in 4, data from 5; 60 data
            // bytes end exactly at byte 64.
            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 0x24;
            txBuf[2] = slaveAddress;
            txBuf[3] = writeCount;
            txBuf[4] = readCount;
            for (int i = 0; i < writeCount; i++)
            {
                txBuf[i + 5] = writeBuffer[i];
            }

            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // Checked again even though USBSendAndReceive has already compared the command id.
            if (rxBuf[1] != 0x24)
            {
                _log.LogEntryFinish(false);
                return false;
            }

            //  Alternative return status check, not packet status.
            if (rxBuf[3] == 0)
            {
                // This reply carries its status in byte 3, not byte 2 as most commands do; 0 means
                // the I2C transfer failed.
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            // readBuffer must hold readCount bytes; the data starts at byte 5 of the reply, so 60
            // bytes end at byte 64.
            if (readCount > 0)
            {
                s = "readCount = " + readCount.ToString() + ", readBuffer[] = ";
                for (int i = 0; i < readCount; i++)
                {
                    readBuffer[i] = rxBuf[i + 5];
                    s += "0x" + readBuffer[i].ToString("X2");
                    if (readCount - i > 1) s += ", ";
                }
                _log.LogEntryFinish(true, s);
            }
            else
            {
                _log.LogEntryFinish(true);
            }
            return true;
        }


        //  DutI2CWriteLong and DutI2CReadLong are like the parent methods, 
        //  but they are used to write or read more than 60 bytes.  
        //  This requires breaking the transfer up into 59 or 60 byte chunks.
        private bool DutI2CWriteLong(byte slaveAddress, ref byte[] writeBuffer, byte writeCount)
        {
            byte[] txBuf = new byte[65];
            int i;
            // The number of 59-byte chunks, rounded up: 130 bytes gives (129 / 59) + 1 = 3 packets
            // of 59, 59 and 12. Since writeCount is a byte, there are at most five packets.
            byte numPackets = (byte)(((writeCount - 1) / 59) + 1);

            // Packet indexes start at 1 and the total goes in byte 5, so the board can tell which
            // piece is which.
            for (i = 1; i <= numPackets; i++)
            {
                txBuf[0] = 0;
                txBuf[1] = 0x25;
                txBuf[2] = slaveAddress;
                txBuf[3] = writeCount;
                txBuf[4] = (byte)i;
                txBuf[5] = numPackets;
                byte bytesInThisPacket;
                if (i == numPackets)
                {
                    // The last packet takes the remainder: 130 - 2 × 59 = 12.
                    bytesInThisPacket = (byte)(writeCount - ((i - 1) * 59));
                }
                else
                {
                    // Full chunks are 59 bytes because data starts at byte 6 here, and 6 + 59 =
                    // 65.
                    bytesInThisPacket = 59;
                }
                for (int j = 0; j < bytesInThisPacket; j++)
                {
                    // txBuf is reused, so in the last packet the bytes past bytesInThisPacket
                    // still hold the previous packet's data; the board gets the true length from
                    // writeCount.
                    txBuf[j + 6] = writeBuffer[(i - 1) * 59 + j];
                }

                // Each chunk must be acknowledged before the next is sent; on failure the chunks
                // already sent have already reached the board.
                if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
                {
                    _log.LogEntryFinish(false);
                    return false;
                }

                //  Check the command ID of the returned packet
                if (rxBuf[1] != 0x25)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }

                // As in the short form, the status is in byte 3 and 0 means failure.
                if (rxBuf[3] == 0)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
            }
            _log.LogEntryFinish(true);
            return true;
        }

        private bool DutI2CReadLong(byte slaveAddress, ref byte[] writeBuffer, ref byte[] readBuffer, byte writeCount, byte readCount)
        {
            // Returns before sending or finishing the log entry, because the write data has to fit
            // the first request after its six header bytes.
            if (writeCount > 59) return false;

            var readBufferString = new System.Text.StringBuilder();         //  This is just to make the log entries look nice.
            readBufferString.Append("readCount = " + readCount.ToString() + ", readBuffer[] = ");

            byte[] txBuf = new byte[65];
            // The number of 60-byte reply chunks: 150 bytes gives (149 / 60) + 1 = 3 chunks of 60,
            // 60 and 30.
            byte numPackets = (byte)(((readCount - 1) / 60) + 1);

            txBuf[0] = 0;
            txBuf[1] = 0x26;
            txBuf[2] = slaveAddress;
            txBuf[3] = writeCount;
            txBuf[4] = readCount;
            // Chunk 0 carries the write data from byte 6; later requests keep the same bytes and
            // change only byte 5.
            txBuf[5] = 0;
            for (int j = 0; j < writeCount; j++)
            {
                txBuf[j + 6] = writeBuffer[j];
            }

            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false);
                return false;
            }
            //  Check the command ID of the returned packet
            if (rxBuf[1] != 0x26)
            {
                _log.LogEntryFinish(false);
                return false;
            }

            // This reply has its status in byte 2, unlike the short form, which uses byte 3.
            if (rxBuf[2] == 0)
            {
                _log.LogEntryFinish(false);
                return false;
            }

            // The first chunk is always copied as a full 60 bytes; reaching this method already
            // implies readCount is over 60, and readBuffer has to hold readCount bytes.
            for (int i = 0; i < 60; i++)
            {
                readBuffer[i] = rxBuf[i + 5];
                readBufferString.Append("0x" + rxBuf[i + 5].ToString("X2") + ", ");        //  this is just to make the log entries look nice.
            }

            // Each later chunk is asked for by index in byte 5; the write bytes left in txBuf from
            // the first request are sent again unchanged.
            for (int i = 1; i < numPackets; i++)
            {
                txBuf[0] = 0;
                txBuf[1] = 0x26;
                txBuf[2] = slaveAddress;
                txBuf[3] = writeCount;
                txBuf[4] = readCount;
                txBuf[5] = (byte)i;

                if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
                {
                    _log.LogEntryFinish(false);
                    return false;
                }

                //  Check the command ID of the returned packet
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
                for (int j = 0; j < 60; j++)
                {
                    // Stops as soon as the offset reaches readCount: with 150, chunk 2 copies 30
                    // bytes and returns at offset 150.
                    if (j + (60 * i) >= readCount)
                    {
                        _log.LogEntryFinish(true, readBufferString.ToString());        //  this is just to make the log entries look nice.
                        return true;
                    }
                    readBuffer[j + (60 * i)] = rxBuf[j + 5];
                    readBufferString.Append("0x" + rxBuf[j + 5].ToString("X2") + ", ");     //  this is just to make the log entries look nice.
                }
            }
            // Reached when readCount is an exact multiple of 60, such as 120, so the inner check
            // never ends the loop early.
            _log.LogEntryFinish(true, readBufferString.ToString());        //  this is just to make the log entries look nice.
            return true;
        }


        //  A wrapper method that makes it easy to write a single 8 bit 
        //  register on the DUT I2C bus.
        public bool DutI2CWriteSingleRegister_8bit(byte slaveAddress, byte regAddress, byte data)
        {
            // Register address, then the value; rxBuf is only a placeholder because readCount is
            // 0.
            byte[] txBuf = new byte[2];
            byte[] rxBuf = new byte[1];

            txBuf[0] = regAddress;
            txBuf[1] = data;

            return DutI2CWriteAndRead(slaveAddress, ref txBuf, ref rxBuf, 2, 0);
        }

        //  A wrapper method that makes it easy to write a single 16 bit 
        //  register on the DUT I2C bus.
        public bool DutI2CWriteSingleRegister_16bit(byte slaveAddress, UInt16 regAddress, byte data)
        {
            byte[] txBuf = new byte[3];
            byte[] rxBuf = new byte[1];

            // 16-bit register addresses go high byte first.
            txBuf[0] = (byte)(regAddress >> 8);
            txBuf[1] = (byte)(regAddress & 0xFF);
            txBuf[2] = data;

            return DutI2CWriteAndRead(slaveAddress, ref txBuf, ref rxBuf, 3, 0);
        }


        //  A wrapper method that makes it easy to read a single 8 bit 
        //  register on the DUT I2C bus.
        public bool DutI2CReadSingleRegister_8bit(byte slaveAddress, byte regAddress, ref byte data)
        {
            byte[] txBuf = new byte[1];
            byte[] rxBuf = new byte[1];

            txBuf[0] = regAddress;

            // A one-byte write of the register address, then a one-byte read, together in one
            // DutI2CWriteAndRead request.
            if (!DutI2CWriteAndRead(slaveAddress, ref txBuf, ref rxBuf, 1, 1)) return false;

            data = rxBuf[0];
            return true;
        }


        //  A wrapper method that makes it easy to read a single 16 bit 
        //  register on the DUT I2C bus.
        public bool DutI2CReadSingleRegister_16bit(byte slaveAddress, UInt16 regAddress, ref byte data)
        {
            byte[] txBuf = new byte[2];
            byte[] rxBuf = new byte[1];

            // High byte of the address first, then the low byte.
            txBuf[0] = (byte)(regAddress >> 8);
            txBuf[1] = (byte)(regAddress & 0xFF);

            if (!DutI2CWriteAndRead(slaveAddress, ref txBuf, ref rxBuf, 2, 1)) return false;

            data = rxBuf[0];
            return true;
        }

        //  A wrapper method that makes it easy to write multiple 8-bit 
        //  registers to the DUT I2C bus.
        public bool DutI2CWriteMultipleRegisters_8bit(byte slaveAddress, byte regAddress, byte count, byte[] data)
        {
            // A byte is never negative, so only the upper limit matters: 254 keeps count + 1
            // within the byte writeCount. Totals above 60 bytes go through DutI2CWriteLong.
            if (count < 0 || count > 254) return false;
            if (count > data.Length) return false;

            byte[] txBuf = new byte[count + 1];
            byte[] rxBuf = new byte[1];

            txBuf[0] = regAddress;
            for (int i = 0; i < count; i++)
            {
                txBuf[i + 1] = data[i];
            }
            // count 100 produces a 101-byte write, which takes the chunked path: 59 + 42.
            return DutI2CWriteAndRead(slaveAddress, ref txBuf, ref rxBuf, (byte)(count + 1), 0);
        }

        //  A wrapper method that makes it easy to write multiple 16-bit 
        //  registers to the DUT I2C bus.
        public bool DutI2CWriteMultipleRegisters_16bit(byte slaveAddress, UInt16 regAddress, byte count, byte[] data)
        {
            // 253 keeps count + 2 within a byte.
            if (count < 0 || count > 253) return false;
            if (count > data.Length) return false;

            byte[] txBuf = new byte[count + 2];
            byte[] rxBuf = new byte[1];

            txBuf[0] = (byte)(regAddress >> 8);
            txBuf[1] = (byte)(regAddress & 0xFF);
            for (int i = 0; i < count; i++)
            {
                txBuf[i + 2] = data[i];
            }
            return DutI2CWriteAndRead(slaveAddress, ref txBuf, ref rxBuf, (byte)(count + 2), 0);
        }


        //  A wrapper method that makes it easy to read multiple 8 bit 
        //  registers on the DUT I2C bus.
        public bool DutI2CReadMultipleRegisters_8bit(byte slaveAddress, byte regAddress, byte count, ref byte[] data)
        {
            byte[] txBuf = new byte[1];

            txBuf[0] = regAddress;

            // data receives count bytes and must be at least that long; counts above 60 use the
            // chunked read.
            return DutI2CWriteAndRead(slaveAddress, ref txBuf, ref data, 1, count);
        }


        //  A wrapper method that makes it easy to read multiple 16 bit 
        //  registers on the DUT I2C bus.
        public bool DutI2CReadMultipleRegisters_16bit(byte slaveAddress, UInt16 regAddress, byte count, ref byte[] data)
        {
            byte[] txBuf = new byte[2];

            txBuf[0] = (byte)(regAddress >> 8);
            txBuf[1] = (byte)(regAddress & 0xFF);

            // The two-byte address is written first, then count bytes are read into data.
            return DutI2CWriteAndRead(slaveAddress, ref txBuf, ref data, 2, count);
        }


        //  A simple method to check if a device is present on the DUT I2C bus.
        public bool DutI2CDevicePresent(byte slaveAddress)
        {
            byte[] txBuf = new byte[1];
            byte[] rxBuf = new byte[1];

            // With zero bytes written and read, only the address goes on the bus; true means the
            // board reported a nonzero status for it.
            return DutI2CWriteAndRead(slaveAddress, ref txBuf, ref rxBuf, 0, 0);
        }





        //  Perform a search for available/responding I2C addresses on the local I2C bus.
        public bool LocI2CDeviceSearch(ref byte numFound, ref byte[] foundList)
        {
            // Same flow as DutI2CDeviceSearch, but with command 0x22 and the local bus.
            byte[] txBuf = new byte[65];
            String s;

            _log.LogEntryStart(_connectedDevice, "LocI2CDeviceSearch");

            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            txBuf[0] = 0;
            txBuf[1] = 0x22;

            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // Byte 2 is the count, addresses start at byte 4, and foundList must have room for
            // them.
            numFound = rxBuf[2];
            s = numFound.ToString() + " Found: ";
            for (int i = 0; i < numFound; i++)
            {
                foundList[i] = rxBuf[i + 4];
                s += "0x" + foundList[i].ToString("X2");
                if (numFound - i > 1) s += ", ";
            }
            _log.LogEntryFinish(true, s);
            return true;
        }


        //  Perform a write to the slave with the provided address, then optionally do not issue a
        //  stop condition and perform a repeated start followed by a read.
        public bool LocI2CWriteAndRead(byte slaveAddress, ref byte[] writeBuffer, ref byte[] readBuffer, byte writeCount, byte readCount)
        {
            // Built before any check, so writeBuffer must already hold writeCount bytes.
            String s = "writeCount = " + writeCount.ToString() + (writeCount > 0 ? ", writeBuffer[] = " : "");
            for (int i = 0; i < writeCount; i++)
            {
                s += "0x" + writeBuffer[i].ToString("X2");
                if (writeCount - i > 1) s += ", ";
            }
            _log.LogEntryStart(_connectedDevice, "LocI2CWriteAndRead", s);

            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            // The same limits as the DUT bus: long writes cannot be combined with a read and are
            // refused for CMOD boards.
            if (writeCount > 60)
            {
                if (_connectedDevice.DeviceType == DeviceTypes.CMOD)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
                if (readCount > 0)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
                return LocI2CWriteLong(slaveAddress, ref writeBuffer, writeCount);
            }

            // With a readCount of 61 to 255, the transfer switches to the chunked read.
            if (readCount > 60)
            {
                return (LocI2CReadLong(slaveAddress, ref writeBuffer, ref readBuffer, writeCount, readCount));
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            // Command 0x27, with the same field layout as the DUT form.
            txBuf[1] = 0x27;
            txBuf[2] = slaveAddress;
            txBuf[3] = writeCount;
            txBuf[4] = readCount;
            for (int i = 0; i < writeCount; i++)
            {
                txBuf[i + 5] = writeBuffer[i];
            }

            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // Re-checks the echoed command id.
            if (rxBuf[1] != 0x27)
            {
                _log.LogEntryFinish(false);
                return false;
            }

            //  Alternative return status check, not packet status.
            if (rxBuf[3] == 0)
            {
                // Status in byte 3; 0 means the transfer failed.
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            if (readCount > 0)
            {
                s = "readCount = " + readCount.ToString() + ", readBuffer[] = ";
                for (int i = 0; i < readCount; i++)
                {
                    // Read data from byte 5; readBuffer must hold readCount bytes.
                    readBuffer[i] = rxBuf[i + 5];
                    s += "0x" + readBuffer[i].ToString("X2");
                    if (readCount - i > 1) s += ", ";
                }
                _log.LogEntryFinish(true, s);
            }
            else
            {
                _log.LogEntryFinish(true);
            }
            return true;
        }


        //  LocI2CWriteLong and LocI2CReadLong are like the parent methods, 
        //  but they are used to write or read more than 60 bytes.  
        //  This requires breaking the transfer up into 59 or 60 byte chunks.
        private bool LocI2CWriteLong(byte slaveAddress, ref byte[] writeBuffer, byte writeCount)
        {
            byte[] txBuf = new byte[65];
            int i;
            // 200 bytes gives (199 / 59) + 1 = 4 packets: 59, 59, 59 and 23.
            byte numPackets = (byte)(((writeCount - 1) / 59) + 1);

            for (i = 1; i <= numPackets; i++)
            {
                txBuf[0] = 0;
                txBuf[1] = 0x28;
                txBuf[2] = slaveAddress;
                txBuf[3] = writeCount;
                // 1-based packet index and packet total, as in DutI2CWriteLong, but under command
                // 0x28.
                txBuf[4] = (byte)i;
                txBuf[5] = numPackets;
                byte bytesInThisPacket;
                if (i == numPackets)
                {
                    // The final packet's size: 200 - 3 × 59 = 23.
                    bytesInThisPacket = (byte)(writeCount - ((i - 1) * 59));
                }
                else
                {
                    bytesInThisPacket = 59;
                }
                for (int j = 0; j < bytesInThisPacket; j++)
                {
                    // Data starts at byte 6; a short final packet still carries leftover bytes
                    // from the previous one after its real data.
                    txBuf[j + 6] = writeBuffer[(i - 1) * 59 + j];
                }

                // Stops at the first chunk that fails, after the earlier ones have already been
                // sent.
                if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
                {
                    _log.LogEntryFinish(false);
                    return false;
                }

                //  Check the command ID of the returned packet
                if (rxBuf[1] != 0x28)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }

                // Status in byte 3 for each chunk.
                if (rxBuf[3] == 0)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
            }
            _log.LogEntryFinish(true);
            return true;
        }

        private bool LocI2CReadLong(byte slaveAddress, ref byte[] writeBuffer, ref byte[] readBuffer, byte writeCount, byte readCount)
        {
            // Refused before anything is sent or logged as finished.
            if (writeCount > 59) return false;

            var readBufferString = new System.Text.StringBuilder();         //  This is just to make the log entries look nice.
            readBufferString.Append("readCount = " + readCount.ToString() + ", readBuffer[] = ");

            byte[] txBuf = new byte[65];
            // 61 bytes gives (60 / 60) + 1 = 2 chunks: 60 then 1.
            byte numPackets = (byte)(((readCount - 1) / 60) + 1);

            txBuf[0] = 0;
            txBuf[1] = 0x29;
            txBuf[2] = slaveAddress;
            txBuf[3] = writeCount;
            txBuf[4] = readCount;
            // Chunk index 0 in byte 5, write data from byte 6.
            txBuf[5] = 0;
            for (int j = 0; j < writeCount; j++)
            {
                txBuf[j + 6] = writeBuffer[j];
            }

            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false);
                return false;
            }
            //  Check the command ID of the returned packet
            if (rxBuf[1] != 0x29)
            {
                _log.LogEntryFinish(false);
                return false;
            }

            // Status in byte 2; 0 means failure.
            if (rxBuf[2] == 0)
            {
                _log.LogEntryFinish(false);
                return false;
            }

            // The first 60 bytes are copied whole.
            for (int i = 0; i < 60; i++)
            {
                readBuffer[i] = rxBuf[i + 5];
                readBufferString.Append("0x" + rxBuf[i + 5].ToString("X2") + ", ");        //  this is just to make the log entries look nice.
            }

            // The later chunks differ only in byte 5.
            for (int i = 1; i < numPackets; i++)
            {
                txBuf[0] = 0;
                txBuf[1] = 0x29;
                txBuf[2] = slaveAddress;
                txBuf[3] = writeCount;
                txBuf[4] = readCount;
                txBuf[5] = (byte)i;

                if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
                {
                    _log.LogEntryFinish(false);
                    return false;
                }

                //  Check the command ID of the returned packet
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
                for (int j = 0; j < 60; j++)
                {
                    // With readCount 61, chunk 1 copies one byte and returns at j = 1.
                    if (j + (60 * i) >= readCount)
                    {
                        _log.LogEntryFinish(true, readBufferString.ToString());        //  this is just to make the log entries look nice.
                        return true;
                    }
                    readBuffer[j + (60 * i)] = rxBuf[j + 5];
                    readBufferString.Append("0x" + rxBuf[j + 5].ToString("X2") + ", ");     //  this is just to make the log entries look nice.
                }
            }
            // Reached when readCount is a multiple of 60, such as 180.
            _log.LogEntryFinish(true, readBufferString.ToString());        //  this is just to make the log entries look nice.
            return true;
        }


        //  A wrapper method that makes it easy to write a single 8 bit 
        //  register on the local I2C bus.
        public bool LocI2CWriteSingleRegister_8bit(byte slaveAddress, byte regAddress, byte data)
        {
            // Register address then value; the read buffer is unused because readCount is 0.
            byte[] txBuf = new byte[2];
            byte[] rxBuf = new byte[1];

            txBuf[0] = regAddress;
            txBuf[1] = data;

            return LocI2CWriteAndRead(slaveAddress, ref txBuf, ref rxBuf, 2, 0);
        }

        //  A wrapper method that makes it easy to write a single 16 bit 
        //  register on the local I2C bus.
        public bool LocI2CWriteSingleRegister_16bit(byte slaveAddress, UInt16 regAddress, byte data)
        {
            byte[] txBuf = new byte[3];
            byte[] rxBuf = new byte[1];

            // High byte first.
            txBuf[0] = (byte)(regAddress >> 8);
            txBuf[1] = (byte)(regAddress & 0xFF);
            txBuf[2] = data;

            return LocI2CWriteAndRead(slaveAddress, ref txBuf, ref rxBuf, 3, 0);
        }


        //  A wrapper method that makes it easy to read a single 8 bit 
        //  register on the local I2C bus.
        public bool LocI2CReadSingleRegister_8bit(byte slaveAddress, byte regAddress, ref byte data)
        {
            byte[] txBuf = new byte[1];
            byte[] rxBuf = new byte[1];

            txBuf[0] = regAddress;

            // Writes the register address, then reads one byte back.
            if (!LocI2CWriteAndRead(slaveAddress, ref txBuf, ref rxBuf, 1, 1)) return false;

            data = rxBuf[0];
            return true;
        }


        //  A wrapper method that makes it easy to read a single 16 bit 
        //  register on the local I2C bus.
        public bool LocI2CReadSingleRegister_16bit(byte slaveAddress, UInt16 regAddress, ref byte data)
        {
            byte[] txBuf = new byte[2];
            byte[] rxBuf = new byte[1];

            // Register address high byte first, then the low byte.
            txBuf[0] = (byte)(regAddress >> 8);
            txBuf[1] = (byte)(regAddress & 0xFF);

            if (!LocI2CWriteAndRead(slaveAddress, ref txBuf, ref rxBuf, 2, 1)) return false;

            data = rxBuf[0];
            return true;
        }

        //  A wrapper method that makes it easy to write multiple 8-bit 
        //  registers to the local I2C bus.
        public bool LocI2CWriteMultipleRegisters_8bit(byte slaveAddress, byte regAddress, byte count, byte[] data)
        {
            // Capped at 254 so count + 1 fits the byte length; anything past 60 bytes in total
            // goes through LocI2CWriteLong.
            if (count < 0 || count > 254) return false;
            if (count > data.Length) return false;

            byte[] txBuf = new byte[count + 1];
            byte[] rxBuf = new byte[1];

            txBuf[0] = regAddress;
            for (int i = 0; i < count; i++)
            {
                txBuf[i + 1] = data[i];
            }
            // count 60 gives a 61-byte write, which already takes the chunked path: 59 + 2.
            return LocI2CWriteAndRead(slaveAddress, ref txBuf, ref rxBuf, (byte)(count + 1), 0);
        }

        //  A wrapper method that makes it easy to write multiple 16-bit 
        //  registers to the local I2C bus.
        public bool LocI2CWriteMultipleRegisters_16bit(byte slaveAddress, UInt16 regAddress, byte count, byte[] data)
        {
            // 253 keeps count + 2 within a byte.
            if (count < 0 || count > 253) return false;
            if (count > data.Length) return false;

            byte[] txBuf = new byte[count + 2];
            byte[] rxBuf = new byte[1];

            txBuf[0] = (byte)(regAddress >> 8);
            txBuf[1] = (byte)(regAddress & 0xFF);
            for (int i = 0; i < count; i++)
            {
                txBuf[i + 2] = data[i];
            }
            return LocI2CWriteAndRead(slaveAddress, ref txBuf, ref rxBuf, (byte)(count + 2), 0);
        }


        //  A wrapper method that makes it easy to read multiple 8 bit 
        //  registers on the local I2C bus.
        public bool LocI2CReadMultipleRegisters_8bit(byte slaveAddress, byte regAddress, byte count, ref byte[] data)
        {
            byte[] txBuf = new byte[1];

            txBuf[0] = regAddress;

            // data must hold count bytes.
            return LocI2CWriteAndRead(slaveAddress, ref txBuf, ref data, 1, count);
        }


        //  A wrapper method that makes it easy to read multiple 16 bit 
        //  registers on the local I2C bus.
        public bool LocI2CReadMultipleRegisters_16bit(byte slaveAddress, UInt16 regAddress, byte count, ref byte[] data)
        {
            byte[] txBuf = new byte[2];

            txBuf[0] = (byte)(regAddress >> 8);
            txBuf[1] = (byte)(regAddress & 0xFF);

            // The two address bytes go out first, then count bytes are read into data.
            return LocI2CWriteAndRead(slaveAddress, ref txBuf, ref data, 2, count);
        }


        //  A simple method to check if a device is present on the local I2C bus.
        public bool LocI2CDevicePresent(byte slaveAddress)
        {
            byte[] txBuf = new byte[1];
            byte[] rxBuf = new byte[1];

            // Zero-length write and read: succeeds when the board reports a nonzero status for the
            // address.
            return LocI2CWriteAndRead(slaveAddress, ref txBuf, ref rxBuf, 0, 0);
        }


        //  Set board power supply levels and power control.
        public bool SetBoardSupplies(BoardSupplies supplies)
        {
            byte[] txBuf = new byte[65];

            // The log text is built before any check; the EN_ flags appear only here, in the text,
            // and the board receives the enables byte instead.
            var msg = $"AVDD: {supplies.AVDD:F2}V - " + (supplies.EN_AVDD ? "Enabled, " : "Disabled, ") +
                "DVDD: " + supplies.DVDD.ToString("F2") + "V - " + (supplies.EN_DVDD ? "Enabled, " : "Disabled, ") +
                "DVDDIO: " + supplies.DVDDIO.ToString("F2") + "V - " + (supplies.EN_DVDDIO ? "Enabled, " : "Disabled, ") +
                "HPVDD: " + supplies.HPVDD.ToString("F2") + "V - " + (supplies.EN_HPVDD ? "Enabled, " : "Disabled, ") +
                "I2CVDD: " + supplies.I2CVDD.ToString("F2") + "V, " +
                "IOVDD: " + supplies.IOVDD.ToString("F2") + "V, " +
                "3V3: " + (supplies.EN_3V3 ? "Enabled, " : "Disabled, ") +
                "5V: " + (supplies.EN_5V ? "Enabled" : "Disabled, ") +
                "Configuration: " + (supplies.SupplyAuto ? "Automatic" : "Manual");

            _log.LogEntryStart(_connectedDevice, "SetBoardSupplies", msg);
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }


            txBuf[0] = 0;
            txBuf[1] = 0x30;
            // Each voltage is scaled by 50 and truncated to a byte: 2.5 V becomes 125, which
            // GetInfoFromDevice reads back as 125 / 50 = 2.5 V.
            txBuf[3] = (byte)(supplies.AVDD * 50);
            txBuf[4] = (byte)(supplies.DVDD * 50);
            txBuf[5] = (byte)(supplies.DVDDIO * 50);
            txBuf[6] = (byte)(supplies.HPVDD * 50);
            txBuf[7] = (byte)(supplies.I2CVDD * 50);
            txBuf[8] = (byte)(supplies.IOVDD * 50);
            // Bytes 2 and 9 are left zero; byte 10 carries the auto flag as 1 or 0.
            txBuf[10] = (byte)(supplies.SupplyAuto ? 1 : 0);
            // The enables byte is sent as given, unchanged.
            txBuf[11] = supplies.enables;

            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // Byte 2 is the status; only 1 counts as success.
            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }


        //  Request to change the PLL frequency on AUDINT2
        public bool SetMclkFrequency(int freq, byte source)
        {
            _log.LogEntryStart(_connectedDevice, "SetMclkFrequency", freq.ToString());
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 0x31;

            // AUDINT003 takes the frequency in Hz, with the clock source in byte 3.
            if (_connectedDevice.DeviceType == DeviceTypes.AUDINT003)
            {
                txBuf[2] = 1;        //  set external MCLK frequency
                txBuf[3] = source;        //  select between USB and Oscillator sources
                txBuf[4] = 1;        //  External MCLK frequency is in Hz
                // Little-endian in bytes 5 to 8: 24576000 (0x01770000) goes out as 00 00 77 01.
                txBuf[5] = (byte)(freq);
                txBuf[6] = (byte)(freq >> 8);
                txBuf[7] = (byte)(freq >> 16);
                txBuf[8] = (byte)(freq >> 24);
            }
            else if (_connectedDevice.DeviceType == DeviceTypes.AUDINT002)
            {
                // AUDINT002 takes a PLL word, freq × 2^20 / 12000000, computed in long to avoid
                // overflow: 24576000 gives 2147483.648, truncated to 2147483 (0x0020C49B); source
                // is ignored for this type.
                UInt32 pll_word = (UInt32)((freq * 1048576L) / 12000000);
                txBuf[2] = 1;        //  set external MCLK frequency
                // The PLL word goes big-endian in bytes 3 to 6, unlike the little-endian Hz value
                // above.
                txBuf[3] = (byte)(pll_word >> 24);
                txBuf[4] = (byte)(pll_word >> 16);
                txBuf[5] = (byte)(pll_word >> 8);
                txBuf[6] = (byte)(pll_word >> 0);
            }
            else
            {
                // Types other than AUDINT002 and AUDINT003 get no request at all.
                _log.LogEntryFinish(false, "Connected board does not support this function");
                return false;
            }

            // No status byte is checked here; success depends only on a reply with the same
            // command id arriving in time.
            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // No clock-change event is raised; SetMclkFrequency_AlertChange is the variant that
            // raises one.
            _log.LogEntryFinish(true);
            return true;
        }


        //  Change the MCLK frequency and cause out CB handle to be called to notify the viewer that the 
        //  MCLK frequency has changed so it knows to recalibrate the register sequences.
        public bool SetMclkFrequency_AlertChange(int freq, byte source)
        {
            // Logged under the same name as SetMclkFrequency, so the log does not tell the two
            // apart.
            _log.LogEntryStart(_connectedDevice, "SetMclkFrequency", freq.ToString());
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 0x31;

            // The same encoding as SetMclkFrequency: Hz little-endian for AUDINT003.
            if (_connectedDevice.DeviceType == DeviceTypes.AUDINT003)
            {
                txBuf[2] = 1;        //  set external MCLK frequency
                txBuf[3] = source;        //  select between USB and Oscillator sources
                txBuf[4] = 1;        //  External MCLK frequency is in Hz
                txBuf[5] = (byte)(freq);
                txBuf[6] = (byte)(freq >> 8);
                txBuf[7] = (byte)(freq >> 16);
                txBuf[8] = (byte)(freq >> 24);
            }
            else if (_connectedDevice.DeviceType == DeviceTypes.AUDINT002)
            {
                // The same PLL-word formula as SetMclkFrequency for AUDINT002.
                UInt32 pll_word = (UInt32)((freq * 1048576L) / 12000000);
                txBuf[2] = 1;        //  set external MCLK frequency
                txBuf[3] = (byte)(pll_word >> 24);
                txBuf[4] = (byte)(pll_word >> 16);
                txBuf[5] = (byte)(pll_word >> 8);
                txBuf[6] = (byte)(pll_word >> 0);
            }
            else
            {
                _log.LogEntryFinish(false, "Connected board does not support this function");
                return false;
            }

            // As in SetMclkFrequency, the reply's status byte is not examined.
            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            // The event arguments come from the requested values, not from the reply, and the
            // event is raised on the caller's thread rather than the async packet thread.
            var e = new ClockingChangeEventArgs();
            e.PllFrequency = freq;
            e.ReferenceSource = source;
            cbClockChange?.Invoke(this, e);
            _log.LogEntryFinish(true);
            return true;
        }


        //  Request to get the current PLL frequency and source from AUDINT2
        public bool GetMclkFrequency(ref int freq, ref byte source)
        {
            _log.LogEntryStart(_connectedDevice, "GetMclkFrequency");

            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            if (_connectedDevice.DeviceType == DeviceTypes.AUDINT003)
            {
                // AUDINT003 queries with the same command id as the set request, but leaves byte 2
                // at zero where SetMclkFrequency sends 1.
                txBuf[1] = 0x31;
            }
            else if (_connectedDevice.DeviceType == DeviceTypes.AUDINT002)
            {
                // AUDINT002 has a separate query command.
                txBuf[1] = 0x32;
            }
            else
            {
                _log.LogEntryFinish(false, "Connected board does not support this function");
                return false;
            }

            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.AUDINT003)
            {
                source = rxBuf[3];
                // Little-endian Hz in bytes 5 to 8, with the source in byte 3.
                freq = (rxBuf[5] | (rxBuf[6] << 8) | (rxBuf[7] << 16) | (rxBuf[8] << 24));
            }
            else if (_connectedDevice.DeviceType == DeviceTypes.AUDINT002)
            {
                // The PLL word comes back big-endian in bytes 5 to 8; the cast to UInt32 keeps a
                // top byte of 0x80 or more from turning the value negative.
                UInt32 pll_word = (UInt32)(rxBuf[8] | (rxBuf[7] << 8) | (rxBuf[6] << 16) | (rxBuf[5] << 24));
                // AUDINT002 reports no source, so it is set to 0, which the log shows as USB.
                source = 0;
                if (rxBuf[4] == 1)
                {
                    // Byte 4 picks the divisor: with 1, the word 2147483 gives 2147483 × 12000000
                    // / 1048576 = 24575992 Hz after truncation.
                    freq = (int)((pll_word * 12000000UL) / 1048576UL);
                }
                else
                {
                    // Any other value of byte 4 divides by 4096 instead of 2^20, a factor of 256
                    // larger in the result.
                    freq = (int)((pll_word * 12000000UL) / 4096UL);
                }
            }
            _log.LogEntryFinish(true, "MCLK frequency = " + freq.ToString() + "Hz; source = " + ((source == 1) ? "OSC" : "USB"));
            return true;
        }

        //  Get the firmware version of the connected device
        public bool GetFirmwareVersion(ref short fwver)
        {
            _log.LogEntryStart(_connectedDevice, "GetFirmwareVersion");

            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            // Returns the value cached by the last GetInfoFromDevice, with no USB exchange and no
            // type check, so an UNSUPPORTED target returns its default.
            fwver = connectedDevice.FWVersion;
            _log.LogEntryFinish(true, "Version " + GetFwVersionString(fwver));
            return true;
        }

        //  Get the FPGA version of connected device
        public bool GetFPGAVersion(ref short fpgaver, DeviceInfo dev)
        {
            // Works on any DeviceInfo, not only the target, so GetInfoFromDevice can call it for a
            // device that has not been selected; those calls also appear in the log.
            byte[] txBuf = new byte[65];
            _log.LogEntryStart(dev, "GetFPGAVersion");

            if (dev == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            // Only AUDINT002 boards are queried; every other type fails and leaves fpgaver
            // unchanged.
            if (dev.DeviceType != DeviceTypes.AUDINT002)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            txBuf[0] = 0;
            // Command 0x63 is the register read used by FPGAReadRegisters, with byte 3 as the
            // start register and byte 4 as the count, so this reads two registers starting at
            // 0xFE.
            txBuf[1] = 0x63;
            txBuf[2] = 0;
            txBuf[3] = 0xFE;
            txBuf[4] = 02;

            if (!USBSendAndReceive(ref dev, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }
            // Register values come back from byte 4 on, combined here big-endian into the version.
            fpgaver = (short)((rxBuf[4] << 8) | rxBuf[5]);
            _log.LogEntryFinish(true, "FPGA Version " + GetFwVersionString(fpgaver));
            return true;
        }

        /// <summary>
        /// The same exchange as the overload above, aimed at the connected target.
        /// </summary>
        public bool GetFPGAVersion(ref short fpgaver)
        {
            byte[] txBuf = new byte[65];
            _log.LogEntryStart(_connectedDevice, "GetFPGAVersion");

            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType != DeviceTypes.AUDINT002)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            txBuf[0] = 0;
            txBuf[1] = 0x63;
            txBuf[2] = 0;
            txBuf[3] = 0xFE;
            txBuf[4] = 02;

            // Sends the same two-register read as the overload above.
            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }
            // Bytes 4 and 5 form the version high byte first, as in the overload above.
            fpgaver = (short)((rxBuf[4] << 8) | rxBuf[5]);
            _log.LogEntryFinish(true, "FPGA Version " + GetFwVersionString(fpgaver));
            return true;
        }

        //  Method to check for NVM capability and get status.
        public bool NVMGetInfo(ref NVMInfo info)
        {
            // Fills the caller's info and leaves _connectedDevice.NvmInfo, which NVMReadAll and
            // NVMWriteAll rely on, unchanged.
            string msg = string.Empty;

            _log.LogEntryStart(_connectedDevice, "NVMGetInfo");
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            // The same request GetNVMInfoFromDevice sends during connection.
            txBuf[1] = 0x48;
            txBuf[2] = 0x55;
            txBuf[3] = 0xAA;

            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // A status other than 1 returns true with NVMAvailable false and leaves every other
            // field of info untouched.
            if (rxBuf[2] != 1)
            {
                info.NVMAvailable = false;
                _log.LogEntryFinish(true, "NVM not available");
                return true;
            }

            info.NVMAvailable = true;
            // The same nine big-endian fields at offsets 3 to 19 that GetNVMInfoFromDevice reads.
            info.RowSize = ShortFromBytes(ref rxBuf, 3);
            info.PageSize = ShortFromBytes(ref rxBuf, 5);
            info.SequenceSize = ShortFromBytes(ref rxBuf, 7);
            info.PacketSize = ShortFromBytes(ref rxBuf, 9);
            info.NVMSize_kB = ShortFromBytes(ref rxBuf, 11);
            info.SequenceCount = ShortFromBytes(ref rxBuf, 13);
            info.PacketCount = ShortFromBytes(ref rxBuf, 15);
            info.SequenceStartRow = ShortFromBytes(ref rxBuf, 17);
            info.PacketStartRow = ShortFromBytes(ref rxBuf, 19);

            msg = "Nonvolatile memory available. ";
            // NVMSize comes from NVMInfo itself and is not set here.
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


        //  Erase the specified page of nonvolatile memory
        public bool NVMErasePage(byte pageNum)
        {
            _log.LogEntryStart(_connectedDevice, "NVMErasePage");
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            // Command 0x49 with four fixed bytes in positions 2 to 5, then the page number in byte
            // 6, so pages 0 to 255 can be named.
            txBuf[1] = 0x49;
            txBuf[2] = 0xAA;
            txBuf[3] = 0x99;
            txBuf[4] = 0x66;
            txBuf[5] = 0x55;
            txBuf[6] = pageNum;

            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // Status in byte 2.
            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            _log.LogEntryFinish(true, "Page " + pageNum.ToString() + " successfully erased");
            return true;
        }


        //  Write a row (or part of a row) to nonvolatile memory.  rowSize is the number of 
        //  bytes to write into the specified row.  rowNum is the row number in the NVM.
        public bool NVMWriteRow(ref byte[] data, byte rowNum, int rowSize)
        {
            _log.LogEntryStart(_connectedDevice, "NVMWriteRow", "Row = " + rowNum.ToString() + ", rowSize = " + rowSize.ToString());

            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 0x4A;
            // Row number in byte 2, block number in byte 3, data from byte 5.
            txBuf[2] = rowNum;

            int index = 0;
            byte blockNum = 0;
            // The row goes in 60-byte blocks: a rowSize of 256 takes five exchanges carrying 60,
            // 60, 60, 60 and 16 bytes.
            while (index < rowSize)
            {
                if ((rowSize - index) > 60)
                {
                    // data must hold at least rowSize bytes.
                    System.Array.Copy(data, index, txBuf, 5, 60);
                }
                else
                {
                    // The final block copies only the remainder, and txBuf keeps the previous
                    // block's bytes after it.
                    System.Array.Copy(data, index, txBuf, 5, (rowSize - index));
                }
                index += 60;
                // The block number is stored before it is incremented, so blocks go out numbered
                // from 0.
                txBuf[3] = blockNum++;
                if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
                {
                    // blockNum has already been incremented, so the message reports one more than
                    // the failing block's number: a failure on block 0 is logged as block 1.
                    _log.LogEntryFinish(false, "USBSendAndReceive failed at block " + blockNum.ToString());
                    return false;
                }
                // NVM row replies carry their status in byte 4.
                if (rxBuf[4] != 1)
                {
                    _log.LogEntryFinish(false, "Fail status returned at block " + blockNum.ToString());
                    return false;
                }
            }

            _log.LogEntryFinish(true, "Row " + rowNum.ToString() + " successfully programmed");
            return true;
        }


        //  Read a row from nonvolatile memory.  rowSize is the number of bytes to read
        //  from the row specified by rowNum.
        public bool NVMReadRow(ref byte[] data, byte rowNum, int rowSize)
        {
            _log.LogEntryStart(_connectedDevice, "NVMReadRow", "Row = " + rowNum.ToString() + ", rowSize = " + rowSize.ToString());

            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            // The request layout matches NVMWriteRow except that no data is attached.
            txBuf[1] = 0x4B;
            txBuf[2] = rowNum;

            int index = 0;
            byte blockNum = 0;
            // Reads in 60-byte blocks: a rowSize of 100 takes blocks 0 and 1, copying 60 and then
            // 40 bytes.
            while (index < rowSize)
            {
                txBuf[3] = blockNum++;
                if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
                {
                    _log.LogEntryFinish(false, "USBSendAndReceive failed at block " + blockNum.ToString());
                    return false;
                }
                // The status is checked before any data is copied, so a failed block leaves its
                // part of data unchanged.
                if (rxBuf[4] != 1)
                {
                    _log.LogEntryFinish(false, "Fail status returned at block " + blockNum.ToString());
                    return false;
                }

                if ((rowSize - index) > 60)
                {
                    // Block data starts at byte 5 of the reply; data must hold rowSize bytes.
                    System.Array.Copy(rxBuf, 5, data, index, 60);
                }
                else
                {
                    System.Array.Copy(rxBuf, 5, data, index, (rowSize - index));
                }
                index += 60;
            }

            _log.LogEntryFinish(true, "Row " + rowNum.ToString() + " successfully read");
            return true;
        }



        //  Read all the nonvolative memory.  The sequences and packets are created
        //  and filled during the read operation.
        public bool NVMReadAll(out NVMSequence[] sequences, out NVMPacket[] packets)
        {
            // Relies on the NvmInfo cached at connection time rather than asking the board again.
            if (_connectedDevice == null || !_connectedDevice.NvmInfo.NVMAvailable)
            {
                sequences = null;
                packets = null;
                return false;
            }

            NVMInfo nvmInfo = _connectedDevice.NvmInfo;
            byte[] rxRowBuf = new byte[nvmInfo.RowSize];

            int row = 0;
            int index = 0;
            // Integer division by the cached sizes: a RowSize of 256 with a SequenceSize of 64
            // gives 4 per row, and a size of 0 throws DivideByZeroException.
            int seqsInRow = nvmInfo.RowSize / nvmInfo.SequenceSize;
            int pktsInRow = nvmInfo.RowSize / nvmInfo.PacketSize;

            sequences = new NVMSequence[nvmInfo.SequenceCount];
            packets = new NVMPacket[nvmInfo.PacketCount];

            //  Create a progress event for an external agent
            ProgressEventArgs progressEvent = new ProgressEventArgs();
            int progress = 0;
            progressEvent.Action = ProgressEventArgs.ActionType.SetMaximum;
            // One progress step per row: 32 sequences at 4 per row plus 64 packets at 8 per row
            // gives 8 + 8 = 16.
            progressEvent.Value = nvmInfo.SequenceCount / seqsInRow + nvmInfo.PacketCount / pktsInRow;
            cbProgress?.Invoke(this, progressEvent);
            progressEvent.Action = ProgressEventArgs.ActionType.SetValue;
            progressEvent.Value = progress;
            cbProgress?.Invoke(this, progressEvent);
            //  Done with the external progress event bits.

            //  Read individual rows until we have read all the sequences
            row = nvmInfo.SequenceStartRow;
            // Whole rows are read starting at SequenceStartRow, each filling seqsInRow entries.
            while (index < nvmInfo.SequenceCount)
            {
                // The row number is cast to a byte, and each NVMReadRow call writes its own log
                // entry; this method writes none of its own.
                if (!NVMReadRow(ref rxRowBuf, (byte)(row), nvmInfo.RowSize)) return false;
                for (int i = 0; i < seqsInRow; i++)
                {
                    sequences[index] = new NVMSequence(nvmInfo.SequenceSize);
                    // Copies the i-th SequenceSize slice of the row into the new sequence.
                    sequences[index].StoreData(rxRowBuf, (i * nvmInfo.SequenceSize), 0, nvmInfo.SequenceSize);
                    index++;
                }
                // Progress advances once per row read.
                progressEvent.Value = ++progress;
                cbProgress?.Invoke(this, progressEvent);
                row++;
            }
            //  Read individual rows until we have read all the packets.
            index = 0;
            // Packets are read the same way, starting at their own row.
            row = nvmInfo.PacketStartRow;
            while (index < nvmInfo.PacketCount)
            {
                if (!NVMReadRow(ref rxRowBuf, (byte)(row), nvmInfo.RowSize)) return false;
                for (int i = 0; i < pktsInRow; i++)
                {
                    packets[index] = new NVMPacket(nvmInfo.PacketSize);
                    // The i-th PacketSize slice of the row becomes the new packet.
                    packets[index].StoreData(rxRowBuf, i * nvmInfo.PacketSize, 0, nvmInfo.PacketSize);
                    index++;
                }
                progressEvent.Value = ++progress;
                cbProgress?.Invoke(this, progressEvent);
                row++;
            }
            return true;
        }

        //  Write all NVM in a program.
        //  erase as much NVM as needed, write all the sequences and packets.
        public bool NVMWriteAll(ref NVMSequence[] sequences, ref NVMPacket[] packets)
        {
            // Uses the cached NvmInfo, like NVMReadAll.
            if (_connectedDevice == null || !_connectedDevice.NvmInfo.NVMAvailable) return false;

            NVMInfo nvmInfo = _connectedDevice.NvmInfo;
            // One row buffer, reused for every row that is written.
            byte[] txRowBuf = new byte[nvmInfo.RowSize];

            int row = 0;
            int index = 0;
            int seqsInRow = nvmInfo.RowSize / nvmInfo.SequenceSize;
            int pktsInRow = nvmInfo.RowSize / nvmInfo.PacketSize;
            int count = 0;

            //  Create a progress event for an external agent
            ProgressEventArgs progressEvent = new ProgressEventArgs();
            int progress = 0;
            progressEvent.Action = ProgressEventArgs.ActionType.SetMaximum;
            // This maximum comes from the lengths of the arrays passed in, not from the counts in
            // NvmInfo.
            progressEvent.Value = sequences.Length / seqsInRow + packets.Length / pktsInRow;
            cbProgress?.Invoke(this, progressEvent);
            progressEvent.Action = ProgressEventArgs.ActionType.SetValue;
            progressEvent.Value = progress;
            cbProgress?.Invoke(this, progressEvent);
            //  Done with the external progress event bits.

            count = (nvmInfo.SequenceSize * nvmInfo.SequenceCount + nvmInfo.PacketSize * nvmInfo.PacketCount + nvmInfo.PageSize - 1) / nvmInfo.PageSize;  //  This is how many pages we need to erase.
            // The page count is the total byte size of all sequences and packets rounded up to
            // whole pages: 32 × 64 + 64 × 32 = 4096 bytes with a PageSize of 1024 gives (4096 +
            // 1023) / 1024 = 4, so pages 0 to 3 are erased, counting from page 0 whatever the
            // start rows are.
            for (int i = 0; i < count; i++)
            {
                if (!NVMErasePage((byte)i)) return false;
            }

            //  Write individual rows of sequences until all sequences are written
            row = nvmInfo.SequenceStartRow;
            // Each row is assembled in txRowBuf from seqsInRow consecutive sequences before it is
            // written.
            while (index < sequences.Length)
            {
                for (int i = 0; i < seqsInRow; i++)
                {
                    // Each sequence is placed at its slot's offset, copying its own
                    // SequenceLength; slot bytes it does not cover keep whatever the buffer held
                    // before.
                    sequences[index].LoadData(txRowBuf, i * nvmInfo.SequenceSize, 0, sequences[index].SequenceLength);
                    index++;
                }
                // The full RowSize is written, in 60-byte blocks, by NVMWriteRow.
                if (!NVMWriteRow(ref txRowBuf, (byte)(row), nvmInfo.RowSize)) return false;
                progressEvent.Value = ++progress;
                cbProgress?.Invoke(this, progressEvent);
                row++;
            }
            //  Write individual rows of packets until all packets are written.
            index = 0;
            // Packets start at their own row, after all the sequences.
            row = nvmInfo.PacketStartRow;
            while (index < packets.Length)
            {
                for (int i = 0; i < pktsInRow; i++)
                {
                    // Each packet is loaded at its slot offset in the row buffer.
                    packets[index].LoadData(txRowBuf, i * nvmInfo.PacketSize, 0, packets[index].PacketLength);
                    index++;
                }
                // The row of packets is written in full, the same way as the sequence rows.
                if (!NVMWriteRow(ref txRowBuf, (byte)(row), nvmInfo.RowSize)) return false;
                progressEvent.Value = ++progress;
                cbProgress?.Invoke(this, progressEvent);
                row++;
            }
            return true;
        }


        //  Command the connected device to execute the given sequence
        public bool NVMExecuteSequence(int seqNum)
        {
            _log.LogEntryStart(_connectedDevice, "NVMExecuteSequence");
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            if (!_connectedDevice.NvmInfo.NVMAvailable)
            {
                _log.LogEntryFinish(false, "Connected board does not support NVM operations");
                return false;
            }

            // Sequence numbers are 1-based: with a SequenceCount of 32, 1 to 32 are accepted and 0
            // is refused.
            if (seqNum < 1 || seqNum > _connectedDevice.NvmInfo.SequenceCount)
            {
                _log.LogEntryFinish(false, seqNum.ToString() + " is not a valid sequence index.");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 0x4C;
            // The number goes in as a single byte.
            txBuf[2] = (byte)seqNum;

            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // This reply carries its status in byte 3.
            if (rxBuf[3] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            _log.LogEntryFinish(true, "Sequence " + seqNum.ToString() + " successfully executed");
            return true;
        }


        //  Change the file manager current working directory.
        public bool FileSetWorkingDirectory(string dirPath)
        {
            _log.LogEntryStart(_connectedDevice, "FileSetWorkingDirectory", dirPath);
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType != DeviceTypes.AUDINT002)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            // At most 63 characters fit, in bytes 2 to 64.
            if (dirPath.Length > 63)
            {
                _log.LogEntryFinish(false, "Directory path provided is too long");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 0x39;
            for (int i = 0; i < dirPath.Length; i++)
            {
                // Each character is cast to a byte, which keeps only its low 8 bits, so characters
                // above U+00FF are changed; bytes after the path stay zero.
                txBuf[2 + i] = (byte)dirPath[i];
            }

            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // Byte 2 is the status; only 1 counts as success.
            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }


        //  Get the file manager directory listing.  Performs a series of requests to return
        //  one file name per request, but conbines all the results into one string for the log.
        public bool FileGetList(ref List<string> fileList)
        {
            _log.LogEntryStart(_connectedDevice, "FileGetList");
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType != DeviceTypes.AUDINT002)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            // Index 0 in byte 3 asks for the number of files, which comes back in byte 3; indexes
            // 1 to numFiles then ask for the names one at a time.
            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 0x3A;
            txBuf[3] = 0;
            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            // fileList is added to and never cleared, so the caller passes an empty list to get
            // only this listing.
            int numFiles = rxBuf[3];
            string s = numFiles.ToString() + " files found. ";
            for (int i = 0; i < numFiles; i++)
            {
                // Device indexes are 1-based here, while the log text below numbers the files from
                // 0.
                txBuf[3] = (byte)(i + 1);
                if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
                {
                    _log.LogEntryFinish(false, "USBSendAndReceive");
                    return false;
                }
                if (rxBuf[2] != 1)
                {
                    _log.LogEntryFinish(false, "Board returned fail status");
                    return false;
                }
                //  Figure out how long that file's name is and convert it to a string.
                int pos = 0;
                // Scans from byte 5 for a zero byte; pos ends one past it, hence the pos - 1
                // below. For "a.wav" followed by 0, pos ends at 6 and the name is 5 bytes long.
                // With no zero among the first 60 bytes, the name is cut to 59 characters.
                while (rxBuf[5 + pos++] != 0 && pos < 60) { }
                var t = System.Text.Encoding.UTF8.GetString(rxBuf, 5, pos - 1);
                fileList.Add(t);

                // The name is quoted in the log, with its zero-based position.
                s += i.ToString() + ": \"" + t + "\"";
                if (numFiles - i > 1) s += ", ";
            }
            _log.LogEntryFinish(true, s);
            return true;
        }

        //  Command the file manager to open the specified file for reading.  Returns 
        //  the length of the file.
        public bool FileOpen(string fileName, ref int fileLength)
        {
            _log.LogEntryStart(_connectedDevice, "FileOpen", fileName);

            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType != DeviceTypes.AUDINT002)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            // At most 62 characters, so bytes 2 to 63 carry the name and byte 64 is always zero
            // after it.
            if (fileName.Length > 62)
            {
                _log.LogEntryFinish(false, "File name provided is too long");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 0x3B;
            for (int i = 0; i < fileName.Length; i++)
            {
                txBuf[2 + i] = (byte)fileName[i];
            }
            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            // The file length is big-endian in bytes 3 to 6: 00 01 00 00 means 65536 bytes.
            fileLength = (Int32)((UInt32)rxBuf[3] << 24 | (UInt32)rxBuf[4] << 16 | (UInt32)rxBuf[5] << 8 | (UInt32)rxBuf[6]);
            _log.LogEntryFinish(true, "Length = " + fileLength.ToString());
            return true;
        }


        //  Command the file manager to close whatever file is currently opened.
        public bool FileClose()
        {
            _log.LogEntryStart(_connectedDevice, "FileClose");
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType != DeviceTypes.AUDINT002)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            // Command 0x3C takes no parameters.
            txBuf[1] = 0x3C;
            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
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


        //  Command the file manager to delete the specified file.
        public bool FileErase(string fileName)
        {
            _log.LogEntryStart(_connectedDevice, "FileErase", fileName);

            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType != DeviceTypes.AUDINT002)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            // The same 62-character limit and layout as FileOpen.
            if (fileName.Length > 62)
            {
                _log.LogEntryFinish(false, "File name provided is too long");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 0x3D;
            for (int i = 0; i < fileName.Length; i++)
            {
                // Each character is cast to a byte, keeping its low 8 bits.
                txBuf[2 + i] = (byte)fileName[i];
            }
            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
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

        //  Callback reporting the progress of a file transfer.
        public delegate void FileTransferCallback(object sender, TransferStatusEventArgs e);

        //  Download a file to the AUDINT2 board.
        public bool FileWrite(FileStream fs, FileTransferCallback cb)
        {
            // fs.Length is read for the log before any check.
            _log.LogEntryStart(_connectedDevice, "FileWrite", "Length = " + fs.Length.ToString());

            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType != DeviceTypes.AUDINT002)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            // Reads from the stream's current position, and the transfer sends the number of bytes
            // this single Read call returned.
            var fileData = new byte[fs.Length];
            var fileLength = fs.Read(fileData, 0, (int)fs.Length);

            // Returns as soon as the thread starts; the outcome reaches the caller only through
            // cb's Complete event. The thread is not a background thread, so it keeps the process
            // alive until it finishes.
            new System.Threading.Thread(() => FileWriteThread(fileData, fileLength, cb)).Start();
            return true;
        }

        private void FileWriteThread(byte[] fileData, int fileLength, FileTransferCallback cb)
        {
            byte[] txBuf = new byte[65];
            // A private reply buffer, so this thread does not share the rxBuf field.
            byte[] rxBuf = new byte[65];
            int count;
            int ptr = 0;
            int retryCount = 0;
            int rxPtr;
            byte csum;

            //  Prepare and send the transfer status event.
            var e = new TransferStatusEventArgs();
            e.Operation = TransferStatusEventArgs.OpMode.FileWrite;
            e.Event = TransferStatusEventArgs.EventType.SetMinimum;
            e.Value = 0;
            cb?.Invoke(this, e);
            e.Event = TransferStatusEventArgs.EventType.SetMaximum;
            // Progress counts 58-byte chunks, truncated: a 1000-byte file sets the maximum to 17
            // although 18 packets are sent.
            e.Value = fileLength / 58;
            cb?.Invoke(this, e);
            e.Event = TransferStatusEventArgs.EventType.SetValue;
            e.Value = 0;
            cb?.Invoke(this, e);
            //  Done with the initial transfer status events.

            txBuf[1] = 0x3F;
            // Each packet holds up to 58 bytes: byte 2 is the count, byte 3 the XOR checksum,
            // bytes 4 to 6 a 24-bit big-endian offset and bytes 7 to 64 the data.
            while (ptr < fileLength)
            {
                // A full 58 bytes, or whatever remains at the end of the file.
                count = (fileLength - ptr < 58) ? (fileLength - ptr) : 58;
                txBuf[2] = (byte)count;
                txBuf[4] = ((byte)(ptr >> 16));
                txBuf[5] = ((byte)(ptr >> 8));
                txBuf[6] = ((byte)(ptr));
                // The checksum is the XOR of every data byte in the chunk.
                csum = 0;
                for (var i = 0; i < count; i++)
                {
                    txBuf[i + 7] = fileData[ptr];
                    // ptr advances while the chunk is copied, so a failure rewinds it by count to
                    // resend the same chunk.
                    csum ^= fileData[ptr++];
                }
                txBuf[3] = csum;
                if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
                {
                    // retryCount counts every failure across the whole transfer, not per chunk;
                    // this branch ends with Complete and Value 0.
                    if (retryCount++ > 1000)
                    {
                        _log.LogEntryFinish(false, "USBSendAndReceive");
                        e.Event = TransferStatusEventArgs.EventType.Complete;
                        e.Value = 0;
                        cb?.Invoke(this, e);
                        return;
                    }
                    // Rewinds to the start of the failed chunk.
                    ptr -= count;
                }
                else
                {
                    // ptr already points past the chunk, so the board must echo the count and the
                    // end offset: the first 58-byte chunk from offset 0 is accepted only if the
                    // reply says 58 and 58.
                    rxPtr = (rxBuf[4] << 16) | (rxBuf[5] << 8) | rxBuf[6];
                    if (rxBuf[2] != count || rxPtr != ptr)
                    {
                        // Repeated mismatches end the transfer with Complete and Value -1.
                        if (retryCount++ >= 1000)
                        {
                            _log.LogEntryFinish(false, "Board returned fail status");
                            e.Event = TransferStatusEventArgs.EventType.Complete;
                            e.Value = -1;
                            cb?.Invoke(this, e);
                            return;
                        }
                        else
                        {
                            // Resends the same chunk.
                            ptr -= count;
                        }
                    }
                    else
                    {
                        e.Event = TransferStatusEventArgs.EventType.SetValue;
                        // Progress in 58-byte units, on the same scale as the maximum set at the
                        // start.
                        e.Value = ptr / 58;
                        cb?.Invoke(this, e);
                    }
                }
            }
            e.Event = TransferStatusEventArgs.EventType.Complete;
            // On success Value is the number of bytes sent, which equals fileLength.
            e.Value = ptr;
            cb?.Invoke(this, e);
        }

        //  Upload a file from the AUDINT2 board.
        public bool FileRead(FileStream fs, FileTransferCallback cb, int fileLength)
        {
            _log.LogEntryStart(_connectedDevice, "FileRead");

            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType != DeviceTypes.AUDINT002)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            // The stream goes to the new thread, which writes to it only once the whole file has
            // arrived; the caller learns the result through cb.
            new System.Threading.Thread(() => FileReadThread(fs, cb, fileLength)).Start();
            return true;
        }
        private void FileReadThread(FileStream fs, FileTransferCallback cb, int fileLength)
        {
            byte[] txBuf = new byte[65];
            // fileLength comes from the caller, usually the length FileOpen returned; the whole
            // file is held in memory until the end.
            byte[] fileData = new byte[fileLength];
            int retryCount = 0;
            int ptr = 0;
            byte csum;

            //  Prepare and send the initial transfer status event.
            var e = new TransferStatusEventArgs();
            e.Operation = TransferStatusEventArgs.OpMode.FileRead;
            e.Event = TransferStatusEventArgs.EventType.SetMinimum;
            e.Value = 0;
            cb?.Invoke(this, e);
            e.Event = TransferStatusEventArgs.EventType.SetMaximum;
            // The progress maximum is in 58-byte chunks, truncated.
            e.Value = fileLength / 58;
            cb?.Invoke(this, e);
            e.Event = TransferStatusEventArgs.EventType.SetValue;
            e.Value = 0;
            cb?.Invoke(this, e);
            //  Done with the initial transfer status events.

            do
            {
                // Each request asks for data at ptr, a 32-bit big-endian offset in bytes 3 to 6;
                // byte 2 is zero.
                txBuf[1] = 0x3E;
                txBuf[2] = 0;
                txBuf[3] = (byte)(ptr >> 24);
                txBuf[4] = (byte)(ptr >> 16);
                txBuf[5] = (byte)(ptr >> 8);
                txBuf[6] = (byte)(ptr);
                // Unlike FileWriteThread, this thread reads its replies through the shared rxBuf
                // field.
                if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
                {
                    if (retryCount++ > 1000)
                    {
                        _log.LogEntryFinish(false, "USBSendAndReceive");
                        e.Event = TransferStatusEventArgs.EventType.Complete;
                        e.Value = 0;
                        cb?.Invoke(this, e);
                        return;
                    }
                }
                else if ((((UInt32)rxBuf[4] << 16) | ((UInt32)rxBuf[5] << 8) | ((UInt32)rxBuf[6])) != ptr + rxBuf[2] || rxBuf[2] == 0)
                {
                    // A reply must carry a nonzero count in byte 2 and a 24-bit end offset equal
                    // to ptr plus that count: from ptr 116, a 58-byte reply must say 174.
                    if (retryCount++ >= 1000)
                    {
                        _log.LogEntryFinish(false, "Board returned fail status");
                        e.Event = TransferStatusEventArgs.EventType.Complete;
                        e.Value = 0;
                        cb?.Invoke(this, e);
                        return;
                    }
                }
                else
                {
                    // XOR of the data bytes starting at byte 7, compared against the checksum in
                    // byte 3.
                    csum = 0;
                    for (int i = 0; i < rxBuf[2]; i++)
                    {
                        csum ^= rxBuf[i + 7];
                    }
                    if (csum != rxBuf[3])
                    {
                        // On a checksum mismatch ptr is left unchanged, so the same offset is
                        // requested again.
                        retryCount++;
                    }
                    else
                    {
                        for (int i = 0; i < rxBuf[2]; i++)
                        {
                            // Appends the chunk and advances ptr by its count.
                            fileData[ptr++] = rxBuf[i + 7];
                        }
                        e.Event = TransferStatusEventArgs.EventType.SetValue;
                        e.Value = ptr / 58;
                        cb?.Invoke(this, e);
                        // The whole file goes to the stream in one write once ptr reaches
                        // fileLength.
                        if (ptr >= fileLength)
                        {
                            fs.Write(fileData, 0, fileLength);
                            e.Event = TransferStatusEventArgs.EventType.Complete;
                            e.Value = ptr;
                            cb?.Invoke(this, e);
                            return;
                        }
                    }
                }
            } while (retryCount < 1000);
            // After 1000 retries of any kind, the transfer ends with Value -1 and nothing written
            // to the stream.
            e.Event = TransferStatusEventArgs.EventType.Complete;
            e.Value = -1;
            cb?.Invoke(this, e);
        }





        //  Get a list of files available to the FPGA program loader.
        public bool FPGAGetFileList(ref List<string> fileList)
        {
            _log.LogEntryStart(_connectedDevice, "FPGAGetFileList");
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType != DeviceTypes.AUDINT002)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            // The same count-then-names exchange as FileGetList, under command 0x34.
            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 0x34;
            txBuf[3] = 0;
            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            // The number of files comes from byte 3 of the first reply; fileList is added to, not
            // cleared.
            int numFiles = rxBuf[3];
            string s = numFiles.ToString() + " files found. ";
            for (int i = 0; i < numFiles; i++)
            {
                txBuf[3] = (byte)(i + 1);
                if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
                {
                    _log.LogEntryFinish(false, "USBSendAndReceive");
                    return false;
                }
                if (rxBuf[2] != 1)
                {
                    _log.LogEntryFinish(false, "Board returned fail status");
                    return false;
                }
                //  Figure out how long that file's name is and convert it to a string.
                int pos = 0;
                // The same zero-terminated scan as FileGetList, with names cut to 59 characters
                // when no terminator is found.
                while (rxBuf[5 + pos++] != 0 && pos < 60) { }
                var t = System.Text.Encoding.UTF8.GetString(rxBuf, 5, pos - 1);
                fileList.Add(t);

                // Unlike FileGetList, the names are not quoted in the log.
                s += i.ToString() + ": " + t;
                if (numFiles - i > 1) s += ", ";
            }
            _log.LogEntryFinish(true, s);
            return true;
        }


        //  Loads the specified FPGA program file.
        public bool FPGAProgram(string fileName)
        {
            _log.LogEntryStart(_connectedDevice, "FPGAProgram");
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType != DeviceTypes.AUDINT002)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            // The name starts at byte 5 here, so 58 characters end at byte 62, and bytes 2 to 4
            // stay zero.
            if (fileName.Length > 58)
            {
                _log.LogEntryFinish(false, "File name provided is too long");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 0x35;
            for (int i = 0; i < fileName.Length; i++)
            {
                txBuf[5 + i] = (byte)fileName[i];
            }
            // Waits up to 5000 ms instead of the default 500 for the board to reply.
            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf, 5000))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            _log.LogEntryFinish(true, "FPGA successfully programmed with file: " + fileName);
            return true;
        }


        //  Write one byte to the FPGA internal register.
        public bool FPGAWriteRegister(byte regAddress, byte data)
        {
            string s = "Address = 0x" + regAddress.ToString("X2") + ", Data = 0x" + data.ToString("X2");
            _log.LogEntryStart(_connectedDevice, "FPGAWriteRegister", s);
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType != DeviceTypes.AUDINT002)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 0x62;
            // Register address in byte 3 and value in byte 4; byte 2 stays zero.
            txBuf[3] = regAddress;
            txBuf[4] = data;
            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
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


        //  Write multiple FPGA internal registers.
        public bool FPGAWriteRegisters(byte regAddress, byte[] data, byte length)
        {
            // data[0] is read for the log before any check, so data must hold at least one byte
            // even when length is 0.
            string s = "Address = 0x" + regAddress.ToString("X2") + ", Length = " + length.ToString() + ", Data[] = 0x" + data[0].ToString("X2");
            for (int i = 1; i < length; i++)
            {
                s += ", 0x" + data[i].ToString("X2");
            }
            _log.LogEntryStart(_connectedDevice, "FPGAWriteRegisters", s);
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType != DeviceTypes.AUDINT002)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            // Caps the length so the data, starting at byte 5, ends by byte 64.
            if (length > 60)
            {
                _log.LogEntryFinish(false, "Attempting to write too many bytes");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 0x64;
            txBuf[3] = regAddress;
            // Count in byte 4, data from byte 5.
            txBuf[4] = length;
            for (int i = 0; i < length; i++)
            {
                txBuf[5 + i] = data[i];
            }
            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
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

        //  Read one byte from the FPGA internal register.
        public bool FPGAReadRegister(byte regAddress, ref byte data)
        {
            string s = "Address = 0x" + regAddress.ToString("X2");
            _log.LogEntryStart(_connectedDevice, "FPGAReadRegister", s);
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType != DeviceTypes.AUDINT002)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 0x61;
            // The register read command gets the address in byte 3 and a count of 0 in byte 4.
            txBuf[3] = regAddress;
            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }
            // The single value comes back in byte 3, while the multi-register form reads from byte
            // 4.
            data = rxBuf[3];
            _log.LogEntryFinish(true, "0x" + data.ToString("X2"));
            return true;
        }


        //  Read multiple FPGA internal registers.
        public bool FPGAReadRegisters(byte regAddress, ref byte[] data, byte length)
        {
            string s = "Address = 0x" + regAddress.ToString("X2") + ", Length = " + length.ToString();
            _log.LogEntryStart(_connectedDevice, "FPGAReadRegisters", s);
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType != DeviceTypes.AUDINT002)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            // The values come back starting at byte 4, so 60 of them end at byte 63.
            if (length > 60)
            {
                _log.LogEntryFinish(false, "Attempting to read too many bytes");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 0x63;
            txBuf[3] = regAddress;
            txBuf[4] = length;
            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }
            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }
            s = "0x" + rxBuf[4].ToString("X2");
            // data[0] is written even when length is 0, so data must hold at least one byte.
            data[0] = rxBuf[4];
            for (int i = 1; i < length; i++)
            {
                data[i] = rxBuf[4 + i];
                s += ", 0x" + data[i].ToString("X2");
            }
            _log.LogEntryFinish(true, s);
            return true;
        }


        //  Save the current configuration as the boot defaults.
        public bool SaveDefaults()
        {
            _log.LogEntryStart(_connectedDevice, "SaveDefaults");

            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            // Command 0x4D with four fixed bytes in positions 2 to 5; this form leaves bytes 6 to
            // 8 zero.
            txBuf[1] = 0x4D;
            txBuf[2] = 0x33;
            txBuf[3] = 0x55;
            txBuf[4] = 0xFE;
            txBuf[5] = 0xDA;

            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // Byte 2 is the status; only 1 counts as success.
            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }


        //  Save the specified USB mode as the boot default.
        public bool SaveDefaults(USBMode mode)
        {
            _log.LogEntryStart(_connectedDevice, "SaveDefaults", "Mode = " + mode.ToString());
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            // The same header as SaveDefaults(), with the mode in byte 6 and a 1 in byte 7.
            txBuf[1] = 0x4D;
            txBuf[2] = 0x33;
            txBuf[3] = 0x55;
            txBuf[4] = 0xFE;
            txBuf[5] = 0xDA;
            // The enum value is cast straight to a byte.
            txBuf[6] = (byte)mode;
            txBuf[7] = 0x01;

            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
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


        //  Restore the factory default configuration.
        public bool RestoreFactoryDefaults()
        {
            _log.LogEntryStart(_connectedDevice, "RestoreFactoryDefaults");
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            // The same header again, with a 1 in byte 8 and bytes 6 and 7 left zero; the three
            // 0x4D variants differ only in those three bytes.
            txBuf[1] = 0x4D;
            txBuf[2] = 0x33;
            txBuf[3] = 0x55;
            txBuf[4] = 0xFE;
            txBuf[5] = 0xDA;
            txBuf[8] = 0x01;

            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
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


        //  Enable or disable asynchronous status events from the connected board.
        public bool EnableAsyncReports(bool enable)
        {
            _log.LogEntryStart(_connectedDevice, "EnableAsyncReports");
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            txBuf[1] = 0x50;
            // Byte 5 gets 0x0D to enable or 0 to disable, while byte 9 is 0x0D either way; the
            // reports that result arrive as ids 128 to 143 and reach the async thread.
            txBuf[5] = (byte)(enable ? 0x0D : 0x00);
            txBuf[9] = 0x0D;

            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            // Status in byte 2.
            if (rxBuf[2] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            _log.LogEntryFinish(true);
            return true;
        }


        //  Enable or disable a particular auto IRQ service.
        public bool ConfigureIrqService(AutoIrqService svc, bool enable, bool edge, bool setEdge)
        {
            _log.LogEntryStart(_connectedDevice, "ConfigureIrqService");
            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            // The packet comes from the service object; bytes 0 and 1 are then overwritten, and
            // byte 2 gets the flags.
            byte[] txBuf = svc.GetUsbPacket();
            txBuf[0] = 0;
            txBuf[1] = 0x52;
            if (enable)
            {
                // Sets byte 2 outright only when enabling; otherwise whatever GetUsbPacket put
                // there is kept and the flags below are ORed into it.
                txBuf[2] = 0x11;
            }
            if (setEdge)
            {
                txBuf[2] |= 0x20;
            }
            if (edge)
            {
                // With enable, setEdge and edge all true, byte 2 becomes 0x11 | 0x20 | 0x02 =
                // 0x33.
                txBuf[2] |= 0x02;
            }

            if (!USBSendAndReceive(ref _connectedDevice, txBuf, ref rxBuf))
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

        //  Reset the AUDINT2 board.
        public bool ResetBoard()
        {
            _log.LogEntryStart(_connectedDevice, "ResetBoard");

            if (_connectedDevice == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_connectedDevice.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }

            byte[] txBuf = new byte[65];
            txBuf[0] = 0;
            // Command 2 with four fixed bytes in positions 2 to 5.
            txBuf[1] = 2;   //  0x02 - Reset Board command
            txBuf[2] = 0x55;
            txBuf[3] = 0xAA;
            txBuf[4] = 0x99;
            txBuf[5] = 0x33;

            // Written straight through comms without registering a waiter, so no reply is
            // expected; true means only that the write was accepted.
            if (!comms.USBHIDWrite(this.connectedDevice.WriteHandle, txBuf))
            {
                _log.LogEntryFinish(false, "ResetBoard");
                return false;
            }

            _log.LogEntryFinish(true, "ResetBoard");
            return true;
        }
        #endregion

        #region Private methods

        //  Convert an SW packed version (from the AUDINT002 firmware) to a printable string.
        private string GetFwVersionString(short fwversion)
        {
            // The high byte in hex without padding, then the low byte as two hex digits: 0x0110
            // gives "1.10" and 0x020A gives "2.0A".
            return (fwversion >> 8).ToString("X") + "." + (fwversion & 0xFF).ToString("X2");
        }


        //  Convert two bytes in an array to a short.
        private UInt16 ShortFromBytes(ref byte[] buffer, int indx)
        {
            try
            {
                // Big-endian: bytes 0x01, 0x00 give 256.
                return (UInt16)((buffer[indx] << 8) | buffer[indx + 1]);
            }
            catch
            {
                // An index past the end of the buffer returns 0 instead of throwing; with a
                // 65-byte buffer, indx 64 reads past the end and yields 0.
                return 0;
            }
        }
        #endregion




    }
}
