/*
 * Passes COM test-report notifications, with their success flag and two file names, to .NET
 * delegates. The first add_OnReportGenerated call finds the connection point. Each add then
 * advises a new sink helper holding the handler and its cookie. remove_OnReportGenerated unadvises
 * the first sink with an equal delegate and releases the connection once no sink is left. Dispose
 * and the finalizer unadvise any remaining sinks under the same instance lock.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace CANoe
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _ITestReportEvents_SinkHelper : _ITestReportEvents
	{
		public void OnReportGenerated(bool success, string sourceFullName, string generatedFullName)
		{
			if (this.m_OnReportGeneratedDelegate != null)
			{
				// The three arguments pass through unchanged, in the order the COM source supplied
				// them.
				this.m_OnReportGeneratedDelegate(success, sourceFullName, generatedFullName);
			}
		}
		internal _ITestReportEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnReportGeneratedDelegate = null;
		}
		public _ITestReportEvents_OnReportGeneratedEventHandler m_OnReportGeneratedDelegate;
		/// <summary>
		/// Cookie from Advise, used to unadvise exactly this sink.
		/// </summary>
		public int m_dwCookie;
	}
	internal sealed partial class _ITestReportEvents_EventProvider : _ITestReportEvents_Event, IDisposable
	{
		private void Init()
		{
			IConnectionPoint point = null;
			// These bytes form the id of the outgoing interface looked up on the container.
			Guid riid = new Guid(new byte[]
			{
				171,
				17,
				181,
				2,
				252,
				133,
				193,
				69,
				169,
				113,
				125,
				129,
				183,
				231,
				196,
				160
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
			this.m_ConnectionPoint = point;
			this.m_aEventSinkHelpers = new ArrayList();
		}
		public void add_OnReportGenerated(_ITestReportEvents_OnReportGeneratedEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ITestReportEvents_SinkHelper sinkHelper = new _ITestReportEvents_SinkHelper();
				int dwCookie = 0;
				// Advise runs before the handler is assigned. The sink's null check means an early
				// callback is simply dropped.
				this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_OnReportGeneratedDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		public void remove_OnReportGenerated(_ITestReportEvents_OnReportGeneratedEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					// Nothing happens when the list is null or empty. Only the first sink with an
					// equal delegate is removed, so a handler added twice needs two removes.
					if (0 < count)
					{
						do
						{
							_ITestReportEvents_SinkHelper sinkHelper = (_ITestReportEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (sinkHelper.m_OnReportGeneratedDelegate != null && sinkHelper.m_OnReportGeneratedDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// A count of 1, read before the removal, means the list is now
								// empty. Only then is the connection point released, which makes
								// the next add call Init again.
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
		public _ITestReportEvents_EventProvider(object connectionPointContainer)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)connectionPointContainer;
		}
		public void Dispose()
		{
			this.Cleanup();
			GC.SuppressFinalize(this);
		}

		~_ITestReportEvents_EventProvider()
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
				// A null connection point means no sinks remain, so there is nothing to unadvise.
				if (this.m_ConnectionPoint != null)
				{
					for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
					{
						this.m_ConnectionPoint.Unadvise(((_ITestReportEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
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
