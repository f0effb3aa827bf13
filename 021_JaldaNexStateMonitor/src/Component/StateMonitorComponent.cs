/*
 * Holds a monitored-item display together by building and owning its data buffer, trigger manager,
 * time service, rendering factory, layout manager and global marker manager. The constructor
 * creates these in a fixed order and then subscribes to the host's measurement events. Measurement
 * start prepares triggers and buffer and starts the time service, whose polling ticks call the
 * buffer's PollData; stop halts the ticks and freezes the measurement time. Users add items
 * through selection dialogs; each path checks the 64-item limit, builds monitored items through
 * the event factory, gives each a new SimpleTrigger and registers it with the buffer before adding
 * it to ConfiguredObjects, then marks the configuration dirty. Dispose unsubscribes from every
 * event before tearing the parts down.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using JaldaNex.StateMonitor.Buffers;
using JaldaNex.StateMonitor.Controls;
using JaldaNex.StateMonitor.Controls.CAN;
using JaldaNex.StateMonitor.Controls.Views;
using JaldaNex.StateMonitor.Graphics;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Rendering;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.StateMonitor.Timer;
using JaldaNex.StateMonitor.Trigger;
using JaldaNex.StateMonitor.Utils;
using Vector.SymbolSelection.Controls;

namespace JaldaNex.StateMonitor.Component
{
    /// <summary>
    /// Component class of CANalyzer64s State-Tracker and CANoe64s State-Monitor
    /// </summary>
    internal class StateMonitorComponent : IDisposable
    {
        /// <summary>
        /// Set once by Dispose(bool); a second Dispose call then does nothing.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Created in InitStateMonitorComponent and set to null by Dispose.
        /// </summary>
        private DataBuffer mBuffer;
        /// <summary>
        /// Backing field for Paused; outside the constructor it only changes through the Paused
        /// setter.
        /// </summary>
        private bool mPaused;
        /// <summary>
        /// Host reference used for measurement events, settings, dialogs, simulation time and dirty
        /// marking.
        /// </summary>
        internal IStateMonitor mStateMonitor;
        /// <summary>
        /// Built on first read of MainControl; holds either the real MainControl view or a plain
        /// UserControl placeholder, which is why handlers test it with "is MainControl" before
        /// calling into it.
        /// </summary>
        private Control mMainControl;

        /// <summary>
        /// Raised only when Paused really changes value, after PausedTime has been updated.
        /// </summary>
        internal event EventHandler PausedChanged;
        /// <summary>
        /// Maximum number of signals/variables that can be added to the display
        /// </summary>
        static internal int MaxNumberElements { get { return 64; } }

        /// <summary>
        /// These events carry no state of their own; ForceViewUpdate, ScrollDown, ScrollUp,
        /// ScrollToTop, DoSelectLower, DoSelectUpper and DeleteSelectedSignal simply raise them for
        /// whatever the view has subscribed.
        /// </summary>
        internal event EventHandler ForcedUpdate;
        internal event EventHandler ScrolledDown;
        internal event EventHandler ScrolledUp;
        internal event EventHandler ScrolledToTop;
        internal event EventHandler SelectLower;
        internal event EventHandler SelectUpper;
        internal event EventHandler DeleteSelected;

        /// <summary>
        /// Buffer of the displayed signals/variables
        /// </summary>
        internal DataBuffer Buffer { get { return mBuffer; } }
        /// <summary>
        /// Passed into every SimpleTrigger created for an added item.
        /// </summary>
        internal TriggerManager TriggerManager { get; private set; }
        /// <summary>
        /// Used to keep track of the trigger position for offline trace analysis mode
        /// </summary>
        internal TriggerMarker TriggerMarker { get; private set; }
        /// <summary>
        /// Shared with every scene manager and read by DisplayMarker for the visible time span.
        /// </summary>
        internal GraphicsLayoutManager LayoutManager { get; private set; }
        /// <summary>
        /// Created with the host's global marker service; GlobalMarkerMenuBuilder is built on top
        /// of it.
        /// </summary>
        internal GlobalMarkerManager GlobalMarkerManager { get; private set; }

        /// <summary>
        /// Flag that indicates if the visible representation is updated with new incoming data
        /// </summary>
        public bool Paused
        {
            // Pausing changes only what is shown; the measurement keeps running, which RunningMode
            // and GetMeasurementEndTime rely on.
            get { return mPaused; }
            set 
            {
                // Returning early on an unchanged value keeps an earlier PausedTime from being
                // overwritten and avoids raising PausedChanged twice.
                if (value == mPaused)
                    return;
                // The field is set before the buffer and event are touched, so subscribers reading
                // Paused already see the new value.
                mPaused = value;

                // pause/resume database updates
                mBuffer.ProcessUpdates = !mPaused;

                // The snapshot is taken when pausing so the displayed end time stops advancing
                // while paused.
                if (mPaused)
                {
                    // PausedTime is the time service's measurement time in ns at the moment of
                    // pausing; GetMeasurementEndTime returns it while the measurement runs paused.
                    PausedTime = GetCurrentSimTime();
                }
                else
                {
                    // Zero marks the unpaused state.
                    PausedTime = 0;
                }

                // raise event
                if (PausedChanged != null)
                    PausedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Stores the time that the offline trace analysis mode is currently paused
        /// </summary>
        public long PausedTime { get; private set; }

        /// <summary>
        /// ScrollDown, ScrollUp and ScrollToTop only relay the request as an event; nothing happens
        /// if no handler is attached.
        /// </summary>
        internal void ScrollDown()
        {
            if (ScrolledDown != null)
                ScrolledDown(this, EventArgs.Empty);
        }

        internal void ScrollUp()
        {
            if (ScrolledUp != null)
                ScrolledUp(this, EventArgs.Empty);
        }

        internal void ScrollToTop()
        {
            if (ScrolledToTop != null)
                ScrolledToTop(this, EventArgs.Empty);
        }

        /// <summary>
        /// Configuration object of the base component (holds some general options)
        /// </summary>
        public ComponentConfiguration Configuration { get; private set; }

        /// <summary>
        /// Stores all signals/variables that should be displayed
        /// </summary>
        public ConfiguredObjectCollection ConfiguredObjects { get; private set; }

        /// <summary>
        /// True only after the real MainControl and its ZoomHistory were built; the placeholder and
        /// exception paths leave it false, which also blocks MarkerCreationAllowed.
        /// </summary>
        public bool MainControlInitialized { get; private set; }

        /// <summary>
        /// Write-only switch: true stops the time service so polling ticks cease, false starts it
        /// again; the measurement state is not checked here.
        /// </summary>
        internal bool Deactivated
        {
            set
            {
                if (value)
                {
                    TimeService.Stop();
                }
                else
                {
                    TimeService.Start();
                }
            }
        }

        /// <summary>
        /// Decides from two global setting entries in the STATETRACKER section, and sometimes the
        /// thread culture, whether the real view may be shown; on false, errorString carries the
        /// text for the placeholder.
        /// </summary>
        internal bool LoadGUI(IStateMonitor sm, ref string errorString)
        {
            // EnabledComponent defaults to "1"; only an exact "0" disables the view, whatever the
            // culture.
            var enabledComponentStr = sm.Application.Options.GetSettingFileEntry(IGlobalOptions.SettingFile.Global, "STATETRACKER", "EnabledComponent", "1");
            if (0 == String.Compare(enabledComponentStr, "0", StringComparison.InvariantCulture))
            {
                errorString = "State Tracker is not supported in this operating system!";
                return false;
            }

            // EnabledComponentCulture defaults to "1", and that value skips the culture test
            // entirely.
            var enabledComponentStrCulture = sm.Application.Options.GetSettingFileEntry(IGlobalOptions.SettingFile.Global, "STATETRACKER", "EnabledComponentCulture", "1");
            if (0 == String.Compare(enabledComponentStrCulture, "1", StringComparison.InvariantCulture))
            {
                // user wants to use the view --> return true to show it
                return true;
            }

            // Only when that entry is not "1" is the culture name tested, by substring anywhere in
            // it: "ja-JP" contains "ja" and returns false, while "en-US" matches none and returns
            // true.
            var currentCulture = Thread.CurrentThread.CurrentCulture;
            if (currentCulture.Name.Contains("zh") ||
                currentCulture.Name.Contains("hi") ||
                currentCulture.Name.Contains("ko") ||
                currentCulture.Name.Contains("ja"))
            {
                errorString = "State Tracker is not supported in this operating system!";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the scene manager on first request and stores it on the signal, so later calls
        /// return the same instance; if creation yields null the property stays null and the next
        /// call tries again.
        /// </summary>
        internal ISceneManager GetOrCreateSceneManager(IMonitoredSignal signal)
        {
            if (null == signal.SceneManager)
            {
                signal.SceneManager = CreateSceneManager(SceneFactory, signal, mStateMonitor);
            }
            return signal.SceneManager;
        }

        /// <summary>
        /// Chooses by the owner's RendererType: RectState gives a RectStateManager, FrameState a
        /// FrameRenderer, any other type null; both managers receive the shared layout manager.
        /// </summary>
        private ISceneManager CreateSceneManager(RenderingFactory sceneFactory, IMonitoredSignal owner, IStateMonitor comp)
        {
            var drawType = owner.RendererType;

            switch (drawType)
            {
                case DrawType.RectState:
                    {
                        return new RectStateManager(owner, sceneFactory, mStateMonitor, LayoutManager);
                    }
                case DrawType.FrameState:
                    {
                        return new FrameRenderer(owner, sceneFactory, mStateMonitor, LayoutManager);
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// Creation happens once; since a placeholder also fills mMainControl, a failed or refused
        /// build is not retried on later reads.
        /// </summary>
        internal Control MainControl
        {
            get
            {
                if (mMainControl == null)
                {
                    try
                    {
                        // Cleared before the attempt so a failure part way leaves it false.
                        MainControlInitialized = false;
                        var errorString = String.Empty;
                        // LoadGUI reads settings through mStateMonitor, so the host must be able
                        // to answer option queries when the view is first requested.
                        if (LoadGUI(mStateMonitor, ref errorString))
                        {
                            mMainControl = new MainControl(mStateMonitor, this);
                            // ZoomHistory exists only alongside the real view; on the placeholder
                            // paths it is never assigned.
                            ZoomHistory = new ZoomHistory(mMainControl as MainControl);
                        }
                        else
                        {
                            // The placeholder shows LoadGUI's message in a label filling the
                            // control; the early return skips setting MainControlInitialized.
                            mMainControl = new UserControl();
                            var lbl = new Label();
                            lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            lbl.Text = errorString;
                            mMainControl.Controls.Add(lbl);
                            lbl.Dock = DockStyle.Fill;
                            return mMainControl;
                        }
                        MainControlInitialized = true;
                    }
                    catch (Exception e)
                    {
                        // Any exception during creation is shown to the user and replaced by an
                        // empty UserControl, so the getter never returns null.
                        MessageBox.Show(e.ToString());
                        mMainControl = new UserControl();
                    }
                }

                return mMainControl;
            }
        }

        /// <summary>
        /// Raises DataPollingIntervalElapsed while started and stores MeasurementTime in ns, which
        /// GetCurrentSimTime returns.
        /// </summary>
        internal TimeService TimeService { get; private set; }
        public GlobalMarkersMenuBuilder GlobalMarkerMenuBuilder { get; private set; }
        // zoom control
        public ZoomHistory ZoomHistory;

        /// <summary>
        /// Factory that creates signal renderers for the different drawing modes 
        /// </summary>
        public RenderingFactory SceneFactory { get; private set; }

        /// <summary>
        /// Constructor of the Component class
        /// </summary>
        /// <param name="sm">Reference to the base component</param>
        internal StateMonitorComponent(IStateMonitor sm)
        {
            // The host reference is stored first because InitStateMonitorComponent and its helpers
            // read it.
            mStateMonitor = sm;

            mPaused = false;
            // The configuration object comes straight from the host rather than being created
            // here.
            Configuration = sm.Configuration;
            ConfiguredObjects = new ConfiguredObjectCollection();
            TriggerMarker = new TriggerMarker();

            // Runs last because RegisterEventHandler subscribes to
            // ConfiguredObjects.CollectionChanged, which must already exist.
            InitStateMonitorComponent(sm);
        }

        /// <summary>
        /// Initializes all core elements of the CANoe64s component and registers required event handlers
        /// </summary>
        /// <param name="sm">Reference to the base component</param>
        private void InitStateMonitorComponent(IStateMonitor sm)
        {
            // Creates the core parts in a fixed order, then subscribes and builds the marker menu.
            MainControlInitialized = false;

            // buffer saves the signal values
            mBuffer = new DataBuffer(sm, this);

            // The trigger manager must exist before any item is added, because each new
            // SimpleTrigger receives it.
            TriggerManager = new TriggerManager(sm, this);

            // Must exist before RegisterEventHandler subscribes to its polling event; it is
            // created stopped here and first started on measurement start or when Deactivated is
            // set to false.
            TimeService = new TimeService(mStateMonitor);

            // Passed to every scene manager built by GetOrCreateSceneManager.
            SceneFactory = new RenderingFactory();
            LayoutManager = new GraphicsLayoutManager();
            // global marker manager
            GlobalMarkerManager = new GlobalMarkerManager(mStateMonitor.GlobalMarkerService, this);

            // register global event handlers
            RegisterEventHandler();

            // Built after GlobalMarkerManager because it takes that manager as input.
            GlobalMarkerMenuBuilder = new GlobalMarkersMenuBuilder(GlobalMarkerManager);
        }

        /// <summary>
        /// Each tick pulls pending updates into the buffer; ticks arrive only while the time
        /// service is started.
        /// </summary>
        private void TimeService_DataPollingIntervalElapsed(object sender, EventArgs e)
        {
            // trigger data polling of the buffer
            mBuffer.PollData();
        }

        /// <summary>
        /// This method registers all important event handlers
        /// </summary>
        private void RegisterEventHandler()
        {
            // raised when measurement is loaded
            mStateMonitor.MeasurementInit += mStateMonitor_MeasurementInit;
            // raised when measurement is started (online mode)
            mStateMonitor.MeasurementStart += mStateMonitor_MeasurementStart;
            // raised when measurement is stopped (online mode)
            mStateMonitor.MeasurementStop += mStateMonitor_MeasurementStop;

            // raised when time has elapsed that might be needed to poll the buffer for new signal updates
            TimeService.DataPollingIntervalElapsed += TimeService_DataPollingIntervalElapsed;
            // raised when a signal or variable was added, removed or something else within the configured signals/variables
            ConfiguredObjects.CollectionChanged += mConfiguredItems_CollectionChanged;

            // Subscribed with an explicit delegate; the method-group removal in
            // UnRegisterEventHandler matches it because delegates to the same method and target
            // compare equal.
            mStateMonitor.Application.Configuration.ClearMeasurementData += new EventHandler(Configuration_ClearMeasurementData);
        }

        /// <summary>
        /// This method unregisters all important event handlers
        /// </summary>
        private void UnRegisterEventHandler()
        {
            // raised when measurement is loaded
            mStateMonitor.MeasurementInit -= mStateMonitor_MeasurementInit;
            // raised when measurement is started (online mode)
            mStateMonitor.MeasurementStart -= mStateMonitor_MeasurementStart;
            // raised when measurement is stopped (online mode)
            mStateMonitor.MeasurementStop -= mStateMonitor_MeasurementStop;

            // raised when time has elapsed that might be needed to poll the buffer for new signal updates
            TimeService.DataPollingIntervalElapsed -= TimeService_DataPollingIntervalElapsed;
            // raised when a signal or variable was added, removed or something else within the configured signals/variables
            ConfiguredObjects.CollectionChanged -= mConfiguredItems_CollectionChanged;

            // Mirrors every subscription of RegisterEventHandler so that, once Dispose has run,
            // host events no longer reach this object.
            mStateMonitor.Application.Configuration.ClearMeasurementData -= Configuration_ClearMeasurementData;
        }

        /// <summary>
        /// Brings the display back to a fresh state when a measurement is loaded: trigger position
        /// cleared, then unpaused.
        /// </summary>
        private void mStateMonitor_MeasurementInit(object sender, EventArgs e)
        {
            TriggerMarker.Reset();

            // Going through the property re-enables buffer updates, zeroes PausedTime and raises
            // PausedChanged if it was paused.
            Paused = false;

            // The placeholder control gets no notification.
            if(mMainControl is MainControl)
            {
                ((MainControl)mMainControl).MeasurementInit();
            }
        }

        /// <summary>
        /// Clears all recorded data, starting with the time so GetCurrentSimTime reads 0
        /// afterwards, then the buffer, then the view.
        /// </summary>
        void Configuration_ClearMeasurementData(object sender, EventArgs e)
        {
            // Zero is written before the buffer is cleared, so the buffer and view are reset
            // against a zero time.
            TimeService.MeasurementTime = 0;

            mBuffer.ClearMeasurementData();

            if (mMainControl is MainControl)
            {
                ((MainControl)mMainControl).ClearMeasurementData();
            }
        }

        /// <summary>
        /// Triggers and buffer are prepared before the time service starts, so the first polling
        /// tick finds them ready.
        /// </summary>
        private void mStateMonitor_MeasurementStart(object sender, EventArgs e)
        {
            TriggerManager.SetupOnMeasurementStart();
            mBuffer.SetupOnMeasurementStart();

            // Measurement time is seeded from the host's simulation clock in ns.
            TimeService.MeasurementTime = mStateMonitor.Hook.Buffer.GetCurrentSimulationTimeNS();

            // From here polling ticks call PollData until stop or deactivation.
            TimeService.Start();

            // The view is handed its own reading of the host clock rather than
            // TimeService.MeasurementTime.
            if(mMainControl is MainControl)
            {
                ((MainControl)mMainControl).MeasurementStarted(mStateMonitor.Hook.Buffer.GetCurrentSimulationTimeNS());
            }
        }

        /// <summary>
        /// Unpausing first resumes buffer updates so the final state is processed.
        /// </summary>
        private void mStateMonitor_MeasurementStop(object sender, EventArgs e)
        {
            Paused = false;

            // The time service is stopped before the final time is read, so no polling tick runs
            // after the end time is fixed.
            TimeService.Stop();

            // The buffer and the view both receive this same end time.
            TimeService.MeasurementTime = mStateMonitor.Hook.Buffer.GetCurrentSimulationTimeNS();

            mBuffer.SetupOnMeasurementStop(TimeService.MeasurementTime);

            if(mMainControl is MainControl)
            {
                ((MainControl)mMainControl).MeasurementEnd(TimeService.MeasurementTime);
            }
        }

        // handle add / remove of displayed signals
        private void mConfiguredItems_CollectionChanged(object sender, CollectionChangedEventArgs e)
        {
            // reset trigger marker if trigger signal is removed
            if (!ConfiguredObjects.Contains(TriggerMarker.Owner))
                TriggerMarker.Reset();
        }

        /// <summary>
        /// Returns the keys in input order; each receives a new SimpleTrigger replacing any earlier
        /// one and is registered with the buffer, so the buffer already knows the item when the
        /// caller adds the array to ConfiguredObjects; the pair values are not read.
        /// </summary>
        private IMonitoredSignal[] CreateSignals(List<KeyValuePair<IMonitoredSignal, IConfiguredValueObject>> signals)
        {
            // create array
            var result = new IMonitoredSignal[signals.Count];
            // Index into the result array, advanced once per input pair.
            var i = 0;
            foreach (var pair in signals)
            {
                // overwrite simple trigger: add trigger signal to all items
                var st = new SimpleTrigger(pair.Key, TriggerManager);
                pair.Key.SimpleTrigger = st;

                // Keeps input order so a later insert places items in the order they were given.
                result[i++] = pair.Key;

                // insert into data buffer
                mBuffer.AddConfiguredItem(pair.Key);
            }

            // An empty input list gives an empty array.
            return result;
        }

        /// <summary>
        /// Add multiple signals
        /// </summary>
        /// <param name="signals">List of signals to add</param>
        internal void AddSignals(List<KeyValuePair<IMonitoredSignal, IConfiguredValueObject>> signals)
        {
            // Items are prepared and registered with the buffer before the collection raises
            // CollectionChanged.
            ConfiguredObjects.AddItems(CreateSignals(signals));
        }

        internal void InsertSignals(int indexInsert, List<KeyValuePair<IMonitoredSignal,IConfiguredValueObject>> signals)
        {
            // Same preparation as AddSignals, but placed at indexInsert instead of appended.
            ConfiguredObjects.InsertItems(indexInsert, CreateSignals(signals));
        }

        /// <summary>
        /// Add multiple variables
        /// </summary>
        /// <param name="signals">List of variables to add</param>
        internal void AddVariables(List<KeyValuePair<IMonitoredSignal, IConfiguredValueObject>> signals)
        {
            // Uses CreateVariables, which performs the same per-item steps as CreateSignals.
            ConfiguredObjects.AddItems(CreateVariables(signals));
        }

        internal void InsertVariables(int indexInsert, List<KeyValuePair<IMonitoredSignal, IConfiguredValueObject>> signals)
        {
            // Inserts at indexInsert after the same preparation.
            ConfiguredObjects.InsertItems(indexInsert, CreateVariables(signals));
        }

        /// <summary>
        /// Same steps as CreateSignals: input order kept, a new SimpleTrigger per item, buffer
        /// registration before the collection sees the item.
        /// </summary>
        private IMonitoredSignal[] CreateVariables(List<KeyValuePair<IMonitoredSignal, IConfiguredValueObject>> signals)
        {
            // create array
            var result = new IMonitoredSignal[signals.Count];
            // Index into the result array, advanced once per input pair.
            int i = 0;
            foreach (var pair in signals)
            {
                // overwrite simple trigger: add trigger signal to all items
                var st = new SimpleTrigger(pair.Key, TriggerManager);
                pair.Key.SimpleTrigger = st;

                result[i++] = pair.Key;

                // insert into data buffer
                mBuffer.AddConfiguredItem(pair.Key);
            }

            return result;
        }

        /// <summary>
        /// True while the count is below 64, meaning room for at least one more item.
        /// </summary>
        private bool CanAddSignals()
        {
            // allow at least one item to be inserted
            return ConfiguredObjects.Count < MaxNumberElements;
        }

        /// <summary>
        /// While the modal dialog is open, each DialogApplied event adds the current selection; a
        /// final OK adds the selection once more through the same path.
        /// </summary>
        internal void AddVariables()
        {
            // show communication elements selection menu
            var dlg = mStateMonitor.Application.GetSymbolSelectionDialog() as SymbolSelectionDialog;
            // Returns silently if the host supplies no dialog of the expected type.
            if (null == dlg)
                return;

            // Only variables and parameters can be selected; the local flags are combined, then
            // cast to the dialog's own type.
            dlg.SelectableSymbolTypes = (Vector.SymbolSelection.Controls.SymbolTypes)(ConversionFunctions.SymbolTypes.Variable | ConversionFunctions.SymbolTypes.Parameter);
            dlg.Options.MultiSelect = true;
            dlg.DialogApplied += VariablesSelectionDialog_DialogApplied;
            var result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                OnSelectedVariablesApplied(dlg.SelectedItems);
            }

            // The handler is removed after the dialog closes, so later uses of the same dialog
            // object do not call back into this component.
            dlg.DialogApplied -= VariablesSelectionDialog_DialogApplied;
            return;
        }

        /// <summary>
        /// Adds the dialog's current selection without closing it.
        /// </summary>
        private void VariablesSelectionDialog_DialogApplied(object sender, DialogAppliedEventArgs e)
        {
            var dlg = sender as SymbolSelectionDialog;
            if (null == dlg)
                return;

            // Same path as an OK result, including the limit check and dirty marking.
            OnSelectedVariablesApplied(dlg.SelectedItems);
        }

        /// <summary>
        /// Dialog selections always request drawing of missing updates.
        /// </summary>
        private void OnSelectedVariablesApplied(System.Collections.IList items)
        {
            AddVariablesFromSymbolicData(items, true);
        }

        /// <summary>
        /// Shared by the variable dialog and AddSystemVariables; the flag is copied onto each
        /// created item as DrawMissingData.
        /// </summary>
        internal void AddVariablesFromSymbolicData(System.Collections.IList items, bool drawMissingUpdates)
        {
            // Only an exactly full list is refused up front; otherwise the factory decides how
            // many items still fit.
            if (ConfiguredObjects.Count == MaxNumberElements)
            {
                MessageBox.Show(string.Format(Strings.STR_MSG_SIGNAL_LIMIT_REACHED, MaxNumberElements), Strings.STR_WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var limitExceeded = false;
            // The factory returns the items it created and sets limitExceeded when the limit
            // stopped it from creating more; for example with 62 configured and 5 selected, some
            // may come back and the flag is set.
            var signals = ConfiguredEventFactory.CreateVariables(items, mStateMonitor.Application.ConfiguredEventFactory, mStateMonitor, ref limitExceeded, this);

            // Nothing created and no limit hit means nothing changed, so the configuration is not
            // marked dirty.
            if (signals.Count == 0 && !(limitExceeded))
                return;

            if (signals.Count > 0)
            {
                foreach (var pair in signals)
                {
                    // Applied before adding, so the buffer and view see the final setting when the
                    // items arrive.
                    pair.Key.DrawMissingData = drawMissingUpdates;
                }

                AddVariables(signals);
            }

            // A partial add still keeps the items that fit; the warning follows them.
            if (limitExceeded)
            {
                MessageBox.Show(string.Format(Strings.STR_MSG_SIGNAL_LIMIT_REACHED, MaxNumberElements), Strings.STR_WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }


            // Reached whenever items were added or the limit was hit, even if that added nothing.
            mStateMonitor.SetConfigurationDirty();
            return;
        }

        /// <summary>
        /// Same dialog flow as AddVariables, restricted to signal-like symbols, with predefined and
        /// bus statistics signals made visible.
        /// </summary>
        internal void AddSignals()
        {
            // show communication elements selection menu
            var dlg = mStateMonitor.Application.GetSymbolSelectionDialog() as SymbolSelectionDialog;
            if (null == dlg)
                return;

            // Five symbol kinds are allowed: signals, signal groups, raw signals, predefined
            // signals and message bus statistics signals.
            dlg.SelectableSymbolTypes = (Vector.SymbolSelection.Controls.SymbolTypes)(ConversionFunctions.SymbolTypes.Signal | ConversionFunctions.SymbolTypes.SignalGroup | ConversionFunctions.SymbolTypes.SignalRaw | ConversionFunctions.SymbolTypes.PredefinedSignal | ConversionFunctions.SymbolTypes.MessageBusStatisticsSignal);
            dlg.Options.MultiSelect = true;
            dlg.Options.ShowPredefinedSignals = true;
            dlg.Options.ShowBusStatisticSignals = true;
            dlg.DialogApplied += SignalSelectionDialog_DialogApplied;
            var result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                OnSelectedSignalsApplied(dlg.SelectedItems);
            }

            dlg.DialogApplied -= SignalSelectionDialog_DialogApplied;
            return;
        }

        /// <summary>
        /// Adds the dialog's current selection without closing it.
        /// </summary>
        private void SignalSelectionDialog_DialogApplied(object sender, DialogAppliedEventArgs e)
        {
            var dlg = sender as SymbolSelectionDialog;
            if (null == dlg)
                return;

            OnSelectedSignalsApplied(dlg.SelectedItems);
        }

        /// <summary>
        /// Same limit handling as AddVariablesFromSymbolicData, but DrawMissingData is left as the
        /// factory set it.
        /// </summary>
        private void OnSelectedSignalsApplied(System.Collections.IList items)
        {
            if (ConfiguredObjects.Count == MaxNumberElements)
            {
                MessageBox.Show(string.Format(Strings.STR_MSG_SIGNAL_LIMIT_REACHED, MaxNumberElements), Strings.STR_WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var limitExceeded = false;
            // Signals go through CreateSignals and AddSignals, appended at the end of the list.
            var signals = ConfiguredEventFactory.CreateSignals(items, mStateMonitor.Application.ConfiguredEventFactory, mStateMonitor, ref limitExceeded, this);

            if (signals.Count == 0 && !(limitExceeded))
                return;

            if (signals.Count > 0)
            {
                AddSignals(signals);
            }

            if (limitExceeded)
            {
                MessageBox.Show(string.Format(Strings.STR_MSG_SIGNAL_LIMIT_REACHED, MaxNumberElements), Strings.STR_WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }


            mStateMonitor.SetConfigurationDirty();
            return;

        }

        /// <summary>
        /// Same dialog flow, limited to messages on CAN buses.
        /// </summary>
        internal void AddSymbolicMessages()
        {
            // show communication elements selection menu
            var dlg = mStateMonitor.Application.GetSymbolSelectionDialog() as SymbolSelectionDialog;
            if (null == dlg)
                return;

            dlg.SelectableSymbolTypes = (Vector.SymbolSelection.Controls.SymbolTypes)(ConversionFunctions.SymbolTypes.Message);
            dlg.Options.MultiSelect = true;
            dlg.Options.VisibleBusTypes = Vector.SymbolSelection.Controls.BusTypes.CAN;
            dlg.DialogApplied += MessagesSelectionDialog_DialogApplied;
            var result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                OnSelectedMessagesApplied(dlg.SelectedItems);
            }

            dlg.DialogApplied -= MessagesSelectionDialog_DialogApplied;
            return;
        }

        /// <summary>
        /// Adds the dialog's current selection without closing it.
        /// </summary>
        private void MessagesSelectionDialog_DialogApplied(object sender, DialogAppliedEventArgs e)
        {
            var dlg = sender as SymbolSelectionDialog;
            if (null == dlg)
                return;

            OnSelectedMessagesApplied(dlg.SelectedItems);
        }

        /// <summary>
        /// Messages are built by CreateCANFramesSymbolic and prepared through CreateItems, then
        /// appended.
        /// </summary>
        private void OnSelectedMessagesApplied(System.Collections.IList items)
        {
            if (ConfiguredObjects.Count == MaxNumberElements)
            {
                MessageBox.Show(string.Format(Strings.STR_MSG_SIGNAL_LIMIT_REACHED, MaxNumberElements), Strings.STR_WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var limitExceeded = false;
            var messages = ConfiguredEventFactory.CreateCANFramesSymbolic(items, mStateMonitor.Application.ConfiguredEventFactory, mStateMonitor, ref limitExceeded, this);

            if (messages.Count == 0 && !(limitExceeded))
                return;

            if (messages.Count > 0)
            {
                ConfiguredObjects.AddItems(CreateItems(messages));
            }

            if (limitExceeded)
            {
                MessageBox.Show(string.Format(Strings.STR_MSG_SIGNAL_LIMIT_REACHED, MaxNumberElements), Strings.STR_WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }


            mStateMonitor.SetConfigurationDirty();
            return;

        }

        /// <summary>
        /// Adds one raw frame range from a separate dialog that supplies id, channel and count;
        /// there is no limitExceeded here, so only the full-list check above guards the limit.
        /// </summary>
        internal void AddRawMessage()
        {
            if (ConfiguredObjects.Count == MaxNumberElements)
            {
                MessageBox.Show(string.Format(Strings.STR_MSG_SIGNAL_LIMIT_REACHED, MaxNumberElements), Strings.STR_WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            uint id;
            uint count;
            uint channel;
            // On false nothing is added and nothing is marked dirty.
            var result = RawMessageConfigurationDlg.ConfigureRawMessages(mStateMonitor, out id, out channel, out count);
            if (result)
            {
                var message = ConfiguredEventFactory.CreateCANFrameRange(id, channel, count, mStateMonitor.Application.ConfiguredEventFactory, mStateMonitor);
                // The configuration is marked dirty only when the factory actually produced an
                // item.
                if (null != message)
                {
                    ConfiguredObjects.AddItems(CreateItems(new List<IMonitoredSignal> { message }));
                    mStateMonitor.SetConfigurationDirty();
                }
            }
        }

        /// <summary>
        /// Same dialog flow for modules (ECUs) on CAN buses only.
        /// </summary>
        internal void AddECUs()
        {
            // show communication elements selection menu
            var dlg = mStateMonitor.Application.GetSymbolSelectionDialog() as SymbolSelectionDialog;
            if (null == dlg)
                return;

            dlg.SelectableSymbolTypes = (Vector.SymbolSelection.Controls.SymbolTypes)(ConversionFunctions.SymbolTypes.Module);
            dlg.Options.MultiSelect = true;
            dlg.Options.VisibleBusTypes = Vector.SymbolSelection.Controls.BusTypes.CAN;
            dlg.DialogApplied += ECUsSelectionDialog_DialogApplied;
            var result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                OnSelectedECUsApplied(dlg.SelectedItems);
            }
            dlg.DialogApplied -= ECUsSelectionDialog_DialogApplied;
            return;
        }

        /// <summary>
        /// Adds the dialog's current selection without closing it.
        /// </summary>
        private void ECUsSelectionDialog_DialogApplied(object sender, DialogAppliedEventArgs e)
        {
            var dlg = sender as SymbolSelectionDialog;
            if (null == dlg)
                return;

            OnSelectedECUsApplied(dlg.SelectedItems);
        }

        /// <summary>
        /// Items come from CreateECUs and pass through CreateItems like messages.
        /// </summary>
        private void OnSelectedECUsApplied(System.Collections.IList items)
        {
            if (ConfiguredObjects.Count == MaxNumberElements)
            {
                MessageBox.Show(string.Format(Strings.STR_MSG_SIGNAL_LIMIT_REACHED, MaxNumberElements), Strings.STR_WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var limitExceeded = false;
            var messages = ConfiguredEventFactory.CreateECUs(items, mStateMonitor.Application.ConfiguredEventFactory, mStateMonitor, ref limitExceeded, this);

            if (messages.Count == 0 && !(limitExceeded))
                return;

            if (messages.Count > 0)
            {
                ConfiguredObjects.AddItems(CreateItems(messages));
            }

            if (limitExceeded)
            {
                MessageBox.Show(string.Format(Strings.STR_MSG_SIGNAL_LIMIT_REACHED, MaxNumberElements), Strings.STR_WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }


            mStateMonitor.SetConfigurationDirty();
            return;
        }

        /// <summary>
        /// Adds one network item for the channel chosen in the network dialog; only the full-list
        /// check guards the limit.
        /// </summary>
        internal void AddNetwork()
        {
            if (ConfiguredObjects.Count == MaxNumberElements)
            {
                MessageBox.Show(string.Format(Strings.STR_MSG_SIGNAL_LIMIT_REACHED, MaxNumberElements), Strings.STR_WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            uint channel;
            var result = NetworkConfigurationDlg.ConfigureNetwork(mStateMonitor, out channel);
            if (result)
            {
                // A null result from the factory leaves the configuration unchanged.
                var message = ConfiguredEventFactory.CreateNetwork(mStateMonitor.Application.ConfiguredEventFactory, channel, mStateMonitor);
                if (null != message)
                {
                    ConfiguredObjects.AddItems(CreateItems(new List<IMonitoredSignal> { message }));
                    mStateMonitor.SetConfigurationDirty();
                }
            }
        }

        /// <summary>
        /// Same dialog flow, limited to diagnosis statistics and tester-present signals.
        /// </summary>
        internal void AddDiagnosticParameters()
        {
            // show communication elements selection menu
            // The values for supported symbol types can be found in the CANalyzer/CANoe ConversionFunctions.vb.
            var dlg = mStateMonitor.Application.GetSymbolSelectionDialog() as SymbolSelectionDialog;
            if (null == dlg)
                return;

            dlg.SelectableSymbolTypes = (Vector.SymbolSelection.Controls.SymbolTypes)(ConversionFunctions.SymbolTypes.DiagnosisStatisticsSignal
                                                                                    | ConversionFunctions.SymbolTypes.DiagnosisTesterPresentSignal);
            dlg.Options.MultiSelect = true;
            dlg.DialogApplied += DiagParametersSelectionDialog_DialogApplied;
            var result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                OnSelectedDiagnosticParametersApplied(dlg.SelectedItems);
            }

            dlg.DialogApplied -= DiagParametersSelectionDialog_DialogApplied;
            return;
        }

        /// <summary>
        /// Adds the dialog's current selection without closing it.
        /// </summary>
        private void DiagParametersSelectionDialog_DialogApplied(object sender, DialogAppliedEventArgs e)
        {
            var dlg = sender as SymbolSelectionDialog;
            if (null == dlg)
                return;

            OnSelectedDiagnosticParametersApplied(dlg.SelectedItems);
        }

        /// <summary>
        /// Built with the signal factory; adding through
        /// ConfiguredObjects.AddItems(CreateSignals(...)) gives the same result as AddSignals.
        /// </summary>
        private void OnSelectedDiagnosticParametersApplied(System.Collections.IList items)
        {
            if (ConfiguredObjects.Count == MaxNumberElements)
            {
                MessageBox.Show(string.Format(Strings.STR_MSG_SIGNAL_LIMIT_REACHED, MaxNumberElements), Strings.STR_WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var limitExceeded = false;
            var signals = ConfiguredEventFactory.CreateSignals(items, mStateMonitor.Application.ConfiguredEventFactory, mStateMonitor, ref limitExceeded, this);

            if (signals.Count == 0 && !(limitExceeded))
                return;

            if (signals.Count > 0)
            {
                ConfiguredObjects.AddItems(CreateSignals(signals));
            }

            if (limitExceeded)
            {
                MessageBox.Show(string.Format(Strings.STR_MSG_SIGNAL_LIMIT_REACHED, MaxNumberElements), Strings.STR_WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            mStateMonitor.SetConfigurationDirty();
            return;
        }

        /// <summary>
        /// Variant of CreateSignals for a plain list: input order kept, new SimpleTrigger per item,
        /// buffer registration before the caller adds the array.
        /// </summary>
        private IEnumerable<IMonitoredSignal> CreateItems(List<IMonitoredSignal> messages)
        {
            IMonitoredSignal[] result = new IMonitoredSignal[messages.Count];
            int i = 0;
            foreach (var message in messages)
            {
                // overwrite simple trigger: add trigger signal to all items
                var st = new SimpleTrigger(message, TriggerManager);
                message.SimpleTrigger = st;

                result[i++] = message;

                // insert into data buffer
                mBuffer.AddConfiguredItem(message);
            }

            // An empty list gives an empty array, and AddItems then receives nothing.
            return result;
        }

        /// <summary>
        /// Remove specified items
        /// </summary>
        /// <param name="signals">List of items that should be removed</param>
        internal void Remove(List<IMonitoredSignal> signals)
        {
            // remove all items from data buffer
            foreach (var signal in signals)
                mBuffer.RemoveConfiguredItem(signal);

            // remove them from the list
            ConfiguredObjects.Remove(signals);

            // Items are disposed only after leaving both the buffer and the collection; the
            // collection removal raises CollectionChanged, which resets the trigger marker if its
            // owner was among them.
            foreach (var signal in signals)
            {
                signal.Dispose();
            }

            // Marked dirty even when the list passed in was empty.
            mStateMonitor.SetConfigurationDirty();
        }

        #region IDisposable Members

        /// <summary>
        /// Standard dispose pattern; the finalizer below calls Dispose(false).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer no longer runs.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// With disposing false (the finalizer path) no managed part is touched and only the flag
        /// is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // dispose managed resources

                    UnRegisterEventHandler();

                    // The view is released before the buffer and collections that it may display.
                    if(mMainControl != null)
                    {
                        mMainControl.Dispose();
                        mMainControl = null;
                    }

                    // No null check here, so this relies on TriggerMarker having been created in
                    // the constructor.
                    TriggerMarker.Reset();
                    TriggerMarker = null;

                    if (mBuffer != null)
                    {
                        mBuffer.Dispose();
                        mBuffer = null;
                    }

                    if (ConfiguredObjects != null)
                    {
                        ConfiguredObjects.Dispose();
                        ConfiguredObjects = null;
                    }

                    if (TriggerManager != null)
                    {
                        TriggerManager.Dispose();
                        TriggerManager = null;
                    }

                    // Disposed, but unlike the other parts the property keeps its reference.
                    if (TimeService != null)
                    {
                        TimeService.Dispose();
                    }

                    if (GlobalMarkerManager != null)
                    {
                        GlobalMarkerManager.Dispose();
                        GlobalMarkerManager = null;
                    }
                }

                // Set on both paths, so the finalizer and later Dispose calls do nothing more.
                _disposed = true;
            }
        }

        /// <summary>
        /// Runs only if Dispose was never called, and releases nothing managed.
        /// </summary>
        ~StateMonitorComponent()
        {
            // finalizer (destructor) is called by the GC
            Dispose(false);
        }

        #endregion

        /// <summary>
        /// Get the current simulation time of the base component
        /// </summary>
        /// <returns>Current simulation time in ns</returns>
        public long GetCurrentSimTime()
        {
            // Returns TimeService.MeasurementTime in ns as last set: seeded at start, fixed at
            // stop, 0 after clearing.
            return TimeService.MeasurementTime;
        }

        /// <summary>
        /// Relays the request as SelectLower; nothing happens without subscribers.
        /// </summary>
        internal void DoSelectLower()
        {
            if (SelectLower != null)
            {
                SelectLower(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Relays the request as SelectUpper; nothing happens without subscribers.
        /// </summary>
        internal void DoSelectUpper()
        {
            if (SelectUpper != null)
            {
                SelectUpper(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only raises DeleteSelected; the actual removal is left to whoever handles the event.
        /// </summary>
        internal void DeleteSelectedSignal()
        {
            if (DeleteSelected != null)
            {
                DeleteSelected(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Maps row indexes to configured items, then each to its symbolic data; output order
        /// follows the index array, so [2, 0] gives item 2's data first, and an empty array gives
        /// an empty list.
        /// </summary>
        internal List<SymbolSelectionItem> CreateSymbolSelectionSet(int[] selectedRaws)
        {
            List<IMonitoredSignal> configuredSignals = new List<IMonitoredSignal>(selectedRaws.Length);
            for (int i = 0; i < selectedRaws.Length; ++i)
            {
                // Indexes address ConfiguredObjects directly, so they must be valid positions in
                // it.
                configuredSignals.Add(ConfiguredObjects[selectedRaws[i]]);
            }

            List<SymbolSelectionItem> symbolSelectionSet = new List<SymbolSelectionItem>();
            foreach (IMonitoredSignal signal in configuredSignals)
            {
                // One symbol entry per selected row, taken from the item's configured value
                // object.
                symbolSelectionSet.Add(signal.ConfiguredValueObject.GetSymbolicData());
            }

            return symbolSelectionSet;
        }

        /// <summary>
        /// Raises ForcedUpdate so subscribers redraw even when no new data arrived.
        /// </summary>
        internal void ForceViewUpdate()
        {
            // trigger update by event
            if (ForcedUpdate != null)
            {
                ForcedUpdate(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Markers can be placed only on the real view and when the display is not following live
        /// data, that is when the measurement is stopped or paused.
        /// </summary>
        internal bool MarkerCreationAllowed
        {
            get 
            {
                return MainControlInitialized && !RunningMode;
            }
        }

        /// <summary>
        /// True only while the host measurement runs unpaused.
        /// </summary>
        internal bool RunningMode
        {
            get { return mStateMonitor.MeasurementRunning && !Paused; }
        }

        /// <summary>
        /// Centres the current visible span on the marker time: with a span of 10,000,000 ns and a
        /// marker at 50,000,000 ns the range becomes 45,000,000 to 55,000,000; integer halving
        /// rounds odd spans down.
        /// </summary>
        internal void DisplayMarker(JaldaNex.GlobalMarkers.IMarker m)
        {
            MainControl mc = mMainControl as MainControl;
            long rangeNS = LayoutManager.DisplayedTimeRangeNS;
            mc.DisplayRange(m.Time - rangeNS / 2, m.Time + rangeNS / 2);
            // The marker is highlighted after the range is set, so it is already in view.
            GlobalMarkerManager.HighlightMarker(m);
        }

        /// <summary>
        /// Gives callers the same host reference this component uses.
        /// </summary>
        public IStateMonitor GetStateMonitor()
        {
            return mStateMonitor;
        }

        /// <summary>
        /// While running and paused, the end stays at the time captured on pausing; in every other
        /// case it is the current measurement time.
        /// </summary>
        public long GetMeasurementEndTime()
        {
            if (mStateMonitor.MeasurementRunning && Paused)
            {
                return PausedTime;
            }

            return GetCurrentSimTime();
        }

        /// <summary>
        /// Turns each path into a system-variable selection item and adds them through the same
        /// route as dialog variables, but without drawing missing updates.
        /// </summary>
        internal void AddSystemVariables(IList<string> pathList)
        {
            // An empty list returns before anything is built, so no limit message and no dirty
            // marking.
            if(pathList.Count == 0)
            {
                return;
            }

            List<SymbolSelectionItem> symbolicItems = new List<SymbolSelectionItem>();

            foreach(string path in pathList)
            {
                SymbolSelectionItem symbolicItem = new SymbolSelectionItem();
                symbolicItem.BusType = BusType.Other;
                symbolicItem.ItemType = SymbolItemType.SystemVariable;
                // The first two characters of each path are dropped, for example "XYName" becomes
                // "Name", and that string fills Name, FullName and DatabaseName; a path shorter
                // than two characters makes string.Remove throw ArgumentOutOfRangeException.
                symbolicItem.Name = path.Remove(0, 2);
                symbolicItem.FullName = path.Remove(0, 2);
                symbolicItem.DatabaseName = path.Remove(0, 2);
                // Every entry is added with the integer variable type.
                symbolicItem.VariableType = SymbolVariableType.Integer;
                symbolicItems.Add(symbolicItem);
            }

            // Goes through the same limit check, partial add and dirty marking as the dialog path.
            this.AddVariablesFromSymbolicData(symbolicItems, false);
        }
    }
}
