/*
 * Connects a host application, reached through a native control and its search, filter and
 * configuration services, to a WinForms trace view that the controller creates on demand. Calls
 * from the host (UI update requests, search and additional-view state changes, key presses) are
 * turned into internal events for the view side, while actions and queries from the view are
 * raised as public events for the host. Many queries work by raising an event with an argument
 * object that subscribers fill in, after which the controller reads the answer back.
 * UpdateUIStates caches several of these answers as flags, which stay as they are until the next
 * refresh. Read View before the Advise*TraceView calls, and call AdviseNativeTraceControl before
 * relying on any service, because both are skipped while their targets are null.
 */
namespace ZenraRo.TestTrace {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;

    /// <summary>
    /// Delegates for the public events. Several argument objects work as replies: the controller
    /// creates them, raises the event, and then reads what subscribers wrote into them.
    /// </summary>
    public delegate void ControlCommandClickedHandler(object sender, ControlCommandEventArgs e);
    public delegate void UpdateUICommandHandler(object sender, UpdateCommandUIArgs e);
    public delegate void UpdateUIMenuItemsHandler(object sender, UpdateMenuItemsUIArgs e);
    public delegate void UpdateContextMenuPosHandler(object sender, ContextMenuPosArgs e);
    public delegate void BufferRangeHandler(object sender, BufferRangeEventArgs e);
    /// <summary>
    /// Receives a standard CancelEventArgs, so a subscriber can set Cancel; the controller passes
    /// the same object on unchanged, so the caller of OnNavigationStarting can read Cancel
    /// afterwards.
    /// </summary>
    public delegate void NavigationStartingHandler(object sender, CancelEventArgs e);
    public delegate void NavigationEndedHandler(object sender, NavigationEventArgs e);
    public delegate void ReloadStartedHandler(object sender, BufferEventArgs e);
    public delegate void ReloadStoppedHandler(object sender, BufferEventArgs e);
    public delegate void BufferRefillStatusHandler(object sender, BufferRefillStatusEventArgs e);
    public delegate void TraceExplorerContentChangingHandler(object sender, EventArgs e);
    public delegate void UpdateGlobalTraceSettingsHandler(object sender, GlobalTraceSettingsArgs e);
    public delegate void AdditionalViewClosingHandler(object sender, EventArgs e);
    public delegate void MainViewOpeningHandler(object sender, EventArgs e);
    public delegate void MainViewClosingHandler(object sender, EventArgs e);

    /// <summary>
    /// Owns the TestTraceView it creates and disposes it in Dispose. The native control and its
    /// services are only held as references and are never disposed here.
    /// </summary>
    public class TestTraceViewController : INETTestTraceControl, IDisposable {
        /// <summary>
        /// Stays null until the View getter is first read. Until then AdviseMainTraceView,
        /// AdviseAdditionalTraceView, their Unadvise counterparts and OpenSearchView do nothing.
        /// </summary>
        private TestTraceView mTraceView;
        
        /// <summary>
        /// Never null once the constructor has run. GetSerializationData returns this same
        /// instance.
        /// </summary>
        private GUIConfiguration mGUIConfiguration;

        /// <summary>
        /// Starts as true and changes only when the host calls OnAdditionalViewStateChanged.
        /// </summary>
        private bool mAdditionalViewAllowed = true;
        /// <summary>
        /// These flags are copies of command states, refreshed only by UpdateUIStates, so they can
        /// be stale between toolbar or search-state updates.
        /// </summary>
        private bool mAdditionalViewEnabled;
        /// <summary>
        /// Set only by OnSearchStateChanged. While it is true, IsSearchAllowed returns true without
        /// asking for the buffer refill status.
        /// </summary>
        private bool mIsSearchInProgress;
        private bool mIsPaused;
        private bool mIsDiffTimeMode;
        private bool mIsMarkerNavigationEnabled;
        private bool mIsMarkerEnabled;

        /// <summary>
        /// Set to true by the host's MeasurementStarted event and to false by MeasurementStopped.
        /// It stays false if no host application was ever advised.
        /// </summary>
        private bool mMeasurementRunning;

        /// <summary>
        /// Filled by AdviseNativeTraceControl. Each of these can be null, and every use below
        /// checks for null first.
        /// </summary>
        private INativeTestTraceControl mNativeTraceControl;
        private INativeTestTraceSearchService mTraceSearchService;
        private INativeTestTraceFilterService mTraceFilterService;
        private INativeTestTraceConfigurationService mTraceConfigurationService;
        private ITestTraceHostApplication mTraceHostApplication;

