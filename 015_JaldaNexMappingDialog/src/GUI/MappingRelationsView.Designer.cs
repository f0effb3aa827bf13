namespace JaldaNex.MappingDialog.GUI
{
    partial class MappingRelationsView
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
            DevExpress.XtraBars.BarManager barManager;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MappingRelationsView));
            this.mToolStripRelations = new System.Windows.Forms.ToolStrip();
            this.mBtnActivateAllRelations = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mBtnInsertRelation = new System.Windows.Forms.ToolStripButton();
            this.mBtnDeleteRelations = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mBtnFormulaAssistant = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mComboBoxSearch = new System.Windows.Forms.ToolStripComboBox();
            this.mBtnSearchPrevious = new System.Windows.Forms.ToolStripButton();
            this.mBtnSearchNext = new System.Windows.Forms.ToolStripButton();
            this.mGridControl = new DevExpress.XtraGrid.GridControl();
            this.mGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mColSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.mColDestSymbolType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.mTypeImageList = new System.Windows.Forms.ImageList(this.components);
            this.mColDestName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepositoryItemPopupListEdit = new Vector.PopupList.Editors.RepositoryItemPopupListEdit();
            this.mColEqual = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColFactor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mColMultiplication = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColSourceSymbolType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.mColSourceName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColAddition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColOffset = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColMapping = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepositoryItemMappingComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mRepositoryItemComboBoxDisabled = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mRepositoryItemTextEditDisabled = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mNsRepositoryItemPopupListEdit = new Vector.PopupList.Editors.RepositoryItemPopupListEdit();
            this.mAllRepositoryItemPopupListEdit = new Vector.PopupList.Editors.RepositoryItemPopupListEdit();
            this.mToolTipController = new Vector.Common.DevExpress.XtraToolTipController(this.components);
            barManager = new DevExpress.XtraBars.BarManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(barManager)).BeginInit();
            this.mToolStripRelations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemImageComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemPopupListEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemMappingComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemComboBoxDisabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTextEditDisabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNsRepositoryItemPopupListEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAllRepositoryItemPopupListEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            barManager.AllowCustomization = false;
            barManager.AllowItemAnimatedHighlighting = false;
            barManager.AllowMoveBarOnToolbar = false;
            barManager.AllowQuickCustomization = false;
            barManager.AllowShowToolbarsPopup = false;
            barManager.CloseButtonAffectAllTabs = false;
            barManager.DockingEnabled = false;
            barManager.Form = this;
            barManager.MaxItemId = 4;
            barManager.MdiMenuMergeStyle = DevExpress.XtraBars.BarMdiMenuMergeStyle.Never;
            barManager.ShowScreenTipsInToolbars = false;
            barManager.ShowShortcutInScreenTips = false;
            barManager.UseAltKeyForMenu = false;
            barManager.UseF10KeyForMenu = false;
            // 
            // mToolStripRelations
            // 
            this.mToolStripRelations.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mToolStripRelations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mBtnActivateAllRelations,
            this.toolStripSeparator2,
            this.mBtnInsertRelation,
            this.mBtnDeleteRelations,
            this.toolStripSeparator3,
            this.mBtnFormulaAssistant,
            this.toolStripSeparator4,
            this.mComboBoxSearch,
            this.mBtnSearchPrevious,
            this.mBtnSearchNext});
            resources.ApplyResources(this.mToolStripRelations, "mToolStripRelations");
            this.mToolStripRelations.Name = "mToolStripRelations";
            // 
            // mBtnActivateAllRelations
            // 
            this.mBtnActivateAllRelations.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mBtnActivateAllRelations.Image = global::JaldaNex.MappingDialog.Properties.Resources.MappingActivated;
            resources.ApplyResources(this.mBtnActivateAllRelations, "mBtnActivateAllRelations");
            this.mBtnActivateAllRelations.Name = "mBtnActivateAllRelations";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mBtnInsertRelation
            // 
            this.mBtnInsertRelation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mBtnInsertRelation.Image = global::JaldaNex.MappingDialog.Properties.Resources.MappingDialog;
            resources.ApplyResources(this.mBtnInsertRelation, "mBtnInsertRelation");
            this.mBtnInsertRelation.Name = "mBtnInsertRelation";
            // 
            // mBtnDeleteRelations
            // 
            this.mBtnDeleteRelations.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mBtnDeleteRelations.Image = global::JaldaNex.MappingDialog.Properties.Resources.delete;
            resources.ApplyResources(this.mBtnDeleteRelations, "mBtnDeleteRelations");
            this.mBtnDeleteRelations.Name = "mBtnDeleteRelations";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // mBtnFormulaAssistant
            // 
            this.mBtnFormulaAssistant.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mBtnFormulaAssistant.Image = global::JaldaNex.MappingDialog.Properties.Resources.FormulaAssistant;
            resources.ApplyResources(this.mBtnFormulaAssistant, "mBtnFormulaAssistant");
            this.mBtnFormulaAssistant.Name = "mBtnFormulaAssistant";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // mComboBoxSearch
            // 
            this.mComboBoxSearch.Name = "mComboBoxSearch";
            resources.ApplyResources(this.mComboBoxSearch, "mComboBoxSearch");
            this.mComboBoxSearch.Enter += new System.EventHandler(this.mComboBoxSearch_Enter);
            this.mComboBoxSearch.Leave += new System.EventHandler(this.mComboBoxSearch_Leave);
            this.mComboBoxSearch.TextChanged += new System.EventHandler(this.mComboBoxSearch_TextChanged);
            // 
            // mBtnSearchPrevious
            // 
            this.mBtnSearchPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mBtnSearchPrevious.Image = global::JaldaNex.MappingDialog.Properties.Resources.FindFor;
            resources.ApplyResources(this.mBtnSearchPrevious, "mBtnSearchPrevious");
            this.mBtnSearchPrevious.Name = "mBtnSearchPrevious";
            // 
            // mBtnSearchNext
            // 
            this.mBtnSearchNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mBtnSearchNext.Image = global::JaldaNex.MappingDialog.Properties.Resources.FindNext;
            resources.ApplyResources(this.mBtnSearchNext, "mBtnSearchNext");
            this.mBtnSearchNext.Name = "mBtnSearchNext";
            // 
            // mGridControl
            // 
            this.mGridControl.AllowDrop = true;
            resources.ApplyResources(this.mGridControl, "mGridControl");
            this.mGridControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mGridControl.LookAndFeel.UseWindowsXPTheme = true;
            this.mGridControl.MainView = this.mGridView;
            this.mGridControl.MenuManager = barManager;
            this.mGridControl.Name = "mGridControl";
            this.mGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mRepositoryItemPopupListEdit,
            this.mRepositoryItemTextEdit,
            this.mRepositoryItemImageComboBox1,
            this.mRepositoryItemCheckEdit,
            this.mRepositoryItemImageComboBox2,
            this.mRepositoryItemMappingComboBox,
            this.mRepositoryItemComboBoxDisabled,
            this.mRepositoryItemTextEditDisabled,
            this.mNsRepositoryItemPopupListEdit,
            this.mAllRepositoryItemPopupListEdit});
            this.mGridControl.ToolTipController = this.mToolTipController;
            this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
            this.mGridControl.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.mGridControl_ProcessGridKey);
            this.mGridControl.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridControl_EditorKeyDown);
            this.mGridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.mGridControl_DragDrop);
            this.mGridControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.mGridControl_DragEnter);
            this.mGridControl.DragLeave += new System.EventHandler(this.mGridControl_DragLeave);
            this.mGridControl.Paint += new System.Windows.Forms.PaintEventHandler(this.mGridControl_Paint);
            // 
            // mGridView
            // 
            this.mGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mColSelect,
            this.mColDestSymbolType,
            this.mColDestName,
            this.mColEqual,
            this.mColFactor,
            this.mColMultiplication,
            this.mColSourceSymbolType,
            this.mColSourceName,
            this.mColAddition,
            this.mColOffset,
            this.mColMapping});
            this.mGridView.GridControl = this.mGridControl;
            this.mGridView.Name = "mGridView";
            this.mGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mGridView.OptionsCustomization.AllowFilter = false;
            this.mGridView.OptionsCustomization.AllowGroup = false;
            this.mGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mGridView.OptionsCustomization.AllowSort = false;
            this.mGridView.OptionsFilter.AllowFilterEditor = false;
            this.mGridView.OptionsFind.AllowFindPanel = false;
            this.mGridView.OptionsLayout.StoreAllOptions = true;
            this.mGridView.OptionsLayout.StoreAppearance = true;
            this.mGridView.OptionsSelection.MultiSelect = true;
            this.mGridView.OptionsView.ColumnAutoWidth = false;
            this.mGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.mGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.mGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridView.OptionsView.ShowGroupPanel = false;
            this.mGridView.OptionsView.ShowIndicator = false;
            this.mGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mGridView_CustomDrawCell);
            this.mGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mGridView_CustomRowCellEdit);
            this.mGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.mGridView_PopupMenuShowing);
            this.mGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridView_ShowingEditor);
            this.mGridView.ShownEditor += new System.EventHandler(this.mGridView_ShownEditor);
            this.mGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridView_FocusedRowChanged);
            this.mGridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.mGridView_FocusedColumnChanged);
            this.mGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.mGridView_CellValueChanged);
            this.mGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridView_KeyDown);
            this.mGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridView_MouseDown);
            this.mGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mGridView_MouseUp);
            this.mGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mGridView_MouseMove);
            this.mGridView.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.mGridView_InvalidValueException);
            // 
            // mColSelect
            // 
            this.mColSelect.ColumnEdit = this.mRepositoryItemCheckEdit;
            this.mColSelect.FieldName = "Active";
            this.mColSelect.MaxWidth = 25;
            this.mColSelect.MinWidth = 25;
            this.mColSelect.Name = "mColSelect";
            this.mColSelect.OptionsColumn.AllowMove = false;
            this.mColSelect.OptionsColumn.AllowSize = false;
            this.mColSelect.OptionsColumn.FixedWidth = true;
            this.mColSelect.OptionsColumn.ShowCaption = false;
            this.mColSelect.OptionsFilter.AllowAutoFilter = false;
            resources.ApplyResources(this.mColSelect, "mColSelect");
            // 
            // mRepositoryItemCheckEdit
            // 
            resources.ApplyResources(this.mRepositoryItemCheckEdit, "mRepositoryItemCheckEdit");
            this.mRepositoryItemCheckEdit.Name = "mRepositoryItemCheckEdit";
            this.mRepositoryItemCheckEdit.CheckedChanged += new System.EventHandler(this.mRepositoryItemCheckEdit_CheckedChanged);
            // 
            // mColDestSymbolType
            // 
            this.mColDestSymbolType.ColumnEdit = this.mRepositoryItemImageComboBox2;
            this.mColDestSymbolType.FieldName = "DestTypeIndex";
            this.mColDestSymbolType.MaxWidth = 25;
            this.mColDestSymbolType.MinWidth = 25;
            this.mColDestSymbolType.Name = "mColDestSymbolType";
            this.mColDestSymbolType.OptionsColumn.AllowEdit = false;
            this.mColDestSymbolType.OptionsColumn.AllowFocus = false;
            this.mColDestSymbolType.OptionsColumn.AllowMove = false;
            this.mColDestSymbolType.OptionsColumn.AllowSize = false;
            this.mColDestSymbolType.OptionsColumn.FixedWidth = true;
            this.mColDestSymbolType.OptionsColumn.ReadOnly = true;
            this.mColDestSymbolType.OptionsColumn.ShowCaption = false;
            this.mColDestSymbolType.OptionsFilter.AllowAutoFilter = false;
            this.mColDestSymbolType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            resources.ApplyResources(this.mColDestSymbolType, "mColDestSymbolType");
            // 
            // mRepositoryItemImageComboBox2
            // 
            resources.ApplyResources(this.mRepositoryItemImageComboBox2, "mRepositoryItemImageComboBox2");
            this.mRepositoryItemImageComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepositoryItemImageComboBox2.Buttons"))))});
            this.mRepositoryItemImageComboBox2.Name = "mRepositoryItemImageComboBox2";
            this.mRepositoryItemImageComboBox2.ReadOnly = true;
            this.mRepositoryItemImageComboBox2.SmallImages = this.mTypeImageList;
            this.mRepositoryItemImageComboBox2.Sorted = true;
            // 
            // mTypeImageList
            // 
            this.mTypeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.mTypeImageList, "mTypeImageList");
            this.mTypeImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // mColDestName
            // 
            resources.ApplyResources(this.mColDestName, "mColDestName");
            this.mColDestName.ColumnEdit = this.mRepositoryItemPopupListEdit;
            this.mColDestName.FieldName = "DestPopupListEditValue";
            this.mColDestName.MinWidth = 80;
            this.mColDestName.Name = "mColDestName";
            this.mColDestName.OptionsColumn.AllowMove = false;
            this.mColDestName.OptionsFilter.AllowFilter = false;
            // 
            // mRepositoryItemPopupListEdit
            // 
            this.mRepositoryItemPopupListEdit.AllowFreeInputText = false;
            this.mRepositoryItemPopupListEdit.CustomButtonImage = null;
            resources.ApplyResources(this.mRepositoryItemPopupListEdit, "mRepositoryItemPopupListEdit");
            this.mRepositoryItemPopupListEdit.ItemSelectionButtonImage = null;
            this.mRepositoryItemPopupListEdit.Name = "mRepositoryItemPopupListEdit";
            this.mRepositoryItemPopupListEdit.ShowCustomButton = false;
            this.mRepositoryItemPopupListEdit.ShowDropDownArrow = true;
            this.mRepositoryItemPopupListEdit.ShowItemSelectionButton = true;
            this.mRepositoryItemPopupListEdit.CopyToClipboard += new Vector.PopupList.Editors.RepositoryItemPopupListEdit.ClipboardEventHandler(this.mRepositoryItemPopupListEdit_CopyToClipboard);
            // 
            // mColEqual
            // 
            this.mColEqual.FieldName = "EqualColumn";
            this.mColEqual.MaxWidth = 25;
            this.mColEqual.MinWidth = 25;
            this.mColEqual.Name = "mColEqual";
            this.mColEqual.OptionsColumn.AllowEdit = false;
            this.mColEqual.OptionsColumn.AllowFocus = false;
            this.mColEqual.OptionsColumn.AllowMove = false;
            this.mColEqual.OptionsColumn.AllowSize = false;
            this.mColEqual.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.mColEqual.OptionsColumn.FixedWidth = true;
            this.mColEqual.OptionsColumn.ReadOnly = true;
            this.mColEqual.OptionsColumn.ShowCaption = false;
            resources.ApplyResources(this.mColEqual, "mColEqual");
            // 
            // mColFactor
            // 
            resources.ApplyResources(this.mColFactor, "mColFactor");
            this.mColFactor.ColumnEdit = this.mRepositoryItemTextEdit;
            this.mColFactor.FieldName = "Factor";
            this.mColFactor.MinWidth = 45;
            this.mColFactor.Name = "mColFactor";
            this.mColFactor.OptionsColumn.AllowMove = false;
            this.mColFactor.OptionsFilter.AllowFilter = false;
            // 
            // mRepositoryItemTextEdit
            // 
            resources.ApplyResources(this.mRepositoryItemTextEdit, "mRepositoryItemTextEdit");
            this.mRepositoryItemTextEdit.Name = "mRepositoryItemTextEdit";
            // 
            // mColMultiplication
            // 
            this.mColMultiplication.FieldName = "MultiplicationColumn";
            this.mColMultiplication.MaxWidth = 25;
            this.mColMultiplication.MinWidth = 25;
            this.mColMultiplication.Name = "mColMultiplication";
            this.mColMultiplication.OptionsColumn.AllowEdit = false;
            this.mColMultiplication.OptionsColumn.AllowFocus = false;
            this.mColMultiplication.OptionsColumn.AllowMove = false;
            this.mColMultiplication.OptionsColumn.AllowSize = false;
            this.mColMultiplication.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.mColMultiplication.OptionsColumn.FixedWidth = true;
            this.mColMultiplication.OptionsColumn.ReadOnly = true;
            this.mColMultiplication.OptionsColumn.ShowCaption = false;
            resources.ApplyResources(this.mColMultiplication, "mColMultiplication");
            // 
            // mColSourceSymbolType
            // 
            this.mColSourceSymbolType.ColumnEdit = this.mRepositoryItemImageComboBox1;
            this.mColSourceSymbolType.FieldName = "SourceTypeIndex";
            this.mColSourceSymbolType.MaxWidth = 25;
            this.mColSourceSymbolType.MinWidth = 25;
            this.mColSourceSymbolType.Name = "mColSourceSymbolType";
            this.mColSourceSymbolType.OptionsColumn.AllowEdit = false;
            this.mColSourceSymbolType.OptionsColumn.AllowFocus = false;
            this.mColSourceSymbolType.OptionsColumn.AllowMove = false;
            this.mColSourceSymbolType.OptionsColumn.AllowSize = false;
            this.mColSourceSymbolType.OptionsColumn.FixedWidth = true;
            this.mColSourceSymbolType.OptionsColumn.ReadOnly = true;
            this.mColSourceSymbolType.OptionsColumn.ShowCaption = false;
            this.mColSourceSymbolType.OptionsFilter.AllowAutoFilter = false;
            this.mColSourceSymbolType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            resources.ApplyResources(this.mColSourceSymbolType, "mColSourceSymbolType");
            // 
            // mRepositoryItemImageComboBox1
            // 
            resources.ApplyResources(this.mRepositoryItemImageComboBox1, "mRepositoryItemImageComboBox1");
            this.mRepositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepositoryItemImageComboBox1.Buttons"))))});
            this.mRepositoryItemImageComboBox1.Name = "mRepositoryItemImageComboBox1";
            this.mRepositoryItemImageComboBox1.ReadOnly = true;
            this.mRepositoryItemImageComboBox1.SmallImages = this.mTypeImageList;
            this.mRepositoryItemImageComboBox1.Sorted = true;
            // 
            // mColSourceName
            // 
            resources.ApplyResources(this.mColSourceName, "mColSourceName");
            this.mColSourceName.ColumnEdit = this.mRepositoryItemPopupListEdit;
            this.mColSourceName.FieldName = "SourcePopupListEditValue";
            this.mColSourceName.MinWidth = 80;
            this.mColSourceName.Name = "mColSourceName";
            this.mColSourceName.OptionsColumn.AllowMove = false;
            this.mColSourceName.OptionsFilter.AllowFilter = false;
            // 
            // mColAddition
            // 
            this.mColAddition.FieldName = "AdditionColumn";
            this.mColAddition.MaxWidth = 25;
            this.mColAddition.MinWidth = 25;
            this.mColAddition.Name = "mColAddition";
            this.mColAddition.OptionsColumn.AllowEdit = false;
            this.mColAddition.OptionsColumn.AllowFocus = false;
            this.mColAddition.OptionsColumn.AllowMove = false;
            this.mColAddition.OptionsColumn.AllowSize = false;
            this.mColAddition.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.mColAddition.OptionsColumn.FixedWidth = true;
            this.mColAddition.OptionsColumn.ReadOnly = true;
            this.mColAddition.OptionsColumn.ShowCaption = false;
            resources.ApplyResources(this.mColAddition, "mColAddition");
            // 
            // mColOffset
            // 
            resources.ApplyResources(this.mColOffset, "mColOffset");
            this.mColOffset.ColumnEdit = this.mRepositoryItemTextEdit;
            this.mColOffset.FieldName = "Offset";
            this.mColOffset.MinWidth = 45;
            this.mColOffset.Name = "mColOffset";
            this.mColOffset.OptionsColumn.AllowMove = false;
            this.mColOffset.OptionsFilter.AllowFilter = false;
            // 
            // mColMapping
            // 
            resources.ApplyResources(this.mColMapping, "mColMapping");
            this.mColMapping.ColumnEdit = this.mRepositoryItemMappingComboBox;
            this.mColMapping.FieldName = "Assignment";
            this.mColMapping.MinWidth = 90;
            this.mColMapping.Name = "mColMapping";
            this.mColMapping.OptionsColumn.AllowMove = false;
            // 
            // mRepositoryItemMappingComboBox
            // 
            this.mRepositoryItemMappingComboBox.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("mRepositoryItemMappingComboBox.AppearanceDisabled.ForeColor")));
            this.mRepositoryItemMappingComboBox.AppearanceDisabled.Options.UseForeColor = true;
            this.mRepositoryItemMappingComboBox.AppearanceReadOnly.ForeColor = ((System.Drawing.Color)(resources.GetObject("mRepositoryItemMappingComboBox.AppearanceReadOnly.ForeColor")));
            this.mRepositoryItemMappingComboBox.AppearanceReadOnly.Options.UseForeColor = true;
            resources.ApplyResources(this.mRepositoryItemMappingComboBox, "mRepositoryItemMappingComboBox");
            this.mRepositoryItemMappingComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepositoryItemMappingComboBox.Buttons"))))});
            this.mRepositoryItemMappingComboBox.Items.AddRange(new object[] {
            resources.GetString("mRepositoryItemMappingComboBox.Items"),
            resources.GetString("mRepositoryItemMappingComboBox.Items1")});
            this.mRepositoryItemMappingComboBox.Name = "mRepositoryItemMappingComboBox";
            this.mRepositoryItemMappingComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // mRepositoryItemComboBoxDisabled
            // 
            resources.ApplyResources(this.mRepositoryItemComboBoxDisabled, "mRepositoryItemComboBoxDisabled");
            this.mRepositoryItemComboBoxDisabled.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepositoryItemComboBoxDisabled.Buttons"))))});
            this.mRepositoryItemComboBoxDisabled.Name = "mRepositoryItemComboBoxDisabled";
            this.mRepositoryItemComboBoxDisabled.ReadOnly = true;
            // 
            // mRepositoryItemTextEditDisabled
            // 
            resources.ApplyResources(this.mRepositoryItemTextEditDisabled, "mRepositoryItemTextEditDisabled");
            this.mRepositoryItemTextEditDisabled.Name = "mRepositoryItemTextEditDisabled";
            this.mRepositoryItemTextEditDisabled.ReadOnly = true;
            // 
            // mNsRepositoryItemPopupListEdit
            // 
            this.mNsRepositoryItemPopupListEdit.AllowFreeInputText = false;
            this.mNsRepositoryItemPopupListEdit.CustomButtonImage = null;
            resources.ApplyResources(this.mNsRepositoryItemPopupListEdit, "mNsRepositoryItemPopupListEdit");
            this.mNsRepositoryItemPopupListEdit.ItemSelectionButtonImage = null;
            this.mNsRepositoryItemPopupListEdit.Name = "mNsRepositoryItemPopupListEdit";
            this.mNsRepositoryItemPopupListEdit.ShowCustomButton = false;
            this.mNsRepositoryItemPopupListEdit.ShowDropDownArrow = true;
            this.mNsRepositoryItemPopupListEdit.ShowItemSelectionButton = true;
            this.mNsRepositoryItemPopupListEdit.CopyToClipboard += new Vector.PopupList.Editors.RepositoryItemPopupListEdit.ClipboardEventHandler(this.mNsRepositoryItemPopupListEdit_CopyToClipboard);
            // 
            // mAllRepositoryItemPopupListEdit
            // 
            this.mAllRepositoryItemPopupListEdit.AllowFreeInputText = false;
            this.mAllRepositoryItemPopupListEdit.CustomButtonImage = null;
            resources.ApplyResources(this.mAllRepositoryItemPopupListEdit, "mAllRepositoryItemPopupListEdit");
            this.mAllRepositoryItemPopupListEdit.ItemSelectionButtonImage = null;
            this.mAllRepositoryItemPopupListEdit.Name = "mAllRepositoryItemPopupListEdit";
            this.mAllRepositoryItemPopupListEdit.ShowCustomButton = false;
            this.mAllRepositoryItemPopupListEdit.ShowDropDownArrow = true;
            this.mAllRepositoryItemPopupListEdit.ShowItemSelectionButton = true;
            // 
            // mToolTipController
            // 
            this.mToolTipController.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("mToolTipController.Appearance.BackColor")));
            this.mToolTipController.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("mToolTipController.Appearance.ForeColor")));
            this.mToolTipController.Appearance.Options.UseBackColor = true;
            this.mToolTipController.Appearance.Options.UseForeColor = true;
            this.mToolTipController.Appearance.Options.UseTextOptions = true;
            this.mToolTipController.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.mToolTipController.AppearanceTitle.BackColor = ((System.Drawing.Color)(resources.GetObject("mToolTipController.AppearanceTitle.BackColor")));
            this.mToolTipController.AppearanceTitle.ForeColor = ((System.Drawing.Color)(resources.GetObject("mToolTipController.AppearanceTitle.ForeColor")));
            this.mToolTipController.AppearanceTitle.Options.UseBackColor = true;
            this.mToolTipController.AppearanceTitle.Options.UseForeColor = true;
            this.mToolTipController.AppearanceTitle.Options.UseTextOptions = true;
            this.mToolTipController.AppearanceTitle.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.mToolTipController.MaxWidth = 500;
            this.mToolTipController.ShowPrefix = true;
            this.mToolTipController.UseNativeLookAndFeel = true;
            this.mToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.mToolTipController_GetActiveObjectInfo);
            // 
            // MappingRelationsView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.mToolStripRelations);
            this.Controls.Add(this.mGridControl);
            this.Name = "MappingRelationsView";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.MappingRelationsView_Load);
            ((System.ComponentModel.ISupportInitialize)(barManager)).EndInit();
            this.mToolStripRelations.ResumeLayout(false);
            this.mToolStripRelations.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemImageComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemPopupListEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemMappingComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemComboBoxDisabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTextEditDisabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNsRepositoryItemPopupListEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAllRepositoryItemPopupListEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip mToolStripRelations;
        private DevExpress.XtraGrid.GridControl mGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
        private DevExpress.XtraGrid.Columns.GridColumn mColDestName;
        private DevExpress.XtraGrid.Columns.GridColumn mColSourceName;
        private DevExpress.XtraGrid.Columns.GridColumn mColFactor;
        private System.Windows.Forms.ImageList mTypeImageList;
        private Vector.PopupList.Editors.RepositoryItemPopupListEdit mRepositoryItemPopupListEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mRepositoryItemTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox mRepositoryItemImageComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mRepositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox mRepositoryItemImageComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mRepositoryItemMappingComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mRepositoryItemComboBoxDisabled;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mRepositoryItemTextEditDisabled;
        private Vector.PopupList.Editors.RepositoryItemPopupListEdit mNsRepositoryItemPopupListEdit;
        private Vector.PopupList.Editors.RepositoryItemPopupListEdit mAllRepositoryItemPopupListEdit;
        private DevExpress.XtraGrid.Columns.GridColumn mColSelect;
        private DevExpress.XtraGrid.Columns.GridColumn mColDestSymbolType;
        private DevExpress.XtraGrid.Columns.GridColumn mColEqual;
        private DevExpress.XtraGrid.Columns.GridColumn mColMultiplication;
        private DevExpress.XtraGrid.Columns.GridColumn mColSourceSymbolType;
        private DevExpress.XtraGrid.Columns.GridColumn mColAddition;
        private DevExpress.XtraGrid.Columns.GridColumn mColOffset;
        private DevExpress.XtraGrid.Columns.GridColumn mColMapping;
        private System.Windows.Forms.ToolStripButton mBtnActivateAllRelations;
        private System.Windows.Forms.ToolStripButton mBtnInsertRelation;
        private System.Windows.Forms.ToolStripButton mBtnDeleteRelations;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton mBtnFormulaAssistant;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private Vector.Common.DevExpress.XtraToolTipController mToolTipController;
        private System.Windows.Forms.ToolStripButton mBtnSearchPrevious;
        private System.Windows.Forms.ToolStripButton mBtnSearchNext;
        private System.Windows.Forms.ToolStripComboBox mComboBoxSearch;
    }
}
