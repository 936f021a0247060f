using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace PeCODPro
{
    /// <summary>
    /// Help > About: program name and version, read from the assembly.
    /// </summary>
    public partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();

            Assembly asm = Assembly.GetExecutingAssembly();
            string name = asm.GetName().Name;
            this.Text = "About " + name;
            lbl_name.Text = name;
            lbl_version.Text = "Version " + FileVersionInfo.GetVersionInfo(asm.Location).FileVersion;
        }
    }
}
