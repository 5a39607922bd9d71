/*
 * Implements IRegisterComms over one A3p0 ActiveSite using plain I2C transfers. Each method builds
 * a write buffer of register address bytes followed by any data, then makes a single
 * DutWriteAndRead call with explicit write and read lengths and returns its success flag. With
 * TwoBytes the address goes high byte first; otherwise only the low byte is sent. registerSpace is
 * accepted to satisfy the interface but never consulted, so every call targets the device at
 * slaveAddress.
 */
using System.Collections.Generic;
using System.Linq;
using A3p0Comms;
using RegisterMapTypes;

namespace A3p0
{
    public class I2CRegisterComm : CommManager.IRegisterComms
    {
        /// <summary>
        /// Bound at construction; A3p0Manager creates a new instance for each selection, so one
        /// instance never switches sites.
        /// </summary>
        private readonly ActiveSite site;

        public I2CRegisterComm(ActiveSite a3p0Source)
        {
            site = a3p0Source;
        }
        public bool DevicePresent(CommManager.RegisterSpace registerSpace, byte slaveAddress = 0xFF)
        {
            // Sends nothing and reads nothing, so the returned flag is the only result of
            // addressing slaveAddress.
            return site.DutWriteAndRead(slaveAddress, new byte[0], out byte[] _, 0, 0);
        }
        public bool WriteRegister(CommManager.RegisterSpace registerSpace, int regAddress, byte data, AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            // Example: regAddress 0x1234 with data 0x5A sends 12 34 5A in two-byte mode, but only
            // 34 5A in one-byte mode.
            if (addressLength == AddressWidth.TwoBytes)
            {
                byte[] writeBuffer = new byte[3];
                writeBuffer[0] = (byte)((regAddress & 0xFF00) >> 8);
                writeBuffer[1] = (byte)(regAddress & 0x00FF);
                writeBuffer[2] = data;
                return site.DutWriteAndRead(slaveAddress, writeBuffer, out byte[] _, 3, 0);
            }
            else
            {
                byte[] writeBuffer = new byte[2];
                // Bits above the low byte are discarded, so 0x1234 and 0x0034 address the same
                // register here.
                writeBuffer[0] = (byte)(regAddress & 0x00FF);
                writeBuffer[1] = data;
                return site.DutWriteAndRead(slaveAddress, writeBuffer, out byte[] _, 2, 0);
            }
        }
        public bool WriteRegisterSequence(CommManager.RegisterSpace registerSpace, int regAddress, List<byte> data, AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            if (addressLength == AddressWidth.TwoBytes)
            {
                // The length is held in a byte, so data must stay at or below 253 bytes; beyond
                // that the length wraps, the buffer is too small and CopyTo throws.
                byte writeLength = (byte)(2 + data.Count);
                byte[] writeBuffer = new byte[writeLength];
                writeBuffer[0] = (byte)((regAddress & 0xFF00) >> 8);
                writeBuffer[1] = (byte)(regAddress & 0x00FF);
                data.ToArray().CopyTo(writeBuffer, 2);
                return site.DutWriteAndRead(slaveAddress, writeBuffer, out byte[] _, writeLength, 0);
            }
            else
            {
                // With one address byte the limit is 254 data bytes for the same reason.
                byte writeLength = (byte)(1 + data.Count);
                byte[] writeBuffer = new byte[writeLength];
                writeBuffer[0] = (byte)(regAddress & 0x00FF);
                data.ToArray().CopyTo(writeBuffer, 1);
                return site.DutWriteAndRead(slaveAddress, writeBuffer, out byte[] _, writeLength, 0);
            }
        }

        public bool ReadRegister(CommManager.RegisterSpace registerSpace, int regAddress, out byte data, AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            if (addressLength == AddressWidth.TwoBytes)
            {
                byte[] writeBuffer = new byte[2];
                writeBuffer[0] = (byte)((regAddress & 0xFF00) >> 8);
                writeBuffer[1] = (byte)(regAddress & 0x00FF);
                // Writes the address and then reads one byte back; data is filled even when the
                // call reports failure, so callers should check the return value first.
                bool success = site.DutWriteAndRead(slaveAddress, writeBuffer, out byte[] result, 2, 1);
                data = result[0];
                return success;
            }
            else
            {
                byte[] writeBuffer = new byte[1];
                writeBuffer[0] = (byte)(regAddress & 0x00FF);
                bool success = site.DutWriteAndRead(slaveAddress, writeBuffer, out byte[] result, 1, 1);
                data = result[0];
                return success;
            }
        }
        public bool ReadRegisterSequence(CommManager.RegisterSpace registerSpace, int regAddress, byte count, out List<byte> data, AddressWidth addressLength, byte slaveAddress = 0xFF)
        {
            if (addressLength == AddressWidth.TwoBytes)
            {
                byte[] writeBuffer = new byte[2];
                writeBuffer[0] = (byte)((regAddress & 0xFF00) >> 8);
                writeBuffer[1] = (byte)(regAddress & 0x00FF);
                // Reads count bytes starting at the address, relying on the device to advance its
                // own register pointer between bytes.
                bool success = site.DutWriteAndRead(slaveAddress, writeBuffer, out byte[] result, 2, count);
                data = result.ToList();
                return success;
            }
            else
            {
                byte[] writeBuffer = new byte[1];
                writeBuffer[0] = (byte)(regAddress & 0x00FF);
                bool success = site.DutWriteAndRead(slaveAddress, writeBuffer, out byte[] result, 1, count);
                data = result.ToList();
                return success;
            }
        }
    }
}
