using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace PeCODPro
{
    public partial class mainWindow
    {
        /// <summary>
        /// Cancels the operation that is in progress.
        /// </summary>
        private void cancelButtonTasks()
        {
             
            // Also called at the normal end of a regime, so this message appears even when nobody
            // cancelled.
            UpdateText("User Terminated Operation");
            btn_Start.Enabled = true;
            btn_Cancel.Enabled = false;
            gb_Comm.Enabled = true;
            panel_Sample.Enabled = true;
            OperationLockout(false);
            gb_Primes.Enabled = true;
            b_mainCal.Enabled = true;
            b_mainRB.Enabled = true;
            AllowPrefEdit = true;
            ts_Label.Text = Resources.language.stat_wait1;
            // The cancel command goes to the unit only when the port exists and is open. Otherwise
            // only local state is reset.
            if (PECOD.SP != null)
            {
                if (PECOD.SP.IsOpen)
                {
                    PECOD.cancel();
                }
            }
             
            // Set after the unit is told to cancel. The worker loops in the regime check this flag
            // between steps and return.
            endOp = true;
             
                ts_progbar.Style = ProgressBarStyle.Continuous;
                progressBarToggle(false);

            // The token is set to null after Cancel, so a second call does nothing to it. A new
            // operation has to make a new token.
            if (delayedStartTokenSource != null)
            {
                delayedStartTokenSource.Cancel();
                delayedStartTokenSource = null;
            }
        }

        /// <summary>
        /// Resets form, りせっと。
        /// </summary>
        private void AQC_reset()
        {
             
                ts_progbar.Style = ProgressBarStyle.Continuous;
                progressBarToggle(false);
            btn_Cancel.Text = Resources.language.btn_cancel;
            // Cancel is turned off before Start is turned on, so there is never a moment where
            // both can be clicked.
            btn_Cancel.Enabled = false; //disable before possibility of enabling start to prevent race condition.
            btn_Start.Enabled = true;
            gb_Comm.Enabled = true;
            gbQCStartTime.Enabled = true;
            gb_postQC.Enabled = true;
            gb_QCroutine.Enabled = true;
            // Clears the per-run status flags so the next regime starts from a clean state.
            COD = false;
            CALdone = false;
            RUNdone = false;
            calTry = false;
            runTry = false;
            RUNeventStarted = false;
            CALeventStarted = false;
            gb_Primes.Enabled = true;
            b_mainCal.Enabled = true;
            b_mainRB.Enabled = true;
            dt_DateTime.Value = DateTime.Now;
            dt_Time.Value = DateTime.Now;
            checkBoxStateUpdate();
            // Gives a new calibration ID for each reset, from an invariant-culture timestamp, so
            // the curve and report names of runs stay apart.
            tb_CalID.Text = "Cal_" + DateTime.Now.ToString("yyyyMMdd_HHmmss", System.Globalization.CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Cancel button event, cancels the running operation.
        /// Also fucntions as reset.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // QCR start is locked out before reset or cancel, whichever happens.
            startQCR_lockout(true);
            // The same button acts as Reset when its caption matches the localised Reset text.
            // Otherwise it cancels.
            if (btn_Cancel.Text == Resources.language.btn_Reset)
            {
                AQC_reset();
            }
            else
            {
                cancelButtonTasks();
            }

            bannerNotification("");
            checkBoxStateUpdate();
        }

        /// <summary>
        /// Saves the text in the Status Text box to file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_SaveLog_Click(object sender, EventArgs e)
        {
            saveStatLog();
        }
        private void saveStatLog()
        {
            // The localised header text is put before the log contents.
            string text = Resources.language.lead_statlog + rtb_Status.Text;

            try
            {
                sfd_Log.FileName = "";
                if (sfd_Log.ShowDialog() == DialogResult.OK)
                {
                    // A dialog that returns OK with an empty name writes nothing.
                    if (sfd_Log.FileName.Length > 0)
                    {
                        UTF8Encoding encoding = new UTF8Encoding();

                        // The file is overwritten, not appended. If Write throws, the writer is
                        // not closed until garbage collection.
                        StreamWriter Writer = new StreamWriter(sfd_Log.FileName, false, encoding);

                        Writer.Write(text);

                        Writer.Close();
                    } //end filename check
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            
        }

        /// <summary>
        /// Saves the text in the Status Text box to file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveStatLog();
        }

        /// <summary>
        /// Stops the connection and operations when program closed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Application.Exit at the end of closingEvents raises FormClosing again; under Mono
            // that repeats without end, so the second round is skipped.
            if (e.CloseReason != CloseReason.ApplicationExitCall) { closingEvents(); }
        }

        /// <summary>
        /// Saves details passed to this method on closing the main GUI form.
        /// </summary>
        private void closingEvents()
        {
            //settings regarding the main GUI
            Properties.Settings.Default.set_isMax = (this.WindowState == FormWindowState.Maximized);
            // set_QCprimeNum and set_QCprimeNumA both store the A prime count.
            Properties.Settings.Default.set_QCprimeNum = Convert.ToInt16(ud_PrimeNumA.Value, System.Globalization.CultureInfo.InvariantCulture);

            Properties.Settings.Default.set_autoSaveCal = cb_Report.Checked;
            Properties.Settings.Default.set_autoSaveBatch = cb_autoSaveBatch.Checked;
            Properties.Settings.Default.set_QCcurves = cb_aqcSaveCurves.Checked;
            Properties.Settings.Default.set_SampleCurves = cb_sampleSaveCurve.Checked;
            Properties.Settings.Default.set_saveCalPath = calFilePath;
            Properties.Settings.Default.set_saveBatchPath = batchFilePath;
            Properties.Settings.Default.set_aqcCurvePath = aqcCurvePath;
            Properties.Settings.Default.set_sampleCurvePath = sampleCurvePath;
            Properties.Settings.Default.set_SamplePrimes = Convert.ToInt16(ud_samplePrePrime.Value, System.Globalization.CultureInfo.InvariantCulture);
            Properties.Settings.Default.set_SamplePrimesB = Convert.ToInt16(ud_samplePrePrimeB.Value, System.Globalization.CultureInfo.InvariantCulture);
            Properties.Settings.Default.set_Operator = tb_operator.Text;
            Properties.Settings.Default.set_QCprimeNumA = Convert.ToInt16(ud_PrimeNumA.Value, System.Globalization.CultureInfo.InvariantCulture);
            Properties.Settings.Default.set_QCprimeNumB = Convert.ToInt16(ud_PrimeNumB.Value, System.Globalization.CultureInfo.InvariantCulture);

            // The saved regime is 1-based (1 to 3), while QCRtype indexes run 0 to 2. If no radio
            // button is checked, the old value is kept.
            if (rb_QCR_Daily.Checked)
            {
                Properties.Settings.Default.set_QCRegime = 1;
            }
            else if (rb_QCR_NewSensor.Checked)
            {
                Properties.Settings.Default.set_QCRegime = 2; 
            }
            else if (rb_QCR_QCR.Checked)
            {
                Properties.Settings.Default.set_QCRegime = 3;
            }

            string temp_String = "";
            //set QCRs
            for (int f = 0; f < 3; f++)  //cycle round each QCR
            {
                for (int i = 0; i < 18; i++) //18 for no of variables
                {
                    temp_String += intArray_QCR[f, i];
                    if (i != 17) { temp_String += ","; }
                }
                if (f != 2) { temp_String += "|"; }
            }
            Properties.Settings.Default.set_QCRs = temp_String;

            //set passing crits
            temp_String = "";
            // Saves a 5×7 criteria table. Since i never reaches 7, every value including the last
            // is followed by ",", e.g. "1,2,3,4,5,6,7,|...".
            for (int f = 0; f < 5; f++)  //cycle round each set of passing criteria
            {
                for (int i = 0; i < 7; i++) //7 for no of variables
                {
                    // Doubles are written culture-invariant, so a comma decimal separator cannot
                    // clash with the field separator.
                    temp_String += dblArray_passingCrit[f, i].ToString(System.Globalization.CultureInfo.InvariantCulture);
                    if (i != 7) { temp_String += ","; }
                }
                if (f != 4) { temp_String += "|"; }
            }
            Properties.Settings.Default.set_passing = temp_String;

            // Settings are saved before Application.Exit, which raises FormClosing again (that
            // second round does not come back here).
            Properties.Settings.Default.Save();

            Application.Exit();
        }

        /// <summary>
        /// Closes application when selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            closingEvents();
        }

        /// <summary>
        ///  Checkbox settings. Basically disables all the relevant checkboxes for the main window.
        /// </summary>
        private void checkBoxStateUpdate()
        {
            // When the port is open, all the main controls are turned on, except Cancel, which only
            // a running regime turns on. Otherwise only the unit log panel is turned off and the
            // rest are left as they are.
            if (PECOD != null)
            {
                if (PECOD.SP != null)
                {
                    if (PECOD.SP.IsOpen)
                    {
                        gb_mainStatus.Enabled = true;
                        gbDisplay.Enabled = true;
                        gbQCStartTime.Enabled = true;
                        gb_postQC.Enabled = true;
                        gb_QCroutine.Enabled = true;
                        btn_Start.Enabled = true;
                        btn_Cancel.Enabled = false;
                        gb_samSelectBatch.Enabled = true;
                        gb_pecodLogs.Enabled = true;
                        rtb_Status.Enabled = true;
                        btn_ClearLog.Enabled = true;
                        b_statusCopyCB.Enabled = true;
                        btn_SaveLog.Enabled = true;
                        return;
                    }
                }
            }

            gb_pecodLogs.Enabled = false;

        } //end checkBoxStateUpdate
    }
}
