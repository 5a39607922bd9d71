using EVKitGUILibrary;

namespace VELVITRA
{
    /// <summary>
    /// The PBTL block of the diagram (looked up by its Name).
    /// </summary>
    public class PBTLForm : BlockForm
    {
        public PBTLForm()
        {
            this.Name = "PBTLForm";
            this.Text = "PBTL";
            parseFormForControls();
            RegisterControlEvents();
        }
    }
}
