using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PeCODPro
{
    public partial class mainWindow : Form
    {
        #region Shared state (static)
        /// <summary>
        /// Set to stop the running operation; polled between steps by the worker loops and by
        /// PeCOD.prime on other threads.
        /// </summary>
        public static volatile bool endOp;

        /// <summary>
        /// QC regimes, rows 0 = Daily, 1 = New sensor, 2 = QC regime. Columns: 0 initial-cal
        /// attempts, 1 first judged initial cal (1-based), 2 readback attempts, 3 first judged
        /// readback, 4 re-cal attempts, 5 2nd-readback attempts, 6-9 initial-cal checks (status, M,
        /// C, Iterm), 10-11 readback checks (status, COD), 12-15 re-cal checks (status, M, C,
        /// Iterm), 16-17 2nd-readback checks (status, COD). Row 2 columns 0, 1 and 6-9 are unused.
        /// </summary>
        public static readonly int[,] intArray_QCR_DEFAULTS = new int[3, 18]
        {
            { 2, 1, 2, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 }, // Daily
            { 3, 2, 3, 1, 2, 2, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 }, // New sensor: first calibration breaks the sensor in
            { 0, 0, 2, 1, 1, 1, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1 }  // QC regime: check first, re-calibrate only on failure
        };
        public static int[,] intArray_QCR = (int[,])intArray_QCR_DEFAULTS.Clone();

        /// <summary>
        /// Passing criteria, rows ADV.BLUE, BLUE, GREEN, YELLOW, RED. Columns: 0 C min, 1 C max,
        /// 2 M min, 3 M max, 4 Iterm min, 5 COD min, 6 COD max. The COD window is the reference COD
        /// of the range's reagent pack (ActivePreferences.multiPackArray column 1) ±10 % (±20 % for
        /// ADV.BLUE).
        /// </summary>
        public static readonly double[,] dblArray_passingCrit_DEFAULTS = new double[5, 7]
        {
            { 0.0, 0.2, 0.8, 1.2, 20.0, 8.0, 12.0 },      // ADV.BLUE  (10 mg/L)
            { 0.0, 0.2, 0.8, 1.2, 20.0, 45.0, 55.0 },     // BLUE      (50 mg/L)
            { 0.0, 0.2, 0.8, 1.2, 20.0, 135.0, 165.0 },   // GREEN     (150 mg/L)
            { 0.0, 0.2, 0.8, 1.2, 20.0, 450.0, 550.0 },   // YELLOW    (500 mg/L)
            { 0.0, 0.2, 0.8, 1.2, 20.0, 1350.0, 1650.0 }  // RED       (1500 mg/L)
        };
        public static double[,] dblArray_passingCrit = (double[,])dblArray_passingCrit_DEFAULTS.Clone();

        // Estimated run times per range (ADV.BLUE..RED); only the minutes and seconds are used.
        public static DateTime[] estAnalysisTime = new DateTime[5];
        public static DateTime[] estCalTime = new DateTime[5];

        public static SensorDataList loadedSensorData;

        // Table layouts in use for new QC / sample tables (see updateQCTableColumns).
        public static string currentQCtable;
        public static string currentSampletable;
        #endregion

        #region Instance state
        // "group:index" -> value, e.g. "controller:4"
        Dictionary<string, string> dict_parameters = new Dictionary<string, string>();
        // error code ("2.3") -> description
        Dictionary<string, string> dict_pecod_ErrorCodes = new Dictionary<string, string>();
        // output folders
        string calFilePath, batchFilePath, aqcCurvePath, sampleCurvePath;
        List<multiPoint> availableCorrelations;
        // tabs removed from tc_main by the simplified view, in their designer order
        List<TabPage> allTabs;
        #endregion

        #region Delegates
        public delegate void del_UpdateGUI(string text);
        public delegate void del_plotUpdate(string[] data);
        public delegate void del_banner(string value, bool show);
        public delegate void statusOut(string text);
        public delegate void sampleStatusOut(string text, string colour);
        public delegate void del_thCancel();
        public delegate void del_progressBarToggle(bool state);
        public delegate void del_updateAssCal();
        public delegate void cursorDel(bool onoff);
        public delegate void del_updateTable_Cal(string[] rowData);
        public delegate void del_lockGUI(string mode);
        public delegate void del_SampleUIReset();
        public delegate void del_SampleCalUI(string date, string batchI, string batchC, string batchM, string batchLED, string batchSN);
        public delegate void del_updateSensor();
        #endregion

        #region Start up
        public mainWindow()
        {
            InitializeComponent();

            // Objects the rest of the code uses without creating them. PECOD is replaced on every
            // connect; this one (no port) keeps handlers that touch it before a connect working.
            PECOD = new PeCOD();
            SerialDataForm = new SerialForm();
            batchStore = new List<Batch>();
            calStore = new List<Calibration>();
            DT_logs_primary = new DataTable();
            DT_logs_secondary = new DataTable();
            DT_logs_calibration = new DataTable();
            DT_logs_event = new DataTable();
            DT_SampleReport = new DataTable();
            DT_QC_Report = new DataTable();
            SL = new StripLine();

            peCODTokenSource = new CancellationTokenSource();
            peCODToken = peCODTokenSource.Token;
            userCancelTokenSource = new CancellationTokenSource();
            userCancelToken = userCancelTokenSource.Token;

            // Report images, inserted verbatim into the HTML reports.
            cyvivioLogoBase64 = imageTag(Properties.Resources.Tagline_Colour_RGB, "logo");
            passBase64 = imageTag(drawBadge("PASS", Color.ForestGreen, 120), "PASS");
            failBase64 = imageTag(drawBadge("FAIL", Color.Firebrick, 120), "FAIL");
            partialpassBase64 = imageTag(drawBadge("PARTIAL PASS", Color.DarkOrange, 200), "PARTIAL PASS");
            crossBase64 = imageTag(drawBadge("X", Color.Red, 24), "X");

            // The correlation manager's only way in.
            utilitiesToolStripMenuItem.DropDownItems.Add(new ToolStripMenuItem("Correlations...", null, button7_Click_2) { Name = "correlationsToolStripMenuItem" });

            // Columns can be dragged into a new order; the layout save buttons keep that order.
            dgv_CR.AllowUserToOrderColumns = true;
            dgv_samples.AllowUserToOrderColumns = true;
        }

        private void mainWindow_Load(object sender, EventArgs e)
        {
            // Held until the window is shown, so the check-box handlers set from the settings
            // below do not show their warnings.
            startingLock = true;

            loadStartupFiles();
            loadQCRsettings();
            setValuesFromSettings();
            lbl_aqcCalFilePath.Text = calFilePath;
            lbl_batchFilePath.Text = batchFilePath;
            lbl_AQCcurvePath.Text = aqcCurvePath;
            lbl_sampleCurvePath.Text = sampleCurvePath;
            lbl_batchFilePath.Enabled = cb_autoSaveBatch.Checked;
            btn_sampleChangeBatchLoc.Enabled = cb_autoSaveBatch.Checked;
            populateTablesAndCharts();
            // no batch yet: sampling stays disabled until one is created or loaded
            sampleGUI("finishBatch");
            createPeCODLogTables();
            initErrorCodes();
            changeQCRdescription();
            rb_delayNO_CheckedChanged(rb_delayNO, EventArgs.Empty);
            combo_Port_Click(combo_Port, EventArgs.Empty);

            if (Properties.Settings.Default.set_isMax)
            {
                WindowState = FormWindowState.Maximized;
            }

            // Same licence check as the Preferences dialog.
            string validationKey = RegistrationUtilities.generateCounterCode(Properties.Settings.Default.set_prodKey, RegistrationUtilities.getHardwareCode());
            isRegistered = !validationKey.ToLower().Contains("error") && validationKey == Properties.Settings.Default.set_validation;
            if (!isRegistered)
            {
                UpdateText("This product is not registered.");
            }

            Emailer.emailStatus += emailLog;
        }

        private void mainWindow_Shown(object sender, EventArgs e)
        {
            startingLock = false;
            AllowPrefEdit = true;

            if (Properties.Settings.Default.set_update)
            {
                frm_upCheck = new UpdateChecker();
                frm_upCheck.VersionLookupDone += frm_upCheck_VersionLookupDone;
                frm_upCheck.getVersionHTML();
            }
        }

        /// <summary>
        /// Raised on a thread-pool thread; UpdateText marshals to the UI thread.
        /// </summary>
        private void frm_upCheck_VersionLookupDone(object sender, UpdateChecker.VersionEventArgs args)
        {
            string result = args.VersionEventArgsString;
            if (result == "yesUpdate")
            {
                UpdateText("A new version of PeCODPro is available: " + string.Join(".", frm_upCheck.newestItem.Version) + " (" + frm_upCheck.newestItem.Date + "). Use Help > Check for Updates to install it.");
            }
            else if (result.StartsWith("error:"))
            {
                UpdateText("Could not check for updates: " + result.Substring("error:".Length));
            }
        }

        /// <summary>
        /// Reads set_QCRs ("a,b,…|…|…", 3 rows of 18 ints) and set_passing ("v0,…,v6,|…", 5 rows of 7
        /// numbers, each followed by ',') back in the format closingEvents writes them. An empty or
        /// malformed setting leaves the defaults.
        /// </summary>
        private void loadQCRsettings()
        {
            intArray_QCR = (int[,])intArray_QCR_DEFAULTS.Clone();
            dblArray_passingCrit = (double[,])dblArray_passingCrit_DEFAULTS.Clone();

            try
            {
                string[] rows = Properties.Settings.Default.set_QCRs.Split('|');
                int[,] parsed = new int[3, 18];
                if (rows.Length != 3) { throw new FormatException(); }
                for (int f = 0; f < 3; f++)
                {
                    string[] values = rows[f].Split(',');
                    if (values.Length != 18) { throw new FormatException(); }
                    for (int i = 0; i < 18; i++)
                    {
                        parsed[f, i] = int.Parse(values[i], CultureInfo.InvariantCulture);
                    }
                }
                intArray_QCR = parsed;
            }
            catch (Exception) { }

            try
            {
                string[] rows = Properties.Settings.Default.set_passing.Split('|');
                double[,] parsed = new double[5, 7];
                if (rows.Length != 5) { throw new FormatException(); }
                for (int f = 0; f < 5; f++)
                {
                    string[] values = rows[f].Split(',');
                    if (values.Length != 8 || values[7] != "") { throw new FormatException(); }
                    for (int i = 0; i < 7; i++)
                    {
                        // closingEvents writes the numbers culture-invariant.
                        parsed[f, i] = double.Parse(values[i], CultureInfo.InvariantCulture);
                    }
                }
                dblArray_passingCrit = parsed;
            }
            catch (Exception) { }
        }

        private string imageTag(Image image, string alt)
        {
            return "<img src='data:image/png;base64," + ImageToBase64(image, ImageFormat.Png) + "' alt='" + alt + "'>";
        }

        private static Bitmap drawBadge(string text, Color colour, int width)
        {
            Bitmap bmp = new Bitmap(width, 24);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Bold))
            using (StringFormat centre = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.Clear(colour);
                g.DrawString(text, font, Brushes.White, new RectangleF(0, 0, width, 24), centre);
            }
            return bmp;
        }
        #endregion

        #region View and table layouts
        /// <summary>
        /// Simplified view: hides the Live Plot and analyser Settings tabs and shows only the key
        /// columns of the analyser log table.
        /// </summary>
        private void simplifyView(bool simple)
        {
            if (allTabs == null)
            {
                allTabs = tc_main.TabPages.Cast<TabPage>().ToList();
            }

            if (simple)
            {
                tc_main.TabPages.Remove(tp_LivePlot);
                tc_main.TabPages.Remove(tp_Settings);
            }
            else
            {
                for (int i = 0; i < allTabs.Count; i++)
                {
                    if (!tc_main.TabPages.Contains(allTabs[i]))
                    {
                        tc_main.TabPages.Insert(i, allTabs[i]);
                    }
                }
            }

            applyLogColumnView(simple);
        }

        private void applyLogColumnView(bool simple)
        {
            string[] keyColumns = { "Date/Time", "COD", "M/C", "Code", "Error", "Description" };
            foreach (DataGridViewColumn col in dgv_logs.Columns)
            {
                col.Visible = !simple || keyColumns.Contains(col.Name);
            }
        }

        // Column tags the table code reads (mainWindow.SamplesAndBatches.cs addRow_CalReport, mainWindow.ReportTables.cs updateSampleTables).
        private static readonly string[] qcTableTags = { "Date/Time", "Type", "M", "C", "LED", "COD", "Qnet", "Iterm", "Error Description" };
        private static readonly string[] sampleTableTags = { "Date/Time", "Sample ID", "Rep.Group", "Qnet", "COD", "D.F.", "COD*(D.F.)", "Rep.Ave", "Rep.%Diff", "Iterm", "Cal.", "Error Description" };

        /// <summary>
        /// Table layout string: the shown columns in display order, separated by ';'. Each entry is
        /// a column tag ("Date/Time", "COD", …), "Correlation:&lt;column name&gt;" or
        /// "UserDef:&lt;header text&gt;" for a user column. Null or empty = the full default set.
        /// </summary>
        private void updateQCTableColumns(string format)
        {
            setTableColumns(dgv_CR, format, qcTableTags.ToList());
        }

        private void updateSampleTableColumns(string format)
        {
            setTableColumns(dgv_samples, format, sampleTableOptions());
        }

        /// <summary>
        /// Every column the sample table can show: the fixed tags and one column per correlation.
        /// </summary>
        private List<string> sampleTableOptions()
        {
            List<string> options = sampleTableTags.ToList();
            if (availableCorrelations != null)
            {
                foreach (multiPoint c in availableCorrelations)
                {
                    options.Add("Correlation:" + c.columnName);
                }
            }
            return options;
        }

        private void setTableColumns(DataGridView dgv, string format, List<string> defaults)
        {
            IEnumerable<string> entries = string.IsNullOrEmpty(format) ? defaults : format.Split(';').Where(x => x != "");

            dgv.Columns.Clear();
            foreach (string entry in entries)
            {
                bool userDef = entry.StartsWith("UserDef:");
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                // The name equals the entry, so Columns["Date/Time"] finds the date column.
                col.Name = entry;
                col.Tag = userDef ? "UserDef" : entry;
                col.HeaderText = userDef ? entry.Substring("UserDef:".Length) : entry.StartsWith("Correlation:") ? entry.Substring("Correlation:".Length) : entry;
                // Only user columns are edited; rows map to samples/QC entries by position, so the
                // user may not re-sort them.
                col.ReadOnly = !userDef;
                col.SortMode = DataGridViewColumnSortMode.Programmatic;
                dgv.Columns.Add(col);
            }
        }

        /// <summary>
        /// The layout string of the columns as currently shown (display order).
        /// </summary>
        private static string tableFormatFromGrid(DataGridView dgv)
        {
            return string.Join(";", dgv.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex)
                .Select(c => c.Tag.ToString() == "UserDef" ? "UserDef:" + c.HeaderText : c.Tag.ToString()));
        }

        /// <summary>
        /// Small dialog: a checked list of the columns (checked = shown) that can be reordered,
        /// and a box to add user columns. Returns the new layout string, or null when cancelled.
        /// </summary>
        private string editTableLayout(string title, string current, List<string> options)
        {
            List<string> shown = string.IsNullOrEmpty(current) ? options : current.Split(';').Where(x => x != "").ToList();

            using (Form dlg = new Form())
            {
                CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
                foreach (string s in shown) { list.Items.Add(s, true); }
                foreach (string s in options) { if (!shown.Contains(s)) { list.Items.Add(s, false); } }

                FlowLayoutPanel side = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, Width = 150 };
                Button b_up = new Button { Text = "Move Up", Width = 140 };
                Button b_down = new Button { Text = "Move Down", Width = 140 };
                TextBox tb_column = new TextBox { Width = 140 };
                Button b_add = new Button { Text = "Add User Column", Width = 140 };
                Button b_ok = new Button { Text = "OK", Width = 140, DialogResult = DialogResult.OK };
                Button b_cancel = new Button { Text = "Cancel", Width = 140, DialogResult = DialogResult.Cancel };
                side.Controls.AddRange(new Control[] { b_up, b_down, new Label { Text = "User column name:", AutoSize = true }, tb_column, b_add, b_ok, b_cancel });

                b_up.Click += (s, e) => moveListItem(list, -1);
                b_down.Click += (s, e) => moveListItem(list, 1);
                b_add.Click += (s, e) =>
                {
                    string name = tb_column.Text.Replace(";", "").Trim();
                    if (name != "" && !list.Items.Contains("UserDef:" + name))
                    {
                        list.Items.Add("UserDef:" + name, true);
                    }
                    tb_column.Clear();
                };

                dlg.Text = title;
                dlg.ClientSize = new Size(440, 300);
                dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.MinimizeBox = false;
                dlg.MaximizeBox = false;
                dlg.CancelButton = b_cancel;
                dlg.Controls.Add(list);
                dlg.Controls.Add(side);

                if (dlg.ShowDialog(this) != DialogResult.OK || list.CheckedItems.Count == 0)
                {
                    return null;
                }
                return string.Join(";", list.CheckedItems.Cast<string>());
            }
        }

        private static void moveListItem(CheckedListBox list, int step)
        {
            int from = list.SelectedIndex, to = from + step;
            if (from < 0 || to < 0 || to >= list.Items.Count) { return; }

            object item = list.Items[from];
            bool isChecked = list.GetItemChecked(from);
            list.Items.RemoveAt(from);
            list.Items.Insert(to, item);
            list.SetItemChecked(to, isChecked);
            list.SelectedIndex = to;
        }
        #endregion
    }
}
