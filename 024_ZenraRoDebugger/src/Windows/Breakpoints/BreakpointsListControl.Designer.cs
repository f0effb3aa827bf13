namespace ZenraRo.Debugger.Windows.Breakpoints
{
  partial class BreakpointsListControl
  {
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      UnregisterEvents(mModel);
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BreakpointsListControl));
      this.mTreeListBreakpoints = new DevExpress.XtraTreeList.TreeList();
      this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.colEnabled = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.colID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.iBreakpointItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
      this.mSearchControl = new Vector.Common.Forms.SearchControl();
      this.mSearchLabel = new System.Windows.Forms.Label();
      this.mComboBoxSearchColumns = new System.Windows.Forms.ComboBox();
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.btnDeleteBreakpoint = new System.Windows.Forms.ToolStripButton();
      this.btnDeleteAllBreakpoints = new System.Windows.Forms.ToolStripButton();
      this.btnEnableAllBreakpoints = new System.Windows.Forms.ToolStripButton();
      this.btnDisableAllBreakpoints = new System.Windows.Forms.ToolStripButton();
      this.btnGoToSourceCode = new System.Windows.Forms.ToolStripButton();
      this.mBreakpointsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mDeleteBreakpointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mEnableDisableBreakpointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mBreakTestSimulationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mDeleteAllBreakpointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mDisableAllBreakpointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mGoToSourceCodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();

      ((System.ComponentModel.ISupportInitialize)(this.mTreeListBreakpoints)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.iBreakpointItemBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
      this.toolStrip1.SuspendLayout();
      this.mBreakpointsContextMenuStrip.SuspendLayout();
      this.SuspendLayout();

      resources.ApplyResources(this.mTreeListBreakpoints, "mTreeListBreakpoints");
      this.mTreeListBreakpoints.Appearance.Row.Options.UseImage = true;
      this.mTreeListBreakpoints.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mTreeListBreakpoints.Appearance.SelectedRow.BackColor")));
      this.mTreeListBreakpoints.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mTreeListBreakpoints.Appearance.SelectedRow.ForeColor")));
      this.mTreeListBreakpoints.Appearance.SelectedRow.Options.UseBackColor = true;
      this.mTreeListBreakpoints.Appearance.SelectedRow.Options.UseForeColor = true;
      this.mTreeListBreakpoints.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName,
            this.colEnabled,
            this.colID});
      this.mTreeListBreakpoints.CustomizationFormBounds = new System.Drawing.Rectangle(421, 204, 216, 192);
      this.mTreeListBreakpoints.DataSource = this.iBreakpointItemBindingSource;
      this.mTreeListBreakpoints.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
      this.mTreeListBreakpoints.LookAndFeel.UseDefaultLookAndFeel = false;
      this.mTreeListBreakpoints.LookAndFeel.UseWindowsXPTheme = true;
      this.mTreeListBreakpoints.Name = "mTreeListBreakpoints";
      this.mTreeListBreakpoints.OptionsBehavior.AutoSelectAllInEditor = false;
      this.mTreeListBreakpoints.OptionsBehavior.EnableFiltering = true;
      this.mTreeListBreakpoints.OptionsBehavior.PopulateServiceColumns = true;
      this.mTreeListBreakpoints.OptionsNavigation.AutoMoveRowFocus = true;
      this.mTreeListBreakpoints.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.mTreeListBreakpoints.OptionsView.EnableAppearanceEvenRow = true;
      this.mTreeListBreakpoints.OptionsView.ShowIndicator = false;
      this.mTreeListBreakpoints.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
      this.mTreeListBreakpoints.StateImageList = this.imageCollection1;
      this.mTreeListBreakpoints.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.mTreeListBreakpoints_GetStateImage);
      this.mTreeListBreakpoints.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.mTreeListBreakpoints_NodeCellStyle);
      this.mTreeListBreakpoints.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.mTreeListBreakpoints_CompareNodeValues);
      this.mTreeListBreakpoints.ValidateNode += new DevExpress.XtraTreeList.ValidateNodeEventHandler(this.mTreeListBreakpoints_ValidateNode);
      this.mTreeListBreakpoints.CalcNodeDragImageIndex += new DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler(this.mTreeListBreakpoints_CalcNodeDragImageIndex);
      this.mTreeListBreakpoints.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mTreeListBreakpoints_ShowingEditor);
      this.mTreeListBreakpoints.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.mTreeListBreakpoints_FilterNode);
      this.mTreeListBreakpoints.DoubleClick += new System.EventHandler(this.mTreeListBreakpoints_DoubleClick);
      this.mTreeListBreakpoints.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mTreeListBreakpoints_MouseUp);
      // 
      // colName
      // 
      resources.ApplyResources(this.colName, "colName");
      this.colName.FieldName = "Name";
      this.colName.Name = "colName";
      this.colName.OptionsColumn.AllowEdit = false;
      this.colName.OptionsColumn.AllowMove = false;
      this.colName.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.colName.OptionsColumn.ReadOnly = true;
      this.colName.OptionsColumn.ShowInCustomizationForm = false;
      this.colName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
      // 
      // colEnabled
      // 
      resources.ApplyResources(this.colEnabled, "colEnabled");
      this.colEnabled.ColumnEdit = this.repositoryItemCheckEdit1;
      this.colEnabled.FieldName = "Enabled";
      this.colEnabled.Name = "colEnabled";
      this.colEnabled.OptionsColumn.AllowMove = false;
      this.colEnabled.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.colEnabled.OptionsColumn.AllowSize = false;
      this.colEnabled.OptionsColumn.FixedWidth = true;
      this.colEnabled.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // repositoryItemCheckEdit1
      // 
      resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
      this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
      this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit1_EditValueChanged);
      // 
      // colID
      // 
      this.colID.AppearanceCell.Options.UseBackColor = true;
      this.colID.FieldName = "ID";
      this.colID.Name = "colID";
      this.colID.OptionsColumn.AllowEdit = false;
      this.colID.OptionsColumn.ShowInCustomizationForm = false;
      // 
      // iBreakpointItemBindingSource
      // 
      this.iBreakpointItemBindingSource.DataSource = typeof(Windows.Breakpoints.IBreakpointItem);
      // 
      // imageCollection1
      // 
      this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
      // 
      // mSearchControl
      // 
      resources.ApplyResources(this.mSearchControl, "mSearchControl");
      this.mSearchControl.BackColor = System.Drawing.SystemColors.Control;
      this.mSearchControl.MaxNumberOfEntries = 20;
      this.mSearchControl.Name = "mSearchControl";
      this.mSearchControl.SearchWords = ((System.Collections.Generic.List<string>)(resources.GetObject("mSearchControl.SearchWords")));
      this.mSearchControl.OnFilterChanged += new System.EventHandler(this.mSearchControl_OnFilterChanged);
      // 
      // mSearchLabel
      // 
      resources.ApplyResources(this.mSearchLabel, "mSearchLabel");
      this.mSearchLabel.Name = "mSearchLabel";
      // 
      // mComboBoxSearchColumns
      // 
      resources.ApplyResources(this.mComboBoxSearchColumns, "mComboBoxSearchColumns");
      this.mComboBoxSearchColumns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mComboBoxSearchColumns.FormattingEnabled = true;
      this.mComboBoxSearchColumns.Name = "mComboBoxSearchColumns";
      // 
      // toolStrip1
      // 
      resources.ApplyResources(this.toolStrip1, "toolStrip1");
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDeleteBreakpoint,
            this.btnDeleteAllBreakpoints,
            this.btnEnableAllBreakpoints,
            this.btnDisableAllBreakpoints,
            this.btnGoToSourceCode});
      this.toolStrip1.Name = "toolStrip1";
      // 
      // btnDeleteBreakpoint
      // 
      this.btnDeleteBreakpoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnDeleteBreakpoint, "btnDeleteBreakpoint");
      this.btnDeleteBreakpoint.Name = "btnDeleteBreakpoint";
      this.btnDeleteBreakpoint.Click += new System.EventHandler(this.btnDeleteBreakpoint_Click);
      // 
      // btnDeleteAllBreakpoints
      // 
      this.btnDeleteAllBreakpoints.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnDeleteAllBreakpoints, "btnDeleteAllBreakpoints");
      this.btnDeleteAllBreakpoints.Name = "btnDeleteAllBreakpoints";
      this.btnDeleteAllBreakpoints.Click += new System.EventHandler(this.btnDeleteAllBreakpoints_Click);
      // 
      // btnEnableAllBreakpoints
      // 
      this.btnEnableAllBreakpoints.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnEnableAllBreakpoints, "btnEnableAllBreakpoints");
      this.btnEnableAllBreakpoints.Name = "btnEnableAllBreakpoints";
      this.btnEnableAllBreakpoints.Click += new System.EventHandler(this.btnEnableAllBreakpoints_Click);
      // 
      // btnDisableAllBreakpoints
      // 
      this.btnDisableAllBreakpoints.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnDisableAllBreakpoints, "btnDisableAllBreakpoints");
      this.btnDisableAllBreakpoints.Name = "btnDisableAllBreakpoints";
      this.btnDisableAllBreakpoints.Click += new System.EventHandler(this.btnDisableAllBreakpoints_Click);
      // 
      // btnGoToSourceCode
      // 
      this.btnGoToSourceCode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnGoToSourceCode, "btnGoToSourceCode");
      this.btnGoToSourceCode.Name = "btnGoToSourceCode";
      this.btnGoToSourceCode.Click += new System.EventHandler(this.btnGoToSourceCode_Click);
      // 
      // mBreakpointsContextMenuStrip
      // 
      this.mBreakpointsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mDeleteBreakpointToolStripMenuItem,
            this.mEnableDisableBreakpointToolStripMenuItem,
            this.mBreakTestSimulationToolStripMenuItem,
            this.mDeleteAllBreakpointsToolStripMenuItem,
            this.mDisableAllBreakpointsToolStripMenuItem,
            this.mGoToSourceCodeToolStripMenuItem});
      this.mBreakpointsContextMenuStrip.Name = "mBreakpointsContextMenuStrip";
      resources.ApplyResources(this.mBreakpointsContextMenuStrip, "mBreakpointsContextMenuStrip");
      this.mBreakpointsContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mBreakpointsContextMenuStrip_Opening);
      // 
      // mDeleteBreakpointToolStripMenuItem
      // 
      this.mDeleteBreakpointToolStripMenuItem.Name = "mDeleteBreakpointToolStripMenuItem";
      resources.ApplyResources(this.mDeleteBreakpointToolStripMenuItem, "mDeleteBreakpointToolStripMenuItem");
      this.mDeleteBreakpointToolStripMenuItem.Click += new System.EventHandler(this.mDeleteBreakpointToolStripMenuItem_Click);
      // 
      // mEnableDisableBreakpointToolStripMenuItem
      // 
      this.mEnableDisableBreakpointToolStripMenuItem.Name = "mEnableDisableBreakpointToolStripMenuItem";
      resources.ApplyResources(this.mEnableDisableBreakpointToolStripMenuItem, "mEnableDisableBreakpointToolStripMenuItem");
      this.mEnableDisableBreakpointToolStripMenuItem.Click += new System.EventHandler(this.mEnableDisableBreakpointToolStripMenuItem_Click);
      // 
      // mBreakTestSimulationToolStripMenuItem
      // 
      this.mBreakTestSimulationToolStripMenuItem.Name = "mBreakTestSimulationToolStripMenuItem";
      resources.ApplyResources(this.mBreakTestSimulationToolStripMenuItem, "mBreakTestSimulationToolStripMenuItem");
      this.mBreakTestSimulationToolStripMenuItem.Click += new System.EventHandler(this.mBreakTestSimulationToolStripMenuItem_Click);
      // 
      // mDeleteAllBreakpointsToolStripMenuItem
      // 
      this.mDeleteAllBreakpointsToolStripMenuItem.Name = "mDeleteAllBreakpointsToolStripMenuItem";
      resources.ApplyResources(this.mDeleteAllBreakpointsToolStripMenuItem, "mDeleteAllBreakpointsToolStripMenuItem");
      this.mDeleteAllBreakpointsToolStripMenuItem.Click += new System.EventHandler(this.mDeleteAllBreakpointsToolStripMenuItem_Click);
      // 
      // mDisableAllBreakpointsToolStripMenuItem
      // 
      this.mDisableAllBreakpointsToolStripMenuItem.Name = "mDisableAllBreakpointsToolStripMenuItem";
      resources.ApplyResources(this.mDisableAllBreakpointsToolStripMenuItem, "mDisableAllBreakpointsToolStripMenuItem");
      this.mDisableAllBreakpointsToolStripMenuItem.Click += new System.EventHandler(this.mDisableAllBreakpointsToolStripMenuItem_Click);
      // 
      // mGoToSourceCodeToolStripMenuItem
      // 
      this.mGoToSourceCodeToolStripMenuItem.Name = "mGoToSourceCodeToolStripMenuItem";
      resources.ApplyResources(this.mGoToSourceCodeToolStripMenuItem, "mGoToSourceCodeToolStripMenuItem");
      this.mGoToSourceCodeToolStripMenuItem.Click += new System.EventHandler(this.mGoToSourceCodeToolStripMenuItem_Click);
      // 
      // BreakpointsListControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.toolStrip1);
      this.Controls.Add(this.mSearchLabel);
      this.Controls.Add(this.mComboBoxSearchColumns);
      this.Controls.Add(this.mSearchControl);
      this.Controls.Add(this.mTreeListBreakpoints);
      this.MinimumSize = new System.Drawing.Size(450, 0);
      this.Name = "BreakpointsListControl";
      this.Load += new System.EventHandler(this.BreakpointsListControl_Load);

      ((System.ComponentModel.ISupportInitialize)(this.mTreeListBreakpoints)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.iBreakpointItemBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.mBreakpointsContextMenuStrip.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private DevExpress.XtraTreeList.TreeList mTreeListBreakpoints;
    private Vector.Common.Forms.SearchControl mSearchControl;
    private System.Windows.Forms.Label mSearchLabel;
    private System.Windows.Forms.ComboBox mComboBoxSearchColumns;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripButton btnDeleteBreakpoint;
    private System.Windows.Forms.ToolStripButton btnDeleteAllBreakpoints;
    private System.Windows.Forms.ToolStripButton btnEnableAllBreakpoints;
    private DevExpress.Utils.ImageCollection imageCollection1;
    private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
    private System.Windows.Forms.BindingSource iBreakpointItemBindingSource;
    private System.Windows.Forms.ToolStripButton btnGoToSourceCode;
    private DevExpress.XtraTreeList.Columns.TreeListColumn colEnabled;
    private DevExpress.XtraTreeList.Columns.TreeListColumn colID;
    private System.Windows.Forms.ToolStripButton btnDisableAllBreakpoints;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
    private System.Windows.Forms.ContextMenuStrip mBreakpointsContextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem mDeleteBreakpointToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mEnableDisableBreakpointToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mBreakTestSimulationToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mDeleteAllBreakpointsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mDisableAllBreakpointsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mGoToSourceCodeToolStripMenuItem;
  }
}
