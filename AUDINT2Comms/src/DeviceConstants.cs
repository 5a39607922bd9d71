/*
 * Declares two enumerations, device types and USB audio modes, each starting from an explicit zero
 * value.
 */
namespace AUDINT2Comms
{
    public enum DeviceTypes
    {
        UNSUPPORTED = 0,
        AUDINT002,
        AUDINT003,
        I2CBRIDGE,
        CMOD,
        THIRDPARTY
    }
    public enum USBMode
    {
        NOAUDIO = 0,
        UAC1,
        UAC2
    }
}
