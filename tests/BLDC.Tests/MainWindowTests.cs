using System.Windows.Forms;
using Config;
using ServoPcControlSpace;
using Xunit;

namespace BLDC.Tests
{
    public class MainWindowTests
    {
        private static string Status()
        {
            return Ui.Run(() => Ui.Field<ToolStripStatusLabel>(Ui.Main, "statusOnLine").Text);
        }

        [Fact]
        public void GoesOnlineWhenTheDriveAnswersAScreenAndOfflineWhenItIsGone()
        {
            ServoPcControl main = Ui.Main;
            using (new Drive())
            {
                Ui.Menu("menuMontor");
                Wait.Until(() => main.SystemOnLine);
                Assert.Equal(Ui.Language("Main", "OnLine"), Status());
            }
            try
            {
                Wait.Until(() => !main.SystemOnLine);
                Assert.Equal(Ui.Language("Main", "OffLine"), Status());
                using (new Drive())
                {
                    Wait.Until(() => main.SystemOnLine);
                }
            }
            finally
            {
                Ui.Run(() => Ui.Child<MontorSpace.Montor>().Close());
            }
        }

        [Fact]
        public void LanguageSwitchRewritesSettingAndRetitlesTheOpenScreens()
        {
            // raised counts how often LanguageEvent fires; the handler is removed in finally
            // because the event is static and outlives the test.
            int raised = 0;
            ServoPcControl.ServoPcControlLanguage count = () => raised++;
            ServoPcControl.ServoPcControlLanguageEvent += count;
            using (new Drive())
            {
                Ui.Menu("menuWarning");
                try
                {
                    Ui.Menu("menuEnglish");
                    Assert.Equal("English", new IniConfig(Application.StartupPath + "\\Setting.ini").IniReadValue("Setting", "Language"));
                    Assert.Equal(1, raised);
                    Assert.Equal("BLDC servo drive tool", Ui.Run(() => Ui.Main.Text));
                    Assert.Equal("Alarms", Ui.Run(() => Ui.Child<WarningSpace.Warning>().Text));
                }
                finally
                {
                    ServoPcControl.ServoPcControlLanguageEvent -= count;
                    // Switching back to Chinese restores Setting.ini, which the last check
                    // confirms through the Chinese language file.
                    Ui.Menu("menuChinese");
                    Ui.Run(() => Ui.Child<WarningSpace.Warning>().Close());
                }
            }
            Assert.Equal("报警", Ui.Language("Warning", "FormLabel"));
        }

        [Fact]
        public void WriteRootKeepsLevelZeroAndShowsTheErrorOnAWrongPassword()
        {
            // Posted because menuRoot opens a modal dialog, which would block a synchronous Run
            // until the dialog closed.
            Ui.Post(() => Ui.Menu("menuRoot"));
            Form root = Ui.WaitForm("WriteRoot");
            Ui.Run(() =>
            {
                Ui.Field<RadioButton>(root, "radioButtonFirstRoot").Checked = true;
                Ui.Field<TextBox>(root, "textBoxRoot").Text = "wrong";
                Ui.Field<Button>(root, "buttonRootOk").PerformClick();
            });
            Assert.Equal(Ui.Language("Root", "PassWorldError"), Ui.Run(() => Ui.Field<Label>(root, "labelRootTitle").Text));
            Assert.Equal(0, Ui.Run(() => ((RootSpace.WriteRoot)root).Root));
            Ui.Run(() => Ui.Field<Button>(root, "buttonRootCancel").PerformClick());
            Wait.Until(() => Ui.Run(() => !root.Visible));
            // After cancel, the permission text in the status bar still ends in level 0.
            Assert.EndsWith("0", Ui.Run(() => Ui.Field<ToolStripStatusLabel>(Ui.Main, "statusRoot").Text));
        }
    }
}
