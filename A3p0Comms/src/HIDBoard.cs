using System;

namespace A3p0Comms
{
    /// <summary>
    /// status selects the Success or Failure prefix in the log, and value is appended after it.
    /// </summary>
    public delegate void LogEntryFinishMethod(bool status, string value = "");

    public enum SendAndReceiveResponse
    {
        Success,
        /// <summary>
        /// Also returned when the reply's command byte does not match the request, or when an
        /// exception is thrown.
        /// </summary>
        FailureReported,        //Pass corrupt reply back
        DriverOverload,
        WriteFailed,
        NoResponse
    }

    /// <summary>
    /// Equal to SendAndReceiveResponse.Success, as the bootloader compares its results with it.
    /// </summary>
    public static class ErrorCodes
    {
        public const SendAndReceiveResponse Success = SendAndReceiveResponse.Success;
    }

    /// <summary>
    /// Positions in a 65-byte report: 0 is the report ID, 1 the command.
    /// </summary>
    public static class UsbHidPorts
    {
        public enum A3P0UsbCmd
        {
            Command = 1
        }
    }

    /// <summary>
    /// One board found by HIDComm: its handles, opened through AUDINT4Comms' CommClass, and the reports
    /// its read thread receives.
    /// </summary>
    public class HIDBoard
    {
        private readonly CommClass comms;
        private readonly DeviceInfo device;

        public VidPid DeviceID => device.DeviceIDs;
        public string DevicePath => device.DevicePath;

        /// <summary>
        /// Raised on the read thread with each report from this board.
        /// </summary>
        public event EventHandler<UsbRxEventArgs>? UsbHidDataReady;

        public HIDBoard(CommClass comms, DeviceSearchResult result)
        {
            this.comms = comms;
            var info = new DeviceInfo { DevicePath = result.DevicePath, DeviceIDs = result.DeviceIDs };
            comms.GetFileHandles(ref info);
            device = info;
            // CommClass raises every board's reports; this board takes those read on its handle.
            comms.UsbRxEvent += (sender, e) =>
            {
                if (e.handle == device.ReadHandle)
                    UsbHidDataReady?.Invoke(this, new UsbRxEventArgs(e.data));
            };
            comms.StartReadThread(device.ReadHandle);
        }

        /// <summary>
        /// Writes one 65-byte report; false when the write fails.
        /// </summary>
        public bool UsbHidWrite(byte[] data)
        {
            return comms.USBHIDWrite(device.WriteHandle, data);
        }
    }
}
