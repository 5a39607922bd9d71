/*
 * Decodes a received USB buffer into board state. ConnectedBoard comes from byte 3, a
 * little-endian ADC sum from bytes 5–8, six supply voltages from bytes 9–14 and the GPIO inputs
 * from byte 21.
 */
using System;

namespace A3p0Comms
{
    public class SiteChangeEventArgs : EventArgs
    {
        public byte ConnectedBoard { get; set; }

        private UInt32 _adcSum;
        public UInt32 AdcSum { get { return _adcSum; } set { _adcSum = value; } }
        
        public double AVDD;
        public double DVDD;
        public double DVDDIO;
        public double HPVDD;
        public double I2CVDD;
        public double IOVDD;
        public byte GpioInputs { get; set; }

        public SiteChangeEventArgs(byte[] usbRxBuf)
        {
            ConnectedBoard  = usbRxBuf[3];
            _adcSum         = (UInt32)(usbRxBuf[5] | usbRxBuf[6] << 8 | usbRxBuf[7] << 16 | usbRxBuf[8] << 24);
            // Each voltage byte is divided by 50, so 165 reads as 3.3.
            AVDD            = usbRxBuf[9] / 50.0;
            DVDD            = usbRxBuf[10] / 50.0;
            DVDDIO          = usbRxBuf[11] / 50.0;
            HPVDD           = usbRxBuf[12] / 50.0;
            I2CVDD          = usbRxBuf[13] / 50.0;
            IOVDD           = usbRxBuf[14] / 50.0;
            GpioInputs      = usbRxBuf[21];
        }

        public double GetIDPinResistance()
        {
            double res;

            // The sum is divided by 32 first. For example, a value of 32750 gives 52000 × 32750 /
            // (65500 − 32750) = 52000, and values above 65000 are reported as infinite.
            if ((_adcSum >> 5) > 65000)
                return double.PositiveInfinity;

            res = 52000.0 * (_adcSum >> 5);
            res /= (65500.0 - (_adcSum >> 5));

            return res;
        }
    }
}
