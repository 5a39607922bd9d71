/*
 * Declares the load operations a backpack board offers, each returning success as a bool and its
 * value through out, plus the register bus that reaches the board.
 */
namespace A3p0Comms
{
    public interface IBackpackBoard: ILoad
    {
        IRegisterComms regComm { get; }
    }

    public interface ILoad
    {
        bool GetResistance(out double resistance);
        bool SetResistance(double resistance, out bool resistanceChanged);
        bool MeasureResistance(out double resistance);

        bool GetInductance(out double inductance);
        bool SetInductance(double inductance, out bool inductanceChanged);

        bool GetConnection(out bool connected);
        bool SetConnection(bool connected);
    }
}
