/*
 * Connects COM connection-point events to .NET delegates for three event interfaces: test module
 * events, environment variable events and view synchronization events. Each sink helper implements
 * one event interface and forwards every incoming call to the matching delegate field; when that
 * field is null, the call does nothing. Each event provider finds the connection point on the COM
 * container it was given, but only when the first handler is added. It then creates one sink per
 * add call, advises it, and keeps it in a list together with its cookie. Remove calls unadvise the
 * first matching sink and release the connection point when the last sink goes. All add, remove
 * and cleanup work locks the provider instance, and Dispose or the finalizer unadvises any sinks
 * still listed.
 */
namespace CANoe
{
    /// <summary>
    /// Receives test module events from COM as one advised sink and forwards each event to
    /// whichever delegate field is set. The provider below sets exactly one delegate per sink, so a
    /// single instance serves one subscription.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None), global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]public sealed class _ITSTestModuleEvents_SinkHelper : CANoe._ITSTestModuleEvents
    {
        /// <summary>
        /// These fields are public so the provider can assign a handler after Advise has returned.
        /// The sink's event methods only read them.
        /// </summary>
        public CANoe._ITSTestModuleEvents_OnStartEventHandler m_OnStartDelegate;
        public CANoe._ITSTestModuleEvents_OnStopEventHandler m_OnStopDelegate;
        public CANoe._ITSTestModuleEvents_OnVerdictFailEventHandler m_OnVerdictFailDelegate;
        public CANoe._ITSTestModuleEvents_OnReportGeneratedEventHandler m_OnReportGeneratedDelegate;
        public CANoe._ITSTestModuleEvents_OnPauseEventHandler m_OnPauseDelegate;
        /// <summary>
        /// Holds the cookie returned by IConnectionPoint.Advise for this sink. The provider passes
        /// it to Unadvise on removal or cleanup, and it is zero until Advise has filled it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Runs the OnStart delegate if one is set. A sink created for another event type has a
        /// null OnStart delegate and ignores this call.
        /// </summary>
        public void OnStart()
        {
            // The null check covers sinks built for other events, and also the short gap after
            // Advise and before the provider stores the handler.
            if (m_OnStartDelegate != null)
            {
                m_OnStartDelegate.Invoke();
                return;
            }
            return;
        }

        /// <summary>
        /// Passes the stop reason through unchanged to the stop delegate.
        /// </summary>
        public void OnStop(CANoe.eTestModuleStopReason reason)
        {
            if (m_OnStopDelegate != null)
            {
                m_OnStopDelegate.Invoke(reason);
                return;
            }
            return;
        }

        /// <summary>
        /// Forwards the verdict-fail notification. It carries no arguments, so the handler learns
        /// only that the event fired.
        /// </summary>
        public void OnVerdictFail()
        {
            if (m_OnVerdictFailDelegate != null)
            {
                m_OnVerdictFailDelegate.Invoke();
                return;
            }
            return;
        }

        /// <summary>
        /// Passes the success flag and both name strings to the report delegate as received,
        /// without checking them for null or empty values.
        /// </summary>
        public void OnReportGenerated(bool success, string sourceFullName, string generatedFullName)
        {
            if (m_OnReportGeneratedDelegate != null)
            {
                m_OnReportGeneratedDelegate.Invoke(success, sourceFullName, generatedFullName);
                return;
            }
            return;
        }

        /// <summary>
        /// Forwards the pause notification to the pause delegate when one is set.
        /// </summary>
        public void OnPause()
        {
            if (m_OnPauseDelegate != null)
            {
                m_OnPauseDelegate.Invoke();
                return;
            }
            return;
        }

        /// <summary>
        /// The constructor is internal, so sinks are created by the provider's add methods. It
        /// resets the cookie and all delegates, leaving the sink inert until the provider fills one
        /// field.
        /// </summary>
        internal _ITSTestModuleEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnStartDelegate = null;
            m_OnStopDelegate = null;
            m_OnVerdictFailDelegate = null;
            m_OnReportGeneratedDelegate = null;
            m_OnPauseDelegate = null;
            return;
        }
    }

    internal sealed partial class _ITSTestModuleEvents_EventProvider : CANoe._ITSTestModuleEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor. Init reads it to look up the connection point, so it must
        /// be a live container before the first add.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Shared by all five event kinds, in the order they were added. It is null before the
        /// first add and again after the last sink is removed or after cleanup; each add after that
        /// starts a fresh list in Init.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value here means "not connected". Add methods check it to decide whether Init
        /// must run first, and Cleanup checks it to decide whether anything needs tearing down.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the event interface and starts an empty sink list. Add
        /// methods call it only while m_ConnectionPoint is null, because it replaces any existing
        /// list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            System.Guid interfaceId;
            // These 16 bytes are the event interface ID given to FindConnectionPoint; the
            // Guid(byte[]) constructor needs exactly 16 bytes.
            byte[] interfaceIdBytes =
            {
                248, 64, 219, 198, 12, 33, 226, 64, 169, 80, 252, 242, 58, 242, 190, 98
            };
            interfaceId = new System.Guid(interfaceIdBytes);
            // If the container does not offer this interface, FindConnectionPoint throws. Neither
            // field is then assigned, and the exception leaves the calling add method after its
            // finally releases the lock.
            m_ConnectionPointContainer.FindConnectionPoint(ref interfaceId, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            // The list is created only after the connection point is stored, so an exception above
            // leaves both fields null, and the next add tries Init again.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
            return;
        }

        /// <summary>
        /// Every call creates and advises a new sink, even for a handler already added, so adding
        /// one handler twice makes it run twice per start event.
        /// </summary>
        public void add_OnStart(CANoe._ITSTestModuleEvents_OnStartEventHandler handler)
        {
            // Locks on the provider itself; every add, remove and Cleanup method takes the same
            // lock, so changes to the list and connection point never interleave.
            System.Threading.Monitor.Enter(this);
            try
            {
                // This lazily connects on the first subscription, or reconnects after the last
                // removal or after cleanup has nulled the connection point.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                CANoe._ITSTestModuleEvents_SinkHelper sinkHelper = new CANoe._ITSTestModuleEvents_SinkHelper();
                int cookie = 0;
                // Advise runs before the handler is stored. If it throws, the sink is never listed
                // and the finally still releases the lock.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // The cookie is the only key Unadvise accepts, so it must be stored on the sink
                // before the sink can be removed.
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnStartDelegate = handler;
                // Keeping the sink in the list also keeps it referenced from managed code while
                // COM holds it.
                m_aEventSinkHelpers.Add(sinkHelper);
                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes only the first sink whose delegate equals handler, so a handler added twice needs
        /// two removals. An unknown handler, or a provider with no subscriptions, is ignored
        /// without error.
        /// </summary>
        public void remove_OnStart(CANoe._ITSTestModuleEvents_OnStartEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list means no add has happened yet, or everything was torn down, so there
                // is nothing to unadvise.
                if (m_aEventSinkHelpers != null)
                {
                    // The count is read before any removal. The loop exits right after RemoveAt,
                    // so this stale count is never used to index the shrunken list.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            CANoe._ITSTestModuleEvents_SinkHelper sinkHelper = (CANoe._ITSTestModuleEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only sinks created by add_OnStart have this delegate set, so sinks
                            // for other events are skipped even when they share the list.
                            if (sinkHelper.m_OnStartDelegate != null && sinkHelper.m_OnStartDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // The sink is removed from the list before Unadvise. If Unadvise
                                // throws, the sink stays out of the list, and the exception leaves
                                // the method after the lock is released.
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // count is the list size before RemoveAt, so count > 1 means other
                                // sinks of any event kind remain. For example, with one start sink
                                // and one stop sink, count is 2, so removing the start handler
                                // keeps the connection point.
                                if (count > 1)
                                {
                                    break;
                                }
                                // The removed sink was the only one left, so the connection point
                                // is released and both fields are nulled; the next add will run
                                // Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index = index + 1;
                        }
                        while (index < count);
                        return;
                    }
                }
                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the add_OnStart steps and stores the handler in the stop delegate. The stop
        /// reason reaches the handler through the sink's OnStop.
        /// </summary>
        public void add_OnStop(CANoe._ITSTestModuleEvents_OnStopEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                CANoe._ITSTestModuleEvents_SinkHelper sinkHelper = new CANoe._ITSTestModuleEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnStopDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Mirrors remove_OnStart for stop handlers: it unadvises the first stop sink whose
        /// delegate equals the handler and ignores unknown handlers.
        /// </summary>
        public void remove_OnStop(CANoe._ITSTestModuleEvents_OnStopEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            CANoe._ITSTestModuleEvents_SinkHelper sinkHelper = (CANoe._ITSTestModuleEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Delegate.Equals compares target and method, so a new delegate built
                            // from the same method and object still matches the stored one.
                            if (sinkHelper.m_OnStopDelegate != null && sinkHelper.m_OnStopDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index = index + 1;
                        }
                        while (index < count);
                        return;
                    }
                }
                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Each added verdict-fail handler gets its own sink and cookie, just like the start and
        /// stop handlers.
        /// </summary>
        public void add_OnVerdictFail(CANoe._ITSTestModuleEvents_OnVerdictFailEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                CANoe._ITSTestModuleEvents_SinkHelper sinkHelper = new CANoe._ITSTestModuleEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnVerdictFailDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one verdict-fail subscription. The connection point is released only if that
        /// sink was the last entry in the shared list.
        /// </summary>
        public void remove_OnVerdictFail(CANoe._ITSTestModuleEvents_OnVerdictFailEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            CANoe._ITSTestModuleEvents_SinkHelper sinkHelper = (CANoe._ITSTestModuleEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if (sinkHelper.m_OnVerdictFailDelegate != null && sinkHelper.m_OnVerdictFailDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index = index + 1;
                        }
                        while (index < count);
                        return;
                    }
                }
                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a report handler through a new sink. The sink passes the three report
        /// arguments straight to the handler.
        /// </summary>
        public void add_OnReportGenerated(CANoe._ITSTestModuleEvents_OnReportGeneratedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                CANoe._ITSTestModuleEvents_SinkHelper sinkHelper = new CANoe._ITSTestModuleEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnReportGeneratedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unadvises the first sink whose report delegate equals the handler; sinks added for any
        /// other event are left alone.
        /// </summary>
        public void remove_OnReportGenerated(CANoe._ITSTestModuleEvents_OnReportGeneratedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            CANoe._ITSTestModuleEvents_SinkHelper sinkHelper = (CANoe._ITSTestModuleEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if (sinkHelper.m_OnReportGeneratedDelegate != null && sinkHelper.m_OnReportGeneratedDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index = index + 1;
                        }
                        while (index < count);
                        return;
                    }
                }
                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a pause handler, running Init first if the provider is not connected.
        /// </summary>
        public void add_OnPause(CANoe._ITSTestModuleEvents_OnPauseEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                CANoe._ITSTestModuleEvents_SinkHelper sinkHelper = new CANoe._ITSTestModuleEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnPauseDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one pause subscription. If the list was empty or null, it returns without
        /// touching the connection point.
        /// </summary>
        public void remove_OnPause(CANoe._ITSTestModuleEvents_OnPauseEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            CANoe._ITSTestModuleEvents_SinkHelper sinkHelper = (CANoe._ITSTestModuleEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if (sinkHelper.m_OnPauseDelegate != null && sinkHelper.m_OnPauseDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index = index + 1;
                        }
                        while (index < count);
                        return;
                    }
                }
                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object that is not an
        /// IConnectionPointContainer. Nothing is looked up or advised until the first add.
        /// </summary>
        public _ITSTestModuleEvents_EventProvider(System.Object connectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) connectionPointContainer;
            return;
        }

        /// <summary>
        /// Suppresses finalization after cleanup, so the finalizer does not repeat work that
        /// Dispose has already done.
        /// </summary>
        public void Dispose()
        {
            Cleanup();
            System.GC.SuppressFinalize(this);
            return;
        }

        /// <summary>
        /// Runs only if Dispose was not called. It still takes the lock and unadvises the remaining
        /// sinks.
        /// </summary>
        ~_ITSTestModuleEvents_EventProvider()
        {
            this.Cleanup();
        }

        /// <summary>
        /// Unadvises every sink still listed and releases the connection point; Dispose and the
        /// finalizer both end here.
        /// </summary>
        private void Cleanup()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Once the connection point is null, a repeated cleanup does nothing, so calling
                // Dispose twice has no further effect.
                if (this.m_ConnectionPoint != null)
                {
                    // Each cookie still listed is unadvised, covering every event kind that was
                    // added and not yet removed.
                    for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                    {
                        this.m_ConnectionPoint.Unadvise(((_ITSTestModuleEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                    }
                    // Releasing the runtime wrapper here, and not waiting for garbage collection,
                    // lets the COM side drop the connection point right away.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // The lock is always released, even after a swallowed exception.
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    /// <summary>
    /// Receives environment variable change events from COM and forwards each one to the delegate
    /// field that is set, in the same way as the test module sink.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None), global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]public sealed class _IEnvironmentVariableEvents_SinkHelper : CANoe._IEnvironmentVariableEvents
    {
        /// <summary>
        /// The environment variable provider sets one of these three per sink; the other two stay
        /// null, so this instance ignores those events.
        /// </summary>
        public CANoe._IEnvironmentVariableEvents_OnChangeEventHandler m_OnChangeDelegate;
        public CANoe._IEnvironmentVariableEvents_OnChangeAndTimeEventHandler m_OnChangeAndTimeDelegate;
        public CANoe._IEnvironmentVariableEvents_OnChangeAndTimeUEventHandler m_OnChangeAndTimeUDelegate;
        /// <summary>
        /// Stores the Advise cookie so that the provider can later unadvise exactly this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The new value arrives as an untyped object and is handed on without conversion or
        /// checks.
        /// </summary>
        public void OnChange(System.Object value)
        {
            if (m_OnChangeDelegate != null)
            {
                m_OnChangeDelegate.Invoke(value);
                return;
            }
            return;
        }

        /// <summary>
        /// Both time arguments are passed through unchanged as signed ints, next to the value.
        /// </summary>
        public void OnChangeAndTime(System.Object value, int timeHigh, int time)
        {
            if (m_OnChangeAndTimeDelegate != null)
            {
                m_OnChangeAndTimeDelegate.Invoke(value, timeHigh, time);
                return;
            }
            return;
        }

        /// <summary>
        /// Matches OnChangeAndTime but with unsigned time arguments, forwarded as received.
        /// </summary>
        public void OnChangeAndTimeU(System.Object value, uint timeHigh, uint time)
        {
            if (m_OnChangeAndTimeUDelegate != null)
            {
                m_OnChangeAndTimeUDelegate.Invoke(value, timeHigh, time);
                return;
            }
            return;
        }

        /// <summary>
        /// Creates an inert sink with a zero cookie and no delegates until the provider fills one
        /// field.
        /// </summary>
        internal _IEnvironmentVariableEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnChangeDelegate = null;
            m_OnChangeAndTimeDelegate = null;
            m_OnChangeAndTimeUDelegate = null;
            return;
        }
    }

    internal sealed partial class _IEnvironmentVariableEvents_EventProvider : CANoe._IEnvironmentVariableEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set in the constructor and used only by Init to find the environment variable event
        /// connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds every advised sink for all three change events. It is null before the first add
        /// and after the last removal or cleanup.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value marks the provider as disconnected, which makes the next add call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the environment variable event interface and starts an
        /// empty sink list. Like the test module Init, it is called only while m_ConnectionPoint is
        /// null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            System.Guid interfaceId;
            // These 16 bytes form the interface ID passed to FindConnectionPoint.
            byte[] interfaceIdBytes =
            {
                34, 161, 147, 71, 8, 112, 211, 17, 133, 102, 0, 16, 90, 62, 1, 123
            };
            interfaceId = new System.Guid(interfaceIdBytes);
            m_ConnectionPointContainer.FindConnectionPoint(ref interfaceId, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
            return;
        }

        /// <summary>
        /// Creates and advises a new sink for each call, so adding one handler twice makes it run
        /// twice per change.
        /// </summary>
        public void add_OnChange(CANoe._IEnvironmentVariableEvents_OnChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                CANoe._IEnvironmentVariableEvents_SinkHelper sinkHelper = new CANoe._IEnvironmentVariableEvents_SinkHelper();
                int cookie = 0;
                // If Advise throws, the sink is not stored and the lock is still released by the
                // finally block.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnChangeDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes only the first sink whose change delegate equals the handler; handlers that are
        /// unknown, or were never added, are ignored.
        /// </summary>
        public void remove_OnChange(CANoe._IEnvironmentVariableEvents_OnChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            CANoe._IEnvironmentVariableEvents_SinkHelper sinkHelper = (CANoe._IEnvironmentVariableEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if (sinkHelper.m_OnChangeDelegate != null && sinkHelper.m_OnChangeDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // count still holds the size before RemoveAt, so a value above 1
                                // means other sinks of some kind are still listed and the
                                // connection stays open.
                                if (count > 1)
                                {
                                    break;
                                }
                                // The last sink is gone, so the connection point is released and
                                // both fields are nulled; a later add reconnects through Init.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index = index + 1;
                        }
                        while (index < count);
                        return;
                    }
                }
                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler for changes that arrive with time arguments. It gets its own sink
        /// and cookie.
        /// </summary>
        public void add_OnChangeAndTime(CANoe._IEnvironmentVariableEvents_OnChangeAndTimeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                CANoe._IEnvironmentVariableEvents_SinkHelper sinkHelper = new CANoe._IEnvironmentVariableEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnChangeAndTimeDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unadvises the first sink whose change-and-time delegate equals the handler, leaving the
        /// other change sinks advised.
        /// </summary>
        public void remove_OnChangeAndTime(CANoe._IEnvironmentVariableEvents_OnChangeAndTimeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            CANoe._IEnvironmentVariableEvents_SinkHelper sinkHelper = (CANoe._IEnvironmentVariableEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if (sinkHelper.m_OnChangeAndTimeDelegate != null && sinkHelper.m_OnChangeAndTimeDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index = index + 1;
                        }
                        while (index < count);
                        return;
                    }
                }
                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler for the unsigned-time variant of the change event.
        /// </summary>
        public void add_OnChangeAndTimeU(CANoe._IEnvironmentVariableEvents_OnChangeAndTimeUEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                CANoe._IEnvironmentVariableEvents_SinkHelper sinkHelper = new CANoe._IEnvironmentVariableEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnChangeAndTimeUDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one unsigned-time subscription, releasing the connection point only when it was
        /// the last sink in the list.
        /// </summary>
        public void remove_OnChangeAndTimeU(CANoe._IEnvironmentVariableEvents_OnChangeAndTimeUEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            CANoe._IEnvironmentVariableEvents_SinkHelper sinkHelper = (CANoe._IEnvironmentVariableEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if (sinkHelper.m_OnChangeAndTimeUDelegate != null && sinkHelper.m_OnChangeAndTimeUDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index = index + 1;
                        }
                        while (index < count);
                        return;
                    }
                }
                return;
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Accepts any object but casts it to IConnectionPointContainer at once, so an object of
        /// the wrong type fails here and not at the first add.
        /// </summary>
        public _IEnvironmentVariableEvents_EventProvider(System.Object connectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) connectionPointContainer;
            return;
        }

        /// <summary>
        /// Unadvises all remaining sinks and then stops the finalizer from running the same cleanup
        /// again.
        /// </summary>
        public void Dispose()
        {
            Cleanup();
            System.GC.SuppressFinalize(this);
            return;
        }

        /// <summary>
        /// Acts as the fallback when Dispose was never called; it goes through the same locked
        /// Cleanup.
        /// </summary>
        ~_IEnvironmentVariableEvents_EventProvider()
        {
            this.Cleanup();
        }

        /// <summary>
        /// Unadvises every sink still listed and releases the connection point; Dispose and the
        /// finalizer both end here.
        /// </summary>
        private void Cleanup()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // This check makes a second cleanup, or a cleanup before any add, do nothing.
                if (this.m_ConnectionPoint != null)
                {
                    // Unadvises each remaining sink by its stored cookie, whichever of the three
                    // events it was added for.
                    for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                    {
                        this.m_ConnectionPoint.Unadvise(((_IEnvironmentVariableEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                    }
                    // After the release, both fields are nulled, so a later add would start over
                    // through Init.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    /// <summary>
    /// Receives view synchronization events from COM and forwards each one to its delegate field
    /// when that field is set.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden), global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]public sealed class _IViewSynchronizationEvents_SinkHelper : CANoe._IViewSynchronizationEvents
    {
        /// <summary>
        /// Each of the four events has its own delegate field; any field left null makes this sink
        /// ignore that event.
        /// </summary>
        public CANoe._IViewSynchronizationEvents_OnSynchronizationEnabledEventHandler m_OnSynchronizationEnabledDelegate;
        public CANoe._IViewSynchronizationEvents_OnSynchronizationDisabledEventHandler m_OnSynchronizationDisabledDelegate;
        public CANoe._IViewSynchronizationEvents_OnSetTimeEventHandler m_OnSetTimeDelegate;
        public CANoe._IViewSynchronizationEvents_OnSetTimeNSEventHandler m_OnSetTimeNSDelegate;
        /// <summary>
        /// Holds the cookie from Advise for this sink, and stays zero until it is assigned.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// This event has no arguments; the handler runs only when the enabled delegate is set.
        /// </summary>
        public void OnSynchronizationEnabled()
        {
            if (m_OnSynchronizationEnabledDelegate != null)
            {
                m_OnSynchronizationEnabledDelegate.Invoke();
                return;
            }
            return;
        }

        /// <summary>
        /// Forwards the disabled notification, with no arguments, when the disabled delegate is
        /// set.
        /// </summary>
        public void OnSynchronizationDisabled()
        {
            if (m_OnSynchronizationDisabledDelegate != null)
            {
                m_OnSynchronizationDisabledDelegate.Invoke();
                return;
            }
            return;
        }

        /// <summary>
        /// Passes both time ints to the set-time delegate unchanged.
        /// </summary>
        public void OnSetTime(int timeHigh, int time)
        {
            if (m_OnSetTimeDelegate != null)
            {
                m_OnSetTimeDelegate.Invoke(timeHigh, time);
                return;
            }
            return;
        }

        /// <summary>
        /// Matches OnSetTime in signature and forwarding, but calls the separate NS delegate.
        /// </summary>
        public void OnSetTimeNS(int timeHigh, int time)
        {
            if (m_OnSetTimeNSDelegate != null)
            {
                m_OnSetTimeNSDelegate.Invoke(timeHigh, time);
                return;
            }
            return;
        }

        /// <summary>
        /// The constructor is internal and resets the cookie and all four delegates, so a new sink
        /// forwards nothing until a delegate is assigned.
        /// </summary>
        internal _IViewSynchronizationEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnSynchronizationEnabledDelegate = null;
            m_OnSynchronizationDisabledDelegate = null;
            m_OnSetTimeDelegate = null;
            m_OnSetTimeNSDelegate = null;
            return;
        }
    }
}
