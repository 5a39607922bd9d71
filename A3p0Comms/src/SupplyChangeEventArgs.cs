/*
 * Decodes supply voltages from buffer bytes 5–10, each divided by 50 (so 165 gives 3.3), and the
 * GPIO input bits from byte 13.
 */
using System;

namespace A3p0Comms
{
    public class SupplyChangeEventArgs : EventArgs
    {
        public double AVDD;
        public double DVDD;
        public double DVDDIO;
        public double HPVDD;
        public double I2CVDD;
        public double IOVDD;
        public byte GpioInputs { get; set;  }

        public SupplyChangeEventArgs(byte[] usbRxBuf)
        {
            AVDD = usbRxBuf[5] / 50.0;
            DVDD = usbRxBuf[6] / 50.0;
            DVDDIO = usbRxBuf[7] / 50.0;
            HPVDD = usbRxBuf[8] / 50.0;
            I2CVDD = usbRxBuf[9] / 50.0;
            IOVDD = usbRxBuf[10] / 50.0;
            GpioInputs = usbRxBuf[13];
        }
    }
}
