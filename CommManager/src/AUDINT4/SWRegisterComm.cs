using System;
using System.Collections.Generic;
using System.Linq;

namespace AUDINT4
{
    /// <summary>
    /// Routes register traffic for an AUDINT 4 board to three targets: the DUT reached through the
    /// SoundWire bridge, the bridge (SoundWire master) itself over I2C, and the board's own FPGA
    /// registers.
    /// </summary>
    public class SWRegisterComm : CommManager.IRegisterComms
    {
        private readonly AUDINT4Comms.AI4COM AI4;

        /// <summary>
        /// 0xD4 is the 8-bit write form of the bridge address; shifting right by one gives the
        /// 7-bit address 0x6A that the FPGA I2C calls expect.
        /// </summary>
        private const byte SWMasterI2CAddress = 0xD4 >> 1;

        public SWRegisterComm(AUDINT4Comms.AI4COM ai2Source)
        {
            AI4 = ai2Source;
        }

        /// <summary>
        /// The default slave address of 0xFF is used as given, so callers probing a DUT or the
        /// bridge need to pass a real address.
        /// </summary>
        public bool DevicePresent(CommManager.RegisterSpace registerSpace, byte slaveAddress = 0xFF)
        {
            switch (registerSpace)
            {
                case CommManager.RegisterSpace.DUT:
                    // A DUT counts as present only if its number appears in the bridge's GPIO
                    // status bits, so DUT numbers run from 0 to 11.
                    if (!DeviceSearch(registerSpace, out List<byte> results)) return false;
                    return results.Contains(slaveAddress);
                case CommManager.RegisterSpace.SWMaster:
                    bool status;
                    byte[] writeBuffer = { 0x00 };
                    byte[] readBuffer = { 0x00 };
                    // Zero-length write and read, so this only checks whether the address
                    // acknowledges on the FPGA I2C bus.
                    status = AI4.FPGAI2CWriteAndRead(slaveAddress, ref writeBuffer, ref readBuffer, 0, 0);
                    return status;
                case CommManager.RegisterSpace.AUDINT:
                    ushort idRegister = 0x0000;
                    // The ID value is thrown away; only the success of the read is reported.
                    return AI4.FPGAGetIDs(ref idRegister);
                default:
                    return false;
            }
        }

        /// <summary>
        /// foundList is always non-null on return, and on failure it may be empty or partly filled.
        /// </summary>
        public bool DeviceSearch(CommManager.RegisterSpace registerSpace, out List<byte> foundList)
        {
            foundList = new List<byte>();
            bool status;

            switch (registerSpace)
            {
                case CommManager.RegisterSpace.DUT:
                    // Command 0x03 with sub-command 0x28 asks the bridge for its GPIO status
                    // bytes.
                    byte[] writeBuffer = { 0x03, 0x28 };
                    byte[] readBuffer = { 0x00, 0x00 };

                    //  Request the GPIO status byte.
                    if (!AI4.FPGAI2CWriteAndRead(SWMasterI2CAddress, ref writeBuffer, ref readBuffer, (byte)writeBuffer.Length, (byte)readBuffer.Length))
                    {
                        return false;
                    }

                    //  Parse the returned GPIO status byte.
                    for (byte bitShift = 0; bitShift < 8; bitShift++)
                    {
                        // Any set bit, bit 0 included, counts as a found DUT.
                        if ((readBuffer[1] & (0x01 << bitShift)) != 0x00)
                        {
                            foundList.Add(bitShift);

                        }
                    }
                    // Only the low four bits of the first byte are read, and they map to DUT
                    // numbers 8 to 11.
                    for (byte bitShift = 0; bitShift < 4; bitShift++)
                    {
                        if ((readBuffer[0] & (0x01 << bitShift)) != 0x00)
                        {
                            foundList.Add((byte)(bitShift + 8));
                        }
                    }
                    return true;

                case CommManager.RegisterSpace.SWMaster:
                    // listCount trims the result to the devices actually found in the 60 slots.
                    byte listCount = 0x00;
                    byte[] foundSlaves = new byte[60];
                    status = AI4.FPGAI2CDeviceSearch(ref listCount, ref foundSlaves);
                    foundList = foundSlaves.Take(listCount).ToList();
                    return status;

                case CommManager.RegisterSpace.AUDINT:
                    //  FPGA register search returns a 16 bit value.  The upper octet is the address of the AUDINT FPGA.
                    ushort idRegister = 0x0000;
                    //  Issue the register read command.
                    status = AI4.FPGAGetIDs(ref idRegister);
                    //  Shift the register to the lower octet.
                    idRegister = (ushort)(idRegister >> 8);
                    //  Check if the register is equal to zero or 255.  
                    if (idRegister != 0x00 && (idRegister & 0xFF) != 0xFF)
                        foundList.Add((byte)(idRegister & 0xFF));
                    return status;

                default:
                    return false;
            }
        }

