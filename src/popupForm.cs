using System.Windows.Forms;

namespace PeCODPro
{
    /// <summary>
    /// Only named by "using static PeCODPro.popupForm;" (mainWindow.3.cs); it has no members of its own.
    /// </summary>
    public class popupForm : Form
    {
    }
}
