namespace JaldaNex.Graphic
{
    partial class GraphicOutputView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphicOutputView));
            this.mNavigatorControl = new Vector.BufferNavigator.NavigatorControl();
            this.mContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            this.mGraphicControlContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            this.mAddFunctionBusValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAddSignalsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAddMOSTSignalsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAddVariablesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAddSystemVariablesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAddDiagnosticsParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mUserDefinedSignalsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mCANSignalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mJ1939ParameterGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mCursorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMeasurementCursorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDifferenceCursorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mPauseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mCopyScreenshotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mPrintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mGoToXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mNewMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mLogSignalsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mStartLoggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mImportExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mExportClippingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDeleteMeasurementValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mSynchronizeWindowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mStatisticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMarkerBarContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            this.mNewMarkerToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mGoToMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mNextMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mPreviousMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.mTimeIntervalMeasurementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDeleteAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.mShowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mShowAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.mHideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mHideAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mGraphicControlContextMenuStrip.SuspendLayout();
            this.mMarkerBarContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mNavigatorControl
            // 
            resources.ApplyResources(this.mNavigatorControl, "mNavigatorControl");
            this.mNavigatorControl.AllowNavigation = true;
            this.mNavigatorControl.BufferInfoText = null;
            this.mNavigatorControl.Name = "mNavigatorControl";
            this.mNavigatorControl.NavigatorStyle = Vector.BufferNavigator.NavigatorStyle.Slider;
            this.mNavigatorControl.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.mNavigatorControl.NavigationStopped += new Vector.BufferNavigator.NavigatorControl.NavigationResultHandler(this.mNavigatorControl_NavigationStopped);
            this.mNavigatorControl.NavigationStarting += new System.ComponentModel.CancelEventHandler(this.mNavigatorControl_NavigationStarting);
            // 
            // mContextMenuStrip
            // 
            resources.ApplyResources(this.mContextMenuStrip, "mContextMenuStrip");
            this.mContextMenuStrip.Name = "mContextMenuStrip";
            this.mContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mContextMenuStrip_Opening);
            this.mContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mContextMenuStrip_ItemClicked);
            // 
            // mGraphicControlContextMenuStrip
            // 
            resources.ApplyResources(this.mGraphicControlContextMenuStrip, "mGraphicControlContextMenuStrip");
            this.mGraphicControlContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mAddFunctionBusValuesToolStripMenuItem,
            this.mAddSignalsToolStripMenuItem,
            this.mAddMOSTSignalsToolStripMenuItem,
            this.mAddVariablesToolStripMenuItem,
            this.mAddSystemVariablesToolStripMenuItem,
            this.mAddDiagnosticsParametersToolStripMenuItem,
            this.mUserDefinedSignalsToolStripMenuItem,
            this.toolStripMenuItem1,
            this.mConfigurationToolStripMenuItem,
            this.toolStripMenuItem2,
            this.mCursorsToolStripMenuItem,
            this.toolStripMenuItem3,
            this.mPauseToolStripMenuItem,
            this.mCopyScreenshotToolStripMenuItem,
            this.mPrintToolStripMenuItem,
            this.mSearchToolStripMenuItem,
            this.mGoToXToolStripMenuItem,
            this.mNewMarkerToolStripMenuItem,
            this.toolStripMenuItem4,
            this.mLogSignalsToolStripMenuItem,
            this.mStartLoggingToolStripMenuItem,
            this.mImportExportToolStripMenuItem,
            this.mDeleteMeasurementValuesToolStripMenuItem,
            this.toolStripMenuItem5,
            this.mSynchronizeWindowsToolStripMenuItem,
            this.mStatisticsToolStripMenuItem});
            this.mGraphicControlContextMenuStrip.Name = "mGraphicControlContextMenuStrip";
            // 
            // mAddFunctionBusValuesToolStripMenuItem
            // 
            resources.ApplyResources(this.mAddFunctionBusValuesToolStripMenuItem, "mAddFunctionBusValuesToolStripMenuItem");
            this.mAddFunctionBusValuesToolStripMenuItem.Name = "mAddFunctionBusValuesToolStripMenuItem";
            this.mAddFunctionBusValuesToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mAddSignalsToolStripMenuItem
            // 
            resources.ApplyResources(this.mAddSignalsToolStripMenuItem, "mAddSignalsToolStripMenuItem");
            this.mAddSignalsToolStripMenuItem.Name = "mAddSignalsToolStripMenuItem";
            this.mAddSignalsToolStripMenuItem.Tag = "";
            this.mAddSignalsToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mAddMOSTSignalsToolStripMenuItem
            // 
            resources.ApplyResources(this.mAddMOSTSignalsToolStripMenuItem, "mAddMOSTSignalsToolStripMenuItem");
            this.mAddMOSTSignalsToolStripMenuItem.Name = "mAddMOSTSignalsToolStripMenuItem";
            this.mAddMOSTSignalsToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mAddVariablesToolStripMenuItem
            // 
            resources.ApplyResources(this.mAddVariablesToolStripMenuItem, "mAddVariablesToolStripMenuItem");
            this.mAddVariablesToolStripMenuItem.Name = "mAddVariablesToolStripMenuItem";
            this.mAddVariablesToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mAddSystemVariablesToolStripMenuItem
            // 
            resources.ApplyResources(this.mAddSystemVariablesToolStripMenuItem, "mAddSystemVariablesToolStripMenuItem");
            this.mAddSystemVariablesToolStripMenuItem.Name = "mAddSystemVariablesToolStripMenuItem";
            this.mAddSystemVariablesToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mAddDiagnosticsParametersToolStripMenuItem
            // 
            resources.ApplyResources(this.mAddDiagnosticsParametersToolStripMenuItem, "mAddDiagnosticsParametersToolStripMenuItem");
            this.mAddDiagnosticsParametersToolStripMenuItem.Name = "mAddDiagnosticsParametersToolStripMenuItem";
            this.mAddDiagnosticsParametersToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mUserDefinedSignalsToolStripMenuItem
            // 
            resources.ApplyResources(this.mUserDefinedSignalsToolStripMenuItem, "mUserDefinedSignalsToolStripMenuItem");
            this.mUserDefinedSignalsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mCANSignalToolStripMenuItem,
            this.mJ1939ParameterGroupToolStripMenuItem});
            this.mUserDefinedSignalsToolStripMenuItem.Name = "mUserDefinedSignalsToolStripMenuItem";
            this.mUserDefinedSignalsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.ToolStripMenuItem_DropDownOpening);
            // 
            // mCANSignalToolStripMenuItem
            // 
            resources.ApplyResources(this.mCANSignalToolStripMenuItem, "mCANSignalToolStripMenuItem");
            this.mCANSignalToolStripMenuItem.Name = "mCANSignalToolStripMenuItem";
            this.mCANSignalToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mJ1939ParameterGroupToolStripMenuItem
            // 
            resources.ApplyResources(this.mJ1939ParameterGroupToolStripMenuItem, "mJ1939ParameterGroupToolStripMenuItem");
            this.mJ1939ParameterGroupToolStripMenuItem.Name = "mJ1939ParameterGroupToolStripMenuItem";
            this.mJ1939ParameterGroupToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // mConfigurationToolStripMenuItem
            // 
            resources.ApplyResources(this.mConfigurationToolStripMenuItem, "mConfigurationToolStripMenuItem");
            this.mConfigurationToolStripMenuItem.Name = "mConfigurationToolStripMenuItem";
            this.mConfigurationToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // mCursorsToolStripMenuItem
            // 
            resources.ApplyResources(this.mCursorsToolStripMenuItem, "mCursorsToolStripMenuItem");
            this.mCursorsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMeasurementCursorToolStripMenuItem,
            this.mDifferenceCursorToolStripMenuItem});
            this.mCursorsToolStripMenuItem.Name = "mCursorsToolStripMenuItem";
            this.mCursorsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.ToolStripMenuItem_DropDownOpening);
            // 
            // mMeasurementCursorToolStripMenuItem
            // 
            resources.ApplyResources(this.mMeasurementCursorToolStripMenuItem, "mMeasurementCursorToolStripMenuItem");
            this.mMeasurementCursorToolStripMenuItem.Image = global::JaldaNex.Graphic.Properties.Resources.MP;
            this.mMeasurementCursorToolStripMenuItem.Name = "mMeasurementCursorToolStripMenuItem";
            this.mMeasurementCursorToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mDifferenceCursorToolStripMenuItem
            // 
            resources.ApplyResources(this.mDifferenceCursorToolStripMenuItem, "mDifferenceCursorToolStripMenuItem");
            this.mDifferenceCursorToolStripMenuItem.Image = global::JaldaNex.Graphic.Properties.Resources.MD;
            this.mDifferenceCursorToolStripMenuItem.Name = "mDifferenceCursorToolStripMenuItem";
            this.mDifferenceCursorToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // mPauseToolStripMenuItem
            // 
            resources.ApplyResources(this.mPauseToolStripMenuItem, "mPauseToolStripMenuItem");
            this.mPauseToolStripMenuItem.Image = global::JaldaNex.Graphic.Properties.Resources.Pause;
            this.mPauseToolStripMenuItem.Name = "mPauseToolStripMenuItem";
            this.mPauseToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mCopyScreenshotToolStripMenuItem
            // 
            resources.ApplyResources(this.mCopyScreenshotToolStripMenuItem, "mCopyScreenshotToolStripMenuItem");
            this.mCopyScreenshotToolStripMenuItem.Name = "mCopyScreenshotToolStripMenuItem";
            this.mCopyScreenshotToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mPrintToolStripMenuItem
            // 
            resources.ApplyResources(this.mPrintToolStripMenuItem, "mPrintToolStripMenuItem");
            this.mPrintToolStripMenuItem.Name = "mPrintToolStripMenuItem";
            this.mPrintToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mSearchToolStripMenuItem
            // 
            resources.ApplyResources(this.mSearchToolStripMenuItem, "mSearchToolStripMenuItem");
            this.mSearchToolStripMenuItem.Name = "mSearchToolStripMenuItem";
            this.mSearchToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mGoToXToolStripMenuItem
            // 
            resources.ApplyResources(this.mGoToXToolStripMenuItem, "mGoToXToolStripMenuItem");
            this.mGoToXToolStripMenuItem.Image = global::JaldaNex.Graphic.Properties.Resources.GoTo;
            this.mGoToXToolStripMenuItem.Name = "mGoToXToolStripMenuItem";
            this.mGoToXToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mNewMarkerToolStripMenuItem
            // 
            resources.ApplyResources(this.mNewMarkerToolStripMenuItem, "mNewMarkerToolStripMenuItem");
            this.mNewMarkerToolStripMenuItem.Image = global::JaldaNex.Graphic.Properties.Resources.MarkerNew;
            this.mNewMarkerToolStripMenuItem.Name = "mNewMarkerToolStripMenuItem";
            this.mNewMarkerToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // mLogSignalsToolStripMenuItem
            // 
            resources.ApplyResources(this.mLogSignalsToolStripMenuItem, "mLogSignalsToolStripMenuItem");
            this.mLogSignalsToolStripMenuItem.Image = global::JaldaNex.Graphic.Properties.Resources.LogFile;
            this.mLogSignalsToolStripMenuItem.Name = "mLogSignalsToolStripMenuItem";
            this.mLogSignalsToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mStartLoggingToolStripMenuItem
            // 
            resources.ApplyResources(this.mStartLoggingToolStripMenuItem, "mStartLoggingToolStripMenuItem");
            this.mStartLoggingToolStripMenuItem.Image = global::JaldaNex.Graphic.Properties.Resources.Record;
            this.mStartLoggingToolStripMenuItem.Name = "mStartLoggingToolStripMenuItem";
            this.mStartLoggingToolStripMenuItem.CheckedChanged += new System.EventHandler(this.mStartLoggingToolStripMenuItem_CheckedChanged);
            this.mStartLoggingToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mImportExportToolStripMenuItem
            // 
            resources.ApplyResources(this.mImportExportToolStripMenuItem, "mImportExportToolStripMenuItem");
            this.mImportExportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mImportToolStripMenuItem,
            this.mExportToolStripMenuItem,
            this.mExportClippingToolStripMenuItem});
            this.mImportExportToolStripMenuItem.Name = "mImportExportToolStripMenuItem";
            this.mImportExportToolStripMenuItem.DropDownOpening += new System.EventHandler(this.ToolStripMenuItem_DropDownOpening);
            // 
            // mImportToolStripMenuItem
            // 
            resources.ApplyResources(this.mImportToolStripMenuItem, "mImportToolStripMenuItem");
            this.mImportToolStripMenuItem.Name = "mImportToolStripMenuItem";
            this.mImportToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mExportToolStripMenuItem
            // 
            resources.ApplyResources(this.mExportToolStripMenuItem, "mExportToolStripMenuItem");
            this.mExportToolStripMenuItem.Name = "mExportToolStripMenuItem";
            this.mExportToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mExportClippingToolStripMenuItem
            // 
            resources.ApplyResources(this.mExportClippingToolStripMenuItem, "mExportClippingToolStripMenuItem");
            this.mExportClippingToolStripMenuItem.Name = "mExportClippingToolStripMenuItem";
            this.mExportClippingToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mDeleteMeasurementValuesToolStripMenuItem
            // 
            resources.ApplyResources(this.mDeleteMeasurementValuesToolStripMenuItem, "mDeleteMeasurementValuesToolStripMenuItem");
            this.mDeleteMeasurementValuesToolStripMenuItem.Name = "mDeleteMeasurementValuesToolStripMenuItem";
            this.mDeleteMeasurementValuesToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            // 
            // mSynchronizeWindowsToolStripMenuItem
            // 
            resources.ApplyResources(this.mSynchronizeWindowsToolStripMenuItem, "mSynchronizeWindowsToolStripMenuItem");
            this.mSynchronizeWindowsToolStripMenuItem.Name = "mSynchronizeWindowsToolStripMenuItem";
            this.mSynchronizeWindowsToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mStatisticsToolStripMenuItem
            // 
            resources.ApplyResources(this.mStatisticsToolStripMenuItem, "mStatisticsToolStripMenuItem");
            this.mStatisticsToolStripMenuItem.Name = "mStatisticsToolStripMenuItem";
            this.mStatisticsToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mMarkerBarContextMenuStrip
            // 
            resources.ApplyResources(this.mMarkerBarContextMenuStrip, "mMarkerBarContextMenuStrip");
            this.mMarkerBarContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mNewMarkerToolStripMenuItem2,
            this.mEditToolStripMenuItem,
            this.toolStripMenuItem6,
            this.mGoToMarkerToolStripMenuItem,
            this.mNextMarkerToolStripMenuItem,
            this.mPreviousMarkerToolStripMenuItem,
            this.toolStripMenuItem7,
            this.mTimeIntervalMeasurementToolStripMenuItem,
            this.mDeleteToolStripMenuItem,
            this.mDeleteAllToolStripMenuItem,
            this.toolStripMenuItem8,
            this.mShowToolStripMenuItem,
            this.mShowAllToolStripMenuItem,
            this.toolStripMenuItem9,
            this.mHideToolStripMenuItem,
            this.mHideAllToolStripMenuItem});
            this.mMarkerBarContextMenuStrip.Name = "mMarkerBarContextMenuStrip";
            // 
            // mNewMarkerToolStripMenuItem2
            // 
            resources.ApplyResources(this.mNewMarkerToolStripMenuItem2, "mNewMarkerToolStripMenuItem2");
            this.mNewMarkerToolStripMenuItem2.Image = global::JaldaNex.Graphic.Properties.Resources.MarkerNew;
            this.mNewMarkerToolStripMenuItem2.Name = "mNewMarkerToolStripMenuItem2";
            this.mNewMarkerToolStripMenuItem2.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mEditToolStripMenuItem
            // 
            resources.ApplyResources(this.mEditToolStripMenuItem, "mEditToolStripMenuItem");
            this.mEditToolStripMenuItem.Name = "mEditToolStripMenuItem";
            this.mEditToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            // 
            // mGoToMarkerToolStripMenuItem
            // 
            resources.ApplyResources(this.mGoToMarkerToolStripMenuItem, "mGoToMarkerToolStripMenuItem");
            this.mGoToMarkerToolStripMenuItem.Name = "mGoToMarkerToolStripMenuItem";
            this.mGoToMarkerToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mNextMarkerToolStripMenuItem
            // 
            resources.ApplyResources(this.mNextMarkerToolStripMenuItem, "mNextMarkerToolStripMenuItem");
            this.mNextMarkerToolStripMenuItem.Name = "mNextMarkerToolStripMenuItem";
            this.mNextMarkerToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mPreviousMarkerToolStripMenuItem
            // 
            resources.ApplyResources(this.mPreviousMarkerToolStripMenuItem, "mPreviousMarkerToolStripMenuItem");
            this.mPreviousMarkerToolStripMenuItem.Name = "mPreviousMarkerToolStripMenuItem";
            this.mPreviousMarkerToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            // 
            // mTimeIntervalMeasurementToolStripMenuItem
            // 
            resources.ApplyResources(this.mTimeIntervalMeasurementToolStripMenuItem, "mTimeIntervalMeasurementToolStripMenuItem");
            this.mTimeIntervalMeasurementToolStripMenuItem.Name = "mTimeIntervalMeasurementToolStripMenuItem";
            this.mTimeIntervalMeasurementToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mDeleteToolStripMenuItem
            // 
            resources.ApplyResources(this.mDeleteToolStripMenuItem, "mDeleteToolStripMenuItem");
            this.mDeleteToolStripMenuItem.Image = global::JaldaNex.Graphic.Properties.Resources.MarkerDelete;
            this.mDeleteToolStripMenuItem.Name = "mDeleteToolStripMenuItem";
            this.mDeleteToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mDeleteAllToolStripMenuItem
            // 
            resources.ApplyResources(this.mDeleteAllToolStripMenuItem, "mDeleteAllToolStripMenuItem");
            this.mDeleteAllToolStripMenuItem.Image = global::JaldaNex.Graphic.Properties.Resources.MarkerDeleteAll;
            this.mDeleteAllToolStripMenuItem.Name = "mDeleteAllToolStripMenuItem";
            this.mDeleteAllToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            // 
            // mShowToolStripMenuItem
            // 
            resources.ApplyResources(this.mShowToolStripMenuItem, "mShowToolStripMenuItem");
            this.mShowToolStripMenuItem.Name = "mShowToolStripMenuItem";
            this.mShowToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mShowAllToolStripMenuItem
            // 
            resources.ApplyResources(this.mShowAllToolStripMenuItem, "mShowAllToolStripMenuItem");
            this.mShowAllToolStripMenuItem.Name = "mShowAllToolStripMenuItem";
            this.mShowAllToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            // 
            // mHideToolStripMenuItem
            // 
            resources.ApplyResources(this.mHideToolStripMenuItem, "mHideToolStripMenuItem");
            this.mHideToolStripMenuItem.Name = "mHideToolStripMenuItem";
            this.mHideToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mHideAllToolStripMenuItem
            // 
            resources.ApplyResources(this.mHideAllToolStripMenuItem, "mHideAllToolStripMenuItem");
            this.mHideAllToolStripMenuItem.Name = "mHideAllToolStripMenuItem";
            this.mHideAllToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // GraphicOutputView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mNavigatorControl);
            this.Name = "GraphicOutputView";
            this.Load += new System.EventHandler(this.GraphicOutputView_Load);
            this.mGraphicControlContextMenuStrip.ResumeLayout(false);
            this.mMarkerBarContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Vector.BufferNavigator.NavigatorControl mNavigatorControl;
        private System.Windows.Forms.ContextMenuStrip mContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip mGraphicControlContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip mMarkerBarContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mAddSignalsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mAddMOSTSignalsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mAddVariablesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mAddSystemVariablesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mAddDiagnosticsParametersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mUserDefinedSignalsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mCANSignalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mJ1939ParameterGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mCursorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mMeasurementCursorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mDifferenceCursorToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mPauseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mPrintToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mSearchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mGoToXToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mNewMarkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mLogSignalsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mStartLoggingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mImportExportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mImportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mExportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mExportClippingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mDeleteMeasurementValuesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem mSynchronizeWindowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem mStatisticsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mNewMarkerToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mEditToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem mGoToMarkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mNextMarkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mPreviousMarkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem mTimeIntervalMeasurementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mDeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mDeleteAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem mShowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mShowAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem mHideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mHideAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mCopyScreenshotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mAddFunctionBusValuesToolStripMenuItem;
    }
}
