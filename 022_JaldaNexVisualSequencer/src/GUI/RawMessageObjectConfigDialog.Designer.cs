namespace JaldaNex.VisualSequencer.GUI
{
    partial class RawMessageObjectConfigDialog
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
            if ( disposing && (components != null) )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RawMessageObjectConfigDialog));
            this.mComboBoxChannel = new System.Windows.Forms.ComboBox();
            this.mLabelChannel = new System.Windows.Forms.Label();
            this.mTextBoxID = new System.Windows.Forms.TextBox();
            this.mLabelID = new System.Windows.Forms.Label();
            this.mComboBoxSelector = new System.Windows.Forms.ComboBox();
            this.mLabelSelector = new System.Windows.Forms.Label();
            this.mCheckBoxExtended = new System.Windows.Forms.CheckBox();
            this.mButtonOK = new System.Windows.Forms.Button();
            this.mButtonCancel = new System.Windows.Forms.Button();
            this.mButtonHelp = new System.Windows.Forms.Button();
            this.cbEDLEnabled = new System.Windows.Forms.CheckBox();
            this.cbBRSEnabled = new System.Windows.Forms.CheckBox();
            this.cbESIEnabled = new System.Windows.Forms.CheckBox();
            this.mLabelCANFD = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mComboBoxChannel
            // 
            this.mComboBoxChannel.FormattingEnabled = true;
            resources.ApplyResources(this.mComboBoxChannel, "mComboBoxChannel");
            this.mComboBoxChannel.Name = "mComboBoxChannel";
            this.mComboBoxChannel.SelectedIndexChanged += new System.EventHandler(this.mComboBoxChannel_SelectedIndexChanged);
            this.mComboBoxChannel.Validating += new System.ComponentModel.CancelEventHandler(this.Control_Validating);
            // 
            // mLabelChannel
            // 
            resources.ApplyResources(this.mLabelChannel, "mLabelChannel");
            this.mLabelChannel.Name = "mLabelChannel";
            // 
            // mTextBoxID
            // 
            resources.ApplyResources(this.mTextBoxID, "mTextBoxID");
            this.mTextBoxID.Name = "mTextBoxID";
            this.mTextBoxID.Validating += new System.ComponentModel.CancelEventHandler(this.Control_Validating);
            // 
            // mLabelID
            // 
            resources.ApplyResources(this.mLabelID, "mLabelID");
            this.mLabelID.Name = "mLabelID";
            // 
            // mComboBoxSelector
            // 
            this.mComboBoxSelector.FormattingEnabled = true;
            resources.ApplyResources(this.mComboBoxSelector, "mComboBoxSelector");
            this.mComboBoxSelector.Name = "mComboBoxSelector";
            this.mComboBoxSelector.Validating += new System.ComponentModel.CancelEventHandler(this.Control_Validating);
            // 
            // mLabelSelector
            // 
            resources.ApplyResources(this.mLabelSelector, "mLabelSelector");
            this.mLabelSelector.Name = "mLabelSelector";
            // 
            // mCheckBoxExtended
            // 
            resources.ApplyResources(this.mCheckBoxExtended, "mCheckBoxExtended");
            this.mCheckBoxExtended.Name = "mCheckBoxExtended";
            this.mCheckBoxExtended.UseVisualStyleBackColor = true;
            this.mCheckBoxExtended.CheckedChanged += new System.EventHandler(this.CheckBoxExtended_CheckedChanged);
            // 
            // mButtonOK
            // 
            this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.mButtonOK, "mButtonOK");
            this.mButtonOK.Name = "mButtonOK";
            this.mButtonOK.UseVisualStyleBackColor = true;
            this.mButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // mButtonCancel
            // 
            this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.UseVisualStyleBackColor = true;
            // 
            // mButtonHelp
            // 
            resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
            this.mButtonHelp.Name = "mButtonHelp";
            this.mButtonHelp.UseVisualStyleBackColor = true;
            this.mButtonHelp.Click += new System.EventHandler(this.ButtonHelp_Click);
            // 
            // cbEDLEnabled
            // 
            resources.ApplyResources(this.cbEDLEnabled, "cbEDLEnabled");
            this.cbEDLEnabled.Name = "cbEDLEnabled";
            this.cbEDLEnabled.UseVisualStyleBackColor = true;
            this.cbEDLEnabled.CheckedChanged += new System.EventHandler(this.cbEDLEnabled_CheckedChanged);
            // 
            // cbBRSEnabled
            // 
            resources.ApplyResources(this.cbBRSEnabled, "cbBRSEnabled");
            this.cbBRSEnabled.Name = "cbBRSEnabled";
            this.cbBRSEnabled.UseVisualStyleBackColor = true;
            // 
            // cbESIEnabled
            // 
            resources.ApplyResources(this.cbESIEnabled, "cbESIEnabled");
            this.cbESIEnabled.Name = "cbESIEnabled";
            this.cbESIEnabled.UseVisualStyleBackColor = true;
            // 
            // mLabelCANFD
            // 
            resources.ApplyResources(this.mLabelCANFD, "mLabelCANFD");
            this.mLabelCANFD.Name = "mLabelCANFD";
            // 
            // RawMessageObjectConfigDialog
            // 
            this.AcceptButton = this.mButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.mButtonCancel;
            this.Controls.Add(this.mLabelCANFD);
            this.Controls.Add(this.cbESIEnabled);
            this.Controls.Add(this.cbBRSEnabled);
            this.Controls.Add(this.cbEDLEnabled);
            this.Controls.Add(this.mButtonHelp);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mButtonOK);
            this.Controls.Add(this.mCheckBoxExtended);
            this.Controls.Add(this.mLabelSelector);
            this.Controls.Add(this.mComboBoxSelector);
            this.Controls.Add(this.mLabelID);
            this.Controls.Add(this.mTextBoxID);
            this.Controls.Add(this.mLabelChannel);
            this.Controls.Add(this.mComboBoxChannel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RawMessageObjectConfigDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Shown += new System.EventHandler(this.RawMessageObjectConfigDialog_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox mComboBoxChannel;
        private System.Windows.Forms.Label mLabelChannel;
        private System.Windows.Forms.TextBox mTextBoxID;
        private System.Windows.Forms.Label mLabelID;
        private System.Windows.Forms.ComboBox mComboBoxSelector;
        private System.Windows.Forms.Label mLabelSelector;
        private System.Windows.Forms.CheckBox mCheckBoxExtended;
        private System.Windows.Forms.Button mButtonOK;
        private System.Windows.Forms.Button mButtonCancel;
        private System.Windows.Forms.Button mButtonHelp;
        private System.Windows.Forms.CheckBox cbEDLEnabled;
        private System.Windows.Forms.CheckBox cbBRSEnabled;
        private System.Windows.Forms.CheckBox cbESIEnabled;
        private System.Windows.Forms.Label mLabelCANFD;
    }
}
