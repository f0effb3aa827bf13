/*
 * Builds the function-bus communication model from AUTOSAR Ethernet descriptions. For each group
 * of same-named clusters it creates services from socket-address service instances. It then
 * creates service PDUs with signal fields, layout and timing, NM PDUs, events and fields from
 * sender-receiver mappings, and methods from client-server mappings. BuildFBModelFromCommunication
 * runs these steps in a fixed order because each one consumes earlier output: services supply
 * routing groups, PDU mapping yields the system signals the event step must skip, and all the
 * identifier maps feed the SOME/IP binding mapper at the end of each cluster group. PDU
 * definitions, timings and event signals are looked up before being created, so repeated
 * triggerings, channels and clusters reuse model elements.
 */
using GenTool_CsDataServerDomAsr4.Iface;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.AUTOSARImporter.Common;
using ZenraRo.FunctionBus.AUTOSARImporter.Interface;
using ZenraRo.FunctionBus.Persistency.Helpers;
using Vector.VTT.AnalysisModel.Asr4.Extensions;

namespace ZenraRo.FunctionBus.AUTOSARImporter.COM
{
    using ZenraRo.FunctionBus.Editing;
    internal class FBModelMapperCommunication : FBModelMapperCommunicationBase
    {
        /// <summary>
        /// Read-only view of the map from each AUTOSAR system signal to the function-bus objects
        /// created for it. These are PDUs, semantic signals, event signals, fields and service
        /// functions. The map is cleared at the start of every BuildFBModelFromCommunication call,
        /// so it only reflects the latest build.
        /// </summary>
        internal Dictionary<ISystemSignal, List<ICommunicationObject>> AddedCOsBasedOnArSystemSignal
        {
            get { return mAddedCOsBasedOnArSystemSignal; }
        }

        private readonly Dictionary<ISystemSignal, List<ICommunicationObject>> mAddedCOsBasedOnArSystemSignal = new Dictionary<ISystemSignal, List<ICommunicationObject>>();
        /// <summary>
        /// Recreated per build once active channels exist. MapServiceWithRoutingGroups fills it
        /// with each service FEP and the service instance it came from, and the whole map is handed
        /// to the SOME/IP binding mapper for every cluster group.
        /// </summary>
        private Dictionary<IFunctionalEndPoint, IAbstractServiceInstance> mFEPtoDsServiceMapping;
        private Dictionary<ICompuMethod, IEncodings> mCompuMethodToEncodingsMapping;
        /// <summary>
        /// Remembers each client-server operation already turned into a service function, together
        /// with its service. Because it is cleared only at the start of a build, a method met again
        /// in a later cluster group links its signals to the existing function instead of creating
        /// a second one.
        /// </summary>
        private readonly List<Tuple<IClientServerOperation, IService, IFunction>> mMapMethodCache = new List<Tuple<IClientServerOperation, IService, IFunction>>();
        private readonly Dictionary<IService, Tuple<int, int>> mServiceCache = new Dictionary<IService, Tuple<int, int>>();
        /// <summary>
        /// Used only by MergeServiceNames to test whether a merged service name is a valid C#
        /// identifier.
        /// </summary>
        private CodeDomProvider mCsharpCodeDomProvider = CodeDomProvider.CreateProvider("C#");
        /// <summary>
        /// Built once from all AUTOSAR models passed to the constructor. It later supplies
        /// data-definition properties, base-type information and system-signal init values when
        /// signal fields, event signals and semantic signals are typed.
        /// </summary>
        private readonly ComSpecCache mCOMSpecCache;

        //#####################

        public FBModelMapperCommunication(IFunctionBusLibrary fbLibrary, FBModelFactory modelFactory, FBDataTypeConverter dataTypeConverter, List<IAUTOSAR> asrModels, Interface.ImportResult result)
            : base(fbLibrary, modelFactory, dataTypeConverter, asrModels, result)
        {
            mCOMSpecCache = new ComSpecCache(asrModels);
        }

        /// <summary>
        /// Records that a function-bus object was created for a system signal. A null signal or
        /// object is ignored, which lets callers pass an unresolved return signal without checking.
        /// Duplicates are not filtered, so the same object can appear twice in one signal's list.
        /// </summary>
        private void AddCObasedOnArSystemSignal(ISystemSignal sysSig, ICommunicationObject co)
        {
            if (sysSig == null || co == null)
            {
                return;
            }

            // The first object for a signal creates the list and later ones append to it. For
            // example, a system signal carried in a PDU and also mapped to an event ends up with
            // both objects in its list.
            if (mAddedCOsBasedOnArSystemSignal.ContainsKey(sysSig))
            {
                mAddedCOsBasedOnArSystemSignal[sysSig].Add(co);
            }
            else
            {
                mAddedCOsBasedOnArSystemSignal.Add(sysSig, new List<ICommunicationObject> { co });
            }
        }

        //#####################
        // M a p p i n g
        //#####################

        internal void BuildFBModelFromCommunication(INamespace nsDataTypes, INamespace nsDataObjects, ILibraryPart part, ImportParameters importParams)
        {
            // Per-build state is reset before InitImportObjectsAndNamespaces runs. A second import
            // therefore does not inherit signal mappings or cached methods from the first one.
            mAddedCOsBasedOnArSystemSignal.Clear();

            mMapMethodCache.Clear();
            mServiceCache.Clear();

            var activeChannelsOfClusters = InitImportObjectsAndNamespaces(nsDataTypes, nsDataObjects, part, importParams);

            // Without an active channel there is nothing to map. The FEP map stays untouched in
            // that case and the SOME/IP mapper is never created.
            if (activeChannelsOfClusters.Count == 0)
            {
                return;
            }

            mFEPtoDsServiceMapping = new Dictionary<IFunctionalEndPoint, IAbstractServiceInstance>();
            mCompuMethodToEncodingsMapping = new Dictionary<ICompuMethod, IEncodings>();

            // These mapping lists are collected once from all models, not per cluster.
            // Sender-receiver signal and signal-group mappings are combined into one list because
            // MapEventsAndFields treats both kinds alike.
            var sigToPduMappings = ModelUtils.GetSenderReceiverToSignalMappingsDistinctBySignals(mAsrModels);
            var sigGroupToPduMappings = ModelUtils.GetSenderReceiverToSignalGroupMappings(mAsrModels);
            var dataPrototypeMappings = new List<IDataMapping>();
            dataPrototypeMappings.AddRange(sigToPduMappings);
            dataPrototypeMappings.AddRange(sigGroupToPduMappings);
            var methodMappings = ModelUtils.GetClientServerToSignalMappings(mAsrModels);

            // map SomeIp Binding context
            var fbSomeIpBindingMapper = new FBModelMapperSomeIpBinding(mFBLibrary, mModelFactory, mAsrModels);
            // The global SOME/IP context is mapped once, before any cluster. The cluster-specific
            // binding at the end of each loop pass runs after it.
            fbSomeIpBindingMapper.MapSomeIpBindingGlobalContext(part);

            // Clusters without a key are dropped, and clusters sharing a short name are handled as
            // one group. Their channels are pooled, so a channel name occurring in two same-named
            // clusters yields one set of namespaces and services.
            foreach (var clusterGroup in activeChannelsOfClusters.Where(x => x.Key != null).GroupBy(x => x.Key.ShortName))
            {
                var clusters = clusterGroup.Select(x => x.Key);
                var channelsFromClustersWithSameName = clusterGroup.SelectMany(x => x.Value);

                var nsClusterObjects = nsDataObjects;
                var nsClusterTypes = nsDataTypes;
                // Separate "<cluster>_Objects" and "<cluster>_Types" namespaces are made only when
                // more than one cluster was selected for import. With a single cluster everything
                // goes straight into the given namespaces.
                if (importParams.Clusters.Count > 1)
                {
                    nsClusterObjects = mModelFactory.CreateOrGetNamespace(clusters.First().ShortName + "_Objects", nsClusterObjects);
                    nsClusterTypes = mModelFactory.CreateOrGetNamespace(clusters.First().ShortName + "_Types", nsClusterTypes);
                }
                // Channel namespaces are created up front, one pair per channel name.
                // MapServicesWithRoutingGroups and MapNMPDUsWithSignals later find them by name in
                // the cluster namespaces and rely on them existing.
                foreach (var channelGroup in channelsFromClustersWithSameName.GroupBy(x => x.ShortName))
                {
                    mModelFactory.CreateOrGetNamespace(channelGroup.First().ShortName + "_Objects", nsClusterObjects);
                    mModelFactory.CreateOrGetNamespace(channelGroup.First().ShortName + "_Types", nsClusterTypes);
                }

                // map sc pdus and signals on socket connection ipdu identifier level
                var socketConnectionIPduIdentifiers = ModelUtils.GetSocketConnectionIPduIdentifiers(channelsFromClustersWithSameName);
                Dictionary<ISystemSignal, List<ISoAdRoutingGroup>> sysSigToRoutingGroupsMapping;
                Dictionary<ISystemSignal, ISocketConnectionIpduIdentifier> sysSigTofirstScPduIDMapping;
                // Both out maps are derived from the socket connection identifiers of this cluster
                // group. The first gives each system signal its routing groups, which are used to
                // match signals to services. The second gives the first identifier carrying the
                // signal, which MapMethods attaches to functions.
                ModelUtils.GetSystemSignalMappings(socketConnectionIPduIdentifiers.Keys,
                                                    out sysSigToRoutingGroupsMapping,
                                                    out sysSigTofirstScPduIDMapping);

                // Services must be mapped first because every later step picks its services by
                // intersecting routing groups with the keys of this map.
                var serviceToRoutingGroupsMapping = MapServicesWithRoutingGroups(channelsFromClustersWithSameName, nsClusterObjects, nsClusterTypes, importParams.ImportUnboundAEPs);
                if (importParams.CreateDummyServiceFEPs)
                {
                    // Dummy FEPs are only completed for the services created in this cluster
                    // group, which are the first tuple items of the map keys.
                    CompleteServiceFEPs(serviceToRoutingGroupsMapping.Keys.Select(t => t.Item1));
                }

                // Only the short names of PDU types marked for import are kept.
                // MapServicePDUsWithSignals compares PDU type names against this list.
                var pduTypesToImport = new List<string>();
                foreach (var pduTypeInfo in importParams.PDUTypes)
                {
                    if (pduTypeInfo.EnabledForImport)
                    {
                        pduTypesToImport.Add(pduTypeInfo.ShortName);
                    }
                }
                // Returns, per service, the system signals already carried as PDU fields, and
                // fills the map from each created PDU to its socket connection identifiers. Both
                // results are needed below, the first by MapEventsAndFields and the second by the
                // SOME/IP mapper.
                var sysSigsOfScPdus = MapServicePDUsWithSignals(part, nsClusterObjects, socketConnectionIPduIdentifiers, serviceToRoutingGroupsMapping, pduTypesToImport, RootNsTimings, importParams.AlwaysCreateSemanticSignals, out Dictionary<IPDU, List<ISocketConnectionIpduIdentifier>> scPduIDToFbPduMapping);
                var nmPduTypeName = ModelUtils.GetPduTypeName(ReferrableType.E_NM_PDU);
                var nmPduTypeInfo = importParams.PDUTypes.Find(t => t.ShortName == nmPduTypeName);
                var nmPduTriggerings = new Dictionary<string, Dictionary<IPDU, List<IPduTriggering>>>();
                List<IFunctionalEndPoint> nmPduDummyFEPs;
                // NM PDUs are mapped only when the NM PDU type is present in the import parameters
                // and enabled. Otherwise an empty dummy FEP list and an empty triggering map are
                // passed on.
                if (nmPduTypeInfo != null && nmPduTypeInfo.EnabledForImport)
                {
                    nmPduTriggerings = MapNMPDUsWithSignals(part, channelsFromClustersWithSameName, nsClusterObjects, nsClusterTypes, importParams.AlwaysCreateSemanticSignals, out nmPduDummyFEPs);
                }
                else
                {
                    nmPduDummyFEPs = new List<IFunctionalEndPoint>();
                }
                // The system signals already mapped to PDU fields are passed in so that events are
                // created only for signals not carried by a service PDU.
                var sysSigsOfServiceEvents = MapEventsAndFields(sysSigToRoutingGroupsMapping, serviceToRoutingGroupsMapping, dataPrototypeMappings, sysSigsOfScPdus, importParams.MapServiceSignalsAlsoToFields);
                var functionToScPduIDMapping = MapMethods(sysSigToRoutingGroupsMapping, sysSigTofirstScPduIDMapping, serviceToRoutingGroupsMapping, methodMappings, importParams);

                // Receives everything produced for this cluster group plus the shared
                // FEP-to-service-instance map, so it must run after all the mapping steps above.
                fbSomeIpBindingMapper.MapSomeIpBindingClusterContext(clusters,
                    channelsFromClustersWithSameName,
                    serviceToRoutingGroupsMapping,
                    sysSigToRoutingGroupsMapping,
                    sysSigTofirstScPduIDMapping,
                    sysSigsOfServiceEvents,
                    functionToScPduIDMapping,
                    scPduIDToFbPduMapping,
                    mFEPtoDsServiceMapping,
                    nmPduTriggerings,
                    nmPduDummyFEPs,
                    importParams.SdAepPort,
                    importParams.ImportUnboundAEPs);
            }
        }

