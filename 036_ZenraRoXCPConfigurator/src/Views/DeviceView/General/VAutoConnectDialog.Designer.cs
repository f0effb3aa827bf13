using System.Runtime;
using ZenraRo.XCPConfigurator.Views.DeviceView.General;
namespace ZenraRo.XCPConfigurator.Views.DeviceView.General {
    partial class VAutoConnectDialog {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button mOk;
        private System.Windows.Forms.Button mCancel;
        private System.Windows.Forms.CheckBox mConnect;
        private System.Windows.Forms.CheckBox mDelay;
        private System.Windows.Forms.TextBox mDelayMs;
        private System.Windows.Forms.Label mLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(VAutoConnectDialog));
            mOk = new System.Windows.Forms.Button();
            mCancel = new System.Windows.Forms.Button();
            mConnect = new System.Windows.Forms.CheckBox();
            mDelay = new System.Windows.Forms.CheckBox();
            mDelayMs = new System.Windows.Forms.TextBox();
            mLabel = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox1.SuspendLayout();
            SuspendLayout();
            resources.ApplyResources(mOk, "mOk");
            mOk.Name = "mOk";
            mOk.UseVisualStyleBackColor = true;
            mOk.Click += new System.EventHandler(this.mOk_Click);
            resources.ApplyResources(mCancel, "mCancel");
            mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            mCancel.Name = "mCancel";
            mCancel.UseVisualStyleBackColor = true;
            resources.ApplyResources(mConnect, "mConnect");
            mConnect.Name = "mConnect";
            mConnect.UseVisualStyleBackColor = true;
            mConnect.CheckedChanged += new System.EventHandler(this.mConnect_CheckedChanged);
            resources.ApplyResources(mDelay, "mDelay");
            mDelay.Name = "mDelay";
            mDelay.UseVisualStyleBackColor = true;
            resources.ApplyResources(mDelayMs, "mDelayMs");
            mDelayMs.Name = "mDelayMs";
            resources.ApplyResources(mLabel, "mLabel");
            mLabel.Name = "mLabel";
            groupBox1.Controls.Add(mConnect);
            groupBox1.Controls.Add(mLabel);
            groupBox1.Controls.Add(mDelay);
            groupBox1.Controls.Add(mDelayMs);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            AcceptButton = mOk;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = mCancel;
            Controls.Add(groupBox1);
            Controls.Add(mOk);
            Controls.Add(mCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "VAutoConnectDialog";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
