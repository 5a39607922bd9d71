using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace A3p0Comms
{
    /// <summary>
    /// Finds the boards with the given VID/PIDs through AUDINT4Comms' CommClass (the HID transport), at
    /// once and then every half second, and keeps them in ConnectedBoards by device path.
    /// </summary>
    public class HIDComm
    {
        private readonly CommClass comms;
        private readonly Timer connectionTimer;

        public Dictionary<string, HIDBoard> ConnectedBoards { get; } = new Dictionary<string, HIDBoard>();

        /// <summary>
        /// Raised on the timer thread after ConnectedBoards has changed, with the device paths
        /// added and removed.
        /// </summary>
        public event EventHandler<BoardConnectionChangedArgs>? BoardConnectionChanged;

        public HIDComm(List<VidPid> ids)
        {
            comms = new CommClass(ids);
            CheckConnection();
            connectionTimer = new Timer(ConnectionTimer_Tick, null, 500, 500);
        }

        private void ConnectionTimer_Tick(object? state)
        {
            // Stopped while a check runs, so checks never overlap.
            connectionTimer.Change(-1, -1);
            CheckConnection();
            connectionTimer.Change(500, 500);
        }

        private void CheckConnection()
        {
            List<DeviceSearchResult> found = comms.SearchForDevices();

            List<string> removed = ConnectedBoards.Keys.Where(path => !found.Any(r => r.DevicePath == path)).ToList();
            List<string> added = new List<string>();
            foreach (string path in removed)
                ConnectedBoards.Remove(path);
            foreach (DeviceSearchResult result in found)
            {
                if (ConnectedBoards.ContainsKey(result.DevicePath))
                    continue;
                ConnectedBoards.Add(result.DevicePath, new HIDBoard(comms, result));
                added.Add(result.DevicePath);
            }

            if (added.Count > 0 || removed.Count > 0)
                BoardConnectionChanged?.Invoke(this, new BoardConnectionChangedArgs(added, removed));
        }
    }
}
