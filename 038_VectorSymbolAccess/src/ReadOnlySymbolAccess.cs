/*
 * Wraps an existing ISymbolAccess so that callers get the same symbol queries and filter
 * factories, but receive this class's own ReadOnly configurator objects instead of the wrapped
 * instance's configurators. The constructor stores the wrapped instance. InitializeComponent then
 * builds one ReadOnly object around each of six configurators read from it and subscribes to its
 * DataSourcesChanged and Closed events. Every query, filter factory, update suspend/resume call,
 * Utilities and ConvertToNative pass straight through to the wrapped instance and return its
 * result unchanged, while the two events are re-raised with this wrapper as sender. IsReadOnly
 * always reports true, SetLanguage does nothing and PredefinedSymbolConfigurator yields null.
 * Dispose unsubscribes from the wrapped events and disposes the six ReadOnly objects once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using JaldaNex;

namespace Vector.SymbolAccess
{
	/// <summary>
	/// Implements ISymbolAccess by delegation: all calls that are not answered locally go to
	/// mSymbolAccess. The class keeps no state of its own beyond the six ReadOnly configurator
	/// objects, the two event delegate fields and the disposed flag.
	/// </summary>
	public class ReadOnlySymbolAccess : ISymbolAccess
	{
		/// <summary>
		/// The wrapped instance must be stored before InitializeComponent runs, because that method
		/// reads its configurators and events through mSymbolAccess. A null symbolAccess is not
		/// checked here, so InitializeComponent throws a NullReferenceException on its first
		/// property access.
		/// </summary>
		public ReadOnlySymbolAccess(ISymbolAccess symbolAccess)
		{
			mSymbolAccess = symbolAccess;
			// Starts out not disposed; only the disposing branch of Dispose sets it to true, and
			// nothing in this class resets it.
			mIsDisposed = false;
			// Runs last: it depends on the field assigned above, and it attaches this instance's
			// handlers to the wrapped events, which Dispose later detaches.
			InitializeComponent();
		}

		#region Dispose

		#region Core Handling
		/// <summary>
		/// Guards the disposing branch so that handlers are detached and the ReadOnly objects
		/// disposed only once. It is set only after every step of that branch has returned, so if
		/// one of the Dispose calls throws it stays false and a later Dispose repeats the whole
		/// sequence.
		/// </summary>
		private bool mIsDisposed;

		/// <summary>
		/// Disposing pattern: with disposing true it tears down the managed state once; with
		/// disposing false it does nothing at all. MarshalAs U1 marshals the flag as a one-byte
		/// boolean when this method is reached from native code.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (!mIsDisposed)
				{
					// Detaching first means the wrapped instance stops calling this wrapper's
					// handlers before the ReadOnly objects are disposed. Without this, a disposed
					// wrapper would keep re-raising DataSourcesChanged and Closed to its
					// subscribers, and the wrapped event would keep a delegate pointing at this
					// object.
					mSymbolAccess.DataSourcesChanged -= SymbolAccess_DataSourcesChanged;
					mSymbolAccess.Closed -= SymbolAccess_Closed;

					// One IDisposable local is reused for all six objects. Each assignment below
					// compiles only because every ReadOnly configurator type converts implicitly
					// to IDisposable.
					IDisposable disposable;

					// The null checks skip any field that holds null. The six objects are disposed
					// in the same order in which InitializeComponent created them.
					disposable = mCOMdbLibConfigurator;
					if (null != disposable)
					{
						disposable.Dispose();
					}

					// Same step for the CANdela object; an exception from the Dispose call above
					// would skip this one and every later one.
					disposable = mCANdelaConfigurator;
					if (null != disposable)
					{
						disposable.Dispose();
					}

					// Same step for the system variable configurator object.
					disposable = mSysVarConfigurator;
					if (null != disposable)
					{
						disposable.Dispose();
					}

					// Same step for the parameter server configurator object.
					disposable = mParameterServerConfigurator;
					if (null != disposable)
					{
						disposable.Dispose();
					}

					// Same step for the function bus configurator object.
					disposable = mFunctionBusConfigurator;
					if (null != disposable)
					{
						disposable.Dispose();
					}

					// Last of the six. The wrapped ISymbolAccess itself is never disposed here, so
					// its lifetime stays with whoever passed it to the constructor.
					disposable = mPhysicalNetworkConfigurator;
					if (null != disposable)
					{
						disposable.Dispose();
					}

					// Reached only after all six Dispose calls have returned, so a throwing
					// Dispose leaves the flag false.
					mIsDisposed = true;
				}
			}
		}
		#endregion

		#region Implementing IDisposable
		/// <summary>
		/// Public entry point: runs the disposing branch, then tells the garbage collector not to
		/// run a finalizer for this object. Calling it twice does no harm, because the second
		/// Dispose(true) finds mIsDisposed set and returns without doing anything.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		#endregion

		#region Extension Methods
		/// <summary>
		/// Accepts and ignores the language value. It is not forwarded, so a call on this wrapper
		/// leaves the wrapped instance's language as it was.
		/// </summary>
		virtual public void SetLanguage(UInt32 language)
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Returns true without asking the wrapped instance, so that instance's own IsReadOnly
		/// value is never seen through this wrapper. MarshalAs U1 gives the result a one-byte
		/// native form.
		/// </summary>
		virtual public bool IsReadOnly
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return true;
			}
		}
		#endregion

		#region Fields
		/// <summary>
		/// Backing delegate for DataSourcesChanged. It is null until the first handler is added and
		/// is changed only inside the synchronized add and remove accessors.
		/// </summary>
		private EventHandler<DataSourcesChangedEventArgs> mDataSourcesChanged;
		/// <summary>
		/// Backing delegate for Closed; it follows the same rules as mDataSourcesChanged.
		/// </summary>
		private EventHandler mClosed;
		/// <summary>
		/// The instance that every forwarding member calls. It is assigned only in the constructor.
		/// </summary>
		private ISymbolAccess mSymbolAccess;
		/// <summary>
		/// These six fields are filled once in InitializeComponent around the wrapped instance's
		/// configurators, returned by the configurator properties below and disposed by Dispose.
		/// </summary>
		private ReadOnlyCOMdbLibConfigurator mCOMdbLibConfigurator;
		private ReadOnlyCANdelaConfigurator mCANdelaConfigurator;
		private ReadOnlySysVarConfigurator mSysVarConfigurator;
		private ReadOnlyParameterServerConfigurator mParameterServerConfigurator;
		private ReadOnlyFunctionBusConfigurator mFunctionBusConfigurator;
		private ReadOnlyPhysicalNetworkConfigurator mPhysicalNetworkConfigurator;
		#endregion

		#region ISymbolAccess Members

		/// <summary>
		/// Returns the object built in InitializeComponent, never the wrapped instance's
		/// configurator. Every call returns the same object.
		/// </summary>
		virtual public ICOMdbLibConfigurator COMdbLibConfigurator
		{
			get { return mCOMdbLibConfigurator; }
		}

		/// <summary>
		/// Returns the CANdela object created at construction; the wrapped CANdelaConfigurator
		/// property is not read again.
		/// </summary>
		virtual public ICANdelaConfigurator CANdelaConfigurator
		{
			get { return mCANdelaConfigurator; }
		}

		/// <summary>
		/// Returns the system variable object created at construction.
		/// </summary>
		virtual public ISysVarConfigurator SysVarConfigurator
		{
			get { return mSysVarConfigurator; }
		}

		/// <summary>
		/// Returns the parameter server object created at construction.
		/// </summary>
		virtual public IParameterServerConfigurator ParameterServerConfigurator
		{
			get { return mParameterServerConfigurator; }
		}

		/// <summary>
		/// Returns the function bus object created at construction.
		/// </summary>
		virtual public IFunctionBusConfigurator FunctionBusConfigurator
		{
			get { return mFunctionBusConfigurator; }
		}

		/// <summary>
		/// Returns the physical network object created at construction.
		/// </summary>
		virtual public IPhysicalNetworkConfigurator PhysicalNetworkConfigurator
		{
			get { return mPhysicalNetworkConfigurator; }
		}

		/// <summary>
		/// Always returns null. No ReadOnly object exists for this configurator, and the wrapped
		/// one is not handed out either, so callers must be prepared for null here even when the
		/// wrapped instance has one.
		/// </summary>
		virtual public IPredefinedSymbolConfigurator PredefinedSymbolConfigurator
		{
			get { return null; }
		}

		/// <summary>
		/// Unlike the configurators, Utilities is returned unwrapped: the wrapped instance's
		/// property is read again on each call, and its value is passed on as is.
		/// </summary>
		virtual public ISymbolAccessUtilities Utilities
		{
			get { return mSymbolAccess.Utilities; }
		}

		/// <summary>
		/// The pointer comes from the wrapped instance, not from this wrapper, so native code gets
		/// whatever the wrapped instance produces; this class adds nothing to it.
		/// </summary>
		virtual public IntPtr ConvertToNative()
		{
			return mSymbolAccess.ConvertToNative();
		}

		/// <summary>
		/// Each network query passes the filter unchanged to the wrapped method of the same name.
		/// It returns that method's list object directly; no copy is made here.
		/// </summary>
		virtual public IList<INetworkItem> GetNetworkSymbols(INetworkFilter filter)
		{
			return mSymbolAccess.GetNetworkSymbols(filter);
		}

		/// <summary>
		/// CAN variant of the network query. The bus-specific variants that follow differ only in
		/// which wrapped method they call.
		/// </summary>
		virtual public IList<INetworkItem> GetCANNetworkSymbols(INetworkFilter filter)
		{
			return mSymbolAccess.GetCANNetworkSymbols(filter);
		}

		virtual public IList<INetworkItem> GetLINNetworkSymbols(INetworkFilter filter)
		{
			return mSymbolAccess.GetLINNetworkSymbols(filter);
		}

		virtual public IList<INetworkItem> GetFlexRayNetworkSymbols(INetworkFilter filter)
		{
			return mSymbolAccess.GetFlexRayNetworkSymbols(filter);
		}

		virtual public IList<INetworkItem> GetMOSTNetworkSymbols(INetworkFilter filter)
		{
			return mSymbolAccess.GetMOSTNetworkSymbols(filter);
		}

		virtual public IList<INetworkItem> GetEthernetNetworkSymbols(INetworkFilter filter)
		{
			return mSymbolAccess.GetEthernetNetworkSymbols(filter);
		}

		/// <summary>
		/// The A429 and AFDX variants follow the same pass-through pattern as the other buses.
		/// </summary>
		virtual public IList<INetworkItem> GetA429NetworkSymbols(INetworkFilter filter)
		{
			return mSymbolAccess.GetA429NetworkSymbols(filter);
		}

		virtual public IList<INetworkItem> GetAFDXNetworkSymbols(INetworkFilter filter)
		{
			return mSymbolAccess.GetAFDXNetworkSymbols(filter);
		}

		/// <summary>
		/// Node queries come in two parent kinds, environment variable and network. Each overload's
		/// parameter types match one overload on the wrapped interface, so the forwarded call binds
		/// to that same overload at compile time.
		/// </summary>
		virtual public IList<INodeItem> GetNodeSymbols(INodeFilter filter, IEnvVarItem parent)
		{
			return mSymbolAccess.GetNodeSymbols(filter, parent);
		}

		virtual public IList<INodeItem> GetNodeSymbols(INodeFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetNodeSymbols(filter, parent);
		}

		/// <summary>
		/// The bus-specific node queries accept only a network parent; they have no environment
		/// variable form.
		/// </summary>
		virtual public IList<INodeItem> GetCANNodeSymbols(INodeFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetCANNodeSymbols(filter, parent);
		}

		virtual public IList<INodeItem> GetLINNodeSymbols(INodeFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetLINNodeSymbols(filter, parent);
		}

		virtual public IList<INodeItem> GetFlexRayNodeSymbols(INodeFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetFlexRayNodeSymbols(filter, parent);
		}

		virtual public IList<INodeItem> GetMOSTNodeSymbols(INodeFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetMOSTNodeSymbols(filter, parent);
		}

		virtual public IList<INodeItem> GetEthernetNodeSymbols(INodeFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetEthernetNodeSymbols(filter, parent);
		}

		virtual public IList<INodeItem> GetA429NodeSymbols(INodeFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetA429NodeSymbols(filter, parent);
		}

		virtual public IList<INodeItem> GetAFDXNodeSymbols(INodeFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetAFDXNodeSymbols(filter, parent);
		}

		/// <summary>
		/// Frame-or-PDU queries accept a node parent, a network parent or no parent. The parentless
		/// form forwards only the filter.
		/// </summary>
		virtual public IList<IFrameOrPDUItem> GetFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetFrameOrPDUSymbols(filter, parent);
		}

		virtual public IList<IFrameOrPDUItem> GetFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetFrameOrPDUSymbols(filter, parent);
		}

		virtual public IList<IFrameOrPDUItem> GetFrameOrPDUSymbols(IFrameOrPDUFilter filter)
		{
			return mSymbolAccess.GetFrameOrPDUSymbols(filter);
		}

		/// <summary>
		/// The CAN set repeats the three parent forms. Each of the other buses below has the same
		/// three forms in the same order.
		/// </summary>
		virtual public IList<IFrameOrPDUItem> GetCANFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetCANFrameOrPDUSymbols(filter, parent);
		}

		virtual public IList<IFrameOrPDUItem> GetCANFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetCANFrameOrPDUSymbols(filter, parent);
		}

		virtual public IList<IFrameOrPDUItem> GetCANFrameOrPDUSymbols(IFrameOrPDUFilter filter)
		{
			return mSymbolAccess.GetCANFrameOrPDUSymbols(filter);
		}

		virtual public IList<IFrameOrPDUItem> GetLINFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetLINFrameOrPDUSymbols(filter, parent);
		}

		virtual public IList<IFrameOrPDUItem> GetLINFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetLINFrameOrPDUSymbols(filter, parent);
		}

		virtual public IList<IFrameOrPDUItem> GetLINFrameOrPDUSymbols(IFrameOrPDUFilter filter)
		{
			return mSymbolAccess.GetLINFrameOrPDUSymbols(filter);
		}

		virtual public IList<IFrameOrPDUItem> GetFlexRayFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetFlexRayFrameOrPDUSymbols(filter, parent);
		}

		virtual public IList<IFrameOrPDUItem> GetFlexRayFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetFlexRayFrameOrPDUSymbols(filter, parent);
		}

		virtual public IList<IFrameOrPDUItem> GetFlexRayFrameOrPDUSymbols(IFrameOrPDUFilter filter)
		{
			return mSymbolAccess.GetFlexRayFrameOrPDUSymbols(filter);
		}

		virtual public IList<IFrameOrPDUItem> GetMOSTFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetMOSTFrameOrPDUSymbols(filter, parent);
		}

		virtual public IList<IFrameOrPDUItem> GetMOSTFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetMOSTFrameOrPDUSymbols(filter, parent);
		}

		virtual public IList<IFrameOrPDUItem> GetMOSTFrameOrPDUSymbols(IFrameOrPDUFilter filter)
		{
			return mSymbolAccess.GetMOSTFrameOrPDUSymbols(filter);
		}

		virtual public IList<IFrameOrPDUItem> GetEthernetFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetEthernetFrameOrPDUSymbols(filter, parent);
		}

		virtual public IList<IFrameOrPDUItem> GetEthernetFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetEthernetFrameOrPDUSymbols(filter, parent);
		}

		virtual public IList<IFrameOrPDUItem> GetEthernetFrameOrPDUSymbols(IFrameOrPDUFilter filter)
		{
			return mSymbolAccess.GetEthernetFrameOrPDUSymbols(filter);
		}

		virtual public IList<IFrameOrPDUItem> GetA429FrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetA429FrameOrPDUSymbols(filter, parent);
		}

		virtual public IList<IFrameOrPDUItem> GetA429FrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetA429FrameOrPDUSymbols(filter, parent);
		}

		virtual public IList<IFrameOrPDUItem> GetA429FrameOrPDUSymbols(IFrameOrPDUFilter filter)
		{
			return mSymbolAccess.GetA429FrameOrPDUSymbols(filter);
		}

		virtual public IList<IFrameOrPDUItem> GetAFDXFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetAFDXFrameOrPDUSymbols(filter, parent);
		}

		virtual public IList<IFrameOrPDUItem> GetAFDXFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetAFDXFrameOrPDUSymbols(filter, parent);
		}

		virtual public IList<IFrameOrPDUItem> GetAFDXFrameOrPDUSymbols(IFrameOrPDUFilter filter)
		{
			return mSymbolAccess.GetAFDXFrameOrPDUSymbols(filter);
		}

		/// <summary>
		/// Plain frame queries return IFrameItem lists for frame, node or network parents, and
		/// overload resolution picks the wrapped method by the parent's static type.
		/// </summary>
		virtual public IList<IFrameItem> GetFrameSymbols(IFrameOrPDUFilter filter, IFrameItem parent)
		{
			return mSymbolAccess.GetFrameSymbols(filter, parent);
		}

		virtual public IList<IFrameItem> GetFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetFrameSymbols(filter, parent);
		}

		virtual public IList<IFrameItem> GetFrameSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetFrameSymbols(filter, parent);
		}

		virtual public IList<IFrameItem> GetCANFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetCANFrameSymbols(filter, parent);
		}

		virtual public IList<IFrameItem> GetCANFrameSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetCANFrameSymbols(filter, parent);
		}

		/// <summary>
		/// The FlexRay frame queries differ in their element type: they return IFlexRayFrameItem
		/// lists instead of IFrameItem.
		/// </summary>
		virtual public IList<IFlexRayFrameItem> GetFlexRayFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetFlexRayFrameSymbols(filter, parent);
		}

		virtual public IList<IFlexRayFrameItem> GetFlexRayFrameSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetFlexRayFrameSymbols(filter, parent);
		}

		virtual public IList<IFrameItem> GetEthernetFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetEthernetFrameSymbols(filter, parent);
		}

		virtual public IList<IFrameItem> GetEthernetFrameSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetEthernetFrameSymbols(filter, parent);
		}

		virtual public IList<IFrameItem> GetAFDXFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetAFDXFrameSymbols(filter, parent);
		}

		virtual public IList<IFrameItem> GetAFDXFrameSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetAFDXFrameSymbols(filter, parent);
		}

		/// <summary>
		/// The C2X frame query takes a frame as its parent, not a node or network, and has no other
		/// overload here.
		/// </summary>
		virtual public IList<IFrameItem> GetC2XFrameSymbols(IFrameOrPDUFilter filter, IFrameItem parent)
		{
			return mSymbolAccess.GetC2XFrameSymbols(filter, parent);
		}

		/// <summary>
		/// PDU queries accept a PDU group, frame, node or network as parent; each form passes
		/// through to the matching wrapped overload.
		/// </summary>
		virtual public IList<IPDUItem> GetPDUSymbols(IFrameOrPDUFilter filter, IPDUGroupItem parent)
		{
			return mSymbolAccess.GetPDUSymbols(filter, parent);
		}

		virtual public IList<IPDUItem> GetPDUSymbols(IFrameOrPDUFilter filter, IFrameItem parent)
		{
			return mSymbolAccess.GetPDUSymbols(filter, parent);
		}

		virtual public IList<IPDUItem> GetPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetPDUSymbols(filter, parent);
		}

		virtual public IList<IPDUItem> GetPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetPDUSymbols(filter, parent);
		}

		/// <summary>
		/// The CAN PDU queries offer the frame, node and network forms but no PDU group form.
		/// </summary>
		virtual public IList<IPDUItem> GetCANPDUSymbols(IFrameOrPDUFilter filter, IFrameItem parent)
		{
			return mSymbolAccess.GetCANPDUSymbols(filter, parent);
		}

		virtual public IList<IPDUItem> GetCANPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetCANPDUSymbols(filter, parent);
		}

		virtual public IList<IPDUItem> GetCANPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetCANPDUSymbols(filter, parent);
		}

		/// <summary>
		/// The FlexRay PDU queries use IFlexRayFrameItem as their frame parent and return
		/// IFlexRayPDUItem lists.
		/// </summary>
		virtual public IList<IFlexRayPDUItem> GetFlexRayPDUSymbols(IFrameOrPDUFilter filter, IFlexRayFrameItem parent)
		{
			return mSymbolAccess.GetFlexRayPDUSymbols(filter, parent);
		}

		virtual public IList<IFlexRayPDUItem> GetFlexRayPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetFlexRayPDUSymbols(filter, parent);
		}

		virtual public IList<IFlexRayPDUItem> GetFlexRayPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetFlexRayPDUSymbols(filter, parent);
		}

		/// <summary>
		/// The Ethernet and AFDX PDU queries follow the CAN pattern of frame, node and network
		/// parents.
		/// </summary>
		virtual public IList<IPDUItem> GetEthernetPDUSymbols(IFrameOrPDUFilter filter, IFrameItem parent)
		{
			return mSymbolAccess.GetEthernetPDUSymbols(filter, parent);
		}

		virtual public IList<IPDUItem> GetEthernetPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetEthernetPDUSymbols(filter, parent);
		}

		virtual public IList<IPDUItem> GetEthernetPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetEthernetPDUSymbols(filter, parent);
		}

		virtual public IList<IPDUItem> GetAFDXPDUSymbols(IFrameOrPDUFilter filter, IFrameItem parent)
		{
			return mSymbolAccess.GetAFDXPDUSymbols(filter, parent);
		}

		virtual public IList<IPDUItem> GetAFDXPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetAFDXPDUSymbols(filter, parent);
		}

		virtual public IList<IPDUItem> GetAFDXPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetAFDXPDUSymbols(filter, parent);
		}

		/// <summary>
		/// PDU groups can be listed under another PDU group or under a network.
		/// </summary>
		virtual public IList<IPDUGroupItem> GetPDUGroupSymbols(IPDUGroupFilter filter, IPDUGroupItem parent)
		{
			return mSymbolAccess.GetPDUGroupSymbols(filter, parent);
		}

		virtual public IList<IPDUGroupItem> GetPDUGroupSymbols(IPDUGroupFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetPDUGroupSymbols(filter, parent);
		}

		/// <summary>
		/// Signal queries accept a node parent, a frame-or-PDU parent or no parent. Each
		/// bus-specific set below repeats these three forms.
		/// </summary>
		virtual public IList<ISignalItem> GetSignalSymbols(ISignalFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetSignalSymbols(filter, parent);
		}

		virtual public IList<ISignalItem> GetSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent)
		{
			return mSymbolAccess.GetSignalSymbols(filter, parent);
		}

		virtual public IList<ISignalItem> GetSignalSymbols(ISignalFilter filter)
		{
			return mSymbolAccess.GetSignalSymbols(filter);
		}

		virtual public IList<ISignalItem> GetCANSignalSymbols(ISignalFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetCANSignalSymbols(filter, parent);
		}

		virtual public IList<ISignalItem> GetCANSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent)
		{
			return mSymbolAccess.GetCANSignalSymbols(filter, parent);
		}

		virtual public IList<ISignalItem> GetCANSignalSymbols(ISignalFilter filter)
		{
			return mSymbolAccess.GetCANSignalSymbols(filter);
		}

		virtual public IList<ISignalItem> GetLINSignalSymbols(ISignalFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetLINSignalSymbols(filter, parent);
		}

		virtual public IList<ISignalItem> GetLINSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent)
		{
			return mSymbolAccess.GetLINSignalSymbols(filter, parent);
		}

		virtual public IList<ISignalItem> GetLINSignalSymbols(ISignalFilter filter)
		{
			return mSymbolAccess.GetLINSignalSymbols(filter);
		}

		virtual public IList<ISignalItem> GetFlexRaySignalSymbols(ISignalFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetFlexRaySignalSymbols(filter, parent);
		}

		virtual public IList<ISignalItem> GetFlexRaySignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent)
		{
			return mSymbolAccess.GetFlexRaySignalSymbols(filter, parent);
		}

		virtual public IList<ISignalItem> GetFlexRaySignalSymbols(ISignalFilter filter)
		{
			return mSymbolAccess.GetFlexRaySignalSymbols(filter);
		}

		virtual public IList<ISignalItem> GetMOSTSignalSymbols(ISignalFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetMOSTSignalSymbols(filter, parent);
		}

		virtual public IList<ISignalItem> GetMOSTSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent)
		{
			return mSymbolAccess.GetMOSTSignalSymbols(filter, parent);
		}

		virtual public IList<ISignalItem> GetMOSTSignalSymbols(ISignalFilter filter)
		{
			return mSymbolAccess.GetMOSTSignalSymbols(filter);
		}

		virtual public IList<ISignalItem> GetEthernetSignalSymbols(ISignalFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetEthernetSignalSymbols(filter, parent);
		}

		virtual public IList<ISignalItem> GetEthernetSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent)
		{
			return mSymbolAccess.GetEthernetSignalSymbols(filter, parent);
		}

		virtual public IList<ISignalItem> GetEthernetSignalSymbols(ISignalFilter filter)
		{
			return mSymbolAccess.GetEthernetSignalSymbols(filter);
		}

		virtual public IList<ISignalItem> GetA429SignalSymbols(ISignalFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetA429SignalSymbols(filter, parent);
		}

		virtual public IList<ISignalItem> GetA429SignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent)
		{
			return mSymbolAccess.GetA429SignalSymbols(filter, parent);
		}

		virtual public IList<ISignalItem> GetA429SignalSymbols(ISignalFilter filter)
		{
			return mSymbolAccess.GetA429SignalSymbols(filter);
		}

		virtual public IList<ISignalItem> GetAFDXSignalSymbols(ISignalFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetAFDXSignalSymbols(filter, parent);
		}

		virtual public IList<ISignalItem> GetAFDXSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent)
		{
			return mSymbolAccess.GetAFDXSignalSymbols(filter, parent);
		}

		virtual public IList<ISignalItem> GetAFDXSignalSymbols(ISignalFilter filter)
		{
			return mSymbolAccess.GetAFDXSignalSymbols(filter);
		}

		/// <summary>
		/// Environment variables can be queried under a network or without a parent.
		/// </summary>
		virtual public IList<IEnvVarItem> GetEnvVarSymbols(IEnvVarFilter filter, INetworkItem parent)
		{
			return mSymbolAccess.GetEnvVarSymbols(filter, parent);
		}

		virtual public IList<IEnvVarItem> GetEnvVarSymbols(IEnvVarFilter filter)
		{
			return mSymbolAccess.GetEnvVarSymbols(filter);
		}

		/// <summary>
		/// The system variable namespace and interface queries each take a parent of their own
		/// kind; interfaces can also be listed under a namespace.
		/// </summary>
		virtual public IList<ISysVarNamespaceItem> GetSysVarNamespaceSymbols(ISysVarNamespaceFilter filter, ISysVarNamespaceItem parent)
		{
			return mSymbolAccess.GetSysVarNamespaceSymbols(filter, parent);
		}

		virtual public IList<ISysVarInterfaceItem> GetSysVarInterfaceSymbols(ISysVarInterfaceFilter filter, ISysVarInterfaceItem parent)
		{
			return mSymbolAccess.GetSysVarInterfaceSymbols(filter, parent);
		}

		virtual public IList<ISysVarInterfaceItem> GetSysVarInterfaceSymbols(ISysVarInterfaceFilter filter, ISysVarNamespaceItem parent)
		{
			return mSymbolAccess.GetSysVarInterfaceSymbols(filter, parent);
		}

		/// <summary>
		/// System variables can be listed under another system variable, an interface or a
		/// namespace.
		/// </summary>
		virtual public IList<ISysVarItem> GetSysVarSymbols(ISysVarFilter filter, ISysVarItem parent)
		{
			return mSymbolAccess.GetSysVarSymbols(filter, parent);
		}

		virtual public IList<ISysVarItem> GetSysVarSymbols(ISysVarFilter filter, ISysVarInterfaceItem parent)
		{
			return mSymbolAccess.GetSysVarSymbols(filter, parent);
		}

		virtual public IList<ISysVarItem> GetSysVarSymbols(ISysVarFilter filter, ISysVarNamespaceItem parent)
		{
			return mSymbolAccess.GetSysVarSymbols(filter, parent);
		}

		/// <summary>
		/// The GetAll variants are separate wrapped methods, not built here from repeated Get
		/// calls, so their traversal depth is whatever the wrapped instance gives them.
		/// </summary>
		virtual public IList<ISysVarNamespaceItem> GetAllSysVarNamespaceSymbols(ISysVarNamespaceFilter filter, ISysVarNamespaceItem parent)
		{
			return mSymbolAccess.GetAllSysVarNamespaceSymbols(filter, parent);
		}

		virtual public IList<ISysVarInterfaceItem> GetAllSysVarInterfaceSymbols(ISysVarInterfaceFilter filter, ISysVarInterfaceItem parent)
		{
			return mSymbolAccess.GetAllSysVarInterfaceSymbols(filter, parent);
		}

		virtual public IList<ISysVarInterfaceItem> GetAllSysVarInterfaceSymbols(ISysVarInterfaceFilter filter, ISysVarNamespaceItem parent)
		{
			return mSymbolAccess.GetAllSysVarInterfaceSymbols(filter, parent);
		}

		virtual public IList<ISysVarItem> GetAllSysVarSymbols(ISysVarFilter filter, ISysVarItem parent)
		{
			return mSymbolAccess.GetAllSysVarSymbols(filter, parent);
		}

		virtual public IList<ISysVarItem> GetAllSysVarSymbols(ISysVarFilter filter, ISysVarNamespaceItem parent)
		{
			return mSymbolAccess.GetAllSysVarSymbols(filter, parent);
		}

		/// <summary>
		/// Child checks forward both arguments unchanged, in the same item-then-filter order.
		/// MarshalAs U1 gives the result a one-byte native form.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		virtual public bool HasAnySysVarChildren(ISysVarItem item, ISysVarFilter filter)
		{
			return mSymbolAccess.HasAnySysVarChildren(item, filter);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		virtual public bool HasAnySysVarChildren(ISysVarNamespaceItem item, ISysVarFilter filter)
		{
			return mSymbolAccess.HasAnySysVarChildren(item, filter);
		}

		/// <summary>
		/// The icon list comes straight from the wrapped instance; this wrapper adds no icons and
		/// removes none.
		/// </summary>
		virtual public IList<Icon> GetAdditionalIcons()
		{
			return mSymbolAccess.GetAdditionalIcons();
		}

		/// <summary>
		/// Visibility is decided entirely by the wrapped instance, from the given selection item
		/// and filter.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		virtual public bool IsSysVarItemVisible(SymbolSelectionItem item, ISysVarFilter filter)
		{
			return mSymbolAccess.IsSysVarItemVisible(item, filter);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		virtual public bool IsEnvVarItemVisible(SymbolSelectionItem item, IEnvVarFilter filter)
		{
			return mSymbolAccess.IsEnvVarItemVisible(item, filter);
		}

		/// <summary>
		/// The CANdela queries walk ECU, variant, class, service, primitive and parameter levels,
		/// each forwarding to the wrapped method with the same parent type.
		/// </summary>
		virtual public IList<ICANdelaECUItem> GetCANdelaECUSymbols(ICANdelaECUFilter filter)
		{
			return mSymbolAccess.GetCANdelaECUSymbols(filter);
		}

		virtual public IList<ICANdelaECUVariantItem> GetCANdelaECUVariantSymbols(ICANdelaECUVariantFilter filter)
		{
			return mSymbolAccess.GetCANdelaECUVariantSymbols(filter);
		}

		/// <summary>
		/// Classes can be listed under an ECU variant or directly under an ECU.
		/// </summary>
		virtual public IList<ICANdelaClassItem> GetCANdelaClassSymbols(ICANdelaClassFilter filter, ICANdelaECUVariantItem parent)
		{
			return mSymbolAccess.GetCANdelaClassSymbols(filter, parent);
		}

		virtual public IList<ICANdelaClassItem> GetCANdelaClassSymbols(ICANdelaClassFilter filter, ICANdelaECUItem parent)
		{
			return mSymbolAccess.GetCANdelaClassSymbols(filter, parent);
		}

		virtual public IList<ICANdelaServiceItem> GetCANdelaServiceSymbols(ICANdelaServiceFilter filter, ICANdelaClassItem parent)
		{
			return mSymbolAccess.GetCANdelaServiceSymbols(filter, parent);
		}

		virtual public IList<ICANdelaPrimitiveItem> GetCANdelaPrimitiveSymbols(ICANdelaPrimitiveFilter filter, ICANdelaServiceItem parent)
		{
			return mSymbolAccess.GetCANdelaPrimitiveSymbols(filter, parent);
		}

		/// <summary>
		/// Parameters can be listed under another parameter, DTC data or a primitive, and the
		/// parent's static type selects the overload.
		/// </summary>
		virtual public IList<ICANdelaParameterItem> GetCANdelaParameterSymbols(ICANdelaParameterFilter filter, ICANdelaParameterItem parent)
		{
			return mSymbolAccess.GetCANdelaParameterSymbols(filter, parent);
		}

		virtual public IList<ICANdelaParameterItem> GetCANdelaParameterSymbols(ICANdelaParameterFilter filter, ICANdelaDTCDataItem parent)
		{
			return mSymbolAccess.GetCANdelaParameterSymbols(filter, parent);
		}

		virtual public IList<ICANdelaParameterItem> GetCANdelaParameterSymbols(ICANdelaParameterFilter filter, ICANdelaPrimitiveItem parent)
		{
			return mSymbolAccess.GetCANdelaParameterSymbols(filter, parent);
		}

		/// <summary>
		/// The recursive collection is done by the wrapped instance; this method only passes the
		/// filter and primitive through.
		/// </summary>
		virtual public IList<ICANdelaParameterItem> GetAllCANdelaParametersRecursive(ICANdelaParameterFilter filter, ICANdelaPrimitiveItem parent)
		{
			return mSymbolAccess.GetAllCANdelaParametersRecursive(filter, parent);
		}

		/// <summary>
		/// DTCs can be listed under an ECU variant or an ECU.
		/// </summary>
		virtual public IList<ICANdelaDTCItem> GetCANdelaDTCSymbols(ICANdelaDTCFilter filter, ICANdelaECUVariantItem parent)
		{
			return mSymbolAccess.GetCANdelaDTCSymbols(filter, parent);
		}

		virtual public IList<ICANdelaDTCItem> GetCANdelaDTCSymbols(ICANdelaDTCFilter filter, ICANdelaECUItem parent)
		{
			return mSymbolAccess.GetCANdelaDTCSymbols(filter, parent);
		}

		virtual public IList<ICANdelaEnvDataItem> GetCANdelaEnvDataSymbols(ICANdelaEnvDataFilter filter, ICANdelaDTCItem parent)
		{
			return mSymbolAccess.GetCANdelaEnvDataSymbols(filter, parent);
		}

		virtual public IList<ICANdelaDTCDataItem> GetCANdelaDTCDataSymbols(ICANdelaDTCDataFilter filter, ICANdelaEnvDataItem parent)
		{
			return mSymbolAccess.GetCANdelaDTCDataSymbols(filter, parent);
		}

		/// <summary>
		/// Unlike its neighbours, this query names its parent argument dtc; it is forwarded in the
		/// same position.
		/// </summary>
		virtual public IList<ICANdelaDTCParameterItem> GetCANdelaDTCParameters(ICANdelaDTCParameterFilter filter, ICANdelaDTCItem dtc)
		{
			return mSymbolAccess.GetCANdelaDTCParameters(filter, dtc);
		}

		virtual public IList<ICANdelaDTCParameterItem> GetCANdelaDTCParameterSymbols(ICANdelaDTCParameterFilter filter, ICANdelaDTCParameterItem parent)
		{
			return mSymbolAccess.GetCANdelaDTCParameterSymbols(filter, parent);
		}

		/// <summary>
		/// The parameter server queries take namespace parents, and the plain parameter and list
		/// queries also accept a struct or struct list parent.
		/// </summary>
		virtual public IList<IParameterItem> GetParameterSymbols(IParameterFilter filter, IParameterStructItem parent)
		{
			return mSymbolAccess.GetParameterSymbols(filter, parent);
		}

		virtual public IList<IParameterItem> GetParameterSymbols(IParameterFilter filter, IParameterNamespaceItem parent)
		{
			return mSymbolAccess.GetParameterSymbols(filter, parent);
		}

		virtual public IList<IParameterItem> GetAllParameterSymbols(IParameterFilter filter, IParameterNamespaceItem parent)
		{
			return mSymbolAccess.GetAllParameterSymbols(filter, parent);
		}

		virtual public IList<IParameterListItem> GetParameterListSymbols(IParameterListFilter filter, IParameterStructListItem parent)
		{
			return mSymbolAccess.GetParameterListSymbols(filter, parent);
		}

		virtual public IList<IParameterListItem> GetParameterListSymbols(IParameterListFilter filter, IParameterNamespaceItem parent)
		{
			return mSymbolAccess.GetParameterListSymbols(filter, parent);
		}

		virtual public IList<IParameterListItem> GetAllParameterListSymbols(IParameterListFilter filter, IParameterNamespaceItem parent)
		{
			return mSymbolAccess.GetAllParameterListSymbols(filter, parent);
		}

		virtual public IList<IParameterStructItem> GetParameterStructSymbols(IParameterStructFilter filter, IParameterNamespaceItem parent)
		{
			return mSymbolAccess.GetParameterStructSymbols(filter, parent);
		}

		virtual public IList<IParameterStructItem> GetAllParameterStructSymbols(IParameterStructFilter filter, IParameterNamespaceItem parent)
		{
			return mSymbolAccess.GetAllParameterStructSymbols(filter, parent);
		}

		virtual public IList<IParameterStructListItem> GetParameterStructListSymbols(IParameterStructListFilter filter, IParameterNamespaceItem parent)
		{
			return mSymbolAccess.GetParameterStructListSymbols(filter, parent);
		}

		virtual public IList<IParameterStructListItem> GetAllParameterStructListSymbols(IParameterStructListFilter filter, IParameterNamespaceItem parent)
		{
			return mSymbolAccess.GetAllParameterStructListSymbols(filter, parent);
		}

		virtual public IList<IParameterNamespaceItem> GetParameterNamespaceSymbols(IParameterNamespaceFilter filter, IParameterNamespaceItem parent)
		{
			return mSymbolAccess.GetParameterNamespaceSymbols(filter, parent);
		}

		virtual public IList<IParameterNamespaceItem> GetAllParameterNamespaceSymbols(IParameterNamespaceFilter filter, IParameterNamespaceItem parent)
		{
			return mSymbolAccess.GetAllParameterNamespaceSymbols(filter, parent);
		}

		/// <summary>
		/// Returns ISymbolItem rather than a specific item type, because the wrapped method mixes
		/// the parameter kinds it matches.
		/// </summary>
		virtual public IList<ISymbolItem> GetAllParameterCommonSymbols(IParameterCommonFilter filter, IParameterNamespaceItem parent)
		{
			return mSymbolAccess.GetAllParameterCommonSymbols(filter, parent);
		}

		/// <summary>
		/// The control variable and waveform queries pair a namespace-level query with a GetAll
		/// variant of each.
		/// </summary>
		virtual public IList<IControlVariableItem> GetControlVariableSymbols(IControlVariableFilter filter, IControlVariableNamespaceItem parent)
		{
			return mSymbolAccess.GetControlVariableSymbols(filter, parent);
		}

		virtual public IList<IControlVariableItem> GetAllControlVariableSymbols(IControlVariableFilter filter, IControlVariableNamespaceItem parent)
		{
			return mSymbolAccess.GetAllControlVariableSymbols(filter, parent);
		}

		virtual public IList<IControlVariableNamespaceItem> GetControlVariableNamespaceSymbols(IControlVariableNamespaceFilter filter, IControlVariableNamespaceItem parent)
		{
			return mSymbolAccess.GetControlVariableNamespaceSymbols(filter, parent);
		}

		virtual public IList<IControlVariableNamespaceItem> GetAllControlVariableNamespaceSymbols(IControlVariableNamespaceFilter filter, IControlVariableNamespaceItem parent)
		{
			return mSymbolAccess.GetAllControlVariableNamespaceSymbols(filter, parent);
		}

		virtual public IList<IWaveformItem> GetWaveformSymbols(IWaveformFilter filter, IWaveformNamespaceItem parent)
		{
			return mSymbolAccess.GetWaveformSymbols(filter, parent);
		}

		virtual public IList<IWaveformItem> GetAllWaveformSymbols(IWaveformFilter filter, IWaveformNamespaceItem parent)
		{
			return mSymbolAccess.GetAllWaveformSymbols(filter, parent);
		}

		virtual public IList<IWaveformNamespaceItem> GetWaveformNamespaceSymbols(IWaveformNamespaceFilter filter, IWaveformNamespaceItem parent)
		{
			return mSymbolAccess.GetWaveformNamespaceSymbols(filter, parent);
		}

		virtual public IList<IWaveformNamespaceItem> GetAllWaveformNamespaceSymbols(IWaveformNamespaceFilter filter, IWaveformNamespaceItem parent)
		{
			return mSymbolAccess.GetAllWaveformNamespaceSymbols(filter, parent);
		}

		/// <summary>
		/// The physical network query has only a filter argument, with no parent.
		/// </summary>
		virtual public IList<IPhysicalNetworkItem> GetPhysicalNetworkSymbols(IPhysicalNetworkFilter filter)
		{
			return mSymbolAccess.GetPhysicalNetworkSymbols(filter);
		}

		/// <summary>
		/// Predefined symbol queries still forward even though PredefinedSymbolConfigurator returns
		/// null on this wrapper, so the symbols stay reachable through these methods.
		/// </summary>
		virtual public IList<IPredefinedSignalItem> GetPredefinedPDUSignalSymbols(IPredefinedSymbolFilter filter, IFrameOrPDUItem parent)
		{
			return mSymbolAccess.GetPredefinedPDUSignalSymbols(filter, parent);
		}

		virtual public IList<IPredefinedSignalItem> GetPredefinedFrameSignalSymbols(IPredefinedSymbolFilter filter, IFrameOrPDUItem parent)
		{
			return mSymbolAccess.GetPredefinedFrameSignalSymbols(filter, parent);
		}

		virtual public IList<IPredefinedEventItem> GetPredefinedEventSymbols(IPredefinedSymbolFilter filter)
		{
			return mSymbolAccess.GetPredefinedEventSymbols(filter);
		}

		virtual public IList<IBusStatisticSignalItem> GetBusStatisticSignalSymbols(IPredefinedSymbolFilter filter)
		{
			return mSymbolAccess.GetBusStatisticSignalSymbols(filter);
		}

		/// <summary>
		/// The Ethernet service queries walk from node to service, then to events, fields, PDUs and
		/// parameters.
		/// </summary>
		virtual public IList<IServiceItem> GetEthernetServiceSymbols(IServiceFilter filter, INodeItem parent)
		{
			return mSymbolAccess.GetEthernetServiceSymbols(filter, parent);
		}

		virtual public IList<IServiceEventItem> GetEthernetServiceEventSymbols(IServiceEventFilter filter, IServiceItem parent)
		{
			return mSymbolAccess.GetEthernetServiceEventSymbols(filter, parent);
		}

		virtual public IList<IServiceFieldItem> GetEthernetServiceFieldSymbols(IServiceFieldFilter filter, IServiceItem parent)
		{
			return mSymbolAccess.GetEthernetServiceFieldSymbols(filter, parent);
		}

		virtual public IList<IEthernetPDUItem> GetEthernetServiceIPDUSymbols(IFrameOrPDUFilter filter, IServiceItem parent)
		{
			return mSymbolAccess.GetEthernetServiceIPDUSymbols(filter, parent);
		}

		virtual public IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceParameterItem parent)
		{
			return mSymbolAccess.GetEthernetServiceParameterSymbols(filter, parent);
		}

		/// <summary>
		/// The field type value is passed through unchanged, so the wrapped instance alone decides
		/// which parameters of the field are returned.
		/// </summary>
		virtual public IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceFieldItem parent, VServiceFieldType fieldType)
		{
			return mSymbolAccess.GetEthernetServiceParameterSymbols(filter, parent, fieldType);
		}

		virtual public IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceEventItem parent)
		{
			return mSymbolAccess.GetEthernetServiceParameterSymbols(filter, parent);
		}

		virtual public IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceItem parent)
		{
			return mSymbolAccess.GetEthernetServiceParameterSymbols(filter, parent);
		}

		/// <summary>
		/// The function bus queries pair many item kinds with several parent kinds; each overload
		/// forwards to the wrapped overload with the same parameter types.
		/// </summary>
		virtual public IList<IFunctionBusNamespaceItem> GetFunctionBusNamespaceSymbols(IFunctionBusNamespaceFilter filter, IFunctionBusNamespaceItem parent)
		{
			return mSymbolAccess.GetFunctionBusNamespaceSymbols(filter, parent);
		}

		/// <summary>
		/// Recursive variants leave the walk to the wrapped instance; nothing is accumulated here.
		/// </summary>
		virtual public IList<IFunctionBusNamespaceItem> GetFunctionBusNamespaceSymbolsRecursive(IFunctionBusNamespaceFilter filter, IFunctionBusNamespaceItem parent)
		{
			return mSymbolAccess.GetFunctionBusNamespaceSymbolsRecursive(filter, parent);
		}

		virtual public IList<IFunctionBusCommunicationObjectItem> GetFunctionBusCommunicationObjectSymbols(IFunctionBusCommunicationObjectFilter filter, IFunctionBusParticipantItem parent)
		{
			return mSymbolAccess.GetFunctionBusCommunicationObjectSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusCommunicationObjectItem> GetFunctionBusCommunicationObjectSymbols(IFunctionBusCommunicationObjectFilter filter, IFunctionBusCommunicationObjectItem parent)
		{
			return mSymbolAccess.GetFunctionBusCommunicationObjectSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusCommunicationObjectItem> GetFunctionBusCommunicationObjectSymbols(IFunctionBusCommunicationObjectFilter filter, IFunctionBusNamespaceItem parent)
		{
			return mSymbolAccess.GetFunctionBusCommunicationObjectSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusCommunicationObjectItem> GetFunctionBusCommunicationObjectSymbolsRecursive(IFunctionBusCommunicationObjectFilter filter, IFunctionBusNamespaceItem parent)
		{
			return mSymbolAccess.GetFunctionBusCommunicationObjectSymbolsRecursive(filter, parent);
		}

		virtual public IList<IFunctionBusMappedCommunicationObjectItem> GetFunctionBusMappedCommunicationObjectSymbols(IFunctionBusMappedCommunicationObjectFilter filter, IFunctionBusMappedCommunicationObjectItem parent)
		{
			return mSymbolAccess.GetFunctionBusMappedCommunicationObjectSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusMappedCommunicationObjectItem> GetFunctionBusMappedCommunicationObjectSymbols(IFunctionBusMappedCommunicationObjectFilter filter, IFunctionBusCommunicationObjectItem parent)
		{
			return mSymbolAccess.GetFunctionBusMappedCommunicationObjectSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusDataTypeItem> GetFunctionBusDataTypeSymbols(IFunctionBusDataTypeFilter filter, IFunctionBusSemanticDataTypeItem parent)
		{
			return mSymbolAccess.GetFunctionBusDataTypeSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusDataTypeItem> GetFunctionBusDataTypeSymbols(IFunctionBusDataTypeFilter filter, IFunctionBusFunctionalEndPointItem parent)
		{
			return mSymbolAccess.GetFunctionBusDataTypeSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusDataTypeItem> GetFunctionBusDataTypeSymbols(IFunctionBusDataTypeFilter filter, IFunctionBusCommunicationObjectItem parent)
		{
			return mSymbolAccess.GetFunctionBusDataTypeSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusDataTypeItem> GetFunctionBusDataTypeSymbols(IFunctionBusDataTypeFilter filter, IFunctionBusNamespaceItem parent)
		{
			return mSymbolAccess.GetFunctionBusDataTypeSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusParameterItem> GetFunctionBusParameterSymbols(IFunctionBusParameterFilter filter, IFunctionBusDataTypeItem parent)
		{
			return mSymbolAccess.GetFunctionBusParameterSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusSemanticDataTypeItem> GetFunctionBusSemanticDataTypeSymbols(IFunctionBusSemanticDataTypeFilter filter, IFunctionBusDataTypeItem parent)
		{
			return mSymbolAccess.GetFunctionBusSemanticDataTypeSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusSemanticDataTypeItem> GetFunctionBusSemanticDataTypeSymbols(IFunctionBusSemanticDataTypeFilter filter, IFunctionBusParameterItem parent)
		{
			return mSymbolAccess.GetFunctionBusSemanticDataTypeSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusFunctionalEndPointItem> GetFunctionBusFunctionalEndPointSymbols(IFunctionBusFunctionalEndPointFilter filter, IFunctionBusParticipantItem parent)
		{
			return mSymbolAccess.GetFunctionBusFunctionalEndPointSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusFunctionalEndPointItem> GetFunctionBusFunctionalEndPointSymbols(IFunctionBusFunctionalEndPointFilter filter, IFunctionBusCommunicationObjectItem parent)
		{
			return mSymbolAccess.GetFunctionBusFunctionalEndPointSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusPortItem> GetFunctionBusPortSymbols(IFunctionBusPortFilter filter, IFunctionBusParticipantItem parent)
		{
			return mSymbolAccess.GetFunctionBusPortSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusPortItem> GetFunctionBusPortSymbols(IFunctionBusPortFilter filter, IFunctionBusPortItem parent)
		{
			return mSymbolAccess.GetFunctionBusPortSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusPortItem> GetFunctionBusPortSymbols(IFunctionBusPortFilter filter, IFunctionBusCommunicationObjectItem parent)
		{
			return mSymbolAccess.GetFunctionBusPortSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusParticipantItem> GetFunctionBusParticipantSymbols(IFunctionBusParticipantFilter filter, IFunctionBusParticipantItem parent)
		{
			return mSymbolAccess.GetFunctionBusParticipantSymbols(filter, parent);
		}

		virtual public IList<IFunctionBusParticipantItem> GetFunctionBusParticipantSymbols(IFunctionBusParticipantFilter filter, IFunctionBusNamespaceItem parent)
		{
			return mSymbolAccess.GetFunctionBusParticipantSymbols(filter, parent);
		}

		/// <summary>
		/// The participant query can also be called without a parent and then forwards only the
		/// filter.
		/// </summary>
		virtual public IList<IFunctionBusParticipantItem> GetFunctionBusParticipantSymbols(IFunctionBusParticipantFilter filter)
		{
			return mSymbolAccess.GetFunctionBusParticipantSymbols(filter);
		}

		virtual public IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbols(IFunctionBusValueEntityFilter filter, IFunctionBusValueEntityItem parent)
		{
			return mSymbolAccess.GetFunctionBusValueEntitySymbols(filter, parent);
		}

		virtual public IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbols(IFunctionBusValueEntityFilter filter, IFunctionBusPortItem parent)
		{
			return mSymbolAccess.GetFunctionBusValueEntitySymbols(filter, parent);
		}

		virtual public IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbols(IFunctionBusValueEntityFilter filter, IFunctionBusFunctionalEndPointItem parent)
		{
			return mSymbolAccess.GetFunctionBusValueEntitySymbols(filter, parent);
		}

		virtual public IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbolsRecursive(IFunctionBusValueEntityFilter filter, IFunctionBusPortItem parent)
		{
			return mSymbolAccess.GetFunctionBusValueEntitySymbolsRecursive(filter, parent);
		}

		virtual public IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbolsRecursive(IFunctionBusValueEntityFilter filter, IFunctionBusFunctionalEndPointItem parent)
		{
			return mSymbolAccess.GetFunctionBusValueEntitySymbolsRecursive(filter, parent);
		}

		/// <summary>
		/// Translation into a SymbolSelectionItem is done entirely by the wrapped instance.
		/// </summary>
		virtual public SymbolSelectionItem Translate(ISymbolItem item)
		{
			return mSymbolAccess.Translate(item);
		}

		/// <summary>
		/// Filter factories return objects created by the wrapped instance, so the filters built
		/// here are of the types that the forwarded queries then receive.
		/// </summary>
		virtual public INetworkFilter CreateNetworkFilter()
		{
			return mSymbolAccess.CreateNetworkFilter();
		}

		virtual public INodeFilter CreateNodeFilter()
		{
			return mSymbolAccess.CreateNodeFilter();
		}

		virtual public IFrameOrPDUFilter CreateFrameOrPDUFilter()
		{
			return mSymbolAccess.CreateFrameOrPDUFilter();
		}

		virtual public IPDUGroupFilter CreatePDUGroupFilter()
		{
			return mSymbolAccess.CreatePDUGroupFilter();
		}

		virtual public ISignalFilter CreateSignalFilter()
		{
			return mSymbolAccess.CreateSignalFilter();
		}

		virtual public IEnvVarFilter CreateEnvVarFilter()
		{
			return mSymbolAccess.CreateEnvVarFilter();
		}

		virtual public ISysVarFilter CreateSysVarFilter()
		{
			return mSymbolAccess.CreateSysVarFilter();
		}

		virtual public ISysVarNamespaceFilter CreateSysVarNamespaceFilter()
		{
			return mSymbolAccess.CreateSysVarNamespaceFilter();
		}

		virtual public ISysVarInterfaceFilter CreateSysVarInterfaceFilter()
		{
			return mSymbolAccess.CreateSysVarInterfaceFilter();
		}

		/// <summary>
		/// The CANdela filter factories pair one to one with the CANdela query families above.
		/// </summary>
		virtual public ICANdelaECUFilter CreateCANdelaECUFilter()
		{
			return mSymbolAccess.CreateCANdelaECUFilter();
		}

		virtual public ICANdelaECUVariantFilter CreateCANdelaECUVariantFilter()
		{
			return mSymbolAccess.CreateCANdelaECUVariantFilter();
		}

		virtual public ICANdelaClassFilter CreateCANdelaClassFilter()
		{
			return mSymbolAccess.CreateCANdelaClassFilter();
		}

		virtual public ICANdelaServiceFilter CreateCANdelaServiceFilter()
		{
			return mSymbolAccess.CreateCANdelaServiceFilter();
		}

		virtual public ICANdelaPrimitiveFilter CreateCANdelaPrimitiveFilter()
		{
			return mSymbolAccess.CreateCANdelaPrimitiveFilter();
		}

		virtual public ICANdelaParameterFilter CreateCANdelaParameterFilter()
		{
			return mSymbolAccess.CreateCANdelaParameterFilter();
		}

		virtual public ICANdelaDTCFilter CreateCANdelaDTCFilter()
		{
			return mSymbolAccess.CreateCANdelaDTCFilter();
		}

		virtual public ICANdelaEnvDataFilter CreateCANdelaEnvDataFilter()
		{
			return mSymbolAccess.CreateCANdelaEnvDataFilter();
		}

		virtual public ICANdelaDTCDataFilter CreateCANdelaDTCDataFilter()
		{
			return mSymbolAccess.CreateCANdelaDTCDataFilter();
		}

		virtual public ICANdelaDTCParameterFilter CreateCANdelaDTCParameterFilter()
		{
			return mSymbolAccess.CreateCANdelaDTCParameterFilter();
		}

		/// <summary>
		/// The parameter server filter factories pair with the parameter query families above.
		/// </summary>
		virtual public IParameterFilter CreateParameterFilter()
		{
			return mSymbolAccess.CreateParameterFilter();
		}

		virtual public IParameterListFilter CreateParameterListFilter()
		{
			return mSymbolAccess.CreateParameterListFilter();
		}

		virtual public IParameterStructFilter CreateParameterStructFilter()
		{
			return mSymbolAccess.CreateParameterStructFilter();
		}

		virtual public IParameterStructListFilter CreateParameterStructListFilter()
		{
			return mSymbolAccess.CreateParameterStructListFilter();
		}

		virtual public IParameterNamespaceFilter CreateParameterNamespaceFilter()
		{
			return mSymbolAccess.CreateParameterNamespaceFilter();
		}

		virtual public IParameterCommonFilter CreateParameterCommonFilter()
		{
			return mSymbolAccess.CreateParameterCommonFilter();
		}

		virtual public IControlVariableFilter CreateControlVariableFilter()
		{
			return mSymbolAccess.CreateControlVariableFilter();
		}

		virtual public IControlVariableNamespaceFilter CreateControlVariableNamespaceFilter()
		{
			return mSymbolAccess.CreateControlVariableNamespaceFilter();
		}

		virtual public IWaveformFilter CreateWaveformFilter()
		{
			return mSymbolAccess.CreateWaveformFilter();
		}

		virtual public IWaveformNamespaceFilter CreateWaveformNamespaceFilter()
		{
			return mSymbolAccess.CreateWaveformNamespaceFilter();
		}

		virtual public IPhysicalNetworkFilter CreatePhysicalNetworkFilter()
		{
			return mSymbolAccess.CreatePhysicalNetworkFilter();
		}

		/// <summary>
		/// This factory still forwards, even though PredefinedSymbolConfigurator returns null on
		/// this wrapper.
		/// </summary>
		virtual public IPredefinedSymbolFilter CreatePredefinedSymbolFilter()
		{
			return mSymbolAccess.CreatePredefinedSymbolFilter();
		}

		/// <summary>
		/// The service filter factories pair with the Ethernet service queries.
		/// </summary>
		virtual public IServiceFilter CreateServiceFilter()
		{
			return mSymbolAccess.CreateServiceFilter();
		}

		virtual public IServiceEventFilter CreateServiceEventFilter()
		{
			return mSymbolAccess.CreateServiceEventFilter();
		}

		virtual public IServiceFieldFilter CreateServiceFieldFilter()
		{
			return mSymbolAccess.CreateServiceFieldFilter();
		}

		virtual public IServiceParameterFilter CreateServiceParameterFilter()
		{
			return mSymbolAccess.CreateServiceParameterFilter();
		}

		/// <summary>
		/// The function bus filter factories pair with the function bus query families above.
		/// </summary>
		virtual public IFunctionBusNamespaceFilter CreateFunctionBusNamespaceFilter()
		{
			return mSymbolAccess.CreateFunctionBusNamespaceFilter();
		}

		virtual public IFunctionBusCommunicationObjectFilter CreateFunctionBusCommunicationObjectFilter()
		{
			return mSymbolAccess.CreateFunctionBusCommunicationObjectFilter();
		}

		virtual public IFunctionBusMappedCommunicationObjectFilter CreateFunctionBusMappedCommunicationObjectFilter()
		{
			return mSymbolAccess.CreateFunctionBusMappedCommunicationObjectFilter();
		}

		virtual public IFunctionBusDataTypeFilter CreateFunctionBusDataTypeFilter()
		{
			return mSymbolAccess.CreateFunctionBusDataTypeFilter();
		}

		virtual public IFunctionBusParameterFilter CreateFunctionBusParameterFilter()
		{
			return mSymbolAccess.CreateFunctionBusParameterFilter();
		}

		virtual public IFunctionBusSemanticDataTypeFilter CreateFunctionBusSemanticDataTypeFilter()
		{
			return mSymbolAccess.CreateFunctionBusSemanticDataTypeFilter();
		}

		virtual public IFunctionBusFunctionalEndPointFilter CreateFunctionBusFunctionalEndPointFilter()
		{
			return mSymbolAccess.CreateFunctionBusFunctionalEndPointFilter();
		}

		virtual public IFunctionBusPortFilter CreateFunctionBusPortFilter()
		{
			return mSymbolAccess.CreateFunctionBusPortFilter();
		}

		virtual public IFunctionBusParticipantFilter CreateFunctionBusParticipantFilter()
		{
			return mSymbolAccess.CreateFunctionBusParticipantFilter();
		}

		virtual public IFunctionBusValueEntityFilter CreateFunctionBusValueEntityFilter()
		{
			return mSymbolAccess.CreateFunctionBusValueEntityFilter();
		}

		/// <summary>
		/// Subscriptions are stored on this wrapper, not on the wrapped instance. Handlers added
		/// here receive this wrapper as sender when the wrapped instance raises its event.
		/// </summary>
		public virtual event EventHandler<DataSourcesChangedEventArgs> DataSourcesChanged
		{
			// Synchronized makes the accessor lock the instance, so concurrent adds and removes
			// cannot lose an update to the backing field.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// If the field is null, Delegate.Combine returns value alone, so the first
				// subscription needs no special case.
				mDataSourcesChanged = (EventHandler<DataSourcesChangedEventArgs>)Delegate.Combine(mDataSourcesChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Delegate.Remove returns the list unchanged when value is not in it, and null
				// when the last handler goes, which is the case the raise method tests for.
				mDataSourcesChanged = (EventHandler<DataSourcesChangedEventArgs>)Delegate.Remove(mDataSourcesChanged, value);
			}
		}

		/// <summary>
		/// Copies the field to a local before the null test, so a handler removed on another thread
		/// between the test and the call cannot leave a null delegate to invoke. Handlers run on
		/// the calling thread in subscription order, and an exception from one skips the rest.
		/// </summary>
		[SpecialName]
		protected virtual void raise_DataSourcesChanged(Object sender, DataSourcesChangedEventArgs e)
		{
			EventHandler<DataSourcesChangedEventArgs> handler = mDataSourcesChanged;

			if (null != handler)
			{
				handler(sender, e);
			}
		}

		/// <summary>
		/// Closed follows the same pattern as DataSourcesChanged, with its own backing field and
		/// synchronized accessors.
		/// </summary>
		public virtual event EventHandler Closed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mClosed = (EventHandler)Delegate.Combine(mClosed, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mClosed = (EventHandler)Delegate.Remove(mClosed, value);
			}
		}

		/// <summary>
		/// Uses the same local-copy-then-test step as raise_DataSourcesChanged; with no subscribers
		/// it returns without doing anything.
		/// </summary>
		[SpecialName]
		protected virtual void raise_Closed(Object sender, EventArgs e)
		{
			EventHandler handler = mClosed;

			if (null != handler)
			{
				handler(sender, e);
			}
		}

		/// <summary>
		/// Suspension is forwarded, so it changes the wrapped instance's state, not only this
		/// wrapper's, and affects any other user of that instance.
		/// </summary>
		virtual public void SuspendUpdate()
		{
			mSymbolAccess.SuspendUpdate();
		}

		/// <summary>
		/// performUpdate is passed through unchanged. MarshalAs U1 marshals it as a one-byte
		/// boolean.
		/// </summary>
		virtual public void ResumeUpdate([MarshalAs(UnmanagedType.U1)] bool performUpdate)
		{
			mSymbolAccess.ResumeUpdate(performUpdate);
		}

		/// <summary>
		/// Calls the wrapped parameterless overload instead of choosing a performUpdate value here.
		/// </summary>
		virtual public void ResumeUpdate()
		{
			mSymbolAccess.ResumeUpdate();
		}

		#endregion

		#region Some private methods
		/// <summary>
		/// Builds a ReadOnly object around each of the six configurators read from the wrapped
		/// instance, then attaches the two event handlers. Each wrapped configurator property is
		/// read only here, since this wrapper's properties later return the stored objects. The
		/// handlers are attached only after all six objects exist, so if one of those constructors
		/// throws, no handler has been added to the wrapped instance.
		/// </summary>
		private void InitializeComponent()
		{
			mCOMdbLibConfigurator = new ReadOnlyCOMdbLibConfigurator(mSymbolAccess.COMdbLibConfigurator);
			mCANdelaConfigurator = new ReadOnlyCANdelaConfigurator(mSymbolAccess.CANdelaConfigurator);
			mSysVarConfigurator = new ReadOnlySysVarConfigurator(mSymbolAccess.SysVarConfigurator);
			mParameterServerConfigurator = new ReadOnlyParameterServerConfigurator(mSymbolAccess.ParameterServerConfigurator);
			mFunctionBusConfigurator = new ReadOnlyFunctionBusConfigurator(mSymbolAccess.FunctionBusConfigurator);
			mPhysicalNetworkConfigurator = new ReadOnlyPhysicalNetworkConfigurator(mSymbolAccess.PhysicalNetworkConfigurator);

			mSymbolAccess.DataSourcesChanged += SymbolAccess_DataSourcesChanged;
			mSymbolAccess.Closed += SymbolAccess_Closed;
		}

		/// <summary>
		/// Re-raises with this wrapper as sender instead of the wrapped instance, passing the event
		/// arguments through unchanged, so subscribers see the object they subscribed to.
		/// </summary>
		void SymbolAccess_DataSourcesChanged(object sender, DataSourcesChangedEventArgs e)
		{
			raise_DataSourcesChanged(this, e);
		}

		/// <summary>
		/// Same relay for Closed: this wrapper becomes the sender, and e is passed on as given.
		/// </summary>
		void SymbolAccess_Closed(object sender, EventArgs e)
		{
			raise_Closed(this, e);
		}
		#endregion
	}
}
