// Stand-in for the maker's LookAndFeel control library (styled WinForms controls; not served by any
// registry). These controls add nothing their callers use to the WinForms control each one derives
// from, so they draw and behave as that control.
using System.Windows.Forms;

namespace LookAndFeel
{
    public class ADIButton : Button { }

    public class ADICheckBox : CheckBox { }

    public class ADIRadioButton : RadioButton { }

    public class ADITabControl : TabControl { }

    public class ADIHProgressBar : ProgressBar { }

    /// <summary>
    /// A check box drawn as a push button that stays down while checked. It is not an ADICheckBox:
    /// the block forms tell the two apart.
    /// </summary>
    public class ADIToggleButton : CheckBox
    {
        public ADIToggleButton()
        {
            Appearance = Appearance.Button;
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }
    }
}
