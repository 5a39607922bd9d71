/*
 * Adapts the A3p0Comms hardware driver to the CommManager.ICommDriver contract, exposing each
 * connected site as an interface identified by its serial number. The constructor subscribes to
 * site connection changes and builds the first interface list. Each later change rebuilds the list
 * and raises BoardsChanged. SelectActiveInterface wraps a chosen site in an I2CRegisterComm and
 * records its firmware version for GetFirmwareBanner. When no site is connected, the active
 * interface falls back to a shared VirtualComm.
 */
using System;
using System.Linq;
using A3p0Comms;

namespace A3p0
{
    public class A3p0Manager : CommManager.ICommDriver
    {
        public event EventHandler BoardsChanged;
        /// <summary>
        /// Returns whichever list object is current; updates replace it rather than clear it, so a
        /// reference taken earlier keeps its old contents.
        /// </summary>
        public System.Collections.Generic.IEnumerable<CommManager.CommInterfaceInfo> ConnectedInterfaces { get => _connectedInterfaces; }
        public CommManager.IRegisterComms ActiveInterface { get; private set; }
        /// <summary>
        /// Fixed to I2C, matching the protocol check in SelectActiveInterface.
        /// </summary>
        public CommManager.Protocol ActiveProtocol { get => CommManager.Protocol.I2C; }

        public short ActiveFirmware { get; private set; }

        public readonly A3p0Comms.A3p0COM A3p0;

        private readonly CommManager.VirtualComm virtualComm;

        System.Collections.Generic.List<CommManager.CommInterfaceInfo> _connectedInterfaces = new System.Collections.Generic.List<CommManager.CommInterfaceInfo>();

        public A3p0Manager()
        {

            A3p0 = new A3p0Comms.A3p0COM();
            A3p0.SiteConnectionChanged += A3p0_ConnectionChanged;
            virtualComm = new CommManager.VirtualComm();
            UpdateConnectedInterfaces();

        }

        private void A3p0_ConnectionChanged(object sender, BoardConnectionChangedArgs e)
        {
            UpdateConnectedInterfaces();
            BoardsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateConnectedInterfaces()
        {
            _connectedInterfaces = new System.Collections.Generic.List<CommManager.CommInterfaceInfo>();
            foreach (Site site in A3p0.ConnectedSites)
            {
                _connectedInterfaces.Add(new CommManager.CommInterfaceInfo(CommManager.CommInterfaceType.A3p0, site.SerialNumber));
            }
            // The fallback happens only when the list is empty; otherwise ActiveInterface keeps
            // its previous value, so a selected site stays active across unrelated connection
            // changes.
            if (ConnectedInterfaces.Count() == 0)
            {
                ActiveInterface = virtualComm;
            }
        }
        public bool SelectActiveInterface(string serialNumber, CommManager.Protocol protocol)
        {
            // A non-I2C request throws before any lookup; an unknown serial number returns false
            // and leaves the active interface and firmware unchanged.
            if (protocol != CommManager.Protocol.I2C)
            {
                throw new ArgumentException("Automation 3.0 Hardware only supports the I2C protocol.");
            }
            if (A3p0.ConnectedSites.Select(x => x.SerialNumber).Contains(serialNumber))
            {
                ActiveSite A3p0Site = A3p0.GetActiveSite(serialNumber);
                ActiveInterface = new I2CRegisterComm(A3p0Site);
                ActiveFirmware = A3p0Site.FWVersion;
                return true;
            }
            else
            {
                return false;
            }
        }

        public string GetFirmwareBanner()
        {
            // High byte becomes the major part and low byte the minor, both in hex; for example
            // 0x0213 gives "FW Ver 2.13".
            return $"Automation 3.0 HW, (FW Ver {ActiveFirmware >> 8:X}.{(byte)ActiveFirmware:X})";
        }

    }
}
