using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Config;
using InitFileSpace;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using PelsaRel.Source.Parameter.parameter;
using XmlSpace;
using Xunit;

namespace BLDC.Tests
{
    public class InitFileDebugTests
    {
        private static readonly string Dir513 = Application.StartupPath + "/File/_513/Chinese/";

        /// <summary>
        /// A workbook laid out the way ReadData reads it: titles in the first row, an item a row.
        /// Several sheets are named "A,B", and a null row starts the next one.
        /// </summary>
        private static string Workbook(string sheets, params string[][] rows)
        {
            IWorkbook workbook = new HSSFWorkbook();
            string[] names = sheets.Split(',');
            ISheet s = workbook.CreateSheet(names[0]);
            // at counts rows within the current sheet; a null entry opens the sheet with the next
            // name and sets at to -1, so the loop's at++ puts that sheet's first row at 0. E.g.
            // "Warning,More" with a null after four rows places the next row at row 0 of More. An
            // empty array gives a row with no cells.
            for (int r = 0, at = 0; r < rows.Length; r++, at++)
            {
                if (rows[r] == null)
                {
                    s = workbook.CreateSheet(names[workbook.NumberOfSheets]);
                    at = -1;
                    continue;
                }
                IRow row = s.CreateRow(at);
                for (int c = 0; c < rows[r].Length; c++)
                {
                    row.CreateCell(c).SetCellValue(rows[r][c]);
                }
            }
            // Saved as a binary .xls (HSSF) under a fresh temp name.
            string path = Path.GetTempFileName() + ".xls";
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                workbook.Write(fs);
            }
            return path;
        }

        /// <summary>
        /// Converts the workbook as machine 513 in Chinese for the kind of file the radio button names.
        /// </summary>
        private static string Convert(InitFile tool, string kind, string workbook)
        {
            return Ui.Run(() =>
            {
                // Both radio buttons are set and ReadData runs on the UI thread; the message label
                // then holds the outcome the tests compare.
                Ui.Field<RadioButton>(tool, "radioButton2").Checked = true;
                Ui.Field<RadioButton>(tool, kind).Checked = true;
                tool.ReadData(workbook);
                return Ui.Field<Label>(tool, "labelMessage").Text;
            });
        }

        private static void WithInitFile(Action<InitFile> test)
        {
            // Removing earlier output keeps files left by another test from satisfying these
            // assertions.
            if (Directory.Exists(Application.StartupPath + "/File/_513")) Directory.Delete(Application.StartupPath + "/File/_513", true);
            Ui.Menu("menuInitFile");
            InitFile tool = Ui.Child<InitFile>();
            try
            {
                test(tool);
            }
            finally
            {
                // The tool is closed even when an assertion fails, so the next Ui.Child lookup
                // cannot find a leftover one.
                Ui.Run(() => tool.Close());
            }
        }

