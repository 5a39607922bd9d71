/*
 * Gives register access for a SoundWire board through the shared AI2COM object. DUT registers are
 * never addressed directly: each DUT access is packed into a byte frame and written to the SW
 * master at SWMasterI2CAddress over the local I2C port, and a read then fetches the result with a
 * second, shorter write-and-read. The SWMaster and AUDINT spaces map one-to-one onto local I2C and
 * FPGA register calls. No method here looks at addressLength, and each returns false for a
 * register space it does not handle.
 */
using CommManager;
using RegisterMapTypes;
using System.Collections.Generic;
using System.Linq;

namespace AUDINT2Comms
{
    public class SWRegisterComm : IRegisterComms
    {
        /// <summary>
        /// Supplied by the manager and shared with any other register-comm built on the same board
        /// connection, so every transfer here goes through that one object.
        /// </summary>
        private readonly AI2COM ai2;
        /// <summary>
        /// Every SW master transfer in this class uses this address, except the SWMaster presence
        /// probe, which uses the caller's slaveAddress.
        /// </summary>
        private const byte SWMasterI2CAddress = 0x6A;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="ai2Source"></param>
        public SWRegisterComm(AI2COM ai2Source)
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
                    // DUT presence comes from the search bitmap, so slaveAddress here must be a
                    // device number from 0 to 11 rather than an I2C address; the default 0xFF can
                    // never match.
                    if (!DeviceSearch(registerSpace, out List<byte> list))
                        return false;
                    return list.Contains(slaveAddress);
                case RegisterSpace.SWMaster:
                    // Probes the caller's slaveAddress on the local port, not SWMasterI2CAddress,
                    // so the default 0xFF is probed unless an address is passed.
                    return ai2.LocI2CDevicePresent(slaveAddress);
                case RegisterSpace.AUDINT:
                    short fpgaImage = 0;
                    // Presence here means only that the FPGA version read succeeded; the value
                    // read is discarded.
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
        /// For a SoundWire board, the search for DUT is based on the IO expander registers 
        /// on pages 1,2, and 3 which are accessed via the SWMaster I2C port on the AUDINT2.
        /// </para>
        /// <para>We return anyone who answered on the SWMaster port, which should be
        /// RT DACs with I2C on their GPIOs and FPGA register space.
        /// </para>
        /// </remarks>
        public bool DeviceSearch(RegisterSpace registerSpace, out List<byte> foundList)
        {
            // Assigned before the switch so every return path, including failure and the default
            // case, hands back an empty list rather than null.
            foundList = new List<byte>();
            bool result;

            switch (registerSpace)
            {
                case RegisterSpace.DUT:
                    byte[] writeArr = new byte[2] { 0x03, 0x28 };
                    byte[] readArr = new byte[2];

                    // Writes the two-byte query and reads two reply bytes; if the transfer fails,
                    // false is returned and the list stays empty.
                    if (!ai2.LocI2CWriteAndRead(SWMasterI2CAddress, ref writeArr, ref readArr, 2, 2))
                    {
                        return false;
                    }

                    for (byte i = 0; i < 8; i++)
                    {
                        // Any set bit is reported, including bit 0 (device 0 in the low byte,
                        // device 8 in the high byte).
                        if ((readArr[1] & (1 << i)) != 0)
                            foundList.Add(i);
                    }
                    // Only the low four bits of readArr[0] are checked, giving device numbers 8 to
                    // 11. For example, a reply of {0x05, 0x81} yields 0 and 7 from the second byte
                    // and 8 and 10 from the first.
                    for (byte i = 0; i < 4; i++)
                    {
                        if ((readArr[0] & (1 << i)) != 0)
                            foundList.Add((byte)(i + 8));
                    }
                    // Returns true even when no bit is set, so true with an empty list means the
                    // query worked but no device was flagged.
                    return true;
                case RegisterSpace.SWMaster:
                    byte locDeviceCount = 0;
                    // Only the first locDeviceCount entries of this 60-byte buffer are copied into
                    // the result.
                    var locDevAddresses = new byte[60];

                    result = ai2.LocI2CDeviceSearch(ref locDeviceCount, ref locDevAddresses);

                    for (int i = 0; i < locDeviceCount; i++)
                        foundList.Add((locDevAddresses[i]));

                    return result;

                case RegisterSpace.AUDINT:

                    short fpgaImage = 0;
                    result = ai2.GetFPGAVersion(ref fpgaImage);
                    // Keeps the high byte of the version. It is added unless it is 0 or 0xFF; for
                    // example, 0x1203 adds 0x12. Because the shift on a short is arithmetic, a
                    // value such as 0xFF03 becomes -1, whose low byte 0xFF is excluded.
                    fpgaImage >>= 8;
                    if ((fpgaImage != 0) && (fpgaImage & 0xFF) != 0xFF)
                        foundList.Add((byte)(fpgaImage & 0xFF));
                    return result;

                default:
                    return false;
            }
        }



