using EVKitGUILibrary;

namespace VELVITRA
{
    /// <summary>
    /// The PCM Interface block of the diagram (looked up by its Name).
    /// </summary>
    public class PCMForm : BlockForm
    {
        public PCMForm()
        {
            this.Name = "PCMForm";
            this.Text = "PCM Interface";
            parseFormForControls();
            RegisterControlEvents();
        }
    }
}
