using System.Collections.Generic;
using EVKitGUILibrary;

namespace VELVITRA
{
    /// <summary>
    /// The interrupt panel beside the block diagram; it is given the register map's interrupts
    /// (IRQBitFields: name and label).
    /// </summary>
    public class InterruptRawStateFlagEnClrForm : StatusForm
    {
        private readonly IReadOnlyDictionary<string, string> irqBitFields;

        public InterruptRawStateFlagEnClrForm(IReadOnlyDictionary<string, string> irqBitFields)
        {
            this.irqBitFields = irqBitFields;
            this.Name = "InterruptRawStateFlagEnClrForm";
            this.Text = "Interrupts";
        }
    }
}
