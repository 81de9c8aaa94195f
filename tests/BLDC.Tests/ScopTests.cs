/*
 * Exercises the oscilloscope window. WithScop opens it from the menu and hands each test the
 * window and its private control object, whose per-channel sample lists, save and read methods and
 * module are reached by name. Settings flow through ScopInit.ini: tests write keys there before
 * starting, and read keys back to check the window's Config and Auto buttons, so WithScop restores
 * the file's text afterwards. A Drive built from address, value pairs supplies register 2020 and
 * the sample registers from 2220. Ui.ReadRegisters checks the settings the window writes from
 * 2210.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Config;
using ScopSpace;
using Xunit;

namespace BLDC.Tests
{
    public class ScopTests
    {
        /// <summary>
        /// Several tests also read or write this file directly with IniConfig.
        /// </summary>
        private static readonly string ScopInit = Application.StartupPath + "/Config/ScopInit.ini";

        /// <summary>
        /// Opens the scope from the menu with ScopInit.ini as shipped, and puts the file back after.
        /// </summary>
        private static void WithScop(Action<Scop, object> test)
        {
            // Read before the window opens, so the restored text is the file as it stood before
            // the test, whatever the window or test writes.
            string saved = File.ReadAllText(ScopInit);
            Ui.Menu("menuScop");
            Scop scop = Ui.Child<Scop>();
            try
            {
                test(scop, Ui.Field<object>(scop, "control"));
            }
            finally
            {
                Ui.Run(() => scop.Close());
                // Runs after Close, so anything written up to and including the close is undone.
                File.WriteAllText(ScopInit, saved);
            }
        }

        /// <summary>
        /// The channel's live list: the scope's timers change it, so compare a copy (ToArray, GetRange).
        /// </summary>
        private static List<float> Buffer(object control, int channel)
        {
            return Ui.Field<List<float>>(control, "buffChannel" + channel);
        }

        [Fact]
        public void AutoModeWritesTheSettingsDeliversTheSamplesConvertedAndStopWritesScopXls()
        {
            //finished flag, then five samples of channels 1-2 (32 bit) and 3-4 (16 bit)
            List<int> registers = new List<int> { 2020, 0x30 };
            // Sample s spans six registers from 2220 + 6 * s. Offsets 1, 3, 4 and 5 get values,
            // and offsets 0 and 2 stay unset, which read as zero.
            for (int s = 0; s < 5; s++)
            {
                // The mask stores -300 * s as 16 bits, so for s = 1 register 2230 holds 65236,
                // which channel 3 reads back as -300 and scales to -30.
                registers.AddRange(new[] { 2220 + 6 * s + 1, 1000 * s, 2220 + 6 * s + 3, 50 * s, 2220 + 6 * s + 4, (-300 * s) & 0xFFFF, 2220 + 6 * s + 5, 200 * s });
            }
            string xls = Application.StartupPath + "/scop.xls";
            // Deleted first so that File.Exists at the end shows this run wrote it.
            File.Delete(xls);
            using (new Drive(registers.ToArray()))
            {
                WithScop((scop, control) =>
                {
                    //a timeout stops sampling, so the main window first finds the new drive
                    Assert.Equal(new ushort[] { 0x30 }, Ui.ReadRegisters(2020, 1));
                    // The first click starts sampling.
                    Ui.Run(() => Ui.Field<Button>(scop, "buttonStart").PerformClick());
                    // Channel 4 reaching five samples is the signal to compare the first five of
                    // each channel; for s = 4, channel 1 gets 4000 x 0.1 = 400 and channel 4 gets
                    // 800 x 0.01 = 8.
                    Wait.Until(() => Buffer(control, 4).Count >= 5);
                    Assert.Equal(new float[] { 0, 100, 200, 300, 400 }, Buffer(control, 1).GetRange(0, 5));      //speed feedback x0.1
                    Assert.Equal(new float[] { 0, 5, 10, 15, 20 }, Buffer(control, 2).GetRange(0, 5));          //motor current /10
                    Assert.Equal(new float[] { 0, -30, -60, -90, -120 }, Buffer(control, 3).GetRange(0, 5));    //speed command x0.1
                    Assert.Equal(new float[] { 0, 2, 4, 6, 8 }, Buffer(control, 4).GetRange(0, 5));             //current feedback x0.01
                    //1 kHz is index 15, channels 8 and 3, 7 and 11, level 0, condition 0, channel 0, auto mode 2
                    Assert.Equal(new ushort[] { 15, (3 << 8) + 8, (11 << 8) + 7, 0, 0, 0, 0, 2 }, Ui.ReadRegisters(2210, 8));
                    //drawn at 50 a division: 100 r/min at 100 a division is one half
                    Wait.Until(() => Ui.Field<List<float>[]>(scop, "waves")[0].Count >= 5);
                    Assert.Equal(50f, Ui.Field<List<float>[]>(scop, "waves")[0][1]);

                    // The second click on the same button stops sampling and saves scop.xls beside
                    // the program.
                    Ui.Run(() => Ui.Field<Button>(scop, "buttonStart").PerformClick());
                    Assert.True(File.Exists(xls));
                });
            }
        }

        [Fact]
        public void ASavedWaveReadsBackTheSameChannels()
        {
            WithScop((scop, control) =>
            {
                string path = Path.GetTempFileName() + ".xls";
                // Four channels of three samples, with negative and fractional values, so sign and
                // precision must survive the file.
                float[][] wave = { new float[] { 1.5f, -2, 3 }, new float[] { 4, 5, 6 }, new float[] { 7, 8, 9.25f }, new float[] { 0, 0, -1 } };
                Ui.Run(() =>
                {
                    for (int c = 0; c < 4; c++)
                    {
                        Buffer(control, c + 1).AddRange(wave[c]);
                    }
                    // Saved with one settings pair, then the lists are emptied, so whatever
                    // ReadDataScop loads can only come from the file.
                    Ui.Call(control, "SaveData", new List<string[]> { new[] { "Channel1Div", "100" } }, path);
                    for (int c = 0; c < 4; c++)
                    {
                        Buffer(control, c + 1).Clear();
                    }
                    Ui.Call(control, "ReadDataScop", path);
                });
                for (int c = 0; c < 4; c++)
                {
                    Assert.Equal(wave[c], Buffer(control, c + 1).ToArray());
                }

                //a last row without channels 3 and 4 is left out of every channel
                NpoiExcel.Excel shortRow = new NpoiExcel.Excel();
                // A 2003-format workbook with one sheet, Sheet1, written outside the window.
                shortRow.CreateWorkBook2003();
                shortRow.AddSheet("Sheet1");
                // Row 1 gets 1 in columns 5 to 8, one column per channel; row 2 gets 2 only in
                // columns 5 and 6.
                for (int column = 5; column <= 8; column++)
                {
                    shortRow.Write(0, 1, column, 1f);
                    if (column < 7)
                    {
                        shortRow.Write(0, 2, column, 2f);
                    }
                }
                shortRow.SaveAs(path);
                Ui.Run(() => Ui.Call(control, "ReadDataScop", path));
                for (int c = 1; c <= 4; c++)
                {
                    // Each channel holds only row 1's value: row 2 was dropped whole, not just its
                    // missing columns.
                    Assert.Equal(new float[] { 1 }, Buffer(control, c).ToArray());
                }

                //a wave that can't be saved says so
                Ui.Post(() => Ui.Call(control, "SaveData", new List<string[]>(), "/no-such-folder/wave.xls"));
                Form box = Ui.WaitForm("MessageBoxForm");
                Ui.Run(() => box.Close());
            });
        }

        [Fact]
        public void On514TheTriggerLevelIsScaledAsThatChannelsSamplesAre()
        {
            // Machine is set to 514 in Setting.ini for this test and set to 512 in the outer
            // finally.
            IniConfig setting = new IniConfig(Application.StartupPath + "\\Setting.ini");
            setting.IniWriteValue("Setting", "Machine", "514");
            try
            {
                using (new Drive(2020, 0x30))
                {
                    WithScop((scop, control) =>
                    {
                        IniConfig ini = new IniConfig(ScopInit);
                        ini.IniWriteValue("Setting", "TrigUnit", "3");         //position command, sampled /1000
                        // Written before Start is clicked, so the start picks up this level and
                        // the unit set above.
                        ini.IniWriteValue("Setting", "TrigLevel", "1.5");
                        Ui.ReadRegisters(2020, 1);      //the main window finds the new drive first
                        Ui.Run(() => Ui.Field<Button>(scop, "buttonStart").PerformClick());
                        try
                        {
                            // Waits for register 2214 to turn nonzero, then expects 2213 to read 0
                            // and 2214 the level 1.5 x 1000 = 1500, the same /1000 scale the
                            // unit's samples get.
                            Wait.Until(() => Ui.ReadRegisters(2214, 1)[0] != 0);
                            Assert.Equal(new ushort[] { 0, 1500 }, Ui.ReadRegisters(2213, 2));
                        }
                        finally
                        {
                            // The second click stops sampling even when the check fails, before
                            // WithScop closes the window.
                            Ui.Run(() => Ui.Field<Button>(scop, "buttonStart").PerformClick());
                        }
                    });
                }
            }
            finally
            {
                setting.IniWriteValue("Setting", "Machine", "512");
            }
        }

        [Fact]
        public void ClosingTheScopeFailsARequestStillWaitingAfterAnEarlierSuccess()
        {
            using (new Drive(2020, 0x30))
            {
                Ui.ReadRegisters(2020, 1);      //the main window finds the new drive first
                // Opened without WithScop: closing the window mid-test is the step under test.
                Ui.Menu("menuScop");
                Scop scop = Ui.Child<Scop>();
                object module = Ui.Field<object>(Ui.Field<object>(scop, "control"), "ModuleLevel");
                // A first read at address 1 succeeds, so the request that follows waits after an
                // earlier success.
                Assert.Equal(new ushort[] { 0x30 }, (ushort[])Ui.Call(module, "Control_ReadDataEven", (ushort)1, (ushort)2020, 1));
                ushort[] late = null;
                // Runs on its own thread because the call blocks waiting for an answer.
                Thread read = new Thread(() => late = (ushort[])Ui.Call(module, "Control_ReadDataEven", (ushort)2, (ushort)2020, 1));      //no drive has address 2
                read.Start();
                // Closes only once the module reports it is waiting, so the close meets a pending
                // request.
                Wait.Until(() => Ui.Field<bool>(module, "waitingResponse"));
                Ui.Run(() => scop.Close());
                // The thread must end within a second of the close, and Assert.Empty fails on
                // null, so the read returns an empty array rather than null.
                Assert.True(read.Join(1000));
                Assert.Empty(late);
            }
        }

        [Fact]
        public void ConfigOkWritesTheModeAndTriggerKeys()
        {
            WithScop((scop, control) =>
            {
                // Posted because Config opens the ScopConfig dialog, which WaitForm then finds.
                Ui.Post(() => Ui.Field<Button>(scop, "buttonConfig").PerformClick());
                Form config = Ui.WaitForm("ScopConfig");
                Ui.Run(() =>
                {
                    Ui.Field<RadioButton>(config, "radioButtonTrig").Checked = true;
                    Ui.Field<ComboBox>(config, "comboBoxTrigChannel").SelectedIndex = 1;
                    Ui.Field<ComboBox>(config, "comboBoxTrigSet").SelectedIndex = 2;
                    Ui.Field<NumericUpDown>(config, "numericUpDownTrigThreshold").Value = 12.5m;
                    Ui.Field<Button>(config, "buttonOk").PerformClick();
                });
                // Waits for the dialog to hide before reading the file that the OK click wrote.
                Wait.Until(() => Ui.Run(() => !config.Visible));
                IniConfig ini = new IniConfig(ScopInit);
                // Trigger mode is stored as ScopModule 4, and each combo box's selected index is
                // stored as a number.
                Assert.Equal("4", ini.IniReadValue("Setting", "ScopModule"));
                Assert.Equal("1", ini.IniReadValue("Setting", "TrigChannel"));
                Assert.Equal("2", ini.IniReadValue("Setting", "TrigCondition"));
                Assert.Equal("12.5", ini.IniReadValue("Setting", "TrigLevel"));
                // Trigger channel index 1 is channel 2, so TrigUnit copies Channel2Measure.
                Assert.Equal(ini.IniReadValue("Setting", "Channel2Measure"), ini.IniReadValue("Setting", "TrigUnit"));
                //the label is set once ShowDialog has returned, which may be after the dialog is hidden
                Wait.Until(() => Ui.Run(() => Ui.Field<Label>(scop, "labelStatus").Text.StartsWith("触发模式")));
            });
        }

        [Fact]
        public void AutoGivesEachChannelTheDivAndOffsetThatFitItsSamples()
        {
            WithScop((scop, control) =>
            {
                Ui.Run(() =>
                {
                    for (int c = 1; c <= 4; c++)
                    {
                        // Channel c gets -10c, 80c and 20; 20 lies inside that range, so only the
                        // two ends decide div and offset.
                        Buffer(control, c).AddRange(new float[] { -10 * c, 80 * c, 20 });
                    }
                    Ui.Field<Button>(scop, "buttonAuto").PerformClick();
                });
                NumericUpDown[] div = Ui.Field<NumericUpDown[]>(scop, "numericDiv");
                NumericUpDown[] offset = Ui.Field<NumericUpDown[]>(scop, "numericOffset");
                Assert.Equal(10m, Ui.Run(() => div[0].Value));          //(80 + 10) / 9
                Assert.Equal(-35m, Ui.Run(() => offset[0].Value));      //-(80 - 10) / 2
                // Channel 4 has -40 and 320: (320 + 40) / 9 = 40 and -(320 - 40) / 2 = -140.
                Assert.Equal(40m, Ui.Run(() => div[3].Value));
                Assert.Equal(-140m, Ui.Run(() => offset[3].Value));
                // Auto also stores channel 1's div and offset in ScopInit.ini.
                Assert.Equal("10", new IniConfig(ScopInit).IniReadValue("Setting", "Channel1Div"));
                Assert.Equal("-35", new IniConfig(ScopInit).IniReadValue("Setting", "Channel1Y0Offset"));
            });
        }
    }
}
