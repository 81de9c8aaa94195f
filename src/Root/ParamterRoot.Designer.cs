namespace Root
{
    partial class ParamterRoot
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.radioButtonSuperRoot = new System.Windows.Forms.RadioButton();
            this.radioButtonFirstRoot = new System.Windows.Forms.RadioButton();
            this.labelRootTitle = new System.Windows.Forms.Label();
            this.buttonRootCancel = new System.Windows.Forms.Button();
            this.buttonRootOk = new System.Windows.Forms.Button();
            this.textBoxRoot = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // radioButtonSuperRoot
            // 
            this.radioButtonSuperRoot.AutoSize = true;
            this.radioButtonSuperRoot.Location = new System.Drawing.Point(241, 18);
            this.radioButtonSuperRoot.Name = "radioButtonSuperRoot";
            this.radioButtonSuperRoot.Size = new System.Drawing.Size(71, 16);
            this.radioButtonSuperRoot.TabIndex = 11;
            this.radioButtonSuperRoot.Text = "超级权限";
            this.radioButtonSuperRoot.UseVisualStyleBackColor = true;
            // 
            // radioButtonFirstRoot
            // 
            this.radioButtonFirstRoot.AutoSize = true;
            this.radioButtonFirstRoot.Checked = true;
            this.radioButtonFirstRoot.Location = new System.Drawing.Point(105, 18);
            this.radioButtonFirstRoot.Name = "radioButtonFirstRoot";
            this.radioButtonFirstRoot.Size = new System.Drawing.Size(71, 16);
            this.radioButtonFirstRoot.TabIndex = 12;
            this.radioButtonFirstRoot.TabStop = true;
            this.radioButtonFirstRoot.Text = "一级权限";
            this.radioButtonFirstRoot.UseVisualStyleBackColor = true;
            // 
            // labelRootTitle
            // 
            this.labelRootTitle.AutoSize = true;
            this.labelRootTitle.Location = new System.Drawing.Point(154, 97);
            this.labelRootTitle.Name = "labelRootTitle";
            this.labelRootTitle.Size = new System.Drawing.Size(0, 12);
            this.labelRootTitle.TabIndex = 10;
            // 
            // buttonRootCancel
            // 
            this.buttonRootCancel.Location = new System.Drawing.Point(235, 123);
            this.buttonRootCancel.Name = "buttonRootCancel";
            this.buttonRootCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonRootCancel.TabIndex = 9;
            this.buttonRootCancel.Text = "取消";
            this.buttonRootCancel.UseVisualStyleBackColor = true;
            this.buttonRootCancel.Click += new System.EventHandler(this.buttonRootCancel_Click);
            // 
            // buttonRootOk
            // 
            this.buttonRootOk.Location = new System.Drawing.Point(121, 123);
            this.buttonRootOk.Name = "buttonRootOk";
            this.buttonRootOk.Size = new System.Drawing.Size(75, 23);
            this.buttonRootOk.TabIndex = 8;
            this.buttonRootOk.Text = "确认";
            this.buttonRootOk.UseVisualStyleBackColor = true;
            this.buttonRootOk.Click += new System.EventHandler(this.buttonRootOk_Click);
            // 
            // textBoxRoot
            // 
            this.textBoxRoot.Location = new System.Drawing.Point(191, 60);
            this.textBoxRoot.Name = "textBoxRoot";
            this.textBoxRoot.PasswordChar = '*';
            this.textBoxRoot.Size = new System.Drawing.Size(145, 21);
            this.textBoxRoot.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(99, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "访问权限输入";
            // 
            // ParamterRoot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 164);
            this.Controls.Add(this.radioButtonSuperRoot);
            this.Controls.Add(this.radioButtonFirstRoot);
            this.Controls.Add(this.labelRootTitle);
            this.Controls.Add(this.buttonRootCancel);
            this.Controls.Add(this.buttonRootOk);
            this.Controls.Add(this.textBoxRoot);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ParamterRoot";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton radioButtonSuperRoot;
        private System.Windows.Forms.RadioButton radioButtonFirstRoot;
        private System.Windows.Forms.Label labelRootTitle;
        private System.Windows.Forms.Button buttonRootCancel;
        private System.Windows.Forms.Button buttonRootOk;
        private System.Windows.Forms.TextBox textBoxRoot;
        private System.Windows.Forms.Label label1;
    }
}
