/*
 * Edits a correlation between COD and a second measured value. The user types point pairs into a
 * grid. calulateEquations turns them into either one least-squares line or a chain of
 * linear-interpolation segments. It also plots them, fills the equation grid and converts the COD
 * typed in the conversion box. Results live in the bound DataTables, in the string lists xyPoints
 * and equations, and in the shared Correlation.corrToEdit object. When the form becomes visible,
 * it loads points from corrToEdit and recalculates. The update, method and reset controls
 * recalculate first and only then write the lists and a base64 PNG of the chart back to
 * corrToEdit.
 */
namespace PeCODPro
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Globalization;

    public partial class multiPointCal : Form
    {
        /// <summary>
        /// Each entry holds five strings: slope, intercept, r, the lower COD bound and the upper
        /// COD bound of one equation. The bounds are "-inf" or "+inf" at the open ends.
        /// </summary>
        public List<string[]> equations = new List<string[]>();
        /// <summary>
        /// One entry per valid grid row, holding the COD text and the correlated text exactly as
        /// the cells held them. It is rebuilt on every calulateEquations.
        /// </summary>
        public List<string[]> xyPoints = new List<string[]>();
        public int CorrNum;
        /// <summary>
        /// Bound to dgv_points. Its columns are created without a type, so the cells hold strings,
        /// and calulateEquations parses them again on every pass.
        /// </summary>
        public DataTable DT_Points = new DataTable("DT_Points");
        public DataTable DT_Equations = new DataTable("DT_Equations");
        /// <summary>
        /// Used as the chart's Y-axis title and in the chart title each time the form's visibility
        /// changes, so it has to be set before the form is shown.
        /// </summary>
        public string CorrName = "";

        public multiPointCal()
        {
            this.InitializeComponent();

            // The panel's colour is set twice, and the SkyBlue colour set just below is the one
            // the form opens with.
            panel1.BackColor = Color.DarkRed;
            lbl_PF.Text = "Best Fit";
            lbl_Rrange.Text = "";

            panel1.BackColor = Color.FromKnownColor(KnownColor.SkyBlue);

            DataColumn dc1 = new DataColumn("COD(mg/L)");
            DataColumn dc2 = new DataColumn("Correlated");
            DT_Points.Columns.Add(dc1);
            DT_Points.Columns.Add(dc2);
            this.dgv_points.DataSource = DT_Points;
            dgv_points.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv_points.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv_points.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            DataColumn dc3 = new DataColumn("Eq. of Line");
            DataColumn dc4 = new DataColumn("r²");
            DataColumn dc5 = new DataColumn("P1");
            DataColumn dc6 = new DataColumn("P2");
            DT_Equations.Columns.Add(dc3);
            DT_Equations.Columns.Add(dc4);
            DT_Equations.Columns.Add(dc5);
            DT_Equations.Columns.Add(dc6);
            this.dgv_eq.DataSource = DT_Equations;
            dgv_eq.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv_eq.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgv_eq.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgv_eq.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgv_eq.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            // Header-click sorting is turned off in both grids, so the table rows keep the order
            // the user entered them in.
            foreach (DataGridViewColumn clmn in dgv_eq.Columns)
            {
                clmn.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            foreach (DataGridViewColumn clmn in dgv_points.Columns)
            {
                clmn.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Rebuilds every result from DT_Points. It clears the lists, the equation table and both
        /// chart series, collects the rows that parse as numbers, and then runs the method chosen
        /// by the radio buttons. With fewer than two valid points, only the points are plotted. The
        /// equation grid is left empty and the conversion box and pass/fail panel are not touched.
        /// </summary>
        private void calulateEquations()
        {
            if (xyPoints != null)
            {
                xyPoints.Clear();
            }

            if (equations != null)
            {
                equations.Clear();
            }

            DT_Equations.Clear();

            foreach (Series s in chrt_1.Series)
            {
                s.Points.Clear();
            }

            bool leastSquaresMethod = rb_LS.Checked;

            double yInt = 0;
            double slope = 0;
            double r = 0;
            List<double> codValues = new List<double>();
            List<double> corrValues = new List<double>();

            double xSum = 0;
            double ySum = 0;
            double sqX = 0;
            double sqY = 0;
            double xy = 0;
            double xyDiff = 0;
            double xDiff = 0;

            double minX = 999999999;
            double maxX = 0;

            double p1 = 0;
            double p2 = 0;

            double lineStartX = 0;
            double lineEndX = 0;
            double highEndSlope = 0;

            double lowestX = 999999;
            double highestX = 0;
            double lowEndSlope = 0;
            double lowEndIntercept = 0;
            double highEndIntercept = 0;

            if (DT_Points.Rows.Count >= 1)
            {
                foreach (DataRow row in DT_Points.Rows)
                {
                    // A row is used only when both cells are filled and both parse under the
                    // invariant culture. Any other row is skipped without a message, so it is
                    // neither plotted nor saved.
                    if (((row[0] != DBNull.Value) && (row[1] != DBNull.Value))
                        && ((numberValidCheck(row[0].ToString())) && (numberValidCheck(row[1].ToString()))))
                    {
                        // COD is the horizontal variable (x) of the formulas below, the Correlated
                        // column the vertical one (y).
                        corrValues.Add(Convert.ToDouble(row[1], System.Globalization.CultureInfo.InvariantCulture));
                        codValues.Add(Convert.ToDouble(row[0], System.Globalization.CultureInfo.InvariantCulture));


                        string[] sXY = new string[2];
                        sXY[0] = (row[0].ToString());
                        sXY[1] = (row[1].ToString());

                        xyPoints.Add(sXY);

                        chrt_1.Series["Series1"].Points.AddXY(Convert.ToDouble(row[0], System.Globalization.CultureInfo.InvariantCulture),
                            Convert.ToDouble(row[1], System.Globalization.CultureInfo.InvariantCulture));

                        // The axes are rescaled after every added point, so the chart always
                        // covers the points plotted so far.
                        chrt_1.ChartAreas[0].RecalculateAxesScale();
                        chrt_1.Refresh();

                    }
                }
            }

            // The two lists are filled together, so their counts always match. The real test is
            // that at least two valid points exist.
            if ((codValues.Count == corrValues.Count) && (corrValues.Count >= 2))
            {
                if (leastSquaresMethod)
                {
                    for (int i = 0; i < codValues.Count; i++)
                    {
                        xSum += codValues[i];
                        ySum += corrValues[i];
                        sqX += codValues[i] * codValues[i];
                        sqY += corrValues[i] * corrValues[i];
                        xy += corrValues[i] * codValues[i];
                        if (codValues[i] > maxX)
                        {
                            maxX = codValues[i];
                        }

                        if (codValues[i] < minX)
                        {
                            minX = codValues[i];
                        }
                    }

                    double xAvg = xSum / codValues.Count;
                    double yAvg = ySum / corrValues.Count;
                    // Pearson's r built from the running sums, with n as the point count. For
                    // (10,12), (20,22) and (30,32), n=3, Σx=60, Σy=66, Σx²=1400, Σy²=1652 and
                    // Σxy=1520. That gives (4560-3960)/√(600·600) = 1.
                    r = ((codValues.Count * xy) - (xSum * ySum)) / Math.Sqrt(((codValues.Count * sqX) - (xSum * xSum)) * ((codValues.Count * sqY) - (ySum * ySum)));

                    for (int i = 0; i < codValues.Count; i++)
                    {
                        xyDiff += ((codValues[i] - xAvg) * (corrValues[i] - yAvg));
                        xDiff += ((codValues[i] - xAvg) * (codValues[i] - xAvg));
                    }

                    // Slope is the sum of centred cross products over the sum of centred squared
                    // x. The line then passes through the mean point. For the three points above,
                    // xyDiff=200 and xDiff=200, so the slope is 1 and the intercept is 22-1·20 =
                    // 2.
                    slope = xyDiff / xDiff;
                    yInt = yAvg - (slope * xAvg);

                    //Data column for datagridview construction
                    DataRow equationRow = DT_Equations.NewRow();

                    // With slope 1 and intercept -2, the text reads y=1.0000x+-2.0000. The N4
                    // format also adds thousands separators to large values.
                    equationRow[0] = ("y=" + slope.ToString("N4",System.Globalization.CultureInfo.InvariantCulture)) + "x+" + yInt.ToString("N4", System.Globalization.CultureInfo.InvariantCulture);
                    equationRow[1] = r.ToString("N5", System.Globalization.CultureInfo.InvariantCulture);
                    // A least-squares fit is a single equation over every COD, so its bounds are
                    // open at both ends.
                    equationRow[2] = "-inf";
                    equationRow[3] = "+inf";

                    DT_Equations.Rows.Add(equationRow);

                    string[] sequations = {"","","","",""};
                    sequations[0] = slope.ToString("N4", System.Globalization.CultureInfo.InvariantCulture);
                    sequations[1] = yInt.ToString("N4", System.Globalization.CultureInfo.InvariantCulture);
                    sequations[2] = r.ToString("N5", System.Globalization.CultureInfo.InvariantCulture);
                    sequations[3] = "-inf";
                    sequations[4] = "+inf";

                    equations.Add(sequations);

                    // The drawn line runs past the data at both ends by a tenth of the smallest
                    // COD. For CODs 10 to 30 it runs from 9 to 31. If the smallest COD is 0, the
                    // line stops exactly at the data.
                    double offset = 0.1 * minX;
                    lineStartX = minX - offset;
                    lineEndX = maxX + offset;

                    p1 = (slope * lineStartX) + yInt;
                    p2 = (slope * lineEndX) + yInt;

                    chrt_1.Series["Series2"].Points.AddXY(lineStartX, p1);
                    chrt_1.Series["Series2"].Points.AddXY(lineEndX, p2);
                    chrt_1.ChartAreas[0].RecalculateAxesScale();
                    chrt_1.Refresh();


                    // If the COD text does not parse, the correlated box keeps its previous text.
                    // tb_convCorr has no change handler, so setting it here does not call back
                    // into this method.
                    if (numberValidCheck(tb_convReported.Text))
                    {
                        tb_convCorr.Text = ((slope * Convert.ToDouble(tb_convReported.Text, System.Globalization.CultureInfo.InvariantCulture)) + yInt).ToString("N2", System.Globalization.CultureInfo.InvariantCulture);
                    }

                    // r exactly 0.99 counts as FAIL, and so does an r of NaN (all points at one COD
                    // or one correlated value).
                    if (double.IsNaN(r) || r <= 0.99)
                    {
                        lbl_PF.Text = "FAIL";
                        lbl_Rrange.Text = "r² < 0.990";
                        panel1.BackColor = Color.DarkRed;
                    }
                    else
                    {
                        lbl_PF.Text = "PASS";
                        lbl_Rrange.Text = "r² > 0.990";
                        panel1.BackColor = Color.DarkGreen;
                    }
                }
                else
                {
                    // Segments join the points in ascending COD; points that share a COD are
                    // averaged into one.
                    var byCod = codValues.Select((cod, i) => new { cod, corr = corrValues[i] }).GroupBy(p => p.cod).OrderBy(g => g.Key).ToList();
                    // For points (10,20), (20,35), (20,25) and (30,40), byCod holds the CODs 10,
                    // 20 and 30 with the values 20, 30 and 40. Both segments are then y=1x+10.
                    codValues = byCod.Select(g => g.Key).ToList();
                    corrValues = byCod.Select(g => g.Average(p => p.corr)).ToList();
                    // Grouping can merge points, so two distinct CODs are checked again here. If
                    // every point shares one COD, only the points are plotted.
                    if ((codValues.Count >= 2) && (corrValues.Count >= 2))
                    {
                        // Series2 becomes a polyline through the averaged points. It starts at the
                        // lowest COD and gains one vertex per segment inside the loop.
                        chrt_1.Series["Series2"].Points.AddXY(codValues[0], corrValues[0]);
                        chrt_1.ChartAreas[0].RecalculateAxesScale();
                        chrt_1.Refresh();

                        double convVal = 0;
                        double cnvdVal = 0;

                        //Conversion
                        if (numberValidCheck(tb_convReported.Text))
                        {
                            convVal = Convert.ToDouble(tb_convReported.Text, System.Globalization.CultureInfo.InvariantCulture);
                        }

                        // The CODs ascend and differ, so no segment has a zero divisor.
                        for (int i = 0; i < (codValues.Count - 1); i++)
                        {
                            slope = ((corrValues[i + 1] - corrValues[i]) / (codValues[i + 1] - codValues[i]));
                            yInt = corrValues[i] - (codValues[i] * slope);

                            //Data column for datagridview construction
                            DataRow equationRow = DT_Equations.NewRow();

                            //Datagridview construction
                            equationRow[0] = ("y=" + slope.ToString("N4", System.Globalization.CultureInfo.InvariantCulture)) + "x+" + yInt.ToString("N4", System.Globalization.CultureInfo.InvariantCulture);
                            // Interpolation passes through every point exactly, so the r² column
                            // is fixed at "1.00". The stored r stays 0, since r is only computed
                            // by least squares.
                            equationRow[1] = "1.00";
                            equationRow[2] = codValues[i];
                            equationRow[3] = codValues[i + 1];

                            // The outermost segments take open bounds, so together the segments
                            // cover every COD. With only two CODs, the single segment gets both
                            // "-inf" and "+inf".
                            if (i == (codValues.Count - 2))
                            {
                                equationRow[3] = "+inf";
                            }

                            if (i == 0)
                            {
                                equationRow[2] = "-inf";
                            }
                            DT_Equations.Rows.Add(equationRow);

                            string[] sequations = {"","","","",""};
                            sequations[0] = slope.ToString("N4", System.Globalization.CultureInfo.InvariantCulture);
                            sequations[1] = yInt.ToString("N4", System.Globalization.CultureInfo.InvariantCulture);
                            sequations[2] = r.ToString("N5", System.Globalization.CultureInfo.InvariantCulture);
                            // The bounds are read back from the row, so the stored list matches
                            // what the grid shows, including the "-inf" and "+inf" markers.
                            sequations[3] = equationRow[2].ToString();
                            sequations[4] = equationRow[3].ToString();
                            equations.Add(sequations);

                            chrt_1.Series["Series2"].Points.AddXY(codValues[i + 1], corrValues[i + 1]);
                            chrt_1.ChartAreas[0].RecalculateAxesScale();
                            chrt_1.Refresh();

                            // Each segment whose start lies below the input overwrites the result,
                            // so the last match wins: the segment containing the input, as the
                            // CODs ascend. For the points above, an input of 15 gives 1*15+10 = 25.
                            if (convVal > codValues[i])
                            {
                                cnvdVal = ((slope) * convVal) + yInt;
                            }

                            // lowEndSlope and lowEndIntercept keep the slope and intercept of the
                            // segment touching the smallest COD seen, while highEndSlope and
                            // highEndIntercept keep those of the segment touching the largest.
                            // lowestX starts at 999999 and highestX at 0, so a COD outside that
                            // range is never recorded as an end.
                            if (codValues[0] < lowestX)
                            {
                                lowestX = codValues[0];
                                lowEndIntercept = yInt;
                                lowEndSlope = slope;
                            }

                            if (codValues[0] > highestX)
                            {
                                highestX = codValues[0];
                                highEndIntercept = yInt;
                                highEndSlope = slope;
                            }

                            if (codValues[i + 1] < lowestX)
                            {
                                lowestX = codValues[i + 1];
                                lowEndIntercept = yInt;
                                lowEndSlope = slope;
                            }

                            if (codValues[i + 1] > highestX)
                            {
                                highestX = codValues[i + 1];
                                highEndIntercept = yInt;
                                highEndSlope = slope;
                            }
                        }

                        // Inputs at or above the highest COD use the last segment's line, and
                        // inputs at or below the lowest use the first segment's. For the points
                        // above, 35 gives 1·35+10 = 45, and 5 gives 1·5+10 = 15, where the loop
                        // had matched no segment.
                        if (convVal >= highestX)
                        {
                            cnvdVal = (highEndSlope * convVal) + highEndIntercept;
                        }
                        else
                        {
                            if (convVal <= lowestX)
                            {
                                cnvdVal = (lowEndSlope * convVal) + lowEndIntercept;

                            }
                        }
                        tb_convCorr.Text = cnvdVal.ToString("N2", CultureInfo.InvariantCulture);
                    }
                }
            }

            // Mono rebuilds the bound columns when the grid is shown (losing the sizing set in the
            // constructor) and does not resize columns as rows arrive: fit them to the equations.
            dgv_eq.AutoResizeColumns();
        }

        /// <summary>
        /// Load, the TextChanged handlers below and updateAll make up this group, and updateAll has
        /// no body. Results are computed in calulateEquations, through the handlers that call it.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            updateAll();
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            updateAll();
        }

        private void tb_measCOD2_TextChanged(object sender, EventArgs e)
        {
            updateAll();
        }

        private void tb_measCOD3_TextChanged(object sender, EventArgs e)
        {
            updateAll();
        }

        private void tb_targCOD1_TextChanged(object sender, EventArgs e)
        {
            updateAll();
        }

        private void tb_targCOD2_TextChanged(object sender, EventArgs e)
        {
            updateAll();
        }

        private void tb_targCOD3_TextChanged(object sender, EventArgs e)
        {
            updateAll();
        }

        private void updateAll()
        {
        }

        /// <summary>
        /// This accepts what Convert.ToDouble reads with the invariant culture (NumberStyles.Float
        /// and AllowThousands). Empty, blank or null text returns false.
        /// </summary>
        public bool numberValidCheck(string test)
        {
            double testDouble = 0;
            if (double.TryParse(test, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out testDouble))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Every edit of the COD box recomputes all results and redraws the chart. It does not
        /// write anything to corrToEdit, so a conversion alone is not stored.
        /// </summary>
        private void tb_convReported_TextChanged(object sender, EventArgs e)
        {
            calulateEquations();
        }

        /// <summary>
        /// Asks for a file name and writes the current chart to it as a PNG. If the dialog is
        /// cancelled, nothing is written.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Stream stream;

            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "png files (*.png)|*.png";
            save.RestoreDirectory = true;

            if (save.ShowDialog() == DialogResult.OK)
            {
                if ((stream = save.OpenFile()) != null)
                {
                    chrt_1.SaveImage(stream, ChartImageFormat.Png);
                    stream.Close();
                }
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// When the user switches methods, CheckedChanged fires on both buttons, so the calculation
        /// and the store each run twice. The "Best Fit" label shown here is replaced by PASS or
        /// FAIL whenever two or more valid points exist.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_LS.Checked)
            {
                rb_LI.Checked = false;
                lbl_PF.Text = "Best Fit";
                lbl_Rrange.Text = "";
                panel1.BackColor = Color.FromKnownColor(KnownColor.SkyBlue);
            }
            // The calculation has to run before the store, because updateStorageObject copies
            // xyPoints, equations and the chart that calulateEquations has just rebuilt.
            calulateEquations();
            updateStorageObject();
        }

        /// <summary>
        /// The interpolation branch of calulateEquations never touches the panel, so "Linear
        /// Interp." stays on the blue panel after the recalculation.
        /// </summary>
        private void rb_LI_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_LI.Checked)
            {
                rb_LS.Checked = false;
                lbl_PF.Text = "Linear Interp.";
                lbl_Rrange.Text = "";
                panel1.BackColor = Color.FromKnownColor(KnownColor.SkyBlue);
            }
            calulateEquations();
            updateStorageObject();
        }

        private void dgv_points_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgv_points_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgv_points_KeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Empties the point and equation tables and the chart, and sets the converted value to
        /// "0". It then recalculates on the empty table, which changes nothing further. Finally it
        /// stores empty lists and an image of the empty chart into corrToEdit.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            DT_Equations.Clear();
            DT_Points.Clear();

            foreach (Series s in chrt_1.Series)
            {
                s.Points.Clear();
            }

            dgv_eq.Update();
            dgv_points.Update();
            tb_convCorr.Text = "0";

            if (rb_LS.Checked)
            {
                rb_LI.Checked = false;
                lbl_PF.Text = "Best Fit";
                lbl_Rrange.Text = "";
                panel1.BackColor = Color.FromKnownColor(KnownColor.SkyBlue);
            }

            if (rb_LI.Checked)
            {
                rb_LS.Checked = false;
                lbl_PF.Text = "Linear Interp.";
                lbl_Rrange.Text = "";
                panel1.BackColor = Color.FromKnownColor(KnownColor.SkyBlue);
            }
            calulateEquations();
            updateStorageObject();
        }

        private void dgv_points_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
        }

        private void Form1_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            calulateEquations();
            updateStorageObject();
        }

        /// <summary>
        /// Loads the saved points into the grid, parsing each stored string with the invariant
        /// culture. If no list is stored, the grid keeps whatever rows it already has.
        /// </summary>
        private void getStorageObject()
        {
            if(Correlation.corrToEdit.dataList != null)
            {
                DT_Points.Clear();

                foreach(string[] s in Correlation.corrToEdit.dataList)
                {
                    DataRow dr = DT_Points.NewRow();
                    dr[0] = Convert.ToDouble(s[0], CultureInfo.InvariantCulture);
                    dr[1] = Convert.ToDouble(s[1], CultureInfo.InvariantCulture);
                    DT_Points.Rows.Add(dr);
                }
            }

            // Least squares always stores exactly one equation, so more than one marks a saved
            // interpolation. Checking rb_LI fires its handler, which recalculates from the points
            // loaded above and writes them back to corrToEdit. A saved set with only one equation
            // leaves the radio buttons as they are.
            if(Correlation.corrToEdit.equationList != null && Correlation.corrToEdit.equationList.Count > 1)
            {
                rb_LI.Checked = true;
            }
        }

        public Image Base64ToImage(string toConvert)
        {
            // Convert.FromBase64String throws a FormatException when the text is not valid base64.
            byte[] data = Convert.FromBase64String(toConvert);

            // the stream stays open for the image's lifetime, as Image.FromStream requires
            return Image.FromStream(new MemoryStream(data, 0, data.Length), true);
        }


        /// <summary>
        /// Encodes the image in the given format into a memory buffer and returns that whole buffer
        /// as one base64 string.
        /// </summary>
        public string ImageToBase64(System.Drawing.Image toConvert, System.Drawing.Imaging.ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                toConvert.Save(ms, format);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Writes the current results into Correlation.corrToEdit. It renders the chart to a PNG in
        /// memory, loads that into a Bitmap and re-encodes it as base64. It then replaces the
        /// stored point and equation lists.
        /// </summary>
        private void updateStorageObject()
        {

            using (MemoryStream pngStream = new MemoryStream())
            {
                chrt_1.SaveImage(pngStream, ChartImageFormat.Png);
                using (Bitmap plot = new Bitmap(pngStream))
                {
                    Correlation.corrToEdit.plotImage = ImageToBase64(plot, System.Drawing.Imaging.ImageFormat.Png);
                }

            }

            if (Correlation.corrToEdit.dataList != null)
            {
                Correlation.corrToEdit.dataList.Clear();
            }

            // The stored lists are new copies, so when the next calulateEquations clears xyPoints
            // and equations, what was saved is not emptied.
            Correlation.corrToEdit.dataList = new List<string[]>(xyPoints);

            if (Correlation.corrToEdit.equationList != null)
            {
                Correlation.corrToEdit.equationList.Clear();
            }

            Correlation.corrToEdit.equationList = new List<string[]>(equations);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Visibility changes both when the form is shown and when it closes, so the titles are
        /// refreshed and the saved data is reloaded and recalculated each time. Points must be
        /// loaded before calulateEquations runs, because it reads only DT_Points.
        /// </summary>
        private void multiPointCal_VisibleChanged(object sender, EventArgs e)
        {
            chrt_1.ChartAreas[0].AxisY.Title = CorrName;
            chrt_1.Titles[0].Text = ("Multi-Point Correlation: " + CorrName);

            getStorageObject();
            calulateEquations();
        }
    }

}
