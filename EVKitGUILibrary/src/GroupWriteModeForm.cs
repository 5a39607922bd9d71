using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    /// <summary>
    /// Group Write Mode configuration form
    /// </summary>
    internal partial class GroupWriteModeForm : Form
    {
        #region Private Properties

        /// <summary>
        /// Backing list for GroupAddresses. It lives as long as the form does, because closing only
        /// hides the form, so selections carry over between showings.
        /// </summary>
        private List<byte> _groupAddresses = new List<byte>();

        #endregion

        #region Public Properties

        public System.Collections.Generic.List<LookAndFeel.ADICheckBox> chkBox_Array;
        public bool GroupModeEnabled { get; set; } = false;

        public List<byte> GroupAddresses
        {
            get
            {
                // Sorts in place and returns the live list, not a copy. Callers, including the
                // checkbox handler, add and remove through it, which changes the form's own state.
                _groupAddresses.Sort();
                return _groupAddresses;
            }
        }

        #endregion

        #region Public Events

        public event EventHandler GroupModeStatusChanged;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public GroupWriteModeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set device addresses detected on bus
        /// </summary>
        /// <param name="addressesOnBus">List of device addresses present on bus</param>
        /// <param name="activeAddress">Address of the active device</param>
        public void SetAddresses(List<byte> addressesOnBus, byte activeAddress)
        {
            // The boxes of an earlier call leave the group box, with their handlers.
            chkBox_Array?.ForEach(chkBox => chkBox.Dispose());
            chkBox_Array = addressesOnBus.Select(x => new LookAndFeel.ADICheckBox() { Text = x.ToString() }).ToList();

            // set device checkboxes
            int vert_spacing = 21;
            int horz_spacing = 57;
            // Layout is 4 per row at 57 px across and 21 px down. For example, x = 5 is row 2,
            // column 1, at (11 + 57, 28 + 42) = (68, 70).
            for (int x = 0; x < addressesOnBus.Count; x++)
            {
                // create LookAndFeel.ADICheckBox, name is RALDARENCheckBox0xXX, XX is hex address
                chkBox_Array[x] = new LookAndFeel.ADICheckBox();
                chkBox_Array[x].Text = string.Format("0x{0:X2}", addressesOnBus[x]);
                chkBox_Array[x].AutoSize = true;
                chkBox_Array[x].Tag = "Device Address: 0x" + chkBox_Array[x].Text;
                // Names must be unique per address, because the CheckedChanged handler finds the
                // box by Name. For example, 0x1A gives "RALDARENCheckBox0x1A".
                chkBox_Array[x].Name = "RALDARENCheckBox" + chkBox_Array[x].Text;
                // The handler is attached before any Checked is set below, so those assignments
                // also run it and update the address list.
                chkBox_Array[x].CheckedChanged += new EventHandler(RALDARENCheckBoxDevice_CheckedChanged);
                Controls.Add(chkBox_Array[x]);
                chkBox_Array[x].Parent = RALDARENGroupBoxDevices;

                // 4 per row
                if (x != 0 && x % 4 == 0)
                {
                    horz_spacing = 57;
                    vert_spacing += 21;
                }

                // screen location (order matters, set location after parenting)
                chkBox_Array[x].Location = new Point(11 + ((x % 4) * horz_spacing), 28 + vert_spacing);
                chkBox_Array[x].Visible = true;
                chkBox_Array[x].Enabled = true;

                // check the active device
                if (addressesOnBus[x] == activeAddress)
                {
                    // The active device always joins the group even if the user never ticked it.
                    // The Contains check keeps the list free of duplicates.
                    chkBox_Array[x].Checked = true;
                    if (!_groupAddresses.Contains(addressesOnBus[x]))
                        _groupAddresses.Add(addressesOnBus[x]);
                }

                // Re-ticks addresses chosen on an earlier call, since the list survives hiding and
                // showing.
                if (GroupAddresses.Contains(addressesOnBus[x]))
                    chkBox_Array[x].Checked = true;
            }
        }

        /// <summary>
        /// Form closing
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">unused</param>
        private void GroupWriteModeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling and hiding keeps the instance, its toggle and its selection alive.
            // Close() from the OK button also lands here. A dialog (ShowDialog) is only hidden by
            // closing anyway, and on Mono one that hides itself leaves the window behind it disabled.
            if (Modal) return;
            this.Hide(); // hide is call to prevent the gui state from resetting
            e.Cancel = true; // prevent form from closing
        }

        /// <summary>
        /// RALDARENToggleButtonEN checked changed event handler
        /// Enable/disable group write mode
        /// </summary>
        /// <param name="sender">LookAndFeel.ADIToggleButton</param>
        /// <param name="e">unused</param>
        private void RALDARENToggleButtonEN_CheckedChanged(object sender, EventArgs e)
        {
            // enable/disable group box
            RALDARENGroupBoxDevices.Enabled = RALDARENToggleButtonEN.Checked;
            GroupModeEnabled = RALDARENToggleButtonEN.Checked;
            // GroupModeEnabled is set first so handlers see the new value when they read it.
            GroupModeStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// buttonOk click event handler
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">unused</param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// RALDARENCheckBox  checked changed event handler
        /// Add/remove device addresses from list.
        /// </summary>
        /// <param name="sender">LookAndFeel.ADICheckBox</param>
        /// <param name="e">unused</param>
        private void RALDARENCheckBoxDevice_CheckedChanged(object sender, EventArgs e)
        {
            foreach (LookAndFeel.ADICheckBox chkBox in chkBox_Array)
            {
                if (chkBox.Name == ((LookAndFeel.ADICheckBox)sender).Name)
                {
                    // sync form control and list state
                    chkBox.Checked = ((LookAndFeel.ADICheckBox)sender).Checked;
                    
                    if (chkBox.Checked)
                    {
                        // Base-16 Convert.ToByte accepts the "0x" prefix, so "0x1A" parses to 26.
                        if (!GroupAddresses.Contains(Convert.ToByte(chkBox.Text, 16)))
                            GroupAddresses.Add(Convert.ToByte(chkBox.Text, 16));
                    }
                    else
                    {
                        GroupAddresses.Remove(Convert.ToByte(chkBox.Text, 16));
                    }
                }
            }
        }

        private void RALDARENButtonSelectAll_Click(object sender, EventArgs e)
        {
            foreach (LookAndFeel.ADICheckBox chkBox in RALDARENGroupBoxDevices.Controls.OfType<LookAndFeel.ADICheckBox>())
                chkBox.Checked = true;
            foreach (LookAndFeel.ADICheckBox chkBox in chkBox_Array)
                chkBox.Checked = true;
        }

        private void RALDARENButtonClearAll_Click(object sender, EventArgs e)
        {
            foreach (LookAndFeel.ADICheckBox chkBox in RALDARENGroupBoxDevices.Controls.OfType<LookAndFeel.ADICheckBox>())
                chkBox.Checked = false;
            foreach (LookAndFeel.ADICheckBox chkBox in chkBox_Array)
                chkBox.Checked = false;
        }
    } // end class GroupWriteModeForm
}
