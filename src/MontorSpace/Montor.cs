/*
 * Shows a grid of servo monitor items and refreshes their values from Modbus replies that the main
 * ServoPcControl form relays. On construction and on each language change, it copies a machine-
 * and language-specific XML file into the Init folder, loads captions from language INI files and
 * fills one grid row per listed item. When the main form raises MontorUpdata, MontorSend sets up a
 * 38-register read and marks a request pending. CommResponseDeal clears that flag, decodes each
 * register into the Value column using the row's signed, decimal-places and 32-bit flags, and
 * raises the static LabelDisplayEven. That event, and each selection change, rebuilds the two
 * read-only text boxes for the current row, and closing the form unsubscribes every handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using XmlSpace;
using ModbusTreatySpace;
using ServoPcControlSpace;



namespace MontorSpace
{
    /// <summary>
    /// Owns no connection of its own: it writes request settings into mainForm.CommunicationCell
    /// and reads replies from mainForm.GetReturnForModbus, so only the constructor that takes the
    /// main form makes it work.
    /// </summary>
    public class Montor :Form
    {
        /// <summary>
        /// Root MontorConfig element of the copied XML. Its first child supplies the element names
        /// used as column keys, and its MontorSequence children supply the rows.
        /// </summary>
        XmlNode montorRoot;
        ServoPcControl mainForm;
        /// <summary>
        /// Recreated on every MontorInit call, so a language change reloads the newly copied file.
        /// </summary>
        XmlOperation MontorXml;
        /// <summary>
        /// FileCopy writes this name under Init and MontorInit reads it, so both must agree.
        /// </summary>
        string fileName = "MontorConfig.xml";
        /// <summary>
        /// Entries 0 to 8 name the XML elements copied into grid cells 1 to 9, and entry 9 is the
        /// project text that hides a row. LanguageInit fills all ten, then MontorInit overwrites as
        /// many as the first XML child has elements.
        /// </summary>
        string[] titleString = new string[10];
        /// <summary>
        /// Localized captions read from Message0 onward; LabelDisplayUpdata uses entries 0, 1, 2,
        /// 5, 6 and 7.
        /// </summary>
        string[] describeString=new string[8];


        /// <summary>
        /// True from the moment a read is flagged until a reply, timeout or verify error is
        /// handled. MontorSend waits on it, and CommResponseDeal ignores replies while it is false.
        /// </summary>
        bool montorWaitResponse = false;
        delegate void labelDisplay();
        /// <summary>
        /// Static, so one invocation list is shared by all Montor instances and every subscribed
        /// instance refreshes when it is raised. The constructor adds this instance's handler and
        /// FormClosed removes it.
        /// </summary>
        static event labelDisplay LabelDisplayEven;
        /// <summary>
        /// 语言初始化
        /// </summary>
        private void LanguageInit() 
        {
            // Two-step lookup: Setting.ini names the language, and the captions come from
            // Language\<language>.ini under the startup folder.
            string fName = Application.StartupPath;
            Config.IniConfig iniFile = new Config.IniConfig(fName+"\\Setting.ini");
            string language = iniFile.IniReadValue("Setting", "Language");
            fName = fName + "\\Language\\" + language+".ini";
            iniFile = new Config.IniConfig(fName);
            this.Text = iniFile.IniReadValue("Montor", "FormLabel");
            // Only columns 1 to 6 get localized headers; columns 0 and 7 to 9 keep the captions
            // set in InitializeComponent and are hidden.
            dataGridView_Montor.Columns[1].HeaderText = iniFile.IniReadValue("Montor", "Header0");
            dataGridView_Montor.Columns[2].HeaderText = iniFile.IniReadValue("Montor", "Header1");
            dataGridView_Montor.Columns[3].HeaderText = iniFile.IniReadValue("Montor", "Header2");
            dataGridView_Montor.Columns[4].HeaderText = iniFile.IniReadValue("Montor", "Header3");
            dataGridView_Montor.Columns[5].HeaderText = iniFile.IniReadValue("Montor", "Header4");
            dataGridView_Montor.Columns[6].HeaderText = iniFile.IniReadValue("Montor", "Header5");
            titleString[0] = iniFile.IniReadValue("Montor", "Header0");
            titleString[1] = iniFile.IniReadValue("Montor", "Header1");
            titleString[2] = iniFile.IniReadValue("Montor", "Header2");
            titleString[3] = iniFile.IniReadValue("Montor", "Header3");
            titleString[4] = iniFile.IniReadValue("Montor", "Header4");
            titleString[5] = iniFile.IniReadValue("Montor", "Header5");
            titleString[6] = iniFile.IniReadValue("Montor", "Header6");
            titleString[7] = iniFile.IniReadValue("Montor", "Header7");
            titleString[8] = iniFile.IniReadValue("Montor", "Header8");
            titleString[9] = iniFile.IniReadValue("Montor", "Header9");
            /********************/
            for(int i=0;i<describeString.Length;i++)
            {
                // Stops at the first message that reads as empty, so entries after a gap keep
                // their earlier value, which is null on the first load.
                string tmpString = iniFile.IniReadValue("Montor", "Message"+i.ToString());
                if (tmpString == "")
                    return;
                describeString[i] = tmpString;
            }
        }
        /// <summary>
        /// Re-runs the constructor's load sequence so captions and rows follow the new language.
        /// FileCopy must come first because MontorInit reads the file it copies.
        /// </summary>
        private void ServoPcControl_ServoPcControlLanguageEvent()
        {
            FileCopy();
            LanguageInit();
            MontorInit();
        }
        /// <summary>
        /// Builds the controls only: no events are subscribed, mainForm stays null and the grid
        /// stays empty.
        /// </summary>
        public Montor()
        {
            InitializeComponent();
        }
        public Montor(ServoPcControl mdiName)
        {
            InitializeComponent();
            mainForm = mdiName;
            // These are static events of ServoPcControl, so they keep this form reachable until
            // Montor_FormClosed removes the same handlers.
            ServoPcControl.ServoPcControlSendMessageEven += new ServoPcControl.ServoPcControlSendMessage(MontorSend);
            ServoPcControl.ServoPcControlReceiveMessageEven += new ServoPcControl.ServoPcControlReceiveMessage(CommResponseDeal);
            ServoPcControl.ServoPcControlResponseOverTimeMessageEven += new ServoPcControl.ServoPcControlResponseOverTimeMessage(MontorResponseOverTime);
            ServoPcControl.ServoPcControlVerifyMessageEven += new ServoPcControl.ServoPcControlVerifyErrorMessage(MontorVerifyError);
            ServoPcControl.ServoPcControlLanguageEvent += new ServoPcControl.ServoPcControlLanguage(ServoPcControl_ServoPcControlLanguageEvent);
            LabelDisplayEven += new labelDisplay(LabelDisplayUpdata);
            // Order matters. FileCopy provides the XML that MontorInit reads, and LanguageInit
            // fills titleString before MontorInit replaces entries from the XML. Entries the XML
            // does not cover, such as entry 9 when the first child has fewer than ten elements,
            // keep the language text.
            FileCopy();
            LanguageInit();
            MontorInit();
        }
        private void FileCopy() 
        {
            string path = Application.StartupPath;
            Config.IniConfig iniFile = new Config.IniConfig(path + "\\Setting.ini");
            // ushort.Parse throws if Machine is not a whole number from 0 to 65535.
            ushort machine = ushort.Parse(iniFile.IniReadValue("Setting", "Machine"));
            string language = iniFile.IniReadValue("Setting", "Language");
            //文件复制
            FileInfo file = new FileInfo(path + "\\File\\_" + machine + "\\" + language + "\\MontorConfig_" + machine + "_" + language + ".xml");
            file.CopyTo(path + "\\Init\\MontorConfig.xml", true);
        }
        private void MontorInit()
        {
            MontorXml = new XmlOperation(Application.StartupPath + "\\Init\\" + fileName);
            montorRoot = MontorXml.XmlReadFileValueNode("MontorConfig");
            int count = montorRoot.ChildNodes.Count;
            // Detaching SelectionChanged keeps LabelDisplayUpdata from running while rows are
            // cleared or only partly filled and their cells may still be null. It is re-attached
            // after the last row.
            dataGridView_Montor.SelectionChanged -= new EventHandler(dataGridView_Montor_SelectionChanged);
            dataGridView_Montor.Rows.Clear();
            // The first child's element names become the keys, so its element order decides which
            // XML value lands in which grid column.
            for (int i = 0; i < montorRoot.ChildNodes[0].ChildNodes.Count; i++)
            {
                titleString[i] = montorRoot.ChildNodes[0].ChildNodes[i].Name;
            }
            // Sequences are looked up by name, MontorSequence0 up to MontorSequence(count-1), so
            // their names must follow the child count.
            for (int i = 0; i < count; i++)
            {
                // Sequence 15 is never shown, whatever it contains.
                if (i == 15)
                    continue;

                XmlNode sequence = MontorXml.XmlReadFileValueNode(montorRoot, "MontorSequence" + i);
                // The project value decides visibility: an empty project, or one equal to
                // titleString[9], adds no row. Replace maps a title with spaces to its underscore
                // element name, for example "Show Item" to Show_Item.
                string project = MontorXml.XmlReadFileValueString(sequence, titleString[2].Replace(" ", "_"));
                if (project != "" && project != titleString[9])
                {
                    // Cell j, for j from 1 to 9, receives the element named by titleString[j-1],
                    // so cell 2 shows the value stored in the file until a reply overwrites it.
                    dataGridView_Montor.Rows.Add(1);
                    dataGridView_Montor.Rows[dataGridView_Montor.Rows.Count - 1].Cells[1].Value = MontorXml.XmlReadFileValueString(sequence, titleString[0].Replace(" ", "_"));
                    dataGridView_Montor.Rows[dataGridView_Montor.Rows.Count - 1].Cells[2].Value = MontorXml.XmlReadFileValueString(sequence, titleString[1].Replace(" ", "_"));
                    dataGridView_Montor.Rows[dataGridView_Montor.Rows.Count - 1].Cells[3].Value = MontorXml.XmlReadFileValueString(sequence, titleString[2].Replace(" ", "_"));
                    dataGridView_Montor.Rows[dataGridView_Montor.Rows.Count - 1].Cells[4].Value = MontorXml.XmlReadFileValueString(sequence, titleString[3].Replace(" ", "_"));
                    dataGridView_Montor.Rows[dataGridView_Montor.Rows.Count - 1].Cells[5].Value = MontorXml.XmlReadFileValueString(sequence, titleString[4].Replace(" ", "_"));
                    dataGridView_Montor.Rows[dataGridView_Montor.Rows.Count - 1].Cells[6].Value = MontorXml.XmlReadFileValueString(sequence, titleString[5].Replace(" ", "_"));
                    dataGridView_Montor.Rows[dataGridView_Montor.Rows.Count - 1].Cells[7].Value = MontorXml.XmlReadFileValueString(sequence, titleString[6].Replace(" ", "_"));
                    dataGridView_Montor.Rows[dataGridView_Montor.Rows.Count - 1].Cells[8].Value = MontorXml.XmlReadFileValueString(sequence, titleString[7].Replace(" ", "_"));
                    dataGridView_Montor.Rows[dataGridView_Montor.Rows.Count - 1].Cells[9].Value = MontorXml.XmlReadFileValueString(sequence, titleString[8].Replace(" ", "_"));
                }
            }
            dataGridView_Montor.SelectionChanged += new EventHandler(dataGridView_Montor_SelectionChanged);
        }

        /// <summary>
        /// 填充文字说明
        /// </summary>
        private void LabelDisplayUpdata() 
        {
            // Acts only when exactly one row is selected, then works on CurrentRow. textBox2 below
            // the grid gets the row's project, unit, address and description, and textBox1 beside
            // it gets the item breakdown.
            if (dataGridView_Montor.SelectedRows.Count == 1)
            {
                uint tmpValueUint;
                float tmpValueFloat;
                int index = dataGridView_Montor.CurrentRow.Index;
                string project;
                string unit;
                string describe;
                describe = D_project.HeaderText + "：" + dataGridView_Montor.Rows[index].Cells[3].Value.ToString() + "\r\n\r\n";
                describe += D_unit.HeaderText + "：" + dataGridView_Montor.Rows[index].Cells[4].Value.ToString() + "\r\n\r\n";
                describe += D_CommIndex.HeaderText + "：" + dataGridView_Montor.Rows[index].Cells[5].Value.ToString() + "\r\n\r\n";
                describe += D_describe.HeaderText + "：" + dataGridView_Montor.Rows[index].Cells[6].Value.ToString() + "\r\n\r\n";
                string value="";
                // Matches compare column 1 in lower case. For the three high/low pulse pairs, the
                // value shown is the sum of fixed rows 0+1, 2+3 or 4+5, whichever half is
                // selected, so these pairs must be the first six rows in that order; 5 and 300
                // show 305. The unit comes from row 0 in all three cases.
                if (dataGridView_Montor.Rows[index].Cells[1].Value.ToString().ToLower() == "d00.c.pu_h(d03.c.pe_h)" || dataGridView_Montor.Rows[index].Cells[1].Value.ToString().ToLower() == "d00.c.pu_l(d03.c.pe_l)")//估算脉冲
                {
                    tmpValueUint = uint.Parse(dataGridView_Montor.Rows[0].Cells[2].Value.ToString()) + uint.Parse(dataGridView_Montor.Rows[1].Cells[2].Value.ToString());
                    project = D_project.HeaderText + "：" + describeString[0] + "\r\n\r\n";
                    unit = D_unit.HeaderText + "：" + dataGridView_Montor.Rows[0].Cells[4].Value.ToString() + "\r\n\r\n";
                    value = D_Value.HeaderText + "：" + tmpValueUint + "\r\n\r\n";
                }
                else if (dataGridView_Montor.Rows[index].Cells[1].Value.ToString().ToLower() == "d01.f.pu_h(d04.f.pe_h)" || dataGridView_Montor.Rows[index].Cells[1].Value.ToString().ToLower() == "d01.f.pu_l(d04.f.pe_l)")//编码器脉冲
                {
                    tmpValueUint = uint.Parse(dataGridView_Montor.Rows[2].Cells[2].Value.ToString()) + uint.Parse(dataGridView_Montor.Rows[3].Cells[2].Value.ToString());
                    project = D_project.HeaderText + "：" + describeString[1] + "\r\n\r\n";
                    unit = D_unit.HeaderText + "：" + dataGridView_Montor.Rows[0].Cells[4].Value.ToString() + "\r\n\r\n";
                    value = D_Value.HeaderText + "：" + tmpValueUint + "\r\n\r\n";
                }
                else if (dataGridView_Montor.Rows[index].Cells[1].Value.ToString().ToLower() == "d02.e.pu_h(d05.e.pe_h)" || dataGridView_Montor.Rows[index].Cells[1].Value.ToString().ToLower() == "d02.e.pu_l(d05.e.pe_l)")
                {
                    tmpValueUint = uint.Parse(dataGridView_Montor.Rows[4].Cells[2].Value.ToString()) + uint.Parse(dataGridView_Montor.Rows[5].Cells[2].Value.ToString());
                    project = D_project.HeaderText + "：" + describeString[2] + "\r\n\r\n";
                    unit = D_unit.HeaderText + "：" + dataGridView_Montor.Rows[0].Cells[4].Value.ToString() + "\r\n\r\n";
                    value = D_Value.HeaderText + "：" + tmpValueUint + "\r\n\r\n";
                }
                else if (dataGridView_Montor.Rows[index].Cells[1].Value.ToString().ToLower() == "d16.i.io")//输入端子
                {
                    project = D_project.HeaderText + "：" + dataGridView_Montor.Rows[index].Cells[3].Value.ToString() + "\r\n\r\n";
                    unit = describeString[7] + "\r\n\r\n";
                    tmpValueUint = uint.Parse(dataGridView_Montor.Rows[index].Cells[2].Value.ToString());
                    if ((tmpValueUint & 0x0001) == 0x0001)
                    {
                        value += "DI1    OFF\r\n\r\n";
                    }
                    else
                    {
                        value += "DI1    ON\r\n\r\n";
                    }
                    if ((tmpValueUint & 0x0002) == 0x0002)
                    {
                        value += "DI2    OFF\r\n\r\n";
                    }
                    else
                    {
                        value += "DI2    ON\r\n\r\n";
                    }
                    if ((tmpValueUint & 0x0004) == 0x0004)
                    {
                        value += "DI3    OFF\r\n\r\n";
                    }
                    else
                    {
                        value += "DI3    ON\r\n\r\n";
                    }
                    if ((tmpValueUint & 0x0008) == 0x0008)
                    {
                        value += "DI4    OFF\r\n\r\n";
                    }
                    else
                    {
                        value += "DI4    ON\r\n\r\n";
                    }
                    if ((tmpValueUint & 0x0010) == 0x0010)
                    {
                        value += "DI5    OFF\r\n\r\n";
                    }
                    else
                    {
                        value += "DI5    ON\r\n\r\n";
                    }
                    if ((tmpValueUint & 0x0020) == 0x0020)
                    {
                        value += "DI6    OFF\r\n\r\n";
                    }
                    else
                    {
                        value += "DI6    ON\r\n\r\n";
                    }
                    if ((tmpValueUint & 0x0040) == 0x0040)
                    {
                        value += "DI7    OFF\r\n\r\n";
                    }
                    else
                    {
                        value += "DI7    ON\r\n\r\n";
                    }
                    if ((tmpValueUint & 0x0080) == 0x0080)
                    {
                        value += "DI8    OFF\r\n\r\n";
                    }
                    else
                    {
                        value += "DI8    ON\r\n\r\n";
                    }
                }
                else if (dataGridView_Montor.Rows[index].Cells[1].Value.ToString().ToLower() == "d17.o.io")//输出端子
                {
                    tmpValueUint = uint.Parse(dataGridView_Montor.Rows[index].Cells[2].Value.ToString());
                    project = D_project.HeaderText + "：" + dataGridView_Montor.Rows[index].Cells[3].Value.ToString() + "\r\n\r\n";
                    unit = describeString[7] + "\r\n\r\n";
                    if ((tmpValueUint & 0x0001) == 0x0001)
                    {
                        value += "DO1    ON\r\n\r\n";
                    }
                    else
                    {
                        value += "DO1    OFF\r\n\r\n";
                    }
                    if ((tmpValueUint & 0x0002) == 0x0002)
                    {
                        value += "DO2    ON\r\n\r\n";
                    }
                    else
                    {
                        value += "DO2    OFF\r\n\r\n";
                    }
                    if ((tmpValueUint & 0x0004) == 0x0004)
                    {
                        value += "DO3    ON\r\n\r\n";
                    }
                    else
                    {
                        value += "DO3    OFF\r\n\r\n";
                    }
                    if ((tmpValueUint & 0x0008) == 0x0008)
                    {
                        value += "DO4    ON\r\n\r\n";
                    }
                    else
                    {
                        value += "DO4    OFF\r\n\r\n";
                    }
                    if ((tmpValueUint & 0x0010) == 0x0010)
                    {
                        value += "DO5    ON\r\n\r\n";
                    }
                    else
                    {
                        value += "DO5    OFF\r\n\r\n";
                    }

                }
                else if (dataGridView_Montor.Rows[index].Cells[1].Value.ToString().ToLower() == "d25.tie_h" || dataGridView_Montor.Rows[index].Cells[1].Value.ToString().ToLower() == "d25.tie_l")//累计脉冲小数点
                {
                    if (dataGridView_Montor.Rows[index].Cells[1].Value.ToString().ToLower() == "d25.tie_h")
                    {
                        tmpValueFloat = float.Parse(dataGridView_Montor.Rows[index].Cells[2].Value.ToString()) + float.Parse(dataGridView_Montor.Rows[index + 1].Cells[2].Value.ToString());
                    }
                    else
                    {
                        tmpValueFloat = float.Parse(dataGridView_Montor.Rows[index - 1].Cells[2].Value.ToString()) + float.Parse(dataGridView_Montor.Rows[index].Cells[2].Value.ToString());
                    }
                    project = D_project.HeaderText + "：" + describeString[5] + "\r\n\r\n";
                    unit = D_unit.HeaderText + "：" + dataGridView_Montor.Rows[index].Cells[4].Value.ToString() + "\r\n\r\n";
                    value = D_Value.HeaderText + "：" + tmpValueFloat + "\r\n\r\n";
                }
                else if (dataGridView_Montor.Rows[index].Cells[1].Value.ToString().ToLower() == "d19.hal")//霍尔状态
                {
                    tmpValueUint = uint.Parse(dataGridView_Montor.Rows[index].Cells[2].Value.ToString());
                    project= D_project.HeaderText + "：" + dataGridView_Montor.Rows[index].Cells[3].Value.ToString() + "\r\n\r\n";
                    unit = "      U   V  W\r\n\r\n";
                    
                    value = describeString[6] + "\r\n\r\n";
                    if (tmpValueUint == 1)
                    {
                        value += "0   0  1";
                    }
                    else if (tmpValueUint == 2)
                    {
                        value += "0   1  0";
                    }
                    else if (tmpValueUint == 3)
                    {
                        value += "0   1  1";
                    }
                    else if (tmpValueUint == 4)
                    {
                        value += "1   0  0";
                    }
                    else if (tmpValueUint == 5)
                    {
                        value += "1   0  1";
                    }
                    else if (tmpValueUint == 6)
                    {
                        value += "1   1  0";
                    }
                    else if (tmpValueUint == 7)
                    {
                        value += "1   1  1";
                    }
                    else
                    {
                        value += "0   0  0";
                    }
                }                     
                else
                {
                    project = D_project.HeaderText + "：" + dataGridView_Montor.Rows[index].Cells[3].Value.ToString() + "\r\n\r\n";
                    unit = D_unit.HeaderText + "：" + dataGridView_Montor.Rows[index].Cells[4].Value.ToString() + "\r\n\r\n";
                    value = D_Value.HeaderText+"：" + dataGridView_Montor.Rows[index].Cells[2].Value.ToString() + "\r\n\r\n";
                }
                textBox2.Text = describe;
                // Resetting the text before appending replaces the previous breakdown instead of
                // adding to it.
                textBox1.Text = "\r\n\r\n";
                textBox1.AppendText(project+"\r\n\r\n"+unit+"\r\n\r\n"+value);

            }
        }

        /// <summary>
        /// 发送监控读取请求
        /// </summary>
        /// <param name="msg"></param>
        private void MontorSend(ServoPcControlMessageType msg)
        {
            // Only MontorUpdata messages trigger a read, and only when the grid has rows.
            if (msg == ServoPcControlMessageType.MontorUpdata)
            {
                int count = dataGridView_Montor.RowCount;                
                if (count > 0)
                {
                    // Reads 38 registers with function 03 from unit 1, starting at address 2100.
                    // CommResponseDeal later walks these registers in the same order as the grid
                    // rows.
                    mainForm.CommunicationCell.CommModel = CommModel.Read_03;
                    mainForm.CommunicationCell.FunctionCoderAddress = 2100;
                    mainForm.CommunicationCell.MachineAddress = 1;
                    mainForm.CommunicationCell.RwRegistersNumber = 38;
                    while (montorWaitResponse) ;
                    montorWaitResponse = true;
                    mainForm.CommunicationSendDataUpdata = true;
                }
            }
        }

        /// <summary>
        /// 返回处理
        /// </summary>
        /// <param name="msg"></param>
        private void CommResponseDeal(ServoPcControlMessageType msg)
        {
            // Replies are accepted only while a request is pending. The flag is cleared first, so
            // a later reply with no request is ignored.
            if (msg == ServoPcControlMessageType.MontorUpdata)
            {
                try
                {
                    if (montorWaitResponse == true)
                    {
                        montorWaitResponse = false;
                        ushort returnFunctionCoderAddress;
                        ushort returnWriteCountOrReadCount = 0;
                        long monitorValue=0;
                        int returnValueCount = 0;
                        // Count and start address come from the reply, so
                        // returnFunctionCoderAddress + i is the address of register i; with start
                        // 2100, i = 21 gives 2121.
                        returnWriteCountOrReadCount = mainForm.GetReturnForModbus.ReturnRegistersCount;
                        returnFunctionCoderAddress = mainForm.GetReturnForModbus.ReturnFunctionCoderAddress;
                        mainForm.ClientIsRead = true;
                        try
                        {
                            // i steps through registers and returnValueCount through grid rows. A
                            // 32-bit row consumes two registers, and registers 2133 and 2135 are
                            // dropped without using a row, so rows must be listed in register
                            // order.
                            for (int i = 0; i < returnWriteCountOrReadCount; i++)
                            {
                                int pointNum = 0;
                                bool symbol;

                                try
                                {
                                    // Cells 7, 8 and 9 hold the signed flag, decimal places and
                                    // 32-bit flag. If any parse fails, the empty catch leaves
                                    // pointNum at 0 and monitorValue at the previous register's
                                    // value.
                                    symbol = bool.Parse(dataGridView_Montor.Rows[returnValueCount].Cells[7].Value.ToString());//是否带符号
                                    pointNum = int.Parse(dataGridView_Montor.Rows[returnValueCount].Cells[8].Value.ToString());//小数点位数
                                    if (bool.Parse(dataGridView_Montor.Rows[returnValueCount].Cells[9].Value.ToString()) == true)
                                    {
                                        // The current register is the high word and the next
                                        // register the low word, and ++i consumes it. 0x0001 and
                                        // 0x0002 give 0x00010002 = 65538; with the signed flag,
                                        // 0xFFFF and 0xFFFE give -2.
                                        uint tmpValue = (uint)((mainForm.GetReturnForModbus.ReturnRegistersValue[i] << 16) + mainForm.GetReturnForModbus.ReturnRegistersValue[++i]);
                                        if (symbol)
                                        {
                                            monitorValue = (int)tmpValue;
                                        }
                                        else
                                        {
                                            monitorValue = tmpValue;
                                        }
                                    }
                                    else
                                    {
                                        // A single register is sign-extended through short when
                                        // the signed flag is set: 0xFFFF gives -1, otherwise
                                        // 65535.
                                        ushort tmpValue = mainForm.GetReturnForModbus.ReturnRegistersValue[i];
                                        if (symbol)
                                        {
                                            monitorValue = (short)tmpValue;
                                        }
                                        else
                                        {
                                            monitorValue = tmpValue;
                                        }
                                    }
                                }
                                catch { }
                                // Three addresses are masked after decoding: 2121 keeps the low 8
                                // bits (0x1234 gives 52), 2122 keeps bits 8 to 12 (0x0A00 gives
                                // 10), and 2124 keeps the bits from 13 up (0xA000 gives 5). For a
                                // 32-bit row, i already points at the low word here.
                                if (returnFunctionCoderAddress + i == 2121)
                                {
                                    monitorValue &= 0x00ff;
                                }
                                else if (returnFunctionCoderAddress + i == 2122)
                                {
                                    monitorValue = (monitorValue >> 8) & 0x001f;
                                }
                                else if (returnFunctionCoderAddress + i == 2124)
                                {
                                    monitorValue >>= 13;//HAL
                                }
                                // Scales by 10 to the power pointNum, so 1234 with 2 places
                                // becomes 12.34. The value is stored as a float, and
                                // LabelDisplayUpdata parses its text later.
                                float tmpFloat = (float)(monitorValue / Math.Pow(10, pointNum));
                                if (returnFunctionCoderAddress + i == 2133 
                                    || returnFunctionCoderAddress + i == 2135)
                                {
                                    continue;
                                }
                                else
                                {
                                    // Only here does returnValueCount advance. An exception, such
                                    // as running past the last row, ends the loop through the
                                    // outer catch, and the text is still refreshed.
                                    dataGridView_Montor.Rows[returnValueCount].Cells[2].Value = tmpFloat;
                                    returnValueCount++;
                                }
                            }
                        }
                        catch { }
                        // Raising the static event refreshes the text panels of every subscribed
                        // Montor from the new values.
                        LabelDisplayEven();//更新文字说明  
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// 响应超时
        /// </summary>
        private void MontorResponseOverTime()
        {
            // Clearing the flag lets the next MontorSend go ahead after an unanswered request.
            montorWaitResponse = false;
        }

        /// <summary>
        /// 回复校验错误：同超时一样结束等待，下次请求不在界面线程上空等
        /// </summary>
        private void MontorVerifyError(ServoPcControlMessageType msg)
        {
            if (msg == ServoPcControlMessageType.MontorUpdata)
            {
                montorWaitResponse = false;
            }
        }

        private void Montor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Tells the main form this view is gone, then removes every handler the constructor
            // added. Delegate equality by target and method lets a new delegate remove the old
            // one; otherwise the static events would keep calling the closed form.
            mainForm.MontorIsLoad = false;
            ServoPcControl.ServoPcControlSendMessageEven -= new ServoPcControl.ServoPcControlSendMessage(MontorSend);
            ServoPcControl.ServoPcControlReceiveMessageEven -= new ServoPcControl.ServoPcControlReceiveMessage(CommResponseDeal);
            ServoPcControl.ServoPcControlResponseOverTimeMessageEven -= new ServoPcControl.ServoPcControlResponseOverTimeMessage(MontorResponseOverTime);
            ServoPcControl.ServoPcControlVerifyMessageEven -= new ServoPcControl.ServoPcControlVerifyErrorMessage(MontorVerifyError);
            ServoPcControl.ServoPcControlLanguageEvent -= new ServoPcControl.ServoPcControlLanguage(ServoPcControl_ServoPcControlLanguageEvent);
            LabelDisplayEven -= new labelDisplay(LabelDisplayUpdata);
        }

        private void dataGridView_Montor_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Selection changes, including those caused by rebuilding rows, refresh the text, which is
        /// why MontorInit detaches this handler while it rebuilds.
        /// </summary>
        private void dataGridView_Montor_SelectionChanged(object sender, EventArgs e)
        {
            LabelDisplayEven();//更新文字说明  
        }

        /// <summary>
        /// Releases the component container, if one was created, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// splitContainer2 stacks the grid-and-text split above textBox2, and splitContainer1
        /// places the grid left of textBox1. The Columns.AddRange order fixes the cell indexes used
        /// throughout: 0 check, 1 number, 2 value, 3 project, 4 unit, 5 address, 6 describe, 7
        /// signed, 8 decimal places, 9 32-bit flag.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Montor));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridView_Montor = new System.Windows.Forms.DataGridView();
            this.D_Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.D_number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D_project = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D_unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D_CommIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D_ParameterType = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.D_PointNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D_H_L = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.D_describe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.labelDescribe = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.textBox2 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Montor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Location = new System.Drawing.Point(-2, -2);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView_Montor);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.textBox1);
            this.splitContainer1.Panel2.Controls.Add(this.labelDescribe);
            this.splitContainer1.Size = new System.Drawing.Size(1047, 524);
            this.splitContainer1.SplitterDistance = 580;
            this.splitContainer1.TabIndex = 0;
            // 
            // dataGridView_Montor
            // 
            this.dataGridView_Montor.AllowUserToAddRows = false;
            this.dataGridView_Montor.AllowUserToDeleteRows = false;
            this.dataGridView_Montor.AllowUserToResizeRows = false;
            this.dataGridView_Montor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_Montor.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;

            this.dataGridView_Montor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_Montor.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.D_Check,
            this.D_number,
            this.D_Value,
            this.D_project,
            this.D_unit,
            this.D_CommIndex,
            this.D_describe,
            this.D_ParameterType,
            this.D_PointNum,
            this.D_H_L});
            this.dataGridView_Montor.Location = new System.Drawing.Point(-2, -2);
            this.dataGridView_Montor.Name = "dataGridView_Montor";
            this.dataGridView_Montor.RowHeadersVisible = false;
            this.dataGridView_Montor.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView_Montor.RowTemplate.Height = 23;
            this.dataGridView_Montor.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Montor.Size = new System.Drawing.Size(575, 524);
            this.dataGridView_Montor.TabIndex = 3;
            this.dataGridView_Montor.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Montor_CellContentClick);
            this.dataGridView_Montor.SelectionChanged += new System.EventHandler(this.dataGridView_Montor_SelectionChanged);
            // 
            // D_Check
            // 
            this.D_Check.DataPropertyName = "F1";
            this.D_Check.HeaderText = "检测使能";
            this.D_Check.Name = "D_Check";
            this.D_Check.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.D_Check.Visible = false;
            // 
            // D_number
            // 
            this.D_number.DataPropertyName = "F2";
            this.D_number.HeaderText = "显示序号";
            this.D_number.Name = "D_number";
            this.D_number.ReadOnly = true;
            this.D_number.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.D_number.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.D_number.ToolTipText = "1";
            // 
            // D_Value
            // 
            this.D_Value.DataPropertyName = "F3";
            this.D_Value.HeaderText = "监控值";
            this.D_Value.Name = "D_Value";
            this.D_Value.ReadOnly = true;
            this.D_Value.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.D_Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // D_project
            // 
            this.D_project.DataPropertyName = "F4";
            this.D_project.HeaderText = "显示项目";
            this.D_project.Name = "D_project";
            this.D_project.ReadOnly = true;
            this.D_project.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.D_project.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // D_unit
            // 
            this.D_unit.DataPropertyName = "F5";
            this.D_unit.HeaderText = "单位";
            this.D_unit.Name = "D_unit";
            this.D_unit.ReadOnly = true;
            this.D_unit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.D_unit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // D_CommIndex
            // 
            this.D_CommIndex.DataPropertyName = "F6";
            this.D_CommIndex.HeaderText = "通讯地址";
            this.D_CommIndex.Name = "D_CommIndex";
            this.D_CommIndex.ReadOnly = true;
            this.D_CommIndex.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.D_CommIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // D_ParameterType
            // 
            this.D_ParameterType.DataPropertyName = "F8";
            this.D_ParameterType.HeaderText = "包含负数值";
            this.D_ParameterType.Name = "D_ParameterType";
            this.D_ParameterType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.D_ParameterType.Visible = false;
            // 
            // D_PointNum
            // 
            this.D_PointNum.DataPropertyName = "F9";
            this.D_PointNum.HeaderText = "小数点位数";
            this.D_PointNum.Name = "D_PointNum";
            this.D_PointNum.ReadOnly = true;
            this.D_PointNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.D_PointNum.Visible = false;
            // 
            // D_H_L
            // 
            this.D_H_L.HeaderText = "高16位字节";
            this.D_H_L.Name = "D_H_L";
            this.D_H_L.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.D_H_L.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.D_H_L.Visible = false;
            // 
            // D_describe
            // 
            this.D_describe.DataPropertyName = "F7";
            this.D_describe.HeaderText = "说明";
            this.D_describe.Name = "D_describe";
            this.D_describe.ReadOnly = true;
            this.D_describe.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.D_describe.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // textBox1
            // 
            this.textBox1.AcceptsReturn = true;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(459, 520);
            this.textBox1.TabIndex = 1;
            // 
            // labelDescribe
            // 
            this.labelDescribe.AutoSize = true;
            this.labelDescribe.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDescribe.Location = new System.Drawing.Point(23, 39);
            this.labelDescribe.Name = "labelDescribe";
            this.labelDescribe.Size = new System.Drawing.Size(0, 16);
            this.labelDescribe.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer2.Location = new System.Drawing.Point(1, 3);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.textBox2);
            this.splitContainer2.Size = new System.Drawing.Size(1047, 681);
            this.splitContainer2.SplitterDistance = 524;
            this.splitContainer2.TabIndex = 1;
            // 
            // textBox2
            // 
            this.textBox2.AcceptsReturn = true;
            this.textBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox2.Location = new System.Drawing.Point(0, 0);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(1043, 149);
            this.textBox2.TabIndex = 1;
            // 
            // Montor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1051, 696);
            this.Controls.Add(this.splitContainer2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Montor";
            this.ShowIcon = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Montor_FormClosed);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Montor)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.DataGridView dataGridView_Montor;
        private System.Windows.Forms.Label labelDescribe;
        private System.Windows.Forms.DataGridViewCheckBoxColumn D_Check;
        private System.Windows.Forms.DataGridViewTextBoxColumn D_number;
        private System.Windows.Forms.DataGridViewTextBoxColumn D_Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn D_project;
        private System.Windows.Forms.DataGridViewTextBoxColumn D_unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn D_CommIndex;
        /// <summary>
        /// The hidden columns D_ParameterType, D_PointNum and D_H_L hold the signed flag, decimal
        /// places and 32-bit flag that CommResponseDeal reads as cells 7, 8 and 9.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn D_ParameterType;
        private System.Windows.Forms.DataGridViewTextBoxColumn D_PointNum;
        private System.Windows.Forms.DataGridViewCheckBoxColumn D_H_L;
        private System.Windows.Forms.DataGridViewTextBoxColumn D_describe;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// textBox1 sits right of the grid and shows the item breakdown; textBox2 fills the bottom
        /// panel with the row's header details.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
    }
}
