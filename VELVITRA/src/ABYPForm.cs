/*
 * Builds the audio bypass panel, whose designer controls carry tags such as PCM_BYP_EN and
 * BYP_PATH_AMP_SEL. The constructor runs the designer layout and the two base-class setup calls,
 * then fills the source and output lists. Restriction checks apply only to PCM_BYP_EN under "EN".
 * Each time DisplayedRevID is set, the output-select choices are rebuilt for that revision.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LookAndFeel;
using EVKitGUILibrary;

namespace VELVITRA
{
    public partial class ABYPForm : BlockForm
    {
        public ABYPForm()
        {
            // These two calls set up the default behavior.
            // Do Not remove these lines
            InitializeComponent();
            parseFormForControls();
            RegisterControlEvents();
            InitializeControls();
        }

        private void InitializeControls()
        {
            maximComboBoxABYPSRC.Items.Add("PCM RX Channel 0");
            int i;
            // Together with channel 0 added above, this gives 16 entries, at indexes 0 through 15.
            for (i = 1; i <= 15; i++)
            {
                int temp;
                temp = i;
                maximComboBoxABYPSRC.Items.Add("PCM RX Channel " + temp.ToString());
            }

            // This default three-entry list lasts only until DisplayedRevID is first set, which
            // rebuilds it.
            maximComboBoxOUTSEL.Items.AddRange(new object[] { "Output is Routed to AMP A", "Output is Routed to AMP B", "Output is routed to AMP A and AMP B" });
        }

        protected override bool checkBitFieldHasRestrictions(string bfName, string restrictionBitFieldName)
        {
            // Only the restriction name "EN" is recognized. Any other name, or any field other
            // than PCM_BYP_EN, returns false.
            switch (restrictionBitFieldName)
            {
                case "EN":
                    if (bfName == "PCM_BYP_EN")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
            }
            return false;
        }

        public override byte DisplayedRevID
        {
            get
            {
                return base.DisplayedRevID;
            }
            set
            {
                base.DisplayedRevID = value;
                // The list is cleared first so that repeated sets never pile up entries. Revision
                // 0x40 gets 2 items, and 0x41 and 0x42 get 3.
                this.maximComboBoxOUTSEL.Items.Clear();
                switch (DisplayedRevID)
                {
                    case 0x40:
                        this.maximComboBoxOUTSEL.Items.AddRange(new object[] { "Output is Routed to AMP A", "Output is Routed to AMP B" });
                        break;
                    case 0x41:
                        this.maximComboBoxOUTSEL.Items.AddRange(new object[] { "Output is Routed to AMP A", "Output is Routed to AMP B" , "Output is routed to AMP A and AMP B" });
                        break;
                    case 0x42:
                        this.maximComboBoxOUTSEL.Items.AddRange(new object[] { "Output is Routed to AMP A", "Output is Routed to AMP B", "Output is routed to AMP A and AMP B" });
                        break;
                    default:
                        // By this point the base value is already stored and the list already
                        // cleared, so an unknown revision leaves the output list empty when it
                        // throws.
                        throw new Exception(string.Format("This rev ID: {0} is not a valid case", this.DisplayedRevID));
                }
            }
        }
    }
}
