using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

using AUDINT4Comms;

[assembly: InternalsVisibleTo("AUDINT3Comms.Tests")]

namespace AUDINT3Comms
{
    /// <summary>
    /// Driver for the AUDINT3 interface board. Its data classes, event arguments, log and USB
    /// transport are AUDINT4Comms' own. Where the board's reports differ from the AUDINT4's they
    /// follow the AUDINT2 family that AI2COM also serves (identity reply, supplies in 20 mV steps,
    /// MCLK in hertz with a source byte, NVM by rows).
    /// </summary>
    public class AI3COM
    {
        private readonly CommClass comms;
        private readonly List<VidPid> vidPidList;

        private readonly System.Threading.Timer ConnectionTimer;
        private readonly UsbRxWaitingPool RxWaitPool;
        private readonly BlockingQueue<UsbRxEventArgs> AsyncEventPacketQueue;

        private readonly List<DeviceInfo> _BoardList;
        private DeviceInfo _ActiveBoard;

        public Log _log;

        public delegate void BoardChangeEventHandler(object sender, BoardChangeEventArgs e);
        public delegate void ClockingChangeEventHandler(object sender, ClockingChangeEventArgs e);
        public delegate void DebugMessageEventHandler(object sender, string msg);
        public delegate void IRQServiceEventHandler(object sender, byte[] usbData);
        public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
        public delegate void SupplyChangeEventHandler(object sender, SupplyChangeEventArgs e);

        public event EventHandler ConnectedBoardsChanged;
        public event ProgressEventHandler Progress;
        public event ClockingChangeEventHandler ClockChange;
        public event BoardChangeEventHandler BoardStateChanged;
        public event SupplyChangeEventHandler SupplyChange;
        public event IRQServiceEventHandler IRQService;
        public event DebugMessageEventHandler DebugMessage;

        private byte[] rxBuf = new byte[65];

        /// <summary>
        /// A snapshot of the AUDINT3 boards found. The AUDINT2 boards that share the USB ids are
        /// kept out; the connection timer changes the list underneath on its own thread.
        /// </summary>
        public List<DeviceInfo> BoardList
        {
            get { return _BoardList.Where(x => x.DeviceType == DeviceTypes.AUDINT003).ToList(); }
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
        /// Values 0 to 7 are the eight formats of the board window's DAI list, in its order.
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
            AIN1 = 8
        };

        public enum DAI_PB_SOURCE
        {
            NONE = 0,
            USB = 1,
            SIGGEN = 2,
            LOOPBACK = 3,
            LB_FILTER = 4,
            FILE = 5
        };

        public enum SGEN_MODE
        {
            DISABLED = 0,
            SINE = 1,
            SQUARE = 2,
            WHITE = 3,
            PINK = 4,
            CONST = 5
        };

