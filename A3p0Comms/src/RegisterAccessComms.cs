/*
 * Declares the register-level bus contract that boards use, plus the bus modes and the two targets
 * a bus can address. Every operation reports success as a bool, and the 8-bit and 16-bit variants
 * differ only in the width of the register address.
 */
using System.Collections.Generic;


namespace A3p0Comms
{
    public enum RegisterCommsMode
    {
        I2C,
        Soundwire,
    }

    public enum RegisterCommType
    {
        DUT,
        BackpackBoard
    }

    /// <summary>
    /// Sends one report and returns the reply through rxBuffer; RegisterComms treats any result
    /// other than Success as a failure.
    /// </summary>
    public delegate SendAndReceiveResponse SendAndReceiveMethod(byte[] txBuffer, out byte[] rxBuffer);

    public interface IRegisterComms
    {
        bool WriteAndRead(byte slaveAddress, byte[] writeBuf, byte[] readBuf, byte writeCount, byte readCount);

        bool DeviceSearch(out List<byte> foundList);

        bool WriteRegister_8bit(byte slaveAddress, byte regAddress, byte data);
        bool WriteRegisterSequence_8bit(byte slaveAddress, byte regAddress, byte count, byte[] data);

        bool ReadRegister_8bit(byte slaveAddress, byte regAddress, out byte data);
        bool ReadRegisterSequence_8bit(byte slaveAddress, byte regAddress, byte count, byte[] data);

        bool WriteRegister_16bit(byte slaveAddress, ushort regAddress, byte data);
        bool WriteRegisterSequence_16bit(byte slaveAddress, ushort regAddress, byte count, byte[] data);

        bool ReadRegister_16bit(byte slaveAddress, ushort regAddress, out byte data);
        bool ReadRegisterSequence_16bit(byte slaveAddress, ushort regAddress, byte count, byte[] data);

        bool SetBaudRate(uint desiredBaud, out uint actualBaud);
    }



}
