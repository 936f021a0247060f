/*
 * Drives the main window through a language switch and back. It connects to a serial port and
 * records six texts that the program sets at run time. It then switches the menus to French and
 * back to English, checking that only designer captions change while the recorded texts stay
 * identical. Finally it disconnects in French and provokes the missing-port error, to check that
 * the program's own message follows the language. The thread's UI culture is restored at the end
 * so later tests run in English.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PeCODPro.Tests
{
    // Help › Language: the translated captions change, what the program set while it runs stays.
    public class LanguageTests : AppTest
    {
        [Fact]
        public void FrenchTranslatesCaptionsAndMessagesAndKeepsTheConnection()
        {
            // The language menu changes the thread's UI culture and the default one, so the
            // original is kept and restored in finally.
            CultureInfo old = Thread.CurrentThread.CurrentUICulture;
            try
            {
                mainWindow w = StartMainWindow();
                var port = Ui.Find<ComboBox>(w, "combo_Port");
                // Control.OnClick is protected, so it is reached by reflection to raise the combo
                // box's Click event as a user's click would, before COM7 is chosen.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(port, new object[] { EventArgs.Empty });
                port.SelectedItem = "COM7";
                Button connect = Ui.Find<Button>(w, "btn_Connect");
                Ui.Click(w, "btn_Connect");
                // Waits up to ten seconds for the connection to finish: the button reads
                // Disconnect, the window is enabled again and the primes group is usable.
                Assert.True(Ui.Pump(() => connect.Text == "Disconnect" && w.Enabled && Ui.Find<GroupBox>(w, "gb_Primes").Enabled, 10000), "not connected");
                // Re-reads the texts that the program set while running, so they can be compared
                // before and after each switch.
                string[] State() => new[] { "lbl_CommStatus", "lbl_statusSerial", "lbl_Colour", "btn_Connect", "lbl_batchFilePath", "lbl_QCRdescription" }
                    .Select(n => Ui.Find<Control>(w, n).Text).ToArray();
                string[] connected = State();
                // Only the first two have fixed expected values; the other four just must not
                // change.
                Assert.Equal(new[] { "Connected", "MT-1E2-0123" }, connected.Take(2));
                Control tab = Ui.Find<TabPage>(w, "tp_Settings"), start = Ui.Find<Button>(w, "btn_Start");

                Ui.Menu(w, "francaisToolStripMenuItem1").PerformClick();
                Assert.Equal(new[] { "Paramètres PeCOD", "Démarrer" }, new[] { tab.Text, start.Text });
                // The run-time texts must survive the switch, so applying a language must not
                // reset them to their designer values.
                Assert.Equal(connected, State());
                Assert.NotEqual("", Ui.Find<Label>(w, "lbl_display").Text);

                Ui.Menu(w, "englishToolStripMenuItem1").PerformClick();
                Assert.Equal(new[] { "PeCOD Settings", "Start" }, new[] { tab.Text, start.Text });
                Assert.Equal(connected, State());

                // in French the connection still closes, and the program's messages are French
                Ui.Menu(w, "francaisToolStripMenuItem1").PerformClick();
                Ui.Click(w, "btn_Connect");
                // Closing the connection still works while French is active, and it sets the
                // status label and button to these texts.
                Assert.Equal(new[] { "Disconnected", "Connect" }, new[] { Ui.Find<Label>(w, "lbl_CommStatus").Text, connect.Text });
                // With no port chosen, Connect must refuse and report it in a message box, which
                // Modal.Messages records.
                port.SelectedIndex = -1;
                Ui.Click(w, "btn_Connect");
                Ui.Pump(() => Modal.Messages.Count > 0, 2000);
                // Assert.Single also fails if more than one message was shown.
                Assert.Equal("Erreur de port COM: Veuillez d'abord choisir un port COM.", Assert.Single(Modal.Messages));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = old;
                // Null lets new threads take the system culture again.
                CultureInfo.DefaultThreadCurrentUICulture = null;
            }
        }
    }
}
