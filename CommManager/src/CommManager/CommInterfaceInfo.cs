/*
 * Describes one connected board by interface type and serial string; HasFPGA is true only for
 * AUDINT2 and AUDINT4.
 */
using System;

namespace CommManager
{
    public class CommInterfaceInfo
    {
        public readonly CommInterfaceType Type;
        public readonly string SerialNumber;

        public bool HasFPGA
        {
            get
            {
                if (Type == CommInterfaceType.AUDINT2 || Type == CommInterfaceType.AUDINT4) return true;
                else return false;
            }
        }

        public CommInterfaceInfo(CommInterfaceType type, string serialNumber)
        {
            this.Type = type;
            this.SerialNumber = serialNumber;
        }
    }
}
