/*
 * Drives one PeCOD over a serial port. A background writer task sends queued command strings. The
 * DataReceived handler cuts incoming text into lines on '\r', and a parser task routes each line
 * by its prefix: replies go to a shared queue, and other lines update the display rows, the LED
 * value, the last I-term or the live plot state. The request methods bump syncNumber, queue a
 * "#(device,3,code,...)" command and poll command_replies in short timed waits until a matching
 * reply prefix arrives or a timer runs out. Only connect starts the writer and parser, so nothing
 * is sent or parsed before it succeeds. Results, logs and parameters come back as string arrays or
 * pipe-joined strings built from the comma fields of the device's lines.
 */
using System;
using System.IO.Ports;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

namespace PeCODPro
{
    // Program ID: PeCOD.cs
    // Program Description: Major function calls for PeCOD
    // Program Comments: Column indexes in strings do not include delimiter, thus parsed with split string starting from 1
    public class PeCOD
    {
        // instantiations
        public SerialPort SP = null; // serial port object
        // general
        public string Name = ""; // name of this PeCOD
        /// <summary>
        /// Used as the PortName when connect builds a new SerialPort; changing it has no effect
        /// until the next connect.
        /// </summary>
        public string Port = ""; // serial port connection of this PeCOD
        /// <summary>
        /// Filled from controller parameter 72 by getParameters.
        /// </summary>
        public string L100Range = ""; // measurment range of L100 detector connected to this PeCOD
        /// <summary>
        /// Set from controller parameter 4 by getParameters through serialNumberConvert, and set to
        /// "0" if that conversion throws.
        /// </summary>
        public string L100Serial = "0"; // serial number of L100 detector connected to this PeCOD
        /// <summary>
        /// Four rows, indexed by field 2 of "$D" lines; row 1 is also scanned for "M:".
        /// </summary>
        public string[] display = new string[4] { "", "", "", "" }; // controller display
        /// <summary>
        /// Outgoing commands, drained by the commandWriter task. renewQueues replaces this object,
        /// so code must read the field each time it adds rather than keep a reference.
        /// </summary>
        public BlockingCollection<string> pecodWriteCommands = new BlockingCollection<string>(new ConcurrentQueue<string>());
        /// <summary>
        /// Complete raw lines from addToBuffer, drained by the dataInParser task; replaced by
        /// renewQueues along with the write queue.
        /// </summary>
        public BlockingCollection<string> pecodReadCommands = new BlockingCollection<string>(new ConcurrentQueue<string>());
        /// <summary>
        /// Replies shared by every waiting method, filled by updateFromSerial with "#", "$E" and
        /// "$L" lines and never replaced on reconnect. Each waiter removes and drops replies it
        /// does not match, so two methods waiting at once would take each other's replies.
        /// </summary>
        public BlockingCollection<string> command_replies = new BlockingCollection<string>(new ConcurrentQueue<string>());
        /// <summary>
        /// Advanced before each request and usually appended as the command's last field; most
        /// waits match replies by prefix only, and clearLog is the one that looks for it in the
        /// reply.
        /// </summary>
        private int syncNumber = 0;
        /// <summary>
        /// Plot points as {total time, I-work value}, unbounded; resetPlotData swaps in a new
        /// collection.
        /// </summary>
        public BlockingCollection<double[]> queuedPlotPoints = new BlockingCollection<double[]>();
        /// <summary>
        /// Progress text from updateLogList, raised on the caller's thread once per log line taken.
        /// </summary>
        public event Action<string> GotLogFromPeCOD;
        /// <summary>
        /// Progress text from getParameters, raised once per parameter line accepted.
        /// </summary>
        public event Action<string> GotParameterFromPeCOD;
        /// <summary>
        /// Raised with a null EventArgs after each "$D" row update, on the parser task's thread.
        /// </summary>
        public event EventHandler GotDisplayLineFromPeCOD;
        /// <summary>
        /// Receives either the single string "reset" or eight values in the order built at the end
        /// of updatePlotRelated; raised on the parser task's thread.
        /// </summary>
        public event Action<string[]> GotLivePlotPoint;
        /// <summary>
        /// Receives {"out" or "in", time of day, line text}; "out" comes from the writer task, "in"
        /// from the parser task.
        /// </summary>
        public event Action<string[]> GotCommand;
        /// <summary>
        /// Set by runActionGetResponse and analyze and cleared on each return from analyze.
        /// </summary>
        public bool IsAnalyzing = false;
        public bool IsCalibrating = false;
        /// <summary>
        /// Gates handling of "$A" lines. analyze and calibrate set it; nothing in this class clears
        /// it.
        /// </summary>
        public bool trackLiveData = false;
        /// <summary>
        /// Text after the last '\r' seen, held until the rest of its line arrives; connect and
        /// disconnect leave it as it is.
        /// </summary>
        public string serSplitCarry = "";
        /// <summary>
        /// When true, updateFromSerial reports every incoming line through GotCommand, not just
        /// "#(3," replies.
        /// </summary>
        public bool verboseSerialLogging = false;
        /// <summary>
        /// updateLogList replaces these lists at the end of a read, and it and clearLogs empty them
        /// at the start.
        /// </summary>
        public List<string[]> log_primary = new List<string[]>();
        public List<string[]> log_secondary = new List<string[]>();
        public List<string[]> log_calibration = new List<string[]>();
        public List<string[]> log_event = new List<string[]>();
        /// <summary>
        /// Last nonzero value from field 4 of a "$B" line, cleared before each calibration and
        /// appended as the last slot of the calibration result.
        /// </summary>
        public string LED = "";
        /// <summary>
        /// Five characters taken from display row 1 when it contains "M:"; cleared before each
        /// calibration and, if set, it replaces the log's M value in the result.
        /// </summary>
        public string screenM = "";
        /// <summary>
        /// Entries of {"controller" or "analyzer", parameter number, value}, rebuilt by
        /// getParameters.
        /// </summary>
        public List<string[]> parameters = new List<string[]>();
        /// <summary>
        /// Indexed by live_stageCounter while analyzing; each entry is {label, port}. The last
        /// entry catches counters past the end, since updatePlotRelated clamps to it.
        /// </summary>
        public List<string[]> live_analysisStages = new List<string[]>{
                new string[] { "1/3 Burn-In", "B" },
                new string[] { "2/3 Pre-Burn", "A" },
                new string[] { "3/3 Oxidation", "A" },
                new string[] { "Stage Error", "ERR" }
            }; // stage names with port
        /// <summary>
        /// Indexed by live_stageCounter while calibrating. The first two entries share a label, so
        /// the first two device stages both show as "1/6 Normalize".
        /// </summary>
        public List<string[]> live_calibrationStages = new List<string[]>{
                new string[] { "1/6 Normalize", "B" },
                new string[] { "1/6 Normalize", "B" },
                new string[] { "2/6 Burn-In", "B" },
                new string[] { "3/6 Pre-Burn", "B" },
                new string[] { "4/6 Oxidation", "B" },
                new string[] { "5/6 Pre-Burn", "A" },
                new string[] { "6/6 Oxidation", "A" },
                new string[] { "Stage Error", "ERR" }
            }; // stage names with port
        /// <summary>
        /// Grows by one each time the device's stage time runs backwards in updatePlotRelated.
        /// </summary>
        public int live_stageCounter = 0; // keeps track of analysis cycles
        /// <summary>
        /// The live values here hold -1.0 until a usable "$A" line sets them.
        /// </summary>
        public double live_totalTime = -1.0;
        public double live_stageTime = -1.0;
        public double live_Iwork = -1.0;
        public double live_diwdt = -1.0;
        public string live_port = "N/A";
        public string live_stage = "N/A";
        public bool live_stageIsAnalysis = true;
        /// <summary>
        /// Last positive field 13 of a "$L" line; resetPlotData leaves it alone so it carries over
        /// to the next run.
        /// </summary>
        public double live_lastIterm = -1.0;
        /// <summary>
        /// Offset added to device stage times so plotted time keeps rising across stages; lastTime
        /// is the last offset-adjusted time.
        /// </summary>
        private double wrapTime = 0.0;
        private double lastTime = 0.0;

