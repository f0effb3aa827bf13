/*
 * Connects .NET handlers to the events raised through a COM connection point for a set of
 * network-interface events. Each add_ method finds the connection point on the container given to
 * the constructor if none is held, advises a new sink helper that carries the one handler, and
 * records that helper with its cookie. Each remove_ method unadvises the first helper holding an
 * equal handler; when that was the last helper, it releases the connection point so the next add_
 * starts over through Init. All of these methods share m_ConnectionPoint and m_aEventSinkHelpers
 * and touch them only while holding the Monitor lock on the provider instance. Dispose or the
 * finalizer unadvises any helpers still listed and releases the connection point.
 */
namespace CANoe
{
    // Type is a class.
    using System;

    internal sealed partial class _IMostNetworkInterfaceEvents_EventProvider : _IMostNetworkInterfaceEvents_Event, System.IDisposable
    {
        /// <summary>
        /// The source object handed to the constructor. Init asks it for the connection point, and
        /// it is asked again whenever m_ConnectionPoint has been cleared, so it must stay usable
        /// for as long as handlers may be added.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one entry per successful add_ call, in the order they were made. Each entry is a
        /// sink helper holding its Advise cookie and the one handler that its add_ method stored.
        /// The field is null before the first add and again after the last helper is removed or
        /// Cleanup runs.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value means nothing is connected: add_ methods call Init when they see null, and
        /// remove_ and Cleanup set it back to null after releasing it. It is set and cleared
        /// together with m_aEventSinkHelpers, always under the same lock.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only from the add_ methods, with the lock held, and only while m_ConnectionPoint
        /// is null. After a remove_ or Cleanup has released the connection point, the next add_
        /// calls it again and gets a fresh lookup and an empty helper list.
        /// </summary>
        private void Init()
        {
            // Out target for the lookup. m_ConnectionPoint is assigned only after
            // FindConnectionPoint returns, so a lookup that throws leaves the field null and the
            // next add_ retries it.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The interface id passed to FindConnectionPoint, built from a fixed 16-byte array.
            // Under the COM connection-point contract it names the outgoing interface whose
            // connection point is wanted, and Advise later expects the sink helpers to support
            // that interface.
            System.Guid riid = new System.Guid(new byte[] {0xf2, 0xc1, 0x4d, 0x3a, 0x7c, 0xd2, 0x4d, 0x45, 0xb1, 0xd8, 0xb7, 0x6d, 0x53, 0xb7, 0xb0, 0x49});
            // This ComTypes method returns void, so a failing HRESULT surfaces as an exception.
            // The exception leaves the calling add_ method, and that method's finally still
            // releases the lock.
            m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCP);
            m_ConnectionPoint = pCP;
            // The list is replaced with a new one rather than cleared. When Init runs, the old
            // list is already null, because m_ConnectionPoint and the list are nulled together.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Every call, even a repeat with the same handler, does its own Advise and adds its own
        /// list entry, so the source holds one connection per subscription. Example: adding h twice
        /// gives two entries with two different cookies, and h must be removed twice.
        /// </summary>
        public void add_OnCMSRx(_IMostNetworkInterfaceEvents_OnCMSRxEventHandler handler)
        {
            // Locks the provider instance itself. The add_ methods, the remove_ methods and
            // Cleanup all take this lock, so lazy Init, list changes and the release of the
            // connection point never interleave on one provider.
            System.Threading.Monitor.Enter(this);
            try {
                // Null means nothing has been connected yet, or the last subscription was removed.
                // Only then is the lookup done; later adds reuse the connection point already
                // held.
                if (m_ConnectionPoint == null) {
                    Init();
                }
                // A new helper is made for each subscription instead of one shared sink, so each
                // handler gets its own cookie and can be unadvised on its own without touching the
                // others.
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                // Advise runs before the list insert. If Advise throws, the helper never enters
                // the list, so remove_ and Cleanup never try to unadvise a cookie that was not
                // issued. The connection point that Init set stays held, with an unchanged list.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // The cookie is the only key that remove_ and Cleanup have for Unadvise, so it is
                // stored on the same helper object that goes into the list.
                sinkHelper.m_dwCookie = cookie;
                // This method sets only this delegate field, and remove_OnCMSRx compares only this
                // field; that is how an OnCMSRx subscription is picked out of a list shared by all
                // events. A null handler is still advised and listed, but no remove_ method can
                // match it, so only Cleanup unadvises it.
                sinkHelper.m_OnCMSRxDelegate = handler;
                // The insert order is the search order for remove_, so when several entries hold
                // equal handlers, the earliest one is removed first.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                // Runs on every path, including exceptions from Init or Advise, so a failed
                // subscription never leaves the provider locked.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose OnCMSRx delegate equals handler by delegate equality, meaning
        /// the same target and method. A handler added twice needs two removals. A handler that was
        /// never added, or null, matches nothing and the call does nothing.
        /// </summary>
        public void remove_OnCMSRx(_IMostNetworkInterfaceEvents_OnCMSRxEventHandler handler)
        {
            // Takes the same lock as the add_ methods, so a concurrent add cannot use the
            // connection point between its release below and its reset to null.
            System.Threading.Monitor.Enter(this);
            try {
                // Null means nothing was ever added, or the last subscription was already removed.
                // In that case the method returns without any COM call.
                if (m_aEventSinkHelpers != null) {
                    // Count is read once, before any removal. The same value is used below to tell
                    // whether the entry being removed is the only one in the list.
                    int count = m_aEventSinkHelpers.Count;
                    // Scans from the front. Entries whose OnCMSRx delegate is null, or is not
                    // equal to handler, are passed over, so helpers made for other events stay in
                    // place.
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // The null test keeps Equals from being called on a missing delegate.
                        // Because of it, a null handler argument never matches any entry.
                        if (((sinkHelper.m_OnCMSRxDelegate != null) 
                                    && sinkHelper.m_OnCMSRxDelegate.Equals(handler))) {
                            // RemoveAt shifts the later entries down one place. The loop never
                            // continues after a removal, so no entry is skipped and no index past
                            // the new end is read.
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The entry leaves the list before Unadvise. If Unadvise throws, the
                            // helper is already gone from the list, the exception leaves after the
                            // lock is released, and the connection point is kept even when this
                            // was the last entry.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count is the size before RemoveAt. Example: with [Rx h1, Tx h2],
                            // removing h1 sees count 2 and breaks, keeping the connection point
                            // for h2. With only [Rx h1], count is 1 and the release below runs.
                            if ((count > 1)) {
                                break;
                            }
                            // The list is now empty, so the connection point is released. The next
                            // add_ for any event will run Init and call FindConnectionPoint again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            // Both fields are reset together: later remove_ calls stop at the null
                            // check, Cleanup skips its work because it tests m_ConnectionPoint,
                            // and a later add_ rebuilds both fields.
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            // Leaves the loop at once. The list field is null now, so another pass
                            // would have nothing valid to index.
                            break;
                        }
                    }
                }
            }
            finally {
                // Runs in finally, so an exception from Unadvise or ReleaseComObject still frees
                // the lock.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnCMSTx with its own helper and cookie, in the same order as add_OnCMSRx:
        /// lazy Init, then Advise, then the list insert. The handler goes into m_OnCMSTxDelegate,
        /// the field that remove_OnCMSTx searches.
        /// </summary>
        public void add_OnCMSTx(_IMostNetworkInterfaceEvents_OnCMSTxEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnCMSTxDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnCMSTxDelegate equals handler, with the same release rule
        /// as remove_OnCMSRx.
        /// </summary>
        public void remove_OnCMSTx(_IMostNetworkInterfaceEvents_OnCMSTxEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    // Example: with [Rx a, Tx b, Tx b], removing b sees count 3 and finds the
                    // first b at index 1. It removes and unadvises only that entry, then stops,
                    // leaving the second b and the connection point in place.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnCMSTxDelegate != null) 
                                    && sinkHelper.m_OnCMSTxDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnAMSRx by advising a fresh helper whose m_OnAMSRxDelegate holds handler.
        /// A failed Advise adds nothing to the list, and the lock is released in finally either
        /// way.
        /// </summary>
        public void add_OnAMSRx(_IMostNetworkInterfaceEvents_OnAMSRxEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnAMSRxDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnAMSRxDelegate equals handler, with the same release rule
        /// as remove_OnCMSRx.
        /// </summary>
        public void remove_OnAMSRx(_IMostNetworkInterfaceEvents_OnAMSRxEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnAMSRxDelegate != null) 
                                    && sinkHelper.m_OnAMSRxDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: with [AMSRx c] alone, removing c sees count 1, so execution
                            // falls through to the release. A later add_OnAMSTx then finds
                            // m_ConnectionPoint null and runs Init again.
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnAMSTx. Like every add_ method, it opens a new COM connection per call
        /// rather than merging handlers, so the number of advised sinks equals the number of listed
        /// helpers.
        /// </summary>
        public void add_OnAMSTx(_IMostNetworkInterfaceEvents_OnAMSTxEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnAMSTxDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnAMSTxDelegate equals handler, with the same release rule
        /// as remove_OnCMSRx.
        /// </summary>
        public void remove_OnAMSTx(_IMostNetworkInterfaceEvents_OnAMSTxEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    // If no entry's m_OnAMSTxDelegate matches, the loop ends with no Unadvise and
                    // no change, even when the list holds helpers for other events.
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnAMSTxDelegate != null) 
                                    && sinkHelper.m_OnAMSTxDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnPacketRx. If m_ConnectionPoint is null, whether because this is the
        /// first subscription or because every earlier one was removed, Init runs first and the new
        /// helper is the list's only entry.
        /// </summary>
        public void add_OnPacketRx(_IMostNetworkInterfaceEvents_OnPacketRxEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnPacketRxDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnPacketRxDelegate equals handler, with the same release
        /// rule as remove_OnCMSRx.
        /// </summary>
        public void remove_OnPacketRx(_IMostNetworkInterfaceEvents_OnPacketRxEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Delegate equality means the same method and target. A new delegate made
                        // from the same method on the same object therefore matches an entry added
                        // earlier.
                        if (((sinkHelper.m_OnPacketRxDelegate != null) 
                                    && sinkHelper.m_OnPacketRxDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnPacketTx with a new helper. The cookie from Advise is stored on the
        /// helper before the helper is listed, so any listed entry always carries the cookie needed
        /// to unadvise it.
        /// </summary>
        public void add_OnPacketTx(_IMostNetworkInterfaceEvents_OnPacketTxEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnPacketTxDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnPacketTxDelegate equals handler, with the same release
        /// rule as remove_OnCMSRx.
        /// </summary>
        public void remove_OnPacketTx(_IMostNetworkInterfaceEvents_OnPacketTxEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnPacketTxDelegate != null) 
                                    && sinkHelper.m_OnPacketTxDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise uses the cookie saved when this helper was advised, so only
                            // this subscription's connection is closed and other OnPacketTx
                            // handlers stay connected.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnControlSpyCMS by advising a new helper and storing handler in
        /// m_OnControlSpyCMSDelegate. Calls from several threads are serialized by the lock on this
        /// instance.
        /// </summary>
        public void add_OnControlSpyCMS(_IMostNetworkInterfaceEvents_OnControlSpyCMSEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnControlSpyCMSDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnControlSpyCMSDelegate equals handler, with the same
        /// release rule as remove_OnCMSRx.
        /// </summary>
        public void remove_OnControlSpyCMS(_IMostNetworkInterfaceEvents_OnControlSpyCMSEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnControlSpyCMSDelegate != null) 
                                    && sinkHelper.m_OnControlSpyCMSDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            // Reached only when count was 1, so the list that just lost its only
                            // entry is dropped along with the connection point.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnControlSpyAMS. The handler is kept only on the helper in
        /// m_aEventSinkHelpers; removing it later needs an equal delegate passed to
        /// remove_OnControlSpyAMS.
        /// </summary>
        public void add_OnControlSpyAMS(_IMostNetworkInterfaceEvents_OnControlSpyAMSEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnControlSpyAMSDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnControlSpyAMSDelegate equals handler, with the same
        /// release rule as remove_OnCMSRx.
        /// </summary>
        public void remove_OnControlSpyAMS(_IMostNetworkInterfaceEvents_OnControlSpyAMSEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                // After the last subscription of any event is removed, the list is null, so this
                // call does nothing until some add_ method connects again.
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnControlSpyAMSDelegate != null) 
                                    && sinkHelper.m_OnControlSpyAMSDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnAsynchronousSpy with its own helper and cookie. If Init or Advise
        /// throws, the exception reaches the caller and the list gains no entry.
        /// </summary>
        public void add_OnAsynchronousSpy(_IMostNetworkInterfaceEvents_OnAsynchronousSpyEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnAsynchronousSpyDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnAsynchronousSpyDelegate equals handler, with the same
        /// release rule as remove_OnCMSRx.
        /// </summary>
        public void remove_OnAsynchronousSpy(_IMostNetworkInterfaceEvents_OnAsynchronousSpyEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnAsynchronousSpyDelegate != null) 
                                    && sinkHelper.m_OnAsynchronousSpyDelegate.Equals(handler))) {
                            // The index i is that of the first equal m_OnAsynchronousSpyDelegate,
                            // so with duplicates only the earliest subscription is dropped per
                            // call.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnLight. The lazy Init check and the list insert run under one lock, so
        /// two threads adding at once cannot both run Init or both replace the list.
        /// </summary>
        public void add_OnLight(_IMostNetworkInterfaceEvents_OnLightEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnLightDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnLightDelegate equals handler, with the same release rule
        /// as remove_OnCMSRx.
        /// </summary>
        public void remove_OnLight(_IMostNetworkInterfaceEvents_OnLightEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnLightDelegate != null) 
                                    && sinkHelper.m_OnLightDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie goes back to the same connection point that issued it,
                            // which stays held as long as at least one helper remains listed.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnNoLight by advising a fresh helper and storing handler in
        /// m_OnNoLightDelegate, appending it after any helpers already listed.
        /// </summary>
        public void add_OnNoLight(_IMostNetworkInterfaceEvents_OnNoLightEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnNoLightDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnNoLightDelegate equals handler, with the same release
        /// rule as remove_OnCMSRx.
        /// </summary>
        public void remove_OnNoLight(_IMostNetworkInterfaceEvents_OnNoLightEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnNoLightDelegate != null) 
                                    && sinkHelper.m_OnNoLightDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: with [Light a, NoLight b], removing b sees count 2, so it
                            // breaks here and leaves the connection point for a.
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnStableLock. Each call yields one more listed helper and one more COM
        /// connection, even when handler was already added.
        /// </summary>
        public void add_OnStableLock(_IMostNetworkInterfaceEvents_OnStableLockEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnStableLockDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnStableLockDelegate equals handler, with the same release
        /// rule as remove_OnCMSRx.
        /// </summary>
        public void remove_OnStableLock(_IMostNetworkInterfaceEvents_OnStableLockEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnStableLockDelegate != null) 
                                    && sinkHelper.m_OnStableLockDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            // The release happens only after the last helper has been unadvised,
                            // so the connection point is never released while a listed cookie
                            // still refers to it.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnLock by advising a new helper that carries handler in m_OnLockDelegate.
        /// Its cookie is what remove_OnLock and Cleanup later pass to Unadvise.
        /// </summary>
        public void add_OnLock(_IMostNetworkInterfaceEvents_OnLockEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnLockDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnLockDelegate equals handler, with the same release rule
        /// as remove_OnCMSRx.
        /// </summary>
        public void remove_OnLock(_IMostNetworkInterfaceEvents_OnLockEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                // Reading the count inside the lock keeps it matched to the list that the loop
                // walks; no add_ can append between the read and the scan.
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnLockDelegate != null) 
                                    && sinkHelper.m_OnLockDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnUnlock. When the connection point has been released by an earlier
        /// remove_, this call reconnects through Init before it advises.
        /// </summary>
        public void add_OnUnlock(_IMostNetworkInterfaceEvents_OnUnlockEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnUnlockDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnUnlockDelegate equals handler, with the same release rule
        /// as remove_OnCMSRx.
        /// </summary>
        public void remove_OnUnlock(_IMostNetworkInterfaceEvents_OnUnlockEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Only m_OnUnlockDelegate is compared, so a delegate equal to handler that
                        // was added under a different event is not removed by this method.
                        if (((sinkHelper.m_OnUnlockDelegate != null) 
                                    && sinkHelper.m_OnUnlockDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnCriticalUnlock by advising a new helper and storing handler in
        /// m_OnCriticalUnlockDelegate. The entry is added last, so it is searched after all earlier
        /// entries.
        /// </summary>
        public void add_OnCriticalUnlock(_IMostNetworkInterfaceEvents_OnCriticalUnlockEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnCriticalUnlockDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnCriticalUnlockDelegate equals handler, with the same
        /// release rule as remove_OnCMSRx.
        /// </summary>
        public void remove_OnCriticalUnlock(_IMostNetworkInterfaceEvents_OnCriticalUnlockEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnCriticalUnlockDelegate != null) 
                                    && sinkHelper.m_OnCriticalUnlockDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                // With more than one entry before removal, the provider stays
                                // connected and the remaining helpers keep receiving through their
                                // own cookies.
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnNetState with a fresh helper and cookie. It follows the shared order:
        /// take the lock, Init if needed, Advise, store the cookie and handler, then append.
        /// </summary>
        public void add_OnNetState(_IMostNetworkInterfaceEvents_OnNetStateEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnNetStateDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnNetStateDelegate equals handler, with the same release
        /// rule as remove_OnCMSRx.
        /// </summary>
        public void remove_OnNetState(_IMostNetworkInterfaceEvents_OnNetStateEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnNetStateDelegate != null) 
                                    && sinkHelper.m_OnNetStateDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            // Clearing the field here is what later makes add_ methods call Init
                            // and makes Cleanup skip its loop.
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnAllocationTable by advising a new helper that holds handler in
        /// m_OnAllocationTableDelegate. Every call adds exactly one list entry when Advise
        /// succeeds.
        /// </summary>
        public void add_OnAllocationTable(_IMostNetworkInterfaceEvents_OnAllocationTableEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnAllocationTableDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnAllocationTableDelegate equals handler, with the same
        /// release rule as remove_OnCMSRx.
        /// </summary>
        public void remove_OnAllocationTable(_IMostNetworkInterfaceEvents_OnAllocationTableEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Helpers with a null m_OnAllocationTableDelegate are skipped by this test
                        // without calling Equals.
                        if (((sinkHelper.m_OnAllocationTableDelegate != null) 
                                    && sinkHelper.m_OnAllocationTableDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnRegister. The new helper is listed only after Advise has returned a
        /// cookie, so Cleanup can unadvise every entry it finds.
        /// </summary>
        public void add_OnRegister(_IMostNetworkInterfaceEvents_OnRegisterEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnRegisterDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnRegisterDelegate equals handler, with the same release
        /// rule as remove_OnCMSRx.
        /// </summary>
        public void remove_OnRegister(_IMostNetworkInterfaceEvents_OnRegisterEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                // A null list returns at once, which also covers a provider whose last
                // subscription was removed or which was disposed.
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnRegisterDelegate != null) 
                                    && sinkHelper.m_OnRegisterDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnNodeAddress by advising a fresh helper with handler in
        /// m_OnNodeAddressDelegate. The lazy Init call reuses the connection point while any helper
        /// is listed.
        /// </summary>
        public void add_OnNodeAddress(_IMostNetworkInterfaceEvents_OnNodeAddressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnNodeAddressDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnNodeAddressDelegate equals handler, with the same release
        /// rule as remove_OnCMSRx.
        /// </summary>
        public void remove_OnNodeAddress(_IMostNetworkInterfaceEvents_OnNodeAddressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnNodeAddressDelegate != null) 
                                    && sinkHelper.m_OnNodeAddressDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The helper has already been taken out of the list here, so even if
                            // this call throws, a later Cleanup does not unadvise the same cookie
                            // again.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnGroupAddress with its own helper. Duplicate handlers give separate
        /// entries, each needing its own remove_OnGroupAddress call.
        /// </summary>
        public void add_OnGroupAddress(_IMostNetworkInterfaceEvents_OnGroupAddressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnGroupAddressDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnGroupAddressDelegate equals handler, with the same
        /// release rule as remove_OnCMSRx.
        /// </summary>
        public void remove_OnGroupAddress(_IMostNetworkInterfaceEvents_OnGroupAddressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnGroupAddressDelegate != null) 
                                    && sinkHelper.m_OnGroupAddressDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: with [GroupAddress g, GroupAddress g], the first removal
                            // sees count 2 and breaks here. The second removal sees count 1 and
                            // releases the connection point.
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnAlternativePacketAddress by advising a new helper that holds handler in
        /// m_OnAlternativePacketAddressDelegate and appending it to the shared list.
        /// </summary>
        public void add_OnAlternativePacketAddress(_IMostNetworkInterfaceEvents_OnAlternativePacketAddressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnAlternativePacketAddressDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnAlternativePacketAddressDelegate equals handler, with the
        /// same release rule as remove_OnCMSRx.
        /// </summary>
        public void remove_OnAlternativePacketAddress(_IMostNetworkInterfaceEvents_OnAlternativePacketAddressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnAlternativePacketAddressDelegate != null) 
                                    && sinkHelper.m_OnAlternativePacketAddressDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            // Once the connection point and list are null, the next add_ of any
                            // event, not only this one, builds both again through Init.
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnMPR. It sets m_OnMPRDelegate on a fresh helper whose cookie comes from
        /// Advise on the shared connection point.
        /// </summary>
        public void add_OnMPR(_IMostNetworkInterfaceEvents_OnMPREventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnMPRDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnMPRDelegate equals handler, with the same release rule as
        /// remove_OnCMSRx.
        /// </summary>
        public void remove_OnMPR(_IMostNetworkInterfaceEvents_OnMPREventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Equals on the stored delegate, with the null test before it, decides the
                        // match; the first entry that passes is the one removed.
                        if (((sinkHelper.m_OnMPRDelegate != null) 
                                    && sinkHelper.m_OnMPRDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnNPR by advising a new helper with handler in m_OnNPRDelegate. If Init
        /// throws on a null container, nothing is listed and m_ConnectionPoint stays null.
        /// </summary>
        public void add_OnNPR(_IMostNetworkInterfaceEvents_OnNPREventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnNPRDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnNPRDelegate equals handler, with the same release rule as
        /// remove_OnCMSRx.
        /// </summary>
        public void remove_OnNPR(_IMostNetworkInterfaceEvents_OnNPREventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnNPRDelegate != null) 
                                    && sinkHelper.m_OnNPRDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count greater than 1 means other helpers, for this event or any
                            // other, still use the connection point, so it is kept.
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnSBC with its own helper and cookie. It is the last of the add_ methods
        /// that share the lazy Init and list-append steps.
        /// </summary>
        public void add_OnSBC(_IMostNetworkInterfaceEvents_OnSBCEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = new _IMostNetworkInterfaceEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnSBCDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_OnSBCDelegate equals handler, with the same release rule as
        /// remove_OnCMSRx.
        /// </summary>
        public void remove_OnSBC(_IMostNetworkInterfaceEvents_OnSBCEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        _IMostNetworkInterfaceEvents_SinkHelper sinkHelper = ((_IMostNetworkInterfaceEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_OnSBCDelegate != null) 
                                    && sinkHelper.m_OnSBCDelegate.Equals(handler))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            // Reached after removing the only listed helper. Releasing here means
                            // Cleanup later finds m_ConnectionPoint null and does nothing.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only casts the source; no COM call happens until the first handler is added. connectionPointContainer must
        /// implement IConnectionPointContainer or the cast throws InvalidCastException. A null connectionPointContainer
        /// passes the cast and fails later in Init.
        /// </summary>
        public _IMostNetworkInterfaceEvents_EventProvider(object connectionPointContainer)
        {
            // The container is kept for later Init calls. Neither Cleanup nor Dispose releases it;
            // only the connection point obtained from it is released.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
        }

        /// <summary>
        /// A second call finds m_ConnectionPoint null inside Cleanup and does nothing, so repeated
        /// Dispose calls do no COM work.
        /// </summary>
        public void Dispose()
        {
            this.Cleanup();
            // Cleanup has already unadvised the helpers and released the connection point, so the
            // finalizer is suppressed to avoid running Cleanup again.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only when Dispose was not called. It goes through the same Cleanup, including the
        /// lock on this instance, on the finalizer thread.
        /// </summary>
        ~_IMostNetworkInterfaceEvents_EventProvider()
        {
            this.Cleanup();
        }

        /// <summary>
        /// Unadvises every sink still listed and releases the connection point; Dispose and the
        /// finalizer both end here.
        /// </summary>
        private void Cleanup()
        {
            // Takes the same lock as the add_ and remove_ methods, so Cleanup cannot run between a
            // remove_'s RemoveAt and that method's release step.
            System.Threading.Monitor.Enter(this);
            // Any exception from Unadvise or ReleaseComObject is caught and dropped below, so
            // neither Dispose nor the finalizer throws from here. If one is thrown partway, the
            // later cookies are not unadvised and both fields keep their values.
            try
            {
                // A null value means every subscription was already removed through remove_
                // methods or an earlier Cleanup, and nothing is left to release.
                if (this.m_ConnectionPoint != null)
                {
                    // The list is not changed while this loop runs, so each listed cookie is
                    // unadvised in insertion order. That includes helpers holding a null handler,
                    // which no remove_ method can match.
                    for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                    {
                        this.m_ConnectionPoint.Unadvise(((_IMostNetworkInterfaceEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                    }
                    // Released only after every listed cookie has been unadvised, matching the
                    // order the remove_ methods use for their last entry.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    // Resetting both fields makes a later Dispose or finalizer run find nothing to
                    // do, and makes any later add_ call Init and reconnect.
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Runs even after a swallowed exception, so a finalizer run never leaves the
                // instance locked.
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
