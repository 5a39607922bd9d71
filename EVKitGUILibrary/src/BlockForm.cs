/*
 * Binds WinForms controls to named bit fields in register maps and keeps the two in step in both
 * directions. Controls come in by three routes: parseFormForControls collects tagged controls by
 * name into controls_Dict and textBox_Dict, AddGenericMapping pairs controls with a bit field and
 * register space, and AddCustomBitField/AddCustomControl attach handlers. RegisterControlEvents
 * then subscribes the event handlers to whatever those routes produced, so it must run after them.
 * A user change flows through maximControl_Changed or textBox_Enter into genericEventHandler,
 * which turns control state into an int and raises BitFieldChanged. A register change flows back
 * through UpdateBitField into genericUpdateControl or the combo box and track bar helpers. Derived
 * forms override the virtual hooks for custom handling, dependencies and restrictions.
 */
using EVKitGUILibrary;
using CommManager;
using LookAndFeel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static EVKitGUILibrary.BitFieldControlMap;

namespace EVKitGUILibrary
{
    public class BlockForm : Form
    {
        /// <summary>
        /// Pairs controls with a (bit field name, register space) and is looked up both ways: by
        /// control when the user changes it, and by bit field when the register value changes.
        /// </summary>
        private readonly BitFieldControlMap genericMap = new BitFieldControlMap();
        /// <summary>
        /// Actions run by UpdateBitField when the keyed bit field is refreshed. A field can have
        /// one of these with or without a control in genericMap. Keys must be unique because
        /// AddCustomBitField uses Dictionary.Add.
        /// </summary>
        private readonly Dictionary<(string, RegisterSpace), Action> customBitFieldHandlers;
        /// <summary>
        /// Actions run by maximControl_Changed when the keyed control changes. They take no
        /// arguments, so the handler must read the control itself.
        /// </summary>
        private readonly Dictionary<Control, Action> customControlHandlers;
        /// <summary>
        /// Tag text to control, filled by parseFormForControls and parseDataGridView. Entries here
        /// count as DUT bit fields in BitFields and drive the name-based fallback paths.
        /// </summary>
        protected Dictionary<string, Control> controls_Dict;
        /// <summary>
        /// Editable tagged text boxes found while parsing. They get extra Enter-key and click
        /// handlers in RegisterControlEvents and are copied into controls_Dict at the end of
        /// parseFormForControls.
        /// </summary>
        protected Dictionary<string, TextBox> textBox_Dict;
        /// <summary>
        /// Entries listed here are filtered out of BitFields, so UpdateAllBitFields skips them and
        /// UpdateBitField returns early for them.
        /// </summary>
        protected List<(string, RegisterSpace)> hiddenBitFields;
        /// <summary>
        /// Controls listed here are filtered out of _Controls, so RegisterControlEvents does not
        /// subscribe to their events.
        /// </summary>
        protected List<Control> hiddenControls;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// One tooltip shared by every mapped control. maximControl_MouseHover rewrites its title,
        /// text and Active flag on each hover.
        /// </summary>
        private ToolTip hint = new ToolTip();

        /// <summary>
        /// Raised through RaiseBitFieldChanged with the new value whenever a control change is
        /// converted to a bit field value.
        /// </summary>
        public event BitFieldChangedHandler BitFieldChanged;
        public event RequestBitFieldReadHandler RequestBitFieldRead;
        public event MCLKChangedEventHandler MCLKChanged;

        // Lists exposed for iteration:

        public IEnumerable<(string, RegisterSpace)> BitFields
        {
            get
            {
                // Names collected by tag have no register space of their own, so they are all
                // treated as DUT fields.
                List<(string, RegisterSpace)> bfs = controls_Dict.Keys.Select(x => (x, RegisterSpace.DUT)).ToList();
                // Union removes duplicates, so a field that is both tagged and in genericMap or
                // the custom handlers appears once. The list is rebuilt on every access.
                bfs = genericMap.BitFields.Union(customBitFieldHandlers.Keys).Union(bfs).ToList();

                // Hiding is applied last, so it wins over every route that added the field.
                bfs.RemoveAll(x => { return hiddenBitFields.Contains(x); });

                return bfs;
            }
        }

        public IEnumerable<Control> _Controls
        {
            get
            {
                // Same merge as BitFields: tagged controls, generically mapped controls and
                // custom-handler controls, deduplicated and then filtered by hiddenControls.
                List<Control> ctrls = controls_Dict.Values.Union(genericMap.Controls).Union(customControlHandlers.Keys).ToList();

                ctrls.RemoveAll(x => { return hiddenControls.Contains(x); });

                return ctrls;
            }
        }

        // - METHODS - 
        public BlockForm()
        {
            // InitializeComponent runs before the collections are created. It only sets form
            // properties and hooks FormClosing, so it does not touch them.
            InitializeComponent();

            controls_Dict = new Dictionary<string, Control>();
            textBox_Dict = new Dictionary<string, TextBox>();
            genericMap = new BitFieldControlMap();
            customBitFieldHandlers = new Dictionary<(string, RegisterSpace), Action>();
            customControlHandlers = new Dictionary<Control, Action>();
            hiddenBitFields = new List<(string, RegisterSpace)>();
            hiddenControls = new List<Control>();

        }


