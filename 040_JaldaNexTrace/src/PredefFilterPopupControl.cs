/*
 * Shows one PredefFilterControl row per PredefFilterData in a popup and lets the user change their
 * ShowEvents flags as a batch. InitializeFilterPopup builds the rows and sizes the control.
 * OnOpening snapshots every ShowEvents value. OnClosed either restores that snapshot or reapplies
 * the changed rows and refreshes the parent filter. Return keeps the edits and Escape discards
 * them, and both close the hosting PopupControl.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.Trace
{
    internal partial class PredefFilterPopupControl : UserControl
    {
        /// <summary>
        /// Filter list whose ShowEvents values OnClosed compares with, or restores from,
        /// mFiltersOrig.
        /// </summary>
        IList<PredefFilterData> mFilters;
        /// <summary>
        /// Snapshot taken by OnOpening, where index i matches mFilters[i].
        /// </summary>
        List<PredefFilterData> mFiltersOrig;
        /// <summary>
        /// Row controls kept in the same order as mFilters, so OnClosed can pair them by index.
        /// </summary>
        List<PredefFilterControl> mFilterControls;
        PredefFilterControl mParentFilter;
        /// <summary>
        /// Gates OnOpening; it stays false until InitializeFilterPopup finishes or UpdateEnabled
        /// sets it.
        /// </summary>
        bool mUpdateEnabled;
        /// <summary>
        /// Set by the last Return or Escape key; OnOpening resets it to true.
        /// </summary>
        bool mSaveChanges = true;

        internal bool UpdateEnabled
        {
            set
            {
                mUpdateEnabled = value;
            }
        }
        public PredefFilterPopupControl()
        {
            InitializeComponent();
        }

        internal void InitializeFilterPopup(IList<PredefFilterData> filters, PredefFilterControl parent)
        {
            mFilters = filters;
            mParentFilter = parent;
            if (mFiltersOrig == null)
            {
                mFiltersOrig = new List<PredefFilterData>(filters.Count);
            }
            else
            {
                mFiltersOrig.Clear();
            }
            // On a repeated call the old rows are removed and disposed before rebuilding, so
            // children do not accumulate.
            if (mFilterControls == null)
            {
                mFilterControls = new List<PredefFilterControl>(filters.Count);
            }
            else
            {
                foreach (PredefFilterControl ctrl in mFilterControls)
                {
                    this.Controls.Remove(ctrl);
                    ctrl.Dispose();
                }
                mFilterControls.Clear();
            }
            PredefFilterControl filterControl;
            int curWidth;
            int height = 0;
            int width = 0;
            foreach (PredefFilterData filter in filters)
            {
                filterControl = new PredefFilterControl();
                filterControl.Dock = DockStyle.Top;
                filterControl.ParentFilter = mParentFilter;
                filterControl.UpdateFilterData(filter);
                mFilterControls.Add(filterControl);
                this.Controls.Add(filterControl);
                // Moving each new row to index 0 makes it dock last, so with DockStyle.Top the
                // rows appear top to bottom in list order.
                this.Controls.SetChildIndex(filterControl, 0);

                // The size is the summed row heights by the widest PreferedWidth; for example rows
                // 100, 140 and 120 wide, each 20 high, give 140 by 60.
                height += filterControl.Height;
                curWidth = filterControl.PreferedWidth;
                if (curWidth > width)
                {
                    width = curWidth;
                }
            }
            this.Size = new Size(width, height);
            mUpdateEnabled = true;
        }

        /// <summary>
        /// Reports the size set by InitializeFilterPopup, so a host asking for the preferred size
        /// gets exactly the rows' extent.
        /// </summary>
        public override Size GetPreferredSize(Size constrainingSize)
        {
            return Size;
        }

        #region Events

        internal void OnOpening()
        {
            if (!mUpdateEnabled)
            {
                return;
            }
            mSaveChanges = true;
            mFiltersOrig.Clear();
            foreach (PredefFilterData filter in mFilters)
            {
                // Copies only ID, Name and ShowEvents, and ShowEvents is the only field OnClosed
                // reads back.
                mFiltersOrig.Add(
                    new PredefFilterData(filter.ID, filter.Name, filter.ShowEvents, null, false));
            }
        }

        /// <summary>
        /// Needs OnOpening to have filled mFiltersOrig for the current mFilters, because both lists
        /// are indexed together.
        /// </summary>
        internal void OnClosed()
        {
            if (!mSaveChanges)
            {
                for (int i = 0; i < mFilters.Count; ++i)
                {
                    mFilters[i].ShowEvents = mFiltersOrig[i].ShowEvents;
                }
            }
            else
            {
                for (int i = 0; i < mFilters.Count; ++i)
                {
                    // Only rows whose flag changed are reapplied, and then the parent view is
                    // refreshed once.
                    if (mFilters[i].ShowEvents != mFiltersOrig[i].ShowEvents)
                    {
                        mFilterControls[i].SetFilter();
                    }
                }
                mParentFilter.UpdateFilterView();
            }
        }

        private void ClosePopup()
        {
            PopupControl popup = Parent as PopupControl;
            if (popup != null)
            {
                popup.Close();
            }
        }

        /// <summary>
        /// The key still goes on to base processing after the popup is closed.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                mSaveChanges = true;
                ClosePopup();
            }
            else if (keyData == Keys.Escape)
            {
                mSaveChanges = false;
                ClosePopup();
            }
            return (base.ProcessDialogKey(keyData));
        }

        #endregion
    }
}
