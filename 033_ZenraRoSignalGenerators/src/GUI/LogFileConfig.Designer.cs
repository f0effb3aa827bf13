namespace ZenraRo.SignalGenerators.GUI
{
    partial class LogFileConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogFileConfig));
            this.mBtVerify = new System.Windows.Forms.Button();
            this.logFileLabel = new System.Windows.Forms.Label();
            this.mTbPath = new System.Windows.Forms.TextBox();
            this.mBtBrowse = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mCbActive = new System.Windows.Forms.CheckBox();
            this.mCbAutoStart = new System.Windows.Forms.CheckBox();
            this.mCbRepetitive = new System.Windows.Forms.CheckBox();
            this.mBtCancel = new System.Windows.Forms.Button();
            this.mBtOK = new System.Windows.Forms.Button();
            this.mBtHelp = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mBtVerify
            // 
            resources.ApplyResources(this.mBtVerify, "mBtVerify");
            this.mBtVerify.Name = "mBtVerify";
            this.mBtVerify.UseVisualStyleBackColor = true;
            this.mBtVerify.Click += new System.EventHandler(this.mBtVerify_Click);
            // 
            // logFileLabel
            // 
            resources.ApplyResources(this.logFileLabel, "logFileLabel");
            this.logFileLabel.Name = "logFileLabel";
            // 
            // mTbPath
            // 
            resources.ApplyResources(this.mTbPath, "mTbPath");
            this.mTbPath.Name = "mTbPath";
            this.mTbPath.ReadOnly = true;
            this.mTbPath.TabStop = false;
            // 
            // mBtBrowse
            // 
            resources.ApplyResources(this.mBtBrowse, "mBtBrowse");
            this.mBtBrowse.Name = "mBtBrowse";
            this.mBtBrowse.UseVisualStyleBackColor = true;
            this.mBtBrowse.Click += new System.EventHandler(this.mBtBrowse_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.mCbActive);
            this.groupBox1.Controls.Add(this.mCbAutoStart);
            this.groupBox1.Controls.Add(this.mCbRepetitive);
            this.groupBox1.Controls.Add(this.logFileLabel);
            this.groupBox1.Controls.Add(this.mTbPath);
            this.groupBox1.Controls.Add(this.mBtVerify);
            this.groupBox1.Controls.Add(this.mBtBrowse);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mCbActive
            // 
            resources.ApplyResources(this.mCbActive, "mCbActive");
            this.mCbActive.Name = "mCbActive";
            this.mCbActive.UseVisualStyleBackColor = true;
            this.mCbActive.Click += new System.EventHandler(this.mCbActive_Click);
            // 
            // mCbAutoStart
            // 
            resources.ApplyResources(this.mCbAutoStart, "mCbAutoStart");
            this.mCbAutoStart.Checked = true;
            this.mCbAutoStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mCbAutoStart.Name = "mCbAutoStart";
            this.mCbAutoStart.UseVisualStyleBackColor = true;
            // 
            // mCbRepetitive
            // 
            resources.ApplyResources(this.mCbRepetitive, "mCbRepetitive");
            this.mCbRepetitive.Name = "mCbRepetitive";
            this.mCbRepetitive.UseVisualStyleBackColor = true;
            // 
            // mBtCancel
            // 
            resources.ApplyResources(this.mBtCancel, "mBtCancel");
            this.mBtCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtCancel.Name = "mBtCancel";
            this.mBtCancel.UseVisualStyleBackColor = true;
            // 
            // mBtOK
            // 
            resources.ApplyResources(this.mBtOK, "mBtOK");
            this.mBtOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mBtOK.Name = "mBtOK";
            this.mBtOK.UseVisualStyleBackColor = true;
            // 
            // mBtHelp
            // 
            resources.ApplyResources(this.mBtHelp, "mBtHelp");
            this.mBtHelp.Name = "mBtHelp";
            this.mBtHelp.UseVisualStyleBackColor = true;
            this.mBtHelp.Click += new System.EventHandler(this.mBtHelp_Click);
            // 
            // LogFileConfig
            // 
            this.AcceptButton = this.mBtOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mBtCancel;
            this.Controls.Add(this.mBtHelp);
            this.Controls.Add(this.mBtOK);
            this.Controls.Add(this.mBtCancel);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LogFileConfig";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.LogFileConfig_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogFileConfig_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button mBtVerify;
        private System.Windows.Forms.Label logFileLabel;
        private System.Windows.Forms.TextBox mTbPath;
        private System.Windows.Forms.Button mBtBrowse;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button mBtCancel;
        private System.Windows.Forms.Button mBtOK;
        private System.Windows.Forms.CheckBox mCbRepetitive;
        private System.Windows.Forms.CheckBox mCbAutoStart;
        private System.Windows.Forms.CheckBox mCbActive;
        private System.Windows.Forms.Button mBtHelp;
    }
}
