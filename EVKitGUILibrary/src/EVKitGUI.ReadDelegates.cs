/*
 * Declares static state shared by every EVKitGUI instance, two delegate types for checking
 * revision IDs and choosing register map files, an enum of status strip message kinds, and four
 * private read helpers for the device under test.
 */
using System.Net.Sockets;
using System.Windows.Forms;
using System.Collections.Generic;

using CommManager;
using RegisterMapTypes;


namespace EVKitGUILibrary
{
    public partial class EVKitGUI : Form
    {
        static bool hasEnableBitField = false;
        /// <summary>
        /// Holds one register map per register space; it is public and static, so all instances and
        /// outside code share the same maps.
        /// </summary>
        public static Dictionary<RegisterSpace, RegMap> _RegMaps = new Dictionary<RegisterSpace, RegMap>();
        /// <summary>
        /// Keyed by device address; records whether the user turned test mode on for that device.
        /// </summary>
        private static Dictionary<int, bool> DevAddr_to_TestModeUserActivated = new Dictionary<int, bool>();   // Tracks if user activated test mode
        private static Dictionary<int, bool> DevAddr_to_TestMode = new Dictionary<int, bool>();
        public delegate bool RevIDValidationDelegate(byte activeRevID, byte revIDForCompare);
        /// <summary>
        /// Returns a list of strings for the given revision ID and reports the file type through
        /// the out parameter.
        /// </summary>
        public delegate List<string> DUTPDPFileNeededDelegate(byte activeRevID, out RegMapFileType fileType);

        private enum StatusStripMessageType
        {
            Alert,
            Hardware,
            Interface,
            Status
        }

        #region Private Reads Definitions

        /// <summary>
        /// All four helpers pass their arguments unchanged to Comm_ReadByteAndLog in the DUT
        /// register space, so they return the same value for the same address.
        /// </summary>
        private bool Comm_ReadByte(int regAddress, out byte regValue, byte devAddress)
        {
            return Comm_ReadByteAndLog(RegisterSpace.DUT, regAddress, out regValue, devAddress);
        }
        private bool Comm_ReadByte_plus_1(int regAddress, out byte regValue, byte devAddress)
        {
            return Comm_ReadByteAndLog(RegisterSpace.DUT, regAddress, out regValue, devAddress);
        }
        private bool Comm_ReadByte2(int regAddress1, out byte regValue1, byte devAddress1)
        {
            return Comm_ReadByteAndLog(RegisterSpace.DUT, regAddress1, out regValue1, devAddress1);
        }
        private bool Comm_ReadByte2_plus_1(int regAddress1, out byte regValue1, byte devAddress1)
        {
            return Comm_ReadByteAndLog(RegisterSpace.DUT, regAddress1, out regValue1, devAddress1);
        }

        #endregion
    }
}
