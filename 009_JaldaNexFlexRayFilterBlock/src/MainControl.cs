/*
 * Hosts the FlexRay filter block's editing view: a tab control with frame, PDU, ECU and event
 * filter views, an optional overview pane in the second panel of a split container, and a tool
 * strip with an on/off toggle, a pass/block mode combo box and View and Edit drop-downs. The
 * constructor reads the component's configuration to set the initial toggle, mode, tab and
 * overview state, then attaches handlers that write the user's changes back to that configuration.
 * The Edit and View menus are rebuilt from the selected view's commands when the tab changes or a
 * drop-down opens. When the hook cannot change block status during a measurement, measurement
 * start and end events disable and restore the toggle button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex;
using JaldaNex.FlexRay.FilterBlock.Controls;

namespace JaldaNex.FlexRay.FilterBlock
{
    /// <summary>
    /// Main view of the filter block: one tab per filter kind, an optional overview pane and a toolbar.
    /// </summary>
    internal class MainControl : UserControl
    {
        /// <summary>
        /// Owning component; its configuration objects and ApplicationInterface are read and
        /// written by nearly every handler below.
        /// </summary>
        private FilterBlockComponent mComponent;
        private FilterModel mModel;
        private ImageList mTabControlImgList;
        private OverviewControl mOverviewControl;
        /// <summary>
        /// True when the configuration reports the channel built in the constructor as a PDU
        /// network; the PDU tab and its overview entry are then left out.
        /// </summary>
        private bool mGenericPDUMode;
        private IContainer components;
        private ToolStrip mToolStrip;
        private ToolStripLabel toolStripLabel1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripDropDownButton mToolStripDropDownButtonView;
        private ToolStripMenuItem mMenuButtonOverview;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripDropDownButton mToolStripDropDownButtonEdit;
        private ToolStripSeparator toolStripSeparator3;
        private SplitContainer mSplitContainerMain;
        private TabControl mTabControl;
        private TabPage mTabPageFrames;
        private TabPage mTabPagePDUs;
        private FrameFilterControl mFrameFilterControl;
        private PDUFilterControl mPDUFilterControl;
        private TabPage mTabPageECUs;
        private ECUFilterControl mECUFilterControl;
        private TabPage mTabPageEvents;
        private EventFilterControl mEventFilterControl;
        private ToolStripButton mToolStripButtonToggle;
        /// <summary>
        /// Created here rather than in InitializeComponent, so the constructor inserts it into the
        /// tool strip itself.
        /// </summary>
        private ToolStripComboBoxEx mToolStripComboBoxFilterType = new ToolStripComboBoxEx();

        public MainControl(FilterBlockComponent component)
        {
            InitializeComponent();
            ((ToolStripProfessionalRenderer)ToolStripManager.Renderer).RoundedEdges = false;

            // The order of these four images fixes the indices that the ImageIndex values assigned
            // to the tab pages below select.
            mTabControlImgList = new ImageList();
            mTabControlImgList.ColorDepth = ColorDepth.Depth32Bit;
            mTabControlImgList.Images.Add(Resources.messageFR);
            mTabControlImgList.Images.Add(Resources.PDU);
            mTabControlImgList.Images.Add(Resources.nodeFR);
            mTabControlImgList.Images.Add(Resources.Event);
            mTabControl.ImageList = mTabControlImgList;

            Text = TextResources.TEXT_FORM_TITLE;
            mComponent = component;
            mModel = component.Model;

            ApplicationChannel channel = new ApplicationChannel(0u, BusType.FlexRay);
            mGenericPDUMode = mComponent.ApplicationInterface.Application.Configuration.IsPDUNetwork(channel);

            mToolStripButtonToggle.Image = Resources.FilterActivatedFR;
            mToolStripButtonToggle.ToolTipText = TextResources.TEXT_TOOLBAR_TOGGLE_BUTTON_ON;

            // Each filter view is given its tab page; mOverviewControl_OnItemClicked later selects
            // a tab by casting a view's ParentControl to TabPage.
            mFrameFilterControl.InitializeView(mComponent, mTabPageFrames);
            mPDUFilterControl.InitializeView(mComponent, mTabPagePDUs);
            mECUFilterControl.InitializeView(mComponent, mTabPageECUs);
            mEventFilterControl.InitializeView(mComponent, mTabPageEvents);

            // The View menu item is checked to match the stored visibility, so the first click on
            // it inverts both together.
            ShowOverviewPanel(mComponent.ApplicationInterface.Configuration.OverviewVisible);
            mMenuButtonOverview.Checked = mComponent.ApplicationInterface.Configuration.OverviewVisible;
            mMenuButtonOverview.Click += new EventHandler(mMenuButtonOverview_Click);
            mMenuButtonOverview.Text = TextResources.CMD_SHOW_OVERVIEW;

            // Fills the drop-downs for the tab selected at this point; later tab changes refresh
            // them through mTabControl_SelectedIndexChanged.
            UpdateEditMenuItems();
            UpdateViewMenuItems();

            mTabPageFrames.Text = mFrameFilterControl.DisplayText;
            mTabPagePDUs.Text = mPDUFilterControl.DisplayText;
            mTabPageECUs.Text = mECUFilterControl.DisplayText;
            mTabPageEvents.Text = mEventFilterControl.DisplayText;
            mTabPageFrames.ImageIndex = mFrameFilterControl.ImageIndex;
            mTabPagePDUs.ImageIndex = mPDUFilterControl.ImageIndex;
            mTabPageECUs.ImageIndex = mECUFilterControl.ImageIndex;
            mTabPageEvents.ImageIndex = mEventFilterControl.ImageIndex;

            ComboBoxEx comboBox = mToolStripComboBoxFilterType.ComboBoxExControl;
            mToolStripComboBoxFilterType.ToolTipText = TextResources.TEXT_TOOLTIP_BLOCK_MODE;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Items.Add(new ComboBoxExItem(TextResources.TEXT_FILTER_PASS, Resources.PassFilterFR));
            comboBox.Items.Add(new ComboBoxExItem(TextResources.TEXT_FILTER_BLOCK, Resources.BlockFilterFR));
            // Index 3 places the combo box after the toggle (0), its separator (1) and the label
            // (2), ahead of the separator before the View drop-down.
            mToolStrip.Items.Insert(3, mToolStripComboBoxFilterType);
            comboBox.AdjustSizeToItems();
            // Index 0 is the pass item and 1 the block item, matching the order they were added
            // above.
            comboBox.SelectedIndex = mComponent.ComponentConfiguration.FilterMode == OperationMode.PassFilter ? 0 : 1;
            // Subscribing only after the initial selection keeps that selection from being written
            // back to the configuration as a user change.
            comboBox.SelectedIndexChanged += new EventHandler(mToolStripComboBoxFilterType_SelectedIndexChanged);

            mTabControl.SelectedIndex = mComponent.ComponentConfiguration.VisibleTab;
            mTabControl.SelectedIndexChanged += new EventHandler(mTabControl_SelectedIndexChanged);
            mTabControl.SelectedIndex = mComponent.ApplicationInterface.Configuration.VisibleTab;
            mTabControl.SelectedIndexChanged += new EventHandler(mTabControl_SelectedIndexChanged);
            mTabControl.DragEnter += new DragEventHandler(mTabControl_DragEnter);
            mTabControl.DragOver += new DragEventHandler(mTabControl_DragOver);
            mTabControl.DragDrop += new DragEventHandler(mTabControl_DragDrop);

            mComponent.OnConfigurationOpened += new EventHandler(mComponent_OnConfigurationOpened);
            mComponent.ComponentActiveStateChanged += new EventHandler(OnComponentActiveStateChanged);
            mComponent.ApplicationInterface.PostEditor += new EventHandler(OnCommitPendingActions);

            // Sets only the button's check, image and tooltip from FilterEnabled; unlike
            // SetComponentActive it leaves Hook.BlockEnabled untouched.
            InitFilterComponentActiveState();
            OnCreateOverviewControl();

            if (mGenericPDUMode) {
                mTabControl.TabPages.Remove(mTabPagePDUs);
            }
        }

        /// <summary>
        /// Builds the overview pane, registers the same filter views that have tabs, and sizes the
        /// split so the second panel gets the overview's desired height.
        /// </summary>
        private void OnCreateOverviewControl()
        {
            mOverviewControl = new OverviewControl();
            mOverviewControl.Dock = DockStyle.Fill;
            mSplitContainerMain.Panel2.Controls.Add(mOverviewControl);
            mOverviewControl.Initialize(mComponent.ApplicationInterface, mModel);
            mOverviewControl.AddControlView(mFrameFilterControl);
            if (!mGenericPDUMode) {
                mOverviewControl.AddControlView(mPDUFilterControl);
            }
            mOverviewControl.AddControlView(mECUFilterControl);
            mOverviewControl.AddControlView(mEventFilterControl);
            mOverviewControl.OnItemClicked += new OverviewControl.ItemEventHandler(mOverviewControl_OnItemClicked);

            int desiredHeight = mOverviewControl.GetDesiredHeight();
            // Panel2 is the fixed panel, so this height stays when the control is resized; for
            // example Height 400 and a desired height of 120 put the splitter at 280.
            mSplitContainerMain.SplitterDistance = Height - desiredHeight;
        }

        private void mComponent_OnConfigurationOpened(object sender, EventArgs e)
        {
            mTabControl.SelectedIndex = mComponent.ApplicationInterface.Configuration.VisibleTab;
        }

        private void OnComponentActiveStateChanged(object sender, EventArgs e)
        {
            SetComponentActive(mComponent.IsActive);
        }

        /// <summary>
        /// Maps the selected tab page to its filter view; returns null when no tab is selected, and
        /// callers such as the menu builders then add no view commands.
        /// </summary>
        private IFilterControlView GetSelectedView()
        {
            if (mTabControl.SelectedTab == mTabPageFrames) {
                return mFrameFilterControl;
            }
            if (mTabControl.SelectedTab == mTabPagePDUs) {
                return mPDUFilterControl;
            }
            if (mTabControl.SelectedTab == mTabPageECUs) {
                return mECUFilterControl;
            }
            if (mTabControl.SelectedTab == mTabPageEvents) {
                return mEventFilterControl;
            }
            return null;
        }

        /// <summary>
        /// Clears first so that repeated rebuilds on tab change and drop-down opening never
        /// accumulate duplicate items and always reflect the commands' current enabled state.
        /// </summary>
        private void UpdateEditMenuItems()
        {
            mToolStripDropDownButtonEdit.DropDownItems.Clear();
            IFilterControlView view = GetSelectedView();
            if (view == null) {
                return;
            }
            List<IMenuCommand> commands = new List<IMenuCommand>();
            view.GetCommands(commands, CommandMenuType.ToolBarMenu, MenuGroup.Edit);
            MenuCommands.CreateMenuItems(commands, mToolStripDropDownButtonEdit);
        }

        private void UpdateViewMenuItems()
        {
            // Clear also removes the fixed overview item, so it is added back first and the view's
            // own View commands follow it.
            mToolStripDropDownButtonView.DropDownItems.Clear();
            mToolStripDropDownButtonView.DropDownItems.Add(mMenuButtonOverview);
            IFilterControlView view = GetSelectedView();
            if (view == null) {
                return;
            }
            List<IMenuCommand> commands = new List<IMenuCommand>();
            view.GetCommands(commands, CommandMenuType.ToolBarMenu, MenuGroup.View);
            MenuCommands.CreateMenuItems(commands, mToolStripDropDownButtonView);
        }

        /// <summary>
        /// Moves the tab control between the form and the split container's first panel; the tool
        /// strip is removed and re-added last in both branches so the Controls order, which docking
        /// layout follows, stays as InitializeComponent sets it up.
        /// </summary>
        private void ShowOverviewPanel(bool visible)
        {
            if (visible) {
                SuspendLayout();
                Controls.Remove(mToolStrip);
                Controls.Remove(mTabControl);
                mSplitContainerMain.Panel1.Controls.Add(mTabControl);
                mSplitContainerMain.Panel2.Controls.Add(mOverviewControl);
                Controls.Add(mSplitContainerMain);
                Controls.Add(mToolStrip);
                ResumeLayout();
                PerformLayout();
                return;
            }
            SuspendLayout();
            Controls.Remove(mToolStrip);
            mSplitContainerMain.Panel1.Controls.Remove(mTabControl);
            mSplitContainerMain.Panel2.Controls.Remove(mOverviewControl);
            Controls.Remove(mSplitContainerMain);
            Controls.Add(mTabControl);
            Controls.Add(mToolStrip);
            ResumeLayout();
            PerformLayout();
        }

        /// <summary>
        /// Applies an active state to both the toggle's look and the hook's BlockEnabled flag; used
        /// for runtime changes rather than for the initial display.
        /// </summary>
        private void SetComponentActive(bool state)
        {
            if (state) {
                mToolStripButtonToggle.Image = Resources.FilterActivatedFR;
                mToolStripButtonToggle.ToolTipText = TextResources.TEXT_TOOLBAR_TOGGLE_BUTTON_ON;
                mComponent.ApplicationInterface.Hook.BlockEnabled = true;
                return;
            }
            mToolStripButtonToggle.Image = Resources.FilterDeActivatedFR;
            mToolStripButtonToggle.ToolTipText = TextResources.TEXT_TOOLBAR_TOGGLE_BUTTON_OFF;
            mComponent.ApplicationInterface.Hook.BlockEnabled = false;
        }

        private void InitFilterComponentActiveState()
        {
            if (mComponent.ComponentConfiguration.FilterEnabled) {
                mToolStripButtonToggle.Checked = true;
                mToolStripButtonToggle.Image = Resources.FilterActivatedFR;
                mToolStripButtonToggle.ToolTipText = TextResources.TEXT_TOOLBAR_TOGGLE_BUTTON_ON;
                return;
            }
            mToolStripButtonToggle.Checked = false;
            mToolStripButtonToggle.Image = Resources.FilterDeActivatedFR;
            mToolStripButtonToggle.ToolTipText = TextResources.TEXT_TOOLBAR_TOGGLE_BUTTON_OFF;
        }

        /// <summary>
        /// Switches to the tab that hosts the clicked view; a parent that is not a TabPage casts to
        /// null and clears the selection.
        /// </summary>
        private void mOverviewControl_OnItemClicked(object sender, IFilterControlView view)
        {
            Control parent = view.ParentControl;
            if (parent != null) {
                mTabControl.SelectedTab = parent as TabPage;
            }
        }

        private void mTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateEditMenuItems();
            UpdateViewMenuItems();
            // Persisting the index lets mComponent_OnConfigurationOpened restore the same tab when
            // a configuration is opened.
            mComponent.ApplicationInterface.Configuration.VisibleTab = mTabControl.SelectedIndex;
        }

        private void mToolStripComboBoxFilterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs only after construction, because the handler is attached after the initial
            // selection is set.
            mComponent.ApplicationInterface.Configuration.FilterMode =
                mToolStripComboBoxFilterType.ComboBoxExControl.SelectedIndex == 0 ? OperationMode.PassFilter : OperationMode.BlockFilter;
        }

        private void mToolStripDropDownButtonEdit_DropDownOpening(object sender, EventArgs e)
        {
            UpdateEditMenuItems();
        }

        private void mToolStripDropDownButtonView_DropDownOpening(object sender, EventArgs e)
        {
            UpdateViewMenuItems();
        }

        private void mMenuButtonOverview_Click(object sender, EventArgs e)
        {
            ShowOverviewPanel(mMenuButtonOverview.Checked);
            mComponent.ApplicationInterface.Configuration.OverviewVisible = mMenuButtonOverview.Checked;
        }

        private void mToolStripButtonToggle_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked before Click fires, so this reads the new
            // state.
            SetComponentActive(mToolStripButtonToggle.Checked);
            mComponent.ComponentConfiguration.SetConfigurationDirty();
            mComponent.ComponentConfiguration.HookActivated = mToolStripButtonToggle.Checked;
        }

        private void Control_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            mComponent.ApplicationInterface.ShowHelpPage();
        }

        /// <summary>
        /// Commits pending edits of the view hosted as the first control of the selected tab when
        /// the application raises PostEditor; any exception from the cast or the call is discarded.
        /// </summary>
        internal void OnCommitPendingActions(object Sender, EventArgs e)
        {
            try {
                ((IFilterControlView)mTabControl.SelectedTab.Controls[0]).PostEditors();
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Accepts the drag as a copy only when the currently selected view reports the data as
        /// valid.
        /// </summary>
        private void mTabControl_DragEnter(object sender, DragEventArgs e)
        {
            IDataObject data = (DataObject)e.Data;
            IFilterControlView view = GetSelectedView();
            e.Effect = view.IsValidDropData(data) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Hovering a dragged item over a tab header switches to that tab and re-evaluates the
        /// effect against its view; for example, dragging over tab 2 while tab 0 is selected
        /// selects tab 2. Over the selected header or outside all headers the earlier effect is
        /// kept.
        /// </summary>
        private void mTabControl_DragOver(object sender, DragEventArgs e)
        {
            Point cursor = mTabControl.PointToClient(Control.MousePosition);
            for (int i = 0; i < mTabControl.TabCount; i++) {
                if (mTabControl.GetTabRect(i).Contains(cursor)) {
                    if (mTabControl.SelectedIndex == i) {
                        break;
                    }
                    mTabControl.SelectedIndex = i;
                    IDataObject data = (DataObject)e.Data;
                    IFilterControlView view = GetSelectedView();
                    e.Effect = view.IsValidDropData(data) ? DragDropEffects.Copy : DragDropEffects.None;
                    return;
                }
            }
        }

        /// <summary>
        /// Hands the drop to the selected view, which DragOver has switched to the tab under the
        /// pointer if a header was hovered.
        /// </summary>
        private void mTabControl_DragDrop(object sender, DragEventArgs e)
        {
            IFilterControlView view = GetSelectedView();
            view.DropData();
        }

        /// <summary>
        /// Attached by AddMeasurementHandler: the toggle is locked for the duration of a
        /// measurement.
        /// </summary>
        internal void OnComponentOnMeasurementInit(object sender, EventArgs e)
        {
            mToolStripButtonToggle.Enabled = false;
            mToolStripButtonToggle.ToolTipText = "";
        }

        internal void OnComponentOnMeasurementEnd(object sender, EventArgs e)
        {
            // Re-enables the toggle and resynchronises its look from the stored FilterEnabled
            // value.
            mToolStripButtonToggle.Enabled = true;
            InitFilterComponentActiveState();
        }

        /// <summary>
        /// Locks the toggle at once if a measurement is already running; unsubscribing before
        /// subscribing keeps one subscription per handler, since this runs on Load and on every
        /// show.
        /// </summary>
        internal void AddMeasurementHandler()
        {
            if (mComponent.ApplicationInterface.Application.Measurement.Running) {
                mToolStripButtonToggle.Enabled = false;
                mToolStripButtonToggle.ToolTipText = "";
            }
            mComponent.ApplicationInterface.Application.Measurement.Init -= new EventHandler(OnComponentOnMeasurementInit);
            mComponent.ApplicationInterface.Application.Measurement.Exit -= new EventHandler(OnComponentOnMeasurementEnd);
            mComponent.ApplicationInterface.Application.Measurement.Init += new EventHandler(OnComponentOnMeasurementInit);
            mComponent.ApplicationInterface.Application.Measurement.Exit += new EventHandler(OnComponentOnMeasurementEnd);
        }

        /// <summary>
        /// Called when the control is hidden: restores the toggle because the measurement end event
        /// will no longer reach this control.
        /// </summary>
        internal void RemoveMeasurementHandler()
        {
            mToolStripButtonToggle.Enabled = true;
            InitFilterComponentActiveState();
            mComponent.ApplicationInterface.Application.Measurement.Init -= new EventHandler(OnComponentOnMeasurementInit);
            mComponent.ApplicationInterface.Application.Measurement.Exit -= new EventHandler(OnComponentOnMeasurementEnd);
        }

        /// <summary>
        /// Attaches the measurement handlers once at load time, then detaches itself so later loads
        /// do not repeat it.
        /// </summary>
        private void MainControl_Load(object sender, EventArgs e)
        {
            if (!mComponent.ApplicationInterface.Hook.BlockStatusChangeableDuringMeasurement) {
                AddMeasurementHandler();
            }
            Load -= new EventHandler(MainControl_Load);
        }

        /// <summary>
        /// Ties the measurement subscriptions to visibility: showing adds them, hiding removes
        /// them; when the hook allows status changes during a measurement none are needed and this
        /// handler detaches itself.
        /// </summary>
        private void MainControl_VisibleChanged(object sender, EventArgs e)
        {
            if (!mComponent.ApplicationInterface.Hook.BlockStatusChangeableDuringMeasurement) {
                UserControl control = sender as UserControl;
                if (control != null && control.Visible) {
                    AddMeasurementHandler();
                    return;
                }
                if (control != null && !control.Visible) {
                    RemoveMeasurementHandler();
                    return;
                }
            } else {
                VisibleChanged -= new EventHandler(MainControl_VisibleChanged);
            }
        }

        /// <summary>
        /// The PDU page and its view are disposed explicitly because in generic PDU mode the page
        /// is removed from the tab control and would not be disposed with the control tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && mPDUFilterControl != null) {
                mPDUFilterControl.Dispose();
                mPDUFilterControl = null;
            }
            if (disposing && mTabPagePDUs != null) {
                mTabPagePDUs.Dispose();
                mTabPagePDUs = null;
            }
            if (disposing && components != null) {
                components.Dispose();
            }
            if (disposing) {
                if (mTabControlImgList != null) {
                    mTabControlImgList.Dispose();
                }
                if (mToolStripComboBoxFilterType != null) {
                    mToolStripComboBoxFilterType.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout: the toggle and the overview item start checked and the split's
        /// second panel is fixed; the constructor then overrides states from the configuration and
        /// adds the combo box.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainControl));
            mSplitContainerMain = new SplitContainer();
            mTabControl = new TabControl();
            mTabPageFrames = new TabPage();
            mFrameFilterControl = new FrameFilterControl();
            mTabPagePDUs = new TabPage();
            mPDUFilterControl = new PDUFilterControl();
            mTabPageECUs = new TabPage();
            mECUFilterControl = new ECUFilterControl();
            mTabPageEvents = new TabPage();
            mEventFilterControl = new EventFilterControl();
            mToolStrip = new ToolStrip();
            mToolStripButtonToggle = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            toolStripLabel1 = new ToolStripLabel();
            toolStripSeparator1 = new ToolStripSeparator();
            mToolStripDropDownButtonView = new ToolStripDropDownButton();
            mMenuButtonOverview = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            mToolStripDropDownButtonEdit = new ToolStripDropDownButton();
            ((ISupportInitialize)mSplitContainerMain).BeginInit();
            mSplitContainerMain.Panel1.SuspendLayout();
            mSplitContainerMain.SuspendLayout();
            mTabControl.SuspendLayout();
            mTabPageFrames.SuspendLayout();
            mTabPagePDUs.SuspendLayout();
            mTabPageECUs.SuspendLayout();
            mTabPageEvents.SuspendLayout();
            mToolStrip.SuspendLayout();
            SuspendLayout();
            //
            // mSplitContainerMain
            //
            resources.ApplyResources(mSplitContainerMain, "mSplitContainerMain");
            mSplitContainerMain.FixedPanel = FixedPanel.Panel2;
            mSplitContainerMain.Name = "mSplitContainerMain";
            mSplitContainerMain.Panel1.Controls.Add(mTabControl);
            mSplitContainerMain.TabStop = false;
            //
            // mTabControl
            //
            mTabControl.AllowDrop = true;
            mTabControl.Controls.Add(mTabPageFrames);
            mTabControl.Controls.Add(mTabPagePDUs);
            mTabControl.Controls.Add(mTabPageECUs);
            mTabControl.Controls.Add(mTabPageEvents);
            resources.ApplyResources(mTabControl, "mTabControl");
            mTabControl.Name = "mTabControl";
            mTabControl.SelectedIndex = 0;
            mTabControl.HelpRequested += new HelpEventHandler(Control_HelpRequested);
            //
            // mTabPageFrames
            //
            mTabPageFrames.Controls.Add(mFrameFilterControl);
            resources.ApplyResources(mTabPageFrames, "mTabPageFrames");
            mTabPageFrames.Name = "mTabPageFrames";
            mTabPageFrames.UseVisualStyleBackColor = true;
            //
            // mFrameFilterControl
            //
            resources.ApplyResources(mFrameFilterControl, "mFrameFilterControl");
            mFrameFilterControl.Name = "mFrameFilterControl";
            //
            // mTabPagePDUs
            //
            mTabPagePDUs.Controls.Add(mPDUFilterControl);
            resources.ApplyResources(mTabPagePDUs, "mTabPagePDUs");
            mTabPagePDUs.Name = "mTabPagePDUs";
            mTabPagePDUs.UseVisualStyleBackColor = true;
            //
            // mPDUFilterControl
            //
            resources.ApplyResources(mPDUFilterControl, "mPDUFilterControl");
            mPDUFilterControl.Name = "mPDUFilterControl";
            //
            // mTabPageECUs
            //
            mTabPageECUs.Controls.Add(mECUFilterControl);
            resources.ApplyResources(mTabPageECUs, "mTabPageECUs");
            mTabPageECUs.Name = "mTabPageECUs";
            mTabPageECUs.UseVisualStyleBackColor = true;
            //
            // mECUFilterControl
            //
            resources.ApplyResources(mECUFilterControl, "mECUFilterControl");
            mECUFilterControl.Name = "mECUFilterControl";
            //
            // mTabPageEvents
            //
            mTabPageEvents.Controls.Add(mEventFilterControl);
            resources.ApplyResources(mTabPageEvents, "mTabPageEvents");
            mTabPageEvents.Name = "mTabPageEvents";
            mTabPageEvents.UseVisualStyleBackColor = true;
            //
            // mEventFilterControl
            //
            resources.ApplyResources(mEventFilterControl, "mEventFilterControl");
            mEventFilterControl.Name = "mEventFilterControl";
            //
            // mToolStrip
            //
            mToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            mToolStrip.Items.AddRange(new ToolStripItem[] {
                mToolStripButtonToggle,
                toolStripSeparator3,
                toolStripLabel1,
                toolStripSeparator1,
                mToolStripDropDownButtonView,
                toolStripSeparator2,
                mToolStripDropDownButtonEdit});
            resources.ApplyResources(mToolStrip, "mToolStrip");
            mToolStrip.Name = "mToolStrip";
            mToolStrip.HelpRequested += new HelpEventHandler(Control_HelpRequested);
            //
            // mToolStripButtonToggle
            //
            mToolStripButtonToggle.BackColor = Color.Transparent;
            mToolStripButtonToggle.Checked = true;
            mToolStripButtonToggle.CheckOnClick = true;
            mToolStripButtonToggle.CheckState = CheckState.Checked;
            mToolStripButtonToggle.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(mToolStripButtonToggle, "mToolStripButtonToggle");
            mToolStripButtonToggle.Name = "mToolStripButtonToggle";
            mToolStripButtonToggle.Click += new EventHandler(mToolStripButtonToggle_Click);
            //
            // toolStripSeparator3
            //
            toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
            //
            // toolStripLabel1
            //
            toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(toolStripLabel1, "toolStripLabel1");
            //
            // toolStripSeparator1
            //
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            //
            // mToolStripDropDownButtonView
            //
            mToolStripDropDownButtonView.DropDownItems.AddRange(new ToolStripItem[] {
                mMenuButtonOverview});
            resources.ApplyResources(mToolStripDropDownButtonView, "mToolStripDropDownButtonView");
            mToolStripDropDownButtonView.Name = "mToolStripDropDownButtonView";
            mToolStripDropDownButtonView.DropDownOpening += new EventHandler(mToolStripDropDownButtonView_DropDownOpening);
            //
            // mMenuButtonOverview
            //
            mMenuButtonOverview.Checked = true;
            mMenuButtonOverview.CheckOnClick = true;
            mMenuButtonOverview.CheckState = CheckState.Checked;
            mMenuButtonOverview.Name = "mMenuButtonOverview";
            resources.ApplyResources(mMenuButtonOverview, "mMenuButtonOverview");
            //
            // toolStripSeparator2
            //
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            //
            // mToolStripDropDownButtonEdit
            //
            resources.ApplyResources(mToolStripDropDownButtonEdit, "mToolStripDropDownButtonEdit");
            mToolStripDropDownButtonEdit.Name = "mToolStripDropDownButtonEdit";
            mToolStripDropDownButtonEdit.DropDownOpening += new EventHandler(mToolStripDropDownButtonEdit_DropDownOpening);
            //
            // MainControl
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mSplitContainerMain);
            Controls.Add(mToolStrip);
            Name = "MainControl";
            Load += new EventHandler(MainControl_Load);
            VisibleChanged += new EventHandler(MainControl_VisibleChanged);
            mSplitContainerMain.Panel1.ResumeLayout(false);
            ((ISupportInitialize)mSplitContainerMain).EndInit();
            mSplitContainerMain.ResumeLayout(false);
            mTabControl.ResumeLayout(false);
            mTabPageFrames.ResumeLayout(false);
            mTabPagePDUs.ResumeLayout(false);
            mTabPageECUs.ResumeLayout(false);
            mTabPageEvents.ResumeLayout(false);
            mToolStrip.ResumeLayout(false);
            mToolStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