        //#####################
        // S c p d u
        //#####################

        private Dictionary<IService, List<ISystemSignal>> MapServicePDUsWithSignals(ILibraryPart part, INamespace nsRootObjects, Dictionary<ISocketConnectionIpduIdentifier, IPhysicalChannel> socketConnectionIPduIdentifiers, Dictionary<Tuple<IService, List<IAbstractServiceInstance>>, List<ISoAdRoutingGroup>> serviceToRoutingGroupMapping, List<string> pduTypesToImport, INamespace nsTimings, bool alwaysCreateSemanticSignals, out Dictionary<IPDU, List<ISocketConnectionIpduIdentifier>> scPduIDToFbPduMapping)
        {
            // Each created service PDU is mapped to every socket connection identifier that
            // carries it. The SOME/IP binding mapper consumes this map afterwards.
            scPduIDToFbPduMapping = new Dictionary<IPDU, List<ISocketConnectionIpduIdentifier>>();

            // 1. create IPDUs and signal mappings:
            var servicePdus = new Dictionary<IService, List<IPdu>>();
            // Collects, across all PDUs handled in this call, the field each ISignal occupies in
            // each PDU. CreatePduSignalCOs uses it at the end to attach init values and build
            // semantic signals.
            var mapIsigToPduField = new Dictionary<IISignal, Dictionary<IPDU, IDataTypeField>>();
            var sysSigsOfServicePduSigs = new Dictionary<IService, List<ISystemSignal>>();
            // An identifier is skipped when its triggering or PDU cannot be resolved, when the PDU
            // type is not enabled, or when it is an NM PDU. NM PDUs are mapped separately by
            // MapNMPDUsWithSignals.
            foreach (var scPduID in socketConnectionIPduIdentifiers)
            {
                if (scPduID.Key.PduTriggeringSpecified)
                {
                    var pduTrig = ModelUtils.ResolveLink(scPduID.Key.PduTriggering);
                    if (pduTrig != null && pduTrig.IPduSpecified)
                    {
                        var dsPdu = ModelUtils.ResolveLink(pduTrig.IPdu);
                        if (dsPdu != null && pduTypesToImport.Contains(ModelUtils.GetPduTypeName(dsPdu.IdType)) && !(dsPdu is INmPdu))
                        {
                            // A secured PDU is replaced by its payload PDU so that the signals
                            // inside the payload become fields. The identifier is dropped when the
                            // payload reference does not resolve, when the payload is a container
                            // PDU, or when the payload's type is not enabled.
                            if (dsPdu is ISecuredIPdu)
                            {
                                var securedIPdu = dsPdu as ISecuredIPdu;
                                if (!securedIPdu.PayloadSpecified)
                                {
                                    continue;
                                }
                                var payloadPduTrig = ModelUtils.ResolveLink(securedIPdu.Payload);
                                if (payloadPduTrig == null || !payloadPduTrig.IPduSpecified)
                                {
                                    continue;
                                }
                                var payload = ModelUtils.ResolveLink(payloadPduTrig.IPdu);
                                if (payload == null
                                    || payload is IContainerIPdu
                                    || !pduTypesToImport.Contains(ModelUtils.GetPduTypeName(payload.IdType)))
                                {
                                    continue;
                                }

                                dsPdu = payload;
                            }

                            // The out list contains the PDU's signal and signal-group mappings
                            // that this helper selects. The boolean it returns is used only in the
                            // next check.
                            bool pduWithDefinedSize = ModelUtils.GetNonSomeIPTransformingSignalToPduMappings(dsPdu, out var nonTransSigToPduMappings);

                            // A PDU with no such mappings is skipped when the helper returned
                            // true. When the helper returned false, the PDU is kept even without
                            // any signals.
                            if (!nonTransSigToPduMappings.Any() && pduWithDefinedSize) continue;

                            var pduRoutingGroups = ModelUtils.GetSocketConnectionIPduIdentifierRoutingGroups(scPduID.Key);
                            // A PDU belongs to every service whose routing groups share at least
                            // one group with the identifier's routing groups. For example, an
                            // identifier in groups {RG1, RG2} is assigned to a service in {RG2}
                            // and to another in {RG1, RG3}, but not to one in {RG4}.
                            var servicesForPdu = serviceToRoutingGroupMapping.Keys.Where(k => serviceToRoutingGroupMapping[k].Intersect(pduRoutingGroups).Any());

                            foreach (var serviceForPdu in servicesForPdu)
                            {
                                var service = serviceForPdu.Item1;
                                if (!servicePdus.ContainsKey(service))
                                {
                                    servicePdus.Add(service, new List<IPdu>());
                                }
                                // Each PDU is created only once per service, even when several
                                // identifiers carry it. Later identifiers are recorded in the else
                                // branch for the PDU the first one created.
                                if (!servicePdus[service].Contains(dsPdu))
                                {
                                    servicePdus[service].Add(dsPdu);
                                    // The definition lives in the service interface's namespace
                                    // and is reused when one with the PDU's name already exists
                                    // there. The flag passed on below decides whether fields are
                                    // created or looked up.
                                    bool pduExists = CreateOrGetPduDefinition(dsPdu, dsPdu.ShortName, service.Interface.Namespace, out IPDUDefinition pduDef);
                                    var fbPDU = mModelFactory.CreateOrGetServicePDU(dsPdu.ShortName, ModelUtils.GetDesc(dsPdu), service, pduDef, ModelUtils.GetPduTypeName(dsPdu.IdType), dsPdu.AsrPath, mLayer);
                                    if (!scPduIDToFbPduMapping.ContainsKey(fbPDU))
                                    {
                                        scPduIDToFbPduMapping[fbPDU] = new List<ISocketConnectionIpduIdentifier> { scPduID.Key };
                                    }
                                    else if (!scPduIDToFbPduMapping[fbPDU].Contains(scPduID.Key))
                                    {
                                        scPduIDToFbPduMapping[fbPDU].Add(scPduID.Key);
                                    }

                                    // Passing the definition only when it was reused makes the
                                    // field mapper look up existing fields and groups by name
                                    // instead of adding duplicates to a shared definition.
                                    var mappedSigs = MapPDUSignalGroupAndSignalDatatypeFields(part, nonTransSigToPduMappings, fbPDU, mapIsigToPduField, pduExists ? pduDef : null);
                                    if (!sysSigsOfServicePduSigs.ContainsKey(service))
                                    {
                                        sysSigsOfServicePduSigs.Add(service, new List<ISystemSignal>());
                                    }
                                    foreach (var sce in mappedSigs)
                                    {
                                        if (!sysSigsOfServicePduSigs[service].Contains(sce))
                                        {
                                            sysSigsOfServicePduSigs[service].Add(sce);
                                        }
                                    }

                                    // Timing is mapped only for ISignal PDUs. It runs after the
                                    // field mapping so that transmission-mode conditions can find
                                    // the signal fields recorded in mapIsigToPduField.
                                    if (dsPdu is IISignalIPdu)
                                    {
                                        MapPduTiming(fbPDU, dsPdu as IISignalIPdu, mapIsigToPduField, nsTimings);
                                    }
                                }
                                else
                                {
                                    // Reached when another identifier already created this PDU for
                                    // the service. The PDU is found by name in the service's PDU
                                    // list, and the identifier is appended to that PDU's entry.
                                    scPduIDToFbPduMapping[service.PDUs.First(p => p.Name == dsPdu.ShortName)].Add(scPduID.Key);
                                }
                            }
                        }
                    }
                }
            }
            // Runs once, after all identifiers. By then a signal carried by several PDUs has all
            // of its fields collected, so the count check in CreatePduSignalCOs sees them all.
            CreatePduSignalCOs(part, nsRootObjects, mapIsigToPduField, alwaysCreateSemanticSignals);
            return sysSigsOfServicePduSigs;
        }
        /// <summary>
        /// Maps NM PDUs per channel name as global PDUs in the "&lt;channel&gt;_Objects" and
        /// "&lt;channel&gt;_Types" namespaces created by BuildFBModelFromCommunication. It returns,
        /// per channel short name, each function-bus NM PDU with its AUTOSAR triggerings. Dummy
        /// FEPs are created only for NM PDUs that did not exist before.
        /// </summary>
        private Dictionary<string, Dictionary<IPDU, List<IPduTriggering>>> MapNMPDUsWithSignals(ILibraryPart part, IEnumerable<IEthernetPhysicalChannel> channels, INamespace nsClusterObjects, INamespace nsClusterTypes, bool alwaysCreateSemanticSignals, out List<IFunctionalEndPoint> nmPduDummyFEPs)
        {
            nmPduDummyFEPs = new List<IFunctionalEndPoint>();
            var pduTriggerings = new Dictionary<string, Dictionary<IPDU, List<IPduTriggering>>>(); // map from chanel name to map from fb nm pdu to a list of dspdu trigerings
            foreach (var channelGroup in channels.GroupBy(x => x.ShortName))
            {
                List<IPDU> fbNmPdus = new List<IPDU>();
                var channelName = channelGroup.Key;
                var nmpdu2pdu = new Dictionary<IISignal, Dictionary<IPDU, IDataTypeField>>();
                // Either namespace is null if BuildFBModelFromCommunication did not create it for
                // this channel name.
                var nsPduObjects = nsClusterObjects.Subnamespaces.FirstOrDefault(ns => ns.Name == channelName + "_Objects");
                var nsPduTypes = nsClusterTypes.Subnamespaces.FirstOrDefault(ns => ns.Name == channelName + "_Types");
                foreach (var channel in channelGroup)
                {
                    // Triggerings are grouped by the NM PDU they reference, so one function-bus
                    // PDU is made per NM PDU on a channel. Triggerings without a PDU or pointing
                    // to another PDU kind are skipped.
                    foreach (var dsNmPduGroup in channel.PduTriggeringList.Where(x => x.IPduSpecified)
                                                                          .Where(x => x.IPdu.Object() != null)
                                                                          .Where(x => x.IPdu.Object() is INmPdu)
                                                                          .GroupBy(x => (INmPdu)x.IPdu.Object()))
                    {
                        // create nm pdu definition:
                        var dsNmPdu = dsNmPduGroup.Key;
                        var name = dsNmPdu.ShortName;
                        var pduExists = CreateOrGetPduDefinition(dsNmPdu, name, nsPduTypes, out IPDUDefinition pduDef);

                        // create fb nm pdu:
                        var isPduExisting = mModelFactory.CreateOrGetGlobalPDU(name, ModelUtils.GetDesc(dsNmPdu), pduDef, nsPduObjects, ModelUtils.GetPduTypeName(dsNmPdu.IdType), dsNmPdu.AsrPath, mLayer, out IPDU fbNmPdu);

                        // The factory reports whether the global PDU already existed. Only new
                        // PDUs are kept for dummy FEP creation, so re-importing the same NM PDU
                        // through another channel does not add dummy FEPs twice.
                        if (!isPduExisting)
                        {
                            fbNmPdus.Add(fbNmPdu); // only add created pdus for dummy fep creation later
                        }

                        foreach (var dsNmPduTiming in dsNmPduGroup)
                        {
                            // Each triggering adds FEPs from its own port list, so ECUs reached
                            // through different triggerings all appear on the same PDU.
                            MapNMPduFEPs(dsNmPduTiming, fbNmPdu);

                            // The first triggering fills a new definition; later ones find its fields
                            // and signal groups by name. The mapping dictionary ignores repeats for
                            // the same PDU.
                            ModelUtils.GetNonSomeIPTransformingSignalToPduMappings(dsNmPdu, out var signalGroupToPduMappings);
                            MapPDUSignalGroupAndSignalDatatypeFields(part, signalGroupToPduMappings, fbNmPdu, nmpdu2pdu, pduExists ? pduDef : null);
                            pduExists = true;

                            // Triggerings are keyed by the channel's own short name. Channels
                            // sharing a name in different clusters therefore merge into one entry.
                            if (!pduTriggerings.ContainsKey(channel.ShortName))
                            {
                                pduTriggerings[channel.ShortName] = new Dictionary<IPDU, List<IPduTriggering>>();
                            }
                            var nmPduTrigs = pduTriggerings[channel.ShortName];
                            if (nmPduTrigs.ContainsKey(fbNmPdu))
                            {
                                nmPduTrigs[fbNmPdu].Add(dsNmPduTiming);
                            }
                            else
                            {
                                nmPduTrigs.Add(fbNmPdu, new List<IPduTriggering> { dsNmPduTiming });
                            }                            
                        }
                    }
                    // Runs after each channel with the signal map accumulated so far for this
                    // channel name. Signals from earlier channels of the same name are therefore
                    // passed in again.
                    CreatePduSignalCOs(part, nsPduObjects, nmpdu2pdu, alwaysCreateSemanticSignals);
                }
                foreach (var nmPdu in fbNmPdus)
                {
                    // Dummy FEPs are added for each newly created NM PDU in this channel group and
                    // returned to the caller through the out list.
                    nmPduDummyFEPs.AddRange(mModelFactory.CreateDummyFEPs<IPDUFEP>(nmPdu, true, mLayer, GetSystemShortNameOfModelWithPathOfInfoInCo(nmPdu), FEPState.Common, true));
                }
            }
            return pduTriggerings;
        }

