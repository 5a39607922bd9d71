/*
 * Drives the I2C tool tab: it scans a bus for devices, builds a write buffer from hex text, runs a
 * combined write-then-read transaction, and sets the DUT bus clock rate. The radio buttons
 * rbI2CTargetI2C1 and rbI2CTargetI2C2 choose between the board's Dut and Loc I2C calls, and each
 * step is written to the output log. Hex text in the data and address combo boxes is filtered per
 * keystroke, normalised into byte pairs and remembered as combo items. The chosen address is kept
 * in i2cSlaveAddress and shown bit by bit in a label.
 */
using System;
using System.Windows.Forms;

namespace AUDINT3Interface
{
    partial class MainForm
    {
        /// <summary>
        /// Does nothing while disconnected. The 60-byte buffer receives the found addresses, and
        /// numDevicesFound says how many entries are valid; the address list is only replaced when
        /// the search succeeds.
        /// </summary>
        private void btnI2CDeviceSearch_Click(object sender, EventArgs e)
        {
            byte numDevicesFound = 0;
            byte[] deviceAddresses = new byte[60];

            if (!connected)
                return;

            if (rbI2CTargetI2C1.Checked)
            {
                if (board.DutI2CDeviceSearch(ref numDevicesFound, ref deviceAddresses))
                {
                    // log
                    string log = "I2C Device Search: " + numDevicesFound.ToString() + " devices found";
                    // add devices found
                    cmbI2CSlaveAddress.Items.Clear();
                    cmbI2CSlaveAddress.Text = "";
                    // Each address becomes a "0xNN" item, the form that
                    // cmbI2CSlaveAddress_SelectedIndexChanged parses back.
                    for (int x = 0; x < numDevicesFound; ++x)
                    {
                        cmbI2CSlaveAddress.Items.Add("0x" + deviceAddresses[x].ToString("X2"));
                        log += Environment.NewLine + "Device found at address: 0x" + deviceAddresses[x].ToString("X2");
                    }
                    if (cmbI2CSlaveAddress.Items.Count > 0)
                        cmbI2CSlaveAddress.SelectedIndex = 0;
                    appendOutputText(log);
                }
            }
            else if (rbI2CTargetI2C2.Checked)
            {
                if (board.LocI2CDeviceSearch(ref numDevicesFound, ref deviceAddresses))
                {
                    // log
                    string log = "I2C Device Search: " + numDevicesFound.ToString() + " devices found";
                    // add devices found
                    cmbI2CSlaveAddress.Items.Clear();
                    cmbI2CSlaveAddress.Text = "";
                    for (int x = 0; x < numDevicesFound; ++x)
                    {
                        cmbI2CSlaveAddress.Items.Add("0x" + deviceAddresses[x].ToString("X2"));
                        log += Environment.NewLine + "Device found at address: 0x" + deviceAddresses[x].ToString("X2");
                    }
                    if (cmbI2CSlaveAddress.Items.Count > 0)
                        cmbI2CSlaveAddress.SelectedIndex = 0;
                    appendOutputText(log);
                }
            }
        }

