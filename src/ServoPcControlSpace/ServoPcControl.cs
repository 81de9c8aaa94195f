/*
 * Holds the drive's run-status flags and the settings for one register request. DriveRunStatusFlag
 * pairs three 16-bit status registers, described bit by bit in enums, with one bool per bit of the
 * first two; the third register's bits are named only by position. CommClass carries slave
 * address, start address, count, values and request type, sized to the same 125-register limit the
 * Modbus class uses. ServoPcControl is the MDI main window: it opens the screens from its menus and
 * runs the one communication loop through which every screen reaches the drive.
 */
using System;
using System.ComponentModel;

using ModbusTreatySpace;

using System.Windows.Forms;
using PelsaRel.Source.Scop.Control;
using System.Collections.Generic;
using System.Threading;
using Config;
using MyClassSpace;

namespace ServoPcControlSpace
{
    #region 运行状态类
    /// <summary>
    /// Each bool starts false and mirrors the same-named bit of register 1 or 2; no method of this
    /// class sets them.
    /// </summary>
    public class DriveRunStatusFlag
    {
        /// <summary>
        /// Every member is a single-bit mask of the first status word, tested with (word &amp;
        /// (int)mask) != 0; e.g. word 0x0081 sets PowerOnIntDone and XAxisEnbl.
        /// </summary>
        public enum Register1Value
        {
            PowerOnIntDone = 0x0001,    //POV-ON初始化完成
            HostSoff = 0x0002,          //软件OFF1
            RegenBrake = 0x0004,        //再生制动器动作
            EepromBusy = 0x0008,        //EEPROM动作中
            /// <summary>
            /// 0:没有转矩限制 ，1：有转矩限制
            /// </summary>
            Trcstl = 0x0010,            //转矩限制状态
            TrcstH = 0x0020,            //正在进行正转（逆转）转矩限制
            XExtCtrl = 0x0040,          //外部控制有效
            XAxisEnbl = 0x0080,         //轴使能有效
            XMtrType = 0x0100,          //旋转型/线性（OFF 来自H/W)
            XIqRefSelL = 0x0200,        //转矩指令：通信
            XIqRefSelH = 0x0400,        //BIT.10:17
            SpdRefSelL = 0x0800,        //速度指令：通信
            XPdRefSelH = 0x1000,        //BIT.12:16
            XPosRefSel = 0x2000,        //位置指令：通信
            WarnMontor = 0x4000,        //警告监测功能选择状态
            FaultMontor = 0x8000        //异常监测功能选择状态
        }

        /// <summary>
        /// Masks for the second status word; e.g. 0x0009 means XSrvRdy and XSrvEnbl are both set.
        /// </summary>
        public enum Register2Value
        {
            XSrvRdy = 0x0001,          //准备好状态
            XpwmEnbl = 0x0002,         //PWM有效/无效
            XPwrRdy = 0x0004,          //主电路电源ON
            XSrvEnbl = 0x0008,         //处于servo使能中
            XDrvEnbl = 0x0010,         //servo使能有效/无效
            XHldBrk = 0x0020,          //抱闸停止
            XZeroSpeedFlag = 0x0040,   //0速检测
            XCoin = 0x0080,            //速度一致检测
            XOvrLding = 0x0100,        //过载报警
            XTrqOvrLim = 0x0200,       //正在进行输出限制
            XSpdOvrLim = 0x0400,       //速度指令上限（+限制/-限制）输出
            XHostPot = 0x0800,         //正转禁止输入
            XHostNot = 0x1000,         //反转禁止输入
            XUiPOT = 0x2000,           //BIT.13输入信号
            XUiNOT = 0x4000,           //BIT.14输入信号
            XHostSon = 0x8000          //伺服使能输入信号
        }

