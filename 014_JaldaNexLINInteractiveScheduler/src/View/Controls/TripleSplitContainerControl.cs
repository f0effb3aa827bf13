/*
 * Lays out three side-by-side panels separated by two collapsible vertical splitters, and exposes
 * the panels, each splitter's expanded state and the two outer panel widths as properties. The
 * left and center panels are split inside an intermediate panel, and that panel is then split from
 * the right panel inside the designer-created container. Splitter events are forwarded by
 * attaching handlers directly to the splitters. Optional SplitterSettings objects set the expanded
 * state and width when assigned, and get the live values written back whenever they raise
 * Serializing.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevComponents.DotNetBar;
using JaldaNex.LIN.InteractiveScheduler.Model.View;
using JaldaNex.LIN.InteractiveScheduler.View.Utilities;
using Vector.Common.Forms;
using ExpandableSplitter = Vector.Common.Forms.ExpandableSplitter;

namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
    /// <summary>
    /// The designer enables design mode on the three panels so that child controls can be dropped
    /// into them in the forms designer.
    /// </summary>
    [Designer(typeof(TripleSplitContainerControlDesigner))]
    [SuppressMessage( "StyleCop.CSharp.MaintainabilityRules", "SA1124:DoNotUseRegions", Justification = "Stylecop marked regions are not used." )]
    public class TripleSplitContainerControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Created in the constructor rather than in InitializeComponent and never replaced, hence
        /// readonly; outside code reaches them only through the panel properties.
        /// </summary>
        private readonly Panel mLeftPanel;
        private readonly Panel mCenterPanel;
        private readonly Panel mRightPanel;
        /// <summary>
        /// Created by SplitterHelper in the constructor; all expanded-state and event members
        /// delegate to these two objects.
        /// </summary>
        private readonly ExpandableSplitter mLeftSplitter;
        private readonly ExpandableSplitter mRightSplitter;
        /// <summary>
        /// The currently attached settings, or null. Its Serializing handler is subscribed exactly
        /// while a non-null object is stored here.
        /// </summary>
        private SplitterSettings mLeftSplitterSettings;
        private SplitterSettings mRightSplitterSettings;

        #endregion

        #region Events

        #region LeftSplitterExpandedChanged

        /// <summary>
        /// Add and remove go straight to the splitter, so handlers are stored on the splitter and
        /// get whatever sender it passes, not this control.
        /// </summary>
        public event ExpandChangeEventHandler LeftSplitterExpandedChanged
        {
            add 
            { 
                mLeftSplitter.ExpandedChanged += value; 
            }
            remove 
            {
                mLeftSplitter.ExpandedChanged -= value;
            }
        }

        #endregion

        #region LeftSplitterMoved

        /// <summary>
        /// Forwarded the same way as the expanded-state event; this control keeps no handler list.
        /// </summary>
        public event SplitterEventHandler LeftSplitterMoved
        {
            add 
            { 
                mLeftSplitter.SplitterMoved += value; 
            }
            remove 
            {
                mLeftSplitter.SplitterMoved -= value;
            }
        }

        #endregion

        #region RightSplitterExpandedChanged

        /// <summary>
        /// Forwarded to the right splitter in the same way as the left-side events.
        /// </summary>
        public event ExpandChangeEventHandler RightSplitterExpandedChanged 
        {
            add 
            {
                mRightSplitter.ExpandedChanged += value; 
            }

            remove 
            {
                mRightSplitter.ExpandedChanged -= value;
            }
        }

        #endregion

        #region RightSplitterMoved

        /// <summary>
        /// Handlers are kept on the right splitter itself.
        /// </summary>
        public event SplitterEventHandler RightSplitterMoved
        {
            add 
            { 
                mRightSplitter.SplitterMoved += value; 
            }
            remove 
            {
                mRightSplitter.SplitterMoved -= value;
            }
        }

        #endregion

        #endregion

        #region Properties

        #region Internal Use

        /// <summary>
        /// Gets access to the left panel.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Control LeftPanel
        {
            // Content serialization makes the designer write out the panel's child controls
            // instead of replacing the panel, which this control owns.
            get
            {
                return mLeftPanel;
            }
        }

        #endregion

        #region LeftSplitterExpanded

        /// <summary>
        /// DefaultValue only tells the designer when to skip serializing; the actual starting state
        /// is whatever the splitter has after construction.
        /// </summary>
        [DefaultValue( true )]
        public bool LeftSplitterExpanded
        {
            get
            {
                return mLeftSplitter.Expanded;
            }
            set
            {
                mLeftSplitter.Expanded = value;
            }
        }

        #endregion

        #region LeftPanelWidth

        /// <summary>
        /// There is no range check here; the value goes straight to Panel.Width, and attached
        /// settings receive it back on Serializing.
        /// </summary>
        public int LeftPanelWidth
        {
            get
            {
                return mLeftPanel.Width;
            }
            set
            {
                mLeftPanel.Width = value;
            }
        }

        #endregion

        #region Internal Use

        /// <summary>
        /// Gets access to the center panel.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Control CenterPanel
        {
            get
            {
                return mCenterPanel;
            }
        }

        /// <summary>
        /// Gets access to the right panel.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Control RightPanel
        {
            get
            {
                return mRightPanel;
            }
        }

        #endregion

        #region RightSplitterExpanded

        [DefaultValue( true )]
        public bool RightSplitterExpanded
        {
            get
            {
                return mRightSplitter.Expanded;
            }
            set
            {
                mRightSplitter.Expanded = value;
            }
        }

        #endregion

        #region RightPanelWidth

        /// <summary>
        /// Same pass-through as LeftPanelWidth, applied to the right panel.
        /// </summary>
        public int RightPanelWidth
        {
            get
            {
                return mRightPanel.Width;
            }
            set
            {
                mRightPanel.Width = value;
            }
        }

        #endregion

        #endregion

        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="TripleSplitContainerControl"/> class.
        /// </summary>
        public TripleSplitContainerControl()
        {
            // This must run first, because mPanelContainer is created there and hosts the right
            // splitter below.
            InitializeComponent();

            mLeftPanel = new Panel();
            mCenterPanel = new Panel();
            mRightPanel = new Panel();

            // Intermediate panel holding the left and center panels, so the right splitter sees it
            // as one column.
            var rightExpandablePanel = new Panel(); ;

            // Layout is suspended so that inserting both splitters triggers a single layout pass
            // at ResumeLayout.
            SuspendLayout();

            rightExpandablePanel.SuspendLayout();

            // The left splitter divides the left panel from the center panel inside the
            // intermediate panel.
            mLeftSplitter = SplitterHelper.ApplyVerticalExpandableSplitter( rightExpandablePanel, mLeftPanel, mCenterPanel, mLeftPanel );
            mLeftSplitter.Name = "mLeftSplitter";

            // The right splitter divides the intermediate panel from the right panel inside
            // mPanelContainer.
            mRightSplitter = SplitterHelper.ApplyVerticalExpandableSplitter( mPanelContainer, rightExpandablePanel, mRightPanel, mRightPanel );
            mRightSplitter.Name = "mRightSplitter";

            rightExpandablePanel.ResumeLayout();

            ResumeLayout();
        }

        #endregion

        #region Methods

        #region SetLeftSplitterSettings

        /// <summary>
        /// Sets the left splitter settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        internal void SetLeftSplitterSettings(SplitterSettings settings)
        {
            // Detach from the previous settings first, so an old object no longer receives this
            // control's values.
            if (mLeftSplitterSettings != null)
            {
                mLeftSplitterSettings.Serializing -= LeftSplitterSettingsSerializing;
            }

            mLeftSplitterSettings = settings;

            // Null only detaches; the splitter keeps its current state and width.
            if (mLeftSplitterSettings == null)
            {
                return;
            }

            // For example, settings with Expanded false and Size 200 collapse the left splitter
            // and set the left panel width to 200. The next Serializing writes the current values
            // back.
            LeftSplitterExpanded = mLeftSplitterSettings.Expanded;
            LeftPanelWidth = mLeftSplitterSettings.Size;

            mLeftSplitterSettings.Serializing += LeftSplitterSettingsSerializing;
        }

        #endregion

        #region SetRightSplitterSettings

        /// <summary>
        /// Sets the right splitter settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        internal void SetRightSplitterSettings( SplitterSettings settings )
        {
            // Same detach, apply and subscribe sequence as SetLeftSplitterSettings.
            if ( mRightSplitterSettings != null )
            {
                mRightSplitterSettings.Serializing -= RightSplitterSettingsSerializing;
            }

            mRightSplitterSettings = settings;

            if ( mRightSplitterSettings == null )
            {
                return;
            }

            RightSplitterExpanded = mRightSplitterSettings.Expanded;
            RightPanelWidth = mRightSplitterSettings.Size;

            mRightSplitterSettings.Serializing += RightSplitterSettingsSerializing;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl" /> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Passing null unhooks the Serializing handlers, so settings objects no longer
                // reference this control.
                SetLeftSplitterSettings(null);
                SetRightSplitterSettings(null);
            }

            base.Dispose(disposing);
        }

        #endregion

        #region LeftSplitterSettingsSerializing

        /// <summary>
        /// Adapts the left splitter settings.
        /// </summary>
        private void LeftSplitterSettingsSerializing(object sender, EventArgs e)
        {
            // mLeftSplitterSettings is non-null here, because the handler is removed before the
            // field is ever replaced or cleared.
            mLeftSplitterSettings.Expanded = LeftSplitterExpanded;
            mLeftSplitterSettings.Size = LeftPanelWidth;
        }

        #endregion

        #region RightSplitterSettingsSerializing

        /// <summary>
        /// Adapts the right splitter settings.
        /// </summary>
        private void RightSplitterSettingsSerializing(object sender, EventArgs e)
        {
            // Writes the live right-splitter state back; the field is non-null for the same reason
            // as on the left.
            mRightSplitterSettings.Expanded = RightSplitterExpanded;
            mRightSplitterSettings.Size = RightPanelWidth;
        }

        #endregion

        #endregion

        #region Generated Code

        /// <summary>
        /// Docked container created by the designer code; the constructor builds the whole
        /// three-panel layout inside it.
        /// </summary>
        private Panel mPanelContainer;
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mPanelContainer = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // mPanelContainer
            // 
            this.mPanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPanelContainer.Location = new System.Drawing.Point(0, 0);
            this.mPanelContainer.Name = "mPanelContainer";
            this.mPanelContainer.Size = new System.Drawing.Size(652, 436);
            this.mPanelContainer.TabIndex = 0;
            // 
            // TripleSplitContainerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mPanelContainer);
            this.Name = "TripleSplitContainerControl";
            this.Size = new System.Drawing.Size(652, 436);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
