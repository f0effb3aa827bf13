/*
 * Exposes one browsing API over bus databases and a function-bus model. The bus-specific public
 * queries each forward to a shared Internal method and differ only in the VBusType they pass. The
 * function-bus queries walk namespaces, participants, communication objects, FEPs, ports and value
 * entities themselves. Every query takes a filter, which is cast to its concrete V* type (the
 * factories near the end create these), and usually a parent item; it returns a new list of
 * wrapper items, mostly built by VSymbolAccessItemFactory. Recursive variants expand a child
 * before deciding whether to keep it, so descendants come before their parents, and rejected
 * wrappers are disposed at once. The class also raises DataSourcesChanged and Closed, turns
 * function-bus items into SymbolSelectionItem records, and splits disposal into a managed path and
 * a native path.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Runtime.ExceptionServices;
using SymbolAccess;
using JaldaNex.DataAccessLayer.NET;
using JaldaNex.BasicTypes.NET;
using ZenraRo.FunctionBus;
using ZenraRo.SystemVariables;
using System.Drawing;


namespace Vector.SymbolAccess
{
using System.Collections.Generic;
public partial class SymbolAccess : ISymbolAccess , IDisposable
{
    ////
    // Native access
    ////
    private unsafe global::SymbolAccess.ISymbolAccess* mSymbolAccess;

    /// <summary>
    /// Disposal flag, cleared by the constructor before InitComponent runs.
    /// </summary>
    private bool mIsDisposed;

    ////
    // Construction, destruction, and initialization
    ////
      
    public unsafe SymbolAccess()
    {
        // The object starts with no native interface attached, so ConvertToNative returns
        // IntPtr.Zero until this pointer is assigned.
        mSymbolAccess = null;
        // Both fields get their starting values before InitComponent is called, so that call
        // starts from a null pointer and a not-disposed state.
        mIsDisposed = false;  
        // InitComponent is the last construction step; the constructor body sets none of the
        // configurator fields that the properties below return.
        InitComponent();
    }

  
    
    /// <summary>
    /// The body is empty, so the language code has no effect in this class; a derived class can
    /// override this virtual method to act on it.
    /// </summary>
    public virtual void SetLanguage(UInt32 language)
    {
        
    }

    /// <summary>
    /// Reports false for this class; a read-only view is obtained separately through AsReadOnly,
    /// which wraps this object in ReadOnlySymbolAccess.
    /// </summary>
    public virtual bool IsReadOnly
	{
		
		get
		{
            return false;
		
		}
	}

	
    
	/// <summary>
	/// Returns the instance held in mCOMdbLibConfigurator typed as its interface; every caller gets
	/// the same reference until the field is reassigned.
	/// </summary>
	public virtual ICOMdbLibConfigurator COMdbLibConfigurator
	{
		
		get
		{
            return mCOMdbLibConfigurator;
		
		}
	}

	
    
	/// <summary>
	/// Hands out the shared CANdela configurator from its backing field; nothing is created or
	/// copied on access.
	/// </summary>
	public virtual ICANdelaConfigurator CANdelaConfigurator
	{
		
		get
		{
            return mCANdelaConfigurator;
		
		}
	}

	
    
	/// <summary>
	/// Returns the system-variable configurator field as is, so all callers share one configurator
	/// instance.
	/// </summary>
	public virtual ISysVarConfigurator SysVarConfigurator
	{
		
		get
		{
            return mSysVarConfigurator;
		
		}
	}

	
    
	/// <summary>
	/// Returns the parameter-server configurator field directly; repeated reads yield the same
	/// object.
	/// </summary>
	public virtual IParameterServerConfigurator ParameterServerConfigurator
	{
		
		get
		{
            return mParameterServerConfigurator;
		
		}
	}

	
    
	/// <summary>
	/// Exposes the same mFunctionBusConfigurator object that the namespace and participant queries
	/// use to reach the function-bus library, so callers and those queries share its state.
	/// </summary>
	public virtual IFunctionBusConfigurator FunctionBusConfigurator
	{
		
		get
		{
            return mFunctionBusConfigurator;
		
		}
	}

	
    
	/// <summary>
	/// Returns the physical-network configurator held in its backing field.
	/// </summary>
	public virtual IPhysicalNetworkConfigurator PhysicalNetworkConfigurator
	{
		
		get
		{
            return mPhysicalNetworkConfigurator;
		
		}
	}

	
    
	/// <summary>
	/// Returns the predefined-symbol configurator held in its backing field; no new object is made
	/// per call.
	/// </summary>
	public virtual IPredefinedSymbolConfigurator PredefinedSymbolConfigurator
	{
		
		get
		{
            return mPredefinedSymbolConfigurator;
		
		}
	}

    /// <summary>
    /// Returns the utilities object stored in mSymbolAccessUtilites, typed as
    /// ISymbolAccessUtilities.
    /// </summary>
    public virtual ISymbolAccessUtilities Utilities
	{
		
		get
		{
            return mSymbolAccessUtilites;
		
		}
	}

    /// <summary>
    /// Wraps the raw native pointer in an IntPtr without copying the interface it points to; the
    /// value is IntPtr.Zero while mSymbolAccess is null and is only meaningful while this object
    /// still holds that pointer.
    /// </summary>
    public virtual unsafe IntPtr ConvertToNative()
    {
        return new IntPtr(mSymbolAccess);
    }

    ////
    // Native access
    ////

    private unsafe VSymbolAccessProxy* mProxy;
        
    ////
    // Implementation
    ////

    private VSymbolAccessFilterFactory mFilterFactory;
    /// <summary>
    /// Backing fields for the configurator properties above; the properties return these concrete
    /// objects typed as their interfaces.
    /// </summary>
    private VCOMdbLibConfigurator mCOMdbLibConfigurator;
    private VCANdelaConfigurator mCANdelaConfigurator;
    private VSysVarConfigurator mSysVarConfigurator;
    private VParameterServerConfigurator mParameterServerConfigurator;
    /// <summary>
    /// Read directly by the namespace and participant queries through GetFunctionBusLibrary, so it
    /// must be non-null before those queries are called, or they throw NullReferenceException.
    /// </summary>
    private VFunctionBusConfigurator mFunctionBusConfigurator;


    private VPhysicalNetworkConfigurator mPhysicalNetworkConfigurator;
    private VPredefinedSymbolConfigurator mPredefinedSymbolConfigurator;
    private VSymbolAccessUtilities mSymbolAccessUtilites;

    /// <summary>
    /// Returns the concrete VSymbolAccessFilterFactory, not an interface, so callers get its full
    /// member set.
    /// </summary>
    public virtual VSymbolAccessFilterFactory FilterFactory
    {
        get { return mFilterFactory; }
    }

    /// <summary> Gets the network access multiplexer (network symbols). </summary>
    /// <param name="filter">The filter object.</param>
    /// <returns>The list of network access objects.</returns>
    public virtual IList<INetworkItem> GetNetworkSymbols(INetworkFilter filter)
    {
        // kNotSet asks the shared network query for networks without narrowing to one bus type;
        // the bus-specific methods below differ from this one only in the VBusType they pass.
        return GetNetworkSymbolsInternal(filter, VBusType.kNotSet);
    }

    /// <summary> Gets the network access multiplexer (CAN network symbols). </summary>
    /// <param name="filter">The filter object.</param>
    /// <returns>The list of network access objects.</returns>
    public virtual IList<INetworkItem> GetCANNetworkSymbols(INetworkFilter filter)
    {
        // Same path as GetNetworkSymbols, but passes kCAN as the bus type to the shared query.
        return GetNetworkSymbolsInternal(filter, VBusType.kCAN);
    }

    /// <summary> Gets the network access multiplexer (LIN network symbols). </summary>
    /// <param name="filter">The filter object.</param>
    /// <returns>The list of network access objects.</returns>
    public virtual IList<INetworkItem> GetLINNetworkSymbols(INetworkFilter filter)
    {
        // Passes kLIN as the bus type; the filter goes through to the shared query unchanged.
        return GetNetworkSymbolsInternal(filter, VBusType.kLIN);
    }

    /// <summary> Gets the network access multiplexer (FlexRay network symbols). </summary>
    /// <param name="filter">The filter object.</param>
    /// <returns>The list of network access objects.</returns>
    public virtual IList<INetworkItem> GetFlexRayNetworkSymbols(INetworkFilter filter)
    {
        // Passes kFlexRay as the bus type to the shared network query.
        return GetNetworkSymbolsInternal(filter, VBusType.kFlexRay);
    }

    /// <summary> Gets the network access multiplexer (MOST network symbols). </summary>
    /// <param name="filter">The filter object.</param>
    /// <returns>The list of network access objects.</returns>
    public virtual IList<INetworkItem> GetMOSTNetworkSymbols(INetworkFilter filter)
    {
        // Passes kMOST as the bus type to the shared network query.
        return GetNetworkSymbolsInternal(filter, VBusType.kMOST);
    }

    public virtual IList<INetworkItem> GetEthernetNetworkSymbols(INetworkFilter filter)
    {
        // Passes kEthernet as the bus type; apart from that it behaves like the other network
        // queries.
        return GetNetworkSymbolsInternal(filter, VBusType.kEthernet);
    }

    public virtual IList<INetworkItem> GetA429NetworkSymbols(INetworkFilter filter)
    {
        // Passes kA429 as the bus type to the shared network query.
        return GetNetworkSymbolsInternal(filter, VBusType.kA429);
    }

    public virtual IList<INetworkItem> GetAFDXNetworkSymbols(INetworkFilter filter)
    {
        // Passes kAFDX as the bus type to the shared network query.
        return GetNetworkSymbolsInternal(filter, VBusType.kAFDX);
    }
    
    // Some node query functions
    public virtual IList<INodeItem> GetNodeSymbols(INodeFilter filter, IEnvVarItem parent)
    {
        // The environment-variable parent overload takes no bus type, so GetNodeSymbolsInternal is
        // reached through a different overload than the network-parent queries below.
        return GetNodeSymbolsInternal(filter, parent);
    }

    /// <summary> Gets the network access multiplexer (default node symbols). </summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of node access objects.</returns>
    public virtual IList<INodeItem> GetNodeSymbols(INodeFilter filter, INetworkItem parent)
    {
        // Network-parent form with kNotSet: nodes under the given network are requested without a
        // bus type of their own.
        return GetNodeSymbolsInternal(filter, parent, VBusType.kNotSet);
    }

    /// <summary> Gets the network access multiplexer (CAN node symbols). </summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of node access objects.</returns>
    public virtual IList<INodeItem> GetCANNodeSymbols(INodeFilter filter, INetworkItem parent)
    {
        // Network-parent node query with kCAN passed to the shared Internal method.
        return GetNodeSymbolsInternal(filter, parent, VBusType.kCAN);
    }

    /// <summary> Gets the network access multiplexer (LIN node symbols). </summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of node access objects.</returns>
    public virtual IList<INodeItem> GetLINNodeSymbols(INodeFilter filter, INetworkItem parent)
    {
        // Network-parent node query with kLIN passed to the shared Internal method.
        return GetNodeSymbolsInternal(filter, parent, VBusType.kLIN);
    }

    /// <summary> Gets the network access multiplexer (FlexRay node symbols). </summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of node access objects.</returns>
    public virtual IList<INodeItem> GetFlexRayNodeSymbols(INodeFilter filter, INetworkItem parent)
    {
        // Network-parent node query with kFlexRay passed to the shared Internal method.
        return GetNodeSymbolsInternal(filter, parent, VBusType.kFlexRay);
    }

    /// <summary> Gets the network access multiplexer (MOST node symbols). </summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of node access objects.</returns>
    public virtual IList<INodeItem> GetMOSTNodeSymbols(INodeFilter filter, INetworkItem parent)
    {
        // Network-parent node query with kMOST passed to the shared Internal method.
        return GetNodeSymbolsInternal(filter, parent, VBusType.kMOST);
    }

    public virtual IList<INodeItem> GetEthernetNodeSymbols(INodeFilter filter, INetworkItem parent)
    {
        // Network-parent node query with kEthernet passed to the shared Internal method.
        return GetNodeSymbolsInternal(filter, parent, VBusType.kEthernet);
    }

    public virtual IList<INodeItem> GetA429NodeSymbols(INodeFilter filter, INetworkItem parent)
    {
        // Network-parent node query with kA429 passed to the shared Internal method.
        return GetNodeSymbolsInternal(filter, parent, VBusType.kA429);
    }

    public virtual IList<INodeItem> GetAFDXNodeSymbols(INodeFilter filter, INetworkItem parent)
    {
        // Network-parent node query with kAFDX passed to the shared Internal method.
        return GetNodeSymbolsInternal(filter, parent, VBusType.kAFDX);
    }

    /// <summary> Gets the frame and PDU access multiplexer (top level frame and PDU symbols). </summary>
    /// <returns>The list of frame and PDU access objects.</returns>
    public virtual IList<IFrameOrPDUItem> GetFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        // Node-parent form: frames and PDUs are requested below one node with kNotSet as the bus
        // type.
        return GetFrameOrPDUSymbolsInternal(filter, parent, VBusType.kNotSet);
    }

    /// <summary> Gets the frame and PDU access multiplexer (top level frame and PDU symbols). </summary>
    /// <returns>The list of frame and PDU access objects.</returns>
    public virtual IList<IFrameOrPDUItem> GetFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        // Network-parent form: the same shared method picks the overload by the static type of
        // parent, here INetworkItem.
        return GetFrameOrPDUSymbolsInternal(filter, parent, VBusType.kNotSet);
    }

    /// <summary> Gets the frame and PDU access multiplexer (top level frame and PDU symbols). </summary>
    /// <returns>The list of frame and PDU access objects.</returns>
    public virtual IList<IFrameOrPDUItem> GetFrameOrPDUSymbols(IFrameOrPDUFilter filter)
    {
        // With no parent the two-argument Internal overload is used, so the query is scoped by
        // filter and bus type alone.
        return GetFrameOrPDUSymbolsInternal(filter, VBusType.kNotSet);
    }

    /// <summary> Gets the frame and PDU access multiplexer (top level CAN frame and PDU symbols). </summary>
    /// <returns>The list of frame and PDU access objects.</returns>
    public virtual IList<IFrameOrPDUItem> GetCANFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        // The CAN frame and PDU queries come in three forms, like the untyped ones: node parent,
        // network parent and no parent; this is the node form with kCAN.
        return GetFrameOrPDUSymbolsInternal(filter, parent, VBusType.kCAN);
    }

    /// <summary> Gets the frame and PDU access multiplexer (top level CAN frame and PDU symbols). </summary>
    /// <returns>The list of frame and PDU access objects.</returns>
    public virtual IList<IFrameOrPDUItem> GetCANFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        // Network-parent CAN form; overload resolution on INetworkItem selects the matching
        // Internal method.
        return GetFrameOrPDUSymbolsInternal(filter, parent, VBusType.kCAN);
    }

    /// <summary> Gets the frame and PDU access multiplexer (top level CAN frame and PDU symbols). </summary>
    /// <returns>The list of frame and PDU access objects.</returns>
    public virtual IList<IFrameOrPDUItem> GetCANFrameOrPDUSymbols(IFrameOrPDUFilter filter)
    {
        // Parentless CAN form: only the filter and kCAN reach the shared query.
        return GetFrameOrPDUSymbolsInternal(filter, VBusType.kCAN);
    }

    /// <summary> Gets the frame and PDU access multiplexer (top level LIN frame and PDU symbols). </summary>
    /// <returns>The list of frame and PDU access objects.</returns>
    public virtual IList<IFrameOrPDUItem> GetLINFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        // Node-parent LIN form with kLIN.
        return GetFrameOrPDUSymbolsInternal(filter, parent, VBusType.kLIN);
    }

    /// <summary> Gets the frame and PDU access multiplexer (top level LIN frame and PDU symbols). </summary>
    /// <returns>The list of frame and PDU access objects.</returns>
    public virtual IList<IFrameOrPDUItem> GetLINFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        // Network-parent LIN form with kLIN.
        return GetFrameOrPDUSymbolsInternal(filter, parent, VBusType.kLIN);
    }

    /// <summary> Gets the frame and PDU access multiplexer (top level LIN frame and PDU symbols). </summary>
    /// <returns>The list of frame and PDU access objects.</returns>
    public virtual IList<IFrameOrPDUItem> GetLINFrameOrPDUSymbols(IFrameOrPDUFilter filter)
    {
        // Parentless LIN form with kLIN.
        return GetFrameOrPDUSymbolsInternal(filter, VBusType.kLIN);
    }


    /// <summary> Gets the frame and PDU access multiplexer (top level FlexRay frame and PDU symbols). </summary>
    /// <returns>The list of frame and PDU access objects.</returns>
    public virtual IList<IFrameOrPDUItem> GetFlexRayFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        // Node-parent FlexRay form with kFlexRay.
        return GetFrameOrPDUSymbolsInternal(filter, parent, VBusType.kFlexRay);
    }

    /// <summary> Gets the frame and PDU access multiplexer (top level FlexRay frame and PDU symbols). </summary>
    /// <returns>The list of frame and PDU access objects.</returns>
    public virtual IList<IFrameOrPDUItem> GetFlexRayFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        // Network-parent FlexRay form with kFlexRay.
        return GetFrameOrPDUSymbolsInternal(filter, parent, VBusType.kFlexRay);
    }

    /// <summary> Gets the frame and PDU access multiplexer (top level FlexRay frame and PDU symbols). </summary>
    /// <returns>The list of frame and PDU access objects.</returns>
    public virtual IList<IFrameOrPDUItem> GetFlexRayFrameOrPDUSymbols(IFrameOrPDUFilter filter)
    {
        // Parentless FlexRay form with kFlexRay.
        return GetFrameOrPDUSymbolsInternal(filter, VBusType.kFlexRay);
    }

    /// <summary> Gets the frame and PDU access multiplexer (top level MOST frame and PDU symbols). </summary>
    /// <returns>The list of frame and PDU access objects.</returns>
    public virtual IList<IFrameOrPDUItem> GetMOSTFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        // Node-parent MOST form with kMOST.
        return GetFrameOrPDUSymbolsInternal(filter, parent, VBusType.kMOST);
    }

    /// <summary> Gets the frame and PDU access multiplexer (top level MOST frame and PDU symbols). </summary>
    /// <returns>The list of frame and PDU access objects.</returns>
    public virtual IList<IFrameOrPDUItem> GetMOSTFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        // Network-parent MOST form with kMOST.
        return GetFrameOrPDUSymbolsInternal(filter, parent, VBusType.kMOST);
    }

    /// <summary> Gets the frame and PDU access multiplexer (top level MOST frame and PDU symbols). </summary>
    /// <returns>The list of frame and PDU access objects.</returns>
    public virtual IList<IFrameOrPDUItem> GetMOSTFrameOrPDUSymbols(IFrameOrPDUFilter filter)
    {
        // Parentless MOST form with kMOST.
        return GetFrameOrPDUSymbolsInternal(filter, VBusType.kMOST);
    }

    public virtual IList<IFrameOrPDUItem> GetEthernetFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        // Node-parent Ethernet form with kEthernet.
        return GetFrameOrPDUSymbolsInternal(filter, parent, VBusType.kEthernet);
    }

    public virtual IList<IFrameOrPDUItem> GetEthernetFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        // Network-parent Ethernet form with kEthernet.
        return GetFrameOrPDUSymbolsInternal(filter, parent, VBusType.kEthernet);
    }

    public virtual IList<IFrameOrPDUItem> GetEthernetFrameOrPDUSymbols(IFrameOrPDUFilter filter)
    {
        // Parentless Ethernet form with kEthernet.
        return GetFrameOrPDUSymbolsInternal(filter, VBusType.kEthernet);
    }

    public virtual IList<IFrameOrPDUItem> GetA429FrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        // Node-parent A429 form with kA429.
        return GetFrameOrPDUSymbolsInternal(filter, parent, VBusType.kA429);
    }

    public virtual IList<IFrameOrPDUItem> GetA429FrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        // Network-parent A429 form with kA429.
        return GetFrameOrPDUSymbolsInternal(filter, parent, VBusType.kA429);
    }

    public virtual IList<IFrameOrPDUItem> GetA429FrameOrPDUSymbols(IFrameOrPDUFilter filter)
    {
        // Parentless A429 form with kA429.
        return GetFrameOrPDUSymbolsInternal(filter, VBusType.kA429);
    }

    public virtual IList<IFrameOrPDUItem> GetAFDXFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        // Node-parent AFDX form with kAFDX.
        return GetFrameOrPDUSymbolsInternal(filter, parent, VBusType.kAFDX);
    }

    public virtual IList<IFrameOrPDUItem> GetAFDXFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        // Network-parent AFDX form with kAFDX.
        return GetFrameOrPDUSymbolsInternal(filter, parent, VBusType.kAFDX);
    }

    public virtual IList<IFrameOrPDUItem> GetAFDXFrameOrPDUSymbols(IFrameOrPDUFilter filter)
    {
        // Parentless AFDX form with kAFDX.
        return GetFrameOrPDUSymbolsInternal(filter, VBusType.kAFDX);
    }

    /// <summary> Gets the frame access multiplexer (frame symbols). </summary>
    /// <returns>The list of frame access objects.</returns>
    public virtual IList<IFrameItem> GetFrameSymbols(IFrameOrPDUFilter filter, IFrameItem parent)
    {
        // Frame-parent form: frames nested under another frame, requested with kNotSet.
        return GetFrameSymbolsInternal(filter, parent, VBusType.kNotSet);
    }

    /// <summary> Gets the frame access multiplexer (frame symbols). </summary>
    /// <returns>The list of frame access objects.</returns>
    public virtual IList<IFrameItem> GetFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        // Node-parent frame query with kNotSet.
        return GetFrameSymbolsInternal(filter, parent, VBusType.kNotSet);
    }

    /// <summary> Gets the frame access multiplexer (frame symbols). </summary>
    /// <returns>The list of frame access objects.</returns>
    public virtual IList<IFrameItem> GetFrameSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        // Network-parent frame query with kNotSet.
        return GetFrameSymbolsInternal(filter, parent, VBusType.kNotSet);
    }

    /// <summary> Gets the frame access multiplexer (CAN frame symbols). </summary>
    /// <returns>The list of frame access objects.</returns>
    public virtual IList<IFrameItem> GetCANFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        // Node-parent frame query with kCAN.
        return GetFrameSymbolsInternal(filter, parent, VBusType.kCAN);
    }

    /// <summary> Gets the frame access multiplexer (CAN frame symbols). </summary>
    /// <returns>The list of frame access objects.</returns>
    public virtual IList<IFrameItem> GetCANFrameSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        // Network-parent frame query with kCAN.
        return GetFrameSymbolsInternal(filter, parent, VBusType.kCAN);
    }

    public virtual IList<IFrameItem> GetEthernetFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        // Node-parent frame query with kEthernet.
        return GetFrameSymbolsInternal(filter, parent, VBusType.kEthernet);
    }

    public virtual IList<IFrameItem> GetEthernetFrameSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        // Network-parent frame query with kEthernet.
        return GetFrameSymbolsInternal(filter, parent, VBusType.kEthernet);
    }

    public virtual IList<IFrameItem> GetAFDXFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        // Node-parent frame query with kAFDX.
        return GetFrameSymbolsInternal(filter, parent, VBusType.kAFDX);
    }

    public virtual IList<IFrameItem> GetAFDXFrameSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        // Network-parent frame query with kAFDX.
        return GetFrameSymbolsInternal(filter, parent, VBusType.kAFDX);
    }

    /// <summary> Gets the frame access multiplexer (C2X frames and PDU symbols). </summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of frame access objects.</returns>
    public virtual IList<IFrameItem> GetC2XFrameSymbols(IFrameOrPDUFilter filter, IFrameItem parent)
    {
        // C2X frames are requested with kWlan and a frame parent, unlike the other bus-specific
        // frame queries, which take a node or network parent.
        return GetFrameSymbolsInternal(filter, parent, VBusType.kWlan);
    }

    /// <summary> Gets the PDU access multiplexer (PDU symbols). </summary>
    /// <returns>The list of PDU access objects.</returns>
    public virtual IList<IPDUItem> GetPDUSymbols(IFrameOrPDUFilter filter, IFrameItem parent)
    {
        // Frame-parent PDU query with kNotSet; the node and network forms follow.
        return GetPDUSymbolsInternal(filter, parent, VBusType.kNotSet);
    }

    /// <summary> Gets the PDU access multiplexer (PDU symbols). </summary>
    /// <returns>The list of PDU access objects.</returns>
    public virtual IList<IPDUItem> GetPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        // Node-parent PDU query with kNotSet.
        return GetPDUSymbolsInternal(filter, parent, VBusType.kNotSet);
    }

    /// <summary> Gets the PDU access multiplexer (PDU symbols). </summary>
    /// <returns>The list of PDU access objects.</returns>
    public virtual IList<IPDUItem> GetPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        // Network-parent PDU query with kNotSet.
        return GetPDUSymbolsInternal(filter, parent, VBusType.kNotSet);
    }

    /// <summary> Gets the PDU access multiplexer (CAN PDU symbols). </summary>
    /// <returns>The list of PDU access objects.</returns>
    public virtual IList<IPDUItem> GetCANPDUSymbols(IFrameOrPDUFilter filter, IFrameItem parent)
    {
        // Frame-parent PDU query with kCAN.
        return GetPDUSymbolsInternal(filter, parent, VBusType.kCAN);
    }

    /// <summary> Gets the PDU access multiplexer (CAN PDU symbols). </summary>
    /// <returns>The list of PDU access objects.</returns>
    public virtual IList<IPDUItem> GetCANPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        // Node-parent PDU query with kCAN.
        return GetPDUSymbolsInternal(filter, parent, VBusType.kCAN);
    }

    /// <summary> Gets the PDU access multiplexer (CAN PDU symbols). </summary>
    /// <returns>The list of PDU access objects.</returns>
    public virtual IList<IPDUItem> GetCANPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        // Network-parent PDU query with kCAN.
        return GetPDUSymbolsInternal(filter, parent, VBusType.kCAN);
    }


    public virtual IList<IPDUItem> GetEthernetPDUSymbols(IFrameOrPDUFilter filter, IFrameItem parent)
    {
        // Frame-parent PDU query with kEthernet.
        return GetPDUSymbolsInternal(filter, parent, VBusType.kEthernet);
    }

    public virtual IList<IPDUItem> GetEthernetPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        // Node-parent PDU query with kEthernet.
        return GetPDUSymbolsInternal(filter, parent, VBusType.kEthernet);
    }

    public virtual IList<IPDUItem> GetEthernetPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        // Network-parent PDU query with kEthernet.
        return GetPDUSymbolsInternal(filter, parent, VBusType.kEthernet);
    }

    public virtual IList<IPDUItem> GetAFDXPDUSymbols(IFrameOrPDUFilter filter, IFrameItem parent)
    {
        // Frame-parent PDU query with kAFDX.
        return GetPDUSymbolsInternal(filter, parent, VBusType.kAFDX);
    }

    public virtual IList<IPDUItem> GetAFDXPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        // Node-parent PDU query with kAFDX.
        return GetPDUSymbolsInternal(filter, parent, VBusType.kAFDX);
    }

    public virtual IList<IPDUItem> GetAFDXPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        // Network-parent PDU query with kAFDX.
        return GetPDUSymbolsInternal(filter, parent, VBusType.kAFDX);
    }

    /// <summary> Gets the signal access multiplexer (signal symbols). </summary>
    /// <returns>The list of signal access objects.</returns>
    public virtual IList<ISignalItem> GetSignalSymbols(ISignalFilter filter, INodeItem parent)
    {
        // Node-parent signal query with kNotSet; the frame-or-PDU parent and parentless forms
        // follow.
        return GetSignalSymbolsInternal(filter, parent, VBusType.kNotSet);
    }

    /// <summary> Gets the signal access multiplexer (signal symbols). </summary>
    /// <returns>The list of signal access objects.</returns>
    public virtual IList<ISignalItem> GetSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent)
    {
        // Signals below one frame or PDU, with kNotSet as the bus type.
        return GetSignalSymbolsInternal(filter, parent, VBusType.kNotSet);
    }

    /// <summary> Gets the signal access multiplexer (signal symbols). </summary>
    /// <returns>The list of signal access objects.</returns>
    public virtual IList<ISignalItem> GetSignalSymbols(ISignalFilter filter)
    {
        // Parentless signal query: only the filter and kNotSet reach the shared method.
        return GetSignalSymbolsInternal(filter, VBusType.kNotSet);
    }

    /// <summary> Gets the signal access multiplexer (CAN signal symbols). </summary>
    /// <returns>The list of signal access objects.</returns>
    public virtual IList<ISignalItem> GetCANSignalSymbols(ISignalFilter filter, INodeItem parent)
    {
        // Node-parent signal query with kCAN.
        return GetSignalSymbolsInternal(filter, parent, VBusType.kCAN);
    }

    /// <summary> Gets the signal access multiplexer (CAN signal symbols). </summary>
    /// <returns>The list of signal access objects.</returns>
    public virtual IList<ISignalItem> GetCANSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent)
    {
        // Frame-or-PDU-parent signal query with kCAN.
        return GetSignalSymbolsInternal(filter, parent, VBusType.kCAN);
    }

    /// <summary> Gets the signal access multiplexer (CAN signal symbols). </summary>
    /// <returns>The list of signal access objects.</returns>
    public virtual IList<ISignalItem> GetCANSignalSymbols(ISignalFilter filter)
    {
        // Parentless signal query with kCAN.
        return GetSignalSymbolsInternal(filter, VBusType.kCAN);
    }


    /// <summary> Gets the signal access multiplexer (LIN signal symbols). </summary>
    /// <returns>The list of signal access objects.</returns>
    public virtual IList<ISignalItem> GetLINSignalSymbols(ISignalFilter filter, INodeItem parent)
    {
        // Node-parent signal query with kLIN.
        return GetSignalSymbolsInternal(filter, parent, VBusType.kLIN);
    }

    /// <summary> Gets the signal access multiplexer (LIN signal symbols). </summary>
    /// <returns>The list of signal access objects.</returns>
    public virtual IList<ISignalItem> GetLINSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent)
    {
        // Frame-or-PDU-parent signal query with kLIN.
        return GetSignalSymbolsInternal(filter, parent, VBusType.kLIN);
    }

    /// <summary> Gets the signal access multiplexer (LIN signal symbols). </summary>
    /// <returns>The list of signal access objects.</returns>
    public virtual IList<ISignalItem> GetLINSignalSymbols(ISignalFilter filter)
    {
        // Parentless signal query with kLIN.
        return GetSignalSymbolsInternal(filter, VBusType.kLIN);
    }


    /// <summary> Gets the signal access multiplexer (FlexRay signal). </summary>
    /// <returns>The list of signal access objects.</returns>
    public virtual IList<ISignalItem> GetFlexRaySignalSymbols(ISignalFilter filter, INodeItem parent)
    {
        // Node-parent signal query with kFlexRay.
        return GetSignalSymbolsInternal(filter, parent, VBusType.kFlexRay);
    }

    /// <summary> Gets the signal access multiplexer (FlexRay signal). </summary>
    /// <returns>The list of signal access objects.</returns>
    public virtual IList<ISignalItem> GetFlexRaySignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent)
    {
        // Frame-or-PDU-parent signal query with kFlexRay.
        return GetSignalSymbolsInternal(filter, parent, VBusType.kFlexRay);
    }

    /// <summary> Gets the signal access multiplexer (FlexRay signal). </summary>
    /// <returns>The list of signal access objects.</returns>
    public virtual IList<ISignalItem> GetFlexRaySignalSymbols(ISignalFilter filter)
    {
        // Parentless signal query with kFlexRay.
        return GetSignalSymbolsInternal(filter, VBusType.kFlexRay);
    }


    /// <summary> Gets the signal access multiplexer (MOST signal). </summary>
    /// <returns>The list of signal access objects.</returns>
    public virtual IList<ISignalItem> GetMOSTSignalSymbols(ISignalFilter filter, INodeItem parent)
    {
        // Node-parent signal query with kMOST.
        return GetSignalSymbolsInternal(filter, parent, VBusType.kMOST);
    }

    /// <summary> Gets the signal access multiplexer (MOST signal). </summary>
    /// <returns>The list of signal access objects.</returns>
    public virtual IList<ISignalItem> GetMOSTSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent)
    {
        // Frame-or-PDU-parent signal query with kMOST.
        return GetSignalSymbolsInternal(filter, parent, VBusType.kMOST);
    }

    /// <summary> Gets the signal access multiplexer (MOST signal). </summary>
    /// <returns>The list of signal access objects.</returns>
    public virtual IList<ISignalItem> GetMOSTSignalSymbols(ISignalFilter filter)
    {
        // Parentless signal query with kMOST.
        return GetSignalSymbolsInternal(filter, VBusType.kMOST);
    }

    public virtual IList<ISignalItem> GetEthernetSignalSymbols(ISignalFilter filter, INodeItem parent)
    {
        // Node-parent signal query with kEthernet.
        return GetSignalSymbolsInternal(filter, parent, VBusType.kEthernet);
    }

    public virtual IList<ISignalItem> GetEthernetSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent)
    {
        // Frame-or-PDU-parent signal query with kEthernet.
        return GetSignalSymbolsInternal(filter, parent, VBusType.kEthernet);
    }

    public virtual IList<ISignalItem> GetEthernetSignalSymbols(ISignalFilter filter)
    {
        // Parentless signal query with kEthernet.
        return GetSignalSymbolsInternal(filter, VBusType.kEthernet);
    }

    public virtual IList<ISignalItem> GetA429SignalSymbols(ISignalFilter filter, INodeItem parent)
    {
        // Node-parent signal query with kA429.
        return GetSignalSymbolsInternal(filter, parent, VBusType.kA429);
    }

    public virtual IList<ISignalItem> GetA429SignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent)
    {
        // Frame-or-PDU-parent signal query with kA429.
        return GetSignalSymbolsInternal(filter, parent, VBusType.kA429);
    }

    public virtual IList<ISignalItem> GetA429SignalSymbols(ISignalFilter filter)
    {
        // Parentless signal query with kA429.
        return GetSignalSymbolsInternal(filter, VBusType.kA429);
    }

    public virtual IList<ISignalItem> GetAFDXSignalSymbols(ISignalFilter filter, INodeItem parent)
    {
        // Node-parent signal query with kAFDX.
        return GetSignalSymbolsInternal(filter, parent, VBusType.kAFDX);
    }

    public virtual IList<ISignalItem> GetAFDXSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent)
    {
        // Frame-or-PDU-parent signal query with kAFDX.
        return GetSignalSymbolsInternal(filter, parent, VBusType.kAFDX);
    }

    public virtual IList<ISignalItem> GetAFDXSignalSymbols(ISignalFilter filter)
    {
        // Parentless signal query with kAFDX.
        return GetSignalSymbolsInternal(filter, VBusType.kAFDX);
    }

    /// <summary> Gets the icons (additional symbol types) </summary>
    /// <returns>The list of icons</returns>
    public virtual IList<Icon> GetAdditionalIcons()
    {
        MethodInfo methodInfo;
        Type type;
        try
        {
            // The assembly is loaded by name at run time through reflection; a load failure
            // throws, the catch below swallows it, and the method falls through to the empty-list
            // result.
            Assembly dll = Assembly.Load("ZenraRo.SystemVariables");
            // Passing false makes GetType return null, not throw, when the type is absent, and the
            // null check below handles that case.
            type = dll.GetType("ZenraRo.SystemVariables.StaticGlobalParameters", false);

            if (type != null)
            {
                // Only a public static method with this exact name qualifies; an instance or
                // non-public method gives null, and the method again ends with the empty list.
                methodInfo = type.GetMethod("GetCustomIcons", BindingFlags.Static | BindingFlags.Public);

                if (methodInfo != null)
                {
                    // The method is invoked with no target and no arguments and its result is cast
                    // to IList<Icon>. A result of another type throws InvalidCastException, which
                    // the catch absorbs. A null result passes through the cast and is returned as
                    // null.
                    return (IList<Icon>)methodInfo.Invoke(null, null);
                }
            }
        }
        catch (Exception)
        {
            // Ignore it and fall through to default case.
        }
        // Reached when the type or method is missing or any step threw; callers get a new, empty
        // and modifiable list.
        return new List<Icon>();
        
    }
    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusNamespaceItem> GetFunctionBusNamespaceSymbols(
        IFunctionBusNamespaceFilter filter
        , IFunctionBusNamespaceItem parent)
    { 
        List<IFunctionBusNamespaceItem> result = new List<IFunctionBusNamespaceItem>();
        // Fills a fresh list in place with recursion off, so only direct children come back: the
        // library's top-level namespaces when parent is null, otherwise parent's subnamespaces.
        GetFunctionBusNamespaceSymbolsInternal(result, filter, parent, false);
        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusNamespaceItem> GetFunctionBusNamespaceSymbolsRecursive(
        IFunctionBusNamespaceFilter filter
      , IFunctionBusNamespaceItem parent)
    {
        List<IFunctionBusNamespaceItem> result = new List<IFunctionBusNamespaceItem>();
        // Recursive form: every descendant namespace is collected, each after its own descendants.
        // Example: library namespace A holding B, which holds C, all accepted, gives [C, B, A].
        GetFunctionBusNamespaceSymbolsInternal(result, filter, parent, true);
        return result;
    }

    /// <summary>
    /// Appends to a list supplied by the caller, so recursive calls can share one collection. The
    /// starting set is the library's top-level namespaces for a null parent and the parent's
    /// subnamespaces otherwise. Each candidate is wrapped, optionally recursed into, and then kept
    /// or disposed according to the filter.
    /// </summary>
    private void GetFunctionBusNamespaceSymbolsInternal(
        IList<IFunctionBusNamespaceItem> result
        , IFunctionBusNamespaceFilter filter
        , IFunctionBusNamespaceItem parent
        , bool recursive)
    {
        // A null result list throws ArgumentNullException, since the method has no other way to
        // return what it collects.
        if (result == null)
            throw new ArgumentNullException("result");

        // A filter that is not a VFunctionBusNamespaceFilter, null included, leaves result
        // unchanged.
        VFunctionBusNamespaceFilter vParentFilter = filter as VFunctionBusNamespaceFilter;
        if (vParentFilter != null)
        {
            if (parent == null)
            {
                // The library is fetched from the function-bus configurator on each call; a null
                // library leaves result unchanged.
                IFunctionBusLibrary vLibrary = mFunctionBusConfigurator.GetFunctionBusLibrary();
                if (vLibrary != null)
                {
                    foreach (ZenraRo.FunctionBus.INamespace vFunctionNamespaceBuffer in vLibrary.Namespaces)
                    {
                        // A wrapper is made for every namespace before filtering, because
                        // recursion needs it as a parent even when the namespace itself is
                        // rejected.
                        VFunctionBusNamespaceItem vElement = new VFunctionBusNamespaceItem(vFunctionNamespaceBuffer);
                        // Recursing before the Accept check puts descendants ahead of their
                        // parent, and a rejected namespace still contributes its accepted
                        // children. Example: A rejected with child B accepted gives [B].
                        if (recursive)
                        {
                            GetFunctionBusNamespaceSymbolsInternal(
                                result
                              , filter
                              , vElement
                              , recursive);
                        }

                        // The filter judges the native namespace, not the wrapper built around it.
                        if (vParentFilter.Accept(vFunctionNamespaceBuffer))
                        {
                            // Once added, the wrapper belongs to the caller's list and is not
                            // disposed here.
                            result.Add(vElement);
                        }
                        else
                        {
                            using (vElement)
                            {
                                // do nothing but make sure that vElement is disposed!
                            }
                        }
                    }
                }
            }
            else
            {
                // Only VFunctionBusNamespaceItem parents can be expanded; a parent of any other
                // IFunctionBusNamespaceItem type adds nothing.
                VFunctionBusNamespaceItem vItem = parent as VFunctionBusNamespaceItem;
                if (null != vItem)
                {
                    // The children come from the native namespace behind the wrapper, through its
                    // Subnamespaces collection.
                    foreach (ZenraRo.FunctionBus.INamespace vSubFunctionNamespace in vItem.GetFunctionBusNamespace().Subnamespaces)
                    {
                        VFunctionBusNamespaceItem vElement = new VFunctionBusNamespaceItem(vSubFunctionNamespace);
                        if (recursive)
                        {
                            GetFunctionBusNamespaceSymbolsInternal(
                                result
                              , filter
                              , vElement
                              , recursive);
                        }

                        // Same rule as the top-level loop: the filter looks at the native
                        // subnamespace, and rejected wrappers are disposed right after their own
                        // recursion has finished.
                        if (vParentFilter.Accept(vSubFunctionNamespace))
                        {
                            result.Add(vElement);
                        }
                        else
                        {
                            using (vElement)
                            {
                                // do nothing but make sure that vElement is disposed!
                            }
                        }
                    }
                }
            }
        }

    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusCommunicationObjectItem> GetFunctionBusCommunicationObjectSymbols(
        IFunctionBusCommunicationObjectFilter filter
      , IFunctionBusParticipantItem parent)
    {
        // Participant parent: the communication objects are taken from the FEPs assigned to the
        // participant, with recursion off.
        return GetFunctionBusCommunicationObjectSymbolsInternal(filter, parent, false);
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusCommunicationObjectItem> GetFunctionBusCommunicationObjectSymbols(
        IFunctionBusCommunicationObjectFilter filter
      , IFunctionBusCommunicationObjectItem parent)
    {
        List<IFunctionBusCommunicationObjectItem> result = new List<IFunctionBusCommunicationObjectItem>();
        // Communication-object parent: the members of a service, field or PDU are listed into a
        // new list, without recursion.
        GetFunctionBusCommunicationObjectSymbolsInternal(result, filter, parent, false);
        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusCommunicationObjectItem> GetFunctionBusCommunicationObjectSymbols(
        IFunctionBusCommunicationObjectFilter filter
      , IFunctionBusNamespaceItem parent)
    {
        // Namespace parent: the namespace's own communication objects are listed, without
        // expanding their members.
        return GetFunctionBusCommunicationObjectSymbolsInternal(filter, parent, false);
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusCommunicationObjectItem> GetFunctionBusCommunicationObjectSymbolsRecursive(
        IFunctionBusCommunicationObjectFilter filter
      , IFunctionBusNamespaceItem parent)
    {
        // Recursive namespace form: each communication object is expanded into its service, field
        // or PDU members through the list-filling overload before the object itself is considered.
        return GetFunctionBusCommunicationObjectSymbolsInternal(filter, parent, true);
    }

    /// <summary>
    /// Builds one item for each FEP assigned to the participant whose communication object passes
    /// the filter.
    /// </summary>
    private IList<IFunctionBusCommunicationObjectItem> GetFunctionBusCommunicationObjectSymbolsInternal(
        IFunctionBusCommunicationObjectFilter filter
      , IFunctionBusParticipantItem parent
      , bool recursive)
    {
        List<IFunctionBusCommunicationObjectItem> result = new List<IFunctionBusCommunicationObjectItem>();

        VFunctionBusCommunicationObjectFilter vParentFilter = filter as VFunctionBusCommunicationObjectFilter;
        // A null filter yields an empty list.
        if (filter == null)
            return result;

        // Only VFunctionBusParticipantItem parents are understood; any other parent, including
        // null, gives an empty list.
        VFunctionBusParticipantItem vParent = parent as VFunctionBusParticipantItem;
        if (vParent == null)
            return result;

        foreach (ZenraRo.FunctionBus.IFunctionalEndPoint vFep in vParent.GetFunctionBusParticipant().AssignedFEPs)
        {
            // The filter is applied to the FEP's communication object before anything is created,
            // so rejected objects need no disposal.
            if (vParentFilter.Accept(vFep.CommunicationObject) == false)
                continue;

            // The item records the role and side that VSymbolAccessUtils derives from this FEP,
            // cast to the JaldaNex enum types. The same communication object reached through two
            // FEPs therefore yields two items, each carrying its own FEP's role and side.
            IFunctionBusCommunicationObjectItem vElement =
                VSymbolAccessItemFactory.Create(
                    vFep.CommunicationObject
                    , (JaldaNex.BasicTypes.NET.VCORole)VSymbolAccessUtils.GetFEPRole(vFep)
                    , (JaldaNex.BasicTypes.NET.VCOSide)VSymbolAccessUtils.GetFEPSide(vFep));

            result.Add(vElement);
        }

        // Result order follows the participant's AssignedFEPs collection.
        return result;
    }

    /// <summary>
    /// Lists the members of one communication object into result. Services expose events, methods,
    /// fields and PDUs; fields expose their signal and getter or setter; PDUs expose the objects
    /// mapped into them. The COTypes bits pick which groups are visited, and every new item
    /// inherits the parent's Role and Side.
    /// </summary>
    private void GetFunctionBusCommunicationObjectSymbolsInternal(
        IList<IFunctionBusCommunicationObjectItem> result
      , IFunctionBusCommunicationObjectFilter filter
      , IFunctionBusCommunicationObjectItem parent
      , bool recursive)
    {
        // A null result list throws ArgumentNullException, as in the other list-filling overloads.
        if (result == null)
            throw new ArgumentNullException("result");

        VFunctionBusCommunicationObjectItem vParentItem = parent as VFunctionBusCommunicationObjectItem;
        VFunctionBusCommunicationObjectFilter vParentFilter = filter as VFunctionBusCommunicationObjectFilter;
        // Nothing is added unless the filter is non-null and the parent is a
        // VFunctionBusCommunicationObjectItem.
        if (filter != null)
        {
            if (null != vParentItem)
            {
                // The service, field and PDU casts are evaluated independently, so a native object
                // implementing more than one of these interfaces contributes items from each
                // matching block.
                ZenraRo.FunctionBus.IService vService = vParentItem.GetFunctionBusCommunicationObject() as ZenraRo.FunctionBus.IService;
                if (vService != null)
                {
                    // Bit test on COTypes: events are listed only when the Signal bit is set.
                    // Example: COTypes = Signal | Function on a service with two events and three
                    // methods gives at most five items, and fields and PDUs are skipped.
                    if ((vParentFilter.COTypes & VCOTypes.Signal) != 0)
                    {
                        // A service's events are signals; each one is wrapped as a communication
                        // object with the parent's role and side.
                        foreach (ZenraRo.FunctionBus.ISignal vSignalBuffer in vService.Events)
                        {
                            IFunctionBusCommunicationObjectItem vElement
                                = VSymbolAccessItemFactory.Create(
                                    (ZenraRo.FunctionBus.ICommunicationObject)vSignalBuffer
                                    , vParentItem.Role
                                    , vParentItem.Side);

                            // With recursion on, each event's own members are appended before the
                            // event itself.
                            if (recursive)
                            {
                                GetFunctionBusCommunicationObjectSymbolsInternal(result, filter, vElement, recursive);
                            }

                            // The decision rests on the native signal, and a rejected wrapper is
                            // disposed straight away.
                            if( vParentFilter.Accept(vSignalBuffer) )
                            {
                                result.Add(vElement);
                            }
                            else
                            {
                                using (vElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }
                        }
                    }

                    // Methods are listed under the Function bit after all events, so the result
                    // order is events, methods, fields, PDUs.
                    if ((vParentFilter.COTypes & VCOTypes.Function) != 0)
                    {
                        // Each method is wrapped with the parent's role and side and then handled
                        // the same way as the events.
                        foreach (ZenraRo.FunctionBus.IFunction vFunctionBuffer in vService.Methods)
                        {
                            IFunctionBusCommunicationObjectItem vElement
                                = VSymbolAccessItemFactory.Create(
                                    (ZenraRo.FunctionBus.ICommunicationObject)vFunctionBuffer
                                    , vParentItem.Role
                                    , vParentItem.Side);

                            // In recursive mode each method is passed back in as a parent; since a
                            // method is not a service, field or PDU, that call adds nothing for
                            // it.
                            if (recursive)
                            {
                                GetFunctionBusCommunicationObjectSymbolsInternal(result, filter, vElement, recursive);
                            }

                            if (vParentFilter.Accept(vFunctionBuffer))
                            {
                                result.Add(vElement);
                            }
                            else
                            {
                                using (vElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }
                        }
                    }

                    // Fields are listed under the Field bit; in recursive mode each field is then
                    // opened by the ICOField block below, which adds its signal and accessors.
                    if ((vParentFilter.COTypes & VCOTypes.Field) != 0)
                    {
                        foreach (ZenraRo.FunctionBus.ICOField vFieldBuffer in vService.Fields)
                        {
                            IFunctionBusCommunicationObjectItem vElement
                                = VSymbolAccessItemFactory.Create(
                                    (ZenraRo.FunctionBus.ICommunicationObject)vFieldBuffer
                                    , vParentItem.Role
                                    , vParentItem.Side);

                            if (recursive)
                            {
                                // The recursive call runs before the field's own Accept, so a
                                // field's signal and accessors precede it in result.
                                GetFunctionBusCommunicationObjectSymbolsInternal(result, filter, vElement, recursive);
                            }

                            if (vParentFilter.Accept(vFieldBuffer))
                            {
                                result.Add(vElement);
                            }
                            else
                            {
                                using (vElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }
                        }
                    }

                    // PDUs are listed under the PDU bit; recursing into a PDU reaches the objects
                    // mapped into it.
                    if ((vParentFilter.COTypes & VCOTypes.PDU) != 0)
                    {
                        foreach (ZenraRo.FunctionBus.IPDU vPDUBuffer in vService.PDUs)
                        {
                            IFunctionBusCommunicationObjectItem vElement
                                = VSymbolAccessItemFactory.Create(
                                    (ZenraRo.FunctionBus.ICommunicationObject)vPDUBuffer
                                    , vParentItem.Role
                                    , vParentItem.Side);

                            if (recursive)
                            {
                                // Recursion into a PDU only adds mapped objects when the Signal
                                // bit is also set, because the PDU block below tests for it.
                                GetFunctionBusCommunicationObjectSymbolsInternal(result, filter, vElement, recursive);
                            }

                            if (vParentFilter.Accept(vPDUBuffer))
                            {
                                result.Add(vElement);
                            }
                            else
                            {
                                using (vElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }
                        }
                    }
                }

                // Field parent: only accepted children are created in this block, and none of them
                // is recursed into.
                ZenraRo.FunctionBus.ICOField vField = vParentItem.GetFunctionBusCommunicationObject() as ZenraRo.FunctionBus.ICOField;
                if (vField != null)
                {
                    // The field's underlying signal is offered under the Signal bit.
                    if ((vParentFilter.COTypes & VCOTypes.Signal) != 0)
                    {
                        ZenraRo.FunctionBus.ISignal vSignal = vField.Signal;
                        // The native signal is judged before its wrapper is built, so nothing
                        // needs disposing when it is rejected.
                        if (vParentFilter.Accept(vSignal))
                        {
                            IFunctionBusCommunicationObjectItem vElement
                                = VSymbolAccessItemFactory.Create(
                                    (ZenraRo.FunctionBus.ICommunicationObject)vSignal
                                    , vParentItem.Role
                                    , vParentItem.Side);

                            result.Add(vElement);
                        }
                    }

                    // Accessors need both the Function bit in COTypes and the matching bit in
                    // AccessorTypes. Example: COTypes = Function with AccessorTypes = Get gives
                    // only the getter, and only if the filter accepts it.
                    if ((vParentFilter.COTypes & VCOTypes.Function) != 0)
                    {
                        // Getter first, then setter, so an item list holding both has the getter
                        // ahead of the setter.
                        if ((vParentFilter.AccessorTypes & VAccessorTypes.Get) != 0)
                        {
                            ZenraRo.FunctionBus.IFunction vFunctionGet = vField.Getter;
                            if (vParentFilter.Accept(vFunctionGet))
                            {
                                IFunctionBusCommunicationObjectItem vElement
                                    = VSymbolAccessItemFactory.Create(
                                        (ZenraRo.FunctionBus.ICommunicationObject)vFunctionGet
                                        , vParentItem.Role
                                        , vParentItem.Side);

                                result.Add(vElement);
                            }
                        }

                        // The Set bit of AccessorTypes gates the setter independently of the Get
                        // bit.
                        if ((vParentFilter.AccessorTypes & VAccessorTypes.Set) != 0)
                        {
                            ZenraRo.FunctionBus.IFunction vFunctionSet = vField.Setter;
                            if (vParentFilter.Accept(vFunctionSet))
                            {
                                IFunctionBusCommunicationObjectItem vElement
                                    = VSymbolAccessItemFactory.Create(
                                        (ZenraRo.FunctionBus.ICommunicationObject)vFunctionSet
                                        , vParentItem.Role
                                        , vParentItem.Side);

                                result.Add(vElement);
                            }
                        }
                    }
                }

                {
                    // PDU parent: the mapped objects are listed only when the Signal bit is set,
                    // whatever kind each mapped object is.
                    ZenraRo.FunctionBus.IPDU vPdu = vParentItem.GetFunctionBusCommunicationObject() as ZenraRo.FunctionBus.IPDU;
                    if (vPdu != null && (vParentFilter.COTypes & VCOTypes.Signal) != 0)
                    {
                        // Order follows the PDU's MappedCOs collection.
                        foreach (ZenraRo.FunctionBus.ICOPDUMapping vMappingBuffer in vPdu.MappedCOs)
                        {
                            // Each mapping is unwrapped to the object it maps; this listing keeps
                            // the object, while the mapped-object queries further down keep the
                            // mapping.
                            ZenraRo.FunctionBus.ICommunicationObject vCommunicationObject = vMappingBuffer.CommunicationObject;
                            // Only accepted objects are wrapped, so no disposal is needed in this
                            // loop.
                            if (vParentFilter.Accept(vCommunicationObject))
                            {
                                IFunctionBusCommunicationObjectItem vElement
                                    = VSymbolAccessItemFactory.Create(
                                        vCommunicationObject
                                        , vParentItem.Role
                                        , vParentItem.Side);

                                result.Add(vElement);
                            }
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Lists the communication objects declared directly in a namespace. The items carry role and
    /// side None because no FEP is involved; with recursion each object's members are appended
    /// before the object.
    /// </summary>
    private IList<IFunctionBusCommunicationObjectItem> GetFunctionBusCommunicationObjectSymbolsInternal(
        IFunctionBusCommunicationObjectFilter filter
      , IFunctionBusNamespaceItem parent
      , bool recursive)
    {
        // A new list is returned even when the checks below fail, so callers never receive null.
        List<IFunctionBusCommunicationObjectItem> result = new List<IFunctionBusCommunicationObjectItem>();

        VFunctionBusCommunicationObjectFilter vParentFilter = filter as VFunctionBusCommunicationObjectFilter;
        // A null filter yields the empty list.
        if (filter == null)
            return result;

        // Only VFunctionBusNamespaceItem parents are understood; anything else yields the empty
        // list.
        VFunctionBusNamespaceItem vParent = parent as VFunctionBusNamespaceItem;
        if (vParent == null)
            return result;
        
        // Order follows the native namespace's CommunicationObjects collection.
        foreach (ZenraRo.FunctionBus.ICommunicationObject vCommunicationObject in vParent.GetFunctionBusNamespace().CommunicationObjects )
        {
            // Created before filtering so it can act as the parent in recursion; a rejected one is
            // disposed afterwards.
            IFunctionBusCommunicationObjectItem vElement =
                VSymbolAccessItemFactory.Create(
                    vCommunicationObject
                    , JaldaNex.BasicTypes.NET.VCORole.None
                    , JaldaNex.BasicTypes.NET.VCOSide.None);

            // The recursive call uses the list-filling overload for communication-object parents,
            // which appends service, field or PDU members into this same result.
            if (recursive)
            {
                GetFunctionBusCommunicationObjectSymbolsInternal(
                    result
                    , filter
                    , vElement
                    , recursive);
            }

            // Same rule as elsewhere: the native object is judged, accepted wrappers move to the
            // result and the rest are disposed.
            if (vParentFilter.Accept(vCommunicationObject))
            {
                result.Add(vElement);
            }
            else
            {
                using (vElement)
                {
                    // do nothing but make sure that vElement is disposed!
                }
            }
        }

        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusMappedCommunicationObjectItem> GetFunctionBusMappedCommunicationObjectSymbols(
        IFunctionBusMappedCommunicationObjectFilter filter
      , IFunctionBusMappedCommunicationObjectItem parent)
    {
        // Mapped-object listing for a mapped parent: only field and PDU parents produce anything,
        // there is no recursion, and field children are created with VSymbolType.kNone.
        VFunctionBusMappedCommunicationObjectFilter vFilter = filter as VFunctionBusMappedCommunicationObjectFilter;
        List<IFunctionBusMappedCommunicationObjectItem> result = new List<IFunctionBusMappedCommunicationObjectItem>();

        // A null filter returns the empty list before the parent is examined.
        if (filter == null)
            return result;

        // Only VFunctionBusMappedCommunicationObjectItem parents are understood.
        VFunctionBusMappedCommunicationObjectItem vParent = parent as VFunctionBusMappedCommunicationObjectItem;
        if (null == vParent)
            return result;

        {
            // Field parent: its signal, getter and setter are offered under the same COTypes and
            // AccessorTypes rules as in the communication-object listing.
            ZenraRo.FunctionBus.ICOField vField = vParent.GetFunctionBusCommunicationObject() as ZenraRo.FunctionBus.ICOField;
            if (vField != null)
            {
                // The Signal bit gates the field's signal.
                if ((vFilter.COTypes & VCOTypes.Signal) != 0)
                {
                    ZenraRo.FunctionBus.ISignal vSignal = vField.Signal;
                    if (vFilter.Accept(vSignal))
                    {
                        // Mapped items take a symbol type, not a role and side, so kNone is passed
                        // here.
                        IFunctionBusMappedCommunicationObjectItem vElement
                            = VSymbolAccessItemFactory.Create((ZenraRo.FunctionBus.ICommunicationObject)vSignal, JaldaNex.BasicTypes.NET.VSymbolType.kNone);

                        result.Add(vElement);
                    }
                }

                // The Function bit together with AccessorTypes picks the getter and setter.
                if ((vFilter.COTypes & VCOTypes.Function) != 0)
                {
                    if ((vFilter.AccessorTypes & VAccessorTypes.Get) != 0)
                    {
                        ZenraRo.FunctionBus.IFunction vFunctionGet = vField.Getter;
                        if (vFilter.Accept(vFunctionGet))
                        {
                            IFunctionBusMappedCommunicationObjectItem vElement
                                = VSymbolAccessItemFactory.Create((ZenraRo.FunctionBus.ICommunicationObject)vFunctionGet, JaldaNex.BasicTypes.NET.VSymbolType.kNone);

                            result.Add(vElement);
                        }
                    }

                    // The Set bit of AccessorTypes gates the setter independently of the Get bit.
                    if ((vFilter.AccessorTypes & VAccessorTypes.Set) != 0)
                    {
                        ZenraRo.FunctionBus.IFunction vFunctionSet = vField.Setter;
                        if (vFilter.Accept(vFunctionSet))
                        {
                            IFunctionBusMappedCommunicationObjectItem vElement
                                = VSymbolAccessItemFactory.Create((ZenraRo.FunctionBus.ICommunicationObject)vFunctionSet, JaldaNex.BasicTypes.NET.VSymbolType.kNone);

                            result.Add(vElement);
                        }
                    }
                }
            }
        }

        {
            // PDU parent: items are built from the mapping records themselves, so each one keeps
            // the mapping information along with the mapped object.
            ZenraRo.FunctionBus.IPDU vPdu = vParent.GetFunctionBusCommunicationObject() as ZenraRo.FunctionBus.IPDU;
            if (vPdu != null && (vFilter.COTypes & VCOTypes.Signal) != 0)
            {
                foreach (ZenraRo.FunctionBus.ICOPDUMapping vMappingBuffer in vPdu.MappedCOs)
                {
                    ZenraRo.FunctionBus.ICommunicationObject vCommunicationObject = vMappingBuffer.CommunicationObject;
                    // The filter still looks at the mapped object, while the item is built from
                    // the whole mapping.
                    if (vFilter.Accept(vCommunicationObject))
                    {
                        IFunctionBusMappedCommunicationObjectItem vElement
                            = VSymbolAccessItemFactory.Create(vMappingBuffer);

                        result.Add(vElement);
                    }
                }
            }
        }
        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusMappedCommunicationObjectItem> GetFunctionBusMappedCommunicationObjectSymbols(
        IFunctionBusMappedCommunicationObjectFilter filter
      , IFunctionBusCommunicationObjectItem parent)
    {
        // Mapped-object listing that starts from a plain communication-object item. It adds a
        // service block (events, methods, fields and PDUs, each under its COTypes bit and in that
        // order) to the same field and PDU handling as the mapped-parent overload. Nothing is
        // expanded recursively.
        VFunctionBusMappedCommunicationObjectFilter vFilter = filter as VFunctionBusMappedCommunicationObjectFilter;
        List<IFunctionBusMappedCommunicationObjectItem> result = new List<IFunctionBusMappedCommunicationObjectItem>();

        if (filter == null)
            return result;

        // Only VFunctionBusCommunicationObjectItem parents are understood; anything else gives the
        // empty list.
        VFunctionBusCommunicationObjectItem vParentItem = parent as VFunctionBusCommunicationObjectItem;
        if (null == vParentItem)
            return result;

        {
            // Service parent: each group is filtered on the native object first and only then
            // wrapped with kNone.
            ZenraRo.FunctionBus.IService vService = vParentItem.GetFunctionBusCommunicationObject() as ZenraRo.FunctionBus.IService;
            if (vService != null)
            {
                // The Signal bit selects the service's events.
                if ((vFilter.COTypes & VCOTypes.Signal) != 0)
                {
                    foreach (ZenraRo.FunctionBus.ISignal vSignalBuffer in vService.Events)
                    {
                        if (vFilter.Accept(vSignalBuffer))
                        {
                            IFunctionBusMappedCommunicationObjectItem vElement
                                = VSymbolAccessItemFactory.Create((ZenraRo.FunctionBus.ICommunicationObject)vSignalBuffer, JaldaNex.BasicTypes.NET.VSymbolType.kNone);

                            result.Add(vElement);
                        }
                    }
                }

                // The Function bit selects the service's methods; here AccessorTypes plays no
                // part, unlike in the field block below.
                if ((vFilter.COTypes & VCOTypes.Function) != 0)
                {
                    foreach (ZenraRo.FunctionBus.IFunction vFunctionBuffer in vService.Methods)
                    {
                        if (vFilter.Accept(vFunctionBuffer))
                        {
                            IFunctionBusMappedCommunicationObjectItem vElement
                                = VSymbolAccessItemFactory.Create((ZenraRo.FunctionBus.ICommunicationObject)vFunctionBuffer, JaldaNex.BasicTypes.NET.VSymbolType.kNone);

                            result.Add(vElement);
                        }
                    }
                }

                // The Field bit lists the fields themselves, not their contents.
                if ((vFilter.COTypes & VCOTypes.Field) != 0)
                {
                    foreach (ZenraRo.FunctionBus.ICOField vFieldBuffer in vService.Fields)
                    {
                        if (vFilter.Accept(vFieldBuffer))
                        {
                            IFunctionBusMappedCommunicationObjectItem vElement
                                = VSymbolAccessItemFactory.Create((ZenraRo.FunctionBus.ICommunicationObject)vFieldBuffer, JaldaNex.BasicTypes.NET.VSymbolType.kNone);

                            result.Add(vElement);
                        }
                    }
                }

                // The PDU bit lists the service's PDUs as plain mapped items.
                if ((vFilter.COTypes & VCOTypes.PDU) != 0)
                {
                    foreach (ZenraRo.FunctionBus.IPDU vPDUBuffer in vService.PDUs)
                    {
                        if (vFilter.Accept(vPDUBuffer))
                        {
                            IFunctionBusMappedCommunicationObjectItem vElement
                                = VSymbolAccessItemFactory.Create((ZenraRo.FunctionBus.ICommunicationObject)vPDUBuffer, JaldaNex.BasicTypes.NET.VSymbolType.kNone);

                            result.Add(vElement);
                        }
                    }
                }
            }
        }

        {
            // Field parent: its signal, getter and setter are offered, with the getter and setter
            // gated by AccessorTypes.
            ZenraRo.FunctionBus.ICOField vField = vParentItem.GetFunctionBusCommunicationObject() as ZenraRo.FunctionBus.ICOField;
            if (vField != null)
            {
                if ((vFilter.COTypes & VCOTypes.Signal) != 0)
                {
                    ZenraRo.FunctionBus.ISignal vSignal = vField.Signal;
                    if (vFilter.Accept(vSignal))
                    {
                        IFunctionBusMappedCommunicationObjectItem vElement
                            = VSymbolAccessItemFactory.Create((ZenraRo.FunctionBus.ICommunicationObject)vSignal, JaldaNex.BasicTypes.NET.VSymbolType.kNone);

                        result.Add(vElement);
                    }
                }

                if ((vFilter.COTypes & VCOTypes.Function) != 0)
                {
                    if ((vFilter.AccessorTypes & VAccessorTypes.Get) != 0)
                    {
                        ZenraRo.FunctionBus.IFunction vFunctionGet = vField.Getter;
                        if (vFilter.Accept(vFunctionGet))
                        {
                            IFunctionBusMappedCommunicationObjectItem vElement
                                = VSymbolAccessItemFactory.Create((ZenraRo.FunctionBus.ICommunicationObject)vFunctionGet, JaldaNex.BasicTypes.NET.VSymbolType.kNone);

                            result.Add(vElement);
                        }
                    }

                    if ((vFilter.AccessorTypes & VAccessorTypes.Set) != 0)
                    {
                        ZenraRo.FunctionBus.IFunction vFunctionSet = vField.Setter;
                        if (vFilter.Accept(vFunctionSet))
                        {
                            IFunctionBusMappedCommunicationObjectItem vElement
                                = VSymbolAccessItemFactory.Create((ZenraRo.FunctionBus.ICommunicationObject)vFunctionSet, JaldaNex.BasicTypes.NET.VSymbolType.kNone);

                            result.Add(vElement);
                        }
                    }
                }
            }
        }

        {
            // PDU parent: under the Signal bit each accepted mapping becomes one item.
            ZenraRo.FunctionBus.IPDU vPdu = vParentItem.GetFunctionBusCommunicationObject() as ZenraRo.FunctionBus.IPDU;
            if (vPdu != null && (vFilter.COTypes & VCOTypes.Signal) != 0)
            {
                foreach (ZenraRo.FunctionBus.ICOPDUMapping vMappingBuffer in vPdu.MappedCOs)
                {
                    ZenraRo.FunctionBus.ICommunicationObject vCommunicationObject = vMappingBuffer.CommunicationObject;
                    if (vFilter.Accept(vCommunicationObject))
                    {
                        // Built from the mapping, as in the mapped-parent overload, so both
                        // overloads produce the same item kind for PDU contents.
                        IFunctionBusMappedCommunicationObjectItem vElement
                            = VSymbolAccessItemFactory.Create(vMappingBuffer);

                        result.Add(vElement);
                    }
                }
            }
        }

        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusDataTypeItem> GetFunctionBusDataTypeSymbols(
        IFunctionBusDataTypeFilter filter
      , IFunctionBusSemanticDataTypeItem parent)
    {

        // Lists up to three data types of a semantic data type, in the order raw, physical,
        // implementation. The ValueDataTypes bits are the only selection, since Accept is not
        // called. Example: ValueDataTypes = Raw | Impl with a null RawValueDataType returns only
        // the implementation type.
        List<IFunctionBusDataTypeItem> result = new List<IFunctionBusDataTypeItem>();

        VFunctionBusDataTypeFilter vParentFilter = filter as VFunctionBusDataTypeFilter;
        // A null filter yields the empty list.
        if (filter == null)
            return result;

        // Only VFunctionBusSemanticDataTypeItem parents are understood.
        VFunctionBusSemanticDataTypeItem vParent = parent as VFunctionBusSemanticDataTypeItem;
        if (vParent == null)
            return result;

        // A wrapper without a native semantic type gives the empty list.
        ZenraRo.FunctionBus.ISemanticDataType vDataType = vParent.GetFunctionBusSemanticDataType();
        if (vDataType == null)
            return result;

        // Raw bit: the raw value type is offered.
        if ((vParentFilter.ValueDataTypes & VValueDataTypes.Raw) != 0)
        {
            // A null member type is skipped, not wrapped.
            if (vDataType.RawValueDataType != null)
            {
                IFunctionBusDataTypeItem vRawValueDataTypeBuffer
                    = VSymbolAccessItemFactory.Create(vDataType.RawValueDataType);
                result.Add(vRawValueDataTypeBuffer);
            }
        }

        // Phys bit: the physical value type is offered after the raw one.
        if ((vParentFilter.ValueDataTypes & VValueDataTypes.Phys) != 0)
        {
            if (vDataType.PhysValueDataType != null)
            {
                IFunctionBusDataTypeItem vPhysValueDataTypeBuffer
                    = VSymbolAccessItemFactory.Create(vDataType.PhysValueDataType);
                result.Add(vPhysValueDataTypeBuffer);
            }
        }

        // Impl bit: the underlying DataType is offered last.
        if ((vParentFilter.ValueDataTypes & VValueDataTypes.Impl) != 0)
        {
            if (vDataType.DataType != null)
            {
                IFunctionBusDataTypeItem vImplValueDataTypeBuffer
                    = VSymbolAccessItemFactory.Create(vDataType.DataType);
                result.Add(vImplValueDataTypeBuffer);
            }
        }

        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusDataTypeItem> GetFunctionBusDataTypeSymbols(
        IFunctionBusDataTypeFilter filter
      , IFunctionBusFunctionalEndPointItem parent)
    {
        // For a function FEP, returns at most one item: the function's prototype, if the filter
        // accepts it.
        List<IFunctionBusDataTypeItem> result = new List<IFunctionBusDataTypeItem>();

        VFunctionBusDataTypeFilter vParentFilter = filter as VFunctionBusDataTypeFilter;
        if (filter == null)
            return result;

        // Only VFunctionBusFunctionFunctionalEndPointItem parents qualify; any other FEP item
        // returns empty.
        VFunctionBusFunctionFunctionalEndPointItem vParent = parent as VFunctionBusFunctionFunctionalEndPointItem;
        if (vParent == null)
            return result;

        // The filter judges the native prototype, which is read again below to build the item.
        if (vParentFilter.Accept(vParent.GetFunctionBusFunctionFunctionalEndPoint().Prototype))
        {
            // Built with the constructor, so the item is a VFunctionBusFunctionPrototypeItem, the
            // parent type that the parameter and semantic-data-type queries below look for.
            IFunctionBusDataTypeItem vResult = new VFunctionBusFunctionPrototypeItem(vParent.GetFunctionBusFunctionFunctionalEndPoint().Prototype);
            result.Add(vResult);
        }
        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusDataTypeItem> GetFunctionBusDataTypeSymbols(
        IFunctionBusDataTypeFilter filter
      , IFunctionBusCommunicationObjectItem parent)
    {
        // For a function communication object, returns its prototype as at most one item.
        List<IFunctionBusDataTypeItem> result = new List<IFunctionBusDataTypeItem>();

        VFunctionBusDataTypeFilter vParentFilter = filter as VFunctionBusDataTypeFilter;
        if (filter == null)
            return result;

        // Only VFunctionBusFunctionCommunicationObjectItem parents qualify; other communication
        // objects return empty.
        VFunctionBusFunctionCommunicationObjectItem vParent = parent as VFunctionBusFunctionCommunicationObjectItem;
        if (vParent == null)
            return result;

        // The native prototype is judged before any wrapper is made.
        if (vParentFilter.Accept(vParent.GetFunctionBusFunction().Prototype))
        {
            // Unlike the FEP overload, this one goes through VSymbolAccessItemFactory with the
            // prototype cast to IDataType, so the factory chooses the wrapper type.
            IFunctionBusDataTypeItem vResult = VSymbolAccessItemFactory.Create((ZenraRo.FunctionBus.IDataType)vParent.GetFunctionBusFunction().Prototype);
            result.Add(vResult);
        }

        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusDataTypeItem> GetFunctionBusDataTypeSymbols(
        IFunctionBusDataTypeFilter filter
      , IFunctionBusNamespaceItem parent)
    {
        // Lists a namespace's data types in native order; rejected ones are dropped before any
        // wrapper is made.
        List<IFunctionBusDataTypeItem> result = new List<IFunctionBusDataTypeItem>();

        VFunctionBusDataTypeFilter vParentFilter = filter as VFunctionBusDataTypeFilter;
        if (filter == null)
            return result;

        VFunctionBusNamespaceItem vParent = parent as VFunctionBusNamespaceItem;
        if (vParent == null)
            return result;

        // Order follows the native namespace's DataTypes collection.
        foreach (ZenraRo.FunctionBus.IDataType vDataTypeBuffer in vParent.GetFunctionBusNamespace().DataTypes)
        {
            // Filtering happens first, so no wrapper needs disposal.
            if (vParentFilter.Accept(vDataTypeBuffer) == false)
                continue;

            IFunctionBusDataTypeItem vElement =
                VSymbolAccessItemFactory.Create(vDataTypeBuffer);

            result.Add(vElement);
        }

        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusParameterItem> GetFunctionBusParameterSymbols(
        IFunctionBusParameterFilter filter
      , IFunctionBusDataTypeItem parent)
    {
        // Lists the parameters of a function prototype; the parent must be a
        // VFunctionBusFunctionPrototypeItem, such as the one built by the FEP overload above.
        List<IFunctionBusParameterItem> result = new List<IFunctionBusParameterItem>();

        VFunctionBusParameterFilter vParentFilter = filter as VFunctionBusParameterFilter;
        if (filter == null)
            return result;

        // Any other data-type item, including one the factory made for a prototype as a different
        // type, gives the empty list.
        VFunctionBusFunctionPrototypeItem vParent = parent as VFunctionBusFunctionPrototypeItem;
        if (vParent == null)
            return result;

        // Each accepted parameter is wrapped directly as VFunctionBusParameterItem, the type that
        // the parameter-parent semantic query expects.
        foreach (ZenraRo.FunctionBus.IParameter vParameterBuffer in vParent.GetFunctionBusFunctionPrototype().Parameters)
        {
            if (vParentFilter.Accept(vParameterBuffer) == false)
                continue;

            IFunctionBusParameterItem vElement =
                new VFunctionBusParameterItem(vParameterBuffer);

            result.Add(vElement);
        }

        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusSemanticDataTypeItem> GetFunctionBusSemanticDataTypeSymbols(
        IFunctionBusSemanticDataTypeFilter filter
      , IFunctionBusDataTypeItem parent)
    {
        // Returns the prototype's Result semantic data type as at most one item.
        List<IFunctionBusSemanticDataTypeItem> result = new List<IFunctionBusSemanticDataTypeItem>();

        VFunctionBusSemanticDataTypeFilter vParentFilter = filter as VFunctionBusSemanticDataTypeFilter;
        if (filter == null)
            return result;

        // Only VFunctionBusFunctionPrototypeItem parents qualify.
        VFunctionBusFunctionPrototypeItem vParent = parent as VFunctionBusFunctionPrototypeItem;
        if (vParent == null)
            return result;

        // The filter judges the native Result type before it is wrapped.
        if (vParentFilter.Accept(vParent.GetFunctionBusFunctionPrototype().Result))
        {
            IFunctionBusSemanticDataTypeItem vResult = new VFunctionBusSemanticDataTypeItem(vParent.GetFunctionBusFunctionPrototype().Result);
            result.Add(vResult);
        }

        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusSemanticDataTypeItem> GetFunctionBusSemanticDataTypeSymbols(
        IFunctionBusSemanticDataTypeFilter filter
      , IFunctionBusParameterItem parent)
    {
        // Returns a parameter's semantic data type as at most one item.
        List<IFunctionBusSemanticDataTypeItem> result = new List<IFunctionBusSemanticDataTypeItem>();

        VFunctionBusSemanticDataTypeFilter vParentFilter = filter as VFunctionBusSemanticDataTypeFilter;
        if (filter == null)
            return result;

        // Only VFunctionBusParameterItem parents qualify.
        VFunctionBusParameterItem vParent = parent as VFunctionBusParameterItem;
        if (vParent == null)
            return result;

        // The parameter's DataType is judged and then wrapped as VFunctionBusSemanticDataTypeItem,
        // which the data-type query for semantic parents accepts.
        if (vParentFilter.Accept(vParent.GetParameterItem().DataType))
        {
            IFunctionBusSemanticDataTypeItem vResult = new VFunctionBusSemanticDataTypeItem(vParent.GetParameterItem().DataType);
            result.Add(vResult);
        }

        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusFunctionalEndPointItem> GetFunctionBusFunctionalEndPointSymbols(
        IFunctionBusFunctionalEndPointFilter filter
      , IFunctionBusParticipantItem parent)
    {
        // Lists the FEPs assigned to a participant, filtered, in native order.
        List<IFunctionBusFunctionalEndPointItem> result = new List<IFunctionBusFunctionalEndPointItem>();

        VFunctionBusFunctionalEndPointFilter vParentFilter = filter as VFunctionBusFunctionalEndPointFilter;
        if (filter == null)
            return result;

        VFunctionBusParticipantItem vParent = parent as VFunctionBusParticipantItem;
        if (vParent == null)
            return result;

        // Each FEP is judged on itself here, not on its communication object as in the participant
        // communication-object query.
        foreach (ZenraRo.FunctionBus.IFunctionalEndPoint vFEPBuffer in vParent.GetFunctionBusParticipant().AssignedFEPs)
        {
            // Rejected FEPs are skipped before any wrapper is made.
            if (vParentFilter.Accept(vFEPBuffer) == false)
                continue;

            IFunctionBusFunctionalEndPointItem vElement =
                VSymbolAccessItemFactory.Create(vFEPBuffer);

            result.Add(vElement);
        }

        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusFunctionalEndPointItem> GetFunctionBusFunctionalEndPointSymbols(
        IFunctionBusFunctionalEndPointFilter filter
      , IFunctionBusCommunicationObjectItem parent)
    {
        // Lists a communication object's FEPs: all accepted target FEPs first, then the source
        // FEPs.
        List<IFunctionBusFunctionalEndPointItem> result = new List<IFunctionBusFunctionalEndPointItem>();

        VFunctionBusFunctionalEndPointFilter vParentFilter = filter as VFunctionBusFunctionalEndPointFilter;
        if (filter == null)
            return result;

        VFunctionBusCommunicationObjectItem vParent = parent as VFunctionBusCommunicationObjectItem;
        if (vParent == null)
            return result;

        // Target FEPs come first in the result.
        foreach (ZenraRo.FunctionBus.IFunctionalEndPoint vTargetFEPBuffer in vParent.GetFunctionBusCommunicationObject().TargetFEPs)
        {
            if (vParentFilter.Accept(vTargetFEPBuffer) == false)
                continue;

            IFunctionBusFunctionalEndPointItem vElement =
                VSymbolAccessItemFactory.Create(vTargetFEPBuffer);

            result.Add(vElement);

        }

        // Source FEPs follow; an FEP present in both collections appears twice, once from each
        // loop.
        foreach (ZenraRo.FunctionBus.IFunctionalEndPoint vSourceFEPBuffer in vParent.GetFunctionBusCommunicationObject().SourceFEPs)
        {
            if (vParentFilter.Accept(vSourceFEPBuffer) == false)
                continue;

            IFunctionBusFunctionalEndPointItem vElement =
                VSymbolAccessItemFactory.Create(vSourceFEPBuffer);

            result.Add(vElement);
        }
        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusPortItem> GetFunctionBusPortSymbols(
        IFunctionBusPortFilter filter
      , IFunctionBusParticipantItem parent)
    {
        // Lists a participant's ports by walking the communication object of each assigned FEP. A
        // port is kept only if it fits the FEP's roles, passes the caller's filter and belongs to
        // that FEP on the side being scanned.
        List<IFunctionBusPortItem> result = new List<IFunctionBusPortItem>();

        VFunctionBusPortFilter vParentFilter = filter as VFunctionBusPortFilter;
        // This query tests the cast result, so a filter of another type also gives the empty list.
        if (vParentFilter == null)
            return result;

        VFunctionBusParticipantItem vParent = parent as VFunctionBusParticipantItem;
        if (vParent == null)
            return result;

        // Ports are grouped by FEP in AssignedFEPs order, source ports before target ports inside
        // each group.
        foreach (ZenraRo.FunctionBus.IFunctionalEndPoint vFunctionalEndPoint in vParent.GetFunctionBusParticipant().AssignedFEPs)
        {
            // A fresh filter is built for each FEP so that the role restriction of one FEP never
            // carries over to the next.
            VFunctionBusPortFilter vFEPFilter = new VFunctionBusPortFilter();
            // Roles come from the FEP, so ports incompatible with this FEP's role are dropped
            // before the caller's filter is asked.
            vFEPFilter.Roles = VSymbolAccessUtils.GetFEPRoles(vFunctionalEndPoint);

            foreach (ZenraRo.FunctionBus.IPort vPortBuffer in vFunctionalEndPoint.CommunicationObject.SourcePorts)
            {
                // Role check first, then the caller's filter, then endpoint identity; a port must
                // pass all three.
                if (vFEPFilter.Accept(vPortBuffer) == false)
                    continue;

                if (vParentFilter.Accept(vPortBuffer) == false)
                    continue;

                // Reference identity check: a source port whose SourceFEP is another endpoint of
                // the same object is skipped. Example: FEP1 and FEP2 share an object with source
                // ports P1 (FEP1) and P2 (FEP2); scanning FEP1 keeps only P1.
                if (vPortBuffer.SourceFEP != vFunctionalEndPoint)
                    continue;

                // The caller filter's DisplayStyle is passed on and decides how the port item
                // presents itself.
                IFunctionBusPortItem vElement =
                    VSymbolAccessItemFactory.Create(vPortBuffer, vParentFilter.DisplayStyle);

                result.Add(vElement);
            }

            // Target ports go through the same three checks, with the identity test done on
            // TargetFEP.
            foreach (ZenraRo.FunctionBus.IPort vPortBuffer in vFunctionalEndPoint.CommunicationObject.TargetPorts)
            {
                if (vFEPFilter.Accept(vPortBuffer) == false)
                    continue;

                if (vParentFilter.Accept(vPortBuffer) == false)
                    continue;

                // Keeps only target ports whose TargetFEP is this FEP, so a port is not listed
                // under a foreign endpoint.
                if (vPortBuffer.TargetFEP != vFunctionalEndPoint)
                    continue;

                IFunctionBusPortItem vElement =
                    VSymbolAccessItemFactory.Create(vPortBuffer, vParentFilter.DisplayStyle);

                result.Add(vElement);
            }
        }

        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusPortItem> GetFunctionBusPortSymbols(
        IFunctionBusPortFilter filter
      , IFunctionBusPortItem parent)
    {
        // Port parent: returns the empty list when filter is not a VFunctionBusPortFilter, when
        // parent is not a VFunctionBusPortItem, or when the port's communication object is not a
        // service.
        List<IFunctionBusPortItem> result = new List<IFunctionBusPortItem>();

        if ((filter as VFunctionBusPortFilter) == null)
            return result;

        VFunctionBusPortItem vParent = parent as VFunctionBusPortItem;
        if (vParent == null)
            return result;

        // The port's communication object must be a service for the method to go on.
        ZenraRo.FunctionBus.IService vService = vParent.GetFunctionBusPort().CommunicationObject as ZenraRo.FunctionBus.IService;
        if (vService == null)
            return result;

        foreach (ZenraRo.FunctionBus.ICOField vFieldBuffer in vService.Fields)
        {
        }

        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusPortItem> GetFunctionBusPortSymbols(
        IFunctionBusPortFilter filter
      , IFunctionBusCommunicationObjectItem parent)
    {
        // Lists a communication object's ports: target ports first, then source ports, each
        // wrapped with the filter's DisplayStyle.
        List<IFunctionBusPortItem> result = new List<IFunctionBusPortItem>();

        VFunctionBusPortFilter vParentFilter = filter as VFunctionBusPortFilter;
        if (filter == null)
            return result;

        VFunctionBusCommunicationObjectItem vParent = parent as VFunctionBusCommunicationObjectItem;
        if (vParent == null)
            return result;

        // Accepted target ports are added first.
        foreach (ZenraRo.FunctionBus.IPort vTargetPortBuffer in vParent.GetFunctionBusCommunicationObject().TargetPorts)
        {
            if (vParentFilter.Accept(vTargetPortBuffer) == false)
                continue;

            IFunctionBusPortItem vElement =
                VSymbolAccessItemFactory.Create(vTargetPortBuffer, vParentFilter.DisplayStyle);

            result.Add(vElement);
        }

        // Source ports follow; a port in both collections is listed once from each loop.
        foreach (ZenraRo.FunctionBus.IPort vSourcePortBuffer in vParent.GetFunctionBusCommunicationObject().SourcePorts)
        {
            if (vParentFilter.Accept(vSourcePortBuffer) == false)
                continue;

            IFunctionBusPortItem vElement =
                VSymbolAccessItemFactory.Create(vSourcePortBuffer, vParentFilter.DisplayStyle);

            result.Add(vElement);
        }
        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusParticipantItem> GetFunctionBusParticipantSymbols(
        IFunctionBusParticipantFilter filter
      , IFunctionBusParticipantItem parent)
    { 
        // Direct sub-participants of a participant, through the list-filling overload with
        // recursion off.
        List<IFunctionBusParticipantItem> result = new List<IFunctionBusParticipantItem>();
        GetFunctionBusParticipantSymbolsInternal(result, filter, parent, false);
        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusParticipantItem> GetFunctionBusParticipantSymbols(
        IFunctionBusParticipantFilter filter
      , IFunctionBusNamespaceItem parent)
    {        
        // Namespace parent: the namespace's root participants, without recursion.
        return  GetFunctionBusParticipantSymbolsInternal(filter, parent, false);
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusParticipantItem> GetFunctionBusParticipantSymbols(
        IFunctionBusParticipantFilter filter)
    {
        // No parent: the participants from the function-bus library's Participants collection,
        // filtered, in library order.
        List<IFunctionBusParticipantItem> result = new List<IFunctionBusParticipantItem>();

        VFunctionBusParticipantFilter vParentFilter = filter as VFunctionBusParticipantFilter;
        if (filter == null)
            return result;

        // Reads the library from mFunctionBusConfigurator each time; a null library gives the
        // empty list.
        IFunctionBusLibrary vLibrary = mFunctionBusConfigurator.GetFunctionBusLibrary();
        if (vLibrary == null)
            return result;

        // No Parent check is made here, unlike the namespace overload, so the library's collection
        // is taken as is.
        foreach (ZenraRo.FunctionBus.IParticipant vSubParticipant in vLibrary.Participants)
        {
            if (vParentFilter.Accept(vSubParticipant) == false)
                continue;

            IFunctionBusParticipantItem vElement =
                VSymbolAccessItemFactory.Create(vSubParticipant);

            result.Add(vElement);
        }

        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusParticipantItem> GetFunctionBusParticipantSymbolsRecursive(
        IFunctionBusParticipantFilter filter
      , IFunctionBusNamespaceItem parent)
    {

        // Recursive namespace form: each accepted root participant is preceded by its accepted
        // direct sub-participants.
        return GetFunctionBusParticipantSymbolsInternal(filter, parent, true);
    }

    /// <summary>
    /// Appends the accepted direct sub-participants of parent to result, one level deep.
    /// </summary>
    private void GetFunctionBusParticipantSymbolsInternal(
        IList<IFunctionBusParticipantItem> result
      , IFunctionBusParticipantFilter filter
      , IFunctionBusParticipantItem parent
      , bool recursive)
    {
        if (result == null)
            throw new ArgumentNullException("result");

        VFunctionBusParticipantFilter vParentFilter = filter as VFunctionBusParticipantFilter;
        if (filter != null)
        {
            VFunctionBusParticipantItem vParentItem = parent as VFunctionBusParticipantItem;
            if (null != vParentItem)
            {
                ZenraRo.FunctionBus.IParticipant vParentParticipant = vParentItem.GetFunctionBusParticipant();
                // Both the native participant and its SubParticipants collection may be null;
                // either case adds nothing.
                if (vParentParticipant != null && vParentParticipant.SubParticipants != null)
                {
                    foreach (ZenraRo.FunctionBus.IParticipant vSubParticipant in vParentParticipant.SubParticipants)
                    {
                        // Rejected sub-participants are skipped before any wrapper is made.
                        if (vParentFilter.Accept(vSubParticipant) == false)
                            continue;

                        IFunctionBusParticipantItem vElement =
                            VSymbolAccessItemFactory.Create(vSubParticipant);

                        // Added in SubParticipants order.
                        result.Add(vElement);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Lists participants of a namespace that have no parent participant, so nested participants
    /// are only reached through their roots.
    /// </summary>
    private IList<IFunctionBusParticipantItem> GetFunctionBusParticipantSymbolsInternal(
        IFunctionBusParticipantFilter filter
      , IFunctionBusNamespaceItem parent
      , bool recursive)
    {
        List<IFunctionBusParticipantItem> result = new List<IFunctionBusParticipantItem>();

        VFunctionBusParticipantFilter vParentFilter = filter as VFunctionBusParticipantFilter;
        if (filter == null)
            return result;

        VFunctionBusNamespaceItem vParent = parent as VFunctionBusNamespaceItem;
        if (vParent == null)
            return result;

        // Order follows the native namespace's Participants collection.
        foreach (ZenraRo.FunctionBus.IParticipant vParticipantBuffer in vParent.GetFunctionBusNamespace().Participants)
        {
            // Participants with a Parent are skipped here. Example: the namespace lists R and its
            // child C (C.Parent = R); non-recursive gives [R], recursive gives [C, R] when both
            // are accepted.
            if (vParticipantBuffer.Parent != null)
                continue;

            // The wrapper is made before filtering because recursion needs it as the parent.
            IFunctionBusParticipantItem vElement = VSymbolAccessItemFactory.Create(vParticipantBuffer);

            // The recursive call appends the root's direct sub-participants ahead of the root
            // itself.
            if (recursive)
            {
                GetFunctionBusParticipantSymbolsInternal(
                    result
                  , filter
                  , vElement
                  , recursive);
            }

            // The root is judged after its children, and a rejected root is disposed while its
            // children stay in result.
            if (vParentFilter.Accept(vParticipantBuffer))
            {
                result.Add(vElement);
            }
            else
            {
                using (vElement)
                {
                    // do nothing but make sure that vElement is disposed!
                }
            }
        }

        return result;
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbols(
        IFunctionBusValueEntityFilter filter
      , IFunctionBusValueEntityItem parent)
    {
        List<IFunctionBusValueEntityItem> result 
            = new List<IFunctionBusValueEntityItem>();
        // Value-entity parent: the entity is expanded one level through the large dispatcher
        // below, into a new list.
        GetFunctionBusValueEntitySymbolsInternal(
            result
            , filter
            , parent
            , false);
        return result;
        
    }
    
    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbols(
        IFunctionBusValueEntityFilter filter
      , IFunctionBusPortItem parent)
    {
        // Port parent, non-recursive.
        return GetFunctionBusValueEntitySymbolsInternal(filter, parent, false);
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbols(
        IFunctionBusValueEntityFilter filter
      , IFunctionBusFunctionalEndPointItem parent)
    {
        // FEP parent, non-recursive.
        return GetFunctionBusValueEntitySymbolsInternal(filter, parent, false);
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbolsRecursive(
        IFunctionBusValueEntityFilter filter
      , IFunctionBusPortItem parent)
    {
        // Port parent with recursion: each created entity is expanded again through the
        // dispatcher.
        return GetFunctionBusValueEntitySymbolsInternal(filter, parent, true);
    }

    /// <summary> Class names ..The list of API objects.</summary>
    /// <param name="filter">The filter object.</param>
    /// <param name="parent">Parent object.</param>
    /// <returns>The list of API objects.</returns>
    public virtual IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbolsRecursive(
        IFunctionBusValueEntityFilter filter
      , IFunctionBusFunctionalEndPointItem parent)
    {
        // FEP parent with recursion.
        return GetFunctionBusValueEntitySymbolsInternal(filter, parent, true);
    }

    /// <summary>
    /// Expands a semantic data type into value entities bound to a port. A composite type gives one
    /// entity per field, named by the field; an array type gives MaxLength entities named [0] to
    /// [MaxLength-1]; any other type gives nothing. Name and path are the same string here, because
    /// these are top-level members.
    /// </summary>
    private void GetFunctionBusValueEntitySymbolsInternal(
        ZenraRo.FunctionBus.ISemanticDataType semanticDataType
      , ZenraRo.FunctionBus.IPort functionBusPort
      , VValueEntityType valueEntityType
      , bool recursive
      , IList<IFunctionBusValueEntityItem> result
      , IFunctionBusValueEntityFilter filter)
    {
        // A filter of another type, or null, produces nothing.
        VFunctionBusValueEntityFilter vParentFilter = filter as VFunctionBusValueEntityFilter;
        if (vParentFilter != null) 
        {
            // DataType steps from the semantic type to its concrete type, which decides between
            // field expansion and index expansion.
            ZenraRo.FunctionBus.ICompositeDataType vCompositeDataType = semanticDataType.DataType as ZenraRo.FunctionBus.ICompositeDataType;
            if (vCompositeDataType != null)
            {
                // Fields are visited in the composite type's declared order.
                foreach (ZenraRo.FunctionBus.IDataTypeField vDataTypeFieldBuffer in vCompositeDataType.Fields)
                {
                    // Display name and path are both the bare field name, so these entities start
                    // a new path.
                    IFunctionBusValueEntityItem vElement 
                        = VSymbolAccessItemFactory.Create(
                            vDataTypeFieldBuffer
                            , functionBusPort
                            , vDataTypeFieldBuffer.Name
                            , vDataTypeFieldBuffer.Name
                            , valueEntityType);

                    // Recursion sends the new entity back into the dispatcher, which picks a
                    // branch by its concrete type.
                    if (recursive)
                    {
                        GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                    }

                    // The filter judges the created entity, not a native object, so every entity
                    // is built first and disposed if rejected.
                    if (vParentFilter.Accept(vElement))
                    {
                        result.Add(vElement);
                    }
                    else
                    {
                        using (vElement)
                        {
                            // do nothing but make sure that vElement is disposed!
                        }
                    }
                }
                // The composite case is finished; the return keeps the array check below from
                // running.
                return;
            }

            // The array check runs only for a non-composite type.
            ZenraRo.FunctionBus.IArrayDataType vArrayDataType = semanticDataType.DataType as ZenraRo.FunctionBus.IArrayDataType;
            if (vArrayDataType != null)
            {
                // Walks the whole declared MaxLength; a MaxLength of 0 gives no entities. Example:
                // MaxLength 3 gives [0], [1] and [2] with indices 0, 1 and 2.
                for (UInt32 vBuffer = 0; vBuffer < vArrayDataType.MaxLength; vBuffer++)
                {
                    // The UInt32 counter is cast to int for the element index, and the same text
                    // serves as name and path.
                    IFunctionBusValueEntityItem vElement
                        = VSymbolAccessItemFactory.Create(
                            vArrayDataType
                            , functionBusPort
                            , "[" + vBuffer.ToString() + "]"
                            , "[" + vBuffer.ToString() + "]"
                            , (int)vBuffer
                            , valueEntityType);

                    if (recursive)
                    {
                        GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                    }

                    if (vParentFilter.Accept(vElement))
                    {
                        result.Add(vElement);
                    }
                    else
                    {
                        using (vElement)
                        {
                            // do nothing but make sure that vElement is disposed!
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Expands one value entity into its children, picking the branch by testing parent against
    /// concrete entity types in turn. Each child is created, optionally expanded first when
    /// recursive is set, then kept if the filter accepts the entity or disposed if not. Some
    /// branches add fixed children without filtering.
    /// </summary>
    private void GetFunctionBusValueEntitySymbolsInternal(
        IList<IFunctionBusValueEntityItem> result
      , IFunctionBusValueEntityFilter filter
      , IFunctionBusValueEntityItem parent
      , bool recursive)
    {
        if (result == null)
            throw new ArgumentNullException("result");

        // A filter of another type, or null, leaves result unchanged.
        VFunctionBusValueEntityFilter vParentFilter = filter as VFunctionBusValueEntityFilter;
        if (vParentFilter != null)
        {

            // Port-level entity: what gets listed depends on its ValueEntityType, not only on the
            // port's object type.
            VFunctionBusPortValueEntityItem vParentItem = parent as VFunctionBusPortValueEntityItem;
            if (vParentItem != null)
            {
                // The port and entity type are read once and used by every case of the switch.
                ZenraRo.FunctionBus.IPort vParentFunctionBusPort = vParentItem.GetFunctionBusPort();
                // The entity type decides which side of a function is shown: call, return or
                // defaults.
                VValueEntityType vParentValueEntityType = vParentItem.ValueEntityType;
                if (vParentFunctionBusPort == null)
                    return;

                // Each case first checks that the port's communication object has the kind its
                // entity type expects, and returns empty if not.
                switch (vParentValueEntityType)
                {
                    // Signal ports expand their signal's data type through the helper above.
                    case VValueEntityType.Signal:
                        {
                            ZenraRo.FunctionBus.ISignal vBuffer 
                                = vParentFunctionBusPort.CommunicationObject as ZenraRo.FunctionBus.ISignal;
                            if (vBuffer == null)
                                return;

                            // The helper tags every child as Signal and binds it to this port.
                            GetFunctionBusValueEntitySymbolsInternal(
                                vBuffer.DataType
                                , vParentFunctionBusPort
                                , VValueEntityType.Signal
                                , recursive
                                , result
                                , filter);
                        }
                        break;
                    // Call-side entities list the arguments a caller supplies: parameters whose
                    // direction is In or InOut.
                    case VValueEntityType.FunctionCall:
                        {
                            ZenraRo.FunctionBus.IFunction vBuffer 
                                = vParentFunctionBusPort.CommunicationObject as ZenraRo.FunctionBus.IFunction;
                            if (vBuffer == null)
                                return;
                            
                            // A function without a prototype has nothing to list.
                            ZenraRo.FunctionBus.IFunctionPrototype vFunctionPrototype = vBuffer.Prototype;
                            if (vFunctionPrototype == null)
                                return;

                            // This local filter chooses parameters by direction; the caller's
                            // value-entity filter is applied separately to each entity created.
                            VFunctionBusParameterFilter vFunctionBusParameterFilter = new VFunctionBusParameterFilter();
                            // Example: for f(in a, inout b, out c), the call side lists a and b.
                            vFunctionBusParameterFilter.ParameterDirections = VParameterDirections.In | VParameterDirections.InOut;
                            
                            foreach( ZenraRo.FunctionBus.IParameter vParameterBuffer in vFunctionPrototype.Parameters )
                            {
                                if ( vFunctionBusParameterFilter.Accept(vParameterBuffer) == false )
                                    continue;

                                // Each entity is named after its parameter, with the same string
                                // as path, and tagged FunctionCall.
                                IFunctionBusValueEntityItem vElement
                                    = VSymbolAccessItemFactory.Create(
                                        vParameterBuffer
                                        , vParentFunctionBusPort
                                        , vParameterBuffer.Name
                                        , vParameterBuffer.Name
                                        , VValueEntityType.FunctionCall);

                                // The recursive call passes vParentFilter, the same object as
                                // filter after the cast, so children are judged by the caller's
                                // filter.
                                if (recursive)
                                {
                                    GetFunctionBusValueEntitySymbolsInternal(result, vParentFilter, vElement, recursive);
                                }

                                // Rejected parameter entities are disposed after any recursion
                                // into them has finished.
                                if (vParentFilter.Accept(vElement))
                                {
                                    result.Add(vElement);
                                }
                                else
                                {
                                    using (vElement)
                                    {
                                        // do nothing but make sure that vElement is disposed!
                                    }
                                }
                            }
                        }
                        break;
                    // Return-side entities list the Out and InOut parameters, then one entity for
                    // the prototype's Result.
                    case VValueEntityType.FunctionReturn:
                        {
                            ZenraRo.FunctionBus.IFunction vBuffer 
                                = vParentFunctionBusPort.CommunicationObject as ZenraRo.FunctionBus.IFunction;
                            if (vBuffer == null)
                                return;

                            ZenraRo.FunctionBus.IFunctionPrototype vFunctionPrototype = vBuffer.Prototype;
                            if (vFunctionPrototype == null)
                                return;

                            VFunctionBusParameterFilter vFunctionBusParameterFilter = new VFunctionBusParameterFilter();
                            // Example: for f(in a, inout b, out c), the return side lists b and c,
                            // then the result.
                            vFunctionBusParameterFilter.ParameterDirections = VParameterDirections.Out | VParameterDirections.InOut;

                            foreach (ZenraRo.FunctionBus.IParameter vParameterBuffer in vFunctionPrototype.Parameters)
                            {
                                if (vFunctionBusParameterFilter.Accept(vParameterBuffer) == false)
                                    continue;

                                // Parameter entities on this side are tagged FunctionReturn.
                                IFunctionBusValueEntityItem vElement
                                    = VSymbolAccessItemFactory.Create(
                                        vParameterBuffer
                                        , vParentFunctionBusPort
                                        , vParameterBuffer.Name
                                        , vParameterBuffer.Name
                                        , VValueEntityType.FunctionReturn);

                                if (recursive)
                                {
                                    GetFunctionBusValueEntitySymbolsInternal(result, vParentFilter, vElement, recursive);
                                }

                                if (vParentFilter.Accept(vElement))
                                {
                                    result.Add(vElement);
                                }
                                else
                                {
                                    using (vElement)
                                    {
                                        // do nothing but make sure that vElement is disposed!
                                    }
                                }
                            }

                            {
                                // The Result entity is always created here and then judged by the
                                // filter like the parameters.
                                IFunctionBusValueEntityItem vElement
                                    = VSymbolAccessItemFactory.Create(
                                        vFunctionPrototype.Result
                                        , vParentFunctionBusPort
                                        , VValueEntityType.FunctionReturn);

                                if (recursive)
                                {
                                    GetFunctionBusValueEntitySymbolsInternal(result, vParentFilter, vElement, recursive);
                                }

                                if (vParentFilter.Accept(vElement))
                                {
                                    result.Add(vElement);
                                }
                                else
                                {
                                    using (vElement)
                                    {
                                        // do nothing but make sure that vElement is disposed!
                                    }
                                }
                            }
                         }
                        break;
                    // Defaults list the Out and InOut parameters and the Result, then two fixed
                    // entries named ServerSimulatorMode and ReturnDelay.
                    case VValueEntityType.FunctionDefaults:
                        {
                            ZenraRo.FunctionBus.IFunction vBuffer 
                                = vParentFunctionBusPort.CommunicationObject as ZenraRo.FunctionBus.IFunction;
                            if (vBuffer == null)
                                    return;

                            ZenraRo.FunctionBus.IFunctionPrototype vFunctionPrototype = vBuffer.Prototype;
                            if (vFunctionPrototype == null)
                                    return;

                            VFunctionBusParameterFilter vFunctionBusParameterFilter = new VFunctionBusParameterFilter();
                            // Defaults use the same direction set as the return side, Out and
                            // InOut.
                            vFunctionBusParameterFilter.ParameterDirections = VParameterDirections.Out | VParameterDirections.InOut;

                            foreach (ZenraRo.FunctionBus.IParameter vParameterBuffer in vFunctionPrototype.Parameters)
                            {
                                if (vFunctionBusParameterFilter.Accept(vParameterBuffer) == false)
                                    continue;

                                IFunctionBusValueEntityItem vElement
                                    = VSymbolAccessItemFactory.Create(
                                        vParameterBuffer
                                        , vParentFunctionBusPort
                                        , vParameterBuffer.Name
                                        , vParameterBuffer.Name
                                        , VValueEntityType.FunctionDefaults);

                                if (recursive)
                                {
                                    GetFunctionBusValueEntitySymbolsInternal(result, vParentFilter, vElement, recursive);
                                }

                                if (vParentFilter.Accept(vElement))
                                {
                                    result.Add(vElement);
                                }
                                else
                                {
                                    using (vElement)
                                    {
                                        // do nothing but make sure that vElement is disposed!
                                    }
                                }
                            }

                            // Here the Result entity is only built when the filter accepts the
                            // Result semantic type, and the entity is then judged again once
                            // built.
                            if( vParentFilter.Accept( vFunctionPrototype.Result ) )
                            {
                                // Tagged FunctionDefaults and bound to the same port.
                                IFunctionBusValueEntityItem vElement
                                    = VSymbolAccessItemFactory.Create(
                                        vFunctionPrototype.Result
                                        , vParentFunctionBusPort
                                        , VValueEntityType.FunctionDefaults);

                                if (recursive)
                                {
                                    GetFunctionBusValueEntitySymbolsInternal(result, vParentFilter, vElement, recursive);
                                }

                                if (vParentFilter.Accept(vElement))
                                {
                                    result.Add(vElement);
                                }
                                else
                                {
                                    using (vElement)
                                    {
                                        // do nothing but make sure that vElement is disposed!
                                    }
                                }
                            }

                            // Fixed entry built on the Result data type but named
                            // ServerSimulatorMode; it is never expanded recursively.
                            string vServerSimulatorModeName = "ServerSimulatorMode";
                            IFunctionBusValueEntityItem vServerSimulatorModeElement
                                = VSymbolAccessItemFactory.Create(
                                    vFunctionPrototype.Result
                                    , vParentFunctionBusPort
                                    , vServerSimulatorModeName
                                    , vServerSimulatorModeName
                                    , VValueEntityType.FunctionDefaults);

                            // The fixed entry still goes through the caller's filter and is
                            // disposed if rejected.
                            if (vParentFilter.Accept(vServerSimulatorModeElement))
                            {
                                result.Add(vServerSimulatorModeElement);
                            }
                            else
                            {
                                using (vServerSimulatorModeElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }

                            // Second fixed entry, ReturnDelay, built and filtered in the same way
                            // and added last.
                            string vReturnDelayName = "ReturnDelay";
                            IFunctionBusValueEntityItem vReturnDelayElement
                                = VSymbolAccessItemFactory.Create(
                                    vFunctionPrototype.Result
                                    , vParentFunctionBusPort
                                    , vReturnDelayName
                                    , vReturnDelayName
                                    , VValueEntityType.FunctionDefaults);

                            if (vParentFilter.Accept(vReturnDelayElement))
                            {
                                result.Add(vReturnDelayElement);
                            }
                            else
                            {
                                using (vReturnDelayElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }

                        }
                        break;
                    // PDU ports expand the PDU's data type and tag the entities as PduSignal.
                    case VValueEntityType.PduSignal:
                        {
                            ZenraRo.FunctionBus.IPDU vBuffer 
                                = vParentFunctionBusPort.CommunicationObject as ZenraRo.FunctionBus.IPDU;
                            if (vBuffer == null)
                                return;
                            
                            // The PDU's own DataType feeds the helper, which lists its fields or
                            // indices.
                            GetFunctionBusValueEntitySymbolsInternal(
                                vBuffer.DataType
                                , vParentFunctionBusPort
                                , VValueEntityType.PduSignal
                                , recursive
                                , result
                                , filter);
                        }
                        break;
                    // Field ports expand the data type of the field's Property and tag the
                    // entities as Field.
                    case VValueEntityType.Field:
                        {
                            ZenraRo.FunctionBus.ICOField vBuffer 
                                = vParentFunctionBusPort.CommunicationObject as ZenraRo.FunctionBus.ICOField;
                            if (vBuffer == null)
                                return;
                            
                            // Property.DataType is used, so the field's signal and accessors play
                            // no part in this listing.
                            GetFunctionBusValueEntitySymbolsInternal(
                                vBuffer.Property.DataType
                                , vParentFunctionBusPort
                                , VValueEntityType.Field
                                , recursive
                                , result
                                , filter);
                        }
                        break;
                }
                // Port-level items stop here whichever case ran, so none of the type tests below
                // is reached.
                return;
            }


            // Signal-port entity: expands the signal's data type and keeps the parent's entity
            // type.
            VFunctionBusSignalPortValueEntityItem vParentSignalPortItem = parent as VFunctionBusSignalPortValueEntityItem;
            if (vParentSignalPortItem != null)
            {

                ZenraRo.FunctionBus.IPort vFunctionBusPort = vParentSignalPortItem.GetFunctionBusPort();
                if (vFunctionBusPort == null)
                    return;
                
                // The port's object must be a signal, otherwise the method returns.
                ZenraRo.FunctionBus.ISignal vSignal = vFunctionBusPort.CommunicationObject as ZenraRo.FunctionBus.ISignal;
                if (vSignal == null)
                    return;
                
                // The parent's ValueEntityType is passed through, so the children keep the
                // parent's tag.
                GetFunctionBusValueEntitySymbolsInternal(
                    vSignal.DataType
                    , vFunctionBusPort
                    , vParentSignalPortItem.ValueEntityType
                    , recursive
                    , result
                    , filter);
            }


            // Field-port entity: expands the data type of the field's Property and keeps the
            // parent's entity type.
            VFunctionBusFieldPortValueEntityItem vParentFieldPortItem = parent as VFunctionBusFieldPortValueEntityItem;
            if (vParentFieldPortItem != null)
            {
                ZenraRo.FunctionBus.IPort vFunctionBusPort = vParentFieldPortItem.GetFunctionBusPort();
                if (vFunctionBusPort == null)
                    return;

                // The port's object must be a field, otherwise the method returns.
                ZenraRo.FunctionBus.ICOField vField = vFunctionBusPort.CommunicationObject as ZenraRo.FunctionBus.ICOField;
                if (vField == null)
                    return;

                // Uses Property.DataType, as the Field case of the port-level switch does.
                GetFunctionBusValueEntitySymbolsInternal(
                    vField.Property.DataType
                    , vFunctionBusPort
                    , vParentFieldPortItem.ValueEntityType
                    , recursive
                    , result
                    , filter);
            }


            // Parameter entity: composite fields get a path made of the parent's Name, the member
            // separator and the field name; array elements get the parent's Path plus [i]; simple
            // types add nothing. Example: a parameter named cfg with fields mode and rate gives
            // entities mode and rate with paths cfg, separator, mode and so on.
            VFunctionBusParameterValueEntityItem vParentParameterPortItem = parent as VFunctionBusParameterValueEntityItem;
            if( vParentParameterPortItem != null )
            {
                ZenraRo.FunctionBus.IPort vFunctionBusPort = vParentParameterPortItem.GetFunctionBusPort();
                if (vFunctionBusPort == null)
                    return;

                // A parameter entity without its native parameter gives nothing.
                ZenraRo.FunctionBus.IParameter vParameter = vParentParameterPortItem.GetFunctionBusParameter();
                if( vParameter == null )
                    return;

                // DataType.DataType steps from the parameter's semantic type to the concrete type
                // that picks the branch.
                ZenraRo.FunctionBus.ICompositeDataType vCompositeDataType = vParameter.DataType.DataType as ZenraRo.FunctionBus.ICompositeDataType;
                if( vCompositeDataType != null )
                {
                    foreach( ZenraRo.FunctionBus.IDataTypeField vDataTypeFieldBuffer in vCompositeDataType.Fields )
                    {
                        // The display name is the bare field name, while the path is extended from
                        // the parent's Name.
                        IFunctionBusValueEntityItem vElement 
                            = VSymbolAccessItemFactory.Create(
                                    vDataTypeFieldBuffer
                                , vFunctionBusPort
                                , vDataTypeFieldBuffer.Name
                                , vParentParameterPortItem.Name + ZenraRo.FunctionBus.PathSeparators.cMemberSeparator + vDataTypeFieldBuffer.Name
                                , vParentParameterPortItem.ValueEntityType);

                        if( recursive )
                        {
                            // Recursion passes vParentFilter, the same filter object after the
                            // cast.
                            GetFunctionBusValueEntitySymbolsInternal(result, vParentFilter, vElement, recursive);
                        }

                        if (vParentFilter.Accept(vElement))
                        {
                            result.Add(vElement);
                        }
                        else
                        {
                            using (vElement)
                            {
                                // do nothing but make sure that vElement is disposed!
                            }
                        }
                    }
                    return;
                }
                else
                {
                    // Array parameters are expanded index by index over MaxLength.
                    ZenraRo.FunctionBus.IArrayDataType vArrayDataType = vParameter.DataType.DataType as ZenraRo.FunctionBus.IArrayDataType;
                    if( vArrayDataType != null )
                    {
                        for (UInt32 vBuffer = 0; vBuffer < vArrayDataType.MaxLength; vBuffer++)
                        {
                            // Array paths build on the parent's Path, unlike the composite branch
                            // above.
                            IFunctionBusValueEntityItem vElement
                                = VSymbolAccessItemFactory.Create(
                                        vArrayDataType
                                    , vFunctionBusPort
                                    , "[" + vBuffer.ToString() + "]"
                                    , vParentParameterPortItem.Path + "[" + vBuffer.ToString() + "]"
                                    , (int)vBuffer
                                    , vParentParameterPortItem.ValueEntityType);

                            if (recursive)
                            {
                                GetFunctionBusValueEntitySymbolsInternal(result, vParentFilter, vElement, recursive);
                            }

                            if (vParentFilter.Accept(vElement))
                            {
                                result.Add(vElement);
                            }
                            else
                            {
                                using (vElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }
                        }
                        return;
                    }
                    else
                    {
                        // Simple parameter types have no children and return at once.
                        ZenraRo.FunctionBus.ISimpleDataType vSimpleDataType = vParameter.DataType.DataType as ZenraRo.FunctionBus.ISimpleDataType;
                        if( vSimpleDataType != null )
                        {
                            return;
                        }

                    }
                }
            }

            // Default-parameter entity: for an array, composite or simple parameter type exactly
            // two children are added, named by PathSeparators.cInOutValueMemberName and
            // cInOutBehaviorMemberName, with the parent's Path. They are neither filtered nor
            // expanded recursively.
            VFunctionBusDefaultParameterValueEntityItem vParentDefaultPortItem = parent as VFunctionBusDefaultParameterValueEntityItem;
            if( vParentDefaultPortItem != null )
            {
                ZenraRo.FunctionBus.IPort vFunctionBusPort = vParentDefaultPortItem.GetFunctionBusPort();
                if (vFunctionBusPort == null)
                    return;

                ZenraRo.FunctionBus.IParameter vParameter = vParentDefaultPortItem.GetFunctionBusParameter();
                if( vParameter == null )
                    return;

                // The concrete type picks which factory overload builds the two children.
                ZenraRo.FunctionBus.IArrayDataType vArrayDataTypeItem = vParameter.DataType.DataType as ZenraRo.FunctionBus.IArrayDataType;
                if( vArrayDataTypeItem != null )
                {
                    {
                        // First child: the value member.
                        IFunctionBusValueEntityItem vElement 
                            =  VSymbolAccessItemFactory.Create(vArrayDataTypeItem, vParameter, vFunctionBusPort, ZenraRo.FunctionBus.PathSeparators.cInOutValueMemberName, vParentDefaultPortItem.Path, vParentDefaultPortItem.ValueEntityType);
                        result.Add( vElement );
                    }

                    {
                        // Second child: the behaviour member, built from the same type, parameter
                        // and port.
                        IFunctionBusValueEntityItem vElement 
                            =  VSymbolAccessItemFactory.Create(vArrayDataTypeItem, vParameter, vFunctionBusPort, ZenraRo.FunctionBus.PathSeparators.cInOutBehaviorMemberName, vParentDefaultPortItem.Path, vParentDefaultPortItem.ValueEntityType);
                        result.Add( vElement );
                    }
                    return;
                }
                else
                {
                    // Composite parameters get the same value and behaviour pair.
                    ZenraRo.FunctionBus.ICompositeDataType vCompositeDataTypeItem = vParameter.DataType.DataType as ZenraRo.FunctionBus.ICompositeDataType;
                    if( vCompositeDataTypeItem != null )
                    {
                        {
                            IFunctionBusValueEntityItem vElement 
                                =  VSymbolAccessItemFactory.Create(vCompositeDataTypeItem, vParameter, vFunctionBusPort, ZenraRo.FunctionBus.PathSeparators.cInOutValueMemberName, vParentDefaultPortItem.Path, vParentDefaultPortItem.ValueEntityType);
                            result.Add( vElement );
                        }

                        {
                            IFunctionBusValueEntityItem vElement 
                                =  VSymbolAccessItemFactory.Create(vCompositeDataTypeItem, vParameter, vFunctionBusPort, ZenraRo.FunctionBus.PathSeparators.cInOutBehaviorMemberName, vParentDefaultPortItem.Path, vParentDefaultPortItem.ValueEntityType);
                            result.Add( vElement );
                        }
                        return;
                    }
                    else
                    {
                        // Simple parameters also get the pair; other concrete types add nothing.
                        ZenraRo.FunctionBus.ISimpleDataType vSimpleDataTypeItem = vParameter.DataType.DataType as ZenraRo.FunctionBus.ISimpleDataType;
                        if( vSimpleDataTypeItem != null )
                        {
                            {
                                IFunctionBusValueEntityItem vElement 
                                    =  VSymbolAccessItemFactory.Create(vSimpleDataTypeItem, vParameter, vFunctionBusPort, ZenraRo.FunctionBus.PathSeparators.cInOutValueMemberName, vParentDefaultPortItem.Path, vParentDefaultPortItem.ValueEntityType);
                                result.Add( vElement );
                            }

                            {
                                IFunctionBusValueEntityItem vElement 
                                    =  VSymbolAccessItemFactory.Create(vSimpleDataTypeItem, vParameter, vFunctionBusPort, ZenraRo.FunctionBus.PathSeparators.cInOutBehaviorMemberName, vParentDefaultPortItem.Path, vParentDefaultPortItem.ValueEntityType);
                                result.Add( vElement );
                            }
                            return;
                        }
                    }
                }
            }

            // Value-port entity: expanded like the parameter case, but composite paths build on
            // the parent's Path rather than its Name.
            VFunctionBusValuePortValueEntityItem vParentValuePortItem = parent as VFunctionBusValuePortValueEntityItem;
            if( vParentValuePortItem != null )
            {
                ZenraRo.FunctionBus.IPort vFunctionBusPort = vParentValuePortItem.GetFunctionBusPort();
                if (vFunctionBusPort == null)
                    return;
                
                ZenraRo.FunctionBus.IParameter vParameter = vParentValuePortItem.GetFunctionBusParameter(); 
                if( vParameter == null )
                    return;

                ZenraRo.FunctionBus.ICompositeDataType vCompositeDataType = vParameter.DataType.DataType as ZenraRo.FunctionBus.ICompositeDataType;
                if( vCompositeDataType != null )
                {
                    foreach( ZenraRo.FunctionBus.IDataTypeField vDataTypeFieldBuffer in vCompositeDataType.Fields )
                    {
                        // The path is the parent's Path, the member separator and the field name;
                        // the display name is the field name.
                        IFunctionBusValueEntityItem vElement 
                            = VSymbolAccessItemFactory.Create(
                                    vDataTypeFieldBuffer
                                , vFunctionBusPort
                                , vDataTypeFieldBuffer.Name
                                , vParentValuePortItem.Path + ZenraRo.FunctionBus.PathSeparators.cMemberSeparator + vDataTypeFieldBuffer.Name
                                , vParentValuePortItem.ValueEntityType);

                        if( recursive )
                        {
                            GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                        }

                        if (vParentFilter.Accept(vElement))
                        {
                            result.Add(vElement);
                        }
                        else
                        {
                            using (vElement)
                            {
                                // do nothing but make sure that vElement is disposed!
                            }
                        }
                    }
                    return;
                }
                else
                {
                    // Arrays give one child per index up to MaxLength, with paths of the parent's
                    // Path plus [i].
                    ZenraRo.FunctionBus.IArrayDataType vArrayDataType = vParameter.DataType.DataType as ZenraRo.FunctionBus.IArrayDataType;
                    if( vArrayDataType != null )
                    {
                        for (UInt32 vBuffer = 0; vBuffer < vArrayDataType.MaxLength; vBuffer++)
                        {
                            // Index names are [i]; the children keep the parent's entity type.
                            IFunctionBusValueEntityItem vElement
                                = VSymbolAccessItemFactory.Create(
                                        vArrayDataType
                                    , vFunctionBusPort
                                    , "[" + vBuffer.ToString() + "]"
                                    , vParentValuePortItem.Path + "[" + vBuffer.ToString() + "]"
                                    , (int)vBuffer
                                    , vParentValuePortItem.ValueEntityType);

                            if (recursive)
                            {
                                GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                            }

                            if (vParentFilter.Accept(vElement))
                            {
                                result.Add(vElement);
                            }
                            else
                            {
                                using (vElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }
                        }
                        return;
                    }
                    else
                    {
                        // Simple types end the expansion here.
                        ZenraRo.FunctionBus.ISimpleDataType vSimpleDataType = vParameter.DataType.DataType as ZenraRo.FunctionBus.ISimpleDataType;
                        if( vSimpleDataType != null )
                        {
                            return;
                        }

                    }
                }
            }
            
            // Struct member bound to a port: its own data type is expanded one level further, with
            // composite members pathed as Path, separator, name and array elements as Path plus
            // [i].
            VFunctionBusDataTypeFieldPortValueEntityItem vParentDataTypeFieldPortItem = parent as VFunctionBusDataTypeFieldPortValueEntityItem;
            if( vParentDataTypeFieldPortItem != null )
            {
                ZenraRo.FunctionBus.IPort vFunctionBusPort = vParentDataTypeFieldPortItem.GetFunctionBusPort();
                if (vFunctionBusPort == null)
                    return;

                // A member entity without its native field gives nothing.
                ZenraRo.FunctionBus.IDataTypeField vDataTypeField = vParentDataTypeFieldPortItem.GetFunctionBusDataTypeField();
                if( vDataTypeField == null )
                    return;

                // The member's semantic type is stepped down to its concrete type.
                ZenraRo.FunctionBus.ICompositeDataType vCompositeDataType 
                    = vDataTypeField.DataType.DataType as ZenraRo.FunctionBus.ICompositeDataType;
                if( vCompositeDataType != null )
                {
                    foreach( ZenraRo.FunctionBus.IDataTypeField vDataTypeFieldBuffer in vCompositeDataType.Fields )
                    {
                        // Children are bound to the same port and keep the parent's entity type.
                        IFunctionBusValueEntityItem vElement 
                            = VSymbolAccessItemFactory.Create(
                                    vDataTypeFieldBuffer
                                , vFunctionBusPort
                                , vDataTypeFieldBuffer.Name
                                , vParentDataTypeFieldPortItem.Path + ZenraRo.FunctionBus.PathSeparators.cMemberSeparator + vDataTypeFieldBuffer.Name
                                , vParentDataTypeFieldPortItem.ValueEntityType);

                        if( recursive )
                        {
                            GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                        }

                        if (vParentFilter.Accept(vElement))
                        {
                            result.Add(vElement);
                        }
                        else
                        {
                            using (vElement)
                            {
                                // do nothing but make sure that vElement is disposed!
                            }
                        }
                    }
                    return;
                }
                else
                {
                    // A member of array type is expanded over its MaxLength indices.
                    ZenraRo.FunctionBus.IArrayDataType vArrayDataType = vDataTypeField.DataType.DataType as ZenraRo.FunctionBus.IArrayDataType;
                    if( vArrayDataType != null )
                    {
                        for (UInt32 vBuffer = 0; vBuffer < vArrayDataType.MaxLength; vBuffer++)
                        {
                            // Example: Path m with MaxLength 2 gives paths m[0] and m[1].
                            IFunctionBusValueEntityItem vElement
                                = VSymbolAccessItemFactory.Create(
                                        vArrayDataType
                                    , vFunctionBusPort
                                    , "[" + vBuffer.ToString() + "]"
                                    , vParentDataTypeFieldPortItem.Path + "[" + vBuffer.ToString() + "]"
                                    , (int)vBuffer
                                    , vParentDataTypeFieldPortItem.ValueEntityType);

                            if (recursive)
                            {
                                GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                            }

                            if (vParentFilter.Accept(vElement))
                            {
                                result.Add(vElement);
                            }
                            else
                            {
                                using (vElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }
                        }
                        return;
                    }
                }
            }

            // Struct member bound to an FEP: the same expansion as the port-bound case, but the
            // children are bound to the FEP.
            VFunctionBusDataTypeFieldFunctionalEndPointValueEntityItem vParentDataTypeFieldPortFEPItem 
                = parent as VFunctionBusDataTypeFieldFunctionalEndPointValueEntityItem;
            if( vParentDataTypeFieldPortFEPItem != null )
            {
                // A member entity without its FEP gives nothing.
                ZenraRo.FunctionBus.IFunctionalEndPoint vFunctionBusFunctionalEndPoint 
                    = vParentDataTypeFieldPortFEPItem.GetFunctionBusFunctionalEndPoint();
                if (vFunctionBusFunctionalEndPoint == null)
                    return;

                ZenraRo.FunctionBus.IDataTypeField vDataTypeField 
                    = vParentDataTypeFieldPortFEPItem.GetFunctionBusDataTypeField();
                if( vDataTypeField == null )
                    return;

                ZenraRo.FunctionBus.ICompositeDataType vCompositeDataType = vDataTypeField.DataType.DataType as ZenraRo.FunctionBus.ICompositeDataType;
                if( vCompositeDataType != null )
                {
                    foreach( ZenraRo.FunctionBus.IDataTypeField vDataTypeFieldBuffer in vCompositeDataType.Fields )
                    {
                        // Composite children are pathed as the parent's Path, the separator and
                        // the field name.
                        IFunctionBusValueEntityItem vElement 
                            = VSymbolAccessItemFactory.Create(
                                    vDataTypeFieldBuffer
                                , vFunctionBusFunctionalEndPoint
                                , vDataTypeFieldBuffer.Name
                                , vParentDataTypeFieldPortFEPItem.Path + ZenraRo.FunctionBus.PathSeparators.cMemberSeparator + vDataTypeFieldBuffer.Name
                                , vParentDataTypeFieldPortFEPItem.ValueEntityType);

                        if( recursive )
                        {
                            GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                        }

                        if (vParentFilter.Accept(vElement))
                        {
                            result.Add(vElement);
                        }
                        else
                        {
                            using (vElement)
                            {
                                // do nothing but make sure that vElement is disposed!
                            }
                        }
                    }
                    return;
                }
                else
                {
                    // Array children are listed over MaxLength.
                    ZenraRo.FunctionBus.IArrayDataType vArrayDataType = vDataTypeField.DataType.DataType as ZenraRo.FunctionBus.IArrayDataType;
                    if( vArrayDataType != null )
                    {
                        for (UInt32 vBuffer = 0; vBuffer < vArrayDataType.MaxLength; vBuffer++)
                        {
                            // In this branch the display name carries a trailing asterisk after
                            // [i], while the path keeps plain [i].
                            IFunctionBusValueEntityItem vElement
                                = VSymbolAccessItemFactory.Create(
                                        vArrayDataType
                                    , vFunctionBusFunctionalEndPoint
                                    , "[" + vBuffer.ToString() + "]" + "*"
                                    , vParentDataTypeFieldPortFEPItem.Path + "[" + vBuffer.ToString() + "]"
                                    , (int)vBuffer
                                    , vParentDataTypeFieldPortFEPItem.ValueEntityType);

                            if (recursive)
                            {
                                GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                            }

                            if (vParentFilter.Accept(vElement))
                            {
                                result.Add(vElement);
                            }
                            else
                            {
                                using (vElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }
                        }
                        return;
                    }
                }
            }

            // Array entity bound to an FEP: the array's element type (BaseType) is expanded, so a
            // struct element gives its fields and an element that is itself an array gives its
            // indices.
            VFunctionBusArrayFunctionalEndPointValueEntityItem vParentArrayPortFEPItem
                = parent as VFunctionBusArrayFunctionalEndPointValueEntityItem;
            if( vParentArrayPortFEPItem != null )
            {
                // An entity without its native array type gives nothing.
                ZenraRo.FunctionBus.IArrayDataType vArrayDataType 
                    = vParentArrayPortFEPItem.GetFunctionBusArrayDataType();
                if( vArrayDataType == null )
                    return;

                // BaseType.DataType is the concrete element type.
                ZenraRo.FunctionBus.ICompositeDataType vCompositeDataType 
                    = vArrayDataType.BaseType.DataType as ZenraRo.FunctionBus.ICompositeDataType;
                if( vCompositeDataType != null )
                {
                    foreach( ZenraRo.FunctionBus.IDataTypeField vDataTypeFieldBuffer in vCompositeDataType.Fields )
                    {
                        // Struct-element fields use the bare field name as both name and path.
                        IFunctionBusValueEntityItem vElement 
                            = VSymbolAccessItemFactory.Create(
                                    vDataTypeFieldBuffer
                                , vParentArrayPortFEPItem.GetFunctionBusFunctionalEndPoint() 
                                , vDataTypeFieldBuffer.Name
                                , vDataTypeFieldBuffer.Name
                                , vParentArrayPortFEPItem.ValueEntityType);

                        if( recursive )
                        {
                            GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                        }

                        if (vParentFilter.Accept(vElement))
                        {
                            result.Add(vElement);
                        }
                        else
                        {
                            using (vElement)
                            {
                                // do nothing but make sure that vElement is disposed!
                            }
                        }
                    }
                    return;
                }
                else
                {
                    // Array elements of array type are listed over the inner array's MaxLength,
                    // with paths of the parent's Path plus [i].
                    ZenraRo.FunctionBus.IArrayDataType vArrayDataTypeItem = vArrayDataType.BaseType.DataType as ZenraRo.FunctionBus.IArrayDataType;
                    if( vArrayDataTypeItem != null )
                    {
                        for (UInt32 vBuffer = 0; vBuffer < vArrayDataTypeItem.MaxLength; vBuffer++)
                        {
                            // Bound to the parent's FEP, with the parent's entity type kept.
                            IFunctionBusValueEntityItem vElement
                                = VSymbolAccessItemFactory.Create(
                                        vArrayDataTypeItem
                                    , vParentArrayPortFEPItem.GetFunctionBusFunctionalEndPoint()
                                    , "[" + vBuffer.ToString() + "]"
                                    , vParentArrayPortFEPItem.Path + "[" + vBuffer.ToString() + "]"
                                    , (int)vBuffer
                                    , vParentArrayPortFEPItem.ValueEntityType);

                            if (recursive)
                            {
                                GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                            }

                            if (vParentFilter.Accept(vElement))
                            {
                                result.Add(vElement);
                            }
                            else
                            {
                                using (vElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }
                        }
                        return;
                    }
                }
            }

            // Array entity bound to a port: the element type is expanded with paths built on the
            // parent's Path. Example: Path buf[2] with a struct element {a} gives a child with
            // path buf[2], separator, a.
            VFunctionBusArrayDataTypeValueEntityItem vPortArrayDataTypeItem
                = parent as VFunctionBusArrayDataTypeValueEntityItem;
            if( vPortArrayDataTypeItem != null )
            {
                ZenraRo.FunctionBus.IPort vFunctionBusPort 
                    = vPortArrayDataTypeItem.GetFunctionBusPort();
                if (vFunctionBusPort == null)
                    return;

                // An entity without its native array type gives nothing.
                ZenraRo.FunctionBus.IArrayDataType vArrayDataType 
                    = vPortArrayDataTypeItem.GetFunctionBusArrayDataType();
                if( vArrayDataType == null )
                    return;

                // A struct element type is expanded field by field.
                ZenraRo.FunctionBus.ICompositeDataType vCompositeDataType 
                    = vArrayDataType.BaseType.DataType as ZenraRo.FunctionBus.ICompositeDataType;
                if( vCompositeDataType != null )
                {
                    foreach( ZenraRo.FunctionBus.IDataTypeField vDataTypeFieldBuffer in vCompositeDataType.Fields )
                    {
                        // Fields are bound to the same port and keep the parent's entity type.
                        IFunctionBusValueEntityItem vElement 
                            = VSymbolAccessItemFactory.Create(
                                    vDataTypeFieldBuffer
                                , vFunctionBusPort
                                , vDataTypeFieldBuffer.Name
                                , vPortArrayDataTypeItem.Path + ZenraRo.FunctionBus.PathSeparators.cMemberSeparator + vDataTypeFieldBuffer.Name
                                , vPortArrayDataTypeItem.ValueEntityType);

                        if( recursive )
                        {
                            GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                        }

                        if (vParentFilter.Accept(vElement))
                        {
                            result.Add(vElement);
                        }
                        else
                        {
                            using (vElement)
                            {
                                // do nothing but make sure that vElement is disposed!
                            }
                        }
                    }
                    return;
                }
                else
                {
                    // An element type that is itself an array gives its indices.
                    ZenraRo.FunctionBus.IArrayDataType vArrayDataTypeItem = vArrayDataType.BaseType.DataType as ZenraRo.FunctionBus.IArrayDataType;
                    if( vArrayDataTypeItem != null )
                    {
                        for (UInt32 vBuffer = 0; vBuffer < vArrayDataTypeItem.MaxLength; vBuffer++)
                        {
                            // Index children use the inner array's type and extend the parent's
                            // Path.
                            IFunctionBusValueEntityItem vElement
                                = VSymbolAccessItemFactory.Create(
                                        vArrayDataTypeItem
                                    , vFunctionBusPort
                                    , "[" + vBuffer.ToString() + "]"
                                    , vPortArrayDataTypeItem.Path + "[" + vBuffer.ToString() + "]"
                                    , (int)vBuffer
                                    , vPortArrayDataTypeItem.ValueEntityType);

                            if (recursive)
                            {
                                GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                            }

                            if (vParentFilter.Accept(vElement))
                            {
                                result.Add(vElement);
                            }
                            else
                            {
                                using (vElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }
                        }
                        return;
                    }
                }
            }

            // Array-port entity: lists the array's own indices rather than its element type.
            // Example: Path v with MaxLength 2 gives v[0] and v[1].
            VFunctionBusArrayPortValueEntityItem vParentArrayPortItem
                = parent as VFunctionBusArrayPortValueEntityItem;
            if( vParentArrayPortItem != null )
            {
                ZenraRo.FunctionBus.IPort vFunctionBusPort 
                    = vParentArrayPortItem.GetFunctionBusPort();
                if (vFunctionBusPort == null)
                    return;

                // Without a native array type this branch adds nothing and control moves on to the
                // next type test.
                ZenraRo.FunctionBus.IArrayDataType vArrayDataType 
                    = vParentArrayPortItem.GetFunctionBusArrayDataType();
                if( vArrayDataType != null )
                {
                    // One child per index from 0 up to MaxLength - 1.
                    for (UInt32 vBuffer = 0; vBuffer < vArrayDataType.MaxLength; vBuffer++)
                    {
                        // Each child records its index as an int and keeps the parent's entity
                        // type.
                        IFunctionBusValueEntityItem vElement
                            = VSymbolAccessItemFactory.Create(
                                    vArrayDataType
                                , vFunctionBusPort
                                , "[" + vBuffer.ToString() + "]"
                                , vParentArrayPortItem.Path + "[" + vBuffer.ToString() + "]"
                                , (int)vBuffer
                                , vParentArrayPortItem.ValueEntityType);

                        if (recursive)
                        {
                            GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                        }

                        if (vParentFilter.Accept(vElement))
                        {
                            result.Add(vElement);
                        }
                        else
                        {
                            using (vElement)
                            {
                                // do nothing but make sure that vElement is disposed!
                            }
                        }
                    }
                    return;
                }
            }

            // Composite-port entity: its fields are listed with paths of the parent's Path, the
            // separator and the field name.
            VFunctionBusCompositePortValueEntityItem vCompositePortItem
                = parent as VFunctionBusCompositePortValueEntityItem;
            if( vCompositePortItem != null )
            {
                ZenraRo.FunctionBus.IPort vFunctionBusPort 
                    = vCompositePortItem.GetFunctionBusPort();
                if (vFunctionBusPort == null)
                    return;

                // A null composite type adds nothing here.
                ZenraRo.FunctionBus.ICompositeDataType vCompositeDataType 
                    = vCompositePortItem.GetFunctionBusCompositeDataType();
                if( vCompositeDataType != null )
                {
                    foreach( ZenraRo.FunctionBus.IDataTypeField vDataTypeFieldBuffer in vCompositeDataType.Fields )
                    {
                        // Fields are bound to the same port.
                        IFunctionBusValueEntityItem vElement 
                            = VSymbolAccessItemFactory.Create(
                                    vDataTypeFieldBuffer
                                , vFunctionBusPort
                                , vDataTypeFieldBuffer.Name
                                , vCompositePortItem.Path + ZenraRo.FunctionBus.PathSeparators.cMemberSeparator + vDataTypeFieldBuffer.Name
                                , vCompositePortItem.ValueEntityType);

                        if( recursive )
                        {
                            GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                        }

                        if (vParentFilter.Accept(vElement))
                        {
                            result.Add(vElement);
                        }
                        else
                        {
                            using (vElement)
                            {
                                // do nothing but make sure that vElement is disposed!
                            }
                        }
                    }
                    return;
                }
            }

            // Return-value entity: a composite result gives fields pathed from the parent's Name,
            // an array result gives indices pathed from the parent's Path.
            VFunctionBusReturnValueValueEntityItem vReturnPortItem
                = parent as VFunctionBusReturnValueValueEntityItem;
            if( vReturnPortItem != null )
            {
                ZenraRo.FunctionBus.IPort vFunctionBusPort 
                    = vReturnPortItem.GetFunctionBusPort();
                if (vFunctionBusPort == null)
                    return;

                // An entity without its semantic type gives nothing.
                ZenraRo.FunctionBus.ISemanticDataType vFunctionBusSemanticDataType 
                    = vReturnPortItem.GetFunctionBusSemanticDataType();
                if( vFunctionBusSemanticDataType == null )
                    return;

                // The semantic type is stepped down to its concrete type.
                ZenraRo.FunctionBus.ICompositeDataType vCompositeDataType 
                    = vFunctionBusSemanticDataType.DataType as ZenraRo.FunctionBus.ICompositeDataType;
                if( vCompositeDataType != null )
                {
                    foreach( ZenraRo.FunctionBus.IDataTypeField vDataTypeFieldBuffer in vCompositeDataType.Fields )
                    {
                        // Composite paths start from the parent's Name.
                        IFunctionBusValueEntityItem vElement 
                            = VSymbolAccessItemFactory.Create(
                                    vDataTypeFieldBuffer
                                , vFunctionBusPort
                                , vDataTypeFieldBuffer.Name
                                , vReturnPortItem.Name + ZenraRo.FunctionBus.PathSeparators.cMemberSeparator + vDataTypeFieldBuffer.Name
                                , vReturnPortItem.ValueEntityType);

                        if( recursive )
                        {
                            GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                        }

                        if (vParentFilter.Accept(vElement))
                        {
                            result.Add(vElement);
                        }
                        else
                        {
                            using (vElement)
                            {
                                // do nothing but make sure that vElement is disposed!
                            }
                        }
                    }
                    return;
                }
                else
                {
                    // Array results give one child per index.
                    ZenraRo.FunctionBus.IArrayDataType vArrayDataType = vFunctionBusSemanticDataType.DataType as ZenraRo.FunctionBus.IArrayDataType;
                    if( vArrayDataType != null )
                    {
                        for (UInt32 vBuffer = 0; vBuffer < vArrayDataType.MaxLength; vBuffer++)
                        {
                            // Array paths start from the parent's Path.
                            IFunctionBusValueEntityItem vElement
                                = VSymbolAccessItemFactory.Create(
                                        vArrayDataType
                                    , vFunctionBusPort
                                    , "[" + vBuffer.ToString() + "]"
                                    , vReturnPortItem.Path + "[" + vBuffer.ToString() + "]"
                                    , (int)vBuffer
                                    , vReturnPortItem.ValueEntityType);

                            if (recursive)
                            {
                                GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                            }

                            if (vParentFilter.Accept(vElement))
                            {
                                result.Add(vElement);
                            }
                            else
                            {
                                using (vElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }
                        }
                        return;
                    }
                }
            }

            // Entity for a whole FEP: the FEP's communication object is tried as a signal, then a
            // PDU, then a field, and the matching data type is expanded with entity type EventFEP,
            // PduFEPSignal or FieldFEP. Names and paths are bare field names or [i].
            VFunctionBusFunctionalEndPointValueEntityItem vParentFEPItem 
                = parent as VFunctionBusFunctionalEndPointValueEntityItem;
            if( vParentFEPItem != null )
            {
                // Signal objects first.
                ZenraRo.FunctionBus.ISignal vSignal 
                    = vParentFEPItem.GetFunctionBusFunctionalEndPoint().CommunicationObject as ZenraRo.FunctionBus.ISignal;
                // If the signal's type is neither composite nor array, control goes on to the PDU
                // and field checks.
                if( vSignal != null )
                {
                    ZenraRo.FunctionBus.ICompositeDataType vCompositeDataType 
                        = vSignal.DataType.DataType as ZenraRo.FunctionBus.ICompositeDataType;
                    if( vCompositeDataType != null )
                    {
                        foreach( ZenraRo.FunctionBus.IDataTypeField vDataTypeFieldBuffer in vCompositeDataType.Fields )
                        {
                            // Fields of the signal's type are tagged EventFEP and bound to the
                            // FEP.
                            IFunctionBusValueEntityItem vElement 
                                = VSymbolAccessItemFactory.Create(
                                        vDataTypeFieldBuffer
                                    , vParentFEPItem.GetFunctionBusFunctionalEndPoint()
                                    , vDataTypeFieldBuffer.Name
                                    , vDataTypeFieldBuffer.Name
                                    , VValueEntityType.EventFEP);

                            if( recursive )
                            {
                                GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                            }

                            if (vParentFilter.Accept(vElement))
                            {
                                result.Add(vElement);
                            }
                            else
                            {
                                using (vElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }
                        }
                        return;
                    }
                    else
                    {
                        // Array signals give one EventFEP child per index, named and pathed [i].
                        ZenraRo.FunctionBus.IArrayDataType vArrayDataType 
                            = vSignal.DataType.DataType as ZenraRo.FunctionBus.IArrayDataType;
                        if( vArrayDataType != null )
                        {
                            for (UInt32 vBuffer = 0; vBuffer < vArrayDataType.MaxLength; vBuffer++)
                            {
                                // Bound to the FEP; names carry no parent prefix.
                                IFunctionBusValueEntityItem vElement
                                    = VSymbolAccessItemFactory.Create(
                                            vArrayDataType
                                        , vParentFEPItem.GetFunctionBusFunctionalEndPoint()
                                        , "[" + vBuffer.ToString() + "]"
                                        , "[" + vBuffer.ToString() + "]"
                                        , (int)vBuffer
                                        , VValueEntityType.EventFEP);

                                if (recursive)
                                {
                                    GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                                }

                                if (vParentFilter.Accept(vElement))
                                {
                                    result.Add(vElement);
                                }
                                else
                                {
                                    using (vElement)
                                    {
                                        // do nothing but make sure that vElement is disposed!
                                    }
                                }
                            }
                            return;
                        }
                    }
                }

                // PDU objects next, with children tagged PduFEPSignal.
                ZenraRo.FunctionBus.IPDU vPDU 
                    = vParentFEPItem.GetFunctionBusFunctionalEndPoint().CommunicationObject as ZenraRo.FunctionBus.IPDU;
                if( vPDU != null )
                {
                    ZenraRo.FunctionBus.ICompositeDataType vCompositeDataType 
                        = vPDU.DataType.DataType as ZenraRo.FunctionBus.ICompositeDataType;
                    if( vCompositeDataType != null )
                    {
                        foreach( ZenraRo.FunctionBus.IDataTypeField vDataTypeFieldBuffer in vCompositeDataType.Fields )
                        {
                            // Fields of the PDU's type use the bare field name as name and path.
                            IFunctionBusValueEntityItem vElement 
                                = VSymbolAccessItemFactory.Create(
                                        vDataTypeFieldBuffer
                                    , vParentFEPItem.GetFunctionBusFunctionalEndPoint()
                                    , vDataTypeFieldBuffer.Name
                                    , vDataTypeFieldBuffer.Name
                                    , VValueEntityType.PduFEPSignal);

                            if( recursive )
                            {
                                GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                            }

                            if (vParentFilter.Accept(vElement))
                            {
                                result.Add(vElement);
                            }
                            else
                            {
                                using (vElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }
                        }
                        return;
                    }
                    else
                    {
                        // Array PDUs give one child per index.
                        ZenraRo.FunctionBus.IArrayDataType vArrayDataType 
                            = vPDU.DataType.DataType as ZenraRo.FunctionBus.IArrayDataType;
                        if( vArrayDataType != null )
                        {
                            for (UInt32 vBuffer = 0; vBuffer < vArrayDataType.MaxLength; vBuffer++)
                            {
                                IFunctionBusValueEntityItem vElement
                                    = VSymbolAccessItemFactory.Create(
                                            vArrayDataType
                                        , vParentFEPItem.GetFunctionBusFunctionalEndPoint()
                                        , "[" + vBuffer.ToString() + "]"
                                        , "[" + vBuffer.ToString() + "]"
                                        , (int)vBuffer
                                        , VValueEntityType.PduFEPSignal);

                                if (recursive)
                                {
                                    GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                                }

                                if (vParentFilter.Accept(vElement))
                                {
                                    result.Add(vElement);
                                }
                                else
                                {
                                    using (vElement)
                                    {
                                        // do nothing but make sure that vElement is disposed!
                                    }
                                }
                            }
                            return;
                        }
                    }
                }

                // Field objects last, expanding the Property's data type with the FieldFEP tag.
                ZenraRo.FunctionBus.ICOField vField 
                    = vParentFEPItem.GetFunctionBusFunctionalEndPoint().CommunicationObject as ZenraRo.FunctionBus.ICOField;
                if( vField != null )
                {
                    ZenraRo.FunctionBus.ICompositeDataType vCompositeDataType 
                        = vField.Property.DataType.DataType as ZenraRo.FunctionBus.ICompositeDataType;
                    if( vCompositeDataType != null )
                    {
                        foreach( ZenraRo.FunctionBus.IDataTypeField vDataTypeFieldBuffer in vCompositeDataType.Fields )
                        {
                            // Fields of the Property type are bound to the FEP.
                            IFunctionBusValueEntityItem vElement 
                                = VSymbolAccessItemFactory.Create(
                                        vDataTypeFieldBuffer
                                    , vParentFEPItem.GetFunctionBusFunctionalEndPoint()
                                    , vDataTypeFieldBuffer.Name
                                    , vDataTypeFieldBuffer.Name
                                    , VValueEntityType.FieldFEP);

                            if( recursive )
                            {
                                GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                            }

                            if (vParentFilter.Accept(vElement))
                            {
                                result.Add(vElement);
                            }
                            else
                            {
                                using (vElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }
                        }
                        return;
                    }
                    else
                    {
                        // Array properties give one FieldFEP child per index.
                        ZenraRo.FunctionBus.IArrayDataType vArrayDataType 
                            = vField.Property.DataType.DataType as ZenraRo.FunctionBus.IArrayDataType;
                        if( vArrayDataType != null )
                        {
                            for (UInt32 vBuffer = 0; vBuffer < vArrayDataType.MaxLength; vBuffer++)
                            {
                                IFunctionBusValueEntityItem vElement
                                    = VSymbolAccessItemFactory.Create(
                                            vArrayDataType
                                        , vParentFEPItem.GetFunctionBusFunctionalEndPoint()
                                        , "[" + vBuffer.ToString() + "]"
                                        , "[" + vBuffer.ToString() + "]"
                                        , (int)vBuffer
                                        , VValueEntityType.FieldFEP);

                                if (recursive)
                                {
                                    GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                                }

                                if (vParentFilter.Accept(vElement))
                                {
                                    result.Add(vElement);
                                }
                                else
                                {
                                    using (vElement)
                                    {
                                        // do nothing but make sure that vElement is disposed!
                                    }
                                }
                            }
                            return;
                        }
                    }
                }
            }

            // State entity bound to an FEP: expanded exactly like the plain FEP entity above, with
            // the same three tags.
            VFunctionBusStateFunctionalEndPointValueEntityItem vParentState 
                = parent as VFunctionBusStateFunctionalEndPointValueEntityItem;
            if( vParentState != null )
            {
                // Signal objects first, tagged EventFEP.
                ZenraRo.FunctionBus.ISignal vSignal 
                    = vParentState.GetFunctionBusFunctionalEndPoint().CommunicationObject as ZenraRo.FunctionBus.ISignal; 
                if( vSignal != null )
                {
                    ZenraRo.FunctionBus.ICompositeDataType vCompositeDataType 
                        = vSignal.DataType.DataType as ZenraRo.FunctionBus.ICompositeDataType;
                    if( vCompositeDataType != null )
                    {
                        foreach( ZenraRo.FunctionBus.IDataTypeField vDataTypeFieldBuffer in vCompositeDataType.Fields )
                        {
                            // Struct fields of the signal use the bare field name.
                            IFunctionBusValueEntityItem vElement 
                                = VSymbolAccessItemFactory.Create(
                                        vDataTypeFieldBuffer
                                    , vParentState.GetFunctionBusFunctionalEndPoint()
                                    , vDataTypeFieldBuffer.Name
                                    , vDataTypeFieldBuffer.Name
                                    , VValueEntityType.EventFEP);

                            if( recursive )
                            {
                                GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                            }

                            if (vParentFilter.Accept(vElement))
                            {
                                result.Add(vElement);
                            }
                            else
                            {
                                using (vElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }
                        }
                        return;
                    }
                    else
                    {
                        ZenraRo.FunctionBus.IArrayDataType vArrayDataType 
                            = vSignal.DataType.DataType as ZenraRo.FunctionBus.IArrayDataType;
                        if( vArrayDataType != null )
                        {
                            for (UInt32 vBuffer = 0; vBuffer < vArrayDataType.MaxLength; vBuffer++)
                            {
                                IFunctionBusValueEntityItem vElement
                                    = VSymbolAccessItemFactory.Create(
                                            vArrayDataType
                                        , vParentState.GetFunctionBusFunctionalEndPoint()
                                        , "[" + vBuffer.ToString() + "]"
                                        , "[" + vBuffer.ToString() + "]"
                                        , (int)vBuffer
                                        , VValueEntityType.EventFEP);

                                if (recursive)
                                {
                                    GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                                }

                                if (vParentFilter.Accept(vElement))
                                {
                                    result.Add(vElement);
                                }
                                else
                                {
                                    using (vElement)
                                    {
                                        // do nothing but make sure that vElement is disposed!
                                    }
                                }
                            }
                            return;
                        }
                    }
                }

                // PDU objects next, tagged PduFEPSignal.
                ZenraRo.FunctionBus.IPDU vPDU 
                    = vParentState.GetFunctionBusFunctionalEndPoint().CommunicationObject as ZenraRo.FunctionBus.IPDU;
                if( vPDU != null )
                {
                    ZenraRo.FunctionBus.ICompositeDataType vCompositeDataType 
                        = vPDU.DataType.DataType as ZenraRo.FunctionBus.ICompositeDataType;
                    if( vCompositeDataType != null )
                    {
                        foreach( ZenraRo.FunctionBus.IDataTypeField vDataTypeFieldBuffer in vCompositeDataType.Fields )
                        {
                            IFunctionBusValueEntityItem vElement 
                                = VSymbolAccessItemFactory.Create(
                                        vDataTypeFieldBuffer
                                    , vParentState.GetFunctionBusFunctionalEndPoint()
                                    , vDataTypeFieldBuffer.Name
                                    , vDataTypeFieldBuffer.Name
                                    , VValueEntityType.PduFEPSignal);

                            if( recursive )
                            {
                                GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                            }

                            if (vParentFilter.Accept(vElement))
                            {
                                result.Add(vElement);
                            }
                            else
                            {
                                using (vElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }
                        }
                        return;
                    }
                    else
                    {
                        ZenraRo.FunctionBus.IArrayDataType vArrayDataType 
                            = vPDU.DataType.DataType as ZenraRo.FunctionBus.IArrayDataType;
                        if( vArrayDataType != null )
                        {
                            for (UInt32 vBuffer = 0; vBuffer < vArrayDataType.MaxLength; vBuffer++)
                            {
                                IFunctionBusValueEntityItem vElement
                                    = VSymbolAccessItemFactory.Create(
                                            vArrayDataType
                                        , vParentState.GetFunctionBusFunctionalEndPoint()
                                        , "[" + vBuffer.ToString() + "]"
                                        , "[" + vBuffer.ToString() + "]"
                                        , (int)vBuffer
                                        , VValueEntityType.PduFEPSignal);

                                if (recursive)
                                {
                                    GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                                }

                                if (vParentFilter.Accept(vElement))
                                {
                                    result.Add(vElement);
                                }
                                else
                                {
                                    using (vElement)
                                    {
                                        // do nothing but make sure that vElement is disposed!
                                    }
                                }
                            }
                            return;
                        }
                    }
                }

                // Field objects last, tagged FieldFEP, using the Property's data type.
                ZenraRo.FunctionBus.ICOField vField 
                    = vParentState.GetFunctionBusFunctionalEndPoint().CommunicationObject as ZenraRo.FunctionBus.ICOField;
                if( vField != null )
                {
                    ZenraRo.FunctionBus.ICompositeDataType vCompositeDataType 
                        = vField.Property.DataType.DataType as ZenraRo.FunctionBus.ICompositeDataType;
                    if( vCompositeDataType != null )
                    {
                        foreach( ZenraRo.FunctionBus.IDataTypeField vDataTypeFieldBuffer in vCompositeDataType.Fields )
                        {
                            IFunctionBusValueEntityItem vElement 
                                = VSymbolAccessItemFactory.Create(
                                        vDataTypeFieldBuffer
                                    , vParentState.GetFunctionBusFunctionalEndPoint()
                                    , vDataTypeFieldBuffer.Name
                                    , vDataTypeFieldBuffer.Name
                                    , VValueEntityType.FieldFEP);

                            if( recursive )
                            {
                                GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                            }

                            if (vParentFilter.Accept(vElement))
                            {
                                result.Add(vElement);
                            }
                            else
                            {
                                using (vElement)
                                {
                                    // do nothing but make sure that vElement is disposed!
                                }
                            }
                        }
                        return;
                    }
                    else
                    {
                        ZenraRo.FunctionBus.IArrayDataType vArrayDataType 
                            = vField.Property.DataType.DataType as ZenraRo.FunctionBus.IArrayDataType;
                        if( vArrayDataType != null )
                        {
                            // Indices run over MaxLength of the Property's array type.
                            for (UInt32 vBuffer = 0; vBuffer < vArrayDataType.MaxLength; vBuffer++)
                            {
                                IFunctionBusValueEntityItem vElement
                                    = VSymbolAccessItemFactory.Create(
                                            vArrayDataType
                                        , vParentState.GetFunctionBusFunctionalEndPoint()
                                        , "[" + vBuffer.ToString() + "]"
                                        , "[" + vBuffer.ToString() + "]"
                                        , (int)vBuffer
                                        , VValueEntityType.FieldFEP);

                                if (recursive)
                                {
                                    GetFunctionBusValueEntitySymbolsInternal(result, filter, vElement, recursive);
                                }

                                if (vParentFilter.Accept(vElement))
                                {
                                    result.Add(vElement);
                                }
                                else
                                {
                                    using (vElement)
                                    {
                                        // do nothing but make sure that vElement is disposed!
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

#region Factories

    public virtual INetworkFilter CreateNetworkFilter()
    {
        // Each call returns a new VNetworkFilter, so configuring one filter never affects another
        // query's filter.
        return new VNetworkFilter();
    }

    public virtual INodeFilter CreateNodeFilter()
    {
        // New VNodeFilter per call.
        return new VNodeFilter();
    }

    public virtual IFrameOrPDUFilter CreateFrameOrPDUFilter()
    {
        // New VFrameOrPDUFilter per call; the same filter type serves the frame-or-PDU, frame and
        // PDU queries.
        return new VFrameOrPDUFilter();
    }

    public virtual IPDUGroupFilter CreatePDUGroupFilter()
    {
        // New VPDUGroupFilter per call.
        return new VPDUGroupFilter();
    }

    public virtual ISignalFilter CreateSignalFilter()
    {
        // New VSignalFilter per call.
        return new VSignalFilter();
    }

    public virtual IEnvVarFilter CreateEnvVarFilter()
    {
        // New VEnvVarFilter per call.
        return new VEnvVarFilter();
    }

    public virtual ISysVarFilter CreateSysVarFilter()
    {
        // New VSysVarFilter per call.
        return new VSysVarFilter();
    }

    public virtual ISysVarNamespaceFilter CreateSysVarNamespaceFilter()
    {
        // New VSysVarNamespaceFilter per call.
        return new VSysVarNamespaceFilter();
    }

    public virtual ISysVarInterfaceFilter CreateSysVarInterfaceFilter()
    {
        // New VSysVarInterfaceFilter per call.
        return new VSysVarInterfaceFilter();
    }

    public virtual ICANdelaECUFilter CreateCANdelaECUFilter()
    {
        // New VCANdelaECUFilter per call.
        return new VCANdelaECUFilter();
    }

    public virtual ICANdelaECUVariantFilter CreateCANdelaECUVariantFilter()
    {
        // New VCANdelaECUVariantFilter per call.
        return new VCANdelaECUVariantFilter();
    }

    public virtual ICANdelaClassFilter CreateCANdelaClassFilter()
    {
        // New VCANdelaClassFilter per call.
        return new VCANdelaClassFilter();
    }

    public virtual ICANdelaServiceFilter CreateCANdelaServiceFilter()
    {
        // New VCANdelaServiceFilter per call.
        return new VCANdelaServiceFilter();
    }

    public virtual ICANdelaPrimitiveFilter CreateCANdelaPrimitiveFilter()
    {
        // New VCANdelaPrimitiveFilter per call.
        return new VCANdelaPrimitiveFilter();
    }

    public virtual ICANdelaParameterFilter CreateCANdelaParameterFilter()
    {
        // New VCANdelaParameterFilter per call.
        return new VCANdelaParameterFilter();
    }

    public virtual ICANdelaDTCFilter CreateCANdelaDTCFilter()
    {
        // New VCANdelaDTCFilter per call.
        return new VCANdelaDTCFilter();
    }

    public virtual ICANdelaEnvDataFilter CreateCANdelaEnvDataFilter()
    {
        // New VCANdelaEnvDataFilter per call.
        return new VCANdelaEnvDataFilter();
    }

    public virtual ICANdelaDTCDataFilter CreateCANdelaDTCDataFilter()
    {
        // New VCANdelaDTCDataFilter per call.
        return new VCANdelaDTCDataFilter();
    }

    public virtual ICANdelaDTCParameterFilter CreateCANdelaDTCParameterFilter()
    {
        // New VCANdelaDTCParameterFilter per call.
        return new VCANdelaDTCParameterFilter();
    }

    public virtual IParameterFilter CreateParameterFilter()
    {
        // New VParameterFilter per call.
        return new VParameterFilter();
    }

    public virtual IParameterListFilter CreateParameterListFilter()
    {
        // New VParameterListFilter per call.
        return new VParameterListFilter();
    }

    public virtual IParameterStructFilter CreateParameterStructFilter()
    {
        // New VParameterStructFilter per call.
        return new VParameterStructFilter();
    }

    public virtual IParameterStructListFilter CreateParameterStructListFilter()
    {
        // New VParameterStructListFilter per call.
        return new VParameterStructListFilter();
    }

    public virtual IParameterNamespaceFilter CreateParameterNamespaceFilter()
    {
        // New VParameterNamespaceFilter per call.
        return new VParameterNamespaceFilter();
    }

    public virtual IParameterCommonFilter CreateParameterCommonFilter()
    {
        // New VParameterCommonFilter per call.
        return new VParameterCommonFilter();
    }

    public virtual IControlVariableFilter CreateControlVariableFilter()
    {
        // New VControlVariableFilter per call.
        return new VControlVariableFilter();
    }

    public virtual IControlVariableNamespaceFilter CreateControlVariableNamespaceFilter()
    {
        // New VControlVariableNamespaceFilter per call.
        return new VControlVariableNamespaceFilter();
    }

    public virtual IWaveformFilter CreateWaveformFilter()
    {
        // New VWaveformFilter per call.
        return new VWaveformFilter();
    }

    public virtual IWaveformNamespaceFilter CreateWaveformNamespaceFilter()
    {
        // New VWaveformNamespaceFilter per call.
        return new VWaveformNamespaceFilter();
    }

    public virtual IPhysicalNetworkFilter CreatePhysicalNetworkFilter()
    {
        // New VPhysicalNetworkFilter per call.
        return new VPhysicalNetworkFilter();
    }

    public virtual IPredefinedSymbolFilter CreatePredefinedSymbolFilter()
    {
        // New VPredefinedSymbolFilter per call.
        return new VPredefinedSymbolFilter();
    }

    public virtual IServiceFilter CreateServiceFilter()
    {
        // New VServiceFilter per call.
        return new VServiceFilter();
    }

    public virtual IServiceEventFilter CreateServiceEventFilter()
    {
        // New VServiceEventFilter per call.
        return new VServiceEventFilter();
    }

    public virtual IServiceFieldFilter CreateServiceFieldFilter()
    {
        // New VServiceFieldFilter per call.
        return new VServiceFieldFilter();
    }

    public virtual IServiceParameterFilter CreateServiceParameterFilter()
    {
        // New VServiceParameterFilter per call.
        return new VServiceParameterFilter();
    }

    public virtual IFunctionBusNamespaceFilter CreateFunctionBusNamespaceFilter()
    {
        // Returns the concrete VFunctionBusNamespaceFilter that the namespace queries require; a
        // filter of another implementation makes them add nothing.
        return new VFunctionBusNamespaceFilter();
    }

    public virtual IFunctionBusCommunicationObjectFilter CreateFunctionBusCommunicationObjectFilter()
    {
        // Returns the VFunctionBusCommunicationObjectFilter whose COTypes and AccessorTypes bits
        // steer the communication-object listings.
        return new VFunctionBusCommunicationObjectFilter();
    }

    public virtual IFunctionBusMappedCommunicationObjectFilter CreateFunctionBusMappedCommunicationObjectFilter()
    {
        // Returns the VFunctionBusMappedCommunicationObjectFilter that the mapped-object queries
        // cast to.
        return new VFunctionBusMappedCommunicationObjectFilter();
    }

    public virtual IFunctionBusDataTypeFilter CreateFunctionBusDataTypeFilter()
    {
        // Returns the VFunctionBusDataTypeFilter whose ValueDataTypes bits select raw, physical
        // and implementation types.
        return new VFunctionBusDataTypeFilter();
    }

    public virtual IFunctionBusParameterFilter CreateFunctionBusParameterFilter()
    {
        // Returns the VFunctionBusParameterFilter used by the parameter query; the dispatcher
        // builds its own instances to select parameters by direction.
        return new VFunctionBusParameterFilter();
    }

    public virtual IFunctionBusSemanticDataTypeFilter CreateFunctionBusSemanticDataTypeFilter()
    {
        // Returns the VFunctionBusSemanticDataTypeFilter used by the semantic-type queries.
        return new VFunctionBusSemanticDataTypeFilter();
    }

    public virtual IFunctionBusFunctionalEndPointFilter CreateFunctionBusFunctionalEndPointFilter()
    {
        // Returns the VFunctionBusFunctionalEndPointFilter used by the FEP queries.
        return new VFunctionBusFunctionalEndPointFilter();
    }

    public virtual IFunctionBusPortFilter CreateFunctionBusPortFilter()
    {
        // Returns the VFunctionBusPortFilter whose DisplayStyle is passed to every port item
        // created.
        return new VFunctionBusPortFilter();
    }

    public virtual IFunctionBusParticipantFilter CreateFunctionBusParticipantFilter()
    {
        // Returns the VFunctionBusParticipantFilter used by the participant queries.
        return new VFunctionBusParticipantFilter();
    }

    public virtual IFunctionBusValueEntityFilter CreateFunctionBusValueEntityFilter()
    {
        // Returns the VFunctionBusValueEntityFilter that the value-entity dispatcher and helper
        // require; any other filter yields nothing.
        return new VFunctionBusValueEntityFilter();
    }

#endregion Factories

    /// <summary>
    /// Raised through RaiseDataSourcesChanged, which goes by way of the overridable
    /// OnDataSourcesChanged.
    /// </summary>
    public virtual event EventHandler<DataSourcesChangedEventArgs> DataSourcesChanged;

    /// <summary>
    /// Raised through RaiseClosed and OnClosed with plain EventArgs.
    /// </summary>
    public virtual event EventHandler Closed;

    /// <summary> Return a read only object.</summary>
    /// <returns>A symbol access object.</returns>
    public ISymbolAccess AsReadOnly()
    {
        // Every call builds a new ReadOnlySymbolAccess around this instance; IsReadOnly on this
        // object still reports false.
        return new ReadOnlySymbolAccess(this);
    }

    /// <summary> Raise the DataSourceChanged event.</summary>
    /// <param name="e">Data for the event.</param>
    internal void RaiseDataSourcesChanged(DataSourcesChangedEventArgs e)
    {
        // Internal entry point, so other types in the assembly can fire the event, while derived
        // classes change the behaviour by overriding OnDataSourcesChanged.
        OnDataSourcesChanged(e);
    }

    /// <summary> Raise the Closed event.</summary>
    /// <param name="e">Data for the event.</param>
    internal void RaiseClosed(EventArgs e)
    {
        // Internal entry point for the Closed event; derived classes change the behaviour by
        // overriding OnClosed.
        OnClosed(e);
    }

    /// <summary> Raise the DataSourceChanged event.</summary>
    /// <param name="e">Data for the event.</param>
    protected virtual void OnDataSourcesChanged(DataSourcesChangedEventArgs e)
    {
        // Copying the delegate to a local first means a handler removed on another thread between
        // the null check and the call cannot cause a NullReferenceException.
        EventHandler<DataSourcesChangedEventArgs> handler = DataSourcesChanged;
        if (handler != null)
            handler(this, e);
    }

    /// <summary> Raise the Closed event.</summary>
    /// <param name="e">Data for the event.</param>
    protected virtual void OnClosed(EventArgs e)
    {
        // Same local-copy pattern as OnDataSourcesChanged.
        EventHandler handler = Closed;
        if (handler != null)
            handler(this, e);
    }

    /// <summary>
    /// A null item gives null; otherwise the item's fully qualified name is translated with item
    /// type kFunctionBusSemanticDataType and no bus or FBVE type.
    /// </summary>
    private JaldaNex.SymbolSelectionItem
        TranslateInternal(
            IFunctionBusSemanticDataTypeItem item)
    {
        if (item == null)
            return null;

        // The fully qualified name is the only item data carried into the selection record.
        string vFullName = item.FullyQualifiedName;
        return TranslateInternal(
            JaldaNex.SymbolFBVEType.kSymbolTypeNone
          , JaldaNex.BusType.None
          , JaldaNex.SymbolItemType.kFunctionBusSemanticDataType
          , vFullName);
    }

    /// <summary>
    /// Participant items translate the same way, with item type kFunctionBusParticipant.
    /// </summary>
    private JaldaNex.SymbolSelectionItem
        TranslateInternal(
            IFunctionBusParticipantItem item)
    {
        if (item == null)
            return null;

        string vFullName = item.FullyQualifiedName;
        return TranslateInternal(
            JaldaNex.SymbolFBVEType.kSymbolTypeNone
          , JaldaNex.BusType.None
          , JaldaNex.SymbolItemType.kFunctionBusParticipant
          , vFullName);
    }

    /// <summary>
    /// Port items use item type kFunctionBusPort.
    /// </summary>
    private JaldaNex.SymbolSelectionItem
        TranslateInternal(
            IFunctionBusPortItem item)
    {
        if (item == null)
            return null;

        string vFullName = item.FullyQualifiedName;
        return TranslateInternal(
            JaldaNex.SymbolFBVEType.kSymbolTypeNone
          , JaldaNex.BusType.None
          , JaldaNex.SymbolItemType.kFunctionBusPort
          , vFullName);
    }

    /// <summary>
    /// FEP items use item type kFunctionBusFunctionalEndPoint.
    /// </summary>
    private JaldaNex.SymbolSelectionItem 
        TranslateInternal(
            IFunctionBusFunctionalEndPointItem item)
    {
        if (item == null)
            return null;

        string vFullName = item.FullyQualifiedName;
        return TranslateInternal(
            JaldaNex.SymbolFBVEType.kSymbolTypeNone
          , JaldaNex.BusType.None
          , JaldaNex.SymbolItemType.kFunctionBusFunctionalEndPoint
          , vFullName);
    }

    /// <summary>
    /// Parameter items use item type kFunctionBusParameter.
    /// </summary>
    private JaldaNex.SymbolSelectionItem 
        TranslateInternal(
            IFunctionBusParameterItem item)
    {
        if (item == null)
            return null;

        string vFullName = item.FullyQualifiedName;
        return TranslateInternal(
            JaldaNex.SymbolFBVEType.kSymbolTypeNone
          , JaldaNex.BusType.None
          , JaldaNex.SymbolItemType.kFunctionBusParameter
          , vFullName);
    }

    /// <summary>
    /// Data-type items use item type kFunctionBusDataType.
    /// </summary>
    private JaldaNex.SymbolSelectionItem 
        TranslateInternal(
            IFunctionBusDataTypeItem item)
    {
        if (item == null)
            return null;

        string vFullName = item.FullyQualifiedName;
        return TranslateInternal(
            JaldaNex.SymbolFBVEType.kSymbolTypeNone
          , JaldaNex.BusType.None
          , JaldaNex.SymbolItemType.kFunctionBusDataType
          , vFullName);
    }

    /// <summary>
    /// Communication-object items use item type kFunctionBusCommunicationObject.
    /// </summary>
    private JaldaNex.SymbolSelectionItem 
        TranslateInternal(
            IFunctionBusCommunicationObjectItem item)
    {
        if (item == null)
            return null;

        string vFullName = item.FullyQualifiedName;
        return TranslateInternal(
            JaldaNex.SymbolFBVEType.kSymbolTypeNone
          , JaldaNex.BusType.None
          , JaldaNex.SymbolItemType.kFunctionBusCommunicationObject
          , vFullName);
    }

    /// <summary>
    /// Namespace items use item type kFunctionBusNamespace.
    /// </summary>
    private JaldaNex.SymbolSelectionItem 
        TranslateInternal(
            IFunctionBusNamespaceItem item)
    {
        if (item == null)
            return null;

        string vFullName = item.FullyQualifiedName;
        return TranslateInternal(
            JaldaNex.SymbolFBVEType.kSymbolTypeNone
          , JaldaNex.BusType.None
          , JaldaNex.SymbolItemType.kFunctionBusNamespace
          , vFullName);
    }

    /// <summary>
    /// Splits fullName into up to five 255-character slices for the fixed fields of
    /// SymbolSelectionItem, then stores the whole, uncut name in Name and FullName.
    /// </summary>
    private JaldaNex.SymbolSelectionItem 
        TranslateInternal(JaldaNex.SymbolFBVEType symbolFBVEType, JaldaNex.BusType busType, JaldaNex.SymbolItemType itemType, string fullName)
    {
        // A null or empty name gives no record.
        if (string.IsNullOrEmpty(fullName))
            return null;
    
        string lName = string.Empty;
        // Slice k starts at k*255 and takes at most 255 characters. Example: a 600-character name
        // gives slices [0,255), [255,510) and [510,600) of 90 characters, and the last two slices
        // stay empty.
        if (fullName.Length > 0)
            lName = fullName.Substring(0, Math.Min(fullName.Length, 255));

        string lFullName = string.Empty;
        // The second slice exists only for names longer than 255 characters.
        if (fullName.Length > 255)
            lFullName = fullName.Substring(255, Math.Min(fullName.Length - 255, 255));

        string lDatabase = string.Empty;
        // The third slice starts at 510.
        if (fullName.Length > 510)
            lDatabase = fullName.Substring(510, Math.Min(fullName.Length - 510, 255));

        string lModel = string.Empty;
        // The fourth slice starts at 765.
        if (fullName.Length > 765)
            lModel = fullName.Substring(765, Math.Min(fullName.Length - 765, 255));

        string lItem = string.Empty;
        // The fifth slice starts at 1020 and ends by 1275; characters beyond 1275 fall into no
        // slice and survive only in Name and FullName.
        if (fullName.Length > 1020)
            lItem = fullName.Substring(1020, Math.Min(fullName.Length - 1020, 255));

        // The slices map in order to DatabaseName, MessageName, SignalName, NodeName and
        // EnvVarName through the parameters of CreateSymbolSelectionItem, and the FBVE type
        // becomes the integer ID.
        JaldaNex.SymbolSelectionItem symbolSelectionItem
            = CreateSymbolSelectionItem(
                (int)symbolFBVEType
                , busType
                , itemType
                , lName
                , lFullName
                , lDatabase
                , lModel
                , lItem);

        if (symbolSelectionItem == null)
            return null;

        // Overwrites the empty Name and FullName set by CreateSymbolSelectionItem with the uncut
        // name; only the slice fields are length-limited.
        symbolSelectionItem.Name = fullName;
        symbolSelectionItem.FullName = fullName;
        // The FBVE type is stored both as the enum here and as the integer ID above.
        symbolSelectionItem.FBVEType = symbolFBVEType;
        return symbolSelectionItem;
    }

    private JaldaNex.SymbolSelectionItem 
        TranslateInternal(JaldaNex.SymbolItemType itemType, string fullName)
    {
        // Shortcut for callers that have only an item type: the FBVE type and bus type are both
        // None.
        return TranslateInternal(
            JaldaNex.SymbolFBVEType.kSymbolTypeNone
          , JaldaNex.BusType.None
          , itemType
          , fullName);
    }

	/// <summary>
	/// Builds a SymbolSelectionItem from an id, a bus type, an item type and five name strings, and
	/// sets Name, FullName, Description and NetworkName to empty strings so that none is left
	/// unset.
	/// </summary>
	private JaldaNex.SymbolSelectionItem 
        CreateSymbolSelectionItem(
		int id, 
		JaldaNex.BusType busType, 
		JaldaNex.SymbolItemType itemType, 
		string	cdbName,
		string	msgName,
		string	sigName,
		string	nodName,
		string	envName)
	{
		// A new record per call; the caller owns it.
		JaldaNex.SymbolSelectionItem symbolSelectionItem = new JaldaNex.SymbolSelectionItem();

		// The id is the FBVE type cast to int by TranslateInternal.
		symbolSelectionItem.ID				= id;
		symbolSelectionItem.BusType			= busType;
		symbolSelectionItem.ItemType		= itemType;
		
		// The parameter names differ from the slices passed in: the first slice lands in
		// DatabaseName, the second in MessageName, and so on.
		symbolSelectionItem.DatabaseName	= cdbName;
		symbolSelectionItem.MessageName		= msgName;
		symbolSelectionItem.SignalName		= sigName;
		symbolSelectionItem.NodeName		= nodName;
		symbolSelectionItem.EnvVarName		= envName;
		
		// These four fields are always reset to empty here; TranslateInternal then sets Name and
		// FullName again.
		symbolSelectionItem.Name			= String.Empty;
		symbolSelectionItem.FullName		= String.Empty;
		symbolSelectionItem.Description		= String.Empty;
		symbolSelectionItem.NetworkName		= String.Empty;

		return symbolSelectionItem;
	}

#region IDisposable Members

    /// <summary> Standard .NET Dispose implementation.</summary>
    /// <param name="disposing">True if dispose is called by user, false otherwise.</param>
    [HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose(bool disposing)
    {
        // Calls DisposeComponent when disposing is true and DisposeNativeComponent otherwise,
        // never both in one invocation; Dispose() passes true and then suppresses finalization.
        if (disposing)
        {
            // Dispose of the managed part.
            DisposeComponent();
        }
        else
        {
            // Dispose of the unmanaged part.
            DisposeNativeComponent();
        }
    }

    /// <summary> Standard .NET Dispose implementation.</summary>
    public void Dispose()
    {
        // Clean up both the managed and the unmanaged parts of the implementation.
        Dispose(true);
        // Disable finalization that would call the destructor when the garbage collector kicks in.
        GC.SuppressFinalize(this);
    }

#endregion
}
}
