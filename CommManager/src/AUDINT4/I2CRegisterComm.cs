using AUDINT4Comms;
using CommManager;
using RegisterMapTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AUDINT4
{
    /// <summary>
    /// I2C transport for AUDINT4: the SWMaster is reached through FPGA-generated I2C transactions
    /// instead of a local I2C port.
    /// </summary>
    public class I2CRegisterComm : IRegisterComms
    {
        private readonly AI4COM AI4;
        private const byte SWMasterI2CAddress = 0x6A;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="ai2Source"></param>
        public I2CRegisterComm(AI4COM ai2Source)
        {
            AI4 = ai2Source;
        }

        /// <summary>
        /// Check for presence of the targeted device with no callerspecified defaults
        /// </summary>
        /// <param name="registerSpace"></param>
        /// <param name="slaveAddress"></param>
        /// <returns></returns>
        public bool DevicePresent(RegisterSpace registerSpace, byte slaveAddress = 0xFF)
        {
            switch (registerSpace)
            {
                case RegisterSpace.DUT:
                    return AI4.DUTI2CDevicePresent(slaveAddress);
                case RegisterSpace.SWMaster:
                    var bytes = new byte[1] { 0x00 };
                    var readBytes = new byte[1] { 0x00 };
                    // A zero-length write and read addressed to the SW master acts as a bare
                    // address probe.
                    return AI4.FPGAI2CWriteAndRead(SWMasterI2CAddress, ref bytes, ref readBytes, 0, 0);
                case RegisterSpace.AUDINT:
                    ushort fpgaImage = 0;
                    return AI4.FPGAGetIDs(ref fpgaImage);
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
        /// For an I2C board, the search for DUT is based on the AUDINT4 device search, 
        /// this searches 7-bit addresses.
        /// </para>
        /// <para>
        /// The FPGA genertated I2C device searches from the master port.
        /// We look for all slaves connected to the SWMaster Port.
        /// </para>
        /// </remarks>
        public bool DeviceSearch(RegisterSpace registerSpace, out List<byte> foundList)
        {
            foundList = new List<byte>();
            bool result;

            switch (registerSpace)
            {
                case RegisterSpace.DUT:
                    byte deviceCount = 0;
                    var devAddresses = new byte[0xFF];

                    result = AI4.DutI2CDeviceSearch(ref deviceCount, ref devAddresses);
                    // Only the first deviceCount entries of the buffer are returned.
                    foundList = devAddresses.Take(deviceCount).ToList();
                    return result;
                case RegisterSpace.SWMaster:
                    byte locDeviceCount = 0;
                    var locDevAddresses = new byte[60];

                    result = AI4.FPGAI2CDeviceSearch(ref locDeviceCount, ref locDevAddresses);
                    // Likewise returns only the first locDeviceCount entries.
                    foundList = locDevAddresses.Take(locDeviceCount).ToList();
                    return result;
                case RegisterSpace.AUDINT:

                    ushort fpgaImage = 0;
                    result = AI4.FPGAGetIDs(ref fpgaImage);
                    // Upper byte of the FPGA IDs is taken as the FPGA's address; 0 and 0xFF count
                    // as none found.
                    fpgaImage >>= 8;
                    if ((fpgaImage != 0) && ((fpgaImage & 0xFF) != 0xFF))
                        foundList.Add((byte)(fpgaImage & 0xFF));
                    return result;

                default:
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
        /// of AUDINT4 supported commands.  However, the encoding of the data format, if any is defined by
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
                            return AI4.DutI2CReadSingleRegister_8bit(slaveAddress, (byte)regAddress, ref data);
                        case AddressWidth.TwoBytes:
                            return AI4.DutI2CReadSingleRegister_16bit(slaveAddress, (ushort)regAddress, ref data);
                        default:
                            break;
                    }
                    break;
                case RegisterSpace.SWMaster:
                    // The SWMaster register address is sent as two bytes, high first, then one
                    // byte is read back; addressLength is ignored.
                    var regBytes = new byte[2] { (byte)((regAddress >> 8) & 0xFF), (byte)(regAddress & 0xFF) };
                    var dataBytes = new byte[1] { 0x00 };

                    success = AI4.FPGAI2CWriteAndRead(SWMasterI2CAddress, ref regBytes, ref dataBytes, 2, 1);
                    data = dataBytes[0];
                    return success;
                case RegisterSpace.AUDINT:
                    
                    // AUDINT addresses are 16-bit here, unlike the one-byte FPGA addresses on
                    // AUDINT2.
                    success = AI4.FPGAReadRegister((ushort)regAddress, ref data);
                    return success;
            }
            data = 0x00;
            return false;
        }



        /// <summary>
        /// Read a sequence of registers in the specified register space
        /// </summary>
        /// <param name="registerSpace">The device to target <see cref="RegisterSpace"/></param>
        /// <param name="regAddress">Start address of the registers to read/></param>
        /// <param name="count">Number of registers as <see cref="byte"/></param>
        /// <param name="data">Registers values returned</param>
        /// <param name="addressLength">The length of the register address</param>
        /// <param name="slaveAddress">The I2C address where data live. This is primarily applicable to the
        /// DUT register space, for which the default is what is reported by most vendors</param>
        /// <remarks>
        /// <para>
        /// The register space and and address length combine to uniquely identify one of a large number
        /// of AUDINT4 supported commands.  However, the encoding of the data format, if any is defined by
        /// caller.
        /// </para>
        /// </remarks>
        /// <returns>True/False to specify command success or failure.</returns>
        public bool ReadRegisterSequence(RegisterSpace registerSpace, int regAddress, byte count, out List<byte> data, AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            var byteArr = new byte[count];
            bool success;
            // Address bytes for the SWMaster path: one byte for 8-bit width, otherwise two bytes
            // high first.
            byte[] tempData = addressLength == AddressWidth.OneByte ? new byte[] { (byte)(regAddress) } : new byte[] { (byte)(regAddress >> 8), (byte)(regAddress) };
            var outputData = new byte[count];

            switch (registerSpace)
            {
                case RegisterSpace.DUT:
                    switch (addressLength)
                    {
                        case AddressWidth.OneByte:
                            byteArr = new byte[count];
                            success = AI4.DutI2CReadMultipleRegisters_8bit(slaveAddress, (byte)regAddress, count, ref byteArr);
                            data = byteArr.ToList();
                            return success;
                        case AddressWidth.TwoBytes:
                            byteArr = new byte[count];
                            success = AI4.DutI2CReadMultipleRegisters_16bit(slaveAddress, (ushort)regAddress, count, ref byteArr);
                            data = byteArr.ToList();
                            return success;
                        default:
                            break;
                    }
                    break;
                case RegisterSpace.SWMaster:
                    // A single write-then-read returns count bytes, so the SWMaster is relied on
                    // to advance its own register address.
                    success = AI4.FPGAI2CWriteAndRead(SWMasterI2CAddress, ref tempData, ref outputData, (byte)tempData.Length, (byte)outputData.Length);
                    data = outputData.ToList();
                    return success;
                case RegisterSpace.AUDINT:
                    success = AI4.FPGAReadRegisterBlock((ushort)regAddress, outputData, outputData.Length);
                    data = outputData.ToList();
                    return success;
            }
            // Reached for an unsupported address width or register space.
            data = new List<byte>();
            return false;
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
        /// of AUDINT4 supported commands.  However, the encoding of the data format, if any is defined by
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
                            return AI4.DutI2CWriteSingleRegister_8bit(slaveAddress, (byte)regAddress, data);
                        case AddressWidth.TwoBytes:
                            return AI4.DutI2CWriteSingleRegister_16bit(slaveAddress, (ushort)regAddress, data);
                        default:
                            break;
                    }
                    break;
                case RegisterSpace.SWMaster:
                    // Address bytes follow addressLength here, but the multi-register write always
                    // sends two address bytes.
                    var regBytes = addressLength == AddressWidth.OneByte ? new byte[] { (byte)(regAddress), data } : new byte[] { (byte)(regAddress >> 8), (byte)(regAddress), data };
                    var dataBytes = new byte[0] { };

                    return AI4.FPGAI2CWriteAndRead(SWMasterI2CAddress, ref regBytes, ref dataBytes, (byte)regBytes.Length, (byte)dataBytes.Length);

                case RegisterSpace.AUDINT:
                    
                    return AI4.FPGAWriteRegister((ushort)regAddress, (byte)data);
            }
            return false;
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
        /// of AUDINT4 supported commands.  However, the encoding of the data format, if any is defined by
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
                            return AI4.DutI2CWriteMultipleRegisters_8bit(slaveAddress, (byte)regAddress, (byte)data.Count, data.ToArray());
                        case AddressWidth.TwoBytes:
                            return AI4.DutI2CWriteMultipleRegisters_16bit(slaveAddress, (ushort)regAddress, (byte)data.Count, data.ToArray());
                        default:
                            break;
                    }
                    break;

                case RegisterSpace.SWMaster:
                    // Frame is a two-byte address, high first, followed by the data; the length is
                    // cast to byte, so more than 253 data bytes wrap.
                    var regBytes = new byte[data.Count + 2];
                    var dataBytes = new byte[0];
                    regBytes[0] = (byte)((regAddress >> 8) & 0xFF);
                    regBytes[1] = (byte)(regAddress & 0xFF);
                    Array.Copy(data.ToArray(), 0, regBytes, 2, data.Count);
                    return AI4.FPGAI2CWriteAndRead(SWMasterI2CAddress, ref regBytes, ref dataBytes, (byte)regBytes.Length, (byte)dataBytes.Length);
                case RegisterSpace.AUDINT:
                    
                    return AI4.FPGAWriteRegisterBlock((ushort)regAddress, data.ToArray());
            }
            return false;
        }

        /// <summary>
        /// Request that the current value of the AI4 I2C baud rate be updated.
        /// </summary>
        /// <param name="desiredBaud">Baud per Op/Code controls of AUDINT4 Firmware</param>
        /// <param name="actualBaud">Actual Baud rate returned</param>
        /// <returns>True/False to Specify success</returns>
        public bool SetBaudRate(double desiredBaud, out double actualBaud)
        {
            actualBaud = 0.0;
            // Sets only the DUT I2C bus rate; actualBaud stays 0.0 if the library does not fill
            // it.
            return AI4.DutI2CSetBaudRate(desiredBaud, ref actualBaud);
        }

    }
}
