/*
 * Declares a disposable query surface over a symbol database whose items form parent/child
 * hierarchies. The trees are bus networks, nodes, frames, PDUs and signals, plus system and
 * environment variables, CANdela diagnostics, parameters, control variables, waveforms, Ethernet
 * services and function-bus objects. A caller gets a filter from one of the Create*Filter
 * factories and passes it to a Get* query, optionally with a parent item returned by an earlier
 * query; each call yields an IList, so walking a tree is a chain of calls. Translate turns any
 * returned ISymbolItem into a SymbolSelectionItem, the type the two visibility checks accept.
 * Configurator properties, update suspension and change and close events round out the contract.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using JaldaNex;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// Extends IDisposable, so holders should dispose instances, for example with a using block,
    /// once queries and event subscriptions are finished.
    /// </summary>
    public interface ISymbolAccess : IDisposable
    {
        /// <summary>
        /// Takes an unsigned 32-bit language code; how the code maps to a language is not defined
        /// by this interface.
        /// </summary>
        void SetLanguage(UInt32 language);

        /// <summary>
        /// Read-only flag exposed next to the configurator properties; it is get-only, so callers
        /// can test it but not change it.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// The configurator properties expose one get-only object per area: COMdbLib, CANdela,
        /// system variables, parameter server, function bus, physical network and predefined
        /// symbols.
        /// </summary>
        ICOMdbLibConfigurator COMdbLibConfigurator { get; }
        ICANdelaConfigurator CANdelaConfigurator { get; }
        ISysVarConfigurator SysVarConfigurator { get; }
        IParameterServerConfigurator ParameterServerConfigurator { get; }
        IFunctionBusConfigurator FunctionBusConfigurator { get; }
        IPhysicalNetworkConfigurator PhysicalNetworkConfigurator { get; }
        IPredefinedSymbolConfigurator PredefinedSymbolConfigurator { get; }
        
        /// <summary>
        /// Gives access to helper operations grouped behind ISymbolAccessUtilities, separate from
        /// the query methods declared here.
        /// </summary>
        ISymbolAccessUtilities Utilities { get; }
        
        /// <summary>
        /// Returns an untyped IntPtr, so the receiver must already know what native structure it
        /// refers to. The signature does not say who releases it.
        /// </summary>
        IntPtr ConvertToNative();

        /// <summary>
        /// Network queries take only a filter and no parent, so networks are the roots of the bus
        /// hierarchy. Each bus type (CAN, LIN, FlexRay, MOST, Ethernet, A429, AFDX) has its own
        /// variant with the same shape, so code written for one can switch bus by calling a
        /// different method.
        /// </summary>
        IList<INetworkItem> GetNetworkSymbols(INetworkFilter filter);
        IList<INetworkItem> GetCANNetworkSymbols(INetworkFilter filter);
        IList<INetworkItem> GetLINNetworkSymbols(INetworkFilter filter);
        IList<INetworkItem> GetFlexRayNetworkSymbols(INetworkFilter filter);
        IList<INetworkItem> GetMOSTNetworkSymbols(INetworkFilter filter);
        IList<INetworkItem> GetEthernetNetworkSymbols(INetworkFilter filter);
        IList<INetworkItem> GetA429NetworkSymbols(INetworkFilter filter);
        IList<INetworkItem> GetAFDXNetworkSymbols(INetworkFilter filter);
        
        /// <summary>
        /// Node lookup under an environment-variable item, the one way in this interface to go from
        /// an env var to nodes.
        /// </summary>
        IList<INodeItem> GetNodeSymbols(INodeFilter filter, IEnvVarItem parent);
        /// <summary>
        /// The IEnvVarItem and INetworkItem overloads share a name, so a bare null parent is
        /// ambiguous at compile time unless one parent type derives from the other. Cast it, for
        /// example (INetworkItem)null, to pick the overload.
        /// </summary>
        IList<INodeItem> GetNodeSymbols(INodeFilter filter, INetworkItem parent);
        IList<INodeItem> GetCANNodeSymbols(INodeFilter filter, INetworkItem parent);
        IList<INodeItem> GetLINNodeSymbols(INodeFilter filter, INetworkItem parent);
        IList<INodeItem> GetFlexRayNodeSymbols(INodeFilter filter, INetworkItem parent);
        IList<INodeItem> GetMOSTNodeSymbols(INodeFilter filter, INetworkItem parent);
        IList<INodeItem> GetEthernetNodeSymbols(INodeFilter filter, INetworkItem parent);
        IList<INodeItem> GetA429NodeSymbols(INodeFilter filter, INetworkItem parent);
        IList<INodeItem> GetAFDXNodeSymbols(INodeFilter filter, INetworkItem parent);
        
        /// <summary>
        /// Frame-or-PDU queries come in three forms per bus: scoped by node, scoped by network, or
        /// with no parent. Items returned here are IFrameOrPDUItem, the parent type accepted by the
        /// signal and predefined-signal queries.
        /// </summary>
        IList<IFrameOrPDUItem> GetFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IFrameOrPDUItem> GetFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        /// <summary>
        /// Parentless form; it searches without a node or network scope.
        /// </summary>
        IList<IFrameOrPDUItem> GetFrameOrPDUSymbols(IFrameOrPDUFilter filter);
        IList<IFrameOrPDUItem> GetCANFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IFrameOrPDUItem> GetCANFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        IList<IFrameOrPDUItem> GetCANFrameOrPDUSymbols(IFrameOrPDUFilter filter);
        IList<IFrameOrPDUItem> GetLINFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IFrameOrPDUItem> GetLINFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        IList<IFrameOrPDUItem> GetLINFrameOrPDUSymbols(IFrameOrPDUFilter filter);
        IList<IFrameOrPDUItem> GetFlexRayFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IFrameOrPDUItem> GetFlexRayFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        IList<IFrameOrPDUItem> GetFlexRayFrameOrPDUSymbols(IFrameOrPDUFilter filter);
        IList<IFrameOrPDUItem> GetMOSTFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IFrameOrPDUItem> GetMOSTFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        IList<IFrameOrPDUItem> GetMOSTFrameOrPDUSymbols(IFrameOrPDUFilter filter);
        IList<IFrameOrPDUItem> GetEthernetFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IFrameOrPDUItem> GetEthernetFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        IList<IFrameOrPDUItem> GetEthernetFrameOrPDUSymbols(IFrameOrPDUFilter filter);
        IList<IFrameOrPDUItem> GetA429FrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IFrameOrPDUItem> GetA429FrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        IList<IFrameOrPDUItem> GetA429FrameOrPDUSymbols(IFrameOrPDUFilter filter);
        IList<IFrameOrPDUItem> GetAFDXFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IFrameOrPDUItem> GetAFDXFrameOrPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        IList<IFrameOrPDUItem> GetAFDXFrameOrPDUSymbols(IFrameOrPDUFilter filter);
        
        /// <summary>
        /// Frame queries reuse IFrameOrPDUFilter instead of a frame-specific filter, so one filter
        /// from CreateFrameOrPDUFilter can drive frame, PDU and frame-or-PDU queries alike. This
        /// overload takes a frame as parent, so frames can contain frames.
        /// </summary>
        IList<IFrameItem> GetFrameSymbols(IFrameOrPDUFilter filter, IFrameItem parent);
        IList<IFrameItem> GetFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IFrameItem> GetFrameSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        IList<IFrameItem> GetCANFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IFrameItem> GetCANFrameSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        /// <summary>
        /// Returns IFlexRayFrameItem instead of IFrameItem; these results can be passed directly to
        /// the GetFlexRayPDUSymbols overload that requires an IFlexRayFrameItem parent.
        /// </summary>
        IList<IFlexRayFrameItem> GetFlexRayFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IFlexRayFrameItem> GetFlexRayFrameSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        IList<IFrameItem> GetEthernetFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IFrameItem> GetEthernetFrameSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        IList<IFrameItem> GetAFDXFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IFrameItem> GetAFDXFrameSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        /// <summary>
        /// C2X frames are reachable only under another frame; no node or network overload exists
        /// for them.
        /// </summary>
        IList<IFrameItem> GetC2XFrameSymbols(IFrameOrPDUFilter filter, IFrameItem parent);
        
        /// <summary>
        /// PDUs can be listed under a PDU group, a frame, a node or a network. The group overload
        /// pairs with GetPDUGroupSymbols: for example, network, then group, then nested group, then
        /// the PDUs of that group.
        /// </summary>
        IList<IPDUItem> GetPDUSymbols(IFrameOrPDUFilter filter, IPDUGroupItem parent);
        IList<IPDUItem> GetPDUSymbols(IFrameOrPDUFilter filter, IFrameItem parent);
        IList<IPDUItem> GetPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IPDUItem> GetPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        /// <summary>
        /// CAN, Ethernet and AFDX PDU queries accept frame, node or network parents and return
        /// plain IPDUItem.
        /// </summary>
        IList<IPDUItem> GetCANPDUSymbols(IFrameOrPDUFilter filter, IFrameItem parent);
        IList<IPDUItem> GetCANPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IPDUItem> GetCANPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        /// <summary>
        /// Unlike the other buses, the FlexRay frame overload demands IFlexRayFrameItem and returns
        /// IFlexRayPDUItem. A plain IFrameItem from GetFrameSymbols fits only if the object also
        /// implements IFlexRayFrameItem.
        /// </summary>
        IList<IFlexRayPDUItem> GetFlexRayPDUSymbols(IFrameOrPDUFilter filter, IFlexRayFrameItem parent);
        IList<IFlexRayPDUItem> GetFlexRayPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IFlexRayPDUItem> GetFlexRayPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        IList<IPDUItem> GetEthernetPDUSymbols(IFrameOrPDUFilter filter, IFrameItem parent);
        IList<IPDUItem> GetEthernetPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IPDUItem> GetEthernetPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        IList<IPDUItem> GetAFDXPDUSymbols(IFrameOrPDUFilter filter, IFrameItem parent);
        IList<IPDUItem> GetAFDXPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IPDUItem> GetAFDXPDUSymbols(IFrameOrPDUFilter filter, INetworkItem parent);
        
        /// <summary>
        /// Groups nest: a group can be the parent of further groups, and the network overload gives
        /// the top level.
        /// </summary>
        IList<IPDUGroupItem> GetPDUGroupSymbols(IPDUGroupFilter filter, IPDUGroupItem parent);
        IList<IPDUGroupItem> GetPDUGroupSymbols(IPDUGroupFilter filter, INetworkItem parent);
        
        /// <summary>
        /// Signals hang under a node, a frame-or-PDU item, or nothing; the same three shapes repeat
        /// for every bus below.
        /// </summary>
        IList<ISignalItem> GetSignalSymbols(ISignalFilter filter, INodeItem parent);
        IList<ISignalItem> GetSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent);
        /// <summary>
        /// Parentless form, not tied to one node or frame-or-PDU item.
        /// </summary>
        IList<ISignalItem> GetSignalSymbols(ISignalFilter filter);
        IList<ISignalItem> GetCANSignalSymbols(ISignalFilter filter, INodeItem parent);
        IList<ISignalItem> GetCANSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent);
        IList<ISignalItem> GetCANSignalSymbols(ISignalFilter filter);
        IList<ISignalItem> GetLINSignalSymbols(ISignalFilter filter, INodeItem parent);
        IList<ISignalItem> GetLINSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent);
        IList<ISignalItem> GetLINSignalSymbols(ISignalFilter filter);
        IList<ISignalItem> GetFlexRaySignalSymbols(ISignalFilter filter, INodeItem parent);
        IList<ISignalItem> GetFlexRaySignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent);
        IList<ISignalItem> GetFlexRaySignalSymbols(ISignalFilter filter);
        IList<ISignalItem> GetMOSTSignalSymbols(ISignalFilter filter, INodeItem parent);
        IList<ISignalItem> GetMOSTSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent);
        IList<ISignalItem> GetMOSTSignalSymbols(ISignalFilter filter);
        IList<ISignalItem> GetEthernetSignalSymbols(ISignalFilter filter, INodeItem parent);
        IList<ISignalItem> GetEthernetSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent);
        IList<ISignalItem> GetEthernetSignalSymbols(ISignalFilter filter);
        IList<ISignalItem> GetA429SignalSymbols(ISignalFilter filter, INodeItem parent);
        IList<ISignalItem> GetA429SignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent);
        IList<ISignalItem> GetA429SignalSymbols(ISignalFilter filter);
        IList<ISignalItem> GetAFDXSignalSymbols(ISignalFilter filter, INodeItem parent);
        IList<ISignalItem> GetAFDXSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent);
        IList<ISignalItem> GetAFDXSignalSymbols(ISignalFilter filter);
        
        /// <summary>
        /// Environment variables are listed per network or without a parent; the resulting
        /// IEnvVarItem can then be used as the parent of GetNodeSymbols.
        /// </summary>
        IList<IEnvVarItem> GetEnvVarSymbols(IEnvVarFilter filter, INetworkItem parent);
        IList<IEnvVarItem> GetEnvVarSymbols(IEnvVarFilter filter);
        
        /// <summary>
        /// System variables form three levels: namespaces nest in namespaces, interfaces sit under
        /// namespaces or other interfaces, and variables sit under variables, interfaces or
        /// namespaces. Each level has its own filter type.
        /// </summary>
        IList<ISysVarNamespaceItem> GetSysVarNamespaceSymbols(ISysVarNamespaceFilter filter, ISysVarNamespaceItem parent);
        IList<ISysVarInterfaceItem> GetSysVarInterfaceSymbols(ISysVarInterfaceFilter filter, ISysVarInterfaceItem parent);
        IList<ISysVarInterfaceItem> GetSysVarInterfaceSymbols(ISysVarInterfaceFilter filter, ISysVarNamespaceItem parent);
        IList<ISysVarItem> GetSysVarSymbols(ISysVarFilter filter, ISysVarItem parent);
        IList<ISysVarItem> GetSysVarSymbols(ISysVarFilter filter, ISysVarInterfaceItem parent);
        IList<ISysVarItem> GetSysVarSymbols(ISysVarFilter filter, ISysVarNamespaceItem parent);
        /// <summary>
        /// The GetAll* methods take the same filter and parent types as the plain queries above
        /// them, so the method name alone decides which one runs; compare results when switching
        /// between them.
        /// </summary>
        IList<ISysVarNamespaceItem> GetAllSysVarNamespaceSymbols(ISysVarNamespaceFilter filter, ISysVarNamespaceItem parent);
        IList<ISysVarInterfaceItem> GetAllSysVarInterfaceSymbols(ISysVarInterfaceFilter filter, ISysVarInterfaceItem parent);
        IList<ISysVarInterfaceItem> GetAllSysVarInterfaceSymbols(ISysVarInterfaceFilter filter, ISysVarNamespaceItem parent);
        IList<ISysVarItem> GetAllSysVarSymbols(ISysVarFilter filter, ISysVarItem parent);
        IList<ISysVarItem> GetAllSysVarSymbols(ISysVarFilter filter, ISysVarNamespaceItem parent);

        /// <summary>
        /// Answers only yes or no, using the same ISysVarFilter type as the list queries. A caller
        /// can ask whether an item or namespace has matching children without handling a returned
        /// list.
        /// </summary>
        bool HasAnySysVarChildren(ISysVarItem item, ISysVarFilter filter);
        bool HasAnySysVarChildren(ISysVarNamespaceItem item, ISysVarFilter filter);

        /// <summary>
        /// Returns icons beside the symbol data; the list carries no link saying which item each
        /// icon belongs to.
        /// </summary>
        IList<Icon> GetAdditionalIcons();

        /// <summary>
        /// Takes a SymbolSelectionItem, not an ISysVarItem, so a query result must first pass
        /// through Translate before this check can use it.
        /// </summary>
        bool IsSysVarItemVisible(SymbolSelectionItem item, ISysVarFilter filter);

        /// <summary>
        /// Same pattern as the system-variable check: translate the item first, then test it
        /// against an IEnvVarFilter.
        /// </summary>
        bool IsEnvVarItemVisible(SymbolSelectionItem item, IEnvVarFilter filter);

        /// <summary>
        /// ECU and ECU-variant queries take no parent and are the roots of the diagnostic tree.
        /// Below them run classes, then services, then primitives, then parameters, each step
        /// taking the item returned by the step before.
        /// </summary>
        IList<ICANdelaECUItem> GetCANdelaECUSymbols(ICANdelaECUFilter filter);
        IList<ICANdelaECUVariantItem> GetCANdelaECUVariantSymbols(ICANdelaECUVariantFilter filter);
        IList<ICANdelaClassItem> GetCANdelaClassSymbols(ICANdelaClassFilter filter, ICANdelaECUVariantItem parent);
        IList<ICANdelaClassItem> GetCANdelaClassSymbols(ICANdelaClassFilter filter, ICANdelaECUItem parent);
        IList<ICANdelaServiceItem> GetCANdelaServiceSymbols(ICANdelaServiceFilter filter, ICANdelaClassItem parent);
        IList<ICANdelaPrimitiveItem> GetCANdelaPrimitiveSymbols(ICANdelaPrimitiveFilter filter, ICANdelaServiceItem parent);
        /// <summary>
        /// Parameters can nest in parameters, and can also be reached from DTC data or from a
        /// primitive, so three parent types share this name.
        /// </summary>
        IList<ICANdelaParameterItem> GetCANdelaParameterSymbols(ICANdelaParameterFilter filter, ICANdelaParameterItem parent);
        IList<ICANdelaParameterItem> GetCANdelaParameterSymbols(ICANdelaParameterFilter filter, ICANdelaDTCDataItem parent);
        IList<ICANdelaParameterItem> GetCANdelaParameterSymbols(ICANdelaParameterFilter filter, ICANdelaPrimitiveItem parent);
        /// <summary>
        /// Collects parameters starting from a primitive; this name, unlike the other CANdela
        /// queries, says recursive, and it takes only a primitive parent.
        /// </summary>
        IList<ICANdelaParameterItem> GetAllCANdelaParametersRecursive(ICANdelaParameterFilter filter, ICANdelaPrimitiveItem parent);
        /// <summary>
        /// DTC chain: DTCs under an ECU or variant, environment data under a DTC, DTC data under
        /// environment data, and parameters under DTC data through the ICANdelaDTCDataItem overload
        /// of GetCANdelaParameterSymbols.
        /// </summary>
        IList<ICANdelaDTCItem> GetCANdelaDTCSymbols(ICANdelaDTCFilter filter, ICANdelaECUVariantItem parent);
        IList<ICANdelaDTCItem> GetCANdelaDTCSymbols(ICANdelaDTCFilter filter, ICANdelaECUItem parent);
        IList<ICANdelaEnvDataItem> GetCANdelaEnvDataSymbols(ICANdelaEnvDataFilter filter, ICANdelaDTCItem parent);
        IList<ICANdelaDTCDataItem> GetCANdelaDTCDataSymbols(ICANdelaDTCDataFilter filter, ICANdelaEnvDataItem parent);
        /// <summary>
        /// Starts DTC parameter lookup from a DTC; the following method then descends from one DTC
        /// parameter to its nested ones.
        /// </summary>
        IList<ICANdelaDTCParameterItem> GetCANdelaDTCParameters(ICANdelaDTCParameterFilter filter, ICANdelaDTCItem dtc);
        IList<ICANdelaDTCParameterItem> GetCANdelaDTCParameterSymbols(ICANdelaDTCParameterFilter filter, ICANdelaDTCParameterItem parent);
        
        /// <summary>
        /// Parameter-server items come in parameters, lists, structs and struct lists, each under a
        /// namespace. Parameters can also sit under a struct, and lists under a struct list.
        /// </summary>
        IList<IParameterItem> GetParameterSymbols(IParameterFilter filter, IParameterStructItem parent);
        IList<IParameterItem> GetParameterSymbols(IParameterFilter filter, IParameterNamespaceItem parent);
        IList<IParameterItem> GetAllParameterSymbols(IParameterFilter filter, IParameterNamespaceItem parent);
        IList<IParameterListItem> GetParameterListSymbols(IParameterListFilter filter, IParameterStructListItem parent);
        IList<IParameterListItem> GetParameterListSymbols(IParameterListFilter filter, IParameterNamespaceItem parent);
        IList<IParameterListItem> GetAllParameterListSymbols(IParameterListFilter filter, IParameterNamespaceItem parent);
        IList<IParameterStructItem> GetParameterStructSymbols(IParameterStructFilter filter, IParameterNamespaceItem parent);
        IList<IParameterStructItem> GetAllParameterStructSymbols(IParameterStructFilter filter, IParameterNamespaceItem parent);
        IList<IParameterStructListItem> GetParameterStructListSymbols(IParameterStructListFilter filter, IParameterNamespaceItem parent);
        IList<IParameterStructListItem> GetAllParameterStructListSymbols(IParameterStructListFilter filter, IParameterNamespaceItem parent);
        IList<IParameterNamespaceItem> GetParameterNamespaceSymbols(IParameterNamespaceFilter filter, IParameterNamespaceItem parent);
        IList<IParameterNamespaceItem> GetAllParameterNamespaceSymbols(IParameterNamespaceFilter filter, IParameterNamespaceItem parent);
        /// <summary>
        /// Returns the base ISymbolItem, so a single list can mix parameter kinds. Callers must
        /// type-test each element, for example with is or as, before using kind-specific members.
        /// </summary>
        IList<ISymbolItem> GetAllParameterCommonSymbols(IParameterCommonFilter filter, IParameterNamespaceItem parent);

        /// <summary>
        /// Control variables follow the namespace pattern: variables and sub-namespaces under a
        /// namespace, each with a plain and a GetAll form.
        /// </summary>
        IList<IControlVariableItem> GetControlVariableSymbols(IControlVariableFilter filter, IControlVariableNamespaceItem parent);
        IList<IControlVariableItem> GetAllControlVariableSymbols(IControlVariableFilter filter, IControlVariableNamespaceItem parent);
        IList<IControlVariableNamespaceItem> GetControlVariableNamespaceSymbols(IControlVariableNamespaceFilter filter, IControlVariableNamespaceItem parent);
        IList<IControlVariableNamespaceItem> GetAllControlVariableNamespaceSymbols(IControlVariableNamespaceFilter filter, IControlVariableNamespaceItem parent);

        /// <summary>
        /// Waveforms repeat the control-variable layout with their own item and filter types.
        /// </summary>
        IList<IWaveformItem> GetWaveformSymbols(IWaveformFilter filter, IWaveformNamespaceItem parent);
        IList<IWaveformItem> GetAllWaveformSymbols(IWaveformFilter filter, IWaveformNamespaceItem parent);
        IList<IWaveformNamespaceItem> GetWaveformNamespaceSymbols(IWaveformNamespaceFilter filter, IWaveformNamespaceItem parent);
        IList<IWaveformNamespaceItem> GetAllWaveformNamespaceSymbols(IWaveformNamespaceFilter filter, IWaveformNamespaceItem parent);

        /// <summary>
        /// Physical networks take only a filter, so they are listed without any parent.
        /// </summary>
        IList<IPhysicalNetworkItem> GetPhysicalNetworkSymbols(IPhysicalNetworkFilter filter);
        /// <summary>
        /// Both predefined-signal queries take an IFrameOrPDUItem parent; the method name, not the
        /// argument type, chooses PDU or frame signals. All four predefined queries share one
        /// IPredefinedSymbolFilter type.
        /// </summary>
        IList<IPredefinedSignalItem> GetPredefinedPDUSignalSymbols(IPredefinedSymbolFilter filter, IFrameOrPDUItem parent);
        IList<IPredefinedSignalItem> GetPredefinedFrameSignalSymbols(IPredefinedSymbolFilter filter, IFrameOrPDUItem parent);
        IList<IPredefinedEventItem> GetPredefinedEventSymbols(IPredefinedSymbolFilter filter);
        IList<IBusStatisticSignalItem> GetBusStatisticSignalSymbols(IPredefinedSymbolFilter filter);

        /// <summary>
        /// Ethernet services start under a node. Each service then yields events, fields, IPDUs and
        /// parameters, and parameters can contain parameters.
        /// </summary>
        IList<IServiceItem> GetEthernetServiceSymbols(IServiceFilter filter, INodeItem parent);
        IList<IServiceEventItem> GetEthernetServiceEventSymbols(IServiceEventFilter filter, IServiceItem parent);
        IList<IServiceFieldItem> GetEthernetServiceFieldSymbols(IServiceFieldFilter filter, IServiceItem parent);
        /// <summary>
        /// Service IPDUs use the general IFrameOrPDUFilter but return the Ethernet-specific
        /// IEthernetPDUItem.
        /// </summary>
        IList<IEthernetPDUItem> GetEthernetServiceIPDUSymbols(IFrameOrPDUFilter filter, IServiceItem parent);
        IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceParameterItem parent);
        /// <summary>
        /// The only query with a third argument: the VServiceFieldType value narrows which part of
        /// the field's parameters is listed, so the same field can yield different lists for
        /// different values.
        /// </summary>
        IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceFieldItem parent, VServiceFieldType fieldType);
        IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceEventItem parent);
        IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceItem parent);

        /// <summary>
        /// Function-bus namespaces nest. The Recursive variant takes the same arguments as the
        /// plain one, and only the name separates them.
        /// </summary>
        IList<IFunctionBusNamespaceItem> GetFunctionBusNamespaceSymbols(IFunctionBusNamespaceFilter filter, IFunctionBusNamespaceItem parent);
        IList<IFunctionBusNamespaceItem> GetFunctionBusNamespaceSymbolsRecursive(IFunctionBusNamespaceFilter filter, IFunctionBusNamespaceItem parent);
        /// <summary>
        /// Communication objects can be listed under a participant, another communication object or
        /// a namespace; the Recursive form accepts only a namespace parent.
        /// </summary>
        IList<IFunctionBusCommunicationObjectItem> GetFunctionBusCommunicationObjectSymbols(IFunctionBusCommunicationObjectFilter filter, IFunctionBusParticipantItem parent);
        IList<IFunctionBusCommunicationObjectItem> GetFunctionBusCommunicationObjectSymbols(IFunctionBusCommunicationObjectFilter filter, IFunctionBusCommunicationObjectItem parent);
        IList<IFunctionBusCommunicationObjectItem> GetFunctionBusCommunicationObjectSymbols(IFunctionBusCommunicationObjectFilter filter, IFunctionBusNamespaceItem parent);
        IList<IFunctionBusCommunicationObjectItem> GetFunctionBusCommunicationObjectSymbolsRecursive(IFunctionBusCommunicationObjectFilter filter, IFunctionBusNamespaceItem parent);
        /// <summary>
        /// Mapped communication objects hang under a communication object or under another mapped
        /// object.
        /// </summary>
        IList<IFunctionBusMappedCommunicationObjectItem> GetFunctionBusMappedCommunicationObjectSymbols(IFunctionBusMappedCommunicationObjectFilter filter, IFunctionBusMappedCommunicationObjectItem parent);
        IList<IFunctionBusMappedCommunicationObjectItem> GetFunctionBusMappedCommunicationObjectSymbols(IFunctionBusMappedCommunicationObjectFilter filter, IFunctionBusCommunicationObjectItem parent);
        /// <summary>
        /// Data types, parameters and semantic data types reference each other in a cycle of parent
        /// types: a data type lists parameters, a parameter lists semantic types, and a semantic
        /// type lists data types again. A walk that follows every link may therefore revisit items.
        /// </summary>
        IList<IFunctionBusDataTypeItem> GetFunctionBusDataTypeSymbols(IFunctionBusDataTypeFilter filter, IFunctionBusSemanticDataTypeItem parent);
        IList<IFunctionBusDataTypeItem> GetFunctionBusDataTypeSymbols(IFunctionBusDataTypeFilter filter, IFunctionBusFunctionalEndPointItem parent);
        IList<IFunctionBusDataTypeItem> GetFunctionBusDataTypeSymbols(IFunctionBusDataTypeFilter filter, IFunctionBusCommunicationObjectItem parent);
        IList<IFunctionBusDataTypeItem> GetFunctionBusDataTypeSymbols(IFunctionBusDataTypeFilter filter, IFunctionBusNamespaceItem parent);
        IList<IFunctionBusParameterItem> GetFunctionBusParameterSymbols(IFunctionBusParameterFilter filter, IFunctionBusDataTypeItem parent);
        IList<IFunctionBusSemanticDataTypeItem> GetFunctionBusSemanticDataTypeSymbols(IFunctionBusSemanticDataTypeFilter filter, IFunctionBusDataTypeItem parent);
        IList<IFunctionBusSemanticDataTypeItem> GetFunctionBusSemanticDataTypeSymbols(IFunctionBusSemanticDataTypeFilter filter, IFunctionBusParameterItem parent);
        /// <summary>
        /// End points, ports and participants can each be reached from several parents;
        /// participants also have a parentless form as the roots of this tree.
        /// </summary>
        IList<IFunctionBusFunctionalEndPointItem> GetFunctionBusFunctionalEndPointSymbols(IFunctionBusFunctionalEndPointFilter filter, IFunctionBusParticipantItem parent);
        IList<IFunctionBusFunctionalEndPointItem> GetFunctionBusFunctionalEndPointSymbols(IFunctionBusFunctionalEndPointFilter filter, IFunctionBusCommunicationObjectItem parent);
        IList<IFunctionBusPortItem> GetFunctionBusPortSymbols(IFunctionBusPortFilter filter, IFunctionBusParticipantItem parent);
        IList<IFunctionBusPortItem> GetFunctionBusPortSymbols(IFunctionBusPortFilter filter, IFunctionBusPortItem parent);
        IList<IFunctionBusPortItem> GetFunctionBusPortSymbols(IFunctionBusPortFilter filter, IFunctionBusCommunicationObjectItem parent);
        IList<IFunctionBusParticipantItem> GetFunctionBusParticipantSymbols(IFunctionBusParticipantFilter filter, IFunctionBusParticipantItem parent);
        IList<IFunctionBusParticipantItem> GetFunctionBusParticipantSymbols(IFunctionBusParticipantFilter filter, IFunctionBusNamespaceItem parent);
        IList<IFunctionBusParticipantItem> GetFunctionBusParticipantSymbols(IFunctionBusParticipantFilter filter);
        /// <summary>
        /// Value entities nest under other value entities, ports or functional end points; the
        /// Recursive forms start only from a port or an end point.
        /// </summary>
        IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbols(IFunctionBusValueEntityFilter filter, IFunctionBusValueEntityItem parent);
        IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbols(IFunctionBusValueEntityFilter filter, IFunctionBusPortItem parent);
        IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbols(IFunctionBusValueEntityFilter filter, IFunctionBusFunctionalEndPointItem parent);
        IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbolsRecursive(IFunctionBusValueEntityFilter filter, IFunctionBusPortItem parent);
        IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbolsRecursive(IFunctionBusValueEntityFilter filter, IFunctionBusFunctionalEndPointItem parent);

        /// <summary>
        /// Converts any returned symbol item into the SymbolSelectionItem form, which
        /// IsSysVarItemVisible and IsEnvVarItemVisible require.
        /// </summary>
        SymbolSelectionItem Translate(ISymbolItem item);

        /// <summary>
        /// One factory per filter type. Every query's filter parameter matches exactly one factory
        /// by type, so the factory to call follows from the query's signature.
        /// </summary>
        INetworkFilter CreateNetworkFilter();
        INodeFilter CreateNodeFilter();
        IFrameOrPDUFilter CreateFrameOrPDUFilter();
        IPDUGroupFilter CreatePDUGroupFilter();
        ISignalFilter CreateSignalFilter();
        IEnvVarFilter CreateEnvVarFilter();
        ISysVarFilter CreateSysVarFilter();
        ISysVarNamespaceFilter CreateSysVarNamespaceFilter();
        ISysVarInterfaceFilter CreateSysVarInterfaceFilter();
        ICANdelaECUFilter CreateCANdelaECUFilter();
        ICANdelaECUVariantFilter CreateCANdelaECUVariantFilter();
        ICANdelaClassFilter CreateCANdelaClassFilter();
        ICANdelaServiceFilter CreateCANdelaServiceFilter();
        ICANdelaPrimitiveFilter CreateCANdelaPrimitiveFilter();
        ICANdelaParameterFilter CreateCANdelaParameterFilter();
        ICANdelaDTCFilter CreateCANdelaDTCFilter();
        ICANdelaEnvDataFilter CreateCANdelaEnvDataFilter();
        ICANdelaDTCDataFilter CreateCANdelaDTCDataFilter();
        ICANdelaDTCParameterFilter CreateCANdelaDTCParameterFilter();
        IParameterFilter CreateParameterFilter();
        IParameterListFilter CreateParameterListFilter();
        IParameterStructFilter CreateParameterStructFilter();
        IParameterStructListFilter CreateParameterStructListFilter();
        IParameterNamespaceFilter CreateParameterNamespaceFilter();
        IParameterCommonFilter CreateParameterCommonFilter();
        IControlVariableFilter CreateControlVariableFilter();
        IControlVariableNamespaceFilter CreateControlVariableNamespaceFilter();
        IWaveformFilter CreateWaveformFilter();
        IWaveformNamespaceFilter CreateWaveformNamespaceFilter();
        IPhysicalNetworkFilter CreatePhysicalNetworkFilter();
        IPredefinedSymbolFilter CreatePredefinedSymbolFilter();
        IServiceFilter CreateServiceFilter();
        IServiceEventFilter CreateServiceEventFilter();
        IServiceFieldFilter CreateServiceFieldFilter();
        IServiceParameterFilter CreateServiceParameterFilter();
        IFunctionBusNamespaceFilter CreateFunctionBusNamespaceFilter();
        IFunctionBusCommunicationObjectFilter CreateFunctionBusCommunicationObjectFilter();
        IFunctionBusMappedCommunicationObjectFilter CreateFunctionBusMappedCommunicationObjectFilter();
        IFunctionBusDataTypeFilter CreateFunctionBusDataTypeFilter();
        IFunctionBusParameterFilter CreateFunctionBusParameterFilter();
        IFunctionBusSemanticDataTypeFilter CreateFunctionBusSemanticDataTypeFilter();
        IFunctionBusFunctionalEndPointFilter CreateFunctionBusFunctionalEndPointFilter();
        IFunctionBusPortFilter CreateFunctionBusPortFilter();
        IFunctionBusParticipantFilter CreateFunctionBusParticipantFilter();
        IFunctionBusValueEntityFilter CreateFunctionBusValueEntityFilter();


        /// <summary>
        /// Raised with DataSourcesChangedEventArgs. Because the instance holds its subscribers
        /// through this event, handlers should be removed before the subscriber is dropped, or it
        /// stays reachable.
        /// </summary>
        event EventHandler<DataSourcesChangedEventArgs> DataSourcesChanged;
        /// <summary>
        /// Plain non-generic System.EventHandler, so handlers receive bare EventArgs with no
        /// close-specific data.
        /// </summary>
        event System.EventHandler Closed;

        /// <summary>
        /// Declared alongside two ResumeUpdate overloads.
        /// </summary>
        void SuspendUpdate();
        /// <summary>
        /// Overload that takes a bool performUpdate, letting the caller pass a choice that the
        /// parameterless form below does not expose.
        /// </summary>
        void ResumeUpdate(bool performUpdate);
        /// <summary>
        /// Parameterless form; which performUpdate behaviour it corresponds to is not set by this
        /// declaration.
        /// </summary>
        void ResumeUpdate();
    }
}
