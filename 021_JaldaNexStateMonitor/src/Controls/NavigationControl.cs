using System;
using System.ComponentModel;
using System.Windows.Forms;
using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Controls.Navigation;
using JaldaNex.StateMonitor.Interfaces;

namespace JaldaNex.StateMonitor.Controls
{
    /// <summary>
    /// This class provides the functionality of the navigation area of the statemonitor (the area that contains the legend,
    /// the search area and the trigger configuration ui)
    /// </summary>
    internal class NavigationControl : UserControl
    {
        #region enums

        /// <summary>
        /// Determines which control is shown in the statemonitor (referring to the navigation area)
        /// </summary>
        internal enum ActiveNavigationControl
        {
            /// <summary>
            /// The legend of the configured signals in the statemonitor
            /// </summary>
            LegendControl,

            /// <summary>
            /// The search area, used to search for signals/plausibility checks
            /// </summary>
            SearchControl,

            /// <summary>
            /// This control is not used, kept for compatibility (was part of the trigger area)
            /// </summary>
            TriggerControl
        }

        #endregion // enums

        #region constants

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal static int DefaultWidth
        {
            // This matches the MinimumSize width of 150 set in InitializeComponent.
            get { return 150; }
        }

        /// <summary>
        /// The full width, needed when the simpletrigger is shown
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal static int FullWidth
        {
            // SetNavigatorSize uses this as the minimum width while the simple trigger is visible.
            get { return 350; }
        }
        #endregion

        #region Attributes

        /// <summary>
        /// A reference to the statemonitor component
        /// </summary>
        private StateMonitorComponent mComponent = null;

        /// <summary>
        /// A reference to the statemonitor as it is needed by some controls of the trigger as well as the tigger itself
        /// </summary>
        private IStateMonitor mStateMonitor = null;

        /// <summary>
        /// The control that is currently shown in this control
        /// </summary>
        private Control mActiveControl = null;

        /// <summary>
        /// A legend object
        /// If the object is not null, the legend control is referenced by an additional variable. This helps to prevent unintended
        /// deletion of the legend.
        /// </summary>
        private LegendControl mLegend = null;

        /// <summary>
        /// The search object
        /// If the object is not null, the search control is referenced by an additional variable. This helps to prevent unintended
        /// deletion of the search.
        /// </summary>
        private SearchControl mSearch = null;

        /// <summary>
        /// Stores the type of the currently active control
        /// </summary>
        private ActiveNavigationControl mActiveControlType = ActiveNavigationControl.LegendControl;

        /// <summary>
        /// A reference to the statemonitor's MainControl object
        /// </summary>
        private MainControl mMainControl = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #endregion // Attributes

        #region properties

        /// <summary>
        /// Returns and sets the active control type
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ActiveNavigationControl ActiveControlType
        {
            get { return mActiveControlType; }
            // The setter switches the shown control instead of only storing the value. Setting the
            // current type again has no effect once a control is shown.
            set { ShowContentControl(value); }
        }

        /// <summary>
        /// Returns the reference to the statemonitor's MainControl object
        /// </summary>
        [Browsable(false)]
        internal MainControl MainControl
        {
            get { return mMainControl; }
        }
        #endregion // properties

        #region public methods

        public NavigationControl()
        {
             InitializeComponent();
        }

        /// <summary>
        /// Initializes the control and shows the legend
        /// </summary>
        /// <param name="comp">The statemonitor component</param>
        /// <param name="mainControl">The statemonitor's main control</param>
        /// <param name="sm">The statemonitor</param>
        internal void Initialize(StateMonitorComponent comp, MainControl mainControl, IStateMonitor sm)
        {
            mComponent = comp;
            mMainControl = mainControl;
            mStateMonitor = sm;
            // The current type is set before ShowContentControl is called. That call then creates
            // the legend through its null check for the active control rather than through a type
            // change.
            mActiveControlType = NavigationControl.ActiveNavigationControl.LegendControl; //initial value (needed for the call to 
                                                                                          //ShowContentControl that is made after)

            ShowContentControl(NavigationControl.ActiveNavigationControl.LegendControl);
        }

        /// <summary>
        /// Returns the legend control's focused signal (or null if the legend is not available or no signal is focused)
        /// </summary>
        /// <returns>The focused signal</returns>
        internal IMonitoredSignal GetFocusedSignal()
        {
            // The legend is created lazily, so before Initialize, or after Dispose, there is
            // nothing to ask.
            if(mLegend == null)
            {
                return null;
            }

            return mLegend.GetFocusedSignal();
        }

        /// <summary>
        /// Applies changes made to the configuration (needed when an error occurred while applying changes made using
        /// the color picker)
        /// </summary>
        internal void ApplyConfiguration()
        {
            if(mLegend != null)
            {
                // Both settings are read from the component configuration, not from parameters, so
                // this must run after the configuration holds the wanted values. Nothing is
                // applied before the legend exists.
                mLegend.ShowSimpleTrigger(mComponent.Configuration.ShowSimpleTrigger);
                mLegend.ShowCurrentValueColumn(mComponent.Configuration.ShowCurrentValue);
            }
        }

