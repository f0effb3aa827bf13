namespace JaldaNex.OfflineMode.GUI.Views
{
    partial class ExtendedMetadataView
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtendedMetadataView));
            this.mXtraTabControlExtendedMetadata = new JaldaNex.OfflineMode.GUI.Controls.NormalizedTabControl();
            this.mXtraTabPageCommon = new DevExpress.XtraTab.XtraTabPage();
            this.mTableLayoutPanelCommon = new System.Windows.Forms.TableLayoutPanel();
            this.mTextBoxIndexValue = new System.Windows.Forms.TextBox();
            this.mTextBoxGroupIdValue = new System.Windows.Forms.TextBox();
            this.mTextBoxCreatorApplicationValue = new System.Windows.Forms.TextBox();
            this.mTextBoxCreatorValue = new System.Windows.Forms.TextBox();
            this.mLabelSourceName = new System.Windows.Forms.Label();
            this.mLabelCreator = new System.Windows.Forms.Label();
            this.mLabelCreatorApplication = new System.Windows.Forms.Label();
            this.mTextBoxFileNameValue = new System.Windows.Forms.TextBox();
            this.mLabelComment = new System.Windows.Forms.Label();
            this.mTextBoxCommentValue = new System.Windows.Forms.TextBox();
            this.mLabelHasAttachements = new System.Windows.Forms.Label();
            this.mTextBoxHasAttachementsValue = new System.Windows.Forms.TextBox();
            this.mLabelGrouId = new System.Windows.Forms.Label();
            this.mLabelIndex = new System.Windows.Forms.Label();
            this.mXtraTabPageConfiguration = new DevExpress.XtraTab.XtraTabPage();
            this.mXtraTabPageFormatSpecific = new DevExpress.XtraTab.XtraTabPage();
            this.mXtraTabPageMiscellaneous = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.mXtraTabControlExtendedMetadata)).BeginInit();
            this.mXtraTabControlExtendedMetadata.SuspendLayout();
            this.mXtraTabPageCommon.SuspendLayout();
            this.mTableLayoutPanelCommon.SuspendLayout();
            this.SuspendLayout();
            // 
            // mXtraTabControlExtendedMetadata
            // 
            resources.ApplyResources(this.mXtraTabControlExtendedMetadata, "mXtraTabControlExtendedMetadata");
            this.mXtraTabControlExtendedMetadata.Name = "mXtraTabControlExtendedMetadata";
            this.mXtraTabControlExtendedMetadata.SelectedTabPage = this.mXtraTabPageCommon;
            this.mXtraTabControlExtendedMetadata.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.mXtraTabPageCommon,
            this.mXtraTabPageConfiguration,
            this.mXtraTabPageFormatSpecific,
            this.mXtraTabPageMiscellaneous});
            this.mXtraTabControlExtendedMetadata.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.mXtraTabControlExtendedMetadata_SelectedPageChanged);
            this.mXtraTabControlExtendedMetadata.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.mXtraTabControlExtendedMetadata_SelectedPageChanging);
            this.mXtraTabControlExtendedMetadata.SelectedTabPageIndexChanged += new System.EventHandler(this.mXtraTabControlExtendedMetadata_SelectedTabPageIndexChanged);
            // 
            // mXtraTabPageCommon
            // 
            resources.ApplyResources(this.mXtraTabPageCommon, "mXtraTabPageCommon");
            this.mXtraTabPageCommon.Controls.Add(this.mTableLayoutPanelCommon);
            this.mXtraTabPageCommon.Name = "mXtraTabPageCommon";
            // 
            // mTableLayoutPanelCommon
            // 
            resources.ApplyResources(this.mTableLayoutPanelCommon, "mTableLayoutPanelCommon");
            this.mTableLayoutPanelCommon.Controls.Add(this.mTextBoxIndexValue, 3, 1);
            this.mTableLayoutPanelCommon.Controls.Add(this.mTextBoxGroupIdValue, 3, 0);
            this.mTableLayoutPanelCommon.Controls.Add(this.mTextBoxCreatorApplicationValue, 1, 2);
            this.mTableLayoutPanelCommon.Controls.Add(this.mTextBoxCreatorValue, 1, 1);
            this.mTableLayoutPanelCommon.Controls.Add(this.mLabelSourceName, 0, 0);
            this.mTableLayoutPanelCommon.Controls.Add(this.mLabelCreator, 0, 1);
            this.mTableLayoutPanelCommon.Controls.Add(this.mLabelCreatorApplication, 0, 2);
            this.mTableLayoutPanelCommon.Controls.Add(this.mTextBoxFileNameValue, 1, 0);
            this.mTableLayoutPanelCommon.Controls.Add(this.mLabelComment, 0, 3);
            this.mTableLayoutPanelCommon.Controls.Add(this.mTextBoxCommentValue, 1, 3);
            this.mTableLayoutPanelCommon.Controls.Add(this.mLabelHasAttachements, 2, 2);
            this.mTableLayoutPanelCommon.Controls.Add(this.mTextBoxHasAttachementsValue, 3, 2);
            this.mTableLayoutPanelCommon.Controls.Add(this.mLabelGrouId, 2, 0);
            this.mTableLayoutPanelCommon.Controls.Add(this.mLabelIndex, 2, 1);
            this.mTableLayoutPanelCommon.Name = "mTableLayoutPanelCommon";
            // 
            // mTextBoxIndexValue
            // 
            resources.ApplyResources(this.mTextBoxIndexValue, "mTextBoxIndexValue");
            this.mTextBoxIndexValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mTextBoxIndexValue.Name = "mTextBoxIndexValue";
            // 
            // mTextBoxGroupIdValue
            // 
            resources.ApplyResources(this.mTextBoxGroupIdValue, "mTextBoxGroupIdValue");
            this.mTextBoxGroupIdValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mTextBoxGroupIdValue.Name = "mTextBoxGroupIdValue";
            // 
            // mTextBoxCreatorApplicationValue
            // 
            resources.ApplyResources(this.mTextBoxCreatorApplicationValue, "mTextBoxCreatorApplicationValue");
            this.mTextBoxCreatorApplicationValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mTextBoxCreatorApplicationValue.Name = "mTextBoxCreatorApplicationValue";
            // 
            // mTextBoxCreatorValue
            // 
            resources.ApplyResources(this.mTextBoxCreatorValue, "mTextBoxCreatorValue");
            this.mTextBoxCreatorValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mTextBoxCreatorValue.Name = "mTextBoxCreatorValue";
            // 
            // mLabelSourceName
            // 
            resources.ApplyResources(this.mLabelSourceName, "mLabelSourceName");
            this.mLabelSourceName.Name = "mLabelSourceName";
            // 
            // mLabelCreator
            // 
            resources.ApplyResources(this.mLabelCreator, "mLabelCreator");
            this.mLabelCreator.Name = "mLabelCreator";
            // 
            // mLabelCreatorApplication
            // 
            resources.ApplyResources(this.mLabelCreatorApplication, "mLabelCreatorApplication");
            this.mLabelCreatorApplication.Name = "mLabelCreatorApplication";
            // 
            // mTextBoxFileNameValue
            // 
            resources.ApplyResources(this.mTextBoxFileNameValue, "mTextBoxFileNameValue");
            this.mTextBoxFileNameValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mTextBoxFileNameValue.Name = "mTextBoxFileNameValue";
            // 
            // mLabelComment
            // 
            resources.ApplyResources(this.mLabelComment, "mLabelComment");
            this.mLabelComment.Name = "mLabelComment";
            // 
            // mTextBoxCommentValue
            // 
            resources.ApplyResources(this.mTextBoxCommentValue, "mTextBoxCommentValue");
            this.mTextBoxCommentValue.BackColor = System.Drawing.SystemColors.Window;
            this.mTextBoxCommentValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mTableLayoutPanelCommon.SetColumnSpan(this.mTextBoxCommentValue, 3);
            this.mTextBoxCommentValue.Name = "mTextBoxCommentValue";
            this.mTextBoxCommentValue.ReadOnly = true;
            // 
            // mLabelHasAttachements
            // 
            resources.ApplyResources(this.mLabelHasAttachements, "mLabelHasAttachements");
            this.mLabelHasAttachements.Name = "mLabelHasAttachements";
            // 
            // mTextBoxHasAttachementsValue
            // 
            resources.ApplyResources(this.mTextBoxHasAttachementsValue, "mTextBoxHasAttachementsValue");
            this.mTextBoxHasAttachementsValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mTextBoxHasAttachementsValue.Name = "mTextBoxHasAttachementsValue";
            // 
            // mLabelGrouId
            // 
            resources.ApplyResources(this.mLabelGrouId, "mLabelGrouId");
            this.mLabelGrouId.Name = "mLabelGrouId";
            // 
            // mLabelIndex
            // 
            resources.ApplyResources(this.mLabelIndex, "mLabelIndex");
            this.mLabelIndex.Name = "mLabelIndex";
            // 
            // mXtraTabPageConfiguration
            // 
            resources.ApplyResources(this.mXtraTabPageConfiguration, "mXtraTabPageConfiguration");
            this.mXtraTabPageConfiguration.FireScrollEventOnMouseWheel = true;
            this.mXtraTabPageConfiguration.Name = "mXtraTabPageConfiguration";
            // 
            // mXtraTabPageFormatSpecific
            // 
            resources.ApplyResources(this.mXtraTabPageFormatSpecific, "mXtraTabPageFormatSpecific");
            this.mXtraTabPageFormatSpecific.Name = "mXtraTabPageFormatSpecific";
            // 
            // mXtraTabPageMiscellaneous
            // 
            resources.ApplyResources(this.mXtraTabPageMiscellaneous, "mXtraTabPageMiscellaneous");
            this.mXtraTabPageMiscellaneous.Name = "mXtraTabPageMiscellaneous";
            // 
            // ExtendedMetadataView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.mXtraTabControlExtendedMetadata);
            this.Name = "ExtendedMetadataView";
            ((System.ComponentModel.ISupportInitialize)(this.mXtraTabControlExtendedMetadata)).EndInit();
            this.mXtraTabControlExtendedMetadata.ResumeLayout(false);
            this.mXtraTabPageCommon.ResumeLayout(false);
            this.mTableLayoutPanelCommon.ResumeLayout(false);
            this.mTableLayoutPanelCommon.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.NormalizedTabControl mXtraTabControlExtendedMetadata;
        private DevExpress.XtraTab.XtraTabPage mXtraTabPageCommon;
        private DevExpress.XtraTab.XtraTabPage mXtraTabPageConfiguration;
        private DevExpress.XtraTab.XtraTabPage mXtraTabPageFormatSpecific;
        private DevExpress.XtraTab.XtraTabPage mXtraTabPageMiscellaneous;
        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanelCommon;
        private System.Windows.Forms.Label mLabelCreatorApplication;
        private System.Windows.Forms.Label mLabelCreator;
        private System.Windows.Forms.Label mLabelSourceName;
        private System.Windows.Forms.TextBox mTextBoxFileNameValue;
        private System.Windows.Forms.TextBox mTextBoxCreatorApplicationValue;
        private System.Windows.Forms.TextBox mTextBoxCreatorValue;

        private System.Windows.Forms.Label mLabelComment;
        private System.Windows.Forms.TextBox mTextBoxCommentValue;
        private System.Windows.Forms.Label mLabelHasAttachements;
        private System.Windows.Forms.TextBox mTextBoxHasAttachementsValue;
        private System.Windows.Forms.TextBox mTextBoxIndexValue;
        private System.Windows.Forms.TextBox mTextBoxGroupIdValue;
        private System.Windows.Forms.Label mLabelGrouId;
        private System.Windows.Forms.Label mLabelIndex;
    }
}
