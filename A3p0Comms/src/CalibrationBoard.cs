/*
 * Selects which power supply the calibration board measures by changing register 0x03 of the
 * device at I2C address 0x40 through an IRegisterComms bus. The constructor writes 0xFF to
 * register 0x06 once, before any SetMeasuredSupply call can run. Each SetMeasuredSupply case reads
 * register 0x03, keeps the bits its mask allows, adds its own pattern and writes the result back.
 */
namespace A3p0Comms
{
    public class CalibrationBoard
    {
        protected readonly IRegisterComms regComm;
        private const int I2CAddr = 0x40;

        public CalibrationBoard(IRegisterComms comm)
        {
            regComm = comm;
            regComm.WriteRegister_8bit(I2CAddr, 0x06, 0xFF);    //All GPIO output
        }

        /// <summary>
        /// Read-modify-write: for PVDD, a read of 0x5A keeps 0x58 under mask 0xFC and writes 0x5B.
        /// The masks differ: AVDD, DVDD, DVDDIO and HPVDD keep only bit 0, while P5V and P3V3 keep
        /// bits 0 and 2. No added pattern has a bit under its mask, so the addition acts as a
        /// bitwise OR and never carries past a byte. A value outside the enum matches no case and
        /// writes nothing.
        /// </summary>
        public void SetMeasuredSupply(PowerSupplyType supply)
        {
            switch (supply)
            {
                case PowerSupplyType.PVDD:
                    regComm.ReadRegister_8bit(I2CAddr, 0x03, out byte temp);
                    regComm.WriteRegister_8bit(I2CAddr, 0x03, (byte)((0xFC & temp) + 0x03));
                    break;
                case PowerSupplyType.VBAT:
                    regComm.ReadRegister_8bit(I2CAddr, 0x03, out temp);
                    regComm.WriteRegister_8bit(I2CAddr, 0x03, (byte)((0xFC & temp) + 0x02));
                    break;
                case PowerSupplyType.AVDD:
                    regComm.ReadRegister_8bit(I2CAddr, 0x03, out temp);
                    regComm.WriteRegister_8bit(I2CAddr, 0x03, (byte)((0x01 & temp) + 0xA8));
                    break;
                case PowerSupplyType.DVDD:
                    regComm.ReadRegister_8bit(I2CAddr, 0x03, out temp);
                    regComm.WriteRegister_8bit(I2CAddr, 0x03, (byte)((0x01 & temp) + 0xEC));
                    break;
                case PowerSupplyType.DVDDIO:
                    regComm.ReadRegister_8bit(I2CAddr, 0x03, out temp);
                    regComm.WriteRegister_8bit(I2CAddr, 0x03, (byte)((0x01 & temp) + 0xC0));
                    break;
                case PowerSupplyType.HPVDD:
                    regComm.ReadRegister_8bit(I2CAddr, 0x03, out temp);
                    regComm.WriteRegister_8bit(I2CAddr, 0x03, (byte)((0x01 & temp) + 0x04));
                    break;
                case PowerSupplyType.P5V:
                    regComm.ReadRegister_8bit(I2CAddr, 0x03, out temp);
                    regComm.WriteRegister_8bit(I2CAddr, 0x03, (byte)((0x05 & temp) + 0x90));
                    break;
                case PowerSupplyType.P3V3:
                    regComm.ReadRegister_8bit(I2CAddr, 0x03, out temp);
                    regComm.WriteRegister_8bit(I2CAddr, 0x03, (byte)((0x05 & temp) + 0xD8));
                    break;
            }

        }

    }
}