        /// <summary>
        /// Sets the navigator size, if the simpletrigger is enabled too small sizes are ignored
        /// </summary>
        /// <param name="width">The new width</param>
        /// <param name="showSimpleTrigger">true if the simpletrigger is visible</param>
        internal void SetNavigatorSize(int width, bool showSimpleTrigger)
        {
            if (showSimpleTrigger)
            {
                // With the trigger shown, the width only grows to FullWidth (350) and is never
                // reduced. A width of 400 stays 400, while 150 becomes 350. The width argument is
                // not used in either branch.
                if (this.Width < NavigationControl.FullWidth)
                {
                    this.Width = NavigationControl.FullWidth;
                }
            }
            else
            {
                // Without the trigger, the stored configuration width is restored, whatever the
                // current width is.
                this.Width = mComponent.Configuration.NavigatorWidth;
            }
        }
        #endregion // public methods

        #region private methods

        /// <summary>
        /// Shows the selected control in the the navigation control
        /// </summary>
        /// <param name="controlType">The type of the control to show</param>
        private void ShowContentControl(ActiveNavigationControl controlType)
        {
            // Runs on a type change, or when nothing is shown yet, so the first call from
            // Initialize still adds the legend even though the type already equals LegendControl.
            // Repeating the current type with a control shown does nothing.
            if (mActiveControlType != controlType || mActiveControl == null)
            {
                Control control = null; //depending on the selected active control this variable is filled
                // TriggerControl has no case, so control stays null. The type is still recorded
                // below, but SetActiveControl ignores null and the previous control stays visible.
                switch (controlType)
                {
                    case ActiveNavigationControl.LegendControl:
                        // Each child is created and initialized only once. Later switches reuse
                        // the same instance, so its state survives while it is hidden.
                        if (mLegend == null)
                        {
                            mLegend = new LegendControl();
                            mLegend.Initialize(mComponent, this, mStateMonitor);
                        }
                        control = mLegend;
                        break;

                    case ActiveNavigationControl.SearchControl:
                        if (mSearch == null)
                        {
                            mSearch = new SearchControl();
                            mSearch.Initialize(mComponent, mStateMonitor);
                        }
                        control = mSearch;
                        break;
                }

                mActiveControlType = controlType;
                SetActiveControl(control);
            }
        }

        /// <summary>
        /// Removes the active control
        /// </summary>
        private void RemoveActiveControl()
        {
            if (mActiveControl != null)
            {
                // Removing only detaches the child. It is not disposed here, because mLegend or
                // mSearch still holds it for reuse.
                this.Controls.Remove(mActiveControl);
                // Focus is moved to the parent before the child goes away. This requires a parent;
                // without one this call throws.
                this.Parent.Focus();
            }
        }

        /// <summary>
        /// Sets the specified control as active control
        /// </summary>
        /// <param name="c"></param>
        private void SetActiveControl(Control c)
        {
            // Passing null or the already shown control returns before anything is removed. The
            // visible child therefore never disappears without a replacement.
            if (c == null || c.Equals(mActiveControl))
            {
                return; //nothing to do if the specified control is already active or if no control is specified
            }

            RemoveActiveControl(); //Remove the old control from the controls list
            mActiveControl = c;

            //Initialize control and add it to the controls list again
            mActiveControl.Dock = DockStyle.Fill; //The specified controls will never be resized by the user
            this.Controls.Add(mActiveControl);
            // Index 0 puts the child first in z-order, so the fill dock is laid out last and it
            // takes whatever space the other docked children leave.
            this.Controls.SetChildIndex(mActiveControl, 0);
        }

        /// <summary>
        /// Called every time when the UPDATE_INTERVAL has elapsed, causes the graphs value to be updated
        /// </summary>
        internal void LegendUpdateIntervalElapsed()
        {
            // Assumes the legend was created. This throws if it is called before Initialize has
            // shown the legend.
            mLegend.LegendUpdateIntervalElapsed();
        }

        /// <summary>
        /// Asks if the legend control does an internal drag&drop operation
        /// </summary>
        /// <returns>true if legend is active and an internal drag&drop is ongoing</returns>
        public bool LegendControlInternalDrag()
        {
            // This is true while the legend is drag-dropping internally, even if the search area
            // is the control currently shown.
            return (mLegend != null && mLegend.InternalDrag);
        }
        #endregion // private methods

        #region Windows Forms Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
			// The children are disposed explicitly because a hidden one is not in Controls and
			// would not be disposed by the base class. The fields are cleared so that later calls
			// see them as unavailable.
			if (disposing)
			{
				//Unpin controls to prevent unintended removing of the controls
				if(mLegend != null)
				{
					mLegend.Dispose();
					mLegend = null;
				}
				if(mSearch != null)
				{
					mSearch.Dispose();
					mSearch = null;
				}
				// Only the reference is dropped. That control was already disposed above as the
				// legend or the search area.
				mActiveControl = null;
			}
            if (disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationControl));
            this.SuspendLayout();
            // 
            // NavigationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MinimumSize = new System.Drawing.Size(150, 0);
            this.Name = "NavigationControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion
    }
}