        /// <summary>
        /// 第三个寄存器为最近发生的警报信息
        /// </summary>
        public enum Register3Value
        {
            /// <summary>
            /// Masks run from LSB 0x0001 to MSB 0x8000 and have no matching bools below.
            /// </summary>
            ResBit0 = 0x0001,          //LSB
            ResBit1 = 0x0002,
            ResBit2 = 0x0004,
            ResBit3 = 0x0008,
            ResBit4 = 0x0010,
            ResBit5 = 0x0020,
            ResBit6 = 0x0040,
            ResBit7 = 0x0080,
            ResBit8 = 0x0100,
            ResBit9 = 0x0200,
            ResBit10 = 0x0400,
            ResBit11 = 0x0800,
            ResBit12 = 0x1000,
            ResBit13 = 0x2000,
            ResBit14 = 0x4000,
            ResBit15 = 0x8000          //MSB
        }

        /// <summary>
        /// Bools in register 1's bit order, lowest bit first.
        /// </summary>
        public bool PowerOnIntDone = false;    //POV-ON初始化完成
        public bool HostSoff = false;          //软件OFF1
        public bool RegenBrake = false;        //再生制动器动作
        public bool EepromBusy = false;        //EEPROM动作中
        public bool Trcstl = false;            //转矩限制状态
        public bool TrcstH = false;            //正在进行正转（逆转）转矩限制
        public bool XExtCtrl = false;          //外部控制有效
        public bool XAxisEnbl = false;         //轴使能有效
        public bool XMtrType = false;          //旋转型/线性（OFF 来自H/W)
        public bool XIqRefSelL = false;        //转矩指令：通信
        public bool XIqRefSelH = false;        //BIT.10:17
        public bool SpdRefSelL = false;        //速度指令：通信
        public bool XPdRefSelH = false;        //BIT.12:16
        public bool XPosRefSel = false;        //位置指令：通信
        public bool WarnMontor = false;        //警告监测功能选择状态
        public bool FaultMontor = false;       //异常监测功能选择状态

        /// <summary>
        /// Bools in register 2's bit order, lowest bit first.
        /// </summary>
        public bool XSrvRdy = false;          //准备好状态
        public bool XpwmEnbl = false;         //PWM有效/无效
        public bool XPwrRdy = false;          //主电路电源ON
        public bool XSrvEnbl = false;         //处于servo使能中
        public bool XDrvEnbl = false;         //servo使能有效/无效
        public bool XHldBrk = false;          //抱闸停止
        public bool XZeroSpeedFlag = false;   //0速检测
        public bool XCoin = false;            //速度一致检测
        public bool XOvrLding = false;        //过载报警
        public bool XTrqOvrLim = false;       //正在进行输出限制
        public bool XSpdOvrLim = false;       //速度指令上限（+限制/-限制）输出
        public bool XHostPot = false;         //正转禁止输入
        public bool XHostNot = false;         //反转禁止输入
        public bool XUiPOT = false;           //BIT.13输入信号
        public bool XUiNOT = false;           //BIT.14输入信号
        public bool XHostSon = false;         //伺服使能输入信号
    }
    #endregion

    #region 通信数据类
    /// <summary>
    /// Holds one request's settings; it builds no frames itself.
    /// </summary>
    public class CommClass
    {  
        private UInt16 machineAddress;

        [System.ComponentModel.Description("设置从机地址")]
        public UInt16 MachineAddress
        {
            get { return machineAddress; }
            set { machineAddress = value; }
        }

        private UInt16 functionCoderAddress;

        [System.ComponentModel.Description("功能码地址")]
        public UInt16 FunctionCoderAddress
        {
            get { return functionCoderAddress; }
            set { functionCoderAddress = value; }
        }

        /// <summary>
        /// Defaults to 1 so a request made without setting it covers a single register.
        /// </summary>
        private UInt16 registersNumber = 1;

        [System.ComponentModel.Description("需要写入或读取的寄存器个数，1至125")]
        public UInt16 RwRegistersNumber
        {
            get { return registersNumber; }
            set { registersNumber = value; }
        }
        
        /// <summary>
        /// 125 slots, matching the stated 1-125 count range and the Modbus class's value array.
        /// </summary>
        private UInt16[] registersValue = new UInt16[125];

        [System.ComponentModel.Description("写入寄存器的值")]
        public UInt16[] RegistersValue
        {
            get { return registersValue; }
            set { registersValue = value; }
        }

