/*
 * Coordinates the Manual GUI's sub-controllers around one shared channel state manager and the
 * CANoe-based database singleton. Init creates the proxies, code generation manager and tree,
 * toolbar, logical and physical view controllers once, then rebinds each of them to the given
 * control on every call. A tree selection drives the toolbar and both view controllers, and a
 * database change re-applies the system info and reselects the last element. Measurement start and
 * stop push online or offline mode down to every child that exists. mViewMode decides which view
 * receives refreshes, zoom commands, errors, async responses and channel states, and most methods
 * expect Init to have run first.
 */
using System;
using System.Windows.Forms;
using JaldaNex.TestAPI.Server;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Controllers.LogicalView;
using ZenraRo.VTSystem.ManualGUI.Sources.Controllers.PhysicalView;
using ZenraRo.VTSystem.ManualGUI.Sources.Controllers.TreeView;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.SensorInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Factories;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using ZenraRo.VTSystem.ManualGUI.Sources.CodeGen;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controllers
{
    public sealed class MainController : BaseController, IMeasurementObserver, IMainController
    {
        #region Private Fields

        /// <summary>
        /// Assigned only when the test server is running during Init, so it stays null otherwise.
        /// </summary>
        private VTSControlWindowEndpoint mTestEndpoint;

        private CodeGenToolbarController mCodeGenController;

        private ChannelStateManager mChannelStateManager;

        private LogicalViewController mLogicalViewController;

        private IMainUserControl mMainControl;

        private PhysicalViewController mPhysicalViewController;

        /// <summary>
        /// Set while OnTreeViewSelectionChanged switches between physical and released views and
        /// reads the mode back, so any RefreshViews call in that window returns without refreshing.
        /// </summary>
        private bool mRefreshDisabled;

        private SysvarProxy mSysvarProxy;

        private MainToolbarController mToolBarController;
        
        private CodeGenManager mCodeGenManager;
        
        private TreeViewController mTreeViewController;
        /// <summary>
        /// Routes refreshes, zoom commands, error reports, async responses and channel states to
        /// the logical or physical view controller.
        /// </summary>
        private ViewMode mViewMode;

        private VTSProxy mVtsProxy;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether logical view's label editor is visible.
        /// </summary>
        public bool IsLabelEditorVisible
        {
            get
            {
                // Reads both view controllers, so Init must have created them before this is
                // queried.
                return mLogicalViewController.IsLabelEditorVisible || mPhysicalViewController.IsLabelEditorVisible;
            }
        }

        #endregion

        public override void UpdateChannelState(IChannelState channelState)
        {
            // The manager gets every state; the logical view gets it only in Schematic mode and
            // only once it exists.
            mChannelStateManager.UpdateChannelState(channelState);

            if (mViewMode == ViewMode.Schematic && mLogicalViewController != null)
            {
                mLogicalViewController.UpdateChannelState(channelState);
            }
        }

        /// <summary>
        ///     Refreshes the current view.
        /// </summary>
        public void RefreshViews()
        {
            // Set only for the duration of a tree selection change.
            if (mRefreshDisabled)
            {
                return;
            }

            // Only the active view is redrawn; a mode other than these two refreshes nothing.
            switch (mViewMode)
            {
                case ViewMode.Schematic:
                    mLogicalViewController.Refresh();
                    break;

                case ViewMode.Physical:
                    mPhysicalViewController.Refresh();
                    break;
            }
        }

        /// <summary>
        /// Refreshes the cycle times.
        /// </summary>
        public void RefreshCycleTimes()
        {
            // Only the logical view takes part; the physical view is not told.
            mLogicalViewController.RefreshCycleTimes();
        }

        /// <summary>
        /// Refreshes the code generator window.
        /// </summary>
        public void RefreshCodeGenerator()
        {
            // The code generation controller is created lazily here, in CodeGenExpandedChanged or
            // in Init, whichever runs first, and later calls reuse it.
            if (mCodeGenController == null)
            {
                mCodeGenController = new CodeGenToolbarController(this, mCodeGenManager);
            }

            mCodeGenController.RefreshCodeWindow();
        }

        /// <summary>
        ///     Is called whenever help was requested by the specified generality.
        /// </summary>
        /// <param name="generalHelp">Specifies, whether help is requested in a general manner.</param>
        public void OnHelpRequested(bool generalHelp)
        {
            if (generalHelp)
            {
                SingletonBase<CANoeHelpProvider>.Instance.ShowGeneralHelp();
                return;
            }
            // Specific help resolves the tree's selected name through the database and passes the
            // resulting info object on.
            string objectName = mTreeViewController.GetSelectedObjectName();
            IVTInfo obj = SingletonBase<CANoeBasedDatabase>.Instance.GetInfoObjectByName(objectName);
            SingletonBase<CANoeHelpProvider>.Instance.ShowSpecificHelp(obj);
        }

        /// <summary>
        /// Is called, when user expanded or collapsed code generation tool bar.
        /// </summary>
        /// <param name="expanded"></param>
        public void CodeGenExpandedChanged(bool expanded)
        {
            if (mCodeGenController == null)
            {
                mCodeGenController = new CodeGenToolbarController(this, mCodeGenManager);
            }

            mCodeGenController.EnableCodeGeneration = expanded;
        }


        /// <summary>
        ///     Disposes the specified instance and releases its resources.
        /// </summary>
        public void Dispose()
        {
            // Undoes the two subscriptions made in Init and LazyCreateChannelStateManager; the
            // tree and toolbar handlers stay attached.
            mChannelStateManager.OnUpdateChannelState -= UpdateChannelState;
            SingletonBase<CANoeBasedDatabase>.Instance.OnDatabaseChanged -= OnDatabaseChanged;
        }

        /// <summary>
        ///     Inits this instance using the specified ManualGUIUserControl by setting all control to their default view.
        /// </summary>
        /// <param name="control">Control, for which the controller should be initialized for.</param>
        public void Init(ManualGUIUserControl control, ISysvarProvider svProvider, IVTSFunctionInterface functionInterface, IVTSChannelStateInterface channelInterface, GuiSettingsProvider guiSettings)
        {
            // Runs first because the proxies, tree, toolbar and view controllers below are all
            // built around this manager.
            LazyCreateChannelStateManager();

            GlobalSettings.IsReadonlyMode = false;

            // Removing before adding keeps exactly one subscription when Init runs more than once.
            SingletonBase<CANoeBasedDatabase>.Instance.OnDatabaseChanged -= OnDatabaseChanged;
            SingletonBase<CANoeBasedDatabase>.Instance.OnDatabaseChanged += OnDatabaseChanged;

            mMainControl = control;

            // Both proxies are created once and bound to the current providers on each Init.
            if (mSysvarProxy == null)
            {
                mSysvarProxy = new SysvarProxy(mChannelStateManager);
            }
            mSysvarProxy.SetControl(svProvider);

            if (mVtsProxy == null)
            {
                mVtsProxy = new VTSProxy(mChannelStateManager);
            }
            mVtsProxy.SetControl(functionInterface);

            // The manager is created once, so controllers that already exist keep using the same
            // manager.
            if (mCodeGenManager == null)
            {
                mCodeGenManager = new CodeGenManager();
                mCodeGenManager.RegisterWithProxies(mSysvarProxy, mVtsProxy);
            }

            // Needs the sysvar proxy set up above, so it cannot move before the proxy block.
            mChannelStateManager.SetVTSInterfaces(channelInterface, mSysvarProxy);

            // The selection handler is attached inside the null check, so repeated Init calls do
            // not add it twice.
            if (mTreeViewController == null)
            {
                mTreeViewController = new TreeViewController(mChannelStateManager, guiSettings);
                mTreeViewController.OnSelectionChanged += OnTreeViewSelectionChanged;
            }
            mTreeViewController.SetControl(mMainControl.VTSTreeOverview);


            if (mCodeGenController == null)
            {
                mCodeGenController = new CodeGenToolbarController(this, mCodeGenManager);
            }
            mCodeGenController.SetControl(control.VTSCodeGenToolBar, control.VTSCodeGenTextBox);

            if (mToolBarController == null)
            {
                mToolBarController = new MainToolbarController(mChannelStateManager, this);
                mToolBarController.ToolbarEvent += mToolBarController_ToolbarEvent;
            }
            mToolBarController.SetControl(control);

            if (mLogicalViewController == null)
            {
                mLogicalViewController = new LogicalViewController(mCodeGenManager);
            }
            // The logical view receives the proxies rather than the raw providers, so its calls
            // pass through objects that share the channel state manager.
            mLogicalViewController.SetControl(mSysvarProxy, mVtsProxy, mMainControl, mChannelStateManager, this);

            if (mPhysicalViewController == null)
            {
                mPhysicalViewController = new PhysicalViewController();
            }
            // The physical view starts on the system info the database holds at this point.
            mPhysicalViewController.SetControl(SingletonBase<CANoeBasedDatabase>.Instance.GetVTSystemInfo(), mMainControl, this);
            
            // Support testing of Manual GUI specific elements.
            InitTestEndpoint(control);
        }

        private void InitTestEndpoint(System.Windows.Forms.Control parent)
        {
            // Without a running test server no endpoint is made and the delegates below are never
            // set.
            if (!TestServer.Instance.IsRunning)
                return;

            mTestEndpoint = new VTSControlWindowEndpoint("VTSControlWindow", parent);

            // These lambdas capture this and read the controller fields when called, so they use
            // whatever controllers exist at that time.
            mTestEndpoint.SelectByName = (name) => { mTreeViewController.SelectByName(name); };
            mTestEndpoint.GetSchematicValue = (name) =>
            {
                IDrawable dw = this.mLogicalViewController.CanvasController.GetDrawableChildByName(name);

                // Reads a public property named State by reflection; GetProperty returns null for
                // a drawable without one, so the GetValue call throws.
                var stateValue = dw.GetType().GetProperty("State").GetValue(dw, null);
                return stateValue.ToString();
            };
            mTestEndpoint.SetSchematicValue = (name, value) =>
            {
                IDrawable dw = this.mLogicalViewController.CanvasController.GetDrawableChildByName(name);

                if (dw is IMultistateSwitch)
                {
                    // The incoming value is cast to int as the switch state.
                    this.mLogicalViewController.CanvasController.SetSwitchState(dw as IMultistateSwitch, (int)value);
                }
                else
                {
                    // Only multistate switches can be set; any other drawable type raises this
                    // exception and skips the refresh.
                    throw new Exception("Chosen drawable is not of type IMultistateSwitch. Type not supported.");
                }
                this.mLogicalViewController.Refresh();
            };
            mTestEndpoint.GetSidebarValue = (index) =>
            {
                // The index is cast to int before reaching the sidebar list.
                return this.mLogicalViewController.SidebarController.GetSidebarValue((int)index);
            };
            mTestEndpoint.SetSidebarValue = (index, value) =>
            {
                this.mLogicalViewController.SidebarController.SetSidebarValue((int)index, value);
            };
        }

        /// <summary>
        /// Uses the shared singleton instance and re-subscribes with remove-then-add, so calling
        /// this repeatedly leaves one handler.
        /// </summary>
        private void LazyCreateChannelStateManager()
        {
            if (mChannelStateManager == null)
            {
                mChannelStateManager = SingletonBase<ChannelStateManager>.Instance;
            }
            mChannelStateManager.OnUpdateChannelState -= UpdateChannelState;
            mChannelStateManager.OnUpdateChannelState += UpdateChannelState;
        }

        public void OnActiveViewChanged(ViewMode activeView)
        {
            // Stores the mode and tells the toolbar before refreshing, so RefreshViews redraws the
            // newly active view.
            mViewMode = activeView;
            mToolBarController.SetViewMode(mViewMode);

            RefreshViews();
        }

        // Explicit cast required from event handler to Windows Forms MethodInvoker
        public void OnDatabaseChanged(object sender, EventArgs e)
        {
            // Called from another thread, the handler re-queues itself on the control's UI thread
            // with BeginInvoke and returns at once; the queued call then runs the body below.
            if (mMainControl.InvokeRequired)
            {
                MethodInvoker mi = () => { OnDatabaseChanged(sender, e); };
                mMainControl.BeginInvoke(mi);
                return;
            }

            // The manager, tree and physical view get the new system info before the tree
            // reselects, so the reselection works on the updated data.
            mChannelStateManager.SetVTSInfo(SingletonBase<CANoeBasedDatabase>.Instance.GetVTSystemInfo());

            mTreeViewController.SetVTSInfo(SingletonBase<CANoeBasedDatabase>.Instance.GetVTSystemInfo());

            mPhysicalViewController.SetSelectedObject(SingletonBase<CANoeBasedDatabase>.Instance.GetVTSystemInfo());

            mTreeViewController.ReselectLastSelectedElement();

            VTSystemInfo sysInfo = SingletonBase<CANoeBasedDatabase>.Instance.GetVTSystemInfo();
            // A null system info skips this; a system with zero modules forces the physical view.
            if (sysInfo != null && sysInfo.Modules.Count == 0)
            {
                mMainControl.ChoosePhysicalView();
            }
        }

        public void OnTreeViewSelectionChanged(string newObjectName)
        {
            // An unknown name gives null, which skips the view updates but still sets the help
            // link text and raises OnSelectedObjectChanged.
            IVTInfo infoObj = SingletonBase<CANoeBasedDatabase>.Instance.GetInfoObjectByName(newObjectName);

            if (infoObj != null)
            {
                mRefreshDisabled = true;
                // System and single rack objects force the physical view; any other object
                // releases it.
                if ((infoObj is VTSystemInfo) || (infoObj is VTSingleRackInfo))
                {
                    mMainControl.ChoosePhysicalView();
                }
                else
                {
                    mMainControl.ReleasePhysicalView();
                }

                // The mode is read back from the control after the choose or release call, so the
                // toolbar gets the mode actually shown.
                mViewMode = mMainControl.GetSelectedView();
                mToolBarController.SetViewMode(mViewMode);
                mRefreshDisabled = false;

                // View controllers get the new object only after refreshing is enabled again.
                mToolBarController.SetSelectedObject(infoObj);
                mLogicalViewController.SetSelectedObject(infoObj);
                mPhysicalViewController.SetSelectedObject(infoObj);
            }

            mMainControl.SetContextSensitiveHelpLinkText(ContextSensitiveHelpLinkTextFactory.GetText(infoObj));

            if (OnSelectedObjectChanged != null)
            {
                OnSelectedObjectChanged(newObjectName);
            }
        }

        public void ReportConstraintCheckFailed(string errorMsg)
        {
            // In Physical mode constraint and function call errors are dropped.
            if (mViewMode == ViewMode.Schematic)
            {
                mLogicalViewController.ReportConstraintCheckFailed(errorMsg);
            }
        }

        public void ReportFunctionCallFailed(int returnCode)
        {
            if (mViewMode == ViewMode.Schematic)
            {
                mLogicalViewController.ReportFunctionCallFailed(returnCode);
            }
        }

        /// <summary>
        ///     Resets the proxies and changes their control to "null". This is necessary before(!) the control vanishes so that
        ///     internal static variables can be cleaned properly.
        /// </summary>
        public void ResetProxies()
        {
            // Passing null unbinds each proxy from its provider; a proxy that was never created is
            // skipped.
            if (mSysvarProxy != null)
            {
                mSysvarProxy.SetControl(null);
            }

            if (mVtsProxy != null)
            {
                mVtsProxy.SetControl(null);
            }
        }

        /// <summary>
        ///     Sends the asynchronous request response to the Logical View controller.
        /// </summary>
        /// <param name="response">The response.</param>
        public void SendAsyncRequestResponse(int response)
        {
            // Responses arriving outside Schematic mode are dropped.
            if (mViewMode == ViewMode.Schematic)
            {
                mLogicalViewController.ProcessAsyncRequestResponse(response);
            }
        }

        public void UpdateSensorConfig(MguiSensorInfo sensorInfo)
        {
            // The new sensor config replaces the old one, then the database-changed path runs
            // directly with this as sender and null event args.
            SingletonBase<SensorDatabase>.Instance.UpdateSensorConfig(sensorInfo);
            OnDatabaseChanged(this, null);
        }

        public void UpdateVtsConfig(IVTSConfig vtsConfig)
        {
            // The label, rack and settings singletons take the config first; the CANoe-based
            // database is updated last together with the sysvar proxy.
            SingletonBase<LabelDatabase>.Instance.UpdateVtsConfig(vtsConfig);
            SingletonBase<RackDatabase>.Instance.UpdateVtsConfig(vtsConfig);
            SingletonBase<ConfigSettingsProvider>.Instance.UpdateVtsConfig(vtsConfig);
            SingletonBase<CANoeBasedDatabase>.Instance.UpdateDatabase(vtsConfig, mSysvarProxy);
        }

        /// <summary>
        /// Front, back and simple view switches go to the physical view in any mode; zoom goes only
        /// to the view of the current mode.
        /// </summary>
        private void mToolBarController_ToolbarEvent(ToolbarEventType e)
        {
            switch (e)
            {
                case ToolbarEventType.SwitchToBackView:
                    mPhysicalViewController.SetViewType(ViewType.Back);
                    break;

                case ToolbarEventType.SwitchToFrontView:
                    mPhysicalViewController.SetViewType(ViewType.Front);
                    break;

                case ToolbarEventType.SwitchToSimpleView:
                    mPhysicalViewController.SetViewType(ViewType.Simple);
                    break;

                case ToolbarEventType.ZoomIn:
                    switch (mViewMode)
                    {
                        case ViewMode.Schematic:
                            mLogicalViewController.ZoomIn();
                            break;

                        case ViewMode.Physical:
                            mPhysicalViewController.ZoomIn();
                            break;
                    }
                    break;

                case ToolbarEventType.ZoomOut:
                    switch (mViewMode)
                    {
                        case ViewMode.Schematic:
                            mLogicalViewController.ZoomOut();
                            break;

                        case ViewMode.Physical:
                            mPhysicalViewController.ZoomOut();
                            break;
                    }
                    break;
            }
        }

        #region IMainController implementation

        /// <summary>
        ///     Occurs when [on zoom in allowed changed].
        /// </summary>
        public event Action<bool> ZoomInAllowedChanged;

        /// <summary>
        ///     Occurs when [on zoom out allowed changed].
        /// </summary>
        public event Action<bool> ZoomOutAllowedChanged;

        /// <summary>
        ///     Occurs when [on selected object changed].
        /// </summary>
        public event Action<string> OnSelectedObjectChanged;

        /// <summary>
        /// The toolbar is updated if it exists, then subscribers are told.
        /// </summary>
        public void SetZoomInAllowed(bool allowed)
        {
            if (mToolBarController != null)
            {
                mToolBarController.AllowZoomIn = allowed;
            }

            if (ZoomInAllowedChanged != null)
            {
                ZoomInAllowedChanged(allowed);
            }
        }

        public void SetZoomOutAllowed(bool allowed)
        {
            if (mToolBarController != null)
            {
                mToolBarController.AllowZoomOut = allowed;
            }

            if (ZoomOutAllowedChanged != null)
            {
                ZoomOutAllowedChanged(allowed);
            }
        }
        #endregion

        /// <summary>
        /// The controller's own mode changes first; the manager's IsOnline follows the argument, so
        /// it can be false while every child goes online.
        /// </summary>
        public void OnMeasurementStart(bool isCanoeInOnlineMode)
        {
            SetOnlineMode();

            mChannelStateManager.IsOnline = isCanoeInOnlineMode;

            if (mSysvarProxy != null)
            {
                mSysvarProxy.SetOnlineMode();
            }
            if (mVtsProxy != null)
            {
                mVtsProxy.SetOnlineMode();
            }
            if (mLogicalViewController != null)
            {
                mLogicalViewController.SetOnlineMode();
            }
            if (mTreeViewController != null)
            {
                mTreeViewController.SetOnlineMode();
            }
            if (mToolBarController != null)
            {
                mToolBarController.SetOnlineMode();
            }
        }

        public void OnMeasurementStop()
        {
            // The manager is always set offline here, unlike start where the flag is passed in.
            SetOfflineMode();

            mChannelStateManager.IsOnline = false;

            if (mSysvarProxy != null)
            {
                mSysvarProxy.SetOfflineMode();
            }
            if (mVtsProxy != null)
            {
                mVtsProxy.SetOfflineMode();
            }
            if (mLogicalViewController != null)
            {
                mLogicalViewController.SetOfflineMode();
            }
            if (mTreeViewController != null)
            {
                mTreeViewController.SetOfflineMode();
            }
            if (mToolBarController != null)
            {
                mToolBarController.SetOfflineMode();
            }
        }

        public void OnManualGUIWasOpened() {}
    }
}
