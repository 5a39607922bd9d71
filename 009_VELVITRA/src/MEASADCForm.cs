using EVKitGUILibrary;

namespace VELVITRA
{
    /// <summary>
    /// The Measurement ADC block of the diagram (looked up by its Name).
    /// </summary>
    public class MEASADCForm : BlockForm
    {
        public MEASADCForm()
        {
            this.Name = "MEASADCForm";
            this.Text = "Measurement ADC";
            parseFormForControls();
            RegisterControlEvents();
        }
    }
}
