namespace Vector.Common.Forms
{
    partial class ValidationIssuesControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidationIssuesControl));
            this.mGridControl = new global::DevExpress.XtraGrid.GridControl();
            this.mGridView = new global::DevExpress.XtraGrid.Views.Grid.GridView();
            this.mGridColumnImage = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepoItemImageComboSeverity = new global::DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.mSeverityImages = new global::DevExpress.Utils.ImageCollection(this.components);
            this.mGridColumnType = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this.mGridColumnElement = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this.mGridColumnDescription = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this.mToolStrip = new System.Windows.Forms.ToolStrip();
            this.mToolStripButtonError = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonWarning = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripButtonPreviousItem = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonNextItem = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripButtonCopy = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonClear = new System.Windows.Forms.ToolStripButton();
            this.mToolStripSeparatorValidate = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripButtonValidate = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepoItemImageComboSeverity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSeverityImages)).BeginInit();
            this.mToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mGridControl
            // 
            resources.ApplyResources(this.mGridControl, "mGridControl");
            this.mGridControl.MainView = this.mGridView;
            this.mGridControl.Name = "mGridControl";
            this.mGridControl.RepositoryItems.AddRange(new global::DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mRepoItemImageComboSeverity});
            this.mGridControl.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
            // 
            // mGridView
            // 
            this.mGridView.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mGridView.Columns.AddRange(new global::DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mGridColumnImage,
            this.mGridColumnType,
            this.mGridColumnElement,
            this.mGridColumnDescription});
            this.mGridView.FocusRectStyle = global::DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.mGridView.GridControl = this.mGridControl;
            this.mGridView.Name = "mGridView";
            this.mGridView.OptionsBehavior.Editable = false;
            this.mGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mGridView.OptionsCustomization.AllowFilter = false;
            this.mGridView.OptionsCustomization.AllowGroup = false;
            this.mGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mGridView.OptionsFilter.AllowFilterEditor = false;
            this.mGridView.OptionsFind.AllowFindPanel = false;
            this.mGridView.OptionsLayout.StoreAllOptions = true;
            this.mGridView.OptionsLayout.StoreAppearance = true;
            this.mGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mGridView.OptionsSelection.MultiSelect = true;
            this.mGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.mGridView.OptionsView.RowAutoHeight = true;
            this.mGridView.OptionsView.ShowFilterPanelMode = global::DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridView.OptionsView.ShowGroupPanel = false;
            this.mGridView.OptionsView.ShowIndicator = false;
            this.mGridView.PopupMenuShowing += new global::DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.mGridView_PopupMenuShowing);
            this.mGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridView_KeyDown);
            this.mGridView.DoubleClick += new System.EventHandler(this.mGridView_DoubleClick);
            // 
            // mGridColumnImage
            // 
            resources.ApplyResources(this.mGridColumnImage, "mGridColumnImage");
            this.mGridColumnImage.ColumnEdit = this.mRepoItemImageComboSeverity;
            this.mGridColumnImage.FieldName = "ImageIndex";
            this.mGridColumnImage.MaxWidth = 25;
            this.mGridColumnImage.MinWidth = 25;
            this.mGridColumnImage.Name = "mGridColumnImage";
            this.mGridColumnImage.OptionsColumn.AllowEdit = false;
            this.mGridColumnImage.OptionsColumn.AllowMove = false;
            this.mGridColumnImage.OptionsColumn.AllowSize = false;
            this.mGridColumnImage.OptionsColumn.FixedWidth = true;
            this.mGridColumnImage.OptionsColumn.ReadOnly = true;
            this.mGridColumnImage.OptionsColumn.ShowCaption = false;
            this.mGridColumnImage.OptionsFilter.AllowAutoFilter = false;
            this.mGridColumnImage.SortMode = global::DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // mRepoItemImageComboSeverity
            // 
            this.mRepoItemImageComboSeverity.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(((global::DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepoItemImageComboSeverity.Buttons"))))});
            resources.ApplyResources(this.mRepoItemImageComboSeverity, "mRepoItemImageComboSeverity");
            this.mRepoItemImageComboSeverity.Items.AddRange(new global::DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new global::DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("mRepoItemImageComboSeverity.Items"), resources.GetObject("mRepoItemImageComboSeverity.Items1"), ((int)(resources.GetObject("mRepoItemImageComboSeverity.Items2")))),
            new global::DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("mRepoItemImageComboSeverity.Items3"), resources.GetObject("mRepoItemImageComboSeverity.Items4"), ((int)(resources.GetObject("mRepoItemImageComboSeverity.Items5")))),
            new global::DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("mRepoItemImageComboSeverity.Items6"), resources.GetObject("mRepoItemImageComboSeverity.Items7"), ((int)(resources.GetObject("mRepoItemImageComboSeverity.Items8"))))});
            this.mRepoItemImageComboSeverity.Name = "mRepoItemImageComboSeverity";
            this.mRepoItemImageComboSeverity.ReadOnly = true;
            this.mRepoItemImageComboSeverity.SmallImages = this.mSeverityImages;
            this.mRepoItemImageComboSeverity.Sorted = true;
            // 
            // mSeverityImages
            // 
            this.mSeverityImages.ImageStream = ((global::DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mSeverityImages.ImageStream")));
            this.mSeverityImages.Images.SetKeyName(0, "ValidationInfo.png");
            this.mSeverityImages.Images.SetKeyName(1, "ValidationWarning.png");
            this.mSeverityImages.Images.SetKeyName(2, "ValidationError.png");
            // 
            // mGridColumnType
            // 
            resources.ApplyResources(this.mGridColumnType, "mGridColumnType");
            this.mGridColumnType.FieldName = "Type";
            this.mGridColumnType.Name = "mGridColumnType";
            this.mGridColumnType.OptionsColumn.AllowMove = false;
            // 
            // mGridColumnElement
            // 
            resources.ApplyResources(this.mGridColumnElement, "mGridColumnElement");
            this.mGridColumnElement.FieldName = "AffectedElement";
            this.mGridColumnElement.Name = "mGridColumnElement";
            this.mGridColumnElement.OptionsColumn.AllowMove = false;
            // 
            // mGridColumnDescription
            // 
            resources.ApplyResources(this.mGridColumnDescription, "mGridColumnDescription");
            this.mGridColumnDescription.FieldName = "Description";
            this.mGridColumnDescription.Name = "mGridColumnDescription";
            this.mGridColumnDescription.OptionsColumn.AllowMove = false;
            this.mGridColumnDescription.OptionsColumn.AllowSort = global::DevExpress.Utils.DefaultBoolean.False;
            this.mGridColumnDescription.OptionsFilter.AllowFilter = false;
            // 
            // mToolStrip
            // 
            this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToolStripButtonError,
            this.mToolStripButtonWarning,
            this.mToolStripButtonInfo,
            this.toolStripSeparator1,
            this.mToolStripButtonPreviousItem,
            this.mToolStripButtonNextItem,
            this.toolStripSeparator2,
            this.mToolStripButtonCopy,
            this.mToolStripButtonClear,
            this.mToolStripSeparatorValidate,
            this.mToolStripButtonValidate});
            resources.ApplyResources(this.mToolStrip, "mToolStrip");
            this.mToolStrip.Name = "mToolStrip";
            this.mToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mToolStrip_ItemClicked);
            // 
            // mToolStripButtonError
            // 
            this.mToolStripButtonError.Checked = true;
            this.mToolStripButtonError.CheckOnClick = true;
            this.mToolStripButtonError.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.mToolStripButtonError, "mToolStripButtonError");
            this.mToolStripButtonError.Name = "mToolStripButtonError";
            this.mToolStripButtonError.CheckedChanged += new System.EventHandler(this.FilterButtonCheckedChanged);
            // 
            // mToolStripButtonWarning
            // 
            this.mToolStripButtonWarning.Checked = true;
            this.mToolStripButtonWarning.CheckOnClick = true;
            this.mToolStripButtonWarning.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.mToolStripButtonWarning, "mToolStripButtonWarning");
            this.mToolStripButtonWarning.Name = "mToolStripButtonWarning";
            this.mToolStripButtonWarning.CheckedChanged += new System.EventHandler(this.FilterButtonCheckedChanged);
            // 
            // mToolStripButtonInfo
            // 
            this.mToolStripButtonInfo.Checked = true;
            this.mToolStripButtonInfo.CheckOnClick = true;
            this.mToolStripButtonInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.mToolStripButtonInfo, "mToolStripButtonInfo");
            this.mToolStripButtonInfo.Name = "mToolStripButtonInfo";
            this.mToolStripButtonInfo.CheckedChanged += new System.EventHandler(this.FilterButtonCheckedChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mToolStripButtonPreviousItem
            // 
            this.mToolStripButtonPreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mToolStripButtonPreviousItem, "mToolStripButtonPreviousItem");
            this.mToolStripButtonPreviousItem.Name = "mToolStripButtonPreviousItem";
            // 
            // mToolStripButtonNextItem
            // 
            this.mToolStripButtonNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mToolStripButtonNextItem, "mToolStripButtonNextItem");
            this.mToolStripButtonNextItem.Name = "mToolStripButtonNextItem";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mToolStripButtonCopy
            // 
            this.mToolStripButtonCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mToolStripButtonCopy, "mToolStripButtonCopy");
            this.mToolStripButtonCopy.Name = "mToolStripButtonCopy";
            // 
            // mToolStripButtonClear
            // 
            this.mToolStripButtonClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mToolStripButtonClear, "mToolStripButtonClear");
            this.mToolStripButtonClear.Name = "mToolStripButtonClear";
            // 
            // mToolStripSeparatorValidate
            // 
            this.mToolStripSeparatorValidate.Name = "mToolStripSeparatorValidate";
            resources.ApplyResources(this.mToolStripSeparatorValidate, "mToolStripSeparatorValidate");
            // 
            // mToolStripButtonValidate
            // 
            resources.ApplyResources(this.mToolStripButtonValidate, "mToolStripButtonValidate");
            this.mToolStripButtonValidate.Name = "mToolStripButtonValidate";
            // 
            // ValidationIssuesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.mGridControl);
            this.Controls.Add(this.mToolStrip);
            this.Name = "ValidationIssuesControl";
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepoItemImageComboSeverity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSeverityImages)).EndInit();
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private global::DevExpress.XtraGrid.GridControl mGridControl;
        private global::DevExpress.XtraGrid.Views.Grid.GridView mGridView;
        private global::DevExpress.XtraGrid.Columns.GridColumn mGridColumnImage;
        private global::DevExpress.XtraGrid.Columns.GridColumn mGridColumnDescription;
        private global::DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox mRepoItemImageComboSeverity;
        private System.Windows.Forms.ToolStrip mToolStrip;
        private System.Windows.Forms.ToolStripButton mToolStripButtonError;
        private System.Windows.Forms.ToolStripButton mToolStripButtonWarning;
        private System.Windows.Forms.ToolStripButton mToolStripButtonInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton mToolStripButtonCopy;
        private System.Windows.Forms.ToolStripSeparator mToolStripSeparatorValidate;
        private System.Windows.Forms.ToolStripButton mToolStripButtonValidate;
        private global::DevExpress.XtraGrid.Columns.GridColumn mGridColumnType;
        private global::DevExpress.XtraGrid.Columns.GridColumn mGridColumnElement;
        private System.Windows.Forms.ToolStripButton mToolStripButtonPreviousItem;
        private System.Windows.Forms.ToolStripButton mToolStripButtonNextItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton mToolStripButtonClear;
        private global::DevExpress.Utils.ImageCollection mSeverityImages;
    }
}