        public bool WriteRegister(RegisterSpace registerSpace, int regAddress, byte data, AddressWidth addressLength, byte slaveAddress = 255)
        {
            switch (registerSpace)
            {
                case RegisterSpace.DUT:
                    // Frame layout: two leading bytes, the slave address, the register address
                    // high byte then low byte, the data byte and a trailing byte. Only the low 16
                    // bits of regAddress are sent, so 0x1234 goes out as 0x12, 0x34.
                    byte[] writeArr = new byte[7] { 0x03, 0x20, slaveAddress, (byte)((regAddress >> 8) & 0xFF), (byte)(regAddress & 0xFF), data, 0x01 };
                    byte[] readArr = new byte[1];
                    // Write-only transfer of all seven bytes with a read length of 0; readArr is
                    // never used afterwards.
                    if (!ai2.LocI2CWriteAndRead(SWMasterI2CAddress, ref writeArr, ref readArr, 7, 0))
                        return false;
                    return true;
                case RegisterSpace.SWMaster: //This is only used for verifying forwarded reg commands
                    return ai2.LocI2CWriteSingleRegister_16bit(SWMasterI2CAddress, (ushort)regAddress, (byte)data);
                case RegisterSpace.AUDINT:
                    // The register address is cast to one byte, so an address of 0x105 reaches
                    // register 0x05.
                    return ai2.FPGAWriteRegister((byte)regAddress, (byte)data);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Write a sequence of registers starting at a specified address in a given space.
        /// </summary>
        /// <param name="registerSpace"></param>
        /// <param name="regAddress"></param>
        /// <param name="data"></param>
        /// <param name="addressLength"></param>
        /// <param name="slaveAddress"></param>
        /// <returns>True/False Success</returns>
        public bool WriteRegisterSequence(RegisterSpace registerSpace, int regAddress, List<byte> data, AddressWidth addressLength, byte slaveAddress = 255)
        {
            switch (registerSpace)
            {
                case RegisterSpace.DUT:

                    byte[] writeArr = new byte[7];
                    byte[] readArr = new byte[1];

                    // Sends one complete frame per data byte as a separate transfer. The first
                    // failure returns false, and bytes already sent stay written. An empty list
                    // returns true with no traffic.
                    for (int i = 0; i < data.Count; i++)
                    {
                        writeArr[0] = 0x03;
                        writeArr[1] = 0x20;
                        writeArr[2] = slaveAddress;
                        writeArr[3] = (byte)((regAddress >> 8) & 0xFF);
                        writeArr[4] = (byte)(regAddress & 0xFF);
                        writeArr[5] = data[i];
                        writeArr[6] = 0x01;
                        if (!ai2.LocI2CWriteAndRead(SWMasterI2CAddress, ref writeArr, ref readArr, 7, 0))
                            return false;
                        // Advancing the address after each byte places data[i] at regAddress + i.
                        regAddress++;
                    }
                    return true;
                case RegisterSpace.SWMaster:
                    return ai2.LocI2CWriteMultipleRegisters_16bit(SWMasterI2CAddress, (ushort)regAddress, (byte)data.Count, data.ToArray());
                case RegisterSpace.AUDINT:
                    // The start address is cast to one byte, as in WriteRegister.
                    return ai2.FPGAWriteRegisters((byte)regAddress, data.ToArray(), (byte)(data.Count));
                default:
                    return false;
            }
        }

        public bool ReadRegister(RegisterSpace registerSpace, int regAddress, out byte data, AddressWidth addressLength, byte slaveAddress = 255)
        {
            data = 0x00;
            bool success;

            switch (registerSpace)
            {
                case RegisterSpace.DUT:
                    // Same header layout as the write frame, but the data position holds two zero
                    // bytes and the trailing byte sits at index 7.
                    byte[] writeArr = new byte[8] { 0x03, 0x20, slaveAddress, (byte)((regAddress >> 8) & 0xFF), (byte)(regAddress & 0xFF), 0x00, 0x00, 0x01 };
                    byte[] readArr = new byte[2];
                    // The first transfer only issues the request; nothing is read back.
                    if (!ai2.LocI2CWriteAndRead(SWMasterI2CAddress, ref writeArr, ref readArr, 8, 0))
                        return false;
                    // Only the first two bytes are overwritten and sent (length 2), so the rest of
                    // the frame is ignored on this second transfer, which reads two reply bytes.
                    writeArr[0] = 0x03;
                    writeArr[1] = 0x26;
                    if (!ai2.LocI2CWriteAndRead(SWMasterI2CAddress, ref writeArr, ref readArr, 2, 2))
                        return false;
                    // The register value is the second reply byte; readArr[0] is not returned.
                    data = readArr[1];
                    return true;
                case RegisterSpace.SWMaster:
                    success = ai2.LocI2CReadSingleRegister_16bit(SWMasterI2CAddress, (ushort)regAddress, ref data);
                    return success;
                case RegisterSpace.AUDINT:
                    success = ai2.FPGAReadRegister((byte)regAddress, ref data);
                    return success;
                default:
                    return false;
            }

        }

        public bool ReadRegisterSequence(RegisterSpace registerSpace, int regAddress, byte count, out List<byte> data, AddressWidth addressLength, byte slaveAddress = 255)
        {
            data = new List<byte>();
            byte[] byteArr;
            bool success;

            switch (registerSpace)
            {
                case RegisterSpace.DUT:
                    // The frame buffer is reused across iterations. All eight bytes are rewritten
                    // on each pass because the fetch step overwrites bytes 0 and 1, and without
                    // the rewrite the next request would go out with the wrong leading bytes.
                    byte[] writeArr = new byte[] { 0x03, 0x20, slaveAddress, 0x00, 0x00, 0x00, 0x00, 0x01 };
                    byte[] readArr = new byte[2];
                    for (int i = 0; i < count; i++)
                    {
                        writeArr[0] = 0x03;
                        writeArr[1] = 0x20;
                        writeArr[2] = slaveAddress;
                        writeArr[3] = (byte)((regAddress >> 8) & 0xFF);
                        writeArr[4] = (byte)(regAddress & 0xFF);
                        writeArr[5] = 0x00;
                        writeArr[6] = 0x00;
                        writeArr[7] = 0x01;

                        if (!ai2.LocI2CWriteAndRead(SWMasterI2CAddress, ref writeArr, ref readArr, 8, 0))
                            return false;
                        writeArr[0] = 0x03;
                        writeArr[1] = 0x26;
                        if (!ai2.LocI2CWriteAndRead(SWMasterI2CAddress, ref writeArr, ref readArr, 2, 2))
                            return false;
                        // data grows by one byte per register read. On a failure, false is
                        // returned with the bytes read so far still in data. A count of 0 returns
                        // true with an empty list.
                        data.Add(readArr[1]);

                        regAddress++;
                    }
                    return true;
                    
                case RegisterSpace.SWMaster:
                    byteArr = new byte[count];
                    success = ai2.LocI2CReadMultipleRegisters_16bit(SWMasterI2CAddress, (ushort)regAddress, count, ref byteArr);
                    // The whole count-sized buffer is returned whether or not the read succeeded.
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
    }




}
