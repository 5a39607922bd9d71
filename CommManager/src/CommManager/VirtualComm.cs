/*
 * Supplies a driver and register store that need no board. VirtualCommDriver lists one Virtual
 * interface with serial "0" and always hands out the same VirtualComm, which keeps one byte per
 * address per register space in dictionaries. Writes always succeed and overwrite, reads of
 * never-written addresses return 0, and DevicePresent always reports false. The sequence methods
 * step through consecutive addresses using the single-register methods.
 */
using RegisterMapTypes;
using System;
using System.Collections.Generic;

namespace CommManager
{
    /// <summary>
    /// Implements IHasFPGA, so CommManager's reg-map properties build maps while it is active;
    /// SelectActiveInterface accepts any arguments and returns true.
    /// </summary>
    class VirtualCommDriver : ICommDriver, IHasFPGA
    {
        private readonly VirtualComm comm;
        private readonly List<CommInterfaceInfo> _connectedInterfaces;

        private Protocol _protocol = Protocol.I2C;

        public IEnumerable<CommInterfaceInfo> ConnectedInterfaces => _connectedInterfaces;
        public IRegisterComms ActiveInterface => comm;
        public Protocol ActiveProtocol => _protocol;
        public Int16 ActiveFirmware => 0;
        public Int16 ActiveFPGAImage => 0;



        public VirtualCommDriver()
        {
            comm = new VirtualComm();
            _connectedInterfaces = new List<CommInterfaceInfo>();
            _connectedInterfaces.Add(new CommInterfaceInfo(CommInterfaceType.Virtual, "0"));
        }

        public string GetFirmwareBanner()
        {
            return "";
        }

        public bool SelectActiveInterface(string serialNumber, Protocol protocol)
        {
            return true;
        }

        public event EventHandler BoardsChanged;
    }


    class VirtualComm : IRegisterComms
    {
        /// <summary>
        /// One dictionary per RegisterSpace value, all created in the constructor, so the space
        /// lookups below always find their entry.
        /// </summary>
        Dictionary<RegisterSpace, Dictionary<int, byte>> backingStore;


        public VirtualComm()
        {
            backingStore = new Dictionary<RegisterSpace, Dictionary<int, byte>>();
            foreach (RegisterSpace regSpace in Enum.GetValues(typeof(RegisterSpace)))
                backingStore.Add(regSpace, new Dictionary<int, byte>());
        }

        public bool DevicePresent(RegisterSpace registerSpace, byte slaveAddress = 0xff)
        {
            return false;
        }

        /// <summary>
        /// addressLength and slaveAddress are ignored: every slave address shares one store per
        /// space, and any int address is accepted.
        /// </summary>
        public bool WriteRegister(RegisterSpace registerSpace, int regAddress, byte data, AddressWidth addressLength, byte slaveAddress = 255)
        {
            if (backingStore[registerSpace].ContainsKey(regAddress))
                backingStore[registerSpace][regAddress] = data;
            else 
                backingStore[registerSpace].Add(regAddress, data);
            return true;
        }

        /// <summary>
        /// Element k lands at regAddress + k, so [1,2,3] at 0x10 fills 0x10, 0x11 and 0x12.
        /// </summary>
        public bool WriteRegisterSequence(RegisterSpace registerSpace, int regAddress, List<byte> data, AddressWidth addressLength, byte slaveAddress = 255)
        {
            foreach (byte element in data)
            {
                this.WriteRegister(registerSpace, regAddress, element, addressLength, slaveAddress);
                regAddress++;
            }
            return true;
        }


        public bool ReadRegister(RegisterSpace registerSpace, int regAddress, out byte data, AddressWidth addressLength, byte slaveAddress = 255)
        {
            if (backingStore[registerSpace].ContainsKey(regAddress))
                data = backingStore[registerSpace][regAddress];
            else
                data = 0x00;
            return true;
        }

        /// <summary>
        /// Returns exactly count bytes, 0 for never-written addresses; a count of 0 gives an empty
        /// list.
        /// </summary>
        public bool ReadRegisterSequence(RegisterSpace registerSpace, int regAddress, byte count, out List<byte> data, AddressWidth addressLength, byte slaveAddress = 255)
        {
            data = new List<byte>();
            for (int i = 0; i < count; i++)
            {
                ReadRegister(registerSpace, regAddress, out byte temp, addressLength, slaveAddress);
                data.Add(temp);
                regAddress++;
            }
            return true;
        }


    }

}
