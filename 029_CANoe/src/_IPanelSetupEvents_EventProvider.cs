/*
 * Lets .NET code subscribe to the OnChange event of a COM object that exposes connection points.
 * The constructor only stores the container. The first add_OnChange calls Init to look up the
 * connection point, and every handler then gets its own sink helper, registered with Advise and
 * listed together with the returned cookie. remove_OnChange unadvises the matching helper and
 * drops the connection point once none remain, and Dispose or the finalizer unadvise whatever is
 * left. All of these lock on the provider instance, so one thread at a time changes the list and
 * the connection point.
 */
namespace CANoe
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class _IPanelSetupEvents_EventProvider : _IPanelSetupEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per subscription. It is null before the first add, and null again
        /// after the last helper is removed or Cleanup runs.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until Init runs, and null again after release. Whenever it is non-null the helper
        /// list is non-null too, which Cleanup relies on.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid guid = new Guid(new byte[] { 
                0xd1, 0xee, 0xc4, 0x3b, 0x5f, 210, 0xd3, 0x11, 0x85, 230, 0, 0x10, 90, 0x3e, 1, 0x7b
             });
            // Asks the container for the connection point of the outgoing event interface
            // identified by the GUID built above.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnChange(_IPanelSetupEvents_OnChangeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IPanelSetupEvents_SinkHelper element = new _IPanelSetupEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise is called before the delegate is stored, so a callback arriving in
                // between reaches a helper whose delegate is still null, which OnChange skips.
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                element.m_dwCookie = pdwCookie;
                element.m_OnChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnChange(_IPanelSetupEvents_OnChangeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is taken before RemoveAt, so count == 1 below means the removed helper
                    // was the only one.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IPanelSetupEvents_SinkHelper helper = (_IPanelSetupEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Only the first helper whose delegate equals the handler is removed, so a
                        // handler added twice needs two removes. A handler that was never added,
                        // or a null one, matches nothing and the call changes nothing.
                        if (!(helper.m_OnChangeDelegate == null) && helper.m_OnChangeDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                // With no subscribers left, the connection point is released and
                                // both fields are cleared, so the next add_OnChange runs Init
                                // again through the stored container.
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

        public _IPanelSetupEvents_EventProvider(object connectionPointContainer)
        {
            // The cast throws InvalidCastException if the object does not implement
            // IConnectionPointContainer. No COM call is made until a handler is added.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) connectionPointContainer;
        }

        public void Dispose()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        ~_IPanelSetupEvents_EventProvider()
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
                        this.m_ConnectionPoint.Unadvise(((_IPanelSetupEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
