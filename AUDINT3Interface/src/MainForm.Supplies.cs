/*
 * Shows and edits the board's supply rails. Voltages typed into text boxes and enable or auto
 * flags set by check boxes are merged into the board's current BoardSupplies and sent with
 * SetBoardSupplies. SetSupplyControls fills every control from a BoardSupplies value with
 * disableCallback raised, so BoardConfigSupply_SettingChanged ignores the check-box events this
 * causes. After a voltage edit the boxes are refilled from board.ActiveBoard.SupplyVoltages, so a
 * rejected entry shows the held value again.
 */
using System;
using System.Windows.Forms;

namespace AUDINT3Interface
{
    partial class MainForm : Form
    {
        private void SetSupplyControls(AUDINT4Comms.BoardSupplies settings)
        {
            // Re-invokes itself on the UI thread when called from another thread.
            if (chkBoardConfigSupplyAuto.InvokeRequired)
            {
                BoardSuppliesDelegate d = new BoardSuppliesDelegate(SetSupplyControls);
                Invoke(d, new object[] { settings });
            }
            else
            {
                // Voltages are shown with two decimals and a V suffix, for example 1.8 as "1.80V",
                // which GetVoltageFromString parses back.
                disableCallback = true;
                txtBoardConfigSupplyAVDD.Text = settings.AVDD.ToString("F2") + "V";
                txtBoardConfigSupplyDVDD.Text = settings.DVDD.ToString("F2") + "V";
                txtBoardConfigSupplyDVDDIO.Text = settings.DVDDIO.ToString("F2") + "V";
                txtBoardConfigSupplyHPVDD.Text = settings.HPVDD.ToString("F2") + "V";
                txtBoardConfigSupplyI2CVDD.Text = settings.I2CVDD.ToString("F2") + "V";
                txtBoardConfigSupplyIOVDD.Text = settings.IOVDD.ToString("F2") + "V";
                
                chkBoardConfigEnSupplyAVDD.Checked = settings.EN_AVDD;
                chkBoardConfigEnSupplyDVDD.Checked = settings.EN_DVDD;
                chkBoardConfigEnSupplyDVDDIO.Checked = settings.EN_DVDDIO;
                chkBoardConfigEnSupplyHPVDD.Checked = settings.EN_HPVDD;
                chkBoardConfigEnSupply3V3.Checked = settings.EN_3V3;
                chkBoardConfigEnSupply5V.Checked = settings.EN_5V;

                chkBoardConfigSupplyAuto.Checked = settings.SupplyAuto;
                disableCallback = false;
            }
        }

