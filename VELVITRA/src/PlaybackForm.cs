/*
 * Ties the playback-path controls to device bit fields, each named by its control's Tag string.
 * Values coming from the register map are shown through customUpdateControl, and edits to the DC
 * level text box go back through customEventHandler. Both convert between a volt string and a
 * signed 24-bit code, using a full-scale voltage looked up from the current AMPA_SPK_GAIN_MAX
 * field in EVKitGUI.DUTRegMap. handleControlDependencies enables and disables controls so the tone
 * generator and pink noise generator lock each other out, and so the tone mode decides whether the
 * DC box or the amplitude list can be used. Each override returns false, or does nothing, for
 * bit-field names it does not list.
 */
using System;
using System.Windows.Forms;
using EVKitGUILibrary;

namespace VELVITRA
{
    /// <summary>
    /// The Playback Tab of the form
    /// </summary>
    /// <remarks>Tag property of textboxes and maximtextboxes hold the bit field name text
    /// matching bit fields from the register map
    /// this form merely provides an ability to input numbers and appropriately
    /// convert it to fit bit field boundaries and messages those up to a parent form
    /// who updates the register map
    /// similarly bit update events need to be routed to the parents to get them to update the
    /// instruments and reg maps
    ///</remarks>
    public partial class PlaybackForm : BlockForm
    {
        /// <summary>
        /// The constructor
        /// </summary>
        //----------------------------------------------------------------------------------------
        // The Constructor
        //----------------------------------------------------------------------------------------
        public PlaybackForm()
        {
            // The designer fields stay null until InitializeComponent runs, so it must come before
            // every call below that touches a control.
            this.InitializeComponent();
            this.InitializeControls();
            // The base-class setup runs only after the DC-blocker and tone-mode lists have their
            // items, so it sees fully built controls.
            parseFormForControls();
            RegisterControlEvents();
        }

        /// <summary>
        /// Fills the combo boxes whose items the designer leaves empty. The gain, threshold and
        /// amplitude lists get their items in the designer instead.
        /// </summary>
        private void InitializeControls()
        {
            // Both amplifier paths offer the same four cutoff choices, listed in the order they
            // are shown.
            maximComboBoxDCBLK.Items.AddRange(new object[] { "fc = 1.872Hz", "fc = 0.936HZ", "fc = 0.468Hz", "fc = 0.234Hz" });
            maximComboBoxDCBLKB.Items.AddRange(new object[] { "fc = 1.872Hz", "fc = 0.936HZ", "fc = 0.468Hz", "fc = 0.234Hz" });
            // Seven modes; customUpdateControl caps TONE_CONFIG at TONE_CONFIG_SINGLE_TONE_FSby6,
            // and handleControlDependencies groups them as one custom DC mode, three fixed DC
            // modes and three tone modes.
            maximComboBoxTONECFG.Items.AddRange(new object[] { "Custom DC", "0-code DC", "+FullScale/2 DC", "-FullScale/2 DC", "1kHz tone", "fs/4 tone", "fs/6 tone" });
        }

