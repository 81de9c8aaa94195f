/*
 * Turns a chosen Excel workbook into an XML configuration file under the application folder, as a
 * parameter, monitor or warning file. The user picks a machine, a file kind and a language with
 * radio buttons and picks the workbook path. The update button then hands that path to ReadData,
 * which reads the sheets through a Jet OLE DB connection, builds an XmlDocument, asks FilePath for
 * the target location and saves it. Status text comes from messageString, which LanguageInit
 * fills, so the constructor taking the main form must be used for messages to show. While open,
 * the form follows the main form's language event and releases it on close.
 */
using System;
using ServoPcControlSpace;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Drawing;

namespace InitFileSpace
{
    public partial class InitFile : Form
    {
        /// <summary>
        /// 定义主窗体
        /// </summary>
        private ServoPcControl mainForm = null;
        /// <summary>
        /// Index 0 holds the success text and index 1 the failure text shown in labelMessage;
        /// LanguageInit fills both from the language file.
        /// </summary>
        string[] messageString = new string[2];

        /// <summary>
        /// 构造函数 
        /// </summary>
        public InitFile()
        {
            // Builds the controls only: no language text is loaded, no language event is joined
            // and mainForm stays null.
            InitializeComponent();
        }

        /// <summary>
        ///构造函数，将主窗体传入 
        /// </summary>
        /// <param name="mdiName"></param>
        public InitFile(ServoPcControl mdiName)
        {
            InitializeComponent();
            // Joining this static event lets a language switch in the main form re-run
            // LanguageInit here; InitFile_FormClosed removes the same handler again.
            ServoPcControl.ServoPcControlLanguageEvent += new ServoPcControl.ServoPcControlLanguage(ServoPcControl_ServoPcControlLanguageEvent);
            mainForm = mdiName;
            LanguageInit();
            string path = Application.StartupPath;
            Config.IniConfig setting = new Config.IniConfig(path + "\\Setting.ini");
            // The language setting picks the language radio button that FilePath later uses:
            // "English" checks radioButton6, while "Chinese" or any other value, including an
            // empty one, checks radioButton5.
            string language = setting.IniReadValue("Setting","Language");
            if (language == "Chinese")
            {
                radioButton5.Checked = true;
            }
            else if (language == "English")
            {
                radioButton6.Checked = true;
            }
            else
            {
                radioButton5.Checked = true;
            }
        }

        /// <summary>
        /// 输出文件路径选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOutPutFilePath_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 输出xml文件路径选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOutputFilePathXml_Click(object sender, EventArgs e)
        {
            // The text box is changed only when the user confirms the dialog; cancelling leaves
            // the earlier path in place.
            if (saveFileDialogOutput.ShowDialog() == DialogResult.OK)
            {
                textBoxOutputFilePath.Text = saveFileDialogOutput.FileName;
            }
        }
       
        /// <summary>
        /// 选择输入文件路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonInputFilePath_Click(object sender, EventArgs e)
        {

            // The dialog title follows the button text, which LanguageInit localizes.
            openFileDialogOutput.Title = buttonInputFilePath.Text;
            // The designer turns off the file-exists and path-exists checks for this dialog, so a
            // typed path that points nowhere reaches ReadData as is and fails there at the
            // connection.
            if (openFileDialogOutput.ShowDialog() == DialogResult.OK)
            {
                textBoxInputFilePath.Text = openFileDialogOutput.FileName;
            }
        }

        /// <summary>
        /// 执行文件升级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonUpdata_Click(object sender, EventArgs e)
        {
            // The text box path goes straight to ReadData; a path that cannot be opened ends in
            // the failure message.
            ReadData(textBoxInputFilePath.Text);
        }

