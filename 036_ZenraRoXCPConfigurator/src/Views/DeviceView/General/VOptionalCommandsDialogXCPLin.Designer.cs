namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    partial class VOptionalCommandsDialogXCPLin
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

        private ZenraRo.XCPConfigurator.Model.VOptionalCommandSettings mData;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VOptionalCommandsDialogXCPLin));
            this.mOk = new System.Windows.Forms.Button();
            this.mCancel = new System.Windows.Forms.Button();
            this.mModifyBits = new System.Windows.Forms.CheckBox();
            this.mShortDownload = new System.Windows.Forms.CheckBox();
            this.mShortUpload = new System.Windows.Forms.CheckBox();
            this.mBoxOptionalCommands = new System.Windows.Forms.GroupBox();
            this.mBoxOptionalCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // mOk
            // 
            resources.ApplyResources(this.mOk, "mOk");
            this.mOk.Name = "mOk";
            this.mOk.UseVisualStyleBackColor = true;
            this.mOk.Click += new System.EventHandler(this.mOk_Click);
            // 
            // mCancel
            // 
            resources.ApplyResources(this.mCancel, "mCancel");
            this.mCancel.Name = "mCancel";
            this.mCancel.UseVisualStyleBackColor = true;
            this.mCancel.Click += new System.EventHandler(this.mCancel_Click);
            // 
            // mModifyBits
            // 
            resources.ApplyResources(this.mModifyBits, "mModifyBits");
            this.mModifyBits.Name = "mModifyBits";
            this.mModifyBits.UseVisualStyleBackColor = true;
            // 
            // mShortDownload
            // 
            resources.ApplyResources(this.mShortDownload, "mShortDownload");
            this.mShortDownload.Name = "mShortDownload";
            this.mShortDownload.UseVisualStyleBackColor = true;
            // 
            // mShortUpload
            // 
            resources.ApplyResources(this.mShortUpload, "mShortUpload");
            this.mShortUpload.Name = "mShortUpload";
            this.mShortUpload.UseVisualStyleBackColor = true;
            // 
            // mBoxOptionalCommands
            // 
            this.mBoxOptionalCommands.Controls.Add(this.mModifyBits);
            this.mBoxOptionalCommands.Controls.Add(this.mShortDownload);
            this.mBoxOptionalCommands.Controls.Add(this.mShortUpload);
            resources.ApplyResources(this.mBoxOptionalCommands, "mBoxOptionalCommands");
            this.mBoxOptionalCommands.Name = "mBoxOptionalCommands";
            this.mBoxOptionalCommands.TabStop = false;
            // 
            // VOptionalCommandsDialogXCPLin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mBoxOptionalCommands);
            this.Controls.Add(this.mOk);
            this.Controls.Add(this.mCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VOptionalCommandsDialogXCPLin";
            this.ShowInTaskbar = false;
            this.mBoxOptionalCommands.ResumeLayout(false);
            this.mBoxOptionalCommands.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button mOk;
        private System.Windows.Forms.Button mCancel;
        private System.Windows.Forms.CheckBox mModifyBits;
        private System.Windows.Forms.CheckBox mShortDownload;
        private System.Windows.Forms.CheckBox mShortUpload;
        private System.Windows.Forms.GroupBox mBoxOptionalCommands;
    }
}
