namespace EVKitGUILibrary
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Stores desired register states. Primarily useful when saving/loading
    /// current configurations. It is intended for the data in this type
    /// to be accessed by consuming code (eg. after saving and before loading).
    /// Do not add elements to top level collections directly, use appropriate
    /// methods instead.
    /// </summary>
    public class ConfigData
    {
        private List<int> _dutAddresses;
        private Dictionary<int, ConfigDevice> _DUTs;
        private List<(int regAddress, byte value)> _AUDINTRegisters;
        private List<(int regAddress, byte value)> _swMstRegisters;

        /// <summary>
        /// The number of modeled DUTs
        /// </summary>
        public int deviceCount => _dutAddresses.Count;

        /// <summary>
        /// GUI revision at which the configuration file was created
        /// Set during loading from a file.
        /// </summary>
        public string SoftwareVersion { get; set; }

        public System.Collections.Generic.IReadOnlyCollection<int> DUTAddresses => _dutAddresses;

        /// <summary>
        /// Direct access to modeled DUTs by dut address
        /// </summary>
        public ConfigDevice this[int address] => _DUTs[address];

        /// <summary>
        /// MCLK frequency in Hz
        /// </summary>
        public int? MCLKFrequency { get; internal set; }

        /// <summary>
        /// Collection of (regAddress, value) pairs
        /// </summary>
        public IReadOnlyCollection<(int regAddress, byte value)> AUDINTRegisters => _AUDINTRegisters;

        /// <summary>
        /// Collection of (regAddress, value) pairs
        /// </summary>
        public IReadOnlyCollection<(int regAddress, byte value)> SWMstRegisters => _swMstRegisters;

        /// <summary>
        /// Create a configuration object to store current device states
        /// </summary>
        /// <param name="softwareVersion">
        /// GUI version at the time that the physical configuration was captured
        /// </param>
        public ConfigData(string softwareVersion)
        {
            SoftwareVersion = softwareVersion;
            _dutAddresses = new List<int>();
            _DUTs = new Dictionary<int, ConfigDevice>();
            _AUDINTRegisters = new List<(int regAddress, byte value)>();
            _swMstRegisters = new List<(int regAddress, byte value)>();
        }
        /// <summary>
        /// Leaves SoftwareVersion null; it is set during loading from a file.
        /// </summary>
        internal ConfigData()
        {
            _dutAddresses = new List<int>();
            _DUTs = new Dictionary<int, ConfigDevice>();
            _AUDINTRegisters = new List<(int regAddress, byte value)>();
            _swMstRegisters = new List<(int regAddress, byte value)>();
        }

        /// <summary>
        /// Throws ArgumentException if dutAddress was already added, because the dictionary rejects
        /// duplicate keys; the address list is appended before that throw, so a failed call leaves
        /// an extra entry in DUTAddresses.
        /// </summary>
        public void AddDevice(byte dutAddress, int REVID, List<(int regAddress, byte value)> controlRegisters,
            List<(int regAddress, byte value)> testRegisters)
        {
            // The device must exist before its registers are added, since the lines below index
            // _DUTs by this address.
            AddDevice(dutAddress, REVID);
            // controlRegisters is required; AddRange throws on null, unlike testRegisters, which
            // may be null to mean none.
            _DUTs[dutAddress].AddControlRegisters(controlRegisters);
            if (testRegisters != null)
            {
                _DUTs[dutAddress].AddTestRegisters(testRegisters);
            }
        }

        /// <summary>
        /// REVID of -1 marks an absent revision; stored values are otherwise at least 0.
        /// </summary>
        internal void AddDevice(byte dutAddress, int REVID = -1)
        {
            // _dutAddresses keeps insertion order for DUTAddresses and deviceCount, while _DUTs
            // gives lookup by address; both must stay in step.
            _dutAddresses.Add(dutAddress);
            _DUTs.Add(dutAddress, new ConfigDevice(dutAddress, REVID));
        }

        internal void AddControlRegister(byte dutAddress, int regAddress, byte value)
        {
            // Throws KeyNotFoundException unless AddDevice was called first for this address.
            _DUTs[dutAddress].AddControlRegister(regAddress, value);
        }

        internal void AddTestRegister(byte dutAddress, int regAddress, byte value)
        {
            _DUTs[dutAddress].AddTestRegister(regAddress, value);
        }

        internal void AddAUDINTRegister(int regAddress, byte value)
        {
            // Entries are appended without checking for duplicates, so the same register address
            // can appear more than once, in the order added.
            _AUDINTRegisters.Add((regAddress, value));
        }

        internal void AddSWMstRegister(int regAddress, byte value)
        {
            _swMstRegisters.Add((regAddress, value));
        }

        internal void AddAUDINTRegisters(List<(int regAddress, byte value)> registerData)
        {
            _AUDINTRegisters.AddRange(registerData);
        }

        internal void AddSWMstRegisters(List<(int regAddress, byte value)> registerData)
        {
            _swMstRegisters.AddRange(registerData);
        }
    }

    /// <summary>
    /// Stores desired register states for one DUT.
    /// Use provided methods to view/add to collections. Do not try to directly change elements
    /// of top level collections.
    /// </summary>
    public class ConfigDevice
    {
        private List<(int address, byte data)> _controlRegisters;
        private List<(int address, byte data)> _testRegisters;

        /// <summary>
        /// Dut address (1-15)
        /// </summary>
        public int Address { get; }

        /// <summary>
        /// REVID value. Optional
        /// This value is greater than or equal to 0 if it has a value
        /// </summary>
        public int REVID { get; internal set; }

        /// <summary>
        /// Collection of (regAddress, value) pairs
        /// </summary>
        public IReadOnlyCollection<(int regAddress, byte value)> ControlRegisters => _controlRegisters;

        /// <summary>
        /// Collection of (regAddress, value) pairs
        /// </summary>
        public IReadOnlyCollection<(int regAddress, byte value)> TestRegisters => _testRegisters;

        /// <summary>
        /// All device's registers
        /// </summary>
        public List<(int address, byte value)> AllRegisters => _controlRegisters.Concat(_testRegisters).ToList();

        internal ConfigDevice(int address, int REVID)
        {
            Address = address;
            this.REVID = REVID;

            _controlRegisters = new List<(int address, byte data)>();
            _testRegisters = new List<(int address, byte data)>();
        }

        internal void AddControlRegister(int address, byte value)
        {
            _controlRegisters.Add((address, value));
        }

        internal void AddControlRegisters(List<(int address, byte value)> registers)
        {
            // Appends the given entries, so the caller's list can be changed afterwards without
            // altering stored data.
            _controlRegisters.AddRange(registers);
        }

        internal void AddTestRegister(int address, byte value)
        {
            _testRegisters.Add((address, value));
        }

        internal void AddTestRegisters(List<(int address, byte value)> registers)
        {
            _testRegisters.AddRange(registers);
        }
    }
}
