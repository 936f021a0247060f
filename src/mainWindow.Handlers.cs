/*
 * Event handlers for the main window's tabs and menus: the delayed-start preview, output folders,
 * QC and results table layouts with user-editable columns, the live chart overlay and position
 * readout, analyser parameter writes, log table selection and the simplified view. Stored
 * calibrations and batches are found by comparing the selected combo text with each calID or
 * BatchID, and every match is updated. Layout changes go through editTableLayout,
 * tableFormatFromGrid and setTableColumns, and then the selection handler runs again so the grid
 * is redrawn. Parameter writes run on a background task that locks and releases the UI through
 * Invoke. The dict_parameters cache decides which rows count as changed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PeCODPro
{
    public partial class mainWindow : Form
    {
        #region AQC tab
        // Press and hold "Hide" to look at the controls behind the delayed-start banner.
        private void btn_HideDelayPanel_MouseDown(object sender, MouseEventArgs e)
        {
            panel_delay.SendToBack();
        }

        private void btn_HideDelayPanel_MouseUp(object sender, MouseEventArgs e)
        {
            // Runs on release even if the pointer has left the button, because the button that got
            // MouseDown captures the mouse.
            panel_delay.BringToFront();
        }

        private void dt_DateTime_ValueChanged(object sender, EventArgs e)
        {
            updateDelayUntil();
        }

        private void dt_Time_ValueChanged(object sender, EventArgs e)
        {
            updateDelayUntil();
        }

        /// <summary>
        /// Shows the delayed start time the two pickers combine to (as btn_Start_Click does).
        /// </summary>
        private void updateDelayUntil()
        {
            // Takes the date from one picker and the hour and minute from the other, with seconds
            // set to zero. For example, a chosen day with 14:35 gives that day at 14:35:00. The
            // invariant culture keeps "/" as the separator, whatever the local date separator is.
            DateTime timeSet = new DateTime(dt_DateTime.Value.Year, dt_DateTime.Value.Month, dt_DateTime.Value.Day, dt_Time.Value.Hour, dt_Time.Value.Minute, 0);
            lbl_delayUntil.Text = "Awaiting Start At: " + timeSet.ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture);
        }

        private void btn_openLocationCal_Click(object sender, EventArgs e)
        {
            openFolder(calFilePath);
        }

        private void btn_openLocationCalCurve_Click(object sender, EventArgs e)
        {
            openFolder(aqcCurvePath);
        }

        private void openFolder(string path)
        {
            try
            {
                // GetFullPath makes a relative folder absolute against the current directory.
                // Starting a folder path opens it in the shell. A null, invalid or missing path
                // throws and ends in the message below.
                System.Diagnostics.Process.Start(Path.GetFullPath(path));
            }
            catch (Exception)
            {
                MessageBox.Show("Error opening folder!" + "\n\n" + path, "Folder Error");
            }
        }
        #endregion

        #region QC report tab
        // The selections below are read with Convert.ToString: Mono's GetItemText throws on a null item.
        private void cb_calMem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also follows selections made by code (a new or loaded calibration).
            cb_calMem_SelectionChangeCommitted(sender, e);
        }

        /// <summary>
        /// Edits the layout of the QC table for the selected calibration. Every stored calibration
        /// whose calID matches the selection gets the new layout.
        /// </summary>
        private void btn_aqc_editLayout_Click(object sender, EventArgs e)
        {
            // The dialog starts from the grid's current display order; qcTableTags supplies the
            // columns that are not shown yet.
            string edited = editTableLayout("QC Table Layout", tableFormatFromGrid(dgv_CR), qcTableTags.ToList());
            // Null means the dialog was cancelled or every column was unchecked; the table is left
            // unchanged.
            if (edited == null) { return; }

            foreach (Calibration cal in calStore)
            {
                if (Convert.ToString(cb_calMem.SelectedItem) == cal.calID)
                {
                    cal.TableFormat = edited;
                }
            }

            // Rebuilding the columns discards the cell data, so the selection handler must run
            // after this to refill the rows under the new layout.
            updateQCTableColumns(edited);
            cb_calMem_SelectionChangeCommitted(sender, e);
        }

        private void btn_aqc_saveLayout_Click(object sender, EventArgs e)
        {
            // Unlike an edit, a saved layout also becomes the default (currentQCtable) and is
            // written to the user settings, so it persists between runs.
            currentQCtable = tableFormatFromGrid(dgv_CR);
            foreach (Calibration cal in calStore)
            {
                if (Convert.ToString(cb_calMem.SelectedItem) == cal.calID)
                {
                    cal.TableFormat = currentQCtable;
                }
            }
            Properties.Settings.Default.set_QCRtableFormat = currentQCtable;
            Properties.Settings.Default.Save();
            UpdateText("QC table layout saved.");
        }

        /// <summary>
        /// Stores an edited user column of the selected calibration in CustomData:
        /// [0] = header, [r] = value of grid row r-1.
        /// </summary>
        private void dgv_CR_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // refereshingTable is set while code fills the grid, so programmatic writes are not
            // stored as user edits. A negative index is a header cell.
            if (refereshingTable || e.RowIndex < 0 || e.ColumnIndex < 0) { return; }
            DataGridViewColumn col = dgv_CR.Columns[e.ColumnIndex];
            // setTableColumns tags only user columns with "UserDef"; edits to any other column are
            // ignored.
            if (col.Tag == null || col.Tag.ToString() != "UserDef") { return; }

            foreach (Calibration cal in calStore)
            {
                if (Convert.ToString(cb_calMem.SelectedItem) == cal.calID)
                {
                    // Rewrites the whole column on each edit. With 3 rows, colData holds 4
                    // entries: [0] the header and [1]..[3] the cell texts, with null cells stored
                    // as "".
                    string[] colData = new string[dgv_CR.Rows.Count + 1];
                    colData[0] = col.HeaderText;
                    for (int r = 0; r < dgv_CR.Rows.Count; r++)
                    {
                        object value = dgv_CR.Rows[r].Cells[e.ColumnIndex].Value;
                        colData[r + 1] = value == null ? "" : value.ToString();
                    }

                    // A new list, so a table refresh enumerating the old one is not disturbed.
                    List<string[]> newCustomData = cal.CustomData == null ? new List<string[]>() : cal.CustomData.Where(c => c == null || c.Length == 0 || c[0] != col.HeaderText).ToList();
                    // The filter above dropped the earlier entry with this header, so after Add
                    // each header has one entry. Null or empty entries are carried over unchanged.
                    newCustomData.Add(colData);
                    cal.CustomData = newCustomData;
                }
            }
        }
        #endregion

        #region Sample and report tabs
        private void tp_Sample_Enter(object sender, EventArgs e)
        {
            updateAssociatedCal();
        }

        private void cb_autoSaveBatch_CheckedChanged(object sender, EventArgs e)
        {
            // The batch path and its change button are enabled only while auto-save is checked.
            lbl_batchFilePath.Enabled = cb_autoSaveBatch.Checked;
            btn_sampleChangeBatchLoc.Enabled = cb_autoSaveBatch.Checked;
        }

        // btn_editSampleTableLayout
        private void button5_Click_1(object sender, EventArgs e)
        {
            // sampleTableOptions adds one "Correlation:" entry per available correlation, so those
            // columns can be picked too.
            string edited = editTableLayout("Results Table Layout", tableFormatFromGrid(dgv_samples), sampleTableOptions());
            if (edited == null) { return; }

            // Each batch whose BatchID matches the loaded selection gets the new layout.
            foreach (Batch b in batchStore)
            {
                if (Convert.ToString(cb_loadFromMem.SelectedItem) == b.BatchID)
                {
                    b.TableFormat = edited;
                }
            }

            updateSampleTableColumns(edited);
            // Runs after the columns are rebuilt, so the rows are filled under the new layout.
            cb_loadFromMem_SelectionChangeCommitted(sender, e);
        }

        private void btn_saveSampleTableFormat_Click(object sender, EventArgs e)
        {
            // Also becomes the default for new sample tables and is saved to the user settings.
            currentSampletable = tableFormatFromGrid(dgv_samples);
            foreach (Batch b in batchStore)
            {
                if (Convert.ToString(cb_loadFromMem.SelectedItem) == b.BatchID)
                {
                    b.TableFormat = currentSampletable;
                }
            }
            Properties.Settings.Default.set_sampleTableFormat = currentSampletable;
            Properties.Settings.Default.Save();
            UpdateText("Results table layout saved.");
        }

        /// <summary>
        /// Stores an edited user column in the sample's customData ({header, value}); grid row r is
        /// sample r of the batch shown.
        /// </summary>
        private void dgv_samples_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (refereshingTable || e.RowIndex < 0 || e.ColumnIndex < 0) { return; }
            DataGridViewColumn col = dgv_samples.Columns[e.ColumnIndex];
            if (col.Tag == null || col.Tag.ToString() != "UserDef") { return; }

            // Read once; every matching batch receives the same value.
            object value = dgv_samples.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            foreach (Batch b in batchStore)
            {
                // Rows map to samples by position. A row index at or beyond sampleList.Count has
                // no sample and is skipped: with 5 samples, an edit in row 5 is not stored.
                if (Convert.ToString(cb_loadFromMem.SelectedItem) == b.BatchID && e.RowIndex < b.sampleList.Count)
                {
                    Sample s = b.sampleList[e.RowIndex];
                    if (s.customData == null) { s.customData = new List<string[]>(); }
                    // Replaces any earlier value stored under this header, so editing the same
                    // cell twice leaves one {header, value} pair.
                    s.customData.RemoveAll(c => c[0] == col.HeaderText);
                    s.customData.Add(new string[] { col.HeaderText, value == null ? "" : value.ToString() });
                }
            }
        }
        #endregion

        #region Live plot tab
        // btn_livePlotLoadEx: overlay a curve saved by btn_plotSave ("x,y," lines).
        private void button6_Click_1(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "CSV Files|*.csv|All Files|*.*";
                // Opens in the "Curves" folder next to the running executable.
                ofd.InitialDirectory = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Curves");
                if (ofd.ShowDialog() != DialogResult.OK) { return; }

                try
                {
                    // Reuses the overlay series if one exists, so loading another file replaces
                    // its points instead of adding a second line.
                    Series example = chart_main.Series.FirstOrDefault(s => s.Name == "series_example");
                    if (example == null)
                    {
                        // The overlay is a grey line on the first chart area and is kept out of
                        // the legend.
                        example = new Series { Name = "series_example", ChartArea = chart_main.ChartAreas[0].Name, ChartType = SeriesChartType.Line, Color = System.Drawing.Color.Gray, IsVisibleInLegend = false };
                        chart_main.Series.Add(example);
                    }
                    example.Points.Clear();

                    foreach (string line in File.ReadAllLines(ofd.FileName))
                    {
                        // A saved line "12.5,0.83," splits into "12.5", "0.83" and "", giving the
                        // point (12.5, 0.83). Lines with fewer than two fields or a field that
                        // does not parse, such as a text header, are skipped.
                        string[] xy = line.Split(',');
                        double x, y;
                        // Parsing is culture-invariant, so "12.5" reads the same under a
                        // comma-decimal locale.
                        if (xy.Length >= 2 && double.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && double.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                        {
                            example.Points.AddXY(x, y);
                        }
                    }
                    // The count is the number of points actually parsed, not the number of lines
                    // in the file.
                    UpdateText("Overlay curve loaded: " + Path.GetFileName(ofd.FileName) + " (" + example.Points.Count + " points)");
                }
                catch (Exception ex)
                {
                    // File read errors, such as a locked or missing file, end here.
                    MessageBox.Show("Error loading curve file: " + ex.Message, "Error");
                }
            }
        }

        private void btn_livePlotClearEx_Click(object sender, EventArgs e)
        {
            Series example = chart_main.Series.FirstOrDefault(s => s.Name == "series_example");
            if (example != null)
            {
                // Removing the series clears the overlay; the next load creates it again.
                chart_main.Series.Remove(example);
            }
        }

        private void chart_main_Paint(object sender, PaintEventArgs e)
        {
        }

        // A click pins the position readout at the clicked point; another click releases it.
        private void chart_main_MouseClick(object sender, MouseEventArgs e)
        {
            // The first click pins the readout at the clicked point and stops MouseMove from
            // updating it. The second click unpins it and shows the position under the pointer.
            mouseClickedOnChart = !mouseClickedOnChart;
            showChartPosition(e.X, e.Y);
        }

        private void chart_main_MouseMove(object sender, MouseEventArgs e)
        {
            if (!mouseClickedOnChart)
            {
                showChartPosition(e.X, e.Y);
            }
        }

        private void showChartPosition(int pixelX, int pixelY)
        {
            try
            {
                // Converts pixels to axis values in the first chart area. X is shown to one
                // decimal and Y to two.
                double x = chart_main.ChartAreas[0].AxisX.PixelPositionToValue(pixelX);
                double y = chart_main.ChartAreas[0].AxisY.PixelPositionToValue(pixelY);
                lbl_mousePosition.Text = "X: " + x.ToString("0.0", CultureInfo.InvariantCulture) + "  Y: " + y.ToString("0.00", CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // the axes are not laid out yet
            }
        }
        #endregion

        #region Settings tab
        private void tabControl_pecodParams_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void tabPage10_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends the parameter rows whose value (column 3) was edited, then reads them back.
        /// </summary>
        private void btn_pecod_paramSend_Click(object sender, EventArgs e)
        {
            // Collects only the rows whose value differs from the dict_parameters cache; unchanged
            // rows are not sent.
            List<string[]> ListToSend = new List<string[]>();

            foreach (DataGridViewRow rw in dgv_pecodParams.Rows)
            {
                // The key uses the "group:index" form of the dict_parameters keys.
                string key = rw.Cells[0].Value + ":" + rw.Cells[1].Value;
                // A null value cell counts as "".
                string value = rw.Cells[3].Value == null ? "" : rw.Cells[3].Value.ToString();
                // For example, if the cache holds "controller:7" = "10" and the cell reads "12",
                // the row is sent as {"controller", "7", "12"}. A key missing from the cache is
                // always sent.
                if (!dict_parameters.ContainsKey(key) || dict_parameters[key] != value)
                {
                    ListToSend.Add(new string[] { rw.Cells[0].Value.ToString(), rw.Cells[1].Value.ToString(), value });
                }
            }

            // With nothing to send, the UI is never locked and no task starts.
            if (ListToSend.Count == 0)
            {
                UpdateText("No parameter changes to send.");
                return;
            }

            sendParameters(ListToSend);
        }

        // btn_loadParamsFromFile: writes the parameters of a .peconfig file into the analyser.
        private void button12_Click_2(object sender, EventArgs e)
        {
            // The identity and clock entries (also skipped by the read-back check) are not written back.
            List<string[]> ListToSend = loadPeCODparms().Where(p => !(p[0] == "controller" && (p[1] == "0" || p[1] == "1" || p[1] == "100" || p[1] == "101"))).ToList();

            // An empty list still goes through pecodUIlock("done"), as a finished send would, so
            // the UI ends in its idle state.
            if (ListToSend.Count == 0)
            {
                pecodUIlock("done");
                return;
            }

            sendParameters(ListToSend);
        }

        private void sendParameters(List<string[]> ListToSend)
        {
            // Runs the write off the UI thread. Invoke blocks until each UI change is made, so the
            // lock is in place before setParameters starts. setParamFollowUp finishes before the
            // UI is released.
            Task.Factory.StartNew(new Action(() =>
            {
                this.Invoke(new Action(() => pecodUIlock("doing", "Updating parameter(s)", "")));
                PECOD.setParameters(ListToSend);
                setParamFollowUp(ListToSend);
                this.Invoke(new Action(() => pecodUIlock("done")));
            }));
        }

        private void btn_settings_restoreToDefault_Click(object sender, EventArgs e)
        {
            // Any answer other than Yes leaves the analyser untouched.
            if (MessageBox.Show("Restore the PeCOD's menus to their default settings?", "Restore Defaults", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // Runs off the UI thread in a fixed order: restore, report, then read the parameters
            // back with getPeCODParams.
            Task.Factory.StartNew(new Action(() =>
            {
                PECOD.restoreToDefaultDiag();
                UpdateText("PeCOD restored to default settings.");
                getPeCODParams();
            }));
        }

        /// <summary>
        /// Asks for the detector serial (MT-#L#-####) and writes it to controller parameter 4 in the
        /// numeric form serialNumberConvert decodes.
        /// </summary>
        private void btn_UpdateSerial_Click(object sender, EventArgs e)
        {
            string serial = PECOD.serialNumberSetter();
            // serialNumberSetter returns this value when its dialog is cancelled.
            if (serial == "MT-000-0000") { return; } // dialog cancelled

            // Builds the numeric form from the digit at [3], the digit at [5], the letter at [4]
            // as its 1-based position in A–L (two digits), and the characters from [7] on. For
            // example, "MT-2B3-0456" gives "9" + "2" + "3" + "02" + "0456" = "923020456". A letter
            // outside A–L gives "00".
            string numericSN = "9" + serial.Substring(3, 1) + serial.Substring(5, 1) + ("ABCDEFGHIJKL".IndexOf(serial[4]) + 1).ToString("D2", CultureInfo.InvariantCulture) + serial.Substring(7);
            // Updates the cache that btn_pecod_paramSend_Click compares grid values against,
            // before the send starts.
            dict_parameters["controller:4"] = numericSN;
            sendParameters(new List<string[]> { new string[] { "controller", "4", numericSN } });
        }
        #endregion

        #region Logs tab
        private void cb_logs_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selection = cb_logs.GetItemText(cb_logs.SelectedItem);

            // Each known name selects its log DataTable; any other text keeps the current source.
            if (selection == "Primary Logs") { dgv_logs.DataSource = DT_logs_primary; }
            else if (selection == "Secondary Logs") { dgv_logs.DataSource = DT_logs_secondary; }
            else if (selection == "Calibration Logs") { dgv_logs.DataSource = DT_logs_calibration; }
            else if (selection == "Event Logs") { dgv_logs.DataSource = DT_logs_event; }

            // Changing the DataSource can regenerate the grid's columns, so the simplified-view
            // column visibility is applied again after each switch.
            applyLogColumnView(Properties.Settings.Default.set_useSimpleView);
        }
        #endregion

        #region Menus
        private void simplifiedViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saved before the view changes, so the choice is restored on the next start.
            Properties.Settings.Default.set_useSimpleView = simplifiedViewToolStripMenuItem.Checked;
            Properties.Settings.Default.Save();
            simplifyView(simplifiedViewToolStripMenuItem.Checked);
        }

        private void openDeviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts the Device Manager snap-in through the shell; any failure ends in the
                // message below.
                System.Diagnostics.Process.Start("devmgmt.msc");
            }
            catch (Exception)
            {
                MessageBox.Show("Error opening the Device Manager!", "Device Manager Error");
            }
        }
        #endregion
    }
}
