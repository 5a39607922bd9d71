namespace EVKitGUILibrary
{
    using CommManager;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Associates details of a bit field with the respective control on
    /// a tab. Unlike Managers, this class is very business specific and
    /// should only be used at the application (tab) level. Do not use the
    /// Remove function on the collections directly. Remove the association from
    /// the indexer.
    /// </summary>
    public class BitFieldControlMap
    {
        /// <summary>
        /// Stores bit fields as a collection of (name, RegisterSpace) pairs
        /// </summary>
        public readonly List<(string name, RegisterSpace registerSpace)> BitFields;

        /// <summary>
        /// Stores corresponding controls
        /// </summary>
        public readonly List<Control> Controls;


        public BitFieldControlMap()
        {
            BitFields = new List<(string name, RegisterSpace registerSpace)>();
            Controls = new List<Control>();
        }

        /// <summary>
        /// The two lists are parallel: index i of Controls pairs with index i of BitFields, so
        /// entries must always be added or removed in both together.
        /// </summary>
        public (string name, RegisterSpace registerSpace) this[Control ctrl]
        {
            get
            {
                // IndexOf returns the first match, so if a control was added twice only its first
                // bit field is found.
                int idx = Controls.IndexOf(ctrl);
                if (idx == -1)
                {
                    // An unmapped control yields an empty name in the DUT space rather than
                    // throwing; callers must check for the empty name.
                    return ("", RegisterSpace.DUT);
                }
                else
                {
                    return BitFields[idx];
                }
            }
        }

        /// <summary>
        /// Get control for a bit field
        /// </summary>
        public Control this[(string name, RegisterSpace registerSpace) bitField]
        {
            get
            {
                // Tuple equality compares both name and register space, so the same name in
                // another space does not match.
                int idx = BitFields.IndexOf(bitField);
                if (idx == -1)
                {
                    // Returns null for an unmapped bit field, so callers must null-check before
                    // using the control.
                    return null;
                }
                else
                {
                    return Controls[idx];
                }
            }
        }

        // Associates names and RegisterSpaces of bit fields to controls
        public void Add(string name, RegisterSpace registerSpace, Control control)
        {
            BitFields.Add((name, registerSpace));
            Controls.Add(control);
        }

        // Associates names of bit fields in the default register space
        // to controls
        public void Add(string name, Control control)
        {
            // Defaults to the DUT register space, the same space the control indexer reports for a
            // miss.
            BitFields.Add((name, RegisterSpace.DUT));
            Controls.Add(control);
        }
    }
}
