/*
 * Declares the register access contract shared by drivers: presence check, single and block
 * writes, and single and block reads. Each returns a success flag, with read results in out
 * parameters. RegisterSpace chooses one of three targets, though an implementation may ignore it.
 */
using System.Collections.Generic;
using RegisterMapTypes;
namespace CommManager
{
    public enum Protocol
    {
        I2C,
        SoundWire,
    }

    public enum RegisterSpace
    {
        DUT,
        SWMaster,
        AUDINT,
    }
    public interface IRegisterComms
    {
        bool DevicePresent(RegisterSpace registerSpace, byte slaveAddress = 0xFF);
        bool WriteRegister(RegisterSpace registerSpace, int regAddress, byte data, AddressWidth addressLength, byte slaveAddress = 0xFF);
        bool WriteRegisterSequence(RegisterSpace registerSpace, int regAddress, List<byte> data, AddressWidth addressLength, byte slaveAddress = 0xFF);

        bool ReadRegister(RegisterSpace registerSpace, int regAddress, out byte data, AddressWidth addressLength, byte slaveAddress = 0xFF);
        /// <summary>
        /// count is a byte, so one call reads at most 255 registers.
        /// </summary>
        bool ReadRegisterSequence(RegisterSpace registerSpace, int regAddress, byte count, out List<byte> data, AddressWidth addressLength, byte slaveAddress = 0xFF);
    }
}