        /// <summary>
        /// Fills the PDU's definition with signal fields and signal groups and returns the system
        /// signals of the signal fields. When the definition is newly created, it also raises the
        /// definition's bit counts to cover the created fields. Mappings that name neither a signal
        /// nor a signal group are ignored.
        /// </summary>
        private IEnumerable<ISystemSignal> MapPDUSignalGroupAndSignalDatatypeFields(ILibraryPart part, IEnumerable<IISignalToIPduMapping> nonTransSigToPduMappings,
                                                                                    IPDU fbPdu, Dictionary<IISignal, Dictionary<IPDU, IDataTypeField>> pduSigToPduMapping,
                                                                                    IPDUDefinition existingPduDefinition)
        {
            // The fields are created in the definition that the PDU's data type points to. When a
            // reused definition is passed in, this is the object that gets looked up instead.
            var pduDef = fbPdu.DataType.DataType as IPDUDefinition;

            var sigToPduMappings = new List<IISignalToIPduMapping>();
            var sigGroupToPduMappings = new List<IISignalToIPduMapping>();

            foreach (var sigGroupToPduMapping in nonTransSigToPduMappings)
            {
                if (sigGroupToPduMapping.ISignalSpecified)
                {
                    sigToPduMappings.Add(sigGroupToPduMapping);
                }
                else if (sigGroupToPduMapping.ISignalGroupSpecified)
                {
                    sigGroupToPduMappings.Add(sigGroupToPduMapping);
                }
            }

            {
                // Only signal mappings with a start position take part, sorted by ascending start
                // bit. MapPDUSignalDatatypeFields computes each field's offset relative to the end
                // of the previous one, so this order is required.
                var sortedSigToPduMappings = sigToPduMappings.Where(e => e.ISignalSpecified
                                                                                && e.StartPositionSpecified == true)
                                                                .OrderBy(e => e.StartPosition.GetAsrIntAsUInt()).ToList();
                {
                    // Signal fields must exist before the groups are mapped, because
                    // MapPDUSignalGroups copies group members out of the definition's fields by
                    // name.
                    var sysSigsOfSigPduFields = MapPDUSignalDatatypeFields(fbPdu, existingPduDefinition, sortedSigToPduMappings, pduSigToPduMapping);
                    MapPDUSignalGroups(fbPdu, existingPduDefinition, sigGroupToPduMappings);

                    // PDU definition already exists - nothing to do
                    if (existingPduDefinition != null)
                    {
                        return sysSigsOfSigPduFields;
                    }

                    // setting pdu bit/byte size if not defined in AUTOSAR model (i.e. UNDEF):
                    {
                        // Each field contributes its relative offset plus implementation bit
                        // length, with struct-typed fields rounded up to whole bytes. For example,
                        // a struct field at offset 3 with 10 bits counts as 16. The sum of these
                        // contributions gives the bits the fields span.
                        uint pduSigsBitLength = 0;
                        uint pduSigs_RawBitLength = 0;

                        foreach (var dataTypeField in pduDef.Fields)
                        {
                            uint bitLength = dataTypeField.RelativeBitOffset + dataTypeField.DataType.GetImplBitLength();
                            if (dataTypeField.DataType.DataType is IStructDataType)
                            {
                                bitLength = ((bitLength + 7) / 8) * 8;
                            }

                            pduSigsBitLength += bitLength;
                            pduSigs_RawBitLength += dataTypeField.DataType.GetRawBitLength();
                        }

                        // Both counts are only ever raised, never lowered. A size declared in the
                        // AUTOSAR model that is already large enough is kept.
                        if (pduSigs_RawBitLength > pduDef.RawBitcount)
                        {
                            pduDef.RawBitcount = pduSigs_RawBitLength;
                        }
                        if (pduDef.Bitcount < pduSigsBitLength)
                        {
                            pduDef.Bitcount = pduSigsBitLength;
                        }

                        return sysSigsOfSigPduFields;
                    }
                }
            }
        }

