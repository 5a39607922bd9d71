/*
 * Plain data types for the device layer. VidPid builds the lowercase string that SearchForDevices
 * looks for in hardware IDs, and DeviceSearchResult and DeviceInfo carry a found device with its
 * handles and properties. BoardSupplies packs eight supply enables into one byte. NVMSequence and
 * NVMPacket wrap byte arrays and expose named fields at fixed offsets, so StoreData and LoadData
 * copy the raw bytes that the accessors read and write. Multi-byte fields are little-endian.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Linq;

namespace AUDINT4Comms
{
    public class VidPid
    {
        public short VID { get; private set; }
        public short PID { get; private set; }

        public string VidPidString { get; private set; }

        public VidPid(short vendorId, short productId)
        {
            VID = vendorId;
            PID = productId;

            // X4 gives four hex digits, which are then lowercased, so VidPid(0x1234, 0x00AB) gives
            // vid_1234&pid_00ab. A short stored as negative still prints its 16-bit pattern.
            VidPidString = $"vid_{VID:X4}".ToLower() + "&" + $"pid_{PID:X4}".ToLower();
        }
    }


    /// <summary>
    /// Result of one match in SearchForDevices: the pair that matched and the interface path to
    /// open.
    /// </summary>
    public class DeviceSearchResult
    {
        public VidPid DeviceIDs { get; set; }

        public string DevicePath { get; set; }
    }

    /// <summary>
    /// Per-device state: the path, the handles set by GetFileHandles, and values filled in by other
    /// code.
    /// </summary>
    public class DeviceInfo
    {
        public bool Initialized;
        public VidPid DeviceIDs { get; set; }
        public string DevicePath { get; set; }

        public DeviceTypes DeviceType { get; set; }

        public SafeFileHandle ReadHandle { get; set; }

        public SafeFileHandle WriteHandle { get; set; }

        // Version number: e.g. 1.04 0x0104
        public short FWVersion { get; set; }
        public short FpgaVersion { get; set; }
        public UInt64 MCUSerial { get; set; } 

        // device name reported by the MCU
        public string DeviceString { get; set; } 
        public string SerialString { get; set; } 
        public string BootloaderString { get; set; } 

        public double I2CBaudRate { get; set; }

        public BoardSupplies SupplyVoltages { get; set; }

        public NVMInfo NvmInfo { get; set; }

        public USBMode UsbMode { get; set; }

        /// <summary>
        /// Creates the nested objects so SupplyVoltages and NvmInfo are not null right after
        /// construction. DeviceType starts as UNSUPPORTED until it is set.
        /// </summary>
        public DeviceInfo()
        {
            SupplyVoltages = new BoardSupplies();
            DeviceType = DeviceTypes.UNSUPPORTED;
            NvmInfo = new NVMInfo();
        }
    }

    /// <summary>
    /// Voltages are kept as doubles, and each EN_ property is one bit of a single enable byte.
    /// </summary>
    public class BoardSupplies
    {
        private byte _enables;
        public bool SupplyAuto; // do we set the supply voltages from .ini file

        public double AVDD { get; set; }
        public double DVDD { get; set; }
        public double DVDDIO { get; set; }
        public double HPVDD { get; set; }
        public double I2CVDD { get; set; }
        public double IOVDD { get; set; }

        /// <summary>
        /// Reads or replaces all eight enable bits at once.
        /// </summary>
        public byte enables
        {
            get => _enables;
            set => _enables = value;
        }
        /// <summary>
        /// Bit 0 is AVDD, 1 DVDD, 2 DVDDIO, 3 HPVDD, 4 I2CVDD, 5 IOVDD, 6 3V3 and 7 5V. Setting ORs
        /// the bit in, and clearing ANDs with the inverted mask cut to a byte. For example, enables
        /// 0x05 reads EN_AVDD and EN_DVDDIO as true, and EN_AVDD=false then leaves 0x04.
        /// </summary>
        public bool EN_AVDD { get { return ((_enables & 0x01) == 0x01); } set { if (value) _enables |= 0x01; else _enables &= (byte)(~0x01 & 0xff); } }
        public bool EN_DVDD { get { return ((_enables & 0x02) == 0x02); } set { if (value) _enables |= 0x02; else _enables &= (byte)(~0x02 & 0xff); } }
        public bool EN_DVDDIO { get { return ((_enables & 0x04) == 0x04); } set { if (value) _enables |= 0x04; else _enables &= (byte)(~0x04 & 0xff); } }
        public bool EN_HPVDD { get { return ((_enables & 0x08) == 0x08); } set { if (value) _enables |= 0x08; else _enables &= (byte)(~0x08 & 0xff); } }
        public bool EN_I2CVDD { get { return ((_enables & 0x10) == 0x10); } set { if (value) _enables |= 0x10; else _enables &= (byte)(~0x10 & 0xff); } }
        public bool EN_IOVDD { get { return ((_enables & 0x20) == 0x20); } set { if (value) _enables |= 0x20; else _enables &= (byte)(~0x20 & 0xff); } }
        public bool EN_3V3 { get { return ((_enables & 0x40) == 0x40); } set { if (value) _enables |= 0x40; else _enables &= (byte)(~0x40 & 0xff); } }
        public bool EN_5V { get { return ((_enables & 0x80) == 0x80); } set { if (value) _enables |= 0x80; else _enables &= (byte)(~0x80 & 0xff); } }
    }

    /// <summary>
    /// One min/max pair per supply, each a separate instance, so changing one supply's limits
    /// leaves the others alone.
    /// </summary>
    public class SupplyLimits
    {
        public class Limits
        {
            public double min;
            public double max;
            /// <summary>
            /// Defaults to the range 0.0 through 3.6.
            /// </summary>
            public Limits()
            {
                min = 0.0;
                max = 3.6;
            }
        }
        public SupplyLimits.Limits AVDD;
        public SupplyLimits.Limits DVDD;
        public SupplyLimits.Limits DVDDIO;
        public SupplyLimits.Limits HPVDD;
        public SupplyLimits.Limits I2CVDD;
        public SupplyLimits.Limits IOVDD;


        public SupplyLimits()
        {
            AVDD = new SupplyLimits.Limits();
            DVDD = new SupplyLimits.Limits();
            DVDDIO = new SupplyLimits.Limits();
            HPVDD = new SupplyLimits.Limits();
            I2CVDD = new SupplyLimits.Limits();
            IOVDD = new SupplyLimits.Limits();
        }
    }

    /// <summary>
    /// Six GPIO state bytes, with no behaviour beyond storage.
    /// </summary>
    public class GpioInfo
    {
        public byte DutDirections { get; set; }
        public byte DutOutputs { get; set; }

        public byte DutInputs { get; set; }

        public byte ExtDirections { get; set; } 

        public byte ExtOutputs { get; set; }

        public byte ExtInputs { get; set; } 

        public GpioInfo() { }
    }

    /// <summary>
    /// LocID stays 0 and DevType stays UNSUPPORTED unless a constructor is given them.
    /// </summary>
    public class ConnectionInfo
    {
        public string DeviceIDs;
        public string Location;
        public DeviceTypes DevType;
        public int LocID;

        public ConnectionInfo()
        {
            DevType = DeviceTypes.UNSUPPORTED;
        }

        public ConnectionInfo(string devid, string loc)
        {
            DeviceIDs = devid;
            Location = loc;
            DevType = DeviceTypes.UNSUPPORTED;
        }

        public ConnectionInfo(string devid, string loc, DeviceTypes dtype)
        {
            DeviceIDs = devid;
            Location = loc;
            DevType = dtype;
        }

        public ConnectionInfo(string devid, string loc, DeviceTypes dtype, int locId)
        {
            DeviceIDs = devid;
            Location = loc;
            DevType = dtype;
            LocID = locId;
        }
    }

    public class NVMInfo
    {
        public bool NVMAvailable;
        public ushort RowSize; // number of pages per row, typically not configurable
        public ushort PageSize; // number of bytes per page
        public ushort SequenceSize; // number of sequences in the NVM
        public ushort PacketSize; // number of bytes in a packet
        public ushort SequenceCount; //    each sequence is a series of packets
        public ushort PacketCount; // maximum # of packets in a sequence
        public ushort SequenceStartRow; // in PAGES
        public ushort PacketStartRow; // in BYTES
        public ushort NVMSize_kB;

        /// <summary>
        /// Converts kilobytes to bytes in uint arithmetic. The largest ushort, 65535, gives
        /// 67,107,840, which fits.
        /// </summary>
        public uint NVMSize
        {
            get { return (NVMSize_kB * 1024u); }
        }

        public NVMInfo() { }
    }




    /// <summary>
    /// Array layout: byte 0 is WriteCount, byte 1 SlaveAddress and bytes 2-3 an event word. From
    /// byte 4 come 4-byte entries, each a 2-byte packet index followed by a 2-byte delay.
    /// </summary>
    public class NVMSequence
    {
        public enum InteruptEvent
        {
            None,
            Rising,
            Falling
        };

        byte[] _dataArray; // storage for all the sequence data
        public int SequenceLength { get => _dataArray.Length; }

        /// <summary>
        /// Counts the entries after the 4-byte header. The default 1024-byte array gives (1024-4)/4
        /// = 255, and leftover bytes that do not fill an entry are not counted.
        /// </summary>
        public int PacketCount { get => (_dataArray.Length - 4) / 4; }

        /// <summary>
        /// this byte is typically used to control the amount of packets beeing send and the amount of bytes 
        /// the device has to write to the I2C slave
        /// </summary>
        public byte WriteCount { get => _dataArray[0]; set => _dataArray[0] = value; }

        public byte SlaveAddress { get => _dataArray[1]; set => _dataArray[1] = value; }

        /// <summary>
        /// Byte 2 is the low half of the event word and byte 3 the high half.
        /// </summary>
        public ushort GetEvents() { return (ushort)(_dataArray[2] | (_dataArray[3] << 8)); }
        public void SetEvents(ushort val)
        {
            _dataArray[2] = (byte)(val & 0xff);
            _dataArray[3] = (byte)(val >> 8);
        }

        /// <summary>
        /// Event word bits 0-11 are buttons 1-12, bit 13 the rising interrupt, bit 14 falling and
        /// bit 15 turn-on. This clears bits 0-11, keeps bits 12-15, then sets the bit for
        /// buttonNum, so button 3 sets 0x0004. Numbers out of range, including 0, only clear the
        /// button bits.
        /// </summary>
        public void SetButtonEvent(int buttonNum)
        {
            ushort val = GetEvents();
            val &= 0xf000; // clear all the event codes

            if (buttonNum > 0 && buttonNum <= 12)
            {
                val |= (ushort)(1 << (buttonNum - 1));
            }

            SetEvents(val);
        }

        /// <summary>
        /// Reports the lowest set bit as a button number, giving 0 when only bits 12-15 are set or
        /// none are. For example, event word 0x8006 has lowest bit 1, so it returns button 2.
        /// </summary>
        public int GetButtonEvent()
        {
            int bnum = GetLowestSetBit(GetEvents());
            if (bnum >= 0 && bnum < 12)
                return (bnum + 1);
            return 0;

        }

        public void SetTurnOnEvent(bool enable)
        {
            ushort val = GetEvents();
            if (enable)
                val |= 0x8000;
            else
                val &= 0x7fff;
            SetEvents(val);
        }

        public bool GetTurnOnEvent()
        {
            if ((GetEvents() & 0x8000) != 0)
                return true;
            return false;
        }



        /// <summary>
        /// Rising is tested first, so a word with both 0x2000 and 0x4000 set reads as Rising.
        /// </summary>
        public InteruptEvent GetInterruptEvent()
        {
            ushort val = GetEvents();


            if ((val & 0x2000) != 0)
                return InteruptEvent.Rising;
            if ((val & 0x4000) != 0)
                return InteruptEvent.Falling;

            return InteruptEvent.None;
        }

        /// <summary>
        /// Clears both interrupt bits (mask 0x9FFF) before setting one, so this overload never
        /// leaves both set.
        /// </summary>
        public void SetInterruptEvent(InteruptEvent evt)
        {
            ushort val = GetEvents();

            val &= (0xffff - (0x2000 | 0x4000));

            if (evt == InteruptEvent.Rising)
                val |= 0x2000;
            else if (evt == InteruptEvent.Falling)
                val |= 0x4000;

            SetEvents(val);

        }

        /// <summary>
        /// Shifts val into bits 13-14: 1 gives 0x2000 (rising), 2 gives 0x4000 (falling) and 3 sets
        /// both, which GetInterruptEvent reads as Rising. Other values leave both bits clear.
        /// </summary>
        public void SetInterruptEvent(int val)
        {
            ushort evts = GetEvents();

            evts &= (0xffff - (0x2000 | 0x4000));

            if (val > 0 && val < 4)
            {
                evts |= (ushort)(val << 13);
            }

            SetEvents(evts);

        }

        /// <summary>
        /// Returns the position 0-15 of the lowest set bit, or -1 when val is 0.
        /// </summary>
        int GetLowestSetBit(ushort val)
        {
            for (int i = 0; i < 16; i++)
            {
                if ((val & (1 << i)) != 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Writes the index little-endian at bytes 4+4n and 5+4n for entry n. It fails for n at or
        /// past PacketCount, or for an index outside 0-65535. For example, entry 2 with index 300
        /// writes 0x2C and 0x01 at bytes 12 and 13.
        /// </summary>
        public bool SetPacketIndex(int sequenceIndex, int packetIndex)
        {
            if (sequenceIndex >= PacketCount)
                return false;

            if (packetIndex < 0 || packetIndex > 65535)
                return false;

            _dataArray[(sequenceIndex * 4) + 4] = (byte)(packetIndex & 0xff);
            _dataArray[(sequenceIndex * 4) + 5] = (byte)((packetIndex >> 8) & 0xff);

            return true;
        }

        /// <summary>
        /// Returns 0 for an entry at or past PacketCount, which looks the same as a stored index of
        /// 0.
        /// </summary>
        public int GetPacketIndex(int sequenceIndex)
        {
            if (sequenceIndex >= PacketCount)
                return 0;

            return _dataArray[(sequenceIndex * 4) + 4] | (_dataArray[(sequenceIndex * 4) + 5] << 8);
        }

        /// <summary>
        /// Stores the delay in 10 µs units, truncated by integer division, at bytes 6+4n and 7+4n.
        /// For example, 12345 µs becomes 1234 (0x04D2), written as 0xD2 then 0x04. Delays above
        /// 655359 µs give a quotient over 65535 and are rejected.
        /// </summary>
        public bool SetPacketDelay(int sequenceIndex, int delayUs)
        {
            if (sequenceIndex >= PacketCount)
                return false;

            int delayQuanta = delayUs / 10;
            if (delayQuanta < 0 || delayQuanta > 65535)
                return false;

            _dataArray[(sequenceIndex * 4) + 6] = (byte)(delayQuanta & 0xff);
            _dataArray[(sequenceIndex * 4) + 7] = (byte)((delayQuanta >> 8) & 0xff);

            return true;

        }

        /// <summary>
        /// Returns the stored count of 10 µs units, not microseconds, so a delay set as 12345 reads
        /// back as 1234.
        /// </summary>
        public int GetPacketDelay(int sequenceIndex)
        {
            if (sequenceIndex >= PacketCount)
                return 0;

            return _dataArray[(sequenceIndex * 4) + 6] | (_dataArray[(sequenceIndex * 4) + 7] << 8);
        }

        /// <summary>
        /// Only checks that the target range ends inside the array. A bad source range, a null
        /// source or a negative position throws inside Array.Copy and becomes false.
        /// </summary>
        public bool StoreData(byte[] source, int sourceStart, int arrayPos, int length)
        {
            if ((arrayPos + length) > this.SequenceLength)
                return false;

            try
            {
                Array.Copy(source, sourceStart, _dataArray, arrayPos, length);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same checks as StoreData, copying from this array into dest.
        /// </summary>
        public bool LoadData(byte[] dest, int destStart, int arrayPos, int length)
        {
            if ((arrayPos + length) > this.SequenceLength)
                return false;

            try
            {
                Array.Copy(_dataArray, arrayPos, dest, destStart, length);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public NVMSequence()
        {
            _dataArray = new byte[1024];
        }
        public NVMSequence(int sequenceSize)
        {
            _dataArray = new byte[sequenceSize];
        }
    }

    /// <summary>
    /// Layout: byte 0 is SlaveAddress, byte 1 ReadCount, byte 2 WriteCount, and write data starts
    /// at byte 3. The default 256 bytes give a MaximumWriteCount of 253.
    /// </summary>
    public class NVMPacket
    {
        byte[] _dataArray;
        public int PacketLength { get => _dataArray.Length; }

        public int MaximumWriteCount { get => _dataArray.Length - 3; }

        public byte SlaveAddress { get => _dataArray[0]; set => _dataArray[0] = value; }

        public byte ReadCount { get { return _dataArray[1]; } set { _dataArray[1] = value; } }

        public byte WriteCount { get { return _dataArray[2]; } set { _dataArray[2] = value; } }



        /// <summary>
        /// Index n maps to byte n+3. An out-of-range index returns false without writing.
        /// </summary>
        public bool SetWriteData(int writeIndex, byte data)
        {
            if (writeIndex < 0 || writeIndex >= MaximumWriteCount)
                return false;

            _dataArray[writeIndex + 3] = data;

            return true;
        }

        /// <summary>
        /// An out-of-range index returns 0, the same as a stored zero.
        /// </summary>
        public byte GetWriteData(int writeIndex)
        {
            if (writeIndex < 0 || writeIndex >= MaximumWriteCount)
                return 0;

            return _dataArray[writeIndex + 3];
        }

        /// <summary>
        /// The bounds check is against PacketLength, and any other copy error becomes false.
        /// </summary>
        public bool StoreData(byte[] source, int sourceStart, int arrayPos, int length)
        {
            if ((arrayPos + length) > this.PacketLength)
                return false;

            try
            {
                Array.Copy(source, sourceStart, _dataArray, arrayPos, length);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool LoadData(byte[] dest, int destStart, int arrayPos, int length)
        {
            if ((arrayPos + length) > this.PacketLength)
                return false;

            try
            {
                Array.Copy(_dataArray, arrayPos, dest, destStart, length);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public NVMPacket()
        {
            _dataArray = new byte[256];
        }
        public NVMPacket(int packetSize)
        {
            _dataArray = new byte[packetSize];
        }
    }
}
