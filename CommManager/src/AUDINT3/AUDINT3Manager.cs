/*
 * Drives Audio Interface 3 boards through one AI3COM object and offers them to CommManager as an
 * ICommDriver. AUDINT3Manager rebuilds a serial-to-index map and a CommInterfaceInfo list from
 * AI3.BoardList whenever the board list changes, then re-raises the change as BoardsChanged.
 * Selecting a board by serial connects to it and installs an I2CRegisterComm, which turns each
 * register call into an 8-bit or 16-bit addressed DUT I2C call on the same AI3COM. When no boards
 * remain, register traffic falls back to a private VirtualComm and the cached firmware version is
 * reset to 0.
 */
using AUDINT3Comms;
using CommManager;
using RegisterMapTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AUDINT3
{
    public class AUDINT3Manager : ICommDriver
    {
        private readonly VirtualComm virtualComm;
        public readonly AI3COM AI3;


        /// <summary>
        /// Maps each board's SerialString to its position in AI3.BoardList as of the last rebuild;
        /// SelectActiveInterface hands that position to ConnectToDevice.
        /// </summary>
        private Dictionary<string, int> serial_to_index;
        /// <summary>
        /// Firmware version cached by the constructor and by successful selections; it is set to 0
        /// when the board list is found empty.
        /// </summary>
        private Int16 fw;


        public event EventHandler BoardsChanged;


        /// <summary>
        /// The handler is attached before CheckConnection and Connect, so any
        /// ConnectedBoardsChanged raised during those calls already rebuilds the lists. The
        /// firmware read comes after UpdateConnectedInterfaces, so it overwrites the 0 that an
        /// empty list sets.
        /// </summary>
        public AUDINT3Manager()
        {
            virtualComm = new VirtualComm();
            AI3 = new AI3COM();
            AI3.ConnectedBoardsChanged += AI3_cbConnectionChange;
            AI3.CheckConnection();
            AI3.Connect();
            UpdateConnectedInterfaces();

            fw = 0;
            AI3.GetFirmwareVersion(ref fw);
        }

        private void AI3_cbConnectionChange(object sender, EventArgs e)
        {
            // Rebuilds first, so BoardsChanged subscribers such as CommManager already see the new
            // ConnectedInterfaces and, if the list emptied, the VirtualComm fallback in
            // ActiveInterface.
            UpdateConnectedInterfaces();
            BoardsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateConnectedInterfaces()
        {
            // Both collections are replaced rather than cleared, so a sequence returned earlier by
            // ConnectedInterfaces keeps its old contents; Add throws ArgumentException if two
            // boards report the same SerialString.
            serial_to_index = new Dictionary<string, int>();
            _connectedInterfaces = new List<CommInterfaceInfo>();

            for (int i = 0; i < AI3.BoardList.Count; i++)
            {
                serial_to_index.Add(AI3.BoardList[i].SerialString, i);
                _connectedInterfaces.Add(new CommInterfaceInfo(CommInterfaceType.AUDINT3, AI3.BoardList[i].SerialString));
            }

            //accounting for a special circumstance where the user unplugs their board and there are no more alternatives; revert to the virtual device
            if (ConnectedInterfaces.Count() == 0)
            {
                // Only the empty case touches ActiveInterface; CommManager detects this fallback
                // by testing ActiveInterface for a VirtualComm.
                ActiveInterface = virtualComm;
                fw = 0;
            }
        }

        private List<CommInterfaceInfo> _connectedInterfaces = new List<CommInterfaceInfo>();
        public IEnumerable<CommInterfaceInfo> ConnectedInterfaces => _connectedInterfaces;

        /// <summary>
        /// Stays null until a board is selected or the board list is found empty, so register calls
        /// made before then fail.
        /// </summary>
        public IRegisterComms ActiveInterface { get; private set; }

        public Protocol ActiveProtocol => Protocol.I2C;

        public Int16 ActiveFirmware => fw;

        /// <summary>
        /// Throws ArgumentException for any protocol but I2C, and KeyNotFoundException for a serial
        /// absent from the last rebuild. ActiveInterface is replaced before the connect attempt, so
        /// it holds the new I2C wrapper even when ConnectToDevice returns false; the firmware cache
        /// is refreshed only on success.
        /// </summary>
        public bool SelectActiveInterface(string serialNumber, Protocol protocol)
        {
            if (protocol != Protocol.I2C)
                throw new ArgumentException("AUDINT3 only supports the I2C protocol.");

            ActiveInterface = new I2CRegisterComm(this.AI3);
            bool returnValue = AI3.ConnectToDevice(serial_to_index[serialNumber]);
            if(returnValue)
                AI3.GetFirmwareVersion(ref fw);
            return returnValue;
        }

        public string GetFirmwareBanner()
        {
            // Reads the version into a local that hides the field, so the banner never uses the
            // cache. The high and low bytes print as hex: 0x0213 gives "FW Ver 2.13" and 0x010A
            // gives "FW Ver 1.A".
            Int16 fw = 0;
            AI3.GetFirmwareVersion(ref fw);
            return $"Audio Interface 3, (FW Ver {fw >> 8:X}.{(byte)fw:X})";
        }
    }

    /// <summary>
    /// No method here uses registerSpace, and slaveAddress is passed through unchanged;
    /// AddressWidth.TwoBytes selects the 16-bit register-address calls and every other width the
    /// 8-bit ones.
    /// </summary>
    public class I2CRegisterComm : IRegisterComms
    {
        private readonly AI3COM ai3;

        public I2CRegisterComm(AI3COM ai3Source)
        {
            ai3 = ai3Source;
        }

        public bool DevicePresent(RegisterSpace registerSpace, byte slaveAddress = 0xFF)
        {
            return ai3.DUTI2CDevicePresent(slaveAddress);
        }

        public bool WriteRegister(RegisterSpace registerSpace, int regAddress, byte data, AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            // The 8-bit branch casts regAddress to byte and keeps only its low bits, so 0x1234 is
            // sent as 0x34.
            if (addressLength == AddressWidth.TwoBytes)
            {
                return ai3.DutI2CWriteSingleRegister_16bit(slaveAddress, (UInt16)regAddress, (byte)data);
            }
            else 
            {
                return ai3.DutI2CWriteSingleRegister_8bit(slaveAddress, (byte)regAddress, (byte)data);
            }
        }

        public bool WriteRegisterSequence(RegisterSpace registerSpace, int regAddress, List<byte> data, AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            if (addressLength == AddressWidth.TwoBytes)
            {
                // (byte)data.Count keeps only the low 8 bits of the count (300 values give 44)
                // while the whole array is still passed; CommManager's runs hold at most 201
                // values.
                return ai3.DutI2CWriteMultipleRegisters_16bit(slaveAddress, (UInt16)regAddress, (byte)(data.Count), data.ToArray());
            }
            else 
            {
                return ai3.DutI2CWriteMultipleRegisters_8bit(slaveAddress, (byte)regAddress, (byte)(data.Count), data.ToArray());
            }
        }

        public bool ReadRegister(RegisterSpace registerSpace, int regAddress, out byte data, AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            data = 0;
            if (addressLength == AddressWidth.TwoBytes)
            {
                return ai3.DutI2CReadSingleRegister_16bit(slaveAddress, (UInt16)regAddress, ref data);
            }
            else 
            {
                return ai3.DutI2CReadSingleRegister_8bit(slaveAddress, (byte)regAddress, ref data);
            }
        }

        public bool ReadRegisterSequence(RegisterSpace registerSpace, int regAddress, byte count, out List<byte> data, AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            // The result list is built from whatever rawData holds after the call and is returned
            // even when the call reports false.
            byte[] rawData = new byte[count];
            bool returnValue;
            if (addressLength == AddressWidth.TwoBytes)
            {
                returnValue = ai3.DutI2CReadMultipleRegisters_16bit(slaveAddress, (UInt16)regAddress, count, ref rawData);
            }
            else
            {
                returnValue = ai3.DutI2CReadMultipleRegisters_8bit(slaveAddress, (byte)regAddress, (byte)count, ref rawData);
            }
            data = rawData.ToList<byte>();
            return returnValue;
        }

        public bool SetBaudRate(double desiredBaud, out double actualBaud)
        {
            // actualBaud is preset so the out parameter is assigned before it goes by ref to the
            // board call.
            actualBaud = 0;
            return ai3.DutI2CSetBaudRate(desiredBaud, ref actualBaud);
        }
    }
}
