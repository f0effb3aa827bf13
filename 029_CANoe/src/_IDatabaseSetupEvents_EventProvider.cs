/*
 * Connects COM database-setup change notifications to .NET delegates. The provider connects
 * lazily: the first add_OnChange asks the container for the connection point, and each add advises
 * a fresh sink helper that carries one delegate and its cookie. remove_OnChange unadvises the
 * first sink whose delegate equals the handler. When that was the last sink, it releases the
 * connection point so that the next add connects again. Dispose or the finalizer unadvise whatever
 * sinks remain, and every one of these paths locks on the provider instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace CANoe
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IDatabaseSetupEvents_SinkHelper : _IDatabaseSetupEvents
	{
		public void OnChange()
		{
			if (this.m_OnChangeDelegate != null)
			{
				this.m_OnChangeDelegate();
			}
		}
		internal _IDatabaseSetupEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnChangeDelegate = null;
		}
		public _IDatabaseSetupEvents_OnChangeEventHandler m_OnChangeDelegate;
		public int m_dwCookie;
	}
	internal sealed partial class _IDatabaseSetupEvents_EventProvider : _IDatabaseSetupEvents_Event, IDisposable
	{
		private void Init()
		{
			IConnectionPoint point = null;
			// These bytes form the id of the outgoing interface requested from the container, and
			// the sink helpers are advised on the point found for it.
			Guid riid = new Guid(new byte[]
			{
				238,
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
				123
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
			this.m_ConnectionPoint = point;
			this.m_aEventSinkHelpers = new ArrayList();
		}
		public void add_OnChange(_IDatabaseSetupEvents_OnChangeEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IDatabaseSetupEvents_SinkHelper sinkHelper = new _IDatabaseSetupEvents_SinkHelper();
				int dwCookie = 0;
				// The sink is advised before its delegate is set. Because OnChange null-checks the
				// delegate, a callback that arrives in between is dropped rather than throwing.
				this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_OnChangeDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		public void remove_OnChange(_IDatabaseSetupEvents_OnChangeEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					// count is read once. That holds up because the loop breaks right after its
					// single RemoveAt. Only the first equal delegate is removed, so a handler
					// added twice needs two removes.
					if (0 < count)
					{
						do
						{
							_IDatabaseSetupEvents_SinkHelper sinkHelper = (_IDatabaseSetupEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (sinkHelper.m_OnChangeDelegate != null && sinkHelper.m_OnChangeDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// count was taken before the removal, so a value of 1 means the
								// list is now empty; only then is the connection released and the
								// list dropped.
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
		public _IDatabaseSetupEvents_EventProvider(object connectionPointContainer)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)connectionPointContainer;
		}
		public void Dispose()
		{
			this.Cleanup();
			GC.SuppressFinalize(this);
		}

		~_IDatabaseSetupEvents_EventProvider()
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
						this.m_ConnectionPoint.Unadvise(((_IDatabaseSetupEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
	}
}