        /// <summary>
        /// Subscribes the change, click, hover and enter handlers to the controls known at the time
        /// of the call. Controls mapped later get no handlers, and a second call adds each handler
        /// again.
        /// </summary>
        protected void RegisterControlEvents()
        {
            foreach (Control c in _Controls)
            {
                // Register this first so it catches change events
                c.Validating += new CancelEventHandler(maximControl_Validating);

                switch (c)
                {
                    case ADICheckBox theControl:
                        theControl.Click += maximControl_Changed;
                        theControl.MouseDown += maximControl_Clicked;
                        theControl.MouseHover += maximControl_MouseHover;
                        theControl.MouseEnter += maximControl_MouseEnter;
                        break;

                    case ADIComboBox _theControl:
                        _theControl.SelectedIndexChanged += maximControl_Changed;
                        _theControl.DropDown += maximControl_Clicked;
                        _theControl.MouseHover += maximControl_MouseHover;
                        _theControl.MouseEnter += maximControl_MouseEnter;
                        break;

                    case ADIRadioButton theControl:
                        // A tagged radio button stands for a whole group. Each radio sibling under
                        // the same parent gets the handlers, so the group can report its value
                        // through whichever button is clicked.
                        if (controls_Dict.ContainsValue(c)) // only perform this extra subroutine if 1 radio button might actually represent multiple bit-fields (this means GUI code won't need double registration calls)
                        {
                            foreach (var parentC in c.Parent.Controls) // iterate through siblings as well to make sure we don't register the same event twice. GUI code doesn't need to double-register
                            {
                                if (parentC is ADIRadioButton sibling) // parent is the group box
                                {
                                    sibling.Click += maximControl_Changed;
                                    sibling.MouseDown += maximControl_Clicked;
                                    sibling.MouseHover += maximControl_MouseHover;
                                    sibling.MouseEnter += maximControl_MouseEnter;
                                }
                            }
                        }
                        else
                        {
                            theControl.Click += maximControl_Changed;
                            theControl.MouseDown += maximControl_Clicked;
                            theControl.MouseHover += maximControl_MouseHover;
                            theControl.MouseEnter += maximControl_MouseEnter;
                        }
                        break;
                    case ADIToggleButton _theControl:
                        _theControl.Click += maximControl_Changed;
                       _theControl.MouseDown += maximControl_Clicked;
                       _theControl.MouseHover += maximControl_MouseHover;
                       _theControl.MouseEnter += maximControl_MouseEnter;
                        break;
                    // ADIHTrackBar reports changes through TrackBarScroll, so that event is used
                    // in place of Click.
                    case ADIHTrackBar _theControl: // has no click event
                        _theControl.TrackBarScroll += maximControl_Changed;
                        _theControl.MouseDown += maximControl_Clicked;
                        _theControl.MouseHover += maximControl_MouseHover;
                        _theControl.MouseEnter += maximControl_MouseEnter;
                        break;

                    case ADIButton _theControl:
                        _theControl.Click += maximControl_Changed;
                       _theControl.MouseDown += maximControl_Clicked;
                       _theControl.MouseHover += maximControl_MouseHover;
                       _theControl.MouseEnter += maximControl_MouseEnter;
                        break;

                    // KeyPress fires for every key, and maximControl_Changed ignores all but
                    // Enter.
                    case TextBox _theControl:
                        _theControl.KeyPress += maximControl_Changed;
                        _theControl.MouseDown += maximControl_Clicked;
                        _theControl.MouseHover += maximControl_MouseHover;
                        _theControl.MouseEnter += maximControl_MouseEnter;
                        break;
                }
            }

            // Editable tagged text boxes get Enter handling and hex selection on click in addition
            // to whatever the loop above attached.
            foreach (TextBox tb in textBox_Dict.Values)
            {
                tb.Validating += new CancelEventHandler(maximControl_Validating);
                tb.KeyPress += textBox_Enter;
                tb.MouseClick += textBox_MouseClick;
                tb.MouseDown += maximControl_Clicked;
                tb.MouseHover += maximControl_MouseHover;
                tb.MouseEnter += maximControl_MouseEnter;
            }
        }

        /// <summary>
        /// The register space is left to BitFieldControlMap.Add.
        /// </summary>
        protected void AddGenericMapping(string bfName, Control control)
        {
            genericMap.Add(bfName, control);
        }
        /// <summary>
        /// Radio buttons need their parent set, because the whole sibling group is mapped to the
        /// same bit field and space.
        /// </summary>
        protected void AddGenericMapping(string bfName, RegisterSpace registerSpace, Control control)
        {
            //since we check the checked property on ADIRadioButton controls to know which one was checked, we have to register all of the radio buttons in the group box, not just the one that was checked at startup...
            if (control is ADIRadioButton)
            {
                foreach(var c in control.Parent.Controls)
                {
                    if(c is ADIRadioButton radioButtonControl)
                    {
                        genericMap.Add(bfName, registerSpace, radioButtonControl);
                    }
                }
            }
            else
            {
                genericMap.Add(bfName, registerSpace, control);
            }
            
        }
        /// <summary>
        /// Maps an explicit list of radio buttons to one bit field. Use it when the buttons for a
        /// field do not share a parent, or share one with buttons for other fields.
        /// </summary>
        protected void AddGenericMapping(string bfName, List<ADIRadioButton> controls) // for when multiple radio buttons are assigned to one bitfield
        {
            foreach (ADIRadioButton c in controls)
                genericMap.Add(bfName, c);
        }
        protected void AddGenericMapping(string bfName, RegisterSpace registerSpace, List<ADIRadioButton> controls) // for when multiple radio buttons are assigned to one bitfield
        {
            foreach (ADIRadioButton c in controls)
                genericMap.Add(bfName, registerSpace, c);
        }
        /// <summary>
        /// The handler runs on every UpdateBitField for this field and space. When no control is
        /// mapped, it stops the name-based fallback.
        /// </summary>
        protected void AddCustomBitField(string bfName, RegisterSpace registerSpace, Action handler)
        {
            customBitFieldHandlers.Add((bfName, registerSpace), handler);
        }
        /// <summary>
        /// The handler runs when this control changes. It also stops the tag-based fallback in
        /// maximControl_Changed.
        /// </summary>
        protected void AddCustomControl(Control ctrl, Action handler)
        {
            customControlHandlers.Add(ctrl, handler);
        }

