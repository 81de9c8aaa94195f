using System;
using System.Reflection;
using System.Windows.Forms;
using ServoPcControlSpace;
using Xunit;

namespace BLDC.Tests
{
    public class MontorWarningTests
    {
        [Fact]
        public void MonitorShowsSignedAndScaledValuesAndTheInputTerminals()
        {
            // 65436 at 2107 is -100 as a signed 16-bit value, 1234 at 2110 is shown with two
            // decimals as 12.34, and 5 (binary 101) at 2121 feeds the input terminal text.
            using (new Drive(2107, 65436, 2110, 1234, 2121, 5))
            {
                Ui.Menu("menuMontor");
                MontorSpace.Montor montor = Ui.Child<MontorSpace.Montor>();
                DataGridView grid = Ui.Field<DataGridView>(montor, "dataGridView_Montor");
                try
                {
                    // Waits on row 10's value, which holds 12.34 only once a poll has been
                    // answered.
                    Wait.Until(() => Ui.Run(() => "12.34".Equals(grid.Rows[10].Cells[2].Value?.ToString())));
                    Assert.Equal("d07.f.spd", Ui.Run(() => grid.Rows[7].Cells[1].Value.ToString()));
                    Assert.Equal("-100", Ui.Run(() => grid.Rows[7].Cells[2].Value.ToString()));
                    Assert.Equal("d16.i.io", Ui.Run(() => grid.Rows[21].Cells[1].Value.ToString()));
                    // Selecting the d16.i.io row fills textBox1 with the terminal states; for 5
                    // the test expects DI1 and DI3 OFF and DI2 ON.
                    Ui.Run(() => grid.CurrentCell = grid.Rows[21].Cells[1]);
                    string text = Ui.Run(() => Ui.Field<TextBox>(montor, "textBox1").Text);
                    Assert.Contains("DI1    OFF", text);
                    Assert.Contains("DI2    ON", text);
                    Assert.Contains("DI3    OFF", text);
                }
                finally
                {
                    Ui.Run(() => montor.Close());
                }
            }
        }

        [Fact]
        public void AfterACrcErrorTheNextPollGoesOutWithoutWaiting()
        {
            Ui.Menu("menuMontor");
            MontorSpace.Montor montor = Ui.Child<MontorSpace.Montor>();
            ServoPcControl main = Ui.Main;
            // The private static event field holds the delegate list; invoking it stands in for
            // the main window reporting a failed check on the monitor's reply.
            Delegate verify = (Delegate)typeof(ServoPcControl).GetField("ServoPcControlVerifyMessageEven", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            try
            {
                main.MontorIsLoad = false;      //the main window's loop leaves the monitor to the test
                main.ParameterSendApply = true;     //once the loop takes this, its own monitor request has been answered
                Wait.Until(() => !main.ParameterSendApply);
                Ui.Run(() =>
                {
                    // MontorSend queues a monitor request and the verify call marks it failed,
                    // both on the UI thread as the loop would run them.
                    Ui.Call(montor, "MontorSend", ServoPcControlMessageType.MontorUpdata);
                    verify.DynamicInvoke(ServoPcControlMessageType.MontorUpdata);
                });
                Assert.False(Ui.Field<bool>(montor, "montorWaitResponse"));     //else the next poll spins on the UI thread
                Assert.True(Ui.Run(() =>
                {
                    // Clearing the send flag first shows that this second MontorSend queues a new
                    // request on its own.
                    main.CommunicationSendDataUpdata = false;
                    Ui.Call(montor, "MontorSend", ServoPcControlMessageType.MontorUpdata);
                    return main.CommunicationSendDataUpdata;
                }));
            }
            finally
            {
                Ui.Run(() => montor.Close());
            }
        }

        [Fact]
        public void AlarmBitsShowTheirCodesAndTextsAndClearWritesRegister2001()
        {
            // 3 at 2025 sets the two lowest alarm bits, which are expected to show as AL.001 and
            // AL.002 with their texts from the alarm file.
            using (new Drive(2025, 3))
            {
                Ui.Menu("menuWarning");
                WarningSpace.Warning warning = Ui.Child<WarningSpace.Warning>();
                try
                {
                    RadioButton first = Ui.Field<RadioButton>(warning, "radioButton1");
                    Wait.Until(() => Ui.Run(() => first.Visible && first.Text == "AL.001 过流"));
                    Assert.Equal("AL.002 过压", Ui.Run(() => Ui.Field<RadioButton>(warning, "radioButton2").Text));
                    // Checking an alarm fills textBox1 with its 报警原因 and 处理方法 lines.
                    Ui.Run(() => first.Checked = true);
                    string details = Ui.Run(() => Ui.Field<TextBox>(warning, "textBox1").Text);
                    Assert.Contains("报警原因:  功率模块电流过大", details);
                    Assert.Contains("处理方法:  检查电机接线与增益", details);

                    Ui.Run(() => Ui.Field<Button>(warning, "buttonErrorClear").PerformClick());
                    Wait.Until(() => Ui.ReadRegisters(2001, 1)[0] == 1);
                }
                finally
                {
                    Ui.Run(() => warning.Close());
                }
            }
        }

        [Fact]
        public void ReadHistoryWritesTheRecordAddressAndFillsTheTable()
        {
            //one record, the drive is a plain memory: index 0, AL.005, 12.5 h, speed 300, DI in the low byte of 2068
            using (new Drive(2055, 0, 2056, 5, 2058, 125, 2060, 300, 2068, 0xA5C3))
            {
                Ui.Menu("menuWarning");
                WarningSpace.Warning warning = Ui.Child<WarningSpace.Warning>();
                DataGridView grid = Ui.Field<DataGridView>(warning, "dataGridView_Error");
                try
                {
                    Ui.Run(() => Ui.Field<Button>(warning, "buttonReadHistory").PerformClick());
                    // The record's 125 at 2058 shows as 12.5, and the low byte 0xC3 of 2068 shows
                    // as the bit string 11000011.
                    Wait.Until(() => Ui.Run(() => "AL.005".Equals(grid.Rows[0].Cells[0].Value)));
                    Assert.Equal("12.5", Ui.Run(() => grid.Rows[0].Cells[1].Value));
                    Assert.Equal("300", Ui.Run(() => grid.Rows[0].Cells[2].Value));
                    Assert.Equal("11000011", Ui.Run(() => grid.Rows[0].Cells[9].Value));
                    Assert.Equal(new ushort[] { 0x3D0, 0, 4 }, Ui.ReadRegisters(2050, 3));
                    Ui.Run(() => grid.CurrentCell = grid.Rows[0].Cells[0]);
                    // Selecting the record shows AL.005's description from the alarm file.
                    Assert.Equal("超速", Ui.Run(() => Ui.Field<Label>(warning, "labelErrorHistoryDescribe").Text));
                }
                finally
                {
                    Ui.Run(() => warning.Close());
                }
            }
        }
    }
}
