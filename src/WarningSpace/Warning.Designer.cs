namespace WarningSpace
{
    partial class Warning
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Warning));
            this.dataGridView_Error = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn47 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn48 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WarningTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.labelError9 = new System.Windows.Forms.Label();
            this.labelError8 = new System.Windows.Forms.Label();
            this.labelError7 = new System.Windows.Forms.Label();
            this.labelError6 = new System.Windows.Forms.Label();
            this.labelError5 = new System.Windows.Forms.Label();
            this.labelError4 = new System.Windows.Forms.Label();
            this.labelError3 = new System.Windows.Forms.Label();
            this.labelError2 = new System.Windows.Forms.Label();
            this.labelError1 = new System.Windows.Forms.Label();
            this.labelSystemError = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelErrorHistoryDescribe = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelwarning = new System.Windows.Forms.Label();
            this.buttonReadHistory = new System.Windows.Forms.Button();
            this.buttonErrorClear = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Error)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_Error
            // 
            this.dataGridView_Error.AllowUserToAddRows = false;
            this.dataGridView_Error.AllowUserToDeleteRows = false;
            this.dataGridView_Error.AllowUserToResizeRows = false;
            this.dataGridView_Error.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_Error.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_Error.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView_Error.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_Error.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn47,
            this.dataGridViewTextBoxColumn48,
            this.WarningTime,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column1,
            this.Column7});
            this.dataGridView_Error.Location = new System.Drawing.Point(0, 17);
            this.dataGridView_Error.Name = "dataGridView_Error";
            this.dataGridView_Error.RowHeadersVisible = false;
            this.dataGridView_Error.RowHeadersWidth = 20;
            this.dataGridView_Error.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView_Error.RowTemplate.Height = 23;
            this.dataGridView_Error.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Error.Size = new System.Drawing.Size(843, 209);
            this.dataGridView_Error.TabIndex = 3;
            this.dataGridView_Error.SelectionChanged += new System.EventHandler(this.dataGridView_Error_SelectionChanged);
            // 
            // dataGridViewTextBoxColumn47
            // 
            this.dataGridViewTextBoxColumn47.DataPropertyName = "F2";
            this.dataGridViewTextBoxColumn47.FillWeight = 6.087056F;
            this.dataGridViewTextBoxColumn47.HeaderText = "故障代码";
            this.dataGridViewTextBoxColumn47.MinimumWidth = 4;
            this.dataGridViewTextBoxColumn47.Name = "dataGridViewTextBoxColumn47";
            this.dataGridViewTextBoxColumn47.ReadOnly = true;
            this.dataGridViewTextBoxColumn47.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn47.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn47.ToolTipText = "2";
            // 
            // dataGridViewTextBoxColumn48
            // 
            this.dataGridViewTextBoxColumn48.DataPropertyName = "F3";
            this.dataGridViewTextBoxColumn48.FillWeight = 8.510762F;
            this.dataGridViewTextBoxColumn48.HeaderText = "Alarm time/s";
            this.dataGridViewTextBoxColumn48.Name = "dataGridViewTextBoxColumn48";
            this.dataGridViewTextBoxColumn48.ReadOnly = true;
            this.dataGridViewTextBoxColumn48.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // WarningTime
            // 
            this.WarningTime.FillWeight = 14.25411F;
            this.WarningTime.HeaderText = "Speed instruction/rpm";
            this.WarningTime.Name = "WarningTime";
            this.WarningTime.ReadOnly = true;
            this.WarningTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Column2
            // 
            this.Column2.FillWeight = 6.199989F;
            this.Column2.HeaderText = "Torque/%";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Column3
            // 
            this.Column3.FillWeight = 9.843355F;
            this.Column3.HeaderText = "Input pulse/P";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Column4
            // 
            this.Column4.FillWeight = 13.43922F;
            this.Column4.HeaderText = "Position deviation/P";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Column5
            // 
            this.Column5.FillWeight = 10.80793F;
            this.Column5.HeaderText = "Mechanical angle";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Column6
            // 
            this.Column6.FillWeight = 4.217605F;
            this.Column6.HeaderText = "UVW";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Column1
            // 
            this.Column1.FillWeight = 4.244031F;
            this.Column1.HeaderText = "DO";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.FillWeight = 6.39594F;
            this.Column7.HeaderText = "DI";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Controls.Add(this.radioButton9);
            this.groupBox2.Controls.Add(this.radioButton8);
            this.groupBox2.Controls.Add(this.radioButton7);
            this.groupBox2.Controls.Add(this.radioButton6);
            this.groupBox2.Controls.Add(this.radioButton5);
            this.groupBox2.Controls.Add(this.radioButton4);
            this.groupBox2.Controls.Add(this.radioButton3);
            this.groupBox2.Controls.Add(this.radioButton2);
            this.groupBox2.Controls.Add(this.radioButton1);
            this.groupBox2.Controls.Add(this.labelError9);
            this.groupBox2.Controls.Add(this.labelError8);
            this.groupBox2.Controls.Add(this.labelError7);
            this.groupBox2.Controls.Add(this.labelError6);
            this.groupBox2.Controls.Add(this.labelError5);
            this.groupBox2.Controls.Add(this.labelError4);
            this.groupBox2.Controls.Add(this.labelError3);
            this.groupBox2.Controls.Add(this.labelError2);
            this.groupBox2.Controls.Add(this.labelError1);
            this.groupBox2.Controls.Add(this.labelSystemError);
            this.groupBox2.Location = new System.Drawing.Point(4, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(840, 342);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "当前故障";
            // 
            // textBox1
            // 
            this.textBox1.AcceptsTab = true;
            this.textBox1.Location = new System.Drawing.Point(0, 216);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(840, 125);
            this.textBox1.TabIndex = 15;
            // 
            // radioButton9
            // 
            this.radioButton9.AutoSize = true;
            this.radioButton9.Location = new System.Drawing.Point(623, 183);
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Size = new System.Drawing.Size(95, 16);
            this.radioButton9.TabIndex = 14;
            this.radioButton9.TabStop = true;
            this.radioButton9.Text = "radioButton4";
            this.radioButton9.UseVisualStyleBackColor = true;
            this.radioButton9.CheckedChanged += new System.EventHandler(this.radioButton9_CheckedChanged);
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.Location = new System.Drawing.Point(623, 159);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(95, 16);
            this.radioButton8.TabIndex = 14;
            this.radioButton8.TabStop = true;
            this.radioButton8.Text = "radioButton4";
            this.radioButton8.UseVisualStyleBackColor = true;
            this.radioButton8.CheckedChanged += new System.EventHandler(this.radioButton8_CheckedChanged);
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new System.Drawing.Point(622, 135);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(95, 16);
            this.radioButton7.TabIndex = 14;
            this.radioButton7.TabStop = true;
            this.radioButton7.Text = "radioButton4";
            this.radioButton7.UseVisualStyleBackColor = true;
            this.radioButton7.CheckedChanged += new System.EventHandler(this.radioButton7_CheckedChanged);
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(327, 183);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(95, 16);
            this.radioButton6.TabIndex = 14;
            this.radioButton6.TabStop = true;
            this.radioButton6.Text = "radioButton4";
            this.radioButton6.UseVisualStyleBackColor = true;
            this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton6_CheckedChanged);
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(327, 159);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(95, 16);
            this.radioButton5.TabIndex = 14;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "radioButton4";
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(327, 135);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(95, 16);
            this.radioButton4.TabIndex = 14;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "radioButton4";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(32, 183);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(95, 16);
            this.radioButton3.TabIndex = 13;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "radioButton1";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(32, 159);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(95, 16);
            this.radioButton2.TabIndex = 13;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "radioButton1";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(32, 135);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(95, 16);
            this.radioButton1.TabIndex = 13;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "radioButton1";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // labelError9
            // 
            this.labelError9.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelError9.ForeColor = System.Drawing.Color.Red;
            this.labelError9.Location = new System.Drawing.Point(568, 98);
            this.labelError9.Name = "labelError9";
            this.labelError9.Size = new System.Drawing.Size(204, 25);
            this.labelError9.TabIndex = 10;
            this.labelError9.Text = "label9";
            this.labelError9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelError9.Click += new System.EventHandler(this.labelError9_Click);
            // 
            // labelError8
            // 
            this.labelError8.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelError8.ForeColor = System.Drawing.Color.Red;
            this.labelError8.Location = new System.Drawing.Point(312, 98);
            this.labelError8.Name = "labelError8";
            this.labelError8.Size = new System.Drawing.Size(210, 25);
            this.labelError8.TabIndex = 9;
            this.labelError8.Text = "label8";
            this.labelError8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelError8.Click += new System.EventHandler(this.labelError8_Click);
            // 
            // labelError7
            // 
            this.labelError7.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelError7.ForeColor = System.Drawing.Color.Red;
            this.labelError7.Location = new System.Drawing.Point(6, 98);
            this.labelError7.Name = "labelError7";
            this.labelError7.Size = new System.Drawing.Size(204, 25);
            this.labelError7.TabIndex = 8;
            this.labelError7.Text = "label7";
            this.labelError7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelError7.Click += new System.EventHandler(this.labelError7_Click);
            // 
            // labelError6
            // 
            this.labelError6.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelError6.ForeColor = System.Drawing.Color.Red;
            this.labelError6.Location = new System.Drawing.Point(565, 60);
            this.labelError6.Name = "labelError6";
            this.labelError6.Size = new System.Drawing.Size(210, 23);
            this.labelError6.TabIndex = 7;
            this.labelError6.Text = "label6";
            this.labelError6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelError6.Click += new System.EventHandler(this.labelError6_Click);
            // 
            // labelError5
            // 
            this.labelError5.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelError5.ForeColor = System.Drawing.Color.Red;
            this.labelError5.Location = new System.Drawing.Point(311, 60);
            this.labelError5.Name = "labelError5";
            this.labelError5.Size = new System.Drawing.Size(211, 23);
            this.labelError5.TabIndex = 6;
            this.labelError5.Text = "label5";
            this.labelError5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelError5.Click += new System.EventHandler(this.labelError5_Click);
            // 
            // labelError4
            // 
            this.labelError4.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelError4.ForeColor = System.Drawing.Color.Red;
            this.labelError4.Location = new System.Drawing.Point(6, 60);
            this.labelError4.Name = "labelError4";
            this.labelError4.Size = new System.Drawing.Size(204, 23);
            this.labelError4.TabIndex = 5;
            this.labelError4.Text = "label4";
            this.labelError4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelError4.Click += new System.EventHandler(this.labelError4_Click);
            // 
            // labelError3
            // 
            this.labelError3.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelError3.ForeColor = System.Drawing.Color.Red;
            this.labelError3.Location = new System.Drawing.Point(565, 17);
            this.labelError3.Name = "labelError3";
            this.labelError3.Size = new System.Drawing.Size(210, 27);
            this.labelError3.TabIndex = 4;
            this.labelError3.Text = "label3";
            this.labelError3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelError3.Click += new System.EventHandler(this.labelError3_Click);
            // 
            // labelError2
            // 
            this.labelError2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelError2.ForeColor = System.Drawing.Color.Red;
            this.labelError2.Location = new System.Drawing.Point(311, 17);
            this.labelError2.Name = "labelError2";
            this.labelError2.Size = new System.Drawing.Size(211, 27);
            this.labelError2.TabIndex = 3;
            this.labelError2.Text = "label2";
            this.labelError2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelError2.Click += new System.EventHandler(this.labelError2_Click);
            // 
            // labelError1
            // 
            this.labelError1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelError1.ForeColor = System.Drawing.Color.Red;
            this.labelError1.Location = new System.Drawing.Point(6, 17);
            this.labelError1.Name = "labelError1";
            this.labelError1.Size = new System.Drawing.Size(204, 27);
            this.labelError1.TabIndex = 2;
            this.labelError1.Text = "label1";
            this.labelError1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelError1.Click += new System.EventHandler(this.labelError1_Click);
            // 
            // labelSystemError
            // 
            this.labelSystemError.Font = new System.Drawing.Font("宋体", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelSystemError.Location = new System.Drawing.Point(6, 46);
            this.labelSystemError.Name = "labelSystemError";
            this.labelSystemError.Size = new System.Drawing.Size(828, 54);
            this.labelSystemError.TabIndex = 1;
            this.labelSystemError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.labelErrorHistoryDescribe);
            this.groupBox3.Controls.Add(this.dataGridView_Error);
            this.groupBox3.Location = new System.Drawing.Point(4, 378);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(840, 248);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "历史故障";
            this.groupBox3.Visible = false;
            // 
            // labelErrorHistoryDescribe
            // 
            this.labelErrorHistoryDescribe.AutoSize = true;
            this.labelErrorHistoryDescribe.Location = new System.Drawing.Point(12, 231);
            this.labelErrorHistoryDescribe.Name = "labelErrorHistoryDescribe";
            this.labelErrorHistoryDescribe.Size = new System.Drawing.Size(41, 12);
            this.labelErrorHistoryDescribe.TabIndex = 4;
            this.labelErrorHistoryDescribe.Text = "label1";
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel1.Controls.Add(this.labelwarning);
            this.panel1.Controls.Add(this.buttonReadHistory);
            this.panel1.Controls.Add(this.buttonErrorClear);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Location = new System.Drawing.Point(2, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(847, 630);
            this.panel1.TabIndex = 8;
            // 
            // labelwarning
            // 
            this.labelwarning.AutoSize = true;
            this.labelwarning.Location = new System.Drawing.Point(336, 354);
            this.labelwarning.Name = "labelwarning";
            this.labelwarning.Size = new System.Drawing.Size(0, 12);
            this.labelwarning.TabIndex = 10;
            // 
            // buttonReadHistory
            // 
            this.buttonReadHistory.Location = new System.Drawing.Point(618, 351);
            this.buttonReadHistory.Name = "buttonReadHistory";
            this.buttonReadHistory.Size = new System.Drawing.Size(89, 28);
            this.buttonReadHistory.TabIndex = 9;
            this.buttonReadHistory.Text = "读取历史故障";
            this.buttonReadHistory.UseVisualStyleBackColor = true;
            this.buttonReadHistory.Visible = false;
            this.buttonReadHistory.Click += new System.EventHandler(this.buttonReadHistory_Click);
            // 
            // buttonErrorClear
            // 
            this.buttonErrorClear.Location = new System.Drawing.Point(713, 350);
            this.buttonErrorClear.Name = "buttonErrorClear";
            this.buttonErrorClear.Size = new System.Drawing.Size(99, 28);
            this.buttonErrorClear.TabIndex = 8;
            this.buttonErrorClear.Text = "故障/警告清除";
            this.buttonErrorClear.UseVisualStyleBackColor = true;
            this.buttonErrorClear.Click += new System.EventHandler(this.buttonErrorClear_Click);
            // 
            // Warning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(851, 635);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Warning";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Warning_FormClosed);
            this.Load += new System.EventHandler(this.Warning_Load);
            this.Shown += new System.EventHandler(this.Warning_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Error)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView_Error;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn47;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn48;
        private System.Windows.Forms.DataGridViewTextBoxColumn WarningTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.Label labelSystemError;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonErrorClear;
        private System.Windows.Forms.Button buttonReadHistory;
        private System.Windows.Forms.Label labelwarning;
        private System.Windows.Forms.Label labelError9;
        private System.Windows.Forms.Label labelError7;
        private System.Windows.Forms.Label labelError6;
        private System.Windows.Forms.Label labelError5;
        private System.Windows.Forms.Label labelError4;
        private System.Windows.Forms.Label labelError3;
        private System.Windows.Forms.Label labelError2;
        private System.Windows.Forms.Label labelError1;
        private System.Windows.Forms.Label labelErrorHistoryDescribe;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton9;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.Label labelError8;
        private System.Windows.Forms.TextBox textBox1;
    }
}
