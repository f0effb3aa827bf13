namespace JaldaNex.AFDX.FilterBlock
{
    partial class AddDBCApplication
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button mButtonCancel;
        private System.Windows.Forms.Button mButtonOK;
        private DevExpress.XtraGrid.GridControl mGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mInPlaceEditEnabled;
        private DevExpress.XtraGrid.Columns.GridColumn mEsNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn mSourceIPColumn;
        private DevExpress.XtraGrid.Columns.GridColumn mApplicationNameColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditIP_MAC;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditChannel;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit mInPlacePopupContainerEdit;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddDBCApplication));
            this.mButtonCancel = new System.Windows.Forms.Button();
            this.mButtonOK = new System.Windows.Forms.Button();
            this.mGridControl = new DevExpress.XtraGrid.GridControl();
            this.mGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mEsNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mSourceIPColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mApplicationNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.mInPlaceEditChannel = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mInPlaceEditIP_MAC = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mInPlacePopupContainerEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditIP_MAC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlacePopupContainerEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // mButtonCancel
            // 
            resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
            this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.UseVisualStyleBackColor = true;
            this.mButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // mButtonOK
            // 
            resources.ApplyResources(this.mButtonOK, "mButtonOK");
            this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mButtonOK.Name = "mButtonOK";
            this.mButtonOK.UseVisualStyleBackColor = true;
            this.mButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // mGridControl
            // 
            resources.ApplyResources(this.mGridControl, "mGridControl");
            this.mGridControl.LookAndFeel.SkinName = "Caramel";
            this.mGridControl.MainView = this.mGridView;
            this.mGridControl.Name = "mGridControl";
            this.mGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditEnabled,
            this.mInPlaceEditChannel,
            this.mInPlaceEditIP_MAC,
            this.repositoryItemTextEdit1,
            this.mInPlacePopupContainerEdit});
            this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
            // 
            // mGridView
            // 
            this.mGridView.ActiveFilterEnabled = false;
            this.mGridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.EvenRow.BackColor")));
            this.mGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.mGridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.FocusedRow.BackColor")));
            this.mGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.mGridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.HideSelectionRow.BackColor")));
            this.mGridView.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.HideSelectionRow.ForeColor")));
            this.mGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mGridView.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.HorzLine.BackColor")));
            this.mGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.mGridView.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.VertLine.BackColor")));
            this.mGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.mGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mEsNameColumn,
            this.mSourceIPColumn,
            this.mApplicationNameColumn});
            this.mGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.mGridView.GridControl = this.mGridControl;
            this.mGridView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.mGridView.Name = "mGridView";
            this.mGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.mGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.mGridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.mGridView.OptionsBehavior.AutoUpdateTotalSummary = false;
            this.mGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.mGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mGridView.OptionsCustomization.AllowFilter = false;
            this.mGridView.OptionsCustomization.AllowGroup = false;
            this.mGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mGridView.OptionsLayout.Columns.StoreAllOptions = true;
            this.mGridView.OptionsLayout.Columns.StoreAppearance = true;
            this.mGridView.OptionsLayout.StoreAllOptions = true;
            this.mGridView.OptionsLayout.StoreAppearance = true;
            this.mGridView.OptionsMenu.EnableColumnMenu = false;
            this.mGridView.OptionsMenu.EnableFooterMenu = false;
            this.mGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGridView.OptionsNavigation.UseTabKey = false;
            this.mGridView.OptionsSelection.MultiSelect = true;
            this.mGridView.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.NeverAnimate;
            this.mGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.mGridView.OptionsView.ShowDetailButtons = false;
            this.mGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.mGridView.OptionsView.ShowGroupPanel = false;
            this.mGridView.OptionsView.ShowIndicator = false;
            this.mGridView.PaintStyleName = "WindowsXP";
            this.mGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.Default;
            this.mGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.mApplicationNameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // mEsNameColumn
            // 
            resources.ApplyResources(this.mEsNameColumn, "mEsNameColumn");
            this.mEsNameColumn.FieldName = "EsName";
            this.mEsNameColumn.Name = "mEsNameColumn";
            this.mEsNameColumn.OptionsColumn.AllowEdit = false;
            // 
            // mSourceIPColumn
            // 
            resources.ApplyResources(this.mSourceIPColumn, "mSourceIPColumn");
            this.mSourceIPColumn.FieldName = "SourceIP";
            this.mSourceIPColumn.Name = "mSourceIPColumn";
            this.mSourceIPColumn.OptionsColumn.AllowEdit = false;
            this.mSourceIPColumn.OptionsColumn.AllowFocus = false;
            this.mSourceIPColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.mSourceIPColumn.OptionsColumn.AllowIncrementalSearch = false;
            this.mSourceIPColumn.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.mSourceIPColumn.OptionsColumn.AllowMove = false;
            this.mSourceIPColumn.OptionsColumn.AllowShowHide = false;
            this.mSourceIPColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.mSourceIPColumn.OptionsColumn.ReadOnly = true;
            this.mSourceIPColumn.OptionsFilter.AllowAutoFilter = false;
            this.mSourceIPColumn.OptionsFilter.AllowFilter = false;
            this.mSourceIPColumn.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            // 
            // mApplicationNameColumn
            // 
            resources.ApplyResources(this.mApplicationNameColumn, "mApplicationNameColumn");
            this.mApplicationNameColumn.FieldName = "ApplicationName";
            this.mApplicationNameColumn.Name = "mApplicationNameColumn";
            this.mApplicationNameColumn.OptionsColumn.AllowEdit = false;
            this.mApplicationNameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // mInPlaceEditEnabled
            // 
            resources.ApplyResources(this.mInPlaceEditEnabled, "mInPlaceEditEnabled");
            this.mInPlaceEditEnabled.Name = "mInPlaceEditEnabled";
            // 
            // mInPlaceEditChannel
            // 
            resources.ApplyResources(this.mInPlaceEditChannel, "mInPlaceEditChannel");
            this.mInPlaceEditChannel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditChannel.Buttons"))))});
            this.mInPlaceEditChannel.Name = "mInPlaceEditChannel";
            this.mInPlaceEditChannel.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // mInPlaceEditIP_MAC
            // 
            resources.ApplyResources(this.mInPlaceEditIP_MAC, "mInPlaceEditIP_MAC");
            this.mInPlaceEditIP_MAC.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditIP_MAC.Buttons"))))});
            this.mInPlaceEditIP_MAC.Name = "mInPlaceEditIP_MAC";
            this.mInPlaceEditIP_MAC.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
            this.repositoryItemTextEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit1.Mask.MaskType")));
            this.repositoryItemTextEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit1.Mask.PlaceHolder")));
            this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // mInPlacePopupContainerEdit
            // 
            resources.ApplyResources(this.mInPlacePopupContainerEdit, "mInPlacePopupContainerEdit");
            this.mInPlacePopupContainerEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlacePopupContainerEdit.Buttons"))))});
            this.mInPlacePopupContainerEdit.Name = "mInPlacePopupContainerEdit";
            // 
            // AddDBCApplication
            // 
            this.AcceptButton = this.mButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mButtonCancel;
            this.Controls.Add(this.mGridControl);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mButtonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddDBCApplication";
            this.ShowInTaskbar = false;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnShowHelp);
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditIP_MAC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlacePopupContainerEdit)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
