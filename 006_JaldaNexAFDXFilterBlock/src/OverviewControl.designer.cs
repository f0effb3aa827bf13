namespace JaldaNex.AFDX.FilterBlock
{
  partial class OverviewControl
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
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.mGridControl = new DevExpress.XtraGrid.GridControl();
      this.mGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.mNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.mInPlaceEditLink = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
      this.mPassStopColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.mConditionHintColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditLink)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
      this.SuspendLayout();
      // 
      // gridView1
      // 
      this.gridView1.GridControl = this.mGridControl;
      this.gridView1.Name = "gridView1";
      // 
      // mGridControl
      // 
      this.mGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mGridControl.Location = new System.Drawing.Point(0, 0);
      this.mGridControl.MainView = this.mGridView;
      this.mGridControl.Name = "mGridControl";
      this.mGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditLink});
      this.mGridControl.Size = new System.Drawing.Size(501, 173);
      this.mGridControl.TabIndex = 0;
      this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView,
            this.gridView2,
            this.gridView1});
      // 
      // mGridView
      // 
      this.mGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
      this.mGridView.Appearance.EvenRow.Options.UseBackColor = true;
      this.mGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mNameColumn,
            this.mPassStopColumn,
            this.mConditionHintColumn});
      this.mGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
      this.mGridView.GridControl = this.mGridControl;
      this.mGridView.Name = "mGridView";
      this.mGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
      this.mGridView.OptionsCustomization.AllowColumnMoving = false;
      this.mGridView.OptionsCustomization.AllowFilter = false;
      this.mGridView.OptionsDetail.EnableMasterViewMode = false;
      this.mGridView.OptionsDetail.ShowDetailTabs = false;
      this.mGridView.OptionsLayout.Columns.AddNewColumns = false;
      this.mGridView.OptionsLayout.Columns.RemoveOldColumns = false;
      this.mGridView.OptionsMenu.EnableColumnMenu = false;
      this.mGridView.OptionsMenu.EnableFooterMenu = false;
      this.mGridView.OptionsMenu.EnableGroupPanelMenu = false;
      this.mGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.mGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
      this.mGridView.OptionsView.ColumnAutoWidth = false;
      this.mGridView.OptionsView.ShowColumnHeaders = false;
      this.mGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
      this.mGridView.OptionsView.ShowGroupPanel = false;
      this.mGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
      this.mGridView.OptionsView.ShowIndicator = false;
      this.mGridView.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.True;
      this.mGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
      this.mGridView.PaintStyleName = "WindowsXP";
      // 
      // mNameColumn
      // 
      this.mNameColumn.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
      this.mNameColumn.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
      this.mNameColumn.AppearanceCell.Options.UseForeColor = true;
      this.mNameColumn.Caption = "Name";
      this.mNameColumn.ColumnEdit = this.mInPlaceEditLink;
      this.mNameColumn.FieldName = "Title";
      this.mNameColumn.Name = "mNameColumn";
      this.mNameColumn.OptionsColumn.FixedWidth = true;
      this.mNameColumn.OptionsColumn.ReadOnly = true;
      this.mNameColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
      this.mNameColumn.Visible = true;
      this.mNameColumn.VisibleIndex = 0;
      this.mNameColumn.Width = 120;
      // 
      // mInPlaceEditLink
      // 
      this.mInPlaceEditLink.AutoHeight = false;
      this.mInPlaceEditLink.LookAndFeel.SkinName = "Caramel";
      this.mInPlaceEditLink.Name = "mInPlaceEditLink";
      this.mInPlaceEditLink.ReadOnly = true;
      this.mInPlaceEditLink.SingleClick = true;
      this.mInPlaceEditLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.OnOpenLink);
      // 
      // mPassStopColumn
      // 
      this.mPassStopColumn.AppearanceCell.ForeColor = System.Drawing.Color.Green;
      this.mPassStopColumn.AppearanceCell.Options.UseForeColor = true;
      this.mPassStopColumn.Caption = "PassStop";
      this.mPassStopColumn.FieldName = "PassStopInfo";
      this.mPassStopColumn.Name = "mPassStopColumn";
      this.mPassStopColumn.OptionsColumn.AllowEdit = false;
      this.mPassStopColumn.OptionsColumn.AllowFocus = false;
      this.mPassStopColumn.OptionsColumn.ReadOnly = true;
      this.mPassStopColumn.Visible = true;
      this.mPassStopColumn.VisibleIndex = 1;
      this.mPassStopColumn.Width = 30;
      // 
      // mConditionHintColumn
      // 
      this.mConditionHintColumn.Caption = "Text";
      this.mConditionHintColumn.FieldName = "ConditionHintText";
      this.mConditionHintColumn.Name = "mConditionHintColumn";
      this.mConditionHintColumn.OptionsColumn.AllowEdit = false;
      this.mConditionHintColumn.OptionsColumn.AllowFocus = false;
      this.mConditionHintColumn.OptionsColumn.ReadOnly = true;
      this.mConditionHintColumn.Visible = true;
      this.mConditionHintColumn.VisibleIndex = 2;
      this.mConditionHintColumn.Width = 349;
      // 
      // gridView2
      // 
      this.gridView2.GridControl = this.mGridControl;
      this.gridView2.Name = "gridView2";
      // 
      // OverviewControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.mGridControl);
      this.Name = "OverviewControl";
      this.Size = new System.Drawing.Size(501, 173);
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditLink)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraGrid.GridControl mGridControl;
    private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
    private DevExpress.XtraGrid.Columns.GridColumn mNameColumn;
    private DevExpress.XtraGrid.Columns.GridColumn mPassStopColumn;
    private DevExpress.XtraGrid.Columns.GridColumn mConditionHintColumn;
    private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit mInPlaceEditLink;
  }
}
