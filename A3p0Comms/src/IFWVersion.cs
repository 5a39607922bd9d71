/*
 * Declares the single firmware-version query, tagged with USB command 0x03.
 */
namespace A3p0Comms
{
    public interface IFWVersion
    {
        #region Firmware
        [USBInformation(address = 0x00, command = 0x03)]
        bool GetFirmwareVersion(out short fwver);
        #endregion
    }
}
