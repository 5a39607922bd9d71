/*
 * Event argument types that decode fixed offsets of a received USB report into clocking, board and
 * supply information. Multi-byte values are little-endian. Each supply value is a single byte
 * divided by 50, so a byte of 165 reads as 3.3.
 */
using System;

namespace AUDINT4Comms
{
#region ClockingChange
    public class ClockingChangeEventArgs : EventArgs
    {
        public int PllFrequency { get; set; }
        public byte ReferenceSource { get; set; }

        public ClockingChangeEventArgs() 
        {
        
        }

        public ClockingChangeEventArgs(byte[] usbRxBuf)
        {
            // AUDINT2/AUDINT3 reports: byte 4 is the reference source, bytes 5-8 the PLL
            // frequency in whole hertz, low byte first.
            ReferenceSource = usbRxBuf[4];
            PllFrequency = usbRxBuf[5] | usbRxBuf[6] << 8 | usbRxBuf[7] << 16 | usbRxBuf[8] << 24;
        }

        public ClockingChangeEventArgs(float pllFrequency)
        {
            // AUDINT4 reports the PLL frequency as a float (see AI4COM); it is kept in whole hertz.
            PllFrequency = (int)Math.Round(pllFrequency);
        }
    }
#endregion
#region BoardChange
    public class BoardChangeEventArgs : EventArgs
    {
        private uint _adcSum;
        public byte ConnectedBoard { get; set; }
        public uint AdcSum { get { return _adcSum; } set { _adcSum = value; } }
        public BoardSupplies Supplies { get; set; }
        public byte GpioInputs { get; set; }

        public BoardChangeEventArgs() {
            Supplies = new BoardSupplies();
        }
        /// <summary>
        /// Board reports put the board ID at offset 3, a 32-bit sum at 5 to 8, six supply bytes at
        /// 9 to 14, enables at 15, the auto flag at 16 and GPIO inputs at 21.
        /// </summary>
        public BoardChangeEventArgs(byte[] usbRxBuf) {

            ConnectedBoard = usbRxBuf[3];
        
            // The value is built with int shifts, so a top byte of 128 or more gives a negative
            // int; the uint cast restores the bit pattern.
            _adcSum = (uint)(usbRxBuf[5] | usbRxBuf[6] << 8 | usbRxBuf[7] << 16 | usbRxBuf[8] << 24);

            Supplies = new BoardSupplies();
            Supplies.AVDD = usbRxBuf[9] / 50.0;
            Supplies.DVDD = usbRxBuf[10] / 50.0;
            Supplies.DVDDIO = usbRxBuf[11] / 50.0;
            Supplies.HPVDD = usbRxBuf[12] / 50.0;
            Supplies.I2CVDD = usbRxBuf[13] / 50.0;
            Supplies.IOVDD = usbRxBuf[14] / 50.0;
            Supplies.enables = usbRxBuf[15];
            // Only a byte of exactly 1 counts as automatic; any other value reads as false.
            Supplies.SupplyAuto = (usbRxBuf[16] == 1);

            GpioInputs = usbRxBuf[21];
        }

        /// <summary>
        /// Converts the ADC sum to a resistance with 52000 * a / (65500 - a), where a is the sum
        /// shifted right by 5 (divided by 32). Example: a = 32750 gives 52000. Readings above 65000
        /// return infinity, which also keeps the denominator above zero.
        /// </summary>
        public double GetIDPinResistance()
        {
            double del = _adcSum>>5;
            if ((del) > 65000)
                return double.PositiveInfinity;

            double Numerator = 52000 * (double)(_adcSum >> 5);
            double Denominator = (65500.0 - (double)(_adcSum >> 5));
            return Numerator / Denominator;
        }
    }
#endregion
#region SupplyChange
    public class SupplyChangeEventArgs : EventArgs
    {
        public BoardSupplies Supplies { get; set; }
        public byte GpioInputs { get; set; }

        public SupplyChangeEventArgs() { 
            Supplies = new BoardSupplies();
        }

        /// <summary>
        /// Supply reports carry the same supply order as board reports but start at offset 5, with
        /// enables at 11, the auto flag at 12 and GPIO inputs at 13.
        /// </summary>
        public SupplyChangeEventArgs(byte[] usbRxBuf) {

            Supplies = new BoardSupplies();

            Supplies.AVDD = usbRxBuf[5] / 50.0;
            Supplies.DVDD = usbRxBuf[6] / 50.0;
            Supplies.DVDDIO = usbRxBuf[7] / 50.0;
            Supplies.HPVDD = usbRxBuf[8] / 50.0;
            Supplies.I2CVDD = usbRxBuf[9] / 50.0;
            Supplies.IOVDD = usbRxBuf[10] / 50.0;
            Supplies.enables = usbRxBuf[11];
            Supplies.SupplyAuto = (usbRxBuf[12] == 1);

            GpioInputs = usbRxBuf[13];
        }
    }
#endregion
}