        /// <summary>
        /// Turns each resolved IPDU port with a declared direction into a PDU FEP on its
        /// connector's ECU. OUT ports pass false and IN ports pass true. A consumed service
        /// instance passes true in MapServiceWithRoutingGroups as well. Ports with any other
        /// direction are ignored.
        /// </summary>
        private void MapNMPduFEPs(IPduTriggering pduTrig, IPDU fbPdu)
        {
            var cComConnectors = pduTrig.IPduPortList
                                        .Select(ModelUtils.ResolveLink)
                                        .Where(x => x != null && x.CommunicationDirectionSpecified);

            foreach (var cComConnector in cComConnectors)
            {
                switch (cComConnector.CommunicationDirection)
                {
                    case CommunicationDirectionType.OUT:
                        MapFEP<IEcuInstance, IPDUFEP>(cComConnector.Owner as ICommunicationConnector, fbPdu, false);
                        break;

                    case CommunicationDirectionType.IN:
                        MapFEP<IEcuInstance, IPDUFEP>(cComConnector.Owner as ICommunicationConnector, fbPdu, true);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns true and the existing definition when the namespace already holds a definition
        /// named "&lt;pduName&gt;_Definition". Otherwise it creates one with the PDU's declared
        /// length, or 0 when no length is given, and returns false.
        /// </summary>
        private bool CreateOrGetPduDefinition(IPdu dsPdu, string pduName, INamespace nsDataTypes, out IPDUDefinition pduDefintion)
        {
            uint pduLength = 0;
            if (dsPdu.LengthSpecified)
            {
                pduLength = ModelUtils.GetAsrIntAsUInt(dsPdu.Length);
            }

            var pduExists = nsDataTypes.DataTypes.OfType<IPDUDefinition>().FirstOrDefault(d => d.Name == pduName + "_Definition");
            if (pduExists == null)
            {
                pduDefintion = mModelFactory.CreatePduDefinition(pduName, pduLength, nsDataTypes);
                return false; // pdu definition has been created and not reused
            }
            pduDefintion = pduExists;
            return true; // pdu definition already exists and gets reused
        }

        //#####################
        // P d u   T i m i n g
        //#####################

        private void MapPduTiming(IPDU fbPdu, IISignalIPdu dsSignalIPdu, Dictionary<IISignal, Dictionary<IPDU, IDataTypeField>> pduSigAndSigGroupToPduMapping, INamespace nsTimings)
        {
            // A fresh timings object is created for the PDU. It is only attached to the PDU at the
            // end, after a timing mapping has been added to it.
            var co_Timings = Editing.GeneralApiModelFactory.CreateTimings();
            co_Timings.CommunicationObject = fbPdu;

            // Only the first timing specification of the PDU is used. A PDU without one gets no
            // timing.
            var dsPduTiming = dsSignalIPdu.IPduTimingSpecificationList.FirstOrDefault();
            if (dsPduTiming == null)
            {
                return;
            }

            IPDUTiming fbPduTiming;
            // Null here means the AUTOSAR timing has no transmission mode declaration. This check
            // also guarantees that the declaration read below is present.
            CreateOrGetPduTiming(dsSignalIPdu, dsPduTiming, nsTimings, out fbPduTiming);
            if (fbPduTiming == null)
            {
                return;
            }

            var coTimingMapping = Editing.GeneralApiModelFactory.CreateCOTimingMapping();
            coTimingMapping.Timing = fbPduTiming;
            coTimingMapping.Parent = co_Timings;

            MapPduTimingConditions(fbPdu, coTimingMapping, dsPduTiming.TransmissionModeDeclaration, pduSigAndSigGroupToPduMapping);

            // When the timings object holds no entries yet, the new mapping is made the active
            // one.
            if (!co_Timings.AllTimings.Any())
            {
                coTimingMapping.ChangeIsActive(true);
            }
            co_Timings.AddToAllTimings(coTimingMapping);

            if (co_Timings.AllTimings.Any())
            {
                fbPdu.Timings = co_Timings;
            }
        }

        /// <summary>
        /// Returns the first timing in the namespace whose cycle time, start delay, minimum delay
        /// and true/false transmission-mode timings all match. The name is not compared, so PDUs
        /// with identical timing share one timing object.
        /// </summary>
        private IPDUTiming GetExistingPduTiming(IPDUTiming fbPduTiming, INamespace nsTimings)
        {
            foreach (var existingTiming in nsTimings.Timings.OfType<IPDUTiming>())
            {
                if (existingTiming.CycleTime == fbPduTiming.CycleTime
                    && existingTiming.CyclicStartDelay == fbPduTiming.CyclicStartDelay
                    && existingTiming.MinimumDelay == fbPduTiming.MinimumDelay
                    && ((existingTiming.TransmissionModeFalseTiming != null) == (fbPduTiming.TransmissionModeFalseTiming != null))
                    && ((existingTiming.TransmissionModeTrueTiming != null) == (fbPduTiming.TransmissionModeTrueTiming != null))
                    && (fbPduTiming.TransmissionModeFalseTiming == null || CompareTransmissionModeTimings(fbPduTiming.TransmissionModeFalseTiming, existingTiming.TransmissionModeFalseTiming))
                    && (fbPduTiming.TransmissionModeTrueTiming == null || CompareTransmissionModeTimings(fbPduTiming.TransmissionModeTrueTiming, existingTiming.TransmissionModeTrueTiming)))
                {
                    return existingTiming;
                }
            }
            
            return null;
        }


        /// <summary>
        /// Builds a candidate timing and, when an equal one already exists in the namespace,
        /// returns that instead with true. Otherwise the candidate is added to the namespace so
        /// later PDUs can reuse it, and the method returns false. It also returns false with a null
        /// timing when no candidate could be built.
        /// </summary>
        private bool CreateOrGetPduTiming(IISignalIPdu dsSignalIPdu, IIPduTiming dsPduTiming, INamespace nsTimings, out IPDUTiming fbPduTiming)
        {            
            fbPduTiming = null;

            var pduTiming = CreatePduTiming(dsSignalIPdu, dsPduTiming);
            if (pduTiming == null)
            {
                return false;
            }
                        
            fbPduTiming = pduTiming;

            var existingTiming = GetExistingPduTiming(fbPduTiming, nsTimings);
            if (existingTiming != null)
            {
                fbPduTiming = existingTiming;
                return true;
            }

            fbPduTiming.Namespace = nsTimings;
            nsTimings.AddTiming(fbPduTiming);
            return false;
        }

        /// <summary>
        /// Names the timing "&lt;pdu&gt;_Timing" and converts the minimum delay by a factor of 1e6,
        /// truncating. For example, 0.005 becomes 5000. A negative delay is left unset, and null is
        /// returned when the transmission mode declaration is missing.
        /// </summary>
        private IPDUTiming CreatePduTiming(IISignalIPdu dsSignalIPdu, IIPduTiming dsPduTiming)
        {
            var fbPduTiming = Editing.GeneralApiModelFactory.CreatePDUTiming();
            fbPduTiming.Name = dsSignalIPdu.ShortName + "_Timing";
            fbPduTiming.Comment = ModelUtils.GetDesc(dsPduTiming);
            if (dsPduTiming.MinimumDelaySpecified && dsPduTiming.MinimumDelay >= 0)
            {
                fbPduTiming.MinimumDelay = (ulong)(dsPduTiming.MinimumDelay * 1e6);
            }
            if (!dsPduTiming.TransmissionModeDeclarationSpecified)
            {
                return null;
            }

            var dsPduTransMode = dsPduTiming.TransmissionModeDeclaration;
            if (dsPduTransMode.TransmissionModeFalseTimingSpecified)
            {
                fbPduTiming.TransmissionModeFalseTiming = CreateTransmissionModeTiming(dsPduTransMode.TransmissionModeFalseTiming);
            }
            if (dsPduTransMode.TransmissionModeTrueTimingSpecified)
            {
                fbPduTiming.TransmissionModeTrueTiming = CreateTransmissionModeTiming(dsPduTransMode.TransmissionModeTrueTiming);
            }
            return fbPduTiming;
        }

        private bool CompareTimingTimeRanges(ITimingTimeRange ttr1, ITimingTimeRange ttr2)
        {
            // Two missing ranges are equal. When exactly one is missing, the short-circuit stops
            // before any member is read and the result is false. Otherwise absolute tolerance,
            // relative tolerance and value must all match.
            if ((ttr1 == null && ttr2 == null)
                || ((ttr1 == null) == (ttr2 == null)
                    && ttr1.AbsoluteTolerance == ttr2.AbsoluteTolerance
                    && ttr1.RelativeTolerance == ttr2.RelativeTolerance
                    && ttr1.Value == ttr2.Value))
                return true;

            return false;
        }

        private bool CompareTransmissionModeTimings(Editing.ITransmissionModeTiming tmt1, Editing.ITransmissionModeTiming tmt2)
        {
            // Cyclic and event-controlled parts must be present or absent together. Once this
            // holds, checking tmt1 alone below is enough to know tmt2's part exists too.
            if ((tmt2.CyclicTiming == null) != (tmt1.CyclicTiming == null)
                || (tmt2.EventControlledTiming == null) != (tmt1.EventControlledTiming == null))
            {
                return false;
            }

            if (tmt1.CyclicTiming != null
                && (!CompareTimingTimeRanges(tmt1.CyclicTiming.Offset, tmt2.CyclicTiming.Offset)
                    || !CompareTimingTimeRanges(tmt1.CyclicTiming.Period, tmt2.CyclicTiming.Period)))
            {
                return false;
            }

            if (tmt1.EventControlledTiming != null
                && (tmt1.EventControlledTiming.NumberOfRepetitions != tmt2.EventControlledTiming.NumberOfRepetitions
                    || !CompareTimingTimeRanges(tmt1.EventControlledTiming.Period, tmt2.EventControlledTiming.Period)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies one tolerance kind, absolute or relative, plus the value. Absolute tolerance and
        /// value are scaled by 1e6 (0.0001 becomes 100), while relative tolerance is taken as an
        /// integer without scaling. Fields not specified in AUTOSAR keep the factory defaults.
        /// </summary>
        private ITimingTimeRange CreateTimingTimeRange(ITimeRangeType dsTimeRange)
        {
            var fbTimingTimeRange = Editing.GeneralApiModelFactory.CreateTimingTimeRange();
            if (dsTimeRange.ToleranceSpecified)
            {
                if (dsTimeRange.Tolerance is IAbsoluteTolerance)
                {
                    var absTolerance = dsTimeRange.Tolerance as IAbsoluteTolerance;
                    if (absTolerance.AbsoluteSpecified)
                    {
                        fbTimingTimeRange.AbsoluteTolerance = (ulong)(absTolerance.Absolute * 1e6);
                    }
                }
                else if (dsTimeRange.Tolerance is IRelativeTolerance)
                {
                    var relTolerance = dsTimeRange.Tolerance as IRelativeTolerance;
                    if (relTolerance.RelativeSpecified)
                    {
                        fbTimingTimeRange.RelativeTolerance = relTolerance.Relative.GetAsrIntAsInt();
                    }
                }
            }
            if (dsTimeRange.ValueSpecified)
            {
                fbTimingTimeRange.Value = (ulong)(dsTimeRange.Value * 1e6);
            }

            return fbTimingTimeRange;
        }

        /// <summary>
        /// Each of the cyclic and event-controlled parts is created only when AUTOSAR specifies it.
        /// A missing part stays null, which CompareTransmissionModeTimings treats as absent.
        /// </summary>
        private Editing.ITransmissionModeTiming CreateTransmissionModeTiming(GenTool_CsDataServerDomAsr4.Iface.ITransmissionModeTiming dsTmt)
        {
            var fbTransmissionModeTiming = Editing.GeneralApiModelFactory.CreateTransmissionModeTiming();

            if (dsTmt.CyclicTimingSpecified)
            {
                fbTransmissionModeTiming.CyclicTiming = CreateCyclicTiming(dsTmt.CyclicTiming);
            }
            if (dsTmt.EventControlledTimingSpecified)
            {
                fbTransmissionModeTiming.EventControlledTiming = CreateEventControlledTiming(dsTmt.EventControlledTiming);
            }

            return fbTransmissionModeTiming;
        }

        private Editing.ICyclicTiming CreateCyclicTiming(GenTool_CsDataServerDomAsr4.Iface.ICyclicTiming dsCyclicTiming)
        {
            var fbCyclicTiming = Editing.GeneralApiModelFactory.CreateCyclicTiming();
            // An unspecified offset or period becomes an empty range rather than null. Two cyclic
            // timings lacking the same value therefore still compare as equal.
            fbCyclicTiming.Offset = dsCyclicTiming.TimeOffsetSpecified ? CreateTimingTimeRange(dsCyclicTiming.TimeOffset) : Editing.GeneralApiModelFactory.CreateTimingTimeRange();
            fbCyclicTiming.Period = dsCyclicTiming.TimePeriodSpecified ? CreateTimingTimeRange(dsCyclicTiming.TimePeriod) : Editing.GeneralApiModelFactory.CreateTimingTimeRange();
            return fbCyclicTiming;
        }

        private Editing.IEventControlledTiming CreateEventControlledTiming(GenTool_CsDataServerDomAsr4.Iface.IEventControlledTiming dsECTiming)
        {
            var fbEventControlledTiming = Editing.GeneralApiModelFactory.CreateEventControlledTiming();
            // A missing repetition count keeps the factory default. A missing repetition period
            // becomes an empty range, just as in CreateCyclicTiming.
            if (dsECTiming.NumberOfRepetitionsSpecified)
            {
                fbEventControlledTiming.NumberOfRepetitions = dsECTiming.NumberOfRepetitions.GetAsrIntAsUInt();
            }
            fbEventControlledTiming.Period = dsECTiming.RepetitionPeriodSpecified ? CreateTimingTimeRange(dsECTiming.RepetitionPeriod) : Editing.GeneralApiModelFactory.CreateTimingTimeRange();
            return fbEventControlledTiming;
        }

        /// <summary>
        /// Creates one timing condition for each transmission-mode condition that has a data
        /// filter; conditions without a filter are skipped. A filter without an ISignal reference
        /// is reported as a warning and dropped.
        /// </summary>
        private void MapPduTimingConditions(IPDU fbPdu, ICOTimingMapping coTimingMapping, ITransmissionModeDeclaration tmDec, Dictionary<IISignal, Dictionary<IPDU, IDataTypeField>> pduSigAndSigGroupToPduMapping)
        {
            foreach (var tmCond in tmDec.TransmissionModeConditionList)
            {
                if (tmCond.DataFilterSpecified)
                {
                    var fbTimingCondition = Editing.GeneralApiModelFactory.CreateTransmissionModeCondition();

                    if (!tmCond.ISignalInIPduSpecified)
                    {
                        mImportResult.AddImportWarning("Could not map TransmissionModeCondition to IPDU \"" + fbPdu.Name + "\" due to undefined ISignal");
                        continue;
                    }
                    var sigIPduMapping = tmCond.ISignalInIPdu.ResolveLink();
                    if (sigIPduMapping != null && sigIPduMapping.ISignalSpecified)
                    {
                        var dsSignal = sigIPduMapping.ISignal.ResolveLink();
                        Dictionary<IPDU, IDataTypeField> mappedSignals;

                        // The signal name is resolved through the field recorded for this ISignal
                        // in this PDU. When no field was recorded, the condition is still added
                        // but without a signal.
                        if (pduSigAndSigGroupToPduMapping.TryGetValue(dsSignal, out mappedSignals))
                        {
                            IDataTypeField signalField;
                            if (mappedSignals.TryGetValue(fbPdu, out signalField))
                            {
                                fbTimingCondition.ChangeSignal(signalField.Name);
                            }
                        }
                    }

                    if (tmCond.DataFilter.DataFilterTypeSpecified)
                    {
                        // Each filter attribute is copied only when specified. Mask, max, min and
                        // X are taken as signed values, and offset and period as unsigned ones.
                        fbTimingCondition.DataFilterType = EnumMapper.MapDataFilterType(tmCond.DataFilter.DataFilterType);
                    }
                    if (tmCond.DataFilter.MaskSpecified)
                    {
                        fbTimingCondition.Mask = ModelUtils.GetAsrIntAsLong(tmCond.DataFilter.Mask);
                    }
                    if (tmCond.DataFilter.MaxSpecified)
                    {
                        fbTimingCondition.Max = ModelUtils.GetAsrIntAsLong(tmCond.DataFilter.Max);
                    }
                    if (tmCond.DataFilter.MinSpecified)
                    {
                        fbTimingCondition.Min = ModelUtils.GetAsrIntAsLong(tmCond.DataFilter.Min);
                    }
                    if (tmCond.DataFilter.OffsetSpecified)
                    {
                        fbTimingCondition.Offset = ModelUtils.GetAsrIntAsULong(tmCond.DataFilter.Offset);
                    }
                    if (tmCond.DataFilter.PeriodSpecified)
                    {
                        fbTimingCondition.Period = ModelUtils.GetAsrIntAsULong(tmCond.DataFilter.Period);
                    }

                    if (tmCond.DataFilter.XSpecified)
                    {
                        fbTimingCondition.X = ModelUtils.GetAsrIntAsLong(tmCond.DataFilter.X);
                    }

                    coTimingMapping.AddTimingCondition(fbTimingCondition);
                }
            }
        }

        /// <summary>
        /// Maps each signal group with at least one signal onto the PDU. Groups are given the DAG
        /// short name when one is found, otherwise the AUTOSAR short name. With a reused definition
        /// only a group of that name already present is mapped; none is created.
        /// </summary>
        private void MapPDUSignalGroups(IPDU fbPdu, IPDUDefinition existingPduDefinition, IEnumerable<IISignalToIPduMapping> signalGroupToPduMappings)
        {
            var pduDef = fbPdu.DataType.DataType as IPDUDefinition;
            foreach (var signalGroupToPduMapping in signalGroupToPduMappings)
            {
                var sigGroup = signalGroupToPduMapping.ISignalGroup.ResolveLink();
                if (sigGroup != null
                    && sigGroup.ISignalList.Count != 0)
                {
                    var sigGroupName = ModelUtils.GetDAGShortSignalGroupName(sigGroup);
                    if (sigGroupName == null)
                    {
                        sigGroupName = sigGroup.ShortName;
                    }

                    if (existingPduDefinition != null)
                    {
                        var signalGroupExists = existingPduDefinition.SignalGroups.FirstOrDefault(s => s.Name == sigGroupName);
                        if (signalGroupExists != null)
                        {
                            mModelFactory.MapSignalGroup(fbPdu, signalGroupExists);
                        }
                    }
                    else
                    {
                        // MOST-SIGNIFICANT-BYTE-FIRST is big-endian here. This matches the rule
                        // used for individual signals.
                        var isBigEndianCoded = signalGroupToPduMapping.PackingByteOrder == ByteOrderEnum.mostSignificantByteFirst;
                        uint fbSigGroup_ByteSize = 0;
                        uint fbSigGroup_RawBitSize = 0;
                        // Members are copies of the signal fields already in the PDU definition,
                        // matched by signal short name. A group signal with no such field is left
                        // out of the group.
                        var newSigGroupDef = mModelFactory.CreateSignalGroupDefinition(sigGroupName, ModelUtils.GetDesc(sigGroup), pduDef, isBigEndianCoded, pduDef.Namespace);
                        foreach (var dsSigGroupSigRef in sigGroup.ISignalList)
                        {
                            var dsSigGroupSig = ModelUtils.ResolveLink(dsSigGroupSigRef);
                            if (dsSigGroupSig != null)
                            {
                                var fbSigGroupSig = pduDef.Fields.FirstOrDefault(f => f.Name == dsSigGroupSig.ShortName);
                                if (fbSigGroupSig != null)
                                {
                                    var copySigGroupSig = mModelFactory.CopySignalDataTypeField(fbSigGroupSig);
                                    copySigGroupSig.Parent = newSigGroupDef;
                                    newSigGroupDef.AddField(copySigGroupSig);
                                    // Accumulates each member's relative offset plus bit length,
                                    // in implementation and raw form. For members with offsets 0
                                    // and 4 and lengths 8 and 4, this gives 8 and 8, so the bit
                                    // count is 16.
                                    fbSigGroup_ByteSize += fbSigGroupSig.RelativeBitOffset + fbSigGroupSig.DataType.GetImplBitLength();
                                    fbSigGroup_RawBitSize += fbSigGroupSig.RelativeBitOffset + fbSigGroupSig.DataType.GetRawBitLength();
                                }
                            }
                        }
                        newSigGroupDef.ChangeBitcount(fbSigGroup_ByteSize);
                        newSigGroupDef.ChangeRawBitcount(fbSigGroup_RawBitSize);
                        newSigGroupDef.ChangePDUDefinition(pduDef);
                        pduDef.AddSignalGroup(newSigGroupDef);
                        mModelFactory.MapSignalGroup(fbPdu, newSigGroupDef);
                    }
                }
            }
        }

        private bool ValidateSignalGroup(IISignalToIPduMapping dsSignalGroupToPduMapping, IISignalGroup dsSignalGroup, List<IISignalToIPduMapping> sortedSignalToPduMappings)
        {
            var pdu = dsSignalGroupToPduMapping.Owner as IPdu;

            var signalToPduMappingsOfSignalGroup = new List<int>();

            foreach (var dsSignalGroupSigRef in dsSignalGroup.ISignalList)
            {
                var dsSignal = ModelUtils.ResolveLink(dsSignalGroupSigRef);
                if (dsSignal != null)
                {
                    var idxOfSignalGroupSignalInPduSigs = sortedSignalToPduMappings.FindIndex(e => e.ISignal.Value == dsSignalGroupSigRef.Value);
                    if (idxOfSignalGroupSignalInPduSigs >= 0)
                    {
                        signalToPduMappingsOfSignalGroup.Add(idxOfSignalGroupSignalInPduSigs);
                    }
                }

                var mappingForDSsignal = sortedSignalToPduMappings.FirstOrDefault(s => s.ISignal.Value == dsSignalGroupSigRef.Value);
                if (mappingForDSsignal != null
                    && mappingForDSsignal.PackingByteOrder != dsSignalGroupToPduMapping.PackingByteOrder)
                {
                    mImportResult.AddImportWarning("SignalGroup \"" + dsSignalGroup.ShortName + "\" of PDU \"" + pdu.ShortName + "\" flattened due to different ByteOrders of SignalGroup and/or contained Signals");
                    return false;
                }
            }

            signalToPduMappingsOfSignalGroup.Sort();
            for (int i = signalToPduMappingsOfSignalGroup.Count() - 1; i > 0; i--)
            {
                if (signalToPduMappingsOfSignalGroup[i] != signalToPduMappingsOfSignalGroup[i - 1] + 1)
                {
                    mImportResult.AddImportWarning("SignalGroup \"" + dsSignalGroup.ShortName + "\" of PDU \"" + pdu.ShortName + "\" flattened due to other Signals located between Signals of SignalGroup");
                    return false;
                }
            }

            if (signalToPduMappingsOfSignalGroup.First() != 0)
            {
                var rightMostSigToPduMappingOfSigGroup = sortedSignalToPduMappings.ElementAt(signalToPduMappingsOfSignalGroup.First());
                var leftMostSigOutsideSigGroup = sortedSignalToPduMappings.ElementAt(signalToPduMappingsOfSignalGroup.First() - 1);
                var leftMostSigOutsideSigGroupDs = leftMostSigOutsideSigGroup.ISignal.ResolveLink();
                if (leftMostSigOutsideSigGroupDs != null)
                {
                    var leftMostSigOutsideSigGroupSize = leftMostSigOutsideSigGroupDs.Length.GetAsrIntAsUInt();
                    var leftMostSigOutsideStartPos = leftMostSigOutsideSigGroup.StartPosition.GetAsrIntAsUInt();
                    var rightMostSigGroupStartPos = rightMostSigToPduMappingOfSigGroup.StartPosition.GetAsrIntAsUInt();

                    var posAfterLeftMostSigOutsideSigGroup = (leftMostSigOutsideStartPos + leftMostSigOutsideSigGroupSize + 7) / 8; // round up to next byte boundary
                    var endPosOfRightSignalInGroup = (rightMostSigGroupStartPos + 1 + 7) / 8;    // round up to next byte boundary

                    if (posAfterLeftMostSigOutsideSigGroup >= endPosOfRightSignalInGroup)
                    {
                        mImportResult.AddImportWarning("SignalGroup \"" + dsSignalGroup.ShortName + "\" of PDU \"" + pdu.ShortName + "\" flattened due to other Signals located within byte scope of SignalGroup");
                        return false;
                    }
                }
            }
            if (signalToPduMappingsOfSignalGroup.Last() < sortedSignalToPduMappings.Count() - 1)
            {
                var sigToPduMappingOutsideSigGroup = sortedSignalToPduMappings.ElementAt(signalToPduMappingsOfSignalGroup.Last() + 1);
                var leftMostSigToPduMappingOfSigGroup = sortedSignalToPduMappings.ElementAt(signalToPduMappingsOfSignalGroup.Last());
                var leftMostSigInSigGroup = leftMostSigToPduMappingOfSigGroup.ISignal.ResolveLink();
                if (leftMostSigInSigGroup == null)
                {
                    return true;
                }

                var leftMostSigInSigGroupSize = leftMostSigInSigGroup.Length.GetAsrIntAsUInt();
                var leftMostStartPosOfSigGroup = leftMostSigToPduMappingOfSigGroup.StartPosition.GetAsrIntAsUInt();
                var posAfterSigGroup = (leftMostStartPosOfSigGroup + leftMostSigInSigGroupSize + 7) / 8; // round up to next byte boundary

                var nextSigToPduMAppingOutsideDefStartPos = (sigToPduMappingOutsideSigGroup.StartPosition.GetAsrIntAsUInt() + 1 + 7) / 8;

                // sig becomes free from sig group after posAfterSigGroup 
                if (nextSigToPduMAppingOutsideDefStartPos <= posAfterSigGroup)
                {
                    mImportResult.AddImportWarning("SignalGroup \"" + dsSignalGroup.ShortName + "\" of PDU \"" + pdu.ShortName + "\" flattened due to other Signals located within byte scope of SignalGroup");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Creates or looks up one field per sorted signal mapping and returns the distinct system
        /// signals of those signals. Each new system signal is linked to the PDU, and the first
        /// field per ISignal and PDU is recorded for timing conditions and semantic signals.
        /// </summary>
        private IEnumerable<ISystemSignal> MapPDUSignalDatatypeFields(IPDU fbPdu, IPDUDefinition existingPduDefinition, IEnumerable<IISignalToIPduMapping> sortedSignalToPduMappings, Dictionary<IISignal, Dictionary<IPDU, IDataTypeField>> pduSigToPduMapping)
        {
            var sysSigs = new List<ISystemSignal>();
            // Holds the raw end bit of the previous created field; -1 means no field has been
            // created yet. It is updated only when fields are created, not when they are looked up
            // in a reused definition.
            var bitOffsetAfterPrecedingBairs = -1;
            var pduDef = fbPdu.DataType.DataType as IPDUDefinition;

            foreach (var pduSigMapping in sortedSignalToPduMappings) // order PDU fields according to their position in PDU
            {
                var dsSignal = ModelUtils.ResolveLink(pduSigMapping.ISignal);

                if (dsSignal != null)
                {
                    uint relativeBitOffset = 0;
                    if (pduSigMapping.StartPositionSpecified)
                    {
                        relativeBitOffset = pduSigMapping.StartPosition.GetAsrIntAsUInt();
                    }

                    var myBitOffset = relativeBitOffset;
                    // Offsets are stored relative to the previous field's end. For example, with
                    // signal A at bit 0 and 8 raw bits, B at bit 12 gets offset 12-8=4. A signal C
                    // starting at bit 14 while B ends at 16 overlaps and gets offset 0.
                    if (bitOffsetAfterPrecedingBairs >= 0)
                    {
                        if (myBitOffset <= bitOffsetAfterPrecedingBairs)
                        {
                            myBitOffset = 0;
                        }
                        else
                        {
                            myBitOffset -= (uint)bitOffsetAfterPrecedingBairs;
                        }
                    }

                    IDataTypeField newFbSig = null;
                    // A reused definition already holds the fields, so they are matched by the
                    // signal's short name instead of being created a second time.
                    if (existingPduDefinition != null)
                    {
                        newFbSig = existingPduDefinition.Fields.FirstOrDefault(f => f.Name == dsSignal.ShortName);
                    }
                    else
                    {
                        bool isBigEndianCoded = pduSigMapping.PackingByteOrder == ByteOrderEnum.mostSignificantByteFirst;
                        newFbSig = CreateSignalDataTypeField(dsSignal, pduDef, isBigEndianCoded, myBitOffset);

                        // create parallel PDU interpretation:
                        // store next potential signals offset after current signal
                        var currentSigSize_Raw = newFbSig.DataType.GetRawBitLength();
                        bitOffsetAfterPrecedingBairs = (int)(relativeBitOffset + currentSigSize_Raw);
                    }

                    // create and map sys sig based EventSignal:
                    if (dsSignal.SystemSignalSpecified)
                    {
                        var sysSig = ModelUtils.ResolveLink(dsSignal.SystemSignal);
                        if (sysSig != null && !sysSigs.Contains(sysSig))
                        {
                            sysSigs.Add(sysSig);
                            AddCObasedOnArSystemSignal(sysSig, fbPdu);

                            // Only the first field of a signal in a given PDU is kept. A signal
                            // already recorded for another PDU gains one more PDU entry, which is
                            // what makes CreatePduSignalCOs build a semantic signal for it.
                            if (pduSigToPduMapping.ContainsKey(dsSignal))
                            {
                                if (!pduSigToPduMapping[dsSignal].ContainsKey(fbPdu))
                                {
                                    pduSigToPduMapping[dsSignal].Add(fbPdu, newFbSig);
                                }
                            }
                            else
                            {
                                var mymap = new Dictionary<IPDU, IDataTypeField>();
                                mymap.Add(fbPdu, newFbSig);
                                pduSigToPduMapping[dsSignal] = mymap;
                            }
                        }
                    }
                }
            }

            return sysSigs;
        }

        /// <summary>
        /// Types the field from the signal's data-definition properties, using the signal length or
        /// -1 when no length is given. When no type results, it falls back to a type built from the
        /// signal's base type information. The field is then added to the parent at the given
        /// relative offset.
        /// </summary>
        private IDataTypeField CreateSignalDataTypeField(IISignal dsSignal, ICompositeDataType parentDataType, bool isMotorola, uint relativeBitOffset)
        {
            var dsSigSize = -1;
            
            if (dsSignal.LengthSpecified)
            {
                dsSigSize = dsSignal.Length.GetAsrIntAsInt();
            }

            ISwDataDefProps dataDefProps;
            ISwDataDefProps additionalDataDefProps;
            ModelUtils.GetDataDefProps(dsSignal, mCOMSpecCache, out dataDefProps, out additionalDataDefProps);

            var fbSigSemanticDataType = mDataTypeConverter.GetType(dataDefProps, mModelFactory, mModelFactory.RootNsDataTypesCOM, isMotorola, dsSigSize, additionalDataDefProps);

            if (fbSigSemanticDataType == null)
            {
                // type within ecu is not part of any ports
                var baseTypeInfo = ModelUtils.GetBaseTypeInfo(dsSignal, mCOMSpecCache);
                fbSigSemanticDataType = mDataTypeConverter.CreateSemanticDataType(mModelFactory.MapBaseType(baseTypeInfo, isMotorola, mModelFactory.RootNsDataTypesCOM), null);
            }

            return mModelFactory.MapSignalDataTypeField(parentDataType, dsSignal.ShortName, fbSigSemanticDataType, relativeBitOffset);
        }

        /// <summary>
        /// For every ISignal seen in at least one PDU, copies its first init value to each PDU as a
        /// member-path initial value. It creates a semantic signal when requested or when the
        /// signal sits in more than one PDU, and links that semantic signal to the signal's system
        /// signal.
        /// </summary>
        private void CreatePduSignalCOs(ILibraryPart part, INamespace nsRootObjects, Dictionary<IISignal, Dictionary<IPDU, IDataTypeField>> pduSigToPduMappings, bool alwaysCreateSemanticSignals)
        {
            foreach (var sig in pduSigToPduMappings)
            {
                if (sig.Value.Count < 1)
                {
                    continue;
                }

                IEnumerable<IInitialValue> sglInitValues = new List<IInitialValue>();
                // The semantic type is taken from the first recorded field. All PDUs carrying the
                // signal are assumed to share it.
                var sglSemDataType = sig.Value.First().Value.DataType as ISemanticDataType;
                var sysSigsOfPduMapping = new List<ISystemSignal>();

                if (sig.Key.SystemSignalSpecified)
                {
                    var sysSig = ModelUtils.ResolveLink(sig.Key.SystemSignal);
                    if (sysSig != null)
                    {
                        sysSigsOfPduMapping.Add(sysSig);
                    }
                    // Init values are handled only when the ISignal references a system signal,
                    // and only the first converted value is used. The system signal itself is
                    // collected only when its reference resolves.
                    var sglInitVal = GetSignalInitValues(sig.Key, sglSemDataType.DataType).FirstOrDefault();
                    if (sglInitVal != null)
                    {
                        foreach (var myObj in sig.Value)
                        {
                            var pduInitValue = Editing.GeneralApiModelFactory.CreateInitialValue();
                            pduInitValue.Value = sglInitVal.Value;
                            pduInitValue.MemberPath = myObj.Value.Name;

                            // An equal initial value already on the PDU is not added again. This
                            // matters because NM channel groups pass accumulated signals through
                            // here more than once.
                            if (!myObj.Key.InitialValues.Any(i => EqualityChecker.Compare(i, pduInitValue)))
                            {
                                myObj.Key.AddInitialValue(pduInitValue);
                            }
                        }

                        var sglIniVal = Editing.GeneralApiModelFactory.CreateInitialValue();
                        sglIniVal.Value = sglInitVal.Value;
                        sglInitValues = new List<IInitialValue>() { sglIniVal };
                    }
                }

                // A signal found in a single PDU gets no semantic signal unless
                // alwaysCreateSemanticSignals is set. Any init value prepared above is still
                // applied to its PDU.
                if (alwaysCreateSemanticSignals
                    || sig.Value.Count > 1)
                {
                    var semSig = mModelFactory.MapPduSemanticSignal(sig.Key.ShortName, ModelUtils.GetDesc(sig.Key), sglInitValues, sglSemDataType, part, nsRootObjects, sig.Value, sig.Key.AsrPath, mLayer);
                    foreach (var sysSig in sysSigsOfPduMapping)
                    {
                        AddCObasedOnArSystemSignal(sysSig, semSig);
                    }
                }

            }
        }

        /// <summary>
        /// The ISignal's own init value is preferred. Without one, the COM spec cache supplies the
        /// value for the resolved system signal. An empty list is returned when there is no system
        /// signal or when the conversion yields null.
        /// </summary>
        private IEnumerable<IInitialValue> GetSignalInitValues(IISignal dsSignal, IDataType fbSigDataType)
        {
            List<IInitialValue> initValue = new List<IInitialValue>();
            if (!dsSignal.SystemSignalSpecified)
            {
                return initValue;
            }
            var dsSysSig = ModelUtils.ResolveLink(dsSignal.SystemSignal);
            if (dsSysSig == null)
            {
                return initValue;
            }

            var value = dsSignal.InitValueSpecified ? dsSignal.InitValue : mCOMSpecCache.GetInitValue(dsSysSig);
            var initVals = mDataTypeConverter.GetInitValues(value, fbSigDataType);
            if (initVals != null)
            {
                initValue = initVals;
            }

            return initValue;
        }

        //#####################
        // S e r v i c e s
        //#####################

        private Dictionary<Tuple<IService, List<IAbstractServiceInstance>>, List<ISoAdRoutingGroup>> MapServicesWithRoutingGroups(IEnumerable<IEthernetPhysicalChannel> channelsFromClustersWithSameName, INamespace nsClusterObjects, INamespace nsClusterTypes, bool importUnboundAEPs)
        {
            var serviceToRoutingGroupMapping = new Dictionary<Tuple<IService, List<IAbstractServiceInstance>>, List<ISoAdRoutingGroup>>();

            foreach (var channelsWithSameName in channelsFromClustersWithSameName.GroupBy(c => c.ShortName))
            {
                // Channels without a SoAd configuration contribute nothing, and a channel name
                // where none has one is skipped entirely.
                var channels = channelsWithSameName.Where(c => c.SoAdConfigSpecified);
                
                if (channels.Any())
                {
                    // ServiceInstances are now channel-scope: separate different service instances but map services of the same channel (although located in different clusters)
                    var dsServicesWithSameSid = new Dictionary<Tuple<int, int>, List<IAbstractServiceInstance>>();
                    var dsServicesWithUnknownSid = new Dictionary<Tuple<int, int, string>, List<IAbstractServiceInstance>>();

                    // update service object namespace for channel
                    var nsChannelObjects = nsClusterObjects.Subnamespaces.FirstOrDefault(ns => ns.Name == channelsWithSameName.Key + "_Objects");
                    var nsChannelTypes = nsClusterTypes.Subnamespaces.FirstOrDefault(ns => ns.Name == channelsWithSameName.Key + "_Types");
                    
                    // mapping services of binding context (srv disco only allowed for SOMEIP binding)
                    foreach (var socketAdd in channels.SelectMany(c => c.SoAdConfig.SocketAddressList))
                    {
                        if (socketAdd.ApplicationEndpointSpecified)
                        {
                            if (!importUnboundAEPs && ModelUtils.IsSocketAddressUnbound(socketAdd))
                            {
                                continue;
                            }

                            var consumedDsServices = socketAdd.ApplicationEndpoint.ConsumedServiceInstanceList.Select(s => (IAbstractServiceInstance)s);
                            var provideDsServices = socketAdd.ApplicationEndpoint.ProvidedServiceInstanceList.Select(s => (IAbstractServiceInstance)s);

                            foreach (var service in consumedDsServices.Union(provideDsServices))
                            {
                                // checks if parent ServiceInstance was already handled:
                                if (dsServicesWithSameSid.Values.Any(s => (object)s == service))
                                {
                                    // ignore different SomeIpJob scopes
                                    continue;
                                }

                                int majorVersion = service.GetServiceMajorVersion();
                                int serviceID = service.GetServiceID();

                                // Instances with known major version and service ID are merged by
                                // that pair, even across clusters. For example, two instances with
                                // version 1 and ID 0x1234 become one service. When either value is
                                // -1, the short name joins the key, so only same-named unknown
                                // instances merge.
                                if (majorVersion > -1 && serviceID > -1)
                                {
                                    var uniqueServiceID = new Tuple<int, int>(majorVersion, serviceID);
                                    if (dsServicesWithSameSid.ContainsKey(uniqueServiceID))
                                    {
                                        dsServicesWithSameSid[uniqueServiceID].Add(service);
                                    }
                                    else
                                    {
                                        dsServicesWithSameSid[uniqueServiceID] = new List<IAbstractServiceInstance> { service };
                                    }
                                }
                                else
                                {
                                    var uniqueServiceIDs_WITHNAME = new Tuple<int, int, string>(majorVersion, serviceID, service.ShortName);
                                    if (dsServicesWithUnknownSid.ContainsKey(uniqueServiceIDs_WITHNAME))
                                    {
                                        dsServicesWithUnknownSid[uniqueServiceIDs_WITHNAME].Add(service);
                                    }
                                    else
                                    {
                                        dsServicesWithUnknownSid[uniqueServiceIDs_WITHNAME] = new List<IAbstractServiceInstance> { service };
                                    }
                                }
                            }
                        }
                    }

                    foreach (var sameSids in dsServicesWithSameSid)
                    {
                        MapServiceWithRoutingGroups(sameSids.Value, serviceToRoutingGroupMapping, nsChannelObjects, nsChannelTypes);
                    }

                    foreach (var sameNames in dsServicesWithUnknownSid)
                    {
                        MapServiceWithRoutingGroups(sameNames.Value, serviceToRoutingGroupMapping, nsChannelObjects, nsChannelTypes);
                    }
                }
            }
            return serviceToRoutingGroupMapping;
        }

        private void MapServiceWithRoutingGroups(IEnumerable<IAbstractServiceInstance> dsServices, Dictionary<Tuple<IService, List<IAbstractServiceInstance>>, List<ISoAdRoutingGroup>> fbServiceToRoutingGroupMapping, INamespace nsChannelObjects, INamespace nsChannelTypes)
        {
            // The merged instance name is made unique among the channel's communication objects.
            // The service's class is named "<service>_class", and the description and AUTOSAR path
            // are taken from the first instance.
            var serviceName = mModelFactory.CreateUniqueNameInFBObjectList(MergeServiceNames(dsServices), nsChannelObjects.CommunicationObjects); // resolve different names of service instances with same (and potentially multiple) service ids

            // create and map service
            var fbClass = mModelFactory.CreateClass(serviceName + "_class", nsChannelTypes);

            var fbService = mModelFactory.CreateService(fbClass, serviceName, ModelUtils.GetDesc(dsServices.First()), nsChannelObjects, dsServices.First().AsrPath, mLayer);

            var routingGroups = new List<ISoAdRoutingGroup>();

            // Routing groups come from each instance, from the event groups of consumed instances
            // and from the event handlers of provided instances. Duplicates are skipped, so the
            // list holds each group once.
            foreach (var dsService in dsServices)
            {
                foreach (var routingGrp_Ref in dsService.RoutingGroupList)
                {
                    var routingGrp = ModelUtils.ResolveLink(routingGrp_Ref);

                    if (routingGrp != null && !routingGroups.Contains(routingGrp))
                    {
                        routingGroups.Add(routingGrp);
                    }
                }

                if (dsService is IConsumedServiceInstance)
                {
                    // get routing groups linked to consumed methods:
                    foreach (var consEvGrp in (dsService as IConsumedServiceInstance).ConsumedEventGroupList)
                    {
                        foreach (var routingGrpRef in consEvGrp.RoutingGroupList)
                        {
                            var routingGrp = ModelUtils.ResolveLink(routingGrpRef);
                            if (routingGrp != null && !routingGroups.Contains(routingGrp))
                            {
                                routingGroups.Add(routingGrp);
                            }
                        }
                    }
                }
                else if (dsService is IProvidedServiceInstance)
                {
                    // get routing groups linked to provided methods:
                    foreach (var evHandler in (dsService as IProvidedServiceInstance).EventHandlerList)
                    {
                        foreach (var routingGrpRef in evHandler.RoutingGroupList)
                        {
                            var routingGrp = ModelUtils.ResolveLink(routingGrpRef);
                            if (routingGrp != null && !routingGroups.Contains(routingGrp))
                            {
                                routingGroups.Add(routingGrp);
                            }
                        }
                    }
                }

                // save fep component if specified
                var socketAdd = dsService.Parent.Parent as ISocketAddress;
                if (socketAdd != null && socketAdd.ConnectorSpecified)
                {
                    var commConnector = ModelUtils.ResolveLink(socketAdd.Connector);
                    if (commConnector != null 
                        && commConnector.Parent is IEcuInstance 
                        && fbService.FEPs().All(x => x.Name != commConnector.ShortName))
                    {
                        var serviceFep = MapFEP<IEcuInstance, IServiceFEP>(commConnector, fbService, dsService is IConsumedServiceInstance);
                        if (serviceFep != null) mFEPtoDsServiceMapping.Add(serviceFep, dsService);
                    }
                }
            }

            // merge and save routing group mapping of service with that of all service instances this service is mapped to
            var existingMapping = fbServiceToRoutingGroupMapping.FirstOrDefault(x => x.Key.Item1 == fbService);
            if (existingMapping.Key == null)
            {
                fbServiceToRoutingGroupMapping.Add(new Tuple<IService, List<IAbstractServiceInstance>>(fbService, dsServices.Select(ds => ds).ToList()), routingGroups);
            }
            else
            {
                existingMapping.Key.Item2.AddRange(dsServices.Select(ds => ds));
                existingMapping.Value.AddRange(routingGroups);
            }
        }

        /// <summary>
        /// Builds one service name for instances merged by MergeServiceNames' caller. A single
        /// instance, or one name spread over different channels, keeps that name. When all names
        /// are equal after dropping a "PSI_" or "CSI_" prefix, the stripped name is used. Otherwise
        /// all distinct names are joined with "_".
        /// </summary>
        private string MergeServiceNames(IEnumerable<IAbstractServiceInstance> services)
        {
            if (!services.Any())
            {
                return null;
            }

            var oneServiceNameForEachServiceInstance = services.GroupBy(s => s.ShortName);
            var firstServiceName = oneServiceNameForEachServiceInstance.First().Key;
            var firstChannel = services.First().Parent.Parent.Parent as IPhysicalChannel;
            // The condition reads as "count is 1" or "one distinct name and not all on the first
            // instance's channel", since && binds tighter than ||.
            if (services.Count() == 1 || oneServiceNameForEachServiceInstance.Count() < 2 && !services.All(s => s.Parent.Parent.Parent as IPhysicalChannel == firstChannel))
            {
                // also create one casable service, when: 1. number of service instances is only one OR 2. same service instance ids in services that are located in different physical channels
                return firstServiceName;
            }
            
            if (firstServiceName.StartsWith("PSI_") || firstServiceName.StartsWith("CSI_"))
            {
                firstServiceName = firstServiceName.Substring(4);
            }
            // For example, "PSI_Door" and "CSI_Door" both strip to "Door", which is a valid
            // identifier and is returned as is. A stripped name like "2Door" is not a valid
            // identifier and becomes "SI_2Door". "PSI_A" with "PSI_B" gives "PSI_A_PSI_B".
            if (oneServiceNameForEachServiceInstance.All(n => firstServiceName == (n.Key.StartsWith("PSI_") || n.Key.StartsWith("CSI_") ? n.Key.Substring(4) : n.Key)))
            {
                if (mCsharpCodeDomProvider.IsValidIdentifier(firstServiceName))
                {
                    return firstServiceName;
                }
                return "SI_" + firstServiceName;
            }
            return string.Join("_", oneServiceNameForEachServiceInstance.Select(s => s.Key));
        }

        /// <summary>
        /// Turns system signals of sender-receiver mappings into event signals, and optionally
        /// fields, of every service sharing a routing group with the signal. Signals already
        /// carried by one of that service's PDUs are skipped. The result maps each event signal to
        /// the system signals behind it, for the SOME/IP binding mapper.
        /// </summary>
        private Dictionary<ISignal, List<ISystemSignal>> MapEventsAndFields(Dictionary<ISystemSignal, List<ISoAdRoutingGroup>> sysSigToRoutingGroupMapping, Dictionary<Tuple<IService, List<IAbstractServiceInstance>>, List<ISoAdRoutingGroup>> serviceToRoutingGroupMapping, List<IDataMapping> senderReceiverToSigAndSigGroupMappings, Dictionary<IService, List<ISystemSignal>> sysSigsOfServicePduSigs, bool mapServiceSignalsAlsoToFields)
        {
            var sysSigsOfServiceEvent = new Dictionary<ISignal, List<ISystemSignal>>();

            var sysSigs = new Dictionary<IService, List<ISystemSignal>>();
            foreach (var mapping in senderReceiverToSigAndSigGroupMappings)
            {
                var mappingSysSigs = mapping.GetSRDataMappingSystemSignals();
                foreach (var mappingSysSig in mappingSysSigs)
                {
                    if (sysSigToRoutingGroupMapping.ContainsKey(mappingSysSig))
                    {
                        var servicesForSysSig = serviceToRoutingGroupMapping.Keys.Where(k => serviceToRoutingGroupMapping[k].Intersect(sysSigToRoutingGroupMapping[mappingSysSig]).Count() > 0);

                        foreach (var serviceForSysSig in servicesForSysSig)
                        {                            
                            if (!sysSigsOfServicePduSigs.ContainsKey(serviceForSysSig.Item1) 
                                || !sysSigsOfServicePduSigs[serviceForSysSig.Item1].Contains(mappingSysSig)) // create only seperate event for pdu signal, if mappingSysSig not mapped before
                            {
                                var service = serviceForSysSig.Item1;
                                if (!sysSigs.ContainsKey(service))
                                {
                                    sysSigs.Add(service, new List<ISystemSignal>());
                                }
                                // Each system signal is handled once per service even when several
                                // mappings name it.
                                if (!sysSigs[service].Contains(mappingSysSig))
                                {
                                    sysSigs[service].Add(mappingSysSig);

                                    ISemanticDataType fbSigDataType = null;

                                    var dataPrototype = ModelUtils.GetDataMappingDataPrototype(mapping);
                                    if (dataPrototype != null)
                                    {
                                        // The type comes from the mapped data prototype, taken as
                                        // little-endian with no size. When no type results, a
                                        // big-endian type built from the prototype's base type
                                        // information is used instead.
                                        fbSigDataType = mDataTypeConverter.GetType((IAutosarDataType)dataPrototype.Type.Object(), mModelFactory,
                                            mModelFactory.RootNsDataTypesCOM, false, -1, "");
                                    }
                                    if (fbSigDataType == null)
                                    {
                                        // type within ecu is not part of any ports
                                        fbSigDataType = mDataTypeConverter.CreateSemanticDataType(mModelFactory.MapBaseType(ModelUtils.GetBaseTypeInfo(dataPrototype), true, mModelFactory.RootNsDataTypesCOM), null);
                                    }

                                    var initVals = mDataTypeConverter.GetInitValues(mCOMSpecCache.GetInitValue(mappingSysSig), fbSigDataType.DataType);

                                    bool isEventSigExisting = mModelFactory.CreateOrGetEventSignal(mappingSysSig.ShortName, ModelUtils.GetDesc(mappingSysSig), fbSigDataType, initVals, service, mappingSysSig.AsrPath, mLayer, out ISignal eventSignal);
                                    AddCObasedOnArSystemSignal(mappingSysSig, eventSignal);

                                    var newFieldName = eventSignal.Name + "_field";
                                    // An event signal that already existed is not mapped again.
                                    // With fields enabled, its "<event>_field" field is looked up
                                    // and linked to the signal when present.
                                    if (isEventSigExisting && mapServiceSignalsAlsoToFields == true) // map existing sys signal mapped before from different routing groups to fields!
                                    {
                                        var fbField = service.Fields.FirstOrDefault(f => f.Name == newFieldName);
                                        if (fbField != null)
                                        {
                                            AddCObasedOnArSystemSignal(mappingSysSig, fbField);
                                        }
                                    }
                                    else if (!isEventSigExisting)
                                    {
                                        // map to event:
                                        mModelFactory.MapEvent(service, eventSignal);

                                        // map to field:
                                        if (mapServiceSignalsAlsoToFields)
                                        {
                                            // The field's property is added to the service
                                            // interface with the event signal's data type and
                                            // named "<event>_field". Both the event signal and the
                                            // field are linked to the system signal.
                                            var fbProp = mModelFactory.CreateDataTypeProperty(service.Interface, newFieldName, eventSignal.DataType, true, true, true);
                                            var fbField = mModelFactory.MapField(ModelUtils.GetDesc(mappingSysSig), service, fbProp, mappingSysSig.AsrPath, mLayer);
                                            AddCObasedOnArSystemSignal(mappingSysSig, fbField);
                                        }
                                    }

                                    // A pre-existing event signal appends the system signal to its
                                    // entry, and a new one starts an entry with it.
                                    if (isEventSigExisting)
                                    {
                                        sysSigsOfServiceEvent[eventSignal].Add(mappingSysSig);
                                    }
                                    else
                                    {
                                        sysSigsOfServiceEvent.Add(eventSignal, new List<ISystemSignal> { mappingSysSig });
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return sysSigsOfServiceEvent;
        }

        // ------------------------------------------------------------------------
        // M ETHODS
        // ------------------------------------------------------------------------

        private Dictionary<IFunction, ISocketConnectionIpduIdentifier> MapMethods(Dictionary<ISystemSignal, List<ISoAdRoutingGroup>> sysSigToRoutingGroupMapping, Dictionary<ISystemSignal, ISocketConnectionIpduIdentifier> sysSigToFirstScPduIDMapping, Dictionary<Tuple<IService, List<IAbstractServiceInstance>>, List<ISoAdRoutingGroup>> serviceToRoutingGroupMapping, IEnumerable<IClientServerToSignalMapping> clientServerToSigMappings, ImportParameters importParams)
        {
            // Creates one service function per client-server operation and service whose routing
            // groups meet the call signal's routing groups. Each function is linked to its call
            // and return system signals. The result maps each new function to the first socket
            // connection identifier of its call signal.
            var functionToSigGroupIDMapping = new Dictionary<IFunction, ISocketConnectionIpduIdentifier>();

            var serviceToCSIoperationsMapping = new Dictionary<IService, List<IClientServerOperation>>();

            var voidDataType = mFBLibrary.PredefinedDataTypeFactory.GetVoidDataType();

            foreach (var method in clientServerToSigMappings)
            {
                // only methods with call signal and return signal are supported
                if (method.CallSignalSpecified
                    && method.ReturnSignalSpecified
                    && method.ClientServerOperationSpecified
                    && method.ClientServerOperation.TargetOperationSpecified)
                {
                    var callSysSignal = ModelUtils.ResolveLink(method.CallSignal);
                    var returnSysSignal = ModelUtils.ResolveLink(method.ReturnSignal);
                    // The call signal must resolve and have routing groups. An unresolved return
                    // signal is accepted and is later passed to the prototype factory as true,
                    // while a resolved one must also have routing groups.
                    if (callSysSignal != null && sysSigToRoutingGroupMapping.ContainsKey(callSysSignal)
                        && (returnSysSignal == null || sysSigToRoutingGroupMapping.ContainsKey(returnSysSignal)))
                    {
                        var clientServerOperation = ModelUtils.ResolveLink(method.ClientServerOperation.TargetOperation);
                        if (clientServerOperation != null)
                        {
                            var fbFuncPrototypeParams = MapMethodParameters(clientServerOperation);

                            // get Services in the namespace of the method, i.e. in the service interface
                            var servicesForMethod = serviceToRoutingGroupMapping.Keys.Where(k => serviceToRoutingGroupMapping[k].Intersect(sysSigToRoutingGroupMapping[callSysSignal]).Count() > 0);
                            var csiOfMethod = (clientServerOperation.Parent as IClientServerInterface);

                            foreach (var serviceForMethod in servicesForMethod)
                            {
                                var fbService = serviceForMethod.Item1;
                                // The cache matches operation short name, service name and
                                // interface short name rather than object identity. A match found
                                // through another mapping or an earlier cluster group only links
                                // the signals to the existing function.
                                var existingMethodMapping = mMapMethodCache.FirstOrDefault(i => i.Item1.ShortName == clientServerOperation.ShortName && i.Item2.Name == fbService.Name && (i.Item1.Parent as IClientServerInterface).ShortName == csiOfMethod.ShortName);

                                if (existingMethodMapping != null)
                                {
                                    AddCObasedOnArSystemSignal(returnSysSignal, existingMethodMapping.Item3);
                                    AddCObasedOnArSystemSignal(callSysSignal, existingMethodMapping.Item3);
                                }
                                else
                                {
                                    if (!serviceToCSIoperationsMapping.ContainsKey(fbService))
                                    {
                                        serviceToCSIoperationsMapping.Add(fbService, new List<IClientServerOperation>());
                                    }
                                    if (!serviceToCSIoperationsMapping[fbService].Contains(clientServerOperation))
                                    {
                                        serviceToCSIoperationsMapping[fbService].Add(clientServerOperation);

                                        // unique method name:
                                        var methodName = mModelFactory.CreateUniqueNameInFBObjectList(clientServerOperation.ShortName, fbService.Methods);
                                        var namespaceForMethod = fbService.Namespace;

                                        var namespaceForFunction = fbService.Interface.Namespace;
                                        var fbFunctionPrototypeName = mModelFactory.CreateUniqueNameInFBObjectList(methodName + "_prototype", namespaceForFunction.DataTypes);

                                        // The return type is void by default, becomes an 8-bit
                                        // integer type when the operation declares possible
                                        // errors, and becomes a 32-bit integer type whenever
                                        // IsVttPro is set, regardless of errors.
                                        IDataType returnType = voidDataType;
                                        if (clientServerOperation.PossibleErrorList != null
                                            && clientServerOperation.PossibleErrorList.Count > 0)
                                        {
                                            // Map VFB method return type with PossibleError to int8 for return value >= 0
                                            returnType = mFBLibrary.PredefinedDataTypeFactory.GetIntDataType(false, 8);
                                        }
                                        if (importParams.IsVttPro)
                                        {
                                            returnType = mFBLibrary.PredefinedDataTypeFactory.GetIntDataType(false, 32);
                                        }

                                        var fbFuncProto = mModelFactory.CreateFunctionPrototype(fbFunctionPrototypeName, returnType, namespaceForFunction, returnSysSignal == null, fbFuncPrototypeParams);
                                        mModelFactory.CreateClassMethod(fbService.Interface, methodName, fbFuncProto);
                                        var fbFunction = mModelFactory.CreateServiceFunction(fbService, fbFuncProto, methodName, ModelUtils.GetDesc(clientServerOperation), namespaceForMethod, clientServerOperation.AsrPath, mLayer, null);

                                        // The function is cached before signals are linked, so
                                        // further mappings of the same operation and service reuse
                                        // it.
                                        mMapMethodCache.Add(Tuple.Create<IClientServerOperation, IService, IFunction>(clientServerOperation, fbService, fbFunction));

                                        // map sys signals
                                        AddCObasedOnArSystemSignal(returnSysSignal, fbFunction);
                                        AddCObasedOnArSystemSignal(callSysSignal, fbFunction);

                                        // map sc pdu
                                        ISocketConnectionIpduIdentifier scPduID;

                                        // Functions whose call signal has no socket connection
                                        // identifier are still created but are left out of the
                                        // returned map.
                                        if (sysSigToFirstScPduIDMapping.TryGetValue(callSysSignal, out scPduID))
                                        {
                                            functionToSigGroupIDMapping.Add(fbFunction, scPduID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return functionToSigGroupIDMapping;
        }
    }
}
