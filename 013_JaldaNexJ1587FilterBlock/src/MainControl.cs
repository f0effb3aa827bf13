/*
 * Builds the filter editor: a toolbar with an on/off toggle, a pass/block mode combo added at
 * runtime and View/Edit drop-downs, above a split container whose top holds two tabs with the
 * parameter and node filter views and whose bottom holds the overview panel. The constructor loads
 * the initial UI state from the component's ComponentConfiguration and subscribes to component and
 * application events. UI handlers write back into that configuration (VisibleTab, FilterMode,
 * OverviewVisible, FilterEnabled, HookActivated). The Edit and View menus are rebuilt from the
 * selected tab's view commands on tab change and whenever a menu opens. If the hook does not allow
 * block status changes during a measurement, the toggle is disabled while one runs, via
 * measurement Init/Exit handlers attached on show and removed on hide.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaldaNex.J1587.FilterBlock.Controls;

namespace JaldaNex.J1587.FilterBlock
{
    partial class MainControl : UserControl
    {
        /// <summary>
        /// Source of the shared ComponentConfiguration, read during construction and written by the
        /// UI handlers below.
        /// </summary>
        private FilterBlockComponent mComponent;
        private FilterModel mModel;
        /// <summary>
        /// Tab icons. Index 0 is the message image and index 1 is the node image; each filter
        /// view's ImageIndex selects from this list.
        /// </summary>
        private ImageList mTabControlImgList;

        #region GUI Controls available in BCOs
        /// <summary>
        /// Created in the constructor and inserted into mToolStrip there, not in
        /// InitializeComponent.
        /// </summary>
        private Controls.ToolStripComboBoxEx mToolStripComboBoxFilterType;
        private System.Windows.Forms.ToolStripButton mToolStripButtonToggle;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        #endregion

        public MainControl(FilterBlockComponent component)
        {

            // Must run first, because every designer field used below is created here.
            InitializeComponent();

            // disable rounded edges
            ((ToolStripProfessionalRenderer)System.Windows.Forms.ToolStripManager.Renderer).RoundedEdges = false;

            // init tabcontrol
            this.mTabControlImgList = new ImageList();
            this.mTabControlImgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.mTabControlImgList.Images.Add(Resources.messageJ1708);
            this.mTabControlImgList.Images.Add(Resources.nodeJ1708);
            this.mTabControl.ImageList = mTabControlImgList;

            this.Text = TextResources.TEXT_FORM_TITLE;
            mComponent = component;
            mModel = component.Model;

            // state button
            mToolStripButtonToggle.Image = Resources.FilterActivatedJ1708;
            // Provisional toggle state; InitFilterComponentActiveState at the end of the
            // constructor replaces it with the configured value.
            mToolStripButtonToggle.ToolTipText = TextResources.TEXT_TOOLBAR_TOGGLE_BUTTON_ON;

            // Each view receives the tab page that hosts it. mOverviewControl_OnItemClicked later
            // switches tabs through the view's ParentControl.
            this.mPGFilterControl.InitializeView(this.mComponent, this.mTabPagePGs);
            this.mNodeFilterControl.InitializeView(this.mComponent, this.mTabPageNodes);

            ShowOverviewPanel(mComponent.ComponentConfiguration.OverviewVisible);
            // Setting Checked in code does not raise Click, so OverviewVisible is not written back
            // during construction.
            this.mMenuButtonOverview.Checked = mComponent.ComponentConfiguration.OverviewVisible;
            this.mMenuButtonOverview.Click += mMenuButtonOverview_Click;
            this.mMenuButtonOverview.Text = TextResources.CMD_SHOW_OVERVIEW;

            // Builds the menus for the initially selected tab. They are rebuilt later on tab
            // change and when a drop-down opens.
            UpdateEditMenuItems();
            UpdateViewMenuItems();

            // init tabcontrol
            this.mTabPagePGs.Text = this.mPGFilterControl.DisplayText;
            this.mTabPageNodes.Text = this.mNodeFilterControl.DisplayText;
            this.mTabPagePGs.ImageIndex = this.mPGFilterControl.ImageIndex;
            this.mTabPageNodes.ImageIndex = this.mNodeFilterControl.ImageIndex;

            // filter mode
            this.mToolStripComboBoxFilterType = new ToolStripComboBoxEx();
            this.mToolStripComboBoxFilterType.ToolTipText = TextResources.TEXT_TOOLTIP_BLOCK_MODE;
            this.mToolStripComboBoxFilterType.ComboBoxExControl.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mToolStripComboBoxFilterType.ComboBoxExControl.Items.Add(new ComboBoxExItem(TextResources.TEXT_FILTER_PASS, Resources.PassFilterJ1708));
            this.mToolStripComboBoxFilterType.ComboBoxExControl.Items.Add(new ComboBoxExItem(TextResources.TEXT_FILTER_BLOCK, Resources.BlockFilterJ1708));
            // Items 0 to 2 are the toggle, separator3 and label1, so the combo ends up between the
            // label and toolStripSeparator1.
            mToolStrip.Items.Insert(3, this.mToolStripComboBoxFilterType);
            this.mToolStripComboBoxFilterType.ComboBoxExControl.AdjustSizeToItems();
            // Index 0 is the pass item and maps to PassFilter, index 1 is block and maps to BlockFilter.
            // This must follow the order of the two Items.Add calls above and the mapping in the
            // SelectedIndexChanged handler.
            this.mToolStripComboBoxFilterType.ComboBoxExControl.SelectedIndex = mComponent.ComponentConfiguration.FilterMode == OperationMode.PassFilter ? 0 : 1;
            // Subscribed only after the initial SelectedIndex is set, so restoring the saved mode
            // does not write FilterMode back.
            this.mToolStripComboBoxFilterType.ComboBoxExControl.SelectedIndexChanged += mToolStripComboBoxFilterType_SelectedIndexChanged;

            // tabshortcut
            this.mTabControl.SelectedIndex = mComponent.ComponentConfiguration.VisibleTab;
            // Likewise subscribed after restoring VisibleTab, so the restore does not trigger a
            // menu rebuild or write the value back.
            this.mTabControl.SelectedIndexChanged += mTabControl_SelectedIndexChanged;

            int overviewHeight = mOverviewControl.GetDesiredHeight();
            // Panel2 is the fixed panel, so this reserves the overview's desired height at the
            // bottom. For example, Height 400 and a desired height of 120 give a splitter distance
            // of 280.
            this.mSplitContainerMain.SplitterDistance = Height - overviewHeight;

            // init overview control
            this.mOverviewControl.Initialize(mComponent, mModel);
            this.mOverviewControl.AddControlView(mPGFilterControl);
            this.mOverviewControl.AddControlView(mNodeFilterControl);
            this.mOverviewControl.OnItemClicked += mOverviewControl_OnItemClicked;

            this.mComponent.OnConfigurationOpened += mComponent_OnConfigurationOpened;
            this.mComponent.OnDatabaseChanged += mComponent_OnDatabaseChanged;
            this.mComponent.OnConfigurationChanged += mComponent_OnConfigurationChanged;
            this.mComponent.ComponentActiveStateChanged += OnComponentActiveStateChanged;

            // When the application raises PostEditor, pending edits in the visible filter view are
            // committed.
            mComponent.ApplicationInterface.PostEditor += OnCommitPendingActions;

            // Syncs the toggle's Checked state, image and tooltip with the configured
            // FilterEnabled.
            InitFilterComponentActiveState();
        }

        private void mComponent_OnDatabaseChanged( object sender, EventArgs e )
        {
        }

        private void mComponent_OnConfigurationChanged( object sender, EventArgs e )
        {
            // Stores the current tab in the configuration so it is saved with it.
            mComponent.ComponentConfiguration.VisibleTab = this.mTabControl.SelectedIndex;
        }

        private void mComponent_OnConfigurationOpened( object sender, EventArgs e )
        {
            // If the index changes, this raises mTabControl_SelectedIndexChanged, which rebuilds
            // both menus and writes VisibleTab again.
            this.mTabControl.SelectedIndex = this.mComponent.ComponentConfiguration.VisibleTab;
        }

        /// <summary>
        /// Update tab after item selection via overview control
        /// </summary>
        private void mOverviewControl_OnItemClicked( object sender, IFilterControlView e )
        {
            // The clicked view's hosting control is expected to be its tab page. A parent that is
            // not a TabPage becomes null after the cast.
            Control parent = e.ParentControl;
            if (parent != null)
                mTabControl.SelectedTab = parent as TabPage;
        }

        private IFilterControlView GetSelectedView()
        {
            // Maps the selected tab to its view. Returns null when neither page is selected, and
            // callers then skip command gathering.
            if (mTabControl.SelectedTab == mTabPagePGs)
                return mPGFilterControl;
            if (mTabControl.SelectedTab == mTabPageNodes)
                return mNodeFilterControl;
            return null;
        }

        private void UpdateEditMenuItems()
        {
            // Cleared before each rebuild so repeated calls do not pile up duplicate items.
            mToolStripDropDownButtonEdit.DropDownItems.Clear();
            var ctrlView = GetSelectedView();
            if (ctrlView != null)
            {
                var commands = new List<IMenuCommand>();
                // The view adds only the commands it offers for the "Edit" category to the list.
                ctrlView.GetCommands(commands, "Edit");
                MenuCommands.CreateMenuItems(commands, mToolStripDropDownButtonEdit);
            }
        }

        private void UpdateViewMenuItems()
        {
            // Clear also removes the designer's overview item, so it is re-added first to keep it
            // at the top of the View menu.
            mToolStripDropDownButtonView.DropDownItems.Clear();
            mToolStripDropDownButtonView.DropDownItems.Add(mMenuButtonOverview);
            var ctrlView = GetSelectedView();
            if (ctrlView != null)
            {
                var commands = new List<IMenuCommand>();
                ctrlView.GetCommands(commands, "View");
                MenuCommands.CreateMenuItems(commands, mToolStripDropDownButtonView);
            }
        }

        private void mTabControl_SelectedIndexChanged( object sender, EventArgs e )
        {
            UpdateEditMenuItems();
            UpdateViewMenuItems();
            mComponent.ComponentConfiguration.VisibleTab = this.mTabControl.SelectedIndex;
        }

        private void mToolStripComboBoxFilterType_SelectedIndexChanged( object sender, EventArgs e )
        {
             // Index 0 maps to PassFilter. Any other value, including -1, maps to BlockFilter.
             mComponent.ComponentConfiguration.FilterMode = mToolStripComboBoxFilterType.ComboBoxExControl.SelectedIndex == 0 ? OperationMode.PassFilter : OperationMode.BlockFilter;
        }

        private void mToolStripDropDownButtonEdit_DropDownOpening( object sender, EventArgs e )
        {
            UpdateEditMenuItems();
        }

        private void mToolStripDropDownButtonView_DropDownOpening( object sender, EventArgs e )
        {
            UpdateViewMenuItems();
        }

        private void ShowOverviewPanel( bool visible )
        {
            // Collapsing Panel2 hides the overview and gives Panel1 the full height.
            mSplitContainerMain.Panel2Collapsed = !visible;
            mSplitContainerMain.Refresh();
        }

        private void mMenuButtonOverview_Click( object sender, EventArgs e )
        {
            ShowOverviewPanel( mMenuButtonOverview.Checked );
            mComponent.ComponentConfiguration.OverviewVisible = mMenuButtonOverview.Checked;
        }

        private void mToolStripButtonToggle_Click( object sender, EventArgs e )
        {
            // SetComponentActive writes FilterEnabled first. The configuration is then marked
            // dirty and HookActivated mirrors the button.
            SetComponentActive( mToolStripButtonToggle.Checked );
            mComponent.ComponentConfiguration.SetConfigurationDirty();
            mComponent.ComponentConfiguration.HookActivated = mToolStripButtonToggle.Checked;
        }

        private void OnComponentActiveStateChanged(object sender, EventArgs e)
        {
            // Keeps the button in step when the component's active state is changed elsewhere.
            SetComponentActive(mComponent.IsActive);
        }

        /// <summary>
        /// Unlike InitFilterComponentActiveState, this writes FilterEnabled but leaves the button's
        /// Checked state alone.
        /// </summary>
        private void SetComponentActive( bool state )
        {
            if ( state )
            {
                mToolStripButtonToggle.Image = Resources.FilterActivatedJ1708;
                mToolStripButtonToggle.ToolTipText = TextResources.TEXT_TOOLBAR_TOGGLE_BUTTON_ON;
                mComponent.ComponentConfiguration.FilterEnabled = true;
            }
            else
            {
                mToolStripButtonToggle.Image = Resources.FilterDeActivatedJ1708;
                mToolStripButtonToggle.ToolTipText = TextResources.TEXT_TOOLBAR_TOGGLE_BUTTON_OFF;
                mComponent.ComponentConfiguration.FilterEnabled = false;
            }
        }

        /// <summary>
        /// Read-only counterpart of SetComponentActive: it derives Checked, image and tooltip from
        /// FilterEnabled and changes no configuration.
        /// </summary>
        private void InitFilterComponentActiveState()
        {
            if ( mComponent.ComponentConfiguration.FilterEnabled )
            {
                mToolStripButtonToggle.Checked = true;
                mToolStripButtonToggle.Image = Resources.FilterActivatedJ1708;
                mToolStripButtonToggle.ToolTipText = TextResources.TEXT_TOOLBAR_TOGGLE_BUTTON_ON;
            }
            else
            {
                mToolStripButtonToggle.Checked = false;
                mToolStripButtonToggle.Image = Resources.FilterDeActivatedJ1708;
                mToolStripButtonToggle.ToolTipText = TextResources.TEXT_TOOLBAR_TOGGLE_BUTTON_OFF;
            }
        }

        private void Control_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            mComponent.ShowHelpPage();
        }

        private void mToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        internal void OnCommitPendingActions(object Sender, EventArgs e)
        {
            // Assumes the selected tab's first child is an IFilterControlView. A null tab, a child
            // of another type, or a failure in PostEditors ends in the empty catch.
            try
            {
                ((IFilterControlView)mTabControl.SelectedTab.Controls[0]).PostEditors();
            }
            catch ( Exception )
            {
                ;
            }
        }

        internal void OnComponentOnMeasurementInit( object sender, EventArgs e )
        {
            // Measurement start: the toggle is disabled and its tooltip cleared.
            mToolStripButtonToggle.Enabled = false;
            mToolStripButtonToggle.ToolTipText = "";
        }

        internal void OnComponentOnMeasurementEnd( object sender, EventArgs e )
        {
            mToolStripButtonToggle.Enabled = true;
            // Measurement end: the toggle is enabled again and its image and state are restored
            // from FilterEnabled.
            InitFilterComponentActiveState();
        }

        private void MainControl_VisibleChanged(object sender, EventArgs e)
        {
            // Measurement tracking is needed only when the hook forbids block status changes
            // during a measurement.
            if (mComponent.ApplicationInterface.Hook.BlockStatusChangeableDuringMeasurement == false)
            {
                UserControl userControl = sender as UserControl;
                if (userControl != null && userControl.Visible)
                {
                    // If the control becomes visible while a measurement is already running, no
                    // Init event will come, so the toggle is disabled here.
                    if (mComponent.ApplicationInterface.Application.Measurement.Running)
                    {
                        this.mToolStripButtonToggle.Enabled = false;
                        this.mToolStripButtonToggle.ToolTipText = "";
                    }
                    // Detaching before attaching means repeated show events leave exactly one
                    // subscription each. Removing a handler that is not attached has no effect.
                    mComponent.ApplicationInterface.Application.Measurement.Init -= OnComponentOnMeasurementInit;
                    mComponent.ApplicationInterface.Application.Measurement.Exit -= OnComponentOnMeasurementEnd;
                    mComponent.ApplicationInterface.Application.Measurement.Init += OnComponentOnMeasurementInit;
                    mComponent.ApplicationInterface.Application.Measurement.Exit += OnComponentOnMeasurementEnd;
                }
                else if (userControl != null && userControl.Visible == false)
                {
                    // While hidden, the measurement handlers are detached and the toggle is reset
                    // to its configured state.
                    this.mToolStripButtonToggle.Enabled = true;
                    InitFilterComponentActiveState();
                    mComponent.ApplicationInterface.Application.Measurement.Init -= OnComponentOnMeasurementInit;
                    mComponent.ApplicationInterface.Application.Measurement.Exit -= OnComponentOnMeasurementEnd;
                }
            }
            else
            {
                // When changes are allowed, the handler removes itself on the first visibility
                // change, so the hook flag is checked only once.
                VisibleChanged -= MainControl_VisibleChanged;
            }
        }
    }
}
