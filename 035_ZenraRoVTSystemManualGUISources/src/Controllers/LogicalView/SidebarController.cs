using System;
using System.Windows.Forms;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Factories;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews;
using ZenraRo.VTSystem.ManualGUI.Sources.CodeGen;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controllers.LogicalView
{
    /// <summary>
    /// Shows the property view for the selected tree object and, while online, polls its channel
    /// state on a UI timer.
    /// </summary>
    public class SidebarController : BaseController
    {
        #region Fields
                                                        
        private IChannelStateManager mChannelStateService;
        protected PropertyView CurPropertyView;
        protected MGUIListViewController ListViewController;
        protected IMainUserControl MainUserControl;
        protected ISysvarProvider SVProvider;
        protected Timer UpdateTimer;
        protected IVTSFunctionInterface VTSInterface;
        protected CodeGenManager mCodeGenManager;

        #endregion

        #region Public Methods

        public string GetSidebarValue(int itemIndex)
        {
            // The index is passed through unchecked; range handling is left to the list view
            // controller.
            return ListViewController.GetItemValue(itemIndex);
        }

        /// <summary>
        ///     Called when the timer should trigger the update.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnTimerUpdate(object sender, EventArgs e)
        {
            // Null only if SetControl has not run; the other members assume it is set.
            if (CurPropertyView != null)
            {
                // Request a channel state update for the channel handled by this view
                CurPropertyView.RequestChannelUpdate();
            }
        }

        /// <summary>
        ///     Processes the asynchronous request response.
        /// </summary>
        /// <param name="response">The response.</param>
        public void ProcessAsyncRequestResponse(int response)
        {
            // Dereferenced without a null check, so this relies on SetControl having assigned a
            // view.
            CurPropertyView.ProcessAsyncRequestResponse(response);
        }

        /// <summary>
        ///     Refreshes the cycle times.
        /// </summary>
        public void RefreshCycleTimes()
        {
            // Takes effect on the next tick; the timer does not have to be restarted.
            UpdateTimer.Interval = SingletonBase<AppSettingsProvider>.Instance.ChannelStateUpdateRateMs;
        }

        public void ReportConstraintCheckFailed(string errorMsg)
        {
            CurPropertyView.ReportConstraintCheckFailed(errorMsg);
        }

        public void ReportFunctionCallFailed(int returnCode)
        {
            CurPropertyView.ReportFunctionCallFailed(returnCode);
        }

        /// <summary>
        /// Sets the standard controls to mirror the view this controller is responsible for
        /// </summary>
        /// <param name="mainControl">Handle to the main user control</param>
        public void SetControl(IMainUserControl mainControl, ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface, IChannelStateManager channelStateService, CodeGenManager codeGenManager)
        {
            ListViewController = mainControl.VTSPropertyGrid;
            // Removing before adding keeps repeated SetControl calls from doubling the handler.
            ListViewController.ControlAction -= mListViewController_ControlAction;
            ListViewController.ControlAction += mListViewController_ControlAction;
            mCodeGenManager = codeGenManager;
            SVProvider = svProvider;
            // Starts offline, so no polling happens until SetOnlineMode is called.
            IsOffline = true;
            VTSInterface = vtsInterface;
            CurPropertyView = PropertyViewFactory.CreateEmptyPropertyView();
            MainUserControl = mainControl;
            mChannelStateService = channelStateService;

            // A new timer is created on every SetControl call; the earlier timer is stopped,
            // unhooked and released first.
            if (UpdateTimer != null)
            {
                UpdateTimer.Stop();
                UpdateTimer.Tick -= OnTimerUpdate;
                UpdateTimer.Dispose();
            }

            UpdateTimer = new Timer
            {
                Interval = SingletonBase<AppSettingsProvider>.Instance.ChannelStateUpdateRateMs
            };

            UpdateTimer.Tick += OnTimerUpdate;
        }

        public override void SetOfflineMode()
        {
            base.SetOfflineMode();

            // Stopping the update timer for the channel state
            UpdateTimer.Stop();

            ListViewController.SetOfflineMode();
        }

        public override void SetOnlineMode()
        {
            if (CurPropertyView != null)
            {
                // Clears the previous session's state before polling resumes.
                CurPropertyView.Reset();
            }

            base.SetOnlineMode();

            // To counter current measurement issues when using the timer to request a channel state update at the PropertyGridViewController
            // there is now constant rate at wich the channel state is requested
            // Example: FlexRay, if faulty nodes are selected and others not, currents do not work nicely when constantly updating
            UpdateTimer.Start();

            ListViewController.SetOnlineMode();
        }

        public override void SetSelectedObject(IVTInfo vtInfoObject)
        {
            // Stops polling for the old view before it is replaced, so no tick reaches a stale
            // view.
            UpdateTimer.Stop();
            ListViewController.ClearListView();

            if (vtInfoObject == null)
            {
                CurPropertyView = PropertyViewFactory.CreateEmptyPropertyView();

                ListViewController.Refresh();
                return;
            }

            // BeginUpdate is paired with EndUpdate; an exception in a factory leaves the list view
            // suspended.
            ListViewController.BeginUpdate();

            // Any type not listed keeps the previous property view, even though the list has been
            // cleared.
            if (vtInfoObject is VTChannelInfo)
            {
                var vtChannelInfo = vtInfoObject as VTChannelInfo;
                CurPropertyView = PropertyViewFactory.CreateVTSChannelPropertyView(
                    vtChannelInfo,
                    ListViewController,
                    SVProvider,
                    VTSInterface,
                    vtChannelInfo.Index,
                    vtChannelInfo.ParentModule.HasUserFPGA,
                    mChannelStateService,
                    mCodeGenManager);
            }
            else if (vtInfoObject is VTModuleInfo)
            {
                var vtModInfo = vtInfoObject as VTModuleInfo;
                CurPropertyView = PropertyViewFactory.CreateVTSModulePropertyView(vtModInfo, ListViewController,
                    SVProvider, VTSInterface, mChannelStateService, mCodeGenManager);
            }
            else if ((vtInfoObject is VTSystemInfo) || (vtInfoObject is VTSingleRackInfo))
            {
                // Empty 'PropertyView' does nothing.
                CurPropertyView = new EmptyChannelPropertyView();
            }

            ListViewController.EndUpdate();
            ListViewController.Refresh();
            // Requests one update at once so values show without waiting for the first tick.
            OnTimerUpdate(null, null);

            // Start updating channel states if this PropertyView belongs to a channel
            if (!IsOffline)
            {
                UpdateTimer.Start();
            }
        }

        public void SetSidebarValue(int itemIndex, string value)
        {
            ListViewController.SetItemValue(itemIndex, value);
        }

        /// <summary>
        ///     Updates the state of the ChannelState according to the received new info
        /// </summary>
        /// <param name="channelState">An object implementing IChannelState</param>
        public override void UpdateChannelState(IChannelState channelState)
        {
            // A missing channel state is ignored (e.g. eth-module object)
            if (channelState == null)
            {
                return;
            }

            // Only states whose name matches the displayed view are applied; all others are
            // dropped.
            if (channelState.Name == CurPropertyView.Name)
            {
                // Send the channel to the specific property view type to update
                CurPropertyView.UpdateChannelState(channelState);
            }
        }

        #endregion

        /// <summary>
        ///     The ListViewController_ ControlAction
        /// </summary>
        private void mListViewController_ControlAction(object sender, EventArgs e)
        {
            // Any user edit in the list restarts the interval, which delays the next poll after
            // the change.
            UpdateTimer.Restart();
        }
    }
}
