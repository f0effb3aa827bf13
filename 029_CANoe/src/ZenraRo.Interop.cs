/*
 * Connects .NET delegates to COM connection-point events of an object that implements
 * IConnectionPointContainer. Each event provider keeps that container. In Init it finds one
 * connection point by a fixed interface GUID, and all of the provider's events share that point
 * and one list of sink helpers. An add creates a helper, advises it, stores the cookie and handler
 * in it and lists it; the helper then forwards COM callbacks to that delegate. A remove unadvises
 * the first helper whose delegate equals the handler and releases the point when none is left, so
 * a later add runs Init again. Add, remove and Cleanup all lock the provider instance.
 */
namespace CANoe {
    internal sealed partial class _IMeasurementSetupEvents_EventProvider : _IMeasurementSetupEvents_Event, global::System.IDisposable {
        /// <summary>
        /// Kept for the provider's whole lifetime, so Init can look up the connection point again
        /// after an earlier one was released.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Sink helpers in the order they were advised; it is null whenever m_ConnectionPoint is
        /// null.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the GUID below and starts an empty helper list.
        /// Calling it while a point is already held would overwrite both fields and drop the
        /// earlier helpers from the list.
        /// </summary>
        private void Init() {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            global::System.Guid tempGuid;
// The Guid byte-array constructor reads the first three groups little-endian, so these 16 bytes
// must stay in exactly this order to name the same interface.
tempGuid = new System.Guid(new byte[] {
27,
24,
70,
72,
2,
69,
211,
17,
133,
57,
0,
16,
90,
62,
1,
123});
            // ComTypes declares FindConnectionPoint without PreserveSig, so a failure HRESULT such
            // as an unsupported interface surfaces as an exception, thrown before either field
            // below is assigned.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = tempConnectionPoint;
this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// connectionPointContainer must implement IConnectionPointContainer, or the cast throws InvalidCastException
        /// here rather than at the first subscription.
        /// </summary>
        public _IMeasurementSetupEvents_EventProvider(object connectionPointContainer) {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
        }
        
        /// <summary>
        /// Finalization is suppressed only after Cleanup has run, because by then the wrapper has
        /// been released and the finalizer would find nothing to do.
        /// </summary>
        public void Dispose() {
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Reached only when Dispose was never called. It runs on the finalizer thread, where
        /// Cleanup's catch-all keeps COM exceptions from escaping.
        /// </summary>
        ~_IMeasurementSetupEvents_EventProvider() {
            this.Cleanup();
        }

        /// <summary>
        /// Unadvises every sink still listed and releases the connection point; Dispose and the
        /// finalizer both end here.
        /// </summary>
        private void Cleanup() {
            // This is the same monitor that lock(this) takes, so a cleanup cannot interleave with
            // a subscription change made under that lock.
            System.Threading.Monitor.Enter(this);
            try {
                // A provider that never obtained a point, or was already cleaned up, skips the
                // release, so calling Dispose twice does nothing the second time.
                if (this.m_ConnectionPoint != null) {
                    // ReleaseComObject decrements the runtime callable wrapper's reference count.
                    // The field is nulled right after so that no later call reaches the released
                    // wrapper.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception) {
            }
            finally {
                // Exit runs in finally so that it always pairs with the Enter above, even after
                // the catch has discarded an exception from the release.
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    internal sealed partial class _ISimulationSetupEvents_EventProvider : _ISimulationSetupEvents_Event, global::System.IDisposable {
        /// <summary>
        /// The container cast from the constructor argument; Init queries it for the connection
        /// point.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Null until Init runs and again after Cleanup, matching m_ConnectionPoint.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Finds the connection point and creates a fresh empty list. Both fields are replaced at
        /// once, so the list always belongs to the point currently held.
        /// </summary>
        private void Init() {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            global::System.Guid tempGuid;
// Keep these 16 bytes in this order; the Guid constructor interprets them positionally, and any
// change names a different source interface.
tempGuid = new System.Guid(new byte[] {
225,
118,
47,
158,
57,
210,
211,
17,
133,
230,
0,
16,
90,
62,
1,
123});
            // An exception here leaves m_ConnectionPoint unchanged, because the assignment below
            // runs only after FindConnectionPoint returns.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = tempConnectionPoint;
this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Stores the container only; no COM call is made until a connection point is first needed.
        /// </summary>
        public _ISimulationSetupEvents_EventProvider(object connectionPointContainer) {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
        }
        
        /// <summary>
        /// Dispose goes through the same locked Cleanup as the finalizer, then tells the GC that
        /// finalization is no longer needed.
        /// </summary>
        public void Dispose() {
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer path, used when Dispose is skipped.
        /// </summary>
        ~_ISimulationSetupEvents_EventProvider() {
            this.Cleanup();
        }

        /// <summary>
        /// Unadvises every sink still listed and releases the connection point; Dispose and the
        /// finalizer both end here.
        /// </summary>
        private void Cleanup() {
            // Monitor.Enter(this) pairs with the Exit in finally below, whatever happens inside
            // the try.
            System.Threading.Monitor.Enter(this);
            try {
                // The null check makes repeated cleanup a no-op once the point has been released.
                if (this.m_ConnectionPoint != null) {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception) {
            }
            finally {
                // Releases the monitor after both success and a swallowed exception.
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    /// <summary>
    /// Implements the COM source interface that the connection point calls into.
    /// ClassInterfaceType.None exposes only that interface, and FHidden marks the type hidden in a
    /// type library. The provider fills in at most one delegate per instance.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IApplicationSocketEvents_SinkHelper : _IApplicationSocketEvents {
        /// <summary>
        /// Set by add_OnBusRegistry only; for a helper made by add_OnFBlockList it stays null, so
        /// bus-registry callbacks to that helper are ignored.
        /// </summary>
        public _IApplicationSocketEvents_OnBusRegistryEventHandler m_OnBusRegistryDelegate;
        
        public _IApplicationSocketEvents_OnFBlockListEventHandler m_OnFBlockListDelegate;
        
        /// <summary>
        /// The cookie from Advise, which the provider passes back to Unadvise. It stays 0 until
        /// Advise returns.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The COM source calls this when the event fires. The null check also drops an event that
        /// arrives after Advise but before the provider stores the delegate.
        /// </summary>
        public void OnBusRegistry(int A_1, int A_2, object A_3) {
            if ((this.m_OnBusRegistryDelegate != null)) {
                this.m_OnBusRegistryDelegate(A_1, A_2, A_3);
            }
        }
        
        /// <summary>
        /// Forwards the three arguments unchanged; it returns without doing anything when this
        /// helper was made for the other event.
        /// </summary>
        public void OnFBlockList(int A_1, int A_2, object A_3) {
            if ((this.m_OnFBlockListDelegate != null)) {
                this.m_OnFBlockListDelegate(A_1, A_2, A_3);
            }
        }
        
        /// <summary>
        /// Internal, so only this assembly creates helpers; the provider sets the cookie and one
        /// delegate after construction.
        /// </summary>
        internal _IApplicationSocketEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnBusRegistryDelegate = null;
            this.m_OnFBlockListDelegate = null;
        }
    }
    
    internal sealed partial class _IApplicationSocketEvents_EventProvider : _IApplicationSocketEvents_Event, global::System.IDisposable {
        /// <summary>
        /// The object given to the constructor; Init asks it for the connection point on the first
        /// add and again after every full release.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One helper per add call; the two events of this provider share this list.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Shared by both events; it is released only when the list becomes empty or Cleanup runs.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Called under lock(this) from the add methods, and only when m_ConnectionPoint is null,
        /// so it never overwrites a live list.
        /// </summary>
        private void Init() {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            global::System.Guid tempGuid;
// Passed positionally to the Guid byte-array constructor; the byte order must not change.
tempGuid = new System.Guid(new byte[] {
246,
43,
213,
58,
10,
128,
207,
69,
134,
126,
215,
174,
119,
227,
47,
8});
            // A failure HRESULT becomes an exception here, which propagates out of the add method
            // and leaves nothing subscribed.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = tempConnectionPoint;
this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each call advises a separate sink. Adding the same handler twice gives two helpers and
        /// two invocations per event, and each one needs its own remove.
        /// </summary>
        public void add_OnBusRegistry(_IApplicationSocketEvents_OnBusRegistryEventHandler handler) {
            lock (this) {
                // Lazy setup: the first add, or the first add after the last remove released the
                // point, finds the connection point again.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
_IApplicationSocketEvents_SinkHelper tempSinkHelper = new _IApplicationSocketEvents_SinkHelper();
int tempCookie = 0;
// Advise runs before the helper is listed. If it throws, the list is unchanged and the handler is
// not registered.
this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
tempSinkHelper.m_dwCookie = tempCookie;
// The delegate is set only after Advise has returned, which is why OnBusRegistry checks it for
// null.
tempSinkHelper.m_OnBusRegistryDelegate = handler;
this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        
        /// <summary>
        /// Removes at most one registration, the first helper whose delegate equals handler, where
        /// equality means the same target and method. A handler never added, or a call when nothing
        /// is registered, changes nothing.
        /// </summary>
        public void remove_OnBusRegistry(_IApplicationSocketEvents_OnBusRegistryEventHandler handler) {
            // Uses the same monitor as the add methods and Cleanup, so the index walk never sees a
            // list that is changing.
            lock (this) {
                // A null list means no point is held, because there was no add yet or the last
                // helper was already removed, so there is nothing to unadvise.
                if ((this.m_aEventSinkHelpers != null)) {
                    // This is the count before removal. The loop breaks right after RemoveAt, so
                    // the shifted indices are never read.
                    int helperCount = this.m_aEventSinkHelpers.Count;
int index = 0;
if (index < helperCount) {
    do {
        _IApplicationSocketEvents_SinkHelper tempSinkHelper = ((_IApplicationSocketEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
        // Helpers created for OnFBlockList carry a null bus-registry delegate and are passed over.
        if (((tempSinkHelper.m_OnBusRegistryDelegate != null) 
                    && tempSinkHelper.m_OnBusRegistryDelegate.Equals(handler))) {
            this.m_aEventSinkHelpers.RemoveAt(index);
            // The helper is already out of the list when Unadvise is called, so an exception here
            // still leaves it unlisted.
            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
            // A count of 1 before removal means the list is now empty. Example: with 1 helper, the
            // point is released and both fields are nulled, so the next add calls Init. With 3
            // helpers, 2 remain and the point stays.
            if ((helperCount <= 1)) {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
            break;
        }
        index = (index + 1);
    }
    while ((index < helperCount));
}
                }
            }
        }
        
        /// <summary>
        /// Shares the connection point and the list with OnBusRegistry, so helpers for both events
        /// count toward keeping the point alive.
        /// </summary>
        public void add_OnFBlockList(_IApplicationSocketEvents_OnFBlockListEventHandler handler) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
// A new helper per call, even for a handler already added, so each add has its own cookie.
_IApplicationSocketEvents_SinkHelper tempSinkHelper = new _IApplicationSocketEvents_SinkHelper();
int tempCookie = 0;
this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
tempSinkHelper.m_dwCookie = tempCookie;
tempSinkHelper.m_OnFBlockListDelegate = handler;
this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        
        /// <summary>
        /// Matches only helpers whose FBlockList delegate equals handler. The release check counts
        /// helpers of both events, so the point stays while any bus-registry helper remains.
        /// </summary>
        public void remove_OnFBlockList(_IApplicationSocketEvents_OnFBlockListEventHandler handler) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
int index = 0;
if (index < helperCount) {
    do {
        _IApplicationSocketEvents_SinkHelper tempSinkHelper = ((_IApplicationSocketEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
        if (((tempSinkHelper.m_OnFBlockListDelegate != null) 
                    && tempSinkHelper.m_OnFBlockListDelegate.Equals(handler))) {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
            // The release happens only when this was the only helper left of either event.
            if ((helperCount <= 1)) {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
            break;
        }
        index = (index + 1);
    }
    while ((index < helperCount));
}
                }
            }
        }
        
        /// <summary>
        /// Stores the container only; the connection point is not looked up until the first add.
        /// </summary>
        public _IApplicationSocketEvents_EventProvider(object connectionPointContainer) {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
        }
        
        /// <summary>
        /// Runs the locked Cleanup and then skips finalization for this instance.
        /// </summary>
        public void Dispose() {
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only if Dispose was not called first.
        /// </summary>
        ~_IApplicationSocketEvents_EventProvider() {
            this.Cleanup();
        }

        /// <summary>
        /// Unadvises every sink still listed and releases the connection point; Dispose and the
        /// finalizer both end here.
        /// </summary>
        private void Cleanup() {
            // Same monitor as lock(this) in the add and remove methods.
            System.Threading.Monitor.Enter(this);
            try {
                if (this.m_ConnectionPoint != null) {
                    // Every cookie still listed is unadvised before the point is released. An
                    // exception from any Unadvise ends the try before the release, and the catch
                    // discards it.
                    for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++) {
                        this.m_ConnectionPoint.Unadvise(((_IApplicationSocketEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                    }
                    // Released only after all the listed sinks have been unadvised.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception) {
            }
            finally {
                // Always pairs with the Enter above.
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    /// <summary>
    /// The sink object advised for this source interface; it forwards OnGenerated to the single
    /// delegate the provider stores after Advise.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _ITestConfigurationReportEvents_SinkHelper : _ITestConfigurationReportEvents {
        /// <summary>
        /// Null until add_OnGenerated stores it; callbacks that arrive before then are ignored.
        /// </summary>
        public _ITestConfigurationReportEvents_OnGeneratedEventHandler m_OnGeneratedDelegate;
        
        /// <summary>
        /// Set from Advise's out value and used by remove_OnGenerated and Cleanup to unadvise this
        /// sink.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Passes the success flag and both names through to the handler unchanged.
        /// </summary>
        public void OnGenerated(bool success, string sourceFullName, string generatedFullName) {
            if ((this.m_OnGeneratedDelegate != null)) {
                this.m_OnGeneratedDelegate(success, sourceFullName, generatedFullName);
            }
        }
        
        /// <summary>
        /// Internal construction only; the provider fills in the cookie and the delegate.
        /// </summary>
        internal _ITestConfigurationReportEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnGeneratedDelegate = null;
        }
    }
    
    internal sealed partial class _ITestConfigurationReportEvents_EventProvider : _ITestConfigurationReportEvents_Event, global::System.IDisposable {
        /// <summary>
        /// Kept so that Init can be run again after the last handler is removed.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One entry per add_OnGenerated call; null while no connection point is held.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Runs under the add method's lock when no point is held; it obtains the point and starts
        /// an empty list.
        /// </summary>
        private void Init() {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            global::System.Guid tempGuid;
// Byte order matters to the Guid constructor; keep the sequence as it is.
tempGuid = new System.Guid(new byte[] {
173,
97,
9,
132,
251,
21,
183,
69,
132,
147,
192,
172,
45,
229,
197,
211});
            // A container without this connection point makes the call throw, and the fields below
            // are left untouched.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = tempConnectionPoint;
this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Adds one registration per call; a duplicate handler is advised again and invoked once
        /// for each registration.
        /// </summary>
        public void add_OnGenerated(_ITestConfigurationReportEvents_OnGeneratedEventHandler handler) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
_ITestConfigurationReportEvents_SinkHelper tempSinkHelper = new _ITestConfigurationReportEvents_SinkHelper();
int tempCookie = 0;
// Advise returns the cookie that identifies this sink for later Unadvise calls.
this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
tempSinkHelper.m_dwCookie = tempCookie;
tempSinkHelper.m_OnGeneratedDelegate = handler;
this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        
        /// <summary>
        /// Removes the first registration whose delegate equals handler, unadvises it and, if it
        /// was the last, releases the point so a later add starts over.
        /// </summary>
        public void remove_OnGenerated(_ITestConfigurationReportEvents_OnGeneratedEventHandler handler) {
            lock (this) {
                // Nothing is registered when the list is null, so the call returns without change.
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
int index = 0;
if (index < helperCount) {
    do {
        _ITestConfigurationReportEvents_SinkHelper tempSinkHelper = ((_ITestConfigurationReportEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
        if (((tempSinkHelper.m_OnGeneratedDelegate != null) 
                    && tempSinkHelper.m_OnGeneratedDelegate.Equals(handler))) {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
            // helperCount is the size before RemoveAt, so 1 here means the list is now empty.
            if ((helperCount <= 1)) {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
            break;
        }
        index = (index + 1);
    }
    while ((index < helperCount));
}
                }
            }
        }
        
        /// <summary>
        /// The cast is the only work done; COM is first contacted in Init.
        /// </summary>
        public _ITestConfigurationReportEvents_EventProvider(object connectionPointContainer) {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
        }
        
        /// <summary>
        /// After Cleanup, finalization is suppressed because nothing is left to release.
        /// </summary>
        public void Dispose() {
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Used only when Dispose was skipped.
        /// </summary>
        ~_ITestConfigurationReportEvents_EventProvider() {
            this.Cleanup();
        }

        /// <summary>
        /// Unadvises every sink still listed and releases the connection point; Dispose and the
        /// finalizer both end here.
        /// </summary>
        private void Cleanup() {
            // Locks the same monitor as the add and remove methods.
            System.Threading.Monitor.Enter(this);
            try {
                if (this.m_ConnectionPoint != null) {
                    // The helpers are walked in the order they were added, and each cookie is
                    // unadvised.
                    for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++) {
                        this.m_ConnectionPoint.Unadvise(((_ITestConfigurationReportEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception) {
            }
            finally {
                // Runs whether the try completed or the catch discarded an exception.
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    /// <summary>
    /// Sink for variable events. Each instance serves either OnChange or OnChangeAndTime, depending
    /// on which add method created it; the other delegate stays null.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IVariableEvents_SinkHelper : _IVariableEvents {
        /// <summary>
        /// Set by add_OnChange after Advise; remove_OnChange compares against it.
        /// </summary>
        public _IVariableEvents_OnChangeEventHandler m_OnChangeDelegate;
        
        /// <summary>
        /// Set by add_OnChangeAndTime; remove_OnChangeAndTime compares against it.
        /// </summary>
        public _IVariableEvents_OnChangeAndTimeEventHandler m_OnChangeAndTimeDelegate;
        
        /// <summary>
        /// The Advise cookie used to unadvise this one sink.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Ignores the call when this helper was created for OnChangeAndTime, or before the
        /// delegate is stored.
        /// </summary>
        public void OnChange(object value) {
            if ((this.m_OnChangeDelegate != null)) {
                this.m_OnChangeDelegate(value);
            }
        }
        
        /// <summary>
        /// Forwards value, timeHigh and time unchanged to the delegate.
        /// </summary>
        public void OnChangeAndTime(object value, int timeHigh, int time) {
            if ((this.m_OnChangeAndTimeDelegate != null)) {
                this.m_OnChangeAndTimeDelegate(value, timeHigh, time);
            }
        }
        
        /// <summary>
        /// Only the provider in this assembly constructs helpers.
        /// </summary>
        internal _IVariableEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnChangeDelegate = null;
            this.m_OnChangeAndTimeDelegate = null;
        }
    }
    
    internal sealed partial class _IVariableEvents_EventProvider : _IVariableEvents_Event, global::System.IDisposable {
        /// <summary>
        /// The container passed in; it is queried again each time Init runs.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds the helpers for both change events; a helper of either kind keeps the point alive.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Called only while no point is held; it sets the point and a fresh list together.
        /// </summary>
        private void Init() {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            global::System.Guid tempGuid;
// Consumed positionally by the Guid constructor; do not reorder.
tempGuid = new System.Guid(new byte[] {
65,
15,
198,
106,
230,
40,
221,
71,
161,
114,
106,
163,
69,
70,
41,
116});
            // Throws on a failure HRESULT, so the subscribing add method fails before any helper
            // is created.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = tempConnectionPoint;
this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// One new helper per call, so the same handler added twice is called twice per change.
        /// </summary>
        public void add_OnChange(_IVariableEvents_OnChangeEventHandler handler) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
_IVariableEvents_SinkHelper tempSinkHelper = new _IVariableEvents_SinkHelper();
int tempCookie = 0;
// The helper is advised before it is listed; a failing Advise leaves the list unchanged.
this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
tempSinkHelper.m_dwCookie = tempCookie;
tempSinkHelper.m_OnChangeDelegate = handler;
this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        
        /// <summary>
        /// Only helpers whose change delegate equals handler match. Helpers for change-and-time are
        /// left alone even in the same list.
        /// </summary>
        public void remove_OnChange(_IVariableEvents_OnChangeEventHandler handler) {
            // Locks the same monitor as the add methods.
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    // The count before removal drives both the loop bound and the release test
                    // below.
                    int helperCount = this.m_aEventSinkHelpers.Count;
int index = 0;
if (index < helperCount) {
    do {
        _IVariableEvents_SinkHelper tempSinkHelper = ((_IVariableEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
        if (((tempSinkHelper.m_OnChangeDelegate != null) 
                    && tempSinkHelper.m_OnChangeDelegate.Equals(handler))) {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
            // Example: one OnChange helper and one OnChangeAndTime helper give helperCount 2, so
            // removing the OnChange one keeps the point for the other.
            if ((helperCount <= 1)) {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
            break;
        }
        index = (index + 1);
    }
    while ((index < helperCount));
}
                }
            }
        }
        
        /// <summary>
        /// Shares the point and the list with OnChange; each call advises a separate helper.
        /// </summary>
        public void add_OnChangeAndTime(_IVariableEvents_OnChangeAndTimeEventHandler handler) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
_IVariableEvents_SinkHelper tempSinkHelper = new _IVariableEvents_SinkHelper();
int tempCookie = 0;
this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
tempSinkHelper.m_dwCookie = tempCookie;
tempSinkHelper.m_OnChangeAndTimeDelegate = handler;
this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        
        /// <summary>
        /// Matches only the change-and-time delegate and removes at most one helper. Change-only
        /// helpers are skipped.
        /// </summary>
        public void remove_OnChangeAndTime(_IVariableEvents_OnChangeAndTimeEventHandler handler) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
int index = 0;
if (index < helperCount) {
    do {
        _IVariableEvents_SinkHelper tempSinkHelper = ((_IVariableEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
        if (((tempSinkHelper.m_OnChangeAndTimeDelegate != null) 
                    && tempSinkHelper.m_OnChangeAndTimeDelegate.Equals(handler))) {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
            // This is true only when the removed helper was the sole entry of either kind.
            if ((helperCount <= 1)) {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
            break;
        }
        index = (index + 1);
    }
    while ((index < helperCount));
}
                }
            }
        }
        
        /// <summary>
        /// Stores the container; nothing is advised until an add runs.
        /// </summary>
        public _IVariableEvents_EventProvider(object connectionPointContainer) {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
        }
        
        /// <summary>
        /// Runs the locked Cleanup and then drops the finalizer call.
        /// </summary>
        public void Dispose() {
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Finalizer path for providers that were never disposed.
        /// </summary>
        ~_IVariableEvents_EventProvider() {
            this.Cleanup();
        }

        /// <summary>
        /// Unadvises every sink still listed and releases the connection point; Dispose and the
        /// finalizer both end here.
        /// </summary>
        private void Cleanup() {
            // Same monitor as lock(this) in the add and remove methods.
            System.Threading.Monitor.Enter(this);
            try {
                if (this.m_ConnectionPoint != null) {
                    // Each remaining helper of both kinds is unadvised in list order before the
                    // release.
                    for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++) {
                        this.m_ConnectionPoint.Unadvise(((_IVariableEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception) {
            }
            finally {
                // Always releases the monitor taken above.
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    internal sealed partial class _IGeneralSetupEvents_EventProvider : _IGeneralSetupEvents_Event, global::System.IDisposable {
        /// <summary>
        /// The container from the constructor, used by Init.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Set with the point in Init and cleared with it in Cleanup.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Finds the connection point for the GUID below and starts an empty helper list.
        /// </summary>
        private void Init() {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            global::System.Guid tempGuid;
// The Guid constructor reads these bytes by position; keep their order.
tempGuid = new System.Guid(new byte[] {
24,
24,
70,
72,
2,
69,
211,
17,
133,
57,
0,
16,
90,
62,
1,
123});
            // A failure HRESULT is raised as an exception before any field changes.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = tempConnectionPoint;
this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// The cast to IConnectionPointContainer is the only work done here.
        /// </summary>
        public _IGeneralSetupEvents_EventProvider(object connectionPointContainer) {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
        }
        
        /// <summary>
        /// Cleanup first, then finalization is suppressed.
        /// </summary>
        public void Dispose() {
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only when Dispose was not called.
        /// </summary>
        ~_IGeneralSetupEvents_EventProvider() {
            this.Cleanup();
        }

        /// <summary>
        /// Unadvises every sink still listed and releases the connection point; Dispose and the
        /// finalizer both end here.
        /// </summary>
        private void Cleanup() {
            // Takes the monitor on this, matching the Exit in finally.
            System.Threading.Monitor.Enter(this);
            try {
                // Only a held point is released; a second call finds null and does nothing.
                if (this.m_ConnectionPoint != null) {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception) {
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    /// <summary>
    /// Sink for application events. The provider sets either the open or the quit delegate on each
    /// instance and advises the instance once.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IApplicationEvents_SinkHelper : _IApplicationEvents {
        /// <summary>
        /// Stored by add_OnOpen after Advise returns; null on helpers created for OnQuit.
        /// </summary>
        public _IApplicationEvents_OnOpenEventHandler m_OnOpenDelegate;
        
        /// <summary>
        /// Stored by add_OnQuit; null on helpers created for OnOpen.
        /// </summary>
        public _IApplicationEvents_OnQuitEventHandler m_OnQuitDelegate;
        
        /// <summary>
        /// The cookie from Advise, later given to Unadvise by remove or Cleanup.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Passes fullName through, or does nothing when no open delegate is set.
        /// </summary>
        public void OnOpen(string fullName) {
            if ((this.m_OnOpenDelegate != null)) {
                this.m_OnOpenDelegate(fullName);
            }
        }
        
        /// <summary>
        /// Takes no arguments and does nothing unless a quit delegate is set.
        /// </summary>
        public void OnQuit() {
            if ((this.m_OnQuitDelegate != null)) {
                this.m_OnQuitDelegate();
            }
        }
        
        /// <summary>
        /// Internal; the provider fills in the cookie and one delegate.
        /// </summary>
        internal _IApplicationEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnOpenDelegate = null;
            this.m_OnQuitDelegate = null;
        }
    }
    
    internal sealed partial class _IApplicationEvents_EventProvider : _IApplicationEvents_Event, global::System.IDisposable {
        /// <summary>
        /// Kept so that Init can find the point again after the last handler is removed.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Called from the add methods under lock(this) only while no point is held.
        /// </summary>
        private void Init() {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            global::System.Guid tempGuid;
// Positional bytes for the Guid constructor; their order must stay as is.
tempGuid = new System.Guid(new byte[] {
180,
111,
134,
205,
191,
68,
211,
17,
133,
56,
0,
16,
90,
62,
1,
123});
            // Raises an exception if the container has no such connection point, leaving the
            // fields unchanged.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = tempConnectionPoint;
this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Every call adds a separate registration, even for a handler already added.
        /// </summary>
        public void add_OnOpen(_IApplicationEvents_OnOpenEventHandler handler) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
_IApplicationEvents_SinkHelper tempSinkHelper = new _IApplicationEvents_SinkHelper();
int tempCookie = 0;
// Advise gives this helper its cookie; the delegate is attached only afterwards.
this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
tempSinkHelper.m_dwCookie = tempCookie;
tempSinkHelper.m_OnOpenDelegate = handler;
this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        
        /// <summary>
        /// Removes only the first helper whose open delegate equals handler. Quit helpers are left
        /// alone but still count toward keeping the point alive.
        /// </summary>
        public void remove_OnOpen(_IApplicationEvents_OnOpenEventHandler handler) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
int index = 0;
if (index < helperCount) {
    do {
        _IApplicationEvents_SinkHelper tempSinkHelper = ((_IApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
        if (((tempSinkHelper.m_OnOpenDelegate != null) 
                    && tempSinkHelper.m_OnOpenDelegate.Equals(handler))) {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
            // Example: with helperCount 1 the list is now empty, so the point is released and the
            // next add calls Init.
            if ((helperCount <= 1)) {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
            break;
        }
        index = (index + 1);
    }
    while ((index < helperCount));
}
                }
            }
        }
        
        /// <summary>
        /// Shares the point and the list with OnOpen.
        /// </summary>
        public void add_OnQuit(_IApplicationEvents_OnQuitEventHandler handler) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
_IApplicationEvents_SinkHelper tempSinkHelper = new _IApplicationEvents_SinkHelper();
int tempCookie = 0;
this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
tempSinkHelper.m_dwCookie = tempCookie;
tempSinkHelper.m_OnQuitDelegate = handler;
this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        
        /// <summary>
        /// Same matching and release rule as remove_OnOpen, applied to the quit delegate.
        /// </summary>
        public void remove_OnQuit(_IApplicationEvents_OnQuitEventHandler handler) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperCount = this.m_aEventSinkHelpers.Count;
int index = 0;
if (index < helperCount) {
    do {
        _IApplicationEvents_SinkHelper tempSinkHelper = ((_IApplicationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
        if (((tempSinkHelper.m_OnQuitDelegate != null) 
                    && tempSinkHelper.m_OnQuitDelegate.Equals(handler))) {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
            if ((helperCount <= 1)) {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
            break;
        }
        index = (index + 1);
    }
    while ((index < helperCount));
}
                }
            }
        }
        
        /// <summary>
        /// Stores the container only; no COM call happens here.
        /// </summary>
        public _IApplicationEvents_EventProvider(object connectionPointContainer) {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
        }
        
        /// <summary>
        /// Runs Cleanup under the lock, then suppresses finalization.
        /// </summary>
        public void Dispose() {
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Reached only if Dispose was never called.
        /// </summary>
        ~_IApplicationEvents_EventProvider() {
            this.Cleanup();
        }

        /// <summary>
        /// Unadvises every sink still listed and releases the connection point; Dispose and the
        /// finalizer both end here.
        /// </summary>
        private void Cleanup() {
            // Same monitor as lock(this) in the add and remove methods.
            System.Threading.Monitor.Enter(this);
            try {
                if (this.m_ConnectionPoint != null) {
                    // Unadvises every helper still listed, open and quit alike, before releasing
                    // the point.
                    for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++) {
                        this.m_ConnectionPoint.Unadvise(((_IApplicationEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception) {
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
