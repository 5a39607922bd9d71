using System;
using EVKitGUILibrary;

namespace VELVITRA
{
    /// <summary>
    /// The Speaker Amplifiers block of the diagram (looked up by its Name): the amplifier A and B
    /// enables and the maximum gain, shown as the output full scale it gives.
    /// </summary>
    public partial class AMPForm : BlockForm
    {
        public AMPForm()
        {
            InitializeComponent();
            InitializeControls();
            // Runs after InitializeControls so the gain list already holds its items when controls
            // are parsed by their Tag names.
            parseFormForControls();
            RegisterControlEvents();
        }

        private void InitializeControls()
        {
            // An item's index is the AMPA_SPK_GAIN_MAX code (Enum_AMPA_SPK_GAIN_MIN), lowest first;
            // the voltages are the output full scales the Playback form converts the tone DC with.
            String[] OutputFullScales = { "2.98V", "3.35V", "3.76V", "4.22V", "4.73V", "5.31V", "5.96V", "6.68V", "7.50V", "8.41V", "9.44V",
                                          "10.59V", "11.88V", "13.33V", "14.96V", "16.79V", "18.83V", "21.13V", "23.71V", "26.60V", "29.85V", "33.49V" };
            this.maximComboBoxGAINMAX.Items.AddRange(OutputFullScales);
        }
    }
}
