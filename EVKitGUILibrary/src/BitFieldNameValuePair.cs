/*
 * Holds a read-only name and integer value set once by the constructor, and converts implicitly to
 * an equivalent Tuple<string, int>.
 */
using System;

namespace EVKitGUILibrary
{
    public class BitFieldNameValuePair
    {
        public string Name { get; }

        public int Value { get; }

        public BitFieldNameValuePair(string name, int value)
        {
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// Reads x.Name directly, so converting a null instance throws NullReferenceException.
        /// </summary>
        public static implicit operator Tuple<string, int>(BitFieldNameValuePair x) => new Tuple<string, int>(x.Name, x.Value);
    }
}
