/*
 * Gives each device kind a one-byte code, with zero meaning unsupported.
 */
namespace A3p0Comms
{
   public enum DeviceTypes
    {
        UNSUPPORTED = 0x00,
        AUDINT002 = 0x01,
        AUDINT003 = 0x02,
        I2CBRIDGE = 0x03,
        CMOD = 0x04,
        THIRDPARTY = 0x05,
        A3P0CC = 0x06,
        A3P0SS = 0x07
    };

}
