/*
 * Asks for an access level and password and hands them to the subscribers of CheckRootEvent. The
 * form then closes or shows a refusal depending on the answer raised through
 * Parameter2Control.RootResultEvent.
 */
using Config;
using ParameterControl;
using System;
using System.Windows.Forms;

namespace Root
{
    public partial class ParamterRoot : Form
    {
        public ParamterRoot()
        {
            InitializeComponent();
            // This subscribes to an event reached through its type, so the handler stays attached
            // until OnFormClosed removes it.
            Parameter2Control.RootResultEvent += RootResult;
        }
        public delegate void CheckRoot(int Root, string Password);
        public static event CheckRoot CheckRootEvent;

        private void buttonRootOk_Click(object sender, EventArgs e)
        {
            labelRootTitle.Text = "";
            int root;
            // Super level is sent as 1 and first level as 2. These codes differ from the grades
            // WriteRoot.Root returns.
            if (radioButtonSuperRoot.Checked)
            {
                root = 1;
            }
            else root = 2;
            // With no subscriber, nothing checks the password and the form stays open.
            if (CheckRootEvent!=null)
            {
                CheckRootEvent(root, textBoxRoot.Text);
            }
        }
        private  void RootResult(bool result)
        {
            if (result)
            {
                Close();
            }
            else
            {
                labelRootTitle.Text = "禁止访问！";
            }
        }
        private void buttonRootCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 确认成功或标题栏关闭时也注销，已关闭的窗体不再收到结果
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Parameter2Control.RootResultEvent -= RootResult;
            base.OnFormClosed(e);
        }
       
    }
}