        public AI3COM()
        {
            // The AUDINT2 family's ids, under which AI2COM also meets the AUDINT003 device type.
            // The name in the identity reply tells the boards apart.
            vidPidList = new List<VidPid>();
            vidPidList.Add(new VidPid(0x0B6A, 0x0038));
            vidPidList.Add(new VidPid(0x0B6A, 0x0040));
            vidPidList.Add(new VidPid(0x0B6A, 0x0041));

            RxWaitPool = new UsbRxWaitingPool(10);
            AsyncEventPacketQueue = new BlockingQueue<UsbRxEventArgs>();

            Thread AsyncPacketThreadInst = new Thread(() => AsyncPacketThread())
            {
                Name = "AUDINT3 Async Packet",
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

        ~AI3COM()
        {
            ConnectionTimer.Dispose();
        }

        /// <summary>
        /// Raises the events of unsolicited reports (codes 0x81 to 0x85) on this background
        /// thread, in arrival order.
        /// </summary>
        private void AsyncPacketThread()
        {
            while (true)
            {
                UsbRxEventArgs rx = AsyncEventPacketQueue.Dequeue();

                switch (rx.data[1])
                {
                    case 0x81:  // Clocking changes: source in byte 4, frequency in hertz in bytes 5 to 8
                        ClockChange?.Invoke(this, new ClockingChangeEventArgs(rx.data));
                        break;

                    case 0x82:  // Board state change
                        BoardStateChanged?.Invoke(this, new BoardChangeEventArgs(rx.data));
                        break;

                    case 0x83:  // Supply events
                        SupplyChange?.Invoke(this, new SupplyChangeEventArgs(rx.data));
                        break;

                    case 0x84:  // IRQ Service
                        IRQService?.Invoke(this, rx.data);
                        break;

                    case 0x85:  // Debug Message
                        // Byte 2 holds the text length, capped at the 62 bytes after byte 3.
                        DebugMessage?.Invoke(this, Encoding.UTF8.GetString(rx.data, 3, Math.Min((int)rx.data[2], 62)));
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The timer is stopped while the scan runs, so a slow scan never overlaps the next tick.
        /// </summary>
        private void ConnectionTimer_Tick(Object stateinfo)
        {
            ConnectionTimer.Change(Timeout.Infinite, Timeout.Infinite);

            CheckConnection();

            ConnectionTimer.Change(500, 500);
        }

        /// <summary>
        /// A reply goes to the call waiting for its command code on that handle; other packets in
        /// the event range are queued as events, the rest dropped.
        /// </summary>
        private void Comms_UsbRxEvent(object sender, UsbRxEventArgs e)
        {
            UsbRxWaitData waitData = new UsbRxWaitData();

            if (RxWaitPool.GetElement(e.data[1], e.handle, ref waitData))
            {
                waitData.RxQueue.Enqueue(e.data);
            }
            else if (e.data[1] >= 0x80 && e.data[1] <= 0x8F)
            {
                AsyncEventPacketQueue.Enqueue(e);
            }
        }

        /// <summary>
        /// Drops the boards that are gone (and the active selection with them) and opens and
        /// identifies new ones. Runs on the timer thread and on the caller's.
        /// </summary>
        public void CheckConnection()
        {
            List<DeviceSearchResult> devices = comms.SearchForDevices();
            bool connectedBoardsChanged = false;

            foreach (DeviceInfo dev in _BoardList.ToList())
            {
                if (!devices.Any(sdr => sdr.DevicePath == dev.DevicePath))
                {
                    _BoardList.Remove(dev);
                    if (_ActiveBoard == dev) _ActiveBoard = null;
                    connectedBoardsChanged = true;
                }
            }

            foreach (DeviceSearchResult sdr in devices)
            {
                if (_BoardList.Any(dev => dev.DevicePath == sdr.DevicePath)) continue;

                DeviceInfo target = new DeviceInfo();
                target.DevicePath = sdr.DevicePath;
                target.DeviceIDs = sdr.DeviceIDs;
                // The handles and the read thread come first: the identity reply arrives through them.
                comms.GetFileHandles(ref target);
                comms.StartReadThread(target.ReadHandle);
                GetInfoFromDevice(ref target);

                _BoardList.Add(target);
                connectedBoardsChanged = true;
            }

            if (connectedBoardsChanged)
            {
                ConnectedBoardsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sends a report and waits up to the timeout for the reply that echoes its command code
        /// (byte 1) on the target's read handle.
        /// </summary>
        private bool USBSendAndReceive(ref DeviceInfo target, byte[] txBuffer, ref byte[] rxBuffer, Int32 millisecondTimeout = 500)
        {
            try
            {
                UsbRxWaitData rxWaitData = new UsbRxWaitData();
                BlockingQueue<byte[]> synchronizeTx = new BlockingQueue<byte[]>();

                rxWaitData.Command = txBuffer[1];
                rxWaitData.Handle = target.ReadHandle;
                rxWaitData.RxQueue = synchronizeTx;

                if (!RxWaitPool.Add(rxWaitData)) return false;
                if (!comms.USBHIDWrite(target.WriteHandle, txBuffer))
                {
                    RxWaitPool.RemoveElement(rxWaitData);
                    return false;
                }

                if (!synchronizeTx.TryDequeue(ref rxBuffer, millisecondTimeout))
                {
                    RxWaitPool.RemoveElement(rxWaitData);
                    return false;
                }

                return rxBuffer[1] == txBuffer[1];
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Command 0x01 returns the identity block. With no reply, or a name that is not an
        /// AUDINT3's, the device is UNSUPPORTED: it stays out of BoardList and every command refuses it.
        /// </summary>
        private void GetInfoFromDevice(ref DeviceInfo device)
        {
            if (!USBSendAndReceive(ref device, Report(0x01), ref rxBuf))
            {
                device.DeviceType = DeviceTypes.UNSUPPORTED;
                return;
            }

            ReadDeviceInfo(device, rxBuf);

            if (device.DeviceType == DeviceTypes.AUDINT003)
                GetNVMInfoFromDevice(device);
        }

        /// <summary>
        /// Decodes an identity reply: the name in bytes 9 to 24, the firmware version big-endian in
        /// bytes 4 and 5, the USB mode in byte 3 (firmware 0x0110 on, values 0 to 2, otherwise no
        /// audio), the I2C rate in bytes 6 to 8 big-endian, the supplies in 20 mV steps in bytes 25
        /// to 30 with the automatic flag and enables after them, and the serial and bootloader
        /// strings at 33 and 49.
        /// </summary>
        internal static void ReadDeviceInfo(DeviceInfo device, byte[] reply)
        {
            device.DeviceString = Encoding.UTF8.GetString(reply, 9, 16).Trim();

            if (!device.DeviceString.ToUpper().Contains("AUDINT003"))
            {
                device.DeviceType = DeviceTypes.UNSUPPORTED;
                return;
            }

            device.DeviceType = DeviceTypes.AUDINT003;
            device.FWVersion = (short)((reply[4] << 8) | reply[5]);
            device.UsbMode = (device.FWVersion >= 0x0110 && reply[3] < 3) ? (USBMode)reply[3] : USBMode.NOAUDIO;
            device.I2CBaudRate = reply[6] << 16 | reply[7] << 8 | reply[8];

            device.SupplyVoltages.AVDD = reply[25] / 50.0;
            device.SupplyVoltages.DVDD = reply[26] / 50.0;
            device.SupplyVoltages.DVDDIO = reply[27] / 50.0;
            device.SupplyVoltages.HPVDD = reply[28] / 50.0;
            device.SupplyVoltages.I2CVDD = reply[29] / 50.0;
            device.SupplyVoltages.IOVDD = reply[30] / 50.0;
            device.SupplyVoltages.SupplyAuto = reply[31] == 1;
            device.SupplyVoltages.enables = reply[32];

            device.SerialString = Encoding.UTF8.GetString(reply, 33, 16).Trim();
            device.BootloaderString = Encoding.UTF8.GetString(reply, 49, 16).Trim();
        }

        /// <summary>
        /// Command 0x48 with the 0x55 0xAA pattern returns the layout of the sequence memory as
        /// big-endian 16-bit values; a status other than 1 means the board has none.
        /// </summary>
        private bool GetNVMInfoFromDevice(DeviceInfo device)
        {
            byte[] txBuffer = Report(0x48);
            txBuffer[2] = 0x55;
            txBuffer[3] = 0xAA;

            if (!USBSendAndReceive(ref device, txBuffer, ref rxBuf)) return false;

            device.NvmInfo.NVMAvailable = rxBuf[2] == 1;
            if (!device.NvmInfo.NVMAvailable) return true;

            device.NvmInfo.RowSize = ShortFromBytes(rxBuf, 3);
            device.NvmInfo.PageSize = ShortFromBytes(rxBuf, 5);
            device.NvmInfo.SequenceSize = ShortFromBytes(rxBuf, 7);
            device.NvmInfo.PacketSize = ShortFromBytes(rxBuf, 9);
            device.NvmInfo.NVMSize_kB = ShortFromBytes(rxBuf, 11);
            device.NvmInfo.SequenceCount = ShortFromBytes(rxBuf, 13);
            device.NvmInfo.PacketCount = ShortFromBytes(rxBuf, 15);
            device.NvmInfo.SequenceStartRow = ShortFromBytes(rxBuf, 17);
            device.NvmInfo.PacketStartRow = ShortFromBytes(rxBuf, 19);
            return true;
        }

        /// <summary>
        /// The index refers to BoardList.
        /// </summary>
        public bool ConnectToDevice(int devIndx)
        {
            List<DeviceInfo> boards = BoardList;
            if (devIndx < 0 || devIndx > boards.Count - 1) return false;

            _ActiveBoard = boards[devIndx];
            return true;
        }

        /// <summary>
        /// Keeps the active board if there is one, else takes the first listed.
        /// </summary>
        public bool Connect()
        {
            List<DeviceInfo> boards = BoardList;
            if (boards.Count < 1) return false;
            if (_ActiveBoard != null) return true;

            _ActiveBoard = boards[0];
            return true;
        }

        /// <summary>
        /// Re-reads the identity, supplies and memory layout of the active board in place.
        /// </summary>
        public bool UpdateDeviceInfo()
        {
            if (!HasActiveBoard) return false;

            GetInfoFromDevice(ref _ActiveBoard);
            return true;
        }

        #region Command helpers

        /// <summary>
        /// A report with the command code in byte 1; byte 0 is the HID report id.
        /// </summary>
        private static byte[] Report(byte command)
        {
            byte[] txBuffer = new byte[65];
            txBuffer[1] = command;
            return txBuffer;
        }

        /// <summary>
        /// Opens the command's log entry and refuses the call when no board is active or the
        /// active one is not supported, closing the entry with the reason.
        /// </summary>
        private bool BoardReady(string commandName, string values = null)
        {
            if (values == null) _log.LogEntryStart(_ActiveBoard, commandName);
            else _log.LogEntryStart(_ActiveBoard, commandName, values);

            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            if (_ActiveBoard.DeviceType == DeviceTypes.UNSUPPORTED)
            {
                _log.LogEntryFinish(false, "Connected board is not supported");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends a report to the active board; the reply lands in rxBuf. Unless statusIndex is -1,
        /// that reply byte must be 1. A failure closes the log entry.
        /// </summary>
        private bool Exchange(byte[] txBuffer, int statusIndex = 2)
        {
            if (!USBSendAndReceive(ref _ActiveBoard, txBuffer, ref rxBuf))
            {
                _log.LogEntryFinish(false, "USBSendAndReceive");
                return false;
            }

            if (statusIndex >= 0 && rxBuf[statusIndex] != 1)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Exchange for a command whose reply carries nothing else; closes the log entry.
        /// </summary>
        private bool Command(byte[] txBuffer, int statusIndex = 2)
        {
            if (!Exchange(txBuffer, statusIndex)) return false;

            _log.LogEntryFinish(true);
            return true;
        }

        #endregion

        #region I2C

        /// <summary>
        /// Command 0x57: the rate in hertz goes out big-endian in bytes 3 to 6, and the rate
        /// reached comes back the same way.
        /// </summary>
        public bool DutI2CSetBaudRate(double desiredBaudRate, ref double actualBaudRate)
        {
            if (!BoardReady("DutI2CSetBaudRate", desiredBaudRate.ToString())) return false;

            uint baudRate = (uint)desiredBaudRate;
            byte[] txBuffer = Report(0x57);
            txBuffer[3] = (byte)(baudRate >> 24);
            txBuffer[4] = (byte)(baudRate >> 16);
            txBuffer[5] = (byte)(baudRate >> 8);
            txBuffer[6] = (byte)(baudRate);

            if (!Exchange(txBuffer)) return false;

            actualBaudRate = (uint)(rxBuf[3] << 24 | rxBuf[4] << 16 | rxBuf[5] << 8 | rxBuf[6]);
            _log.LogEntryFinish(true, actualBaudRate.ToString());
            return true;
        }

        public bool DutI2CDeviceSearch(ref byte numFound, ref byte[] foundList)
        {
            return I2CDeviceSearch("DutI2CDeviceSearch", 0x21, ref numFound, foundList);
        }

        public bool LocI2CDeviceSearch(ref byte numFound, ref byte[] foundList)
        {
            return I2CDeviceSearch("LocI2CDeviceSearch", 0x22, ref numFound, foundList);
        }

        /// <summary>
        /// The reply holds the count in byte 2 and the addresses from byte 4; foundList must hold
        /// that many.
        /// </summary>
        private bool I2CDeviceSearch(string commandName, byte command, ref byte numFound, byte[] foundList)
        {
            if (!BoardReady(commandName) || !Exchange(Report(command), -1)) return false;

            numFound = rxBuf[2];
            Array.Copy(rxBuf, 4, foundList, 0, numFound);

            _log.LogEntryFinish(true, numFound.ToString() + " Found: " + HexList(foundList, numFound));
            return true;
        }

        public bool DutI2CWriteAndRead(byte slaveAddress, ref byte[] writeBuffer, ref byte[] readBuffer, byte writeCount, byte readCount)
        {
            return I2CWriteAndRead("DutI2CWriteAndRead", 0x24, slaveAddress, writeBuffer, readBuffer, writeCount, readCount);
        }

        public bool LocI2CWriteAndRead(byte slaveAddress, ref byte[] writeBuffer, ref byte[] readBuffer, byte writeCount, byte readCount)
        {
            return I2CWriteAndRead("LocI2CWriteAndRead", 0x27, slaveAddress, writeBuffer, readBuffer, writeCount, readCount);
        }

        /// <summary>
        /// One transfer on a bus (DUT: 0x24 to 0x26, local: 0x27 to 0x29). Up to 60 bytes each way
        /// go in one report with the command code; a longer write goes in packets of the next code
        /// and cannot be combined with a read; a longer read uses the code after that.
        /// </summary>
        private bool I2CWriteAndRead(string commandName, byte command, byte slaveAddress, byte[] writeBuffer, byte[] readBuffer, byte writeCount, byte readCount)
        {
            string msg = "writeCount = " + writeCount.ToString() + (writeCount > 0 ? ", writeBuffer[] = " + HexList(writeBuffer, writeCount) : "");
            if (!BoardReady(commandName, msg)) return false;

            if (writeCount > 60)
            {
                if (readCount > 0)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }
                return I2CWriteLong((byte)(command + 1), slaveAddress, writeBuffer, writeCount);
            }
            else if (readCount > 60)
            {
                return I2CReadLong((byte)(command + 2), slaveAddress, writeBuffer, readBuffer, writeCount, readCount);
            }

            // Address in byte 2, write and read lengths in bytes 3 and 4, write data from byte 5.
            byte[] txBuffer = Report(command);
            txBuffer[2] = slaveAddress;
            txBuffer[3] = writeCount;
            txBuffer[4] = readCount;
            Array.Copy(writeBuffer, 0, txBuffer, 5, writeCount);

            if (!Exchange(txBuffer, -1)) return false;

            // The board reports I2C success in byte 3. A zero there means a NAK or a bus error.
            if (rxBuf[3] == 0)
            {
                _log.LogEntryFinish(false, "Board returned fail status");
                return false;
            }

            if (readCount > 0)
            {
                Array.Copy(rxBuf, 5, readBuffer, 0, readCount);
                _log.LogEntryFinish(true, "readCount = " + readCount.ToString() + ", readBuffer[] = " + HexList(readBuffer, readCount));
                return true;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// Packets are numbered from 1 with the total beside them, each carrying up to 59 bytes
        /// from byte 6, so the board can put them back together.
        /// </summary>
        private bool I2CWriteLong(byte command, byte slaveAddress, byte[] writeBuffer, byte writeCount)
        {
            byte totalPackets = (byte)(((writeCount - 1) / 59) + 1);

            for (byte pkt = 1; pkt <= totalPackets; pkt++)
            {
                byte[] txBuffer = Report(command);
                txBuffer[2] = slaveAddress;
                txBuffer[3] = writeCount;
                txBuffer[4] = pkt;
                txBuffer[5] = totalPackets;
                Array.Copy(writeBuffer, (pkt - 1) * 59, txBuffer, 6, Math.Min(59, writeCount - (pkt - 1) * 59));

                if (!Exchange(txBuffer, -1)) return false;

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
        /// Packet 0 carries the write bytes (at most 59) and starts the read; each packet, by its
        /// index, returns the next 60 bytes from byte 5 with the status in byte 2.
        /// </summary>
        private bool I2CReadLong(byte command, byte slaveAddress, byte[] writeBuffer, byte[] readBuffer, byte writeCount, byte readCount)
        {
            if (writeCount > 59)
            {
                _log.LogEntryFinish(false);
                return false;
            }

            byte totalPackets = (byte)(((readCount - 1) / 60) + 1);

            for (int pkt = 0; pkt < totalPackets; pkt++)
            {
                byte[] txBuffer = Report(command);
                txBuffer[2] = slaveAddress;
                txBuffer[3] = writeCount;
                txBuffer[4] = readCount;
                txBuffer[5] = (byte)pkt;
                if (pkt == 0) Array.Copy(writeBuffer, 0, txBuffer, 6, writeCount);

                if (!Exchange(txBuffer, -1)) return false;

                if (rxBuf[2] == 0)
                {
                    _log.LogEntryFinish(false);
                    return false;
                }

                Array.Copy(rxBuf, 5, readBuffer, pkt * 60, Math.Min(60, readCount - pkt * 60));
            }

            _log.LogEntryFinish(true, "readCount = " + readCount.ToString() + ", readBuffer[] = " + HexList(readBuffer, readCount));
            return true;
        }

        public bool DutI2CWriteSingleRegister_8bit(byte slaveAddress, byte regAddress, byte data)
        {
            return DutI2CWriteMultipleRegisters_8bit(slaveAddress, regAddress, 1, new byte[] { data });
        }

        public bool DutI2CWriteSingleRegister_16bit(byte slaveAddress, UInt16 regAddress, byte data)
        {
            return DutI2CWriteMultipleRegisters_16bit(slaveAddress, regAddress, 1, new byte[] { data });
        }

        public bool DutI2CReadSingleRegister_8bit(byte slaveAddress, byte regAddress, ref byte data)
        {
            byte[] readBuffer = new byte[1];
            if (!DutI2CReadMultipleRegisters_8bit(slaveAddress, regAddress, 1, ref readBuffer)) return false;

            data = readBuffer[0];
            return true;
        }

        public bool DutI2CReadSingleRegister_16bit(byte slaveAddress, UInt16 regAddress, ref byte data)
        {
            byte[] readBuffer = new byte[1];
            if (!DutI2CReadMultipleRegisters_16bit(slaveAddress, regAddress, 1, ref readBuffer)) return false;

            data = readBuffer[0];
            return true;
        }

        public bool DutI2CWriteMultipleRegisters_8bit(byte slaveAddress, byte regAddress, byte count, byte[] data)
        {
            // The address byte and the data must fit the byte-sized write count: 254 + 1 = 255.
            if (count > 254 || count > data.Length) return false;

            byte[] writeBuffer = new byte[] { regAddress }.Concat(data.Take(count)).ToArray();
            byte[] readBuffer = new byte[1];
            return DutI2CWriteAndRead(slaveAddress, ref writeBuffer, ref readBuffer, (byte)(count + 1), 0);
        }

        public bool DutI2CWriteMultipleRegisters_16bit(byte slaveAddress, UInt16 regAddress, byte count, byte[] data)
        {
            // Two address bytes here: 253 + 2 = 255.
            if (count > 253 || count > data.Length) return false;

            byte[] writeBuffer = AddressBytes(regAddress).Concat(data.Take(count)).ToArray();
            byte[] readBuffer = new byte[1];
            return DutI2CWriteAndRead(slaveAddress, ref writeBuffer, ref readBuffer, (byte)(count + 2), 0);
        }

        public bool DutI2CReadMultipleRegisters_8bit(byte slaveAddress, byte regAddress, byte count, ref byte[] data)
        {
            byte[] writeBuffer = new byte[] { regAddress };
            return DutI2CWriteAndRead(slaveAddress, ref writeBuffer, ref data, 1, count);
        }

        public bool DutI2CReadMultipleRegisters_16bit(byte slaveAddress, UInt16 regAddress, byte count, ref byte[] data)
        {
            byte[] writeBuffer = AddressBytes(regAddress);
            return DutI2CWriteAndRead(slaveAddress, ref writeBuffer, ref data, 2, count);
        }

        /// <summary>
        /// Nothing is written or read: the transfer only addresses the device, and succeeds when it
        /// acknowledges.
        /// </summary>
        public bool DUTI2CDevicePresent(byte slaveAddress)
        {
            byte[] writeBuffer = new byte[1];
            byte[] readBuffer = new byte[1];
            return DutI2CWriteAndRead(slaveAddress, ref writeBuffer, ref readBuffer, 0, 0);
        }

        /// <summary>
        /// A 16-bit register address, most significant byte first.
        /// </summary>
        private static byte[] AddressBytes(UInt16 regAddress)
        {
            return new byte[] { (byte)(regAddress >> 8), (byte)(regAddress & 0xFF) };
        }

        #endregion

        #region Supplies and clocks

        public bool SetBoardSupplies(BoardSupplies supplies)
        {
            string msg = "AVDD: " + supplies.AVDD.ToString("F2") + "V - " + (supplies.EN_AVDD ? "Enabled, " : "Disabled, ") +
                         "DVDD: " + supplies.DVDD.ToString("F2") + "V - " + (supplies.EN_DVDD ? "Enabled, " : "Disabled, ") +
                         "DVDDIO: " + supplies.DVDDIO.ToString("F2") + "V - " + (supplies.EN_DVDDIO ? "Enabled, " : "Disabled, ") +
                         "HPVDD: " + supplies.HPVDD.ToString("F2") + "V - " + (supplies.EN_HPVDD ? "Enabled, " : "Disabled, ") +
                         "I2CVDD: " + supplies.I2CVDD.ToString("F2") + "V, " +
                         "IOVDD: " + supplies.IOVDD.ToString("F2") + "V, " +
                         "Configuration: " + (supplies.SupplyAuto ? "Automatic" : "Manual");

            return BoardReady("SetBoardSupplies", msg) && Command(SuppliesReport(supplies));
        }

        /// <summary>
        /// Command 0x30: the levels in 20 mV steps (volts × 50, truncated, so 1.8 V is 90) in bytes
        /// 3 to 8, the automatic flag in byte 10 and the enables in byte 11.
        /// </summary>
        internal static byte[] SuppliesReport(BoardSupplies supplies)
        {
            byte[] txBuffer = Report(0x30);
            txBuffer[3] = (byte)(supplies.AVDD * 50);
            txBuffer[4] = (byte)(supplies.DVDD * 50);
            txBuffer[5] = (byte)(supplies.DVDDIO * 50);
            txBuffer[6] = (byte)(supplies.HPVDD * 50);
            txBuffer[7] = (byte)(supplies.I2CVDD * 50);
            txBuffer[8] = (byte)(supplies.IOVDD * 50);
            txBuffer[10] = (byte)(supplies.SupplyAuto ? 1 : 0);
            txBuffer[11] = supplies.enables;
            return txBuffer;
        }

        /// <summary>
        /// The board confirms by the clock report (ClockChange) it sends once the new clock runs.
        /// </summary>
        public bool SetMclkFrequency(int freq, byte source)
        {
            return BoardReady("SetMclkFrequency", freq.ToString()) && Command(MclkReport(freq, source), -1);
        }

        /// <summary>
        /// Command 0x31 with byte 2 set: the source in byte 3 (0 USB, 1 local oscillator), byte 4
        /// set for a frequency in hertz, little-endian in bytes 5 to 8.
        /// </summary>
        internal static byte[] MclkReport(int freq, byte source)
        {
            byte[] txBuffer = Report(0x31);
            txBuffer[2] = 1;
            txBuffer[3] = source;
            txBuffer[4] = 1;
            txBuffer[5] = (byte)(freq);
            txBuffer[6] = (byte)(freq >> 8);
            txBuffer[7] = (byte)(freq >> 16);
            txBuffer[8] = (byte)(freq >> 24);
            return txBuffer;
        }

        /// <summary>
        /// Command 0x31 alone reports the clock in the same places: the source in byte 3, the
        /// frequency in hertz little-endian in bytes 5 to 8.
        /// </summary>
        public bool GetMclkFrequency(ref int freq, ref byte source)
        {
            if (!BoardReady("GetMclkFrequency") || !Exchange(Report(0x31))) return false;

            ReadMclk(rxBuf, out freq, out source);
            _log.LogEntryFinish(true, "MCLK frequency = " + freq.ToString() + "Hz; source = " + ((source == 1) ? "OSC" : "USB"));
            return true;
        }

        internal static void ReadMclk(byte[] reply, out int freq, out byte source)
        {
            source = reply[3];
            freq = reply[5] | (reply[6] << 8) | (reply[7] << 16) | (reply[8] << 24);
        }

        #endregion

        #region DAI

        public bool EnableDAIOutputs(bool enable)
        {
            // 0x13 is all three outputs: MCLK 0x10, BCLK/LRCLK 0x01 and DOUT 0x02.
            return BoardReady("EnableDAIOutputs", enable ? "Enabled" : "Disabled") &&
                   Command(DaiReport(5, (byte)(enable ? 0x13 : 0x00)), -1);
        }

        public bool EnableDAIOutputs(bool mclk, bool bclk, bool dout)
        {
            byte enables = (byte)((mclk ? 0x10 : 0x00) | (bclk ? 0x01 : 0x00) | (dout ? 0x02 : 0x00));

            return BoardReady("EnableDAIOutputs", "MCLK = " + (mclk ? "on" : "off") + ", BCLK / LRCLK = " + (bclk ? "on" : "off") + ", DOUT = " + (dout ? "on" : "off")) &&
                   Command(DaiReport(5, enables), -1);
        }

        public bool SetDAIMode(DAI_MODE mode)
        {
            return SetDAIMode(mode, false);
        }

        public bool SetDAIMode(DAI_MODE mode, bool bclkInvert)
        {
            // Bit 7 of the mode byte carries the BCLK inversion.
            return BoardReady("SetDAIMode", mode.ToString()) &&
                   Command(DaiReport(3, (byte)((byte)mode | (bclkInvert ? 0x80 : 0x00))), -1);
        }

        public bool SetPlaybackSource(DAI_PB_SOURCE src)
        {
            return BoardReady("SetPlaybackSource", src.ToString()) && Command(DaiReport(7, (byte)src), -1);
        }

        /// <summary>
        /// Command 0x33 holds the mode (byte 3), the output enables (byte 5) and the playback source
        /// (byte 7). A field is written only when the byte after it is set; with none set the
        /// command only reports them.
        /// </summary>
        private static byte[] DaiReport(int field, byte value)
        {
            byte[] txBuffer = Report(0x33);
            txBuffer[field] = value;
            txBuffer[field + 1] = 1;
            return txBuffer;
        }

        public bool GetDAIInfo(ref DAI_MODE mode, ref byte enables, ref DAI_PB_SOURCE src)
        {
            bool bclkInvert = false;
            return GetDAIInfo(ref mode, ref enables, ref src, ref bclkInvert);
        }

        public bool GetDAIInfo(ref DAI_MODE mode, ref byte enables, ref DAI_PB_SOURCE src, ref bool bclkInvert)
        {
            if (!BoardReady("GetDAIInfo") || !Exchange(Report(0x33))) return false;

            mode = (DAI_MODE)(rxBuf[3] & 0x0F);
            bclkInvert = (rxBuf[3] & 0x80) != 0;
            enables = rxBuf[5];
            src = (DAI_PB_SOURCE)rxBuf[7];

            _log.LogEntryFinish(true, "Mode = " + mode.ToString() + ", source = " + src.ToString() + ", enables = 0x" + enables.ToString("X2"));
            return true;
        }

        /// <summary>
        /// Command 0x34: the playback map in bytes 5 to 8 and the record map in bytes 9 to 12, each
        /// written when its flag (byte 3, byte 4) is set. The reply holds the maps in force.
        /// </summary>
        public bool SetDAIChannelMaps(DAIChannelMap pbMap, DAIChannelMap recMap)
        {
            if (!BoardReady("SetDAIChannelMaps")) return false;

            byte[] txBuffer = Report(0x34);
            txBuffer[3] = 1;
            txBuffer[4] = 1;
            for (int ndx = 0; ndx < 4; ndx++)
            {
                txBuffer[5 + ndx] = pbMap.GetByte(ndx);
                txBuffer[9 + ndx] = recMap.GetByte(ndx);
            }

            return Exchange(txBuffer) && ReadChannelMaps(pbMap, recMap);
        }

        public bool GetDAIChannelMaps(ref DAIChannelMap pbMap, ref DAIChannelMap recMap)
        {
            return BoardReady("GetDAIChannelMaps") && Exchange(Report(0x34)) && ReadChannelMaps(pbMap, recMap);
        }

        private bool ReadChannelMaps(DAIChannelMap pbMap, DAIChannelMap recMap)
        {
            for (int ndx = 0; ndx < 4; ndx++)
            {
                pbMap.SetByte(ndx, rxBuf[5 + ndx]);
                recMap.SetByte(ndx, rxBuf[9 + ndx]);
            }

            _log.LogEntryFinish(true, "Playback map = 0x" + pbMap.GetWord().ToString("X8") + "; Record map = 0x" + recMap.GetWord().ToString("X8"));
            return true;
        }

        #endregion

        #region Signal generator

        public bool SetSgenEpsilon(int channel, int epsilonValue)
        {
            return SetSgenValue("SetSgenEpsilon", 0x3A, channel, epsilonValue);
        }

        public bool SetSgenLevel(int channel, int levelValue)
        {
            return SetSgenValue("SetSgenLevel", 0x3B, channel, levelValue);
        }

        /// <summary>
        /// Commands 0x3A (epsilon) and 0x3B (level): channel n's bit in the byte-4 mask selects its
        /// little-endian 32-bit slot at byte 9 + 4n.
        /// </summary>
        private bool SetSgenValue(string commandName, byte command, int channel, int value)
        {
            if (!BoardReady(commandName, "Channel " + channel.ToString() + ", value = 0x" + value.ToString("X8")) || !SgenChannelValid(channel)) return false;

            byte[] txBuffer = Report(command);
            txBuffer[4] = (byte)(1 << channel);
            Array.Copy(BitConverter.GetBytes(value), 0, txBuffer, 9 + channel * 4, 4);

            return Command(txBuffer, -1);
        }

        /// <summary>
        /// Modes share command 0x3A: channel n's bit in the byte-3 mask selects its 4-bit field of
        /// the little-endian word at byte 5, so channel 2 set to SQUARE gives 0x0000_0200.
        /// </summary>
        public bool SetSgenMode(int channel, SGEN_MODE mode)
        {
            if (!BoardReady("SetSgenMode", "Channel " + channel.ToString() + ", mode = " + mode.ToString()) || !SgenChannelValid(channel)) return false;

            byte[] txBuffer = Report(0x3A);
            txBuffer[3] = (byte)(1 << channel);
            Array.Copy(BitConverter.GetBytes((int)mode << (channel * 4)), 0, txBuffer, 5, 4);

            return Command(txBuffer, -1);
        }

        /// <summary>
        /// The generator has channels 0 to 7.
        /// </summary>
        private bool SgenChannelValid(int channel)
        {
            if (channel >= 0 && channel <= 7) return true;

            _log.LogEntryFinish(false, "Channel " + channel.ToString() + " is out of range");
            return false;
        }

        public bool GetSgenModes(out SGEN_MODE[] modes)
        {
            modes = new SGEN_MODE[8];
            if (!BoardReady("GetSgenModes") || !Exchange(Report(0x3A))) return false;

            int value = BitConverter.ToInt32(rxBuf, 5);
            for (int ndx = 0; ndx < 8; ndx++, value >>= 4)
            {
                // A field that names no mode is reported as SINE.
                modes[ndx] = Enum.IsDefined(typeof(SGEN_MODE), value & 0x0F) ? (SGEN_MODE)(value & 0x0F) : SGEN_MODE.SINE;
            }

            _log.LogEntryFinish(true);
            return true;
        }

        public bool GetSgenEpsilons(out int[] epsilonValues)
        {
            return GetSgenValues("GetSgenEpsilons", 0x3A, out epsilonValues);
        }

        public bool GetSgenLevels(out int[] levelValues)
        {
            return GetSgenValues("GetSgenLevels", 0x3B, out levelValues);
        }

        /// <summary>
        /// The reply holds the eight values where they are written, from byte 9.
        /// </summary>
        private bool GetSgenValues(string commandName, byte command, out int[] values)
        {
            values = new int[8];
            if (!BoardReady(commandName) || !Exchange(Report(command))) return false;

            for (int ndx = 0; ndx < 8; ndx++)
                values[ndx] = BitConverter.ToInt32(rxBuf, 9 + ndx * 4);

            _log.LogEntryFinish(true);
            return true;
        }

        #endregion

        #region Board

        public bool GetIDPinVoltage(ref UInt16 val)
        {
            if (!BoardReady("GetIDPinVoltage") || !Exchange(Report(0x40), -1)) return false;

            // Bytes 3 and 4 hold the raw ID pin value, little-endian.
            val = BitConverter.ToUInt16(rxBuf, 3);

            _log.LogEntryFinish(true);
            return true;
        }

        /// <summary>
        /// The version read when the board was identified; the board is not asked again.
        /// </summary>
        public bool GetFirmwareVersion(ref Int16 fwver)
        {
            _log.LogEntryStart(_ActiveBoard, "GetFirmwareVersion");

            if (_ActiveBoard == null)
            {
                _log.LogEntryFinish(false, "No board connected");
                return false;
            }

            fwver = _ActiveBoard.FWVersion;
            // The high byte and the low byte in hex: 0x0118 is "1.18".
            _log.LogEntryFinish(true, "Version " + (fwver >> 8).ToString("X") + "." + (fwver & 0xFF).ToString("X2"));
            return true;
        }

        /// <summary>
        /// Command 0x4D with the 0x33 0x55 0xFE 0xDA pattern saves the current settings as the
        /// board's defaults, or with byte 8 set restores the factory ones.
        /// </summary>
        private static byte[] DefaultsReport()
        {
            byte[] txBuffer = Report(0x4D);
            txBuffer[2] = 0x33;
            txBuffer[3] = 0x55;
            txBuffer[4] = 0xFE;
            txBuffer[5] = 0xDA;
            return txBuffer;
        }

        public bool SaveDefaults()
        {
            return BoardReady("SaveDefaults") && Command(DefaultsReport());
        }

        public bool SaveDefaults(USBMode mode)
        {
            if (!BoardReady("SaveDefaults", "Mode = " + mode.ToString())) return false;

            // The USB mode is saved only when the flag at byte 7 is set.
            byte[] txBuffer = DefaultsReport();
            txBuffer[6] = (byte)mode;
            txBuffer[7] = 0x01;
            return Command(txBuffer);
        }

        public bool RestoreFactoryDefaults()
        {
            if (!BoardReady("RestoreFactoryDefaults")) return false;

            byte[] txBuffer = DefaultsReport();
            txBuffer[8] = 0x01;
            return Command(txBuffer);
        }

        public bool EnableAsyncReports(bool enable)
        {
            if (!BoardReady("EnableAsyncReports")) return false;

            // The report mask goes in byte 5; byte 9 is always 0x0D.
            byte[] txBuffer = Report(0x50);
            txBuffer[5] = (byte)(enable ? 0x0D : 0x00);
            txBuffer[9] = 0x0D;
            return Command(txBuffer);
        }

        /// <summary>
        /// The service object supplies the packet; byte 2 gets 0x11 to enable, 0x20 to set the edge
        /// sensitivity and 0x02 for a rising edge.
        /// </summary>
        public bool ConfigureIrqService(AutoIrqService svc, bool enable, bool edge, bool setEdge)
        {
            if (!BoardReady("ConfigureIrqService")) return false;

            byte[] txBuffer = svc.GetUsbPacket();
            txBuffer[0] = 0x00;
            txBuffer[1] = 0x52;
            if (enable) txBuffer[2] = 0x11;
            if (setEdge) txBuffer[2] |= 0x20;
            if (edge) txBuffer[2] |= 0x02;
            return Command(txBuffer);
        }

        /// <summary>
        /// Command 0x02 with the 0x55 0xAA 0x99 0x33 pattern; the board resets instead of replying.
        /// </summary>
        public bool ResetBoard()
        {
            if (!BoardReady("ResetBoard")) return false;

            byte[] txBuffer = Report(0x02);
            txBuffer[2] = 0x55;
            txBuffer[3] = 0xAA;
            txBuffer[4] = 0x99;
            txBuffer[5] = 0x33;

            bool sent = comms.USBHIDWrite(_ActiveBoard.WriteHandle, txBuffer);
            _log.LogEntryFinish(sent, "ResetBoard");
            return sent;
        }

        #endregion

        #region GPIO

        /// <summary>
        /// Command 0x74 takes four value and flag pairs in bytes 3 to 10 (DUT directions, DUT
        /// outputs, external directions, external outputs); a value is applied only when its flag
        /// is 1, so an all-zero buffer only reads. The reply holds the DUT directions, inputs and
        /// outputs in bytes 3 to 5 and the external ones in bytes 7 to 9.
        /// </summary>
        private bool GPIOAccessAll(string commandName, byte[] data, string values = null)
        {
            if (!BoardReady(commandName, values)) return false;

            byte[] txBuffer = Report(0x74);
            Array.Copy(data, 0, txBuffer, 3, 8);
            if (!Exchange(txBuffer)) return false;

            _log.LogEntryFinish(true, "DUT_GP_DIR = 0x" + rxBuf[3].ToString("X2") + ", DUT_GP_IN = 0x" + rxBuf[4].ToString("X2") + ", DUT_GP_OUT = 0x" + rxBuf[5].ToString("X2") +
                                      ", EXT_GP_DIR = 0x" + rxBuf[7].ToString("X2") + ", EXT_GP_IN = 0x" + rxBuf[8].ToString("X2") + ", EXT_GP_OUT = 0x" + rxBuf[9].ToString("X2"));
            return true;
        }

        /// <summary>
        /// Passes the 8 bytes straight to command 0x74. The result starts with 0x14, then reply
        /// bytes 2 to 5 and 7 to 9; on failure only the 0x14 is set.
        /// </summary>
        public byte[] GPIOAccess(byte[] data)
        {
            if (data.Length < 8) return null;

            byte[] buf = new byte[8];
            buf[0] = 0x14;
            if (!GPIOAccessAll("GPIOAccess", data)) return buf;

            Array.Copy(rxBuf, 2, buf, 1, 4);
            Array.Copy(rxBuf, 7, buf, 5, 3);
            return buf;
        }

        public bool GPIOGetInfo(ref GpioInfo info)
        {
            if (!GPIOAccessAll("GetGpioInfo", new byte[8])) return false;

            info.DutDirections = rxBuf[3];
            info.DutInputs = rxBuf[4];
            info.DutOutputs = rxBuf[5];
            info.ExtDirections = rxBuf[7];
            info.ExtInputs = rxBuf[8];
            info.ExtOutputs = rxBuf[9];
            return true;
        }

        public bool GPIOSetDUTDirections(byte data)
        {
            return GPIOSet("GPIOSetDUTDirections", 0, data);
        }

        public bool GPIOSetDUTOutputs(byte data)
        {
            return GPIOSet("GPIOSetDUTOutputs", 2, data);
        }

        public bool GPIOSetExtDirections(byte data)
        {
            return GPIOSet("GPIOSetExtDirections", 4, data);
        }

        public bool GPIOSetExtOutputs(byte data)
        {
            return GPIOSet("GPIOSetExtOutputs", 6, data);
        }

        private bool GPIOSet(string commandName, int field, byte data)
        {
            byte[] buf = new byte[8];
            buf[field] = data;
            buf[field + 1] = 0x01;
            return GPIOAccessAll(commandName, buf, "data = 0x" + data.ToString("X2"));
        }

        #endregion

        #region NVM

        /// <summary>
        /// Reads the sequences from SequenceStartRow and the packets from PacketStartRow, whole rows
        /// at a time, as the layout read at identification gives them; progress counts rows.
        /// </summary>
        public bool NVMReadAll(out NVMSequence[] sequences, out NVMPacket[] packets)
        {
            sequences = null;
            packets = null;
            if (!BoardReady("NVMReadAll") || !NVMReady()) return false;

            NVMInfo info = _ActiveBoard.NvmInfo;
            int seqsInRow = info.RowSize / info.SequenceSize;
            int pktsInRow = info.RowSize / info.PacketSize;
            NVMSequence[] seqs = new NVMSequence[info.SequenceCount];
            NVMPacket[] pkts = new NVMPacket[info.PacketCount];
            byte[] row = new byte[info.RowSize];
            int progress = 0;

            ReportProgress(ProgressEventArgs.ActionType.SetMaximum, seqs.Length / seqsInRow + pkts.Length / pktsInRow);
            ReportProgress(ProgressEventArgs.ActionType.SetValue, progress);

            for (int ndx = 0; ndx < seqs.Length; ndx += seqsInRow)
            {
                if (!NVMReadRow(row, info.SequenceStartRow + ndx / seqsInRow)) return false;
                for (int i = 0; i < seqsInRow; i++)
                {
                    seqs[ndx + i] = new NVMSequence(info.SequenceSize);
                    seqs[ndx + i].StoreData(row, i * info.SequenceSize, 0, info.SequenceSize);
                }
                ReportProgress(ProgressEventArgs.ActionType.SetValue, ++progress);
            }

            for (int ndx = 0; ndx < pkts.Length; ndx += pktsInRow)
            {
                if (!NVMReadRow(row, info.PacketStartRow + ndx / pktsInRow)) return false;
                for (int i = 0; i < pktsInRow; i++)
                {
                    pkts[ndx + i] = new NVMPacket(info.PacketSize);
                    pkts[ndx + i].StoreData(row, i * info.PacketSize, 0, info.PacketSize);
                }
                ReportProgress(ProgressEventArgs.ActionType.SetValue, ++progress);
            }

            sequences = seqs;
            packets = pkts;
            _log.LogEntryFinish(true, "Sequence memory successfully read");
            return true;
        }

        /// <summary>
        /// Erases every page the layout takes, then writes the sequences and the packets in whole
        /// rows where NVMReadAll reads them.
        /// </summary>
        public bool NVMWriteAll(ref NVMSequence[] sequences, ref NVMPacket[] packets)
        {
            if (!BoardReady("NVMWriteAll") || !NVMReady()) return false;

            NVMInfo info = _ActiveBoard.NvmInfo;
            int seqsInRow = info.RowSize / info.SequenceSize;
            int pktsInRow = info.RowSize / info.PacketSize;
            byte[] row = new byte[info.RowSize];
            int progress = 0;

            ReportProgress(ProgressEventArgs.ActionType.SetMaximum, sequences.Length / seqsInRow + packets.Length / pktsInRow);
            ReportProgress(ProgressEventArgs.ActionType.SetValue, progress);

            int pages = (info.SequenceSize * info.SequenceCount + info.PacketSize * info.PacketCount + info.PageSize - 1) / info.PageSize;
            for (int page = 0; page < pages; page++)
            {
                // The 0xAA 0x99 0x66 0x55 pattern must accompany the erase command 0x49.
                byte[] txBuffer = Report(0x49);
                txBuffer[2] = 0xAA;
                txBuffer[3] = 0x99;
                txBuffer[4] = 0x66;
                txBuffer[5] = 0x55;
                txBuffer[6] = (byte)page;
                if (!Exchange(txBuffer)) return false;
            }

            for (int ndx = 0; ndx < sequences.Length; ndx += seqsInRow)
            {
                for (int i = 0; i < seqsInRow; i++)
                    sequences[ndx + i].LoadData(row, i * info.SequenceSize, 0, sequences[ndx + i].SequenceLength);
                if (!NVMWriteRow(row, info.SequenceStartRow + ndx / seqsInRow)) return false;
                ReportProgress(ProgressEventArgs.ActionType.SetValue, ++progress);
            }

            for (int ndx = 0; ndx < packets.Length; ndx += pktsInRow)
            {
                for (int i = 0; i < pktsInRow; i++)
                    packets[ndx + i].LoadData(row, i * info.PacketSize, 0, packets[ndx + i].PacketLength);
                if (!NVMWriteRow(row, info.PacketStartRow + ndx / pktsInRow)) return false;
                ReportProgress(ProgressEventArgs.ActionType.SetValue, ++progress);
            }

            _log.LogEntryFinish(true, "Sequence memory successfully written");
            return true;
        }

        /// <summary>
        /// Command 0x4A takes a row in 60-byte blocks: the row in byte 2, the block in byte 3, the
        /// data from byte 5; the reply's status is in byte 4.
        /// </summary>
        private bool NVMWriteRow(byte[] data, int rowNum)
        {
            for (int index = 0, block = 0; index < data.Length; index += 60, block++)
            {
                byte[] txBuffer = Report(0x4A);
                txBuffer[2] = (byte)rowNum;
                txBuffer[3] = (byte)block;
                Array.Copy(data, index, txBuffer, 5, Math.Min(60, data.Length - index));
                if (!Exchange(txBuffer, 4)) return false;
            }
            return true;
        }

        /// <summary>
        /// Command 0x4B returns a row block by block, as NVMWriteRow writes it.
        /// </summary>
        private bool NVMReadRow(byte[] data, int rowNum)
        {
            for (int index = 0, block = 0; index < data.Length; index += 60, block++)
            {
                byte[] txBuffer = Report(0x4B);
                txBuffer[2] = (byte)rowNum;
                txBuffer[3] = (byte)block;
                if (!Exchange(txBuffer, 4)) return false;
                Array.Copy(rxBuf, 5, data, index, Math.Min(60, data.Length - index));
            }
            return true;
        }

        /// <summary>
        /// Sequence numbers run from 1 to SequenceCount; the status comes back in byte 3.
        /// </summary>
        public bool NVMExecuteSequence(int seqNum)
        {
            if (!BoardReady("NVMExecuteSequence") || !NVMReady()) return false;

            if (seqNum < 1 || seqNum > _ActiveBoard.NvmInfo.SequenceCount)
            {
                _log.LogEntryFinish(false, seqNum.ToString() + " is not a valid sequence index.");
                return false;
            }

            byte[] txBuffer = Report(0x4C);
            txBuffer[2] = (byte)seqNum;
            if (!Exchange(txBuffer, 3)) return false;

            _log.LogEntryFinish(true, "Sequence " + seqNum.ToString() + " successfully executed");
            return true;
        }

        private bool NVMReady()
        {
            if (_ActiveBoard.NvmInfo.NVMAvailable) return true;

            _log.LogEntryFinish(false, "Connected board does not support NVM operations");
            return false;
        }

        private void ReportProgress(ProgressEventArgs.ActionType action, int value)
        {
            Progress?.Invoke(this, new ProgressEventArgs { Action = action, Value = value });
        }

        #endregion

        /// <summary>
        /// A big-endian 16-bit value.
        /// </summary>
        private static UInt16 ShortFromBytes(byte[] buffer, int indx)
        {
            return (UInt16)((buffer[indx] << 8) | buffer[indx + 1]);
        }

        private static string HexList(byte[] data, int count)
        {
            return string.Join(", ", data.Take(count).Select(b => "0x" + b.ToString("X2")));
        }
    }
}
