/*
 * Shows and edits the volume and ramp bit fields of two amplifiers, A and B. Control Tags name the
 * bit fields. A slider position maps to a register code of 180 minus the position, and code 255
 * means mute. Edits go out through customEventHandler, the mute callbacks and the update buttons,
 * each calling RaiseBitFieldChanged. Values read back come in through customUpdateControl, which
 * sets the slider and mute box, and through handleControlDependencies, which sets the dB label.
 * Setting DisplayedRevID shows or hides the update buttons, then clears controls_Dict and rescans
 * the form.
 */
using System;
using System.Windows.Forms;
using EVKitGUILibrary;
using CommManager;
using LookAndFeel;
using System.Collections.Generic;

namespace VELVITRA
{
    public partial class VOLForm : BlockForm
    {
        public VOLForm()
        {         
            InitializeComponent();
            // The ramp-rate combo boxes get their items here, before the form is parsed for
            // controls.
            InitializeControls();            
            parseFormForControls();

            // Checking mute writes 255 and locks the slider. Unchecking writes the code for the
            // slider's current position, so the earlier level returns. For example, position 140
            // writes 40.
            AddCustomControl(adiCheckBoxMUTEA, () => {
                if (adiCheckBoxMUTEA.Checked)
                {
                    maximHTrackBarDVOL.Enabled = false;
                    RaiseBitFieldChanged("AMPA_SPK_VOL", 255, RegisterSpace.DUT);
                }
                else
                {
                    maximHTrackBarDVOL.Enabled = true;
                    RaiseBitFieldChanged("AMPA_SPK_VOL", 180 - maximHTrackBarDVOL.Value, RegisterSpace.DUT);
                }
            });

            AddCustomControl(adiCheckBoxMUTEB, () => {
                if (adiCheckBoxMUTEB.Checked)
                {
                    maximHTrackBarDVOLB.Enabled = false;
                    RaiseBitFieldChanged("AMPB_SPK_VOL", 255, RegisterSpace.DUT);
                }
                else
                {
                    maximHTrackBarDVOLB.Enabled = true;
                    RaiseBitFieldChanged("AMPB_SPK_VOL", 180 - maximHTrackBarDVOLB.Value, RegisterSpace.DUT);
                }
            });

            RegisterControlEvents();
        }

        private void InitializeControls()
        {
            // Item order is the list index, from 64 x tON at 0 up to 512 x tON at 3.
            string[] rampRateStrings = new string[] { "64 x tON", "128 x tON", "256 x tON", "512 x tON" };
            maximComboBoxRMPRATE.Items.AddRange(rampRateStrings);
            maximComboBoxRMPRATEB.Items.AddRange(rampRateStrings);
        }

        protected override bool customUpdateControl(string bfName, int value)
        {
            switch(bfName)
            {
                case "AMPA_SPK_VOL":
                    // A read-back of 255 checks the mute box, disables the slider and leaves its
                    // position unchanged.
                    adiCheckBoxMUTEA.Checked = value == 255 ? true : false;
                    maximHTrackBarDVOL.Enabled = value == 255 ? false : true;
                    if(value != 255)
                    {
                        // Codes 181 to 254 cannot be shown on the 0 to 180 slider, so the slider
                        // goes to its minimum.
                        if(value > 180)
                        {
                            maximHTrackBarDVOL.Value = maximHTrackBarDVOL.Minimum;
                        }
                        else
                        {
                            // This inverts the code into a slider position. Register 40 gives
                            // position 180 - 40 = 140, matching the 180 - Value used when writing.
                            maximHTrackBarDVOL.Value = maximHTrackBarDVOL.Maximum - value;
                            updateMaximTrackBarInv_MaxValue_ClearSel(maximHTrackBarDVOL, value, 255);
                        }
                    }
                    break;
                case "AMPB_SPK_VOL":
                    adiCheckBoxMUTEB.Checked = value == 255 ? true : false;
                    maximHTrackBarDVOLB.Enabled = value == 255 ? false : true;
                    if (value != 255)
                    {
                        // The test excludes 255, but that case is already handled above, so codes
                        // 181 to 254 take this branch as they do for AMP A.
                        if (value > 180 && value < 255)
                        {
                            maximHTrackBarDVOLB.Value = maximHTrackBarDVOLB.Minimum;
                        }
                        else
                        {
                            maximHTrackBarDVOLB.Value = maximHTrackBarDVOLB.Maximum - value;
                            updateMaximTrackBarInv_MaxValue_ClearSel(maximHTrackBarDVOLB, value, 255);
                        }
                    }
                    break;
                default:
                    return false;
            }
            return true;
        }
 
