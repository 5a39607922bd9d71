using System.Collections.Generic;
using System.Linq;

namespace A3p0Comms
{
    /// <summary>
    /// Generic device that is managed by the EventMgr
    /// </summary>
    public interface IDevice
    {
        #region C2C
        /// <summary>
        /// Sends one packet to the companion chip; the payload goes in the same 65-byte report as
        /// the header, so the implementation rejects payloads longer than 60 bytes.
        /// </summary>
        [USBInformation(address = 0x00, command = 0x40)]
        bool C2CWritePacket(byte target, byte command, byte[] payload);
        #endregion

        #region Supply Voltage Control
        /// <summary>
        /// Sets the supply voltage and enable state
        /// </summary>
        /// <param name="supplyNum">The supply channel to set</param>
        /// <param name="voltage">The voltage in volts</param>
        /// <param name="enable">True to enable the supply</param>
        /// <returns>True if successful</returns>
        [USBInformation(address = 0x00, command = 0x38)]
        bool SetSupplySettings(byte supplyNum, double voltage, bool enable);

        /// <summary>
        /// Sets the supply enable state without changing the voltage
        /// </summary>
        /// <param name="supplyNum">The supply channel to enable</param>
        /// <param name="enable">True to enable</param>
        /// <returns>True if successful</returns>
        [USBInformation(address = 0x00, command = 0x38)]
        bool SetSupplyEnable(byte supplyNum, bool enable);


        /// <summary>
        /// Sets the supply voltage without changing the enable state
        /// </summary>
        /// <param name="supplyNum">The supply channel to set</param>
        /// <param name="voltage">The voltage in volts</param>
        /// <returns>True if successful</returns>
        [USBInformation(address = 0x00, command = 0x38)]
        bool SetSupplyVoltage(byte supplyNum, double voltage);

        /// <summary>
        /// Sets the raw Supply DAC code
        /// </summary>
        /// <param name="supplyNum">The supply channel to set</param>
        /// <param name="code">The 24 bit code to send to the DAC</param>
        /// <returns>True if successful</returns>
        [USBInformation(address = 0x00, command = 0x38)]
        bool SetSupplyDacCode(byte supplyNum, int code);


        /// <summary>
        /// Gets the voltage and enable state
        /// </summary>
        /// <param name="supplyNum">The supply channel to query</param>
        /// <param name="voltage">Receives the supply voltage in volts</param> 
        /// <param name="enable">True if the supply is enabled</param> 
        /// <returns>True if successful</returns>
        [USBInformation(address = 0x00, command = 0x38)]
        bool GetSupplySettings(byte supplyNum, out double voltage, out bool enable);

        /// <summary>
        /// Gets the average voltage and current reading
        /// </summary>
        [USBInformation(address = 0x00, command = 0x38)]
        bool GetSupplyMeasurement(byte supplyNum, out double voltage, out double current, out ushort count);

        /// <summary>
        /// Gets the raw A3P0 voltage and current ADC readings
        /// </summary>
        /// <param name="supplyNum">The supply channel to query</param>
        /// <param name="voltageCode">Receives the voltage ADC reading</param>
        /// <param name="currentCode">Receives the current ADC reading</param>
        /// <param name="count">Receives the number of measurements averaged</param>
        /// <returns>True if successful</returns>
        [USBInformation(address = 0x00, command = 0x38)]
        bool GetSupplyAdcCodes(byte supplyNum, out int voltageCode, out int currentCode, out ushort count);
        #endregion

        #region Local Access I2C - LVSC
        /// <summary>
        /// Checks if at least one LVSC is connected to the A3p0 local I2C bus
        /// </summary>
        /// <param name="numFound">Number of devices detected</param>
        /// <param name="foundList">List of devices found</param>
        /// <returns>True if communication successful</returns>
        [USBInformation(address = 0x00, command = 0x20)]
        bool LvscI2CDeviceSearch(out byte numFound, out byte[] foundList);

         /// <summary>
        /// Performs an I2C write and/or a read transaction with a single LVSC connected to the A3p0 via the local I2C bus 
        /// </summary>
        /// <param name="slaveAddress">LVSC address (7 bit)</param>
        /// <param name="writeBuffer">Data bytes to write to the LVSC</param>
        /// <param name="readBuffer">Data bytes read from the LVSC</param>
        /// <param name="writeCount">Number of data bytes to write to the LVSC</param>
        /// <param name="readCount">Number of data bytes to read from the LVSC</param>
        /// <returns>True if communication successful</returns>
        [USBInformation(address = 0x00, command = 0x21)]
        bool LvscI2CWriteAndRead(byte slaveAddress, byte[] writeBuffer, out byte[] readBuffer, byte writeCount, byte readCount);
        #endregion

        #region DUT I2C Access
        /// <summary>
        /// Performs transactions with the DUT over the DUT I2C port
        /// </summary>
        /// <param name="slaveAddress">The 7 bit I2C target address</param>
        /// <param name="writeBuf">Write data buffer</param>
        /// <param name="readBuf">Read data buffer</param>
        /// <param name="writeCount">Number of bytes to be written to target</param>
        /// <param name="readCount">Number of bytes to read from target</param>
        /// <returns>Communication success/fail</returns>
        [USBInformation(address = 0x00, command = 0x22)]
        bool DutWriteAndRead(byte slaveAddress, byte[] writeBuf, out byte[] readBuf, byte writeCount, byte readCount);

        #endregion

        #region Local Access I2C - A3p0
        /// <summary>
        /// Lists the devices found on the backpack bus. The member name is spelled as it stands and
        /// must match the implementation.
        /// </summary>
        [USBInformation(address = 0x00, command = 0x27)]
        bool BacpkackI2CDeviceSearch(out byte numFound, out byte[] foundList);

        /// <summary>
        /// Write and/or read on the backpack bus; both counts are limited to 60 bytes each.
        /// </summary>
        [USBInformation(address = 0x00, command = 0x28)]
        bool BackpackI2CWriteAndRead(byte slaveAddress, byte[] writeBuf, out byte[] readBuf, byte writeCount, byte readCount);
        #endregion

        #region Local Access I2C - HDMI
        /// <summary>
        /// Lists the devices found on the HDMI receiver bus.
        /// </summary>
        [USBInformation(address = 0x00, command = 0x2C)]
        bool HdmiI2CDeviceSearch(out byte numFound, out byte[] foundList);

        /// <summary>
        /// Write and/or read on the HDMI bus; both counts are limited to 60 bytes each.
        /// </summary>
        [USBInformation(address = 0x00, command = 0x2D)]
        bool HdmiI2CWriteAndRead(byte slaveAddress, byte[] writeBuf, out byte[] readBuf, byte writeCount, byte readCount);
        #endregion
    }
}
