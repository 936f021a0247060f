/*
 * Drives the main window end to end through its controls: each test sets inputs, clicks buttons
 * and pumps the message loop until a condition holds or a timeout passes, then checks grids,
 * labels, status text, saved files and the frames the analyser object reports through GotCommand.
 * Connect keeps copies of the static regime and criteria tables so Dispose can put them back,
 * because the tests overwrite those tables in place. Connect also installs a modal handler that
 * captures the Auto-QC result dialog and presses its OK, so RunRegime and Passed can read the
 * captured form afterwards. The sample-table test alone starts the window without connecting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace PeCODPro.Tests
{
    // Jobs that run measurements on the analyser stand-in (COM7): Auto-QC regimes, batches of
    // samples and the live plot, and the rules they rest on.
    public class AnalyserTestsB : AppTest
    {
        /// <summary>
        /// Grid numbers are parsed and built with the invariant culture, so a machine culture with
        /// a comma decimal does not change the comparisons.
        /// </summary>
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        /// <summary>
        /// The window under test; Dispose reads it, so it is set both by Connect and by tests that
        /// only start the window.
        /// </summary>
        mainWindow w;
        /// <summary>
        /// Copies of the static tables taken before any edit; they stay null when Connect never
        /// ran, and Dispose then leaves the tables alone.
        /// </summary>
        int[,] oldRegimes;
        double[,] oldCrit;
        /// <summary>
        /// The last Auto-QC result dialog seen by the handler; it stays null when no result was
        /// shown, which the cancel test relies on.
        /// </summary>
        AutoQCResult result;

        mainWindow Connect()
        {
            w = StartMainWindow();
            // The tables are static, so without these clones one test's criteria and attempt
            // counts would carry into every later test in the run.
            oldRegimes = (int[,])mainWindow.intArray_QCR.Clone();
            oldCrit = (double[,])mainWindow.dblArray_passingCrit.Clone();
            Ui.Find<ComboBox>(w, "combo_Port").SelectedItem = "COM7";
            Ui.Click(w, "btn_Connect");
            // The connect button's text turning to "Disconnect" is the only sign awaited that the
            // link is up; the wait gives up after 10 s.
            Assert.True(Ui.Pump(() => Ui.Find<Button>(w, "btn_Connect").Text == "Disconnect", 10000), "not connected");
            // Forms other than the result dialog return false and are left to other handling; the
            // result dialog is kept in the field and closed through OK so the regime's modal call
            // returns.
            Modal.Handler = f =>
            {
                if (!(f is AutoQCResult r)) { return false; }
                result = r;
                Ui.Find<Button>(r, "btn_OK").PerformClick();
                return true;
            };
            return w;
        }

        public override void Dispose()
        {
            // The saved clones are assigned back as whole arrays, and only when Connect made them.
            if (oldRegimes != null) { mainWindow.intArray_QCR = oldRegimes; mainWindow.dblArray_passingCrit = oldCrit; }
            // The analyser link is closed before the base cleanup runs.
            if (w != null && w.PECOD != null) { w.PECOD.disconnect(); }
            base.Dispose();
        }

        /// <summary>
        /// Needs w to be set first.
        /// </summary>
        T Get<T>(string name) where T : Control { return Ui.Find<T>(w, name); }

        /// <summary>At most one attempt at each step of the regime row (the fastest regime).</summary>
        static void OneAttemptEach(int row)
        {
            // A zero count stays zero, so a skipped step stays skipped, while any larger count
            // drops to 1; for example a row starting 3, 0, 2 becomes 1, 0, 1 across all 18
            // columns.
            for (int i = 0; i < 18; i++) { mainWindow.intArray_QCR[row, i] = Math.Min(mainWindow.intArray_QCR[row, i], 1); }
        }

        /// <summary>Sets a low/high pair of the passing criteria for every range.</summary>
        static void Crit(int low, double lo, double hi)
        {
            // Column low holds the lower bound and low + 1 the upper, written in all five range
            // rows so the check applies whatever range the analyser reports; Crit(2, 0.5, 1.5)
            // sets columns 2 and 3 of rows 0 to 4.
            for (int r = 0; r < 5; r++) { mainWindow.dblArray_passingCrit[r, low] = lo; mainWindow.dblArray_passingCrit[r, low + 1] = hi; }
        }

        /// <summary>Starts the chosen regime with no primes and waits for its result dialog.</summary>
        string[] RunRegime(string radio)
        {
            Get<RadioButton>(radio).Checked = true;
            // Zero primes on both channels leave only the regime's own steps in the run and its
            // messages.
            Get<NumericUpDown>("ud_PrimeNumA").Value = 0;
            Get<NumericUpDown>("ud_PrimeNumB").Value = 0;
            Ui.Click(w, "btn_Start");
            // The handler sets result when the dialog appears; a regime that ends without one
            // fails here after 30 s.
            Assert.True(Ui.Pump(() => result != null, 30000), "no Auto-QC result");
            // Start re-enabling after the dialog marks the regime's end, so checks after this see
            // its final state.
            Assert.True(Ui.Pump(() => Get<Button>("btn_Start").Enabled, 5000));
            // The dialog has been closed through OK, but the captured form still holds its message
            // list.
            return Ui.Find<ListBox>(result, "lb_messages").Items.Cast<string>().ToArray();
        }

        /// <summary>
        /// Needs a captured result; the verdict is matched by substring.
        /// </summary>
        bool Passed { get { return Ui.Find<Label>(result, "lbl_result").Text.Contains("PASSED"); } }

        static List<string[]> Rows(DataGridView dgv)
        {
            // The grid's empty new-row placeholder is skipped, and a cell with no value gives
            // null; each array keeps column order so Cell can index it by column position.
            return dgv.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value?.ToString()).ToArray()).ToList();
        }

        /// <summary>
        /// The column is looked up by name, so the index stays right if column order changes; an
        /// unknown name throws.
        /// </summary>
        static string Cell(DataGridView dgv, string[] row, string column) { return row[dgv.Columns[column].Index]; }

        /// <summary>
        /// Checks on the status use Contains or line counts, because the box keeps every earlier
        /// message.
        /// </summary>
        string Status { get { return Get<RichTextBox>("rtb_Status").Text; } }

        #region Auto-QC
        [Fact]
        public void DailyRegimeFillsTheQcTableAndSavesCalibrationAndCurves()
        {
            string calDir = Directory.CreateDirectory(Path.Combine(Dir, "cal")).FullName;
            string curveDir = Directory.CreateDirectory(Path.Combine(Dir, "curves")).FullName;
            // The save paths point into the test folder so the files the regime writes can be
            // found and counted.
            Properties.Settings.Default.set_saveCalPath = calDir;
            Properties.Settings.Default.set_aqcCurvePath = curveDir;
            Properties.Settings.Default.Save(); // the window reloads the settings
            Connect();
            // Row 0 is the regime started by the Daily radio button; with one attempt per step it
            // runs a single calibration and a single readback.
            OneAttemptEach(0);
            Get<CheckBox>("cb_Report").Checked = true;
            Get<CheckBox>("cb_aqcSaveCurves").Checked = true;
            // Read before starting, because the saved calibration and both curve files are named
            // from this ID.
            string id = Get<TextBox>("tb_CalID").Text;

            string[] messages = RunRegime("rb_QCR_Daily");

            Assert.True(Passed);
            Assert.Equal(new[] { "Initial Calibration 1 success.", "Initial Calibratant Readback 1 success" }, messages);
            DataGridView dgv = Get<DataGridView>("dgv_CR");
            List<string[]> rows = Rows(dgv);
            // The grid holds the reference and blank calibration rows, then the QC check row.
            Assert.Equal(new[] { "Cal:Reference", "Cal:Blank", "QC-Check" }, rows.Select(r => Cell(dgv, r, "Type")));
            double m = double.Parse(Cell(dgv, rows[0], "M"), Inv);
            Assert.InRange(m, 0.8, 1.2);

            Calibration cal = w.DeSerializeObject<Calibration>(Path.Combine(calDir, id + ".cal"));
            Assert.Equal(id, cal.calID);
            // The grid text and the stored string are compared as text, so both must come from the
            // same formatting.
            Assert.Equal(Cell(dgv, rows[0], "M"), cal.calibrationsList.Single().M);
            Assert.Equal(Cell(dgv, rows[2], "COD"), cal.readbacksList.Single().COD);
            // Sorting by name puts "_Cal_" before "_RB_", since C sorts before R, which fixes the
            // order of the two checks below.
            string[] curves = Directory.GetFiles(curveDir).Select(Path.GetFileName).OrderBy(x => x).ToArray();
            Assert.Equal(2, curves.Length);
            Assert.StartsWith(id + "_Cal_", curves[0]);
            Assert.StartsWith(id + "_RB_", curves[1]);
            // The readback curve's first line is two numbers, each followed by a comma, the last
            // comma included.
            Assert.Matches(@"^[\d.]+,[\d.]+,$", File.ReadAllLines(Path.Combine(curveDir, curves[1]))[0]);
            Ui.Click(w, "button1"); // the calibration report names the analyser's range
            // A non-empty range keeps the Contains check below from passing on an empty name.
            Assert.NotEqual("", w.PECOD.L100Range);
            // The report is written in a Reports folder beside the program's assembly, not in the
            // test folder.
            Assert.Contains("Range: " + w.PECOD.L100Range + " Sensor", File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(mainWindow).Assembly.Location), "Reports", "tempReport.html")));
        }

        [Theory]
        // New sensor: the calibration's M lies outside the criteria, so the regime stops there.
        [InlineData("rb_QCR_NewSensor", 1, 2, false, "Initial Calibration 1 failure (m out of range).")]
        // QC regime: it checks first; a COD within the criteria passes without calibrating.
        [InlineData("rb_QCR_QCR", 2, -1, true, "Initial Calibratant Readback 1 success")]
        // QC regime: a COD outside the criteria re-calibrates and checks again, which fails too.
        [InlineData("rb_QCR_QCR", 2, 5, false, "Initial Calibratant Readback 1 failure (COD out of range).|Re-Calibration 1 success.|Calibratant Readback 1 failure (COD out of range).")]
        public void RegimeStepsAreJudgedAgainstThePassingCriteria(string radio, int row, int failColumn, bool passes, string expected)
        {
            Connect();
            // Rows 1 and 2 are the regimes behind the New Sensor and QC radio buttons, following
            // the cases above.
            OneAttemptEach(row);
            // Wide bounds for C, M and COD make every step pass unless failColumn narrows one of
            // them.
            Crit(0, 0, 10);      // C
            Crit(2, 0.5, 1.5);   // M
            Crit(5, 0, 100000);  // COD
            // A 5000 to 5001 window can't hold any reading, so column 2 makes M fail and column 5
            // makes COD fail; -1 leaves every criterion wide.
            if (failColumn >= 0) { Crit(failColumn, 5000, 5001); }
            // Only the New Sensor regime asks this question after a failure, so only that case
            // queues an answer.
            if (row == 1) { Modal.Answers.Enqueue("No"); } // do not open the sensor manager

            string[] messages = RunRegime(radio);

            Assert.Equal(passes, Passed);
            Assert.Equal(expected.Split('|'), messages);
            Calibration cal = w.calStore.Last();
            // "Calibratant" does not contain "Calibration", so in the third case one message
            // counts as a calibration and two as readbacks, matching one stored calibration and
            // two stored readbacks.
            Assert.Equal(messages.Count(x => x.Contains("Calibration")), cal.calibrationsList.Count);
            Assert.Equal(messages.Count(x => x.Contains("Readback")), cal.readbacksList.Count);
        }

        [Fact]
        public void SecondReadbackPhaseEndsAtItsFirstPass()
        {
            Connect();
            OneAttemptEach(0);
            mainWindow.intArray_QCR[0, 2] = 0;   // no first readback: re-calibrate, then the second readbacks
            // Two attempts are allowed for the second readback phase, yet only one readback
            // message is expected because the first pass ends the phase.
            mainWindow.intArray_QCR[0, 5] = 2;
            Crit(0, 0, 10);
            Crit(2, 0.5, 1.5);
            Crit(5, 0, 100000);
            Assert.Equal(new[] { "Initial Calibration 1 success.", "Re-Calibration 1 success.", "Calibratant Readback 1 success." }, RunRegime("rb_QCR_Daily"));
            Assert.True(Passed);
        }

        [Fact]
        public void DelayedRegimeWaitsAndCancelDropsIt()
        {
            Connect();
            // Two minutes ahead keeps the delay banner up through the checks before the cancel.
            DateTime at = DateTime.Now.AddMinutes(2);
            Get<RadioButton>("rb_delayYES").Checked = true;
            Get<DateTimePicker>("dt_DateTime").Value = at;
            Get<DateTimePicker>("dt_Time").Value = at;
            Get<NumericUpDown>("ud_PrimeNumA").Value = 0;
            Get<NumericUpDown>("ud_PrimeNumB").Value = 0;
            Ui.Click(w, "btn_Start");
            Assert.True(Ui.Pump(() => Get<Panel>("panel_delay").Visible, 5000), "no delay banner");
            Assert.False(Get<Button>("btn_Start").Enabled);
            // Nothing has been calibrated while the regime waits for its time.
            Assert.Empty(w.calStore.Last().calibrationsList);

            Ui.Click(w, "btn_Cancel");
            // The condition is never true, so this only pumps messages for half a second while the
            // cancel settles.
            Ui.Pump(() => false, 500);
            Assert.False(Get<Panel>("panel_delay").Visible);
            Assert.True(Get<Button>("btn_Start").Enabled);
            Assert.False(w.PECOD.IsCalibrating);
            Assert.Empty(w.calStore.Last().calibrationsList);

            // started when its minute comes, then cancelled: the form is reset for the next regime
            at = DateTime.Now.AddSeconds(65);
            Get<DateTimePicker>("dt_DateTime").Value = at;
            Get<DateTimePicker>("dt_Time").Value = at;
            // The assignment returns the new text, so id and the box both end with "b"; the form's
            // reset is then seen as the text moving away from this value.
            string id = Get<TextBox>("tb_CalID").Text += "b";
            Ui.Click(w, "btn_Start");
            // The 80 s wait covers the 65 s delay plus the time it takes to start.
            Assert.True(Ui.Pump(() => w.PECOD.IsCalibrating, 80000), "delayed regime did not start");
            Ui.Click(w, "btn_Cancel");
            Assert.True(Ui.Pump(() => Get<TextBox>("tb_CalID").Text != id, 10000), "form not reset");
        }

        [Fact]
        public void CancelStopsARunningRegime()
        {
            Connect();
            OneAttemptEach(0);
            Get<NumericUpDown>("ud_PrimeNumA").Value = 0;
            Get<NumericUpDown>("ud_PrimeNumB").Value = 0;
            Ui.Click(w, "btn_Start");
            Assert.True(Ui.Pump(() => w.PECOD.IsCalibrating, 5000), "not calibrating");
            Ui.Click(w, "btn_Cancel");
            Assert.True(Ui.Pump(() => !w.PECOD.IsCalibrating && Get<Button>("btn_Start").Enabled, 10000), "still running");
            // A further second of pumping gives a late result dialog time to appear, so the null
            // check below means none came.
            Ui.Pump(() => false, 1000);
            Assert.Null(result);
            Assert.Contains("User Terminated Operation", Status);
            // the aborted calibration is kept as an error code; nothing ran after it
            Assert.StartsWith("-", w.calStore.Last().calibrationsList.Single().M);
            Assert.Empty(w.calStore.Last().readbacksList);
        }
        #endregion

        #region Samples
        /// <summary>
        /// Expects exactly one batch in the store, so it is called once per test on a fresh window.
        /// </summary>
        Batch NewBatch()
        {
            Ui.Click(w, "bt_newBatch");
            Assert.True(Ui.Pump(() => w.batchStore.Count == 1 && Get<Button>("b_sampleStart").Enabled, 10000), "no batch");
            return w.batchStore[0];
        }

        [Fact]
        public void MostRecentLogsBecomeTheBatchsAssociatedCalibration()
        {
            Connect();
            NewBatch();
            Ui.Click(w, "b_mainCal");
            Assert.True(Ui.Pump(() => Status.Contains("Calibration complete"), 20000), "calibration did not end");
            Ui.Click(w, "b_mainRB");
            Assert.True(Ui.Pump(() => Status.Contains("Analysis complete"), 20000), "analysis did not end");
            // the log rows as the analyser sends them
            var rows = new List<string[]>();
            // Verbose logging makes incoming lines reach GotCommand; only incoming lines beginning
            // "$L" are kept, split on commas, under a lock shared with the reads below.
            w.PECOD.verboseSerialLogging = true;
            w.PECOD.GotCommand += c => { if (c[0] == "in" && c[2].StartsWith("$L")) { lock (rows) { rows.Add(c[2].Split(',')); } } };
            // Reads the batch labels named lbl_batch plus each given suffix, in the order given.
            string[] Labels(params string[] names) { return names.Select(n => Get<Label>("lbl_batch" + n).Text).ToArray(); }
            var what = Get<ComboBox>("cb_whatToUpdate");

            what.SelectedItem = "Use Most Recent Cal. Logs";
            Ui.Click(w, "btn_updateCalInfo");
            Assert.Contains(Modal.Messages, m => m.Contains("Calibration Information to Be Updated"));
            string[] blank, reference;
            // The last two log rows are taken as blank then reference; clearing the list makes the
            // next step's last row the analysis log.
            lock (rows) { blank = rows[rows.Count - 2]; reference = rows[rows.Count - 1]; rows.Clear(); }
            Assert.Equal(new[] { reference[3], blank[8], reference[8], reference[13], reference[7], w.PECOD.LED }, Labels("CalDate", "C", "M", "I", "Q", "LED"));
            // The serial calibration store file also gets the new M under this analyser's serial.
            Assert.Equal(reference[8], w.DeSerializeObject<calStoreList>("serialCalStore.xml").masterList.Single(c => c.serialNumber == w.PECOD.L100Serial).M);

            what.SelectedItem = "Use Most Recent Analysis Log as QC Check";
            Ui.Click(w, "btn_updateCalInfo");
            Assert.Contains(Modal.Messages, m => m.Contains("QC Check Information to Be Updated"));
            string[] analysis;
            lock (rows) { analysis = rows[rows.Count - 1]; }
            Assert.Equal(new[] { analysis[3], analysis[8] }, Labels("RBDate", "COD"));
            // Updating the QC check leaves the calibration's M as it was.
            Assert.Equal(reference[8], Labels("M")[0]);

            what.SelectedItem = "Clear Current Cal. and QC Check";
            Ui.Click(w, "btn_updateCalInfo");
            Assert.All(Labels("CalDate", "C", "M", "I", "Q", "RBDate", "COD"), l => Assert.Equal("-", l));
        }

        [Fact]
        public void BatchOfSamplesRunsReplicatesWithDilutionAndPrePrimes()
        {
            string batchDir = Directory.CreateDirectory(Path.Combine(Dir, "batches")).FullName;
            string curveDir = Directory.CreateDirectory(Path.Combine(Dir, "curves")).FullName;
            Properties.Settings.Default.set_saveBatchPath = batchDir;
            Properties.Settings.Default.set_sampleCurvePath = curveDir;
            Properties.Settings.Default.Save();
            Connect();
            Batch batch = NewBatch();
            var sent = new List<string>();
            // Only outgoing frames are kept, in the order they were sent.
            w.PECOD.GotCommand += c => { lock (sent) { if (c[0] == "out") { sent.Add(c[2]); } } };
            Get<CheckBox>("cb_autoSaveBatch").Checked = true;
            Get<CheckBox>("cb_sampleSaveCurve").Checked = true;
            Get<TextBox>("tb_sampleID").Text = "S1";
            Get<NumericUpDown>("ud_replicates").Value = 1;
            // A dilution of 2.5 makes the diluted COD column 2.5 times the COD column.
            Get<NumericUpDown>("nud_DF").Value = 2.5m;
            Get<NumericUpDown>("ud_samplePrePrime").Value = 1;
            Get<NumericUpDown>("ud_samplePrePrimeB").Value = 1;

            Ui.Click(w, "b_sampleStart");
            string file = Path.Combine(batchDir, batch.BatchID + ".batch");
            // The batch file appearing and Start re-enabling together mark the end of both runs;
            // the wait stops after 30 s.
            Assert.True(Ui.Pump(() => File.Exists(file) && Get<Button>("b_sampleStart").Enabled, 30000), "batch not done");
            Ui.Pump(() => false, 300);

            string[] frames;
            // The first ten characters hold each frame's command and first argument, enough to
            // tell the frames apart.
            lock (sent) { frames = sent.Select(x => x.Substring(0, 10)).ToArray(); }
            // One frame each for the A and B pre-primes, then a cr and xD pair for each of the two
            // runs, the sample and its one replicate.
            Assert.Equal(new[] { "#(1,3,pA,8", "#(1,3,pB,8", "#(1,3,cr,0", "#(1,3,xD,0", "#(1,3,cr,0", "#(1,3,xD,0" }, frames);
            DataGridView dgv = Get<DataGridView>("dgv_samples");
            List<string[]> rows = Rows(dgv);
            // The replicate takes the sample ID with a "-1" suffix.
            Assert.Equal(new[] { "S1", "S1-1" }, rows.Select(r => Cell(dgv, r, "Sample ID")));
            Assert.All(rows, r => Assert.Equal("2.5", Cell(dgv, r, "D.F.")));
            double cod = double.Parse(Cell(dgv, rows[0], "COD"), Inv);
            // For example a COD of 40 gives "100.000"; the N3 format also groups thousands with
            // commas.
            Assert.Equal((cod * 2.5).ToString("N3", Inv), Cell(dgv, rows[0], "COD*(D.F.)"));
            Batch saved = w.DeSerializeObject<Batch>(file);
            Assert.Equal(rows.Select(r => Cell(dgv, r, "COD")), saved.sampleList.Select(s => s.COD));
            Assert.Equal(2, Directory.GetFiles(curveDir, "S1*.csv").Length);

            // S1 again, as a replicate of a run that had no calibration associated: it is refused
            batch.sampleList[0].assCal = 0;
            Get<NumericUpDown>("ud_replicates").Value = 0;
            Ui.Click(w, "b_sampleStart");
            Assert.Contains(Modal.Messages, m => m.StartsWith("Calibration Changed"));
            // The refused run adds no sample.
            Assert.Equal(2, batch.sampleList.Count);

            // an ID whose text after the dash is no number takes replicate numbers of its own
            Get<TextBox>("tb_sampleID").Text = "X-A";
            Get<NumericUpDown>("ud_replicates").Value = 1;
            Get<NumericUpDown>("ud_samplePrePrime").Value = 0;
            Get<NumericUpDown>("ud_samplePrePrimeB").Value = 0;
            Ui.Click(w, "b_sampleStart");
            Assert.True(Ui.Pump(() => batch.sampleList.Count == 4 && Get<Button>("b_sampleStart").Enabled, 30000), "samples not done");
            // The text before the dash becomes the base of the replicate ID.
            Assert.Equal(new[] { "X-A", "X-1" }, batch.sampleList.Skip(2).Select(s => s.ID));
        }

        [Fact]
        public void CancelStopsASampleBeforeItsReplicates()
        {
            Connect();
            Batch batch = NewBatch();
            Get<TextBox>("tb_sampleID").Text = "S1";
            Get<NumericUpDown>("ud_replicates").Value = 2;
            Get<NumericUpDown>("ud_samplePrePrime").Value = 0;
            Get<NumericUpDown>("ud_samplePrePrimeB").Value = 0;
            Ui.Click(w, "b_sampleStart");
            Assert.True(Ui.Pump(() => w.PECOD.IsAnalyzing, 5000), "not analysing");

            Ui.Click(w, "b_sampleCan");
            // Done when the only sample holds an error code, a COD starting with "-" that is more
            // than the bare "-".
            Assert.True(Ui.Pump(() => batch.sampleList.Count == 1 && batch.sampleList[0].COD.StartsWith("-") && batch.sampleList[0].COD != "-", 10000), "run not stopped");
            // A further second shows that no replicate starts after the cancel.
            Ui.Pump(() => false, 1000);
            Assert.Single(batch.sampleList);
            Assert.True(Get<Button>("b_sampleStart").Enabled);
            Assert.False(Get<Button>("b_sampleCan").Enabled);
            Assert.False(w.PECOD.IsAnalyzing);
        }

        [Fact]
        public void SampleTableAveragesReplicatesAfterDilutionAndSkipsErrors()
        {
            // No connection: the table is filled from the loaded file alone.
            w = StartMainWindow();
            var b = new Batch
            {
                BatchID = "B1", Operator = "", Notes = "", sampleList = new List<Sample>
                {
                    new Sample { ID = "S1", COD = "10", DF = 2, REPgroup = 0, customData = new List<string[]>() },
                    new Sample { ID = "S1-1", COD = "12", DF = 2, REPgroup = 0, customData = new List<string[]>() },
                    new Sample { ID = "S1-2", COD = "-1.1", DF = 2, REPgroup = 0, customData = new List<string[]>() },
                    new Sample { ID = "S2", COD = "7", DF = 0, REPgroup = 1, customData = new List<string[]>() },
                    new Sample { ID = "S3", COD = "-2.3", DF = 1, REPgroup = 2, customData = new List<string[]>() },
                },
                assCalList = new List<calStorage>(), correlations = new List<multiPoint>(),
            };
            string file = Path.Combine(Dir, "B1.batch");
            w.SerializeObject(b, file);
            // The queued path answers the file dialog the load button opens.
            Modal.Paths.Enqueue(file);
            Ui.Click(w, "btn_sampRepLoadBatch");

            DataGridView dgv = Get<DataGridView>("dgv_samples");
            Assert.True(Ui.Pump(() => Rows(dgv).Count == 5, 5000), "table not filled");
            string[][] table = Rows(dgv).Select(r => new[] { "COD*(D.F.)", "Rep.Ave", "Rep.%Diff" }.Select(c => Cell(dgv, r, c)).ToArray()).ToArray();
            // Group 0 gives 10 × 2 = 20 and 12 × 2 = 24 with average 22; each lies 2 from it, and
            // 2 / 22 × 100 = 9.09.
            Assert.Equal(new[] { "20.000", "22.000", "9.09" }, table[0]);
            Assert.Equal(new[] { "24.000", "22.000", "9.09" }, table[1]);
            Assert.Equal(new[] { "-1.1", "22.000", "" }, table[2]);   // an error is left out of the average
            Assert.Equal(new[] { "7.000", "7.000", "0.00" }, table[3]); // D.F. 0 counts as 1
            Assert.Equal(new[] { "-2.3", "", "" }, table[4]);           // a group of errors has no average

            // a COD that is no number stops the table, and the status says so
            b.BatchID = "B2";
            // A COD that is not a number, in a group of its own.
            b.sampleList.Add(new Sample { ID = "S4", COD = "noLog", DF = 1, REPgroup = 3, customData = new List<string[]>() });
            w.SerializeObject(b, file);
            Modal.Paths.Enqueue(file);
            Ui.Pump(() => false, 300);   // the answered file dialog is seen hidden before it opens again
            Ui.Click(w, "btn_sampRepLoadBatch");
            Assert.True(Ui.Pump(() => Status.Contains("Error updating the sample table"), 5000), Status);
        }
        #endregion

        #region Live plot
        [Fact]
        public void LivePlotFollowsARunAndSavesTheCurve()
        {
            Connect();
            Chart chart = Get<Chart>("chart_main");
            // The plot window is 100 along X, and the noise series holds the last 5 points.
            Get<NumericUpDown>("ud_plotWindo").Value = 100;
            Get<NumericUpDown>("ud_noisePlot").Value = 5;
            Get<CheckBox>("cb_noiseZoom").Checked = true;
            Get<CheckBox>("cb_setPoint").Checked = false;
            // With the set point off the Y axis has no strip line.
            Assert.Empty(chart.ChartAreas[0].AxisY.StripLines);
            Get<CheckBox>("cb_setPoint").Checked = true;

            // two runs: the second shows the first one's I-term as its set point
            double prevIterm = 0;
            for (int run = 1; run <= 2; run++)
            {
                // Read before each run, so after the loop it holds the I-term left by the first
                // run.
                prevIterm = w.PECOD.live_lastIterm;
                Ui.Click(w, "b_mainRB");
                // Each run adds one status line ending "Analysis complete", so the count tells
                // which run has ended.
                Assert.True(Ui.Pump(() => Status.Split('\n').Count(l => l.EndsWith("Analysis complete")) == run, 15000), "no analysis");
                Ui.Pump(() => false, 300);
            }

            DataPointCollection all = chart.Series[0].Points, recent = chart.Series[1].Points;
            double last = all.Last().XValue;
            Assert.True(all.Count > 5 && last > 100);
            // Series 1 repeats the last five Y values of series 0.
            Assert.Equal(all.Skip(all.Count - 5).Select(p => p.YValues[0]), recent.Select(p => p.YValues[0])); // the noise window
            // The view starts one window width before the last point; a last X of 180 gives a
            // position of 80.
            Assert.Equal(last - 100, chart.ChartAreas[0].AxisX.ScaleView.Position, 6);           // auto-scroll
            // noise zoom: the Y axis hugs the last points
            double lo = recent.Min(p => p.YValues[0]), hi = recent.Max(p => p.YValues[0]), margin = (hi - lo) * 0.01;
            Assert.Equal(lo - margin, chart.ChartAreas[0].AxisY.Minimum, 6);
            Assert.Equal(hi + margin, chart.ChartAreas[0].AxisY.Maximum, 6);
            Assert.Equal("3/3 Oxidation", Get<TextBox>("txt_stage").Text);
            StripLine prev = chart.ChartAreas[0].AxisY.StripLines.Single();
            Assert.InRange(prevIterm, 1, 1000);
            // The strip line sits at the previous run's I-term, and the checkbox text shows the
            // same number in invariant form.
            Assert.Equal(prevIterm, prev.IntervalOffset);
            Assert.Equal("Prev. I Term (" + prevIterm.ToString(Inv) + ")", Get<CheckBox>("cb_setPoint").Text);

            string file = Path.Combine(Dir, "curve.csv");
            // The queued path answers the save dialog.
            Modal.Paths.Enqueue(file);
            Ui.Click(w, "btn_plotSave");
            Assert.True(Ui.Pump(() => Status.Contains("Saving curves to file...Complete"), 5000), "not saved");
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(all.Count, lines.Length);
            // One line per point of series 0, X then Y, each with a trailing comma.
            Assert.Equal(last.ToString(Inv) + "," + all.Last().YValues[0].ToString(Inv) + ",", lines.Last());
        }
        #endregion
    }
}
