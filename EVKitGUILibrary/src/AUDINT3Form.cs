/*
 * Mirrors the AUDINT3 device's DAI output enables in a small dialog. Each time the form is shown
 * or made visible, it reads the device's control byte through GetDAIInfo and sets three checkboxes
 * from it. Any checkbox change writes all three states back through EnableDAIOutputs. The Enable
 * toggle unlocks the checkboxes, or turns the outputs off and locks them. Closing only hides the
 * form, so the instance is reused.
 */
using AUDINT3Comms;
using System;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    /// <summary>
    /// AUDINT3 configuration form
    /// </summary>
    internal partial class AUDINT3Form : Form
    {
        private AI3COM ai3;

        public AUDINT3Form(AI3COM ai3)
        {
            InitializeComponent();
            this.ai3 = ai3;
        }

        private void GetDAIStatus()
        {
            AI3COM.DAI_MODE mode = AI3COM.DAI_MODE.AIN1;
            byte ctrl = 0;
            AI3COM.DAI_PB_SOURCE pb_source = AI3COM.DAI_PB_SOURCE.FILE;
            ai3.GetDAIInfo(ref mode, ref ctrl, ref pb_source);
            // Bit 0x10 is MCLK, 0x01 is BCLK/LRCLK and 0x02 is DOUT; for example, ctrl 0x12 checks
            // MCLK and DOUT only.
            RALDARENCheckBoxMCLK.Checked = (ctrl & 0x10) == 0x10;
            RALDARENCheckBoxBLRCLK.Checked = (ctrl & 0x01) == 0x01;
            RALDARENCheckBoxDOUT.Checked = (ctrl & 0x02) == 0x02;
            // Any nonzero ctrl turns the toggle on, even bits outside the three masks. A zero ctrl
            // leaves the toggle as it was.
            if (ctrl > 0)
                RALDARENToggleButtonEN.Checked = true;
        }

        private void SetDAIStatus()
        {
            bool mclk_oen = RALDARENCheckBoxMCLK.Checked;
            bool bclk_lrclk_oen = RALDARENCheckBoxBLRCLK.Checked;
            bool dout_oen = RALDARENCheckBoxDOUT.Checked;
            ai3.EnableDAIOutputs(mclk_oen, bclk_lrclk_oen, dout_oen);
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            GetDAIStatus();
        }

        private void Form_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                GetDAIStatus();
            }
        }

        private void Form_Closing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            // Cancelling keeps the form and its controls for the next showing.
            e.Cancel = true;
        }

        private void RALDARENCheckBoxDAI_CheckedChanged(object sender, EventArgs e)
        {
            SetDAIStatus();
        }

        private void RALDARENToggleButtonEN_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as LookAndFeel.ADIToggleButton).Checked)
            {
                SetDAIStatus();
                RALDARENCheckBoxMCLK.Enabled = true;
                RALDARENCheckBoxBLRCLK.Enabled = true;
                RALDARENCheckBoxDOUT.Enabled = true;
            }
            else
            {
                ai3.EnableDAIOutputs(false);
                RALDARENCheckBoxMCLK.Enabled = false;
                RALDARENCheckBoxBLRCLK.Enabled = false;
                RALDARENCheckBoxDOUT.Enabled = false;
            }
        }
    } // end class AUDINT3Form
}
