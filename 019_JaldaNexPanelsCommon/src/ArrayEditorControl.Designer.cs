namespace JaldaNex.Panels.Common
{
    partial class ArrayEditorControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArrayEditorControl));
            this.mRepositoryItemTextEditIndex = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mRepositoryItemTextEditRx = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mRepositoryItemTextEditTx = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mGridControl = new DevExpress.XtraGrid.GridControl();
            this.mGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mGridColumnIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mGridColumnRxValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mGridColumnTxValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mErrorProviderError = new System.Windows.Forms.ErrorProvider(this.components);
            this.mErrorProviderWarning = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTextEditIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTextEditRx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTextEditTx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // mRepositoryItemTextEditIndex
            // 
            resources.ApplyResources(this.mRepositoryItemTextEditIndex, "mRepositoryItemTextEditIndex");
            this.mRepositoryItemTextEditIndex.LookAndFeel.SkinName = "Vector_Skin";
            this.mRepositoryItemTextEditIndex.Name = "mRepositoryItemTextEditIndex";
            // 
            // mRepositoryItemTextEditRx
            // 
            resources.ApplyResources(this.mRepositoryItemTextEditRx, "mRepositoryItemTextEditRx");
            this.mRepositoryItemTextEditRx.Name = "mRepositoryItemTextEditRx";
            // 
            // mRepositoryItemTextEditTx
            // 
            resources.ApplyResources(this.mRepositoryItemTextEditTx, "mRepositoryItemTextEditTx");
            this.mRepositoryItemTextEditTx.Name = "mRepositoryItemTextEditTx";
            // 
            // mGridControl
            // 
            resources.ApplyResources(this.mGridControl, "mGridControl");
            this.mGridControl.MainView = this.mGridView;
            this.mGridControl.Name = "mGridControl";
            this.mGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mRepositoryItemTextEditIndex,
            this.mRepositoryItemTextEditRx,
            this.mRepositoryItemTextEditTx});
            this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
            this.mGridControl.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.mGridControl_ProcessGridKey);
            this.mGridControl.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridControl_EditorKeyDown);
            // 
            // mGridView
            // 
            this.mGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mGridColumnIndex,
            this.mGridColumnRxValue,
            this.mGridColumnTxValue});
            this.mGridView.GridControl = this.mGridControl;
            this.mGridView.Name = "mGridView";
            this.mGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mGridView.OptionsCustomization.AllowFilter = false;
            this.mGridView.OptionsCustomization.AllowGroup = false;
            this.mGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mGridView.OptionsCustomization.AllowSort = false;
            this.mGridView.OptionsFilter.AllowFilterEditor = false;
            this.mGridView.OptionsMenu.EnableColumnMenu = false;
            this.mGridView.OptionsMenu.EnableFooterMenu = false;
            this.mGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.mGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.mGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.mGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.mGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridView.OptionsView.ShowGroupPanel = false;
            this.mGridView.OptionsView.ShowIndicator = false;
            this.mGridView.PaintStyleName = "WindowsXP";
            this.mGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mGridView_CustomDrawCell);
            this.mGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridView_ShowingEditor);
            this.mGridView.ShownEditor += new System.EventHandler(this.mGridView_ShownEditor);
            this.mGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridView_FocusedRowChanged);
            this.mGridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.mGridView_FocusedColumnChanged);
            this.mGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.mGridView_CellValueChanged);
            this.mGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridView_KeyDown);
            this.mGridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.mGridView_ValidatingEditor);
            // 
            // mGridColumnIndex
            // 
            resources.ApplyResources(this.mGridColumnIndex, "mGridColumnIndex");
            this.mGridColumnIndex.ColumnEdit = this.mRepositoryItemTextEditIndex;
            this.mGridColumnIndex.FieldName = "Index";
            this.mGridColumnIndex.MinWidth = 10;
            this.mGridColumnIndex.Name = "mGridColumnIndex";
            this.mGridColumnIndex.OptionsColumn.AllowFocus = false;
            this.mGridColumnIndex.OptionsColumn.AllowSize = false;
            this.mGridColumnIndex.OptionsColumn.FixedWidth = true;
            this.mGridColumnIndex.OptionsColumn.ReadOnly = true;
            // 
            // mGridColumnRxValue
            // 
            resources.ApplyResources(this.mGridColumnRxValue, "mGridColumnRxValue");
            this.mGridColumnRxValue.ColumnEdit = this.mRepositoryItemTextEditRx;
            this.mGridColumnRxValue.FieldName = "RxValue";
            this.mGridColumnRxValue.MinWidth = 40;
            this.mGridColumnRxValue.Name = "mGridColumnRxValue";
            // 
            // mGridColumnTxValue
            // 
            resources.ApplyResources(this.mGridColumnTxValue, "mGridColumnTxValue");
            this.mGridColumnTxValue.ColumnEdit = this.mRepositoryItemTextEditTx;
            this.mGridColumnTxValue.FieldName = "TxValue";
            this.mGridColumnTxValue.MinWidth = 40;
            this.mGridColumnTxValue.Name = "mGridColumnTxValue";
            // 
            // mErrorProviderError
            // 
            this.mErrorProviderError.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mErrorProviderError.ContainerControl = this;
            // 
            // mErrorProviderWarning
            // 
            this.mErrorProviderWarning.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mErrorProviderWarning.ContainerControl = this;
            // 
            // ArrayEditorControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ArrayEditorControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.mGridControl);
            this.Name = "ArrayEditorControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTextEditIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTextEditRx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTextEditTx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderWarning)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl mGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
        private DevExpress.XtraGrid.Columns.GridColumn mGridColumnIndex;
        private DevExpress.XtraGrid.Columns.GridColumn mGridColumnRxValue;
        private DevExpress.XtraGrid.Columns.GridColumn mGridColumnTxValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mRepositoryItemTextEditIndex;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mRepositoryItemTextEditRx;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mRepositoryItemTextEditTx;
        private System.Windows.Forms.ErrorProvider mErrorProviderError;
        private System.Windows.Forms.ErrorProvider mErrorProviderWarning;
    }
}
