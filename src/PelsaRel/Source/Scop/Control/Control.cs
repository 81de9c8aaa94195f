/*
 * Drives a four-channel oscilloscope against a device's word-addressed memory and feeds the
 * captured samples to a display. An 80 ms timer runs a state machine that writes sampling and
 * trigger settings, polls a completion word and reads packed sample words through static delegate
 * events whose handlers live elsewhere. Each batch is converted to units for the machine type and
 * appended to four shared float lists. A 10 ms timer scales those lists by each channel's Y
 * division and offset and hands them to DataUpDateEvent. Start, stop, zoom, auto-adjust, save and
 * import requests arrive through static events of the Scop and Module classes, subscribed in the
 * constructor and removed on close, and settings come from an ini file through ReadConfigEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigChannel;
using ScopSpace;

namespace PelsaRel.Source.Scop.Control
{
    /// <summary>
    /// 示波器的实现类
    /// 此类用于处理与实际设备交互的逻辑
    /// 或这么说，“示波器装置”的逻辑实现类
    /// 此类实现通信相关的逻辑内容
    /// </summary>
    public class Control
    {
        #region 注册的消息处理

        /// <summary>
        /// 获取控制器
        /// </summary>
        public Control(ServoPcControlSpace.ServoPcControl mdiName)
        {
            //  创建控制类的定时器
            //  每一次定时是上一次扫描完成
            //  之后间隔80ms采集一次
            //  这个时间收到底层通信的影响
            //  采集工作为接收服务器发来的内存信息
            controlTick = new System.Timers.Timer();
            // The 80 ms tick drives StatusModule; a System.Timers.Timer raises Elapsed on a
            // thread-pool thread, so this work runs alongside the UI and the 10 ms display timer.
            controlTick.Interval = 80;
            controlTick.Elapsed += new System.Timers.ElapsedEventHandler(controlTick_Elapsed);
            // The timer starts ticking at once, but controlTick_Elapsed does no device work until
            // statusSystem becomes true through Scop_ScopStartEven.
            controlTick.Enabled = true;
            //  注册消息
            DelegateEventAdd();
            //  获取一个采集模板
            ModuleLevel = new PelsaRel.Source.Scop.Module.Module(mdiName);
            //  注册采集模板的采集完成函数
            CommDataDealEven += new EventHandler<CommEventArgs>(Control_CommDataDealEven);
            //  创建采集完数据显示的定时器
            //  每一次定时是上一次扫描完成
            //  之后间隔10ms给示波器
            //  实现数据采集完平滑显示的目的
            dataToViewTick = new System.Timers.Timer();
            // The display tick does not check statusSystem, so it keeps redrawing while stopped,
            // which is how imported or finished waves stay on screen.
            dataToViewTick.Interval = 10;
            dataToViewTick.Elapsed += new System.Timers.ElapsedEventHandler(dataToViewTick_Elapsed);
            dataToViewTick.Enabled = true;
            //  获取机器类型
            machine = GetMachineEvent();
            // scopWorkbook is one 2003-format workbook kept for the object's lifetime:
            // StatusModule writes every read sample into it through SaveScop, and a stop request
            // saves it as scop.xls in the startup folder.
            scopWorkbook.CreateWorkBook2003();
            scopWorkbook.AddSheet("Sheel");

        }

        /// <summary>
        /// Exports the caller's text rows and the four channel buffers to a new workbook at path.
        /// Text rows go to columns 0 and 1 starting at row 1; channel samples go to columns 5 to 8
        /// under a header in row 0, so sample i lands in row i + 1.
        /// </summary>
        private void SaveData(List<string[]> msgString, string path)
        {
            NpoiExcel.Excel excel = new NpoiExcel.Excel();
            // ".xlsx" is tested before ".xls" because ".xls" is also found inside ".xlsx"; IndexOf
            // must be greater than 0, so a path that starts with the extension, or has neither,
            // returns without writing anything.
            if (path.IndexOf(".xlsx") > 0)
            {
                excel.CreateWorkBook2007();
            }
            else if (path.IndexOf(".xls") > 0)
            {
                excel.CreateWorkBook2003();
            }
            else
            {
                return;
            }
            excel.AddSheet("Sheet1");
            int row = 1;
            foreach (string[] str in msgString)
            {
                excel.Write(0, row, 0, str[0]);
                // A row with a single element fills only column 0; an empty array throws on
                // str[0].
                if (str.Length > 1)
                {
                    excel.Write(0, row, 1, str[1]);
                }
                row++;
            }
            row++;
            // Header row 0 of columns 5 to 8 names the channels; ReadDataScop starts reading from
            // row 1 of the same columns.
            excel.Write(0, 0, 5, "Channel1");
            excel.Write(0, 0, 6, "Channel2");
            excel.Write(0, 0, 7, "Channel3");
            excel.Write(0, 0, 8, "Channel4");
            // Copying under the buffChannel1 lock keeps an arriving batch from interleaving with
            // the export; the other three lists are indexed up to buffChannel1.Count, so they must
            // be at least as long.
            lock (buffChannel1)
            {
                for (int i = 0; i < buffChannel1.Count; i++)
                {
                    excel.Write(0, i + 1, 5, buffChannel1[i]);
                    excel.Write(0, i + 1, 6, buffChannel2[i]);
                    excel.Write(0, i + 1, 7, buffChannel3[i]);
                    excel.Write(0, i + 1, 8, buffChannel4[i]);
                }
            }
            // A failed save is reported in a message box instead of propagating to the caller.
            try
            {
                excel.SaveAs(path);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Loads a file written by SaveData back into the four channel buffers, reading columns 5
        /// to 8 from row 1 downward after clearing them, so an imported wave replaces the live one.
        /// </summary>
        private List<float> ReadDataScop(string path)
        {
            List<float> str = new List<float>();
            NpoiExcel.Excel excel = new NpoiExcel.Excel();
            excel.Path = path;
            excel.Open();
            // A file with no sheet leaves the buffers untouched.
            if (excel.SheetNumber > 0)
            {
                lock (buffChannel1)
                {
                    // Clearing happens before any read, so a file that fails on its first data row
                    // leaves all four buffers empty.
                    buffChannel1.Clear();
                    buffChannel2.Clear();
                    buffChannel3.Clear();
                    buffChannel4.Clear();
                    // The loop has no end condition of its own besides int overflow: it stops when
                    // a ReadValue call or its float cast throws, and the empty catch turns that
                    // into normal completion, keeping the rows already added.
                    try
                    {
                        //一行的四个值都读到后才加入，末行不全时各通道仍一样长
                        for (int i = 1; i > 0; i++)
                        {
                            float value1 = (float)excel.ReadValue(0, i, 5);
                            float value2 = (float)excel.ReadValue(0, i, 6);
                            float value3 = (float)excel.ReadValue(0, i, 7);
                            float value4 = (float)excel.ReadValue(0, i, 8);
                            buffChannel1.Add(value1);
                            buffChannel2.Add(value2);
                            buffChannel3.Add(value3);
                            buffChannel4.Add(value4);
                        }
                    }
                    catch
                    {

                    }
                }
            }
            return str;
        }
        /// <summary>
        /// Workbook receiving raw samples during acquisition; SaveScop writes one row per sample
        /// and Scop_ScopStartEven saves it on stop.
        /// </summary>
        private NpoiExcel.Excel scopWorkbook = new NpoiExcel.Excel();
        /// <summary>
        /// Writes one sample's raw integers for the four channels to columns 0, 2, 4 and 6 of the
        /// given row, before any unit conversion; scopWorkbookRow is reset to 0 at each new
        /// acquisition, so later runs overwrite earlier rows in place.
        /// </summary>
        private void SaveScop(int row, int A, int B, int C, int D)
        {
            scopWorkbook.Write(0, row, 0, A);
            scopWorkbook.Write(0, row, 2, B);
            scopWorkbook.Write(0, row, 4, C);
            scopWorkbook.Write(0, row, 6, D);
        }
        #endregion

        #region 事件注册
        /// <summary>
        /// These static events are the class's only links to the device, the config file and the
        /// views; none is checked for null before invocation, and outside the display timer's try
        /// blocks a missing handler throws.
        /// </summary>
        public delegate void ChannelValueInit(int channel, ConfigChannel.ChannelValue value);
        public static event ChannelValueInit ChannelValueInitEven;

        public delegate void ChangeConfig(string appPath, string section, string key, string value);
        public static event ChangeConfig ChangeConfigEven;

        public delegate string ReadConfig(string appPath, string section, string key);
        public static event ReadConfig ReadConfigEvent;

        /// <summary>
        /// ReadData returns the words read from a device address; StatusModule treats an empty
        /// array as no data this tick, and every call in this class passes 1 as the first argument.
        /// </summary>
        public delegate ushort[] ReadData(ushort machineNum, ushort addr, int num);
        public static event ReadData ReadDataEven;

        public delegate void OverTime();
        public static event OverTime OverTimeEven;

        /// <summary>
        /// WriteData reports success as a bool; the state machine advances only when it returns
        /// true, so a failed write is retried on the next tick.
        /// </summary>
        public delegate bool WriteData(ushort machineNum, ushort addr, int num, ushort[] buff);
        public static event WriteData WriteDataEvent;

        public delegate void ControlClose();
        public static event ControlClose ControlCloseEvent;

        public delegate void Stop();
        public static event Stop StopEvent;

        /// <summary>
        /// DataUpDate carries scaled samples, their x indices and the sample period in ms (1000 /
        /// sampleFrequencyGlobalHz).
        /// </summary>
        public delegate void DataUpDate(List<int> time, List<float> channel1, List<float> channel2, List<float> channel3, List<float> channel4, float period);
        public static event DataUpDate DataUpDateEvent;

        /// <summary>
        /// DataUpAdjust carries a resampled window of up to 1000 points, its start time in ms and
        /// the spacing between points in ms.
        /// </summary>
        public delegate void DataUpAdjust(List<int> time, List<float> channel1, List<float> channel2, List<float> channel3, List<float> channel4, float startTime, float samplePeriod);
        public static event DataUpAdjust DataUpAdjustEvent;

        public delegate float GetYDiv(int channelIndex);
        public static event GetYDiv GetYDivEvent;

        public delegate float GetOffset(int channelIndex);
        public static event GetOffset GetOffsetEvent;

        public delegate int GetMachine();
        public static event GetMachine GetMachineEvent;

        /// <summary>
        /// DataResetEvent is an instance event; DelegateEventAdd subscribes Control_DataResetEvent,
        /// so raising it clears the four buffers.
        /// </summary>
        public event EventHandler<EventArgs> DataResetEvent;
        #endregion
        #region 输出与申请
        #region 内存映射列表
        /// <summary>
        /// 定义数据采集卡内存地址
        /// </summary>
        enum ScopAddr
        {
            /// <summary>
            /// Word addresses in device memory used by the state machine; SampleAddr through
            /// TrigOperationAddr are consecutive, which lets the Set state write eight settings in
            /// one block starting at SampleAddr.
            /// </summary>
            SampleFinish = 2020,//采集完成标志 0为正在采集，1为采集完成
            SampleAddr = 2210,//采样地址 5个word长
            Channel1_2 = 2211,
            Channel3_4 = 2212,
            TrigThresholdAddrH = 2213,
            TrigThresholdAddrL = 2214,
            TrigSetAddr = 2215,
            TrigChannelAddr = 2216,
            TrigOperationAddr = 2217,
            /// <summary>
            /// Read fetches sample words from ScopDataAddr; Reread falls back to ScopOldDataAddr
            /// when that read came back empty.
            /// </summary>
            ScopDataAddr = 2220,//存放波形数据起始地址
            ScopOldDataAddr = 2250,//旧波形数据起始地址
        }
        #endregion
        #region 采集状态
        /// <summary>
        /// 采集状态
        /// </summary>
        enum StatusNum
        {
            /// <summary>
            /// No case handles None, so the machine idles until Scop_ScopStartEven sets Reset;
            /// Check and Reread are used only outside scopModule 8.
            /// </summary>
            None,/*空闲*/
            Set,/*设置参数*/
            Check,/*等待采集完成*/
            Read,/*读取数据*/
            Reread,
            Reset
        }
        #endregion
        #endregion
        #region 定义变量
        /// <summary>
        /// Module instance built from the constructor argument; its static ChannelValueInitEven and
        /// ResponseOverTimeEvent are what this class listens to.
        /// </summary>
        private PelsaRel.Source.Scop.Module.Module ModuleLevel;
        #region 计时器
        /// <summary>
        /// 控制器's 定时器
        /// </summary>
        private System.Timers.Timer controlTick;
        /// <summary>
        /// 10 ms timer that pushes the buffers to the view through dataToViewTick_Elapsed,
        /// independent of acquisition state.
        /// </summary>
        private System.Timers.Timer dataToViewTick;
        #region int 变量
        /// <summary>
        /// 时间计数变量
        /// </summary>
        private int timeCount = 0;
        /// <summary>
        /// 等待数
        /// </summary>
        private int overTime = 0;
        /// <summary>
        /// 读取完成计数
        /// </summary>
        private int count = 0;
        /// <summary>
        /// Tick计数，用于控制ctrl的comm服务器的扫描次数
        /// </summary>
        private int tickCount = 0;
        /// <summary>
        /// excel存储
        /// </summary>
        private int scopWorkbookRow = 0;
        #endregion
        #region 波形数据
        /// <summary>
        /// Converted samples per channel, shared by the acquisition thread, the display timer and
        /// the UI handlers, with buffChannel1 used as the lock for all four. Outside scopModule 8
        /// they fill with one acquisition (200 reads of 5 samples = 1000) and are cleared on reset;
        /// in scopModule 8 they are trimmed to the newest 1000.
        /// </summary>
        private List<float> buffChannel1 = new List<float>();
        private List<float> buffChannel2 = new List<float>();
        private List<float> buffChannel3 = new List<float>();
        private List<float> buffChannel4 = new List<float>();
        /// <summary>
        /// X indices for the display, refilled with 0..n-1 on every display tick and handed to
        /// DataUpDateEvent.
        /// </summary>
        private List<int> Xtime = new List<int>();
        #endregion
        #endregion
        /// <summary>
        /// 开始信号
        /// </summary>
        private bool statusSystem = false;
        /// <summary>
        /// 等待信号
        /// </summary>
        private bool waiting = false;
        /// <summary>
        /// 单次触发信号
        /// </summary>
        private bool trigOnlyOne = false;
        /// <summary>
        /// 采集缓存
        /// </summary>
        public event EventHandler<CommEventArgs> CommDataDealEven;
        /// <summary>
        /// 当前采集状态
        /// </summary>
        StatusNum switchStatus = StatusNum.None;
        /// <summary>
        /// 采样索引设置
        /// </summary>
        ushort[] sampleFrequencyIndex = new ushort[] { 0, 1, 3, 7, 9, 15, 19, 24, 31, 49, 63, 79, 127, 159, 319 };
        /// <summary>
        /// Parallel to sampleFrequencyIndex: each rate equals 16000 / (index word + 1), e.g. word 9
        /// gives 16000 / 10 = 1600 Hz; the config value AutoModuleFrequency indexes both arrays, so
        /// it must be 0 to 14.
        /// </summary>
        int[] sampleFrequencyArrayHz = new int[] { 16000, 8000, 4000, 2000, 1600, 1000, 800, 640, 500, 320, 250, 200, 125, 100, 50 };
        #region 示波器参数变量
        /// <summary>
        /// Measure codes per channel read from config; they are written to the device packed two
        /// per word and also select the unit conversion in DataChange.
        /// </summary>
        int channel1 = 0, channel2 = 0, channel3 = 0, channel4 = 0;
        /// <summary>
        /// Rate used for display timing and zoom, in Hz: 1000 / ContinuationSamplePeriod in
        /// scopModule 8, otherwise sampleFrequencyHz; 16000 until a start or refresh request sets
        /// it.
        /// </summary>
        int sampleFrequencyGlobalHz = 16000;
        int scopModule;
        ushort samplePeriodIndex;
        int sampleFrequencyHz;
        /// <summary>
        /// Milliseconds between continuous samples, from config; StatusModule divides it by 50 and
        /// the start and refresh handlers divide 1000 by it, so 0 throws in both and values below
        /// 50 make StatusModule's divisor zero.
        /// </summary>
        int ContinuationSamplePeriod;
        /// <summary>
        /// Trigger level already converted to device units by a TrigLevelChange method; sent to the
        /// device as a high and a low 16-bit word.
        /// </summary>
        int trigLevel;
        int trigCondition;
        int trigPresent;
        int trigChannel;
        #endregion
        #endregion
        #region 处理函数
        #region 定时采集
        /// <summary>
        /// 控制器's 定时器的处理
        /// 处理采集任务
        /// 控制整个采集过程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void controlTick_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // While running, each tick either advances the state machine or, if the previous tick
            // is still inside StatusModule, counts a stalled tick.
            if (statusSystem)
            {
                timeCount++;
                if (!waiting)
                {
                    // waiting is raised around StatusModule so a tick that overlaps a slow one
                    // does not enter the state machine again.
                    waiting = true;
                    StatusModule();
                    waiting = false;
                }
                else
                {
                    //直到通信按照状态采集
                    overTime++;
                    // The 11th stalled tick raises OverTimeEven; the count is cleared only after
                    // it fires, so stalls from separate moments of a run add up.
                    if (overTime > 10)
                    {
                        OverTimeEven.Invoke();
                        overTime = 0;
                    }
                }
            }
            else
            {
                // Clearing waiting while stopped lets the first tick after a restart enter
                // StatusModule even if a previous run left it set.
                waiting = false;
            }
            // Every tick, running or not, also calls the merge handler directly with a new
            // CommEventArgs.
            Control_CommDataDealEven(this, new CommEventArgs());
        }
        /// <summary>
        /// 状态机--采集状态转移
        /// </summary>
        private void StatusModule()
        {
            // Two variants share switchStatus: scopModule 8 takes one sample per active tick and
            // stays in Read for the whole run, while every other mode goes Reset, Set, Check and
            // then Read or Reread until 200 reads of 5 samples have been taken.
            ushort[] nums;
            CommEventArgs com;
            int data1, data2;
            short data3, data4;
            if (scopModule == 8)
            {
                // Throttles the scopModule 8 branch: with ContinuationSamplePeriod 200 the divisor
                // is 4, tickCount cycles through 0 and 1..3 and the switch runs on every fourth
                // call, about every 320 ms at an 80 ms tick.
                if (tickCount % (ContinuationSamplePeriod / 50) == 0)
                {
                    tickCount = 0;
                    switch (switchStatus)
                    {
                        #region Reset状态
                        case StatusNum.Reset://重置
                            // Writing 1 to TrigOperationAddr comes first; only when that write
                            // succeeds does the machine move on to sending settings.
                            nums = new ushort[] { 1 };
                            if (WriteDataEvent(1, (ushort)ScopAddr.TrigOperationAddr, nums.Length, nums))
                            {
                                switchStatus = StatusNum.Set;
                            }
                            break;//重置
                        #endregion
                        #region Set状态
                        case StatusNum.Set://设置采样参数
                            count = 0;
                            // Eight words from SampleAddr: period index, channel codes 1–2 and 3–4
                            // packed high byte and low byte, trigger level high and low halves,
                            // condition plus present shifted left 3, trigger channel and mode.
                            // Example: channel1 3 and channel2 7 give 0x0703; trigLevel 70000
                            // gives 0x0001 and 0x1170; condition 2 and present 1 give 10.
                            nums = new ushort[] 
                            {
                                samplePeriodIndex, 
                                (ushort)((channel2 << 8) + channel1), 
                                (ushort)((channel4 << 8) + channel3), 
                                (ushort)((trigLevel & 0xffff0000)>>16),
                                (ushort)((trigLevel & 0xffff)),
                                (ushort)((ushort)(trigCondition) + (ushort)(trigPresent<<3)),
                                (ushort)trigChannel,
                                (ushort)scopModule
                            };
                            // The raw-sample rows restart at 0 for the new stream.
                            scopWorkbookRow = 0;
                            if (WriteDataEvent(1, (ushort)ScopAddr.SampleAddr, nums.Length, nums))
                            {
                                // The continuous branch has no Check step: once settings are
                                // accepted it stays in Read for the rest of the run.
                                switchStatus = StatusNum.Read;
                            }
                            break;//设置采样参数
                        #endregion
                        #region Read
                        case StatusNum.Read://读取数据
                            // Six words hold one sample of all four channels: channels 1 and 2 are
                            // 32-bit values built from high and low word pairs, channels 3 and 4
                            // single words read as signed 16-bit. Example: words 0x0001 and 0x86A0
                            // give 100000, and 0xFFFE gives -2.
                            nums = ReadDataEven(1, (ushort)ScopAddr.ScopDataAddr, 0x0006);
                            com = new CommEventArgs();
                            com.channel1Index = channel1;
                            com.channel2Index = channel2;
                            com.channel3Index = channel3;
                            com.channel4Index = channel4;
                            if (nums.Length > 0)
                            {
                                data1 = (nums[0] << 16) + nums[1];
                                data2 = (nums[2] << 16) + nums[3];
                                data3 = (short)nums[4];
                                data4 = (short)nums[5];
                                com.buff1.Add(data1);
                                com.buff2.Add(data2);
                                com.buff3.Add(data3);
                                com.buff4.Add(data4);
                                SaveScop(scopWorkbookRow, data1, data2, data3, data4);
                                scopWorkbookRow++;
                            }
                            // CommDataDealEven is raised even when the read returned no words; in
                            // that case nothing from this tick is added to com.
                            CommDataDealEven.Invoke(this, com);
                            break;//读取数据 
                        #endregion
                    }
                }
                // tickCount counts every call in this mode, including throttled ones.
                tickCount++;
            }
            else
            {
                switch (switchStatus)
                {
                    #region Reset状态
                    case StatusNum.Reset://重置
                        nums = new ushort[] { 1 };
                        if (WriteDataEvent(1, (ushort)ScopAddr.TrigOperationAddr, nums.Length, nums))
                        {
                            switchStatus = StatusNum.Set;
                        }
                        break;//重置
                    #endregion
                    #region Set状态
                    case StatusNum.Set://设置采样参数
                        count = 0;
                        // Same eight-word settings block as in the continuous branch.
                        nums = new ushort[] 
                            {
                                samplePeriodIndex, 
                                (ushort)((channel2 << 8) + channel1), 
                                (ushort)((channel4 << 8) + channel3), 
                                (ushort)((trigLevel & 0xffff0000)>>16),
                                (ushort)((trigLevel & 0xffff)),
                                (ushort)((ushort)(trigCondition) + (ushort)(trigPresent<<3)),
                                (ushort)trigChannel,
                                (ushort)scopModule
                            };
                        // Buffers are cleared before the settings go out, so the view empties
                        // while the device prepares the acquisition; the clear repeats on every
                        // retry of a failed write.
                        DataResetEvent.Invoke(this, new EventArgs());
                        if (WriteDataEvent(1, (ushort)ScopAddr.SampleAddr, nums.Length, nums))
                        {
                            switchStatus = StatusNum.Check;
                        }
                        break;//设置采样参数
                    #endregion
                    #region Check状态
                    case StatusNum.Check://等待采集完成
                        // Polls one word at SampleFinish each tick; reading begins only when both
                        // bits of mask 0x0030 are set, and until then the machine stays in Check.
                        nums = ReadDataEven(1, (ushort)ScopAddr.SampleFinish, 0x0001);
                        if (nums.Length > 0)
                        {
                            if ((nums[0] & 0x0030) == 0x0030)
                            {
                                scopWorkbookRow = 0;
                                // Buffers and the raw-sample row are reset again as reading
                                // starts, so both begin at this acquisition's first sample.
                                DataResetEvent.Invoke(this, new EventArgs());
                                switchStatus = StatusNum.Read;
                            }
                        }
                        break;//等待采集完成
                    #endregion
                    #region Read
                    case StatusNum.Read://读取数据
                        // Each read asks for 30 words, five samples of six words; the loop below
                        // indexes words 0 to 29, so a non-empty reply must hold all 30.
                        nums = ReadDataEven(1, (ushort)ScopAddr.ScopDataAddr, 30);
                        if (nums.Length > 0)
                        {
                            com = new CommEventArgs();
                            com.channel1Index = channel1;
                            com.channel2Index = channel2;
                            com.channel3Index = channel3;
                            com.channel4Index = channel4;
                            // Five passes of six words, each adding one sample per channel and one
                            // workbook row.
                            for (int i = 0; i < 30; i += 6)
                            {
                                data1 = (nums[i] << 16) + nums[i + 1];
                                data2 = (nums[i + 2] << 16) + nums[i + 3];
                                data3 = (short)nums[i + 4];
                                data4 = (short)nums[i + 5];
                                com.buff1.Add(data1);
                                com.buff2.Add(data2);
                                com.buff3.Add(data3);
                                com.buff4.Add(data4);
                                SaveScop(scopWorkbookRow, data1, data2, data3, data4);
                                scopWorkbookRow++;
                            }
                            CommDataDealEven.Invoke(this, com);
                            // count counts successful reads from both Read and Reread; Set zeroes
                            // it.
                            count++;
                            // After 200 reads the machine returns to Set, which starts a new
                            // acquisition; in single-trigger mode StopEvent is also raised, while
                            // statusSystem is not changed here.
                            if (count >= 200)
                            {
                                switchStatus = StatusNum.Set;
                                if (trigOnlyOne)
                                {
                                    StopEvent.Invoke();
                                }
                            }
                        }
                        else
                        {
                            // An empty reply switches to Reread, which fetches the next 30 words
                            // from ScopOldDataAddr instead.
                            switchStatus = StatusNum.Reread;
                        }
                        break;//读取数据 
                    #endregion
                    #region Reread状态
                    case StatusNum.Reread://重启读
                        // Same decoding as Read; on success count advances and the machine returns
                        // to Read, or to Set after 200 reads; an empty reply leaves it in Reread
                        // to retry on the next tick.
                        ushort[] nums1 = ReadDataEven(1, (ushort)ScopAddr.ScopOldDataAddr, 30);
                        if (nums1.Length > 0)
                        {
                            com = new CommEventArgs();
                            com.channel1Index = channel1;
                            com.channel2Index = channel2;
                            com.channel3Index = channel3;
                            com.channel4Index = channel4;
                            for (int i = 0; i < 30; i += 6)
                            {
                                data1 = (nums1[i] << 16) + nums1[i + 1];
                                data2 = (nums1[i + 2] << 16) + nums1[i + 3];
                                data3 = (short)nums1[i + 4];
                                data4 = (short)nums1[i + 5];
                                com.buff1.Add(data1);
                                com.buff2.Add(data2);
                                com.buff3.Add(data3);
                                com.buff4.Add(data4);
                                SaveScop(scopWorkbookRow, data1, data2, data3, data4);
                                scopWorkbookRow++;
                            }
                            CommDataDealEven.Invoke(this, com);
                            count++;
                            if (count >= 200)
                            {
                                switchStatus = StatusNum.Set;
                                if (trigOnlyOne)
                                {
                                    StopEvent.Invoke();
                                }
                            }
                            else
                            {
                                switchStatus = StatusNum.Read;
                            }
                        }
                        break;
                    #endregion
                }

            }
        }
        /// <summary>
        /// 自动调整的调用
        /// </summary>
        /// <param name="start">开始索引</param>
        /// <param name="index">步长</param>
        private void Scop_AdjustApplyFormViewEven(int start, int index)
        {
            // Works only on a stopped scope, when the buffers no longer grow; it resamples from
            // position start so that up to 1000 output points span index raw samples.
            if (!statusSystem)
            {
                // samplePeriod is in ms and offset reduces to (int)(index * i / 1000). Example at
                // 1600 Hz: samplePeriod 0.625 ms; start 100 with index 2000 takes every second
                // sample from 100 on, with startTime 62.5 ms and point spacing viewPeriod 1.25 ms.
                float samplePeriod = 1000 / (float)sampleFrequencyGlobalHz;
                //时间间隔
                float viewSpan = samplePeriod * index;
                float viewPeriod = viewSpan / 1000;
                float startTime = samplePeriod * start;
                List<float> buffC1 = new List<float>();
                List<float> buffC2 = new List<float>();
                List<float> buffC3 = new List<float>();
                List<float> buffC4 = new List<float>();
                List<Int32> time = new List<Int32>();
                for (int i = 0; i < 1000; i++)
                {
                    int offset = (int)(viewPeriod * i / samplePeriod);
                    // Stops at the first point past the end of buffChannel1, so the window can
                    // hold fewer than 1000 points; the other lists are read at the same position.
                    if (start + offset < buffChannel1.Count)
                    {
                        time.Add(i);
                        buffC1.Add(buffChannel1[(start + offset)]);
                        buffC2.Add(buffChannel2[(start + offset)]);
                        buffC3.Add(buffChannel3[(start + offset)]);
                        buffC4.Add(buffChannel4[(start + offset)]);
                    }
                    else
                    {
                        break;
                    }
                }
                // DataUpAdjustEvent is invoked even with an empty window, e.g. when start is
                // beyond the buffer.
                DataUpAdjustEvent(time, buffC1, buffC2, buffC3, buffC4, startTime, viewPeriod);
            }
        }
        #endregion
        #region CommDataDealEven采集消息传播接口
        /// <summary>
        /// 采集消息成功时，触发的采集缓存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Control_CommDataDealEven(object sender, CommEventArgs e)
        {
            ///将数据由整形转化为浮点型
            float[] Buff1 = DataChange(e.buff1, e.channel1Index);
            // Conversion runs outside the lock; each channel uses the measure code carried in the
            // args, which StatusModule copies from channel1 to channel4.
            float[] Buff2 = DataChange(e.buff2, e.channel2Index);
            float[] Buff3 = DataChange(e.buff3, e.channel3Index);
            float[] Buff4 = DataChange(e.buff4, e.channel4Index);
            //显示、保存、自动调整与导入在别的线程上用这些列表，都先锁buffChannel1
            lock (buffChannel1)
            {
                try
                {
                    // The four lists are appended together, so they keep equal lengths as long as
                    // the four incoming buffers match.
                    buffChannel1.AddRange(Buff1);
                    buffChannel2.AddRange(Buff2);
                    buffChannel3.AddRange(Buff3);
                    buffChannel4.AddRange(Buff4);

                    //根据扫描方式， 设置一次性显示的数量
                    if (scopModule == 8)
                    {
                        // In scopModule 8 the lists form a rolling window of the newest 1000
                        // samples: at 1003 entries the oldest 3 are dropped; other modes rely on
                        // the reset events instead.
                        if (buffChannel1.Count > 1000)
                        {
                            buffChannel1.RemoveRange(0, buffChannel1.Count - 1000);
                        }
                        if (buffChannel2.Count > 1000)
                        {
                            buffChannel2.RemoveRange(0, buffChannel2.Count - 1000);
                        }
                        if (buffChannel3.Count > 1000)
                        {
                            buffChannel3.RemoveRange(0, buffChannel3.Count - 1000);
                        }
                        if (buffChannel4.Count > 1000)
                        {
                            buffChannel4.RemoveRange(0, buffChannel4.Count - 1000);
                        }
                    }
                }
                catch
                {

                }
            }
        }
        #endregion
        #region 显示刷新
        /// <summary>
        /// 触发了显示的更新
        /// 显示更新定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataToViewTick_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Each channel's Y division and offset come from the view's handlers outside the
                // lock; a missing handler throws and the outer catch skips this tick.
                float y1 = GetYDivEvent(1);
                float y2 = GetYDivEvent(2);
                float y3 = GetYDivEvent(3);
                float y4 = GetYDivEvent(4);
                float Offset1 = GetOffsetEvent(1);
                float Offset2 = GetOffsetEvent(2);
                float Offset3 = GetOffsetEvent(3);
                float Offset4 = GetOffsetEvent(4);

                List<float> initData, initData2, initData3, initData4;
                // Only the scaling runs under the lock; Float2Init builds new lists, so the event
                // gets copies that later appends do not change.
                lock (buffChannel1)
                {
                    initData = Float2Init(buffChannel1, y1, Offset1);
                    initData2 = Float2Init(buffChannel2, y2, Offset2);
                    initData3 = Float2Init(buffChannel3, y3, Offset3);
                    initData4 = Float2Init(buffChannel4, y4, Offset4);
                }
                // Xtime is a field reused every tick, so the handler receives the same list object
                // each time, refilled with 0..n-1.
                Xtime.Clear();
                for (int i = 0; i < initData.Count; i++)
                {
                    Xtime.Add(i);
                }
                try
                {
                    // Period passed in ms, e.g. 16000 Hz gives 0.0625.
                    DataUpDateEvent(Xtime, initData, initData2, initData3, initData4, 1000f / sampleFrequencyGlobalHz);
                }
                catch
                { }
            }
            catch
            {

            }
        }
        #endregion
        /// <summary>
        /// 自动调整
        /// </summary>
        /// <returns></returns>
        private Set.ChannelSet[] Scop_ScopValueAutoAdjustEvent()
        {
            // Computes a per-channel offset and division that fit each buffer's span into the
            // view, working on copies taken under the lock.
            Set.ChannelSet[] ret = new Set.ChannelSet[4];
            List<float>[] buff = new List<float>[4];
            lock (buffChannel1)
            {
                buff[0] = new List<float>(buffChannel1);
                buff[1] = new List<float>(buffChannel2);
                buff[2] = new List<float>(buffChannel3);
                buff[3] = new List<float>(buffChannel4);
            }
            for (int j = 0; j < 4; j++)
            {
                float max = 0;
                float min = 0;
                if (buff[j].Count > 0)
                {
                    max = buff[j][0];
                    min = buff[j][0];
                    foreach (float value in buff[j])
                    {
                        if (value > max)
                        {
                            max = value;
                        }
                        if (value < min)
                        {
                            min = value;
                        }
                    }
                    ret[j] = new Set.ChannelSet();
                    // Offset centres the wave on zero and Div spreads its range over nine
                    // divisions. Example: min -20 and max 70 give Offset -25 and Div 10;
                    // Float2Init then maps 70 to (70 - 25) * 50 / 10 = 225 and -20 to -225.
                    ret[j].Offset = (-(max + min) / 2);
                    max = max - min;
                    ret[j].Div = max / 9;
                    // A flat signal has range 0, so without this floor Div would be 0 and
                    // Float2Init would divide by zero.
                    if (ret[j].Div < 0.01)
                    {
                        ret[j].Div = 0.01f;
                    }
                }
                else
                {
                    // An empty buffer gets Offset 0 and Div 50, which makes Float2Init's factor 1.
                    ret[j] = new Set.ChannelSet();
                    ret[j].Offset = 0;
                    ret[j].Div = 50;
                }
            }
            return ret;
        }
        #endregion
        #region 数据处理函数
        /// <summary>
        /// 定义了数据处理时间的一些尺度
        /// </summary>
        /// <param name="buff"></param>
        /// <param name="div"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        private List<float> Float2Init(List<float> buff, float div, float offset)
        {
            // Maps a value to display units as (value + offset) * 50 / div, written as two
            // divisions by div / 50. Example: value 12, offset -5 and div 10 give 35; a div of 0
            // yields infinite or NaN values under float rules rather than an exception.
            List<float> ret = new List<float>();
            for (int i = 0; i < buff.Count; i++)
            {
                ret.Add((buff[i] / (div / 50)) + offset / (div / 50));
            }
            return ret;
        }
        /// <summary>
        /// 触发了显示数据清空操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Control_DataResetEvent(object sender, EventArgs e)
        {
            // Clears all four lists under the shared lock; Xtime and the raw-sample workbook are
            // left as they are.
            lock (buffChannel1)
            {
                buffChannel1.Clear();
                buffChannel2.Clear();
                buffChannel3.Clear();
                buffChannel4.Clear();
            }
        }
        #region 数据转换
        /// <summary>
        /// 将整数型传输换为浮点型
        /// </summary>
        /// <param name="channelData"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private float[] DataChange(List<Int32> channelData, Int32 index)
        {
            // Converts each raw value by the machine type read at construction; for any machine
            // other than 512, 513 or 514 every value becomes 0.
            float[] ret = new float[channelData.Count];
            for (int i = 0; i < channelData.Count; i++)
            {
                float data = 0;
                if (machine == 512)
                {
                    data = DataChange_512(channelData[i], index);
                }
                else if (machine == 513)
                {
                    data = DataChange_513(channelData[i], index);
                }
                else if (machine == 514)
                {
                    data = DataChange_514(channelData[i], index);
                }
                ret[i] = data;
            }
            return ret;
        }
        /// <summary>
        /// Machine type from GetMachineEvent, set once in the constructor.
        /// </summary>
        private int machine;
        /// <summary>
        /// 512单位转换
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private float DataChange_512(int data, int index)
        {
            // Raw device integer to display units by measure code, e.g. code 3 turns 125 into 12.5
            // and code 9 turns 125 into 1.25; unlisted codes pass through unscaled, and
            // TrigLevelChange_512 applies the inverse factors.
            float ret;
            switch (index)
            {
                //电机电流
                case 3: ret = data / 10f; break;
                //位置指令
                case 4: ret = data / 5f; break;
                //位置反馈
                case 5: ret = data / 5f; break;
                //位置误差
                case 6: ret = data / 5f; break;
                //速度指令
                case 7: ret = (float)(data * 0.1); break;
                //速度反馈
                case 8: ret = (float)(data * 0.1); break;
                //速度误差
                case 9: ret = (float)(data * 0.01); break;
                //电流指令
                case 10: ret = (float)(data * 0.01); break;
                //电流反馈
                case 11: ret = (float)(data * 0.01); break;
                //双轴高频振动
                case 12: ret = (float)(data * 0.01); break;
                //输出编码器位置
                case 13: ret = (float)(data * 0.01); break;
                //速度观测
                case 14: ret = (float)(data * 0.01); break;
                //主轴编码器位置
                case 15: ret = (float)(data * 0.01); break;
                //跟随误差
                case 36: ret = (float)(data) / 5; break;
                default: ret = data; break;
            }
            return ret;
        }
        /// <summary>
        /// 513单位转换
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private float DataChange_513(int data, int index)
        {
            // Same factor as DataChange_512 for every code.
            float ret;
            switch (index)
            {
                //电机电流
                case 3: ret = data / 10f; break;
                //位置指令
                case 4: ret = data / 5f; break;
                //位置反馈
                case 5: ret = data / 5f; break;
                //位置误差
                case 6: ret = data / 5f; break;
                //速度指令
                case 7: ret = (float)(data * 0.1); break;
                //速度反馈
                case 8: ret = (float)(data * 0.1); break;
                //速度误差
                case 9: ret = (float)(data * 0.01); break;
                //电流指令
                case 10: ret = (float)(data * 0.01); break;
                //电流反馈
                case 11: ret = (float)(data * 0.01); break;
                //双轴高频振动
                case 12: ret = (float)(data * 0.01); break;
                //输出编码器位置
                case 13: ret = (float)(data * 0.01); break;
                //速度观测
                case 14: ret = (float)(data * 0.01); break;
                //主轴编码器位置
                case 15: ret = (float)(data * 0.01); break;
                //跟随误差
                case 36: ret = (float)(data) / 5; break;
                default: ret = data; break;
            }
            return ret;
        }
        /// <summary>
        /// 514单位转换
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private float DataChange_514(int data, int index)
        {
            // Numbers its codes differently from the 512 and 513 tables: codes 3 to 6 divide by
            // 1000, e.g. 2500 becomes 2.5, and several codes pass through unchanged.
            float ret;
            switch (index)
            {
                //主轴编码器位置
                case 0: ret = data; break;
                //负载编码器位置
                case 1: ret = data; break;
                //电机电流
                case 2: ret = (float)(data) / 5; break;
                //位置指令
                case 3: ret = (float)(data) / 1000; break;
                //位置反馈
                case 4: ret = (float)(data) / 1000; break;
                //位置误差
                case 5: ret = (float)(data) / 1000; break;
                //跟随误差
                case 6: ret = (float)(data) / 1000; break;
                //速度指令
                case 7: ret = data; break;
                //速度反馈
                case 8: ret = data; break;
                //速度误差
                case 9: ret = (float)(data * 0.01); break;
                //电流指令
                case 10: ret = data; break;
                //电流反馈
                case 11: ret = (float)(data * 0.01); break;
                //位置脉冲计数
                case 12: ret = data; break;
                //位置反馈(半闭环)
                case 13: ret = data; break;
                //速度增益
                case 14: ret = data; break;
                //位置增益
                case 15: ret = data; break;
                default: ret = data; break;
            }
            return ret;
        }
        #endregion
        /// <summary>
        /// 触发电平转换
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private int TrigLevelChange_512(int index, float value)
        {
            // Converts a trigger level given in display units back to device integers with the
            // inverse of DataChange_512's factor, truncating toward zero: code 3 with 2.57 gives
            // (int)25.7 = 25.
            int ret = 0;
            switch (index)
            {
                //电机电流
                case 3: ret = (int)(value * 10); break;
                //位置指令
                case 4: ret = (int)(value * 5); break;
                //位置反馈
                case 5: ret = (int)(value * 5); break;
                //位置误差
                case 6: ret = (int)(value * 5); break;
                //速度指令
                case 7: ret = (int)(value * 10); break;
                //速度反馈
                case 8: ret = (int)(value * 10); break;
                //速度误差
                case 9: ret = (int)(value * 100); break;
                //电流指令
                case 10: ret = (int)(value * 100); break;
                //电流反馈
                case 11: ret = (int)(value * 100); break;
                //双轴高频振动
                case 12: ret = (int)(value * 100); break;
                //输出编码器位置
                case 13: ret = (int)(value * 100); break;
                //速度观测
                case 14: ret = (int)(value * 100); break;
                //主轴编码器位置
                case 15: ret = (int)(value * 100); break;
                //跟随误差
                case 36: ret = (int)(value * 5); break;
                default: ret = (int)(value); break;
            }
            return ret;
        }
        /// <summary>
        /// 触发电平转换
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private int TrigLevelChange_513(int index, float value)
        {
            // Same factors as TrigLevelChange_512 for every code.
            int ret = 0;
            switch (index)
            {
                //电机电流
                case 3: ret = (int)(value * 10); break;
                //位置指令
                case 4: ret = (int)(value * 5); break;
                //位置反馈
                case 5: ret = (int)(value * 5); break;
                //位置误差
                case 6: ret = (int)(value * 5); break;
                //速度指令
                case 7: ret = (int)(value * 10); break;
                //速度反馈
                case 8: ret = (int)(value * 10); break;
                //速度误差
                case 9: ret = (int)(value * 100); break;
                //电流指令
                case 10: ret = (int)(value * 100); break;
                //电流反馈
                case 11: ret = (int)(value * 100); break;
                //双轴高频振动
                case 12: ret = (int)(value * 100); break;
                //输出编码器位置
                case 13: ret = (int)(value * 100); break;
                //速度观测
                case 14: ret = (int)(value * 100); break;
                //主轴编码器位置
                case 15: ret = (int)(value * 100); break;
                //跟随误差
                case 36: ret = (int)(value * 5); break;
                default: ret = (int)(value); break;
            }
            return ret;
        }
        /// <summary>
        /// 触发电平转换
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private int TrigLevelChange_514(int index, float value)
        {
            // Example with code 3: 1.2345 gives (int)1234.5 = 1234, which DataChange_514 shows as
            // 1.234.
            int ret = 0;
            switch (index)
            {
                //与DataChange_514同一序号，取其倒数
                //主轴编码器位置
                case 0: ret = (int)(value); break;
                //负载编码器位置
                case 1: ret = (int)(value); break;
                //电机电流
                case 2: ret = (int)(value * 5); break;
                //位置指令
                case 3: ret = (int)(value * 1000); break;
                //位置反馈
                case 4: ret = (int)(value * 1000); break;
                //位置误差
                case 5: ret = (int)(value * 1000); break;
                //跟随误差
                case 6: ret = (int)(value * 1000); break;
                //速度指令
                case 7: ret = (int)(value); break;
                //速度反馈
                case 8: ret = (int)(value); break;
                //速度误差
                case 9: ret = (int)(value * 100); break;
                //电流指令
                case 10: ret = (int)(value); break;
                //电流反馈
                case 11: ret = (int)(value * 100); break;
                //位置脉冲计数
                case 12: ret = (int)(value); break;
                //位置反馈(半闭环)
                case 13: ret = (int)(value); break;
                //速度增益
                case 14: ret = (int)(value); break;
                //位置增益
                case 15: ret = (int)(value); break;
                default: ret = (int)(value); break;
            }
            return ret;
        }
        #endregion

        private void DelegateEventAdd()
        {
            //  Module类的函数注册
            PelsaRel.Source.Scop.Module.Module.ChannelValueInitEven += new PelsaRel.Source.Scop.Module.Module.ChannelValueInit(Module_ChannelValueInitEven);
            PelsaRel.Source.Scop.Module.Module.ResponseOverTimeEvent += new PelsaRel.Source.Scop.Module.Module.ResponseOverTime(Module_ResponseOverTimeEvent);
            //  Scop类的函数注册
            ScopSpace.Scop.ChangeChannelValueEven += new ScopSpace.Scop.ChangeChannelValue(Scop_ChangeChannelValueEven);
            // Scop's static events route UI requests here: start and stop, close, zoom, view
            // refresh, mode query, auto-adjust, save and import; because they are static, every
            // Control instance adds its own handlers, which stay attached until
            // DelegateEventRemove runs.
            ScopSpace.Scop.ChangeConfigValueEven += new ScopSpace.Scop.ChangeConfigValue(Scop_ChangeConfigValueEven);
            ScopSpace.Scop.ScopStartEven += new ScopSpace.Scop.ScopStart(Scop_ScopStartEven);
            ScopSpace.Scop.ScopCloseEven += new ScopSpace.Scop.ScopClose(Scop_ScopCloseEven);
            ScopSpace.Scop.AdjustApplyFormViewEven += new ScopSpace.Scop.AdjustApplyFormView(Scop_AdjustApplyFormViewEven);
            ScopSpace.Scop.UpDataTheViewEvent += new ScopSpace.Scop.UpDataTheView(Scop_UpDataTheViewEvent);
            ScopSpace.Scop.ScopModuleFormControlEvent += new ScopSpace.Scop.ScopModuleFormControl(Scop_UpDataStatusStringTheViewEvent);
            ScopSpace.Scop.ScopValueAutoAdjustEvent += new ScopSpace.Scop.ScopValueAutoAdjust(Scop_ScopValueAutoAdjustEvent);
            ScopSpace.Scop.SaveWaveEvent += new ScopSpace.Scop.SaveWave(Scop_SaveWaveEvent);
            ScopSpace.Scop.InputWaveEvent += new ScopSpace.Scop.InputWave(Scop_InputWaveEvent);
            // DataResetEvent is the only instance event subscribed here; the state machine and the
            // start handler raise it to clear the buffers.
            DataResetEvent += new EventHandler<EventArgs>(Control_DataResetEvent);
        }
        private void DelegateEventRemove()
        {
            //  Module类的函数反注册
            PelsaRel.Source.Scop.Module.Module.ChannelValueInitEven -= new PelsaRel.Source.Scop.Module.Module.ChannelValueInit(Module_ChannelValueInitEven);
            // Removing with a newly built delegate works because delegates compare equal by target
            // and method.
            PelsaRel.Source.Scop.Module.Module.ResponseOverTimeEvent -= new PelsaRel.Source.Scop.Module.Module.ResponseOverTime(Module_ResponseOverTimeEvent);
            //  Scop类的函数反注册
            ScopSpace.Scop.ChangeChannelValueEven -= new ScopSpace.Scop.ChangeChannelValue(Scop_ChangeChannelValueEven);
            ScopSpace.Scop.ChangeConfigValueEven -= new ScopSpace.Scop.ChangeConfigValue(Scop_ChangeConfigValueEven);
            ScopSpace.Scop.ScopStartEven -= new ScopSpace.Scop.ScopStart(Scop_ScopStartEven);
            ScopSpace.Scop.ScopCloseEven -= new ScopSpace.Scop.ScopClose(Scop_ScopCloseEven);
            ScopSpace.Scop.AdjustApplyFormViewEven -= new ScopSpace.Scop.AdjustApplyFormView(Scop_AdjustApplyFormViewEven);
            ScopSpace.Scop.UpDataTheViewEvent -= new ScopSpace.Scop.UpDataTheView(Scop_UpDataTheViewEvent);
            ScopSpace.Scop.ScopModuleFormControlEvent -= new ScopSpace.Scop.ScopModuleFormControl(Scop_UpDataStatusStringTheViewEvent);
            ScopSpace.Scop.ScopValueAutoAdjustEvent -= new ScopSpace.Scop.ScopValueAutoAdjust(Scop_ScopValueAutoAdjustEvent);
            ScopSpace.Scop.SaveWaveEvent -= new ScopSpace.Scop.SaveWave(Scop_SaveWaveEvent);
            ScopSpace.Scop.InputWaveEvent -= new ScopSpace.Scop.InputWave(Scop_InputWaveEvent);
            // Of the timers, only the display timer's Elapsed handler is detached here;
            // Scop_ScopCloseEven disposes both right after.
            dataToViewTick.Elapsed -= new System.Timers.ElapsedEventHandler(dataToViewTick_Elapsed);
        }
        #region 通过消息进行回调执行的函数
        /// <summary>
        /// 模块初始化信息发送给通道控制器
        /// </summary>
        private void Module_ChannelValueInitEven(Int32 channel, ChannelValue value)
        {
            // Forwards the module's channel initialisation unchanged to this class's own
            // ChannelValueInitEven listeners.
            ChannelValueInitEven(channel, value);
        }
        /// <summary>
        /// 通道信息改变，修改其值存储
        /// </summary>
        private void Scop_ChangeChannelValueEven(int channel, string name, string value)
        {
            // Builds the ini key as Channel plus number plus name, e.g. channel 2 and name Measure
            // give Channel2Measure, the key Scop_ScopStartEven reads; the variable named section
            // is passed as the key under section Setting.
            string section = "Channel" + channel.ToString() + name;
            ChangeConfigEven("\\Config\\ScopInit.ini", "Setting", section, value);
        }
        /// <summary>
        /// 参数信息改变，修改其值存储
        /// </summary>
        private void Scop_ChangeConfigValueEven(string name, string value)
        {
            // Writes the name as a key of section Setting in the same ini file the start and
            // refresh handlers read.
            ChangeConfigEven("\\Config\\ScopInit.ini", "Setting", name, value);
        }
        /// <summary>
        /// 模块就绪回调的函数改变
        /// </summary>
        private void Module_ResponseOverTimeEvent()
        {
            // A module timeout stops a running scope: StopEvent fires only if it was running, then
            // statusSystem is cleared so controlTick stops driving the state machine.
            if (statusSystem)
            {
                StopEvent.Invoke();
            }
            statusSystem = false;
        }
        /// <summary>
        /// 示波器开始——启动服务
        /// </summary>
        /// <param name="status"></param>
        private void Scop_ScopStartEven(bool status)
        {
            if (status)
            {
                // Every setting is re-read from the ini file on start; int.Parse, float.Parse and
                // bool.Parse throw on a missing or malformed value, and an AutoModuleFrequency
                // outside 0 to 14 overruns the index arrays.
                scopModule = int.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "ScopModule"));
                channel1 = int.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "Channel1Measure"));
                channel2 = int.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "Channel2Measure"));
                channel3 = int.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "Channel3Measure"));
                channel4 = int.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "Channel4Measure"));
                // AutoModuleFrequency is read twice and indexes both arrays, e.g. 4 gives period
                // word 9 and 1600 Hz.
                samplePeriodIndex = sampleFrequencyIndex[int.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "AutoModuleFrequency"))];
                sampleFrequencyHz = sampleFrequencyArrayHz[int.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "AutoModuleFrequency"))];
                // TrigUnit is a measure code that selects the conversion factor for TrigLevel; for
                // any other machine type trigLevel keeps its previous value.
                int data = int.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "TrigUnit"));
                if (machine == 512)
                {
                    trigLevel = TrigLevelChange_512(data, float.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "TrigLevel")));
                }
                else if (machine == 513)
                {
                    trigLevel = TrigLevelChange_513(data, float.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "TrigLevel")));
                }
                else if (machine == 514)
                {
                    trigLevel = TrigLevelChange_514(data, float.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "TrigLevel")));
                }
                trigCondition = int.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "TrigCondition"));
                trigPresent = int.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "TrigPresent"));
                trigChannel = int.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "TrigChannel"));
                trigOnlyOne = bool.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "TrigOne"));
                ContinuationSamplePeriod = int.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "ContinuationFrequency"));
                if (scopModule == 8)
                {
                    // Integer division: ContinuationFrequency 300 gives 3 Hz, not 3.33.
                    sampleFrequencyGlobalHz = 1000 / ContinuationSamplePeriod;
                }
                else
                {
                    sampleFrequencyGlobalHz = sampleFrequencyHz;
                }

                // Setting statusSystem lets controlTick drive the machine; the buffers are cleared
                // and switchStatus set to Reset, so the next active tick begins by writing
                // TrigOperationAddr.
                statusSystem = status;
                DataResetEvent.Invoke(this, new EventArgs());
                switchStatus = StatusNum.Reset;
            }
            else
            {
                statusSystem = status;
                // Stopping saves the raw-sample workbook to scop.xls in the startup folder, in the
                // 2003 format chosen at construction.
                scopWorkbook.SaveAs(System.Windows.Forms.Application.StartupPath + "\\scop.xls");
            }

        }

        private float Scop_UpDataTheViewEvent()
        {
            // Refreshes mode and rates from the ini file without starting, and returns the display
            // sample period in ms, e.g. 1600 Hz gives 0.625; unlike the start handler it leaves
            // samplePeriodIndex and the trigger settings alone.
            scopModule = int.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "ScopModule"));
            ContinuationSamplePeriod = int.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "ContinuationFrequency"));
            sampleFrequencyHz = sampleFrequencyArrayHz[int.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "AutoModuleFrequency"))];
            if (scopModule == 8)
            {
                sampleFrequencyGlobalHz = 1000 / ContinuationSamplePeriod;
            }
            else
            {
                sampleFrequencyGlobalHz = sampleFrequencyHz;
            }
            return 1000f / sampleFrequencyGlobalHz;
        }

        private int Scop_UpDataStatusStringTheViewEvent()
        {
            // Returns the configured mode read straight from the ini file, not the value cached in
            // scopModule.
            return int.Parse(ReadConfigEvent("\\Config\\ScopInit.ini", "Setting", "ScopModule"));
        }

        private void Scop_SaveWaveEvent(List<string[]> msgString, string path)
        {
            SaveData(msgString, path);
        }

        private void Scop_InputWaveEvent(string path)
        {
            // The imported samples replace the buffers, and the display timer shows them on its
            // next tick.
            ReadDataScop(path);
        }

        private void Scop_ScopCloseEven()
        {
            // Close order: listeners are told first, then handlers are detached and both timers
            // disposed; an Elapsed call already running can still finish after Dispose.
            ControlCloseEvent.Invoke();
            DelegateEventRemove();
            controlTick.Dispose();
            dataToViewTick.Dispose();
        }
        #endregion
    }
}
