/*
 * Shows a password dialog with first-level and super-level choices and turns a matching entry into
 * a grade exposed by Root: 1 for first level, 10 for super level, 0 otherwise. Labels and the
 * error text come from the language INI file named in Setting.ini. The OK button and the Enter key
 * run the same check. Success sets DialogResult to OK before closing, so a ShowDialog caller can
 * read Root afterwards.
 */
using System;
using Config;
using System.Windows.Forms;

namespace RootSpace
{     
    public partial class WriteRoot : Form
    {
        /// <summary>
        /// Holds the text shown under the box after a failed attempt; LanguageInit fills it.
        /// </summary>
        string Error = "";
        private string firstRootString= "<first-root-password>";
        internal static readonly string SuperRootString = "<super-root-password>";
        int RootGrade;

        /// <summary>
        /// Reads the Language key from Setting.ini next to the executable, then loads the file of
        /// that name from the Language folder and takes every caption from its Root section. It
        /// must run after InitializeComponent because it writes to the controls.
        /// </summary>
        private void LanguageInit()
        {
            string filepath = Application.StartupPath;
            IniConfig cfg = new IniConfig(filepath + @"\Setting.ini");
            string Language = cfg.IniReadValue("Setting", "Language");
            filepath = filepath + @"\Language\" + Language + ".ini";
            cfg = new IniConfig(filepath);
            radioButtonFirstRoot.Text = cfg.IniReadValue("Root", "FirstRoot");
            radioButtonSuperRoot.Text = cfg.IniReadValue("Root", "SuperRoot");

            label1.Text = cfg.IniReadValue("Root", "label_Pass");
            buttonRootOk.Text = cfg.IniReadValue("Root", "button_OK");
            buttonRootCancel.Text = cfg.IniReadValue("Root", "button_Cancel");

            Error = cfg.IniReadValue("Root", "PassWorldError");
        }
        public WriteRoot()
        {
            InitializeComponent();
            LanguageInit();
            RootGrade = 0;
        }

        /// <summary>
        /// 返回权限等级
        /// </summary>
        public int Root
        {
            // A grade of 10 is the value the parameter table loaders test for when deciding to
            // include parameters whose Root field is 10. A grade of 0 means no access or a
            // cancelled dialog.
            get
            {
                return  RootGrade;
            }
        }
        /// <summary>
        /// The input is lowercased before the comparison. A failed attempt sets the grade to 0 and
        /// leaves the form open with the error text.
        /// </summary>
        private void buttonRootOk_Click(object sender, EventArgs e)
        {

            if (radioButtonFirstRoot.Checked)
            {
                if (textBoxRoot.Text.ToLower() == firstRootString)
                {
                    RootGrade = 1;
                    labelRootTitle.Text ="";
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                }
                else
                {
                    RootGrade = 0;
                    labelRootTitle.Text = Error;
                }
            }
            else if (radioButtonSuperRoot.Checked)
            {
                if (textBoxRoot.Text.ToLower() == SuperRootString)
                {
                    RootGrade = 10;
                    labelRootTitle.Text = "";
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                }
                else
                {
                    RootGrade = 0;
                    labelRootTitle.Text = Error;
                }
            }

        }

        private void buttonRootCancel_Click(object sender, EventArgs e)
        {
            // Cancel forces grade 0, so a caller reading Root after a cancelled dialog sees no
            // access.
            RootGrade = 0;
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void WriteRoot_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                 
            }
        }

        private void textBoxRoot_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key code 13 is Enter. It repeats the OK button's check so the password can be
            // submitted from the keyboard.
            if (e.KeyChar == 13)
            {
                if (radioButtonFirstRoot.Checked)
                {
                    if (textBoxRoot.Text.ToLower() == firstRootString)
                    {
                        RootGrade = 1;
                        labelRootTitle.Text = "";
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        RootGrade = 0;
                        labelRootTitle.Text = Error;
                    }
                }
                else if (radioButtonSuperRoot.Checked)
                {
                    if (textBoxRoot.Text.ToLower() == SuperRootString)
                    {
                        RootGrade = 10;
                        labelRootTitle.Text = "";
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        RootGrade = 0;
                        labelRootTitle.Text = Error;
                    }
                }
            }
        }
    }
}
