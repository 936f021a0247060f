/*
 * Runs the main window with no analyser attached and checks its file and settings jobs. These are
 * the status log, settings read on start and written on close (also under a comma-decimal
 * culture), and batches and calibrations serialised, loaded and renamed on duplicates. They also
 * include the HTML and CSV reports, correlations, table layouts, the simplified view and the
 * sensor register. Every dialog the program opens is answered through Modal: Handler takes forms,
 * Paths gives file-dialog choices in order, Answers gives message-box replies, and Messages
 * collects what was shown. Each queue must be filled before the click that opens its dialog, and
 * files go into the per-test Dir.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PeCODPro.Tests
{
    // Jobs of the main window that need no analyser.
    public class MainWindowTests : AppTest
    {
        /// <summary>The next form the program shows that <paramref name="which"/> picks is driven by
        /// <paramref name="act"/> from the form's own message loop (so the dialogs it opens are
        /// answered too), then closed.</summary>
        void Drive(Func<Form, bool> which, Action<Form> act)
        {
            // A form that is not picked returns false and is left to other handling. The handler
            // clears itself so only the first matching form is driven. BeginInvoke defers act
            // until the form's own loop is running, so dialogs that act opens are also met by
            // Modal. Afterwards, a form still visible with no DialogResult is closed so the test
            // does not hang.
            Modal.Handler = f =>
            {
                if (!which(f)) return false;
                Modal.Handler = null;
                f.BeginInvoke(new Action(() => { act(f); if (f.Visible && f.DialogResult == DialogResult.None) f.Close(); }));
                return true;
            };
        }

        /// <summary>
        /// One calibration entry becomes a reference row and a blank row, and one readback becomes
        /// a QC-Check row: three grid rows.
        /// </summary>
        static Calibration Cal() => new Calibration
        {
            calID = "Cal_1", Num = 1, serial = "MT-1E2-0123", sensor = "7", range = "BLUE",
            passC = "0", passCpm = "0.2", passM = "0.8", passMpm = "1.2", passI = "20", passCOD = "45", passCODpm = "55",
            calibrationsList = new List<Cal> { new Cal { ID = "1", rDateTime = "2026/12/14 09:00:00", M = "1.01", C = "0.04", LED = "1495", rQnet = "5.1", rIterm = "44", zDateTime = "2026/12/14 09:05:00", zQnet = "0.1", zIterm = "1" } },
            readbacksList = new List<Sample> { new Sample { ID = "QC 1", DateTime = "2026/12/14 09:30:00", COD = "50.2", Qnet = "5.0", Iterm = "43", customData = new List<string[]>() } },
            CustomData = new List<string[]>(),
        };

        /// <summary>
        /// One sample with D.F. 2, so its COD*(D.F.) is 98.5 × 2 = 197.
        /// </summary>
        static Batch Batch() => new Batch
        {
            BatchID = "B1", Operator = "Ann", Notes = "river",
            sampleList = new List<Sample> { new Sample { ID = "S1", DateTime = "2026/12/14 10:00:00", COD = "98.5", Qnet = "1.02", Iterm = "44.1", DF = 2, REPgroup = 1, assCal = 1, customData = new List<string[]>() } },
            assCalList = new List<calStorage> { new calStorage { serialNumber = "912050123", range = "BLUE", M = "1.02", C = "0.05", COD = "50.3", passIterm = "20" } },
            correlations = new List<multiPoint>(),
        };

        /// <summary>Writes the item as the program's own file and loads it with the given button.</summary>
        string Load<T>(mainWindow w, T item, string name, string button)
        {
            string file = Path.Combine(Dir, name);
            // Uses the program's own serializer, so the file has exactly the format its load
            // buttons read.
            w.SerializeObject(item, file);
            // The open-file dialog takes the next queued path, so it must be queued before the
            // click.
            Modal.Paths.Enqueue(file);
            Ui.Click(w, button);
            return file;
        }

        [Fact]
        public void StatusLogIsSavedToTheChosenFile()
        {
            mainWindow w = StartMainWindow();
            string file = Path.Combine(Dir, "status.txt");
            Modal.Paths.Enqueue(file);
            Ui.Click(w, "btn_SaveLog");
            Assert.True(File.Exists(file));
            // The status log already holds the unregistered notice at start, so any saved log
            // contains it.
            Assert.Contains("This product is not registered.", File.ReadAllText(file));
        }

        [Fact]
        public void StartsWithTheSavedRegimesAndSavesTheSettingsOnClose()
        {
            // a machine whose decimal separator is a comma reads and writes the same settings
            CultureInfo culture = CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma, so settings stored as "0.2" must still be read
            // and written with a point.
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("de-DE");
            try { SavedRegimes(); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        void SavedRegimes()
        {
            var s = Properties.Settings.Default;
            // Three regimes separated by "|", 18 integers each; the third begins 0,0,4 and its
            // entry at index 12 is 0.
            string qcrs = "3,2,3,1,2,2,1,1,1,1,1,1,1,1,1,1,1,1|2,1,2,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1|0,0,4,1,1,1,0,0,0,0,1,1,0,1,1,1,1,1";
            // Five sets of passing criteria with seven values each and a trailing comma; in the
            // third set index 2 is 0.9 and index 5 is 140.
            string passing = "0,0.2,0.8,1.2,20,8,12,|0,0.2,0.8,1.2,20,45,55,|0.1,0.3,0.9,1.1,25,140,160,|0,0.2,0.8,1.2,20,450,550,|0,0.2,0.8,1.2,20,1350,1650,";
            s.set_QCRs = qcrs;
            s.set_passing = passing;
            s.Save();

            mainWindow w = StartMainWindow();
            // Seven tabs means the full view.
            Assert.Equal(7, Ui.Find<TabControl>(w, "tc_main").TabCount);
            // intArray_QCR is indexed [regime, entry], so [0,0] is the first value of the first
            // regime, 3.
            Assert.Equal(3, mainWindow.intArray_QCR[0, 0]);
            Assert.Equal(4, mainWindow.intArray_QCR[2, 2]);
            Assert.Equal(0, mainWindow.intArray_QCR[2, 12]);
            // 0.9 rather than 9 proves the point was read as a decimal point under de-DE.
            Assert.Equal(0.9, mainWindow.dblArray_passingCrit[2, 2]);
            Assert.Equal(140.0, mainWindow.dblArray_passingCrit[2, 5]);

            Ui.Find<TextBox>(w, "tb_operator").Text = "Bob";
            Ui.Find<NumericUpDown>(w, "ud_PrimeNumB").Value = 2;
            Ui.Show(Ui.Find<RadioButton>(w, "rb_QCR_QCR")).Checked = true;
            // Writes the static array directly; closing must copy it back into set_QCRs.
            mainWindow.intArray_QCR[1, 0] = 5;
            w.Close();
            // Pumps messages for 200 ms so the close and disposal complete.
            Ui.Pump(() => false, 200);
            Assert.True(w.IsDisposed);

            // Reload drops in-memory values and reads the saved ones, so these checks prove that
            // Close saved.
            s.Reload();
            Assert.Equal("Bob", s.set_Operator);
            Assert.Equal(2, s.set_QCprimeNumB);
            Assert.Equal(3, s.set_QCRegime);
            // Only the second regime's first value changed, from 2 to 5; "|2,1," occurs once in
            // qcrs, so the replace hits only that entry.
            Assert.Equal(qcrs.Replace("|2,1,", "|5,1,"), s.set_QCRs);
            // Written back unchanged, still with points, despite the comma culture.
            Assert.Equal(passing, s.set_passing);
        }

        [Fact]
        public void BatchIsCreatedEditedSavedAndLoaded()
        {
            mainWindow w = StartMainWindow();
            var batches = Ui.Find<ComboBox>(w, "cb_currentBatch");
            // Without an analyser the program asks for the detector serial; it is not known.
            Drive(f => f is SNForm, f => Ui.Click(f, "btn_Cancel"));
            Ui.Click(w, "bt_newBatch");
            // A new batch becomes the only entry, and its details can then be updated.
            Assert.True(Ui.Pump(() => batches.Items.Count == 1 && Ui.Find<Button>(w, "btn_updateBatchInfo").Enabled, 5000), "no batch");
            Assert.StartsWith("Batch_", (string)batches.SelectedItem);

            Ui.Find<TextBox>(w, "tb_batchID").Text = "B1";
            Ui.Find<TextBox>(w, "tb_operator").Text = "Ann";
            Ui.Find<RichTextBox>(w, "rtb_Notes").Text = "river";
            // Updating the details renames the combo entry to the new ID.
            Ui.Click(w, "btn_updateBatchInfo");
            Assert.Equal(new object[] { "B1" }, batches.Items.Cast<object>());

            string file = Path.Combine(Dir, "B1.batch");
            Modal.Paths.Enqueue(file);
            Ui.Click(w, "btn_sampSaveBatch");
            // Reads the saved file back with the program's deserializer to check the fields.
            Batch saved = w.DeSerializeObject<Batch>(file);
            Assert.Equal(new[] { "B1", "Ann", "river" }, new[] { saved.BatchID, saved.Operator, saved.Notes });

            // The same ID again: "No" keeps both, the loaded one renamed.
            Modal.Answers.Enqueue("No");
            // The same file is loaded again; its ID collides with the open batch.
            Modal.Paths.Enqueue(file);
            Ui.Click(w, "btn_sampLoadBatch");
            Assert.Contains(Modal.Messages, m => m.Contains("Batch Name Already Exists!"));
            Assert.Equal(new object[] { "B1", "B1_1" }, batches.Items.Cast<object>());
            // The renamed batch is selected and its fields are shown.
            Assert.Equal("B1_1", Ui.Find<TextBox>(w, "tb_batchID").Text);
            Assert.Equal("river", Ui.Find<RichTextBox>(w, "rtb_Notes").Text);
        }

        [Fact]
        public void SamplingWaitsForABatch()
        {
            mainWindow w = StartMainWindow();
            // Load Batch… cancelled (the detector serial too) on either tab: still no batch
            Modal.Handler = f =>
            {
                // Any form except a message box that has a visible Cancel button gets it clicked
                // once the form's loop runs. Message boxes return false so they land in
                // Modal.Messages, which must stay empty.
                Button cancel = f.GetType().Name.Contains("MessageBox") ? null : Ui.All(f).OfType<Button>().FirstOrDefault(b => b.Visible && b.Text == "Cancel");
                if (cancel != null) f.BeginInvoke(new Action(cancel.PerformClick));
                return cancel != null;
            };
            foreach (string load in new[] { "btn_sampLoadBatch", "btn_sampRepLoadBatch" })
            {
                Ui.Click(w, load);
                Assert.False(Ui.Find<Button>(w, "b_sampleStart").Enabled, load);
                Ui.Pump(() => false, 300); // the dialog, now hidden, may be answered again
            }
            Ui.Find<TextBox>(w, "tb_sampleID").Text = "X1";
            // Start with no batch loaded must neither create a batch nor show a message.
            Ui.Click(w, "b_sampleStart");
            Ui.Pump(() => false, 500);
            Assert.False(Ui.Find<Button>(w, "b_sampleStart").Enabled);
            Assert.False(Ui.Find<Button>(w, "btn_updateCalInfo").Enabled);
            Assert.Empty(w.batchStore);
            Assert.Empty(Modal.Messages);
        }

        [Fact]
        public void AssociatedCalibrationUpdateWithNothingChosenDoesNothing()
        {
            mainWindow w = StartMainWindow();
            Drive(f => f is SNForm, f => Ui.Click(f, "btn_Cancel"));
            Ui.Click(w, "bt_newBatch");
            Assert.True(Ui.Pump(() => Ui.Find<Button>(w, "btn_updateCalInfo").Enabled, 5000), "no batch");
            // Only messages shown by the update itself should count.
            Modal.Messages.Clear(); // the range warning of a batch made without an analyser
            Ui.Click(w, "btn_updateCalInfo");
            Assert.Empty(Modal.Messages);
        }

        [Fact]
        public void CalibrationFileIsLoadedShownAndSaved()
        {
            mainWindow w = StartMainWindow();
            Load(w, Cal(), "in.cal", "btn_saveLoadCalFromF");
            Assert.Equal("Cal_1", Ui.Find<ComboBox>(w, "cb_calMem").Text);
            var rows = Ui.Find<DataGridView>(w, "dgv_CR").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Type"].Value).ToList();
            // Row types come in this order: reference, blank, then the QC readback.
            Assert.Equal(new[] { "Cal:Reference", "Cal:Blank", "QC-Check" }, rows);

            string file = Path.Combine(Dir, "out.cal");
            Modal.Paths.Enqueue(file);
            Ui.Click(w, "btn_saveCalToF");
            Calibration saved = w.DeSerializeObject<Calibration>(file);
            Assert.Equal("Cal_1", saved.calID);
            // The readback survives the save and load unchanged.
            Assert.Equal("50.2", saved.readbacksList[0].COD);

            // Reloading the saved file with "No" keeps both calibrations and gives the second one
            // the _1 suffix.
            Modal.Answers.Enqueue("No");
            Modal.Paths.Enqueue(file);
            Ui.Click(w, "btn_saveLoadCalFromF");
            Assert.Equal(new object[] { "Cal_1", "Cal_1_1" }, Ui.Find<ComboBox>(w, "cb_calMem").Items.Cast<object>());
        }

        [Fact]
        public void ReportsAreWrittenAndABrowserFailureIsReported()
        {
            // Both reports are written to this one file next to the program's assembly; it is
            // deleted first so a stale file cannot pass.
            string report = Path.Combine(Path.GetDirectoryName(typeof(mainWindow).Assembly.Location), "Reports", "tempReport.html");
            File.Delete(report);
            mainWindow w = StartMainWindow();
            Load(w, Cal(), "c.cal", "btn_saveLoadCalFromF");
            // button1 writes the calibration report.
            Ui.Click(w, "button1");
            string html = File.ReadAllText(report);
            Assert.Contains("Cal_1", html);
            Assert.Contains("alt='PASS'", html);

            Load(w, Batch(), "b.batch", "btn_sampRepLoadBatch");
            // button19 writes the batch report over the same file.
            Ui.Click(w, "button19");
            html = File.ReadAllText(report);
            Assert.Contains("B1", html);
            Assert.Contains("98.5", html);
            Assert.DoesNotContain(Modal.Messages, m => m.Contains("Error creating report!"));
            // No browser here: opening fails and is reported, once per report.
            Assert.Equal(2, Modal.Messages.Count(m => m.Contains("Error opening temporary report!")));
        }

        [Fact]
        public void TablesAreSavedAsCsv()
        {
            mainWindow w = StartMainWindow();
            Load(w, Cal(), "c.cal", "btn_saveLoadCalFromF");
            string qc = Path.Combine(Dir, "qc.csv");
            Modal.Paths.Enqueue(qc);
            // button4 exports the QC table; the save dialog takes the queued path.
            Ui.Click(w, "button4");
            string[] lines = File.ReadAllLines(qc);
            // the grid's copy has an empty row-header field first
            Assert.StartsWith(",Date/Time,Type,M,C,LED,COD", lines[0]);
            // The first data row is the calibration's reference reading.
            Assert.StartsWith(",2026/12/14 09:00:00,Cal:Reference,1.01", lines[1]);

            Load(w, Batch(), "b.batch", "btn_sampRepLoadBatch");
            string results = Path.Combine(Dir, "results.csv");
            Modal.Paths.Enqueue(results);
            // b_RBSTCSV exports the results table.
            Ui.Click(w, "b_RBSTCSV");
            lines = File.ReadAllLines(results);
            Assert.StartsWith(",Date/Time,Sample ID,Rep.Group,Qnet,COD,D.F.,COD*(D.F.)", lines[0]);
            // COD*(D.F.) is 98.5 × 2 = 197, written with three decimals.
            Assert.StartsWith(",2026/12/14 10:00:00,S1,1,1.02,98.5,2,197.000", lines[1]);
        }

        [Fact]
        public void CorrelationAddedInTheManagerIsAColumnOfTheBatchOnScreen()
        {
            mainWindow w = StartMainWindow();
            Load(w, Batch(), "b.batch", "btn_sampRepLoadBatch");
            List<string> samples = null, listed = null;
            // Serves two forms: Correlation opened from the menu, and the multiPointCal that its
            // Add button opens.
            Modal.Handler = f =>
            {
                if (f is multiPointCal m)
                {
                    // Points (10, 5) and (110, 45) give slope 40 / 100 = 0.4 and intercept 5 − 0.4
                    // × 10 = 1.
                    m.DT_Points.Rows.Add(10.0, 5.0);
                    m.DT_Points.Rows.Add(110.0, 45.0);
                    Ui.Click(m, "button1");     // calculate and store
                    Ui.Click(m, "button3");
                    return true;
                }
                if (!(f is Correlation c)) return false;
                // The manager lists each sample of the batch on screen as date/time, three spaces,
                // then ID.
                samples = Ui.Find<ListBox>(c, "lb_samples").Items.Cast<string>().ToList();
                Ui.Find<TextBox>(c, "tb_name").Text = "TSS";
                // clicked after this tick, so the timer can answer the nested multiPointCal
                c.BeginInvoke(new Action(() =>
                {
                    // Opens multiPointCal, which the branch above answers; afterwards the list
                    // holds the new correlation.
                    Ui.Click(c, "btn_add");
                    listed = Ui.Find<ListBox>(c, "lb_correlations").Items.Cast<string>().ToList();
                    c.Close();
                }));
                return true;
            };
            Ui.Menu(w, "correlationsToolStripMenuItem").PerformClick();
            Assert.Equal(new[] { "2026/12/14 10:00:00   S1" }, samples);
            Assert.Equal(new[] { "TSS" }, listed);
            // The correlation is also stored in storedCorrelations.xml, read from the working
            // folder.
            Assert.Equal("TSS", w.DeSerializeObject<List<multiPoint>>("storedCorrelations.xml").Single().columnName);
            // 0.4 * COD*(D.F.) + 1 through both points: 0.4 * 197 + 1
            var table = Ui.Find<DataGridView>(w, "dgv_samples");
            // The batch grid gets a column named "Correlation:" followed by the correlation's
            // name.
            Assert.Equal("79.8", table.Rows[0].Cells["Correlation:TSS"].Value);
        }

        [Fact]
        public void TableLayoutsAreEditedSavedAndKeptAfterRestart()
        {
            mainWindow w = StartMainWindow();
            // QC table: hide LED, add a user column "pH".
            Drive(f => f.Text == "QC Table Layout", f =>
            {
                // The layout form is found by its title; its single checked list holds the table's
                // columns.
                var list = Ui.All(f).OfType<CheckedListBox>().Single();
                list.SetItemChecked(list.Items.IndexOf("LED"), false);
                Ui.All(f).OfType<TextBox>().Single().Text = "pH";
                Ui.All(f).OfType<Button>().Single(b => b.Text == "Add User Column").PerformClick();
                Ui.All(f).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            Ui.Click(w, "btn_aqc_editLayout");
            Ui.Click(w, "btn_aqc_saveLayout");
            // LED is gone and the user column carries the UserDef: prefix, with columns joined by
            // ";".
            string qcLayout = "Date/Time;Type;M;C;COD;Qnet;Iterm;Error Description;UserDef:pH";
            Assert.Equal(qcLayout, Properties.Settings.Default.set_QCRtableFormat);

            // Results table: move "Sample ID" to the top, keep the rest.
            Drive(f => f.Text == "Results Table Layout", f =>
            {
                var list = Ui.All(f).OfType<CheckedListBox>().Single();
                // Index 1 is Sample ID, so one Move Up puts it first.
                list.SelectedIndex = 1;
                Ui.All(f).OfType<Button>().Single(b => b.Text == "Move Up").PerformClick();
                Ui.All(f).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            Ui.Click(w, "btn_editSampleTableLayout");
            Ui.Click(w, "btn_saveSampleTableFormat");
            Assert.StartsWith("Sample ID;Date/Time;Rep.Group;", Properties.Settings.Default.set_sampleTableFormat);
            w.Dispose();

            // in memory only: the start reads what was saved
            Properties.Settings.Default.set_QCRtableFormat = Properties.Settings.Default.set_sampleTableFormat = "";
            w = StartMainWindow();
            // Lists column headers in the order they are displayed, not the order they were added.
            string Shown(string grid) => string.Join(";", Ui.Find<DataGridView>(w, grid).Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => c.HeaderText));
            // The grid shows the user column without its UserDef: prefix.
            Assert.Equal(qcLayout.Replace("UserDef:", ""), Shown("dgv_CR"));
            Assert.StartsWith("Sample ID;Date/Time;Rep.Group;", Shown("dgv_samples"));
        }

        [Fact]
        public void SimplifiedViewHidesTabsAndIsKept()
        {
            mainWindow w = StartMainWindow();
            var tabs = Ui.Find<TabControl>(w, "tc_main");
            Ui.Menu(w, "simplifiedViewToolStripMenuItem").PerformClick();
            // The simplified view drops two tabs, tp_LivePlot among them, and keeps these five in
            // order.
            Assert.Equal(new[] { "tp_AQC", "tp_QCReport", "tp_Sample", "tp_Reports", "tp_Logs" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Name));
            Assert.True(Properties.Settings.Default.set_useSimpleView);
            w.Dispose();

            // Reloading from disk shows the simplified-view choice was saved.
            Properties.Settings.Default.Reload();
            w = StartMainWindow();
            Assert.Equal(5, Ui.Find<TabControl>(w, "tc_main").TabCount);
            Assert.True(Ui.Menu(w, "simplifiedViewToolStripMenuItem").Checked);
            // French chosen meanwhile: the hidden tabs come back in French
            CultureInfo old = Thread.CurrentThread.CurrentUICulture;
            // The language changes while two tabs are hidden.
            try { Ui.Menu(w, "francaisToolStripMenuItem1").PerformClick(); }
            finally { Thread.CurrentThread.CurrentUICulture = old; CultureInfo.DefaultThreadCurrentUICulture = null; }
            Ui.Menu(w, "simplifiedViewToolStripMenuItem").PerformClick();
            Assert.Equal(7, Ui.Find<TabControl>(w, "tc_main").TabCount);
            // The restored tab returns to its place among the others.
            Assert.Equal("tp_LivePlot", Ui.Find<TabControl>(w, "tc_main").TabPages[4].Name);
            // Controls on the tabs that were hidden are translated too.
            Assert.Equal(new[] { "Tracé en direct", "Lire les paramètres" }, new[] { Ui.Find<TabPage>(w, "tp_LivePlot").Text, Ui.Find<Button>(w, "btn_pecod_settingsGetParams").Text });
            Assert.False(Properties.Settings.Default.set_useSimpleView);
        }

        [Fact]
        public void SensorsAreRegisteredChosenDeletedExportedAndImported()
        {
            string csv = Path.Combine(Dir, "sensors.csv"), import = Path.Combine(Dir, "more.csv");
            // The import has a header and two rows; 5678 collides with a sensor added in the form.
            File.WriteAllText(import, "Sensor Serial,Analyses,Calibrations,Start Date,\r\n42,10,3,2026-1-5,\r\n5678,99,9,2026-1-1,\r\n");
            mainWindow w = StartMainWindow();
            Drive(f => f is SensorStats, f =>
            {
                var serial = Ui.Find<NumericUpDown>(f, "nud_newSerial");
                // 5678 is added twice; the second add is refused with the "already exists"
                // message.
                foreach (int n in new[] { 1234, 5678, 5678 })
                {
                    serial.Value = n;
                    Ui.Click(f, "btn_addNew");
                }
                var list = Ui.Find<ComboBox>(f, "cb_sensorList");
                list.SelectedItem = "1234";
                // Deleting 1234 leaves only 5678, so the exported CSV has the header and one row.
                Ui.Click(f, "button4");        // Delete
                Modal.Paths.Enqueue(csv);
                Ui.Click(f, "button6");        // Save Table As CSV
                Modal.Paths.Enqueue(import);
                // The append adds 42 and skips 5678, which keeps its zero counts.
                Ui.Click(f, "button7");        // Load and Append
                list.SelectedItem = "42";
                // Makes 42 the current sensor.
                Ui.Click(f, "button2");        // Make Current
                Ui.Click(f, "btn_saveAndExit");
            });
            Ui.Click(w, "btn_updateSensor");
            // Waits until the sensor form has closed after Save and Exit.
            Assert.True(Ui.Pump(() => !Application.OpenForms.OfType<SensorStats>().Any(), 5000));

            Assert.Contains(Modal.Messages, m => m.Contains("Sensor #: 5678 already exists!"));
            string[] lines = File.ReadAllLines(csv);
            Assert.Equal("Sensor Serial,Analyses,Calibrations,Start Date,", lines[0]);
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("5678,0,0,", lines[1]);
            // The register is stored in sensorDataStore.xml in the working folder.
            SensorDataList stored = w.DeSerializeObject<SensorDataList>("sensorDataStore.xml");
            Assert.Equal(new[] { 5678, 42 }, stored.sensorList.Select(x => x.serialNum));
            Assert.Equal(new[] { 0, 10 }, stored.sensorList.Select(x => x.analysisNum));   // 5678 kept, not overwritten
            Assert.Equal(42, stored.currentSensor.serialNum);
            // The in-memory sensor data shared by the main window follows the new current sensor
            // too.
            Assert.Equal(42, mainWindow.loadedSensorData.currentSensor.serialNum);
        }
    }
}
