using EVKitGUILibrary;

namespace VELVITRA
{
    /// <summary>
    /// The Speaker Amplifiers block of the diagram (looked up by its Name).
    /// </summary>
    public class AMPForm : BlockForm
    {
        public AMPForm()
        {
            this.Name = "AMPForm";
            this.Text = "Speaker Amplifiers";
            parseFormForControls();
            RegisterControlEvents();
        }
    }
}
