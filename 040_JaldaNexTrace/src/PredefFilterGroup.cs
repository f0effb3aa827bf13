/*
 * Shows one group of predefined filters as an expandable panel, with one PredefFilterControl per
 * filter docked inside it. UpdateFilterGroup makes the number of controls match the new data by
 * removing from the end or appending. It then fills each control, by position, from the data item
 * at the same index. While the panel is expanded, the group's height is the sum of the filter
 * heights plus room for the title. When the user expands or collapses the panel, the change goes
 * to the trace filter service, so TraceFilterService must be set before that can happen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace JaldaNex.Trace
{
    public partial class PredefFilterGroup : UserControl
    {
        private INativeTraceFilterService mTraceFilterService;
        private PredefFilterGroupData mPredefFilterGroupData;
        private IList<PredefFilterControl> mFilters;
        private TraceViewController mTraceViewController;
        private bool mInitInProgress;

        #region Constructors
        public PredefFilterGroup(PredefFilterGroupData newFilterGroupData, TraceViewController traceViewController)
        {
            // Setting Expanded below raises ExpandedChanged, and the service is still null at that
            // point; this flag makes the handler return early.
            mInitInProgress = true;

            InitializeComponent();

            mPredefFilterGroupData = newFilterGroupData;


            mExpandablePanelIntern.TitleText = mPredefFilterGroupData.Name;
            mExpandablePanelIntern.Expanded = mPredefFilterGroupData.Expanded;

            mFilters = new List<PredefFilterControl>();

            mTraceViewController = traceViewController;

            mInitInProgress = false;
        }
        #endregion

        #region overrides
        /// <summary>
        /// The height is recomputed on every layout pass so it keeps up with changes in the filter
        /// controls' heights.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            AdjustPanelSize();
        }

        #endregion

        internal INativeTraceFilterService TraceFilterService
        {
            get { return mTraceFilterService; }
            set { mTraceFilterService = value; }
        }

        internal IList<PredefFilterControl> Filters
        {
            get { return mFilters; }
        }

        internal TraceViewController ViewController
        {
            get { return mTraceViewController; }
        }

        /// <summary>
        /// Updates the group using the new supplied data.
        /// </summary>
        internal void UpdateFilterGroup(PredefFilterGroupData newFilterGroupData)
        {
            this.mExpandablePanelIntern.SuspendLayout();
            this.SuspendLayout();

            // The size is recomputed only when the count changes. For example, going from 3
            // controls to 5 data items triggers it, while 4 to 4 does not.
            bool adjustNecessary = (mFilters.Count != newFilterGroupData.Filters.Count);

            #region Add or remove m_Filters, if necessary

            if (mFilters.Count > newFilterGroupData.Filters.Count)
            {
                int nbOfFilteresToRemove = mFilters.Count - newFilterGroupData.Filters.Count;

                for (int i = 0; i < nbOfFilteresToRemove; i++)
                {
                    // The last control is removed each time. With 5 controls and 3 items, indices
                    // 4 and then 3 are removed.
                    PredefFilterControl filterControlToRemove = mFilters[mFilters.Count - 1];
                    RemoveFilterInternal(filterControlToRemove);
                }
            }
            else if (mFilters.Count < newFilterGroupData.Filters.Count)

            {
                int nbOfFilteresToAdd = newFilterGroupData.Filters.Count - mFilters.Count;

                for (int i = 0; i < nbOfFilteresToAdd; i++)
                {
                    PredefFilterControl filterControlToAdd = new PredefFilterControl();
                    AddFilterInternal(filterControlToAdd);
                }
            }

            #endregion

            #region Set m_Filters data

            // The counts now match, so each control at position i receives Filters[i] and the
            // index stays in range.
            int filterCount = 0;
            foreach (PredefFilterControl control in this.mFilters)
            {
                if (mFilters == null)
                {
                    filterCount++;
                    continue;
                }

                control.UpdateFilterData(newFilterGroupData.Filters[filterCount]);
                filterCount++;
            }

            #endregion

            if (adjustNecessary)
            {
                AdjustPanelSize();
            }

            // The stored data is replaced so later ExpandedChanged calls report this group's
            // current ID.
            mPredefFilterGroupData = newFilterGroupData;

            this.mExpandablePanelIntern.ResumeLayout();
            this.ResumeLayout();
        }

        private void AddFilterInternal(PredefFilterControl filter)
        {
            if (filter != null)
            {
                filter.FilterGroup = this;
                filter.Dock = DockStyle.Top;

                this.mExpandablePanelIntern.Controls.Add(filter);
                // Moving the new control to index 0 makes it dock after the existing Top-docked
                // controls, so it appears below them. The on-screen order therefore matches the
                // order in mFilters.
                this.mExpandablePanelIntern.Controls.SetChildIndex(filter, 0);

                mFilters.Add(filter);
            }
        }
        private void RemoveFilterInternal(PredefFilterControl filter)
        {
            if (filter != null)
            {
                this.mExpandablePanelIntern.Controls.Remove(filter);
                mFilters.Remove(filter);
                // The control has left both the panel and the list, so it is disposed here.
                filter.Dispose();
            }
        }

        private void AdjustPanelSize()
        {
            if (this.mExpandablePanelIntern.Expanded)
            {
                int filterHeight = 0;
                foreach (PredefFilterControl control in this.mFilters)
                {
                    filterHeight += control.Height;
                }

                // Heights of 20, 20 and 20 with a TitleHeight of 26 give 60 + (int)31.2 = 91.
                // While collapsed, the size is left unchanged.
                this.Size = new Size(Size.Width, filterHeight + (int)(1.2 * this.mExpandablePanelIntern.TitleHeight));
            }
        }

        private void mExpandablePanelIntern_SizeChanged(object sender, EventArgs e)
        {
            // The user control takes on the panel's size, for example when collapsing shrinks the
            // panel.
            this.Size = new Size(this.mExpandablePanelIntern.Width, this.mExpandablePanelIntern.Height);
        }

        private void mExpandablePanelIntern_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            if (mInitInProgress)
            {
                return;
            }

            if (mExpandablePanelIntern.Expanded)
            {
                AdjustPanelSize();
            }

            // The new expanded state is reported with this group's ID, whether the panel was
            // expanded or collapsed.
            mTraceFilterService.ExpandFilterGroup(false, mPredefFilterGroupData.ID, mExpandablePanelIntern.Expanded);
        }
    }
}
