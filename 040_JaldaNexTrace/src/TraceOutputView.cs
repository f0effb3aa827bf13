/*
 * A WinForms user control that places a buffer navigator strip on the left and a hosted nested
 * control in the rest of its area. It asks the TraceView for the main and view buffer time ranges
 * and the refill status by handing it empty event-args objects to fill in. It pushes those values
 * into the navigator and decides from them whether navigation is allowed. Navigator actions flow
 * back the other way: a starting navigation goes to the controller, and a stopped navigation or
 * the stop button goes to the view. Controller and host-application events are subscribed when the
 * window handle is created and unsubscribed when it is destroyed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Vector.BufferNavigator;

namespace JaldaNex.Trace
{
    internal class TraceOutputView : UserControl
    {
        #region members
        /// <summary>
        /// Set by AddNestedControl and cleared by UnadviseNativeNestedControl; CurrentMousePosition
        /// dereferences it, so it must be set before that property is read.
        /// </summary>
        private System.Windows.Forms.Control mNestedControl;
        private TraceView mView;
        private TraceViewController mTraceViewController;
        /// <summary>
        /// Backing field for the RefillStatus property, which is the only writer that also updates
        /// the navigator's info text and stop button.
        /// </summary>
        private RefillStatus mRefillStatus;
        private System.ComponentModel.IContainer components;
        private Vector.BufferNavigator.NavigatorControl mBufferNavigator;

        #endregion members

        #region constructors and destructors
        #region TraceViewController constructors

        internal 
            TraceOutputView(TraceViewController traceViewController, TraceView view)
        {
            // Must run first: it creates mBufferNavigator, which UpdateBufferNavigatorVisible
            // writes to below.
            InitializeComponent();
            this.mView = view;
            this.mTraceViewController = traceViewController;
            this.UpdateBufferNavigatorVisible();
        }


        #endregion TraceViewController constructors
        #endregion constructors and destructors

        internal void
            AddNestedControl(Control nestedControl)
        {
            mNestedControl = nestedControl;
            mNestedControl.Dock = DockStyle.Fill;
            Controls.Add(mNestedControl);
            // Moving the control to index 0 makes WinForms dock it last, so its Fill takes only
            // the space left beside the left-docked navigator instead of covering it.
            Controls.SetChildIndex(mNestedControl, 0);
        }

        internal void
            UnadviseNativeNestedControl()
        {
            if (mNestedControl != null)
            {
                // Detaching through Parent removes it from this control's Controls collection
                // without disposing it.
                mNestedControl.Parent = null;
                mNestedControl = null;
            }
        }

        internal void
            UpdateBufferNavigatorVisible()
        {
            if (this.mView != null)
            {
                this.mBufferNavigator.Visible = this.mView.IsBufferNavigatorVisible;
            }
            else
            {
                // With no view there is no visibility setting to read, so the navigator stays
                // shown.
                this.mBufferNavigator.Visible = true;
            }
        }

        #region internal properties

        internal Point CurrentMousePosition
        {
            // Converts the screen-based mouse position into the nested control's client
            // coordinates; throws if no nested control has been added.
            get { return mNestedControl.PointToClient(MousePosition); }
        }

        #endregion internal properties

        /// <summary>
        /// is called from model if analysis buffer changes and calls the update of buffer navigator
        /// </summary>
        internal void 
            OnAnalyseBufferTimestampChanged()
        {
            // The ranges are refreshed before UpdateNavigationAllowed because that method compares
            // the ranges already stored in the navigator.
            UpdateMainBufferRange();
            UpdateViewBufferRange();
            this.UpdateNavigationAllowed();
            this.mBufferNavigator.Invalidate();
        }

        /// <summary>
        /// is called from model if buffer status changes and calls the update of buffer navigator
        /// </summary>
        internal void 
            OnBufferStatusChanged()
        {
            // Refill status is read first so that an import in progress (eImportData) is seen when
            // navigation is allowed or blocked.
            this.UpdateRefillStatus();
            this.UpdateNavigationAllowed();
            this.mBufferNavigator.Invalidate();
        }

        #region Control events
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);

            // The style is set before the ranges and navigation state are computed, since
            // UpdateNavigationAllowed also depends on continuous mode.
            mBufferNavigator.NavigatorStyle = mTraceViewController.IsContinuousMode ? NavigatorStyle.Continuous : NavigatorStyle.OnlineOffline;

			UpdateMainBufferRange();
			UpdateViewBufferRange();
            UpdateNavigationAllowed();	
			if (mTraceViewController.TraceHostApplication != null)
			{
                this.mBufferNavigator.NegativeNavigationTimePossible = mTraceViewController.TraceHostApplication.IsNegativeNavigationTimePossible;

                mTraceViewController.TraceHostApplication.MeasurementStarted += new EventHandler(TraceHostApplication_MeasurementStarted);
                mTraceViewController.TraceHostApplication.MeasurementStopped += new EventHandler(TraceHostApplication_MeasurementStopped);
			}

			// Controller subscriptions live only while the handle exists, matching the removals in
			// OnHandleDestroyed.
			mTraceViewController.MainBufferTimestampChanged += new EventHandler(mTraceViewController_MainBufferTimestampChanged);
		    mTraceViewController.ToolbarUpdateRequired += new TraceViewController.UIUpdateEventHandler(mTraceViewController_ToolbarUpdateRequired);
            
			mBufferNavigator.Invalidate();
		}

        protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed (e);

			if (mTraceViewController.TraceHostApplication != null)
			{
				// A new delegate for the same instance method compares equal to the one added, so
				// this removes the earlier subscription.
				mTraceViewController.TraceHostApplication.MeasurementStarted -= new EventHandler(TraceHostApplication_MeasurementStarted);
				mTraceViewController.TraceHostApplication.MeasurementStopped -= new EventHandler(TraceHostApplication_MeasurementStopped);
			}

            mTraceViewController.ToolbarUpdateRequired -= new TraceViewController.UIUpdateEventHandler(mTraceViewController_ToolbarUpdateRequired);
            mTraceViewController.MainBufferTimestampChanged -= new EventHandler(mTraceViewController_MainBufferTimestampChanged);
		}

        private
            void TraceHostApplication_MeasurementStarted(object sender, EventArgs e)
        {
            // During a measurement the navigator is locked and the refill state returns to eReady,
            // which clears the loading text and hides the stop button if the state changed.
            this.mBufferNavigator.AllowNavigation = false;
            this.RefillStatus = RefillStatus.eReady;
            Invalidate();
        }

        private
            void TraceHostApplication_MeasurementStopped(object sender, EventArgs e)
        {
            this.UpdateMainBufferRange();
        }

		private void mTraceViewController_MainBufferTimestampChanged(object sender, EventArgs e)
		{
			UpdateMainBufferRange();
			mBufferNavigator.Invalidate();
		}

		private void mTraceViewController_ToolbarUpdateRequired(object sender, UIUpdateInfoArgs e)
		{
			// An undefined command is treated as a request to reread global settings, of which
			// only the time decimal places are used here.
			if (e.ControlCommand == ControlCommand.Undefined)
			{
				// update local settings from application settings
				GlobalTraceSettingsArgs args = new GlobalTraceSettingsArgs();
				mTraceViewController.OnUpdateGlobalTraceSettings(args);

				mBufferNavigator.DecimalPlaces = args.DecimalPlacesTime;
			}

            NavigatorStyle style = mTraceViewController.IsContinuousMode ? NavigatorStyle.Continuous : NavigatorStyle.OnlineOffline;
            
            // A full refresh of ranges and navigation state happens only when the
            // continuous/online-offline mode has actually changed.
            if( mBufferNavigator.NavigatorStyle!=style ){
                mBufferNavigator.NavigatorStyle = style;
                UpdateMainBufferRange();
                UpdateViewBufferRange();
                UpdateNavigationAllowed();	
                mBufferNavigator.Invalidate();
            }
		}

		private void mBufferNavigator_NavigationStarting(object sender, CancelEventArgs e)
		{
			mTraceViewController.OnNavigationStarting(e);
		}

		private void mBufferNavigator_NavigationStopped(object sender, Vector.BufferNavigator.NavigationResultArgs e)
		{
			// Reload requests go to the view as a reload start; every other option ends as a
			// navigation with a target and a time.
			NavigatonTarget navTarget = NavigationOption2NavigationTarget(e.Option);
			if (navTarget == NavigatonTarget.eReloadViewBuffer)
			{
				mView.OnReloadStarted(new BufferEventArgs(), this);
			}
			else
			{
				// for a user defined timestamp we have to check the value and set the appropriate target
				if (navTarget == NavigatonTarget.eUserDefinedTimestamp)
				{
					if (mBufferNavigator != null)
					{
						// A typed time outside the main buffer is clamped to an end: with oldest
						// 1000 ns and newest 5000 ns, 7000 becomes eNewestEvent, 500 becomes
						// eOldestEvent, and 3000 stays user-defined.
						if (e.TargetTimeNS > mBufferNavigator.MainBufferNewestTimeStampNS)
							navTarget = NavigatonTarget.eNewestEvent;
						else if (e.TargetTimeNS < mBufferNavigator.MainBufferOldestTimeStampNS)
							navTarget = NavigatonTarget.eOldestEvent;
					}
				}

				NavigationEventArgs navigationEventArgs = new NavigationEventArgs(navTarget, e.TargetTimeNS);
				mView.OnNavigationEnded(navigationEventArgs, this);
			}
		}

        private void mBufferNavigator_StopButtonClicked(object sender, EventArgs e)
        {
            mView.OnReloadStopped(new BufferEventArgs(), this);
        }

        private RefillStatus RefillStatus
        {
            get { return mRefillStatus; }
            set
            {
                // Only a real change touches the navigator; the loading text and stop button
                // appear only in continuous mode while data is loading.
                if (mRefillStatus != value)
                {
                    mRefillStatus = value;
                    if (mTraceViewController.IsContinuousMode && mRefillStatus == RefillStatus.eLoadingData)
                    {
                        mBufferNavigator.BufferInfoText = JaldaNex.Trace.ResourcesTrace.LoadingDataInfo;
                        mBufferNavigator.StopButtonVisible = true;
                    }
                    else
                    {
                        mBufferNavigator.BufferInfoText = string.Empty;
                        mBufferNavigator.StopButtonVisible = false;
                    }
                }
            }
        }
		#endregion Control events

        #region private methods

        private void
            UpdateRefillStatus()
        {
            BufferRefillStatusEventArgs e = new BufferRefillStatusEventArgs();
            // The view fills in the args synchronously, and the result is applied through the
            // property so the navigator display follows.
            mView.OnBufferRefillStateRequested(e, this);
            RefillStatus = e.RefillStatus;
        }

		private void
			UpdateMainBufferRange()
		{
			BufferRangeEventArgs e = new BufferRangeEventArgs();
			mView.OnMainBufferRangeRequestd(e, this);
			// Timestamps are in nanoseconds; the navigator keeps them and later comparisons read
			// them back from it.
			mBufferNavigator.SetMainBufferTimeRangeNS(e.OldestTimestampNS, e.NewestTimestampNS);       
		}

        private void
            UpdateViewBufferRange()
        {
            BufferRangeEventArgs viewBufferEventArgs = new BufferRangeEventArgs();
            mView.OnViewBufferRangeRequested(viewBufferEventArgs, this);
            mBufferNavigator.SetViewBufferTimeRangeNS(viewBufferEventArgs.OldestTimestampNS, viewBufferEventArgs.NewestTimestampNS);
        }

       
        private void
            UpdateNavigationAllowed()
        {
            // Navigation is blocked while a measurement runs, while data is imported, when the
            // view range is empty in continuous mode (oldest equals newest), or when the view
            // range already equals the main range, e.g. both 1000–5000 ns, leaving nothing else to
            // move to.
            if ( mTraceViewController.MeasurementRunning == true
                 || RefillStatus == RefillStatus.eImportData
                 || (mBufferNavigator.ViewBufferOldestTimeStampNS == mBufferNavigator.ViewBufferNewestTimeStampNS && mTraceViewController.IsContinuousMode)
                 || (mBufferNavigator.MainBufferNewestTimeStampNS == mBufferNavigator.ViewBufferNewestTimeStampNS && mBufferNavigator.MainBufferOldestTimeStampNS == mBufferNavigator.ViewBufferOldestTimeStampNS))
            {
                mBufferNavigator.AllowNavigation = false;
            }
            else
            {
                mBufferNavigator.AllowNavigation = true; 
            }
        }

		NavigatonTarget 
            NavigationOption2NavigationTarget(Vector.BufferNavigator.NavigationOption navOption)
		{
			// Any option not listed falls back to eCancel.
			switch (navOption)
			{
				case Vector.BufferNavigator.NavigationOption.eCancel: return NavigatonTarget.eCancel;
				case Vector.BufferNavigator.NavigationOption.eMoveToViewBufferNewestTimestamp: return NavigatonTarget.eNewestEvent;
				case Vector.BufferNavigator.NavigationOption.eMoveToViewBufferOldestTimestamp: return NavigatonTarget.eOldestEvent;
				case Vector.BufferNavigator.NavigationOption.eMoveToViewBufferMidTimestamp: return NavigatonTarget.eMoveUp50;
				case Vector.BufferNavigator.NavigationOption.eMoveToViewBufferMidTimestampInverse: return NavigatonTarget.eMoveDown50;
				case Vector.BufferNavigator.NavigationOption.eReloadViewBuffer: return NavigatonTarget.eReloadViewBuffer;
				case Vector.BufferNavigator.NavigationOption.eUserDefinedTimestamp: return NavigatonTarget.eUserDefinedTimestamp;
				default: return NavigatonTarget.eCancel;
			}
		}

        #endregion private methods

        #region Component Designer generated code

        /// <summary>
        /// Standard designer disposal of the component container before the base class disposes the
        /// control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the navigator 17 pixels wide, docked left, and wires its three events; it must
        /// run before any member touches mBufferNavigator.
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
            this.mBufferNavigator.DecimalPlaces = 0;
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

        #endregion Component Designer generated code
    }
}
