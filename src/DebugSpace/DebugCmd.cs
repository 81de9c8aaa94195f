/*
 * The debug assistant, an MDI child of the main window: the user picks read (03), write one (06)
 * or write several (10), a register address and a count or values, and sends it; the reply's
 * registers, or that the drive did not answer, are listed below. Like the other screens it reaches
 * the drive only through the main window's communication loop, filling the request only when the
 * user has asked.
 */
using System;
using System.Windows.Forms;
using Config;
using ModbusTreatySpace;
using MyClassSpace;
using ServoPcControlSpace;

namespace DebugSpace
{
    /// <summary>
    /// Keeps at most one pending request: a click only stores it, and it leaves for the drive when
    /// the main window raises its send event with DebugUpdata. The reply or the timeout that
    /// follows is then listed once.
    /// </summary>
    public class DebugCmd : Form
    {
        private ServoPcControl mainForm;
        /// <summary>
        /// Set only by a click whose input parsed without error, then taken and cleared by
        /// DebugSend. Null means there is nothing to send, and a second click before the hand-over
        /// replaces the first request.
        /// </summary>
        private CommClass request;          //用户要发送的请求
        /// <summary>
        /// True from the hand-over until the first reply or timeout. This means only one of the two
        /// is listed, and replies or timeouts that come while this form has nothing outstanding are
        /// ignored.
        /// </summary>
        private bool waitResponse = false;
        private string noAnswerText = "", inputErrorText = "";

        public DebugCmd(ServoPcControl mdiName)
        {
            InitializeComponent();
            mainForm = mdiName;
            mainForm.DebugCmdIsLoad = true;
            // Static events hold this form through these handlers, so each subscription made here
            // is removed again in DebugCmd_FormClosed.
            ServoPcControl.ServoPcControlSendMessageEven += DebugSend;
            ServoPcControl.ServoPcControlReceiveMessageEven += CommResponseDeal;
            ServoPcControl.ServoPcControlResponseOverTimeMessageEven += DebugResponseOverTime;
            ServoPcControl.ServoPcControlLanguageEvent += LanguageInit;
            // The order matters: index 0, 1 and 2 map to Read_03, Write_06 and WriteMultiple_10 in
            // buttonSend_Click.
            comboBoxFunction.Items.AddRange(new object[] { "03", "06", "10" });
            comboBoxFunction.SelectedIndex = 0;
            LanguageInit();
        }

        /// <summary>
        /// Reads the language name from Setting.ini, then the texts from Language\&lt;name&gt;.ini,
        /// and runs again on each language event.
        /// </summary>
        private void LanguageInit()
        {
            string path = Application.StartupPath;
            IniConfig setting = new IniConfig(path + "\\Setting.ini");
            IniConfig ini = new IniConfig(path + "\\Language\\" + setting.IniReadValue("Setting", "Language") + ".ini");
            Text = ini.IniReadValue("Debug", "FormLabel");
            labelFunction.Text = ini.IniReadValue("Debug", "Function");
            labelAddress.Text = ini.IniReadValue("Debug", "Address");
            labelData.Text = ini.IniReadValue("Debug", "Data");
            buttonSend.Text = ini.IniReadValue("Debug", "Send");
            noAnswerText = ini.IniReadValue("Debug", "NoAnswer");
            inputErrorText = ini.IniReadValue("Debug", "InputError");
        }

        /// <summary>
        /// 03：数据为寄存器个数；06、10：数据为写入值，以空格或逗号分隔
        /// </summary>
        private void buttonSend_Click(object sender, EventArgs e)
        {
            StringDeal strDeal = new StringDeal();
            CommClass cell = new CommClass();
            try
            {
                // Spaces and commas both separate values and empty entries are dropped, so "5, 6
                // 7" gives three values.
                string[] data = textBoxData.Text.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                cell.MachineAddress = 1;
                // Accepts decimal or 0x hexadecimal, so "0x834" and "2100" give the same address.
                cell.FunctionCoderAddress = strDeal.String2Uint16(textBoxAddress.Text);
                cell.CommModel = comboBoxFunction.SelectedIndex == 0 ? CommModel.Read_03 : comboBoxFunction.SelectedIndex == 1 ? CommModel.Write_06 : CommModel.WriteMultiple_10;
                if (cell.CommModel == CommModel.Read_03)
                {
                    // For 03 only the first entry counts, and only as decimal; with no data the
                    // index throws and the catch reports the input error.
                    cell.RwRegistersNumber = ushort.Parse(data[0]);
                }
                else
                {
                    // 06 writes only the first value and 10 writes every value, so 10 with "5 6 7"
                    // gives three registers.
                    cell.RwRegistersNumber = (ushort)(cell.CommModel == CommModel.Write_06 ? 1 : data.Length);
                    for (int i = 0; i < cell.RwRegistersNumber; i++)
                    {
                        cell.RegistersValue[i] = strDeal.String2Uint16(data[i]);
                    }
                }
            }
            catch (Exception)
            {
                // Any parse failure ends here before request is touched, so an earlier pending
                // request survives.
                textBoxResult.AppendText(inputErrorText + "\r\n");
                return;
            }
            request = cell;
        }

