/*
 * Tracks USB HID boards of two product IDs as sites, indexed first by board serial number and then
 * by site ID, and raises its own event when that set changes. The constructor opens HIDComm for
 * both product IDs, wraps each attached board as an ActiveSite (PID 0x4C) or a BootloaderSite (PID
 * 0x4E), and stores it through AddSite. It then subscribes to HIDComm's change event, so boards
 * that arrive later take the same path. Lookups fill in an empty serial number or a site number of
 * -1 only when exactly one candidate exists. The public properties are lazy views over the one
 * shared dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace A3p0Comms
{
    /// <summary>
    /// A class to manage communication with boards connected over USB HID (VID = 0xB6A, PID = 0x4C active, PID = 0x4E bootloader)
    /// </summary>
    public class A3p0COM
    {
        private readonly HIDComm usbHandle;
        /// <summary>
        /// The outer key is the board serial number and the inner key is the site ID cast to int.
        /// Removing a serial number drops every site on that board at once.
        /// </summary>
        private readonly Dictionary<string, Dictionary<int, Site>> _ConnectedSites = new Dictionary<string, Dictionary<int, Site>>();

        /// <summary>
        /// Re-walks the dictionary on each enumeration. Changing _ConnectedSites while a caller is
        /// still enumerating throws InvalidOperationException.
        /// </summary>
        public IEnumerable<Site> ConnectedSites
        {
            get
            {
                foreach (var b in _ConnectedSites.Values)
                {
                    foreach (var s in b.Values)
                    {
                        yield return s;
                    }
                }
            }
        }
        public IEnumerable<ActiveSite> ConnectedActiveSites
        {
            get
            {
                foreach (var b in _ConnectedSites.Values)
                {
                    foreach (var s in b.Values)
                    {
                        if (s is ActiveSite cs)
                            yield return cs;
                    }
                }
            }
        }
        public IEnumerable<BootloaderSite> ConnectedBootloaderSites
        {
            get
            {
                foreach (var b in _ConnectedSites.Values)
                {
                    foreach (var s in b.Values)
                    {
                        if (s is BootloaderSite bs)
                            yield return bs;
                    }
                }
            }
        }
        /// <summary>
        /// True only when at least one site is in active mode. A board that only exposes bootloader
        /// sites reports false.
        /// </summary>
        public bool Connected => ConnectedActiveSites.Count() > 0;

        public event EventHandler<BoardConnectionChangedArgs>? SiteConnectionChanged;

        public A3p0COM()
        {

            // Both entries share vendor ID 0xB6A, so HIDComm reports the board in either mode.
            usbHandle = new HIDComm(new List<VidPid> { new VidPid(0xB6A, 0x4C), new VidPid(0xB6A, 0x4E) });
            List<string> sites = new List<string>();
            foreach (var board in usbHandle.ConnectedBoards.Values)
            {
                Site site;
                switch (board.DeviceID.PID)
                {
                    case 0x4C:
                        site = new ActiveSite(board);
                        break;
                    case 0x4E:
                        site = new BootloaderSite(board);
                        break;
                    default:
                        throw new Exception($"PID {board.DeviceID.PID} is not supported");
                }
                AddSite(site);
                sites.Add(site.SerialNumber);
            }

            if (sites.Count > 0)
                SiteConnectionChanged?.Invoke(this, new BoardConnectionChangedArgs(sites, null!));

            usbHandle.BoardConnectionChanged += HIDComm_ConnectedBoardsChanged;
        }
        /// <summary>
        /// Errors from GetSite come first. The mode exception is thrown only after a site was found
        /// but has the other type.
        /// </summary>
        public BootloaderSite GetBootloaderSite(string serialNumber = "", int siteNumber = -1)
        {
            if (GetSite(serialNumber, siteNumber) is BootloaderSite bs)
                return bs;

            throw new Exception("The specified site is in Active mode");
        }
        public ActiveSite GetActiveSite(string serialNumber = "", int siteNumber = -1)
        {
            if (GetSite(serialNumber, siteNumber) is ActiveSite ss)
                return ss;

            throw new Exception("The specified site is in Bootloader mode");
        }
        /// <summary>
        /// Example: a single board "A" with sites 0 and 1. GetSite("", 1) picks "A" and returns
        /// site 1, but GetSite("", -1) throws because two sites remain. An empty serial number
        /// throws whenever the board count is not exactly one, including when it is zero.
        /// </summary>
        private Site GetSite(string serialNumber = "", int siteNumber = -1)
        {
            if (serialNumber == "")
            {
                if (_ConnectedSites.Count == 1)
                    serialNumber = _ConnectedSites.Keys.First();
                else
                    throw new Exception("There are multiple A3p0 Hardware Boards connected. Please specifiy the board serial number");
            }
            else
            {
                if (!_ConnectedSites.ContainsKey(serialNumber))
                    throw new Exception("Serial number: " + serialNumber + " not found amoung connected boards.");
            }

            if (siteNumber == -1)
            {
                if (_ConnectedSites[serialNumber].Count == 1)
                    siteNumber = _ConnectedSites[serialNumber].First().Key;
                else
                    throw new Exception($"There are multiple sites on this A3p0 Hardware Board. Please specifiy the site number");
            }
            else
            {
                if (!_ConnectedSites[serialNumber].ContainsKey(siteNumber))
                    throw new Exception($"Site id: {siteNumber} not found on board with serial number : {serialNumber}");
            }
            return _ConnectedSites[serialNumber][siteNumber];
        }
        private void AddSite(Site site)
        {
            if (!_ConnectedSites.ContainsKey(site.SerialNumber))
                _ConnectedSites.Add(site.SerialNumber, new Dictionary<int, Site>());

            // A site with the same serial number and ID replaces the stored one, so a board that
            // re-enumerates does not cause a duplicate-key error.
            if (!_ConnectedSites[site.SerialNumber].ContainsKey((int)site.ID))
                _ConnectedSites[site.SerialNumber].Add((int)site.ID, site);
            else
                _ConnectedSites[site.SerialNumber][(int)site.ID] = site;
        }
        private void HIDComm_ConnectedBoardsChanged(object? sender, BoardConnectionChangedArgs e)
        {
            List<string> sites = new List<string>();
            List<string> sitesDisconnected = new List<string>();

            foreach (var dp in e.boardsAdded)
            {
                // Looks the board up by the device path that HIDComm reported as added. HIDComm
                // must already hold an entry for that path.
                HIDBoard board = usbHandle.ConnectedBoards[dp];
                Site site;
                switch (board.DeviceID.PID)
                {
                    case 0x4c:
                        site = new ActiveSite(board);
                        break;
                    case 0x4e:
                        site = new BootloaderSite(board);
                        break;
                    default:
                        throw new Exception($"PID 0x{board.DeviceID.PID:X2} not supported.");
                }

                AddSite(site);
                sites.Add(site.SerialNumber);
            }
            // Removal works in two steps. The device path is mapped to a serial number by scanning
            // the sites, and then the whole board entry is removed.
            foreach (var devicePath in e.boardsRemoved)
            {
                string? serialNumber = null;

                foreach (var site in ConnectedSites)
                {
                    if (site.DevicePath == devicePath)
                    {
                        serialNumber = site.SerialNumber;
                        // Breaking out first ends the lazy enumeration of ConnectedSites before
                        // Remove below changes the dictionary.
                        break;
                    }
                }
                // An unknown path throws at this point. Sites added earlier in this call stay
                // stored, but no event is raised for them.
                if (string.IsNullOrEmpty(serialNumber))
                    throw new Exception("Failed to remove board with serial number, " + serialNumber + " because the board was not found.");
                else
                {
                    sitesDisconnected.Add(serialNumber!);
                    _ConnectedSites.Remove(serialNumber!);
                }
            }

            // Fires even when both lists are empty. It lists serial numbers rather than device
            // paths, with one entry for each added site.
            SiteConnectionChanged?.Invoke(this, new BoardConnectionChangedArgs(sites, sitesDisconnected));
        }

    }
}
