namespace JaldaNex.J1587.FilterBlock
{
    partial class OverviewControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mGridControl = new DevExpress.XtraGrid.GridControl();
            this.mControlItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditLink = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.colText = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FilterConfig = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mControlItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditLink)).BeginInit();
            this.SuspendLayout();
            // 
            // mGridControl
            // 
            this.mGridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mGridControl.DataSource = this.mControlItemBindingSource;
            this.mGridControl.Location = new System.Drawing.Point(0, 18);
            this.mGridControl.MainView = this.mGridView;
            this.mGridControl.Name = "mGridControl";
            this.mGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditLink});
            this.mGridControl.Size = new System.Drawing.Size(501, 157);
            this.mGridControl.TabStop = false;
            this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
            // 
            // mControlItemBindingSource
            // 
            this.mControlItemBindingSource.DataSource = typeof(ControlItem);
            // 
            // mGridView
            // 
            this.mGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.mGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.mGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colText});
            this.mGridView.FixedLineWidth = 1;
            this.mGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.mGridView.GridControl = this.mGridControl;
            this.mGridView.Name = "mGridView";
            this.mGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.mGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mGridView.OptionsCustomization.AllowFilter = false;
            this.mGridView.OptionsMenu.EnableColumnMenu = false;
            this.mGridView.OptionsMenu.EnableFooterMenu = false;
            this.mGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.mGridView.OptionsView.ShowColumnHeaders = false;
            this.mGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridView.OptionsView.ShowGroupPanel = false;
            this.mGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mGridView.OptionsView.ShowIndicator = false;
            this.mGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mGridView.PaintStyleName = "WindowsXP";
            // 
            // colName
            // 
            this.colName.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.colName.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.colName.AppearanceCell.Options.UseForeColor = true;
            this.colName.Caption = "Name";
            this.colName.ColumnEdit = this.mInPlaceEditLink;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.FixedWidth = true;
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 120;
            // 
            // mInPlaceEditLink
            // 
            this.mInPlaceEditLink.AutoHeight = false;
            this.mInPlaceEditLink.Name = "mInPlaceEditLink";
            this.mInPlaceEditLink.ReadOnly = true;
            this.mInPlaceEditLink.SingleClick = true;
            this.mInPlaceEditLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.mInPlaceEditLink_OpenLink);
            // 
            // colText
            // 
            this.colText.Caption = "Text";
            this.colText.FieldName = "Text";
            this.colText.Name = "colText";
            this.colText.OptionsColumn.AllowEdit = false;
            this.colText.OptionsColumn.AllowFocus = false;
            this.colText.OptionsColumn.ReadOnly = true;
            this.colText.Visible = true;
            this.colText.VisibleIndex = 1;
            this.colText.Width = 375;
            // 
            // FilterConfig
            // 
            this.FilterConfig.AutoSize = true;
            this.FilterConfig.BackColor = System.Drawing.Color.Transparent;
            this.FilterConfig.Location = new System.Drawing.Point(3, 0);
            this.FilterConfig.Name = "FilterConfig";
            this.FilterConfig.Size = new System.Drawing.Size(70, 13);
            this.FilterConfig.Text = "Active Filters:";
            // 
            // OverviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FilterConfig);
            this.Controls.Add(this.mGridControl);
            this.Name = "OverviewControl";
            this.Size = new System.Drawing.Size(501, 173);
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mControlItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditLink)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraGrid.GridControl mGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
        private System.Windows.Forms.BindingSource mControlItemBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colText;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit mInPlaceEditLink;
        private System.Windows.Forms.Label FilterConfig;
    }
}
