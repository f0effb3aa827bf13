/*
 * Hosts an embedded map control beside two grids, one for ITS stations and one for application
 * events, and keeps all three in step with a simulation, a data manager and an application
 * manager. The constructor builds the controls and subscribes to node, application-event, hook and
 * simulation events. It binds the grids to viewObjects and eventItemPresenters, then loads the
 * stored configuration; UnbindEvents and Dispose detach those subscriptions. Node updates and
 * application events change rows and are passed on to the map sink, and simulation ticks fade rows
 * in and out and add rows for addresses not yet shown. Grid clicks, menus and drag-and-drop edit
 * pin, show, auto-follow and row order, and the selection is mirrored onto the map.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JaldaNex.Wlan;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using System.Drawing;
using System.Linq;
using JaldaNex.DataExchange;
using JaldaNex.MapWindow.Utils;
using System.Resources;

namespace JaldaNex.MapWindow
{
    /// <summary>
    /// Owns the map host axGPSx and both grids. Most handlers use axGPSx.MapWindowSink directly,
    /// which only holds once the constructor has got past InitGPSActiveX.
    /// </summary>
    public class MainControl : UserControl
    {
        #region fields
        /// <summary>
        /// Supplies the data and application managers, the global map settings and the station
        /// manager window. It is cast to IApplication for the measurement state and for the map
        /// sink's Init.
        /// </summary>
        JaldaNex.Wlan.IWlanApplication application;
        /// <summary>
        /// Persistent store of station objects, event presenters, column layout and splitter state.
        /// UpdateView copies it into the grids and UpdateConfiguration copies the grids back.
        /// </summary>
        Configuration configuration;
        /// <summary>
        /// Time source for fading rows, the store of application events replayed after a sync, and
        /// the target of Pause/Resume and of address and event removal.
        /// </summary>
        Simulation simulation;
        /// <summary>
        /// Host window link: delivers frame size, overlapped region, global settings and activation
        /// changes, and is told in Dispose that the control is going away.
        /// </summary>
        IMapWindowHook hook;

        /// <summary>
        /// Stays null when the map control could not be created, because the constructor returns
        /// before fetching it.
        /// </summary>
        JaldaNex.Wlan.ICar2xDataManager mCar2xDataMgr = null;
        JaldaNex.Wlan.ICar2xApplicationManagerNet mCar2xAppMgr = null;

        /// <summary>
        /// Set by simulation_SyncFinished to the presenter whose event time equals the sync time.
        /// SelectTimer_Tick uses it once and then clears it.
        /// </summary>
        private EventItemPresenter mPresenterToSelectAfterSync = null;

        /// <summary>
        /// Data source of the station grid. Its order is the unsorted row order, and
        /// viewObjects_ListChanged keeps each object's RowIndex equal to its position so UpdateView
        /// can restore that order from the configuration.
        /// </summary>
        private BindingList<ConfigObject> viewObjects = new BindingList<ConfigObject>();
        /// <summary>
        /// Station rows indexed by address. simulation_Updated treats an address missing here as
        /// unknown and creates a row for it, so every add or remove on viewObjects is paired with
        /// an update of this dictionary.
        /// </summary>
        private Dictionary<JaldaNex.Wlan.GeoNetworkingAddress, ConfigObject> objToViewObj = new Dictionary<JaldaNex.Wlan.GeoNetworkingAddress, ConfigObject>();
        /// <summary>
        /// Addresses that have gone silent for longer than the fade-out time. gridView_RowStyle
        /// paints these rows gray.
        /// </summary>
        private List<JaldaNex.Wlan.GeoNetworkingAddress> inactiveSenders = new List<GeoNetworkingAddress>();
        /// <summary>
        /// AppEventIdentity values of events past the fade-out time. gridViewEvents_RowStyle paints
        /// these rows gray.
        /// </summary>
        private List<UInt64> inactiveEvents = new List<UInt64>();
        
        /// <summary>
        /// Data source of the event grid. Adding to or removing from it changes the grid directly.
        /// </summary>
        private EventInfoPresenterList eventItemPresenters = new EventInfoPresenterList();
        /// <summary>
        /// Creates a presenter for an application event hash that has not been seen before, and
        /// sets originators on existing presenters.
        /// </summary>
        private EventItemPresenterFactory eventItemFactory = new EventItemPresenterFactory();

        public delegate void OpenGlobalMapSettingsDelegate();

        /// <summary>
        /// Simulation time of the previous Updated tick. The next tick compares against it, so a
        /// sender turns inactive only on the tick that crosses the fade-out threshold.
        /// </summary>
        private long currentTime;
        /// <summary>
        /// Row hit saved on a plain left mouse-down. When not null it arms a row drag in
        /// gridView_MouseMove; it is cleared when the drag starts and on every mouse-down.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo downHitInfo = null;

        /// <summary>
        /// Follows the hook's activation state. While false, incoming application events are
        /// dropped before they reach the simulation or the grid.
        /// </summary>
        private bool mActive = true;

        private System.ComponentModel.IContainer components;
        private AxGPSxEx axGPSx;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
        private System.Windows.Forms.ToolStripContainer toolStripContainer;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonDetails;
        private System.Windows.Forms.ToolStripButton toolStripButtonClear;
        private System.Windows.Forms.ToolStripButton toolStripButtonPause;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnShow;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnColor;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonOptions;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoFollowToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditPin;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPin;
        private System.Windows.Forms.ToolStripMenuItem pinToolStripMenuItem;
        /// <summary>
        /// Fires after a sync to select the event row chosen in simulation_SyncFinished. It is
        /// disabled after one tick and also by a drop in the station grid.
        /// </summary>
        private System.Windows.Forms.Timer selectTimer;
        private System.Windows.Forms.ContextMenuStrip ctxMapWindow;
        private System.Windows.Forms.ToolStripMenuItem tsMnuCalibrate;
        private System.Windows.Forms.ToolStripMenuItem tsMnuZoomPlus;
        private System.Windows.Forms.ToolStripMenuItem tsMnuZoomMinus;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetImageToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnStationType;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxStationType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riImageComboStationTypeNode;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNodeName;
        private System.Windows.Forms.ImageList imgListNodes;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit riColorPickEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riTextEdit;
        private System.Windows.Forms.ToolStripButton toolStripButtonStationManager;
        private DevExpress.XtraGrid.GridControl gridControlEvents;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewEvents;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEventsPin;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEventsShow;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEventsType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEventsName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEventsOriginator;
        private System.Windows.Forms.Panel panelITSEvents;
        private System.Windows.Forms.Panel panelITSStations;
        private System.Windows.Forms.Label labelEvents;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelITSStation;
        private System.Windows.Forms.PictureBox pictureBoxITSStation;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControlDetailViews;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditEvents;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditPinEvents;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxEvents;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditEvents;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripEvents;
        private System.Windows.Forms.ToolStripMenuItem autoFollowEventsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuEventItem;
        private System.Windows.Forms.ToolStripMenuItem moveToObjectEventsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeObjectEventsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem pinToolStripMenuEventItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem traceToolStripenuItem;
        #endregion

        /// <summary>
        /// Stores the collaborators before anything else and then builds the controls. If the map
        /// control cannot be created, the constructor returns at once and leaves both managers null
        /// with no events bound.
        /// </summary>
        public MainControl(IWlanApplication wlanApplication, Simulation simulation, Configuration configuration, IMapWindowHook hook)
        {
            this.hook = hook;
            this.application = wlanApplication;
            this.configuration = configuration;
            this.simulation = simulation;

            // InitGPSActiveX has already shown a message and hidden the control. Nothing below may
            // run, because BindEvents needs axGPSx.MapWindowSink.
            if (!InitGPSActiveX())
            {
                return;
            }

            // The data manager must be set before any grid edit, because the color and rename
            // handlers call it directly.
            this.mCar2xDataMgr = wlanApplication.GetCar2xDataManager();

            this.mCar2xDataMgr.OnCar2xDatamanagerNodeUpdate += new EventHandler<Car2xNodeEventArgs>(mCar2xDataMgr_OnCar2xDatamanagerNodeUpdate);

            this.mCar2xAppMgr = wlanApplication.GetCar2xApplicationManager();

            this.mCar2xAppMgr.OnCar2xApplicationEvent += new EventHandler<Car2xApplicationEventArgs>(mCar2xAppMgr_OnCar2xApplicationEvent);

            // These hook subscriptions are removed again in both UnbindEvents and Dispose.
            hook.SetMDIFrameSize += new EventHandler<SetMDIFrameSizeEventArgs>(hook_SetMDIFrameSize);
            hook.SetOverlappedRegion += new EventHandler<SetOverlappedRegionEventArgs>(hook_SetOverlappedRegion);
            hook.GlobalMapControlSettingsChanged += new EventHandler<EventArgs>(hook_GlobalMapControlSettingsChanged);
            hook.ActivatedChanged += this.hook_ActivatedChanged;
            this.Text = Resource.TitleLong;
            // Both grids are bound to the live lists, so later Add and Remove calls on those lists
            // change the grids directly.
            gridControl.DataSource = viewObjects;
            gridControlEvents.DataSource = eventItemPresenters;
            // Subscribes to simulation, editor, list and map-sink events. It runs before
            // InitConfigView, so viewObjects_ListChanged already numbers the rows that UpdateView
            // adds.
            BindEvents();
            // The image combos are filled before any rows exist, so the first painted rows already
            // show their station and event glyphs.
            SetStationTypeImageItems();
            SetEventTypeImageItem();

            // Loads layout and rows first. InitConfigEvents then needs the presenters held by the
            // configuration and the application manager fetched above.
            this.InitConfigView(configuration);
            this.InitConfigEvents(configuration);
        }

        /// <summary>
        /// Registers each stored presenter's hash with the application manager and keeps the
        /// returned identity in AppEventIdentity, so presenters loaded from the configuration carry
        /// identities issued by the current manager.
        /// </summary>
        private void InitConfigEvents(Configuration configuration)
        {
            foreach (var eventPresenter in configuration.AppEventObjects)
            {
                uint idHash = this.mCar2xAppMgr.PublishEventHash(eventPresenter.EventHashId);
                eventPresenter.AppEventIdentity = idHash;
            }
        }

        /// <summary>
        /// Handle Enable / Disable from IntegrationDisable property
        /// </summary>
        private void hook_ActivatedChanged(object sender, IRuntimeHook.FunctionBlockActivatedChangedEventArgs e)
        {
            this.mActive = e.Activated;
        }

        /// <summary>
        /// Removes the subscriptions made by the constructor and BindEvents. A freshly built
        /// delegate can be removed because delegates compare equal when they wrap the same method
        /// on the same target. Any exception silently skips the removals after it, so a control
        /// whose construction stopped early can still be unbound.
        /// </summary>
        internal void UnbindEvents()
        {
            try
            {
                // The null checks cover a control whose constructor returned before it fetched the
                // managers.
                if (this.mCar2xDataMgr != null)
                {
                    this.mCar2xDataMgr.OnCar2xDatamanagerNodeUpdate -= new EventHandler<Car2xNodeEventArgs>(mCar2xDataMgr_OnCar2xDatamanagerNodeUpdate);
                }

                if (this.mCar2xAppMgr != null)
                {
                    this.mCar2xAppMgr.OnCar2xApplicationEvent -= new EventHandler<Car2xApplicationEventArgs>(mCar2xAppMgr_OnCar2xApplicationEvent);
                }

                if (hook != null)
                {
                    hook.SetMDIFrameSize -= new EventHandler<SetMDIFrameSizeEventArgs>(hook_SetMDIFrameSize);
                    hook.SetOverlappedRegion -= new EventHandler<SetOverlappedRegionEventArgs>(hook_SetOverlappedRegion);
                    hook.GlobalMapControlSettingsChanged -= new EventHandler<EventArgs>(hook_GlobalMapControlSettingsChanged);
                    hook.ActivatedChanged -= this.hook_ActivatedChanged;
                }

                if (simulation != null)
                {
                    simulation.Started -= new EventHandler(simulation_Started);
                    simulation.Stopped -= new EventHandler(simulation_Stopped);
                    simulation.Paused -= new EventHandler(simulation_Paused);
                    simulation.Resumed -= new EventHandler(simulation_Resumed);
                    simulation.Updated -= new TimeEventHandler(simulation_Updated);
                    simulation.SyncStarted -= this.simulation_SyncStarted;
                    simulation.SyncFinished -= this.simulation_SyncFinished;
                }
                // The lines from here on have no null checks. If one throws, the catch below ends
                // the method.
                splitContainerControl.SplitGroupPanelCollapsed -= new SplitGroupPanelCollapsedEventHandler(splitContainerControl1_SplitGroupPanelCollapsed);
                repositoryItemCheckEdit.CheckedChanged -= new EventHandler(repositoryItemCheckEditShow_CheckedChange);
                repositoryItemCheckEditPin.CheckedChanged -= new EventHandler(repositoryItemCheckEditPin_CheckedChange);
                repositoryItemCheckEditEvents.CheckedChanged -= new EventHandler(repositoryItemCheckEditEventsShow_CheckedChange);
                repositoryItemCheckEditPinEvents.CheckedChanged -= new EventHandler(repositoryItemCheckEditPinEvents_CheckedChanged);
                viewObjects.ListChanged -= new ListChangedEventHandler(viewObjects_ListChanged);
                axGPSx.MapWindowSink.GeoObjectSelected -= new EventHandler<MapWindowMouseEventArgs>(MapWindowSink_GeoObjectSelected);
                axGPSx.MapWindowSink.EventItemObjectSelected -= new EventHandler<MapWindowMouseEventArgs>(MapWindowSink_EventItemObjectSelected);
                // After this, handlers that test the field see the data manager as detached.
                mCar2xDataMgr = null;
            }
            catch
            {
                //ignore
            }
        }

        /// <summary>
        /// Ensures the configuration has a Detail view with Show, Color and Name column entries,
        /// creating any that are missing. Whether the Name entry already existed decides which way
        /// the sync runs: grid to configuration for new settings, or configuration to grid for
        /// stored ones.
        /// </summary>
        private void InitConfigView(Configuration configuration)
        {
            ConfigView configViewDetail;

            if (!configuration.Views.TryGetValue(View.Detail, out configViewDetail))
            {
                configViewDetail = new ConfigView(View.Detail);
                // Stored in the dictionary so that the TryGetValue calls in UpdateView and
                // UpdateConfiguration find it.
                configuration.Views[View.Detail] = configViewDetail;
            }

            ConfigColumn configColumn;

            if (!configViewDetail.Columns.TryGetValue(Column.Show, out configColumn))
            {
                configColumn = new ConfigColumn(Column.Show);
                configViewDetail.Columns[Column.Show] = configColumn;
            }

            if (!configViewDetail.Columns.TryGetValue(Column.Color, out configColumn))
            {
                configColumn = new ConfigColumn(Column.Color);
                configViewDetail.Columns[Column.Color] = configColumn;
            }

            if (!configViewDetail.Columns.TryGetValue(Column.Name, out configColumn))
            {
                configColumn = new ConfigColumn(Column.Name);
                configViewDetail.Columns[Column.Name] = configColumn;

                // The new entries are overwritten with the grid's current widths and sort state.
                // Rows and the splitter are not loaded from the configuration on this path.
                UpdateConfiguration();
            }
            else
            {
                // Existing settings: UpdateView restores the rows, the splitter and the column
                // layout from the configuration.
                UpdateView();
            }
        }

        /// <summary>
        /// A missing ActiveX file, or a COM error equal to REGDB_E_CLASSNOTREG, hides the control,
        /// shows a message and returns false. Any other COM error is passed on to the caller.
        /// </summary>
        private bool InitGPSActiveX()
        {
            try
            {
                // InitializeComponent creates the ActiveX map host. Failures to create it surface
                // here as the exceptions caught below.
                InitializeComponent();
            }
            catch (System.IO.FileNotFoundException)
            {
                MessageBox.Show(Resource.AxNotFound, Resource.TitleLong);
                // With axGPSx null, the null checks in the hook handlers return early for the rest
                // of the control's life.
                this.axGPSx = null;
                this.Visible = false;
                return false;
            }
            catch (System.Runtime.InteropServices.COMException ce)
            {
                // Any other COM error code is rethrown by the bare throw with its original stack.
                if (REGDB_E_CLASSNOTREG == ce.ErrorCode)
                {                
                    MessageBox.Show(Resource.AxNotRegistered, Resource.TitleLong);  
                    axGPSx = null;
                    Visible = false;
                    return false;
                }
                throw;
            }

            return true;
        }

        /// <summary>
        /// Applies a node change from the data manager to the matching station row and to every
        /// event raised by that device. Non-ITS nodes are ignored. The row is found by a linear
        /// scan on device ID; if none matches, only the event originators are updated.
        /// </summary>
        void mCar2xDataMgr_OnCar2xDatamanagerNodeUpdate(object sender, Car2xNodeEventArgs e)
        {
            if (e.Node.IsItsNode)
            {
                uint deviceId = e.Node.DeviceId;
                ConfigObject obj = FindConfigObjectByDeviceId(deviceId);

                if (obj != null)
                {
                    // Joins the database name and node name with two colons, so database Net1 and
                    // node Car give Net1::Car. A node with no assigned node gives an empty string.
                    obj.NodeName = (e.Node.AssignedNode == null) ? "" : e.Node.AssignedNode.DatabaseName + "::" + e.Node.AssignedNode.Name;
                    obj.Name = e.Node.Name;
                    // The node color arrives as a packed UInt32. riColorPickEdit_ColorChanged
                    // packs colors the other way with ColorToUInt.
                    obj.Color = JaldaNex.Wlan.Util.ColorUtil.UInt32ToColor(e.Node.Color);
                    gridView.RefreshData();
                }

                // Event presenters are looked up in the configuration by device ID, and each one
                // gets the node's current name as its originator.
                List<EventItemPresenter> appEvents = this.configuration.FindConfigAppEventItems(deviceId);

                foreach (var eventItemPresenter in appEvents)
                {
                    eventItemPresenter.EventOriginator = e.Node.Name;
                }
                // The event grid is refreshed even when no presenter matched.
                this.gridViewEvents.RefreshData();
            }
        }
     
        /// <summary>
        /// Filters incoming application events. DENM-type events are always dropped, and every
        /// event is dropped while the hook reports the block as deactivated. Accepted events are
        /// recorded in the simulation first and then shown through ProcessApplicationEvent.
        /// </summary>
        void mCar2xAppMgr_OnCar2xApplicationEvent(object sender, Car2xApplicationEventArgs e)
        {
            if (e.Event.AppEventType == WlanAppEventType.APP_EVENT_TYPE_AUTOMOTIVE_DENM)
            {
                return;
            }
            if (!this.mActive)
            {
                return;
            }
            this.simulation.AddOrUpdateApplicationEvent(e.Event);
            ProcessApplicationEvent(e.Event);
        }

        /// <summary>
        /// Looks for a presenter with the event's hash. For an unknown hash the factory builds a
        /// presenter, which is added to the grid list and the configuration and handed to the map.
        /// For a known hash the presenter's event is replaced and its originator refreshed,
        /// followed by the same configuration and map updates. Used for live events and for every
        /// event replayed after a sync.
        /// </summary>
        public void ProcessApplicationEvent(Car2xApplicationEvent appEvent)
        {
            // Linear search over all presenters, comparing EventHashId with the event's Hash.
            EventItemPresenter presenter = eventItemPresenters.FirstOrDefault(i => i.EventHashId == appEvent.Hash);

            if (presenter == null)
            {
                EventItemPresenter newEventPresenter = this.eventItemFactory.GetEventItemPresenter(appEvent, this.mCar2xDataMgr);
                this.eventItemPresenters.Add(newEventPresenter);
                this.configuration.AddOrUpdateAppEventObject(newEventPresenter);
                this.axGPSx.ProcessPresenter(newEventPresenter);
            }
            else
            {
                presenter.ApplicationEvent = appEvent;
                // The new event is assigned before this call, so TrySetOriginator receives a
                // presenter that already holds it.
                this.eventItemFactory.TrySetOriginator(this.mCar2xDataMgr, appEvent, presenter);
                this.configuration.AddOrUpdateAppEventObject(presenter);
                this.axGPSx.ProcessPresenter(presenter);
            }
        }

        /// <summary>
        /// Returns the first station row whose device ID matches, or null. If two rows share an ID,
        /// the order of viewObjects decides which one is returned.
        /// </summary>
        private ConfigObject FindConfigObjectByDeviceId(uint deviceId)
        {           
            foreach (ConfigObject obj in viewObjects)
            {
                if (obj.GetDeviceId() == deviceId)
                {
                    return obj;
                }
            }

            return null;
        }

        public void RefreshDataSource() 
        {
            gridView.RefreshData();        
        }

        #region hook
        /// <summary>
        /// Passes overlapped-window changes from the host on to the map sink, but only once the map
        /// exists.
        /// </summary>
        void hook_SetOverlappedRegion(object sender, SetOverlappedRegionEventArgs e)
        {
            if (null == axGPSx || null == axGPSx.MapWindowSink)
            {
                return;
            }

            try
            {
                axGPSx.MapWindowSink.SetOverlappedRegion(e.Window, e.UpdateParent);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                // Can happen if stuff from MainControl.Dispose was executed before SetOverlappedRegion was called through hook.
            }
        }

        /// <summary>
        /// Passes the host frame rectangle on to the map sink. Any exception from the sink is
        /// discarded, so a map failure never reaches the host's resize path.
        /// </summary>
        void hook_SetMDIFrameSize(object sender, SetMDIFrameSizeEventArgs e)
        {
            if (null == axGPSx || null == axGPSx.MapWindowSink)
            {
                return;
            }

            try
            {
                axGPSx.MapWindowSink.SetMDIFrameSize(e.X, e.Y, e.Width, e.Height);
            }
            catch
            {
                //ignore
            }
        }

        //see http://msdn.microsoft.com/en-us/library/windows/desktop/dd145106%28v=vs.85%29.aspx
        const Int32 REGDB_E_CLASSNOTREG = -2147221164; //ActiveX not registered

        /// <summary>
        /// Initialises the map sink whenever the ActiveX window handle is created. It passes the
        /// application, the configuration, the global map settings and the simulation.
        /// HandleDestroyed deinitialises the sink, so recreating the handle runs Init again.
        /// </summary>
        public void axGPSx_HandleCreated(object sender, EventArgs e)
        {
            AxGPSxEx axGPSx = (AxGPSxEx)sender;

            if (null == axGPSx.MapWindowSink)
            {
                return;
            }

            // The cast to IApplication throws InvalidCastException if the application object does
            // not implement that interface.
            axGPSx.MapWindowSink.Init((IApplication)this.application, configuration, this.application.GlobalMapWindowSettings, simulation);
        }

        /// <summary>
        /// The counterpart of axGPSx_HandleCreated: each handle destruction ends the sink's
        /// session.
        /// </summary>
        public void axGPSx_HandleDestroyed(object sender, EventArgs e)
        {
            AxGPSxEx axGPSx = (AxGPSxEx)sender;

            if (null == axGPSx.MapWindowSink)
            {
                return;
            }

            axGPSx.MapWindowSink.Deinit();
        }

        /// <summary>
        /// Every message goes to the base control first.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);

            if (null == axGPSx || null == axGPSx.MapWindowSink)
            {
                return;
            }
        }

        /// <summary>
        /// Re-initialises the map sink with the current global settings, but only when it is
        /// already initialised. A settings change before the handle exists therefore does not start
        /// the map early.
        /// </summary>
        void hook_GlobalMapControlSettingsChanged(object sender, EventArgs e)
        {
            if (null == axGPSx.MapWindowSink)
            {
                return;
            }

            if (axGPSx.MapWindowSink.IsInit)
            {
                axGPSx.MapWindowSink.Deinit();
                axGPSx.MapWindowSink.Init((IApplication)this.application, configuration, this.application.GlobalMapWindowSettings, simulation);
            }
        }
        #endregion

        /// <summary>
        /// Writes a color picked in the grid back to the node. PostEditor first commits the editor
        /// value into the focused ConfigObject. The node with the same device ID then gets that
        /// color packed as an unsigned integer; if no node matches, only the row changes.
        /// </summary>
        private void riColorPickEdit_ColorChanged(object sender, EventArgs e)
        {
            ColorPickEdit pickEdit = gridView.ActiveEditor as ColorPickEdit;
            ConfigObject obj = gridView.GetFocusedRow() as ConfigObject;

            if (obj != null)
            {
                gridView.PostEditor();
                ICar2xNode node = mCar2xDataMgr.GetItsNodeByDeviceId(obj.GetDeviceId());

                if (node != null)
                {
                    mCar2xDataMgr.NodeSetColor(node, JaldaNex.Wlan.Util.ColorUtil.ColorToUInt(pickEdit.Color));
                }
            }
        }

        /// <summary>
        /// Renames the node behind the focused row to the editor text, after PostEditor has
        /// committed the text into the row. If no node has the row's device ID, only the row
        /// changes.
        /// </summary>
        private void riTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            TextEdit edit = gridView.ActiveEditor as TextEdit;
            ConfigObject obj = gridView.GetFocusedRow() as ConfigObject;

            if (obj != null)
            {
                gridView.PostEditor();
                ICar2xNode node = mCar2xDataMgr.GetItsNodeByDeviceId(obj.GetDeviceId());

                if (node != null)
                {
                    mCar2xDataMgr.NodeRename(node, edit.Text);
                }
            }
        }
        /// <summary>
        /// Subscribes to simulation life-cycle and time events, the check-box editors of both
        /// grids, changes in viewObjects and selections on the map. It needs axGPSx.MapWindowSink,
        /// so it may only run after InitGPSActiveX succeeded. UnbindEvents removes the same
        /// subscriptions.
        /// </summary>
        private void BindEvents()
        {
            simulation.Started += new EventHandler(simulation_Started);
            simulation.Stopped += new EventHandler(simulation_Stopped);
            simulation.Paused += new EventHandler(simulation_Paused);
            simulation.Resumed += new EventHandler(simulation_Resumed);
            simulation.Updated += new TimeEventHandler(simulation_Updated);
            simulation.SyncStarted += this.simulation_SyncStarted;
            simulation.SyncFinished += this.simulation_SyncFinished;

            splitContainerControl.SplitGroupPanelCollapsed += new SplitGroupPanelCollapsedEventHandler(splitContainerControl1_SplitGroupPanelCollapsed);
            repositoryItemCheckEdit.CheckedChanged += new EventHandler(repositoryItemCheckEditShow_CheckedChange);
            repositoryItemCheckEditPin.CheckedChanged += new EventHandler(repositoryItemCheckEditPin_CheckedChange);
            repositoryItemCheckEditEvents.CheckedChanged += new EventHandler(repositoryItemCheckEditEventsShow_CheckedChange);
            repositoryItemCheckEditPinEvents.CheckedChanged += new EventHandler(repositoryItemCheckEditPinEvents_CheckedChanged);
            
            viewObjects.ListChanged += new ListChangedEventHandler(viewObjects_ListChanged);
            axGPSx.MapWindowSink.GeoObjectSelected += new EventHandler<MapWindowMouseEventArgs>(MapWindowSink_GeoObjectSelected);
            axGPSx.MapWindowSink.EventItemObjectSelected += new EventHandler<MapWindowMouseEventArgs>(MapWindowSink_EventItemObjectSelected);
        }

        /// <summary>
        /// First selected event row as a presenter, or null when nothing is selected or the row is
        /// not a presenter.
        /// </summary>
        private EventItemPresenter SelectedEventPresenter 
        {
            get 
            {                
                int[] selectedRows = gridViewEvents.GetSelectedRows();
                if (selectedRows.Length == 0)
                {
                    return null;
                }
                return gridViewEvents.GetRow(selectedRows[0]) as EventItemPresenter;
            }
        }

        /// <summary>
        /// Before a sync, all map and event objects are released and unpinned rows are removed, so
        /// the replay in simulation_SyncFinished rebuilds them. Pinned rows survive.
        /// </summary>
        void simulation_SyncStarted(object sender, EventArgs e)
        {
            this.axGPSx.MapWindowSink.ReleaseAllMapObjects();
            this.axGPSx.MapWindowSink.ReleaseAllEventObjects();
            RemoveUnPinned();
        }

        /// <summary>
        /// Replays every application event the simulation holds through ProcessApplicationEvent,
        /// updating the event map objects to the sync time after each one. It then picks the first
        /// presenter whose event time equals the sync time and, if there is one, starts selectTimer
        /// so the row is selected on the next tick rather than inside this handler.
        /// </summary>
        void simulation_SyncFinished(object sender, TimeEventArgs e)
        {       
            this.mPresenterToSelectAfterSync = null;

            // The sender must be an ISimulation; any other sender gives null here.
            ISimulation simulation = sender as ISimulation;
            
            foreach (var simEvent in simulation.ApplicationEvents.Values)
            {                
                ProcessApplicationEvent(simEvent);
                this.axGPSx.MapWindowSink.UpdateEventMapObjects(e.Time);
            }

            foreach (EventItemPresenter presenter in this.eventItemPresenters)
            {
                // Matching uses exact nanosecond equality: an event at 5000000001 ns does not
                // match a sync to 5000000000 ns.
                if ((presenter.ApplicationEvent != null) && (presenter.ApplicationEvent.EventTimeNS == e.Time))
                {
                    this.mPresenterToSelectAfterSync = presenter;
                    break;
                }
            }

            if (this.mPresenterToSelectAfterSync != null)
            {
                this.selectTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Runs once per start of the timer: it selects the presenter saved by the sync, clears it
        /// and stops the timer. TrySelectEventItemPresenter ignores a null presenter.
        /// </summary>
        private void SelectTimer_Tick(object sender, EventArgs e)
        {
            this.TrySelectEventItemPresenter(this.mPresenterToSelectAfterSync);
            this.mPresenterToSelectAfterSync = null;
            this.selectTimer.Enabled = false;
        }

        /// <summary>
        /// Fills the station-type combo with eleven 32-bit images and one item per station type.
        /// Each item's image index is the numeric StationType value, so the glyph for a type is the
        /// image at that position in this list. Reordering the images or the enum values changes
        /// which picture a type gets.
        /// </summary>
        private void SetStationTypeImageItems()
        {
            var list = new ImageList();
            list.ColorDepth = ColorDepth.Depth32Bit;
            repositoryItemImageComboBoxStationType.SmallImages = list;
            repositoryItemImageComboBoxStationType.GlyphAlignment = HorzAlignment.Center;

            list.Images.Add(Resource.StationTypeBike);
            list.Images.Add(Resource.StationTypeMotorBike);
            list.Images.Add(Resource.StationTypeCar);
            list.Images.Add(Resource.StationTypeTruck);
            list.Images.Add(Resource.StationTypeBus);
            list.Images.Add(Resource.StationTypeTrafficLight);
            list.Images.Add(Resource.StationTypeRsuRoadSideStation);
            list.Images.Add(Resource.StationTypeMen);
            list.Images.Add(Resource.StationTypeMofa);
            list.Images.Add(Resource.StationTypeFireEngine);
            list.Images.Add(Resource.StationTypeTram);

            this.AddComboItemStationType(StationType.BIKE);
            this.AddComboItemStationType(StationType.MOTORBIKE);
            this.AddComboItemStationType(StationType.CAR);
            this.AddComboItemStationType(StationType.TRUCK);
            this.AddComboItemStationType(StationType.BUS);
            this.AddComboItemStationType(StationType.RSU_TRAFFIC_LIGHT);
            this.AddComboItemStationType(StationType.RSU_ROADSIDE_STATION);
            this.AddComboItemStationType(StationType.PEDESTRIAN);
            this.AddComboItemStationType(StationType.MOPED);
            this.AddComboItemStationType(StationType.SPECIAL_VEHICLE);
            this.AddComboItemStationType(StationType.TRAM);
        }

        private void AddComboItemStationType(StationType stationType)
        {
            // The caption is empty, so the cell shows only the glyph.
            var ico = new ImageComboBoxItem("", stationType, (int)stationType);
            this.repositoryItemImageComboBoxStationType.Items.Add(ico);
        }

        /// <summary>
        /// Fills the event-type combo. Here the image index is passed explicitly, and several types
        /// share one picture; the weather image, for example, is added four times. The list holds
        /// 38 images, indexes 0 to 37. Each index must point at the image added at that position;
        /// TrafficJam uses 18, the nineteenth image added.
        /// </summary>
        private void SetEventTypeImageItem()
        {
            var list = new ImageList();
            list.ColorDepth = ColorDepth.Depth32Bit;
            repositoryItemImageComboBoxEvents.SmallImages = list;
            repositoryItemImageComboBoxEvents.GlyphAlignment = HorzAlignment.Center;

            list.Images.Add(Resource.AppEventDV_UnknownEvent);                //UnknownEvent
            list.Images.Add(Resource.AppEventDV_DangerousEndOfQueue);         //DangerousEndOfQueue
            list.Images.Add(Resource.AppEventDV_PostCrashWarning);            //PostCrashWarning
            list.Images.Add(Resource.AppEventDV_RoadWorksWarning);            //RoadWorksWarning
            list.Images.Add(Resource.AppEventDV_WeatherWarning);              //WarningOnBadWeather
            list.Images.Add(Resource.AppEventDV_RoadHazardSurfaceCondition);  //BadSurfaceConditions
            list.Images.Add(Resource.AppEventDV_RoadHazardObstacles);         //Obstacle
            list.Images.Add(Resource.AppEventDV_RoadHazardAnimal);            //AnimalOnRoad
            list.Images.Add(Resource.AppEventDV_HumanPresenceOnRoad);         //HumanOnRoad
            list.Images.Add(Resource.AppEventDV_WrongWayDriving);             //WrongWayDriving
            list.Images.Add(Resource.AppEventDV_RescueRecoveryProgress);      //RescueRecoveryProgress
            list.Images.Add(Resource.AppEventDV_WeatherWarning);              //ExtremeWeatherCondition
            list.Images.Add(Resource.AppEventDV_WeatherWarning);              //HighWinds
            list.Images.Add(Resource.AppEventDV_WeatherWarning);              //Earthquake
            list.Images.Add(Resource.AppEventDV_SlowVehicleIndication);       //SlowVehicle
            list.Images.Add(Resource.AppEventDV_DangerousEndOfQueue);         //EndOfQueue
            list.Images.Add(Resource.AppEventDV_StationaryVehicleWarning);    //VehicleBreakDown
            list.Images.Add(Resource.AppEventDV_PostCrashWarning);            //Accident
            list.Images.Add(Resource.AppEventDV_RescueRecoveryProgress);      //TrafficJam
            list.Images.Add(Resource.AppEventDV_StationaryVehicleWarning);    //RoadBlockage
            list.Images.Add(Resource.AppEventDV_EmergencyVehicleWarning);      //EmergencyVehicleManeuver
            list.Images.Add(Resource.AppEventDV_RoadHazardDangerousCurve);     //CurveWarningOnLowFriction
            list.Images.Add(Resource.AppEventDV_CollisionRiskWarning);        //CollisionRiskIndication
            list.Images.Add(Resource.AppEventDV_SignalViolationWarning);      //SignalViolationWarning
            list.Images.Add(Resource.AppEventDV_DangerousSituation);          //LatchOnGroupOfVehicles
            list.Images.Add(Resource.AppEventDV_EmergencyElectronicBrakeLight);//EmergencyElectronicBrakeLight
            list.Images.Add(Resource.AppEventDV_PreCrashWarning);             //PreCrashWarning
            list.Images.Add(Resource.AppEventDV_ESP);                         //ESP
            list.Images.Add(Resource.AppEventDV_ABS);                         //ABS
            list.Images.Add(Resource.AppEventDV_TrafficCondition);            //TrafficCondition


            // Indexes 0 to 29 refer to the thirty images added above, in the same order.
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.UnknownEvent, 0);

            this.AddComboItemEventType(JaldaNex.Wlan.EventType.DangerousEndOfQueue, 1);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.PostCrashWarning, 2);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.RoadWorksWarning, 3);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.WarningOnBadWeather, 4);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.BadSurfaceConditions, 5);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.Obstacle, 6);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.AnimalOnRoad, 7);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.HumanOnRoad, 8);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.WrongWayDriving, 9);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.RescueRecoveryProgress, 10);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.ExtremeWeatherCondition, 11);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.HighWinds, 12);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.Earthquake, 13);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.SlowVehicle, 14);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.EndOfQueue, 15);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.VehicleBreakDown, 16);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.Accident, 17);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.TrafficJam, 18);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.RoadBlockage, 19);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.EmergencyVehicleManeuver, 20);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.CurveWarningOnLowFriction, 21);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.CollisionRiskIndication, 22);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.SignalViolationWarning, 23);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.LatchOnGroupOfVehicles, 24);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.EmergencyElectronicBrakeLight, 25);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.PreCrashWarning, 26);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.ESP, 27);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.ABS, 28);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.TrafficCondition, 29);

            // The second block appends images 30 to 37, and the items below must keep that order.
            list.Images.Add(Resource.AppEventDV_AirbagDeployment);           //AirbagDeply
            list.Images.Add(Resource.AppEventDV_FlatTire);                    //FlatTire
            list.Images.Add(Resource.AppEventDV_HazardLight);                 //HazardLight
            list.Images.Add(Resource.AppEventDV_HazardousMaterials);          //HazardousMaterial
            list.Images.Add(Resource.AppEventDV_Lights_Changed);              //LightChanged
            list.Images.Add(Resource.AppEventDV_StopLineViolation);           //StopLineViolation
            list.Images.Add(Resource.AppEventDV_TractionControlLoss);         //TractionControlLoss
            list.Images.Add(Resource.AppEventDV_WipersChanged);               //WiperChanged

            this.AddComboItemEventType(JaldaNex.Wlan.EventType.AirbagDeply, 30);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.FlatTire, 31);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.HazardLight, 32);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.HazardousMaterial, 33);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.LightChanged, 34);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.StopLineViolation, 35);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.TractionControlLoss, 36);
            this.AddComboItemEventType(JaldaNex.Wlan.EventType.WiperChanged, 37);
        }

        /// <summary>
        /// The value stored in the item is the EventType, and the grid's EventType field is matched
        /// against it to pick the glyph.
        /// </summary>
        private void AddComboItemEventType(JaldaNex.Wlan.EventType eventType, int imageIndex)
        {
            var ico = new ImageComboBoxItem("", eventType, imageIndex);
            this.repositoryItemImageComboBoxEvents.Items.Add(ico);
        }

        /// <summary>
        /// Builds an eight-color palette for repositoryItemImageComboBox. Image i and item i are
        /// added in the same order. Each item's value is a Color and its caption is a localized
        /// name; Gray stores Color.LightGray and Green stores Color.Lime.
        /// </summary>
        private void SetColorImageItems()
        {
            var list = new ImageList();
            repositoryItemImageComboBox.SmallImages = list;

            list.Images.Add(Resource.ColorGray);
            list.Images.Add(Resource.ColorWhite);
            list.Images.Add(Resource.ColorRed);
            list.Images.Add(Resource.ColorYellow);
            list.Images.Add(Resource.ColorGreen);
            list.Images.Add(Resource.ColorTurquoise);
            list.Images.Add(Resource.ColorBlue);
            list.Images.Add(Resource.ColorMagenta);

            ImageComboBoxItem item = new ImageComboBoxItem(Resource.Gray, Color.LightGray, 0);
            repositoryItemImageComboBox.Items.Add(item);

            item = new ImageComboBoxItem(Resource.White, Color.White, 1);
            repositoryItemImageComboBox.Items.Add(item);

            item = new ImageComboBoxItem(Resource.Red, Color.Red, 2);
            repositoryItemImageComboBox.Items.Add(item);

            item = new ImageComboBoxItem(Resource.Yellow, Color.Yellow, 3);
            repositoryItemImageComboBox.Items.Add(item);

            item = new ImageComboBoxItem(Resource.Green, Color.Lime, 4);
            repositoryItemImageComboBox.Items.Add(item);

            item = new ImageComboBoxItem(Resource.Turquoise, Color.Aqua, 5);
            repositoryItemImageComboBox.Items.Add(item);

            item = new ImageComboBoxItem(Resource.Blue, Color.Blue, 6);
            repositoryItemImageComboBox.Items.Add(item);

            item = new ImageComboBoxItem(Resource.Magenta, Color.Magenta, 7);
            repositoryItemImageComboBox.Items.Add(item);
                        
        }

        /// <summary>
        /// Keeps RowIndex equal to each object's position in viewObjects after inserts and deletes,
        /// so UpdateView can restore the order by sorting on RowIndex. Only rows from the changed
        /// index on are renumbered. Example: inserting X at 1 into A,B,C gives A,X,B,C with X=1,
        /// B=2, C=3; deleting index 1 again gives B=1, C=2.
        /// </summary>
        void viewObjects_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch(e.ListChangedType)
            {
                // Reset, which Clear raises, renumbers nothing. The Add calls that usually follow
                // a Clear each raise ItemAdded and renumber.
                case ListChangedType.Reset: 
                    break;
                case ListChangedType.ItemAdded:
                    ConfigObject newObject = viewObjects[e.NewIndex];
                    newObject.RowIndex = e.NewIndex;

                    // starting by first row above the added row
                    for (int i = e.NewIndex + 1; i < viewObjects.Count; i++)
                    {
                        ConfigObject obj = viewObjects[i];
                        obj.RowIndex = i;
                    }
                    break;
                case ListChangedType.ItemDeleted:
                    for (int i = e.NewIndex; i < viewObjects.Count; i++)
                    {
                        ConfigObject obj = viewObjects[i];
                        obj.RowIndex = i;
                    }
                    break;
                default: break;

            }
        }

        /// <summary>
        /// Applies the configuration to the UI. It collapses the detail pane when the enabled view
        /// is None and restores the splitter. It appends stored stations and presenters not yet
        /// listed, in RowIndex order, and copies stored width, sort index and sort order onto the
        /// Show, Color and Name columns.
        /// </summary>
        public void UpdateView()
        {
            splitContainerControl.Collapsed = configuration.EnabledView == View.None;
            splitContainerControl.SplitterPosition = configuration.SplitterPosition;

            var sortedObjects = configuration.Objects.OrderBy(o => o.RowIndex);
            var sortedEventItems = configuration.AppEventObjects.OrderBy(o => o.RowIndex);

            // Contains is a linear search and new rows are appended, so rows already shown keep
            // their place. Each added object is also indexed by address so that simulation_Updated
            // does not treat it as unknown.
            foreach (ConfigObject configObj in sortedObjects)
            {
                if (!viewObjects.Contains(configObj))
                {
                    viewObjects.Add(configObj);
                    objToViewObj[configObj.Address] = configObj;
                }
            }

            foreach (EventItemPresenter eventItem in sortedEventItems)
            {
                if (!this.eventItemPresenters.Contains(eventItem))
                {
                    this.eventItemPresenters.Add(eventItem);
                }
            }
            
            
            ConfigView configView;

            if (configuration.Views.TryGetValue(View.Detail, out configView))
            {
                ConfigColumn confColumn;
                if (configView.Columns.TryGetValue(Column.Show, out confColumn))
                {
                    gridColumnShow.Width = confColumn.Width;
                    gridColumnShow.SortIndex = confColumn.SortIndex;
                    // The stored sort order is cast straight to ColumnSortOrder, so both enums
                    // must use the same numeric values.
                    gridColumnShow.SortOrder = (DevExpress.Data.ColumnSortOrder)confColumn.SortOrder;
                }

                if (configView.Columns.TryGetValue(Column.Color, out confColumn))
                {
                    gridColumnColor.Width = confColumn.Width;
                    gridColumnColor.SortIndex = confColumn.SortIndex;
                    gridColumnColor.SortOrder = (DevExpress.Data.ColumnSortOrder)confColumn.SortOrder;
                }

                if (configView.Columns.TryGetValue(Column.Name, out confColumn))
                {
                    gridColumnName.Width = confColumn.Width;
                    gridColumnName.SortIndex = confColumn.SortIndex;
                    gridColumnName.SortOrder = (DevExpress.Data.ColumnSortOrder)confColumn.SortOrder;
                }
            }           
        }

        /// <summary>
        /// Writes the UI state back into the configuration: collapsed pane means View.None, plus
        /// the splitter position and the width, sort index and sort order of the Show, Color and
        /// Name columns. Column entries missing from the Detail view are skipped, not created.
        /// </summary>
        public void UpdateConfiguration()
        {
            configuration.EnabledView = splitContainerControl.Collapsed ? View.None : View.Detail;
            configuration.SplitterPosition = splitContainerControl.SplitterPosition;

            ConfigView configView;          

            if (configuration.Views.TryGetValue(View.Detail, out configView))
            {
                ConfigColumn confColumn;
                if (configView.Columns.TryGetValue(Column.Show, out confColumn))
                {
                    confColumn.Width = gridColumnShow.Width;
                    confColumn.SortIndex = gridColumnShow.SortIndex;
                    // This is the reverse cast of the one in UpdateView and depends on the same
                    // numeric match between the two enums.
                    confColumn.SortOrder = (SortOrder)gridColumnShow.SortOrder;
                }

                if (configView.Columns.TryGetValue(Column.Color, out confColumn))
                {
                    confColumn.Width = gridColumnColor.Width;
                    confColumn.SortIndex = gridColumnColor.SortIndex;
                    confColumn.SortOrder = (SortOrder)gridColumnColor.SortOrder;
                }

                if (configView.Columns.TryGetValue(Column.Name, out confColumn))
                {
                    confColumn.Width = gridColumnName.Width;
                    confColumn.SortIndex = gridColumnName.SortIndex;
                    confColumn.SortOrder = (SortOrder)gridColumnName.SortOrder;
                }
            }
        }

        /// <summary>
        /// PostEditor commits the check box into the row's Show property at once rather than when
        /// the cell loses focus, and RefreshData repaints the grid.
        /// </summary>
        public void repositoryItemCheckEditShow_CheckedChange(object sender, EventArgs e)
        {            
            gridView.PostEditor();
            gridView.RefreshData();
        }
        /// <summary>
        /// Event visibility also changes what the map draws, so the sink is asked to redraw.
        /// </summary>
        public void repositoryItemCheckEditEventsShow_CheckedChange(object sender, EventArgs e)
        {
            gridViewEvents.PostEditor();
            gridViewEvents.RefreshData();
            axGPSx.MapWindowSink.RequestUpdate();
        }

        /// <summary>
        /// After the pin state is committed, unpinned rows are moved below pinned ones (when no
        /// column sort is active). The editor is then closed because the row under it may have
        /// moved.
        /// </summary>
        public void repositoryItemCheckEditPin_CheckedChange(object sender, EventArgs e)
        {
            gridView.PostEditor();
            gridView.RefreshData();
            SortByPinState();
            gridView.HideEditor();
        }

        private void repositoryItemCheckEditPinEvents_CheckedChanged(object sender, EventArgs e)
        {
            gridViewEvents.PostEditor();
            gridViewEvents.RefreshData();
            this.SortEventsByPinState();
            gridViewEvents.HideEditor();
        }

        /// <summary>
        /// Keeps the Details toolbar button in step when the pane is collapsed from the splitter
        /// itself.
        /// </summary>
        public void splitContainerControl1_SplitGroupPanelCollapsed(object sender, SplitGroupPanelCollapsedEventArgs e)
        {            
            toolStripButtonDetails.Checked = !e.Collapsed;
        }

        /// <summary>
        /// A new run first drops unpinned rows and then enables Pause; simulation_Stopped disables
        /// it again.
        /// </summary>
        public void simulation_Started(object sender, EventArgs e) 
        {
            RemoveUnPinned();
            toolStripButtonPause.Enabled = true;
        }

        /// <summary>
        /// Collects unpinned stations and events first and removes them afterwards. RemoveObject
        /// and RemoveEvent change the lists being walked, and changing a list inside its own
        /// foreach throws. Finishes with a map redraw.
        /// </summary>
        private void RemoveUnPinned()
        {
            var markedConfigs = new List<ConfigObject>();
            var markedEventItems = new List<EventItemPresenter>();
            
            foreach (ConfigObject objConfig in viewObjects)
            {
                if (!objConfig.Pinned)
                {
                    markedConfigs.Add(objConfig);
                }
            }

            foreach (EventItemPresenter eip in this.eventItemPresenters)
            {
                if (!eip.Pinned)
                {
                    markedEventItems.Add(eip);
                }
            }

            foreach (ConfigObject objConfig in markedConfigs)
            {
                RemoveObject(objConfig);
            }

            foreach (EventItemPresenter eip in markedEventItems)
            {
                RemoveEvent(eip);
            }

            RedrawMap();
        }

        private void RedrawMap()
        {
            // Avoid redraw when simulation is running because it can happen frequently.
            if (!IsMeasurementRunning || simulation.State != SimulationState.Running )
            {
                // Example: a paused simulation during a measurement still redraws, because only a
                // measurement together with the Running state skips this block.
                axGPSx.Update();
                axGPSx.Invalidate();
                axGPSx.Refresh();
            }
        }

        public void simulation_Stopped(object sender, EventArgs e) 
        {
            toolStripButtonPause.Enabled = false;
        }

        public void simulation_Paused(object sender, EventArgs e) 
        {
            toolStripButtonPause.Checked = true;
        }

        public void simulation_Resumed(object sender, EventArgs e) 
        {
            toolStripButtonPause.Checked = false;
        }

        /// <summary>
        /// Runs on every time tick. It marks stations and events inactive when they cross the
        /// fade-out threshold and active again when heard within it. It also adds rows for
        /// addresses the configuration holds but the grid does not, and refreshes each grid only if
        /// something changed.
        /// </summary>
        public void simulation_Updated(object sender, TimeEventArgs e) 
        {
            ISimulation sim = sender as ISimulation;

            bool updateRequired = false;

            List<JaldaNex.Wlan.GeoNetworkingAddress> unknownObjects = new List<GeoNetworkingAddress>();

            // Walks configuration.Objects rather than the grid list, so objects added to the
            // configuration elsewhere get rows here.
            foreach (ConfigObject obj in configuration.Objects)
            {
                // An address the simulation does not know keeps senderTime 0 and counts as last
                // heard at time zero.
                long senderTime = 0;

                if (sim.ContainsObject(obj.Address))
                {
                    senderTime = sim.GetTime(obj.Address);
                }

                //currentTime is required to check for resume before pause at time zero
                if (!inactiveSenders.Contains(obj.Address) && currentTime - senderTime < MapWindowSink.cFadeOutTimeRetainS * MapWindowSink.cNanoSecondsPerSec
                    && e.Time - senderTime >= MapWindowSink.cFadeOutTimeRetainS * MapWindowSink.cNanoSecondsPerSec)
                {
                    // The address turns inactive only on the tick that crosses the threshold T
                    // (cFadeOutTimeRetainS times cNanoSecondsPerSec): the previous tick was still
                    // within T and this one is not. Example with T = 50: senderTime 100,
                    // currentTime 140 and e.Time 160 give 40 < 50 and 60 >= 50, so the address is
                    // added.
                    inactiveSenders.Add(obj.Address);
                    updateRequired = true;
                }
                else if (inactiveSenders.Contains(obj.Address) && e.Time - senderTime < MapWindowSink.cFadeOutTimeRetainS * MapWindowSink.cNanoSecondsPerSec)
                {
                    // A sender heard again within T is taken off the list, for example senderTime
                    // 170 at e.Time 180 with T = 50, and its row is painted normally again.
                    inactiveSenders.Remove(obj.Address);
                    updateRequired = true;
                }

                ConfigObject outObj;

                if (!objToViewObj.TryGetValue(obj.Address, out outObj))
                {
                    // Rows for these addresses are created after this loop has finished.
                    unknownObjects.Add(obj.Address);
                }
            }

            foreach (JaldaNex.Wlan.GeoNetworkingAddress addr in unknownObjects)
            {
                ConfigObject newObj;

                // Uses the simulation's recorded protocol, R flag, names and color when they are
                // present. Otherwise it falls back to the extended protocol, no R flag, empty
                // names and red.
                if (sim.NewObjectsInfo.ContainsKey(addr))
                {
                    NewObjectInfo objInfo = sim.NewObjectsInfo[addr];
                    newObj = configuration.AddObject(addr, objInfo.ProtocolType, objInfo.RFlag, 
                        objInfo.Name, objInfo.NodeName, objInfo.ObjColor);
                }
                else
                {
                    newObj = configuration.AddObject(addr, GeoEventProtocolType.GEO_EVENT_PROTOCOL_TAG_EXTENDED, false, "", "", Color.Red);
                }

                // The new object is wired to the map sink, appended to the grid list and indexed
                // by address. The index entry keeps the same address from being added again on the
                // next tick.
                axGPSx.MapWindowSink.BindEvents(newObj);
                viewObjects.Add(newObj);
                objToViewObj[addr] = newObj;
                updateRequired = true;
            }

            if (updateRequired)
            {
                gridView.RefreshData();
            }

            // The flag is reused for the event grid, which is refreshed separately.
            updateRequired = false;

            foreach (JaldaNex.Wlan.Car2xApplicationEvent ev in sim.ApplicationEvents.Values)
            {
                long senderTime = 0;

                // Events missing from the simulation's event index keep senderTime 0.
                if (sim.ContainsEvent(ev.AppEventIdentity))
                {
                    senderTime = sim.GetAppEventTime(ev);
                }

                //currentTime is required to check for resume before pause at time zero
                if (!inactiveEvents.Contains(ev.AppEventIdentity) 
                    && currentTime - senderTime < MapWindowSink.cFadeOutTimeRetainS * MapWindowSink.cNanoSecondsPerSec
                    && e.Time - senderTime >= MapWindowSink.cFadeOutTimeRetainS * MapWindowSink.cNanoSecondsPerSec)
                {
                    // Same crossing rule as for stations, keyed by AppEventIdentity.
                    inactiveEvents.Add(ev.AppEventIdentity);
                    updateRequired = true;
                }
                else if (inactiveEvents.Contains(ev.AppEventIdentity) 
                    && e.Time - senderTime < MapWindowSink.cFadeOutTimeRetainS * MapWindowSink.cNanoSecondsPerSec)
                {
                    inactiveEvents.Remove(ev.AppEventIdentity);
                    updateRequired = true;
                }
            }

            if (updateRequired)
            {
                gridViewEvents.RefreshData();
            }

            // Stored last, so the next tick compares against this tick's time.
            currentTime = e.Time;
        }

        /// <summary>
        /// Re-keys a station row after its device ID changes. The old address entry and map handle
        /// are dropped, the new ID is set, and the object is indexed again under the Address it
        /// reports after the change. Dictionary.Add throws if another row already uses that
        /// address.
        /// </summary>
        public void UpdateViewObject(ConfigObject configObject, uint newDeviceId)
        {            
            objToViewObj.Remove(configObject.Address);
            axGPSx.MapWindowSink.RemoveObjectToHandle(configObject.Address);
            configObject.SetDeviceId(newDeviceId);           
            objToViewObj.Add(configObject.Address, configObject);            
        }
        #region events
        private void toolStripButtonDetails_Click(object sender, EventArgs e)
        {
            ToolStripButton btn = sender as ToolStripButton;
            // CheckOnClick has already flipped the button, so an unchecked button collapses the
            // pane.
            splitContainerControl.Collapsed = !btn.Checked;
        }

        /// <summary>
        /// Does the same as the start of a sync: it releases every map object and event object and
        /// then drops unpinned rows.
        /// </summary>
        private void toolStripButtonClear_Click(object sender, EventArgs e)
        {
            this.axGPSx.MapWindowSink.ReleaseAllMapObjects();
            this.axGPSx.MapWindowSink.ReleaseAllEventObjects();
            RemoveUnPinned();
        }      

        /// <summary>
        /// CheckOnClick has already flipped the button before Click fires, so Checked is the new
        /// state: checked pauses and unchecked resumes. simulation_Paused and simulation_Resumed
        /// set the same state from the simulation's side.
        /// </summary>
        private void toolStripButtonPause_Click(object sender, EventArgs e)
        {       
            ToolStripButton btn = sender as ToolStripButton;

            if (btn.Checked)
            {
                simulation.Pause();
            }
            else 
            {
                simulation.Resume();
            }
        }

        /// <summary>
        /// Supplies tooltips only for data cells of the station grid. The tooltip key is the
        /// address string, so moving to another row changes the tooltip. SimTD objects get an ID
        /// text and all other protocols get the GeoNetworking text; any exception leaves no
        /// tooltip.
        /// </summary>
        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != gridControl)
            {
                return;
            }

            GridView view = (GridView)gridControl.GetViewAt(e.ControlMousePosition);
           
            if (view == null) 
            {
                return;
            }

            GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);

            if (info.HitTest == GridHitTest.RowCell)
            {
                try
                {
                    ConfigObject configObject = (ConfigObject)gridView.GetRow(info.RowHandle);
                    if (configObject == null) 
                    {
                        return;
                    }
                    string toolTipText;

                    if ((int)configObject.ProtocolType == (int)GeoEventProtocolType.GEO_EVENT_PROTOCOL_TAG_SIMTD)
                    {
                        toolTipText = GetSimTDTooltip(configObject);
                    }
                    else
                    {
                        toolTipText = GetGeoNetworkingTooltip(configObject);
                    }

                    // The address string identifies the tooltip, so the same tooltip stays while
                    // the pointer is over cells of one row.
                    e.Info = new ToolTipControlInfo(configObject.Address.ToString(), toolTipText);
                    return;                 
                }
                catch (Exception)
                {
                    //ignore
                }
            }          
        }

        /// <summary>
        /// Builds text such as &lt;Car&gt; (&lt;Public&gt;, &lt;Manually&gt;) followed by a line
        /// with the MAC-layer address label and six hex bytes joined by colons, e.g.
        /// 00:1A:2B:3C:4D:5E. The public/private part and its comma appear only for the extended
        /// protocol. An unlisted station type shows the unknown-station text with its number, e.g.
        /// (15).
        /// </summary>
        private static string GetGeoNetworkingTooltip(ConfigObject o)
        {
            string text;

            StationType objectStationType = o.Address.GetStationType(o.ProtocolType);
            switch (objectStationType)
            {
                case StationType.BIKE:
                    text = Resource.Bike;
                    break;

                case StationType.RSU_TRAFFIC_LIGHT:
                    text = Resource.RsuTrafficLight;
                    break;

                case StationType.MOTORBIKE:
                    text = Resource.Motorbike;
                    break;

                case StationType.RSU_ROADSIDE_STATION:
                    text = Resource.RsuRoadsideStation;
                    break;

                case StationType.CAR:
                    text = Resource.Car;
                    break;

                case StationType.TRUCK:
                    text = Resource.Truck;
                    break;

                case StationType.BUS:
                    text = Resource.Bus;
                    break;

                case StationType.PEDESTRIAN:
                    text = Resource.Pedestrian;
                    break;

                case StationType.MOPED:
                    text = Resource.Moped;
                    break;

                case StationType.SPECIAL_VEHICLE:
                    text = Resource.SpecialVehicle;
                    break;
                case StationType.TRAM:
                    text = Resource.Tram;
                    break;
                default:
                    text = Resource.UnknownStation + " (" + (int)objectStationType + ")";
                    break;
            }

            text += " (";

            if ((int)o.ProtocolType == (int)GeoEventProtocolType.GEO_EVENT_PROTOCOL_TAG_EXTENDED)
            {
                // A sub-type other than PUBLIC or PRIVATE adds no text, but the comma below is
                // still appended.
                switch (o.Address.StationSub)
                {
                    case StationSubType.PUBLIC:
                        {
                            text += Resource.Public;
                            break;
                        }
                    case StationSubType.PRIVATE:
                        {
                            text += Resource.Private;
                            break;
                        }
                }

                text += ", ";
            }

            // A flag other than the two listed adds nothing before the closing parenthesis.
            switch (o.Address.Manually)
            {
                case ManuallyFlag.MANUALLY:
                    text += Resource.Manually;
                    break;

                case ManuallyFlag.NON_MANUALLY:
                    text += Resource.NonManually;
                    break;
            }

            // Reads indexes 0 to 5, so MacLayerAddress needs at least six bytes. X2 writes each
            // byte as two uppercase hex digits.
            text += ")\n" + Resource.MacLayerAddress + ": " +
                                o.Address.MacLayerAddress[0].ToString("X2") + ":" +
                                o.Address.MacLayerAddress[1].ToString("X2") + ":" +
                                o.Address.MacLayerAddress[2].ToString("X2") + ":" +
                                o.Address.MacLayerAddress[3].ToString("X2") + ":" +
                                o.Address.MacLayerAddress[4].ToString("X2") + ":" +
                                o.Address.MacLayerAddress[5].ToString("X2");
            return text;
        }

        /// <summary>
        /// Names the station as roadside unit or car from the R flag, then prints the 64-bit raw
        /// address as eight colon-separated hex bytes, lowest byte first. Example: Raw
        /// 0x0102030405060708 gives 08:07:06:05:04:03:02:01.
        /// </summary>
        private static string GetSimTDTooltip(ConfigObject o)
        {
            string tooltipText;
            if (o.RFlag)
            {
                tooltipText = Resource.RsuRoadsideStation;
            }
            else
            {
                tooltipText = Resource.Car;
            }

            tooltipText += "\nID: ";
            UInt64 raw = o.Address.Raw;

            for (int i = 0; i < 8; i++)
            {
                // Takes the lowest byte; the shift below brings the next byte into place for the
                // following loop step.
                byte b = (byte)(raw & 0xff);
                tooltipText += b.ToString("X2");
                if (i != 7)
                {
                    tooltipText += ":";
                }
                raw = raw >> 8;
            }

            return tooltipText;
        }

        /// <summary>
        /// Commits the combo selection into the row at once.
        /// </summary>
        private void repositoryItemImageComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            gridView.PostEditor();            
        }

        /// <summary>
        /// BeginInvoke queues the call on the UI thread, so the settings dialog opens only after
        /// this click handler has returned.
        /// </summary>
        private void toolStripButtonOptions_Click(object sender, EventArgs e)
        {
            BeginInvoke(new OpenGlobalMapSettingsDelegate(OpenGlobalMapSettings));       
        }

        public void OpenGlobalMapSettings()
        {
               application.GlobalMapWindowSettings.OpenGlobalMapSettings();
        }
 
        public AxGPSxEx AxGPSx
        {
            get
            {
                return this.axGPSx;
            }
        }
        private void MainControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            JaldaNex.Wlan.Help.ShowHelp("281");
        }

        /// <summary>
        /// Inactive stations get a gray gradient, which takes precedence over the green auto-follow
        /// highlight; all other rows are white. Exceptions during the row lookup are ignored so
        /// that painting goes on.
        /// </summary>
        private void gridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            try
            {
                ConfigObject configObject = (ConfigObject)gridView.GetRow(e.RowHandle);
                if (configObject == null)
                {
                    return;
                }

                if (inactiveSenders.Contains(configObject.Address))
                {
                    e.Appearance.BackColor = System.Drawing.Color.DarkGray;
                    e.Appearance.BackColor2 = System.Drawing.Color.LightGray;
                }
                else if (configObject.AutoScroll)
                {
                    e.Appearance.BackColor = Color.FromArgb(180, 210, 190);
                    e.Appearance.BackColor2 = Color.FromArgb(214, 249, 226);
                }
                else
                {
                    e.Appearance.BackColor = Color.White;
                    e.Appearance.BackColor2 = Color.White;
                }
            }
            catch (Exception)
            {                 
                //ignore
            }
        }

        /// <summary>
        /// Delete removes every selected station, and Ctrl+A with no other modifier selects all
        /// rows. The grid is refreshed after every key, handled or not.
        /// </summary>
        private void gridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    {
                        RemoveSelectedObjects();
                        break;
                    }
                case Keys.A:
                    {
                        if (e.Modifiers == System.Windows.Forms.Keys.Control)
                        {
                            gridView.SelectAll();
                        }
                        break;
                    }
            }

            gridView.RefreshData();
        }

        /// <summary> 
        /// Clear Selection of the view, if mouse do not down on any row.
        /// By default, GridView is not deselected the current row when mouse down in cell type other than check box.
        /// </summary>
        private void gridView_Click(object sender, EventArgs e)
        {
            try
            {
                // The cast throws InvalidCastException for clicks that do not carry
                // DXMouseEventArgs, and the catch below ignores that case.
                DXMouseEventArgs args = (DXMouseEventArgs)e;
                GridHitInfo hitInfo = this.gridView.CalcHitInfo(args.Location);

                if (!hitInfo.InRow)
                {
                    this.gridView.ClearSelection();
                }
            }
            catch (System.InvalidCastException)
            {
                // OK
            }
        }

        /// <summary>
        /// Applies to Show, StationType, Color and Name, the columns set to custom sort, and first
        /// separates pinned from unpinned rows. For equal pin states Handled stays false, so the
        /// grid's normal comparison decides. Otherwise the pinned row compares as smaller in
        /// ascending order and as larger in descending order.
        /// </summary>
        private void gridView_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            ConfigObject config1 = (ConfigObject)e.RowObject1;
            ConfigObject config2 = (ConfigObject)e.RowObject2;

            if (config1.Pinned == config2.Pinned)
            {
                e.Handled = false;
            }
            else
            {
                if (config1.Pinned && !config2.Pinned)
                {
                    e.Result = (e.SortOrder == DevExpress.Data.ColumnSortOrder.Ascending) ? -1 : 1;
                    e.Handled = true;
                }
                else
                    if (!config1.Pinned && config2.Pinned)
                    {
                        e.Result = (e.SortOrder == DevExpress.Data.ColumnSortOrder.Ascending) ? 1 : -1;
                        e.Handled = true;
                    }
            }
        }

        /// <summary>
        /// For a left click in a data cell, a check-box column opens its editor at once so the same
        /// click toggles it; any other cell starts a data-exchange drag of the current selection.
        /// Separately, a left press on a row with no modifier keys and at most one selected row is
        /// saved in downHitInfo, which arms row reordering.
        /// </summary>
        private void gridView_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            downHitInfo = null;
            GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));

            if ((hitInfo != null) && (e.Button == MouseButtons.Left))
            {
                if ((hitInfo.InRowCell) || (hitInfo.InRow))
                {
                    if (hitInfo.InRowCell)
                    {
                        if (hitInfo.Column.RealColumnEdit is RepositoryItemCheckEdit)
                        {
                            view.FocusedColumn = hitInfo.Column;
                            view.FocusedRowHandle = hitInfo.RowHandle;
                            view.ShowEditor();
                        }
                        else
                        {
                            this.SelectionToDataExchangeList();                            
                        }
                    }
                }
            }
            
            // While Ctrl, Shift or Alt is held, no reorder drag is armed.
            if (Control.ModifierKeys != 0)
            {
                return;
            }

            // With a multi-row selection no reorder drag is armed; only single rows are moved.
            if (gridView.GetSelectedRows().Length > 1)
            {
                return;
            }

            if ((e.Button == MouseButtons.Left) && (hitInfo.InRow))
            {
                downHitInfo = hitInfo;
            }                       
        }

        /// <summary>
        /// Packs each selected station into a WLAN PDU symbol and starts a drag with the list if at
        /// least one symbol was added. The signal name is the raw address as hex bytes in
        /// BitConverter order, a dash, and a protocol code: 0 extended, 1 SimTD, 2 CAM or DENM,
        /// empty for any other.
        /// </summary>
        private void SelectionToDataExchangeList()
        {
            IExchangeDataList list = DataExchangeFactory.CreateExchangeDataList();
            bool dataAdded = false;
            foreach (int row in gridView.GetSelectedRows())
            {
                ConfigObject o = gridView.GetRow(row) as ConfigObject;

                if (o != null)
                {
                    const string empty = "";
                    SymbolSelectionItem sym = new SymbolSelectionItem();
                    sym.BusType = BusType.BUS_WLAN;
                    sym.ItemType = SymbolItemType.PDU;
                    // BitConverter uses the machine's byte order. On a little-endian machine, Raw
                    // 0x0102030405060708 gives bytes 08 07 06 05 04 03 02 01.
                    byte[] bytes = BitConverter.GetBytes(o.Address.Raw);
                    string protocolType = string.Empty;

                    switch (o.ProtocolType)
                    {
                        case GeoEventProtocolType.GEO_EVENT_PROTOCOL_TAG_EXTENDED:
                            protocolType = "0";
                            break;
                        case GeoEventProtocolType.GEO_EVENT_PROTOCOL_TAG_SIMTD:
                            protocolType = "1";
                            break;
                        case GeoEventProtocolType.GEO_EVENT_PROTOCOL_TAG_CAM:
                        case GeoEventProtocolType.GEO_EVENT_PROTOCOL_TAG_DENM:
                            protocolType = "2";
                            break;
                    }

                    // Continuing that example with SimTD, the name becomes 0807060504030201-1.
                    sym.SignalName = BitConverter.ToString(bytes).Replace("-", "") + "-" + protocolType;
                    list.AddSymbolicData(sym, empty);
                    dataAdded = true;
                }
            }
            if (dataAdded)
            {
                DragAndDrop.DragDataList(list);
            }

        }

        /// <summary>
        /// Starts a row drag once the pointer leaves a SystemInformation.DragSize rectangle centred
        /// on the press point. Example: DragSize 4x4 and a press at (100,50) give the rectangle
        /// (98,48)-(102,52), so moving to (103,50) starts the drag. The GridHitInfo itself is the
        /// drag payload.
        /// </summary>
        private void gridView_MouseMove(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;

            if ((e.Button == MouseButtons.Left) && (downHitInfo != null))
            {
                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2, downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    view.GridControl.DoDragDrop(downHitInfo, DragDropEffects.All);
                    // Cleared so that one press starts at most one drag.
                    downHitInfo = null;
                }
            }
        }

        /// <summary>
        /// Allows a move only when the payload is a GridHitInfo, the pointer is over a different
        /// row, and both rows have the same pinned state. Rows therefore cannot be dragged across
        /// the boundary between pinned and unpinned rows.
        /// </summary>
        private void gridControl_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            GridHitInfo downHitInfo = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;

            if (downHitInfo != null)
            {
                GridControl grid = sender as GridControl;
                GridView view = grid.MainView as GridView;
                // e.X and e.Y are screen coordinates and are converted to grid client coordinates
                // before the hit test.
                GridHitInfo hitInfo = view.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));

                
                if (hitInfo.InRow && (hitInfo.RowHandle != downHitInfo.RowHandle))
                {
                    ConfigObject sourceConfig = gridView.GetRow(downHitInfo.RowHandle) as ConfigObject;
                    ConfigObject targetConfig = gridView.GetRow(hitInfo.RowHandle) as ConfigObject;

                    if (sourceConfig.Pinned == targetConfig.Pinned)
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the dragged row to the drop row. Row handles are positions in the displayed order,
        /// while MoveRow works on viewObjects indexes. When a column sort is active the two differ,
        /// so the displayed order is first copied into viewObjects and every sort is cleared, which
        /// makes handles and indexes agree. Any selection still pending after a sync is cancelled.
        /// </summary>
        private void gridControl_DragDrop(object sender, DragEventArgs e)
        {
            GridControl grid = sender as GridControl;
            GridView view = grid.MainView as GridView;
            GridHitInfo downHitInfo = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;
            GridHitInfo hitInfo = view.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));
            int sourceRowHandle = downHitInfo.RowHandle;
            int targetRowHandle = hitInfo.RowHandle;

            if (gridView.SortedColumns.Count != 0)
            {
                List<ConfigObject> list = new List<ConfigObject>();
                for (int i = 0; i < gridView.RowCount; i++)
                {
                    list.Add(gridView.GetRow(i) as ConfigObject);
                }

                // Clear raises Reset and each Add raises ItemAdded, so RowIndex is renumbered to
                // match the displayed order.
                viewObjects.Clear();

                foreach (ConfigObject config in list)
                {
                    viewObjects.Add(config);
                }

                foreach (DevExpress.XtraGrid.Columns.GridColumn col in this.gridView.SortedColumns)
                {
                    col.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
            }

            MoveRow(sourceRowHandle, targetRowHandle);


            this.selectTimer.Enabled = false;
        }

        /// <summary>
        /// Removes the row object and inserts it at the target index, keeping it selected if it
        /// was. Example: A,B,C,D moving 0 to 2 gives B,C,A,D, so a row dragged down lands after the
        /// drop row; moving 3 to 1 gives A,D,B,C, so a row dragged up lands before it.
        /// </summary>
        private void MoveRow(int sourceRow, int targetRow)
        {
            if (sourceRow == targetRow)
            {
                return;
            }

            ConfigObject sourceObj = this.gridView.GetRow(sourceRow) as ConfigObject;

            bool wasSelected = false;
            // The selection is read before the list changes.
            if (gridView.GetSelectedRows().Contains(sourceRow))
            {
                wasSelected = true;
            }

            viewObjects.Remove(sourceObj);
            viewObjects.Insert(targetRow, sourceObj);

            if (wasSelected)
            {
                gridView.SelectRow(targetRow);
            }
        }

        /// <summary>
        /// Asks the application whether a measurement is running. It gates redraws, calibration,
        /// auto-pinning and the extra drawings on event selection.
        /// </summary>
        private bool IsMeasurementRunning
        {
            get
            {
                return ((IApplication)application).IsMeasurementRunning;
            }
        }

        /// <summary>
        /// Mirrors a click on the map. It clears the grid selection, then selects, focuses and
        /// scrolls to the row holding the very same object instance, and starts a data-exchange
        /// drag for it. If no row matches, the selection stays empty and no drag starts.
        /// </summary>
        void MapWindowSink_GeoObjectSelected(object sender, MapWindowMouseEventArgs e)
        {
            gridView.ClearSelection();

            for (int rowHandle = 0; rowHandle < gridView.RowCount; ++rowHandle)
            {
                ConfigObject configObject = gridView.GetRow(rowHandle) as ConfigObject;

                if (object.ReferenceEquals(configObject, e.GeoEventObject))
                {
                    gridView.SelectRow(rowHandle);
                    gridView.FocusedRowHandle = rowHandle;
                    gridView.MakeRowVisible(rowHandle);

                    break;
                }
            }

            this.SelectionToDataExchangeList();
        }

        /// <summary>
        /// Selects the event row matching the event object clicked on the map.
        /// </summary>
        void MapWindowSink_EventItemObjectSelected(object sender, MapWindowMouseEventArgs e)
        {
            TrySelectEventItemPresenter(e.EventItemObject);
        }

        /// <summary>
        /// Matches by Id rather than by reference, so a presenter instance from the map or from a
        /// sync still finds its row. Only the first matching row is selected, and a null argument
        /// changes nothing.
        /// </summary>
        private void TrySelectEventItemPresenter(EventItemPresenter selected)
        {
            if (selected != null)
            {
                gridViewEvents.ClearSelection();

                for (int rowHandle = 0; rowHandle < gridViewEvents.RowCount; ++rowHandle)
                {
                    EventItemPresenter item = gridViewEvents.GetRow(rowHandle) as EventItemPresenter;

                    if (item.Id == selected.Id)
                    {
                        this.gridViewEvents.SelectRow(rowHandle);
                        this.gridViewEvents.FocusedRowHandle = rowHandle;
                        this.gridViewEvents.MakeRowVisible(rowHandle);
                        return;
                    }
                }
            }
        }

        private void axGPSx_MouseDown(object sender, MouseEventArgs e)
        {
            OpenContextMenu(e);
        }

        /// <summary>
        /// The map menu opens only for a right click on a local map, and Calibrate is disabled
        /// while a measurement runs.
        /// </summary>
        private void OpenContextMenu(MouseEventArgs e)
        {
            if ((axGPSx.MapWindowSink.CurrentMapProvider == JaldaNex.Wlan.MapProvider.LOCAL_MAP) && (e.Button == MouseButtons.Right))
            {
                this.tsMnuCalibrate.Enabled = !this.IsMeasurementRunning;
                this.ctxMapWindow.Show(this.axGPSx, e.X, e.Y);
            }
        }

        private void tsMnuZoomPlus_Click(object sender, EventArgs e)
        {
            ZoomIn();
        }

        private void ZoomIn()
        {
            axGPSx.MapWindowSink.ZoomIn();
        }

        private void tsMnuZoomMinus_Click(object sender, EventArgs e)
        {
            ZoomOut();             
        }

        private void ZoomOut()
        {
            axGPSx.MapWindowSink.ZoomOut();            
        }

        private void tsMnuCalibrate_Click(object sender, EventArgs e)
        {
            Calibrate();
        }
        
        private void Calibrate()
        {          
            axGPSx.MapWindowSink.Calibrate();
        }

        private void resetImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            axGPSx.MapWindowSink.ResetImage();
        }

        /// <summary>
        /// Numpad plus, minus and multiply zoom in, zoom out and calibrate on a local map.
        /// Calibrate is ignored during a measurement, as in the context menu.
        /// </summary>
        private void axGPSx_MapKeyDown(object sender, KeyEventArgs e)
        {
            if (axGPSx.MapWindowSink.CurrentMapProvider == JaldaNex.Wlan.MapProvider.LOCAL_MAP)
            {
                if (e.KeyCode == Keys.Add)
                {
                    ZoomIn();
                }
                else if (e.KeyCode == Keys.Subtract)
                {
                    ZoomOut();
                }
                else if ((e.KeyCode == Keys.Multiply) && (!this.IsMeasurementRunning))
                {
                    Calibrate();
                }                   
            }
        }

        /// <summary>
        /// Prepares and opens the station context menu. A right click on an unselected row adds
        /// that row to the selection first, so the menu acts on it. A click outside the rows clears
        /// the selection after the items are set, and the menu still opens with its row actions
        /// disabled.
        /// </summary>
        private void gridView_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            if (!e.Allow)
            {
                return;
            }

            bool inRowIndicator = e.HitInfo.InRow;

            if (inRowIndicator && !gridView.IsRowSelected(e.HitInfo.RowHandle))
            {
                gridView.SelectRow(e.HitInfo.RowHandle);
            }
            SetRemoveMenuItems(inRowIndicator);

            SetAutoFollowMenuItem(e, inRowIndicator);

            SetMoveToMenuItem(inRowIndicator);
            SetPinAndShowMenuItems(inRowIndicator);
            if (!e.HitInfo.InRow)
            {
                gridView.ClearSelection();
            }
            OpenCtxMenuAtPoint(gridControl.PointToScreen(e.Point));
        }

        /// <summary>
        /// Move-to works on exactly one selected row under the pointer.
        /// </summary>
        private void SetMoveToMenuItem(bool inRowIndicator)
        {
            moveToToolStripMenuItem.Enabled = inRowIndicator && (gridView.SelectedRowsCount == 1);
        }

        /// <summary>
        /// Pin and Show are shown checked only if the click was on a row and every selected row is
        /// pinned, or shown. Example: three selected rows with one unpinned leave Pin unchecked, so
        /// clicking it pins all three; when all three are pinned it is checked, and clicking it
        /// unpins them.
        /// </summary>
        private void SetPinAndShowMenuItems(bool inRowIndicator)
        {
            int[] selectedIndices = gridView.GetSelectedRows();
            bool atLeastOneItemIsNotPinned = false;
            bool atLeastOneItemIsNotVisible = false;

            if (selectedIndices.Length != 0)
            {
                for (int i = 0; i <= selectedIndices.Length - 1; i++)
                {
                    int rowIndex = selectedIndices[i];
                    ConfigObject configObject = (ConfigObject)gridView.GetRow(rowIndex);

                    if (!configObject.Pinned)
                    {
                        atLeastOneItemIsNotPinned = true;
                    }

                    if (!configObject.Show)
                    {
                        atLeastOneItemIsNotVisible = true;
                    }
                }
            }

            this.pinToolStripMenuItem.Checked = atLeastOneItemIsNotPinned ? false : inRowIndicator;
            this.showToolStripMenuItem.Checked = atLeastOneItemIsNotVisible ? false : inRowIndicator;
            this.pinToolStripMenuItem.Enabled = inRowIndicator;
            this.showToolStripMenuItem.Enabled = inRowIndicator;
        }

        /// <summary>
        /// Remove needs a row under the pointer; Remove all needs at least one row in the grid.
        /// </summary>
        private void SetRemoveMenuItems(bool inRowIndicator)
        {
            removeToolStripMenuItem.Enabled = inRowIndicator;
            removeAllToolStripMenuItem.Enabled = gridView.RowCount > 0;
        }

        /// <summary>
        /// Auto-follow is offered only for a single selected row under the pointer, and its check
        /// mark shows that row's AutoScroll state.
        /// </summary>
        private void SetAutoFollowMenuItem(DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e, bool inRowIndicator)
        {
            autoFollowToolStripMenuItem.Enabled = inRowIndicator && (gridView.SelectedRowsCount == 1);

            if (autoFollowToolStripMenuItem.Enabled)
            {
                try
                {
                    ConfigObject configObject = (ConfigObject)gridView.GetRow(e.HitInfo.RowHandle);
                    if (configObject != null)
                    {
                        autoFollowToolStripMenuItem.Checked = configObject.AutoScroll;
                    }
                }
                catch (Exception)
                {                    
                    //ignore
                }
            }
            else
            {
                autoFollowToolStripMenuItem.Checked = false;
            }
        }

        private void OpenCtxMenuAtPoint(Point point)
        {
            contextMenuStrip.Show(point.X, point.Y);
        }

        private void OpenCtxMenuEventsAtPoint(Point point)
        {
            this.contextMenuStripEvents.Show(point.X, point.Y);
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveSelectedObjects();
            gridView.RefreshData();
        }

        /// <summary>
        /// Copies the selected rows into an array before removing any, because each removal shifts
        /// row handles. If a selected handle has no row, the method returns before anything is
        /// removed.
        /// </summary>
        private void RemoveSelectedObjects()
        {
            int[] selectedIndices = gridView.GetSelectedRows();
            ConfigObject[] cObjects = new ConfigObject[selectedIndices.Length];
            int index = 0;

            foreach (int rowIndex in selectedIndices)
            {
                ConfigObject cObject = (ConfigObject)gridView.GetRow(rowIndex);

                if (cObject == null)
                {
                    return;
                }

                cObjects[index++] = cObject;
            }

            foreach (ConfigObject cObject in cObjects)
            {
                RemoveObject(cObject);
            }
        }

        /// <summary>
        /// Removes a station from every place that holds it: the simulation, the configuration, the
        /// grid list, the address index and, if it has one, the map's RSU handle for its device ID.
        /// </summary>
        private void RemoveObject(ConfigObject c)
        {
            simulation.RemoveAddress(c.Address);
            configuration.RemoveObject(c.Address);

            if (viewObjects.Contains(c))
            {
                viewObjects.Remove(c);
            }


            if (objToViewObj.ContainsKey(c.Address))
            {
                objToViewObj.Remove(c.Address);
            }

            if (axGPSx.MapWindowSink.rsuHandlesForDeviceId.ContainsKey(c.GetDeviceId()))
            {
                axGPSx.MapWindowSink.RemoveRSUHandle(c.GetDeviceId());
            }
        }

        /// <summary>
        /// Pinned rows stay, because the work is done by RemoveUnPinned.
        /// </summary>
        private void removeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveUnPinned();            
            gridView.RefreshData();
        }

        private void autoFollowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AutoFollowSelectedObject();
        }

        /// <summary>
        /// Toggles auto-follow on the single selected station so that at most one item across both
        /// grids is followed. Every event stops following, and when the station is being switched
        /// on, every other station stops too. Switching it on outside a measurement also pins it.
        /// </summary>
        private void AutoFollowSelectedObject()
        {
            int[] selectedIndices = gridView.GetSelectedRows();

            if (selectedIndices.Length != 1)
            {
                return;
            }

            try
            {
                ConfigObject configObject = (ConfigObject)gridView.GetRow(selectedIndices[0]);
                if (configObject == null)
                {
                    return;
                }

                foreach (EventItemPresenter itemPresenter in this.eventItemPresenters)
                {
                    itemPresenter.AutoScroll = false;
                }

                if (!configObject.AutoScroll)
                {
                    foreach (ConfigObject obj in viewObjects)
                    {
                        obj.AutoScroll = false;
                    }
                }

                configObject.AutoScroll = !configObject.AutoScroll;

                if (configObject.AutoScroll && !IsMeasurementRunning)
                {
                    configObject.Pinned = true;
                }

                gridView.RefreshData();
            }
            catch (Exception)
            {                
                //ignore
            }
        }
        
        /// <summary>
        /// The item has no CheckOnClick, so Checked still shows the state prepared by
        /// SetPinAndShowMenuItems and its inverse is the action.
        /// </summary>
        private void pinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var menuItem = (ToolStripMenuItem)sender;
            var isPinAction = !menuItem.Checked;
            PinOrUnpinSelectedObjects(isPinAction);
            SortByPinState();
        }

        private void pinToolStripMenuEventItem_Click(object sender, EventArgs e)
        {
            var menuItem = (ToolStripMenuItem)sender;
            var isPinAction = !menuItem.Checked;
            PinOrUnpinSelectedEvents(isPinAction);
            SortEventsByPinState();
        }

        /// <summary>
        /// Works on a copy because RemoveObject removes items from viewObjects. Event rows are
        /// cleared from the list directly; RemoveEvent is not called for them.
        /// </summary>
        public void RemoveAllObjects()
        {
            List<ConfigObject> viewObjs = new List<ConfigObject>(viewObjects);

            foreach (ConfigObject obj in viewObjs)
            {
                RemoveObject(obj);
            }
            this.eventItemPresenters.Clear();
        }

        /// <summary>
        /// Moves unpinned rows to the end and keeps the relative order within each group; e.g.
        /// A(pinned),B,C(pinned),D becomes A,C,B,D. It is skipped while a column sort is active,
        /// when gridView_CustomColumnSort orders rows by pin state.
        /// </summary>
        private void SortByPinState()
        {
            if (gridView.SortedColumns.Count == 0)
            {
                var list = new List<ConfigObject>();

                foreach (ConfigObject obj in viewObjects)
                {
                    if (!obj.Pinned)
                    {
                        list.Add(obj);
                    }
                }

                foreach (ConfigObject o in list)
                {
                    viewObjects.Remove(o);
                }

                foreach (ConfigObject o in list)
                {
                    viewObjects.Add(o);
                }
            }
        }

        /// <summary>
        /// Same reordering for the event list: unpinned presenters go to the end in their current
        /// order, and only when no column sort is active.
        /// </summary>
        private void SortEventsByPinState()
        {
            if (gridViewEvents.SortedColumns.Count == 0)
            {
                var list = new List<EventItemPresenter>();

                foreach (EventItemPresenter obj in eventItemPresenters)
                {
                    if (!obj.Pinned)
                    {
                        list.Add(obj);
                    }
                }

                foreach (EventItemPresenter o in list)
                {
                    this.eventItemPresenters.Remove(o);
                }

                foreach (EventItemPresenter o in list)
                {
                        this.eventItemPresenters.Add(o);
                }
            }
        }

        /// <summary>
        /// Gives every selected row the same pin state. The cast throws if a selected handle is not
        /// a ConfigObject.
        /// </summary>
        private void PinOrUnpinSelectedObjects(bool isPinAction)
        {
            int[] selectedIndices = gridView.GetSelectedRows();

            foreach (int rowIndex in selectedIndices)
            {
                ConfigObject cObject = (ConfigObject)gridView.GetRow(rowIndex);
                cObject.Pinned = isPinAction;
            }

            gridView.RefreshData();
        }

        private void PinOrUnpinSelectedEvents(bool isPinAction)
        {
            int[] selectedIndices = gridViewEvents.GetSelectedRows();

            foreach (int rowIndex in selectedIndices)
            {
                EventItemPresenter itemPresenter = (EventItemPresenter)gridViewEvents.GetRow(rowIndex);
                itemPresenter.Pinned = isPinAction;
            }

            this.gridViewEvents.RefreshData();
        }

        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowOrHideSelectedObjects(sender);
        }

        /// <summary>
        /// Shows or hides all selected rows together: the new state is the inverse of the item's
        /// prepared check mark, which is true only when all of them are shown.
        /// </summary>
        private void ShowOrHideSelectedObjects(object sender)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

            int[] selectedIndices = gridView.GetSelectedRows();
            foreach (int rowIndex in selectedIndices)
            {
                ConfigObject cObject = (ConfigObject)gridView.GetRow(rowIndex);
                cObject.Show = !menuItem.Checked;
            }

            gridView.RefreshData();
        }

        private void moveToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.MoveToSelectedObject();
        }

        /// <summary>
        /// Unmarks every configured object on the map and then marks each selected row, so the map
        /// highlight always matches the grid selection.
        /// </summary>
        private void gridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            axGPSx.MapWindowSink.UnMarkObjects(configuration.Objects);
            int[] selectedRowsIndexes = gridView.GetSelectedRows();

            if (selectedRowsIndexes.Length > 0)
            {
                foreach (int index in selectedRowsIndexes)
                {
                    ConfigObject cObject = gridView.GetRow(index) as ConfigObject;

                    if (cObject != null)
                    {
                        axGPSx.MapWindowSink.SetObjectMarked(cObject, true);
                    }
                }
            }
        }

        /// <summary>
        /// Makes the text in the Color column transparent so that only the editor's color drawing
        /// is visible.
        /// </summary>
        private void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column == this.gridColumnColor)
            {
                e.Appearance.ForeColor = Color.Transparent;
            }
        }

        private void toolStripButtonStationManager_Click(object sender, EventArgs e)
        {
            this.OpenITSStationManagerWindow();
        }

        private void gridView_DoubleClick(object sender, EventArgs e)
        {
            this.OpenITSStationManagerWindow();
        }

        /// <summary>
        /// Opens the station manager at the focused row's device ID, or with 0 when no station row
        /// is focused.
        /// </summary>
        private void OpenITSStationManagerWindow()
        {
            ConfigObject config = this.gridView.GetFocusedRow() as ConfigObject;
            uint deviceId = config != null ? config.GetDeviceId() : 0;
            this.application.GetITSStationManagerAccess().OpenWindow(deviceId);
        }


        /// <summary>
        /// Prepares and opens the event context menu, with the same selection handling as the
        /// station menu.
        /// </summary>
        private void gridViewEvents_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            if (!e.Allow)
            {
                return;
            }

            bool inRowIndicator = e.HitInfo.InRow;

            if (inRowIndicator && !this.gridViewEvents.IsRowSelected(e.HitInfo.RowHandle))
            {
                this.gridViewEvents.SelectRow(e.HitInfo.RowHandle);
            }
            this.SetRemoveMenuEventItems(inRowIndicator);

            this.SetAutoFollowMenuEventItem(e, inRowIndicator);

            this.SetMoveToMenuEventItem(inRowIndicator);
            this.SetShowMenuEventItems(inRowIndicator);
            this.SetPinAndShowMenuEventItems(inRowIndicator);
            if (!e.HitInfo.InRow)
            {
                this.gridViewEvents.ClearSelection();
            }
            this.OpenCtxMenuEventsAtPoint(gridControlEvents.PointToScreen(e.Point));
        }

        private void SetMoveToMenuEventItem(bool inRowIndicator)
        {
            this.moveToToolStripMenuItem.Enabled = inRowIndicator && (this.gridViewEvents.SelectedRowsCount == 1);
        }

        private void SetShowMenuEventItems(bool inRowIndicator)
        {
            int[] selectedIndices = this.gridViewEvents.GetSelectedRows();
            bool atLeastOneItemIsNotVisible = false;

            if (selectedIndices.Length != 0)
            {
                for (int i = 0; i <= selectedIndices.Length - 1; i++)
                {
                    int rowIndex = selectedIndices[i];
                    EventItemPresenter eventItem = (EventItemPresenter)gridViewEvents.GetRow(rowIndex);

                    if (!eventItem.Show)
                    {
                        atLeastOneItemIsNotVisible = true;
                    }
                }
            }

            this.showToolStripMenuItem.Checked = atLeastOneItemIsNotVisible ? false : inRowIndicator;
            this.showToolStripMenuItem.Enabled = inRowIndicator;
        }

        private void SetRemoveMenuEventItems(bool inRowIndicator)
        {
            this.removeToolStripMenuItem.Enabled = inRowIndicator;
            this.removeAllToolStripMenuItem.Enabled = this.gridViewEvents.RowCount > 0;
        }

        private void SetAutoFollowMenuEventItem(DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e, bool inRowIndicator)
        {
            // Offered only for a single selected event row under the pointer; the check mark shows
            // that presenter's AutoScroll state.
            this.autoFollowEventsToolStripMenuItem.Enabled = inRowIndicator && (gridViewEvents.SelectedRowsCount == 1);

            if (this.autoFollowEventsToolStripMenuItem.Enabled)
            {
                try
                {
                    EventItemPresenter itemPresenter = (EventItemPresenter)gridViewEvents.GetRow(e.HitInfo.RowHandle);
                    if (itemPresenter != null)
                    {
                        this.autoFollowEventsToolStripMenuItem.Checked = itemPresenter.AutoScroll;
                    }
                }
                catch (Exception)
                {
                    //ignore
                }
            }
            else
            {
                this.autoFollowEventsToolStripMenuItem.Checked = false;
            }
        }

        /// <summary>
        /// Same rule as for stations: Pin and Show are checked only when every selected event is
        /// pinned, or shown, and the click was on a row.
        /// </summary>
        private void SetPinAndShowMenuEventItems(bool inRowIndicator)
        {
            int[] selectedIndices = this.gridViewEvents.GetSelectedRows();
            bool atLeastOneItemIsNotPinned = false;
            bool atLeastOneItemIsNotVisible = false;

            if (selectedIndices.Length != 0)
            {
                for (int i = 0; i <= selectedIndices.Length - 1; i++)
                {
                    int rowIndex = selectedIndices[i];
                    EventItemPresenter cObject = (EventItemPresenter)gridViewEvents.GetRow(rowIndex);

                    if (!cObject.Pinned)
                    {
                        atLeastOneItemIsNotPinned = true;
                    }

                    if (!cObject.Show)
                    {
                        atLeastOneItemIsNotVisible = true;
                    }
                }
            }

            this.pinToolStripMenuEventItem.Checked = atLeastOneItemIsNotPinned ? false : inRowIndicator;
            this.showToolStripMenuEventItem.Checked = atLeastOneItemIsNotVisible ? false : inRowIndicator;
            this.pinToolStripMenuEventItem.Enabled = inRowIndicator;
            this.showToolStripMenuEventItem.Enabled = inRowIndicator;
        }

        /// <summary>
        /// Delete removes the selected events, and Ctrl+A with no other modifier selects all of
        /// them. The grid is refreshed after every key.
        /// </summary>
        private void gridViewEvents_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    {
                        this.RemoveSelectedEvents();
                        break;
                    }
                case Keys.A:
                    {
                        if (e.Modifiers == System.Windows.Forms.Keys.Control)
                        {
                            this.gridViewEvents.SelectAll();
                        }
                        break;
                    }
            }

            this.gridViewEvents.RefreshData();
        }

        /// <summary>
        /// A press outside any row clears the event selection. A left click in a check-box cell
        /// opens its editor so that the same click toggles it.
        /// </summary>
        private void gridViewEvents_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            
            GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));

            if (!hitInfo.InRow)
            {
                view.ClearSelection();
            }

            if ((hitInfo != null) && (e.Button == MouseButtons.Left))
            {
                if ((hitInfo.InRowCell) || (hitInfo.InRow))
                {
                    if (hitInfo.InRowCell)
                    {
                        if (hitInfo.Column.RealColumnEdit is RepositoryItemCheckEdit)
                        {
                            view.FocusedColumn = hitInfo.Column;
                            view.FocusedRowHandle = hitInfo.RowHandle;
                            view.ShowEditor();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same coloring as the station grid, but keyed by the event's AppEventIdentity in
        /// inactiveEvents. Rows without an application event keep their default look.
        /// </summary>
        private void gridViewEvents_RowStyle(object sender, RowStyleEventArgs e)
        {
            try
            {
                EventItemPresenter eventPresenter = (EventItemPresenter)this.gridViewEvents.GetRow(e.RowHandle);

                if ((eventPresenter == null) || (eventPresenter.ApplicationEvent == null))
                {
                    return;
                }

                if (inactiveEvents.Contains(eventPresenter.ApplicationEvent.AppEventIdentity))
                {
                    e.Appearance.BackColor = System.Drawing.Color.DarkGray;
                    e.Appearance.BackColor2 = System.Drawing.Color.LightGray;
                }
                else if (eventPresenter.AutoScroll)
                {
                    e.Appearance.BackColor = Color.FromArgb(180, 210, 190);
                    e.Appearance.BackColor2 = Color.FromArgb(214, 249, 226);
                }
                else
                {
                    e.Appearance.BackColor = Color.White;
                    e.Appearance.BackColor2 = Color.White;
                }
            }
            catch (Exception)
            {
                //ignore
            }
        }

        /// <summary>
        /// Unmarks all configured events and then marks only the first selected presenter. Outside
        /// a measurement it also draws that event's path to its event points and its relevance
        /// area; during a measurement those drawings are skipped.
        /// </summary>
        private void gridViewEvents_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            this.axGPSx.MapWindowSink.UnMarkEvents(this.configuration.AppEventObjects);
            int[] selectedRowsIndexes = this.gridViewEvents.GetSelectedRows();

            if (selectedRowsIndexes.Length > 0)
            {
                foreach (int index in selectedRowsIndexes)
                {
                    EventItemPresenter eventPresenter = this.gridViewEvents.GetRow(index) as EventItemPresenter;

                    if (eventPresenter != null)
                    {
                        this.axGPSx.MapWindowSink.SetEventMarked(eventPresenter, true);

                        if (this.IsMeasurementRunning)
                        {
                            break;
                        }

                        this.axGPSx.MapWindowSink.ConnectPathAndEventPoints(eventPresenter, true);
                        this.axGPSx.MapWindowSink.DrawRelevanceArea(eventPresenter, true);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A single click on an event row centres the map on it when exactly one event is selected.
        /// </summary>
        private void gridViewEvents_RowClick(object sender, RowClickEventArgs e)
        {
            this.MoveToSelectedEvent();
        }

        private void autoFollowEventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AutoFollowSelectedEvent();
        }

        private void showObjectEventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowOrHideSelectedEvent(sender);
        }

        private void moveToObjectEventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.MoveToSelectedEvent();
        }

        private void removeObjectEventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.RemoveSelectedEvents();
        }

        private void ShowOrHideSelectedEvent(object sender)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

            int[] selectedIndices = this.gridViewEvents.GetSelectedRows();
            foreach (int rowIndex in selectedIndices)
            {
                EventItemPresenter eventItemPresenter = (EventItemPresenter)this.gridViewEvents.GetRow(rowIndex);
                eventItemPresenter.Show = !menuItem.Checked;
            }

            this.gridViewEvents.RefreshData();
            this.axGPSx.MapWindowSink.RequestUpdate();
        }

        /// <summary>
        /// Toggles auto-follow on the single selected event so that at most one item across both
        /// grids is followed. Every station stops following, and other events stop when this one is
        /// switched on. The map sink is told about the presenter. Unlike stations, the event is not
        /// pinned.
        /// </summary>
        private void AutoFollowSelectedEvent()
        {
            int[] selectedIndices = this.gridViewEvents.GetSelectedRows();

            if (selectedIndices.Length != 1)
            {
                return;
            }

            try
            {
                EventItemPresenter eventItemPresenter = (EventItemPresenter)this.gridViewEvents.GetRow(selectedIndices[0]);

                if (eventItemPresenter == null)
                {
                    return;
                }

                foreach (ConfigObject cfg in this.viewObjects)
                {
                    cfg.AutoScroll = false;
                }

                if (!eventItemPresenter.AutoScroll)
                {
                    foreach (EventItemPresenter presenter in this.eventItemPresenters)
                    {
                        presenter.AutoScroll = false;
                    }
                }

                eventItemPresenter.AutoScroll = !eventItemPresenter.AutoScroll;
                this.axGPSx.MapWindowSink.event_AutoScroll(eventItemPresenter);
                this.gridViewEvents.RefreshData();
            }
            catch (Exception)
            {
                //ignore
            }
        }
        #endregion

        /// <summary>
        /// Centres the map on the selected station when exactly one is selected; exceptions from
        /// the lookup or the map are ignored.
        /// </summary>
        private void MoveToSelectedObject()
        {
            int[] selectedIndices = gridView.GetSelectedRows();

            if (selectedIndices.Length != 1) 
            {
                return;
            }

            try
            {
                ConfigObject configObject = (ConfigObject)gridView.GetRow(selectedIndices[0]);
                if (configObject == null)
                {
                    return;
                }

                axGPSx.MapWindowSink.CenterObject(configObject);  
            }
            catch (Exception)
            {
                //ignore
            }
        }

        /// <summary>
        /// Centres the map on the selected event when exactly one is selected; exceptions are
        /// ignored.
        /// </summary>
        private void MoveToSelectedEvent()
        {
            int[] selectedIndices = this.gridViewEvents.GetSelectedRows();

            if (selectedIndices.Length != 1)
            {
                return;
            }

            try
            {
                EventItemPresenter eventItemPresenter = this.gridViewEvents.GetRow(selectedIndices[0]) as EventItemPresenter;

                if (eventItemPresenter != null)
                {
                    this.axGPSx.MapWindowSink.CenterEvent(eventItemPresenter);  
                }                
            }
            catch (Exception)
            {
                //ignore
            }
        }

        /// <summary>
        /// Collects the selected presenters first, because each removal shifts row handles. It then
        /// removes each one and asks the map to redraw once at the end.
        /// </summary>
        private void RemoveSelectedEvents()
        {
            int[] selectedIndices = this.gridViewEvents.GetSelectedRows();
            EventItemPresenter[] cObjects = new EventItemPresenter[selectedIndices.Length];
            int index = 0;

            foreach (int rowIndex in selectedIndices)
            {
                EventItemPresenter cObject = this.gridViewEvents.GetRow(rowIndex) as EventItemPresenter;

                if (cObject != null)
                {
                    cObjects[index++] = cObject;
                }
            }

            foreach (EventItemPresenter persenter in cObjects)
            {
                RemoveEvent(persenter);
            }

            this.axGPSx.MapWindowSink.RequestUpdate();
        }

        /// <summary>
        /// Removes a presenter from the grid list if it is there, then from the simulation by Id,
        /// from the configuration by hash, and from the map sink.
        /// </summary>
        private void RemoveEvent(EventItemPresenter eip)
        {
            if (this.eventItemPresenters.Contains(eip))
            {
                this.eventItemPresenters.Remove(eip);
            }

            this.simulation.RemoveAppEventObject(eip.Id);
            this.configuration.RemoveAppEventObject(eip.EventHashId);
            this.axGPSx.MapWindowSink.RemoveEventObject(eip);
        }

        private void traceToolStripenuItem_Click(object sender, EventArgs e)
        {
            this.TraceSelectedObject();
        }

        /// <summary>
        /// For exactly one selected event that has an application event, moves the time cursor to
        /// the event's time through the hook, centres the map on the event, and then resets the
        /// time-cursor helper.
        /// </summary>
        private void TraceSelectedObject()
        {
            int[] selectedIndices = this.gridViewEvents.GetSelectedRows();

            if (selectedIndices.Length == 1)
            {
                EventItemPresenter eventItemPresenter = (EventItemPresenter)this.gridViewEvents.GetRow(selectedIndices[0]);

                if ((eventItemPresenter != null) && (eventItemPresenter.ApplicationEvent != null))
                {
                    TimeCursorUtil.Instance.DoTrace(this.hook, eventItemPresenter.ApplicationEvent.EventTimeNS);
                    this.MoveToSelectedEvent();
                    TimeCursorUtil.Instance.Reset();                    
                }
            }
        }

        private void gridViewEvents_DoubleClick(object sender, EventArgs e)
        {
            this.TraceSelectedObject();
        }

        #region dispose
        /// <summary>
        /// Detaches the three hook handlers that drive the map window and tells the hook the
        /// control is being destroyed. It disposes the container's components only on an explicit
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            hook.GlobalMapControlSettingsChanged -= new EventHandler<EventArgs>(hook_GlobalMapControlSettingsChanged);
            hook.SetOverlappedRegion -= new EventHandler<SetOverlappedRegionEventArgs>(hook_SetOverlappedRegion);
            hook.SetMDIFrameSize -= new EventHandler<SetMDIFrameSizeEventArgs>(hook_SetMDIFrameSize);
            hook.OnControlDestroyed();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region component designer generated code
        /// <summary>
        /// Creates and lays out the toolbar, the split panes holding the station grid, the event
        /// grid and the map host, the three context menus and the timer, applying resource values
        /// and wiring most UI handlers. Creating axGPSx and loading its OcxState here is what
        /// throws when the ActiveX is missing or not registered. Station columns bind to Pinned,
        /// Show, StationType, Color, Name and NodeName; event columns bind to Pinned, Show,
        /// EventType, EventName and EventOriginator.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainControl));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitContainerControlDetailViews = new DevExpress.XtraEditors.SplitContainerControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnPin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditPin = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnShow = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnStationType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBoxStationType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridColumnColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riColorPickEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColumnNodeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.axGPSx = new AxGPSxEx();
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonDetails = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPause = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonOptions = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStationManager = new System.Windows.Forms.ToolStripButton();
            this.panelITSStations = new System.Windows.Forms.Panel();
            this.labelITSStation = new System.Windows.Forms.Label();
            this.pictureBoxITSStation = new System.Windows.Forms.PictureBox();
            this.panelITSEvents = new System.Windows.Forms.Panel();
            this.labelEvents = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.autoFollowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.pinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMapWindow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsMnuCalibrate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMnuZoomPlus = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMnuZoomMinus = new System.Windows.Forms.ToolStripMenuItem();
            this.resetImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripEvents = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.autoFollowEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.pinToolStripMenuEventItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuEventItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToObjectEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeObjectEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.traceToolStripenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlEvents = new DevExpress.XtraGrid.GridControl();
            this.gridViewEvents = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnEventsPin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditPinEvents = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnEventsShow = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditEvents = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnEventsType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBoxEvents = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridColumnEventsName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditEvents = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColumnEventsOriginator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imgListNodes = new System.Windows.Forms.ImageList(this.components);
            this.riImageComboStationTypeNode = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.selectTimer = new System.Windows.Forms.Timer(this.components);
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
            this.splitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlDetailViews)).BeginInit();
            this.splitContainerControlDetailViews.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditPin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStationType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riColorPickEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axGPSx)).BeginInit();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.panelITSStations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxITSStation)).BeginInit();
            this.panelITSEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.ctxMapWindow.SuspendLayout();
            this.contextMenuStripEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditPinEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riImageComboStationTypeNode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl
            // 
            resources.ApplyResources(this.splitContainerControl, "splitContainerControl");
            this.splitContainerControl.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitContainerControl.Name = "splitContainerControl";
            resources.ApplyResources(this.splitContainerControl.Panel1, "splitContainerControl.Panel1");
            this.splitContainerControl.Panel1.Controls.Add(this.splitContainerControlDetailViews);
            resources.ApplyResources(this.splitContainerControl.Panel2, "splitContainerControl.Panel2");
            this.splitContainerControl.Panel2.Controls.Add(this.axGPSx);
            this.splitContainerControl.SplitterPosition = 420;
            // 
            // splitContainerControlDetailViews
            // 
            resources.ApplyResources(this.splitContainerControlDetailViews, "splitContainerControlDetailViews");
            this.splitContainerControlDetailViews.Horizontal = false;
            this.splitContainerControlDetailViews.Name = "splitContainerControlDetailViews";
            resources.ApplyResources(this.splitContainerControlDetailViews.Panel1, "splitContainerControlDetailViews.Panel1");
            this.splitContainerControlDetailViews.Panel1.Controls.Add(this.gridControl);
            this.splitContainerControlDetailViews.Panel1.Controls.Add(this.panelITSStations);
            resources.ApplyResources(this.splitContainerControlDetailViews.Panel2, "splitContainerControlDetailViews.Panel2");
            this.splitContainerControlDetailViews.Panel2.Controls.Add(this.gridControlEvents);
            this.splitContainerControlDetailViews.Panel2.Controls.Add(this.panelITSEvents);
            this.splitContainerControlDetailViews.SplitterPosition = 288;
            // 
            // gridControl
            // 
            resources.ApplyResources(this.gridControl, "gridControl");
            this.gridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl.EmbeddedNavigator.AccessibleDescription");
            this.gridControl.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl.EmbeddedNavigator.AccessibleName");
            this.gridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControl.EmbeddedNavigator.Anchor")));
            this.gridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl.EmbeddedNavigator.BackgroundImage")));
            this.gridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControl.EmbeddedNavigator.ImeMode")));
            this.gridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControl.EmbeddedNavigator.MaximumSize")));
            this.gridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControl.EmbeddedNavigator.TextLocation")));
            this.gridControl.EmbeddedNavigator.ToolTip = resources.GetString("gridControl.EmbeddedNavigator.ToolTip");
            this.gridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl.EmbeddedNavigator.ToolTipIconType")));
            this.gridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl.EmbeddedNavigator.ToolTipTitle");
            gridLevelNode1.RelationName = "Level1";
            this.gridControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit,
            this.repositoryItemImageComboBox,
            this.repositoryItemCheckEditPin,
            this.repositoryItemImageComboBoxStationType,
            this.riColorPickEdit,
            this.riTextEdit});
            this.gridControl.ToolTipController = this.toolTipController;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridControl_DragDrop);
            this.gridControl.DragOver += new System.Windows.Forms.DragEventHandler(this.gridControl_DragOver);
            // 
            // gridView
            // 
            resources.ApplyResources(this.gridView, "gridView");
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnPin,
            this.gridColumnShow,
            this.gridColumnStationType,
            this.gridColumnColor,
            this.gridColumnName,
            this.gridColumnNodeName});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsFilter.AllowFilterEditor = false;
            this.gridView.OptionsLayout.Columns.StoreAllOptions = true;
            this.gridView.OptionsLayout.Columns.StoreAppearance = true;
            this.gridView.OptionsLayout.StoreAllOptions = true;
            this.gridView.OptionsLayout.StoreAppearance = true;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.PaintStyleName = "WindowsXP";
            this.gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView_RowCellStyle);
            this.gridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView_RowStyle);
            this.gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView_ShowGridMenu);
            this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView_SelectionChanged);
            this.gridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridView_CustomColumnSort);
            this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyDown);
            this.gridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseDown);
            this.gridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseMove);
            this.gridView.Click += new System.EventHandler(this.gridView_Click);
            this.gridView.DoubleClick += new System.EventHandler(this.gridView_DoubleClick);
            // 
            // gridColumnPin
            // 
            resources.ApplyResources(this.gridColumnPin, "gridColumnPin");
            this.gridColumnPin.ColumnEdit = this.repositoryItemCheckEditPin;
            this.gridColumnPin.FieldName = "Pinned";
            this.gridColumnPin.Name = "gridColumnPin";
            this.gridColumnPin.OptionsColumn.AllowMove = false;
            this.gridColumnPin.OptionsColumn.AllowShowHide = false;
            this.gridColumnPin.OptionsColumn.AllowSize = false;
            this.gridColumnPin.OptionsColumn.FixedWidth = true;
            this.gridColumnPin.OptionsColumn.ShowCaption = false;
            // 
            // repositoryItemCheckEditPin
            // 
            resources.ApplyResources(this.repositoryItemCheckEditPin, "repositoryItemCheckEditPin");
            this.repositoryItemCheckEditPin.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.repositoryItemCheckEditPin.Name = "repositoryItemCheckEditPin";
            this.repositoryItemCheckEditPin.PictureChecked = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEditPin.PictureChecked")));
            // 
            // gridColumnShow
            // 
            resources.ApplyResources(this.gridColumnShow, "gridColumnShow");
            this.gridColumnShow.ColumnEdit = this.repositoryItemCheckEdit;
            this.gridColumnShow.FieldName = "Show";
            this.gridColumnShow.MaxWidth = 40;
            this.gridColumnShow.MinWidth = 40;
            this.gridColumnShow.Name = "gridColumnShow";
            this.gridColumnShow.OptionsColumn.AllowMove = false;
            this.gridColumnShow.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // repositoryItemCheckEdit
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit, "repositoryItemCheckEdit");
            this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
            // 
            // gridColumnStationType
            // 
            this.gridColumnStationType.AppearanceCell.FontSizeDelta = ((int)(resources.GetObject("gridColumnStationType.AppearanceCell.FontSizeDelta")));
            this.gridColumnStationType.AppearanceCell.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("gridColumnStationType.AppearanceCell.FontStyleDelta")));
            this.gridColumnStationType.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridColumnStationType.AppearanceCell.GradientMode")));
            this.gridColumnStationType.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("gridColumnStationType.AppearanceCell.Image")));
            this.gridColumnStationType.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnStationType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnStationType.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.gridColumnStationType, "gridColumnStationType");
            this.gridColumnStationType.ColumnEdit = this.repositoryItemImageComboBoxStationType;
            this.gridColumnStationType.FieldName = "StationType";
            this.gridColumnStationType.MaxWidth = 32;
            this.gridColumnStationType.MinWidth = 32;
            this.gridColumnStationType.Name = "gridColumnStationType";
            this.gridColumnStationType.OptionsColumn.AllowEdit = false;
            this.gridColumnStationType.OptionsColumn.AllowFocus = false;
            this.gridColumnStationType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnStationType.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnStationType.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnStationType.OptionsColumn.AllowMove = false;
            this.gridColumnStationType.OptionsColumn.AllowSize = false;
            this.gridColumnStationType.OptionsColumn.FixedWidth = true;
            this.gridColumnStationType.OptionsColumn.ReadOnly = true;
            this.gridColumnStationType.OptionsColumn.ShowCaption = false;
            this.gridColumnStationType.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnStationType.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumnStationType.OptionsColumn.TabStop = false;
            this.gridColumnStationType.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.gridColumnStationType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // repositoryItemImageComboBoxStationType
            // 
            resources.ApplyResources(this.repositoryItemImageComboBoxStationType, "repositoryItemImageComboBoxStationType");
            this.repositoryItemImageComboBoxStationType.AutoComplete = false;
            this.repositoryItemImageComboBoxStationType.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemImageComboBoxStationType.Name = "repositoryItemImageComboBoxStationType";
            // 
            // gridColumnColor
            // 
            this.gridColumnColor.AppearanceHeader.FontSizeDelta = ((int)(resources.GetObject("gridColumnColor.AppearanceHeader.FontSizeDelta")));
            this.gridColumnColor.AppearanceHeader.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("gridColumnColor.AppearanceHeader.FontStyleDelta")));
            this.gridColumnColor.AppearanceHeader.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridColumnColor.AppearanceHeader.GradientMode")));
            this.gridColumnColor.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("gridColumnColor.AppearanceHeader.Image")));
            this.gridColumnColor.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnColor.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridColumnColor, "gridColumnColor");
            this.gridColumnColor.ColumnEdit = this.riColorPickEdit;
            this.gridColumnColor.FieldName = "Color";
            this.gridColumnColor.MaxWidth = 55;
            this.gridColumnColor.MinWidth = 55;
            this.gridColumnColor.Name = "gridColumnColor";
            this.gridColumnColor.OptionsColumn.AllowEdit = false;
            this.gridColumnColor.OptionsColumn.AllowMove = false;
            this.gridColumnColor.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // riColorPickEdit
            // 
            resources.ApplyResources(this.riColorPickEdit, "riColorPickEdit");
            this.riColorPickEdit.AutomaticColor = System.Drawing.Color.Black;
            this.riColorPickEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riColorPickEdit.Buttons"))))});
            this.riColorPickEdit.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.riColorPickEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("riColorPickEdit.Mask.AutoComplete")));
            this.riColorPickEdit.Mask.BeepOnError = ((bool)(resources.GetObject("riColorPickEdit.Mask.BeepOnError")));
            this.riColorPickEdit.Mask.EditMask = resources.GetString("riColorPickEdit.Mask.EditMask");
            this.riColorPickEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("riColorPickEdit.Mask.IgnoreMaskBlank")));
            this.riColorPickEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("riColorPickEdit.Mask.MaskType")));
            this.riColorPickEdit.Mask.PlaceHolder = ((char)(resources.GetObject("riColorPickEdit.Mask.PlaceHolder")));
            this.riColorPickEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("riColorPickEdit.Mask.SaveLiteral")));
            this.riColorPickEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("riColorPickEdit.Mask.ShowPlaceHolders")));
            this.riColorPickEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("riColorPickEdit.Mask.UseMaskAsDisplayFormat")));
            this.riColorPickEdit.Name = "riColorPickEdit";
            this.riColorPickEdit.ColorChanged += new System.EventHandler(this.riColorPickEdit_ColorChanged);
            // 
            // gridColumnName
            // 
            resources.ApplyResources(this.gridColumnName, "gridColumnName");
            this.gridColumnName.ColumnEdit = this.riTextEdit;
            this.gridColumnName.FieldName = "Name";
            this.gridColumnName.Name = "gridColumnName";
            this.gridColumnName.OptionsColumn.AllowEdit = false;
            this.gridColumnName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // riTextEdit
            // 
            resources.ApplyResources(this.riTextEdit, "riTextEdit");
            this.riTextEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("riTextEdit.Mask.AutoComplete")));
            this.riTextEdit.Mask.BeepOnError = ((bool)(resources.GetObject("riTextEdit.Mask.BeepOnError")));
            this.riTextEdit.Mask.EditMask = resources.GetString("riTextEdit.Mask.EditMask");
            this.riTextEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("riTextEdit.Mask.IgnoreMaskBlank")));
            this.riTextEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("riTextEdit.Mask.MaskType")));
            this.riTextEdit.Mask.PlaceHolder = ((char)(resources.GetObject("riTextEdit.Mask.PlaceHolder")));
            this.riTextEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("riTextEdit.Mask.SaveLiteral")));
            this.riTextEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("riTextEdit.Mask.ShowPlaceHolders")));
            this.riTextEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("riTextEdit.Mask.UseMaskAsDisplayFormat")));
            this.riTextEdit.Name = "riTextEdit";
            this.riTextEdit.EditValueChanged += new System.EventHandler(this.riTextEdit_EditValueChanged);
            // 
            // gridColumnNodeName
            // 
            resources.ApplyResources(this.gridColumnNodeName, "gridColumnNodeName");
            this.gridColumnNodeName.FieldName = "NodeName";
            this.gridColumnNodeName.Name = "gridColumnNodeName";
            this.gridColumnNodeName.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemImageComboBox
            // 
            resources.ApplyResources(this.repositoryItemImageComboBox, "repositoryItemImageComboBox");
            this.repositoryItemImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox.Buttons"))))});
            this.repositoryItemImageComboBox.Name = "repositoryItemImageComboBox";
            this.repositoryItemImageComboBox.SelectedValueChanged += new System.EventHandler(this.repositoryItemImageComboBox_SelectedValueChanged);
            // 
            // toolTipController
            // 
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController_GetActiveObjectInfo);
            // 
            // axGPSx
            // 
            resources.ApplyResources(this.axGPSx, "axGPSx");
            this.toolTipController.SetAllowHtmlText(this.axGPSx, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("axGPSx.AllowHtmlText"))));
            this.axGPSx.Name = "axGPSx";
            this.axGPSx.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axGPSx.OcxState")));
            this.toolTipController.SetTitle(this.axGPSx, resources.GetString("axGPSx.Title"));
            this.toolTipController.SetToolTip(this.axGPSx, resources.GetString("axGPSx.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.axGPSx, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("axGPSx.ToolTipIconType"))));
            this.axGPSx.MapMouseDown += new System.Windows.Forms.MouseEventHandler(this.axGPSx_MouseDown);
            this.axGPSx.MapKeyDown += new System.Windows.Forms.KeyEventHandler(this.axGPSx_MapKeyDown);
            this.axGPSx.HandleCreated += new System.EventHandler(this.axGPSx_HandleCreated);
            this.axGPSx.HandleDestroyed += new System.EventHandler(this.axGPSx_HandleDestroyed);
            // 
            // toolStripContainer
            // 
            resources.ApplyResources(this.toolStripContainer, "toolStripContainer");
            this.toolTipController.SetAllowHtmlText(this.toolStripContainer, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("toolStripContainer.AllowHtmlText"))));
            // 
            // toolStripContainer.BottomToolStripPanel
            // 
            resources.ApplyResources(this.toolStripContainer.BottomToolStripPanel, "toolStripContainer.BottomToolStripPanel");
            this.toolTipController.SetAllowHtmlText(this.toolStripContainer.BottomToolStripPanel, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("toolStripContainer.BottomToolStripPanel.AllowHtmlText"))));
            this.toolTipController.SetTitle(this.toolStripContainer.BottomToolStripPanel, resources.GetString("toolStripContainer.BottomToolStripPanel.Title"));
            this.toolTipController.SetToolTip(this.toolStripContainer.BottomToolStripPanel, resources.GetString("toolStripContainer.BottomToolStripPanel.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.toolStripContainer.BottomToolStripPanel, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("toolStripContainer.BottomToolStripPanel.ToolTipIconType"))));
            this.toolStripContainer.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer.ContentPanel
            // 
            resources.ApplyResources(this.toolStripContainer.ContentPanel, "toolStripContainer.ContentPanel");
            this.toolTipController.SetAllowHtmlText(this.toolStripContainer.ContentPanel, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("toolStripContainer.ContentPanel.AllowHtmlText"))));
            this.toolStripContainer.ContentPanel.Controls.Add(this.splitContainerControl);
            this.toolTipController.SetTitle(this.toolStripContainer.ContentPanel, resources.GetString("toolStripContainer.ContentPanel.Title"));
            this.toolTipController.SetToolTip(this.toolStripContainer.ContentPanel, resources.GetString("toolStripContainer.ContentPanel.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.toolStripContainer.ContentPanel, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("toolStripContainer.ContentPanel.ToolTipIconType"))));
            // 
            // toolStripContainer.LeftToolStripPanel
            // 
            resources.ApplyResources(this.toolStripContainer.LeftToolStripPanel, "toolStripContainer.LeftToolStripPanel");
            this.toolTipController.SetAllowHtmlText(this.toolStripContainer.LeftToolStripPanel, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("toolStripContainer.LeftToolStripPanel.AllowHtmlText"))));
            this.toolTipController.SetTitle(this.toolStripContainer.LeftToolStripPanel, resources.GetString("toolStripContainer.LeftToolStripPanel.Title"));
            this.toolTipController.SetToolTip(this.toolStripContainer.LeftToolStripPanel, resources.GetString("toolStripContainer.LeftToolStripPanel.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.toolStripContainer.LeftToolStripPanel, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("toolStripContainer.LeftToolStripPanel.ToolTipIconType"))));
            this.toolStripContainer.LeftToolStripPanelVisible = false;
            this.toolStripContainer.Name = "toolStripContainer";
            // 
            // toolStripContainer.RightToolStripPanel
            // 
            resources.ApplyResources(this.toolStripContainer.RightToolStripPanel, "toolStripContainer.RightToolStripPanel");
            this.toolTipController.SetAllowHtmlText(this.toolStripContainer.RightToolStripPanel, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("toolStripContainer.RightToolStripPanel.AllowHtmlText"))));
            this.toolTipController.SetTitle(this.toolStripContainer.RightToolStripPanel, resources.GetString("toolStripContainer.RightToolStripPanel.Title"));
            this.toolTipController.SetToolTip(this.toolStripContainer.RightToolStripPanel, resources.GetString("toolStripContainer.RightToolStripPanel.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.toolStripContainer.RightToolStripPanel, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("toolStripContainer.RightToolStripPanel.ToolTipIconType"))));
            this.toolStripContainer.RightToolStripPanelVisible = false;
            this.toolTipController.SetTitle(this.toolStripContainer, resources.GetString("toolStripContainer.Title"));
            this.toolTipController.SetToolTip(this.toolStripContainer, resources.GetString("toolStripContainer.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.toolStripContainer, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("toolStripContainer.ToolTipIconType"))));
            // 
            // toolStripContainer.TopToolStripPanel
            // 
            resources.ApplyResources(this.toolStripContainer.TopToolStripPanel, "toolStripContainer.TopToolStripPanel");
            this.toolTipController.SetAllowHtmlText(this.toolStripContainer.TopToolStripPanel, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("toolStripContainer.TopToolStripPanel.AllowHtmlText"))));
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStrip);
            this.toolTipController.SetTitle(this.toolStripContainer.TopToolStripPanel, resources.GetString("toolStripContainer.TopToolStripPanel.Title"));
            this.toolTipController.SetToolTip(this.toolStripContainer.TopToolStripPanel, resources.GetString("toolStripContainer.TopToolStripPanel.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.toolStripContainer.TopToolStripPanel, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("toolStripContainer.TopToolStripPanel.ToolTipIconType"))));
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolTipController.SetAllowHtmlText(this.toolStrip, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("toolStrip.AllowHtmlText"))));
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonDetails,
            this.toolStripSeparator1,
            this.toolStripButtonClear,
            this.toolStripButtonPause,
            this.toolStripSeparator2,
            this.toolStripButtonOptions,
            this.toolStripButtonStationManager});
            this.toolStrip.Name = "toolStrip";
            this.toolTipController.SetTitle(this.toolStrip, resources.GetString("toolStrip.Title"));
            this.toolTipController.SetToolTip(this.toolStrip, resources.GetString("toolStrip.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.toolStrip, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("toolStrip.ToolTipIconType"))));
            // 
            // toolStripButtonDetails
            // 
            resources.ApplyResources(this.toolStripButtonDetails, "toolStripButtonDetails");
            this.toolStripButtonDetails.Checked = true;
            this.toolStripButtonDetails.CheckOnClick = true;
            this.toolStripButtonDetails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonDetails.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDetails.Name = "toolStripButtonDetails";
            this.toolStripButtonDetails.Click += new System.EventHandler(this.toolStripButtonDetails_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripButtonClear
            // 
            resources.ApplyResources(this.toolStripButtonClear, "toolStripButtonClear");
            this.toolStripButtonClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonClear.Name = "toolStripButtonClear";
            this.toolStripButtonClear.Click += new System.EventHandler(this.toolStripButtonClear_Click);
            // 
            // toolStripButtonPause
            // 
            resources.ApplyResources(this.toolStripButtonPause, "toolStripButtonPause");
            this.toolStripButtonPause.CheckOnClick = true;
            this.toolStripButtonPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPause.Name = "toolStripButtonPause";
            this.toolStripButtonPause.Click += new System.EventHandler(this.toolStripButtonPause_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripButtonOptions
            // 
            resources.ApplyResources(this.toolStripButtonOptions, "toolStripButtonOptions");
            this.toolStripButtonOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOptions.Name = "toolStripButtonOptions";
            this.toolStripButtonOptions.Click += new System.EventHandler(this.toolStripButtonOptions_Click);
            // 
            // toolStripButtonStationManager
            // 
            resources.ApplyResources(this.toolStripButtonStationManager, "toolStripButtonStationManager");
            this.toolStripButtonStationManager.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStationManager.Name = "toolStripButtonStationManager";
            this.toolStripButtonStationManager.Click += new System.EventHandler(this.toolStripButtonStationManager_Click);
            // 
            // panelITSStations
            // 
            resources.ApplyResources(this.panelITSStations, "panelITSStations");
            this.toolTipController.SetAllowHtmlText(this.panelITSStations, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("panelITSStations.AllowHtmlText"))));
            this.panelITSStations.Controls.Add(this.labelITSStation);
            this.panelITSStations.Controls.Add(this.pictureBoxITSStation);
            this.panelITSStations.Name = "panelITSStations";
            this.toolTipController.SetTitle(this.panelITSStations, resources.GetString("panelITSStations.Title"));
            this.toolTipController.SetToolTip(this.panelITSStations, resources.GetString("panelITSStations.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.panelITSStations, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("panelITSStations.ToolTipIconType"))));
            // 
            // labelITSStation
            // 
            resources.ApplyResources(this.labelITSStation, "labelITSStation");
            this.toolTipController.SetAllowHtmlText(this.labelITSStation, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("labelITSStation.AllowHtmlText"))));
            this.labelITSStation.Name = "labelITSStation";
            this.toolTipController.SetTitle(this.labelITSStation, resources.GetString("labelITSStation.Title"));
            this.toolTipController.SetToolTip(this.labelITSStation, resources.GetString("labelITSStation.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.labelITSStation, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("labelITSStation.ToolTipIconType"))));
            // 
            // pictureBoxITSStation
            // 
            resources.ApplyResources(this.pictureBoxITSStation, "pictureBoxITSStation");
            this.toolTipController.SetAllowHtmlText(this.pictureBoxITSStation, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("pictureBoxITSStation.AllowHtmlText"))));
            this.pictureBoxITSStation.Name = "pictureBoxITSStation";
            this.pictureBoxITSStation.TabStop = false;
            this.toolTipController.SetTitle(this.pictureBoxITSStation, resources.GetString("pictureBoxITSStation.Title"));
            this.toolTipController.SetToolTip(this.pictureBoxITSStation, resources.GetString("pictureBoxITSStation.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.pictureBoxITSStation, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("pictureBoxITSStation.ToolTipIconType"))));
            // 
            // panelITSEvents
            // 
            resources.ApplyResources(this.panelITSEvents, "panelITSEvents");
            this.toolTipController.SetAllowHtmlText(this.panelITSEvents, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("panelITSEvents.AllowHtmlText"))));
            this.panelITSEvents.Controls.Add(this.labelEvents);
            this.panelITSEvents.Controls.Add(this.pictureBox1);
            this.panelITSEvents.Name = "panelITSEvents";
            this.toolTipController.SetTitle(this.panelITSEvents, resources.GetString("panelITSEvents.Title"));
            this.toolTipController.SetToolTip(this.panelITSEvents, resources.GetString("panelITSEvents.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.panelITSEvents, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("panelITSEvents.ToolTipIconType"))));
            // 
            // labelEvents
            // 
            resources.ApplyResources(this.labelEvents, "labelEvents");
            this.toolTipController.SetAllowHtmlText(this.labelEvents, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("labelEvents.AllowHtmlText"))));
            this.labelEvents.Name = "labelEvents";
            this.toolTipController.SetTitle(this.labelEvents, resources.GetString("labelEvents.Title"));
            this.toolTipController.SetToolTip(this.labelEvents, resources.GetString("labelEvents.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.labelEvents, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("labelEvents.ToolTipIconType"))));
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.toolTipController.SetAllowHtmlText(this.pictureBox1, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("pictureBox1.AllowHtmlText"))));
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.toolTipController.SetTitle(this.pictureBox1, resources.GetString("pictureBox1.Title"));
            this.toolTipController.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.pictureBox1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("pictureBox1.ToolTipIconType"))));
            // 
            // contextMenuStrip
            // 
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.toolTipController.SetAllowHtmlText(this.contextMenuStrip, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("contextMenuStrip.AllowHtmlText"))));
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoFollowToolStripMenuItem,
            this.toolStripSeparator3,
            this.pinToolStripMenuItem,
            this.showToolStripMenuItem,
            this.moveToToolStripMenuItem,
            this.removeToolStripMenuItem,
            this.removeAllToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.toolTipController.SetTitle(this.contextMenuStrip, resources.GetString("contextMenuStrip.Title"));
            this.toolTipController.SetToolTip(this.contextMenuStrip, resources.GetString("contextMenuStrip.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.contextMenuStrip, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("contextMenuStrip.ToolTipIconType"))));
            // 
            // autoFollowToolStripMenuItem
            // 
            resources.ApplyResources(this.autoFollowToolStripMenuItem, "autoFollowToolStripMenuItem");
            this.autoFollowToolStripMenuItem.AutoToolTip = true;
            this.autoFollowToolStripMenuItem.CheckOnClick = true;
            this.autoFollowToolStripMenuItem.Name = "autoFollowToolStripMenuItem";
            this.autoFollowToolStripMenuItem.Click += new System.EventHandler(this.autoFollowToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // pinToolStripMenuItem
            // 
            resources.ApplyResources(this.pinToolStripMenuItem, "pinToolStripMenuItem");
            this.pinToolStripMenuItem.Name = "pinToolStripMenuItem";
            this.pinToolStripMenuItem.Click += new System.EventHandler(this.pinToolStripMenuItem_Click);
            // 
            // showToolStripMenuItem
            // 
            resources.ApplyResources(this.showToolStripMenuItem, "showToolStripMenuItem");
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // moveToToolStripMenuItem
            // 
            resources.ApplyResources(this.moveToToolStripMenuItem, "moveToToolStripMenuItem");
            this.moveToToolStripMenuItem.Name = "moveToToolStripMenuItem";
            this.moveToToolStripMenuItem.Click += new System.EventHandler(this.moveToToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
            this.removeToolStripMenuItem.AutoToolTip = true;
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // removeAllToolStripMenuItem
            // 
            resources.ApplyResources(this.removeAllToolStripMenuItem, "removeAllToolStripMenuItem");
            this.removeAllToolStripMenuItem.AutoToolTip = true;
            this.removeAllToolStripMenuItem.Name = "removeAllToolStripMenuItem";
            this.removeAllToolStripMenuItem.Click += new System.EventHandler(this.removeAllToolStripMenuItem_Click);
            // 
            // ctxMapWindow
            // 
            resources.ApplyResources(this.ctxMapWindow, "ctxMapWindow");
            this.toolTipController.SetAllowHtmlText(this.ctxMapWindow, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("ctxMapWindow.AllowHtmlText"))));
            this.ctxMapWindow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMnuCalibrate,
            this.tsMnuZoomPlus,
            this.tsMnuZoomMinus,
            this.resetImageToolStripMenuItem});
            this.ctxMapWindow.Name = "contextMenuStrip";
            this.toolTipController.SetTitle(this.ctxMapWindow, resources.GetString("ctxMapWindow.Title"));
            this.toolTipController.SetToolTip(this.ctxMapWindow, resources.GetString("ctxMapWindow.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.ctxMapWindow, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ctxMapWindow.ToolTipIconType"))));
            // 
            // tsMnuCalibrate
            // 
            resources.ApplyResources(this.tsMnuCalibrate, "tsMnuCalibrate");
            this.tsMnuCalibrate.AutoToolTip = true;
            this.tsMnuCalibrate.CheckOnClick = true;
            this.tsMnuCalibrate.Name = "tsMnuCalibrate";
            this.tsMnuCalibrate.Click += new System.EventHandler(this.tsMnuCalibrate_Click);
            // 
            // tsMnuZoomPlus
            // 
            resources.ApplyResources(this.tsMnuZoomPlus, "tsMnuZoomPlus");
            this.tsMnuZoomPlus.Name = "tsMnuZoomPlus";
            this.tsMnuZoomPlus.Click += new System.EventHandler(this.tsMnuZoomPlus_Click);
            // 
            // tsMnuZoomMinus
            // 
            resources.ApplyResources(this.tsMnuZoomMinus, "tsMnuZoomMinus");
            this.tsMnuZoomMinus.Name = "tsMnuZoomMinus";
            this.tsMnuZoomMinus.Click += new System.EventHandler(this.tsMnuZoomMinus_Click);
            // 
            // resetImageToolStripMenuItem
            // 
            resources.ApplyResources(this.resetImageToolStripMenuItem, "resetImageToolStripMenuItem");
            this.resetImageToolStripMenuItem.Name = "resetImageToolStripMenuItem";
            this.resetImageToolStripMenuItem.Click += new System.EventHandler(this.resetImageToolStripMenuItem_Click);
            // 
            // contextMenuStripEvents
            // 
            resources.ApplyResources(this.contextMenuStripEvents, "contextMenuStripEvents");
            this.toolTipController.SetAllowHtmlText(this.contextMenuStripEvents, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("contextMenuStripEvents.AllowHtmlText"))));
            this.contextMenuStripEvents.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoFollowEventsToolStripMenuItem,
            this.toolStripSeparator4,
            this.pinToolStripMenuEventItem,
            this.showToolStripMenuEventItem,
            this.moveToObjectEventsToolStripMenuItem,
            this.removeObjectEventsToolStripMenuItem,
            this.toolStripSeparator5,
            this.traceToolStripenuItem});
            this.contextMenuStripEvents.Name = "contextMenuStripEvents";
            this.toolTipController.SetTitle(this.contextMenuStripEvents, resources.GetString("contextMenuStripEvents.Title"));
            this.toolTipController.SetToolTip(this.contextMenuStripEvents, resources.GetString("contextMenuStripEvents.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.contextMenuStripEvents, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("contextMenuStripEvents.ToolTipIconType"))));
            // 
            // autoFollowEventsToolStripMenuItem
            // 
            resources.ApplyResources(this.autoFollowEventsToolStripMenuItem, "autoFollowEventsToolStripMenuItem");
            this.autoFollowEventsToolStripMenuItem.Name = "autoFollowEventsToolStripMenuItem";
            this.autoFollowEventsToolStripMenuItem.Click += new System.EventHandler(this.autoFollowEventsToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // pinToolStripMenuEventItem
            // 
            resources.ApplyResources(this.pinToolStripMenuEventItem, "pinToolStripMenuEventItem");
            this.pinToolStripMenuEventItem.Name = "pinToolStripMenuEventItem";
            this.pinToolStripMenuEventItem.Click += new System.EventHandler(this.pinToolStripMenuEventItem_Click);
            // 
            // showToolStripMenuEventItem
            // 
            resources.ApplyResources(this.showToolStripMenuEventItem, "showToolStripMenuEventItem");
            this.showToolStripMenuEventItem.Name = "showToolStripMenuEventItem";
            this.showToolStripMenuEventItem.Click += new System.EventHandler(this.showObjectEventsToolStripMenuItem_Click);
            // 
            // moveToObjectEventsToolStripMenuItem
            // 
            resources.ApplyResources(this.moveToObjectEventsToolStripMenuItem, "moveToObjectEventsToolStripMenuItem");
            this.moveToObjectEventsToolStripMenuItem.Name = "moveToObjectEventsToolStripMenuItem";
            this.moveToObjectEventsToolStripMenuItem.Click += new System.EventHandler(this.moveToObjectEventsToolStripMenuItem_Click);
            // 
            // removeObjectEventsToolStripMenuItem
            // 
            resources.ApplyResources(this.removeObjectEventsToolStripMenuItem, "removeObjectEventsToolStripMenuItem");
            this.removeObjectEventsToolStripMenuItem.Name = "removeObjectEventsToolStripMenuItem";
            this.removeObjectEventsToolStripMenuItem.Click += new System.EventHandler(this.removeObjectEventsToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // traceToolStripenuItem
            // 
            resources.ApplyResources(this.traceToolStripenuItem, "traceToolStripenuItem");
            this.traceToolStripenuItem.Name = "traceToolStripenuItem";
            this.traceToolStripenuItem.Click += new System.EventHandler(this.traceToolStripenuItem_Click);
            // 
            // gridControlEvents
            // 
            resources.ApplyResources(this.gridControlEvents, "gridControlEvents");
            this.gridControlEvents.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControlEvents.EmbeddedNavigator.AccessibleDescription");
            this.gridControlEvents.EmbeddedNavigator.AccessibleName = resources.GetString("gridControlEvents.EmbeddedNavigator.AccessibleName");
            this.gridControlEvents.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlEvents.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlEvents.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlEvents.EmbeddedNavigator.Anchor")));
            this.gridControlEvents.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControlEvents.EmbeddedNavigator.BackgroundImage")));
            this.gridControlEvents.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlEvents.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlEvents.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlEvents.EmbeddedNavigator.ImeMode")));
            this.gridControlEvents.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControlEvents.EmbeddedNavigator.MaximumSize")));
            this.gridControlEvents.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlEvents.EmbeddedNavigator.TextLocation")));
            this.gridControlEvents.EmbeddedNavigator.ToolTip = resources.GetString("gridControlEvents.EmbeddedNavigator.ToolTip");
            this.gridControlEvents.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlEvents.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlEvents.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlEvents.EmbeddedNavigator.ToolTipTitle");
            gridLevelNode2.RelationName = "Level1";
            this.gridControlEvents.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2});
            this.gridControlEvents.MainView = this.gridViewEvents;
            this.gridControlEvents.Name = "gridControlEvents";
            this.gridControlEvents.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditEvents,
            this.repositoryItemCheckEditPinEvents,
            this.repositoryItemImageComboBoxEvents,
            this.repositoryItemTextEditEvents});
            this.gridControlEvents.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewEvents});
            // 
            // gridViewEvents
            // 
            resources.ApplyResources(this.gridViewEvents, "gridViewEvents");
            this.gridViewEvents.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnEventsPin,
            this.gridColumnEventsShow,
            this.gridColumnEventsType,
            this.gridColumnEventsName,
            this.gridColumnEventsOriginator});
            this.gridViewEvents.GridControl = this.gridControlEvents;
            this.gridViewEvents.Name = "gridViewEvents";
            this.gridViewEvents.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridViewEvents.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.gridViewEvents.OptionsCustomization.AllowFilter = false;
            this.gridViewEvents.OptionsCustomization.AllowGroup = false;
            this.gridViewEvents.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewEvents.OptionsFilter.AllowFilterEditor = false;
            this.gridViewEvents.OptionsLayout.StoreAllOptions = true;
            this.gridViewEvents.OptionsLayout.StoreAppearance = true;
            this.gridViewEvents.OptionsMenu.EnableColumnMenu = false;
            this.gridViewEvents.OptionsSelection.MultiSelect = true;
            this.gridViewEvents.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewEvents.OptionsView.ShowGroupPanel = false;
            this.gridViewEvents.PaintStyleName = "WindowsXP";
            this.gridViewEvents.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridViewEvents_RowClick);
            this.gridViewEvents.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridViewEvents_RowStyle);
            this.gridViewEvents.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridViewEvents_ShowGridMenu);
            this.gridViewEvents.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewEvents_SelectionChanged);
            this.gridViewEvents.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewEvents_KeyDown);
            this.gridViewEvents.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewEvents_MouseDown);
            this.gridViewEvents.DoubleClick += new System.EventHandler(this.gridViewEvents_DoubleClick);
            // 
            // gridColumnEventsPin
            // 
            resources.ApplyResources(this.gridColumnEventsPin, "gridColumnEventsPin");
            this.gridColumnEventsPin.ColumnEdit = this.repositoryItemCheckEditPinEvents;
            this.gridColumnEventsPin.FieldName = "Pinned";
            this.gridColumnEventsPin.Name = "gridColumnEventsPin";
            this.gridColumnEventsPin.OptionsColumn.AllowMove = false;
            this.gridColumnEventsPin.OptionsColumn.AllowShowHide = false;
            this.gridColumnEventsPin.OptionsColumn.AllowSize = false;
            this.gridColumnEventsPin.OptionsColumn.FixedWidth = true;
            this.gridColumnEventsPin.OptionsColumn.ShowCaption = false;
            // 
            // repositoryItemCheckEditPinEvents
            // 
            resources.ApplyResources(this.repositoryItemCheckEditPinEvents, "repositoryItemCheckEditPinEvents");
            this.repositoryItemCheckEditPinEvents.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.repositoryItemCheckEditPinEvents.Name = "repositoryItemCheckEditPinEvents";
            this.repositoryItemCheckEditPinEvents.PictureChecked = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEditPinEvents.PictureChecked")));
            this.repositoryItemCheckEditPinEvents.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditPinEvents_CheckedChanged);
            // 
            // gridColumnEventsShow
            // 
            resources.ApplyResources(this.gridColumnEventsShow, "gridColumnEventsShow");
            this.gridColumnEventsShow.ColumnEdit = this.repositoryItemCheckEditEvents;
            this.gridColumnEventsShow.FieldName = "Show";
            this.gridColumnEventsShow.MaxWidth = 40;
            this.gridColumnEventsShow.MinWidth = 40;
            this.gridColumnEventsShow.Name = "gridColumnEventsShow";
            this.gridColumnEventsShow.OptionsColumn.AllowMove = false;
            this.gridColumnEventsShow.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // repositoryItemCheckEditEvents
            // 
            resources.ApplyResources(this.repositoryItemCheckEditEvents, "repositoryItemCheckEditEvents");
            this.repositoryItemCheckEditEvents.Name = "repositoryItemCheckEditEvents";
            // 
            // gridColumnEventsType
            // 
            resources.ApplyResources(this.gridColumnEventsType, "gridColumnEventsType");
            this.gridColumnEventsType.ColumnEdit = this.repositoryItemImageComboBoxEvents;
            this.gridColumnEventsType.FieldName = "EventType";
            this.gridColumnEventsType.MaxWidth = 32;
            this.gridColumnEventsType.MinWidth = 32;
            this.gridColumnEventsType.Name = "gridColumnEventsType";
            this.gridColumnEventsType.OptionsColumn.AllowEdit = false;
            this.gridColumnEventsType.OptionsColumn.AllowFocus = false;
            this.gridColumnEventsType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnEventsType.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnEventsType.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnEventsType.OptionsColumn.AllowMove = false;
            this.gridColumnEventsType.OptionsColumn.AllowSize = false;
            this.gridColumnEventsType.OptionsColumn.FixedWidth = true;
            this.gridColumnEventsType.OptionsColumn.ReadOnly = true;
            this.gridColumnEventsType.OptionsColumn.ShowCaption = false;
            this.gridColumnEventsType.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnEventsType.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumnEventsType.OptionsColumn.TabStop = false;
            this.gridColumnEventsType.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.gridColumnEventsType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // repositoryItemImageComboBoxEvents
            // 
            resources.ApplyResources(this.repositoryItemImageComboBoxEvents, "repositoryItemImageComboBoxEvents");
            this.repositoryItemImageComboBoxEvents.AutoComplete = false;
            this.repositoryItemImageComboBoxEvents.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemImageComboBoxEvents.Name = "repositoryItemImageComboBoxEvents";
            // 
            // gridColumnEventsName
            // 
            resources.ApplyResources(this.gridColumnEventsName, "gridColumnEventsName");
            this.gridColumnEventsName.ColumnEdit = this.repositoryItemTextEditEvents;
            this.gridColumnEventsName.FieldName = "EventName";
            this.gridColumnEventsName.Name = "gridColumnEventsName";
            this.gridColumnEventsName.OptionsColumn.AllowEdit = false;
            this.gridColumnEventsName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // repositoryItemTextEditEvents
            // 
            resources.ApplyResources(this.repositoryItemTextEditEvents, "repositoryItemTextEditEvents");
            this.repositoryItemTextEditEvents.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEditEvents.Mask.AutoComplete")));
            this.repositoryItemTextEditEvents.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEditEvents.Mask.BeepOnError")));
            this.repositoryItemTextEditEvents.Mask.EditMask = resources.GetString("repositoryItemTextEditEvents.Mask.EditMask");
            this.repositoryItemTextEditEvents.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEditEvents.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEditEvents.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEditEvents.Mask.MaskType")));
            this.repositoryItemTextEditEvents.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEditEvents.Mask.PlaceHolder")));
            this.repositoryItemTextEditEvents.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEditEvents.Mask.SaveLiteral")));
            this.repositoryItemTextEditEvents.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEditEvents.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEditEvents.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEditEvents.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEditEvents.Name = "repositoryItemTextEditEvents";
            // 
            // gridColumnEventsOriginator
            // 
            resources.ApplyResources(this.gridColumnEventsOriginator, "gridColumnEventsOriginator");
            this.gridColumnEventsOriginator.FieldName = "EventOriginator";
            this.gridColumnEventsOriginator.Name = "gridColumnEventsOriginator";
            this.gridColumnEventsOriginator.OptionsColumn.AllowEdit = false;
            // 
            // imgListNodes
            // 
            this.imgListNodes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListNodes.ImageStream")));
            this.imgListNodes.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListNodes.Images.SetKeyName(0, "nodeWlan.png");
            // 
            // riImageComboStationTypeNode
            // 
            resources.ApplyResources(this.riImageComboStationTypeNode, "riImageComboStationTypeNode");
            this.riImageComboStationTypeNode.AutoComplete = false;
            this.riImageComboStationTypeNode.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.riImageComboStationTypeNode.Name = "riImageComboStationTypeNode";
            // 
            // repositoryItemImageComboBox1
            // 
            resources.ApplyResources(this.repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox1.Buttons"))))});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // selectTimer
            // 
            this.selectTimer.Tick += new System.EventHandler(this.SelectTimer_Tick);
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "Show";
            this.gridColumn2.MaxWidth = 40;
            this.gridColumn2.MinWidth = 40;
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowMove = false;
            this.gridColumn2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "Pinned";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowMove = false;
            this.gridColumn1.OptionsColumn.AllowShowHide = false;
            this.gridColumn1.OptionsColumn.AllowSize = false;
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.OptionsColumn.ShowCaption = false;
            // 
            // MainControl
            // 
            resources.ApplyResources(this, "$this");
            this.toolTipController.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer);
            this.Name = "MainControl";
            this.toolTipController.SetTitle(this, resources.GetString("$this.Title"));
            this.toolTipController.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTipController.SetToolTipIconType(this, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("$this.ToolTipIconType"))));
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainControl_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
            this.splitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlDetailViews)).EndInit();
            this.splitContainerControlDetailViews.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditPin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStationType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riColorPickEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axGPSx)).EndInit();
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.PerformLayout();
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panelITSStations.ResumeLayout(false);
            this.panelITSStations.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxITSStation)).EndInit();
            this.panelITSEvents.ResumeLayout(false);
            this.panelITSEvents.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ctxMapWindow.ResumeLayout(false);
            this.contextMenuStripEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditPinEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riImageComboStationTypeNode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
