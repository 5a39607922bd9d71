/*
 * Passes one received USB buffer to handlers; the array is stored as given.
 */
using System;

namespace A3p0Comms
{
    public class UsbRxEventArgs : EventArgs
    {
        public byte[] data { get; set; }

        public UsbRxEventArgs(byte[] data)
        {
            this.data = data;
        }
    }
}