        // connects/identifies PeCOD to start serial read/write 
        public bool connect()
        {
            // Stays false unless the port opens and the handler and tasks are set up.
            bool resultReturned = false;
            // close port if already open
            if (SP != null && SP.IsOpen)
            {
                // Only UnauthorizedAccessException counts as an attempt, with a 50 ms pause; any
                // other exception from Close makes connect return false at once, and a port still
                // open afterwards also gives false.
                for (int attempts = 0; attempts < 5;)
                {
                    try
                    {
                        if (SP != null && SP.IsOpen)
                        {
                            SP.Close();
                        }
                        if (!SP.IsOpen) { break; }
                    }
                    catch (System.UnauthorizedAccessException) { attempts++; System.Threading.Thread.Sleep(50); }
                    catch (Exception) { return false; }
                    if (!SP.IsOpen) { break; }
                }
                if (SP.IsOpen) { return false; }
            }
            // a reconnect ends the writer and parser of the earlier connection
            renewQueues();
            // set up serial port
            SP = new SerialPort();
            // NewLine "\r\n" is only used by WriteLine in the writer; incoming text is split on
            // '\r' by addToBuffer instead.
            SP.BaudRate = 230400;
            // Null bytes are dropped from input before ReadExisting sees them.
            SP.DiscardNull = true;
            SP.PortName = Port;
            SP.NewLine = "\r\n";
            SP.ReadBufferSize = 8192;
            // RTS/CTS hardware flow control.
            SP.Handshake = Handshake.RequestToSend;

            // attempt serial port connection
            try
            {
                if (!SP.IsOpen)
                {
                    SP.Open();
                }
                // Raises DTR, then drops anything buffered before the open so stale bytes are
                // neither sent nor parsed.
                SP.DtrEnable = true;
                SP.DiscardOutBuffer();
                SP.DiscardInBuffer();
                // Removing before adding keeps exactly one subscription of the handler.
                SP.DataReceived -= PecodPort_DataReceived;
                SP.DataReceived += PecodPort_DataReceived;

                resultReturned = true;

                // Each call starts new long-running consumers of this connection's queues.
                commandWriter();
                dataInParser();
                System.Threading.Thread.Sleep(200);
            }
            catch (Exception)
            {
                // Any exception from Open or the setup steps gives false. The queues were already
                // renewed above, so no writer or parser runs until a later connect succeeds.
                resultReturned = false;
            }

            return resultReturned;
        }
        // closes serial connection to PeCOD
        public void disconnect()
        {
            if (SP != null && SP.IsOpen)
            {
                // Closing first means the old writer, while it drains its completed queue, sees a
                // closed port and drops what is left.
                SP.Close();
            }
            renewQueues();
        }
        // ends the writer and parser tasks of a connection: they finish with their completed
        // queues, and later commands wait in fresh ones for the next connection's tasks
        private void renewQueues()
        {
            // CompleteAdding lets each old task's GetConsumingEnumerable yield what is already
            // queued and then end. Commands added before this point stay in the old queues and are
            // not carried over.
            pecodWriteCommands.CompleteAdding();
            pecodReadCommands.CompleteAdding();
            pecodWriteCommands = new BlockingCollection<string>(new ConcurrentQueue<string>());
            pecodReadCommands = new BlockingCollection<string>(new ConcurrentQueue<string>());
        }
        // pulls from outgoing command queue and writes them to serial
        public void commandWriter()
        {
            // The LongRunning task gets its own thread. The lambda reads pecodWriteCommands once
            // when it starts, so it serves the queue current at that moment and ends when that
            // queue is completed and empty.
            Task.Factory.StartNew(() => {
                foreach (string command in pecodWriteCommands.GetConsumingEnumerable())
                {
                    // GotCommand fires before the write, even when the port is closed and the
                    // command is then dropped.
                    if (GotCommand != null) { GotCommand(new string[] { "out", DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture), command }); }
                    if (SP.IsOpen) { SP.WriteLine(command); }
                }
            }, TaskCreationOptions.LongRunning);
        }
        // parses incoming data from PeCOD
        public void dataInParser()
        {
            // Every incoming line, including the events it raises, is handled on this task's
            // thread in arrival order.
            Task.Factory.StartNew(() => {
                foreach (string serialData in pecodReadCommands.GetConsumingEnumerable())
                {
                    updateFromSerial(serialData);
                }
            }, TaskCreationOptions.LongRunning);
        }
        // holds and parses for new line to separate serial incomes before transferring to queue
        private void addToBuffer(string serialRaw)
        {
            string[] serialLines = (serSplitCarry + serialRaw).Split(new char[] { '\r' });
            string serialContents = "";
            int counter = 0;
            int length = 0;
            // Example: carry "$A,1,2" and raw ",3\r#(3,1\r" join to "$A,1,2,3\r#(3,1\r", which
            // splits into "$A,1,2,3", "#(3,1" and "". The first two are queued and the carry
            // becomes "".
            serSplitCarry = serSplitCarry + serialRaw;

            // Text with no '\r' yet is kept whole in the carry.
            if (serSplitCarry.Contains('\r'))
            {
                serialLines = serSplitCarry.Split(new char[] { '\r' });
                length = serialLines.Length;
                // The last piece is skipped because it has no '\r' after it yet; empty pieces from
                // back-to-back '\r' are not queued.
                for (; counter < length - 1; counter++)
                {
                    serialContents = serialLines[counter];
                    if (serialContents != "")
                    {
                        pecodReadCommands.Add(serialContents);
                    }
                }
                serSplitCarry = serialLines[length-1];
            }
        }
        // port on data receieved event
        private void PecodPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // SerialPort raises this on a thread-pool thread; ReadExisting returns whatever is
            // buffered, which may end mid-line.
            if (SP != null && SP.IsOpen)
            {
                string serialLine = SP.ReadExisting();
                if (serialLine != "")
                {
                    addToBuffer(serialLine);
                }
            }
        }
        // ================================================ Log Transaction Functions ================================================
        // Retrieves log from PeCOD
        public void updateLogList(string type)
        {
            List<string[]> newLog = new List<string[]>();
            string syncCommand = "";
            string syncReply = "";
            string errorReply = "";
            string logCommand = "";
            string dump;
            int counter = 0;
            Stopwatch timer = new Stopwatch();
            // get log command types based on given log type
            if (type == "primary")
            {
                // Each known type empties its list and picks its codes; primary and secondary
                // differ only in the letter case of the code. Any other type leaves every string
                // empty.
                log_primary.Clear();
                syncCommand = "#(1,3,xD,0,";
                syncReply = "#(3,1,xD,32,";
                errorReply = "#(3,1,xD,96,";
                logCommand = "$L";
            }
            else if (type == "secondary")
            {
                log_secondary.Clear();
                syncCommand = "#(1,3,xd,0,";
                syncReply = "#(3,1,xd,32,";
                errorReply = "#(3,1,xd,96,";
                logCommand = "$L";
            }
            else if (type == "calibration")
            {
                log_calibration.Clear();
                syncCommand = "#(1,3,cd,0,";
                syncReply = "#(3,1,cd,32,";
                errorReply = "#(3,1,cd,96,";
                logCommand = "$L";
            }
            else if (type == "event")
            {
                log_event.Clear();
                syncCommand = "#(1,3,ED,0,";
                syncReply = "#(3,1,ED,32,";
                errorReply = "#(3,1,ED,96,";
                logCommand = "$E";
            }

            // get serial log
            syncNumber++;
            // The device answers with log lines starting with logCommand, then a status reply: 32
            // for done, 96 for error.
            pecodWriteCommands.Add(syncCommand + syncNumber.ToString() + ")");

            // The timer counts from the request or from the last log line taken, so the 2 s limit
            // is for a pause between lines, not for the whole log.
            timer.Start();
            while (true)
            {
                // When nothing arrives in 50 ms, TryTake sets dump to null.
                command_replies.TryTake(out dump, 50);
                if (dump != null)
                {
                    if (dump.StartsWith(logCommand)) // log line
                    {
                        // add to queue list
                        string[] lineContents = dump.Split(',');

                        // warnings for logs
                        if (type == "event" && lineContents.Count() >= 6)
                        {
                            try
                            {
                                // Event entry: fields 2 and 3, field 4 as "high.low" byte text,
                                // field 5 as hexadecimal. Example: "$E,a,b,c,257,255" becomes {b,
                                // c, "1.1", "FF"}. A line that fails to convert is dropped.
                                newLog.Add(new string[] { lineContents[2], lineContents[3], errorConversion(lineContents[4]), Convert.ToInt64(lineContents[5]).ToString("X") });
                                if (GotLogFromPeCOD != null)
                                {
                                    GotLogFromPeCOD("Got " + type + " log: " + counter.ToString());
                                    counter++;
                                }
                            }
                            catch (Exception) { }
                        }
                        else
                        {
                            // update to log list, cutting off first cell since always "$L" or "$E" tag that is not needed after this
                            string[] newentry = dump.Split(',').Skip(1).Take(lineContents.Length - 1).ToArray();
                            // Drops the tag field; index 5 here is field 6 of the line, rewritten
                            // as "high.low" text. Such lines need at least seven comma fields.
                            newentry[5] = errorConversion(newentry[5]);
                            newLog.Add(newentry);

                            if (GotLogFromPeCOD != null)
                            {
                                GotLogFromPeCOD("Got " + type + " log: " + counter.ToString());
                                counter++;
                            }
                        }
                        timer.Restart();
                    }
                    // This check also ends the loop when non-log replies keep arriving after a 2 s
                    // gap in log lines.
                    if (dump.StartsWith(syncReply) || dump.StartsWith(errorReply) || timer.ElapsedMilliseconds > 2000) // reply for end of log
                    {
                        break;
                    }
                }
                else if (timer.ElapsedMilliseconds > 2000)
                {
                    break;
                }
            }
            // The list is swapped in only here, so during the read other code sees the list
            // emptied at the start.
            if (type == "primary") { log_primary = newLog; }
            else if (type == "secondary") { log_secondary = newLog; }
            else if (type == "calibration") { log_calibration = newLog; }
            else if (type == "event") { log_event = newLog; }
        }
        // clears PeCODs internal logs for given type
        public void clearLogs(string type)
        {
            string syncCommand = "";
            string syncReply = "";
            string errorReply = "";
            Stopwatch timer = new Stopwatch();

            // get log command types based on given log type and clear existing log list
            if (type == "primary")
            {
                // The local list is emptied before the device confirms the clear.
                log_primary.Clear();
                syncCommand = "#(1,3,xE,0,";
                syncReply = "#(3,1,xE,32,";
                errorReply = "#(3,1,xE,96,";
            }
            else if (type == "secondary")
            {
                log_secondary.Clear();
                syncCommand = "#(1,3,xe,0,";
                syncReply = "#(3,1,xe,32,";
                errorReply = "#(3,1,xe,96,";
            }
            else if (type == "calibration")
            {
                log_calibration.Clear();
                syncCommand = "#(1,3,ce,0,";
                syncReply = "#(3,1,ce,32,";
                errorReply = "#(3,1,ce,96,";
            }
            else if (type == "event")
            {
                log_event.Clear();
                syncCommand = "#(1,3,EE,0,";
                syncReply = "#(3,1,EE,32,";
                errorReply = "#(3,1,EE,96,";
            }

            // clear serial log
            syncNumber++;
            // The device replies with status 32 on success or 96 on error for the cleared log.
            pecodWriteCommands.Add(syncCommand + syncNumber.ToString() + ")");
            // wait for reply
            timer.Start();
            // Waits in 50 ms steps for up to pecod_timeout_getLog seconds and drops any other
            // reply. Nothing is returned, so a timeout looks the same as success to the caller.
            do
            {
                string dump = "";
                command_replies.TryTake(out dump, 50);
                if (dump != null)
                {
                    if (dump.StartsWith(syncReply) || dump.StartsWith(errorReply)) // reply for end of log
                    {
                        break;
                    }
                }
            } while (timer.ElapsedMilliseconds <= ActivePreferences.pecod_timeout_getLog * 1000);
        }
        // ================================================ Analysis Transaction Function ================================================
        // runs analysis and calibration of PeCOD
        public string[] runActionGetResponse(string type, System.Threading.CancellationToken givenCancelToken)
        {
            string[] transactionResult = new string[2] { "", "" };
            List<string> validateLog = new List<string>();
            // response vars
            string[] response = new string[1] { DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "|error|error|error|error|error|error|error|error" };

            if (type == "sample" || type == "qcprimary" || type == "qcsecondary")
            {
                // analyze sample

                IsAnalyzing = true;
                // Blocks until the device reports done or error, 10 s pass with no reply, or
                // cancellation.
                transactionResult = analyze(givenCancelToken);
                IsAnalyzing = false;

                if (transactionResult[0] == "success")
                {
                    // Only the newest entry is returned; with no log lines it is getLog's "noLog"
                    // line.
                    validateLog = getLog(type);
                    transactionResult[1] = validateLog[validateLog.Count - 1];
                    return transactionResult;
                }
                else
                {
                    if (transactionResult[0] == "failure") // warnings pecod failed
                    {
                        validateLog = getLog("event");
                        // The newest event log entry is used. Its slot 4 holds the converted error
                        // code, so "1.1" becomes "-1.1" in all eight value slots, with the event's
                        // first field as the time slot.
                        if (!validateLog[validateLog.Count - 1].Contains("noLog"))
                        {
                            string[] arrayEntry = validateLog[validateLog.Count - 1].Split('|');
                            string warning = "-" + arrayEntry[4];
                            response = new string[1] { arrayEntry[0] + "|" + warning + "|" + warning + "|" + warning + "|" + warning + "|" + warning + "|" + warning + "|" + warning + "|" + warning };
                            return new string[2] { "failure", response[0] };
                        }
                        else
                        {
                            return new string[2] { "failure", validateLog[validateLog.Count - 1] };
                        }
                    }
                }
            }
            else if (type == "calibrate")
            {
                // calibrate
                screenM = "";
                // Cleared so that only LED and M values reported during this calibration reach the
                // result.
                LED = "";
                IsCalibrating = true;
                transactionResult = calibrate(givenCancelToken);
                IsCalibrating = false;
                if (transactionResult[0] == "success")
                {
                    // Each entry is "field3|field8|field7|field13" of a "$L" line.
                    validateLog = getLog(type);
                    // 0:time 1:M 2:Io 3:Ic 4: Vic
                    string[] lineDef = validateLog[validateLog.Count - 1].Split('|');
                    // The line before the last is the blank; with fewer than two calibration log
                    // lines it is missing and its fields read "noLog".
                    string[] lineLast1 = (validateLog.Count > 1 ? validateLog[validateLog.Count - 2] : "noLog|noLog|noLog|noLog").Split('|');
                    string tempM = lineDef[1];
                    if (screenM != "") { tempM = screenM; }
                    // Layout: last entry's slots 0, 2 and 3, then M, then the previous entry's
                    // slots 0, 2, 3 and 1, then LED. An empty LED leaves the last slot empty.
                    response[0] = lineDef[0] + "|" + lineDef[2] + "|" + lineDef[3] + "|" + tempM + "|" + lineLast1[0] + "|" + lineLast1[2] + "|" + lineLast1[3] + "|" + lineLast1[1] + "|" + LED;
                    transactionResult[1] = response[0];
                    return transactionResult;
                }
                else
                {
                    if (transactionResult[0] == "failure") // warnings pecod failed
                    {
                        validateLog = getLog("event");
                        if (!validateLog[validateLog.Count - 1].Contains("noLog"))
                        {
                            string[] eventArray = validateLog[validateLog.Count - 1].Split('|');
                            string warning = "-" + eventArray[4];
                            // The event's first field fills slots 0 and 4, matching the two time
                            // slots of the success layout.
                            return new string[2] { "failure", eventArray[0] + "|" + warning + "|" + warning + "|" + warning + "|" + eventArray[0] + "|" + warning + "|" + warning + "|" + warning + "|" + warning };
                        }
                        else
                        {
                            return new string[2] { "failure", validateLog[validateLog.Count - 1] };
                        }
                    }
                }
            }
            else { return new string[2] { "failure", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "|error|error|error|error|error|error|error|error" }; }

            // Reached only if the action's first slot is neither "success" nor "failure"
            // (cancellation also returns "failure").
            return new string[2] { "failure", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "|error|error|error|error|error|error|error|error" };
        }
        // resets internal variables for live plotting analysis and calibration
        public void resetPlotData()
        {
            try
            {
                // Starting the offsets at zero makes the next run's first stage begin a fresh time
                // axis.
                wrapTime = 0;
                lastTime = 0;
                live_stageCounter = 0;
                live_totalTime = -1.0;
                live_stageTime = -1.0;
                live_Iwork = -1.0;
                live_diwdt = -1.0;
                live_port = "N/A";
                live_stage = "N/A";
                // live_lastIterm is kept: it is the previous run's I-term ("Prev. I Term" line).
                queuedPlotPoints = new BlockingCollection<double[]>();
                if (GotLivePlotPoint != null) { GotLivePlotPoint(new string[] { "reset" }); }
            }
            catch (Exception) { }
        }
        // starts analysis of given sample
        public string[] analyze(System.Threading.CancellationToken givenCancelToken)
        {
            string[] transactionResult = new string[2] { "", "" };
            IsAnalyzing = true;
            // Selects the analysis stage table in updatePlotRelated, and live "$A" handling
            // starts.
            live_stageIsAnalysis = true;
            trackLiveData = true;

            // send analyze command to PeCOD
            string commandDump = "";
            Stopwatch timer = new Stopwatch();
            syncNumber++;
            // Analyze command to device 1; the device answers status 32 on completion or 96 on
            // error.
            pecodWriteCommands.Add("#(1,3,cr,0," + syncNumber.ToString() + ")");
            timer.Start();

            while (!givenCancelToken.IsCancellationRequested)
            {
                command_replies.TryTake(out commandDump, 50);
                // check for reply
                if (commandDump != null)
                {
                    // Matched by prefix only; the sync number in the reply is not compared.
                    if (commandDump.StartsWith("#(3,1,cr,32,")) // success
                    {
                        transactionResult[0] = "success";
                        IsAnalyzing = false;
                        return transactionResult;
                    }
                    else if (commandDump.StartsWith("#(3,1,cr,96,")) // general pecod failure
                    {
                        transactionResult[0] = "failure";
                        transactionResult[1] = "pecoderror";
                        IsAnalyzing = false;
                        return transactionResult;
                    }
                    // Any other reply restarts the timer, so the 10 s limit counts silence in
                    // command_replies. "$A", "$B" and "$D" lines never land there and do not
                    // count.
                    timer.Restart();
                }
                else
                {
                    if (timer.ElapsedMilliseconds > 10000)
                    {
                        transactionResult[0] = "failure";
                        transactionResult[1] = "timeout";
                        IsAnalyzing = false;
                        return transactionResult;
                    }
                }
            }
            // Reached only on cancellation.
            transactionResult[0] = "failure";
            transactionResult[1] = "unknown";
            IsAnalyzing = false;
            return transactionResult;
        }
        // starts calibration of PeCOD
        public string[] calibrate(System.Threading.CancellationToken givenCancelToken)
        {
            string[] transactionResult = new string[2] { "", "" };
            IsCalibrating = true;
            trackLiveData = true;
            // Selects the calibration stage table in updatePlotRelated.
            live_stageIsAnalysis = false;
            // send calibrate command to PeCOD
            string commandDump = "";
            Stopwatch timer = new Stopwatch();
            syncNumber++;
            // Calibrate command to device 1; replies and timing follow the same rules as in
            // analyze.
            pecodWriteCommands.Add("#(1,3,cc,0," + syncNumber.ToString() + ")");
            timer.Start();

            while (!givenCancelToken.IsCancellationRequested)
            {
                command_replies.TryTake(out commandDump, 50);
                // check for reply
                if (commandDump != null)
                {
                    if (commandDump.StartsWith("#(3,1,cc,32,")) // success
                    {
                        transactionResult[0] = "success";
                        IsCalibrating = false;
                        return transactionResult;
                    }
                    else if (commandDump.StartsWith("#(3,1,cc,96,")) // general pecod failure
                    {
                        transactionResult[0] = "failure";
                        transactionResult[1] = "pecoderror";
                        IsCalibrating = false;
                        return transactionResult;
                    }
                    timer.Restart();
                }
                else
                {
                    if (timer.ElapsedMilliseconds > 10000)
                    {
                        transactionResult[0] = "failure";
                        transactionResult[1] = "timeout";
                        IsCalibrating = false;
                        return transactionResult;
                    }
                }
            }
            transactionResult[0] = "failure";
            transactionResult[1] = "unknown";
            IsCalibrating = false;
            return transactionResult;
        }
        // retrieves the last log from PeCOD fro sample or calibration
        public List<string> getLog(string type)
        {
            List<string> log = new List<string>();
            Stopwatch timer = new Stopwatch();
            string commandDump = "";
            string logRequestCommand = "";
            string logCompletedReply = "";
            string logFailedReply = "";
            string logCommand = "";

            // Advanced even for an unknown type, where nothing is sent.
            syncNumber++;

            // All three sample types read the same "xD" log.
            if (type == "sample" || type == "qcprimary" || type == "qcsecondary")
            {
                logRequestCommand = "#(1,3,xD,0,";
                logCompletedReply = "#(3,1,xD,32,";
                logFailedReply = "#(3,1,xD,96,";
                logCommand = "$L";
            }
            else if (type == "calibrate")
            {
                logRequestCommand = "#(1,3,cd,0,";
                logCompletedReply = "#(3,1,cd,32,";
                logFailedReply = "#(3,1,cd,96,";
                logCommand = "$L";
            }
            else if (type == "event")
            {
                logRequestCommand = "#(1,3,ED,0,";
                logCompletedReply = "#(3,1,ED,32,";
                logFailedReply = "#(3,1,ED,96,";
                logCommand = "$E";
            }
            else
            {
                // Unknown types get one placeholder line in the nine-slot layout.
                log.Add(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "|noLog|noLog|noLog|noLog|noLog|noLog|noLog|noLog");
                return log;
            }

            pecodWriteCommands.Add(logRequestCommand + syncNumber.ToString() + ")");
            timer.Start();

            while (true)
            {
                command_replies.TryTake(out commandDump, 50);
                // check for reply
                if (commandDump != null)
                {
                    if (commandDump.StartsWith(logCommand)) // log reply
                    {
                        if (type == "sample" || type == "qcprimary" || type == "qcsecondary")
                        {
                            string[] fields = commandDump.Split(',');
                            // Entry is "field3|field8|field7|field13"; these lines need at least
                            // fourteen comma fields, or the exception leaves getLog.
                            log.Add(fields[3] + "|" + fields[8] + "|" + fields[7] + "|" + fields[13]);

                            timer.Restart();
                        }
                        else if (type == "calibrate")
                        {
                            string[] fields = commandDump.Split(',');
                            log.Add(fields[3] + "|" + fields[8] + "|" + fields[7] + "|" + fields[13]);
                            timer.Restart();
                        }
                        else if (type == "event")
                        {
                            string[] fields = commandDump.Split(',');
                            string errors = errorConversion(fields[4]);
                            // Nine slots: field 3, then field 4 converted to "high.low" text eight
                            // times.
                            log.Add(fields[3] + "|" + errors + "|" + errors + "|" + errors + "|" + errors + "|" + errors + "|" + errors + "|" + errors + "|" + errors);
                            timer.Restart();
                        }
                    }
                    else if (commandDump.StartsWith(logCompletedReply)) // success reply
                    {
                        break;
                    }
                    else if (commandDump.StartsWith(logFailedReply)) // error reply
                    {
                        break;
                    }
                    else if (timer.ElapsedMilliseconds > 2000)
                    {
                        break;
                    }
                }
                else
                {
                    // With no replies at all, the wait ends after 5 s.
                    if (timer.ElapsedMilliseconds > 5000)
                    {
                        break;
                    }
                }
            }
            // Callers read the last entry, so this keeps the list non-empty.
            if (log.Count <= 0)
            {
                log.Add(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "|noLog|noLog|noLog|noLog|noLog|noLog|noLog|noLog");
            }

            return log;
        }
        // converts error int string to readable errors
        public string errorConversion(string intError)
        {
            string strError = "";
            try
            {
                // Example: "257" gives binary "100000001", padded to "0000000100000001", so the
                // result is "1.1"; "65535" gives "255.255".
                string binError = (Convert.ToString(Convert.ToUInt16(intError), 2));
                if (binError.Length < 16)
                {
                    for (int i = binError.Length; i < 16; i++)
                    {
                        binError = "0" + binError;
                    }
                }
                strError = (Convert.ToString(Convert.ToInt16(binError.Substring(0, 8), 2)) + "." + Convert.ToString(Convert.ToInt16(binError.Substring(8, 8), 2)));
            }
            catch
            {
                // Negative, over 65535 or non-numeric input gives "ERR".
                strError = "ERR";
            }
            return strError;
        }
        // clears PeCODs internal logs for given type
        public string clearLog(string type)
        {
            List<string> commandReply = new List<string>();
            string eventReply = "";
            Stopwatch timer = new Stopwatch();
            string syncCommand = "";
            string syncReply = "";
            string failedReply = "";
            string eventType = "";

            syncNumber++;

            // build command
            if (type == "primary")
            {
                // Only "calibration" sets any prefix. For the other types every prefix stays
                // empty, nothing can match, and the call returns "Timeout" after 5 s.
                syncCommand = "";
                syncReply = "";
                failedReply = "";
                eventType = "";
            }
            else if (type == "secondary")
            {
                syncCommand = "";
                syncReply = "";
                failedReply = "";
                eventType = "";
            }
            else if (type == "calibration")
            {
                syncCommand = "#(1,3,ce,0,";
                // Success needs status 16, this call's sync number and ",20000" at the front of
                // the reply.
                syncReply = "#(3,1,ce,16," + (syncNumber.ToString()) + ",20000";
                failedReply = "#(3,1,ce,96,";
                eventType = "";
            }
            else if (type == "event")
            {
                syncCommand = "";
                syncReply = "";
                failedReply = "";
                eventType = "";
            }

            // send command and read dump
            pecodWriteCommands.Add(syncCommand + syncNumber.ToString() + ")");
            timer.Start();
            do
            {
                // waits 50 ms at a time, so the 5 s limit ends the call if no reply arrives
                command_replies.TryTake(out eventReply, 50);
                if (eventReply == null) { continue; }

                // add relevant lines to return; return 0 if no lines. An empty prefix matches no reply.
                if (eventType != "" && eventReply.StartsWith(eventType)) { commandReply.Add(eventReply); continue; }
                else if (syncReply != "" && eventReply.StartsWith(syncReply)) { return "Success"; }
                else if (failedReply != "" && eventReply.StartsWith(failedReply)) { return "Failure"; }

            } while (timer.ElapsedMilliseconds <= 5000);

            return "Timeout";
        }
        // -------------- Parameter Functions -------------- 
        // writes PeCOD given parameter
        public bool setParameters(List<string[]> givenList)
        {
            try
            {
                // Entries are {target, number, value}; targets other than "controller" and
                // "analyzer" are skipped. Each acknowledgement result is ignored, so true only
                // means no exception; an entry with fewer than three items gives false.
                foreach (string[] param in givenList)
                {
                    if (param[0] == "controller")
                    {
                        setSingleParameter(true, param[1], param[2]);
                    }
                    else if (param[0] == "analyzer")
                    {
                        setSingleParameter(false, param[1], param[2]);
                    }
                }
                // write all in non-volatile memory in the PeCOD
                pecodWriteCommands.Add("#(1,3,Pw,0,0)");
                pecodWriteCommands.Add("#(2,3,Pw,0,0)");
            }
            catch (Exception) { return false; }
            return true;
        }
        // writes single parameter to PeCOD
        public bool setSingleParameter(bool isController, string number, string value)
        {
            string commandDump = "";
            bool keepHandshake = true;
            string device = "1";
            Stopwatch timer = new Stopwatch();
            // Device 1 is the controller, device 2 the analyzer.
            if (!isController) { device = "2"; }
            // send parameter
            pecodWriteCommands.Add("#(" + device + ",3,PS,0,0," + number + ")" + value);
            // confirm parameter set success
            syncNumber++;
            timer.Start();
            while (keepHandshake)
            {
                command_replies.TryTake(out commandDump, 100);
                // check for reply
                if (commandDump != null)
                {
                    // Acknowledgement status here is 44, for this device and parameter number.
                    if (commandDump.StartsWith("#(3," + device + ",PS,44,0," + number)) // success
                    {
                        keepHandshake = false;
                    }
                }
                // The timer is never restarted, so 2 s from the send is the whole limit; other
                // replies taken meanwhile are dropped.
                if (timer.ElapsedMilliseconds > 2000)
                {
                    return false;
                }
            }
            return true;
        }
        // gets PeCOD parameters and puts them into List<string[]> of format [device, number, param]
        public List<string[]> getParameters()
        {
            Stopwatch timer = new Stopwatch();
            string commandDump = "";
            string numericSerial = "";
            bool keepHandshake = true;
            List<string[]> errorReturn = new List<string[]>();
            // Emptied now; a failure returns a separate one-item list ("faiure" or "timeout") and
            // leaves any entries already added here.
            parameters.Clear();
            // ask controller for parameters and confirm reply
            syncNumber++;
            pecodWriteCommands.Add("#(1,3,PD,0," + syncNumber.ToString() + ")");
            timer.Start();
            while (keepHandshake)
            {
                command_replies.TryTake(out commandDump, 100);
                // check for reply
                if (commandDump != null)
                {
                    // The status 32 and 96 prefixes must be tested before the general "#(3,1,PD,"
                    // prefix, which they would also match.
                    if (commandDump.StartsWith("#(3,1,PD,32,")) // success
                    {
                        keepHandshake = false;
                    }
                    else if (commandDump.StartsWith("#(3,1,PD,96,")) // general pecod failure
                    {
                        errorReturn = new List<string[]>();
                        errorReturn.Add(new string[] { "faiure" });
                        return errorReturn;
                    }
                    else if (commandDump.StartsWith("#(3,1,PD,")) // parameters
                    {
                        string[] readStrings = commandDump.Split(new char[] { ',', ')', '&' });

                        // 0:#(3 1:1 2:PD 3:32 4:0_syncnum 5:param_# 6:param_val 7:&chksm
                        if (readStrings != null && readStrings.Count() >= 6)
                        {
                            // Numbers containing "5000" are skipped, but parameters 4 and 72 are
                            // still read below.
                            if (!(readStrings[5].Contains("5000"))) // leaves out parameter display
                            {
                                parameters.Add(new string[] { "controller", readStrings[5], readStrings[6] });
                            }
                            if (readStrings[5] == "4")
                            {
                                numericSerial = readStrings[6];
                            }
                            if (readStrings[5] == "72")
                            {
                                L100Range = readStrings[6];
                            }
                            // The 2 s limit counts from the last accepted controller parameter
                            // line.
                            timer.Restart();
                            if (GotParameterFromPeCOD != null) { GotParameterFromPeCOD("Got controller parameter: " + readStrings[5]); }
                        }
                    }
                }
                if (timer.ElapsedMilliseconds > 2000)
                {
                    errorReturn = new List<string[]>();
                    errorReturn.Add(new string[] { "timeout" });
                    return errorReturn;
                }
            }
            timer.Stop();
            timer.Reset();
            commandDump = "";

            // ask analyzer for parameters and confirm reply
            timer.Reset();
            keepHandshake = true;
            syncNumber++;
            // Analyzer pass, the same as the controller pass but for device 2; here any analyzer
            // PD line restarts the timer, even one that is filtered out.
            pecodWriteCommands.Add("#(2,3,PD,0," + syncNumber.ToString() + ")");
            timer.Start();
            while (keepHandshake)
            {
                command_replies.TryTake(out commandDump, 100);
                // check for reply
                if (commandDump != null)
                {
                    if (commandDump.StartsWith("#(3,2,PD,32,")) // success
                    {
                        keepHandshake = false;
                    }
                    else if (commandDump.StartsWith("#(3,2,PD,96,")) // general pecod failure
                    {
                        errorReturn = new List<string[]>();
                        errorReturn.Add(new string[] { "faiure" });
                        return errorReturn;
                    }
                    else if (commandDump.StartsWith("#(3,2,PD,")) // parameters
                    {
                        string[] readStrings = commandDump.Split(new char[] { ',', ')', '&' });
                        // 0:#(3 1:2 2:PD 3:32 4:0_syncnum 5:param_# 6:param_val 7:&chksm
                        if (readStrings != null && readStrings.Count() >= 6 && !(readStrings[5].Contains("5000")))
                        {
                            parameters.Add(new string[] { "analyzer", readStrings[5], readStrings[6] });
                            if (GotParameterFromPeCOD != null) { GotParameterFromPeCOD("Got analyzer parameter: " + readStrings[5]); }
                        }
                        timer.Restart();
                    }
                }
                if (timer.ElapsedMilliseconds > 2000)
                {
                    errorReturn = new List<string[]>();
                    errorReturn.Add(new string[] { "timeout" });
                    return errorReturn;
                }
            }
            if (numericSerial != "")
            {
                // May open the serial number dialog when the letter digits are out of range,
                // blocking this call. If parameter 4 never arrived, L100Serial keeps its earlier
                // value.
                try { L100Serial = serialNumberConvert(numericSerial); }
                catch (Exception) { L100Serial = "0"; }
            }
            return parameters;
        }
        // -------------- PeCOD Action Functions -------------- 
        // primes PeCOD fluidics for a port
        public string primePort(string port)
        {
            string commandDump = "";
            Stopwatch timer = new Stopwatch();
            string command = "";
            string successCommand = "";
            string errorCommand = "";

            // Port commands are fixed strings; the device answers status 32 or 96 for that port.
            if (port == "A")
            {
                command = "#(1,3,pA,8,0,0)&DA";
                successCommand = "#(3,1,pA,32,";
                errorCommand = "#(3,1,pA,96,";
            }
            else if (port == "B")
            {
                command = "#(1,3,pB,8,0,0)&DB";
                successCommand = "#(3,1,pB,32,";
                errorCommand = "#(3,1,pB,96,";
            }

            // send prime command and confirm reply
            syncNumber++;
            pecodWriteCommands.Add(command);
            timer.Start();

            // Waits in 100 ms steps for up to 10 s after the send and drops other replies.
            do
            {
                command_replies.TryTake(out commandDump, 100);
                // check for reply
                if (commandDump != null)
                {
                    if (commandDump.StartsWith(successCommand)) // success
                    {
                        return "success";
                    }
                    else if (commandDump.StartsWith(errorCommand)) // general pecod failure
                    {
                        return "failure";
                    }
                }
            } while (timer.ElapsedMilliseconds <= 10000);

            return "timeout";
        }
        // calls prime for each port as needed and returns result
        public bool prime(int A = 0, int B = 0)
        {
            // prime each port as needed
            for (int counter = 0; counter < A; counter++)
            {
                // mainWindow.endOp is checked before each prime. Primes run one after another,
                // each blocking up to 10 s, and the first result other than "success" stops the
                // sequence. Counts of zero or less prime nothing and return true.
                if (mainWindow.endOp)
                {
                    return false;
                }
                if (primePort("A") != "success") { return false; }
            }
            for (int counter = 0; counter < B; counter++)
            {
                if (mainWindow.endOp)
                {
                    return false;
                }
                if (primePort("B") != "success") { return false; }
            }
            return true;
        }
        // restores all pecod diag menus to general diag
        public bool restoreToDefaultDiag()
        {
            // Sent to devices 0, 1 and 2 without waiting for replies, so the result is true
            // whenever the commands are queued.
            pecodWriteCommands.Add("#(0,3,PX,0,0)");
            pecodWriteCommands.Add("#(1,3,PX,0,0)");
            pecodWriteCommands.Add("#(2,3,PX,0,0)");
            return true;
        }
        // toggles a button on PeCOD
        public bool button(string type)
        {
            Dictionary<string, string> buttons = new Dictionary<string, string>() {
                {"exit", "27" },
                {"enter", "26" },
                {"menu", "25" },
                {"up", "18" },
                {"down", "16" },
                {"left", "24" },
                {"right", "17" }
            };

            // Key names are matched case-insensitively; unknown names send nothing and return
            // false.
            if (buttons.ContainsKey(type.ToLower()))
            {
                syncNumber++;
                // The key code follows the sync number as the command's last field.
                pecodWriteCommands.Add("#(1,3,CK,0," + syncNumber.ToString() + ","+ buttons[type.ToLower()] + ")");
                return true;
            }
            return false;
        }
        // tells pecod to cancel current operation going on
        public void cancel()
        {
            // send 5 for good measure incase a parameter was going to be changed
            button("exit");
            button("exit");
            button("exit");
            button("exit");
            button("exit");
        }
        // ================================================ Misc Functions ================================================
        // updates and tracks internal variables for live plotting analysis and calibration
        private void updatePlotRelated(string LINE)
        {
            // Fields of a "$A" line: 2 is stage time, 3 the plotted I-work value, 7 diwdt. Each
            // failed parse falls back to -1.0.
            string[] arrayEntry = LINE.Split(new[] { ',' });
            double timeBit = -1.0;
            double plot01Bit = -1.0;
            try { timeBit = Convert.ToDouble(arrayEntry[2], CultureInfo.InvariantCulture); }
            catch (Exception) { timeBit = -1.0; }
            live_stageTime = timeBit;
            if (live_stageIsAnalysis)
            {
                // Clamping to the last entry shows "Stage Error" once more wraps are seen than the
                // table has stages.
                if (live_stageCounter >= live_analysisStages.Count())
                {
                    live_stageCounter = live_analysisStages.Count - 1;
                }
                live_stage = live_analysisStages[live_stageCounter][0];
                live_port = live_analysisStages[live_stageCounter][1];
            }
            else
            {
                if (live_stageCounter >= live_calibrationStages.Count())
                {
                    live_stageCounter = live_calibrationStages.Count - 1;
                }
                live_stage = live_calibrationStages[live_stageCounter][0];
                live_port = live_calibrationStages[live_stageCounter][1];
            }
            try { live_diwdt = Convert.ToDouble(arrayEntry[7], CultureInfo.InvariantCulture); } 
            catch (Exception) { live_diwdt = -1.0; }
            // A failed parse (-1) or a zero time neither wraps the stage nor is plotted.
            if (timeBit != -1.0 && timeBit != 0.0)
            {
                try
                {
                    plot01Bit = Convert.ToDouble(arrayEntry[3], CultureInfo.InvariantCulture);

                    // wrap time if needed
                    timeBit += wrapTime;
                    // Example: stage times 10, 20, 30, then 5. Since 5 + 0 is below 30, wrapTime
                    // becomes 30, the stage advances, and the point is plotted at 35. A later
                    // stage restarting at 2 after 38 gives wrapTime 38 and time 40.
                    if (timeBit < lastTime)
                    {
                        wrapTime = lastTime;
                        live_stageCounter++;
                        // Re-reads the raw time and adds the new offset, since timeBit already
                        // held the old one.
                        timeBit = Convert.ToDouble(arrayEntry[2], CultureInfo.InvariantCulture) + wrapTime;
                    }
                    lastTime = timeBit;
                }
                catch (Exception) { plot01Bit = -1.0; }
                if (plot01Bit != -1.0 && timeBit != -1.0)
                {
                    // The collection is unbounded, so TryAdd does not refuse the point.
                    queuedPlotPoints.TryAdd(new double[] { timeBit, plot01Bit });
                }
            }
            // Set even when no point was queued, so a time of 0 or a failed parse shows up here.
            live_totalTime = timeBit;
            live_Iwork = plot01Bit;
            // Order: total time, I-work, stage time, stage label, port, diwdt, LED, last I-term.
            if (GotLivePlotPoint != null) { GotLivePlotPoint(new string[] { timeBit.ToString(CultureInfo.InvariantCulture), plot01Bit.ToString(CultureInfo.InvariantCulture), live_stageTime.ToString(CultureInfo.InvariantCulture), live_stage, live_port, live_diwdt.ToString(CultureInfo.InvariantCulture), LED, live_lastIterm.ToString(CultureInfo.InvariantCulture) }); }
        }
        // parses incoming PeCOD serial line containing an update
        private void updateFromSerial(string indata)
        {
            if (indata != "")
            {
                if (verboseSerialLogging && GotCommand != null)
                {
                    GotCommand(new string[] { "in", DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture), indata });
                }
                // "#" replies and "$E" event lines go to the reply queue; lines with any prefix
                // not handled below are dropped.
                if (indata.StartsWith("#") || indata.StartsWith("$E"))
                {
                    // adds needed serial commands to replies
                    command_replies.Add(indata);
                    // In verbose mode the line was already reported above, so this avoids
                    // reporting it twice.
                    if (!verboseSerialLogging && indata.StartsWith("#(3,") && GotCommand != null)
                    {
                        GotCommand(new string[] { "in", DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture), indata });
                    }
                }
                else if (indata.StartsWith("$D")) // Update to PeCOD's display that is currently showing
                {
                    try
                    {
                        // update generic display
                        string[] dataStageD = indata.Split(new[] { ',' });
                        // Field 2 picks row 0 to 3 and field 3 is its text; a bad index or short
                        // line is caught and ignored.
                        display[Convert.ToInt32(dataStageD[2], CultureInfo.InvariantCulture)] = dataStageD[3];
                        if (GotDisplayLineFromPeCOD != null) { GotDisplayLineFromPeCOD(this, null); }

                        // look for M in the display
                        if (display[1].Contains("M:"))
                        {
                            // Takes five characters starting at index 7 of row 1; a shorter row
                            // throws and is ignored.
                            screenM = display[1].Substring(7, 5);
                        }
                    }
                    catch (Exception) { }
                }
                else if (indata.StartsWith("$A"))
                {
                    try
                    {
                        if (trackLiveData)
                        {
                            updatePlotRelated(indata);
                        }
                    }
                    catch { }
                }
                else if (indata.StartsWith("$B"))
                {
                    string[] dataStageB = indata.Split(new[] { ',' });
                    // A zero LED value never overwrites the last nonzero reading. A short or
                    // non-numeric "$B" line is ignored.
                    try
                    {
                        if (Convert.ToDouble(dataStageB[4], CultureInfo.InvariantCulture) != 0)
                        {
                            LED = dataStageB[4];
                        }
                    }
                    catch (Exception) { }
                }
                else if (indata.StartsWith("$L"))
                {
                    // "$L" lines go to the reply queue for getLog and updateLogList, and also
                    // refresh live_lastIterm.
                    command_replies.Add(indata);
                    string[] tempSplit = indata.Split(new[] { ',' });
                    try
                    {
                        double tempDub = 0;
                        tempDub = Convert.ToDouble(tempSplit[13], CultureInfo.InvariantCulture);
                        if (tempDub > 0)
                        {
                            live_lastIterm = tempDub;
                        }
                    }
                    catch (Exception) { }
                }
            }
        }
        // -------------- Serial Number Functions -------------- 
        // updates PeCOD's serial number to next detector
        public string updateSerialNumber()
        {
            // instantiations
            List<string> letters = new List<string> { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L" };
            string curDSerial = "MT-###-####";
            int letterNumber = 0;
            string letterNumberText = "0";
            string letter = "A";
            string numericSN = "0";

            // do conversions
            curDSerial = serialNumberSetter();
            // Index 4 of the "MT-..." form is the letter.
            letter = curDSerial.Substring(4, 1);
            for (int i = 0; i < letters.Count; i++)
            {
                if (letters[i] == letter) { letterNumber = i + 1; break; }
            }
            // letterNumberText starts as "0", so values under 10 are zero-padded to two digits.
            if (letterNumber < 10) { letterNumberText += letterNumber.ToString(); }
            else { letterNumberText = letterNumber.ToString(); }
            // This is the inverse of serialNumberConvert: "9", first digit, second digit,
            // two-digit letter index, last four. Example: "MT-1E2-0123" becomes "912050123". A
            // letter not in A to L leaves letterNumber at 0, giving "00".
            numericSN = "9" + curDSerial.Substring(3, 1) + curDSerial.Substring(5, 1) + letterNumberText + curDSerial.Substring(7);

            // write it in
            pecodWriteCommands.Add("#(1,3,PS,0,0,4)" + numericSN);

            // Returns the lettered form; the numeric form is only sent to the device, without
            // waiting for an acknowledgement.
            return curDSerial;
        }
        // convert numeric serial number into letters and numbers
        public string serialNumberConvert(string numeric)
        {
            // instantiations, read current detector info
            List<string> letters = new List<string> { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L" };
            string curDSerial = "MT-###-####";
            int letterIndex = 1;
            int letterNumber = 0;
            string letterNumberText = "0";
            string letter = "A";
            string numericSN = "0";
            // Digits 3 to 4 of the numeric serial are a 1-based letter index, and letterIndex is its
            // zero-based form. Values outside 0 to 11 are treated as unset, so the user is asked
            // and the rebuilt numeric form is written to controller parameter 4. Numerics shorter
            // than 9 characters throw, and getParameters turns that into "0".
            letterIndex = Convert.ToInt16(numeric.Substring(3, 2), CultureInfo.InvariantCulture) - 1;

            // determine appripriate numbering scheme
            if (letterIndex >= 0 && letterIndex <= 11)
            {
                // Example: "912050123" has digits 3 to 4 of "05", so letterIndex = 4, the letter is 'E', and
                // the result is "MT-1E2-0123".
                curDSerial = "MT-" + numeric.Substring(1, 1) + letters[letterIndex] + numeric.Substring(2, 1) + "-" + numeric.Substring(5, 4);
            }
            else
            {
                // Asks the user, then converts the answer to numeric form the same way
                // updateSerialNumber does.
                curDSerial = serialNumberSetter();
                letter = curDSerial.Substring(4, 1);
                for (int i = 0; i < letters.Count; i++)
                {
                    if (letters[i] == letter) { letterNumber = i + 1; break; }
                }
                // letterNumberText starts as "0", so letter positions 1 to 9 become "01" to "09" and
                // 10 to 12 stay as they are.
                if (letterNumber < 10) { letterNumberText += letterNumber.ToString(); }
                else { letterNumberText = letterNumber.ToString(); }
                numericSN = "9" + curDSerial.Substring(3, 1) + curDSerial.Substring(5, 1) + letterNumberText + curDSerial.Substring(7);
                // Written without waiting for an acknowledgement.
                pecodWriteCommands.Add("#(1,3,PS,0,0,4)" + numericSN);
            }
            return curDSerial;
        }
        // asks the user for a serial number
        public string serialNumberSetter()
        {
            string retVal = "MT-";
            SNForm serial_num_form = new SNForm();
            // Modal, so the calling thread waits until the user closes the dialog.
            if (serial_num_form.ShowDialog() == DialogResult.OK)
            {
                // Three picks before the dash and four after, joined as "MT-abc-defg".
                retVal = "MT-" + serial_num_form.cb_SN1.SelectedItem.ToString() + serial_num_form.cb_SN2.SelectedItem.ToString() + serial_num_form.cb_SN3.SelectedItem.ToString() + "-" + serial_num_form.cb_SN4.SelectedItem.ToString() + serial_num_form.cb_SN5.SelectedItem.ToString() + serial_num_form.cb_SN6.SelectedItem.ToString() + serial_num_form.cb_SN7.SelectedItem.ToString();
            }
            else
            {
                // Cancelling or closing the dialog gives this all-zero form.
                retVal = "MT-000-0000";
            }
            serial_num_form.Dispose();
            return retVal;
        }
    }
}
