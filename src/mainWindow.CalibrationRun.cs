/*
 * Runs a calibration batch and keeps the main form's live plot, status text and stored calibration
 * data up to date. btn_Start_Click checks the ID, sensor and delay time, adds a Calibration batch
 * to calStore, locks the controls and starts calThreadJob on a background thread. That thread
 * calls runAutoCalNow at once or after a Task.Delay, then queues AQC_reset and
 * sampleGUI("finishBatch") on the UI thread. Methods called from worker threads re-post themselves
 * with BeginInvoke when InvokeRequired. Results go into the batch and into serialNumberCalData,
 * which is keyed by the serial label text and saved as XML through SerializeObject.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Net.WebSockets;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;
using dt = System.DateTime;
using System.Xml;
using PeCODPro.Resources;
using static PeCODPro.popupForm;
using PeCODPro.Properties;
using static System.Net.Mime.MediaTypeNames;
using System.Linq.Expressions;

namespace PeCODPro
    {
    public partial class mainWindow : Form
        {
    public void updatePlot(string[] data)
        {
            // invoke update on the correct thread

            if (InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so the worker does not wait for
                // the chart. The same array reference is handed over, not a copy.
                this.BeginInvoke(new del_plotUpdate(updatePlot), new object[] { data });
                return;
            }

            // Read once per call. It picks plain seconds or mm:ss text for the time boxes, and a
            // numeric or DateTime X value for series 1.
            bool xUnitSeconds = Settings.Default.set_livePlotXunitSeconds;

            // serialization
            if (data != null && data.Count() > 0 && data[0] == "reset")
            {
                // reset
                foreach (Series series in chart_main.Series)
                {
                    // The "reset" message clears every series before the axes are put back to a
                    // numeric seconds scale.
                    series.Points.Clear();
                }

                // useful references:
                // https://docs.microsoft.com/en-us/dotnet/api/system.windows.forms.datavisualization.charting.chartvaluetype?view=netframework-4.0
                // https://docs.microsoft.com/en-us/dotnet/api/system.windows.forms.datavisualization.charting.series.xvaluetype?view=netframework-4.0

                chart_main.ChartAreas[0].AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
                // "#.#" shows at most one decimal on the X labels, so 12.34 is labelled 12.3.
                chart_main.ChartAreas[0].AxisX.LabelStyle.Format = "#.#";
                chart_main.ChartAreas[0].AxisX.Title = "Time (s)";

                // These lines assume the chart has at least two series. The loop below sets the X
                // type on all of them again.
                chart_main.Series[0].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
                chart_main.Series[1].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;

                // Setting NaN puts the axis back to automatic limits. The recalculation applies
                // this to the now empty series.
                chart_main.ChartAreas[0].AxisX.Maximum = double.NaN;
                chart_main.ChartAreas[0].AxisX.Minimum = double.NaN;
                chart_main.ChartAreas[0].RecalculateAxesScale();

                foreach (Series series in chart_main.Series)
                {
                    series.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
                }
                // Returning here stops "reset" from reaching the numeric parse of data[0] below.
                return;
            }

            // A non-reset message needs at least eight entries: run time, Y value, curve time,
            // stage, port, diWdt, LED and previous I-term time. Parsing uses the invariant
            // culture, so "12.5" reads as 12.5 whatever the machine locale is. Non-numeric text
            // throws FormatException.
            double timestampAnalysisRun = Convert.ToDouble(data[0], CultureInfo.InvariantCulture); // time representing stage only
            double yAxisValue = Convert.ToDouble(data[1], CultureInfo.InvariantCulture);
            string curveTimeString = data[2];
            string stage = data[3];
            string port = data[4];
            string diWdt = data[5];
            string LED = data[6];
            string prevItermTime = data[7];

            // Seeds for the min/max scan below. The scan can only lower the minimum from 1,000,000
            // and only raise the maximum from 0.
            double yAxisMaximum = 0;
            double yAxisMinimum = 1000000;
            double xAxisMaximum = 0;
            double xAxisMinimum = 1000000;
            // Read here and read again just before the scroll check.
            double plotWindo = Convert.ToDouble(ud_plotWindo.Value, CultureInfo.InvariantCulture);

            double xAxisInterval = 0;
            double yAxisInterval = 0;

            // The run time is added to a fixed base date so the chart can take a DateTime X value.
            // For example, 75.5 s gives 00:01:15.5 on that date.
            DateTime runTimestampInDateTime = new DateTime(2000, 1, 1, 0, 0, 0);

            TimeSpan timeSpanFromStart = TimeSpan.FromSeconds(timestampAnalysisRun);

            runTimestampInDateTime = runTimestampInDateTime.Add(timeSpanFromStart);

            // update GUI elements
            txt_stage.Text = stage;
            txt_port.Text = port;
            // The Y value is shown with the invariant culture, so the decimal separator is always
            // a point.
            txt_Iterm.Text = yAxisValue.ToString(CultureInfo.InvariantCulture);
                text_diWdt.Text = diWdt;
                txt_LED.Text = LED;

                // In minute mode both boxes show the run time. curveTimeString is used only in
                // seconds mode.
                if (xUnitSeconds)
                {
                    txt_timeTotal.Text = timestampAnalysisRun.ToString(CultureInfo.InvariantCulture);
                    txt_timeCurve.Text = curveTimeString;
                }
                else
                {
                    // "mm\:ss\.f" shows minutes, seconds and tenths, so 75.5 s shows as 01:15.5.
                    // mm is the TimeSpan minutes part, so 3675.5 s also shows as 01:15.5.
                    txt_timeTotal.Text = timeSpanFromStart.ToString("mm\\:ss\\.f");
                    txt_timeCurve.Text = timeSpanFromStart.ToString("mm\\:ss\\.f");
                }

                // update GUI button for it's last term
                cb_setPoint.Text = "Prev. I Term (" + prevItermTime + ")";

                // update plot buffer offset
                SL.IntervalOffset = Convert.ToDouble(prevItermTime, CultureInfo.InvariantCulture);

                // if not serialization
                if (timestampAnalysisRun != 0)
                {
                    // This limit applies only to series 1. Convert.ToInt16 throws
                    // OverflowException for values above 32767.
                    int maxVal = Convert.ToInt16(ud_noisePlot.Value);

                    if (xUnitSeconds)
                    {
                        chart_main.Series[1].Points.AddXY(timestampAnalysisRun, yAxisValue);
                    }
                    else
                    {
                        // The chart stores a DateTime X value as an OLE Automation date, a number
                        // of days. In this mode the X min/max below is measured in days, not
                        // seconds.
                        chart_main.Series[1].Points.AddXY(runTimestampInDateTime, yAxisValue);
                    }

                    // The oldest points are removed from the front until the count fits. With a
                    // limit of 100 and 101 points, one point goes.
                    while (chart_main.Series[1].Points.Count() > maxVal)
                    {
                        chart_main.Series[1].Points.RemoveAt(0);
                    }

                    // The scan covers only the trimmed points of series 1, so the zoom follows the
                    // recent window.
                    foreach (DataPoint point in chart_main.Series[1].Points)
                    {
                        yAxisMinimum = Math.Min(yAxisMinimum, point.YValues[0]);
                        yAxisMaximum = Math.Max(yAxisMaximum, point.YValues[0]);
                        xAxisMinimum = Math.Min(xAxisMinimum, point.XValue);
                        xAxisMaximum = Math.Max(xAxisMaximum, point.XValue);
                    }

                    if (cb_noiseZoom.Checked)
                    {
                        // Each axis is padded by 1% of its span. For Y values from 10 to 20 the
                        // pad is 0.1, so the axis runs from 9.9 to 20.1.
                        yAxisInterval = Math.Abs(yAxisMaximum - yAxisMinimum) * 0.01;
                        xAxisInterval = Math.Abs(xAxisMaximum - xAxisMinimum) * 0.01;

                        // When all values are equal the span is zero, so these checks leave the
                        // previous limits in place instead of setting minimum equal to maximum.
                        if (yAxisMinimum < yAxisMaximum)
                        {
                            chart_main.ChartAreas[0].AxisY.Minimum = yAxisMinimum - yAxisInterval;
                        }
                        if (yAxisMaximum > yAxisMinimum)
                        {
                            chart_main.ChartAreas[0].AxisY.Maximum = yAxisMaximum + yAxisInterval;
                        }
                        if (xAxisMinimum < xAxisMaximum)
                        {
                            chart_main.ChartAreas[0].AxisX.Minimum = xAxisMinimum - xAxisInterval;
                        }
                        if (xAxisMaximum > xAxisMinimum)
                        {
                            chart_main.ChartAreas[0].AxisX.Maximum = xAxisMaximum + xAxisInterval;
                        }
                    }
                    else
                    {
                        // Without noise zoom, the X axis spans from 0 to the latest run time and
                        // the Y axis keeps whatever limits it had.
                        chart_main.ChartAreas[0].AxisX.Minimum = 0;
                        chart_main.ChartAreas[0].AxisX.Maximum = timestampAnalysisRun;
                    }

                    // Series 0 always gets the seconds value and is never trimmed here, so it
                    // holds the whole run.
                    chart_main.Series[0].Points.AddXY(timestampAnalysisRun, yAxisValue);

                    // handle plot updates
                    // scroll if windows are full
                    plotWindo = Convert.ToDouble(ud_plotWindo.Value, CultureInfo.InvariantCulture);
                    // Once the run passes the window length, the view is moved to show the last
                    // window. With a 60 s window at t = 75, the view starts at 15.
                    if ((timestampAnalysisRun > plotWindo) && cb_autoScroll.Checked)
                    {
                        chart_main.ChartAreas[0].AxisX.ScaleView.Position = (timestampAnalysisRun - plotWindo);
                    }
                }
            
        }
        private void btn_Connect_Click(object sender, EventArgs e)
        {
            // When spaceClickHandled is set, this click is swallowed once and the flag is cleared.
            if (spaceClickHandled)
            {
                spaceClickHandled = false;
                return;
            }

            // The button text picks the mode. peCODDisconnectItems sets it back to "Connect".
            if (btn_Connect.Text == "Connect") // connect op
            {
                if (combo_Port.SelectedItem == null)
                {
                    MessageBox.Show(language.err_selCOM1, language.err_selCOM2);
                    return;
                }

                string portName = "";
                if (combo_Port.SelectedItem != null)
                {
                    portName = combo_Port.GetItemText(combo_Port.SelectedItem);
                }

                lbl_CommStatus.Text = language.stat_conn1;

                // GetItemText can return an empty string for an item with empty text, so the name
                // is checked again after the null check.
                if (portName == "" || portName == null)
                {
                    MessageBox.Show(language.err_selCOM1, language.err_selCOM2);
                    return;
                }

                try
                {
                    // StartNew returns at once, so this catch only sees failures in starting the
                    // task. Exceptions thrown inside peCODSetupTasks stay on the returned Task.
                    Task.Factory.StartNew(() =>
                    {
                        peCODSetupTasks(portName);
                    });
                }
                catch(Exception ex)
                {
                    MessageBox.Show(language.err_selCOM3, language.err_selCOM2);
                }
            }
            else // disconnect op
            {
                peCODDisconnectItems();
            }
        }
        private void peCODDisconnectItems()
        {
            // Cancel is signalled before the device is disconnected. It sits outside the try, so
            // it happens even if disconnect then throws.
            peCODTokenSource.Cancel();

            try
            {
                PECOD.disconnect();
                // Until a new connection is made, code that reads PECOD, such as btn_Start_Click
                // reading L100Range, throws NullReferenceException.
                PECOD = null;

                UpdateText("Disconnected");

                checkBoxStateUpdate();

                // Restoring this text switches btn_Connect_Click back to its connect branch.
                btn_Connect.Text = "Connect";

                lbl_CommStatus.Text = "Disconnected";
                lbl_CommStatus.BackColor = System.Drawing.Color.Tomato;

                lbl_Colour.Text = "Not Connected";
                lbl_Colour.BackColor = SystemColors.ControlDark;

                combo_Port.Enabled = true; // enable the port selector

            }
            catch (Exception ee)
            {
                // If any step throws, the later UI steps are skipped. If disconnect itself throws,
                // PECOD keeps its value and the button keeps its old text.
                MessageBox.Show("Disconnect error:" + "\n\n" + ee.ToString(), "Disconnect Error");
            }
        }
        private void btn_ClearLog_Click(object sender, EventArgs e)
        {
            rtb_Status.Clear();
        }
        private void btn_Start_Click(object sender, EventArgs e)
        {
            endOp = false;


            // The date comes from one picker and the hour and minute from another, with seconds
            // set to zero. calThreadJob builds the same value again.
            DateTime timeSet = new DateTime(dt_DateTime.Value.Year,
                                            dt_DateTime.Value.Month,
                                            dt_DateTime.Value.Day,
                                            dt_Time.Value.Hour,
                                            dt_Time.Value.Minute, 0);

            // Captured before the prompts and stored as the batch's range.
            string currentRange = PECOD.L100Range;

            dt_operationTime = DateTime.Now;

            // check if sensors should be ignored
            if (!(Settings.Default.set_neverAskForSensor))
            {
                // if daily QCR or post sensor service, ask about sensor
                if ((rb_QCR_NewSensor.Checked == true) && !(Settings.Default.set_neverAskForSensor))
                {
                    // Yes opens SensorStats modally, then saves the sensor data and refreshes the
                    // display. A save failure only shows a message and the start continues.
                    if (MessageBox.Show("Would you like to update the current sensor #, for tracking purposes?" +
                        "\n" + "\n" + "Yes to update sensor." + "\n" + "No to skip", "New Sensor Regime",
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        SensorStats sensorStatsForm = new SensorStats();
                        sensorStatsForm.ShowDialog();

                        try              // persist on change
                        {
                            this.SerializeObject<SensorDataList>(loadedSensorData, "sensorDataStore.xml");
                        }
                        catch
                        {
                            MessageBox.Show("Error loading sensor data.", "Error");
                        }
                        updateSensorStatsDisplay();
                    }
                }
                else if (loadedSensorData.currentSensor.serialNum == -1)
                {
                    // A serial number of -1 is treated as no sensor. Answering No returns before
                    // any batch is added.
                    if (MessageBox.Show("No sensor specified!\nAre you sure you would like to continue?\n\nYes to Continue without a sensor specified.\nNo to Cancel", "Warning", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }
            }
         

            //Check if each cal ID (SLI #) is unique
            if (tb_CalID.Text == "")
            {
                // Only an empty ID is rejected. An ID of spaces passes.
                MessageBox.Show("Please enter a calibration ID!");
                return;
            }

            // IDs are compared by exact, case-sensitive string match against every stored batch.
            if (calStore.Count >= 1)
            {
                foreach (Calibration cal in calStore)
                {
                    if (tb_CalID.Text == cal.calID)       // batchIDfrom tb
                    {
                        MessageBox.Show("Calibration ID already used. Please enter a unique calibration ID!");
                        return;
                    }
                }
            }

            if (rb_delayNO.Checked == false)             // time of delay start for batch
            {
                // Compare > 0 means the time has already passed. If the user answers Yes,
                // calThreadJob makes the same comparison and starts at once. For example, a time
                // of 09:00 checked at 09:05 has passed.
                if (DateTime.Compare(DateTime.Now, timeSet) > 0)
                {
                    if (MessageBox.Show("Delay date/time allready passed." + "\n" + "Would you like to start immediately?" + "\n\n" + "Press Yes to start now, or No to Cancel.", language.msg_datetime4, MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }
            }

            // calibration indexing for new controls
            // placed at top because passing thresholds will be set here too
            int colourInt = 0;
            // The range string picks the row of dblArray_passingCrit, from 0 to 4. A range that
            // matches none of the colours stays at row 0. calThreadJob repeats this mapping.
            if (PECOD.L100Range == language.colour_AB)
            {
                colourInt = 0;
            }
            else if (PECOD.L100Range == language.colour_B)
            {
                colourInt = 1;
            }
            else if (PECOD.L100Range == language.colour_G)
            {
                colourInt = 2;
            }
            else if (PECOD.L100Range == language.colour_Y)
            {
                colourInt = 3;
            }
            else if (PECOD.L100Range == language.colour_R)
            {
                colourInt = 4;
            }

            // Columns 0 to 6 of the chosen row become passC, passCpm, passM, passMpm, passI,
            // passCOD and passCODpm, written with the invariant culture.
            calStore.Add(new Calibration { calID = tb_CalID.Text,
                calibrationsList = new List<PeCODPro.Cal>(),
                readbacksList = new List<PeCODPro.Sample>(),
                serial = lbl_statusSerial.Text,
                sensor = loadedSensorData.currentSensor.serialNum.ToString(),
                passC = dblArray_passingCrit[colourInt, 0].ToString(CultureInfo.InvariantCulture),
                passCpm = dblArray_passingCrit[colourInt, 1].ToString(CultureInfo.InvariantCulture),
                passM = dblArray_passingCrit[colourInt, 2].ToString(CultureInfo.InvariantCulture),
                passMpm = dblArray_passingCrit[colourInt, 3].ToString(CultureInfo.InvariantCulture),
                passI = dblArray_passingCrit[colourInt, 4].ToString(CultureInfo.InvariantCulture),
                passCOD = dblArray_passingCrit[colourInt, 5].ToString(CultureInfo.InvariantCulture),
                passCODpm = dblArray_passingCrit[colourInt, 6].ToString(CultureInfo.InvariantCulture),
                range = currentRange});
            // currentCal counts the batches added here, so calStore[currentCal - 1] is the new
            // batch as long as calStore is only added to at this point.
            currentCal += 1;

            cb_calMem.Items.Add(calStore[currentCal - 1].calID);
            // Index 0 is set first, then the item is set by ID, so the new batch ends up selected.
            cb_calMem.SelectedIndex = 0;
            cb_calMem.SelectedItem = calStore[currentCal - 1].calID;

            try
            {
                // A table failure is only logged. The run still starts.
                updateCalTable();
            }
            catch (Exception ee)
            {
                UpdateText("Error updating the calibration table: " + ee.Message);
            }

            // Passing false disables the start controls and enables Cancel for the rest of the
            // run.
            startQCR_lockout(false);
            rtb_Status.AppendText("\n" + DateTime.Now.ToString("yyyy/MM/dd/HH:mm:ss: ", CultureInfo.InvariantCulture) + language.stat_run2);

            endOp = false;
            // A background thread does not keep the process alive after the form closes.
            Thread calThread = new Thread(calThreadJob){IsBackground = true};
            calThread.Start();

            //Create a thread that will act as the queue during the calibration runs
        }

        private void startQCR_lockout(bool unlock) // starting button lockouts
        {
            // unlock = true re-enables the start and setup controls. Cancel and OperationLockout
            // always get the opposite state.
            AllowPrefEdit = unlock;

            btn_Start.Enabled = unlock;
            btn_Cancel.Enabled = !unlock;
            gb_Comm.Enabled = unlock;
            gbQCStartTime.Enabled = unlock;
            gb_postQC.Enabled = unlock;
            gb_QCroutine.Enabled = unlock;
            panel_Sample.Enabled = unlock;
            
            OperationLockout(!unlock);
            
            gb_Primes.Enabled = (unlock);
            b_mainCal.Enabled = (unlock);
            b_mainRB.Enabled = (unlock);
            btn_updateSensor.Enabled = (unlock);
            tsm_sensors.Enabled = (unlock);
            tsm_updates.Enabled = (unlock);
            gb_samSelectBatch.Enabled = (unlock);
            btn_pecod_settingsGetParams.Enabled = (unlock);
            btn_loadParamsFromFile.Enabled = (unlock);
            tabControl_pecodParams.Enabled = (unlock);
            btn_refreshLogs.Enabled = (unlock);
            btn_clearLogsFromPeCOD.Enabled = (unlock);
        }
        private void calThreadJob() //Thread Job
        {
            // Control values are read once here and passed to runAutoCalNow, so changing the
            // controls later does not affect this run.
            int numA = Convert.ToInt32(ud_PrimeNumA.Value, CultureInfo.InvariantCulture);
            int numB = Convert.ToInt32(ud_PrimeNumB.Value, CultureInfo.InvariantCulture);

            // Daily is 0, new sensor is 1 and QCR is 2. If none is checked, the type stays 0.
            int QCRtype = 0;
            if (rb_QCR_Daily.Checked == true)
            {
                QCRtype = 0;
            }
            else if (rb_QCR_NewSensor.Checked == true)
            {
                QCRtype = 1;
            }
            else if (rb_QCR_QCR.Checked == true)
            {
                QCRtype = 2;
            }
            bool report = cb_Report.Checked;
            bool curves = cb_aqcSaveCurves.Checked;

            // calibration indexing for new controls
            int colourNum = 0;
            // Same range-to-row mapping as btn_Start_Click. The two must stay in step so that the
            // criteria and the run use the same row.
            if (PECOD.L100Range == language.colour_AB)
            {
                colourNum = 0;
            }
            else if (PECOD.L100Range == language.colour_B)
            {
                colourNum = 1;
            }
            else if (PECOD.L100Range == language.colour_G)
            {
                colourNum = 2;
            }
            else if (PECOD.L100Range == language.colour_Y)
            {
                colourNum = 3;
            }
            else if (PECOD.L100Range == language.colour_R)
            {
                colourNum = 4;
            }

            // A new source each run. Its token is passed to ContinueWith, so cancelling it before
            // the delay ends stops the continuation from running, and the banner is not hidden by
            // it.
            delayedStartTokenSource = new CancellationTokenSource();

            DateTime timeSet = new DateTime(dt_DateTime.Value.Year,
                                            dt_DateTime.Value.Month,
                                            dt_DateTime.Value.Day,
                                            dt_Time.Value.Hour,
                                            dt_Time.Value.Minute, 0);
            DateTime dt_now = DateTime.Now;

            // The immediate branch runs the whole regime on this thread, then queues the form
            // reset on the UI thread.
            if (rb_delayNO.Checked == true || DateTime.Compare(dt_now, timeSet) > 0)
            {
                runAutoCalNow(numA, numB, QCRtype, report, curves, colourNum, calStore[currentCal - 1]);
                BeginInvoke(new Action(() =>
                {
                    AQC_reset(); // back buttons are reset here
                    sampleGUI("finishBatch");
                }));
            }
            else
            {
                bannerNotification("Awaiting Start At: " + timeSet.ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture), true);
                // The delay is positive or zero here because the check above found that now is not
                // after timeSet. The delay itself gets no token, only the continuation does.
                Task.Delay(timeSet - dt_now).ContinueWith(x =>
                {
                    bannerNotification("", false);
                    // calStore[currentCal - 1] is read when the delay ends, not when it was
                    // scheduled, so a batch added in between would be used instead. As after an
                    // immediate start, the form is reset once the run ends, and a failure is
                    // reported.
                    try
                    {
                        runAutoCalNow(numA, numB, QCRtype, report, curves, colourNum, calStore[currentCal - 1]);
                    }
                    catch (Exception ex)
                    {
                        UpdateText("Error running the regime: " + ex.Message);
                    }
                    BeginInvoke(new Action(() =>
                    {
                        AQC_reset(); // back buttons are reset here
                        sampleGUI("finishBatch");
                    }));
                }, delayedStartTokenSource.Token);    // time of delay start for batch

                // the controls are changed on the UI thread
                BeginInvoke(new Action(() =>
                {
                    ts_Label.Text = language.stat_SS + language.msg_datetime5 + timeSet.ToString("yyyy/MM/dd/HH:mm", CultureInfo.InvariantCulture) + language.msg_datetime6;
                    panel_Sample.Enabled = true;
                    OperationLockout(false);
                }));
            }
        }
        public void bannerNotification(string value, bool show = false)
        {
            // invoke update on the correct thread
            if (InvokeRequired)
            {
                this.BeginInvoke(new del_banner(bannerNotification), new object[] { value, show });
                return;
            }

            // Only the show flag is used here. true makes the delay panel visible and brings it in
            // front of other controls, and false hides it.
            if (show == true)
            {
                panel_delay.Visible = true;
                panel_delay.BringToFront();
            }
            else
            {
                panel_delay.Visible = false;
            }
        }
        public void UpdateText(string text) // updating miscellaneous status stuff
        {
            // invoke update on the correct thread
            if (InvokeRequired)
            {
                this.BeginInvoke(new statusOut(UpdateText), new object[] { text });   
                return;
            }

            // Each entry starts on a new line with a sortable timestamp in the format
            // "yyyy/MM/dd/HH:mm:ss: ".
            text = "\n" + DateTime.Now.ToString("yyyy/MM/dd/HH:mm:ss: ", CultureInfo.InvariantCulture) + text;
            rtb_Status.AppendText(text);
            // The label keeps the leading newline. The status strip copy has tabs and line breaks
            // removed so it stays on one line.
            lbl_mainStatus.Text = "Current Status: "+ text;
            ts_status.Text = "Current Status: " + Regex.Replace(text, @"\t|\n|\r", ""); ;
        }
        private void UpdateSampleStatus(string text, string colour) //mirrors sample status to status bar
        {
            // invoke update on the correct thread
            if (InvokeRequired)
            {
                this.BeginInvoke(new sampleStatusOut(UpdateSampleStatus), new object[] { text, colour });
                return;
            }

            lbl_sampleStatus.Text = text;

            // Colours are matched by exact lower-case name. Any other value changes the text but
            // keeps the previous background.
            if (colour == "green")
            {
                lbl_sampleStatus.BackColor = Color.ForestGreen;
            }
            else if (colour == "yellow")
            {
                lbl_sampleStatus.BackColor = Color.Gold;
            }
            else if (colour == "red")
            {
                lbl_sampleStatus.BackColor = Color.DarkRed;
            }
            else if (colour == "grey")
            {
                lbl_sampleStatus.BackColor = SystemColors.ControlDark;
            }
        }
        private void incSensor(string type)
        {
            // Any type other than "cal" or "analysis" changes no counter, but the list is still
            // synced and saved.
            if (type == "cal")
            {
                loadedSensorData.currentSensor.calNum += 1;
            }
            else if (type == "analysis")
            {
                loadedSensorData.currentSensor.analysisNum += 1;
            }

            // sync master list
            foreach (SensorData item in loadedSensorData.sensorList)
            {
                // Every entry with the current serial number gets both counters copied to it, so
                // duplicate entries stay the same.
                if (item.serialNum == loadedSensorData.currentSensor.serialNum)
                {
                    item.analysisNum = loadedSensorData.currentSensor.analysisNum;
                    item.calNum = loadedSensorData.currentSensor.calNum;
                }

            }

            try             // persist on change
            {
                // A save failure shows a message and the display still refreshes with the counts
                // held in memory.
                this.SerializeObject<SensorDataList>(loadedSensorData, "sensorDataStore.xml");
            }
            catch
            {
                MessageBox.Show("Error loading sensor data.", "Error");
            }
            updateSensorStatsDisplay();
        }
        private void thSafeCancel()
        {
            // invoke update on the correct thread
            if (InvokeRequired)
            {
                this.BeginInvoke(new del_thCancel(thSafeCancel));
                return;
            }

            // The button text is reset on the UI thread, then the form is reset and the sample
            // panel and operations are unlocked again.
            btn_Cancel.Text = Resources.language.btn_Reset;
            AQC_reset();
            panel_Sample.Enabled = true;
            OperationLockout(false);
        }
        
        private void progressBarToggle(bool marquee)
        {
            // invoke update on the correct thread
            if (InvokeRequired)
            {
                this.BeginInvoke(new del_progressBarToggle(progressBarToggle), new object[] { marquee });
                return;
            }

            // Marquee shows ongoing work of unknown length. Continuous goes back to the normal
            // bar.
            if (marquee == true)
            {
                ts_progbar.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                ts_progbar.Style = ProgressBarStyle.Continuous;
            }
        }
        /// <summary>
        /// Serialization failures are passed on to the caller's try/catch. A null object writes
        /// nothing.
        /// </summary>
        public void SerializeObject<T>(T serializableObject, string fileName)
        {
            // The type serialized is the runtime type from GetType, not T.
            if (serializableObject == null) { return; }

            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                XmlSerializer serializer = new XmlSerializer(serializableObject.GetType());
                using (MemoryStream stream = new MemoryStream())
                {
                    // The XML is built fully in memory before Save opens the file, so a serializer
                    // failure leaves an existing file untouched.
                    serializer.Serialize(stream, serializableObject);
                    stream.Position = 0;
                    xmlDocument.Load(stream);
                    xmlDocument.Save(fileName);
                    stream.Close();
                }
            }
            catch
            {
                // A bare throw rethrows the exception and keeps its original stack trace.
                throw;
            }
        }
        public T DeSerializeObject<T>(string fileName)
        {
            // A null or empty name returns default(T), which is null for the classes this form
            // stores.
            if (string.IsNullOrEmpty(fileName)) { return default(T); }

            T objectOut = default(T);
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // A null XmlResolver stops the load and the reader from resolving external
                // resources such as DTDs or entities.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(fileName);
                string xmlString = xmlDocument.OuterXml;
                using (StringReader read = new StringReader(xmlString))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    using (XmlReader reader = new XmlTextReader(read) { XmlResolver = null })
                    {
                        // The document is loaded, written back out as a string and parsed again by
                        // the serializer into T.
                        objectOut = (T)serializer.Deserialize(reader);
                        reader.Close();
                    }
                    read.Close();
                }
            }
            catch
            {
            }
            // Any failure, such as a missing file, bad XML or a type mismatch, is swallowed and
            // gives default(T). Callers cannot tell that apart from an empty name.
            return objectOut;
        }
        private void updateCalStored(string C_DT, string C_C, string C_M, string C_I, string C_Q,
                string RB_DT, string COD, string range = null, string passC = null, string passCpm = null,
                string passM = null, string passMpm = null, string passCOD = null, string passCODpm = null, string passIterm = null, string sensor = null)
        {
            // Entries are keyed by the serial label text, compared with serialNumber.ToString().
            string thisLSN = lbl_statusSerial.Text;
            Boolean found = false;

            if (serialNumberCalData == null)
                serialNumberCalData = new calStoreList { masterList = new List<calStorage>() };

            // A null argument leaves that field as it is. A non-null value, even "-", overwrites
            // it. Every matching entry is updated. LED is always overwritten from PECOD.LED.
            if (serialNumberCalData.masterList.Count() >= 1)
            {
                foreach (calStorage entry in serialNumberCalData.masterList)
                {
                    if (entry.serialNumber.ToString() == thisLSN)
                    {
                        found = true;

                        if (C_C != null) { entry.C = C_C; }
                        if (C_DT != null) { entry.cDateTime = C_DT; }
                        if (C_M != null) { entry.M = C_M; }
                        if (C_I != null) { entry.I = C_I; }
                        if (C_Q != null) { entry.Q = C_Q; }
                        entry.LED = PECOD.LED;
                        if (RB_DT != null) { entry.rbDateTime = RB_DT; }
                        if (COD != null) { entry.COD = COD; }
                        if (range != null) { entry.range = range; }
                        if (sensor != null) { entry.sensor = sensor; }
                        if (passC != null) { entry.passC = passC; }
                        if (passCpm != null) { entry.passCpm = passCpm; }
                        if (passM != null) { entry.passM = passM; }
                        if (passMpm != null) { entry.passMpm = passMpm; }
                        if (passCOD != null) { entry.passCOD = passCOD; }
                        if (passCODpm != null) { entry.passCODpm = passCODpm; }
                        if (passIterm != null) { entry.passIterm = passIterm; }
                    }
                }
            }
            // With no match, a new entry is created from the non-null arguments.
            if (!found)
            {
                calStorage calEntry = new calStorage();
                calEntry.serialNumber = thisLSN;

                if (C_C != null) { calEntry.C = C_C; }
                if (C_DT != null) { calEntry.cDateTime = C_DT; }
                if (C_M != null) { calEntry.M = C_M; }
                if (C_I != null) { calEntry.I = C_I; }
                if (C_Q != null) { calEntry.Q = C_Q; }
                calEntry.LED = PECOD.LED;
                if (RB_DT != null) { calEntry.rbDateTime = RB_DT; }
                if (COD != null) { calEntry.COD = COD; }
                if (range != null) { calEntry.range = range; }
                if (passC != null) { calEntry.passC = passC; }
                if (passCpm != null) { calEntry.passCpm = passCpm; }
                if (passM != null) { calEntry.passM = passM; }
                if (passMpm != null) { calEntry.passMpm = passMpm; }
                if (passCOD != null) { calEntry.passCOD = passCOD; }
                if (passCODpm != null) { calEntry.passCODpm = passCODpm; }
                if (passIterm != null) { calEntry.passIterm = passIterm; }
                if (sensor != null) { calEntry.sensor = sensor; }

                serialNumberCalData.masterList.Add(calEntry);
            }
            try
            {
                // A save failure shows a message box, and the in-memory list keeps the change.
                this.SerializeObject<calStoreList>(serialNumberCalData, "serialCalStore.xml");
            }
            catch
            {
                MessageBox.Show("Error saving calibration data.", "Error");
            }
            // The labels are refreshed from the list after each store.
            updateAssociatedCal();
        }
        private void updateAssociatedCal()
        {
            // invoke update on the correct thread
            if (InvokeRequired)
            {
                this.BeginInvoke(new del_updateAssCal(updateAssociatedCal));
                return;
            }

            string thisLSN = lbl_statusSerial.Text;
            if (serialNumberCalData != null)
            {
                foreach (calStorage entry in serialNumberCalData.masterList)
                {
                    // If several entries match, the last one wins. A null field leaves its label
                    // showing the old text.
                    if (entry.serialNumber.ToString() == thisLSN)
                    {
                        if (entry.cDateTime != null) { lbl_batchCalDate.Text = entry.cDateTime; }
                        if (entry.C != null) { lbl_batchC.Text = entry.C; }
                        if (entry.M != null) { lbl_batchM.Text = entry.M; }
                        if (entry.I != null) { lbl_batchI.Text = entry.I; }
                        if (entry.Q != null) { lbl_batchQ.Text = entry.Q; }
                        if (entry.rbDateTime != null) { lbl_batchRBDate.Text = entry.rbDateTime; }
                        if (entry.COD != null) { lbl_batchCOD.Text = entry.COD; }
                        if (entry.LED != null) { lbl_batchLED.Text = entry.LED; }
                    }
                }
            }
        }
        private void updateSensorData(string type, string serial, string range, string data)
        {
            //no file parsing, no combined file actions - already sent to XML
        }

        private string runCalibrationRelated(bool curves, Calibration calibrationBatch) //fresh calibration
        {
            string[] calResponse;
            string response = "failure";
            // Invoke waits, so the plot is reset before any new points from the instrument arrive.
            this.Invoke((Action)delegate { resetPlot(); });
            UpdateText("Starting calibration");
            // The sensor's calibration count goes up before the instrument is asked, so a call
            // that fails or throws is still counted.
            incSensor("cal");

            dt_operationTime = DateTime.Now;

            // This blocks until the instrument replies. calResponse[0] is the status and
            // calResponse[1] holds pipe-separated fields, at least nine of them, which are indexed
            // below.
            calResponse = PECOD.runActionGetResponse("calibrate", userCancelToken);

            UpdateText("Calibration complete");
            // Fewer than nine fields throws IndexOutOfRangeException at the first missing index.
            string[] responseFields = calResponse[1].Split('|');
            response = calResponse[0];

            updateSensorData("calibration", PECOD.L100Serial, PECOD.L100Range, responseFields[1]);

            if (curves == true)
            {
                try
                {
                    // The file is named from the calibration ID, "_Cal" and a local
                    // "_yyyyMMdd_HHmmss" stamp, with a .csv extension. The textbox is read through
                    // Invoke because this method runs on a worker thread.
                    saveCurveData(aqcCurvePath + "//" + (string)this.Invoke(new Func<string>(() => tb_CalID.Text)) + "_Cal" + System.DateTime.Now.ToString("_yyyyMMdd_HHmmss", CultureInfo.InvariantCulture) + ".csv");
                    UpdateText("Curve data saved");
                }
                catch
                {
                    UpdateText("Error saving curve data");
                }
            }

            Cal addedCal;
            // Num goes up before the ID is assigned, so the first calibration in a batch gets ID
            // "1".
            calibrationBatch.Num++;
            Cal cal = new Cal();
            cal.ID = calibrationBatch.Num.ToString(); // indicates this is cal i

            // Fields 0 to 2 are the r date, Qnet and I-term, 4 to 6 the z date, Qnet and I-term, 3
            // is M, 7 is C and 8 is LED.
            cal.C = responseFields[7]; //7
            cal.M = responseFields[3]; //3
            cal.LED = responseFields[8]; //8
            cal.zDateTime = responseFields[4]; //4
            cal.zIterm = responseFields[6]; //6
            cal.zQnet = responseFields[5]; //5
            cal.rDateTime = responseFields[0]; //0
            cal.rIterm = responseFields[2]; //2
            cal.rQnet = responseFields[1]; //1

            calibrationBatch.calibrationsList.Add(cal);

            // This is the same object that was just added. The stored record then takes its r
            // date, C, M, r I-term and r Qnet. The readback date and COD are written as "-", and
            // the pass criteria are left as they were.
            addedCal = calibrationBatch.calibrationsList[calibrationBatch.calibrationsList.Count - 1];

            //Apply calibration to serial number listing 
            this.updateCalStored(addedCal.rDateTime, addedCal.C, addedCal.M, addedCal.rIterm, addedCal.rQnet, "-", "-"); // the other stored fields stay

            updateCalTable();
            
            // Returns the instrument's status string from calResponse[0]. The initial "failure"
            // only remains if nothing is assigned before an exception.
            return response;
        }
    }
}
