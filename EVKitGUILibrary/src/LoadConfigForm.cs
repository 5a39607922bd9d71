using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    internal partial class LoadConfigForm : Form
    {
        public string userFileName = "";
        public string resFileName = "";

        public FileType fType;

        public enum FileType
        {
            userFile = 1,
            resourceFile = 2,
            /// <summary>
            /// Zero is the field's default, so fType reads undefined until a load succeeds.
            /// </summary>
            undefined = 0
        }

        public LoadConfigForm()
        {
            InitializeComponent();
        }

        private void LoadConfigForm_Shown(object sender, EventArgs e) { fType = FileType.undefined; }

        /// <summary>
        /// Closing is cancelled and the form is hidden instead, so the instance can be reused and
        /// its fields stay readable after Close(). A dialog (ShowDialog) is only hidden by closing
        /// anyway, and on Mono one that hides itself leaves the window behind it disabled.
        /// </summary>
        private void LoadConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Modal) return;
            this.Hide();
            e.Cancel = true;
        }

        private void ADIButtonOpenDialog_Click(object sender, EventArgs e)
        {
            OpenFileDialog notesFileDialog = new OpenFileDialog();
            if (notesFileDialog.ShowDialog() == DialogResult.OK)
            {
                userFileName = notesFileDialog.FileName;
                textBoxFile.Text = System.IO.Path.GetFileName(userFileName);
                statusStripLoadForm.Items[0].Text = "Configuration File Selected";
            }
            else
                statusStripLoadForm.Items[0].Text = "File Load Canceled";
        }

        private void ADIButtonFileLoad_Click(object sender, EventArgs e)
        {
            // textBoxFile is read-only, so it is empty only until a file is picked.
            if (textBoxFile.Text == "")
            {
                statusStripLoadForm.Items[0].Text = "Select A Configuration File [...]";
                return;
            }

            // The file may have been moved or deleted after it was picked.
            if (!File.Exists(userFileName))
            {
                statusStripLoadForm.Items[0].Text = "Selected Configuration File Does Not Exist";
                return;
            }

            fType = FileType.userFile;
            statusStripLoadForm.Items[0].Text = "Loading Configuration File";
            this.Close();
        }

        private void ADIButtonPreLoad_Click(object sender, EventArgs e)
        {
            if (ADIComboBoxConfigFiles.Items.Count < 1 || ADIComboBoxConfigFiles.SelectedIndex < 0)
            {
                statusStripLoadForm.Items[0].Text = "Select a Pre-Installed Configuration File";
                return;
            }

            fType = FileType.resourceFile;
            // With ProductName "Kit" and item "A.xml", resFileName becomes
            // "Kit.Config_Files.A.xml".
            resFileName = Application.ProductName + ".Config_Files." + ADIComboBoxConfigFiles.SelectedItem.ToString();
            statusStripLoadForm.Items[0].Text = "Loading Pre-Installed Configuration File";
            this.Close();
        }

        /// <summary>
        /// label1 changes visibility with the form, so the status text is cleared each time the
        /// form is shown or hidden, and the last load's file type each time it is shown again.
        /// </summary>
        private void label1_VisibleChanged(object sender, EventArgs e)
        {
            statusStripLoadForm.Items[0].Text = "";
            if (label1.Visible)
                fType = FileType.undefined;
        }
    }
}
