/*
 * Carries the bit-field and register collections reported after a data change; both are set once
 * in the constructor and exposed read-only.
 */
namespace RegisterMapTypes
{
    public class DataChangedArgs
    {
        public BitFieldCollection NewBitFieldValues { get; }
        public RegisterCollection NewRegisterValues { get; }
        public DataChangedArgs(BitFieldCollection newBitFields, RegisterCollection newRegisters)
        {
            this.NewBitFieldValues = newBitFields;
            this.NewRegisterValues = newRegisters;
        }
    }
}
