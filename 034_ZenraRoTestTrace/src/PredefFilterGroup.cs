/*
 * A WinForms control that shows one group of predefined filters as a collapsible panel, with one
 * child filter control for each filter in the group's data. The constructor takes the title and
 * expanded state from the data, while UpdateFilterGroup adds or removes child controls to match a
 * new data set and passes each control its data by position. When the panel is expanded, its
 * height is rebuilt from the children's heights. Every expand or collapse after construction is
 * reported to TraceFilterService with the group's ID, so that service must be set before the user
 * can toggle the panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ZenraRo.TestTrace
{
    public class PredefFilterGroup : UserControl
    {
        #region Data
        private INativeTestTraceFilterService                    mTraceFilterService;
        private PredefFilterGroupData                            mPredefFilterGroupData;
        private IList<PredefFilterControl>                       mFilters;
        private TestTraceViewController                          mTestTraceViewController;
        #endregion
        #region Internal Control Data
        /// <summary>
        /// Set for the length of the constructor so that applying Expanded from the data does not
        /// call the filter service.
        /// </summary>
        private bool                                            mInitInProgress;
        #endregion
        #region Properties

        internal INativeTestTraceFilterService TraceFilterService
        {
            get
            {
                return mTraceFilterService;
            }
            set
            {
                mTraceFilterService = value;
            }
        }
        internal IList<PredefFilterControl> Filters
        {
            get
            {
                return mFilters;
            }
        }
        internal TestTraceViewController ViewController
        {
            get
            {
                return mTestTraceViewController;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The filter list starts empty; child controls are only created by UpdateFilterGroup.
        /// </summary>
        public PredefFilterGroup(PredefFilterGroupData newFilterGroupData, TestTraceViewController traceViewController)
        {
            mInitInProgress = true;
            InitializeComponent();
            mPredefFilterGroupData = newFilterGroupData;
            mExpandablePanelIntern.TitleText = mPredefFilterGroupData.Name;
            mExpandablePanelIntern.Expanded = mPredefFilterGroupData.Expanded;            
            mFilters = new List<PredefFilterControl>();
            mTestTraceViewController = traceViewController;            
            mInitInProgress = false;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Runs on every layout pass, so the height keeps following the children's heights while
        /// the panel is expanded.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            AdjustPanelSize();
        }

        #endregion
        #region Implementation
        #region Internal Methods

        /// <summary>
        /// Controls are reused by position, and only the surplus or shortfall is changed. For
        /// example, 5 controls and 3 new filters remove 2 controls, while 2 controls and 4 new
        /// filters add 2. Layout stays suspended until the end, so adding and removing controls
        /// does not lay the panel out many times.
        /// </summary>
        internal void UpdateFilterGroup(PredefFilterGroupData newFilterGroupData)
        {
            this.mExpandablePanelIntern.SuspendLayout();
            this.SuspendLayout();
            // adjust filters
            bool isPanelSizeChanged = (this.mFilters.Count != newFilterGroupData.Filters.Count);
            if (this.mFilters.Count > newFilterGroupData.Filters.Count)
            { // too many filters, we have to remove some
                // Each pass removes the last control in the list, so the first controls are kept.
                int remove = this.mFilters.Count - newFilterGroupData.Filters.Count;
                for (int i = 0; i < remove; i++)
                {
                    PredefFilterControl filter = this.mFilters[this.mFilters.Count - 1];
                    this.RemoveFilterInternal(filter);
                }
            }
            else if (this.mFilters.Count < newFilterGroupData.Filters.Count)
            { // we need more filters, so added some
                int add = newFilterGroupData.Filters.Count - this.mFilters.Count;
                for (int i = 0; i < add; i++)
                {
                    PredefFilterControl filter = new PredefFilterControl();
                    this.AddFilterInternal(filter);
                }
            }
            // After the adjustment above, the control count equals the filter count, so the i-th
            // control is given the i-th filter's data.
            int counter = 0;
            foreach (var item in this.mFilters)
            {
                if (this.mFilters == null)
                {
                    counter++;
                }
                else 
                {
                    item.UpdateFilterData(newFilterGroupData.Filters[counter]);
                    counter++;
                }
            }

            // The height is only recomputed when the number of controls changed.
            if (isPanelSizeChanged)
            {
                this.AdjustPanelSize();
            }

            this.mPredefFilterGroupData = newFilterGroupData;
            this.mExpandablePanelIntern.ResumeLayout();
            this.ResumeLayout();
        }


        /// <summary>
        /// Docked controls stack in reverse collection order. Putting the new control at index 0
        /// therefore places it below the existing ones, so the visual order matches the order in
        /// mFilters.
        /// </summary>
        private void AddFilterInternal(PredefFilterControl filter)
        {
            if (filter != null)
            {
                filter.FilterGroup = this;
                filter.Dock = DockStyle.Top;
                this.mExpandablePanelIntern.Controls.Add(filter);
                this.mExpandablePanelIntern.Controls.SetChildIndex(filter, 0);
                this.mFilters.Add(filter);
            }
        }

        private void RemoveFilterInternal(PredefFilterControl filter)
        {
            if (filter != null)
            {
                // The control is taken out of both the panel and the list before it is disposed,
                // so nothing still refers to it.
                this.mExpandablePanelIntern.Controls.Remove(filter);
                this.mFilters.Remove(filter);
                filter.Dispose();
            }
        }

        private void AdjustPanelSize()
        {
            if (mExpandablePanelIntern.Expanded)
            {
                int newHeight = 0;
                foreach (PredefFilterControl control in mFilters)
                {
                    newHeight += control.Height;
                }
                // Example: three children of height 20 and a title height of 26 give 60 +
                // (int)31.2 = 91. A collapsed panel keeps its current size.
                this.Size = new Size(this.Size.Width, newHeight + (int)(1.2*mExpandablePanelIntern.TitleHeight));
            }
        }
        #endregion 
        #region Event Handling

        private void mExpandablePanelIntern_SizeChanged(object sender, EventArgs e)
        {
            // Makes this control follow the inner panel's size, for example when collapsing
            // shrinks the panel down to its title.
            this.Size = new Size(this.mExpandablePanelIntern.Width, this.mExpandablePanelIntern.Height);            
        }

        private void mExpandablePanelIntern_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            if (mInitInProgress)
            {
                return;
            }
            // Only expanding needs a new height; a collapse is sized by the panel itself.
            if (mExpandablePanelIntern.Expanded)
            {
                AdjustPanelSize();
            }
            mTraceFilterService.ExpandFilterGroup(false, mPredefFilterGroupData.ID, mExpandablePanelIntern.Expanded);
        }

        #endregion 
        #region Generated Code

        /// <summary>
        /// Child controls added to Controls are disposed by the base class; only the designer
        /// container is disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	
	#region Component Designer generated code
	
        private System.ComponentModel.IContainer components;
        
        private ScalableExpandablePanel mExpandablePanelIntern;
	
	private void InitializeComponent()
	{
            this.mExpandablePanelIntern = new ScalableExpandablePanel();
            this.SuspendLayout();
            // mExpandablePanelIntern
            this.mExpandablePanelIntern.AnimationTime = 0;
            
            this.mExpandablePanelIntern.CanvasColor = System.Drawing.SystemColors.Control;
            this.mExpandablePanelIntern.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.mExpandablePanelIntern.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mExpandablePanelIntern.Location = new System.Drawing.Point(0, 0);
            this.mExpandablePanelIntern.Name = "mExpandablePanelIntern";
            
            
            this.mExpandablePanelIntern.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mExpandablePanelIntern.Style.BackColor1.Color = System.Drawing.SystemColors.Window;
            this.mExpandablePanelIntern.Style.BackColor2.Color = System.Drawing.SystemColors.Window;
            this.mExpandablePanelIntern.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.mExpandablePanelIntern.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mExpandablePanelIntern.Style.GradientAngle = 90;
            this.mExpandablePanelIntern.Size = new System.Drawing.Size(199, 105);
            
            this.mExpandablePanelIntern.TabIndex = 0;
            this.mExpandablePanelIntern.TitleStyle.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
            this.mExpandablePanelIntern.TitleStyle.BackColor2.Color = System.Drawing.SystemColors.ControlLight;
            this.mExpandablePanelIntern.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mExpandablePanelIntern.TitleStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.mExpandablePanelIntern.TitleStyle.GradientAngle = 90;
            this.mExpandablePanelIntern.TitleStyle.MarginLeft = 23;
            this.mExpandablePanelIntern.TitleText = "Title Bar";
            this.mExpandablePanelIntern.ExpandedChanged += new ExpandChangeEventHandler(mExpandablePanelIntern_ExpandedChanged);
            this.mExpandablePanelIntern.SizeChanged += new EventHandler(mExpandablePanelIntern_SizeChanged);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mExpandablePanelIntern);
            this.DoubleBuffered = true;
            this.Name = "PredefFilterGroup";
            this.Size = new System.Drawing.Size(199, 105);
            this.ResumeLayout(false);
	}
	
	#endregion
        #endregion
        #endregion
    }
}