        /// <summary>
        /// Delegates for the internal events that the view side subscribes to.
        /// </summary>
        internal delegate void UIUpdateEventHandler(object sender, UIUpdateInfoArgs e);
        internal delegate void KeyEventHandler(object sender, KeyHandlerEventArgs e);

        /// <summary>
        /// Carries a key code to KeyDownEvent and KeyUpEvent subscribers. A subscriber sets
        /// KeyEventHandled to claim the key. All subscribers share one instance, so a later handler
        /// can overwrite an earlier handler's value, and the last value written is what gets
        /// returned.
        /// </summary>
        internal class KeyHandlerEventArgs : EventArgs {

            private Keys mKeyCode;
            private bool mHandled;

            internal KeyHandlerEventArgs(Keys keyCode) {
                mKeyCode = keyCode;
            }

            internal bool KeyEventHandled {
                get {
                    return mHandled;
                }
                set {
                    mHandled = value;
                }
            }

            internal Keys KeyCode {
                get {
                    return mKeyCode;
                }
            }
        }

        #region Private Events
        /// <summary>
        /// Backing delegates for the internal events. They are explicit fields so that the On...
        /// methods can test them for null and invoke them directly.
        /// </summary>
        private UIUpdateEventHandler mAnalyzeBufferTimestampChanged;
        private UIUpdateEventHandler mBufferStatusChanged;
        private UIUpdateEventHandler mExplorerUpdateRequired;
        private UIUpdateEventHandler mToolbarUpdateRequired;
        private KeyEventHandler mKeyDownEvent;
        private KeyEventHandler mKeyUpEvent;
        private EventHandler mMainBufferTimestampChanged;
        private EventHandler mMainViewSelectionChanged;
        private EventHandler mSearchTextChanged;
        private EventHandler mSerializeData;
        private EventHandler mAdditionalViewStateChanged;
        private EventHandler mToolbarSearchTextChanged;

        /// <summary>
        /// Raised through OnAnalyseBufferTimestampChanged when the host reports an
        /// eAnalyseBufferTimestamp update. The host's UIUpdateInfoArgs is passed through unchanged.
        /// </summary>
        internal event UIUpdateEventHandler AnalyseBufferTimestampChanged {
            add {
                mAnalyzeBufferTimestampChanged += value;
            }
            remove {
                mAnalyzeBufferTimestampChanged -= value;
            }
        }

        internal event UIUpdateEventHandler BufferStatusChanged {
            add {
                mBufferStatusChanged += value;
            }
            remove {
                mBufferStatusChanged -= value;
            }
        }

        internal event UIUpdateEventHandler ExplorerUpdateRequired {
            add {
                mExplorerUpdateRequired += value;
            }
            remove {
                mExplorerUpdateRequired -= value;
            }
        }

        internal event UIUpdateEventHandler ToolbarUpdateRequired {
            add {
                mToolbarUpdateRequired += value;
            }
            remove {
                mToolbarUpdateRequired -= value;
            }
        }

        internal event KeyEventHandler KeyDownEvent {
            add {
                mKeyDownEvent += value;
            }
            remove {
                mKeyDownEvent -= value;
            }
        }

        internal event KeyEventHandler KeyUpEvent {
            add {
                mKeyUpEvent += value;
            }
            remove {
                mKeyUpEvent -= value;
            }
        }

        /// <summary>
        /// Raised with a new, empty EventArgs. The UIUpdateInfoArgs that OnUIUpdateRequired
        /// received does not reach these subscribers.
        /// </summary>
        internal event EventHandler MainBufferTimestampChanged {
            add {
                mMainBufferTimestampChanged += value;
            }
            remove {
                mMainBufferTimestampChanged -= value;
            }
        }

        internal event EventHandler MainViewSelectionChanged {
            add {
                mMainViewSelectionChanged += value;
            }
            remove {
                mMainViewSelectionChanged -= value;
            }
        }

        internal event EventHandler SearchTextChanged {
            add {
                mSearchTextChanged += value;
            }
            remove {
                mSearchTextChanged -= value;
            }
        }

        internal event EventHandler AdditionalViewStateChanged {
            add {
                mAdditionalViewStateChanged += value;
            }
            remove {
                mAdditionalViewStateChanged -= value;
            }
        }

        internal event EventHandler ToolbarSearchTextChanged {
            add {
                mToolbarSearchTextChanged += value;
            }
            remove {
                mToolbarSearchTextChanged -= value;
            }
        }

        /// <summary>
        /// Raised by GetSerializationData just before the configuration object is returned.
        /// </summary>
        internal event EventHandler SerializeData {
            add {
                mSerializeData += value;
            }
            remove {
                mSerializeData -= value;
            }
        }
        #endregion

