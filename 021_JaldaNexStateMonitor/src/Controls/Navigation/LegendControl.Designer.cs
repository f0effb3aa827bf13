using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace JaldaNex.StateMonitor.Controls.Navigation
{
	partial class LegendControl
	{
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl mGridControlItems;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridViewItems;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditTriggAction;
        private DevExpress.XtraGrid.Columns.GridColumn colTriggCondition;
        private DevExpress.XtraGrid.Columns.GridColumn colTriggValue;
        private DevExpress.XtraGrid.Columns.GridColumn colTriggAction;
        private System.Windows.Forms.LinkLabel mLinkLabelToggleSimpleTriggerView;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit mInPlaceEditTriggValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mInPlaceEditTriggCondition;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private System.Windows.Forms.ContextMenuStrip mContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemAddVariables;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemConfig;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemCut;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemPaste;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemSimpleTriggerAction;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem mTSMItemShowSymbolMonitor;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolTip mToolTip;
        private DevExpress.XtraGrid.Columns.GridColumn colSetMarkers;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit mInPlaceEditSetMarkers;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemValueMode;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemAddNetwork;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemAddDBObjects;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemAddSignals;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemAddFrames;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemAddECUs;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemAddRawMessage;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemAddDiagnosticParameters;

        #region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JaldaNex.StateMonitor.Controls.Navigation.LegendControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.mGridControlItems = new DevExpress.XtraGrid.GridControl();
            this.mContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mTSMenuItemAddVariables = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSMenuItemAddDBObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSMenuItemAddSignals = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSMenuItemAddFrames = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSMenuItemAddECUs = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSMenuItemAddRawMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSMenuItemAddNetwork = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mTSMItemShowSymbolMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mTSMenuItemConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mTSMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSMenuItemRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mTSMenuItemSimpleTriggerAction = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSMenuItemValueMode = new System.Windows.Forms.ToolStripMenuItem();
            this.mGridViewItems = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTriggCondition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditTriggCondition = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colTriggValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditTriggValue = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colTriggAction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditTriggAction = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colSetMarkers = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditSetMarkers = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.mLinkLabelToggleSimpleTriggerView = new System.Windows.Forms.LinkLabel();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mTSMenuItemAddDiagnosticParameters = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlItems)).BeginInit();
            this.mContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditTriggCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditTriggValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditTriggAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditSetMarkers)).BeginInit();
            this.SuspendLayout();
            // 
            // mGridControlItems
            // 
            this.mGridControlItems.AllowDrop = true;
            resources.ApplyResources(this.mGridControlItems, "mGridControlItems");
            this.mGridControlItems.ContextMenuStrip = this.mContextMenuStrip;
            this.mGridControlItems.MainView = this.mGridViewItems;
            this.mGridControlItems.Name = "mGridControlItems";
            this.mGridControlItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditTriggAction,
            this.mInPlaceEditTriggValue,
            this.mInPlaceEditTriggCondition,
            this.mInPlaceEditSetMarkers});
            this.mGridControlItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridViewItems});
            // 
            // mContextMenuStrip
            // 
            this.mContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mTSMenuItemAddVariables,
            this.mTSMenuItemAddDBObjects,
            this.mTSMenuItemAddRawMessage,
            this.mTSMenuItemAddNetwork,
            this.toolStripSeparator1,
            this.mTSMItemShowSymbolMonitor,
            this.toolStripMenuItem1,
            this.mTSMenuItemConfig,
            this.toolStripMenuItem2,
            this.mTSMenuItemCut,
            this.mTSMenuItemCopy,
            this.mTSMenuItemPaste,
            this.mTSMenuItemRemove,
            this.toolStripSeparator2,
            this.mTSMenuItemSimpleTriggerAction,
            this.mTSMenuItemValueMode});
            this.mContextMenuStrip.Name = "mContextMenuStrip";
            resources.ApplyResources(this.mContextMenuStrip, "mContextMenuStrip");
            // 
            // mTSMenuItemAddVariables
            // 
            this.mTSMenuItemAddVariables.Name = "mTSMenuItemAddVariables";
            resources.ApplyResources(this.mTSMenuItemAddVariables, "mTSMenuItemAddVariables");
            // 
            // mTSMenuItemAddDBObjects
            // 
            this.mTSMenuItemAddDBObjects.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mTSMenuItemAddSignals,
            this.mTSMenuItemAddFrames,
            this.mTSMenuItemAddECUs,
            this.mTSMenuItemAddDiagnosticParameters});
            this.mTSMenuItemAddDBObjects.Name = "mTSMenuItemAddDBObjects";
            resources.ApplyResources(this.mTSMenuItemAddDBObjects, "mTSMenuItemAddDBObjects");
            // 
            // mTSMenuItemAddSignals
            // 
            this.mTSMenuItemAddSignals.Name = "mTSMenuItemAddSignals";
            resources.ApplyResources(this.mTSMenuItemAddSignals, "mTSMenuItemAddSignals");
            // 
            // mTSMenuItemAddFrames
            // 
            this.mTSMenuItemAddFrames.Name = "mTSMenuItemAddFrames";
            resources.ApplyResources(this.mTSMenuItemAddFrames, "mTSMenuItemAddFrames");
            // 
            // mTSMenuItemAddECUs
            // 
            this.mTSMenuItemAddECUs.Name = "mTSMenuItemAddECUs";
            resources.ApplyResources(this.mTSMenuItemAddECUs, "mTSMenuItemAddECUs");
            // 
            // mTSMenuItemAddRawMessage
            // 
            this.mTSMenuItemAddRawMessage.Name = "mTSMenuItemAddRawMessage";
            resources.ApplyResources(this.mTSMenuItemAddRawMessage, "mTSMenuItemAddRawMessage");
            // 
            // mTSMenuItemAddNetwork
            // 
            this.mTSMenuItemAddNetwork.Name = "mTSMenuItemAddNetwork";
            resources.ApplyResources(this.mTSMenuItemAddNetwork, "mTSMenuItemAddNetwork");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mTSMItemShowSymbolMonitor
            // 
            this.mTSMItemShowSymbolMonitor.Name = "mTSMItemShowSymbolMonitor";
            resources.ApplyResources(this.mTSMItemShowSymbolMonitor, "mTSMItemShowSymbolMonitor");
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // mTSMenuItemConfig
            // 
            this.mTSMenuItemConfig.Name = "mTSMenuItemConfig";
            resources.ApplyResources(this.mTSMenuItemConfig, "mTSMenuItemConfig");
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // mTSMenuItemCut
            // 
            this.mTSMenuItemCut.Name = "mTSMenuItemCut";
            resources.ApplyResources(this.mTSMenuItemCut, "mTSMenuItemCut");
            // 
            // mTSMenuItemCopy
            // 
            this.mTSMenuItemCopy.Name = "mTSMenuItemCopy";
            resources.ApplyResources(this.mTSMenuItemCopy, "mTSMenuItemCopy");
            // 
            // mTSMenuItemPaste
            // 
            this.mTSMenuItemPaste.Name = "mTSMenuItemPaste";
            resources.ApplyResources(this.mTSMenuItemPaste, "mTSMenuItemPaste");
            // 
            // mTSMenuItemRemove
            // 
            this.mTSMenuItemRemove.Name = "mTSMenuItemRemove";
            resources.ApplyResources(this.mTSMenuItemRemove, "mTSMenuItemRemove");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mTSMenuItemSimpleTriggerAction
            // 
            this.mTSMenuItemSimpleTriggerAction.Name = "mTSMenuItemSimpleTriggerAction";
            resources.ApplyResources(this.mTSMenuItemSimpleTriggerAction, "mTSMenuItemSimpleTriggerAction");
            this.mTSMenuItemSimpleTriggerAction.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mTSMenuItemSimpleTriggerAction_DropDownItemClicked);
            // 
            // mTSMenuItemValueMode
            // 
            this.mTSMenuItemValueMode.Name = "mTSMenuItemValueMode";
            resources.ApplyResources(this.mTSMenuItemValueMode, "mTSMenuItemValueMode");
            this.mTSMenuItemValueMode.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mTSMenuItemValueMode_DropDownItemClicked);
            // 
            // mGridViewItems
            // 
            this.mGridViewItems.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewItems.Appearance.EvenRow.BackColor")));
            this.mGridViewItems.Appearance.EvenRow.Options.UseBackColor = true;
            this.mGridViewItems.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewItems.Appearance.HideSelectionRow.BackColor")));
            this.mGridViewItems.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mGridViewItems.Appearance.HideSelectionRow.ForeColor")));
            this.mGridViewItems.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mGridViewItems.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mGridViewItems.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewItems.Appearance.HorzLine.BackColor")));
            this.mGridViewItems.Appearance.HorzLine.Options.UseBackColor = true;
            this.mGridViewItems.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewItems.Appearance.VertLine.BackColor")));
            this.mGridViewItems.Appearance.VertLine.Options.UseBackColor = true;
            this.mGridViewItems.ColumnPanelRowHeight = 30;
            this.mGridViewItems.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colValue,
            this.colTriggCondition,
            this.colTriggValue,
            this.colTriggAction,
            this.colSetMarkers});
            this.mGridViewItems.GridControl = this.mGridControlItems;
            this.mGridViewItems.Name = "mGridViewItems";
            this.mGridViewItems.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridViewItems.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridViewItems.OptionsBehavior.SmartVertScrollBar = false;
            this.mGridViewItems.OptionsCustomization.AllowColumnMoving = false;
            this.mGridViewItems.OptionsCustomization.AllowFilter = false;
            this.mGridViewItems.OptionsCustomization.AllowGroup = false;
            this.mGridViewItems.OptionsCustomization.AllowSort = false;
            this.mGridViewItems.OptionsLayout.Columns.StoreAllOptions = true;
            this.mGridViewItems.OptionsLayout.Columns.StoreAppearance = true;
            this.mGridViewItems.OptionsLayout.StoreAllOptions = true;
            this.mGridViewItems.OptionsLayout.StoreAppearance = true;
            this.mGridViewItems.OptionsMenu.EnableColumnMenu = false;
            this.mGridViewItems.OptionsMenu.EnableFooterMenu = false;
            this.mGridViewItems.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGridViewItems.OptionsSelection.MultiSelect = true;
            this.mGridViewItems.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this.mGridViewItems.OptionsView.ShowGroupPanel = false;
            this.mGridViewItems.OptionsView.ShowIndicator = false;
            this.mGridViewItems.PaintStyleName = "WindowsXP";
            this.mGridViewItems.RowHeight = 28;
            this.mGridViewItems.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.mGridViewItems.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.mGridViewItems.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mGridViewItems_CustomDrawCell);
            this.mGridViewItems.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.mGridViewItems_ColumnWidthChanged);
            this.mGridViewItems.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridViewItems_ShowingEditor);
            this.mGridViewItems.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridViewItems_FocusedRowChanged);
            this.mGridViewItems.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.mGridViewItems_FocusedColumnChanged);
            this.mGridViewItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridViewItems_KeyDown);
            this.mGridViewItems.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.mGridViewItems_MouseWheel);
            this.mGridViewItems.DoubleClick += new System.EventHandler(this.mGridViewItems_DoubleClick);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowFocus = false;
            this.colName.OptionsColumn.AllowMove = false;
            this.colName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colName.OptionsColumn.ReadOnly = true;
            // 
            // colValue
            // 
            resources.ApplyResources(this.colValue, "colValue");
            this.colValue.FieldName = "ValueText";
            this.colValue.Name = "colValue";
            this.colValue.OptionsColumn.AllowEdit = false;
            this.colValue.OptionsColumn.AllowFocus = false;
            this.colValue.OptionsColumn.AllowMove = false;
            this.colValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colValue.OptionsColumn.ReadOnly = true;
            // 
            // colTriggCondition
            // 
            resources.ApplyResources(this.colTriggCondition, "colTriggCondition");
            this.colTriggCondition.ColumnEdit = this.mInPlaceEditTriggCondition;
            this.colTriggCondition.FieldName = "SimpleTriggerCondition";
            this.colTriggCondition.Name = "colTriggCondition";
            this.colTriggCondition.OptionsColumn.AllowMove = false;
            this.colTriggCondition.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colTriggCondition.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            // 
            // mInPlaceEditTriggCondition
            // 
            resources.ApplyResources(this.mInPlaceEditTriggCondition, "mInPlaceEditTriggCondition");
            this.mInPlaceEditTriggCondition.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditTriggCondition.Buttons"))))}); 
            this.mInPlaceEditTriggCondition.ImmediatePopup = true;
            this.mInPlaceEditTriggCondition.Name = "mInPlaceEditTriggCondition";
            this.mInPlaceEditTriggCondition.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.mInPlaceEditTriggCondition.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEdit_SelectedIndexChanged);
            // 
            // colTriggValue
            // 
            resources.ApplyResources(this.colTriggValue, "colTriggValue");
            this.colTriggValue.ColumnEdit = this.mInPlaceEditTriggValue;
            this.colTriggValue.FieldName = "SimpleTriggerValue";
            this.colTriggValue.Name = "colTriggValue";
            this.colTriggValue.OptionsColumn.AllowMove = false;
            this.colTriggValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colTriggValue.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // mInPlaceEditTriggValue
            // 
            resources.ApplyResources(this.mInPlaceEditTriggValue, "mInPlaceEditTriggValue");
            this.mInPlaceEditTriggValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.mInPlaceEditTriggValue.Name = "mInPlaceEditTriggValue";
            this.mInPlaceEditTriggValue.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.mInPlaceEditTriggValue_ButtonClick);
            // 
            // colTriggAction
            // 
            resources.ApplyResources(this.colTriggAction, "colTriggAction");
            this.colTriggAction.ColumnEdit = this.mInPlaceEditTriggAction;
            this.colTriggAction.FieldName = "SimpleTriggerAction";
            this.colTriggAction.Name = "colTriggAction";
            this.colTriggAction.OptionsColumn.AllowMove = false;
            this.colTriggAction.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colTriggAction.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            // 
            // mInPlaceEditTriggAction
            // 
            resources.ApplyResources(this.mInPlaceEditTriggAction, "mInPlaceEditTriggAction");
            this.mInPlaceEditTriggAction.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditTriggAction.Buttons"))))}); 
            this.mInPlaceEditTriggAction.Name = "mInPlaceEditTriggAction";
            this.mInPlaceEditTriggAction.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.mInPlaceEditTriggAction.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEdit_SelectedIndexChanged);
            // 
            // colSetMarkers
            // 
            resources.ApplyResources(this.colSetMarkers, "colSetMarkers");
            this.colSetMarkers.ColumnEdit = this.mInPlaceEditSetMarkers;
            this.colSetMarkers.FieldName = "SetMarkers";
            this.colSetMarkers.Name = "colSetMarkers";
            this.colSetMarkers.OptionsColumn.AllowMove = false;
            this.colSetMarkers.OptionsColumn.AllowSize = false;
            this.colSetMarkers.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colSetMarkers.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            // 
            // mInPlaceEditSetMarkers
            // 
            resources.ApplyResources(this.mInPlaceEditSetMarkers, "mInPlaceEditSetMarkers");
            this.mInPlaceEditSetMarkers.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mInPlaceEditSetMarkers.Buttons"))), resources.GetString("mInPlaceEditSetMarkers.Buttons1"), ((int)(resources.GetObject("mInPlaceEditSetMarkers.Buttons2"))), ((bool)(resources.GetObject("mInPlaceEditSetMarkers.Buttons3"))), ((bool)(resources.GetObject("mInPlaceEditSetMarkers.Buttons4"))), ((bool)(resources.GetObject("mInPlaceEditSetMarkers.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("mInPlaceEditSetMarkers.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("mInPlaceEditSetMarkers.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("mInPlaceEditSetMarkers.Buttons8"), resources.GetObject("mInPlaceEditSetMarkers.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("mInPlaceEditSetMarkers.Buttons10"))), ((bool)(resources.GetObject("mInPlaceEditSetMarkers.Buttons11"))))});
            this.mInPlaceEditSetMarkers.HideSelection = false;
            this.mInPlaceEditSetMarkers.Name = "mInPlaceEditSetMarkers";
            this.mInPlaceEditSetMarkers.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.mInPlaceEditSetMarkers.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.mInPlaceEditSetMarkers_ButtonClick);
            // 
            // mLinkLabelToggleSimpleTriggerView
            // 
            resources.ApplyResources(this.mLinkLabelToggleSimpleTriggerView, "mLinkLabelToggleSimpleTriggerView");
            this.mLinkLabelToggleSimpleTriggerView.BackColor = System.Drawing.Color.Transparent;
            this.mLinkLabelToggleSimpleTriggerView.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.mLinkLabelToggleSimpleTriggerView.Name = "mLinkLabelToggleSimpleTriggerView";
            this.mLinkLabelToggleSimpleTriggerView.TabStop = true;
            this.mToolTip.SetToolTip(this.mLinkLabelToggleSimpleTriggerView, resources.GetString("mLinkLabelToggleSimpleTriggerView.ToolTip"));
            this.mLinkLabelToggleSimpleTriggerView.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mLinkLabelToggleSimpleTriggerView_LinkClicked);
            // 
            // mTSMenuItemAddDiagnosticParameters
            // 
            this.mTSMenuItemAddDiagnosticParameters.Name = "mTSMenuItemAddDiagnosticParameters";
            resources.ApplyResources(this.mTSMenuItemAddDiagnosticParameters, "mTSMenuItemAddDiagnosticParameters");
            // 
            // LegendControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mGridControlItems);
            this.Controls.Add(this.mLinkLabelToggleSimpleTriggerView);
            this.Name = "LegendControl";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.LegendControl_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlItems)).EndInit();
            this.mContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditTriggCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditTriggValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditTriggAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditSetMarkers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion
    }
}
