/*
 * Handles the analyser settings part of the main form: picking curve folders, exporting chart
 * curve data, showing sensor statistics, driving the clock and run timers, and reading, writing,
 * exporting and importing the PeCOD controller's parameters. A parameter write builds a list of
 * {section, id, value} arrays on the UI thread. A task then locks the UI with pecodUIlock("doing")
 * and sends the list with PECOD.setParameters. setParamFollowUp re-reads everything through
 * getPeCODParams and reports values that read back differently, and pecodUIlock("done") unlocks.
 * dict_parameters, keyed "section:id", holds the last values read and is shared by the read and
 * the check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using PeCODPro.Resources;
using System.Windows.Forms.DataVisualization.Charting;
using System.Net.Http;
using System.Xml.Serialization;
using System.Runtime;
using System.Security.Policy;

namespace PeCODPro
{
    public partial class mainWindow : Form
    {
        private void tableLayoutPanel8_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Lets the user pick the folder for sample curve files. The dialog opens at the current
        /// sampleCurvePath, and the field and its label change only on OK with a non-empty path, so
        /// cancelling keeps the old folder. Any exception is shown in a message box rather than
        /// leaving the click handler.
        /// </summary>
        private void btn_sampleChangeCurveDataLoc_Click(object sender, EventArgs e)
        {
            try
            {
                fbd_1.SelectedPath = sampleCurvePath;

                if (fbd_1.ShowDialog() == DialogResult.OK && fbd_1.SelectedPath.Length > 0)
                {
                    sampleCurvePath = fbd_1.SelectedPath;
                    lbl_sampleCurvePath.Text = sampleCurvePath;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same folder-picker flow as the sample curve button, but for aqcCurvePath and
        /// lbl_AQCcurvePath. fbd_1 is shared by both buttons, so its SelectedPath is reset to the
        /// matching path before each showing.
        /// </summary>
        private void button6_Click_2(object sender, EventArgs e)
        {
            try
            {
                fbd_1.SelectedPath = aqcCurvePath;

                if (fbd_1.ShowDialog() == DialogResult.OK && fbd_1.SelectedPath.Length > 0)
                {
                    aqcCurvePath = fbd_1.SelectedPath;
                    lbl_AQCcurvePath.Text = aqcCurvePath;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Asks for a file name for the main chart's curve data, starting in a Curves folder beside
        /// the running executable. A cancelled dialog or an empty name writes nothing.
        /// </summary>
        private void button10_Click_1(object sender, EventArgs e)
        {
            sfd_curves.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Curves";
            // Clearing FileName stops the dialog from offering the name chosen last time.
            sfd_curves.FileName = "";

            if (sfd_curves.ShowDialog() == DialogResult.OK && sfd_curves.FileName.Length > 0)
            {
                // The file is written on a background thread so the UI stays responsive; the file
                // name is taken here and the chart is read on the UI thread.
                string curveFile = sfd_curves.FileName;
                Thread captureValuesThread = new Thread(() => saveCurveData(curveFile));
                captureValuesThread.IsBackground = true;
                captureValuesThread.Start();
            }
        }

        /// <summary>
        /// Runs on the background thread started by button10_Click_1 and reports progress through
        /// UpdateText at the start, on a write error and at the end.
        /// </summary>
        private void saveCurveData(string path)
        {
            UpdateText("Saving curves to file...Started");
            // Invoke blocks this thread until the UI thread has run ExportSeriesValues, because
            // the chart belongs to the UI thread. The returned DataSet is then read here without
            // further marshalling.
            DataSet ds_sampleCurve = (DataSet)this.Invoke(new Func<DataSet>(() => chart_main.DataManipulator.ExportSeriesValues("series_main")));
            String stringDataToWrite = "";

            foreach (DataTable dt in ds_sampleCurve.Tables)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    foreach (DataColumn dc in dt.Columns)
                    {
                        // Every cell is followed by a comma and every row ends with "\n". A row
                        // with X 1 and Y 2.5 becomes "1,2.5," plus the newline, for every table in
                        // the DataSet.
                        stringDataToWrite += (dr[dc] == null ? null : dr[dc].ToString()) + ",";
                    }

                    stringDataToWrite += "\n";
                }
            }

            try
            {
                // new UTF8Encoding() writes no byte order mark. The false append flag makes the
                // writer replace an existing file rather than add to it.
                UTF8Encoding utf8Encoding = new UTF8Encoding();

                using (StreamWriter sw = new StreamWriter(path, false, utf8Encoding))
                {
                    sw.Write(stringDataToWrite);
                    sw.Close();
                }
            }
            catch (Exception)
            {
                UpdateText("Saving curves to file...Error writing file");
            }
            UpdateText("Saving curves to file...Complete");
        }

        /// <summary>
        /// Opens the sensor statistics dialog modally. Only after it closes is loadedSensorData
        /// serialized to sensorDataStore.xml, a relative path resolved against the process working
        /// directory, and the sensor labels refreshed. A serialization failure shows a message box,
        /// but the refresh still runs.
        /// </summary>
        private void sensorStatisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SensorStats temp = new SensorStats();
            temp.ShowDialog();

            try
            {
                SerializeObject(loadedSensorData, "sensorDataStore.xml");
            }
            catch
            {
                MessageBox.Show("Error loading sensor data.", "Error");
            }
            
            updateSensorStatsDisplay();
        }

        /// <summary>
        /// Fills the three current-sensor labels from loadedSensorData.currentSensor. From another
        /// thread it re-queues itself on the UI thread with BeginInvoke and returns at once, so the
        /// caller does not wait for the labels. A null sensor or a serial number of -1 is shown as
        /// no sensor with blank counts.
        /// </summary>
        public void updateSensorStatsDisplay()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new del_updateSensor(updateSensorStatsDisplay));
                return;
            }

            try
            {
                DateTime current = DateTime.Now;
                if (loadedSensorData.currentSensor != null && loadedSensorData.currentSensor.serialNum != -1)
                {
                    lbl_AQC_sensorNum.Text = "Current Sensor: " + loadedSensorData.currentSensor.serialNum;
                    lbl_AQC_sensorCount.Text = "Analyses: " + loadedSensorData.currentSensor.analysisNum + " | Calibrations: " + loadedSensorData.currentSensor.calNum;

                    try
                    {
                        // startDate must be numeric "year-month-day" parts split on '-'.
                        // Convert.ToInt16 rounds TotalDays to the nearest whole day, with ties to
                        // even, so 3.6 days shows "4 days ago". A missing part, a non-number, an
                        // invalid date or an age beyond 32767 days throws, and the inner catch
                        // shows N/A.
                        string[] splitDate = loadedSensorData.currentSensor.startDate.Split('-');
                        lbl_AQC_sensorDate.Text = "Start Date: " + loadedSensorData.currentSensor.startDate + " (" + Convert.ToInt16((current - new DateTime(Convert.ToInt32(splitDate[0], CultureInfo.InvariantCulture), Convert.ToInt32(splitDate[1], CultureInfo.InvariantCulture), Convert.ToInt32(splitDate[2], CultureInfo.InvariantCulture))).TotalDays, CultureInfo.InvariantCulture) + " days ago)";
                    }
                    catch
                    {
                        lbl_AQC_sensorDate.Text = "Start Date: N/A";
                    }
                }
                else
                {
                    lbl_AQC_sensorNum.Text = "Current Sensor: NONE";
                    lbl_AQC_sensorCount.Text = "Analyses: | Calibrations: ";
                    lbl_AQC_sensorDate.Text = "Start Date: N/A";
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error updating current sensor.", "Error");
            }
        }

        private void label22_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The delayed-start date and time pickers can be used only while the no-delay option is
        /// unchecked.
        /// </summary>
        private void rb_delayNO_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_delayNO.Checked == true)
            {
                dt_DateTime.Enabled = false;
                dt_Time.Enabled = false;
            }
            else
            {
                dt_DateTime.Enabled = true;
                dt_Time.Enabled = true;
            }
        }

        private void rb_QCR_Daily_CheckedChanged(object sender, EventArgs e)
        {
            changeQCRdescription();
        }

        /// <summary>
        /// Shows the description for whichever QCR regime radio button is checked, testing Daily,
        /// then NewSensor, then QCR. If none of the three is checked, the label keeps its previous
        /// text.
        /// </summary>
        private void changeQCRdescription()
        {
            if (rb_QCR_Daily.Checked)
            {
                lbl_QCRdescription.Text = "Regime to be run daily to prepare the PeCOD for sampling.\n\nThis regime will calibrate the PeCOD and perform a Quality Control check to verify the calibration. If the check fails, re-calibration then re-verification is attempted. ";
            }
            else if (rb_QCR_NewSensor.Checked)
            {
                lbl_QCRdescription.Text = "Regime to be run after installing a new sensor to prepare it for use.\n\nThis regime will perform an extended calibration to break-in the sensor, then perform a Quality Control check to verify the calibration. If the check fails, re-calibration then re-verification is attempted.";
            }
            else if (rb_QCR_QCR.Checked)
            {
                lbl_QCRdescription.Text = "Regime to be run after extended use/inactivity, to verify calibration state.\n\nThis regime will perform a Quality Control check, confirming the validity of the current calibration state. If the check fails, re-calibration then re-verification is attempted.";
            }
        }

        private void rb_QCR_QCR_CheckedChanged(object sender, EventArgs e)
        {
            changeQCRdescription();
        }

        /// <summary>
        /// Enables the QC curve folder label and its two buttons only while curve saving is
        /// checked. The file-size warning appears only when startingLock is false, so setting the
        /// box from code while startingLock is true changes the controls without a message.
        /// </summary>
        private void cb_aqcSaveCurves_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_aqcSaveCurves.Checked)
            {
                if (startingLock == false)
                {
                    MessageBox.Show("Curve data produces file sizes of approximately 10 kilobytes per minute of calibration/analysis, ensure appropriate file storage available for large runs.", "Warning!");
                }

                lbl_AQCcurvePath.Enabled = true;
                btn_aqc_reportchange.Enabled = true;
                btn_openLocationCalCurve.Enabled = true;
            }
            else
            {
                lbl_AQCcurvePath.Enabled = false;
                btn_aqc_reportchange.Enabled = false;
                btn_openLocationCalCurve.Enabled = false;
            }
        }

        /// <summary>
        /// Same rule for sample curves, written as direct assignments of the checkbox state to the
        /// label and button.
        /// </summary>
        private void cb_sampleSaveCurve_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_sampleSaveCurve.Checked && !startingLock)
            {
                MessageBox.Show("Curve data produces file sizes of approximately 10 kilobytes per minute of calibration/analysis, ensure appropriate file storage available for large runs.", "Warning!");
            }

            lbl_sampleCurvePath.Enabled = cb_sampleSaveCurve.Checked;
            btn_sampleChangeCurveDataLoc.Enabled = cb_sampleSaveCurve.Checked;
        }

        /// <summary>
        /// Same steps as the sensor statistics menu item: modal dialog, then save loadedSensorData
        /// to sensorDataStore.xml, then refresh the labels.
        /// </summary>
        private void button10_Click_3(object sender, EventArgs e)
        {
            SensorStats temp = new SensorStats();
            temp.ShowDialog();

            try
            {
                SerializeObject(loadedSensorData, "sensorDataStore.xml");
            }
            catch
            {
                MessageBox.Show("Error loading sensor data.", "Error");
            }

            updateSensorStatsDisplay();
        }

        /// <summary>
        /// Enables the calibration report path label and its two buttons only while cb_Report is
        /// checked.
        /// </summary>
        private void cb_Report_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_Report.Checked)
            {
                lbl_aqcCalFilePath.Enabled = true;
                btn_aqc_curvechange.Enabled = true;
                btn_openLocationCal.Enabled = true;
            }
            else
            {
                lbl_aqcCalFilePath.Enabled = false;
                btn_aqc_curvechange.Enabled = false;
                btn_openLocationCal.Enabled = false;
            }
        }

        /// <summary>
        /// Only records a Space key press on the connect button by setting spaceClickHandled. The
        /// flag is not read in this handler.
        /// </summary>
        private void btn_Connect_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                spaceClickHandled = true;
            }
        }

        /// <summary>
        /// Timer handler that updates three things on each tick: the PC clock label in invariant
        /// "yyyy/MM/dd HH:mm:ss", the countdown to the delayed start, and the status-bar elapsed
        /// and estimated run time.
        /// </summary>
        private void dateTimeUpdate_Tick(object sender, EventArgs e)
        {
            lbl_PC_Date.Text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);

            //update delay time
            TimeSpan startDelayTimeSpan = new DateTime(dt_DateTime.Value.Year, dt_DateTime.Value.Month, dt_DateTime.Value.Day, dt_Time.Value.Hour, dt_Time.Value.Minute, 0) - DateTime.Now;
            // The target takes its day from the date picker and its hour and minute from the time
            // picker, with seconds zeroed. Days are folded into hours, so 2 days 3 h 5 min shows
            // "51:05:00". Once the target has passed, every part is negative and D2 gives text
            // such as "-01".
            int startDelayTotalHours = (startDelayTimeSpan.Days * 24 + startDelayTimeSpan.Hours);

            lbl_delayRemaining.Text = "Remaining: " + startDelayTotalHours.ToString("D2") + ":" + startDelayTimeSpan.Minutes.ToString("D2") + ":" + startDelayTimeSpan.Seconds.ToString("D2");

            TimeSpan opTime = DateTime.Now - dt_operationTime;
            // The hours of the elapsed time are folded into the minutes, as in the estimate.
            int minElapsed = Math.Abs((int)opTime.TotalMinutes);
            // With 75 min 30.8 s elapsed, TotalMinutes 75.51 truncates to 75 and Seconds is 30,
            // shown as "75:30". Math.Abs keeps both positive if dt_operationTime lies in the
            // future.
            int secElapsed = Math.Abs(opTime.Seconds);

            int index = 0;
            // The reagent colour reported by the device picks the row of estAnalysisTime and
            // estCalTime: AB 0, B 1, G 2, Y 3, R 4. Any other colour stays at row 0. With no
            // device or no colour, the status text is left as it was.
            if (PECOD != null && PECOD.L100Range != null)
            {
                if (PECOD.L100Range == language.colour_AB)
                {
                    index = 0;
                }
                else if (PECOD.L100Range == language.colour_B)
                {
                    index = 1;
                }
                else if (PECOD.L100Range == language.colour_G)
                {
                    index = 2;
                }
                else if (PECOD.L100Range == language.colour_Y)
                {
                    index = 3;
                }
                else if (PECOD.L100Range == language.colour_R)
                {
                    index = 4;
                }

                var minEstimate = 0;
                var secEstimate = 0;
                if (PECOD.IsAnalyzing)
                {
                    // The estimate's hours are turned into minutes to match the elapsed format, so
                    // 1 h 5 min 20 s gives "65:20". PadLeft only pads to two digits, so longer
                    // runs simply show more digits.
                    minEstimate = (estAnalysisTime[index].Hour * 60) + estAnalysisTime[index].Minute;
                    secEstimate = estAnalysisTime[index].Second;

                    tssl_TimeRemains.Text = ("(Analysis) " + minElapsed.ToString().PadLeft(2, '0') + ":" + secElapsed.ToString().PadLeft(2, '0') + "/" + minEstimate.ToString().PadLeft(2, '0') + ":" + secEstimate.ToString().PadLeft(2, '0') + " | ");
                }
                else if (PECOD.IsCalibrating)
                {
                    minEstimate = (estCalTime[index].Hour * 60) + estCalTime[index].Minute;
                    secEstimate = estCalTime[index].Second;

                    tssl_TimeRemains.Text = ("(Calibration) " + minElapsed.ToString().PadLeft(2, '0') + ":" + secElapsed.ToString().PadLeft(2, '0') + "/" + minEstimate.ToString().PadLeft(2, '0') + ":" + secEstimate.ToString().PadLeft(2, '0') + " | ");
                }
                else
                {
                    tssl_TimeRemains.Text = "";
                }
            }
        }

        private void btn_pecod_date_Click(object sender, EventArgs e)
        {
            List<string[]> ListToSend = new List<string[]>();

            // Parameter 101 carries the PC clock text exactly as the timer last wrote it into
            // lbl_PC_Date. The write and check then run on a task, so the UI thread stays free
            // while the device answers.
            ListToSend.Add(new string[] { "controller", "101", lbl_PC_Date.Text });

            Task.Factory.StartNew(new Action(() =>
            {
                // The date is written first and then read back, so lbl_Date shows the new date.
                // The date key itself is excluded from the comparison.
                this.Invoke(new Action(() => pecodUIlock("doing", "Updating parameter(s)", "")));
                PECOD.setParameters(ListToSend);
                setParamFollowUp(ListToSend);
                this.Invoke(new Action(() => pecodUIlock("done")));
            }));
        }

        /// <summary>
        /// Runs off the UI thread after a write. It re-reads every parameter through
        /// getPeCODParams, which refreshes dict_parameters, then compares each sent value with its
        /// read-back value after trimming both. Keys absent from the read-back are skipped, and so
        /// are controller 0, 1, 100 and 101, so these never count as a mismatch. All mismatches are
        /// gathered into one message, shown once through Invoke.
        /// </summary>
        void setParamFollowUp(List<string[]> ListToCheck)
        {
            getPeCODParams();
            string issues = "";

            if (ListToCheck.Count > 0)
            {
                this.Invoke(new Action(() => lbl_pecodBusyMessage.Text = "Checking value change success"));
                foreach (string[] i in ListToCheck)
                {
                    string tempKey = i[0] + ":" + i[1];
                    if (dict_parameters.ContainsKey(tempKey))
                    {
                        if ((tempKey != "controller:101") && (tempKey != "controller:100") && (tempKey != "controller:0") && (tempKey != "controller:1"))
                        {
                            if (dict_parameters[tempKey].Trim() != i[2].Trim())
                            {
                                issues += "\n>" + tempKey + " attemped to set to: '" + i[2] + "' Read back as: '" + dict_parameters[tempKey] + "'";
                            }
                        }
                    }
                }
            }

            if (issues != "")
            {
                this.Invoke(new Action(() => MessageBox.Show("Parameter(s) read back differently than entered, please review:" + issues, "Parameter(s) read back differently than entered, please review:")));
            }
        }

        /// <summary>
        /// Reads all parameters from the device and redraws the parameter views. Callers start it
        /// on a task, so the UI stays responsive while PECOD.getParameters waits on the device, and
        /// each control change goes through Invoke. A reply is used only if the port is open, it
        /// has more than one entry, and its first entry is not "failure" or "timeout". Otherwise
        /// the views are rebuilt from an empty list.
        /// </summary>
        void getPeCODParams()
        {
            this.Invoke(new Action(() => pecodUIlock("doing", "Getting Parameters From PeCOD", "")));

            this.Invoke(new Action(() => dgv_pecodParams.Rows.Clear()));
            
            string tempSN = "";
            List<string[]> listFromPeCOD = new List<string[]>();
            if (PECOD.SP != null && PECOD.SP.IsOpen)
            {
                listFromPeCOD = PECOD.getParameters();
                if (listFromPeCOD != null && listFromPeCOD.Count > 1)
                {
                    if (listFromPeCOD[0][0] != "failure" && listFromPeCOD[0][0] != "timeout")
                    {
                        foreach (string[] i in listFromPeCOD)
                        {
                            string tempKey = i[0] + ":" + i[1];
                            // Entries are overwritten by key and never removed, so a failed or
                            // short read leaves earlier values in dict_parameters. controller:4
                            // carries the serial number used below.
                            dict_parameters[tempKey] = i[2];

                            if (tempKey == "controller:4")
                            {
                                tempSN = i[2];
                            }
                        }
                    }
                }
            }

            this.Invoke(new Action(() => colourChange()));

            this.Invoke(new Action(() => pecodUIlock("done")));
            this.Invoke(new Action(() => dgv_pecodParams.Refresh()));
            this.Invoke(new Action(() => dgv_pecodParams.ScrollBars = System.Windows.Forms.ScrollBars.None));
            this.Invoke(new Action(() => dgv_pecodParams.ScrollBars = System.Windows.Forms.ScrollBars.Both));

            // If PECOD.serialNumberConvert throws on the read serial, the value built by
            // fixSerialNum is stored under controller:4. The fifth reply entry is patched as well
            // when it is that key, so the grid shows the same value.
            this.Invoke(new Action(() =>
            {
                try
                {
                    PECOD.serialNumberConvert(tempSN);
                }
                catch (Exception)
                {
                    dict_parameters["controller:4"] = fixSerialNum();

                    if (listFromPeCOD != null && listFromPeCOD.Count > 4 && listFromPeCOD[4][0] == "controller" && listFromPeCOD[4][1] == "4")
                    {
                        listFromPeCOD[4][2] = dict_parameters["controller:4"];
                    }
                }
            }));

            // The common controls are updated first, then the grid is cleared again and refilled
            // from the same reply.
            this.Invoke(new Action(() => updatePeCODcommon(listFromPeCOD)));
            this.Invoke(new Action(() => dgv_pecodParams.Rows.Clear()));
            this.Invoke(new Action(() => updatePeCOD_dgv(listFromPeCOD)));
            this.Invoke(new Action(() => lbl_statusSerial.Text = PECOD.L100Serial));
        }

        /// <summary>
        /// Builds a serial string from PECOD.updateSerialNumber(). The character at index 4 is
        /// looked up among the letters A to L and becomes its 1-based position as two digits; a
        /// character not in that list gives "00". The result is "9", then the characters at indexes
        /// 3 and 5, then those two digits, then everything from index 7. For "0123C5678", 'C' gives
        /// "03" and the result is "9350378". The source must be at least 7 characters long, or
        /// Substring throws.
        /// </summary>
        string fixSerialNum()
        {
            string genSerial = PECOD.updateSerialNumber();

            List<String> listHexDigits = new List<String>() { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L" };

            string capturedHexDigit = genSerial.Substring(4, 1);
            int finalHexDigit = 0;
            for (int cT = 0; cT < listHexDigits.Count; cT++)
            {
                if (listHexDigits[cT] == capturedHexDigit)
                {
                    finalHexDigit = cT + 1;
                    break;
                }
            }

            string finalHexString = "0";

            // Positions below 10 get a leading zero, so 'C' gives "03" and 'K' gives "11".
            if (finalHexDigit < 10)
            {
                finalHexString += finalHexDigit;
            }
            else
            {
                finalHexString = finalHexDigit.ToString();
            }

            return "9" + genSerial.Substring(3, 1) + genSerial.Substring(5, 1) + finalHexString + genSerial.Substring(7);
        }

        /// <summary>
        /// Copies shared settings from a parameter list into the common controls. Controller 72
        /// selects the reagent and 73 the precision mode, each only when that exact text is among
        /// the combo box items. 101 goes to the date label and 25 to the target numeric box; other
        /// keys are ignored. Any exception, such as a value outside the numeric box's range, ends
        /// the loop early and shows the full exception text.
        /// </summary>
        void updatePeCODcommon(List<string[]> LIST)
        {
            try
            {
                if (LIST != null && LIST.Count() > 0)
                {
                    foreach (string[] i in LIST)
                    {
                        if (i[0] == "controller" && i[1] == "72")
                        {
                            if (cb_Reagent.Items.Contains(i[2]))
                            {
                                cb_Reagent.SelectedIndex = cb_Reagent.Items.IndexOf(i[2]);
                            }
                        }
                        else if (i[0] == "controller" && i[1] == "73")
                        {
                            if (combo_pecod_precision.Items.Contains(i[2]))
                            {
                                combo_pecod_precision.SelectedIndex = combo_pecod_precision.Items.IndexOf(i[2]);
                            }
                        }
                        else if (i[0] == "controller" && i[1] == "101")
                        {
                            lbl_Date.Text = i[2];
                        }
                        else if (i[0] == "controller" && i[1] == "25")
                        {
                            nud_pecod_targItem.Value = Convert.ToDecimal(i[2], CultureInfo.InvariantCulture);
                        }
                    }
                }

                // The serial label is set from PECOD.L100Serial even when the list is empty, and
                // cleared when there is no device or serial.
                if (PECOD != null && PECOD.L100Serial != null)
                {
                    lbl_commonSerial.Text = PECOD.L100Serial;
                }
                else
                {
                    lbl_commonSerial.Text = "";
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("error:\n" + ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the parameter grid from a reply list, adding a readable name and description to
        /// each row. Both lookups come from embedded text resources with lines
        /// "id|name|description". Lines with fewer than three fields are skipped, and a repeated id
        /// keeps its last line. Each row has the columns section, id, name, value, description, and
        /// button15_Click reads cells 0, 1 and 3 of that layout.
        /// </summary>
        void updatePeCOD_dgv(List<string[]> LIST)
        {
            try
            {
                Dictionary<string, string[]> dict_details_controller = new Dictionary<string, string[]>();
                Dictionary<string, string[]> dict_details_analyzer = new Dictionary<string, string[]>();

                var assembly = Assembly.GetExecutingAssembly();
                string resourceName_controller = "PeCODPro.Resources.param_controller.txt";
                string resourceName_analyzer = "PeCODPro.Resources.param_analyzer.txt";

                // If a resource is not found, GetManifestResourceStream returns null and the
                // StreamReader constructor throws. The outer catch reports it, and the grid is
                // left unfilled.
                using (Stream stream = assembly.GetManifestResourceStream(resourceName_controller))
                using (StreamReader reader = new StreamReader(stream))
                {
                    string result = reader.ReadToEnd();
                    if (result != "")
                    {
                        string[] splitTXT = result.Split('\n');

                        foreach (string i in splitTXT)
                        {
                            string[] splitLine = i.Split('|');
                            if (splitLine.Count() >= 3)
                            {
                                dict_details_controller[splitLine[0]] = new string[] { splitLine[1], splitLine[2] };
                            }
                        }
                    }
                }
                using (Stream stream = assembly.GetManifestResourceStream(resourceName_analyzer))
                using (StreamReader reader = new StreamReader(stream))
                {
                    string result = reader.ReadToEnd();
                    if (result != "")
                    {
                        string[] splitTXT = result.Split('\n');

                        foreach (string i in splitTXT)
                        {
                            string[] splitLine = i.Split('|');
                            if (splitLine.Count() >= 3)
                            {
                                dict_details_analyzer[splitLine[0]] = new string[] { splitLine[1], splitLine[2] };
                            }
                        }
                    }
                }

                dgv_pecodParams.Rows.Clear();
                if (LIST != null && LIST.Count > 0)
                {
                    foreach (string[] i in LIST)
                    {
                        string name = "Not Defined";
                        string desc = "Not Defined";

                        if (i != null && i.Count() >= 3)
                        {
                            // Entries whose section is neither controller nor analyzer, or whose
                            // id is unknown, still get a row, with name and description "Not
                            // Defined".
                            if (i[0] == "controller")
                            {
                                if (dict_details_controller.ContainsKey(i[1]) && dict_details_controller[i[1]].Count() >= 2)
                                {
                                    name = dict_details_controller[i[1]][0];
                                    desc = dict_details_controller[i[1]][1];
                                }
                            }
                            else if (i[0] == "analyzer")
                            {
                                if (dict_details_analyzer.ContainsKey(i[1]) && dict_details_analyzer[i[1]].Count() >= 2)
                                {
                                    name = dict_details_analyzer[i[1]][0];
                                    desc = dict_details_analyzer[i[1]][1];
                                }
                            }

                            dgv_pecodParams.Rows.Add(new object[] { i[0], i[1], name, i[2], desc });
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:\n" + ex.ToString());
            }

            dgv_pecodParams.Update();
        }

        /// <summary>
        /// Switches the form between busy and idle. "doing" disables the main tabs, communication
        /// and status boxes and the parameter controls, sets the wait cursor, blocks preference
        /// editing and shows the busy panel with the given texts. "doing_noblock" disables only the
        /// parameter controls and sets the wait cursor. "done" re-enables all of these plus
        /// gbDisplay and hides the panel. Other type strings change nothing. Callers off the UI
        /// thread reach it through Invoke.
        /// </summary>
        void pecodUIlock(string type, string labeltext = "", string sublabelText = "")
        {
            switch (type)
            {
                case "connecting":
                case "connected":
                case "disconnected":
                    break;
                case "doing_noblock":
                    Application.UseWaitCursor = true;
                    gb_Primes.Enabled = false;
                    gb_pecod_settingsDate.Enabled = false;
                    gb_pecod_settingsReagent.Enabled = false;
                    btn_pecod_settingsGetParams.Enabled = false;
                    tabControl_pecodParams.Enabled = false;
                    break;
                case "doing":
                    tc_main.Enabled = false;
                    gb_Comm.Enabled = false;
                    gb_mainStatus.Enabled = false;
                    
                    AllowPrefEdit = false;
                    
                    Application.UseWaitCursor = true;
                    gb_Primes.Enabled = false;
                    gb_pecod_settingsDate.Enabled = false;
                    gb_pecod_settingsReagent.Enabled = false;
                    btn_pecod_settingsGetParams.Enabled = false;
                    panel_updating.Visible = true;
                    lbl_pecodBusyMessage_header.Text = labeltext;
                    lbl_pecodBusyMessage.Text = sublabelText;
                    panel_updating.BringToFront();
                    tabControl_pecodParams.Enabled = false;
                    break;
                case "done":
                    tc_main.Enabled = true;
                    gb_Comm.Enabled = true;
                    gbDisplay.Enabled = true;
                    gb_mainStatus.Enabled = true;

                    AllowPrefEdit = true;

                    Application.UseWaitCursor = false;
                    gb_Primes.Enabled = true;
                    gb_pecod_settingsDate.Enabled = true;
                    gb_pecod_settingsReagent.Enabled = true;
                    btn_pecod_settingsGetParams.Enabled = true;
                    panel_updating.Visible = false;
                    panel_updating.SendToBack();
                    tabControl_pecodParams.Enabled = true;
                    break;
            }

        }

        /// <summary>
        /// Sends only controller parameter 25, taken from the target numeric box. It is formatted
        /// with the invariant culture, so 12.5 is sent as "12.5" whatever the PC's locale.
        /// updatePeCODcommon later writes the read-back value into the same box.
        /// </summary>
        private void btn_pecod_updateDate_Click(object sender, EventArgs e)
        {
            List<string[]> ListToSend = new List<string[]>();

            ListToSend.Add(new string[] { "controller", "25", nud_pecod_targItem.Value.ToString(CultureInfo.InvariantCulture) });

            Task.Factory.StartNew(new Action(() =>
            {
                this.Invoke(new Action(() => pecodUIlock("doing", "Updating parameter(s)", "")));
                PECOD.setParameters(ListToSend);
                setParamFollowUp(ListToSend);
                this.Invoke(new Action(() => pecodUIlock("done")));
            }));
        }

        /// <summary>
        /// Sends a whole reagent pack in one write. The selected reagent picks a row of
        /// ActivePreferences.multiPackArray, and the precision mode picks long or short times.
        /// Seven values plus the reagent and mode names make nine entries. For GREEN in RAPID mode,
        /// row 2 is used: columns 8 and 4 go to ids 22 and 23, and columns 6, 5, 2, 0 and 1 go to
        /// ids 24, 36, 39, 63 and 62.
        /// </summary>
        private void button11_Click_2(object sender, EventArgs e)
        {
            List<string[]> ListToSend = new List<string[]>();

            // Anything other than "RAPID" is treated as PRECISE. With no precision or no reagent
            // selected nothing is sent, as in the reagent and precision change handlers.
            if (combo_pecod_precision.SelectedItem == null || cb_Reagent.SelectedItem == null) { return; }
            bool useLongTimes = true;

            if (combo_pecod_precision.SelectedItem.ToString() == "PRECISE")
            {
                useLongTimes = true;
            }

            if (combo_pecod_precision.SelectedItem.ToString() == "RAPID")
            {
                useLongTimes = false;
            }

            int selectedReagent = 0;

            // Reagent names not listed here fall back to row 0, the ADV.BLUE row.
            switch (cb_Reagent.SelectedItem.ToString())
            {
                case "ADV.BLUE":
                    selectedReagent = 0;
                    break;
                case "BLUE":
                    selectedReagent = 1;
                    break;
                case "GREEN":
                    selectedReagent = 2;
                    break;
                case "YELLOW":
                    selectedReagent = 3;
                    break;
                case "RED":
                    selectedReagent = 4;
                    break;
            }

            if (useLongTimes == true)
            {
                ListToSend.Add(new string[] { "controller", "22", ActivePreferences.multiPackArray[selectedReagent, 7] }); //Burn In Time Long
                ListToSend.Add(new string[] { "controller", "23", ActivePreferences.multiPackArray[selectedReagent, 3] }); //Pre Burn Time Long
            }
            else
            {
                ListToSend.Add(new string[] { "controller", "22", ActivePreferences.multiPackArray[selectedReagent, 8] }); //Burn In Time Short
                ListToSend.Add(new string[] { "controller", "23", ActivePreferences.multiPackArray[selectedReagent, 4] }); //Pre Burn Time Short
            }
            ListToSend.Add(new string[] { "controller", "24", ActivePreferences.multiPackArray[selectedReagent, 6] }); //Burn Time
            ListToSend.Add(new string[] { "controller", "36", ActivePreferences.multiPackArray[selectedReagent, 5] }); //Min Burn Time
            ListToSend.Add(new string[] { "controller", "39", ActivePreferences.multiPackArray[selectedReagent, 2] }); //Over-range Multiplier
            // updatePecodParmRapReagent labels columns 0 and 1 as dilution ratio and reference
            // COD; here they are sent as ids 63 and 62.
            ListToSend.Add(new string[] { "controller", "63", ActivePreferences.multiPackArray[selectedReagent, 0] });
            ListToSend.Add(new string[] { "controller", "62", ActivePreferences.multiPackArray[selectedReagent, 1] });

            // The combo boxes' Text is sent, and updatePeCODcommon selects items by this same text
            // when it is read back.
            ListToSend.Add(new string[] { "controller", "72", cb_Reagent.Text }); //Reagent Type
            ListToSend.Add(new string[] { "controller", "73", combo_pecod_precision.Text }); //Precision Mode

            Task.Factory.StartNew(new Action(() =>
            {
                this.Invoke(new Action(() => pecodUIlock("doing", "Updating Parameter(s)", "")));
                PECOD.setParameters(ListToSend);
                setParamFollowUp(ListToSend);
                this.Invoke(new Action(() => pecodUIlock("done")));
            }));
        }

        private void combo_pecod_precision_SelectedIndexChanged(object sender, EventArgs e)
        {
            updatePecodParmRapReagent();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            updatePecodParmRapReagent();
        }

        /// <summary>
        /// Lists the selected reagent pack's values in lb_reagentPackMode, using the same row and
        /// long or short column choice as button11_Click_2, so the list shows what that button
        /// would send. With no reagent or no precision selected, the list is left untouched.
        /// </summary>
        void updatePecodParmRapReagent()
        {
            if (cb_Reagent.SelectedItem != null && combo_pecod_precision.SelectedItem != null)
            {
                bool useLongTimes = true;

                if (combo_pecod_precision.SelectedItem.ToString() == "PRECISE")
                {
                    useLongTimes = true;
                }

                if (combo_pecod_precision.SelectedItem.ToString() == "RAPID")
                {
                    useLongTimes = false;
                }

                lb_reagentPackMode.Items.Clear();

                int selectedReagent = 0;

                switch (cb_Reagent.SelectedItem.ToString())
                {
                    case "ADV.BLUE":
                        selectedReagent = 0;
                        break;
                    case "BLUE":
                        selectedReagent = 1;
                        break;
                    case "GREEN":
                        selectedReagent = 2;
                        break;
                    case "YELLOW":
                        selectedReagent = 3;
                        break;
                    case "RED":
                        selectedReagent = 4;
                        break;
                }

                lb_reagentPackMode.Items.Add("Dilution Ratio: " + ActivePreferences.multiPackArray[selectedReagent, 0]);
                lb_reagentPackMode.Items.Add("Reference COD:  " + ActivePreferences.multiPackArray[selectedReagent, 1]);
                lb_reagentPackMode.Items.Add("Over-range Multiplier: " + ActivePreferences.multiPackArray[selectedReagent, 2]); //Over-range Multiplier

                if (useLongTimes == true)
                {
                    lb_reagentPackMode.Items.Add("Pre-Burn Time: " + ActivePreferences.multiPackArray[selectedReagent, 3]); //Pre Burn Time Long
                }
                else
                {
                    lb_reagentPackMode.Items.Add("Pre-Burn Time: " + ActivePreferences.multiPackArray[selectedReagent, 4]); //Pre Burn Time Short
                }

                lb_reagentPackMode.Items.Add("Min. Burn Time: " + ActivePreferences.multiPackArray[selectedReagent, 5]); //Min Burn Time
                lb_reagentPackMode.Items.Add("Burn Time: " + ActivePreferences.multiPackArray[selectedReagent, 6]); //Burn Time

                if (useLongTimes == true)
                {
                    lb_reagentPackMode.Items.Add("Burn-In Time: " + ActivePreferences.multiPackArray[selectedReagent, 7]);  //Burn In Time Long
                }
                else
                {
                    lb_reagentPackMode.Items.Add("Burn-In Time: " + ActivePreferences.multiPackArray[selectedReagent, 8]);  //Burn In Time Short
                }
            }
        }

        /// <summary>
        /// Reads the parameters on a task so the UI thread stays free while the device replies.
        /// </summary>
        private void btn_pecod_settingsGetParams_Click(object sender, EventArgs e)
        {
            Task.Factory.StartNew(new Action(() => getPeCODParams()));
        }

        /// <summary>
        /// Exports the grid to a text file, one row per line as "section,id,value" from cells 0, 1
        /// and 3, with "\r\n" between rows and none after the last. loadPeCODparms reads the same
        /// layout back. Rows with fewer than four cells are skipped. The save dialog runs on the UI
        /// thread through Invoke while this task waits.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            Task.Factory.StartNew(new Action(() =>
            {
                this.Invoke(new Action(() => pecodUIlock("doing", "Updating parameter(s)", "")));

                if (dgv_pecodParams.Rows != null && dgv_pecodParams.Rows.Count > 0)
                {
                    String buildStringToSave = "";

                    foreach (DataGridViewRow rw in dgv_pecodParams.Rows)
                    {
                        if (rw.Cells.Count >= 4)
                        {
                            if (buildStringToSave != "")
                            {
                                buildStringToSave += "\r\n";
                            }
                            buildStringToSave += rw.Cells[0].Value.ToString() + "," + rw.Cells[1].Value.ToString() + "," + rw.Cells[3].Value.ToString();
                        }
                    }

                    if (buildStringToSave != "")
                    {
                        this.Invoke(new Action(() => lbl_pecodBusyMessage.Text = "Working..."));
                        this.Invoke(new Action(() => savePeCODparams(buildStringToSave)));
                    }
                }

                this.Invoke(new Action(() => pecodUIlock("done")));
            }));
        }

        /// <summary>
        /// Called on the UI thread, so its own Invoke runs immediately. Text is written only after
        /// OK, and File.WriteAllText replaces any existing file. A write error is shown in a
        /// message box, and the caller still goes on to unlock the UI.
        /// </summary>
        void savePeCODparams(string data)
        {
            string saveAsLocation = "";
            if (sfd_pecodParameters.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if ((saveAsLocation = sfd_pecodParameters.FileName) != null)
                    {
                        this.Invoke(new Action(() => lbl_pecodBusyMessage.Text = "Saving parameters to file"));
                        System.IO.File.WriteAllText(saveAsLocation, data);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error Saving file: " + ex.Message);
                }

            }
        }

        /// <summary>
        /// Lets the user pick a saved parameter file and returns each line split on commas, keeping
        /// only lines with at least three fields. A value that contained a comma becomes extra
        /// fields. Cancelling gives an empty list, and a read error gives whatever lines were read
        /// before it. The busy lock is set here but not released, so releasing it with
        /// pecodUIlock("done") falls to the caller.
        /// </summary>
        List<String[]> loadPeCODparms()
        {
            List<String[]> retList = new List<String[]>();

            String fileOpenLocation = "";

            if (ofd_pecodParameters.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if ((fileOpenLocation = ofd_pecodParameters.FileName) != null)
                    {
                        this.Invoke(new Action(() => pecodUIlock("doing", "Loading parameter(s)", "")));

                        using (StreamReader reader = new StreamReader(fileOpenLocation))
                        {
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                String[] brokenLine = line.Split(',');

                                if (brokenLine.Count() >= 3)
                                {
                                    retList.Add(brokenLine);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error Loading file: " + ex.Message);
                }
            }

            return retList;
        }
    }
}
