using System;
using System.Collections.Generic;
using System.Linq;

using System.Globalization;

namespace PeCODPro
{
    public partial class mainWindow
    {
        /// <summary>
        /// Runs a QC check routine and stores the readback in the calibration batch.
        /// </summary>
        /// <param name="curves">If true, curves will be saved.</param>
        /// <param name="calibrationBatch">Batch the readback is added to.</param>
        /// <returns>Response from the unit.</returns>
        private string runQCcheckRelated(bool curves, Calibration calibrationBatch)
        {
            // Overwritten by the unit's status before it is returned, so "failure" never reaches
            // the caller.
            string response = "failure";

            // The plot is reset on the UI thread through Invoke, because this routine runs on a
            // worker thread.
            this.Invoke(new Action(() =>
            {
                resetPlot();
            }));

            UpdateText("Starting analysis");

            // The sensor use count goes up before the analysis starts, so a run that throws or is
            // cancelled part way still counts.
            incSensor("analysis");
            dt_operationTime = DateTime.Now;

            //run analysis and wait for response
            string[] QCresponse = PECOD.runActionGetResponse("qcprimary", userCancelToken);

            UpdateText("Analysis complete");

            // The payload is pipe-separated. Index 0 is stored as the date/time, 1 as COD, 2 as
            // Qnet and 3 as Iterm. A payload with fewer than four fields throws
            // IndexOutOfRangeException here or at the Sample below.
            string[] split = QCresponse[1].Split('|');
            // Element 0 of the reply is the status word. The regime compares it with "success".
            response = QCresponse[0];

            // The COD value from the readback is passed to the sensor record together with the
            // unit's serial and range.
            updateSensorData("calibration", PECOD.L100Serial, PECOD.L100Range, split[1]); //save cal data

            if (curves)
            {
                try
                {
                    // The file name is the calibration ID, "_RB" and a timestamp, e.g.
                    // "Cal_20240101_120000_RB_20240101_121500.csv". The tb_CalID text box is read
                    // on the UI thread.
                    saveCurveData(aqcCurvePath + "//" + (string)this.Invoke(new Func<string>(() => tb_CalID.Text)) + "_RB" + DateTime.Now.ToString("_yyyyMMdd_HHmmss") + ".csv");
                    UpdateText("Curves saved");
                }
                catch
                {
                    // A curve save failure is only logged, so the readback is still stored and the
                    // regime carries on.
                    UpdateText("Error saving curves!");
                }

            }


            //save to list
            calibrationBatch.Num++;
            // The readback ID is the batch counter after the increment, so IDs start at 1 and are
            // shared with anything else that bumps Num.
            calibrationBatch.readbacksList.Add(new Sample
            {
                ID = calibrationBatch.Num.ToString(),
                COD = split[1],
                COR = "",
                DateTime = split[0],
                Iterm = split[3],
                Qnet = split[2]
            });

            // Only the last two arguments (date/time and COD) are supplied. The nulls leave the
            // other stored calibration fields to updateCalStored.
            updateCalStored(null, null, null, null, null, split[0], split[1]);

            // The table is refreshed after the Sample is added, so it shows the new row.
            updateCalTable();

            return response;
        }

        /// <summary>
        /// Builds the description of an error for alerting.
        /// </summary>
        /// <param name="code">Error code.</param>
        private void AQC_critEmail(string type, string message, string code = "")
        {
            // Nothing is built or sent unless the AQC error alert setting is on.
            if (Properties.Settings.Default.set_alert_AQCerr)
            {
                string codeDescription = "";
                // With an empty code there is no error-code text and the description stays empty.
                if (code != "")
                {
                    codeDescription = "</br> Error: " + code + " ";

                    // The first character of the code is dropped before the lookup, e.g. "E12" is
                    // looked up as "12". A one-character code gives an empty key.
                    if (dict_pecod_ErrorCodes.Keys.Contains((code.Substring(1, code.Length - 1))))
                    {
                        codeDescription += dict_pecod_ErrorCodes[code.Substring(1, code.Length - 1)];
                    }
                    else
                    {
                        // An unknown code still produces a line, so the alert always gives the raw
                        // code.
                        codeDescription += "No description available.";
                    }
                }
                Emailer.SendAsEmail(type + ": " + message + codeDescription, PECOD.L100Serial);
            }
        }
        
