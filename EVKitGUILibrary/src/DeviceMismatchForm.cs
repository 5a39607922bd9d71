using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    /// <summary>
    /// Form to handle situation where a config file is loaded but the
    /// active device is not found in file or demo mode is enabled.
    /// </summary>
    internal partial class DeviceMismatchForm : Form
    {
        /// <summary>
        /// Set only by Load. It stays 0 when the user picks Skip.
        /// </summary>
        public int SelectedAddress { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="address">Bus address of device being accessed</param>
        /// <param name="addresses">List of addresses to select from</param>
        public DeviceMismatchForm(int address, List<int> addresses)
        {
            InitializeComponent();

            // Per this form's own text, 0xFF means Demo Mode rather than a real device address.
            if (address == 0xFF)
            {
                this.labelText.Text = "There is config data for multiple device but the GUI is in Demo Mode";
            }
            else
            {
                this.labelText.Text = string.Format("There is no config data for the device at address: 0x{0:X2}.", address);
            }
            
            if (address == 0xFF)
            {
                this.label1.Text = "Please select the address of the config data to load.";
            }
            else
            {
                this.label1.Text = "The following addresses have register data. Please select one to write to it:";
            }
            this.comboBoxAddresses.Items.AddRange(addresses.Select(x => "0x" + x.ToString("X2")).ToArray());
            // This throws when addresses is empty, so callers must pass at least one address.
            this.comboBoxAddresses.SelectedIndex = 0;
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
            // Base-16 Convert.ToInt32 accepts the "0x" prefix added above, so "0x1A" gives 26.
            SelectedAddress = Convert.ToInt32(this.comboBoxAddresses.SelectedItem.ToString(), 16);
            // Setting DialogResult closes the modal dialog and returns this result to ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void buttonSkip_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    } // end class DeviceMismatchForm
}
