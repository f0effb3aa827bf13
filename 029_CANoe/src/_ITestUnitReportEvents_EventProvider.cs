/*
 * Subscribes .NET handlers to the report-generated event of a COM object. The first
 * add_OnGenerated finds the connection point through the stored container. Each handler then gets
 * its own sink helper, advised separately, whose cookie is kept in a list. remove_OnGenerated
 * unadvises the first helper whose delegate equals the handler and releases the connection point
 * when that helper was the only one. Dispose and the finalizer unadvise any helpers still listed,
 * and the instance itself is the lock for all of these.
 */
namespace CANoe
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class _ITestUnitReportEvents_EventProvider : _ITestUnitReportEvents_Event, IDisposable
    {
        /// <summary>
        /// Cast once in the constructor and kept for the provider's lifetime, so Init can run again
        /// after a full release.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid guid = new Guid(new byte[] { 
                0x3d, 70, 0x6f, 0xc3, 0xff, 0xb9, 0x16, 0x4e, 0xa2, 0xc0, 0xb1, 150, 0x4c, 0x84, 0x21, 250
             });
            // Looks up the connection point for the event interface named by the GUID above.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnGenerated(_ITestUnitReportEvents_OnGeneratedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // The point is null both before the first add and after the last remove, so either
                // case leads to Init.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ITestUnitReportEvents_SinkHelper element = new _ITestUnitReportEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(element, out pdwCookie);
                // The cookie is stored before the helper is listed, so every listed helper can be
                // unadvised by remove_OnGenerated or Cleanup.
                element.m_dwCookie = pdwCookie;
                element.m_OnGeneratedDelegate = handler;
                this.m_aEventSinkHelpers.Add(element);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnGenerated(_ITestUnitReportEvents_OnGeneratedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // Example: with three handlers added, removing the second sees count 3,
                    // unadvises its cookie, and leaves two helpers and the connection point in
                    // place.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _ITestUnitReportEvents_SinkHelper helper = (_ITestUnitReportEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if (!(helper.m_OnGeneratedDelegate == null) && helper.m_OnGeneratedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Count 1 means this removal emptied the list.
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

        public _ITestUnitReportEvents_EventProvider(object connectionPointContainer)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) connectionPointContainer;
        }

        public void Dispose()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        ~_ITestUnitReportEvents_EventProvider()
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
                        this.m_ConnectionPoint.Unadvise(((_ITestUnitReportEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
