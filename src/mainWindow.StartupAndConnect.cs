/*
 * Prepares the main window at startup and connects it to a PeCOD over a serial port.
 * loadStartupFiles reloads or upgrades the user settings, recovering from a corrupt settings file,
 * and reads three XML stores into fields. setValuesFromSettings copies those settings into the
 * controls. populateTablesAndCharts and createPeCODLogTables set up the chart and the column
 * layout of each report and log table. On connect, peCODSetupTasks creates a fresh PeCOD object,
 * subscribes to its events, opens the port and calls runPeCODConnect to fetch and check the device
 * parameters, sending control updates to the UI thread with Invoke; postConnect then switches the
 * controls to the connected state.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PeCODPro
{
    public partial class mainWindow : Form
    {
        /// <summary>
        /// Copies persisted user settings into controls and fields. Each auto-save checkbox also
        /// enables or disables its own path label and buttons, so those controls start in step with
        /// the checkbox.
        /// </summary>
        private void setValuesFromSettings()
        {
            // NumericUpDown.Value throws ArgumentOutOfRangeException if a stored value lies
            // outside the control's Minimum/Maximum, so the designer ranges must cover every saved
            // value.
            ud_PrimeNumA.Value = Properties.Settings.Default.set_QCprimeNumA;
            ud_PrimeNumB.Value = Properties.Settings.Default.set_QCprimeNumB;

            // The QC regime is stored as an integer: 1 checks Daily, 2 checks NewSensor and 3
            // checks QCR. Any other value checks none of them and leaves the designer defaults in
            // place.
            if (Properties.Settings.Default.set_QCRegime == 1) { rb_QCR_Daily.Checked = true; }
            else if (Properties.Settings.Default.set_QCRegime == 2) { rb_QCR_NewSensor.Checked = true; }
            else if (Properties.Settings.Default.set_QCRegime == 3) { rb_QCR_QCR.Checked = true; }

            // The enabled state of the report path label and its two buttons follows this
            // checkbox, so a disabled save option cannot have its location changed.
            cb_Report.Checked = Properties.Settings.Default.set_autoSaveCal;
            lbl_aqcCalFilePath.Enabled = cb_Report.Checked;
            btn_aqc_curvechange.Enabled = cb_Report.Checked;
            btn_openLocationCal.Enabled = cb_Report.Checked;
            cb_autoSaveBatch.Checked = Properties.Settings.Default.set_autoSaveBatch;

            cb_aqcSaveCurves.Checked = Properties.Settings.Default.set_QCcurves;
            lbl_AQCcurvePath.Enabled = cb_aqcSaveCurves.Checked;
            btn_aqc_reportchange.Enabled = cb_aqcSaveCurves.Checked;
            btn_openLocationCalCurve.Enabled = cb_aqcSaveCurves.Checked;

            cb_sampleSaveCurve.Checked = Properties.Settings.Default.set_SampleCurves;
            lbl_sampleCurvePath.Enabled = cb_sampleSaveCurve.Checked;
            btn_sampleChangeCurveDataLoc.Enabled = cb_sampleSaveCurve.Checked;

            // These path fields hold the save locations in memory; the labels above only have
            // their Enabled state set here.
            calFilePath = Properties.Settings.Default.set_saveCalPath;
            batchFilePath = Properties.Settings.Default.set_saveBatchPath;
            aqcCurvePath = Properties.Settings.Default.set_aqcCurvePath;
            sampleCurvePath = Properties.Settings.Default.set_sampleCurvePath;

            ud_samplePrePrime.Value = Properties.Settings.Default.set_SamplePrimes;
            ud_samplePrePrimeB.Value = Properties.Settings.Default.set_SamplePrimesB;

            tb_operator.Text = Properties.Settings.Default.set_Operator;

            // Both pickers start at the moment the window loads, not at any stored value.
            dt_DateTime.Value = DateTime.Now;
            dt_Time.Value = DateTime.Now;

            checkBoxStateUpdate();
            // The invariant culture keeps the ID in ASCII digits on every locale: "Cal_" followed
            // by eight date digits, an underscore and six time digits.
            tb_CalID.Text = "Cal_" + DateTime.Now.ToString("yyyyMMdd_HHmmss", System.Globalization.CultureInfo.InvariantCulture);

            // Simple view setting
            if (Properties.Settings.Default.set_useSimpleView == true)
            {
                // This is reached only when the setting is true, so simplifyView always receives
                // true here.
                simplifyView(Properties.Settings.Default.set_useSimpleView);
                simplifiedViewToolStripMenuItem.Checked = true;
            }

            // Both settings are comma-separated "mm:ss" lists. The loop bound comes from the
            // analysis list, so the calibration list must have at least as many entries, and
            // estAnalysisTime and estCalTime must be at least that long, or indexing throws.
            string[] estimatedTime = Properties.Settings.Default.set_timeEstAnalysis.Split(',');
            string[] calEST = Properties.Settings.Default.set_timeEstCalibration.Split(',');

            for (int i = 0; i < estimatedTime.Count(); i++) // extract from list to arrays.
            {
                // ParseExact with "mm:ss" needs two-digit minutes and seconds. For example,
                // "05:30" yields a DateTime whose Minute is 5, Second is 30 and Hour is 0, so only
                // the minute and second parts carry the estimate.
                estAnalysisTime[i] = DateTime.ParseExact(estimatedTime[i], "mm:ss", null);
                estCalTime[i] = DateTime.ParseExact(calEST[i], "mm:ss", null);
            }
        }
        /// <summary>
        /// load programs start up settings if available.
        /// </summary>
        private void loadStartupFiles()
        {
            // Reload re-reads the user settings file, and a corrupt file surfaces here as a
            // ConfigurationErrorsException.
            try
            {
                Properties.Settings.Default.Reload(); // Load stored settings.
                                                      // Get settings from a previous version of the program if required.
                if (Properties.Settings.Default.UpgradeRequired) // If you upgraded the program, but retain the settings, it will load settings from the previous version.
                {
                    // When UpgradeRequired is true, Upgrade copies the values saved by the
                    // previous version. The flag is then cleared and saved so the copy happens
                    // only once after an install.
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.UpgradeRequired = false;
                    Properties.Settings.Default.Save();
                }
                // The report checkbox is refreshed from the freshly reloaded settings.
                cb_Report.Checked = Properties.Settings.Default.set_autoSaveCal;
            }
            catch (ConfigurationErrorsException ex)
            {
                // The cast assumes the inner exception is also a ConfigurationErrorsException,
                // since that is the one carrying the path of the unreadable file.
                string filename = ((ConfigurationErrorsException)ex.InnerException).Filename;
                if (MessageBox.Show("User settings file has become corrupted! This may have been caused by the program closing in an unexpected way (crash/power failure).\n" + "\n" +
                                       "User settings must cleared and reset to default values to run the program.\n" + "\n" +
                                       "Would you like to clear the corrupted file and return to default settings?.\n" +
                                       "  Click Yes to restore and continue.\n" +
                                       "  Click No to close with no change.", "Corrupt user settings", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Deleting the file lets the next start fall back to default settings.
                    // Application.Restart launches a new instance, and Environment.Exit then ends
                    // this one at once so it does not carry on with broken settings.
                    File.Delete(filename);
                    Application.Restart();
                    Environment.Exit(0);
                }
                else
                {
                    // On No, Application.Exit alone would let startup continue, so the
                    // Environment.Exit below forces the process to end on either branch.
                    Application.Exit();
                }
                Environment.Exit(0);
            }
            #region correlation : storedCorrelations.xml
            try
            {
                // DeSerializeObject can return null, so it is replaced with an empty list that
                // later code can add to. The two table-format fields are read inside the same try
                // block, so they stay unassigned if deserialization throws.
                availableCorrelations = DeSerializeObject<List<multiPoint>>("storedCorrelations.xml");
                if (availableCorrelations == null)
                {
                    availableCorrelations = new List<multiPoint>();
                }

                currentSampletable = Properties.Settings.Default.set_sampleTableFormat;
                currentQCtable = Properties.Settings.Default.set_QCRtableFormat;
            }
            catch (Exception)
            {
                MessageBox.Show("Error loading correlation data.", "Error Loading File");
            }
            #endregion
            #region load serial number : serialCalStore.xml
            try
            {
                // Same null fallback: an empty masterList is created. If deserialization throws,
                // the message is shown and serialNumberCalData keeps whatever value it already
                // had.
                serialNumberCalData = DeSerializeObject<calStoreList>("serialCalStore.xml");
                if (serialNumberCalData == null)
                {
                    serialNumberCalData = new calStoreList()
                    {
                        masterList = new List<calStorage>()
                    };
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error loading historical PeCOD calibration data.", "Error Loading File");
            }
            #endregion
            #region sensor data : sensorDataStore.xml
            try
            {
                // A null result is replaced by a new store holding an empty sensor list and a
                // blank current sensor.
                loadedSensorData = DeSerializeObject<SensorDataList>("sensorDataStore.xml");
                if (loadedSensorData == null)
                {
                    loadedSensorData = new SensorDataList()
                    {
                        sensorList = new List<SensorData>(),
                        currentSensor = new SensorData()
                    };
                }
            }
            catch (Exception)
            {
                // On an exception the current loadedSensorData is written back under the same file
                // name, creating the file again. The user sees a message only when that write also
                // fails.
                try // cannot find file or error. Create a new one.
                {
                    SerializeObject<SensorDataList>(loadedSensorData, "sensorDataStore.xml");
                }
                catch
                {
                    MessageBox.Show("Error loading sensor data.", "Error");
                }
            }
            // The sensor statistics are redrawn whatever the outcome of the three loads above.
            updateSensorStatsDisplay();
            #endregion
        }
        /// <summary>
        /// Configures the live chart's axes and reference line, then defines the sample and QC
        /// report table columns before applying each saved column format.
        /// </summary>
        private void populateTablesAndCharts()
        {
            // The X view is as wide as ud_plotWindo, and each scroll button moves by the same
            // amount. For example, a value of 60 shows x from 0 to 60, and one click shifts the
            // view to 60 to 120.
            chart_main.ChartAreas[0].AxisX.ScaleView.Zoomable = true; // allows charts to be scrolled and zoomed
            chart_main.ChartAreas[0].AxisX.ScrollBar.ButtonStyle = ScrollBarButtonStyles.SmallScroll; // scroll bar at bottom of chart.
            chart_main.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = Convert.ToDouble(ud_plotWindo.Value, System.Globalization.CultureInfo.InvariantCulture);
            // AutoScroll makes the cursor scroll the view when it moves past the visible range.
            chart_main.ChartAreas[0].CursorX.AutoScroll = true; // scrolls to max points by zooming view.
            chart_main.ChartAreas[0].AxisX.ScaleView.Size = Convert.ToDouble(ud_plotWindo.Value, System.Globalization.CultureInfo.InvariantCulture);
            chart_main.ChartAreas[0].AxisX.ScaleView.Position = 0.0d;
            // The "#.#" custom format shows axis labels with at most one decimal place.
            chart_main.ChartAreas[0].AxisX.LabelStyle.Format = "#.#";
            chart_main.ChartAreas[0].AxisY.LabelStyle.Format = "#.#";
            // The Y axis maximum is fixed from ud_ItermMax here rather than scaling to the data.
            chart_main.ChartAreas[0].AxisY.Maximum = Convert.ToDouble(ud_ItermMax.Value, System.Globalization.CultureInfo.InvariantCulture);
            // A strip line of zero width draws only its border, so SL appears as a 1-pixel crimson
            // horizontal line at the IntervalOffset value, which is 0 here.
            SL.StripWidth = 0;
            SL.StripWidth = 0;
            SL.BorderColor = Color.Crimson;
            SL.BorderWidth = 1;
            SL.BorderDashStyle = ChartDashStyle.Solid;
            SL.IntervalOffset = 0;
            SL.BackColor = Color.Crimson;
            chart_main.ChartAreas[0].AxisY.StripLines.Add(SL);

            #region Sample Report
            // The column order of the sample report follows the Add calls below;
            // updateSampleTableColumns then applies the saved format to this full set.
            DataColumn dayAndTime = new DataColumn("Date/Time");
            DataColumn dtSample = new DataColumn("Sample ID");
            DataColumn dtqNet = new DataColumn("Qnet");
            DataColumn dtcod = new DataColumn("COD");
            DataColumn dtdf = new DataColumn("D.F.");
            DataColumn dtcodxDf = new DataColumn("COD*(D.F.)");
            DataColumn dtIterm = new DataColumn("Iterm");
            DataColumn cal = new DataColumn("Cal.");
            DataColumn problemStages = new DataColumn("Error Description");
            DT_SampleReport.Columns.Add(dayAndTime);
            DT_SampleReport.Columns.Add(dtSample);
            DT_SampleReport.Columns.Add(dtqNet);
            DT_SampleReport.Columns.Add(dtcod);
            DT_SampleReport.Columns.Add(dtdf);
            DT_SampleReport.Columns.Add(dtcodxDf);
            DT_SampleReport.Columns.Add(dtIterm);
            DT_SampleReport.Columns.Add(cal);
            DT_SampleReport.Columns.Add(problemStages);
            updateSampleTableColumns(Properties.Settings.Default.set_sampleTableFormat);
            // Copying cells from these grids also copies the header text, so pasted data keeps its
            // column names.
            dgv_samples.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dgv_logs.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            #endregion
            #region QC report
            // The Add calls put LED before COD, so the table order is Date/Time, Type, M, C, LED,
            // COD, Qnet, Iterm, which differs from the order the columns are declared in.
            DataColumn qcc_day_time = new DataColumn("Date/Time");
            DataColumn qcc_type = new DataColumn("Type");
            DataColumn qcc_m = new DataColumn("M");
            DataColumn qcc_c = new DataColumn("C");
            DataColumn qcc_cod = new DataColumn("COD");
            DataColumn qcc_led = new DataColumn("LED");
            DataColumn qcc_qnet = new DataColumn("Qnet");
            DataColumn qcc_iterm = new DataColumn("Iterm");
            DT_QC_Report.Columns.Add(qcc_day_time);
            DT_QC_Report.Columns.Add(qcc_type);
            DT_QC_Report.Columns.Add(qcc_m);
            DT_QC_Report.Columns.Add(qcc_c);
            DT_QC_Report.Columns.Add(qcc_led);
            DT_QC_Report.Columns.Add(qcc_cod);
            DT_QC_Report.Columns.Add(qcc_qnet);
            DT_QC_Report.Columns.Add(qcc_iterm);
            updateQCTableColumns(Properties.Settings.Default.set_QCRtableFormat);
            dgv_CR.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            #endregion
        }
        /// <summary>
        /// Builds four log schemas in which every column is a string. The primary and secondary
        /// tables are identical; the calibration table replaces Sample with Calibration and COD
        /// with M/C; the event table has five columns. DataTable throws DuplicateNameException on a
        /// repeated column name, so this must run only once per set of tables.
        /// </summary>
        private void createPeCODLogTables()
        {
            DT_logs_primary.Columns.Add("Replicate", typeof(string));
            DT_logs_primary.Columns.Add("Sample", typeof(string));
            DT_logs_primary.Columns.Add("Date/Time", typeof(string));
            DT_logs_primary.Columns.Add("Fluid", typeof(string));
            DT_logs_primary.Columns.Add("Mode", typeof(string));
            DT_logs_primary.Columns.Add("Error", typeof(string));
            DT_logs_primary.Columns.Add("Qnet", typeof(string));
            DT_logs_primary.Columns.Add("COD", typeof(string));
            DT_logs_primary.Columns.Add("SD", typeof(string));
            DT_logs_primary.Columns.Add("BOD", typeof(string));
            DT_logs_primary.Columns.Add("Qtotal", typeof(string));
            DT_logs_primary.Columns.Add("Duration", typeof(string));
            DT_logs_primary.Columns.Add("Iterm", typeof(string));
            DT_logs_primary.Columns.Add("Imax", typeof(string));
            DT_logs_primary.Columns.Add("Imax Time", typeof(string));
            DT_logs_primary.Columns.Add("diw/dt", typeof(string));
            DT_logs_primary.Columns.Add("dith/dt", typeof(string));
            DT_logs_primary.Columns.Add("Description", typeof(string));

            DT_logs_secondary.Columns.Add("Replicate", typeof(string));
            DT_logs_secondary.Columns.Add("Sample", typeof(string));
            DT_logs_secondary.Columns.Add("Date/Time", typeof(string));
            DT_logs_secondary.Columns.Add("Fluid", typeof(string));
            DT_logs_secondary.Columns.Add("Mode", typeof(string));
            DT_logs_secondary.Columns.Add("Error", typeof(string));
            DT_logs_secondary.Columns.Add("Qnet", typeof(string));
            DT_logs_secondary.Columns.Add("COD", typeof(string));
            DT_logs_secondary.Columns.Add("SD", typeof(string));
            DT_logs_secondary.Columns.Add("BOD", typeof(string));
            DT_logs_secondary.Columns.Add("Qtotal", typeof(string));
            DT_logs_secondary.Columns.Add("Duration", typeof(string));
            DT_logs_secondary.Columns.Add("Iterm", typeof(string));
            DT_logs_secondary.Columns.Add("Imax", typeof(string));
            DT_logs_secondary.Columns.Add("Imax Time", typeof(string));
            DT_logs_secondary.Columns.Add("diw/dt", typeof(string));
            DT_logs_secondary.Columns.Add("dith/dt", typeof(string));
            DT_logs_secondary.Columns.Add("Description", typeof(string));

            DT_logs_calibration.Columns.Add("Replicate", typeof(string));
            DT_logs_calibration.Columns.Add("Calibration", typeof(string));
            DT_logs_calibration.Columns.Add("Date/Time", typeof(string));
            DT_logs_calibration.Columns.Add("Fluid", typeof(string));
            DT_logs_calibration.Columns.Add("Mode", typeof(string));
            DT_logs_calibration.Columns.Add("Error", typeof(string));
            DT_logs_calibration.Columns.Add("Qnet", typeof(string));
            DT_logs_calibration.Columns.Add("M/C", typeof(string));
            DT_logs_calibration.Columns.Add("SD", typeof(string));
            DT_logs_calibration.Columns.Add("BOD", typeof(string));
            DT_logs_calibration.Columns.Add("Qtotal", typeof(string));
            DT_logs_calibration.Columns.Add("Duration", typeof(string));
            DT_logs_calibration.Columns.Add("Iterm", typeof(string));
            DT_logs_calibration.Columns.Add("Imax", typeof(string));
            DT_logs_calibration.Columns.Add("Imax Time", typeof(string));
            DT_logs_calibration.Columns.Add("diw/dt", typeof(string));
            DT_logs_calibration.Columns.Add("dith/dt", typeof(string));
            DT_logs_calibration.Columns.Add("Description", typeof(string));

            DT_logs_event.Columns.Add("Instance", typeof(string));
            DT_logs_event.Columns.Add("Date/Time", typeof(string));
            DT_logs_event.Columns.Add("Code", typeof(string));
            DT_logs_event.Columns.Add("Data", typeof(string));
            DT_logs_event.Columns.Add("Description", typeof(string));
        }
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Take a string of text and update the display at the bottom/main window of the screen. This is functional to any thread. Uses private function with a delegate to allow.
        /// </summary>
        /// <param name="updateText">The text one wants to update the main window status with.</param>      
        private void updateMainStatus(string updateText)
        {
            // BeginInvoke posts the call to the UI thread and returns without waiting, so a worker
            // thread is never held up. The re-entered call finds InvokeRequired false and sets the
            // label.
            if (InvokeRequired)
            {
                BeginInvoke(new del_UpdateGUI(updateMainStatus), new object[] { updateText });
                return;
            }
            lbl_mainStatus.Text = "Status: " + updateText;
        }
        /// <summary>
        /// On click of the list of available USB ports. Scan and update the list.
        /// </summary>
        private void combo_Port_Click(object sender, EventArgs e)
        {
            // The list is cleared and refilled on each click, so ports that were unplugged
            // disappear and none is listed twice.
            combo_Port.Items.Clear();
            foreach (string portName in SerialPort.GetPortNames())
            {
                combo_Port.Items.Add(portName); // update list (manual press)
            }
        }
        /// <summary>
        /// Attempts to connect to a PeCOD and fetches its parameters.
        /// 
        /// This is a time consuming process, and threads must be used to separate GUI process from PeCOD process.
        /// </summary>
        /// <param name="port"> port given for connection. </param>
        /// <param name="name"> PeCOD auto generate name </param>
        private bool runPeCODConnect(string port, string name)
        {
            // Returns true only when the port is open, more than one parameter entry came back and
            // the first entry's key is neither "failure" nor "timeout". The UI is updated only in
            // that case.
            if (PECOD == null || PECOD.SP == null)
            {
                return false;
            }
            if (PECOD.SP.IsOpen)
            {
                // Invoke blocks this worker until the label has changed on the UI thread, so the
                // message is visible before the slow getParameters call starts.
                Invoke(new Action(() => { lbl_pecodBusyMessage.Text = "Getting parameters..."; }));
                List<string[]> parametersFromPeCOD = PECOD.getParameters();

                if (parametersFromPeCOD != null && parametersFromPeCOD.Count > 1)
                {
                    if (parametersFromPeCOD[0][0] != "failure" && parametersFromPeCOD[0][0] != "timeout")
                    {
                        foreach (string[] pair in parametersFromPeCOD)
                        {
                            // Each entry is read as [group, index, value] and stored under the key
                            // "group:index". For example, ["controller", "4", v] becomes
                            // dict_parameters["controller:4"] = v, and a later entry with the same
                            // key overwrites an earlier one.
                            string parameterKey = pair[0] + ":" + pair[1];
                            dict_parameters[parameterKey] = pair[2];
                        }
                        // The wait cursor is turned off while the serial number is converted and
                        // turned back on afterwards.
                        Invoke(new Action(() => { Application.UseWaitCursor = false; }));
                        Invoke(new Action(() =>
                        {
                            try
                            {
                                // If serialNumberConvert throws, the stored serial is replaced
                                // with fixSerialNum's result. When list entry 4 is that same
                                // controller:4 parameter, the list copy is patched too, so
                                // updatePeCODcommon and updatePeCOD_dgv show the corrected value.
                                PECOD.serialNumberConvert(dict_parameters["controller:4"]);
                            }
                            catch (Exception)
                            {
                                dict_parameters["controller:4"] = fixSerialNum();
                                if (parametersFromPeCOD[4][0] == "controller" && parametersFromPeCOD[4][1] == "4")
                                {
                                    parametersFromPeCOD[4][2] = dict_parameters["controller:4"];
                                }
                            }
                        }));
                        Invoke(new Action(() => { Application.UseWaitCursor = true; }));
                        // L100Serial is read only after the conversion step above, so the label
                        // reflects the converted or replaced serial.
                        Invoke(new Action(() => { lbl_statusSerial.Text = PECOD.L100Serial; }));
                        Invoke(new Action(() => { updatePeCODcommon(parametersFromPeCOD); }));
                        Invoke(new Action(() => { updatePeCOD_dgv(parametersFromPeCOD); }));
                        Invoke(new Action(() => { colourChange(); }));
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// After attempt to connect once successul. Update the relavent tabs.
        /// </summary>
        private void postConnect()
        {
            // Runs on the UI thread, either after a successful parameter fetch or when the user
            // chooses to continue despite a failed check. It turns the connect button into
            // Disconnect and locks port selection.
            UpdateText(PeCODPro.Resources.language.stat_com1);
            checkBoxStateUpdate();
            btn_Connect.Text = "Disconnect";
            lbl_CommStatus.Text = "Connected";
            lbl_CommStatus.BackColor = Color.MediumSeaGreen;
            combo_Port.Enabled = false;
        }
        /// <summary>
        /// Update what is written/read from the PeCOD in the serial window.
        /// </summary>
        /// <param name="data"> a line that is read or written by the PeCOD. </param>
        private void updateSerialDataLog(string[] data)
        {
            // Only element 0 (the direction) and element 2 (the text) are used. Entries whose
            // direction is neither "in" nor "out" are ignored.
            if (data[0] == "in")
            {
                SerialDataForm.updateTextRead(data[2]);
            }
            else if (data[0] == "out")
            {
                SerialDataForm.updateTextWrite(data[2]);
            }
        }
        /// <summary>
        /// For updating the main window with an important message the user may need.
        /// </summary>
        /// <param name="data"> the message to be logged</param>
        private void emailLog(string data)
        {
            // Routes the message to the same UpdateText output as the other status messages.
            UpdateText(data);
        }
        /// <summary>
        /// Collection of tasks for a standard PeCOD connection. Used to unlock UI updates and sequence the events correctly.
        /// </summary>
        private void peCODSetupTasks(string port)
        {
            // A new PeCOD object is created on every connect attempt and shared with the serial
            // window. The verbose flag is copied once here, so toggling the checkbox later does
            // not change this instance.
            Invoke(new Action(() => { pecodUIlock("doing", "Connecting...", ""); }));

            PECOD = new PeCOD();
            SerialDataForm.PECOD = PECOD;
            if (SerialDataForm.cb_verbose.Checked == true)
            {
                PECOD.verboseSerialLogging = true;
            }
            
            // PECOD Events:
            PECOD.GotLogFromPeCOD += incrementLogCounter;
            PECOD.GotParameterFromPeCOD += incrementParamCounter;
            PECOD.GotDisplayLineFromPeCOD += updateDisplay;
            PECOD.GotLivePlotPoint += updatePlot;
            PECOD.GotCommand += updateSerialDataLog;

            PECOD.Port = port;
            Invoke(new Action(() => { pecodUIlock("doing", "Connecting...", "Connecting: Opening port " + port); }));
            UpdateText("Opening serial connection at: " + port);
            // There are three outcomes. If the port fails to open, the user gets a message and the
            // device is disconnected. If the port opens but the parameter check fails, the user
            // may continue into postConnect or have the device disconnected. On success
            // postConnect runs.
            if (PECOD.connect())
            {
                UpdateText(port + " connected");
                Invoke(new Action(() => { pecodUIlock("doing", "Connecting: Getting PeCOD Parameters...", ""); }));
                UpdateText("Requesting parameters from PeCOD to verify connection.");
                if (runPeCODConnect(PECOD.Port, PECOD.Name))
                {
                    UpdateText("Got expected response to parameter fetch request.");
                    Invoke(new Action(() => { postConnect(); }));
                }
                else
                {// Standard connection error:
                    UpdateText("Inappropriate response to parameter fetch request. ");
                    if (MessageBox.Show("Could not connect to PeCOD at port: " + PECOD.Port + "\n" + "\n" +
                        "Port is connectable, but PeCOD did not communicate as expected. Ensure the specified port is correct, and that the PeCOD is on. " + "\n" +
                        "Or try power cyling the PeCOD, and reseating the USB cable." + "\n" + "\n" +
                        "Would you like to continue anyways?", "Connection Error", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Invoke(new Action(() =>
                        {
                            postConnect();
                        })); //continue even through error.
                    } else { PECOD.disconnect(); }
                }
            }
            else // Failed to open serial connection:
            {
                UpdateText("Could not open serial communication at: " + port);
                MessageBox.Show("Could not connect to PeCOD '" + PECOD.Name + "' at port: " + PECOD.Port + "\n" + "\n" + "Could not find or connect to port. Ensure device USB cable is plugged in.");
                PECOD.disconnect(); // for clean closure.
            }            
            // This unlock runs on every path that returns from the connect attempt, so the UI
            // leaves its busy state whether the connection succeeded or not.
            Invoke(new Action(() => { pecodUIlock("done", "", ""); }));
        }
        /// <summary>
        /// Update the text from the four lines reported by the PeCOD. PeCOD originally outputs dif. chars; here they are replaced with unicode equivalents.
        /// </summary>
        /// <param name="sender"> standard event param</param>
        /// <param name="e"> standard event param</param>
        public void updateDisplay(object sender, EventArgs e)
        {
            string toUpdate = "";
            // The four display lines are trimmed and joined with newlines. Control characters 0x01
            // to 0x05 are then mapped to arrows and an ellipsis; for example, a line of 0x01
            // followed by "Menu" shows as "▲Menu".
            toUpdate = PECOD.display[0].Trim() + "\n" + PECOD.display[1].Trim() + "\n" + PECOD.display[2].Trim() + "\n" + PECOD.display[3].Trim();
            toUpdate = toUpdate.Replace((char)0x01, '▲');
            toUpdate = toUpdate.Replace((char)0x02, '▼');
            toUpdate = toUpdate.Replace((char)0x03, '◀');
            toUpdate = toUpdate.Replace((char)0x04, '▶');
            toUpdate = toUpdate.Replace((char)0x05, '…');
            // This handler runs on the thread that raised the PeCOD event, so the label is set
            // through Invoke on the UI thread.
            lbl_display.Invoke(new Action(() => { lbl_display.Text = toUpdate; }));
        }
    }
}
