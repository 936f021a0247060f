namespace PeCODPro
{
    public partial class mainWindow : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainWindow));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series_main = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.Series series_zoom = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.tc_main = new System.Windows.Forms.TabControl();
            this.tp_AQC = new System.Windows.Forms.TabPage();
            this.panel_AQC = new System.Windows.Forms.Panel();
            this.gbQCStartTime = new System.Windows.Forms.GroupBox();
            this.rb_delayYES = new System.Windows.Forms.RadioButton();
            this.rb_delayNO = new System.Windows.Forms.RadioButton();
            this.dt_Time = new System.Windows.Forms.DateTimePicker();
            this.dt_DateTime = new System.Windows.Forms.DateTimePicker();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Start = new System.Windows.Forms.Button();
            this.gb_postQC = new System.Windows.Forms.GroupBox();
            this.btn_openLocationCalCurve = new System.Windows.Forms.Button();
            this.btn_openLocationCal = new System.Windows.Forms.Button();
            this.lbl_AQCcurvePath = new System.Windows.Forms.Label();
            this.btn_aqc_reportchange = new System.Windows.Forms.Button();
            this.cb_aqcSaveCurves = new System.Windows.Forms.CheckBox();
            this.lbl_aqcCalFilePath = new System.Windows.Forms.Label();
            this.btn_aqc_curvechange = new System.Windows.Forms.Button();
            this.cb_Report = new System.Windows.Forms.CheckBox();
            this.gb_QCroutine = new System.Windows.Forms.GroupBox();
            this.lbl_CalID = new System.Windows.Forms.Label();
            this.tb_CalID = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.lbl_QCRdescription = new System.Windows.Forms.Label();
            this.rb_QCR_QCR = new System.Windows.Forms.RadioButton();
            this.rb_QCR_NewSensor = new System.Windows.Forms.RadioButton();
            this.rb_QCR_Daily = new System.Windows.Forms.RadioButton();
            this.label22 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.ud_PrimeNumA = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.ud_PrimeNumB = new System.Windows.Forms.NumericUpDown();
            this.panel_delay = new System.Windows.Forms.Panel();
            this.btn_HideDelayPanel = new System.Windows.Forms.Button();
            this.lbl_delayRemaining = new System.Windows.Forms.Label();
            this.lbl_delayUntil = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tp_QCReport = new System.Windows.Forms.TabPage();
            this.btn_saveCalToF = new System.Windows.Forms.Button();
            this.cb_calMem = new System.Windows.Forms.ComboBox();
            this.btn_saveLoadCalFromF = new System.Windows.Forms.Button();
            this.btn_aqc_saveLayout = new System.Windows.Forms.Button();
            this.dgv_CR = new System.Windows.Forms.DataGridView();
            this.btn_aqc_editLayout = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.tp_Sample = new System.Windows.Forms.TabPage();
            this.panel_Sample = new System.Windows.Forms.Panel();
            this.gb_postSample = new System.Windows.Forms.GroupBox();
            this.lbl_sampleCurvePath = new System.Windows.Forms.Label();
            this.cb_autoSaveBatch = new System.Windows.Forms.CheckBox();
            this.btn_sampleChangeCurveDataLoc = new System.Windows.Forms.Button();
            this.btn_sampleChangeBatchLoc = new System.Windows.Forms.Button();
            this.cb_sampleSaveCurve = new System.Windows.Forms.CheckBox();
            this.lbl_batchFilePath = new System.Windows.Forms.Label();
            this.gb_AssCal = new System.Windows.Forms.GroupBox();
            this.label41 = new System.Windows.Forms.Label();
            this.cb_whatToUpdate = new System.Windows.Forms.ComboBox();
            this.btn_updateCalInfo = new System.Windows.Forms.Button();
            this.lbl_batchQ = new System.Windows.Forms.Label();
            this.lbl_calFilePath = new System.Windows.Forms.Label();
            this.lbl_batchRBDate = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lbl_batchCOD = new System.Windows.Forms.Label();
            this.lbl_batchLED = new System.Windows.Forms.Label();
            this.lbl_batchI = new System.Windows.Forms.Label();
            this.lbl_batchC = new System.Windows.Forms.Label();
            this.lbl_batchM = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.lbl_batchCalDate = new System.Windows.Forms.Label();
            this.lbl_currCalLED = new System.Windows.Forms.Label();
            this.lbl_currCalC = new System.Windows.Forms.Label();
            this.lbl_currCalDate = new System.Windows.Forms.Label();
            this.lbl_currCalI = new System.Windows.Forms.Label();
            this.lbl_currCalM = new System.Windows.Forms.Label();
            this.gb_samSelectBatch = new System.Windows.Forms.GroupBox();
            this.btn_sampSaveBatch = new System.Windows.Forms.Button();
            this.cb_currentBatch = new System.Windows.Forms.ComboBox();
            this.btn_sampLoadBatch = new System.Windows.Forms.Button();
            this.bt_newBatch = new System.Windows.Forms.Button();
            this.gb_BatchInfo = new System.Windows.Forms.GroupBox();
            this.btn_updateBatchInfo = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.tb_batchID = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.tb_operator = new System.Windows.Forms.TextBox();
            this.rtb_Notes = new System.Windows.Forms.RichTextBox();
            this.gb_sampleConfig = new System.Windows.Forms.GroupBox();
            this.nud_DF = new System.Windows.Forms.NumericUpDown();
            this.lbl_DF = new System.Windows.Forms.Label();
            this.lbl_badChar = new System.Windows.Forms.Label();
            this.ud_samplePrePrimeB = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.ud_samplePrePrime = new System.Windows.Forms.NumericUpDown();
            this.label43 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.tb_sampleID = new System.Windows.Forms.TextBox();
            this.ud_replicates = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.b_sampleCan = new System.Windows.Forms.Button();
            this.gb_sampleStatus = new System.Windows.Forms.GroupBox();
            this.lbl_sampleStatus = new System.Windows.Forms.Label();
            this.b_sampleStart = new System.Windows.Forms.Button();
            this.tp_Reports = new System.Windows.Forms.TabPage();
            this.btn_saveSampleTableFormat = new System.Windows.Forms.Button();
            this.btn_editSampleTableLayout = new System.Windows.Forms.Button();
            this.b_RBCTCB = new System.Windows.Forms.Button();
            this.dgv_samples = new System.Windows.Forms.DataGridView();
            this.b_RBSTCSV = new System.Windows.Forms.Button();
            this.gb_reportSelection = new System.Windows.Forms.GroupBox();
            this.gb_AssCalReport = new System.Windows.Forms.GroupBox();
            this.lbl_sensorNum = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lbl_ReportQ = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.cb_AssCalList = new System.Windows.Forms.ComboBox();
            this.lbl_ReportRBDate = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.lbl_ReportSN = new System.Windows.Forms.Label();
            this.lbl_ReportCOD = new System.Windows.Forms.Label();
            this.lbl_ReportLED = new System.Windows.Forms.Label();
            this.lbl_ReportI = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.lbl_ReportC = new System.Windows.Forms.Label();
            this.lbl_ReportM = new System.Windows.Forms.Label();
            this.lbl_ReportCalDate = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.lbl_ReportOperator = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lbl_ReportNotes = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.btn_sampRepLoadBatch = new System.Windows.Forms.Button();
            this.cb_loadFromMem = new System.Windows.Forms.ComboBox();
            this.btn_sampRepSaveBatch = new System.Windows.Forms.Button();
            this.button19 = new System.Windows.Forms.Button();
            this.tp_LivePlot = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gb_plot2 = new System.Windows.Forms.GroupBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_plotSave = new System.Windows.Forms.Button();
            this.label52 = new System.Windows.Forms.Label();
            this.ud_ItermMax = new System.Windows.Forms.NumericUpDown();
            this.cb_autoScroll = new System.Windows.Forms.CheckBox();
            this.lbl_pointNum = new System.Windows.Forms.Label();
            this.ud_plotWindo = new System.Windows.Forms.NumericUpDown();
            this.ud_noisePlot = new System.Windows.Forms.NumericUpDown();
            this.label50 = new System.Windows.Forms.Label();
            this.cb_setPoint = new System.Windows.Forms.CheckBox();
            this.cb_noiseZoom = new System.Windows.Forms.CheckBox();
            this.gb_plot1 = new System.Windows.Forms.GroupBox();
            this.text_diWdt = new System.Windows.Forms.TextBox();
            this.txt_timeCurve = new System.Windows.Forms.TextBox();
            this.txt_timeTotal = new System.Windows.Forms.TextBox();
            this.txt_Iterm = new System.Windows.Forms.TextBox();
            this.txt_LED = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.txt_stage = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txt_port = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbl_mousePosition = new System.Windows.Forms.Label();
            this.btn_livePlotClearEx = new System.Windows.Forms.Button();
            this.btn_livePlotLoadEx = new System.Windows.Forms.Button();
            this.chart_main = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tp_Settings = new System.Windows.Forms.TabPage();
            this.btn_pecod_settingsGetParams = new System.Windows.Forms.Button();
            this.btn_loadParamsFromFile = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.tabControl_pecodParams = new System.Windows.Forms.TabControl();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.lbl_commonSerial = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btn_UpdateSerial = new System.Windows.Forms.Button();
            this.btn_pecod_updateDate = new System.Windows.Forms.Button();
            this.nud_pecod_targItem = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.gb_pecod_settingsDate = new System.Windows.Forms.GroupBox();
            this.lbl_PC_Date = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.lbl_Date = new System.Windows.Forms.Label();
            this.btn_pecod_date = new System.Windows.Forms.Button();
            this.gb_pecod_settingsReagent = new System.Windows.Forms.GroupBox();
            this.lb_reagentPackMode = new System.Windows.Forms.ListBox();
            this.label56 = new System.Windows.Forms.Label();
            this.button11 = new System.Windows.Forms.Button();
            this.combo_pecod_precision = new System.Windows.Forms.ComboBox();
            this.label58 = new System.Windows.Forms.Label();
            this.cb_Reagent = new System.Windows.Forms.ComboBox();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.btn_settings_restoreToDefault = new System.Windows.Forms.Button();
            this.dgv_pecodParams = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_pecod_paramSend = new System.Windows.Forms.Button();
            this.tp_Logs = new System.Windows.Forms.TabPage();
            this.gb_pecodLogs = new System.Windows.Forms.GroupBox();
            this.dgv_logs = new System.Windows.Forms.DataGridView();
            this.button13 = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.btn_clearLogsFromPeCOD = new System.Windows.Forms.Button();
            this.cb_logs = new System.Windows.Forms.ComboBox();
            this.btn_refreshLogs = new System.Windows.Forms.Button();
            this.gb_logs_statuslogOps = new System.Windows.Forms.GroupBox();
            this.rtb_Status = new System.Windows.Forms.RichTextBox();
            this.btn_ClearLog = new System.Windows.Forms.Button();
            this.btn_SaveLog = new System.Windows.Forms.Button();
            this.b_statusCopyCB = new System.Windows.Forms.Button();
            this.btn_updateSensor = new System.Windows.Forms.Button();
            this.lbl_AQC_sensorDate = new System.Windows.Forms.Label();
            this.lbl_AQC_sensorCount = new System.Windows.Forms.Label();
            this.lbl_AQC_sensorNum = new System.Windows.Forms.Label();
            this.gb_Comm = new System.Windows.Forms.GroupBox();
            this.lbl_CommStatus = new System.Windows.Forms.Label();
            this.btn_Connect = new System.Windows.Forms.Button();
            this.combo_Port = new System.Windows.Forms.ComboBox();
            this.lb_Port = new System.Windows.Forms.Label();
            this.lbl_Colour = new System.Windows.Forms.Label();
            this.ss_Bottom = new System.Windows.Forms.StatusStrip();
            this.ts_progbar = new System.Windows.Forms.ToolStripProgressBar();
            this.tssl_TimeRemains = new System.Windows.Forms.ToolStripStatusLabel();
            this.ts_status = new System.Windows.Forms.ToolStripStatusLabel();
            this.progBar = new System.Windows.Forms.ToolStripProgressBar();
            this.ts_Label = new System.Windows.Forms.ToolStripStatusLabel();
            this.ms_main = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm_pref = new System.Windows.Forms.ToolStripMenuItem();
            this.simplifiedViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.utilitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm_sensors = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serialrawToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.francaisToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm_updates = new System.Windows.Forms.ToolStripMenuItem();
            this.openDeviceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serialDiagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutAutoCalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.francaisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.suomalainenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sfd_Log = new System.Windows.Forms.SaveFileDialog();
            this.sfd_Config = new System.Windows.Forms.SaveFileDialog();
            this.ofd_Config = new System.Windows.Forms.OpenFileDialog();
            this.gbDisplay = new System.Windows.Forms.GroupBox();
            this.lbl_display = new System.Windows.Forms.Label();
            this.gb_Primes = new System.Windows.Forms.GroupBox();
            this.b_mainPrimeA3B3 = new System.Windows.Forms.Button();
            this.b_mainPrimeB3 = new System.Windows.Forms.Button();
            this.b_mainPrimeB1 = new System.Windows.Forms.Button();
            this.b_mainPrimeA3 = new System.Windows.Forms.Button();
            this.b_mainPrimeA1 = new System.Windows.Forms.Button();
            this.b_mainEnter = new System.Windows.Forms.Button();
            this.b_mainExit = new System.Windows.Forms.Button();
            this.b_mainMenu = new System.Windows.Forms.Button();
            this.b_mainRight = new System.Windows.Forms.Button();
            this.b_mainLeft = new System.Windows.Forms.Button();
            this.b_mainDown = new System.Windows.Forms.Button();
            this.b_mainUp = new System.Windows.Forms.Button();
            this.b_mainRB = new System.Windows.Forms.Button();
            this.b_mainCal = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.gb_mainStatus = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.lbl_statusSerial = new System.Windows.Forms.Label();
            this.lbl_mainStatus = new System.Windows.Forms.Label();
            this.sfd_CalTable = new System.Windows.Forms.SaveFileDialog();
            this.sfd_ResultTable = new System.Windows.Forms.SaveFileDialog();
            this.sfd_EventTable = new System.Windows.Forms.SaveFileDialog();
            this.ofd_batch = new System.Windows.Forms.OpenFileDialog();
            this.sfd_batch = new System.Windows.Forms.SaveFileDialog();
            this.sfd_cal = new System.Windows.Forms.SaveFileDialog();
            this.ofd_cal = new System.Windows.Forms.OpenFileDialog();
            this.printDoc_Batch = new System.Drawing.Printing.PrintDocument();
            this.printPre_Batch = new System.Windows.Forms.PrintPreviewDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.fbd_1 = new System.Windows.Forms.FolderBrowserDialog();
            this.sfd_Parameters = new System.Windows.Forms.SaveFileDialog();
            this.ofd_params = new System.Windows.Forms.OpenFileDialog();
            this.sfd_curves = new System.Windows.Forms.SaveFileDialog();
            this.dateTimeUpdate = new System.Windows.Forms.Timer(this.components);
            this.panel_updating = new System.Windows.Forms.Panel();
            this.lbl_pecodBusyMessage_header = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pb_pecodSettingUpdate = new System.Windows.Forms.ProgressBar();
            this.lbl_pecodBusyMessage = new System.Windows.Forms.Label();
            this.ofd_pecodParameters = new System.Windows.Forms.OpenFileDialog();
            this.sfd_tableCSV = new System.Windows.Forms.SaveFileDialog();
            this.sfd_pecodParameters = new System.Windows.Forms.SaveFileDialog();
            this.tc_main.SuspendLayout();
            this.tp_AQC.SuspendLayout();
            this.panel_AQC.SuspendLayout();
            this.gbQCStartTime.SuspendLayout();
            this.gb_postQC.SuspendLayout();
            this.gb_QCroutine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ud_PrimeNumA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_PrimeNumB)).BeginInit();
            this.panel_delay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tp_QCReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_CR)).BeginInit();
            this.tp_Sample.SuspendLayout();
            this.panel_Sample.SuspendLayout();
            this.gb_postSample.SuspendLayout();
            this.gb_AssCal.SuspendLayout();
            this.gb_samSelectBatch.SuspendLayout();
            this.gb_BatchInfo.SuspendLayout();
            this.gb_sampleConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_DF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_samplePrePrimeB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_samplePrePrime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_replicates)).BeginInit();
            this.gb_sampleStatus.SuspendLayout();
            this.tp_Reports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_samples)).BeginInit();
            this.gb_reportSelection.SuspendLayout();
            this.gb_AssCalReport.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tp_LivePlot.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gb_plot2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ud_ItermMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_plotWindo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_noisePlot)).BeginInit();
            this.gb_plot1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_main)).BeginInit();
            this.tp_Settings.SuspendLayout();
            this.tabControl_pecodParams.SuspendLayout();
            this.tabPage10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_pecod_targItem)).BeginInit();
            this.gb_pecod_settingsDate.SuspendLayout();
            this.gb_pecod_settingsReagent.SuspendLayout();
            this.tabPage12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_pecodParams)).BeginInit();
            this.tp_Logs.SuspendLayout();
            this.gb_pecodLogs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_logs)).BeginInit();
            this.gb_logs_statuslogOps.SuspendLayout();
            this.gb_Comm.SuspendLayout();
            this.ss_Bottom.SuspendLayout();
            this.ms_main.SuspendLayout();
            this.gbDisplay.SuspendLayout();
            this.gb_Primes.SuspendLayout();
            this.gb_mainStatus.SuspendLayout();
            this.panel_updating.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tc_main
            // 
            resources.ApplyResources(this.tc_main, "tc_main");
            this.tc_main.Controls.Add(this.tp_AQC);
            this.tc_main.Controls.Add(this.tp_QCReport);
            this.tc_main.Controls.Add(this.tp_Sample);
            this.tc_main.Controls.Add(this.tp_Reports);
            this.tc_main.Controls.Add(this.tp_LivePlot);
            this.tc_main.Controls.Add(this.tp_Settings);
            this.tc_main.Controls.Add(this.tp_Logs);
            this.tc_main.Name = "tc_main";
            this.tc_main.SelectedIndex = 0;
            this.tc_main.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tp_AQC
            // 
            this.tp_AQC.Controls.Add(this.panel_AQC);
            resources.ApplyResources(this.tp_AQC, "tp_AQC");
            this.tp_AQC.Name = "tp_AQC";
            this.tp_AQC.UseVisualStyleBackColor = true;
            // 
            // panel_AQC
            // 
            this.panel_AQC.Controls.Add(this.gbQCStartTime);
            this.panel_AQC.Controls.Add(this.btn_Cancel);
            this.panel_AQC.Controls.Add(this.btn_Start);
            this.panel_AQC.Controls.Add(this.gb_postQC);
            this.panel_AQC.Controls.Add(this.gb_QCroutine);
            this.panel_AQC.Controls.Add(this.panel_delay);
            resources.ApplyResources(this.panel_AQC, "panel_AQC");
            this.panel_AQC.Name = "panel_AQC";
            // 
            // gbQCStartTime
            // 
            this.gbQCStartTime.Controls.Add(this.rb_delayYES);
            this.gbQCStartTime.Controls.Add(this.rb_delayNO);
            this.gbQCStartTime.Controls.Add(this.dt_Time);
            this.gbQCStartTime.Controls.Add(this.dt_DateTime);
            resources.ApplyResources(this.gbQCStartTime, "gbQCStartTime");
            this.gbQCStartTime.Name = "gbQCStartTime";
            this.gbQCStartTime.TabStop = false;
            // 
            // rb_delayYES
            // 
            resources.ApplyResources(this.rb_delayYES, "rb_delayYES");
            this.rb_delayYES.Name = "rb_delayYES";
            this.rb_delayYES.UseVisualStyleBackColor = true;
            // 
            // rb_delayNO
            // 
            resources.ApplyResources(this.rb_delayNO, "rb_delayNO");
            this.rb_delayNO.Checked = true;
            this.rb_delayNO.Name = "rb_delayNO";
            this.rb_delayNO.TabStop = true;
            this.rb_delayNO.UseVisualStyleBackColor = true;
            this.rb_delayNO.CheckedChanged += new System.EventHandler(this.rb_delayNO_CheckedChanged);
            // 
            // dt_Time
            // 
            resources.ApplyResources(this.dt_Time, "dt_Time");
            this.dt_Time.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_Time.Name = "dt_Time";
            this.dt_Time.ShowUpDown = true;
            this.toolTip.SetToolTip(this.dt_Time, resources.GetString("dt_Time.ToolTip"));
            this.dt_Time.ValueChanged += new System.EventHandler(this.dt_Time_ValueChanged);
            // 
            // dt_DateTime
            // 
            resources.ApplyResources(this.dt_DateTime, "dt_DateTime");
            this.dt_DateTime.Name = "dt_DateTime";
            this.toolTip.SetToolTip(this.dt_DateTime, resources.GetString("dt_DateTime.ToolTip"));
            this.dt_DateTime.Value = new System.DateTime(2016, 5, 19, 0, 0, 0, 0);
            this.dt_DateTime.ValueChanged += new System.EventHandler(this.dt_DateTime_ValueChanged);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.ForeColor = System.Drawing.Color.Crimson;
            this.btn_Cancel.Name = "btn_Cancel";
            this.toolTip.SetToolTip(this.btn_Cancel, resources.GetString("btn_Cancel.ToolTip"));
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Start
            // 
            this.btn_Start.BackColor = System.Drawing.Color.MediumSeaGreen;
            resources.ApplyResources(this.btn_Start, "btn_Start");
            this.btn_Start.ForeColor = System.Drawing.Color.MediumSeaGreen;
            this.btn_Start.Name = "btn_Start";
            this.toolTip.SetToolTip(this.btn_Start, resources.GetString("btn_Start.ToolTip"));
            this.btn_Start.UseVisualStyleBackColor = true;
            this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
            // 
            // gb_postQC
            // 
            this.gb_postQC.Controls.Add(this.btn_openLocationCalCurve);
            this.gb_postQC.Controls.Add(this.btn_openLocationCal);
            this.gb_postQC.Controls.Add(this.lbl_AQCcurvePath);
            this.gb_postQC.Controls.Add(this.btn_aqc_reportchange);
            this.gb_postQC.Controls.Add(this.cb_aqcSaveCurves);
            this.gb_postQC.Controls.Add(this.lbl_aqcCalFilePath);
            this.gb_postQC.Controls.Add(this.btn_aqc_curvechange);
            this.gb_postQC.Controls.Add(this.cb_Report);
            resources.ApplyResources(this.gb_postQC, "gb_postQC");
            this.gb_postQC.Name = "gb_postQC";
            this.gb_postQC.TabStop = false;
            // 
            // btn_openLocationCalCurve
            // 
            resources.ApplyResources(this.btn_openLocationCalCurve, "btn_openLocationCalCurve");
            this.btn_openLocationCalCurve.Name = "btn_openLocationCalCurve";
            this.btn_openLocationCalCurve.UseVisualStyleBackColor = true;
            this.btn_openLocationCalCurve.Click += new System.EventHandler(this.btn_openLocationCalCurve_Click);
            // 
            // btn_openLocationCal
            // 
            resources.ApplyResources(this.btn_openLocationCal, "btn_openLocationCal");
            this.btn_openLocationCal.Name = "btn_openLocationCal";
            this.btn_openLocationCal.UseVisualStyleBackColor = true;
            this.btn_openLocationCal.Click += new System.EventHandler(this.btn_openLocationCal_Click);
            // 
            // lbl_AQCcurvePath
            // 
            this.lbl_AQCcurvePath.AutoEllipsis = true;
            resources.ApplyResources(this.lbl_AQCcurvePath, "lbl_AQCcurvePath");
            this.lbl_AQCcurvePath.Name = "lbl_AQCcurvePath";
            // 
            // btn_aqc_reportchange
            // 
            resources.ApplyResources(this.btn_aqc_reportchange, "btn_aqc_reportchange");
            this.btn_aqc_reportchange.Name = "btn_aqc_reportchange";
            this.btn_aqc_reportchange.UseVisualStyleBackColor = true;
            this.btn_aqc_reportchange.Click += new System.EventHandler(this.button6_Click_2);
            // 
            // cb_aqcSaveCurves
            // 
            resources.ApplyResources(this.cb_aqcSaveCurves, "cb_aqcSaveCurves");
            this.cb_aqcSaveCurves.Name = "cb_aqcSaveCurves";
            this.toolTip.SetToolTip(this.cb_aqcSaveCurves, resources.GetString("cb_aqcSaveCurves.ToolTip"));
            this.cb_aqcSaveCurves.UseVisualStyleBackColor = true;
            this.cb_aqcSaveCurves.CheckedChanged += new System.EventHandler(this.cb_aqcSaveCurves_CheckedChanged);
            // 
            // lbl_aqcCalFilePath
            // 
            this.lbl_aqcCalFilePath.AutoEllipsis = true;
            resources.ApplyResources(this.lbl_aqcCalFilePath, "lbl_aqcCalFilePath");
            this.lbl_aqcCalFilePath.Name = "lbl_aqcCalFilePath";
            // 
            // btn_aqc_curvechange
            // 
            resources.ApplyResources(this.btn_aqc_curvechange, "btn_aqc_curvechange");
            this.btn_aqc_curvechange.Name = "btn_aqc_curvechange";
            this.btn_aqc_curvechange.UseVisualStyleBackColor = true;
            this.btn_aqc_curvechange.Click += new System.EventHandler(this.button8_Click_5);
            // 
            // cb_Report
            // 
            resources.ApplyResources(this.cb_Report, "cb_Report");
            this.cb_Report.Checked = true;
            this.cb_Report.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_Report.Name = "cb_Report";
            this.toolTip.SetToolTip(this.cb_Report, resources.GetString("cb_Report.ToolTip"));
            this.cb_Report.UseVisualStyleBackColor = true;
            this.cb_Report.CheckedChanged += new System.EventHandler(this.cb_Report_CheckedChanged);
            // 
            // gb_QCroutine
            // 
            this.gb_QCroutine.Controls.Add(this.lbl_CalID);
            this.gb_QCroutine.Controls.Add(this.tb_CalID);
            this.gb_QCroutine.Controls.Add(this.label54);
            this.gb_QCroutine.Controls.Add(this.lbl_QCRdescription);
            this.gb_QCroutine.Controls.Add(this.rb_QCR_QCR);
            this.gb_QCroutine.Controls.Add(this.rb_QCR_NewSensor);
            this.gb_QCroutine.Controls.Add(this.rb_QCR_Daily);
            this.gb_QCroutine.Controls.Add(this.label22);
            this.gb_QCroutine.Controls.Add(this.label19);
            this.gb_QCroutine.Controls.Add(this.ud_PrimeNumA);
            this.gb_QCroutine.Controls.Add(this.label3);
            this.gb_QCroutine.Controls.Add(this.ud_PrimeNumB);
            resources.ApplyResources(this.gb_QCroutine, "gb_QCroutine");
            this.gb_QCroutine.Name = "gb_QCroutine";
            this.gb_QCroutine.TabStop = false;
            // 
            // lbl_CalID
            // 
            resources.ApplyResources(this.lbl_CalID, "lbl_CalID");
            this.lbl_CalID.Name = "lbl_CalID";
            // 
            // tb_CalID
            // 
            resources.ApplyResources(this.tb_CalID, "tb_CalID");
            this.tb_CalID.Name = "tb_CalID";
            this.toolTip.SetToolTip(this.tb_CalID, resources.GetString("tb_CalID.ToolTip"));
            this.tb_CalID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_CalID_KeyPress);
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            this.toolTip.SetToolTip(this.label54, resources.GetString("label54.ToolTip"));
            // 
            // lbl_QCRdescription
            // 
            resources.ApplyResources(this.lbl_QCRdescription, "lbl_QCRdescription");
            this.lbl_QCRdescription.Name = "lbl_QCRdescription";
            this.toolTip.SetToolTip(this.lbl_QCRdescription, resources.GetString("lbl_QCRdescription.ToolTip"));
            // 
            // rb_QCR_QCR
            // 
            resources.ApplyResources(this.rb_QCR_QCR, "rb_QCR_QCR");
            this.rb_QCR_QCR.Name = "rb_QCR_QCR";
            this.rb_QCR_QCR.UseVisualStyleBackColor = true;
            this.rb_QCR_QCR.CheckedChanged += new System.EventHandler(this.rb_QCR_QCR_CheckedChanged);
            // 
            // rb_QCR_NewSensor
            // 
            resources.ApplyResources(this.rb_QCR_NewSensor, "rb_QCR_NewSensor");
            this.rb_QCR_NewSensor.Name = "rb_QCR_NewSensor";
            this.rb_QCR_NewSensor.UseVisualStyleBackColor = true;
            // 
            // rb_QCR_Daily
            // 
            resources.ApplyResources(this.rb_QCR_Daily, "rb_QCR_Daily");
            this.rb_QCR_Daily.Checked = true;
            this.rb_QCR_Daily.Name = "rb_QCR_Daily";
            this.rb_QCR_Daily.TabStop = true;
            this.rb_QCR_Daily.UseVisualStyleBackColor = true;
            this.rb_QCR_Daily.CheckedChanged += new System.EventHandler(this.rb_QCR_Daily_CheckedChanged);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            this.toolTip.SetToolTip(this.label22, resources.GetString("label22.ToolTip"));
            this.label22.Click += new System.EventHandler(this.label22_Click);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            this.toolTip.SetToolTip(this.label19, resources.GetString("label19.ToolTip"));
            // 
            // ud_PrimeNumA
            // 
            resources.ApplyResources(this.ud_PrimeNumA, "ud_PrimeNumA");
            this.ud_PrimeNumA.Name = "ud_PrimeNumA";
            this.toolTip.SetToolTip(this.ud_PrimeNumA, resources.GetString("ud_PrimeNumA.ToolTip"));
            this.ud_PrimeNumA.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // ud_PrimeNumB
            // 
            resources.ApplyResources(this.ud_PrimeNumB, "ud_PrimeNumB");
            this.ud_PrimeNumB.Name = "ud_PrimeNumB";
            this.toolTip.SetToolTip(this.ud_PrimeNumB, resources.GetString("ud_PrimeNumB.ToolTip"));
            this.ud_PrimeNumB.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // panel_delay
            // 
            this.panel_delay.BackColor = System.Drawing.Color.GhostWhite;
            this.panel_delay.Controls.Add(this.btn_HideDelayPanel);
            this.panel_delay.Controls.Add(this.lbl_delayRemaining);
            this.panel_delay.Controls.Add(this.lbl_delayUntil);
            this.panel_delay.Controls.Add(this.pictureBox2);
            resources.ApplyResources(this.panel_delay, "panel_delay");
            this.panel_delay.Name = "panel_delay";
            // 
            // btn_HideDelayPanel
            // 
            resources.ApplyResources(this.btn_HideDelayPanel, "btn_HideDelayPanel");
            this.btn_HideDelayPanel.Name = "btn_HideDelayPanel";
            this.btn_HideDelayPanel.UseVisualStyleBackColor = true;
            this.btn_HideDelayPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_HideDelayPanel_MouseDown);
            this.btn_HideDelayPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_HideDelayPanel_MouseUp);
            // 
            // lbl_delayRemaining
            // 
            resources.ApplyResources(this.lbl_delayRemaining, "lbl_delayRemaining");
            this.lbl_delayRemaining.Name = "lbl_delayRemaining";
            // 
            // lbl_delayUntil
            // 
            resources.ApplyResources(this.lbl_delayUntil, "lbl_delayUntil");
            this.lbl_delayUntil.Name = "lbl_delayUntil";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Image = global::PeCODPro.Properties.Resources.Tagline_Colour_RGB;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // tp_QCReport
            // 
            this.tp_QCReport.Controls.Add(this.btn_saveCalToF);
            this.tp_QCReport.Controls.Add(this.cb_calMem);
            this.tp_QCReport.Controls.Add(this.btn_saveLoadCalFromF);
            this.tp_QCReport.Controls.Add(this.btn_aqc_saveLayout);
            this.tp_QCReport.Controls.Add(this.dgv_CR);
            this.tp_QCReport.Controls.Add(this.btn_aqc_editLayout);
            this.tp_QCReport.Controls.Add(this.button1);
            this.tp_QCReport.Controls.Add(this.button3);
            this.tp_QCReport.Controls.Add(this.button4);
            resources.ApplyResources(this.tp_QCReport, "tp_QCReport");
            this.tp_QCReport.Name = "tp_QCReport";
            this.tp_QCReport.UseVisualStyleBackColor = true;
            // 
            // btn_saveCalToF
            // 
            resources.ApplyResources(this.btn_saveCalToF, "btn_saveCalToF");
            this.btn_saveCalToF.Name = "btn_saveCalToF";
            this.toolTip.SetToolTip(this.btn_saveCalToF, resources.GetString("btn_saveCalToF.ToolTip"));
            this.btn_saveCalToF.UseVisualStyleBackColor = true;
            this.btn_saveCalToF.Click += new System.EventHandler(this.btn_saveCalToF_Click);
            // 
            // cb_calMem
            // 
            this.cb_calMem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cb_calMem, "cb_calMem");
            this.cb_calMem.FormattingEnabled = true;
            this.cb_calMem.Name = "cb_calMem";
            this.toolTip.SetToolTip(this.cb_calMem, resources.GetString("cb_calMem.ToolTip"));
            this.cb_calMem.SelectedIndexChanged += new System.EventHandler(this.cb_calMem_SelectedIndexChanged);
            this.cb_calMem.SelectionChangeCommitted += new System.EventHandler(this.cb_calMem_SelectionChangeCommitted);
            // 
            // btn_saveLoadCalFromF
            // 
            resources.ApplyResources(this.btn_saveLoadCalFromF, "btn_saveLoadCalFromF");
            this.btn_saveLoadCalFromF.Name = "btn_saveLoadCalFromF";
            this.toolTip.SetToolTip(this.btn_saveLoadCalFromF, resources.GetString("btn_saveLoadCalFromF.ToolTip"));
            this.btn_saveLoadCalFromF.UseVisualStyleBackColor = true;
            this.btn_saveLoadCalFromF.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // btn_aqc_saveLayout
            // 
            resources.ApplyResources(this.btn_aqc_saveLayout, "btn_aqc_saveLayout");
            this.btn_aqc_saveLayout.Name = "btn_aqc_saveLayout";
            this.toolTip.SetToolTip(this.btn_aqc_saveLayout, resources.GetString("btn_aqc_saveLayout.ToolTip"));
            this.btn_aqc_saveLayout.UseVisualStyleBackColor = true;
            this.btn_aqc_saveLayout.Click += new System.EventHandler(this.btn_aqc_saveLayout_Click);
            // 
            // dgv_CR
            // 
            this.dgv_CR.AllowUserToAddRows = false;
            this.dgv_CR.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgv_CR, "dgv_CR");
            this.dgv_CR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_CR.Name = "dgv_CR";
            this.dgv_CR.RowHeadersVisible = false;
            this.dgv_CR.RowTemplate.Height = 24;
            this.dgv_CR.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CR_CellValueChanged);
            // 
            // btn_aqc_editLayout
            // 
            resources.ApplyResources(this.btn_aqc_editLayout, "btn_aqc_editLayout");
            this.btn_aqc_editLayout.Name = "btn_aqc_editLayout";
            this.toolTip.SetToolTip(this.btn_aqc_editLayout, resources.GetString("btn_aqc_editLayout.ToolTip"));
            this.btn_aqc_editLayout.UseVisualStyleBackColor = true;
            this.btn_aqc_editLayout.Click += new System.EventHandler(this.btn_aqc_editLayout_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.toolTip.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.toolTip.SetToolTip(this.button3, resources.GetString("button3.ToolTip"));
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click_1);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.toolTip.SetToolTip(this.button4, resources.GetString("button4.ToolTip"));
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click_1);
            // 
            // tp_Sample
            // 
            this.tp_Sample.Controls.Add(this.panel_Sample);
            resources.ApplyResources(this.tp_Sample, "tp_Sample");
            this.tp_Sample.Name = "tp_Sample";
            this.tp_Sample.UseVisualStyleBackColor = true;
            this.tp_Sample.Enter += new System.EventHandler(this.tp_Sample_Enter);
            // 
            // panel_Sample
            // 
            this.panel_Sample.Controls.Add(this.gb_postSample);
            this.panel_Sample.Controls.Add(this.gb_AssCal);
            this.panel_Sample.Controls.Add(this.gb_samSelectBatch);
            this.panel_Sample.Controls.Add(this.gb_BatchInfo);
            this.panel_Sample.Controls.Add(this.gb_sampleConfig);
            this.panel_Sample.Controls.Add(this.b_sampleCan);
            this.panel_Sample.Controls.Add(this.gb_sampleStatus);
            this.panel_Sample.Controls.Add(this.b_sampleStart);
            resources.ApplyResources(this.panel_Sample, "panel_Sample");
            this.panel_Sample.Name = "panel_Sample";
            // 
            // gb_postSample
            // 
            this.gb_postSample.Controls.Add(this.lbl_sampleCurvePath);
            this.gb_postSample.Controls.Add(this.cb_autoSaveBatch);
            this.gb_postSample.Controls.Add(this.btn_sampleChangeCurveDataLoc);
            this.gb_postSample.Controls.Add(this.btn_sampleChangeBatchLoc);
            this.gb_postSample.Controls.Add(this.cb_sampleSaveCurve);
            this.gb_postSample.Controls.Add(this.lbl_batchFilePath);
            resources.ApplyResources(this.gb_postSample, "gb_postSample");
            this.gb_postSample.Name = "gb_postSample";
            this.gb_postSample.TabStop = false;
            // 
            // lbl_sampleCurvePath
            // 
            this.lbl_sampleCurvePath.AutoEllipsis = true;
            resources.ApplyResources(this.lbl_sampleCurvePath, "lbl_sampleCurvePath");
            this.lbl_sampleCurvePath.Name = "lbl_sampleCurvePath";
            // 
            // cb_autoSaveBatch
            // 
            resources.ApplyResources(this.cb_autoSaveBatch, "cb_autoSaveBatch");
            this.cb_autoSaveBatch.Checked = true;
            this.cb_autoSaveBatch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_autoSaveBatch.Name = "cb_autoSaveBatch";
            this.toolTip.SetToolTip(this.cb_autoSaveBatch, resources.GetString("cb_autoSaveBatch.ToolTip"));
            this.cb_autoSaveBatch.UseVisualStyleBackColor = true;
            this.cb_autoSaveBatch.CheckedChanged += new System.EventHandler(this.cb_autoSaveBatch_CheckedChanged);
            // 
            // btn_sampleChangeCurveDataLoc
            // 
            resources.ApplyResources(this.btn_sampleChangeCurveDataLoc, "btn_sampleChangeCurveDataLoc");
            this.btn_sampleChangeCurveDataLoc.Name = "btn_sampleChangeCurveDataLoc";
            this.btn_sampleChangeCurveDataLoc.UseVisualStyleBackColor = true;
            this.btn_sampleChangeCurveDataLoc.Click += new System.EventHandler(this.btn_sampleChangeCurveDataLoc_Click);
            // 
            // btn_sampleChangeBatchLoc
            // 
            resources.ApplyResources(this.btn_sampleChangeBatchLoc, "btn_sampleChangeBatchLoc");
            this.btn_sampleChangeBatchLoc.Name = "btn_sampleChangeBatchLoc";
            this.btn_sampleChangeBatchLoc.UseVisualStyleBackColor = true;
            this.btn_sampleChangeBatchLoc.Click += new System.EventHandler(this.button16_Click);
            // 
            // cb_sampleSaveCurve
            // 
            resources.ApplyResources(this.cb_sampleSaveCurve, "cb_sampleSaveCurve");
            this.cb_sampleSaveCurve.Name = "cb_sampleSaveCurve";
            this.toolTip.SetToolTip(this.cb_sampleSaveCurve, resources.GetString("cb_sampleSaveCurve.ToolTip"));
            this.cb_sampleSaveCurve.UseVisualStyleBackColor = true;
            this.cb_sampleSaveCurve.CheckedChanged += new System.EventHandler(this.cb_sampleSaveCurve_CheckedChanged);
            // 
            // lbl_batchFilePath
            // 
            this.lbl_batchFilePath.AutoEllipsis = true;
            resources.ApplyResources(this.lbl_batchFilePath, "lbl_batchFilePath");
            this.lbl_batchFilePath.Name = "lbl_batchFilePath";
            // 
            // gb_AssCal
            // 
            this.gb_AssCal.Controls.Add(this.label41);
            this.gb_AssCal.Controls.Add(this.cb_whatToUpdate);
            this.gb_AssCal.Controls.Add(this.btn_updateCalInfo);
            this.gb_AssCal.Controls.Add(this.lbl_batchQ);
            this.gb_AssCal.Controls.Add(this.lbl_calFilePath);
            this.gb_AssCal.Controls.Add(this.lbl_batchRBDate);
            this.gb_AssCal.Controls.Add(this.label25);
            this.gb_AssCal.Controls.Add(this.lbl_batchCOD);
            this.gb_AssCal.Controls.Add(this.lbl_batchLED);
            this.gb_AssCal.Controls.Add(this.lbl_batchI);
            this.gb_AssCal.Controls.Add(this.lbl_batchC);
            this.gb_AssCal.Controls.Add(this.lbl_batchM);
            this.gb_AssCal.Controls.Add(this.label27);
            this.gb_AssCal.Controls.Add(this.lbl_batchCalDate);
            this.gb_AssCal.Controls.Add(this.lbl_currCalLED);
            this.gb_AssCal.Controls.Add(this.lbl_currCalC);
            this.gb_AssCal.Controls.Add(this.lbl_currCalDate);
            this.gb_AssCal.Controls.Add(this.lbl_currCalI);
            this.gb_AssCal.Controls.Add(this.lbl_currCalM);
            resources.ApplyResources(this.gb_AssCal, "gb_AssCal");
            this.gb_AssCal.Name = "gb_AssCal";
            this.gb_AssCal.TabStop = false;
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // cb_whatToUpdate
            // 
            this.cb_whatToUpdate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_whatToUpdate.FormattingEnabled = true;
            this.cb_whatToUpdate.Items.AddRange(new object[] {
            resources.GetString("cb_whatToUpdate.Items"),
            resources.GetString("cb_whatToUpdate.Items1"),
            resources.GetString("cb_whatToUpdate.Items2"),
            resources.GetString("cb_whatToUpdate.Items3")});
            resources.ApplyResources(this.cb_whatToUpdate, "cb_whatToUpdate");
            this.cb_whatToUpdate.Name = "cb_whatToUpdate";
            this.toolTip.SetToolTip(this.cb_whatToUpdate, resources.GetString("cb_whatToUpdate.ToolTip"));
            // 
            // btn_updateCalInfo
            // 
            resources.ApplyResources(this.btn_updateCalInfo, "btn_updateCalInfo");
            this.btn_updateCalInfo.Name = "btn_updateCalInfo";
            this.toolTip.SetToolTip(this.btn_updateCalInfo, resources.GetString("btn_updateCalInfo.ToolTip"));
            this.btn_updateCalInfo.UseVisualStyleBackColor = true;
            this.btn_updateCalInfo.Click += new System.EventHandler(this.button15_Click_1);
            // 
            // lbl_batchQ
            // 
            resources.ApplyResources(this.lbl_batchQ, "lbl_batchQ");
            this.lbl_batchQ.Name = "lbl_batchQ";
            // 
            // lbl_calFilePath
            // 
            resources.ApplyResources(this.lbl_calFilePath, "lbl_calFilePath");
            this.lbl_calFilePath.Name = "lbl_calFilePath";
            // 
            // lbl_batchRBDate
            // 
            resources.ApplyResources(this.lbl_batchRBDate, "lbl_batchRBDate");
            this.lbl_batchRBDate.Name = "lbl_batchRBDate";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // lbl_batchCOD
            // 
            resources.ApplyResources(this.lbl_batchCOD, "lbl_batchCOD");
            this.lbl_batchCOD.Name = "lbl_batchCOD";
            // 
            // lbl_batchLED
            // 
            resources.ApplyResources(this.lbl_batchLED, "lbl_batchLED");
            this.lbl_batchLED.Name = "lbl_batchLED";
            // 
            // lbl_batchI
            // 
            resources.ApplyResources(this.lbl_batchI, "lbl_batchI");
            this.lbl_batchI.Name = "lbl_batchI";
            // 
            // lbl_batchC
            // 
            resources.ApplyResources(this.lbl_batchC, "lbl_batchC");
            this.lbl_batchC.Name = "lbl_batchC";
            // 
            // lbl_batchM
            // 
            resources.ApplyResources(this.lbl_batchM, "lbl_batchM");
            this.lbl_batchM.Name = "lbl_batchM";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // lbl_batchCalDate
            // 
            resources.ApplyResources(this.lbl_batchCalDate, "lbl_batchCalDate");
            this.lbl_batchCalDate.Name = "lbl_batchCalDate";
            // 
            // lbl_currCalLED
            // 
            resources.ApplyResources(this.lbl_currCalLED, "lbl_currCalLED");
            this.lbl_currCalLED.Name = "lbl_currCalLED";
            // 
            // lbl_currCalC
            // 
            resources.ApplyResources(this.lbl_currCalC, "lbl_currCalC");
            this.lbl_currCalC.Name = "lbl_currCalC";
            // 
            // lbl_currCalDate
            // 
            resources.ApplyResources(this.lbl_currCalDate, "lbl_currCalDate");
            this.lbl_currCalDate.Name = "lbl_currCalDate";
            // 
            // lbl_currCalI
            // 
            resources.ApplyResources(this.lbl_currCalI, "lbl_currCalI");
            this.lbl_currCalI.Name = "lbl_currCalI";
            // 
            // lbl_currCalM
            // 
            resources.ApplyResources(this.lbl_currCalM, "lbl_currCalM");
            this.lbl_currCalM.Name = "lbl_currCalM";
            // 
            // gb_samSelectBatch
            // 
            this.gb_samSelectBatch.Controls.Add(this.btn_sampSaveBatch);
            this.gb_samSelectBatch.Controls.Add(this.cb_currentBatch);
            this.gb_samSelectBatch.Controls.Add(this.btn_sampLoadBatch);
            this.gb_samSelectBatch.Controls.Add(this.bt_newBatch);
            resources.ApplyResources(this.gb_samSelectBatch, "gb_samSelectBatch");
            this.gb_samSelectBatch.Name = "gb_samSelectBatch";
            this.gb_samSelectBatch.TabStop = false;
            // 
            // btn_sampSaveBatch
            // 
            resources.ApplyResources(this.btn_sampSaveBatch, "btn_sampSaveBatch");
            this.btn_sampSaveBatch.Name = "btn_sampSaveBatch";
            this.toolTip.SetToolTip(this.btn_sampSaveBatch, resources.GetString("btn_sampSaveBatch.ToolTip"));
            this.btn_sampSaveBatch.UseVisualStyleBackColor = true;
            this.btn_sampSaveBatch.Click += new System.EventHandler(this.btn_sampSaveBatch_Click);
            // 
            // cb_currentBatch
            // 
            this.cb_currentBatch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_currentBatch.FormattingEnabled = true;
            resources.ApplyResources(this.cb_currentBatch, "cb_currentBatch");
            this.cb_currentBatch.Name = "cb_currentBatch";
            this.toolTip.SetToolTip(this.cb_currentBatch, resources.GetString("cb_currentBatch.ToolTip"));
            this.cb_currentBatch.SelectionChangeCommitted += new System.EventHandler(this.cb_currentBatch_SelectionChangeCommitted);
            // 
            // btn_sampLoadBatch
            // 
            resources.ApplyResources(this.btn_sampLoadBatch, "btn_sampLoadBatch");
            this.btn_sampLoadBatch.Name = "btn_sampLoadBatch";
            this.toolTip.SetToolTip(this.btn_sampLoadBatch, resources.GetString("btn_sampLoadBatch.ToolTip"));
            this.btn_sampLoadBatch.UseVisualStyleBackColor = true;
            this.btn_sampLoadBatch.Click += new System.EventHandler(this.btn_sampLoadBatch_Click);
            // 
            // bt_newBatch
            // 
            resources.ApplyResources(this.bt_newBatch, "bt_newBatch");
            this.bt_newBatch.Name = "bt_newBatch";
            this.toolTip.SetToolTip(this.bt_newBatch, resources.GetString("bt_newBatch.ToolTip"));
            this.bt_newBatch.UseVisualStyleBackColor = true;
            this.bt_newBatch.Click += new System.EventHandler(this.button1_Click_3);
            // 
            // gb_BatchInfo
            // 
            this.gb_BatchInfo.Controls.Add(this.btn_updateBatchInfo);
            this.gb_BatchInfo.Controls.Add(this.label17);
            this.gb_BatchInfo.Controls.Add(this.tb_batchID);
            this.gb_BatchInfo.Controls.Add(this.label33);
            this.gb_BatchInfo.Controls.Add(this.label37);
            this.gb_BatchInfo.Controls.Add(this.tb_operator);
            this.gb_BatchInfo.Controls.Add(this.rtb_Notes);
            resources.ApplyResources(this.gb_BatchInfo, "gb_BatchInfo");
            this.gb_BatchInfo.Name = "gb_BatchInfo";
            this.gb_BatchInfo.TabStop = false;
            // 
            // btn_updateBatchInfo
            // 
            resources.ApplyResources(this.btn_updateBatchInfo, "btn_updateBatchInfo");
            this.btn_updateBatchInfo.Name = "btn_updateBatchInfo";
            this.toolTip.SetToolTip(this.btn_updateBatchInfo, resources.GetString("btn_updateBatchInfo.ToolTip"));
            this.btn_updateBatchInfo.UseVisualStyleBackColor = true;
            this.btn_updateBatchInfo.Click += new System.EventHandler(this.button1_Click_4);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // tb_batchID
            // 
            resources.ApplyResources(this.tb_batchID, "tb_batchID");
            this.tb_batchID.Name = "tb_batchID";
            this.toolTip.SetToolTip(this.tb_batchID, resources.GetString("tb_batchID.ToolTip"));
            this.tb_batchID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_batchID_KeyPress);
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // tb_operator
            // 
            resources.ApplyResources(this.tb_operator, "tb_operator");
            this.tb_operator.Name = "tb_operator";
            this.toolTip.SetToolTip(this.tb_operator, resources.GetString("tb_operator.ToolTip"));
            // 
            // rtb_Notes
            // 
            resources.ApplyResources(this.rtb_Notes, "rtb_Notes");
            this.rtb_Notes.Name = "rtb_Notes";
            this.toolTip.SetToolTip(this.rtb_Notes, resources.GetString("rtb_Notes.ToolTip"));
            // 
            // gb_sampleConfig
            // 
            this.gb_sampleConfig.Controls.Add(this.nud_DF);
            this.gb_sampleConfig.Controls.Add(this.lbl_DF);
            this.gb_sampleConfig.Controls.Add(this.lbl_badChar);
            this.gb_sampleConfig.Controls.Add(this.ud_samplePrePrimeB);
            this.gb_sampleConfig.Controls.Add(this.label20);
            this.gb_sampleConfig.Controls.Add(this.ud_samplePrePrime);
            this.gb_sampleConfig.Controls.Add(this.label43);
            this.gb_sampleConfig.Controls.Add(this.label42);
            this.gb_sampleConfig.Controls.Add(this.tb_sampleID);
            this.gb_sampleConfig.Controls.Add(this.ud_replicates);
            this.gb_sampleConfig.Controls.Add(this.label26);
            resources.ApplyResources(this.gb_sampleConfig, "gb_sampleConfig");
            this.gb_sampleConfig.Name = "gb_sampleConfig";
            this.gb_sampleConfig.TabStop = false;
            // 
            // nud_DF
            // 
            this.nud_DF.DecimalPlaces = 3;
            resources.ApplyResources(this.nud_DF, "nud_DF");
            this.nud_DF.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nud_DF.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nud_DF.Name = "nud_DF";
            this.toolTip.SetToolTip(this.nud_DF, resources.GetString("nud_DF.ToolTip"));
            this.nud_DF.Value = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            // 
            // lbl_DF
            // 
            resources.ApplyResources(this.lbl_DF, "lbl_DF");
            this.lbl_DF.Name = "lbl_DF";
            // 
            // lbl_badChar
            // 
            resources.ApplyResources(this.lbl_badChar, "lbl_badChar");
            this.lbl_badChar.Name = "lbl_badChar";
            // 
            // ud_samplePrePrimeB
            // 
            resources.ApplyResources(this.ud_samplePrePrimeB, "ud_samplePrePrimeB");
            this.ud_samplePrePrimeB.Name = "ud_samplePrePrimeB";
            this.toolTip.SetToolTip(this.ud_samplePrePrimeB, resources.GetString("ud_samplePrePrimeB.ToolTip"));
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // ud_samplePrePrime
            // 
            resources.ApplyResources(this.ud_samplePrePrime, "ud_samplePrePrime");
            this.ud_samplePrePrime.Name = "ud_samplePrePrime";
            this.toolTip.SetToolTip(this.ud_samplePrePrime, resources.GetString("ud_samplePrePrime.ToolTip"));
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // tb_sampleID
            // 
            resources.ApplyResources(this.tb_sampleID, "tb_sampleID");
            this.tb_sampleID.Name = "tb_sampleID";
            this.toolTip.SetToolTip(this.tb_sampleID, resources.GetString("tb_sampleID.ToolTip"));
            this.tb_sampleID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_sampleID_KeyPress);
            // 
            // ud_replicates
            // 
            resources.ApplyResources(this.ud_replicates, "ud_replicates");
            this.ud_replicates.Name = "ud_replicates";
            this.toolTip.SetToolTip(this.ud_replicates, resources.GetString("ud_replicates.ToolTip"));
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // b_sampleCan
            // 
            this.b_sampleCan.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.b_sampleCan, "b_sampleCan");
            this.b_sampleCan.ForeColor = System.Drawing.Color.Crimson;
            this.b_sampleCan.Name = "b_sampleCan";
            this.toolTip.SetToolTip(this.b_sampleCan, resources.GetString("b_sampleCan.ToolTip"));
            this.b_sampleCan.UseVisualStyleBackColor = true;
            this.b_sampleCan.Click += new System.EventHandler(this.b_sampleCan_Click);
            // 
            // gb_sampleStatus
            // 
            this.gb_sampleStatus.Controls.Add(this.lbl_sampleStatus);
            resources.ApplyResources(this.gb_sampleStatus, "gb_sampleStatus");
            this.gb_sampleStatus.Name = "gb_sampleStatus";
            this.gb_sampleStatus.TabStop = false;
            // 
            // lbl_sampleStatus
            // 
            resources.ApplyResources(this.lbl_sampleStatus, "lbl_sampleStatus");
            this.lbl_sampleStatus.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.lbl_sampleStatus.ForeColor = System.Drawing.Color.White;
            this.lbl_sampleStatus.Name = "lbl_sampleStatus";
            // 
            // b_sampleStart
            // 
            this.b_sampleStart.BackColor = System.Drawing.Color.MediumSeaGreen;
            resources.ApplyResources(this.b_sampleStart, "b_sampleStart");
            this.b_sampleStart.ForeColor = System.Drawing.Color.MediumSeaGreen;
            this.b_sampleStart.Name = "b_sampleStart";
            this.toolTip.SetToolTip(this.b_sampleStart, resources.GetString("b_sampleStart.ToolTip"));
            this.b_sampleStart.UseVisualStyleBackColor = true;
            this.b_sampleStart.Click += new System.EventHandler(this.b_sampleStart_Click);
            // 
            // tp_Reports
            // 
            this.tp_Reports.Controls.Add(this.btn_saveSampleTableFormat);
            this.tp_Reports.Controls.Add(this.btn_editSampleTableLayout);
            this.tp_Reports.Controls.Add(this.b_RBCTCB);
            this.tp_Reports.Controls.Add(this.dgv_samples);
            this.tp_Reports.Controls.Add(this.b_RBSTCSV);
            this.tp_Reports.Controls.Add(this.gb_reportSelection);
            resources.ApplyResources(this.tp_Reports, "tp_Reports");
            this.tp_Reports.Name = "tp_Reports";
            this.tp_Reports.UseVisualStyleBackColor = true;
            // 
            // btn_saveSampleTableFormat
            // 
            resources.ApplyResources(this.btn_saveSampleTableFormat, "btn_saveSampleTableFormat");
            this.btn_saveSampleTableFormat.Name = "btn_saveSampleTableFormat";
            this.toolTip.SetToolTip(this.btn_saveSampleTableFormat, resources.GetString("btn_saveSampleTableFormat.ToolTip"));
            this.btn_saveSampleTableFormat.UseVisualStyleBackColor = true;
            this.btn_saveSampleTableFormat.Click += new System.EventHandler(this.btn_saveSampleTableFormat_Click);
            // 
            // btn_editSampleTableLayout
            // 
            resources.ApplyResources(this.btn_editSampleTableLayout, "btn_editSampleTableLayout");
            this.btn_editSampleTableLayout.Name = "btn_editSampleTableLayout";
            this.toolTip.SetToolTip(this.btn_editSampleTableLayout, resources.GetString("btn_editSampleTableLayout.ToolTip"));
            this.btn_editSampleTableLayout.UseVisualStyleBackColor = true;
            this.btn_editSampleTableLayout.Click += new System.EventHandler(this.button5_Click_1);
            // 
            // b_RBCTCB
            // 
            resources.ApplyResources(this.b_RBCTCB, "b_RBCTCB");
            this.b_RBCTCB.Name = "b_RBCTCB";
            this.b_RBCTCB.UseVisualStyleBackColor = true;
            this.b_RBCTCB.Click += new System.EventHandler(this.b_RBCTCB_Click);
            // 
            // dgv_samples
            // 
            this.dgv_samples.AllowUserToAddRows = false;
            this.dgv_samples.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgv_samples, "dgv_samples");
            this.dgv_samples.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_samples.Name = "dgv_samples";
            this.dgv_samples.RowHeadersVisible = false;
            this.dgv_samples.RowTemplate.Height = 24;
            this.dgv_samples.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_samples_CellValueChanged);
            // 
            // b_RBSTCSV
            // 
            resources.ApplyResources(this.b_RBSTCSV, "b_RBSTCSV");
            this.b_RBSTCSV.Name = "b_RBSTCSV";
            this.b_RBSTCSV.UseVisualStyleBackColor = true;
            this.b_RBSTCSV.Click += new System.EventHandler(this.b_RBSTCSV_Click);
            // 
            // gb_reportSelection
            // 
            this.gb_reportSelection.Controls.Add(this.gb_AssCalReport);
            this.gb_reportSelection.Controls.Add(this.lbl_ReportOperator);
            this.gb_reportSelection.Controls.Add(this.groupBox5);
            this.gb_reportSelection.Controls.Add(this.label46);
            this.gb_reportSelection.Controls.Add(this.btn_sampRepLoadBatch);
            this.gb_reportSelection.Controls.Add(this.cb_loadFromMem);
            this.gb_reportSelection.Controls.Add(this.btn_sampRepSaveBatch);
            this.gb_reportSelection.Controls.Add(this.button19);
            resources.ApplyResources(this.gb_reportSelection, "gb_reportSelection");
            this.gb_reportSelection.Name = "gb_reportSelection";
            this.gb_reportSelection.TabStop = false;
            // 
            // gb_AssCalReport
            // 
            this.gb_AssCalReport.Controls.Add(this.lbl_sensorNum);
            this.gb_AssCalReport.Controls.Add(this.label5);
            this.gb_AssCalReport.Controls.Add(this.label24);
            this.gb_AssCalReport.Controls.Add(this.lbl_ReportQ);
            this.gb_AssCalReport.Controls.Add(this.label34);
            this.gb_AssCalReport.Controls.Add(this.cb_AssCalList);
            this.gb_AssCalReport.Controls.Add(this.lbl_ReportRBDate);
            this.gb_AssCalReport.Controls.Add(this.label30);
            this.gb_AssCalReport.Controls.Add(this.label47);
            this.gb_AssCalReport.Controls.Add(this.lbl_ReportSN);
            this.gb_AssCalReport.Controls.Add(this.lbl_ReportCOD);
            this.gb_AssCalReport.Controls.Add(this.lbl_ReportLED);
            this.gb_AssCalReport.Controls.Add(this.lbl_ReportI);
            this.gb_AssCalReport.Controls.Add(this.label44);
            this.gb_AssCalReport.Controls.Add(this.lbl_ReportC);
            this.gb_AssCalReport.Controls.Add(this.lbl_ReportM);
            this.gb_AssCalReport.Controls.Add(this.lbl_ReportCalDate);
            this.gb_AssCalReport.Controls.Add(this.label31);
            this.gb_AssCalReport.Controls.Add(this.label32);
            this.gb_AssCalReport.Controls.Add(this.label35);
            this.gb_AssCalReport.Controls.Add(this.label36);
            this.gb_AssCalReport.Controls.Add(this.label38);
            resources.ApplyResources(this.gb_AssCalReport, "gb_AssCalReport");
            this.gb_AssCalReport.Name = "gb_AssCalReport";
            this.gb_AssCalReport.TabStop = false;
            // 
            // lbl_sensorNum
            // 
            resources.ApplyResources(this.lbl_sensorNum, "lbl_sensorNum");
            this.lbl_sensorNum.Name = "lbl_sensorNum";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // lbl_ReportQ
            // 
            resources.ApplyResources(this.lbl_ReportQ, "lbl_ReportQ");
            this.lbl_ReportQ.Name = "lbl_ReportQ";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // cb_AssCalList
            // 
            this.cb_AssCalList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_AssCalList.FormattingEnabled = true;
            resources.ApplyResources(this.cb_AssCalList, "cb_AssCalList");
            this.cb_AssCalList.Name = "cb_AssCalList";
            this.toolTip.SetToolTip(this.cb_AssCalList, resources.GetString("cb_AssCalList.ToolTip"));
            this.cb_AssCalList.SelectedIndexChanged += new System.EventHandler(this.cb_AssCalList_SelectedIndexChanged);
            // 
            // lbl_ReportRBDate
            // 
            resources.ApplyResources(this.lbl_ReportRBDate, "lbl_ReportRBDate");
            this.lbl_ReportRBDate.Name = "lbl_ReportRBDate";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // lbl_ReportSN
            // 
            resources.ApplyResources(this.lbl_ReportSN, "lbl_ReportSN");
            this.lbl_ReportSN.Name = "lbl_ReportSN";
            // 
            // lbl_ReportCOD
            // 
            resources.ApplyResources(this.lbl_ReportCOD, "lbl_ReportCOD");
            this.lbl_ReportCOD.Name = "lbl_ReportCOD";
            // 
            // lbl_ReportLED
            // 
            resources.ApplyResources(this.lbl_ReportLED, "lbl_ReportLED");
            this.lbl_ReportLED.Name = "lbl_ReportLED";
            // 
            // lbl_ReportI
            // 
            resources.ApplyResources(this.lbl_ReportI, "lbl_ReportI");
            this.lbl_ReportI.Name = "lbl_ReportI";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // lbl_ReportC
            // 
            resources.ApplyResources(this.lbl_ReportC, "lbl_ReportC");
            this.lbl_ReportC.Name = "lbl_ReportC";
            // 
            // lbl_ReportM
            // 
            resources.ApplyResources(this.lbl_ReportM, "lbl_ReportM");
            this.lbl_ReportM.Name = "lbl_ReportM";
            // 
            // lbl_ReportCalDate
            // 
            resources.ApplyResources(this.lbl_ReportCalDate, "lbl_ReportCalDate");
            this.lbl_ReportCalDate.Name = "lbl_ReportCalDate";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // lbl_ReportOperator
            // 
            resources.ApplyResources(this.lbl_ReportOperator, "lbl_ReportOperator");
            this.lbl_ReportOperator.AutoEllipsis = true;
            this.lbl_ReportOperator.Name = "lbl_ReportOperator";
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.lbl_ReportNotes);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // lbl_ReportNotes
            // 
            resources.ApplyResources(this.lbl_ReportNotes, "lbl_ReportNotes");
            this.lbl_ReportNotes.Name = "lbl_ReportNotes";
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // btn_sampRepLoadBatch
            // 
            resources.ApplyResources(this.btn_sampRepLoadBatch, "btn_sampRepLoadBatch");
            this.btn_sampRepLoadBatch.Name = "btn_sampRepLoadBatch";
            this.toolTip.SetToolTip(this.btn_sampRepLoadBatch, resources.GetString("btn_sampRepLoadBatch.ToolTip"));
            this.btn_sampRepLoadBatch.UseVisualStyleBackColor = true;
            this.btn_sampRepLoadBatch.Click += new System.EventHandler(this.btn_sampRepLoadBatch_Click);
            // 
            // cb_loadFromMem
            // 
            this.cb_loadFromMem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_loadFromMem.FormattingEnabled = true;
            resources.ApplyResources(this.cb_loadFromMem, "cb_loadFromMem");
            this.cb_loadFromMem.Name = "cb_loadFromMem";
            this.toolTip.SetToolTip(this.cb_loadFromMem, resources.GetString("cb_loadFromMem.ToolTip"));
            this.cb_loadFromMem.SelectedIndexChanged += new System.EventHandler(this.cb_loadFromMem_SelectedIndexChanged);
            this.cb_loadFromMem.SelectionChangeCommitted += new System.EventHandler(this.cb_loadFromMem_SelectionChangeCommitted);
            // 
            // btn_sampRepSaveBatch
            // 
            resources.ApplyResources(this.btn_sampRepSaveBatch, "btn_sampRepSaveBatch");
            this.btn_sampRepSaveBatch.Name = "btn_sampRepSaveBatch";
            this.toolTip.SetToolTip(this.btn_sampRepSaveBatch, resources.GetString("btn_sampRepSaveBatch.ToolTip"));
            this.btn_sampRepSaveBatch.UseVisualStyleBackColor = true;
            this.btn_sampRepSaveBatch.Click += new System.EventHandler(this.btn_sampRepSaveBatch_Click);
            // 
            // button19
            // 
            resources.ApplyResources(this.button19, "button19");
            this.button19.Name = "button19";
            this.toolTip.SetToolTip(this.button19, resources.GetString("button19.ToolTip"));
            this.button19.UseVisualStyleBackColor = true;
            this.button19.Click += new System.EventHandler(this.button19_Click);
            // 
            // tp_LivePlot
            // 
            this.tp_LivePlot.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.tp_LivePlot, "tp_LivePlot");
            this.tp_LivePlot.Name = "tp_LivePlot";
            this.tp_LivePlot.UseVisualStyleBackColor = true;
            this.tp_LivePlot.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gb_plot2);
            this.panel1.Controls.Add(this.gb_plot1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // gb_plot2
            // 
            this.gb_plot2.Controls.Add(this.label40);
            this.gb_plot2.Controls.Add(this.label1);
            this.gb_plot2.Controls.Add(this.btn_plotSave);
            this.gb_plot2.Controls.Add(this.label52);
            this.gb_plot2.Controls.Add(this.ud_ItermMax);
            this.gb_plot2.Controls.Add(this.cb_autoScroll);
            this.gb_plot2.Controls.Add(this.lbl_pointNum);
            this.gb_plot2.Controls.Add(this.ud_plotWindo);
            this.gb_plot2.Controls.Add(this.ud_noisePlot);
            this.gb_plot2.Controls.Add(this.label50);
            this.gb_plot2.Controls.Add(this.cb_setPoint);
            this.gb_plot2.Controls.Add(this.cb_noiseZoom);
            resources.ApplyResources(this.gb_plot2, "gb_plot2");
            this.gb_plot2.Name = "gb_plot2";
            this.gb_plot2.TabStop = false;
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btn_plotSave
            // 
            resources.ApplyResources(this.btn_plotSave, "btn_plotSave");
            this.btn_plotSave.Name = "btn_plotSave";
            this.btn_plotSave.UseVisualStyleBackColor = true;
            this.btn_plotSave.Click += new System.EventHandler(this.button10_Click_1);
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            // 
            // ud_ItermMax
            // 
            resources.ApplyResources(this.ud_ItermMax, "ud_ItermMax");
            this.ud_ItermMax.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ud_ItermMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ud_ItermMax.Name = "ud_ItermMax";
            this.toolTip.SetToolTip(this.ud_ItermMax, resources.GetString("ud_ItermMax.ToolTip"));
            this.ud_ItermMax.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.ud_ItermMax.ValueChanged += new System.EventHandler(this.ud_ItermMax_ValueChanged);
            // 
            // cb_autoScroll
            // 
            resources.ApplyResources(this.cb_autoScroll, "cb_autoScroll");
            this.cb_autoScroll.Checked = true;
            this.cb_autoScroll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_autoScroll.Name = "cb_autoScroll";
            this.cb_autoScroll.UseVisualStyleBackColor = true;
            // 
            // lbl_pointNum
            // 
            resources.ApplyResources(this.lbl_pointNum, "lbl_pointNum");
            this.lbl_pointNum.Name = "lbl_pointNum";
            // 
            // ud_plotWindo
            // 
            resources.ApplyResources(this.ud_plotWindo, "ud_plotWindo");
            this.ud_plotWindo.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.ud_plotWindo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ud_plotWindo.Name = "ud_plotWindo";
            this.toolTip.SetToolTip(this.ud_plotWindo, resources.GetString("ud_plotWindo.ToolTip"));
            this.ud_plotWindo.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.ud_plotWindo.ValueChanged += new System.EventHandler(this.ud_plotWindo_ValueChanged);
            // 
            // ud_noisePlot
            // 
            resources.ApplyResources(this.ud_noisePlot, "ud_noisePlot");
            this.ud_noisePlot.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ud_noisePlot.Name = "ud_noisePlot";
            this.toolTip.SetToolTip(this.ud_noisePlot, resources.GetString("ud_noisePlot.ToolTip"));
            this.ud_noisePlot.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            // 
            // cb_setPoint
            // 
            resources.ApplyResources(this.cb_setPoint, "cb_setPoint");
            this.cb_setPoint.Checked = true;
            this.cb_setPoint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_setPoint.Name = "cb_setPoint";
            this.toolTip.SetToolTip(this.cb_setPoint, resources.GetString("cb_setPoint.ToolTip"));
            this.cb_setPoint.UseVisualStyleBackColor = true;
            this.cb_setPoint.CheckedChanged += new System.EventHandler(this.cb_setPoint_CheckedChanged);
            // 
            // cb_noiseZoom
            // 
            resources.ApplyResources(this.cb_noiseZoom, "cb_noiseZoom");
            this.cb_noiseZoom.Name = "cb_noiseZoom";
            this.toolTip.SetToolTip(this.cb_noiseZoom, resources.GetString("cb_noiseZoom.ToolTip"));
            this.cb_noiseZoom.UseVisualStyleBackColor = true;
            this.cb_noiseZoom.CheckedChanged += new System.EventHandler(this.cb_noiseZoom_CheckedChanged);
            // 
            // gb_plot1
            // 
            this.gb_plot1.Controls.Add(this.text_diWdt);
            this.gb_plot1.Controls.Add(this.txt_timeCurve);
            this.gb_plot1.Controls.Add(this.txt_timeTotal);
            this.gb_plot1.Controls.Add(this.txt_Iterm);
            this.gb_plot1.Controls.Add(this.txt_LED);
            this.gb_plot1.Controls.Add(this.label53);
            this.gb_plot1.Controls.Add(this.txt_stage);
            this.gb_plot1.Controls.Add(this.label28);
            this.gb_plot1.Controls.Add(this.txt_port);
            this.gb_plot1.Controls.Add(this.label48);
            this.gb_plot1.Controls.Add(this.label45);
            this.gb_plot1.Controls.Add(this.label49);
            this.gb_plot1.Controls.Add(this.label51);
            resources.ApplyResources(this.gb_plot1, "gb_plot1");
            this.gb_plot1.Name = "gb_plot1";
            this.gb_plot1.TabStop = false;
            // 
            // text_diWdt
            // 
            resources.ApplyResources(this.text_diWdt, "text_diWdt");
            this.text_diWdt.Name = "text_diWdt";
            this.text_diWdt.ReadOnly = true;
            this.toolTip.SetToolTip(this.text_diWdt, resources.GetString("text_diWdt.ToolTip"));
            // 
            // txt_timeCurve
            // 
            resources.ApplyResources(this.txt_timeCurve, "txt_timeCurve");
            this.txt_timeCurve.Name = "txt_timeCurve";
            this.txt_timeCurve.ReadOnly = true;
            this.toolTip.SetToolTip(this.txt_timeCurve, resources.GetString("txt_timeCurve.ToolTip"));
            // 
            // txt_timeTotal
            // 
            resources.ApplyResources(this.txt_timeTotal, "txt_timeTotal");
            this.txt_timeTotal.Name = "txt_timeTotal";
            this.txt_timeTotal.ReadOnly = true;
            this.toolTip.SetToolTip(this.txt_timeTotal, resources.GetString("txt_timeTotal.ToolTip"));
            // 
            // txt_Iterm
            // 
            resources.ApplyResources(this.txt_Iterm, "txt_Iterm");
            this.txt_Iterm.Name = "txt_Iterm";
            this.txt_Iterm.ReadOnly = true;
            this.toolTip.SetToolTip(this.txt_Iterm, resources.GetString("txt_Iterm.ToolTip"));
            // 
            // txt_LED
            // 
            resources.ApplyResources(this.txt_LED, "txt_LED");
            this.txt_LED.Name = "txt_LED";
            this.txt_LED.ReadOnly = true;
            this.toolTip.SetToolTip(this.txt_LED, resources.GetString("txt_LED.ToolTip"));
            // 
            // label53
            // 
            resources.ApplyResources(this.label53, "label53");
            this.label53.Name = "label53";
            // 
            // txt_stage
            // 
            resources.ApplyResources(this.txt_stage, "txt_stage");
            this.txt_stage.Name = "txt_stage";
            this.txt_stage.ReadOnly = true;
            this.toolTip.SetToolTip(this.txt_stage, resources.GetString("txt_stage.ToolTip"));
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // txt_port
            // 
            resources.ApplyResources(this.txt_port, "txt_port");
            this.txt_port.Name = "txt_port";
            this.txt_port.ReadOnly = true;
            this.toolTip.SetToolTip(this.txt_port, resources.GetString("txt_port.ToolTip"));
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.btn_livePlotClearEx);
            this.panel2.Controls.Add(this.btn_livePlotLoadEx);
            this.panel2.Controls.Add(this.chart_main);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbl_mousePosition);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lbl_mousePosition
            // 
            resources.ApplyResources(this.lbl_mousePosition, "lbl_mousePosition");
            this.lbl_mousePosition.Name = "lbl_mousePosition";
            // 
            // btn_livePlotClearEx
            // 
            resources.ApplyResources(this.btn_livePlotClearEx, "btn_livePlotClearEx");
            this.btn_livePlotClearEx.Name = "btn_livePlotClearEx";
            this.btn_livePlotClearEx.UseVisualStyleBackColor = true;
            this.btn_livePlotClearEx.Click += new System.EventHandler(this.btn_livePlotClearEx_Click);
            // 
            // btn_livePlotLoadEx
            // 
            resources.ApplyResources(this.btn_livePlotLoadEx, "btn_livePlotLoadEx");
            this.btn_livePlotLoadEx.Name = "btn_livePlotLoadEx";
            this.btn_livePlotLoadEx.UseVisualStyleBackColor = true;
            this.btn_livePlotLoadEx.Click += new System.EventHandler(this.button6_Click_1);
            // 
            // chart_main
            // 
            resources.ApplyResources(this.chart_main, "chart_main");
            this.chart_main.BackSecondaryColor = System.Drawing.Color.White;
            chartArea1.AxisX.InterlacedColor = System.Drawing.Color.Gold;
            chartArea1.AxisX.LineColor = System.Drawing.Color.Gold;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gold;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.Gold;
            chartArea1.AxisX.ScaleBreakStyle.LineColor = System.Drawing.Color.Empty;
            chartArea1.AxisX.ScrollBar.BackColor = System.Drawing.SystemColors.ActiveBorder;
            chartArea1.AxisX.ScrollBar.ButtonColor = System.Drawing.SystemColors.ActiveBorder;
            chartArea1.AxisX.ScrollBar.LineColor = System.Drawing.SystemColors.ControlDark;
            chartArea1.AxisX.Title = "Time (s)";
            chartArea1.AxisY.InterlacedColor = System.Drawing.Color.Gold;
            chartArea1.AxisY.LineColor = System.Drawing.Color.Gold;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gold;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.Gold;
            chartArea1.AxisY.Title = "I Work (µA)";
            chartArea1.BackColor = System.Drawing.Color.Black;
            chartArea1.BackSecondaryColor = System.Drawing.Color.White;
            chartArea1.BorderColor = System.Drawing.Color.White;
            chartArea1.Name = "ChartArea1";
            this.chart_main.ChartAreas.Add(chartArea1);
            this.chart_main.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chart_main.Name = "chart_main";
            series_main.ChartArea = "ChartArea1";
            series_main.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StepLine;
            series_main.Color = System.Drawing.SystemColors.ActiveCaption;
            series_main.IsVisibleInLegend = false;
            series_main.Legend = "Legend1";
            series_main.MarkerBorderWidth = 5;
            series_main.Name = "series_main";
            dataPoint1.BorderWidth = 2;
            dataPoint1.MarkerBorderWidth = 7;
            dataPoint1.MarkerSize = 7;
            series_main.Points.Add(dataPoint1);
            series_zoom.ChartArea = "ChartArea1";
            series_zoom.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StepLine;
            series_zoom.Color = System.Drawing.SystemColors.ActiveCaption;
            series_zoom.Enabled = false;
            series_zoom.Name = "series_zoom";
            this.chart_main.Series.Add(series_main);
            this.chart_main.Series.Add(series_zoom);
            this.chart_main.TextAntiAliasingQuality = System.Windows.Forms.DataVisualization.Charting.TextAntiAliasingQuality.SystemDefault;
            this.chart_main.AxisScrollBarClicked += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ScrollBarEventArgs>(this.chart_main_AxisScrollBarClicked);
            this.chart_main.Paint += new System.Windows.Forms.PaintEventHandler(this.chart_main_Paint);
            this.chart_main.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chart_main_MouseClick);
            this.chart_main.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart_main_MouseMove);
            // 
            // tp_Settings
            // 
            this.tp_Settings.Controls.Add(this.btn_pecod_settingsGetParams);
            this.tp_Settings.Controls.Add(this.btn_loadParamsFromFile);
            this.tp_Settings.Controls.Add(this.button15);
            this.tp_Settings.Controls.Add(this.tabControl_pecodParams);
            resources.ApplyResources(this.tp_Settings, "tp_Settings");
            this.tp_Settings.Name = "tp_Settings";
            this.tp_Settings.UseVisualStyleBackColor = true;
            // 
            // btn_pecod_settingsGetParams
            // 
            resources.ApplyResources(this.btn_pecod_settingsGetParams, "btn_pecod_settingsGetParams");
            this.btn_pecod_settingsGetParams.Name = "btn_pecod_settingsGetParams";
            this.btn_pecod_settingsGetParams.UseVisualStyleBackColor = true;
            this.btn_pecod_settingsGetParams.Click += new System.EventHandler(this.btn_pecod_settingsGetParams_Click);
            // 
            // btn_loadParamsFromFile
            // 
            resources.ApplyResources(this.btn_loadParamsFromFile, "btn_loadParamsFromFile");
            this.btn_loadParamsFromFile.Name = "btn_loadParamsFromFile";
            this.btn_loadParamsFromFile.UseVisualStyleBackColor = true;
            this.btn_loadParamsFromFile.Click += new System.EventHandler(this.button12_Click_2);
            // 
            // button15
            // 
            resources.ApplyResources(this.button15, "button15");
            this.button15.Name = "button15";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // tabControl_pecodParams
            // 
            resources.ApplyResources(this.tabControl_pecodParams, "tabControl_pecodParams");
            this.tabControl_pecodParams.Controls.Add(this.tabPage10);
            this.tabControl_pecodParams.Controls.Add(this.tabPage12);
            this.tabControl_pecodParams.Name = "tabControl_pecodParams";
            this.tabControl_pecodParams.SelectedIndex = 0;
            this.tabControl_pecodParams.SelectedIndexChanged += new System.EventHandler(this.tabControl_pecodParams_SelectedIndexChanged);
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.lbl_commonSerial);
            this.tabPage10.Controls.Add(this.label6);
            this.tabPage10.Controls.Add(this.btn_UpdateSerial);
            this.tabPage10.Controls.Add(this.btn_pecod_updateDate);
            this.tabPage10.Controls.Add(this.nud_pecod_targItem);
            this.tabPage10.Controls.Add(this.label2);
            this.tabPage10.Controls.Add(this.gb_pecod_settingsDate);
            this.tabPage10.Controls.Add(this.gb_pecod_settingsReagent);
            resources.ApplyResources(this.tabPage10, "tabPage10");
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.UseVisualStyleBackColor = true;
            this.tabPage10.Click += new System.EventHandler(this.tabPage10_Click);
            // 
            // lbl_commonSerial
            // 
            resources.ApplyResources(this.lbl_commonSerial, "lbl_commonSerial");
            this.lbl_commonSerial.Name = "lbl_commonSerial";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btn_UpdateSerial
            // 
            resources.ApplyResources(this.btn_UpdateSerial, "btn_UpdateSerial");
            this.btn_UpdateSerial.Name = "btn_UpdateSerial";
            this.btn_UpdateSerial.UseVisualStyleBackColor = true;
            this.btn_UpdateSerial.Click += new System.EventHandler(this.btn_UpdateSerial_Click);
            // 
            // btn_pecod_updateDate
            // 
            resources.ApplyResources(this.btn_pecod_updateDate, "btn_pecod_updateDate");
            this.btn_pecod_updateDate.Name = "btn_pecod_updateDate";
            this.btn_pecod_updateDate.UseVisualStyleBackColor = true;
            this.btn_pecod_updateDate.Click += new System.EventHandler(this.btn_pecod_updateDate_Click);
            // 
            // nud_pecod_targItem
            // 
            this.nud_pecod_targItem.DecimalPlaces = 1;
            resources.ApplyResources(this.nud_pecod_targItem, "nud_pecod_targItem");
            this.nud_pecod_targItem.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nud_pecod_targItem.Name = "nud_pecod_targItem";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // gb_pecod_settingsDate
            // 
            this.gb_pecod_settingsDate.Controls.Add(this.lbl_PC_Date);
            this.gb_pecod_settingsDate.Controls.Add(this.label4);
            this.gb_pecod_settingsDate.Controls.Add(this.label21);
            this.gb_pecod_settingsDate.Controls.Add(this.lbl_Date);
            this.gb_pecod_settingsDate.Controls.Add(this.btn_pecod_date);
            resources.ApplyResources(this.gb_pecod_settingsDate, "gb_pecod_settingsDate");
            this.gb_pecod_settingsDate.Name = "gb_pecod_settingsDate";
            this.gb_pecod_settingsDate.TabStop = false;
            // 
            // lbl_PC_Date
            // 
            resources.ApplyResources(this.lbl_PC_Date, "lbl_PC_Date");
            this.lbl_PC_Date.Name = "lbl_PC_Date";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // lbl_Date
            // 
            resources.ApplyResources(this.lbl_Date, "lbl_Date");
            this.lbl_Date.Name = "lbl_Date";
            // 
            // btn_pecod_date
            // 
            resources.ApplyResources(this.btn_pecod_date, "btn_pecod_date");
            this.btn_pecod_date.Name = "btn_pecod_date";
            this.btn_pecod_date.UseVisualStyleBackColor = true;
            this.btn_pecod_date.Click += new System.EventHandler(this.btn_pecod_date_Click);
            // 
            // gb_pecod_settingsReagent
            // 
            this.gb_pecod_settingsReagent.Controls.Add(this.lb_reagentPackMode);
            this.gb_pecod_settingsReagent.Controls.Add(this.label56);
            this.gb_pecod_settingsReagent.Controls.Add(this.button11);
            this.gb_pecod_settingsReagent.Controls.Add(this.combo_pecod_precision);
            this.gb_pecod_settingsReagent.Controls.Add(this.label58);
            this.gb_pecod_settingsReagent.Controls.Add(this.cb_Reagent);
            resources.ApplyResources(this.gb_pecod_settingsReagent, "gb_pecod_settingsReagent");
            this.gb_pecod_settingsReagent.Name = "gb_pecod_settingsReagent";
            this.gb_pecod_settingsReagent.TabStop = false;
            // 
            // lb_reagentPackMode
            // 
            this.lb_reagentPackMode.FormattingEnabled = true;
            resources.ApplyResources(this.lb_reagentPackMode, "lb_reagentPackMode");
            this.lb_reagentPackMode.Items.AddRange(new object[] {
            resources.GetString("lb_reagentPackMode.Items"),
            resources.GetString("lb_reagentPackMode.Items1"),
            resources.GetString("lb_reagentPackMode.Items2"),
            resources.GetString("lb_reagentPackMode.Items3"),
            resources.GetString("lb_reagentPackMode.Items4"),
            resources.GetString("lb_reagentPackMode.Items5"),
            resources.GetString("lb_reagentPackMode.Items6")});
            this.lb_reagentPackMode.Name = "lb_reagentPackMode";
            // 
            // label56
            // 
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            // 
            // button11
            // 
            resources.ApplyResources(this.button11, "button11");
            this.button11.Name = "button11";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click_2);
            // 
            // combo_pecod_precision
            // 
            this.combo_pecod_precision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_pecod_precision.FormattingEnabled = true;
            this.combo_pecod_precision.Items.AddRange(new object[] {
            resources.GetString("combo_pecod_precision.Items"),
            resources.GetString("combo_pecod_precision.Items1")});
            resources.ApplyResources(this.combo_pecod_precision, "combo_pecod_precision");
            this.combo_pecod_precision.Name = "combo_pecod_precision";
            this.combo_pecod_precision.SelectedIndexChanged += new System.EventHandler(this.combo_pecod_precision_SelectedIndexChanged);
            // 
            // label58
            // 
            resources.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
            // 
            // cb_Reagent
            // 
            this.cb_Reagent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Reagent.FormattingEnabled = true;
            this.cb_Reagent.Items.AddRange(new object[] {
            resources.GetString("cb_Reagent.Items"),
            resources.GetString("cb_Reagent.Items1"),
            resources.GetString("cb_Reagent.Items2"),
            resources.GetString("cb_Reagent.Items3"),
            resources.GetString("cb_Reagent.Items4")});
            resources.ApplyResources(this.cb_Reagent, "cb_Reagent");
            this.cb_Reagent.Name = "cb_Reagent";
            this.cb_Reagent.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // tabPage12
            // 
            this.tabPage12.Controls.Add(this.btn_settings_restoreToDefault);
            this.tabPage12.Controls.Add(this.dgv_pecodParams);
            this.tabPage12.Controls.Add(this.btn_pecod_paramSend);
            resources.ApplyResources(this.tabPage12, "tabPage12");
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.UseVisualStyleBackColor = true;
            // 
            // btn_settings_restoreToDefault
            // 
            resources.ApplyResources(this.btn_settings_restoreToDefault, "btn_settings_restoreToDefault");
            this.btn_settings_restoreToDefault.Name = "btn_settings_restoreToDefault";
            this.btn_settings_restoreToDefault.UseVisualStyleBackColor = true;
            this.btn_settings_restoreToDefault.Click += new System.EventHandler(this.btn_settings_restoreToDefault_Click);
            // 
            // dgv_pecodParams
            // 
            this.dgv_pecodParams.AllowUserToAddRows = false;
            this.dgv_pecodParams.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgv_pecodParams, "dgv_pecodParams");
            this.dgv_pecodParams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_pecodParams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column5,
            this.Column3,
            this.Column4});
            this.dgv_pecodParams.Name = "dgv_pecodParams";
            this.dgv_pecodParams.RowHeadersVisible = false;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // btn_pecod_paramSend
            // 
            resources.ApplyResources(this.btn_pecod_paramSend, "btn_pecod_paramSend");
            this.btn_pecod_paramSend.Name = "btn_pecod_paramSend";
            this.btn_pecod_paramSend.UseVisualStyleBackColor = true;
            this.btn_pecod_paramSend.Click += new System.EventHandler(this.btn_pecod_paramSend_Click);
            // 
            // tp_Logs
            // 
            this.tp_Logs.Controls.Add(this.gb_pecodLogs);
            this.tp_Logs.Controls.Add(this.gb_logs_statuslogOps);
            resources.ApplyResources(this.tp_Logs, "tp_Logs");
            this.tp_Logs.Name = "tp_Logs";
            this.tp_Logs.UseVisualStyleBackColor = true;
            // 
            // gb_pecodLogs
            // 
            resources.ApplyResources(this.gb_pecodLogs, "gb_pecodLogs");
            this.gb_pecodLogs.Controls.Add(this.dgv_logs);
            this.gb_pecodLogs.Controls.Add(this.button13);
            this.gb_pecodLogs.Controls.Add(this.button14);
            this.gb_pecodLogs.Controls.Add(this.btn_clearLogsFromPeCOD);
            this.gb_pecodLogs.Controls.Add(this.cb_logs);
            this.gb_pecodLogs.Controls.Add(this.btn_refreshLogs);
            this.gb_pecodLogs.Name = "gb_pecodLogs";
            this.gb_pecodLogs.TabStop = false;
            // 
            // dgv_logs
            // 
            this.dgv_logs.AllowUserToAddRows = false;
            this.dgv_logs.AllowUserToOrderColumns = true;
            resources.ApplyResources(this.dgv_logs, "dgv_logs");
            this.dgv_logs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_logs.Name = "dgv_logs";
            this.dgv_logs.RowHeadersVisible = false;
            this.dgv_logs.RowTemplate.Height = 24;
            // 
            // button13
            // 
            resources.ApplyResources(this.button13, "button13");
            this.button13.Name = "button13";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // button14
            // 
            resources.ApplyResources(this.button14, "button14");
            this.button14.Name = "button14";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // btn_clearLogsFromPeCOD
            // 
            resources.ApplyResources(this.btn_clearLogsFromPeCOD, "btn_clearLogsFromPeCOD");
            this.btn_clearLogsFromPeCOD.Name = "btn_clearLogsFromPeCOD";
            this.btn_clearLogsFromPeCOD.UseVisualStyleBackColor = true;
            this.btn_clearLogsFromPeCOD.Click += new System.EventHandler(this.button5_Click_2);
            // 
            // cb_logs
            // 
            this.cb_logs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cb_logs, "cb_logs");
            this.cb_logs.FormattingEnabled = true;
            this.cb_logs.Items.AddRange(new object[] {
            resources.GetString("cb_logs.Items"),
            resources.GetString("cb_logs.Items1"),
            resources.GetString("cb_logs.Items2"),
            resources.GetString("cb_logs.Items3")});
            this.cb_logs.Name = "cb_logs";
            this.cb_logs.SelectedIndexChanged += new System.EventHandler(this.cb_logs_SelectedIndexChanged);
            // 
            // btn_refreshLogs
            // 
            resources.ApplyResources(this.btn_refreshLogs, "btn_refreshLogs");
            this.btn_refreshLogs.Name = "btn_refreshLogs";
            this.btn_refreshLogs.UseVisualStyleBackColor = true;
            this.btn_refreshLogs.Click += new System.EventHandler(this.button8_Click_4);
            // 
            // gb_logs_statuslogOps
            // 
            resources.ApplyResources(this.gb_logs_statuslogOps, "gb_logs_statuslogOps");
            this.gb_logs_statuslogOps.Controls.Add(this.rtb_Status);
            this.gb_logs_statuslogOps.Controls.Add(this.btn_ClearLog);
            this.gb_logs_statuslogOps.Controls.Add(this.btn_SaveLog);
            this.gb_logs_statuslogOps.Controls.Add(this.b_statusCopyCB);
            this.gb_logs_statuslogOps.Name = "gb_logs_statuslogOps";
            this.gb_logs_statuslogOps.TabStop = false;
            // 
            // rtb_Status
            // 
            resources.ApplyResources(this.rtb_Status, "rtb_Status");
            this.rtb_Status.Name = "rtb_Status";
            this.rtb_Status.ReadOnly = true;
            this.toolTip.SetToolTip(this.rtb_Status, resources.GetString("rtb_Status.ToolTip"));
            // 
            // btn_ClearLog
            // 
            resources.ApplyResources(this.btn_ClearLog, "btn_ClearLog");
            this.btn_ClearLog.Name = "btn_ClearLog";
            this.toolTip.SetToolTip(this.btn_ClearLog, resources.GetString("btn_ClearLog.ToolTip"));
            this.btn_ClearLog.UseVisualStyleBackColor = true;
            this.btn_ClearLog.Click += new System.EventHandler(this.btn_ClearLog_Click);
            // 
            // btn_SaveLog
            // 
            resources.ApplyResources(this.btn_SaveLog, "btn_SaveLog");
            this.btn_SaveLog.Name = "btn_SaveLog";
            this.toolTip.SetToolTip(this.btn_SaveLog, resources.GetString("btn_SaveLog.ToolTip"));
            this.btn_SaveLog.UseVisualStyleBackColor = true;
            this.btn_SaveLog.Click += new System.EventHandler(this.btn_SaveLog_Click);
            // 
            // b_statusCopyCB
            // 
            resources.ApplyResources(this.b_statusCopyCB, "b_statusCopyCB");
            this.b_statusCopyCB.Name = "b_statusCopyCB";
            this.toolTip.SetToolTip(this.b_statusCopyCB, resources.GetString("b_statusCopyCB.ToolTip"));
            this.b_statusCopyCB.UseVisualStyleBackColor = true;
            this.b_statusCopyCB.Click += new System.EventHandler(this.b_statusCopyCB_Click);
            // 
            // btn_updateSensor
            // 
            resources.ApplyResources(this.btn_updateSensor, "btn_updateSensor");
            this.btn_updateSensor.Name = "btn_updateSensor";
            this.btn_updateSensor.UseVisualStyleBackColor = true;
            this.btn_updateSensor.Click += new System.EventHandler(this.button10_Click_3);
            // 
            // lbl_AQC_sensorDate
            // 
            resources.ApplyResources(this.lbl_AQC_sensorDate, "lbl_AQC_sensorDate");
            this.lbl_AQC_sensorDate.Name = "lbl_AQC_sensorDate";
            // 
            // lbl_AQC_sensorCount
            // 
            resources.ApplyResources(this.lbl_AQC_sensorCount, "lbl_AQC_sensorCount");
            this.lbl_AQC_sensorCount.Name = "lbl_AQC_sensorCount";
            // 
            // lbl_AQC_sensorNum
            // 
            resources.ApplyResources(this.lbl_AQC_sensorNum, "lbl_AQC_sensorNum");
            this.lbl_AQC_sensorNum.Name = "lbl_AQC_sensorNum";
            // 
            // gb_Comm
            // 
            this.gb_Comm.Controls.Add(this.lbl_CommStatus);
            this.gb_Comm.Controls.Add(this.btn_Connect);
            this.gb_Comm.Controls.Add(this.combo_Port);
            this.gb_Comm.Controls.Add(this.lb_Port);
            this.gb_Comm.Controls.Add(this.lbl_Colour);
            resources.ApplyResources(this.gb_Comm, "gb_Comm");
            this.gb_Comm.Name = "gb_Comm";
            this.gb_Comm.TabStop = false;
            // 
            // lbl_CommStatus
            // 
            resources.ApplyResources(this.lbl_CommStatus, "lbl_CommStatus");
            this.lbl_CommStatus.BackColor = System.Drawing.Color.Tomato;
            this.lbl_CommStatus.Name = "lbl_CommStatus";
            // 
            // btn_Connect
            // 
            resources.ApplyResources(this.btn_Connect, "btn_Connect");
            this.btn_Connect.Name = "btn_Connect";
            this.toolTip.SetToolTip(this.btn_Connect, resources.GetString("btn_Connect.ToolTip"));
            this.btn_Connect.UseVisualStyleBackColor = true;
            this.btn_Connect.Click += new System.EventHandler(this.btn_Connect_Click);
            this.btn_Connect.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btn_Connect_KeyDown);
            // 
            // combo_Port
            // 
            this.combo_Port.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_Port.FormattingEnabled = true;
            resources.ApplyResources(this.combo_Port, "combo_Port");
            this.combo_Port.Name = "combo_Port";
            this.combo_Port.Click += new System.EventHandler(this.combo_Port_Click);
            // 
            // lb_Port
            // 
            resources.ApplyResources(this.lb_Port, "lb_Port");
            this.lb_Port.Name = "lb_Port";
            // 
            // lbl_Colour
            // 
            resources.ApplyResources(this.lbl_Colour, "lbl_Colour");
            this.lbl_Colour.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lbl_Colour.Name = "lbl_Colour";
            this.toolTip.SetToolTip(this.lbl_Colour, resources.GetString("lbl_Colour.ToolTip"));
            // 
            // ss_Bottom
            // 
            this.ss_Bottom.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ss_Bottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ts_progbar,
            this.tssl_TimeRemains,
            this.ts_status});
            resources.ApplyResources(this.ss_Bottom, "ss_Bottom");
            this.ss_Bottom.Name = "ss_Bottom";
            this.ss_Bottom.SizingGrip = false;
            // 
            // ts_progbar
            // 
            this.ts_progbar.Name = "ts_progbar";
            resources.ApplyResources(this.ts_progbar, "ts_progbar");
            // 
            // tssl_TimeRemains
            // 
            this.tssl_TimeRemains.Name = "tssl_TimeRemains";
            resources.ApplyResources(this.tssl_TimeRemains, "tssl_TimeRemains");
            // 
            // ts_status
            // 
            this.ts_status.Name = "ts_status";
            resources.ApplyResources(this.ts_status, "ts_status");
            // 
            // progBar
            // 
            this.progBar.Name = "progBar";
            resources.ApplyResources(this.progBar, "progBar");
            this.progBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // ts_Label
            // 
            this.ts_Label.Name = "ts_Label";
            resources.ApplyResources(this.ts_Label, "ts_Label");
            // 
            // ms_main
            // 
            this.ms_main.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ms_main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem1,
            this.utilitiesToolStripMenuItem,
            this.helpToolStripMenuItem1});
            resources.ApplyResources(this.ms_main, "ms_main");
            this.ms_main.Name = "ms_main";
            // 
            // fileToolStripMenuItem1
            // 
            this.fileToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsm_pref,
            this.simplifiedViewToolStripMenuItem});
            resources.ApplyResources(this.fileToolStripMenuItem1, "fileToolStripMenuItem1");
            this.fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
            // 
            // tsm_pref
            // 
            this.tsm_pref.Name = "tsm_pref";
            resources.ApplyResources(this.tsm_pref, "tsm_pref");
            this.tsm_pref.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            // 
            // simplifiedViewToolStripMenuItem
            // 
            this.simplifiedViewToolStripMenuItem.CheckOnClick = true;
            this.simplifiedViewToolStripMenuItem.Name = "simplifiedViewToolStripMenuItem";
            resources.ApplyResources(this.simplifiedViewToolStripMenuItem, "simplifiedViewToolStripMenuItem");
            this.simplifiedViewToolStripMenuItem.Click += new System.EventHandler(this.simplifiedViewToolStripMenuItem_Click);
            // 
            // utilitiesToolStripMenuItem
            // 
            this.utilitiesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsm_sensors});
            this.utilitiesToolStripMenuItem.Name = "utilitiesToolStripMenuItem";
            resources.ApplyResources(this.utilitiesToolStripMenuItem, "utilitiesToolStripMenuItem");
            // 
            // tsm_sensors
            // 
            this.tsm_sensors.Name = "tsm_sensors";
            resources.ApplyResources(this.tsm_sensors, "tsm_sensors");
            this.tsm_sensors.Click += new System.EventHandler(this.sensorStatisticsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.serialrawToolStripMenuItem,
            this.languageToolStripMenuItem,
            this.tsm_updates,
            this.openDeviceManagerToolStripMenuItem});
            resources.ApplyResources(this.helpToolStripMenuItem1, "helpToolStripMenuItem1");
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // serialrawToolStripMenuItem
            // 
            this.serialrawToolStripMenuItem.Name = "serialrawToolStripMenuItem";
            resources.ApplyResources(this.serialrawToolStripMenuItem, "serialrawToolStripMenuItem");
            this.serialrawToolStripMenuItem.Click += new System.EventHandler(this.serialrawToolStripMenuItem_Click);
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem1,
            this.francaisToolStripMenuItem1});
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            // 
            // englishToolStripMenuItem1
            // 
            this.englishToolStripMenuItem1.Name = "englishToolStripMenuItem1";
            resources.ApplyResources(this.englishToolStripMenuItem1, "englishToolStripMenuItem1");
            this.englishToolStripMenuItem1.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // francaisToolStripMenuItem1
            // 
            this.francaisToolStripMenuItem1.Name = "francaisToolStripMenuItem1";
            resources.ApplyResources(this.francaisToolStripMenuItem1, "francaisToolStripMenuItem1");
            this.francaisToolStripMenuItem1.Click += new System.EventHandler(this.francaisToolStripMenuItem_Click);
            // 
            // tsm_updates
            // 
            this.tsm_updates.Name = "tsm_updates";
            resources.ApplyResources(this.tsm_updates, "tsm_updates");
            this.tsm_updates.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // openDeviceManagerToolStripMenuItem
            // 
            this.openDeviceManagerToolStripMenuItem.Name = "openDeviceManagerToolStripMenuItem";
            resources.ApplyResources(this.openDeviceManagerToolStripMenuItem, "openDeviceManagerToolStripMenuItem");
            this.openDeviceManagerToolStripMenuItem.Click += new System.EventHandler(this.openDeviceManagerToolStripMenuItem_Click);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveLogToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // saveLogToolStripMenuItem
            // 
            this.saveLogToolStripMenuItem.Name = "saveLogToolStripMenuItem";
            resources.ApplyResources(this.saveLogToolStripMenuItem, "saveLogToolStripMenuItem");
            this.saveLogToolStripMenuItem.Click += new System.EventHandler(this.saveLogToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.plotToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
            // 
            // plotToolStripMenuItem
            // 
            this.plotToolStripMenuItem.Name = "plotToolStripMenuItem";
            resources.ApplyResources(this.plotToolStripMenuItem, "plotToolStripMenuItem");
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.serialDiagToolStripMenuItem,
            this.aboutAutoCalToolStripMenuItem,
            this.languagesToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // serialDiagToolStripMenuItem
            // 
            this.serialDiagToolStripMenuItem.Name = "serialDiagToolStripMenuItem";
            resources.ApplyResources(this.serialDiagToolStripMenuItem, "serialDiagToolStripMenuItem");
            this.serialDiagToolStripMenuItem.Click += new System.EventHandler(this.serialDiagToolStripMenuItem_Click);
            // 
            // aboutAutoCalToolStripMenuItem
            // 
            this.aboutAutoCalToolStripMenuItem.Name = "aboutAutoCalToolStripMenuItem";
            resources.ApplyResources(this.aboutAutoCalToolStripMenuItem, "aboutAutoCalToolStripMenuItem");
            // 
            // languagesToolStripMenuItem
            // 
            this.languagesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.francaisToolStripMenuItem,
            this.suomalainenToolStripMenuItem});
            this.languagesToolStripMenuItem.Name = "languagesToolStripMenuItem";
            resources.ApplyResources(this.languagesToolStripMenuItem, "languagesToolStripMenuItem");
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // francaisToolStripMenuItem
            // 
            this.francaisToolStripMenuItem.Name = "francaisToolStripMenuItem";
            resources.ApplyResources(this.francaisToolStripMenuItem, "francaisToolStripMenuItem");
            this.francaisToolStripMenuItem.Click += new System.EventHandler(this.francaisToolStripMenuItem_Click);
            // 
            // suomalainenToolStripMenuItem
            // 
            this.suomalainenToolStripMenuItem.Name = "suomalainenToolStripMenuItem";
            resources.ApplyResources(this.suomalainenToolStripMenuItem, "suomalainenToolStripMenuItem");
            // 
            // sfd_Log
            // 
            this.sfd_Log.DefaultExt = "log";
            resources.ApplyResources(this.sfd_Log, "sfd_Log");
            // 
            // sfd_Config
            // 
            this.sfd_Config.DefaultExt = "cfg";
            resources.ApplyResources(this.sfd_Config, "sfd_Config");
            // 
            // ofd_Config
            // 
            this.ofd_Config.DefaultExt = "cfg";
            resources.ApplyResources(this.ofd_Config, "ofd_Config");
            // 
            // gbDisplay
            // 
            this.gbDisplay.Controls.Add(this.lbl_display);
            this.gbDisplay.Controls.Add(this.gb_Primes);
            this.gbDisplay.Controls.Add(this.b_mainEnter);
            this.gbDisplay.Controls.Add(this.b_mainExit);
            this.gbDisplay.Controls.Add(this.b_mainMenu);
            this.gbDisplay.Controls.Add(this.b_mainRight);
            this.gbDisplay.Controls.Add(this.b_mainLeft);
            this.gbDisplay.Controls.Add(this.b_mainDown);
            this.gbDisplay.Controls.Add(this.b_mainUp);
            this.gbDisplay.Controls.Add(this.b_mainRB);
            this.gbDisplay.Controls.Add(this.b_mainCal);
            resources.ApplyResources(this.gbDisplay, "gbDisplay");
            this.gbDisplay.Name = "gbDisplay";
            this.gbDisplay.TabStop = false;
            // 
            // lbl_display
            // 
            this.lbl_display.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            resources.ApplyResources(this.lbl_display, "lbl_display");
            this.lbl_display.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_display.Name = "lbl_display";
            // 
            // gb_Primes
            // 
            this.gb_Primes.Controls.Add(this.b_mainPrimeA3B3);
            this.gb_Primes.Controls.Add(this.b_mainPrimeB3);
            this.gb_Primes.Controls.Add(this.b_mainPrimeB1);
            this.gb_Primes.Controls.Add(this.b_mainPrimeA3);
            this.gb_Primes.Controls.Add(this.b_mainPrimeA1);
            resources.ApplyResources(this.gb_Primes, "gb_Primes");
            this.gb_Primes.Name = "gb_Primes";
            this.gb_Primes.TabStop = false;
            // 
            // b_mainPrimeA3B3
            // 
            resources.ApplyResources(this.b_mainPrimeA3B3, "b_mainPrimeA3B3");
            this.b_mainPrimeA3B3.Name = "b_mainPrimeA3B3";
            this.b_mainPrimeA3B3.UseVisualStyleBackColor = true;
            this.b_mainPrimeA3B3.Click += new System.EventHandler(this.b_mainPrimeA3B3_Click);
            // 
            // b_mainPrimeB3
            // 
            resources.ApplyResources(this.b_mainPrimeB3, "b_mainPrimeB3");
            this.b_mainPrimeB3.Name = "b_mainPrimeB3";
            this.b_mainPrimeB3.UseVisualStyleBackColor = true;
            this.b_mainPrimeB3.Click += new System.EventHandler(this.b_mainPrimeB3_Click);
            // 
            // b_mainPrimeB1
            // 
            resources.ApplyResources(this.b_mainPrimeB1, "b_mainPrimeB1");
            this.b_mainPrimeB1.Name = "b_mainPrimeB1";
            this.b_mainPrimeB1.UseVisualStyleBackColor = true;
            this.b_mainPrimeB1.Click += new System.EventHandler(this.button12_Click);
            // 
            // b_mainPrimeA3
            // 
            resources.ApplyResources(this.b_mainPrimeA3, "b_mainPrimeA3");
            this.b_mainPrimeA3.Name = "b_mainPrimeA3";
            this.b_mainPrimeA3.UseVisualStyleBackColor = true;
            this.b_mainPrimeA3.Click += new System.EventHandler(this.b_mainPrimeA3_Click);
            // 
            // b_mainPrimeA1
            // 
            resources.ApplyResources(this.b_mainPrimeA1, "b_mainPrimeA1");
            this.b_mainPrimeA1.Name = "b_mainPrimeA1";
            this.b_mainPrimeA1.UseVisualStyleBackColor = true;
            this.b_mainPrimeA1.Click += new System.EventHandler(this.button11_Click);
            // 
            // b_mainEnter
            // 
            resources.ApplyResources(this.b_mainEnter, "b_mainEnter");
            this.b_mainEnter.Name = "b_mainEnter";
            this.b_mainEnter.UseVisualStyleBackColor = true;
            this.b_mainEnter.Click += new System.EventHandler(this.button7_Click);
            // 
            // b_mainExit
            // 
            resources.ApplyResources(this.b_mainExit, "b_mainExit");
            this.b_mainExit.Name = "b_mainExit";
            this.b_mainExit.UseVisualStyleBackColor = true;
            this.b_mainExit.Click += new System.EventHandler(this.button3_Click);
            // 
            // b_mainMenu
            // 
            resources.ApplyResources(this.b_mainMenu, "b_mainMenu");
            this.b_mainMenu.Name = "b_mainMenu";
            this.b_mainMenu.UseVisualStyleBackColor = true;
            this.b_mainMenu.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // b_mainRight
            // 
            this.b_mainRight.BackgroundImage = global::PeCODPro.Properties.Resources.rightT;
            resources.ApplyResources(this.b_mainRight, "b_mainRight");
            this.b_mainRight.Name = "b_mainRight";
            this.b_mainRight.UseVisualStyleBackColor = true;
            this.b_mainRight.Click += new System.EventHandler(this.button4_Click);
            // 
            // b_mainLeft
            // 
            this.b_mainLeft.BackgroundImage = global::PeCODPro.Properties.Resources.LeftTsm2;
            resources.ApplyResources(this.b_mainLeft, "b_mainLeft");
            this.b_mainLeft.Name = "b_mainLeft";
            this.b_mainLeft.UseVisualStyleBackColor = true;
            this.b_mainLeft.Click += new System.EventHandler(this.button6_Click);
            // 
            // b_mainDown
            // 
            this.b_mainDown.BackgroundImage = global::PeCODPro.Properties.Resources.downT;
            resources.ApplyResources(this.b_mainDown, "b_mainDown");
            this.b_mainDown.Name = "b_mainDown";
            this.b_mainDown.UseVisualStyleBackColor = true;
            this.b_mainDown.Click += new System.EventHandler(this.button8_Click);
            // 
            // b_mainUp
            // 
            this.b_mainUp.BackgroundImage = global::PeCODPro.Properties.Resources.upT;
            resources.ApplyResources(this.b_mainUp, "b_mainUp");
            this.b_mainUp.Name = "b_mainUp";
            this.b_mainUp.UseVisualStyleBackColor = true;
            this.b_mainUp.Click += new System.EventHandler(this.button2_Click);
            // 
            // b_mainRB
            // 
            resources.ApplyResources(this.b_mainRB, "b_mainRB");
            this.b_mainRB.Name = "b_mainRB";
            this.b_mainRB.UseVisualStyleBackColor = true;
            this.b_mainRB.Click += new System.EventHandler(this.button10_Click);
            // 
            // b_mainCal
            // 
            resources.ApplyResources(this.b_mainCal, "b_mainCal");
            this.b_mainCal.Name = "b_mainCal";
            this.b_mainCal.UseVisualStyleBackColor = true;
            this.b_mainCal.Click += new System.EventHandler(this.button5_Click);
            // 
            // gb_mainStatus
            // 
            this.gb_mainStatus.Controls.Add(this.btn_updateSensor);
            this.gb_mainStatus.Controls.Add(this.label18);
            this.gb_mainStatus.Controls.Add(this.lbl_AQC_sensorDate);
            this.gb_mainStatus.Controls.Add(this.lbl_statusSerial);
            this.gb_mainStatus.Controls.Add(this.lbl_AQC_sensorCount);
            this.gb_mainStatus.Controls.Add(this.lbl_mainStatus);
            this.gb_mainStatus.Controls.Add(this.lbl_AQC_sensorNum);
            resources.ApplyResources(this.gb_mainStatus, "gb_mainStatus");
            this.gb_mainStatus.Name = "gb_mainStatus";
            this.gb_mainStatus.TabStop = false;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // lbl_statusSerial
            // 
            resources.ApplyResources(this.lbl_statusSerial, "lbl_statusSerial");
            this.lbl_statusSerial.Name = "lbl_statusSerial";
            // 
            // lbl_mainStatus
            // 
            resources.ApplyResources(this.lbl_mainStatus, "lbl_mainStatus");
            this.lbl_mainStatus.Name = "lbl_mainStatus";
            // 
            // sfd_CalTable
            // 
            this.sfd_CalTable.DefaultExt = "csv";
            resources.ApplyResources(this.sfd_CalTable, "sfd_CalTable");
            // 
            // sfd_ResultTable
            // 
            this.sfd_ResultTable.DefaultExt = "csv";
            resources.ApplyResources(this.sfd_ResultTable, "sfd_ResultTable");
            // 
            // sfd_EventTable
            // 
            this.sfd_EventTable.DefaultExt = "csv";
            resources.ApplyResources(this.sfd_EventTable, "sfd_EventTable");
            // 
            // ofd_batch
            // 
            this.ofd_batch.DefaultExt = "batch";
            resources.ApplyResources(this.ofd_batch, "ofd_batch");
            // 
            // sfd_batch
            // 
            this.sfd_batch.DefaultExt = "batch";
            resources.ApplyResources(this.sfd_batch, "sfd_batch");
            // 
            // sfd_cal
            // 
            this.sfd_cal.DefaultExt = "cal";
            resources.ApplyResources(this.sfd_cal, "sfd_cal");
            // 
            // ofd_cal
            // 
            this.ofd_cal.DefaultExt = "cal";
            resources.ApplyResources(this.ofd_cal, "ofd_cal");
            // 
            // printDoc_Batch
            // 
            this.printDoc_Batch.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDoc_Batch_PrintPage);
            // 
            // printPre_Batch
            // 
            resources.ApplyResources(this.printPre_Batch, "printPre_Batch");
            this.printPre_Batch.Document = this.printDoc_Batch;
            this.printPre_Batch.Name = "printPre_Batch";
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // sfd_Parameters
            // 
            this.sfd_Parameters.DefaultExt = "cfg";
            this.sfd_Parameters.FileName = "Params";
            resources.ApplyResources(this.sfd_Parameters, "sfd_Parameters");
            // 
            // ofd_params
            // 
            this.ofd_params.DefaultExt = "cfg";
            resources.ApplyResources(this.ofd_params, "ofd_params");
            this.ofd_params.FilterIndex = 2;
            // 
            // sfd_curves
            // 
            this.sfd_curves.DefaultExt = "csv";
            this.sfd_curves.FileName = "curve";
            resources.ApplyResources(this.sfd_curves, "sfd_curves");
            // 
            // dateTimeUpdate
            // 
            this.dateTimeUpdate.Enabled = true;
            this.dateTimeUpdate.Tick += new System.EventHandler(this.dateTimeUpdate_Tick);
            // 
            // panel_updating
            // 
            resources.ApplyResources(this.panel_updating, "panel_updating");
            this.panel_updating.BackColor = System.Drawing.Color.GhostWhite;
            this.panel_updating.Controls.Add(this.lbl_pecodBusyMessage_header);
            this.panel_updating.Controls.Add(this.pictureBox1);
            this.panel_updating.Controls.Add(this.pb_pecodSettingUpdate);
            this.panel_updating.Controls.Add(this.lbl_pecodBusyMessage);
            this.panel_updating.Name = "panel_updating";
            // 
            // lbl_pecodBusyMessage_header
            // 
            resources.ApplyResources(this.lbl_pecodBusyMessage_header, "lbl_pecodBusyMessage_header");
            this.lbl_pecodBusyMessage_header.Name = "lbl_pecodBusyMessage_header";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::PeCODPro.Properties.Resources.Tagline_Colour_RGB;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pb_pecodSettingUpdate
            // 
            resources.ApplyResources(this.pb_pecodSettingUpdate, "pb_pecodSettingUpdate");
            this.pb_pecodSettingUpdate.MarqueeAnimationSpeed = 20;
            this.pb_pecodSettingUpdate.Name = "pb_pecodSettingUpdate";
            this.pb_pecodSettingUpdate.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // lbl_pecodBusyMessage
            // 
            resources.ApplyResources(this.lbl_pecodBusyMessage, "lbl_pecodBusyMessage");
            this.lbl_pecodBusyMessage.Name = "lbl_pecodBusyMessage";
            // 
            // ofd_pecodParameters
            // 
            this.ofd_pecodParameters.DefaultExt = "peconfig";
            resources.ApplyResources(this.ofd_pecodParameters, "ofd_pecodParameters");
            // 
            // sfd_tableCSV
            // 
            this.sfd_tableCSV.DefaultExt = "csv";
            resources.ApplyResources(this.sfd_tableCSV, "sfd_tableCSV");
            // 
            // sfd_pecodParameters
            // 
            this.sfd_pecodParameters.DefaultExt = "peconfig";
            this.sfd_pecodParameters.FileName = "PeCOD_Parameters";
            resources.ApplyResources(this.sfd_pecodParameters, "sfd_pecodParameters");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.gbDisplay);
            this.Controls.Add(this.gb_mainStatus);
            this.Controls.Add(this.gb_Comm);
            this.Controls.Add(this.ss_Bottom);
            this.Controls.Add(this.ms_main);
            this.Controls.Add(this.tc_main);
            this.Controls.Add(this.panel_updating);
            this.MainMenuStrip = this.ms_main;
            this.Name = "mainWindow";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainWindow_FormClosing);
            this.Load += new System.EventHandler(this.mainWindow_Load);
            this.Shown += new System.EventHandler(this.mainWindow_Shown);
            this.tc_main.ResumeLayout(false);
            this.tp_AQC.ResumeLayout(false);
            this.panel_AQC.ResumeLayout(false);
            this.gbQCStartTime.ResumeLayout(false);
            this.gbQCStartTime.PerformLayout();
            this.gb_postQC.ResumeLayout(false);
            this.gb_postQC.PerformLayout();
            this.gb_QCroutine.ResumeLayout(false);
            this.gb_QCroutine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ud_PrimeNumA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_PrimeNumB)).EndInit();
            this.panel_delay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tp_QCReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_CR)).EndInit();
            this.tp_Sample.ResumeLayout(false);
            this.panel_Sample.ResumeLayout(false);
            this.gb_postSample.ResumeLayout(false);
            this.gb_postSample.PerformLayout();
            this.gb_AssCal.ResumeLayout(false);
            this.gb_AssCal.PerformLayout();
            this.gb_samSelectBatch.ResumeLayout(false);
            this.gb_BatchInfo.ResumeLayout(false);
            this.gb_BatchInfo.PerformLayout();
            this.gb_sampleConfig.ResumeLayout(false);
            this.gb_sampleConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_DF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_samplePrePrimeB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_samplePrePrime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_replicates)).EndInit();
            this.gb_sampleStatus.ResumeLayout(false);
            this.gb_sampleStatus.PerformLayout();
            this.tp_Reports.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_samples)).EndInit();
            this.gb_reportSelection.ResumeLayout(false);
            this.gb_reportSelection.PerformLayout();
            this.gb_AssCalReport.ResumeLayout(false);
            this.gb_AssCalReport.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.tp_LivePlot.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gb_plot2.ResumeLayout(false);
            this.gb_plot2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ud_ItermMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_plotWindo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_noisePlot)).EndInit();
            this.gb_plot1.ResumeLayout(false);
            this.gb_plot1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_main)).EndInit();
            this.tp_Settings.ResumeLayout(false);
            this.tabControl_pecodParams.ResumeLayout(false);
            this.tabPage10.ResumeLayout(false);
            this.tabPage10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_pecod_targItem)).EndInit();
            this.gb_pecod_settingsDate.ResumeLayout(false);
            this.gb_pecod_settingsDate.PerformLayout();
            this.gb_pecod_settingsReagent.ResumeLayout(false);
            this.tabPage12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_pecodParams)).EndInit();
            this.tp_Logs.ResumeLayout(false);
            this.gb_pecodLogs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_logs)).EndInit();
            this.gb_logs_statuslogOps.ResumeLayout(false);
            this.gb_Comm.ResumeLayout(false);
            this.gb_Comm.PerformLayout();
            this.ss_Bottom.ResumeLayout(false);
            this.ss_Bottom.PerformLayout();
            this.ms_main.ResumeLayout(false);
            this.ms_main.PerformLayout();
            this.gbDisplay.ResumeLayout(false);
            this.gb_Primes.ResumeLayout(false);
            this.gb_mainStatus.ResumeLayout(false);
            this.gb_mainStatus.PerformLayout();
            this.panel_updating.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