        /// <summary>
        /// addressLength only matters for the bridge; the DUT path always sends a 16-bit address
        /// and the FPGA path casts the address to ushort.
        /// </summary>
        public bool WriteRegister(CommManager.RegisterSpace registerSpace, int regAddress, byte data, RegisterMapTypes.AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            switch (registerSpace)
            {
                case CommManager.RegisterSpace.DUT:
                    // Frame layout: command, sub-command, slave, address high, address low, data,
                    // flag; the flag is 0x01 for a write and 0x00 for a read.
                    byte[] writeBuffer = new byte[7];
                    byte[] readBuffer = new byte[1];

                    //  Command = 0x03, Sub-command = 0x20 = I2C
                    writeBuffer[0] = 0x03;
                    writeBuffer[1] = 0x20;

                    //  I2C Slave Address
                    writeBuffer[2] = slaveAddress;

                    //  16-bit register address.
                    writeBuffer[3] = (byte)((regAddress >> 8) & 0xFF);
                    writeBuffer[4] = (byte)(regAddress & 0xFF);

                    //  Single data byte.
                    writeBuffer[5] = data;

                    //  Read bit.
                    writeBuffer[6] = 0x01;

                    //  Write the data.
                    if (!AI4.FPGAI2CWriteAndRead(SWMasterI2CAddress, ref writeBuffer, ref readBuffer, 7, 0))
                        return false;

                    // Success means the bridge accepted the command, not that the DUT write
                    // finished.
                    return true;

                case CommManager.RegisterSpace.SWMaster:
                    byte[] writeCommand;

                    if (addressLength == RegisterMapTypes.AddressWidth.OneByte)
                    {
                        // For 8-bit addresses, regAddress is truncated to its low byte.
                        writeCommand = new byte[2] { (byte)regAddress, (byte)data };
                    }
                    else
                    {
                        writeCommand = new byte[3] { (byte)(regAddress >> 8), (byte)regAddress, (byte)data };
                    }
                    byte[] writeResponse = new byte[0];
                    return AI4.FPGAI2CWriteAndRead(SWMasterI2CAddress, ref writeCommand, ref writeResponse, (byte)writeCommand.Length, (byte)writeResponse.Length);

                case CommManager.RegisterSpace.AUDINT:
                    return AI4.FPGAWriteRegister((ushort)regAddress, data);

                default:
                    return false;
            }
        }

        /// <summary>
        /// DUT writes go one byte per bridge command with the address incremented each time, so a
        /// failure can leave earlier bytes already written.
        /// </summary>
        public bool WriteRegisterSequence(CommManager.RegisterSpace registerSpace, int regAddress, List<byte> data, RegisterMapTypes.AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            switch (registerSpace)
            {
                case CommManager.RegisterSpace.DUT:
                    byte[] writeBuffer = new byte[7];
                    byte[] readBuffer = new byte[1];

                    for (int dataByte = 0; dataByte < data.Count; dataByte++)
                    {
                        //  Command = 0x03, Sub-command = 0x20 = I2C
                        writeBuffer[0] = 0x03;
                        writeBuffer[1] = 0x20;

                        //  I2C Slave Address
                        writeBuffer[2] = slaveAddress;

                        //  16-bit register address.
                        writeBuffer[3] = (byte)((regAddress >> 8) & 0xFF);
                        writeBuffer[4] = (byte)(regAddress & 0xFF);

                        //  Single data byte.
                        writeBuffer[5] = data[dataByte];

                        //  Read bit.
                        writeBuffer[6] = 0x01;

                        //  Write the data.
                        if (!AI4.FPGAI2CWriteAndRead(SWMasterI2CAddress, ref writeBuffer, ref readBuffer, 7, 0))
                            return false;

                        regAddress += 1;
                    }
                    return true;

                case CommManager.RegisterSpace.SWMaster:
                    // The bridge block write always uses a 16-bit address, whatever addressLength
                    // says. The length is cast to a byte, so more than 253 data bytes would wrap.
                    byte[] writeCommand = new byte[data.Count + 2];
                    byte[] writeResponse = new byte[0];

                    writeCommand[0] = (byte)((regAddress >> 8) & 0xFF);
                    writeCommand[1] = (byte)(regAddress & 0xFF);
                    Array.Copy(data.ToArray(), 0, writeCommand, 2, data.Count);
                    return AI4.FPGAI2CWriteAndRead(SWMasterI2CAddress, ref writeCommand, ref writeResponse, (byte)writeCommand.Length, (byte)writeResponse.Length);

                case CommManager.RegisterSpace.AUDINT:
                    return AI4.FPGAWriteRegisterBlock((ushort)regAddress, data.ToArray());

                default:
                    return false;
            }
        }

