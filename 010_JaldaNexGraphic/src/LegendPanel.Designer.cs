namespace JaldaNex.Graphic
{
    public partial class LegendPanel : System.Windows.Forms.UserControl, JaldaNex.Graphic.GroupingHelper.IGroupingPresenterListHost
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LegendPanel));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.mGraphicLegendGridControl = new DevExpress.XtraGrid.GridControl();
            this.mContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            this.mMenuItemAddFunctionBusValues = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemAddSignals = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemAddMOSTSignals = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemAddVariables = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemAddSysVar = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemAddDiagParams = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemUserDefinedSignals = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemCANSignals = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemJ1939ParmGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mMenuItemChangeValue = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripSeparatorChangeValue = new System.Windows.Forms.ToolStripSeparator();
            this.mMenuItemConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mMenuItemConnectionType = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemLine = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemSteps = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemDots = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemSamples = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemShowSamples = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mMenuItemPoint = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemSquare = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemCircle = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemTriangleUp = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemTriangleDown = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemPlus = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemCross = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemPhys = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemRaw = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemJ1939Indicator = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripSeparatorTypes = new System.Windows.Forms.ToolStripSeparator();
            this.mMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mMenuItemRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripSeparatorRemove = new System.Windows.Forms.ToolStripSeparator();
            this.mMenuItemCommonAxis = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemYAxisPosition = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemUseAsXAxis = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mGraphicLegendGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mColActivate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepItemCheckEditActivate = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.mColColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepItemColorEdit = new Graphic.GroupingHelper.RepositoryItemSquareColorEdit();
            this.mColName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepItemMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.mColY = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColDy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColBin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColHex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColDiffSignals = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColMin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColMax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColXOffset = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mColGroupOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mRepItemImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.mImageCollectionXSignal = new DevExpress.Utils.ImageCollection();
            this.mTbTimeInfo0 = new System.Windows.Forms.TextBox();
            this.mErrorProvider = new System.Windows.Forms.ErrorProvider();
            this.mPanelTimeInfoWithFreePlace = new System.Windows.Forms.Panel();
            this.mPanelTimeInfo = new System.Windows.Forms.Panel();
            this.mTbTimeInfo6 = new System.Windows.Forms.TextBox();
            this.mTbTimeInfo5 = new System.Windows.Forms.TextBox();
            this.mTbTimeInfo4 = new System.Windows.Forms.TextBox();
            this.mTbTimeInfo3 = new System.Windows.Forms.TextBox();
            this.mTbTimeInfo2 = new System.Windows.Forms.TextBox();
            this.mTbTimeInfo1 = new System.Windows.Forms.TextBox();
            this.mLbTimeInfoSpace = new System.Windows.Forms.Label();
            this.mLbTimeSignalColor = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mGraphicLegendGridControl)).BeginInit();
            this.mContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGraphicLegendGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepItemCheckEditActivate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepItemColorEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepItemMemoEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepItemTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepItemImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mImageCollectionXSignal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
            this.mPanelTimeInfoWithFreePlace.SuspendLayout();
            this.mPanelTimeInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // mGraphicLegendGridControl
            // 
            resources.ApplyResources(this.mGraphicLegendGridControl, "mGraphicLegendGridControl");
            this.mGraphicLegendGridControl.AllowDrop = true;
            this.mGraphicLegendGridControl.ContextMenuStrip = this.mContextMenuStrip;
            this.mGraphicLegendGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("mGraphicLegendGridControl.EmbeddedNavigator.AccessibleDescription");
            this.mGraphicLegendGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("mGraphicLegendGridControl.EmbeddedNavigator.AccessibleName");
            this.mGraphicLegendGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("mGraphicLegendGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.mGraphicLegendGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mGraphicLegendGridControl.EmbeddedNavigator.Anchor")));
            this.mGraphicLegendGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mGraphicLegendGridControl.EmbeddedNavigator.BackgroundImage")));
            this.mGraphicLegendGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("mGraphicLegendGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.mGraphicLegendGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mGraphicLegendGridControl.EmbeddedNavigator.ImeMode")));
            this.mGraphicLegendGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("mGraphicLegendGridControl.EmbeddedNavigator.MaximumSize")));
            this.mGraphicLegendGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("mGraphicLegendGridControl.EmbeddedNavigator.TextLocation")));
            this.mGraphicLegendGridControl.EmbeddedNavigator.ToolTip = resources.GetString("mGraphicLegendGridControl.EmbeddedNavigator.ToolTip");
            this.mGraphicLegendGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("mGraphicLegendGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.mGraphicLegendGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("mGraphicLegendGridControl.EmbeddedNavigator.ToolTipTitle");
            this.mErrorProvider.SetError(this.mGraphicLegendGridControl, resources.GetString("mGraphicLegendGridControl.Error"));
            this.mErrorProvider.SetIconAlignment(this.mGraphicLegendGridControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mGraphicLegendGridControl.IconAlignment"))));
            this.mErrorProvider.SetIconPadding(this.mGraphicLegendGridControl, ((int)(resources.GetObject("mGraphicLegendGridControl.IconPadding"))));
            gridLevelNode1.RelationName = "Level1";
            this.mGraphicLegendGridControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.mGraphicLegendGridControl.MainView = this.mGraphicLegendGridView;
            this.mGraphicLegendGridControl.Name = "mGraphicLegendGridControl";
            this.mGraphicLegendGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mRepItemCheckEditActivate,
            this.mRepItemColorEdit,
            this.mRepItemMemoEdit,
            this.mRepItemTextEdit,
            this.mRepItemImageComboBox});
            this.mGraphicLegendGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGraphicLegendGridView});
            this.mGraphicLegendGridControl.Load += new System.EventHandler(this.mGraphicLegendGridControl_Load);
            this.mGraphicLegendGridControl.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.mGraphicLegendGridControl_ProcessGridKey);
            this.mGraphicLegendGridControl.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.mGraphicLegendGridControl_EditorKeyDown);
            this.mGraphicLegendGridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.mGraphicLegendGridControl_DragDrop);
            this.mGraphicLegendGridControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.mGraphicLegendGridControl_DragEnter);
            this.mGraphicLegendGridControl.DragOver += new System.Windows.Forms.DragEventHandler(this.mGraphicLegendGridControl_DragOver);
            this.mGraphicLegendGridControl.DragLeave += new System.EventHandler(this.mGraphicLegendGridControl_DragLeave);
            this.mGraphicLegendGridControl.Paint += new System.Windows.Forms.PaintEventHandler(this.mGraphicLegendGridControl_Paint);
            this.mGraphicLegendGridControl.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.mGraphicLegendGridControl_QueryContinueDrag);
            this.mGraphicLegendGridControl.DoubleClick += new System.EventHandler(this.mGraphicLegendGridControl_DoubleClick);
            this.mGraphicLegendGridControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGraphicLegendGridControl_MouseDown);
            this.mGraphicLegendGridControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mGraphicLegendGridControl_MouseMove);
            this.mGraphicLegendGridControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mGraphicLegendGridControl_MouseUp);
            // 
            // mContextMenuStrip
            // 
            resources.ApplyResources(this.mContextMenuStrip, "mContextMenuStrip");
            this.mErrorProvider.SetError(this.mContextMenuStrip, resources.GetString("mContextMenuStrip.Error"));
            this.mErrorProvider.SetIconAlignment(this.mContextMenuStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mContextMenuStrip.IconAlignment"))));
            this.mErrorProvider.SetIconPadding(this.mContextMenuStrip, ((int)(resources.GetObject("mContextMenuStrip.IconPadding"))));
            this.mContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemAddFunctionBusValues,
            this.mMenuItemAddSignals,
            this.mMenuItemAddMOSTSignals,
            this.mMenuItemAddVariables,
            this.mMenuItemAddSysVar,
            this.mMenuItemAddDiagParams,
            this.mMenuItemUserDefinedSignals,
            this.toolStripSeparator1,
            this.mMenuItemChangeValue,
            this.mToolStripSeparatorChangeValue,
            this.mMenuItemConfiguration,
            this.toolStripSeparator3,
            this.mMenuItemConnectionType,
            this.mMenuItemSamples,
            this.mMenuItemDisplay,
            this.mMenuItemJ1939Indicator,
            this.mToolStripSeparatorTypes,
            this.mMenuItemCut,
            this.mMenuItemCopy,
            this.mMenuItemPaste,
            this.toolStripSeparator6,
            this.mMenuItemRemove,
            this.mToolStripSeparatorRemove,
            this.mMenuItemCommonAxis,
            this.mMenuItemYAxisPosition,
            this.mMenuItemUseAsXAxis,
            this.mMenuItemSelectAll});
            this.mContextMenuStrip.Name = "mContextMenuStrip";
            this.mContextMenuStrip.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.mContextMenuStrip_Closed);
            this.mContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mContextMenuStrip_Opening);
            // 
            // mMenuItemAddFunctionBusValues
            // 
            resources.ApplyResources(this.mMenuItemAddFunctionBusValues, "mMenuItemAddFunctionBusValues");
            this.mMenuItemAddFunctionBusValues.Name = "mMenuItemAddFunctionBusValues";
            this.mMenuItemAddFunctionBusValues.Click += new System.EventHandler(this.mMenuItemAddFunctionBusValues_Click);
            // 
            // mMenuItemAddSignals
            // 
            resources.ApplyResources(this.mMenuItemAddSignals, "mMenuItemAddSignals");
            this.mMenuItemAddSignals.Name = "mMenuItemAddSignals";
            this.mMenuItemAddSignals.Click += new System.EventHandler(this.mMenuItemAddSignals_Click);
            // 
            // mMenuItemAddMOSTSignals
            // 
            resources.ApplyResources(this.mMenuItemAddMOSTSignals, "mMenuItemAddMOSTSignals");
            this.mMenuItemAddMOSTSignals.Name = "mMenuItemAddMOSTSignals";
            this.mMenuItemAddMOSTSignals.Click += new System.EventHandler(this.mMenuItemAddMOSTSignals_Click);
            // 
            // mMenuItemAddVariables
            // 
            resources.ApplyResources(this.mMenuItemAddVariables, "mMenuItemAddVariables");
            this.mMenuItemAddVariables.Name = "mMenuItemAddVariables";
            this.mMenuItemAddVariables.Click += new System.EventHandler(this.mMenuItemAddVariables_Click);
            // 
            // mMenuItemAddSysVar
            // 
            resources.ApplyResources(this.mMenuItemAddSysVar, "mMenuItemAddSysVar");
            this.mMenuItemAddSysVar.Name = "mMenuItemAddSysVar";
            this.mMenuItemAddSysVar.Click += new System.EventHandler(this.mMenuItemAddSysVar_Click);
            // 
            // mMenuItemAddDiagParams
            // 
            resources.ApplyResources(this.mMenuItemAddDiagParams, "mMenuItemAddDiagParams");
            this.mMenuItemAddDiagParams.Name = "mMenuItemAddDiagParams";
            this.mMenuItemAddDiagParams.Click += new System.EventHandler(this.mMenuItemAddDiagParams_Click);
            // 
            // mMenuItemUserDefinedSignals
            // 
            resources.ApplyResources(this.mMenuItemUserDefinedSignals, "mMenuItemUserDefinedSignals");
            this.mMenuItemUserDefinedSignals.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemCANSignals,
            this.mMenuItemJ1939ParmGroup,
            this.mMenuItemEdit});
            this.mMenuItemUserDefinedSignals.Name = "mMenuItemUserDefinedSignals";
            // 
            // mMenuItemCANSignals
            // 
            resources.ApplyResources(this.mMenuItemCANSignals, "mMenuItemCANSignals");
            this.mMenuItemCANSignals.Name = "mMenuItemCANSignals";
            this.mMenuItemCANSignals.Click += new System.EventHandler(this.mMenuItemCANSignals_Click);
            // 
            // mMenuItemJ1939ParmGroup
            // 
            resources.ApplyResources(this.mMenuItemJ1939ParmGroup, "mMenuItemJ1939ParmGroup");
            this.mMenuItemJ1939ParmGroup.Name = "mMenuItemJ1939ParmGroup";
            this.mMenuItemJ1939ParmGroup.Click += new System.EventHandler(this.mMenuItemJ1939ParmGroup_Click);
            // 
            // mMenuItemEdit
            // 
            resources.ApplyResources(this.mMenuItemEdit, "mMenuItemEdit");
            this.mMenuItemEdit.Name = "mMenuItemEdit";
            this.mMenuItemEdit.Click += new System.EventHandler(this.mMenuItemEdit_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // mMenuItemChangeValue
            // 
            resources.ApplyResources(this.mMenuItemChangeValue, "mMenuItemChangeValue");
            this.mMenuItemChangeValue.Name = "mMenuItemChangeValue";
            this.mMenuItemChangeValue.Click += new System.EventHandler(this.mMenuItemChangeValue_Click);
            // 
            // mToolStripSeparatorChangeValue
            // 
            resources.ApplyResources(this.mToolStripSeparatorChangeValue, "mToolStripSeparatorChangeValue");
            this.mToolStripSeparatorChangeValue.Name = "mToolStripSeparatorChangeValue";
            // 
            // mMenuItemConfiguration
            // 
            resources.ApplyResources(this.mMenuItemConfiguration, "mMenuItemConfiguration");
            this.mMenuItemConfiguration.Name = "mMenuItemConfiguration";
            this.mMenuItemConfiguration.Click += new System.EventHandler(this.mMenuItemConfiguration_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // mMenuItemConnectionType
            // 
            resources.ApplyResources(this.mMenuItemConnectionType, "mMenuItemConnectionType");
            this.mMenuItemConnectionType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemLine,
            this.mMenuItemSteps,
            this.mMenuItemDots,
            this.mMenuItemHorizontal});
            this.mMenuItemConnectionType.Name = "mMenuItemConnectionType";
            // 
            // mMenuItemLine
            // 
            resources.ApplyResources(this.mMenuItemLine, "mMenuItemLine");
            this.mMenuItemLine.Image = global::JaldaNex.Graphic.Properties.Resources.ConnectionTypeLine;
            this.mMenuItemLine.Name = "mMenuItemLine";
            this.mMenuItemLine.Click += new System.EventHandler(this.mMenuItemLine_Click);
            // 
            // mMenuItemSteps
            // 
            resources.ApplyResources(this.mMenuItemSteps, "mMenuItemSteps");
            this.mMenuItemSteps.Image = global::JaldaNex.Graphic.Properties.Resources.ConnectionTypeSteps;
            this.mMenuItemSteps.Name = "mMenuItemSteps";
            this.mMenuItemSteps.Click += new System.EventHandler(this.mMenuItemSteps_Click);
            // 
            // mMenuItemDots
            // 
            resources.ApplyResources(this.mMenuItemDots, "mMenuItemDots");
            this.mMenuItemDots.Image = global::JaldaNex.Graphic.Properties.Resources.ConnectionTypeDots;
            this.mMenuItemDots.Name = "mMenuItemDots";
            this.mMenuItemDots.Click += new System.EventHandler(this.mMenuItemDots_Click);
            // 
            // mMenuItemHorizontal
            // 
            resources.ApplyResources(this.mMenuItemHorizontal, "mMenuItemHorizontal");
            this.mMenuItemHorizontal.Image = global::JaldaNex.Graphic.Properties.Resources.ConnectionTypeHorizontal;
            this.mMenuItemHorizontal.Name = "mMenuItemHorizontal";
            this.mMenuItemHorizontal.Click += new System.EventHandler(this.mMenuItemHorizontal_Click);
            // 
            // mMenuItemSamples
            // 
            resources.ApplyResources(this.mMenuItemSamples, "mMenuItemSamples");
            this.mMenuItemSamples.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemShowSamples,
            this.toolStripSeparator2,
            this.mMenuItemPoint,
            this.mMenuItemSquare,
            this.mMenuItemCircle,
            this.mMenuItemTriangleUp,
            this.mMenuItemTriangleDown,
            this.mMenuItemPlus,
            this.mMenuItemCross});
            this.mMenuItemSamples.Name = "mMenuItemSamples";
            // 
            // mMenuItemShowSamples
            // 
            resources.ApplyResources(this.mMenuItemShowSamples, "mMenuItemShowSamples");
            this.mMenuItemShowSamples.Name = "mMenuItemShowSamples";
            this.mMenuItemShowSamples.Click += new System.EventHandler(this.mMenuItemShowSamples_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // mMenuItemPoint
            // 
            resources.ApplyResources(this.mMenuItemPoint, "mMenuItemPoint");
            this.mMenuItemPoint.Image = global::JaldaNex.Graphic.Properties.Resources.SamplesPoint;
            this.mMenuItemPoint.Name = "mMenuItemPoint";
            this.mMenuItemPoint.Click += new System.EventHandler(this.mMenuItemPoint_Click);
            // 
            // mMenuItemSquare
            // 
            resources.ApplyResources(this.mMenuItemSquare, "mMenuItemSquare");
            this.mMenuItemSquare.Image = global::JaldaNex.Graphic.Properties.Resources.SamplesSquare;
            this.mMenuItemSquare.Name = "mMenuItemSquare";
            this.mMenuItemSquare.Click += new System.EventHandler(this.mMenuItemSquare_Click);
            // 
            // mMenuItemCircle
            // 
            resources.ApplyResources(this.mMenuItemCircle, "mMenuItemCircle");
            this.mMenuItemCircle.Image = global::JaldaNex.Graphic.Properties.Resources.SamplesCircle;
            this.mMenuItemCircle.Name = "mMenuItemCircle";
            this.mMenuItemCircle.Click += new System.EventHandler(this.mMenuItemCircle_Click);
            // 
            // mMenuItemTriangleUp
            // 
            resources.ApplyResources(this.mMenuItemTriangleUp, "mMenuItemTriangleUp");
            this.mMenuItemTriangleUp.Image = global::JaldaNex.Graphic.Properties.Resources.SamplesTriangleUp;
            this.mMenuItemTriangleUp.Name = "mMenuItemTriangleUp";
            this.mMenuItemTriangleUp.Click += new System.EventHandler(this.mMenuItemTriangleUp_Click);
            // 
            // mMenuItemTriangleDown
            // 
            resources.ApplyResources(this.mMenuItemTriangleDown, "mMenuItemTriangleDown");
            this.mMenuItemTriangleDown.Image = global::JaldaNex.Graphic.Properties.Resources.SamplesTriangleDown;
            this.mMenuItemTriangleDown.Name = "mMenuItemTriangleDown";
            this.mMenuItemTriangleDown.Click += new System.EventHandler(this.mMenuItemTriangleDown_Click);
            // 
            // mMenuItemPlus
            // 
            resources.ApplyResources(this.mMenuItemPlus, "mMenuItemPlus");
            this.mMenuItemPlus.Image = global::JaldaNex.Graphic.Properties.Resources.SamplesPlus;
            this.mMenuItemPlus.Name = "mMenuItemPlus";
            this.mMenuItemPlus.Click += new System.EventHandler(this.mMenuItemPlus_Click);
            // 
            // mMenuItemCross
            // 
            resources.ApplyResources(this.mMenuItemCross, "mMenuItemCross");
            this.mMenuItemCross.Image = global::JaldaNex.Graphic.Properties.Resources.SamplesCross;
            this.mMenuItemCross.Name = "mMenuItemCross";
            this.mMenuItemCross.Click += new System.EventHandler(this.mMenuItemCross_Click);
            // 
            // mMenuItemDisplay
            // 
            resources.ApplyResources(this.mMenuItemDisplay, "mMenuItemDisplay");
            this.mMenuItemDisplay.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemPhys,
            this.mMenuItemRaw});
            this.mMenuItemDisplay.Name = "mMenuItemDisplay";
            // 
            // mMenuItemPhys
            // 
            resources.ApplyResources(this.mMenuItemPhys, "mMenuItemPhys");
            this.mMenuItemPhys.Name = "mMenuItemPhys";
            this.mMenuItemPhys.Click += new System.EventHandler(this.mMenuItemPhys_Click);
            // 
            // mMenuItemRaw
            // 
            resources.ApplyResources(this.mMenuItemRaw, "mMenuItemRaw");
            this.mMenuItemRaw.Name = "mMenuItemRaw";
            this.mMenuItemRaw.Click += new System.EventHandler(this.mMenuItemRaw_Click);
            // 
            // mMenuItemJ1939Indicator
            // 
            resources.ApplyResources(this.mMenuItemJ1939Indicator, "mMenuItemJ1939Indicator");
            this.mMenuItemJ1939Indicator.Name = "mMenuItemJ1939Indicator";
            this.mMenuItemJ1939Indicator.Click += new System.EventHandler(this.mMenuItemJ1939Indicator_Click);
            // 
            // mToolStripSeparatorTypes
            // 
            resources.ApplyResources(this.mToolStripSeparatorTypes, "mToolStripSeparatorTypes");
            this.mToolStripSeparatorTypes.Name = "mToolStripSeparatorTypes";
            // 
            // mMenuItemCut
            // 
            resources.ApplyResources(this.mMenuItemCut, "mMenuItemCut");
            this.mMenuItemCut.Name = "mMenuItemCut";
            this.mMenuItemCut.Click += new System.EventHandler(this.mMenuItemCut_Click);
            // 
            // mMenuItemCopy
            // 
            resources.ApplyResources(this.mMenuItemCopy, "mMenuItemCopy");
            this.mMenuItemCopy.Name = "mMenuItemCopy";
            this.mMenuItemCopy.Click += new System.EventHandler(this.mMenuItemCopy_Click);
            // 
            // mMenuItemPaste
            // 
            resources.ApplyResources(this.mMenuItemPaste, "mMenuItemPaste");
            this.mMenuItemPaste.Name = "mMenuItemPaste";
            this.mMenuItemPaste.Click += new System.EventHandler(this.mMenuItemPaste_Click);
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // mMenuItemRemove
            // 
            resources.ApplyResources(this.mMenuItemRemove, "mMenuItemRemove");
            this.mMenuItemRemove.Name = "mMenuItemRemove";
            this.mMenuItemRemove.Click += new System.EventHandler(this.mMenuItemRemove_Click);
            // 
            // mToolStripSeparatorRemove
            // 
            resources.ApplyResources(this.mToolStripSeparatorRemove, "mToolStripSeparatorRemove");
            this.mToolStripSeparatorRemove.Name = "mToolStripSeparatorRemove";
            // 
            // mMenuItemCommonAxis
            // 
            resources.ApplyResources(this.mMenuItemCommonAxis, "mMenuItemCommonAxis");
            this.mMenuItemCommonAxis.Name = "mMenuItemCommonAxis";
            this.mMenuItemCommonAxis.Click += new System.EventHandler(this.mMenuItemCommonAxis_Click);
            // 
            // mMenuItemYAxisPosition
            // 
            resources.ApplyResources(this.mMenuItemYAxisPosition, "mMenuItemYAxisPosition");
            this.mMenuItemYAxisPosition.Name = "mMenuItemYAxisPosition";
            this.mMenuItemYAxisPosition.Click += new System.EventHandler(this.mMenuItemYAxisPosition_Click);
            // 
            // mMenuItemUseAsXAxis
            // 
            resources.ApplyResources(this.mMenuItemUseAsXAxis, "mMenuItemUseAsXAxis");
            this.mMenuItemUseAsXAxis.Name = "mMenuItemUseAsXAxis";
            this.mMenuItemUseAsXAxis.Click += new System.EventHandler(this.mMenuItemUseAsXAxis_Click);
            // 
            // mMenuItemSelectAll
            // 
            resources.ApplyResources(this.mMenuItemSelectAll, "mMenuItemSelectAll");
            this.mMenuItemSelectAll.Name = "mMenuItemSelectAll";
            this.mMenuItemSelectAll.Click += new System.EventHandler(this.mMenuItemSelectAll_Click);
            // 
            // mGraphicLegendGridView
            // 
            this.mGraphicLegendGridView.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("mGraphicLegendGridView.Appearance.Empty.BackColor")));
            this.mGraphicLegendGridView.Appearance.Empty.FontSizeDelta = ((int)(resources.GetObject("mGraphicLegendGridView.Appearance.Empty.FontSizeDelta")));
            this.mGraphicLegendGridView.Appearance.Empty.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("mGraphicLegendGridView.Appearance.Empty.FontStyleDelta")));
            this.mGraphicLegendGridView.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGraphicLegendGridView.Appearance.Empty.GradientMode")));
            this.mGraphicLegendGridView.Appearance.Empty.Image = ((System.Drawing.Image)(resources.GetObject("mGraphicLegendGridView.Appearance.Empty.Image")));
            this.mGraphicLegendGridView.Appearance.Empty.Options.UseBackColor = true;
            this.mGraphicLegendGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.mGraphicLegendGridView, "mGraphicLegendGridView");
            this.mGraphicLegendGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mColActivate,
            this.mColColor,
            this.mColName,
            this.mColY,
            this.mColDy,
            this.mColBin,
            this.mColHex,
            this.mColDiffSignals,
            this.mColMin,
            this.mColMax,
            this.mColFullName,
            this.mColXOffset,
            this.mColOrder,
            this.mColGroupOrder});
            this.mGraphicLegendGridView.GridControl = this.mGraphicLegendGridControl;
            this.mGraphicLegendGridView.Name = "mGraphicLegendGridView";
            this.mGraphicLegendGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.mGraphicLegendGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGraphicLegendGridView.OptionsCustomization.AllowFilter = false;
            this.mGraphicLegendGridView.OptionsCustomization.AllowGroup = false;
            this.mGraphicLegendGridView.OptionsCustomization.AllowSort = false;
            this.mGraphicLegendGridView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.mGraphicLegendGridView.OptionsFilter.AllowFilterEditor = false;
            this.mGraphicLegendGridView.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.mGraphicLegendGridView.OptionsFilter.AllowMRUFilterList = false;
            this.mGraphicLegendGridView.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.mGraphicLegendGridView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.mGraphicLegendGridView.OptionsFilter.ShowAllTableValuesInCheckedFilterPopup = false;
            this.mGraphicLegendGridView.OptionsFind.AllowFindPanel = false;
            this.mGraphicLegendGridView.OptionsMenu.EnableFooterMenu = false;
            this.mGraphicLegendGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGraphicLegendGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.mGraphicLegendGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.mGraphicLegendGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.mGraphicLegendGridView.OptionsNavigation.UseTabKey = false;
            this.mGraphicLegendGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.mGraphicLegendGridView.OptionsSelection.MultiSelect = true;
            this.mGraphicLegendGridView.OptionsView.ColumnAutoWidth = false;
            this.mGraphicLegendGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.mGraphicLegendGridView.OptionsView.RowAutoHeight = true;
            this.mGraphicLegendGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGraphicLegendGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.mGraphicLegendGridView.OptionsView.ShowGroupPanel = false;
            this.mGraphicLegendGridView.PaintStyleName = "WindowsXP";
            this.mGraphicLegendGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.mColOrder, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.mColGroupOrder, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.mGraphicLegendGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.mGraphicLegendGridView_DragObjectOver);
            this.mGraphicLegendGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mGraphicLegendGridView_CustomDrawCell);
            this.mGraphicLegendGridView.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.mGraphicLegendGridView_CustomDrawGroupRow);
            this.mGraphicLegendGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mGraphicLegendGridView_CustomRowCellEdit);
            this.mGraphicLegendGridView.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mGraphicLegendGridView_CustomRowCellEditForEditing);
            this.mGraphicLegendGridView.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.mGraphicLegendGridView_ColumnWidthChanged);
            this.mGraphicLegendGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.mGraphicLegendGridView_PopupMenuShowing);
            this.mGraphicLegendGridView.GroupRowCollapsing += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.mGraphicLegendGridView_GroupRowCollapsing);
            this.mGraphicLegendGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.mGraphicLegendGridView_SelectionChanged);
            this.mGraphicLegendGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGraphicLegendGridView_ShowingEditor);
            this.mGraphicLegendGridView.HiddenEditor += new System.EventHandler(this.mGraphicLegendGridView_HiddenEditor);
            this.mGraphicLegendGridView.ShownEditor += new System.EventHandler(this.mGraphicLegendGridView_ShownEditor);
            this.mGraphicLegendGridView.EndGrouping += new System.EventHandler(this.mGraphicLegendGridView_EndGrouping);
            this.mGraphicLegendGridView.ColumnPositionChanged += new System.EventHandler(this.mGraphicLegendGridView_ColumnPositionChanged);
            this.mGraphicLegendGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGraphicLegendGridView_FocusedRowChanged);
            this.mGraphicLegendGridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.mGraphicLegendGridView_FocusedColumnChanged);
            this.mGraphicLegendGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.mGraphicLegendGridView_CellValueChanged);
            this.mGraphicLegendGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.mGraphicLegendGridView_CustomColumnDisplayText);
            this.mGraphicLegendGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGraphicLegendGridView_MouseDown);
            this.mGraphicLegendGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mGraphicLegendGridView_MouseUp);
            this.mGraphicLegendGridView.LostFocus += new System.EventHandler(this.mGraphicLegendGridView_LostFocus);
            this.mGraphicLegendGridView.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.mGraphicLegendGridView_InvalidValueException);
            // 
            // mColActivate
            // 
            resources.ApplyResources(this.mColActivate, "mColActivate");
            this.mColActivate.ColumnEdit = this.mRepItemCheckEditActivate;
            this.mColActivate.FieldName = "IsActive";
            this.mColActivate.MaxWidth = 20;
            this.mColActivate.Name = "mColActivate";
            this.mColActivate.OptionsColumn.AllowMove = false;
            this.mColActivate.OptionsColumn.AllowShowHide = false;
            this.mColActivate.OptionsColumn.ShowCaption = false;
            // 
            // mRepItemCheckEditActivate
            // 
            resources.ApplyResources(this.mRepItemCheckEditActivate, "mRepItemCheckEditActivate");
            this.mRepItemCheckEditActivate.Name = "mRepItemCheckEditActivate";
            this.mRepItemCheckEditActivate.EditValueChanged += new System.EventHandler(this.mRepItemCheckEditActivate_EditValueChanged);
            // 
            // mColColor
            // 
            resources.ApplyResources(this.mColColor, "mColColor");
            this.mColColor.ColumnEdit = this.mRepItemColorEdit;
            this.mColColor.FieldName = "DisplayColor";
            this.mColColor.MaxWidth = 38;
            this.mColColor.MinWidth = 25;
            this.mColColor.Name = "mColColor";
            this.mColColor.OptionsColumn.AllowMove = false;
            this.mColColor.OptionsColumn.AllowShowHide = false;
            this.mColColor.OptionsColumn.ShowCaption = false;
            // 
            // mRepItemColorEdit
            // 
            resources.ApplyResources(this.mRepItemColorEdit, "mRepItemColorEdit");
            this.mRepItemColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepItemColorEdit.Buttons"))))});
            this.mRepItemColorEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("mRepItemColorEdit.Mask.AutoComplete")));
            this.mRepItemColorEdit.Mask.BeepOnError = ((bool)(resources.GetObject("mRepItemColorEdit.Mask.BeepOnError")));
            this.mRepItemColorEdit.Mask.EditMask = resources.GetString("mRepItemColorEdit.Mask.EditMask");
            this.mRepItemColorEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("mRepItemColorEdit.Mask.IgnoreMaskBlank")));
            this.mRepItemColorEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("mRepItemColorEdit.Mask.MaskType")));
            this.mRepItemColorEdit.Mask.PlaceHolder = ((char)(resources.GetObject("mRepItemColorEdit.Mask.PlaceHolder")));
            this.mRepItemColorEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("mRepItemColorEdit.Mask.SaveLiteral")));
            this.mRepItemColorEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("mRepItemColorEdit.Mask.ShowPlaceHolders")));
            this.mRepItemColorEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("mRepItemColorEdit.Mask.UseMaskAsDisplayFormat")));
            this.mRepItemColorEdit.Name = "mRepItemColorEdit";
            this.mRepItemColorEdit.EditValueChanged += new System.EventHandler(this.mRepItemColorEdit_EditValueChanged);
            // 
            // mColName
            // 
            resources.ApplyResources(this.mColName, "mColName");
            this.mColName.ColumnEdit = this.mRepItemMemoEdit;
            this.mColName.FieldName = "Name";
            this.mColName.MinWidth = 50;
            this.mColName.Name = "mColName";
            this.mColName.OptionsColumn.AllowMove = false;
            this.mColName.OptionsColumn.AllowShowHide = false;
            // 
            // mRepItemMemoEdit
            // 
            resources.ApplyResources(this.mRepItemMemoEdit, "mRepItemMemoEdit");
            this.mRepItemMemoEdit.Name = "mRepItemMemoEdit";
            // 
            // mColY
            // 
            resources.ApplyResources(this.mColY, "mColY");
            this.mColY.FieldName = "YString";
            this.mColY.Name = "mColY";
            this.mColY.OptionsColumn.AllowEdit = false;
            this.mColY.OptionsColumn.ReadOnly = true;
            // 
            // mColDy
            // 
            resources.ApplyResources(this.mColDy, "mColDy");
            this.mColDy.FieldName = "DYString";
            this.mColDy.Name = "mColDy";
            this.mColDy.OptionsColumn.AllowEdit = false;
            this.mColDy.OptionsColumn.ReadOnly = true;
            // 
            // mColBin
            // 
            resources.ApplyResources(this.mColBin, "mColBin");
            this.mColBin.FieldName = "BinValue";
            this.mColBin.MinWidth = 22;
            this.mColBin.Name = "mColBin";
            this.mColBin.OptionsColumn.AllowEdit = false;
            this.mColBin.OptionsColumn.ReadOnly = true;
            // 
            // mColHex
            // 
            resources.ApplyResources(this.mColHex, "mColHex");
            this.mColHex.FieldName = "HexValue";
            this.mColHex.MinWidth = 27;
            this.mColHex.Name = "mColHex";
            this.mColHex.OptionsColumn.AllowEdit = false;
            this.mColHex.OptionsColumn.ReadOnly = true;
            // 
            // mColDiffSignals
            // 
            resources.ApplyResources(this.mColDiffSignals, "mColDiffSignals");
            this.mColDiffSignals.FieldName = "YDiff";
            this.mColDiffSignals.MinWidth = 30;
            this.mColDiffSignals.Name = "mColDiffSignals";
            this.mColDiffSignals.OptionsColumn.AllowEdit = false;
            this.mColDiffSignals.OptionsColumn.ReadOnly = true;
            // 
            // mColMin
            // 
            resources.ApplyResources(this.mColMin, "mColMin");
            this.mColMin.FieldName = "Min";
            this.mColMin.MinWidth = 40;
            this.mColMin.Name = "mColMin";
            this.mColMin.OptionsColumn.AllowEdit = false;
            this.mColMin.OptionsColumn.ReadOnly = true;
            // 
            // mColMax
            // 
            resources.ApplyResources(this.mColMax, "mColMax");
            this.mColMax.FieldName = "Max";
            this.mColMax.MinWidth = 40;
            this.mColMax.Name = "mColMax";
            this.mColMax.OptionsColumn.AllowEdit = false;
            this.mColMax.OptionsColumn.ReadOnly = true;
            // 
            // mColFullName
            // 
            resources.ApplyResources(this.mColFullName, "mColFullName");
            this.mColFullName.FieldName = "Fullname";
            this.mColFullName.MinWidth = 30;
            this.mColFullName.Name = "mColFullName";
            this.mColFullName.OptionsColumn.AllowEdit = false;
            this.mColFullName.OptionsColumn.ReadOnly = true;
            // 
            // mColXOffset
            // 
            resources.ApplyResources(this.mColXOffset, "mColXOffset");
            this.mColXOffset.FieldName = "XOffsetString";
            this.mColXOffset.MinWidth = 30;
            this.mColXOffset.Name = "mColXOffset";
            // 
            // mColOrder
            // 
            resources.ApplyResources(this.mColOrder, "mColOrder");
            this.mColOrder.FieldName = "RowOrder";
            this.mColOrder.MaxWidth = 1;
            this.mColOrder.MinWidth = 10;
            this.mColOrder.Name = "mColOrder";
            this.mColOrder.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // mColGroupOrder
            // 
            resources.ApplyResources(this.mColGroupOrder, "mColGroupOrder");
            this.mColGroupOrder.FieldName = "GroupOrder";
            this.mColGroupOrder.Name = "mColGroupOrder";
            this.mColGroupOrder.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // mRepItemTextEdit
            // 
            resources.ApplyResources(this.mRepItemTextEdit, "mRepItemTextEdit");
            this.mRepItemTextEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("mRepItemTextEdit.Mask.AutoComplete")));
            this.mRepItemTextEdit.Mask.BeepOnError = ((bool)(resources.GetObject("mRepItemTextEdit.Mask.BeepOnError")));
            this.mRepItemTextEdit.Mask.EditMask = resources.GetString("mRepItemTextEdit.Mask.EditMask");
            this.mRepItemTextEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("mRepItemTextEdit.Mask.IgnoreMaskBlank")));
            this.mRepItemTextEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("mRepItemTextEdit.Mask.MaskType")));
            this.mRepItemTextEdit.Mask.PlaceHolder = ((char)(resources.GetObject("mRepItemTextEdit.Mask.PlaceHolder")));
            this.mRepItemTextEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("mRepItemTextEdit.Mask.SaveLiteral")));
            this.mRepItemTextEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("mRepItemTextEdit.Mask.ShowPlaceHolders")));
            this.mRepItemTextEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("mRepItemTextEdit.Mask.UseMaskAsDisplayFormat")));
            this.mRepItemTextEdit.Name = "mRepItemTextEdit";
            // 
            // mRepItemImageComboBox
            // 
            resources.ApplyResources(this.mRepItemImageComboBox, "mRepItemImageComboBox");
            resources.ApplyResources(serializableAppearanceObject1, "serializableAppearanceObject1");
            this.mRepItemImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepItemImageComboBox.Buttons"))), resources.GetString("mRepItemImageComboBox.Buttons1"), ((int)(resources.GetObject("mRepItemImageComboBox.Buttons2"))), ((bool)(resources.GetObject("mRepItemImageComboBox.Buttons3"))), ((bool)(resources.GetObject("mRepItemImageComboBox.Buttons4"))), ((bool)(resources.GetObject("mRepItemImageComboBox.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("mRepItemImageComboBox.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("mRepItemImageComboBox.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("mRepItemImageComboBox.Buttons8"), resources.GetObject("mRepItemImageComboBox.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("mRepItemImageComboBox.Buttons10"))), ((bool)(resources.GetObject("mRepItemImageComboBox.Buttons11"))))});
            this.mRepItemImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("mRepItemImageComboBox.Items"), resources.GetObject("mRepItemImageComboBox.Items1"), ((int)(resources.GetObject("mRepItemImageComboBox.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("mRepItemImageComboBox.Items3"), resources.GetObject("mRepItemImageComboBox.Items4"), ((int)(resources.GetObject("mRepItemImageComboBox.Items5"))))});
            this.mRepItemImageComboBox.Name = "mRepItemImageComboBox";
            this.mRepItemImageComboBox.ReadOnly = true;
            this.mRepItemImageComboBox.SmallImages = this.mImageCollectionXSignal;
            // 
            // mImageCollectionXSignal
            // 
            this.mImageCollectionXSignal.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mImageCollectionXSignal.ImageStream")));
            this.mImageCollectionXSignal.Images.SetKeyName(0, "xAxis.png");
            // 
            // mTbTimeInfo0
            // 
            resources.ApplyResources(this.mTbTimeInfo0, "mTbTimeInfo0");
            this.mTbTimeInfo0.BackColor = System.Drawing.SystemColors.Control;
            this.mTbTimeInfo0.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mErrorProvider.SetError(this.mTbTimeInfo0, resources.GetString("mTbTimeInfo0.Error"));
            this.mTbTimeInfo0.ForeColor = System.Drawing.Color.Black;
            this.mErrorProvider.SetIconAlignment(this.mTbTimeInfo0, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTbTimeInfo0.IconAlignment"))));
            this.mErrorProvider.SetIconPadding(this.mTbTimeInfo0, ((int)(resources.GetObject("mTbTimeInfo0.IconPadding"))));
            this.mTbTimeInfo0.Name = "mTbTimeInfo0";
            this.mTbTimeInfo0.ReadOnly = true;
            this.mTbTimeInfo0.ShortcutsEnabled = false;
            this.mTbTimeInfo0.TabStop = false;
            this.mTbTimeInfo0.Click += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo0.DoubleClick += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo0.MouseLeave += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo0.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mTbTimeInfo_MouseMove);
            this.mTbTimeInfo0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mTbTimeInfo_MouseMove);
            // 
            // mErrorProvider
            // 
            this.mErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mErrorProvider.ContainerControl = this;
            resources.ApplyResources(this.mErrorProvider, "mErrorProvider");
            // 
            // mPanelTimeInfoWithFreePlace
            // 
            resources.ApplyResources(this.mPanelTimeInfoWithFreePlace, "mPanelTimeInfoWithFreePlace");
            this.mPanelTimeInfoWithFreePlace.AllowDrop = true;
            this.mPanelTimeInfoWithFreePlace.Controls.Add(this.mPanelTimeInfo);
            this.mErrorProvider.SetError(this.mPanelTimeInfoWithFreePlace, resources.GetString("mPanelTimeInfoWithFreePlace.Error"));
            this.mErrorProvider.SetIconAlignment(this.mPanelTimeInfoWithFreePlace, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mPanelTimeInfoWithFreePlace.IconAlignment"))));
            this.mErrorProvider.SetIconPadding(this.mPanelTimeInfoWithFreePlace, ((int)(resources.GetObject("mPanelTimeInfoWithFreePlace.IconPadding"))));
            this.mPanelTimeInfoWithFreePlace.Name = "mPanelTimeInfoWithFreePlace";
            this.mPanelTimeInfoWithFreePlace.DragDrop += new System.Windows.Forms.DragEventHandler(this.TimeInfo_DragDrop);
            this.mPanelTimeInfoWithFreePlace.DragEnter += new System.Windows.Forms.DragEventHandler(this.TimeInfo_DragEnter);
            // 
            // mPanelTimeInfo
            // 
            resources.ApplyResources(this.mPanelTimeInfo, "mPanelTimeInfo");
            this.mPanelTimeInfo.AllowDrop = true;
            this.mPanelTimeInfo.Controls.Add(this.mTbTimeInfo6);
            this.mPanelTimeInfo.Controls.Add(this.mTbTimeInfo5);
            this.mPanelTimeInfo.Controls.Add(this.mTbTimeInfo4);
            this.mPanelTimeInfo.Controls.Add(this.mTbTimeInfo3);
            this.mPanelTimeInfo.Controls.Add(this.mTbTimeInfo2);
            this.mPanelTimeInfo.Controls.Add(this.mTbTimeInfo1);
            this.mPanelTimeInfo.Controls.Add(this.mTbTimeInfo0);
            this.mPanelTimeInfo.Controls.Add(this.mLbTimeInfoSpace);
            this.mPanelTimeInfo.Controls.Add(this.mLbTimeSignalColor);
            this.mErrorProvider.SetError(this.mPanelTimeInfo, resources.GetString("mPanelTimeInfo.Error"));
            this.mErrorProvider.SetIconAlignment(this.mPanelTimeInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mPanelTimeInfo.IconAlignment"))));
            this.mErrorProvider.SetIconPadding(this.mPanelTimeInfo, ((int)(resources.GetObject("mPanelTimeInfo.IconPadding"))));
            this.mPanelTimeInfo.Name = "mPanelTimeInfo";
            this.mPanelTimeInfo.DragDrop += new System.Windows.Forms.DragEventHandler(this.TimeInfo_DragDrop);
            this.mPanelTimeInfo.DragEnter += new System.Windows.Forms.DragEventHandler(this.TimeInfo_DragEnter);
            // 
            // mTbTimeInfo6
            // 
            resources.ApplyResources(this.mTbTimeInfo6, "mTbTimeInfo6");
            this.mTbTimeInfo6.BackColor = System.Drawing.SystemColors.Control;
            this.mTbTimeInfo6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mErrorProvider.SetError(this.mTbTimeInfo6, resources.GetString("mTbTimeInfo6.Error"));
            this.mTbTimeInfo6.ForeColor = System.Drawing.Color.Black;
            this.mErrorProvider.SetIconAlignment(this.mTbTimeInfo6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTbTimeInfo6.IconAlignment"))));
            this.mErrorProvider.SetIconPadding(this.mTbTimeInfo6, ((int)(resources.GetObject("mTbTimeInfo6.IconPadding"))));
            this.mTbTimeInfo6.Name = "mTbTimeInfo6";
            this.mTbTimeInfo6.ReadOnly = true;
            this.mTbTimeInfo6.ShortcutsEnabled = false;
            this.mTbTimeInfo6.TabStop = false;
            this.mTbTimeInfo6.Click += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo6.DoubleClick += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo6.MouseLeave += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mTbTimeInfo_MouseMove);
            this.mTbTimeInfo6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mTbTimeInfo_MouseMove);
            // 
            // mTbTimeInfo5
            // 
            resources.ApplyResources(this.mTbTimeInfo5, "mTbTimeInfo5");
            this.mTbTimeInfo5.BackColor = System.Drawing.SystemColors.Control;
            this.mTbTimeInfo5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mErrorProvider.SetError(this.mTbTimeInfo5, resources.GetString("mTbTimeInfo5.Error"));
            this.mTbTimeInfo5.ForeColor = System.Drawing.Color.Black;
            this.mErrorProvider.SetIconAlignment(this.mTbTimeInfo5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTbTimeInfo5.IconAlignment"))));
            this.mErrorProvider.SetIconPadding(this.mTbTimeInfo5, ((int)(resources.GetObject("mTbTimeInfo5.IconPadding"))));
            this.mTbTimeInfo5.Name = "mTbTimeInfo5";
            this.mTbTimeInfo5.ReadOnly = true;
            this.mTbTimeInfo5.ShortcutsEnabled = false;
            this.mTbTimeInfo5.TabStop = false;
            this.mTbTimeInfo5.Click += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo5.DoubleClick += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo5.MouseLeave += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mTbTimeInfo_MouseMove);
            this.mTbTimeInfo5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mTbTimeInfo_MouseMove);
            // 
            // mTbTimeInfo4
            // 
            resources.ApplyResources(this.mTbTimeInfo4, "mTbTimeInfo4");
            this.mTbTimeInfo4.BackColor = System.Drawing.SystemColors.Control;
            this.mTbTimeInfo4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mErrorProvider.SetError(this.mTbTimeInfo4, resources.GetString("mTbTimeInfo4.Error"));
            this.mTbTimeInfo4.ForeColor = System.Drawing.Color.Black;
            this.mErrorProvider.SetIconAlignment(this.mTbTimeInfo4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTbTimeInfo4.IconAlignment"))));
            this.mErrorProvider.SetIconPadding(this.mTbTimeInfo4, ((int)(resources.GetObject("mTbTimeInfo4.IconPadding"))));
            this.mTbTimeInfo4.Name = "mTbTimeInfo4";
            this.mTbTimeInfo4.ReadOnly = true;
            this.mTbTimeInfo4.ShortcutsEnabled = false;
            this.mTbTimeInfo4.TabStop = false;
            this.mTbTimeInfo4.Click += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo4.DoubleClick += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo4.MouseLeave += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mTbTimeInfo_MouseMove);
            this.mTbTimeInfo4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mTbTimeInfo_MouseMove);
            // 
            // mTbTimeInfo3
            // 
            resources.ApplyResources(this.mTbTimeInfo3, "mTbTimeInfo3");
            this.mTbTimeInfo3.BackColor = System.Drawing.SystemColors.Control;
            this.mTbTimeInfo3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mErrorProvider.SetError(this.mTbTimeInfo3, resources.GetString("mTbTimeInfo3.Error"));
            this.mTbTimeInfo3.ForeColor = System.Drawing.Color.Black;
            this.mErrorProvider.SetIconAlignment(this.mTbTimeInfo3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTbTimeInfo3.IconAlignment"))));
            this.mErrorProvider.SetIconPadding(this.mTbTimeInfo3, ((int)(resources.GetObject("mTbTimeInfo3.IconPadding"))));
            this.mTbTimeInfo3.Name = "mTbTimeInfo3";
            this.mTbTimeInfo3.ReadOnly = true;
            this.mTbTimeInfo3.ShortcutsEnabled = false;
            this.mTbTimeInfo3.TabStop = false;
            this.mTbTimeInfo3.Click += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo3.DoubleClick += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo3.MouseLeave += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mTbTimeInfo_MouseMove);
            this.mTbTimeInfo3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mTbTimeInfo_MouseMove);
            // 
            // mTbTimeInfo2
            // 
            resources.ApplyResources(this.mTbTimeInfo2, "mTbTimeInfo2");
            this.mTbTimeInfo2.BackColor = System.Drawing.SystemColors.Control;
            this.mTbTimeInfo2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mErrorProvider.SetError(this.mTbTimeInfo2, resources.GetString("mTbTimeInfo2.Error"));
            this.mTbTimeInfo2.ForeColor = System.Drawing.Color.Black;
            this.mErrorProvider.SetIconAlignment(this.mTbTimeInfo2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTbTimeInfo2.IconAlignment"))));
            this.mErrorProvider.SetIconPadding(this.mTbTimeInfo2, ((int)(resources.GetObject("mTbTimeInfo2.IconPadding"))));
            this.mTbTimeInfo2.Name = "mTbTimeInfo2";
            this.mTbTimeInfo2.ReadOnly = true;
            this.mTbTimeInfo2.ShortcutsEnabled = false;
            this.mTbTimeInfo2.TabStop = false;
            this.mTbTimeInfo2.Click += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo2.DoubleClick += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo2.MouseLeave += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mTbTimeInfo_MouseMove);
            this.mTbTimeInfo2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mTbTimeInfo_MouseMove);
            // 
            // mTbTimeInfo1
            // 
            resources.ApplyResources(this.mTbTimeInfo1, "mTbTimeInfo1");
            this.mTbTimeInfo1.BackColor = System.Drawing.SystemColors.Control;
            this.mTbTimeInfo1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mErrorProvider.SetError(this.mTbTimeInfo1, resources.GetString("mTbTimeInfo1.Error"));
            this.mTbTimeInfo1.ForeColor = System.Drawing.Color.Black;
            this.mErrorProvider.SetIconAlignment(this.mTbTimeInfo1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTbTimeInfo1.IconAlignment"))));
            this.mErrorProvider.SetIconPadding(this.mTbTimeInfo1, ((int)(resources.GetObject("mTbTimeInfo1.IconPadding"))));
            this.mTbTimeInfo1.Name = "mTbTimeInfo1";
            this.mTbTimeInfo1.ReadOnly = true;
            this.mTbTimeInfo1.ShortcutsEnabled = false;
            this.mTbTimeInfo1.TabStop = false;
            this.mTbTimeInfo1.Click += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo1.DoubleClick += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo1.MouseLeave += new System.EventHandler(this.mTbTimeInfo_Click);
            this.mTbTimeInfo1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mTbTimeInfo_MouseMove);
            this.mTbTimeInfo1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mTbTimeInfo_MouseMove);
            // 
            // mLbTimeInfoSpace
            // 
            resources.ApplyResources(this.mLbTimeInfoSpace, "mLbTimeInfoSpace");
            this.mLbTimeInfoSpace.AllowDrop = true;
            this.mErrorProvider.SetError(this.mLbTimeInfoSpace, resources.GetString("mLbTimeInfoSpace.Error"));
            this.mErrorProvider.SetIconAlignment(this.mLbTimeInfoSpace, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mLbTimeInfoSpace.IconAlignment"))));
            this.mErrorProvider.SetIconPadding(this.mLbTimeInfoSpace, ((int)(resources.GetObject("mLbTimeInfoSpace.IconPadding"))));
            this.mLbTimeInfoSpace.Name = "mLbTimeInfoSpace";
            this.mLbTimeInfoSpace.DragDrop += new System.Windows.Forms.DragEventHandler(this.TimeInfo_DragDrop);
            this.mLbTimeInfoSpace.DragEnter += new System.Windows.Forms.DragEventHandler(this.TimeInfo_DragEnter);
            // 
            // mLbTimeSignalColor
            // 
            resources.ApplyResources(this.mLbTimeSignalColor, "mLbTimeSignalColor");
            this.mLbTimeSignalColor.AllowDrop = true;
            this.mErrorProvider.SetError(this.mLbTimeSignalColor, resources.GetString("mLbTimeSignalColor.Error"));
            this.mErrorProvider.SetIconAlignment(this.mLbTimeSignalColor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mLbTimeSignalColor.IconAlignment"))));
            this.mErrorProvider.SetIconPadding(this.mLbTimeSignalColor, ((int)(resources.GetObject("mLbTimeSignalColor.IconPadding"))));
            this.mLbTimeSignalColor.Name = "mLbTimeSignalColor";
            this.mLbTimeSignalColor.DragDrop += new System.Windows.Forms.DragEventHandler(this.TimeInfo_DragDrop);
            this.mLbTimeSignalColor.DragEnter += new System.Windows.Forms.DragEventHandler(this.TimeInfo_DragEnter);
            // 
            // LegendPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mGraphicLegendGridControl);
            this.Controls.Add(this.mPanelTimeInfoWithFreePlace);
            this.mErrorProvider.SetError(this, resources.GetString("$this.Error"));
            this.mErrorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.mErrorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "LegendPanel";
            this.DockChanged += new System.EventHandler(this.LegendPanel_DockChanged);
            ((System.ComponentModel.ISupportInitialize)(this.mGraphicLegendGridControl)).EndInit();
            this.mContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGraphicLegendGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepItemCheckEditActivate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepItemColorEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepItemMemoEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepItemTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepItemImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mImageCollectionXSignal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
            this.mPanelTimeInfoWithFreePlace.ResumeLayout(false);
            this.mPanelTimeInfo.ResumeLayout(false);
            this.mPanelTimeInfo.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
