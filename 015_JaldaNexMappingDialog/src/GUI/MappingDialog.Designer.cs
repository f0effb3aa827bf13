namespace JaldaNex.MappingDialog.GUI
{
    partial class MappingDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            OnDispose(disposing);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MappingDialog));
            this.mBtnHelp = new System.Windows.Forms.Button();
            this.mBtnOK = new System.Windows.Forms.Button();
            this.mBtnCancel = new System.Windows.Forms.Button();
            this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mWarningProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mMappingControl = new MappingControl();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mWarningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // mBtnHelp
            // 
            resources.ApplyResources(this.mBtnHelp, "mBtnHelp");
            this.mBtnHelp.Name = "mBtnHelp";
            this.mBtnHelp.UseVisualStyleBackColor = true;
            this.mBtnHelp.Click += new System.EventHandler(this.mBtnHelp_Click);
            // 
            // mBtnOK
            // 
            resources.ApplyResources(this.mBtnOK, "mBtnOK");
            this.mBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mBtnOK.Name = "mBtnOK";
            this.mBtnOK.UseVisualStyleBackColor = true;
            this.mBtnOK.Click += new System.EventHandler(this.mBtnOK_Click);
            // 
            // mBtnCancel
            // 
            resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
            this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.UseVisualStyleBackColor = true;
            // 
            // mErrorProvider
            // 
            this.mErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mErrorProvider.ContainerControl = this;
            // 
            // mWarningProvider
            // 
            this.mWarningProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mWarningProvider.ContainerControl = this;
            resources.ApplyResources(this.mWarningProvider, "mWarningProvider");
            // 
            // mMappingControl
            // 
            resources.ApplyResources(this.mMappingControl, "mMappingControl");
            this.mMappingControl.GroupsViewModel = null;
            this.mMappingControl.MappingsViewModel = null;
            this.mMappingControl.Name = "mMappingControl";
            this.mMappingControl.SearchViewModel = null;
            // 
            // MappingDialog
            // 
            this.AcceptButton = this.mBtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mBtnCancel;
            this.Controls.Add(this.mBtnCancel);
            this.Controls.Add(this.mBtnOK);
            this.Controls.Add(this.mBtnHelp);
            this.Controls.Add(this.mMappingControl);
            this.Name = "MappingDialog";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MappingDialog_FormClosing);
            this.Load += new System.EventHandler(this.MappingDialog_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MappingDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mWarningProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MappingControl mMappingControl;
        private System.Windows.Forms.Button mBtnHelp;
        private System.Windows.Forms.Button mBtnOK;
        private System.Windows.Forms.Button mBtnCancel;
        private System.Windows.Forms.ErrorProvider mErrorProvider;
        private System.Windows.Forms.ErrorProvider mWarningProvider;
    }
}
