/*
 * Opens the firmware update window for the current board and keeps at most one open. A click
 * reuses an open window, and closing it disposes it and clears _fuForm so the next click builds a
 * new one.
 */
using System;
using System.Windows.Forms;
using AUDINT4Interface;

namespace AUDINT3Interface
{
    public partial class MainForm : Form
    {
        private void firmwareUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((_fuForm == null) || _fuForm.IsDisposed)
            {
                _fuForm = new FirmwareUtility(board);
                _fuForm.FormClosing += new FormClosingEventHandler(_fuForm_FormClosing);
                _fuForm.Show();
            }
            else
            {
                _fuForm.Show();
            }
        }

        private void _fuForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _fuForm.Dispose();
            _fuForm = null;
        }


    }
}
