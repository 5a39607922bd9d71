/*
 * Adds extension methods that keep per-control flags in static lists, one list marking restricted
 * controls and one marking combo boxes whose index is being set in code. The lists are shared by
 * the whole process.
 */
using LookAndFeel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    public static class LookAndFeelExtensions
    {
        private static List<Control> restrictedTracker = new List<Control>();

        public static bool IsRestricted(this Control ctrl) { return restrictedTracker.Contains(ctrl); }

        /// <summary>
        /// Adds the control only when it is absent and restricted is true, and removes it only when
        /// it is present and restricted is false, so the list never holds duplicates.
        /// </summary>
        public static void SetRestriction(this Control ctrl, bool restricted)
        {
            if (!restrictedTracker.Contains(ctrl))
            {
                if (restricted) restrictedTracker.Add(ctrl);
                return;
            }
            if (restrictedTracker.Contains(ctrl) && !restricted)
                restrictedTracker.Remove(ctrl);
        }

        private static List<Control> IndexChangedDisabled = new List<Control>();
        /// <summary>
        /// The combo box stays in the list while the index is assigned, so any handler that fires
        /// during that assignment can call IndexChangedEventIsDisabled and skip work meant for user
        /// changes.
        /// </summary>
        public static void SetSelectedIndex(this ADIComboBox comboBox, int index)
        {
            if (!IndexChangedDisabled.Contains(comboBox))
                IndexChangedDisabled.Add(comboBox);

            comboBox.SelectedIndex = index;

            if (IndexChangedDisabled.Contains(comboBox))
                IndexChangedDisabled.Remove(comboBox);
        }

        public static bool IndexChangedEventIsDisabled(this ADIComboBox comboBox)
        {
            return IndexChangedDisabled.Contains(comboBox);
        }
    }
}
