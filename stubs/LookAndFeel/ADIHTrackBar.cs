// Stand-in for the maker's LookAndFeel horizontal track bar (not served by any registry): a
// TrackBar that raises TrackBarScroll only when the user moves it (not when code sets Value), takes
// a value out of its range from code (the block forms set one before marking it out of range) and
// can hide its ticks.
using System;
using System.Windows.Forms;

namespace LookAndFeel
{
    public class ADIHTrackBar : TrackBar
    {
        private TickStyle shownTicks = TickStyle.BottomRight;

        /// <summary>Raised when the user moves the slider.</summary>
        public event EventHandler TrackBarScroll;

        /// <summary>
        /// A display option of the maker's control that the designers set; it is kept here and
        /// the bar is drawn in its usual direction (the forms invert values themselves).
        /// </summary>
        public bool ValuesMirror { get; set; }

        /// <summary>A value past either end pins the slider at that end.</summary>
        public new int Value
        {
            get { return base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        /// <summary>False hides the ticks (the block forms use it to mark an out-of-range value).</summary>
        public bool TicksVisible
        {
            get { return TickStyle != TickStyle.None; }
            set
            {
                if (!value && TickStyle != TickStyle.None)
                {
                    shownTicks = TickStyle;
                    TickStyle = TickStyle.None;
                }
                else if (value && TickStyle == TickStyle.None)
                    TickStyle = shownTicks;
            }
        }

        protected override void OnScroll(EventArgs e)
        {
            base.OnScroll(e);
            TrackBarScroll?.Invoke(this, e);
        }
    }
}
