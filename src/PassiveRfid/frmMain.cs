/*
 * Holds the main window's fixed settings names, protocol numbers, control fields and reader
 * connection objects, and releases the form's components when it is disposed. Every constant is
 * compile-time and shared by all members of the class. The two connection objects are static, so
 * every instance of the form sees the same ones. Dispose frees components only on an explicit
 * dispose, then always hands off to the base form.
 */
using System.Threading;
using System.Windows.Forms;
using IniHelper;

namespace PassiveRfid
{
    public partial class frmMain : Form
    {
        #region Example Parameter

        // Identification
        private const string SYSTEM = "System";
        /// <summary>
        /// LNG_CH and LNG_EN are distinct integers, so a stored value picks exactly one language;
        /// any added option needs its own unused number.
        /// </summary>
        private const string LANGUAGE = "Language";
        private const int LNG_CH = 0;
        private const int LNG_EN = 1;
        /// <summary>
        /// COMM_SERIAL and COMM_NETWORK follow the same pattern: 0 and 1 each select one link type,
        /// so a new type needs a new distinct value.
        /// </summary>
        private const string COMMUNICATION = "Communication";
        private const int COMM_SERIAL = 0;
        private const int COMM_NETWORK = 1;
        /// <summary>
        /// These names contain spaces, so anything that writes or reads them must keep the exact
        /// spelling, spaces included, or a stored value will not be matched.
        /// </summary>
        private const string SERIALPORT = "Serial Port";
        private const string PORTNAME = "PortName";
        private const string BAUDRATE = "BaudRate";
        private const string NETWORK = "Network";
        private const string IPADDRESS = "IP Address";
        private const string IPPORT = "IP Port";

        /// <summary>
        /// The escaped backslash makes the value \UserSet.ini, a fragment rather than a full path;
        /// a directory must be put in front, so "dir" + PATH gives dir\UserSet.ini.
        /// </summary>
        private const string PATH = "\\UserSet.ini";

        // FrameIdentify
        private const int SET = 0x21;      //  33
        /// <summary>
        /// SET and GET differ by one, and the trailing comments only restate each hex value in
        /// decimal.
        /// </summary>
        private const int GET = 0x22;      //  34

        /// <summary>
        /// These identifiers are all distinct and all at most 0xFF, so each fits in a single byte
        /// of a frame.
        /// </summary>
        private const int CARD = 0xB1;     // 177
        private const int PARA = 0x80;      // 128
        private const int SERADD = 0xB3;   // 179
        private const int INFOR = 0xB0;     // 176
        private const int SYRADD = 0xB5;   // 181
        private const int CONVERTER = 0x10; // 16
        private const int CANBUS = 0xB8;   // 184
        private const int TCPIP = 0xB9;     // 185

        /// <summary>
        /// 0xFFFF is the largest unsigned 16-bit value; ADDR_PUB below holds the same number.
        /// </summary>
        private const int ADDR = 0xFFFF;    // 65535

        /// <summary>
        /// LEN has the same value as LEN_RCV.
        /// </summary>
        private const int LEN = 0x07;       // 7

        /// <summary>
        /// The send and receive values differ, so a comparison against one will never match the
        /// other.
        /// </summary>
        private const int SND_SOI = 0x7C;           // 124
        private const int RCV_SOI = 0xCC;           // 204

        /// <summary>
        /// Each code packs two bytes: 0x0702 &gt;&gt; 8 gives 0x07 and 0x0702 &amp; 0xFF gives
        /// 0x02. The 6B group uses high byte 0x07 and the 6C group 0x08, with low bytes 01, 02 and
        /// 03 in the same order in both.
        /// </summary>
        private const int CARD_IDEN_6B = 0x0701;    // 1793
        private const int CARD_GET_6B = 0x0702;     // 1794
        private const int CARD_SET_6B = 0x0703;     // 1795

        private const int CARD_IDEN_6C = 0x0801;    // 2049
        private const int CARD_GET_6C = 0x0802;     // 2050
        private const int CARD_SET_6C = 0x0803;     // 2051