        /// <summary>
        /// data is set to 0 first, so it holds 0 on any early failure.
        /// </summary>
        public bool ReadRegister(CommManager.RegisterSpace registerSpace, int regAddress, out byte data, RegisterMapTypes.AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            data = 0x00;
            bool status;
            byte[] writeCommand;
            byte[] readResult;

            switch (registerSpace)
            {
                case CommManager.RegisterSpace.DUT:
                    //  A register read on a Soundwire device is a two-step process.  First, the 
                    //  AUDINT 4 requests a Soundwire register read command from the Soundwire Master.
                    writeCommand = new byte[8];
                    readResult = new byte[2];

                    //  Command = 0x03, Sub-command = 0x20 = I2C
                    writeCommand[0] = 0x03;
                    writeCommand[1] = 0x20;

                    //  I2C Slave Address
                    writeCommand[2] = slaveAddress;

                    //  16-bit register address.
                    writeCommand[3] = (byte)((regAddress >> 8) & 0xFF);
                    writeCommand[4] = (byte)(regAddress & 0xFF);

                    //  Single data byte.
                    writeCommand[5] = 0x00;

                    //  Read bit.
                    writeCommand[6] = 0x00;

                    //  Read count.
                    writeCommand[7] = 0x01;

                    //  Initiate a read/write sequence.
                    if (!AI4.FPGAI2CWriteAndRead(SWMasterI2CAddress, ref writeCommand, ref readResult, 8, 0))
                        return false;

                    //  Second, the AUDINT 4 reads the result of the Soundwire I2C read command.
                    writeCommand[0] = 0x03;
                    // Sub-command 0x26 fetches the result. Only the first two bytes of the reused
                    // buffer are sent, so the older bytes 2 to 7 are ignored.
                    writeCommand[1] = 0x26;

                    //  Initiate a read only sequence (and dump the status byte).
                    if (!AI4.FPGAI2CWriteAndRead(SWMasterI2CAddress, ref writeCommand, ref readResult, 2, 2))
                        return false;

                    // Byte 0 of the result is the bridge status; byte 1 is the register value.
                    data = readResult[1];
                    return true;

                case CommManager.RegisterSpace.SWMaster:
                    writeCommand = new byte[2] { (byte)(regAddress >> 8), (byte)regAddress };
                    byte[] readData = new byte[1];

                    status = AI4.FPGAI2CWriteAndRead(SWMasterI2CAddress, ref writeCommand, ref readData, (byte)writeCommand.Length, (byte)readData.Length);
                    data = readData[0];
                    return status;

                case CommManager.RegisterSpace.AUDINT:
                    status = AI4.FPGAReadRegister((ushort)regAddress, ref data);
                    return status;

                default:
                    return false;
            }
        }

        /// <summary>
        /// writeCommand and readResult are built before the switch, but only the bridge and FPGA
        /// paths use them; count sets the result length for both.
        /// </summary>
        public bool ReadRegisterSequence(CommManager.RegisterSpace registerSpace, int regAddress, byte count, out List<byte> data, RegisterMapTypes.AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            byte[] writeCommand = new byte[] { (byte)(regAddress >> 8), (byte)(regAddress) };   //16-bit register address
            byte[] readResult = new byte[count];

            switch (registerSpace)
            {
                case CommManager.RegisterSpace.DUT:
                    //  A register read on a Soundwire device is a two-step process.  First, the 
                    //  AUDINT 4 requests a Soundwire register read command from the Soundwire Master.
                    byte[] readBuffer = new byte[8];
                    byte[] readResult1 = new byte[2];
                    data = new List<byte>();

                    // One two-step bridge transaction per byte: a count of n costs 2n I2C
                    // transfers, and a count of 0 returns an empty list with true.
                    for (int buffer = 0; buffer < count; buffer++)
                    {
                        //  Command = 0x03, Sub-command = 0x20 = I2C
                        readBuffer[0] = 0x03;
                        readBuffer[1] = 0x20;

                        //  I2C Slave Address
                        readBuffer[2] = slaveAddress;

                        //  16-bit register address.
                        readBuffer[3] = (byte)((regAddress >> 8) & 0xFF);
                        readBuffer[4] = (byte)(regAddress & 0xFF);

                        //  Single data byte.
                        readBuffer[5] = 0x00;

                        //  Read bit.
                        readBuffer[6] = 0x00;

                        //  Read count.
                        readBuffer[7] = 0x01;

                        //  Initiate a read/write sequence.
                        if (!AI4.FPGAI2CWriteAndRead(SWMasterI2CAddress, ref readBuffer, ref readResult1, 8, 0))
                            return false;

                        //  Second, the AUDINT 4 reads the result of the Soundwire I2C read command.
                        readBuffer[0] = 0x03;
                        readBuffer[1] = 0x26;

                        //  Initiate a read only sequence (and dump the status byte).
                        if (!AI4.FPGAI2CWriteAndRead(SWMasterI2CAddress, ref readBuffer, ref readResult1, 2, 2))
                            return false;

                        data.Add(readResult1[1]);
                        regAddress += 1;
                    }
                    return true;

                case CommManager.RegisterSpace.SWMaster:
                    // This path always uses a 16-bit address, even when addressLength is OneByte.
                    bool status = AI4.FPGAI2CWriteAndRead(SWMasterI2CAddress, ref writeCommand, ref readResult, (byte)writeCommand.Length, (byte)readResult.Length);
                    data = readResult.ToList();

                    return status;

                case CommManager.RegisterSpace.AUDINT:
                    status = AI4.FPGAReadRegisterBlock((ushort)regAddress, readResult, readResult.Length);
                    data = readResult.ToList();
                    return status;
                default:
                    data = new List<byte>();
                    return false;
            }
        }
    }
}
