/*
 * Drives a Windows Forms demo for a passive RFID reader that is reached over a serial port or a
 * network link. It loads and saves settings in an INI file, switches the interface language, shows
 * one working panel at a time and sends reader commands over whichever link is open. Replies from
 * either link arrive in Rtn_DataRecived, are queued onto the UI thread and are dispatched by
 * command code in ShowDataRecived, which updates parameter controls, the card grid, reader
 * information or converter fields. ChangeConnectState sets the shared flags blnSerialConnectflag
 * and blnNetworkConnectflag, and those flags decide which menus are enabled, which link
 * SendCommand uses and how long the passive reading thread runs. Basic and converter parameters
 * move between byte arrays and controls through fixed index layouts defined in ParaControls,
 * CvntCombos and SetCvntControls/GetCvntControls.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using TcpCSFramework;
using ADHelp;
using IniHelper;
using ObmeZo;

namespace PassiveRfid
{
    public partial class frmMain : Form
    {
        private System.ComponentModel.IContainer components = null;

        // 设置文件
        IniFile iniFile = new IniFile(System.Windows.Forms.Application.StartupPath + PATH);

        /// <summary>
        /// One shared instance does every hex-text/byte-array conversion here: reply payloads in
        /// ShowDataRecived, ShowPara and ShowConverter, and the CAN and MAC fields in the converter
        /// methods.
        /// </summary>
        Conveter cvtConveter = new Conveter();          // 类型转换对象
        /// <summary>
        /// LoadLanguage stores either LNG_CH or LNG_EN and turns any other value into LNG_CH.
        /// ChangeConnectState, ChangeDemoButton and ConverterStandby choose their texts by
        /// comparing this field with LNG_EN.
        /// </summary>
        int intLanguage = LNG_CH;                       // 0:Chinese,1:English
        /// <summary>
        /// LoadCommunication stores COMM_NETWORK here, or COMM_SERIAL for any other input.
        /// UnloadDefault writes the value back to the INI file when the form closes.
        /// </summary>
        int intCommunication = COMM_SERIAL;             // 0:串口通讯,1:网络通讯
        /// <summary>
        /// btnSerialConnect_Click reads this and intSerialBaud each time it builds a new port
        /// object. The two serial combo handlers keep both fields up to date.
        /// </summary>
        string strSerialPort = "COM1";                  // 当前串口号
        int intSerialBaud = 9600;                       // 当前波特率
        /// <summary>
        /// btnNetConnect_Click and the reconnect in NetDisConnect both connect to this host and to
        /// intNetIPPort. The two network text handlers update them on every edit.
        /// </summary>
        string strNetIPAddr = "192.168.10.100";         // 网络主机地址
        int intNetIPPort = 49162;                       // 网络侦听端口
        /// <summary>
        /// This is the page code passed to ChangeDispPage: 1 is basic parameters, 3 the EPC panel,
        /// 5 converter, 6 card demo and 8 reader information. 0, 2 and 7 match no case, so no panel
        /// is shown for them.
        /// </summary>
        int intDispPage = 0;                            // 当前显示页面
        /// <summary>
        /// Only ChangeConnectState assigns this flag. SendCommand and PassiveRead choose the serial
        /// object whenever it is true.
        /// </summary>
        bool blnSerialConnectflag = false;              // 串口连接标志
        /// <summary>
        /// Only ChangeConnectState assigns this flag. Together with the serial flag, it keeps
        /// PassiveRead looping and lets ChangeDispPage show a panel.
        /// </summary>
        bool blnNetworkConnectflag = false;             // 网络连接标志
        /// <summary>
        /// NetDisConnect increments this counter on each drop. Nothing resets it, so the count
        /// keeps growing across manual reconnects.
        /// </summary>
        int intDisCount = 0;                            // 断线次数
        /// <summary>
        /// Holds ConverterNON, ConverterGET or ConverterSET. tmrConverter_Tick repeats the matching
        /// converter command until a successful CNVT_RTN reply or ChangeDispPage sets the mark back
        /// to ConverterNON.
        /// </summary>
        int ConverterIsGetMark = ConverterNON;          // 转换器参数接收标志

        /// <summary>
        /// Set through ChangeDemoButton. Each demo button clears the other mode's flag, so at most
        /// one of the two modes runs at a time.
        /// </summary>
        bool blnActiveflag = false;                     // 进入主动发送
        /// <summary>
        /// This flag is also the loop condition of PassiveRead, so clearing it ends the polling
        /// thread after its current sleep.
        /// </summary>
        bool blnPassiveflag = false;                    // 进入被动发送
        int intActiveCount = 0;                         // 主动发送标签个数

        /// <summary>
        /// ShowInformation keeps the reply text here untrimmed; only the text box shows the trimmed
        /// form.
        /// </summary>
        string strReadVersion = "";                     // 读卡器版本号
        /// <summary>
        /// Every reader command sent in this file goes to this address, except GetInformation and
        /// the converter commands. It changes only after a successful ADDR_SET reply, through
        /// ShowAddress.
        /// </summary>
        int intReadAddress = ADDR_PUB;                  // 当前读卡器地址

        bool blnSendflag = false;                       // 发送标志
        int intSendCount = 0;                           // 发送成功标签数

        // 跨线程调用界面的代理
        private delegate void RtnDelegate(string com, int address, int cid, int rtn, int len, string data);
        /// <summary>
        /// BeginInvoke uses this with NetConnect so that the connect handling runs on the UI
        /// thread.
        /// </summary>
        private delegate void NetConnectDelegate();
        /// <summary>
        /// BeginInvoke uses this with NetDisConnect so that the drop handling runs on the UI
        /// thread.
        /// </summary>
        private delegate void NetDisConnectDelegate();

        /// <summary>
        /// Only the controls are built here. Saved settings are applied later, in frmMain_Load.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
        }

        #region 配置

        /// <summary>
        /// 设置默认参数
        /// </summary>
        private void LoadDefault()
        {
            // 语言
            intLanguage = iniFile.GetInt32(SYSTEM, LANGUAGE, LNG_CH);
            // At this point both connection flags are still false, so the ChangeConnectState call
            // at the end of LoadLanguage also resets the display to page 0.
            LoadLanguage(intLanguage);

            // 通讯方式
            intCommunication = iniFile.GetInt32(SYSTEM, COMMUNICATION, COMM_SERIAL);
            // Shows only the panel for the stored mode; an unknown stored value falls back to
            // serial.
            LoadCommunication(intCommunication);

            // 串口参数
            strSerialPort = iniFile.GetString(SERIALPORT, PORTNAME, "COM1");
            intSerialBaud = iniFile.GetInt32(SERIALPORT, BAUDRATE, 9600);
            // LoadSerial does not call Open. btnSerialConnect_Click builds a fresh object with the
            // current values and opens that one.
            LoadSerial(strSerialPort, intSerialBaud);
            tsslPortName.Text = strSerialPort;
            cmbSerialName.Text = strSerialPort;
            // The combo holds the baud as decimal text, which cmbSerialBaud_SelectedIndexChanged
            // parses back with Convert.ToInt32.
            cmbSerialBaud.Text = intSerialBaud.ToString();

            // 网络参数
            strNetIPAddr = iniFile.GetString(NETWORK, IPADDRESS, "192.168.10.100");
            intNetIPPort = iniFile.GetInt32(NETWORK, IPPORT, 49152);
            tsslNetName.Text = strNetIPAddr + ":" + intNetIPPort.ToString();
            // When these assignments change the text, they raise txtNetIPAddr_TextChanged and
            // txtNetIPPort_TextChanged. Those handlers store the same values again and rebuild the
            // status text.
            txtNetIPAddr.Text = strNetIPAddr;
            txtNetIPPort.Text = intNetIPPort.ToString();
        }

        /// <summary>
        /// 保存默认参数
        /// </summary>
        private void UnloadDefault()
        {
            // 语言
            iniFile.WriteValue(SYSTEM, LANGUAGE, intLanguage);

            // 通讯方式
            iniFile.WriteValue(SYSTEM, COMMUNICATION, intCommunication);

            // 串口参数
            iniFile.WriteValue(SERIALPORT, PORTNAME, strSerialPort);
            iniFile.WriteValue(SERIALPORT, BAUDRATE, intSerialBaud);

            // 网络参数
            iniFile.WriteValue(NETWORK, IPADDRESS, strNetIPAddr);
            // The fields are written, not the control texts. A port the text handler could not
            // parse is therefore saved as the last valid number.
            iniFile.WriteValue(NETWORK, IPPORT, intNetIPPort);
        }

        /// <summary>
        /// 设置语言版本
        /// </summary>
        /// <param name="language">语言类型</param>
        private void LoadLanguage(int language)
        {
            // Both branches set the same controls. Any value other than LNG_EN, including an
            // out-of-range one, takes the Chinese branch and stores LNG_CH.
            switch (language)
            {
                case LNG_EN:     // English

                    tsmiLngChinese.Checked = false;
                    tsmiLngEnglish.Checked = true;
                    intLanguage = LNG_EN;
                    // The title ends with the running assembly's version, formatted by
                    // Version.ToString.
                    this.Text = "915Mz Passive Rfid Demo - " + String.Format("Version {0}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());

                    // System
                    tsmiSystem.Text = "&System";
                    tsmiSysLanguage.Text = "&Language";
                    tsmiSysCommunication.Text = "&Communication";
                    tsmiComSerial.Text = "&Serial Port";
                    tsmiComNetwork.Text = "&Network";

                    // Parameter
                    tsmiPara.Text = "&Parameters";
                    tsmiParaBasic.Text = "&Basic Parameter";
                    tsmiParaConverter.Text = "Con&verter Parameter";

                    // Card
                    tsmiCard.Text = "Ca&rd";
                    tsmiCardDemo.Text = "C&ard Demo";

                    // Information
                    tsmiInfor.Text = "&Information";
                    tsmiInforReader.Text = "&Reader Information";

                    // Help
                    tsmiHelp.Text = "&Help";
                    tsmiHelpManual.Text = "User &Manual";

                    // Serial
                    btnSerialConnect.Text = "Open(&O)";
                    btnSerialDisConnect.Text = "Close(&C)";
                    lblSerialName.Text = "Choose Port:";
                    lblSerialBaud.Text = "Choose Baud:";

                    // Network
                    btnNetConnect.Text = "Connect(&C)";
                    btnNetDisConnect.Text = "DisConnect(&D)";
                    lblNetIPAddr.Text = "IP Address:";
                    lblNetIPPort.Text = "IP Port:";

                    // 基本参数按钮
                    btnGetPara.Text = "Get Para(&G)";
                    btnSetPara.Text = "Set Para(&W)";
                    btnDefault.Text = "Default Para(&D)";
                    grbBasicPara.Text = "Basic Parameters Input Zone";

                    // 基本参数

                    lblWorkMode.Text = "Working Mode:";                 // 工作方式
                    // Rebuilding the list drops the current selection, and the text is then set to
                    // the second entry. Switching language therefore resets the displayed work
                    // mode.
                    cmbWorkMode.Items.Clear();
                    cmbWorkMode.Items.Add("Command");
                    cmbWorkMode.Items.Add("Active");
                    cmbWorkMode.Items.Add("Passive");
                    cmbWorkMode.Text = "Active";
                    lblReadInterval.Text = "Read Interval:";            // 读卡周期
                    lblTrigger.Text = "Trigger Mode:";                  // 外部触发方式
                    lblOutputMode.Text = "OutPut Mode:";                // 通讯方式
                    grbWiegand.Text = "Wiegand Parameters Input Zone";
                    lblByteOffset.Text = "Byte Offset:";                // 数据偏移
                    lblOutInterval.Text = "Out Interval:";              // 输出周期
                    lblPulseWidth.Text = "Pulse Width:";                // 脉冲宽度
                    lblPulsePeriod.Text = "Pulse Period:";              // 脉冲周期
                    lblCardType.Text = "Card Type:";                    // 6C卡片类型
                    rdbCard6C.Text = "EPC(GEN 2)Single-Tag";
                    rdbCard6CMult.Text = "EPC(GEN 2)Multi-Tag";
                    lblPowerSize.Text = "Power Size:";                  // 读取功率
                    lblAntenna.Text = "Antenna Num:";                   // 天线号
                    lblSameIDinterval.Text = "Same ID Interval:";       // 相同ID输出间隔
                    lblBuzzer.Text = "Buzzer Enabled:";                 // 嗡鸣器使能
                    rdbEnabled.Text = "Enabled";
                    rdbUnEnabled.Text = "UnEnabled";
                    lblFreqHopping.Text = "Hopping Enabled";            // 跳频使能
                    rdbHoppingEnabled.Text = "Enabled";
                    rdbHoppingUnEnabled.Text = "UnEnabled";
                    lblFixedFreq.Text = "Fixed Freq:";                  // 定频值
                    lblHopping1.Text = "Hopping Freq 1:";               // 跳频值1
                    lblHopping2.Text = "Hopping Freq 2:";               // 跳频值2
                    lblHopping3.Text = "Hopping Freq 3:";               // 跳频值3
                    lblHopping4.Text = "Hopping Freq 4:";               // 跳频值4
                    lblHopping5.Text = "Hopping Freq 5:";               // 跳频值5
                    lblHopping6.Text = "Hopping Freq 6:";               // 跳频值6

                    // 地址设置
                    btnSetAddr.Text = "Set Address(&W)";
                    grbAddress.Text = "Address Config";
                    lblSetAddr.Text = "Set Reader Address:";            // 设置读卡器地址


                    // 转换器参数
                    btnCvntGet.Text = "Get Para(&G)";
                    btnCvntSet.Text = "Set Para(&W)";
                    btnGetStandby.Text = "Get Sandby(&G)";
                    btnSetStandby.Text = "Set Sandby(&S)";
                    btnCvntDefault.Text = "Default Para(&D)";

                    // Converter Mode
                    grbCvntMode.Text = "Converter Mode";
                    lblCvntMode.Text = "Converter Mode:";

                    // RS232
                    grbCvnt232.Text = "RS232 Config";
                    lblCvnt232Baud.Text = "BautRate:";
                    lblCvnt232Data.Text = "Data bits:";
                    lblCvnt232Stop.Text = "Stop bits:";
                    lblCvnt232Parity.Text = "Parity:";

                    // RS485
                    grbCvnt485.Text = "RS485 Config";
                    lblCvnt485Baud.Text = "BautRate:";
                    lblCvnt485Data.Text = "Data bits:";
                    lblCvnt485Stop.Text = "Stop bits:";
                    lblCvnt485Parity.Text = "Parity:";

                    // CANBUS
                    grbCvntCANBUS.Text = "CANBUS Config";
                    lblCvntCanRemote.Text = "Remote ID:";
                    lblCvntCanLocal.Text = "Local ID:";
                    lblCvntCanMask.Text = "Mask:";

                    // TCPIP
                    grbCvntTCPIP.Text = "TCPIP Config";
                    lblCvntTCPIP.Text = "IP Address:";
                    lblCvntTCPPort.Text = "IP Port:";
                    lblCvntTCPMask.Text = "Subnet Mask:";
                    lblCvntTCPGateway.Text = "GateWay:";
                    lblCvntTCPMac.Text = "Mac Address:";

                    // DataGidView
                    colID.HeaderText = "Number";
                    colAddress.HeaderText = "Address";
                    colCard.HeaderText = "Card Number";
                    colTime.HeaderText = "Last Time";
                    colCount.HeaderText = "Repeat Count";
                    // 卡片操作按钮
                    lblReadType.Text = "Read Type:";
                    btnClear.Text = "Clear(&L)";
                    btnGetInfor.Text = "Get Info(&G)";

                    // 基本信息
                    grbInformation.Text = "Basic Information";
                    lblVersion.Text = "Reader Version:";                // 软件版本
                    lblAddress.Text = "Reader Address:";                // 通讯地址
                    break;
                // LNG_CH and every unrecognised value share this branch.
                case LNG_CH:     // Chinese
                default:

                    tsmiLngEnglish.Checked = false;
                    tsmiLngChinese.Checked = true;
                    intLanguage = LNG_CH;
                    this.Text = "915Mz 无源读卡器演示程序 - " + String.Format("版本 {0}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());

                    // System
                    tsmiSystem.Text = "系统(&S)";
                    tsmiSysLanguage.Text = "语言选择(&L)";
                    tsmiSysCommunication.Text = "通讯方式(&C)";
                    tsmiComSerial.Text = "串口通讯(&S)";
                    tsmiComNetwork.Text = "网络通讯(&N)";

                    // Parameter
                    tsmiPara.Text = "参数设置(&P)";
                    tsmiParaBasic.Text = "基本参数(&B)";
                    tsmiParaConverter.Text = "转换器参数(&V)";

                    // Card
                    tsmiCard.Text = "卡片操作(&R)";
                    tsmiCardDemo.Text = "读卡演示(&C)";

                    // Information
                    tsmiInfor.Text = "读卡器信息(&I)";
                    tsmiInforReader.Text = "读卡器信息(&R)";

                    // Help
                    tsmiHelp.Text = "帮助(&H)";
                    tsmiHelpManual.Text = "用户手册(&M)";

                    // Serial
                    btnSerialConnect.Text = "打开(&O)";
                    btnSerialDisConnect.Text = "关闭(&C)";
                    lblSerialName.Text = "串口选择:";
                    lblSerialBaud.Text = "波特率选择:";

                    // Network
                    btnNetConnect.Text = "连接(&C)";
                    btnNetDisConnect.Text = "断开(&D)";
                    lblNetIPAddr.Text = "IP地址:";
                    lblNetIPPort.Text = "IP端口:";

                    // 基本参数按钮
                    btnGetPara.Text = "获取参数(&G)";
                    btnSetPara.Text = "设置参数(&W)";
                    btnDefault.Text = "默认参数(&D)";
                    grbBasicPara.Text = "参数输入区";

                    // 基本参数
                    lblWorkMode.Text = "工作模式:";                         // 工作方式
                    cmbWorkMode.Items.Clear();
                    cmbWorkMode.Items.Add("应答方式");
                    cmbWorkMode.Items.Add("主动发送");
                    cmbWorkMode.Items.Add("被动发送");
                    cmbWorkMode.Text = "主动发送";
                    lblReadInterval.Text = "读卡周期:";                     // 读卡周期
                    lblTrigger.Text = "外部触发方式:";                      // 外部触发方式
                    lblOutputMode.Text = "通讯模式:";                       // 通讯方式
                    grbWiegand.Text = "韦根参数输入区";
                    lblByteOffset.Text = "数据偏移:";                       // 数据偏移
                    lblOutInterval.Text = "输出周期:";                      // 输出周期
                    lblPulseWidth.Text = "脉冲宽度:";                       // 脉冲宽度
                    lblPulsePeriod.Text = "脉冲周期:";                      // 脉冲周期
                    lblCardType.Text = "读卡类别:";                         // 6C卡片类型
                    rdbCard6C.Text = "EPC(GEN 2)单卡";
                    rdbCard6CMult.Text = "EPC(GEN 2)多卡";
                    lblPowerSize.Text = "功率大小:";                        // 读取功率
                    lblAntenna.Text = "天线个数:";                          // 天线号
                    lblSameIDinterval.Text = "相同ID输出间隔:";
                    lblBuzzer.Text = "嗡鸣器:";                             // 嗡鸣器
                    rdbEnabled.Text = "使能";
                    rdbUnEnabled.Text = "禁止";
                    lblFreqHopping.Text = "跳频使能:";                      // 跳频使能
                    rdbHoppingEnabled.Text = "使能";
                    rdbHoppingUnEnabled.Text = "禁止";
                    lblFixedFreq.Text = "定频值:";                          // 定频值
                    lblHopping1.Text = "跳频值1:";                          // 跳频值1
                    lblHopping2.Text = "跳频值2:";                          // 跳频值2
                    lblHopping3.Text = "跳频值3:";                          // 跳频值3
                    lblHopping4.Text = "跳频值4:";                          // 跳频值4
                    lblHopping5.Text = "跳频值5:";                          // 跳频值5
                    lblHopping6.Text = "跳频值6:";                          // 跳频值6
                    // 地址设置
                    btnSetAddr.Text = "设置地址(&W)";
                    grbAddress.Text = "地址配置";
                    lblSetAddr.Text = "设置读卡器地址:";                    // 设置读卡器地址

                    // 转换器参数
                    btnCvntGet.Text = "获取参数(&G)";
                    btnCvntSet.Text = "设置参数(&W)";
                    btnGetStandby.Text = "准备获取参数(&G)";
                    btnSetStandby.Text = "准备设置参数(&S)";
                    btnCvntDefault.Text = "默认参数(&D)";

                    // Converter Mode
                    grbCvntMode.Text = "转换器配置";
                    lblCvntMode.Text = "工作方式:";

                    // RS232
                    grbCvnt232.Text = "RS232 配置";
                    lblCvnt232Baud.Text = "波特率:";
                    lblCvnt232Data.Text = "数据位:";
                    lblCvnt232Stop.Text = "停止位:";
                    lblCvnt232Parity.Text = "校验位:";

                    // RS485
                    grbCvnt485.Text = "RS485 配置";
                    lblCvnt485Baud.Text = "波特率:";
                    lblCvnt485Data.Text = "数据位:";
                    lblCvnt485Stop.Text = "停止位:";
                    lblCvnt485Parity.Text = "校验位:";

                    // CANBUS
                    grbCvntCANBUS.Text = "CANBUS 配置";
                    lblCvntCanRemote.Text = "远程ID:";
                    lblCvntCanLocal.Text = "本地ID:";
                    lblCvntCanMask.Text = "掩码:";

                    // TCPIP
                    grbCvntTCPIP.Text = "TCPIP 配置";
                    lblCvntTCPIP.Text = "IP地址:";
                    lblCvntTCPPort.Text = "IP端口:";
                    lblCvntTCPMask.Text = "子网掩码:";
                    lblCvntTCPGateway.Text = "默认网关:";
                    lblCvntTCPMac.Text = "Mac地址:";

                    // DataGidView
                    colID.HeaderText = "序号";
                    colAddress.HeaderText = "地址";
                    colCard.HeaderText = "卡号";
                    colTime.HeaderText = "最后读卡时间";
                    colCount.HeaderText = "重复读卡次数";
                    // 卡片操作按钮
                    lblReadType.Text = "卡号读取类别:";
                    btnClear.Text = "清除(&L)";
                    btnGetInfor.Text = "获取信息(&G)";

                    // 基本信息
                    grbInformation.Text = "基本信息";
                    lblVersion.Text = "读卡器软件版本:";                // 软件版本
                    lblAddress.Text = "读卡器通讯地址:";                // 通讯地址
                    break;
            }

            // Both calls get the current flags, so button and status texts are redrawn in the new
            // language without changing the demo or connection state. With both links down,
            // ChangeConnectState also returns to page 0.
            ChangeDemoButton(blnActiveflag, blnPassiveflag);
            ChangeConnectState(blnSerialConnectflag, blnNetworkConnectflag);
        }

        /// <summary>
        /// The Checked test makes clicking the language already in use a no-op.
        /// </summary>
        private void tsmiLngChinese_Click(object sender, EventArgs e)
        {
            if (tsmiLngChinese.Checked == false)
            {
                LoadLanguage(LNG_CH);
            }
        }

        private void tsmiLngEnglish_Click(object sender, EventArgs e)
        {
            if (tsmiLngEnglish.Checked == false)
            {
                LoadLanguage(LNG_EN);
            }
        }

        /// <summary>
        /// 设置通讯方式
        /// </summary>
        /// <param name="communication">通讯类型：0-串口,1-网络</param>
        private void LoadCommunication(int communication)
        {
            // Both checks and both panels are cleared first, so exactly one menu item ends up
            // checked and one panel visible.
            tsmiComSerial.Checked = false;
            tsmiComNetwork.Checked = false;
            pnlSerial.Visible = false;
            pnlNetWork.Visible = false;

            switch (communication)
            {
                case COMM_NETWORK:     // 网络

                    tsmiComNetwork.Checked = true;
                    pnlNetWork.Visible = true;
                    intCommunication = COMM_NETWORK;
                    break;

                case COMM_SERIAL:     // 串口
                default:

                    tsmiComSerial.Checked = true;
                    pnlSerial.Visible = true;
                    intCommunication = COMM_SERIAL;
                    break;
            }
        }

        /// <summary>
        /// NetConnect disables this item once the network link is up, so the mode cannot be
        /// switched while connected.
        /// </summary>
        private void tsmiComSerial_Click(object sender, EventArgs e)
        {
            if (tsmiComSerial.Checked == false)
            {
                LoadCommunication(COMM_SERIAL);
            }
        }

        /// <summary>
        /// btnSerialConnect_Click disables this item while the serial port is open.
        /// </summary>
        private void tsmiComNetwork_Click(object sender, EventArgs e)
        {
            if (tsmiComNetwork.Checked == false)
            {
                LoadCommunication(COMM_NETWORK);
            }
        }

        #endregion

        #region 显示

        /// <summary>
        /// Saved language, link type, port and address are applied before the user can act.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            LoadDefault();
        }

        /// <summary>
        /// Settings are saved first and the links are closed afterwards.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            UnloadDefault();
            // Page 0 shows no panel. While a link is still up, it also stops the card demo through
            // ChangeDemoButton.
            if (intDispPage != 0)
            {
                ChangeDispPage(0);
            }

            // Each Disconnect button is enabled only after its link was opened or a connect was
            // started, so its Enabled state decides which close routine runs.
            if (btnSerialDisConnect.Enabled == true)
            {
                btnSerialDisConnect_Click(sender, e);
            }

            if (btnNetDisConnect.Enabled == true)
            {
                btnNetDisConnect_Click(sender, e);
            }
        }

        /// <summary>
        /// 改变显示页面
        /// </summary>
        /// <param name="page">页面代码</param>
        private void ChangeDispPage(int page)
        {
            // Each call starts by hiding and undocking all five panels, so afterwards at most one
            // panel is visible and filling the form.
            pnlParaBasic.Visible = false;
            pnlParaConverter.Visible = false;
            pnlCardDemo.Visible = false;
            pnlInforReader.Visible = false;
            pnlCard6C.Visible = false;

            lblInformation.Text = "";

            // 转换器参数接收方式初始化
            ConverterIsGetMark = ConverterNON;
            tmrConverter.Enabled = false;
            pnlCvntButton.Enabled = true;

            pnlParaBasic.Dock = DockStyle.None;
            pnlParaConverter.Dock = DockStyle.None;
            pnlCardDemo.Dock = DockStyle.None;
            pnlInforReader.Dock = DockStyle.None;
            pnlCard6C.Dock = DockStyle.None;

            // With no link open the method stops here. No panel is shown and the demo flags are
            // left as they were.
            if ((blnNetworkConnectflag == false) && (blnSerialConnectflag == false))
            {
                return;
            }

            // 初始化卡片操作按钮
            ChangeDemoButton(false, false);

            // The demo was stopped just above, which also ends the PassiveRead loop. Page codes
            // with no case below (0, 2 and 7) leave every panel hidden.
            switch (page)
            {
                case 1:     // 基本参数设置

                    pnlParaBasic.Visible = true;
                    pnlParaBasic.Dock = DockStyle.Fill;
                    break;
                case 3:     // EPC(GEN 2)单标签
                    pnlCard6C.Visible = true;
                    pnlCard6C.Dock = DockStyle.Fill;
                    break;
                case 5:     // 转换器参数设置
                    pnlParaConverter.Visible = true;
                    pnlParaConverter.Dock = DockStyle.Fill;
                    break;
                case 6:     // 读卡演示
                    pnlCardDemo.Visible = true;
                    pnlCardDemo.Dock = DockStyle.Fill;
                    break;
                case 8:     // 读卡器信息
                    pnlInforReader.Visible = true;
                    pnlInforReader.Dock = DockStyle.Fill;
                    break;
            }
        }

        /// <summary>
        /// 基本参数设置页面
        /// </summary>
        private void tsmiParaBasic_Click(object sender, EventArgs e)
        {
            // The page is shown first and then filled with btnDefault_Click's values. The reader's
            // own values appear only after a successful Get Para.
            intDispPage = 1;
            ChangeDispPage(intDispPage);
            btnDefault_Click(sender, e);
        }

        /// <summary>
        /// 卡片6B
        /// </summary>
        private void tsmiCard6B_Click(object sender, EventArgs e)
        {
            // Page 2 has no case in ChangeDispPage, so this only hides the current panel and,
            // while connected, stops the demo.
            intDispPage = 2;
            ChangeDispPage(intDispPage);
        }

        /// <summary>
        /// 卡片6C
        /// </summary>
        private void tsmiCard6C_Click(object sender, EventArgs e)
        {
            intDispPage = 3;
            ChangeDispPage(intDispPage);
            // Setting SelectedIndex to 1 needs at least two items in each combo; otherwise the
            // assignment throws ArgumentOutOfRangeException.
            cmb6CReadBlock.SelectedIndex = 1;
            cmb6CWriteBlock.SelectedIndex = 1;
        }

        /// <summary>
        /// 转换器参数设置页面
        /// </summary>
        private void tsmiParaConverter_Click(object sender, EventArgs e)
        {
            // As with the basic page, the converter fields show the defaults until a get reply
            // fills them.
            intDispPage = 5;
            ChangeDispPage(intDispPage);
            btnCvntDefault_Click(sender, e);

        }

        /// <summary>
        /// 读卡演示页面
        /// </summary>
        private void tsmiCardDemo_Click(object sender, EventArgs e)
        {
            intDispPage = 6;
            ChangeDispPage(intDispPage);
        }

        /// <summary>
        /// 单卡写页面
        /// </summary>
        private void tsmiCardWrite_Click(object sender, EventArgs e)
        {
            // Page 7 also has no panel case, so the effect is the same as for page 2.
            intDispPage = 7;
            ChangeDispPage(intDispPage);
        }

        /// <summary>
        /// 读卡器信息页面
        /// </summary>
        private void tsmiInforReader_Click(object sender, EventArgs e)
        {
            intDispPage = 8;
            ChangeDispPage(intDispPage);
        }

        /// <summary>
        /// 改变连接状态
        /// </summary>
        /// <param name="serial">串口连接状态</param>
        /// <param name="network">网络连接状态</param>
        private void ChangeConnectState(bool serial, bool network)
        {
            // The connect and disconnect handlers each pass at most one true value, so only one
            // link is reported as up at a time.
            blnSerialConnectflag = serial;
            blnNetworkConnectflag = network;

            // 改变页面
            if ((blnSerialConnectflag == false) && (blnNetworkConnectflag == false))
            {
                intDispPage = 0;
                ChangeDispPage(intDispPage);
            }

            // Every menu starts off and is switched back on only by whichever link is up, so with
            // neither link the menus stay disabled.
            tsmiPara.Enabled = false;
            tsmiParaBasic.Visible = false;
            tsmiParaConverter.Visible = false;
            tsmiCard.Enabled = false;
            tsmiCardDemo.Visible = false;
            tsmiInfor.Enabled = false;
            tsmiInforReader.Visible = false;

            // 串口
            if (blnSerialConnectflag == true)
            {
                tsmiPara.Enabled = true;
                tsmiParaBasic.Visible = true;
                // Only the serial branch makes the converter menu visible; the network branch
                // leaves it hidden, and the converter buttons use pscSerial directly.
                tsmiParaConverter.Visible = true;
                tsmiCard.Enabled = true;
                tsmiCardDemo.Visible = true;
                tsmiInfor.Enabled = true;
                tsmiInforReader.Visible = true;
                tsslPortState.ForeColor = Color.Green;
                if (intLanguage == LNG_EN)
                {
                    tsslPortTitle.Text = "Serial:";
                    tsslPortState.Text = "Open";
                }
                else            // 中文
                {
                    tsslPortTitle.Text = "串口通信:";
                    tsslPortState.Text = "打开";
                }
            }
            else
            {
                tsslPortState.ForeColor = Color.Red;
                if (intLanguage == LNG_EN)
                {
                    tsslPortTitle.Text = "Serial:";
                    tsslPortState.Text = "Close";
                }
                else            // 中文
                {
                    tsslPortTitle.Text = "串口通信:";
                    tsslPortState.Text = "关闭";
                }
            }

            // 网络
            if (blnNetworkConnectflag == true)
            {
                tsmiPara.Enabled = true;
                tsmiParaBasic.Visible = true;
                tsmiCard.Enabled = true;
                tsmiCardDemo.Visible = true;
                tsmiInfor.Enabled = true;
                tsmiInforReader.Visible = true;
                tsslNetState.ForeColor = Color.Green;
                if (intLanguage == LNG_EN)
                {
                    tsslNetTitle.Text = "Network:";
                    tsslNetState.Text = "Connect";
                }
                else            // 中文
                {
                    tsslNetTitle.Text = "网络通信:";
                    tsslNetState.Text = "连接";
                }
            }
            else
            {
                tsslNetState.ForeColor = Color.Red;
                if (intLanguage == LNG_EN)
                {
                    tsslNetTitle.Text = "Network:";
                    tsslNetState.Text = "DisConnect";
                }
                else            // 中文
                {
                    tsslNetTitle.Text = "网络通信:";
                    tsslNetState.Text = "断开";
                }
            }
        }

        /// <summary>
        /// 接收主机应答包主函数
        /// </summary>
        /// <param name="address">读卡器地址</param>
        /// <param name="cid">命令码</param>
        /// <param name="len">数据长度</param>
        /// <param name="data">数据码</param>
        private void Rtn_DataRecived(string com, int address, int cid, int rtn, int len, string data)
        {
            // This handler is subscribed to the RfidReceived events of both link objects.
            // BeginInvoke queues ShowDataRecived on the form's UI thread with the six values and
            // returns without waiting, so no control is touched from the caller's thread.
            try
            {
                RtnDelegate rtn_Recived = new RtnDelegate(ShowDataRecived);
                object[] objArr = new object[] { com, address, cid, rtn, len, data };
                this.BeginInvoke(rtn_Recived, objArr);
            }
            catch (Exception ex)
            {
                // BeginInvoke throws InvalidOperationException when the form has no window handle,
                // for example while it is closing; that exception is shown here.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 配置消息界面显示主函数
        /// </summary>
        /// <param name="address">读卡器地址</param>
        /// <param name="cid">命令码</param>
        /// <param name="len">数据长度</param>
        /// <param name="data">数据码</param>
        private void ShowDataRecived(string com, int address, int cid, int rtn, int len, string data)
        {
            try
            {
                // The reply is dispatched on its command code, and codes without a case fall
                // through to default and are ignored.
                switch (cid)
                {
                    case CARD_IDEN_6B:      // 读卡数据
                    case CARD_IDEN_6C:
                        {
                            // Card replies with rtn SUCCEED or AUTOREAD reach the grid only while
                            // a demo mode is running; all other card replies are dropped.
                            if ((rtn == Passive.SUCCEED) || (rtn == Passive.AUTOREAD))
                            {
                                if ((blnActiveflag == true) || (blnPassiveflag == true))
                                {
                                    ManageCard(address, data);
                                }
                            }
                            break;
                        }
                    case INFO_GET:      // 读卡器信息
                        {
                            // The payload is hex text. It is turned into bytes and read as ASCII,
                            // so "414243" becomes "ABC". An empty payload is reported as a failed
                            // connection whatever rtn is.
                            if (data.Length > 0)
                            {
                                byte[] bys = cvtConveter.HexStringToByteArray(data);
                                string infor = System.Text.Encoding.ASCII.GetString(bys, 0, bys.Length);
                                ShowInformation(infor);
                                MessageBox.Show("Reader Connect success!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show("Reader Connect failure!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            break;
                        }
                    case PARA_GET:     // 获取参数
                        {
                            // On success, ShowPara spreads the hex payload over the parameter
                            // controls. A payload that is too short or holds an out-of-range value
                            // throws, and the catch below reports it.
                            if (rtn == Passive.SUCCEED)
                            {
                                ShowPara(data);
                                MessageBox.Show("Get Parameters success!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show("Get Parameters failure!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            break;
                        }
                    case PARA_SET:     // 设置参数
                        {
                            if (rtn == Passive.SUCCEED)
                            {
                                MessageBox.Show("Set Parameters success!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show("Set Parameters failure!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            break;
                        }
                    case ADDR_SET:     // 设置地址
                        {
                            if (rtn == Passive.SUCCEED)
                            {
                                // The new address is read from txtSetAddr as it stands when the
                                // reply is handled, not from the reply. It becomes the target of
                                // later commands.
                                ShowAddress(System.Convert.ToInt32(txtSetAddr.Text));
                                MessageBox.Show("Set Address success!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show("Set Address failure!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            break;
                        }
                    case CNVT_RTN:        // 转换器参数
                        {
                            // For converter replies, len decides the kind. A positive length is a
                            // get reply whose data fills the converter fields; zero length is a
                            // set acknowledgement, where rtn 0 means success.
                            if (len > 0)
                            {
                                if (data.Length > 0)
                                {
                                    lblInformation.Text = "";
                                    ShowConverter(data);
                                    // A successful get ends the standby wait so tmrConverter stops
                                    // resending.
                                    ConverterIsGetMark = ConverterNON;
                                    tmrConverter.Enabled = false;
                                    pnlCvntButton.Enabled = true;
                                    MessageBox.Show("Get Parameters success!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    MessageBox.Show("Get Parameters failure!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                if (rtn == 0)
                                {
                                    lblInformation.Text = "";
                                    ConverterIsGetMark = ConverterNON;
                                    tmrConverter.Enabled = false;
                                    pnlCvntButton.Enabled = true;
                                    MessageBox.Show("Set Parameters success!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    // A failure leaves ConverterIsGetMark and tmrConverter as they
                                    // were, so a running standby wait keeps retrying.
                                    MessageBox.Show("Set Parameters failure!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any case, such as a malformed hex payload or an index outside a
                // control's range, are shown in a message box and do not reach the message loop.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 改变读卡演示状态及按钮文字
        /// </summary>
        /// <param name="active">主动读卡</param>
        /// <param name="passive">被动读卡, false 时读卡线程停止</param>
        private void ChangeDemoButton(bool active, bool passive)
        {
            // The flags are stored here together with the texts, so callers need only this one
            // call. Each button then shows the action its next click performs.
            blnActiveflag = active;
            blnPassiveflag = passive;
            if (intLanguage == LNG_EN)
            {
                btnActive.Text = active ? "Stop Active(&A)" : "Active(&A)";
                btnPassive.Text = passive ? "Stop Passive(&P)" : "Passive(&P)";
            }
            else            // 中文
            {
                btnActive.Text = active ? "停止主动(&A)" : "主动读卡(&A)";
                btnPassive.Text = passive ? "停止被动(&P)" : "被动读卡(&P)";
            }
        }

        /// <summary>
        /// 显示读卡器版本
        /// </summary>
        private void ShowInformation(string infor)
        {
            // The version is kept in strReadVersion without trimming; only the text box shows the
            // trimmed form.
            strReadVersion = infor;
            txtVersion.Text = strReadVersion.Trim();
        }

        /// <summary>
        /// 显示读卡器地址, 以后的命令发往此地址
        /// </summary>
        private void ShowAddress(int address)
        {
            // Assigning intReadAddress here redirects all later address-based commands to the new
            // address.
            intReadAddress = address;
            txtAddress.Text = intReadAddress.ToString();
        }

        /// <summary>
        /// 读卡演示: 每张卡一行, 重复读到的卡更新时间和次数
        /// </summary>
        private void ManageCard(int address, string data)
        {
            // Rows are keyed by the trimmed card text. The scan compares each row's card cell, so
            // lookup time grows with the number of distinct cards.
            string card = data.Trim();
            string time = DateTime.Now.ToString("HH:mm:ss");
            foreach (DataGridViewRow row in dgvShow.Rows)
            {
                if ((string)row.Cells[colCard.Index].Value == card)
                {
                    row.Cells[colTime.Index].Value = time;
                    // The count cell holds an int because new rows are added with 1; the cast
                    // depends on that.
                    row.Cells[colCount.Index].Value = (int)row.Cells[colCount.Index].Value + 1;
                    return;
                }
            }
            // The number column is the current row count plus one, so with three rows the next new
            // card gets 4. After btnClear_Click, numbering starts again at 1.
            dgvShow.Rows.Add(dgvShow.Rows.Count + 1, address, card, time, 1);
        }

        /// <summary>
        /// 基本参数 21 字节依次对应的控件: 组合框为序号, 数值框为数值, 单选组为选中的序号
        /// </summary>
        private object[] ParaControls()
        {
            // An array position is also the byte position in the parameter block. For example, 0
            // is cmbWorkMode, 8 is the card-type radio group, 12 and 13 are the buzzer and hopping
            // groups, 14 is cmbFixedFreq and 15 to 20 are cmbHopping1 to 6. Each radio group lists
            // its off button first, so 0 means disabled. Reordering this list changes the layout
            // for both reading and writing.
            return new object[] { cmbWorkMode, nudReadInterval, cmbTrigger, cmbOutputMode, nudByteOffset,
                nudOutInterval, nudPulseWidth, nudPulsePeriod, new RadioButton[] { rdbCard6B, rdbCard6C, rdbCard6CMult },
                cmbPowerSize, cmbAntenna, nudSameIDinterval, new RadioButton[] { rdbUnEnabled, rdbEnabled },
                new RadioButton[] { rdbHoppingUnEnabled, rdbHoppingEnabled }, cmbFixedFreq,
                cmbHopping1, cmbHopping2, cmbHopping3, cmbHopping4, cmbHopping5, cmbHopping6 };
        }

        /// <summary>
        /// A ComboBox takes the value as an index, a NumericUpDown as its value, and anything else
        /// is treated as a radio array whose button at that index is checked. A value outside the
        /// items, the Minimum/Maximum range or the array bounds throws.
        /// </summary>
        private void SetControlValue(object control, int value)
        {
            if (control is ComboBox)
            {
                ((ComboBox)control).SelectedIndex = value;
            }
            else if (control is NumericUpDown)
            {
                ((NumericUpDown)control).Value = value;
            }
            else
            {
                ((RadioButton[])control)[value].Checked = true;
            }
        }

        /// <summary>
        /// This is the inverse of SetControlValue. For a radio group it returns the index of the
        /// first checked button, or -1 when none is checked; the byte cast in GetParaControls turns
        /// that -1 into 255. Numeric values are truncated to int.
        /// </summary>
        private int GetControlValue(object control)
        {
            if (control is ComboBox)
            {
                return ((ComboBox)control).SelectedIndex;
            }
            if (control is NumericUpDown)
            {
                return (int)((NumericUpDown)control).Value;
            }
            return Array.FindIndex((RadioButton[])control, r => r.Checked);
        }

        /// <summary>
        /// 从控件读取基本参数 21 字节
        /// </summary>
        private byte[] GetParaControls()
        {
            object[] controls = ParaControls();
            // One byte is built per control, so the block length follows ParaControls (21
            // entries). In the default unchecked context, a numeric value over 255 wraps, so 300
            // becomes 44.
            byte[] para = new byte[controls.Length];
            for (int i = 0; i < controls.Length; i++)
            {
                para[i] = (byte)GetControlValue(controls[i]);
            }
            return para;
        }

        /// <summary>
        /// 显示基本参数
        /// </summary>
        private void ShowPara(string data)
        {
            // The hex reply is decoded and applied in ParaControls order.
            SetParaControls(cvtConveter.HexStringToByteArray(data));
        }

        private void SetParaControls(byte[] para)
        {
            object[] controls = ParaControls();
            for (int i = 0; i < controls.Length; i++)
            {
                // para must hold at least one byte per control, or indexing throws; any extra
                // bytes are ignored.
                SetControlValue(controls[i], para[i]);
            }
        }

        /// <summary>
        /// 默认基本参数
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Defaults follow ParaControls order. For example, the second value 10 sets
            // nudReadInterval, the ninth value 1 checks rdbCard6C, the 1s at positions 13 and 14
            // check rdbEnabled and rdbHoppingEnabled, and the last six give cmbHopping1 to 6
            // indices 0 to 5.
            SetParaControls(new byte[] { 0, 10, 0, 0, 0, 1, 10, 20, 1, 30, 0, 1, 1, 1, 0, 0, 1, 2, 3, 4, 5 });
        }

        /// <summary>
        /// 转换器参数前 9 字节对应的组合框
        /// </summary>
        private ComboBox[] CvntCombos()
        {
            // This order fixes bytes 0 to 8 of the converter block: mode, then RS232 baud, data,
            // stop and parity, then the same four for RS485.
            return new ComboBox[] { cmbCvntMode, cmbCvnt232Baud, cmbCvnt232Data, cmbCvnt232Stop, cmbCvnt232Parity,
                cmbCvnt485Baud, cmbCvnt485Data, cmbCvnt485Stop, cmbCvnt485Parity };
        }

        /// <summary>
        /// 显示转换器参数
        /// </summary>
        private void ShowConverter(string data)
        {
            SetCvntControls(cvtConveter.HexStringToByteArray(data));
        }

        /// <summary>
        /// 转换器参数 44 字节: 工作方式, RS232 与 RS485 的波特率/数据位/停止位/校验位, CAN 远程ID/本地ID/掩码,
        /// IP 地址, 端口(高位在前), 子网掩码, 网关, MAC 地址, 3 个 0
        /// </summary>
        private void SetCvntControls(byte[] cvnt)
        {
            ComboBox[] combos = CvntCombos();
            for (int i = 0; i < combos.Length; i++)
            {
                // Bytes 0 to 8 are used as combo indices; a value beyond a combo's item count
                // throws ArgumentOutOfRangeException.
                combos[i].SelectedIndex = cvnt[i];
            }
            // The three CAN values are 4 bytes each at offsets 9, 13 and 17, shown as hex text.
            txtCvntCanRemote.Text = cvtConveter.ByteArrayToHexString(Bytes(cvnt, 9, 4));
            txtCvntCanLocal.Text = cvtConveter.ByteArrayToHexString(Bytes(cvnt, 13, 4));
            txtCvntCanMask.Text = cvtConveter.ByteArrayToHexString(Bytes(cvnt, 17, 4));
            txtCvntTCPIP.Text = String.Join(".", Bytes(cvnt, 21, 4));
            // The port is stored high byte first, so bytes 0x01, 0x02 give 1*256+2 = 258.
            txtCvntTCPPort.Text = (cvnt[25] * 256 + cvnt[26]).ToString();
            txtCvntTCPMask.Text = String.Join(".", Bytes(cvnt, 27, 4));
            txtCvntTCPGateway.Text = String.Join(".", Bytes(cvnt, 31, 4));
            // The MAC is the six bytes at offsets 35 to 40. The method reads nothing beyond byte
            // 40, so it needs an array of at least 41 bytes.
            txtCvntTCPMac.Text = cvtConveter.ByteArrayToHexString(Bytes(cvnt, 35, 6));
        }

        /// <summary>
        /// 从控件读取转换器参数 44 字节, 格式同 SetCvntControls
        /// </summary>
        private byte[] GetCvntControls()
        {
            // The block starts zeroed, so bytes 41 to 43, and any slot a short field leaves
            // unfilled, stay 0.
            byte[] cvnt = new byte[44];
            ComboBox[] combos = CvntCombos();
            for (int i = 0; i < combos.Length; i++)
            {
                // With no selection, SelectedIndex is -1, which the byte cast stores as 255.
                cvnt[i] = (byte)combos[i].SelectedIndex;
            }
            // Each hex field is decoded and copied to its fixed offset, mirroring the reads in
            // SetCvntControls.
            cvtConveter.HexStringToByteArray(txtCvntCanRemote.Text).CopyTo(cvnt, 9);
            cvtConveter.HexStringToByteArray(txtCvntCanLocal.Text).CopyTo(cvnt, 13);
            cvtConveter.HexStringToByteArray(txtCvntCanMask.Text).CopyTo(cvnt, 17);
            IPBytes(txtCvntTCPIP.Text).CopyTo(cvnt, 21);
            // Convert.ToInt32 throws FormatException on non-numeric text. The port is then split
            // high byte first, so 49152 gives 192 and 0.
            int port = Convert.ToInt32(txtCvntTCPPort.Text);
            cvnt[25] = (byte)(port / 256);
            cvnt[26] = (byte)(port % 256);
            IPBytes(txtCvntTCPMask.Text).CopyTo(cvnt, 27);
            IPBytes(txtCvntTCPGateway.Text).CopyTo(cvnt, 31);
            cvtConveter.HexStringToByteArray(txtCvntTCPMac.Text).CopyTo(cvnt, 35);
            return cvnt;
        }

        private static byte[] IPBytes(string text)
        {
            return Array.ConvertAll(text.Split('.'), Convert.ToByte);
        }

        /// <summary>
        /// Copies count bytes starting at start into a new array. Array.Copy throws
        /// ArgumentException when data is shorter than start+count.
        /// </summary>
        private static byte[] Bytes(byte[] data, int start, int count)
        {
            byte[] part = new byte[count];
            Array.Copy(data, start, part, 0, count);
            return part;
        }

        /// <summary>
        /// 默认转换器参数
        /// </summary>
        private void btnCvntDefault_Click(object sender, EventArgs e)
        {
            // The default block is laid out exactly as SetCvntControls reads it: nine combo
            // indices, three 4-byte CAN values, then the TCP/IP fields and the MAC. The last three
            // bytes are not displayed.
            SetCvntControls(new byte[] { 0, 3, 1, 0, 0, 3, 1, 0, 0,
                0, 0, 0, 0, 0, 0, 0, 1, 0xFF, 0xFF, 0xFF, 0xFF,
                192, 168, 10, 100, 0xC0, 0x00, 255, 255, 255, 0, 192, 168, 10, 1,
                0x00, 0x1E, 0x0A, 0x00, 0x00, 0x01, 0, 0, 0 });
        }

        #endregion

        #region 通讯

        /// <summary>
        /// 设置串口对象端口
        /// </summary>
        /// <param name="portname">串口号</param>
        /// <param name="baudrate">波特率</param>
        private void LoadSerial(string portname, int baudrate)
        {
            // Any existing port object is closed and dropped first, so only the newest object is
            // used for sending.
            if (pscSerial != null)
            {
                pscSerial.Close();
                pscSerial = null;
            }
            pscSerial = new PassiveCom(portname, baudrate);
            // Serial replies enter the same Rtn_DataRecived path as network replies.
            pscSerial.RfidReceived += new ObmeZo.PassiveCom.RfidReceivedEventHandler(Rtn_DataRecived);
        }

        /// <summary>
        /// 打开串口
        /// </summary>
        private void btnSerialConnect_Click(object sender, EventArgs e)
        {
            // The button is disabled first to block a second click, and is enabled again only if
            // opening fails.
            btnSerialConnect.Enabled = false;
            // Rebuilding here means port or baud changes made in the combos take effect on this
            // open.
            LoadSerial(strSerialPort, intSerialBaud);
            pscSerial.Open();
            // Success is judged by IsOpen. On success the network menu is locked and only the
            // serial link is marked as up.
            if (pscSerial.IsOpen)
            {
                btnSerialDisConnect.Enabled = true;
                tsmiComNetwork.Enabled = false;
                ChangeConnectState(true, false);
            }
            else
            {
                ChangeConnectState(false, false);
                btnSerialConnect.Enabled = true;
                MessageBox.Show("Serial Port Connect failure!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        private void btnSerialDisConnect_Click(object sender, EventArgs e)
        {
            // The null check lets this run when no port object exists, for example when it is
            // called again from frmMain_FormClosing.
            if (pscSerial != null)
            {
                pscSerial.Close();
                pscSerial = null;
            }

            btnSerialDisConnect.Enabled = false;
            tsmiComNetwork.Enabled = true;
            btnSerialConnect.Enabled = true;
            // Marking both links down also resets the display to page 0.
            ChangeConnectState(false, false);
        }

        /// <summary>
        /// 改变串口号
        /// </summary>
        private void cmbSerialName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen name is stored immediately but used only at the next open.
            strSerialPort = cmbSerialName.Text;
            tsslPortName.Text = strSerialPort;
        }

        /// <summary>
        /// 改变波特率
        /// </summary>
        private void cmbSerialBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Convert.ToInt32 parses the combo text; non-numeric text throws from this handler.
            intSerialBaud = Convert.ToInt32(cmbSerialBaud.Text);
        }

        /// <summary>
        /// 设置网络对象
        /// </summary>
        /// <param name="login">登录标志</param>
        private void LoadNetwork(bool login)
        {
            // Handlers are removed before Close. The -= works with new delegate instances because
            // delegates compare equal by target and method.
            if (atnNetwork != null)
            {
                atnNetwork.RfidConnected -= new ObmeZo.PassiveAsynNet.RfidConnectedHandler(NetConnected);
                atnNetwork.RfidDisConnected -= new ObmeZo.PassiveAsynNet.RfidDisConnectedHandler(NetDisConnected);
                atnNetwork.RfidReceived -= new ObmeZo.PassiveAsynNet.RfidReceivedEventHandler(Rtn_DataRecived);
                atnNetwork.Close();
                atnNetwork = null;
            }

            // With login false only the teardown runs and atnNetwork stays null, which
            // NetDisConnect checks for.
            if (login == true)
            {
                atnNetwork = new ObmeZo.PassiveAsynNet();
                atnNetwork.RfidConnected += new ObmeZo.PassiveAsynNet.RfidConnectedHandler(NetConnected);
                atnNetwork.RfidDisConnected += new ObmeZo.PassiveAsynNet.RfidDisConnectedHandler(NetDisConnected);
                atnNetwork.RfidReceived += new ObmeZo.PassiveAsynNet.RfidReceivedEventHandler(Rtn_DataRecived);
            }
        }

        /// <summary>
        /// 连接成功
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NetConnected(object sender, EventArgs e)
        {
            // This runs on whatever thread raises RfidConnected; the UI work is queued to
            // NetConnect.
            try
            {
                this.BeginInvoke(new NetConnectDelegate(NetConnect));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 非正常断开连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NetDisConnected(object sender, EventArgs e)
        {
            // This runs on whatever thread raises RfidDisConnected; the UI work is queued to
            // NetDisConnect.
            try
            {
                this.BeginInvoke(new NetDisConnectDelegate(NetDisConnect));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 断线处理
        /// </summary>
        private void NetDisConnect()
        {
            // A drop queued before the user disconnected starts no new attempt.
            if (atnNetwork == null) return;
            // The status strip shows the running drop count after each drop.
            intDisCount++;
            tsslDisCount.Text = "断线 " + intDisCount + " 次";
            tsslNetState.ForeColor = Color.Red;

            if (intLanguage == LNG_EN)
            {
                tsslNetState.Text = "DisConnect";
            }
            else            // 中文
            {
                tsslNetState.Text = "断开";
            }

            // The reconnect builds a fresh object with new subscriptions and connects to the
            // current address and port. The connection flags are not changed here, so the menus
            // stay as they were until NetConnect runs.
            LoadNetwork(true);
            atnNetwork.Connect(strNetIPAddr, intNetIPPort);
        }

        /// <summary>
        /// 连接
        /// </summary>
        private void NetConnect()
        {
            // The serial menu is locked and only the network link is marked as up.
            btnNetConnect.Enabled = false;
            btnNetDisConnect.Enabled = true;
            tsmiComSerial.Enabled = false;
            ChangeConnectState(false, true);
        }

        /// <summary>
        /// 连接网络
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNetConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // Any previous network object is torn down before the new connect starts.
                LoadNetwork(true);
                // Connect stays disabled until NetConnected runs NetConnect. That prevents a
                // second Connect while one attempt is still pending; Disconnect stops attempts
                // that keep failing.
                btnNetConnect.Enabled = false;
                btnNetDisConnect.Enabled = true;
                atnNetwork.Connect(strNetIPAddr, intNetIPPort);
            }
            catch (Exception ex)
            {
                // If starting the connect throws, both buttons return to their disconnected state.
                btnNetConnect.Enabled = true;
                btnNetDisConnect.Enabled = false;
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 断开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNetDisConnect_Click(object sender, EventArgs e)
        {
            // Clearing the flags directly lets PassiveRead leave its loop at the next condition
            // check.
            if (blnActiveflag == true)
            {
                blnActiveflag = false;
            }

            if (blnPassiveflag == true)
            {
                blnPassiveflag = false;
            }

            Thread.Sleep(100);
            LoadNetwork(false);
            btnNetConnect.Enabled = true;
            btnNetDisConnect.Enabled = false;
            tsmiComSerial.Enabled = true;
            // Marking both links down resets the page and disables the parameter, card and
            // information menus.
            ChangeConnectState(false, false);
        }

        /// <summary>
        /// 输入IP地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtNetIPAddr_TextChanged(object sender, EventArgs e)
        {
            // Only the address is stored on each edit; txtNetIPPort_TextChanged stores the port.
            strNetIPAddr = txtNetIPAddr.Text;
            // The text is stored without validation and used as-is by the next Connect call.
            tsslNetName.Text = strNetIPAddr + ":" + intNetIPPort.ToString();
        }

        /// <summary>
        /// 输入IP端口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtNetIPPort_TextChanged(object sender, EventArgs e)
        {
            // While the text is not a number (empty while it is retyped) the last port is kept.
            int port;
            if (int.TryParse(txtNetIPPort.Text, out port)) intNetIPPort = port;
            tsslNetName.Text = strNetIPAddr + ":" + intNetIPPort.ToString();
        }
        #endregion

        #region 读卡器命令

        /// <summary>
        /// 向当前读卡器发送命令: 串口打开时用 pscSerial, 否则用 atnNetwork
        /// </summary>
        private void SendCommand(Action<PassiveCom> serial, Action<PassiveAsynNet> network)
        {
            // The serial flag takes priority. Otherwise atnNetwork is used even when no link is
            // up; if it is null, the NullReferenceException is reported by the catch.
            try
            {
                if (blnSerialConnectflag)
                {
                    serial(pscSerial);
                }
                else
                {
                    network(atnNetwork);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 获取基本参数
        /// </summary>
        private void btnGetPara_Click(object sender, EventArgs e)
        {
            // The reply is handled by the PARA_GET case in ShowDataRecived.
            SendCommand(c => c.GetParameters(intReadAddress), n => n.GetParameters(intReadAddress));
        }

        /// <summary>
        /// 设置基本参数
        /// </summary>
        private void btnSetPara_Click(object sender, EventArgs e)
        {
            // GetParaControls runs inside the lambda, so the controls are read at send time.
            SendCommand(c => c.SetParameters(intReadAddress, GetParaControls()), n => n.SetParameters(intReadAddress, GetParaControls()));
        }

        /// <summary>
        /// 获取读卡器信息
        /// </summary>
        private void btnGetInfor_Click(object sender, EventArgs e)
        {
            // The INFO_GET case handles the reply and shows the version text.
            SendCommand(c => c.GetInformation(), n => n.GetInformation());
        }

        /// <summary>
        /// 设置读卡器地址, 应答成功后由 ShowAddress 改用新地址
        /// </summary>
        private void btnSetAddr_Click(object sender, EventArgs e)
        {
            // The command goes to the current address and carries the new one. A non-numeric
            // txtSetAddr throws, and SendCommand catches it.
            SendCommand(c => c.SetAddress(intReadAddress, Convert.ToInt32(txtSetAddr.Text)),
                n => n.SetAddress(intReadAddress, Convert.ToInt32(txtSetAddr.Text)));
        }

        /// <summary>
        /// 主动读卡: 接收读卡器自动发送的标签
        /// </summary>
        private void btnActive_Click(object sender, EventArgs e)
        {
            // No thread is started and no command is sent. While the flag is set, card replies
            // reaching ShowDataRecived are added to the grid, and the passive flag is cleared.
            ChangeDemoButton(!blnActiveflag, false);
        }

        /// <summary>
        /// 被动读卡: 线程定时发送识别命令
        /// </summary>
        private void btnPassive_Click(object sender, EventArgs e)
        {
            // Turning passive mode on clears active mode. Turning it off only clears the flag, and
            // the thread exits after its current sleep.
            ChangeDemoButton(false, !blnPassiveflag);
            if (blnPassiveflag)
            {
                threobmeZo = new Thread(new ThreadStart(PassiveRead));
                // A background thread does not keep the process running after the form closes.
                threobmeZo.IsBackground = true;
                threobmeZo.Start();
            }
        }

        /// <summary>
        /// 被动读卡线程, blnPassiveflag 清除或连接断开后结束
        /// </summary>
        private void PassiveRead()
        {
            // The condition is checked before each round, so a disconnect or a cleared flag ends
            // the thread.
            while (blnPassiveflag && (blnSerialConnectflag || blnNetworkConnectflag))
            {
                try
                {
                    // The radio button is read on every round, so switching between 6C and 6B
                    // applies to the next command.
                    bool card6C = rdbReadType6C.Checked;
                    if (blnSerialConnectflag)
                    {
                        if (card6C) pscSerial.Identify6C(intReadAddress);
                        else pscSerial.Identify6B(intReadAddress);
                    }
                    else
                    {
                        if (card6C) atnNetwork.Identify6C(intReadAddress);
                        else atnNetwork.Identify6B(intReadAddress);
                    }
                }
                catch
                {
                }
                // An identify command goes out roughly every 300 ms plus send time. Exceptions are
                // swallowed so that one failed send does not stop the loop.
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// 清除读卡记录
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // After clearing, the next card gets number 1 because numbering uses the row count.
            dgvShow.Rows.Clear();
        }

        /// <summary>
        /// 获取转换器参数(仅串口)
        /// </summary>
        private void btnCvntGet_Click(object sender, EventArgs e)
        {
            try
            {
                // The serial object is used directly. Without an open port the resulting exception
                // is reported here.
                pscSerial.GetConverter();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 设置转换器参数(仅串口)
        /// </summary>
        private void btnCvntSet_Click(object sender, EventArgs e)
        {
            try
            {
                // GetCvntControls reads the fields at send time, and parse errors in them are
                // reported by the catch.
                pscSerial.SetConverter(GetCvntControls());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// The wait resends a get on every tmrConverter tick until a reply ends it.
        /// </summary>
        private void btnGetStandby_Click(object sender, EventArgs e)
        {
            ConverterStandby(ConverterGET);
        }

        /// <summary>
        /// The wait resends a set, built from the current fields, on every tmrConverter tick until
        /// a reply ends it.
        /// </summary>
        private void btnSetStandby_Click(object sender, EventArgs e)
        {
            ConverterStandby(ConverterSET);
        }

        /// <summary>
        /// 等待转换器: tmrConverter 重复获取或设置, 直到 ShowDataRecived 收到应答并清除标志
        /// </summary>
        private void ConverterStandby(int mark)
        {
            // The mark is set first so the first tick knows which command to repeat. The buttons
            // are disabled so no other converter command starts during the wait.
            ConverterIsGetMark = mark;
            pnlCvntButton.Enabled = false;
            if (intLanguage == LNG_EN)
            {
                lblInformation.Text = "Waiting for the converter, please power it on...";
            }
            else            // 中文
            {
                lblInformation.Text = "正在等待转换器, 请给转换器上电...";
            }
            tmrConverter.Enabled = true;
        }

        /// <summary>
        /// Each tick resends the pending command. With the mark at ConverterNON, nothing is sent.
        /// </summary>
        private void tmrConverter_Tick(object sender, EventArgs e)
        {
            try
            {
                if (ConverterIsGetMark == ConverterGET)
                {
                    pscSerial.GetConverter();
                }
                else if (ConverterIsGetMark == ConverterSET)
                {
                    // The fields are read again on every tick, so edits made during the wait go
                    // into the next retry.
                    pscSerial.SetConverter(GetCvntControls());
                }
            }
            catch (Exception ex)
            {
                // After an exception the timer stops, but the mark and the disabled buttons stay
                // as they are until a reply or ChangeDispPage resets them.
                tmrConverter.Enabled = false;
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 状态栏时间
        /// </summary>
        private void tmrClock_Tick(object sender, EventArgs e)
        {
            // Shows the current local date and time on a 24-hour clock.
            tsslRealTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        #endregion

    }

}
