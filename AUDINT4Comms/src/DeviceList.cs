/*
 * Enumerates the device kinds and USB audio modes used elsewhere in the library.
 */
using System.Management;

namespace AUDINT4Comms
{
    public enum DeviceTypes
    {
        /// <summary>
        /// Zero is the enum default, so an unset DeviceTypes value reads as UNSUPPORTED.
        /// </summary>
        UNSUPPORTED = 0,
        AUDINT002 = 1,
        AUDINT003 = 2,
        AUDINT4 = 3,
        I2CBRIDGE = 4,
        CMOD = 5,
        THIRDPARTY = 6
    }

    public enum USBMode
    {
        NOAUDIO,
        UAC1,
        UAC2
    }
}
