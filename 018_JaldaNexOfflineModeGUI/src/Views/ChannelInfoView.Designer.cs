namespace JaldaNex.OfflineMode.GUI.Views
{
    partial class ChannelInfoView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelInfoView));
            this.mTableLayoutPanel = new JaldaNex.OfflineMode.GUI.Controls.DoubleBufferedTableLayoutPanel();
            this.mPanelNetworkNameValue = new System.Windows.Forms.Panel();
            this.mTextBoxNetworkName = new System.Windows.Forms.TextBox();
            this.mLabelNetworkName = new System.Windows.Forms.Label();
            this.mLabelDatabases = new System.Windows.Forms.Label();
            this.mLabelAdditionalData = new System.Windows.Forms.Label();
            this.mLabelTransmissionMode = new System.Windows.Forms.Label();
            this.mTextBoxTransmissionMode = new System.Windows.Forms.TextBox();
            this.mLabelChannel = new System.Windows.Forms.Label();
            this.mTextBoxChannel = new System.Windows.Forms.TextBox();
            this.mPanelDatabases = new JaldaNex.OfflineMode.GUI.Controls.DoubleBufferedTableLayoutPanel();
            this.mPanelAdditionalDataValues = new JaldaNex.OfflineMode.GUI.Controls.DoubleBufferedTableLayoutPanel();
            this.mTableLayoutPanel.SuspendLayout();
            this.mPanelNetworkNameValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTableLayoutPanel
            // 
            resources.ApplyResources(this.mTableLayoutPanel, "mTableLayoutPanel");
            this.mTableLayoutPanel.Controls.Add(this.mPanelNetworkNameValue, 1, 0);
            this.mTableLayoutPanel.Controls.Add(this.mLabelNetworkName, 0, 0);
            this.mTableLayoutPanel.Controls.Add(this.mLabelDatabases, 0, 3);
            this.mTableLayoutPanel.Controls.Add(this.mLabelAdditionalData, 0, 4);
            this.mTableLayoutPanel.Controls.Add(this.mLabelTransmissionMode, 0, 2);
            this.mTableLayoutPanel.Controls.Add(this.mTextBoxTransmissionMode, 1, 2);
            this.mTableLayoutPanel.Controls.Add(this.mLabelChannel, 0, 1);
            this.mTableLayoutPanel.Controls.Add(this.mTextBoxChannel, 1, 1);
            this.mTableLayoutPanel.Controls.Add(this.mPanelDatabases, 1, 3);
            this.mTableLayoutPanel.Controls.Add(this.mPanelAdditionalDataValues, 1, 4);
            this.mTableLayoutPanel.Name = "mTableLayoutPanel";
            // 
            // mPanelNetworkNameValue
            // 
            resources.ApplyResources(this.mPanelNetworkNameValue, "mPanelNetworkNameValue");
            this.mPanelNetworkNameValue.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.mPanelNetworkNameValue.Controls.Add(this.mTextBoxNetworkName);
            this.mPanelNetworkNameValue.Name = "mPanelNetworkNameValue";
            // 
            // mTextBoxNetworkName
            // 
            this.mTextBoxNetworkName.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.mTextBoxNetworkName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.mTextBoxNetworkName, "mTextBoxNetworkName");
            this.mTextBoxNetworkName.Name = "mTextBoxNetworkName";
            // 
            // mLabelNetworkName
            // 
            resources.ApplyResources(this.mLabelNetworkName, "mLabelNetworkName");
            this.mLabelNetworkName.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.mLabelNetworkName.Name = "mLabelNetworkName";
            // 
            // mLabelDatabases
            // 
            resources.ApplyResources(this.mLabelDatabases, "mLabelDatabases");
            this.mLabelDatabases.Name = "mLabelDatabases";
            // 
            // mLabelAdditionalData
            // 
            resources.ApplyResources(this.mLabelAdditionalData, "mLabelAdditionalData");
            this.mLabelAdditionalData.Name = "mLabelAdditionalData";
            // 
            // mLabelTransmissionMode
            // 
            resources.ApplyResources(this.mLabelTransmissionMode, "mLabelTransmissionMode");
            this.mLabelTransmissionMode.Name = "mLabelTransmissionMode";
            // 
            // mTextBoxTransmissionMode
            // 
            this.mTextBoxTransmissionMode.BackColor = System.Drawing.SystemColors.Window;
            this.mTextBoxTransmissionMode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.mTextBoxTransmissionMode, "mTextBoxTransmissionMode");
            this.mTextBoxTransmissionMode.Name = "mTextBoxTransmissionMode";
            this.mTextBoxTransmissionMode.ReadOnly = true;
            // 
            // mLabelChannel
            // 
            resources.ApplyResources(this.mLabelChannel, "mLabelChannel");
            this.mLabelChannel.Name = "mLabelChannel";
            // 
            // mTextBoxChannel
            // 
            this.mTextBoxChannel.BackColor = System.Drawing.SystemColors.Window;
            this.mTextBoxChannel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.mTextBoxChannel, "mTextBoxChannel");
            this.mTextBoxChannel.Name = "mTextBoxChannel";
            this.mTextBoxChannel.ReadOnly = true;
            // 
            // mPanelDatabases
            // 
            resources.ApplyResources(this.mPanelDatabases, "mPanelDatabases");
            this.mPanelDatabases.Name = "mPanelDatabases";
            // 
            // mPanelAdditionalDataValues
            // 
            resources.ApplyResources(this.mPanelAdditionalDataValues, "mPanelAdditionalDataValues");
            this.mPanelAdditionalDataValues.Name = "mPanelAdditionalDataValues";
            // 
            // ChannelInfoView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mTableLayoutPanel);
            this.Name = "ChannelInfoView";
            this.mTableLayoutPanel.ResumeLayout(false);
            this.mTableLayoutPanel.PerformLayout();
            this.mPanelNetworkNameValue.ResumeLayout(false);
            this.mPanelNetworkNameValue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label mLabelNetworkName;
        private System.Windows.Forms.Label mLabelTransmissionMode;
        private System.Windows.Forms.TextBox mTextBoxTransmissionMode;
        private System.Windows.Forms.Label mLabelDatabases;
        private System.Windows.Forms.Label mLabelAdditionalData;
        private System.Windows.Forms.Label mLabelChannel;
        private System.Windows.Forms.TextBox mTextBoxChannel;
        private JaldaNex.OfflineMode.GUI.Controls.DoubleBufferedTableLayoutPanel mTableLayoutPanel;
        private JaldaNex.OfflineMode.GUI.Controls.DoubleBufferedTableLayoutPanel mPanelDatabases;
        private JaldaNex.OfflineMode.GUI.Controls.DoubleBufferedTableLayoutPanel mPanelAdditionalDataValues;
        private System.Windows.Forms.TextBox mTextBoxNetworkName;
        private System.Windows.Forms.Panel mPanelNetworkNameValue;
    }
}
