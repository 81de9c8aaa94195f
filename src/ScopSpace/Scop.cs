/*
 * The oscilloscope screen, an MDI child of the main window. It shows the four channels' settings
 * (enable, measure, div, offset, colour) and keeps each change in Config\ScopInit.ini through
 * Control, starts and stops sampling, opens the Config dialog, fits the traces (Auto), zooms into a
 * stopped capture and saves or opens a waveform file. Control and Module do the sampling; this
 * form answers their questions and draws what they hand over on a grid of 10 x 10 divisions, where
 * 50 is one division and 1000 samples fill the width.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Config;
using ConfigChannel;
using ServoPcControlSpace;
using ScopConfigSpace;
using ScopControl = PelsaRel.Source.Scop.Control.Control;

namespace ScopSpace
{
    /// <summary>
    /// Keeps per-channel state in four parallel arrays indexed 0 to 3, while Control and the events
    /// count channels from 1. The trace data lives here: Control reads settings through the Get
    /// events and hands waveforms in.
    /// </summary>
    public class Scop : Form
    {
        #region 事件
        public delegate void ChangeChannelValue(int channel, string name, string value);
        public static event ChangeChannelValue ChangeChannelValueEven;          //通道设置改变
        public delegate void ChangeConfigValue(string name, string value);
        public static event ChangeConfigValue ChangeConfigValueEven;            //配置改变
        public delegate void ScopStart(bool status);
        public static event ScopStart ScopStartEven;                            //开始、停止
        public delegate void ScopClose();
        public static event ScopClose ScopCloseEven;                            //关闭
        public delegate void AdjustApplyFormView(int start, int index);
        public static event AdjustApplyFormView AdjustApplyFormViewEven;        //局部放大
        public delegate float UpDataTheView();
        public static event UpDataTheView UpDataTheViewEvent;                   //采样周期（毫秒）
        public delegate int ScopModuleFormControl();
        public static event ScopModuleFormControl ScopModuleFormControlEvent;   //采样模式 2/4/8
        /// <summary>
        /// Expected to return one ChannelSet per channel, which is read at indexes 0 to 3.
        /// </summary>
        public delegate Set.ChannelSet[] ScopValueAutoAdjust();
        public static event ScopValueAutoAdjust ScopValueAutoAdjustEvent;       //自动调整
        public delegate void SaveWave(List<string[]> msg, string path);
        public static event SaveWave SaveWaveEvent;                             //保存波形
        public delegate void InputWave(string path);
        public static event InputWave InputWaveEvent;                           //打开波形
        #endregion

        private ServoPcControl mainForm;
        private ScopControl control;
        /// <summary>
        /// Div, offset, colour and enable for channels 1 to 4, stored at indexes 0 to 3. Control
        /// reads divs and offsets through GetYDivEvent and GetOffsetEvent.
        /// </summary>
        private float[] divs = new float[4];
        private float[] offsets = new float[4];
        private Color[] colors = new Color[4];
        private bool[] enables = new bool[4];
        /// <summary>
        /// Replaced as a whole and never changed in place, so the paint handler's local copy of the
        /// reference stays consistent.
        /// </summary>
        private List<float>[] waves = new List<float>[4];
        /// <summary>
        /// Maps each measure combo box item index to the drive's measure code. Codes with no name
        /// in the language file are left out, so with only Measure0 and Measure2 named, item 1
        /// stands for code 2.
        /// </summary>
        private List<int> measureCodes = new List<int>();
        /// <summary>
        /// While true, ChannelChanged sends nothing, so values set by code are not written back as
        /// user changes.
        /// </summary>
        private bool initing = false;       //正在显示初始化值
        private bool started = false;
        private bool adjustView = false;    //显示局部放大，直到重新开始采样
        /// <summary>
        /// Ensures at most one repaint is queued on the UI thread, however often data arrives.
        /// </summary>
        private bool redrawPending = false;
        private float period = 1;           //每个采样点的毫秒数
        private string startText = "", stopText = "", timeText = "";

        public Scop(ServoPcControl mdiName)
        {
            InitializeComponent();
            mainForm = mdiName;
            LanguageInit();
            ScopControl.ChannelValueInitEven += Control_ChannelValueInitEven;
            ScopControl.GetMachineEvent += Control_GetMachineEvent;
            ScopControl.GetYDivEvent += Control_GetYDivEvent;
            ScopControl.GetOffsetEvent += Control_GetOffsetEvent;
            ScopControl.DataUpDateEvent += Control_DataUpDateEvent;
            ScopControl.DataUpAdjustEvent += Control_DataUpAdjustEvent;
            ScopControl.StopEvent += Control_StopEvent;
            ServoPcControl.ServoPcControlLanguageEvent += LanguageInit;
            // Created after the handlers are attached, so any ChannelValueInitEven it raises while
            // starting already fills the channel controls.
            control = new ScopControl(mainForm);
            // Comes last, once control exists, since it raises UpDataTheViewEvent and
            // ScopModuleFormControlEvent.
            ShowConfig();
        }

        private void LanguageInit()
        {
            string path = Application.StartupPath;
            IniConfig setting = new IniConfig(path + "\\Setting.ini");
            IniConfig ini = new IniConfig(path + "\\Language\\" + setting.IniReadValue("Setting", "Language") + ".ini");
            Text = ini.IniReadValue("Scop", "FormLabel");
            startText = ini.IniReadValue("Scop", "Start");
            stopText = ini.IniReadValue("Scop", "Stop");
            buttonStart.Text = started ? stopText : startText;
            buttonConfig.Text = ini.IniReadValue("Scop", "Config");
            buttonAuto.Text = ini.IniReadValue("Scop", "Auto");
            buttonSave.Text = ini.IniReadValue("Scop", "Save");
            buttonOpen.Text = ini.IniReadValue("Scop", "Open");
            buttonZoom.Text = ini.IniReadValue("Scop", "Zoom");
            labelZoom.Text = ini.IniReadValue("Scop", "ZoomStart");
            timeText = ini.IniReadValue("Scop", "TimeDiv");
            labelHeader.Text = ini.IniReadValue("Scop", "ChannelHeader");
            //测量量名称，序号即为下位机的测量量代码
            List<string> names = new List<string>();
            measureCodes.Clear();
            // Scans codes 0 to 63, and the list is rebuilt on each language change.
            for (int code = 0; code < 64; code++)
            {
                string name = ini.IniReadValue("Scop", "Measure" + code);
                if (name != "")
                {
                    measureCodes.Add(code);
                    names.Add(name);
                }
            }
            initing = true;
            for (int i = 0; i < 4; i++)
            {
                // Each channel's code is kept in Tag and looked up again in the new list. A code
                // that is no longer named, or no earlier selection, leaves the box unselected.
                int selected = comboBoxMeasure[i].SelectedIndex >= 0 ? (int)comboBoxMeasure[i].Tag : -1;
                comboBoxMeasure[i].Items.Clear();
                comboBoxMeasure[i].Items.AddRange(names.ToArray());
                comboBoxMeasure[i].SelectedIndex = measureCodes.IndexOf(selected);
                checkBoxEnable[i].Text = ini.IniReadValue("Scop", "Channel") + (i + 1);
            }
            initing = false;
            ShowTimeScale();
        }

        /// <summary>
        /// 每格100个采样点
        /// </summary>
        private void ShowTimeScale()
        {
            // With 0.5 ms per sample, the label shows 50 ms.
            labelTime.Text = timeText + " " + (period * 100) + " ms";
        }

        /// <summary>
        /// 显示采样模式的状态说明和时间刻度
        /// </summary>
        private void ShowConfig()
        {
            string path = Application.StartupPath;
            string language = new IniConfig(path + "\\Setting.ini").IniReadValue("Setting", "Language");
            // The status text comes from ScopInit.ini under the key Status plus the language name.
            labelStatus.Text = new IniConfig(path + "\\Config\\ScopInit.ini").IniReadValue("Setting", "Status" + language);
            // The period and mode are asked for fresh each time, including after Config is
            // confirmed.
            period = UpDataTheViewEvent();
            ShowTimeScale();
            //局部放大只用于整段采集的模式
            panelZoom.Enabled = ScopModuleFormControlEvent() != 8;
        }

        #region Control的消息
        /// <summary>
        /// The channel number is 1-based. Div and offset are clamped into the controls' ranges
        /// first, so a stored value outside them cannot throw.
        /// </summary>
        private void Control_ChannelValueInitEven(int channel, ChannelValue value)
        {
            int i = channel - 1;
            initing = true;
            checkBoxEnable[i].Checked = value.Enable;
            comboBoxMeasure[i].SelectedIndex = measureCodes.IndexOf(value.ChannelMeasureIndex);
            // Tag is set after the index so the stored code survives even when it has no name in
            // the list, and LanguageInit can find it later.
            comboBoxMeasure[i].Tag = value.ChannelMeasureIndex;
            numericDiv[i].Value = Math.Max(numericDiv[i].Minimum, Math.Min(numericDiv[i].Maximum, value.ChannelDiv));
            numericOffset[i].Value = Math.Max(numericOffset[i].Minimum, Math.Min(numericOffset[i].Maximum, (decimal)value.Y0Offset));
            buttonColor[i].BackColor = value.ChannelColor;
            initing = false;
            enables[i] = value.Enable;
            // divs takes the clamped control value, while offsets takes the stored value as it
            // came.
            divs[i] = (float)numericDiv[i].Value;
            offsets[i] = value.Y0Offset;
            colors[i] = value.ChannelColor;
        }

        private int Control_GetMachineEvent()
        {
            // int.Parse throws if Machine is missing or not a number.
            return int.Parse(new IniConfig(Application.StartupPath + "\\Setting.ini").IniReadValue("Setting", "Machine"));
        }

        private float Control_GetYDivEvent(int channelIndex)
        {
            // channelIndex counts from 1.
            return divs[channelIndex - 1];
        }

        private float Control_GetOffsetEvent(int channelIndex)
        {
            return offsets[channelIndex - 1];
        }

        /// <summary>
        /// 定时器线程每10ms送来换算好的波形
        /// </summary>
        private void Control_DataUpDateEvent(List<int> time, List<float> channel1, List<float> channel2, List<float> channel3, List<float> channel4, float samplePeriod)
        {
            if (adjustView)
            {
                return;
            }
            // Copies the lists so that later changes by the caller do not alter what is painted.
            // Redraw moves the repaint onto the UI thread.
            waves = new List<float>[] { new List<float>(channel1), new List<float>(channel2), new List<float>(channel3), new List<float>(channel4) };
            period = samplePeriod;
            Redraw();
        }

        /// <summary>
        /// 局部放大的原始数据，在这里换算成每格50
        /// </summary>
        private void Control_DataUpAdjustEvent(List<int> time, List<float> channel1, List<float> channel2, List<float> channel3, List<float> channel4, float startTime, float samplePeriod)
        {
            List<float>[] raw = { channel1, channel2, channel3, channel4 };
            List<float>[] wave = new List<float>[4];
            for (int i = 0; i < 4; i++)
            {
                wave[i] = new List<float>();
                foreach (float value in raw[i])
                {
                    // Uses the same scale as the live data, 50 per division. For example, value 3,
                    // offset 2 and div 10 give 5 / 0.2 = 25, half a division above the middle.
                    wave[i].Add((value + offsets[i]) / (divs[i] / 50));
                }
            }
            // Live updates are ignored from now until Start or Open.
            adjustView = true;
            waves = wave;
            period = samplePeriod;
            Redraw();
        }

        private void Control_StopEvent()
        {
            // Queued to the UI thread, which checks started there, so a stop that arrives after
            // the user has already stopped does nothing.
            BeginInvoke((MethodInvoker)delegate
            {
                if (started)
                {
                    SetStarted(false);
                }
            });
        }
        #endregion

        #region 显示
        private void Redraw()
        {
            // BeginInvoke needs a window handle, so nothing is queued before the handle exists.
            if (redrawPending || !IsHandleCreated)
            {
                return;
            }
            redrawPending = true;
            try
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    // Cleared before painting so that data arriving during this repaint queues the
                    // next one.
                    redrawPending = false;
                    ShowTimeScale();
                    pictureBoxWave.Invalidate();
                });
            }
            catch (InvalidOperationException)
            {
                // The handle went away between the check and the call, as happens when the form
                // closes; the flag is reset so later calls are not blocked.
                redrawPending = false;
            }
        }

        private void pictureBoxWave_Paint(object sender, PaintEventArgs e)
        {
            int w = pictureBoxWave.ClientSize.Width, h = pictureBoxWave.ClientSize.Height;
            using (Pen grid = new Pen(Color.DimGray))
            {
                // Eleven lines each way give 10 divisions; using w - 1 and h - 1 keeps the last
                // line inside the box.
                for (int i = 0; i <= 10; i++)
                {
                    e.Graphics.DrawLine(grid, i * (w - 1) / 10, 0, i * (w - 1) / 10, h);
                }
                for (int i = 0; i <= 10; i++)
                {
                    e.Graphics.DrawLine(grid, 0, i * (h - 1) / 10, w, i * (h - 1) / 10);
                }
            }
            // The reference is read once, so a new waves array set in the meantime is not mixed
            // into this paint.
            List<float>[] wave = waves;
            for (int c = 0; c < 4; c++)
            {
                // DrawLines needs at least two points.
                if (!enables[c] || wave[c] == null || wave[c].Count < 2)
                {
                    continue;
                }
                PointF[] points = new PointF[wave[c].Count];
                for (int i = 0; i < points.Length; i++)
                {
                    // The middle is 0, and 50 units rise one division of h / 10. With h at 400, a
                    // value of 100 sits 80 pixels above centre.
                    float y = h / 2f - wave[c][i] * (h / 10f) / 50f;
                    // Sample i lies at i / 1000 of the width, so samples past 1000 run off the
                    // right edge. y is held within -h to 2h to keep coordinates in a bounded
                    // range.
                    points[i] = new PointF(i * w / 1000f, Math.Max(-h, Math.Min(2 * h, y)));
                }
                using (Pen pen = new Pen(colors[c]))
                {
                    e.Graphics.DrawLines(pen, points);
                }
            }
        }
        #endregion

        #region 按键
        /// <summary>
        /// Starting leaves the zoomed view so live data shows again; the event fires for both start
        /// and stop.
        /// </summary>
        private void SetStarted(bool status)
        {
            started = status;
            buttonStart.Text = started ? stopText : startText;
            if (started)
            {
                adjustView = false;
            }
            ScopStartEven(status);
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            SetStarted(!started);
        }

        private void buttonConfig_Click(object sender, EventArgs e)
        {
            using (ScopConfig config = new ScopConfig())
            {
                if (config.ShowDialog(this) == DialogResult.OK)
                {
                    // Cancel leaves the status, time scale and zoom panel as they were.
                    ShowConfig();
                }
            }
        }

        private void buttonAuto_Click(object sender, EventArgs e)
        {
            Set.ChannelSet[] sets = ScopValueAutoAdjustEvent();
            for (int i = 0; i < 4; i++)
            {
                // Setting the controls raises their ValueChanged handlers, which update divs and
                // offsets and report each change as a user change would. Values are clamped to the
                // control ranges first.
                numericDiv[i].Value = Math.Max(numericDiv[i].Minimum, Math.Min(numericDiv[i].Maximum, (decimal)sets[i].Div));
                numericOffset[i].Value = Math.Max(numericOffset[i].Minimum, Math.Min(numericOffset[i].Maximum, (decimal)sets[i].Offset));
            }
        }

        private void buttonZoom_Click(object sender, EventArgs e)
        {
            // The start sample and count go to Control as whole numbers.
            AdjustApplyFormViewEven((int)numericZoomStart.Value, (int)numericZoomCount.Value);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel 2003 (*.xls)|*.xls|Excel 2007 (*.xlsx)|*.xlsx";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The first row is the status text, then four rows per channel: 17 rows in
                    // all.
                    List<string[]> settings = new List<string[]>();
                    settings.Add(new string[] { labelStatus.Text });
                    for (int i = 0; i < 4; i++)
                    {
                        string channel = "Channel" + (i + 1);
                        settings.Add(new string[] { channel + "Measure", comboBoxMeasure[i].Text });
                        settings.Add(new string[] { channel + "Enable", enables[i].ToString() });
                        settings.Add(new string[] { channel + "Div", divs[i].ToString() });
                        settings.Add(new string[] { channel + "Y0Offset", offsets[i].ToString() });
                    }
                    // The chosen filter's extension is added to a name typed without one.
                    SaveWaveEvent(settings, dialog.FileName);
                }
            }
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Excel (*.xls;*.xlsx)|*.xls;*.xlsx";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Cleared first, so the data updates that follow are shown.
                    adjustView = false;
                    InputWaveEvent(dialog.FileName);
                }
            }
        }
        #endregion

        #region 通道设置
        private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            // All four channels share this handler, so the channel comes from the sender's place
            // in the array.
            int i = Array.IndexOf(checkBoxEnable, sender);
            enables[i] = checkBoxEnable[i].Checked;
            ChannelChanged(i, "Enable", enables[i].ToString());
        }

        private void comboBoxMeasure_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = Array.IndexOf(comboBoxMeasure, sender);
            // An index of -1, as when LanguageInit cannot find a code, is not reported.
            if (comboBoxMeasure[i].SelectedIndex >= 0)
            {
                // Tag holds the drive's code, not the item index.
                comboBoxMeasure[i].Tag = measureCodes[comboBoxMeasure[i].SelectedIndex];
                ChannelChanged(i, "Measure", comboBoxMeasure[i].Tag.ToString());
            }
        }

        private void numericDiv_ValueChanged(object sender, EventArgs e)
        {
            int i = Array.IndexOf(numericDiv, sender);
            // Kept up to date even while initing; only the report is held back.
            divs[i] = (float)numericDiv[i].Value;
            ChannelChanged(i, "Div", numericDiv[i].Value.ToString());
        }

        private void numericOffset_ValueChanged(object sender, EventArgs e)
        {
            int i = Array.IndexOf(numericOffset, sender);
            offsets[i] = (float)numericOffset[i].Value;
            ChannelChanged(i, "Y0Offset", offsets[i].ToString());
        }

        private void buttonColor_Click(object sender, EventArgs e)
        {
            int i = Array.IndexOf(buttonColor, sender);
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = colors[i];
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    colors[i] = dialog.Color;
                    buttonColor[i].BackColor = dialog.Color;
                    // The colour goes out as its ARGB integer, written as text.
                    ChannelChanged(i, "Color", dialog.Color.ToArgb().ToString());
                }
            }
        }

        private void ChannelChanged(int i, string name, string value)
        {
            if (!initing)
            {
                // Converts back to 1-based channel numbers; the repaint shows the change even when
                // sampling is stopped.
                ChangeChannelValueEven(i + 1, name, value);
                pictureBoxWave.Invalidate();
            }
        }
        #endregion

        private void Scop_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Raised before the handlers are removed; removing them keeps the static events from
            // reaching the closed form.
            ScopCloseEven();
            ScopControl.ChannelValueInitEven -= Control_ChannelValueInitEven;
            ScopControl.GetMachineEvent -= Control_GetMachineEvent;
            ScopControl.GetYDivEvent -= Control_GetYDivEvent;
            ScopControl.GetOffsetEvent -= Control_GetOffsetEvent;
            ScopControl.DataUpDateEvent -= Control_DataUpDateEvent;
            ScopControl.DataUpAdjustEvent -= Control_DataUpAdjustEvent;
            ScopControl.StopEvent -= Control_StopEvent;
            ServoPcControl.ServoPcControlLanguageEvent -= LanguageInit;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Channel rows are built in a loop, 90 pixels apart, into arrays created by their field
        /// initializers, which run before the constructor calls this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonConfig = new System.Windows.Forms.Button();
            this.buttonAuto = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.panelZoom = new System.Windows.Forms.Panel();
            this.labelZoom = new System.Windows.Forms.Label();
            this.numericZoomStart = new System.Windows.Forms.NumericUpDown();
            this.numericZoomCount = new System.Windows.Forms.NumericUpDown();
            this.buttonZoom = new System.Windows.Forms.Button();
            this.panelChannel = new System.Windows.Forms.Panel();
            this.labelHeader = new System.Windows.Forms.Label();
            this.pictureBoxWave = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Size = new System.Drawing.Size(1000, 62);
            this.panelTop.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.buttonStart, this.buttonConfig, this.buttonAuto, this.buttonSave, this.buttonOpen,
            this.labelStatus, this.labelTime, this.panelZoom});
            System.Windows.Forms.Button[] buttons = { this.buttonStart, this.buttonConfig, this.buttonAuto, this.buttonSave, this.buttonOpen };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Location = new System.Drawing.Point(6 + i * 86, 6);
                buttons[i].Size = new System.Drawing.Size(80, 25);
            }
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            this.buttonConfig.Name = "buttonConfig";
            this.buttonConfig.Click += new System.EventHandler(this.buttonConfig_Click);
            this.buttonAuto.Name = "buttonAuto";
            this.buttonAuto.Click += new System.EventHandler(this.buttonAuto_Click);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(6, 38);
            this.labelStatus.Name = "labelStatus";
            this.labelTime.AutoSize = true;
            this.labelTime.Location = new System.Drawing.Point(440, 11);
            this.labelTime.Name = "labelTime";
            // 
            // panelZoom
            // 
            this.panelZoom.Location = new System.Drawing.Point(590, 3);
            this.panelZoom.Size = new System.Drawing.Size(400, 31);
            this.panelZoom.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.labelZoom, this.numericZoomStart, this.numericZoomCount, this.buttonZoom});
            this.labelZoom.AutoSize = true;
            this.labelZoom.Location = new System.Drawing.Point(3, 8);
            this.labelZoom.Name = "labelZoom";
            this.numericZoomStart.Location = new System.Drawing.Point(120, 5);
            this.numericZoomStart.Maximum = new decimal(100000);
            this.numericZoomStart.Name = "numericZoomStart";
            this.numericZoomStart.Size = new System.Drawing.Size(80, 21);
            this.numericZoomCount.Location = new System.Drawing.Point(206, 5);
            this.numericZoomCount.Minimum = new decimal(1);
            this.numericZoomCount.Maximum = new decimal(100000);
            this.numericZoomCount.Value = new decimal(100);
            this.numericZoomCount.Name = "numericZoomCount";
            this.numericZoomCount.Size = new System.Drawing.Size(80, 21);
            this.buttonZoom.Location = new System.Drawing.Point(292, 3);
            this.buttonZoom.Size = new System.Drawing.Size(80, 25);
            this.buttonZoom.Name = "buttonZoom";
            this.buttonZoom.Click += new System.EventHandler(this.buttonZoom_Click);
            // 
            // panelChannel: enable, measure, div, offset and colour of each channel
            // 
            this.panelChannel.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelChannel.Size = new System.Drawing.Size(250, 600);
            this.labelHeader.Location = new System.Drawing.Point(6, 6);
            this.labelHeader.Size = new System.Drawing.Size(240, 18);
            this.labelHeader.Name = "labelHeader";
            this.panelChannel.Controls.Add(this.labelHeader);
            for (int i = 0; i < 4; i++)
            {
                int y = 30 + i * 90;
                this.checkBoxEnable[i] = new System.Windows.Forms.CheckBox();
                this.checkBoxEnable[i].Location = new System.Drawing.Point(6, y);
                this.checkBoxEnable[i].Size = new System.Drawing.Size(90, 20);
                this.checkBoxEnable[i].CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
                this.buttonColor[i] = new System.Windows.Forms.Button();
                this.buttonColor[i].Location = new System.Drawing.Point(100, y);
                this.buttonColor[i].Size = new System.Drawing.Size(40, 20);
                this.buttonColor[i].Click += new System.EventHandler(this.buttonColor_Click);
                this.comboBoxMeasure[i] = new System.Windows.Forms.ComboBox();
                this.comboBoxMeasure[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.comboBoxMeasure[i].Location = new System.Drawing.Point(6, y + 24);
                this.comboBoxMeasure[i].Size = new System.Drawing.Size(236, 20);
                this.comboBoxMeasure[i].SelectedIndexChanged += new System.EventHandler(this.comboBoxMeasure_SelectedIndexChanged);
                this.numericDiv[i] = new System.Windows.Forms.NumericUpDown();
                this.numericDiv[i].DecimalPlaces = 2;
                this.numericDiv[i].Minimum = new decimal(1, 0, 0, false, 2);
                this.numericDiv[i].Maximum = new decimal(1000000);
                this.numericDiv[i].Location = new System.Drawing.Point(6, y + 50);
                this.numericDiv[i].Size = new System.Drawing.Size(115, 21);
                this.numericDiv[i].ValueChanged += new System.EventHandler(this.numericDiv_ValueChanged);
                this.numericOffset[i] = new System.Windows.Forms.NumericUpDown();
                this.numericOffset[i].DecimalPlaces = 2;
                this.numericOffset[i].Minimum = new decimal(-1000000);
                this.numericOffset[i].Maximum = new decimal(1000000);
                this.numericOffset[i].Location = new System.Drawing.Point(127, y + 50);
                this.numericOffset[i].Size = new System.Drawing.Size(115, 21);
                this.numericOffset[i].ValueChanged += new System.EventHandler(this.numericOffset_ValueChanged);
                this.panelChannel.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.checkBoxEnable[i], this.buttonColor[i], this.comboBoxMeasure[i], this.numericDiv[i], this.numericOffset[i]});
            }
            // 
            // pictureBoxWave
            // 
            this.pictureBoxWave.BackColor = System.Drawing.Color.Black;
            this.pictureBoxWave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxWave.Name = "pictureBoxWave";
            this.pictureBoxWave.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxWave_Paint);
            // 
            // Scop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.pictureBoxWave);
            this.Controls.Add(this.panelChannel);
            this.Controls.Add(this.panelTop);
            this.Name = "Scop";
            this.ShowIcon = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Scop_FormClosed);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonConfig;
        private System.Windows.Forms.Button buttonAuto;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.Panel panelZoom;
        private System.Windows.Forms.Label labelZoom;
        private System.Windows.Forms.NumericUpDown numericZoomStart;
        private System.Windows.Forms.NumericUpDown numericZoomCount;
        private System.Windows.Forms.Button buttonZoom;
        private System.Windows.Forms.Panel panelChannel;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.CheckBox[] checkBoxEnable = new System.Windows.Forms.CheckBox[4];
        private System.Windows.Forms.Button[] buttonColor = new System.Windows.Forms.Button[4];
        private System.Windows.Forms.ComboBox[] comboBoxMeasure = new System.Windows.Forms.ComboBox[4];
        private System.Windows.Forms.NumericUpDown[] numericDiv = new System.Windows.Forms.NumericUpDown[4];
        private System.Windows.Forms.NumericUpDown[] numericOffset = new System.Windows.Forms.NumericUpDown[4];
        private System.Windows.Forms.PictureBox pictureBoxWave;
    }
}