        /// <summary>
        /// The cell is put in place before CommunicationSendDataUpdata is raised, and request is
        /// cleared so it goes out only once.
        /// </summary>
        private void DebugSend(ServoPcControlMessageType msg)
        {
            if (msg == ServoPcControlMessageType.DebugUpdata && request != null)
            {
                mainForm.CommunicationCell = request;
                request = null;
                waitResponse = true;
                mainForm.CommunicationSendDataUpdata = true;
            }
        }

        /// <summary>
        /// Lists the function code as two hex digits and the address, then the count for a 10 reply
        /// or each register value otherwise. For example, a 03 reply at 2100 with values 5 and 7
        /// gives "03  2100:  5  7".
        /// </summary>
        private void CommResponseDeal(ServoPcControlMessageType msg)
        {
            if (msg == ServoPcControlMessageType.DebugUpdata && waitResponse)
            {
                waitResponse = false;
                Modbus modbus = mainForm.GetReturnForModbus;
                string text = ((int)modbus.ReturnCmd).ToString("X2") + "  " + modbus.ReturnFunctionCoderAddress + ":";
                if (modbus.ReturnCmd == CommModel.WriteMultiple_10)
                {
                    text += "  " + modbus.ReturnRegistersCount;
                }
                else
                {
                    for (int i = 0; i < modbus.ReturnRegistersCount; i++)
                    {
                        text += "  " + modbus.ReturnRegistersValue[i];
                    }
                }
                textBoxResult.AppendText(text + "\r\n");
            }
        }

        /// <summary>
        /// Clearing the flag here also means a reply that arrives after the timeout is not listed.
        /// </summary>
        private void DebugResponseOverTime()
        {
            if (waitResponse)
            {
                waitResponse = false;
                textBoxResult.AppendText(noAnswerText + "\r\n");
            }
        }

        /// <summary>
        /// Undoes the constructor's load flag and its static subscriptions.
        /// </summary>
        private void DebugCmd_FormClosed(object sender, FormClosedEventArgs e)
        {
            mainForm.DebugCmdIsLoad = false;
            ServoPcControl.ServoPcControlSendMessageEven -= DebugSend;
            ServoPcControl.ServoPcControlReceiveMessageEven -= CommResponseDeal;
            ServoPcControl.ServoPcControlResponseOverTimeMessageEven -= DebugResponseOverTime;
            ServoPcControl.ServoPcControlLanguageEvent -= LanguageInit;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.labelFunction = new System.Windows.Forms.Label();
            this.comboBoxFunction = new System.Windows.Forms.ComboBox();
            this.labelAddress = new System.Windows.Forms.Label();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.labelData = new System.Windows.Forms.Label();
            this.textBoxData = new System.Windows.Forms.TextBox();
            this.buttonSend = new System.Windows.Forms.Button();
            this.textBoxResult = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelFunction
            // 
            this.labelFunction.Location = new System.Drawing.Point(12, 15);
            this.labelFunction.Name = "labelFunction";
            this.labelFunction.Size = new System.Drawing.Size(80, 18);
            // 
            // comboBoxFunction
            // 
            this.comboBoxFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFunction.Location = new System.Drawing.Point(95, 12);
            this.comboBoxFunction.Name = "comboBoxFunction";
            this.comboBoxFunction.Size = new System.Drawing.Size(60, 20);
            // 
            // labelAddress
            // 
            this.labelAddress.Location = new System.Drawing.Point(170, 15);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(80, 18);
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Location = new System.Drawing.Point(253, 12);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new System.Drawing.Size(80, 21);
            // 
            // labelData
            // 
            this.labelData.Location = new System.Drawing.Point(12, 45);
            this.labelData.Name = "labelData";
            this.labelData.Size = new System.Drawing.Size(80, 18);
            // 
            // textBoxData
            // 
            this.textBoxData.Location = new System.Drawing.Point(95, 42);
            this.textBoxData.Name = "textBoxData";
            this.textBoxData.Size = new System.Drawing.Size(238, 21);
            // 
            // buttonSend
            // 
            this.buttonSend.Location = new System.Drawing.Point(345, 40);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(80, 25);
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // textBoxResult
            // 
            this.textBoxResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxResult.Location = new System.Drawing.Point(12, 75);
            this.textBoxResult.Multiline = true;
            this.textBoxResult.Name = "textBoxResult";
            this.textBoxResult.ReadOnly = true;
            this.textBoxResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxResult.Size = new System.Drawing.Size(413, 260);
            // 
            // DebugCmd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(437, 347);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.labelFunction, this.comboBoxFunction, this.labelAddress, this.textBoxAddress,
            this.labelData, this.textBoxData, this.buttonSend, this.textBoxResult});
            this.Name = "DebugCmd";
            this.ShowIcon = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DebugCmd_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label labelFunction;
        private System.Windows.Forms.ComboBox comboBoxFunction;
        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.Label labelData;
        private System.Windows.Forms.TextBox textBoxData;
        private System.Windows.Forms.Button buttonSend;
        private System.Windows.Forms.TextBox textBoxResult;
    }
}
