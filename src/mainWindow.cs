/*
 * Holds the shared state of the main PeCOD window. This includes a PeCOD instrument handle, the
 * log and report DataTables, the cancellation sources and their tokens, and run and calibration
 * flags marked volatile so a value written on one thread is seen by another. Stored batches and
 * calibrations are reached through the currentBatch and currentCal indices. The rest declares the
 * WinForms controls, dialogs, chart and timer that make up the window's tabs. Every field starts
 * at its type default (null, false, zero or DateTime.MinValue) until some code assigns it.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Timer = System.Windows.Forms.Timer;


namespace PeCODPro
{
    public partial class mainWindow : Form
    {
        #region Main attributes

        // Access run, batch, and cal data from anywhere with batchStore[], calStore[] & current_batch/cal indecies

        /// INSTRUMENT CONTROLL
        public PeCOD PECOD;
        #region Update checker
        UpdateChecker frm_upCheck;
        /// <summary>
        /// Starts false, like every bool field here, until set.
        /// </summary>
        private bool isRegistered;
        #endregion Update checker

        #region Data Table definition
        private bool mouseClickedOnChart = false;
        /// <summary>
        /// Public, so another form can read or set it directly; it starts false, so editing is off
        /// until something turns it on.
        /// </summary>
        public bool AllowPrefEdit = false;
        /// <summary>
        /// Each of these strings is null until assigned, so any code that decodes one into an image
        /// must run after it has been set.
        /// </summary>
        private string cyvivioLogoBase64;
        private string passBase64;
        private string failBase64;
        private string partialpassBase64;
        private string crossBase64;
        // Logger data tables.
        DataTable DT_logs_primary;
        /// <summary>
        /// These log tables have no access modifier, so C# makes them private, unlike the two
        /// report tables below, which are public and so can be read or replaced from outside the
        /// form. Every table is null until created.
        /// </summary>
        DataTable DT_logs_secondary;
        DataTable DT_logs_calibration;
        DataTable DT_logs_event;
        public DataTable DT_SampleReport;
        public DataTable DT_QC_Report;
        #endregion Data Table definition

        #region UI update redundancy
        public bool refereshingTable;       // helps with data thread closure
        /// <summary>
        /// The token is a struct copy, so it stays tied to whichever source it was read from, and
        /// cancelling that source is the only thing that flags it. Cancellation sources are
        /// IDisposable.
        /// </summary>
        public CancellationTokenSource peCODTokenSource;
        public CancellationToken peCODToken;
        /// <summary>
        /// userCancelTokenSource and delayedStartTokenSource are both sources, while userCancelToken is a
        /// separate token struct; a token copied out of a source stays tied to that source, so
        /// replacing a source does not update a token already stored.
        /// </summary>
        private CancellationTokenSource userCancelTokenSource, delayedStartTokenSource;
        private CancellationToken userCancelToken;
        public bool startingLock;           // Stave off consequential button clicks during main start start up
        public bool spaceClickHandled;      // Another spam protection
        #endregion UI update redundancy

        #region Experiment variables
        // Access PE-COD variables
        public volatile bool COD;              // Set to TRUE for live plotting. so we know to stop the thread
        /// <summary>
        /// The volatile keyword makes each read return the latest write from any thread, so a loop
        /// polling CALdone or RUNdone sees the change. It does not make a check-then-set sequence
        /// on these flags atomic.
        /// </summary>
        public volatile bool CALdone;          // TRUE if QC/Cal is complete
        public volatile bool RUNdone;          // TRUE if sample run is complete

        /// <summary>
        /// Not read for control flow by anything declared here; like the two event flags below,
        /// these start false.
        /// </summary>
        public volatile bool calTry;           // Logging variable. 
        public volatile bool runTry;           // Logging variable. 

        public volatile bool RUNeventStarted;  // Logging variable. 
        public volatile bool CALeventStarted;  // Logging variable. 
        /// <summary>
        /// On an int, volatile only guarantees that a write becomes visible. An update such as
        /// chartNum++ is still a separate read and write, so two threads doing it at once can lose
        /// a step.
        /// </summary>
        public volatile int chartNum;
        /// <summary>
        /// C# does not allow volatile on a double, so oldTime has none of the cross-thread
        /// visibility guarantee its neighbours have.
        /// </summary>
        public double oldTime;
        /// <summary>
        /// A volatile string publishes only the reference; strings are immutable, so a reader gets
        /// either the old or the new complete name, never a mix.
        /// </summary>
        public volatile string seriesName;
        public volatile int seriesInc;

        /// <summary>
        /// These are indices into batchStore and calStore. Both lists start null, so
        /// batchStore[currentBatch] needs the list created and holding an item at that position
        /// first. With three batches the valid indices are 0 to 2, and 3 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public int currentBatch;
        public int currentCal;
        /// <summary>
        /// Null until a list is assigned, so Count or indexing before then throws
        /// NullReferenceException.
        /// </summary>
        public List<Batch> batchStore;
        public List<Calibration> calStore;
        #endregion Experiment variables

        // Data chart
        public StripLine SL;

        // Access data in raw serial form and raw binary form
        public SerialForm SerialDataForm;

        // QC data
        public calStoreList serialNumberCalData;        // Calibration from the EEPROM is stored here

        /// <summary>
        /// DateTime is a struct, so until assigned this holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime dt_operationTime; // Aggregate time for run. QCR or sample. Read-only.
        #endregion Main attributes


        #region WindowsFormsWidgets

        // Base GUI Elements
        private System.ComponentModel.IContainer components;
        private GroupBox gb_Comm;
        private Label lb_Port;
        private StatusStrip ss_Bottom;
        private MenuStrip ms_main;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem saveLogToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutAutoCalToolStripMenuItem;

        // Base GUI Elements with internal controls.
        private Button btn_Connect;
        private Label lbl_CommStatus;

        // Dialog Functions
        private SaveFileDialog sfd_Log;
        private SaveFileDialog sfd_Config;
        /// <summary>
        /// The Save and Open dialogs only give a usable FileName when ShowDialog returns
        /// DialogResult.OK; on Cancel no file should be read or written.
        /// </summary>
        private OpenFileDialog ofd_Config;

        // Other log relevant widgets
        private ToolStripStatusLabel ts_Label;
        private GroupBox gbDisplay;
        /// <summary>
        /// A ToolStripProgressBar lives inside a strip such as ss_Bottom, not directly on the form,
        /// and its Value must stay between Minimum and Maximum or setting it throws.
        /// </summary>
        private ToolStripProgressBar progBar;

        // COMM port field tools
        public ComboBox combo_Port;
        private ToolStripMenuItem exitToolStripMenuItem;

        // Serial diagnostics stuff
        private ToolStripMenuItem serialDiagToolStripMenuItem;
        
        private System.Windows.Forms.Button b_mainEnter;
        private System.Windows.Forms.Button b_mainDown;
        private System.Windows.Forms.Button b_mainRight;
        private System.Windows.Forms.Button b_mainLeft;
        private System.Windows.Forms.Button b_mainExit;
        private System.Windows.Forms.Button b_mainUp;
        private System.Windows.Forms.Button b_mainMenu;
        private System.Windows.Forms.ToolTip toolTip;
        private ToolStripMenuItem toolsToolStripMenuItem;
        /// <summary>
        /// Menu items raise Click only while Enabled, so disabling one is enough to block its
        /// action during a run.
        /// </summary>
        private ToolStripMenuItem plotToolStripMenuItem;

        #endregion WindowsFormsWidgets

        private System.Windows.Forms.Button b_mainRB;
        private System.Windows.Forms.Button b_mainCal;
        private System.Windows.Forms.Button b_mainPrimeA1;
        private System.Windows.Forms.Button b_mainPrimeB1;
        private System.Windows.Forms.Button b_mainPrimeA3;
        private System.Windows.Forms.Button b_mainPrimeB3;
        private GroupBox gb_mainStatus;
        private Label lbl_Colour;
        private Label lbl_mainStatus;
        private ToolStripMenuItem languagesToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem francaisToolStripMenuItem;
        private ToolStripMenuItem suomalainenToolStripMenuItem;
        private GroupBox gb_Primes;
        private Label lbl_statusSerial;
        private ToolStripMenuItem fileToolStripMenuItem1;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem serialrawToolStripMenuItem;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem1;
        private ToolStripMenuItem francaisToolStripMenuItem1;
        private ToolStripMenuItem tsm_pref;
        /// <summary>
        /// These three dialogs are separate instances, so each keeps its own last FileName and
        /// InitialDirectory between uses.
        /// </summary>
        private SaveFileDialog sfd_CalTable;
        private SaveFileDialog sfd_ResultTable;
        private SaveFileDialog sfd_EventTable;
        private ToolStripStatusLabel ts_status;
        private ToolStripProgressBar ts_progbar;
        private Button b_mainPrimeA3B3;
        private OpenFileDialog ofd_batch;
        private SaveFileDialog sfd_batch;
        private SaveFileDialog sfd_cal;
        private OpenFileDialog ofd_cal;
        /// <summary>
        /// PrintDocument raises PrintPage once per page for as long as the handler sets
        /// HasMorePages to true. A PrintPreviewDialog shows whichever document its Document
        /// property points to.
        /// </summary>
        private System.Drawing.Printing.PrintDocument printDoc_Batch;
        private PrintPreviewDialog printPre_Batch;
        private PrintDialog printDialog1;
        /// <summary>
        /// A FolderBrowserDialog returns its choice in SelectedPath and only when ShowDialog
        /// returns DialogResult.OK.
        /// </summary>
        private FolderBrowserDialog fbd_1;
        private SaveFileDialog sfd_Parameters;
        private OpenFileDialog ofd_params;
        private Label label18;
        private ToolStripMenuItem tsm_updates;
        private TabPage tp_AQC;
        private Panel panel_AQC;
        private GroupBox gbQCStartTime;
        private DateTimePicker dt_Time;
        /// <summary>
        /// Internal rather than private, so other classes in the same assembly can read the chosen
        /// date and time.
        /// </summary>
        internal DateTimePicker dt_DateTime;
        private Button btn_Cancel;
        private Label label19;
        private Label lbl_CalID;
        private TextBox tb_CalID;
        /// <summary>
        /// A NumericUpDown holds its Value as a decimal, so it needs converting before integer use.
        /// Setting Value outside Minimum..Maximum throws ArgumentOutOfRangeException.
        /// </summary>
        private NumericUpDown ud_PrimeNumA;
        private Button btn_Start;
        private TabPage tp_QCReport;
        private DataGridView dgv_CR;
        private Button button3;
        private Button button4;
        private Button btn_saveCalToF;
        /// <summary>
        /// Public, so code outside the form can fill or read it; WinForms controls must still be
        /// touched only on the UI thread, so a worker thread has to go through Invoke.
        /// </summary>
        public ComboBox cb_calMem;
        private Button button1;
        private Button btn_saveLoadCalFromF;
        private TabPage tp_Sample;
        private Panel panel_Sample;
        private GroupBox gb_AssCal;
        private ComboBox cb_whatToUpdate;
        private Button btn_updateCalInfo;
        private Label lbl_batchQ;
        private Label lbl_calFilePath;
        private Label lbl_batchRBDate;
        private Label label25;
        private Label lbl_batchCOD;
        private Label lbl_batchLED;
        private Label lbl_batchI;
        private Label lbl_batchC;
        private Label lbl_batchM;
        private Label label27;
        private Label lbl_batchCalDate;
        private Label lbl_currCalLED;
        private Label lbl_currCalC;
        private Label lbl_currCalDate;
        private Label lbl_currCalI;
        private Label lbl_currCalM;
        private GroupBox gb_samSelectBatch;
        private Button btn_sampSaveBatch;
        private ComboBox cb_currentBatch;
        private Button btn_sampLoadBatch;
        private Button bt_newBatch;
        private GroupBox gb_BatchInfo;
        private Button btn_updateBatchInfo;
        private Label label17;
        private TextBox tb_batchID;
        private Label label33;
        private Label label37;
        private TextBox tb_operator;
        private RichTextBox rtb_Notes;
        private GroupBox gb_sampleConfig;
        private NumericUpDown ud_samplePrePrimeB;
        private Label label20;
        private NumericUpDown ud_samplePrePrime;
        private Label label43;
        private Label label42;
        private TextBox tb_sampleID;
        private NumericUpDown ud_replicates;
        private Label label26;
        private Button b_sampleCan;
        private GroupBox gb_sampleStatus;
        private Label lbl_sampleStatus;
        private Button b_sampleStart;
        private TabPage tp_Reports;
        private GroupBox gb_reportSelection;
        private GroupBox gb_AssCalReport;
        private Label label24;
        private Label lbl_ReportQ;
        private Label label34;
        /// <summary>
        /// Public like cb_calMem and cb_loadFromMem. Changing SelectedIndex from code raises
        /// SelectedIndexChanged, the same as a user pick does.
        /// </summary>
        public ComboBox cb_AssCalList;
        private Label lbl_ReportRBDate;
        private Label label30;
        private Label label47;
        private Label lbl_ReportSN;
        private Label lbl_ReportCOD;
        private Label lbl_ReportLED;
        private Label lbl_ReportI;
        private Label label44;
        private Label lbl_ReportC;
        private Label lbl_ReportM;
        private Label lbl_ReportCalDate;
        private Label label31;
        private Label label32;
        private Label label35;
        private Label label36;
        private Label label38;
        private Label lbl_ReportOperator;
        private GroupBox groupBox5;
        private Label lbl_ReportNotes;
        private Label label46;
        private Button btn_sampRepLoadBatch;
        public ComboBox cb_loadFromMem;
        private Button btn_sampRepSaveBatch;
        private Button button19;
        private DataGridView dgv_samples;
        private Button b_RBCTCB;
        private Button b_RBSTCSV;
        private TabPage tp_LivePlot;
        private TableLayoutPanel tableLayoutPanel5;
        /// <summary>
        /// The global:: prefix starts name lookup at the root namespace, so the Chart type resolves
        /// even if a member named System exists nearer in scope.
        /// </summary>
        private global::System.Windows.Forms.DataVisualization.Charting.Chart chart_main;
        private Panel panel1;
        private GroupBox gb_plot1;
        private TextBox txt_stage;
        private Label label28;
        private TextBox txt_port;
        private Label label48;
        private Label label45;
        private TextBox txt_timeCurve;
        private TextBox txt_timeTotal;
        private Label label49;
        private TextBox txt_Iterm;
        private TextBox txt_LED;
        private Label label51;
        private GroupBox gb_plot2;
        private Label label52;
        /// <summary>
        /// NumericUpDown values such as the plot window and the noise zoom are decimals clamped to
        /// each control's own range.
        /// </summary>
        private NumericUpDown ud_ItermMax;
        private CheckBox cb_autoScroll;
        private NumericUpDown ud_plotWindo;
        private NumericUpDown ud_noisePlot;
        private Label label50;
        private CheckBox cb_setPoint;
        private CheckBox cb_noiseZoom;
        private TabPage tp_Logs;
        private RichTextBox rtb_Status;
        private GroupBox gb_logs_statuslogOps;
        private Button btn_ClearLog;
        private Button btn_SaveLog;
        private Button b_statusCopyCB;
        private Button button14;
        private Button button13;
        private GroupBox gb_pecodLogs;
        private Button btn_clearLogsFromPeCOD;
        private ComboBox cb_logs;
        private Button btn_refreshLogs;
        private Label lbl_pointNum;
        private DataGridView dgv_logs;
        private Label label1;
        private Button btn_plotSave;
        private Label label40;
        private SaveFileDialog sfd_curves;
        private Label label41;
        private Label lbl_badChar;
        private Label label53;
        private TextBox text_diWdt;
        private ToolStripMenuItem utilitiesToolStripMenuItem;
        private ToolStripMenuItem tsm_sensors;
        private NumericUpDown ud_PrimeNumB;
        private Label label3;
        private GroupBox gb_QCroutine;
        /// <summary>
        /// Radio buttons exclude each other only among siblings in the same parent container, so
        /// which of these choices can be selected together depends on where each one is placed.
        /// </summary>
        private RadioButton rb_QCR_Daily;
        private Label label22;
        private Button btn_updateSensor;
        private Label lbl_AQC_sensorDate;
        private Label lbl_AQC_sensorCount;
        private Label lbl_AQC_sensorNum;
        private RadioButton rb_QCR_QCR;
        private RadioButton rb_QCR_NewSensor;
        private Label label54;
        private Label lbl_QCRdescription;
        /// <summary>
        /// The YES and NO delay buttons form their own pair only if they do not share a parent with
        /// the QC routine buttons; otherwise checking one clears the others.
        /// </summary>
        private RadioButton rb_delayYES;
        private RadioButton rb_delayNO;
        private Label lbl_sensorNum;
        private Label label5;
        private Panel panel2;
        private Button btn_livePlotClearEx;
        private Button btn_livePlotLoadEx;
        private TabPage tp_Settings;
        private Button btn_pecod_settingsGetParams;
        private Button btn_loadParamsFromFile;
        private Button button15;
        private TabControl tabControl_pecodParams;
        private TabPage tabPage10;
        private Button btn_pecod_updateDate;
        private NumericUpDown nud_pecod_targItem;
        private Label label2;
        private GroupBox gb_pecod_settingsDate;
        private Label lbl_PC_Date;
        private Label label4;
        private Label label21;
        private Label lbl_Date;
        private Button btn_pecod_date;
        private GroupBox gb_pecod_settingsReagent;
        private Button button11;
        private Label label56;
        private ComboBox combo_pecod_precision;
        private Label label58;
        private ComboBox cb_Reagent;
        private TabPage tabPage12;
        /// <summary>
        /// Columns added in the designer keep their display order through DisplayIndex, which need
        /// not follow the order in which these fields are declared.
        /// </summary>
        private DataGridView dgv_pecodParams;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private Button btn_pecod_paramSend;
        private ListBox lb_reagentPackMode;
        /// <summary>
        /// Timer here resolves through the alias to System.Windows.Forms.Timer rather than
        /// System.Threading.Timer, so its Tick runs on the UI thread and can update labels without
        /// Invoke. It only fires after it is started.
        /// </summary>
        private Timer dateTimeUpdate;
        private Panel panel_updating;
        private ProgressBar pb_pecodSettingUpdate;
        /// <summary>
        /// Public labels, like the delay labels further down, so outside code can set their text. A
        /// call from a worker thread still needs Invoke.
        /// </summary>
        public Label lbl_pecodBusyMessage;
        private OpenFileDialog ofd_pecodParameters;
        private SaveFileDialog sfd_tableCSV;
        private SaveFileDialog sfd_pecodParameters;
        private Label lbl_display;
        public Label lbl_pecodBusyMessage_header;
        private PictureBox pictureBox1;
        private Label lbl_commonSerial;
        private Label label6;
        private Button btn_UpdateSerial;
        private GroupBox gb_postQC;
        private Button btn_openLocationCalCurve;
        private Button btn_openLocationCal;
        private Label lbl_AQCcurvePath;
        private Button btn_aqc_reportchange;
        private CheckBox cb_aqcSaveCurves;
        private Label lbl_aqcCalFilePath;
        private Button btn_aqc_curvechange;
        private CheckBox cb_Report;
        private GroupBox gb_postSample;
        private Label lbl_sampleCurvePath;
        private CheckBox cb_autoSaveBatch;
        private Button btn_sampleChangeCurveDataLoc;
        private Button btn_sampleChangeBatchLoc;
        private CheckBox cb_sampleSaveCurve;
        private Label lbl_batchFilePath;
        /// <summary>
        /// The tp_ pages belong to this TabControl; hiding a page means removing it from TabPages,
        /// because TabPage.Visible has no effect.
        /// </summary>
        private TabControl tc_main;
        private Panel panel_delay;
        public Label lbl_delayRemaining;
        public Label lbl_delayUntil;
        private PictureBox pictureBox2;
        private Button btn_HideDelayPanel;
        private Button btn_settings_restoreToDefault;
        private ToolStripMenuItem simplifiedViewToolStripMenuItem;
        /// <summary>
        /// A ToolStripStatusLabel is drawn by its StatusStrip, so its text changes show up only
        /// when the strip repaints.
        /// </summary>
        private ToolStripStatusLabel tssl_TimeRemains;
        private Button btn_aqc_editLayout;
        private Button btn_editSampleTableLayout;
        private Label lbl_mousePosition;
        private GroupBox groupBox1;
        private ToolStripMenuItem openDeviceManagerToolStripMenuItem;
        /// <summary>
        /// Like the other NumericUpDown fields, the Value here is a decimal limited to the
        /// control's Minimum and Maximum.
        /// </summary>
        private NumericUpDown nud_DF;
        private Label lbl_DF;
        private Button btn_saveSampleTableFormat;
        private Button btn_aqc_saveLayout;
    }
}
