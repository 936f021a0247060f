using System.Drawing;
using System.Windows.Forms;

namespace PeCODPro
{
    partial class Preferences
    {
        // The control fields, components and Dispose are declared in Preferences.cs / Preferences.Saving.cs.
        // Only the controls the code uses, plus the buttons, group boxes and labels that frame them,
        // are created here; the remaining declared fields stay null.

        #region Layout helpers

        /// <summary>
        /// Places a group box on a parent at the given bounds.
        /// </summary>
        private static void placeGroup(GroupBox gb, Control parent, string text, int x, int y, int w, int h)
        {
            gb.Text = text;
            gb.Location = new Point(x, y);
            gb.Size = new Size(w, h);
            parent.Controls.Add(gb);
        }

        /// <summary>
        /// Places a caption label (a new label when none is given) on a parent.
        /// </summary>
        private static Label placeLabel(Label lbl, Control parent, string text, int x, int y, int w)
        {
            if (lbl == null) lbl = new Label();
            lbl.Text = text;
            lbl.Location = new Point(x, y);
            lbl.Size = new Size(w, 18);
            parent.Controls.Add(lbl);
            return lbl;
        }

        /// <summary>
        /// Places a spinner with its caption on the left. The range and decimals are set before any
        /// handler is wired, so no ValueChanged fires here.
        /// </summary>
        private static void placeSpinner(NumericUpDown ud, Control parent, string caption, int y, int labelWidth, int w, decimal min, decimal max, int decimals, decimal increment)
        {
            placeLabel(null, parent, caption, 10, y + 3, labelWidth);
            ud.Minimum = min;
            ud.Maximum = max;
            ud.DecimalPlaces = decimals;
            ud.Increment = increment;
            ud.Location = new Point(15 + labelWidth, y);
            ud.Size = new Size(w, 20);
            parent.Controls.Add(ud);
        }

        /// <summary>
        /// Places a check box (or radio button) on a parent.
        /// </summary>
        private static void placeCheck(ButtonBase cb, Control parent, string text, int x, int y, int w)
        {
            cb.Text = text;
            cb.Location = new Point(x, y);
            cb.Size = new Size(w, 20);
            parent.Controls.Add(cb);
        }

        /// <summary>
        /// Places a regime count spinner (0 to 99 runs).
        /// </summary>
        private static void placeCount(NumericUpDown ud, Control parent, string caption, int y)
        {
            placeSpinner(ud, parent, caption, y, 170, 60, 0, 99, 0, 1);
        }

        /// <summary>
        /// Places a text box with its caption on the left.
        /// </summary>
        private static void placeText(TextBox tb, Label lbl, Control parent, string caption, int y, int w)
        {
            placeLabel(lbl, parent, caption, 10, y + 3, 90);
            tb.Location = new Point(105, y);
            tb.Size = new Size(w, 20);
            parent.Controls.Add(tb);
        }

        /// <summary>
        /// Places one range row of the time estimates: caption, calibration picker, analysis picker.
        /// The pickers hold minute:second durations.
        /// </summary>
        private static void placeTimeRow(Label lbl, DateTimePicker cal, DateTimePicker analysis, Control parent, string caption, int y)
        {
            placeLabel(lbl, parent, caption, 12, y + 3, 120);
            foreach (DateTimePicker dtp in new[] { cal, analysis })
            {
                dtp.Format = DateTimePickerFormat.Custom;
                dtp.CustomFormat = "mm:ss";
                dtp.ShowUpDown = true;
                dtp.Size = new Size(80, 20);
                parent.Controls.Add(dtp);
            }
            cal.Location = new Point(140, y);
            analysis.Location = new Point(270, y);
        }

        #endregion

