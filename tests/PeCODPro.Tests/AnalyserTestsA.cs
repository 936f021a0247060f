/*
 * Drives the main window through its controls as a user would and checks the labels, grids, files
 * and serial traffic that result; it also feeds the PeCOD parser and converters hand-made input
 * directly. Connect opens the window, picks the port and snapshots the controller parameters.
 * Dispose writes that snapshot back with the current time and disconnects, off the UI thread.
 * Press and Key wrap a click in a wait: Press watches the prime group's Enabled changes to learn
 * that a background job ended, and Key watches the outgoing CK count and the display. Every
 * command the analyser object reports is kept in traffic, so tests can count what went out and
 * what came in.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PeCODPro.Tests
{
    // Jobs of the connection box, front panel, Settings and Logs tabs and the serial monitor, run
    // against the simulated analyser on COM7, plus the line framing and routing they rest on.
    // The simulated analyser lives as long as the process: each test puts back the parameters it
    // changed and closes the port.
    public class AnalyserTestsA : AppTest
    {
        /// <summary>
        /// The window under test, set by Connect or by the test itself; Dispose reads it to find
        /// the connection to restore.
        /// </summary>
        mainWindow w;
        /// <summary>
        /// Dispose appends a clock entry to this list and writes the whole list back.
        /// </summary>
        List<string[]> original; // controller parameters as found at connect
        /// <summary>
        /// Filled from the analyser object's event, which may fire off the UI thread, hence a
        /// concurrent queue; entries are only ever added.
        /// </summary>
        readonly ConcurrentQueue<string> traffic = new ConcurrentQueue<string>();

        mainWindow Connect()
        {
            w = StartMainWindow();
            var port = Ui.Find<ComboBox>(w, "combo_Port");
            // Runs the combo's protected click handler through Raise, as a user's click would,
            // before COM7 is chosen from it.
            Raise(port, "OnClick");
            port.SelectedItem = "COM7";
            Ui.Click(w, "btn_Connect");
            // Connected means the button reads Disconnect and no job is locking the UI, within ten
            // seconds.
            Assert.True(Ui.Pump(() => Btn("btn_Connect").Text == "Disconnect" && Idle(), 10000), "not connected");
            // Snapshot of the controller rows except ids 0, 1, 100 and 101, so Dispose never
            // writes those back; each row is cloned so later changes to the live arrays leave the
            // snapshot as it was.
            original = w.PECOD.parameters.Where(p => p[0] == "controller" && !new[] { "0", "1", "100", "101" }.Contains(p[1])).Select(p => (string[])p.Clone()).ToList();
            // Subscribed only after the connect, so traffic holds nothing from it; each entry is
            // element 0 and element 2 of the command joined by a space, which the tests match as
            // "in …" or "out …" followed by the line.
            w.PECOD.GotCommand += c => traffic.Enqueue(c[0] + " " + c[2]);
            return w;
        }

        public override void Dispose()
        {
            // Tests that never connected, or that ended disconnected, have no open port and skip
            // the restore.
            PeCOD p = w == null ? null : w.PECOD;
            if (p != null && p.SP != null && p.SP.IsOpen)
            {
                // the clock back to PC time, as btn_pecod_date does
                original.Add(new[] { "controller", "101", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) });
                // off the UI thread: display lines still arriving wait for it
                var restore = new Thread(() => { p.setParameters(original); p.disconnect(); });
                restore.Start();
                // The UI thread keeps pumping while it waits, for up to 30 s; the result is not
                // asserted, so base.Dispose runs even if the restore is slow.
                Ui.Pump(() => !restore.IsAlive, 30000);
            }
            base.Dispose();
        }

        Button Btn(string name) { return Ui.Find<Button>(w, name); }
        /// <summary>
        /// Busy if any of the three holds: the updating overlay shown, the window disabled or the
        /// prime group disabled, so a job using either lock mode counts as busy.
        /// </summary>
        bool Idle() { return !Ui.Find<Panel>(w, "panel_updating").Visible && w.Enabled && Ui.Find<GroupBox>(w, "gb_Primes").Enabled; }
        string Display() { return Ui.Find<Label>(w, "lbl_display").Text; }
        DataGridView Grid(string name) { return Ui.Find<DataGridView>(w, name); }
        /// <summary>
        /// Calls a protected Control method such as OnClick by reflection, with empty event args.
        /// </summary>
        static void Raise(Control c, string method) { typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty }); }

        /// <summary>Presses a button that hands work to a task, then waits until the task has locked and
        /// unlocked the UI (the prime group is disabled in both lock modes), the UI has stayed unlocked
        /// for a moment (some jobs lock it twice) and the result is there.</summary>
        void Press(string name, Func<bool> done = null, int timeoutMs = 10000)
        {
            var primes = Ui.Find<GroupBox>(w, "gb_Primes");
            int unlocked = 0;
            DateTime since = DateTime.Now;
            // Every change, on or off, restarts the quiet timer; only changes to enabled count as
            // an unlock.
            EventHandler count = (s, e) => { since = DateTime.Now; if (primes.Enabled) { unlocked++; } };
            primes.EnabledChanged += count;
            Ui.Click(w, name);
            // Example: a job that unlocks, locks again and unlocks 100 ms later does not pass at
            // the first unlock, because each change restarts the 300 ms quiet time.
            bool ok = Ui.Pump(() => unlocked > 0 && Idle() && (DateTime.Now - since).TotalMilliseconds > 300 && (done == null || done()), timeoutMs);
            // Unhooked before the assert so a failed wait leaves no handler on the group box.
            primes.EnabledChanged -= count;
            Assert.True(ok, name + " did not finish");
        }

        /// <summary>Presses a front-panel key and waits for the display to show one of the texts.</summary>
        void Key(string name, params string[] expect)
        {
            // Counts the CK commands already seen so the wait below looks for a new one.
            int sent = traffic.Count(t => t.Contains(",CK,"));
            Ui.Click(w, name);
            // each press is sent from its own task: wait for it to go out before the next one
            Ui.Pump(() => traffic.Count(t => t.Contains(",CK,")) > sent, 2000);
            // Passes if the display contains any one of the expected texts within 3 s; the failure
            // message shows what it held instead.
            Assert.True(Ui.Pump(() => expect.Any(Display().Contains), 3000), name + ": display shows " + Display());
        }

        string Param(string group, string id)
        {
            // Columns used: 0 group, 1 id, 3 value; the first matching row wins, and null means no
            // such row.
            foreach (DataGridViewRow r in Grid("dgv_pecodParams").Rows)
            {
                if ((string)r.Cells[0].Value == group && (string)r.Cells[1].Value == id) { return (string)r.Cells[3].Value; }
            }
            return null;
        }

        void EditParam(string id, string value)
        {
            foreach (DataGridViewRow r in Grid("dgv_pecodParams").Rows)
            {
                // Only controller rows are edited, and every row with that id gets the value;
                // nothing reaches the analyser until a send button is pressed.
                if ((string)r.Cells[0].Value == "controller" && (string)r.Cells[1].Value == id) { r.Cells[3].Value = value; }
            }
        }

        /// <summary>
        /// The failure message lists every message box text.
        /// </summary>
        void NoMessages() { Assert.True(Modal.Messages.Count == 0, string.Join("\n", Modal.Messages)); }

        string Status() { return Ui.Find<RichTextBox>(w, "rtb_Status").Text; }

        #region Connection
        [Fact]
        public void ConnectShowsSerialRangeAndParametersAndDisconnectFreesThePort()
        {
            Connect();
            Assert.Equal("MT-1E2-0123", Ui.Find<Label>(w, "lbl_statusSerial").Text);
            Assert.Equal("MT-1E2-0123", Ui.Find<Label>(w, "lbl_commonSerial").Text);
            Assert.Contains("GREEN", Ui.Find<Label>(w, "lbl_Colour").Text.ToUpperInvariant());
            Assert.Equal("Connected", Ui.Find<Label>(w, "lbl_CommStatus").Text);
            Assert.Equal("912050123", Param("controller", "4"));
            Assert.Equal("SIM-AN-1.00", Param("analyzer", "0"));
            Assert.Equal("GREEN", Ui.Find<ComboBox>(w, "cb_Reagent").Text);
            // The port choice stays locked while connected.
            Assert.False(Ui.Find<ComboBox>(w, "combo_Port").Enabled);

            // A second click on the same button disconnects; the checks run right after it without
            // a wait.
            Ui.Click(w, "btn_Connect");
            Assert.Equal("Connect", Btn("btn_Connect").Text);
            Assert.Equal("Disconnected", Ui.Find<Label>(w, "lbl_CommStatus").Text);
            Assert.Equal("Not Connected", Ui.Find<Label>(w, "lbl_Colour").Text);
            // Disconnect drops the analyser object.
            Assert.Null(w.PECOD);

            // the port was given back: connecting again works and reads the parameters again
            Ui.Click(w, "btn_Connect");
            Assert.True(Ui.Pump(() => Btn("btn_Connect").Text == "Disconnect" && Idle(), 10000), "reconnect failed");
            Assert.Contains("GREEN", Ui.Find<Label>(w, "lbl_Colour").Text.ToUpperInvariant());
            NoMessages();
        }

        [Fact]
        public void ConnectWithoutAPortAsksForOne()
        {
            w = StartMainWindow();
            // With no port selected, the connect must stop at a message box.
            Ui.Find<ComboBox>(w, "combo_Port").SelectedIndex = -1;
            Ui.Click(w, "btn_Connect");
            Ui.Pump(() => Modal.Messages.Count > 0, 2000);
            // Exactly one message, and the button still offers Connect.
            Assert.Single(Modal.Messages);
            Assert.Equal("Connect", Btn("btn_Connect").Text);
        }

        [Fact]
        public void AnInvalidSerialIsAskedForAndWrittenBack()
        {
            Connect();
            string answer = null; // null: cancel
            var asked = new List<string>();
            // Answers only the serial-number dialog and returns false for any other form.
            Modal.Handler = f =>
            {
                if (!(f is SNForm)) { return false; }
                asked.Add(answer);
                if (answer == null) { Ui.Find<Button>(f, "btn_Cancel").PerformClick(); return true; }
                // Each of the seven characters goes into its own combo, cb_SN1 to cb_SN7.
                for (int i = 0; i < 7; i++) { Ui.Find<ComboBox>(f, "cb_SN" + (i + 1)).SelectedItem = answer[i].ToString(); }
                Ui.Find<Button>(f, "btn_OK").PerformClick();
                return true;
            };
            // letter index 99 does not decode: the read-back asks, the answer is cancelled
            EditParam("4", "919990123");
            // Done only once the read-back after the send has opened the dialog.
            Press("btn_pecod_paramSend", () => asked.Count > 0);

            // connecting again asks too; the number chosen goes to the analyser
            Ui.Click(w, "btn_Connect");
            answer = "1E20123";
            asked.Clear();
            Ui.Click(w, "btn_Connect");
            Assert.True(Ui.Pump(() => Btn("btn_Connect").Text == "Disconnect" && Idle(), 10000), "not connected");
            Assert.Equal("MT-1E2-0123", Ui.Find<Label>(w, "lbl_statusSerial").Text);
            // A fresh read shows the chosen serial written back: 1E20123 appears as MT-1E2-0123
            // and as the raw 912050123 in parameter 4.
            Press("btn_pecod_settingsGetParams");
            Assert.Equal("912050123", Param("controller", "4"));
        }
        #endregion

        #region Front panel
        [Fact]
        public void FrontPanelKeysDriveTheMirroredDisplay()
        {
            Connect();
            // Exit first, so the menu walk starts from READY whatever screen the analyser was on.
            Key("b_mainExit", "READY");
            Key("b_mainMenu", "> Analyse");
            Key("b_mainDown", "> Calibrate");
            Key("b_mainUp", "> Analyse");
            Key("b_mainLeft", "READY");
            Key("b_mainEnter", "READY");
            Key("b_mainMenu", "> Analyse");
            // The run may move past ANALYSING before the check, so any of three stages passes; the
            // next line waits for the result itself.
            Key("b_mainRight", "ANALYSING", "RUN ", "RESULT");
            Assert.True(Ui.Pump(() => Display().Contains("RESULT"), 5000));
            Key("b_mainMenu", "> Analyse");
            Key("b_mainDown", "> Calibrate");
            // The calibration started here is stopped by Exit, which the display shows as ABORTED.
            Key("b_mainEnter", "CAL");
            Key("b_mainExit", "ABORTED");
        }

        [Fact]
        public void PrimesRunOnEachPortTheNumberOfTimesAsked()
        {
            Connect();
            // Primes get 15 s, longer than the default 10 s wait.
            Press("b_mainPrimeA1", null, 15000);
            Press("b_mainPrimeB3", null, 15000);
            // Port A once and port B three times: the matching incoming lines are counted per
            // port.
            Assert.Equal(1, traffic.Count(t => t.StartsWith("in #(3,1,pA,32,")));
            Assert.Equal(3, traffic.Count(t => t.StartsWith("in #(3,1,pB,32,")));
            Assert.Contains("Port B primed", Display());
        }

        [Fact]
        public void ManualCalibrationAndAnalysisRunAndPlot()
        {
            Connect();
            // the sensor store cannot be written: the runs say so
            Directory.CreateDirectory(Path.Combine(Dir, "sensorDataStore.xml"));
            var chart = Ui.Find<System.Windows.Forms.DataVisualization.Charting.Chart>(w, "chart_main");
            Ui.Click(w, "b_mainCal");
            Assert.True(Ui.Pump(() => Status().Contains("Calibration complete"), 20000), "calibration did not end");
            Assert.Contains("CAL DONE", Display());
            // Calibration points reached the first chart series.
            Assert.NotEmpty(chart.Series[0].Points);
            Ui.Click(w, "b_mainRB");
            Assert.True(Ui.Pump(() => Status().Contains("Analysis complete"), 20000), "analysis did not end");
            Assert.Contains("COD", Display());
            Assert.True(traffic.Any(t => t.StartsWith("in #(3,1,cr,32,")));
            // One load error per run: calibration and analysis.
            Assert.Equal(2, Modal.Messages.Count(m => m.Contains("Error loading sensor data.")));
        }
        #endregion

        #region Settings tab
        [Fact]
        public void ParametersAreReadSentSavedAndLoadedFromFile()
        {
            Connect();
            Press("btn_pecod_settingsGetParams");
            Assert.Equal("2", Param("controller", "39"));

            EditParam("39", "3");
            Press("btn_pecod_paramSend");
            Assert.Equal("3", Param("controller", "39"));
            // The send shows up as an incoming PS line carrying id 39 and the new value.
            Assert.Contains("in #(3,1,PS,44,0,39)3", traffic);

            string file = Path.Combine(Dir, "a.peconfig");
            // Modal.Paths supplies the path the file dialog returns and is queued before each
            // click that opens one.
            Modal.Paths.Enqueue(file);
            Press("button15");
            string saved = File.ReadAllText(file);
            // Saved as one group,id,value line per parameter, ending in CR LF.
            Assert.Contains("controller,39,3\r\n", saved);
            Assert.Contains("analyzer,0,SIM-AN-1.00", saved);

            // The file is edited outside the app and then loaded: the grid must show 4, not the 3
            // sent earlier.
            File.WriteAllText(file, saved.Replace("controller,39,3", "controller,39,4"));
            Modal.Paths.Enqueue(file);
            Press("btn_loadParamsFromFile");
            Assert.Equal("4", Param("controller", "39"));
            NoMessages();
        }

        [Fact]
        public void ClockTargetItemAndReagentPackAreWrittenAndReadBack()
        {
            Connect();
            EditParam("101", "2020/01/01 00:00:00");
            Press("btn_pecod_paramSend");
            // The check stops at the first digit of the minutes, so a few minutes between the send
            // and the read-back do not fail it.
            Assert.StartsWith("2020/01/01 00:0", Ui.Find<Label>(w, "lbl_Date").Text);
            Press("btn_pecod_date");
            // Only the date part is compared with the PC clock.
            Assert.StartsWith(DateTime.Now.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture), Ui.Find<Label>(w, "lbl_Date").Text);

            Ui.Find<NumericUpDown>(w, "nud_pecod_targItem").Value = 42.5m;
            Press("btn_pecod_updateDate");
            // The target value comes back as parameter 25 with its decimal.
            Assert.Equal("42.5", Param("controller", "25"));

            // no reagent chosen: nothing to send
            Ui.Find<ComboBox>(w, "cb_Reagent").SelectedIndex = -1;
            // A plain click, not Press: with no reagent no job starts, so there is no lock to wait
            // for.
            Ui.Click(w, "button11");
            Assert.True(Idle());
            Ui.Find<ComboBox>(w, "cb_Reagent").SelectedItem = "RED";
            Ui.Find<ComboBox>(w, "combo_pecod_precision").SelectedItem = "RAPID";
            // RED with RAPID rewrites the pack parameters checked below.
            Press("button11");
            Assert.Equal("RED", Param("controller", "72"));
            Assert.Equal("RAPID", Param("controller", "73"));
            Assert.Equal("40", Param("controller", "22"));   // RAPID burn-in of the RED pack
            Assert.Equal("1500", Param("controller", "62"));
            Assert.Contains("RED", Ui.Find<Label>(w, "lbl_Colour").Text.ToUpperInvariant());
            NoMessages();
        }

        [Fact]
        public void RestoreDefaultsReturnsTheAnalyserToItsMainScreen()
        {
            Connect();
            Key("b_mainMenu", "MAIN MENU");
            // the parameters are read back before the test ends (its clean-up writes them too)
            Press("btn_settings_restoreToDefault", () => Display().Contains("READY") && Status().Contains("PeCOD restored to default settings."));
            // The restore goes out as a PX command.
            Assert.Contains(traffic, t => t == "out #(0,3,PX,0,0)");
        }
        #endregion

        #region Logs tab
        [Fact]
        public void EachLogIsFetchedExportedAndCleared()
        {
            Connect();
            // one analysis, one calibration and one aborted run, started from the keypad
            Key("b_mainExit", "READY");
            Key("b_mainMenu", "> Analyse");
            Key("b_mainRight", "ANALYSING", "RUN ", "RESULT");
            // Waits for the analysis to finish so that its log row exists.
            Assert.True(Ui.Pump(() => Display().Contains("RESULT"), 5000));
            Key("b_mainMenu", "> Analyse");
            Key("b_mainDown", "> Calibrate");
            Key("b_mainEnter", "CAL");
            Assert.True(Ui.Pump(() => Display().Contains("CAL DONE"), 5000));
            Key("b_mainMenu", "> Analyse");
            Key("b_mainDown", "> Calibrate");
            Key("b_mainEnter", "CAL");
            Key("b_mainExit", "ABORTED");

            var logs = Ui.Show(Ui.Find<ComboBox>(w, "cb_logs"));
            var grid = Grid("dgv_logs");
            foreach (string log in new[] { "Primary Logs", "Secondary Logs", "Calibration Logs", "Event Logs" })
            {
                logs.SelectedItem = log;
                Press("btn_refreshLogs");
                // Calibration Logs must hold at least two rows, for the finished and the aborted
                // calibration; the other logs need at least one.
                Assert.True(grid.Rows.Count >= (log == "Calibration Logs" ? 2 : 1), log + " is empty");

                // The file is named by the log's first letter, e.g. P.csv for Primary Logs.
                string csv = Path.Combine(Dir, log[0] + ".csv");
                Modal.Paths.Enqueue(csv);
                Ui.Click(w, "button14");
                // The exported file splits into one more newline-separated piece than the grid has
                // rows.
                Assert.Equal(grid.Rows.Count, File.ReadAllText(csv).Split('\n').Length - 1);
                Ui.Click(w, "button13");
                // button13 copies the rows; the clipboard must hold the third cell of the first
                // row.
                Assert.Contains(grid.Rows[0].Cells[2].Value.ToString(), Clipboard.GetText());

                // Clearing empties the grid, and a fresh read from the analyser stays empty.
                Press("btn_clearLogsFromPeCOD");
                Assert.Equal(0, grid.Rows.Count);
                Press("btn_refreshLogs");
                Assert.Equal(0, grid.Rows.Count);
            }

            // a short row from the analyser: the failed read is reported and the UI unlocked
            w.PECOD.command_replies.Add("$L,1");
            logs.SelectedItem = "Primary Logs";
            Press("btn_refreshLogs");
            Assert.Contains("Error getting PeCOD Primary Logs", Status());
        }
        #endregion

        #region Rules
        [Fact]
        public void IncomingLinesAreRoutedByTheirTag()
        {
            var p = new PeCOD();
            var plotted = new List<string[]>();
            p.GotLivePlotPoint += plotted.Add;
            // No port is opened; the results are polled below with 2 s time-outs.
            p.dataInParser();
            foreach (string line in new[] {
                "#(3,1,PD,32,1)",
                "$E,1,1,2026/01/01 00:00:00,257,0",
                "$L,1,1,2026/01/01 00:00:00,A,PRECISE,0,1.5,150.0,0,0,6.9,480,45.5,75,20,-0.05,-0.05",
                "$D,0,1,Cal M: 0.987",
                "$D,0,0,READY",
                "$D,0,7,no such row",
                "$B,0,0,0,1500",
                "$B,0,0,0,0",
                "$B,0,1",                       // short status line: ignored, the lines after it still parsed
                "$A,1,2.0,50.0,0,25.0,0,0.1",   // no run started: not plotted
                "stray text",
                "#(3,1,xD,32,2)" })
            {
                p.pecodReadCommands.Add(line);
            }
            var replies = new List<string>();
            string reply;
            // Collects replies until the xD line, which ends the batch; 2 s with nothing also ends
            // the loop.
            while (p.command_replies.TryTake(out reply, 2000))
            {
                replies.Add(reply);
                if (reply.StartsWith("#(3,1,xD")) { break; }
            }
            // Only the # lines and the $E and $L rows reach the reply queue; display, LED,
            // live-point and stray lines do not.
            Assert.Equal(new[] { "#(3,1,PD,32,1)", "$E,1,1,2026/01/01 00:00:00,257,0", "$L,1,1,2026/01/01 00:00:00,A,PRECISE,0,1.5,150.0,0,0,6.9,480,45.5,75,20,-0.05,-0.05", "#(3,1,xD,32,2)" }, replies);
            // The $L row's 45.5 is also kept as the last live value.
            Assert.Equal(45.5, p.live_lastIterm);
            // $D rows fill the display by their row number, here 0 and 1; row 7 lies outside the
            // four rows and changes nothing.
            Assert.Equal(new[] { "READY", "Cal M: 0.987", "", "" }, p.display);
            // The Cal M line also yields the number after "Cal M: ".
            Assert.Equal("0.987", p.screenM);
            // After 1500 and then 0, the LED value stays 1500.
            Assert.Equal("1500", p.LED);
            Assert.Empty(plotted);

            // once a run has started, live points are plotted
            p.trackLiveData = true;
            p.pecodReadCommands.Add("$A,1,2.0,50.0,0,25.0,0,0.1");
            Assert.True(SpinWait.SpinUntil(() => plotted.Count == 1, 2000));
            Assert.Equal(new[] { "2", "50" }, plotted[0].Take(2));
        }

        [Fact]
        public void LinesSplitAcrossReadsAreJoinedAndEndAtCarriageReturns()
        {
            var p = new PeCOD();
            MethodInfo addToBuffer = typeof(PeCOD).GetMethod("addToBuffer", BindingFlags.Instance | BindingFlags.NonPublic);
            // Three reads that split lines midway, hold an empty line between two CRs and end with
            // half a line.
            foreach (string chunk in new[] { "#(3,1,P", "D,32,1)\r$D,0,0,AB", "C\r\r$D,0,1,X\r$E,1" })
            {
                addToBuffer.Invoke(p, new object[] { chunk });
            }
            // The empty line between the two CRs is not queued.
            Assert.Equal(new[] { "#(3,1,PD,32,1)", "$D,0,0,ABC", "$D,0,1,X" }, p.pecodReadCommands.ToArray());
            Assert.Equal("$E,1", p.serSplitCarry);   // unfinished line waits for its "\r"
            // The rest of the $E line completes the carried text.
            addToBuffer.Invoke(p, new object[] { ",1,2026/01/01 00:00:00,0,0\r" });
            Assert.Equal("$E,1,1,2026/01/01 00:00:00,0,0", p.pecodReadCommands.Last());
        }

        [Fact]
        public void ACalibrationWithOneLogLineMarksTheMissingBlankLine()
        {
            var p = new PeCOD();
            // The replies are queued before the call, so runActionGetResponse finds them at once.
            foreach (string line in new[] { "#(3,1,cc,32,1)", "$L,1,1,2026/01/01 00:00:00,A,PRECISE,0,1.5,150.0,0,0,6.9,480,45.5,75", "#(3,1,cd,32,2)" })
            {
                p.command_replies.Add(line);
            }
            string[] result = p.runActionGetResponse("calibrate", CancellationToken.None);
            Assert.Equal("success", result[0]);
            // In order: the date, then 1.5, 45.5 and 150.0 from the single $L row, then four noLog
            // fields for the blank-line values, then an empty last field.
            Assert.Equal(new[] { "2026/01/01 00:00:00", "1.5", "45.5", "150.0", "noLog", "noLog", "noLog", "noLog", "" }, result[1].Split('|'));
        }

        [Fact]
        public void ClearingTheCalibrationLogWaitsForItsAcknowledgementOrTimesOut()
        {
            var p = new PeCOD();
            // These let the first call see the ED reply and then the ce acknowledgement, so it
            // returns Success.
            p.command_replies.Add("#(3,1,ED,32,7)");
            p.command_replies.Add("#(3,1,ce,16,1,20000)");
            // the second time no reply comes: the call ends after its 5 s limit
            foreach (string expected in new[] { "Success", "Timeout" })
            {
                // Runs on the pool with a 10 s guard, so a call that never returns fails the test
                // instead of hanging it.
                var clearing = System.Threading.Tasks.Task.Run(() => p.clearLog("calibration"));
                Assert.True(clearing.Wait(10000), "clearLog did not return");
                Assert.Equal(expected, clearing.Result);
            }
        }

        [Fact]
        public void ErrorCodesReadAsHighByteDotLowByte()
        {
            var p = new PeCOD();
            // Split into high and low byte: 257 is 1*256+1, giving 1.1, and 515 is 2*256+3, giving
            // 2.3.
            Assert.Equal("0.0", p.errorConversion("0"));
            Assert.Equal("1.1", p.errorConversion("257"));
            Assert.Equal("2.3", p.errorConversion("515"));
            Assert.Equal("255.255", p.errorConversion("65535"));
            // Anything above 65535, negative or not a number gives ERR.
            Assert.Equal("ERR", p.errorConversion("65536"));
            Assert.Equal("ERR", p.errorConversion("-1"));
            Assert.Equal("ERR", p.errorConversion("x"));
        }

        [Fact]
        public void AFailedRunReportsTheCodeOfItsEventRowAndTheLogShowsItsDescription()
        {
            Connect();
            // a calibration started on the keypad keeps the analyser busy
            Key("b_mainExit", "READY");
            Key("b_mainMenu", "> Analyse");
            Key("b_mainDown", "> Calibrate");
            Key("b_mainEnter", "CAL");
            string[] result = null;
            // Runs off the UI thread, which keeps pumping so that display lines are handled while
            // the sample call waits.
            new Thread(() => result = w.PECOD.runActionGetResponse("sample", CancellationToken.None)).Start();
            Assert.True(Ui.Pump(() => result != null, 10000));
            Assert.Equal("failure", result[0]);
            // "instrument busy" (1.3) in every result field
            Assert.Equal(Enumerable.Repeat("-1.3", 8), result[1].Split('|').Skip(1));
            // The keypad calibration still completes after the refused run.
            Assert.True(Ui.Pump(() => Display().Contains("CAL DONE"), 5000));

            // the event log shows the code with its description
            Ui.Show(Ui.Find<ComboBox>(w, "cb_logs")).SelectedItem = "Event Logs";
            Press("btn_refreshLogs");
            // The newest event row is the last one in the grid.
            DataGridViewRow last = Grid("dgv_logs").Rows.Cast<DataGridViewRow>().Last();
            Assert.Equal("1.3", last.Cells["Code"].Value);
            Assert.Equal("Instrument busy", last.Cells["Description"].Value.ToString().Trim());
        }

        [Fact]
        public void DetectorSerialsDecodeLettersAToL()
        {
            var p = new PeCOD();
            // Going by these results: 9, 1, 2, 01, 0123 gives MT-1A2-0123, where 01 is the letter,
            // and 12 gives L.
            Assert.Equal("MT-1A2-0123", p.serialNumberConvert("912010123"));
            Assert.Equal("MT-1L2-0123", p.serialNumberConvert("912120123"));
            // Input too short to hold every part: an exception of any type is accepted.
            Assert.ThrowsAny<Exception>(() => p.serialNumberConvert("9120"));
            // letter 13 does not exist: the user is asked and the answer is written to parameter 4
            Modal.Handler = f =>
            {
                if (!(f is SNForm)) { return false; }
                string[] chars = { "3", "C", "4", "5", "6", "7", "8" };
                for (int i = 0; i < 7; i++) { Ui.Find<ComboBox>(f, "cb_SN" + (i + 1)).SelectedItem = chars[i]; }
                Ui.Find<Button>(f, "btn_OK").PerformClick();
                return true;
            };
            // The dialog's seven characters make MT-3C4-5678.
            Assert.Equal("MT-3C4-5678", p.serialNumberConvert("912130123"));
            // The answer is queued as a single write of parameter 4, 934035678, with C as 03.
            Assert.Equal("#(1,3,PS,0,0,4)934035678", p.pecodWriteCommands.Single());
        }
        #endregion

        #region Serial monitor
        [Fact]
        public void SerialMonitorShowsTheTraffic()
        {
            Connect();
            var strip = Ui.Find<MenuStrip>(w, "ms_main");
            // Searches the drop-down items of every top-level menu for the item by name.
            var item = strip.Items.Cast<ToolStripItem>().OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).First(m => m.Name == "serialrawToolStripMenuItem");
            item.PerformClick();
            // Exactly one serial monitor window must be open.
            var monitor = Application.OpenForms.OfType<SerialForm>().Single();
            Assert.True(monitor.Visible);
            // A key press makes fresh traffic after the monitor has opened.
            Ui.Click(w, "b_mainMenu");
            var text = Ui.Find<RichTextBox>(monitor, "rtb_serial");
            // the parameter replies of the connect were kept until the window opened
            Assert.True(Ui.Pump(() => text.Text.Contains(">> #(1,3,CK,0,") && text.Text.Contains("<< #(3,1,PD,32,"), 3000), text.Text);
        }
        #endregion
    }
}
