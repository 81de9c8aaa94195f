/*
 * Shows the drive's current faults, and on one machine type its stored fault history, by polling
 * over Modbus through the main form's shared communication cell. The main form raises static send
 * and receive events. WarningSend fills the cell with the next request, and CommResponseDeal
 * parses the reply by its function-code address, either decoding status bits into fault codes or
 * storing history records. Flags set by the two buttons (clearError, readTheOldError) decide which
 * request is built on the next cycle, and warningWaitResponse pairs each request with one reply.
 * Codes become readable text through two XML files that FileCopy places in the Init folder for the
 * current machine and language.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ServoPcControlSpace;
using ModbusTreatySpace;
using XmlSpace;
using System.IO;
using Application = System.Windows.Forms.Application;

namespace WarningSpace
{
    public partial class Warning : Form
    {
        /// <summary>
        /// Main form that owns the shared CommunicationCell, the last Modbus reply and the online
        /// state; only the parameterised constructor sets it.
        /// </summary>
        ServoPcControl mainForm;
        /// <summary>
        /// Looks up the text for each fault code by the code's element name; the radio buttons, the
        /// history label and labelErrorDescribe all read it.
        /// </summary>
        private XmlOperation WarningInformationXml;
        /// <summary>
        /// Maps each status-register bit to a fault code under Register&lt;n&gt;/bit&lt;j&gt;; used
        /// only by Warning_DisplayErrorStatus.
        /// </summary>
        private XmlOperation WarningConfig;
        /// <summary>
        /// File names inside the Init folder; FileCopy writes to these same names with hard-coded
        /// paths, so renaming one here needs the same change there.
        /// </summary>
        string informationFileName = "WarnInformation.xml";
        string configFileName = "WarnConfig.xml";

        #region 变量
        /// <summary>
        /// DisplayWarningList and DisplayErrorStatus are raised from CommResponseDeal, and each
        /// gets a single handler in the parameterised constructor.
        /// </summary>
        private event EventHandler<InformationEventArgs> InformationDealEven;
        private event EventHandler<EventArgs> DisplayWarningList;
        private event EventHandler<EventArgs> DisplayErrorStatus;
        /// <summary>
        /// Snapshot of one Modbus reply passed to Warning_InformationDealEven: register count,
        /// register values, echoed function-code address, and rows, the history slot index the
        /// request was built for.
        /// </summary>
        public class InformationEventArgs : EventArgs
        {
            public ushort rwRegistersNumber;
            public ushort[] returnValueBuff;
            public ushort functionCoder;
            public ushort rows;
        }

        /// <summary>
        /// True between a send and its reply; CommResponseDeal ignores data while it is false, and
        /// timeouts and going offline clear it.
        /// </summary>
        private bool warningWaitResponse = false;
        /// <summary>
        /// Entry addrRows is written to 2050 before each 2055 read, one entry per history slot.
        /// </summary>
        private ushort[] warningAddr = { 0x360, 0x370, 0x380, 0x390, 0x3A0, 0x3B0, 0x3C0, 0x3D0 };   //新报警地址
        private ushort[] warningAddr2 = { 0x0C8, 0x0CE, 0x0D4, 0x0DA, 0x0E0, 0x0E6, 0x0EC, 0x0F2 };    //旧报警地址
        private ushort[] warningInformation = new ushort[16];
        /// <summary>
        /// History slot being read, 0–7; it advances once per parsed 2055 reply and wraps to 0
        /// after the eighth.
        /// </summary>
        private ushort addrRows = 0;
        /// <summary>
        /// Toggles between the write half and the read half of each history step in WarningSend.
        /// </summary>
        bool recordAddressWritten = false;
        /// <summary>
        /// History mode: the read button sets it, and it is cleared once eight records have been
        /// parsed.
        /// </summary>
        bool readTheOldError = false;
        bool clearError = false;    //消除故障指示
        /// <summary>
        /// Eight slots by ten values, filled alongside warningHistoryList from the same replies.
        /// </summary>
        private uint[,] warningInformationList = new uint[8, 10];
        private List<uint[]> warningHistoryList = new List<uint[]>();//报警历史信息列表
        ushort[] ErrorTypeRegister = new ushort[7];         //报警报警寄存器15、17、19、21、23、25
        /// <summary>
        /// Next free row in warningInformationList; reset when a reply for slot 0 arrives.
        /// </summary>
        ushort warningInformationListRows = 0;
        ushort warningInformationListNum = 0;               //报警数量
        
        //读历史报警
        private string readString = "";
        #endregion
        #region 私有函数
        /// <summary>
        /// Reads the language name from Setting.ini, then takes every caption from the "Warning"
        /// section of Language\&lt;name&gt;.ini. Grid headers are set by column index 0–9, so they
        /// depend on the column order fixed in the designer: code, time, speed, torque, pulse,
        /// deviation, angle, UVW, DO, DI. Reordering the columns there would mislabel them.
        /// readString is only stored here and is shown later when a history read starts.
        /// </summary>
        private void LanguageInit()
        {
            string strXmlPath = Application.StartupPath;
            Config.IniConfig setting = new Config.IniConfig(strXmlPath + "\\Setting.ini");
            string language = setting.IniReadValue("Setting", "Language");
            strXmlPath = strXmlPath + "\\Language\\" + language + ".ini";
            setting = new Config.IniConfig(strXmlPath);
            this.Text = setting.IniReadValue("Warning", "FormLabel");
            readString = setting.IniReadValue("Warning", "ReadHistor");
            this.groupBox2.Text = setting.IniReadValue("Warning", "ErrorNew");
            this.groupBox3.Text = setting.IniReadValue("Warning", "ErrorOld");
            this.buttonReadHistory.Text = setting.IniReadValue("Warning", "ReadError");
            this.buttonErrorClear.Text = setting.IniReadValue("Warning", "ClearError");
            this.dataGridView_Error.Columns[0].HeaderText = setting.IniReadValue("Warning", "ErrorOld_Coder");
            this.dataGridView_Error.Columns[1].HeaderText = setting.IniReadValue("Warning", "ErrorOld_Time");
            this.dataGridView_Error.Columns[2].HeaderText = setting.IniReadValue("Warning", "ErrorOld_Speed");
            this.dataGridView_Error.Columns[3].HeaderText = setting.IniReadValue("Warning", "ErrorOld_Torque");
            this.dataGridView_Error.Columns[4].HeaderText = setting.IniReadValue("Warning", "ErrorOld_Pules");
            this.dataGridView_Error.Columns[5].HeaderText = setting.IniReadValue("Warning", "ErrorOld_Position");
            this.dataGridView_Error.Columns[6].HeaderText = setting.IniReadValue("Warning", "ErrorOld_MachineAngle");
            this.dataGridView_Error.Columns[7].HeaderText = setting.IniReadValue("Warning", "ErrorOld_UVW");
            this.dataGridView_Error.Columns[8].HeaderText = setting.IniReadValue("Warning", "ErrorOld_DO");
            this.dataGridView_Error.Columns[9].HeaderText = setting.IniReadValue("Warning", "ErrorOld_DI");
        }

        /// <summary>
        /// 文件拷贝，根据选择的语言
        /// </summary>
        private void FileCopy()
        {
            // Picks the source files for the current machine and language and overwrites
            // Init\WarnConfig.xml and Init\WarnInformation.xml. For example, Machine 512 and
            // language L select File\_512\L\WarnConfig_512_L.xml. A non-numeric Machine value
            // makes UInt16.Parse throw, and a missing source file makes CopyTo throw; neither is
            // caught here.
            string strXmlPath = Application.StartupPath;
            Config.IniConfig setting = new Config.IniConfig(strXmlPath + "\\Setting.ini");
            UInt16 machine = UInt16.Parse(setting.IniReadValue("Setting", "Machine"));
            string language = setting.IniReadValue("Setting", "Language");

            FileInfo fi = new FileInfo(strXmlPath + "\\File\\_" + machine.ToString() + "\\" + language + "\\WarnConfig_" + machine.ToString() + "_" + language + ".xml");
            // Passing true allows overwriting, so each language change replaces the previous copy
            // instead of failing.
            fi.CopyTo(strXmlPath + "\\Init\\WarnConfig.xml", true);

            fi = new FileInfo(strXmlPath + "\\File\\_" + machine.ToString() + "\\" + language + "\\WarnInformation_" + machine.ToString() + "_" + language + ".xml");
            fi.CopyTo(strXmlPath + "\\Init\\WarnInformation.xml", true);
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// Builds only the controls; mainForm, the XML readers and the event subscriptions stay
        /// unset, so this instance never polls the drive.
        /// </summary>
        public Warning()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The order of steps matters. Handlers are attached to the main form's static events, the
        /// grid gets its eight fixed rows before any history can be written into them, and FileCopy
        /// runs before LanguageInit and before the machine check below reads settings again.
        /// </summary>
        public Warning(ServoPcControlSpace.ServoPcControl mdiName)
        {
            InitializeComponent();

            mainForm = mdiName;
            WarningInformationXml = new XmlOperation(System.Windows.Forms.Application.StartupPath + "\\Init\\" + informationFileName);
            WarningConfig = new XmlOperation(System.Windows.Forms.Application.StartupPath + "\\Init\\" + configFileName);


            // These are static events, so the subscription outlives the form unless it is removed;
            // Warning_FormClosed removes each one added here.
            ServoPcControlSpace.ServoPcControl.ServoPcControlSendMessageEven += WarningSend;
            ServoPcControlSpace.ServoPcControl.ServoPcControlReceiveMessageEven += CommResponseDeal;
            ServoPcControlSpace.ServoPcControl.ServoPcControlResponseOverTimeMessageEven += WarningResponseOverTime;
            ServoPcControlSpace.ServoPcControl.ServoPcControlSystemOffLineMessageEven += WarningSystemOffLineDeal;
            ServoPcControlSpace.ServoPcControl.ServoPcControlSystemOnLineMessageEven += WarningSystemOnLineDeal;
            ServoPcControlSpace.ServoPcControl.ServoPcControlLanguageEvent += ServoPcControl_ServoPcControlLanguageEvent;

            // Both branches show the same dashes; only the colour tells the operator whether the
            // drive is on line.
            if (mainForm.SystemOnLine)
            {
                this.labelSystemError.ForeColor = Color.Green;
                this.labelSystemError.Text = "- - -";
            }
            else
            {
                this.labelSystemError.Text = "- - -";
                this.labelSystemError.ForeColor = Color.Red;
            }

            InformationDealEven += Warning_InformationDealEven;
            DisplayWarningList += Warning_DisplayWarningList;
            DisplayErrorStatus += Warning_DisplayErrorStatus;

            // Exactly eight rows, matching the eight entries in warningAddr;
            // Warning_DisplayWarningList indexes rows 0–7 directly and would throw with fewer.
            this.dataGridView_Error.Rows.Add(8);
            for (int i = 0; i < this.dataGridView_Error.Rows.Count; i++)
            {
                this.dataGridView_Error.Rows[i].HeaderCell.Value = i.ToString();
            }

            // Starts in the no-fault view: labels cleared, radio buttons hidden, and the dashes
            // label brought to the front.
            ErrorLabelDisplay();
            this.textBox1.Clear();
            #region 文件拷贝
            FileCopy();
            #endregion

            LanguageInit();  //语言切换
            #region 历史报警按键显示
            string strXmlPath = Application.StartupPath;
            Config.IniConfig setting = new Config.IniConfig(strXmlPath + "\\Setting.ini");
            UInt16 machine = UInt16.Parse(setting.IniReadValue("Setting", "Machine"));
            // Only machine type 512 gets the history button and panel. On other machines
            // readTheOldError is never set, so WarningSend issues only clear and status requests.
            if (machine == 512)
            {
                buttonReadHistory.Visible = true;
                groupBox3.Visible = true;
            }
            #endregion
        }
        #endregion

        #region 语言切换

        /// <summary>
        /// Raised by the main form when the language changes. It refreshes the Init copies first so
        /// later code lookups use the new language, then reapplies the captions. Fault texts
        /// already in the radio buttons keep the old language until the next status reply redraws
        /// them.
        /// </summary>
        private void ServoPcControl_ServoPcControlLanguageEvent()
        {
            #region 文件拷贝
            FileCopy();
            #endregion
            LanguageInit();  //语言切换
        }
        #endregion

        #region  事件区

        /// <summary>
        /// 历史故障信息处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Warning_InformationDealEven(object sender, InformationEventArgs e)
        {
            // A reply for slot 0 starts a new pass and drops the previous pass's rows and records.
            // Because addrRows wraps after eight, the row index stays within 0–7.
            if (e.rows == 0)
            {
                warningInformationListRows = 0;
                warningHistoryList.Clear();
            }

            // Each reply is stored twice: as a ten-column row in warningInformationList and as a
            // twelve-element record in warningHistoryList, and only the record is drawn. Words 3/4
            // and 5/6 are the low and high halves of 32-bit values; for example, word4 = 0x0001
            // and word3 = 0x0002 give 0x00010002 = 65538. The reply needs at least 16 registers,
            // which is what the 2055 read requests.
            warningInformationList[warningInformationListRows, 0] = e.returnValueBuff[0];
            warningInformationList[warningInformationListRows, 1] = e.returnValueBuff[1];
            warningInformationList[warningInformationListRows, 2] = (uint)(e.returnValueBuff[4] << 16) + e.returnValueBuff[3];
            warningInformationList[warningInformationListRows, 3] = (uint)(e.returnValueBuff[6] << 16) + e.returnValueBuff[5];
            warningInformationList[warningInformationListRows, 4] = e.returnValueBuff[7];
            warningInformationList[warningInformationListRows, 5] = e.returnValueBuff[8];
            warningInformationList[warningInformationListRows, 6] = e.returnValueBuff[9];
            warningInformationList[warningInformationListRows, 7] = e.returnValueBuff[10];
            warningInformationList[warningInformationListRows, 8] = e.returnValueBuff[13];
            warningInformationList[warningInformationListRows, 9] = e.returnValueBuff[15];

            warningInformationListRows++;
            warningInformationListNum = warningInformationListRows;

            // Layout read by Warning_DisplayWarningList: [0] slot index, [1] fault number, [2]
            // time, shown divided by ten, [3]–[7] the five value columns, [9] packed UVW/DO/DI
            // bits. [8], [10] and [11] are kept but not displayed.
            uint[] record = new uint[12];
            record[0] = e.returnValueBuff[0];
            record[1] = e.returnValueBuff[1];
            record[2] = (uint)(e.returnValueBuff[4] << 16) + e.returnValueBuff[3];
            record[3] = (uint)(e.returnValueBuff[6] << 16) + e.returnValueBuff[5];
            record[4] = e.returnValueBuff[7];
            record[5] = e.returnValueBuff[8];
            record[6] = e.returnValueBuff[9];
            record[7] = e.returnValueBuff[10];
            record[8] = e.returnValueBuff[11];
            record[9] = e.returnValueBuff[13];
            record[10] = e.returnValueBuff[14];
            record[11] = e.returnValueBuff[15];

            warningHistoryList.Add(record);
        }

        /// <summary>
        /// 报警寄存器控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Warning_DisplayErrorStatus(object sender, EventArgs e)
        {
            // Walks bits 0–15 of the first six status registers, so codes come out lowest register
            // and lowest bit first. Each set bit is translated through WarningConfig at
            // Register<n>/bit<j>/Code, with n counted from 1. For example, ErrorTypeRegister[0] =
            // 0x0005 sets bits 0 and 2, which gives the codes under Register1/bit0 and
            // Register1/bit2 and a two-code display. ErrorTypeRegister[6] is filled but not
            // scanned.
            UInt16 wErrorBitsNum = 0;
            // Sized for every bit of seven registers, so the index cannot overflow even if all 96
            // scanned bits are set.
            string[] codes = new string[7 * 16];

            for (int RegisterNum = 0; RegisterNum < 6; RegisterNum++)
            {
                for (int j = 0; j < 16; j++)
                {
                    if ((ErrorTypeRegister[RegisterNum] & (1 << j)) != 0)
                    {
                        codes[wErrorBitsNum] = WarningConfig.XmlReadFileAttributesString("WarningConfig", "Register" + (RegisterNum + 1).ToString(), "bit" + j.ToString(), "Code");
                        wErrorBitsNum++;
                    }
                }
            }
            // Each overload fills a fixed pattern of the nine labels. With more than nine active
            // faults, only the first nine found are shown.
            switch (wErrorBitsNum)
            {
                case 0:
                    ErrorLabelDisplay();
                    break;
                case 1:
                    ErrorLabelDisplay(codes[0]);
                    break;
                case 2:
                    ErrorLabelDisplay(codes[0], codes[1]);
                    break;
                case 3:
                    ErrorLabelDisplay(codes[0], codes[1], codes[2]);
                    break;
                case 4:
                    ErrorLabelDisplay(codes[0], codes[1], codes[2], codes[3]);
                    break;
                case 5:
                    ErrorLabelDisplay(codes[0], codes[1], codes[2], codes[3], codes[4]);
                    break;
                case 6:
                    ErrorLabelDisplay(codes[0], codes[1], codes[2], codes[3], codes[4], codes[5]);
                    break;
                case 7:
                    ErrorLabelDisplay(codes[0], codes[1], codes[2], codes[3], codes[4], codes[5], codes[6]);
                    break;
                case 8:
                    ErrorLabelDisplay(codes[0], codes[1], codes[2], codes[3], codes[4], codes[5], codes[6], codes[7]);
                    break;
                case 9:
                    ErrorLabelDisplay(codes[0], codes[1], codes[2], codes[3], codes[4], codes[5], codes[6], codes[7], codes[8]);
                    break;
                default:
                    ErrorLabelDisplay(codes[0], codes[1], codes[2], codes[3], codes[4], codes[5], codes[6], codes[7], codes[8]);
                    break;
            }
        }

        /// <summary>
        /// 报警寄存器信息处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Warning_DisplayWarningList(object sender, EventArgs e)
        {
            // Clears columns 0–7 of all eight rows before redrawing.
            int j = 0;
            for (int i = 0; i < 8; i++)
            {
                for (j = 0; j < 8; j++)
                {
                    dataGridView_Error.Rows[i].Cells[j].Value = null;
                }
            }

            int k = 0;
            // For each grid row i, searches the records for the one whose slot field [0] equals i,
            // so rows appear in slot order whatever order the replies arrived in. A row with no
            // matching record stays blank, and a record whose slot is not below the record count
            // is never shown.
            for (int i = 0; i < warningHistoryList.Count; i++)
            {
                for (j = 0; j < warningHistoryList.Count; j++)
                {
                    if (warningHistoryList[j][0] == i)//下位机将故障按时间的升序写入flash。位接收时，故障信息从1开始。这里有所冲突，这里将1改为0，后续代码自动做了统一
                    {
                        string s = "";
                        // Pads the fault number to three digits: 7 becomes AL.007, 45 becomes
                        // AL.045, and 123 stays AL.123.
                        if (warningHistoryList[j][1] < 10)
                        {
                            s = "00" + warningHistoryList[j][1].ToString();
                        }
                        else if (warningHistoryList[j][1] < 100)
                        {
                            s = "0" + warningHistoryList[j][1].ToString();
                        }
                        else
                        {
                            s = warningHistoryList[j][1].ToString();
                        }
                        dataGridView_Error.Rows[i].Cells[0].Value = "AL." + s;
                        // The raw time is shown divided by ten; for example, 1234 becomes 123.4.
                        dataGridView_Error.Rows[i].Cells[1].Value = ((float)warningHistoryList[j][2] / 10f).ToString();
                        dataGridView_Error.Rows[i].Cells[2].Value = warningHistoryList[j][3].ToString();
                        dataGridView_Error.Rows[i].Cells[3].Value = warningHistoryList[j][4].ToString();
                        dataGridView_Error.Rows[i].Cells[4].Value = warningHistoryList[j][5].ToString();
                        dataGridView_Error.Rows[i].Cells[5].Value = warningHistoryList[j][6].ToString();
                        dataGridView_Error.Rows[i].Cells[6].Value = warningHistoryList[j][7].ToString();

                        // UVW is bit 13 and above of word [9]. A one-digit result gets two leading
                        // zeros and a two-digit result gets one, so 1 becomes 001 and 2 becomes
                        // 010; a three-digit result such as 101 (value 5) is left as is.
                        string bits = Convert.ToString(warningHistoryList[j][9] >> 13, 2);//uvw
                        if (bits.Length < 2)
                        {
                            bits = "00" + bits;
                        }
                        else if (bits.Length < 3)
                        {
                            bits = "0" + bits;
                        }
                        dataGridView_Error.Rows[i].Cells[7].Value = bits;

                        // DO is bits 8–12, padded to five digits: word 0x0300 gives 3, shown as
                        // 00011.
                        bits = Convert.ToString((warningHistoryList[j][9] >> 8) & 0x1F, 2);//do
                        while (bits.Length < 5)
                        {
                            bits = "0" + bits;
                        }
                        dataGridView_Error.Rows[i].Cells[8].Value = bits;

                        // DI is the low byte, padded to eight digits: 0x05 becomes 00000101.
                        bits = Convert.ToString(warningHistoryList[j][9] & 0xFF, 2);//di
                        while (bits.Length < 8)
                        {
                            bits = "0" + bits;
                        }
                        dataGridView_Error.Rows[i].Cells[9].Value = bits;
                        // Stops at the first match, so if two records share a slot number only the
                        // earlier one in the list is shown.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A timed-out request frees the form to build its next request. A reply arriving
        /// afterwards is ignored unless a new request is already outstanding.
        /// </summary>
        private void WarningResponseOverTime()
        {
            warningWaitResponse = false;
        }

        /// <summary>
        /// Besides clearing the wait flag, turns the dashes red; the text itself is left unchanged.
        /// </summary>
        private void WarningSystemOffLineDeal()
        {
            warningWaitResponse = false;
            this.labelSystemError.ForeColor = Color.Red;
        }

        /// <summary>
        /// Only recolours the dashes; the wait flag is left for the next send to set.
        /// </summary>
        private void WarningSystemOnLineDeal()
        {
            this.labelSystemError.ForeColor = Color.Green;
        }
        #endregion

        #region 报警请求事件
        /// <summary>
        /// 启动报警窗口，启动请求服务
        /// </summary>
        /// <param name="msg"></param>
        private void WarningSend(ServoPcControlMessageType msg)
        {
            
            // Called by the main form for every message type, but only WarningUpdata lets this
            // form fill the shared CommunicationCell. Priority is clear, then history, then
            // status, so a pending clear delays both other requests by one cycle.
            // CommunicationSendDataUpdata is set only after every field of the cell is in place.
            if (msg == ServoPcControlMessageType.WarningUpdata)
            {
                if (clearError)
                {
                    // Single-register write of value 1 to function-code address 2001 on drive
                    // address 1.
                    mainForm.CommunicationCell.FunctionCoderAddress = 2001;
                    mainForm.CommunicationCell.CommModel = CommModel.Write_06;
                    mainForm.CommunicationCell.MachineAddress = 1;
                    mainForm.CommunicationCell.RegistersValue[0] = 0x0001;
                    mainForm.CommunicationCell.RwRegistersNumber = 1;
                    clearError = false;//只让它清除一次
                }
                else if (readTheOldError)
                {
                    // History reading uses two requests per record, alternated by
                    // recordAddressWritten. The first writes three registers to 2050
                    // (warningAddr[addrRows], then 0 and 4); the second reads sixteen registers
                    // from 2055. For addrRows = 2 that is a write of 0x380, 0, 4 followed by the
                    // read, so a full pass of eight records takes sixteen cycles.
                    if (!recordAddressWritten)
                    {
                        recordAddressWritten = true;
                        mainForm.CommunicationCell.FunctionCoderAddress = 2050;
                        mainForm.CommunicationCell.CommModel = CommModel.WriteMultiple_10;
                        mainForm.CommunicationCell.MachineAddress = 1;
                        mainForm.CommunicationCell.RegistersValue[0] = warningAddr[addrRows];
                        mainForm.CommunicationCell.RegistersValue[1] = 0;
                        mainForm.CommunicationCell.RegistersValue[2] = 0x4;
                        mainForm.CommunicationCell.RwRegistersNumber = 3;
                    }
                    else
                    {
                        // addrRows advances only when the 2055 reply is parsed. If this read times
                        // out, the next cycle rewrites the same address and retries the same
                        // record.
                        recordAddressWritten = false;
                        mainForm.CommunicationCell.FunctionCoderAddress = 2055;
                        mainForm.CommunicationCell.CommModel = CommModel.Read_03;
                        mainForm.CommunicationCell.MachineAddress = 1;
                        mainForm.CommunicationCell.RwRegistersNumber = 16;
                    }
                }
                else
                {
                    // Default poll: twelve registers from 2020, of which CommResponseDeal uses
                    // words 5–11 as the status registers.
                    mainForm.CommunicationCell.FunctionCoderAddress = 2020;
                    mainForm.CommunicationCell.CommModel = CommModel.Read_03;
                    mainForm.CommunicationCell.MachineAddress = 1;
                    mainForm.CommunicationCell.RwRegistersNumber = 12;
                }
                mainForm.CommunicationSendDataUpdata = true;
                // Marks a reply as expected; CommResponseDeal processes data only while this is
                // true.
                warningWaitResponse = true;
            }
        }
        #endregion

        #region 报警接收事件
        /// <summary>
        /// 报警接收函数，接收到数据，进行解析处理
        /// </summary>
        /// <param name="msg"></param>
        private void CommResponseDeal(ServoPcControlSpace.ServoPcControlMessageType msg)
        {
            // The reply is routed by the function-code address returned with the data: 2055 is a
            // history record, 2020 is the fault status, and anything else is dropped. Any
            // exception here, such as a short register buffer, is swallowed, and
            // warningWaitResponse then stays set until a timeout, an offline event or a later
            // successful reply clears it.
            if (msg == ServoPcControlSpace.ServoPcControlMessageType.WarningUpdata)
            {
                try
                {
                    if (warningWaitResponse)
                    {
                        InformationEventArgs e = new InformationEventArgs();
                        e.rwRegistersNumber = mainForm.GetReturnForModbus.ReturnRegistersCount;
                        e.returnValueBuff = mainForm.GetReturnForModbus.ReturnRegistersValue;
                        e.functionCoder = mainForm.GetReturnForModbus.ReturnFunctionCoderAddress;
                        // rows carries the slot index the request was built for; index 0 makes
                        // Warning_InformationDealEven start a fresh list.
                        e.rows = addrRows;

                        if (e.functionCoder == 2055)
                        {
                            Warning_InformationDealEven(this, e);
                            addrRows++;

                            // After the eighth record the grid is redrawn, the slot counter wraps
                            // to 0 for any later pass, the progress text is cleared and history
                            // mode ends, so polling returns to status reads.
                            if (addrRows >= 8)
                            {
                                DisplayWarningList(this, new EventArgs());
                                addrRows = 0;
                                labelwarning.Text = "";
                                readTheOldError = false;
                            }
                        }
                        else if (e.functionCoder == 2020)
                        {
                            // Copies words 5–11 of the twelve-word reply into the seven status
                            // registers. Labels and radio buttons are then rebuilt from them on
                            // every status reply.
                            for (int i = 0; i < 7; i++)
                            {
                                ErrorTypeRegister[i] = e.returnValueBuff[5 + i];
                            }
                            DisplayErrorStatus(this, new EventArgs());
                        }
                        else
                        {

                        }
                      warningWaitResponse = false;
                    }

                }
                catch { }
            }
        }
        #endregion

        #region 窗体关闭
        private void Warning_Load(object sender, EventArgs e)
        {
            

        }

        /// <summary>
        /// Clears the main form's open flag and removes every static subscription added in the
        /// constructor; without this, a closed form would keep taking part in polling.
        /// </summary>
        private void Warning_FormClosed(object sender, FormClosedEventArgs e)
        {
            mainForm.WarningIsLoad = false;
            ServoPcControlSpace.ServoPcControl.ServoPcControlSendMessageEven -= WarningSend;
            ServoPcControlSpace.ServoPcControl.ServoPcControlReceiveMessageEven -= CommResponseDeal;
            ServoPcControlSpace.ServoPcControl.ServoPcControlResponseOverTimeMessageEven -= WarningResponseOverTime;
            ServoPcControlSpace.ServoPcControl.ServoPcControlSystemOffLineMessageEven -= WarningSystemOffLineDeal;
            ServoPcControlSpace.ServoPcControl.ServoPcControlSystemOnLineMessageEven -= WarningSystemOnLineDeal;
            ServoPcControlSpace.ServoPcControl.ServoPcControlLanguageEvent -= ServoPcControl_ServoPcControlLanguageEvent;
        }
        #endregion

        #region 按键
        //清除报警/故障
        private void buttonErrorClear_Click(object sender, EventArgs e)
        {
            // Only sets a flag. The write goes out on the next WarningUpdata send cycle, ahead of
            // any history or status request.
            clearError = true;
        }
        //读取旧的报警
        private void buttonReadHistory_Click(object sender, EventArgs e)
        {
            // Starts a history pass on the next send cycle. Pressing the button again mid-pass
            // does not restart from slot 0, because addrRows is left as it is.
            readTheOldError = true;
            this.labelwarning.ForeColor = Color.Green;
            this.labelwarning.Text = readString;
        }
        #endregion

        #region 外观动态IO
        /// <summary>
        /// A single code goes to the centre label, labelError5. Unlike the other overloads, this
        /// one joins code and description in the radio text without a space. Every overload fills
        /// radio buttons 1..n in order, hides the rest, and sends the large dashes label behind the
        /// grid, which it overlaps.
        /// </summary>
        private void ErrorLabelDisplay(string s)
        {
            this.labelError1.Text = null;
            this.labelError2.Text = null;
            this.labelError3.Text = null;
            this.labelError4.Text = null;
            this.labelError5.Text = s;
            this.labelError6.Text = null;
            this.labelError7.Text = null;
            this.labelError8.Text = null;
            this.labelError9.Text = null;
            this.radioButton1.Visible = true;
            this.radioButton1.Text = s + WarningInformationXml.XmlReadFileValueString("WarningInformation", s, "报警内容");
            this.radioButton2.Visible = false;
            this.radioButton3.Visible = false;
            this.radioButton4.Visible = false;
            this.radioButton5.Visible = false;
            this.radioButton6.Visible = false;
            this.radioButton7.Visible = false;
            this.radioButton8.Visible = false;
            this.radioButton9.Visible = false;
            this.labelSystemError.SendToBack();
            this.labelSystemError.Text = null;
        }

        /// <summary>
        /// Two codes use the middle column, top and centre (labels 2 and 5).
        /// </summary>
        private void ErrorLabelDisplay(string s1, string s2)
        {
            this.labelError1.Text = null;
            this.labelError2.Text = s1;
            this.labelError3.Text = null;
            this.labelError4.Text = null;
            this.labelError5.Text = s2;
            this.labelError6.Text = null;
            this.labelError7.Text = null;
            this.labelError8.Text = null;
            this.labelError9.Text = null;
            this.radioButton1.Text = s1 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s1, "报警内容");
            this.radioButton2.Text = s2 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s2, "报警内容");
            this.radioButton1.Visible = true;
            this.radioButton2.Visible = true;
            this.radioButton3.Visible = false;
            this.radioButton4.Visible = false;
            this.radioButton5.Visible = false;
            this.radioButton6.Visible = false;
            this.radioButton7.Visible = false;
            this.radioButton8.Visible = false;
            this.radioButton9.Visible = false;
            this.labelSystemError.SendToBack();
            this.labelSystemError.Text = null;
        }

        /// <summary>
        /// Three codes fill the middle column from top to bottom (labels 2, 5, 8).
        /// </summary>
        private void ErrorLabelDisplay(string s1, string s2, string s3)
        {
            this.labelError1.Text = null;
            this.labelError2.Text = s1;
            this.labelError3.Text = null;
            this.labelError4.Text = null;
            this.labelError5.Text = s2;
            this.labelError6.Text = null;
            this.labelError7.Text = null;
            this.labelError8.Text = s3;
            this.labelError9.Text = null;
            this.radioButton1.Text = s1 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s1, "报警内容");
            this.radioButton2.Text = s2 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s2, "报警内容");
            this.radioButton3.Text = s3 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s3, "报警内容");
            this.radioButton1.Visible = true;
            this.radioButton2.Visible = true;
            this.radioButton3.Visible = true;
            this.radioButton4.Visible = false;
            this.radioButton5.Visible = false;
            this.radioButton6.Visible = false;
            this.radioButton7.Visible = false;
            this.radioButton8.Visible = false;
            this.radioButton9.Visible = false;
            this.labelSystemError.SendToBack();
            this.labelSystemError.Text = null;
        }
        /// <summary>
        /// Four codes use the outer columns of the top and middle rows, in the order 1, 3, 4, 6.
        /// </summary>
        private void ErrorLabelDisplay(string s1, string s2, string s3, string s4)
        {
            this.labelError1.Text = s1;
            this.labelError2.Text = null;
            this.labelError3.Text = s2;
            this.labelError4.Text = s3;
            this.labelError5.Text = null;
            this.labelError6.Text = s4;
            this.labelError7.Text = null;
            this.labelError8.Text = null;
            this.labelError9.Text = null;
            this.radioButton1.Text = s1 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s1, "报警内容");
            this.radioButton2.Text = s2 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s2, "报警内容");
            this.radioButton3.Text = s3 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s3, "报警内容");
            this.radioButton4.Text = s4 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s4, "报警内容");
            this.radioButton1.Visible = true;
            this.radioButton2.Visible = true;
            this.radioButton3.Visible = true;
            this.radioButton4.Visible = true;
            this.radioButton5.Visible = false;
            this.radioButton6.Visible = false;
            this.radioButton7.Visible = false;
            this.radioButton8.Visible = false;
            this.radioButton9.Visible = false;
            this.labelSystemError.SendToBack();
            this.labelSystemError.Text = null;
        }

        /// <summary>
        /// Five codes form an X: labels 1, 3, 5, 7, 9, that is, the corners and the centre.
        /// </summary>
        private void ErrorLabelDisplay(string s1, string s2, string s3, string s4, string s5)
        {
            this.labelError1.Text = s1;
            this.labelError2.Text = null;
            this.labelError3.Text = s2;
            this.labelError4.Text = null;
            this.labelError5.Text = s3;
            this.labelError6.Text = null;
            this.labelError7.Text = s4;
            this.labelError8.Text = null;
            this.labelError9.Text = s5;
            this.radioButton1.Text = s1 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s1, "报警内容");
            this.radioButton2.Text = s2 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s2, "报警内容");
            this.radioButton3.Text = s3 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s3, "报警内容");
            this.radioButton4.Text = s4 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s4, "报警内容");
            this.radioButton5.Text = s5 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s5, "报警内容");
            this.radioButton1.Visible = true;
            this.radioButton2.Visible = true;
            this.radioButton3.Visible = true;
            this.radioButton4.Visible = true;
            this.radioButton5.Visible = true;
            this.radioButton6.Visible = false;
            this.radioButton7.Visible = false;
            this.radioButton8.Visible = false;
            this.radioButton9.Visible = false;
            this.labelSystemError.SendToBack();
            this.labelSystemError.Text = null;
        }

        /// <summary>
        /// Six codes fill both outer columns: labels 1, 3, 4, 6, 7, 9.
        /// </summary>
        private void ErrorLabelDisplay(string s1, string s2, string s3, string s4, string s5, string s6)
        {
            this.labelError1.Text = s1;
            this.labelError2.Text = null;
            this.labelError3.Text = s2;
            this.labelError4.Text = s3;
            this.labelError5.Text = null;
            this.labelError6.Text = s4;
            this.labelError7.Text = s5;
            this.labelError8.Text = null;
            this.labelError9.Text = s6;
            this.radioButton1.Text = s1 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s1, "报警内容");
            this.radioButton2.Text = s2 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s2, "报警内容");
            this.radioButton3.Text = s3 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s3, "报警内容");
            this.radioButton4.Text = s4 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s4, "报警内容");
            this.radioButton5.Text = s5 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s5, "报警内容");
            this.radioButton6.Text = s6 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s6, "报警内容");
            this.radioButton1.Visible = true;
            this.radioButton2.Visible = true;
            this.radioButton3.Visible = true;
            this.radioButton4.Visible = true;
            this.radioButton5.Visible = true;
            this.radioButton6.Visible = true;
            this.radioButton7.Visible = false;
            this.radioButton8.Visible = false;
            this.radioButton9.Visible = false;
            this.labelSystemError.SendToBack();
            this.labelSystemError.Text = null;
        }
        /// <summary>
        /// Seven codes use every label except top-centre and bottom-centre (labels 2 and 8).
        /// </summary>
        private void ErrorLabelDisplay(string s1, string s2, string s3, string s4, string s5, string s6, string s7)
        {
            this.labelError1.Text = s1;
            this.labelError2.Text = null;
            this.labelError3.Text = s2;
            this.labelError4.Text = s3;
            this.labelError5.Text = s4;
            this.labelError6.Text = s5;
            this.labelError7.Text = s6;
            this.labelError8.Text = null;
            this.labelError9.Text = s7;
            this.radioButton1.Text = s1 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s1, "报警内容");
            this.radioButton2.Text = s2 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s2, "报警内容");
            this.radioButton3.Text = s3 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s3, "报警内容");
            this.radioButton4.Text = s4 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s4, "报警内容");
            this.radioButton5.Text = s5 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s5, "报警内容");
            this.radioButton6.Text = s6 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s6, "报警内容");
            this.radioButton7.Text = s7 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s7, "报警内容");
            this.radioButton1.Visible = true;
            this.radioButton2.Visible = true;
            this.radioButton3.Visible = true;
            this.radioButton4.Visible = true;
            this.radioButton5.Visible = true;
            this.radioButton6.Visible = true;
            this.radioButton7.Visible = true;
            this.radioButton8.Visible = false;
            this.radioButton9.Visible = false;
            this.labelSystemError.SendToBack();
            this.labelSystemError.Text = null;
        }
        /// <summary>
        /// Eight codes use every label except the centre (label 5).
        /// </summary>
        private void ErrorLabelDisplay(string s1, string s2, string s3, string s4, string s5, string s6, string s7, string s8)
        {
            this.labelError1.Text = s1;
            this.labelError2.Text = s2;
            this.labelError3.Text = s3;
            this.labelError4.Text = s4;
            this.labelError5.Text = null;
            this.labelError6.Text = s5;
            this.labelError7.Text = s6;
            this.labelError8.Text = s7;
            this.labelError9.Text = s8;
            this.radioButton1.Text = s1 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s1, "报警内容");
            this.radioButton2.Text = s2 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s2, "报警内容");
            this.radioButton3.Text = s3 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s3, "报警内容");
            this.radioButton4.Text = s4 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s4, "报警内容");
            this.radioButton5.Text = s5 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s5, "报警内容");
            this.radioButton6.Text = s6 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s6, "报警内容");
            this.radioButton7.Text = s7 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s7, "报警内容");
            this.radioButton8.Text = s8 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s8, "报警内容");
            this.radioButton1.Visible = true;
            this.radioButton2.Visible = true;
            this.radioButton3.Visible = true;
            this.radioButton4.Visible = true;
            this.radioButton5.Visible = true;
            this.radioButton6.Visible = true;
            this.radioButton7.Visible = true;
            this.radioButton8.Visible = true;
            this.radioButton9.Visible = false;
            this.labelSystemError.SendToBack();
            this.labelSystemError.Text = null;
        }
        /// <summary>
        /// Nine codes fill the whole grid row by row.
        /// </summary>
        private void ErrorLabelDisplay(string s1, string s2, string s3, string s4, string s5, string s6, string s7, string s8, string s9)
        {
            this.labelError1.Text = s1;
            this.labelError2.Text = s2;
            this.labelError3.Text = s3;
            this.labelError4.Text = s4;
            this.labelError5.Text = s5;
            this.labelError6.Text = s6;
            this.labelError7.Text = s7;
            this.labelError8.Text = s8;
            this.labelError9.Text = s9;
            this.radioButton1.Text = s1 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s1, "报警内容");
            this.radioButton2.Text = s2 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s2, "报警内容");
            this.radioButton3.Text = s3 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s3, "报警内容");
            this.radioButton4.Text = s4 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s4, "报警内容");
            this.radioButton5.Text = s5 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s5, "报警内容");
            this.radioButton6.Text = s6 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s6, "报警内容");
            this.radioButton7.Text = s7 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s7, "报警内容");
            this.radioButton8.Text = s8 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s8, "报警内容");
            this.radioButton9.Text = s9 + " " + WarningInformationXml.XmlReadFileValueString("WarningInformation", s9, "报警内容");
            this.radioButton1.Visible = true;
            this.radioButton2.Visible = true;
            this.radioButton3.Visible = true;
            this.radioButton4.Visible = true;
            this.radioButton5.Visible = true;
            this.radioButton6.Visible = true;
            this.radioButton7.Visible = true;
            this.radioButton8.Visible = true;
            this.radioButton9.Visible = true;
            this.labelSystemError.SendToBack();
            this.labelSystemError.Text = null;
        }

        /// <summary>
        /// No-fault view: clears all labels, hides every radio button and raises the dashes label
        /// over the grid.
        /// </summary>
        private void ErrorLabelDisplay()
        {
            this.labelError1.Text = null;
            this.labelError2.Text = null;
            this.labelError3.Text = null;
            this.labelError4.Text = null;
            this.labelError5.Text = null;
            this.labelError6.Text = null;
            this.labelError7.Text = null;
            this.labelError8.Text = null;
            this.labelError9.Text = null;
            this.radioButton1.Visible = false;
            this.radioButton2.Visible = false;
            this.radioButton3.Visible = false;
            this.radioButton4.Visible = false;
            this.radioButton5.Visible = false;
            this.radioButton6.Visible = false;
            this.radioButton7.Visible = false;
            this.radioButton8.Visible = false;
            this.radioButton9.Visible = false;
            this.labelSystemError.BringToFront();
            this.labelSystemError.Text = "- - - - -";
        }
        #endregion


        /// <summary>
        /// The designer wires this to labelError1's Click, but it is empty, like the other label
        /// handlers; fault details come from the radio buttons instead.
        /// </summary>
        private void labelError1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Searches the document's second top-level node for the child element named exactly like
        /// the code. For the match it shows children 0, 1, 3 and 4 (child 2 is skipped) as "Name:
        /// text", with underscores turned to spaces and blank lines in between. If nothing matches,
        /// textBox1 keeps its previous text.
        /// </summary>
        private void labelErrorDescribe(string label)
        {
            string strPath = Application.StartupPath + "\\Init\\" + informationFileName;

            FileStream aFile = new FileStream(strPath, FileMode.Open, FileAccess.ReadWrite);
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            doc.Load(aFile);

            // The search count comes from the first attribute, not from the child list, so it must
            // not exceed the number of children.
            int numAlerm = int.Parse(doc.ChildNodes[1].Attributes[0].InnerText);
            for (int i = 0; i < numAlerm; i++)
            {
                if (label == doc.ChildNodes[1].ChildNodes[i].Name)
                {
                    string s1 = doc.ChildNodes[1].ChildNodes[i].ChildNodes[0].Name + ":  " + doc.ChildNodes[1].ChildNodes[i].ChildNodes[0].InnerText;
                    string s2 = doc.ChildNodes[1].ChildNodes[i].ChildNodes[1].Name + ":  " + doc.ChildNodes[1].ChildNodes[i].ChildNodes[1].InnerText;
                    string s3 = doc.ChildNodes[1].ChildNodes[i].ChildNodes[3].Name + ":  " + doc.ChildNodes[1].ChildNodes[i].ChildNodes[3].InnerText;
                    string s4 = doc.ChildNodes[1].ChildNodes[i].ChildNodes[4].Name + ":  " + doc.ChildNodes[1].ChildNodes[i].ChildNodes[4].InnerText;
                    s1 = s1.Replace("_", " ");
                    s2 = s2.Replace("_", " ");
                    s3 = s3.Replace("_", " ");
                    s4 = s4.Replace("_", " ");
                    this.textBox1.Text = s1 + "\r\n\r\n" + s2 + "\r\n\r\n" + s3 + "\r\n\r\n" + s4;
                    break;
                }
            }
            aFile.Close();
            aFile.Dispose();
        }

        private void labelError2_Click(object sender, EventArgs e)
        {

        }

        private void labelError3_Click(object sender, EventArgs e)
        {

        }

        private void labelError4_Click(object sender, EventArgs e)
        {

        }

        private void labelError5_Click(object sender, EventArgs e)
        {

        }

        private void labelError6_Click(object sender, EventArgs e)
        {

        }

        private void labelError7_Click(object sender, EventArgs e)
        {

        }

        private void labelError8_Click(object sender, EventArgs e)
        {

        }

        private void labelError9_Click(object sender, EventArgs e)
        {

        }

        //点击报警信息第一列，显示报警详细解释
        private void dataGridView_Error_SelectionChanged(object sender, EventArgs e)
        {
            //Mono在绑定时清除选择，此时还没有当前行
            if (this.dataGridView_Error.CurrentRow == null)
                return;
            int index = this.dataGridView_Error.CurrentRow.Index;
            // Column 1 (time) marks whether a row is empty; for a filled row, the AL.nnn text in
            // column 0 is the key into the information XML.
            if (this.dataGridView_Error.Rows[index].Cells[1].Value == null)
            {
                this.labelErrorHistoryDescribe.Text = null;
            }
            else
            {
                string code = this.dataGridView_Error.Rows[index].Cells[0].Value.ToString();
                this.labelErrorHistoryDescribe.Text = WarningInformationXml.XmlReadFileValueString("WarningInformation", code, "报警内容");
            }
        }

        #region 外观显示
        private void Warning_Shown(object sender, EventArgs e)
        {
            // Forces a normal window state when the form is first shown.
            this.WindowState = System.Windows.Forms.FormWindowState.Normal;
        }
        #endregion
        #region 单选按键
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // Runs only for the button being checked, not the one being unchecked. The first six
            // characters of the text are taken as the code, as with a code like AL.012; text
            // shorter than six characters makes Substring throw.
            if (radioButton1.Checked == true)
            {
                this.labelErrorDescribe(this.radioButton1.Text.Substring(0,6));
            }
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked == true)
            {
                this.labelErrorDescribe(this.radioButton2.Text.Substring(0, 6));
            }
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton3.Checked == true)
            {
                this.labelErrorDescribe(this.radioButton3.Text.Substring(0, 6));
            }
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton4.Checked == true)
            {
                this.labelErrorDescribe(this.radioButton4.Text.Substring(0, 6));
            }
        }

        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton5.Checked == true)
            {
                this.labelErrorDescribe(this.radioButton5.Text.Substring(0, 6));
            }
        }

        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton6.Checked == true)
            {
                this.labelErrorDescribe(this.radioButton6.Text.Substring(0, 6));
            }
        }

        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton7.Checked == true)
            {
                this.labelErrorDescribe(this.radioButton7.Text.Substring(0, 6));
            }
        }

        private void radioButton8_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton8.Checked == true)
            {
                this.labelErrorDescribe(this.radioButton8.Text.Substring(0, 6));
            }
        }

        /// <summary>
        /// Same pattern as the first radio button, applied to the ninth, which only the nine-code
        /// overload makes visible.
        /// </summary>
        private void radioButton9_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton9.Checked == true)
            {
                this.labelErrorDescribe(this.radioButton9.Text.Substring(0, 6));
            }
        }
        #endregion
    }
}
