using CommManager;
using RegisterMapTypes;
using System.Collections.Generic;
using System.Linq;

namespace AUDINT2Comms
{
    /// <summary>
    /// I2C transport for AUDINT2: DUT goes through the DUT I2C port, SWMaster through the local I2C
    /// port at a fixed address, AUDINT through FPGA register commands.
    /// </summary>
    public class I2CRegisterComm : IRegisterComms
    {
        private readonly AI2COM ai2;
        /// <summary>
        /// Local I2C address of the SoundWire master; all SWMaster traffic goes here whatever
        /// slaveAddress is passed.
        /// </summary>
        private const byte SWMasterI2CAddress = 0x6A;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="ai2Source"></param>
        public I2CRegisterComm(AI2COM ai2Source)
        {
            ai2 = ai2Source;
        }

        /// <summary>
        /// Check for presence of the targeted device
        /// </summary>
        /// <param name="registerSpace"></param>
        /// <param name="slaveAddress"></param>
        /// <returns></returns>
        public bool DevicePresent(RegisterSpace registerSpace, byte slaveAddress = 0xFF)
        {
            switch (registerSpace)
            {
                case RegisterSpace.DUT:
                    return ai2.DutI2CDevicePresent(slaveAddress);
                case RegisterSpace.SWMaster:
                    return ai2.LocI2CDevicePresent(SWMasterI2CAddress);
                case RegisterSpace.AUDINT:
                    // AUDINT presence means only that the FPGA version query succeeds; the version
                    // value is discarded.
                    short fpgaImage = 0;
                    return ai2.GetFPGAVersion(ref fpgaImage);
                default:
                    return false;
            }
        }


        /// <summary>
        /// Search for present registers identified by supported commands (see description)
        /// </summary>
        /// <param name="registerSpace"></param>
        /// <param name="foundList"></param>
        /// <returns></returns>
        /// <remarks>
        /// <para>
        /// For an I2C board, the search for DUT is based on the AUDINT2 device search, 
        /// this searches 7-bit addresses.
        /// </para>
        /// <para>
        /// For SW master, we return anyone who answered on the SWMaster port, which should be
        /// RT DACs with I2C on their GPIOs and FPGA register space.
        /// </para>
        /// </remarks>
        public bool DeviceSearch(RegisterSpace registerSpace, out List<byte> foundList)
        {
            var returnList = new List<byte>();
            bool result;

            switch (registerSpace)
            {
                case RegisterSpace.DUT:
                    byte deviceCount = 0;
                    // Sized for every byte value above 0xFF so a full 7-bit scan fits; only the
                    // first deviceCount entries are used.
                    byte[] devAddresses = new byte[0xFF];

                    result = ai2.DutI2CDeviceSearch(ref deviceCount, ref devAddresses);

                    // deviceCount bounds the copy, so unused zero slots in the buffer never appear
                    // as addresses.
                    for (int i = 0; i < deviceCount; i++) returnList.Add((devAddresses[i]));
                    foundList = returnList;
                    return result;
                case RegisterSpace.SWMaster:
                    byte locDeviceCount = 0;
                    var locDevAddresses = new byte[0xFF];

                    result = ai2.LocI2CDeviceSearch(ref locDeviceCount, ref locDevAddresses);

                    for (int i = 0; i < locDeviceCount; i++) returnList.Add((locDevAddresses[i]));
                    foundList = returnList;
                    return result;
                case RegisterSpace.AUDINT:

                    short fpgaImage = 0;
                    result = ai2.GetFPGAVersion(ref fpgaImage);
                    // The upper byte of the FPGA version is treated as the FPGA's address; e.g.
                    // 0x3A05 yields 0x3A.
                    fpgaImage >>= 8;
                    // An upper byte of 0 or 0xFF counts as no FPGA found, leaving the list empty
                    // while the query result is still returned.
                    if ((fpgaImage != 0) && (fpgaImage & 0xFF) != 0xFF)
                        returnList.Add((byte)(fpgaImage & 0xFF));
                    foundList = returnList;
                    return result;
                default:
                    foundList = returnList;
                    return false;
            }
        }