        [Fact]
        public void ConvertedMonitorAndAlarmFilesAreWhatTheScreensRead()
        {
            WithInitFile(tool =>
            {
                string montor = Workbook("Montor",
                    new[] { "显示序号", "监控值", "显示项目", "单位", "通讯地址", "说明", "包含负数值", "小数点位数", "高16位字节" },
                    new[] { "d00.spd", "0", "电机速度", "r/min", "2100", "实际转速", "True", "0", "False" },
                    new[] { "d01.ic", "0", "电机电流", "A", "2101", "电流有效值", "False", "2", "False" });
                // Message1 comes from the active language file, so the check holds whichever
                // language is set.
                Assert.Equal(Ui.Language("Init", "Message1"), Convert(tool, "radioButtonMontor", montor));
                //a blank row, and a second sheet with a blank title
                string warning = Workbook("Warning,More",
                    new[] { "代码", "报警内容", "报警等级", "报警原因", "处理方法" },
                    new[] { "AL.001", "过流", "故障", "电流过大", "检查接线" },
                    new string[0],
                    new[] { "AL.002", "过压", "故障", "电压过高", "检查电源" },
                    null,
                    new[] { "代码", "", "报警内容" },
                    new[] { "AL.003", "-", "欠压" });
                // The first sheet has a blank row between AL.001 and AL.002, and More has an empty
                // second title that pushes 报警内容 into its third column; the checks after this block
                // expect all three alarms, with AL.003's text 欠压 taken from that column.
                Assert.Equal(Ui.Language("Init", "Message1"), Convert(tool, "radioButtonWarning", warning));
            });

            IniConfig setting = new IniConfig(Application.StartupPath + "\\Setting.ini");
            // Machine 513 makes the monitor screen open the converted file; the finally restores
            // 512 for the other tests.
            setting.IniWriteValue("Setting", "Machine", "513");
            try
            {
                Ui.Menu("menuMontor");
                MontorSpace.Montor screen = Ui.Child<MontorSpace.Montor>();
                DataGridView grid = Ui.Field<DataGridView>(screen, "dataGridView_Montor");
                // Two data rows come from the workbook, and column 8 holds the decimal places,
                // given as 2 for 电机电流.
                Assert.Equal(2, Ui.Run(() => grid.Rows.Count));
                Assert.Equal("电机电流", Ui.Run(() => grid.Rows[1].Cells[3].Value));
                Assert.Equal("2", Ui.Run(() => grid.Rows[1].Cells[8].Value));
                Ui.Run(() => screen.Close());
            }
            finally
            {
                setting.IniWriteValue("Setting", "Machine", "512");
            }
            XmlOperation information = new XmlOperation(Dir513 + "WarnInformation_513_Chinese.xml");
            // Number counts the alarms from both sheets, 3 in all, with the blank row adding none.
            Assert.Equal("3", information.XmlReadFileValueNode("WarningInformation").Attributes["Number"].Value);
            Assert.Equal("过压", information.XmlReadFileValueString("WarningInformation", "AL.002", "报警内容"));
            Assert.Equal("欠压", information.XmlReadFileValueString("WarningInformation", "AL.003", "报警内容"));
        }

        [Fact]
        public void AConvertedParameterFileGivesTheRowsEachRootLevelMaySee()
        {
            string[] titles = { "功能码", "名称", "设定", "范围", "默认参数", "单位", "设定方式", "生效时间", "通讯地址", "最小值", "最大值", "说明", "符号", "小数位", "权限", "停机设定", "预留" };
            // Builds one parameter row in which root fills the 权限 column and reserve fills the 预留
            // column; every other cell is fixed.
            Func<string, string, string, string[]> row = (code, root, reserve) =>
                new[] { code, "名称" + code, "5", "0-9", "1", "-", "运行设定", "立即", "0x0001", "0", "9", "-", "False", "0", root, "False", reserve };
            // Roots 0, 1, 10 and 0, with PA_03 marked reserved.
            string workbook = Workbook("PA", titles, row("PA_00", "0", "False"), row("PA_01", "1", "False"), row("PA_02", "10", "False"), row("PA_03", "0", "True"));
            WithInitFile(tool => Assert.Equal(Ui.Language("Init", "Message1"), Convert(tool, "radioButtonParameter", workbook)));

            string file = Dir513 + "ParameterConfig_513_Chinese.xml";
            ParameterDataTable table = new ParameterDataTable();
            // At level 0 only PA_00 and PA_01 are listed: PA_02 needs level 10, and reserved PA_03
            // is left out at every level tried. The first column marks PA_00 with ○ and PA_01,
            // whose root 1 is above the level, with ●; at level 1 PA_01 turns to ○.
            table.GetXmlTable(file, 0);
            DataTable pa = table.DataTableList.Tables["PA"];
            Assert.Equal(new[] { "○", "PA_00", "●", "PA_01" }, new[] { pa.Rows[0][0], pa.Rows[0][1], pa.Rows[1][0], pa.Rows[1][1] });
            Assert.Equal(2, pa.Rows.Count);
            table.GetXmlTable(file, 1);
            Assert.Equal("○", table.DataTableList.Tables["PA"].Rows[1][0]);
            table.GetXmlTable(file, 10);
            Assert.Equal(3, table.DataTableList.Tables["PA"].Rows.Count);

            // CompareDataTable uses the same level filter, and each of its rows holds the code and
            // the 设定 value, here PA_02 and 5.
            CompareDataTable compare = new CompareDataTable();
            compare.GetXmlTable(file, 0);
            Assert.Equal(2, compare.DataTableList.Tables["PA"].Rows.Count);
            compare.GetXmlTable(file, 10);
            DataTable all = compare.DataTableList.Tables["PA"];
            Assert.Equal(new object[] { "PA_02", "5" }, all.Rows[2].ItemArray);

            //18 groups, more sheets than a sheet has columns
            List<string> groups = new List<string>();
            List<string[]> rows = new List<string[]>();
            // Each group adds a null (start a new sheet), the titles and one row; GetRange drops
            // the first null so PA lands on the first sheet, giving 18 sheets against 17 title
            // columns.
            for (char g = 'A'; g <= 'R'; g++)
            {
                groups.Add("P" + g);
                rows.AddRange(new[] { null, titles, row("P" + g + "_00", "0", "False") });
            }
            workbook = Workbook(string.Join(",", groups), rows.GetRange(1, rows.Count - 1).ToArray());
            WithInitFile(tool => Assert.Equal(Ui.Language("Init", "Message1"), Convert(tool, "radioButtonParameter", workbook)));
            table.GetXmlTable(file, 0);
            Assert.Equal(18, table.DataTableList.Tables.Count);
        }

