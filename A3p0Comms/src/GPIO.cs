/*
 * Presents GPIO access without any board traffic: each Get and Set method returns true and leaves
 * its ref byte as passed, and Access returns null for any input.
 */
namespace A3p0Comms
{
    public class GPIO
    {
        public byte[] Access(byte[] data) { return null; }

        public bool GetDutInputs(ref byte data)
        {
            return true;
        }
        public bool GetExtInputs(ref byte data)
        {
            return true;
        }
        public bool SetDutDirections(ref byte data)
        {
            return true;
        }
        public bool SetDutOutputs(ref byte data)
        {
            return true;
        }
        public bool SetExtDirections(ref byte data)
        {
            return true;
        }
        public bool SetExtOutputs(ref byte data)
        {
            return true;
        }

    }
}
