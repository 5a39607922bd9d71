using System;

namespace A3p0Comms
{
    /// <summary>
    /// Names the USB report command (byte 1 of the report) that a board method sends; address is
    /// the site it goes to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class USBInformation : Attribute
    {
        public byte address;
        public byte command;

        /// <summary>
        /// Report command bytes. Replies echo the command; 0x80-0x8F are reports the board pushes.
        /// </summary>
        public enum USBCommand : byte
        {
            SITE_INFO = 0x01,
            RESET_BOARD = 0x05,
            I2C_LVSC_DEVICE_SEARCH = 0x20,
            I2C_LVSC_REQUEST_COMMAND = 0x21,
            I2C_DUT_REQUEST_COMMAND = 0x22,
            I2C_DUT_DEVICE_SEARCH = 0x23,
            I2C_DUT_REQUEST_COMMAND_LONG = 0x24,
            I2C_LOC_DEVICE_SEARCH = 0x25,
            I2C_LOC_REQUEST_COMMAND = 0x26,
            I2C_BACKPACK_DEVICE_SEARCH = 0x27,
            I2C_BACKPACK_REQUEST_COMMAND = 0x28,
            I2C_LOC_REQUEST_COMMAND_LONG = 0x29,
            I2C_HDMI_DEVICE_SEARCH = 0x2C,
            I2C_HDMI_REQUEST_COMMAND = 0x2D,
            SUPPLY_COMMAND = 0x38,
            GET_SUPPLY_MEASUREMENT = 0x38,
            CUSTOM_DATA = 0x40,
            MEMBLASTER_FLASH_FILE_CMD = 0x60,
            MEMBLASTER_FLASH_PAGE_CMD = 0x61,
            MEMBLASTER_ERASE_FLASH_CMD = 0x62,
            MEMBLASTER_GET_FLASH_INFO_CMD = 0x64,
            MEMBLASTER_READ_FLASH_PAGE_CMD = 0x65,
            MEMBLASTER_PROGRAM_FPGA_CMD = 0x67,
            MEMBLASTER_FPGA_READ_REG = 0x68,
            MEMBLASTER_FPGA_REG = 0x69,
            MEMBLASTER_FPGA_MULTI_READ_REG = 0x6A,
            MEMBLASTER_FPGA_MULTI_REG = 0x6B,
            CSC_GATE_CLOCK_CHANGE = 0x81,
            SUPPLY_CHANGE = 0x83,
            MEMBLASTER_INTERRUPT = 0x84,
            DEBUG_DATA = 0x85
        }

        /// <summary>
        /// Byte 4 of a SUPPLY_COMMAND report: which settings the board applies or returns.
        /// GET_SUPPLY_MEASUREMENT, the same command byte (IDevice), sends no bit.
        /// </summary>
        [Flags]
        public enum ConfigMask : byte
        {
            SUPPLY_ENABLE = 0x01,
            SUPPLY_DAC_CODE = 0x02,
            GET_SUPPLY_SETTINGS = 0x80
        }
    }
}
