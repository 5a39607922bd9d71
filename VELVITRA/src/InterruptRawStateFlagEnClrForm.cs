using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVKitGUILibrary;
using LookAndFeel;

namespace VELVITRA
{
    /// <summary>
    /// The interrupt panel beside the block diagram. It lists each interrupt of the register map's
    /// IRQ dictionary (name and label) with its raw, state, flag and enable bits, read from the
    /// device with Read, and writes its enable and clear bits. An interrupt's five bit fields are
    /// named after it: NAME_RAW, NAME_STATE, NAME_FLAG, NAME_EN and NAME_CLR.
    /// </summary>
    public partial class InterruptRawStateFlagEnClrForm : StatusForm
    {
        /// <summary>
        /// The shown bits, one column each, in column order.
        /// </summary>
        private static readonly string[] ShownSuffixes = { "_RAW", "_STATE", "_FLAG", "_EN" };

        private readonly List<string> interrupts;
        /// <summary>
        /// The check box of each shown bit, by bit field name.
        /// </summary>
        private readonly Dictionary<string, CheckBox> bitBoxes = new Dictionary<string, CheckBox>();

        public InterruptRawStateFlagEnClrForm(IReadOnlyDictionary<string, string> irqBitFields)
        {
            InitializeComponent();

            interrupts = irqBitFields.Keys.OrderBy(x => x).ToList();
            tableLayoutPanelIRQ.SuspendLayout();
            foreach (string irq in interrupts)
                AddRow(irq, irqBitFields[irq]);
            tableLayoutPanelIRQ.ResumeLayout();
        }

        private void AddRow(string irq, string label)
        {
            int row = tableLayoutPanelIRQ.RowCount++;
            tableLayoutPanelIRQ.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelIRQ.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);

            int column = 1;
            foreach (string suffix in ShownSuffixes)
            {
                // Raw, state and flag only show the device; the enable also switches the interrupt.
                var box = new ADICheckBox { AutoCheck = suffix == "_EN", AutoSize = true, Anchor = AnchorStyles.None, Tag = irq + suffix };
                if (suffix == "_EN")
                    box.Click += checkBoxEN_Click;
                bitBoxes.Add(irq + suffix, box);
                tableLayoutPanelIRQ.Controls.Add(box, column++, row);
            }

            var clear = new ADIButton { Text = "Clear", AutoSize = true, Anchor = AnchorStyles.None, Tag = irq + "_CLR" };
            clear.Click += buttonCLR_Click;
            tableLayoutPanelIRQ.Controls.Add(clear, column, row);
        }

        /// <summary>
        /// Shows the bits as the register map holds them.
        /// </summary>
        public override void UpdatePanel()
        {
            foreach (var kvp in bitBoxes)
                kvp.Value.Checked = EVKitGUI.DUTRegMap.BitFields[kvp.Key].Value == 1;
        }

        /// <summary>
        /// Reads are off while the group address is selected.
        /// </summary>
        public override void SetReadEnable(bool enable)
        {
            adiButtonRead.Enabled = enable;
        }

        private void adiButtonRead_Click(object sender, EventArgs e)
        {
            // The main window refreshes the register map from the device; the panel then shows it.
            RaiseRequestBitFieldsRead(bitBoxes.Keys.ToList(), out List<BitFieldNameValuePair> values);
            UpdatePanel();
        }

        private void checkBoxEN_Click(object sender, EventArgs e)
        {
            var box = (CheckBox)sender;
            RaiseBitFieldChanged(box.Tag.ToString(), box.Checked ? 1 : 0);
        }

        private void buttonCLR_Click(object sender, EventArgs e)
        {
            // Writing 1 to a clear bit clears the interrupt's flag.
            RaiseBitFieldChanged(((Control)sender).Tag.ToString(), 1);
        }

        private void adiButtonClearAll_Click(object sender, EventArgs e)
        {
            RaiseBitFieldsChanged(interrupts.Select(irq => new BitFieldNameValuePair(irq + "_CLR", 1)).ToList());
        }
    }
}