        private void InitializeComponent()
        {
            this.tabControl1 = new TabControl();
            this.tabControl1.Name = "tabControl1";
            this.tabPage1 = new TabPage();
            this.tabPage1.Name = "tabPage1";
            this.tabPage2 = new TabPage();
            this.tabPage2.Name = "tabPage2";
            this.tabPage3 = new TabPage();
            this.tabPage3.Name = "tabPage3";
            this.tabPage7 = new TabPage();
            this.tabPage7.Name = "tabPage7";
            this.tabControl2 = new TabControl();
            this.tabControl2.Name = "tabControl2";
            this.tabPage4 = new TabPage();
            this.tabPage4.Name = "tabPage4";
            this.tabPage5 = new TabPage();
            this.tabPage5.Name = "tabPage5";
            this.tabPage6 = new TabPage();
            this.tabPage6.Name = "tabPage6";
            this.btn_saveAndExit = new Button();
            this.btn_saveAndExit.Name = "btn_saveAndExit";
            this.btn_closeAndCancel = new Button();
            this.btn_closeAndCancel.Name = "btn_closeAndCancel";

            this.tabControl1.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.SuspendLayout();

            #region QC regimes (tabPage1 holding tabControl2)

            this.tabControl1.Location = new Point(6, 6);
            this.tabControl1.Size = new Size(748, 484);
            this.tabControl1.TabPages.AddRange(new TabPage[] { this.tabPage1, this.tabPage2, this.tabPage7, this.tabPage3 });

            this.tabPage1.Text = "QC Regimes";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabControl2.Location = new Point(6, 6);
            this.tabControl2.Size = new Size(728, 444);
            this.tabControl2.TabPages.AddRange(new TabPage[] { this.tabPage4, this.tabPage5, this.tabPage6 });
            this.tabPage1.Controls.Add(this.tabControl2);

            // Daily regime: A initial calibrations, B calibrant readbacks, C re-calibrations, D readbacks.
            this.tabPage4.Text = "Daily";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.groupBox10 = new GroupBox();
            this.groupBox10.Name = "groupBox10";
            this.groupBox9 = new GroupBox();
            this.groupBox9.Name = "groupBox9";
            this.groupBox2 = new GroupBox();
            this.groupBox2.Name = "groupBox2";
            this.groupBox4 = new GroupBox();
            this.groupBox4.Name = "groupBox4";
            this.ud_QCR_daily_A_calNum = new NumericUpDown();
            this.ud_QCR_daily_A_calNum.Name = "ud_QCR_daily_A_calNum";
            this.ud_QCR_daily_A_calAnal = new NumericUpDown();
            this.ud_QCR_daily_A_calAnal.Name = "ud_QCR_daily_A_calAnal";
            this.ud_QCR_daily_B_RBnum = new NumericUpDown();
            this.ud_QCR_daily_B_RBnum.Name = "ud_QCR_daily_B_RBnum";
            this.ud_QCR_daily_B_RBanal = new NumericUpDown();
            this.ud_QCR_daily_B_RBanal.Name = "ud_QCR_daily_B_RBanal";
            this.ud_QCR_daily_C_calNum = new NumericUpDown();
            this.ud_QCR_daily_C_calNum.Name = "ud_QCR_daily_C_calNum";
            this.ud_QCR_daily_D_RBnum = new NumericUpDown();
            this.ud_QCR_daily_D_RBnum.Name = "ud_QCR_daily_D_RBnum";
            this.cb_QCR_daily_A_err = new CheckBox();
            this.cb_QCR_daily_A_err.Name = "cb_QCR_daily_A_err";
            this.cb_QCR_daily_A_M = new CheckBox();
            this.cb_QCR_daily_A_M.Name = "cb_QCR_daily_A_M";
            this.cb_QCR_daily_A_C = new CheckBox();
            this.cb_QCR_daily_A_C.Name = "cb_QCR_daily_A_C";
            this.cb_QCR_daily_A_I = new CheckBox();
            this.cb_QCR_daily_A_I.Name = "cb_QCR_daily_A_I";
            this.cb_QCR_daily_B_err = new CheckBox();
            this.cb_QCR_daily_B_err.Name = "cb_QCR_daily_B_err";
            this.cb_QCR_daily_B_COD = new CheckBox();
            this.cb_QCR_daily_B_COD.Name = "cb_QCR_daily_B_COD";
            this.cb_QCR_daily_C_err = new CheckBox();
            this.cb_QCR_daily_C_err.Name = "cb_QCR_daily_C_err";
            this.cb_QCR_daily_C_M = new CheckBox();
            this.cb_QCR_daily_C_M.Name = "cb_QCR_daily_C_M";
            this.cb_QCR_daily_C_C = new CheckBox();
            this.cb_QCR_daily_C_C.Name = "cb_QCR_daily_C_C";
            this.cb_QCR_daily_C_I = new CheckBox();
            this.cb_QCR_daily_C_I.Name = "cb_QCR_daily_C_I";
            this.cb_QCR_daily_D_err = new CheckBox();
            this.cb_QCR_daily_D_err.Name = "cb_QCR_daily_D_err";
            this.cb_QCR_daily_D_COD = new CheckBox();
            this.cb_QCR_daily_D_COD.Name = "cb_QCR_daily_D_COD";
            this.button2 = new Button();
            this.button2.Name = "button2";

            placeGroup(this.groupBox10, this.tabPage4, "A - Initial calibration", 6, 6, 350, 170);
            placeCount(this.ud_QCR_daily_A_calNum, this.groupBox10, "Number of calibrations:", 22);
            placeCount(this.ud_QCR_daily_A_calAnal, this.groupBox10, "Judge from calibration no.:", 48);
            placeCheck(this.cb_QCR_daily_A_err, this.groupBox10, "Calibration completes without error", 10, 76, 330);
            placeCheck(this.cb_QCR_daily_A_M, this.groupBox10, "M within range", 10, 98, 330);
            placeCheck(this.cb_QCR_daily_A_C, this.groupBox10, "C within range", 10, 120, 330);
            placeCheck(this.cb_QCR_daily_A_I, this.groupBox10, "I greater than", 10, 142, 330);

            placeGroup(this.groupBox9, this.tabPage4, "B - Calibrant readback", 362, 6, 350, 170);
            placeCount(this.ud_QCR_daily_B_RBnum, this.groupBox9, "Number of readbacks:", 22);
            placeCount(this.ud_QCR_daily_B_RBanal, this.groupBox9, "Judge from readback no.:", 48);
            placeCheck(this.cb_QCR_daily_B_err, this.groupBox9, "Readback completes without error", 10, 76, 330);
            placeCheck(this.cb_QCR_daily_B_COD, this.groupBox9, "COD within range", 10, 98, 330);

            placeGroup(this.groupBox2, this.tabPage4, "C - Re-calibration", 6, 182, 350, 170);
            placeCount(this.ud_QCR_daily_C_calNum, this.groupBox2, "Number of calibrations:", 22);
            placeCheck(this.cb_QCR_daily_C_err, this.groupBox2, "Calibration completes without error", 10, 50, 330);
            placeCheck(this.cb_QCR_daily_C_M, this.groupBox2, "M within range", 10, 72, 330);
            placeCheck(this.cb_QCR_daily_C_C, this.groupBox2, "C within range", 10, 94, 330);
            placeCheck(this.cb_QCR_daily_C_I, this.groupBox2, "I greater than", 10, 116, 330);

            placeGroup(this.groupBox4, this.tabPage4, "D - Second readback", 362, 182, 350, 170);
            placeCount(this.ud_QCR_daily_D_RBnum, this.groupBox4, "Number of readbacks:", 22);
            placeCheck(this.cb_QCR_daily_D_err, this.groupBox4, "Readback completes without error", 10, 50, 330);
            placeCheck(this.cb_QCR_daily_D_COD, this.groupBox4, "COD within range", 10, 72, 330);

            this.button2.Text = "Restore Daily defaults";
            this.button2.Location = new Point(6, 362);
            this.button2.Size = new Size(200, 28);
            this.tabPage4.Controls.Add(this.button2);

            // New sensor regime: same four stages as Daily.
            this.tabPage5.Text = "New Sensor";
            this.tabPage5.UseVisualStyleBackColor = true;
            this.groupBox18 = new GroupBox();
            this.groupBox18.Name = "groupBox18";
            this.groupBox17 = new GroupBox();
            this.groupBox17.Name = "groupBox17";
            this.groupBox16 = new GroupBox();
            this.groupBox16.Name = "groupBox16";
            this.groupBox14 = new GroupBox();
            this.groupBox14.Name = "groupBox14";
            this.ud_QCR_NS_A_calNum = new NumericUpDown();
            this.ud_QCR_NS_A_calNum.Name = "ud_QCR_NS_A_calNum";
            this.ud_QCR_NS_A_calAnal = new NumericUpDown();
            this.ud_QCR_NS_A_calAnal.Name = "ud_QCR_NS_A_calAnal";
            this.ud_QCR_NS_B_RBnum = new NumericUpDown();
            this.ud_QCR_NS_B_RBnum.Name = "ud_QCR_NS_B_RBnum";
            this.ud_QCR_NS_B_RBanal = new NumericUpDown();
            this.ud_QCR_NS_B_RBanal.Name = "ud_QCR_NS_B_RBanal";
            this.ud_QCR_NS_C_calNum = new NumericUpDown();
            this.ud_QCR_NS_C_calNum.Name = "ud_QCR_NS_C_calNum";
            this.ud_QCR_NS_D_RBnum = new NumericUpDown();
            this.ud_QCR_NS_D_RBnum.Name = "ud_QCR_NS_D_RBnum";
            this.cb_QCR_NS_A_err = new CheckBox();
            this.cb_QCR_NS_A_err.Name = "cb_QCR_NS_A_err";
            this.cb_QCR_NS_A_M = new CheckBox();
            this.cb_QCR_NS_A_M.Name = "cb_QCR_NS_A_M";
            this.cb_QCR_NS_A_C = new CheckBox();
            this.cb_QCR_NS_A_C.Name = "cb_QCR_NS_A_C";
            this.cb_QCR_NS_A_I = new CheckBox();
            this.cb_QCR_NS_A_I.Name = "cb_QCR_NS_A_I";
            this.cb_QCR_NS_B_err = new CheckBox();
            this.cb_QCR_NS_B_err.Name = "cb_QCR_NS_B_err";
            this.cb_QCR_NS_B_COD = new CheckBox();
            this.cb_QCR_NS_B_COD.Name = "cb_QCR_NS_B_COD";
            this.cb_QCR_NS_C_err = new CheckBox();
            this.cb_QCR_NS_C_err.Name = "cb_QCR_NS_C_err";
            this.cb_QCR_NS_C_M = new CheckBox();
            this.cb_QCR_NS_C_M.Name = "cb_QCR_NS_C_M";
            this.cb_QCR_NS_C_C = new CheckBox();
            this.cb_QCR_NS_C_C.Name = "cb_QCR_NS_C_C";
            this.cb_QCR_NS_C_I = new CheckBox();
            this.cb_QCR_NS_C_I.Name = "cb_QCR_NS_C_I";
            this.cb_QCR_NS_D_err = new CheckBox();
            this.cb_QCR_NS_D_err.Name = "cb_QCR_NS_D_err";
            this.cb_QCR_NS_D_COD = new CheckBox();
            this.cb_QCR_NS_D_COD.Name = "cb_QCR_NS_D_COD";
            this.button3 = new Button();
            this.button3.Name = "button3";

            placeGroup(this.groupBox18, this.tabPage5, "A - Initial calibration", 6, 6, 350, 170);
            placeCount(this.ud_QCR_NS_A_calNum, this.groupBox18, "Number of calibrations:", 22);
            placeCount(this.ud_QCR_NS_A_calAnal, this.groupBox18, "Judge from calibration no.:", 48);
            placeCheck(this.cb_QCR_NS_A_err, this.groupBox18, "Calibration completes without error", 10, 76, 330);
            placeCheck(this.cb_QCR_NS_A_M, this.groupBox18, "M within range", 10, 98, 330);
            placeCheck(this.cb_QCR_NS_A_C, this.groupBox18, "C within range", 10, 120, 330);
            placeCheck(this.cb_QCR_NS_A_I, this.groupBox18, "I greater than", 10, 142, 330);

            placeGroup(this.groupBox17, this.tabPage5, "B - Calibrant readback", 362, 6, 350, 170);
            placeCount(this.ud_QCR_NS_B_RBnum, this.groupBox17, "Number of readbacks:", 22);
            placeCount(this.ud_QCR_NS_B_RBanal, this.groupBox17, "Judge from readback no.:", 48);
            placeCheck(this.cb_QCR_NS_B_err, this.groupBox17, "Readback completes without error", 10, 76, 330);
            placeCheck(this.cb_QCR_NS_B_COD, this.groupBox17, "COD within range", 10, 98, 330);

            placeGroup(this.groupBox16, this.tabPage5, "C - Re-calibration", 6, 182, 350, 170);
            placeCount(this.ud_QCR_NS_C_calNum, this.groupBox16, "Number of calibrations:", 22);
            placeCheck(this.cb_QCR_NS_C_err, this.groupBox16, "Calibration completes without error", 10, 50, 330);
            placeCheck(this.cb_QCR_NS_C_M, this.groupBox16, "M within range", 10, 72, 330);
            placeCheck(this.cb_QCR_NS_C_C, this.groupBox16, "C within range", 10, 94, 330);
            placeCheck(this.cb_QCR_NS_C_I, this.groupBox16, "I greater than", 10, 116, 330);

            placeGroup(this.groupBox14, this.tabPage5, "D - Second readback", 362, 182, 350, 170);
            placeCount(this.ud_QCR_NS_D_RBnum, this.groupBox14, "Number of readbacks:", 22);
            placeCheck(this.cb_QCR_NS_D_err, this.groupBox14, "Readback completes without error", 10, 50, 330);
            placeCheck(this.cb_QCR_NS_D_COD, this.groupBox14, "COD within range", 10, 72, 330);

            this.button3.Text = "Restore New Sensor defaults";
            this.button3.Location = new Point(6, 362);
            this.button3.Size = new Size(200, 28);
            this.tabPage5.Controls.Add(this.button3);

            // QC regime: A readback, B calibration, C readback (stored in the B, C and D slots).
            this.tabPage6.Text = "QC Regime";
            this.tabPage6.UseVisualStyleBackColor = true;
            this.groupBox24 = new GroupBox();
            this.groupBox24.Name = "groupBox24";
            this.groupBox23 = new GroupBox();
            this.groupBox23.Name = "groupBox23";
            this.groupBox22 = new GroupBox();
            this.groupBox22.Name = "groupBox22";
            this.ud_QCR_QCR_A_RBnum = new NumericUpDown();
            this.ud_QCR_QCR_A_RBnum.Name = "ud_QCR_QCR_A_RBnum";
            this.ud_QCR_QCR_A_RBanal = new NumericUpDown();
            this.ud_QCR_QCR_A_RBanal.Name = "ud_QCR_QCR_A_RBanal";
            this.ud_QCR_QCR_B_CalNum = new NumericUpDown();
            this.ud_QCR_QCR_B_CalNum.Name = "ud_QCR_QCR_B_CalNum";
            this.ud_QCR_QCR_C_RBnum = new NumericUpDown();
            this.ud_QCR_QCR_C_RBnum.Name = "ud_QCR_QCR_C_RBnum";
            this.cb_QCR_QCR_A_err = new CheckBox();
            this.cb_QCR_QCR_A_err.Name = "cb_QCR_QCR_A_err";
            this.cb_QCR_QCR_A_COD = new CheckBox();
            this.cb_QCR_QCR_A_COD.Name = "cb_QCR_QCR_A_COD";
            this.cb_QCR_QCR_B_err = new CheckBox();
            this.cb_QCR_QCR_B_err.Name = "cb_QCR_QCR_B_err";
            this.cb_QCR_QCR_B_M = new CheckBox();
            this.cb_QCR_QCR_B_M.Name = "cb_QCR_QCR_B_M";
            this.cb_QCR_QCR_B_C = new CheckBox();
            this.cb_QCR_QCR_B_C.Name = "cb_QCR_QCR_B_C";
            this.cb_QCR_QCR_B_I = new CheckBox();
            this.cb_QCR_QCR_B_I.Name = "cb_QCR_QCR_B_I";
            this.cb_QCR_QCR_C_err = new CheckBox();
            this.cb_QCR_QCR_C_err.Name = "cb_QCR_QCR_C_err";
            this.cb_QCR_QCR_C_COD = new CheckBox();
            this.cb_QCR_QCR_C_COD.Name = "cb_QCR_QCR_C_COD";
            this.button4 = new Button();
            this.button4.Name = "button4";

            placeGroup(this.groupBox24, this.tabPage6, "A - Calibrant readback", 6, 6, 350, 170);
            placeCount(this.ud_QCR_QCR_A_RBnum, this.groupBox24, "Number of readbacks:", 22);
            placeCount(this.ud_QCR_QCR_A_RBanal, this.groupBox24, "Judge from readback no.:", 48);
            placeCheck(this.cb_QCR_QCR_A_err, this.groupBox24, "Readback completes without error", 10, 76, 330);
            placeCheck(this.cb_QCR_QCR_A_COD, this.groupBox24, "COD within range", 10, 98, 330);

            placeGroup(this.groupBox23, this.tabPage6, "B - Calibration", 362, 6, 350, 170);
            placeCount(this.ud_QCR_QCR_B_CalNum, this.groupBox23, "Number of calibrations:", 22);
            placeCheck(this.cb_QCR_QCR_B_err, this.groupBox23, "Calibration completes without error", 10, 50, 330);
            placeCheck(this.cb_QCR_QCR_B_M, this.groupBox23, "M within range", 10, 72, 330);
            placeCheck(this.cb_QCR_QCR_B_C, this.groupBox23, "C within range", 10, 94, 330);
            placeCheck(this.cb_QCR_QCR_B_I, this.groupBox23, "I greater than", 10, 116, 330);

            placeGroup(this.groupBox22, this.tabPage6, "C - Second readback", 6, 182, 350, 170);
            placeCount(this.ud_QCR_QCR_C_RBnum, this.groupBox22, "Number of readbacks:", 22);
            placeCheck(this.cb_QCR_QCR_C_err, this.groupBox22, "Readback completes without error", 10, 50, 330);
            placeCheck(this.cb_QCR_QCR_C_COD, this.groupBox22, "COD within range", 10, 72, 330);

            this.button4.Text = "Restore QC Regime defaults";
            this.button4.Location = new Point(6, 362);
            this.button4.Size = new Size(200, 28);
            this.tabPage6.Controls.Add(this.button4);

            #endregion

            #region QC passing criteria (tabPage2, its Text is rewritten with the range)

            this.tabPage2.Text = "QC Passing Criteria";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.label3 = new Label();
            this.label3.Name = "label3";
            this.cb_CODrange = new ComboBox();
            this.cb_CODrange.Name = "cb_CODrange";
            this.groupBox3 = new GroupBox();
            this.groupBox3.Name = "groupBox3";
            this.groupBox25 = new GroupBox();
            this.groupBox25.Name = "groupBox25";
            this.ud_passC = new NumericUpDown();
            this.ud_passC.Name = "ud_passC";
            this.ud_passCpm = new NumericUpDown();
            this.ud_passCpm.Name = "ud_passCpm";
            this.ud_passM = new NumericUpDown();
            this.ud_passM.Name = "ud_passM";
            this.ud_passMpm = new NumericUpDown();
            this.ud_passMpm.Name = "ud_passMpm";
            this.ud_passIterm = new NumericUpDown();
            this.ud_passIterm.Name = "ud_passIterm";
            this.ud_passCOD = new NumericUpDown();
            this.ud_passCOD.Name = "ud_passCOD";
            this.ud_passCODpm = new NumericUpDown();
            this.ud_passCODpm.Name = "ud_passCODpm";
            this.label4 = new Label();
            this.label4.Name = "label4";
            this.button5 = new Button();
            this.button5.Name = "button5";

            // Items are added by the constructor (ADV.BLUE, BLUE, GREEN, YELLOW, RED).
            placeLabel(this.label3, this.tabPage2, "Measuring range:", 12, 15, 110);
            this.cb_CODrange.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_CODrange.Location = new Point(125, 12);
            this.cb_CODrange.Size = new Size(150, 21);
            this.tabPage2.Controls.Add(this.cb_CODrange);

            // Columns 0-4 of the criteria row: C low/high, M low/high, Iterm minimum.
            placeGroup(this.groupBox3, this.tabPage2, "Calibration criteria", 12, 46, 420, 170);
            placeSpinner(this.ud_passC, this.groupBox3, "C (intercept) minimum:", 22, 230, 100, -10000, 10000, 3, 0.1m);
            placeSpinner(this.ud_passCpm, this.groupBox3, "C (intercept) maximum:", 50, 230, 100, -10000, 10000, 3, 0.1m);
            placeSpinner(this.ud_passM, this.groupBox3, "M (slope) minimum:", 78, 230, 100, -10000, 10000, 3, 0.01m);
            placeSpinner(this.ud_passMpm, this.groupBox3, "M (slope) maximum:", 106, 230, 100, -10000, 10000, 3, 0.01m);
            placeSpinner(this.ud_passIterm, this.groupBox3, "Iterm minimum:", 134, 230, 100, -100000, 100000, 2, 1);

            // Columns 5-6: COD low/high for calibrant readbacks.
            placeGroup(this.groupBox25, this.tabPage2, "Readback criteria", 12, 224, 420, 90);
            placeSpinner(this.ud_passCOD, this.groupBox25, "COD minimum (mg/L):", 22, 230, 100, 0, 100000, 2, 1);
            placeSpinner(this.ud_passCODpm, this.groupBox25, "COD maximum (mg/L):", 50, 230, 100, 0, 100000, 2, 1);

            placeLabel(this.label4, this.tabPage2, "The limits apply to the selected range; the QC regime check boxes show them.", 12, 324, 700);

            this.button5.Text = "Restore defaults for this range";
            this.button5.Location = new Point(12, 350);
            this.button5.Size = new Size(220, 28);
            this.tabPage2.Controls.Add(this.button5);

            #endregion

            #region Time estimates (tabPage7)

            this.tabPage7.Text = "Time Estimates";
            this.tabPage7.UseVisualStyleBackColor = true;
            this.gb_estimatedCompletionTime = new GroupBox();
            this.gb_estimatedCompletionTime.Name = "gb_estimatedCompletionTime";
            this.lbl_estimatedCompletionExplaination = new Label();
            this.lbl_estimatedCompletionExplaination.Name = "lbl_estimatedCompletionExplaination";
            this.lbl_calibrationTime = new Label();
            this.lbl_calibrationTime.Name = "lbl_calibrationTime";
            this.lbl_analysisTime = new Label();
            this.lbl_analysisTime.Name = "lbl_analysisTime";
            this.lbl_advBlue = new Label();
            this.lbl_advBlue.Name = "lbl_advBlue";
            this.lbl_blue = new Label();
            this.lbl_blue.Name = "lbl_blue";
            this.lbl_green = new Label();
            this.lbl_green.Name = "lbl_green";
            this.lbl_yellow = new Label();
            this.lbl_yellow.Name = "lbl_yellow";
            this.lbl_red = new Label();
            this.lbl_red.Name = "lbl_red";
            this.dtp_advancedBlue_cal = new DateTimePicker();
            this.dtp_advancedBlue_cal.Name = "dtp_advancedBlue_cal";
            this.dtp_blue_cal = new DateTimePicker();
            this.dtp_blue_cal.Name = "dtp_blue_cal";
            this.dtp_green_cal = new DateTimePicker();
            this.dtp_green_cal.Name = "dtp_green_cal";
            this.dtp_yellow_cal = new DateTimePicker();
            this.dtp_yellow_cal.Name = "dtp_yellow_cal";
            this.dtp_red_cal = new DateTimePicker();
            this.dtp_red_cal.Name = "dtp_red_cal";
            this.dtp_advancedBlue_analysis = new DateTimePicker();
            this.dtp_advancedBlue_analysis.Name = "dtp_advancedBlue_analysis";
            this.dtp_blue_analysis = new DateTimePicker();
            this.dtp_blue_analysis.Name = "dtp_blue_analysis";
            this.dtp_green_analysis = new DateTimePicker();
            this.dtp_green_analysis.Name = "dtp_green_analysis";
            this.dtp_yellow_analysis = new DateTimePicker();
            this.dtp_yellow_analysis.Name = "dtp_yellow_analysis";
            this.dtp_red_analysis = new DateTimePicker();
            this.dtp_red_analysis.Name = "dtp_red_analysis";
            this.btn_timeEstDef = new Button();
            this.btn_timeEstDef.Name = "btn_timeEstDef";

            placeGroup(this.gb_estimatedCompletionTime, this.tabPage7, "Estimated completion time", 12, 12, 500, 240);
            placeLabel(this.lbl_estimatedCompletionExplaination, this.gb_estimatedCompletionTime, "Durations (minutes:seconds) used to estimate when a calibration or an analysis finishes, per measuring range.", 12, 22, 476);
            this.lbl_estimatedCompletionExplaination.Size = new Size(476, 36);
            placeLabel(this.lbl_calibrationTime, this.gb_estimatedCompletionTime, "Calibration", 140, 70, 110);
            placeLabel(this.lbl_analysisTime, this.gb_estimatedCompletionTime, "Analysis", 270, 70, 110);
            placeTimeRow(this.lbl_advBlue, this.dtp_advancedBlue_cal, this.dtp_advancedBlue_analysis, this.gb_estimatedCompletionTime, "ADV.BLUE", 94);
            placeTimeRow(this.lbl_blue, this.dtp_blue_cal, this.dtp_blue_analysis, this.gb_estimatedCompletionTime, "BLUE", 122);
            placeTimeRow(this.lbl_green, this.dtp_green_cal, this.dtp_green_analysis, this.gb_estimatedCompletionTime, "GREEN", 150);
            placeTimeRow(this.lbl_yellow, this.dtp_yellow_cal, this.dtp_yellow_analysis, this.gb_estimatedCompletionTime, "YELLOW", 178);
            placeTimeRow(this.lbl_red, this.dtp_red_cal, this.dtp_red_analysis, this.gb_estimatedCompletionTime, "RED", 206);

            this.btn_timeEstDef.Text = "Restore defaults";
            this.btn_timeEstDef.Location = new Point(12, 262);
            this.btn_timeEstDef.Size = new Size(160, 28);
            this.tabPage7.Controls.Add(this.btn_timeEstDef);

            #endregion

            #region General options and e-mail alerts (tabPage3)

            this.tabPage3.Text = "General / Alerts";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.groupBox27 = new GroupBox();
            this.groupBox27.Name = "groupBox27";
            this.cb_update = new CheckBox();
            this.cb_update.Name = "cb_update";
            this.cb_sensorNeverAsk = new CheckBox();
            this.cb_sensorNeverAsk.Name = "cb_sensorNeverAsk";
            this.groupBox33 = new GroupBox();
            this.groupBox33.Name = "groupBox33";
            this.rb_prefLivePlotMin = new RadioButton();
            this.rb_prefLivePlotMin.Name = "rb_prefLivePlotMin";
            this.rb_prefLivePlotSec = new RadioButton();
            this.rb_prefLivePlotSec.Name = "rb_prefLivePlotSec";
            this.groupBox34 = new GroupBox();
            this.groupBox34.Name = "groupBox34";
            this.lbl_productKey = new Label();
            this.lbl_productKey.Name = "lbl_productKey";
            this.lbl_prodKeyVal = new Label();
            this.lbl_prodKeyVal.Name = "lbl_prodKeyVal";
            this.groupBox28 = new GroupBox();
            this.groupBox28.Name = "groupBox28";
            this.label98 = new Label();
            this.label98.Name = "label98";
            this.btn_clearPeCOD = new Button();
            this.btn_clearPeCOD.Name = "btn_clearPeCOD";
            this.button6 = new Button();
            this.button6.Name = "button6";

            placeGroup(this.groupBox27, this.tabPage3, "General", 6, 6, 340, 74);
            placeCheck(this.cb_update, this.groupBox27, "Check for updates at start-up", 12, 22, 320);
            placeCheck(this.cb_sensorNeverAsk, this.groupBox27, "Never ask about the sensor before a run", 12, 46, 320);

            // Both radio buttons share groupBox33, so exactly one is checked.
            placeGroup(this.groupBox33, this.tabPage3, "Live plot time axis", 6, 86, 340, 74);
            placeCheck(this.rb_prefLivePlotMin, this.groupBox33, "Minutes (mm:ss.f)", 12, 22, 320);
            placeCheck(this.rb_prefLivePlotSec, this.groupBox33, "Seconds", 12, 46, 320);

            placeGroup(this.groupBox34, this.tabPage3, "Registration", 6, 166, 340, 54);
            placeLabel(this.lbl_productKey, this.groupBox34, "Product key:", 12, 24, 80);
            placeLabel(this.lbl_prodKeyVal, this.groupBox34, "", 95, 24, 235);

            placeGroup(this.groupBox28, this.tabPage3, "Sensor data", 6, 226, 340, 90);
            placeLabel(this.label98, this.groupBox28, "Removes every stored sensor record (serials and counters).", 12, 22, 316);
            this.label98.Size = new Size(316, 28);
            this.btn_clearPeCOD.Text = "Delete all sensor data";
            this.btn_clearPeCOD.Location = new Point(12, 54);
            this.btn_clearPeCOD.Size = new Size(180, 26);
            this.groupBox28.Controls.Add(this.btn_clearPeCOD);

            this.button6.Text = "Take the tour";
            this.button6.Location = new Point(6, 326);
            this.button6.Size = new Size(140, 28);
            this.tabPage3.Controls.Add(this.button6);

            this.groupBox30 = new GroupBox();

            this.groupBox30.Name = "groupBox30";
            this.groupBox26 = new GroupBox();
            this.groupBox26.Name = "groupBox26";
            this.groupBox31 = new GroupBox();
            this.groupBox31.Name = "groupBox31";
            this.groupBox32 = new GroupBox();
            this.groupBox32.Name = "groupBox32";
            this.label2 = new Label();
            this.label2.Name = "label2";
            this.label32 = new Label();
            this.label32.Name = "label32";
            this.label41 = new Label();
            this.label41.Name = "label41";
            this.label42 = new Label();
            this.label42.Name = "label42";
            this.label72 = new Label();
            this.label72.Name = "label72";
            this.label71 = new Label();
            this.label71.Name = "label71";
            this.label97 = new Label();
            this.label97.Name = "label97";
            this.tb_alert_smtpServer = new TextBox();
            this.tb_alert_smtpServer.Name = "tb_alert_smtpServer";
            this.tb_alert_port = new TextBox();
            this.tb_alert_port.Name = "tb_alert_port";
            this.tb_alertUserName = new TextBox();
            this.tb_alertUserName.Name = "tb_alertUserName";
            this.tb_alertPassword = new TextBox();
            this.tb_alertPassword.Name = "tb_alertPassword";
            this.tb_alertTo = new TextBox();
            this.tb_alertTo.Name = "tb_alertTo";
            this.tb_alertFrom = new TextBox();
            this.tb_alertFrom.Name = "tb_alertFrom";
            this.tb_alertSubject = new TextBox();
            this.tb_alertSubject.Name = "tb_alertSubject";
            this.cb_alertIncludeSerialInSubject = new CheckBox();
            this.cb_alertIncludeSerialInSubject.Name = "cb_alertIncludeSerialInSubject";
            this.cb_alertAllSampleDone = new CheckBox();
            this.cb_alertAllSampleDone.Name = "cb_alertAllSampleDone";
            this.cb_alertAQCcomplete = new CheckBox();
            this.cb_alertAQCcomplete.Name = "cb_alertAQCcomplete";
            this.cb_alertSampleError = new CheckBox();
            this.cb_alertSampleError.Name = "cb_alertSampleError";
            this.cb_alertAQCdoesntMeetCrit = new CheckBox();
            this.cb_alertAQCdoesntMeetCrit.Name = "cb_alertAQCdoesntMeetCrit";
            this.btn_alertTest = new Button();
            this.btn_alertTest.Name = "btn_alertTest";

            placeGroup(this.groupBox30, this.tabPage3, "E-mail alerts", 354, 6, 380, 440);

            placeGroup(this.groupBox26, this.groupBox30, "Server", 8, 18, 364, 132);
            placeText(this.tb_alert_smtpServer, this.label2, this.groupBox26, "SMTP server:", 22, 250);
            placeText(this.tb_alert_port, this.label32, this.groupBox26, "Port:", 48, 70);
            placeText(this.tb_alertUserName, this.label41, this.groupBox26, "User name:", 74, 250);
            placeText(this.tb_alertPassword, this.label42, this.groupBox26, "Password:", 100, 250);
            this.tb_alertPassword.UseSystemPasswordChar = true;

            placeGroup(this.groupBox31, this.groupBox30, "Message", 8, 156, 364, 130);
            placeText(this.tb_alertTo, this.label72, this.groupBox31, "To:", 22, 250);
            placeText(this.tb_alertFrom, this.label71, this.groupBox31, "From:", 48, 250);
            placeText(this.tb_alertSubject, this.label97, this.groupBox31, "Subject:", 74, 250);
            placeCheck(this.cb_alertIncludeSerialInSubject, this.groupBox31, "Add the serial number to the subject", 105, 100, 250);

            placeGroup(this.groupBox32, this.groupBox30, "Send an alert when", 8, 292, 364, 110);
            placeCheck(this.cb_alertAllSampleDone, this.groupBox32, "All samples are done", 12, 20, 340);
            placeCheck(this.cb_alertAQCcomplete, this.groupBox32, "An Auto-QC regime is complete", 12, 42, 340);
            placeCheck(this.cb_alertSampleError, this.groupBox32, "A sample returns an error", 12, 64, 340);
            placeCheck(this.cb_alertAQCdoesntMeetCrit, this.groupBox32, "An Auto-QC step does not meet its criteria", 12, 86, 340);

            this.btn_alertTest.Text = "Save and send test e-mail";
            this.btn_alertTest.Location = new Point(8, 406);
            this.btn_alertTest.Size = new Size(180, 26);
            this.groupBox30.Controls.Add(this.btn_alertTest);

            #endregion

            #region Form

            this.btn_saveAndExit.Text = "Save and Exit";
            this.btn_saveAndExit.Location = new Point(544, 496);
            this.btn_saveAndExit.Size = new Size(102, 28);
            this.btn_closeAndCancel.Text = "Cancel";
            this.btn_closeAndCancel.Location = new Point(652, 496);
            this.btn_closeAndCancel.Size = new Size(102, 28);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(760, 532);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btn_saveAndExit);
            this.Controls.Add(this.btn_closeAndCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Preferences";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Preferences";

            #endregion

            #region Event wiring (after all controls exist and hold their initial values)

            this.Load += new System.EventHandler(this.Preferences_Load);
            this.Shown += new System.EventHandler(this.Preferences_Shown);
            this.VisibleChanged += new System.EventHandler(this.Preferences_VisibleChanged);
            this.FormClosing += new FormClosingEventHandler(this.Preferences_FormClosing);
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            this.tabPage4.Click += new System.EventHandler(this.tabPage4_Click);
            this.groupBox26.Enter += new System.EventHandler(this.groupBox26_Enter);

            this.btn_saveAndExit.Click += new System.EventHandler(this.btn_saveAndExit_Click);
            this.btn_closeAndCancel.Click += new System.EventHandler(this.btn_closeAndCancel_Click);
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.button3.Click += new System.EventHandler(this.button3_Click_1);
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.button5.Click += new System.EventHandler(this.button5_Click);
            this.button6.Click += new System.EventHandler(this.button6_Click);
            this.btn_timeEstDef.Click += new System.EventHandler(this.btn_timeEstDef_Click);
            this.btn_alertTest.Click += new System.EventHandler(this.btn_alertTest_Click);
            this.btn_clearPeCOD.Click += new System.EventHandler(this.button1_Click_1);

            this.cb_CODrange.SelectedIndexChanged += new System.EventHandler(this.cb_CODrange_SelectedIndexChanged);
            this.ud_passC.ValueChanged += new System.EventHandler(this.ud_passC_ValueChanged);
            this.ud_passCpm.ValueChanged += new System.EventHandler(this.ud_passCpm_ValueChanged);
            this.ud_passM.ValueChanged += new System.EventHandler(this.ud_passM_ValueChanged);
            this.ud_passMpm.ValueChanged += new System.EventHandler(this.ud_passMpm_ValueChanged);
            this.ud_passIterm.ValueChanged += new System.EventHandler(this.ud_passIterm_ValueChanged);
            this.ud_passCOD.ValueChanged += new System.EventHandler(this.ud_passCOD_ValueChanged);
            this.ud_passCODpm.ValueChanged += new System.EventHandler(this.ud_passCODpm_ValueChanged);

            this.cb_update.CheckedChanged += new System.EventHandler(this.cb_update_CheckedChanged);
            this.cb_sensorNeverAsk.CheckedChanged += new System.EventHandler(this.cb_sensorNeverAsk_CheckedChanged);
            this.rb_prefLivePlotMin.CheckedChanged += new System.EventHandler(this.rb_prefLivePlotMin_CheckedChanged);
            this.rb_prefLivePlotSec.CheckedChanged += new System.EventHandler(this.rb_prefLivePlotSec_CheckedChanged);

            this.ud_QCR_daily_A_calNum.ValueChanged += new System.EventHandler(this.ud_QCR_daily_A_calNum_ValueChanged);
            this.ud_QCR_daily_A_calAnal.ValueChanged += new System.EventHandler(this.ud_QCR_daily_A_calAnal_ValueChanged);
            this.ud_QCR_daily_B_RBnum.ValueChanged += new System.EventHandler(this.ud_QCR_daily_B_RBnum_ValueChanged);
            this.ud_QCR_daily_B_RBanal.ValueChanged += new System.EventHandler(this.ud_QCR_daily_B_RBanal_ValueChanged);
            this.ud_QCR_daily_C_calNum.ValueChanged += new System.EventHandler(this.ud_QCR_daily_C_calNum_ValueChanged);
            this.ud_QCR_daily_D_RBnum.ValueChanged += new System.EventHandler(this.ud_QCR_daily_D_RBnum_ValueChanged);
            this.cb_QCR_daily_A_err.CheckedChanged += new System.EventHandler(this.cb_QCR_daily_A_err_CheckedChanged);
            this.cb_QCR_daily_A_M.CheckedChanged += new System.EventHandler(this.cb_QCR_daily_A_M_CheckedChanged);
            this.cb_QCR_daily_A_C.CheckedChanged += new System.EventHandler(this.cb_QCR_daily_A_C_CheckedChanged);
            this.cb_QCR_daily_A_I.CheckedChanged += new System.EventHandler(this.cb_QCR_daily_A_I_CheckedChanged);
            this.cb_QCR_daily_B_err.CheckedChanged += new System.EventHandler(this.cb_QCR_daily_B_err_CheckedChanged);
            this.cb_QCR_daily_B_COD.CheckedChanged += new System.EventHandler(this.cb_QCR_daily_B_COD_CheckedChanged);
            this.cb_QCR_daily_C_err.CheckedChanged += new System.EventHandler(this.cb_QCR_daily_C_err_CheckedChanged);
            this.cb_QCR_daily_C_M.CheckedChanged += new System.EventHandler(this.cb_QCR_daily_C_M_CheckedChanged);
            this.cb_QCR_daily_C_C.CheckedChanged += new System.EventHandler(this.cb_QCR_daily_C_C_CheckedChanged);
            this.cb_QCR_daily_C_I.CheckedChanged += new System.EventHandler(this.cb_QCR_daily_C_I_CheckedChanged);
            this.cb_QCR_daily_D_err.CheckedChanged += new System.EventHandler(this.cb_QCR_daily_D_err_CheckedChanged);
            this.cb_QCR_daily_D_COD.CheckedChanged += new System.EventHandler(this.cb_QCR_daily_D_COD_CheckedChanged);

            this.ud_QCR_NS_A_calNum.ValueChanged += new System.EventHandler(this.ud_QCR_NS_A_calNum_ValueChanged);
            this.ud_QCR_NS_A_calAnal.ValueChanged += new System.EventHandler(this.ud_QCR_NS_A_calAnal_ValueChanged);
            this.ud_QCR_NS_B_RBnum.ValueChanged += new System.EventHandler(this.ud_QCR_NS_B_RBnum_ValueChanged);
            this.ud_QCR_NS_B_RBanal.ValueChanged += new System.EventHandler(this.ud_QCR_NS_B_RBanal_ValueChanged);
            this.ud_QCR_NS_C_calNum.ValueChanged += new System.EventHandler(this.ud_QCR_NS_C_calNum_ValueChanged);
            this.ud_QCR_NS_D_RBnum.ValueChanged += new System.EventHandler(this.ud_QCR_NS_D_RBnum_ValueChanged);
            this.cb_QCR_NS_A_err.CheckedChanged += new System.EventHandler(this.cb_QCR_NS_A_err_CheckedChanged);
            this.cb_QCR_NS_A_M.CheckedChanged += new System.EventHandler(this.cb_QCR_NS_A_M_CheckedChanged);
            this.cb_QCR_NS_A_C.CheckedChanged += new System.EventHandler(this.cb_QCR_NS_A_C_CheckedChanged);
            this.cb_QCR_NS_A_I.CheckedChanged += new System.EventHandler(this.cb_QCR_NS_A_I_CheckedChanged);
            this.cb_QCR_NS_B_err.CheckedChanged += new System.EventHandler(this.cb_QCR_NS_B_err_CheckedChanged);
            this.cb_QCR_NS_B_COD.CheckedChanged += new System.EventHandler(this.cb_QCR_NS_B_COD_CheckedChanged);
            this.cb_QCR_NS_C_err.CheckedChanged += new System.EventHandler(this.cb_QCR_NS_C_err_CheckedChanged);
            this.cb_QCR_NS_C_M.CheckedChanged += new System.EventHandler(this.cb_QCR_NS_C_M_CheckedChanged);
            this.cb_QCR_NS_C_C.CheckedChanged += new System.EventHandler(this.cb_QCR_NS_C_C_CheckedChanged);
            this.cb_QCR_NS_C_I.CheckedChanged += new System.EventHandler(this.cb_QCR_NS_C_I_CheckedChanged);
            this.cb_QCR_NS_D_err.CheckedChanged += new System.EventHandler(this.cb_QCR_NS_D_err_CheckedChanged);
            this.cb_QCR_NS_D_COD.CheckedChanged += new System.EventHandler(this.cb_QCR_NS_D_COD_CheckedChanged);

            this.ud_QCR_QCR_A_RBnum.ValueChanged += new System.EventHandler(this.ud_QCR_QCR_A_RBnum_ValueChanged);
            this.ud_QCR_QCR_A_RBanal.ValueChanged += new System.EventHandler(this.ud_QCR_QCR_A_RBanal_ValueChanged);
            this.ud_QCR_QCR_B_CalNum.ValueChanged += new System.EventHandler(this.ud_QCR_QCR_B_CalNum_ValueChanged);
            this.ud_QCR_QCR_C_RBnum.ValueChanged += new System.EventHandler(this.ud_QCR_QCR_C_RBnum_ValueChanged);
            this.cb_QCR_QCR_A_err.CheckedChanged += new System.EventHandler(this.cb_QCR_QCR_A_err_CheckedChanged);
            this.cb_QCR_QCR_A_COD.CheckedChanged += new System.EventHandler(this.cb_QCR_QCR_A_COD_CheckedChanged);
            this.cb_QCR_QCR_B_err.CheckedChanged += new System.EventHandler(this.cb_QCR_QCR_B_err_CheckedChanged);
            this.cb_QCR_QCR_B_M.CheckedChanged += new System.EventHandler(this.cb_QCR_QCR_B_M_CheckedChanged);
            this.cb_QCR_QCR_B_C.CheckedChanged += new System.EventHandler(this.cb_QCR_QCR_B_C_CheckedChanged);
            this.cb_QCR_QCR_B_I.CheckedChanged += new System.EventHandler(this.cb_QCR_QCR_B_I_CheckedChanged);
            this.cb_QCR_QCR_C_err.CheckedChanged += new System.EventHandler(this.cb_QCR_QCR_C_err_CheckedChanged);
            this.cb_QCR_QCR_C_COD.CheckedChanged += new System.EventHandler(this.cb_QCR_QCR_C_COD_CheckedChanged);

            #endregion

            this.tabControl2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
