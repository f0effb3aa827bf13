namespace JaldaNex.StateMonitor.Controls.CAN
{
  partial class RawMessageConfigurationDlg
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
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RawMessageConfigurationDlg));
          this.groupBox1 = new System.Windows.Forms.GroupBox();
          this.mLabelImgChannel = new System.Windows.Forms.Label();
          this.mLabelImgID = new System.Windows.Forms.Label();
          this.mComboBoxNetworks = new System.Windows.Forms.ComboBox();
          this.mTextBoxIDs = new System.Windows.Forms.TextBox();
          this.label2 = new System.Windows.Forms.Label();
          this.label1 = new System.Windows.Forms.Label();
          this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
          this.mButtonCancel = new System.Windows.Forms.Button();
          this.mButtonOK = new System.Windows.Forms.Button();
          this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
          this.groupBox1.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
          this.SuspendLayout();
          // 
          // groupBox1
          // 
          resources.ApplyResources(this.groupBox1, "groupBox1");
          this.groupBox1.Controls.Add(this.mLabelImgChannel);
          this.groupBox1.Controls.Add(this.mLabelImgID);
          this.groupBox1.Controls.Add(this.mComboBoxNetworks);
          this.groupBox1.Controls.Add(this.mTextBoxIDs);
          this.groupBox1.Controls.Add(this.label2);
          this.groupBox1.Controls.Add(this.label1);
          this.mErrorProvider.SetError(this.groupBox1, resources.GetString("groupBox1.Error"));
          this.mErrorProvider.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
          this.mErrorProvider.SetIconPadding(this.groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
          this.groupBox1.Name = "groupBox1";
          this.groupBox1.TabStop = false;
          this.mToolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
          // 
          // mLabelImgChannel
          // 
          resources.ApplyResources(this.mLabelImgChannel, "mLabelImgChannel");
          this.mErrorProvider.SetError(this.mLabelImgChannel, resources.GetString("mLabelImgChannel.Error"));
          this.mErrorProvider.SetIconAlignment(this.mLabelImgChannel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mLabelImgChannel.IconAlignment"))));
          this.mErrorProvider.SetIconPadding(this.mLabelImgChannel, ((int)(resources.GetObject("mLabelImgChannel.IconPadding"))));
          this.mLabelImgChannel.Name = "mLabelImgChannel";
          this.mToolTip.SetToolTip(this.mLabelImgChannel, resources.GetString("mLabelImgChannel.ToolTip"));
          // 
          // mLabelImgID
          // 
          resources.ApplyResources(this.mLabelImgID, "mLabelImgID");
          this.mErrorProvider.SetError(this.mLabelImgID, resources.GetString("mLabelImgID.Error"));
          this.mErrorProvider.SetIconAlignment(this.mLabelImgID, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mLabelImgID.IconAlignment"))));
          this.mErrorProvider.SetIconPadding(this.mLabelImgID, ((int)(resources.GetObject("mLabelImgID.IconPadding"))));
          this.mLabelImgID.Name = "mLabelImgID";
          this.mToolTip.SetToolTip(this.mLabelImgID, resources.GetString("mLabelImgID.ToolTip"));
          // 
          // mComboBoxNetworks
          // 
          resources.ApplyResources(this.mComboBoxNetworks, "mComboBoxNetworks");
          this.mComboBoxNetworks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.mErrorProvider.SetError(this.mComboBoxNetworks, resources.GetString("mComboBoxNetworks.Error"));
          this.mComboBoxNetworks.FormattingEnabled = true;
          this.mErrorProvider.SetIconAlignment(this.mComboBoxNetworks, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mComboBoxNetworks.IconAlignment"))));
          this.mErrorProvider.SetIconPadding(this.mComboBoxNetworks, ((int)(resources.GetObject("mComboBoxNetworks.IconPadding"))));
          this.mComboBoxNetworks.Name = "mComboBoxNetworks";
          this.mToolTip.SetToolTip(this.mComboBoxNetworks, resources.GetString("mComboBoxNetworks.ToolTip"));
          // 
          // mTextBoxIDs
          // 
          resources.ApplyResources(this.mTextBoxIDs, "mTextBoxIDs");
          this.mErrorProvider.SetError(this.mTextBoxIDs, resources.GetString("mTextBoxIDs.Error"));
          this.mErrorProvider.SetIconAlignment(this.mTextBoxIDs, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTextBoxIDs.IconAlignment"))));
          this.mErrorProvider.SetIconPadding(this.mTextBoxIDs, ((int)(resources.GetObject("mTextBoxIDs.IconPadding"))));
          this.mTextBoxIDs.Name = "mTextBoxIDs";
          this.mToolTip.SetToolTip(this.mTextBoxIDs, resources.GetString("mTextBoxIDs.ToolTip"));
          // 
          // label2
          // 
          resources.ApplyResources(this.label2, "label2");
          this.mErrorProvider.SetError(this.label2, resources.GetString("label2.Error"));
          this.mErrorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
          this.mErrorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
          this.label2.Name = "label2";
          this.mToolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
          // 
          // label1
          // 
          resources.ApplyResources(this.label1, "label1");
          this.mErrorProvider.SetError(this.label1, resources.GetString("label1.Error"));
          this.mErrorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
          this.mErrorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
          this.label1.Name = "label1";
          this.mToolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
          // 
          // mButtonCancel
          // 
          resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
          this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
          this.mErrorProvider.SetError(this.mButtonCancel, resources.GetString("mButtonCancel.Error"));
          this.mErrorProvider.SetIconAlignment(this.mButtonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mButtonCancel.IconAlignment"))));
          this.mErrorProvider.SetIconPadding(this.mButtonCancel, ((int)(resources.GetObject("mButtonCancel.IconPadding"))));
          this.mButtonCancel.Name = "mButtonCancel";
          this.mToolTip.SetToolTip(this.mButtonCancel, resources.GetString("mButtonCancel.ToolTip"));
          this.mButtonCancel.UseVisualStyleBackColor = true;
          // 
          // mButtonOK
          // 
          resources.ApplyResources(this.mButtonOK, "mButtonOK");
          this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
          this.mErrorProvider.SetError(this.mButtonOK, resources.GetString("mButtonOK.Error"));
          this.mErrorProvider.SetIconAlignment(this.mButtonOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mButtonOK.IconAlignment"))));
          this.mErrorProvider.SetIconPadding(this.mButtonOK, ((int)(resources.GetObject("mButtonOK.IconPadding"))));
          this.mButtonOK.Name = "mButtonOK";
          this.mToolTip.SetToolTip(this.mButtonOK, resources.GetString("mButtonOK.ToolTip"));
          this.mButtonOK.UseVisualStyleBackColor = true;
          // 
          // mErrorProvider
          // 
          this.mErrorProvider.ContainerControl = this;
          resources.ApplyResources(this.mErrorProvider, "mErrorProvider");
          // 
          // RawMessageConfigurationDlg
          // 
          this.AcceptButton = this.mButtonOK;
          resources.ApplyResources(this, "$this");
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.CancelButton = this.mButtonCancel;
          this.Controls.Add(this.mButtonOK);
          this.Controls.Add(this.mButtonCancel);
          this.Controls.Add(this.groupBox1);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "RawMessageConfigurationDlg";
          this.ShowInTaskbar = false;
          this.mToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
          this.groupBox1.ResumeLayout(false);
          this.groupBox1.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
          this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.ComboBox mComboBoxNetworks;
    private System.Windows.Forms.ToolTip mToolTip;
    private System.Windows.Forms.TextBox mTextBoxIDs;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button mButtonCancel;
    private System.Windows.Forms.Button mButtonOK;
    private System.Windows.Forms.ErrorProvider mErrorProvider;
    private System.Windows.Forms.Label mLabelImgChannel;
    private System.Windows.Forms.Label mLabelImgID;
  }
}
