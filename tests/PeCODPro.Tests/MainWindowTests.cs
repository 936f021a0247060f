using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PeCODPro.Tests
{
    // Jobs of the main window that need no analyser.
    public class MainWindowTests : AppTest
    {
        [Fact]
        public void StatusLogIsSavedToTheChosenFile()
        {
            mainWindow w = StartMainWindow();
            string file = Path.Combine(Dir, "status.txt");
            Modal.Paths.Enqueue(file);
            Ui.Click(w, "btn_SaveLog");
            Assert.True(File.Exists(file));
            Assert.Contains("This product is not registered.", File.ReadAllText(file));
        }
    }
}
