namespace ZenraRo.TestTrace {
    partial class TestTraceView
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
                mTestTraceViewController.SerializeData -= new System.EventHandler(mTraceViewController_SerializeData);
                mTestTraceViewController.ToolbarUpdateRequired -= new TestTraceViewController.UIUpdateEventHandler(mTraceViewController_ToolbarUpdateRequired);
                mTestTraceViewController.ExplorerUpdateRequired -= new TestTraceViewController.UIUpdateEventHandler(mTraceViewController_ExplorerUpdateRequired);
                mTestTraceViewController.SearchTextChanged -= new System.EventHandler(mTraceViewController_SearchTextChanged);
                mTestTraceViewController.AnalyseBufferTimestampChanged -= new TestTraceViewController.UIUpdateEventHandler(mTraceViewController_AnalyseBufferTimestampChanged);
                mTestTraceViewController.BufferStatusChanged -= new TestTraceViewController.UIUpdateEventHandler(mTraceViewController_BufferStatusChanged);
                mTestTraceViewController.AdditionalViewStateChanged -= new System.EventHandler(mTraceViewController_AdditionalViewStateChanged);
                if (mTestTraceViewController.TraceHostApplication != null)
                {
                    mTestTraceViewController.TraceHostApplication.MeasurementStarted -= new System.EventHandler(TraceHostApplication_MeasurementStarted);
                }
                mMainToolStrip.OverflowButton.DropDown.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestTraceView));
            this.mVerticalSplitter = new Vector.Common.Forms.ExpandableSplitter();
            this.mMainToolStrip = new System.Windows.Forms.ToolStrip();
            this.mToolstripButtonPredefFilter = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripButtonToggleFilterTeststeps = new System.Windows.Forms.ToolStripDropDownButton();
            this.mToolStripButtonFilterTeststepsAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripButtonFilterTeststepsOnlyFailed = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripButtonFilterTeststepsNone = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripButtonToggleFilterCommand = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonToggleFilterWait = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripButtonPauseResume = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonToggleTimeMode = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.mToolStripButtonFindUp = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonFindDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripButtonSplitter = new System.Windows.Forms.ToolStripDropDownButton();
            this.mToolStripButtonHorizontalSplitter = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripButtonVerticalSplitter = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripButtonSplitterHide = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripButtonConfiguration = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonGlobalOptions = new System.Windows.Forms.ToolStripButton();
            this.mToolStripButtonMarkerNav = new System.Windows.Forms.ToolStripDropDownButton();
            this.mToolStripButtonGoToMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripButtonNextMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripButtonPreviousMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.mContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mPauseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mClearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.mMarkAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mCopyAsTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMainSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mOpenTestDesignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMainSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mGlobalCursorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMainSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mSortAscendingStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mSortsDescendingStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mResetSortStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRestoreSortStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mHeaderSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mColumnWidthStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mHeaderSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mResetColumnFiltersStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mHeaderSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mFieldChooserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mColumnsConfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mNewMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMarkerSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mGoToMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mNextMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mPreviousMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMarkerSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mRemoveMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRemoveAllMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMarkerSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mShowMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mShowAllMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMarkerSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mHideMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mHideAllMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mAdditionalHorizontalViewSplitter = new Vector.Common.Forms.ExpandableSplitter();
            this.mAdditionalVerticalViewSplitter = new Vector.Common.Forms.ExpandableSplitter();
            this.mButtonItemUserDefinedFilter = new DevComponents.DotNetBar.ButtonItem();
            this.mButtonItemPredefinedFilter = new DevComponents.DotNetBar.ButtonItem();
            this.mMainToolStrip.SuspendLayout();
            this.mContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mVerticalSplitter
            // 
            this.mVerticalSplitter.AnimationTime = 0;
            this.mVerticalSplitter.BackColor = System.Drawing.SystemColors.Control;
            this.mVerticalSplitter.BackColor2 = System.Drawing.SystemColors.ControlDarkDark;
            this.mVerticalSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mVerticalSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mVerticalSplitter.ExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mVerticalSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mVerticalSplitter.ExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.mVerticalSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mVerticalSplitter.GripDarkColor = System.Drawing.SystemColors.ControlText;
            this.mVerticalSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mVerticalSplitter.GripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.mVerticalSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mVerticalSplitter.HotBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.mVerticalSplitter.HotBackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this.mVerticalSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mVerticalSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mVerticalSplitter.HotExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mVerticalSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mVerticalSplitter.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.mVerticalSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mVerticalSplitter.HotGripDarkColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mVerticalSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mVerticalSplitter.HotGripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.mVerticalSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            resources.ApplyResources(this.mVerticalSplitter, "mVerticalSplitter");
            this.mVerticalSplitter.Name = "mVerticalSplitter";
            this.mVerticalSplitter.TabStop = false;
            this.mToolTip.SetToolTip(this.mVerticalSplitter, resources.GetString("mVerticalSplitter.ToolTip"));
            this.mVerticalSplitter.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.Splitter_ExpandedChanged);
            this.mVerticalSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.Splitter_SplitterMoved);
            // 
            // mMainToolStrip
            // 
            this.mMainToolStrip.AllowMerge = false;
            this.mMainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mMainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToolstripButtonPredefFilter,
            this.mToolStripButtonSearch,
            this.toolStripSeparator7,
            this.mToolStripButtonToggleFilterTeststeps,
            this.mToolStripButtonToggleFilterCommand,
            this.mToolStripButtonToggleFilterWait,
            this.toolStripSeparator3,
            this.mToolStripButtonPauseResume,
            this.mToolStripButtonToggleTimeMode,
            this.toolStripSeparator5,
            this.mToolStripComboBox,
            this.mToolStripButtonFindUp,
            this.mToolStripButtonFindDown,
            this.toolStripSeparator4,
            this.mToolStripButtonSplitter,
            this.mToolStripButtonConfiguration,
            this.mToolStripButtonGlobalOptions,
            this.mToolStripButtonMarkerNav});
            resources.ApplyResources(this.mMainToolStrip, "mMainToolStrip");
            this.mMainToolStrip.Name = "mMainToolStrip";
            this.mMainToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mMainToolStrip_ItemClicked);
            // 
            // mToolstripButtonPredefFilter
            // 
            this.mToolstripButtonPredefFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolstripButtonPredefFilter.Image = global::ZenraRo.TestTrace.ResourcesTrace.FilterTestconfig;
            resources.ApplyResources(this.mToolstripButtonPredefFilter, "mToolstripButtonPredefFilter");
            this.mToolstripButtonPredefFilter.Name = "mToolstripButtonPredefFilter";
            // 
            // mToolStripButtonSearch
            // 
            this.mToolStripButtonSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonSearch.Image = global::ZenraRo.TestTrace.ResourcesTrace.Find;
            resources.ApplyResources(this.mToolStripButtonSearch, "mToolStripButtonSearch");
            this.mToolStripButtonSearch.Name = "mToolStripButtonSearch";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // mToolStripButtonToggleFilterTeststeps
            // 
            this.mToolStripButtonToggleFilterTeststeps.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonToggleFilterTeststeps.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToolStripButtonFilterTeststepsAll,
            this.mToolStripButtonFilterTeststepsOnlyFailed,
            this.mToolStripButtonFilterTeststepsNone});
            this.mToolStripButtonToggleFilterTeststeps.Image = global::ZenraRo.TestTrace.ResourcesTrace.FilterTestStep;
            resources.ApplyResources(this.mToolStripButtonToggleFilterTeststeps, "mToolStripButtonToggleFilterTeststeps");
            this.mToolStripButtonToggleFilterTeststeps.Name = "mToolStripButtonToggleFilterTeststeps";
            this.mToolStripButtonToggleFilterTeststeps.DropDownOpening += new System.EventHandler(this.mToolStripButtonToggleFilterTeststeps_DropDownOpening);
            this.mToolStripButtonToggleFilterTeststeps.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mMainToolStrip_ItemClicked);
            // 
            // mToolStripButtonFilterTeststepsAll
            // 
            this.mToolStripButtonFilterTeststepsAll.Image = global::ZenraRo.TestTrace.ResourcesTrace.FilterTestStep;
            this.mToolStripButtonFilterTeststepsAll.Name = "mToolStripButtonFilterTeststepsAll";
            resources.ApplyResources(this.mToolStripButtonFilterTeststepsAll, "mToolStripButtonFilterTeststepsAll");
            // 
            // mToolStripButtonFilterTeststepsOnlyFailed
            // 
            this.mToolStripButtonFilterTeststepsOnlyFailed.Image = global::ZenraRo.TestTrace.ResourcesTrace.FilterTestStepFailed;
            this.mToolStripButtonFilterTeststepsOnlyFailed.Name = "mToolStripButtonFilterTeststepsOnlyFailed";
            resources.ApplyResources(this.mToolStripButtonFilterTeststepsOnlyFailed, "mToolStripButtonFilterTeststepsOnlyFailed");
            // 
            // mToolStripButtonFilterTeststepsNone
            // 
            this.mToolStripButtonFilterTeststepsNone.Image = global::ZenraRo.TestTrace.ResourcesTrace.FilterTestStepHide;
            this.mToolStripButtonFilterTeststepsNone.Name = "mToolStripButtonFilterTeststepsNone";
            resources.ApplyResources(this.mToolStripButtonFilterTeststepsNone, "mToolStripButtonFilterTeststepsNone");
            // 
            // mToolStripButtonToggleFilterCommand
            // 
            this.mToolStripButtonToggleFilterCommand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonToggleFilterCommand.Image = global::ZenraRo.TestTrace.ResourcesTrace.FilterCommand;
            resources.ApplyResources(this.mToolStripButtonToggleFilterCommand, "mToolStripButtonToggleFilterCommand");
            this.mToolStripButtonToggleFilterCommand.Name = "mToolStripButtonToggleFilterCommand";
            // 
            // mToolStripButtonToggleFilterWait
            // 
            this.mToolStripButtonToggleFilterWait.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonToggleFilterWait.Image = global::ZenraRo.TestTrace.ResourcesTrace.FilterWait;
            resources.ApplyResources(this.mToolStripButtonToggleFilterWait, "mToolStripButtonToggleFilterWait");
            this.mToolStripButtonToggleFilterWait.Name = "mToolStripButtonToggleFilterWait";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // mToolStripButtonPauseResume
            // 
            this.mToolStripButtonPauseResume.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonPauseResume.Image = global::ZenraRo.TestTrace.ResourcesTrace.Halt;
            resources.ApplyResources(this.mToolStripButtonPauseResume, "mToolStripButtonPauseResume");
            this.mToolStripButtonPauseResume.Name = "mToolStripButtonPauseResume";
            // 
            // mToolStripButtonToggleTimeMode
            // 
            this.mToolStripButtonToggleTimeMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonToggleTimeMode.Image = global::ZenraRo.TestTrace.ResourcesTrace.DeltaT;
            resources.ApplyResources(this.mToolStripButtonToggleTimeMode, "mToolStripButtonToggleTimeMode");
            this.mToolStripButtonToggleTimeMode.Name = "mToolStripButtonToggleTimeMode";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // mToolStripComboBox
            // 
            resources.ApplyResources(this.mToolStripComboBox, "mToolStripComboBox");
            this.mToolStripComboBox.Name = "mToolStripComboBox";
            this.mToolStripComboBox.DropDown += new System.EventHandler(this.mToolStripComboBox_SearchTextUpdated);
            this.mToolStripComboBox.Leave += new System.EventHandler(this.mToolStripComboBox_SearchTextUpdated);
            this.mToolStripComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mToolStripComboBox_KeyDown);
            // 
            // mToolStripButtonFindUp
            // 
            this.mToolStripButtonFindUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonFindUp.Image = global::ZenraRo.TestTrace.ResourcesTrace.FindFor;
            resources.ApplyResources(this.mToolStripButtonFindUp, "mToolStripButtonFindUp");
            this.mToolStripButtonFindUp.Name = "mToolStripButtonFindUp";
            // 
            // mToolStripButtonFindDown
            // 
            this.mToolStripButtonFindDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonFindDown.Image = global::ZenraRo.TestTrace.ResourcesTrace.FindNext;
            resources.ApplyResources(this.mToolStripButtonFindDown, "mToolStripButtonFindDown");
            this.mToolStripButtonFindDown.Name = "mToolStripButtonFindDown";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // mToolStripButtonSplitter
            // 
            this.mToolStripButtonSplitter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonSplitter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToolStripButtonHorizontalSplitter,
            this.mToolStripButtonVerticalSplitter,
            this.mToolStripButtonSplitterHide});
            this.mToolStripButtonSplitter.Image = global::ZenraRo.TestTrace.ResourcesTrace.TraceTwice;
            resources.ApplyResources(this.mToolStripButtonSplitter, "mToolStripButtonSplitter");
            this.mToolStripButtonSplitter.Name = "mToolStripButtonSplitter";
            this.mToolStripButtonSplitter.DropDownOpening += new System.EventHandler(this.mToolStripButtonSplitter_DropDownOpening);
            this.mToolStripButtonSplitter.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mMainToolStrip_ItemClicked);
            // 
            // mToolStripButtonHorizontalSplitter
            // 
            this.mToolStripButtonHorizontalSplitter.Image = global::ZenraRo.TestTrace.ResourcesTrace.TraceSplitterH;
            this.mToolStripButtonHorizontalSplitter.Name = "mToolStripButtonHorizontalSplitter";
            resources.ApplyResources(this.mToolStripButtonHorizontalSplitter, "mToolStripButtonHorizontalSplitter");
            // 
            // mToolStripButtonVerticalSplitter
            // 
            this.mToolStripButtonVerticalSplitter.Image = global::ZenraRo.TestTrace.ResourcesTrace.TraceSplitterV;
            this.mToolStripButtonVerticalSplitter.Name = "mToolStripButtonVerticalSplitter";
            resources.ApplyResources(this.mToolStripButtonVerticalSplitter, "mToolStripButtonVerticalSplitter");
            // 
            // mToolStripButtonSplitterHide
            // 
            this.mToolStripButtonSplitterHide.Image = global::ZenraRo.TestTrace.ResourcesTrace.TraceSplitter_None;
            this.mToolStripButtonSplitterHide.Name = "mToolStripButtonSplitterHide";
            resources.ApplyResources(this.mToolStripButtonSplitterHide, "mToolStripButtonSplitterHide");
            // 
            // mToolStripButtonConfiguration
            // 
            this.mToolStripButtonConfiguration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonConfiguration.Image = global::ZenraRo.TestTrace.ResourcesTrace.ConfigTrace;
            resources.ApplyResources(this.mToolStripButtonConfiguration, "mToolStripButtonConfiguration");
            this.mToolStripButtonConfiguration.Name = "mToolStripButtonConfiguration";
            // 
            // mToolStripButtonGlobalOptions
            // 
            this.mToolStripButtonGlobalOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonGlobalOptions.Image = global::ZenraRo.TestTrace.ResourcesTrace.GlobalOptions;
            resources.ApplyResources(this.mToolStripButtonGlobalOptions, "mToolStripButtonGlobalOptions");
            this.mToolStripButtonGlobalOptions.Name = "mToolStripButtonGlobalOptions";
            // 
            // mToolStripButtonMarkerNav
            // 
            this.mToolStripButtonMarkerNav.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mToolStripButtonMarkerNav.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToolStripButtonGoToMarker,
            this.mToolStripButtonNextMarker,
            this.mToolStripButtonPreviousMarker});
            this.mToolStripButtonMarkerNav.Image = global::ZenraRo.TestTrace.ResourcesTrace.MarkerGoTo;
            resources.ApplyResources(this.mToolStripButtonMarkerNav, "mToolStripButtonMarkerNav");
            this.mToolStripButtonMarkerNav.Name = "mToolStripButtonMarkerNav";
            this.mToolStripButtonMarkerNav.DropDownOpening += new System.EventHandler(this.mToolStripButtonMarkerNav_DropDownOpening);
            this.mToolStripButtonMarkerNav.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mMainToolStrip_ItemClicked);
            // 
            // mToolStripButtonGoToMarker
            // 
            this.mToolStripButtonGoToMarker.Name = "mToolStripButtonGoToMarker";
            resources.ApplyResources(this.mToolStripButtonGoToMarker, "mToolStripButtonGoToMarker");
            // 
            // mToolStripButtonNextMarker
            // 
            this.mToolStripButtonNextMarker.Name = "mToolStripButtonNextMarker";
            resources.ApplyResources(this.mToolStripButtonNextMarker, "mToolStripButtonNextMarker");
            // 
            // mToolStripButtonPreviousMarker
            // 
            this.mToolStripButtonPreviousMarker.Name = "mToolStripButtonPreviousMarker";
            resources.ApplyResources(this.mToolStripButtonPreviousMarker, "mToolStripButtonPreviousMarker");
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::ZenraRo.TestTrace.ResourcesTrace.Find;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            // 
            // mContextMenuStrip
            // 
            this.mContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mConfigurationToolStripMenuItem,
            this.toolStripMenuItem6,
            this.mPauseToolStripMenuItem,
            this.mClearAllToolStripMenuItem,
            this.toolStripMenuItem7,
            this.mMarkAllToolStripMenuItem,
            this.mCopyAsTextToolStripMenuItem,
            this.mMainSeparator1,
            this.mOpenTestDesignToolStripMenuItem,
            this.mMainSeparator2,
            this.mGlobalCursorToolStripMenuItem,
            this.mMainSeparator3,
            this.mSortAscendingStripMenuItem,
            this.mSortsDescendingStripMenuItem,
            this.mResetSortStripMenuItem,
            this.mRestoreSortStripMenuItem,
            this.mHeaderSeparator1,
            this.mColumnWidthStripMenuItem,
            this.mHeaderSeparator2,
            this.mResetColumnFiltersStripMenuItem,
            this.mHeaderSeparator3,
            this.mFieldChooserToolStripMenuItem,
            this.mColumnsConfToolStripMenuItem,
            this.mNewMarkerToolStripMenuItem,
            this.mEditMarkerToolStripMenuItem,
            this.mMarkerSeparator1,
            this.mGoToMarkerToolStripMenuItem,
            this.mNextMarkerToolStripMenuItem,
            this.mPreviousMarkerToolStripMenuItem,
            this.mMarkerSeparator2,
            this.mRemoveMarkerToolStripMenuItem,
            this.mRemoveAllMarkerToolStripMenuItem,
            this.mMarkerSeparator3,
            this.mShowMarkerToolStripMenuItem,
            this.mShowAllMarkerToolStripMenuItem,
            this.mMarkerSeparator4,
            this.mHideMarkerToolStripMenuItem,
            this.mHideAllMarkerToolStripMenuItem});
            this.mContextMenuStrip.Name = "mContextMenuStrip";
            resources.ApplyResources(this.mContextMenuStrip, "mContextMenuStrip");
            this.mContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mContextMenuStrip_Opening);
            this.mContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ContextMenu_ItemClicked);
            // 
            // mConfigurationToolStripMenuItem
            // 
            this.mConfigurationToolStripMenuItem.Image = global::ZenraRo.TestTrace.ResourcesTrace.ConfigTrace;
            this.mConfigurationToolStripMenuItem.Name = "mConfigurationToolStripMenuItem";
            resources.ApplyResources(this.mConfigurationToolStripMenuItem, "mConfigurationToolStripMenuItem");
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // mPauseToolStripMenuItem
            // 
            this.mPauseToolStripMenuItem.Image = global::ZenraRo.TestTrace.ResourcesTrace.Halt;
            this.mPauseToolStripMenuItem.Name = "mPauseToolStripMenuItem";
            resources.ApplyResources(this.mPauseToolStripMenuItem, "mPauseToolStripMenuItem");
            // 
            // mClearAllToolStripMenuItem
            // 
            this.mClearAllToolStripMenuItem.Image = global::ZenraRo.TestTrace.ResourcesTrace.Clear;
            this.mClearAllToolStripMenuItem.Name = "mClearAllToolStripMenuItem";
            resources.ApplyResources(this.mClearAllToolStripMenuItem, "mClearAllToolStripMenuItem");
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            // 
            // mMarkAllToolStripMenuItem
            // 
            this.mMarkAllToolStripMenuItem.Name = "mMarkAllToolStripMenuItem";
            resources.ApplyResources(this.mMarkAllToolStripMenuItem, "mMarkAllToolStripMenuItem");
            // 
            // mCopyAsTextToolStripMenuItem
            // 
            this.mCopyAsTextToolStripMenuItem.Name = "mCopyAsTextToolStripMenuItem";
            resources.ApplyResources(this.mCopyAsTextToolStripMenuItem, "mCopyAsTextToolStripMenuItem");
            // 
            // mMainSeparator1
            // 
            this.mMainSeparator1.Name = "mMainSeparator1";
            resources.ApplyResources(this.mMainSeparator1, "mMainSeparator1");
            // 
            // mOpenTestDesignToolStripMenuItem
            // 
            this.mOpenTestDesignToolStripMenuItem.Image = global::ZenraRo.TestTrace.ResourcesTrace.NavToTSO_16;
            this.mOpenTestDesignToolStripMenuItem.Name = "mOpenTestDesignToolStripMenuItem";
            resources.ApplyResources(this.mOpenTestDesignToolStripMenuItem, "mOpenTestDesignToolStripMenuItem");
            // 
            // mMainSeparator2
            // 
            this.mMainSeparator2.Name = "mMainSeparator2";
            resources.ApplyResources(this.mMainSeparator2, "mMainSeparator2");
            // 
            // mGlobalCursorToolStripMenuItem
            // 
            this.mGlobalCursorToolStripMenuItem.Name = "mGlobalCursorToolStripMenuItem";
            resources.ApplyResources(this.mGlobalCursorToolStripMenuItem, "mGlobalCursorToolStripMenuItem");
            // 
            // mMainSeparator3
            // 
            this.mMainSeparator3.Name = "mMainSeparator3";
            resources.ApplyResources(this.mMainSeparator3, "mMainSeparator3");
            // 
            // mSortAscendingStripMenuItem
            // 
            this.mSortAscendingStripMenuItem.Name = "mSortAscendingStripMenuItem";
            resources.ApplyResources(this.mSortAscendingStripMenuItem, "mSortAscendingStripMenuItem");
            // 
            // mSortsDescendingStripMenuItem
            // 
            this.mSortsDescendingStripMenuItem.Name = "mSortsDescendingStripMenuItem";
            resources.ApplyResources(this.mSortsDescendingStripMenuItem, "mSortsDescendingStripMenuItem");
            // 
            // mResetSortStripMenuItem
            // 
            this.mResetSortStripMenuItem.Name = "mResetSortStripMenuItem";
            resources.ApplyResources(this.mResetSortStripMenuItem, "mResetSortStripMenuItem");
            // 
            // mRestoreSortStripMenuItem
            // 
            this.mRestoreSortStripMenuItem.Name = "mRestoreSortStripMenuItem";
            resources.ApplyResources(this.mRestoreSortStripMenuItem, "mRestoreSortStripMenuItem");
            // 
            // mHeaderSeparator1
            // 
            this.mHeaderSeparator1.Name = "mHeaderSeparator1";
            resources.ApplyResources(this.mHeaderSeparator1, "mHeaderSeparator1");
            // 
            // mColumnWidthStripMenuItem
            // 
            this.mColumnWidthStripMenuItem.Name = "mColumnWidthStripMenuItem";
            resources.ApplyResources(this.mColumnWidthStripMenuItem, "mColumnWidthStripMenuItem");
            // 
            // mHeaderSeparator2
            // 
            this.mHeaderSeparator2.Name = "mHeaderSeparator2";
            resources.ApplyResources(this.mHeaderSeparator2, "mHeaderSeparator2");
            // 
            // mResetColumnFiltersStripMenuItem
            // 
            this.mResetColumnFiltersStripMenuItem.Name = "mResetColumnFiltersStripMenuItem";
            resources.ApplyResources(this.mResetColumnFiltersStripMenuItem, "mResetColumnFiltersStripMenuItem");
            // 
            // mHeaderSeparator3
            // 
            this.mHeaderSeparator3.Name = "mHeaderSeparator3";
            resources.ApplyResources(this.mHeaderSeparator3, "mHeaderSeparator3");
            // 
            // mFieldChooserToolStripMenuItem
            // 
            this.mFieldChooserToolStripMenuItem.Name = "mFieldChooserToolStripMenuItem";
            resources.ApplyResources(this.mFieldChooserToolStripMenuItem, "mFieldChooserToolStripMenuItem");
            // 
            // mColumnsConfToolStripMenuItem
            // 
            this.mColumnsConfToolStripMenuItem.Name = "mColumnsConfToolStripMenuItem";
            resources.ApplyResources(this.mColumnsConfToolStripMenuItem, "mColumnsConfToolStripMenuItem");
            // 
            // mNewMarkerToolStripMenuItem
            // 
            this.mNewMarkerToolStripMenuItem.Image = global::ZenraRo.TestTrace.ResourcesTrace.MarkerNew;
            this.mNewMarkerToolStripMenuItem.Name = "mNewMarkerToolStripMenuItem";
            resources.ApplyResources(this.mNewMarkerToolStripMenuItem, "mNewMarkerToolStripMenuItem");
            // 
            // mEditMarkerToolStripMenuItem
            // 
            this.mEditMarkerToolStripMenuItem.Name = "mEditMarkerToolStripMenuItem";
            resources.ApplyResources(this.mEditMarkerToolStripMenuItem, "mEditMarkerToolStripMenuItem");
            // 
            // mMarkerSeparator1
            // 
            this.mMarkerSeparator1.Name = "mMarkerSeparator1";
            resources.ApplyResources(this.mMarkerSeparator1, "mMarkerSeparator1");
            // 
            // mGoToMarkerToolStripMenuItem
            // 
            this.mGoToMarkerToolStripMenuItem.Name = "mGoToMarkerToolStripMenuItem";
            resources.ApplyResources(this.mGoToMarkerToolStripMenuItem, "mGoToMarkerToolStripMenuItem");
            // 
            // mNextMarkerToolStripMenuItem
            // 
            this.mNextMarkerToolStripMenuItem.Name = "mNextMarkerToolStripMenuItem";
            resources.ApplyResources(this.mNextMarkerToolStripMenuItem, "mNextMarkerToolStripMenuItem");
            // 
            // mPreviousMarkerToolStripMenuItem
            // 
            this.mPreviousMarkerToolStripMenuItem.Name = "mPreviousMarkerToolStripMenuItem";
            resources.ApplyResources(this.mPreviousMarkerToolStripMenuItem, "mPreviousMarkerToolStripMenuItem");
            // 
            // mMarkerSeparator2
            // 
            this.mMarkerSeparator2.Name = "mMarkerSeparator2";
            resources.ApplyResources(this.mMarkerSeparator2, "mMarkerSeparator2");
            // 
            // mRemoveMarkerToolStripMenuItem
            // 
            this.mRemoveMarkerToolStripMenuItem.Image = global::ZenraRo.TestTrace.ResourcesTrace.MarkerDelete;
            this.mRemoveMarkerToolStripMenuItem.Name = "mRemoveMarkerToolStripMenuItem";
            resources.ApplyResources(this.mRemoveMarkerToolStripMenuItem, "mRemoveMarkerToolStripMenuItem");
            // 
            // mRemoveAllMarkerToolStripMenuItem
            // 
            this.mRemoveAllMarkerToolStripMenuItem.Image = global::ZenraRo.TestTrace.ResourcesTrace.MarkerDeleteAll;
            this.mRemoveAllMarkerToolStripMenuItem.Name = "mRemoveAllMarkerToolStripMenuItem";
            resources.ApplyResources(this.mRemoveAllMarkerToolStripMenuItem, "mRemoveAllMarkerToolStripMenuItem");
            // 
            // mMarkerSeparator3
            // 
            this.mMarkerSeparator3.Name = "mMarkerSeparator3";
            resources.ApplyResources(this.mMarkerSeparator3, "mMarkerSeparator3");
            // 
            // mShowMarkerToolStripMenuItem
            // 
            this.mShowMarkerToolStripMenuItem.Name = "mShowMarkerToolStripMenuItem";
            resources.ApplyResources(this.mShowMarkerToolStripMenuItem, "mShowMarkerToolStripMenuItem");
            // 
            // mShowAllMarkerToolStripMenuItem
            // 
            this.mShowAllMarkerToolStripMenuItem.Name = "mShowAllMarkerToolStripMenuItem";
            resources.ApplyResources(this.mShowAllMarkerToolStripMenuItem, "mShowAllMarkerToolStripMenuItem");
            // 
            // mMarkerSeparator4
            // 
            this.mMarkerSeparator4.Name = "mMarkerSeparator4";
            resources.ApplyResources(this.mMarkerSeparator4, "mMarkerSeparator4");
            // 
            // mHideMarkerToolStripMenuItem
            // 
            this.mHideMarkerToolStripMenuItem.Name = "mHideMarkerToolStripMenuItem";
            resources.ApplyResources(this.mHideMarkerToolStripMenuItem, "mHideMarkerToolStripMenuItem");
            // 
            // mHideAllMarkerToolStripMenuItem
            // 
            this.mHideAllMarkerToolStripMenuItem.Name = "mHideAllMarkerToolStripMenuItem";
            resources.ApplyResources(this.mHideAllMarkerToolStripMenuItem, "mHideAllMarkerToolStripMenuItem");
            // 
            // mAdditionalHorizontalViewSplitter
            // 
            this.mAdditionalHorizontalViewSplitter.AnimationTime = 0;
            this.mAdditionalHorizontalViewSplitter.BackColor = System.Drawing.SystemColors.Control;
            this.mAdditionalHorizontalViewSplitter.BackColor2 = System.Drawing.SystemColors.ControlDarkDark;
            this.mAdditionalHorizontalViewSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mAdditionalHorizontalViewSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            resources.ApplyResources(this.mAdditionalHorizontalViewSplitter, "mAdditionalHorizontalViewSplitter");
            this.mAdditionalHorizontalViewSplitter.Expanded = false;
            this.mAdditionalHorizontalViewSplitter.ExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mAdditionalHorizontalViewSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mAdditionalHorizontalViewSplitter.ExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.mAdditionalHorizontalViewSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mAdditionalHorizontalViewSplitter.GripDarkColor = System.Drawing.SystemColors.ControlText;
            this.mAdditionalHorizontalViewSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mAdditionalHorizontalViewSplitter.GripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.mAdditionalHorizontalViewSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mAdditionalHorizontalViewSplitter.HotBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.mAdditionalHorizontalViewSplitter.HotBackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this.mAdditionalHorizontalViewSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mAdditionalHorizontalViewSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mAdditionalHorizontalViewSplitter.HotExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mAdditionalHorizontalViewSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mAdditionalHorizontalViewSplitter.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.mAdditionalHorizontalViewSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mAdditionalHorizontalViewSplitter.HotGripDarkColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mAdditionalHorizontalViewSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mAdditionalHorizontalViewSplitter.HotGripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.mAdditionalHorizontalViewSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mAdditionalHorizontalViewSplitter.Name = "mAdditionalHorizontalViewSplitter";
            this.mAdditionalHorizontalViewSplitter.TabStop = false;
            this.mToolTip.SetToolTip(this.mAdditionalHorizontalViewSplitter, resources.GetString("mAdditionalHorizontalViewSplitter.ToolTip"));
            this.mAdditionalHorizontalViewSplitter.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.mAdditionalHorizontalViewSplitter_ExpandedChanged);
            this.mAdditionalHorizontalViewSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.mAdditionalHorizontalViewSplitter_SplitterMoved);
            // 
            // mAdditionalVerticalViewSplitter
            // 
            this.mAdditionalVerticalViewSplitter.AnimationTime = 0;
            this.mAdditionalVerticalViewSplitter.BackColor = System.Drawing.SystemColors.Control;
            this.mAdditionalVerticalViewSplitter.BackColor2 = System.Drawing.SystemColors.ControlDarkDark;
            this.mAdditionalVerticalViewSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mAdditionalVerticalViewSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            resources.ApplyResources(this.mAdditionalVerticalViewSplitter, "mAdditionalVerticalViewSplitter");
            this.mAdditionalVerticalViewSplitter.Expanded = false;
            this.mAdditionalVerticalViewSplitter.ExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mAdditionalVerticalViewSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mAdditionalVerticalViewSplitter.ExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.mAdditionalVerticalViewSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mAdditionalVerticalViewSplitter.GripDarkColor = System.Drawing.SystemColors.ControlText;
            this.mAdditionalVerticalViewSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mAdditionalVerticalViewSplitter.GripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.mAdditionalVerticalViewSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mAdditionalVerticalViewSplitter.HotBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.mAdditionalVerticalViewSplitter.HotBackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this.mAdditionalVerticalViewSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mAdditionalVerticalViewSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mAdditionalVerticalViewSplitter.HotExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mAdditionalVerticalViewSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mAdditionalVerticalViewSplitter.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.mAdditionalVerticalViewSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mAdditionalVerticalViewSplitter.HotGripDarkColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mAdditionalVerticalViewSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mAdditionalVerticalViewSplitter.HotGripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.mAdditionalVerticalViewSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mAdditionalVerticalViewSplitter.Name = "mAdditionalVerticalViewSplitter";
            this.mAdditionalVerticalViewSplitter.TabStop = false;
            this.mToolTip.SetToolTip(this.mAdditionalVerticalViewSplitter, resources.GetString("mAdditionalVerticalViewSplitter.ToolTip"));
            this.mAdditionalVerticalViewSplitter.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.mAdditionalVerticalViewSplitter_ExpandedChanged);
            this.mAdditionalVerticalViewSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.mAdditionalVerticalViewSplitter_SplitterMoved);
            // 
            // mButtonItemUserDefinedFilter
            // 
            this.mButtonItemUserDefinedFilter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mButtonItemUserDefinedFilter.Checked = true;
            this.mButtonItemUserDefinedFilter.Image = ((System.Drawing.Image)(resources.GetObject("mButtonItemUserDefinedFilter.Image")));
            this.mButtonItemUserDefinedFilter.Name = "mButtonItemUserDefinedFilter";
            this.mButtonItemUserDefinedFilter.OptionGroup = "navBar";
            resources.ApplyResources(this.mButtonItemUserDefinedFilter, "mButtonItemUserDefinedFilter");
            // 
            // mButtonItemPredefinedFilter
            // 
            this.mButtonItemPredefinedFilter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mButtonItemPredefinedFilter.Image = ((System.Drawing.Image)(resources.GetObject("mButtonItemPredefinedFilter.Image")));
            this.mButtonItemPredefinedFilter.Name = "mButtonItemPredefinedFilter";
            this.mButtonItemPredefinedFilter.OptionGroup = "navBar";
            resources.ApplyResources(this.mButtonItemPredefinedFilter, "mButtonItemPredefinedFilter");
            // 
            // TestTraceView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mAdditionalHorizontalViewSplitter);
            this.Controls.Add(this.mAdditionalVerticalViewSplitter);
            this.Controls.Add(this.mVerticalSplitter);
            this.Controls.Add(this.mMainToolStrip);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "TestTraceView";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.TraceView_HelpRequested);
            this.Resize += new System.EventHandler(this.TraceView_Resize);
            this.mMainToolStrip.ResumeLayout(false);
            this.mMainToolStrip.PerformLayout();
            this.mContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.ButtonItem mButtonItemUserDefinedFilter;
        private System.Windows.Forms.ToolStrip mMainToolStrip;
        private System.Windows.Forms.ToolStripButton mToolStripButtonPauseResume;
        private System.Windows.Forms.ToolStripButton mToolStripButtonToggleTimeMode;
        private System.Windows.Forms.ToolStripButton mToolStripButtonConfiguration;
        private System.Windows.Forms.ToolStripComboBox mToolStripComboBox;
        private DevComponents.DotNetBar.ButtonItem mButtonItemPredefinedFilter;
        private System.Windows.Forms.ContextMenuStrip mContextMenuStrip;
        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.ToolStripButton mToolStripButtonSearch;
        private System.Windows.Forms.ToolStripButton mToolStripButtonFindUp;
        private System.Windows.Forms.ToolStripButton mToolStripButtonFindDown;
        private System.Windows.Forms.ToolStripSeparator mMainSeparator2;
        private System.Windows.Forms.ToolStripButton mToolStripButtonToggleFilterCommand;
        private System.Windows.Forms.ToolStripMenuItem mConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mFieldChooserToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator mHeaderSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mSortAscendingStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mSortsDescendingStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mResetSortStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator mHeaderSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mColumnWidthStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mGlobalCursorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mPauseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mClearAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mMarkAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator mMainSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem mCopyAsTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mColumnsConfToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton mToolstripButtonPredefFilter;
        private System.Windows.Forms.ToolStripMenuItem mNewMarkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mRemoveMarkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mEditMarkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mRemoveAllMarkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mHideMarkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mShowMarkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mHideAllMarkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mNextMarkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mPreviousMarkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator mMarkerSeparator1;
        private System.Windows.Forms.ToolStripSeparator mMarkerSeparator2;
        private System.Windows.Forms.ToolStripSeparator mMarkerSeparator3;
        private System.Windows.Forms.ToolStripSeparator mMarkerSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mGoToMarkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mShowAllMarkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton mToolStripButtonMarkerNav;
        private System.Windows.Forms.ToolStripMenuItem mToolStripButtonGoToMarker;
        private System.Windows.Forms.ToolStripMenuItem mToolStripButtonNextMarker;
        private System.Windows.Forms.ToolStripMenuItem mToolStripButtonPreviousMarker;
        private System.Windows.Forms.ToolStripDropDownButton mToolStripButtonSplitter;
        private System.Windows.Forms.ToolStripMenuItem mToolStripButtonVerticalSplitter;
        private System.Windows.Forms.ToolStripMenuItem mToolStripButtonSplitterHide;
        private System.Windows.Forms.ToolStripMenuItem mToolStripButtonHorizontalSplitter;
        private System.Windows.Forms.ToolStripMenuItem mResetColumnFiltersStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator mHeaderSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mRestoreSortStripMenuItem;
        private Vector.Common.Forms.ExpandableSplitter mVerticalSplitter;
        private Vector.Common.Forms.ExpandableSplitter mAdditionalHorizontalViewSplitter;
        private Vector.Common.Forms.ExpandableSplitter mAdditionalVerticalViewSplitter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripDropDownButton mToolStripButtonToggleFilterTeststeps;
        private System.Windows.Forms.ToolStripMenuItem mToolStripButtonFilterTeststepsAll;
        private System.Windows.Forms.ToolStripMenuItem mToolStripButtonFilterTeststepsOnlyFailed;
        private System.Windows.Forms.ToolStripMenuItem mToolStripButtonFilterTeststepsNone;
        private System.Windows.Forms.ToolStripButton mToolStripButtonGlobalOptions;
        private System.Windows.Forms.ToolStripButton mToolStripButtonToggleFilterWait;
        private System.Windows.Forms.ToolStripSeparator mMainSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mOpenTestDesignToolStripMenuItem;
    }
}
