using System.Windows.Forms;

namespace PeCODPro
{
    /// <summary>
    /// Only named by "using static PeCODPro.popupForm;" (mainWindow.CalibrationRun.cs); it has no members of its own.
    /// </summary>
    public class popupForm : Form
    {
    }
}