        // Events:
        protected void Form_Closing(Object sender, FormClosingEventArgs e) //Change the behaviour of the 'X' form closing button to hide the form instead of disposing it
        {
            // Cancelling the close keeps the form and its event subscriptions alive, so it can be
            // shown again later with the same state.
            this.Hide();
            e.Cancel = true;
        }
        protected void textBox_Enter(Object sender, KeyPressEventArgs e)
        {
            // Only Enter commits a text box value. Other keys are left for normal typing.
            if (e.KeyChar == '\r')
            {

                if (sender is TextBox textBox)
                {
                    // The generic path runs only for mapped text boxes. customTextBoxHandler is
                    // still called for every text box, whatever the result of the generic path.
                    if (genericMap.Controls.Contains(textBox))
                        genericEventHandler(textBox, genericMap[textBox].Item1, out int val, genericMap[textBox].Item2);
                    customTextBoxHandler(sender);
                    TextBoxSelectHex(sender);
                    // Marks the Enter key as handled so the TextBox does not process the carriage
                    // return itself.
                    e.Handled = true;
                }
            }
        }

        protected void textBox_MouseClick(Object sender, MouseEventArgs e)
        {
            TextBoxSelectHex(sender);
        }
        private void TextBoxSelectHex(Object comp)
        {
            // MaxLength is rounded up to an even count of hex digits, and the selection starts
            // after a "0x" prefix. Example: MaxLength 5 and text "0x1F" give maxTextLength 6 and
            // Select(2, 6).
            TextBox textBox = (TextBox)comp;
            int maxTextLength;
            if ((textBox.MaxLength % 2) > 0)
            {
                maxTextLength = textBox.MaxLength + 1;
            }
            else
            {
                maxTextLength = textBox.MaxLength;
            }
            int selStart;
            if (textBox.Text.Contains("0x"))
            {
                selStart = 2;
            }
            else
            {
                selStart = 0;
            }
            int selLen = (maxTextLength - selStart);
            textBox.Select(selStart, selLen);
        }

        protected virtual void maximControl_Clicked(Object sender, EventArgs e)
        {
            // A control without a Tag yields an empty name, which is passed on to
            // checkBitFieldHasRestrictions.
            string bfName = (((Control)sender).Tag ?? "").ToString();

            if (EVKitGUI.GlobalEnableName != null)
            {
                // Locking applies only while the global enable bit field in the DUT map is
                // non-zero, and only for fields that the derived form reports as restricted by it.
                if ((EVKitGUI.DUTRegMap.BitFields[EVKitGUI.GlobalEnableName].Value != 0) && checkBitFieldHasRestrictions(bfName, EVKitGUI.GlobalEnableName))
                {
                    if ((sender is ADIRadioButton) && ((ADIRadioButton)(sender as ADIRadioButton)).Checked == true)
                    {
                        return; // Allow them to click back to the active radio button (this makes them always visible)
                    }

                    MessageBox.Show("This control is locked. Disable the device to unlock.");
                    if (sender is ADIComboBox)
                    {
                        // The drop-down is already open when the DropDown event fires, so Esc is
                        // sent to close it after the message.
                        SendKeys.Send("{esc}"); //closes the combobox dropdown
                    }
                }
            }
        }
        protected virtual void maximControl_Validating(Object sender, CancelEventArgs e)
        {
            // Use this function to validate user choices before they are
            //  passed to the above selection events. (Optional)
        }
        protected virtual void maximControl_Changed(Object sender, EventArgs e)
        {
            // Skips selection changes while the combo box has its index-changed event disabled.
            if (sender is ADIComboBox && (sender as ADIComboBox).IndexChangedEventIsDisabled()) return; //don't raise selection event if index changed event has been disabled
            if (e is KeyPressEventArgs && (e as KeyPressEventArgs).KeyChar != '\r') return; // Don't process non-enter key presses from text boxes. If we allow the combo box navigation keys to be processed twice, the behaviour becomes confusing

            if (sender is Control c)
            {
                bool hasHandler = false;
                // Handler order: the generic mapping first, then any custom control action, and
                // both can run for one control. The tag-based path below runs only when neither
                // exists.
                if (genericMap.Controls.Contains(c)) // attempt generic handling
                {
                    genericEventHandler(c, genericMap[c].Item1, out int val, genericMap[c].Item2);
                    hasHandler = true;
                }
                if (customControlHandlers.ContainsKey(c))
                {
                    customControlHandlers[c]();
                    hasHandler = true;
                }
                // attempt handling based on name, if the previous two methods didn't work
                string bfName = (c.Tag ?? "").ToString();
                if (!hasHandler && controls_Dict.Keys.Contains(bfName))
                {
                    // Derived forms get the first chance through customEventHandler. Otherwise the
                    // generic conversion runs with the DUT space by default, and its value feeds
                    // handleControlDependencies.
                    if (!customEventHandler(sender, bfName, out int value)) // attempt custom handler, if that doesn't exist, fall back to generic...
                        genericEventHandler(sender, bfName, out value);
                    handleControlDependencies(bfName, value); // Update dependencies for named bitfields
                }
            }
        }
        protected virtual void maximControl_MouseHover(Object sender, EventArgs e)
        {
            if (sender is ADIToggleButton || sender is ADICheckBox ||
                sender is ADIRadioButton || sender is ADIButton ||
                sender is ADIComboBox || sender is ADIHTrackBar ||
                sender is ADICheckBox || sender is TextBox)
            {
                // IsRestricted is an extension on Control that is not declared in this class.
                if (((Control)sender).IsRestricted())
                {
                    return; // Don't provide tooltip data when mouse hovers over restricted control
                }

                string temp = (((Control)sender).Tag ?? "").ToString();
                // A tag can be mapped to a different display name for the tooltip.
                if (EVKitGUI.DUTRegMap.RenamedBitFields.ContainsKey(temp))
                    temp = EVKitGUI.DUTRegMap.RenamedBitFields[temp];

                int headLength = 0;
                // An empty tag means the control is known only through genericMap, so its name and
                // register space come from there.
                if (temp == "")
                {
                    (string bfName, RegisterSpace registerSpace) = genericMap[(Control)sender];
                    // Tooltips for non-DUT spaces are shown only in GUI test mode. The flag stays
                    // set for later hovers on other controls.
                    hint.Active = registerSpace == RegisterSpace.DUT || EVKitGUI.GUITestMode;
                    if (bfName == "") return;
                    string bank = "";

                    // Appends a bank label for two of the register spaces. Other spaces get no
                    // suffix.
                    switch (registerSpace)
                    {
                        case RegisterSpace.SWMaster:
                            bank = " [SW Manager]";
                            break;
                        case RegisterSpace.AUDINT:
                            bank = " [AUDINT]";
                            break;

                    }

                    temp += $"{bfName}{bank}" + '\n';
                    ++headLength;
                    if (headLength == 0) return;
                }

                hint.ToolTipTitle = "Bit Field" + (headLength > 1 ? "(s)" : "");
                hint.SetToolTip((Control)sender, temp);
            }
        }
        private void maximControl_MouseEnter(Object sender, EventArgs e)
        {
            // Each time the mouse enters a restricted control, a separate tooltip is created that
            // explains the lock.
            if (((Control)sender).IsRestricted())
            {
                ToolTip restrict = new ToolTip();
                restrict.ToolTipTitle = "Restricted";
                restrict.SetToolTip((Control)sender, "Disable the device to change this parameter.");
            }
        }

