namespace ZenraRo.VTSystem.ManualGUI.Forms
{
    partial class ManualGUIUserControl
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualGUIUserControl));
            this.pnlUserControl = new DevComponents.DotNetBar.ExpandablePanel();
            this.lvSideBar = new ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar.MGUIListView();
            this.pnlTreeView = new DevComponents.DotNetBar.ExpandablePanel();
            this.mTreeFilter = new ZenraRo.VTSystem.ManualGUI.Sources.Controls.Filtering.TreeFilter();
            this.tvVTSOverview = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colImage = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.mTreeViewToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.spltTreeView = new Vector.Common.Forms.ExpandableSplitter();
            this.spltSidebar = new Vector.Common.Forms.ExpandableSplitter();
            this.pnlSidebar = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tabMainView = new System.Windows.Forms.TabControl();
            this.tabSchematic = new System.Windows.Forms.TabPage();
            this.mToolstrip = new System.Windows.Forms.ToolStrip();
            this.btnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.btnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnGenDoc = new System.Windows.Forms.ToolStripButton();
            this.btnCode = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnArrange = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSwitchFront = new System.Windows.Forms.ToolStripButton();
            this.btnSwitchBack = new System.Windows.Forms.ToolStripButton();
            this.btnSwitchSimple = new System.Windows.Forms.ToolStripButton();
            this.btnGlobalHelp = new System.Windows.Forms.ToolStripButton();
            this.btnGlobalSettings = new System.Windows.Forms.ToolStripButton();
            this.sepChannelStates = new System.Windows.Forms.ToolStripSeparator();
            this.btnSaveChannelState = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteStartState = new System.Windows.Forms.ToolStripButton();
            this.btnApplyStartState = new System.Windows.Forms.ToolStripButton();
            this.btnApplyDefaultState = new System.Windows.Forms.ToolStripButton();
            this.pnlMainViewSchematic = new System.Windows.Forms.Panel();
            this.spltCodeGen = new Vector.Common.Forms.ExpandableSplitter();
            this.pnlCodeGen = new System.Windows.Forms.Panel();
            this.pnlCodeGenTitle = new DevComponents.DotNetBar.ExpandablePanel();
            this.pnlCodeGenInner = new System.Windows.Forms.Panel();
            this.txtCode = new ZenraRo.VTSystem.ManualGUI.Sources.Controls.CodeGenerator.SyntaxTextBox();
            this.mCodeGenToolStrip = new System.Windows.Forms.ToolStrip();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnUndo = new System.Windows.Forms.ToolStripButton();
            this.btnRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cbxLanguage = new System.Windows.Forms.ToolStripComboBox();
            this.btnCodeHelp = new System.Windows.Forms.ToolStripButton();
            this.btnSettings = new System.Windows.Forms.ToolStripButton();
            this.pbCanvasSchematics = new System.Windows.Forms.PictureBox();
            this.tabConnectors = new System.Windows.Forms.TabPage();
            this.pbCanvasPhysical = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.pnlUserControl.SuspendLayout();
            this.pnlTreeView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvVTSOverview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            this.pnlSidebar.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.tabMainView.SuspendLayout();
            this.tabSchematic.SuspendLayout();
            this.mToolstrip.SuspendLayout();
            this.pnlMainViewSchematic.SuspendLayout();
            this.pnlCodeGen.SuspendLayout();
            this.pnlCodeGenTitle.SuspendLayout();
            this.pnlCodeGenInner.SuspendLayout();
            this.mCodeGenToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCanvasSchematics)).BeginInit();
            this.tabConnectors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCanvasPhysical)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUserControl
            // 
            this.pnlUserControl.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlUserControl.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlUserControl.Controls.Add(this.lvSideBar);
            resources.ApplyResources(this.pnlUserControl, "pnlUserControl");
            this.pnlUserControl.ExpandButtonVisible = false;
            this.pnlUserControl.Name = "pnlUserControl";
            this.pnlUserControl.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlUserControl.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlUserControl.Style.BackColor2.Color = System.Drawing.Color.White;
            this.pnlUserControl.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlUserControl.Style.BorderColor.Color = System.Drawing.Color.FromArgb(209, 209, 209);
            this.pnlUserControl.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlUserControl.Style.GradientAngle = 90;
            this.pnlUserControl.TitleHeight = 20;
            this.pnlUserControl.TitleStyle.BackColor1.Color = System.Drawing.Color.White;
            this.pnlUserControl.TitleStyle.BackColor2.Color = System.Drawing.Color.FromArgb(224, 224, 224);
            this.pnlUserControl.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlUserControl.TitleStyle.BorderColor.Color = System.Drawing.Color.FromArgb(209, 209, 209);
            this.pnlUserControl.TitleStyle.ForeColor.Color = System.Drawing.Color.Black;
            this.pnlUserControl.TitleStyle.GradientAngle = 90;
            this.pnlUserControl.TitleStyle.MarginLeft = 10;
            // 
            // lvSideBar
            // 
            this.lvSideBar.AllowPainting = true;
            this.lvSideBar.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.lvSideBar, "lvSideBar");
            this.lvSideBar.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvSideBar.MultiSelect = false;
            this.lvSideBar.Name = "lvSideBar";
            this.lvSideBar.OwnerDraw = true;
            this.lvSideBar.UseCompatibleStateImageBehavior = false;
            this.lvSideBar.View = System.Windows.Forms.View.Details;
            // 
            // pnlTreeView
            // 
            this.pnlTreeView.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTreeView.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlTreeView.Controls.Add(this.mTreeFilter);
            resources.ApplyResources(this.pnlTreeView, "pnlTreeView");
            this.pnlTreeView.ExpandOnTitleClick = true;
            this.pnlTreeView.Name = "pnlTreeView";
            this.pnlTreeView.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTreeView.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlTreeView.Style.BackColor2.Color = System.Drawing.Color.White;
            this.pnlTreeView.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTreeView.Style.BorderColor.Color = System.Drawing.Color.FromArgb(209, 209, 209);
            this.pnlTreeView.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlTreeView.Style.GradientAngle = 90;
            this.pnlTreeView.TitleHeight = 20;
            this.pnlTreeView.TitleStyle.BackColor1.Color = System.Drawing.Color.White;
            this.pnlTreeView.TitleStyle.BackColor2.Color = System.Drawing.Color.FromArgb(224, 224, 224);
            this.pnlTreeView.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTreeView.TitleStyle.BorderColor.Color = System.Drawing.Color.FromArgb(209, 209, 209);
            this.pnlTreeView.TitleStyle.ForeColor.Color = System.Drawing.Color.Black;
            this.pnlTreeView.TitleStyle.GradientAngle = 90;
            this.pnlTreeView.TitleStyle.MarginLeft = 10;
            this.pnlTreeView.ExpandedChanging += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.OnPnlTreeViewExpandedChanging);
            this.pnlTreeView.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.OnPnlTreeViewExpandedChanged);
            this.pnlTreeView.Resize += new System.EventHandler(this.OnPnlResize);
            // 
            // mTreeFilter
            // 
            resources.ApplyResources(this.mTreeFilter, "mTreeFilter");
            this.mTreeFilter.Name = "mTreeFilter";
            this.mTreeFilter.OnFilterChanged += new System.Action<string>(this.OnMTreeFilterOnFilterChanged);
            this.mTreeFilter.OnCancel += new System.Action(this.OnMTreeFilterOnCancel);
            // 
            // tvVTSOverview
            // 
            this.tvVTSOverview.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName,
            this.colImage});
            resources.ApplyResources(this.tvVTSOverview, "tvVTSOverview");
            this.tvVTSOverview.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.tvVTSOverview.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tvVTSOverview.LookAndFeel.UseWindowsXPTheme = true;
            this.tvVTSOverview.Name = "tvVTSOverview";
            this.tvVTSOverview.OptionsSelection.MultiSelect = false;
            this.tvVTSOverview.OptionsBehavior.Editable = false;
            this.tvVTSOverview.OptionsBehavior.EnableFiltering = true;
            this.tvVTSOverview.OptionsCustomization.AllowFilter = false;
            this.tvVTSOverview.OptionsFilter.AllowColumnMRUFilterList = false;
            this.tvVTSOverview.OptionsFilter.AllowFilterEditor = false;
            this.tvVTSOverview.OptionsFilter.AllowMRUFilterList = false;
            this.tvVTSOverview.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            this.tvVTSOverview.OptionsView.ShowColumns = false;
            this.tvVTSOverview.OptionsView.ShowHorzLines = false;
            this.tvVTSOverview.OptionsView.ShowIndicator = false;
            this.tvVTSOverview.OptionsView.ShowVertLines = false;
            this.tvVTSOverview.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.tvVTSOverview.ToolTipController = this.mTreeViewToolTipController;
            this.tvVTSOverview.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnTvVTSOverviewKeyPress);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "DisplayName";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowFocus = false;
            // 
            // colImage
            // 
            resources.ApplyResources(this.colImage, "colImage");
            this.colImage.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colImage.FieldName = "Image";
            this.colImage.Name = "colImage";
            this.colImage.OptionsColumn.AllowFocus = false;
            this.colImage.OptionsColumn.FixedWidth = true;
            this.colImage.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.ReadOnly = true;
            this.repositoryItemPictureEdit1.ShowMenu = false;
            this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // mTreeViewToolTipController
            // 
            this.mTreeViewToolTipController.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("mTreeViewToolTipController.Appearance.BackColor")));
            this.mTreeViewToolTipController.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("mTreeViewToolTipController.Appearance.BackColor2")));
            this.mTreeViewToolTipController.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("mTreeViewToolTipController.Appearance.BorderColor")));
            this.mTreeViewToolTipController.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("mTreeViewToolTipController.Appearance.ForeColor")));
            this.mTreeViewToolTipController.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mTreeViewToolTipController.Appearance.GradientMode")));
            this.mTreeViewToolTipController.Appearance.Options.UseBackColor = true;
            this.mTreeViewToolTipController.Appearance.Options.UseBorderColor = true;
            this.mTreeViewToolTipController.Appearance.Options.UseForeColor = true;
            this.mTreeViewToolTipController.Rounded = true;
            this.mTreeViewToolTipController.RoundRadius = 4;
            this.mTreeViewToolTipController.ShowShadow = false;
            // 
            // spltTreeView
            // 
            this.spltTreeView.BackColor = System.Drawing.SystemColors.Control;
            this.spltTreeView.BackColor2 = System.Drawing.SystemColors.ControlDarkDark;
            this.spltTreeView.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltTreeView.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltTreeView.ExpandableControl = this.panel1;
            this.spltTreeView.ExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.spltTreeView.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltTreeView.ExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.spltTreeView.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.spltTreeView.GripDarkColor = System.Drawing.SystemColors.ControlText;
            this.spltTreeView.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.spltTreeView.GripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.spltTreeView.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltTreeView.HotBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spltTreeView.HotBackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this.spltTreeView.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltTreeView.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltTreeView.HotExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.spltTreeView.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltTreeView.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.spltTreeView.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.spltTreeView.HotGripDarkColor = System.Drawing.SystemColors.ControlDarkDark;
            this.spltTreeView.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltTreeView.HotGripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.spltTreeView.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            resources.ApplyResources(this.spltTreeView, "spltTreeView");
            this.spltTreeView.Name = "spltTreeView";
            this.spltTreeView.TabStop = false;
            this.spltTreeView.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.SplitterExpandedChanged);
            // 
            // spltSidebar
            // 
            this.spltSidebar.BackColor = System.Drawing.SystemColors.Control;
            this.spltSidebar.BackColor2 = System.Drawing.SystemColors.ControlDarkDark;
            this.spltSidebar.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltSidebar.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            resources.ApplyResources(this.spltSidebar, "spltSidebar");
            this.spltSidebar.ExpandableControl = this.pnlSidebar;
            this.spltSidebar.ExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.spltSidebar.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltSidebar.ExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.spltSidebar.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.spltSidebar.GripDarkColor = System.Drawing.SystemColors.ControlText;
            this.spltSidebar.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.spltSidebar.GripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.spltSidebar.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltSidebar.HotBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spltSidebar.HotBackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this.spltSidebar.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltSidebar.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltSidebar.HotExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.spltSidebar.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltSidebar.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.spltSidebar.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.spltSidebar.HotGripDarkColor = System.Drawing.SystemColors.ControlDarkDark;
            this.spltSidebar.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltSidebar.HotGripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.spltSidebar.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltSidebar.Name = "spltSidebar";
            this.spltSidebar.TabStop = false;
            this.spltSidebar.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.SplitterExpandedChanged);
            // 
            // pnlSidebar
            // 
            this.pnlSidebar.Controls.Add(this.pnlUserControl);
            resources.ApplyResources(this.pnlSidebar, "pnlSidebar");
            this.pnlSidebar.Name = "pnlSidebar";
            this.pnlSidebar.Resize += new System.EventHandler(this.OnPnlResize);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabMainView);
            this.pnlMain.Controls.Add(this.spltTreeView);
            this.pnlMain.Controls.Add(this.panel1);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // tabMainView
            // 
            this.tabMainView.Controls.Add(this.tabSchematic);
            this.tabMainView.Controls.Add(this.tabConnectors);
            resources.ApplyResources(this.tabMainView, "tabMainView");
            this.tabMainView.Name = "tabMainView";
            this.tabMainView.SelectedIndex = 0;
            this.tabMainView.SelectedIndexChanged += new System.EventHandler(this.tabMainView_SelectedIndexChanged);
            // 
            // tabSchematic
            // 
            this.tabSchematic.Controls.Add(this.mToolstrip);
            this.tabSchematic.Controls.Add(this.pnlMainViewSchematic);
            resources.ApplyResources(this.tabSchematic, "tabSchematic");
            this.tabSchematic.Name = "tabSchematic";
            this.tabSchematic.UseVisualStyleBackColor = true;
            // 
            // mToolstrip
            // 
            this.mToolstrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mToolstrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnZoomOut,
            this.btnZoomIn,
            this.tsSeparator3,
            this.btnGenDoc,
            this.btnCode,
            this.tsSeparator2,
            this.btnArrange,
            this.tsSeparator1,
            this.btnSwitchFront,
            this.btnSwitchBack,
            this.btnSwitchSimple,
            this.btnGlobalHelp,
            this.btnGlobalSettings,
            this.sepChannelStates,
            this.btnSaveChannelState,
            this.btnDeleteStartState,
            this.btnApplyStartState,
            this.btnApplyDefaultState});
            resources.ApplyResources(this.mToolstrip, "mToolstrip");
            this.mToolstrip.Name = "mToolstrip";
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomOut.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconZoomOut;
            resources.ApplyResources(this.btnZoomOut, "btnZoomOut");
            this.btnZoomOut.Name = "btnZoomOut";
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomIn.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconZoomIn;
            resources.ApplyResources(this.btnZoomIn, "btnZoomIn");
            this.btnZoomIn.Name = "btnZoomIn";
            // 
            // tsSeparator3
            // 
            this.tsSeparator3.Name = "tsSeparator3";
            resources.ApplyResources(this.tsSeparator3, "tsSeparator3");
            // 
            // btnGenDoc
            // 
            this.btnGenDoc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnGenDoc.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconGenerate;
            resources.ApplyResources(this.btnGenDoc, "btnGenDoc");
            this.btnGenDoc.Name = "btnGenDoc";
            // 
            // btnCode
            // 
            this.btnCode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCode.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconCode;
            resources.ApplyResources(this.btnCode, "btnCode");
            this.btnCode.Name = "btnCode";
            // 
            // tsSeparator2
            // 
            this.tsSeparator2.Name = "tsSeparator2";
            resources.ApplyResources(this.tsSeparator2, "tsSeparator2");
            // 
            // btnArrange
            // 
            this.btnArrange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnArrange.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconArrange;
            resources.ApplyResources(this.btnArrange, "btnArrange");
            this.btnArrange.Name = "btnArrange";
            // 
            // tsSeparator1
            // 
            this.tsSeparator1.Name = "tsSeparator1";
            resources.ApplyResources(this.tsSeparator1, "tsSeparator1");
            // 
            // btnSwitchFront
            // 
            this.btnSwitchFront.Checked = true;
            this.btnSwitchFront.CheckOnClick = true;
            this.btnSwitchFront.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnSwitchFront.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSwitchFront.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconSwitchToFront;
            resources.ApplyResources(this.btnSwitchFront, "btnSwitchFront");
            this.btnSwitchFront.Name = "btnSwitchFront";
            // 
            // btnSwitchBack
            // 
            this.btnSwitchBack.CheckOnClick = true;
            this.btnSwitchBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSwitchBack.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconSwitchToBack;
            resources.ApplyResources(this.btnSwitchBack, "btnSwitchBack");
            this.btnSwitchBack.Name = "btnSwitchBack";
            // 
            // btnSwitchSimple
            // 
            this.btnSwitchSimple.CheckOnClick = true;
            this.btnSwitchSimple.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSwitchSimple.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconSwitchToSimple;
            resources.ApplyResources(this.btnSwitchSimple, "btnSwitchSimple");
            this.btnSwitchSimple.Name = "btnSwitchSimple";
            // 
            // btnGlobalHelp
            // 
            this.btnGlobalHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnGlobalHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnGlobalHelp.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconHelp;
            resources.ApplyResources(this.btnGlobalHelp, "btnGlobalHelp");
            this.btnGlobalHelp.Name = "btnGlobalHelp";
            // 
            // btnGlobalSettings
            // 
            this.btnGlobalSettings.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnGlobalSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnGlobalSettings.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconSettings;
            resources.ApplyResources(this.btnGlobalSettings, "btnGlobalSettings");
            this.btnGlobalSettings.Name = "btnGlobalSettings";
            // 
            // sepChannelStates
            // 
            this.sepChannelStates.Name = "sepChannelStates";
            resources.ApplyResources(this.sepChannelStates, "sepChannelStates");
            // 
            // btnSaveChannelState
            // 
            this.btnSaveChannelState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveChannelState.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconSaveStartState;
            resources.ApplyResources(this.btnSaveChannelState, "btnSaveChannelState");
            this.btnSaveChannelState.Name = "btnSaveChannelState";
            // 
            // btnDeleteStartState
            // 
            this.btnDeleteStartState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteStartState.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconDeleteStartState;
            resources.ApplyResources(this.btnDeleteStartState, "btnDeleteStartState");
            this.btnDeleteStartState.Name = "btnDeleteStartState";
            // 
            // btnApplyStartState
            // 
            this.btnApplyStartState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnApplyStartState.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconApplyStartState;
            resources.ApplyResources(this.btnApplyStartState, "btnApplyStartState");
            this.btnApplyStartState.Name = "btnApplyStartState";
            // 
            // btnApplyDefaultState
            // 
            this.btnApplyDefaultState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnApplyDefaultState.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconApplyDefaultState;
            resources.ApplyResources(this.btnApplyDefaultState, "btnApplyDefaultState");
            this.btnApplyDefaultState.Name = "btnApplyDefaultState";
            // 
            // pnlMainViewSchematic
            // 
            resources.ApplyResources(this.pnlMainViewSchematic, "pnlMainViewSchematic");
            this.pnlMainViewSchematic.Controls.Add(this.spltCodeGen);
            this.pnlMainViewSchematic.Controls.Add(this.pbCanvasSchematics);
            this.pnlMainViewSchematic.Controls.Add(this.pnlCodeGen);
            this.pnlMainViewSchematic.Controls.Add(this.spltSidebar);
            this.pnlMainViewSchematic.Controls.Add(this.pnlSidebar);
            this.pnlMainViewSchematic.Name = "pnlMainViewSchematic";
            // 
            // spltCodeGen
            // 
            this.spltCodeGen.BackColor = System.Drawing.SystemColors.Control;
            this.spltCodeGen.BackColor2 = System.Drawing.SystemColors.ControlDarkDark;
            this.spltCodeGen.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltCodeGen.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            resources.ApplyResources(this.spltCodeGen, "spltCodeGen");
            this.spltCodeGen.ExpandableControl = this.pnlCodeGen;
            this.spltCodeGen.Expanded = false;
            this.spltCodeGen.ExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.spltCodeGen.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltCodeGen.ExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.spltCodeGen.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.spltCodeGen.GripDarkColor = System.Drawing.SystemColors.ControlText;
            this.spltCodeGen.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.spltCodeGen.GripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.spltCodeGen.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltCodeGen.HotBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spltCodeGen.HotBackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this.spltCodeGen.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltCodeGen.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltCodeGen.HotExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.spltCodeGen.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltCodeGen.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.spltCodeGen.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.spltCodeGen.HotGripDarkColor = System.Drawing.SystemColors.ControlDarkDark;
            this.spltCodeGen.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltCodeGen.HotGripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.spltCodeGen.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.spltCodeGen.Name = "spltCodeGen";
            this.spltCodeGen.TabStop = false;
            this.spltCodeGen.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.SplitterExpandedChanged);
            // 
            // pnlCodeGen
            // 
            this.pnlCodeGen.Controls.Add(this.pnlCodeGenTitle);
            resources.ApplyResources(this.pnlCodeGen, "pnlCodeGen");
            this.pnlCodeGen.Name = "pnlCodeGen";
            this.pnlCodeGen.Resize += new System.EventHandler(this.OnPnlResize);
            // 
            // pnlCodeGenTitle
            // 
            this.pnlCodeGenTitle.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCodeGenTitle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlCodeGenTitle.Controls.Add(this.pnlCodeGenInner);
            resources.ApplyResources(this.pnlCodeGenTitle, "pnlCodeGenTitle");
            this.pnlCodeGenTitle.ExpandButtonVisible = false;
            this.pnlCodeGenTitle.Name = "pnlCodeGenTitle";
            this.pnlCodeGenTitle.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCodeGenTitle.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlCodeGenTitle.Style.BackColor2.Color = System.Drawing.Color.White;
            this.pnlCodeGenTitle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCodeGenTitle.Style.BorderColor.Color = System.Drawing.Color.FromArgb(209, 209, 209);
            this.pnlCodeGenTitle.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlCodeGenTitle.Style.GradientAngle = 90;
            this.pnlCodeGenTitle.TitleHeight = 20;
            this.pnlCodeGenTitle.TitleStyle.BackColor1.Color = System.Drawing.Color.White;
            this.pnlCodeGenTitle.TitleStyle.BackColor2.Color = System.Drawing.Color.FromArgb(224, 224, 224);
            this.pnlCodeGenTitle.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCodeGenTitle.TitleStyle.BorderColor.Color = System.Drawing.Color.FromArgb(209, 209, 209);
            this.pnlCodeGenTitle.TitleStyle.ForeColor.Color = System.Drawing.Color.Black;
            this.pnlCodeGenTitle.TitleStyle.GradientAngle = 90;
            this.pnlCodeGenTitle.TitleStyle.MarginLeft = 10;
            // 
            // pnlCodeGenInner
            // 
            this.pnlCodeGenInner.Controls.Add(this.txtCode);
            this.pnlCodeGenInner.Controls.Add(this.mCodeGenToolStrip);
            resources.ApplyResources(this.pnlCodeGenInner, "pnlCodeGenInner");
            this.pnlCodeGenInner.Name = "pnlCodeGenInner";
            // 
            // txtCode
            // 
            this.txtCode.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtCode, "txtCode");
            this.txtCode.EnableAutoDragDrop = true;
            this.txtCode.Name = "txtCode";
            this.txtCode.ReadOnly = true;
            // 
            // mCodeGenToolStrip
            // 
            this.mCodeGenToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mCodeGenToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCopy,
            this.btnClear,
            this.toolStripSeparator1,
            this.btnUndo,
            this.btnRedo,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.cbxLanguage,
            this.btnCodeHelp,
            this.btnSettings});
            resources.ApplyResources(this.mCodeGenToolStrip, "mCodeGenToolStrip");
            this.mCodeGenToolStrip.Name = "mCodeGenToolStrip";
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopy.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconCopy;
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.Name = "btnCopy";
            // 
            // btnClear
            // 
            this.btnClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnClear.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconClearCodeWindow;
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // btnUndo
            // 
            this.btnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnUndo, "btnUndo");
            this.btnUndo.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconUndo;
            this.btnUndo.Name = "btnUndo";
            // 
            // btnRedo
            // 
            this.btnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnRedo, "btnRedo");
            this.btnRedo.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconRedo;
            this.btnRedo.Name = "btnRedo";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // cbxLanguage
            // 
            this.cbxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbxLanguage, "cbxLanguage");
            this.cbxLanguage.Name = "cbxLanguage";
            // 
            // btnCodeHelp
            // 
            this.btnCodeHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnCodeHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCodeHelp.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconHelp;
            resources.ApplyResources(this.btnCodeHelp, "btnCodeHelp");
            this.btnCodeHelp.Name = "btnCodeHelp";
            // 
            // btnSettings
            // 
            this.btnSettings.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSettings.Image = global::ZenraRo.VTSystem.ManualGUI.Sources.Properties.Resources.IconSettings;
            resources.ApplyResources(this.btnSettings, "btnSettings");
            this.btnSettings.Name = "btnSettings";
            // 
            // pbCanvasSchematics
            // 
            this.pbCanvasSchematics.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pbCanvasSchematics, "pbCanvasSchematics");
            this.pbCanvasSchematics.Name = "pbCanvasSchematics";
            this.pbCanvasSchematics.TabStop = false;
            this.pbCanvasSchematics.MouseEnter += new System.EventHandler(this.pbCanvasSchematics_MouseEnter);
            // 
            // tabConnectors
            // 
            this.tabConnectors.Controls.Add(this.pbCanvasPhysical);
            this.tabConnectors.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.tabConnectors, "tabConnectors");
            this.tabConnectors.Name = "tabConnectors";
            this.tabConnectors.UseVisualStyleBackColor = true;
            // 
            // pbCanvasPhysical
            // 
            this.pbCanvasPhysical.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pbCanvasPhysical, "pbCanvasPhysical");
            this.pbCanvasPhysical.Name = "pbCanvasPhysical";
            this.pbCanvasPhysical.TabStop = false;
            this.pbCanvasPhysical.MouseEnter += new System.EventHandler(this.pbCanvasPhysical_MouseEnter);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tvVTSOverview);
            this.panel1.Controls.Add(this.pnlTreeView);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // repositoryItemImageComboBox2
            // 
            this.repositoryItemImageComboBox2.Name = "repositoryItemImageComboBox2";
            // 
            // ManualGUIUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.MinimumSize = new System.Drawing.Size(800, 400);
            this.Name = "ManualGUIUserControl";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ManualGUIUserControl_HelpRequested);
            this.pnlUserControl.ResumeLayout(false);
            this.pnlTreeView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvVTSOverview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            this.pnlSidebar.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.tabMainView.ResumeLayout(false);
            this.tabSchematic.ResumeLayout(false);
            this.tabSchematic.PerformLayout();
            this.mToolstrip.ResumeLayout(false);
            this.mToolstrip.PerformLayout();
            this.pnlMainViewSchematic.ResumeLayout(false);
            this.pnlCodeGen.ResumeLayout(false);
            this.pnlCodeGenTitle.ResumeLayout(false);
            this.pnlCodeGenInner.ResumeLayout(false);
            this.pnlCodeGenInner.PerformLayout();
            this.mCodeGenToolStrip.ResumeLayout(false);
            this.mCodeGenToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCanvasSchematics)).EndInit();
            this.tabConnectors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbCanvasPhysical)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.ExpandablePanel pnlUserControl;
        private DevComponents.DotNetBar.ExpandablePanel pnlTreeView;
        private Vector.Common.Forms.ExpandableSplitter spltTreeView;
        private Vector.Common.Forms.ExpandableSplitter spltSidebar;
        private System.Windows.Forms.Panel pnlSidebar;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlMainViewSchematic;
        private System.Windows.Forms.TabControl tabMainView;
        private System.Windows.Forms.TabPage tabSchematic;
        private System.Windows.Forms.TabPage tabConnectors;
        private System.Windows.Forms.PictureBox pbCanvasPhysical;
        private ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar.MGUIListView lvSideBar;
        private System.Windows.Forms.ToolStrip mToolstrip;
        private System.Windows.Forms.ToolStripButton btnSwitchFront;
        private System.Windows.Forms.ToolStripButton btnSwitchBack;
        private System.Windows.Forms.ToolStripButton btnGenDoc;
        private System.Windows.Forms.ToolStripButton btnArrange;
        private System.Windows.Forms.ToolStripSeparator tsSeparator1;
        private System.Windows.Forms.ToolStripSeparator tsSeparator2;
        private System.Windows.Forms.ToolStripButton btnSwitchSimple;
        private System.Windows.Forms.ToolStripSeparator tsSeparator3;
        private System.Windows.Forms.ToolStripButton btnZoomOut;
        private System.Windows.Forms.ToolStripButton btnZoomIn;
        private System.Windows.Forms.ToolStripButton btnGlobalHelp;
        private System.Windows.Forms.PictureBox pbCanvasSchematics;
        private System.Windows.Forms.Panel pnlCodeGen;
        private Vector.Common.Forms.ExpandableSplitter spltCodeGen;
        private DevComponents.DotNetBar.ExpandablePanel pnlCodeGenTitle;
        private System.Windows.Forms.ToolStripButton btnCode;
        private System.Windows.Forms.Panel pnlCodeGenInner;
        private ZenraRo.VTSystem.ManualGUI.Sources.Controls.CodeGenerator.SyntaxTextBox txtCode;
        private System.Windows.Forms.ToolStrip mCodeGenToolStrip;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripButton btnClear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnUndo;
        private System.Windows.Forms.ToolStripButton btnRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox cbxLanguage;
        private System.Windows.Forms.ToolStripButton btnSettings;
        private System.Windows.Forms.ToolStripButton btnCodeHelp;
        private System.Windows.Forms.ToolStripButton btnGlobalSettings;
        private DevExpress.XtraTreeList.TreeList tvVTSOverview;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colImage;
        private DevExpress.Utils.ToolTipController mTreeViewToolTipController;
        private System.Windows.Forms.ToolStripSeparator sepChannelStates;
        private System.Windows.Forms.ToolStripButton btnSaveChannelState;
        private System.Windows.Forms.ToolStripButton btnDeleteStartState;
        private System.Windows.Forms.ToolStripButton btnApplyStartState;
        private System.Windows.Forms.ToolStripButton btnApplyDefaultState;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private ZenraRo.VTSystem.ManualGUI.Sources.Controls.Filtering.TreeFilter mTreeFilter;
        private System.Windows.Forms.Panel panel1;
    }
}
