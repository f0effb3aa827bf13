namespace ZenraRo.BBGUI.SomeIP
{
    partial class AddIPAEPProxyDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddIPAEPProxyDialog));
            this.mTblLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mPanelOkCancel = new System.Windows.Forms.Panel();
            this.mBtnOk = new System.Windows.Forms.Button();
            this.mBtnCancel = new System.Windows.Forms.Button();
            this.mPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.mIPAddressControl = new DevExpress.XtraEditors.TextEdit();
            this.mTextEditPrefix = new DevExpress.XtraEditors.TextEdit();
            this.mLblPrefix = new DevExpress.XtraEditors.LabelControl();
            this.mTextEditTCPPort = new DevExpress.XtraEditors.TextEdit();
            this.mTextEditUDPPort = new DevExpress.XtraEditors.TextEdit();
            this.mLblTCPPort = new DevExpress.XtraEditors.LabelControl();
            this.mLblUDPPort = new DevExpress.XtraEditors.LabelControl();
            this.mLblVLANID = new DevExpress.XtraEditors.LabelControl();
            this.mLblIPv4Address = new DevExpress.XtraEditors.LabelControl();
            this.mComboBoxEditVLANId = new DevExpress.XtraEditors.ComboBoxEdit();            
            this.mTblLayoutPanel.SuspendLayout();
            this.mPanelOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPanelControl)).BeginInit();
            this.mPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIPAddressControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTextEditPrefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTextEditTCPPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTextEditUDPPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxEditVLANId.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // mTblLayoutPanel
            // 
            resources.ApplyResources(this.mTblLayoutPanel, "mTblLayoutPanel");
            this.mTblLayoutPanel.Controls.Add(this.mPanelOkCancel, 0, 1);
            this.mTblLayoutPanel.Controls.Add(this.mPanelControl, 0, 0);
            this.mTblLayoutPanel.Name = "mTblLayoutPanel";
            // 
            // mPanelOkCancel
            // 
            resources.ApplyResources(this.mPanelOkCancel, "mPanelOkCancel");
            this.mPanelOkCancel.Controls.Add(this.mBtnOk);
            this.mPanelOkCancel.Controls.Add(this.mBtnCancel);
            this.mPanelOkCancel.Name = "mPanelOkCancel";
            // 
            // mBtnOk
            // 
            resources.ApplyResources(this.mBtnOk, "mBtnOk");
            this.mBtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mBtnOk.Name = "mBtnOk";
            this.mBtnOk.UseVisualStyleBackColor = true;
            this.mBtnOk.Click += new System.EventHandler(this.mBtnOk_Click);
            // 
            // mBtnCancel
            // 
            resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
            this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.UseVisualStyleBackColor = true;
            // 
            // mPanelControl
            // 
            resources.ApplyResources(this.mPanelControl, "mPanelControl");
            this.mPanelControl.Controls.Add(this.mIPAddressControl);
            this.mPanelControl.Controls.Add(this.mTextEditPrefix);
            this.mPanelControl.Controls.Add(this.mLblPrefix);
            this.mPanelControl.Controls.Add(this.mTextEditTCPPort);
            this.mPanelControl.Controls.Add(this.mTextEditUDPPort);
            this.mPanelControl.Controls.Add(this.mLblTCPPort);
            this.mPanelControl.Controls.Add(this.mLblUDPPort);
            this.mPanelControl.Controls.Add(this.mLblVLANID);
            this.mPanelControl.Controls.Add(this.mLblIPv4Address);
            this.mPanelControl.Controls.Add(this.mComboBoxEditVLANId);
            this.mPanelControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.mPanelControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mPanelControl.LookAndFeel.UseWindowsXPTheme = true;
            this.mPanelControl.Name = "mPanelControl";
            // 
            // mIPAddressControl
            // 
            resources.ApplyResources(this.mIPAddressControl, "mIPAddressControl");
            this.mIPAddressControl.Name = "mIPAddressControl";
            this.mIPAddressControl.Properties.AccessibleDescription = resources.GetString("mIPAddressControl.Properties.AccessibleDescription");
            this.mIPAddressControl.Properties.AccessibleName = resources.GetString("mIPAddressControl.Properties.AccessibleName");
            this.mIPAddressControl.Properties.AutoHeight = ((bool)(resources.GetObject("mIPAddressControl.Properties.AutoHeight")));
            this.mIPAddressControl.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.mIPAddressControl.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mIPAddressControl.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.mIPAddressControl.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("mIPAddressControl.Properties.Mask.AutoComplete")));
            this.mIPAddressControl.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("mIPAddressControl.Properties.Mask.BeepOnError")));
            this.mIPAddressControl.Properties.Mask.EditMask = resources.GetString("mIPAddressControl.Properties.Mask.EditMask");
            this.mIPAddressControl.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("mIPAddressControl.Properties.Mask.IgnoreMaskBlank")));
            this.mIPAddressControl.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("mIPAddressControl.Properties.Mask.MaskType")));
            this.mIPAddressControl.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("mIPAddressControl.Properties.Mask.PlaceHolder")));
            this.mIPAddressControl.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("mIPAddressControl.Properties.Mask.SaveLiteral")));
            this.mIPAddressControl.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("mIPAddressControl.Properties.Mask.ShowPlaceHolders")));
            this.mIPAddressControl.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("mIPAddressControl.Properties.Mask.UseMaskAsDisplayFormat")));
            this.mIPAddressControl.Properties.NullValuePrompt = resources.GetString("mIPAddressControl.Properties.NullValuePrompt");
            this.mIPAddressControl.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("mIPAddressControl.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // mTextEditPrefix
            // 
            resources.ApplyResources(this.mTextEditPrefix, "mTextEditPrefix");
            this.mTextEditPrefix.Name = "mTextEditPrefix";
            this.mTextEditPrefix.Properties.AccessibleDescription = resources.GetString("mTextEditPrefix.Properties.AccessibleDescription");
            this.mTextEditPrefix.Properties.AccessibleName = resources.GetString("mTextEditPrefix.Properties.AccessibleName");
            this.mTextEditPrefix.Properties.AutoHeight = ((bool)(resources.GetObject("mTextEditPrefix.Properties.AutoHeight")));
            this.mTextEditPrefix.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.mTextEditPrefix.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mTextEditPrefix.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.mTextEditPrefix.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("mTextEditPrefix.Properties.Mask.AutoComplete")));
            this.mTextEditPrefix.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("mTextEditPrefix.Properties.Mask.BeepOnError")));
            this.mTextEditPrefix.Properties.Mask.EditMask = resources.GetString("mTextEditPrefix.Properties.Mask.EditMask");
            this.mTextEditPrefix.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("mTextEditPrefix.Properties.Mask.IgnoreMaskBlank")));
            this.mTextEditPrefix.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("mTextEditPrefix.Properties.Mask.MaskType")));
            this.mTextEditPrefix.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("mTextEditPrefix.Properties.Mask.PlaceHolder")));
            this.mTextEditPrefix.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("mTextEditPrefix.Properties.Mask.SaveLiteral")));
            this.mTextEditPrefix.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("mTextEditPrefix.Properties.Mask.ShowPlaceHolders")));
            this.mTextEditPrefix.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("mTextEditPrefix.Properties.Mask.UseMaskAsDisplayFormat")));
            this.mTextEditPrefix.Properties.NullValuePrompt = resources.GetString("mTextEditPrefix.Properties.NullValuePrompt");
            this.mTextEditPrefix.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("mTextEditPrefix.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // mLblPrefix
            // 
            resources.ApplyResources(this.mLblPrefix, "mLblPrefix");
            this.mLblPrefix.Name = "mLblPrefix";
            // 
            // mTextEditTCPPort
            // 
            resources.ApplyResources(this.mTextEditTCPPort, "mTextEditTCPPort");
            this.mTextEditTCPPort.Name = "mTextEditTCPPort";
            this.mTextEditTCPPort.Properties.AccessibleDescription = resources.GetString("mTextEditTCPPort.Properties.AccessibleDescription");
            this.mTextEditTCPPort.Properties.AccessibleName = resources.GetString("mTextEditTCPPort.Properties.AccessibleName");
            this.mTextEditTCPPort.Properties.AutoHeight = ((bool)(resources.GetObject("mTextEditTCPPort.Properties.AutoHeight")));
            this.mTextEditTCPPort.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.mTextEditTCPPort.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mTextEditTCPPort.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.mTextEditTCPPort.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("mTextEditTCPPort.Properties.Mask.AutoComplete")));
            this.mTextEditTCPPort.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("mTextEditTCPPort.Properties.Mask.BeepOnError")));
            this.mTextEditTCPPort.Properties.Mask.EditMask = resources.GetString("mTextEditTCPPort.Properties.Mask.EditMask");
            this.mTextEditTCPPort.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("mTextEditTCPPort.Properties.Mask.IgnoreMaskBlank")));
            this.mTextEditTCPPort.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("mTextEditTCPPort.Properties.Mask.MaskType")));
            this.mTextEditTCPPort.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("mTextEditTCPPort.Properties.Mask.PlaceHolder")));
            this.mTextEditTCPPort.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("mTextEditTCPPort.Properties.Mask.SaveLiteral")));
            this.mTextEditTCPPort.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("mTextEditTCPPort.Properties.Mask.ShowPlaceHolders")));
            this.mTextEditTCPPort.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("mTextEditTCPPort.Properties.Mask.UseMaskAsDisplayFormat")));
            this.mTextEditTCPPort.Properties.NullValuePrompt = resources.GetString("mTextEditTCPPort.Properties.NullValuePrompt");
            this.mTextEditTCPPort.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("mTextEditTCPPort.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // mTextEditUDPPort
            // 
            resources.ApplyResources(this.mTextEditUDPPort, "mTextEditUDPPort");
            this.mTextEditUDPPort.Name = "mTextEditUDPPort";
            this.mTextEditUDPPort.Properties.AccessibleDescription = resources.GetString("mTextEditUDPPort.Properties.AccessibleDescription");
            this.mTextEditUDPPort.Properties.AccessibleName = resources.GetString("mTextEditUDPPort.Properties.AccessibleName");
            this.mTextEditUDPPort.Properties.AutoHeight = ((bool)(resources.GetObject("mTextEditUDPPort.Properties.AutoHeight")));
            this.mTextEditUDPPort.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.mTextEditUDPPort.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mTextEditUDPPort.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.mTextEditUDPPort.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("mTextEditUDPPort.Properties.Mask.AutoComplete")));
            this.mTextEditUDPPort.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("mTextEditUDPPort.Properties.Mask.BeepOnError")));
            this.mTextEditUDPPort.Properties.Mask.EditMask = resources.GetString("mTextEditUDPPort.Properties.Mask.EditMask");
            this.mTextEditUDPPort.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("mTextEditUDPPort.Properties.Mask.IgnoreMaskBlank")));
            this.mTextEditUDPPort.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("mTextEditUDPPort.Properties.Mask.MaskType")));
            this.mTextEditUDPPort.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("mTextEditUDPPort.Properties.Mask.PlaceHolder")));
            this.mTextEditUDPPort.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("mTextEditUDPPort.Properties.Mask.SaveLiteral")));
            this.mTextEditUDPPort.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("mTextEditUDPPort.Properties.Mask.ShowPlaceHolders")));
            this.mTextEditUDPPort.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("mTextEditUDPPort.Properties.Mask.UseMaskAsDisplayFormat")));
            this.mTextEditUDPPort.Properties.NullValuePrompt = resources.GetString("mTextEditUDPPort.Properties.NullValuePrompt");
            this.mTextEditUDPPort.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("mTextEditUDPPort.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // mLblTCPPort
            // 
            resources.ApplyResources(this.mLblTCPPort, "mLblTCPPort");
            this.mLblTCPPort.Name = "mLblTCPPort";
            // 
            // mLblUDPPort
            // 
            resources.ApplyResources(this.mLblUDPPort, "mLblUDPPort");
            this.mLblUDPPort.Name = "mLblUDPPort";
            // 
            // mLblVLANID
            // 
            resources.ApplyResources(this.mLblVLANID, "mLblVLANID");
            this.mLblVLANID.Name = "mLblVLANID";
            // 
            // mLblIPv4Address
            // 
            resources.ApplyResources(this.mLblIPv4Address, "mLblIPv4Address");
            this.mLblIPv4Address.Name = "mLblIPv4Address";
            // 
            // mComboBoxEditVLANId
            // 
            resources.ApplyResources(this.mComboBoxEditVLANId, "mComboBoxEditVLANId");
            this.mComboBoxEditVLANId.Name = "mComboBoxEditVLANId";
            this.mComboBoxEditVLANId.Properties.AccessibleDescription = resources.GetString("mComboBoxEditVLANId.Properties.AccessibleDescription");
            this.mComboBoxEditVLANId.Properties.AccessibleName = resources.GetString("mComboBoxEditVLANId.Properties.AccessibleName");
            this.mComboBoxEditVLANId.Properties.AutoHeight = ((bool)(resources.GetObject("mComboBoxEditVLANId.Properties.AutoHeight")));
            this.mComboBoxEditVLANId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mComboBoxEditVLANId.Properties.Buttons"))))});
            this.mComboBoxEditVLANId.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.mComboBoxEditVLANId.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mComboBoxEditVLANId.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.mComboBoxEditVLANId.Properties.NullValuePrompt = resources.GetString("mComboBoxEditVLANId.Properties.NullValuePrompt");
            this.mComboBoxEditVLANId.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("mComboBoxEditVLANId.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // AddIPAEPProxyDialog
            // 
            this.AcceptButton = this.mBtnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mBtnCancel;
            this.Controls.Add(this.mTblLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "AddIPAEPProxyDialog";
            this.ShowInTaskbar = false;
            this.mTblLayoutPanel.ResumeLayout(false);
            this.mPanelOkCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mPanelControl)).EndInit();
            this.mPanelControl.ResumeLayout(false);
            this.mPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIPAddressControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTextEditPrefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTextEditTCPPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTextEditUDPPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mComboBoxEditVLANId.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel mTblLayoutPanel;
        private System.Windows.Forms.Panel mPanelOkCancel;
        private DevExpress.XtraEditors.PanelControl mPanelControl;
        private System.Windows.Forms.Button mBtnCancel;
        private System.Windows.Forms.Button mBtnOk;
        private DevExpress.XtraEditors.LabelControl mLblTCPPort;
        private DevExpress.XtraEditors.LabelControl mLblUDPPort;
        private DevExpress.XtraEditors.LabelControl mLblVLANID;
        private DevExpress.XtraEditors.LabelControl mLblIPv4Address;
        private DevExpress.XtraEditors.TextEdit mTextEditTCPPort;
        private DevExpress.XtraEditors.TextEdit mTextEditUDPPort;
        private DevExpress.XtraEditors.ComboBoxEdit mComboBoxEditVLANId;
        private DevExpress.XtraEditors.LabelControl mLblPrefix;
        private DevExpress.XtraEditors.TextEdit mTextEditPrefix;
        private DevExpress.XtraEditors.TextEdit mIPAddressControl;
    }
}