        /// <summary>
        /// 256 bytes hold all 125 registers at two bytes each (250) with room to spare.
        /// </summary>
        public byte[] registersValueByte = new byte[256];

        /// <summary>
        /// Selects which request type the other fields are meant for.
        /// </summary>
        private CommModel commModel;

        [System.ComponentModel.Description("设置通信类型")]
        public CommModel CommModel
        {
            get { return commModel; }
            set { commModel = value; }
        }

    }
    #endregion

    #region 主窗体
    /// <summary>
    /// 主窗体与各界面之间的通信消息类型
    /// </summary>
    public enum ServoPcControlMessageType
    {
        MontorUpdata,       //监控
        WarningUpdata,      //报警
        ScopData,           //示波器
        ParameterUpdata,    //参数
        DebugUpdata         //调试助手
    }

    /// <summary>
    /// MDI主窗体。通信线程依次询问等待中的界面：界面在发送事件里填好CommunicationCell并置位
    /// CommunicationSendDataUpdata，主窗体发送请求、读取回复，再在界面线程上发出接收、校验错误
    /// 或超时事件，以及上线、离线事件。
    /// </summary>
    public partial class ServoPcControl : Form
    {
        public delegate void ServoPcControlSendMessage(ServoPcControlMessageType msg);
        public static event ServoPcControlSendMessage ServoPcControlSendMessageEven;                       //请求发送
        public delegate void ServoPcControlReceiveMessage(ServoPcControlMessageType msg);
        public static event ServoPcControlReceiveMessage ServoPcControlReceiveMessageEven;                 //正确回复
        public delegate void ServoPcControlResponseOverTimeMessage();
        public static event ServoPcControlResponseOverTimeMessage ServoPcControlResponseOverTimeMessageEven; //无回复
        public delegate void ServoPcControlSystemOnLineMessage();
        public static event ServoPcControlSystemOnLineMessage ServoPcControlSystemOnLineMessageEven;       //上线
        public delegate void ServoPcControlSystemOffLineMessage();
        public static event ServoPcControlSystemOffLineMessage ServoPcControlSystemOffLineMessageEven;     //离线
        public delegate void ServoPcControlVerifyErrorMessage(ServoPcControlMessageType msg);
        public static event ServoPcControlVerifyErrorMessage ServoPcControlVerifyMessageEven;              //CRC错误或异常回复
        public delegate void ServoPcControlLanguage();
        public static event ServoPcControlLanguage ServoPcControlLanguageEvent;                            //语言切换

        public CommClass CommunicationCell { get; set; }            //本次请求
        public bool CommunicationSendDataUpdata { get; set; }       //界面已填好请求
        public Modbus GetReturnForModbus { get; private set; }      //解析上一个回复的Modbus
        public bool ScopSendApply { get; set; }
        public bool ParameterSendApply { get; set; }
        public bool ScopIsLoad { get; set; }
        public bool MontorIsLoad { get; set; }
        public bool WarningIsLoad { get; set; }
        public bool ConfigFormIsLoad { get; set; }
        public bool DebugCmdIsLoad { get; set; }
        public bool SystemOnLine { get; set; }
        public bool ClientIsRead { get; set; }

        private CommPort commPort = new CommPort();
        private volatile bool running = true;
        private string onLineText = "";
        private string offLineText = "";
        private string rootText = "";
        private int root = 0;

        public ServoPcControl()
        {
            InitializeComponent();
            CommunicationCell = new CommClass();
            GetReturnForModbus = new Modbus();
            IniConfig setting = new IniConfig(Application.StartupPath + "\\Setting.ini");
            commPort.PortName = setting.IniReadValue("Setting", "Port");
            commPort.BaudRate = int.Parse(setting.IniReadValue("Setting", "BaudRate"));
            commPort.DataBits = 8;
            commPort.Parity = CommPort.MySerailParity.No;
            commPort.StopBits = CommPort.MySerialStopBits.One;
            LanguageInit();
        }

