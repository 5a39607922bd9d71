using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVKitGUILibrary;

namespace VELVITRA
{
    public partial class CMONForm : BlockForm
    {

        public CMONForm()
        {
            InitializeComponent();
            InitializeControls();
            // Runs after InitializeControls so the threshold combo already holds its items when
            // controls are parsed by their Tag names.
            parseFormForControls();
            RegisterControlEvents();
        }

        private void InitializeControls()
        {
            // Sixteen steps of 0.25V; an item's index is the SPKMON_THRESH field value, so list
            // order must match the field encoding.
            String[] NominalVoltages = { "0.25V", "0.5V", "0.75V", "1.0V", "1.25V", "1.5V", "1.75V", "2.0V", "2.25V", "2.5V", "2.75V", "3.0V", "3.25V", "3.5V", "3.75V", "4.0V" };
            this.maximComboBoxSpkMonThresh.Items.AddRange(NominalVoltages);
        }

        /////Overrides/////

        protected override bool checkBitFieldHasRestrictions(string bfName, string restrictionBitFieldName)
        {
            //With this example, the Enable bit needs to be checked whenever another bit is changed.
            //This is the method to override to tell the form which bit fields have restrictions.
            if (restrictionBitFieldName == "EN")
            {
                // Only the two monitor enable fields report an "EN" restriction; any other field
                // or restriction name gets false.
                switch (bfName)
                {
                    case "CMON_EN":
                        return true;
                    case "SPKMON_EN":
                        return true;
                    default:
                        return false;
                }
            }
            return false;
        }

    }
}
