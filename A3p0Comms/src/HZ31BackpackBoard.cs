/*
 * Drives the output bits of register 0x02 on a load board at I2C address 0x40, mapping a requested
 * resistance or inductance onto a fixed step by thresholds. One outputStatus field mirrors that
 * register. SetResistance owns bits 0x08 and 0x10, while SetInductance and SetConnection share
 * bits 0x01, 0x02 and 0x04. Each Set call changes only its own bits and then writes the whole low
 * byte, so it keeps the bits set by the other calls.
 */
namespace A3p0Comms
{
    public class HZ31BackpackBoard : IBackpackBoard
    {
        // I2C Address
        const byte I2CAddress = 0x40;
        // Store output status
        int outputStatus = 0;

        public IRegisterComms regComm { get; }

        /// <summary>
        /// outputStatus starts at 0, matching the 0x00 written to register 0x02 here, so later Set
        /// calls build on that state.
        /// </summary>
        public HZ31BackpackBoard(IRegisterComms comm)
        {
            regComm = comm;

            // I2C setup
            regComm.WriteRegister_8bit(I2CAddress, 0x02, 0x00);    //All HZ31 load relays output 0
            regComm.WriteRegister_8bit(I2CAddress, 0x03, 0x00);    //Port 0 output
            regComm.WriteRegister_8bit(I2CAddress, 0x04, 0x00);    //Port 0 output
            regComm.WriteRegister_8bit(I2CAddress, 0x05, 0xF8);    //GPIO 0-2 output, 3-7 intput
        }

        // Resistance stuff
        public bool GetResistance(out double resistance)
        {
            resistance = 0;
            return true;
        }

        /// <summary>
        /// Each threshold sits halfway between neighbouring steps, so a request goes to the nearest
        /// of 8.00, 5.30, 4.00 and 3.20 ohms. For example, 5.0 maps to 5.30, which sets bit 0x08
        /// and clears 0x10. resistanceChanged comes from an exact double compare, so it is false
        /// only when the request equals a step, as 4.00 does.
        /// </summary>
        public bool SetResistance(double resistanceOhms, out bool resistanceChanged)
        {
            bool RES1 = false, RES2 = false;
            double actualResistanceOhms;

            if (resistanceOhms > 6.65) { actualResistanceOhms = 8.00; RES1 = false; RES2 = false; }
            else if (resistanceOhms > 4.65) { actualResistanceOhms = 5.30; RES1 = false; RES2 = true; }
            else if (resistanceOhms > 3.60) { actualResistanceOhms = 4.00; RES1 = true; RES2 = false; }
            else { actualResistanceOhms = 3.20; RES1 = true; RES2 = true; }

            resistanceChanged = (resistanceOhms == actualResistanceOhms) ? false : true;

            // The 0x7EF and 0x7F7 masks each clear a single bit; only the low byte of outputStatus
            // reaches the board.
            if (RES1)
                outputStatus |= 0x0010;
            else
                outputStatus &= 0x7EF;
            if (RES2)
                outputStatus |= 0x0008;
            else
                outputStatus &= 0x7F7;

            return regComm.WriteRegister_8bit(I2CAddress, 0x02, (byte)outputStatus);
        }

        public bool MeasureResistance(out double resistance)
        {
            resistance = 0;
            return true;
        }

        //Inductor Stuff
        public bool GetInductance(out double inductance)
        {
            inductance = 0;
            return true;
        }
        /// <summary>
        /// For example, 47 maps to 33, setting 0x04 and clearing 0x01 and 0x02. A request of 10
        /// maps to 0, setting 0x01 and 0x02 and clearing 0x04. Anything above 109 selects 363 with
        /// only 0x01 set. inductanceChanged is true whenever the request differs from the chosen
        /// step.
        /// </summary>
        public bool SetInductance(double inductanceUF, out bool inductanceChanged)
        {
            bool IND1 = false, IND2 = false, HZ15 = false;
            double actualInductanceUF;

            if (inductanceUF > 109) { actualInductanceUF = 363; IND1 = false; IND2 = true; HZ15 = false; }
            else if (inductanceUF > 31.5) { actualInductanceUF = 33 ; IND1 = true; IND2 = false; HZ15 = false; }
            else if (inductanceUF > 15) { actualInductanceUF = 30 ; IND1 = true; IND2 = false; HZ15 = true; }
            else { actualInductanceUF = 0; IND1 = false; IND2 = true; HZ15 = true; }


            inductanceChanged = (inductanceUF == actualInductanceUF) ? false : true;

            if (IND1)
                outputStatus |= 0x0004;
            else
                outputStatus &= 0x7FB;
            if (IND2)
                outputStatus |= 0x0001;
            else
                outputStatus &= 0x7FE;
            if (HZ15)
                outputStatus |= 0x0002;
            else
                outputStatus &= 0x7FD;

            return regComm.WriteRegister_8bit(I2CAddress, 0x02, (byte)outputStatus);
        }

        //Connection
        public bool GetConnection(out bool connected)
        {
            connected = true;
            return true;
        }
        /// <summary>
        /// Sets or clears bits 0x01, 0x02 and 0x04 together, the same bits SetInductance writes,
        /// and leaves the resistance bits as they are.
        /// </summary>
        public bool SetConnection(bool connected)
        {
            if (connected)
                outputStatus |= 0x07;   //IND2_OUT, IND1_OUT, HZ15_OUT are 0x1, 0x4, 0x02, respectively
            else
                outputStatus &= 0x7F8;

            return regComm.WriteRegister_8bit(I2CAddress, 0x02, (byte)outputStatus);
        }
    }
}