        /// <summary>
        /// Both parameter codes share high byte 0x30 and differ only in the low byte, 0x81 against
        /// 0x82.
        /// </summary>
        private const int PARA_SET = 0x3081;        // 12417
        private const int PARA_GET = 0x3082;        // 12418
        
        /// <summary>
        /// Both values exceed 0xFF, so they need at least 16 bits wherever they are stored or sent.
        /// </summary>
        private const int ADDR_SET = 0x708C;        // 28812
        private const int ADDR_INFO = 0xBB6A;       // 48042 

        /// <summary>
        /// INFO_GET and INFO_RTN share high byte 0x20; INFO_SOI_RCV is a separate single-byte
        /// value.
        /// </summary>
        private const int INFO_GET = 0x2080;        // 8320
        private const int INFO_RTN = 0x2020;        // 8224
        private const int INFO_SOI_RCV = 0x0A;      // 10

        /// <summary>
        /// Same number as ADDR, so code comparing against either gets identical results.
        /// </summary>
        private const int ADDR_PUB = 0xffff;        // 65535

        /// <summary>
        /// CNVT_SET is (SET &lt;&lt; 8) | CONVERTER, that is 0x2100 | 0x10 = 0x2110, and CNVT_GET
        /// is (GET &lt;&lt; 8) | CONVERTER = 0x2210; CNVT_RTN equals CONVERTER. Changing SET, GET
        /// or CONVERTER without these breaks that match.
        /// </summary>
        private const int CNVT_SET = 0x2110;        // 8464
        private const int CNVT_GET = 0x2210;        // 8720
        private const int CNVT_RTN = 0x10;          // 16

        // CheckSum
        private const int LEN_SND = 0x06;  // 发送长度
        /// <summary>
        /// LEN_RCV is exactly one more than LEN_SND.
        /// </summary>
        private const int LEN_RCV = 0x07;  // 接收长度

        // ConverterType
        private const int ConverterNON = 0;     //  初始转换器状态为：不用处理
        /// <summary>
        /// ConverterNON is 0, so an int field left at its default value starts in that state
        /// without being assigned.
        /// </summary>
        private const int ConverterGET = 1;     //  查询转换器
        private const int ConverterSET = 2;     //  设置转换器

        // FrameLength
        private const int ACTIVEMARK = 10;      //  主动防冲突控制字长度
        /// <summary>
        /// Both frame values are plain counts; keep them positive, as a zero length or zero timeout
        /// would leave nothing to wait for or read.
        /// </summary>
        private const int TIMEOUT = 4;          //  发送指令后超时重发

        #endregion

        #region About Controls
        private StatusStrip stsStatus;

        private ToolStripStatusLabel tsslPortTitle;
        private ToolStripStatusLabel tsslPortSplit;
        private ToolStripStatusLabel tsslNetTitle;
        private ToolStripStatusLabel tsslNetName;
        private ToolStripStatusLabel tsslNetState;
        private ToolStripStatusLabel tsslPortState;
        private ToolStripStatusLabel tsslPortName;
        private ToolStripStatusLabel tsslNetSplit;
        private ToolStripStatusLabel tsslRealTime;
        private ToolStripStatusLabel tsslDisCount;

        private MenuStrip mnuMenu;
        private ToolStripMenuItem tsmiSystem;
        private ToolStripMenuItem tsmiSysLanguage;
        private ToolStripMenuItem tsmiSysCommunication;
        private ToolStripMenuItem tsmiLngChinese;
        private ToolStripMenuItem tsmiLngEnglish;
        private ToolStripMenuItem tsmiComSerial;
        private ToolStripMenuItem tsmiComNetwork;
        private ToolStripMenuItem tsmiPara;
        private ToolStripMenuItem tsmiParaBasic;
        private ToolStripMenuItem tsmiParaConverter;
        private ToolStripMenuItem tsmiInfor;
        private ToolStripMenuItem tsmiInforReader;
        private ToolStripMenuItem tsmiCard;
        private ToolStripMenuItem tsmiCardDemo;
        private ToolStripMenuItem tsmiHelp;
        private ToolStripMenuItem tsmiHelpManual;

        private Panel pnlSerial;
        private Button btnSerialConnect;
        private ComboBox cmbSerialBaud;
        private ComboBox cmbSerialName;
        private Label lblSerialBaud;
        private Label lblSerialName;
        private Button btnSerialDisConnect;

