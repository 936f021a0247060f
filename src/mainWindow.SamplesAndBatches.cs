/*
 * Runs samples and keeps batch records for the main form. b_sampleStart_Click checks the sample
 * ID, replicate grouping and calibration, then starts sampleThreadJob on a background thread.
 * sampleThreadJob picks the batch in batchStore, makes the ID unique, primes, and runs the first
 * sample and each replicate through runSampleNow. It links each Sample to a 1-based entry in the
 * batch's assCalList. Methods that touch controls check InvokeRequired and re-post themselves with
 * BeginInvoke, so worker threads can call them directly. sampleGUI enables or disables controls
 * per named mode, and batches are created on a background thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Globalization;
using System.Threading;
using System.Xml.Serialization;
using System.Net.Http;
using System.Threading.Tasks;
using Velacheck;

namespace PeCODPro
{
    public partial class mainWindow : Form
    {
        #region "Button/Event Handlers"
        /// <summary>
        /// Starts a bare analysis outside any batch: the plot is cleared on the UI thread, then the
        /// instrument work runs on a task.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            // The handler already runs on the UI thread, so Invoke runs resetPlot at once, before
            // the task starts.
            this.Invoke((Action)delegate { resetPlot(); });
            Task.Factory.StartNew((Action)delegate {
                UpdateText("Starting analysis");
                incSensor("analysis");
                // The operation start time is stamped just before the analysis call, so it marks
                // when the instrument work began.
                dt_operationTime = DateTime.Now;
                // A default CancellationToken can never be cancelled, so this analysis runs until
                // PECOD.analyze returns on its own.
                PECOD.analyze(default(System.Threading.CancellationToken));
                UpdateText("Analysis complete");
            });
        }

        /// <summary>
        /// Primes once with the first count only; sampleThreadJob passes its primes value as the
        /// first argument of prime and primesB as the second.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            // Clears endOp so a stop flag left over from an earlier cancelled run does not affect
            // this operation.
            endOp = false;
            Task.Factory.StartNew((Action)delegate {
                // pecodUIlock is called through Invoke because this delegate runs on a pool
                // thread, not the UI thread.
                this.Invoke((Action)delegate { pecodUIlock("doing_noblock", "", ""); });
                // A priming failure is only reported in the text log; the catch lets the "done"
                // unlock below still run.
                try { PECOD.prime(1, 0); } catch (Exception ex) { UpdateText("Error priming: " + ex.Message); }
                this.Invoke((Action)delegate { pecodUIlock("done", "", ""); });
            });
        }

        /// <summary>
        /// Same flow as button11_Click, but primes once with the second count instead of the first.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            endOp = false;
            Task.Factory.StartNew((Action)delegate {
                this.Invoke((Action)delegate { pecodUIlock("doing_noblock", "", ""); });
                try { PECOD.prime(0, 1); } catch (Exception ex) { UpdateText("Error priming: " + ex.Message); }
                this.Invoke((Action)delegate { pecodUIlock("done", "", ""); });
            });
        }

        /// <summary>
        /// Switches the form's culture to "fr"; the two tab pages are passed along to
        /// ChangeCulture.
        /// </summary>
        private void francaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RuntimeLocalizer.ChangeCulture(this, "fr", tp_LivePlot, tp_Settings);
        }

        /// <summary>
        /// Switches the form's culture back to "en", with the same two tab pages passed along.
        /// </summary>
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RuntimeLocalizer.ChangeCulture(this, "en", tp_LivePlot, tp_Settings);
        }

        /// <summary>
        /// Same flow as button11_Click, but requests three primes with the first count.
        /// </summary>
        private void b_mainPrimeA3_Click(object sender, EventArgs e)
        {
            endOp = false;
            Task.Factory.StartNew((Action)delegate {
                this.Invoke((Action)delegate { pecodUIlock("doing_noblock", "", ""); });
                try { PECOD.prime(3, 0); } catch (Exception ex) { UpdateText("Error priming: " + ex.Message); }
                this.Invoke((Action)delegate { pecodUIlock("done", "", ""); });
            });
        }

        /// <summary>
        /// Same flow as button12_Click, but requests three primes with the second count.
        /// </summary>
        private void b_mainPrimeB3_Click(object sender, EventArgs e)
        {
            endOp = false;
            Task.Factory.StartNew((Action)delegate {
                this.Invoke((Action)delegate { pecodUIlock("doing_noblock", "", ""); });
                try { PECOD.prime(0, 3); } catch (Exception ex) { UpdateText("Error priming: " + ex.Message); }
                this.Invoke((Action)delegate { pecodUIlock("done", "", ""); });
            });
        }

        //Control Delegates
        public void waitCursor(bool onoff)
        {
            // Called from a worker thread, the request is re-posted to the UI thread with
            // BeginInvoke and this call returns without waiting.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new cursorDel(waitCursor), new object[] { (onoff) });
                return;
            }
        }

        /// <summary>
        /// Adds one calibration report row to both the DT_QC_Report table and the dgv_CR grid.
        /// RowData holds, in order, date/time, type, M, C, LED, COD, Qnet, Iterm and an optional
        /// error description.
        /// </summary>
        public void addRow_CalReport(string[] RowData)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the same call on the UI thread, so a worker thread does not
                // wait for the row to be added.
                this.BeginInvoke(new del_updateTable_Cal(addRow_CalReport), new object[] { RowData });
                return;
            }
            try
            {
                // The first eight entries are copied by position, so RowData needs at least eight
                // entries; a shorter array throws and ends in the message box below.
                DataRow dr = DT_QC_Report.NewRow();
                dr[0] = RowData[0];
                dr[1] = RowData[1];
                dr[2] = RowData[2];
                dr[3] = RowData[3];
                dr[4] = RowData[4];
                dr[5] = RowData[5];
                dr[6] = RowData[6];
                dr[7] = RowData[7];
                // The ninth entry is copied only when both the input and the table row have a
                // ninth slot.
                if (RowData.Count() >= 9 && dr.ItemArray.Count() >= 9)
                {
                    dr[8] = RowData[8];
                }

                DT_QC_Report.Rows.Add(dr);
                // Grid cells are placed by each column's Tag rather than its position, so the grid
                // columns can be in any order. A column whose Tag matches none of the names is
                // left null.
                string[] gridRow = new string[dgv_CR.ColumnCount];
                if (gridRow != null && gridRow.Count() > 0)
                {
                    for (int i = 0; i < dgv_CR.Columns.Count; i++)
                    {
                        // Tag.ToString() throws if a column has no Tag; the catch below then
                        // reports the failure, but the table row added above stays in place.
                        if (dgv_CR.Columns[i].Tag.ToString() == "Date/Time")
                            gridRow[i] = RowData[0];
                        else if (dgv_CR.Columns[i].Tag.ToString() == "Type")
                            gridRow[i] = RowData[1];
                        else if (dgv_CR.Columns[i].Tag.ToString() == "M")
                            gridRow[i] = RowData[2];
                        else if (dgv_CR.Columns[i].Tag.ToString() == "C")
                            gridRow[i] = RowData[3];
                        else if (dgv_CR.Columns[i].Tag.ToString() == "LED")
                            gridRow[i] = RowData[4];
                        else if (dgv_CR.Columns[i].Tag.ToString() == "COD")
                            gridRow[i] = RowData[5];
                        else if (dgv_CR.Columns[i].Tag.ToString() == "Qnet")
                            gridRow[i] = RowData[6];
                        else if (dgv_CR.Columns[i].Tag.ToString() == "Iterm")
                            gridRow[i] = RowData[7];
                        else if (dgv_CR.Columns[i].Tag.ToString() == "Error Description")
                            gridRow[i] = RowData.Count() >= 9 ? RowData[8] : "";
                    }
                    dgv_CR.Rows.Add(gridRow);
                }

                dgv_CR.RefreshEdit();
                dgv_CR.AutoResizeColumns();

                // Sort ascending by the date/time column
                if (dgv_CR.Columns != null && dgv_CR.Columns.Contains("Date/Time"))
                {
                    // Columns.Contains checks the column Name, not the Tag used above, so the sort
                    // happens only when a column is actually named "Date/Time".
                    dgv_CR.Sort(dgv_CR.Columns["Date/Time"], ListSortDirection.Ascending);
                }
            }
            catch (Exception ex)
            {
                // Any failure while adding the row is shown to the user rather than thrown back to
                // the caller.
                MessageBox.Show("Error adding result to AQC table!" + "\n" + "\n" + ex.ToString());
            }
        }

        private void serialrawToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The serial form is given the current PECOD instance before it is shown, so it reads
            // from the same connection.
            SerialDataForm.PECOD = PECOD;
            SerialDataForm.Show();
            SerialDataForm.Opacity = 100;
        }
        #endregion "Button/Event Handlers"


        #region "Sample and Batch Handling"
        /// <summary>
        /// Checks the sample request on the UI thread and chooses the replicate group, then hands
        /// the run to sampleThreadJob. Returning anywhere before the thread starts leaves the
        /// instrument untouched.
        /// </summary>
        private void b_sampleStart_Click(object sender, EventArgs e)
        {
            // Saves the edited batch fields first, so the batch ID compared below is the one
            // stored in batchStore.
            updateBatchInfo();     //update batch info from the DF for the current batch
            endOp = false;
            if (tb_sampleID.Text == "")
            {
                MessageBox.Show("Please Enter a Sample ID!");
                return; // exit if nothing entered
            }
            // serialNum of -1 means no sensor is loaded; the question is skipped when the
            // set_neverAskForSensor setting is on.
            if (loadedSensorData.currentSensor.serialNum == -1 && !Properties.Settings.Default.set_neverAskForSensor)
            {
                if (MessageBox.Show("No sensor specified!" + "\n" +
                    "Are you sure you would like to continue?" + "\n" + "\n" +
                    "Yes to Continue without a sensor specified." + "\n" +
                    "No to Cancel", "Warning", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }

            // A new sample normally gets the next free replicate group, one more than the highest
            // group in the batch. For example, samples in groups 0 and 2 give repGroup 3; an empty
            // batch gives 0.
            int repGroup = 0;
            foreach (Batch thisBatch in batchStore)
            {
                if (tb_batchID.Text == thisBatch.BatchID)
                {
                    foreach (Sample thisSample in thisBatch.sampleList)
                    {
                        if (thisSample.REPgroup >= repGroup)
                        {
                            repGroup = thisSample.REPgroup + 1;
                        }
                    }
                    // A repeated ID either joins the existing sample's group as a replicate or
                    // cancels the whole request.
                    foreach (Sample thisSample in thisBatch.sampleList)
                    {
                        if (thisSample.ID == tb_sampleID.Text)
                        {
                            if (MessageBox.Show("SampleID already exists in this batch." + "\n" +
                            "Non-replicates must have a unique SampleID." + "\n" + "\n" +
                            "Would  you like to run the sample(s) as replicate(s) of the original SampleID?",
                            "Non-Unique SampleID", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // Answering Yes reuses the original sample's group; the loop then
                                // goes on, so a later sample with the same ID can override this
                                // group.
                                repGroup = thisSample.REPgroup;
                                // assCal is 0 when no calibration was ever associated with the
                                // original sample: its calibration cannot match the current one.
                                if (thisSample.assCal > 0 && currentCalStoreCheck(thisBatch.assCalList[thisSample.assCal - 1]))
                                {
                                    // The calibration matches, so the loop moves on to the next
                                    // sample without cancelling.
                                    continue;
                                }
                                else
                                {
                                    MessageBox.Show("Current instrument calibration does not match the calibration used" +
                                        " with the original SampleID." + "\n" + "\n" +
                                        "Replicates must be run within the same calibration.", "Calibration Changed");
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                }
            }
            // The run happens on a background thread so the form stays responsive. IsBackground
            // lets the process exit without waiting for a sample still running.
            new Thread(() =>
            {
                // The counts are converted to Int16, so values beyond about 32767 would overflow;
                // dilution is converted as a double.
                sampleThreadJob(
                    tb_batchID.Text,
                    tb_sampleID.Text,
                    Convert.ToInt16(ud_replicates.Value, CultureInfo.InvariantCulture),
                    Convert.ToInt16(ud_samplePrePrime.Value, CultureInfo.InvariantCulture),
                    Convert.ToInt16(ud_samplePrePrimeB.Value, CultureInfo.InvariantCulture),
                    Convert.ToDouble(nud_DF.Value, CultureInfo.InvariantCulture),
                    repGroup);
            })
            {
                IsBackground = true
            }.Start();
        }

        /// <summary>
        /// Returns true only when a stored calibration matches what the batch labels show now, the
        /// connected serial number and the instrument's L100Range. All values are compared as exact
        /// strings, so the same number written differently counts as a change.
        /// </summary>
        private bool currentCalStoreCheck(calStorage storedCal)
        {

            if (storedCal.cDateTime != lbl_batchCalDate.Text ||
            storedCal.rbDateTime != lbl_batchRBDate.Text ||
            storedCal.LED != lbl_batchLED.Text ||
            storedCal.COD != lbl_batchCOD.Text ||
            storedCal.M != lbl_batchM.Text ||
            storedCal.C != lbl_batchC.Text ||
            storedCal.Q != lbl_batchQ.Text ||
            storedCal.I != lbl_batchI.Text)
            {
                return (false);
            }

            // Checked after the calibration values, so a matching calibration taken on a different
            // instrument or range still fails.
            if (storedCal.serialNumber != lbl_statusSerial.Text ||
                storedCal.range != PECOD.L100Range)
            {
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Makes a new calStorage with every listed field copied one by one, so the batch's
        /// assCalList entries are separate objects from the master list entries they come from.
        /// </summary>
        private calStorage calStorageCopy(calStorage toCopy)
        {
            calStorage temp = new calStorage
            {
                C = toCopy.C,
                M = toCopy.M,
                Q = toCopy.Q,
                I = toCopy.I,
                COD = toCopy.COD,
                cDateTime = toCopy.cDateTime,
                rbDateTime = toCopy.rbDateTime,
                LED = toCopy.LED,
                serialNumber = toCopy.serialNumber,
                sensor = toCopy.sensor,
                range = toCopy.range,
                passC = toCopy.passC,
                passCpm = toCopy.passCpm,
                passM = toCopy.passM,
                passMpm = toCopy.passMpm,
                passCOD = toCopy.passCOD,
                passCODpm = toCopy.passCODpm,
                passIterm = toCopy.passIterm
            };
            return (temp);
        }

        /// <summary>
        /// Runs one sample request on a background thread: it picks the batch and makes the ID
        /// unique, primes, runs the first sample and then the replicates, and finally saves and
        /// sends alerts. sampleGUI("samplesStart") and "samplesDone" lock and unlock the controls
        /// around the run.
        /// </summary>
        void sampleThreadJob(string batchID, string sampleID, int reps, int primes, int primesB, double dilution, int repGroup)
        {
            int assCalReference = 0;
            bool itemNotThere = true;
            int batchIndex = 0;
            string origID = sampleID;

            sampleGUI("samplesStart");
            // If no batch matches batchID, batchIndex stays 0 and the first batch is used. If more
            // than one batch matches, the last match is used.
            for (int i = 0; i < batchStore.Count; i++)
            {
                if (batchID == batchStore[i].BatchID)
                    batchIndex = i;
            }
            // Each rename can make a later sample in the list match the new ID. For example, with
            // "S1" then "S1-1" in the list, "S1" first becomes "S1-1" and then "S1-2".
            foreach (Sample thisSample in batchStore[batchIndex].sampleList)
            {
                // An ID that has already been used gets a numeric suffix. "S1" becomes "S1-1" and
                // "S1-2" becomes "S1-3"; text after the dash that is not a number counts as no
                // suffix, so "S-A" becomes "S-1".
                string[] idParts = (thisSample.ID.Split('-'));
                short suffix;
                if (thisSample.ID == sampleID)
                {
                    if ((idParts.Count()) == 2 && Int16.TryParse(idParts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out suffix))
                    {
                        sampleID = idParts[0] + "-" + (suffix + 1).ToString();
                    }
                    else
                    {
                        sampleID = idParts[0] + "-" + "1";

                    }
                }
            }
            // Prime
            if (endOp == true) { return; };
            PECOD.prime(primes, primesB);
            if (endOp == true) { return; };
            // The status shows the ID as typed, origID, not the renamed ID used for the stored
            // sample.
            UpdateSampleStatus("In Progress - ID: " + origID + " initial", "yellow");

            // The first sample is added with "-" placeholders, which runSampleNow overwrites with
            // the instrument's results.
            batchStore[batchIndex].sampleList.Add(new Sample
            {
                ID = sampleID,
                COD = "-",
                COR = "-",
                Qnet = "-",
                Iterm = "-",
                DF = dilution,
                REPgroup = repGroup
            });
            // assCal starts at 0, meaning no calibration is linked, until a stored calibration is
            // found below.
            batchStore[batchIndex].sampleList[batchStore[batchIndex].sampleList.Count - 1].assCal = assCalReference;

            // assCal is a 1-based index into assCalList. Every stored calibration is checked and
            // the last one that matches wins; for example, matches at positions 0 and 2 give
            // assCal 3.
            if (batchStore[batchIndex].assCalList.Count > 0)
            {
                for (int i = 0; i < batchStore[batchIndex].assCalList.Count; i++)
                {
                    if (currentCalStoreCheck(batchStore[batchIndex].assCalList[i]))
                    {
                        assCalReference = i + 1;
                        batchStore[batchIndex].sampleList[batchStore[batchIndex].sampleList.Count - 1].assCal = assCalReference;
                        itemNotThere = false;
                    }
                }

            }
            // When no stored calibration matches, each master-list entry for the connected serial
            // number is copied into the batch. The last one copied becomes the reference; with
            // none, assCal stays 0.
            if (itemNotThere)
            {

                foreach (calStorage thisCal in serialNumberCalData.masterList)
                {
                    calStorage temp = calStorageCopy(thisCal);
                    if (thisCal.serialNumber == lbl_statusSerial.Text)
                    {
                        // colourChange touches controls, so it runs on the UI thread through
                        // Invoke, once for each matching entry.
                        this.Invoke((Action)delegate { colourChange(); });
                        temp = calStorageCopy(thisCal);
                        batchStore[batchIndex].assCalList.Add(temp);
                        assCalReference = batchStore[batchIndex].assCalList.Count();
                        batchStore[batchIndex].sampleList[batchStore[batchIndex].sampleList.Count - 1].assCal = assCalReference;
                    }
                }
            }
            // runSampleNow fills in the sample it is given and returns it; writing it back into
            // the same slot keeps the list entry current.
            batchStore[batchIndex].sampleList[batchStore[batchIndex].sampleList.Count - 1] =
                runSampleNow(batchStore[batchIndex].sampleList[batchStore[batchIndex].sampleList.Count - 1]);
            if (cb_sampleSaveCurve.Checked)
            {
                // The curve file is named from the renamed ID and a timestamp in _yyyyMMdd_HHmmss
                // form, so two runs of the same ID do not overwrite each other.
                saveCurveData(sampleCurvePath + @"//" + sampleID + (DateTime.Now.ToString("_yyyyMMdd_HHmmss", CultureInfo.InvariantCulture)) + ".csv");
            }


            // Tables are refreshed after each run, so results appear as each one finishes rather
            // than at the end.
            updateSampleTables();
            if (reps > 0)
            {
                // Replicate IDs count up from the first run's ID. For example, "S1" with two reps
                // gives "S1-1" and "S1-2", and "S1-1" gives "S1-2" and "S1-3".
                string tempSampleName = sampleID;
                for (int i = 1; i <= reps; i++)
                {
                    string[] idParts = (tempSampleName.Split('-'));
                    short suffix;
                    if ((idParts.Count()) == 2 && Int16.TryParse(idParts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out suffix))
                    {
                        sampleID = idParts[0] + "-" + (suffix + (i)).ToString();
                    }
                    else
                    {
                        sampleID = idParts[0] + "-" + i.ToString();
                    }

                    // A cancel takes effect between replicates; a replicate that is already
                    // running is not stopped by this check.
                    if (endOp == true) { return; };

                    UpdateSampleStatus("In Progress - ID: " + origID + " Rep " + i.ToString() + "/" + reps.ToString(), "yellow");

                    // Replicates start with empty strings rather than "-" as placeholders and
                    // share the first run's replicate group and dilution.
                    batchStore[batchIndex].sampleList.Add(new Sample
                    {
                        ID = sampleID,
                        COD = "",
                        COR = "",
                        Qnet = "",
                        Iterm = "",
                        DF = dilution,
                        REPgroup = repGroup
                    });
                    batchStore[batchIndex].sampleList[batchStore[batchIndex].sampleList.Count - 1] =
                        runSampleNow(batchStore[batchIndex].sampleList[batchStore[batchIndex].sampleList.Count - 1]);
                    // Replicates reuse the calibration reference found for the first run, without
                    // checking the calibration again.
                    batchStore[batchIndex].sampleList[batchStore[batchIndex].sampleList.Count - 1].assCal = assCalReference;
                    if (cb_sampleSaveCurve.Checked)
                    {
                        saveCurveData(sampleCurvePath + @"//" + sampleID + (DateTime.Now.ToString("_yyyyMMdd_HHmmss", CultureInfo.InvariantCulture)) + ".csv");
                    }
                    updateSampleTables();
                }
            }
            // With auto-save on, the whole batch is written only once, after all replicates have
            // finished.
            if (cb_autoSaveBatch.Checked)
            {
                autoSaveBatchToFile(batchStore[batchIndex]);
            }

            UpdateSampleStatus("Awaiting Next Sample", "grey");

            sampleGUI("samplesDone");

            // The optional completion alert refreshes the tables and then emails an HTML report
            // with the instrument serial.
            if (Properties.Settings.Default.set_alertsampleDone)
            {
                updateSampleTables();
                var htmlFile = "";
                // The report is built from the batch the samples ran in, on the UI thread through
                // Invoke.
                this.Invoke((Action)delegate { htmlFile = createHTMLreport(batchStore[batchIndex], false); });
                // SendAsEmail receives whatever string createHTMLreport returned; the Invoke above
                // finishes before this line runs.
                Emailer.SendAsEmail("All samples are done.", PECOD.L100Serial, htmlFile);
            }
        }

        /// <summary>
        /// Blocks until the instrument answers the "sample" request. The second response element
        /// holds pipe-separated fields in this order: date/time, COD, Qnet, Iterm.
        /// </summary>
        private Sample runSampleNow(Sample s) // PECOD sample request, returns the sample filled with the received data
        {
            this.Invoke((Action)delegate { resetPlot(); });
            UpdateText("Analysis Starting");
            incSensor("analysis");
            dt_operationTime = DateTime.Now;
            // userCancelToken is passed here, so unlike button10_Click this request can be
            // cancelled.
            string[] sampleStringData = PECOD.runActionGetResponse("sample", userCancelToken);
            UpdateText("Analysis complete");
            string[] sArrayData = sampleStringData[1].Split('|');// data joined with pipe character - split it...
            s.DateTime = sArrayData[0];
            s.COD = sArrayData[1];
            s.Qnet = sArrayData[2];
            s.Iterm = sArrayData[3];

            // The sensor's usage record is updated with the COD string, even when that string is
            // an error code.
            updateSensorData("analysis", PECOD.L100Serial, PECOD.L100Range, sArrayData[1]);
            if (Properties.Settings.Default.set_alert_sampleErr)
            {
                // An error COD is a dash followed by a code: "-" followed by code text k is looked
                // up as k in dict_pecod_ErrorCodes, and only a known code sends an email.
                if (s.COD.Contains('-') && dict_pecod_ErrorCodes.Keys.Contains(s.COD.Substring(1, s.COD.Length - 1)))
                {
                    var errorDescription = dict_pecod_ErrorCodes[s.COD.Substring(1, s.COD.Length - 1)];
                    Emailer.SendAsEmail("Sample " + s.ID + " error " + s.COD + ": " + errorDescription, PECOD.L100Serial);
                }
            }
            return s;
        }
        #endregion
        
        #region "GUI lockout during sample"
        /// <summary>
        /// Sets which controls are usable for each named stage of a run or of batch creation. A
        /// mode that matches none of the names changes nothing.
        /// </summary>
        void sampleGUI(string mode)
        {
            if (this.InvokeRequired)
            {
                // Re-posted to the UI thread, so the background sample and batch threads can call
                // this directly; the change takes effect later.
                this.BeginInvoke(new del_lockGUI(sampleGUI), new object[] { mode });
                return;
            }

            if (mode == "lock")
            {
                AllowPrefEdit = false;
                panel_Sample.Enabled = false;
                OperationLockout(true);
            }

            if (mode == "unlock")
            {
                AllowPrefEdit = true;
                panel_Sample.Enabled = true;
                OperationLockout(false);
            }

            // Locks everything that could change settings, calibration, priming or batch data
            // during a run; only the cancel button and the status group stay enabled.
            if (mode == "samplesStart")
            {
                AllowPrefEdit = false;
                b_sampleStart.Enabled = false;
                gb_samSelectBatch.Enabled = false;
                gb_BatchInfo.Enabled = false;
                b_sampleStart.Enabled = false;
                b_sampleCan.Enabled = true;
                gb_sampleConfig.Enabled = false;
                gb_postSample.Enabled = false;
                btn_updateBatchInfo.Enabled = false;
                gb_sampleStatus.Enabled = true;
                gb_AssCal.Enabled = false;
                panel_AQC.Enabled = false;
                OperationLockout(true);
                gb_Primes.Enabled = false;
                b_mainCal.Enabled = false;
                b_mainRB.Enabled = false;
                btn_updateSensor.Enabled = false;
                tsm_sensors.Enabled = false;
                tsm_updates.Enabled = false;
                btn_pecod_settingsGetParams.Enabled = false;
                btn_loadParamsFromFile.Enabled = false;
                tabControl_pecodParams.Enabled = false;
                btn_refreshLogs.Enabled = false;
                btn_clearLogsFromPeCOD.Enabled = false;
            }

            // Reverses "samplesStart" and also re-enables gbDisplay.
            if (mode == "samplesDone")
            {
                AllowPrefEdit = true;
                b_sampleStart.Enabled = true;
                gb_samSelectBatch.Enabled = true;
                gb_BatchInfo.Enabled = true;
                b_sampleStart.Enabled = true;
                b_sampleCan.Enabled = false;
                gb_sampleConfig.Enabled = true;
                gb_postSample.Enabled = true;
                btn_updateBatchInfo.Enabled = true;
                gb_AssCal.Enabled = true;
                panel_AQC.Enabled = true;
                OperationLockout(false);
                gb_Primes.Enabled = true;
                b_mainCal.Enabled = true;
                b_mainRB.Enabled = true;
                btn_updateSensor.Enabled = true;
                tsm_sensors.Enabled = true;
                tsm_updates.Enabled = true;
                gbDisplay.Enabled = true;
                btn_pecod_settingsGetParams.Enabled = true;
                btn_loadParamsFromFile.Enabled = true;
                tabControl_pecodParams.Enabled = true;
                btn_refreshLogs.Enabled = true;
                btn_clearLogsFromPeCOD.Enabled = true;
            }

            // Unlike "samplesStart", batch creation does not call OperationLockout or disable
            // panel_AQC, the sensor buttons or the menus, and it leaves cancel disabled.
            if (mode == "createBatchStart")
            {
                AllowPrefEdit = false;
                b_sampleStart.Enabled = false;
                gb_samSelectBatch.Enabled = false;
                gb_BatchInfo.Enabled = false;
                b_sampleStart.Enabled = false;
                b_sampleCan.Enabled = false;
                gb_sampleConfig.Enabled = false;
                gb_postSample.Enabled = false;
                btn_updateBatchInfo.Enabled = false;
                gb_sampleStatus.Enabled = true;
                gb_AssCal.Enabled = false;
                gb_Primes.Enabled = false;
                b_mainCal.Enabled = false;
                b_mainRB.Enabled = false;
                btn_pecod_settingsGetParams.Enabled = false;
                btn_loadParamsFromFile.Enabled = false;
                tabControl_pecodParams.Enabled = false;
                btn_refreshLogs.Enabled = false;
                btn_clearLogsFromPeCOD.Enabled = false;
            }

            if (mode == "createBatchDone")
            {
                AllowPrefEdit = true;
                b_sampleStart.Enabled = true;
                gb_samSelectBatch.Enabled = true;
                gb_BatchInfo.Enabled = true;
                b_sampleStart.Enabled = true;
                b_sampleCan.Enabled = false;
                gb_sampleConfig.Enabled = true;
                gb_postSample.Enabled = true;
                btn_updateBatchInfo.Enabled = true;
                gb_AssCal.Enabled = true;
                gb_Primes.Enabled = true;
                b_mainCal.Enabled = true;
                b_mainRB.Enabled = true;
                gbDisplay.Enabled = true;
                btn_pecod_settingsGetParams.Enabled = true;
                btn_loadParamsFromFile.Enabled = true;
                tabControl_pecodParams.Enabled = true;
                btn_refreshLogs.Enabled = true;
                btn_clearLogsFromPeCOD.Enabled = true;
            }

            // Enables the same controls as "samplesDone".
            if (mode == "samplesCanceled")
            {
                AllowPrefEdit = true;
                b_sampleStart.Enabled = true;
                gb_samSelectBatch.Enabled = true;
                gb_BatchInfo.Enabled = true;
                b_sampleStart.Enabled = true;
                b_sampleCan.Enabled = false;
                gb_sampleConfig.Enabled = true;
                gb_postSample.Enabled = true;
                btn_updateBatchInfo.Enabled = true;
                gb_AssCal.Enabled = true;
                panel_AQC.Enabled = true;
                OperationLockout(false);
                gb_Primes.Enabled = true;
                b_mainCal.Enabled = true;
                b_mainRB.Enabled = true;
                btn_updateSensor.Enabled = true;
                tsm_sensors.Enabled = true;
                tsm_updates.Enabled = true;
                gbDisplay.Enabled = true;
                btn_pecod_settingsGetParams.Enabled = true;
                btn_loadParamsFromFile.Enabled = true;
                tabControl_pecodParams.Enabled = true;
                btn_refreshLogs.Enabled = true;
                btn_clearLogsFromPeCOD.Enabled = true;
            }

            // After a batch is finished, sampling stays disabled until a new batch exists. This
            // mode also clears the notes and batch ID boxes and sets the status.
            if (mode == "finishBatch")
            {
                AllowPrefEdit = true;
                b_sampleStart.Enabled = false;
                gb_samSelectBatch.Enabled = true;
                gb_BatchInfo.Enabled = false;
                b_sampleStart.Enabled = false;
                b_sampleCan.Enabled = false;
                gb_sampleConfig.Enabled = false;
                gb_postSample.Enabled = false;
                btn_updateBatchInfo.Enabled = false;
                panel_AQC.Enabled = true;
                OperationLockout(false);
                gb_AssCal.Enabled = false;
                gb_Primes.Enabled = true;
                b_mainCal.Enabled = true;
                b_mainRB.Enabled = true;
                rtb_Notes.Text = "";
                tb_batchID.Text = "";
                UpdateSampleStatus("Awaiting New Batch Creation", "grey");
                gbDisplay.Enabled = true;
                btn_pecod_settingsGetParams.Enabled = true;
                btn_loadParamsFromFile.Enabled = true;
                tabControl_pecodParams.Enabled = true;
                btn_refreshLogs.Enabled = true;
                btn_clearLogsFromPeCOD.Enabled = true;
            }
        }
        #endregion

        #region "Batch Handling"
        /// <summary>
        /// Prepares the entry fields for a new batch: notes are cleared and a default ID is built
        /// as "Batch_" plus the current time in yyyyMMdd_HHmmss form.
        /// </summary>
        void resetBatchUI()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new del_SampleUIReset(resetBatchUI), new object[] { });
                return;
            }
            rtb_Notes.Text = "";
            tb_batchID.Text = "Batch_" + (DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture));
        }

        void setBatchCalInfo(string date, string batchI, string batchC, string batchM, string batchLED, string batchSN)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new del_SampleCalUI(setBatchCalInfo), new object[] { date, batchI, batchC, batchM, batchLED, batchSN });
                return;
            }
            lbl_batchCalDate.Text = date;
            lbl_batchM.Text = batchM;
            lbl_batchC.Text = batchC;
            lbl_batchI.Text = batchI;
            lbl_batchLED.Text = batchLED;
        }

        /// <summary>
        /// Runs on the background thread started by button1_Click_3. It reads the instrument
        /// parameters, then adds the new batch to batchStore and rebuilds the batch lists.
        /// </summary>
        void createNewBatch(string batchID, string user, string notes)
        {
            // Create a batch class and set properties / format
            waitCursor(true);
            sampleGUI("createBatchStart");
            UpdateSampleStatus("Creating Batch", "yellow");
            getPeCODParams();

            // The batch gets empty sample and calibration lists and a reference to the same
            // availableCorrelations list object, not a copy of it.
            batchStore.Add(new Batch
            {
                BatchID = batchID,
                Operator = user,
                Notes = notes,
                sampleList = new List<Sample> { },
                assCalList = new List<calStorage> { },
                correlations = availableCorrelations
            });
            // currentBatch only counts up here; this method does not use it as an index.
            currentBatch += 1;
            updateBatchList();
            UpdateSampleStatus("Awaiting Next Sample", "grey");
            try
            {
                // Errors from the table refresh are ignored, so a refresh failure does not stop
                // the batch from being created.
                updateSampleTables();
            }
            catch (Exception)
            {

            }
            sampleGUI("createBatchDone");
            waitCursor(false);
        }

        /// <summary>
        /// Rebuilds both batch drop-downs from batchStore in order, then selects the entry whose
        /// text equals the batch ID box.
        /// </summary>
        void updateBatchList()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new del_SampleUIReset(updateBatchList), new object[] { });
                return;
            }
            cb_currentBatch.Items.Clear();
            cb_loadFromMem.Items.Clear();
            foreach (Batch thisBatch in batchStore)
            {
                cb_currentBatch.Items.Add(thisBatch.BatchID);
                cb_loadFromMem.Items.Add(thisBatch.BatchID);
            }
            cb_currentBatch.SelectedItem = tb_batchID.Text;
            cb_loadFromMem.SelectedItem = tb_batchID.Text;
        }

        /// <summary>
        /// Finishes the current batch and starts a new one. The order matters: "finishBatch" clears
        /// the ID box, and resetBatchUI then fills in a new timestamp ID. Both run at once here
        /// because this is the UI thread.
        /// </summary>
        private void button1_Click_3(object sender, EventArgs e)
        {
            waitCursor(true);
            sampleGUI("finishBatch");
            resetBatchUI();
            // These values are read after the reset, so the new batch gets the generated ID, empty
            // notes and the operator name still in its box.
            string ID = tb_batchID.Text;
            string user = tb_operator.Text;
            string notes = rtb_Notes.Text;
            updateAssociatedCal();
            // Correlations are reloaded from storedCorrelations.xml before the batch is made; a
            // null result is replaced with an empty list so the batch never holds null.
            availableCorrelations = DeSerializeObject<List<multiPoint>>("storedCorrelations.xml");
            if (availableCorrelations == null)
            {
                availableCorrelations = new List<multiPoint>();
            }
            new Thread(() =>
            {
                createNewBatch(ID, user, notes);
            })
            {
                IsBackground = true
            }.Start();
            waitCursor(false);
        }

        /// <summary>
        /// Writes the edited notes, operator, ID box and current correlations back into the batch
        /// chosen in cb_currentBatch. A changed ID box renames that batch.
        /// </summary>
        private void updateBatchInfo()
        {
            if (cb_currentBatch.Items.Count >= 1)
            {
                foreach (Batch thisBatch in batchStore)
                {
                    // Every batch whose ID equals the selected text is updated, so duplicate IDs
                    // are all changed together.
                    if (cb_currentBatch.GetItemText(cb_currentBatch.SelectedItem) == thisBatch.BatchID)
                    {
                        thisBatch.Notes = rtb_Notes.Text;
                        thisBatch.Operator = tb_operator.Text;
                        thisBatch.BatchID = tb_batchID.Text;
                        thisBatch.correlations = availableCorrelations;
                    }
                }
            }
            // The lists are rebuilt even when nothing matched, so a renamed batch shows its new ID
            // in both drop-downs.
            updateBatchList();
        }

        /// <summary>
        /// Saves the edited batch details on demand; b_sampleStart_Click does the same before each
        /// run.
        /// </summary>
        private void button1_Click_4(object sender, EventArgs e)
        {
            //Update the Batch Info box to the currently loaded Batch 
            updateBatchInfo();
        }
        #endregion
    }
}
