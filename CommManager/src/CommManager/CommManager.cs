/*
 * Chooses which board driver handles register traffic and presents a single register API over it.
 * The constructor builds a virtual driver plus AUDINT2, AUDINT3, AUDINT4 and A3p0 drivers, starts
 * on the virtual one, and forwards board-list changes and, from AUDINT4 only, MCLK changes.
 * SelectActiveInterface records the chosen type, serial, protocol, DUT address and address widths
 * and switches activeDriver; every read and write then goes to activeDriver.ActiveInterface with
 * the width stored for that register space and, when slaveAddress is 0xFF, the recorded DUT
 * address. Multi-register calls are split into runs of consecutive addresses before reaching the
 * driver.
 */
using AUDINT2;
using AUDINT2Comms;
using AUDINT3;
using AUDINT3Comms;
using AUDINT4;
using AUDINT4Comms;
using System;
using System.Collections.Generic;
using System.Linq;
using RegisterMapTypes;
using CommManager.Properties;
using A3p0;
using A3p0Comms;

namespace CommManager
{
    public class CommManager
    {
        private readonly ICommDriver VirtualDriver;
        private readonly ICommDriver AUDINT2Driver;
        private readonly ICommDriver AUDINT3Driver;
        private readonly ICommDriver AUDINT4Driver;
        public readonly ICommDriver A3p0Driver;
        /// <summary>
        /// Starts as VirtualDriver and changes only in SelectActiveInterface; DevicePresent and
        /// both reg-map properties branch on it.
        /// </summary>
        private ICommDriver activeDriver;
        /// <summary>
        /// Holds the four hardware drivers only, so VirtualDriver's BoardsChanged is not
        /// subscribed.
        /// </summary>
        private readonly List<ICommDriver> commDrivers;

        /// <summary>
        /// These casts succeed because the constructor assigns exactly these types; each gives the
        /// driver's own COM object for board-specific calls.
        /// </summary>
        public AI2COM AUDINT2 { get { return ((AUDINT2Manager)AUDINT2Driver).AI2; } }
        public AI3COM AUDINT3 { get { return ((AUDINT3Manager)AUDINT3Driver).AI3; } }
        public AI4COM AUDINT4 { get { return ((AUDINT4Manager)AUDINT4Driver).AI4; } }
        public A3p0COM A3p0 { get { return ((A3p0Manager)A3p0Driver).A3p0; } }

        public delegate void MCLKChangedEventHander(double frequency);
        public event MCLKChangedEventHander ActiveMCLKChanged;    //subscribe to this event from the main application window to detect if/when the audio interface is reset or power cycled 
        public event EventHandler BoardsChanged;

        public IEnumerable<CommInterfaceInfo> ConnectedInterfaces
        {
            get
            {
                // Builds a new list on every read, in the fixed order AUDINT2, AUDINT3, AUDINT4,
                // A3p0; the virtual interface is never included.
                List<CommInterfaceInfo> commInterfaces = new List<CommInterfaceInfo>();
                commInterfaces.AddRange(AUDINT2Driver.ConnectedInterfaces);
                commInterfaces.AddRange(AUDINT3Driver.ConnectedInterfaces);
                commInterfaces.AddRange(AUDINT4Driver.ConnectedInterfaces);
                commInterfaces.AddRange(A3p0Driver.ConnectedInterfaces);
                return commInterfaces;
            }
        }


        public CommInterfaceType ActiveInterfaceType { get; private set; }
        public string ActiveInterfaceSerialNumber { get; private set; }
        public Protocol ActiveProtocol { get; private set; }
        public byte ActiveDUTAddress { get; private set; }



        private IRegisterComms ActiveInterface { get { return activeDriver.ActiveInterface; } }
        private RegMap _activeAUDINTRegMap = null;
        private RegMap _activeSWMasterRegMap = null;
        private string activeAUDINTRegMapFile = null;

        /// <summary>
        /// Only an IHasFPGA driver gets a map; any other gives null. The resource is picked by
        /// ActiveInterfaceType, with Virtual sharing the AUDINT4 file, and any other type throws
        /// InvalidOperationException. _activeAUDINTRegMap is returned when the picked resource
        /// equals activeAUDINTRegMapFile; otherwise a new RegMap is parsed on this read.
        /// </summary>
        public RegMap ActiveAUDINTRegMap
        {
            get
            {
                string regmapFile = null;
                if (activeDriver is IHasFPGA)
                {
                    switch (ActiveInterfaceType)
                    {
                        case CommInterfaceType.Virtual: regmapFile = Resources.AUDINT4_7_19_22; break;
                        case CommInterfaceType.AUDINT2: regmapFile = Resources.AUDINT2_9_14_21; break;
                        case CommInterfaceType.AUDINT4: regmapFile = Resources.AUDINT4_7_19_22; break;
                        default: throw new InvalidOperationException($"{ActiveInterfaceType} does not have an AUDINTRegMap.");
                    }

                    if (regmapFile == activeAUDINTRegMapFile)
                    {
                        return _activeAUDINTRegMap;
                    }
                    else
                    {
                        if (regmapFile == null) throw new InvalidOperationException("ActiveFPGAImage does not have a linked regmap file.");
                        return new RegMap(regmapFile, RegMapFileType.Yoda);
                    }
                }
                else
                {
                    return null;
                }
            }
        }
         
