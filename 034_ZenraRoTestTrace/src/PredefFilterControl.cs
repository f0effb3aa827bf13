/*
 * A user control that shows one predefined trace filter as a check box and a name label, with the
 * check box mirroring the ShowEvents flag of a bound PredefFilterData object. UpdateFilterData
 * binds the data and refreshes the controls while the mInitInProgress guard is set, so a check
 * change made in code is not handled as a user edit. When the user toggles the box, the flag is
 * written back, and a control with no parent filter pushes its ID and flag through SetFilter to
 * its group's TraceFilterService. Both SetFilter and IsSystemBufferAvailable use the control's own
 * group first and fall back to the parent filter's group.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.TestTrace
{
    public class PredefFilterControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set only through ParentFilter. When it is non-null, the check box handler does not call
        /// SetFilter, and lookups fall back to this filter's group.
        /// </summary>
        private PredefFilterControl mParentFilter;
        /// <summary>
        /// Null until UpdateFilterData runs. ShowEvents, FilterName, FilterID, UpdateFilterView and
        /// the check box handler all dereference it.
        /// </summary>
        private PredefFilterData mPredefFilterData;
        private PredefFilterGroup mFilterGroup;

        /// <summary>
        /// While this is true, CheckedChanged returns early, so setting Checked in code does not
        /// write back to the data or call SetFilter.
        /// </summary>
        private bool mInitInProgress;

        #region Constructor
        public PredefFilterControl()
        {
            // InitializeComponent hooks CheckedChanged before any data is bound, and the guard
            // keeps that handler away from the still-null data object.
            mInitInProgress = true;
            InitializeComponent();
            mInitInProgress = false;
        }
        #endregion

        #region Properties
        internal bool ShowEvents
        {
            get { return mPredefFilterData.ShowEvents; }
            // This setter runs with the guard off. If Checked actually changes, CheckedChanged
            // runs too, and a control without a parent calls SetFilter.
            set
            {
                mPredefFilterData.ShowEvents = value;
                mFilterVisibleCheckBox.Checked = mPredefFilterData.ShowEvents;
                mFilterNameLabel.Enabled = mPredefFilterData.ShowEvents;
            }
        }

        internal string FilterName
        {
            get { return mPredefFilterData.Name;  }
        }

        internal int FilterID
        {
            get { return mPredefFilterData.ID;  }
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

        private bool IsSystemBufferAvailable
        {
            get 
            {
                // The control's own group controller wins; the parent's group controller is used
                // only when the control has no group or that group has no controller.
                if (mFilterGroup != null && mFilterGroup.ViewController != null)
                    return mFilterGroup.ViewController.IsSystemBufferAvailable;
                // If own group (and own viewController is not available get information
                // from parent view controller (if parent is available)
                else
                    return (mParentFilter != null && mParentFilter.FilterGroup != null && mParentFilter.FilterGroup.ViewController != null && mParentFilter.FilterGroup.ViewController.IsSystemBufferAvailable);
            }
        }
        #endregion


        #region Methods
        internal void UpdateFilterData(PredefFilterData predefFilterData)
        {
            mInitInProgress = true;
            mPredefFilterData = predefFilterData;
            mFilterNameLabel.Text = predefFilterData.Name;
            UpdateFilterView();
            mInitInProgress = false;
        }

        internal void UpdateFilterView()
        {
            mFilterVisibleCheckBox.Visible = true;
            // The value is read through the ShowEvents getter, so it always reflects the bound
            // data object.
            mFilterVisibleCheckBox.Checked = ShowEvents;
            mFilterNameLabel.Enabled = mPredefFilterData.ShowEvents;
        }

        internal int PreferedWidth
        {
            get 
            { 
                System.Drawing.Rectangle nameLabelBounds = mFilterNameLabel.Bounds;
                // This adds the label's right edge to the check box's left offset, mirroring the
                // left margin on the right. With the designer layout (label at x=20, width 35,
                // check box at x=4) it gives 55 + 4 = 59; the label auto-sizes, so a longer name
                // widens the result.
                return (nameLabelBounds.Right + mFilterVisibleCheckBox.Bounds.Left);
            }
        }


        /// <summary>
        /// Does nothing when neither this control nor its parent filter has a group.
        /// </summary>
        internal void SetFilter()
        {
            if (mFilterGroup != null)
            {
                mFilterGroup.TraceFilterService.SetPredefFilter(mPredefFilterData.ID, mPredefFilterData.ShowEvents);
            }
            else
            {
                if (mParentFilter != null && mParentFilter.FilterGroup != null)
                    mParentFilter.FilterGroup.TraceFilterService.SetPredefFilter(mPredefFilterData.ID, mPredefFilterData.ShowEvents);
            }
        }
        #endregion


        private void mFilterVisibleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (mInitInProgress)
                return;

            mPredefFilterData.ShowEvents = mFilterVisibleCheckBox.Checked;
            UpdateFilterView();

            // Only a control with no parent filter pushes its own change to the filter service.
            if (mParentFilter == null)
                SetFilter();
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox mFilterVisibleCheckBox;
        private System.Windows.Forms.Label mFilterNameLabel;

        private void InitializeComponent()
        {
            this.mFilterVisibleCheckBox = new System.Windows.Forms.CheckBox();
            this.mFilterNameLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mFilterVisibleCheckBox
            // 
            this.mFilterVisibleCheckBox.AutoSize = true;
            this.mFilterVisibleCheckBox.Location = new System.Drawing.Point(4, 4);
            this.mFilterVisibleCheckBox.Name = "mFilterVisibleCheckBox";
            this.mFilterVisibleCheckBox.Size = new System.Drawing.Size(15, 14);
            this.mFilterVisibleCheckBox.TabIndex = 1;
            this.mFilterVisibleCheckBox.UseVisualStyleBackColor = true;
            this.mFilterVisibleCheckBox.CheckedChanged += new System.EventHandler(this.mFilterVisibleCheckBox_CheckedChanged);
            // 
            // mFilterNameLabel
            // 
            this.mFilterNameLabel.AutoSize = true;
            this.mFilterNameLabel.Location = new System.Drawing.Point(20, 4);
            this.mFilterNameLabel.Name = "mFilterNameLabel";
            this.mFilterNameLabel.Size = new System.Drawing.Size(35, 13);
            this.mFilterNameLabel.TabIndex = 2;
            this.mFilterNameLabel.Text = "label1";
            // 
            // PredefFilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mFilterNameLabel);
            this.Controls.Add(this.mFilterVisibleCheckBox);
            this.DoubleBuffered = true;
            this.Name = "PredefFilterControl";
            this.Size = new System.Drawing.Size(172, 24);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
