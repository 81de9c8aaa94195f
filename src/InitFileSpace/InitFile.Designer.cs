namespace InitFileSpace
{
    partial class InitFile
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxInputFilePath = new System.Windows.Forms.TextBox();
            this.buttonInputFilePath = new System.Windows.Forms.Button();
            this.textBoxOutputFilePath = new System.Windows.Forms.TextBox();
            this.buttonOutputFilePathXml = new System.Windows.Forms.Button();
            this.comboBoxMachineType = new System.Windows.Forms.ComboBox();
            this.buttonOutPut = new System.Windows.Forms.Button();
            this.buttonUpdata = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxOutPutPath = new System.Windows.Forms.TextBox();
            this.buttonOutPutFilePath = new System.Windows.Forms.Button();
            this.radioButtonExcelTypeOutPut = new System.Windows.Forms.RadioButton();
            this.radioButtonXmlTypeOutPut = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.checkBoxInputType = new System.Windows.Forms.CheckBox();
            this.radioButtonExcelTypeInput = new System.Windows.Forms.RadioButton();
            this.radioButtonXMLTypeInput = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButtonWarning = new System.Windows.Forms.RadioButton();
            this.radioButtonMontor = new System.Windows.Forms.RadioButton();
            this.radioButtonParameter = new System.Windows.Forms.RadioButton();
            this.saveFileDialogOutput = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialogOutput = new System.Windows.Forms.OpenFileDialog();
            this.buttonDebug = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxInputFilePath
            // 
            this.textBoxInputFilePath.Location = new System.Drawing.Point(32, 75);
            this.textBoxInputFilePath.Name = "textBoxInputFilePath";
            this.textBoxInputFilePath.ReadOnly = true;
            this.textBoxInputFilePath.Size = new System.Drawing.Size(273, 21);
            this.textBoxInputFilePath.TabIndex = 0;
            // 
            // buttonInputFilePath
            // 
            this.buttonInputFilePath.Location = new System.Drawing.Point(328, 75);
            this.buttonInputFilePath.Name = "buttonInputFilePath";
            this.buttonInputFilePath.Size = new System.Drawing.Size(75, 23);
            this.buttonInputFilePath.TabIndex = 1;
            this.buttonInputFilePath.Text = "打开";
            this.buttonInputFilePath.UseVisualStyleBackColor = true;
            this.buttonInputFilePath.Click += new System.EventHandler(this.buttonInputFilePath_Click);
            // 
            // textBoxOutputFilePath
            // 
            this.textBoxOutputFilePath.Location = new System.Drawing.Point(28, 195);
            this.textBoxOutputFilePath.Name = "textBoxOutputFilePath";
            this.textBoxOutputFilePath.ReadOnly = true;
            this.textBoxOutputFilePath.Size = new System.Drawing.Size(277, 21);
            this.textBoxOutputFilePath.TabIndex = 2;
            this.textBoxOutputFilePath.Visible = false;
            // 
            // buttonOutputFilePathXml
            // 
            this.buttonOutputFilePathXml.Location = new System.Drawing.Point(328, 195);
            this.buttonOutputFilePathXml.Name = "buttonOutputFilePathXml";
            this.buttonOutputFilePathXml.Size = new System.Drawing.Size(75, 23);
            this.buttonOutputFilePathXml.TabIndex = 3;
            this.buttonOutputFilePathXml.Text = "打开";
            this.buttonOutputFilePathXml.UseVisualStyleBackColor = true;
            this.buttonOutputFilePathXml.Visible = false;
            this.buttonOutputFilePathXml.Click += new System.EventHandler(this.buttonOutputFilePathXml_Click);
            // 
            // comboBoxMachineType
            // 
            this.comboBoxMachineType.FormattingEnabled = true;
            this.comboBoxMachineType.Location = new System.Drawing.Point(114, 21);
            this.comboBoxMachineType.Name = "comboBoxMachineType";
            this.comboBoxMachineType.Size = new System.Drawing.Size(248, 20);
            this.comboBoxMachineType.TabIndex = 4;
            this.comboBoxMachineType.Visible = false;
            // 
            // buttonOutPut
            // 
            this.buttonOutPut.Location = new System.Drawing.Point(328, 149);
            this.buttonOutPut.Name = "buttonOutPut";
            this.buttonOutPut.Size = new System.Drawing.Size(75, 25);
            this.buttonOutPut.TabIndex = 5;
            this.buttonOutPut.Text = "导出";
            this.buttonOutPut.UseVisualStyleBackColor = true;
            // 
            // buttonUpdata
            // 
            this.buttonUpdata.Location = new System.Drawing.Point(236, 145);
            this.buttonUpdata.Name = "buttonUpdata";
            this.buttonUpdata.Size = new System.Drawing.Size(167, 25);
            this.buttonUpdata.TabIndex = 6;
            this.buttonUpdata.Text = "更新/转换";
            this.buttonUpdata.UseVisualStyleBackColor = true;
            this.buttonUpdata.Click += new System.EventHandler(this.buttonUpdata_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(55, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "机型选择";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(225, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(137, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "选择需要升级更新的机型";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "输入文件路径";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(26, 177);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "输出文件";
            this.label4.Visible = false;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(138, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(167, 21);
            this.label5.TabIndex = 11;
            this.label5.Text = "213";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(234, 219);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "输出xml文件";
            this.label6.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxOutPutPath);
            this.groupBox1.Controls.Add(this.buttonOutPutFilePath);
            this.groupBox1.Controls.Add(this.radioButtonExcelTypeOutPut);
            this.groupBox1.Controls.Add(this.radioButtonXmlTypeOutPut);
            this.groupBox1.Controls.Add(this.buttonOutPut);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Location = new System.Drawing.Point(493, 184);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(430, 193);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "导出启动文件";
            this.groupBox1.Visible = false;
            // 
            // textBoxOutPutPath
            // 
            this.textBoxOutPutPath.Location = new System.Drawing.Point(32, 92);
            this.textBoxOutPutPath.Name = "textBoxOutPutPath";
            this.textBoxOutPutPath.Size = new System.Drawing.Size(273, 21);
            this.textBoxOutPutPath.TabIndex = 4;
            // 
            // buttonOutPutFilePath
            // 
            this.buttonOutPutFilePath.Location = new System.Drawing.Point(328, 90);
            this.buttonOutPutFilePath.Name = "buttonOutPutFilePath";
            this.buttonOutPutFilePath.Size = new System.Drawing.Size(75, 23);
            this.buttonOutPutFilePath.TabIndex = 3;
            this.buttonOutPutFilePath.Text = "打开";
            this.buttonOutPutFilePath.UseVisualStyleBackColor = true;
            this.buttonOutPutFilePath.Click += new System.EventHandler(this.buttonOutPutFilePath_Click);
            // 
            // radioButtonExcelTypeOutPut
            // 
            this.radioButtonExcelTypeOutPut.AutoSize = true;
            this.radioButtonExcelTypeOutPut.Location = new System.Drawing.Point(195, 20);
            this.radioButtonExcelTypeOutPut.Name = "radioButtonExcelTypeOutPut";
            this.radioButtonExcelTypeOutPut.Size = new System.Drawing.Size(137, 16);
            this.radioButtonExcelTypeOutPut.TabIndex = 2;
            this.radioButtonExcelTypeOutPut.Text = "文件以Excel格式导出";
            this.radioButtonExcelTypeOutPut.UseVisualStyleBackColor = true;
            // 
            // radioButtonXmlTypeOutPut
            // 
            this.radioButtonXmlTypeOutPut.AutoSize = true;
            this.radioButtonXmlTypeOutPut.Checked = true;
            this.radioButtonXmlTypeOutPut.Location = new System.Drawing.Point(30, 20);
            this.radioButtonXmlTypeOutPut.Name = "radioButtonXmlTypeOutPut";
            this.radioButtonXmlTypeOutPut.Size = new System.Drawing.Size(125, 16);
            this.radioButtonXmlTypeOutPut.TabIndex = 1;
            this.radioButtonXmlTypeOutPut.TabStop = true;
            this.radioButtonXmlTypeOutPut.Text = "文件以XML格式导出";
            this.radioButtonXmlTypeOutPut.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(30, 65);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "文件导出路径";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelMessage);
            this.groupBox2.Controls.Add(this.checkBoxInputType);
            this.groupBox2.Controls.Add(this.radioButtonExcelTypeInput);
            this.groupBox2.Controls.Add(this.radioButtonXMLTypeInput);
            this.groupBox2.Controls.Add(this.buttonUpdata);
            this.groupBox2.Controls.Add(this.textBoxInputFilePath);
            this.groupBox2.Controls.Add(this.buttonInputFilePath);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.textBoxOutputFilePath);
            this.groupBox2.Controls.Add(this.buttonOutputFilePathXml);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(57, 188);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(430, 231);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "导入更新启动文件";
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new System.Drawing.Point(106, 151);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(0, 12);
            this.labelMessage.TabIndex = 16;
            // 
            // checkBoxInputType
            // 
            this.checkBoxInputType.AutoSize = true;
            this.checkBoxInputType.Checked = true;
            this.checkBoxInputType.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxInputType.Location = new System.Drawing.Point(28, 154);
            this.checkBoxInputType.Name = "checkBoxInputType";
            this.checkBoxInputType.Size = new System.Drawing.Size(168, 16);
            this.checkBoxInputType.TabIndex = 15;
            this.checkBoxInputType.Text = "文件转换，不更新启动文件";
            this.checkBoxInputType.UseVisualStyleBackColor = true;
            this.checkBoxInputType.Visible = false;
            // 
            // radioButtonExcelTypeInput
            // 
            this.radioButtonExcelTypeInput.AutoSize = true;
            this.radioButtonExcelTypeInput.Checked = true;
            this.radioButtonExcelTypeInput.Location = new System.Drawing.Point(32, 21);
            this.radioButtonExcelTypeInput.Name = "radioButtonExcelTypeInput";
            this.radioButtonExcelTypeInput.Size = new System.Drawing.Size(113, 16);
            this.radioButtonExcelTypeInput.TabIndex = 14;
            this.radioButtonExcelTypeInput.TabStop = true;
            this.radioButtonExcelTypeInput.Text = "EXCEL格式源文件";
            this.radioButtonExcelTypeInput.UseVisualStyleBackColor = true;
            // 
            // radioButtonXMLTypeInput
            // 
            this.radioButtonXMLTypeInput.AutoSize = true;
            this.radioButtonXMLTypeInput.Location = new System.Drawing.Point(164, 20);
            this.radioButtonXMLTypeInput.Name = "radioButtonXMLTypeInput";
            this.radioButtonXMLTypeInput.Size = new System.Drawing.Size(101, 16);
            this.radioButtonXMLTypeInput.TabIndex = 13;
            this.radioButtonXMLTypeInput.Text = "XML格式源文件";
            this.radioButtonXMLTypeInput.UseVisualStyleBackColor = true;
            this.radioButtonXMLTypeInput.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButton4);
            this.groupBox3.Controls.Add(this.radioButtonWarning);
            this.groupBox3.Controls.Add(this.radioButtonMontor);
            this.groupBox3.Controls.Add(this.radioButtonParameter);
            this.groupBox3.Location = new System.Drawing.Point(57, 78);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(430, 48);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "更新文件选择";
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(334, 20);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(95, 16);
            this.radioButton4.TabIndex = 3;
            this.radioButton4.Text = "radioButton4";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.Visible = false;
            // 
            // radioButtonWarning
            // 
            this.radioButtonWarning.AutoSize = true;
            this.radioButtonWarning.Location = new System.Drawing.Point(224, 21);
            this.radioButtonWarning.Name = "radioButtonWarning";
            this.radioButtonWarning.Size = new System.Drawing.Size(95, 16);
            this.radioButtonWarning.TabIndex = 2;
            this.radioButtonWarning.Text = "报警信息文件";
            this.radioButtonWarning.UseVisualStyleBackColor = true;
            // 
            // radioButtonMontor
            // 
            this.radioButtonMontor.AutoSize = true;
            this.radioButtonMontor.Location = new System.Drawing.Point(120, 21);
            this.radioButtonMontor.Name = "radioButtonMontor";
            this.radioButtonMontor.Size = new System.Drawing.Size(71, 16);
            this.radioButtonMontor.TabIndex = 1;
            this.radioButtonMontor.Text = "监控文件";
            this.radioButtonMontor.UseVisualStyleBackColor = true;
            // 
            // radioButtonParameter
            // 
            this.radioButtonParameter.AutoSize = true;
            this.radioButtonParameter.Checked = true;
            this.radioButtonParameter.Location = new System.Drawing.Point(7, 21);
            this.radioButtonParameter.Name = "radioButtonParameter";
            this.radioButtonParameter.Size = new System.Drawing.Size(71, 16);
            this.radioButtonParameter.TabIndex = 0;
            this.radioButtonParameter.TabStop = true;
            this.radioButtonParameter.Text = "参数文件";
            this.radioButtonParameter.UseVisualStyleBackColor = true;
            // 
            // openFileDialogOutput
            // 
            this.openFileDialogOutput.CheckFileExists = false;
            this.openFileDialogOutput.CheckPathExists = false;
            this.openFileDialogOutput.FileName = "openFileDialog1";
            // 
            // buttonDebug
            // 
            this.buttonDebug.Location = new System.Drawing.Point(12, 418);
            this.buttonDebug.Name = "buttonDebug";
            this.buttonDebug.Size = new System.Drawing.Size(75, 23);
            this.buttonDebug.TabIndex = 16;
            this.buttonDebug.Text = "调试助手";
            this.buttonDebug.UseVisualStyleBackColor = true;
            this.buttonDebug.Visible = true;
            this.buttonDebug.Click += new System.EventHandler(this.buttonDebug_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButton3);
            this.groupBox4.Controls.Add(this.radioButton2);
            this.groupBox4.Controls.Add(this.radioButton1);
            this.groupBox4.Location = new System.Drawing.Point(57, 21);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(430, 51);
            this.groupBox4.TabIndex = 17;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "机器选择";
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(319, 20);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(29, 16);
            this.radioButton3.TabIndex = 0;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "2";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(140, 20);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(29, 16);
            this.radioButton2.TabIndex = 0;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "1";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(12, 20);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(83, 16);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "伺服驱动器";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.radioButton6);
            this.groupBox5.Controls.Add(this.radioButton5);
            this.groupBox5.Location = new System.Drawing.Point(57, 133);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(430, 49);
            this.groupBox5.TabIndex = 18;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "groupBox5";
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(145, 20);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(95, 16);
            this.radioButton6.TabIndex = 0;
            this.radioButton6.TabStop = true;
            this.radioButton6.Text = "radioButton5";
            this.radioButton6.UseVisualStyleBackColor = true;
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(7, 20);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(95, 16);
            this.radioButton5.TabIndex = 0;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "radioButton5";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // InitFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 433);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.buttonDebug);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxMachineType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InitFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统初始化文件生成工具";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.InitFile_FormClosed);
            this.Shown += new System.EventHandler(this.InitFile_Shown);
            this.LocationChanged += new System.EventHandler(this.InitFile_LocationChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.TextBox textBoxInputFilePath;
        private System.Windows.Forms.Button buttonInputFilePath;
        private System.Windows.Forms.TextBox textBoxOutputFilePath;
        private System.Windows.Forms.Button buttonOutputFilePathXml;
        private System.Windows.Forms.ComboBox comboBoxMachineType;
        private System.Windows.Forms.Button buttonOutPut;
        private System.Windows.Forms.Button buttonUpdata;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonExcelTypeOutPut;
        private System.Windows.Forms.RadioButton radioButtonXmlTypeOutPut;
        private System.Windows.Forms.RadioButton radioButtonExcelTypeInput;
        private System.Windows.Forms.RadioButton radioButtonXMLTypeInput;
        private System.Windows.Forms.TextBox textBoxOutPutPath;
        private System.Windows.Forms.Button buttonOutPutFilePath;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox checkBoxInputType;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButtonParameter;
        private System.Windows.Forms.RadioButton radioButtonMontor;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButtonWarning;
        private System.Windows.Forms.SaveFileDialog saveFileDialogOutput;
        private System.Windows.Forms.OpenFileDialog openFileDialogOutput;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Button buttonDebug;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton5;
    }
}
