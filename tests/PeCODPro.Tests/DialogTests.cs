/*
 * Opens each dialog the way the program does, from a menu item, a button or direct construction,
 * and works it through Modal.Handler, which is offered each form shown. On<T> installs a handler
 * that acts on the first form of type T and then closes it if it is still visible, so the call
 * that opened it returns; values read inside the handler go into locals and are checked after that
 * call. Tests whose dialogs need the analyser's range connect the main window on COM7 first and
 * disconnect in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PeCODPro.Tests
{
    // The dialogs, opened from where the program opens them.
    public class DialogTests : AppTest
    {
        /// <summary>Modal.Handler for the next form of type T the program shows: act on it, then close it.</summary>
        void On<T>(Action<T> act) where T : Form
        {
            // Other forms return false and are left to other handling.
            Modal.Handler = f =>
            {
                if (!(f is T t)) return false;
                // The finally closes the form even when act throws, so the opening call returns
                // and the failure is reported.
                try { act(t); }
                finally { if (t.Visible) t.Close(); }
                return true;
            };
        }

        void Connect(mainWindow w)
        {
            ComboBox port = Ui.Find<ComboBox>(w, "combo_Port");
            port.SelectedItem = "COM7";
            Ui.Click(w, "btn_Connect");
            // Connected once the button text reads "Disconnect"; the wait gives up after 20 s.
            Assert.True(Ui.Pump(() => Ui.Find<Button>(w, "btn_Connect").Text == "Disconnect", 20000), "not connected");
        }

        void Disconnect(mainWindow w)
        {
            // The same button connects and disconnects, so it is clicked only while connected.
            if (Ui.Find<Button>(w, "btn_Connect").Text == "Disconnect") Ui.Click(w, "btn_Connect");
        }

        [Fact]
        public void SerialNumberChosenIsTheOneReadBack()
        {
            // "MT-1E2-0123": letter E is 5th (padded "05"); "MT-9L0-4567": letter L is 12th (two digits).
            foreach (string[] pick in new[] { new[] { "1", "E", "2", "0", "1", "2", "3" }, new[] { "9", "L", "0", "4", "5", "6", "7" } })
            {
                On<SNForm>(f =>
                {
                    // The seven picks fill the seven serial combo boxes in order.
                    for (int i = 0; i < 7; i++) Ui.Find<ComboBox>(f, "cb_SN" + (i + 1)).SelectedItem = pick[i];
                    Ui.Click(f, "btn_OK");
                });
                var pecod = new PeCOD();
                // an unset serial (letter index 00) makes the program ask and write the numeric form to parameter 4
                string serial = pecod.serialNumberConvert("900000000");
                Assert.Equal("MT-" + pick[0] + pick[1] + pick[2] + "-" + string.Concat(pick.Skip(3)), serial);
                // The command the conversion queued for the analyser.
                string command = pecod.pecodWriteCommands.Take();
                Assert.StartsWith("#(1,3,PS,0,0,4)", command);
                // Converting the numeric form back gives the same serial, so what is written is
                // what is read back.
                Assert.Equal(serial, pecod.serialNumberConvert(command.Substring("#(1,3,PS,0,0,4)".Length)));
            }
        }

        [Fact]
        public void PreferencesShowTheRangeAndKeepEditsAndDefaults()
        {
            mainWindow w = StartMainWindow();
            Connect(w);
            // Kept to show that a blank port in the dialog leaves the stored port as it was.
            int mailPort = Properties.Settings.Default.set_mailPort;
            try
            {
                string shownRange = null, tab = null;
                decimal codMin = 0, codMax = 0;
                On<Preferences>(p =>
                {
                    shownRange = Ui.Find<ComboBox>(p, "cb_CODrange").Text;
                    tab = Ui.Find<TabControl>(p, "tabControl1").TabPages[1].Text;
                    codMin = Ui.Find<NumericUpDown>(p, "ud_passCOD").Value;
                    codMax = Ui.Find<NumericUpDown>(p, "ud_passCODpm").Value;
                    Ui.Show(Ui.Find<NumericUpDown>(p, "ud_passCOD")).Value = 140;
                    Ui.Show(Ui.Find<NumericUpDown>(p, "ud_QCR_daily_A_calNum")).Value = 3;
                    Ui.Show(Ui.Find<CheckBox>(p, "cb_QCR_QCR_B_M")).Checked = false;
                    // Five minutes thirty becomes "05:30", the third entry of the analysis time
                    // estimates, where the default is "04:20".
                    Ui.Show(Ui.Find<DateTimePicker>(p, "dtp_green_analysis")).Value = new DateTime(2000, 1, 1, 0, 5, 30);
                    Ui.Find<TextBox>(p, "tb_alert_port").Text = "";   // no port: the stored one stays
                    Ui.Click(p, "btn_saveAndExit");
                });
                Ui.Menu(w, "tsm_pref").PerformClick();
                // The GREEN criteria show 135 to 165 for COD.
                Assert.Equal("GREEN", shownRange);                  // the analyser's range, not the first one
                Assert.Equal("QC Passing Criteria - GREEN", tab);
                Assert.Equal(135m, codMin);
                Assert.Equal(165m, codMax);
                // GREEN is row 2 of the criteria table, and the lower COD bound is column 5.
                Assert.Equal(140.0, mainWindow.dblArray_passingCrit[2, 5]);
                // The daily regime's calibration count goes to row 0, column 0; the unchecked M
                // box for the QC regime sets row 2, column 13 to 0.
                Assert.Equal(3, mainWindow.intArray_QCR[0, 0]);
                Assert.Equal(0, mainWindow.intArray_QCR[2, 13]);
                Assert.Equal("03:00,03:00,05:30,09:00,11:00", Properties.Settings.Default.set_timeEstAnalysis);
                Assert.Equal(mailPort, Properties.Settings.Default.set_mailPort);

                decimal codAgain = 0, calNumAgain = 0;
                bool mAgain = true;
                On<Preferences>(p =>
                {
                    codAgain = Ui.Find<NumericUpDown>(p, "ud_passCOD").Value;
                    calNumAgain = Ui.Find<NumericUpDown>(p, "ud_QCR_daily_A_calNum").Value;
                    mAgain = Ui.Find<CheckBox>(p, "cb_QCR_QCR_B_M").Checked;
                    // This edit comes before the reset buttons, so the resets overwrite it and the
                    // tables below match the defaults.
                    Ui.Show(Ui.Find<NumericUpDown>(p, "ud_QCR_NS_A_calNum")).Value = 5;
                    foreach (string b in new[] { "button2", "button3", "button4", "button5", "btn_timeEstDef" }) Ui.Click(p, b);
                    Ui.Click(p, "btn_saveAndExit");
                });
                Ui.Menu(w, "tsm_pref").PerformClick();
                // The second opening shows the values saved by the first.
                Assert.Equal(140m, codAgain);
                Assert.Equal(3m, calNumAgain);
                Assert.False(mAgain);
                Assert.Equal(mainWindow.intArray_QCR_DEFAULTS, mainWindow.intArray_QCR);
                Assert.Equal(mainWindow.dblArray_passingCrit_DEFAULTS, mainWindow.dblArray_passingCrit);
                Assert.Equal("03:00,03:00,04:20,09:00,11:00", Properties.Settings.Default.set_timeEstAnalysis);
            }
            finally { Disconnect(w); }
        }

        [Fact]
        public void MultiPointFitNeedsSpreadAndInterpolatesInCodOrder()
        {
            // opened as the Correlations dialog opens it
            Correlation.corrToEdit = new multiPoint { columnName = "TSS" };
            using (var m = new multiPointCal { CorrName = "TSS" })
            {
                m.Show();
                // least squares through points at one COD has no r: no PASS
                m.DT_Points.Rows.Add(50.0, 5.0);
                m.DT_Points.Rows.Add(50.0, 9.0);
                Ui.Click(m, "button1");
                Assert.Equal("FAIL", Ui.Find<Label>(m, "lbl_PF").Text);

                // interpolation over points entered out of COD order, two of them at COD 50 (mean 20)
                m.DT_Points.Clear();
                // Sorted by COD with the two points at 50 averaged to 20, the points are (0, 0),
                // (50, 20), (100, 60); 75 lies in the piece from 50 to 100, whose slope is 40 / 50
                // = 0.8.
                foreach (double[] p in new[] { new[] { 100.0, 60.0 }, new[] { 0.0, 0.0 }, new[] { 50.0, 10.0 }, new[] { 50.0, 30.0 } }) m.DT_Points.Rows.Add(p[0], p[1]);
                Ui.Find<RadioButton>(m, "rb_LI").Checked = true;
                Ui.Find<TextBox>(m, "tb_convReported").Text = "75";
                Assert.Equal("40.00", Ui.Find<TextBox>(m, "tb_convCorr").Text);   // 0.8 * 75 - 20
                // The pieces split at 50, so the bounds read "-inf" to 50, then 50 to "+inf".
                Assert.Equal(new[] { "-inf", "50", "50", "+inf" }, Correlation.corrToEdit.equationList.SelectMany(q => q.Skip(3)));
            }
        }

        [Fact]
        public void AutoQCResultShowsMessagesAndVerdict()
        {
            // Each verdict is checked in turn: green with PASSED, dark red with FAILED.
            foreach (bool passed in new[] { true, false })
            {
                string verdict = null;
                Color colour = Color.Empty;
                List<string> shown = null;
                On<AutoQCResult>(f =>
                {
                    verdict = Ui.Find<Label>(f, "lbl_result").Text;
                    colour = Ui.Find<Panel>(f, "panel1").BackColor;
                    shown = Ui.Find<ListBox>(f, "lb_messages").Items.Cast<string>().ToList();
                    Ui.Click(f, "btn_OK");
                });
                var messages = new List<string> { "Calibration 1: PASS", "QC check 1: COD 151.2 outside 135 - 165" };
                // Built directly with the messages and verdict, then shown modally; the handler
                // reads it and clicks OK.
                new AutoQCResult(messages, passed).ShowDialog();
                Assert.Equal(messages, shown);
                Assert.Equal(passed ? "Auto-QC regime PASSED" : "Auto-QC regime FAILED", verdict);
                Assert.Equal(passed ? Color.MediumSeaGreen : Color.DarkRed, colour);
            }
        }

        [Fact]
        public void UpdateFormShowsWhatWasFetched()
        {
            // The version log is read from a stubs folder named by an environment variable, with a
            // fixed fallback path.
            string log = Path.Combine(Environment.GetEnvironmentVariable("PECOD_STUBS_DIR") ?? "/tmp/pecod-stubs", "www/PeCODPro/RegisteredUpdates/verLog.html");
            // The previous log is restored in the finally block.
            string old = File.Exists(log) ? File.ReadAllText(log) : null;
            mainWindow w = StartMainWindow();
            try
            {
                // the program is 2.0.0.0: an equal version is not an update
                var cases = new[]
                {
                    new[] { "<li>1.5.0.0|2025-01-01|h1|old</li>\n<li>9.0.0.0|2026-12-01|abc|fix one;fix two</li>\n",
                        "A new version is available: 9.0.0.0 (2026-12-01)", "fix one" + Environment.NewLine + "fix two" },
                    new[] { "<li>2.0.0.0|2025-06-01|h2|same</li>\n", "PeCODPro is up to date.", "Newest version: 2.0.0.0 (2025-06-01)" },
                    new[] { "<li>9.0|2026-12-01</li>\n", "Could not check for updates.", "Index was outside the bounds of the array." },
                };
                foreach (string[] c in cases)
                {
                    // Each line gives version, date, a third field and the changes, separated by
                    // "|"; the changes are split on ";" into lines.
                    File.WriteAllText(log, c[0]);
                    string status = null, changes = null;
                    // The 20 s limit on waiting out the checking state is counted from here.
                    DateTime asked = DateTime.Now;
                    Modal.Handler = f =>
                    {
                        if (!(f is UpdateForm u)) return false;
                        status = Ui.Find<Label>(u, "lbl_status").Text;
                        // asked again on the next tick, for 20 s at most
                        if (status == "Checking for updates..." && DateTime.Now < asked.AddSeconds(20)) return false;
                        changes = Ui.Find<TextBox>(u, "tb_changes").Text;
                        u.Close();
                        return true;
                    };
                    // The menu click returns once the handler has closed the form, so status and
                    // changes hold the final text; the third case's line has only two fields, and
                    // its expected text is the array-bounds error message.
                    Ui.Menu(w, "tsm_updates").PerformClick();
                    Assert.Equal(c[1], status);
                    Assert.Contains(c[2], changes);
                }
            }
            finally
            {
                if (old != null) File.WriteAllText(log, old);
            }
        }
    }
}
