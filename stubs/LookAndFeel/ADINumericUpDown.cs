// Stand-in for the maker's LookAndFeel numeric up-down (not served by any registry): a
// NumericUpDown holding two sets of numbers, whole ones (Value, Minimum, Maximum, Increment) and
// decimal ones (ValueFloat, MinimumFloat, MaximumFloat, IncrementFloat). ValueType picks the set
// it shows and steps. A value set by code is kept even past the range (the designers set Maximum
// before Value, e.g. an interval of 500 with Maximum 100); the user's steps stay inside it.
using System;
using System.Windows.Forms;
using LookAndFeel.Common.Helpers;

namespace LookAndFeel
{
    public class ADINumericUpDown : NumericUpDown
    {
        private int value, minimum, maximum = 100, increment = 1;
        private double valueFloat, minimumFloat, maximumFloat = 100, incrementFloat = 1;
        private eValueType valueType = eValueType.Integer;
        private int decimalPlaces;
        private bool showing;

        public new int Value { get { return value; } set { this.value = value; ShowNumbers(); } }
        public new int Minimum { get { return minimum; } set { minimum = value; ShowNumbers(); } }
        public new int Maximum { get { return maximum; } set { maximum = value; ShowNumbers(); } }
        public new int Increment { get { return increment; } set { increment = value; ShowNumbers(); } }
        public double ValueFloat { get { return valueFloat; } set { valueFloat = value; ShowNumbers(); } }
        public double MinimumFloat { get { return minimumFloat; } set { minimumFloat = value; ShowNumbers(); } }
        public double MaximumFloat { get { return maximumFloat; } set { maximumFloat = value; ShowNumbers(); } }
        public double IncrementFloat { get { return incrementFloat; } set { incrementFloat = value; ShowNumbers(); } }
        public eValueType ValueType { get { return valueType; } set { valueType = value; ShowNumbers(); } }

        /// <summary>Decimal places shown for the decimal numbers (whole numbers show none).</summary>
        public new int DecimalPlaces { get { return decimalPlaces; } set { decimalPlaces = value; ShowNumbers(); } }

        /// <summary>Shows a thousands separator.</summary>
        public bool Thousands { get { return ThousandsSeparator; } set { ThousandsSeparator = value; } }

        /// <summary>The maker's rounding to a multiple of the increment; every caller turns it off, so it does nothing here.</summary>
        public bool EnforceMultiple { get; set; }

        private bool IsFloat { get { return valueType == eValueType.Float; } }

        /// <summary>Puts the chosen set of numbers into the NumericUpDown, its range widened to hold the value.</summary>
        private void ShowNumbers()
        {
            decimal v = IsFloat ? (decimal)valueFloat : value;
            decimal lo = Math.Min(IsFloat ? (decimal)minimumFloat : minimum, v);
            decimal hi = Math.Max(IsFloat ? (decimal)maximumFloat : maximum, v);
            showing = true;
            base.Minimum = Math.Min(lo, base.Minimum);
            base.Maximum = hi;
            base.Minimum = lo;
            base.Value = v;
            base.Increment = IsFloat ? (decimal)incrementFloat : increment;
            base.DecimalPlaces = IsFloat ? decimalPlaces : 0;
            showing = false;
        }

        protected override void OnValueChanged(EventArgs e)
        {
            if (!showing)
            {
                if (IsFloat) valueFloat = (double)base.Value; else value = (int)base.Value;
            }
            base.OnValueChanged(e);
        }
    }
}
