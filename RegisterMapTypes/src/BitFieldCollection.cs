/*
 * Read-only dictionary view of bit fields keyed by name, wrapping a private Dictionary; lookups
 * and enumeration pass straight through, while Add and Remove can be called only from inside this
 * assembly.
 */
using System.Collections;
using System.Collections.Generic;

namespace RegisterMapTypes
{
    public class BitFieldCollection : IReadOnlyDictionary<string, IBitField>
    {
        private readonly Dictionary<string, IBitField> _bitFields = new Dictionary<string, IBitField>();

        public BitFieldCollection() { }
        public IEnumerable<string> Keys
        {
            get { return _bitFields.Keys; }
        }
        public IEnumerable<IBitField> Values
        {
            get { return _bitFields.Values; }
        }

        public int Count
        {
            get { return _bitFields.Count; }
        }

        /// <summary>
        /// Getting a missing name throws KeyNotFoundException; the public setter adds the name if
        /// it is absent or replaces the existing entry.
        /// </summary>
        public IBitField this[string bfName]
        {
            get
            {
                return _bitFields[bfName];
            }
            set
            {
                _bitFields[bfName] = value;
            }
        }
        /// <summary>
        /// Throws ArgumentException when the name is already present, unlike the indexer setter.
        /// </summary>
        internal void Add(string name, IBitField bitField)
        {
            _bitFields.Add(name, bitField);
        }

        /// <summary>
        /// Does nothing when the name is absent.
        /// </summary>
        internal void Remove(string name)
        {
            _bitFields.Remove(name);
        }

        public bool ContainsKey(string key)
        {
            return _bitFields.ContainsKey(key);
        }

        public bool TryGetValue(string key, out IBitField value)
        {
            return _bitFields.TryGetValue(key, out value);
        }

        public IEnumerator<KeyValuePair<string, IBitField>> GetEnumerator()
        {
            return (IEnumerator<KeyValuePair<string, IBitField>>)_bitFields.GetEnumerator();
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return (IEnumerator)_bitFields.GetEnumerator();
        }
    }
}
