using System;
using System.Reflection;
using System.Windows.Forms;

namespace AUDINT3Interface
{
    public partial class MainForm : Form
    {
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            string assemblyVersion = assembly.GetName().Version.ToString();
            string copyright = (assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0] as AssemblyCopyrightAttribute).Copyright;

            MessageBox.Show("AUDINT3 Interface Application Version " + assemblyVersion + Environment.NewLine + copyright);
        }
    }
}
