using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace PeCODPro
{
    /// <summary>
    /// Serial traffic monitor. Created once by the main window and reused: closing only hides it.
    /// </summary>
    public partial class SerialForm : Form
    {
        /// <summary>
        /// The analyser whose traffic is shown; set by the main window on connect and on open.
        /// </summary>
        public PeCOD PECOD;

        // lines that arrive before the window handle exists, written out on Load
        private StringBuilder pendingLines = new StringBuilder();

        public SerialForm()
        {
            InitializeComponent();
        }

        #region "Traffic"
        /// <summary>
        /// A line received from the PeCOD. Called from the serial worker thread.
        /// </summary>
        public void updateTextRead(string data)
        {
            addLine("<< ", data);
        }

        /// <summary>
        /// A line sent to the PeCOD. Called from the serial worker thread.
        /// </summary>
        public void updateTextWrite(string data)
        {
            addLine(">> ", data);
        }

        private void addLine(string direction, string data)
        {
            string line = DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + direction + data + Environment.NewLine;

            lock (pendingLines)
            {
                if (!this.IsHandleCreated)
                {
                    pendingLines.Append(line);
                    return;
                }
            }
            this.BeginInvoke(new Action(() => { rtb_serial.AppendText(line); }));
        }
        #endregion

        #region "Button/Event Handlers"
        private void SerialForm_Load(object sender, EventArgs e)
        {
            lock (pendingLines)
            {
                rtb_serial.AppendText(pendingLines.ToString());
                pendingLines.Clear();
            }
        }

        private void SerialForm_VisibleChanged(object sender, EventArgs e)
        {
            if (PECOD != null && PECOD.Port != "")
            {
                this.Text = "Serial Monitor - " + PECOD.Port;
            }
            else
            {
                this.Text = "Serial Monitor";
            }
        }

        private void btn_clear_Click(object sender, EventArgs e)
        {
            rtb_serial.Clear();
        }

        private void SerialForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // the main window keeps this form, so the user's close only hides it
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
        #endregion
    }
}
