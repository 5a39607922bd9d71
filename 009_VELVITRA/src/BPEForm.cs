using EVKitGUILibrary;

namespace VELVITRA
{
    /// <summary>
    /// The Brownout Protection Engine (BPE) block of the diagram (looked up by its Name).
    /// </summary>
    public class BPEForm : BlockForm
    {
        public BPEForm()
        {
            this.Name = "BPEForm";
            this.Text = "Brownout Protection Engine (BPE)";
            parseFormForControls();
            RegisterControlEvents();
        }
    }
}
