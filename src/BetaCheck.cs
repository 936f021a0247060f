using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace PeCODPro
{
    /// <summary>
    /// Plain notice opened by Preferences btn_betaCheck_Click: names the installed version.
    /// </summary>
    public partial class BetaCheck : Form
    {
        public BetaCheck()
        {
            InitializeComponent();

            lbl_text.Text = "Installed version: " + FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
        }
    }
}
