/*
 * Shows the splash screen and closes it when the timer set up by the splash control ticks, or when
 * OK is clicked. EnableTimer is read in the Load handler, so it must be set before the form is
 * shown. Setting it to false keeps the form open until it is closed some other way.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace EVKitGUILibrary
{
    public partial class SplashScreenForm : Form
    {
        private Timer timer = new Timer();
        public SplashScreenForm()
        {
            InitializeComponent();

            ADISplashScreen.ConfigureTimer(timer, new EventHandler(timer_Tick));
            timer.Enabled = false;
            ADISplashScreen.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkClicked);
        }

        public bool EnableTimer = true;
        private void SplashScreen_Load(object sender, EventArgs e)
        {
            if (EnableTimer)
            {
                timer.Start();
            }
            else
            {
                timer.Stop();
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so it cannot tick again while the form is closing.
            timer.Stop();
            Close();
        }

        private void LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel myLink = (LinkLabel)sender;
            Process.Start("http://" + myLink.Text.ToString());
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
