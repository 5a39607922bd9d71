/*
 * Decodes a board-change report from the USB receive buffer into the connected board byte, a
 * summed ADC reading, supply values, supply enables and GPIO inputs. It also turns the ADC sum
 * into the resistance seen on an ID pin.
 */
using System;

namespace AUDINT2Comms
{
    public class BoardChangeEventArgs : EventArgs
    {
        public byte ConnectedBoard { get; set; }
        private uint _adcSum;
        public uint AdcSum
        {
            get
            {
                return _adcSum;
            }
            set
            {
                _adcSum = value;
            }
        }
        public BoardSupplies Supplies { get; set; }
        public byte GpioInputs { get; set; }

        /// <summary>
        /// Creates an empty Supplies object so callers never see Supplies as null.
        /// </summary>
        public BoardChangeEventArgs()
        {
            Supplies = new BoardSupplies();
        }

        public BoardChangeEventArgs(byte[] usbRxBuf)
        {
            ConnectedBoard = usbRxBuf[3];
            // Bytes 5 to 8 form a little-endian 32-bit value, least significant byte first.
            _adcSum = (UInt32)((usbRxBuf[5] << 0) + (usbRxBuf[6] << 8) + (usbRxBuf[7] << 16) + (usbRxBuf[8] << 24));
            Supplies = new BoardSupplies();
            // Each supply byte is divided by 50, so a byte of 165 gives 3.3.
            Supplies.AVDD = (double)(usbRxBuf[9]) / 50 ;
            Supplies.DVDD = (double)(usbRxBuf[10]) / 50;
            Supplies.DVDDIO = (double)(usbRxBuf[11]) / 50;
            Supplies.HPVDD = (double)(usbRxBuf[12]) / 50;
            Supplies.I2CVDD = (double)(usbRxBuf[13]) / 50;
            Supplies.IOVDD = (double)(usbRxBuf[14]) / 50;
            Supplies.enables = usbRxBuf[15];
            // Only the value 1 sets automatic supply mode; any other byte clears it.
            if(usbRxBuf[16] == 1)
            {
                Supplies.SupplyAuto = true;
            }
            else
            {
                Supplies.SupplyAuto = false;
            }
            GpioInputs = usbRxBuf[21];

        }

        public double GetIDPinResistance()
        {
            // The sum is shifted right by 5, which divides it by 32, before use. Above 65000 the
            // method returns infinity, which also keeps the divisor below from reaching zero.
            if ((_adcSum >> 5) > 65000)
            {
                return double.PositiveInfinity;
            }
            else
            {
                // R = 52000 * a / (65500 - a), where a is the shifted sum. For example, a = 32750
                // gives 52000 * 32750 / 32750 = 52000.
                double num = 52000.0 * (_adcSum >> 5);
                double den = 65500.0 - (double)(_adcSum >> 5);
                return (num / den);
            }
        }
    }
}
