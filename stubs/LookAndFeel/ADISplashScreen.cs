// Stand-in for the maker's LookAndFeel splash screen control (not served by any registry): a
// UserControl showing the application name, version and copyright lines over its background
// image, and a check box to stop the splash screen (raising DisableSplashScreenClicked). The maker's
// web link is not reproduced, so LinkClicked is never raised.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LookAndFeel
{
    public class ADISplashScreen : UserControl
    {
        /// <summary>How long the splash screen stays up, in milliseconds.</summary>
        private const int ShowTime = 3000;

        private readonly Label applicationName = new Label();
        private readonly Label version = new Label();
        private readonly Label copyright = new Label();
        private readonly Label nonRALDARENCopyright = new Label();
        private readonly ADICheckBox disableSplashScreen = new ADICheckBox();
        private int nonRALDARENCopyrightHeight = -1;
        private bool checkBoxVisible = true;

        /// <summary>Raised, with the LinkLabel as sender, by the maker's web link (not shown here).</summary>
        public event LinkLabelLinkClickedEventHandler LinkClicked;

        /// <summary>Raised when the user clicks the check box; the sender is the ADICheckBox.</summary>
        public event EventHandler DisableSplashScreenClicked;

        public ADISplashScreen()
        {
            applicationName.Font = new Font(Font.FontFamily, 16F, FontStyle.Bold);
            disableSplashScreen.Text = "Do not show this screen at start";
            foreach (Control c in new Control[] { applicationName, version })
                Place(c, DockStyle.Top);
            foreach (Control c in new Control[] { copyright, nonRALDARENCopyright, disableSplashScreen })
                Place(c, DockStyle.Bottom);
            disableSplashScreen.Click += (s, e) => DisableSplashScreenClicked?.Invoke(s, e);
        }

        private void Place(Control c, DockStyle dock)
        {
            c.Dock = dock;
            c.AutoSize = true;
            c.BackColor = Color.Transparent;
            c.Padding = new Padding(8, 4, 8, 4);
            Controls.Add(c);
            if (dock == DockStyle.Top) c.BringToFront(); else c.SendToBack();
        }

        public string ApplicationName { get { return applicationName.Text; } set { applicationName.Text = value; } }
        public string VersionString { get { return version.Text; } set { version.Text = value; } }
        public string CopyrightString { get { return copyright.Text; } set { copyright.Text = value; } }

        /// <summary>Copyright line of other owners' parts, under the main one.</summary>
        public string NonRALDARENCopyrightString
        {
            get { return nonRALDARENCopyright.Text; }
            set { nonRALDARENCopyright.Text = value; }
        }

        /// <summary>Height of that line; -1 sizes it to its text.</summary>
        public int NonRALDARENCopyrightHeight
        {
            get { return nonRALDARENCopyrightHeight; }
            set
            {
                nonRALDARENCopyrightHeight = value;
                nonRALDARENCopyright.AutoSize = value < 0;
                if (value >= 0) nonRALDARENCopyright.Height = value;
            }
        }

        /// <summary>The check box state: true when the splash screen is not to be shown.</summary>
        public bool Checked { get { return disableSplashScreen.Checked; } set { disableSplashScreen.Checked = value; } }

        public bool CheckBoxVisible
        {
            get { return checkBoxVisible; }
            set { checkBoxVisible = value; disableSplashScreen.Visible = value; }
        }

        /// <summary>Sets the timer to the splash screen's showing time and hands its ticks to tick.</summary>
        public void ConfigureTimer(Timer timer, EventHandler tick)
        {
            timer.Interval = ShowTime;
            timer.Tick += tick;
        }
    }
}