        #region Public events
        /// <summary>
        /// Backing delegates for the public events. Each one is raised only by its On... method,
        /// which does nothing when no handler is attached.
        /// </summary>
        private ControlCommandClickedHandler mControlCommandClicked;
        private UpdateUICommandHandler mUpdateUICommand;
        private UpdateUIMenuItemsHandler mUpdateUIMenuItems;
        private UpdateContextMenuPosHandler mUpdateContextMenuPos;
        private BufferRangeHandler mViewBufferRangeRequested;
        private BufferRangeHandler mMainBufferRangeRequested;
        private NavigationStartingHandler mNavigationStarting;
        private NavigationEndedHandler mNavigationEnded;
        private ReloadStartedHandler mReloadStarted;
        private ReloadStoppedHandler mReloadStopped;
        private BufferRefillStatusHandler mBufferRefillStatus;
        private TraceExplorerContentChangingHandler mTraceExplorerContentChanging;
        private UpdateGlobalTraceSettingsHandler mUpdateGlobalTraceSettings;
        private AdditionalViewClosingHandler mAdditionalViewClosing;
        private MainViewOpeningHandler mMainViewOpening;
        private MainViewClosingHandler mMainViewClosing;

        public event ControlCommandClickedHandler ControlCommandClicked {
            add {
                mControlCommandClicked += value;
            }
            remove {
                mControlCommandClicked -= value;
            }
        }

        public event UpdateUICommandHandler UpdateUICommand {
            add {
                mUpdateUICommand += value;
            }
            remove {
                mUpdateUICommand -= value;
            }
        }

        public event UpdateUIMenuItemsHandler UpdateUIMenuItems {
            add {
                mUpdateUIMenuItems += value;
            }
            remove {
                mUpdateUIMenuItems -= value;
            }
        }

        public event UpdateContextMenuPosHandler UpdateContextMenuPos {
            add {
                mUpdateContextMenuPos += value;
            }
            remove {
                mUpdateContextMenuPos -= value;
            }
        }

        public event BufferRangeHandler ViewBufferRangeRequested {
            add {
                mViewBufferRangeRequested += value;
            }
            remove {
                mViewBufferRangeRequested -= value;
            }
        }

        public event BufferRangeHandler MainBufferRangeRequested {
            add {
                mMainBufferRangeRequested += value;
            }
            remove {
                mMainBufferRangeRequested -= value;
            }
        }

        public event NavigationStartingHandler NavigationStarting {
            add {
                mNavigationStarting += value;
            }
            remove {
                mNavigationStarting -= value;
            }
        }

        public event NavigationEndedHandler NavigationEnded {
            add {
                mNavigationEnded += value;
            }
            remove {
                mNavigationEnded -= value;
            }
        }

        public event ReloadStartedHandler ReloadStarted {
            add {
                mReloadStarted += value;
            }
            remove {
                mReloadStarted -= value;
            }
        }

        public event ReloadStoppedHandler ReloadStopped {
            add {
                mReloadStopped += value;
            }
            remove {
                mReloadStopped -= value;
            }
        }

        /// <summary>
        /// The event is named RefillStatusRequested, but it is backed by mBufferRefillStatus and
        /// raised by OnBufferRefillStateRequested. The subscriber is expected to write RefillStatus
        /// into the arguments.
        /// </summary>
        public event BufferRefillStatusHandler RefillStatusRequested {
            add {
                mBufferRefillStatus += value;
            }
            remove {
                mBufferRefillStatus -= value;
            }
        }

        public event TraceExplorerContentChangingHandler TraceExplorerContentChanging {
            add {
                mTraceExplorerContentChanging += value;
            }
            remove {
                mTraceExplorerContentChanging -= value;
            }
        }

        public event UpdateGlobalTraceSettingsHandler UpdateGlobalTraceSettings {
            add {
                mUpdateGlobalTraceSettings += value;
            }
            remove {
                mUpdateGlobalTraceSettings -= value;
            }
        }

        public event AdditionalViewClosingHandler AdditionalViewClosing {
            add {
                mAdditionalViewClosing += value;
            }
            remove {
                mAdditionalViewClosing -= value;
            }
        }

        public event MainViewOpeningHandler MainViewOpening {
            add {
                mMainViewOpening += value;
            }
            remove {
                mMainViewOpening -= value;
            }
        }