        private void LanguageInit()
        {
            string path = Application.StartupPath;
            IniConfig setting = new IniConfig(path + "\\Setting.ini");
            IniConfig ini = new IniConfig(path + "\\Language\\" + setting.IniReadValue("Setting", "Language") + ".ini");
            Text = ini.IniReadValue("Main", "Title");
            menuMontor.Text = ini.IniReadValue("Main", "Montor");
            menuWarning.Text = ini.IniReadValue("Main", "Warning");
            menuScop.Text = ini.IniReadValue("Main", "Scop");
            menuParameter.Text = ini.IniReadValue("Main", "Parameter");
            menuInitFile.Text = ini.IniReadValue("Main", "InitFile");
            menuRoot.Text = ini.IniReadValue("Main", "Root");
            menuLanguage.Text = ini.IniReadValue("Main", "Language");
            menuChinese.Text = ini.IniReadValue("Main", "Chinese");
            menuEnglish.Text = ini.IniReadValue("Main", "English");
            onLineText = ini.IniReadValue("Main", "OnLine");
            offLineText = ini.IniReadValue("Main", "OffLine");
            rootText = ini.IniReadValue("Main", "RootLevel");
            StatusDisplay();
        }

        private void StatusDisplay()
        {
            statusOnLine.Text = SystemOnLine ? onLineText : offLineText;
            statusRoot.Text = rootText + root;
        }

        #region 通信
        private void ServoPcControl_Load(object sender, EventArgs e)
        {
            Thread thread = new Thread(CommunicationLoop);
            thread.IsBackground = true;
            thread.Start();
        }

        private void ServoPcControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            running = false;
        }

        /// <summary>
        /// 通信线程：串口读取最长阻塞1.5秒，所以不在界面线程上
        /// </summary>
        private void CommunicationLoop()
        {
            while (running)
            {
                if (MontorIsLoad)
                {
                    Exchange(ServoPcControlMessageType.MontorUpdata);
                }
                if (WarningIsLoad)
                {
                    Exchange(ServoPcControlMessageType.WarningUpdata);
                }
                if (ScopSendApply)
                {
                    ScopSendApply = false;
                    Exchange(ServoPcControlMessageType.ScopData);
                }
                if (ParameterSendApply)
                {
                    ParameterSendApply = false;
                    Exchange(ServoPcControlMessageType.ParameterUpdata);
                }
                if (DebugCmdIsLoad)
                {
                    Exchange(ServoPcControlMessageType.DebugUpdata);
                }
                Thread.Sleep(20);
            }
            if (commPort.IsOpen)
            {
                commPort.Close();
            }
        }

        /// <summary>
        /// 一次请求与回复
        /// </summary>
        private void Exchange(ServoPcControlMessageType msg)
        {
            //Parameter2Module换入自己的CommClass，Module换入自己的数组：每次请求从完整的CommClass开始
            CommunicationCell = new CommClass();
            CommunicationSendDataUpdata = false;
            RaiseOnUi(delegate
            {
                if (ServoPcControlSendMessageEven != null)
                {
                    ServoPcControlSendMessageEven(msg);
                }
            });
            if (!CommunicationSendDataUpdata)
            {
                return;
            }
            CommClass cell = CommunicationCell;
            Modbus modbus = new Modbus();
            byte[] frame;
            if (cell.CommModel == CommModel.Write_06)
            {
                modbus.WriteSingleRegister_06(cell.MachineAddress, cell.FunctionCoderAddress, cell.RegistersValue[0]);
                frame = modbus.DataBuff_06;
            }
            else if (cell.CommModel == CommModel.WriteMultiple_10)
            {
                modbus.WriteMultipleRegisters_10(cell.MachineAddress, cell.FunctionCoderAddress, cell.RwRegistersNumber, cell.RegistersValue);
                frame = modbus.DataBuff_10;
            }
            else
            {
                modbus.ReadHoldRegisters_03(cell.MachineAddress, cell.FunctionCoderAddress, cell.RwRegistersNumber);
                frame = modbus.DataBuff_03;
            }
            byte[] reply = new byte[0];
            try
            {
                if (commPort.Open())
                {
                    commPort.Write(frame);
                    reply = commPort.Read(modbus.ResponseNumber);
                }
            }
            catch (ApplicationException)
            {
            }
            if (reply.Length == 0)
            {
                //无回复：关闭串口，下次请求时重新打开
                if (commPort.IsOpen)
                {
                    commPort.Close();
                }
                RaiseOnUi(delegate
                {
                    if (ServoPcControlResponseOverTimeMessageEven != null)
                    {
                        ServoPcControlResponseOverTimeMessageEven();
                    }
                    if (SystemOnLine)
                    {
                        SystemOnLine = false;
                        StatusDisplay();
                        if (ServoPcControlSystemOffLineMessageEven != null)
                        {
                            ServoPcControlSystemOffLineMessageEven();
                        }
                    }
                });
                return;
            }
            modbus.Receive(new List<byte>(reply));
            if (modbus.ModbusError != ModbusError.ExceptionNull)
            {
                RaiseOnUi(delegate
                {
                    if (ServoPcControlVerifyMessageEven != null)
                    {
                        ServoPcControlVerifyMessageEven(msg);
                    }
                });
                return;
            }
            GetReturnForModbus = modbus;
            RaiseOnUi(delegate
            {
                if (ServoPcControlReceiveMessageEven != null)
                {
                    ServoPcControlReceiveMessageEven(msg);
                }
                if (!SystemOnLine)
                {
                    SystemOnLine = true;
                    StatusDisplay();
                    if (ServoPcControlSystemOnLineMessageEven != null)
                    {
                        ServoPcControlSystemOnLineMessageEven();
                    }
                }
            });
        }

