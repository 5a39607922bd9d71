/*
 * Holds what FirmwareUpdate knows about one connected device: its USB IDs, device path and open
 * read and write handles, plus the version, ID, flash layout, name and serial that GetInfo decodes
 * from the device's reply.
 */
using System;
using System.Management;        // Used by WMI class searches.
using Microsoft.Win32.SafeHandles;

namespace AUDINT4Comms
{
    internal class BTLInfo
    {
        #region Properties

        public VidPid DeviceIDs { get; set; }

        public string DevicePath { get; set; }

        public SafeFileHandle ReadHandle { get; set; }

        public SafeFileHandle WriteHandle { get; set; }

        public byte Version { get; set; }

        public ushort DevID { get; set; }

        /// <summary>
        /// Flash start address. FirmwareUpdate requires it to equal the loaded hex image's lowest
        /// address before erasing, writing or verifying.
        /// </summary>
        public uint StartAddress { get; set; }

        public uint MemorySize { get; set; }

        public uint PageSize { get; set; }

        public uint SectorSize { get; set; }

        public uint BlockSize { get; set; }

        public string DeviceName { get; set; }

        public string SerialString { get; set; }

        #endregion
    }

}