        /// <summary>
        /// Read a single register in the specified register space
        /// </summary>
        /// <param name="registerSpace">The device to target <see cref="RegisterSpace"/></param>
        /// <param name="regAddress">Address of the register to read/></param>
        /// <param name="data">Register's value</param>
        /// <param name="addressLength">The length of the register address</param>
        /// <param name="slaveAddress">The I2C address where data live. This is primarily applicable to the
        /// DUT register space, for which the default is what is reported by most vendors</param>
        /// <remarks>
        /// <para>
        /// The register space and and address length combine to uniquely identify one of a large number
        /// of AUDINT2 supported commands.  However, the encoding of the data format, if any is defined by
        /// calller.
        /// </para>
        /// </remarks>
        /// <returns>True/False to specify command success or failure.</returns>
        public bool ReadRegister(RegisterSpace registerSpace, int regAddress, out byte data, AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            data = 0x00;
            bool success;

            switch (registerSpace)
            {
                case RegisterSpace.DUT:
                    switch (addressLength)
                    {
                        case AddressWidth.OneByte:
                            success = ai2.DutI2CReadSingleRegister_8bit(slaveAddress, (byte)regAddress, ref data);
                            break;
                        case AddressWidth.TwoBytes:
                            success = ai2.DutI2CReadSingleRegister_16bit(slaveAddress, (ushort)regAddress, ref data);
                            break;
                        default:
                            return false;
                    }
                    return success;
                case RegisterSpace.SWMaster:
                    // The SWMaster always uses 16-bit register addresses, so addressLength is
                    // ignored here.
                    success = ai2.LocI2CReadSingleRegister_16bit(SWMasterI2CAddress, (ushort)regAddress, ref data);
                    return success;
                case RegisterSpace.AUDINT:
                    // FPGA register addresses are truncated to one byte; higher bits of regAddress
                    // are dropped.
                    success = ai2.FPGAReadRegister((byte)regAddress, ref data);
                    return success;
                default:
                    return false;
            }

        }

        /// <summary>
        /// Read a sequence of registers in the specified register space
        /// </summary>
        /// <param name="registerSpace">The device to target <see cref="RegisterSpace"/></param>
        /// <param name="regAddress">Start address of the registers to read/></param>
        /// <param name="count">Number of registers as <see cref="byte"/></param>
        /// <param name="data">Registers value returned</param>
        /// <param name="addressLength">The length of the register address</param>
        /// <param name="slaveAddress">The I2C address where data live. This is primarily applicable to the
        /// DUT register space, for which the default is what is reported by most vendors</param>
        /// <remarks>
        /// <para>
        /// The register space and and address length combine to uniquely identify one of a large number
        /// of AUDINT2 supported commands.  However, the encoding of the data format, if any is defined by
        /// calller.
        /// </para>
        /// </remarks>
        /// <returns>True/False to specify command success or failure.</returns>
        public bool ReadRegisterSequence(RegisterSpace registerSpace, int regAddress, byte count, out List<byte> data, AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            data = new List<byte>();
            byte[] byteArr;
            bool success;

            switch (registerSpace)
            {
                case RegisterSpace.DUT:
                    switch (addressLength)
                    {
                        case AddressWidth.OneByte:
                            // The buffer is sized to count before the call, so count 0 gives an
                            // empty list.
                            byteArr = new byte[count];
                            success = ai2.DutI2CReadMultipleRegisters_8bit(slaveAddress, (byte)regAddress, count, ref byteArr);
                            data = byteArr.ToList();
                            return success;
                        case AddressWidth.TwoBytes:
                            byteArr = new byte[count];
                            success = ai2.DutI2CReadMultipleRegisters_16bit(slaveAddress, (ushort)regAddress, count, ref byteArr);
                            data = byteArr.ToList();
                            return success;
                        default:
                            // An unsupported address width returns false with data left as an
                            // empty list.
                            return false;
                    }

                case RegisterSpace.SWMaster:
                    byteArr = new byte[count];
                    success = ai2.LocI2CReadMultipleRegisters_16bit(SWMasterI2CAddress, (ushort)regAddress, count, ref byteArr);
                    data = byteArr.ToList();
                    return success;
                case RegisterSpace.AUDINT:
                    byteArr = new byte[count];
                    success = ai2.FPGAReadRegisters((byte)regAddress, ref byteArr, count);
                    data = byteArr.ToList();
                    return success;
                default:
                    return false;
            }
        }


