/*
 * Holds the Preferences form's handlers for saving, restoring and resetting settings, plus two
 * generic helpers that write an object to an XML file and read it back. Edits on the form are
 * first kept in temp_ fields and picker controls. Save-and-exit copies them into
 * Properties.Settings.Default and into mainWindow's arrays. Cancel only closes the form, so those
 * edits are dropped. Mail settings go through the paired saveMailCred and loadMailCred, which
 * agree on one literal password-box value that marks an existing stored password.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace PeCODPro
{
    public partial class Preferences : Form
    {
        /// <summary>
        /// Reads the whole file into an XmlDocument, then feeds its OuterXml through a StringReader
        /// to an XmlSerializer built for T. A null or empty name returns default(T) at once. Any
        /// exception, such as a missing file, malformed XML or XML of another type, is swallowed
        /// and also yields default(T), so callers must check for null rather than catch.
        /// </summary>
        public T DeSerializeObject<T>(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) { return default(T); }

            T objectOut = default(T);

            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(fileName);
                string xmlString = xmlDocument.OuterXml;

                using (StringReader read = new StringReader(xmlString))
                {
                    Type outType = typeof(T);

                    XmlSerializer serializer = new XmlSerializer(outType);
                    using (XmlReader reader = new XmlTextReader(read))
                    {
                        objectOut = (T)serializer.Deserialize(reader);
                        reader.Close();
                    }

                    read.Close();
                }
            }
            catch (Exception) { }

            return objectOut;
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // The combo box index selects the row of the passing-criteria table to reset.
            returnPassingToDefault(cb_CODrange.SelectedIndex);
        }

        /// <summary>
        /// Copies the seven default columns for one row into temp_passing and then redraws the UI.
        /// mainWindow's live criteria are not touched; they change only when btn_saveAndExit copies
        /// temp_passing over them. changeLockPass is true only while the copy runs and is cleared
        /// before updatePassingUI. An index past either array's bounds lands in the catch and shows
        /// the message box.
        /// </summary>
        private void returnPassingToDefault(int type)
        {
            try
            {
                changeLockPass = true;

                for (int x = 0; x < 7; x++)
                    temp_passing[type, x] = mainWindow.dblArray_passingCrit_DEFAULTS[type, x];

                changeLockPass = false;
                updatePassingUI();
            }
            catch
            {
                MessageBox.Show("Unknown error attempting to restore default values...", "Error");
            }
        }

        private void btn_betaCheck_Click(object sender, EventArgs e)
        {
            BetaCheck bc = new BetaCheck();
            bc.ShowDialog();
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("Are you sure you want to remove ALL sensor data?\nThis action is irreversible.\n\nPress Yes to delete all sensor data.\nPress No to cancel.", "Delete Sensor Data", MessageBoxButtons.YesNo);

            switch (dr)
            {
                // On Yes, replaces the loaded data with an empty list and a fresh current sensor,
                // then overwrites the store file at once, so the old data is gone from memory and
                // from disk.
                case DialogResult.Yes: 
                mainWindow.loadedSensorData = new SensorDataList();
                mainWindow.loadedSensorData.sensorList = new List<SensorData>();
                mainWindow.loadedSensorData.currentSensor = new SensorData();

                try
                {
                    // The relative file name resolves against the process's current directory.
                    SerializeObject(mainWindow.loadedSensorData, "sensorDataStore.xml");
                }
                catch
                {
                    MessageBox.Show("Error saving sensor data.", "Error");
                }
                break;
                case DialogResult.No: 
                break;
            }
        }

        /// <summary>
        /// Serializes with the object's runtime type from GetType rather than T, so a derived
        /// instance keeps its own members. Output goes to memory first and is then loaded into an
        /// XmlDocument, which writes the file. A null object writes nothing. Exceptions are caught
        /// here and are not passed to the caller.
        /// </summary>
        public void SerializeObject<T>(T serializableObject, string fileName)
        {
            if (serializableObject == null) { return; }

            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                XmlSerializer serializer = new XmlSerializer(serializableObject.GetType());
                using (MemoryStream stream = new MemoryStream())
                {
                    serializer.Serialize(stream, serializableObject);
                    // Rewinds the stream after writing; without this, Load would start reading at
                    // the end and find no XML.
                    stream.Position = 0;
                    xmlDocument.Load(stream);
                    xmlDocument.Save(fileName);
                    stream.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        private void btn_RestoreSave_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Error: Please specify valid backup location first.", "Error");
        }

        private void btn_backupChange_Click(object sender, EventArgs e)
        {
        }

        private void cb_sensorNeverAsk_CheckedChanged(object sender, EventArgs e)
        {
            temp_neverAskForSensor = cb_sensorNeverAsk.Checked;
        }

        private void button6_Click(object sender, EventArgs e)
        {
            Tour t = new Tour();
            t.ShowDialog();
        }

        private void btn_closeAndCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btn_saveAndExit_Click(object sender, EventArgs e)
        {
            // Settings are written in memory here and made permanent by the Save call further
            // down.
            Properties.Settings.Default.set_update = temp_checkForUpdates;
            Properties.Settings.Default.set_neverAskForSensor = temp_neverAskForSensor;

            Properties.Settings.Default.set_livePlotXunitSeconds = rb_prefLivePlotSec.Checked;

            // Joins five pickers into one comma-separated string in a fixed order: advanced blue,
            // blue, green, yellow, red. A picker at 4 minutes 20 seconds gives "04:20". The
            // invariant culture keeps the separator a colon whatever the system locale is.
            string analysisString = dtp_advancedBlue_analysis.Value.ToString("mm:ss", System.Globalization.CultureInfo.InvariantCulture) + ","
                + dtp_blue_analysis.Value.ToString("mm:ss", System.Globalization.CultureInfo.InvariantCulture) + ","
                + dtp_green_analysis.Value.ToString("mm:ss", System.Globalization.CultureInfo.InvariantCulture) + ","
                + dtp_yellow_analysis.Value.ToString("mm:ss", System.Globalization.CultureInfo.InvariantCulture) + ","
                + dtp_red_analysis.Value.ToString("mm:ss", System.Globalization.CultureInfo.InvariantCulture);

            string calibrationString = dtp_advancedBlue_cal.Value.ToString("mm:ss", System.Globalization.CultureInfo.InvariantCulture) + ","
                + dtp_blue_cal.Value.ToString("mm:ss", System.Globalization.CultureInfo.InvariantCulture) + ","
                + dtp_green_cal.Value.ToString("mm:ss", System.Globalization.CultureInfo.InvariantCulture) + ","
                + dtp_yellow_cal.Value.ToString("mm:ss", System.Globalization.CultureInfo.InvariantCulture) + ","
                + dtp_red_cal.Value.ToString("mm:ss", System.Globalization.CultureInfo.InvariantCulture);

            Properties.Settings.Default.set_timeEstAnalysis = analysisString;
            Properties.Settings.Default.set_timeEstCalibration = calibrationString;

            // Splits the stored strings back into five parts, so index x matches the colour order
            // above in both mainWindow arrays.
            String[] arrAnalysis = Properties.Settings.Default.set_timeEstAnalysis.Split(',');
            String[] arrCal = Properties.Settings.Default.set_timeEstCalibration.Split(',');

            for (int x = 0; x < arrAnalysis.Count() ; x++)
            {
                // Parsing "mm:ss" with no date part gives a DateTime on the current date, with
                // only the minutes and seconds carrying meaning.
                mainWindow.estAnalysisTime[x] = DateTime.ParseExact(arrAnalysis[x], "mm:ss", null);
                mainWindow.estCalTime[x] = DateTime.ParseExact(arrCal[x], "mm:ss", null);
            }
                
            Properties.Settings.Default.Save();
            // saveMailCred also calls Settings.Save, so the settings are saved a second time here.
            saveMailCred();

            // Array.Copy treats both multi-dimensional arrays as flat row-major runs of elements.
            // The main window's arrays must therefore hold at least as many elements as the temp
            // arrays, or the copy throws.
            Array.Copy(temp_QCR, 0, mainWindow.intArray_QCR, 0, temp_QCR.Length);
            Array.Copy(temp_passing, 0, mainWindow.dblArray_passingCrit, 0, temp_passing.Length);

            Close();
        }

        /// <summary>
        /// Pushes every mail and alert control into settings and saves them. btn_saveAndExit and
        /// btn_alertTest both call it.
        /// </summary>
        private void saveMailCred()
        {
            Properties.Settings.Default.set_mailServer = tb_alert_smtpServer.Text;
            // Parsed culture-invariant to match how loadMailCred writes it; a box that is empty or
            // not a whole number keeps the stored port.
            int mailPort;
            if (Int32.TryParse(tb_alert_port.Text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out mailPort))
            {
                Properties.Settings.Default.set_mailPort = mailPort;
            }
            Properties.Settings.Default.set_mailUser = tb_alertUserName.Text;
            Properties.Settings.Default.set_mailTo = tb_alertTo.Text;
            Properties.Settings.Default.set_mailFrom = tb_alertFrom.Text;
            Properties.Settings.Default.set_mailSubject = tb_alertSubject.Text;
            Properties.Settings.Default.set_mailSubjectIncludeSerial = cb_alertIncludeSerialInSubject.Checked;

            Properties.Settings.Default.set_alertsampleDone = cb_alertAllSampleDone.Checked;
            Properties.Settings.Default.set_alert_AQCdone = cb_alertAQCcomplete.Checked;
            Properties.Settings.Default.set_alert_sampleErr = cb_alertSampleError.Checked;
            Properties.Settings.Default.set_alert_AQCerr = cb_alertAQCdoesntMeetCrit.Checked;

            // loadMailCred puts this literal into the box whenever a password is stored. If the
            // box still holds it, the user did not retype the password, so the stored encrypted
            // value is kept rather than being replaced by an encryption of the literal.
            if (tb_alertPassword.Text != "12345678")
            {
                byte[] AdditionalEntropy = { 0x00, 0x00, 0x00, 0x00, 0x00 };
                byte[] pass = Encoding.ASCII.GetBytes(tb_alertPassword.Text);

                // ProtectedData.Protect with CurrentUser scope can only be undone by the same
                // Windows user account. The result is Base64-encoded because the setting holds a
                // string.
                Properties.Settings.Default.set_mailPass =
                    Convert.ToBase64String(ProtectedData.Protect(pass, AdditionalEntropy, DataProtectionScope.CurrentUser));
                pass = null;
            }

            Properties.Settings.Default.Save();
        }

        private void loadMailCred()
        {
            tb_alert_smtpServer.Text = Properties.Settings.Default.set_mailServer;
            tb_alert_port.Text = Properties.Settings.Default.set_mailPort.ToString(System.Globalization.CultureInfo.InvariantCulture);
            tb_alertUserName.Text = Properties.Settings.Default.set_mailUser;
            tb_alertTo.Text = Properties.Settings.Default.set_mailTo;
            tb_alertFrom.Text = Properties.Settings.Default.set_mailFrom;
            tb_alertSubject.Text = Properties.Settings.Default.set_mailSubject;
            cb_alertIncludeSerialInSubject.Checked = Properties.Settings.Default.set_mailSubjectIncludeSerial;

            cb_alertAllSampleDone.Checked = Properties.Settings.Default.set_alertsampleDone;
            cb_alertAQCcomplete.Checked = Properties.Settings.Default.set_alert_AQCdone;
            cb_alertSampleError.Checked = Properties.Settings.Default.set_alert_sampleErr;
            cb_alertAQCdoesntMeetCrit.Checked = Properties.Settings.Default.set_alert_AQCerr;

            // The decrypted password is never put back into the box; only the marker literal is
            // shown, and saveMailCred recognises it.
            if (Properties.Settings.Default.set_mailPass != "")
            {
                tb_alertPassword.Text = "12345678";
            }
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        private void btn_alertTest_Click(object sender, EventArgs e)
        {
            // Writes the current form values to settings first, so the test uses what is on screen
            // even if the form is then cancelled.
            saveMailCred();
            Emailer.SendAsEmail("Test Message", "", "");
        }

        private void rb_prefLivePlotMin_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rb_prefLivePlotSec_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only changes the ten pickers. The defaults reach settings and mainWindow only if the
        /// user then clicks save-and-exit.
        /// </summary>
        private void btn_timeEstDef_Click(object sender, EventArgs e)
        {
            // Five mm:ss values per string, in the same colour order that btn_saveAndExit writes.
            string def_analysisString = "03:00,03:00,04:20,09:00,11:00";
            string def_calibrationString = "06:40,06:40,09:20,18:40,22:40";

            String[] arrAnalysis = def_analysisString.Split(',');
            String[] arrCal = def_calibrationString.Split(',');

            dtp_advancedBlue_analysis.Value = DateTime.ParseExact(arrAnalysis[0], "mm:ss", null);
            dtp_blue_analysis.Value = DateTime.ParseExact(arrAnalysis[1], "mm:ss", null);
            dtp_green_analysis.Value = DateTime.ParseExact(arrAnalysis[2], "mm:ss", null);
            dtp_yellow_analysis.Value = DateTime.ParseExact(arrAnalysis[3], "mm:ss", null);
            dtp_red_analysis.Value = DateTime.ParseExact(arrAnalysis[4], "mm:ss", null);

            dtp_advancedBlue_cal.Value = DateTime.ParseExact(arrCal[0], "mm:ss", null);
            dtp_blue_cal.Value = DateTime.ParseExact(arrCal[1], "mm:ss", null);
            dtp_green_cal.Value = DateTime.ParseExact(arrCal[2], "mm:ss", null);
            dtp_yellow_cal.Value = DateTime.ParseExact(arrCal[3], "mm:ss", null);
            dtp_red_cal.Value = DateTime.ParseExact(arrCal[4], "mm:ss", null);
        }

        private void tabPage4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the form's designer components only on an explicit Dispose (disposing is true),
        /// then lets the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
