/*
 * The parameter screen, an MDI child of the main window. It shows the drive's parameter table that
 * Parameter2Module loads and Parameter2Control hands over, and turns its buttons into the events
 * Parameter2Control answers: read and write all or one parameter, export and import the values.
 * Before a write the user proves the right to change parameters in ParamterRoot.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Config;
using ParameterControl;
using ServoPcControlSpace;

namespace PcConntrolSpaceParameter2
{
    public class Parameter2 : Form
    {
        /// <summary>
        /// Each groups array holds the row count of each group, as built by Groups.
        /// </summary>
        public delegate void OutputTheParameterList(int[] groups, string path);
        public static event OutputTheParameterList OutputTheParameterListEvent;     //导出
        public delegate void InputTheParameterList(string path);
        public static event InputTheParameterList InputTheParameterListEvent;       //导入
        public delegate void WriteParameterListAll(int[] groups);
        public static event WriteParameterListAll WriteParameterListAllEvent;       //写全部
        public delegate void ReadParameterListAll(int[] groups);
        public static event ReadParameterListAll ReadParameterListAllEvent;         //读全部
        public delegate void ReadParameterListOne(string value, string index);
        public static event ReadParameterListOne ReadParameterListOneEvent;         //读一个
        public delegate void WriteParameterListOne(string value, string index);
        public static event WriteParameterListOne WriteParameterListOneEvent;       //写一个
        public delegate void Parameter2Close();
        public static event Parameter2Close Parameter2CloseEvent;                   //关闭

        /// <summary>
        /// Created after the handlers above are attached, so any events it raises while starting
        /// already reach this form.
        /// </summary>
        private Parameter2Control control;
        /// <summary>
        /// The first table of the DataSet from TableInitToView, also used as the grid's data
        /// source; null until then.
        /// </summary>
        private DataTable table;
        /// <summary>
        /// Once true, CheckRoot shows no dialog until RootResult reports false.
        /// </summary>
        private bool rootOk = false;        //已确认权限
        /// <summary>
        /// Sixteen header texts, Header0 to Header15 of the language file, kept so HeaderInit can
        /// apply them again after each binding.
        /// </summary>
        private string[] headers = new string[16];

        public Parameter2(ServoPcControl mdiName)
        {
            InitializeComponent();
            LanguageInit();
            Parameter2Control.TableInitToViewEvent += TableInitToView;
            Parameter2Control.GetDataListEvent += GetDataList;
            Parameter2Control.UpdateDataEvent += UpdateData;
            Parameter2Control.MsgBoxEvent += MsgBox;
            Parameter2Control.RootResultEvent += RootResult;
            ServoPcControl.ServoPcControlLanguageEvent += LanguageInit;
            control = new Parameter2Control(mdiName);
        }

        /// <summary>
        /// Reapplies the header texts to existing columns at once; columns bound later get them
        /// from DataBindingComplete.
        /// </summary>
        private void LanguageInit()
        {
            string path = Application.StartupPath;
            IniConfig setting = new IniConfig(path + "\\Setting.ini");
            IniConfig ini = new IniConfig(path + "\\Language\\" + setting.IniReadValue("Setting", "Language") + ".ini");
            Text = ini.IniReadValue("Parameter", "FormLabel");
            buttonReadAll.Text = ini.IniReadValue("Parameter", "ReadAll");
            buttonRead.Text = ini.IniReadValue("Parameter", "Read");
            buttonWrite.Text = ini.IniReadValue("Parameter", "Write");
            buttonWriteAll.Text = ini.IniReadValue("Parameter", "WriteAll");
            buttonExport.Text = ini.IniReadValue("Parameter", "Export");
            buttonImport.Text = ini.IniReadValue("Parameter", "Import");
            for (int i = 0; i < headers.Length; i++)
            {
                headers[i] = ini.IniReadValue("Parameter", "Header" + i);
            }
            HeaderInit();
        }

        private void HeaderInit()
        {
            // Covers only columns that exist and have a text. Column 2 is the value that the read
            // and write buttons send and UpdateData sets, and column 0 is the name that rows are
            // matched by.
            for (int i = 0; i < dataGridViewParameter.Columns.Count && i < headers.Length; i++)
            {
                dataGridViewParameter.Columns[i].HeaderText = headers[i];
                dataGridViewParameter.Columns[i].ReadOnly = i != 2;     //只有设定列可编辑
                // Sorting stays off so that a grid row index is also the table row index, which
                // SelectedRow relies on.
                dataGridViewParameter.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// 绑定后生成的列才能设置标题
        /// </summary>
        private void dataGridViewParameter_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            HeaderInit();
        }

        /// <summary>
        /// 每组的行数
        /// </summary>
        private int[] Groups()
        {
            // The whole table is one group: 120 rows give {120}, and no table gives {0}.
            return new int[] { table == null ? 0 : table.Rows.Count };
        }

        #region Parameter2Control的消息
        private void TableInitToView(DataSet data)
        {
            table = data.Tables[0];
            // Rebinding only for a different table leaves the grid as it is when the same table
            // arrives again.
            if (dataGridViewParameter.DataSource != table)
            {
                dataGridViewParameter.DataSource = table;
            }
        }

        /// <summary>
        /// 一行的各列文本，读写全部的线程也从这里取
        /// </summary>
        private string[] GetDataList(int group, int row)
        {
            // Uses Invoke, not BeginInvoke, because a worker thread needs the row's texts back and
            // so must wait for the UI thread.
            if (InvokeRequired)
            {
                return (string[])Invoke(new Parameter2Control.GetDataList(GetDataList), group, row);
            }
            // Commits a cell still being edited so its new value is in the table.
            dataGridViewParameter.EndEdit();
            // The group is not used: row indexes the whole table, and every column's value becomes
            // its string.
            return Array.ConvertAll(table.Rows[row].ItemArray, cell => cell.ToString());
        }

        private void UpdateData(string name, string value)
        {
            if (InvokeRequired)
            {
                // Queued without waiting, since the caller needs no result.
                BeginInvoke(new Parameter2Control.UpdateData(UpdateData), name, value);
                return;
            }
            // Every row whose name matches gets the value in column 2; if no row matches, nothing
            // changes.
            foreach (DataRow row in table.Rows)
            {
                if (row[0].ToString() == name)
                {
                    row[2] = value;
                }
            }
        }

        private void MsgBox(string msg)
        {
            if (InvokeRequired)
            {
                // Queued so that a worker thread is not held while the box is open.
                BeginInvoke(new Parameter2Control.MsgBox(MsgBox), msg);
                return;
            }
            MessageBox.Show(this, msg, Text);
        }

        /// <summary>
        /// Only stores the last result, which CheckRoot reads.
        /// </summary>
        private void RootResult(bool result)
        {
            rootOk = result;
        }
        #endregion

        #region 按键
        /// <summary>
        /// 参数更改前确认权限
        /// </summary>
        private bool CheckRoot()
        {
            if (!rootOk)
            {
                // The dialog is modal, so a RootResultEvent raised while it is open decides what
                // is returned after it closes.
                using (Root.ParamterRoot root = new Root.ParamterRoot())
                {
                    root.ShowDialog(this);
                }
            }
            return rootOk;
        }

        private DataRow SelectedRow()
        {
            // Commits any edit first, so a value just typed goes out with a single read or write.
            dataGridViewParameter.EndEdit();
            if (dataGridViewParameter.CurrentRow == null || table == null)
            {
                return null;
            }
            return table.Rows[dataGridViewParameter.CurrentRow.Index];
        }

        private void buttonReadAll_Click(object sender, EventArgs e)
        {
            // Reading needs no rights check, unlike both kinds of write.
            ReadParameterListAllEvent(Groups());
        }

        private void buttonRead_Click(object sender, EventArgs e)
        {
            DataRow row = SelectedRow();
            if (row != null)
            {
                // The arguments go value then name, that is column 2 then column 0.
                ReadParameterListOneEvent(row[2].ToString(), row[0].ToString());
            }
        }

        private void buttonWrite_Click(object sender, EventArgs e)
        {
            DataRow row = SelectedRow();
            // The row is checked first, so without a selected row no rights dialog appears.
            if (row != null && CheckRoot())
            {
                WriteParameterListOneEvent(row[2].ToString(), row[0].ToString());
            }
        }

        private void buttonWriteAll_Click(object sender, EventArgs e)
        {
            if (CheckRoot())
            {
                WriteParameterListAllEvent(Groups());
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // No filter is set, so the file name goes out exactly as the user typed it.
                    OutputTheParameterListEvent(Groups(), dialog.FileName);
                }
            }
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    InputTheParameterListEvent(dialog.FileName);
                }
            }
        }
        #endregion

        private void Parameter2_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Raised before the handlers are removed; removing them keeps the static events from
            // calling this closed form.
            Parameter2CloseEvent();
            Parameter2Control.TableInitToViewEvent -= TableInitToView;
            Parameter2Control.GetDataListEvent -= GetDataList;
            Parameter2Control.UpdateDataEvent -= UpdateData;
            Parameter2Control.MsgBoxEvent -= MsgBox;
            Parameter2Control.RootResultEvent -= RootResult;
            ServoPcControl.ServoPcControlLanguageEvent -= LanguageInit;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Six buttons sit 96 pixels apart in the top panel. The grid fills the rest and allows one
        /// full row selected at a time, with no added or deleted rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelButton = new System.Windows.Forms.Panel();
            this.buttonReadAll = new System.Windows.Forms.Button();
            this.buttonRead = new System.Windows.Forms.Button();
            this.buttonWrite = new System.Windows.Forms.Button();
            this.buttonWriteAll = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.dataGridViewParameter = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameter)).BeginInit();
            this.SuspendLayout();
            // 
            // panelButton
            // 
            this.panelButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButton.Size = new System.Drawing.Size(1000, 36);
            System.Windows.Forms.Button[] buttons = { this.buttonReadAll, this.buttonRead, this.buttonWrite, this.buttonWriteAll, this.buttonExport, this.buttonImport };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Location = new System.Drawing.Point(6 + i * 96, 6);
                buttons[i].Size = new System.Drawing.Size(90, 25);
                this.panelButton.Controls.Add(buttons[i]);
            }
            this.buttonReadAll.Name = "buttonReadAll";
            this.buttonReadAll.Click += new System.EventHandler(this.buttonReadAll_Click);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
            this.buttonWrite.Name = "buttonWrite";
            this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
            this.buttonWriteAll.Name = "buttonWriteAll";
            this.buttonWriteAll.Click += new System.EventHandler(this.buttonWriteAll_Click);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // dataGridViewParameter
            // 
            this.dataGridViewParameter.AllowUserToAddRows = false;
            this.dataGridViewParameter.AllowUserToDeleteRows = false;
            this.dataGridViewParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewParameter.Name = "dataGridViewParameter";
            this.dataGridViewParameter.RowHeadersVisible = false;
            this.dataGridViewParameter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewParameter.MultiSelect = false;
            this.dataGridViewParameter.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewParameter_DataBindingComplete);
            // 
            // Parameter2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.dataGridViewParameter);
            this.Controls.Add(this.panelButton);
            this.Name = "Parameter2";
            this.ShowIcon = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Parameter2_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameter)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Panel panelButton;
        private System.Windows.Forms.Button buttonReadAll;
        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.Button buttonWrite;
        private System.Windows.Forms.Button buttonWriteAll;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.DataGridView dataGridViewParameter;
    }
}