        /// <summary>
        /// Converts the workbook at path into one XML file for whichever of the parameter, monitor
        /// or warning buttons is checked. These three share groupBox3, so at most one branch runs.
        /// Any exception, such as an unopenable file, an empty sheet or a cell text that is not a
        /// valid XML name, is caught and shown in red as messageString[1]. Because the document is
        /// saved only after every sheet is handled, a failure partway writes no file on that call.
        /// </summary>
        public void ReadData(string path)
        {
            // Declared outside the try so the finally block can close whichever connection a
            // branch opened.
            OleDbConnection objConn = null;
            try
            {
                DataSet ds = new DataSet();
                labelMessage.Text = "";
                if (radioButtonParameter.Checked)
                {
                    //读取EXCEL格式文件
                    ds.Clear();
                    XmlDocument xd = new XmlDocument();
                    objConn = new OleDbConnection();
                    //连接excel和exml 
                    objConn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source = " + path + ";Extended Properties='Excel 8.0;HDR=no;MEX=1';";
                    objConn.Open();

                    // Each row of this schema table describes one sheet or range; column 2 is
                    // TABLE_NAME, for example "Sheet1$".
                    DataTable dtSheetName = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                    XmlDeclaration xmldecl = xd.CreateXmlDeclaration("1.0", "UTF-8", null);
                    xd.AppendChild(xmldecl);

                    //遍历工作簿的每个表        
                    #region 判断读取的是哪个机型的数据文件
                    int typeInputData = 0;
                    // The machine code is written in decimal, so 0x200, 0x201 and 0x202 appear as
                    // 512, 513 and 514, the same numbers FilePath uses for the folder and file
                    // suffix.
                    if (radioButton1.Checked)
                    {
                        typeInputData = 0x200;
                    }
                    else if (radioButton2.Checked)
                    {
                        typeInputData = 0x201;
                    }
                    else if (radioButton3.Checked)
                    {
                        typeInputData = 0x202;
                    }
                    #endregion
                    XmlElement elem_root = xd.CreateElement("", "ParameterConfig", "");
                    XmlAttribute xa_root = xd.CreateAttribute("Machine");
                    xa_root.Value = typeInputData.ToString();
                    elem_root.Attributes.Append(xa_root);
                    xd.AppendChild(elem_root);

                    // Entries whose name contains "$_" are removed before counting; i-- makes the
                    // loop check again the row that slides into the removed slot.
                    for (int i = 0; i < dtSheetName.Rows.Count; i++)
                    {
                        string tableName = dtSheetName.Rows[i][2].ToString().TrimEnd();
                        if (tableName.IndexOf("$_") >= 0)
                        {
                            dtSheetName.Rows.RemoveAt(i);
                            i--;
                        }
                    }
                    int count = dtSheetName.Rows.Count;
                    int row = 0;
                    // row counts only the sheets actually filled into ds, so ds.Tables[row] stays
                    // in step with the sheets processed, not with i.
                    for (int i = 0; i < count; i++)
                    {
                        string sheetName = dtSheetName.Rows[i][2].ToString();
                        sheetName = sheetName.TrimEnd();   //去掉尾部空格
                        // A sheet is read unless its first underscore is its last character.
                        // Without any underscore IndexOf gives -1, so "Sheet1$" (length 7) passes
                        // since -1 < 6.
                        if (sheetName.IndexOf("_") < sheetName.Length - 1) 
                        {
                            //从表中获得数据
                            string strCom = " SELECT * FROM [" + sheetName + "]";
                            //参数1：SQL语句；参数2：数据库连接字符串 OLEDB 的命令，建立好与数据库的连接。
                            OleDbDataAdapter myData = new OleDbDataAdapter(strCom, objConn);

                            // Quotes and the "$" are stripped so the DataSet table gets a readable
                            // name.
                            sheetName = sheetName.Replace("'", "");
                            sheetName = sheetName.Replace("$", "");
                            // A trailing underscore left after stripping is dropped: "'Param_$'"
                            // becomes "Param_" and then "Param".
                            if (sheetName.IndexOf("_") == sheetName.Length - 1)
                            {
                                sheetName = sheetName.Remove(sheetName.Length - 1);
                            }
                             
                            myData.Fill(ds, sheetName);      //将dataset给object一张表的数据
                            // Spaces are replaced with underscores because XML element names
                            // cannot contain spaces.
                            string tableName = ds.Tables[row].TableName;
                            tableName = tableName.Replace("$", "");
                            tableName = tableName.Replace("'", "");
                            tableName = tableName.Replace(" ", "_");
                            //转换xml文件
                            if (ds.Tables[row].Rows[0][0].ToString() != "")
                            {
                                XmlElement elem = xd.CreateElement(tableName);
                                elem_root.AppendChild(elem);
                                #region 创建子节点
                                // Row 0 holds the column titles, so records start at j = 1. Rows
                                // with an empty first cell are skipped.
                                for (int j = 1; j < ds.Tables[row].Rows.Count; j++)
                                {
                                    if (ds.Tables[row].Rows[j][0].ToString() != "")
                                    {
                                        // The first cell of the row becomes the record's element
                                        // name; each titled column becomes a child element holding
                                        // that row's cell text, while untitled columns are left
                                        // out.
                                        XmlElement elem_table = xd.CreateElement(ds.Tables[row].Rows[j][0].ToString());
                                        elem.AppendChild(elem_table);
                                        for (int k = 0; k < ds.Tables[row].Columns.Count; k++)
                                        {
                                            string Title = ds.Tables[row].Rows[0][k].ToString();
                                            if (Title != "")
                                            {
                                                Title = Title.Replace(" ", "_");
                                                XmlElement title = xd.CreateElement(Title);
                                                title.InnerText = ds.Tables[row].Rows[j][k].ToString();
                                                elem_table.AppendChild(title);
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                            row++;
                        }
                    }
                    
                        // FilePath also creates the target folder, so Save does not fail on a
                        // missing directory.
                        string filePath = FilePath();                  
                        labelMessage.ForeColor = Color.Green;
                        // FilePath returns a path starting with a backslash, so it is appended to
                        // StartupPath directly.
                        xd.Save(Application.StartupPath + filePath);
                        labelMessage.Text = messageString[0];
                }
                if (radioButtonMontor.Checked)
                {
                    //读取EXCEL格式文件
                    ds.Clear();
                    XmlDocument xd = new XmlDocument();
                    objConn = new OleDbConnection();
                    objConn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source = " + path + ";Extended Properties='Excel 8.0;HDR=NO;MEX=1';";
                    objConn.Open();

                    DataTable dtSheetName = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                    XmlDeclaration xmldecl = xd.CreateXmlDeclaration("1.0", "UTF-8", null);
                    xd.AppendChild(xmldecl);
                    XmlElement elem_root = xd.CreateElement("", "MontorConfig", "");
                    xd.AppendChild(elem_root);
                    int count = dtSheetName.Rows.Count;                 
                    // Only the first sheet of the workbook is read in monitor mode; the other
                    // entries in the schema table are ignored.
                    for (int i = 0; i < 1; i++)
                    {
                        string tableName = dtSheetName.Rows[i][2].ToString();
                        tableName = tableName.TrimEnd();
                        //从表中获得数据
                        string strCom = " SELECT * FROM [" + tableName + "]";
                        //参数1：SQL语句；参数2：数据库连接字符串 OLEDB 的命令，建立好与数据库的连接。
                        OleDbDataAdapter myData = new OleDbDataAdapter(strCom, objConn);

                        myData.Fill(ds, tableName);      //将dataset给object一张表的数据
                        
                        #region 创建子节点
                        for (int j = 1; j < ds.Tables[i].Rows.Count; j++)
                        {
                            if (ds.Tables[i].Rows[j][0].ToString() != "")
                            {
                                // The element number comes from the sheet row, not from a running
                                // count, so skipped empty rows leave gaps: records on rows 1, 2
                                // and 4 become MontorSequence0, MontorSequence1 and
                                // MontorSequence3.
                                XmlElement elem_table = xd.CreateElement("MontorSequence"+(j-1).ToString());
                                elem_root.AppendChild(elem_table);
                                for (int k = 0; k < ds.Tables[i].Columns.Count; k++)
                                {
                                     if (ds.Tables[i].Rows[0][k].ToString() != "")
                                     {
                                         string Title = ds.Tables[i].Rows[0][k].ToString();
                                         Title = Title.Replace(" ", "_");
                                         XmlElement title = xd.CreateElement(Title);
                                         title.InnerText = ds.Tables[i].Rows[j][k].ToString();
                                         elem_table.AppendChild(title);
                                     }
                                }
                            }
                        }
                        #endregion
                    }

                    string filePath = FilePath();
                    labelMessage.ForeColor = Color.Green;
                    xd.Save(Application.StartupPath + filePath);
                    labelMessage.Text = messageString[0];
                }
                if (radioButtonWarning.Checked)
                {
                    //读取EXCEL格式文件
                    ds.Clear();
                    XmlDocument xd = new XmlDocument();
                    objConn = new OleDbConnection();
                    objConn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source = " + path + ";Extended Properties='Excel 8.0;HDR=NO;MEX=1';";
                    objConn.Open();

                    DataTable dtSheetName = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                    XmlDeclaration xmldecl = xd.CreateXmlDeclaration("1.0", "UTF-8", null);
                    xd.AppendChild(xmldecl);
                    XmlElement elem_root = xd.CreateElement("", "WarningInformation", "");
                    xd.AppendChild(elem_root);
                    //遍历工作簿的每个表        
                    int count = dtSheetName.Rows.Count;
                    // Counts records written over all sheets; it becomes the root's Number
                    // attribute once every sheet is done.
                    int warningCount = 0; 
                    for (int i = 0; i < count; i++)
                    {
                        string tableName = dtSheetName.Rows[i][2].ToString();
                        tableName = tableName.TrimEnd();
                        //从表中获得数据
                        string strCom = " SELECT * FROM [" + tableName + "]";
                        //参数1：SQL语句；参数2：数据库连接字符串 OLEDB 的命令，建立好与数据库的连接。
                        OleDbDataAdapter myData = new OleDbDataAdapter(strCom, objConn);

                        myData.Fill(ds, tableName);      //将dataset给object一张表的数据
                        // ds.Tables[i] relies on each sheet in turn adding one new table to ds, so
                        // table i matches schema row i.
                        if (ds.Tables[i].Rows[0][0].ToString() != "")
                        {
                            #region 创建子节点
                            for (int j = 1; j < ds.Tables[i].Rows.Count; j++)
                            {
                                if (ds.Tables[i].Rows[j][0].ToString() == "")
                                {
                                    continue;
                                }
                                XmlElement elem_table = xd.CreateElement(ds.Tables[i].Rows[j][0].ToString());
                                elem_root.AppendChild(elem_table);
                                for (int k = 0; k < ds.Tables[i].Columns.Count; k++)
                                {
                                    string Title = ds.Tables[i].Rows[0][k].ToString();
                                    if (Title == "")
                                    {
                                        continue;
                                    }
                                    Title = Title.Replace(" ","_");
                                    XmlElement title = xd.CreateElement(Title);
                                    title.InnerText = ds.Tables[i].Rows[j][k].ToString();
                                    elem_table.AppendChild(title);
                                }
                                // Incremented only for rows that produced an element, since empty
                                // first cells hit the continue above.
                                warningCount++;
                            }
                        }
                        #endregion
                    }

                    // Added after the loop because the total is only known once every sheet has
                    // been read.
                    XmlAttribute elem_number = xd.CreateAttribute("Number");
                    elem_number.Value = warningCount.ToString();
                    elem_root.Attributes.Append(elem_number);

                    string filePath = FilePath();
                    labelMessage.ForeColor = Color.Green;
                    xd.Save(Application.StartupPath + filePath);
                    labelMessage.Text = messageString[0];
                }
            }
            catch
            {
                // Any failure in any branch lands here; the exception detail is not shown, only
                // messageString[1].
                labelMessage.ForeColor = Color.Red;
                labelMessage.Text = messageString[1];
            }
            finally
            {
                //转换成功或失败都关闭工作簿连接
                if (objConn != null)
                {
                    // Close runs after both success and failure, so the workbook is not left open
                    // by the provider.
                    objConn.Close();
                }
            }
        }
        

        /// <summary>
        /// 得到文件路径
        /// </summary>
        /// <returns></returns>
        private string FilePath()
        {
            string filePath = @"\File\";
            string fileSuffix = "";
            if (radioButton1.Checked)
            {
                filePath = filePath + "_512" + "\\";
                fileSuffix = fileSuffix + "_512";
            }
            else if (radioButton2.Checked)
            {
                filePath = filePath + "_513" + "\\";
                fileSuffix = fileSuffix + "_513";
            }
            else if (radioButton3.Checked)
            {
                filePath = filePath + "_514" + "\\";
                fileSuffix = fileSuffix + "_514";
            }
            // Neither language button checked leaves the folder without a language part and the
            // name without a language suffix.
            if (radioButton5.Checked)
            {
                filePath = filePath + "Chinese" + "\\";
                fileSuffix = fileSuffix + "_Chinese";
            }
            else if (radioButton6.Checked)
            {
                filePath = filePath + "English" + "\\";
                fileSuffix = fileSuffix + "_English";
            }
            else
            {
                filePath = filePath + "\\";
            }
            // The folder is created before the file name is appended, so only the directory part
            // is created; an existing folder is left as it is.
            Directory.CreateDirectory(Application.StartupPath + filePath);
            if(radioButtonParameter.Checked)
            {
                filePath += "ParameterConfig";
            }
            else if (radioButtonMontor.Checked)
            {
                filePath += "MontorConfig";
            }
            else if (radioButtonWarning.Checked)
            {
                filePath += "WarnInformation";
            }
            // With no file-kind button checked, the name is just the suffix, for example
            // "\File\_512\Chinese\_512_Chinese.xml".
            filePath = filePath + fileSuffix + ".xml";
            return filePath;
        }

        /// <summary>
        /// 调试助手界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDebug_Click(object sender, EventArgs e)
        {
            // The debug form opens only if the main form reports it is not already loaded;
            // otherwise the click does nothing and this form stays open.
            if (!mainForm.DebugCmdIsLoad)
            {
                DebugSpace.DebugCmd d = new DebugSpace.DebugCmd(mainForm);
                // The debug form becomes an MDI child of the same main form before this form
                // closes itself.
                d.MdiParent = mainForm;
                d.Show();
                Close();
            }
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InitFile_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the main form's flag, presumably the one used to allow a new instance of this
            // form to open later.
            mainForm.ConfigFormIsLoad = false;
            // A new delegate for the same target and method compares equal, so this removes the
            // handler added in the constructor.
            ServoPcControl.ServoPcControlLanguageEvent -= new ServoPcControl.ServoPcControlLanguage(ServoPcControl_ServoPcControlLanguageEvent);
        }

        private void InitFile_LocationChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 子窗体显示时窗体为正常大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InitFile_Shown(object sender, EventArgs e)
        {
            // Forces a normal window state each time the form is first shown.
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Runs on the main form's language event and reloads all control texts and messages.
        /// </summary>
        private void ServoPcControl_ServoPcControlLanguageEvent()
        {
            LanguageInit();
        }
    }
}