        protected override bool customEventHandler(object sender, string bfName, out int value)
        {
            switch (bfName)
            {
                case "AMPA_SPK_VOL":
                    // The slider position is inverted back into the register code. Position 180
                    // writes 0, and position 0 writes 180.
                    value = 180 - maximHTrackBarDVOL.Value;
                    RaiseBitFieldChanged(bfName, value, RegisterSpace.DUT);
                    break;
                case "AMPB_SPK_VOL":
                    value = 180 - maximHTrackBarDVOLB.Value;
                    RaiseBitFieldChanged(bfName, value, RegisterSpace.DUT);
                    break;
                default:
                    value = 0;
                    return false;
            }
            return true;
        }

        protected override void handleControlDependencies(string bfName, long data)
        {
            switch (bfName)
            {
                case "AMPA_SPK_VOL":
                    if (data == 255)
                    {
                        labelVolume.Text = "Mute";
                    }
                    else if(data >= 181 && data <= 254)
                    {
                        labelVolume.Text = "N/A";
                    }
                    else
                    {
                        // Each code step is -0.5 dB. Code 40 shows "-20.0dB", and code 180 shows
                        // "-90.0dB", matching the slider's end labels.
                        labelVolume.Text = (data * -0.5).ToString("F1") + "dB";
                    }
                    break;
                case "AMPB_SPK_VOL":
                    if (data == 255)
                    {
                        labelVolumeB.Text = "Mute";
                    }
                    else if (data >= 181 && data <= 254)
                    {
                        labelVolumeB.Text = "N/A";
                    }
                    else
                    {
                        labelVolumeB.Text = (data * -0.5).ToString("F1") + "dB";
                    }
                    break;
            }
        }

        private void adiButtonUPD_Click(object sender, EventArgs e)
        {
            // The button's Tag is the bit field name, and 1 is written to it. The Tag is empty
            // while DisplayedRevID is 0x40.
            string bfname = ((ADIButton)sender).Tag.ToString();
            RaiseBitFieldChanged(bfname, 1, RegisterSpace.DUT);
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
                // For 0x40 both update buttons are hidden and their Tags cleared. For 0x41 and
                // 0x42 they are shown with their bit field names restored.
                if (value == 0x40)
                {
                    adiButtonAVOLUPD.Visible = false;
                    adiButtonBVOLUPD.Visible = false;
                    adiButtonAVOLUPD.Tag = "";
                    adiButtonBVOLUPD.Tag = "";
                }
                else if(value == 0x41)
                {
                    adiButtonAVOLUPD.Visible = true;
                    adiButtonBVOLUPD.Visible = true;
                    adiButtonAVOLUPD.Tag = "AMPA_VOL_UPDATE";
                    adiButtonBVOLUPD.Tag = "AMPB_VOL_UPDATE";
                }
                else if(value == 0x42)
                {
                    adiButtonAVOLUPD.Visible = true;
                    adiButtonBVOLUPD.Visible = true;
                    adiButtonAVOLUPD.Tag = "AMPA_VOL_UPDATE";
                    adiButtonBVOLUPD.Tag = "AMPB_VOL_UPDATE";
                }
                else
                {
                    // Any other revision is rejected after base.DisplayedRevID has already been
                    // set, and the control map is not rebuilt.
                    throw new ArgumentException();
                }
                // The map is cleared and rebuilt from the current Tags, so the button Tag changes
                // above are picked up.
                controls_Dict.Clear();
                parseFormForControls();
            }
        }
    }
}
