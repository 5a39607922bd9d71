using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    /// <summary>
    /// Shows the release notes text read from the given stream (an embedded resource of the program).
    /// </summary>
    public class ReleaseNotesForm : Form
    {
        public ReleaseNotesForm(Stream releaseNotes)
        {
            TextBox textBoxNotes = new TextBox();
            textBoxNotes.Dock = DockStyle.Fill;
            textBoxNotes.Multiline = true;
            textBoxNotes.ReadOnly = true;
            textBoxNotes.ScrollBars = ScrollBars.Both;
            textBoxNotes.WordWrap = false;
            using (StreamReader reader = new StreamReader(releaseNotes))
            {
                textBoxNotes.Text = reader.ReadToEnd();
            }

            Controls.Add(textBoxNotes);
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Release Notes";
        }
    }
}
