/*
 * Hosts the filter block's editing UI: four filter views on tabs, an overview panel, and a toolbar
 * with an on/off button, a pass/block mode selector and View and Edit menus. The constructor binds
 * each view and the overview to the FilterBlock, fills the mode combo box and subscribes to
 * condition-list, options and commit events; Dispose detaches those. The shared state lives in
 * FilterBlock.Configuration. Toolbar handlers write to it, then UpdateControls,
 * UpdateConditionHints and UpdateMenuItems re-read it to refresh the UI. When the hook cannot
 * change block status during a measurement, measurement Init and Exit handlers disable and
 * re-enable the on/off button while the control is visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using JaldaNex.AFDX.FilterBlock.Controls;

using JaldaNex;

namespace JaldaNex.AFDX.FilterBlock
{
    public partial class FilterBlockControl : UserControl
    {
        public FilterBlockControl(FilterBlock filterBlock)
        {
            // The designer controls must exist before the views and the combo box below are set
            // up.
            InitializeComponent();

            mFilterBlock = filterBlock;
            Text = Properties.Resources.WindowTitle;
            ContextMenuStrip = mContextMenuStrip;

            mMessageFilterView.Init(this, FilterBlock);
            mTxAppFilterView.Init(this, FilterBlock);
            mRxAppFilterView.Init(this, FilterBlock);
            mBagFlagsFilterView.Init(this, FilterBlock);

            // Views are registered with the overview in the same order as the tabs, and
            // OnOverviewSelected copies the overview's SelectedIndex straight into the tab
            // control.
            mOverviewControl.AddControlView(mMessageFilterView);
            mOverviewControl.AddControlView(mTxAppFilterView);
            mOverviewControl.AddControlView(mRxAppFilterView);
            mOverviewControl.AddControlView(mBagFlagsFilterView);

            ComboBoxEx comboBox = mTypeComboBox.ComboBoxExControl;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // Index 0 holds the pass-filter item and index 1 the block-filter item, and the
            // selected index is cast to and from OperationMode.
            comboBox.Items.Add(new ComboBoxExItem(Properties.Resources.CbPassFilterText, Properties.Resources.PassFilter));
            comboBox.Items.Add(new ComboBoxExItem(Properties.Resources.CbStopFilterText, Properties.Resources.BlockFilter));
            comboBox.AdjustSizeToItems();
            comboBox.SelectedIndex = (int)FilterBlock.Configuration.OperationMode;
            // Subscribing only after the initial SelectedIndex is set keeps that first selection
            // from writing back into the configuration.
            comboBox.SelectedIndexChanged += OnFilterModeChanged;

            int height = mOverviewControl.GetDesiredHeight();
            // Leaves the overview its desired height at the bottom: a Height of 400 and a desired
            // height of 120 put the splitter at 280. Panel2 is the fixed panel, so it keeps that
            // size when the control resizes.
            mMainSplitContainer.SplitterDistance = Height - height;

            // The source objects keep these handlers alive, so each subscription added here is
            // removed again in Dispose.
            FilterBlock.Configuration.FilterConditions.ListChanged += OnConditionsListChanged;
            FilterBlock.Application.Options.OptionsChanged += OnOptionsChanged;
            FilterBlock.Application.Configuration.CommitPendingActions += OnCommitPendingActions;

            UpdateControls();
            UpdateMenuItems();
        }

        public FilterBlock FilterBlock
        {
            get { return mFilterBlock; }
        }

        public IFilterView SelectedView
        {
            get
            {
                // Indices follow the tab order set in InitializeComponent; any other index, such
                // as -1 with no tab selected, yields null.
                switch (mTabControl.SelectedIndex)
                {
                case 0: return mMessageFilterView;
                case 1: return mTxAppFilterView;
                case 2: return mRxAppFilterView;
                case 3: return mBagFlagsFilterView;
                default: return null;
                }
            }
        }

        public int SelectedTabIndex()
        {
            return mTabControl.SelectedIndex;
        }

        public void UpdateControls()
        {
            // Re-reads everything from the configuration, so calling this after any change
            // resynchronises the combo box, the button image and tooltip, the overview label and
            // the overview colours.
            FilterConfiguration config = FilterBlock.Configuration;
            mTypeComboBox.ComboBoxExControl.SelectedIndex = (int) config.OperationMode;
            if (config.FilterEnabled)
            {
                mEnableFilterButton.Image = Properties.Resources.FilterButtonOn;
                mEnableFilterButton.Checked = true;
                mEnableFilterButton.ToolTipText = Properties.Resources.Deactivate;
            }
            else
            {
                mEnableFilterButton.Image = Properties.Resources.FilterButtonOff;
                mEnableFilterButton.Checked = false;
                mEnableFilterButton.ToolTipText = Properties.Resources.Activate;
            }

            if (config.OperationMode == OperationMode.PassFilter)
            {
                mOverviewLabel.Text = Properties.Resources.LabelPassFilter;
            }
            else
            {
                mOverviewLabel.Text = Properties.Resources.LabelBlockFilter;
            }

            mOverviewControl.SetPassStopColor(config.OperationMode);
        }

        public void UpdateConditionHints()
        {
            mOverviewControl.RefreshConditionHints(SelectedView);
        }

        internal int GetFirstCondition()
        {
            return mOverviewControl.GetFirstCondition();
        }

        /// <summary>
        /// Update the state of the menu entries which are context dependent.
        /// </summary>
        public void UpdateMenuItems()
        {
            // Tab 3 holds the bag-flags view, where Enable All and Disable All stay disabled.
            bool standardTabSelected = mTabControl.SelectedIndex != 3;

            int enabledCount = 0;
            // totalCount includes every condition, while enabledCount counts only enabled
            // FilterCondition entries. With five conditions of which three are enabled filter
            // conditions, both items are enabled. With all five enabled, Enable All is disabled.
            int totalCount = FilterBlock.Configuration.FilterConditions.Count;

            FilterCondition fCondition;
            foreach (BaseCondition cond in FilterBlock.Configuration.FilterConditions)
            {
                if (cond is FilterCondition)
                {
                    fCondition = cond as FilterCondition;
                    if (fCondition.Enabled)
                    {
                        enabledCount++;
                    }
                }
            }

            mEnableAllMenuItem.Enabled = (standardTabSelected && enabledCount < totalCount && totalCount != 0);
            mDisableAllMenuItem.Enabled = (standardTabSelected && enabledCount > 0 && totalCount != 0);

            UpdateEditMenuItems();
        }

        internal void OnCommitPendingActions(object sender, EventArgs args)
        {
            // Any exception from posting the selected view's editors, including one caused by a
            // null SelectedView, is swallowed so the application-wide commit continues.
            try
            {
                SelectedView.PostEditors();
            }
            catch (Exception)
            {
            }
        }

        private void OnShowOverview(object sender, EventArgs args)
        {
            // Panel2 holds the overview, so unchecking the item collapses it and the tabs take the
            // whole area.
            mShowOverviewMenuItem.Checked = !mShowOverviewMenuItem.Checked;
            mMainSplitContainer.Panel2Collapsed = !mShowOverviewMenuItem.Checked;
        }

        private void OnTabChanged(object sender, TabControlEventArgs args)
        {
            UpdateConditionHints();
            UpdateControls();
            UpdateMenuItems();
        }

        private void OnOverviewSelected(object sender, EventArgs args)
        {
            mTabControl.SelectedIndex = mOverviewControl.SelectedIndex;
        }

        private void OnFilterModeChanged(object sender, EventArgs args)
        {
            // The combo index is cast directly to OperationMode, which relies on the item order
            // set in the constructor.
            FilterBlock.Configuration.OperationMode = (OperationMode)mTypeComboBox.ComboBoxExControl.SelectedIndex;
            UpdateConditionHints();
            UpdateControls();
        }

        private void OnEnableFilter(object sender, EventArgs args)
        {
            // Toggles from the configuration rather than from the button's own Checked state, and
            // keeps HookActivated equal to FilterEnabled. UpdateControls then sets Checked, the
            // image and the tooltip to match.
            FilterBlock.Configuration.FilterEnabled = !FilterBlock.Configuration.FilterEnabled;
            FilterBlock.Configuration.HookActivated = FilterBlock.Configuration.FilterEnabled;
            UpdateControls();
        }

        /// <summary>
        /// Handles adding/removing/enabling/disabling of filter conditions.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnConditionsListChanged(object sender, System.ComponentModel.ListChangedEventArgs args)
        {
            UpdateConditionHints();
            UpdateMenuItems();
        }

        private void OnOptionsChanged(object sender, EventArgs args)
        {
            UpdateControls();
        }

        private void OnShowHelp(object sender, HelpEventArgs args)
        {
            FilterBlock.HelpRequested();
        }

        /// <summary>
        /// Invokes the context menu of the PacketDataGrid while having focus when Apps
        /// (or Menu) key is pressed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnKeyUp(object sender, KeyEventArgs args)
        {
            // The menu opens at the selected tab's Bounds location, taken in that tab's own
            // coordinates.
            if (args.KeyCode.Equals(Keys.Apps) && SelectedView.GetContextMenuPacketGrid() != null)
            {
                TabPage selectedTab = mTabControl.SelectedTab;
                SelectedView.GetContextMenuPacketGrid().Show(selectedTab, selectedTab.Bounds.Location);
            }
        }

        /// <summary>
        /// Invokes the context menu of the PacketDataGrid while having focus when Shift+F10
        /// are pressed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnKeyDown(object sender, KeyEventArgs args)
        {
            if (args.KeyCode.Equals(Keys.F10) && args.Modifiers.Equals(Keys.Shift) && SelectedView.GetContextMenuPacketGrid() != null)
            {
                TabPage selectedTab = mTabControl.SelectedTab;
                SelectedView.GetContextMenuPacketGrid().Show(selectedTab, selectedTab.Bounds.Location);
            }
        }

        private void OnEnableAll(object sender, EventArgs e)
        {
            SelectedView.EnableAll(true);
            UpdateConditionHints();
            UpdateMenuItems();
        }

        private void OnDisableAll(object sender, EventArgs e)
        {
            SelectedView.EnableAll(false);
            UpdateConditionHints();
            UpdateMenuItems();
        }

        /// <summary>
        /// Update the state of the edit menu entries which are context dependent.
        /// </summary>
        private void UpdateEditMenuItems()
        {
            // When the selected view has a grid context menu, the Edit button opens that menu as
            // its drop-down. Otherwise the button is disabled and keeps whatever drop-down it last
            // had.
            if (SelectedView.GetContextMenuPacketGrid() != null)
            {
                mEditDropButton.Enabled = true;
                mEditDropButton.DropDown = SelectedView.GetContextMenuPacketGrid();
                return;
            }
            mEditDropButton.Enabled = false;
        }

        internal void OnComponentOnMeasurementInit(object sender, EventArgs e)
        {
            // UpdateControls restores the emptied tooltip when the measurement ends.
            mEnableFilterButton.Enabled = false;
            mEnableFilterButton.ToolTipText = "";
        }

        internal void OnComponentOnMeasurementEnd(object sender, EventArgs e)
        {
            mEnableFilterButton.Enabled = true;
            UpdateControls();
        }

        internal void AddMeasurementHandler()
        {
            // Covers a measurement that is already running when the handlers are attached, since
            // Init will not fire for it.
            if (FilterBlock.Application.Measurement.Running)
            {
                mEnableFilterButton.Enabled = false;
                mEnableFilterButton.ToolTipText = "";
            }
            // Removing before adding keeps exactly one subscription per event, however often Load
            // and VisibleChanged call this.
            FilterBlock.Application.Measurement.Init -= OnComponentOnMeasurementInit;
            FilterBlock.Application.Measurement.Exit -= OnComponentOnMeasurementEnd;
            FilterBlock.Application.Measurement.Init += OnComponentOnMeasurementInit;
            FilterBlock.Application.Measurement.Exit += OnComponentOnMeasurementEnd;
        }

        internal void RemoveMeasurementHandler()
        {
            // Re-enables the button and restores its tooltip, because a hidden control no longer
            // tracks the end of a measurement.
            mEnableFilterButton.Enabled = true;
            UpdateControls();
            FilterBlock.Application.Measurement.Init -= OnComponentOnMeasurementInit;
            FilterBlock.Application.Measurement.Exit -= OnComponentOnMeasurementEnd;
        }

        private void FilterBlockControl_Load(object sender, EventArgs e)
        {
            if (!((IFilteringRuntimeHook)FilterBlock.Hook).BlockStatusChangeableDuringMeasurement)
            {
                AddMeasurementHandler();
            }
            // Load unsubscribes itself, so this check runs only on the first load.
            Load -= FilterBlockControl_Load;
        }

        private void FilterBlockControl_VisibleChanged(object sender, EventArgs e)
        {
            if (!((IFilteringRuntimeHook)FilterBlock.Hook).BlockStatusChangeableDuringMeasurement)
            {
                UserControl uc = sender as UserControl;
                if (uc != null && uc.Visible)
                {
                    AddMeasurementHandler();
                }
                else if (uc != null && !uc.Visible)
                {
                    RemoveMeasurementHandler();
                }
            }
            else
            {
                // When the hook allows status changes during a measurement, this handler is not
                // needed and detaches itself on the first visibility change.
                VisibleChanged -= FilterBlockControl_VisibleChanged;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches from application events that would otherwise keep calling into this
            // disposed control.
            // The block disposes its configuration before this control.
            if (FilterBlock.Configuration != null)
            {
                FilterBlock.Configuration.FilterConditions.ListChanged -= OnConditionsListChanged;
            }
            // These handlers are removed whether or not disposing is true, because the application
            // objects hold references to them.
            FilterBlock.Application.Options.OptionsChanged -= OnOptionsChanged;
            FilterBlock.Application.Configuration.CommitPendingActions -= OnCommitPendingActions;

            if (disposing && components != null)
            {
                // components owns the context menu strip created in InitializeComponent.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private FilterBlock mFilterBlock;
    }
}
