/*
 * Bridges five test-configuration events of a COM object (start, stop, verdict failure, verdict
 * change and variants change) to .NET delegates over one connection point. Every add method
 * follows the same path: lazy Init on first use, a fresh sink helper with just that event's
 * delegate set, Advise for a cookie, then storing the helper in the shared list. Each remove looks
 * only at helpers carrying its own kind of delegate and unadvises the first match. It releases the
 * connection point when that helper was the last in the list, whatever its event. Dispose and the
 * finalizer unadvise all remaining helpers, and all members lock on the instance.
 */
namespace CANoe
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class _ITestConfigurationEvents_EventProvider : _ITestConfigurationEvents_Event, IDisposable
    {
        /// <summary>
        /// Kept after release so that Init can look the connection point up again once the last
        /// handler has been removed.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One list for all five events; the one non-null delegate set by the add methods tells
        /// which event a helper belongs to.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Non-null exactly while the list is non-null, because Init sets both and every release
        /// path clears both.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid guid = new Guid(new byte[] { 
                200, 0x77, 5, 30, 0x2f, 0xb6, 0xe7, 0x43, 0xa8, 150, 0x3e, 0x17, 0x1a, 0x1b, 0xa9, 0xdf
             });
            // Finds the connection point for the event interface given by the GUID above; the same
            // point delivers all five events to every advised helper.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnStart(_ITestConfigurationEvents_OnStartEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // The lock is taken before the null check, so two threads adding at once cannot
                // both run Init.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ITestConfigurationEvents_SinkHelper element = new _ITestConfigurationEvents_SinkHelper();
                int pdwCookie = 0;
                // From here the connection point keeps this helper as a sink until Unadvise is
                // called with the returned cookie.
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                element.m_dwCookie = pdwCookie;
                element.m_OnStartDelegate = handler;
                // A helper is listed only after Advise has returned its cookie, so Cleanup
                // unadvises only cookies that were actually issued.
                this.m_aEventSinkHelpers.Add(element);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnStart(_ITestConfigurationEvents_OnStartEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read before the removal, and the loop breaks right after RemoveAt,
                    // so the shrinking list is never indexed past its end.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _ITestConfigurationEvents_SinkHelper helper = (_ITestConfigurationEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Helpers for the other four events have a null OnStart delegate and are
                        // skipped, so a handler also added under another event is not touched
                        // here.
                        if (!(helper.m_OnStartDelegate == null) && helper.m_OnStartDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: with one OnStart and one OnStop helper listed, removing the
                            // OnStart handler sees count 2 and keeps the point. Removing the
                            // OnStop handler afterwards sees count 1 and releases it.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_OnStop(_ITestConfigurationEvents_OnStopEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ITestConfigurationEvents_SinkHelper element = new _ITestConfigurationEvents_SinkHelper();
                int pdwCookie = 0;
                // Adding the same OnStop handler twice makes two helpers with two cookies, so the
                // handler is called through each helper until it is removed twice.
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                element.m_dwCookie = pdwCookie;
                element.m_OnStopDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnStop(_ITestConfigurationEvents_OnStopEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _ITestConfigurationEvents_SinkHelper helper = (_ITestConfigurationEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Matching uses delegate equality, so a different delegate instance
                        // wrapping the same method and target still removes the subscription.
                        if (!(helper.m_OnStopDelegate == null) && helper.m_OnStopDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The release happens inside the same locked call as the Unadvise, so
                            // no add can run in between and find a released point.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_OnVerdictFail(_ITestConfigurationEvents_OnVerdictFailEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ITestConfigurationEvents_SinkHelper element = new _ITestConfigurationEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                element.m_dwCookie = pdwCookie;
                // Only this field is set. The helper's OnVerdictFail forwards to it, while its
                // other four callbacks find null delegates and do nothing.
                element.m_OnVerdictFailDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnVerdictFail(_ITestConfigurationEvents_OnVerdictFailEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _ITestConfigurationEvents_SinkHelper helper = (_ITestConfigurationEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // A null handler never matches, since the null check on the stored
                        // delegate and Equals(null) both rule it out, so such a subscription stays
                        // until Cleanup.
                        if (!(helper.m_OnVerdictFailDelegate == null) && helper.m_OnVerdictFailDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_OnVerdictChanged(_ITestConfigurationEvents_OnVerdictChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ITestConfigurationEvents_SinkHelper element = new _ITestConfigurationEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                element.m_dwCookie = pdwCookie;
                // The verdict value passed by the COM source reaches this delegate unchanged
                // through the helper's OnVerdictChanged.
                element.m_OnVerdictChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnVerdictChanged(_ITestConfigurationEvents_OnVerdictChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _ITestConfigurationEvents_SinkHelper helper = (_ITestConfigurationEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if (!(helper.m_OnVerdictChangedDelegate == null) && helper.m_OnVerdictChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Clearing the list here turns later remove calls into no-ops through
                            // the null check at the top, until another add runs Init.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_OnVariantsChanged(_ITestConfigurationEvents_OnVariantsChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ITestConfigurationEvents_SinkHelper element = new _ITestConfigurationEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                element.m_dwCookie = pdwCookie;
                // Same add path as for the other events; only the delegate field assigned differs.
                element.m_OnVariantsChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnVariantsChanged(_ITestConfigurationEvents_OnVariantsChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _ITestConfigurationEvents_SinkHelper helper = (_ITestConfigurationEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Removing a handler that was never added for this event walks the whole
                        // list, finds nothing and changes no state.
                        if (!(helper.m_OnVariantsChangedDelegate == null) && helper.m_OnVariantsChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public _ITestConfigurationEvents_EventProvider(object connectionPointContainer)
        {
            // Stores the container only; the first add, for any of the five events, performs the
            // lookup.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) connectionPointContainer;
        }

        public void Dispose()
        {
            this.Cleanup();
            // Suppressing finalization after Cleanup avoids a second Cleanup from the finalizer,
            // though one would find no connection point and do nothing.
            GC.SuppressFinalize(this);
        }

        ~_ITestConfigurationEvents_EventProvider()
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
                if (this.m_ConnectionPoint != null)
                {
                    // Each listed helper is unadvised with its own cookie before the connection
                    // point itself is released.
                    for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                    {
                        // A failure here is swallowed by the catch below, so neither Dispose nor
                        // the finalizer throws.
                        this.m_ConnectionPoint.Unadvise(((_ITestConfigurationEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                    }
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
}
