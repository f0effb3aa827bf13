/*
 * Connects the COM measurement events OnInit, OnStart, OnStop and OnExit to .NET delegates through
 * one connection point, found lazily on the first add_ call. Each add_ call advises its own sink
 * helper, which holds just that one delegate. The source may call an advised sink for any of the
 * four events, but its other three delegate fields are null, so those calls do nothing. The sinks
 * for all four events share one list. A remove_ call therefore matches only its own event's
 * delegate, yet counts sinks of every kind when deciding whether to release the connection point.
 * Add, remove and cleanup all lock on the provider instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace CANoe
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IMeasurementEvents_SinkHelper : _IMeasurementEvents
	{
		/// <summary>
		/// Each of the four callbacks forwards only when its delegate is set. A sink made by one
		/// add_ call holds a single delegate, so the other three callbacks are no-ops on it.
		/// </summary>
		public void OnInit()
		{
			if (this.m_OnInitDelegate != null)
			{
				this.m_OnInitDelegate();
			}
		}
		public void OnStart()
		{
			if (this.m_OnStartDelegate != null)
			{
				this.m_OnStartDelegate();
			}
		}
		public void OnStop()
		{
			if (this.m_OnStopDelegate != null)
			{
				this.m_OnStopDelegate();
			}
		}
		public void OnExit()
		{
			if (this.m_OnExitDelegate != null)
			{
				this.m_OnExitDelegate();
			}
		}
		internal _IMeasurementEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnInitDelegate = null;
			this.m_OnStartDelegate = null;
			this.m_OnStopDelegate = null;
			this.m_OnExitDelegate = null;
		}
		public _IMeasurementEvents_OnInitEventHandler m_OnInitDelegate;
		public _IMeasurementEvents_OnStartEventHandler m_OnStartDelegate;
		public _IMeasurementEvents_OnStopEventHandler m_OnStopDelegate;
		public _IMeasurementEvents_OnExitEventHandler m_OnExitDelegate;
		/// <summary>
		/// Cookie returned by Advise; remove_ and Cleanup hand it back to Unadvise for this sink.
		/// </summary>
		public int m_dwCookie;
	}
	internal sealed partial class _IMeasurementEvents_EventProvider : _IMeasurementEvents_Event, IDisposable
	{
		private void Init()
		{
			IConnectionPoint point = null;
			// These bytes form the id of the outgoing interface requested from the container. Init
			// runs only while no connection point is held.
			Guid riid = new Guid(new byte[]
			{
				183,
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
				123
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
			this.m_ConnectionPoint = point;
			// Starts an empty list; any sinks from an earlier connection were dropped when that
			// connection was released.
			this.m_aEventSinkHelpers = new ArrayList();
		}
		public void add_OnInit(_IMeasurementEvents_OnInitEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IMeasurementEvents_SinkHelper sinkHelper = new _IMeasurementEvents_SinkHelper();
				int dwCookie = 0;
				// Advise happens before the delegate is set. Because the sink null-checks it, an
				// event that arrives in between is ignored.
				this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_OnInitDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		public void remove_OnInit(_IMeasurementEvents_OnInitEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					// count is taken before the loop and the loop breaks right after its one
					// RemoveAt, so the index never runs past the shrunk list. A handler that
					// matches nothing, or a null list, leaves all state as it was.
					if (0 < count)
					{
						do
						{
							_IMeasurementEvents_SinkHelper sinkHelper = (_IMeasurementEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (sinkHelper.m_OnInitDelegate != null && sinkHelper.m_OnInitDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// count includes sinks for all four events. With one OnInit sink
								// and one OnStop sink, removing the OnInit handler sees a count of
								// 2 and keeps the connection; removing the OnStop handler next
								// sees 1 and releases it.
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
		public void add_OnStart(_IMeasurementEvents_OnStartEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IMeasurementEvents_SinkHelper sinkHelper = new _IMeasurementEvents_SinkHelper();
				int dwCookie = 0;
				// Same steps as add_OnInit; only the delegate field that gets filled differs.
				this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_OnStartDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		public void remove_OnStart(_IMeasurementEvents_OnStartEventHandler handler)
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
							_IMeasurementEvents_SinkHelper sinkHelper = (_IMeasurementEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (sinkHelper.m_OnStartDelegate != null && sinkHelper.m_OnStartDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// Same rule as remove_OnInit: the connection is released only when
								// this sink was the last one of any event kind.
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
		public void add_OnStop(_IMeasurementEvents_OnStopEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IMeasurementEvents_SinkHelper sinkHelper = new _IMeasurementEvents_SinkHelper();
				int dwCookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				// The sink gets only the OnStop delegate; its OnInit, OnStart and OnExit callbacks
				// stay inert.
				sinkHelper.m_OnStopDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		public void remove_OnStop(_IMeasurementEvents_OnStopEventHandler handler)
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
							_IMeasurementEvents_SinkHelper sinkHelper = (_IMeasurementEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (sinkHelper.m_OnStopDelegate != null && sinkHelper.m_OnStopDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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
		public void add_OnExit(_IMeasurementEvents_OnExitEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IMeasurementEvents_SinkHelper sinkHelper = new _IMeasurementEvents_SinkHelper();
				int dwCookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				// Only the OnExit delegate is set on this sink.
				sinkHelper.m_OnExitDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		public void remove_OnExit(_IMeasurementEvents_OnExitEventHandler handler)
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
							_IMeasurementEvents_SinkHelper sinkHelper = (_IMeasurementEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (sinkHelper.m_OnExitDelegate != null && sinkHelper.m_OnExitDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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
		public _IMeasurementEvents_EventProvider(object connectionPointContainer)
		{
			// The cast throws if the object does not implement IConnectionPointContainer. No
			// connection is made until the first add_ call.
			this.m_ConnectionPointContainer = (IConnectionPointContainer)connectionPointContainer;
		}
		/// <summary>
		/// Runs the finalizer's cleanup directly, then suppresses the finalizer so the GC does not run
		/// it a second time.
		/// </summary>
		public void Dispose()
		{
			this.Cleanup();
			GC.SuppressFinalize(this);
		}

		~_IMeasurementEvents_EventProvider()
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
				// Skipped when the connection was never opened or a remove_ call already released
				// it after the last sink.
				if (this.m_ConnectionPoint != null)
				{
					for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
					{
						this.m_ConnectionPoint.Unadvise(((_IMeasurementEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
					}
					System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
					// Clearing both fields lets a later add_ call reconnect through Init, even
					// after Dispose.
					this.m_ConnectionPoint = null;
					this.m_aEventSinkHelpers = null;
				}
			}
			catch (System.Exception)
			{
			}
			finally
			{
				// Exit sits in finally, so the lock is freed even when the body throws.
				System.Threading.Monitor.Exit(this);
			}
		}
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
	}
}
