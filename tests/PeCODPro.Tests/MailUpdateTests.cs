/*
 * Exercises the e-mail alerts and the start-up update check against local test servers. The mail
 * server drops each received message as a file in a "new" folder, and the update list is served
 * from a web root under the same folder. Each test either fills the Preferences form or writes the
 * settings directly, then waits for evidence in the received mail or in the status log. A random
 * marker in every subject ties a message to its own test, because the mail folder is shared
 * between runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace PeCODPro.Tests
{
    // E-mail alerts and the update check, against the stand-ins that .ci/run starts
    // (stubs/smtp-server.sh on localhost:2525, stubs/update-server.sh for updates.example).
    public class MailUpdateTests : AppTest
    {
        /// <summary>
        /// The folder the test servers write to; the PECOD_STUBS_DIR variable overrides it.
        /// </summary>
        static readonly string Stubs = Environment.GetEnvironmentVariable("PECOD_STUBS_DIR") ?? "/tmp/pecod-stubs";

        /// <summary>The message received since the test began whose subject holds the marker.</summary>
        static string WaitForMail(string marker, DateTime since, mainWindow w)
        {
            // Polls for up to 60 seconds. It only considers files written no earlier than one
            // second before the test began, which allows for coarse file timestamps. It returns
            // the first file whose decoded subject contains the marker.
            string found = null;
            Ui.Pump(() =>
            {
                string dir = Path.Combine(Stubs, "mail", "new");
                // The folder only appears once the first message has arrived.
                if (!Directory.Exists(dir)) return false;
                found = Directory.GetFiles(dir).Where(f => File.GetLastWriteTime(f) >= since.AddSeconds(-1))
                    .Select(File.ReadAllText).FirstOrDefault(m => Subject(m).Contains(marker));
                return found != null;
            }, 60000);
            // On timeout the status log is put in the failure message, because a send error shows
            // up there.
            Assert.True(found != null, "no mail with " + marker + "; status: " + Status(w));
            return found;
        }

        static string Status(mainWindow w) { return Ui.Find<RichTextBox>(w, "rtb_Status").Text; }

        static string Subject(string mail)
        {
            // Takes the Subject header together with its folded continuation lines, which begin
            // with a space or tab.
            string raw = Regex.Match(mail, @"^Subject: (.*(\r?\n[ \t].*)*)", RegexOptions.Multiline).Groups[1].Value;
            // Decodes UTF-8 base64 encoded-words and drops the whitespace after each one, so a
            // subject split into several encoded words joins back into one string.
            return Regex.Replace(raw, @"=\?utf-8\?B\?([^?]*)\?=\s*", m => Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[1].Value)), RegexOptions.IgnoreCase).Trim();
        }

        /// <summary>
        /// The accepted login must log the success text; the refused one must log the error prefix.
        /// </summary>
        [Theory]
        [InlineData("pecod", "Email sent successfully")]
        [InlineData("wrong", "Error sending email: ")] // the stand-in refuses the login with 535
        public void PreferencesTestMailOutcomeReachesTheStatusLog(string password, string outcome)
        {
            mainWindow w = StartMainWindow();
            string marker = "test " + Guid.NewGuid().ToString("N").Substring(0, 8);
            DateTime since = DateTime.Now;
            // Runs when Preferences opens: it fills the alert settings, sends a test mail, then
            // closes the form with the cancel button.
            Modal.Handler = f =>
            {
                if (!(f is Preferences)) return false;
                Ui.Find<TextBox>(f, "tb_alert_smtpServer").Text = "localhost";
                Ui.Find<TextBox>(f, "tb_alert_port").Text = "2525";
                Ui.Find<TextBox>(f, "tb_alertUserName").Text = "pecod";
                Ui.Find<TextBox>(f, "tb_alertPassword").Text = password;
                Ui.Find<TextBox>(f, "tb_alertTo").Text = "lab@example.org";
                Ui.Find<TextBox>(f, "tb_alertFrom").Text = "pecod@example.org";
                Ui.Find<TextBox>(f, "tb_alertSubject").Text = marker;
                Ui.Click(f, "btn_alertTest");
                Ui.Click(f, "btn_closeAndCancel");
                return true;
            };
            Ui.Menu(w, "tsm_pref").PerformClick();
            // Only the accepted login produces a message to check.
            if (password == "pecod") { Assert.Contains("Test Message", WaitForMail(marker, since, w)); }
            Assert.True(Ui.Pump(() => Status(w).Contains(outcome), 60000), Status(w));
            // Even though the form was closed with cancel, the server setting typed for the test
            // is stored.
            Assert.Equal("localhost", Properties.Settings.Default.set_mailServer);
        }

        [Fact]
        public void QcRegimeDoneAlertArrivesWithSerialAndReport()
        {
            var s = Properties.Settings.Default;
            string marker = "aqc " + Guid.NewGuid().ToString("N").Substring(0, 8);
            s.set_mailServer = "localhost"; s.set_mailPort = 2525; s.set_mailUser = "pecod";
            // The test writes the password already protected for the current user and base64
            // encoded.
            s.set_mailPass = Convert.ToBase64String(System.Security.Cryptography.ProtectedData.Protect(Encoding.ASCII.GetBytes("pecod"), new byte[5], System.Security.Cryptography.DataProtectionScope.CurrentUser));
            s.set_mailTo = "lab@example.org"; s.set_mailFrom = "pecod@example.org"; s.set_mailSubject = marker;
            s.set_mailSubjectIncludeSerial = true; s.set_alert_AQCdone = true;
            s.set_QCprimeNumA = 0; s.set_QCprimeNumB = 0; s.set_QCRegime = 3;
            // The settings are saved before the window is created, because the window reads them
            // when it starts.
            s.Save();
            DateTime since = DateTime.Now;
            mainWindow w = StartMainWindow();
            Ui.Find<ComboBox>(w, "combo_Port").SelectedItem = "COM7";
            Ui.Click(w, "btn_Connect");
            Assert.True(Ui.Pump(() => Ui.Find<Button>(w, "btn_Connect").Text == "Disconnect", 20000), Status(w));
            // The result form shown at the end of the regime is closed so the run can finish.
            Modal.Handler = f => { if (!(f is AutoQCResult)) return false; f.Close(); return true; };
            Ui.Click(w, "btn_Start");
            string mail = WaitForMail(marker, since, w);
            // The serial is appended to the subject because set_mailSubjectIncludeSerial is on.
            Assert.Contains(marker + " from PeCOD MT-", Subject(mail));
            Assert.Contains("Report.html", mail);
        }

        [Fact]
        public void StartUpCheckReportsANewerVersionInTheStatusLog()
        {
            string log = Path.Combine(Stubs, "www", "PeCODPro", "RegisteredUpdates");
            Directory.CreateDirectory(log);
            // Each list item holds version, date, id and notes separated by "|"; the check must
            // report the higher of the two versions.
            File.WriteAllText(Path.Combine(log, "verLog.html"), "<ul>\n<li>2.0.0.0|2026-01-01|a1|first</li>\n<li>9.1.0.0|2026-12-01|b2|faster logs</li>\n</ul>");
            // Turns on the update check at start, saved before the window starts.
            Properties.Settings.Default.set_update = true;
            Properties.Settings.Default.Save();
            mainWindow w = StartMainWindow();
            Assert.True(Ui.Pump(() => Status(w).Contains("9.1.0.0"), 15000), Status(w));
        }
    }
}
