/*
 * A user control that hosts a nested trace display filling its area, with a vertical buffer
 * navigator docked on the left. It gets buffer time ranges and refill status by passing empty args
 * objects to TestTraceView request methods, then reads the filled values back into the navigator.
 * Creating the handle does the first sync and subscribes to measurement and controller events;
 * destroying the handle unsubscribes. Navigator events go back out as calls: NavigationStarting
 * goes to the controller, NavigationStopped becomes a reload or a navigation call on the view, and
 * the stop button reports a stopped reload.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Vector.BufferNavigator;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// A control class that represents the conrol for displaying trace output
    /// </summary>
    internal class TraceOutputView : System.Windows.Forms.UserControl
    {
        #region private members
        /// <summary>
        /// Set by AddNestedControl and cleared by UnadviseNativeNestedControl. CurrentMousePosition
        /// uses it without a null check.
        /// </summary>
        private System.Windows.Forms.Control mNestedControl;
        private NavigatorControl mBufferNavigator;

        private System.ComponentModel.IContainer components;
        private TestTraceView mView;
        private TestTraceViewController mTraceViewController;
        /// <summary>
        /// Cached so that the RefillStatus property updates the navigator's info text only when the
        /// value really changes.
        /// </summary>
        private RefillStatus mRefillStatus;
        #endregion

        #region construction / deconstruction
        internal TraceOutputView(TestTraceViewController traceViewController, TestTraceView view)
        {
            InitializeComponent();
            mView = view;
            mTraceViewController = traceViewController;
        }
        #endregion

        #region public members
        internal void AddNestedControl(System.Windows.Forms.Control nestedControl)
        {
            mNestedControl = nestedControl;
            mNestedControl.Dock = DockStyle.Fill;
            this.Controls.Add(mNestedControl);
            // Index 0 puts the nested control at the front of the z-order. WinForms docks controls
            // in reverse z-order, so the left-docked navigator takes its strip first and the fill
            // control gets the rest.
            this.Controls.SetChildIndex(mNestedControl, 0);
        }

        internal void UnadviseNativeNestedControl()
        {
            if (mNestedControl != null)
            {
                // Clearing Parent removes the control from Controls without disposing it.
                mNestedControl.Parent = null;
                mNestedControl = null;
            }
        }

        internal Point CurrentMousePosition
        {
            // This assumes that the navigator control is on top begind the "hosted" controls.
            // so only points within the client rectangle of the hosted nested controls should get here
            //
            get { return mNestedControl.PointToClient(Control.MousePosition); }
        }

        /// <summary>
        /// Both ranges must be pushed first, because UpdateNavigationAllowed compares the
        /// timestamps stored in the navigator.
        /// </summary>
        internal void OnAnalyseBufferTimestampChanged()
        {
            UpdateMainBufferRange();
            UpdateViewBufferRange();
            UpdateNavigationAllowed();
            mBufferNavigator.Invalidate();
        }

        internal void OnBufferStatusChanged()
        {
            // The refill status is refreshed first because UpdateNavigationAllowed checks for
            // eImportData.
            UpdateRefillStatus();
            UpdateNavigationAllowed();
            mBufferNavigator.Invalidate();
        }
        #endregion


        #region overridable methods
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            mBufferNavigator.NavigatorStyle = NavigatorStyle.Vertical;
            UpdateMainBufferRange();
            UpdateViewBufferRange();
            UpdateNavigationAllowed();
            // The host application is optional. Without it, measurement start and stop are not
            // observed, and navigation is limited only by UpdateNavigationAllowed.
            if (mTraceViewController.TraceHostApplication != null)
            {
                mTraceViewController.TraceHostApplication.MeasurementStarted += new EventHandler(TraceHostApplication_MeasurementStarted);
                mTraceViewController.TraceHostApplication.MeasurementStopped += new EventHandler(TraceHostApplication_MeasurementStopped);
            }
            mTraceViewController.MainBufferTimestampChanged += new EventHandler(mTraceViewController_MainBufferTimestampChanged);
            mTraceViewController.ToolbarUpdateRequired += new TestTraceViewController.UIUpdateEventHandler(mTraceViewController_ToolbarUpdateRequired);
            mBufferNavigator.Invalidate();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            if (mTraceViewController.TraceHostApplication != null)
            {
                // Removing with a new delegate works because delegates compare equal when they
                // have the same target and method.
                mTraceViewController.TraceHostApplication.MeasurementStarted -= new EventHandler(TraceHostApplication_MeasurementStarted);
                mTraceViewController.TraceHostApplication.MeasurementStopped -= new EventHandler(TraceHostApplication_MeasurementStopped);
            }
            mTraceViewController.ToolbarUpdateRequired -= new TestTraceViewController.UIUpdateEventHandler(mTraceViewController_ToolbarUpdateRequired);
            mTraceViewController.MainBufferTimestampChanged -= new EventHandler(mTraceViewController_MainBufferTimestampChanged);
        }
        #endregion

        #region event handlers
        private void TraceHostApplication_MeasurementStarted(object sender, EventArgs e)
        {
            // Navigation is switched off directly here rather than recomputed. Setting eReady
            // clears any loading text shown on the navigator.
            mBufferNavigator.AllowNavigation = false;
            RefillStatus = RefillStatus.eReady;
            this.Invalidate();
        }

        private void TraceHostApplication_MeasurementStopped(object sender, EventArgs e)
        {
            // Only the main range is refreshed here; navigation permission is not recomputed.
            UpdateMainBufferRange();
        }

        private void mTraceViewController_MainBufferTimestampChanged(object sender, EventArgs e)
        {
            UpdateMainBufferRange();
            mBufferNavigator.Invalidate();
        }

        private void mTraceViewController_ToolbarUpdateRequired(object sender, UIUpdateInfoArgs e)
        {
            // An Undefined command triggers a fresh read of the global settings, so the
            // navigator's time display uses the current number of decimal places.
            if (e.ControlCommand == ControlCommand.Undefined)
            {
                GlobalTraceSettingsArgs globalTraceSettingsArgs = new GlobalTraceSettingsArgs();
                mTraceViewController.OnUpdateGlobalTraceSettings(globalTraceSettingsArgs);
                mBufferNavigator.DecimalPlaces = globalTraceSettingsArgs.DecimalPlacesTime;
            }

            NavigatorStyle newStyle = NavigatorStyle.Vertical;

            // The ranges and navigation state are re-synced only when the navigator's style
            // differs from Vertical.
            if (mBufferNavigator.NavigatorStyle != newStyle)
            {
                mBufferNavigator.NavigatorStyle = newStyle;
                UpdateMainBufferRange();
                UpdateViewBufferRange();
                UpdateNavigationAllowed();
                mBufferNavigator.Invalidate();
            }
        }

        private void mBufferNavigator_NavigationStarting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mTraceViewController.OnNavigationStarting(e);
        }

        private void mBufferNavigator_NavigationStopped(object sender, NavigationResultArgs e)
        {
            NavigatonTarget target = NavigationOption2NavigationTarget(e.Option);
            // A reload is reported as a started reload without a target time, while every other
            // target is sent as navigation with TargetTimeNS.
            if (target == NavigatonTarget.eReloadViewBuffer)
            {
                // This seems to be the only way to indicate, that data retrieval is requested.
                mView.OnReloadStarted(new BufferEventArgs(), this);
            }
            else
            {
                NavigationEventArgs navigationArgs = new NavigationEventArgs(target, e.TargetTimeNS);
                mView.OnNavigationEnded(navigationArgs, this);
            }
        }

        private void mBufferNavigator_StopButtonClicked(object sender, EventArgs e)
        {
            mView.OnReloadStopped(new BufferEventArgs(), this);
        }
        #endregion

        #region local helper methods
        /// <summary>
        /// The setter shows the loading text only for eLoadingData; any other status blanks the
        /// info text.
        /// </summary>
        private RefillStatus RefillStatus
        {
            get { return mRefillStatus; }
            set
            {
                if (mRefillStatus != value)
                {
                    mRefillStatus = value;
                    if (mRefillStatus == RefillStatus.eLoadingData)
                        mBufferNavigator.BufferInfoText = ResourcesTrace.LoadingDataInfo;
                    else
                        mBufferNavigator.BufferInfoText = String.Empty;
                }
            }
        }

        private void UpdateRefillStatus()
        {
            // The view fills in RefillStatus on this args object during the call.
            BufferRefillStatusEventArgs bufferStatusArgs = new BufferRefillStatusEventArgs();
            mView.OnBufferRefillStateRequested(bufferStatusArgs, this);
            RefillStatus = bufferStatusArgs.RefillStatus;
        }

        private void UpdateMainBufferRange()
        {
            BufferRangeEventArgs rangeArgs = new BufferRangeEventArgs();
            // The view fills both timestamps, which are then passed unchanged to the navigator.
            // The method name is used as it stands.
            mView.OnMainBufferRangeRequestd(rangeArgs, this);
            mBufferNavigator.SetMainBufferTimeRangeNS(rangeArgs.OldestTimestampNS, rangeArgs.NewestTimestampNS);
        }

        private void UpdateViewBufferRange()
        {
            BufferRangeEventArgs rangeArgs = new BufferRangeEventArgs();
            mView.OnViewBufferRangeRequested(rangeArgs, this);
            mBufferNavigator.SetViewBufferTimeRangeNS(rangeArgs.OldestTimestampNS, rangeArgs.NewestTimestampNS);
        }

        private void UpdateNavigationAllowed()
        {
            // Because && binds tighter than ||, the second line is a single condition: the view
            // range matches the main range at both ends. For example, with main 0..100, a view of
            // 0..100 or 50..50 disables navigation, while a view of 20..100 enables it, provided
            // no measurement or import is running.
            if (mTraceViewController.MeasurementRunning || RefillStatus == RefillStatus.eImportData || mBufferNavigator.ViewBufferOldestTimeStampNS == mBufferNavigator.ViewBufferNewestTimeStampNS
                || mBufferNavigator.MainBufferNewestTimeStampNS == mBufferNavigator.ViewBufferNewestTimeStampNS && mBufferNavigator.MainBufferOldestTimeStampNS == mBufferNavigator.ViewBufferOldestTimeStampNS)
                mBufferNavigator.AllowNavigation = false;
            else
                mBufferNavigator.AllowNavigation = true;
        }

        /// <summary>
        /// Maps navigator options to view targets. Any option not listed falls back to eCancel.
        /// </summary>
        private NavigatonTarget NavigationOption2NavigationTarget(NavigationOption navOption)
        {
            switch (navOption)
            {
                case NavigationOption.Cancel:
                    return NavigatonTarget.eCancel;
                case NavigationOption.GoDownHalfScreen:
                    return NavigatonTarget.eMoveDown50;
                case NavigationOption.GoUpHalfScreen:
                    return NavigatonTarget.eMoveUp50;
                case NavigationOption.NewestEvent:
                    return NavigatonTarget.eNewestEvent;
                case NavigationOption.OldestEvent:
                    return NavigatonTarget.eOldestEvent;
                case NavigationOption.SelectedTime:
                    return NavigatonTarget.eUserDefinedTimestamp;
                case NavigationOption.LoadView:
                    return NavigatonTarget.eReloadViewBuffer;

                default:
                    return NavigatonTarget.eCancel;
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container may be null when the designer added no components that need
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mBufferNavigator = new Vector.BufferNavigator.NavigatorControl();
            this.SuspendLayout();
            // 
            // mBufferNavigator
            // 
            this.mBufferNavigator.AllowNavigation = true;
            this.mBufferNavigator.BufferInfoText = null;
            this.mBufferNavigator.Dock = System.Windows.Forms.DockStyle.Left;
            this.mBufferNavigator.Location = new System.Drawing.Point(0, 0);
            this.mBufferNavigator.Name = "mBufferNavigator";
            this.mBufferNavigator.Size = new System.Drawing.Size(17, 150);
            this.mBufferNavigator.TabIndex = 0;
            this.mBufferNavigator.NavigationStopped += new Vector.BufferNavigator.NavigatorControl.NavigationResultHandler(this.mBufferNavigator_NavigationStopped);
            this.mBufferNavigator.NavigationStarting += new System.ComponentModel.CancelEventHandler(this.mBufferNavigator_NavigationStarting);
            this.mBufferNavigator.StopButtonClicked += new System.EventHandler(this.mBufferNavigator_StopButtonClicked);
            // 
            // TraceOutputView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mBufferNavigator);
            this.Name = "TraceOutputView";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
