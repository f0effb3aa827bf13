/*
 * Hosts the three filter views (frames, ECUs, events) on tab pages, together with a toolbar and an
 * optional overview panel in a split container. The constructor reads ComponentConfiguration to
 * set the toggle, the pass/block mode, the visible tab and the overview state, and the UI handlers
 * write user changes back into that configuration. The Edit and View drop-downs are rebuilt from
 * the selected view's commands each time the tab changes or a drop-down opens. When the runtime
 * hook does not allow the block status to change during a measurement, measurement Init/Exit
 * handlers disable and re-enable the toggle. Those handlers are attached on Load and on becoming
 * visible, and detached when hidden. Dispose releases images and detaches every handler the
 * control attached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.CAN.FilterBlock
{
    using JaldaNex.CAN.FilterBlock.Controls;

    internal class MainControl : UserControl
    {
        /// <summary>
        /// Owning component. It supplies the configuration, the application interface and the
        /// events this control subscribes to, so it must outlive the control until Dispose detaches
        /// the handlers.
        /// </summary>
        FilterBlockComponent mComponent;
        FilterModel mModel;
        ImageList mTabControlImgList;

        /// <summary>
        /// Created at the end of the constructor by OnCreateOverviewControl and placed in the split
        /// container's second panel.
        /// </summary>
        OverviewControl mOverviewControl;

        /// <summary>
        /// InitializeComponent must run first because it creates every designer field that the rest
        /// of the constructor uses.
        /// </summary>
        public MainControl(FilterBlockComponent component)
        {
            InitializeComponent();

            ((ToolStripProfessionalRenderer)ToolStripManager.Renderer).RoundedEdges = false;

            // Initialize the TabControl´s ImageList
            mTabControlImgList = new ImageList();
            // The order of the three Adds fixes the image indices: 0 is the CAN frame, 1 is the
            // node and 2 is the event. The ImageIndex values assigned to the tab pages below refer
            // to these indices.
            mTabControlImgList.ColorDepth = ColorDepth.Depth32Bit;
            mTabControlImgList.Images.Add(Resources.CANFrame);
            mTabControlImgList.Images.Add(Resources.Node);
            mTabControlImgList.Images.Add(Resources.Event);
            mTabControl.ImageList = mTabControlImgList;

            Text = TextResources.TEXT_FORM_TITLE;
            this.mComponent = component;
            mModel = component.Model;
            // Provisional image and tooltip. InitFilterComponentActiveState later overwrites them
            // from FilterEnabled.
            mToolStripButtonToggle.Image = Resources.CANFilterActivated;
            mToolStripButtonToggle.ToolTipText = TextResources.TEXT_TOOLBAR_TOGGLE_BUTTON_ON;

            // initialize views
            mFrameFilterControl.InitializeView(mComponent, mTabPageFrames);
            mECUFilterControl.InitializeView(mComponent, mTabPageECUs);
            mEventFilterControl.InitializeView(mComponent, mTabPageEvents);

            // Initialize overview window
            ShowOverviewPanel(mComponent.ComponentConfiguration.OverviewVisible);
            mMenuButtonOverview.Checked = mComponent.ComponentConfiguration.OverviewVisible;
            // The designer sets CheckOnClick, so Checked already holds the toggled state when this
            // Click handler runs.
            mMenuButtonOverview.Click += new EventHandler(mMenuButtonOverview_Click);
            mMenuButtonOverview.Text = TextResources.CMD_SHOW_OVERVIEW;

            // Initialize menu items
            UpdateEditMenuItems();
            UpdateViewMenuItems();

            // set tab page caption
            mTabPageFrames.Text = mFrameFilterControl.DisplayText;
            mTabPageECUs.Text = mECUFilterControl.DisplayText;
            mTabPageEvents.Text = mEventFilterControl.DisplayText;

            // set tab page image 
            mTabPageFrames.ImageIndex = mFrameFilterControl.ImageIndex;
            mTabPageECUs.ImageIndex = mECUFilterControl.ImageIndex;
            mTabPageEvents.ImageIndex = mEventFilterControl.ImageIndex;

            // adapt toolstrip
            ComboBoxEx filterModeCBox = mFilterTypeToolStripComboBox.ComboBoxExControl;
            mFilterTypeToolStripComboBox.ToolTipText = TextResources.TEXT_TOOLTIP_BLOCK_MODE;
            filterModeCBox.DropDownStyle = ComboBoxStyle.DropDownList;
            filterModeCBox.Items.Add(new ComboBoxExItem(TextResources.TEXT_FILTER_PASS, Resources.CANFilterPass));
            filterModeCBox.Items.Add(new ComboBoxExItem(TextResources.TEXT_FILTER_BLOCK, Resources.CANFilterBlock));
            filterModeCBox.AdjustSizeToItems();
            // Index 0 means PassFilter, and every other mode maps to index 1 (block). The handler
            // is attached after this assignment, so setting the initial selection does not write
            // FilterMode back.
            filterModeCBox.SelectedIndex = (mComponent.ComponentConfiguration.FilterMode == OperationMode.PassFilter) ? 0 : 1;
            filterModeCBox.SelectedIndexChanged += new EventHandler(mToolStripComboBoxFilterType_SelectedIndexChanged);
            // The tab handler is attached only after the saved tab is restored, so restoring it
            // does not rebuild menus or write VisibleTab again.
            mTabControl.SelectedIndex = mComponent.ComponentConfiguration.VisibleTab;
            mTabControl.SelectedIndexChanged += new EventHandler(mTabControl_SelectedIndexChanged);

            // handle events
            mComponent.OnConfigurationOpened += new EventHandler(mComponent_OnConfigurationOpened);
            mComponent.OnDatabaseChanged += new EventHandler(mComponent_OnDatabaseChanged);
            mComponent.OnConfigurationChanged += new EventHandler(mComponent_OnConfigurationChanged);
            mComponent.ComponentActiveStateChanged += new EventHandler(OnComponentActiveStateChanged);
            mComponent.ApplicationInterface.PostEditor += new EventHandler(OnCommitPendingActions);
            // Sets the toggle's Checked state, image and tooltip from FilterEnabled without
            // writing anything back to the configuration.
            InitFilterComponentActiveState();

            OnCreateOverviewControl();
        }

        #region overview panel management

        /// <summary>
        /// Creates the overview, registers all three views with it, and routes its item clicks to
        /// tab switching. The splitter is placed so the second panel gets the overview's desired
        /// height. For example, with Height 400 and a desired height of 120, SplitterDistance is
        /// 280. Panel2 is the fixed panel, so it keeps that height when the control is resized.
        /// </summary>
        private void OnCreateOverviewControl()
        {
            // create overview panel
            mOverviewControl = new OverviewControl();
            mOverviewControl.Dock = DockStyle.Fill;
            mSplitContainerMain.Panel2.Controls.Add(mOverviewControl);
            mOverviewControl.Initialize(mComponent, mModel);
            mOverviewControl.AddControlView(mFrameFilterControl);
            mOverviewControl.AddControlView(mECUFilterControl);
            mOverviewControl.AddControlView(mEventFilterControl);
            mOverviewControl.OnItemClicked += new OverviewControl.ItemEventHandler(mOverviewControl_OnItemClicked);

            // set split container size
            int desiredHeight = mOverviewControl.GetDesiredHeight();
            mSplitContainerMain.SplitterDistance = Height - desiredHeight;
        }

        #endregion

        /// <summary>
        /// Each image in the tab image list is disposed before the list itself. The toggle's
        /// current image is disposed along with the button.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
                if (mTabControlImgList != null)
                {
                    foreach (Image image in mTabControlImgList.Images)
                    {
                        image.Dispose();
                    }
                    mTabControlImgList.Dispose();
                }

                if (mToolStripButtonToggle != null && mToolStripButtonToggle.Image != null)
                {
                    mToolStripButtonToggle.Image.Dispose();
                    mToolStripButtonToggle.Dispose();
                }

                // detach handlers
                mComponent.OnConfigurationOpened -= new EventHandler(mComponent_OnConfigurationOpened);
                mComponent.OnDatabaseChanged -= new EventHandler(mComponent_OnDatabaseChanged);
                mComponent.OnConfigurationChanged -= new EventHandler(mComponent_OnConfigurationChanged);
                mComponent.ComponentActiveStateChanged -= new EventHandler(this.OnComponentActiveStateChanged);
                mComponent.ApplicationInterface.PostEditor -= new EventHandler(OnCommitPendingActions);
                mComponent.ApplicationInterface.Application.Measurement.Init -= new EventHandler(OnComponentOnMeasurementInit);
                mComponent.ApplicationInterface.Application.Measurement.Exit -= new EventHandler(OnComponentOnMeasurementEnd);
            }
            base.Dispose(disposing);
        }

        void mComponent_OnDatabaseChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the selected tab index into the configuration, so the configuration holds the
        /// current tab whenever it reports a change.
        /// </summary>
        void mComponent_OnConfigurationChanged(object sender, EventArgs e)
        {
            mComponent.ComponentConfiguration.VisibleTab = mTabControl.SelectedIndex;
        }

        /// <summary>
        /// Restores the saved tab, then disables the toggle if the hook forbids status changes
        /// during a measurement and a measurement is already running. The cast throws if the hook
        /// does not implement IFilteringRuntimeHook.
        /// </summary>
        void mComponent_OnConfigurationOpened(object sender, EventArgs e)
        {
            mTabControl.SelectedIndex = mComponent.ComponentConfiguration.VisibleTab;
            if (!((IFilteringRuntimeHook)mComponent.ApplicationInterface.Hook).BlockStatusChangeableDuringMeasurement)
            {
                if (mComponent.MeasurementRunning)
                {
                    mToolStripButtonToggle.Enabled = false;
                }
            }
        }

        /// <summary>
        /// ParentControl is the tab page the view was given in InitializeView, so selecting it
        /// brings that view to the front.
        /// </summary>
        void mOverviewControl_OnItemClicked(object sender, IFilterControlView view)
        {
            // switch to correct tab page
            Control ctrl = view.ParentControl;
            if (ctrl != null)
            {
                this.mTabControl.SelectedTab = ctrl as TabPage;
            }
        }

        /// <summary>
        /// Maps the selected tab page to its view. Returns null when no tab is selected.
        /// </summary>
        IFilterControlView GetSelectedView()
        {
            if (this.mTabControl.SelectedTab == mTabPageFrames)
            {
                return mFrameFilterControl;
            }
            else if (this.mTabControl.SelectedTab == mTabPageECUs)
            {
                return mECUFilterControl;
            }
            else if (this.mTabControl.SelectedTab == mTabPageEvents)
            {
                return mEventFilterControl;
            }
            return null; // undefined
        }

        /// <summary>
        /// The drop-down is cleared first so rebuilding does not stack duplicate items. With no
        /// selected view it stays empty.
        /// </summary>
        private void UpdateEditMenuItems()
        {
            // remove all menu items
            mToolStripDropDownButtonEdit.DropDownItems.Clear();

            IFilterControlView view = GetSelectedView();
            if (view == null)
            {
                return;
            }

            List<IMenuCommand> commands = new List<IMenuCommand>();
            view.GetCommands(commands, CommandMenuType.ToolbarMenu, CommandMenuGroup.Edit);
            MenuCommands.CreateMenuItems(commands, mToolStripDropDownButtonEdit);
        }

        /// <summary>
        /// Clear also removes the overview item, so it is added back first to keep it at the top.
        /// The view-specific commands follow it.
        /// </summary>
        private void UpdateViewMenuItems()
        {
            // remove all menu items
            mToolStripDropDownButtonView.DropDownItems.Clear();

            // add overview
            mToolStripDropDownButtonView.DropDownItems.Add(mMenuButtonOverview);

             IFilterControlView view = GetSelectedView();
            if (view == null)
            {
                return;
            }

            List<IMenuCommand> commands = new List<IMenuCommand>();
            view.GetCommands(commands, CommandMenuType.ToolbarMenu, CommandMenuGroup.View);
            MenuCommands.CreateMenuItems(commands, mToolStripDropDownButtonView);
        }

        /// <summary>
        /// Rebuilds both menus for the newly selected view and stores the tab index in the
        /// configuration.
        /// </summary>
        void mTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateEditMenuItems();
            UpdateViewMenuItems();
            mComponent.ComponentConfiguration.VisibleTab = mTabControl.SelectedIndex;
        }

        /// <summary>
        /// Inverse of the constructor mapping: index 0 stores PassFilter, and any other index
        /// stores BlockFilter.
        /// </summary>
        void mToolStripComboBoxFilterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            mComponent.ComponentConfiguration.FilterMode = mFilterTypeToolStripComboBox.ComboBoxExControl.SelectedIndex == 0 ? OperationMode.PassFilter : OperationMode.BlockFilter;
        }

        /// <summary>
        /// Menus are rebuilt on every opening, so the commands reflect the selected view's current
        /// state.
        /// </summary>
        private void mToolStripDropDownButtonEdit_DropDownOpening(object sender, EventArgs e)
        {
            UpdateEditMenuItems();
        }

        private void mToolStripDropDownButtonView_DropDownOpening(object sender, EventArgs e)
        {
            UpdateViewMenuItems();
        }

        /// <summary>
        /// Moves the tab control between the split container's first panel and this control
        /// directly, and adds or removes the split container. The toolbar is removed and added
        /// again last in both branches, so it keeps the same place in the Controls collection as
        /// InitializeComponent gives it. Layout is suspended so the moves are laid out once.
        /// </summary>
        void ShowOverviewPanel(bool visible)
        {
            if (visible)
            {
                this.SuspendLayout();

                Controls.Remove(mToolStrip);
                Controls.Remove(mTabControl);
                mSplitContainerMain.Panel1.Controls.Add(mTabControl);
                mSplitContainerMain.Panel2.Controls.Add(mOverviewControl);
                Controls.Add(mSplitContainerMain);
                Controls.Add(mToolStrip);

                this.ResumeLayout();
                this.PerformLayout();
            }
            else
            {
                this.SuspendLayout();

                Controls.Remove(mToolStrip);
                mSplitContainerMain.Panel1.Controls.Remove(mTabControl);
                mSplitContainerMain.Panel2.Controls.Remove(mOverviewControl);
                Controls.Remove(mSplitContainerMain);
                Controls.Add(mTabControl);
                Controls.Add(mToolStrip);

                this.ResumeLayout();
                this.PerformLayout();
            }
        }

        /// <summary>
        /// Checked has already been flipped by CheckOnClick, so it gives the new visibility. That
        /// value is both applied and saved.
        /// </summary>
        void mMenuButtonOverview_Click(object sender, EventArgs e)
        {
            ShowOverviewPanel(mMenuButtonOverview.Checked);
            mComponent.ComponentConfiguration.OverviewVisible = mMenuButtonOverview.Checked;
        }

        /// <summary>
        /// Checked holds the new state after CheckOnClick. The configuration is marked dirty and
        /// HookActivated records the same state that SetComponentActive stores in FilterEnabled.
        /// </summary>
        private void mToolStripButtonToggle_Click(object sender, EventArgs e)
        {
            SetComponentActive(mToolStripButtonToggle.Checked);
            mComponent.ComponentConfiguration.SetConfigurationDirty();
            mComponent.ComponentConfiguration.HookActivated = mToolStripButtonToggle.Checked;
        }

        /// <summary>
        /// Follows an external change of the component's active state. It updates the icon, tooltip
        /// and FilterEnabled but not the button's Checked state.
        /// </summary>
        private void OnComponentActiveStateChanged(object sender, EventArgs e)
        {
            SetComponentActive(mComponent.IsActive);
        }

        /// <summary>
        /// Writes FilterEnabled as well as the visuals. Unlike InitFilterComponentActiveState, it
        /// leaves Checked untouched.
        /// </summary>
        private void SetComponentActive(bool state)
        {
            if (state)
            {
                mToolStripButtonToggle.Image = Resources.CANFilterActivated;
                mToolStripButtonToggle.ToolTipText = TextResources.TEXT_TOOLBAR_TOGGLE_BUTTON_ON;
                mComponent.ComponentConfiguration.FilterEnabled = true;
            }
            else
            {
                mToolStripButtonToggle.Image = Resources.CANFilterDeActivated;
                mToolStripButtonToggle.ToolTipText = TextResources.TEXT_TOOLBAR_TOGGLE_BUTTON_OFF;
                mComponent.ComponentConfiguration.FilterEnabled = false;
            }
        }

        /// <summary>
        /// Reads FilterEnabled and sets Checked, image and tooltip to match. It never writes to the
        /// configuration.
        /// </summary>
        void InitFilterComponentActiveState()
        {
            if (mComponent.ComponentConfiguration.FilterEnabled)
            {
                mToolStripButtonToggle.Checked = true;
                mToolStripButtonToggle.Image = Resources.CANFilterActivated;
                mToolStripButtonToggle.ToolTipText = TextResources.TEXT_TOOLBAR_TOGGLE_BUTTON_ON;
            }
            else
            {
                mToolStripButtonToggle.Checked = false;
                mToolStripButtonToggle.Image = Resources.CANFilterDeActivated;
                mToolStripButtonToggle.ToolTipText = TextResources.TEXT_TOOLBAR_TOGGLE_BUTTON_OFF;
            }
        }

        #region Private UI event handler

        private void Control_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // open the online documentation...
            mComponent.ShowHelpPage();
        }

        #endregion

        #region Internal interface

        /// <summary>
        /// Assumes the view is the first child of the selected tab page. Any exception, such as no
        /// selected tab or a child that is not a view, is swallowed, so the post-editor event never
        /// fails here.
        /// </summary>
        internal void OnCommitPendingActions(object Sender, EventArgs e)
        {
            // the property grid is used in all three views at the same place
            // call PostEditors method for the actually used grid
            try
            {
                ((IFilterControlView)mTabControl.SelectedTab.Controls[0]).PostEditors();
            }
            catch (Exception)
            {
                // ignore it...
            }
        }

        /// <summary>
        /// Measurement Init handler. It blocks user changes to the filter state while a measurement
        /// runs.
        /// </summary>
        internal void OnComponentOnMeasurementInit(object sender, EventArgs e)
        {
            // disable filter during measurement
            mToolStripButtonToggle.Enabled = false;
            mToolStripButtonToggle.ToolTipText = "";
        }

        /// <summary>
        /// Measurement Exit handler. It re-enables the toggle and restores its image and tooltip
        /// from FilterEnabled.
        /// </summary>
        internal void OnComponentOnMeasurementEnd(object sender, EventArgs e)
        {
            // reenable filtering after measurement
            mToolStripButtonToggle.Enabled = true;
            InitFilterComponentActiveState();
        }

        /// <summary>
        /// If a measurement is already running, its Init event will not fire again, so the toggle
        /// is disabled right away.
        /// </summary>
        internal void AddMeasurementHandler()
        {
            if (mComponent.ApplicationInterface.Application.Measurement.Running)
            {
                // disable filter during measurement
                mToolStripButtonToggle.Enabled = false;
                mToolStripButtonToggle.ToolTipText = "";
            }
            // attach handlers
            mComponent.ApplicationInterface.Application.Measurement.Init -= new EventHandler(OnComponentOnMeasurementInit);
            mComponent.ApplicationInterface.Application.Measurement.Exit -= new EventHandler(OnComponentOnMeasurementEnd);
            mComponent.ApplicationInterface.Application.Measurement.Init += new EventHandler(OnComponentOnMeasurementInit);
            mComponent.ApplicationInterface.Application.Measurement.Exit += new EventHandler(OnComponentOnMeasurementEnd);
        }

        /// <summary>
        /// Leaves the toggle usable while the control is hidden, then detaches both measurement
        /// handlers.
        /// </summary>
        internal void RemoveMeasurementHandler()
        {
            // reenable filtering after measurement
            mToolStripButtonToggle.Enabled = true;
            InitFilterComponentActiveState();

            // detach measurement handlers
            mComponent.ApplicationInterface.Application.Measurement.Init -= new EventHandler(OnComponentOnMeasurementInit);
            mComponent.ApplicationInterface.Application.Measurement.Exit -= new EventHandler(OnComponentOnMeasurementEnd);
        }

        #endregion

        /// <summary>
        /// The handler unsubscribes itself, so measurement handling is attached from here only
        /// once.
        /// </summary>
        private void MainControl_Load(object sender, EventArgs e)
        {
            if (!((IFilteringRuntimeHook)mComponent.ApplicationInterface.Hook).BlockStatusChangeableDuringMeasurement)
            { 
                AddMeasurementHandler();
            }
            Load -= new EventHandler(MainControl_Load);
        }

        /// <summary>
        /// Sender is this control. When the hook allows status changes during a measurement, the
        /// handler unsubscribes itself, so later visibility changes skip this check.
        /// </summary>
        private void MainControl_VisibleChanged(object sender, EventArgs e)
        {
            if (!((IFilteringRuntimeHook)mComponent.ApplicationInterface.Hook).BlockStatusChangeableDuringMeasurement)
            { 
                UserControl uc = sender as UserControl;
                if (uc != null && uc.Visible)
                {
                    AddMeasurementHandler();
                    return;
                }
                else if (uc != null && !uc.Visible)
                {
                    RemoveMeasurementHandler();
                    return;
                }
            }
            else
            { VisibleChanged -= new EventHandler(MainControl_VisibleChanged); }
        }

        #region Component Designer generated code

        private IContainer components = null;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripDropDownButton mToolStripDropDownButtonEdit;
        private ToolStripMenuItem mMenuButtonOverview;
        private ToolStripDropDownButton mToolStripDropDownButtonView;
        private TabPage mTabPageFrames;
        private TabPage mTabPageEvents;
        private TabControl mTabControl;
        private TabPage mTabPageECUs;
        private SplitContainer mSplitContainerMain;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton mToolStripButtonToggle;
        private ToolStrip mToolStrip;
        private ECUFilterControl mECUFilterControl;
        private EventFilterControl mEventFilterControl;
        private FrameFilterControl mFrameFilterControl;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBoxEx mFilterTypeToolStripComboBox;

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainControl));
            this.mSplitContainerMain = new SplitContainer();
            this.mTabControl = new TabControl();
            this.mTabPageFrames = new TabPage();
            this.mFrameFilterControl = new FrameFilterControl();
            this.mTabPageECUs = new TabPage();
            this.mECUFilterControl = new ECUFilterControl();
            this.mTabPageEvents = new TabPage();
            this.mEventFilterControl = new EventFilterControl();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.mToolStripDropDownButtonEdit = new ToolStripDropDownButton();
            this.mMenuButtonOverview = new ToolStripMenuItem();
            this.mToolStripDropDownButtonView = new ToolStripDropDownButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.mToolStripButtonToggle = new ToolStripButton();
            this.mToolStrip = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.mFilterTypeToolStripComboBox = new ToolStripComboBoxEx();
            ((ISupportInitialize)(this.mSplitContainerMain)).BeginInit();
            this.mSplitContainerMain.Panel1.SuspendLayout();
            this.mSplitContainerMain.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.mTabPageFrames.SuspendLayout();
            this.mTabPageECUs.SuspendLayout();
            this.mTabPageEvents.SuspendLayout();
            this.mToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSplitContainerMain
            // 
            resources.ApplyResources(this.mSplitContainerMain, "mSplitContainerMain");
            this.mSplitContainerMain.FixedPanel = FixedPanel.Panel2;
            this.mSplitContainerMain.Name = "mSplitContainerMain";
            // 
            // mSplitContainerMain.Panel1
            // 
            this.mSplitContainerMain.Panel1.Controls.Add(this.mTabControl);
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.mTabPageFrames);
            this.mTabControl.Controls.Add(this.mTabPageECUs);
            this.mTabControl.Controls.Add(this.mTabPageEvents);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            // 
            // mTabPageFrames
            // 
            this.mTabPageFrames.Controls.Add(this.mFrameFilterControl);
            resources.ApplyResources(this.mTabPageFrames, "mTabPageFrames");
            this.mTabPageFrames.Name = "mTabPageFrames";
            this.mTabPageFrames.UseVisualStyleBackColor = true;
            // 
            // mFrameFilterControl
            // 
            resources.ApplyResources(this.mFrameFilterControl, "mFrameFilterControl");
            this.mFrameFilterControl.Name = "mFrameFilterControl";
            // 
            // mTabPageECUs
            // 
            this.mTabPageECUs.Controls.Add(this.mECUFilterControl);
            resources.ApplyResources(this.mTabPageECUs, "mTabPageECUs");
            this.mTabPageECUs.Name = "mTabPageECUs";
            this.mTabPageECUs.UseVisualStyleBackColor = true;
            // 
            // mECUFilterControl
            // 
            resources.ApplyResources(this.mECUFilterControl, "mECUFilterControl");
            this.mECUFilterControl.Name = "mECUFilterControl";
            // 
            // mTabPageEvents
            // 
            this.mTabPageEvents.Controls.Add(this.mEventFilterControl);
            resources.ApplyResources(this.mTabPageEvents, "mTabPageEvents");
            this.mTabPageEvents.Name = "mTabPageEvents";
            this.mTabPageEvents.UseVisualStyleBackColor = true;
            // 
            // mEventFilterControl
            // 
            resources.ApplyResources(this.mEventFilterControl, "mEventFilterControl");
            this.mEventFilterControl.Name = "mEventFilterControl";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mToolStripDropDownButtonEdit
            // 
            resources.ApplyResources(this.mToolStripDropDownButtonEdit, "mToolStripDropDownButtonEdit");
            this.mToolStripDropDownButtonEdit.Name = "mToolStripDropDownButtonEdit";
            this.mToolStripDropDownButtonEdit.DropDownOpening += new EventHandler(this.mToolStripDropDownButtonEdit_DropDownOpening);
            // 
            // mMenuButtonOverview
            // 
            this.mMenuButtonOverview.Checked = true;
            this.mMenuButtonOverview.CheckOnClick = true;
            this.mMenuButtonOverview.CheckState = CheckState.Checked;
            this.mMenuButtonOverview.Name = "mMenuButtonOverview";
            resources.ApplyResources(this.mMenuButtonOverview, "mMenuButtonOverview");
            // 
            // mToolStripDropDownButtonView
            // 
            this.mToolStripDropDownButtonView.DropDownItems.AddRange(new ToolStripItem[] {
            this.mMenuButtonOverview});
            resources.ApplyResources(this.mToolStripDropDownButtonView, "mToolStripDropDownButtonView");
            this.mToolStripDropDownButtonView.Name = "mToolStripDropDownButtonView";
            this.mToolStripDropDownButtonView.DropDownOpening += new EventHandler(this.mToolStripDropDownButtonView_DropDownOpening);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mToolStripButtonToggle
            // 
            this.mToolStripButtonToggle.BackColor = Color.Transparent;
            this.mToolStripButtonToggle.Checked = true;
            this.mToolStripButtonToggle.CheckOnClick = true;
            this.mToolStripButtonToggle.CheckState = CheckState.Checked;
            this.mToolStripButtonToggle.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mToolStripButtonToggle, "mToolStripButtonToggle");
            this.mToolStripButtonToggle.Name = "mToolStripButtonToggle";
            this.mToolStripButtonToggle.Click += new EventHandler(this.mToolStripButtonToggle_Click);
            // 
            // mToolStrip
            // 
            this.mToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.mToolStrip.Items.AddRange(new ToolStripItem[] {
            this.mToolStripButtonToggle,
            this.toolStripSeparator3,
            this.toolStripLabel1,
            this.mFilterTypeToolStripComboBox,
            this.toolStripSeparator1,
            this.mToolStripDropDownButtonView,
            this.toolStripSeparator2,
            this.mToolStripDropDownButtonEdit});
            resources.ApplyResources(this.mToolStrip, "mToolStrip");
            this.mToolStrip.Name = "mToolStrip";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // mFilterTypeToolStripComboBox
            // 
            this.mFilterTypeToolStripComboBox.Name = "mFilterTypeToolStripComboBox";
            resources.ApplyResources(this.mFilterTypeToolStripComboBox, "mFilterTypeToolStripComboBox");
            // 
            // MainControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mSplitContainerMain);
            this.Controls.Add(this.mToolStrip);
            this.Name = "MainControl";
            this.Load += new EventHandler(this.MainControl_Load);
            this.VisibleChanged += new EventHandler(this.MainControl_VisibleChanged);
            this.HelpRequested += new HelpEventHandler(this.Control_HelpRequested);
            this.mSplitContainerMain.Panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.mSplitContainerMain)).EndInit();
            this.mSplitContainerMain.ResumeLayout(false);
            this.mTabControl.ResumeLayout(false);
            this.mTabPageFrames.ResumeLayout(false);
            this.mTabPageECUs.ResumeLayout(false);
            this.mTabPageEvents.ResumeLayout(false);
            this.mToolStrip.ResumeLayout(false);
            this.mToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