        /// <summary>
        /// 界面的处理函数修改控件，所以事件在界面线程上发出
        /// </summary>
        private void RaiseOnUi(MethodInvoker action)
        {
            try
            {
                Invoke(action);
            }
            catch (Exception)
            {
                if (IsDisposed)
                {
                    running = false;
                }
            }
        }
        #endregion

        #region 菜单
        private void menuMontor_Click(object sender, EventArgs e)
        {
            if (!MontorIsLoad)
            {
                MontorSpace.Montor montor = new MontorSpace.Montor(this);
                montor.MdiParent = this;
                montor.Show();
                MontorIsLoad = true;
            }
        }

        private void menuWarning_Click(object sender, EventArgs e)
        {
            if (!WarningIsLoad)
            {
                WarningSpace.Warning warning = new WarningSpace.Warning(this);
                warning.MdiParent = this;
                warning.Show();
                WarningIsLoad = true;
            }
        }

        private void menuScop_Click(object sender, EventArgs e)
        {
            if (!ScopIsLoad)
            {
                ScopSpace.Scop scop = new ScopSpace.Scop(this);
                scop.MdiParent = this;
                scop.Show();
            }
        }

        private void menuParameter_Click(object sender, EventArgs e)
        {
            if (Array.Find(MdiChildren, child => child is PcConntrolSpaceParameter2.Parameter2) == null)
            {
                PcConntrolSpaceParameter2.Parameter2 parameter = new PcConntrolSpaceParameter2.Parameter2(this);
                parameter.MdiParent = this;
                parameter.Show();
            }
        }

        private void menuInitFile_Click(object sender, EventArgs e)
        {
            if (!ConfigFormIsLoad)
            {
                InitFileSpace.InitFile initFile = new InitFileSpace.InitFile(this);
                initFile.MdiParent = this;
                initFile.Show();
                ConfigFormIsLoad = true;
            }
        }

        private void menuRoot_Click(object sender, EventArgs e)
        {
            RootSpace.WriteRoot writeRoot = new RootSpace.WriteRoot();
            writeRoot.ShowDialog(this);
            root = writeRoot.Root;
            StatusDisplay();
        }

        private void menuChinese_Click(object sender, EventArgs e)
        {
            ChangeLanguage("Chinese");
        }

        private void menuEnglish_Click(object sender, EventArgs e)
        {
            ChangeLanguage("English");
        }

        private void ChangeLanguage(string language)
        {
            new IniConfig(Application.StartupPath + "\\Setting.ini").IniWriteValue("Setting", "Language", language);
            if (ServoPcControlLanguageEvent != null)
            {
                ServoPcControlLanguageEvent();
            }
            LanguageInit();
        }
        #endregion
    }
    #endregion
}
