// Stand-in for System.IO.Ports.SerialPort plus a simulated COD analyser, because Mono cannot reach a serial
// device (DiscardNull throws, opening a pty fails, DataReceived is never raised). Only the members PeCODPro
// calls are declared; Handshake and SerialDataReceivedEventHandler come from the real System.dll.
// The analyser behind the one port (COM7) answers the frames of src/PeCOD.cs: parameters (PD/PS/Pw/PX), keypad
// and display (CK, $D), primes (pA/pB), analyses (cr), calibrations (cc), logs (xD/xd/cd/ED) and clears
// (xE/xe/ce/EE). Replies end in a bare "\r" and are raised through DataReceived on a worker thread.
// PECOD_SIM_SPEED (default 1) speeds up (>1) or slows down (<1) all simulated durations.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace System.IO.Ports
{
    public class SerialPort
    {
        #region Port
        private const string SimPortName = "COM7";
        private static SerialPort owner; // the instance that holds the simulated port open
        private static readonly Analyser device = new Analyser(); // one analyser per process, state survives reconnects
        private readonly StringBuilder rxBuffer = new StringBuilder(); // device -> host text not read yet
        private readonly AutoResetEvent rxSignal = new AutoResetEvent(false);

        /// <summary>
        /// Always returns only the one simulated name, whereas the real GetPortNames lists the
        /// serial ports the operating system reports.
        /// </summary>
        public static string[] GetPortNames() { return new string[] { SimPortName }; }
        /// <summary>
        /// These auto-properties keep any value without the real setters' checks: the real PortName
        /// rejects null or empty text and any change while the port is open, and the real BaudRate
        /// rejects zero or less.
        /// </summary>
        public string PortName { get; set; } = "COM1";
        public int BaudRate { get; set; } = 9600;
        /// <summary>
        /// Handshake is only stored and no flow control is applied to the simulated link, unlike
        /// the real port, which applies the chosen handshake to the line.
        /// </summary>
        public Handshake Handshake { get; set; } = Handshake.None;
        /// <summary>
        /// NewLine accepts null or empty text here, whereas the real setter throws for both.
        /// </summary>
        public string NewLine { get; set; } = "\n";
        /// <summary>
        /// ReadBufferSize is only stored and received text grows without bound, while the real
        /// property sizes the driver's input buffer and cannot be set while the port is open.
        /// </summary>
        public int ReadBufferSize { get; set; } = 4096;
        public bool DiscardNull { get; set; }
        /// <summary>
        /// DtrEnable is only stored and drives no signal, unlike the real property, which raises or
        /// lowers the Data Terminal Ready line.
        /// </summary>
        public bool DtrEnable { get; set; }
        public bool IsOpen { get; private set; }
        /// <summary>
        /// Handlers get null as their event arguments here, unlike the real port, which passes a
        /// SerialDataReceivedEventArgs whose EventType tells Chars from Eof; a handler that reads
        /// e.EventType would throw.
        /// </summary>
        public event SerialDataReceivedEventHandler DataReceived;

        public void Open()
        {
            if (IsOpen) { throw new InvalidOperationException("The port is already open."); }
            if (!string.Equals(PortName, SimPortName, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("The port '" + PortName + "' does not exist.");
            }
            lock (device)
            {
                if (owner != null) { throw new UnauthorizedAccessException("Access to the port '" + PortName + "' is denied."); }
                owner = this;
                IsOpen = true;
                device.host = this;
            }
            new Thread(RaiseDataReceived) { IsBackground = true, Name = "SerialPort events" }.Start();
        }
        public void Close()
        {
            lock (device)
            {
                if (owner == this) { owner = null; device.host = null; }
                IsOpen = false;
            }
            rxSignal.Set();
        }
        public void DiscardInBuffer()
        {
            CheckOpen();
            lock (rxBuffer) { rxBuffer.Clear(); }
        }
        // Writes reach the analyser at once, so there is never pending output to drop.
        public void DiscardOutBuffer() { CheckOpen(); }
        /// <summary>
        /// Joins the text with NewLine without a null check, unlike the real WriteLine, which
        /// throws ArgumentNullException for null text; the real port also encodes and sends the
        /// bytes at any baud rate.
        /// </summary>
        public void WriteLine(string text)
        {
            CheckOpen();
            // At another baud rate the analyser would only see noise.
            if (BaudRate == Analyser.Baud) { device.Receive(text + NewLine); }
        }
        public string ReadExisting()
        {
            CheckOpen();
            lock (rxBuffer)
            {
                string text = rxBuffer.ToString();
                rxBuffer.Clear();
                return text;
            }
        }
        private void CheckOpen()
        {
            if (!IsOpen) { throw new InvalidOperationException("The port is closed."); }
        }
        // text sent by the analyser
        private void Deliver(string text)
        {
            if (DiscardNull) { text = text.Replace("\0", ""); }
            lock (rxBuffer) { rxBuffer.Append(text); }
            rxSignal.Set();
        }
        // raises DataReceived one call at a time, like the port's event thread
        private void RaiseDataReceived()
        {
            while (IsOpen)
            {
                rxSignal.WaitOne();
                bool pending;
                lock (rxBuffer) { pending = rxBuffer.Length > 0; }
                SerialDataReceivedEventHandler handler = DataReceived;
                if (IsOpen && pending && handler != null) { handler(this, null); }
            }
        }
        #endregion

        #region Simulated analyser
        private sealed class Stage
        {
            public string Name;
            public char Port;
            public double Seconds; // device time of the stage
            public int Ticks;      // points sent for the stage
            public bool Peak;      // oxidation: baseline plus a charge peak, else a decay
            public double Base, Amp, Tau, Charge;
            public double Current(double t) { return Peak ? Base + Amp * t / Tau * Math.Exp(1 - t / Tau) : Base + Amp * Math.Exp(-t / Tau); }
            public double Slope(double t) { return Peak ? Amp / Tau * (1 - t / Tau) * Math.Exp(1 - t / Tau) : -Amp / Tau * Math.Exp(-t / Tau); }
        }

        private sealed class Analyser
        {
            public const int Baud = 230400;
            private const double K0 = 0.01;          // nominal sensor sensitivity, mC per mg/L COD
            private const double BlankCharge = 0.05; // charge of the blank, mC
            private const int MaxRows = 500;
            private const int EvPowerOn = 0, EvAbort = 257, EvBusy = 259, EvCalRange = 1025; // shown as 0.0, 1.1, 1.3, 4.1
            private static readonly Regex Frame = new Regex(@"^#\((\d+),(\d+),([A-Za-z]{2}),(\d+),(\d+)(?:,([^)]*))?\)(.*)$");
            private static readonly string[][] MenuItems = {
                new[] { "Analyse", "cr" }, new[] { "Calibrate", "cc" }, new[] { "Prime A", "pA" }, new[] { "Prime B", "pB" } };

            public SerialPort host; // attached port, null while no host is connected
            private readonly int tickMs;
            private readonly Random rnd = new Random();
            private readonly SortedDictionary<int, string>[] tables = new SortedDictionary<int, string>[3];
            private readonly Dictionary<string, List<string>> logs = new Dictionary<string, List<string>> {
                { "xD", new List<string>() }, { "xd", new List<string>() }, { "cd", new List<string>() }, { "ED", new List<string>() } };
            private readonly Dictionary<string, string> clears = new Dictionary<string, string> {
                { "xE", "xD" }, { "xe", "xd" }, { "ce", "cd" }, { "EE", "ED" } };
            private readonly List<double> recentCod = new List<double>();
            private TimeSpan clockOffset = TimeSpan.Zero;
            private string rxCarry = "";
            private int menu = -1; // cursor in the keypad menu, -1 on the main screen
            private string lastResult = "No result";
            private Thread run;    // prime, analysis or calibration in progress
            private volatile bool abort;
            private readonly double sensitivity; // true sensitivity, differs a little from K0 until calibrated
            private double calM = 1.0, calC = BlankCharge;
            private int sampleNo, calNo;

            public Analyser()
            {
                double speed;
                string env = Environment.GetEnvironmentVariable("PECOD_SIM_SPEED");
                if (env == null || !double.TryParse(env, NumberStyles.Float, CultureInfo.InvariantCulture, out speed) || speed <= 0) { speed = 1; }
                tickMs = Math.Max(1, (int)(100 / speed));
                sensitivity = K0 * (1 + Noise(0.04));
                tables[1] = new SortedDictionary<int, string> {
                    { 0, "SIM-1.00" }, { 1, "SIM-CTRL" }, { 2, "0" }, { 3, "0" }, { 4, "912050123" },
                    { 22, "300" }, { 23, "60" }, { 24, "120" }, { 25, "50.0" }, { 36, "30" }, { 39, "2" },
                    { 62, "150" }, { 63, "1" }, { 72, "GREEN" }, { 73, "PRECISE" }, { 100, "0" }, { 101, "" } };
                tables[2] = new SortedDictionary<int, string> { { 0, "SIM-AN-1.00" }, { 1, "0" }, { 2, "25.0" } };
                AddEvent(EvPowerOn, 0);
            }

            #region Link
            // host -> device text; lines end in "\n", a "\r" before it is dropped
            public void Receive(string data)
            {
                lock (this)
                {
                    rxCarry += data;
                    int nl;
                    while ((nl = rxCarry.IndexOf('\n')) >= 0)
                    {
                        string line = rxCarry.Substring(0, nl).Replace("\r", "");
                        rxCarry = rxCarry.Substring(nl + 1);
                        if (line != "") { Handle(line); }
                    }
                }
            }
            // device -> host line, ended by a bare "\r"
            private void Send(string line)
            {
                if (host != null) { host.Deliver(line + "\r"); }
            }
            private void Reply(int src, string code, int flag, string sync)
            {
                Send("#(3," + src + "," + code + "," + flag + "," + sync + ")");
            }
            #endregion

            #region Commands
            private void Handle(string line)
            {
                Match m = Frame.Match(line);
                if (!m.Success) { return; } // stray text, e.g. a bare "5)"
                int dest = int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
                string code = m.Groups[3].Value;
                string sync = m.Groups[5].Value;
                string arg = m.Groups[6].Value;
                string payload = m.Groups[7].Value;
                bool unit = dest == 1 || dest == 2;
                switch (code)
                {
                    case "PD": // parameter dump, then terminator
                        if (!unit) { break; }
                        foreach (KeyValuePair<int, string> p in tables[dest])
                        {
                            string value = (dest == 1 && p.Key == 101) ? Stamp() : p.Value;
                            Send("#(3," + dest + ",PD,44," + sync + "," + p.Key + ")" + value);
                        }
                        Reply(dest, "PD", 32, sync);
                        // the host drops everything sent before its first read, so show the screen again
                        if (dest == 1) { ShowIdle(); }
                        break;
                    case "PS": // store verbatim and acknowledge
                        int number;
                        if (!unit || !int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out number)) { break; }
                        tables[dest][number] = payload;
                        DateTime set;
                        if (dest == 1 && number == 101 && DateTime.TryParseExact(payload, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out set))
                        {
                            clockOffset = set - DateTime.Now;
                        }
                        Send("#(3," + dest + ",PS,44,0," + number + ")" + payload);
                        break;
                    case "Pw": // the tables live in memory for the life of the process, nothing to flush
                        break;
                    case "PX": // back to the main screen
                        if (run == null) { menu = -1; ShowIdle(); }
                        break;
                    case "CK":
                        Key(arg);
                        break;
                    case "pA":
                    case "pB":
                    case "cr":
                    case "cc":
                        if (dest == 1) { Start(code, sync); }
                        break;
                    case "xD":
                    case "xd":
                    case "cd":
                    case "ED": // whole log oldest first, then terminator
                        foreach (string row in logs[code]) { Send(row); }
                        Reply(1, code, 32, sync);
                        break;
                    case "xE":
                    case "xe":
                    case "ce":
                    case "EE":
                        logs[clears[code]].Clear();
                        Reply(1, code, 32, sync);
                        break;
                }
            }
            // keypad: menu 25, up 18, down 16, enter 26, right 17, exit 27, left 24
            private void Key(string key)
            {
                if (run != null)
                {
                    if (key == "27") { abort = true; } // exit aborts the run; other keys are locked out
                    return;
                }
                switch (key)
                {
                    case "25": menu = 0; break;
                    case "18": if (menu >= 0) { menu = (menu + MenuItems.Length - 1) % MenuItems.Length; } break;
                    case "16": if (menu >= 0) { menu = (menu + 1) % MenuItems.Length; } break;
                    case "27":
                    case "24": menu = -1; break;
                    case "26":
                    case "17":
                        if (menu >= 0)
                        {
                            string item = MenuItems[menu][1];
                            menu = -1;
                            Start(item, null); // started on the device: no terminal reply to the host
                            return;
                        }
                        break;
                }
                ShowIdle();
            }
            // starts a prime or measurement; sync is null for runs started from the keypad
            private void Start(string code, string sync)
            {
                if (run != null)
                {
                    if (sync != null) { AddEvent(EvBusy, 0); Reply(1, code, 96, sync); }
                    return;
                }
                abort = false;
                if (code[0] == 'p') { run = new Thread(() => Prime(code, sync)); }
                else { run = new Thread(() => Measure(code, sync)); }
                run.IsBackground = true;
                run.Name = "Analyser " + code;
                run.Start();
            }
            #endregion

            #region Runs
            // waits one tick; false once the exit key asked for an abort
            private bool Tick()
            {
                Thread.Sleep(tickMs);
                return !abort;
            }
            private void Aborted(string code, string sync, int stage)
            {
                lock (this)
                {
                    run = null;
                    AddEvent(EvAbort, stage); // the event row always comes before the 96
                    Show("ABORTED", "Stopped by exit key", Stamp().Substring(0, 16), "Exit: main screen");
                    if (sync != null) { Reply(1, code, 96, sync); }
                }
            }
            private void Prime(string code, string sync)
            {
                const int ticks = 15;
                lock (this) { Show("PRIMING PORT " + code[1], "Please wait", "", "Exit: abort"); }
                for (int i = 0; i < ticks; i++)
                {
                    if (!Tick()) { Aborted(code, sync, 0); return; }
                }
                lock (this)
                {
                    run = null;
                    lastResult = "Port " + code[1] + " primed";
                    ShowIdle();
                    if (sync != null) { Reply(1, code, 32, sync); }
                }
            }
            private void Measure(string code, string sync)
            {
                bool cal = code == "cc";
                Stage[] stages;
                double refCod;
                lock (this)
                {
                    refCod = Number(62, 150);
                    stages = cal ? CalibrationStages(refCod) : AnalysisStages(refCod);
                    if (sync != null) { Reply(1, code, 16, sync); }
                    Show(cal ? "CALIBRATING" : "ANALYSING", "Starting", "", "Exit: abort");
                }
                int tick = 0;
                for (int k = 0; k < stages.Length; k++)
                {
                    Stage s = stages[k];
                    string title = (cal ? "CAL " : "RUN ") + (k + 1) + "/" + stages.Length;
                    lock (this)
                    {
                        Send("$B,0,0,0," + F(1500 + Noise(20), 0));
                        Show(title, s.Name + " " + s.Port, "", "Exit: abort");
                    }
                    for (int i = 0; i < s.Ticks; i++)
                    {
                        if (!Tick()) { Aborted(code, sync, k + 1); return; }
                        // stage time grows within a stage and restarts near 0: the host counts a stage when it drops
                        double t = 1 + i * (s.Seconds - 1) / (s.Ticks - 1);
                        double current = s.Current(t) + Noise(0.2);
                        lock (this)
                        {
                            Send("$A," + (k + 1) + "," + F(t, 1) + "," + F(current, 2) + ",0,25.0,0," + F(s.Slope(t), 3));
                            if (++tick % 10 == 0)
                            {
                                if (sync != null) { Reply(1, code, 16, sync); } // keep-alive
                                Show(title, s.Name + " " + s.Port, "t " + F(t, 0) + " s  I " + F(current, 1), "Exit: abort");
                            }
                        }
                    }
                }
                lock (this)
                {
                    if (cal) { FinishCalibration(stages, refCod, sync); }
                    else { FinishAnalysis(stages, refCod, sync); }
                }
            }
            private void FinishAnalysis(Stage[] stages, double refCod, string sync)
            {
                Stage ox = stages[2];
                double cod = Positive(calM * (ox.Charge - calC) / K0);
                recentCod.Add(cod);
                if (recentCod.Count > 3) { recentCod.RemoveAt(0); }
                double mean = recentCod.Average();
                double sd = Math.Sqrt(recentCod.Sum(c => (c - mean) * (c - mean)) / recentCod.Count);
                sampleNo++;
                string row = Row(sampleNo, sampleNo.ToString(CultureInfo.InvariantCulture), tables[1][73], ox, cod, 1, sd, stages.Sum(s => s.Seconds));
                AddRow("xD", row);
                AddRow("xd", row);
                run = null;
                lastResult = "COD " + F(cod, 1) + " mg/L";
                Show("RESULT", lastResult, "Qnet " + F(ox.Charge, 3) + " mC", "Exit: main screen");
                if (sync != null)
                {
                    Send(row); // new row ahead of the terminator: "Prev. I Term"
                    Reply(1, "cr", 32, sync);
                }
            }
            private void FinishCalibration(Stage[] stages, double refCod, string sync)
            {
                Stage blank = stages[4], standard = stages[6];
                double c = blank.Charge;
                double m = K0 * refCod / (standard.Charge - c);
                run = null;
                if (double.IsNaN(m) || m < 0.1 || m > 9.999) // no usable standard (e.g. reference COD 0)
                {
                    AddEvent(EvCalRange, 7);
                    Show("CAL FAILED", "Standard out of range", Stamp().Substring(0, 16), "Exit: main screen");
                    if (sync != null) { Reply(1, "cc", 96, sync); }
                    return;
                }
                calM = Math.Round(m, 3);
                calC = Math.Round(c, 3);
                calNo++;
                string name = "CAL" + calNo.ToString(CultureInfo.InvariantCulture);
                double first = stages.Take(5).Sum(s => s.Seconds);
                AddRow("cd", Row(1, name, "CAL", blank, calC, 3, 0, first));
                string reference = Row(2, name, "CAL", standard, calM, 3, 0, stages.Sum(s => s.Seconds) - first);
                AddRow("cd", reference);
                lastResult = "Cal M " + F(calM, 3) + " C " + F(calC, 3);
                // the host reads M from characters 7-11 of row 1: "Cal M: 0.987"
                Show("CAL DONE", "Cal M: " + F(calM, 3), "Cal C " + F(calC, 3), "Exit: main screen");
                if (sync != null)
                {
                    Send(reference);
                    Reply(1, "cc", 32, sync);
                }
            }
            private Stage[] AnalysisStages(double refCod)
            {
                // the sample stands for the reference COD with a little scatter
                double charge = sensitivity * Positive(refCod * (1 + Noise(0.015))) + BlankCharge * (1 + Noise(0.1));
                return new Stage[] {
                    Decay("Burn-In", 'B', Number(22, 300), 6, 30, 65),
                    Decay("Pre-Burn", 'A', Number(23, 60), 4, 40, 20),
                    Oxidation('A', Number(24, 120), 12, charge) };
            }
            private Stage[] CalibrationStages(double refCod)
            {
                double blank = BlankCharge * (1 + Noise(0.1));
                double standard = sensitivity * Positive(refCod) * (1 + Noise(0.005)) + blank;
                return new Stage[] {
                    Decay("Normalize", 'B', 30, 4, 30, 65),
                    Decay("Normalize", 'B', 30, 4, 30, 40),
                    Decay("Burn-In", 'B', Number(22, 300), 6, 30, 65),
                    Decay("Pre-Burn", 'B', Number(23, 60), 4, 40, 20),
                    Oxidation('B', Number(24, 120), 12, blank),
                    Decay("Pre-Burn", 'A', Number(23, 60), 4, 40, 20),
                    Oxidation('A', Number(24, 120), 12, standard) };
            }
            private Stage Decay(string name, char port, double seconds, int ticks, double baseline, double amp)
            {
                seconds = Math.Max(10, seconds);
                return new Stage { Name = name, Port = port, Seconds = seconds, Ticks = ticks, Base = baseline + Noise(1), Amp = amp, Tau = seconds / 3 };
            }
            // current peak above the I-term baseline whose area is the net charge
            private Stage Oxidation(char port, double seconds, int ticks, double charge)
            {
                seconds = Math.Max(10, seconds);
                double tau = seconds / 6;
                return new Stage { Name = "Oxidation", Port = port, Seconds = seconds, Ticks = ticks, Peak = true, Base = 45 + Noise(1),
                    Amp = charge * 1000 / (tau * Math.E), Tau = tau, Charge = charge };
            }
            #endregion

            #region State
            // $L row: rep, name, date, fluid, mode, error, Qnet, COD (M/C), SD, BOD, Qtotal, duration, Iterm, Imax, Imax time, diw/dt, dith/dt
            private string Row(int rep, string name, string mode, Stage ox, double value, int decimals, double sd, double seconds)
            {
                return "$L," + rep + "," + name + "," + Stamp() + "," + ox.Port + "," + mode + ",0," + F(ox.Charge, 3) + "," + F(value, decimals)
                    + "," + F(sd, 2) + ",0," + F(ox.Charge + ox.Base * ox.Seconds / 1000, 3) + "," + F(seconds, 0) + "," + F(ox.Base, 2)
                    + "," + F(ox.Base + ox.Amp, 2) + "," + F(ox.Tau, 0) + "," + F(ox.Slope(ox.Seconds), 3) + "," + F(-0.05 + Noise(0.01), 3);
            }
            private void AddRow(string log, string row)
            {
                logs[log].Add(row);
                if (logs[log].Count > MaxRows) { logs[log].RemoveAt(0); }
            }
            // $E row: record, instance (occurrences of the code), date, code, data
            private void AddEvent(int code, long data)
            {
                List<string> events = logs["ED"];
                int instance = events.Count(e => e.Split(',')[4] == code.ToString(CultureInfo.InvariantCulture)) + 1;
                AddRow("ED", "$E," + (events.Count + 1) + "," + instance + "," + Stamp() + "," + code + "," + data);
            }
            private string Stamp()
            {
                return (DateTime.Now + clockOffset).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            private double Number(int param, double fallback)
            {
                double value;
                string text;
                if (tables[1].TryGetValue(param, out text) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && value >= 0) { return value; }
                return fallback;
            }
            private double Noise(double amplitude)
            {
                lock (rnd) { return (rnd.NextDouble() * 2 - 1) * amplitude; }
            }
            private static double Positive(double value) { return value > 0 ? value : 0; }
            private static string F(double value, int decimals)
            {
                return value.ToString("F" + decimals, CultureInfo.InvariantCulture);
            }
            #endregion

            #region Display
            private void ShowIdle()
            {
                if (menu < 0)
                {
                    Show("READY  " + tables[1][72], lastResult, Stamp().Substring(0, 16), "Menu: options");
                    return;
                }
                int top = Math.Max(0, menu - 2);
                string[] rows = new string[3];
                for (int i = 0; i < 3; i++) { rows[i] = (top + i == menu ? "> " : "  ") + MenuItems[top + i][0]; }
                Show("MAIN MENU", rows[0], rows[1], rows[2]);
            }
            // row 1 goes first: the host re-reads row 1 for "M:" on every $D line, so a stale "Cal M:" must be gone
            private void Show(string row0, string row1, string row2, string row3)
            {
                Send("$D,0,1," + row1);
                Send("$D,0,0," + row0);
                Send("$D,0,2," + row2);
                Send("$D,0,3," + row3);
            }
            #endregion
        }
        #endregion
    }
}
