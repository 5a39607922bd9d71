/*
 * Stores registers by address as concrete Register objects while presenting them as a read-only
 * IRegister dictionary. Only this assembly can add entries, though the public indexer can still
 * replace one.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RegisterMapTypes
{
    public class RegisterCollection : IReadOnlyDictionary<int, IRegister>, IReadOnlyCollection<KeyValuePair<int,IRegister>>, IEnumerable<KeyValuePair<int, IRegister>>, IEnumerable
    {
        private readonly Dictionary<int, Register> _registers = new Dictionary<int, Register>();

        public IEnumerable<int> Keys => _registers.Keys;

        public IEnumerable<IRegister>Values => _registers.Values;

        public int Count => _registers.Count;

        public Register this[int address]
        {
            get
            {
                return _registers[address];
            }
            set
            {
                _registers[address] = value;
            }
        }

        /// <summary>
        /// Returns the same Register typed as IRegister; both indexers throw KeyNotFoundException
        /// for an unknown address.
        /// </summary>
        IRegister IReadOnlyDictionary<int, IRegister>.this[int address] => _registers[address];

        internal void Add(int address, Register register)
        {
            this._registers.Add(address, register);
        }

        public bool ContainsKey(int key)
        {
            return this._registers.ContainsKey(key);
        }

        /// <summary>
        /// value is null when the address is not found.
        /// </summary>
        public bool TryGetValue(int key, out IRegister value)
        {
            Register register;
            bool found = this._registers.TryGetValue(key, out register);
            value = register;
            return found;
        }

        public IEnumerator<KeyValuePair<int, IRegister>> GetEnumerator()
        {
            return _registers.Select(x => new KeyValuePair<int,IRegister>(x.Key,x.Value)).GetEnumerator();
        }

        /// <summary>
        /// The non-generic enumerator yields the inner KeyValuePair&lt;int, Register&gt; items
        /// rather than the IRegister pairs of the generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _registers.GetEnumerator();
        }
    }
}
