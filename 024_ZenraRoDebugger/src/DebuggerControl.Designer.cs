using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;

namespace ZenraRo.Debugger
{
    internal partial class DebuggerControl
    {
        private IContainer components;
        private TabControl mTabControl;
        private ContextMenuStrip mTabContextMenu;
        private ToolStripMenuItem mOpenToolStripMenuItem;
        private ToolStripMenuItem mCloseToolStripMenuItem;
        private ToolStripMenuItem mCloseAllButThisToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mEditToolStripMenuItem;
        private ImageList mTabImageList;
        private ContextMenuStrip mEditorContextMenu;
        private ToolStripMenuItem mEditOpenToolStripMenuItem;
        private ToolStripMenuItem mEditCloseToolStripMenuItem;
        private ToolStripMenuItem mEditCloseAllButThisToolStripMenuItem;
        private ToolStripSeparator mEditToolStripSeparator1;
        private ToolStripMenuItem mEditEditToolStripMenuItem;
        private ToolStripSeparator mEditToolStripSeparator2;
        private ToolStripMenuItem mEditCopyToolStripMenuItem;
        private ToolStripSeparator mEditToolStripSeparator3;
        private ToolStripMenuItem mEditSelectAllToolStripMenuItem;
        private ToolStripMenuItem mEditInsertRemoveBreakpointToolStripMenuItem;
        private ToolStripMenuItem mEditEnableDisableBreakpointToolStripMenuItem;
        private ToolStripMenuItem mEditRemoveAllBreakpointsToolStripMenuItem;
        private ToolStripMenuItem mEditDisableAllBreakpointsToolStripMenuItem;
        private ToolStripMenuItem mEditBreakProgramSimulationToolStripMenuItem;
        private ToolStrip mToolStrip;
        private ToolStripButton mOpenToolStripButton;
        private ToolStripButton mStartContinueToolStripButton;
        private ToolStripButton mStepIntoToolStripButton;
        private ToolStripButton mStepOverToolStripButton;
        private ToolStripButton mOpenEditorToolStripButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton mOpenTEDToolStripButton;
        private ToolStripButton mDebugModeToolStripButton;
        private ToolStripMenuItem mEditStartContinueToolStripMenuItem;
        private ToolStripSeparator mEditToolStripSeparator4;
        private ToolStripMenuItem mEditStepIntoToolStripMenuItem;
        private ToolStripMenuItem mEditStepOverToolStripMenuItem;
        private ToolStripMenuItem mEditOpenTEDToolStripMenuItem;
        private ToolStripButton mVariablesToolStripButton;
        private ToolStripButton mWatchToolStripButton;
        private DockManager mDockManager;
        private ToolStripSeparator mEditToolStripSeparator5;
        private ToolStripMenuItem mAddRemoveWatchItem;
        private ToolStripButton mBreakpointsToolStripButton;
        private AutoHideContainer autoHideContainer1;
        private AutoHideTabStripPanel autoHideTabStripPanel1;
        private AutoHideContainer autoHideContainer2;
        private AutoHideTabStripPanel autoHideTabStripPanel2;
        private AutoHideContainer autoHideContainer3;
        private AutoHideTabStripPanel autoHideTabStripPanel3;
        private AutoHideContainer autoHideContainer4;
        private AutoHideTabStripPanel autoHideTabStripPanel4;
        private ToolStripSeparator mFindToolStripSeparator;
        private ToolStripButton mFindToolStripButton;

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DebuggerControl));
            this.mTabControl = new TabControl();
            this.mTabContextMenu = new ContextMenuStrip(this.components);
            this.mOpenToolStripMenuItem = new ToolStripMenuItem();
            this.mCloseToolStripMenuItem = new ToolStripMenuItem();
            this.mCloseAllButThisToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.mEditToolStripMenuItem = new ToolStripMenuItem();
            this.mTabImageList = new ImageList(this.components);
            this.mEditorContextMenu = new ContextMenuStrip(this.components);
            this.mEditInsertRemoveBreakpointToolStripMenuItem = new ToolStripMenuItem();
            this.mEditEnableDisableBreakpointToolStripMenuItem = new ToolStripMenuItem();
            this.mEditBreakProgramSimulationToolStripMenuItem = new ToolStripMenuItem();
            this.mEditRemoveAllBreakpointsToolStripMenuItem = new ToolStripMenuItem();
            this.mEditDisableAllBreakpointsToolStripMenuItem = new ToolStripMenuItem();
            this.mEditToolStripSeparator5 = new ToolStripSeparator();
            this.mEditOpenToolStripMenuItem = new ToolStripMenuItem();
            this.mEditCloseToolStripMenuItem = new ToolStripMenuItem();
            this.mEditCloseAllButThisToolStripMenuItem = new ToolStripMenuItem();
            this.mEditToolStripSeparator4 = new ToolStripSeparator();
            this.mEditStartContinueToolStripMenuItem = new ToolStripMenuItem();
            this.mEditStepIntoToolStripMenuItem = new ToolStripMenuItem();
            this.mEditStepOverToolStripMenuItem = new ToolStripMenuItem();
            this.mEditToolStripSeparator2 = new ToolStripSeparator();
            this.mEditEditToolStripMenuItem = new ToolStripMenuItem();
            this.mEditOpenTEDToolStripMenuItem = new ToolStripMenuItem();
            this.mEditToolStripSeparator1 = new ToolStripSeparator();
            this.mAddRemoveWatchItem = new ToolStripMenuItem();
            this.mEditCopyToolStripMenuItem = new ToolStripMenuItem();
            this.mEditToolStripSeparator3 = new ToolStripSeparator();
            this.mEditSelectAllToolStripMenuItem = new ToolStripMenuItem();
            this.mToolStrip = new ToolStrip();
            this.mStartContinueToolStripButton = new ToolStripButton();
            this.mStepIntoToolStripButton = new ToolStripButton();
            this.mStepOverToolStripButton = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.mVariablesToolStripButton = new ToolStripButton();
            this.mWatchToolStripButton = new ToolStripButton();
            this.mBreakpointsToolStripButton = new ToolStripButton();
            this.mOpenEditorToolStripButton = new ToolStripButton();
            this.mOpenTEDToolStripButton = new ToolStripButton();
            this.mDebugModeToolStripButton = new ToolStripButton();
            this.mOpenToolStripButton = new ToolStripButton();
            this.mFindToolStripSeparator = new ToolStripSeparator();
            this.mFindToolStripButton = new ToolStripButton();
            this.mDockManager = new DockManager(this.components);
            this.autoHideTabStripPanel1 = new AutoHideTabStripPanel();
            this.autoHideContainer1 = new AutoHideContainer();
            this.autoHideTabStripPanel2 = new AutoHideTabStripPanel();
            this.autoHideContainer2 = new AutoHideContainer();
            this.autoHideTabStripPanel3 = new AutoHideTabStripPanel();
            this.autoHideContainer3 = new AutoHideContainer();
            this.autoHideTabStripPanel4 = new AutoHideTabStripPanel();
            this.autoHideContainer4 = new AutoHideContainer();
            this.mTabContextMenu.SuspendLayout();
            this.mEditorContextMenu.SuspendLayout();
            this.mToolStrip.SuspendLayout();
            ((ISupportInitialize)(this.mDockManager)).BeginInit();
            this.SuspendLayout();
            // 
            // mTabControl
            // 
            this.mTabControl.AllowDrop = true;
            this.mTabControl.ContextMenuStrip = this.mTabContextMenu;
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.ImageList = this.mTabImageList;
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            this.mTabControl.SelectedIndexChanged += new System.EventHandler(this.mTabControl_SelectedIndexChanged);
            this.mTabControl.DragOver += new DragEventHandler(this.mTabControl_DragOver);
            this.mTabControl.KeyDown += new KeyEventHandler(this.mTabControl_KeyDown);
            this.mTabControl.KeyUp += new KeyEventHandler(this.mTabControl_KeyUp);
            this.mTabControl.MouseDown += new MouseEventHandler(this.mTabControl_MouseDown);
            this.mTabControl.MouseMove += new MouseEventHandler(this.mTabControl_MouseMove);
            this.mTabControl.MouseUp += new MouseEventHandler(this.mTabControl_MouseUp);
            // 
            // mTabContextMenu
            // 
            this.mTabContextMenu.Items.AddRange(new ToolStripItem[] {
            this.mOpenToolStripMenuItem,
            this.mCloseToolStripMenuItem,
            this.mCloseAllButThisToolStripMenuItem,
            this.toolStripSeparator1,
            this.mEditToolStripMenuItem});
            this.mTabContextMenu.Name = "tabContextMenu";
            resources.ApplyResources(this.mTabContextMenu, "mTabContextMenu");
            this.mTabContextMenu.Opening += new CancelEventHandler(this.mTabContextMenu_Opening);
            this.mTabContextMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.mTabContextMenu_ItemClicked);
            // 
            // mOpenToolStripMenuItem
            // 
            this.mOpenToolStripMenuItem.Name = "mOpenToolStripMenuItem";
            resources.ApplyResources(this.mOpenToolStripMenuItem, "mOpenToolStripMenuItem");
            // 
            // mCloseToolStripMenuItem
            // 
            this.mCloseToolStripMenuItem.Name = "mCloseToolStripMenuItem";
            resources.ApplyResources(this.mCloseToolStripMenuItem, "mCloseToolStripMenuItem");
            // 
            // mCloseAllButThisToolStripMenuItem
            // 
            this.mCloseAllButThisToolStripMenuItem.Name = "mCloseAllButThisToolStripMenuItem";
            resources.ApplyResources(this.mCloseAllButThisToolStripMenuItem, "mCloseAllButThisToolStripMenuItem");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mEditToolStripMenuItem
            // 
            this.mEditToolStripMenuItem.Name = "mEditToolStripMenuItem";
            resources.ApplyResources(this.mEditToolStripMenuItem, "mEditToolStripMenuItem");
            // 
            // mTabImageList
            // 
            this.mTabImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("mTabImageList.ImageStream")));
            this.mTabImageList.TransparentColor = Color.Transparent;
            this.mTabImageList.Images.SetKeyName(0, "State_Invalid.png");
            this.mTabImageList.Images.SetKeyName(1, "CanNotBeCompiled.png");
            // 
            // mEditorContextMenu
            // 
            this.mEditorContextMenu.Items.AddRange(new ToolStripItem[] {
            this.mEditInsertRemoveBreakpointToolStripMenuItem,
            this.mEditEnableDisableBreakpointToolStripMenuItem,
            this.mEditBreakProgramSimulationToolStripMenuItem,
            this.mEditRemoveAllBreakpointsToolStripMenuItem,
            this.mEditDisableAllBreakpointsToolStripMenuItem,
            this.mEditToolStripSeparator5,
            this.mEditOpenToolStripMenuItem,
            this.mEditCloseToolStripMenuItem,
            this.mEditCloseAllButThisToolStripMenuItem,
            this.mEditToolStripSeparator4,
            this.mEditStartContinueToolStripMenuItem,
            this.mEditStepIntoToolStripMenuItem,
            this.mEditStepOverToolStripMenuItem,
            this.mEditToolStripSeparator2,
            this.mEditEditToolStripMenuItem,
            this.mEditOpenTEDToolStripMenuItem,
            this.mEditToolStripSeparator1,
            this.mAddRemoveWatchItem,
            this.mEditCopyToolStripMenuItem,
            this.mEditToolStripSeparator3,
            this.mEditSelectAllToolStripMenuItem});
            this.mEditorContextMenu.Name = "tabContextMenu";
            resources.ApplyResources(this.mEditorContextMenu, "mEditorContextMenu");
            this.mEditorContextMenu.Opening += new CancelEventHandler(this.mEditorContextMenu_Opening);
            this.mEditorContextMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.mEditorContextMenu_ItemClicked);
            // 
            // mEditInsertRemoveBreakpointToolStripMenuItem
            // 
            this.mEditInsertRemoveBreakpointToolStripMenuItem.Name = "mEditInsertRemoveBreakpointToolStripMenuItem";
            resources.ApplyResources(this.mEditInsertRemoveBreakpointToolStripMenuItem, "mEditInsertRemoveBreakpointToolStripMenuItem");
            // 
            // mEditEnableDisableBreakpointToolStripMenuItem
            // 
            this.mEditEnableDisableBreakpointToolStripMenuItem.Name = "mEditEnableDisableBreakpointToolStripMenuItem";
            resources.ApplyResources(this.mEditEnableDisableBreakpointToolStripMenuItem, "mEditEnableDisableBreakpointToolStripMenuItem");
            // 
            // mEditBreakProgramSimulationToolStripMenuItem
            // 
            this.mEditBreakProgramSimulationToolStripMenuItem.Name = "mEditBreakProgramSimulationToolStripMenuItem";
            resources.ApplyResources(this.mEditBreakProgramSimulationToolStripMenuItem, "mEditBreakProgramSimulationToolStripMenuItem");
            // 
            // mEditRemoveAllBreakpointsToolStripMenuItem
            // 
            this.mEditRemoveAllBreakpointsToolStripMenuItem.Name = "mEditRemoveAllBreakpointsToolStripMenuItem";
            resources.ApplyResources(this.mEditRemoveAllBreakpointsToolStripMenuItem, "mEditRemoveAllBreakpointsToolStripMenuItem");
            // 
            // mEditDisableAllBreakpointsToolStripMenuItem
            // 
            this.mEditDisableAllBreakpointsToolStripMenuItem.Name = "mEditDisableAllBreakpointsToolStripMenuItem";
            resources.ApplyResources(this.mEditDisableAllBreakpointsToolStripMenuItem, "mEditDisableAllBreakpointsToolStripMenuItem");
            // 
            // mEditToolStripSeparator5
            // 
            this.mEditToolStripSeparator5.Name = "mEditToolStripSeparator5";
            resources.ApplyResources(this.mEditToolStripSeparator5, "mEditToolStripSeparator5");
            // 
            // mEditOpenToolStripMenuItem
            // 
            this.mEditOpenToolStripMenuItem.Name = "mEditOpenToolStripMenuItem";
            resources.ApplyResources(this.mEditOpenToolStripMenuItem, "mEditOpenToolStripMenuItem");
            // 
            // mEditCloseToolStripMenuItem
            // 
            this.mEditCloseToolStripMenuItem.Name = "mEditCloseToolStripMenuItem";
            resources.ApplyResources(this.mEditCloseToolStripMenuItem, "mEditCloseToolStripMenuItem");
            // 
            // mEditCloseAllButThisToolStripMenuItem
            // 
            this.mEditCloseAllButThisToolStripMenuItem.Name = "mEditCloseAllButThisToolStripMenuItem";
            resources.ApplyResources(this.mEditCloseAllButThisToolStripMenuItem, "mEditCloseAllButThisToolStripMenuItem");
            // 
            // mEditToolStripSeparator4
            // 
            this.mEditToolStripSeparator4.Name = "mEditToolStripSeparator4";
            resources.ApplyResources(this.mEditToolStripSeparator4, "mEditToolStripSeparator4");
            // 
            // mEditStartContinueToolStripMenuItem
            // 
            this.mEditStartContinueToolStripMenuItem.Name = "mEditStartContinueToolStripMenuItem";
            resources.ApplyResources(this.mEditStartContinueToolStripMenuItem, "mEditStartContinueToolStripMenuItem");
            // 
            // mEditStepIntoToolStripMenuItem
            // 
            this.mEditStepIntoToolStripMenuItem.Name = "mEditStepIntoToolStripMenuItem";
            resources.ApplyResources(this.mEditStepIntoToolStripMenuItem, "mEditStepIntoToolStripMenuItem");
            // 
            // mEditStepOverToolStripMenuItem
            // 
            this.mEditStepOverToolStripMenuItem.Name = "mEditStepOverToolStripMenuItem";
            resources.ApplyResources(this.mEditStepOverToolStripMenuItem, "mEditStepOverToolStripMenuItem");
            // 
            // mEditToolStripSeparator2
            // 
            this.mEditToolStripSeparator2.Name = "mEditToolStripSeparator2";
            resources.ApplyResources(this.mEditToolStripSeparator2, "mEditToolStripSeparator2");
            // 
            // mEditEditToolStripMenuItem
            // 
            this.mEditEditToolStripMenuItem.Name = "mEditEditToolStripMenuItem";
            resources.ApplyResources(this.mEditEditToolStripMenuItem, "mEditEditToolStripMenuItem");
            // 
            // mEditOpenTEDToolStripMenuItem
            // 
            this.mEditOpenTEDToolStripMenuItem.Name = "mEditOpenTEDToolStripMenuItem";
            resources.ApplyResources(this.mEditOpenTEDToolStripMenuItem, "mEditOpenTEDToolStripMenuItem");
            // 
            // mEditToolStripSeparator1
            // 
            this.mEditToolStripSeparator1.Name = "mEditToolStripSeparator1";
            resources.ApplyResources(this.mEditToolStripSeparator1, "mEditToolStripSeparator1");
            // 
            // mAddRemoveWatchItem
            // 
            this.mAddRemoveWatchItem.Name = "mAddRemoveWatchItem";
            resources.ApplyResources(this.mAddRemoveWatchItem, "mAddRemoveWatchItem");
            this.mAddRemoveWatchItem.Click += new System.EventHandler(this.addRemoveWatch_Click);
            // 
            // mEditCopyToolStripMenuItem
            // 
            this.mEditCopyToolStripMenuItem.Name = "mEditCopyToolStripMenuItem";
            resources.ApplyResources(this.mEditCopyToolStripMenuItem, "mEditCopyToolStripMenuItem");
            // 
            // mEditToolStripSeparator3
            // 
            this.mEditToolStripSeparator3.Name = "mEditToolStripSeparator3";
            resources.ApplyResources(this.mEditToolStripSeparator3, "mEditToolStripSeparator3");
            // 
            // mEditSelectAllToolStripMenuItem
            // 
            this.mEditSelectAllToolStripMenuItem.Name = "mEditSelectAllToolStripMenuItem";
            resources.ApplyResources(this.mEditSelectAllToolStripMenuItem, "mEditSelectAllToolStripMenuItem");
            // 
            // mToolStrip
            // 
            this.mToolStrip.Items.AddRange(new ToolStripItem[] {
            this.mStartContinueToolStripButton,
            this.mStepIntoToolStripButton,
            this.mStepOverToolStripButton,
            this.toolStripSeparator2,
            this.mVariablesToolStripButton,
            this.mWatchToolStripButton,
            this.mBreakpointsToolStripButton,
            this.mOpenEditorToolStripButton,
            this.mOpenTEDToolStripButton,
            this.mDebugModeToolStripButton,
            this.mOpenToolStripButton,
            this.mFindToolStripSeparator,
            this.mFindToolStripButton});
            resources.ApplyResources(this.mToolStrip, "mToolStrip");
            this.mToolStrip.Name = "mToolStrip";
            // 
            // mStartContinueToolStripButton
            // 
            this.mStartContinueToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mStartContinueToolStripButton, "mStartContinueToolStripButton");
            this.mStartContinueToolStripButton.Name = "mStartContinueToolStripButton";
            this.mStartContinueToolStripButton.Click += new System.EventHandler(this.mStartContinueToolStripButton_Click);
            // 
            // mStepIntoToolStripButton
            // 
            this.mStepIntoToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mStepIntoToolStripButton, "mStepIntoToolStripButton");
            this.mStepIntoToolStripButton.Name = "mStepIntoToolStripButton";
            this.mStepIntoToolStripButton.Click += new System.EventHandler(this.mStepIntoToolStripButton_Click);
            // 
            // mStepOverToolStripButton
            // 
            this.mStepOverToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mStepOverToolStripButton, "mStepOverToolStripButton");
            this.mStepOverToolStripButton.Name = "mStepOverToolStripButton";
            this.mStepOverToolStripButton.Click += new System.EventHandler(this.mStepOverToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mVariablesToolStripButton
            // 
            this.mVariablesToolStripButton.CheckOnClick = true;
            this.mVariablesToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mVariablesToolStripButton, "mVariablesToolStripButton");
            this.mVariablesToolStripButton.Name = "mVariablesToolStripButton";
            this.mVariablesToolStripButton.Click += new System.EventHandler(this.mVariablesToolStripButton_Click);
            // 
            // mWatchToolStripButton
            // 
            this.mWatchToolStripButton.CheckOnClick = true;
            this.mWatchToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mWatchToolStripButton, "mWatchToolStripButton");
            this.mWatchToolStripButton.Name = "mWatchToolStripButton";
            this.mWatchToolStripButton.Click += new System.EventHandler(this.mWatchToolStripButton_Click);
            // 
            // mBreakpointsToolStripButton
            // 
            this.mBreakpointsToolStripButton.CheckOnClick = true;
            this.mBreakpointsToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mBreakpointsToolStripButton, "mBreakpointsToolStripButton");
            this.mBreakpointsToolStripButton.Name = "mBreakpointsToolStripButton";
            this.mBreakpointsToolStripButton.Click += new System.EventHandler(this.mBreakpointsToolStripButton_Click);
            // 
            // mOpenEditorToolStripButton
            // 
            this.mOpenEditorToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mOpenEditorToolStripButton, "mOpenEditorToolStripButton");
            this.mOpenEditorToolStripButton.Name = "mOpenEditorToolStripButton";
            this.mOpenEditorToolStripButton.Click += new System.EventHandler(this.mOpenEditorToolStripButton_Click);
            // 
            // mOpenTEDToolStripButton
            // 
            this.mOpenTEDToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mOpenTEDToolStripButton, "mOpenTEDToolStripButton");
            this.mOpenTEDToolStripButton.Name = "mOpenTEDToolStripButton";
            this.mOpenTEDToolStripButton.Click += new System.EventHandler(this.mOpenTEDToolStripButton_Click);
            // 
            // mDebugModeToolStripButton
            // 
            this.mDebugModeToolStripButton.CheckOnClick = true;
            this.mDebugModeToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mDebugModeToolStripButton, "mDebugModeToolStripButton");
            this.mDebugModeToolStripButton.Name = "mDebugModeToolStripButton";
            this.mDebugModeToolStripButton.Click += new System.EventHandler(this.mDebugModeToolStripButton_Click);
            // 
            // mOpenToolStripButton
            // 
            this.mOpenToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mOpenToolStripButton, "mOpenToolStripButton");
            this.mOpenToolStripButton.Name = "mOpenToolStripButton";
            this.mOpenToolStripButton.Click += new System.EventHandler(this.mOpenToolStripButton_Click);
            // 
            // mFindToolStripSeparator
            // 
            this.mFindToolStripSeparator.Name = "mFindToolStripSeparator";
            resources.ApplyResources(this.mFindToolStripSeparator, "mFindToolStripSeparator");
            // 
            // mFindToolStripButton
            // 
            this.mFindToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mFindToolStripButton, "mFindToolStripButton");
            this.mFindToolStripButton.Name = "mFindToolStripButton";
            this.mFindToolStripButton.Click += new System.EventHandler(this.mFindToolStripButton_Click);
            // 
            // mDockManager
            // 
            this.mDockManager.HostContainerControl = this;
            this.mDockManager.ToolWindowsCanFloat = false;
            // 
            // autoHideTabStripPanel1
            // 
            this.autoHideTabStripPanel1.AllowDrop = true;
            resources.ApplyResources(this.autoHideTabStripPanel1, "autoHideTabStripPanel1");
            this.autoHideTabStripPanel1.DockManager = this.mDockManager;
            this.autoHideTabStripPanel1.Name = "autoHideTabStripPanel1";
            // 
            // autoHideContainer1
            // 
            this.autoHideContainer1.AutoHideTabStripPanel = this.autoHideTabStripPanel1;
            this.autoHideContainer1.DockManager = this.mDockManager;
            resources.ApplyResources(this.autoHideContainer1, "autoHideContainer1");
            this.autoHideContainer1.Name = "autoHideContainer1";
            // 
            // autoHideTabStripPanel2
            // 
            this.autoHideTabStripPanel2.AllowDrop = true;
            resources.ApplyResources(this.autoHideTabStripPanel2, "autoHideTabStripPanel2");
            this.autoHideTabStripPanel2.DockManager = this.mDockManager;
            this.autoHideTabStripPanel2.Name = "autoHideTabStripPanel2";
            // 
            // autoHideContainer2
            // 
            this.autoHideContainer2.AutoHideTabStripPanel = this.autoHideTabStripPanel2;
            this.autoHideContainer2.DockManager = this.mDockManager;
            resources.ApplyResources(this.autoHideContainer2, "autoHideContainer2");
            this.autoHideContainer2.Name = "autoHideContainer2";
            // 
            // autoHideTabStripPanel3
            // 
            this.autoHideTabStripPanel3.AllowDrop = true;
            resources.ApplyResources(this.autoHideTabStripPanel3, "autoHideTabStripPanel3");
            this.autoHideTabStripPanel3.DockManager = this.mDockManager;
            this.autoHideTabStripPanel3.Name = "autoHideTabStripPanel3";
            // 
            // autoHideContainer3
            // 
            this.autoHideContainer3.AutoHideTabStripPanel = this.autoHideTabStripPanel3;
            this.autoHideContainer3.DockManager = this.mDockManager;
            resources.ApplyResources(this.autoHideContainer3, "autoHideContainer3");
            this.autoHideContainer3.Name = "autoHideContainer3";
            // 
            // autoHideTabStripPanel4
            // 
            this.autoHideTabStripPanel4.AllowDrop = true;
            resources.ApplyResources(this.autoHideTabStripPanel4, "autoHideTabStripPanel4");
            this.autoHideTabStripPanel4.DockManager = this.mDockManager;
            this.autoHideTabStripPanel4.Name = "autoHideTabStripPanel4";
            // 
            // autoHideContainer4
            // 
            this.autoHideContainer4.AutoHideTabStripPanel = this.autoHideTabStripPanel4;
            this.autoHideContainer4.DockManager = this.mDockManager;
            resources.ApplyResources(this.autoHideContainer4, "autoHideContainer4");
            this.autoHideContainer4.Name = "autoHideContainer4";
            // 
            // DebuggerControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.autoHideContainer1);
            this.Controls.Add(this.autoHideContainer2);
            this.Controls.Add(this.mTabControl);
            this.Controls.Add(this.autoHideContainer3);
            this.Controls.Add(this.autoHideContainer4);
            this.Controls.Add(this.autoHideTabStripPanel2);
            this.Controls.Add(this.autoHideTabStripPanel4);
            this.Controls.Add(this.autoHideTabStripPanel3);
            this.Controls.Add(this.autoHideTabStripPanel1);
            this.Controls.Add(this.mToolStrip);
            this.MinimumSize = new Size(500, 300);
            this.Name = "DebuggerControl";
            this.HelpRequested += new HelpEventHandler(this.DebuggerControl_HelpRequested);
            this.KeyDown += new KeyEventHandler(this.DebuggerControl_KeyDown);
            this.KeyUp += new KeyEventHandler(this.DebuggerControl_KeyUp);
            this.mTabContextMenu.ResumeLayout(false);
            this.mEditorContextMenu.ResumeLayout(false);
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            ((ISupportInitialize)(this.mDockManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
