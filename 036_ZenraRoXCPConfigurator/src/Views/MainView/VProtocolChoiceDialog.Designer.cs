namespace ZenraRo.XCPConfigurator.Views.MainView {
    partial class VProtocolChoiceDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button mBtnOk;
        private System.Windows.Forms.Label mLblProtocol;
        private System.Windows.Forms.ComboBox mCbProtocol;
        private System.Windows.Forms.Button mBtnCancel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VProtocolChoiceDialog));
            this.mBtnOk = new System.Windows.Forms.Button();
            this.mLblProtocol = new System.Windows.Forms.Label();
            this.mCbProtocol = new System.Windows.Forms.ComboBox();
            this.mBtnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mBtnOk
            // 
            this.mBtnOk.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.mBtnOk, "mBtnOk");
            this.mBtnOk.Name = "mBtnOk";
            this.mBtnOk.UseVisualStyleBackColor = true;
            // 
            // mLblProtocol
            // 
            resources.ApplyResources(this.mLblProtocol, "mLblProtocol");
            this.mLblProtocol.Name = "mLblProtocol";
            // 
            // mCbProtocol
            // 
            this.mCbProtocol.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbProtocol.FormattingEnabled = true;
            resources.ApplyResources(this.mCbProtocol, "mCbProtocol");
            this.mCbProtocol.Name = "mCbProtocol";
            // 
            // mBtnCancel
            // 
            this.mBtnCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.UseVisualStyleBackColor = true;
            // 
            // VProtocolChoiceDialog
            // 
            this.AcceptButton = this.mBtnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mBtnCancel;
            this.Controls.Add(this.mBtnCancel);
            this.Controls.Add(this.mCbProtocol);
            this.Controls.Add(this.mLblProtocol);
            this.Controls.Add(this.mBtnOk);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "VProtocolChoiceDialog";
            this.ResumeLayout(false);

        }

        #endregion 
    }
}
