using System;
using System.Drawing;
using System.Windows.Forms;

namespace AUDINT4Interface
{
    /// <summary>
    /// Shows the board driver's log window text. Both board windows (AUDINT3 and AUDINT4) open it
    /// from their Log menu item and feed it from the driver's cbAppendLog callback.
    /// </summary>
    public class LogForm : Form
    {
        private TextBox txtLog;

        public LogForm()
        {
            txtLog = new TextBox();
            txtLog.Multiline = true;
            txtLog.ReadOnly = true;
            txtLog.WordWrap = false;
            txtLog.ScrollBars = ScrollBars.Both;
            txtLog.Dock = DockStyle.Fill;
            txtLog.Font = new Font(FontFamily.GenericMonospace, 9F);
            Controls.Add(txtLog);
            ClientSize = new Size(800, 400);
            Text = "Log";
        }

        private delegate void StringDelegate(string str);

        /// <summary>
        /// The driver's log hands over its whole window log (its last lines) each time, so the text
        /// is replaced rather than added to. May be called from the board's threads.
        /// </summary>
        public void AppendLog(string str)
        {
            if (txtLog.InvokeRequired)
            {
                Invoke(new StringDelegate(AppendLog), new object[] { str });
            }
            else
            {
                txtLog.Text = str;
                txtLog.SelectionStart = txtLog.TextLength;
                txtLog.ScrollToCaret();
            }
        }
    }
}
