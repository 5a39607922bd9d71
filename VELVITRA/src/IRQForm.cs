/*
 * Shows interrupt settings: an Enable toggle plus polarity and mode radio buttons, tagged IRQ_EN,
 * IRQ_POL and IRQ_MODE.
 */
using System.Windows.Forms;
using EVKitGUILibrary;

namespace VELVITRA
{
    public partial class IRQForm : BlockForm
    {
        public IRQForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the designer-created controls already exist.
            parseFormForControls();
            RegisterControlEvents();
        }
    }
}
