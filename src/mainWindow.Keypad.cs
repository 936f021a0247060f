using System;
using System.Windows.Forms;

namespace PeCODPro
{
    public partial class mainWindow
    {
        /// <summary>
        /// Opens the serial port diagnostics window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void serialDiagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SerialDataForm.Show();
        }

        /// <summary>
        /// Up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
            // The keypad command is only queued for the serial writer, so it is queued here, in
            // the order of the clicks.
            if (PECOD != null) { PECOD.button("up"); }
        }

        /// <summary>
        /// Down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button8_Click(object sender, EventArgs e)
        {
            if (PECOD != null) { PECOD.button("down"); }
        }

        /// <summary>
        /// Right
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button4_Click(object sender, EventArgs e)
        {
            if (PECOD != null) { PECOD.button("right"); }
        }

        /// <summary>
        /// Left
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button6_Click(object sender, EventArgs e)
        {
            if (PECOD != null) { PECOD.button("left"); }
        }

        /// <summary>
        /// Menu 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click_1(object sender, EventArgs e)
        {
            if (PECOD != null) { PECOD.button("menu"); }
        }

        /// <summary>
        /// Enter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button7_Click(object sender, EventArgs e)
        {
            if (PECOD != null) { PECOD.button("enter"); }
        }

        /// <summary>
        /// Exit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button3_Click(object sender, EventArgs e)
        {
            if (PECOD != null) { PECOD.button("exit"); }
        }

        /// <summary>
        /// Resets PEPLOT for new operation
        /// </summary>
        private void resetPlot()
        {
            // The stored plot data is cleared along with the chart series, so the next run starts
            // with empty traces.
            PECOD.resetPlotData();
            resetChartAxis();
            chart_main.Series[0].Points.Clear();
            chart_main.Series[1].Points.Clear();
            // Resetting the strip line offset keeps the reference line in line with the new run's
            // X axis.
            SL.IntervalOffset = 0; //reset axis
            cb_setPoint.Text = "Prev. I Term (000.0)";

            // Noise-zoom mode is set up again after the clear, because series 0 and 1 must show as
            // only noise and zoom must stay off.
            if (cb_noiseZoom.Checked)   //if mode is active, so reset will restart the mode
            {
                chart_main.Series[0].Enabled = false;  //data track
                chart_main.Series[1].Enabled = true; //noise track
                chart_main.ChartAreas[0].AxisX.ScaleView.Zoomable = false; //prevent zooming while in this mode to mitigate bugs
                chart_main.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
                chart_main.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);

                //disable some options
                cb_autoScroll.Enabled = false;
                ud_plotWindo.Enabled = false;
                ud_ItermMax.Enabled = false;
                ud_noisePlot.Enabled = true;
                lbl_pointNum.Enabled = true;
            }
        }

        /// <summary>
        /// Calibration button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button5_Click(object sender, EventArgs e)
        {
            // This handler already runs on the UI thread, so Invoke only calls resetPlot in place.
            this.Invoke(new Action(() =>
            {
                resetPlot();
            }));
            
            // Calibration runs on a pool thread with no endOp or token check, so the Cancel
            // button's token has no effect on it. A click while one runs starts no other, and a
            // failure is reported.
            if (PECOD.IsCalibrating) { return; }
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    UpdateText("Starting calibration");
                    // The sensor's calibration count goes up before the unit is asked to calibrate.
                    incSensor("cal");
                    dt_operationTime = DateTime.Now;
                    PECOD.calibrate(default(System.Threading.CancellationToken));
                    UpdateText("Calibration complete");
                }
                catch (Exception ex)
                {
                    UpdateText("Error calibrating: " + ex.Message);
                }
            });
        }
         
    }
}
