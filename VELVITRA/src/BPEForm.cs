using CommManager;
using EVKitGUILibrary;

namespace VELVITRA
{
    /// <summary>
    /// The Brownout Protection Engine (BPE) block of the diagram (looked up by its Name): the BPE
    /// enable and the PVDD the engine watches, as measured by the Measurement ADC.
    /// </summary>
    public partial class BPEForm : BlockForm
    {
        public BPEForm()
        {
            InitializeComponent();
            // Controls must be created before the base form parses them.
            parseFormForControls();

            // The measured PVDD is read-only: it is read from the device on request and shown as its
            // code. The diagram passes each reading on to the Measurement ADC form, which shows it too.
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