        public event MainViewClosingHandler MainViewClosing {
            add {
                mMainViewClosing += value;
            }
            remove {
                mMainViewClosing -= value;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Creates the view on first read, passing this controller to it, and returns the same
        /// instance on every later read.
        /// </summary>
        public Control View {
            get {
                if (mTraceView == null) {
                    mTraceView = new TestTraceView(this);
                }
                return mTraceView;
            }
        }

        internal INativeTestTraceControl NativeTraceControl {
            get {
                return mNativeTraceControl;
            }
        }

        internal ITestTraceHostApplication TraceHostApplication {
            get {
                return mTraceHostApplication;
            }
        }

        internal INativeTestTraceSearchService TraceSearchService {
            get {
                return mTraceSearchService;
            }
        }

        internal INativeTestTraceFilterService TraceFilterService {
            get {
                return mTraceFilterService;
            }
        }

        internal INativeTestTraceConfigurationService TraceConfigurationService {
            get {
                return mTraceConfigurationService;
            }
        }
                
        internal GUIConfiguration GUIConfiguration {
            get {
                return mGUIConfiguration;
            }
        }

        internal bool IsPaused {
            get {
                return mIsPaused;
            }
        }

        internal bool MeasurementRunning {
            get {
                return mMeasurementRunning;
            }
        }

        internal bool IsAdditionalViewAllowed {
            get {
                return mAdditionalViewAllowed;
            }
        }

        internal bool IsAdditionalViewEnabled {
            get {
                return mAdditionalViewEnabled;
            }
        }

        internal bool IsDiffTimeMode {
            get {
                return mIsDiffTimeMode;
            }
        }

        internal bool IsMarkerNavigationEnabled {
            get {
                return mIsMarkerNavigationEnabled;
            }
        }

        internal bool IsMarkerEnabled {
            get {
                return mIsMarkerEnabled;
            }
        }

        /// <summary>
        /// Not cached: each read raises UpdateUICommand with a single SystemBufferAvailable request
        /// and returns the Enabled state of entry 0 in the reply. The answer therefore depends on
        /// what the UpdateUICommand subscribers write back.
        /// </summary>
        internal bool IsSystemBufferAvailable {
            get {
                UpdateCommandUIArgs args = new UpdateCommandUIArgs(new ControlCommand[] { ControlCommand.SystemBufferAvailable });
                OnUpdateUICommand(args);
                return args.CommandUIs[0].Enabled;
            }
        }

        #endregion
         
        #region Public Methods

        /// <summary>
        /// Raises SerializeData first, so that any subscriber can update the configuration object,
        /// which it can reach through the GUIConfiguration property, before that same instance is
        /// returned.
        /// </summary>
        public GUIConfiguration GetSerializationData() {
            OnSerializData(new EventArgs());
            return mGUIConfiguration;
        }

        /// <summary>
        /// Stores the control, then copies its host application and its three services. Passing
        /// null clears only mNativeTraceControl, and the services and host from an earlier call are
        /// kept. Measurement handlers are added on every call that finds a host, while Dispose
        /// removes one subscription per event.
        /// </summary>
        public void AdviseNativeTraceControl(INativeTestTraceControl nativeControl) {
            mNativeTraceControl = nativeControl;

            if (mNativeTraceControl != null) {
                mTraceHostApplication = mNativeTraceControl.TestTraceHostApplication;
                mTraceSearchService = mNativeTraceControl.TraceSearchService;
                mTraceFilterService = mNativeTraceControl.TraceFilterService;
                mTraceConfigurationService = mNativeTraceControl.TraceConfigurationService;
                if (mTraceHostApplication != null) {
                    mTraceHostApplication.MeasurementStarted += new EventHandler(mTraceHostApplication_MeasurementStarted);
                    mTraceHostApplication.MeasurementStopped += new EventHandler(mTraceHostApplication_MeasurementStopped);
                }
            }
        }

        /// <summary>
        /// The main view is passed on only when it is non-null and the trace view already exists;
        /// otherwise the call does nothing.
        /// </summary>
        public void AdviseMainTraceView(Control mainView) {
            if (mainView != null && mTraceView != null) {
                mTraceView.AdviseMainTraceView(mainView);
            }
        }

        public void UnadviseMainTraceView() {
            if (mTraceView != null) {
                mTraceView.UnadviseMainTraceView();
            }
        }

        /// <summary>
        /// Same rule as AdviseMainTraceView: the call does nothing until View has been read or when
        /// additionalView is null.
        /// </summary>
        public void AdviseAdditionalTraceView(Control additionalView) {
            if (additionalView != null && mTraceView != null) {
                mTraceView.AdviseAdditionalTraceView(additionalView);
            }
        }

        public void UnadviseAdditionalTraceView() {
            if (mTraceView != null) {
                mTraceView.UnadviseAdditionalTraceView();
            }
        }

        /// <summary>
        /// Sends each host update to the matching internal event. Element values not listed here
        /// are ignored. For eMainBufferTimestamp the arguments are replaced by an empty EventArgs.
        /// </summary>
        public void OnUIUpdateRequired(UIUpdateInfoArgs e) {
            switch (e.UIElement) {
                case UIUpdateElement.eAnalyseBufferTimestamp: {
                    OnAnalyseBufferTimestampChanged(e); 
                    break;
                }
                case UIUpdateElement.eMainBufferTimestamp: {
                    OnMainBufferTimestampChanged(new EventArgs());
                    break;
                }
                case UIUpdateElement.eBufferState: {
                    OnBufferStatusChanged(e);
                    break;
                }
                case UIUpdateElement.eExplorerView: {
                    OnExplorerUpdateRequired(e);
                    break;
                }
                // Cached flags are refreshed before the toolbar event is raised, so subscribers
                // that read IsPaused or IsDiffTimeMode see the new command states.
                case UIUpdateElement.eToolbar: {
                    UpdateUIStates();
                    OnToolbarUpdateRequired(e);
                    break;
                }
            }
        }

        /// <summary>
        /// Handles two shortcuts itself and otherwise asks the KeyDownEvent subscribers. The
        /// modifier tests compare the whole ModifierKeys value, so every other held modifier counts
        /// too.
        /// </summary>
        public bool ProcessKeyDownEvent(int keyCode) {
            if ((keyCode == (int)Keys.F3) && (mTraceSearchService != null)) {
                // PerformSearch gets false only when Shift is the only modifier held. Shift+F3
                // passes false, while F3 alone or Ctrl+Shift+F3 passes true.
                mTraceSearchService.PerformSearch(Control.ModifierKeys != Keys.Shift);
                return true;
            }
            else if ((keyCode == (int)Keys.F) && (Control.ModifierKeys == Keys.Control)) {
                OpenSearchView();
                // Activation happens only if the explorer panel now holds a SearchView. The key
                // counts as handled even when the view does not exist and nothing opened.
                if (mTraceView != null && mTraceView.TestTraceExplorerPanel.NestedControl is SearchView) {
                    (mTraceView.TestTraceExplorerPanel.NestedControl as SearchView).Activate();
                }
                return true;
            }
            // Returns the handled flag that the subscribers left; with no subscriber it returns
            // false.
            return OnKeyDownEvent(new KeyHandlerEventArgs((Keys)keyCode));
        }

        /// <summary>
        /// Key-up has no built-in shortcuts. The result is whatever KeyUpEvent subscribers set, or
        /// false if nobody is subscribed.
        /// </summary>
        public bool ProcessKeyUpEvent(int keyCode) {
            return OnKeyUpEvent(new KeyHandlerEventArgs((Keys)keyCode));
        }
        
        /// <summary>
        /// Called by the host. Raises the internal event with new, empty arguments.
        /// </summary>
        public void OnMainViewSelectionChanged() {
            if (mMainViewSelectionChanged != null) {
                mMainViewSelectionChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Refreshes the cached command flags before telling the toolbar side, so that its handlers
        /// see both the new search state and the current command states.
        /// </summary>
        public void OnSearchStateChanged(SearchStateChangedArgs e) {
            // remember search state
            mIsSearchInProgress = e.SearchInProgress;
            // update ToolStrip 
            UpdateUIStates();
            // update TraceView
            if (mToolbarUpdateRequired != null) {
                // Raises the toolbar event directly with new, empty UIUpdateInfoArgs rather than
                // going through OnToolbarUpdateRequired; the subscribers are the same either way.
                mToolbarUpdateRequired(this, new UIUpdateInfoArgs());
            }
        }

        /// <summary>
        /// Stores only AdditionalViewAllowed. mAdditionalViewEnabled is not touched here and is
        /// refreshed only by UpdateUIStates.
        /// </summary>
        public void OnAdditionalViewStateChanged(AdditionalViewStateChangedArgs e) {
            // remember state 
            mAdditionalViewAllowed = e.AdditionalViewAllowed;
            if (mAdditionalViewStateChanged != null) {
                // Subscribers of this EventHandler event receive a UIUpdateInfoArgs instance as
                // their EventArgs.
                mAdditionalViewStateChanged(this, new UIUpdateInfoArgs());
            }
        }

        /// <summary>
        /// Host entry point to the configuration dialog. The result is true when the user pressed
        /// OK.
        /// </summary>
        public bool OnOpenConfigurationDialog(uint pageIndex) {
            return ShowTraceConfigurationDialog(pageIndex);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// A null configuration is replaced by a new GUIConfiguration, so the GUIConfiguration
        /// property and GetSerializationData never return null.
        /// </summary>
        public TestTraceViewController(GUIConfiguration configurationData) {
            if (configurationData != null) {
                mGUIConfiguration = configurationData;
            }
            else {
                mGUIConfiguration = new GUIConfiguration();
            }
        }

        #endregion

        #region Internal Methods/Events

        /// <summary>
        /// Asks for four command states in a fixed order, and the index reads below depend on that
        /// order. Entry 2 supplies two flags: its Enabled value becomes marker navigation and its
        /// Visible value becomes marker availability. For example, a reply of Checked, Unchecked,
        /// Enabled but hidden, Checked gives paused, absolute time, navigation on, marker off, and
        /// additional view on.
        /// </summary>
        internal void UpdateUIStates() {
            UpdateCommandUIArgs args = new UpdateCommandUIArgs(new ControlCommand[] { ControlCommand.PauseResume, ControlCommand.ToggleTimeMode,  
                                                                                        ControlCommand.GoToMarker, ControlCommand.ViewAdditionalOutput });
            OnUpdateUICommand(args);
            // If the subscribers did not return exactly four entries, none of the cached flags
            // change and the previous values stay in effect.
            if (args.CommandUIs.Count == 4) {
                mIsPaused = args.CommandUIs[0].Checked;
                mIsDiffTimeMode = args.CommandUIs[1].Checked;
                mIsMarkerNavigationEnabled = args.CommandUIs[2].Enabled;
                mIsMarkerEnabled = args.CommandUIs[2].Visible;
                mAdditionalViewEnabled = args.CommandUIs[3].Checked;
            }
        }
        
        /// <summary>
        /// Forwards a command from the view to the host.
        /// </summary>
        internal void OnControlCommandClicked(ControlCommandEventArgs e) {
            if (mControlCommandClicked != null) {
                mControlCommandClicked(this, e);
            }
        }

        internal void OnMainViewOpening() {
            if (mMainViewOpening != null) {
                mMainViewOpening(this, new EventArgs());
            }
        }

        internal void OnMainViewClosing() {
            if (mMainViewClosing != null) {
                mMainViewClosing(this, new EventArgs());
            }
        }

        internal void OnAdditionalViewClosing() {
            if (mAdditionalViewClosing != null) {
                mAdditionalViewClosing(this, new EventArgs());
            }
        }

        internal void OnTraceExplorerContentChanging() {
            if (mTraceExplorerContentChanging != null) {
                mTraceExplorerContentChanging(this, new EventArgs());
            }
        }

        /// <summary>
        /// Subscribers fill in the command states inside e. With no subscriber, e is left as it was
        /// built, and UpdateUIStates and IsSystemBufferAvailable then read that unchanged object.
        /// </summary>
        internal void OnUpdateUICommand(UpdateCommandUIArgs e) {            
            if (mUpdateUICommand != null) {
                mUpdateUICommand(this, e);
            }
        }
                      
        /// <summary>
        /// Used by OnUpdateDropDownItems to ask the host for the entries of a submenu.
        /// </summary>
        internal void OnUpdateUIMenuItem(UpdateMenuItemsUIArgs e) {            
            if (mUpdateUIMenuItems != null) {
                mUpdateUIMenuItems(this, e);
            }
        }

        /// <summary>
        /// Lets the host handle the main context menu using the position carried in e.
        /// </summary>
        internal void OnShowMainContextMenu(ContextMenuPosArgs e) {
            if (mUpdateContextMenuPos != null) {
                mUpdateContextMenuPos(this, e);
            }
        }

        internal void OnToolbarSearchTextChanged() {
            if (mToolbarSearchTextChanged != null) {
                mToolbarSearchTextChanged(this, new EventArgs());
            }
        }
            #region Fowards

        /// <summary>
        /// The methods in this region pass their argument object on to the host unchanged and do
        /// nothing when no handler is attached.
        /// </summary>
        internal void OnNavigationStarting(CancelEventArgs e) {
            if (mNavigationStarting != null) {
                mNavigationStarting(this, e);
            }
        }

        internal void OnNavigationEnded(NavigationEventArgs e) {
            if (mNavigationEnded != null) {
                mNavigationEnded(this, e);
            }
        }

        internal void OnReloadStarted(BufferEventArgs e) {
            if (mReloadStarted != null) {
                mReloadStarted(this, e);
            }                     
        }

        internal void OnReloadStopped(BufferEventArgs e) {
            if (mReloadStopped != null) {
                mReloadStopped(this, e);
            }
        }

        internal void OnViewBufferRangeRequested(BufferRangeEventArgs e) {
            if (mViewBufferRangeRequested != null) {
                mViewBufferRangeRequested(this, e);
            }
        }

        /// <summary>
        /// Raises MainBufferRangeRequested, the counterpart of OnViewBufferRangeRequested for the
        /// main buffer.
        /// </summary>
        internal void OnMainBufferRangeRequestd(BufferRangeEventArgs e) {
            if (mMainBufferRangeRequested != null) {
                mMainBufferRangeRequested(this, e);
            }
        }

        /// <summary>
        /// Raises RefillStatusRequested. IsSearchAllowed reads RefillStatus from e afterwards.
        /// </summary>
        internal void OnBufferRefillStateRequested(BufferRefillStatusEventArgs e) {
            if (mBufferRefillStatus != null) {
                mBufferRefillStatus(this, e);
            }
        }

        internal void OnSearchTextChanged() {
            if (mSearchTextChanged != null) {
                mSearchTextChanged(this, new EventArgs());
            }
        }

        internal void OnUpdateGlobalTraceSettings(GlobalTraceSettingsArgs e) {
            if (mUpdateGlobalTraceSettings != null) {
                mUpdateGlobalTraceSettings(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Gives the controller's own handling, meaning shortcuts and then KeyDownEvent
        /// subscribers, the first chance at a key. Only an unhandled key is passed to the host. The
        /// result says whether the controller handled the key, not whether the host did.
        /// </summary>
        internal bool PreviewKeyDownEvent(int keyCode) {
            bool keyHandled = ProcessKeyDownEvent(keyCode);
            if (keyHandled == false) {
                if (mTraceHostApplication != null) {
                    mTraceHostApplication.KeyDown((Keys)keyCode);
                }
            }
            return keyHandled;
        }

        /// <summary>
        /// Key-up counterpart of PreviewKeyDownEvent: the host gets the key only if the KeyUpEvent
        /// subscribers left it unhandled.
        /// </summary>
        internal bool PreviewKeyUpEvent(int keyCode) {
            bool keyHandled = ProcessKeyUpEvent(keyCode);
            if(keyHandled == false) {
                if (mTraceHostApplication != null) {
                    mTraceHostApplication.KeyUp((Keys)keyCode);
                }
            }
            return keyHandled;
        }

        /// <summary>
        /// Rebuilds a submenu from the host's reply. When visible is false, only the parent is
        /// hidden and its old items stay attached. Every drop-down item must be a TraceMenuItem, or
        /// the foreach cast throws InvalidCastException.
        /// </summary>
        internal void OnUpdateDropDownItems(ToolStripDropDownItem menuItem, ControlCommand command, EventHandler targetHandler, bool visible, bool enabled) {
            menuItem.Visible = visible;
            if (visible == true) {
                // targetHandler is detached from each old item before the list is cleared, so
                // items that are thrown away no longer call into the caller.
                foreach (TraceMenuItem menu in menuItem.DropDownItems) {
                    menu.Click -= targetHandler;
                }
                menuItem.DropDownItems.Clear();
                
                menuItem.Enabled = enabled;
                // A disabled submenu is left empty and the host is not asked for items.
                if (enabled == true) {
                    UpdateMenuItemsUIArgs uiArgs = new UpdateMenuItemsUIArgs(command);
                    OnUpdateUIMenuItem(uiArgs);
                    // An empty reply disables the parent even if enabled was true, so the user
                    // never opens an empty submenu.
                    if (uiArgs.MenuItems.Count == 0) {
                        menuItem.Enabled = false;
                        return;
                    }
                    foreach (TraceMenuItem menu in uiArgs.MenuItems) {
                        menu.Click += targetHandler;
                        menuItem.DropDownItems.Add(menu);
                    }
                }
            }
        }

        /// <summary>
        /// While a search session runs, the result is always true. Otherwise searching is allowed
        /// unless the refill status reports eLoadingData.
        /// </summary>
        internal bool IsSearchAllowed() {
            bool searchAllowed = true;
            if (mIsSearchInProgress == false) {
                // only check if no search session is started
                BufferRefillStatusEventArgs args = new BufferRefillStatusEventArgs();
                OnBufferRefillStateRequested(args);
                searchAllowed = (args.RefillStatus != RefillStatus.eLoadingData);
            }
            return searchAllowed;
        }

        /// <summary>
        /// A page index of 0 opens the dialog with its default constructor; any other value is
        /// passed on as the page to open. Settings are sent only when OK was pressed, the dialog
        /// reports changes and a configuration service exists. The result is true for OK even when
        /// nothing changed. The dialog is disposed on every path that returns normally.
        /// </summary>
        internal bool ShowTraceConfigurationDialog(uint pageIndex) {
            bool isOkPressed = false;
            TestTraceConfigurationDialog configurationDialog = null;
                
            if (pageIndex == 0) {
                configurationDialog = new TestTraceConfigurationDialog(this);
            }
            else {
                configurationDialog = new TestTraceConfigurationDialog(this, pageIndex);
            }
                
            if (configurationDialog.ShowDialog() == DialogResult.OK) {
                if (configurationDialog.DirtyFlag == true) {
                    if (TraceConfigurationService != null) {
                        TraceConfigurationService.SetTestTraceSettings(configurationDialog.Settings);
                    }
                }
                isOkPressed = true;
            }

            configurationDialog.Dispose();
            configurationDialog = null;

            return isOkPressed;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// An explicit interface implementation, so callers must go through an IDisposable
        /// reference. It disposes the view if one was created and unsubscribes the measurement
        /// handlers. Removal works with new delegate instances because delegates with the same
        /// target and method compare equal.
        /// </summary>
        void IDisposable.Dispose() {
            if (mTraceView != null) {
                mTraceView.Dispose();
            }
            if (mTraceHostApplication != null) {
                mTraceHostApplication.MeasurementStarted -= new EventHandler(mTraceHostApplication_MeasurementStarted);
                mTraceHostApplication.MeasurementStopped -= new EventHandler(mTraceHostApplication_MeasurementStopped);
            }
        }

        #endregion

        #region Event forwarding/dispatching
        /// <summary>
        /// The protected raisers below call their internal event only when it has handlers and pass
        /// the arguments through unchanged.
        /// </summary>
        protected void OnAnalyseBufferTimestampChanged(UIUpdateInfoArgs e) {
            if (mAnalyzeBufferTimestampChanged != null) {
                mAnalyzeBufferTimestampChanged(this, e);
            }
        }

        protected void OnBufferStatusChanged(UIUpdateInfoArgs e) {
            if (mBufferStatusChanged != null) {
                mBufferStatusChanged(this, e);
            }
        }
        
        protected void OnExplorerUpdateRequired(UIUpdateInfoArgs e) {
            if (mExplorerUpdateRequired != null) {
                mExplorerUpdateRequired(this, e);
            }
        }

        protected void OnToolbarUpdateRequired(UIUpdateInfoArgs e) {
            if (mToolbarUpdateRequired != null) {
                mToolbarUpdateRequired(this, e);
            }
        }
        
        protected void OnMainBufferTimestampChanged(EventArgs e) {
            if (mMainBufferTimestampChanged != null) {
                mMainBufferTimestampChanged(this, e);
            }
        }
        
        /// <summary>
        /// Raises SerializeData. GetSerializationData calls it before returning the configuration
        /// object.
        /// </summary>
        protected void OnSerializData(EventArgs e) {
            if (mSerializeData != null) {
                mSerializeData(this, e);
            }
        }

        /// <summary>
        /// Host measurement callbacks. They only update the flag that the MeasurementRunning
        /// property reads.
        /// </summary>
        private void mTraceHostApplication_MeasurementStopped(object sender, EventArgs e) {
            mMeasurementRunning = false;
        }

        private void mTraceHostApplication_MeasurementStarted(object sender, EventArgs e) {
            mMeasurementRunning = true;
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Does nothing until the view has been created, but ProcessKeyDownEvent still reports
        /// Ctrl+F as handled.
        /// </summary>
        private void OpenSearchView() {
            if (mTraceView != null) {
                mTraceView.OpenTraceExplorerContent(TraceExplorerContent.SearchView);
            }
        }

        /// <summary>
        /// Returns false when nobody is subscribed, because a new KeyHandlerEventArgs starts with
        /// KeyEventHandled set to false.
        /// </summary>
        private bool OnKeyDownEvent(KeyHandlerEventArgs e) {
            if (mKeyDownEvent != null) {
                mKeyDownEvent(this, e);
            }
            return e.KeyEventHandled;
        }

        /// <summary>
        /// Same pattern as OnKeyDownEvent, applied to key-up events.
        /// </summary>
        private bool OnKeyUpEvent(KeyHandlerEventArgs e) {
            if (mKeyUpEvent != null) {
                mKeyUpEvent(this, e);
            }
            return e.KeyEventHandled;
        }

        #endregion

    }
}
