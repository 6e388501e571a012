namespace PassiveRfid
{
    partial class frmMain
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuMenu = new System.Windows.Forms.MenuStrip();
            this.tsmiSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPara = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCard = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInfor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSysLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSysCommunication = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLngChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLngEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiComSerial = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiComNetwork = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiParaBasic = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiParaConverter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCardDemo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInforReader = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelpManual = new System.Windows.Forms.ToolStripMenuItem();
            this.stsStatus = new System.Windows.Forms.StatusStrip();
            this.tsslPortTitle = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslPortName = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslPortState = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslPortSplit = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslNetTitle = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslNetName = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslNetState = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslNetSplit = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslDisCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslRealTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlSerial = new System.Windows.Forms.Panel();
            this.lblSerialName = new System.Windows.Forms.Label();
            this.cmbSerialName = new System.Windows.Forms.ComboBox();
            this.lblSerialBaud = new System.Windows.Forms.Label();
            this.cmbSerialBaud = new System.Windows.Forms.ComboBox();
            this.btnSerialConnect = new System.Windows.Forms.Button();
            this.btnSerialDisConnect = new System.Windows.Forms.Button();
            this.pnlNetWork = new System.Windows.Forms.Panel();
            this.lblNetIPAddr = new System.Windows.Forms.Label();
            this.txtNetIPAddr = new System.Windows.Forms.TextBox();
            this.lblNetIPPort = new System.Windows.Forms.Label();
            this.txtNetIPPort = new System.Windows.Forms.TextBox();
            this.btnNetConnect = new System.Windows.Forms.Button();
            this.btnNetDisConnect = new System.Windows.Forms.Button();
            this.pnlParaBasic = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.grbBasicPara = new System.Windows.Forms.GroupBox();
            this.lblWorkMode = new System.Windows.Forms.Label();
            this.cmbWorkMode = new System.Windows.Forms.ComboBox();
            this.lblPowerSize = new System.Windows.Forms.Label();
            this.cmbPowerSize = new System.Windows.Forms.ComboBox();
            this.lblReadInterval = new System.Windows.Forms.Label();
            this.nudReadInterval = new System.Windows.Forms.NumericUpDown();
            this.lblSendIDintervalSymbol = new System.Windows.Forms.Label();
            this.lblSameIDinterval = new System.Windows.Forms.Label();
            this.nudSameIDinterval = new System.Windows.Forms.NumericUpDown();
            this.lblSameIDintervalSymbol = new System.Windows.Forms.Label();
            this.lblOutputMode = new System.Windows.Forms.Label();
            this.cmbOutputMode = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblTrigger = new System.Windows.Forms.Label();
            this.cmbTrigger = new System.Windows.Forms.ComboBox();
            this.lblAntenna = new System.Windows.Forms.Label();
            this.cmbAntenna = new System.Windows.Forms.ComboBox();
            this.lblBuzzer = new System.Windows.Forms.Label();
            this.rdbEnabled = new System.Windows.Forms.RadioButton();
            this.rdbUnEnabled = new System.Windows.Forms.RadioButton();
            this.lblCardType = new System.Windows.Forms.Label();
            this.rdbCard6B = new System.Windows.Forms.RadioButton();
            this.rdbCard6C = new System.Windows.Forms.RadioButton();
            this.rdbCard6CMult = new System.Windows.Forms.RadioButton();
            this.lblHopping1 = new System.Windows.Forms.Label();
            this.cmbHopping1 = new System.Windows.Forms.ComboBox();
            this.lblHopping2 = new System.Windows.Forms.Label();
            this.cmbHopping2 = new System.Windows.Forms.ComboBox();
            this.lblHopping3 = new System.Windows.Forms.Label();
            this.cmbHopping3 = new System.Windows.Forms.ComboBox();
            this.lblHopping4 = new System.Windows.Forms.Label();
            this.cmbHopping4 = new System.Windows.Forms.ComboBox();
            this.lblFreqHopping = new System.Windows.Forms.Label();
            this.rdbHoppingEnabled = new System.Windows.Forms.RadioButton();
            this.rdbHoppingUnEnabled = new System.Windows.Forms.RadioButton();
            this.lblFixedFreq = new System.Windows.Forms.Label();
            this.cmbFixedFreq = new System.Windows.Forms.ComboBox();
            this.lblHopping5 = new System.Windows.Forms.Label();
            this.cmbHopping5 = new System.Windows.Forms.ComboBox();
            this.lblHopping6 = new System.Windows.Forms.Label();
            this.cmbHopping6 = new System.Windows.Forms.ComboBox();
            this.grbWiegand = new System.Windows.Forms.GroupBox();
            this.lblByteOffset = new System.Windows.Forms.Label();
            this.nudByteOffset = new System.Windows.Forms.NumericUpDown();
            this.lblByteOffsetSymbol = new System.Windows.Forms.Label();
            this.lblOutInterval = new System.Windows.Forms.Label();
            this.nudOutInterval = new System.Windows.Forms.NumericUpDown();
            this.lblOutIntervalSymbol = new System.Windows.Forms.Label();
            this.lblPulseWidth = new System.Windows.Forms.Label();
            this.nudPulseWidth = new System.Windows.Forms.NumericUpDown();
            this.lblPulseWidthSymbol = new System.Windows.Forms.Label();
            this.lblPulsePeriod = new System.Windows.Forms.Label();
            this.nudPulsePeriod = new System.Windows.Forms.NumericUpDown();
            this.lblPulsePeriodSymbol = new System.Windows.Forms.Label();
            this.pnlBtnBasic = new System.Windows.Forms.Panel();
            this.btnGetPara = new System.Windows.Forms.Button();
            this.btnSetPara = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.pnlParaConverter = new System.Windows.Forms.Panel();
            this.pnlTop5 = new System.Windows.Forms.Panel();
            this.grbCvntMode = new System.Windows.Forms.GroupBox();
            this.lblCvntMode = new System.Windows.Forms.Label();
            this.cmbCvntMode = new System.Windows.Forms.ComboBox();
            this.grbCvnt232 = new System.Windows.Forms.GroupBox();
            this.lblCvnt232Baud = new System.Windows.Forms.Label();
            this.cmbCvnt232Baud = new System.Windows.Forms.ComboBox();
            this.lblCvnt232Data = new System.Windows.Forms.Label();
            this.cmbCvnt232Data = new System.Windows.Forms.ComboBox();
            this.lblCvnt232Stop = new System.Windows.Forms.Label();
            this.cmbCvnt232Stop = new System.Windows.Forms.ComboBox();
            this.lblCvnt232Parity = new System.Windows.Forms.Label();
            this.cmbCvnt232Parity = new System.Windows.Forms.ComboBox();
            this.grbCvnt485 = new System.Windows.Forms.GroupBox();
            this.lblCvnt485Baud = new System.Windows.Forms.Label();
            this.cmbCvnt485Baud = new System.Windows.Forms.ComboBox();
            this.lblCvnt485Data = new System.Windows.Forms.Label();
            this.cmbCvnt485Data = new System.Windows.Forms.ComboBox();
            this.lblCvnt485Stop = new System.Windows.Forms.Label();
            this.cmbCvnt485Stop = new System.Windows.Forms.ComboBox();
            this.lblCvnt485Parity = new System.Windows.Forms.Label();
            this.cmbCvnt485Parity = new System.Windows.Forms.ComboBox();
            this.grbCvntCANBUS = new System.Windows.Forms.GroupBox();
            this.lblCvntCanRemote = new System.Windows.Forms.Label();
            this.txtCvntCanRemote = new System.Windows.Forms.TextBox();
            this.lblCvntCanLocal = new System.Windows.Forms.Label();
            this.txtCvntCanLocal = new System.Windows.Forms.TextBox();
            this.lblCvntCanMask = new System.Windows.Forms.Label();
            this.txtCvntCanMask = new System.Windows.Forms.TextBox();
            this.grbCvntTCPIP = new System.Windows.Forms.GroupBox();
            this.lblCvntTCPIP = new System.Windows.Forms.Label();
            this.txtCvntTCPIP = new System.Windows.Forms.TextBox();
            this.lblCvntTCPPort = new System.Windows.Forms.Label();
            this.txtCvntTCPPort = new System.Windows.Forms.TextBox();
            this.lblCvntTCPMask = new System.Windows.Forms.Label();
            this.txtCvntTCPMask = new System.Windows.Forms.TextBox();
            this.lblCvntTCPGateway = new System.Windows.Forms.Label();
            this.txtCvntTCPGateway = new System.Windows.Forms.TextBox();
            this.lblCvntTCPMac = new System.Windows.Forms.Label();
            this.txtCvntTCPMac = new System.Windows.Forms.TextBox();
            this.pnlCvntButton = new System.Windows.Forms.Panel();
            this.btnCvntGet = new System.Windows.Forms.Button();
            this.btnCvntSet = new System.Windows.Forms.Button();
            this.btnGetStandby = new System.Windows.Forms.Button();
            this.btnSetStandby = new System.Windows.Forms.Button();
            this.btnCvntDefault = new System.Windows.Forms.Button();
            this.lblInformation = new System.Windows.Forms.Label();
            this.pnlCardDemo = new System.Windows.Forms.Panel();
            this.dgvShow = new System.Windows.Forms.DataGridView();
            this.colID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBtnDemo = new System.Windows.Forms.Panel();
            this.btnActive = new System.Windows.Forms.Button();
            this.btnPassive = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.pnlSum = new System.Windows.Forms.Panel();
            this.lblReadType = new System.Windows.Forms.Label();
            this.rdbReadType6C = new System.Windows.Forms.RadioButton();
            this.rdbReadType6B = new System.Windows.Forms.RadioButton();
            this.pnlInforReader = new System.Windows.Forms.Panel();
            this.pnlTop8 = new System.Windows.Forms.Panel();
            this.grbInformation = new System.Windows.Forms.GroupBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.grbAddress = new System.Windows.Forms.GroupBox();
            this.lblSetAddr = new System.Windows.Forms.Label();
            this.txtSetAddr = new System.Windows.Forms.TextBox();
            this.btnSetAddr = new System.Windows.Forms.Button();
            this.pnlBtnInformation = new System.Windows.Forms.Panel();
            this.btnGetInfor = new System.Windows.Forms.Button();
            this.pnlCard6C = new System.Windows.Forms.Panel();
            this.grb6CIdentify = new System.Windows.Forms.GroupBox();
            this.lbl6CCard = new System.Windows.Forms.Label();
            this.txt6CCard = new System.Windows.Forms.TextBox();
            this.grb6CRead = new System.Windows.Forms.GroupBox();
            this.lbl6CReadBlock = new System.Windows.Forms.Label();
            this.cmb6CReadBlock = new System.Windows.Forms.ComboBox();
            this.lbl6CReadAddress = new System.Windows.Forms.Label();
            this.txt6CReadAddress = new System.Windows.Forms.TextBox();
            this.lbl6CReadLength = new System.Windows.Forms.Label();
            this.txt6CReadLength = new System.Windows.Forms.TextBox();
            this.lbl6CReadData = new System.Windows.Forms.Label();
            this.txt6CReadData = new System.Windows.Forms.TextBox();
            this.lbl6CReadMark = new System.Windows.Forms.Label();
            this.grb6CWrite = new System.Windows.Forms.GroupBox();
            this.lbl6CWriteBlock = new System.Windows.Forms.Label();
            this.cmb6CWriteBlock = new System.Windows.Forms.ComboBox();
            this.lbl6CWriteAddress = new System.Windows.Forms.Label();
            this.txt6CWriteAddress = new System.Windows.Forms.TextBox();
            this.lbl6CWriteLength = new System.Windows.Forms.Label();
            this.txt6CWriteLength = new System.Windows.Forms.TextBox();
            this.lbl6CWriteData = new System.Windows.Forms.Label();
            this.txt6CWriteData = new System.Windows.Forms.TextBox();
            this.lbl6CWriteMark = new System.Windows.Forms.Label();
            this.pnlBtnCard6C = new System.Windows.Forms.Panel();
            this.btn6CIdentify = new System.Windows.Forms.Button();
            this.btn6CRead = new System.Windows.Forms.Button();
            this.btn6CWrite = new System.Windows.Forms.Button();
            this.tmrClock = new System.Windows.Forms.Timer(this.components);
            this.tmrConverter = new System.Windows.Forms.Timer(this.components);
            object[] antennas = new object[] {
            "1",
            "2",
            "3",
            "4"};
            object[] bauds = new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"};
            object[] blocks = new object[] {
            "Reserved",
            "EPC",
            "TID",
            "User"};
            object[] cvntmodes = new object[] {
            "RS232",
            "RS485",
            "CANBUS",
            "TCPIP"};
            object[] databits = new object[] {
            "7",
            "8"};
            object[] freqs = new object[] {
            "902.75MHz",
            "903.25MHz",
            "903.75MHz",
            "904.25MHz",
            "904.75MHz",
            "905.25MHz",
            "905.75MHz",
            "906.25MHz",
            "906.75MHz",
            "907.25MHz",
            "907.75MHz",
            "908.25MHz",
            "908.75MHz",
            "909.25MHz",
            "909.75MHz",
            "910.25MHz",
            "910.75MHz",
            "911.25MHz",
            "911.75MHz",
            "912.25MHz",
            "912.75MHz",
            "913.25MHz",
            "913.75MHz",
            "914.25MHz",
            "914.75MHz",
            "915.25MHz",
            "915.75MHz",
            "916.25MHz",
            "916.75MHz",
            "917.25MHz",
            "917.75MHz",
            "918.25MHz",
            "918.75MHz",
            "919.25MHz",
            "919.75MHz",
            "920.25MHz",
            "920.75MHz",
            "921.25MHz",
            "921.75MHz",
            "922.25MHz",
            "922.75MHz",
            "923.25MHz",
            "923.75MHz",
            "924.25MHz",
            "924.75MHz",
            "925.25MHz",
            "925.75MHz",
            "926.25MHz",
            "926.75MHz",
            "927.25MHz"};
            object[] outputs = new object[] {
            "RS232",
            "RS485",
            "Wiegand26",
            "Wiegand34",
            "TCPIP"};
            object[] parities = new object[] {
            "None",
            "Odd",
            "Even"};
            object[] ports = new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "/tmp/ttyRFID"};
            object[] powers = new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30"};
            object[] stopbits = new object[] {
            "1",
            "2"};
            object[] triggers = new object[] {
            "Off",
            "Low",
            "High"};
            this.mnuMenu.SuspendLayout();
            this.stsStatus.SuspendLayout();
            this.pnlSerial.SuspendLayout();
            this.pnlNetWork.SuspendLayout();
            this.pnlParaBasic.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.grbBasicPara.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.grbWiegand.SuspendLayout();
            this.pnlBtnBasic.SuspendLayout();
            this.pnlParaConverter.SuspendLayout();
            this.pnlTop5.SuspendLayout();
            this.grbCvntMode.SuspendLayout();
            this.grbCvnt232.SuspendLayout();
            this.grbCvnt485.SuspendLayout();
            this.grbCvntCANBUS.SuspendLayout();
            this.grbCvntTCPIP.SuspendLayout();
            this.pnlCvntButton.SuspendLayout();
            this.pnlCardDemo.SuspendLayout();
            this.pnlBtnDemo.SuspendLayout();
            this.pnlSum.SuspendLayout();
            this.pnlInforReader.SuspendLayout();
            this.pnlTop8.SuspendLayout();
            this.grbInformation.SuspendLayout();
            this.grbAddress.SuspendLayout();
            this.pnlBtnInformation.SuspendLayout();
            this.pnlCard6C.SuspendLayout();
            this.grb6CIdentify.SuspendLayout();
            this.grb6CRead.SuspendLayout();
            this.grb6CWrite.SuspendLayout();
            this.pnlBtnCard6C.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudReadInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSameIDinterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudByteOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOutInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPulseWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPulsePeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShow)).BeginInit();
            this.SuspendLayout();
            // 
            // mnuMenu
            // 
            this.mnuMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSystem,
            this.tsmiPara,
            this.tsmiCard,
            this.tsmiInfor,
            this.tsmiHelp});
            this.mnuMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnuMenu.Name = "mnuMenu";
            this.mnuMenu.Size = new System.Drawing.Size(820, 25);
            this.mnuMenu.TabIndex = 0;
            // 
            // tsmiSystem
            // 
            this.tsmiSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSysLanguage,
            this.tsmiSysCommunication});
            this.tsmiSystem.Name = "tsmiSystem";
            // 
            // tsmiPara
            // 
            this.tsmiPara.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiParaBasic,
            this.tsmiParaConverter});
            this.tsmiPara.Name = "tsmiPara";
            // 
            // tsmiCard
            // 
            this.tsmiCard.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCardDemo});
            this.tsmiCard.Name = "tsmiCard";
            // 
            // tsmiInfor
            // 
            this.tsmiInfor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiInforReader});
            this.tsmiInfor.Name = "tsmiInfor";
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHelpManual});
            this.tsmiHelp.Name = "tsmiHelp";
            // 
            // tsmiSysLanguage
            // 
            this.tsmiSysLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLngChinese,
            this.tsmiLngEnglish});
            this.tsmiSysLanguage.Name = "tsmiSysLanguage";
            // 
            // tsmiSysCommunication
            // 
            this.tsmiSysCommunication.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiComSerial,
            this.tsmiComNetwork});
            this.tsmiSysCommunication.Name = "tsmiSysCommunication";
            // 
            // tsmiLngChinese
            // 
            this.tsmiLngChinese.Name = "tsmiLngChinese";
            this.tsmiLngChinese.Text = "中文";
            this.tsmiLngChinese.Click += new System.EventHandler(this.tsmiLngChinese_Click);
            // 
            // tsmiLngEnglish
            // 
            this.tsmiLngEnglish.Name = "tsmiLngEnglish";
            this.tsmiLngEnglish.Text = "English";
            this.tsmiLngEnglish.Click += new System.EventHandler(this.tsmiLngEnglish_Click);
            // 
            // tsmiComSerial
            // 
            this.tsmiComSerial.Name = "tsmiComSerial";
            this.tsmiComSerial.Click += new System.EventHandler(this.tsmiComSerial_Click);
            // 
            // tsmiComNetwork
            // 
            this.tsmiComNetwork.Name = "tsmiComNetwork";
            this.tsmiComNetwork.Click += new System.EventHandler(this.tsmiComNetwork_Click);
            // 
            // tsmiParaBasic
            // 
            this.tsmiParaBasic.Name = "tsmiParaBasic";
            this.tsmiParaBasic.Click += new System.EventHandler(this.tsmiParaBasic_Click);
            // 
            // tsmiParaConverter
            // 
            this.tsmiParaConverter.Name = "tsmiParaConverter";
            this.tsmiParaConverter.Click += new System.EventHandler(this.tsmiParaConverter_Click);
            // 
            // tsmiCardDemo
            // 
            this.tsmiCardDemo.Name = "tsmiCardDemo";
            this.tsmiCardDemo.Click += new System.EventHandler(this.tsmiCardDemo_Click);
            // 
            // tsmiInforReader
            // 
            this.tsmiInforReader.Name = "tsmiInforReader";
            this.tsmiInforReader.Click += new System.EventHandler(this.tsmiInforReader_Click);
            // 
            // tsmiHelpManual
            // 
            this.tsmiHelpManual.Name = "tsmiHelpManual";
            // 
            // stsStatus
            // 
            this.stsStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslPortTitle,
            this.tsslPortName,
            this.tsslPortState,
            this.tsslPortSplit,
            this.tsslNetTitle,
            this.tsslNetName,
            this.tsslNetState,
            this.tsslNetSplit,
            this.tsslDisCount,
            this.tsslRealTime});
            this.stsStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.stsStatus.Name = "stsStatus";
            this.stsStatus.Size = new System.Drawing.Size(820, 22);
            this.stsStatus.TabIndex = 1;
            // 
            // tsslPortTitle
            // 
            this.tsslPortTitle.Name = "tsslPortTitle";
            this.tsslPortTitle.Text = "";
            // 
            // tsslPortName
            // 
            this.tsslPortName.Name = "tsslPortName";
            this.tsslPortName.Text = "";
            // 
            // tsslPortState
            // 
            this.tsslPortState.Name = "tsslPortState";
            this.tsslPortState.Text = "";
            // 
            // tsslPortSplit
            // 
            this.tsslPortSplit.Name = "tsslPortSplit";
            this.tsslPortSplit.Text = "|";
            // 
            // tsslNetTitle
            // 
            this.tsslNetTitle.Name = "tsslNetTitle";
            this.tsslNetTitle.Text = "";
            // 
            // tsslNetName
            // 
            this.tsslNetName.Name = "tsslNetName";
            this.tsslNetName.Text = "";
            // 
            // tsslNetState
            // 
            this.tsslNetState.Name = "tsslNetState";
            this.tsslNetState.Text = "";
            // 
            // tsslNetSplit
            // 
            this.tsslNetSplit.Name = "tsslNetSplit";
            this.tsslNetSplit.Text = "|";
            // 
            // tsslDisCount
            // 
            this.tsslDisCount.Name = "tsslDisCount";
            this.tsslDisCount.Text = "";
            // 
            // tsslRealTime
            // 
            this.tsslRealTime.Name = "tsslRealTime";
            this.tsslRealTime.Text = "";
            // 
            // pnlSerial
            // 
            this.pnlSerial.Controls.Add(this.btnSerialDisConnect);
            this.pnlSerial.Controls.Add(this.btnSerialConnect);
            this.pnlSerial.Controls.Add(this.cmbSerialBaud);
            this.pnlSerial.Controls.Add(this.lblSerialBaud);
            this.pnlSerial.Controls.Add(this.cmbSerialName);
            this.pnlSerial.Controls.Add(this.lblSerialName);
            this.pnlSerial.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSerial.Name = "pnlSerial";
            this.pnlSerial.Size = new System.Drawing.Size(820, 40);
            this.pnlSerial.TabIndex = 2;
            // 
            // lblSerialName
            // 
            this.lblSerialName.AutoSize = true;
            this.lblSerialName.Location = new System.Drawing.Point(12, 12);
            this.lblSerialName.Name = "lblSerialName";
            this.lblSerialName.Size = new System.Drawing.Size(80, 21);
            this.lblSerialName.TabIndex = 0;
            // 
            // cmbSerialName
            // 
            this.cmbSerialName.Items.AddRange(ports);
            this.cmbSerialName.Location = new System.Drawing.Point(100, 8);
            this.cmbSerialName.Name = "cmbSerialName";
            this.cmbSerialName.Size = new System.Drawing.Size(120, 21);
            this.cmbSerialName.TabIndex = 1;
            this.cmbSerialName.SelectedIndexChanged += new System.EventHandler(this.cmbSerialName_SelectedIndexChanged);
            // 
            // lblSerialBaud
            // 
            this.lblSerialBaud.AutoSize = true;
            this.lblSerialBaud.Location = new System.Drawing.Point(240, 12);
            this.lblSerialBaud.Name = "lblSerialBaud";
            this.lblSerialBaud.Size = new System.Drawing.Size(90, 21);
            this.lblSerialBaud.TabIndex = 2;
            // 
            // cmbSerialBaud
            // 
            this.cmbSerialBaud.Items.AddRange(bauds);
            this.cmbSerialBaud.Location = new System.Drawing.Point(335, 8);
            this.cmbSerialBaud.Name = "cmbSerialBaud";
            this.cmbSerialBaud.Size = new System.Drawing.Size(100, 21);
            this.cmbSerialBaud.TabIndex = 3;
            this.cmbSerialBaud.SelectedIndexChanged += new System.EventHandler(this.cmbSerialBaud_SelectedIndexChanged);
            // 
            // btnSerialConnect
            // 
            this.btnSerialConnect.Location = new System.Drawing.Point(460, 8);
            this.btnSerialConnect.Name = "btnSerialConnect";
            this.btnSerialConnect.Size = new System.Drawing.Size(90, 25);
            this.btnSerialConnect.TabIndex = 4;
            this.btnSerialConnect.UseVisualStyleBackColor = true;
            this.btnSerialConnect.Click += new System.EventHandler(this.btnSerialConnect_Click);
            // 
            // btnSerialDisConnect
            // 
            this.btnSerialDisConnect.Enabled = false;
            this.btnSerialDisConnect.Location = new System.Drawing.Point(560, 8);
            this.btnSerialDisConnect.Name = "btnSerialDisConnect";
            this.btnSerialDisConnect.Size = new System.Drawing.Size(90, 25);
            this.btnSerialDisConnect.TabIndex = 5;
            this.btnSerialDisConnect.UseVisualStyleBackColor = true;
            this.btnSerialDisConnect.Click += new System.EventHandler(this.btnSerialDisConnect_Click);
            // 
            // pnlNetWork
            // 
            this.pnlNetWork.Controls.Add(this.btnNetDisConnect);
            this.pnlNetWork.Controls.Add(this.btnNetConnect);
            this.pnlNetWork.Controls.Add(this.txtNetIPPort);
            this.pnlNetWork.Controls.Add(this.lblNetIPPort);
            this.pnlNetWork.Controls.Add(this.txtNetIPAddr);
            this.pnlNetWork.Controls.Add(this.lblNetIPAddr);
            this.pnlNetWork.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNetWork.Name = "pnlNetWork";
            this.pnlNetWork.Size = new System.Drawing.Size(820, 40);
            this.pnlNetWork.TabIndex = 3;
            // 
            // lblNetIPAddr
            // 
            this.lblNetIPAddr.AutoSize = true;
            this.lblNetIPAddr.Location = new System.Drawing.Point(12, 12);
            this.lblNetIPAddr.Name = "lblNetIPAddr";
            this.lblNetIPAddr.Size = new System.Drawing.Size(80, 21);
            this.lblNetIPAddr.TabIndex = 0;
            // 
            // txtNetIPAddr
            // 
            this.txtNetIPAddr.Location = new System.Drawing.Point(100, 8);
            this.txtNetIPAddr.Name = "txtNetIPAddr";
            this.txtNetIPAddr.Size = new System.Drawing.Size(120, 21);
            this.txtNetIPAddr.TabIndex = 1;
            this.txtNetIPAddr.TextChanged += new System.EventHandler(this.txtNetIPAddr_TextChanged);
            // 
            // lblNetIPPort
            // 
            this.lblNetIPPort.AutoSize = true;
            this.lblNetIPPort.Location = new System.Drawing.Point(240, 12);
            this.lblNetIPPort.Name = "lblNetIPPort";
            this.lblNetIPPort.Size = new System.Drawing.Size(90, 21);
            this.lblNetIPPort.TabIndex = 2;
            // 
            // txtNetIPPort
            // 
            this.txtNetIPPort.Location = new System.Drawing.Point(335, 8);
            this.txtNetIPPort.Name = "txtNetIPPort";
            this.txtNetIPPort.Size = new System.Drawing.Size(100, 21);
            this.txtNetIPPort.TabIndex = 3;
            this.txtNetIPPort.TextChanged += new System.EventHandler(this.txtNetIPPort_TextChanged);
            // 
            // btnNetConnect
            // 
            this.btnNetConnect.Location = new System.Drawing.Point(460, 8);
            this.btnNetConnect.Name = "btnNetConnect";
            this.btnNetConnect.Size = new System.Drawing.Size(90, 25);
            this.btnNetConnect.TabIndex = 4;
            this.btnNetConnect.UseVisualStyleBackColor = true;
            this.btnNetConnect.Click += new System.EventHandler(this.btnNetConnect_Click);
            // 
            // btnNetDisConnect
            // 
            this.btnNetDisConnect.Enabled = false;
            this.btnNetDisConnect.Location = new System.Drawing.Point(560, 8);
            this.btnNetDisConnect.Name = "btnNetDisConnect";
            this.btnNetDisConnect.Size = new System.Drawing.Size(90, 25);
            this.btnNetDisConnect.TabIndex = 5;
            this.btnNetDisConnect.UseVisualStyleBackColor = true;
            this.btnNetDisConnect.Click += new System.EventHandler(this.btnNetDisConnect_Click);
            // 
            // pnlParaBasic
            // 
            this.pnlParaBasic.Controls.Add(this.pnlTop);
            this.pnlParaBasic.Controls.Add(this.pnlBtnBasic);
            this.pnlParaBasic.Location = new System.Drawing.Point(0, 65);
            this.pnlParaBasic.Name = "pnlParaBasic";
            this.pnlParaBasic.Size = new System.Drawing.Size(820, 470);
            this.pnlParaBasic.TabIndex = 4;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.grbWiegand);
            this.pnlTop.Controls.Add(this.grbBasicPara);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.TabIndex = 0;
            // 
            // grbBasicPara
            // 
            this.grbBasicPara.Controls.Add(this.panel4);
            this.grbBasicPara.Controls.Add(this.panel3);
            this.grbBasicPara.Controls.Add(this.panel2);
            this.grbBasicPara.Controls.Add(this.panel1);
            this.grbBasicPara.Controls.Add(this.cmbOutputMode);
            this.grbBasicPara.Controls.Add(this.lblOutputMode);
            this.grbBasicPara.Controls.Add(this.lblSameIDintervalSymbol);
            this.grbBasicPara.Controls.Add(this.nudSameIDinterval);
            this.grbBasicPara.Controls.Add(this.lblSameIDinterval);
            this.grbBasicPara.Controls.Add(this.lblSendIDintervalSymbol);
            this.grbBasicPara.Controls.Add(this.nudReadInterval);
            this.grbBasicPara.Controls.Add(this.lblReadInterval);
            this.grbBasicPara.Controls.Add(this.cmbPowerSize);
            this.grbBasicPara.Controls.Add(this.lblPowerSize);
            this.grbBasicPara.Controls.Add(this.cmbWorkMode);
            this.grbBasicPara.Controls.Add(this.lblWorkMode);
            this.grbBasicPara.Location = new System.Drawing.Point(10, 5);
            this.grbBasicPara.Name = "grbBasicPara";
            this.grbBasicPara.Size = new System.Drawing.Size(540, 385);
            this.grbBasicPara.TabIndex = 0;
            // 
            // lblWorkMode
            // 
            this.lblWorkMode.AutoSize = true;
            this.lblWorkMode.Location = new System.Drawing.Point(15, 25);
            this.lblWorkMode.Name = "lblWorkMode";
            this.lblWorkMode.TabIndex = 0;
            // 
            // cmbWorkMode
            // 
            this.cmbWorkMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWorkMode.Location = new System.Drawing.Point(120, 22);
            this.cmbWorkMode.Name = "cmbWorkMode";
            this.cmbWorkMode.Size = new System.Drawing.Size(130, 21);
            this.cmbWorkMode.TabIndex = 1;
            // 
            // lblPowerSize
            // 
            this.lblPowerSize.AutoSize = true;
            this.lblPowerSize.Location = new System.Drawing.Point(275, 25);
            this.lblPowerSize.Name = "lblPowerSize";
            this.lblPowerSize.TabIndex = 2;
            // 
            // cmbPowerSize
            // 
            this.cmbPowerSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPowerSize.Items.AddRange(powers);
            this.cmbPowerSize.Location = new System.Drawing.Point(380, 22);
            this.cmbPowerSize.Name = "cmbPowerSize";
            this.cmbPowerSize.Size = new System.Drawing.Size(130, 21);
            this.cmbPowerSize.TabIndex = 3;
            // 
            // lblReadInterval
            // 
            this.lblReadInterval.AutoSize = true;
            this.lblReadInterval.Location = new System.Drawing.Point(15, 55);
            this.lblReadInterval.Name = "lblReadInterval";
            this.lblReadInterval.TabIndex = 4;
            // 
            // nudReadInterval
            // 
            this.nudReadInterval.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudReadInterval.Location = new System.Drawing.Point(120, 52);
            this.nudReadInterval.Name = "nudReadInterval";
            this.nudReadInterval.Size = new System.Drawing.Size(90, 21);
            this.nudReadInterval.TabIndex = 5;
            // 
            // lblSendIDintervalSymbol
            // 
            this.lblSendIDintervalSymbol.AutoSize = true;
            this.lblSendIDintervalSymbol.Location = new System.Drawing.Point(215, 55);
            this.lblSendIDintervalSymbol.Name = "lblSendIDintervalSymbol";
            this.lblSendIDintervalSymbol.TabIndex = 6;
            this.lblSendIDintervalSymbol.Text = "ms";
            // 
            // lblSameIDinterval
            // 
            this.lblSameIDinterval.AutoSize = true;
            this.lblSameIDinterval.Location = new System.Drawing.Point(275, 55);
            this.lblSameIDinterval.Name = "lblSameIDinterval";
            this.lblSameIDinterval.TabIndex = 7;
            // 
            // nudSameIDinterval
            // 
            this.nudSameIDinterval.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudSameIDinterval.Location = new System.Drawing.Point(380, 52);
            this.nudSameIDinterval.Name = "nudSameIDinterval";
            this.nudSameIDinterval.Size = new System.Drawing.Size(90, 21);
            this.nudSameIDinterval.TabIndex = 8;
            // 
            // lblSameIDintervalSymbol
            // 
            this.lblSameIDintervalSymbol.AutoSize = true;
            this.lblSameIDintervalSymbol.Location = new System.Drawing.Point(475, 55);
            this.lblSameIDintervalSymbol.Name = "lblSameIDintervalSymbol";
            this.lblSameIDintervalSymbol.TabIndex = 9;
            this.lblSameIDintervalSymbol.Text = "s";
            // 
            // lblOutputMode
            // 
            this.lblOutputMode.AutoSize = true;
            this.lblOutputMode.Location = new System.Drawing.Point(15, 85);
            this.lblOutputMode.Name = "lblOutputMode";
            this.lblOutputMode.TabIndex = 10;
            // 
            // cmbOutputMode
            // 
            this.cmbOutputMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutputMode.Items.AddRange(outputs);
            this.cmbOutputMode.Location = new System.Drawing.Point(120, 82);
            this.cmbOutputMode.Name = "cmbOutputMode";
            this.cmbOutputMode.Size = new System.Drawing.Size(130, 21);
            this.cmbOutputMode.TabIndex = 11;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdbUnEnabled);
            this.panel1.Controls.Add(this.rdbEnabled);
            this.panel1.Controls.Add(this.lblBuzzer);
            this.panel1.Controls.Add(this.cmbAntenna);
            this.panel1.Controls.Add(this.lblAntenna);
            this.panel1.Controls.Add(this.cmbTrigger);
            this.panel1.Controls.Add(this.lblTrigger);
            this.panel1.Location = new System.Drawing.Point(5, 112);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(525, 60);
            this.panel1.TabIndex = 12;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rdbCard6CMult);
            this.panel2.Controls.Add(this.rdbCard6C);
            this.panel2.Controls.Add(this.rdbCard6B);
            this.panel2.Controls.Add(this.lblCardType);
            this.panel2.Location = new System.Drawing.Point(5, 177);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(525, 30);
            this.panel2.TabIndex = 13;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cmbHopping4);
            this.panel3.Controls.Add(this.lblHopping4);
            this.panel3.Controls.Add(this.cmbHopping3);
            this.panel3.Controls.Add(this.lblHopping3);
            this.panel3.Controls.Add(this.cmbHopping2);
            this.panel3.Controls.Add(this.lblHopping2);
            this.panel3.Controls.Add(this.cmbHopping1);
            this.panel3.Controls.Add(this.lblHopping1);
            this.panel3.Location = new System.Drawing.Point(5, 212);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(525, 60);
            this.panel3.TabIndex = 14;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.cmbHopping6);
            this.panel4.Controls.Add(this.lblHopping6);
            this.panel4.Controls.Add(this.cmbHopping5);
            this.panel4.Controls.Add(this.lblHopping5);
            this.panel4.Controls.Add(this.cmbFixedFreq);
            this.panel4.Controls.Add(this.lblFixedFreq);
            this.panel4.Controls.Add(this.rdbHoppingUnEnabled);
            this.panel4.Controls.Add(this.rdbHoppingEnabled);
            this.panel4.Controls.Add(this.lblFreqHopping);
            this.panel4.Location = new System.Drawing.Point(5, 277);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(525, 90);
            this.panel4.TabIndex = 15;
            // 
            // lblTrigger
            // 
            this.lblTrigger.AutoSize = true;
            this.lblTrigger.Location = new System.Drawing.Point(10, 8);
            this.lblTrigger.Name = "lblTrigger";
            this.lblTrigger.TabIndex = 0;
            // 
            // cmbTrigger
            // 
            this.cmbTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTrigger.Items.AddRange(triggers);
            this.cmbTrigger.Location = new System.Drawing.Point(115, 5);
            this.cmbTrigger.Name = "cmbTrigger";
            this.cmbTrigger.Size = new System.Drawing.Size(130, 21);
            this.cmbTrigger.TabIndex = 1;
            // 
            // lblAntenna
            // 
            this.lblAntenna.AutoSize = true;
            this.lblAntenna.Location = new System.Drawing.Point(270, 8);
            this.lblAntenna.Name = "lblAntenna";
            this.lblAntenna.TabIndex = 2;
            // 
            // cmbAntenna
            // 
            this.cmbAntenna.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAntenna.Items.AddRange(antennas);
            this.cmbAntenna.Location = new System.Drawing.Point(375, 5);
            this.cmbAntenna.Name = "cmbAntenna";
            this.cmbAntenna.Size = new System.Drawing.Size(130, 21);
            this.cmbAntenna.TabIndex = 3;
            // 
            // lblBuzzer
            // 
            this.lblBuzzer.AutoSize = true;
            this.lblBuzzer.Location = new System.Drawing.Point(10, 36);
            this.lblBuzzer.Name = "lblBuzzer";
            this.lblBuzzer.TabIndex = 4;
            // 
            // rdbEnabled
            // 
            this.rdbEnabled.Location = new System.Drawing.Point(115, 34);
            this.rdbEnabled.Name = "rdbEnabled";
            this.rdbEnabled.Size = new System.Drawing.Size(80, 20);
            this.rdbEnabled.TabIndex = 5;
            this.rdbEnabled.UseVisualStyleBackColor = true;
            // 
            // rdbUnEnabled
            // 
            this.rdbUnEnabled.Location = new System.Drawing.Point(200, 34);
            this.rdbUnEnabled.Name = "rdbUnEnabled";
            this.rdbUnEnabled.Size = new System.Drawing.Size(80, 20);
            this.rdbUnEnabled.TabIndex = 6;
            this.rdbUnEnabled.UseVisualStyleBackColor = true;
            // 
            // lblCardType
            // 
            this.lblCardType.AutoSize = true;
            this.lblCardType.Location = new System.Drawing.Point(10, 8);
            this.lblCardType.Name = "lblCardType";
            this.lblCardType.TabIndex = 0;
            // 
            // rdbCard6B
            // 
            this.rdbCard6B.Location = new System.Drawing.Point(115, 6);
            this.rdbCard6B.Name = "rdbCard6B";
            this.rdbCard6B.Size = new System.Drawing.Size(100, 20);
            this.rdbCard6B.TabIndex = 1;
            this.rdbCard6B.Text = "ISO18000-6B";
            this.rdbCard6B.UseVisualStyleBackColor = true;
            // 
            // rdbCard6C
            // 
            this.rdbCard6C.Location = new System.Drawing.Point(220, 6);
            this.rdbCard6C.Name = "rdbCard6C";
            this.rdbCard6C.Size = new System.Drawing.Size(150, 20);
            this.rdbCard6C.TabIndex = 2;
            this.rdbCard6C.UseVisualStyleBackColor = true;
            // 
            // rdbCard6CMult
            // 
            this.rdbCard6CMult.Location = new System.Drawing.Point(375, 6);
            this.rdbCard6CMult.Name = "rdbCard6CMult";
            this.rdbCard6CMult.Size = new System.Drawing.Size(145, 20);
            this.rdbCard6CMult.TabIndex = 3;
            this.rdbCard6CMult.UseVisualStyleBackColor = true;
            // 
            // lblHopping1
            // 
            this.lblHopping1.AutoSize = true;
            this.lblHopping1.Location = new System.Drawing.Point(10, 8);
            this.lblHopping1.Name = "lblHopping1";
            this.lblHopping1.TabIndex = 0;
            // 
            // cmbHopping1
            // 
            this.cmbHopping1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHopping1.Items.AddRange(freqs);
            this.cmbHopping1.Location = new System.Drawing.Point(115, 5);
            this.cmbHopping1.Name = "cmbHopping1";
            this.cmbHopping1.Size = new System.Drawing.Size(130, 21);
            this.cmbHopping1.TabIndex = 1;
            // 
            // lblHopping2
            // 
            this.lblHopping2.AutoSize = true;
            this.lblHopping2.Location = new System.Drawing.Point(270, 8);
            this.lblHopping2.Name = "lblHopping2";
            this.lblHopping2.TabIndex = 2;
            // 
            // cmbHopping2
            // 
            this.cmbHopping2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHopping2.Items.AddRange(freqs);
            this.cmbHopping2.Location = new System.Drawing.Point(375, 5);
            this.cmbHopping2.Name = "cmbHopping2";
            this.cmbHopping2.Size = new System.Drawing.Size(130, 21);
            this.cmbHopping2.TabIndex = 3;
            // 
            // lblHopping3
            // 
            this.lblHopping3.AutoSize = true;
            this.lblHopping3.Location = new System.Drawing.Point(10, 36);
            this.lblHopping3.Name = "lblHopping3";
            this.lblHopping3.TabIndex = 4;
            // 
            // cmbHopping3
            // 
            this.cmbHopping3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHopping3.Items.AddRange(freqs);
            this.cmbHopping3.Location = new System.Drawing.Point(115, 33);
            this.cmbHopping3.Name = "cmbHopping3";
            this.cmbHopping3.Size = new System.Drawing.Size(130, 21);
            this.cmbHopping3.TabIndex = 5;
            // 
            // lblHopping4
            // 
            this.lblHopping4.AutoSize = true;
            this.lblHopping4.Location = new System.Drawing.Point(270, 36);
            this.lblHopping4.Name = "lblHopping4";
            this.lblHopping4.TabIndex = 6;
            // 
            // cmbHopping4
            // 
            this.cmbHopping4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHopping4.Items.AddRange(freqs);
            this.cmbHopping4.Location = new System.Drawing.Point(375, 33);
            this.cmbHopping4.Name = "cmbHopping4";
            this.cmbHopping4.Size = new System.Drawing.Size(130, 21);
            this.cmbHopping4.TabIndex = 7;
            // 
            // lblFreqHopping
            // 
            this.lblFreqHopping.AutoSize = true;
            this.lblFreqHopping.Location = new System.Drawing.Point(10, 8);
            this.lblFreqHopping.Name = "lblFreqHopping";
            this.lblFreqHopping.TabIndex = 0;
            // 
            // rdbHoppingEnabled
            // 
            this.rdbHoppingEnabled.Location = new System.Drawing.Point(115, 6);
            this.rdbHoppingEnabled.Name = "rdbHoppingEnabled";
            this.rdbHoppingEnabled.Size = new System.Drawing.Size(80, 20);
            this.rdbHoppingEnabled.TabIndex = 1;
            this.rdbHoppingEnabled.UseVisualStyleBackColor = true;
            // 
            // rdbHoppingUnEnabled
            // 
            this.rdbHoppingUnEnabled.Location = new System.Drawing.Point(200, 6);
            this.rdbHoppingUnEnabled.Name = "rdbHoppingUnEnabled";
            this.rdbHoppingUnEnabled.Size = new System.Drawing.Size(80, 20);
            this.rdbHoppingUnEnabled.TabIndex = 2;
            this.rdbHoppingUnEnabled.UseVisualStyleBackColor = true;
            // 
            // lblFixedFreq
            // 
            this.lblFixedFreq.AutoSize = true;
            this.lblFixedFreq.Location = new System.Drawing.Point(270, 8);
            this.lblFixedFreq.Name = "lblFixedFreq";
            this.lblFixedFreq.TabIndex = 3;
            // 
            // cmbFixedFreq
            // 
            this.cmbFixedFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFixedFreq.Items.AddRange(freqs);
            this.cmbFixedFreq.Location = new System.Drawing.Point(375, 5);
            this.cmbFixedFreq.Name = "cmbFixedFreq";
            this.cmbFixedFreq.Size = new System.Drawing.Size(130, 21);
            this.cmbFixedFreq.TabIndex = 4;
            // 
            // lblHopping5
            // 
            this.lblHopping5.AutoSize = true;
            this.lblHopping5.Location = new System.Drawing.Point(10, 36);
            this.lblHopping5.Name = "lblHopping5";
            this.lblHopping5.TabIndex = 5;
            // 
            // cmbHopping5
            // 
            this.cmbHopping5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHopping5.Items.AddRange(freqs);
            this.cmbHopping5.Location = new System.Drawing.Point(115, 33);
            this.cmbHopping5.Name = "cmbHopping5";
            this.cmbHopping5.Size = new System.Drawing.Size(130, 21);
            this.cmbHopping5.TabIndex = 6;
            // 
            // lblHopping6
            // 
            this.lblHopping6.AutoSize = true;
            this.lblHopping6.Location = new System.Drawing.Point(270, 36);
            this.lblHopping6.Name = "lblHopping6";
            this.lblHopping6.TabIndex = 7;
            // 
            // cmbHopping6
            // 
            this.cmbHopping6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHopping6.Items.AddRange(freqs);
            this.cmbHopping6.Location = new System.Drawing.Point(375, 33);
            this.cmbHopping6.Name = "cmbHopping6";
            this.cmbHopping6.Size = new System.Drawing.Size(130, 21);
            this.cmbHopping6.TabIndex = 8;
            // 
            // grbWiegand
            // 
            this.grbWiegand.Controls.Add(this.lblPulsePeriodSymbol);
            this.grbWiegand.Controls.Add(this.nudPulsePeriod);
            this.grbWiegand.Controls.Add(this.lblPulsePeriod);
            this.grbWiegand.Controls.Add(this.lblPulseWidthSymbol);
            this.grbWiegand.Controls.Add(this.nudPulseWidth);
            this.grbWiegand.Controls.Add(this.lblPulseWidth);
            this.grbWiegand.Controls.Add(this.lblOutIntervalSymbol);
            this.grbWiegand.Controls.Add(this.nudOutInterval);
            this.grbWiegand.Controls.Add(this.lblOutInterval);
            this.grbWiegand.Controls.Add(this.lblByteOffsetSymbol);
            this.grbWiegand.Controls.Add(this.nudByteOffset);
            this.grbWiegand.Controls.Add(this.lblByteOffset);
            this.grbWiegand.Location = new System.Drawing.Point(560, 5);
            this.grbWiegand.Name = "grbWiegand";
            this.grbWiegand.Size = new System.Drawing.Size(250, 150);
            this.grbWiegand.TabIndex = 1;
            // 
            // lblByteOffset
            // 
            this.lblByteOffset.AutoSize = true;
            this.lblByteOffset.Location = new System.Drawing.Point(10, 25);
            this.lblByteOffset.Name = "lblByteOffset";
            this.lblByteOffset.TabIndex = 0;
            // 
            // nudByteOffset
            // 
            this.nudByteOffset.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudByteOffset.Location = new System.Drawing.Point(115, 22);
            this.nudByteOffset.Name = "nudByteOffset";
            this.nudByteOffset.Size = new System.Drawing.Size(70, 21);
            this.nudByteOffset.TabIndex = 1;
            // 
            // lblByteOffsetSymbol
            // 
            this.lblByteOffsetSymbol.AutoSize = true;
            this.lblByteOffsetSymbol.Location = new System.Drawing.Point(190, 25);
            this.lblByteOffsetSymbol.Name = "lblByteOffsetSymbol";
            this.lblByteOffsetSymbol.TabIndex = 2;
            this.lblByteOffsetSymbol.Text = "Byte";
            // 
            // lblOutInterval
            // 
            this.lblOutInterval.AutoSize = true;
            this.lblOutInterval.Location = new System.Drawing.Point(10, 55);
            this.lblOutInterval.Name = "lblOutInterval";
            this.lblOutInterval.TabIndex = 3;
            // 
            // nudOutInterval
            // 
            this.nudOutInterval.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudOutInterval.Location = new System.Drawing.Point(115, 52);
            this.nudOutInterval.Name = "nudOutInterval";
            this.nudOutInterval.Size = new System.Drawing.Size(70, 21);
            this.nudOutInterval.TabIndex = 4;
            // 
            // lblOutIntervalSymbol
            // 
            this.lblOutIntervalSymbol.AutoSize = true;
            this.lblOutIntervalSymbol.Location = new System.Drawing.Point(190, 55);
            this.lblOutIntervalSymbol.Name = "lblOutIntervalSymbol";
            this.lblOutIntervalSymbol.TabIndex = 5;
            this.lblOutIntervalSymbol.Text = "s";
            // 
            // lblPulseWidth
            // 
            this.lblPulseWidth.AutoSize = true;
            this.lblPulseWidth.Location = new System.Drawing.Point(10, 85);
            this.lblPulseWidth.Name = "lblPulseWidth";
            this.lblPulseWidth.TabIndex = 6;
            // 
            // nudPulseWidth
            // 
            this.nudPulseWidth.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudPulseWidth.Location = new System.Drawing.Point(115, 82);
            this.nudPulseWidth.Name = "nudPulseWidth";
            this.nudPulseWidth.Size = new System.Drawing.Size(70, 21);
            this.nudPulseWidth.TabIndex = 7;
            // 
            // lblPulseWidthSymbol
            // 
            this.lblPulseWidthSymbol.AutoSize = true;
            this.lblPulseWidthSymbol.Location = new System.Drawing.Point(190, 85);
            this.lblPulseWidthSymbol.Name = "lblPulseWidthSymbol";
            this.lblPulseWidthSymbol.TabIndex = 8;
            this.lblPulseWidthSymbol.Text = "x10us";
            // 
            // lblPulsePeriod
            // 
            this.lblPulsePeriod.AutoSize = true;
            this.lblPulsePeriod.Location = new System.Drawing.Point(10, 115);
            this.lblPulsePeriod.Name = "lblPulsePeriod";
            this.lblPulsePeriod.TabIndex = 9;
            // 
            // nudPulsePeriod
            // 
            this.nudPulsePeriod.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudPulsePeriod.Location = new System.Drawing.Point(115, 112);
            this.nudPulsePeriod.Name = "nudPulsePeriod";
            this.nudPulsePeriod.Size = new System.Drawing.Size(70, 21);
            this.nudPulsePeriod.TabIndex = 10;
            // 
            // lblPulsePeriodSymbol
            // 
            this.lblPulsePeriodSymbol.AutoSize = true;
            this.lblPulsePeriodSymbol.Location = new System.Drawing.Point(190, 115);
            this.lblPulsePeriodSymbol.Name = "lblPulsePeriodSymbol";
            this.lblPulsePeriodSymbol.TabIndex = 11;
            this.lblPulsePeriodSymbol.Text = "x100us";
            // 
            // pnlBtnBasic
            // 
            this.pnlBtnBasic.Controls.Add(this.btnDefault);
            this.pnlBtnBasic.Controls.Add(this.btnSetPara);
            this.pnlBtnBasic.Controls.Add(this.btnGetPara);
            this.pnlBtnBasic.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBtnBasic.Name = "pnlBtnBasic";
            this.pnlBtnBasic.Size = new System.Drawing.Size(820, 45);
            this.pnlBtnBasic.TabIndex = 1;
            // 
            // btnGetPara
            // 
            this.btnGetPara.Location = new System.Drawing.Point(10, 10);
            this.btnGetPara.Name = "btnGetPara";
            this.btnGetPara.Size = new System.Drawing.Size(120, 25);
            this.btnGetPara.TabIndex = 0;
            this.btnGetPara.UseVisualStyleBackColor = true;
            this.btnGetPara.Click += new System.EventHandler(this.btnGetPara_Click);
            // 
            // btnSetPara
            // 
            this.btnSetPara.Location = new System.Drawing.Point(140, 10);
            this.btnSetPara.Name = "btnSetPara";
            this.btnSetPara.Size = new System.Drawing.Size(120, 25);
            this.btnSetPara.TabIndex = 1;
            this.btnSetPara.UseVisualStyleBackColor = true;
            this.btnSetPara.Click += new System.EventHandler(this.btnSetPara_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(270, 10);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(120, 25);
            this.btnDefault.TabIndex = 2;
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // pnlParaConverter
            // 
            this.pnlParaConverter.Controls.Add(this.pnlTop5);
            this.pnlParaConverter.Controls.Add(this.lblInformation);
            this.pnlParaConverter.Controls.Add(this.pnlCvntButton);
            this.pnlParaConverter.Location = new System.Drawing.Point(0, 65);
            this.pnlParaConverter.Name = "pnlParaConverter";
            this.pnlParaConverter.Size = new System.Drawing.Size(820, 470);
            this.pnlParaConverter.TabIndex = 5;
            // 
            // pnlTop5
            // 
            this.pnlTop5.Controls.Add(this.grbCvntTCPIP);
            this.pnlTop5.Controls.Add(this.grbCvntCANBUS);
            this.pnlTop5.Controls.Add(this.grbCvnt485);
            this.pnlTop5.Controls.Add(this.grbCvnt232);
            this.pnlTop5.Controls.Add(this.grbCvntMode);
            this.pnlTop5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop5.Name = "pnlTop5";
            this.pnlTop5.TabIndex = 0;
            // 
            // grbCvntMode
            // 
            this.grbCvntMode.Controls.Add(this.cmbCvntMode);
            this.grbCvntMode.Controls.Add(this.lblCvntMode);
            this.grbCvntMode.Location = new System.Drawing.Point(10, 5);
            this.grbCvntMode.Name = "grbCvntMode";
            this.grbCvntMode.Size = new System.Drawing.Size(270, 55);
            this.grbCvntMode.TabIndex = 0;
            // 
            // lblCvntMode
            // 
            this.lblCvntMode.AutoSize = true;
            this.lblCvntMode.Location = new System.Drawing.Point(10, 23);
            this.lblCvntMode.Name = "lblCvntMode";
            this.lblCvntMode.TabIndex = 0;
            // 
            // cmbCvntMode
            // 
            this.cmbCvntMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCvntMode.Items.AddRange(cvntmodes);
            this.cmbCvntMode.Location = new System.Drawing.Point(115, 20);
            this.cmbCvntMode.Name = "cmbCvntMode";
            this.cmbCvntMode.Size = new System.Drawing.Size(130, 21);
            this.cmbCvntMode.TabIndex = 1;
            // 
            // grbCvnt232
            // 
            this.grbCvnt232.Controls.Add(this.cmbCvnt232Parity);
            this.grbCvnt232.Controls.Add(this.lblCvnt232Parity);
            this.grbCvnt232.Controls.Add(this.cmbCvnt232Stop);
            this.grbCvnt232.Controls.Add(this.lblCvnt232Stop);
            this.grbCvnt232.Controls.Add(this.cmbCvnt232Data);
            this.grbCvnt232.Controls.Add(this.lblCvnt232Data);
            this.grbCvnt232.Controls.Add(this.cmbCvnt232Baud);
            this.grbCvnt232.Controls.Add(this.lblCvnt232Baud);
            this.grbCvnt232.Location = new System.Drawing.Point(10, 65);
            this.grbCvnt232.Name = "grbCvnt232";
            this.grbCvnt232.Size = new System.Drawing.Size(270, 130);
            this.grbCvnt232.TabIndex = 1;
            // 
            // lblCvnt232Baud
            // 
            this.lblCvnt232Baud.AutoSize = true;
            this.lblCvnt232Baud.Location = new System.Drawing.Point(10, 23);
            this.lblCvnt232Baud.Name = "lblCvnt232Baud";
            this.lblCvnt232Baud.TabIndex = 0;
            // 
            // cmbCvnt232Baud
            // 
            this.cmbCvnt232Baud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCvnt232Baud.Items.AddRange(bauds);
            this.cmbCvnt232Baud.Location = new System.Drawing.Point(115, 20);
            this.cmbCvnt232Baud.Name = "cmbCvnt232Baud";
            this.cmbCvnt232Baud.Size = new System.Drawing.Size(130, 21);
            this.cmbCvnt232Baud.TabIndex = 1;
            // 
            // lblCvnt232Data
            // 
            this.lblCvnt232Data.AutoSize = true;
            this.lblCvnt232Data.Location = new System.Drawing.Point(10, 50);
            this.lblCvnt232Data.Name = "lblCvnt232Data";
            this.lblCvnt232Data.TabIndex = 2;
            // 
            // cmbCvnt232Data
            // 
            this.cmbCvnt232Data.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCvnt232Data.Items.AddRange(databits);
            this.cmbCvnt232Data.Location = new System.Drawing.Point(115, 47);
            this.cmbCvnt232Data.Name = "cmbCvnt232Data";
            this.cmbCvnt232Data.Size = new System.Drawing.Size(130, 21);
            this.cmbCvnt232Data.TabIndex = 3;
            // 
            // lblCvnt232Stop
            // 
            this.lblCvnt232Stop.AutoSize = true;
            this.lblCvnt232Stop.Location = new System.Drawing.Point(10, 77);
            this.lblCvnt232Stop.Name = "lblCvnt232Stop";
            this.lblCvnt232Stop.TabIndex = 4;
            // 
            // cmbCvnt232Stop
            // 
            this.cmbCvnt232Stop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCvnt232Stop.Items.AddRange(stopbits);
            this.cmbCvnt232Stop.Location = new System.Drawing.Point(115, 74);
            this.cmbCvnt232Stop.Name = "cmbCvnt232Stop";
            this.cmbCvnt232Stop.Size = new System.Drawing.Size(130, 21);
            this.cmbCvnt232Stop.TabIndex = 5;
            // 
            // lblCvnt232Parity
            // 
            this.lblCvnt232Parity.AutoSize = true;
            this.lblCvnt232Parity.Location = new System.Drawing.Point(10, 104);
            this.lblCvnt232Parity.Name = "lblCvnt232Parity";
            this.lblCvnt232Parity.TabIndex = 6;
            // 
            // cmbCvnt232Parity
            // 
            this.cmbCvnt232Parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCvnt232Parity.Items.AddRange(parities);
            this.cmbCvnt232Parity.Location = new System.Drawing.Point(115, 101);
            this.cmbCvnt232Parity.Name = "cmbCvnt232Parity";
            this.cmbCvnt232Parity.Size = new System.Drawing.Size(130, 21);
            this.cmbCvnt232Parity.TabIndex = 7;
            // 
            // grbCvnt485
            // 
            this.grbCvnt485.Controls.Add(this.cmbCvnt485Parity);
            this.grbCvnt485.Controls.Add(this.lblCvnt485Parity);
            this.grbCvnt485.Controls.Add(this.cmbCvnt485Stop);
            this.grbCvnt485.Controls.Add(this.lblCvnt485Stop);
            this.grbCvnt485.Controls.Add(this.cmbCvnt485Data);
            this.grbCvnt485.Controls.Add(this.lblCvnt485Data);
            this.grbCvnt485.Controls.Add(this.cmbCvnt485Baud);
            this.grbCvnt485.Controls.Add(this.lblCvnt485Baud);
            this.grbCvnt485.Location = new System.Drawing.Point(10, 200);
            this.grbCvnt485.Name = "grbCvnt485";
            this.grbCvnt485.Size = new System.Drawing.Size(270, 130);
            this.grbCvnt485.TabIndex = 2;
            // 
            // lblCvnt485Baud
            // 
            this.lblCvnt485Baud.AutoSize = true;
            this.lblCvnt485Baud.Location = new System.Drawing.Point(10, 23);
            this.lblCvnt485Baud.Name = "lblCvnt485Baud";
            this.lblCvnt485Baud.TabIndex = 0;
            // 
            // cmbCvnt485Baud
            // 
            this.cmbCvnt485Baud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCvnt485Baud.Items.AddRange(bauds);
            this.cmbCvnt485Baud.Location = new System.Drawing.Point(115, 20);
            this.cmbCvnt485Baud.Name = "cmbCvnt485Baud";
            this.cmbCvnt485Baud.Size = new System.Drawing.Size(130, 21);
            this.cmbCvnt485Baud.TabIndex = 1;
            // 
            // lblCvnt485Data
            // 
            this.lblCvnt485Data.AutoSize = true;
            this.lblCvnt485Data.Location = new System.Drawing.Point(10, 50);
            this.lblCvnt485Data.Name = "lblCvnt485Data";
            this.lblCvnt485Data.TabIndex = 2;
            // 
            // cmbCvnt485Data
            // 
            this.cmbCvnt485Data.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCvnt485Data.Items.AddRange(databits);
            this.cmbCvnt485Data.Location = new System.Drawing.Point(115, 47);
            this.cmbCvnt485Data.Name = "cmbCvnt485Data";
            this.cmbCvnt485Data.Size = new System.Drawing.Size(130, 21);
            this.cmbCvnt485Data.TabIndex = 3;
            // 
            // lblCvnt485Stop
            // 
            this.lblCvnt485Stop.AutoSize = true;
            this.lblCvnt485Stop.Location = new System.Drawing.Point(10, 77);
            this.lblCvnt485Stop.Name = "lblCvnt485Stop";
            this.lblCvnt485Stop.TabIndex = 4;
            // 
            // cmbCvnt485Stop
            // 
            this.cmbCvnt485Stop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCvnt485Stop.Items.AddRange(stopbits);
            this.cmbCvnt485Stop.Location = new System.Drawing.Point(115, 74);
            this.cmbCvnt485Stop.Name = "cmbCvnt485Stop";
            this.cmbCvnt485Stop.Size = new System.Drawing.Size(130, 21);
            this.cmbCvnt485Stop.TabIndex = 5;
            // 
            // lblCvnt485Parity
            // 
            this.lblCvnt485Parity.AutoSize = true;
            this.lblCvnt485Parity.Location = new System.Drawing.Point(10, 104);
            this.lblCvnt485Parity.Name = "lblCvnt485Parity";
            this.lblCvnt485Parity.TabIndex = 6;
            // 
            // cmbCvnt485Parity
            // 
            this.cmbCvnt485Parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCvnt485Parity.Items.AddRange(parities);
            this.cmbCvnt485Parity.Location = new System.Drawing.Point(115, 101);
            this.cmbCvnt485Parity.Name = "cmbCvnt485Parity";
            this.cmbCvnt485Parity.Size = new System.Drawing.Size(130, 21);
            this.cmbCvnt485Parity.TabIndex = 7;
            // 
            // grbCvntCANBUS
            // 
            this.grbCvntCANBUS.Controls.Add(this.txtCvntCanMask);
            this.grbCvntCANBUS.Controls.Add(this.lblCvntCanMask);
            this.grbCvntCANBUS.Controls.Add(this.txtCvntCanLocal);
            this.grbCvntCANBUS.Controls.Add(this.lblCvntCanLocal);
            this.grbCvntCANBUS.Controls.Add(this.txtCvntCanRemote);
            this.grbCvntCANBUS.Controls.Add(this.lblCvntCanRemote);
            this.grbCvntCANBUS.Location = new System.Drawing.Point(290, 5);
            this.grbCvntCANBUS.Name = "grbCvntCANBUS";
            this.grbCvntCANBUS.Size = new System.Drawing.Size(300, 110);
            this.grbCvntCANBUS.TabIndex = 3;
            // 
            // lblCvntCanRemote
            // 
            this.lblCvntCanRemote.AutoSize = true;
            this.lblCvntCanRemote.Location = new System.Drawing.Point(10, 23);
            this.lblCvntCanRemote.Name = "lblCvntCanRemote";
            this.lblCvntCanRemote.TabIndex = 0;
            // 
            // txtCvntCanRemote
            // 
            this.txtCvntCanRemote.Location = new System.Drawing.Point(115, 20);
            this.txtCvntCanRemote.Name = "txtCvntCanRemote";
            this.txtCvntCanRemote.Size = new System.Drawing.Size(160, 21);
            this.txtCvntCanRemote.TabIndex = 1;
            // 
            // lblCvntCanLocal
            // 
            this.lblCvntCanLocal.AutoSize = true;
            this.lblCvntCanLocal.Location = new System.Drawing.Point(10, 51);
            this.lblCvntCanLocal.Name = "lblCvntCanLocal";
            this.lblCvntCanLocal.TabIndex = 2;
            // 
            // txtCvntCanLocal
            // 
            this.txtCvntCanLocal.Location = new System.Drawing.Point(115, 48);
            this.txtCvntCanLocal.Name = "txtCvntCanLocal";
            this.txtCvntCanLocal.Size = new System.Drawing.Size(160, 21);
            this.txtCvntCanLocal.TabIndex = 3;
            // 
            // lblCvntCanMask
            // 
            this.lblCvntCanMask.AutoSize = true;
            this.lblCvntCanMask.Location = new System.Drawing.Point(10, 79);
            this.lblCvntCanMask.Name = "lblCvntCanMask";
            this.lblCvntCanMask.TabIndex = 4;
            // 
            // txtCvntCanMask
            // 
            this.txtCvntCanMask.Location = new System.Drawing.Point(115, 76);
            this.txtCvntCanMask.Name = "txtCvntCanMask";
            this.txtCvntCanMask.Size = new System.Drawing.Size(160, 21);
            this.txtCvntCanMask.TabIndex = 5;
            // 
            // grbCvntTCPIP
            // 
            this.grbCvntTCPIP.Controls.Add(this.txtCvntTCPMac);
            this.grbCvntTCPIP.Controls.Add(this.lblCvntTCPMac);
            this.grbCvntTCPIP.Controls.Add(this.txtCvntTCPGateway);
            this.grbCvntTCPIP.Controls.Add(this.lblCvntTCPGateway);
            this.grbCvntTCPIP.Controls.Add(this.txtCvntTCPMask);
            this.grbCvntTCPIP.Controls.Add(this.lblCvntTCPMask);
            this.grbCvntTCPIP.Controls.Add(this.txtCvntTCPPort);
            this.grbCvntTCPIP.Controls.Add(this.lblCvntTCPPort);
            this.grbCvntTCPIP.Controls.Add(this.txtCvntTCPIP);
            this.grbCvntTCPIP.Controls.Add(this.lblCvntTCPIP);
            this.grbCvntTCPIP.Location = new System.Drawing.Point(290, 120);
            this.grbCvntTCPIP.Name = "grbCvntTCPIP";
            this.grbCvntTCPIP.Size = new System.Drawing.Size(300, 165);
            this.grbCvntTCPIP.TabIndex = 4;
            // 
            // lblCvntTCPIP
            // 
            this.lblCvntTCPIP.AutoSize = true;
            this.lblCvntTCPIP.Location = new System.Drawing.Point(10, 23);
            this.lblCvntTCPIP.Name = "lblCvntTCPIP";
            this.lblCvntTCPIP.TabIndex = 0;
            // 
            // txtCvntTCPIP
            // 
            this.txtCvntTCPIP.Location = new System.Drawing.Point(115, 20);
            this.txtCvntTCPIP.Name = "txtCvntTCPIP";
            this.txtCvntTCPIP.Size = new System.Drawing.Size(160, 21);
            this.txtCvntTCPIP.TabIndex = 1;
            // 
            // lblCvntTCPPort
            // 
            this.lblCvntTCPPort.AutoSize = true;
            this.lblCvntTCPPort.Location = new System.Drawing.Point(10, 51);
            this.lblCvntTCPPort.Name = "lblCvntTCPPort";
            this.lblCvntTCPPort.TabIndex = 2;
            // 
            // txtCvntTCPPort
            // 
            this.txtCvntTCPPort.Location = new System.Drawing.Point(115, 48);
            this.txtCvntTCPPort.Name = "txtCvntTCPPort";
            this.txtCvntTCPPort.Size = new System.Drawing.Size(160, 21);
            this.txtCvntTCPPort.TabIndex = 3;
            // 
            // lblCvntTCPMask
            // 
            this.lblCvntTCPMask.AutoSize = true;
            this.lblCvntTCPMask.Location = new System.Drawing.Point(10, 79);
            this.lblCvntTCPMask.Name = "lblCvntTCPMask";
            this.lblCvntTCPMask.TabIndex = 4;
            // 
            // txtCvntTCPMask
            // 
            this.txtCvntTCPMask.Location = new System.Drawing.Point(115, 76);
            this.txtCvntTCPMask.Name = "txtCvntTCPMask";
            this.txtCvntTCPMask.Size = new System.Drawing.Size(160, 21);
            this.txtCvntTCPMask.TabIndex = 5;
            // 
            // lblCvntTCPGateway
            // 
            this.lblCvntTCPGateway.AutoSize = true;
            this.lblCvntTCPGateway.Location = new System.Drawing.Point(10, 107);
            this.lblCvntTCPGateway.Name = "lblCvntTCPGateway";
            this.lblCvntTCPGateway.TabIndex = 6;
            // 
            // txtCvntTCPGateway
            // 
            this.txtCvntTCPGateway.Location = new System.Drawing.Point(115, 104);
            this.txtCvntTCPGateway.Name = "txtCvntTCPGateway";
            this.txtCvntTCPGateway.Size = new System.Drawing.Size(160, 21);
            this.txtCvntTCPGateway.TabIndex = 7;
            // 
            // lblCvntTCPMac
            // 
            this.lblCvntTCPMac.AutoSize = true;
            this.lblCvntTCPMac.Location = new System.Drawing.Point(10, 135);
            this.lblCvntTCPMac.Name = "lblCvntTCPMac";
            this.lblCvntTCPMac.TabIndex = 8;
            // 
            // txtCvntTCPMac
            // 
            this.txtCvntTCPMac.Location = new System.Drawing.Point(115, 132);
            this.txtCvntTCPMac.Name = "txtCvntTCPMac";
            this.txtCvntTCPMac.Size = new System.Drawing.Size(160, 21);
            this.txtCvntTCPMac.TabIndex = 9;
            // 
            // pnlCvntButton
            // 
            this.pnlCvntButton.Controls.Add(this.btnCvntDefault);
            this.pnlCvntButton.Controls.Add(this.btnSetStandby);
            this.pnlCvntButton.Controls.Add(this.btnGetStandby);
            this.pnlCvntButton.Controls.Add(this.btnCvntSet);
            this.pnlCvntButton.Controls.Add(this.btnCvntGet);
            this.pnlCvntButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCvntButton.Name = "pnlCvntButton";
            this.pnlCvntButton.Size = new System.Drawing.Size(820, 45);
            this.pnlCvntButton.TabIndex = 1;
            // 
            // btnCvntGet
            // 
            this.btnCvntGet.Location = new System.Drawing.Point(10, 10);
            this.btnCvntGet.Name = "btnCvntGet";
            this.btnCvntGet.Size = new System.Drawing.Size(120, 25);
            this.btnCvntGet.TabIndex = 0;
            this.btnCvntGet.UseVisualStyleBackColor = true;
            this.btnCvntGet.Click += new System.EventHandler(this.btnCvntGet_Click);
            // 
            // btnCvntSet
            // 
            this.btnCvntSet.Location = new System.Drawing.Point(140, 10);
            this.btnCvntSet.Name = "btnCvntSet";
            this.btnCvntSet.Size = new System.Drawing.Size(120, 25);
            this.btnCvntSet.TabIndex = 1;
            this.btnCvntSet.UseVisualStyleBackColor = true;
            this.btnCvntSet.Click += new System.EventHandler(this.btnCvntSet_Click);
            // 
            // btnGetStandby
            // 
            this.btnGetStandby.Location = new System.Drawing.Point(270, 10);
            this.btnGetStandby.Name = "btnGetStandby";
            this.btnGetStandby.Size = new System.Drawing.Size(120, 25);
            this.btnGetStandby.TabIndex = 2;
            this.btnGetStandby.UseVisualStyleBackColor = true;
            this.btnGetStandby.Click += new System.EventHandler(this.btnGetStandby_Click);
            // 
            // btnSetStandby
            // 
            this.btnSetStandby.Location = new System.Drawing.Point(400, 10);
            this.btnSetStandby.Name = "btnSetStandby";
            this.btnSetStandby.Size = new System.Drawing.Size(120, 25);
            this.btnSetStandby.TabIndex = 3;
            this.btnSetStandby.UseVisualStyleBackColor = true;
            this.btnSetStandby.Click += new System.EventHandler(this.btnSetStandby_Click);
            // 
            // btnCvntDefault
            // 
            this.btnCvntDefault.Location = new System.Drawing.Point(530, 10);
            this.btnCvntDefault.Name = "btnCvntDefault";
            this.btnCvntDefault.Size = new System.Drawing.Size(120, 25);
            this.btnCvntDefault.TabIndex = 4;
            this.btnCvntDefault.UseVisualStyleBackColor = true;
            this.btnCvntDefault.Click += new System.EventHandler(this.btnCvntDefault_Click);
            // 
            // lblInformation
            // 
            this.lblInformation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblInformation.ForeColor = System.Drawing.Color.Red;
            this.lblInformation.Name = "lblInformation";
            this.lblInformation.Size = new System.Drawing.Size(820, 25);
            this.lblInformation.TabIndex = 2;
            // 
            // pnlCardDemo
            // 
            this.pnlCardDemo.Controls.Add(this.dgvShow);
            this.pnlCardDemo.Controls.Add(this.pnlBtnDemo);
            this.pnlCardDemo.Location = new System.Drawing.Point(0, 65);
            this.pnlCardDemo.Name = "pnlCardDemo";
            this.pnlCardDemo.Size = new System.Drawing.Size(820, 470);
            this.pnlCardDemo.TabIndex = 6;
            // 
            // dgvShow
            // 
            this.dgvShow.AllowUserToAddRows = false;
            this.dgvShow.ReadOnly = true;
            this.dgvShow.RowHeadersVisible = false;
            this.dgvShow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colID,
            this.colAddress,
            this.colCard,
            this.colTime,
            this.colCount});
            this.dgvShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvShow.Name = "dgvShow";
            this.dgvShow.TabIndex = 0;
            // 
            // colID
            // 
            this.colID.Name = "colID";
            this.colID.Width = 60;
            // 
            // colAddress
            // 
            this.colAddress.Name = "colAddress";
            this.colAddress.Width = 80;
            // 
            // colCard
            // 
            this.colCard.Name = "colCard";
            this.colCard.Width = 300;
            // 
            // colTime
            // 
            this.colTime.Name = "colTime";
            this.colTime.Width = 120;
            // 
            // colCount
            // 
            this.colCount.Name = "colCount";
            this.colCount.Width = 110;
            // 
            // pnlBtnDemo
            // 
            this.pnlBtnDemo.Controls.Add(this.pnlSum);
            this.pnlBtnDemo.Controls.Add(this.btnClear);
            this.pnlBtnDemo.Controls.Add(this.btnPassive);
            this.pnlBtnDemo.Controls.Add(this.btnActive);
            this.pnlBtnDemo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBtnDemo.Name = "pnlBtnDemo";
            this.pnlBtnDemo.Size = new System.Drawing.Size(820, 45);
            this.pnlBtnDemo.TabIndex = 1;
            // 
            // btnActive
            // 
            this.btnActive.Location = new System.Drawing.Point(10, 10);
            this.btnActive.Name = "btnActive";
            this.btnActive.Size = new System.Drawing.Size(120, 25);
            this.btnActive.TabIndex = 0;
            this.btnActive.UseVisualStyleBackColor = true;
            this.btnActive.Click += new System.EventHandler(this.btnActive_Click);
            // 
            // btnPassive
            // 
            this.btnPassive.Location = new System.Drawing.Point(140, 10);
            this.btnPassive.Name = "btnPassive";
            this.btnPassive.Size = new System.Drawing.Size(120, 25);
            this.btnPassive.TabIndex = 1;
            this.btnPassive.UseVisualStyleBackColor = true;
            this.btnPassive.Click += new System.EventHandler(this.btnPassive_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(270, 10);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(120, 25);
            this.btnClear.TabIndex = 2;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // pnlSum
            // 
            this.pnlSum.Controls.Add(this.rdbReadType6B);
            this.pnlSum.Controls.Add(this.rdbReadType6C);
            this.pnlSum.Controls.Add(this.lblReadType);
            this.pnlSum.Location = new System.Drawing.Point(400, 5);
            this.pnlSum.Name = "pnlSum";
            this.pnlSum.Size = new System.Drawing.Size(400, 35);
            this.pnlSum.TabIndex = 3;
            // 
            // lblReadType
            // 
            this.lblReadType.AutoSize = true;
            this.lblReadType.Location = new System.Drawing.Point(5, 10);
            this.lblReadType.Name = "lblReadType";
            this.lblReadType.TabIndex = 0;
            this.lblReadType.Text = "Read Type:";
            // 
            // rdbReadType6C
            // 
            this.rdbReadType6C.Checked = true;
            this.rdbReadType6C.Location = new System.Drawing.Point(130, 8);
            this.rdbReadType6C.Name = "rdbReadType6C";
            this.rdbReadType6C.Size = new System.Drawing.Size(60, 20);
            this.rdbReadType6C.TabIndex = 1;
            this.rdbReadType6C.Text = "6C";
            this.rdbReadType6C.UseVisualStyleBackColor = true;
            // 
            // rdbReadType6B
            // 
            this.rdbReadType6B.Location = new System.Drawing.Point(200, 8);
            this.rdbReadType6B.Name = "rdbReadType6B";
            this.rdbReadType6B.Size = new System.Drawing.Size(60, 20);
            this.rdbReadType6B.TabIndex = 2;
            this.rdbReadType6B.Text = "6B";
            this.rdbReadType6B.UseVisualStyleBackColor = true;
            // 
            // pnlInforReader
            // 
            this.pnlInforReader.Controls.Add(this.pnlTop8);
            this.pnlInforReader.Controls.Add(this.pnlBtnInformation);
            this.pnlInforReader.Location = new System.Drawing.Point(0, 65);
            this.pnlInforReader.Name = "pnlInforReader";
            this.pnlInforReader.Size = new System.Drawing.Size(820, 470);
            this.pnlInforReader.TabIndex = 7;
            // 
            // pnlTop8
            // 
            this.pnlTop8.Controls.Add(this.grbAddress);
            this.pnlTop8.Controls.Add(this.grbInformation);
            this.pnlTop8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop8.Name = "pnlTop8";
            this.pnlTop8.TabIndex = 0;
            // 
            // grbInformation
            // 
            this.grbInformation.Controls.Add(this.txtAddress);
            this.grbInformation.Controls.Add(this.lblAddress);
            this.grbInformation.Controls.Add(this.txtVersion);
            this.grbInformation.Controls.Add(this.lblVersion);
            this.grbInformation.Location = new System.Drawing.Point(10, 5);
            this.grbInformation.Name = "grbInformation";
            this.grbInformation.Size = new System.Drawing.Size(600, 85);
            this.grbInformation.TabIndex = 0;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(10, 25);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.TabIndex = 0;
            // 
            // txtVersion
            // 
            this.txtVersion.ReadOnly = true;
            this.txtVersion.Location = new System.Drawing.Point(115, 22);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new System.Drawing.Size(460, 21);
            this.txtVersion.TabIndex = 1;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(10, 55);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.TabIndex = 2;
            // 
            // txtAddress
            // 
            this.txtAddress.ReadOnly = true;
            this.txtAddress.Location = new System.Drawing.Point(115, 52);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(100, 21);
            this.txtAddress.TabIndex = 3;
            // 
            // grbAddress
            // 
            this.grbAddress.Controls.Add(this.btnSetAddr);
            this.grbAddress.Controls.Add(this.txtSetAddr);
            this.grbAddress.Controls.Add(this.lblSetAddr);
            this.grbAddress.Location = new System.Drawing.Point(10, 100);
            this.grbAddress.Name = "grbAddress";
            this.grbAddress.Size = new System.Drawing.Size(600, 60);
            this.grbAddress.TabIndex = 1;
            // 
            // lblSetAddr
            // 
            this.lblSetAddr.AutoSize = true;
            this.lblSetAddr.Location = new System.Drawing.Point(10, 27);
            this.lblSetAddr.Name = "lblSetAddr";
            this.lblSetAddr.TabIndex = 0;
            // 
            // txtSetAddr
            // 
            this.txtSetAddr.Location = new System.Drawing.Point(115, 24);
            this.txtSetAddr.Name = "txtSetAddr";
            this.txtSetAddr.Size = new System.Drawing.Size(100, 21);
            this.txtSetAddr.TabIndex = 1;
            // 
            // btnSetAddr
            // 
            this.btnSetAddr.Location = new System.Drawing.Point(260, 22);
            this.btnSetAddr.Name = "btnSetAddr";
            this.btnSetAddr.Size = new System.Drawing.Size(120, 25);
            this.btnSetAddr.TabIndex = 2;
            this.btnSetAddr.UseVisualStyleBackColor = true;
            this.btnSetAddr.Click += new System.EventHandler(this.btnSetAddr_Click);
            // 
            // pnlBtnInformation
            // 
            this.pnlBtnInformation.Controls.Add(this.btnGetInfor);
            this.pnlBtnInformation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBtnInformation.Name = "pnlBtnInformation";
            this.pnlBtnInformation.Size = new System.Drawing.Size(820, 45);
            this.pnlBtnInformation.TabIndex = 1;
            // 
            // btnGetInfor
            // 
            this.btnGetInfor.Location = new System.Drawing.Point(10, 10);
            this.btnGetInfor.Name = "btnGetInfor";
            this.btnGetInfor.Size = new System.Drawing.Size(120, 25);
            this.btnGetInfor.TabIndex = 0;
            this.btnGetInfor.UseVisualStyleBackColor = true;
            this.btnGetInfor.Click += new System.EventHandler(this.btnGetInfor_Click);
            // 
            // pnlCard6C
            // 
            this.pnlCard6C.Controls.Add(this.pnlBtnCard6C);
            this.pnlCard6C.Controls.Add(this.grb6CWrite);
            this.pnlCard6C.Controls.Add(this.grb6CRead);
            this.pnlCard6C.Controls.Add(this.grb6CIdentify);
            this.pnlCard6C.Location = new System.Drawing.Point(0, 65);
            this.pnlCard6C.Name = "pnlCard6C";
            this.pnlCard6C.Size = new System.Drawing.Size(820, 470);
            this.pnlCard6C.TabIndex = 8;
            // 
            // grb6CIdentify
            // 
            this.grb6CIdentify.Controls.Add(this.txt6CCard);
            this.grb6CIdentify.Controls.Add(this.lbl6CCard);
            this.grb6CIdentify.Location = new System.Drawing.Point(10, 5);
            this.grb6CIdentify.Name = "grb6CIdentify";
            this.grb6CIdentify.Size = new System.Drawing.Size(600, 55);
            this.grb6CIdentify.TabIndex = 0;
            this.grb6CIdentify.Text = "Identify";
            // 
            // lbl6CCard
            // 
            this.lbl6CCard.AutoSize = true;
            this.lbl6CCard.Location = new System.Drawing.Point(10, 25);
            this.lbl6CCard.Name = "lbl6CCard";
            this.lbl6CCard.TabIndex = 0;
            // 
            // txt6CCard
            // 
            this.txt6CCard.Location = new System.Drawing.Point(115, 22);
            this.txt6CCard.Name = "txt6CCard";
            this.txt6CCard.Size = new System.Drawing.Size(400, 21);
            this.txt6CCard.TabIndex = 1;
            this.txt6CCard.Text = "Card:";
            // 
            // grb6CRead
            // 
            this.grb6CRead.Controls.Add(this.lbl6CReadMark);
            this.grb6CRead.Controls.Add(this.txt6CReadData);
            this.grb6CRead.Controls.Add(this.lbl6CReadData);
            this.grb6CRead.Controls.Add(this.txt6CReadLength);
            this.grb6CRead.Controls.Add(this.lbl6CReadLength);
            this.grb6CRead.Controls.Add(this.txt6CReadAddress);
            this.grb6CRead.Controls.Add(this.lbl6CReadAddress);
            this.grb6CRead.Controls.Add(this.cmb6CReadBlock);
            this.grb6CRead.Controls.Add(this.lbl6CReadBlock);
            this.grb6CRead.Location = new System.Drawing.Point(10, 65);
            this.grb6CRead.Name = "grb6CRead";
            this.grb6CRead.Size = new System.Drawing.Size(600, 130);
            this.grb6CRead.TabIndex = 1;
            this.grb6CRead.Text = "Read";
            // 
            // lbl6CReadBlock
            // 
            this.lbl6CReadBlock.AutoSize = true;
            this.lbl6CReadBlock.Location = new System.Drawing.Point(10, 23);
            this.lbl6CReadBlock.Name = "lbl6CReadBlock";
            this.lbl6CReadBlock.TabIndex = 0;
            // 
            // cmb6CReadBlock
            // 
            this.cmb6CReadBlock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb6CReadBlock.Items.AddRange(blocks);
            this.cmb6CReadBlock.Location = new System.Drawing.Point(115, 20);
            this.cmb6CReadBlock.Name = "cmb6CReadBlock";
            this.cmb6CReadBlock.Size = new System.Drawing.Size(130, 21);
            this.cmb6CReadBlock.TabIndex = 1;
            this.cmb6CReadBlock.Text = "Block:";
            // 
            // lbl6CReadAddress
            // 
            this.lbl6CReadAddress.AutoSize = true;
            this.lbl6CReadAddress.Location = new System.Drawing.Point(10, 51);
            this.lbl6CReadAddress.Name = "lbl6CReadAddress";
            this.lbl6CReadAddress.TabIndex = 2;
            // 
            // txt6CReadAddress
            // 
            this.txt6CReadAddress.Location = new System.Drawing.Point(115, 48);
            this.txt6CReadAddress.Name = "txt6CReadAddress";
            this.txt6CReadAddress.Size = new System.Drawing.Size(80, 21);
            this.txt6CReadAddress.TabIndex = 3;
            this.txt6CReadAddress.Text = "Address:";
            // 
            // lbl6CReadLength
            // 
            this.lbl6CReadLength.AutoSize = true;
            this.lbl6CReadLength.Location = new System.Drawing.Point(250, 51);
            this.lbl6CReadLength.Name = "lbl6CReadLength";
            this.lbl6CReadLength.TabIndex = 4;
            // 
            // txt6CReadLength
            // 
            this.txt6CReadLength.Location = new System.Drawing.Point(355, 48);
            this.txt6CReadLength.Name = "txt6CReadLength";
            this.txt6CReadLength.Size = new System.Drawing.Size(80, 21);
            this.txt6CReadLength.TabIndex = 5;
            this.txt6CReadLength.Text = "Length:";
            // 
            // lbl6CReadData
            // 
            this.lbl6CReadData.AutoSize = true;
            this.lbl6CReadData.Location = new System.Drawing.Point(10, 79);
            this.lbl6CReadData.Name = "lbl6CReadData";
            this.lbl6CReadData.TabIndex = 6;
            // 
            // txt6CReadData
            // 
            this.txt6CReadData.Location = new System.Drawing.Point(115, 76);
            this.txt6CReadData.Name = "txt6CReadData";
            this.txt6CReadData.Size = new System.Drawing.Size(400, 21);
            this.txt6CReadData.TabIndex = 7;
            this.txt6CReadData.Text = "Data:";
            // 
            // lbl6CReadMark
            // 
            this.lbl6CReadMark.AutoSize = true;
            this.lbl6CReadMark.Location = new System.Drawing.Point(115, 104);
            this.lbl6CReadMark.Name = "lbl6CReadMark";
            this.lbl6CReadMark.TabIndex = 8;
            this.lbl6CReadMark.Text = "Hex, length in bytes";
            // 
            // grb6CWrite
            // 
            this.grb6CWrite.Controls.Add(this.lbl6CWriteMark);
            this.grb6CWrite.Controls.Add(this.txt6CWriteData);
            this.grb6CWrite.Controls.Add(this.lbl6CWriteData);
            this.grb6CWrite.Controls.Add(this.txt6CWriteLength);
            this.grb6CWrite.Controls.Add(this.lbl6CWriteLength);
            this.grb6CWrite.Controls.Add(this.txt6CWriteAddress);
            this.grb6CWrite.Controls.Add(this.lbl6CWriteAddress);
            this.grb6CWrite.Controls.Add(this.cmb6CWriteBlock);
            this.grb6CWrite.Controls.Add(this.lbl6CWriteBlock);
            this.grb6CWrite.Location = new System.Drawing.Point(10, 200);
            this.grb6CWrite.Name = "grb6CWrite";
            this.grb6CWrite.Size = new System.Drawing.Size(600, 130);
            this.grb6CWrite.TabIndex = 2;
            this.grb6CWrite.Text = "Write";
            // 
            // lbl6CWriteBlock
            // 
            this.lbl6CWriteBlock.AutoSize = true;
            this.lbl6CWriteBlock.Location = new System.Drawing.Point(10, 23);
            this.lbl6CWriteBlock.Name = "lbl6CWriteBlock";
            this.lbl6CWriteBlock.TabIndex = 0;
            // 
            // cmb6CWriteBlock
            // 
            this.cmb6CWriteBlock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb6CWriteBlock.Items.AddRange(blocks);
            this.cmb6CWriteBlock.Location = new System.Drawing.Point(115, 20);
            this.cmb6CWriteBlock.Name = "cmb6CWriteBlock";
            this.cmb6CWriteBlock.Size = new System.Drawing.Size(130, 21);
            this.cmb6CWriteBlock.TabIndex = 1;
            this.cmb6CWriteBlock.Text = "Block:";
            // 
            // lbl6CWriteAddress
            // 
            this.lbl6CWriteAddress.AutoSize = true;
            this.lbl6CWriteAddress.Location = new System.Drawing.Point(10, 51);
            this.lbl6CWriteAddress.Name = "lbl6CWriteAddress";
            this.lbl6CWriteAddress.TabIndex = 2;
            // 
            // txt6CWriteAddress
            // 
            this.txt6CWriteAddress.Location = new System.Drawing.Point(115, 48);
            this.txt6CWriteAddress.Name = "txt6CWriteAddress";
            this.txt6CWriteAddress.Size = new System.Drawing.Size(80, 21);
            this.txt6CWriteAddress.TabIndex = 3;
            this.txt6CWriteAddress.Text = "Address:";
            // 
            // lbl6CWriteLength
            // 
            this.lbl6CWriteLength.AutoSize = true;
            this.lbl6CWriteLength.Location = new System.Drawing.Point(250, 51);
            this.lbl6CWriteLength.Name = "lbl6CWriteLength";
            this.lbl6CWriteLength.TabIndex = 4;
            // 
            // txt6CWriteLength
            // 
            this.txt6CWriteLength.Location = new System.Drawing.Point(355, 48);
            this.txt6CWriteLength.Name = "txt6CWriteLength";
            this.txt6CWriteLength.Size = new System.Drawing.Size(80, 21);
            this.txt6CWriteLength.TabIndex = 5;
            this.txt6CWriteLength.Text = "Length:";
            // 
            // lbl6CWriteData
            // 
            this.lbl6CWriteData.AutoSize = true;
            this.lbl6CWriteData.Location = new System.Drawing.Point(10, 79);
            this.lbl6CWriteData.Name = "lbl6CWriteData";
            this.lbl6CWriteData.TabIndex = 6;
            // 
            // txt6CWriteData
            // 
            this.txt6CWriteData.Location = new System.Drawing.Point(115, 76);
            this.txt6CWriteData.Name = "txt6CWriteData";
            this.txt6CWriteData.Size = new System.Drawing.Size(400, 21);
            this.txt6CWriteData.TabIndex = 7;
            this.txt6CWriteData.Text = "Data:";
            // 
            // lbl6CWriteMark
            // 
            this.lbl6CWriteMark.AutoSize = true;
            this.lbl6CWriteMark.Location = new System.Drawing.Point(115, 104);
            this.lbl6CWriteMark.Name = "lbl6CWriteMark";
            this.lbl6CWriteMark.TabIndex = 8;
            this.lbl6CWriteMark.Text = "Hex, length in bytes";
            // 
            // pnlBtnCard6C
            // 
            this.pnlBtnCard6C.Controls.Add(this.btn6CWrite);
            this.pnlBtnCard6C.Controls.Add(this.btn6CRead);
            this.pnlBtnCard6C.Controls.Add(this.btn6CIdentify);
            this.pnlBtnCard6C.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBtnCard6C.Name = "pnlBtnCard6C";
            this.pnlBtnCard6C.Size = new System.Drawing.Size(820, 45);
            this.pnlBtnCard6C.TabIndex = 3;
            // 
            // btn6CIdentify
            // 
            this.btn6CIdentify.Location = new System.Drawing.Point(10, 10);
            this.btn6CIdentify.Name = "btn6CIdentify";
            this.btn6CIdentify.Size = new System.Drawing.Size(120, 25);
            this.btn6CIdentify.TabIndex = 0;
            this.btn6CIdentify.Text = "Identify";
            this.btn6CIdentify.UseVisualStyleBackColor = true;
            // 
            // btn6CRead
            // 
            this.btn6CRead.Location = new System.Drawing.Point(140, 10);
            this.btn6CRead.Name = "btn6CRead";
            this.btn6CRead.Size = new System.Drawing.Size(120, 25);
            this.btn6CRead.TabIndex = 1;
            this.btn6CRead.Text = "Read";
            this.btn6CRead.UseVisualStyleBackColor = true;
            // 
            // btn6CWrite
            // 
            this.btn6CWrite.Location = new System.Drawing.Point(270, 10);
            this.btn6CWrite.Name = "btn6CWrite";
            this.btn6CWrite.Size = new System.Drawing.Size(120, 25);
            this.btn6CWrite.TabIndex = 2;
            this.btn6CWrite.Text = "Write";
            this.btn6CWrite.UseVisualStyleBackColor = true;
            // 
            // tmrClock
            // 
            this.tmrClock.Enabled = true;
            this.tmrClock.Interval = 1000;
            this.tmrClock.Tick += new System.EventHandler(this.tmrClock_Tick);
            // 
            // tmrConverter
            // 
            this.tmrConverter.Interval = 1000;
            this.tmrConverter.Tick += new System.EventHandler(this.tmrConverter_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 560);
            this.Controls.Add(this.pnlCard6C);
            this.Controls.Add(this.pnlInforReader);
            this.Controls.Add(this.pnlCardDemo);
            this.Controls.Add(this.pnlParaConverter);
            this.Controls.Add(this.pnlParaBasic);
            this.Controls.Add(this.pnlNetWork);
            this.Controls.Add(this.pnlSerial);
            this.Controls.Add(this.stsStatus);
            this.Controls.Add(this.mnuMenu);
            this.MainMenuStrip = this.mnuMenu;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.pnlBtnCard6C.ResumeLayout(false);
            this.pnlBtnCard6C.PerformLayout();
            this.grb6CWrite.ResumeLayout(false);
            this.grb6CWrite.PerformLayout();
            this.grb6CRead.ResumeLayout(false);
            this.grb6CRead.PerformLayout();
            this.grb6CIdentify.ResumeLayout(false);
            this.grb6CIdentify.PerformLayout();
            this.pnlCard6C.ResumeLayout(false);
            this.pnlCard6C.PerformLayout();
            this.pnlBtnInformation.ResumeLayout(false);
            this.pnlBtnInformation.PerformLayout();
            this.grbAddress.ResumeLayout(false);
            this.grbAddress.PerformLayout();
            this.grbInformation.ResumeLayout(false);
            this.grbInformation.PerformLayout();
            this.pnlTop8.ResumeLayout(false);
            this.pnlTop8.PerformLayout();
            this.pnlInforReader.ResumeLayout(false);
            this.pnlInforReader.PerformLayout();
            this.pnlSum.ResumeLayout(false);
            this.pnlSum.PerformLayout();
            this.pnlBtnDemo.ResumeLayout(false);
            this.pnlBtnDemo.PerformLayout();
            this.pnlCardDemo.ResumeLayout(false);
            this.pnlCardDemo.PerformLayout();
            this.pnlCvntButton.ResumeLayout(false);
            this.pnlCvntButton.PerformLayout();
            this.grbCvntTCPIP.ResumeLayout(false);
            this.grbCvntTCPIP.PerformLayout();
            this.grbCvntCANBUS.ResumeLayout(false);
            this.grbCvntCANBUS.PerformLayout();
            this.grbCvnt485.ResumeLayout(false);
            this.grbCvnt485.PerformLayout();
            this.grbCvnt232.ResumeLayout(false);
            this.grbCvnt232.PerformLayout();
            this.grbCvntMode.ResumeLayout(false);
            this.grbCvntMode.PerformLayout();
            this.pnlTop5.ResumeLayout(false);
            this.pnlTop5.PerformLayout();
            this.pnlParaConverter.ResumeLayout(false);
            this.pnlParaConverter.PerformLayout();
            this.pnlBtnBasic.ResumeLayout(false);
            this.pnlBtnBasic.PerformLayout();
            this.grbWiegand.ResumeLayout(false);
            this.grbWiegand.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grbBasicPara.ResumeLayout(false);
            this.grbBasicPara.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlParaBasic.ResumeLayout(false);
            this.pnlParaBasic.PerformLayout();
            this.pnlNetWork.ResumeLayout(false);
            this.pnlNetWork.PerformLayout();
            this.pnlSerial.ResumeLayout(false);
            this.pnlSerial.PerformLayout();
            this.stsStatus.ResumeLayout(false);
            this.stsStatus.PerformLayout();
            this.mnuMenu.ResumeLayout(false);
            this.mnuMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudReadInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSameIDinterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudByteOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOutInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPulseWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPulsePeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