        /// <summary>
        /// Normalises the data text first so the hex digits pair up; typing "1 23" becomes "01 23",
        /// giving dataOut = { 0x01, 0x23 }. The read buffer is sized from numI2CReadCount, and both
        /// counts are passed to the board as bytes.
        /// </summary>
        private void btnI2CExecute_Click(object sender, EventArgs e)
        {
            string dataOutHex = "";
            if (!connected)
                return;
            FormatI2CDataOutTextBox();
            for (int x = 0; x < cmbI2CDataOut.Text.Length; ++x)
            {
                if (cmbI2CDataOut.Text[x] != ' ')
                    dataOutHex += cmbI2CDataOut.Text[x];
            }
            txtI2CDataIn.Clear();
            dataOutHex = dataOutHex.ToUpper();
            byte[] dataOut = new byte[dataOutHex.Length / 2];
            byte[] dataIn = new byte[(int)numI2CReadCount.Value];
            for (int x = 0; x < dataOut.Length; ++x)
            {
                dataOut[x] = Convert.ToByte(dataOutHex.Substring(x * 2, 2), 16);
            }

            // The log entry is written in C-call style, with the buffer contents, the address and
            // both counts.
            string fullLogCommand = "dataOut[" + dataOut.Length.ToString() + "] = { ";
            for (int x = 0; x < dataOut.Length; ++x)
            {
                fullLogCommand += dataOut[x].ToString("X2");
                if (x < (dataOut.Length - 1))
                    fullLogCommand += ", ";
            }
            fullLogCommand += " }" + Environment.NewLine;
            fullLogCommand += "I2CWriteAndRead (0x" + i2cSlaveAddress.ToString("X2") + ", &dataOut, &dataIn, " + dataOut.Length.ToString() + ", " + numI2CReadCount.Value.ToString() + ")";
            if (rbI2CTargetI2C1.Checked)
            {
                if (board.DutI2CWriteAndRead(i2cSlaveAddress, ref dataOut, ref dataIn, (byte)dataOut.Length, (byte)numI2CReadCount.Value))
                {
                    fullLogCommand += " -> Success";
                    // Received bytes go to txtI2CDataIn as space-separated pairs and to the log as
                    // a comma-separated list; nothing is shown on failure.
                    if (numI2CReadCount.Value > 0)
                    {
                        fullLogCommand += Environment.NewLine + "dataIn[" + numI2CReadCount.Value.ToString() + "] = { ";
                        for (int y = 0; y < numI2CReadCount.Value; ++y)
                        {
                            if (y == 0)
                                txtI2CDataIn.Text = dataIn[y].ToString("X2");
                            else
                                txtI2CDataIn.AppendText(" " + dataIn[y].ToString("X2"));
                            fullLogCommand += dataIn[y].ToString("X2");
                            if (y < (dataIn.Length - 1))
                                fullLogCommand += ", ";
                        }
                        fullLogCommand += " }";
                    }
                }
                else
                    fullLogCommand += " -> Failure";
            }
            else if (rbI2CTargetI2C2.Checked)
            {
                if (board.LocI2CWriteAndRead(i2cSlaveAddress, ref dataOut, ref dataIn, (byte)dataOut.Length, (byte)numI2CReadCount.Value))
                {
                    fullLogCommand += " -> Success";
                    if (numI2CReadCount.Value > 0)
                    {
                        fullLogCommand += Environment.NewLine + "dataIn[" + numI2CReadCount.Value.ToString() + "] = { ";
                        for (int y = 0; y < numI2CReadCount.Value; ++y)
                        {
                            if (y == 0)
                                txtI2CDataIn.Text = dataIn[y].ToString("X2");
                            else
                                txtI2CDataIn.AppendText(" " + dataIn[y].ToString("X2"));
                            fullLogCommand += dataIn[y].ToString("X2");
                            if (y < (dataIn.Length - 1))
                                fullLogCommand += ", ";
                        }
                        fullLogCommand += " }";
                    }
                }
                else
                    fullLogCommand += " -> Failure";
            }
            appendOutputText(fullLogCommand);
            
        }