        /// <summary>
        /// Starts an AQC routine.
        /// </summary>
        /// <param name="primeA">Number of primes A.</param>
        /// <param name="primeB">Number of primes B.</param>
        /// <param name="QCRtype">Selected QCR - 0 = daily, 1 = new sensor, 2 = qcr regime.</param>
        /// <param name="report">Whether to save a report.</param>
        /// <param name="curves">Whether to save curve data.</param>
        /// <param name="colourNum">The index for which colour was picked (0=orange,1=red,2=green) - used for auto cal-done passing criteria.</param>
        private void runAutoCalNow(int primeA, int primeB, int QCRtype, bool report, bool curves, int colourNum, Calibration calibrationBatch)
        {
            //whether or not the regime passed
            bool passFail = false;

            //list of stored messages
            List<String> eventMessage = new List<string>();

            // Holds the status of the most recent calibration or readback. Each phase checks it
            // only straight after its own call.
            string response = ""; //response from analysis

            // Stays empty only if no pass/fail message was ever set. That case is reported as an
            // unknown error at the end.
            string error_msg = "";      //error message from attempts
            // Set to true after any rejected pass/fail attempt, which blocks every later phase.
            // The readback phase also sets it to true on success, so the second calibration and
            // second readback phases are skipped in that case too.
            bool skipRemainingPhases = false;     //skip further steps
            // Reused for each parsed M, C, Iterm or COD value. It is reset to zero before every
            // parse.
            double tempValue = 0.00;    //for checking against limits

            UpdateText(Resources.language.stat_StartIC);
            // QCRtype: 0 = daily, 1 = new sensor, 2 = qcr regimien

            if (primeA > 0 || primeB > 0)
            {
                UpdateText(Resources.language.stat_prime);
                // Runs the A and B prime counts taken from the entry boxes. A count of zero for
                // both skips priming.
                PECOD.prime(primeA, primeB);    //prime with selected amount corresponding to entry box(s)

            } //end prime check

            // endOp is set by cancelButtonTasks. Every phase checks it and returns at once,
            // without showing results or saving a report.
            if (endOp) { return; }
            UpdateText("Priming complete");

            // Shared by all four phases. It is reset to false at the start of each checked
            // attempt.
            bool curve_reject = false;
            

            //CALIBRATION ROUTINE
            for (int i = 0; i < intArray_QCR[QCRtype, 0]; i++)
            {
                // Column 0 of the regime row is the number of initial calibration attempts. A
                // value of 0 skips the phase, and skipRemainingPhases then stays false.
                if (endOp) {  return ;  }  

                updateMainStatus("Calibrating...");
                progressBarToggle(true);
                response = runCalibrationRelated(curves, calibrationBatch);
                 
                // Column 1 is the first attempt number (1-based) that is checked against
                // pass/fail. For example, with 1 = 3, attempts 1 and 2 only run and attempt 3
                // onwards is judged.
                if (i >= (intArray_QCR[QCRtype, 1] - 1))  //within calibration loops that require pass/fail
                {

                    if (endOp) { return; }                    
                    curve_reject = false;

                    // Columns 6 to 9 turn on the status, M, C and Iterm checks for the initial
                    // calibration. Once one check rejects, the ones after it are skipped.
                    if (intArray_QCR[QCRtype, 6] == 1) //return message not success
                    {
                        if (response != "success")
                        {
                            curve_reject = true;
                            UpdateText("Calibration Error");
                            error_msg = "FAILURE:Calibration resulted in error.";
                            UpdateText(error_msg);
                            eventMessage.Add("Initial Calibration " + (i + 1) + " failure (error).");
                            AQC_critEmail("Calibration", "Initial Calibration " + (i + 1) + " failure (error).");
                            passFail = false;
                        }
                    } //end return check

                    //m check
                    if (intArray_QCR[QCRtype, 7] == 1 && !curve_reject)
                    {
                        tempValue = 0.00;
                        // Reads the newest calibration entry. This assumes runCalibrationRelated
                        // appended one, and an empty list throws here.
                        if (Double.TryParse(calibrationBatch.calibrationsList[calibrationBatch.calibrationsList.Count - 1].M, NumberStyles.Any, CultureInfo.InvariantCulture, out tempValue))
                        {
                            // Criteria row colourNum: columns 2 and 3 are the M low and high
                            // limits, with the bounds counting as a pass.
                            if (tempValue < dblArray_passingCrit[colourNum, 2] || tempValue > dblArray_passingCrit[colourNum, 3])
                            {
                                curve_reject = true;
                                UpdateText("Calibration not within M criteria");
                                error_msg = "FAILURE:Calibration not within M criteria.";
                                UpdateText(error_msg);
                                eventMessage.Add("Initial Calibration " + (i + 1) + " failure (m out of range).");
                                AQC_critEmail("Calibration", "Initial Calibration " + (i + 1) + " failure (m out of range).");
                                passFail = false;
                            } //end in limit check
                        }
                        else
                        {
                            curve_reject = true;
                            UpdateText("Calibration not within M criteria");
                            error_msg = "FAILURE:Calibration not within M criteria.";
                            UpdateText(error_msg);
                            eventMessage.Add("Initial Calibration " + (i + 1) + " failure (m out of range).");
                            AQC_critEmail("Calibration", "Initial Calibration " + (i + 1) + " failure (m out of range).");
                            passFail = false;
                        } //end success check
                    } //end m check

                    //c check
                    if (intArray_QCR[QCRtype, 8] == 1 && !curve_reject)
                    {
                        if (endOp) { return; }
                        tempValue = 0.00;
                        if (Double.TryParse(calibrationBatch.calibrationsList[calibrationBatch.calibrationsList.Count - 1].C, NumberStyles.Any, CultureInfo.InvariantCulture, out tempValue))
                        {
                            // Columns 0 and 1 of the criteria row are the C low and high limits.
                            if (tempValue < dblArray_passingCrit[colourNum, 0] || tempValue > dblArray_passingCrit[colourNum, 1])
                            {
                                curve_reject = true;
                                UpdateText("Calibration not within C criteria");
                                error_msg = "FAILURE:Calibration not within C criteria.";
                                UpdateText(error_msg);
                                eventMessage.Add("Initial Calibration " + (i + 1) + " failure (c out of range).");
                                AQC_critEmail("Calibration", "Initial Calibration " + (i + 1) + " failure (c out of range).");
                                passFail = false;
                            } //end in limit check
                        }
                        else
                        {
                            curve_reject = true;
                            UpdateText("Calibration not within C criteria");
                            error_msg = "FAILURE:Calibration not within C criteria.";
                            UpdateText(error_msg);
                            eventMessage.Add("Initial Calibration " + (i + 1) + " failure (c out of range).");
                            AQC_critEmail("Calibration", "Initial Calibration " + (i + 1) + " failure (c out of range).");
                            passFail = false;
                        } //end success check
                    } //end c check

                    //iterm check
                    if (intArray_QCR[QCRtype, 9] == 1 && !curve_reject)
                    {
                        if (endOp) { return; }
                        tempValue = 0.00;
                        if (Double.TryParse(calibrationBatch.calibrationsList[calibrationBatch.calibrationsList.Count - 1].rIterm, NumberStyles.Any, CultureInfo.InvariantCulture, out tempValue))
                        {
                            // Column 4 is a minimum only. Iterm has no upper limit.
                            if (tempValue < dblArray_passingCrit[colourNum, 4])
                            {
                                curve_reject = true;
                                UpdateText("Calibration not within Iterm criteria");
                                error_msg = "FAILURE:Calibration not within Iterm criteria.";
                                UpdateText(error_msg);
                                eventMessage.Add("Initial Calibration " + (i + 1) + " failure (Iterm out of range).");
                                AQC_critEmail("Calibration", "Initial Calibration " + (i + 1) + " failure (Iterm out of range).");
                                passFail = false;
                            } //end in limit check
                        }
                        else
                        {
                            curve_reject = true;
                            UpdateText("Calibration not within Iterm criteria");
                            error_msg = "FAILURE:Calibration not within Iterm criteria.";
                            UpdateText(error_msg);
                            eventMessage.Add("Initial Calibration " + (i + 1) + " failure (Iterm out of range).");
                            AQC_critEmail("Calibration", "Initial Calibration " + (i + 1) + " failure (Iterm out of range).");
                            passFail = false;
                        } //end success check
                    } //end iterm check


                    //if not a pass, either through error or crits, then continue
                    if (curve_reject)
                    {
                        // On the last attempt the loop ends by itself. The message only notes that
                        // every attempt failed.
                        if (intArray_QCR[QCRtype, 0] == i + 1) //if last check in loop, do not continue (exit loop)
                        {
                            UpdateText("At least one critera has failed");
                        }

                        // Cleared again only by a later passing attempt, so a reject on the last
                        // attempt blocks all later phases.
                        skipRemainingPhases = true;
                         
                    }
                    else
                    {
                        //within here, did not fail a pass/fail critera - everything is gravy.
                        eventMessage.Add("Initial Calibration " + (i + 1) + " success.");
                        passFail = true;
                        skipRemainingPhases = false;
                        // The first passing attempt ends the phase. Any attempts left over are not
                        // run.
                        break; //exit calibration loop for QCR auto
                    } 

                }
                else
                {
                    //was not a pass/fail calibration - just complete 
                    eventMessage.Add("Initial Calibration " + (i + 1) + " complete (no pass/fail check requested).");
                }

            } //end calibration attempts for loop

            //CALIBRANT READBACK ROUTINE
            if (!skipRemainingPhases)
            {
                if (endOp) { return; }
                // Column 2 is the number of readback attempts. Column 3 is the first attempt
                // judged, and 10 and 11 turn on the status and COD checks.
                for (int i = 0; i < intArray_QCR[QCRtype, 2]; i++)
                {
                    if (endOp) { return; }

                    updateMainStatus("Calibrant Readback");
                    progressBarToggle(true);
                    // Adds a new entry to readbacksList, which the COD check below reads as the
                    // last item.
                    response = runQCcheckRelated(curves, calibrationBatch);

                    if (endOp) { return; }
                    // The busy indicator is turned off after each readback. The calibration phases
                    // do not turn it off themselves.
                    progressBarToggle(false);

                    if (i >= (intArray_QCR[QCRtype, 3] - 1))     //within calibration loops that require pass/fail
                    {
                        curve_reject = false;

                        if (intArray_QCR[QCRtype, 10] == 1) //return message not success
                        {
                            if (response != "success")
                            {
                                curve_reject = true;
                                UpdateText("Calibrant Readback Error");
                                eventMessage.Add("Initial Calibratant Readback " + (i + 1) + " failure (error).");
                                AQC_critEmail("Calibrant readback", "Initial Calibratant Readback " + (i + 1) + " failure (error).");
                                error_msg = "FAILURE:Calibrant Readback Error.";
                                UpdateText(error_msg);
                                passFail = false;
                            }
                        } //end return check

                        //cod check
                        if (intArray_QCR[QCRtype, 11] == 1 && !curve_reject)
                        {
                            tempValue = 0.00;
                            if (Double.TryParse(calibrationBatch.readbacksList[calibrationBatch.readbacksList.Count - 1].COD, NumberStyles.Any, CultureInfo.InvariantCulture, out tempValue))
                            {
                                // Columns 5 and 6 of the criteria row are the COD low and high
                                // limits, with the bounds counting as a pass.
                                if (tempValue < dblArray_passingCrit[colourNum, 5] || tempValue > dblArray_passingCrit[colourNum, 6])
                                {
                                    curve_reject = true;
                                    UpdateText("Calibrant Readback not within COD criteria");
                                    error_msg = "FAILURE:Calibrant Readback not within COD criteria.";
                                    UpdateText(error_msg);
                                    eventMessage.Add("Initial Calibratant Readback " + (i + 1) + " failure (COD out of range).");
                                    AQC_critEmail("Calibrant readback", "Initial Calibratant Readback " + (i + 1) + " failure (COD out of range).");
                                    passFail = false;
                                } //end in limit check
                            } 
                            else
                            {
                                curve_reject = true;
                                UpdateText("Calibrant Readback not within COD criteria");
                                error_msg = "FAILURE:Calibrant Readback not within COD criteria.";
                                eventMessage.Add("Initial Calibratant Readback " + (i + 1) + " failure (COD out of range).");
                                AQC_critEmail("Calibrant readback", "Initial Calibratant Readback " + (i + 1) + " failure (COD out of range).");
                                UpdateText(error_msg);
                                passFail = false;
                            } //end success check
                        } //end cod check

                        //if not a pass, either through error or crits, then continue
                        if (curve_reject)
                        {
                            // On the last failed attempt skipRemainingPhases stays false, so the
                            // recalibration phase below still runs.
                            if (intArray_QCR[QCRtype, 2] == (i + 1)) //if last check in loop, do not continue (exit loop)
                            {
                                break;
                            }
                        }
                        else
                        {
                            //within here, did not fail a pass/fail critera - everything is gravy.
                            skipRemainingPhases = true;
                            // A pass sets skipRemainingPhases to true. This skips the recalibration and
                            // second readback phases and ends the regime with passFail true.
                            error_msg = "SUCCESS:Calibrant readback passed all specified criteria.";
                            UpdateText(error_msg);
                            eventMessage.Add("Initial Calibratant Readback " + (i + 1) + " success");
                            passFail = true;
                            break; //exit loop in autoQCR
                             
                        } 

                    }
                    else
                    {
                        //was not a pass/fail calibration - just complete 
                        eventMessage.Add("Initial Calibratant Readback " + (i + 1) + " complete(no pass/fail check requested).");
                    }

                }  //end for loop

            } //end skipRemainingPhases check


            // Reached only when the readback phase was skipped, ran out of attempts with failures,
            // or ran with no checked attempts.
            if (!skipRemainingPhases)
            {
                // Column 4 is the number of recalibration attempts. Every attempt is judged, since
                // there is no threshold column, and columns 12 to 15 turn on the status, M, C and
                // Iterm checks.
                for (int reCal = 0; reCal < intArray_QCR[QCRtype, 4]; reCal++)
                {
                    if (endOp) { return; }
                     
                    updateMainStatus("Calibrating...");
                    progressBarToggle(true);
                    // Unlike the initial phase, this loop never turns the busy indicator off.
                    response = runCalibrationRelated(curves, calibrationBatch);

                    curve_reject = false;

                    if (intArray_QCR[QCRtype, 12] == 1) //return message not success
                    {
                        if (response != "success")
                        {
                            curve_reject = true;
                            UpdateText("Calibration Error");
                            error_msg = "FAILURE: Re-calibration error.";
                            UpdateText(error_msg);
                            eventMessage.Add("Re-Calibration " + (reCal + 1) + " failure (error).");
                            AQC_critEmail("Calibration", "Re-Calibration " + (reCal + 1) + " failure (error).");
                            
                            passFail = false;
                        } //end success check
                    } //end return check

                    //m check
                    if (intArray_QCR[QCRtype, 13] == 1 && !curve_reject)
                    {
                        tempValue = 0.00;
                        if (Double.TryParse(calibrationBatch.calibrationsList[calibrationBatch.calibrationsList.Count - 1].M, NumberStyles.Any, CultureInfo.InvariantCulture, out tempValue))
                        {
                            if (tempValue < dblArray_passingCrit[colourNum, 2] || tempValue > dblArray_passingCrit[colourNum, 3])
                            {
                                curve_reject = true;
                                UpdateText("Calibration not within M criteria");
                                error_msg = "FAILURE: Re-calibration not within M criteria.";
                                UpdateText(error_msg);
                                eventMessage.Add("Re-Calibration " + (reCal + 1) + " failure (m out of range).");
                                AQC_critEmail("Calibration", "Re-Calibration " + (reCal + 1) + " failure (m out of range).");
                                passFail = false;
                            } //end in limit check
                        }
                        else
                        {
                            curve_reject = true;
                            UpdateText("Calibration not within M criteria");
                            error_msg = "FAILURE: Re-calibration not within M criteria.";
                            UpdateText(error_msg);
                            eventMessage.Add("Re-Calibration " + (reCal + 1) + " failure (m out of range).");
                            AQC_critEmail("Calibration", "Re-Calibration " + (reCal + 1) + " failure (m out of range).");
                            passFail = false;
                        } //end success check
                    } //end m check

                    //c check
                    if (intArray_QCR[QCRtype, 14] == 1 && !curve_reject)
                    {
                        tempValue = 0.00;
                        if (Double.TryParse(calibrationBatch.calibrationsList[calibrationBatch.calibrationsList.Count - 1].C, NumberStyles.Any, CultureInfo.InvariantCulture, out tempValue))
                        {
                            if (tempValue < dblArray_passingCrit[colourNum, 0] || tempValue > dblArray_passingCrit[colourNum, 1])
                            {
                                curve_reject = true;
                                UpdateText("Calibration not within C criteria");
                                error_msg = "FAILURE: Re-calibration not within C criteria.";
                                UpdateText(error_msg);
                                eventMessage.Add("Re-Calibration " + (reCal + 1) + " failure (c out of range).");
                                AQC_critEmail("Calibration", "Re-Calibration " + (reCal + 1) + " failure (c out of range).");
                                passFail = false;
                            } //end in limit check
                        }
                        else
                        {
                            curve_reject = true;
                            UpdateText("Calibration not within C criteria");
                            error_msg = "FAILURE: Re-calibration not within C criteria.";
                            eventMessage.Add("Re-Calibration " + (reCal + 1) + " failure (c out of range).");
                            AQC_critEmail("Calibration", "Re-Calibration " + (reCal + 1) + " failure (c out of range).");
                            UpdateText(error_msg);
                            passFail = false;
                        } //end success check
                    } //end c check

                    //iterm check
                    if (intArray_QCR[QCRtype, 15] == 1 && !curve_reject)
                    {
                        tempValue = 0.00;
                        if (Double.TryParse(calibrationBatch.calibrationsList[calibrationBatch.calibrationsList.Count - 1].rIterm, NumberStyles.Any, CultureInfo.InvariantCulture, out tempValue))
                        {
                            if (tempValue < dblArray_passingCrit[colourNum, 4])
                            {
                                curve_reject = true;
                                UpdateText("Calibration not within Iterm criteria");
                                error_msg = "FAILURE: Re-calibration not within Iterm criteria.";
                                UpdateText(error_msg);
                                eventMessage.Add("Re-Calibration " + (reCal + 1) + " failure (Iterm out of range).");
                                AQC_critEmail("Calibration", "Re-Calibration " + (reCal + 1) + " failure (Iterm out of range).");
                                passFail = false;
                            } //end in limit check
                        }
                        else
                        {
                            curve_reject = true;
                            UpdateText("Calibration not within Iterm criteria");
                            error_msg = "FAILURE: Re-calibration not within Iterm criteria.";
                            UpdateText(error_msg);
                            eventMessage.Add("Re-Calibration " + (reCal + 1) + " failure (Iterm out of range).");
                            AQC_critEmail("Calibration", "Re-Calibration " + (reCal + 1) + " failure (Iterm out of range).");
                            passFail = false;
                        } //end success check
                    } //end iterm check


                    //if not a pass, either through error or crits, then continue
                    if (curve_reject)
                    {
                        // The message is empty, so on the last attempt this only writes a blank
                        // status line.
                        if (intArray_QCR[QCRtype, 4] == (reCal + 1)) //if last check in loop, do not continue (exit loop)
                        {
                            UpdateText("");
                        }//end last loop if

                        skipRemainingPhases = true;
                    }
                    else
                    {
                        eventMessage.Add("Re-Calibration " + (reCal + 1) + " success.");
                        //within here, did not fail a pass/fail calibration critera - everything is gravy.
                        UpdateText("Calibration passed.");
                        passFail = true;
                        skipRemainingPhases = false;
                        // A pass clears skipRemainingPhases, which lets the second readback phase run.
                        break; //exit loop in autoQCR
                             
                    } 
                } //end re-calibration attempt loop

            } //end reCal fail check

            if (!skipRemainingPhases)
            {
                //calibrant readback attempt(s)
                for (int i = 0; i < intArray_QCR[QCRtype, 5]; i++)
                {
                    if (endOp) { return; }

                    updateMainStatus("Calibrant Readback");
                    progressBarToggle(true);
                    response = runQCcheckRelated(curves, calibrationBatch);
                      

                    if (endOp) { return; }
                    progressBarToggle(false);

                    curve_reject = false;

                    if (intArray_QCR[QCRtype, 16] == 1) //return message not success
                    {
                        if (response != "success")
                        {
                            curve_reject = true;
                            UpdateText("Calibrant Readback Error");
                            error_msg = "FAILURE: Re-'calibrant readback' error.";
                            UpdateText(error_msg);
                            eventMessage.Add("Calibratant Readback " + (i + 1) + " failure (error).");
                            AQC_critEmail("Calibrant Readback", "Calibratant Readback " + (i + 1) + " failure (error).");
                            passFail = false;
                        }
                    } //end return check

                    //cod check
                    if (intArray_QCR[QCRtype, 17] == 1)
                    {
                        tempValue = 0.00;
                        if (Double.TryParse(calibrationBatch.readbacksList[calibrationBatch.readbacksList.Count - 1].COD, NumberStyles.Any, CultureInfo.InvariantCulture, out tempValue))
                        {
                            if (tempValue < dblArray_passingCrit[colourNum, 5] || tempValue > dblArray_passingCrit[colourNum, 6])
                            {
                                curve_reject = true;
                                UpdateText("Calibrant Readback not within COD criteria");
                                error_msg = "FAILURE: Re-'calibrant readback' not within COD criteria.";
                                UpdateText(error_msg);
                                eventMessage.Add("Calibratant Readback " + (i + 1) + " failure (COD out of range).");
                                AQC_critEmail("Calibrant Readback", "Calibratant Readback " + (i + 1) + " failure (COD out of range).");
                                passFail = false;
                            } //end in limit check
                        }
                        else
                        {
                            curve_reject = true;
                            UpdateText("Calibrant Readback not within COD criteria");
                            error_msg = "FAILURE: Re-'calibrant readback' not within COD criteria.";
                            UpdateText(error_msg);
                            eventMessage.Add("Calibratant Readback " + (i + 1) + " failure (COD out of range).");
                            AQC_critEmail("Calibrant Readback", "Calibratant Readback " + (i + 1) + " failure (COD out of range).");
                            passFail = false;
                        } //end found check
                    } //end cod check

                    //if not a pass, either through error or crits, then continue
                    if (curve_reject)
                    {
                        if (intArray_QCR[QCRtype, 5] == (i + 1)) //if last check in loop, do not continue (exit loop)
                        {
                            // Breaking on the last attempt only does what the loop end would do
                            // anyway.
                            break;
                        }//end last loop if
                         
                    }
                    else
                    {
                        //within here, did not fail a pass/fail critera - everything is gravy.
                        curve_reject = false;
                        error_msg = "SUCCESS: Re-'calibrant readback' passed all specified criteria.";
                        UpdateText(error_msg);
                        eventMessage.Add("Calibratant Readback " + (i + 1) + " success.");
                        // The first passing attempt ends the phase, as in the other phases.
                        passFail = true;
                        break;
                    }

                } //end for loop -- calibrant readback routine

            }  

            // An empty message means no checked attempt set one. That happens when no pass/fail
            // checks are turned on or no attempts are configured.
            if (error_msg == "")
            {
                error_msg = "FAILURE: An unknown error occured during the regime. Please manually evaluate data saved on unit, or re-attempt.";
                eventMessage.Add("Unknown error.");
                UpdateText(error_msg);
            }

            // The calibration file is written before the results dialog is queued, whether the
            // regime passed or not.
            if (report)
            {
                //saving cal
                autoSaveCalToFile(calibrationBatch);
            } 

            try
            {
                UpdateText("Displaying results");
                // BeginInvoke does not wait, so the modal dialog and the UI reset after it run on
                // the UI thread while this method goes on to finish.
                this.BeginInvoke(new Action(() =>
                {
                    AutoQCResult acr = new AutoQCResult(eventMessage, passFail);
                    acr.ShowDialog();
                    thSafeCancel();
                    cancelButtonTasks();
                    AQC_reset();
                    sampleGUI("finishBatch");
                    bannerNotification("");
                    checkBoxStateUpdate();
                }));


                if (Properties.Settings.Default.set_alert_AQCdone)
                {
                    //build results summary and report
                    string resultsString = "";
                    // Builds an HTML line-break list from the event messages, one entry per
                    // attempt or outcome.
                    eventMessage.ForEach(delegate (String message)
                    {
                        resultsString += "<br/>" + message;
                    });

                    string htmlFile = "";
                    // The report builder runs on the UI thread through Invoke and uses the newest
                    // entry in calStore. An empty calStore throws, and the catch below only logs
                    // it.
                    this.Invoke(new Action(() =>
                    {
                        htmlFile = createHTML_CAL_report(calStore[calStore.Count - 1], false);
                    }));
                    Emailer.SendAsEmail("QC regime " + (passFail ? "passed" : "failed") + resultsString, PECOD.L100Serial, htmlFile);

                } //end reporting check


                UpdateText("Results shown");
            }
            catch (Exception e)
            {
                UpdateText("Error displaying ACR: " + e.ToString());
            }

            // Runs once here on the worker thread, and again inside the queued UI callback after
            // the dialog closes.
            thSafeCancel();
            return;
        } 

    }
}