        private Panel pnlNetWork;
        private Button btnNetConnect;
        private Button btnNetDisConnect;
        private TextBox txtNetIPPort;
        private TextBox txtNetIPAddr;
        private Label lblNetIPPort;
        private Label lblNetIPAddr;

        private Panel pnlParaBasic;
        private Panel pnlTop;
        private GroupBox grbBasicPara;
        private Label lblSendIDintervalSymbol;
        private Label lblSameIDintervalSymbol;
        private NumericUpDown nudReadInterval;
        private NumericUpDown nudSameIDinterval;
        private Label lblReadInterval;
        private Label lblSameIDinterval;
        private ComboBox cmbPowerSize;
        private ComboBox cmbOutputMode;
        private ComboBox cmbWorkMode;
        private Label lblOutputMode;
        private Label lblPowerSize;
        private Label lblWorkMode;
        private GroupBox grbWiegand;
        private Label lblPulseWidthSymbol;
        private Label lblByteOffsetSymbol;
        private NumericUpDown nudPulseWidth;
        private NumericUpDown nudByteOffset;
        private Label lblPulseWidth;
        private Label lblByteOffset;
        private Label lblPulsePeriodSymbol;
        private Label lblOutIntervalSymbol;
        private NumericUpDown nudPulsePeriod;
        private NumericUpDown nudOutInterval;
        private Label lblPulsePeriod;
        private Label lblOutInterval;

        private Panel pnlParaConverter;
        private Panel pnlTop5;
        private Panel pnlCardDemo;

        private Panel pnlInforReader;
        private Panel pnlTop8;

        private Panel pnlBtnBasic;
        private Button btnDefault;
        private Button btnSetPara;
        private Button btnGetPara;
        
        private Panel pnlBtnDemo;
        private Button btnClear;
        private Button btnPassive;
        private Button btnActive;
        private DataGridView dgvShow;
        private DataGridViewTextBoxColumn colID;
        private DataGridViewTextBoxColumn colAddress;
        private DataGridViewTextBoxColumn colCard;
        private DataGridViewTextBoxColumn colTime;
        private DataGridViewTextBoxColumn colCount;

        private GroupBox grbAddress;
        private TextBox txtAddress;
        private Label lblAddress;
        private TextBox txtSetAddr;
        private Label lblSetAddr;
        private Button btnSetAddr;

        private Panel panel1;
        private RadioButton rdbUnEnabled;
        private RadioButton rdbEnabled;
        private Label lblBuzzer;
        private ComboBox cmbAntenna;
        private Label lblAntenna;
        private ComboBox cmbTrigger;
        private Label lblTrigger;

        private Panel panel2;
        private RadioButton rdbCard6C;
        private RadioButton rdbCard6B;
        private Label lblCardType;
        private RadioButton rdbCard6CMult;

        private Panel panel3;
        private ComboBox cmbHopping3;
        private Label lblHopping3;
        private ComboBox cmbHopping2;
        private Label lblHopping2;
        private ComboBox cmbHopping4;
        private Label lblHopping4;
        private ComboBox cmbHopping1;
        private Label lblHopping1;

        private Panel panel4;
        private RadioButton rdbHoppingUnEnabled;
        private RadioButton rdbHoppingEnabled;
        private Label lblFreqHopping;
        private ComboBox cmbHopping6;
        private Label lblHopping6;
        private ComboBox cmbHopping5;
        private Label lblHopping5;
        private ComboBox cmbFixedFreq;
        private Label lblFixedFreq;