        // Control State Updating
        public void UpdateAllBitFields()
        {
            // BitFields is evaluated once here, giving a snapshot of the fields to refresh. Each
            // UpdateBitField call rebuilds it again for its own membership check.
            foreach ((string name, RegisterSpace registerSpace) in BitFields)
                UpdateBitField(name, registerSpace);
        }
        public virtual void UpdateBitField(string bfName, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            // Names not collected by any route are ignored silently, so callers can broadcast
            // every changed field to every block form.
            if (!BitFields.Contains((bfName, registerSpace)))
                return; // exit if the bitfield isn't one that the block has a control for

            int value; // Get the value of the bit field from the control collection
            try
            {
                // The register value is cast to int before it reaches any control. A missing
                // register space or bit field name turns into an ArgumentException below.
                value = (int)EVKitGUI.RegMaps[registerSpace].BitFields[bfName].Value;
            }
            catch(KeyNotFoundException)
            {
                throw new ArgumentException("The bit field name, " + bfName + ", does not exist in the Bit Field Collection.");
            }

            bool customUpdates = false;
            // Example: a field that is in genericMap and also has a custom action gets both the
            // generic control update and the action, and skips the name-based path.
            if (genericMap.BitFields.Contains((bfName, registerSpace))) // attempt generic handling for bitfields paired with GUI controls
            {
                genericUpdateControl(bfName, value, genericMap[(bfName, registerSpace)]);
                customUpdates = true;
            }
            // still perform the custom handling afterwards, if it exists (irregardless of if a control exists or not, just nothing wrong with performing custom updates)
            if (customBitFieldHandlers.ContainsKey((bfName, registerSpace)))
            {
                customBitFieldHandlers[(bfName, registerSpace)]();
                customUpdates = true;
            }
            
            if(!customUpdates) //if this bitfield doesn't exist in the generic map, attempt handling based on name. Perform generic handling if that fails... 
            {
                // Gives the derived form a chance to update the control for the tagged name. If it
                // returns false, genericUpdateControl looks the control up in controls_Dict by
                // name.
                if (!customUpdateControl(bfName, value)) //generic was done above since you could have BF's not in the generic map which still have controls associated with them
                    genericUpdateControl(bfName, value);
            }
            
            // Runs on every successful update, whichever path handled the control.
            handleControlDependencies(bfName, value); // Update dependencies for named bitfields
        }
        public virtual bool UpdateMCLK(double frequency)
        {
            return false; //not all extending forms need to use/update the 202 clock frequency
        }
        public virtual void UpdateComponentVisibility(bool testModeActivated, string variant = null) //not all extending forms need to update component visibility
        {
            
        }
        /// <summary>
        /// The getter always reports false. The setter only changes visibility and stores nothing.
        /// </summary>
        public virtual bool TestMode
        {
            get { 
                return false;
            }
            set {
                foreach (KeyValuePair<string, Control> kvp in controls_Dict)
                {
                    KeyValuePair<string, Control> kvpParent = kvp;
                    // For a radio button, the visibility change is applied to its parent
                    // container, so the whole group is shown or hidden.
                    if (kvp.Value is ADIRadioButton)
                    {
                        kvpParent = new KeyValuePair<string, Control>(kvp.Key, kvp.Value.Parent);
                    }

                    if (EVKitGUI.DUTRegMap.ExcludedBitFields.Contains(kvp.Key))
                    {
                        // Example: an excluded field is hidden when test mode is set to true, and
                        // shown again when it is set to false.
                        kvpParent.Value.Visible = !value; //invert the value since we only want to hide the component when in test mode
                    }
                    else //if we enter test mode we want to make sure we update the active mode based bitfields to be visible in case we swap GUI's (which move when in test mode)
                    {
                        // Non-excluded fields are forced visible in both modes.
                        kvpParent.Value.Visible = true; 
                    }
                }
            }
            
        }
        // handle backgrounds needed by specific devices
        public virtual byte DisplayedRevID { get; set; }