        /// <summary>
        /// Allows only hex digits, space and Backspace; Enter formats the text, and every other key
        /// is discarded.
        /// </summary>
        private void cmbI2CDataOut_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= 'a' && e.KeyChar <= 'f') || (e.KeyChar >= 'A' && e.KeyChar <= 'F') || e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == ' ' || e.KeyChar == (char)((short)Keys.Back))
            {
                // accept character as valid
            }
            else if (e.KeyChar == (char)((short)Keys.Enter))
            {
                FormatI2CDataOutTextBox();
            }
            else
                e.Handled = true;
        }

        /// <summary>
        /// Strips spaces, uppercases the text and left-pads an odd digit count with a zero, then
        /// rewrites it as spaced pairs; for example, "abc" becomes "0A BC". writeCount is set to
        /// the byte count, and the text is added to the history only if no identical item exists.
        /// </summary>
        private void FormatI2CDataOutTextBox()
        {
            string hex = "";
            for (int x = 0; x < cmbI2CDataOut.Text.Length; ++x)
            {
                if (cmbI2CDataOut.Text[x] != ' ')
                    hex += cmbI2CDataOut.Text[x];
            }
            hex = hex.ToUpper();
            if (hex.Length % 2 == 1)
                hex = "0" + hex;
            cmbI2CDataOut.Text = "";
            for (int x = 0; x < hex.Length; x+=2)
            {
                cmbI2CDataOut.Text += hex.Substring(x, 2);
                if (x < (hex.Length - 2))
                    cmbI2CDataOut.Text += " ";
            }
            writeCount = (UInt32)hex.Length / 2;
            for (int x = 0; x < cmbI2CDataOut.Items.Count; ++x)
            {
                if (cmbI2CDataOut.Items[x].ToString() == cmbI2CDataOut.Text)
                    return;
            }
            cmbI2CDataOut.Items.Add(cmbI2CDataOut.Text);
        }

        /// <summary>
        /// Accepts "0xNN" or bare "NN" text; any other length returns early and keeps the previous
        /// i2cSlaveAddress.
        /// </summary>
        private void cmbI2CSlaveAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            string hex = string.Empty;
            if (cmbI2CSlaveAddress.Text.Length == 4)
            {
                hex = cmbI2CSlaveAddress.Text.Substring(2, 2);
            }
            else if (cmbI2CSlaveAddress.Text.Length == 2)
            {
                hex = cmbI2CSlaveAddress.Text;
            }
            else
            {
                return;
            }
            i2cSlaveAddress = Convert.ToByte(hex, 16);
            hex = "";
            // Shows bits 7 down to 1 and labels bit 0 as r/w; for example, 0x94 displays "1 0 0 1
            // 0 1 0 r/w".
            for (int x = 7; x > 0; --x)
            {
                if ((i2cSlaveAddress & (1 << x)) == (1 << x) )
                    hex += "1 ";
                else
                    hex += "0 ";
            }
            hex += "r/w";
            lblI2CAddressBinary.Text = hex;
        }

        private void cmbI2CSlaveAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Further hex digits and spaces are refused once the text is longer than two
            // characters.
            if ((e.KeyChar >= 'a' && e.KeyChar <= 'f') || (e.KeyChar >= 'A' && e.KeyChar <= 'F') || e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == ' ')
            {
                if (cmbI2CSlaveAddress.Text.Length > 2)
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyChar == (char)((short)Keys.Back))
            {
                // accept character as valid
            }
            else if (e.KeyChar == (char)((short)Keys.Enter))
            {
                // While the drop-down is open, Enter is left alone. Otherwise the typed address is
                // normalised like the data box; for example, "a" becomes "0A" and is shown as
                // "0x0A".
                if (!cmbI2CSlaveAddress.DroppedDown)
                {
                    string hex = "";
                    for (int x = 0; x < cmbI2CSlaveAddress.Text.Length; ++x)
                    {
                        if (cmbI2CSlaveAddress.Text[x] != ' ')
                            hex += cmbI2CSlaveAddress.Text[x];
                    }
                    hex = hex.ToUpper();
                    if (hex.Length == 0)
                        return;
                    // A four-character entry beginning with 0X has its prefix removed before
                    // padding.
                    if (hex.Length == 4 && hex.Substring(0, 2) == "0X")
                        hex = hex.Substring(2, 2);
                    if (hex.Length % 2 == 1)
                        hex = "0" + hex;
                    cmbI2CSlaveAddress.Text = "";
                    cmbI2CSlaveAddress.Text = "0x";
                    for (int x = 0; x < hex.Length; x += 2)
                    {
                        cmbI2CSlaveAddress.Text += hex.Substring(x, 2);
                        if (x < (hex.Length - 2))
                            cmbI2CSlaveAddress.Text += " ";
                    }
                    writeCount = (UInt32)hex.Length / 2;
                    // check if already in list
                    bool already = false;
                    for (int x = 0; x < cmbI2CSlaveAddress.Items.Count; ++x)
                    {
                        if (cmbI2CSlaveAddress.Items[x].ToString() == cmbI2CSlaveAddress.Text)
                        {
                            already = true;
                        }
                    }
                    if (!already)
                    {
                        cmbI2CSlaveAddress.Items.Add(cmbI2CSlaveAddress.Text);
                    }
                    // The two characters after the "0x" prefix are the address byte; 0x0A shows "0
                    // 0 0 0 1 0 1 r/w".
                    string hex2 = cmbI2CSlaveAddress.Text.Substring(2, 2);
                    i2cSlaveAddress = Convert.ToByte(hex2, 16);
                    hex2 = "";
                    for (int x = 7; x > 0; --x)
                    {
                        if ((i2cSlaveAddress & (1 << x)) == (1 << x))
                            hex2 += "1 ";
                        else
                            hex2 += "0 ";
                    }
                    hex2 += "r/w";
                    lblI2CAddressBinary.Text = hex2;
                }
            }
            else
                e.Handled = true;
        }

        /// <summary>
        /// Digits, '.' and Backspace are typed normally; Enter or Tab applies the rate.
        /// </summary>
        private void txtI2CBaudRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == '.' || e.KeyChar == (char)((short)Keys.Back))
            {
                // accept character as valid
            }
            else if (e.KeyChar == (char)((short)Keys.Enter) || e.KeyChar == (char)((short)Keys.Tab))
            {
                UpdateI2CBaud();
            }
            else
                e.Handled = true;
        }

        private void txtI2CBaudRate_Leave(object sender, EventArgs e)
        {
            UpdateI2CBaud();
        }

        /// <summary>
        /// Marshals onto the UI thread via Invoke when called from another thread.
        /// </summary>
        private void SetI2CBaudRateText(string str)
        {
            if (txtI2CBaudRate.InvokeRequired)
            {
                StringDelegate d = new StringDelegate(SetI2CBaudRateText);
                Invoke(d, new object[] { str });
            }
            else
            {
                txtI2CBaudRate.Text = str;
            }
        }

        /// <summary>
        /// The text is in kHz. Unparseable input restores the current rate, and values outside 50
        /// to 1500 are only logged. For example, with the board at 400 kHz, entering 405 gives
        /// 405000 Hz, which lies inside the 392000 to 408000 band, so no request is sent and the
        /// current value is shown again.
        /// </summary>
        private void UpdateI2CBaud()
        {
            string str = txtI2CBaudRate.Text;
            Double baud = 0;
            if (!Double.TryParse(str, out baud))
            {
                txtI2CBaudRate.Text = (board.ActiveBoard.I2CBaudRate / 1000).ToString("F2");
                appendOutputText("Unable to parse I2C Baud Rate value");
                return;
            }
            if (baud < 50 || baud > 1500)
            {
                appendOutputText("I2C baud rate must be in the range 50kHz - 1.5MHz");
                return;
            }
            baud *= 1000;
            if (baud > (board.ActiveBoard.I2CBaudRate * .98) && baud < (board.ActiveBoard.I2CBaudRate * 1.02))
            {
                txtI2CBaudRate.Text = (board.ActiveBoard.I2CBaudRate / 1000).ToString("F2");
                return;
            }
            Double new_baud = 0;
            // The board returns the rate it actually achieved in new_baud, and that value is
            // displayed and cached in ActiveBoard.
            if (!board.DutI2CSetBaudRate(baud, ref new_baud))
            {
                appendOutputText("Error setting I2C baud rate");
                return;
            }
            txtI2CBaudRate.Text = (new_baud / 1000).ToString("F2");
            board.ActiveBoard.I2CBaudRate = new_baud;
            appendOutputText("DUT I2C Baud Rate updated to " + (new_baud / 1000).ToString("F2") + "kHz");
        }
    }
}
