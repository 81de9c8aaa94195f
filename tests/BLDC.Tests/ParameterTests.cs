/*
 * Drives the parameter screen end to end. Each test opens the screen from the main menu through
 * WithParameter and reaches its private controls and table by field name. It acts on them on the
 * UI thread through Ui.Run, or through Ui.Post where a click leads to a window that is then found
 * with Ui.WaitForm. The using blocks create a Drive from address, value pairs, whose registers the
 * screen reads and writes and Ui.ReadRegisters checks. Column 2 of each table row holds the value
 * shown for that parameter.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PcConntrolSpaceParameter2;
using ServoPcControlSpace;
using Xunit;

namespace BLDC.Tests
{
    public class ParameterTests
    {
        /// <summary>
        /// Closes the screen in finally, so a failing assertion inside test still leaves no
        /// parameter window open for the next test.
        /// </summary>
        private static void WithParameter(Action<Parameter2, DataTable> test)
        {
            Ui.Menu("menuParameter");
            Parameter2 screen = Ui.Child<Parameter2>();
            try
            {
                test(screen, Ui.Field<DataTable>(screen, "table"));
            }
            finally
            {
                Ui.Run(() => screen.Close());
            }
        }

        /// <summary>
        /// Reads column 2 of the given row as text, on the UI thread where the screen updates the
        /// table.
        /// </summary>
        private static string Setting(DataTable table, int row)
        {
            return Ui.Run(() => table.Rows[row][2].ToString());
        }

        /// <summary>
        /// Waits for the next window named MessageBoxForm and closes it; used after each posted
        /// action that ends with a message box.
        /// </summary>
        private static void CloseMessageBox()
        {
            Form box = Ui.WaitForm("MessageBoxForm");
            Ui.Run(() => box.Close());
        }

        [Fact]
        public void ReadAllFillsEveryRowWithTheDrivesValuesSignedAndScaled()
        {
            // Rows 3 to 5 are scaled by 0.1 (455 to 45.5, 500 to 50). Row 6 reads 65036 as the
            // signed value -500, and row 7 reads 65535 as -1 and scales it to -0.01. Rows 0 to 2,
            // 8 and 9 show the register as is.
            string[] expected = { "1", "10", "3", "45.5", "50", "300", "-500", "-0.01", "250", "2" };
            // Arguments pair a register address with its value, so register 6 holds 65036 and
            // register 9 holds 2.
            using (new Drive(0, 1, 1, 10, 2, 3, 3, 455, 4, 500, 5, 3000, 6, 65036, 7, 65535, 8, 250, 9, 2))
            {
                Ui.ReadRegisters(0, 1);     //the main window finds the new drive first
                WithParameter((screen, table) =>
                {
                    Ui.Run(() => Ui.Field<Button>(screen, "buttonReadAll").PerformClick());
                    // Waits for row 9 to show its register value 2 before comparing every row.
                    Wait.Until(() => Setting(table, 9) == "2");
                    for (int row = 0; row < expected.Length; row++)
                    {
                        Assert.Equal(expected[row], Setting(table, row));
                    }
                });
            }
        }

        [Fact]
        public void WriteChangesTheDrivesRegisterOnlyAfterParamterRootGrantsIt()
        {
            using (new Drive())
            {
                WithParameter((screen, table) =>
                {
                    DataGridView grid = Ui.Field<DataGridView>(screen, "dataGridViewParameter");
                    Ui.Run(() =>
                    {
                        // Makes row 6 current and gives it -1000, the value then expected in
                        // register 6.
                        grid.CurrentCell = grid.Rows[6].Cells[0];
                        table.Rows[6][2] = "-1000";
                    });
                    // Posted, unlike the Run calls, so the test thread goes on while the
                    // ParamterRoot window that the click opens is shown.
                    Ui.Post(() => Ui.Field<Button>(screen, "buttonWrite").PerformClick());
                    Form root = Ui.WaitForm("ParamterRoot");
                    Ui.Run(() =>
                    {
                        Ui.Field<RadioButton>(root, "radioButtonFirstRoot").Checked = true;
                        Ui.Field<Button>(root, "buttonRootOk").PerformClick();
                    });
                    // The radioButtonFirstRoot choice is refused: the title shows the refusal text
                    // and register 6 still reads 0.
                    Assert.Equal("禁止访问！", Ui.Run(() => Ui.Field<Label>(root, "labelRootTitle").Text));
                    Assert.Equal(new ushort[] { 0 }, Ui.ReadRegisters(6, 1));
                    // Each attempt re-selects the super-root option and retypes the password, so
                    // the wrong and right tries differ only in the text.
                    Action<string> superRoot = password => Ui.Run(() =>
                    {
                        Ui.Field<RadioButton>(root, "radioButtonSuperRoot").Checked = true;
                        Ui.Field<TextBox>(root, "textBoxRoot").Text = password;
                        Ui.Field<Button>(root, "buttonRootOk").PerformClick();
                    });
                    superRoot("wrong");
                    // A wrong password keeps the window open, with the refusal title and register
                    // 6 unchanged.
                    Assert.True(Ui.Run(() => root.Visible));
                    Assert.Equal("禁止访问！", Ui.Run(() => Ui.Field<Label>(root, "labelRootTitle").Text));
                    Assert.Equal(new ushort[] { 0 }, Ui.ReadRegisters(6, 1));
                    // The matching password lets the write through; the message box that follows
                    // is closed before the register is watched.
                    superRoot(RootSpace.WriteRoot.SuperRootString);
                    CloseMessageBox();
                    // -1000 as a 16-bit two's complement value is 64536, the raw value waited for
                    // in register 6.
                    Wait.Until(() => Ui.ReadRegisters(6, 1)[0] == unchecked((ushort)-1000));
                });
            }
        }

        [Fact]
        public void ExportThenImportRestoresChangedValues()
        {
            string path = Path.GetTempFileName();
            WithParameter((screen, table) =>
            {
                object control = Ui.Field<object>(screen, "control");
                // Posted because the save ends in a message box, which CloseMessageBox then
                // dismisses; row 3 is exported as PA_03=40.0.
                Ui.Post(() => Ui.Call(control, "SaveTheParameter", new int[] { table.Rows.Count }, path));
                CloseMessageBox();
                Assert.Contains("PA_03=40.0", File.ReadAllLines(path));
                // Changes row 3 to 99 so the import has a value to restore.
                Ui.Run(() => table.Rows[3][2] = "99");
                Ui.Post(() => Ui.Call(control, "InputTheParameter", path));
                CloseMessageBox();
                Assert.Equal("40.0", Setting(table, 3));
            });
        }

        [Fact]
        public void ReadAllOfAnEmptyGroupListEndsAtOnce()
        {
            WithParameter((screen, table) =>
            {
                object control = Ui.Field<object>(screen, "control");
                // Found by reflection with an exact object parameter and invoked on the test
                // thread, so the test passes only if the call returns for an empty group list.
                MethodInfo readAll = control.GetType().GetMethod("ReadAllParameter", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(object) }, null);
                readAll.Invoke(control, new object[] { new int[0] });
            });
        }

        [Fact]
        public void ReadAllWithNoDriveDoesNotHang()
        {
            int requests = 0;
            // Counts ParameterUpdata messages sent through the static event while the screen
            // reads.
            ServoPcControl.ServoPcControlSendMessage count = msg =>
            {
                if (msg == ServoPcControlMessageType.ParameterUpdata)
                {
                    requests++;
                }
            };
            ServoPcControl.ServoPcControlSendMessageEven += count;
            try
            {
                WithParameter((screen, table) =>
                {
                    Ui.Run(() => Ui.Field<Button>(screen, "buttonReadAll").PerformClick());
                    // With no drive, waiting for at least one request per row shows the read-all
                    // goes on through the whole table.
                    Wait.Until(() => requests >= table.Rows.Count);
                    // Row 0 keeps 0, as nothing answered.
                    Assert.Equal("0", Setting(table, 0));
                });
            }
            finally
            {
                // Unsubscribed in finally because the event is static and would otherwise keep
                // counting in later tests.
                ServoPcControl.ServoPcControlSendMessageEven -= count;
            }
        }
    }
}
