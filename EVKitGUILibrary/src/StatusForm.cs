using System.Collections.Generic;
using System.Windows.Forms;
using CommManager;

namespace EVKitGUILibrary
{
    /// <summary>
    /// The base of a status panel shown beside the block diagram (the interrupt panel). The panel asks the main window
    /// to write and read its bit fields through these events; the main window calls UpdatePanel once the fields change
    /// and SetReadEnable when reads are allowed or not (group address selected).
    /// </summary>
    public class StatusForm : Form
    {
        public event BitFieldChangedHandler BitFieldChanged;
        public event BitFieldsChangedHandler BitFieldsChanged;
        public event RequestBitFieldReadHandler RequestBitFieldRead;
        public event RequestBitFieldsReadHandler RequestBitFieldsRead;

        /// <summary>
        /// Redraws the panel from the register map.
        /// </summary>
        public virtual void UpdatePanel()
        {
        }

        /// <summary>
        /// Enables or disables the panel's read controls.
        /// </summary>
        public virtual void SetReadEnable(bool enable)
        {
        }

        protected void RaiseBitFieldChanged(string bfName, int value, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            BitFieldChanged?.Invoke(this, bfName, value, registerSpace);
        }

        protected void RaiseBitFieldsChanged(List<BitFieldNameValuePair> bitFields, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            BitFieldsChanged?.Invoke(this, bitFields, registerSpace);
        }

        /// <summary>
        /// With no subscriber, the result is false with no values.
        /// </summary>
        protected bool RaiseRequestBitFieldsRead(List<string> names, out List<BitFieldNameValuePair> values, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            if (RequestBitFieldsRead != null)
                return RequestBitFieldsRead(this, names, out values, registerSpace);
            values = new List<BitFieldNameValuePair>();
            return false;
        }
    }
}
