/*
 * Connects the COM view-synchronization events to .NET delegates: synchronization enabled,
 * synchronization disabled, SetTime and SetTimeNS. The connection point is found lazily by the
 * first add_ call. Each add_ advises a separate _IViewSynchronizationEvents_SinkHelper that
 * carries only that one event's delegate and its cookie. All those sinks share one list, so any
 * remove_ call counts sinks of every event before deciding to release the connection. Dispose and
 * the finalizer unadvise whatever sinks remain. Every path locks on the provider instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace CANoe
{
	internal sealed partial class _IViewSynchronizationEvents_EventProvider : _IViewSynchronizationEvents_Event, IDisposable
	{
		private void Init()
		{
			IConnectionPoint point = null;
			// These bytes form the id of the outgoing interface requested from the container.
			Guid riid = new Guid(new byte[]
			{
				231,
				186,
				138,
				223,
				47,
				42,
				46,
				68,
				163,
				125,
				171,
				125,
				219,
				151,
				75,
				215
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
			this.m_ConnectionPoint = point;
			// A fresh list per connection; the previous one was dropped when the connection was
			// released.
			this.m_aEventSinkHelpers = new ArrayList();
		}
		public void add_OnSynchronizationEnabled(_IViewSynchronizationEvents_OnSynchronizationEnabledEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IViewSynchronizationEvents_SinkHelper sinkHelper = new _IViewSynchronizationEvents_SinkHelper();
				int dwCookie = 0;
				// Advise comes before the delegate assignment, so a callback arriving in that gap
				// finds no delegate on this sink.
				this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_OnSynchronizationEnabledDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		public void remove_OnSynchronizationEnabled(_IViewSynchronizationEvents_OnSynchronizationEnabledEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					// count is read once, which is sound because the loop breaks right after its
					// single RemoveAt. Unmatched handlers and a null list change nothing.
					if (0 < count)
					{
						do
						{
							_IViewSynchronizationEvents_SinkHelper sinkHelper = (_IViewSynchronizationEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (sinkHelper.m_OnSynchronizationEnabledDelegate != null && sinkHelper.m_OnSynchronizationEnabledDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// count covers sinks of all four events. With an enabled sink and
								// a SetTime sink listed, removing the enabled handler sees 2 and
								// keeps the connection, and removing the SetTime handler
								// afterwards sees 1 and releases it.
								if (count > 1)
								{
									break;
								}
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							else
							{
								i++;
							}
						}
						while (i < count);
					}
				}
			}
		}
		public void add_OnSynchronizationDisabled(_IViewSynchronizationEvents_OnSynchronizationDisabledEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IViewSynchronizationEvents_SinkHelper sinkHelper = new _IViewSynchronizationEvents_SinkHelper();
				int dwCookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				// Only the disabled delegate is set; the sink's other event fields stay null.
				sinkHelper.m_OnSynchronizationDisabledDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		public void remove_OnSynchronizationDisabled(_IViewSynchronizationEvents_OnSynchronizationDisabledEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						do
						{
							_IViewSynchronizationEvents_SinkHelper sinkHelper = (_IViewSynchronizationEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (sinkHelper.m_OnSynchronizationDisabledDelegate != null && sinkHelper.m_OnSynchronizationDisabledDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// Release happens only when this was the last sink of any of the
								// four kinds.
								if (count > 1)
								{
									break;
								}
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							else
							{
								i++;
							}
						}
						while (i < count);
					}
				}
			}
		}
		public void add_OnSetTime(_IViewSynchronizationEvents_OnSetTimeEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IViewSynchronizationEvents_SinkHelper sinkHelper = new _IViewSynchronizationEvents_SinkHelper();
				int dwCookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				// Same steps as the other add_ methods, filling the SetTime delegate.
				sinkHelper.m_OnSetTimeDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		public void remove_OnSetTime(_IViewSynchronizationEvents_OnSetTimeEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						do
						{
							_IViewSynchronizationEvents_SinkHelper sinkHelper = (_IViewSynchronizationEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (sinkHelper.m_OnSetTimeDelegate != null && sinkHelper.m_OnSetTimeDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// Same release rule as the other remove_ methods.
								if (count > 1)
								{
									break;
								}
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							else
							{
								i++;
							}
						}
						while (i < count);
					}
				}
			}
		}
		public void add_OnSetTimeNS(_IViewSynchronizationEvents_OnSetTimeNSEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IViewSynchronizationEvents_SinkHelper sinkHelper = new _IViewSynchronizationEvents_SinkHelper();
				int dwCookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				// Fills the SetTimeNS delegate, which is kept separate from the SetTime one, so
				// each needs its own add and remove.
				sinkHelper.m_OnSetTimeNSDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		public void remove_OnSetTimeNS(_IViewSynchronizationEvents_OnSetTimeNSEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						do
						{
							_IViewSynchronizationEvents_SinkHelper sinkHelper = (_IViewSynchronizationEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (sinkHelper.m_OnSetTimeNSDelegate != null && sinkHelper.m_OnSetTimeNSDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// As above, a count of 1 read before the removal means the list is
								// now empty.
								if (count > 1)
								{
									break;
								}
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							else
							{
								i++;
							}
						}
						while (i < count);
					}
				}
			}
		}
		public _IViewSynchronizationEvents_EventProvider(object connectionPointContainer)
		{
			// The cast fails unless the object implements IConnectionPointContainer. No connection
			// is made until an add_ call.
			this.m_ConnectionPointContainer = (IConnectionPointContainer)connectionPointContainer;
		}
		/// <summary>
		/// Runs the finalizer's cleanup now, then tells the GC not to run it again for this instance.
		/// </summary>
		public void Dispose()
		{
			this.Cleanup();
			GC.SuppressFinalize(this);
		}

		~_IViewSynchronizationEvents_EventProvider()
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
				// Skipped when no connection was ever made or the last remove_ call already
				// released it.
				if (this.m_ConnectionPoint != null)
				{
					for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
					{
						this.m_ConnectionPoint.Unadvise(((_IViewSynchronizationEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
					}
					System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
					this.m_ConnectionPoint = null;
					// With both fields cleared, a later add_ call runs Init again and reconnects.
					this.m_aEventSinkHelpers = null;
				}
			}
			catch (System.Exception)
			{
			}
			finally
			{
				// Exit sits in finally, so the lock is released whether the body completes or
				// throws.
				System.Threading.Monitor.Exit(this);
			}
		}
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
	}
}