        [Fact]
        public void AMissingWorkbookShowsMessage2AndTheProgramGoesOn()
        {
            // A workbook path that does not exist is expected to end in Message2, with the main
            // window still up afterwards.
            WithInitFile(tool =>
                Assert.Equal(Ui.Language("Init", "Message2"), Convert(tool, "radioButtonMontor", "/tmp/no-such-workbook.xls")));
            Assert.True(Ui.Run(() => Ui.Main.Visible));
        }

        [Fact]
        public void DebugCmdReadsAndWritesTheDrivesRegisters()
        {
            using (new Drive(2100, 7, 2101, 65535))
            {
                Ui.ReadRegisters(2100, 2);      //the main window finds the new drive first
                // The debug window is opened from the tool's button and stays open after
                // WithInitFile closes the tool.
                WithInitFile(tool => Ui.Run(() => Ui.Field<Button>(tool, "buttonDebug").PerformClick()));
                DebugSpace.DebugCmd debug = Ui.Child<DebugSpace.DebugCmd>();
                TextBox result = Ui.Field<TextBox>(debug, "textBoxResult");
                // Sets the function index, address and data text and presses send as a user would;
                // indexes 0, 1 and 2 show up as 03, 06 and 10 in the result lines checked below.
                Action<int, string, string> send = (function, address, data) => Ui.Run(() =>
                {
                    Ui.Field<ComboBox>(debug, "comboBoxFunction").SelectedIndex = function;
                    Ui.Field<TextBox>(debug, "textBoxAddress").Text = address;
                    Ui.Field<TextBox>(debug, "textBoxData").Text = data;
                    Ui.Field<Button>(debug, "buttonSend").PerformClick();
                });
                try
                {
                    send(0, "2100", "2");
                    Wait.Until(() => Ui.Run(() => result.Text.Contains("03  2100:  7  65535")));
                    send(1, "2001", "5");
                    Wait.Until(() => Ui.Run(() => result.Text.Contains("06  2001:  5")));
                    // The address is given in hex and shows as 16; the data mixes comma and space
                    // separators, yet the reply reports three registers.
                    send(2, "0x10", "1, 2 3");
                    Wait.Until(() => Ui.Run(() => result.Text.Contains("10  16:  3")));
                }
                finally
                {
                    Ui.Run(() => debug.Close());
                }
                // Read back over the main window's own loop, so these checks do not rest on the
                // debug window's display.
                Assert.Equal(new ushort[] { 5 }, Ui.ReadRegisters(2001, 1));
                Assert.Equal(new ushort[] { 1, 2, 3 }, Ui.ReadRegisters(16, 3));
            }
        }
    }
}
