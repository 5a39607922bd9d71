using EVKitGUILibrary;

namespace VELVITRA
{
    /// <summary>
    /// The PCM Interface block of the diagram (looked up by its Name): the PCM sample rate and the
    /// receive and transmit enables. A sample rate change here is passed on to the ENVTRK form by
    /// the diagram. The sample rate list index is the PCM_SR code (the IV ADC list order).
    /// </summary>
    public partial class PCMForm : BlockForm
    {
        public PCMForm()
        {
            InitializeComponent();
            // Controls must be created before the base form parses them.
            parseFormForControls();
            RegisterControlEvents();
        }
    }
}