        private Panel pnlCard6C;
        private GroupBox grb6CWrite;
        private Label lbl6CWriteMark;
        private TextBox txt6CWriteAddress;
        private Label lbl6CWriteAddress;
        private TextBox txt6CWriteLength;
        private Label lbl6CWriteLength;
        private TextBox txt6CWriteData;
        private Label lbl6CWriteData;
        private GroupBox grb6CRead;
        private Label lbl6CReadMark;
        private TextBox txt6CReadAddress;
        private Label lbl6CReadAddress;
        private TextBox txt6CReadData;
        private Label lbl6CReadData;
        private TextBox txt6CReadLength;
        private Label lbl6CReadLength;
        private GroupBox grb6CIdentify;
        private TextBox txt6CCard;
        private Label lbl6CCard;
        private Panel pnlBtnCard6C;
        private Button btn6CWrite;
        private Button btn6CRead;
        private Button btn6CIdentify;
        private ComboBox cmb6CWriteBlock;
        private Label lbl6CWriteBlock;
        private ComboBox cmb6CReadBlock;
        private Label lbl6CReadBlock;
        private Panel pnlSum;
        private Label lblReadType;
        private RadioButton rdbReadType6C;
        private RadioButton rdbReadType6B;

        private Panel pnlBtnInformation;
        private Button btnGetInfor;
        private GroupBox grbInformation;
        private TextBox txtVersion;
        private Label lblVersion;

        private Panel pnlCvntButton;
        private Button btnCvntDefault;
        private Button btnCvntSet;
        private Button btnCvntGet;
        private GroupBox grbCvntTCPIP;
        private TextBox txtCvntTCPMac;
        private Label lblCvntTCPMac;
        private TextBox txtCvntTCPGateway;
        private Label lblCvntTCPGateway;
        private TextBox txtCvntTCPMask;
        private Label lblCvntTCPMask;
        private TextBox txtCvntTCPPort;
        private Label lblCvntTCPPort;
        private TextBox txtCvntTCPIP;
        private Label lblCvntTCPIP;
        private GroupBox grbCvntCANBUS;
        private TextBox txtCvntCanMask;
        private Label lblCvntCanMask;
        private TextBox txtCvntCanLocal;
        private Label lblCvntCanLocal;
        private TextBox txtCvntCanRemote;
        private Label lblCvntCanRemote;
        private GroupBox grbCvnt485;
        private ComboBox cmbCvnt485Parity;
        private Label lblCvnt485Parity;
        private ComboBox cmbCvnt485Stop;
        private Label lblCvnt485Stop;
        private ComboBox cmbCvnt485Data;
        private Label lblCvnt485Data;
        private ComboBox cmbCvnt485Baud;
        private Label lblCvnt485Baud;
        private GroupBox grbCvnt232;
        private ComboBox cmbCvnt232Parity;
        private Label lblCvnt232Parity;
        private ComboBox cmbCvnt232Stop;
        private Label lblCvnt232Stop;
        private ComboBox cmbCvnt232Data;
        private Label lblCvnt232Data;
        private ComboBox cmbCvnt232Baud;
        private Label lblCvnt232Baud;
        private GroupBox grbCvntMode;
        private ComboBox cmbCvntMode;
        private Label lblCvntMode;
        private Button btnGetStandby;
        private Button btnSetStandby;
        private Label lblInformation;
        
        
        /// <summary>
        /// Both timers are fully qualified because System.Threading is imported and also defines a
        /// Timer, which would make the short name ambiguous. This WinForms type raises Tick on the
        /// UI thread, so its handlers can update controls directly.
        /// </summary>
        private System.Windows.Forms.Timer tmrClock;
        private System.Windows.Forms.Timer tmrConverter;  
        #endregion

        #region  About ObmeZo dll
        /// <summary>
        /// Static and explicitly null, so both connection objects are shared by every frmMain
        /// instance and stay null until something assigns them; code using them must allow for
        /// null.
        /// </summary>
        private static ObmeZo.PassiveCom pscSerial = null;
        private static ObmeZo.PassiveAsynNet atnNetwork = null;

        /// <summary>
        /// A Thread from System.Threading that starts out null. Work running on it must marshal
        /// back to the UI thread before touching any control above, because WinForms controls
        /// belong to the thread that created them.
        /// </summary>
        private Thread threobmeZo = null;
        #endregion

        /// <summary>
        /// The disposing flag is true for an explicit Dispose call and false when called from a
        /// finalizer; managed objects are released only in the first case, because during
        /// finalization they may already be collected.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components can be null when nothing was added to it, so it is checked before use.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs whatever disposing is, so the form still releases its own
            // resources even when components was skipped.
            base.Dispose(disposing);
        }
    }
}