        /// <summary>
        /// Built on the first read made while an IHasFPGA driver is active and reused from then on,
        /// including after switching drivers; null whenever the active driver lacks IHasFPGA.
        /// </summary>
        public RegMap ActiveSWMasterRegMap
        {
            get
            {
                if (activeDriver is IHasFPGA)
                {
                    if (this._activeSWMasterRegMap == null)
                    {
                        var SWRegmapResources = new RegMapResources();
                        // Enumerable.Range takes a count, not an end: 0x139 is 313 addresses,
                        // 0x100 through 0x238. Each call links one condition list to that range
                        // inside the RegMapResources handed to RegMap.
                        SWRegmapResources.WriteRegisterConditions.Add(new List<CommAccessCondition>() { new CommAccessCondition("DP1_EN_CH1_B0", 0, 1) }, Enumerable.Range(0x100, 0x139).ToList());
                        SWRegmapResources.WriteRegisterConditions.Add(new List<CommAccessCondition>() { new CommAccessCondition("DP2_EN_CH1_B0", 0, 1) }, Enumerable.Range(0x100, 0x139).ToList());
                        // The union covers 0x320–0x325 and 0x327–0x32D, leaving 0x326 out; with
                        // 0x105 and 0x205 these addresses fill RegistersToSkipInBatchWrite.
                        SWRegmapResources.RegistersToSkipInBatchWrite.AddRange(Enumerable.Range(0x320, 6).Union(Enumerable.Range(0x327, 7)));
                        SWRegmapResources.RegistersToSkipInBatchWrite.Add(0x105);
                        SWRegmapResources.RegistersToSkipInBatchWrite.Add(0x205);
                        this._activeSWMasterRegMap = new RegMap(Resources.SW_Master_11_29_22, RegMapFileType.Yoda, true, SWRegmapResources);
                    }
                    return this._activeSWMasterRegMap;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Width per register space; every register wrapper indexes it directly, so a space with no
        /// entry throws KeyNotFoundException.
        /// </summary>
        public Dictionary<RegisterSpace, AddressWidth> RegMapAddressWidth = new Dictionary<RegisterSpace, AddressWidth>();


        /// <summary>
        /// Constructing the managers runs their own constructors, which for AUDINT3 already connect
        /// to the hardware and read firmware.
        /// </summary>
        public CommManager()
        {

            commDrivers = new List<ICommDriver>();

            VirtualDriver = new VirtualCommDriver();
            AUDINT2Driver = new AUDINT2Manager();
            AUDINT3Driver = new AUDINT3Manager();
            AUDINT4Driver = new AUDINT4Manager();
            A3p0Driver = new A3p0Manager();

            commDrivers.Add(AUDINT2Driver);
            commDrivers.Add(AUDINT3Driver);
            commDrivers.Add(AUDINT4Driver);
            commDrivers.Add(A3p0Driver);

            ((AUDINT4Manager)AUDINT4Driver).MCLKChanged += AI_MCLKChanged;

            activeDriver = VirtualDriver;

            // All three spaces start at TwoBytes; SelectActiveInterface later sets DUT from its
            // argument, and AUDINT and SWMaster only for AUDINT2 and AUDINT4.
            RegMapAddressWidth = new Dictionary<RegisterSpace, AddressWidth>();
            RegMapAddressWidth.Add(RegisterSpace.DUT, AddressWidth.TwoBytes);
            RegMapAddressWidth.Add(RegisterSpace.AUDINT, AddressWidth.TwoBytes);
            RegMapAddressWidth.Add(RegisterSpace.SWMaster, AddressWidth.TwoBytes);

            foreach (var driver in commDrivers)
                driver.BoardsChanged += CommDrivers_BoardsChanged;
        }

        /// <summary>
        /// Only AUDINT4Driver's MCLKChanged is wired here, and the sender is compared by reference
        /// with activeDriver.
        /// </summary>
        private void AI_MCLKChanged(object sender, double frequency)
        {
            //only pass MCLKChanged events up to the parent if they actually came from the active driver 
            if (sender == activeDriver)
            {
                ActiveMCLKChanged?.Invoke(frequency);
            }
        }


        /// <summary>
        /// Runs for any of the four hardware drivers. The test reads activeDriver.ActiveInterface,
        /// so it catches AUDINT3Manager swapping in its VirtualComm when its board list empties;
        /// activeDriver itself stays, only the reported type and serial reset. It also matches
        /// while VirtualDriver is active, since that interface is a VirtualComm too; a null
        /// interface casts to null and skips the reset.
        /// </summary>
        private void CommDrivers_BoardsChanged(object sender, EventArgs e)
        {
            //currently selected board list got updated, fall back on virtual board if the selected board is missing
            if ((this.ActiveInterface as VirtualComm) != null)
            {
                ActiveInterfaceType = CommInterfaceType.Virtual;
                ActiveInterfaceSerialNumber = null;
            }

            BoardsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The Active* properties and DUT width are set before the switch, so they hold the request
        /// even if the driver call throws, as AUDINT3 does for a non-I2C protocol or unknown
        /// serial. The driver's boolean is discarded and true is returned in every case. AUDINT3
        /// and A3p0 keep the earlier AUDINT and SWMaster widths, and a type missing from the switch
        /// leaves activeDriver unchanged.
        /// </summary>
        public bool SelectActiveInterface(CommInterfaceType commInterface, string serialNumber, Protocol protocol, byte DUTAddress = 0xFF, AddressWidth addressWidth = AddressWidth.TwoBytes)
        {
            ActiveInterfaceType = commInterface;
            ActiveInterfaceSerialNumber = serialNumber;
            ActiveProtocol = protocol;
            ActiveDUTAddress = DUTAddress;
            RegMapAddressWidth[RegisterSpace.DUT] = addressWidth;

            //select the active board/driver
            switch (ActiveInterfaceType)
            {
                case CommInterfaceType.Virtual:
                    VirtualDriver.SelectActiveInterface(serialNumber, protocol);
                    activeDriver = VirtualDriver;
                    break;

                case CommInterfaceType.AUDINT2:
                    AUDINT2Driver.SelectActiveInterface(serialNumber, protocol);
                    RegMapAddressWidth[RegisterSpace.AUDINT] = AddressWidth.TwoBytes;
                    RegMapAddressWidth[RegisterSpace.SWMaster] = AddressWidth.TwoBytes;
                    activeDriver = AUDINT2Driver;
                    break;

                case CommInterfaceType.AUDINT3:
                    AUDINT3Driver.SelectActiveInterface(serialNumber, protocol);
                    activeDriver = AUDINT3Driver;
                    break;

                case CommInterfaceType.AUDINT4:
                    AUDINT4Driver.SelectActiveInterface(serialNumber, protocol);
                    RegMapAddressWidth[RegisterSpace.AUDINT] = AddressWidth.OneByte;
                    RegMapAddressWidth[RegisterSpace.SWMaster] = AddressWidth.TwoBytes;
                    activeDriver = AUDINT4Driver;
                    break;

                case CommInterfaceType.A3p0:
                    A3p0Driver.SelectActiveInterface(serialNumber, protocol);
                    activeDriver = A3p0Driver;
                    break;
            }
            return true;
        }

        public string GetFirmwareBanner()
        {
            return activeDriver.GetFirmwareBanner();
        }


        /* The CommManager class presents a unified register access interface
         * that wraps the active interface's (AUDINT2, AUDINT3, AUDINT4, or virtual) interface-specific interface, these methods are here:
         * 
         * READ METHODS:
         *      DevicePresent(registerSpace, slaveAddr)
         *      ReadRegister(registerSpace, regAddress, out byte data, slaveAddress = 255)
         *      ReadRegisters(registerSpace, List<int> addresses, out List<(int,byte)> data, slaveAddress = 255)
         *      
         * WRITE METHODS:
         *      WriteRegister(registerSpace, regAddress, byte data, slaveAddress = 255)
         *      WriteRegisters(registerSpace, List<(int, byte)> data, slaveAddress = 255)
         */

        /// <summary>
        /// Checks if there is an active interface and a device (ASIC) attached (ACK) at a particular slave address.
        /// </summary>
        /// <param name="dutAddress">Address of the slave to ping.</param>
        /// <returns>True if the interface and device are available</returns>
        public bool DevicePresent(RegisterSpace registerSpace, byte dutAddress)
        {
            // A hardware driver that has fallen back to VirtualComm also gives false here, from
            // VirtualComm.DevicePresent.
            if (this.activeDriver == this.VirtualDriver) { return false; }
            return this.ActiveInterface.DevicePresent(registerSpace, dutAddress);
        }

        /* Now, the wrapper:
        * 
        * READ METHODS:
        *      ReadRegister(registerSpace, regAddress, out byte data, slaveAddress = 255)
        *      ReadRegisters(registerSpace, List<int> addresses, out List<(int,byte)> data, slaveAddress = 255)
        *      
        * WRITE METHODS:
        *      WriteRegister(registerSpace, regAddress, byte data, slaveAddress = 255)
        *      WriteRegisters(registerSpace, List<(int, byte)> data, slaveAddress = 255)
        */

        //returns true if the operation was successful false otherwise
        public bool WriteRegister(RegisterSpace registerSpace, int regAddress, byte value, byte slaveAddress = 0xFF)
        {
            // 0xFF means "use ActiveDUTAddress", so a slave address of 0xFF itself cannot be
            // passed through these wrappers.
            return this.ActiveInterface.WriteRegister(registerSpace, regAddress, value, RegMapAddressWidth[registerSpace], (slaveAddress == 0xFF) ? ActiveDUTAddress : slaveAddress);
        }
        public bool WriteRegisters(RegisterSpace registerSpace, List<(int, byte)> data, byte slaveAddress = 0xFF)
        {
            // Addresses are split into runs while values stay one flat list, and valueIndex walks
            // the values in step. For [(0x10,1),(0x11,2),(0x20,3)] the runs are [0x10,0x11] and
            // [0x20], sent as [1,2] starting at 0x10 and [3] at 0x20.
            var addresses = convertLongList_to_ListofShortLists200(data.Select(x => x.Item1).ToList());
            var values = data.Select(x => x.Item2).ToList();

            bool returnValue = true;
            var valueIndex = 0;
            foreach (var addressesSubList in addresses)
            {
                var length = addressesSubList.Count();
                // &= does not stop the loop, so later runs are still sent after a failure and the
                // result is false if any run failed.
                returnValue &= this.ActiveInterface.WriteRegisterSequence(registerSpace, addressesSubList.First(), values.GetRange(valueIndex, length), RegMapAddressWidth[registerSpace], (slaveAddress == 0xFF) ? ActiveDUTAddress : slaveAddress);
                valueIndex += length;
            }
            return returnValue;
        }

        public bool ReadRegister(RegisterSpace registerSpace, int regAddress, out byte value, byte slaveAddress = 0xFF)
        {
            return this.ActiveInterface.ReadRegister(registerSpace, regAddress, out value, RegMapAddressWidth[registerSpace], (slaveAddress == 0xFF) ? ActiveDUTAddress : slaveAddress);
        }

        public bool ReadRegisters(RegisterSpace registerSpace, List<int> addresses, out List<(int, byte)> data, byte slaveAddress = 0xFF)
        {
            data = new List<(int, byte)>();
            bool returnValue = true;
            List<List<int>> addressesToRead = convertLongList_to_ListofShortLists200(addresses);
            foreach (var address in addressesToRead)
            {
                returnValue &= this.ActiveInterface.ReadRegisterSequence(registerSpace, address.First(), (byte)address.Count, out List<byte> readValues, RegMapAddressWidth[registerSpace], (slaveAddress == 0xFF) ? ActiveDUTAddress : slaveAddress);
                // Runs hold at most 201 addresses, so the byte count above cannot wrap; Zip pairs
                // each address with the byte read at the same position and stops at the shorter
                // list.
                data.AddRange(address.Zip(readValues, (x, y) => (x, y)).ToList());
            }
            return returnValue;
        }

        /// <summary>
        /// A new run opens when the address is not the previous plus one or the current run already
        /// holds more than 200 entries, so runs reach at most 201. 250 addresses from 0 give 0..200
        /// and 201..249; [5,6,7,10,9] gives [5,6,7], [10], [9]. Empty input returns one empty run,
        /// on which the callers' First() throws InvalidOperationException.
        /// </summary>
        private List<List<int>> convertLongList_to_ListofShortLists200(List<int> addresses)
        {
            List<List<int>> listOfShortLists = new List<List<int>>();
            listOfShortLists.Add(new List<int>());
            // The first element has no predecessor to compare with, so it goes straight into the
            // initial run.
            bool firstLoop = true;
            for (int i = 0; i < addresses.Count; i++)
            {                 
                if (firstLoop)
                {
                    listOfShortLists.Last().Add(addresses[i]);
                    firstLoop = false;
                }
                else
                {
                    if (listOfShortLists.Last().Count > 200 || addresses[i] != addresses[i - 1] + 1)
                    {
                        listOfShortLists.Add(new List<int>());
                        listOfShortLists.Last().Add(addresses[i]);
                    }
                    else
                    {
                        listOfShortLists.Last().Add(addresses[i]);
                    }
                }
            }
            return listOfShortLists;
        }
    }
}
