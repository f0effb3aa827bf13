namespace ZenraRo.BBGUI.SomeIP
{
    partial class AEPProxiesPopupControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.mGridControlAEPProxyPopup = new DevExpress.XtraGrid.GridControl();
            this.mGridViewAEPProxyPopup = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mColAEPProxies = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColNEP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mGridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlAEPProxyPopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewAEPProxyPopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // mGridControlAEPProxyPopup
            // 
            this.mGridControlAEPProxyPopup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mGridControlAEPProxyPopup.Location = new System.Drawing.Point(0, 0);
            this.mGridControlAEPProxyPopup.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.mGridControlAEPProxyPopup.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mGridControlAEPProxyPopup.LookAndFeel.UseWindowsXPTheme = true;
            this.mGridControlAEPProxyPopup.MainView = this.mGridViewAEPProxyPopup;
            this.mGridControlAEPProxyPopup.Name = "mGridControlAEPProxyPopup";
            this.mGridControlAEPProxyPopup.Size = new System.Drawing.Size(405, 334);
            this.mGridControlAEPProxyPopup.TabIndex = 0;
            this.mGridControlAEPProxyPopup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewAEPProxyPopup,
            this.mGridView1});
            this.mGridControlAEPProxyPopup.MouseLeave += new System.EventHandler(this.mGridControlAEPProxyPopup_MouseLeave);
            // 
            // mGridViewAEPProxyPopup
            // 
            this.mGridViewAEPProxyPopup.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mColAEPProxies,
            this.mColNEP});
            this.mGridViewAEPProxyPopup.GridControl = this.mGridControlAEPProxyPopup;
            this.mGridViewAEPProxyPopup.GroupCount = 1;
            this.mGridViewAEPProxyPopup.Name = "mGridViewAEPProxyPopup";
            this.mGridViewAEPProxyPopup.OptionsBehavior.AutoExpandAllGroups = true;
            this.mGridViewAEPProxyPopup.OptionsBehavior.Editable = false;
            this.mGridViewAEPProxyPopup.OptionsCustomization.AllowFilter = false;
            this.mGridViewAEPProxyPopup.OptionsCustomization.AllowQuickHideColumns = false;
            this.mGridViewAEPProxyPopup.OptionsFilter.AllowFilterEditor = false;
            this.mGridViewAEPProxyPopup.OptionsLayout.StoreAllOptions = true;
            this.mGridViewAEPProxyPopup.OptionsLayout.StoreAppearance = true;
            this.mGridViewAEPProxyPopup.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.mGridViewAEPProxyPopup.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.mGridViewAEPProxyPopup.OptionsView.ShowColumnHeaders = false;
            this.mGridViewAEPProxyPopup.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridViewAEPProxyPopup.OptionsView.ShowGroupPanel = false;
            this.mGridViewAEPProxyPopup.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mGridViewAEPProxyPopup.OptionsView.ShowIndicator = false;
            this.mGridViewAEPProxyPopup.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.mColNEP, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.mGridViewAEPProxyPopup.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.mGridViewAEPProxyPopup_RowCellStyle);
            this.mGridViewAEPProxyPopup.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mGridViewAEPProxyPopup_CustomRowCellEdit);
            this.mGridViewAEPProxyPopup.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridViewPopup_ShowingEditor);
            this.mGridViewAEPProxyPopup.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridViewAEPProxyPopup_FocusedRowChanged);
            this.mGridViewAEPProxyPopup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridViewPopup_MouseDown);
            this.mGridViewAEPProxyPopup.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mGridViewAEPProxyPopup_MouseMove);
            this.mGridViewAEPProxyPopup.Click += new System.EventHandler(this.mGridViewPopup_Click);
            // 
            // mColAEPProxies
            // 
            this.mColAEPProxies.Caption = "AEPProxies";
            this.mColAEPProxies.FieldName = "AEPProxyName";
            this.mColAEPProxies.FieldNameSortGroup = "AEPProxy_NEP";
            this.mColAEPProxies.Name = "mColAEPProxies";
            this.mColAEPProxies.OptionsColumn.AllowMove = false;
            this.mColAEPProxies.OptionsColumn.ReadOnly = true;
            this.mColAEPProxies.Visible = true;
            this.mColAEPProxies.VisibleIndex = 0;
            // 
            // mColNEP
            // 
            this.mColNEP.Caption = "NEP";
            this.mColNEP.FieldName = "AEPProxy_NEP";
            this.mColNEP.Name = "mColNEP";
            this.mColNEP.OptionsColumn.AllowEdit = false;
            this.mColNEP.OptionsColumn.AllowFocus = false;
            this.mColNEP.Visible = true;
            this.mColNEP.VisibleIndex = 1;
            // 
            // mGridView1
            // 
            this.mGridView1.GridControl = this.mGridControlAEPProxyPopup;
            this.mGridView1.Name = "mGridView1";
            // 
            // AEPProxiesPopupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mGridControlAEPProxyPopup);
            this.Name = "AEPProxiesPopupControl";
            this.Size = new System.Drawing.Size(405, 334);
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlAEPProxyPopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewAEPProxyPopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl mGridControlAEPProxyPopup;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridViewAEPProxyPopup;
        private DevExpress.XtraGrid.Columns.GridColumn mColAEPProxies;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridView1;
        private DevExpress.XtraGrid.Columns.GridColumn mColNEP;
    }
}
