/*
 * A Windows Forms dialog that edits acquisition settings kept in Config\ScopInit.ini under the
 * startup folder: a mode (auto, trigger or continuous single-point), trigger channel, condition,
 * level and pre-trigger percentage, single-trigger flag and two sampling-frequency choices. The
 * constructor builds the controls, then InitLanguage fills the drop-down lists and captions from
 * the language file named in Setting.ini, then InitConfig selects the stored values in those
 * lists. That order matters because InitConfig indexes the lists InitLanguage fills. The OK
 * handler writes the choices back, mostly as list indexes, and also stores a localized status
 * line. The radio-button handlers switch which group box is shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using Config;
using ScopSpace;

namespace ScopConfigSpace
{
    public class ScopConfig : System.Windows.Forms.Form
    {
        #region 窗体设置
        #endregion

        #region 界面设计

        private Button buttonOk;
        Button buttonCancel;
        private GroupBox groupBox2;
        private Label label9;
        private Label label12;
        private Label label11;
        private Label label10;

        /// <summary>
        /// These four boxes are only created and placed inside groupBox2; no other code in this
        /// class reads or fills them.
        /// </summary>
        private ComboBox comboBoxMeasure2_4;
        private ComboBox comboBoxMeasure2_3;
        private ComboBox comboBoxMeasure2_2;
        private ComboBox comboBoxMeasure2_1;
        private GroupBox groupBoxContinuation;
        private RadioButton radioButtonAuto;
        private RadioButton radioButtonTrig;
        private RadioButton radioButtonContinuation;
        private GroupBox groupBoxTrig;
        private NumericUpDown numericUpDownTrigPercent;
        private Label label3;
        private CheckBox checkBoxOneTrig;
        private NumericUpDown numericUpDownTrigThreshold;
        private ComboBox comboBoxTrigSet;
        private Label label1;
        private Label label2;
        private ComboBox comboBoxTrigChannel;
        private Label label0;
        private ComboBox comboBoxSampleFrequency2;
        private Label label5;
        private Label label4;
        private ComboBox comboBoxSampleFrequency; //持续单点采样的采样频率
        private Label label1TrigThresholdUnit;
        private Panel panelTrigGroup;
        private Label label6;
        /// <summary>
        /// Holds four captions in key order, so list index i matches the item index stored by
        /// buttonOk_Click and read back by InitConfig.
        /// </summary>
        List<string> trigChannel = new List<string>();
        /// <summary>
        /// Holds six trigger-condition captions, indexed the same way as trigChannel.
        /// </summary>
        List<string> trigModule = new List<string>();
        /// <summary>
        /// Holds fifteen captions, one per index stored under the AutoModuleFrequency key.
        /// </summary>
        List<string> AutoModuleFrequency = new List<string>();
        /// <summary>
        /// Holds five captions; InitConfig does not index into this list, because the continuation
        /// frequency is stored as text.
        /// </summary>
        List<string> ContinuationFrequency = new List<string>();
        #endregion

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because InitLanguage writes to the controls it
        /// creates.
        /// </summary>
        public ScopConfig()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            //加载语言文件
            InitLanguage();
            InitConfig();

        }

        //界面语言修改
        private void InitLanguage()
        {
            string filepath = Application.StartupPath;
            IniConfig setting = new IniConfig(filepath + "\\Setting.ini");
            // The language name picks the file, e.g. a value "en" loads Language\en.ini from the
            // startup folder.
            string language = setting.IniReadValue("Setting", "Language");
            filepath = Application.StartupPath + "\\Language\\" + language + ".ini";


            IniConfig ini = new IniConfig(filepath);

            trigChannel.Add(ini.IniReadValue("Scop", "TrigChannel1"));
            trigChannel.Add(ini.IniReadValue("Scop", "TrigChannel2"));
            trigChannel.Add(ini.IniReadValue("Scop", "TrigChannel3"));
            trigChannel.Add(ini.IniReadValue("Scop", "TrigChannel4"));
            comboBoxTrigChannel.Items.Clear();
            foreach (string s in trigChannel)
            {
                comboBoxTrigChannel.Items.Add(s);
            }

            trigModule.Add(ini.IniReadValue("Scop", "TrigModule1"));
            trigModule.Add(ini.IniReadValue("Scop", "TrigModule2"));
            trigModule.Add(ini.IniReadValue("Scop", "TrigModule3"));
            trigModule.Add(ini.IniReadValue("Scop", "TrigModule4"));
            trigModule.Add(ini.IniReadValue("Scop", "TrigModule5"));
            trigModule.Add(ini.IniReadValue("Scop", "TrigModule6"));
            comboBoxTrigSet.Items.Clear();
            foreach (string s in trigModule)
            {
                comboBoxTrigSet.Items.Add(s);
            }

            label0.Text = ini.IniReadValue("Scop", "Config_label0");
            label1.Text = ini.IniReadValue("Scop", "Config_label1");
            label2.Text = ini.IniReadValue("Scop", "Config_label2");
            label3.Text = ini.IniReadValue("Scop", "Config_label3");
            label4.Text = ini.IniReadValue("Scop", "Config_label4");
            label5.Text = ini.IniReadValue("Scop", "Config_label5");
            label6.Text = ini.IniReadValue("Scop", "Config_label6");
            buttonOk.Text = ini.IniReadValue("Scop", "buttonOk");
            buttonCancel.Text = ini.IniReadValue("Scop", "buttonCancel");
            radioButtonAuto.Text = ini.IniReadValue("Scop", "radioButtonAuto");
            radioButtonTrig.Text = ini.IniReadValue("Scop", "radioButtonTrig");
            radioButtonContinuation.Text = ini.IniReadValue("Scop", "radioButtonContinuation");
            checkBoxOneTrig.Text = ini.IniReadValue("Scop", "checkBoxOneTrig");


            AutoModuleFrequency.Clear();
            // Reads keys AutoModuleFrequency0 to AutoModuleFrequency14, so the key suffix equals
            // the item index.
            for (int i = 0; i < 15; i++)
            {
                AutoModuleFrequency.Add(ini.IniReadValue("Scop", ("AutoModuleFrequency" + i)));
            }
            comboBoxSampleFrequency2.Items.Clear();
            foreach (string s in AutoModuleFrequency)
            {
                comboBoxSampleFrequency2.Items.Add(s);
            }

            ContinuationFrequency.Clear();
            for (int i = 0; i < 5; i++)
            {
                ContinuationFrequency.Add(ini.IniReadValue("Scop", ("ContinuationFrequency" + i)));
            }
            comboBoxSampleFrequency.Items.Clear();
            foreach (string s in ContinuationFrequency)
            {
                comboBoxSampleFrequency.Items.Add(s);
            }


            this.Text = ini.IniReadValue("Scop", "ConfigForm");
        }

        //打开ScopInit.ini文件,加载更新界面的参数设置
        void InitConfig()
        {
            string filepath = Application.StartupPath;
            IniConfig ini = new IniConfig(filepath + "\\Config\\ScopInit.ini");
            // Codes 2, 4 and 8 select a mode. Checking a button raises its CheckedChanged handler,
            // which arranges the group boxes. Any other code leaves no button checked, so
            // groupBoxTrig stays hidden as set in the designer. int.Parse throws on non-numeric
            // text.
            int module = int.Parse(ini.IniReadValue("Setting", "ScopModule"));
            if (module == 2)
            {
                radioButtonAuto.Checked = true;
            }
            else if (module == 4)
            {
                radioButtonTrig.Checked = true;
            }
            else if (module == 8)
            {
                radioButtonContinuation.Checked = true;
            }

            // The stored value is an index into trigChannel; a value outside 0 to 3 throws
            // ArgumentOutOfRangeException. Setting Text on a DropDownList selects the item with
            // that text.
            int i = int.Parse(ini.IniReadValue("Setting", "TrigChannel"));
            comboBoxTrigChannel.Text = trigChannel[i];
            checkBoxOneTrig.Checked = bool.Parse(ini.IniReadValue("Setting", "TrigOne"));
            i = int.Parse(ini.IniReadValue("Setting", "TrigCondition"));
            comboBoxTrigSet.Text = trigModule[i];
            numericUpDownTrigThreshold.Value = decimal.Parse(ini.IniReadValue("Setting", "TrigLevel"));
            // The percentage is stored in tenths, e.g. 255 shows as 25.5, matching the multiply by
            // 10 in buttonOk_Click.
            numericUpDownTrigPercent.Value = decimal.Parse(ini.IniReadValue("Setting", "TrigPresent")) / 10;
            i = int.Parse(ini.IniReadValue("Setting", "AutoModuleFrequency"));
            comboBoxSampleFrequency2.Text = AutoModuleFrequency[i];
            i = int.Parse(ini.IniReadValue("Setting", "ContinuationFrequency"));
            // Unlike the other lists, this value is the frequency text itself. The DropDownList
            // selects it only if an item's text equals the parsed number, e.g. stored "0100"
            // becomes "100".
            comboBoxSampleFrequency.Text = i.ToString();

        }
        #region 构造函数
        /// <summary>
        /// Runs no initialization: only the parameterless constructor calls InitializeComponent,
        /// InitLanguage and InitConfig.
        /// </summary>
        public ScopConfig(Scop name)
        {
        }
        #endregion




        //确定按钮
        private void buttonOk_Click(object sender, System.EventArgs e)
        {


            //获取应用程序的当前工作目录
            string filepath = Application.StartupPath;
            IniConfig ini = new IniConfig(filepath + "\\Config\\ScopInit.ini");


            // Resolves the same language as InitLanguage, so the status templates come from the
            // same file as the captions.
            IniConfig setting = new IniConfig(filepath + "\\setting.ini");
            string language = setting.IniReadValue("Setting", "Language");
            IniConfig languageIni = new IniConfig(filepath + "\\language\\" + language + ".ini");
            string status = "";


            // Each mode reads a format template (Status2, Status4 or Status8) and fills it with
            // the current choices. The result is stored under "Status" plus the language name,
            // e.g. "Statusen", so each language keeps its own status text.
            if (radioButtonAuto.Checked == true)
            {
                ini.IniWriteValue("Setting", "ScopModule", "2");
                status = languageIni.IniReadValue("Scop", "Status2");
                // {0} is the sampling frequency text; {1} is the single-trigger caption when the
                // box is checked, otherwise empty.
                status = string.Format(status, comboBoxSampleFrequency2.Text, checkBoxOneTrig.Checked ? checkBoxOneTrig.Text : "");
                ini.IniWriteValue("Setting", "Status" + language, status);//输出到界面的状态显示
            }
            else if (radioButtonTrig.Checked == true)
            {
                ini.IniWriteValue("Setting", "ScopModule", "4");
                status = languageIni.IniReadValue("Scop", "Status4");
                // The placeholders run {0} to {5}: frequency, single-trigger caption, channel,
                // condition, level and pre-trigger percentage.
                status = string.Format(status, comboBoxSampleFrequency2.Text,
                    checkBoxOneTrig.Checked ? checkBoxOneTrig.Text : "", comboBoxTrigChannel.Text,
                    comboBoxTrigSet.Text, numericUpDownTrigThreshold.Value.ToString(), numericUpDownTrigPercent.Value.ToString());
                ini.IniWriteValue("Setting", "Status" + language, status);//输出到界面的状态显示
            }
            else if (radioButtonContinuation.Checked == true)
            {
                ini.IniWriteValue("Setting", "ScopModule", "8");
                status = languageIni.IniReadValue("Scop", "Status8");
                // The frequency is followed by "ms".
                status = string.Format(status, comboBoxSampleFrequency.Text + "ms");
                ini.IniWriteValue("Setting", "Status" + language, status);//输出到界面的状态显示
            }

            // Channel, condition and auto frequency are saved as item indexes for InitConfig to
            // read back. If the text matches no item, IndexOf writes -1.
            ini.IniWriteValue("Setting", "TrigChannel", comboBoxTrigChannel.Items.IndexOf(comboBoxTrigChannel.Text).ToString());
            ini.IniWriteValue("Setting", "TrigOne", checkBoxOneTrig.Checked.ToString());
            ini.IniWriteValue("Setting", "TrigCondition", comboBoxTrigSet.Items.IndexOf(comboBoxTrigSet.Text).ToString());
            ini.IniWriteValue("Setting", "TrigLevel", numericUpDownTrigThreshold.Value.ToString());
            // Multiplying by 10 and casting to int keeps one decimal, e.g. 25.5 becomes 255. The
            // cast truncates any further digits toward zero.
            ini.IniWriteValue("Setting", "TrigPresent", ((int)(numericUpDownTrigPercent.Value * 10)).ToString());
            ini.IniWriteValue("Setting", "AutoModuleFrequency", comboBoxSampleFrequency2.Items.IndexOf(comboBoxSampleFrequency2.Text).ToString());
            ini.IniWriteValue("Setting", "ContinuationFrequency", comboBoxSampleFrequency.Text);
            // The channel index plus one forms the key, e.g. index 2 reads "Channel3Measure". Its
            // integer is copied to TrigUnit. If int.Parse throws here, every earlier write has
            // already been saved and the dialog stays open.
            int channel = int.Parse(ini.IniReadValue("Setting", "Channel" + (comboBoxTrigChannel.Items.IndexOf(comboBoxTrigChannel.Text) + 1).ToString() + "Measure"));
            ini.IniWriteValue("Setting", "TrigUnit", channel.ToString());

            // Setting DialogResult lets a ShowDialog caller see OK.
            DialogResult = DialogResult.OK;
            //关闭对话框
            Close();

        }

        //取消按钮
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            //关闭对话框
            Close();
        }

        /// <summary>
        /// Clearing a radio button also raises CheckedChanged, so each handler acts only when its
        /// own button becomes checked. Auto mode shows the trigger group but disables
        /// panelTrigGroup, leaving only the frequency and single-trigger controls editable.
        /// </summary>
        private void radioButtonAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAuto.Checked == true)
            {
                groupBoxTrig.Visible = true;
                groupBoxTrig.Enabled = true;
                panelTrigGroup.Enabled = false;
                groupBoxContinuation.Visible = false;
                groupBoxContinuation.Enabled = false;
            }
        }

        /// <summary>
        /// Same layout as auto mode, but with panelTrigGroup enabled so channel, condition, level
        /// and percentage can be edited.
        /// </summary>
        private void radioButtonTrig_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonTrig.Checked == true)
            {
                groupBoxTrig.Visible = true;
                groupBoxTrig.Enabled = true;
                panelTrigGroup.Enabled = true;
                groupBoxContinuation.Visible = false;
                groupBoxContinuation.Enabled = false;
            }
        }

        /// <summary>
        /// Leaves panelTrigGroup.Enabled unchanged; the hidden groupBoxTrig covers it.
        /// </summary>
        private void radioButtonContinuation_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonContinuation.Checked == true)
            {
                groupBoxTrig.Visible = false;
                groupBoxTrig.Enabled = false;
                groupBoxContinuation.Visible = true;
                groupBoxContinuation.Enabled = true;
            }
        }



        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBoxMeasure2_4 = new System.Windows.Forms.ComboBox();
            this.comboBoxMeasure2_3 = new System.Windows.Forms.ComboBox();
            this.comboBoxMeasure2_2 = new System.Windows.Forms.ComboBox();
            this.comboBoxMeasure2_1 = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxSampleFrequency2 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBoxContinuation = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxSampleFrequency = new System.Windows.Forms.ComboBox();
            this.radioButtonAuto = new System.Windows.Forms.RadioButton();
            this.radioButtonTrig = new System.Windows.Forms.RadioButton();
            this.radioButtonContinuation = new System.Windows.Forms.RadioButton();
            this.groupBoxTrig = new System.Windows.Forms.GroupBox();
            this.panelTrigGroup = new System.Windows.Forms.Panel();
            this.comboBoxTrigChannel = new System.Windows.Forms.ComboBox();
            this.numericUpDownTrigPercent = new System.Windows.Forms.NumericUpDown();
            this.label0 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxTrigSet = new System.Windows.Forms.ComboBox();
            this.label1TrigThresholdUnit = new System.Windows.Forms.Label();
            this.numericUpDownTrigThreshold = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxOneTrig = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            this.groupBoxContinuation.SuspendLayout();
            this.groupBoxTrig.SuspendLayout();
            this.panelTrigGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigThreshold)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(352, 192);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 31);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "确定";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(448, 192);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 30);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboBoxMeasure2_4);
            this.groupBox2.Controls.Add(this.comboBoxMeasure2_3);
            this.groupBox2.Controls.Add(this.comboBoxMeasure2_2);
            this.groupBox2.Controls.Add(this.comboBoxMeasure2_1);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Location = new System.Drawing.Point(24, 248);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(288, 134);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "测量值2";
            // 
            // comboBoxMeasure2_4
            // 
            this.comboBoxMeasure2_4.FormattingEnabled = true;
            this.comboBoxMeasure2_4.Location = new System.Drawing.Point(101, 103);
            this.comboBoxMeasure2_4.Name = "comboBoxMeasure2_4";
            this.comboBoxMeasure2_4.Size = new System.Drawing.Size(110, 20);
            this.comboBoxMeasure2_4.TabIndex = 1;
            // 
            // comboBoxMeasure2_3
            // 
            this.comboBoxMeasure2_3.FormattingEnabled = true;
            this.comboBoxMeasure2_3.Location = new System.Drawing.Point(101, 77);
            this.comboBoxMeasure2_3.Name = "comboBoxMeasure2_3";
            this.comboBoxMeasure2_3.Size = new System.Drawing.Size(110, 20);
            this.comboBoxMeasure2_3.TabIndex = 1;
            // 
            // comboBoxMeasure2_2
            // 
            this.comboBoxMeasure2_2.FormattingEnabled = true;
            this.comboBoxMeasure2_2.Location = new System.Drawing.Point(101, 51);
            this.comboBoxMeasure2_2.Name = "comboBoxMeasure2_2";
            this.comboBoxMeasure2_2.Size = new System.Drawing.Size(110, 20);
            this.comboBoxMeasure2_2.TabIndex = 1;
            // 
            // comboBoxMeasure2_1
            // 
            this.comboBoxMeasure2_1.FormattingEnabled = true;
            this.comboBoxMeasure2_1.Location = new System.Drawing.Point(101, 25);
            this.comboBoxMeasure2_1.Name = "comboBoxMeasure2_1";
            this.comboBoxMeasure2_1.Size = new System.Drawing.Size(110, 20);
            this.comboBoxMeasure2_1.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(24, 107);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(59, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "测量值2-4";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(24, 81);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "测量值2-3";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(24, 55);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(59, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "测量值2-2";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(23, 29);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "测量值2-1";
            // 
            // comboBoxSampleFrequency2
            // 
            this.comboBoxSampleFrequency2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSampleFrequency2.FormattingEnabled = true;
            this.comboBoxSampleFrequency2.Location = new System.Drawing.Point(17, 30);
            this.comboBoxSampleFrequency2.Name = "comboBoxSampleFrequency2";
            this.comboBoxSampleFrequency2.Size = new System.Drawing.Size(122, 20);
            this.comboBoxSampleFrequency2.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 14);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "采样频率";
            // 
            // groupBoxContinuation
            // 
            this.groupBoxContinuation.Controls.Add(this.label6);
            this.groupBoxContinuation.Controls.Add(this.label4);
            this.groupBoxContinuation.Controls.Add(this.comboBoxSampleFrequency);
            this.groupBoxContinuation.Location = new System.Drawing.Point(23, 32);
            this.groupBoxContinuation.Name = "groupBoxContinuation";
            this.groupBoxContinuation.Size = new System.Drawing.Size(500, 146);
            this.groupBoxContinuation.TabIndex = 6;
            this.groupBoxContinuation.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(218, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "采样频率";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(30, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "采样频率";
            // 
            // comboBoxSampleFrequency
            // 
            this.comboBoxSampleFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSampleFrequency.FormattingEnabled = true;
            this.comboBoxSampleFrequency.Location = new System.Drawing.Point(32, 37);
            this.comboBoxSampleFrequency.Name = "comboBoxSampleFrequency";
            this.comboBoxSampleFrequency.Size = new System.Drawing.Size(174, 20);
            this.comboBoxSampleFrequency.TabIndex = 0;
            // 
            // radioButtonAuto
            // 
            this.radioButtonAuto.AutoSize = true;
            this.radioButtonAuto.Location = new System.Drawing.Point(51, 13);
            this.radioButtonAuto.Name = "radioButtonAuto";
            this.radioButtonAuto.Size = new System.Drawing.Size(71, 16);
            this.radioButtonAuto.TabIndex = 7;
            this.radioButtonAuto.Text = "自动模式";
            this.radioButtonAuto.UseVisualStyleBackColor = true;
            this.radioButtonAuto.CheckedChanged += new System.EventHandler(this.radioButtonAuto_CheckedChanged);
            // 
            // radioButtonTrig
            // 
            this.radioButtonTrig.AutoSize = true;
            this.radioButtonTrig.Location = new System.Drawing.Point(152, 13);
            this.radioButtonTrig.Name = "radioButtonTrig";
            this.radioButtonTrig.Size = new System.Drawing.Size(71, 16);
            this.radioButtonTrig.TabIndex = 8;
            this.radioButtonTrig.Text = "触发模式";
            this.radioButtonTrig.UseVisualStyleBackColor = true;
            this.radioButtonTrig.CheckedChanged += new System.EventHandler(this.radioButtonTrig_CheckedChanged);
            // 
            // radioButtonContinuation
            // 
            this.radioButtonContinuation.AutoSize = true;
            this.radioButtonContinuation.Location = new System.Drawing.Point(263, 13);
            this.radioButtonContinuation.Name = "radioButtonContinuation";
            this.radioButtonContinuation.Size = new System.Drawing.Size(95, 16);
            this.radioButtonContinuation.TabIndex = 9;
            this.radioButtonContinuation.Text = "持续单点采样";
            this.radioButtonContinuation.UseVisualStyleBackColor = true;
            this.radioButtonContinuation.CheckedChanged += new System.EventHandler(this.radioButtonContinuation_CheckedChanged);
            // 
            // groupBoxTrig
            // 
            this.groupBoxTrig.Controls.Add(this.panelTrigGroup);
            this.groupBoxTrig.Controls.Add(this.comboBoxSampleFrequency2);
            this.groupBoxTrig.Controls.Add(this.checkBoxOneTrig);
            this.groupBoxTrig.Controls.Add(this.label5);
            this.groupBoxTrig.Location = new System.Drawing.Point(23, 32);
            this.groupBoxTrig.Name = "groupBoxTrig";
            this.groupBoxTrig.Size = new System.Drawing.Size(500, 154);
            this.groupBoxTrig.TabIndex = 10;
            this.groupBoxTrig.TabStop = false;
            this.groupBoxTrig.Visible = false;
            // 
            // panelTrigGroup
            // 
            this.panelTrigGroup.Controls.Add(this.comboBoxTrigChannel);
            this.panelTrigGroup.Controls.Add(this.numericUpDownTrigPercent);
            this.panelTrigGroup.Controls.Add(this.label0);
            this.panelTrigGroup.Controls.Add(this.label3);
            this.panelTrigGroup.Controls.Add(this.comboBoxTrigSet);
            this.panelTrigGroup.Controls.Add(this.label1);
            this.panelTrigGroup.Controls.Add(this.label1TrigThresholdUnit);
            this.panelTrigGroup.Controls.Add(this.numericUpDownTrigThreshold);
            this.panelTrigGroup.Controls.Add(this.label2);
            this.panelTrigGroup.Location = new System.Drawing.Point(11, 56);
            this.panelTrigGroup.Name = "panelTrigGroup";
            this.panelTrigGroup.Size = new System.Drawing.Size(468, 92);
            this.panelTrigGroup.TabIndex = 14;
            // 
            // comboBoxTrigChannel
            // 
            this.comboBoxTrigChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTrigChannel.FormattingEnabled = true;
            this.comboBoxTrigChannel.Location = new System.Drawing.Point(6, 25);
            this.comboBoxTrigChannel.Name = "comboBoxTrigChannel";
            this.comboBoxTrigChannel.Size = new System.Drawing.Size(145, 20);
            this.comboBoxTrigChannel.TabIndex = 1;
            // 
            // numericUpDownTrigPercent
            // 
            this.numericUpDownTrigPercent.DecimalPlaces = 1;
            this.numericUpDownTrigPercent.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownTrigPercent.Location = new System.Drawing.Point(230, 69);
            this.numericUpDownTrigPercent.Name = "numericUpDownTrigPercent";
            this.numericUpDownTrigPercent.Size = new System.Drawing.Size(163, 21);
            this.numericUpDownTrigPercent.TabIndex = 12;
            // 
            // label0
            // 
            this.label0.AutoSize = true;
            this.label0.Location = new System.Drawing.Point(4, 7);
            this.label0.Name = "label0";
            this.label0.Size = new System.Drawing.Size(53, 12);
            this.label0.TabIndex = 0;
            this.label0.Text = "触发通道";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(227, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "预触发百分比";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "触发设置";
            // 
            // comboBoxTrigSet
            // 
            this.comboBoxTrigSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTrigSet.FormattingEnabled = true;
            this.comboBoxTrigSet.Location = new System.Drawing.Point(6, 68);
            this.comboBoxTrigSet.Name = "comboBoxTrigSet";
            this.comboBoxTrigSet.Size = new System.Drawing.Size(145, 20);
            this.comboBoxTrigSet.TabIndex = 6;
            // 
            // label1TrigThresholdUnit
            // 
            this.label1TrigThresholdUnit.AutoSize = true;
            this.label1TrigThresholdUnit.Location = new System.Drawing.Point(399, 28);
            this.label1TrigThresholdUnit.Name = "label1TrigThresholdUnit";
            this.label1TrigThresholdUnit.Size = new System.Drawing.Size(47, 12);
            this.label1TrigThresholdUnit.TabIndex = 10;
            this.label1TrigThresholdUnit.Text = "label11";
            this.label1TrigThresholdUnit.Visible = false;
            // 
            // numericUpDownTrigThreshold
            // 
            this.numericUpDownTrigThreshold.DecimalPlaces = 2;
            this.numericUpDownTrigThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownTrigThreshold.Location = new System.Drawing.Point(230, 25);
            this.numericUpDownTrigThreshold.Maximum = new decimal(new int[] {
            705032704,
            1,
            0,
            0});
            this.numericUpDownTrigThreshold.Minimum = new decimal(new int[] {
            705032704,
            1,
            0,
            -2147483648});
            this.numericUpDownTrigThreshold.Name = "numericUpDownTrigThreshold";
            this.numericUpDownTrigThreshold.Size = new System.Drawing.Size(163, 21);
            this.numericUpDownTrigThreshold.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(228, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "触发水平";
            // 
            // checkBoxOneTrig
            // 
            this.checkBoxOneTrig.AutoSize = true;
            this.checkBoxOneTrig.Location = new System.Drawing.Point(243, 20);
            this.checkBoxOneTrig.Name = "checkBoxOneTrig";
            this.checkBoxOneTrig.Size = new System.Drawing.Size(72, 16);
            this.checkBoxOneTrig.TabIndex = 9;
            this.checkBoxOneTrig.Text = "单次触发";
            this.checkBoxOneTrig.UseVisualStyleBackColor = true;
            // 
            // ScopConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 230);
            this.Controls.Add(this.radioButtonContinuation);
            this.Controls.Add(this.radioButtonTrig);
            this.Controls.Add(this.radioButtonAuto);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBoxContinuation);
            this.Controls.Add(this.groupBoxTrig);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScopConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "配置";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBoxContinuation.ResumeLayout(false);
            this.groupBoxContinuation.PerformLayout();
            this.groupBoxTrig.ResumeLayout(false);
            this.groupBoxTrig.PerformLayout();
            this.panelTrigGroup.ResumeLayout(false);
            this.panelTrigGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrigThreshold)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
