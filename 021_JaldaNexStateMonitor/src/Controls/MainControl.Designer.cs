using JaldaNex.StateMonitor.Controls.Configuration;
namespace JaldaNex.StateMonitor.Controls
{
    partial class MainControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip mToolTip;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeInternal();
            }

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainControl));
            this.mNavigatorControl = new JaldaNex.StateMonitor.Controls.NavigationControl();
            this.mStateViewControl = new JaldaNex.StateMonitor.Controls.Views.StateViewControl();
            this.mContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mTSMItemAddVariables = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSMenuItemAddDBObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSMItemAddSignal = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSMenuItemAddFrames = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSMenuItemAddECUs = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSMenuItemAddRawMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSMenuItemAddNetwork = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mTSMItemShowSymbolMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mTSCMItemShowConfigDialog = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSCMItemSyncWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.mTSMItemCreateGlobalMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mTSMItemRemoveTriggerMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mSplitter = new Vector.Common.Forms.ExpandableSplitter();
            this.mToolStrip = new System.Windows.Forms.ToolStrip();
            this.mTSButtonLegend = new System.Windows.Forms.ToolStripButton();
            this.mTSButtonSearch = new System.Windows.Forms.ToolStripButton();
            this.mTSButtonPause = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mTSButtonCursor = new System.Windows.Forms.ToolStripButton();
            this.mTSButtonDiffCursor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mTSButtonZoomIn = new JaldaNex.StateMonitor.Controls.RepeatButton();
            this.mTSButtonZoomOut = new JaldaNex.StateMonitor.Controls.RepeatButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mTSButtonDragZoom = new System.Windows.Forms.ToolStripButton();
            this.mTSButtonUndo = new System.Windows.Forms.ToolStripButton();
            this.mTSButtonRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mTSButtonFitX = new System.Windows.Forms.ToolStripButton();
            this.mTSButtonGoTo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mTSButtonGoToBegin = new System.Windows.Forms.ToolStripButton();
            this.mTSButtonScrollToLeft = new JaldaNex.StateMonitor.Controls.RepeatButton();
            this.mTSButtonScrollToRight = new JaldaNex.StateMonitor.Controls.RepeatButton();
            this.mTSButtonGoToEnd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mTSButtonDisplaySamplings = new System.Windows.Forms.ToolStripButton();
            this.mTSLabelTriggerInfoText = new System.Windows.Forms.ToolStripLabel();
            this.mTSLabelTriggerInfo = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mTSButtonShowConfigDialog = new System.Windows.Forms.ToolStripButton();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.mContextMenuStrip.SuspendLayout();
            this.mToolStrip.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mNavigatorControl
            // 
            resources.ApplyResources(this.mNavigatorControl, "mNavigatorControl");
            this.mNavigatorControl.Name = "mNavigatorControl";
            this.mToolTip.SetToolTip(this.mNavigatorControl, resources.GetString("mNavigatorControl.ToolTip"));
            // 
            // mStateViewControl
            // 
            resources.ApplyResources(this.mStateViewControl, "mStateViewControl");
            this.mStateViewControl.BackColor = System.Drawing.Color.White;
            this.mStateViewControl.ContextMenuStrip = this.mContextMenuStrip;
            this.mStateViewControl.CursorVisible = false;
            this.mStateViewControl.DiffCursorVisible = false;
            this.mStateViewControl.DragZoomMode = false;
            this.mStateViewControl.EnableTickBasedGrid = false;
            this.mStateViewControl.Name = "mStateViewControl";
            this.mToolTip.SetToolTip(this.mStateViewControl, resources.GetString("mStateViewControl.ToolTip"));
            // 
            // mContextMenuStrip
            // 
            resources.ApplyResources(this.mContextMenuStrip, "mContextMenuStrip");
            this.mContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mTSMItemAddVariables,
            this.mTSMenuItemAddDBObjects,
            this.mTSMenuItemAddRawMessage,
            this.mTSMenuItemAddNetwork,
            this.toolStripSeparator1,
            this.mTSMItemShowSymbolMonitor,
            this.toolStripSeparator8,
            this.mTSCMItemShowConfigDialog,
            this.mTSCMItemSyncWindows,
            this.mTSMItemCreateGlobalMarker,
            this.toolStripMenuItem1,
            this.mTSMItemRemoveTriggerMarker});
            this.mContextMenuStrip.Name = "contextMenuStrip1";
            this.mToolTip.SetToolTip(this.mContextMenuStrip, resources.GetString("mContextMenuStrip.ToolTip"));
            this.mContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mContextMenuStrip_Opening);
            this.mContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mContextMenuStrip_ItemClicked);
            // 
            // mTSMItemAddVariables
            // 
            resources.ApplyResources(this.mTSMItemAddVariables, "mTSMItemAddVariables");
            this.mTSMItemAddVariables.Name = "mTSMItemAddVariables";
            // 
            // mTSMenuItemAddDBObjects
            // 
            resources.ApplyResources(this.mTSMenuItemAddDBObjects, "mTSMenuItemAddDBObjects");
            this.mTSMenuItemAddDBObjects.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mTSMItemAddSignal,
            this.mTSMenuItemAddFrames,
            this.mTSMenuItemAddECUs});
            this.mTSMenuItemAddDBObjects.Name = "mTSMenuItemAddDBObjects";
            // 
            // mTSMItemAddSignal
            // 
            resources.ApplyResources(this.mTSMItemAddSignal, "mTSMItemAddSignal");
            this.mTSMItemAddSignal.Name = "mTSMItemAddSignal";
            // 
            // mTSMenuItemAddFrames
            // 
            resources.ApplyResources(this.mTSMenuItemAddFrames, "mTSMenuItemAddFrames");
            this.mTSMenuItemAddFrames.Name = "mTSMenuItemAddFrames";
            // 
            // mTSMenuItemAddECUs
            // 
            resources.ApplyResources(this.mTSMenuItemAddECUs, "mTSMenuItemAddECUs");
            this.mTSMenuItemAddECUs.Name = "mTSMenuItemAddECUs";
            // 
            // mTSMenuItemAddRawMessage
            // 
            resources.ApplyResources(this.mTSMenuItemAddRawMessage, "mTSMenuItemAddRawMessage");
            this.mTSMenuItemAddRawMessage.Name = "mTSMenuItemAddRawMessage";
            // 
            // mTSMenuItemAddNetwork
            // 
            resources.ApplyResources(this.mTSMenuItemAddNetwork, "mTSMenuItemAddNetwork");
            this.mTSMenuItemAddNetwork.Name = "mTSMenuItemAddNetwork";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // mTSMItemShowSymbolMonitor
            // 
            resources.ApplyResources(this.mTSMItemShowSymbolMonitor, "mTSMItemShowSymbolMonitor");
            this.mTSMItemShowSymbolMonitor.Name = "mTSMItemShowSymbolMonitor";
            // 
            // toolStripSeparator8
            // 
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // mTSCMItemShowConfigDialog
            // 
            resources.ApplyResources(this.mTSCMItemShowConfigDialog, "mTSCMItemShowConfigDialog");
            this.mTSCMItemShowConfigDialog.Name = "mTSCMItemShowConfigDialog";
            // 
            // mTSCMItemSyncWindows
            // 
            resources.ApplyResources(this.mTSCMItemSyncWindows, "mTSCMItemSyncWindows");
            this.mTSCMItemSyncWindows.Name = "mTSCMItemSyncWindows";
            // 
            // mTSMItemCreateGlobalMarker
            // 
            resources.ApplyResources(this.mTSMItemCreateGlobalMarker, "mTSMItemCreateGlobalMarker");
            this.mTSMItemCreateGlobalMarker.Name = "mTSMItemCreateGlobalMarker";
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // mTSMItemRemoveTriggerMarker
            // 
            resources.ApplyResources(this.mTSMItemRemoveTriggerMarker, "mTSMItemRemoveTriggerMarker");
            this.mTSMItemRemoveTriggerMarker.Name = "mTSMItemRemoveTriggerMarker";
            // 
            // mSplitter
            // 
            resources.ApplyResources(this.mSplitter, "mSplitter");
            this.mSplitter.BackColor = System.Drawing.SystemColors.Control;
            this.mSplitter.BackColor2 = System.Drawing.SystemColors.ControlDarkDark;
            this.mSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mSplitter.ExpandableControl = this.mNavigatorControl;
            this.mSplitter.ExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mSplitter.ExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.mSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mSplitter.GripDarkColor = System.Drawing.SystemColors.ControlText;
            this.mSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mSplitter.GripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.mSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mSplitter.HotBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.mSplitter.HotBackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this.mSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mSplitter.HotExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mSplitter.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.mSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mSplitter.HotGripDarkColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mSplitter.HotGripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.mSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mSplitter.Name = "mSplitter";
            this.mSplitter.TabStop = false;
            this.mToolTip.SetToolTip(this.mSplitter, resources.GetString("mSplitter.ToolTip"));
            // 
            // mToolStrip
            // 
            resources.ApplyResources(this.mToolStrip, "mToolStrip");
            this.mToolStrip.AllowMerge = false;
            this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mTSButtonLegend,
            this.mTSButtonSearch,
            this.mTSButtonPause,
            this.toolStripSeparator6,
            this.mTSButtonCursor,
            this.mTSButtonDiffCursor,
            this.toolStripSeparator2,
            this.mTSButtonZoomIn,
            this.mTSButtonZoomOut,
            this.toolStripSeparator7,
            this.mTSButtonDragZoom,
            this.mTSButtonUndo,
            this.mTSButtonRedo,
            this.toolStripSeparator3,
            this.mTSButtonFitX,
            this.mTSButtonGoTo,
            this.toolStripSeparator4,
            this.mTSButtonGoToBegin,
            this.mTSButtonScrollToLeft,
            this.mTSButtonScrollToRight,
            this.mTSButtonGoToEnd,
            this.toolStripSeparator5,
            this.mTSButtonDisplaySamplings,
            this.mTSLabelTriggerInfoText,
            this.mTSLabelTriggerInfo,
            this.toolStripSeparator9,
            this.mTSButtonShowConfigDialog});
            this.mToolStrip.Name = "mToolStrip";
            this.mToolTip.SetToolTip(this.mToolStrip, resources.GetString("mToolStrip.ToolTip"));
            this.mToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mToolStrip_ItemClicked);
            // 
            // mTSButtonLegend
            // 
            resources.ApplyResources(this.mTSButtonLegend, "mTSButtonLegend");
            this.mTSButtonLegend.Checked = true;
            this.mTSButtonLegend.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mTSButtonLegend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonLegend.Name = "mTSButtonLegend";
            // 
            // mTSButtonSearch
            // 
            resources.ApplyResources(this.mTSButtonSearch, "mTSButtonSearch");
            this.mTSButtonSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonSearch.Name = "mTSButtonSearch";
            // 
            // mTSButtonPause
            // 
            resources.ApplyResources(this.mTSButtonPause, "mTSButtonPause");
            this.mTSButtonPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonPause.Name = "mTSButtonPause";
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // mTSButtonCursor
            // 
            resources.ApplyResources(this.mTSButtonCursor, "mTSButtonCursor");
            this.mTSButtonCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonCursor.Name = "mTSButtonCursor";
            // 
            // mTSButtonDiffCursor
            // 
            resources.ApplyResources(this.mTSButtonDiffCursor, "mTSButtonDiffCursor");
            this.mTSButtonDiffCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonDiffCursor.Name = "mTSButtonDiffCursor";
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // mTSButtonZoomIn
            // 
            resources.ApplyResources(this.mTSButtonZoomIn, "mTSButtonZoomIn");
            this.mTSButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonZoomIn.InitialDelay = 500;
            this.mTSButtonZoomIn.Name = "mTSButtonZoomIn";
            this.mTSButtonZoomIn.RepeatDelay = 100;
            // 
            // mTSButtonZoomOut
            // 
            resources.ApplyResources(this.mTSButtonZoomOut, "mTSButtonZoomOut");
            this.mTSButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonZoomOut.InitialDelay = 500;
            this.mTSButtonZoomOut.Name = "mTSButtonZoomOut";
            this.mTSButtonZoomOut.RepeatDelay = 100;
            // 
            // toolStripSeparator7
            // 
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // mTSButtonDragZoom
            // 
            resources.ApplyResources(this.mTSButtonDragZoom, "mTSButtonDragZoom");
            this.mTSButtonDragZoom.CheckOnClick = true;
            this.mTSButtonDragZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonDragZoom.Name = "mTSButtonDragZoom";
            // 
            // mTSButtonUndo
            // 
            resources.ApplyResources(this.mTSButtonUndo, "mTSButtonUndo");
            this.mTSButtonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonUndo.Name = "mTSButtonUndo";
            // 
            // mTSButtonRedo
            // 
            resources.ApplyResources(this.mTSButtonRedo, "mTSButtonRedo");
            this.mTSButtonRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonRedo.Name = "mTSButtonRedo";
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // mTSButtonFitX
            // 
            resources.ApplyResources(this.mTSButtonFitX, "mTSButtonFitX");
            this.mTSButtonFitX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonFitX.Name = "mTSButtonFitX";
            // 
            // mTSButtonGoTo
            // 
            resources.ApplyResources(this.mTSButtonGoTo, "mTSButtonGoTo");
            this.mTSButtonGoTo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonGoTo.Name = "mTSButtonGoTo";
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // mTSButtonGoToBegin
            // 
            resources.ApplyResources(this.mTSButtonGoToBegin, "mTSButtonGoToBegin");
            this.mTSButtonGoToBegin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonGoToBegin.Name = "mTSButtonGoToBegin";
            // 
            // mTSButtonScrollToLeft
            // 
            resources.ApplyResources(this.mTSButtonScrollToLeft, "mTSButtonScrollToLeft");
            this.mTSButtonScrollToLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonScrollToLeft.InitialDelay = 500;
            this.mTSButtonScrollToLeft.Name = "mTSButtonScrollToLeft";
            this.mTSButtonScrollToLeft.RepeatDelay = 100;
            // 
            // mTSButtonScrollToRight
            // 
            resources.ApplyResources(this.mTSButtonScrollToRight, "mTSButtonScrollToRight");
            this.mTSButtonScrollToRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonScrollToRight.InitialDelay = 500;
            this.mTSButtonScrollToRight.Name = "mTSButtonScrollToRight";
            this.mTSButtonScrollToRight.RepeatDelay = 100;
            // 
            // mTSButtonGoToEnd
            // 
            resources.ApplyResources(this.mTSButtonGoToEnd, "mTSButtonGoToEnd");
            this.mTSButtonGoToEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonGoToEnd.Name = "mTSButtonGoToEnd";
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // mTSButtonDisplaySamplings
            // 
            resources.ApplyResources(this.mTSButtonDisplaySamplings, "mTSButtonDisplaySamplings");
            this.mTSButtonDisplaySamplings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonDisplaySamplings.Name = "mTSButtonDisplaySamplings";
            // 
            // mTSLabelTriggerInfoText
            // 
            resources.ApplyResources(this.mTSLabelTriggerInfoText, "mTSLabelTriggerInfoText");
            this.mTSLabelTriggerInfoText.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mTSLabelTriggerInfoText.Name = "mTSLabelTriggerInfoText";
            // 
            // mTSLabelTriggerInfo
            // 
            resources.ApplyResources(this.mTSLabelTriggerInfo, "mTSLabelTriggerInfo");
            this.mTSLabelTriggerInfo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mTSLabelTriggerInfo.Name = "mTSLabelTriggerInfo";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // mTSButtonShowConfigDialog
            // 
            resources.ApplyResources(this.mTSButtonShowConfigDialog, "mTSButtonShowConfigDialog");
            this.mTSButtonShowConfigDialog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mTSButtonShowConfigDialog.Name = "mTSButtonShowConfigDialog";
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Controls.Add(this.mStateViewControl);
            this.mainPanel.Controls.Add(this.mSplitter);
            this.mainPanel.Controls.Add(this.mNavigatorControl);
            this.mainPanel.Name = "mainPanel";
            this.mToolTip.SetToolTip(this.mainPanel, resources.GetString("mainPanel.ToolTip"));
            // 
            // MainControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.mToolStrip);
            this.Name = "MainControl";
            this.mToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.StateMonitorControl_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainControl_HelpRequested);
            this.mContextMenuStrip.ResumeLayout(false);
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private NavigationControl mNavigatorControl;
        private Vector.Common.Forms.ExpandableSplitter mSplitter;
        private System.Windows.Forms.ContextMenuStrip mContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mTSCMItemSyncWindows;
        private System.Windows.Forms.ToolStripMenuItem mTSCMItemShowConfigDialog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mTSMItemAddVariables;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem mTSMItemShowSymbolMonitor;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mTSMItemRemoveTriggerMarker;
        private System.Windows.Forms.ToolStripMenuItem mTSMItemCreateGlobalMarker;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemAddDBObjects;
        private System.Windows.Forms.ToolStripMenuItem mTSMItemAddSignal;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemAddFrames;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemAddECUs;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemAddRawMessage;
        private System.Windows.Forms.ToolStripMenuItem mTSMenuItemAddNetwork;
        private System.Windows.Forms.ToolStrip mToolStrip;
        private System.Windows.Forms.ToolStripButton mTSButtonPause;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton mTSButtonCursor;
        private System.Windows.Forms.ToolStripButton mTSButtonDiffCursor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private RepeatButton mTSButtonZoomIn;
        private RepeatButton mTSButtonZoomOut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton mTSButtonDragZoom;
        private System.Windows.Forms.ToolStripButton mTSButtonUndo;
        private System.Windows.Forms.ToolStripButton mTSButtonRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton mTSButtonFitX;
        private System.Windows.Forms.ToolStripButton mTSButtonGoTo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton mTSButtonGoToBegin;
        private RepeatButton mTSButtonScrollToLeft;
        private RepeatButton mTSButtonScrollToRight;
        private System.Windows.Forms.ToolStripButton mTSButtonGoToEnd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton mTSButtonDisplaySamplings;
        private System.Windows.Forms.ToolStripLabel mTSLabelTriggerInfoText;
        private System.Windows.Forms.ToolStripLabel mTSLabelTriggerInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton mTSButtonShowConfigDialog;
        private JaldaNex.StateMonitor.Controls.Views.StateViewControl mStateViewControl;
        private System.Windows.Forms.ToolStripButton mTSButtonLegend;
        private System.Windows.Forms.ToolStripButton mTSButtonSearch;
        private System.Windows.Forms.Panel mainPanel;
    }
}
