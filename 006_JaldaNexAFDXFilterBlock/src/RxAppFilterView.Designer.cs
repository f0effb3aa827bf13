namespace JaldaNex.AFDX.FilterBlock
{
    partial class RxAppFilterView 
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JaldaNex.AFDX.FilterBlock.RxAppFilterView));
            this.mGridControl = new DevExpress.XtraGrid.GridControl();
            this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.activateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deactivateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mActiveColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.mEsNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mVLIDColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditID = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
            this.mContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditID)).BeginInit();
            this.SuspendLayout();
            // 
            // mGridControl
            // 
            this.mGridControl.AllowDrop = true;
            this.mGridControl.ContextMenuStrip = this.mContextMenu;
            resources.ApplyResources(this.mGridControl, "mGridControl");
            this.mGridControl.LookAndFeel.SkinName = "Caramel";
            this.mGridControl.MainView = this.mGridView;
            this.mGridControl.Name = "mGridControl";
            this.mGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditEnabled,
            this.mInPlaceEditID});
            this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
            // 
            // mContextMenu
            // 
            this.mContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAdd,
            this.toolStripSeparator1,
            this.activateToolStripMenuItem,
            this.deactivateToolStripMenuItem,
            this.selectAllToolStripMenuItem,
            this.toolStripSeparator2,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.mContextMenu.Name = "contextMenuStrip1";
            resources.ApplyResources(this.mContextMenu, "mContextMenu");
            this.mContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_Opening);
            // 
            // toolStripMenuItemAdd
            // 
            this.toolStripMenuItemAdd.Name = "toolStripMenuItemAdd";
            resources.ApplyResources(this.toolStripMenuItemAdd, "toolStripMenuItemAdd");
            this.toolStripMenuItemAdd.Click += new System.EventHandler(this.ToolStripMenuItemAdd_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // activateToolStripMenuItem
            // 
            this.activateToolStripMenuItem.Name = "activateToolStripMenuItem";
            resources.ApplyResources(this.activateToolStripMenuItem, "activateToolStripMenuItem");
            // 
            // deactivateToolStripMenuItem
            // 
            this.deactivateToolStripMenuItem.Name = "deactivateToolStripMenuItem";
            resources.ApplyResources(this.deactivateToolStripMenuItem, "deactivateToolStripMenuItem");
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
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
            this.mActiveColumn,
            this.mEsNameColumn,
            this.mVLIDColumn,
            this.mNameColumn});
            this.mGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.mGridView.GridControl = this.mGridControl;
            this.mGridView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleIfExpanded;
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
            this.mGridView.OptionsSelection.EnableAppearanceHideSelection = false;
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
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.mVLIDColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.mGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.GridView_ShowingEditor);
            this.mGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridView_CellValueChanged);
            this.mGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridView_CellValueChanging);
            this.mGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.GridView_CustomColumnSort);
            // 
            // mActiveColumn
            // 
            resources.ApplyResources(this.mActiveColumn, "mActiveColumn");
            this.mActiveColumn.ColumnEdit = this.mInPlaceEditEnabled;
            this.mActiveColumn.FieldName = "Enabled";
            this.mActiveColumn.Name = "mActiveColumn";
            this.mActiveColumn.OptionsColumn.AllowSize = false;
            this.mActiveColumn.OptionsColumn.FixedWidth = true;
            this.mActiveColumn.OptionsFilter.AllowAutoFilter = false;
            this.mActiveColumn.OptionsFilter.AllowFilter = false;
            this.mActiveColumn.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.mActiveColumn.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.mActiveColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // mInPlaceEditEnabled
            // 
            resources.ApplyResources(this.mInPlaceEditEnabled, "mInPlaceEditEnabled");
            this.mInPlaceEditEnabled.Name = "mInPlaceEditEnabled";
            // 
            // mEsNameColumn
            // 
            resources.ApplyResources(this.mEsNameColumn, "mEsNameColumn");
            this.mEsNameColumn.FieldName = "EsName";
            this.mEsNameColumn.Name = "mEsNameColumn";
            // 
            // mVLIDColumn
            // 
            resources.ApplyResources(this.mVLIDColumn, "mVLIDColumn");
            this.mVLIDColumn.ColumnEdit = this.mInPlaceEditID;
            this.mVLIDColumn.FieldName = "VL_ID";
            this.mVLIDColumn.Name = "mVLIDColumn";
            this.mVLIDColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // mInPlaceEditID
            // 
            resources.ApplyResources(this.mInPlaceEditID, "mInPlaceEditID");
            this.mInPlaceEditID.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mInPlaceEditID.Name = "mInPlaceEditID";
            this.mInPlaceEditID.Validating += new System.ComponentModel.CancelEventHandler(this.InPlaceEditValidating);
            // 
            // mNameColumn
            // 
            resources.ApplyResources(this.mNameColumn, "mNameColumn");
            this.mNameColumn.FieldName = "Name";
            this.mNameColumn.Name = "mNameColumn";
            this.mNameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // RxAppFilterView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mGridControl);
            this.Name = "RxAppFilterView";
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
            this.mContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditID)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl mGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
        private DevExpress.XtraGrid.Columns.GridColumn mActiveColumn;
        private DevExpress.XtraGrid.Columns.GridColumn mEsNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn mVLIDColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mInPlaceEditEnabled;
        private System.Windows.Forms.ContextMenuStrip mContextMenu;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAdd;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deactivateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private DevExpress.XtraGrid.Columns.GridColumn mNameColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mInPlaceEditID;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
    }
}
