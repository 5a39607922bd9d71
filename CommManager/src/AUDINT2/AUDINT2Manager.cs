using AUDINT2Comms;
using AUDINT4Comms;
using CommManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AUDINT2
{
    /// <summary>
    /// Portable communications interface for the AUDINT2 protocol board.
    /// 
    /// This class implements ICommDriver enabling use of UI Components such as 
    /// the BoardSelectControl
    /// </summary>
    public class AUDINT2Manager : ICommDriver, IHasFPGA
    {
        private readonly VirtualComm virtualComm;   
        public readonly AI2COM AI2;
        private Dictionary<string, int> serial_to_index;
        private short fw;
        private short fpgaImage;


        public event EventHandler BoardsChanged;

        private List<CommInterfaceInfo> _connectedInterfaces = new List<CommInterfaceInfo>();


        /// <summary>
        /// CTOR For AUDINT2 Manager
        /// </summary>
        /// <remarks>
        /// The CTOR checks the DLL's current sense of the number of connected AUDINT2 boards.
        /// The DLL is not guaranteed to get new information about new (or removed) boards
        /// until the next function call of one of the library functions 
        /// </remarks>
        public AUDINT2Manager()
        {
            virtualComm = new VirtualComm();
            // The connection-change callback is handed to AI2COM at construction, so it can fire
            // from the first library call onward, including the calls below.
            AI2 = new AI2COM(AI2_cbConnectionChange);

            // Check for presence and get DeviceList
            AI2.CheckConnection();
            AI2.Connect();
            // Builds the serial-to-index map that SelectActiveInterface depends on; a serial not
            // in the current list makes that lookup throw.
            UpdateConnectedInterfaces();

            // Set FW And FPGa to Zero (Unknown)
            fw = 0;
            // The return value is ignored, so fw stays 0 when no board answers; 0 is read as
            // unknown.
            AI2.GetFirmwareVersion(ref fw);
            fpgaImage = 0;
            AI2.GetFPGAVersion(ref fpgaImage);
            //Preload Virtual Comms
            ActiveInterface = virtualComm;  //Force VirtualComms at Startup
        }

        /// <summary>
        /// Handler for a device connection change.  The AUDINT2 DLL should invoke this change
        /// anytime a known board is connected (or added to USB) or when a board is disconnected
        /// (or removed).  This method forwards the event to listeners registered in
        /// <see cref="BoardsChanged"/> event list.
        /// </summary>
        /// <param name="deviceInfo">The Device that changed. This parameter might not be valid
        ///   due to limits in the AUDINT2 DLL, see the note below.</param>
        /// <param name="connected">True if the device is/was connected.</param>
        /// <remarks>
        ///  In Testing, we found that the AUDINT2 DLL does not always return a valid copy of the
        ///  DeviceInfo struct, so it should be checked before using in this method's logic.
        /// </remarks>
        private void AI2_cbConnectionChange(DeviceInfo deviceInfo, bool connected)
        {
            // Only a newly connected board with no open connection triggers a reconnect and a
            // version refresh; the deviceInfo argument is never read, so nothing rests on its
            // validity.
            if (connected && !AI2.connected)
            {
                AI2.Connect();  //Connect to the device so that GetFW and GetFPGA will be correct.
                AI2.GetFirmwareVersion(ref fw);
                AI2.GetFPGAVersion(ref fpgaImage);
            }

            // The board list is rebuilt on both connect and disconnect, replacing the serial map
            // and the interface list wholesale.
            UpdateConnectedInterfaces();

            // Share the info with our clients
            BoardsChanged?.Invoke(this, EventArgs.Empty);
        }



        private void UpdateConnectedInterfaces()
        {
            // New collections are created instead of cleared, so enumerations of the old
            // ConnectedInterfaces already handed out are not changed under a reader.
            serial_to_index = new Dictionary<string, int>();
            _connectedInterfaces = new List<CommInterfaceInfo>();
            for (int i = 0; i < AI2.deviceList.Count; i++)
            {
                // Dictionary.Add throws if two boards report the same serial string.
                serial_to_index.Add(AI2.deviceList[i].SerialString, i);
                _connectedInterfaces.Add(new CommInterfaceInfo(CommInterfaceType.AUDINT2, AI2.deviceList[i].SerialString));
            }
            // With no boards, ActiveInterface falls back and the firmware is reset to unknown;
            // fpgaImage is left at its last value.
            if (ConnectedInterfaces.Count() == 0)
            {
                ActiveInterface = null;
                ActiveInterface = virtualComm; //If no boards connected, force virtual comms.
                fw = 0;
            }
        }

        /// <summary>
        /// Available boards from USB query
        /// </summary>
        /// <remarks>
        /// <para>
        /// This list is usually created when initializing and then updated 
        /// on when the <see cref="BoardsChanged"/> event occurs.  
        /// </para>
        /// </remarks>        
        public IEnumerable<CommInterfaceInfo> ConnectedInterfaces { get { return _connectedInterfaces; } }

        /// <summary>
        /// Access to services provided by the board; valid upon selecting a board.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This property should not be read unless
        /// <see cref="SelectActiveInterface(string, Protocol)"/> has been called
        /// and has set the current active interface.
        /// </para>
        /// </remarks>
        public IRegisterComms ActiveInterface { get; private set; }
        
        /// <summary>
        /// Defaults to the first Protocol value, so the first selection always builds an interface
        /// because ActiveInterface is the virtual one then.
        /// </summary>
        public Protocol ActiveProtocol { get; private set; }

        public short ActiveFirmware { get { return fw; } }

        public short ActiveFPGAImage { get { return fpgaImage; } }

        public bool SelectActiveInterface(string serialNumber, Protocol protocol)
        {
            // A new register-comm object is built only when the protocol changes or none but the
            // virtual one exists; switching boards on the same protocol reuses it, since it holds
            // only the shared AI2 object.
            if (protocol != ActiveProtocol || ActiveInterface == null || ActiveInterface == virtualComm)
            {
                switch (protocol)
                {
                    case Protocol.I2C:
                        ActiveInterface = new I2CRegisterComm(AI2);
                        break;
                    case Protocol.SoundWire:
                        ActiveInterface = new SWRegisterComm(AI2);
                        break;
                }
                    // Set even for a protocol the switch does not handle, in which case
                    // ActiveInterface keeps its previous value.
                    ActiveProtocol = protocol;
            }
            // Throws KeyNotFoundException for a serial not seen in the last board-list update.
            bool connected = AI2.ConnectToDevice(serial_to_index[serialNumber]);
            // The versions are reread whatever ConnectToDevice returned, so they reflect whatever
            // the library reports after the attempt.
            AI2.GetFirmwareVersion(ref fw);
            AI2.GetFPGAVersion(ref fpgaImage);
            return connected;
        }

        /// <summary>
        /// Identify the firmware version of this really, really awesome control box!
        /// </summary>
        /// <remarks>
        /// <para>
        /// This should be read after a call to select the board.
        /// </para>
        /// </remarks>
        public string GetFirmwareBanner()
        {
            // High byte is the major version, low byte the minor in two hex digits; e.g. fw 0x0103
            // shows "1.03".
            return string.Format("Audio Interface 2, (FW Ver {0:X}.{1:X2})", fw >> 8, (byte)(fw));
        }



    }
}
