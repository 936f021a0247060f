/*
 * Builds a settings dialog whose constructor fills its controls from application settings and from
 * the main window's QC regime and passing-criteria tables. Those tables are first copied into
 * temp_QCR and temp_passing, and the controls are filled from the copies rather than from the
 * originals. updateUItoMatchQC pushes temp_QCR into the regime controls, and returnDefaults resets
 * one row of temp_QCR from the defaults table. The constructor also checks the stored product key
 * against a code computed from that key and the hardware code, picks which COD range row the
 * passing-criteria boxes show, and parses the stored time estimates. changeLock and changeLockPass
 * are raised while controls are being filled from code.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace PeCODPro
{
    public partial class Preferences : Form
    {
        /// <summary>
        /// True only while updateUItoMatchQC is assigning the QC regime controls. It is set at the
        /// start of that method and cleared at the end, also after a caught error.
        /// </summary>
        public bool changeLock = false;
        /// <summary>
        /// True only while the constructor fills the passing-criteria boxes and time pickers. It is
        /// cleared just before updatePassingUI is called.
        /// </summary>
        public bool changeLockPass = false;

        public string tempBackupLocation = "";

        /// <summary>
        /// Working copy of the QC regime table. Row 0 feeds the daily controls, row 1 the NS
        /// controls and row 2 the QCR controls. In each row, columns 0–5 are counts shown in
        /// NumericUpDown boxes and columns 6–17 are flags shown in check boxes.
        /// </summary>
        public int[,] temp_QCR = new int[3, 18];
        /// <summary>
        /// Working copy of the passing criteria, with one row per cb_CODrange item in the order the
        /// constructor adds them: AB, B, G, Y, R. The seven columns are read in order into
        /// ud_passC, ud_passCpm, ud_passM, ud_passMpm, ud_passIterm, ud_passCOD and ud_passCODpm.
        /// </summary>
        public Double[,] temp_passing = new double[5, 7];

        /// <summary>
        /// Snapshot of the update setting, taken in the constructor and used to set cb_update.
        /// </summary>
        bool temp_checkForUpdates;
        /// <summary>
        /// Snapshot of the never-ask-for-sensor setting, taken in the constructor and used to set
        /// cb_sensorNeverAsk.
        /// </summary>
        bool temp_neverAskForSensor;

        /// <summary>
        /// In the regime control names below, daily, NS and QCR select row 0, 1 or 2 of temp_QCR.
        /// The letter after them (A–D) names the group box whose columns the control shows.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox3;
        private Label label3;
        private ComboBox cb_CODrange;
        private Label label12;
        private Label label11;
        private Label label10;
        private NumericUpDown ud_passCpm;
        private Label label6;
        private NumericUpDown ud_passC;
        private NumericUpDown ud_passMpm;
        private Label label5;
        private NumericUpDown ud_passM;
        private NumericUpDown ud_passCODpm;
        private Label label8;
        private NumericUpDown ud_passCOD;
        private Label label9;
        private Label label7;
        private Label label4;
        private CheckBox cb_update;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabControl tabControl2;
        private TabPage tabPage4;
        private Button button2;
        private GroupBox groupBox8;
        private CheckBox cb_QCR_daily_D_err;
        private CheckBox cb_QCR_daily_D_COD;
        private GroupBox groupBox6;
        private CheckBox cb_QCR_daily_C_I;
        private CheckBox cb_QCR_daily_C_C;
        private CheckBox cb_QCR_daily_C_err;
        private CheckBox cb_QCR_daily_C_M;
        private GroupBox groupBox5;
        private CheckBox cb_QCR_daily_B_COD;
        private CheckBox cb_QCR_daily_B_err;
        private GroupBox groupBox4;
        private Label label30;
        private Label label27;
        private Label label21;
        private Label label24;
        private Label label25;
        private Label label26;
        private Label label28;
        private NumericUpDown ud_QCR_daily_D_RBnum;
        private Label label29;
        private GroupBox groupBox7;
        private CheckBox cb_QCR_daily_A_I;
        private CheckBox cb_QCR_daily_A_C;
        private CheckBox cb_QCR_daily_A_err;
        private CheckBox cb_QCR_daily_A_M;
        private GroupBox groupBox2;
        private Label label1;
        private Label label17;
        private Label label18;
        private Label label20;
        private Label label22;
        private NumericUpDown ud_QCR_daily_C_calNum;
        private Label label23;
        private GroupBox groupBox9;
        private Label label14;
        private Label label13;
        private Label label15;
        private Label label16;
        private NumericUpDown ud_QCR_daily_B_RBanal;
        private Label label19;
        private Label label33;
        private NumericUpDown ud_QCR_daily_B_RBnum;
        private Label label34;
        private GroupBox groupBox10;
        private Label label35;
        private Label label36;
        private Label label37;
        private Label label38;
        private NumericUpDown ud_QCR_daily_A_calAnal;
        private Label label39;
        private Label label40;
        private NumericUpDown ud_QCR_daily_A_calNum;
        private Label lbl_InitialCalNum;
        private TabPage tabPage5;
        private Button button3;
        private GroupBox groupBox11;
        private CheckBox cb_QCR_NS_D_err;
        private CheckBox cb_QCR_NS_D_COD;
        private GroupBox groupBox12;
        private CheckBox cb_QCR_NS_C_I;
        private CheckBox cb_QCR_NS_C_C;
        private CheckBox cb_QCR_NS_C_err;
        private CheckBox cb_QCR_NS_C_M;
        private GroupBox groupBox13;
        private CheckBox cb_QCR_NS_B_COD;
        private CheckBox cb_QCR_NS_B_err;
        private GroupBox groupBox14;
        private Label label43;
        private Label label44;
        private Label label45;
        private Label label46;
        private Label label47;
        private Label label48;
        private Label label49;
        private NumericUpDown ud_QCR_NS_D_RBnum;
        private Label label50;
        private GroupBox groupBox15;
        private CheckBox cb_QCR_NS_A_I;
        private CheckBox cb_QCR_NS_A_C;
        private CheckBox cb_QCR_NS_A_err;
        private CheckBox cb_QCR_NS_A_M;
        private GroupBox groupBox16;
        private Label label51;
        private Label label52;
        private Label label53;
        private Label label54;
        private Label label55;
        private NumericUpDown ud_QCR_NS_C_calNum;
        private Label label56;
        private GroupBox groupBox17;
        private Label label57;
        private Label label58;
        private Label label59;
        private Label label60;
        private NumericUpDown ud_QCR_NS_B_RBanal;
        private Label label61;
        private Label label62;
        private NumericUpDown ud_QCR_NS_B_RBnum;
        private Label label63;
        private GroupBox groupBox18;
        private Label label64;
        private Label label65;
        private Label label66;
        private Label label67;
        private NumericUpDown ud_QCR_NS_A_calAnal;
        private Label label68;
        private Label label69;
        private NumericUpDown ud_QCR_NS_A_calNum;
        private Label label70;
        private TabPage tabPage6;
        private Button button4;
        private GroupBox groupBox19;
        private CheckBox cb_QCR_QCR_C_err;
        private CheckBox cb_QCR_QCR_C_COD;
        private GroupBox groupBox20;
        private CheckBox cb_QCR_QCR_B_I;
        private CheckBox cb_QCR_QCR_B_C;
        private CheckBox cb_QCR_QCR_B_err;
        private CheckBox cb_QCR_QCR_B_M;
        private GroupBox groupBox21;
        private CheckBox cb_QCR_QCR_A_COD;
        private CheckBox cb_QCR_QCR_A_err;
        private GroupBox groupBox22;
        private Label label73;
        private Label label74;
        private Label label75;
        private Label label76;
        private Label label77;
        private Label label78;
        private Label label79;
        private NumericUpDown ud_QCR_QCR_C_RBnum;
        private Label label80;
        private GroupBox groupBox23;
        private Label label81;
        private Label label82;
        private Label label83;
        private Label label84;
        private Label label85;
        private NumericUpDown ud_QCR_QCR_B_CalNum;
        private Label label86;
        private GroupBox groupBox24;
        private Label label87;
        private Label label88;
        private Label label89;
        private Label label90;
        private NumericUpDown ud_QCR_QCR_A_RBanal;
        private Label label91;
        private Label label92;
        private NumericUpDown ud_QCR_QCR_A_RBnum;
        private Label label93;
        private GroupBox groupBox25;
        private Label label94;
        private NumericUpDown ud_passIterm;
        private Label label96;
        private GroupBox groupBox27;
        private CheckBox cb_sensorNeverAsk;
        private Button button5;
        private Button button6;
        private Label label31;
        private OpenFileDialog ofd_loadBackup;
        private FolderBrowserDialog fbd_backupLocation;
        private Button btn_closeAndCancel;
        private Button btn_saveAndExit;
        private GroupBox groupBox1;
        private GroupBox groupBox30;
        private Button btn_alertTest;
        private TextBox tb_alertTo;
        private Label label72;
        private Label label41;
        private TextBox tb_alertUserName;
        private TextBox tb_alertFrom;
        private Label label71;
        private Label label42;
        private TextBox tb_alertPassword;
        private GroupBox groupBox26;
        private Label label2;
        private TextBox tb_alert_smtpServer;
        private TextBox tb_alert_port;
        private Label label32;
        private GroupBox groupBox31;
        private TextBox tb_alertSubject;
        private Label label97;
        private CheckBox cb_alertIncludeSerialInSubject;
        private CheckBox cb_alertAQCdoesntMeetCrit;
        private CheckBox cb_alertSampleError;
        private CheckBox cb_alertAllSampleDone;
        private CheckBox cb_alertAQCcomplete;
        private GroupBox groupBox32;
        private GroupBox groupBox29;
        private GroupBox groupBox33;
        private RadioButton rb_prefLivePlotMin;
        private RadioButton rb_prefLivePlotSec;
        private Label label95;
        private TabPage tabPage7;
        private GroupBox gb_estimatedCompletionTime;
        private Label lbl_red;
        private Label lbl_yellow;
        private Label lbl_green;
        private Label lbl_blue;
        private Label lbl_calibrationTime;
        private Label lbl_analysisTime;
        private Label lbl_advBlue;
        private Label lbl_estimatedCompletionExplaination;
        private DateTimePicker dtp_red_cal;
        private DateTimePicker dtp_yellow_cal;
        private DateTimePicker dtp_green_cal;
        private DateTimePicker dtp_blue_cal;
        private DateTimePicker dtp_advancedBlue_cal;
        private DateTimePicker dtp_red_analysis;
        private DateTimePicker dtp_yellow_analysis;
        private DateTimePicker dtp_green_analysis;
        private DateTimePicker dtp_blue_analysis;
        private DateTimePicker dtp_advancedBlue_analysis;
        private GroupBox groupBox28;
        private Label label98;
        private Button btn_clearPeCOD;
        private Button btn_timeEstDef;
        private GroupBox groupBox34;
        private Label lbl_productKey;
        private Label lbl_prodKeyVal;
        
        /// <summary>
        /// currentRange picks which passing-criteria row is shown, and lockSaving set to true
        /// disables the save-and-exit button. InitializeComponent must run first because every
        /// later step writes to controls it creates.
        /// </summary>
        public Preferences(string currentRange, bool lockSaving = false)
        {
            InitializeComponent();

            // The counter code is derived from the stored product key and this machine's hardware
            // code. The key is shown only when that code equals the stored validation string and
            // contains no "error" text in any letter case; otherwise the label reports the product
            // as unregistered.
            string validationKey = RegistrationUtilities.generateCounterCode(Properties.Settings.Default.set_prodKey, RegistrationUtilities.getHardwareCode());

            if (!validationKey.ToLower().Contains("error") && validationKey == Properties.Settings.Default.set_validation)
            {
                lbl_prodKeyVal.Text = Properties.Settings.Default.set_prodKey;
            }
            else
            {
                lbl_prodKeyVal.Text = "THIS PRODUCT IS NOT REGISTERED";
            }

            if (lockSaving)
                btn_saveAndExit.Enabled = false;
            else
                btn_saveAndExit.Enabled = true;

            temp_checkForUpdates = Properties.Settings.Default.set_update;
            temp_neverAskForSensor = Properties.Settings.Default.set_neverAskForSensor;

            rb_prefLivePlotSec.Checked = Properties.Settings.Default.set_livePlotXunitSeconds;
            rb_prefLivePlotMin.Checked = !Properties.Settings.Default.set_livePlotXunitSeconds;

            // Array.Copy treats both rectangular arrays as flat row-major sequences, so source
            // element k lands at temp_QCR[k / 18, k % 18]. For example, source element 20 becomes
            // temp_QCR[1, 2]. The source must have the same rank and at most 54 elements, and it
            // must use an 18-column layout for its rows to line up.
            Array.Copy(mainWindow.intArray_QCR, 0, temp_QCR, 0, mainWindow.intArray_QCR.Length);
            // This is the same flat copy with 7 columns, so source element 15 becomes
            // temp_passing[2, 1]. At most 35 elements fit.
            Array.Copy(mainWindow.dblArray_passingCrit, 0, temp_passing, 0, mainWindow.dblArray_passingCrit.Length);

            // Runs right after the copy, so the regime controls show the main window's current
            // values rather than their initial ones.
            updateUItoMatchQC();

            loadMailCred();

            //Range add
            cb_CODrange.Items.Add(Resources.language.colour_AB);
            // Item order fixes each item's index, and that index is later used as the row into
            // temp_passing. So AB is row 0 and R is row 4.
            cb_CODrange.Items.Add(Resources.language.colour_B);
            cb_CODrange.Items.Add(Resources.language.colour_G);
            cb_CODrange.Items.Add(Resources.language.colour_Y);
            cb_CODrange.Items.Add(Resources.language.colour_R);
            // Advanced blue remains selected whenever currentRange does not match below.
            cb_CODrange.SelectedItem = Resources.language.colour_AB;

            // currentRange is upper-cased before the lookup, and Items.Contains compares strings
            // by equality. A match therefore needs an item whose text is exactly that upper-case
            // form; for example, "x" matches only an item reading "X". An empty string skips the
            // lookup and keeps the default.
            if (currentRange != "" && cb_CODrange.Items.Contains(currentRange.ToUpper()))
            {
                cb_CODrange.SelectedIndex = cb_CODrange.Items.IndexOf(currentRange.ToUpper());
            }

            cb_sensorNeverAsk.Checked = temp_neverAskForSensor;
            cb_update.Checked = temp_checkForUpdates;

            // Raised before any passing-criteria or time control is written. It is lowered only
            // after the last calibration picker is set.
            changeLockPass = true;

            // The second tab's caption names the selected range as "QC Passing Criteria - "
            // followed by the selected item's display text.
            tabControl1.TabPages[1].Text = "QC Passing Criteria - " + cb_CODrange.GetItemText(cb_CODrange.SelectedItem);

            //Load Pass range options

            ud_passC.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 0], CultureInfo.InvariantCulture);
            // Each column of the selected row goes to its box. NumericUpDown.Value throws
            // ArgumentOutOfRangeException for a value outside the box's Minimum–Maximum, and
            // nothing here catches it, so an out-of-range stored value ends the constructor with
            // that exception.
            ud_passCpm.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 1], CultureInfo.InvariantCulture);
            ud_passM.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 2], CultureInfo.InvariantCulture);
            ud_passMpm.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 3], CultureInfo.InvariantCulture);
            ud_passIterm.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 4], CultureInfo.InvariantCulture);
            ud_passCOD.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 5], CultureInfo.InvariantCulture);
            ud_passCODpm.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 6], CultureInfo.InvariantCulture);

            // Each setting holds comma-separated times in the same AB, B, G, Y, R order as the
            // range list. Entry 0 goes to the advanced-blue picker and entry 4 to the red picker.
            string[] timesA = Properties.Settings.Default.set_timeEstAnalysis.Split(',');
            string[] timesC = Properties.Settings.Default.set_timeEstCalibration.Split(',');

            // ParseExact with a null provider uses the current culture, and with no date in the
            // pattern it yields today's date at hour zero, so "05:30" becomes 00:05:30 today.
            // Fewer than five entries raises IndexOutOfRangeException, and any entry not in exact
            // mm:ss form raises FormatException; neither is caught here.
            dtp_advancedBlue_analysis.Value = DateTime.ParseExact(timesA[0], "mm:ss", null);
            dtp_blue_analysis.Value = DateTime.ParseExact(timesA[1], "mm:ss", null);
            dtp_green_analysis.Value = DateTime.ParseExact(timesA[2], "mm:ss", null);
            dtp_yellow_analysis.Value = DateTime.ParseExact(timesA[3], "mm:ss", null);
            dtp_red_analysis.Value = DateTime.ParseExact(timesA[4], "mm:ss", null);

            // Calibration times use the same index order and the same parsing rules as the
            // analysis times above.
            dtp_advancedBlue_cal.Value = DateTime.ParseExact(timesC[0], "mm:ss", null);
            dtp_blue_cal.Value = DateTime.ParseExact(timesC[1], "mm:ss", null);
            dtp_green_cal.Value = DateTime.ParseExact(timesC[2], "mm:ss", null);
            dtp_yellow_cal.Value = DateTime.ParseExact(timesC[3], "mm:ss", null);
            dtp_red_cal.Value = DateTime.ParseExact(timesC[4], "mm:ss", null);

            changeLockPass = false;

            // Called only after changeLockPass is cleared and every passing box already holds the
            // selected row's values.
            updatePassingUI();
        }

        /// <summary>
        /// Overwrites all 18 columns of one temp_QCR row (type 0, 1 or 2) with the matching row of
        /// mainWindow.intArray_QCR_DEFAULTS. Only the working copy changes; the controls show the
        /// result only after updateUItoMatchQC runs. A type outside 0–2 throws before anything is
        /// stored, and the catch turns that into a message box.
        /// </summary>
        private void returnDefaults(int type)
        {
            try
            {
                for (int i = 0; i < 18; i++)
                {
                    temp_QCR[type, i] = mainWindow.intArray_QCR_DEFAULTS[type, i];
                }
            }
            catch
            {
                MessageBox.Show("Unknown error attempting to restore default values...", "Error");
            }
        }

        /// <summary>
        /// Pushes every temp_QCR value that has a control into that control, row by row, with
        /// changeLock held true throughout. Any exception, such as a count outside a
        /// NumericUpDown's range, jumps to the catch, so the controls after the failing one keep
        /// their previous values. changeLock is still cleared because the reset follows the
        /// try/catch rather than sitting inside it.
        /// </summary>
        private void updateUItoMatchQC()
        {
            changeLock = true;

            // In row 0, columns 0–1 feed group A, 2–3 group B, 4 group C and 5 group D. The flag
            // columns follow the same A–D grouping at 6–9, 10–11, 12–15 and 16–17.
            try
            {
             
                //Daily

                ud_QCR_daily_A_calNum.Value = Convert.ToDecimal(temp_QCR[0, 0], CultureInfo.InvariantCulture);
                ud_QCR_daily_A_calAnal.Value = Convert.ToDecimal(temp_QCR[0, 1], CultureInfo.InvariantCulture);

                ud_QCR_daily_B_RBnum.Value = Convert.ToDecimal(temp_QCR[0, 2], CultureInfo.InvariantCulture);
                ud_QCR_daily_B_RBanal.Value = Convert.ToDecimal(temp_QCR[0, 3], CultureInfo.InvariantCulture);

                ud_QCR_daily_C_calNum.Value = Convert.ToDecimal(temp_QCR[0, 4], CultureInfo.InvariantCulture);

                ud_QCR_daily_D_RBnum.Value = Convert.ToDecimal(temp_QCR[0, 5], CultureInfo.InvariantCulture);

                // Convert.ToBoolean on an int is true for any nonzero value, so 0 clears a box and
                // 1 or any other number checks it.
                cb_QCR_daily_A_err.Checked = Convert.ToBoolean(temp_QCR[0, 6], CultureInfo.InvariantCulture);
                cb_QCR_daily_A_M.Checked = Convert.ToBoolean(temp_QCR[0, 7], CultureInfo.InvariantCulture);
                cb_QCR_daily_A_C.Checked = Convert.ToBoolean(temp_QCR[0, 8], CultureInfo.InvariantCulture);
                cb_QCR_daily_A_I.Checked = Convert.ToBoolean(temp_QCR[0, 9], CultureInfo.InvariantCulture);

                cb_QCR_daily_B_err.Checked = Convert.ToBoolean(temp_QCR[0, 10], CultureInfo.InvariantCulture);
                cb_QCR_daily_B_COD.Checked = Convert.ToBoolean(temp_QCR[0, 11], CultureInfo.InvariantCulture);

                cb_QCR_daily_C_err.Checked = Convert.ToBoolean(temp_QCR[0, 12], CultureInfo.InvariantCulture);
                cb_QCR_daily_C_M.Checked = Convert.ToBoolean(temp_QCR[0, 13], CultureInfo.InvariantCulture);
                cb_QCR_daily_C_C.Checked = Convert.ToBoolean(temp_QCR[0, 14], CultureInfo.InvariantCulture);
                cb_QCR_daily_C_I.Checked = Convert.ToBoolean(temp_QCR[0, 15], CultureInfo.InvariantCulture);

                cb_QCR_daily_D_err.Checked = Convert.ToBoolean(temp_QCR[0, 16], CultureInfo.InvariantCulture);
                cb_QCR_daily_D_COD.Checked = Convert.ToBoolean(temp_QCR[0, 17], CultureInfo.InvariantCulture);

                //No sensor

                ud_QCR_NS_A_calNum.Value = Convert.ToDecimal(temp_QCR[1, 0], CultureInfo.InvariantCulture);
                // Row 1 uses exactly the same column layout as row 0, feeding the NS group boxes.
                ud_QCR_NS_A_calAnal.Value = Convert.ToDecimal(temp_QCR[1, 1], CultureInfo.InvariantCulture);

                ud_QCR_NS_B_RBnum.Value = Convert.ToDecimal(temp_QCR[1, 2], CultureInfo.InvariantCulture);
                ud_QCR_NS_B_RBanal.Value = Convert.ToDecimal(temp_QCR[1, 3], CultureInfo.InvariantCulture);

                ud_QCR_NS_C_calNum.Value = Convert.ToDecimal(temp_QCR[1, 4], CultureInfo.InvariantCulture);

                ud_QCR_NS_D_RBnum.Value = Convert.ToDecimal(temp_QCR[1, 5], CultureInfo.InvariantCulture);

                cb_QCR_NS_A_err.Checked = Convert.ToBoolean(temp_QCR[1, 6], CultureInfo.InvariantCulture);
                cb_QCR_NS_A_M.Checked = Convert.ToBoolean(temp_QCR[1, 7], CultureInfo.InvariantCulture);
                cb_QCR_NS_A_C.Checked = Convert.ToBoolean(temp_QCR[1, 8], CultureInfo.InvariantCulture);
                cb_QCR_NS_A_I.Checked = Convert.ToBoolean(temp_QCR[1, 9], CultureInfo.InvariantCulture);

                cb_QCR_NS_B_err.Checked = Convert.ToBoolean(temp_QCR[1, 10], CultureInfo.InvariantCulture);
                cb_QCR_NS_B_COD.Checked = Convert.ToBoolean(temp_QCR[1, 11], CultureInfo.InvariantCulture);

                cb_QCR_NS_C_err.Checked = Convert.ToBoolean(temp_QCR[1, 12], CultureInfo.InvariantCulture);
                cb_QCR_NS_C_M.Checked = Convert.ToBoolean(temp_QCR[1, 13], CultureInfo.InvariantCulture);
                cb_QCR_NS_C_C.Checked = Convert.ToBoolean(temp_QCR[1, 14], CultureInfo.InvariantCulture);
                cb_QCR_NS_C_I.Checked = Convert.ToBoolean(temp_QCR[1, 15], CultureInfo.InvariantCulture);

                cb_QCR_NS_D_err.Checked = Convert.ToBoolean(temp_QCR[1, 16], CultureInfo.InvariantCulture);
                cb_QCR_NS_D_COD.Checked = Convert.ToBoolean(temp_QCR[1, 17], CultureInfo.InvariantCulture);

                // Row 2 has no controls for columns 0, 1 or 6–9, so those cells stay untouched in
                // temp_QCR. Its groups A, B and C use the columns that groups B, C and D use in
                // the other rows: counts at 2–3, 4 and 5, and flags at 10–11, 12–15 and 16–17.
                ud_QCR_QCR_A_RBnum.Value = Convert.ToDecimal(temp_QCR[2, 2], CultureInfo.InvariantCulture);
                ud_QCR_QCR_A_RBanal.Value = Convert.ToDecimal(temp_QCR[2, 3], CultureInfo.InvariantCulture);

                ud_QCR_QCR_B_CalNum.Value = Convert.ToDecimal(temp_QCR[2, 4], CultureInfo.InvariantCulture);

                ud_QCR_QCR_C_RBnum.Value = Convert.ToDecimal(temp_QCR[2, 5], CultureInfo.InvariantCulture);

                cb_QCR_QCR_A_err.Checked = Convert.ToBoolean(temp_QCR[2, 10], CultureInfo.InvariantCulture);
                cb_QCR_QCR_A_COD.Checked = Convert.ToBoolean(temp_QCR[2, 11], CultureInfo.InvariantCulture);

                cb_QCR_QCR_B_err.Checked = Convert.ToBoolean(temp_QCR[2, 12], CultureInfo.InvariantCulture);
                cb_QCR_QCR_B_M.Checked = Convert.ToBoolean(temp_QCR[2, 13], CultureInfo.InvariantCulture);
                cb_QCR_QCR_B_C.Checked = Convert.ToBoolean(temp_QCR[2, 14], CultureInfo.InvariantCulture);
                cb_QCR_QCR_B_I.Checked = Convert.ToBoolean(temp_QCR[2, 15], CultureInfo.InvariantCulture);

                cb_QCR_QCR_C_err.Checked = Convert.ToBoolean(temp_QCR[2, 16], CultureInfo.InvariantCulture);
                cb_QCR_QCR_C_COD.Checked = Convert.ToBoolean(temp_QCR[2, 17], CultureInfo.InvariantCulture);
            }
            catch
            {
                // The message is the only signal of a partial load, because the exception is not
                // rethrown.
                MessageBox.Show("Error loading QC Regimes", "Error");
            }

            changeLock = false;
        }

        private void cb_LogSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void Preferences_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void label13_Click(object sender, EventArgs e)
        {

        }

    }
}
