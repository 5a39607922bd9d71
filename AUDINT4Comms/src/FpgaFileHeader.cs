/*
 * Plain holder for an FPGA file's name, size, CRC-32, timestamp and version.
 */
using System;

namespace AUDINT4Comms
{
    public class FpgaFileHeader
    {
        public string fileName;
        public uint fileSize;
        public uint crc32;
        public DateTime fileTime;
        public ushort fileVersion;
    }
}
