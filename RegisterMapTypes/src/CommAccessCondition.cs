/*
 * Ties conditions on bit field values to sets of register addresses; RegMapResources keeps one
 * collection for reads and one for writes. CommAccessCondition names one bit field with an active
 * and a reset value and compares by value; CommAccessConditions binds a list of such conditions to
 * the registers they affect; CommAccessConditionsCollection holds these groups in insertion order
 * and answers, for one or more register addresses, which distinct conditions apply.
 * RegistersWithConditions pairs two lists of index/mask tuples.
 */
using System.Linq;

namespace RegisterMapTypes
{
    public class CommAccessCondition : System.IEquatable<CommAccessCondition>
    {
        public string BitFieldName { get; }

        public int ActiveValue { get; }

        public int ResetValue { get; }

        public CommAccessCondition(string bfName, int activeValue, int resetValue)
        {
            BitFieldName = bfName;
            ActiveValue = activeValue;
            ResetValue = resetValue;
        }

        /// <summary>
        /// Equal when name, active value and reset value all match; List.Contains uses this through
        /// IEquatable, which is what removes duplicates in GetConditions.
        /// </summary>
        public bool Equals(CommAccessCondition other)
        {
            if (BitFieldName == other.BitFieldName && ActiveValue == other.ActiveValue && ResetValue == other.ResetValue)
                return true;
            else
                return false;
        }
    }

    public class CommAccessConditions
    {
        private System.Collections.Generic.List<CommAccessCondition> _conditions;
        private System.Collections.Generic.List<int> _registers;

        /// <summary>
        /// The conditions list is kept by reference, while the registers are copied into a new list
        /// here.
        /// </summary>
        public CommAccessConditions(System.Collections.Generic.List<CommAccessCondition> conditions,
            System.Collections.Generic.IEnumerable<int> registers)
        {
            _conditions = conditions;
            _registers = registers.ToList();
        }

        /// <summary>
        /// Both properties return a fresh copy on each read, so callers cannot change the stored
        /// lists through them.
        /// </summary>
        public System.Collections.Generic.List<CommAccessCondition> BitFieldConditions => _conditions.ToList();

        public System.Collections.Generic.List<int> Registers => _registers.ToList();
    }

    public class RegistersWithConditions
    {
        private System.Collections.Generic.List<(int Index, byte Mask)> _conditions;
        private System.Collections.Generic.List<(int Index, byte Mask)> _registers;

        public RegistersWithConditions(System.Collections.Generic.List<(int Index, byte Mask)> conditions,
            System.Collections.Generic.List<(int Index, byte Mask)> registers)
        {
            _conditions = conditions;
            _registers = registers;
        }

        /// <summary>
        /// Each read returns a new copy of the stored list.
        /// </summary>
        public System.Collections.Generic.List<(int Index, byte Mask)> Conditions => _conditions.ToList();

        public System.Collections.Generic.List<(int Index, byte Mask)> Registers => _registers.ToList();
    }

    public class CommAccessConditionsCollection : System.Collections.Generic.IEnumerable<CommAccessConditions>
    {
        private System.Collections.Generic.List<CommAccessConditions> _conditionsList;

        public CommAccessConditionsCollection()
        {
            _conditionsList = new System.Collections.Generic.List<CommAccessConditions>();
        }

        public void Add(System.Collections.Generic.List<CommAccessCondition> conditions, System.Collections.Generic.IEnumerable<int> applicableRegisters)
        {
            var conditionsObject = new CommAccessConditions(conditions, applicableRegisters);
            _conditionsList.Add(conditionsObject);
        }

        /// <summary>
        /// Matches by reference, since CommAccessConditions does not override equality, so only the
        /// exact object obtained from enumeration is removed.
        /// </summary>
        public void Remove(CommAccessConditions conditions)
        {
            _conditionsList.Remove(conditions);
        }

        /// <summary>
        /// Gathers, in group order and then condition order, each distinct condition from every
        /// group whose registers include the address; an address found in no group gives an empty
        /// list.
        /// </summary>
        public System.Collections.Generic.List<CommAccessCondition> GetConditions(int registerAddress)
        {
            var conditionsList = new System.Collections.Generic.List<CommAccessCondition>();

            foreach (var condition in _conditionsList)
            {
                if (condition.Registers.Any(x => x == registerAddress))
                {
                    foreach (var condition2 in condition.BitFieldConditions)
                    {
                        if (!conditionsList.Contains(condition2))
                            conditionsList.Add(condition2);
                    }
                }
            }

            return conditionsList;
        }

        /// <summary>
        /// Same as the single-address form, but a group matches when any of its registers appears
        /// in registerAddresses; the argument is searched once per register, so a lazily built
        /// sequence is re-enumerated each time.
        /// </summary>
        public System.Collections.Generic.List<CommAccessCondition> GetConditions(System.Collections.Generic.IEnumerable<int> registerAddresses)
        {
            var conditionsList = new System.Collections.Generic.List<CommAccessCondition>();

            foreach (var condition in _conditionsList)
            {
                if (condition.Registers.Any(x => registerAddresses.Contains(x)))
                {
                    foreach (var condition2 in condition.BitFieldConditions)
                    {
                        if (!conditionsList.Contains(condition2))
                            conditionsList.Add(condition2);
                    }
                }
            }

            return conditionsList;
        }

        public System.Collections.Generic.IEnumerator<CommAccessConditions> GetEnumerator()
        {
            return (System.Collections.Generic.IEnumerator<CommAccessConditions>)_conditionsList.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
