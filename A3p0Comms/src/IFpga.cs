using System;
using System.IO;
using System.Linq;

namespace A3p0Comms
{
    /// <summary>
    /// Info on an FPGA file header
    /// </summary>
    public struct FpgaFileHeader
    {
        /// <summary>
        /// The name is stored on the board in ASCII and truncated to 31 characters when written.
        /// </summary>
        public string fileName;

        /// <summary>
        /// The length of the bitstream in bytes; a read-back stops at exactly this length.
        /// </summary>
        public uint fileSize;

        /// <summary>
        /// The CRC-32C of the whole file, computed before it is written.
        /// </summary>
        public uint crc32;

        /// <summary>
        /// The file's last-write time, stored as Ticks and read back with DateTime.FromBinary.
        /// </summary>
        public DateTime fileTime;

        /// <summary>
        /// Read from two little-endian header bytes; the writer always stores version 0x0100.
        /// </summary>
        public ushort fileVersion;
    }

    /// <summary>
    /// Information about an A3p0 FPGA register
    /// </summary>
    public struct FpgaRegisterInfo
    {
        /// <summary>
        /// Holds where the register definition came from.
        /// </summary>
        public string source;

        /// <summary>
        /// The 16-bit register address, sent to the board low byte first.
        /// </summary>
        public ushort address;
    }

    /// <summary>
    /// An interface for accessing the A3P0 FPGA
    /// </summary>
    public interface IFpga
    {
        #region Bitstreams

        /// <summary>
        /// Writes a bitstream to one of the memblaster FPGA image locations
        /// </summary>
        /// <param name="fs">The file stream to write</param>
        /// <param name="imageNum">The image number to write</param>
        /// <returns>True if successful</returns>
        [USBInformation(address = 0x00, command = 0x60)]
        bool WriteFPGABitstream(FileStream fs, int imageNum);

        /// <summary>
        /// Gets header information for one of the FPGA bitstreams
        /// </summary>
        /// <param name="imageNum">The image to query</param>
        /// <param name="header">The header information for the bitstream</param>
        /// <returns>True if successful</returns>
        [USBInformation(address = 0x00, command = 0x64)]
        bool ReadFPGAFileHeader(int imageNum, out FpgaFileHeader header);

        /// <summary>
        /// Reads an FPGA bitsteam back from the FPGA flash
        /// </summary>
        /// <param name="fs">An open file stream to write the bitstream to</param>
        /// <param name="header">The bitstream header information</param>
        /// <returns>True if successful</returns>
        [USBInformation(address = 0x00, command = 0x65)]
        bool ReadFPGAFile(FileStream fs, FpgaFileHeader header);

        /// <summary>
        /// Configures the FPGA using the specified image number
        /// </summary>
        /// <param name="imageNum">The image number to use to configure the FPGA</param>
        /// <returns>True if successful</returns>
        [USBInformation(address = 0x00, command = 0x67)]
        bool FPGAProgram(int imageNum);
        #endregion

        #region Low Level Access

        /// <summary>
        /// Erases one of the memblaster FPGA image locations
        /// </summary>
        /// <param name="imgNum">The image number to erase</param>
        /// <returns>True if successful</returns>
        [USBInformation(address = 0x00, command = 0x62)]
        bool EraseFPGAImage(int imgNum);

        /// <summary>
        /// Writes a single byte to the FPGA register at the specified address
        /// </summary>
        /// <param name="regAddress">The address of the register</param>
        /// <param name="data">The byte to write to the register</param>
        /// <returns>True if successful</returns>
        [USBInformation(address = 0x00, command = 0x69)]
        bool FPGAWriteRegister(ushort regAddress, byte data);

        /// <summary>
        /// Writes a sequential block of bytes to the FPGA starting at the specified address
        /// </summary>
        /// <param name="regAddress">The starting address of the register block</param>
        /// <param name="data">The array of bytes to write to the FPGA</param>
        /// <param name="length">The number of byte to write to the FPGA</param>
        /// <returns>True if successful</returns>
        [USBInformation(address = 0x00, command = 0x6B)]
        bool FPGAWriteRegisters(ushort regAddress, byte[] data, byte length);

        /// <summary>
        /// Reads a single byte from the FPGA register at the specified address
        /// </summary>
        /// <param name="regAddress">The register address</param>
        /// <param name="data">A byte containing the data read from the FPGA</param>
        /// <returns>True if successful</returns>
        [USBInformation(address = 0x00, command = 0x68)]
        bool FPGAReadRegister(ushort regAddress, out byte data);

        /// <summary>
        /// Reads a block of sequential bytes from the FPGA registers starting at the specified address
        /// </summary>
        /// <param name="regAddress">The starting register address</param>
        /// <param name="data">An array of bytes containing the data read from the FPGA</param>
        /// <param name="length">The number of bytes to read</param>
        /// <returns>True if successful</returns>
        [USBInformation(address = 0x00, command = 0x6A)]
        bool FPGAReadRegisters(ushort regAddress, out byte[] data, byte length);
        #endregion
    }
}
