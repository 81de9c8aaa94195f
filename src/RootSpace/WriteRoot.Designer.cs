namespace RootSpace
{
    partial class WriteRoot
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxRoot = new System.Windows.Forms.TextBox();
            this.buttonRootOk = new System.Windows.Forms.Button();
            this.buttonRootCancel = new System.Windows.Forms.Button();
            this.labelRootTitle = new System.Windows.Forms.Label();
            this.radioButtonFirstRoot = new System.Windows.Forms.RadioButton();
            this.radioButtonSuperRoot = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(90, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "访问权限输入";
            // 
            // textBoxRoot
            // 
            this.textBoxRoot.Location = new System.Drawing.Point(182, 54);
            this.textBoxRoot.Name = "textBoxRoot";
            this.textBoxRoot.PasswordChar = '*';
            this.textBoxRoot.Size = new System.Drawing.Size(145, 21);
            this.textBoxRoot.TabIndex = 1;
            this.textBoxRoot.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxRoot_KeyPress);
            // 
            // buttonRootOk
            // 
            this.buttonRootOk.Location = new System.Drawing.Point(112, 117);
            this.buttonRootOk.Name = "buttonRootOk";
            this.buttonRootOk.Size = new System.Drawing.Size(75, 23);
            this.buttonRootOk.TabIndex = 2;
            this.buttonRootOk.Text = "确认";
            this.buttonRootOk.UseVisualStyleBackColor = true;
            this.buttonRootOk.Click += new System.EventHandler(this.buttonRootOk_Click);
            // 
            // buttonRootCancel
            // 
            this.buttonRootCancel.Location = new System.Drawing.Point(226, 117);
            this.buttonRootCancel.Name = "buttonRootCancel";
            this.buttonRootCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonRootCancel.TabIndex = 3;
            this.buttonRootCancel.Text = "取消";
            this.buttonRootCancel.UseVisualStyleBackColor = true;
            this.buttonRootCancel.Click += new System.EventHandler(this.buttonRootCancel_Click);
            // 
            // labelRootTitle
            // 
            this.labelRootTitle.AutoSize = true;
            this.labelRootTitle.Location = new System.Drawing.Point(176, 91);
            this.labelRootTitle.Name = "labelRootTitle";
            this.labelRootTitle.Size = new System.Drawing.Size(0, 12);
            this.labelRootTitle.TabIndex = 4;
            // 
            // radioButtonFirstRoot
            // 
            this.radioButtonFirstRoot.AutoSize = true;
            this.radioButtonFirstRoot.Checked = true;
            this.radioButtonFirstRoot.Location = new System.Drawing.Point(96, 12);
            this.radioButtonFirstRoot.Name = "radioButtonFirstRoot";
            this.radioButtonFirstRoot.Size = new System.Drawing.Size(71, 16);
            this.radioButtonFirstRoot.TabIndex = 5;
            this.radioButtonFirstRoot.TabStop = true;
            this.radioButtonFirstRoot.Text = "一级权限";
            this.radioButtonFirstRoot.UseVisualStyleBackColor = true;
            // 
            // radioButtonSuperRoot
            // 
            this.radioButtonSuperRoot.AutoSize = true;
            this.radioButtonSuperRoot.Location = new System.Drawing.Point(234, 12);
            this.radioButtonSuperRoot.Name = "radioButtonSuperRoot";
            this.radioButtonSuperRoot.Size = new System.Drawing.Size(71, 16);
            this.radioButtonSuperRoot.TabIndex = 5;
            this.radioButtonSuperRoot.Text = "超级权限";
            this.radioButtonSuperRoot.UseVisualStyleBackColor = true;
            // 
            // WriteRoot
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
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(450, 200);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 200);
            this.Name = "WriteRoot";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WriteRoot_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxRoot;
        private System.Windows.Forms.Button buttonRootOk;
        private System.Windows.Forms.Button buttonRootCancel;
        private System.Windows.Forms.Label labelRootTitle;
        private System.Windows.Forms.RadioButton radioButtonFirstRoot;
        private System.Windows.Forms.RadioButton radioButtonSuperRoot;
    }
}
