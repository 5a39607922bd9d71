/*
 * Decodes a supply-change report from the USB receive buffer. Bytes 5 to 10 are six supply values,
 * each divided by 50, so 165 gives 3.3. Byte 11 holds the enables, byte 12 sets automatic supply
 * mode only when it equals 1, and byte 13 holds the GPIO inputs. Both constructors create
 * Supplies, so it is never null.
 */
using System;

namespace AUDINT2Comms
{
    public class SupplyChangeEventArgs : EventArgs
    {
        public BoardSupplies Supplies { get; set; }
        public byte GpioInputs { get; set; }

        public SupplyChangeEventArgs()
        {
            Supplies = new BoardSupplies();
        }

        public SupplyChangeEventArgs(byte[] usbRxBuf)
        {
            Supplies = new BoardSupplies();
            Supplies.AVDD = (double)(usbRxBuf[5]) / 50;
            Supplies.DVDD = (double)(usbRxBuf[6]) / 50;
            Supplies.DVDDIO = (double)(usbRxBuf[7]) / 50;
            Supplies.HPVDD = (double)(usbRxBuf[8]) / 50;
            Supplies.I2CVDD = (double)(usbRxBuf[9]) / 50;
            Supplies.IOVDD = (double)(usbRxBuf[10]) / 50;
            Supplies.enables = usbRxBuf[11];
            if (usbRxBuf[12] == 1)
            {
                Supplies.SupplyAuto = true;
            }
            else
            {
                Supplies.SupplyAuto = false;
            }
            GpioInputs = usbRxBuf[13];
        }
    }
}