        /// <summary>
        /// Write a register in the specified register space
        /// </summary>
        /// <param name="registerSpace">The device to target <see cref="RegisterSpace"/></param>
        /// <param name="regAddress">Address of the register to be written/></param>
        /// <param name="data">Register's value to be written.</param>
        /// <param name="addressLength">The length of the register address</param>
        /// <param name="slaveAddress">The I2C address where data live. This is primarily applicable to the
        /// DUT register space, for which the default is what is reported by most vendors</param>
        /// <remarks>
        /// <para>
        /// The register space and and address length combine to uniquely identify one of a large number
        /// of AUDINT2 supported commands.  However, the encoding of the data format, if any is defined by
        /// calller.
        /// </para>
        /// </remarks>
        /// <returns>True/False to specify if command succeeded.</returns>
        public bool WriteRegister(RegisterSpace registerSpace, int regAddress, byte data, AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            switch (registerSpace)
            {
                case RegisterSpace.DUT:
                    switch (addressLength)
                    {
                        case AddressWidth.OneByte:
                            return ai2.DutI2CWriteSingleRegister_8bit(slaveAddress, (byte)regAddress, data);
                        case AddressWidth.TwoBytes:
                            return ai2.DutI2CWriteSingleRegister_16bit(slaveAddress, (ushort)regAddress, data);
                        default:
                            return false;
                    }
                case RegisterSpace.SWMaster:
                    return ai2.LocI2CWriteSingleRegister_16bit(SWMasterI2CAddress, (ushort)regAddress, data);
                case RegisterSpace.AUDINT:
                    return ai2.FPGAWriteRegister((byte)regAddress, (byte)data);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Write a sequence of registers in the specified register space
        /// </summary>
        /// <param name="registerSpace">The device to target <see cref="RegisterSpace"/></param>
        /// <param name="regAddress">Address of the register to be written/></param>
        /// <param name="data">Register's value to be written.</param>
        /// <param name="addressLength">The length of the register address</param>
        /// <param name="slaveAddress">The I2C address where data live. This is primarily applicable to the
        /// DUT register space, for which the default is what is reported by most vendors</param>
        /// <remarks>
        /// <para>
        /// The register space and and address length combine to uniquely identify one of a large number
        /// of AUDINT2 supported commands.  However, the encoding of the data format, if any is defined by
        /// calller.
        /// </para>
        /// </remarks>
        /// <returns>True/False to specify if command succeeded.</returns>
        public bool WriteRegisterSequence(RegisterSpace registerSpace, int regAddress, List<byte> data, AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            switch (registerSpace)
            {
                case RegisterSpace.DUT:
                    switch (addressLength)
                    {
                        case AddressWidth.OneByte:
                            // The length is cast to byte, so lists longer than 255 are sent with a
                            // wrapped count.
                            return ai2.DutI2CWriteMultipleRegisters_8bit(slaveAddress, (byte)regAddress, (byte)data.Count, data.ToArray());
                        case AddressWidth.TwoBytes:
                            return ai2.DutI2CWriteMultipleRegisters_16bit(slaveAddress, (ushort)regAddress, (byte)data.Count, data.ToArray());
                        default:
                            return false;
                    }
                case RegisterSpace.SWMaster:
                    return ai2.LocI2CWriteMultipleRegisters_16bit(SWMasterI2CAddress, (ushort)regAddress, (byte)data.Count, data.ToArray());
                case RegisterSpace.AUDINT:
                    // Unlike the other calls, the FPGA block write takes the data before the
                    // count.
                    return ai2.FPGAWriteRegisters((byte)regAddress, data.ToArray(), (byte)data.Count);
                default:
                    return false;
            }
        }

        public bool SetBaudRate(double desiredBaud, out double actualBaud)
        {
            actualBaud = 0.0;
            // Only the DUT I2C bus rate is set; actualBaud stays 0.0 if the library does not fill
            // it.
            return ai2.DutI2CSetBaudRate(desiredBaud, ref actualBaud);
        }


    }




}
