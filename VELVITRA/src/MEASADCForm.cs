using CommManager;
using EVKitGUILibrary;

namespace VELVITRA
{
    /// <summary>
    /// The Measurement ADC block of the diagram (looked up by its Name): the measured PVDD.
    /// </summary>
    public partial class MEASADCForm : BlockForm
    {
        public MEASADCForm()
        {
            InitializeComponent();
            // Controls must be created before the base form parses them.
            parseFormForControls();

            // The measured PVDD is read-only: it is read from the device on request and shown as its
            // code. The diagram passes each reading on to the BPE form, which shows it too.
            AddCustomBitField("MEAS_ADC_PVDD_DATA", RegisterSpace.DUT, PVDDHandler);
            AddCustomControl(adiButtonPVDDRead, () =>
            {
                RaiseRequestBitFieldRead("MEAS_ADC_PVDD_DATA", out int value, RegisterSpace.DUT);
                PVDDHandler();
            });
            RegisterControlEvents();
        }

        private void PVDDHandler()
        {
            textBoxPVDD.Text = "0x" + EVKitGUI.DUTRegMap.BitFields["MEAS_ADC_PVDD_DATA"].Value.ToString("X2");
        }
    }
}
