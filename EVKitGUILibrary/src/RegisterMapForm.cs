/*
 * Shows one register space as a grid with columns for address, name, hex value and bits 7 down to
 * 0, and lets the user change values by clicking bit cells or typing a hex byte. PopulateRegmap
 * builds one row per register from the shared map in EVKitGUI.RegMaps. It fills an address-to-row
 * lookup and a row-to-address lookup, and it keeps its own cached byte per register. A bit cell is
 * drawn bold when its bit is 1. User edits change only that cache and the grid, then raise
 * RegisterChanged for the owner to act on. A search bar above the grid either hides rows without
 * matches (filter mode) or highlights matches and steps through them (search mode), over the
 * columns ticked in the settings menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using CommManager;
using System.Text.RegularExpressions;

namespace EVKitGUILibrary
{
    public class RegisterMapForm : Form
    {
        /// <summary>
        /// When true, excluded registers and bit fields, and restricted bit indices, are drawn as
        /// well; UpdateRegisterValues also stops dropping excluded and test registers.
        /// </summary>
        private bool _testMode;

        /// <summary>
        /// Key into EVKitGUI.RegMaps. Every register lookup in this form goes through it, so it is
        /// fixed at construction.
        /// </summary>
        public readonly RegisterSpace RegisterSpace;

        /// <summary>
        /// The enum values equal the grid column indices (regAddr 0 through b0 10), so casts such
        /// as (int)DGVColumns.regVal index Cells and searchList directly.
        /// </summary>
        private enum DGVColumns
        {
            regAddr = 0, regName, regVal, b7, b6, b5, b4, b3, b2, b1, b0
        };

        /// <summary>
        /// Optional subset and order of addresses to show. When it is null, the whole map is shown.
        /// </summary>
        List<int> _registerAddresses;
        /// <summary>
        /// The form's own copy of each row's byte. Bit toggles and hex edits change it, and
        /// RegisterChanged reports it.
        /// </summary>
        private Dictionary<int, byte> dict_regAddr_to_regVal;
        /// <summary>
        /// Address-to-row lookup, filled only for registers that PopulateRegmap actually drew.
        /// UpdateRegisterValue uses it to skip addresses without a row.
        /// </summary>
        private Dictionary<int, DataGridViewRow> dict_regAddr_to_dgvRow;
        /// <summary>
        /// Reverse lookup that lets cell events find their register address from the owning row.
        /// </summary>
        private Dictionary<DataGridViewRow, int> dict_dgvRow_to_regAddr;
        /// <summary>
        /// Text of the hex cell before an edit, restored when CellEndEdit rejects the new text.
        /// </summary>
        private string oldCellValue;
        /// <summary>
        /// One flag per grid column (11 entries, from the enum) saying whether that column is
        /// searched; rebuilt by searchSettingsToolStripMenuItem_CheckedChanged.
        /// </summary>
        private List<bool> searchList = new List<bool>(new bool[Enum.GetNames(typeof(DGVColumns)).Length]);
        /// <summary>
        /// 1-based index of the current match in search mode. It ranges from 1 to searchCount.
        /// </summary>
        private int searchSelected;
        /// <summary>
        /// Hit count from the last filter or search run.
        /// </summary>
        private int searchCount;
        private bool searchVisible;
        /// <summary>
        /// Register names and drawn field names collected by PopulateRegmap, used as the filter
        /// box's autocomplete source.
        /// </summary>
        private List<string> reg_names;
        private List<string> field_names;

        private IContainer components;
        private SplitContainer splitContainer1;
        private ToolTip toolTip1;
        public DataGridView dataGridView;
        private DataGridViewTextBoxColumn regAddr;
        private DataGridViewTextBoxColumn regName;
        private DataGridViewTextBoxColumn HexVal;
        private DataGridViewTextBoxColumn bit7;
        private DataGridViewTextBoxColumn bit6;
        private DataGridViewTextBoxColumn bit5;
        private DataGridViewTextBoxColumn bit4;
        private DataGridViewTextBoxColumn bit3;
        private DataGridViewTextBoxColumn bit2;
        private DataGridViewTextBoxColumn bit1;
        private DataGridViewTextBoxColumn bit0;
        private TextBox textBoxCount;
        private Button buttonClear;
        private Label labelCount;
        private RadioButton radioButtonFilter;
        private RadioButton radioButtonSearch;
        private Button buttonSearchNext;
        private TextBox filterBox;
        private Button buttonSearchPrev;
        private PictureBox pictureBox1;
        private Panel panel1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem registerAddressToolStripMenuItem;
        private ToolStripMenuItem registerNameToolStripMenuItem;
        private ToolStripMenuItem fieldNameToolStripMenuItem;

        #region Properties

        /// <summary>
        /// Setting this rebuilds the whole grid, because the test-mode flag decides which rows and
        /// bit labels exist.
        /// </summary>
        public bool TestMode
        {
            get { return _testMode; }
            set { _testMode = value; RedrawRegMap(); }
        }

        /// <summary>
        /// Resolved on every access, so a map replaced in EVKitGUI.RegMaps is picked up on the next
        /// call.
        /// </summary>
        private RegisterMapTypes.RegMap regMapStore { get { return EVKitGUI.RegMaps[RegisterSpace]; } }
        private List<int> registerAddresses
        {
            get
            {
                // With no subset, a new list of all map addresses is built on each access.
                if (_registerAddresses == null) return EVKitGUI.RegMaps[RegisterSpace].AllRegisterAddresses.ToList();
                else return _registerAddresses;
            }
        }
        /// <summary>
        /// Decides whether addresses are printed with two or four hex digits.
        /// </summary>
        private RegisterMapTypes.AddressWidth regAddrWidth { get { return EVKitGUI.RegMaps[RegisterSpace].RegisterAddressWidth; } }

        #endregion

        #region Events

        // Generate event for when the user changes a register value or bit (for updating in GUI); Also send the reg space it came from
        public event EventHandler<RegisterChangedEventArgs> RegisterChanged;

        // Event to get information about the bitfield to populate in context menu
        public event EventHandler<RequestBitFieldInfoEventArgs> RequestBitFieldInfo;

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first because everything below touches the controls.
        /// PopulateRegmap comes last because it needs RegisterSpace and the address list set.
        /// </summary>
        public RegisterMapForm(RegisterSpace registerSpace, List<int> registerAddresses = null)
        {
            InitializeComponent();

            _registerAddresses = registerAddresses;
            RegisterSpace = registerSpace;

            searchSelected = 0;
            searchCount = 0;
            labelCount.Text = string.Empty;
            searchVisible = false;

            // Duplicates are rejected because each address may own only one row in the lookup
            // dictionaries; Dictionary.Add in PopulateRegmap would throw on a repeat.
            if (this.registerAddresses.Distinct().Count() != this.registerAddresses.Count())
                throw new ArgumentException("Cannot have repeat addresses in registerAddress.");

            // Set minimum column widths
            dataGridView.Columns[0].MinimumWidth = 60;    //address
            dataGridView.Columns[1].MinimumWidth = 200;  //register name
            dataGridView.Columns[2].MinimumWidth = 45;  //register Hex value
            // Each of the eight bit columns gets the same minimum width, wide enough for labels
            // such as a field name plus an index.
            dataGridView.Columns[3].MinimumWidth = 2 * 55;  //bit value
            dataGridView.Columns[4].MinimumWidth = 2 * 55;  //bit value
            dataGridView.Columns[5].MinimumWidth = 2 * 55;  //bit value
            dataGridView.Columns[6].MinimumWidth = 2 * 55;  //bit value
            dataGridView.Columns[7].MinimumWidth = 2 * 55;  //bit value
            dataGridView.Columns[8].MinimumWidth = 2 * 55;  //bit value
            dataGridView.Columns[9].MinimumWidth = 2 * 55;  //bit value
            dataGridView.Columns[10].MinimumWidth = 2 * 55;  //bit value

            // Bold and regular cell fonts are derived from this grid font in UpdateRegisterValue.
            dataGridView.Font = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Point, 0);

            PopulateRegmap();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Redraws one row from a byte: bold bit cells for 1s, the cached value, and the hex text.
        /// With no value given it reads the register map.
        /// </summary>
        public void UpdateRegisterValue(int registerAddress, byte? value = null)
        {
                      
            // The map is read before the row check, so the address must exist in the map even if
            // it has no row.
            if (value == null)
                value = regMapStore.Registers[registerAddress].Value;

            // Registers skipped by PopulateRegmap (missing from the map, or excluded outside test
            // mode) have no row and are ignored.
            if (!dict_regAddr_to_dgvRow.ContainsKey(registerAddress))
                return;

            var row = dict_regAddr_to_dgvRow[registerAddress];

            // Example: a value of 0x05 sets bits 0 and 2, so columns 10 and 8 become bold and the
            // other six bit cells become regular.
            for (int i = 0; i < 8; i++)
            {
                var cell = row.Cells[ColumnNumberFromBitPosition(i)];

                if (((uint)value & 1 << i) == 1 << i)
                    cell.Style.Font = new Font(dataGridView.Font, FontStyle.Bold);
                else
                    cell.Style.Font = new Font(dataGridView.Font, FontStyle.Regular);
            }

            dict_regAddr_to_regVal[registerAddress] = (byte)value;

            // Two uppercase hex digits, e.g. 0x3C; CellClick and CellEndEdit later parse the
            // address cell's similar "0x" text back to a number.
            row.Cells[2].Value = "0x" + value?.ToString("X2");
        }

        /// <summary>
        /// Reloads cached values from the register map for the given addresses, or for all map
        /// addresses when null.
        /// </summary>
        public void UpdateRegisterValues(List<int> regAddresses = null)
        {
            if (regAddresses == null)
                regAddresses = regMapStore.AllRegisterAddresses.ToList();

            //If we aren't in test mode; remove any exlcuded regs/TestRegs
            if (RegisterSpace == RegisterSpace.DUT && !TestMode)
            {
                regAddresses.RemoveAll(x => regMapStore.ExcludedRegisters.Contains(x));
                regAddresses.RemoveAll(x => regMapStore.TestRegisterAddresses.Contains(x));
            }

            //Pull current values from register map
            var regAddress_to_Value = regAddresses.ToDictionary(x => x, x => regMapStore.Registers[x].Value);

            UpdateRegisterValues(regAddress_to_Value);
        }

        /// <summary>
        /// Layout is suspended so that a batch of row updates is laid out once rather than per
        /// register.
        /// </summary>
        public void UpdateRegisterValues(Dictionary<int, byte> regAddress_to_Value)
        {
            this.SuspendLayout();

            foreach (KeyValuePair<int, byte> kvp in regAddress_to_Value)
            {
                UpdateRegisterValue(kvp.Key, kvp.Value);
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Selects bit cells endBit through startBit of one register row and scrolls that row to
        /// the top; the address must have a row, or the dictionary indexer throws.
        /// </summary>
        public bool HighlightRegisterSegment(int address, int startBit, int endBit)
        {
            DataGridViewRow requestedRow = dict_regAddr_to_dgvRow[address];                 //Get row# (adress) to select
            // The bit range is only selected when it spans at most eight bits. The row is still
            // scrolled into view either way, and the method returns true in every case.
            if (startBit - endBit + 1 <= 8)                                                 //If requested bits within one row (byte), then select bits
            {
                // BitPositionFromColumnNumber uses the same 10 - n formula as its counterpart, so
                // it also maps bits to columns. Example: startBit 5 and endBit 2 select columns 8
                // down to 5.
                for (int b = endBit; b <= startBit; b++)
                    requestedRow.Cells[BitPositionFromColumnNumber(b)].Selected = true;     //append/highlight specific bits
            }
            dataGridView.FirstDisplayedScrollingRowIndex = requestedRow.Index;              //scroll to top of window (row/byte)
            return true;
        }

        /// <summary>
        /// PopulateRegmap leaves every row at 0x00, so the reload from the map must follow it to
        /// show real values.
        /// </summary>
        public void RedrawRegMap()
        {
            //Update the gui with everything that changed
            PopulateRegmap();
            UpdateRegisterValues();
        }

        /// <summary>
        /// The search bar is shown when the split container's top panel is not collapsed.
        /// </summary>
        public bool SearchBarVisible
        {
            get
            {
                return !splitContainer1.Panel1Collapsed;
            }
            set
            {
                // Showing the bar puts the cursor in the filter box ready for typing.
                if (value == true)
                {
                    splitContainer1.SplitterDistance = 0;
                    splitContainer1.Panel1Collapsed = false;
                    filterBox.Focus();
                }
                else
                {
                    // Hiding the bar first clears the search, so no rows stay hidden and no
                    // highlights stay behind.
                    SearchBarClear();
                    splitContainer1.Panel1Collapsed = true;
                    splitContainer1.SplitterDistance = 35;
                }
            }
        }
        #endregion

        #region Form Methods
        /// <summary>
        /// Rebuilds every row and lookup from scratch. Any earlier cached values and highlights are
        /// lost, and the current search text is then run again on the new rows.
        /// </summary>
        private void PopulateRegmap()
        {
            //Initailize the datagrid
            dataGridView.Rows.Clear();
            dict_regAddr_to_regVal = new Dictionary<int, byte>();
            dict_regAddr_to_dgvRow = new Dictionary<int, DataGridViewRow>();
            dict_dgvRow_to_regAddr = new Dictionary<DataGridViewRow, int>();

            reg_names = new List<string>();
            field_names = new List<string>();

            foreach (var addr in registerAddresses)
            {
                //Skip any regs that aren't in this regmap...
                if (!regMapStore.Registers.Keys.Contains(addr))
                    continue;

                var reg = regMapStore.Registers[addr];

                //If we aren't in test mode, skip any excluded registers
                if (!(TestMode || !regMapStore.ExcludedRegisters.Contains(addr)))
                    continue;

                // Both lookups must hold the row before UpdateRegisterValue runs, because that
                // method returns early for addresses with no row.
                var dgvRow = AddRow();
                dict_regAddr_to_dgvRow.Add(addr, dgvRow);
                dict_dgvRow_to_regAddr.Add(dgvRow, addr);

                // Starts every row at 0x00 with all bit cells regular.
                UpdateRegisterValue(addr, 0);

                dgvRow.Cells[0].Value = "0x" + (regAddrWidth == RegisterMapTypes.AddressWidth.OneByte ? addr.ToString("X2") : addr.ToString("X4"));
                dgvRow.Cells[1].Value = (reg.Name);
                reg_names.Add(reg.Name);

                foreach (var subField in reg.BitFields)
                {
                    //Figure out if any subfields should be omitted due to exclusion list
                    string name;

                    // The name checked against exclusion and restriction lists is the renamed name
                    // if one exists, else a fragment's base name, else the field's own name.
                    if (regMapStore.RenamedBitFields.ContainsKey(subField.Name))
                        name = regMapStore.RenamedBitFields[subField.Name];
                    else if (subField is RegisterMapTypes.BitFieldFragment)
                        name = (subField as RegisterMapTypes.BitFieldFragment).BaseName;
                    else
                        name = subField.Name;

                    // Excluded fields leave their bit cells empty outside test mode, and empty
                    // cells cannot be clicked or toggled.
                    if (TestMode || !regMapStore.ExcludedBitFields.Contains(name))
                    {
                        //Draw bitfield
                        if (subField.Width == 1)                                                                                //if single bit field
                            dgvRow.Cells[ColumnNumberFromBitPosition(subField.StartBitLeftSide)].Value = (subField.DisplayName);
                        else
                        {

                            //Is this a bitfield fragment from a larger field with a "RangeStart" specified?
                            if (subField is RegisterMapTypes.BitFieldFragment)
                            {
                                //Add in the bitfield fragment ranges
                                var bf_frag = subField as RegisterMapTypes.BitFieldFragment;
                                // A fragment labels its bits with indices of the whole field.
                                // Example: Offset 4, StartBitLeftSide 7 and LowRangeBit 8 label
                                // bits 4 to 7 as name[8] to name[11].
                                int displayRangeBit = bf_frag.LowRangeBit;

                                for (int i = bf_frag.Offset; i <= bf_frag.StartBitLeftSide; i++)
                                {
                                    //add in bit naming scheme for multi-bit fields
                                    if (TestMode || !regMapStore.RestrictedBitFields.ContainsKey(name))
                                        dict_regAddr_to_dgvRow[addr].Cells[ColumnNumberFromBitPosition(i)].Value = (subField.DisplayName + "[" + displayRangeBit.ToString() + "]");
                                    else if (!regMapStore.RestrictedBitFields[name].Contains(displayRangeBit))
                                        dict_regAddr_to_dgvRow[addr].Cells[ColumnNumberFromBitPosition(i)].Value = (subField.DisplayName + "[" + displayRangeBit.ToString() + "]");


                                    displayRangeBit++;
                                }
                            }
                            else if (subField.Width <= subField.StartBitLeftSide + 1)                                                        // If the bit order is [3:0] : e.g. Some field x, of width = 4 , starting at bit 3, back to bit 0
                            {
                                for (int i = 0; i < subField.Width; i++)
                                {
                                    //If we are in the test_mode, or...
                                    // If the field isn't restricted (partial exlcusion)

                                    if (TestMode || !regMapStore.RestrictedBitFields.ContainsKey(name))
                                        dgvRow.Cells[ColumnNumberFromBitPosition(subField.StartBitLeftSide - i)].Value = (subField.DisplayName + "[" + (subField.Width - i - 1).ToString() + "]");
                                    //or the field is restricted, and the bitrange/i is supposed to be highlighted...
                                    else if (!regMapStore.RestrictedBitFields[name].Contains(subField.Width - i - 1))
                                        dgvRow.Cells[ColumnNumberFromBitPosition(subField.StartBitLeftSide - i)].Value = (subField.DisplayName + "[" + (subField.Width - i - 1).ToString() + "]");
                                }
                            }
                        }
                    // Only fields that passed the exclusion check reach autocomplete.
                    field_names.Add(subField.DisplayName);
                    }
                }
            }
            // Rebuilds the searched-column flags and the autocomplete list from the new names,
            // then reruns the filter box text.
            searchSettingsToolStripMenuItem_CheckedChanged(null, null); //sets up paramaters for search funcitons, per user determined setting
        }

        /// <summary>
        /// Bit 7 is column 3 and bit 0 is column 10. The mapping is its own inverse, so both
        /// methods share the formula.
        /// </summary>
        private int ColumnNumberFromBitPosition(int bitPos)
        {
            return 10 - bitPos;
        }
        private int BitPositionFromColumnNumber(int colNum)
        {
            return 10 - colNum;
        }

        private DataGridViewRow AddRow()
        {

            var index = dataGridView.Rows.Add();
            DataGridViewRow row = dataGridView.Rows[index];

            // Odd rows get a light grey background, giving alternate shading.
            if (row.Index % 2 == 1)
                row.DefaultCellStyle.BackColor = Color.FromArgb(0xe6, 0xe6, 0xe6);

            row.DefaultCellStyle.Font = dataGridView.Font;

            return row;
        }

        /// <summary>
        /// Flips one bit using the cell's bold font as its current state, updates the cached byte
        /// and hex text, and returns the new bit value. Example: cached 0x05, bit 1 clicked, gives
        /// 0x07.
        /// </summary>
        private bool ToggleBitValue(DataGridViewCell cell)
        {
            Font currStyle = cell.Style.Font;
            var row = cell.OwningRow;

            int regAddress = dict_dgvRow_to_regAddr[row];
            int bitPos = BitPositionFromColumnNumber(cell.ColumnIndex);

            if (currStyle.Bold)
            {
                cell.Style.Font = new Font(currStyle, FontStyle.Regular);
                dict_regAddr_to_regVal[regAddress] = (byte)(dict_regAddr_to_regVal[regAddress] & ~(1 << bitPos));
                row.Cells[2].Value = "0x" + dict_regAddr_to_regVal[regAddress].ToString("X2");

                return false;
            }
            else
            {
                cell.Style.Font = new Font(currStyle, FontStyle.Bold);
                dict_regAddr_to_regVal[regAddress] = (byte)(dict_regAddr_to_regVal[regAddress] | (1 << bitPos));
                row.Cells[2].Value = "0x" + dict_regAddr_to_regVal[regAddress].ToString("X2");

                return true;
            }
        }

        /// <summary>
        /// Filter mode. Each space-separated term is matched case-insensitively as a substring of
        /// every searched cell, and rows with no hit are hidden. The count adds one per term per
        /// cell, so a cell matching two terms counts twice.
        /// </summary>
        private int FilterRegmap(string search_string)
        {
            int count = 0;
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Consecutive spaces make empty terms, which the Length check below ignores.
                var filters = search_string.Split(' ');
                bool match = false;

                if (search_string.Length > 0)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        bool found_match = false;
                        if (searchList[cell.ColumnIndex] && cell.Value != null)
                        {
                            foreach (string filter in filters)
                            {
                                if (filter.Length > 0 && cell.Value.ToString().ToUpper().Contains(filter.ToUpper()))
                                {
                                    count++;
                                    found_match = true;
                                    match = true;
                                }
                            }
                        }
                        if (found_match)
                            cell.Style.BackColor = Color.FromArgb(0xB3, 0xdd, 0xff);
                        else
                            cell.Style.BackColor = row.Cells[(int)DGVColumns.regVal].Style.BackColor;
                    }
                }
                else
                {
                    // An empty search string shows every row and removes all highlights.
                    match = true;
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.Style.BackColor = row.Cells[(int)DGVColumns.regVal].Style.BackColor;
                    }
                }

                row.Visible = match;
            }

            return count;
        }

        /// <summary>
        /// Search mode. Hits are counted and highlighted as in FilterRegmap, but every row stays
        /// visible, and the hit numbered select (1-based) becomes the current cell and is scrolled
        /// into view.
        /// </summary>
        private int SearchRegmap(string search_string, int select)
        {
            int count = 0;
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                var filters = search_string.Split(' ');

                if (search_string.Length > 0)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        bool match = false;
                        if (searchList[cell.ColumnIndex] && cell.Value != null)
                        {
                            foreach (string filter in filters)
                            {
                                if (filter.Length > 0 && cell.Value.ToString().ToUpper().Contains(filter.ToUpper()))
                                {
                                    count++;
                                    match = true;
                                    if (count == select)
                                    {
                                        dataGridView.CurrentCell = null;
                                        dataGridView.CurrentCell = dataGridView.Rows[row.Index].Cells[cell.ColumnIndex];
                                        // Keeps the selected hit near the middle of the view.
                                        // Example: 20 displayed rows give mid 10, so a hit in row
                                        // 35 makes row 25 the first one shown; a hit in a row up
                                        // to 10 scrolls to the top.
                                        int mid = (int)Math.Round(((double)dataGridView.Rows.GetRowCount(DataGridViewElementStates.Displayed) / 2), 0);
                                        if (row.Index > mid)
                                            dataGridView.FirstDisplayedScrollingRowIndex = row.Index - mid;
                                        else
                                            dataGridView.FirstDisplayedScrollingRowIndex = 0;
                                    }
                                }
                            }
                        }
                        if (match)
                            cell.Style.BackColor = Color.FromArgb(0xB3, 0xdd, 0xff);
                        else
                            cell.Style.BackColor = row.Cells[(int)DGVColumns.regVal].Style.BackColor;
                    }
                }
                else
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.Style.BackColor = row.Cells[(int)DGVColumns.regVal].Style.BackColor;
                    }
                }
                row.Visible = true;
            }

            return count;
        }

        /// <summary>
        /// Rerunning the text-changed handler with an empty box unhides all rows and removes
        /// highlights in either mode.
        /// </summary>
        private void SearchBarClear()
        {
            filterBox.Text = string.Empty;
            filterBox_TextChanged(null, null);
        }

        #endregion

        #region UI Events

        private void dgvRegisters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            var grid = (DataGridView)sender;

            // Header clicks report index -1 and are ignored.
            if ((e.RowIndex == -1) || (e.ColumnIndex == -1))
                return;

            // Empty cells, such as unused or excluded bits, only clear the selection and change
            // nothing.
            if (grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
            {
                grid.ClearSelection();
                return;
            }

            // Address and name cells are not selectable. A click on the hex cell falls through all
            // checks, leaving it selected so it can be edited.
            if (e.ColumnIndex == (int)DGVColumns.regAddr)
            {
                grid.ClearSelection();
                return;
            }

            if (e.ColumnIndex == (int)DGVColumns.regName)
            {
                grid.ClearSelection();
                return;
            }

            if (e.ColumnIndex >= (int)DGVColumns.b7 && e.ColumnIndex <= (int)DGVColumns.b0)
            {
                // The address is parsed back from the "0x"-prefixed text that PopulateRegmap wrote
                // into column 0.
                int addr = int.Parse(grid.Rows[e.RowIndex].Cells[(int)DGVColumns.regAddr].Value.ToString().Substring(2), System.Globalization.NumberStyles.HexNumber);
                int bitPos = BitPositionFromColumnNumber(e.ColumnIndex);

                grid.ClearSelection();
                ToggleBitValue(grid.Rows[e.RowIndex].Cells[e.ColumnIndex]);

                // The event carries the byte after the toggle, taken from the form's cache.
                var args = new RegisterChangedEventArgs(addr, dict_regAddr_to_regVal[addr], RegisterSpace);
                RegisterChanged?.Invoke(this, args);

                return;
            }
        }

        /// <summary>
        /// Filter mode turns autocomplete off and search mode turns on suggestions. The current
        /// text is then rerun under the new mode, so switching hides or unhides rows at once.
        /// </summary>
        private void radioButtonChanged_Click(object sender, EventArgs e)
        {
            if (sender.ToString() == radioButtonFilter.ToString())
            {
                radioButtonSearch.Checked = false;
                radioButtonFilter.Checked = true;
                filterBox.AutoCompleteMode = AutoCompleteMode.None;
            }
            else
            {
                radioButtonFilter.Checked = false;
                radioButtonSearch.Checked = true;
                filterBox.AutoCompleteMode = AutoCompleteMode.Suggest;
            }
            filterBox.Focus();
            filterBox_TextChanged(sender, e);
        }

        /// <summary>
        /// Only the hex column is editable (the other columns are ReadOnly), so this saves the hex
        /// text to restore on bad input.
        /// </summary>
        private void dgvRegisters_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var grid = (DataGridView)sender;
            oldCellValue = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
        }

        private void dgvRegisters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var grid = (DataGridView)sender;

            if ((e.RowIndex == -1) || (e.ColumnIndex == -1))
                return;

            if (grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
            {
                return;
            }

            // Edits outside the hex column cause no update.
            if (e.ColumnIndex != (int)DGVColumns.regVal)
                return;

            var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            string value = cell.Value.ToString();
            // Any character other than a hex digit or x restores the old text.
            Regex regex = new Regex("[^a-fA-Fx0-9]");
            if (regex.IsMatch(value))
            {
                cell.Value = oldCellValue;
                return;
            }

            value = value.ToUpper();

            // Accepts "0x3C", "x3C" or "3C"; after upper-casing, all three become "3C", which is
            // 60.
            if (value.StartsWith("0X"))
                value = value.Substring(2);
            else if (value.StartsWith("X"))
                value = value.Substring(1);

            // More than two digits cannot fit a byte, e.g. "0x100" leaves "100". A bare "0x"
            // leaves an empty string, which TryParse then rejects.
            if (value.Length > 2)
            {
                cell.Value = oldCellValue;
                return;
            }

            byte byteValue;
            if (!byte.TryParse(value, System.Globalization.NumberStyles.HexNumber, null, out byteValue))
            {
                cell.Value = oldCellValue;
                return;
            }

            int addr = int.Parse(grid.Rows[e.RowIndex].Cells[(int)DGVColumns.regAddr].Value.ToString().Substring(2), System.Globalization.NumberStyles.HexNumber);
            // Rewrites the row so the hex text is normalised (e.g. "x7" becomes "0x07") and the
            // bit fonts match.
            UpdateRegisterValue(addr, byteValue);

            var args = new RegisterChangedEventArgs(addr, dict_regAddr_to_regVal[addr], RegisterSpace);
            RegisterChanged?.Invoke(this, args);
        }

        /// <summary>
        /// A right click on a labelled bit cell asks the owner, through RequestBitFieldInfo, for
        /// details of that field, giving the register address and bit position.
        /// </summary>
        private void dgvRegisters_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var grid = (DataGridView)sender;

                if ((e.RowIndex == -1) || (e.ColumnIndex == -1))
                    return;

                if (e.ColumnIndex < (int)DGVColumns.b7 || e.ColumnIndex > (int)DGVColumns.b0)
                    return;

                if (grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                    return;

                //Request more details about the bit field
                var eventArgs = new RequestBitFieldInfoEventArgs(dict_dgvRow_to_regAddr[grid.Rows[e.RowIndex]], BitPositionFromColumnNumber(e.ColumnIndex));
                RequestBitFieldInfo?.Invoke(this, eventArgs);

                var position = Cursor.Position;
            }
        }

        /// <summary>
        /// Gives the eight bit columns equal shares of the width left after the first three columns
        /// and the scroll bar. Example: client width 1300 with widths 60, 200 and 45 and a 17-pixel
        /// scroll bar leaves 978, so each bit column gets 122.
        /// </summary>
        private void SizeDataGridView(object sender, EventArgs e)
        {
            //Force the register map to be as big as possible
            int colWidth = (this.ClientSize.Width - dataGridView.Columns[0].Width - dataGridView.Columns[1].Width - dataGridView.Columns[2].Width - SystemInformation.VerticalScrollBarWidth) / 8;
            int remainder = (this.ClientSize.Width - dataGridView.Columns[0].Width - dataGridView.Columns[1].Width - dataGridView.Columns[2].Width - SystemInformation.VerticalScrollBarWidth) % 8;

            for (int i = (int)DGVColumns.b7; i <= (int)DGVColumns.b0; i++)
            {
                dataGridView.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dataGridView.Columns[i].Resizable = DataGridViewTriState.True;
                dataGridView.Columns[i].Width = colWidth;
            }
            // The 2 leftover pixels in that example go to the hex column on top of its minimum
            // width, so repeated resizes do not keep growing it.
            dataGridView.Columns[2].Width = dataGridView.Columns[2].MinimumWidth + remainder;
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            SearchBarClear();
            filterBox.Focus();
        }

        /// <summary>
        /// Runs the filter or search for the current text and updates the match label and
        /// navigation controls. It is also called with null arguments from code whenever the rows
        /// or settings change.
        /// </summary>
        private void filterBox_TextChanged(object sender, EventArgs e)
        {
            if (filterBox.Text.Length == 0)
                buttonClear.Visible = false;
            else
                buttonClear.Visible = true;

            // Filter mode has no match to step through, so the navigation buttons and index box
            // are hidden and the label moves left.
            if (radioButtonFilter.Checked)
            {
                searchCount = FilterRegmap(filterBox.Text);
                if (filterBox.Text != string.Empty)
                    labelCount.Text = searchCount.ToString() + " matches";
                else
                    labelCount.Text = string.Empty;
                labelCount.Location = new Point(524, 10);
                buttonSearchNext.Visible = false;
                buttonSearchPrev.Visible = false;
                textBoxCount.Visible = false;
            }
            else if (radioButtonSearch.Checked)
            {
                // Each new text starts at the first match.
                searchCount = SearchRegmap(filterBox.Text, 1);
                if (searchCount > 0)
                {
                    searchSelected = 1;
                    labelCount.Location = new Point(642, 10);
                    labelCount.Text = "of " + searchCount.ToString() + " matches";
                    buttonSearchNext.Visible = true;
                    buttonSearchPrev.Visible = true;
                    textBoxCount.Text = searchSelected.ToString();
                    textBoxCount.Visible = true;
                }
                else
                {
                    if (filterBox.Text != string.Empty)
                    {
                        labelCount.Text = "0 matches";
                        labelCount.Location = new Point(524, 10);
                        buttonSearchNext.Visible = false;
                        buttonSearchPrev.Visible = false;
                        textBoxCount.Visible = false;
                    }
                    else
                    {
                        labelCount.Text = string.Empty;
                        buttonSearchNext.Visible = false;
                        buttonSearchPrev.Visible = false;
                        textBoxCount.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Escape empties the search and restores the grid; marking the key handled stops further
        /// processing of it.
        /// </summary>
        private void filterBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                SearchBarClear();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enter jumps to the match number typed in the box. A value outside 1 to searchCount, or
        /// non-numeric text (TryParse then gives 0), is rejected, and the box is reset to the
        /// current index.
        /// </summary>
        private void textBoxCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                e.Handled = true;
                if (radioButtonSearch.Checked && searchCount > 0)
                {
                    int selection = searchSelected;
                    int.TryParse(textBoxCount.Text, out selection);
                    if (selection > 0 && selection < searchCount + 1)
                    {
                        searchSelected = selection;
                        SearchRegmap(filterBox.Text, searchSelected);
                    }
                    textBoxCount.Text = searchSelected.ToString();
                }
            }
        }

        private void buttonSearchPrev_Click(object sender, EventArgs e)
        {
            if (radioButtonSearch.Checked)
            {
                if (searchCount > 0)
                {
                    // Stepping back from match 1 wraps to the last match.
                    if (searchSelected > 1)
                        searchSelected--;
                    else if (searchSelected == 1)
                        searchSelected = searchCount;
                    SearchRegmap(filterBox.Text, searchSelected);
                    textBoxCount.Text = searchSelected.ToString();
                }
            }
        }

        private void buttonSearchNext_Click(object sender, EventArgs e)
        {
            if (radioButtonSearch.Checked)
            {
                if (searchCount > 0)
                {
                    // Stepping past the last match wraps to match 1.
                    if (searchSelected < searchCount)
                        searchSelected++;
                    else if (searchSelected == searchCount)
                        searchSelected = 1;
                    SearchRegmap(filterBox.Text, searchSelected);
                    textBoxCount.Text = searchSelected.ToString();
                }
            }
        }

        /// <summary>
        /// Each settings menu item is CheckOnClick and wired here, so ticking one rebuilds the
        /// searched-column flags and autocomplete list and reruns the search at once.
        /// </summary>
        private void searchSettingsToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            searchList[(int)DGVColumns.regAddr] = registerAddressToolStripMenuItem.Checked;
            searchList[(int)DGVColumns.regName] = registerNameToolStripMenuItem.Checked;
            searchList[(int)DGVColumns.regVal] = false;
            // All eight bit columns follow the single field-name setting.
            for (int i = (int)DGVColumns.b7; i < searchList.Count; i++)
                searchList[i] = fieldNameToolStripMenuItem.Checked;
            AutoCompleteStringCollection AutoCompleteSource = new AutoCompleteStringCollection();
            if (fieldNameToolStripMenuItem.Checked)
                AutoCompleteSource.AddRange(field_names.ToArray());
            if (registerNameToolStripMenuItem.Checked)
                AutoCompleteSource.AddRange(reg_names.ToArray());
            filterBox.AutoCompleteCustomSource = AutoCompleteSource;
            filterBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            filterBox.Focus();
            filterBox_TextChanged(null, null);
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer's component container, which holds the tooltip, before the base
        /// form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls: a borderless form with opacity 0, a top panel holding the filter
        /// box, mode radios (filter checked first), navigation and a settings menu whose three
        /// search options start checked, and the grid below. Only the hex column is left editable,
        /// and SizeChanged is wired to SizeDataGridView.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ToolStripMenuItem settingsToolStripMenuItem;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RegisterMapForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            registerAddressToolStripMenuItem = new ToolStripMenuItem();
            registerNameToolStripMenuItem = new ToolStripMenuItem();
            fieldNameToolStripMenuItem = new ToolStripMenuItem();
            splitContainer1 = new SplitContainer();
            menuStrip1 = new MenuStrip();
            panel1 = new Panel();
            buttonClear = new Button();
            filterBox = new TextBox();
            radioButtonFilter = new RadioButton();
            radioButtonSearch = new RadioButton();
            pictureBox1 = new PictureBox();
            buttonSearchPrev = new Button();
            textBoxCount = new TextBox();
            labelCount = new Label();
            buttonSearchNext = new Button();
            dataGridView = new DataGridView();
            regAddr = new DataGridViewTextBoxColumn();
            regName = new DataGridViewTextBoxColumn();
            HexVal = new DataGridViewTextBoxColumn();
            bit7 = new DataGridViewTextBoxColumn();
            bit6 = new DataGridViewTextBoxColumn();
            bit5 = new DataGridViewTextBoxColumn();
            bit4 = new DataGridViewTextBoxColumn();
            bit3 = new DataGridViewTextBoxColumn();
            bit2 = new DataGridViewTextBoxColumn();
            bit1 = new DataGridViewTextBoxColumn();
            bit0 = new DataGridViewTextBoxColumn();
            toolTip1 = new ToolTip(components);
            settingsToolStripMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            menuStrip1.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            ((ISupportInitialize)dataGridView).BeginInit();
            this.SuspendLayout();
            // 
            // settingsToolStripMenuItem
            // 
            settingsToolStripMenuItem.Alignment = ToolStripItemAlignment.Right;
            settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { registerAddressToolStripMenuItem, registerNameToolStripMenuItem, fieldNameToolStripMenuItem });
            resources.ApplyResources(settingsToolStripMenuItem, "settingsToolStripMenuItem");
            settingsToolStripMenuItem.Margin = new Padding(0, 0, 5, 0);
            settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            // 
            // registerAddressToolStripMenuItem
            // 
            registerAddressToolStripMenuItem.Checked = true;
            registerAddressToolStripMenuItem.CheckOnClick = true;
            registerAddressToolStripMenuItem.CheckState = CheckState.Checked;
            registerAddressToolStripMenuItem.Name = "registerAddressToolStripMenuItem";
            resources.ApplyResources(registerAddressToolStripMenuItem, "registerAddressToolStripMenuItem");
            registerAddressToolStripMenuItem.CheckedChanged += new EventHandler(searchSettingsToolStripMenuItem_CheckedChanged);
            // 
            // registerNameToolStripMenuItem
            // 
            registerNameToolStripMenuItem.Checked = true;
            registerNameToolStripMenuItem.CheckOnClick = true;
            registerNameToolStripMenuItem.CheckState = CheckState.Checked;
            registerNameToolStripMenuItem.Name = "registerNameToolStripMenuItem";
            resources.ApplyResources(registerNameToolStripMenuItem, "registerNameToolStripMenuItem");
            registerNameToolStripMenuItem.CheckedChanged += new EventHandler(searchSettingsToolStripMenuItem_CheckedChanged);
            // 
            // fieldNameToolStripMenuItem
            // 
            fieldNameToolStripMenuItem.Checked = true;
            fieldNameToolStripMenuItem.CheckOnClick = true;
            fieldNameToolStripMenuItem.CheckState = CheckState.Checked;
            fieldNameToolStripMenuItem.Name = "fieldNameToolStripMenuItem";
            resources.ApplyResources(fieldNameToolStripMenuItem, "fieldNameToolStripMenuItem");
            fieldNameToolStripMenuItem.CheckedChanged += new EventHandler(searchSettingsToolStripMenuItem_CheckedChanged);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(splitContainer1, "splitContainer1");
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(menuStrip1);
            splitContainer1.Panel1.Controls.Add(panel1);
            splitContainer1.Panel2.Controls.Add(dataGridView);
            // 
            // menuStrip1
            // 
            resources.ApplyResources(menuStrip1, "menuStrip1");
            menuStrip1.Items.AddRange(new ToolStripItem[] { settingsToolStripMenuItem });
            menuStrip1.Name = "menuStrip1";
            menuStrip1.ShowItemToolTips = true;
            // 
            // panel1
            // 
            resources.ApplyResources(panel1, "panel1");
            panel1.Controls.Add(buttonClear);
            panel1.Controls.Add(filterBox);
            panel1.Controls.Add(radioButtonFilter);
            panel1.Controls.Add(radioButtonSearch);
            panel1.Controls.Add(pictureBox1);
            panel1.Controls.Add(buttonSearchPrev);
            panel1.Controls.Add(textBoxCount);
            panel1.Controls.Add(labelCount);
            panel1.Controls.Add(buttonSearchNext);
            panel1.Name = "panel1";
            // 
            // buttonClear
            // 
            buttonClear.BackColor = Color.Transparent;
            buttonClear.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(buttonClear, "buttonClear");
            buttonClear.Name = "buttonClear";
            buttonClear.TabStop = false;
            buttonClear.UseVisualStyleBackColor = false;
            buttonClear.Click += new EventHandler(buttonClear_Click);
            // 
            // filterBox
            // 
            resources.ApplyResources(filterBox, "filterBox");
            filterBox.Name = "filterBox";
            toolTip1.SetToolTip(filterBox, resources.GetString("filterBox.ToolTip"));
            filterBox.TextChanged += new EventHandler(filterBox_TextChanged);
            filterBox.KeyDown += new KeyEventHandler(filterBox_KeyDown);
            // 
            // radioButtonFilter
            // 
            resources.ApplyResources(radioButtonFilter, "radioButtonFilter");
            radioButtonFilter.Checked = true;
            radioButtonFilter.Name = "radioButtonFilter";
            radioButtonFilter.TabStop = true;
            radioButtonFilter.UseVisualStyleBackColor = true;
            radioButtonFilter.Click += new EventHandler(radioButtonChanged_Click);
            // 
            // radioButtonSearch
            // 
            resources.ApplyResources(radioButtonSearch, "radioButtonSearch");
            radioButtonSearch.Name = "radioButtonSearch";
            radioButtonSearch.TabStop = true;
            radioButtonSearch.UseVisualStyleBackColor = true;
            radioButtonSearch.Click += new EventHandler(radioButtonChanged_Click);
            // 
            // pictureBox1
            // 
            pictureBox1.Image = EVKitGUILibrary.Properties.Resources.search_icon;
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            // 
            // buttonSearchPrev
            // 
            resources.ApplyResources(buttonSearchPrev, "buttonSearchPrev");
            buttonSearchPrev.Name = "buttonSearchPrev";
            buttonSearchPrev.UseVisualStyleBackColor = true;
            buttonSearchPrev.Click += new EventHandler(buttonSearchPrev_Click);
            // 
            // textBoxCount
            // 
            resources.ApplyResources(textBoxCount, "textBoxCount");
            textBoxCount.Name = "textBoxCount";
            textBoxCount.KeyPress += new KeyPressEventHandler(textBoxCount_KeyPress);
            // 
            // labelCount
            // 
            resources.ApplyResources(labelCount, "labelCount");
            labelCount.Name = "labelCount";
            // 
            // buttonSearchNext
            // 
            resources.ApplyResources(buttonSearchNext, "buttonSearchNext");
            buttonSearchNext.Name = "buttonSearchNext";
            buttonSearchNext.UseVisualStyleBackColor = true;
            buttonSearchNext.Click += new EventHandler(buttonSearchNext_Click);
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.BackgroundColor = Color.White;
            dataGridView.BorderStyle = BorderStyle.Fixed3D;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView.Columns.AddRange(new DataGridViewColumn[] { regAddr, regName, HexVal, bit7, bit6, bit5, bit4, bit3, bit2, bit1, bit0 });
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(0, 120, 215);
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            dataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(dataGridView, "dataGridView");
            dataGridView.GridColor = Color.FromArgb(235, 235, 235);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridView.RowsDefaultCellStyle = dataGridViewCellStyle2;
            dataGridView.RowTemplate.DefaultCellStyle.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridView.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgvRegisters_CellBeginEdit);
            dataGridView.CellClick += new DataGridViewCellEventHandler(dgvRegisters_CellClick);
            dataGridView.CellEndEdit += new DataGridViewCellEventHandler(dgvRegisters_CellEndEdit);
            dataGridView.CellMouseClick += new DataGridViewCellMouseEventHandler(dgvRegisters_CellMouseClick);
            // 
            // regAddr
            // 
            regAddr.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(regAddr, "regAddr");
            regAddr.Name = "regAddr";
            regAddr.ReadOnly = true;
            regAddr.Resizable = DataGridViewTriState.False;
            regAddr.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // regName
            // 
            resources.ApplyResources(regName, "regName");
            regName.Name = "regName";
            regName.ReadOnly = true;
            regName.Resizable = DataGridViewTriState.False;
            regName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // HexVal
            // 
            resources.ApplyResources(HexVal, "HexVal");
            HexVal.Name = "HexVal";
            HexVal.Resizable = DataGridViewTriState.False;
            HexVal.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // bit7
            // 
            resources.ApplyResources(bit7, "bit7");
            bit7.Name = "bit7";
            bit7.ReadOnly = true;
            bit7.Resizable = DataGridViewTriState.False;
            bit7.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // bit6
            // 
            resources.ApplyResources(bit6, "bit6");
            bit6.Name = "bit6";
            bit6.ReadOnly = true;
            bit6.Resizable = DataGridViewTriState.False;
            bit6.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // bit5
            // 
            resources.ApplyResources(bit5, "bit5");
            bit5.Name = "bit5";
            bit5.ReadOnly = true;
            bit5.Resizable = DataGridViewTriState.False;
            bit5.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // bit4
            // 
            resources.ApplyResources(bit4, "bit4");
            bit4.Name = "bit4";
            bit4.ReadOnly = true;
            bit4.Resizable = DataGridViewTriState.False;
            bit4.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // bit3
            // 
            resources.ApplyResources(bit3, "bit3");
            bit3.Name = "bit3";
            bit3.ReadOnly = true;
            bit3.Resizable = DataGridViewTriState.False;
            bit3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // bit2
            // 
            resources.ApplyResources(bit2, "bit2");
            bit2.Name = "bit2";
            bit2.ReadOnly = true;
            bit2.Resizable = DataGridViewTriState.False;
            bit2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // bit1
            // 
            resources.ApplyResources(bit1, "bit1");
            bit1.Name = "bit1";
            bit1.ReadOnly = true;
            bit1.Resizable = DataGridViewTriState.False;
            bit1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // bit0
            // 
            resources.ApplyResources(bit0, "bit0");
            bit0.Name = "bit0";
            bit0.ReadOnly = true;
            bit0.Resizable = DataGridViewTriState.False;
            bit0.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // RegisterMapForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(splitContainer1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MainMenuStrip = menuStrip1;
            this.Name = "RegisterMapForm";
            this.Opacity = 0D;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.SizeChanged += new EventHandler(SizeDataGridView);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)pictureBox1).EndInit();
            ((ISupportInitialize)dataGridView).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
