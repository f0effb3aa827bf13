/*
 * Hosts two pages, one with a schedule table tree list and one with a frames tree list above a
 * frame data panel, and lets callers switch pages by enum value instead of by tab. The tree list
 * of the shown page is kept in mSelectedTreeList. Its focus-change and got-focus events are
 * re-raised as this control's own events, and the subscription moves to the other list whenever
 * the tab changes. On the frames page, the frame focused in the tree list is pushed into the frame
 * data control. Settings objects for both trees and the frames splitter go straight to the inner
 * controls.
 */
using System;
using System.Windows.Forms;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Model.View;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
    /// <summary>
    /// Represents a control which provides the possibility to select a special page.
    /// </summary>
    public class PageSelectionControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Tree list of the shown page and the only one whose events are forwarded. It is swapped
        /// in mTabControl_Selected and cleared on dispose, and FocusedCloneableObject treats null
        /// as having no focused object.
        /// </summary>
        private ExtendedTreeList mSelectedTreeList;

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the focused cloneable object changes.
        /// </summary>
        public event EventHandler FocusedCloneableObjectChanged;

        /// <summary>
        /// Occurs when the tree list got focus.
        /// </summary>
        public event EventHandler TreeListGotFocus;

        #endregion

        #region Properties

        #region SelectedPage

        /// <summary>
        /// Gets or sets the selected tab.
        /// </summary>
        /// <value>
        /// The selected tab.
        /// </value>
        public InteractiveSchedulerTabPageType SelectedInteractiveSchedulerTabPage
        {
            get
            {
                // The page is worked out from the current tab on every read rather than stored, so
                // it cannot fall out of step with the tab control. An InvalidOperationException is
                // thrown if the tab is neither known page.
                return GetSelectedTabPageType();
            }
            set
            {
                // Setting the page that is already shown returns without touching the tab control.
                // An enum value with no matching page throws ArgumentException.
                SelectTabPageByType( value );
            }
        }

        #endregion

        #region SelectedScheduleTables

        /// <summary>
        /// Gets or sets the selected schedule tables.
        /// </summary>
        /// <value>
        /// The selected schedule tables.
        /// </value>
        public IScheduleTableList SelectedScheduleTables
        {
            get
            {
                // Pure pass-through; this control keeps no copy of its own, so reads and writes go
                // to the schedule table tree list.
                return mScheduleTableTreeList.SelectedScheduleTables;
            }
            set
            {
                mScheduleTableTreeList.SelectedScheduleTables = value;
            }
        }

        #endregion

        #region SelectedFrameContainer

        /// <summary>
        /// Gets or sets the selected frame container.
        /// </summary>
        /// <value>
        /// The selected frame container.
        /// </value>
        public ICloneableObject SelectedFrameContainer
        {
            get
            {
                // Pure pass-through to the frames tree list, which may hold null, as the designer
                // code assigns.
                return mFramesTreeList.SelectedFrameContainer;
            }
            set
            {
                mFramesTreeList.SelectedFrameContainer = value;
            }
        }

        #endregion

        #region FocusedCloneableObject

        /// <summary>
        /// Gets the focused cloneable object.
        /// </summary>
        /// <value>
        /// The focused cloneable object.
        /// </value>
        public ICloneableObject FocusedCloneableObject
        {
            get
            {
                // The field is cleared in Dispose, so callers get null here instead of an
                // exception.
                if ( mSelectedTreeList == null )
                {
                    return null;
                }

                return mSelectedTreeList.FocusedCloneableObject;
            }
        }

        #endregion

        #endregion

        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="PageSelectionControl"/> class.
        /// </summary>
        public PageSelectionControl()
        {
            InitializeComponent();

            // The designer code sets SelectedIndex to 0, the schedule tables page, so that page's
            // tree list is wired up first. Later switches rewire it in mTabControl_Selected.
            mSelectedTreeList = mScheduleTableTreeList.TreeList;
            mSelectedTreeList.FocusedCloneableObjectChanged += mSelectedTreeList_FocusedCloneableObjectChanged;
            mSelectedTreeList.GotFocus += mSelectedTreeList_GotFocus;
        }

        #endregion

        #region Methods

        #region SetScheduleTableTreeSettings

        /// <summary>
        /// Sets the schedule table tree settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        internal void SetScheduleTableTreeSettings(TreeListSettings settings)
        {
            // Goes to the same TreeList object that is tracked in mSelectedTreeList while the
            // schedule tables page is shown.
            mScheduleTableTreeList.TreeList.SetTreeListSettings( settings );
        }

        #endregion

        #region SetFramesTreeSettings

        /// <summary>
        /// Sets the frames tree settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        internal void SetFramesTreeSettings(TreeListSettings settings)
        {
            mFramesTreeList.TreeList.SetTreeListSettings( settings );
        }

        #endregion

        #region SetFramesSplitterSettings

        /// <summary>
        /// Sets the frames splitter settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        internal void SetFramesSplitterSettings(SplitterSettings settings)
        {
            // The splitter divides the frames tree list (upper panel) from the frame data control
            // (lower panel, 150 px high in the designer code).
            mFramesSplitter.SetSplitterSettings( settings );
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Releases the resources used by the control and detaches from the selected tree list.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }

                // Unsubscribing stops the inner tree list from holding this control's handlers.
                // Clearing the field makes FocusedCloneableObject return null afterwards.
                if ( mSelectedTreeList != null )
                {
                    mSelectedTreeList.FocusedCloneableObjectChanged -= mSelectedTreeList_FocusedCloneableObjectChanged;
                    mSelectedTreeList.GotFocus -= mSelectedTreeList_GotFocus;
                    mSelectedTreeList = null;
                }
            }

            base.Dispose( disposing );
        }

        #endregion

        #region OnFocusedCloneableObjectChanged

        /// <summary>
        /// Raises the <see cref="E:FocusedCloneableObjectChanged" /> event.
        /// </summary>
        protected virtual void OnFocusedCloneableObjectChanged()
        {
            // The event is raised with this control as sender, not the inner tree list, so
            // listeners read FocusedCloneableObject from here.
            if ( FocusedCloneableObjectChanged != null )
            {
                FocusedCloneableObjectChanged( this, EventArgs.Empty );
            }
        }

        #endregion

        #region OnTreeListGotFocus

        /// <summary>
        /// Raises the <see cref="E:TreeListGotFocus" /> event.
        /// </summary>
        protected virtual void OnTreeListGotFocus()
        {
            if ( TreeListGotFocus != null )
            {
                TreeListGotFocus( this, EventArgs.Empty );
            }
        }

        #endregion

        #region SelectTabPageByType

        /// <summary>
        /// Selects the tab page by type.
        /// </summary>
        /// <param name="type">The type.</param>
        private void SelectTabPageByType( InteractiveSchedulerTabPageType type )
        {
            // This call itself throws if the current tab maps to no enum member.
            if ( type == GetSelectedTabPageType() )
            {
                return;
            }

            TabPage tabPage;
            // Each supported enum value maps to exactly one designer-created page.
            switch ( type )
            {
                case InteractiveSchedulerTabPageType.PageScheduleTables:
                    tabPage = mTabPageScheduleTables;
                    break;

                case InteractiveSchedulerTabPageType.PageFrames:
                    tabPage = mTabPageFrames;
                    break;

                default:
                    throw new ArgumentException( "The specified tab page type cannot be selected." );
            }

            try
            {
                // The control is disabled only for the length of the switch. The finally block
                // restores Enabled, so a failing assignment cannot leave the whole control
                // disabled.
                Enabled = false;
                mTabControl.SelectedTab = tabPage;
            }
            finally
            {
                Enabled = true;
            }
        }

        #endregion

        #region GetSelectedTabPageType

        /// <summary>
        /// Gets the type of the selected tab page.
        /// </summary>
        private InteractiveSchedulerTabPageType GetSelectedTabPageType()
        {
            // This is a reference comparison against the two designer-created pages, not a
            // comparison of names or indexes.
            if ( mTabControl.SelectedTab == mTabPageScheduleTables )
            {
                return InteractiveSchedulerTabPageType.PageScheduleTables;
            }
            
            if ( mTabControl.SelectedTab == mTabPageFrames )
            {
                return InteractiveSchedulerTabPageType.PageFrames;
            }

            // This is reached only if a tab other than the two known pages is selected.
            throw new InvalidOperationException("The selected tab page has no corresponding enumeration member.");
        }

        #endregion

        #region EventHandlers

        #region mFramesTreeList_FocusedFrameChanged

        /// <summary>
        /// Handles the event when the focused frame changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void mFramesTreeList_FocusedFrameChanged(object sender, EventArgs e)
        {
            // FocusedFrame may be null; the designer code assigns null to both properties.
            mFrameDataControl.SelectedFrame = mFramesTreeList.FocusedFrame;
        }

        #endregion

        #region mTabControl_Selected

        /// <summary>
        /// Handles the event when the selected tab page changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="TabControlEventArgs" /> instance containing the event data.</param>
        private void mTabControl_Selected( object sender, TabControlEventArgs e )
        {
            // The old list is detached first; otherwise both tree lists would keep forwarding
            // events after a switch.
            if ( mSelectedTreeList != null )
            {
                mSelectedTreeList.FocusedCloneableObjectChanged -= mSelectedTreeList_FocusedCloneableObjectChanged;
                mSelectedTreeList.GotFocus -= mSelectedTreeList_GotFocus;
                mSelectedTreeList = null;
            }

            // The tab has already changed at this point, so this reads the newly selected page.
            switch ( SelectedInteractiveSchedulerTabPage )
            {
                case InteractiveSchedulerTabPageType.PageScheduleTables:
                    mSelectedTreeList = mScheduleTableTreeList.TreeList;
                    break;
                case InteractiveSchedulerTabPageType.PageFrames:
                    mSelectedTreeList = mFramesTreeList.TreeList;
                    break;

                default:
                    break;
            }

            mSelectedTreeList.FocusedCloneableObjectChanged += mSelectedTreeList_FocusedCloneableObjectChanged;
            mSelectedTreeList.GotFocus += mSelectedTreeList_GotFocus;

            // This is raised even though neither list reported a change, because
            // FocusedCloneableObject now comes from the other list. For example, leaving the
            // frames page makes it return the schedule tree's focused object instead of the
            // focused frame.
            OnFocusedCloneableObjectChanged();
        }

        #endregion

        #region mSelectedTreeList_FocusedCloneableObjectChanged

        /// <summary>
        /// Handles the FocusedCloneableObjectChanged event of the mSelectedTreeList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void mSelectedTreeList_FocusedCloneableObjectChanged(object sender, EventArgs e)
        {
            // Only the tree list of the shown page is subscribed, so changes on the hidden page
            // are not forwarded.
            OnFocusedCloneableObjectChanged();
        }

        #endregion

        #region mSelectedTreeList_GotFocus

        /// <summary>
        /// Handles the GotFocus event of the mSelectedTreeList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void mSelectedTreeList_GotFocus( object sender, EventArgs e )
        {
            // Forwarded like the focus-change event, with this control as sender.
            OnTreeListGotFocus();
        }

        #endregion

        #endregion

        #endregion

        #region Generated Code

        /// <summary>
        /// TabHeadersVisible is never set here, so it keeps its false default, and
        /// ExtendedTabControl's hidden-header handling applies outside design mode. Pages are
        /// switched through SelectedInteractiveSchedulerTabPage.
        /// </summary>
        private ExtendedTabControl mTabControl;
        private System.Windows.Forms.TabPage mTabPageScheduleTables;
        private ScheduleTableTreeListControl mScheduleTableTreeList;
        private System.Windows.Forms.TabPage mTabPageFrames;
        private VerticalSplitControl mFramesSplitter;
        private FramesTreeListControl mFramesTreeList;
        private FrameDataControl mFrameDataControl;
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mTabControl = new JaldaNex.LIN.InteractiveScheduler.View.Controls.ExtendedTabControl();
            this.mTabPageScheduleTables = new System.Windows.Forms.TabPage();
            this.mScheduleTableTreeList = new JaldaNex.LIN.InteractiveScheduler.View.Controls.ScheduleTableTreeListControl();
            this.mTabPageFrames = new System.Windows.Forms.TabPage();
            this.mFramesSplitter = new JaldaNex.LIN.InteractiveScheduler.View.Controls.VerticalSplitControl();
            this.mFrameDataControl = new JaldaNex.LIN.InteractiveScheduler.View.Controls.FrameDataControl();
            this.mFramesTreeList = new JaldaNex.LIN.InteractiveScheduler.View.Controls.FramesTreeListControl();
            this.mTabControl.SuspendLayout();
            this.mTabPageScheduleTables.SuspendLayout();
            this.mTabPageFrames.SuspendLayout();
            this.mFramesSplitter.LowerPanel.SuspendLayout();
            this.mFramesSplitter.UpperPanel.SuspendLayout();
            this.mFramesSplitter.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.mTabPageScheduleTables);
            this.mTabControl.Controls.Add(this.mTabPageFrames);
            this.mTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTabControl.Location = new System.Drawing.Point(0, 0);
            this.mTabControl.Multiline = true;
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            this.mTabControl.Size = new System.Drawing.Size(788, 522);
            this.mTabControl.TabIndex = 0;
            this.mTabControl.TabStop = false;
            this.mTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.mTabControl_Selected);
            // 
            // mTabPageScheduleTables
            // 
            this.mTabPageScheduleTables.Controls.Add(this.mScheduleTableTreeList);
            this.mTabPageScheduleTables.Location = new System.Drawing.Point(4, 22);
            this.mTabPageScheduleTables.Name = "mTabPageScheduleTables";
            this.mTabPageScheduleTables.Size = new System.Drawing.Size(780, 496);
            this.mTabPageScheduleTables.TabIndex = 0;
            this.mTabPageScheduleTables.Text = "mTabPageScheduleTables";
            this.mTabPageScheduleTables.UseVisualStyleBackColor = true;
            // 
            // mScheduleTableTreeList
            // 
            this.mScheduleTableTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mScheduleTableTreeList.Location = new System.Drawing.Point(0, 0);
            this.mScheduleTableTreeList.Name = "mScheduleTableTreeList";
            this.mScheduleTableTreeList.SelectedScheduleTables = null;
            this.mScheduleTableTreeList.Size = new System.Drawing.Size(780, 496);
            this.mScheduleTableTreeList.TabIndex = 0;
            // 
            // mTabPageFrames
            // 
            this.mTabPageFrames.Controls.Add(this.mFramesSplitter);
            this.mTabPageFrames.Location = new System.Drawing.Point(4, 22);
            this.mTabPageFrames.Name = "mTabPageFrames";
            this.mTabPageFrames.Size = new System.Drawing.Size(780, 496);
            this.mTabPageFrames.TabIndex = 2;
            this.mTabPageFrames.Text = "mTabPageFrames";
            this.mTabPageFrames.UseVisualStyleBackColor = true;
            // 
            // mFramesSplitter
            // 
            this.mFramesSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mFramesSplitter.Location = new System.Drawing.Point(0, 0);
            // 
            // mFramesSplitter.LowerPanel
            // 
            this.mFramesSplitter.LowerPanel.Controls.Add(this.mFrameDataControl);
            this.mFramesSplitter.LowerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mFramesSplitter.LowerPanel.Location = new System.Drawing.Point(0, 346);
            this.mFramesSplitter.LowerPanel.Name = "LowerPanel";
            this.mFramesSplitter.LowerPanel.Size = new System.Drawing.Size(780, 150);
            this.mFramesSplitter.LowerPanel.TabIndex = 2;
            this.mFramesSplitter.LowerPanelHeight = 150;
            this.mFramesSplitter.Name = "mFramesSplitter";
            this.mFramesSplitter.Size = new System.Drawing.Size(780, 496);
            this.mFramesSplitter.TabIndex = 0;
            // 
            // mFramesSplitter.UpperPanel
            // 
            this.mFramesSplitter.UpperPanel.Controls.Add(this.mFramesTreeList);
            this.mFramesSplitter.UpperPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mFramesSplitter.UpperPanel.Location = new System.Drawing.Point(0, 0);
            this.mFramesSplitter.UpperPanel.Name = "UpperPanel";
            this.mFramesSplitter.UpperPanel.Size = new System.Drawing.Size(780, 338);
            this.mFramesSplitter.UpperPanel.TabIndex = 0;
            // 
            // mFrameDataControl
            // 
            this.mFrameDataControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mFrameDataControl.Location = new System.Drawing.Point(0, 0);
            this.mFrameDataControl.Name = "mFrameDataControl";
            this.mFrameDataControl.SelectedFrame = null;
            this.mFrameDataControl.Size = new System.Drawing.Size(780, 150);
            this.mFrameDataControl.TabIndex = 0;
            // 
            // mFramesTreeList
            // 
            this.mFramesTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mFramesTreeList.FocusedFrame = null;
            this.mFramesTreeList.Location = new System.Drawing.Point(0, 0);
            this.mFramesTreeList.Name = "mFramesTreeList";
            this.mFramesTreeList.SelectedFrameContainer = null;
            this.mFramesTreeList.Size = new System.Drawing.Size(780, 338);
            this.mFramesTreeList.TabIndex = 0;
            this.mFramesTreeList.FocusedFrameChanged += new System.EventHandler(this.mFramesTreeList_FocusedFrameChanged);
            // 
            // PageSelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTabControl);
            this.Name = "PageSelectionControl";
            this.Size = new System.Drawing.Size(788, 522);
            this.mTabControl.ResumeLayout(false);
            this.mTabPageScheduleTables.ResumeLayout(false);
            this.mTabPageFrames.ResumeLayout(false);
            this.mFramesSplitter.LowerPanel.ResumeLayout(false);
            this.mFramesSplitter.UpperPanel.ResumeLayout(false);
            this.mFramesSplitter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
