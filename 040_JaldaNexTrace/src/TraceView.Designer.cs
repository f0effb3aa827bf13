namespace JaldaNex.Trace
{
	internal partial class TraceView
	{
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.ButtonItem mButtonItemUserDefinedFilter;
		private System.Windows.Forms.ToolStrip mMainToolStrip;
		private System.Windows.Forms.ToolStripButton mToolStripButtonClearContent;
		private System.Windows.Forms.ToolStripButton mToolStripButtonPauseResume;
		private System.Windows.Forms.ToolStripButton mToolStripButtonToggleDisplayMode;
		private System.Windows.Forms.ToolStripButton mToolStripButtonToggleTimeMode;
		private System.Windows.Forms.ToolStripButton mToolStripButtonConfiguration;
		private System.Windows.Forms.ToolStripComboBox mToolStripComboBox;
		private DevComponents.DotNetBar.ButtonItem mButtonItemPredefinedFilter;
		private System.Windows.Forms.ContextMenuStrip mContextMenuStrip;
		private System.Windows.Forms.ToolTip mToolTip;
		private System.Windows.Forms.ToolStripMenuItem mSetAsReferenceEventToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton mToolStripButtonSearch;
		private System.Windows.Forms.ToolStripDropDownButton mToolStripDropDownButton;
		private System.Windows.Forms.ToolStripMenuItem mToolStripButtonLayoutLeft;
		private System.Windows.Forms.ToolStripMenuItem mToolStripButtonLayoutBottom;
		private System.Windows.Forms.ToolStripMenuItem mToolStripButtonHideTraceExplorer;
		private System.Windows.Forms.ToolStripButton mToolStripButtonFindUp;
		private System.Windows.Forms.ToolStripButton mToolStripButtonFindDown;
		private System.Windows.Forms.ToolStripSeparator mMainSeparator2;
		private System.Windows.Forms.ToolStripButton mToolStripButtonToggleAnalysisFilter;
		private System.Windows.Forms.ToolStripMenuItem mConfigurationToolStripMenuItem;
		private System.Windows.Forms.ToolStripDropDownButton mToolStripButtonColumnLayout;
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
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripSeparator mMainSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mTraceWindowCommentToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mCopyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mQuickHLToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mPinEventToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mExpandCollapseToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mExpandAllMarkedToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mExpandAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mExpandSimilarToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mCollapseAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mImportExportToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mImportToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem mExportToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mCopyAsTextToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mExportSelectionToolStripMenuItem;
		private System.Windows.Forms.ToolStripDropDownButton mToolStripButtonChangeFontSize;
		private System.Windows.Forms.ToolStripMenuItem mToolStripButtonIncreaseFontSize;
		private System.Windows.Forms.ToolStripMenuItem mToolStripButtonDefaultFontSize;
		private System.Windows.Forms.ToolStripMenuItem mToolStripButtonDecreaseFontSize;
		private System.Windows.Forms.ToolStripMenuItem mColumnsConfToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mFindReferenceEventToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton mToolStripButtonDetails;
		private System.Windows.Forms.ToolStripButton mToolStripButtonStatistics;
		private System.Windows.Forms.ToolStripButton mToolStripButtonDiffView;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton mToolstripButtonPredefFilter;
		private System.Windows.Forms.ToolStripDropDownButton mToolStripButtonGlobalOptions;
		private System.Windows.Forms.ToolStripMenuItem mDecimalPlacesTimeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mDecimalPlacesFloatToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mFontToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mTraceHighlightingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mHistoryToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mThreeDecimalPlacesTimeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mSixDecimalPlacesTimeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mSelectDecimalPlacesTimeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mThreeDecimalPlacesFloatToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mSixDecimalPlacesFloatToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mSelectDecimalPlacesFloatToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton mToolStripButtonAnalysisFilter;
		private System.Windows.Forms.ToolStripMenuItem mContextSearchToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton mToolStripButtonClearFadedEvents;
		private System.Windows.Forms.ToolStripMenuItem mGlobalTraceSettingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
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
		private Vector.Common.Forms.ExpandableSplitter mHorizontalSplitter;
		private Vector.Common.Forms.ExpandableSplitter mAdditionalHorizontalViewSplitter;
		private Vector.Common.Forms.ExpandableSplitter mAdditionalVerticalViewSplitter;
		private SmartSizeToolStripDropDownButton mToolStripButtonInputSource;
		private System.Windows.Forms.ToolStripButton mToolStripButtonNavPrevious;
		private System.Windows.Forms.ToolStripButton mToolStripButtonNavNext;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TraceView));
			this.mVerticalSplitter = new Vector.Common.Forms.ExpandableSplitter();
			this.mHorizontalSplitter = new Vector.Common.Forms.ExpandableSplitter();
			this.mMainToolStrip = new System.Windows.Forms.ToolStrip();
			this.mToolStripButtonDetails = new System.Windows.Forms.ToolStripButton();
			this.mToolStripButtonStatistics = new System.Windows.Forms.ToolStripButton();
			this.mToolStripButtonDiffView = new System.Windows.Forms.ToolStripButton();
			this.mToolstripButtonPredefFilter = new System.Windows.Forms.ToolStripButton();
			this.mToolStripButtonAnalysisFilter = new System.Windows.Forms.ToolStripButton();
			this.mToolStripButtonSearch = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mToolStripButtonClearContent = new System.Windows.Forms.ToolStripButton();
			this.mToolStripButtonClearFadedEvents = new System.Windows.Forms.ToolStripButton();
			this.mToolStripButtonPauseResume = new System.Windows.Forms.ToolStripButton();
			this.mToolStripButtonToggleTimeMode = new System.Windows.Forms.ToolStripButton();
			this.mToolStripButtonToggleDisplayMode = new System.Windows.Forms.ToolStripButton();
			this.mToolStripButtonToggleAnalysisFilter = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.mToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.mToolStripButtonFindUp = new System.Windows.Forms.ToolStripButton();
			this.mToolStripButtonFindDown = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.mToolStripButtonNavPrevious = new System.Windows.Forms.ToolStripButton();
			this.mToolStripButtonNavNext = new System.Windows.Forms.ToolStripButton();
			this.mToolStripButtonMarkerNav = new System.Windows.Forms.ToolStripDropDownButton();
			this.mToolStripButtonGoToMarker = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolStripButtonNextMarker = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolStripButtonPreviousMarker = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.mToolStripButtonConfiguration = new System.Windows.Forms.ToolStripButton();
			this.mToolStripButtonGlobalOptions = new System.Windows.Forms.ToolStripDropDownButton();
			this.mDecimalPlacesTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mThreeDecimalPlacesTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mSixDecimalPlacesTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mSelectDecimalPlacesTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mDecimalPlacesFloatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mThreeDecimalPlacesFloatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mSixDecimalPlacesFloatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mSelectDecimalPlacesFloatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mFontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mTraceHighlightingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mGlobalTraceSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolStripButtonSplitter = new System.Windows.Forms.ToolStripDropDownButton();
			this.mToolStripButtonHorizontalSplitter = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolStripButtonVerticalSplitter = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolStripButtonSplitterHide = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolStripButtonChangeFontSize = new System.Windows.Forms.ToolStripDropDownButton();
			this.mToolStripButtonIncreaseFontSize = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolStripButtonDecreaseFontSize = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mToolStripButtonDefaultFontSize = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.mToolStripButtonLayoutLeft = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolStripButtonLayoutBottom = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolStripButtonHideTraceExplorer = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolStripButtonColumnLayout = new System.Windows.Forms.ToolStripDropDownButton();
			this.mToolStripButtonInputSource = new SmartSizeToolStripDropDownButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.mContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.mPauseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mClearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.mPinEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mSetAsReferenceEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mFindReferenceEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mContextSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mQuickHLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.mExpandCollapseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mExpandAllMarkedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mExpandSimilarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mExpandAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mCollapseAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mMarkAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mCopyAsTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mImportExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mExportSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mMainSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mGlobalCursorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mMainSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mTraceWindowCommentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
			this.mVerticalSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mVerticalSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mVerticalSplitter.ExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
			this.mVerticalSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mVerticalSplitter.ExpandLineColor = System.Drawing.SystemColors.ControlText;
			this.mVerticalSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.mVerticalSplitter.GripDarkColor = System.Drawing.SystemColors.ControlText;
			this.mVerticalSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.mVerticalSplitter.GripLightColor = System.Drawing.SystemColors.ControlLightLight;
			this.mVerticalSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mVerticalSplitter.HotBackColor = System.Drawing.SystemColors.ActiveCaption;
			this.mVerticalSplitter.HotBackColor2 = System.Drawing.SystemColors.ControlLightLight;
			this.mVerticalSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mVerticalSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mVerticalSplitter.HotExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
			this.mVerticalSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mVerticalSplitter.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
			this.mVerticalSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.mVerticalSplitter.HotGripDarkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.mVerticalSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mVerticalSplitter.HotGripLightColor = System.Drawing.SystemColors.ControlLightLight;
			this.mVerticalSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			resources.ApplyResources(this.mVerticalSplitter, "mVerticalSplitter");
			this.mVerticalSplitter.Name = "mVerticalSplitter";
			this.mVerticalSplitter.TabStop = false;
			this.mToolTip.SetToolTip(this.mVerticalSplitter, resources.GetString("mVerticalSplitter.ToolTip"));
			this.mVerticalSplitter.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.Splitter_ExpandedChanged);
			this.mVerticalSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.Splitter_SplitterMoved);
			// 
			// mHorizontalSplitter
			// 
			this.mHorizontalSplitter.AnimationTime = 0;
			this.mHorizontalSplitter.BackColor = System.Drawing.SystemColors.Control;
			this.mHorizontalSplitter.BackColor2 = System.Drawing.SystemColors.ControlDarkDark;
			this.mHorizontalSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mHorizontalSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			resources.ApplyResources(this.mHorizontalSplitter, "mHorizontalSplitter");
			this.mHorizontalSplitter.Expanded = false;
			this.mHorizontalSplitter.ExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
			this.mHorizontalSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mHorizontalSplitter.ExpandLineColor = System.Drawing.SystemColors.ControlText;
			this.mHorizontalSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.mHorizontalSplitter.GripDarkColor = System.Drawing.SystemColors.ControlText;
			this.mHorizontalSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.mHorizontalSplitter.GripLightColor = System.Drawing.SystemColors.ControlLightLight;
			this.mHorizontalSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mHorizontalSplitter.HotBackColor = System.Drawing.SystemColors.ActiveCaption;
			this.mHorizontalSplitter.HotBackColor2 = System.Drawing.SystemColors.ControlLightLight;
			this.mHorizontalSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mHorizontalSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mHorizontalSplitter.HotExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
			this.mHorizontalSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mHorizontalSplitter.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
			this.mHorizontalSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.mHorizontalSplitter.HotGripDarkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.mHorizontalSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mHorizontalSplitter.HotGripLightColor = System.Drawing.SystemColors.ControlLightLight;
			this.mHorizontalSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mHorizontalSplitter.Name = "mHorizontalSplitter";
			this.mHorizontalSplitter.TabStop = false;
			this.mToolTip.SetToolTip(this.mHorizontalSplitter, resources.GetString("mHorizontalSplitter.ToolTip"));
			this.mHorizontalSplitter.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.Splitter_ExpandedChanged);
			this.mHorizontalSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.Splitter_SplitterMoved);
			// 
			// mMainToolStrip
			// 
			this.mMainToolStrip.AllowMerge = false;
			this.mMainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.mMainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mToolStripButtonDetails,
				this.mToolStripButtonStatistics,
				this.mToolStripButtonDiffView,
				this.mToolstripButtonPredefFilter,
				this.mToolStripButtonAnalysisFilter,
				this.mToolStripButtonSearch,
				this.toolStripSeparator3,
				this.mToolStripButtonClearContent,
				this.mToolStripButtonClearFadedEvents,
				this.mToolStripButtonPauseResume,
				this.mToolStripButtonToggleTimeMode,
				this.mToolStripButtonToggleDisplayMode,
				this.mToolStripButtonToggleAnalysisFilter,
				this.toolStripSeparator5,
				this.mToolStripComboBox,
				this.mToolStripButtonFindUp,
				this.mToolStripButtonFindDown,
				this.toolStripSeparator4,
				this.mToolStripButtonNavPrevious,
				this.mToolStripButtonNavNext,
				this.mToolStripButtonMarkerNav,
				this.toolStripSeparator6,
				this.mToolStripButtonConfiguration,
				this.mToolStripButtonGlobalOptions,
				this.mToolStripButtonSplitter,
				this.mToolStripButtonChangeFontSize,
				this.mToolStripDropDownButton,
				this.mToolStripButtonColumnLayout,
				this.mToolStripButtonInputSource});
			resources.ApplyResources(this.mMainToolStrip, "mMainToolStrip");
			this.mMainToolStrip.Name = "mMainToolStrip";
			this.mMainToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mMainToolStrip_ItemClicked);
			// 
			// mToolStripButtonDetails
			// 
			this.mToolStripButtonDetails.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonDetails.Image = ResourcesTrace.DetailView;
			resources.ApplyResources(this.mToolStripButtonDetails, "mToolStripButtonDetails");
			this.mToolStripButtonDetails.Name = "mToolStripButtonDetails";
			// 
			// mToolStripButtonStatistics
			// 
			this.mToolStripButtonStatistics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonStatistics.Image = ResourcesTrace.StatisticsView;
			resources.ApplyResources(this.mToolStripButtonStatistics, "mToolStripButtonStatistics");
			this.mToolStripButtonStatistics.Name = "mToolStripButtonStatistics";
			// 
			// mToolStripButtonDiffView
			// 
			this.mToolStripButtonDiffView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonDiffView.Image = ResourcesTrace.DiffView;
			resources.ApplyResources(this.mToolStripButtonDiffView, "mToolStripButtonDiffView");
			this.mToolStripButtonDiffView.Name = "mToolStripButtonDiffView";
			// 
			// mToolstripButtonPredefFilter
			// 
			this.mToolstripButtonPredefFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolstripButtonPredefFilter.Image = ResourcesTrace.FilterPredefined;
			resources.ApplyResources(this.mToolstripButtonPredefFilter, "mToolstripButtonPredefFilter");
			this.mToolstripButtonPredefFilter.Name = "mToolstripButtonPredefFilter";
			// 
			// mToolStripButtonAnalysisFilter
			// 
			this.mToolStripButtonAnalysisFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonAnalysisFilter.Image = ResourcesTrace.FilterAnalysis;
			resources.ApplyResources(this.mToolStripButtonAnalysisFilter, "mToolStripButtonAnalysisFilter");
			this.mToolStripButtonAnalysisFilter.Name = "mToolStripButtonAnalysisFilter";
			// 
			// mToolStripButtonSearch
			// 
			this.mToolStripButtonSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonSearch.Image = ResourcesTrace.Find;
			resources.ApplyResources(this.mToolStripButtonSearch, "mToolStripButtonSearch");
			this.mToolStripButtonSearch.Name = "mToolStripButtonSearch";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// mToolStripButtonClearContent
			// 
			this.mToolStripButtonClearContent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonClearContent.Image = ResourcesTrace.Clear;
			resources.ApplyResources(this.mToolStripButtonClearContent, "mToolStripButtonClearContent");
			this.mToolStripButtonClearContent.Name = "mToolStripButtonClearContent";
			// 
			// mToolStripButtonClearFadedEvents
			// 
			this.mToolStripButtonClearFadedEvents.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonClearFadedEvents.Image = ResourcesTrace.DeleteFading;
			resources.ApplyResources(this.mToolStripButtonClearFadedEvents, "mToolStripButtonClearFadedEvents");
			this.mToolStripButtonClearFadedEvents.Name = "mToolStripButtonClearFadedEvents";
			// 
			// mToolStripButtonPauseResume
			// 
			this.mToolStripButtonPauseResume.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonPauseResume.Image = ResourcesTrace.Halt;
			resources.ApplyResources(this.mToolStripButtonPauseResume, "mToolStripButtonPauseResume");
			this.mToolStripButtonPauseResume.Name = "mToolStripButtonPauseResume";
			// 
			// mToolStripButtonToggleTimeMode
			// 
			this.mToolStripButtonToggleTimeMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonToggleTimeMode.Image = ResourcesTrace.DeltaT;
			resources.ApplyResources(this.mToolStripButtonToggleTimeMode, "mToolStripButtonToggleTimeMode");
			this.mToolStripButtonToggleTimeMode.Name = "mToolStripButtonToggleTimeMode";
			// 
			// mToolStripButtonToggleDisplayMode
			// 
			this.mToolStripButtonToggleDisplayMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonToggleDisplayMode.Image = ResourcesTrace.Menu;
			resources.ApplyResources(this.mToolStripButtonToggleDisplayMode, "mToolStripButtonToggleDisplayMode");
			this.mToolStripButtonToggleDisplayMode.Name = "mToolStripButtonToggleDisplayMode";
			// 
			// mToolStripButtonToggleAnalysisFilter
			// 
			this.mToolStripButtonToggleAnalysisFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonToggleAnalysisFilter.Image = ResourcesTrace.FilterMode;
			resources.ApplyResources(this.mToolStripButtonToggleAnalysisFilter, "mToolStripButtonToggleAnalysisFilter");
			this.mToolStripButtonToggleAnalysisFilter.Name = "mToolStripButtonToggleAnalysisFilter";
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
			this.mToolStripButtonFindUp.Image = ResourcesTrace.FindFor;
			resources.ApplyResources(this.mToolStripButtonFindUp, "mToolStripButtonFindUp");
			this.mToolStripButtonFindUp.Name = "mToolStripButtonFindUp";
			// 
			// mToolStripButtonFindDown
			// 
			this.mToolStripButtonFindDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonFindDown.Image = ResourcesTrace.FindNext;
			resources.ApplyResources(this.mToolStripButtonFindDown, "mToolStripButtonFindDown");
			this.mToolStripButtonFindDown.Name = "mToolStripButtonFindDown";
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// mToolStripButtonNavPrevious
			// 
			this.mToolStripButtonNavPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonNavPrevious.Image = ResourcesTrace.NavBack;
			this.mToolStripButtonNavPrevious.Name = "mToolStripButtonNavPrevious";
			resources.ApplyResources(this.mToolStripButtonNavPrevious, "mToolStripButtonNavPrevious");
			// 
			// mToolStripButtonNavNext
			// 
			this.mToolStripButtonNavNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonNavNext.Image = ResourcesTrace.NavFor;
			this.mToolStripButtonNavNext.Name = "mToolStripButtonNavNext";
			resources.ApplyResources(this.mToolStripButtonNavNext, "mToolStripButtonNavNext");
			// 
			// mToolStripButtonMarkerNav
			// 
			this.mToolStripButtonMarkerNav.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonMarkerNav.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mToolStripButtonGoToMarker,
				this.mToolStripButtonNextMarker,
				this.mToolStripButtonPreviousMarker});
			this.mToolStripButtonMarkerNav.Image = ResourcesTrace.MarkerGoTo;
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
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// mToolStripButtonConfiguration
			// 
			this.mToolStripButtonConfiguration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonConfiguration.Image = ResourcesTrace.ConfigTrace;
			resources.ApplyResources(this.mToolStripButtonConfiguration, "mToolStripButtonConfiguration");
			this.mToolStripButtonConfiguration.Name = "mToolStripButtonConfiguration";
			// 
			// mToolStripButtonGlobalOptions
			// 
			this.mToolStripButtonGlobalOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonGlobalOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mDecimalPlacesTimeToolStripMenuItem,
				this.mDecimalPlacesFloatToolStripMenuItem,
				this.mFontToolStripMenuItem,
				this.mTraceHighlightingToolStripMenuItem,
				this.mHistoryToolStripMenuItem,
				this.toolStripSeparator2,
				this.mGlobalTraceSettingsToolStripMenuItem});
			this.mToolStripButtonGlobalOptions.Image = ResourcesTrace.GlobalOptions;
			resources.ApplyResources(this.mToolStripButtonGlobalOptions, "mToolStripButtonGlobalOptions");
			this.mToolStripButtonGlobalOptions.Name = "mToolStripButtonGlobalOptions";
			this.mToolStripButtonGlobalOptions.DropDownOpening += new System.EventHandler(this.mToolStripButtonGlobalOptions_DropDownOpening);
			this.mToolStripButtonGlobalOptions.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mMainToolStrip_ItemClicked);
			// 
			// mDecimalPlacesTimeToolStripMenuItem
			// 
			this.mDecimalPlacesTimeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mThreeDecimalPlacesTimeToolStripMenuItem,
				this.mSixDecimalPlacesTimeToolStripMenuItem,
				this.mSelectDecimalPlacesTimeToolStripMenuItem});
			this.mDecimalPlacesTimeToolStripMenuItem.Image = ResourcesTrace.DecimalPlacesTime;
			this.mDecimalPlacesTimeToolStripMenuItem.Name = "mDecimalPlacesTimeToolStripMenuItem";
			resources.ApplyResources(this.mDecimalPlacesTimeToolStripMenuItem, "mDecimalPlacesTimeToolStripMenuItem");
			this.mDecimalPlacesTimeToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mMainToolStrip_ItemClicked);
			// 
			// mThreeDecimalPlacesTimeToolStripMenuItem
			// 
			this.mThreeDecimalPlacesTimeToolStripMenuItem.Name = "mThreeDecimalPlacesTimeToolStripMenuItem";
			resources.ApplyResources(this.mThreeDecimalPlacesTimeToolStripMenuItem, "mThreeDecimalPlacesTimeToolStripMenuItem");
			// 
			// mSixDecimalPlacesTimeToolStripMenuItem
			// 
			this.mSixDecimalPlacesTimeToolStripMenuItem.Name = "mSixDecimalPlacesTimeToolStripMenuItem";
			resources.ApplyResources(this.mSixDecimalPlacesTimeToolStripMenuItem, "mSixDecimalPlacesTimeToolStripMenuItem");
			// 
			// mSelectDecimalPlacesTimeToolStripMenuItem
			// 
			this.mSelectDecimalPlacesTimeToolStripMenuItem.Name = "mSelectDecimalPlacesTimeToolStripMenuItem";
			resources.ApplyResources(this.mSelectDecimalPlacesTimeToolStripMenuItem, "mSelectDecimalPlacesTimeToolStripMenuItem");
			// 
			// mDecimalPlacesFloatToolStripMenuItem
			// 
			this.mDecimalPlacesFloatToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mThreeDecimalPlacesFloatToolStripMenuItem,
				this.mSixDecimalPlacesFloatToolStripMenuItem,
				this.mSelectDecimalPlacesFloatToolStripMenuItem});
			this.mDecimalPlacesFloatToolStripMenuItem.Image = ResourcesTrace.DecimalPlaces;
			this.mDecimalPlacesFloatToolStripMenuItem.Name = "mDecimalPlacesFloatToolStripMenuItem";
			resources.ApplyResources(this.mDecimalPlacesFloatToolStripMenuItem, "mDecimalPlacesFloatToolStripMenuItem");
			this.mDecimalPlacesFloatToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mMainToolStrip_ItemClicked);
			// 
			// mThreeDecimalPlacesFloatToolStripMenuItem
			// 
			this.mThreeDecimalPlacesFloatToolStripMenuItem.Name = "mThreeDecimalPlacesFloatToolStripMenuItem";
			resources.ApplyResources(this.mThreeDecimalPlacesFloatToolStripMenuItem, "mThreeDecimalPlacesFloatToolStripMenuItem");
			// 
			// mSixDecimalPlacesFloatToolStripMenuItem
			// 
			this.mSixDecimalPlacesFloatToolStripMenuItem.Name = "mSixDecimalPlacesFloatToolStripMenuItem";
			resources.ApplyResources(this.mSixDecimalPlacesFloatToolStripMenuItem, "mSixDecimalPlacesFloatToolStripMenuItem");
			// 
			// mSelectDecimalPlacesFloatToolStripMenuItem
			// 
			this.mSelectDecimalPlacesFloatToolStripMenuItem.Name = "mSelectDecimalPlacesFloatToolStripMenuItem";
			resources.ApplyResources(this.mSelectDecimalPlacesFloatToolStripMenuItem, "mSelectDecimalPlacesFloatToolStripMenuItem");
			// 
			// mFontToolStripMenuItem
			// 
			this.mFontToolStripMenuItem.Image = ResourcesTrace.Font;
			this.mFontToolStripMenuItem.Name = "mFontToolStripMenuItem";
			resources.ApplyResources(this.mFontToolStripMenuItem, "mFontToolStripMenuItem");
			// 
			// mTraceHighlightingToolStripMenuItem
			// 
			this.mTraceHighlightingToolStripMenuItem.Image = ResourcesTrace.TraceHighlighting;
			this.mTraceHighlightingToolStripMenuItem.Name = "mTraceHighlightingToolStripMenuItem";
			resources.ApplyResources(this.mTraceHighlightingToolStripMenuItem, "mTraceHighlightingToolStripMenuItem");
			// 
			// mHistoryToolStripMenuItem
			// 
			this.mHistoryToolStripMenuItem.Image = ResourcesTrace.DataHistoryFile;
			this.mHistoryToolStripMenuItem.Name = "mHistoryToolStripMenuItem";
			resources.ApplyResources(this.mHistoryToolStripMenuItem, "mHistoryToolStripMenuItem");
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// mGlobalTraceSettingsToolStripMenuItem
			// 
			this.mGlobalTraceSettingsToolStripMenuItem.Name = "mGlobalTraceSettingsToolStripMenuItem";
			resources.ApplyResources(this.mGlobalTraceSettingsToolStripMenuItem, "mGlobalTraceSettingsToolStripMenuItem");
			// 
			// mToolStripButtonSplitter
			// 
			this.mToolStripButtonSplitter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonSplitter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mToolStripButtonHorizontalSplitter,
				this.mToolStripButtonVerticalSplitter,
				this.mToolStripButtonSplitterHide});
			this.mToolStripButtonSplitter.Image = ResourcesTrace.TraceTwice;
			resources.ApplyResources(this.mToolStripButtonSplitter, "mToolStripButtonSplitter");
			this.mToolStripButtonSplitter.Name = "mToolStripButtonSplitter";
			this.mToolStripButtonSplitter.DropDownOpening += new System.EventHandler(this.mToolStripButtonSplitter_DropDownOpening);
			this.mToolStripButtonSplitter.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mMainToolStrip_ItemClicked);
			// 
			// mToolStripButtonHorizontalSplitter
			// 
			this.mToolStripButtonHorizontalSplitter.Image = ResourcesTrace.TraceSplitterH;
			this.mToolStripButtonHorizontalSplitter.Name = "mToolStripButtonHorizontalSplitter";
			resources.ApplyResources(this.mToolStripButtonHorizontalSplitter, "mToolStripButtonHorizontalSplitter");
			// 
			// mToolStripButtonVerticalSplitter
			// 
			this.mToolStripButtonVerticalSplitter.Image = ResourcesTrace.TraceSplitterV;
			this.mToolStripButtonVerticalSplitter.Name = "mToolStripButtonVerticalSplitter";
			resources.ApplyResources(this.mToolStripButtonVerticalSplitter, "mToolStripButtonVerticalSplitter");
			// 
			// mToolStripButtonSplitterHide
			// 
			this.mToolStripButtonSplitterHide.Image = ResourcesTrace.TraceSplitter_None;
			this.mToolStripButtonSplitterHide.Name = "mToolStripButtonSplitterHide";
			resources.ApplyResources(this.mToolStripButtonSplitterHide, "mToolStripButtonSplitterHide");
			// 
			// mToolStripButtonChangeFontSize
			// 
			this.mToolStripButtonChangeFontSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripButtonChangeFontSize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mToolStripButtonIncreaseFontSize,
				this.mToolStripButtonDecreaseFontSize,
				this.toolStripSeparator1,
				this.mToolStripButtonDefaultFontSize});
			this.mToolStripButtonChangeFontSize.Image = ResourcesTrace.ChangeFontSize;
			resources.ApplyResources(this.mToolStripButtonChangeFontSize, "mToolStripButtonChangeFontSize");
			this.mToolStripButtonChangeFontSize.Name = "mToolStripButtonChangeFontSize";
			this.mToolStripButtonChangeFontSize.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mMainToolStrip_ItemClicked);
			// 
			// mToolStripButtonIncreaseFontSize
			// 
			this.mToolStripButtonIncreaseFontSize.Image = ResourcesTrace.IncreaseFontSize;
			this.mToolStripButtonIncreaseFontSize.Name = "mToolStripButtonIncreaseFontSize";
			resources.ApplyResources(this.mToolStripButtonIncreaseFontSize, "mToolStripButtonIncreaseFontSize");
			// 
			// mToolStripButtonDecreaseFontSize
			// 
			this.mToolStripButtonDecreaseFontSize.Image = ResourcesTrace.DecreaseFontSize;
			this.mToolStripButtonDecreaseFontSize.Name = "mToolStripButtonDecreaseFontSize";
			resources.ApplyResources(this.mToolStripButtonDecreaseFontSize, "mToolStripButtonDecreaseFontSize");
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// mToolStripButtonDefaultFontSize
			// 
			this.mToolStripButtonDefaultFontSize.Image = ResourcesTrace.DefaultFontSize;
			this.mToolStripButtonDefaultFontSize.Name = "mToolStripButtonDefaultFontSize";
			resources.ApplyResources(this.mToolStripButtonDefaultFontSize, "mToolStripButtonDefaultFontSize");
			// 
			// mToolStripDropDownButton
			// 
			this.mToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mToolStripButtonLayoutLeft,
				this.mToolStripButtonLayoutBottom,
				this.mToolStripButtonHideTraceExplorer});
			this.mToolStripDropDownButton.Image = ResourcesTrace.LayoutBottomLeft;
			resources.ApplyResources(this.mToolStripDropDownButton, "mToolStripDropDownButton");
			this.mToolStripDropDownButton.Name = "mToolStripDropDownButton";
			this.mToolStripDropDownButton.DropDownOpening += new System.EventHandler(this.mToolStripDropDownButton_DropDownOpening);
			this.mToolStripDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mMainToolStrip_ItemClicked);
			// 
			// mToolStripButtonLayoutLeft
			// 
			this.mToolStripButtonLayoutLeft.Image = ResourcesTrace.LayoutLeft;
			this.mToolStripButtonLayoutLeft.Name = "mToolStripButtonLayoutLeft";
			resources.ApplyResources(this.mToolStripButtonLayoutLeft, "mToolStripButtonLayoutLeft");
			// 
			// mToolStripButtonLayoutBottom
			// 
			this.mToolStripButtonLayoutBottom.Image = ResourcesTrace.LayoutBottom;
			this.mToolStripButtonLayoutBottom.Name = "mToolStripButtonLayoutBottom";
			resources.ApplyResources(this.mToolStripButtonLayoutBottom, "mToolStripButtonLayoutBottom");
			// 
			// mToolStripButtonHideTraceExplorer
			// 
			this.mToolStripButtonHideTraceExplorer.Image = ResourcesTrace.Layout_;
			this.mToolStripButtonHideTraceExplorer.Name = "mToolStripButtonHideTraceExplorer";
			resources.ApplyResources(this.mToolStripButtonHideTraceExplorer, "mToolStripButtonHideTraceExplorer");
			// 
			// mToolStripButtonColumnLayout
			// 
			this.mToolStripButtonColumnLayout.Image = ResourcesTrace.ColumnView;
			resources.ApplyResources(this.mToolStripButtonColumnLayout, "mToolStripButtonColumnLayout");
			this.mToolStripButtonColumnLayout.Name = "mToolStripButtonColumnLayout";
			this.mToolStripButtonColumnLayout.DropDownOpening += new System.EventHandler(this.mToolStripButtonColumnLayout_DropDownOpening);
			// 
			// mToolStripButtonInputSource
			// 
			resources.ApplyResources(this.mToolStripButtonInputSource, "mToolStripButtonInputSource");
			this.mToolStripButtonInputSource.MainToolStrip = this.mMainToolStrip;
			this.mToolStripButtonInputSource.Name = "mToolStripButtonInputSource";
			this.mToolStripButtonInputSource.DropDownOpening += new System.EventHandler(this.mToolStripButtonInputSource_DropDownOpening);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = ResourcesTrace.Find;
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
				this.mPinEventToolStripMenuItem,
				this.mSetAsReferenceEventToolStripMenuItem,
				this.mFindReferenceEventToolStripMenuItem,
				this.mContextSearchToolStripMenuItem,
				this.mQuickHLToolStripMenuItem,
				this.toolStripMenuItem1,
				this.mExpandCollapseToolStripMenuItem,
				this.mMarkAllToolStripMenuItem,
				this.mCopyToolStripMenuItem,
				this.mCopyAsTextToolStripMenuItem,
				this.mImportExportToolStripMenuItem,
				this.mMainSeparator1,
				this.mGlobalCursorToolStripMenuItem,
				this.mMainSeparator2,
				this.mTraceWindowCommentToolStripMenuItem,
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
			this.mConfigurationToolStripMenuItem.Image = ResourcesTrace.ConfigTrace;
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
			this.mPauseToolStripMenuItem.Image = ResourcesTrace.Halt;
			this.mPauseToolStripMenuItem.Name = "mPauseToolStripMenuItem";
			resources.ApplyResources(this.mPauseToolStripMenuItem, "mPauseToolStripMenuItem");
			// 
			// mClearAllToolStripMenuItem
			// 
			this.mClearAllToolStripMenuItem.Image = ResourcesTrace.Clear;
			this.mClearAllToolStripMenuItem.Name = "mClearAllToolStripMenuItem";
			resources.ApplyResources(this.mClearAllToolStripMenuItem, "mClearAllToolStripMenuItem");
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
			// 
			// mPinEventToolStripMenuItem
			// 
			this.mPinEventToolStripMenuItem.Name = "mPinEventToolStripMenuItem";
			resources.ApplyResources(this.mPinEventToolStripMenuItem, "mPinEventToolStripMenuItem");
			// 
			// mSetAsReferenceEventToolStripMenuItem
			// 
			this.mSetAsReferenceEventToolStripMenuItem.Name = "mSetAsReferenceEventToolStripMenuItem";
			resources.ApplyResources(this.mSetAsReferenceEventToolStripMenuItem, "mSetAsReferenceEventToolStripMenuItem");
			// 
			// mFindReferenceEventToolStripMenuItem
			// 
			this.mFindReferenceEventToolStripMenuItem.Name = "mFindReferenceEventToolStripMenuItem";
			resources.ApplyResources(this.mFindReferenceEventToolStripMenuItem, "mFindReferenceEventToolStripMenuItem");
			// 
			// mContextSearchToolStripMenuItem
			// 
			this.mContextSearchToolStripMenuItem.Name = "mContextSearchToolStripMenuItem";
			resources.ApplyResources(this.mContextSearchToolStripMenuItem, "mContextSearchToolStripMenuItem");
			// 
			// mQuickHLToolStripMenuItem
			// 
			this.mQuickHLToolStripMenuItem.Name = "mQuickHLToolStripMenuItem";
			resources.ApplyResources(this.mQuickHLToolStripMenuItem, "mQuickHLToolStripMenuItem");
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// mExpandCollapseToolStripMenuItem
			// 
			this.mExpandCollapseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mExpandAllMarkedToolStripMenuItem,
				this.mExpandSimilarToolStripMenuItem,
				this.mExpandAllToolStripMenuItem,
				this.mCollapseAllToolStripMenuItem});
			this.mExpandCollapseToolStripMenuItem.Name = "mExpandCollapseToolStripMenuItem";
			resources.ApplyResources(this.mExpandCollapseToolStripMenuItem, "mExpandCollapseToolStripMenuItem");
			// 
			// mExpandAllMarkedToolStripMenuItem
			// 
			this.mExpandAllMarkedToolStripMenuItem.Name = "mExpandAllMarkedToolStripMenuItem";
			resources.ApplyResources(this.mExpandAllMarkedToolStripMenuItem, "mExpandAllMarkedToolStripMenuItem");
			this.mExpandAllMarkedToolStripMenuItem.Click += new System.EventHandler(this.ContextMenu_SubItemClicked);
			// 
			// mExpandSimilarToolStripMenuItem
			// 
			this.mExpandSimilarToolStripMenuItem.Name = "mExpandSimilarToolStripMenuItem";
			resources.ApplyResources(this.mExpandSimilarToolStripMenuItem, "mExpandSimilarToolStripMenuItem");
			this.mExpandSimilarToolStripMenuItem.Click += new System.EventHandler(this.ContextMenu_SubItemClicked);
			// 
			// mExpandAllToolStripMenuItem
			// 
			this.mExpandAllToolStripMenuItem.Name = "mExpandAllToolStripMenuItem";
			resources.ApplyResources(this.mExpandAllToolStripMenuItem, "mExpandAllToolStripMenuItem");
			this.mExpandAllToolStripMenuItem.Click += new System.EventHandler(this.ContextMenu_SubItemClicked);
			// 
			// mCollapseAllToolStripMenuItem
			// 
			this.mCollapseAllToolStripMenuItem.Name = "mCollapseAllToolStripMenuItem";
			resources.ApplyResources(this.mCollapseAllToolStripMenuItem, "mCollapseAllToolStripMenuItem");
			this.mCollapseAllToolStripMenuItem.Click += new System.EventHandler(this.ContextMenu_SubItemClicked);
			// 
			// mMarkAllToolStripMenuItem
			// 
			this.mMarkAllToolStripMenuItem.Name = "mMarkAllToolStripMenuItem";
			resources.ApplyResources(this.mMarkAllToolStripMenuItem, "mMarkAllToolStripMenuItem");
			// 
			// mCopyToolStripMenuItem
			// 
			this.mCopyToolStripMenuItem.Name = "mCopyToolStripMenuItem";
			resources.ApplyResources(this.mCopyToolStripMenuItem, "mCopyToolStripMenuItem");
			// 
			// mCopyAsTextToolStripMenuItem
			// 
			this.mCopyAsTextToolStripMenuItem.Name = "mCopyAsTextToolStripMenuItem";
			resources.ApplyResources(this.mCopyAsTextToolStripMenuItem, "mCopyAsTextToolStripMenuItem");
			// 
			// mImportExportToolStripMenuItem
			// 
			this.mImportExportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mImportToolStripMenuItem,
				this.mExportToolStripMenuItem,
				this.mExportSelectionToolStripMenuItem});
			this.mImportExportToolStripMenuItem.Name = "mImportExportToolStripMenuItem";
			resources.ApplyResources(this.mImportExportToolStripMenuItem, "mImportExportToolStripMenuItem");
			this.mImportExportToolStripMenuItem.DropDownOpening += new System.EventHandler(this.mImportExportToolStripMenuItem_DropDownOpening);
			// 
			// mImportToolStripMenuItem
			// 
			this.mImportToolStripMenuItem.Name = "mImportToolStripMenuItem";
			resources.ApplyResources(this.mImportToolStripMenuItem, "mImportToolStripMenuItem");
			this.mImportToolStripMenuItem.Click += new System.EventHandler(this.ContextMenu_SubItemClicked);
			// 
			// mExportToolStripMenuItem
			// 
			this.mExportToolStripMenuItem.Name = "mExportToolStripMenuItem";
			resources.ApplyResources(this.mExportToolStripMenuItem, "mExportToolStripMenuItem");
			this.mExportToolStripMenuItem.Click += new System.EventHandler(this.ContextMenu_SubItemClicked);
			// 
			// mExportSelectionToolStripMenuItem
			// 
			this.mExportSelectionToolStripMenuItem.Name = "mExportSelectionToolStripMenuItem";
			resources.ApplyResources(this.mExportSelectionToolStripMenuItem, "mExportSelectionToolStripMenuItem");
			this.mExportSelectionToolStripMenuItem.Click += new System.EventHandler(this.ContextMenu_SubItemClicked);
			// 
			// mMainSeparator1
			// 
			this.mMainSeparator1.Name = "mMainSeparator1";
			resources.ApplyResources(this.mMainSeparator1, "mMainSeparator1");
			// 
			// mGlobalCursorToolStripMenuItem
			// 
			this.mGlobalCursorToolStripMenuItem.Name = "mGlobalCursorToolStripMenuItem";
			resources.ApplyResources(this.mGlobalCursorToolStripMenuItem, "mGlobalCursorToolStripMenuItem");
			// 
			// mMainSeparator2
			// 
			this.mMainSeparator2.Name = "mMainSeparator2";
			resources.ApplyResources(this.mMainSeparator2, "mMainSeparator2");
			// 
			// mTraceWindowCommentToolStripMenuItem
			// 
			this.mTraceWindowCommentToolStripMenuItem.Name = "mTraceWindowCommentToolStripMenuItem";
			resources.ApplyResources(this.mTraceWindowCommentToolStripMenuItem, "mTraceWindowCommentToolStripMenuItem");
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
			this.mNewMarkerToolStripMenuItem.Image = ResourcesTrace.MarkerNew;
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
			this.mRemoveMarkerToolStripMenuItem.Image = ResourcesTrace.MarkerDelete;
			this.mRemoveMarkerToolStripMenuItem.Name = "mRemoveMarkerToolStripMenuItem";
			resources.ApplyResources(this.mRemoveMarkerToolStripMenuItem, "mRemoveMarkerToolStripMenuItem");
			// 
			// mRemoveAllMarkerToolStripMenuItem
			// 
			this.mRemoveAllMarkerToolStripMenuItem.Image = ResourcesTrace.MarkerDeleteAll;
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
			this.mAdditionalHorizontalViewSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mAdditionalHorizontalViewSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			resources.ApplyResources(this.mAdditionalHorizontalViewSplitter, "mAdditionalHorizontalViewSplitter");
			this.mAdditionalHorizontalViewSplitter.Expanded = false;
			this.mAdditionalHorizontalViewSplitter.ExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
			this.mAdditionalHorizontalViewSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mAdditionalHorizontalViewSplitter.ExpandLineColor = System.Drawing.SystemColors.ControlText;
			this.mAdditionalHorizontalViewSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.mAdditionalHorizontalViewSplitter.GripDarkColor = System.Drawing.SystemColors.ControlText;
			this.mAdditionalHorizontalViewSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.mAdditionalHorizontalViewSplitter.GripLightColor = System.Drawing.SystemColors.ControlLightLight;
			this.mAdditionalHorizontalViewSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mAdditionalHorizontalViewSplitter.HotBackColor = System.Drawing.SystemColors.ActiveCaption;
			this.mAdditionalHorizontalViewSplitter.HotBackColor2 = System.Drawing.SystemColors.ControlLightLight;
			this.mAdditionalHorizontalViewSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mAdditionalHorizontalViewSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mAdditionalHorizontalViewSplitter.HotExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
			this.mAdditionalHorizontalViewSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mAdditionalHorizontalViewSplitter.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
			this.mAdditionalHorizontalViewSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.mAdditionalHorizontalViewSplitter.HotGripDarkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.mAdditionalHorizontalViewSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mAdditionalHorizontalViewSplitter.HotGripLightColor = System.Drawing.SystemColors.ControlLightLight;
			this.mAdditionalHorizontalViewSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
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
			this.mAdditionalVerticalViewSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mAdditionalVerticalViewSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			resources.ApplyResources(this.mAdditionalVerticalViewSplitter, "mAdditionalVerticalViewSplitter");
			this.mAdditionalVerticalViewSplitter.Expanded = false;
			this.mAdditionalVerticalViewSplitter.ExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
			this.mAdditionalVerticalViewSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mAdditionalVerticalViewSplitter.ExpandLineColor = System.Drawing.SystemColors.ControlText;
			this.mAdditionalVerticalViewSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.mAdditionalVerticalViewSplitter.GripDarkColor = System.Drawing.SystemColors.ControlText;
			this.mAdditionalVerticalViewSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.mAdditionalVerticalViewSplitter.GripLightColor = System.Drawing.SystemColors.ControlLightLight;
			this.mAdditionalVerticalViewSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mAdditionalVerticalViewSplitter.HotBackColor = System.Drawing.SystemColors.ActiveCaption;
			this.mAdditionalVerticalViewSplitter.HotBackColor2 = System.Drawing.SystemColors.ControlLightLight;
			this.mAdditionalVerticalViewSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mAdditionalVerticalViewSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mAdditionalVerticalViewSplitter.HotExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
			this.mAdditionalVerticalViewSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mAdditionalVerticalViewSplitter.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
			this.mAdditionalVerticalViewSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.mAdditionalVerticalViewSplitter.HotGripDarkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.mAdditionalVerticalViewSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.mAdditionalVerticalViewSplitter.HotGripLightColor = System.Drawing.SystemColors.ControlLightLight;
			this.mAdditionalVerticalViewSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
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
			// TraceView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mAdditionalHorizontalViewSplitter);
			this.Controls.Add(this.mAdditionalVerticalViewSplitter);
			this.Controls.Add(this.mHorizontalSplitter);
			this.Controls.Add(this.mVerticalSplitter);
			this.Controls.Add(this.mMainToolStrip);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Name = "TraceView";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.TraceView_HelpRequested);
			this.Resize += new System.EventHandler(this.TraceView_Resize);
			this.mMainToolStrip.ResumeLayout(false);
			this.mMainToolStrip.PerformLayout();
			this.mContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