        // Abstract methods: (to be implemented in the implementing class)
        protected virtual bool customUpdateControl(string bfName, int value)
        {
            return false; //custom behaviour not implemented
        }
        /// <summary>
        /// Override to convert a tagged control's state into a value and raise the change.
        /// Returning true skips genericEventHandler, and the value is passed to
        /// handleControlDependencies.
        /// </summary>
        protected virtual bool customEventHandler(object sender, string bfName, out int value)
        {
            value = 0;
            return false; //nothing was handled
        }
        /// <summary>
        /// Called after each update or tag-based change with the field name and its new value, so
        /// derived forms can update related controls.
        /// </summary>
        protected virtual void handleControlDependencies(string bfName, long data) // Update inactive bitfields
        {
        }
        /// <summary>
        /// Called on every Enter in a registered text box, after any generic handling. The return
        /// value is not used by the caller.
        /// </summary>
        protected virtual bool customTextBoxHandler(Object sender) //generic impelmentation is the generic event handler...
        {
            return false;
        }

        /// <summary>
        /// Override to report that bfName is locked while restrictionBitFieldName is non-zero. The
        /// base version never locks anything.
        /// </summary>
        protected virtual bool checkBitFieldHasRestrictions(string bfName, string restrictionBitFieldName)
        {
            return false;
        }

        // - GENERICS -
        protected void parseFormForControls()
        {
            // Only GroupBox and ADIGroupBox containers are searched recursively. Any other
            // container goes to parseControl, which ignores it, so its children are not collected.
            foreach (Control c in this.Controls)
            {
                switch (c)
                {
                    case GroupBox gbox:
                        parseGroupBox(gbox.Controls);
                        break;
                    case ADIGroupBox gbox:
                        parseGroupBox(gbox.Controls);
                        break;
                    default:
                        parseControl(c);
                        break;
                }
            }

            // Text boxes are added last, and only under names not already taken, so a tagged
            // control of another type keeps the name.
            foreach (var kvp in textBox_Dict)
            {
                if (!controls_Dict.ContainsKey(kvp.Key))
                    controls_Dict.Add(kvp.Key, kvp.Value);
            }
        }

        private void parseGroupBox(Control.ControlCollection gbox)
        {
            foreach (Control c in gbox)
            {
                switch (c)
                {
                    case GroupBox gbox2:
                        parseGroupBox(gbox2.Controls);
                        break;
                    case ADIGroupBox gbox2:
                        parseGroupBox(gbox2.Controls);
                        break;
                    default:
                        parseControl(c);
                        break;
                }
            }
        }

        private void parseControl(Control comp)
        {
            string tag;
            switch (comp)
            {
                case ADICheckBox checkBox:
                    // A blank or whitespace-only Tag means the control is not bound to a bit
                    // field.
                    if (checkBox.Tag == null || checkBox.Tag.ToString().Trim() == "")
                        return;
                    tag = checkBox.Tag.ToString();
                    break;
                case ADIToggleButton tglButton:
                    if (tglButton.Tag == null || tglButton.Tag.ToString().Trim() == "")
                        return;
                    tag = tglButton.Tag.ToString();
                    break;
                case ADIComboBox comboBox:
                    if (comboBox.Tag == null || comboBox.Tag.ToString().Trim() == "")
                        return;
                    // DropDownList prevents free text, so SelectedIndex always reflects a list
                    // item or -1.
                    comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                    tag = comboBox.Tag.ToString();
                    break;
                case ADIRadioButton radioButton:
                    if (radioButton.Tag == null || radioButton.Tag.ToString().Trim() == "")
                        return;
                    tag = radioButton.Tag.ToString();
                    break;
                case ADIHTrackBar trackBar:
                    if (trackBar.Tag == null || trackBar.Tag.ToString().Trim() == "")
                        return;
                    tag = trackBar.Tag.ToString();
                    break;
                case ADINumericUpDown updown:
                    if (updown.Tag == null || updown.Tag.ToString().Trim() == "")
                        return;
                    tag = updown.Tag.ToString();
                    break;
                case TextBox textBox:
                    // Read-only text boxes are display-only and never produce changes.
                    if (textBox.ReadOnly)
                        return;
                    if (textBox.Tag == null || textBox.Tag.ToString().Trim() == "")
                        return;
                    tag = textBox.Tag.ToString();
                    // Text boxes go only into textBox_Dict here. Dictionary.Add throws if two
                    // editable text boxes share a tag.
                    textBox_Dict.Add(tag, textBox);
                    // Returning here skips the controls_Dict add below. parseFormForControls
                    // copies the box in at the end.
                    return;
                case ADIButton _aditBtn:
                    if (_aditBtn.Tag == null || _aditBtn.Tag.ToString().Trim() == "")
                        return;
                    tag = _aditBtn.Tag.ToString();
                    break;
                default:
                    return;
            }

            // The first control with a given tag wins, and later duplicates are dropped.
            if (!controls_Dict.ContainsKey(tag))
                controls_Dict.Add(tag, comp);
        }

