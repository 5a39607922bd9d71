/*
 * Shows a small password dialog that, when the user presses Return, checks the text against two
 * fixed strings. A match shows a green status image, tells the parent EVKitGUI to show its test
 * mode or dev mode, and closes the dialog; any other text shows a red image.
 */
using EVKitGUILibrary.Properties;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    internal partial class PasswordTestRegisters : Form
    {
        EVKitGUI parent;
        public PasswordTestRegisters(EVKitGUI parent)
        {
            this.parent = parent;
            this.InitializeComponent();

            // The check runs only from this KeyDown handler, so the dialog has no button.
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PasswordTestRegisters_KeyDown);
        }
        public string getText()
        { 
            return textBox1.Text;
        }
        private void PasswordTestRegisters_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys are ignored, so the text is checked only on Return.
            if (e.KeyCode == Keys.Return)
            {
                if (textBox1.Text == "AudioHertz")
                {
                    pictureBoxPassword.Image = Resources.GreenStatus_15px;
                    // Processes pending messages so the green image is painted before the parent's
                    // method runs and the dialog closes.
                    Application.DoEvents();
                    parent.ShowGUITestMode();
                    Close();
                    return;
                }
                else if (textBox1.Text == "DevMode")
                {
                    pictureBoxPassword.Image = Resources.GreenStatus_15px;
                    Application.DoEvents();
                    parent.ShowDevMode();
                    Close();
                    return;
                }
                else
                    pictureBoxPassword.Image = Resources.RedStatus_15px;
            }
        }
    }
}
