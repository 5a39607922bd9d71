using EVKitGUILibrary;

namespace VELVITRA
{
    /// <summary>
    /// The PBTL block of the diagram (looked up by its Name). No bit field of this block is named by
    /// the program, so the form holds no bit-field controls.
    /// </summary>
    public partial class PBTLForm : BlockForm
    {
        public PBTLForm()
        {
            InitializeComponent();
            parseFormForControls();
            RegisterControlEvents();
        }
    }
}