        /// <summary>
        /// Each cell name is the row Tag followed by the column Tag, and all of them map to the
        /// grid itself. Example: row Tag "CH1_" and column Tag "GAIN" give "CH1_GAIN".
        /// </summary>
        protected void parseDataGridView(DataGridView dgv, List<Tuple<int, int>> rowColExclusions = null) // don't use textbox tags (i.e. they're hard coded), but do you get the idea...
        {

            for (int c = 0; c < dgv.ColumnCount; ++c)
            {
                for (int r = 0; r < dgv.RowCount; ++r)
                {
                    // Each exclusion tuple is (row index, column index).
                    if (rowColExclusions != null && rowColExclusions.Any(x => { return (x.Item1 == r) &&  (x.Item2 == c); }))
                        continue; // skip creating a mapping for a dataGridView field
                    string tag = dgv.Rows[r].Tag.ToString() + dgv.Columns[c].Tag.ToString();
                    if (!controls_Dict.ContainsKey(tag))
                        controls_Dict.Add(tag, dgv);
                }
            }
        }
        // - FUNCTIONS FOR RAISING EVENTS -
        protected void RaiseBitFieldChanged(string bfName, int value, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            // Skipped when no form or manager has subscribed.
            if (BitFieldChanged != null)
                BitFieldChanged(this, bfName, value, registerSpace);
        }
        protected bool RaiseRequestBitFieldRead(string bfName, out int value, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            // With no subscriber, the read reports failure and a value of 0.
            if (RequestBitFieldRead != null)
                return RequestBitFieldRead(this, bfName, out value, registerSpace);
            value = 0;
            return false;
        }
        protected void RaiseMCLKChanged(double frequency)
        {
            if (MCLKChanged != null)
                MCLKChanged(this, frequency);
        }

