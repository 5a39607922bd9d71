namespace A3p0Comms
{
    /// <summary>
    /// Asks the board to reset itself.
    /// </summary>
    public interface IReset
    {
        /// <summary>
        /// Resets the A3P0
        /// </summary>
        /// <returns>True if the A3P0 accepted the reset command</returns>
        [USBInformation(address = 0x00, command = 0x05)]
        bool ResetBoard();
    }
}
