/*
 * Fills the thermal warning and shutdown lists in code, then hands the form to the BlockForm setup
 * calls. For the three threshold lists, customUpdateControl picks the list by field name and
 * passes the value on with the two fixed arguments 100 and 100.
 */
using EVKitGUILibrary;
using System.Windows.Forms;

namespace VELVITRA
{
    public partial class THERMForm : BlockForm
    {
        public THERMForm()
        {
            InitializeComponent();

            // The threshold lists are filled before parseFormForControls and RegisterControlEvents
            // run.
            InitializeControls();

            parseFormForControls();

            RegisterControlEvents();
        }

        private void InitializeControls()
        {
            int tempC;
            double temp;

            maximComboBoxTW1.Items.Clear();
            maximComboBoxTW2.Items.Clear();
            maximComboBoxTS.Items.Clear();
            // Adds 101 entries to each list, from 50 to 150 inclusive, so index 0 is "50°C" and
            // index 100 is "150°C".
            for (tempC = 50; tempC <= 150; tempC++)
            {
                temp = (double)tempC;
                maximComboBoxTW1.Items.Add(temp.ToString() + "°C");
                maximComboBoxTW2.Items.Add(temp.ToString() + "°C");
                maximComboBoxTS.Items.Add(temp.ToString() + "°C");
            }
        }

        protected override bool customUpdateControl(string bfName, int value)
        {
            // Cases match the Tag strings set in the designer. Returns true when a case handles
            // the name and false for any other name.
            switch (bfName)
            {
                case "THERMWARN1_THRESH":
                    updateMaximCombobBox_MaxValue_DuplicateIndex(maximComboBoxTW1, value, 100, 100);
                    break;
                case "THERMWARN2_THRESH":
                    updateMaximCombobBox_MaxValue_DuplicateIndex(maximComboBoxTW2, value, 100, 100);
                    break;
                case "THERMSHDN_THRESH":
                    updateMaximCombobBox_MaxValue_DuplicateIndex(maximComboBoxTS, value, 100, 100);
                    break;
                default:
                    return false; //Unimplemented
            }
            return true; //Success
        }
    }
}