        // - SPECIFIC EVENT HANDLER CALLERS -
        protected bool genericEventHandler(Object sender, string bfName, out int value, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            if (sender is ADICheckBox)
            {
                value = (((ADICheckBox)sender).Checked == true) ? 1 : 0;
                RaiseBitFieldChanged(bfName, value, registerSpace);
            }
            else if (sender is ADIToggleButton)
            {
                value = (((ADIToggleButton)sender).Checked == true) ? 1 : 0;
                RaiseBitFieldChanged(bfName, value, registerSpace);
            }
            else if (sender is ADIComboBox)
            {
                // The value is the list position, so item order must match the bit field encoding.
                value = ((ADIComboBox)sender).SelectedIndex;
                RaiseBitFieldChanged(bfName, value, registerSpace);
            }
            else if (sender is ADIRadioButton)
            {
                // Each radio button encodes its value in TabIndex. A button reporting that it is
                // now unchecked raises nothing and returns false.
                if (((ADIRadioButton)sender).Checked == true)
                {
                    value = ((Control)sender).TabIndex;
                    RaiseBitFieldChanged(bfName, value, registerSpace);
                }
                else
                {
                    value = 0;
                    return false;
                }
            }
            else if (sender is ADIHTrackBar)
            {
                value = ((ADIHTrackBar)sender).Value;
                RaiseBitFieldChanged(bfName, value, registerSpace);
            }
            else if (sender is TextBox)
            {
                try
                {
                    // Base 16 accepts an optional "0x" prefix. Eight digits with the top bit set
                    // come back negative, for example 0xFFFFFFFF gives -1. An empty box or more
                    // than eight digits gets the same warning as other text.
                    value = Convert.ToInt32(((TextBox)sender).Text, 16);
                    RaiseBitFieldChanged(bfName, value, registerSpace);
                }
                catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentOutOfRangeException)
                {
                    MessageBox.Show("Only hex numbers allowed.");
                    value = 0;
                    return false;
                }
            }
            else if (sender is ADINumericUpDown)
            {
                // ADINumericUpDown.Value is assigned straight to the int result.
                value = ((ADINumericUpDown)sender).Value;
                RaiseBitFieldChanged(bfName, value, registerSpace);
            }
            else
            {
                value = 0;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Example: minValue 2 and index 1 send 3. updateADIComboBox_Offset reverses this.
        /// </summary>
        protected void ADIComboBoxEvent_Offset(ADIComboBox comboBox, int minValue, out int value)
        {
            string bfName = (((Control)comboBox).Tag).ToString();
            value = (comboBox.SelectedIndex + minValue);
            RaiseBitFieldChanged(bfName, value);
        }
        /// <summary>
        /// Removes a gap of reserved values from the list. Example: vSkipRange {4,6}: indexes 0..3
        /// send themselves, and index 4 sends 4+3=7. updateADIComboBox_ValueRange_ClearSel reverses
        /// this.
        /// </summary>
        protected void ADIComboBoxEvent_SkipSeqValues(ADIComboBox comboBox, int[] vSkipRange, out int value)
        {
            string bfName = (((Control)comboBox).Tag).ToString();
            if (comboBox.SelectedIndex > vSkipRange[0] - 1)
                value = (comboBox.SelectedIndex + ((vSkipRange[1] - vSkipRange[0]) + 1));
            else
                value = comboBox.SelectedIndex;
            RaiseBitFieldChanged(bfName, value);
        }
        /// <summary>
        /// Example: minValue 2 and vSkipRange {5,7}: index 2 sends 4, and index 3 is past 5-1-2=2,
        /// so it sends 3+3+2=8.
        /// </summary>
        protected void ADIComboBoxEvent_Offset_SkipSeqValues(ADIComboBox comboBox, int minValue, int[] vSkipRange, out int value)
        {
            string bfName = (((Control)comboBox).Tag).ToString();
            if (comboBox.SelectedIndex > (vSkipRange[0] - 1) - minValue)
                value = (comboBox.SelectedIndex + ((vSkipRange[1] - vSkipRange[0]) + 1)) + minValue;
            else
                value = (comboBox.SelectedIndex + minValue);
            RaiseBitFieldChanged(bfName, value);
        }
        /// <summary>
        /// Example: factor 4 and index 3 send 12. updateADIComboBox_Factor divides it back.
        /// </summary>
        protected void ADIComboBoxEvent_Factor(ADIComboBox comboBox, int factor, out int value)
        {
            string bfName = (((Control)comboBox).Tag).ToString();
            value = (comboBox.SelectedIndex * factor);
            RaiseBitFieldChanged(bfName, value);
        }
        /// <summary>
        /// Example: Maximum 15 and Value 3 send 12. updateMaximTrackBarInv_MaxValue_ClearSel maps
        /// it back to 3.
        /// </summary>
        protected void maximTrackBarHEvent_Invert(ADIHTrackBar hTrackBar, out int value)
        {
            string bfName = (((Control)hTrackBar).Tag).ToString();
            value = hTrackBar.Maximum - hTrackBar.Value;
            RaiseBitFieldChanged(bfName, value);
        }

        // - SPECIFIC CONTROL UPDATE CALLERS -
        protected bool genericUpdateControl(string bfName, int value, Control comp = null) // if comp is null, get control from controls_Dict
        {
            // Without an explicit control, bfName must be a key in controls_Dict, or the indexer
            // throws KeyNotFoundException.
            if (comp == null) comp = controls_Dict[bfName];

            if (comp is ADICheckBox checkBox)
            {
                // Only the value 1 checks the box. Any other value, including 2, clears it.
                checkBox.Checked = value == 1 ? true : false;
            }
            else if (comp is ADIToggleButton toggleButton)
            {
                toggleButton.Checked = value == 1 ? true : false;
            }
            else if (comp is ADIComboBox comboBox)
            {
                // A value past the last item clears the selection.
                if (comboBox.Items.Count <= value)
                    value = -1;
                comboBox.SetSelectedIndex(value);
            }
            else if (comp is ADIRadioButton radioButton)
            {
                // Looks for the sibling whose TabIndex equals the value. Siblings checked before
                // the match are cleared, and the loop stops at the match. If no TabIndex matches,
                // every sibling is cleared.
                foreach (var _cTemp in radioButton.Parent.Controls) 
                {
                    if (_cTemp is ADIRadioButton cTemp)
                    {
                        if (cTemp.TabIndex == value)
                        {
                            cTemp.Checked = true;
                            break;
                        }
                        else
                            cTemp.Checked = false;
                    }
                }
            }
            else if (comp is ADIHTrackBar hTrackBar)
            {
                hTrackBar.Value = value;
            }
            else if (comp is TextBox textBox)
            {
                // Hex digits shown follow MaxLength rounded up to even. Example: MaxLength 3 gives
                // 4, so 26 is shown as "0x001A".
                int maxTextLength;
                if ((textBox.MaxLength % 2) > 0)
                {
                    maxTextLength = textBox.MaxLength + 1;
                }
                else
                {
                    maxTextLength = textBox.MaxLength;
                }
                switch (maxTextLength)
                {
                    case (2): textBox.Text = "0x" + value.ToString("X2"); break;
                    case (4): textBox.Text = "0x" + value.ToString("X4"); break;
                    case (6): textBox.Text = "0x" + value.ToString("X6"); break;
                    case (8): textBox.Text = "0x" + value.ToString("X8"); break;
                    case (10): textBox.Text = "0x" + value.ToString("X10"); break;
                    case (12): textBox.Text = "0x" + value.ToString("X12"); break;
                    case (14): textBox.Text = "0x" + value.ToString("X14"); break;
                    case (16): textBox.Text = "0x" + value.ToString("X16"); break;
                    // Any other rounded length, such as the default TextBox MaxLength, shows the
                    // value with no zero padding.
                    default: textBox.Text = "0x" + value.ToString("X"); break;
                }
            }
            else if (comp is ADINumericUpDown upDown)
            {
                upDown.Value = value;
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Maps a value to an index with an offset, folding every value at or below minValue onto
        /// one shared index. Example: minValue 2 and index 0: values 1 and 2 select 0, and 5
        /// selects 3.
        /// </summary>
        protected void updateMaximCombobBox_MinValue_DuplicateIndex(ADIComboBox comboBox, int value, int minValue, int index)
        {
            int selIndex;
            if (value <= minValue)
                selIndex = index;
            else
                selIndex = value - minValue;
            comboBox.SetSelectedIndex(selIndex);
        }
        /// <summary>
        /// Values at or above maxValue share a single list entry at index. Lower values select
        /// their own index.
        /// </summary>
        protected void updateMaximCombobBox_MaxValue_DuplicateIndex(ADIComboBox comboBox, int value, int maxValue, int index)
        {
            int selIndex;
            if (value >= maxValue)
                selIndex = index;
            else
                selIndex = value;
            comboBox.SetSelectedIndex(selIndex);
        }
        /// <summary>
        /// Values above maxValue leave the combo box with no selection.
        /// </summary>
        protected void updateADIComboBox_MaxValue_ClearSel(ADIComboBox comboBox, int value, int maxValue)
        {
            int selIndex;
            if (value > maxValue)
                selIndex = -1;
            else
                selIndex = value;
            comboBox.SetSelectedIndex(selIndex);
        }
        /// <summary>
        /// Values at or below minValue clear the selection. Others are used directly as the index.
        /// </summary>
        protected void updateADIComboBox_MinValue_ClearSel(ADIComboBox comboBox, int value, int minValue)
        {
            int selIndex;
            if (value <= minValue)
                selIndex = -1;
            else
                selIndex = value;
            comboBox.SetSelectedIndex(selIndex);
        }
        /// <summary>
        /// Example: minValue 2 and value 5 select index 3.
        /// </summary>
        protected void updateADIComboBox_Offset(ADIComboBox comboBox, int value, int minValue)
        {
            int selIndex = (value - minValue);
            comboBox.SetSelectedIndex(selIndex);
        }
        /// <summary>
        /// Example: vRange {4,6}: 3 selects 3, 5 clears the selection, and 7 selects 7-3=4.
        /// </summary>
        protected void updateADIComboBox_ValueRange_ClearSel(ADIComboBox comboBox, int value, int[] vRange)
        {
            int selIndex;
            if ((value >= vRange[0]) && (value <= vRange[1]))
                selIndex = -1;
            else if (value > vRange[1])
                selIndex = value - ((vRange[1] - vRange[0]) + 1);
            else
                selIndex = value;
            comboBox.SetSelectedIndex(selIndex);
        }
        protected void updateADIComboBox_Offset_MaxValue_ClearSel(ADIComboBox comboBox, int value, int minValue, int maxValue)
        {
            int selIndex;
            if (value > maxValue)
                selIndex = -1;
            else if (value < minValue)
                selIndex = -1;
            else
                selIndex = value - minValue;
            comboBox.SetSelectedIndex(selIndex);
        }
        /// <summary>
        /// Example: factor 4 and value 12 select index 3.
        /// </summary>
        protected void updateADIComboBox_Factor(ADIComboBox comboBox, int value, int factor)
        {
            int selIndex;
            if ((factor % 2) > 0)
                return;
            else
                selIndex = (int)value / factor;
            comboBox.SetSelectedIndex(selIndex);
        }
        /// <summary>
        /// Combines offset, max limit and reserved range. Example: minValue 2, maxValue 10 and
        /// vRange {5,7}: 8 selects 8-3-2=3, which matches ADIComboBoxEvent_Offset_SkipSeqValues; 6
        /// and 11 clear the selection.
        /// </summary>
        protected void updateADIComboBox_Offset_MaxValue_ClearSel_ValueRange_ClearSel(ADIComboBox comboBox, int value, int minValue, int maxValue, int[] vRange)
        {
            int selIndex;
            if ((value >= vRange[0]) && (value <= vRange[1]))
                selIndex = -1;
            else if (value > vRange[1])
            {
                if (value > maxValue)
                {
                    selIndex = -1;
                }
                else
                {
                    selIndex = value - ((vRange[1] - vRange[0]) + 1) - minValue;
                }
            }
            else
            {
                if (value < minValue)
                {
                    selIndex = -1;
                }
                else
                {
                    selIndex = value - minValue;
                }
            }
            comboBox.SetSelectedIndex(selIndex);
        }
        /// <summary>
        /// A value above maxValue pins the slider at Maximum and hides its ticks to mark that it
        /// cannot be shown. The ticks return once a value is in range.
        /// </summary>
        protected void updateMaximTrackBar_MaxValue_ClearSel(ADIHTrackBar trackBar, int value, int maxValue)
        {
            if (value > maxValue)
            {
                trackBar.Value = trackBar.Maximum;
                trackBar.TicksVisible = false;
            }
            else
            {
                trackBar.Value = value;
                trackBar.TicksVisible = true;
            }
        }
        /// <summary>
        /// Inverted version: a value of 12 with Maximum 15 moves the slider to 3, and an
        /// out-of-range value pins it at Minimum with ticks hidden.
        /// </summary>
        protected void updateMaximTrackBarInv_MaxValue_ClearSel(ADIHTrackBar trackBar, int value, int maxValue)
        {
            if (value > maxValue)
            {
                trackBar.Value = trackBar.Minimum;
                trackBar.TicksVisible = false;
            }
            else
            {
                trackBar.Value = trackBar.Maximum - value;
                trackBar.TicksVisible = true;
            }
        }
        /// <summary>
        /// Example: value 25 and factor 0.1 display 2.5.
        /// </summary>
        protected void updateADINumericUpDown_Float_Factor(ADINumericUpDown upDown, int value, double factor)
        {
            upDown.ValueFloat = value * factor;
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components container is disposed before the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets the fixed dialog look shared by block forms and wires Form_Closing, so the close
        /// button hides the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BlockForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(471, 317);
            this.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BlockForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            this.ResumeLayout(false);

        }
    }
}
