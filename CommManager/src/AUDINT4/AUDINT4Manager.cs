/*
 * Tracks connected AUDINT4 boards by serial string, builds the register-comm object for the
 * selected protocol, and keeps the firmware and FPGA IDs of the selected board. One AI4COM object
 * is created here and shared by every register-comm it builds. Its board-list changes rebuild the
 * serial-to-index map and are re-raised as BoardsChanged, and its MCLK changes are re-raised as
 * MCLKChanged with this manager as sender. Before a board is selected, ActiveInterface is null, or
 * it is the virtual comm whenever no boards are listed.
 */
using AUDINT4Comms;
using CommManager;
using RegisterMapTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AUDINT4
{
    public class AUDINT4Manager : ICommDriver, IHasFPGA
    {
        private readonly VirtualComm virtualComm;
        public readonly AI4COM AI4;
        private Dictionary<string, int> serial_to_index;
        private short fw;
        private ushort fpgaImage;

        public event EventHandler BoardsChanged;

        private List<CommInterfaceInfo> _connectedInterfaces = new List<CommInterfaceInfo>();

        public AUDINT4Manager()
        {
            //Preload Virtual Comms
            virtualComm = new VirtualComm();

            AI4 = new AI4COM();
            AI4.ConnectedBoardsChanged += AI4_ConnectedBoardsChanged;

            // Check for presence and get BoardList
            AI4.Connect();
            UpdateConnectedInterfaces();

            // Set FW And FPGA to Zero (Unknown)
            fw = 0;
            AI4.GetFirmwareVersion(ref fw);
            fpgaImage = 0;
            AI4.FPGAGetIDs(ref fpgaImage);

            //Get notification if MCLK freq is changed
            AI4.MCLKChanged += AI4_MCLKChanged;
        }

        private void EnableSWManager()
        {
            if(ActiveProtocol == Protocol.SoundWire)
            {
                // Read-modify-write on AUDINT register 0x05: bit 0 is set and the other bits are
                // kept as read.
                ActiveInterface.ReadRegister(RegisterSpace.AUDINT, 0x05, out byte ctrlReg, AddressWidth.OneByte);
                ActiveInterface.WriteRegister(RegisterSpace.AUDINT, 0x05, (byte)(ctrlReg | 0x01), AddressWidth.OneByte);
            }
        }

        public delegate void MCLKChangedEventHandler(object sender, double frequency);

        public event MCLKChangedEventHandler MCLKChanged;

        private void AI4_MCLKChanged(object sender, double frequency)
        {
            MCLKChanged?.Invoke(this, frequency);
        }

        private void AI4_ConnectedBoardsChanged(object sender, EventArgs e)
        {
            UpdateConnectedInterfaces();
            BoardsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateConnectedInterfaces()
        {
            // Rebuilt from scratch on each change, so stale serials disappear; Dictionary.Add
            // throws if two boards report the same serial string.
            serial_to_index = new Dictionary<string, int>();
            _connectedInterfaces = new List<CommInterfaceInfo>();
            for (int i = 0; i < AI4.BoardList.Count; i++)
            {
                serial_to_index.Add(AI4.BoardList[i].SerialString, i);
                _connectedInterfaces.Add(new CommInterfaceInfo(CommInterfaceType.AUDINT4, AI4.BoardList[i].SerialString));
            }
            if (ConnectedInterfaces.Count() == 0)
            {
                // If boards are present at startup, this branch is skipped and ActiveInterface
                // stays null until a board is selected.
                ActiveInterface = virtualComm; //If no boards connected, force virtual comms.
                fw = 0;
                fpgaImage = 0;
            }
        }
        public IEnumerable<CommInterfaceInfo> ConnectedInterfaces { get { return _connectedInterfaces; } }
        public IRegisterComms ActiveInterface { get; private set; }
        public Protocol ActiveProtocol { get; private set; }

        public short ActiveFirmware { get { return fw; } }

        /// <summary>
        /// IDs above 0x7FFF come out negative; for example, 0x8001 reads as -32767.
        /// </summary>
        public short ActiveFPGAImage { get { return (short)fpgaImage; } }

        public bool SelectActiveInterface(string serialNumber, Protocol protocol)
        {
            // The null and virtual checks make the first selection build a real interface even
            // when the protocol equals the default value of ActiveProtocol.
            if (protocol != ActiveProtocol || ActiveInterface == null || ActiveInterface == virtualComm)
            {
                switch (protocol)
                {
                    case Protocol.I2C:
                        ActiveInterface = new I2CRegisterComm(AI4);
                        break;
                    case Protocol.SoundWire:
                        ActiveInterface = new SWRegisterComm(AI4);
                        break;
                }
                ActiveProtocol = protocol;
            }
            // The indexer throws if the serial string is not in the current board list.
            var connected = AI4.ConnectToDevice(serial_to_index[serialNumber]);
            // On failure, fw and fpgaImage keep the previous board's values.
            if (connected)
            {
                AI4.GetFirmwareVersion(ref fw);
                AI4.FPGAGetIDs(ref fpgaImage);
            }
            // Runs even when the connection failed.
            EnableSWManager();
            return connected;
        }
        public string GetFirmwareBanner()
        {
            // High byte in hex, then the low byte as two hex digits; for example, fw 0x0A1F gives
            // "A.1F".
            return string.Format("Audio Interface 4, (FW Ver {0:X}.{1:X2})", fw >> 8, (byte)(fw));
        }
    }
}
