using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace JaldaNex.AFDX.FilterBlock
{
  partial class HWSrcFilterView
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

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

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HWSrcFilterView));
      this.mGridControl = new DevExpress.XtraGrid.GridControl();
      this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.addFromDBCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
      this.mSourceAddressColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.mPartitionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.mEndSystemColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.mUseMACColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.mApplicationNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      ((System.ComponentModel.ISupportInitialize)(this.mBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
      this.mContextMenu.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).BeginInit();
      this.SuspendLayout();
      // 
      // mGridControl
      // 
      resources.ApplyResources(this.mGridControl, "mGridControl");
      this.mGridControl.ContextMenuStrip = this.mContextMenu;
      // 
      // 
      // 
      this.mGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("mGridControl.EmbeddedNavigator.AccessibleDescription");
      this.mGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("mGridControl.EmbeddedNavigator.AccessibleName");
      this.mGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("mGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
      this.mGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mGridControl.EmbeddedNavigator.Anchor")));
      this.mGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mGridControl.EmbeddedNavigator.BackgroundImage")));
      this.mGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("mGridControl.EmbeddedNavigator.BackgroundImageLayout")));
      this.mGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mGridControl.EmbeddedNavigator.ImeMode")));
      this.mGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("mGridControl.EmbeddedNavigator.TextLocation")));
      this.mGridControl.EmbeddedNavigator.ToolTip = resources.GetString("mGridControl.EmbeddedNavigator.ToolTip");
      this.mGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("mGridControl.EmbeddedNavigator.ToolTipIconType")));
      this.mGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("mGridControl.EmbeddedNavigator.ToolTipTitle");
      this.mGridControl.LookAndFeel.SkinName = "Caramel";
      this.mGridControl.MainView = this.mGridView;
      this.mGridControl.Name = "mGridControl";
      this.mGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditEnabled});
      this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
      // 
      // mContextMenu
      // 
      resources.ApplyResources(this.mContextMenu, "mContextMenu");
      this.mContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.addFromDBCToolStripMenuItem,
            this.toolStripSeparator1,
            this.activateToolStripMenuItem,
            this.deactivateToolStripMenuItem,
            this.selectAllToolStripMenuItem,
            this.toolStripSeparator2,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem});
      this.mContextMenu.Name = "mContextMenuStrip";
      this.mContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_Opening);
      // 
      // addToolStripMenuItem
      // 
      resources.ApplyResources(this.addToolStripMenuItem, "addToolStripMenuItem");
      this.addToolStripMenuItem.Name = "addToolStripMenuItem";
      this.addToolStripMenuItem.Click += new System.EventHandler(this.AddToolStripMenuItem_Click);
      // 
      // addFromDBCToolStripMenuItem
      // 
      resources.ApplyResources(this.addFromDBCToolStripMenuItem, "addFromDBCToolStripMenuItem");
      this.addFromDBCToolStripMenuItem.Name = "addFromDBCToolStripMenuItem";
      this.addFromDBCToolStripMenuItem.Click += new System.EventHandler(this.AddFromDBCToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      // 
      // activateToolStripMenuItem
      // 
      resources.ApplyResources(this.activateToolStripMenuItem, "activateToolStripMenuItem");
      this.activateToolStripMenuItem.Name = "activateToolStripMenuItem";
      // 
      // deactivateToolStripMenuItem
      // 
      resources.ApplyResources(this.deactivateToolStripMenuItem, "deactivateToolStripMenuItem");
      this.deactivateToolStripMenuItem.Name = "deactivateToolStripMenuItem";
      // 
      // selectAllToolStripMenuItem
      // 
      resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
      this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
      // 
      // toolStripSeparator2
      // 
      resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      // 
      // pasteToolStripMenuItem
      // 
      resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
      this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
      // 
      // deleteToolStripMenuItem
      // 
      resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
      this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
      this.deleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
      // 
      // mGridView
      // 
      this.mGridView.ActiveFilterEnabled = false;
      this.mGridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.EvenRow.BackColor")));
      this.mGridView.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridView.Appearance.EvenRow.GradientMode")));
      this.mGridView.Appearance.EvenRow.Image = ((System.Drawing.Image)(resources.GetObject("mGridView.Appearance.EvenRow.Image")));
      this.mGridView.Appearance.EvenRow.Options.UseBackColor = true;
      this.mGridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.FocusedRow.BackColor")));
      this.mGridView.Appearance.FocusedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridView.Appearance.FocusedRow.GradientMode")));
      this.mGridView.Appearance.FocusedRow.Image = ((System.Drawing.Image)(resources.GetObject("mGridView.Appearance.FocusedRow.Image")));
      this.mGridView.Appearance.FocusedRow.Options.UseBackColor = true;
      this.mGridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.HideSelectionRow.BackColor")));
      this.mGridView.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.HideSelectionRow.ForeColor")));
      this.mGridView.Appearance.HideSelectionRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridView.Appearance.HideSelectionRow.GradientMode")));
      this.mGridView.Appearance.HideSelectionRow.Image = ((System.Drawing.Image)(resources.GetObject("mGridView.Appearance.HideSelectionRow.Image")));
      this.mGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
      this.mGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
      this.mGridView.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.HorzLine.BackColor")));
      this.mGridView.Appearance.HorzLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridView.Appearance.HorzLine.GradientMode")));
      this.mGridView.Appearance.HorzLine.Image = ((System.Drawing.Image)(resources.GetObject("mGridView.Appearance.HorzLine.Image")));
      this.mGridView.Appearance.HorzLine.Options.UseBackColor = true;
      this.mGridView.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.VertLine.BackColor")));
      this.mGridView.Appearance.VertLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridView.Appearance.VertLine.GradientMode")));
      this.mGridView.Appearance.VertLine.Image = ((System.Drawing.Image)(resources.GetObject("mGridView.Appearance.VertLine.Image")));
      this.mGridView.Appearance.VertLine.Options.UseBackColor = true;
      resources.ApplyResources(this.mGridView, "mGridView");
      this.mGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mActiveColumn,
            this.mSourceAddressColumn,
            this.mPartitionColumn,
            this.mEndSystemColumn,
            this.mUseMACColumn,
            this.mApplicationNameColumn});
      this.mGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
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
      this.mGridView.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
      this.mGridView.OptionsView.EnableAppearanceEvenRow = true;
      this.mGridView.OptionsView.ShowDetailButtons = false;
      this.mGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
      this.mGridView.OptionsView.ShowGroupPanel = false;
      this.mGridView.OptionsView.ShowIndicator = false;
      this.mGridView.PaintStyleName = "WindowsXP";
      this.mGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.Default;
      this.mGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.mSourceAddressColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
      this.mGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.GridView_ShowingEditor);
      this.mGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridView_CellValueChanging);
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
      // mSourceAddressColumn
      // 
      resources.ApplyResources(this.mSourceAddressColumn, "mSourceAddressColumn");
      this.mSourceAddressColumn.FieldName = "SrcAddress";
      this.mSourceAddressColumn.Name = "mSourceAddressColumn";
      // 
      // mPartitionColumn
      // 
      resources.ApplyResources(this.mPartitionColumn, "mPartitionColumn");
      this.mPartitionColumn.FieldName = "Partition";
      this.mPartitionColumn.Name = "mPartitionColumn";
      // 
      // mEndSystemColumn
      // 
      resources.ApplyResources(this.mEndSystemColumn, "mEndSystemColumn");
      this.mEndSystemColumn.FieldName = "EndSystem";
      this.mEndSystemColumn.Name = "mEndSystemColumn";
      this.mEndSystemColumn.OptionsColumn.AllowEdit = false;
      this.mEndSystemColumn.OptionsColumn.AllowFocus = false;
      this.mEndSystemColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
      this.mEndSystemColumn.OptionsColumn.AllowIncrementalSearch = false;
      this.mEndSystemColumn.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
      this.mEndSystemColumn.OptionsColumn.AllowMove = false;
      this.mEndSystemColumn.OptionsColumn.AllowShowHide = false;
      this.mEndSystemColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      this.mEndSystemColumn.OptionsColumn.ReadOnly = true;
      this.mEndSystemColumn.OptionsFilter.AllowAutoFilter = false;
      this.mEndSystemColumn.OptionsFilter.AllowFilter = false;
      this.mEndSystemColumn.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
      // 
      // mUseMACColumn
      // 
      resources.ApplyResources(this.mUseMACColumn, "mUseMACColumn");
      this.mUseMACColumn.ColumnEdit = this.mInPlaceEditEnabled;
      this.mUseMACColumn.FieldName = "UseMAC";
      this.mUseMACColumn.Name = "mUseMACColumn";
      this.mUseMACColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
      // 
      // mApplicationNameColumn
      // 
      resources.ApplyResources(this.mApplicationNameColumn, "mApplicationNameColumn");
      this.mApplicationNameColumn.FieldName = "Name";
      this.mApplicationNameColumn.Name = "mApplicationNameColumn";
      // 
      // HWSrcFilterView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.mGridControl);
      this.Name = "HWSrcFilterView";
      ((System.ComponentModel.ISupportInitialize)(this.mBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
      this.mContextMenu.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    private DevExpress.XtraGrid.GridControl mGridControl;
    private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
    private GridColumn mActiveColumn;
    private GridColumn mSourceAddressColumn;
    private GridColumn mEndSystemColumn;
    private GridColumn mUseMACColumn;
    private RepositoryItemCheckEdit mInPlaceEditEnabled;
    private System.Windows.Forms.ContextMenuStrip mContextMenu;
    private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
    private GridColumn mPartitionColumn;
    private GridColumn mApplicationNameColumn;
    private System.Windows.Forms.ToolStripMenuItem addFromDBCToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem activateToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem deactivateToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
  }
}
