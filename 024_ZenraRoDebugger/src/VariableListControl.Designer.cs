using Vector.Common.Forms;
namespace ZenraRo.Debugger
{
    partial class VariableListControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VariableListControl));
            this.mTreeListVariables = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDataType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colWatch = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colCompilationUnit = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colFunction = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemTextEditReadOnly = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mSearchControl = new Vector.Common.Forms.SearchControl();
            this.mComboBoxSearchColumns = new System.Windows.Forms.ComboBox();
            this.mSearchLabel = new System.Windows.Forms.Label();
            this.mCheckBoxShowOnlyValidVariables = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.mTreeListVariables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditReadOnly)).BeginInit();
            this.SuspendLayout();
            // 
            // mTreeListVariables
            // 
            this.mTreeListVariables.AllowDrop = true;
            resources.ApplyResources(this.mTreeListVariables, "mTreeListVariables");
            this.mTreeListVariables.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName,
            this.colValue,
            this.colDataType,
            this.colWatch,
            this.colCompilationUnit,
            this.colFunction,
            this.treeListColumn1});
            this.mTreeListVariables.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.mTreeListVariables.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mTreeListVariables.LookAndFeel.UseWindowsXPTheme = true;
            this.mTreeListVariables.Name = "mTreeListVariables";
            this.mTreeListVariables.OptionsBehavior.AutoSelectAllInEditor = false;
            this.mTreeListVariables.OptionsBehavior.EnableFiltering = true;
            this.mTreeListVariables.OptionsBehavior.PopulateServiceColumns = true;
            this.mTreeListVariables.OptionsFind.AllowFindPanel = false;
            this.mTreeListVariables.OptionsNavigation.AutoMoveRowFocus = true;
            this.mTreeListVariables.OptionsView.EnableAppearanceEvenRow = true;
            this.mTreeListVariables.OptionsView.ShowIndicator = false;
            this.mTreeListVariables.OptionsMenu.ShowAutoFilterRowItem = false;
            this.mTreeListVariables.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit,
            this.repositoryItemTextEditReadOnly});
            this.mTreeListVariables.ColumnChanged += mTreeListVariables_ColumnChanged;
            this.mTreeListVariables.CreateCustomNode += new DevExpress.XtraTreeList.CreateCustomNodeEventHandler(this.mTreeListVariables_CreateCustomNode);
            this.mTreeListVariables.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.mTreeListVariables_BeforeExpand);
            this.mTreeListVariables.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.mTreeListVariables_BeforeCollapse);
            this.mTreeListVariables.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.mTreeListVariables_AfterExpand);
            this.mTreeListVariables.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this.mTreeListVariables_AfterCollapse);
            this.mTreeListVariables.NodeChanged += new DevExpress.XtraTreeList.NodeChangedEventHandler(this.mTreeListVariables_NodeChanged);
            this.mTreeListVariables.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.mTreeListVariables_CompareNodeValues);
            this.mTreeListVariables.ValidateNode += new DevExpress.XtraTreeList.ValidateNodeEventHandler(this.mTreeListVariables_ValidateNode);
            this.mTreeListVariables.CalcNodeDragImageIndex += new DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler(this.mTreeListVariables_CalcNodeDragImageIndex);
            this.mTreeListVariables.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.mTreeListVariables_CustomDrawNodeCell);
            this.mTreeListVariables.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.mTreeListVariables_PopupMenuShowing);
            this.mTreeListVariables.TopVisibleNodeIndexChanged += new System.EventHandler(this.mTreeListVariables_TopVisibleNodeIndexChanged);
            this.mTreeListVariables.EndSorting += new System.EventHandler(this.mTreeListVariables_EndSorting);
            this.mTreeListVariables.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.mTreeListVariables_FilterNode);
            this.mTreeListVariables.SizeChanged += new System.EventHandler(this.mTreeListVariables_SizeChanged);
            this.mTreeListVariables.DragDrop += new System.Windows.Forms.DragEventHandler(this.mTreeListVariables_DragDrop);
            this.mTreeListVariables.DragEnter += new System.Windows.Forms.DragEventHandler(this.mTreeListVariables_DragEnter);
            this.mTreeListVariables.DragOver += new System.Windows.Forms.DragEventHandler(this.mTreeListVariables_DragOver);
            this.mTreeListVariables.DragLeave += new System.EventHandler(this.mTreeListVariables_DragLeave);
            this.mTreeListVariables.DoubleClick += new System.EventHandler(this.mTreeListVariables_DoubleClick);
            this.mTreeListVariables.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mTreeListVariables_KeyDown);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colName.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            // 
            // colValue
            // 
            resources.ApplyResources(this.colValue, "colValue");
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            this.colValue.OptionsColumn.AllowEdit = false;
            this.colValue.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.colValue.OptionsColumn.ReadOnly = true;
            // 
            // colDataType
            // 
            resources.ApplyResources(this.colDataType, "colDataType");
            this.colDataType.FieldName = "DataType";
            this.colDataType.Name = "colDataType";
            this.colDataType.OptionsColumn.AllowEdit = false;
            this.colDataType.OptionsColumn.ReadOnly = true;
            // 
            // colWatch
            // 
            resources.ApplyResources(this.colWatch, "colWatch");
            this.colWatch.ColumnEdit = this.repositoryItemCheckEdit;
            this.colWatch.FieldName = "Watch";
            this.colWatch.Name = "colWatch";
            this.colWatch.OptionsColumn.FixedWidth = true;
            // 
            // repositoryItemCheckEdit
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit, "repositoryItemCheckEdit");
            this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
            this.repositoryItemCheckEdit.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit_EditValueChanged);
            // 
            // colCompilationUnit
            // 
            resources.ApplyResources(this.colCompilationUnit, "colCompilationUnit");
            this.colCompilationUnit.FieldName = "CompilationUnit";
            this.colCompilationUnit.Name = "colCompilationUnit";
            this.colCompilationUnit.OptionsColumn.AllowEdit = false;
            this.colCompilationUnit.OptionsColumn.ReadOnly = true;
            // 
            // colFunction
            // 
            resources.ApplyResources(this.colFunction, "colFunction");
            this.colFunction.FieldName = "Function";
            this.colFunction.Name = "colFunction";
            this.colFunction.OptionsColumn.AllowEdit = false;
            this.colFunction.OptionsColumn.ReadOnly = true;
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "ID";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemTextEditReadOnly
            // 
            resources.ApplyResources(this.repositoryItemTextEditReadOnly, "repositoryItemTextEditReadOnly");
            this.repositoryItemTextEditReadOnly.Name = "repositoryItemTextEditReadOnly";
            this.repositoryItemTextEditReadOnly.ReadOnly = true;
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
            // mComboBoxSearchColumns
            // 
            resources.ApplyResources(this.mComboBoxSearchColumns, "mComboBoxSearchColumns");
            this.mComboBoxSearchColumns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mComboBoxSearchColumns.FormattingEnabled = true;
            this.mComboBoxSearchColumns.Name = "mComboBoxSearchColumns";
            this.mComboBoxSearchColumns.SelectedIndexChanged += new System.EventHandler(this.mComboBoxSearchColumns_SelectedIndexChanged);
            this.mComboBoxSearchColumns.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mComboBoxSearchColumns_KeyDown);
            this.mComboBoxSearchColumns.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mComboBoxSearchColumns_KeyUp);
            // 
            // mSearchLabel
            // 
            resources.ApplyResources(this.mSearchLabel, "mSearchLabel");
            this.mSearchLabel.Name = "mSearchLabel";
            // 
            // mCheckBoxShowOnlyValidVariables
            // 
            resources.ApplyResources(this.mCheckBoxShowOnlyValidVariables, "mCheckBoxShowOnlyValidVariables");
            this.mCheckBoxShowOnlyValidVariables.Checked = true;
            this.mCheckBoxShowOnlyValidVariables.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mCheckBoxShowOnlyValidVariables.Name = "mCheckBoxShowOnlyValidVariables";
            this.mCheckBoxShowOnlyValidVariables.UseVisualStyleBackColor = true;
            this.mCheckBoxShowOnlyValidVariables.CheckedChanged += new System.EventHandler(this.mCheckBoxShowOnlyLocals_CheckedChanged);
            // 
            // VariableListControl
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mCheckBoxShowOnlyValidVariables);
            this.Controls.Add(this.mSearchLabel);
            this.Controls.Add(this.mComboBoxSearchColumns);
            this.Controls.Add(this.mSearchControl);
            this.Controls.Add(this.mTreeListVariables);
            this.MinimumSize = new System.Drawing.Size(450, 0);
            this.Name = "VariableListControl";
            this.Load += new System.EventHandler(this.VariableListControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mTreeListVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditReadOnly)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        protected internal DevExpress.XtraTreeList.TreeList mTreeListVariables;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colValue;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDataType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCompilationUnit;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colFunction;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colWatch;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditReadOnly;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private SearchControl mSearchControl;
        private System.Windows.Forms.ComboBox mComboBoxSearchColumns;
        private System.Windows.Forms.Label mSearchLabel;
        private System.Windows.Forms.CheckBox mCheckBoxShowOnlyValidVariables;
    }
}
