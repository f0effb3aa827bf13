/*
 * Subscribes .NET handlers to two idle callbacks of a COM source, one with signed and one with
 * unsigned arguments, through a single connection point. Both add methods share Init, the helper
 * list and the connection point. Whichever add comes first looks the point up, and every add
 * creates its own sink helper with just one of the two delegates set, advises it and stores the
 * cookie. Each remove searches only helpers holding its own kind of delegate, and the point is
 * released only when the list held a single helper of either kind. Every method locks on the
 * provider instance.
 */
namespace CANoe
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class _ISimulationEvents_EventProvider : _ISimulationEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Mixed list: OnIdle and OnIdleU helpers share it, so its count covers both kinds.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid guid = new Guid(new byte[] { 
                0xd1, 0xf5, 0x44, 13, 0x74, 0x9b, 0xd4, 0x11, 0x86, 0xd0, 0, 0x10, 90, 0x3e, 1, 0x7b
             });
            // Looks up the connection point for the event interface named by the GUID above; the
            // same point serves both events.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnIdle(_ISimulationEvents_OnIdleEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // Init runs only when no connection point is held, so a second add, of either
                // kind, reuses the existing one.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISimulationEvents_SinkHelper element = new _ISimulationEvents_SinkHelper();
                int pdwCookie = 0;
                // Each handler gets its own Advise call and cookie, even when the same handler is
                // added several times.
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                element.m_dwCookie = pdwCookie;
                element.m_OnIdleDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnIdle(_ISimulationEvents_OnIdleEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // Example: after add_OnIdle(a) and add_OnIdleU(b) the list holds two helpers.
                    // remove_OnIdle(a) sees count 2, unadvises a's helper and keeps the point. A
                    // later remove_OnIdleU(b) sees count 1 and releases it.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _ISimulationEvents_SinkHelper helper = (_ISimulationEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if (!(helper.m_OnIdleDelegate == null) && helper.m_OnIdleDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Only removing the sole remaining helper releases the point and
                            // clears the list, which makes the next add start over with Init.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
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

        public void add_OnIdleU(_ISimulationEvents_OnIdleUEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISimulationEvents_SinkHelper element = new _ISimulationEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                element.m_dwCookie = pdwCookie;
                element.m_OnIdleUDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnIdleU(_ISimulationEvents_OnIdleUEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // Helpers created by add_OnIdle have a null OnIdleU delegate and are skipped
                    // here, so this remove never unadvises an OnIdle subscription.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _ISimulationEvents_SinkHelper helper = (_ISimulationEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if (!(helper.m_OnIdleUDelegate == null) && helper.m_OnIdleUDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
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

        public _ISimulationEvents_EventProvider(object connectionPointContainer)
        {
            // Stores the container only; nothing is looked up until a handler is added.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) connectionPointContainer;
        }

        public void Dispose()
        {
            this.Cleanup();
            // Cleanup has already cleared the fields, so the finalizer is suppressed. Calling
            // Dispose again finds no connection point and does nothing.
            GC.SuppressFinalize(this);
        }

        ~_ISimulationEvents_EventProvider()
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
                    for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                    {
                        // Any exception from Unadvise or the release is discarded by the catch
                        // below, so neither Dispose nor the finalizer throws.
                        this.m_ConnectionPoint.Unadvise(((_ISimulationEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
