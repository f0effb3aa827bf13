/*
 * A WinForms user control that lists the predefined filter groups and a collapsible panel of MS
 * filters, both fetched through the trace view controller's filter service. The constructor that
 * takes the controller subscribes to its explorer-update and serialize events. It then restores
 * the MS panel's expanded state and builds both lists while layout is suspended. Each later
 * explorer-update event rebuilds only the part its command names, and Undefined rebuilds both.
 * Predefined groups are kept by ID and updated in place, while MS filter controls are disposed and
 * recreated on every refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using JaldaNex.Trace.Logging;

namespace JaldaNex.Trace
{
    internal class PredefinedFilterView : UserControl
    {
        #region Private Member

        /// <summary>
        /// Supplies the filter service, GUI configuration, help host and command routing. It is set
        /// only by the controller constructor, and every other method dereferences it.
        /// </summary>
        private TraceViewController mTraceViewController;

        /// <summary>
        /// Live group controls keyed by group ID. The sorted dictionary enumerates in ascending ID
        /// order, which the reorder loop in UpdatePredefinedFilters relies on.
        /// </summary>
        private IDictionary<int, PredefFilterGroup> mPredefFilterGroups;

        /// <summary>
        /// MS filter controls currently hosted in the MS panel. The filter service fills this list,
        /// and it is fully replaced on each refresh.
        /// </summary>
        private IList<MSFilterControl> mMSFilters;

        /// <summary>
        /// True only between the end of the controller constructor and Dispose. It keeps the
        /// checkbox handler from raising commands while the GUI is being built or torn down.
        /// </summary>
        private bool mViewInitialized;

        private System.ComponentModel.IContainer components;

        private Panel mHintPanel;

        private Vector.Common.Forms.AutoScrollPanel mPredefFilterPanel;

        private ScalableExpandablePanel mMSFiltersPanel;

        private Label mNoMsFilterLabel;
        #endregion

        #region Constructor

        /// <summary>
        /// Builds only the designer controls and leaves the controller and both collections null.
        /// </summary>
        internal PredefinedFilterView()
        {
            InitializeComponent();
        }

        internal PredefinedFilterView(TraceViewController traceViewController)
        {
            // Dispose removes both handlers again, so the controller's events do not keep a
            // reference to this control after disposal.
            mTraceViewController = traceViewController;
            mTraceViewController.ExplorerUpdateRequired += mTraceViewController_ExplorerUpdateRequired;
            mTraceViewController.SerializeData += mTraceViewController_SerializeData;

            InitializeComponent();

            // The collections must exist before the update calls below, which read and fill them.
            mPredefFilterGroups = new SortedDictionary<int, PredefFilterGroup>();
            mMSFilters = new List<MSFilterControl>();

            // Do not show this GUI part to avoid flickering User Interface
            mPredefFilterPanel.SuspendLayout();
            // The expanded state is restored before UpdateMSFilters runs, because that method
            // sizes the panel differently when it is expanded.
            SuspendLayout();

            // restore serialized data
            RestoreSerializedData();

            // get informations about the Predefined Filter and update GUI
            UpdatePredefinedFilters();

            // get informations about the MS Filter and update GUI
            UpdateMSFilters();

            // Show updated content
            mPredefFilterPanel.ResumeLayout();
            // The designer sets AnimationTime to 0, so the restore and first sizing happen without
            // animation; only later expand and collapse actions animate.
            ResumeLayout();

            // show updated layout
            mViewInitialized = true;

            // add a little animation
            mMSFiltersPanel.AnimationTime = 100;
        }


        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            mViewInitialized = false;

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // unregister events from TraceViewController
                mTraceViewController.ExplorerUpdateRequired -= mTraceViewController_ExplorerUpdateRequired;
                mTraceViewController.SerializeData -= mTraceViewController_SerializeData;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region IsMSFilterAvailable
        /// <summary>
        /// Sends a single-command UI update request to the controller, which fills in the entry's
        /// Enabled flag; entry 0 is that command.
        /// </summary>
        private bool IsMSFilterAvailable()
        {
            UpdateCommandUIArgs updateCommandUIArgs = new UpdateCommandUIArgs(new ControlCommand[] { ControlCommand.MSFilterAvailable });
            mTraceViewController.OnUpdateUICommand(updateCommandUIArgs);

            return updateCommandUIArgs.CommandUIs[0].Enabled;
        }

        #endregion

        #region Update Filters

        /// <summary>
        /// MSetupFilters refreshes only the MS list, PredefFilterChanged refreshes only the groups,
        /// and Undefined refreshes both. Any other command just suspends and resumes layout.
        /// </summary>
        private void mTraceViewController_ExplorerUpdateRequired(object sender, UIUpdateInfoArgs e)
        {
            // Do not show this GUI part to avoid flickering User Interface
            mPredefFilterPanel.SuspendLayout();
            SuspendLayout();

            if (e.ControlCommand == ControlCommand.MSetupFilters ||
                e.ControlCommand == ControlCommand.Undefined)
            {
                // get informations about the MS Filter and update GUI
                UpdateMSFilters();
            }

            if (e.ControlCommand == ControlCommand.PredefFilterChanged ||
                e.ControlCommand == ControlCommand.Undefined)
            {
                // get informations about the Predefined Filter and update GUI
                UpdatePredefinedFilters();
            }

            // Show updated content
            mPredefFilterPanel.ResumeLayout();
            ResumeLayout();
        }
        #endregion

        #region Serialize
        /// <summary>
        /// Copies the panel's current expanded state into the GUI configuration when the controller
        /// asks for serialization.
        /// </summary>
        void mTraceViewController_SerializeData(object sender, EventArgs e)
        {
            //store serialized data
            StoreSerializedData();
        }

        private void RestoreSerializedData()
        {
            // display gui as serialized data wants
            mMSFiltersPanel.Expanded = mTraceViewController.GUIConfiguration.MSPanelExpanded;
        }

        private void StoreSerializedData()
        {
            // store gui state
            mTraceViewController.GUIConfiguration.MSPanelExpanded = mMSFiltersPanel.Expanded;
        }
        #endregion

        #region Update MS Filters

        /// <summary>
        /// If MS filters are unavailable, the panel is hidden and its old controls are left
        /// untouched. If the filter service is null, the panel stays visible with its previous
        /// controls. Otherwise every old control is removed and disposed before the service
        /// supplies the new set.
        /// </summary>
        private void UpdateMSFilters()
        {
            // is MSFilter available, if not, do not show them
            if (!IsMSFilterAvailable())
            {
                mMSFiltersPanel.Visible = false;
                return;
            }
            mMSFiltersPanel.Visible = true;

            // in some cases, the filter service might be NULL
            if (mTraceViewController.TraceFilterService == null)
            {
                return;
            }

            // Do not show this GUI part to avoid flickering User Interface
            mMSFiltersPanel.SuspendLayout();

            // clear all old controls
            foreach (MSFilterControl filter in mMSFilters)
            {
                mMSFiltersPanel.Controls.Remove(filter);
                filter.Dispose();                
            }
            mMSFilters.Clear();

            // get new controls
            mTraceViewController.TraceFilterService.GetMSFilters(mMSFilters);

            Int32 newSize = 0;
            if (mMSFilters.Count == 0)
            {
                mNoMsFilterLabel.Visible = true;
                // Leaves the same gap below the label as between the title and the label. For
                // example, a label of height 20 at Y 30 with TitleHeight 24 gives 20 + 2*6 = 32.
                newSize = mNoMsFilterLabel.Height + 2 * (mNoMsFilterLabel.Location.Y - mMSFiltersPanel.TitleHeight);
            }
            else
            {
                mNoMsFilterLabel.Visible = false;

                // add new controls to GUI
                foreach (MSFilterControl filter in mMSFilters)
                {
                    filter.Dock = DockStyle.Top;
                    filter.Initialize(mTraceViewController);
                    mMSFiltersPanel.Controls.Add(filter);
                    // Docked controls are laid out from the back of the z-order forward. Moving
                    // each new control to index 0 makes it dock last, so the filters appear top to
                    // bottom in list order.
                    mMSFiltersPanel.Controls.SetChildIndex(filter, 0);

                    newSize += filter.Height;
                }
            }

            // resize panel
            Int32 totalSize = newSize + (Int32)(1.2 * mMSFiltersPanel.TitleHeight);

            // When expanded, the height changes at once. When collapsed, only the maximum is set,
            // so the title-only height stays and a later expansion is capped at the new total. A
            // maximum width of 0 means no width limit.
            if (mMSFiltersPanel.Expanded)
            {
                mMSFiltersPanel.MaximumSize = new System.Drawing.Size(0, totalSize);
                mMSFiltersPanel.Size = new System.Drawing.Size(mMSFiltersPanel.Size.Width, totalSize);
            }
            else
            {
                mMSFiltersPanel.MaximumSize = new System.Drawing.Size(0, totalSize);
            }

            // Show updated content
            mMSFiltersPanel.ResumeLayout();
        }
        #endregion

        #region mMSFiltersPanel_ExpandedChanged
        /// <summary>
        /// Writes the state to the configuration on every change, in addition to the write made on
        /// serialize requests.
        /// </summary>
        private void mMSFiltersPanel_ExpandedChanged(object sender, DevComponents.DotNetBar.ExpandedChangeEventArgs e)
        {
            mTraceViewController.GUIConfiguration.MSPanelExpanded = mMSFiltersPanel.Expanded;
        }
        #endregion

        #region Update Predefined Filters

        /// <summary>
        /// Groups whose ID is still reported are updated in place and removed from the fresh
        /// dictionary. Groups no longer reported are removed and disposed. Whatever remains in the
        /// fresh dictionary becomes a new control. If GetPredefFilter returns false, the existing
        /// groups stay as they are.
        /// </summary>
        private void UpdatePredefinedFilters()
        {
            // in some cases, the filter service might be NULL
            if (mTraceViewController.TraceFilterService == null)
            {
                return;
            }

            // get new predef filter and remember changes
            IDictionary<int, PredefFilterGroupData> filterGroups = new SortedDictionary<int, PredefFilterGroupData>();

            // get filter group descriptions from filter service
            if (!mTraceViewController.TraceFilterService.GetPredefFilter(filterGroups))
            {
                // maybe the filter type has changed and it is no predef filter anymore
                return;
            }

            bool bReorderNecessary = false;

            // Keys are collected here and removed only after the loop, because removing from
            // mPredefFilterGroups inside its own foreach would throw.
            IList<int> removeGroups = new List<int>();

            // update intern filter groups
            foreach (KeyValuePair<int, PredefFilterGroup> filterGroupKV in mPredefFilterGroups)
            {
                // does intern filter group need updates
                if (filterGroups.ContainsKey(filterGroupKV.Key))
                {
                    // update filter group
                    filterGroupKV.Value.UpdateFilterGroup(filterGroups[filterGroupKV.Key]);

                    // remove filter group from filter service list
                    filterGroups.Remove(filterGroupKV.Key);
                }
                else
                {
                    // remove from intern filter group list
                    removeGroups.Add(filterGroupKV.Key);
                }
            }

            // remove obsolete filter groups
            foreach (Int32 removeFilterGroupKey in removeGroups)
            {
                PredefFilterGroup filterGroup = mPredefFilterGroups[removeFilterGroupKey];

                mPredefFilterGroups.Remove(removeFilterGroupKey);
                mPredefFilterPanel.Controls.Remove(filterGroup);
                filterGroup.Dispose();
                bReorderNecessary = true;
            }

            // add new filter groups
            foreach (KeyValuePair<int, PredefFilterGroupData> filterGroupKV in filterGroups)
            {
                PredefFilterGroup filterGroup = new PredefFilterGroup(
                    filterGroupKV.Value, 
                    mTraceViewController);

                // The new control is stored under the data's ID. Later refreshes match it by the
                // key of the service's dictionary.
                filterGroup.UpdateFilterGroup(filterGroupKV.Value);
                filterGroup.TraceFilterService = mTraceViewController.TraceFilterService;
                filterGroup.Dock = DockStyle.Top;
                mPredefFilterGroups.Add(filterGroupKV.Value.ID, filterGroup);
                mPredefFilterPanel.Controls.Add(filterGroup);
                bReorderNecessary = true;
            }

            // if need be, reorder controls
            if (bReorderNecessary)
            {
                // Runs only when groups were added or removed. With IDs 1, 2 and 3, each is moved
                // to the front in turn, so the z-order becomes 3, 2, 1 and the groups display as
                // 1, 2, 3 from the top.
                foreach (KeyValuePair<int, PredefFilterGroup> filterGroupKV in mPredefFilterGroups)
                {
                    mPredefFilterPanel.Controls.SetChildIndex(filterGroupKV.Value, 0);
                }
            }
            
            // The hint panel is put at the front of the z-order on every refresh and is visible
            // only while at least one group exists.
            mPredefFilterPanel.Controls.SetChildIndex(mHintPanel, 0);
            mHintPanel.Visible = !(0 == mPredefFilterGroups.Count());
        }
        #endregion

        #region GUI Events
        /// <summary>
        /// Forwards a toggle of the data-change filter to the controller, but only once the view is
        /// fully initialized.
        /// </summary>
        private void mShowChangingOnly_CheckedChanged(object sender, EventArgs e)
        {
            // if the checkbox is set or cleared during creation of the window, an update of the trace data can lead to an NULL reference on GUI elements
            // this will prevent this
            if (!mViewInitialized)
            {
                return;
            }

            // raise command in TraceViewController
            ControlCommandEventArgs controlCommandEA = new ControlCommandEventArgs(ControlCommand.ToggleDataChangeFilter);
            mTraceViewController.OnControlCommandClicked(controlCommandEA);
        }

        /// <summary>
        /// When the view is resized, for example when the window is restored, focus resting on a
        /// group control or checkbox is moved to the scroll panel instead.
        /// </summary>
        private void FilterView_Resize(object sender, EventArgs e)
        {
            // BOO1539
            // Every time the user restores the window, the control with the focus grabs it. This is not disturbing, unless we are talking about a checkbox. So here we catch this case
            // and lets the trace window have the focus
            if (ActiveControl != mPredefFilterPanel)
            {
                if (ActiveControl is PredefFilterGroup || ActiveControl is CheckBox)
                {
                    ActiveControl = mPredefFilterPanel;
                }
            }
        }
        #endregion

        #region PredefinedFilterView_HelpRequested
        /// <summary>
        /// Shows help only when a host application is set; otherwise the request does nothing here.
        /// </summary>
        private void PredefinedFilterView_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (mTraceViewController.TraceHostApplication != null)
            {
                mTraceViewController.TraceHostApplication.ShowHelp(TraceHelpID.PredefinedFilterView);
            }
        }
        #endregion

        private void mHintPanel_SizeChanged(object sender, EventArgs e)
        {
        }

        #region InitializeComponent
        /// <summary>
        /// Positions, sizes and texts come from the resource file. The MS panel starts collapsed
        /// with no animation and sits inside the scroll panel together with the hint panel. The
        /// ExpandedChanged, HelpRequested and Resize handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PredefinedFilterView));
            this.mHintPanel = new System.Windows.Forms.Panel();
            this.mPredefFilterPanel = new Vector.Common.Forms.AutoScrollPanel();
            this.mMSFiltersPanel = new ScalableExpandablePanel();
            this.mNoMsFilterLabel = new System.Windows.Forms.Label();
            this.mPredefFilterPanel.SuspendLayout();
            this.mMSFiltersPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mHintPanel
            // 
            resources.ApplyResources(this.mHintPanel, "mHintPanel");
            this.mHintPanel.Name = "mHintPanel";
            // 
            // mPredefFilterPanel
            // 
            resources.ApplyResources(this.mPredefFilterPanel, "mPredefFilterPanel");
            this.mPredefFilterPanel.BackColor = System.Drawing.SystemColors.Window;
            this.mPredefFilterPanel.Controls.Add(this.mMSFiltersPanel);
            this.mPredefFilterPanel.Controls.Add(this.mHintPanel);
            this.mPredefFilterPanel.Name = "mPredefFilterPanel";
            // 
            // mMSFiltersPanel
            // 
            this.mMSFiltersPanel.AnimationTime = 0;
            this.mMSFiltersPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mMSFiltersPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.mMSFiltersPanel.Controls.Add(this.mNoMsFilterLabel);
            resources.ApplyResources(this.mMSFiltersPanel, "mMSFiltersPanel");
            this.mMSFiltersPanel.Expanded = false;
            this.mMSFiltersPanel.ExpandedBounds = new System.Drawing.Rectangle(0, 100, 171, 100);
            this.mMSFiltersPanel.Name = "mMSFiltersPanel";
            this.mMSFiltersPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mMSFiltersPanel.Style.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
            this.mMSFiltersPanel.Style.BackColor2.Color = System.Drawing.SystemColors.Window;
            this.mMSFiltersPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.mMSFiltersPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mMSFiltersPanel.Style.GradientAngle = 90;
            this.mMSFiltersPanel.TitleStyle.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
            this.mMSFiltersPanel.TitleStyle.BackColor2.Color = System.Drawing.SystemColors.ControlLight;
            this.mMSFiltersPanel.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mMSFiltersPanel.TitleStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.mMSFiltersPanel.TitleStyle.GradientAngle = 90;
            this.mMSFiltersPanel.TitleStyle.MarginLeft = 23;
            this.mMSFiltersPanel.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.mMSFiltersPanel_ExpandedChanged);
            // 
            // mNoMsFilterLabel
            // 
            resources.ApplyResources(this.mNoMsFilterLabel, "mNoMsFilterLabel");
            this.mNoMsFilterLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mNoMsFilterLabel.Name = "mNoMsFilterLabel";
            // 
            // PredefinedFilterView
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.mPredefFilterPanel);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.MinimumSize = new System.Drawing.Size(98, 0);
            this.Name = "PredefinedFilterView";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PredefinedFilterView_HelpRequested);
            this.Resize += new System.EventHandler(this.FilterView_Resize);
            this.mPredefFilterPanel.ResumeLayout(false);
            this.mMSFiltersPanel.ResumeLayout(false);
            this.mMSFiltersPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
