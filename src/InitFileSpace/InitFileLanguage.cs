/*
 * Loads the form's control texts and status messages from the language file named by the Language
 * setting in Setting.ini.
 */
namespace InitFileSpace
{
    using ServoPcControlSpace;
    using System.Windows.Forms;
    using System.Data.OleDb;

    public partial class InitFile : Form
    {
        /// <summary>
        /// 定界面语言
        /// </summary>
        private void LanguageInit()
        {
            string startupPath = Application.StartupPath;
            Config.IniConfig setting = new Config.IniConfig(startupPath + "\\Setting.ini");
            string language = setting.IniReadValue("Setting", "Language");
            // The setting value names the file directly: "English" reads Language\English.ini from
            // the startup folder.
            string path = startupPath + "\\Language\\" + language + ".ini";
            Config.IniConfig ini = new Config.IniConfig(path);
            this.Text = ini.IniReadValue("Init", "Title");
            groupBox4.Text = ini.IniReadValue("Init", "GroupTitle1");
            groupBox3.Text = ini.IniReadValue("Init", "GroupTitle2");
            groupBox2.Text = ini.IniReadValue("Init", "GroupTitle3");
            groupBox5.Text = ini.IniReadValue("Init", "GroupTitil4");
            radioButton1.Text = ini.IniReadValue("Init", "Check1");
            radioButton2.Text = ini.IniReadValue("Init", "Check2");
            radioButton3.Text = ini.IniReadValue("Init", "Check3");
            radioButtonParameter.Text = ini.IniReadValue("Init", "Check4");
            radioButtonMontor.Text = ini.IniReadValue("Init", "Check5");
            radioButtonWarning.Text = ini.IniReadValue("Init", "Check6");
            radioButtonExcelTypeInput.Text = ini.IniReadValue("Init", "Check7");
            label3.Text = ini.IniReadValue("Init", "Label1");
            label5.Text = ini.IniReadValue("Init", "Label2");
            // label6 reuses the Label1 key, so it shows the same text as label3.
            label6.Text = ini.IniReadValue("Init", "Label1");
            // These two entries feed ReadData's success and failure messages, so a language switch
            // also changes later status text.
            messageString[0] = ini.IniReadValue("Init", "Message1");
            messageString[1] = ini.IniReadValue("Init", "Message2");
            buttonInputFilePath.Text = ini.IniReadValue("Init", "Button1");
            buttonUpdata.Text = ini.IniReadValue("Init", "Button2");
            radioButton5.Text = ini.IniReadValue("Init", "Check8");
            radioButton6.Text = ini.IniReadValue("Init", "Check9");
        }
    }
}
