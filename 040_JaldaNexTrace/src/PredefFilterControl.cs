/*
 * Shows one predefined trace filter as a row: a checkbox for whether its events are shown, plus
 * its name as a plain label or as a link. UpdateFilterData binds a PredefFilterData object and
 * refreshes the row. A checkbox change writes back to that data and, for a row with no parent
 * filter, sends the new state to the group's trace filter service. The link either opens the
 * filter's configuration page or shows a lazily created popup built from the sub-filters.
 * mInitInProgress stops the row's own updates to the checkbox from being treated as user edits.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Vector.UI.Controls;

namespace JaldaNex.Trace
{
    public class PredefFilterControl : UserControl
    {
        /// <summary>
        /// Set for rows that belong to a parent filter. It decides whether a checkbox change calls
        /// SetFilter, and it supplies a fallback filter group when this row has none.
        /// </summary>
        PredefFilterControl mParentFilter = null;

        PredefFilterData mPredefFilterData = null;
        PopupControl mPredefFilterPopup = null;
        PredefFilterGroup mFilterGroup = null;

        /// <summary>
        /// True while the constructor or UpdateFilterData runs.
        /// mFilterVisibleCheckBox_CheckedChanged then returns early, so checkbox changes made by
        /// the code are not pushed to the filter service.
        /// </summary>
        bool mInitInProgress = false;

        private IContainer components = null;
        private CheckBox mFilterVisibleCheckBox;
        private Label mFilterNameLabel;
        private LinkLabel mFilterNameLinkLabel;

        internal bool ShowEvents
        {
            get { return mPredefFilterData.ShowEvents; }
            // mInitInProgress is not set here. If the Checked value actually changes,
            // CheckedChanged runs, and a row without a parent filter then calls SetFilter.
            set
            {
                mPredefFilterData.ShowEvents = value;
                mFilterVisibleCheckBox.Checked = mPredefFilterData.ShowEvents;
                // This sets Enabled the same way UpdateFilterView does, so the labels' state does
                // not depend on which of the two ran last.
                mFilterNameLinkLabel.Enabled = mFilterNameLabel.Enabled = mPredefFilterData.ShowEvents;
            }
        }

        internal string FilterName
        {
            get { return mPredefFilterData.Name; }
        }
        internal string FilterNameExtended
        {
            get
            {
                // Counts the sub-filters whose events are shown. For example, 2 of 5 visible
                // passes the name, 2 and 5 to the resource format string.
                if (mPredefFilterData.HasSubFilters)
                {
                    int numVisibleSubFilters = 0;
                    foreach (PredefFilterData subFilter in mPredefFilterData.SubFilters)
                    {
                        if (subFilter.ShowEvents)
                            ++numVisibleSubFilters;
                    }
                    return string.Format(ResourcesTrace.PredefinedFilterName, mPredefFilterData.Name, numVisibleSubFilters, mPredefFilterData.SubFilters.Count);
                }
                else
                    return mPredefFilterData.Name;
            }
        }
        internal int FilterID
        {
            get { return mPredefFilterData.ID; }
        }

        internal PredefFilterGroup FilterGroup
        {
            get { return mFilterGroup; }
            set { mFilterGroup = value; }
        }

        internal PredefFilterControl ParentFilter
        {
            set { mParentFilter = value; }
        }

        bool IsSystemBufferAvailable
        {
            get 
            {
                // Prefers this row's own group. Otherwise it uses the parent filter's group, and
                // it yields false if neither leads to a view controller.
                if (mFilterGroup != null && mFilterGroup.ViewController != null)
                    return mFilterGroup.ViewController.IsSystemBufferAvailable;
                return mParentFilter != null && mParentFilter.FilterGroup != null && mParentFilter.FilterGroup.ViewController != null && mParentFilter.FilterGroup.ViewController.IsSystemBufferAvailable;
            }
        }

        public PredefFilterControl()
        {
            mInitInProgress = true;
            InitializeComponent();
            mInitInProgress = false;
        }

        internal void UpdateFilterData(PredefFilterData predefFilterData)
        {
            mInitInProgress = true;

            // Must be assigned before the name properties below, because they read
            // mPredefFilterData.
            mPredefFilterData = predefFilterData;
            mFilterNameLabel.Text = FilterName;
            mFilterNameLinkLabel.Text = FilterNameExtended;
            // The link label is used only when clicking can do something, that is, open a
            // configuration page or a sub-filter popup. Otherwise the plain label takes its place
            // at the same location.
            mFilterNameLinkLabel.Visible = mPredefFilterData.HasSubFilters || mPredefFilterData.HasCfgPage;
            mFilterNameLabel.Visible = !mFilterNameLinkLabel.Visible;

            UpdateFilterView();

            mInitInProgress = false;
        }

        internal void UpdateFilterView()
        {
            mFilterVisibleCheckBox.Visible = true;

            mFilterVisibleCheckBox.Checked = ShowEvents;
            mFilterNameLinkLabel.Text = FilterNameExtended;

            mFilterNameLinkLabel.Enabled = mFilterNameLabel.Enabled = mPredefFilterData.ShowEvents;
        }

        internal int PreferedWidth
        {
            // Adds the checkbox's left offset to the right edge of the visible name label, giving
            // an equal margin on both sides. With the designer layout, the link label at x=20 and
            // 55 wide ends at 75, so the width is 75 + 4 = 79.
            get { return (mFilterNameLinkLabel.Visible ? mFilterNameLinkLabel.Bounds.Right : mFilterNameLabel.Bounds.Right) + mFilterVisibleCheckBox.Bounds.Left; }
        }

        internal void SetFilter()
        {
            // Routes through this row's group, or else through the parent's group. If neither
            // exists, nothing is sent.
            if (mFilterGroup != null)
                mFilterGroup.TraceFilterService.SetPredefFilter(mPredefFilterData.ID, mPredefFilterData.ShowEvents);
            else
            {
                if (mParentFilter != null && mParentFilter.FilterGroup != null)
                    mParentFilter.FilterGroup.TraceFilterService.SetPredefFilter(mPredefFilterData.ID, mPredefFilterData.ShowEvents);
            }
        }

        private void PredefFilterPopup_Opening(object sender, CancelEventArgs e)
        {
            PredefFilterPopupControl predefFilterPopupControl = mPredefFilterPopup.Content as PredefFilterPopupControl;
            if (predefFilterPopupControl != null)
                predefFilterPopupControl.OnOpening();
        }

        private void PredefFilterPopup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            PredefFilterPopupControl predefFilterPopupControl = mPredefFilterPopup.Content as PredefFilterPopupControl;
            if (predefFilterPopupControl != null)
                predefFilterPopupControl.OnClosed();
        }

        private void mFilterVisibleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (mInitInProgress)
                return;

            // The data object is updated first, so that UpdateFilterView and SetFilter both read
            // the new value.
            mPredefFilterData.ShowEvents = mFilterVisibleCheckBox.Checked;

            UpdateFilterView();

            // Only rows without a parent filter send the change to the service here. Sub-filter
            // rows change only their own data.
            if (mParentFilter == null)
                SetFilter();
        }

        private void mFilterNameLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (mPredefFilterData.HasCfgPage)
            {
                if (mFilterGroup != null)
                {
                    // Releases the mouse capture held by this control before the configuration
                    // page opens.
                    this.Capture = false;
                    mFilterGroup.TraceFilterService.OpenPredefFilterCfgPage(mPredefFilterData.ID);
                }
            }
            else
            {
                if (mPredefFilterData.HasSubFilters)
                {
                    // The popup is created once, its events are wired, and it is reused for later
                    // clicks. The content is re-initialized on every click so it shows the current
                    // sub-filters.
                    if (mPredefFilterPopup == null)
                    {
                        mPredefFilterPopup = new PopupControl(new PredefFilterPopupControl());
                        mPredefFilterPopup.Closed += new ToolStripDropDownClosedEventHandler(PredefFilterPopup_Closed);
                        mPredefFilterPopup.Opening += new CancelEventHandler(PredefFilterPopup_Opening);
                    }

                    PredefFilterPopupControl predefFilterPopupControl = mPredefFilterPopup.Content as PredefFilterPopupControl;
                    if (predefFilterPopupControl != null)
                        predefFilterPopupControl.InitializeFilterPopup(mPredefFilterData.SubFilters, this);
                }
                mPredefFilterPopup.Show(this, Control.MousePosition);
            }
        }

        private void mFilterPicture_DoubleClick(object sender, EventArgs e)
        {
            // Inside a sub-filter popup, this re-shows the hosting PopupControl with its content's
            // UpdateEnabled switched off during Show. On a top-level row it calls SetFilter
            // instead.
            if (this.Parent is PredefFilterPopupControl)
            {
                PopupControl predefFilterPopup = ((PredefFilterPopupControl)this.Parent).Parent as PopupControl;
                if (predefFilterPopup != null)
                {
                    predefFilterPopup.AutoClose = false;
                    predefFilterPopup.AutoClose = true;
                    ((PredefFilterPopupControl)this.Parent).UpdateEnabled = false;
                    predefFilterPopup.Show();
                    ((PredefFilterPopupControl)this.Parent).UpdateEnabled = true;
                }
            }
            else
                SetFilter();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The popup is created only on demand, so it may be null here. Its handlers are
                // removed before it is disposed.
                if (mPredefFilterPopup != null)
                {
                    mPredefFilterPopup.Closed -= new ToolStripDropDownClosedEventHandler(PredefFilterPopup_Closed);
                    mPredefFilterPopup.Opening -= new CancelEventHandler(PredefFilterPopup_Opening);
                    mPredefFilterPopup.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mFilterVisibleCheckBox = new CheckBox();
            this.mFilterNameLabel = new Label();
            this.mFilterNameLinkLabel = new LinkLabel();
            this.SuspendLayout();
            // 
            // mFilterVisibleCheckBox
            // 
            this.mFilterVisibleCheckBox.AutoSize = true;
            this.mFilterVisibleCheckBox.Location = new Point(4, 4);
            this.mFilterVisibleCheckBox.Name = "mFilterVisibleCheckBox";
            this.mFilterVisibleCheckBox.Size = new Size(15, 14);
            this.mFilterVisibleCheckBox.TabIndex = 1;
            this.mFilterVisibleCheckBox.UseVisualStyleBackColor = true;
            this.mFilterVisibleCheckBox.CheckedChanged += new EventHandler(this.mFilterVisibleCheckBox_CheckedChanged);
            // 
            // mFilterNameLabel
            // 
            this.mFilterNameLabel.AutoSize = true;
            this.mFilterNameLabel.Location = new Point(20, 4);
            this.mFilterNameLabel.Name = "mFilterNameLabel";
            this.mFilterNameLabel.Size = new Size(35, 13);
            this.mFilterNameLabel.TabIndex = 2;
            this.mFilterNameLabel.Text = "label1";
            // 
            // mFilterNameLinkLabel
            // 
            this.mFilterNameLinkLabel.AutoSize = true;
            this.mFilterNameLinkLabel.Location = new Point(20, 4);
            this.mFilterNameLinkLabel.Name = "mFilterNameLinkLabel";
            this.mFilterNameLinkLabel.Size = new Size(55, 13);
            this.mFilterNameLinkLabel.TabIndex = 3;
            this.mFilterNameLinkLabel.TabStop = true;
            this.mFilterNameLinkLabel.Text = "linkLabel1";
            this.mFilterNameLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.mFilterNameLinkLabel_LinkClicked);
            // 
            // PredefFilterControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.mFilterNameLinkLabel);
            this.Controls.Add(this.mFilterNameLabel);
            this.Controls.Add(this.mFilterVisibleCheckBox);
            this.DoubleBuffered = true;
            this.Name = "PredefFilterControl";
            this.Size = new Size(172, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
