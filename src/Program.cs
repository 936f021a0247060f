using System;
using System.Windows.Forms;

namespace PeCODPro
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. STA is needed for the clipboard and the file
        /// dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new mainWindow());
        }
    }
}
