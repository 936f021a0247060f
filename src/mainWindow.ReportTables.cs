/*
 * Builds and exports the report grids of the main window. updateCalTable turns the calibration
 * chosen in cb_calMem into reference, blank and QC-check rows in dgv_CR and restores its
 * user-defined columns. updateSampleTables groups the chosen batch's samples by replicate group,
 * averages them, and builds one dgv_samples row per sample from each column's Tag. Both move
 * themselves onto the UI thread with BeginInvoke, and combo-box SelectionChangeCommitted handlers
 * call them with refereshingTable set around the call. Other handlers copy or save the grids as
 * CSV, recolour the reagent-range label and send pass criteria through updateCalStored. Two
 * methods read the device's latest calibration or analysis log into a calStorage once the user
 * confirms the overwrite.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Threading;

using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;


namespace PeCODPro
{
    public partial class mainWindow : Form
    {
        /// <summary>
        /// Rebuilds the calibration report for every calStore entry whose calID equals the text of
        /// cb_calMem's selected item. When cb_calMem has no items, only the table and grid are
        /// cleared. Each Cal in calibrationsList adds two rows, reference then blank, and each
        /// readback adds one QC-Check row, all passed to addRow_CalReport as nine fields.
        /// </summary>
        private void updateCalTable()
        {
            // Called from another thread, the method queues itself on the UI thread and returns at
            // once, so the caller does not wait for the rebuild.
            if (InvokeRequired) { BeginInvoke(new del_updateLogTable(updateCalTable)); return; }

            waitCursor(true);

            // Field order is date/time, kind, M, C, LED, COD, Qnet, Iterm, description. The one
            // buffer is reused for every row, and all nine fields are reassigned before each
            // addRow_CalReport call, so no value carries over from the previous row.
            string[] logRow = new string[9] { "", "", "", "", "", "", "", "",""};

            // Both are emptied before the search, so the previous calibration's rows disappear
            // even when no calibration matches the selection.
            DT_QC_Report.Clear();
            dgv_CR.Rows.Clear();

            if (cb_calMem.Items.Count >= 1)
            {
                foreach (Calibration cal in calStore)
                {
                    // Every entry is compared, so several entries sharing one calID would each add
                    // their rows.
                    if (cb_calMem.GetItemText(cb_calMem.SelectedItem) == cal.calID)
                    {
                        //set colds for data table!

                        if (cal.TableFormat == null || cal.TableFormat == "")
                        {
                            // A calibration stored without a table format takes the current QC
                            // layout, and the assignment stays on the stored object.
                            cal.TableFormat = mainWindow.currentQCtable;
                        }

                        // Columns are rebuilt from the format before any row is added, so the rows
                        // are laid out against the new column set.
                        updateQCTableColumns(cal.TableFormat);

                        //for logs
                        foreach (Cal c in cal.calibrationsList)
                        {
                            // The reference row takes the Cal's reference time, M, LED, Qnet and
                            // Iterm, and shows C and COD as "-".
                            logRow[0] = c.rDateTime;
                            logRow[1] = "Cal:Reference";
                            logRow[2] = c.M;
                            logRow[3] = "-";
                            logRow[4] = c.LED;

                            logRow[5] = "-";
                            logRow[6] = c.rQnet;
                            logRow[7] = c.rIterm;
                            logRow[8] = "No description available.";

                            // An M value containing '-' is treated as an error code. The "Error
                            // Description" column is added once if missing, and the value minus
                            // its first character is looked up, so "-X" is looked up as "X". An
                            // unknown key keeps the default text.
                            if (c.M.Contains('-'))
                            {
                                if (!DT_QC_Report.Columns.Contains("Error Description"))
                                {
                                    DT_QC_Report.Columns.Add(new DataColumn("Error Description"));
                                }

                                if (dict_pecod_ErrorCodes.Keys.Contains(c.M.Substring(1, c.M.Length - 1))) { logRow[8] = dict_pecod_ErrorCodes[c.M.Substring(1, c.M.Length - 1)]; }
                                else { logRow[8] = "No description available."; }
                            }

                            addRow_CalReport(logRow);

                            // The blank row reuses the same Cal: its blank time, C, Qnet and
                            // Iterm, with M and COD shown as "-".
                            logRow[0] = c.zDateTime;
                            logRow[1] = "Cal:Blank";
                            logRow[2] = "-";
                            logRow[3] = c.C;
                            logRow[4] = c.LED;

                            logRow[5] = "-";
                            logRow[6] = c.zQnet;
                            logRow[7] = c.zIterm;
                            logRow[8] = "No description available.";

                            // Same error-code handling as the reference row, keyed on C instead of
                            // M.
                            if (c.C.Contains('-'))
                            {
                                if (!DT_QC_Report.Columns.Contains("Error Description"))
                                {
                                    DT_QC_Report.Columns.Add(new DataColumn("Error Description"));
                                }

                                if (dict_pecod_ErrorCodes.Keys.Contains(c.C.Substring(1, c.C.Length - 1))) { logRow[8] = dict_pecod_ErrorCodes[c.C.Substring(1, c.C.Length - 1)]; }
                                else { logRow[8] = "No description available."; }
                            }

                            addRow_CalReport(logRow);

                        }

                        //for readbacks
                        foreach (Sample c in cal.readbacksList)
                        {
                            // QC-check rows carry the readback's COD, Qnet and Iterm and show M, C
                            // and LED as "-"; a COD containing '-' is handled as an error code
                            // like the rows above.
                            logRow[0] = c.DateTime;
                            logRow[1] = "QC-Check";
                            logRow[2] = "-";
                            logRow[3] = "-";
                            logRow[4] = "-";

                            logRow[5] = c.COD;
                            logRow[6] = c.Qnet;
                            logRow[7] = c.Iterm;
                            logRow[8] = "No description available.";

                            if (c.COD.Contains('-'))
                            {
                                if (!DT_QC_Report.Columns.Contains("Error Description"))
                                {
                                    DT_QC_Report.Columns.Add(new DataColumn("Error Description"));
                                }

                                if(dict_pecod_ErrorCodes.Keys.Contains(c.COD.Substring(1, c.COD.Length - 1))){ logRow[8] = dict_pecod_ErrorCodes[c.COD.Substring(1, c.COD.Length - 1)]; }
                                else { logRow[8] = "No description available."; }
                            }

                            addRow_CalReport(logRow);
                        }
                    }

                    // Second pass over the same match, run after all rows exist, because
                    // user-defined values are written into grid cells by row index.
                    if (cb_calMem.GetItemText(cb_calMem.SelectedItem) == cal.calID)
                    {
                        // Rebuilds CustomData to hold only entries whose first element names a
                        // grid column tagged "UserDef", each resized to the current row count.
                        List<string[]> newCustomData = new List<string[]>();

                        if (cal.CustomData != null && cal.CustomData.Count > 0)
                        {
                            foreach (string[] custom in cal.CustomData)
                            {
                                // Entry layout: element 0 is the column header and element r is
                                // the value for grid row r-1.
                                if (custom != null && custom.Count() > 0 && dgv_CR.Columns != null && dgv_CR.Columns.Count > 0)
                                {
                                    foreach (DataGridViewColumn col in dgv_CR.Columns)
                                    {
                                        if (custom[0] == col.HeaderText && col.Tag.ToString() == "UserDef")
                                        {
                                            // Example: with 5 grid rows and an entry of 4 elements
                                            // (header plus 3 values), rows 0–2 get the three
                                            // values, rows 3–4 get "", and the rebuilt entry has 6
                                            // elements.
                                            string[] colData = new string[dgv_CR.Rows.Count + 1];
                                            colData[0] = col.HeaderText;

                                            // Every grid row r-1 gets its value (the grid has no
                                            // new-row placeholder).
                                            for (int r = 1; r <= dgv_CR.Rows.Count; r++)
                                            {
                                                if (r >= custom.Count())
                                                {
                                                    colData[r] = "";
                                                    dgv_CR.Rows[r - 1].Cells[col.Index].Value = "";
                                                }
                                                else
                                                {
                                                    colData[r] = custom[r];
                                                    dgv_CR.Rows[r - 1].Cells[col.Index].Value = custom[r];
                                                }
                                            }

                                            newCustomData.Add(colData);
                                            // Only the first matching column is filled, so a
                                            // header shared by two UserDef columns fills only the
                                            // earlier one.
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // Assigned even when nothing matched, in which case an empty list replaces
                        // the old data.
                        cal.CustomData = newCustomData;
                    }
                }
            }

            waitCursor(false);
        }

        /// <summary>
        /// Parameterless delegate that updateCalTable and updateSampleTables both use to requeue
        /// themselves through BeginInvoke.
        /// </summary>
        public delegate void del_updateLogTable();

        /// <summary>
        /// Loads calibrations from file and then rebuilds the table. Because a click runs on the UI
        /// thread, updateCalTable runs synchronously here rather than being queued.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            waitCursor(true);
            loadCalFromFile();
            updateCalTable();
            waitCursor(false);
        }

        /// <summary>
        /// Copies every dgv_CR cell in the grid's clipboard format. GetClipboardContent can return
        /// null, so the clipboard is set only for a real object; passing true keeps the data after
        /// the application exits.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            try
            {
                dgv_CR.SelectAll();
                DataObject dataObj = dgv_CR.GetClipboardContent();
                if (dataObj != null) { Clipboard.SetDataObject(dataObj, true); }
            }
            catch (Exception) { MessageBox.Show("Error copying to clipboard", "Copy Error"); }
        }

        /// <summary>
        /// Saves dgv_CR by reusing the grid's clipboard rendering in CSV form. The file name is
        /// reset so the dialog opens empty, and any exception's message is shown in a box.
        /// </summary>
        private void button4_Click_1(object sender, EventArgs e)
        {
            try
            {
                sfd_CalTable.FileName = "";
                if (sfd_CalTable.ShowDialog() == DialogResult.OK && sfd_CalTable.FileName.Length > 0)
                {
                    dgv_CR.SelectAll();
                    DataObject dataObj = dgv_CR.GetClipboardContent();
                    System.IO.File.WriteAllText(sfd_CalTable.FileName, dataObj.GetText(TextDataFormat.CommaSeparatedValue));
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Same CSV export as the calibration table, but for dgv_samples through sfd_ResultTable.
        /// </summary>
        private void b_RBSTCSV_Click(object sender, EventArgs e)
        {
            try
            {
                sfd_ResultTable.FileName = "";
                if (sfd_ResultTable.ShowDialog() == DialogResult.OK && sfd_ResultTable.FileName.Length > 0)
                {
                    dgv_samples.SelectAll();
                    DataObject dataObj = dgv_samples.GetClipboardContent();
                    System.IO.File.WriteAllText(sfd_ResultTable.FileName, dataObj.GetText(TextDataFormat.CommaSeparatedValue));
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Any exception from selecting the cells or setting the clipboard shows the generic
        /// copy-error message.
        /// </summary>
        private void b_RBCTCB_Click(object sender, EventArgs e)
        {
            try
            {
                dgv_samples.SelectAll();
                Clipboard.SetDataObject(dgv_samples.GetClipboardContent(), true);
            }
            catch (Exception) { MessageBox.Show("Error copying to clipboard", "Copy Error"); }
        }

        private void b_statusCopyCB_Click(object sender, EventArgs e)
        {
            // Copies the status box as plain text, kept on the clipboard after exit.
            Clipboard.SetDataObject(rtb_Status.Text, true);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 ab = new AboutBox1();
            ab.ShowDialog();
        }

        /// <summary>
        /// The dialog receives the reagent range only when a port is open and the range is
        /// non-empty; the second argument is true when AllowPrefEdit is false. After the modal
        /// dialog closes, the same condition is checked again and, if it holds, the range label and
        /// criteria are refreshed.
        /// </summary>
        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string reagentRange = "";
            if (PECOD != null && PECOD.SP != null && PECOD.SP.IsOpen && PECOD.L100Range != "") { reagentRange = PECOD.L100Range; }
            Preferences p = new Preferences(reagentRange, !AllowPrefEdit);
            p.ShowDialog();
            if (PECOD != null && PECOD.SP != null && PECOD.SP.IsOpen && PECOD.L100Range != "")
            {
                // A menu click already runs on the UI thread, so this Invoke runs colourChange
                // synchronously before the handler returns.
                Invoke((Action)(() => { colourChange(); }));
            }
        }

        private void updatePlotStyle()
        {
            if (PeCODPro.Properties.Settings.Default.set_livePlotXunitSeconds)
            {

            }
            else
            {

            }
        }

        /// <summary>
        /// Maps PECOD.L100Range to a row of dblArray_passingCrit and a colour for lbl_Colour, then
        /// sends that row's criteria through updateCalStored. For example, "GREEN" selects row 2
        /// and DarkSeaGreen. It returns true only for the five listed names. For any other value it
        /// reports the problem, but numRange stays 0, so row 0's criteria are still sent.
        /// </summary>
        private bool colourChange()
        {
            string newRangeValue = PECOD.L100Range;
            bool rangeExpected = false;

            int numRange = 0;

            if (newRangeValue == "ADV.BLUE") { numRange = 0; lbl_Colour.BackColor = Color.CornflowerBlue; rangeExpected = true; }
            else if (newRangeValue == "BLUE") { numRange = 1; lbl_Colour.BackColor = Color.DeepSkyBlue; rangeExpected = true; }
            else if (newRangeValue == "GREEN") { numRange = 2; lbl_Colour.BackColor = Color.DarkSeaGreen; rangeExpected = true; }
            else if (newRangeValue == "YELLOW") { numRange = 3; lbl_Colour.BackColor = Color.Yellow; rangeExpected = true; }
            else if (newRangeValue == "RED") { numRange = 4; lbl_Colour.BackColor = Color.Crimson; rangeExpected = true; }
            else { UpdateText("PeCOD reagent pack parameter not recognized"); MessageBox.Show("Colour Range Parameter contains unexpected value: '" + newRangeValue + "'" + "\nThis could indicate a connection problem or corrupt parameter settings." + "\n\nTry power cycling  the PeCOD anf unplug/replug the USB cable. If this problem persists, re-apply parameters to PeCOD from file." + "\n\nDo not run calibrations/analysis before resolving this error.", "Range Detection Error"); }

            // The label shows the raw value even when it was not recognised.
            lbl_Colour.Text = newRangeValue;

            // Columns of dblArray_passingCrit: 0 min C, 1 max C, 2 min M, 3 max M, 4 min Iterm,
            // 5 min COD, 6 max COD. They are formatted with the invariant culture so that stored values
            // always use '.' decimals.
            string passC = dblArray_passingCrit[numRange, 0].ToString(CultureInfo.InvariantCulture);
            string passCpm = dblArray_passingCrit[numRange, 1].ToString(CultureInfo.InvariantCulture);
            string passM = dblArray_passingCrit[numRange, 2].ToString(CultureInfo.InvariantCulture);
            string passMpm = dblArray_passingCrit[numRange, 3].ToString(CultureInfo.InvariantCulture);
            string passIterm = dblArray_passingCrit[numRange, 4].ToString(CultureInfo.InvariantCulture);
            string passCOD = dblArray_passingCrit[numRange, 5].ToString(CultureInfo.InvariantCulture);
            string passCODpm = dblArray_passingCrit[numRange, 6].ToString(CultureInfo.InvariantCulture);

            // Needs loadedSensorData.currentSensor to be set: a null sensor throws before
            // updateCalStored is called.
            string sensorSN = loadedSensorData.currentSensor.serialNum.ToString(CultureInfo.InvariantCulture);

            // The order of these arguments differs from the array's column order: the COD limits
            // come before the Iterm minimum.
            this.updateCalStored(null, null, null, null, null, null, null, newRangeValue,
                passC, passCpm, passM, passMpm, passCOD, passCODpm, passIterm, sensorSN);

            return rangeExpected;
        }

        /// <summary>
        /// Order of steps: the endOp flag is set, the device cancel is called, the sample status is
        /// shown in grey, the sample controls switch to the canceled state, and the log line is
        /// written.
        /// </summary>
        private void b_sampleCan_Click(object sender, EventArgs e)
        {
            endOp = true;
            PECOD.cancel();
            UpdateSampleStatus("User Terminated Operation", "grey");
            sampleGUI("samplesCanceled");
            UpdateText("User Terminated Operation");
        }

        /// <summary>
        /// Fills the report labels from the associated calibration chosen in cb_AssCalList. Its
        /// items are positions 1..Count, as updateSampleTables adds them, so item "2" shows
        /// assCalList[1]. It stops at the first match; with no match, the labels keep their old
        /// text.
        /// </summary>
        private void updateReportCalInfo()
        {
            foreach (Batch batch in batchStore)
            {
                if (cb_loadFromMem.GetItemText(cb_loadFromMem.SelectedItem) == batch.BatchID)
                {
                    for (int j = 0; j < batch.assCalList.Count(); j++)
                    {
                        // (Mono's GetItemText throws on a null item: the list may not be filled yet.)
                        if (cb_AssCalList.SelectedItem != null && cb_AssCalList.GetItemText(cb_AssCalList.SelectedItem) == (j + 1).ToString())
                        {
                            lbl_ReportCalDate.Text = batch.assCalList[j].cDateTime;
                            lbl_ReportRBDate.Text = batch.assCalList[j].rbDateTime;
                            lbl_ReportC.Text = batch.assCalList[j].C;
                            lbl_ReportM.Text = batch.assCalList[j].M;
                            lbl_ReportI.Text = batch.assCalList[j].I;
                            lbl_ReportLED.Text = batch.assCalList[j].LED;
                            lbl_ReportQ.Text = batch.assCalList[j].Q;
                            lbl_ReportCOD.Text = batch.assCalList[j].COD;
                            lbl_ReportSN.Text = batch.assCalList[j].serialNumber;
                            lbl_sensorNum.Text = batch.assCalList[j].sensor;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Points availableCorrelations at the correlations of the batch chosen in cb_loadFromMem.
        /// If several batches match, the last one wins; with no match, the previous value stays.
        /// </summary>
        private void updateCurrentCorrelation()
        {
            foreach (Batch batch in batchStore)
            {
                if (cb_loadFromMem.GetItemText(cb_loadFromMem.SelectedItem) == batch.BatchID)
                {
                    availableCorrelations = batch.correlations;
                }
            }
        }

        /// <summary>
        /// Rebuilds dgv_samples for every batch whose BatchID matches cb_loadFromMem's selection. A
        /// first pass groups samples by REPgroup and computes group averages. The batch notes,
        /// operator and calibration list are then shown, and a second pass builds one row per
        /// sample. Each cell is chosen by its column's Tag.
        /// </summary>
        private void updateSampleTables()
        {
            if (InvokeRequired) { BeginInvoke(new del_updateLogTable(updateSampleTables)); return; }
            try
            {
                waitCursor(true);
                updateCurrentCorrelation();

                dgv_samples.Rows.Clear();

                if (DT_SampleReport.Columns.Count >= 1) { }

                // Maps a replicate group number to the mean of its valid COD*DF values. A group
                // with no valid value gets no key, which leaves its Rep.Ave and Rep.%Diff cells
                // blank.
                Dictionary<int, double> averageDict = new Dictionary<int, double>();

                if (cb_loadFromMem.Items.Count >= 1)
                {
                    foreach (Batch batch in batchStore)
                    {
                        if (cb_loadFromMem.GetItemText(cb_loadFromMem.SelectedItem) == batch.BatchID)
                        {
                            List<replicateData> replicateGroups = new List<replicateData>();

                            foreach (Sample sample in batch.sampleList)
                            {
                                // A dilution factor of 0 is rewritten to 1 on the stored sample
                                // itself, so it counts as undiluted here and the change remains in
                                // batchStore.
                                if (sample.DF == 0) { sample.DF = 1; }

                                // Each sample joins the first group with the same num, or starts a
                                // new one. It contributes an [ID, value] pair, where value is
                                // COD*DF in invariant form, or the raw COD when that is empty or
                                // contains '-'.
                                bool groupFound = false;
                                                                
                                if (replicateGroups.Count > 0)
                                {
                                    foreach (replicateData repGroup in replicateGroups)
                                    {
                                        if (sample.REPgroup == repGroup.num)
                                        {
                                            if ((sample.COD.Contains("-")) || (sample.COD == ""))
                                            {
                                                repGroup.data.Add(new string[] { sample.ID, sample.COD });
                                            }
                                            else { repGroup.data.Add(new string[] { sample.ID, Convert.ToString(Convert.ToDouble(sample.COD, CultureInfo.InvariantCulture) * sample.DF, CultureInfo.InvariantCulture) }); }
                                            groupFound = true;
                                            break;
                                        }
                                    }
                                }

                                if (!groupFound)
                                {
                                    string[] tempData = new string[2] { "", "" };

                                    if ((sample.COD.Contains("-")) || (sample.COD == ""))
                                    {
                                        tempData = new string[2] { sample.ID, sample.COD };
                                    }
                                    else { tempData = new string[2] { sample.ID, Convert.ToString(Convert.ToDouble(sample.COD, CultureInfo.InvariantCulture) * sample.DF, CultureInfo.InvariantCulture) }; }

                                    replicateGroups.Add(new replicateData { num = sample.REPgroup, data = new List<string[]> { tempData } });
                                }
                            }

                            // Example: a group holding "10", "12" and an error "-X" gives
                            // validCount 2, sum 22 and average 11; the error entry is skipped.
                            if (replicateGroups.Count > 0)
                            {
                                foreach (replicateData repGroup in replicateGroups)
                                {
                                    double sum = 0.0;
                                    int validCount = 0;

                                    if (repGroup.data.Count > 0)
                                    {
                                        foreach (string[] dataPoint in repGroup.data)
                                        {
                                            if (!(dataPoint[1].Contains("-")) && (dataPoint[1] != ""))
                                            {
                                                validCount += 1;
                                                sum += Convert.ToDouble(dataPoint[1], CultureInfo.InvariantCulture);
                                            }
                                        }
                                    }

                                    if (validCount > 0)
                                    {
                                        repGroup.average = Convert.ToString(sum / Convert.ToDouble(validCount), CultureInfo.InvariantCulture);
                                        // Each num appears in only one group because groups are
                                        // found or created by num, so Add never meets a duplicate
                                        // key.
                                        averageDict.Add(repGroup.num, sum / Convert.ToDouble(validCount));
                                    }
                                }
                            }

                            lbl_ReportNotes.Text = batch.Notes;
                            lbl_ReportOperator.Text = batch.Operator;

                            // The list is refilled with 1..Count and the first entry is selected,
                            // then the labels are refreshed explicitly for the new batch.
                            cb_AssCalList.Items.Clear();
                            for (int x = 0; x < batch.assCalList.Count(); x++)
                            {
                                cb_AssCalList.Items.Add(x + 1);
                            }
                            if (cb_AssCalList.Items.Count >= 1) { cb_AssCalList.SelectedIndex = 0; }

                            updateReportCalInfo();

                            // A batch saved without a table format takes the current sample
                            // layout, and the assignment stays on the stored batch.
                            if (batch.TableFormat == null || batch.TableFormat == "") { batch.TableFormat = mainWindow.currentSampletable; }

                            updateSampleTableColumns(batch.TableFormat);

                            // One cell per column in display order. A Tag not handled in the
                            // switch and not a correlation column leaves its cell null.
                            foreach (Sample sample in batch.sampleList)
                            {

                                if (dgv_samples.Columns.Count > 0)
                                {
                                    string[] addRow = new string[dgv_samples.Columns.Count];

                                    int colNum = 0;

                                    foreach (DataGridViewColumn col in dgv_samples.Columns)
                                    {
                                        switch (col.Tag.ToString())
                                        {
                                            case "Date/Time":
                                                addRow[colNum] = sample.DateTime;
                                                break;
                                            case "Sample ID":
                                                addRow[colNum] = sample.ID;
                                                break;
                                            case "Rep.Group":
                                                addRow[colNum] = Convert.ToString(sample.REPgroup, CultureInfo.InvariantCulture);
                                                break;
                                            case "Qnet":
                                                addRow[colNum] = sample.Qnet;
                                                break;
                                            case "COD":
                                                addRow[colNum] = sample.COD;
                                                break;
                                            case "D.F.":
                                                addRow[colNum] = Convert.ToString(sample.DF, CultureInfo.InvariantCulture);

                                                break;
                                            case "COD*(D.F.)":
                                                // COD*DF is formatted "N3" with the invariant
                                                // culture, so COD "12.5" with DF 2 gives "25.000",
                                                // and 1234.5 gives "1,234.500" with a group
                                                // separator. An error or empty COD is shown
                                                // unchanged.
                                                if ((sample.COD.Contains("-")) || (sample.COD == "")) { addRow[colNum] = sample.COD; }
                                                else { addRow[colNum] = (Convert.ToDouble(sample.COD, CultureInfo.InvariantCulture) * sample.DF).ToString("N3", CultureInfo.InvariantCulture); }
                                                break;
                                            case "Rep.Ave":
                                                if (averageDict.ContainsKey(sample.REPgroup)) { addRow[colNum] = averageDict[sample.REPgroup].ToString("N3", CultureInfo.InvariantCulture); }
                                                else { addRow[colNum] = ""; }
                                                break;
                                            // Shows |COD*DF − average| / average × 100 to two
                                            // decimals. Example: average 11 and a sample of 12
                                            // give "9.09". The cell is blank for an error or empty
                                            // COD, or when the group has no average.
                                            case "Rep.%Diff":
                                                if (averageDict.ContainsKey(sample.REPgroup))
                                                {
                                                    if ((sample.COD.Contains("-")) || (sample.COD == "")) { addRow[colNum] = ""; }
                                                    else
                                                    {
                                                        double codDF = Convert.ToDouble(sample.COD, CultureInfo.InvariantCulture) * sample.DF;
                                                        addRow[colNum] = (Math.Abs(codDF - averageDict[sample.REPgroup]) / averageDict[sample.REPgroup] * 100).ToString("N2", CultureInfo.InvariantCulture);
                                                    }
                                                }
                                                else { addRow[colNum] = ""; }
                                                break;
                                            case "Iterm":
                                                addRow[colNum] = sample.Iterm;
                                                break;
                                            case "Cal.":
                                                addRow[colNum] = Convert.ToString(sample.assCal, CultureInfo.InvariantCulture);
                                                break;
                                            case "Error Description":
                                                // Blank unless COD contains '-' and is non-empty;
                                                // otherwise the value minus its first character is
                                                // looked up in the error-code table.
                                                if (!(sample.COD.Contains("-")) || (sample.COD == "")) { addRow[colNum] = ""; }
                                                else
                                                {
                                                    if (dict_pecod_ErrorCodes.Keys.Contains(sample.COD.Substring(1, sample.COD.Length - 1))) { addRow[colNum] = dict_pecod_ErrorCodes[sample.COD.Substring(1, sample.COD.Length - 1)]; }
                                                    else { addRow[colNum] = "No description available."; }
                                                }
                                                break;
                                            case "UserDef":
                                                // customData entries are [header, value] pairs. The
                                                // last pair whose header equals the column header
                                                // wins; if a sample has pairs but none match, the
                                                // cell stays null.
                                                if (sample.customData != null && sample.customData.Count > 0)
                                                {
                                                    foreach (string[] s in sample.customData) { if (s[0] == col.HeaderText) { addRow[colNum] = s[1]; } }
                                                }
                                                else { addRow[colNum] = ""; }
                                                break;
                                        }


                                        // Correlation columns are tagged "Correlation:" plus a
                                        // multiPoint columnName and are checked after the switch.
                                        // The cell gets GetCorrValue(COD*DF), converted with the
                                        // current culture by Convert.ToString. An error or empty
                                        // COD gives "", and a tag naming no correlation leaves the
                                        // cell null.
                                        if (col.Tag.ToString().Contains("Correlation:"))
                                        {
                                            if (!(sample.COD.Contains("-")) && (sample.COD != ""))
                                            {
                                                if (batch.correlations != null && batch.correlations.Count > 0)
                                                {
                                                    foreach (multiPoint c in batch.correlations)
                                                    {
                                                        if (col.Tag.ToString() == ("Correlation:" + c.columnName))
                                                        {
                                                            double cod = Convert.ToDouble(sample.COD, CultureInfo.InvariantCulture);
                                                            cod = cod * sample.DF;

                                                            addRow[colNum] = Convert.ToString(c.GetCorrValue(cod));
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                addRow[colNum] = "";
                                            }
                                        }

                                        colNum += 1;
                                    }

                                    // The string array is passed as the params object[] of
                                    // Rows.Add, filling the new row's cells in column order.
                                    dgv_samples.Rows.Add(addRow);
                                }
                            }
                        }
                    }
                }
                // Scroll bars and auto-sizing are applied after each rebuild, including one where
                // no batch matched.
                dgv_samples.ScrollBars = ScrollBars.Both;
                dgv_samples.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                dgv_samples.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                dgv_samples.RefreshEdit();

                waitCursor(false);

            }
            catch (Exception ex)
            {
                waitCursor(false);
                UpdateText("Error updating the sample table: " + ex.Message);
            }
        }


        /// <summary>
        /// Computes a*COD + b from multi.equationList, where fields 0 and 1 are slope and intercept
        /// and fields 3 and 4 are the range bounds. A single equation is used whatever its range.
        /// With several, the last equation whose inclusive range holds COD wins; "-inf" is read as
        /// -1 and "+inf" as 1000000. Example: [2,1,…,"-inf","10"] and [3,0,…,"10","+inf"] both
        /// contain COD 10, so the second wins and the result is "30.00".
        /// </summary>
        private string calcualteCorr(string COD, multiPoint multi)
        {
            double a = 0.0;
            double b = 0.0;
            double colMin = 0.0;
            double colMax = 0.0;
            // Only the exact string "-" returns early. Any other COD that fails to parse becomes
            // 0, so the result is the intercept b, or "0.00" if no equation applied.
            if (COD == "-") { return "-"; }
            double codNum = 0;
            try
            {
                codNum = Convert.ToDouble(COD, CultureInfo.InvariantCulture);
            } catch
            {
                codNum = 0.0;
            }
            if (multi.equationList != null)
            {
                if (multi.equationList.Count == 1)
                {
                    a = Convert.ToDouble(multi.equationList[0][0], CultureInfo.InvariantCulture);
                    b = Convert.ToDouble(multi.equationList[0][1], CultureInfo.InvariantCulture);
                }
                else
                {

                    for (int i = 0; i < multi.equationList.Count; i++)
                    {
                        if (multi.equationList[i][3] == "-inf") { colMin = -1; }
                        else {
                            colMin = Convert.ToDouble(multi.equationList[i][3], CultureInfo.InvariantCulture);
                        }

                        if (multi.equationList[i][4] == "+inf") { colMax = 1000000.0; }
                        else {
                            colMax = Convert.ToDouble(multi.equationList[i][4], CultureInfo.InvariantCulture);
                        }

                        if (codNum >= colMin && codNum <= colMax)
                        {
                            a = Convert.ToDouble(multi.equationList[i][0], CultureInfo.InvariantCulture);
                            b = Convert.ToDouble(multi.equationList[i][1], CultureInfo.InvariantCulture);
                        }
                    }
                }
            }
            double corr = (a * codNum) + b;
            return corr.ToString("N2", CultureInfo.InvariantCulture);
        }

        private void cb_loadFromMem_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Runs on the UI thread, so updateSampleTables executes synchronously and the flag is
            // set for the whole rebuild.
            refereshingTable = true;
            updateSampleTables();
            refereshingTable = false;
        }

        private void cb_loadFromMem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A change of index only refreshes the calibration labels; the full table rebuild
            // happens on the committed-selection handler.
            updateReportCalInfo();
        }

        /// <summary>
        /// Copies the chosen batch's notes, operator and ID into the edit fields and exposes its
        /// correlations. If several batches match, the last one wins.
        /// </summary>
        private void cb_currentBatch_SelectionChangeCommitted(object sender, EventArgs e)
        {
            waitCursor(true);
            if (cb_currentBatch.Items.Count >= 1)
            {
                foreach (Batch batch in batchStore)
                {
                    if (cb_currentBatch.GetItemText(cb_currentBatch.SelectedItem) == batch.BatchID)
                    {
                        rtb_Notes.Text = batch.Notes;
                        tb_operator.Text = batch.Operator;
                        tb_batchID.Text = batch.BatchID;
                        availableCorrelations = batch.correlations;
                    }
                }
            }

            waitCursor(false);
        }

        private void cb_calMem_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The flag is set for the whole rebuild because updateCalTable runs synchronously on
            // the UI thread here.
            refereshingTable = true;
            updateCalTable();
            refereshingTable = false;
        }

        /// <summary>
        /// Reads the device's "calibrate" log, drops placeholder rows, shows the old and new
        /// values, and applies them to current if the user answers Yes. With at least two rows,
        /// answering No returns current unchanged. With fewer rows, Yes sets every field to "-"
        /// except LED, and No returns null.
        /// </summary>
        private calStorage evaluateNewCalibrationLog(calStorage current)
        {
            string logStatus = "";

            UpdateText("Cal Log Starting:");

            // Rows are "time|M or C|Qnet|Iterm"; getLog stands a "noLog" row in for an empty log.
            List<string> calLog = PECOD.getLog("calibrate");
            calLog.RemoveAll(row => row.Contains("noLog"));
            // logStatus is set to "success" right after the read, so the success branch below is
            // the one taken.
            logStatus = "success";

            if (logStatus == "success")
            {
                // Blocks the calling thread for two seconds before completion is reported.
                Thread.Sleep(2000);
                UpdateText("Cal Log Complete: Success");

                if (calLog.Count >= 2)
                {
                    // The last two log rows are the blank (C) and then the reference (M), as
                    // PeCOD.runActionGetResponse reads them.
                    string[] cMess = calLog[calLog.Count - 2].Split('|');
                    string[] mMess = calLog[calLog.Count - 1].Split('|');

                    string messageBoxText = "Calibration Information to Be Updated from Calibration Logs:";
                    messageBoxText += "\n Date/Time: " + current.cDateTime + "➔ " + mMess[0];
                    messageBoxText += "\n C: " + current.C + "➔ " + cMess[1];
                    messageBoxText += "\n M: " + current.M + "➔ " + mMess[1];
                    messageBoxText += "\n I: " + current.I + "➔ " + mMess[3];
                    messageBoxText += "\n Q: " + current.Q + "➔ " + mMess[2];
                    messageBoxText += "\n LED: " + current.LED + "➔ " + PECOD.LED;
                    messageBoxText += "\n\nWould you like to overwrite with the new calibration information?";

                    // The wait cursor is dropped while the modal question is shown and restored
                    // afterwards, so the caller's busy state continues.
                    waitCursor(false);
                    DialogResult confirm = MessageBox.Show(messageBoxText, "Overwrite Calibration Information", MessageBoxButtons.YesNo);
                    waitCursor(true);

                    if (confirm == DialogResult.Yes)
                    {
                        current.cDateTime = mMess[0];
                        current.C = cMess[1];
                        current.M = mMess[1];
                        current.I = mMess[3];
                        current.Q = mMess[2];
                        current.LED = PECOD.LED;
                    }
                }
                else
                {
                    string messageBoxText = "No calibration Logs are stored in the PeCOD®!\n";

                    messageBoxText += "\nDate/Time: " + current.cDateTime + "➔  -";
                    messageBoxText += "\nC: " + current.C + "➔  -";
                    messageBoxText += "\nM: " + current.M + "➔  -";
                    messageBoxText += "\nI: " + current.I + "➔  -";
                    messageBoxText += "\nQ: " + current.Q + "➔  -";
                    messageBoxText += "\nLED: " + current.LED + "➔ " + PECOD.LED;
                    messageBoxText += "\n\nWould you like to overwrite with the new calibration information?";

                    waitCursor(false);
                    DialogResult confirm = MessageBox.Show(messageBoxText, "Overwrite Calibration Information", MessageBoxButtons.YesNo);
                    waitCursor(true);

                    if (confirm == DialogResult.Yes)
                    {
                        // With no log rows, Yes replaces every logged field with "-" while LED
                        // still takes the device's current value.
                        current.cDateTime = "-";
                        current.C = "-";
                        current.M = "-";
                        current.I = "-";
                        current.Q = "-";
                        current.LED = PECOD.LED;
                    }
                    else { return null; }
                }

                return current;
            }
            else
            {
                if (logStatus == "userTerminated") { UpdateText("User Terminated Operation"); }
                MessageBox.Show("Error Getting Calibration Logs!", "Error Getting Calibration Logs!");
                return null;
            }


        }

        /// <summary>
        /// Takes the last row of the device's "sample" log. If its second field is "noLog", it
        /// shows an error and returns null. Otherwise it asks before copying the row's time and COD
        /// into rbDateTime and COD; a No returns null and leaves current unchanged.
        /// </summary>
        private calStorage evaluateNewRBLog(calStorage current)
        {
            UpdateText("Primary Log Starting:");

            // The last primary log row is the latest analysis: "time|COD|Qnet|Iterm".
            List<string> sampleLog = PECOD.getLog("sample");
            string[] rMess = sampleLog[sampleLog.Count - 1].Split('|');
            if (rMess[1] == "noLog")
            {
                MessageBox.Show("No analysis Logs are stored in the PeCOD®!", "Error Getting Analysis Logs!");
                return null;
            }
            UpdateText("Primary Log Complete: Success");

            string messageBoxText = "QC Check Information to Be Updated from Analysis Logs:";
            messageBoxText += "\n Date/Time: " + current.rbDateTime + "➔ " + rMess[0];
            messageBoxText += "\n COD: " + current.COD + "➔ " + rMess[1];
            messageBoxText += "\n\nWould you like to overwrite with the new QC check information?";

            waitCursor(false);
            DialogResult confirm = MessageBox.Show(messageBoxText, "Overwrite QC Check Information", MessageBoxButtons.YesNo);
            waitCursor(true);

            if (confirm != DialogResult.Yes) { return null; }
            current.rbDateTime = rMess[0];
            current.COD = rMess[1];
            return current;
        }

        private void button10_Click_2(object sender, EventArgs e)
        {
            waitCursor(true);
            // Sends "-" as the sixth and seventh arguments of updateCalStored and null for the
            // first five.
            updateCalStored(null, null, null, null, null, "-", "-");
            waitCursor(false);
        }

        private void cb_AssCalList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refreshes the report labels whenever a different associated calibration is chosen.
            updateReportCalInfo();
        }

        private void button15_Click_1(object sender, EventArgs e)
        {
            // The menu text is read through cb_currentBatch.GetItemText, but the item comes from
            // cb_whatToUpdate, so these strings must match that combo box's entries exactly.
            // (Mono's GetItemText throws on a null item; with nothing chosen nothing happens.)
            if (cb_whatToUpdate.SelectedItem == null) { return; }
            // Each exact menu text maps to one updateAssCal action code; any other text does
            // nothing.
            if (cb_currentBatch.GetItemText(cb_whatToUpdate.SelectedItem) == "Use Most Recent Cal. Logs") { updateAssCal("updateCAL"); }
            else if (cb_currentBatch.GetItemText(cb_whatToUpdate.SelectedItem) == "Use Most Recent Analysis Log as QC Check") { updateAssCal("updateQC"); }
            else if (cb_currentBatch.GetItemText(cb_whatToUpdate.SelectedItem) == "Clear Current Cal. and QC Check") { updateAssCal("clearCAL"); }
            else if (cb_currentBatch.GetItemText(cb_whatToUpdate.SelectedItem) == "Clear Current QC Check") { updateAssCal("clearQC"); }
        }
    }
}