        private void txtBoardSupplyVoltage_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            // Digits, '.', 'v', 'V' and Backspace are accepted so that values like "1V8" or "3.3V"
            // can be typed; Enter applies the value and refreshes the boxes.
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) ||
                (e.KeyChar == '.') ||
                (e.KeyChar == 'v') ||
                (e.KeyChar == 'V') ||
                (e.KeyChar == (char)((short)Keys.Back)))
            {
                // Valid key, do nothing
            }
            else if (e.KeyChar == (char)((short)Keys.Enter))
            {
                UpdateSupplyFromTextBox(tb);
                SetSupplyControls(board.ActiveBoard.SupplyVoltages);
            }
            else
                e.Handled = true;
        }

        /// <summary>
        /// Selects the whole value on click, and the Enter handler below does the same on focus, so
        /// typing replaces it.
        /// </summary>
        private void txtBoardSupplyVoltage_Click(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.SelectAll();
        }

        private void txtBoardSupplyVoltage_Enter(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.SelectAll();
        }

        /// <summary>
        /// Leaving a box applies its value the same way Enter does.
        /// </summary>
        private void txtBoardSupplyVoltage_Leave(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.DeselectAll();
            UpdateSupplyFromTextBox(tb);
            SetSupplyControls(board.ActiveBoard.SupplyVoltages);
        }
        private void chkBoardSupplyEnables_KeyPress(object sender, KeyPressEventArgs e)
        {
            LookAndFeel.ADICheckBox chk = (LookAndFeel.ADICheckBox)sender;
            // Space or Enter toggles the check box from the keyboard.
            if ((e.KeyChar == ' ') || (e.KeyChar == (char)((short)Keys.Enter)))
            {
                chk.Checked = !chk.Checked;
            }
        }

        /// <summary>
        /// The rail name is the text box name after its 20-character prefix; for example,
        /// txtBoardConfigSupplyAVDD gives "AVDD". Returns true without contacting the board when
        /// the value is unchanged, and false for unparseable, out-of-range or unknown rails.
        /// Otherwise one rail is updated in the current settings and the board's result is
        /// returned.
        /// </summary>
        private bool UpdateSupplyFromTextBox(TextBox tb)
        {
            string str = tb.Name.Substring(20, tb.Name.Length - 20);
            double d = GetVoltageFromString(tb.Text);
            if (d < 0)
                return false;  // invalid value
            AUDINT4Comms.BoardSupplies settings = new AUDINT4Comms.BoardSupplies();
            settings = board.ActiveBoard.SupplyVoltages;
            switch (str)
            {
                case "AVDD":
                    if (settings.AVDD == d) // no change
                        return true;
                    if (d < supplyLimits.AVDD.min || d > supplyLimits.AVDD.max)
                        return false; // invalid voltage
                    settings.AVDD = d;
                    break;
                case "DVDD":
                    if (settings.DVDD == d) // no change
                        return true;
                    if (d < supplyLimits.DVDD.min || d > supplyLimits.DVDD.max)
                        return false; // invalid voltage
                    settings.DVDD = d;
                    break;
                case "DVDDIO":
                    if (settings.DVDDIO == d) // no change
                        return true;
                    if (d < supplyLimits.DVDDIO.min || d > supplyLimits.DVDDIO.max)
                        return false; // invalid voltage
                    settings.DVDDIO = d;
                    break;
                case "HPVDD":
                    if (settings.HPVDD == d) // no change
                        return true;
                    if (d < supplyLimits.HPVDD.min || d > supplyLimits.HPVDD.max)
                        return false; // invalid voltage
                    settings.HPVDD = d;
                    break;
                case "I2CVDD":
                    if (settings.I2CVDD == d) // no change
                        return true;
                    if (d < supplyLimits.I2CVDD.min || d > supplyLimits.I2CVDD.max)
                        return false; // invalid voltage
                    settings.I2CVDD = d;
                    break;
                case "IOVDD":
                    if (settings.IOVDD == d) // no change
                        return true;
                    if (d < supplyLimits.IOVDD.min || d > supplyLimits.IOVDD.max)
                        return false; // invalid voltage
                    settings.IOVDD = d;
                    break;
                default:
                    return false; // invalid tag
            }
            settingSupplies = true;
            return board.SetBoardSupplies(settings);
        }

        /// <summary>
        /// Strips trailing V characters and turns an inner V into a decimal point, so "1v8" becomes
        /// 1.8 and "3.30V" becomes 3.3. Unparseable text returns -1, which UpdateSupplyFromTextBox
        /// treats as invalid.
        /// </summary>
        private double GetVoltageFromString(string str)
        {
            str = str.ToUpper();
            while (str.EndsWith("V"))
            {
                str = str.Substring(0, str.Length - 1);
            }
            str = str.Replace('V', '.');
            double val = 0;
            if (double.TryParse(str, out val))
                return val;
            else
                return -1;
        }

        /// <summary>
        /// Starts from the current supply voltages, overwrites all six enable flags and the auto
        /// flag from the check boxes, and sends the whole set, so a change to any one check box
        /// resends every flag.
        /// </summary>
        private void BoardConfigSupply_SettingChanged(object sender, EventArgs e)
        {
            if (disableCallback)
                return;
            AUDINT4Comms.BoardSupplies newConfig = new AUDINT4Comms.BoardSupplies();
            newConfig = board.ActiveBoard.SupplyVoltages;
            newConfig.EN_AVDD = chkBoardConfigEnSupplyAVDD.Checked;
            newConfig.EN_DVDD = chkBoardConfigEnSupplyDVDD.Checked;
            newConfig.EN_DVDDIO = chkBoardConfigEnSupplyDVDDIO.Checked;
            newConfig.EN_HPVDD = chkBoardConfigEnSupplyHPVDD.Checked;
            newConfig.EN_3V3 = chkBoardConfigEnSupply3V3.Checked;
            newConfig.EN_5V = chkBoardConfigEnSupply5V.Checked;
            newConfig.SupplyAuto = chkBoardConfigSupplyAuto.Checked;
            settingSupplies = true;
            board.SetBoardSupplies(newConfig);
        }

    }
}
