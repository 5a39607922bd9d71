/*
 * Declares private delegate types nested in the partial MainForm class, each fixing one parameter
 * list with a void return, so that any part of MainForm can refer to methods of these shapes;
 * because they are private, code outside MainForm cannot name them.
 */
using System;
using System.IO.Ports;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

using System.Text.RegularExpressions;

namespace AUDINT3Interface
{
    public partial class MainForm : Form
    {
        #region Delegates
        /// <summary>
        /// Uses the sender-plus-event-arguments shape, so a method with that parameter list can be
        /// referenced through this type.
        /// </summary>
        private delegate void ProgressCallbackDelegate(object sender, AUDINT4Comms.ProgressEventArgs e);
        private delegate void BooleanDelegate(bool val);
        private delegate void TSItemDelegate(ToolStripMenuItem item);
        private delegate void StringDelegate(string str);
        private delegate void StringAndIntDelegate(string str, int val);
        private delegate void DAIModeDelegate(AUDINT3Comms.AI3COM.DAI_MODE mode, byte enables, AUDINT3Comms.AI3COM.DAI_PB_SOURCE src,bool bclkInv);
        private delegate void IntAndByteDelegate(int val1, byte val2);
        private delegate void IntegerDelegate(int val);
        private delegate void BoardSuppliesDelegate(AUDINT4Comms.BoardSupplies data);
        private delegate void VoidDelegate();
        private delegate void DAIChannelMapDelegate(AUDINT4Comms.DAIChannelMap ch1, AUDINT4Comms.DAIChannelMap ch2);
        private delegate void SigGenDataDelegate(SigGenData data);

        #endregion
    }
}
