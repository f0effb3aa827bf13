/*
 * Answers symbol queries by walking trees of VNativeItem nodes held by the configurators,
 * filtering them, and wrapping each match in the item class the caller expects. InitComponent
 * creates the configurators and routes the database and system variable Changed events to
 * OnDataSourceChanged, where a SuspendUpdate count can hold changes back and merge them into one
 * DataSourcesChanged. Every query unwraps its parent with DataOf, takes children through
 * ChildrenOf or Descendants, applies IsBus, IsOnChannel and IsAccepted, and returns a fresh list.
 * Translate maps any item to the host's selection record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
/// <summary>
/// The native-backed half of SymbolAccess. The native symbol access library is not here: the configurators keep the
/// loaded data sources in memory (see VNativeItem), and the queries below walk them and wrap each hit in its item
/// class. The native handles are zeroed blocks that stand for the native objects.
/// </summary>
public partial class SymbolAccess
{
    /// <summary>
    /// Allocated in InitComponent and released in DisposeNativeComponent; the utilities object is
    /// built on it.
    /// </summary>
    private unsafe global::SymbolAccess.ISymbolAccessUtilities* mNativeUtilities;
    /// <summary>
    /// The nesting depth of SuspendUpdate calls; change notifications are held while it is above
    /// zero.
    /// </summary>
    private int mSuspendCount;
    /// <summary>
    /// Set when a change arrives during a suspension, and cleared when the last ResumeUpdate
    /// reports it.
    /// </summary>
    private bool mChangedWhileSuspended;

    ////
    // Construction and destruction
    ////

    private unsafe void InitComponent()
    {
        // AllocHGlobal memory lies outside the garbage collector, so each block stays until
        // DisposeNativeComponent frees it. The memory is not initialised, which is why a value is
        // written into each block right after it is allocated.
        mSymbolAccess = (global::SymbolAccess.ISymbolAccess*)Marshal.AllocHGlobal(sizeof(global::SymbolAccess.ISymbolAccess));
        *(long*)mSymbolAccess = 0;
        mProxy = (global::SymbolAccess.VSymbolAccessProxy*)Marshal.AllocHGlobal(sizeof(global::SymbolAccess.VSymbolAccessProxy));
        *(long*)mProxy = 0;
        mNativeUtilities = (global::SymbolAccess.ISymbolAccessUtilities*)Marshal.AllocHGlobal(sizeof(global::SymbolAccess.ISymbolAccessUtilities));
        *(long*)mNativeUtilities = 0;

        // The filter factory takes the mSymbolAccess pointer, so it has to be created after that
        // allocation.
        mFilterFactory = new VSymbolAccessFilterFactory(mSymbolAccess);
        mCOMdbLibConfigurator = new VCOMdbLibConfigurator(null);
        // Only the database and system variable configurators feed OnDataSourceChanged;
        // DisposeComponent detaches both handlers.
        mCOMdbLibConfigurator.Changed += OnDataSourceChanged;
        mCANdelaConfigurator = new VCANdelaConfigurator(null);
        mSysVarConfigurator = new VSysVarConfigurator(null);
        mSysVarConfigurator.Changed += OnDataSourceChanged;
        mParameterServerConfigurator = new VParameterServerConfigurator(null);
        mFunctionBusConfigurator = new VFunctionBusConfigurator();
        mPhysicalNetworkConfigurator = new VPhysicalNetworkConfigurator(null);
        mPredefinedSymbolConfigurator = new VPredefinedSymbolConfigurator(null);
        // Created last because it needs both the utilities block and the Function Bus
        // configurator.
        mSymbolAccessUtilites = new VSymbolAccessUtilities(mNativeUtilities, mFunctionBusConfigurator);
    }

    private void DisposeComponent()
    {
        // A second call returns at once, so neither the configurators nor the native blocks are
        // disposed twice, and Closed is raised only once.
        if (mIsDisposed)
            return;
        // The handlers are detached before the configurators are disposed, so nothing they raise
        // while shutting down reaches DataSourcesChanged.
        mCOMdbLibConfigurator.Changed -= OnDataSourceChanged;
        mSysVarConfigurator.Changed -= OnDataSourceChanged;
        mCOMdbLibConfigurator.Dispose();
        mCANdelaConfigurator.Dispose();
        mSysVarConfigurator.Dispose();
        mParameterServerConfigurator.Dispose();
        mFunctionBusConfigurator.Dispose();
        mPhysicalNetworkConfigurator.Dispose();
        mPredefinedSymbolConfigurator.Dispose();
        mSymbolAccessUtilites.Dispose();
        mFilterFactory.Dispose();
        // The native blocks are freed only after the filter factory and utilities, which were
        // given their pointers, have been disposed.
        DisposeNativeComponent();
        mIsDisposed = true;
        // Raised last, when mIsDisposed is already true.
        RaiseClosed(EventArgs.Empty);
    }

    private unsafe void DisposeNativeComponent()
    {
        // Each pointer is set to null after it is freed, so a repeated call frees nothing twice.
        if (mSymbolAccess != null)
        {
            Marshal.FreeHGlobal((IntPtr)mSymbolAccess);
            mSymbolAccess = null;
        }
        if (mProxy != null)
        {
            Marshal.FreeHGlobal((IntPtr)mProxy);
            mProxy = null;
        }
        if (mNativeUtilities != null)
        {
            Marshal.FreeHGlobal((IntPtr)mNativeUtilities);
            mNativeUtilities = null;
        }
    }

    ~SymbolAccess()
    {
        // False is the usual dispose-pattern signal that this runs from the finalizer rather than
        // from Dispose.
        Dispose(false);
    }

    ////
    // Batch updates
    ////

    public virtual void SuspendUpdate()
    {
        // Calls nest; each one must be matched by a ResumeUpdate before notifications flow again.
        mSuspendCount++;
    }

    public virtual void ResumeUpdate()
    {
        // Raises DataSourcesChanged only if a change was held back.
        ResumeUpdate(false);
    }

    /// <summary>
    /// Ends one SuspendUpdate; when the last one ends, DataSourcesChanged is raised if a source changed meanwhile
    /// or forceUpdate is set.
    /// </summary>
    public virtual void ResumeUpdate(bool forceUpdate)
    {
        // The guard keeps an unmatched ResumeUpdate from driving the count below zero. Example:
        // after two SuspendUpdate calls and a source change, the first ResumeUpdate leaves the
        // count at 1 and raises nothing. The second reaches 0 and raises one event for all held
        // changes. forceUpdate has no effect while the count stays above zero.
        if (mSuspendCount > 0)
            mSuspendCount--;
        if (mSuspendCount == 0 && (mChangedWhileSuspended || forceUpdate))
        {
            // Cleared before raising, so a handler that suspends and resumes again starts with a
            // cleared flag.
            mChangedWhileSuspended = false;
            RaiseDataSourcesChanged(new DataSourcesChangedEventArgs());
        }
    }

    private void OnDataSourceChanged(object sender, EventArgs e)
    {
        // Any number of changes during a suspension collapse into this one flag.
        if (mSuspendCount > 0)
        {
            mChangedWhileSuspended = true;
            return;
        }
        RaiseDataSourcesChanged(new DataSourcesChangedEventArgs());
    }

    ////
    // Networks, nodes, frames, PDUs and signals
    ////

    private static bool IsBus(VNativeItem item, VBusType busType)
    {
        // kNotSet as the requested bus matches every item.
        return busType == VBusType.kNotSet || item.Get<VBusType>("BusType") == busType;
    }

    private static VNativeItem DataOf(object item)
    {
        // Unwraps the wrapper types that carry a VNativeItem. Any other object, null included,
        // gives null, which ChildrenOf and the queries turn into an empty result.
        if (item is VNetworkItem) return ((VNetworkItem)item).Data;
        if (item is VNodeItem) return ((VNodeItem)item).Data;
        if (item is VFrameOrPDUItem) return ((VFrameOrPDUItem)item).Data;
        if (item is VSignalItem) return ((VSignalItem)item).Data;
        if (item is VEnvVarItem) return ((VEnvVarItem)item).Data;
        if (item is VSysVarItem) return ((VSysVarItem)item).Data;
        if (item is VSysVarNamespaceItem) return ((VSysVarNamespaceItem)item).Data;
        if (item is VPDUGroupItem) return ((VPDUGroupItem)item).Data;
        return null;
    }

    private IEnumerable<VNativeItem> Networks(VBusType busType)
    {
        // Networks come only from the database configurator.
        return mCOMdbLibConfigurator.Networks.Where(n => IsBus(n, busType));
    }

    private static IEnumerable<VNativeItem> ChildrenOf(VNativeItem parent, VSymbolType symbolType)
    {
        // Direct children only; the null case lets callers pass DataOf results without checking
        // them first.
        return (parent == null) ? Enumerable.Empty<VNativeItem>() : parent.Children.Where(c => c.SymbolType == symbolType);
    }

    /// <summary>
    /// Whether the network is on the channel (0xFFFF: every channel): the host assigns a database to networks by
    /// name (COMdbLibConfigurator.AddNetworkName) and networks to channels (PhysicalNetworkConfigurator).
    /// </summary>
    private bool IsOnChannel(VNativeItem network, ushort channel)
    {
        // Example: a network whose Path maps to the name "CAN1" is on channel 2, and not on
        // channel 3, when a physical network named "CAN1" has channel 2 and the same bus type.
        if (channel == 0xFFFF)
            return true;
        IList<string> names = mCOMdbLibConfigurator.NetworkNamesOf(network.Get<string>("Path"));
        // The bus type has to match as well, so a physical network of another bus with the same
        // name and channel does not count.
        return mPhysicalNetworkConfigurator.PhysicalNetworks.Any(p => p.Get<short>("ChannelNumber") == channel &&
            p.Get<VBusType>("BusType") == network.Get<VBusType>("BusType") && names.Contains(p.Get<string>("Name")));
    }

    /// <summary>
    /// Whether the node sends (Tx), receives (Rx) or does either (TxRx) with the frame or signal; not set takes
    /// what the node sends where onlySentByDefault, else either.
    /// </summary>
    private static bool IsInDirection(VNativeItem node, VNativeItem item, VTransmitDir dir, bool onlySentByDefault)
    {
        string name = node.Get<string>("Name");
        // A frame's receivers are gathered from its signals, since the Receivers list sits on the
        // signals; a signal is checked directly.
        bool sends = item.Get<string>("Transmitter") == name;
        bool receives = (item.SymbolType == VSymbolType.kFrame) ? item.Children.Any(s => s.Get<List<string>>("Receivers").Contains(name))
                                                                : item.Get<List<string>>("Receivers").Contains(name);
        // Example: kNotSet with onlySentByDefault gives only what the node sends. kNotSet without
        // it, as the signal queries use it, gives what is sent or received.
        if (dir == VTransmitDir.kTx || (dir == VTransmitDir.kNotSet && onlySentByDefault))
            return sends;
        return (dir == VTransmitDir.kRx) ? receives : sends || receives;
    }

    /// <summary>
    /// Whether a frame or signal passes the settings the frame and signal filters share: the channel of its network,
    /// the format of its frame's identifier and, where symbols without a sending node are hidden, a sending node.
    /// </summary>
    private bool IsAccepted(VNativeItem item, ushort channel, VFrameFormats formats, bool showSymbolsWithoutTxNode)
    {
        VNativeItem frame = (item.SymbolType == VSymbolType.kSignal) ? item.Parent : item;
        // Bit 31 of the stored ID marks the extended format. Example: 0x80000123 is extended and
        // 0x123 is standard. formats is a flag set, so a filter that allows both accepts either.
        VFrameFormats format = ((frame.Get<uint>("ID") & 0x80000000) != 0) ? VFrameFormats.kExtended : VFrameFormats.kStandard;
        // frame.Parent is the network that holds the frame.
        return IsOnChannel(frame.Parent, channel) && (formats & format) != 0 && (showSymbolsWithoutTxNode || item["TxNode"] != null);
    }

    private bool IsAccepted(IFrameOrPDUFilter filter, VNativeItem frame)
    {
        // A null filter accepts every frame.
        return filter == null || IsAccepted(frame, filter.Channel, filter.FrameFormats, filter.ShowSymbolsWithoutTxNode);
    }

    /// <summary>
    /// The signal filter adds the signal type and the receiving node. Its data type, like the network filter's
    /// protocol and format and the environment variable filter's settings, has only its "all" value here.
    /// </summary>
    private bool IsAccepted(ISignalFilter filter, VNativeItem signal)
    {
        if (filter == null)
            return true;
        // A receiving node counts only if it is in the same network as the signal's frame
        // (signal.Parent.Parent) and receives that signal; a null or unrecognised RxNode sets no
        // restriction.
        VNativeItem rxNode = DataOf(filter.RxNode);
        return IsAccepted(signal, filter.Channel, filter.FrameFormats, filter.ShowSymbolsWithoutTxNode) &&
            (filter.SignalType == VSymbolType.kNone || filter.SignalType == signal.SymbolType) &&
            (rxNode == null || (rxNode.Parent == signal.Parent.Parent && IsInDirection(rxNode, signal, VTransmitDir.kRx, false)));
    }

    private IEnumerable<VNativeItem> FramesOf(object parent, VBusType busType, IFrameOrPDUFilter filter)
    {
        VNativeItem data = DataOf(parent);
        IEnumerable<VNativeItem> frames;
        // A null parent means every frame on every network of the bus type. A parent that is not a
        // network or node, or is on another bus, gives nothing. For a node, the frames of its
        // network are kept by the filter's direction, defaulting to the frames the node sends.
        if (parent == null)
            frames = Networks(busType).SelectMany(n => ChildrenOf(n, VSymbolType.kFrame));
        else if (data == null || !IsBus(data, busType))
            return Enumerable.Empty<VNativeItem>();
        else if (data.SymbolType == VSymbolType.kNetwork)
            frames = ChildrenOf(data, VSymbolType.kFrame);
        else if (data.SymbolType == VSymbolType.kNode)
            frames = ChildrenOf(data.Parent, VSymbolType.kFrame).Where(f => IsInDirection(data, f, (filter != null) ? filter.TransmitDir : VTransmitDir.kNotSet, true));
        else
            return Enumerable.Empty<VNativeItem>();
        // The filter's channel, format and sending-node settings apply to every branch.
        return frames.Where(f => IsAccepted(filter, f));
    }

    private IList<INetworkItem> GetNetworkSymbolsInternal(INetworkFilter filter, VBusType busType)
    {
        // Networks of the bus type, narrowed to the filter's channel when a filter is given.
        return Networks(busType).Where(n => filter == null || IsOnChannel(n, filter.Channel)).Select(n => (INetworkItem)new VNetworkItem(n)).ToList();
    }

    private IList<INodeItem> GetNodeSymbolsInternal(INodeFilter filter, IEnvVarItem parent)
    {
        VNativeItem data = DataOf(parent);
        // The environment variable's AccessNodes names pick the nodes of its network; a null or
        // unrecognised parent gives an empty list.
        IList<string> names = (data != null) ? data.Get<List<string>>("AccessNodes") : null;
        if (names == null)
            return new List<INodeItem>();
        // The channel check tests the environment variable's network, so a filter keeps either all
        // the named nodes or none.
        return ChildrenOf(data.Parent, VSymbolType.kNode).Where(n => names.Contains(n.Get<string>("Name")) && (filter == null || IsOnChannel(data.Parent, filter.Channel)))
            .Select(n => (INodeItem)new VNodeItem(n)).ToList();
    }

    private IList<INodeItem> GetNodeSymbolsInternal(INodeFilter filter, INetworkItem parent, VBusType busType)
    {
        // A given parent contributes its single network when it unwraps and is on the bus type;
        // otherwise it contributes nothing.
        IEnumerable<VNativeItem> networks = (parent == null) ? Networks(busType) : new[] { DataOf(parent) }.Where(n => n != null && IsBus(n, busType));
        return networks.Where(n => filter == null || IsOnChannel(n, filter.Channel)).SelectMany(n => ChildrenOf(n, VSymbolType.kNode)).Select(n => (INodeItem)new VNodeItem(n)).ToList();
    }

    private IList<IFrameOrPDUItem> GetFrameOrPDUSymbolsInternal(IFrameOrPDUFilter filter, INodeItem parent, VBusType busType)
    {
        // This overload and the two below it differ only in the parent, which FramesOf resolves;
        // null stands for all networks.
        return FramesOf(parent, busType, filter).Select(f => (IFrameOrPDUItem)new VFrameItem(f)).ToList();
    }

    private IList<IFrameOrPDUItem> GetFrameOrPDUSymbolsInternal(IFrameOrPDUFilter filter, INetworkItem parent, VBusType busType)
    {
        return FramesOf(parent, busType, filter).Select(f => (IFrameOrPDUItem)new VFrameItem(f)).ToList();
    }

    private IList<IFrameOrPDUItem> GetFrameOrPDUSymbolsInternal(IFrameOrPDUFilter filter, VBusType busType)
    {
        return FramesOf(null, busType, filter).Select(f => (IFrameOrPDUItem)new VFrameItem(f)).ToList();
    }

    /// <summary>
    /// Frames below a frame (frame containers) are not in the database files read here.
    /// </summary>
    private IList<IFrameItem> GetFrameSymbolsInternal(IFrameOrPDUFilter filter, IFrameItem parent, VBusType busType)
    {
        return new List<IFrameItem>();
    }

    private IList<IFrameItem> GetFrameSymbolsInternal(IFrameOrPDUFilter filter, INodeItem parent, VBusType busType)
    {
        // The same frames as the frame-or-PDU queries, wrapped as IFrameItem.
        return FramesOf(parent, busType, filter).Select(f => (IFrameItem)new VFrameItem(f)).ToList();
    }

    private IList<IFrameItem> GetFrameSymbolsInternal(IFrameOrPDUFilter filter, INetworkItem parent, VBusType busType)
    {
        return FramesOf(parent, busType, filter).Select(f => (IFrameItem)new VFrameItem(f)).ToList();
    }

    /// <summary>
    /// The database files read here hold no PDUs, so the PDU queries give empty lists.
    /// </summary>
    private IList<IPDUItem> GetPDUSymbolsInternal(IFrameOrPDUFilter filter, object parent, VBusType busType)
    {
        return FramesOf(parent, busType, filter).SelectMany(f => ChildrenOf(f, VSymbolType.kPDU)).Select(p => (IPDUItem)new VPDUItem(p)).ToList();
    }

    private IList<ISignalItem> GetSignalSymbolsInternal(ISignalFilter filter, INodeItem parent, VBusType busType)
    {
        VNativeItem node = DataOf(parent);
        if (node == null || !IsBus(node, busType))
            return new List<ISignalItem>();
        // Every signal in every frame of the node's network is checked; when no direction is set,
        // signals the node sends and signals it receives both pass.
        return ChildrenOf(node.Parent, VSymbolType.kFrame).SelectMany(f => f.Children)
            .Where(s => IsInDirection(node, s, (filter != null) ? filter.TransmitDir : VTransmitDir.kNotSet, false) && IsAccepted(filter, s))
            .Select(s => (ISignalItem)new VSignalItem(s)).ToList();
    }

    private IList<ISignalItem> GetSignalSymbolsInternal(ISignalFilter filter, IFrameOrPDUItem parent, VBusType busType)
    {
        VNativeItem frame = DataOf(parent);
        if (frame == null || !IsBus(frame, busType))
            return new List<ISignalItem>();
        // Only the frame's own signals, each passed through the signal filter.
        return ChildrenOf(frame, VSymbolType.kSignal).Where(s => IsAccepted(filter, s)).Select(s => (ISignalItem)new VSignalItem(s)).ToList();
    }

    private IList<ISignalItem> GetSignalSymbolsInternal(ISignalFilter filter, VBusType busType)
    {
        // Frames are not pre-filtered (the filter passed is null) because IsAccepted applies the
        // same frame checks to each signal through its parent.
        return FramesOf(null, busType, null).SelectMany(f => ChildrenOf(f, VSymbolType.kSignal)).Where(s => IsAccepted(filter, s)).Select(s => (ISignalItem)new VSignalItem(s)).ToList();
    }

    public virtual IList<IPDUItem> GetPDUSymbols(IFrameOrPDUFilter filter, IPDUGroupItem parent)
    {
        // The group's direct PDU children; a null or unrecognised parent yields an empty list.
        return ChildrenOf(DataOf(parent), VSymbolType.kPDU).Select(p => (IPDUItem)new VPDUItem(p)).ToList();
    }

    public virtual IList<IPDUGroupItem> GetPDUGroupSymbols(IPDUGroupFilter filter, INetworkItem parent)
    {
        // Direct PDU groups below a network; the next overload looks one level below a group
        // instead.
        return ChildrenOf(DataOf(parent), VSymbolType.kPDUGroup).Select(p => (IPDUGroupItem)new VPDUGroupItem(p)).ToList();
    }

    public virtual IList<IPDUGroupItem> GetPDUGroupSymbols(IPDUGroupFilter filter, IPDUGroupItem parent)
    {
        return ChildrenOf(DataOf(parent), VSymbolType.kPDUGroup).Select(p => (IPDUGroupItem)new VPDUGroupItem(p)).ToList();
    }

    /// <summary>
    /// The database files read here are CAN databases: they hold no FlexRay frames or PDUs.
    /// </summary>
    public virtual IList<IFlexRayFrameItem> GetFlexRayFrameSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        // kFlexRay keeps only FlexRay networks, whatever the parent.
        return FramesOf(parent, VBusType.kFlexRay, filter).Select(f => (IFlexRayFrameItem)new VFlexRayFrameItem(f)).ToList();
    }

    public virtual IList<IFlexRayFrameItem> GetFlexRayFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        return FramesOf(parent, VBusType.kFlexRay, filter).Select(f => (IFlexRayFrameItem)new VFlexRayFrameItem(f)).ToList();
    }

    public virtual IList<IFlexRayPDUItem> GetFlexRayPDUSymbols(IFrameOrPDUFilter filter, IFlexRayFrameItem parent)
    {
        // The PDUs directly below the given FlexRay frame.
        return ChildrenOf(DataOf(parent), VSymbolType.kPDU).Select(p => (IFlexRayPDUItem)new VFlexRayPDUItem(p)).ToList();
    }

    public virtual IList<IFlexRayPDUItem> GetFlexRayPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent)
    {
        return FramesOf(parent, VBusType.kFlexRay, filter).SelectMany(f => ChildrenOf(f, VSymbolType.kPDU)).Select(p => (IFlexRayPDUItem)new VFlexRayPDUItem(p)).ToList();
    }

    public virtual IList<IFlexRayPDUItem> GetFlexRayPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent)
    {
        return FramesOf(parent, VBusType.kFlexRay, filter).SelectMany(f => ChildrenOf(f, VSymbolType.kPDU)).Select(p => (IFlexRayPDUItem)new VFlexRayPDUItem(p)).ToList();
    }

    ////
    // Environment and system variables
    ////

    public virtual IList<IEnvVarItem> GetEnvVarSymbols(IEnvVarFilter filter)
    {
        // Environment variables of every network, on any bus.
        return Networks(VBusType.kNotSet).SelectMany(n => ChildrenOf(n, VSymbolType.kEnvVar)).Select(e => (IEnvVarItem)new VEnvVarItem(e)).ToList();
    }

    public virtual IList<IEnvVarItem> GetEnvVarSymbols(IEnvVarFilter filter, INetworkItem parent)
    {
        // Only the given network's own variables; a null parent yields an empty list rather than
        // all of them.
        return ChildrenOf(DataOf(parent), VSymbolType.kEnvVar).Select(e => (IEnvVarItem)new VEnvVarItem(e)).ToList();
    }

    public virtual bool IsEnvVarItemVisible(JaldaNex.SymbolSelectionItem item, IEnvVarFilter filter)
    {
        if (item == null)
            throw new ArgumentNullException("item");
        // A variable matches by name against either the record's EnvVarName or its FullName.
        return Networks(VBusType.kNotSet).SelectMany(n => ChildrenOf(n, VSymbolType.kEnvVar)).Any(e => e.Get<string>("Name") == item.EnvVarName || e.Get<string>("Name") == item.FullName);
    }

    private IEnumerable<VNativeItem> SysVarNamespacesOf(ISysVarNamespaceItem parent)
    {
        // A null parent stands for the top level, the configurator's namespaces; otherwise only
        // the direct child namespaces are returned.
        return (parent == null) ? mSysVarConfigurator.Namespaces : ChildrenOf(DataOf(parent), VSymbolType.kSysVarNamespace);
    }

    private static IEnumerable<VNativeItem> Descendants(VNativeItem item)
    {
        // Pre-order: each child is yielded before its own descendants, and the item itself is not.
        // Example: A holding B (which holds C) and D yields B, C, D.
        foreach (VNativeItem child in item.Children)
        {
            yield return child;
            foreach (VNativeItem descendant in Descendants(child))
                yield return descendant;
        }
    }

    private static bool AcceptNamespace(ISysVarNamespaceFilter filter, VNativeItem item)
    {
        string name = (filter != null) ? filter.Namespace : null;
        // A filter without a namespace accepts everything.
        if (string.IsNullOrEmpty(name))
            return true;
        string fullName = item.Get<string>("FullyQualifiedName");
        // Namespaces at or below the filter's name pass, and so do its ancestors, so the tree can
        // still be opened down to it. Example: with "A::B", both "A::B::C" and "A" pass, and "X"
        // does not.
        return fullName.StartsWith(name, StringComparison.Ordinal) || name.StartsWith(fullName + "::", StringComparison.Ordinal);
    }

    private static bool AcceptSysVar(ISysVarFilter filter, VNativeItem item)
    {
        string name = (filter != null) ? filter.Namespace : null;
        // Tests the variable's Namespace property: with "A::B", a variable in "A::B::C" passes and
        // one in "A" does not.
        return string.IsNullOrEmpty(name) || item.Get<string>("Namespace").StartsWith(name, StringComparison.Ordinal);
    }

    public virtual IList<ISysVarNamespaceItem> GetSysVarNamespaceSymbols(ISysVarNamespaceFilter filter, ISysVarNamespaceItem parent)
    {
        // Direct namespaces only, each through AcceptNamespace.
        return SysVarNamespacesOf(parent).Where(n => AcceptNamespace(filter, n)).Select(n => (ISysVarNamespaceItem)new VSysVarNamespaceItem(n)).ToList();
    }

    public virtual IList<ISysVarNamespaceItem> GetAllSysVarNamespaceSymbols(ISysVarNamespaceFilter filter, ISysVarNamespaceItem parent)
    {
        IEnumerable<VNativeItem> tops = SysVarNamespacesOf(parent);
        // The top namespaces come first, then all their descendants, which are filtered to
        // namespaces since variables sit in the same tree.
        return tops.Concat(tops.SelectMany(Descendants)).Where(n => n.SymbolType == VSymbolType.kSysVarNamespace && AcceptNamespace(filter, n))
            .Select(n => (ISysVarNamespaceItem)new VSysVarNamespaceItem(n)).ToList();
    }

    public virtual IList<ISysVarItem> GetSysVarSymbols(ISysVarFilter filter, ISysVarNamespaceItem parent)
    {
        // Unlike the namespace query, a null parent here yields an empty list rather than the top
        // level.
        return ChildrenOf(DataOf(parent), VSymbolType.kSysVar).Where(v => AcceptSysVar(filter, v)).Select(v => (ISysVarItem)new VSysVarItem(v)).ToList();
    }

    public virtual IList<ISysVarItem> GetAllSysVarSymbols(ISysVarFilter filter, ISysVarNamespaceItem parent)
    {
        VNativeItem data = DataOf(parent);
        // Without a parent, the whole tree under every top namespace is searched.
        IEnumerable<VNativeItem> items = (data != null) ? Descendants(data) : mSysVarConfigurator.Namespaces.SelectMany(Descendants);
        return items.Where(v => v.SymbolType == VSymbolType.kSysVar && AcceptSysVar(filter, v)).Select(v => (ISysVarItem)new VSysVarItem(v)).ToList();
    }

    /// <summary>
    /// Struct and array members of a variable are not defined by the definition files read here.
    /// </summary>
    public virtual IList<ISysVarItem> GetSysVarSymbols(ISysVarFilter filter, ISysVarItem parent)
    {
        // Direct child variables only.
        return ChildrenOf(DataOf(parent), VSymbolType.kSysVar).Select(v => (ISysVarItem)new VSysVarItem(v)).ToList();
    }

    public virtual IList<ISysVarItem> GetAllSysVarSymbols(ISysVarFilter filter, ISysVarItem parent)
    {
        VNativeItem data = DataOf(parent);
        // Every descendant, at any depth.
        return (data == null) ? new List<ISysVarItem>() : Descendants(data).Select(v => (ISysVarItem)new VSysVarItem(v)).ToList();
    }

    public virtual IList<ISysVarItem> GetSysVarSymbols(ISysVarFilter filter, ISysVarInterfaceItem parent)
    {
        return new List<ISysVarItem>();
    }

    /// <summary>
    /// System variable interfaces are not defined by the definition files read here.
    /// </summary>
    public virtual IList<ISysVarInterfaceItem> GetSysVarInterfaceSymbols(ISysVarInterfaceFilter filter, ISysVarNamespaceItem parent)
    {
        return new List<ISysVarInterfaceItem>();
    }

    public virtual IList<ISysVarInterfaceItem> GetSysVarInterfaceSymbols(ISysVarInterfaceFilter filter, ISysVarInterfaceItem parent)
    {
        return new List<ISysVarInterfaceItem>();
    }

    public virtual IList<ISysVarInterfaceItem> GetAllSysVarInterfaceSymbols(ISysVarInterfaceFilter filter, ISysVarNamespaceItem parent)
    {
        return new List<ISysVarInterfaceItem>();
    }

    public virtual IList<ISysVarInterfaceItem> GetAllSysVarInterfaceSymbols(ISysVarInterfaceFilter filter, ISysVarInterfaceItem parent)
    {
        return new List<ISysVarInterfaceItem>();
    }

    public virtual bool HasAnySysVarChildren(ISysVarNamespaceItem item, ISysVarFilter filter)
    {
        VNativeItem data = DataOf(item);
        // Stops at the first accepted variable at any depth.
        return data != null && Descendants(data).Any(v => v.SymbolType == VSymbolType.kSysVar && AcceptSysVar(filter, v));
    }

    public virtual bool HasAnySysVarChildren(ISysVarItem item, ISysVarFilter filter)
    {
        VNativeItem data = DataOf(item);
        // Any direct child counts.
        return data != null && data.Children.Count > 0;
    }

    public virtual bool IsSysVarItemVisible(JaldaNex.SymbolSelectionItem item, ISysVarFilter filter)
    {
        if (item == null)
            throw new ArgumentNullException("item");
        // The full name has to match exactly, and the filter's namespace must also accept the
        // variable.
        return mSysVarConfigurator.Namespaces.SelectMany(Descendants)
            .Any(v => v.SymbolType == VSymbolType.kSysVar && v.Get<string>("FullyQualifiedName") == item.FullName && AcceptSysVar(filter, v));
    }

    ////
    // Diagnostic descriptions: the description reader is a host engine that is not here (see
    // VCANdelaConfigurator), so no description is loaded and these queries give empty lists.
    ////

    public virtual IList<ICANdelaECUItem> GetCANdelaECUSymbols(ICANdelaECUFilter filter)
    {
        // Each call returns a new list, so a caller may change it without affecting later results.
        return new List<ICANdelaECUItem>();
    }

    public virtual IList<ICANdelaECUVariantItem> GetCANdelaECUVariantSymbols(ICANdelaECUVariantFilter filter)
    {
        return new List<ICANdelaECUVariantItem>();
    }

    public virtual IList<ICANdelaClassItem> GetCANdelaClassSymbols(ICANdelaClassFilter filter, ICANdelaECUVariantItem parent)
    {
        return new List<ICANdelaClassItem>();
    }

    public virtual IList<ICANdelaClassItem> GetCANdelaClassSymbols(ICANdelaClassFilter filter, ICANdelaECUItem parent)
    {
        return new List<ICANdelaClassItem>();
    }

    public virtual IList<ICANdelaServiceItem> GetCANdelaServiceSymbols(ICANdelaServiceFilter filter, ICANdelaClassItem parent)
    {
        return new List<ICANdelaServiceItem>();
    }

    public virtual IList<ICANdelaPrimitiveItem> GetCANdelaPrimitiveSymbols(ICANdelaPrimitiveFilter filter, ICANdelaServiceItem parent)
    {
        return new List<ICANdelaPrimitiveItem>();
    }

    public virtual IList<ICANdelaParameterItem> GetCANdelaParameterSymbols(ICANdelaParameterFilter filter, ICANdelaParameterItem parent)
    {
        return new List<ICANdelaParameterItem>();
    }

    public virtual IList<ICANdelaParameterItem> GetCANdelaParameterSymbols(ICANdelaParameterFilter filter, ICANdelaDTCDataItem parent)
    {
        return new List<ICANdelaParameterItem>();
    }

    public virtual IList<ICANdelaParameterItem> GetCANdelaParameterSymbols(ICANdelaParameterFilter filter, ICANdelaPrimitiveItem parent)
    {
        return new List<ICANdelaParameterItem>();
    }

    public virtual IList<ICANdelaParameterItem> GetAllCANdelaParametersRecursive(ICANdelaParameterFilter filter, ICANdelaPrimitiveItem parent)
    {
        return new List<ICANdelaParameterItem>();
    }

    public virtual IList<ICANdelaDTCItem> GetCANdelaDTCSymbols(ICANdelaDTCFilter filter, ICANdelaECUVariantItem parent)
    {
        return new List<ICANdelaDTCItem>();
    }

    public virtual IList<ICANdelaDTCItem> GetCANdelaDTCSymbols(ICANdelaDTCFilter filter, ICANdelaECUItem parent)
    {
        return new List<ICANdelaDTCItem>();
    }

    public virtual IList<ICANdelaEnvDataItem> GetCANdelaEnvDataSymbols(ICANdelaEnvDataFilter filter, ICANdelaDTCItem parent)
    {
        return new List<ICANdelaEnvDataItem>();
    }

    public virtual IList<ICANdelaDTCDataItem> GetCANdelaDTCDataSymbols(ICANdelaDTCDataFilter filter, ICANdelaEnvDataItem parent)
    {
        return new List<ICANdelaDTCDataItem>();
    }

    public virtual IList<ICANdelaDTCParameterItem> GetCANdelaDTCParameters(ICANdelaDTCParameterFilter filter, ICANdelaDTCItem dtc)
    {
        return new List<ICANdelaDTCParameterItem>();
    }

    public virtual IList<ICANdelaDTCParameterItem> GetCANdelaDTCParameterSymbols(ICANdelaDTCParameterFilter filter, ICANdelaDTCParameterItem parent)
    {
        return new List<ICANdelaDTCParameterItem>();
    }

    ////
    // Parameters, control variables and waveforms: the parameter server is a host engine that is not
    // here (see VParameterServerConfigurator), so these queries give empty lists.
    ////

    public virtual IList<IParameterItem> GetParameterSymbols(IParameterFilter filter, IParameterStructItem parent)
    {
        return new List<IParameterItem>();
    }

    public virtual IList<IParameterItem> GetParameterSymbols(IParameterFilter filter, IParameterNamespaceItem parent)
    {
        return new List<IParameterItem>();
    }

    public virtual IList<IParameterItem> GetAllParameterSymbols(IParameterFilter filter, IParameterNamespaceItem parent)
    {
        return new List<IParameterItem>();
    }

    public virtual IList<IParameterListItem> GetParameterListSymbols(IParameterListFilter filter, IParameterStructListItem parent)
    {
        return new List<IParameterListItem>();
    }

    public virtual IList<IParameterListItem> GetParameterListSymbols(IParameterListFilter filter, IParameterNamespaceItem parent)
    {
        return new List<IParameterListItem>();
    }

    public virtual IList<IParameterListItem> GetAllParameterListSymbols(IParameterListFilter filter, IParameterNamespaceItem parent)
    {
        return new List<IParameterListItem>();
    }

    public virtual IList<IParameterStructItem> GetParameterStructSymbols(IParameterStructFilter filter, IParameterNamespaceItem parent)
    {
        return new List<IParameterStructItem>();
    }

    public virtual IList<IParameterStructItem> GetAllParameterStructSymbols(IParameterStructFilter filter, IParameterNamespaceItem parent)
    {
        return new List<IParameterStructItem>();
    }

    public virtual IList<IParameterStructListItem> GetParameterStructListSymbols(IParameterStructListFilter filter, IParameterNamespaceItem parent)
    {
        return new List<IParameterStructListItem>();
    }

    public virtual IList<IParameterStructListItem> GetAllParameterStructListSymbols(IParameterStructListFilter filter, IParameterNamespaceItem parent)
    {
        return new List<IParameterStructListItem>();
    }

    public virtual IList<IParameterNamespaceItem> GetParameterNamespaceSymbols(IParameterNamespaceFilter filter, IParameterNamespaceItem parent)
    {
        return new List<IParameterNamespaceItem>();
    }

    public virtual IList<IParameterNamespaceItem> GetAllParameterNamespaceSymbols(IParameterNamespaceFilter filter, IParameterNamespaceItem parent)
    {
        return new List<IParameterNamespaceItem>();
    }

    public virtual IList<ISymbolItem> GetAllParameterCommonSymbols(IParameterCommonFilter filter, IParameterNamespaceItem parent)
    {
        return new List<ISymbolItem>();
    }

    public virtual IList<IControlVariableItem> GetControlVariableSymbols(IControlVariableFilter filter, IControlVariableNamespaceItem parent)
    {
        return new List<IControlVariableItem>();
    }

    public virtual IList<IControlVariableItem> GetAllControlVariableSymbols(IControlVariableFilter filter, IControlVariableNamespaceItem parent)
    {
        return new List<IControlVariableItem>();
    }

    public virtual IList<IControlVariableNamespaceItem> GetControlVariableNamespaceSymbols(IControlVariableNamespaceFilter filter, IControlVariableNamespaceItem parent)
    {
        return new List<IControlVariableNamespaceItem>();
    }

    public virtual IList<IControlVariableNamespaceItem> GetAllControlVariableNamespaceSymbols(IControlVariableNamespaceFilter filter, IControlVariableNamespaceItem parent)
    {
        return new List<IControlVariableNamespaceItem>();
    }

    public virtual IList<IWaveformItem> GetWaveformSymbols(IWaveformFilter filter, IWaveformNamespaceItem parent)
    {
        return new List<IWaveformItem>();
    }

    public virtual IList<IWaveformItem> GetAllWaveformSymbols(IWaveformFilter filter, IWaveformNamespaceItem parent)
    {
        return new List<IWaveformItem>();
    }

    public virtual IList<IWaveformNamespaceItem> GetWaveformNamespaceSymbols(IWaveformNamespaceFilter filter, IWaveformNamespaceItem parent)
    {
        return new List<IWaveformNamespaceItem>();
    }

    public virtual IList<IWaveformNamespaceItem> GetAllWaveformNamespaceSymbols(IWaveformNamespaceFilter filter, IWaveformNamespaceItem parent)
    {
        return new List<IWaveformNamespaceItem>();
    }

    ////
    // Ethernet services: the database files read here define no services, so these queries give
    // empty lists.
    ////

    public virtual IList<IServiceItem> GetEthernetServiceSymbols(IServiceFilter filter, INodeItem parent)
    {
        return new List<IServiceItem>();
    }

    public virtual IList<IServiceEventItem> GetEthernetServiceEventSymbols(IServiceEventFilter filter, IServiceItem parent)
    {
        return new List<IServiceEventItem>();
    }

    public virtual IList<IServiceFieldItem> GetEthernetServiceFieldSymbols(IServiceFieldFilter filter, IServiceItem parent)
    {
        return new List<IServiceFieldItem>();
    }

    public virtual IList<IEthernetPDUItem> GetEthernetServiceIPDUSymbols(IFrameOrPDUFilter filter, IServiceItem parent)
    {
        return new List<IEthernetPDUItem>();
    }

    public virtual IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceParameterItem parent)
    {
        return new List<IServiceParameterItem>();
    }

    public virtual IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceFieldItem parent, VServiceFieldType fieldType)
    {
        return new List<IServiceParameterItem>();
    }

    public virtual IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceEventItem parent)
    {
        return new List<IServiceParameterItem>();
    }

    public virtual IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceItem parent)
    {
        return new List<IServiceParameterItem>();
    }

    ////
    // Physical networks and predefined symbols, from their configurators
    ////

    public virtual IList<IPhysicalNetworkItem> GetPhysicalNetworkSymbols(IPhysicalNetworkFilter filter)
    {
        // One item for each physical network the configurator holds.
        return mPhysicalNetworkConfigurator.PhysicalNetworks.Select(n => (IPhysicalNetworkItem)new VPhysicalNetworkItem(n)).ToList();
    }

    private static IEnumerable<VNativeItem> OfParent(IEnumerable<VNativeItem> items, IFrameOrPDUItem parent)
    {
        // Items belong to a frame or PDU when their Parent text equals the parent's Name; a null
        // parent keeps them all.
        return (parent == null) ? items : items.Where(i => i.Get<string>("Parent") == parent.Name);
    }

    public virtual IList<IPredefinedSignalItem> GetPredefinedPDUSignalSymbols(IPredefinedSymbolFilter filter, IFrameOrPDUItem parent)
    {
        // PDU signals and frame signals come from separate configurator lists.
        return OfParent(mPredefinedSymbolConfigurator.PredefinedPDUSignals, parent).Select(i => (IPredefinedSignalItem)new VPredefinedSignalItem(i)).ToList();
    }

    public virtual IList<IPredefinedSignalItem> GetPredefinedFrameSignalSymbols(IPredefinedSymbolFilter filter, IFrameOrPDUItem parent)
    {
        return OfParent(mPredefinedSymbolConfigurator.PredefinedFrameSignals, parent).Select(i => (IPredefinedSignalItem)new VPredefinedSignalItem(i)).ToList();
    }

    public virtual IList<IPredefinedEventItem> GetPredefinedEventSymbols(IPredefinedSymbolFilter filter)
    {
        // Events and bus statistic signals take no parent.
        return mPredefinedSymbolConfigurator.PredefinedEvents.Select(i => (IPredefinedEventItem)new VPredefinedEventItem(i)).ToList();
    }

    public virtual IList<IBusStatisticSignalItem> GetBusStatisticSignalSymbols(IPredefinedSymbolFilter filter)
    {
        return mPredefinedSymbolConfigurator.BusStatisticSignals.Select(i => (IBusStatisticSignalItem)new VBusStatisticSignalItem(i)).ToList();
    }

    ////
    // Function Bus value entities of a port or an end point
    ////

    /// <summary>
    /// The top value entities of a port or an end point, by the kind of its communication object; with recursive
    /// set their children come first, as in the other value entity walks.
    /// </summary>
    private IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbolsInternal(
        IFunctionBusValueEntityFilter filter
      , ISymbolItem parent
      , bool recursive)
    {
        // The filter must be the VFunctionBusValueEntityFilter implementation, since its Accept
        // decides what is kept; any other filter, or none, yields an empty list.
        List<IFunctionBusValueEntityItem> result = new List<IFunctionBusValueEntityItem>();
        VFunctionBusValueEntityFilter vFilter = filter as VFunctionBusValueEntityFilter;
        if (vFilter == null)
            return result;

        // The top entities are collected first and filtered below; a parent that is neither a port
        // nor an end point leaves this list empty.
        List<IFunctionBusValueEntityItem> elements = new List<IFunctionBusValueEntityItem>();
        VFunctionBusPortItem vPort = parent as VFunctionBusPortItem;
        VFunctionBusFunctionalEndPointItem vFep = parent as VFunctionBusFunctionalEndPointItem;
        if (vPort != null)
        {
            ZenraRo.FunctionBus.IPort port = vPort.GetFunctionBusPort();
            // A port without a communication object has no value entity.
            if (port == null || port.CommunicationObject == null)
                return result;
            switch (port.CommunicationObject.ObjectType)
            {
                case ZenraRo.FunctionBus.COType.Signal:
                    elements.Add(VSymbolAccessItemFactory.Create(port, VDisplayStyle.None, port.Path, VParameterDirections.None, VValueEntityType.EventPort));
                    break;
                case ZenraRo.FunctionBus.COType.PDU:
                    elements.Add(VSymbolAccessItemFactory.Create(port, VDisplayStyle.None, port.Path, VParameterDirections.None, VValueEntityType.PDUPort));
                    break;
                case ZenraRo.FunctionBus.COType.Function:
                    // A function port gives two entities: the call, with its In and InOut
                    // parameters, and the return, with its Out and InOut parameters.
                    elements.Add(VSymbolAccessItemFactory.Create(port, VDisplayStyle.None, port.Path, VParameterDirections.In | VParameterDirections.InOut, VValueEntityType.SynchronousInvocationPort));
                    elements.Add(VSymbolAccessItemFactory.Create(port, VDisplayStyle.None, port.Path, VParameterDirections.Out | VParameterDirections.InOut, VValueEntityType.SynchronousInvocationPortReturn));
                    break;
                default:
                    elements.Add(VSymbolAccessItemFactory.Create(port, VDisplayStyle.None, port.Path, VParameterDirections.None, VValueEntityType.None));
                    break;
            }
        }
        else if (vFep != null)
        {
            ZenraRo.FunctionBus.IFunctionalEndPoint fep = vFep.GetFunctionBusFunctionalEndPoint();
            // An end point without a communication object has no value entity.
            if (fep == null || fep.CommunicationObject == null)
                return result;
            // Each end point gives one entity; unlike ports, a field or service object has its own
            // kind here.
            switch (fep.CommunicationObject.ObjectType)
            {
                case ZenraRo.FunctionBus.COType.Signal:
                    elements.Add(VSymbolAccessItemFactory.Create(fep, VDisplayStyle.None, fep.Path, VValueEntityType.EventFEP));
                    break;
                case ZenraRo.FunctionBus.COType.PDU:
                    elements.Add(VSymbolAccessItemFactory.Create(fep, VDisplayStyle.None, fep.Path, VValueEntityType.PduFEP));
                    break;
                case ZenraRo.FunctionBus.COType.Field:
                    elements.Add(VSymbolAccessItemFactory.Create(fep, VDisplayStyle.None, fep.Path, VValueEntityType.FieldFEP));
                    break;
                case ZenraRo.FunctionBus.COType.Service:
                    elements.Add(VSymbolAccessItemFactory.Create(fep, VDisplayStyle.None, fep.Path, VValueEntityType.ServiceFEPState));
                    break;
                default:
                    elements.Add(VSymbolAccessItemFactory.Create(fep, VDisplayStyle.None, fep.Path, VValueEntityType.None));
                    break;
            }
        }

        foreach (IFunctionBusValueEntityItem vElement in elements)
        {
            if (recursive)
            {
                // The overload that takes the result list gathers the element's children into it
                // before the element itself is tested.
                GetFunctionBusValueEntitySymbolsInternal(result, vFilter, vElement, recursive);
            }
            if (vFilter.Accept(vElement))
            {
                result.Add(vElement);
            }
            else
            {
                // A rejected element never reaches the caller, so it is disposed here; the caller
                // owns the elements in the result.
                vElement.Dispose();
            }
        }
        return result;
    }

    ////
    // Translation into host selection items
    ////

    /// <summary>
    /// Translates an item into the host's selection record: Function Bus items by their own rules, value entities
    /// with their value entity kind, the other items by kind, with their bus and network.
    /// </summary>
    public virtual JaldaNex.SymbolSelectionItem Translate(ISymbolItem item)
    {
        // Null maps to null.
        if (item == null)
            return null;

        // The first matching interface wins, so an item that implements several is translated by
        // the earliest check.
        if (item is IFunctionBusSemanticDataTypeItem) return TranslateInternal((IFunctionBusSemanticDataTypeItem)item);
        if (item is IFunctionBusParticipantItem) return TranslateInternal((IFunctionBusParticipantItem)item);
        if (item is IFunctionBusPortItem) return TranslateInternal((IFunctionBusPortItem)item);
        if (item is IFunctionBusFunctionalEndPointItem) return TranslateInternal((IFunctionBusFunctionalEndPointItem)item);
        if (item is IFunctionBusParameterItem) return TranslateInternal((IFunctionBusParameterItem)item);
        if (item is IFunctionBusDataTypeItem) return TranslateInternal((IFunctionBusDataTypeItem)item);
        if (item is IFunctionBusCommunicationObjectItem) return TranslateInternal((IFunctionBusCommunicationObjectItem)item);
        if (item is IFunctionBusNamespaceItem) return TranslateInternal((IFunctionBusNamespaceItem)item);
        IFunctionBusValueEntityItem valueEntity = item as IFunctionBusValueEntityItem;
        if (valueEntity != null)
        {
            // End point value entities become FunctionalEndPoint records and all others become
            // Port records; none carries a bus type.
            JaldaNex.SymbolItemType vItemType = (valueEntity is IFunctionBusFunctionalEndPointValueEntityItem)
                ? JaldaNex.SymbolItemType.FunctionalEndPoint : JaldaNex.SymbolItemType.Port;
            return TranslateInternal(SymbolAccessHelpers.ToSymbolFBVEType(valueEntity.ValueEntityType), JaldaNex.BusType.None, vItemType, valueEntity.FullyQualifiedName);
        }

        JaldaNex.SymbolItemType itemType;
        switch (item.SymbolType)
        {
            // On the host side, frames are Message records.
            case VSymbolType.kNetwork: itemType = JaldaNex.SymbolItemType.Network; break;
            case VSymbolType.kNode: itemType = JaldaNex.SymbolItemType.Node; break;
            case VSymbolType.kFrame: itemType = JaldaNex.SymbolItemType.Message; break;
            case VSymbolType.kPDU: itemType = JaldaNex.SymbolItemType.PDU; break;
            case VSymbolType.kSignal: itemType = JaldaNex.SymbolItemType.Signal; break;
            case VSymbolType.kEnvVar: itemType = JaldaNex.SymbolItemType.EnvVar; break;
            case VSymbolType.kSysVar: itemType = JaldaNex.SymbolItemType.SysVar; break;
            case VSymbolType.kSysVarNamespace: itemType = JaldaNex.SymbolItemType.Namespace; break;
            default: itemType = JaldaNex.SymbolItemType.None; break;
        }
        JaldaNex.SymbolSelectionItem result = TranslateInternal(itemType, item.FullyQualifiedName);
        // Items without a VNativeItem, such as physical networks or predefined symbols, keep
        // whatever TranslateInternal set.
        VNativeItem data = DataOf(item);
        if (result != null && data != null)
        {
            result.BusType = ToHostBusType(data.Get<VBusType>("BusType"));
            // A missing network name becomes an empty string.
            result.NetworkName = data.Get<string>("NetworkName") ?? string.Empty;
            // Environment variables also carry their short name, which IsEnvVarItemVisible
            // compares.
            if (itemType == JaldaNex.SymbolItemType.EnvVar)
                result.EnvVarName = item.Name;
        }
        return result;
    }

    private static JaldaNex.BusType ToHostBusType(VBusType busType)
    {
        // kNotSet and every other type map to None.
        switch (busType)
        {
            case VBusType.kCAN: return JaldaNex.BusType.CAN;
            case VBusType.kLIN: return JaldaNex.BusType.LIN;
            case VBusType.kFlexRay: return JaldaNex.BusType.FlexRay;
            case VBusType.kEthernet: return JaldaNex.BusType.Ethernet;
            case VBusType.kA429: return JaldaNex.BusType.A429;
        }
        return JaldaNex.BusType.None;
    }
}
}
