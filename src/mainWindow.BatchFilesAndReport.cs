/*
 * Moves batch and calibration records between memory and disk, fills in a device's stored
 * calibration fields, runs a priming command off the UI thread, and builds an HTML batch report.
 * Load handlers show an open dialog and deserialize the file into batchStore or calStore. When an
 * ID already exists, the user chooses to overwrite it, keep both under a numbered suffix, or
 * cancel. Save handlers find the record whose ID matches a combo box selection and serialize it
 * through a save dialog. createHTMLreport reads a Batch's associated calibrations, the dgv_samples
 * grid and availableCorrelations, and writes one self-contained page that it can open in the
 * default browser.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Reflection;

namespace PeCODPro
{
    public partial class mainWindow : Form
    {
        #region Threading
        /// <summary>
        /// Dispatches on a fixed command string: "clearQC", "clearCAL", "updateCAL" or "updateQC".
        /// Any other value, including null, falls to the default case and does nothing.
        /// </summary>
        private void updateAssCal(string types)
        {
            switch (types)
            {
                // Clearing QC passes null for the five calibration fields and "-" only for the QC
                // date and COD.
                case "clearQC":
                    updateCalStored(null, null, null, null, null, "-", "-");
                    break;
                case "clearCAL":
                    // Clearing the calibration blanks the five calibration fields and the QC
                    // date and COD with "-", and leaves all pass criteria as null.
                    updateCalStored("-", "-", "-", "-", "-", "-", "-");
                    break;
                // Takes the calibration for the serial number shown in the status bar, evaluates
                // the newest calibration log, and stores it with the pass criteria for the active
                // range.
                case "updateCAL":
                    // The sample GUI is locked and the wait cursor shown here; both exits below
                    // undo them, whether or not a matching serial is found.
                    sampleGUI("lock");
                    waitCursor(true);
                    string tempSerialNumber = lbl_statusSerial.Text;
                    for (int i = 0; i < serialNumberCalData.masterList.Count(); i++)
                    {
                        // The loop works on the calStorageCopy result rather than on the list
                        // entry itself, and it compares serial numbers as text.
                        calStorage tempCal = calStorageCopy(serialNumberCalData.masterList[i]);
                        if (tempCal.serialNumber.ToString() == tempSerialNumber)
                        {
                            // A null result means there is nothing new to store, so only the GUI
                            // is unlocked.
                            tempCal = evaluateNewCalibrationLog(tempCal);
                            if (tempCal != null)
                            {
                                // Maps the localized colour name of the active range to a row of
                                // dblArray_passingCrit: AB=0, B=1, G=2, Y=3, R=4. A name matching
                                // none of these keeps row 0.
                                string range = PECOD.L100Range;
                                int rangeIndex = 0;
                                if (PECOD.L100Range == PeCODPro.Resources.language.colour_AB)
                                {
                                    rangeIndex = 0;
                                }
                                else if (PECOD.L100Range == PeCODPro.Resources.language.colour_B)
                                {
                                    rangeIndex = 1;
                                }
                                else if (PECOD.L100Range == PeCODPro.Resources.language.colour_G)
                                {
                                    rangeIndex = 2;
                                }
                                else if (PECOD.L100Range == PeCODPro.Resources.language.colour_Y)
                                {
                                    rangeIndex = 3;
                                }
                                else if (PECOD.L100Range == PeCODPro.Resources.language.colour_R)
                                {
                                    rangeIndex = 4;
                                }
                                // Columns 0 to 6 of that row hold, in order, the C lower and upper
                                // bounds, the M lower and upper bounds, the Iterm minimum, and the
                                // COD lower and upper bounds. The invariant culture gives a '.'
                                // decimal separator, so createHTMLreport can parse the values back
                                // with the same culture.
                                string passC = dblArray_passingCrit[rangeIndex, 0].ToString(CultureInfo.InvariantCulture);
                                string passCpm = dblArray_passingCrit[rangeIndex, 1].ToString(CultureInfo.InvariantCulture);
                                string passM = dblArray_passingCrit[rangeIndex, 2].ToString(CultureInfo.InvariantCulture);
                                string passMpm = dblArray_passingCrit[rangeIndex, 3].ToString(CultureInfo.InvariantCulture);
                                string passIterm = dblArray_passingCrit[rangeIndex, 4].ToString(CultureInfo.InvariantCulture);
                                string passCOD = dblArray_passingCrit[rangeIndex, 5].ToString(CultureInfo.InvariantCulture);
                                string passCODpm = dblArray_passingCrit[rangeIndex, 6].ToString(CultureInfo.InvariantCulture);
                                string sensorSerial = loadedSensorData.currentSensor.serialNum.ToString(CultureInfo.InvariantCulture);
                                // The argument order puts passCOD and passCODpm ahead of
                                // passIterm, which is not the column order used above.
                                updateCalStored(tempCal.cDateTime, tempCal.C, tempCal.M, tempCal.I, tempCal.Q, tempCal.rbDateTime, tempCal.COD,
                                        range, passC, passCpm, passM, passMpm, passCOD, passCODpm, passIterm, sensorSerial);
                            }
                            waitCursor(false);
                            sampleGUI("unlock");
                            // Only the first masterList entry with a matching serial is used. The
                            // method returns at once, so the unlock after the loop runs only when
                            // no entry matches.
                            return;
                        }
                    }
                    waitCursor(false);
                    sampleGUI("unlock");
                    break;
                // Same steps as "updateCAL", except that the newest QC (rbDateTime/COD) log is
                // evaluated instead of the calibration log.
                case "updateQC":
                    sampleGUI("lock");
                    waitCursor(true);
                    string tempSerialNumber1 = lbl_statusSerial.Text;
                    for (int i = 0; i < serialNumberCalData.masterList.Count(); i++)
                    {
                        calStorage tempCal = calStorageCopy(serialNumberCalData.masterList[i]);
                        if (tempCal.serialNumber.ToString() == tempSerialNumber1)
                        {
                            // A null result skips the update, just as it does in the calibration
                            // branch.
                            tempCal = evaluateNewRBLog(tempCal);
                            if (tempCal != null)
                            {
                                string range = PECOD.L100Range;
                                int rangeIndex = 0;
                                if (PECOD.L100Range == PeCODPro.Resources.language.colour_AB)
                                {
                                    rangeIndex = 0;
                                }
                                else if (PECOD.L100Range == PeCODPro.Resources.language.colour_B)
                                {
                                    rangeIndex = 1;
                                }
                                else if (PECOD.L100Range == PeCODPro.Resources.language.colour_G)
                                {
                                    rangeIndex = 2;
                                }
                                else if (PECOD.L100Range == PeCODPro.Resources.language.colour_Y)
                                {
                                    rangeIndex = 3;
                                }
                                else if (PECOD.L100Range == PeCODPro.Resources.language.colour_R)
                                {
                                    rangeIndex = 4;
                                }
                                string passC = dblArray_passingCrit[rangeIndex, 0].ToString(CultureInfo.InvariantCulture);
                                string passCpm = dblArray_passingCrit[rangeIndex, 1].ToString(CultureInfo.InvariantCulture);
                                string passM = dblArray_passingCrit[rangeIndex, 2].ToString(CultureInfo.InvariantCulture);
                                string passMpm = dblArray_passingCrit[rangeIndex, 3].ToString(CultureInfo.InvariantCulture);
                                string passIterm = dblArray_passingCrit[rangeIndex, 4].ToString(CultureInfo.InvariantCulture);
                                string passCOD = dblArray_passingCrit[rangeIndex, 5].ToString(CultureInfo.InvariantCulture);
                                string passCODpm = dblArray_passingCrit[rangeIndex, 6].ToString(CultureInfo.InvariantCulture);
                                string sensorSerial = loadedSensorData.currentSensor.serialNum.ToString(CultureInfo.InvariantCulture);
                                updateCalStored(tempCal.cDateTime, tempCal.C, tempCal.M, tempCal.I, tempCal.Q, tempCal.rbDateTime, tempCal.COD,
                                        range, passC, passCpm, passM, passMpm, passCOD, passCODpm, passIterm, sensorSerial);
                            }
                            waitCursor(false);
                            sampleGUI("unlock");
                            return;
                        }
                    }
                    waitCursor(false);
                    sampleGUI("unlock");
                    break;
                default: break;
            }
        }
        private void b_mainPrimeA3B3_Click(object sender, EventArgs e)
        {
            // endOp is reset before the background task starts.
            endOp = false;
            // Priming runs on a thread-pool task so the window stays responsive. Each UI change is
            // marshalled back with Invoke, because controls may only be touched from the UI
            // thread.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                this.Invoke(new Action(() =>
                {
                    // The "doing_noblock" state is set before the device call, and "done" is set
                    // after it.
                    pecodUIlock("doing_noblock", "", "");
                }));
                // Errors from prime(3, 3) are caught and sent to UpdateText, so the "done" unlock
                // below still runs when priming fails.
                try { PECOD.prime(3, 3); } catch (Exception ex) { UpdateText("Error priming: " + ex.Message); }
                this.Invoke(new Action(() =>
                {
                    pecodUIlock("done", "", "");
                }));
            });
        }
        #endregion
        #region Functions
        /// <summary>
        /// Loads a batch file and then makes it the visible batch. updateAssociatedCal runs first,
        /// before the open dialog appears.
        /// </summary>
        private void btn_sampLoadBatch_Click(object sender, EventArgs e)
        {
            waitCursor(true);
            sampleGUI("createBatchStart");
            updateAssociatedCal();
            loadBatchFromFile();
            // Copies notes, operator and ID from whichever stored batch matches the text selected
            // in cb_currentBatch. When the combo box is empty this is skipped and the text boxes
            // keep their old contents.
            if (cb_currentBatch.Items.Count >= 1)
            {
                foreach (Batch tempBatch in batchStore)
                {
                    if (cb_currentBatch.GetItemText(cb_currentBatch.SelectedItem) == tempBatch.BatchID)
                    {
                        rtb_Notes.Text = tempBatch.Notes;
                        tb_operator.Text = tempBatch.Operator;
                        tb_batchID.Text = tempBatch.BatchID;
                    }
                }
            }
            updateSampleTables();
            // The GUI goes to "createBatchDone" when any batch is in memory. If the store is
            // empty, for example because the dialog was cancelled, it goes to "finishBatch".
            sampleGUI(batchStore.Count > 0 ? "createBatchDone" : "finishBatch");
            waitCursor(false);
        }

        /// <summary>
        /// Saves the in-memory batch whose ID matches the cb_currentBatch selection. Each matching
        /// batch opens its own save dialog.
        /// </summary>
        private void btn_sampSaveBatch_Click(object sender, EventArgs e)
        {
            foreach (Batch tempBatch in batchStore)
            {
                if (cb_currentBatch.GetItemText(cb_currentBatch.SelectedItem) == tempBatch.BatchID)
                {
                    waitCursor(true);
                    saveBatchToFile(tempBatch);
                    waitCursor(false);
                }
            }
        }

        /// <summary>
        /// Same as the sample-tab save, except the batch is chosen by the cb_loadFromMem selection.
        /// </summary>
        private void btn_sampRepSaveBatch_Click(object sender, EventArgs e)
        {
            foreach (Batch tempBatch in batchStore)
            {
                if (cb_loadFromMem.GetItemText(cb_loadFromMem.SelectedItem) == tempBatch.BatchID)
                {
                    waitCursor(true);
                    saveBatchToFile(tempBatch);
                    waitCursor(false);
                }
            }
        }

        /// <summary>
        /// Loads in the same way as btn_sampLoadBatch_Click and still reads cb_currentBatch. The
        /// one difference is that the GUI state is set before the sample tables are refreshed.
        /// </summary>
        private void btn_sampRepLoadBatch_Click(object sender, EventArgs e)
        {
            waitCursor(true);
            sampleGUI("createBatchStart");
            updateAssociatedCal();
            loadBatchFromFile();
            if (cb_currentBatch.Items.Count >= 1)
            {
                foreach (Batch tempBatch in batchStore)
                {
                    if (cb_currentBatch.GetItemText(cb_currentBatch.SelectedItem) == tempBatch.BatchID)
                    {
                        rtb_Notes.Text = tempBatch.Notes;
                        tb_operator.Text = tempBatch.Operator;
                        tb_batchID.Text = tempBatch.BatchID;
                    }
                }
            }
            sampleGUI(batchStore.Count > 0 ? "createBatchDone" : "finishBatch");
            updateSampleTables();
            waitCursor(false);
        }

        /// <summary>
        /// Serializes the given batch to a file the user picks. Errors from the dialog or the
        /// serializer appear in a message box and are not rethrown.
        /// </summary>
        private void saveBatchToFile(Batch batchToSave)
        {
            try
            {
                // The suggested file name comes from the tb_batchID text box, not from
                // batchToSave.BatchID.
                sfd_batch.FileName = tb_batchID.Text;
                if (sfd_batch.ShowDialog() == DialogResult.OK)
                {
                    if (sfd_batch.FileName.Length > 0)
                    {
                        SerializeObject(batchToSave, sfd_batch.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows an open dialog, deserializes one Batch, and adds it to batchStore, settling any
        /// clash of BatchID with an existing batch. If the user cancels or the file fails to load,
        /// tempBatch stays null and nothing changes.
        /// </summary>
        private void loadBatchFromFile()
        {
            Batch tempBatch = null;
            string tempID = "";
            int index = 1;
            // The existing IDs are captured before anything is added. The suffix search below
            // checks candidate names against this list.
            List<string> checkBatchNameList = new List<string>();
            bool isMatched = false;
            bool isDuplicated = false;
            try
            {
                if (ofd_batch.ShowDialog() == DialogResult.OK)
                {
                    if (ofd_batch.FileName.Length > 0)
                    {
                        tempBatch = DeSerializeObject<Batch>(ofd_batch.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            if (tempBatch != null)
            {
                foreach (Batch existingBatch in batchStore)
                {
                    checkBatchNameList.Add(existingBatch.BatchID);
                }
                foreach (Batch eachBatch in batchStore)
                {
                    if (tempBatch.BatchID == eachBatch.BatchID)
                    {
                        isDuplicated = true;
                        // Yes replaces the existing batch, No keeps both under a new ID, and
                        // Cancel (the default case) leaves the store unchanged.
                        DialogResult msgresult = MessageBox.Show("Batch Name Already Exists!\n\nYes, to overwrite batch data.\nNo, to load both.\nCancel, to abort.", "Overwrite Existing Batch?", MessageBoxButtons.YesNoCancel);
                        switch (msgresult)
                        {
                            case DialogResult.Yes:
                                // Overwriting swaps the entries without incrementing currentBatch,
                                // because the number of batches stays the same.
                                batchStore.Remove(eachBatch);
                                batchStore.Add(tempBatch);
                                tb_batchID.Text = tempBatch.BatchID;
                                updateBatchList();
                                break;
                            case DialogResult.No:
                                // Tries "<ID>_1", "<ID>_2" and so on until a name is not in
                                // checkBatchNameList. isMatched is inverted at the end of each
                                // pass, so true means "free name found, stop". Example: with "A"
                                // and "A_1" stored, loading "A" tries "A_1" (taken, so the loop
                                // continues), then "A_2" (free), and the batch becomes "A_2".
                                while (!isMatched)
                                {
                                    tempID = eachBatch.BatchID + "_" + index.ToString();
                                    isMatched = false;
                                    foreach (var tempName in checkBatchNameList)
                                    {
                                        if (tempID == tempName)
                                        {
                                            isMatched = true;
                                        }
                                    }
                                    if (!isMatched)
                                    {
                                        isMatched = true;
                                    }
                                    else
                                    {
                                        isMatched = false;
                                    }
                                    index++;
                                }
                                tempBatch.BatchID = tempID;
                                batchStore.Add(tempBatch);
                                currentBatch++;
                                tb_batchID.Text = tempBatch.BatchID;
                                updateBatchList();
                                break;
                            default:
                                break;
                        }
                        // The loop is left as soon as the first duplicate is handled. batchStore
                        // has just been changed, so the enumeration must not continue over it, and
                        // only one dialog is shown.
                        break;
                    }
                }
                // A batch whose ID is not already stored is added under its own ID.
                if (!isDuplicated)
                {
                    batchStore.Add(tempBatch);
                    currentBatch++;
                    tb_batchID.Text = tempBatch.BatchID;
                    updateBatchList();
                }
            }
        }

        /// <summary>
        /// Serializes the given calibration to a user-chosen file, suggesting the tb_CalID text as
        /// the name. Any exception is shown in a message box.
        /// </summary>
        private void saveCalToFile(Calibration calToSave)
        {
            try
            {
                sfd_cal.FileName = tb_CalID.Text;
                if (sfd_cal.ShowDialog() == DialogResult.OK)
                {
                    if (sfd_cal.FileName.Length > 0)
                    {
                        SerializeObject(calToSave, sfd_cal.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Does the same as loadBatchFromFile, but for Calibration objects in calStore keyed by
        /// calID, and it updates the cb_calMem list instead of the batch list.
        /// </summary>
        private void loadCalFromFile()
        {
            Calibration tempCal = null;
            string tempID = "";
            int index = 1;
            List<string> checkCalNameList = new List<string>();
            bool isMatched = false;
            bool isDuplicated = false;
            try
            {
                if (ofd_cal.ShowDialog() == DialogResult.OK)
                {
                    if (ofd_cal.FileName.Length > 0)
                    {
                        tempCal = DeSerializeObject<Calibration>(ofd_cal.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            if (tempCal != null)
            {
                foreach (Calibration existingCal in calStore)
                {
                    checkCalNameList.Add(existingCal.calID);
                }
                foreach (Calibration eachCal in calStore)
                {
                    if (tempCal.calID == eachCal.calID)
                    {
                        isDuplicated = true;
                        DialogResult msgresult = MessageBox.Show("Cal Name Already Exists!\n\nYes, to overwrite cal data.\nNo, to load both.\nCancel, to abort.",
                        "Overwrite Existing Cal?", MessageBoxButtons.YesNoCancel);
                        switch (msgresult)
                        {
                            case DialogResult.Yes:
                                // Overwriting replaces the entry in calStore and increments
                                // currentCal, but leaves cb_calMem as it is, since the ID is
                                // already listed.
                                calStore.Remove(eachCal);
                                calStore.Add(tempCal);
                                currentCal++;
                                break;
                            case DialogResult.No:
                                // Builds "<calID>_<n>" with the smallest n whose name is not in
                                // checkCalNameList, by the same inverted-flag loop as the batch
                                // loader.
                                while (!isMatched)
                                {
                                    tempID = eachCal.calID + "_" + index.ToString();
                                    isMatched = false;
                                    foreach (var tempName in checkCalNameList)
                                    {
                                        if (tempID == tempName)
                                        {
                                            isMatched = true;
                                        }
                                    }
                                    if (!isMatched)
                                    {
                                        isMatched = true;
                                    }
                                    else
                                    {
                                        isMatched = false;
                                    }
                                    index++;
                                }
                                tempCal.calID = tempID;
                                calStore.Add(tempCal);
                                currentCal++;
                                // The new ID is appended to cb_calMem and selected, first by its
                                // last index and then by value.
                                cb_calMem.Items.Add(tempCal.calID);
                                cb_calMem.SelectedIndex = cb_calMem.Items.Count - 1;
                                cb_calMem.SelectedItem = tempCal.calID;
                                break;
                            default:
                                break;
                        }
                        // The loop exits here because calStore has just been modified inside the
                        // foreach.
                        break;
                    }
                }
                if (!isDuplicated)
                {
                    calStore.Add(tempCal);
                    currentCal++;
                    cb_calMem.Items.Add(tempCal.calID);
                    cb_calMem.SelectedIndex = cb_calMem.Items.Count - 1;
                    cb_calMem.SelectedItem = tempCal.calID;
                }
            }
        }

        /// <summary>
        /// Saves the in-memory calibration whose calID matches the cb_calMem selection, opening one
        /// save dialog for each match.
        /// </summary>
        private void btn_saveCalToF_Click(object sender, EventArgs e)
        {
            foreach (Calibration tempCal in calStore)
            {
                if (cb_calMem.GetItemText(cb_calMem.SelectedItem) == tempCal.calID)
                {
                    waitCursor(true);
                    saveCalToFile(tempCal);
                    waitCursor(false);
                }
            }
        }

        #region Test area
        /// <summary>
        /// Prints one page showing the current Windows user name in 24-point Arial at (100, 100).
        /// The font is disposed after drawing.
        /// </summary>
        private void printDoc_Batch_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            string name = System.Environment.UserName;
            using (System.Drawing.Font legend = new System.Drawing.Font("Arial", 24, System.Drawing.GraphicsUnit.Point))
            {
                g.DrawString(name, legend, System.Drawing.Brushes.Black, 100, 100);
            }
        }

        /// <summary>
        /// Builds and opens the HTML report for the batch selected in cb_loadFromMem. Any exception
        /// from report generation, including a file-write failure, becomes a generic error message.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (Batch tempBatch in batchStore)
                {
                    if (cb_loadFromMem.GetItemText(cb_loadFromMem.SelectedItem) == tempBatch.BatchID)
                    {
                        createHTMLreport(tempBatch, true);
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error creating report!");
            }
        }
        /// <summary>
        /// Builds the report page in this order: one block per associated calibration, a table
        /// copied from dgv_samples, and then the correlations. It writes the page to
        /// Reports/tempReport.html next to the executing assembly, opens it if openOnGen is set,
        /// and returns the markup either way.
        /// </summary>
        private string createHTMLreport(Batch B, bool openOnGen)
        {
            string displayResult = "", passFailM = "", passFailCOD = "", passFailC = "", imgStr;
            double passIterm = 0, mVal = 0, passCOD = 0, passCODpm = 0, passMpm = 0, passM = 0, passC = 0, passCpm = 0, itermVal = 0, cVal = 0, codVal = 0;
            DateTime dt = DateTime.Now;
            // The generation time uses the invariant culture and a fixed pattern, so it reads the
            // same on every locale, e.g. "2024/03/05 14:07:09".
            string genDate = dt.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
            // Every free-text field goes through htmlText, so markup characters in IDs, names or
            // notes appear as text in the page.
            string batchId = htmlText(B.BatchID);
            string operatorS = htmlText(B.Operator);
            String notes = htmlText(B.Notes);
            string htmlString = "";
            string calTable = "";
            string samplesTable = "";
            string correlationTableString = "";
            // For each calibration, a value that fails to parse becomes -1. Example: M stored as
            // "-" gives mVal = -1, which lies below any non-negative lower bound, so it gets a
            // cross mark and fails.
            for (int j = 0; j < B.assCalList.Count; j++)
            {
                try
                {
                    mVal = Convert.ToDouble(B.assCalList[j].M, CultureInfo.InvariantCulture);
                }
                catch
                {
                    mVal = -1;
                }
                try
                {
                    cVal = Convert.ToDouble(B.assCalList[j].C, CultureInfo.InvariantCulture);
                }
                catch
                {
                    cVal = -1;
                }
                try
                {
                    codVal = Convert.ToDouble(B.assCalList[j].COD, CultureInfo.InvariantCulture);
                }
                catch
                {
                    codVal = -1;
                }
                try
                {
                    itermVal = Convert.ToDouble(B.assCalList[j].I, CultureInfo.InvariantCulture);
                }
                catch
                {
                    itermVal = -1;
                }
                // The pass criteria are parsed without a fallback. A non-numeric criterion throws
                // out of this method to its caller.
                passIterm = Convert.ToDouble(B.assCalList[j].passIterm, CultureInfo.InvariantCulture);
                passM = Convert.ToDouble(B.assCalList[j].passM, CultureInfo.InvariantCulture);
                passMpm = Convert.ToDouble(B.assCalList[j].passMpm, CultureInfo.InvariantCulture);
                passC = Convert.ToDouble(B.assCalList[j].passC, CultureInfo.InvariantCulture);
                passCpm = Convert.ToDouble(B.assCalList[j].passCpm, CultureInfo.InvariantCulture);
                passCOD = Convert.ToDouble(B.assCalList[j].passCOD, CultureInfo.InvariantCulture);
                passCODpm = Convert.ToDouble(B.assCalList[j].passCODpm, CultureInfo.InvariantCulture);
                // A red cross is added after a value that lies outside its inclusive range [lower,
                // upper]. Iterm gets no mark.
                if ((mVal < passM) || (mVal > passMpm))
                {
                    passFailM = "<font color='red'>&#x2716</font>";
                }
                else
                {
                    passFailM = "";
                }
                if ((cVal < passC) || (cVal > passCpm))
                {
                    passFailC = "<font color='red'>&#x2716</font>";
                }
                else
                {
                    passFailC = "";
                }
                if ((codVal < passCOD) || (codVal > passCODpm))
                {
                    passFailCOD = "<font color='red'>&#x2716</font>";
                }
                else
                {
                    passFailCOD = "";
                }
                // A sensor of "-1" is rewritten as "NONE" in the batch's own list, so the change
                // outlives this report.
                if (B.assCalList[j].sensor == "-1")
                {
                    B.assCalList[j].sensor = "NONE";
                }
                // The overall verdict requires C and M inside their inclusive bounds and Iterm at
                // or above its minimum. Given that, a COD strictly between its bounds gives a
                // pass. No QC run (rbDateTime "-") gives a partial pass. Anything else fails.
                // Example: bounds 90 to 110 and COD 100 give a pass.
                if ((cVal >= passC) && (cVal <= passCpm) && (mVal >= passM) && (mVal <= passMpm) && (itermVal >= passIterm))
                {
                    if ((codVal > passCOD) && (codVal < passCODpm))
                    {
                        displayResult = "<div class='pass'><h2>" + passBase64 + "</h2></div>";
                    }
                    else if (B.assCalList[j].rbDateTime == "-")
                    {
                        displayResult = "<div class='pass'><h2>" + partialpassBase64 + "</h2></div>";
                    }
                    else
                    {
                        displayResult = "<div class='fail'><h2>" + failBase64 + "</h2></div>";
                    }
                }
                else
                {
                    displayResult = "<div class='fail'><h2>" + failBase64 + "</h2></div>";
                }
                // Each calibration becomes a titled block: the verdict image, device, range and
                // sensor, the pass criteria text, a calibration table (M, C, Iterm, LED, Qnet) and
                // a QC table (date, COD), with the cross marks added to the cells.
                calTable = calTable + "<div class='calRep'><h3>" + "Cal #: " + (j + 1) + "</h3>" + displayResult + "<br><h4>PeCOD®: " + htmlText(B.assCalList[j].serialNumber) + " Range: " + htmlText(B.assCalList[j].range) + " Sensor: " + htmlText(B.assCalList[j].sensor) + "</h4>" + "<br><h4>PASS Criteria (M=" + htmlText(B.assCalList[j].passM) + " to " + htmlText(B.assCalList[j].passMpm) + ")(C=" + htmlText(B.assCalList[j].passC) + " to " + htmlText(B.assCalList[j].passCpm) + ")(Iterm>" + htmlText(B.assCalList[j].passIterm) + ")(COD= " + htmlText(B.assCalList[j].passCOD) + " to " + htmlText(B.assCalList[j].passCODpm) + ")</h4>" + "<div class='calInfo'>" + "<table class='cal' ><tr class='cal'><th class='cal'>Calibration</th><th class='cal'>M</th><th class='cal'>C</th><th class='cal'>Iterm</th><th class='cal'>LED</th><th class='cal'>Qnet</th></tr class='cal'>" + "<tr class='cal'><td class='cal'>" + htmlText(B.assCalList[j].cDateTime) + "</td><td class='cal'>" + htmlText(B.assCalList[j].M) + passFailM + "</td><td class='cal'>" + htmlText(B.assCalList[j].C) + passFailC + "</td><td class='cal'>" + htmlText(B.assCalList[j].I) + "</td><td class='cal'>" + htmlText(B.assCalList[j].LED) + "</td><td class='cal'>" + htmlText(B.assCalList[j].Q) + "</td></table>" + "<table class='cal' ><tr class='cal'><th class='cal'>QC Check</th><th class='cal'>COD</th></tr class='cal'>" + "<tr class='cal'><td class='cal'>" + htmlText(B.assCalList[j].rbDateTime) + "</td><td class='cal'>" + htmlText(B.assCalList[j].COD) + passFailCOD + "</td><tr class='cal'></table >" + "</div ></div >" + "<br>";
            }

            // The samples table mirrors the dgv_samples grid as it is now, header texts first,
            // rather than reading samples from B.
            samplesTable = samplesTable + "<table width ='100%'><tr>";
            foreach (DataGridViewColumn column in dgv_samples.Columns)
            {
                samplesTable = samplesTable + "<th>" + htmlText(column.HeaderText) + "</th>";
            }
            samplesTable = samplesTable + "</tr>";

            try
            {
                foreach (DataGridViewRow row in dgv_samples.Rows)
                {
                    if (row != null && row.Cells != null)
                    {
                        if (row.Cells.Count > 0)
                        {
                            samplesTable = samplesTable + "<tr>";

                            foreach (DataGridViewCell cell in row.Cells)
                            {
                                // Null cells become empty <td> elements so that each row keeps its
                                // column alignment.
                                if (cell.Value == null)
                                {
                                    samplesTable = samplesTable + "<td>" + "</td>";
                                }
                                else
                                {
                                    samplesTable = samplesTable + "<td>" + htmlText(cell.Value) + "</td>";
                                }
                            }
                            samplesTable = samplesTable + "</tr>";
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            // If reading the rows throws, the rows added so far are kept and the table is still
            // closed here.
            samplesTable = samplesTable + "</table>";
            bool displayCorrelations = false;
            String eachchart = "";
            // One block is written for each entry in availableCorrelations, and
            // displayCorrelations becomes true as soon as any block is written.
            foreach (multiPoint mp in availableCorrelations)
            {
                imgStr = "";
                if (mp.sampleList.Count >= 0)
                {
                    displayCorrelations = true;
                    // A non-empty plotImage is decoded and saved as Reports/<columnName>.png next
                    // to the assembly. imgStr records that the save happened.
                    if ((mp.plotImage != null) && (mp.plotImage != ""))
                    {
                        imgStr = "/Reports/" + mp.columnName + ".png";
                        using (Image plot = Base64ToImage(mp.plotImage))
                        {
                            plot.Save(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + imgStr);
                        }
                    }

                    eachchart = eachchart + "<div class='calRep'><h3>" + htmlText(mp.columnName) + "</h3>";
                    if (mp.dataList != null)
                    {
                        if (mp.dataList.Count > 0)
                        {
                            // dataList rows are (COD, measured value) pairs, written with the
                            // invariant culture so decimals use '.'.
                            eachchart = eachchart + "<table><tr><th>COD</th><th>" + htmlText(mp.columnName) + "</th></tr>";
                            for (int k = 0; k < mp.dataList.Count; k++)
                            {
                                eachchart = eachchart + "<tr><td>" + mp.dataList[k][0].ToString(CultureInfo.InvariantCulture) + "</td><td>" + mp.dataList[k][1].ToString(CultureInfo.InvariantCulture) + "</td></tr>";
                            }
                            eachchart = eachchart + "</table>";
                        }
                    }
                    if (mp.equationList != null)
                    {
                        // Each equationList row holds slope, intercept, r², lower range and upper
                        // range. For example, [2, 5, 0.98, 0, 100] is shown as "y=2×COD+5" with r²
                        // 0.98 over 0 to 100.
                        eachchart = eachchart + "<br><table><tr><th>Equation of Line</th><th>r²</th><th>Range(lower)</th><th>Range(upper)</th></tr>";
                        for (int k = 0; k < mp.equationList.Count; k++)
                        {
                            eachchart = eachchart + "<tr><td>" + "y=" + mp.equationList[k][0].ToString(CultureInfo.InvariantCulture) + "×COD+" + mp.equationList[k][1].ToString(CultureInfo.InvariantCulture) + "</td>" + "<td>" + mp.equationList[k][2].ToString(CultureInfo.InvariantCulture) + "</td>" + "<td>" + mp.equationList[k][3].ToString(CultureInfo.InvariantCulture) + "</td>" + "<td>" + mp.equationList[k][4].ToString(CultureInfo.InvariantCulture) + "</td></tr>";
                        }
                        eachchart = eachchart + "</table>";
                    }
                    // The chart is embedded only for non-manual correlations whose image was saved
                    // above. It is inlined as a base64 data URI, so the page does not depend on
                    // the saved PNG file.
                    if (mp.manual == false)
                    {
                        if (mp.plotImage != null)
                        {
                            if (imgStr != "")
                            {
                                eachchart = eachchart + "<br>" + "<img src='data:image/png;base64," + mp.plotImage + "'alt='Correlation Chart' width = '500px'>";
                            }
                        }
                    }
                    eachchart = eachchart + "</div><br>";
                }
            }
            if (displayCorrelations)
            {
                correlationTableString = "<div class='Correlation'><h2>Correlations</h2>" + eachchart + "</div>";
            }

            // The styles are inline and the images are data URIs, so the page can be opened or
            // printed without any companion files. The print rules keep table rows from splitting
            // across pages.
            htmlString = "" +
"<!doctype html>" +
"<html>" +
"<head>" +
"<meta charset='utf-8'>" +
"<title>Batch Report</title>" +
"<meta name='description' content=''>" +
"<style>" +
"h1{font-family: 'Arial', Helvetica, sans-serif;margin: 0;display: inline-block;padding: 0px;}" +
"h2{font-family: 'Arial', Helvetica, sans-serif;margin: 0;display: inline-block;padding: 0px;font-size: 25px;}" +
"h3{font-family: 'Arial', Helvetica, sans-serif;font-size: 15px;display: inline;margin: 0;padding: 0;}" +
"h4{font-family: 'Arial', Helvetica, sans-serif;font-size: 10px;display: inline;margin: 0;padding: 0;}" +
"p.close{font-family: 'Arial', Helvetica, sans-serif;margin: 0;display: inline-block;float: right;font-size: 15px;}" +
"p.info{font-family: 'Arial', Helvetica, sans-serif;margin: 0;padding: 0;font-size: 14px;}" +
"div.mainBody {margin: auto;}" +
"div.batch {width:98%;margin: auto;}" +
"div.batchInfo {width:98%;margin: auto;padding: 0;}" +
"div.calibrations {width:98%;margin: auto;}" +
"div.calRep {width:98%;margin: auto;}" +
"div.calInfo {width:98%;margin: auto;border-top:1px solid #000;}" +
"div.samples {width:98%;margin: auto;}" +
"div.fail{width: 100px; float:right; padding: 10px;text-align: center;}" +
"div.pass{width: 100px;float:right;padding: 10px;text-align: center;}" +
"table {border-collapse: collapse;font-family: 'Arial', Helvetica, sans-serif;font-size: 14px;}" +
"table, th, td {border: 1px solid black;text-align: center;}" +
"table.cal, th.cal, td.cal {border: 1px;padding: 0px 15px 0px 0px;text-align: center;}" +
"@media print{table { page-break-after:auto }tr    { page-break-inside:avoid; page-break-after:auto }" +
" td    { page-break-inside:avoid; page-break-after:auto }thead { display: table-header-group }" +
"  tfoot { display: table-footer-group }" +
" }" +
"</style>" +
"</head>" +
"<body>" +
"<div class='mainBody'>" + cyvivioLogoBase64 +
"<br>" + "<h1>Batch Report</h1 ><p class='close'> <strong> Report Generated:</strong> " + genDate + "</p>" +
"<div class='batch'><h2>Batch Info</h2>" +
"<div class='batchInfo'>" +
"<p class='info'><strong>Batch ID:</strong>" + batchId + "<strong>     Operator: </strong>" + operatorS + "</p>" +
"<p class='info'><strong>Batch Notes:</strong>" + notes + "</p>" +
"</div>" +
"</div>" +
"<br>" +
"<div class='calibrations'><h2>Calibrations</h2>" + calTable + "</div>" +
"<div class='samples'><h2>Samples</h2><div class='samples'>" + samplesTable + "</div>" + correlationTableString + "</div>" +
"</div>" +
"</body>" +
"</html>";
            // FileMode.Create overwrites any earlier tempReport.html. The Reports folder must
            // already exist, because FileStream does not create directories and the exception
            // would reach the caller.
            using (FileStream fs = new FileStream(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "/Reports/" + "tempReport.html", FileMode.Create))
            {
                // The UTF-8 writer matches the page's meta charset, so characters such as ®, ² and
                // × display correctly.
                using (StreamWriter writer = new StreamWriter(fs, System.Text.Encoding.UTF8))
                {
                    writer.WriteLine(htmlString);
                }
            }
            try
            {
                // The file is opened with the shell's default handler for .html. When opening
                // fails, the user is told to set a default browser, and the markup is still
                // returned.
                if (openOnGen)
                {
                    System.Diagnostics.Process.Start(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "/Reports/" + "tempReport.html");
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error opening temporary report!" + "\n\n" + "Make sure a browser is installed and is set to the default to open the .html file type.", "Report Error");
            }
            return htmlString;
        }
        #endregion
        /// <summary>
        /// Gives "" for null; otherwise HTML-encodes ToString(), so "A&lt;B" becomes "A&amp;lt;B".
        /// </summary>
        private static string htmlText(object value)
        {
            return value == null ? "" : WebUtility.HtmlEncode(value.ToString());
        }

        public Image Base64ToImage(string toConvert)
        {
            // Invalid base64 makes Convert.FromBase64String throw a FormatException, which callers
            // see.
            var bytes = Convert.FromBase64String(toConvert);
            // the stream stays open for the image's lifetime, as Image.FromStream requires
            return Image.FromStream(new MemoryStream(bytes, 0, bytes.Length), true);
        }

        /// <summary>
        /// Does the reverse of Base64ToImage: it encodes the image in the given format into memory
        /// and returns the bytes as base64. createHTMLreport can then place such strings straight
        /// into data URIs.
        /// </summary>
        public string ImageToBase64(Image toConvert, System.Drawing.Imaging.ImageFormat format)
        {
            using (MemoryStream m = new MemoryStream())
            {
                toConvert.Save(m, format);
                byte[] imageBytes = m.ToArray();
                return Convert.ToBase64String(imageBytes);
            }
        }
        #endregion
    }
}
