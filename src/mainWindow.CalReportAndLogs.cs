/*
 * Builds an HTML calibration report, fetches and clears device logs, shows them in a grid, and
 * handles file folders, ID key filtering and the live chart's view. createHTML_CAL_report picks
 * the latest dated calibration of a Calibration and the latest readback after it, and checks both
 * against the pass criteria. It then adds the contents of dgv_CR, writes Reports/tempReport.html
 * and returns the HTML. Log buttons call PECOD on a background task and marshal UI work back with
 * Invoke, ending in updatePeCODLogTable. That method takes descriptions from
 * dict_pecod_ErrorCodes, so initErrorCodes must run first or every row gets the fallback text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Text.RegularExpressions;
using System.Data;
using System.Globalization;
using System.Threading.Tasks;
using System.Text;

using PeCODPro.Properties;

namespace PeCODPro
{
    public partial class mainWindow : System.Windows.Forms.Form
    {
        private string createHTML_CAL_report(Calibration B, bool openOnGen)
        {
            string genDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            string _calID = B.calID;
            string _rawData = "";
            string _displayCalInfo = "";
            string _reportHTMLString = "";
            string _displayResult = "";

            string _passFailCalM = "";
            string _passFailCalC = "";
            string _passFailRbCOD = "";
            string _passFailCalIterm = "";

            //pass criterion
            double _passM = 0;
            double _passMpm = 0;
            double _passC = 0;
            double _passCpm = 0;
            double _passI = 0;
            double _passCOD = 0;
            double _passCODpm = 0;

            double _pCalM = 0;
            double _pCalC = 0;
            double _pCalIterm = 0;
            double _pQC = 0;

            string _tmpCALtime = "";
            string _tmpCALm = "";
            string _tmpCALc = "";
            string _tmpCALiterm = "";
            string _tmpCALled = "";
            string _tmpCALQnet = "";

            string _tmpRBtime = "-";
            string _tmpRBrb = "-";

            bool _validDate;
            // The start value means only calibrations dated after it can be chosen. After the loop
            // it holds the chosen calibration's time and is reused as the lower limit for the
            // readback search.
            DateTime _dateToCompare = Convert.ToDateTime("1990/01/01 01:01:01", System.Globalization.CultureInfo.InvariantCulture);
            bool _useAsFinal = false;

            //iterate through all cals and find the latest cal
            foreach (Cal CAL in B.calibrationsList)
            {
                try
                {
                    // Parses with the current culture and discards the result. A throw marks the
                    // entry as unusable, so it is skipped instead of aborting the report.
                    Convert.ToDateTime(CAL.rDateTime);
                    _validDate = true;
                }
                catch
                {
                    _validDate = false;
                }

                //if its later than what we currently have...
                if (_validDate && Convert.ToDateTime(CAL.rDateTime) > _dateToCompare)
                {
                    _useAsFinal = true;
                    _dateToCompare = Convert.ToDateTime(CAL.rDateTime);
                    _tmpCALtime = CAL.rDateTime;
                    _tmpCALm = CAL.M;
                    _tmpCALc = CAL.C;
                    _tmpCALiterm = CAL.rIterm;
                    _tmpCALled = CAL.LED;
                    _tmpCALQnet = CAL.rQnet;
                }
            }

            //if there is a pass, look for a matching qc chec
            if (_useAsFinal && _tmpCALm != "-")
            {
                foreach (Sample QC in B.readbacksList)
                {
                    // Like the calibration loop, a readback whose date does not parse is passed over.
                    DateTime _qcDate;
                    if (DateTime.TryParse(QC.DateTime, out _qcDate) && _qcDate > _dateToCompare)
                    {
                        _dateToCompare = _qcDate;
                        _tmpRBtime = QC.DateTime;
                        _tmpRBrb = QC.COD;
                    }
                }
            }

            //if using cal that has no associated QC
            else
            {
                _tmpRBtime = "-";
                _tmpRBrb = "-";
            }

            //SOME PASS CHECK STUFF
            //Doing comparisons
            try
            {
                _pCalM = Convert.ToDouble(_tmpCALm, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                _pCalM = -1;
            }

            try
            {
                _pCalC = Convert.ToDouble(_tmpCALc, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                _pCalC = -1;
            }

            try
            {
                _pQC = Convert.ToDouble(_tmpRBrb, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                _pQC = -1;
            }

            try
            {
                _pCalIterm = Convert.ToDouble(_tmpCALiterm, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                _pCalIterm = -1;
            }

            // The plain criterion is used as the lower bound and the one ending in "pm" as the
            // upper bound; Iterm has only a lower bound.
            _passM = Convert.ToDouble(B.passM, System.Globalization.CultureInfo.InvariantCulture);
            _passMpm = Convert.ToDouble(B.passMpm, System.Globalization.CultureInfo.InvariantCulture);
            _passC = Convert.ToDouble(B.passC, System.Globalization.CultureInfo.InvariantCulture);
            _passCpm = Convert.ToDouble(B.passCpm, System.Globalization.CultureInfo.InvariantCulture);
            _passI = Convert.ToDouble(B.passI, System.Globalization.CultureInfo.InvariantCulture);
            _passCOD = Convert.ToDouble(B.passCOD, System.Globalization.CultureInfo.InvariantCulture);
            _passCODpm = Convert.ToDouble(B.passCODpm, System.Globalization.CultureInfo.InvariantCulture);

            // A failing value gets a red cross entity appended in its table cell; a passing value
            // gets nothing. Values equal to either bound pass.
            if (_pCalM < _passM || _pCalM > _passMpm)
            {
                _passFailCalM = "<font color='red'>&#x2716</font>";
            }

            else
            {
                _passFailCalM = "";
            }
            if (_pCalC < _passC || _pCalC > _passCpm)
            {
                _passFailCalC = "<font color='red'>&#x2716</font>";

            }
            else
            {
                _passFailCalC = "";
            }

            if (_pCalIterm < _passI)
            {
                _passFailCalIterm = "<font color='red'>&#x2716</font>";
            }

            else
            {
                _passFailCalIterm = "";
            }

            if (_pQC < _passCOD || _pQC > _passCODpm)
            {
                _passFailRbCOD = "<font color='red'>&#x2716</font>";
            }
            else
            {
                _passFailRbCOD = "";
            }


            // The "-1" marker is replaced on B itself before it is printed in the heading.
            if (B.sensor == "-1")
            {
                B.sensor = "NONE";
            }


            // The overall verdict needs M, C and Iterm all in range. With those met, an in-range
            // QC gives pass, no QC found after the calibration gives partial pass, and an
            // out-of-range QC gives fail. Example: M, C and Iterm pass and no readback is later
            // than the calibration, so _tmpRBtime is "-" and the partial pass block is shown.
            if (_pCalC >= _passC && _pCalC <= _passCpm && _pCalM >= _passM && _pCalM <= _passMpm && _pCalIterm >= _passI)
            {
                // Inclusive bounds, as in the cell check above: a QC that exactly equals passCOD
                // or passCODpm passes.
                if (_pQC >= _passCOD && _pQC <= _passCODpm)
                {
                    _displayResult = "<div class='pass'><h2>" + passBase64 + "</h2></div>";
                }

                else if (_tmpRBtime == "-")
                {
                    _displayResult = "<div class='pass'><h2>" + partialpassBase64 + "</h2></div>";
                }
                else
                {
                    _displayResult = "<div class='fail'><h2>" + failBase64 + "</h2></div>";
                }
            }


            else
            {
                _displayResult = "<div class='fail'><h2>" + failBase64 + "</h2></div>";
            }






            // The heading repeats the criteria strings from B exactly as stored. The two tables
            // show the chosen calibration and readback with their marks.
            _displayCalInfo +=

                "<div class='calRep'>" +
                    "<h3>Final Calibration Attempt</h3>" +
                    _displayResult +
                    "<br>" +
                    "<h4>PeCOD®: " + B.serial + " Range: " + (B.range) + " Sensor: " + B.sensor + "</h4>" +
                    "<br>" +
                    "<h4>PASS Criteria (M=" + B.passM + " to " + B.passMpm + ")(C=" + B.passC + " to " + B.passCpm + ")(Iterm>" + B.passI + ")(COD= " + B.passCOD + " to " + B.passCODpm + ")</h4>" +
                    "<div class='calInfo'>" +
                        "<table class='cal' >" +
                            "<tr class='cal'>" +
                                "<th class='cal'>Calibration</th>" +
                                "<th class='cal'>M</th>" +
                                "<th class='cal'>C</th>" +
                                "<th class='cal'>Iterm</th>" +
                                "<th class='cal'>LED</th>" +
                                "<th class='cal'>Qnet</th>" +
                            "</tr class='cal'>" +
                            "<tr class='cal'>" +
                                "<td class='cal'>" + _tmpCALtime + "</td>" +
                                "<td class='cal'>" + _tmpCALm + _passFailCalM + "</td>" +
                                "<td class='cal'>" + _tmpCALc + _passFailCalC + "</td>" +
                                "<td class='cal'>" + _tmpCALiterm + _passFailCalIterm + "</td>" +
                                "<td class='cal'>" + _tmpCALled + "</td>" +
                                "<td class='cal'>" + _tmpCALQnet + "</td>" +

                        "</table>" +

                        "<table class='cal' >" +
                            "<tr class='cal'>" +
                                "<th class='cal'>QC Check</th>" +
                                "<th class='cal'>COD</th>" +
                            "</tr class='cal'>" +
                            "<tr class='cal'>" +
                                "<td class='cal'>" + _tmpRBtime + "</td>" +
                                "<td class='cal'>" + _tmpRBrb + _passFailRbCOD + "</td>" +
                            "<tr class='cal'>" +
                        "</table >" +
                    "</div >" +
                "</div>" +
                "<br>";



            // The data section is copied from the dgv_CR grid as it currently is, not from B. The
            // header row comes from the column HeaderText values.
            _rawData += "<table width ='100%'><tr>";
            foreach (DataGridViewColumn column in dgv_CR.Columns)
            {
                _rawData += "<th>" + column.HeaderText + "</th>";
            }
            _rawData += "</tr>";

            // Any exception while reading rows is swallowed, so the table keeps the rows built so
            // far and is still closed below.
            try
            {
                foreach (DataGridViewRow row in dgv_CR.Rows)
                {
                    if (row != null && row.Cells != null && row.Cells.Count > 0)
                    {
                        _rawData += "<tr>";
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            // An empty cell still gets a td, which keeps each row's cells lined up
                            // under the header.
                            if (cell.Value == null)
                            {
                                _rawData += "<td></td>";
                            }
                            else
                            {
                                _rawData += "<td>" + cell.Value.ToString() + "</td>";
                            }
                        }
                        _rawData += "</tr>";
                    }
                }
            }
            catch (Exception)
            {

            }

            _rawData += "</table>";

            // The stylesheet is inline so the single file renders anywhere. The print rules repeat
            // table headers and keep a row from splitting across pages.
            _reportHTMLString =
                "<!doctype html>" +
                "<html>" +
                    "<head><meta charset='utf-8'><title>AutoQC Report</title><meta name='description' content=''><style>" +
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
                        "@media print" +
                        "{table { page-break-after:auto }" +
                        "tr    { page-break-inside:avoid; page-break-after:auto } " +
                        "td    { page-break-inside:avoid; page-break-after:auto }" +
                        "thead { display: table-header-group }  " +
                        "tfoot { display: table-footer-group } }" +
                    "</style></head>" +
                "<body>" +
                    "<div class='mainBody'>" +
                        cyvivioLogoBase64 +
                        "<br>" +
                        "<h1>Calibration Report</h1 >" +
                        "<p class='close'> <strong> Report Generated:</strong> " + genDate + "</p>" +
                        "<div class='batch'>" +
                            "<p class='info'><strong>Calibration ID: </strong>" + _calID + "</p>" +
                        "</div>" +
                        "<div class='calibrations'>" +
                            "<h2>Calibrations</h2>" +
                            _displayCalInfo +
                        "</div>" +

                        "<div class='samples'>" +
                            "<h2>Data</h2>" +
                            "<div class='samples'>" +
                                _rawData +
                            "</div>" +
                        "</div>" +
                    "</div>" +
                "</body>" +
                "</html>";

            // FileMode.Create overwrites the same file on every call. If the Reports folder under
            // the executable's directory does not exist, the exception leaves this method
            // uncaught.
            using (FileStream fs = new FileStream(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "/Reports/tempReport.html", FileMode.Create))
            using (StreamWriter w = new StreamWriter(fs, Encoding.UTF8))
            {
                w.WriteLine(_reportHTMLString);
            }

            try
            {
                if (openOnGen)
                {
                    // Starting a process with a file path opens it with the program associated
                    // with .html. Failing to open only shows a message, and the HTML is still
                    // returned.
                    System.Diagnostics.Process.Start(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "/Reports/tempReport.html");
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error opening temporary report!" + "\n" + "\n" + "Make sure a browser is installed and is set to the default to open the .html file type.", "Report Error");
            }

            return _reportHTMLString;
        }
        /// <summary>
        /// refereshingTable is set only while updateSampleTables runs. It is cleared only when that
        /// call returns normally.
        /// </summary>
        private void button2_Click_2(object sender, EventArgs e)
        {
            //update the table
            try
            {
                refereshingTable = true;
                updateSampleTables();
                refereshingTable = false;
            }
            catch (System.Exception)
            {
                MessageBox.Show("Error updating table, please try again in a few moments.", "Error");
            }
        }

        /// <summary>
        /// Opens the Correlation dialog for the batch selected in cb_loadFromMem. FindLast means
        /// that with duplicate BatchIDs the last stored batch is used. With no selection or no
        /// match, the dialog gets empty lists and nothing is written back.
        /// </summary>
        private void button7_Click_2(object sender, EventArgs e)
        {
            List<string> sampleNames = new List<string>();
            List<string> datetimes = new List<string>();
            Correlation cor = new Correlation();

            // The samples of the batch on screen, one per row of dgv_samples.
            Batch shown = batchStore.FindLast(b => Convert.ToString(cb_loadFromMem.SelectedItem) == b.BatchID);
            if (shown != null)
            {
                foreach (Sample s in shown.sampleList) { sampleNames.Add(s.ID); datetimes.Add(s.DateTime); }
            }

            cor.sampleNames = sampleNames;
            cor.dateTimes = datetimes;

            // Runs after the name and date lists are assigned and before the modal dialog opens.
            cor.externalInitialize();
            cor.ShowDialog();

            // The batch on screen takes the stored correlations and the tables are refreshed after
            // the modal dialog closes, so that changes made in Correlation show up.
            if (shown != null) { shown.correlations = cor.storedCorrelations; }
            updateSampleTables();
        }

        /// <summary>
        /// Gets the chosen log type from the device without blocking the UI thread. endOp is reset
        /// first, and nothing happens without a selection. The selection text is captured before
        /// the task starts.
        /// </summary>
        private void button8_Click_4(object sender, EventArgs e)
        {
            endOp = false;
            if (cb_logs.SelectedItem != null)
            {
                string selection = cb_logs.SelectedItem.ToString();

                Task.Factory.StartNew(() =>
                {
                    // Invoke is needed because pecodUIlock touches controls from the task's
                    // thread.
                    this.Invoke(new Action(() => { pecodUIlock("doing", "Getting PeCOD " + selection, ""); }));

                    // The combo box text must match these literals exactly. Any other selection
                    // does no device call but still refreshes the table and unlocks the UI. A
                    // failed read is reported, and the table and UI are refreshed all the same.
                    try
                    {
                        if (selection == "Primary Logs")
                        {
                            PECOD.updateLogList("primary");

                        }
                        else if (selection == "Secondary Logs")
                        {
                            PECOD.updateLogList("secondary");
                        }
                        else if (selection == "Calibration Logs")
                        {
                            PECOD.updateLogList("calibration");
                        }
                        else if (selection == "Event Logs")
                        {
                            PECOD.updateLogList("event");
                        }
                    }
                    catch (Exception ex)
                    {
                        UpdateText("Error getting PeCOD " + selection + ": " + ex.Message);
                    }

                    this.Invoke(new Action(() => { updatePeCODLogTable(selection); }));
                    this.Invoke(new Action(() => { pecodUIlock("done", "", ""); }));
                });
            }

        }

        /// <summary>
        /// Invoke blocks the calling thread until the UI thread has set the label, so the progress
        /// text is shown in order.
        /// </summary>
        public void incrementLogCounter(string text)
        {
            this.Invoke(new Action(() => { lbl_pecodBusyMessage.Text = text; }));
        }

        /// <summary>
        /// Same behaviour as incrementLogCounter; both write to lbl_pecodBusyMessage.
        /// </summary>
        public void incrementParamCounter(string text)
        {
            this.Invoke(new Action(() => { lbl_pecodBusyMessage.Text = text; }));
        }

        /// <summary>
        /// Rebuilds the DataTable for one log type from PECOD's stored lists. type must be one of
        /// the four combo box strings, or nothing is refreshed except a redraw. A missing or empty
        /// list leaves the table cleared.
        /// </summary>
        private void updatePeCODLogTable(string type)
        {
            if (type == "Primary Logs")
            {
                DT_logs_primary.Rows.Clear();
                if (PECOD.log_primary != null && PECOD.log_primary.Count > 0)
                {
                    foreach (string[] thisLog in PECOD.log_primary)
                    {
                        string thisDescription = "No description available. Contact CYVIVIO for more information.";
                        // Primary, secondary and calibration rows use field 5 as the code key, and
                        // events use field 2. An unknown code gets the fallback text.
                        if (dict_pecod_ErrorCodes.ContainsKey(thisLog[5]))
                        {
                            thisDescription = dict_pecod_ErrorCodes[thisLog[5]];
                        }

                        // Each log array must hold at least 17 fields (indexes 0 to 16), or the
                        // index throws. The description is added as an 18th value.
                        DT_logs_primary.Rows.Add(thisLog[0], thisLog[1], thisLog[2], thisLog[3], thisLog[4], thisLog[5], thisLog[6], thisLog[7], thisLog[8], thisLog[9], thisLog[10], thisLog[11], thisLog[12], thisLog[13], thisLog[14], thisLog[15], thisLog[16], thisDescription);
                    }
                }
                // In simple view, every column is hidden first and then the listed ones are shown.
                // Example: set_useSimpleView true leaves only Date/Time, COD, Error and
                // Description visible. Otherwise all columns are visible.
                foreach (DataGridViewColumn item in dgv_logs.Columns)
                {
                    item.Visible = !Settings.Default.set_useSimpleView;
                }

                dgv_logs.Columns["Date/Time"].Visible = true;
                dgv_logs.Columns["COD"].Visible = true;
                dgv_logs.Columns["Error"].Visible = true;
                dgv_logs.Columns["Description"].Visible = true;
            }

            else if (type == "Secondary Logs")
            {
                // This branch leaves column visibility as the previous log type set it.
                DT_logs_secondary.Rows.Clear();
                if (PECOD.log_secondary != null && PECOD.log_secondary.Count > 0)
                {
                    foreach (string[] thisLog in PECOD.log_secondary)
                    {
                        string thisDescription = "No description available. Contact CYVIVIO for more information.";
                        if (dict_pecod_ErrorCodes.ContainsKey(thisLog[5]))
                        {
                            thisDescription = dict_pecod_ErrorCodes[thisLog[5]];
                        }

                        DT_logs_secondary.Rows.Add(thisLog[0], thisLog[1], thisLog[2], thisLog[3], thisLog[4], thisLog[5], thisLog[6], thisLog[7], thisLog[8], thisLog[9], thisLog[10], thisLog[11], thisLog[12], thisLog[13], thisLog[14], thisLog[15], thisLog[16], thisDescription);
                    }
                }
            }

            else if (type == "Calibration Logs")
            {
                DT_logs_calibration.Rows.Clear();
                if (PECOD.log_calibration != null && PECOD.log_calibration.Count > 0)
                {
                    foreach (string[] thisLog in PECOD.log_calibration)
                    {
                        string thisDescription = "No description available. Contact CYVIVIO for more information.";
                        if (dict_pecod_ErrorCodes.ContainsKey(thisLog[5]))
                        {
                            thisDescription = dict_pecod_ErrorCodes[thisLog[5]];
                        }
                        DT_logs_calibration.Rows.Add(thisLog[0], thisLog[1], thisLog[2], thisLog[3], thisLog[4], thisLog[5], thisLog[6], thisLog[7], thisLog[8], thisLog[9], thisLog[10], thisLog[11], thisLog[12], thisLog[13], thisLog[14], thisLog[15], thisLog[16], thisDescription);
                    }
                }

                foreach (DataGridViewColumn item in dgv_logs.Columns)
                {
                    item.Visible = !Settings.Default.set_useSimpleView;
                }

                dgv_logs.Columns["Date/Time"].Visible = true;
                dgv_logs.Columns["M/C"].Visible = true;
                dgv_logs.Columns["Error"].Visible = true;
                dgv_logs.Columns["Description"].Visible = true;
            }

            else if (type == "Event Logs")
            {
                DT_logs_event.Rows.Clear();
                if (PECOD.log_event != null && PECOD.log_event.Count > 0)
                {
                    foreach (string[] thisLog in PECOD.log_event)
                    {
                        string thisDescription = "No description available. Contact CYVIVIO for more information.";
                        if (dict_pecod_ErrorCodes.ContainsKey(thisLog[2]))
                        {
                            thisDescription = dict_pecod_ErrorCodes[thisLog[2]];
                        }

                        // Event rows carry four fields plus the description.
                        DT_logs_event.Rows.Add(thisLog[0], thisLog[1], thisLog[2], thisLog[3], thisDescription);
                    }
                }

                foreach(DataGridViewColumn item in dgv_logs.Columns)
                {
                    item.Visible = !Settings.Default.set_useSimpleView;
                }

                dgv_logs.Columns["Date/Time"].Visible = true;
                dgv_logs.Columns["Code"].Visible = true;
                dgv_logs.Columns["Description"].Visible = true;
            }

            dgv_logs.Refresh();
            dgv_logs.PerformLayout();
        }

        /// <summary>
        /// Loads code-to-description pairs from the embedded resource into dict_pecod_ErrorCodes.
        /// If the resource is missing, the stream is null and the StreamReader constructor throws.
        /// </summary>
        private void initErrorCodes()
        {
            var _assembly = Assembly.GetExecutingAssembly();
            var resource = "PeCODPro.Resources.pecod_errorCodes.txt";

            using (Stream stream = _assembly.GetManifestResourceStream(resource))
            using (StreamReader reader = new StreamReader(stream))
            {
                string _allCodes = reader.ReadToEnd();

                if (_allCodes != "")
                {
                    // The text is split on '\n' only, so on CRLF files the description keeps a
                    // trailing '\r'. A line without a comma, such as a trailing empty line, is
                    // skipped.
                    string[] _lines = _allCodes.Split('\n');

                    foreach (var line in _lines)
                    {
                        if (line.Contains(","))
                        {
                            // Only the first two comma fields are used, so "E1,text,more" stores
                            // "text". A repeated code overwrites the earlier entry.
                            dict_pecod_ErrorCodes[line.Split(',')[0]] = line.Split(',')[1];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies every cell of dgv_logs. SelectAll changes the grid's selection, and the selection
        /// stays after the copy. Passing true keeps the data on the clipboard after the program
        /// exits.
        /// </summary>
        private void copyLogs()
        {
            try
            {
                dgv_logs.SelectAll();
                Clipboard.SetDataObject(dgv_logs.GetClipboardContent(), true);
            }
            catch (Exception)
            {
                MessageBox.Show("Error copying to clipboard", "Copy Error");
            }
        }

        /// <summary>
        /// Uses the grid's own clipboard formatting to produce CSV text, then writes it to the
        /// chosen file. Any failure, including no content to copy, ends in a message box showing
        /// the exception text.
        /// </summary>
        private void saveLogs()
        {
            try
            {
                if (sfd_EventTable.ShowDialog() == DialogResult.OK && sfd_EventTable.FileName.Length > 0)
                {
                    dgv_logs.SelectAll();
                    DataObject dataObj = dgv_logs.GetClipboardContent();
                    System.IO.File.WriteAllText(sfd_EventTable.FileName, dataObj.GetText(TextDataFormat.CommaSeparatedValue));
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        //CALIBRATION MANUAL CONTROL
        #region Calibration Manual Control

        //Create the temporary report for the active cal (only the active cal can be listed so this function is unique)
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Every stored calibration whose ID matches the selected text gets a report. With
                // duplicate IDs, each one overwrites the same temp file and is opened in turn.
                foreach (Calibration cal in calStore)
                {
                    if (cb_calMem.GetItemText(cb_calMem.SelectedItem) == cal.calID)
                    {
                        createHTML_CAL_report(cal, true);
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error creating report!");
            }
        }

        //save to a .csv (for user note keeping)
        private void button14_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds the CSV by hand over every cell, hidden columns included. Null cells are
                // skipped entirely, so later values shift left, and every value is followed by a
                // comma. Example: cells "a", null, "5" give the line "a,5,".
                string csv = "";
                if (dgv_logs.Rows != null && dgv_logs.Rows.Count > 0)
                {
                    foreach (DataGridViewRow dr in dgv_logs.Rows)
                    {
                        if (dr.Cells != null && dr.Cells.Count > 0)
                        {
                            foreach (DataGridViewCell dc in dr.Cells)
                            {
                                if (dc != null && dc.Value != null)
                                {
                                    // Trimming '\r' strips the carriage return that initErrorCodes
                                    // leaves on descriptions read from CRLF text.
                                    csv += dc.Value.ToString().Trim('\r') + ",";
                                }
                            }
                            csv += "\n";
                        }
                    }
                }

                // Cleared so the dialog opens without the previous file name. The CSV is already
                // built before the dialog is shown.
                sfd_tableCSV.FileName = "";

                if (sfd_tableCSV.ShowDialog() == DialogResult.OK && sfd_tableCSV.FileName.Length > 0)
                {
                    System.IO.File.WriteAllText(sfd_tableCSV.FileName, csv);
                }
            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message);
            }
        }

        //copy to clipboard

        private void button13_Click(object sender, EventArgs e)
        {
            copyLogs();
        }
        #endregion

        /// <summary>
        /// Picks the folder autoSaveCalToFile writes to. The dialog starts at the current folder,
        /// and the field and label change only on OK with a non-empty path.
        /// </summary>
        private void button8_Click_5(object sender, EventArgs e)
        {
            try
            {
                fbd_1.SelectedPath = calFilePath;

                if (fbd_1.ShowDialog() == DialogResult.OK && fbd_1.SelectedPath.Length > 0)
                {
                    calFilePath = fbd_1.SelectedPath;
                    lbl_aqcCalFilePath.Text = calFilePath;
                }
            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message);
            }
        }

        /// <summary>
        /// Same as the calibration folder picker, for the folder autoSaveBatchToFile uses.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            try
            {
                fbd_1.SelectedPath = batchFilePath;

                if (fbd_1.ShowDialog() == DialogResult.OK && fbd_1.SelectedPath.Length > 0)
                {
                    batchFilePath = fbd_1.SelectedPath;
                    lbl_batchFilePath.Text = batchFilePath;
                }
            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message);
            }
        }

        /// <summary>
        /// Saves to "&lt;calFilePath&gt;\&lt;calID&gt;.cal". Errors are shown in a message box and
        /// not rethrown, so the caller continues as if the save succeeded.
        /// </summary>
        private void autoSaveCalToFile(Calibration calToSave)
        {
            try
            {
                SerializeObject<Calibration>(calToSave, calFilePath + "\\" + calToSave.calID + ".cal");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void autoSaveBatchToFile(Batch batchToSave)
        {
            try
            {
                SerializeObject<Batch>(batchToSave, batchFilePath + "\\" + batchToSave.BatchID + ".batch");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Control characters such as backspace pass so the box stays editable. A typed character
        /// that is invalid in file names or paths is dropped, which keeps IDs usable in the .cal
        /// file name.
        /// </summary>
        private void tb_CalID_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar))
                return;

            if (Array.Exists(Path.GetInvalidFileNameChars(), ichar => ichar == e.KeyChar)
                || Array.Exists(Path.GetInvalidPathChars(), ichar => ichar == e.KeyChar))
                e.Handled = true;
        }

        private void tb_batchID_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar))
                return;

            if (Array.Exists(Path.GetInvalidFileNameChars(), ichar => ichar == e.KeyChar)
                || Array.Exists(Path.GetInvalidPathChars(), ichar => ichar == e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Sample IDs also reject '-', '(' and ')' (the regex class holds those three). A rejected
        /// key shows a warning, and the next accepted key clears it.
        /// </summary>
        private void tb_sampleID_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
                return;

            if (Regex.IsMatch(e.KeyChar.ToString(), @"[\-(\)]") || Array.Exists(Path.GetInvalidFileNameChars(), ichar => ichar == e.KeyChar)
                || Array.Exists(Path.GetInvalidPathChars(), ichar => ichar == e.KeyChar))
            {
                lbl_badChar.Text = "Invalid character: " + e.KeyChar.ToString();
                lbl_badChar.BackColor = Color.OrangeRed;
                e.Handled = true;
            }
            else
            {
                lbl_badChar.Text = "";
                lbl_badChar.BackColor = Color.Transparent;
            }
        }

        private void ud_high_ValueChanged(object sender, EventArgs e)
        {
        
        }

        /// <summary>
        /// Callable from any thread. Off the UI thread it reposts itself with BeginInvoke, which
        /// returns at once, so the change happens later. Locking only blocks preference edits;
        /// unlocking also re-enables the sensor and update controls.
        /// </summary>
        private void OperationLockout(bool state)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new del_progressBarToggle(OperationLockout), new object[] { state });
            }

            else
            {
                if (state)
                {
                    AllowPrefEdit = false;
                }

                else
                {
                    AllowPrefEdit = true;

                    btn_updateSensor.Enabled = true;
                    tsm_sensors.Enabled = true;
                    tsm_updates.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same flow as fetching logs, but with clearLogs. Afterwards the table is rebuilt from
        /// whatever PECOD's lists then hold, and a failure is reported through UpdateText.
        /// </summary>
        private void button5_Click_2(object sender, EventArgs e)
        {
            endOp = false;

            if (cb_logs.SelectedItem != null)
            {
                string selection = cb_logs.SelectedItem.ToString();

                Task.Factory.StartNew(() =>
                {
                    this.Invoke(new Action(() => { pecodUIlock("doing", "Clearing PeCOD " + selection, ""); }));

                    try
                    {
                        if (selection == "Primary Logs")
                        {
                            PECOD.clearLogs("primary");

                        }
                        else if (selection == "Secondary Logs")
                        {
                            PECOD.clearLogs("secondary");
                        }
                        else if (selection == "Calibration Logs")
                        {
                            PECOD.clearLogs("calibration");
                        }
                        else if (selection == "Event Logs")
                        {
                            PECOD.clearLogs("event");
                        }
                    }
                    catch (Exception ex)
                    {
                        UpdateText("Error clearing PeCOD " + selection + ": " + ex.Message);
                    }

                    this.Invoke(new Action(() => { updatePeCODLogTable(selection); }));
                    this.Invoke(new Action(() => { pecodUIlock("done", "", ""); }));
                });
            }
        }

        /// <summary>
        /// Turns auto-scroll off after a manual scroll, so ud_plotWindo_ValueChanged then puts the
        /// view at 0 instead of jumping to the latest point.
        /// </summary>
        private void chart_main_AxisScrollBarClicked(object sender, ScrollBarEventArgs e)
        {
            cb_autoScroll.Checked = false;
        }

        /// <summary>
        /// Example: the latest X is 500, the window is 120 and auto-scroll is on, so the view shows
        /// 380 to 500. With an empty series, _maxX stays 0 and the view starts at 0.
        /// </summary>
        private void ud_plotWindo_ValueChanged(object sender, EventArgs e)
        {
            double _pWindo = 0;
            // _maxX is the latest time plotted; with auto-scroll on, the view keeps it at the
            // right edge of the new window.
            double _maxX = 0;
            // Only Series[0] is scanned. Because the search starts from 0, negative X values never
            // move the view.
            foreach (DataPoint point in chart_main.Series[0].Points) { _maxX = Math.Max(_maxX, point.XValue); }

            _pWindo = Convert.ToDouble(ud_plotWindo.Value, System.Globalization.CultureInfo.InvariantCulture);

            chart_main.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = _pWindo;
            chart_main.ChartAreas[0].AxisX.ScaleView.Size = _pWindo;

            if (_maxX > _pWindo && cb_autoScroll.Checked)
            {
                chart_main.ChartAreas[0].AxisX.ScaleView.Position = (_maxX - _pWindo);

            }
            else
            {
                chart_main.ChartAreas[0].AxisX.ScaleView.Position = 0;
            }
        }

        private void ud_ItermMax_ValueChanged(object sender, EventArgs e)
        {
            // Sets only the Y maximum; the minimum stays as resetChartAxis left it.
            chart_main.ChartAreas[0].AxisY.Maximum = Convert.ToDouble(ud_ItermMax.Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Restores the windowed live view from the two up-down controls, always starting at X = 0
        /// whatever the auto-scroll state. It is used when noise zoom is turned off.
        /// </summary>
        private void resetChartAxis()
        {
            chart_main.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            chart_main.ChartAreas[0].AxisX.ScrollBar.ButtonStyle = ScrollBarButtonStyles.SmallScroll;
            chart_main.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = Convert.ToDouble(ud_plotWindo.Value, System.Globalization.CultureInfo.InvariantCulture);
            chart_main.ChartAreas[0].CursorX.AutoScroll = true;
            chart_main.ChartAreas[0].AxisX.ScaleView.Size = Convert.ToDouble(ud_plotWindo.Value, System.Globalization.CultureInfo.InvariantCulture);
            chart_main.ChartAreas[0].AxisX.ScaleView.Position = 0;
            chart_main.ChartAreas[0].AxisY.Maximum = Convert.ToDouble(ud_ItermMax.Value, System.Globalization.CultureInfo.InvariantCulture);
            chart_main.ChartAreas[0].AxisY.Minimum = 0;
            chart_main.ChartAreas[0].AxisX.Minimum = 0;
        }

        private void cb_noiseZoom_CheckedChanged(object sender, EventArgs e)
        {
            // Noise zoom shows Series[1] instead of Series[0], resets and locks X zoom, and
            // disables the window controls while enabling the noise point control. Turning it off
            // reverses all of this.
            if (cb_noiseZoom.Checked)
            {
                chart_main.Series[0].Enabled = false;
                chart_main.Series[1].Enabled = true;
                chart_main.ChartAreas[0].AxisX.ScaleView.Zoomable = false;
                chart_main.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
                chart_main.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);
                cb_autoScroll.Enabled = false;
                ud_plotWindo.Enabled = false;
                ud_ItermMax.Enabled = false;
                ud_noisePlot.Enabled = true;
                lbl_pointNum.Enabled = true;
            }
            else
            {
                chart_main.Series[0].Enabled = true;
                chart_main.Series[1].Enabled = false;
                resetChartAxis();
                cb_autoScroll.Enabled = true;
                ud_plotWindo.Enabled = true;
                ud_ItermMax.Enabled = true;
                ud_noisePlot.Enabled = false;
                lbl_pointNum.Enabled = false;
            }
        }

        private void cb_setPoint_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_setPoint.Checked)
            {
                // Adds the strip line held in SL. Unchecking clears every strip line on the Y
                // axis, not only SL.
                chart_main.ChartAreas[0].AxisY.StripLines.Add(SL);
            }
            else
            {
                chart_main.ChartAreas[0].AxisY.StripLines.Clear();
            }
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the update dialog modally, passing null to its constructor.
            UpdateForm uf = new UpdateForm(null);
            uf.ShowDialog();
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        private void tableLayoutPanel6_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
