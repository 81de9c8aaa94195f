namespace ServoPcControlSpace
{
    partial class ServoPcControl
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

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuMontor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWarning = new System.Windows.Forms.ToolStripMenuItem();
            this.menuScop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInitFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRoot = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusOnLine = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusRoot = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuMontor,
            this.menuWarning,
            this.menuScop,
            this.menuParameter,
            this.menuInitFile,
            this.menuRoot,
            this.menuLanguage});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1100, 25);
            this.menuStrip1.TabIndex = 0;
            // 
            // menuMontor
            // 
            this.menuMontor.Name = "menuMontor";
            this.menuMontor.Click += new System.EventHandler(this.menuMontor_Click);
            // 
            // menuWarning
            // 
            this.menuWarning.Name = "menuWarning";
            this.menuWarning.Click += new System.EventHandler(this.menuWarning_Click);
            // 
            // menuScop
            // 
            this.menuScop.Name = "menuScop";
            this.menuScop.Click += new System.EventHandler(this.menuScop_Click);
            // 
            // menuParameter
            // 
            this.menuParameter.Name = "menuParameter";
            this.menuParameter.Click += new System.EventHandler(this.menuParameter_Click);
            // 
            // menuInitFile
            // 
            this.menuInitFile.Name = "menuInitFile";
            this.menuInitFile.Click += new System.EventHandler(this.menuInitFile_Click);
            // 
            // menuRoot
            // 
            this.menuRoot.Name = "menuRoot";
            this.menuRoot.Click += new System.EventHandler(this.menuRoot_Click);
            // 
            // menuLanguage
            // 
            this.menuLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuChinese,
            this.menuEnglish});
            this.menuLanguage.Name = "menuLanguage";
            // 
            // menuChinese
            // 
            this.menuChinese.Name = "menuChinese";
            this.menuChinese.Click += new System.EventHandler(this.menuChinese_Click);
            // 
            // menuEnglish
            // 
            this.menuEnglish.Name = "menuEnglish";
            this.menuEnglish.Click += new System.EventHandler(this.menuEnglish_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusOnLine,
            this.statusRoot});
            this.statusStrip1.Location = new System.Drawing.Point(0, 778);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1100, 22);
            this.statusStrip1.TabIndex = 1;
            // 
            // statusOnLine
            // 
            this.statusOnLine.Name = "statusOnLine";
            this.statusOnLine.Size = new System.Drawing.Size(200, 17);
            // 
            // statusRoot
            // 
            this.statusRoot.Name = "statusRoot";
            this.statusRoot.Size = new System.Drawing.Size(200, 17);
            // 
            // ServoPcControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 800);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ServoPcControl";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ServoPcControl_FormClosing);
            this.Load += new System.EventHandler(this.ServoPcControl_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuMontor;
        private System.Windows.Forms.ToolStripMenuItem menuWarning;
        private System.Windows.Forms.ToolStripMenuItem menuScop;
        private System.Windows.Forms.ToolStripMenuItem menuParameter;
        private System.Windows.Forms.ToolStripMenuItem menuInitFile;
        private System.Windows.Forms.ToolStripMenuItem menuRoot;
        private System.Windows.Forms.ToolStripMenuItem menuLanguage;
        private System.Windows.Forms.ToolStripMenuItem menuChinese;
        private System.Windows.Forms.ToolStripMenuItem menuEnglish;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusOnLine;
        private System.Windows.Forms.ToolStripStatusLabel statusRoot;
    }
}