        //method from baseform class, this is where controls are updates
        //i.e. slider bars, graphs, textbox, combo boxes
        protected override bool customUpdateControl(string bfName, int value)
        {
            //based on the bfName, you can update the appropriate
            switch (bfName)
            {
                // Codes past the last configuration clear the combo box selection instead of
                // indexing past the list.
                case "TONE_CONFIG":
                    {
                        updateADIComboBox_MaxValue_ClearSel(maximComboBoxTONECFG, value, (int)Enum_TONE_CONFIG.TONE_CONFIG_SINGLE_TONE_FSby6);
                        break;
                    }
                // Each combo-box case passes the highest enum code its list covers, so the helper
                // can tell an in-range code from one that must clear the selection.
                case "TONE_AMPLITUDE":
                    {
                        updateADIComboBox_MaxValue_ClearSel(maximComboBoxTONEAMP, value, (int)Enum_TONE_AMPLITUDE.TONE_AMPLITUDE_0DBFS);
                        break;
                    }
                case "NG_MUTE_THRESH":
                    {
                        updateADIComboBox_MaxValue_ClearSel(maximComboBoxMUTETHRESH, value, (int)Enum_MUTE_THRESH.MUTE_THRESH_10LSBS);
                        break;
                    }
                case "NG_UNMUTE_THRESH":
                    {
                        updateADIComboBox_MaxValue_ClearSel(maximComboBoxUNMUTETHRESH, value, (int)Enum_UNMUTE_THRESH.UNMUTE_THRESH_10LSBS);
                        break;
                    }
                // TONE_DC has no list; it is shown as a voltage, which needs the amplifier A
                // full-scale voltage that AMPA_SPK_GAIN_MAX selects.
                case "TONE_DC":
                    {
                        double OutputFullScale;

                        // The current AMPA_SPK_GAIN_MAX value is read from the register map each
                        // time, so the shown voltage follows whatever gain setting is stored there
                        // now.
                        switch ((int)EVKitGUI.DUTRegMap.BitFields["AMPA_SPK_GAIN_MAX"].Value)
                        {
                            #region AMPA_SPK_GAIN_MAX
                            // Each case only sets OutputFullScale, the voltage that a full-scale
                            // code maps to. The same table appears in customEventHandler, and the
                            // two must stay identical or the voltage shown and the code written
                            // will disagree.
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n9P54dBFS:
                                {
                                    OutputFullScale = 2.98;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n8P54dBFS:
                                {
                                    OutputFullScale = 3.35;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n7P54dBFS:
                                {
                                    OutputFullScale = 3.76;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n6P54dBFS:
                                {
                                    OutputFullScale = 4.22;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n5P51dBFS:
                                {
                                    OutputFullScale = 4.73;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n4P54dBFS:
                                {
                                    OutputFullScale = 5.31;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n3P54dBFS:
                                {
                                    OutputFullScale = 5.96;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n2P53dBFS:
                                {
                                    OutputFullScale = 6.68;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n1P54dBFS:
                                {
                                    OutputFullScale = 7.50;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n0P54dBFS:
                                {
                                    OutputFullScale = 8.41;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_0dBFS:
                                {
                                    OutputFullScale = 9.44;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_1dBFS:
                                {
                                    OutputFullScale = 10.59;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_2dBFS:
                                {
                                    OutputFullScale = 11.88;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_3dBFS:
                                {
                                    OutputFullScale = 13.33;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_4dBFS:
                                {
                                    OutputFullScale = 14.96;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_5dBFS:
                                {
                                    OutputFullScale = 16.79;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_6dBFS:
                                {
                                    OutputFullScale = 18.83;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_7dBFS:
                                {
                                    OutputFullScale = 21.13;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_8dBFS:
                                {
                                    OutputFullScale = 23.71;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_8P52dBFS:
                                {
                                    OutputFullScale = 26.60;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_10dBFS:
                                {
                                    OutputFullScale = 29.85;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_11dBFS:
                                {
                                    OutputFullScale = 33.49;
                                    break;
                                }
                            #endregion
                            // A gain code not in the table leaves the voltage unknown. The box is
                            // blanked and true is still returned, so the update counts as handled.
                            default:
                                {
                                    textBoxTONEDC.Text = "";
                                    return true;
                                }
                        }

                        //sign extend
                        if ((value >> 23) == 1)
                        {
                            // TONE_DC holds a 24-bit two's-complement code. When bit 23 is set,
                            // filling the top byte makes the int negative. For example, 0x800000
                            // becomes 0xFF800000, which is -8388608.
                            value = unchecked((int)0xFF000000) | value;
                        }

                        // The code is divided by 2^23 - 1 = 8388607 and scaled by the full scale.
                        // With OutputFullScale 9.44, the code 0x400000 (4194304) gives about 0.5 ×
                        // 9.44, shown as "4.72V".
                        textBoxTONEDC.Text = ((value / (Math.Pow(2, 23) - 1)) * OutputFullScale).ToString("F2") + "V";
                        break;
                    }
                default:
                    {
                        // Returning false hands bit fields this form does not list back to the
                        // base class's own handling.
                        return false;
                    }
            }

            return true; //returns true if you did update the controls
        }

        /// <summary>
        /// Turns the text typed in the DC level box into a TONE_DC code. The result is sent with
        /// RaiseBitFieldChanged here rather than returned through value, which stays 0 on every
        /// path except a text that does not parse.
        /// </summary>
        protected override bool customEventHandler(object sender, string bfName, out int value)
        {
            // The out parameter must be set on every path, including the early returns below.
            value = 0;

            switch (bfName)
            {
                case "TONE_DC":
                    {
                        double OutputFullScale;

                        // This lookup must give the same full scale as the one in
                        // customUpdateControl, so that writing a voltage and reading it back
                        // round-trips.
                        switch ((int)EVKitGUI.DUTRegMap.BitFields["AMPA_SPK_GAIN_MAX"].Value)
                        {
                            #region AMPA_SPK_GAIN_MAX
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n9P54dBFS:
                                {
                                    OutputFullScale = 2.98;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n8P54dBFS:
                                {
                                    OutputFullScale = 3.35;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n7P54dBFS:
                                {
                                    OutputFullScale = 3.76;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n6P54dBFS:
                                {
                                    OutputFullScale = 4.22;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n5P51dBFS:
                                {
                                    OutputFullScale = 4.73;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n4P54dBFS:
                                {
                                    OutputFullScale = 5.31;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n3P54dBFS:
                                {
                                    OutputFullScale = 5.96;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n2P53dBFS:
                                {
                                    OutputFullScale = 6.68;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n1P54dBFS:
                                {
                                    OutputFullScale = 7.50;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_n0P54dBFS:
                                {
                                    OutputFullScale = 8.41;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_0dBFS:
                                {
                                    OutputFullScale = 9.44;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_1dBFS:
                                {
                                    OutputFullScale = 10.59;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_2dBFS:
                                {
                                    OutputFullScale = 11.88;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_3dBFS:
                                {
                                    OutputFullScale = 13.33;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_4dBFS:
                                {
                                    OutputFullScale = 14.96;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_5dBFS:
                                {
                                    OutputFullScale = 16.79;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_6dBFS:
                                {
                                    OutputFullScale = 18.83;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_7dBFS:
                                {
                                    OutputFullScale = 21.13;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_8dBFS:
                                {
                                    OutputFullScale = 23.71;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_8P52dBFS:
                                {
                                    OutputFullScale = 26.60;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_10dBFS:
                                {
                                    OutputFullScale = 29.85;
                                    break;
                                }
                            case (int)Enum_AMPA_SPK_GAIN_MIN.AMPA_SPK_CLIP_11dBFS:
                                {
                                    OutputFullScale = 33.49;
                                    break;
                                }
                            #endregion
                            // With no full-scale voltage known, nothing is sent: the box is
                            // cleared and the event is reported as handled.
                            default:
                                {
                                    textBoxTONEDC.Text = "";
                                    return true;
                                }
                        }

                        double volts;

                        try
                        {
                            // The text is read through controls_Dict under the TONE_DC name. A
                            // trailing "V" such as the one customUpdateControl adds is stripped
                            // first, so "4.72V" parses as 4.72 in the current culture.
                            volts = Convert.ToDouble(controls_Dict[bfName].Text.Replace("V", ""));
                        }
                        catch (FormatException) //return current HW value if we can't convert num
                        {
                            // Text that does not parse rewrites the box from the value already in
                            // the register map and sends nothing. Unlike customUpdateControl, this
                            // path does not sign-extend before scaling.
                            value = (int)EVKitGUI.DUTRegMap.BitFields[bfName].Value;
                            volts = (value * OutputFullScale) / (Math.Pow(2, 23) - 1);

                            textBoxTONEDC.Text = volts.ToString("F2") + "V";
                            return true;
                        }

                        // Inputs beyond ±OutputFullScale are clamped, and the extreme 24-bit codes
                        // are sent directly rather than computed.
                        if (volts > OutputFullScale)
                        {
                            volts = OutputFullScale;
                            // 0x7FFFFF is the largest positive 24-bit code, and maps back to
                            // exactly +OutputFullScale.
                            RaiseBitFieldChanged(bfName, 0x7FFFFF, CommManager.RegisterSpace.DUT);
                        }
                        else if (volts < -OutputFullScale)
                        {
                            volts = -OutputFullScale;
                            // 0x800000 is the most negative 24-bit code. After sign extension it
                            // reads back as -8388608 / 8388607 × full scale, which displays as
                            // -OutputFullScale to two decimals.
                            RaiseBitFieldChanged(bfName, 0x800000, CommManager.RegisterSpace.DUT);
                        }
                        else
                        {
                            // The cast truncates toward zero. With full scale 9.44, an input of
                            // 2.0 gives 2 / 9.44 × 8388607 ≈ 1777247.2, which becomes 1777247. A
                            // negative input gives a negative int.
                            value = (int)((volts / OutputFullScale) * (Math.Pow(2, 23) - 1));
                            RaiseBitFieldChanged(bfName, value, CommManager.RegisterSpace.DUT);
                        }

                        // The box is rewritten in the same two-decimal format customUpdateControl
                        // uses, showing the clamped voltage when the input was out of range.
                        textBoxTONEDC.Text = volts.ToString("F2") + "V";
                        break;
                    }
                default:
                    {
                        // Only TONE_DC is converted here; every other field falls back to the base
                        // class.
                        return false;
                    }
            }

            return true;
        }

        //use when trying to disable or manipulate particular controls based on a BF state
        protected override void handleControlDependencies(string bfName, long data)
        {
            // Changes only the Enabled state of controls, never bit-field values. Bit fields not
            // listed here leave every control as it is.
            switch (bfName)
            {
                case "TONE_CONFIG":
                    {
                        switch (data)
                        {
                            // Only the custom DC mode uses the typed DC level, and no DC mode uses
                            // the tone amplitude.
                            case (int)Enum_TONE_CONFIG.TONE_CONFIG_CUSTOM_DC_LEVEL:
                                {
                                    textBoxTONEDC.Enabled = true;
                                    maximComboBoxTONEAMP.Enabled = false;

                                    break;
                                }
                            // The fixed DC modes need neither a typed level nor an amplitude, so
                            // both inputs are locked.
                            case (int)Enum_TONE_CONFIG.TONE_CONFIG_OFFSET_TONE_DC_0_CODE:
                            case (int)Enum_TONE_CONFIG.TONE_CONFIG_OFFSET_TONE_DC_POSITIVE_FULLSCALE_DIV2:
                            case (int)Enum_TONE_CONFIG.TONE_CONFIG_OFFSET_TONE_DC_NEGATIVE_FULLSCALE_DIV2:
                                {
                                    textBoxTONEDC.Enabled = false;
                                    maximComboBoxTONEAMP.Enabled = false;
                                    break;
                                }
                            // The tone modes use the amplitude list, and the DC level box has no
                            // effect in them.
                            case (int)Enum_TONE_CONFIG.TONE_CONFIG_SINGLE_TONE_1kHz:
                            case (int)Enum_TONE_CONFIG.TONE_CONFIG_SINGLE_TONE_FSby4:
                            case (int)Enum_TONE_CONFIG.TONE_CONFIG_SINGLE_TONE_FSby6:
                                {
                                    textBoxTONEDC.Enabled = false;
                                    maximComboBoxTONEAMP.Enabled = true;
                                    break;
                                }
                            // Unknown mode codes keep the current enabled states rather than
                            // guessing.
                            default:
                                {
                                    break;
                                }
                        }
                        break;
                    }
                case "TONE_EN":
                    {
                        // Any TONE_EN value other than 1 re-enables the pink noise toggle.
                        if (data == 1) //cannot generate noise source
                        {
                            maximToggleButtonPNEN.Enabled = false;
                        }
                        else
                        {
                            maximToggleButtonPNEN.Enabled = true;
                        }
                        break;
                    }
                case "PINK_NOISE_EN":
                    {
                        // Disabling the whole group also disables the tone enable toggle, which
                        // sits inside it. This pairs with the TONE_EN case so that at most one
                        // generator can be turned on from this form.
                        if (data == 1)
                        {
                            maximGroupBoxTG.Enabled = false;
                        }
                        else
                        {
                            maximGroupBoxTG.Enabled = true;
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Reports which bit fields carry a given restriction. Only the two generator enables are
        /// flagged, and only for the "EN" restriction.
        /// </summary>
        protected override bool checkBitFieldHasRestrictions(string bfName, string restrictionBitFieldName)
        {
            switch (restrictionBitFieldName)
            {
                // The same two fields that lock each other out in handleControlDependencies are
                // the ones reported here.
                case "EN":
                    {
                        if (bfName == "TONE_EN" || bfName == "PINK_NOISE_EN")
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // Every other restriction name applies to no field on this form.
                default:
                    {
                        return false;
                    }
            }
        }
    }
}
