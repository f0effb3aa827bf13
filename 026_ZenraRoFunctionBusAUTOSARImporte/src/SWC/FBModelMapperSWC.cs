/*
 * Maps the software-component instances of one or more parsed AUTOSAR models into the function bus
 * model as communication objects (signals and services), together with their FEPs, AUTOSAR path
 * infos and, in VTT Pro mode, abstract bindings. The constructor reads the import parameters and
 * builds one SwInstanceModel per input model through InitModel. It also filters the SWCs and
 * indexes every port to its instance model; this must happen before BuildFBModelFromSWCs, because
 * that method and its helpers rely on ecuDict, rSwcs and the port index. The build runs in two
 * phases. First it walks the ports of the atomic SWCs and creates COs at once for unmapped ports,
 * while collecting partly mapped ports per ECU. Then it attaches each collected port to a CO
 * already registered for its system signal, or creates one new CO per mapped signal short name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenTool_CsDataServerAsrBase;
using GenTool_CsDataServerDomAsr4.Iface;
using ZenraRo.FunctionBus.AUTOSARImporter.Common;
using ZenraRo.FunctionBus.AUTOSARImporter.Interface;
using ZenraRo.FunctionBus.AUTOSARImporter.Parser;
using ZenraRo.FunctionBus.AUTOSARImporter.Parser.AnalysisModelExtensions;
using Vector.VTT.AnalysisModel;
using Vector.VTT.AnalysisModel.Asr4;
using Vector.VTT.AnalysisModel.Asr4.Extensions;

namespace ZenraRo.FunctionBus.AUTOSARImporter.SWC
{
    using ZenraRo.FunctionBus.Editing;
    /// <summary>
    /// Mapper for composition SW components
    /// </summary>
    internal class FBModelMapperSWC
    {
        #region private members
        /// <summary>
        /// SWCs selected for import by InitModel: all SWCs of all instance models when no SWC info
        /// list was given, otherwise only those matching an enabled info.
        /// </summary>
        private readonly List<SwcInstance> rSwcs;
        /// <summary>
        /// One SwInstanceModel per input AUTOSAR model, in input order; every net lookup in this
        /// class queries these models.
        /// </summary>
        private readonly List<SwInstanceModel> rInstanceModels;
        private readonly bool rMapServiceSignalsAlsoToFields;
        private readonly bool rCreateDummyServiceFEPs;
        private readonly bool rCreateInitValues;
        private readonly bool rIsVttPro;
        /// <summary>
        /// State given to dummy FEPs: TestableWithForeignEcu in VTT Pro mode, Active otherwise.
        /// </summary>
        private readonly FEPState rDummyFepStateDependingOnIsVttPro;
        /// <summary>
        /// State given to every regular FEP: Open in VTT Pro mode, Active otherwise.
        /// AddAbstractBinding skips pairs with an Active FEP, so only Open FEPs ever get bindings.
        /// </summary>
        private readonly FEPState rFepStateDependingOnIsVttPro;
        /// <summary>
        /// Caller-owned map from system signals to COs created earlier; the second build phase only
        /// reads it to reuse those COs instead of creating duplicates.
        /// </summary>
        private readonly Dictionary<ISystemSignal, List<ICommunicationObject>> rAlreadyAddedArSystemSignaToFbCOs;
        /// <summary>
        /// Index from each port to the instance model that contains it, filled in the constructor;
        /// when a port occurs in several models the first model wins. GetInitialValuesOfSrPort uses
        /// it to find the net of a port.
        /// </summary>
        private readonly Dictionary<PortInstance, SwInstanceModel> portsToInstanceModels = new Dictionary<PortInstance, SwInstanceModel>();
        /// <summary>
        /// ECU instances keyed by short name, filled by InitModel; a later ECU with the same short
        /// name replaces the earlier one. FEP creation looks ECUs up with the indexer, so every ECU
        /// name passed there must be present or a KeyNotFoundException is thrown.
        /// </summary>
        private readonly Dictionary<string, IEcuInstance> ecuDict = new Dictionary<string, IEcuInstance>();
        /// <summary>
        /// Layer used for every signal, service, FEP and importer provider this mapper creates.
        /// </summary>
        private readonly LayerType mLayer = LayerType.Application;
        #endregion

        #region internal members
        /// <summary>
        /// Property ZenraRo.FunctionBus.Editing.IFunctionBusLibrary
        /// holding the Function Bus Library
        /// </summary>
        private IFunctionBusLibrary FBLibrary { get; set; }

        /// <summary>
        /// Property Factory
        /// holding the Factory
        /// </summary>
        private FBModelFactory ModelFactory { get; set; }

        /// <summary>
        /// Property FBDataTypeConverter
        /// holding an instance of a FBDataTypeConverter
        /// </summary>
        private FBDataTypeConverter DataTypeConverter { get; set; }
        #endregion

        /// <summary>
        /// Constructor of FBModelMapperSWC
        /// </summary>   
        /// <param name="fbLibrary"></param>
        /// <param name="modelFactory"></param>
        /// <param name="dataTypeConverter"></param>
        public FBModelMapperSWC(IFunctionBusLibrary fbLibrary, FBModelFactory modelFactory, FBDataTypeConverter dataTypeConverter, IEnumerable<IAUTOSAR> asrModels, ImportParameters importParams, Dictionary<ISystemSignal, List<ICommunicationObject>> alreadyAddedArSystemSignaToFbCOs)
        {
            // Stays null when no import parameters are given, which InitModel treats as "import
            // all SWCs".
            List<ISWCInfo> tCompSWCs = null;

            if (importParams == null)
            {
                // Defaults supply the option flags below; the SWC filter stays null.
                importParams = new ImportParameters();
            }
            else
            {
                tCompSWCs = importParams.SWCs;
            }

            FBLibrary = fbLibrary;
            ModelFactory = modelFactory;
            DataTypeConverter = dataTypeConverter;

            rMapServiceSignalsAlsoToFields = importParams.MapServiceSignalsAlsoToFields;
            rCreateDummyServiceFEPs = importParams.CreateDummyServiceFEPs;
            rCreateInitValues = importParams.CreateInitValues;
            rAlreadyAddedArSystemSignaToFbCOs = alreadyAddedArSystemSignaToFbCOs;
            rIsVttPro = importParams.IsVttPro;
            // The two states are fixed here once, so every FEP created later uses the same
            // mode-dependent state.
            rDummyFepStateDependingOnIsVttPro = rIsVttPro ? FEPState.TestableWithForeignEcu : FEPState.Active;
            rFepStateDependingOnIsVttPro = rIsVttPro ? FEPState.Open : FEPState.Active;

            // Builds the instance models and the ECU dictionary and selects the SWCs; the port
            // index below needs the instance models it returns.
            InitModel(asrModels, tCompSWCs, out rInstanceModels, out rSwcs);

            if (rInstanceModels != null && rInstanceModels.Any())
            {
                foreach (var tModel in rInstanceModels)
                {
                    foreach (var tPort in tModel.Swcs.SelectMany(swc => swc.Ports))
                    {
                        // A port reachable from several models keeps its first model; Add would
                        // otherwise throw on the duplicate key.
                        if (!portsToInstanceModels.ContainsKey(tPort))
                        {
                            portsToInstanceModels.Add(tPort, tModel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts models to analysis model
        /// </summary>
        /// <param name="asrModels">List of models to convert</param>
        /// <param name="swcInfos">Information if swcs should be imported</param>
        /// <param name="iModels">Created analysis models</param>
        /// <param name="swcs">List of SWCs</param>
        private void InitModel(IEnumerable<IAUTOSAR> asrModels, IEnumerable<ISWCInfo> swcInfos, out List<SwInstanceModel> iModels, out List<SwcInstance> swcs)
        {
            // The ECU dictionary is rebuilt from scratch from the given models.
            ecuDict.Clear();
            iModels = new List<SwInstanceModel>();

            // create physical view and extract information
            foreach (var asrModel in asrModels)
            {
                // physical
                var tIModel = new SwInstanceModel();
                // Each AUTOSAR model gets its own instance model, so net lookups later run per
                // model and are merged by the callers.
                tIModel.AddAutosarModel(asrModel);
                iModels.Add(tIModel);

                // ECU instances are collected from the root objects of every ISystem in the model,
                // not only from the first system.
                var tEcuInstanceIModel =
                    asrModel.AllObjects.OfType<ISystem>().SelectMany((ISystem sys) =>
                        sys.Root.AllObjects.OfType<IEcuInstance>());

                foreach (var tEcuInstance in tEcuInstanceIModel)
                {
                    // The indexer overwrites an earlier ECU with the same short name instead of
                    // throwing.
                    ecuDict[tEcuInstance.ShortName] = tEcuInstance;
                }
            }

            // Lazy sequence over the SWCs of all instance models; it is materialized by ToList in
            // either branch.
            var tSwcs = iModels.SelectMany(x => x.Swcs);
            if (swcInfos == null)
            {
                swcs = tSwcs.ToList();
            }
            else
            {
                // An SWC is kept when some enabled info has a path equal to one of the SWC's ECU
                // names, the delimiter and the SWC path. For example, ECU "E1" and SWC path "C",
                // delimiter, "S" give "E1", delimiter, "C", delimiter, "S". SWCs with no ECU
                // instances and infos not enabled for import never match.
                swcs = tSwcs.Where(x =>
                    swcInfos.Any(y => y.EnabledForImport && (x.EcuInstances != null && x.EcuInstances.Select(ecuName =>
                        ecuName + SWCInfo.PathDelimiter + x.GetPath(SWCInfo.PathDelimiter)).Contains(y.GetSwcPath()))
                    )).ToList();
            }
        }

        /// <summary>
        /// Build FB-Model from parsed swcs
        /// </summary>
        internal void BuildFBModelFromSWCs(INamespace rootNsDataTypes, INamespace rootNsDataObjects)
        {
            // Without selected SWCs or instance models there is nothing to map, and the model
            // stays unchanged.
            if (rSwcs == null || !rSwcs.Any() || rInstanceModels == null)
            {
                return;
            }

            // Paths of ports already handled, used as a set. Each start port also marks all ports
            // on its net, so a connection is processed only once, from whichever port is reached
            // first.
            var tAlreadyLookedPorts = new Dictionary<string, string>();
            // Partly mapped use ports grouped by the first ECU of the SWC whose port started the
            // connection; the second phase creates or reuses COs for them.
            var tPortsOfEcu = new Dictionary<string, List<PortInstance>>();

            // Only atomic SWCs start a connection; composition ports are reached only through the
            // nets of atomic ports.
            foreach (var tAtomicSwc in rSwcs.Where(x => x != null && x.Ports != null && x.IsAtomic))
            {
                // SWCs without an ECU instance cannot get an ECU FEP and are skipped.
                if (tAtomicSwc.EcuInstances == null || tAtomicSwc.EcuInstances.Count == 0)
                {
                    continue;
                }

                // Only the first ECU instance of the SWC is used as the key for deferred ports and
                // as the default FEP ECU.
                var tEcuInstance = tAtomicSwc.EcuInstances.First();

                if (!tPortsOfEcu.ContainsKey(tEcuInstance))
                {
                    tPortsOfEcu.Add(tEcuInstance, new List<PortInstance>());
                }

                // all open PR and SR must get a COs
                // all CS implementations of specific ECU must get a COs
                // CS start port must have networkmapping to SR or PR on the same ECUInstance as the CS
                // if CS port has networkmapping to SR or PR on another ECUInstance then the implementation of the ECUInstance where the CS port is 
                //    connected is also part of the CO
                // if CS start port has networkmappings to ports of the same ECUInstance then these ports are already part of the CO

                foreach (var startPort in tAtomicSwc.Ports.Where(x => x.IsService() == false && x.PortProvision != PortProvision.Both))
                {
                    // Service ports and ports with Both provision were already filtered out above.
                    // A port whose path was marked by an earlier net is skipped here.
                    if (tAlreadyLookedPorts.ContainsKey(startPort.Path))
                    {
                        continue;
                    }
                    tAlreadyLookedPorts.Add(startPort.Path, startPort.Path);

                    // Collects the connected ports from every instance model and drops the start
                    // port itself by reference. The sequence is lazy, so it is materialized on the
                    // next line.
                    var tMappedPorts = rInstanceModels.SelectMany(iModel => iModel.LookupNet(startPort).Where(x => !ReferenceEquals(x, startPort)));
                    // Despite its name, this holds the connected ports of the start port; it is
                    // empty when the port has no connection.
                    var tInvolvedEcusInPortConnection = tMappedPorts as PortInstance[] ?? tMappedPorts.ToArray();

                    // The start port is appended after its partners, so the candidate list covers
                    // the whole connection.
                    var tPortsIncludingStartPort = new List<PortInstance>(tInvolvedEcusInPortConnection) { startPort };

                    // Marks the partners so none of them becomes a start port later and creates a
                    // second CO for the same connection.
                    foreach (var port in tInvolvedEcusInPortConnection.Where(x => !tAlreadyLookedPorts.ContainsKey(x.Path)))
                    {
                        tAlreadyLookedPorts.Add(port.Path, port.Path);
                    }

                    PortInstance tUsePort = null;
                    Dictionary<string, List<PortInstance>> tInvolvedECUsInConnection = null;
                    PortInstance tEnvironmentPort = null;
                    // The FEP ECU defaults to the start SWC's ECU and changes only in the
                    // multi-ECU branch below.
                    var tUsePortEcu = tEcuInstance;
                    
                    // create FEPs for mapped SR ports        
                    if (tPortsIncludingStartPort.Any(x => x.IsPartlyMapped()))
                    {
                        // When any port of the connection is partly mapped, the use port is picked
                        // only among the partly mapped ports, and no involved-ECU groups or
                        // environment port are set.
                        var tMapedPorts = tPortsIncludingStartPort.Where(x => x.IsPartlyMapped());
                        tUsePort = GetUsePort(tMapedPorts);
                    }
                    else
                    {
                        // Groups the connection's ports by ECU; composition ports spanning several
                        // ECUs are listed under the ECUs of the atomic ports on their net.
                        var tPortsByEcu = SortPortsByEcu(tPortsIncludingStartPort);
                    
                        // Single-ECU case: the start port has no partners, or all partners are in
                        // the same part and the ports span at most one ECU. The CO then gets only
                        // the local ECU FEP.
                        if (!tInvolvedEcusInPortConnection.Any() || (tInvolvedEcusInPortConnection.All(x => startPort.IsSamePart(x)) && tPortsByEcu.Count <= 1))
                        {
                            tUsePort = GetUsePort(tPortsIncludingStartPort);
                        }
                        else
                        {
                            // The ports are spread over different parts but map to at most one
                            // ECU, so no CO is created for this connection.
                            if (tPortsByEcu.Count <= 1)
                            {
                                continue;
                            }

                            // get port with lowest hierarchise depth level
                            tUsePort = GetUsePort(tPortsIncludingStartPort);

                            if (tUsePort != null && tUsePort.Parent != null && tUsePort.Parent.EcuInstances != null && tUsePort.Parent.EcuInstances.Any())
                            {
                                // The local FEP goes to the first ECU of the use port's SWC, which
                                // may differ from the start SWC's ECU.
                                tUsePortEcu = tUsePort.Parent.EcuInstances.FirstOrDefault();
                            }

                            tInvolvedECUsInConnection = tPortsByEcu;

                            // Ports whose parent spans more than one ECU are the composition-level
                            // ports of the connection. This filter expects every parent in the
                            // groups to have a non-null ECU list.
                            var tAllPorts = tInvolvedECUsInConnection.SelectMany(x => x.Value).Where(x => x.Parent != null && x.Parent.EcuInstances.Count > 1).ToList();

                            if (tAllPorts.Any())
                            {
                                // These ports are removed from every ECU group, so they never get
                                // a per-ECU FEP. Iterating over copies keeps the removal from
                                // changing the lists being enumerated.
                                foreach(var tPort in tAllPorts.ToList())
                                {
                                    foreach(var tECUs in tInvolvedECUsInConnection.Where(x => x.Value != null && x.Value.Any()).ToList())
                                    {
                                        tECUs.Value.Remove(tPort);
                                    }
                                }

                                // The shallowest composition port becomes the environment port;
                                // its FEP is created with the dummy service FEP name instead of an
                                // ECU name.
                                tEnvironmentPort = tAllPorts.OrderBy(x => x.Parent.Depth).FirstOrDefault();

                                // A client environment port is dropped, so no environment FEP is
                                // created for it.
                                if (tEnvironmentPort != null && tEnvironmentPort.IsClient())
                                {
                                    tEnvironmentPort = null;
                                }
                            }                                  
                        }
                    }

                    // GetUsePort returns null when several candidates exist and none has a parent;
                    // such a connection creates nothing.
                    if (tUsePort != null)
                    {
                        if (tUsePort.IsSenderReceiver())
                        {
                            // partly mapped sender receiver ports
                            if (tUsePort.IsPartlyMapped())
                            {
                                // Partly mapped SR ports are deferred to the second phase under
                                // the start SWC's ECU, not under tUsePortEcu.
                                tPortsOfEcu[tEcuInstance].Add(tUsePort);          
                            }

                            // non mapped sender receiver ports
                            if (tUsePort.AtLeastOnePortElementIsNotMapped())
                            {
                                // Both checks can hold for the same port: its mapped elements are
                                // deferred, and its unmapped elements get their own signals right
                                // away.
                                CreateCOsForNonMappedSenderReceiverPortElements(tUsePort, tUsePortEcu, rootNsDataTypes, rootNsDataObjects, tInvolvedECUsInConnection, tEnvironmentPort);
                            }
                        }
                        else if (tUsePort.IsClientServer())
                        {
                            if (tUsePort.IsPartlyMapped())
                            {
                                // A partly mapped CS port is deferred as a whole; its unmapped
                                // operations are added to the service in the second phase.
                                tPortsOfEcu[tEcuInstance].Add(tUsePort);    
                            }
                            else
                            {
                                // Unmapped CS port: the service is created now with the local FEP,
                                // the FEPs of the other ECUs and the optional environment FEP.
                                CreateCOsForClientServerPort(tUsePort, tUsePortEcu, rootNsDataObjects, rootNsDataTypes, tInvolvedECUsInConnection, tEnvironmentPort);
                            }
                        }                       
                    }
                }
            }

            // Phase two: the deferred ports grouped by mapped signal short name and then by ECU,
            // so ports on different ECUs sharing a signal end up in one CO.
            var tSignals = GroupInvolvedEcuConnectionsByMappedNetworksOfPort(tPortsOfEcu);
            // Signal short names that already got a new signal CO in this phase; a second port
            // mapped to the same signal adds no second CO.
            var tAlreadyAddedSystemSignalsAndGroups = new Dictionary<string, string>();

            foreach (var tat in tPortsOfEcu.Where(x => x.Key != null && x.Value != null))
            {
                var tEcu = tat.Key;
                var tPorts = tat.Value;
                // Distinct removes a port that was deferred several times, for example when
                // several start ports chose the same use port.
                foreach (var tPort in tPorts.Distinct())
                {
                    // Stays true only when none of the port's system signals has a CO in the
                    // shared map. Once any CO is found, at least one FEP exists on the port's side
                    // after the creation step below, and the port gets no new CO.
                    var tAdd = true;
                    foreach (var tNetworkMapping in tPort.GetNetworkMappings())
                    {
                        // SR mappings carry a data element, CS mappings an operation; the name
                        // becomes the element part of the AUTOSAR path.
                        var tDataElementName = tNetworkMapping.DataElement != null ? tNetworkMapping.DataElement.ShortName : tNetworkMapping.Operation.ShortName;
                        // The path has the form "<port path joined with ::>.<element>", for
                        // example "Comp::Swc::Port.Speed".
                        var tAsrInfo = CreateAsrPath(tPort, tDataElementName);
                        foreach (var tSystemSignal in tNetworkMapping.GetSystemSignals())
                        {
                            // A system signal already mapped to COs by the caller: the port is
                            // attached to those COs instead of getting a new one.
                            if (rAlreadyAddedArSystemSignaToFbCOs.ContainsKey(tSystemSignal))
                            {
                                var tCommunicationObjects = rAlreadyAddedArSystemSignaToFbCOs[tSystemSignal];

                                foreach (var tCo in tCommunicationObjects)
                                {
                                    var tIsSource = IsSource(tPort);
                                    if(!(tIsSource ? tCo.SourceFEPs : tCo.TargetFEPs).Any())
                                    {
                                        // Adds an ECU FEP on the port's side only when that side
                                        // has no FEP yet; it takes the ECU's name and description
                                        // and the mode-dependent state.
                                        ModelFactory.CreateFEP(tCo, tEcu, ecuDict[tEcu].GetDesc(), tIsSource, mLayer, null, rFepStateDependingOnIsVttPro);
                                    }

                                    foreach (var fep in (tIsSource ? tCo.SourceFEPs : tCo.TargetFEPs))
                                    {
                                        tAdd = false;
                                        // In VTT Pro mode the existing FEPs are opened so that
                                        // AddAbstractBinding will bind them.
                                        if (rIsVttPro)
                                        {
                                            if (tCo.ParentCO is IService)
                                            {
                                                // For a CO inside a service, the service's source
                                                // and target FEPs with the same name as this FEP are
                                                // opened, and bindings are added at service level.
                                                var tServiceSourceFEPs =
                                                    from x in tCo.ParentCO.SourceFEPs where x.Name == fep.Name select x;
                                                var tServiceTargetFEPs =
                                                    from x in tCo.ParentCO.TargetFEPs where x.Name == fep.Name select x;

                                                foreach (var tFep in tServiceSourceFEPs.Union(tServiceTargetFEPs))
                                                {
                                                    tFep.State = FEPState.Open;
                                                }
                                                
                                                AddAbstractBinding(tCo.ParentCO);
                                            }
                                            else
                                            {
                                                fep.State = FEPState.Open;
                                                AddAbstractBinding(tCo);
                                            }
                                        }

                                        // The importer provider is added only if the FEP has none
                                        // with the same layer and path yet, so reusing a CO
                                        // several times does not duplicate the path info.
                                        var tAutosarImporter = fep.AdditionalInfo.OfType<IAutosarImporterProvider>();
                                        if (!tAutosarImporter.Any((x) => x.Layer == mLayer && x.AutosarInfo == tAsrInfo))
                                        {
                                            ModelFactory.CreateAutosarImporterProviderForFEP(fep, tAsrInfo, mLayer);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (!tAdd)
                    {
                        // The port was attached to existing COs, so creating a new CO would
                        // duplicate it.
                        continue;
                    }

                    if (tPort.IsClientServer())
                    {
                        // Merges the ECU groups of all signals this port is mapped to; the service
                        // then gets a FEP for each other ECU sharing those signals.
                        var tSignalInfo = GetInvolvedEcuConnectionsWhithSameMappedNetworks(tPort, tSignals);
                        CreateCOsForClientServerPort(tPort, tat.Key, rootNsDataObjects, rootNsDataTypes, tSignalInfo);
                    }
                    else if (tPort.IsSenderReceiver())
                    {
                        var tPortNetworkMappings = tPort.GetNetworkMappings();
                        // Only mappings whose signal was grouped and has no CO from this phase
                        // yet; this gives one CO per signal short name across all deferred ports.
                        foreach (var tPortNetworkMapping in tPortNetworkMappings.Where(x => x.MappedIdentifiable != null && tSignals.ContainsKey(x.MappedIdentifiable.ShortName) 
                            && !tAlreadyAddedSystemSignalsAndGroups.ContainsKey(x.MappedIdentifiable.ShortName)))
                        {
                            var tSignalName = tPortNetworkMapping.MappedIdentifiable.ShortName;
                            var tSignalInfo = tSignals[tSignalName];
                            tAlreadyAddedSystemSignalsAndGroups.Add(tSignalName, tSignalName);
                            // The signal is named after the mapped signal and created in the root
                            // data object namespace. Its ECU groups give one FEP per other ECU
                            // that has ports mapped to the same signal.
                            CreateCOForSenderReceiverDataElement(tSignalName, tPortNetworkMapping.DataElement, tPort, tat.Key, rootNsDataObjects, tSignalInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the use port
        /// </summary>
        /// <param name="ports">The ports</param>
        /// <returns>The use port</returns>
        private static PortInstance GetUsePort(IEnumerable<PortInstance> ports)
        {
            // A single candidate is returned as is, even without a parent.
            if(ports.Count() == 1)
            {
                return ports.First();
            }

            // Only ports with a parent can be ranked; they are ordered by their parent's depth,
            // shallowest first.
            var tWithHierarchieInformation = ports.Where(x => x.Parent != null).OrderBy(x => x.Parent.Depth);

            if (!tWithHierarchieInformation.Any())
            {
                // Several candidates but none with a parent: no use port can be chosen.
                return null;
            }

            var tFirstDepth = tWithHierarchieInformation.First().Parent.Depth;
            var tWithSameHierarchieLevel = tWithHierarchieInformation.Where(x => tFirstDepth == x.Parent.Depth);
            // Among the shallowest ports, ordering by path makes the choice independent of input
            // order.
            tWithSameHierarchieLevel = tWithSameHierarchieLevel.OrderBy(x => x.Path);
            // Prefers the first providing port, else the first by path. For example, with depth-1
            // ports "A" (require) and "B" (provide) plus a depth-2 port, B is returned; if neither
            // is providing, A is returned.
            var tPortIsClient = tWithSameHierarchieLevel.FirstOrDefault(x => x.PortProvision == PortProvision.Provide) ?? tWithSameHierarchieLevel.FirstOrDefault();

            return tPortIsClient;
        }

        /// <summary>
        /// Sorts the ports by ecu
        /// </summary>
        /// <param name="ports">The ports</param>
        /// <returns>The ports mapped to ecus</returns>
        private Dictionary<string, List<PortInstance>> SortPortsByEcu(IEnumerable<PortInstance> ports)
        {
            var tReturnValue = new Dictionary<string, List<PortInstance>>();

            if (ports == null || !ports.Any())
            {
                return tReturnValue;
            }

            foreach (var port in ports)
            {
                List<string> tEcus;

                // A composition port spanning several ECUs is assigned to the ECUs of the atomic
                // ports on its net. For example, a port P whose net reaches atomic ports on E1 and
                // E2 gives {E1:[P], E2:[P]}. This requires the port to have a parent.
                if (!port.Parent.IsAtomic && port.Parent.EcuInstances.Count > 1)
                {
                    tEcus = rInstanceModels.SelectMany((iModel) =>
                        iModel.LookupNet(port).Where(x => x.Parent != null && x.Parent.IsAtomic).SelectMany(x => x.Parent.EcuInstances)).ToList();
                }
                else
                {
                    // Any other port is listed under every ECU of its own SWC.
                    tEcus = port.Parent.EcuInstances.ToList();
                }

                foreach (var tEcu in tEcus)
                {
                    // An ECU name repeated in tEcus adds the port to that ECU's list once per
                    // repetition.
                    if (tReturnValue.ContainsKey(tEcu))
                    {
                        tReturnValue[tEcu].Add(port);
                    }
                    else
                    {
                        tReturnValue.Add(tEcu, new List<PortInstance>() { port });
                    }
                }
            }

            return tReturnValue;
        }

        /// <summary>
        /// Groups the involved ecu connections by mapped networks of port
        /// </summary>
        /// <param name="mappedPorts">The mapped ports</param>
        /// <returns>The involved ecu connections by mapped networks of port</returns>
        private Dictionary<string, Dictionary<string, List<PortInstance>>> GroupInvolvedEcuConnectionsByMappedNetworksOfPort(Dictionary<string, List<PortInstance>> mappedPorts)
        {
            // The result maps a signal short name to ECU names and their ports, for example
            // {"Sig1": {"E1": [p1], "E2": [p2]}}.
            var tSignals = new Dictionary<string, Dictionary<string, List<PortInstance>>>();

            foreach (var tat in mappedPorts.Where(x => x.Key != null && x.Value != null))
            {
                foreach (var tPort in tat.Value)
                {
                    // Only partly mapped ports have network mappings to group; other ports in the
                    // input are ignored.
                    if (tPort.IsPartlyMapped())
                    {
                        // A port mapped to several signals is listed under each of them.
                        foreach (var tSignal in tPort.GetNetworkMappings().Where(x => x.MappedIdentifiable != null).Select(x => x.MappedIdentifiable))
                        {
                            if (!tSignals.ContainsKey(tSignal.ShortName))
                            {
                                tSignals.Add(tSignal.ShortName, new Dictionary<string, List<PortInstance>>());
                            }

                            if (tSignals[tSignal.ShortName].ContainsKey(tat.Key))
                            {
                                tSignals[tSignal.ShortName][tat.Key].Add(tPort);
                            }
                            else
                            {
                                tSignals[tSignal.ShortName].Add(tat.Key, new List<PortInstance>() { tPort });
                            }
                        }
                    }
                }
            }

            return tSignals;
        }

        /// <summary>
        /// Gets the involved ecu connections whith same mapped networks
        /// </summary>
        /// <param name="port">The port</param>
        /// <param name="signals">The signals</param>
        /// <returns>The involved ecu connections whith same mapped networks</returns>
        private Dictionary<string, List<PortInstance>> GetInvolvedEcuConnectionsWhithSameMappedNetworks(PortInstance port, Dictionary<string, Dictionary<string, List<PortInstance>>> signals)
        {
            var tReturnValue = new Dictionary<string, List<PortInstance>>();

            // Selects the ECU groups of every signal this port is mapped to that also appears in
            // the grouping.
            var tSignals = port.GetNetworkMappings().
                Where(x => x.MappedIdentifiable != null && signals.ContainsKey(x.MappedIdentifiable.ShortName))
                .Select(x => signals[x.MappedIdentifiable.ShortName]);

            foreach(var tat in tSignals)
            {
                // Merges the groups by ECU name; on a duplicate ECU the first list seen wins. For
                // example, {E1:[a]} then {E1:[b], E2:[c]} gives {E1:[a], E2:[c]}. The values are
                // the same list objects, not copies.
                tReturnValue = tReturnValue.Union(tat).ToLookup(s => s.Key, s => s.Value).ToDictionary(s => s.Key, s => s.First());
            }

            return tReturnValue;
        }

        /// <summary>
        /// Create COs for non mapped sender receiver port elements
        /// </summary>
        /// <param name="openPort">Open sender receiver port</param>
        /// <param name="ecu">Ecu instance</param>
        /// <param name="rootNsDataTypes">Root DataType NS</param>
        /// <param name="rootNsDataObjects">Root DataObject NS</param>
        /// <param name="involvedECUsInConnection">Other involved Ecus in current connection</param>
        /// <param name="envPort">Environment port in current connection</param>
        private void CreateCOsForNonMappedSenderReceiverPortElements(PortInstance openPort, string ecu,
            INamespace rootNsDataTypes, INamespace rootNsDataObjects, Dictionary<string, List<PortInstance>> involvedECUsInConnection = null, PortInstance envPort = null)
        {
            // Missing inputs create nothing, without an error.
            if (openPort == null || ecu == null || rootNsDataTypes == null || rootNsDataObjects == null)
            {
                return;
            }

            if (!openPort.IsSenderReceiver())
            {
                return;
            }

            // The signals go into a namespace chain built from the SWC's path under the data
            // object root.
            var tNamespace = CreateOrGetNamespace(openPort.Parent, rootNsDataObjects);

            // Each unmapped data element becomes its own signal, named after the element.
            foreach (var tVariableDataPrototype in openPort.GetAllNonMappedDataElements())
            {
                CreateCOForSenderReceiverDataElement(tVariableDataPrototype.ShortName, tVariableDataPrototype, openPort, ecu, tNamespace, involvedECUsInConnection, envPort);
            }
        }

        /// <summary>
        /// Creates co for given sender receiver data element
        /// </summary>
        /// <param name="coName">The name</param>
        /// <param name="dataElement">The data element; can be <c>null</c></param>
        /// <param name="port">The port</param>
        /// <param name="nsDataObjects">The data object namespace</param>
        /// <param name="ecu">The ecu</param>
        /// <param name="involvedECUsInConnection">Other involved ecus in current connection; may be <c>null</c></param>
        /// <param name="envPort">Environment port in current connection; may be <c>null</c></param>
        private void CreateCOForSenderReceiverDataElement(string coName, IVariableDataPrototype dataElement, PortInstance port, string ecu, INamespace nsDataObjects, Dictionary<string, List<PortInstance>> involvedECUsInConnection = null, PortInstance envPort = null)
        {
            // Returns without creating anything unless the port has a parent and its interface is
            // a sender receiver interface.
            if (port.Parent == null || !((port.DsInterface() as ISenderReceiverInterface) is ISenderReceiverInterface))
            {
                return;
            }

            // True when another port of the same SWC has an element with this name; the prefix
            // then keeps the CO names apart, for example port "PpX" and element "Speed" give
            // "PpX_Speed".
            var tHasPortElementNameDuplicates = port.Parent.Ports.Any(p => !ReferenceEquals(p, port) && p.Elements.Any(de => coName == de.Name));
           
            var tSignalPrefix = tHasPortElementNameDuplicates ? port.AsrShortName + "_" : string.Empty;
            var tCoName = tSignalPrefix + coName;
            // The name is made unique among the namespace's existing COs.
            var tName = ModelFactory.CreateUniqueNameInFBObjectList(tCoName, nsDataObjects.CommunicationObjects);
            // Fallback 8-bit int type, kept when there is no data element or its type cannot be
            // converted.
            var tType = DataTypeConverter.CreateSemanticDataType(FBLibrary.PredefinedDataTypeFactory.GetIntDataType(true, 8u));
            List<IInitialValue> tInitValues = null;

            if (dataElement != null)
            {
                // The element's AUTOSAR type is converted into the SWC data type root; null means
                // no conversion.
                var otherType = DataTypeConverter.GetType((IAutosarDataType)dataElement.Type.Object(), ModelFactory, ModelFactory.RootNsDataTypesSWC, false);

                if (otherType != null)
                {
                    tType = otherType;

                    if (rCreateInitValues)
                    {
                        // Init values are read only when the type converted and the option is set;
                        // otherwise the signal gets null.
                        tInitValues = GetInitialValuesOfSrPort(dataElement, port, tType);
                    }
                }
            }

            // A null element takes its description from the type and its path element name from
            // coName.
            var tDescription = dataElement != null ? dataElement.GetDesc() : null;
            // An element without a description, or a missing element, takes the description of the
            // resolved type.
            if (string.IsNullOrEmpty(tDescription)) tDescription = tType.DataType.Comment;
            var tSignal = ModelFactory.CreateSignal(tType, tInitValues, tName, tDescription, nsDataObjects, null, true, mLayer);

            // Without a signal there is nothing to attach FEPs to.
            if (tSignal == null)
            {
                return;
            }

            // A missing element uses the CO name as the element part of the FEP paths.
            var dataElementName = dataElement != null ? dataElement.ShortName : coName;
            var tAsrInfo = CreateAsrPath(port, dataElementName);
            var tPublisherPortPaths = new [] { tAsrInfo };

            // When this port appears in its ECU's group, the ECU FEP gets one path per port of
            // that ECU, covering all ports of the connection on it.
            if (involvedECUsInConnection != null && involvedECUsInConnection.ContainsKey(ecu) && involvedECUsInConnection[ecu].Any(x => x == port))
            {
                tPublisherPortPaths = involvedECUsInConnection[ecu].Select(x => CreateAsrPath(x, dataElementName)).ToArray();
            }

            if (envPort != null)
            {
                var tPath = CreateAsrPath(envPort, dataElementName);
                // The environment FEP takes the opposite direction to the environment port's own
                // role and carries only the environment port's path.
                CreateSignalFEP(tSignal, FBModelFactory.DummyServiceFEPName, string.Empty, !IsSource(envPort), new string[] { tPath }, null, mLayer);
            }

			// When the environment port is the port itself, no ECU FEP is created here. The loop
			// below then excludes no ECU, so this ECU gets its FEP from its group instead.
			var tIsSenderFep = !(envPort != null && envPort == port);
			if (tIsSenderFep)
			{
				CreateSignalFEP(tSignal, ecu, IsSource(port), tPublisherPortPaths, tInitValues, mLayer);
			}

            if (involvedECUsInConnection != null && involvedECUsInConnection.Count > 0)
            {
                // One FEP per other ECU of the connection, each from that ECU's shallowest port.
                CreateFEPsForInvolvedECUsInPortConnections(tSignal, involvedECUsInConnection, tIsSenderFep ? ecu : null, tType.DataType, dataElementName);
            }

            // Runs last, after all regular FEPs exist; it does nothing unless dummy FEPs are
            // enabled.
            CreateSignalDummyFEP(tSignal, mLayer);

            if (rIsVttPro)
            {
                // Binds every Open source to every Open target of the new signal.
                AddAbstractBinding(tSignal);
            }
        }

        /// <summary>
        /// Get initial values of sr port instance
        /// </summary>
        /// <param name="dataElement">Current data element</param>
        /// <param name="port">Current port</param>
        /// <param name="semDataType">Converted type</param>
        /// <returns>List of initial values</returns>
        private List<IInitialValue> GetInitialValuesOfSrPort(IVariableDataPrototype dataElement, PortInstance port, ISemanticDataType semDataType)
        {
            // First tries the init values defined on the port itself.
            var tInitValues = DataTypeConverter.GetSRInitValues(port, dataElement.ShortName, semDataType.DataType);

            // if one value is null, we can assume that no init values are defined on providing or requesting port
            if (tInitValues != null)
            {
                // The values are accepted only when none is null or of unknown type; otherwise
                // they are looked up on an atomic port of the same net.
                if (!tInitValues.Any(x => x.Value == null || x.Value.ValueType == VariantType.Unknown))
                {
                    return tInitValues;
                }
            }

            if (!portsToInstanceModels.ContainsKey(port))
            {
                // A port outside the index returns whatever the first lookup produced, which may
                // be null or incomplete.
                return tInitValues;
            }

            var tIModel = portsToInstanceModels[port];

            // The net is looked up only in the model the port was indexed to.
            var tPortis = tIModel.LookupNet(port);

            if (tPortis == null)
            {
                return tInitValues;
            }

            // The first atomic port on the net that has elements supplies the init values.
            var tAtomicPort = tPortis.FirstOrDefault(x => x.Parent != null && x.Parent.IsAtomic && x.Elements != null);

            if (tAtomicPort == null)
            {
                return tInitValues;
            }

            // The result replaces the first attempt even if it is again incomplete or null.
            tInitValues = DataTypeConverter.GetSRInitValues(tAtomicPort, dataElement.ShortName, semDataType.DataType);

            return tInitValues;
        }

        /// <summary>
        /// Creates c o for client server port
        /// </summary>
        /// <param name="port">Port</param>
        /// <param name="ecu">Ecu instance</param>
        /// <param name="rootNsDataObjects">Root DataObject NS</param>
        /// <param name="rootNsDataTypes">Root DataType NS</param>
        /// <param name="involvedECUsInConnection">Other involved Ecus in current connection</param>
        /// <param name="envPort">Environment port in current connection</param>
        private void CreateCOsForClientServerPort(PortInstance port, string ecu, INamespace rootNsDataObjects, INamespace rootNsDataTypes,
            Dictionary<string, List<PortInstance>> involvedECUsInConnection = null, PortInstance envPort = null)
        {
            // Returns without creating anything unless the port has a parent and its interface is
            // a client server interface.
            if (port.Parent == null || !((port.DsInterface() as IClientServerInterface) is IClientServerInterface))
            {
                return;
            }

            // The service class is named after the port's short name and lives in a namespace
            // built from the SWC path under the data type root.
            var tClass = ModelFactory.CreateOrGetClass(port.AsrShortName, CreateOrGetNamespace(port.Parent, rootNsDataTypes));
            var tNamespace = CreateOrGetNamespace(port.Parent, rootNsDataObjects);
            // Function prototypes go into a namespace named after the interface, or, without an
            // interface, into one built from the port path.
            var tNamespaceTypes = port.Interface != null ? CreateOrGetNamespace(new [] { port.Interface.Name }, rootNsDataTypes) : CreateOrGetNamespace(port, rootNsDataTypes);    
            var tInterface = port.DsInterface() as IClientServerInterface;
            // The name is made unique among the COs of the SWC's data object namespace.
            var tName = ModelFactory.CreateUniqueNameInFBObjectList(port.AsrShortName, tNamespace.CommunicationObjects);
            var tDescription = port.DsInterface().GetDesc();
            // The "::" path of the port is the prefix of every function path and the default FEP
            // path.
            var tAsrpath = port.GetPath("::");

            var tService = ModelFactory.CreateService(tClass, tName, tDescription, tNamespace, null, mLayer);

            if (tService == null)
            {
                // service creation failed
                return;
            }

            // Mapped operations become functions named after the mapped signal.
            foreach (var tNetworkMapping in port.GetNetworkMappings().Where(x => x.MappedSignal != null && x.Operation != null))
            {
                AddFunctionToService(tNetworkMapping.MappedSignal.ShortName, tAsrpath, tInterface, tNetworkMapping.Operation, tService, tNamespace, tNamespaceTypes);
            }

            // Unmapped operations become functions named after the operation.
            foreach (var tOperation in port.GetAllNonMappedOperations())
            {
                AddFunctionToService(tOperation.ShortName, tAsrpath, tInterface, tOperation, tService, tNamespace, tNamespaceTypes);
            }
    
			string[] paths = { tAsrpath };
			// When this port appears in its ECU's group, the ECU FEP gets the "::" paths of all
			// ports of that ECU.
			if (involvedECUsInConnection != null && involvedECUsInConnection.ContainsKey(ecu) && involvedECUsInConnection[ecu].Any(x => x == port))
            {
                paths = involvedECUsInConnection[ecu].Select(x => x.GetPath("::")).ToArray();
            }

            if (envPort != null)
			{
                // The environment FEP takes the opposite direction to the environment port's role
                // and uses that port's Path property as its path.
                CreateServiceFEP(tService, FBModelFactory.DummyServiceFEPName, string.Empty, !IsSource(envPort), new [] { envPort.Path }, mLayer);
			}

			// As for signals, the port's own ECU FEP is skipped when the port is the environment
			// port, and its ECU is then not excluded below.
			var tIsSenderFep = !(envPort != null && envPort == port);
			if (tIsSenderFep)
			{
				CreateServiceFEP(tService, ecu, IsSource(port), paths);
			}

            if (involvedECUsInConnection != null && involvedECUsInConnection.Count > 0)
            {
                CreateFEPsForInvolvedECUsInPortConnections(tService, involvedECUsInConnection, tIsSenderFep ? ecu : null);
            }

            // Runs after all regular FEPs exist; it does nothing unless dummy FEPs are enabled.
            CreateServiceDummyFEP(tService, mLayer);

            if (rIsVttPro)
            {
                // Binds every Open source to every Open target of the new service.
                AddAbstractBinding(tService);
            }
        }
                
        /// <summary>
        /// Add functions to service
        /// </summary>
        /// <param name="functionName">Function name</param>
        /// <param name="ambassadorPortPath">Ambassador port path</param>
        /// <param name="portInterface">Port interface</param>
        /// <param name="operation">Operation</param>
        /// <param name="service">Service</param>
        /// <param name="nsDataObjects">NS DataObjects</param>
        /// <param name="nsDataTypes">NS DataTypes</param>
        private void AddFunctionToService(string functionName, string ambassadorPortPath, IClientServerInterface portInterface,
            IClientServerOperation operation, IService service, INamespace nsDataObjects, INamespace nsDataTypes)
        {
            // The function path is "<port path>.<operation>", for example "Comp::Swc::Port.Op".
            var tAsrInfo = CreateAsrPath(ambassadorPortPath, operation.ShortName);
            // The prototype name is derived from the function name, for example "Sig1_prototype".
            var tFunctionPrototypeName = functionName + "_prototype";

            IDataType tReturnType = FBLibrary.PredefinedDataTypeFactory.GetVoidDataType();
            if (portInterface.PossibleErrorList != null && portInterface.PossibleErrorList.Count > 0)
            { 
                // An operation whose interface lists possible errors returns an 8-bit int instead
                // of void.
                tReturnType = FBLibrary.PredefinedDataTypeFactory.GetIntDataType(false, 8u);
            }

			if (rIsVttPro)
            {
                // VTT Pro mode always uses a 32-bit int return type and overrides the two cases
                // above.
                tReturnType = FBLibrary.PredefinedDataTypeFactory.GetIntDataType(false, 32u);
            }

            var tFunctionPrototypeParameters = GetMethodParameters(operation);

            // An existing data type with the prototype name is reused as long as it is a function
            // prototype; its return type and parameters are not compared with the ones computed
            // here.
            IFunctionPrototype tFunctionPrototype = nsDataTypes.DataTypes.FirstOrDefault(x => x.Name.Equals(tFunctionPrototypeName)) as IFunctionPrototype ?? 
                ModelFactory.CreateFunctionPrototype(tFunctionPrototypeName, tReturnType, nsDataTypes, false, tFunctionPrototypeParameters);

            // A method with this name is added to the service class only once, even when several
            // ports share the class.
            if (!service.Interface.Methods.Any(x => x.Name.Equals(functionName)))
            {
                ModelFactory.CreateClassMethod(service.Interface, functionName, tFunctionPrototype);
            }

            // The service function is created on every call and carries the function path as its
            // AUTOSAR info.
            ModelFactory.CreateServiceFunction(service, tFunctionPrototype, functionName, operation.GetDesc(), nsDataObjects, tAsrInfo, mLayer);
        }

        /// <summary>
        /// Adds abstract bindings for existing co (if there is a source and target fep)
        /// </summary>
        /// <param name="co">Name</param>
        private void AddAbstractBinding(ICommunicationObject co)
        {
            // Binding needs at least one FEP on each side; a null CO or a one-sided CO gets none.
            if (co == null || !co.SourceFEPs.Any() || !co.TargetFEPs.Any())
            {
                return;
            }

            foreach (var targetFep in co.TargetFEPs)
            {
                foreach (var sourceFep in co.SourceFEPs)
                {
                    // Pairs are skipped when either FEP is Active or an identical source-target
                    // binding exists. For example, two Open sources and one Open target give two
                    // bindings, and a second call adds none.
                    if (targetFep.State == FEPState.Active || sourceFep.State == FEPState.Active || (co.Bindings != null && co.Bindings.AllBindings != null &&  
                        co.Bindings.AllBindings.Any(x => x.SourceFEP == sourceFep && x.TargetFEP == targetFep)))
                    {
                        continue;
                    }

                    // Each remaining source-target pair gets its own Immediate binding.
                    CreateAbstractBinding(co, sourceFep, targetFep);
                }
            }
        }
        
        /// <summary>
        /// Create abstract binding
        /// </summary>
        /// <param name="co">Co</param>
        /// <param name="sourceFEP">Souce fep</param>
        /// <param name="targetFEP">Target fep</param>
        private IBinding CreateAbstractBinding(ICommunicationObject co, IFunctionalEndPoint sourceFEP, IFunctionalEndPoint targetFEP)
        {
            // The additional info and the binding are both assigned to the first library part, or
            // to null if the library has none.
            var tAdditionalInfo = AbstractBindingAPIModelFactory.CreateAbstractBinding();
            tAdditionalInfo.Part = FBLibrary.Parts.FirstOrDefault();
            tAdditionalInfo.ProviderType = DefinitionProvider.ZenraRoUI;
            tAdditionalInfo.Name = "Immediate";

            var tBinding = GeneralApiModelFactory.CreateBinding();
            tBinding.Part = FBLibrary.Parts.FirstOrDefault();
            tBinding.ChangeIsActive(true);
            tBinding.Type = BindingType.Immediate;
            tBinding.Provider = DefinitionProvider.ZenraRoUI;
            tBinding.AdditionalInfo = tAdditionalInfo;

            if (co.Bindings == null)
            {
                // A CO without a bindings container gets one before the first binding is added.
                co.Bindings = GeneralApiModelFactory.CreateBindings();
            }

            tBinding.CommunicationObject = co;
            // The binding is registered with the CO before its FEPs are set.
            co.Bindings.AddToAllBindings(tBinding);
            tBinding.SourceFEP = sourceFEP;
            tBinding.TargetFEP = targetFEP;

            return tBinding;
        }

        /// <summary>
        /// Creates an autosar path from the port and port element
        /// </summary>
        /// <param name="port">The port</param>
        /// <param name="portElement">The port element</param>
        /// <returns>The created autosar path</returns>
        private static string CreateAsrPath(PortInstance port, string portElement)
        {
            // Joins the port's "::" path with the element name through the string overload.
            return CreateAsrPath(port.GetPath("::"), portElement);
        }

        /// <summary>
        /// Creates an autosar path from the port path and port element
        /// </summary>
        /// <param name="portAsrPath">The port path</param>
        /// <param name="portElement">The port element</param>
        /// <returns>The created autosar path</returns>
        private static string CreateAsrPath(string portAsrPath, string portElement)
        {
            // For example, "Comp::Swc::Port" and "Speed" give "Comp::Swc::Port.Speed".
            return portAsrPath + "." + portElement;
        }

        /// <summary>
        /// Returns true if supply port (PR or CS client role)
        /// </summary>
        /// <param name="port">The port</param>
        /// <returns><c>true</c> if supply port, <c>false</c> otherwise</returns>
        private static bool IsSource(PortInstance port)
        {
            // SR ports are sources when they send; every other port counts as a source when it is
            // a client.
            return port.IsSenderReceiver() ? port.IsSender() : port.IsClient();
        }

        /// <summary>
        /// Create FEPs for involved ecus in port connection
        /// </summary>
        /// <param name="co">Communication object</param>
        /// <param name="involvedECUsInConnection">Involved ecus in port connection</param>
        /// <param name="noFEPForThisEcu">Ecu for which no fep shall be created; may be <c>null</c></param>
        /// <param name="dataType">Service or client server data type</param>
        /// <param name="dataElementName">Data element name; may be <c>null</c></param>
        private void CreateFEPsForInvolvedECUsInPortConnections(ICommunicationObject co, Dictionary<string, List<PortInstance>> involvedECUsInConnection, string noFEPForThisEcu, IDataType dataType = null, string dataElementName = null)
        {
            var tSignalPortConnection = co as ISignal;
            var tServicePortConnection = co as IService;

            // Without groups there are no other ECUs to add FEPs for.
            if (involvedECUsInConnection == null || involvedECUsInConnection.Count <= 0)
            {
                return;
            }

            // Every ECU except the excluded one gets a FEP; a null exclusion keeps all of them.
            foreach (var tPortsOfOtherEcu in involvedECUsInConnection.Where(x => x.Key != noFEPForThisEcu))
            {
                var portsOfOtherEcu = tPortsOfOtherEcu.Value;
                var portsFiltered = portsOfOtherEcu.Where(x => x.Parent != null);
                // The shallowest port of that ECU decides the FEP direction and path. The next two
                // lines expect at least one port with a parent.
                var tUsePort = portsFiltered.OrderBy(x => x.Parent.Depth).FirstOrDefault();
                var tIsSource = IsSource(tUsePort);
                var tPortPath = tUsePort.GetPath("::");

                // Signals need an element name to build the path; a signal without one gets no FEP
                // here.
                if (tSignalPortConnection != null && !string.IsNullOrEmpty(dataElementName))
                {
                  // Init values are read from that ECU's own port only when the option is set.
                  var tInitValues = !rCreateInitValues ? null : DataTypeConverter.GetSRInitValues(tUsePort, dataElementName, dataType);
                  var tAsrInfo = CreateAsrPath(tPortPath, dataElementName);
                  CreateSignalFEP(tSignalPortConnection, tPortsOfOtherEcu.Key, tIsSource, new [] { tAsrInfo }, tInitValues, mLayer);
                }
                else if (tServicePortConnection != null)
                {
                    // Service FEPs carry the port's "::" path without an element part.
                    CreateServiceFEP(tServicePortConnection, tPortsOfOtherEcu.Key, tIsSource, new [] { tPortPath });
                }
            }
        }

        /// <summary>
        /// Create service fep
        /// </summary>
        /// <param name="service">Service</param>
        /// <param name="ecu">Ecu instance</param>
        /// <param name="isSourceFep">Flag if its a source fep</param>
        /// <param name="fepPaths">Autosar path of port</param>
        private void CreateServiceFEP(IService service, string ecu, bool isSourceFep, string[] fepPaths)
        {
            // The FEP takes the ECU's name and its description from ecuDict, so the ECU must have
            // been found by InitModel.
            CreateServiceFEP(service, ecu, ecuDict[ecu].GetDesc(), isSourceFep, fepPaths, mLayer);
        }

        /// <summary>
        /// Create service fep
        /// </summary>
        /// <param name="service">Service</param>
        /// <param name="fepName">Name of fep</param>
        /// <param name="description">Description</param>
        /// <param name="isSourceFep">Flag if its a source fep</param>
        /// <param name="fepPaths">Autosar path of port</param>
        /// <param name="layer">Layer</param>
        private void CreateServiceFEP(IService service, string fepName, string description, bool isSourceFep, string[] fepPaths, LayerType layer)
        {
            // The FEP is created with the mode-dependent state, and one importer provider is added
            // per path.
            var tFep = ModelFactory.CreateFEP<IServiceFEP>(service, fepName, description, isSourceFep, layer, null, rFepStateDependingOnIsVttPro);
            foreach (var path in fepPaths)
            {
                ModelFactory.CreateAutosarImporterProviderForFEP(tFep, path, mLayer);
            }
        }

        /// <summary>
        /// Create signal fep
        /// </summary>
        /// <param name="sig">Signal</param>
        /// <param name="ecu">Ecu instance</param>
        /// <param name="isSourceFep">Flag if its a source fep</param>
        /// <param name="initValues">Init values</param>
        /// <param name="fepPaths">Autosar path of port</param>
        /// <param name="layer">Layer</param>
        private void CreateSignalFEP(ISignal sig, string ecu, bool isSourceFep, string[] fepPaths, List<IInitialValue> initValues, LayerType layer)
        {
            // The FEP takes the ECU's name and its description from ecuDict, so the ECU must have
            // been found by InitModel.
            CreateSignalFEP(sig, ecu, ecuDict[ecu].GetDesc(), isSourceFep, fepPaths, initValues, layer);
        }

        /// <summary>
        /// Create signal fep
        /// </summary>
        /// <param name="sig">Signal</param>
        /// <param name="fepName">Name of fep</param>
        /// <param name="description">Description</param>
        /// <param name="isSourceFep">Flag if its a source fep</param>
        /// <param name="initValues">Init values</param>
        /// <param name="fepPaths">Autosar path of port</param>
        /// <param name="layer">Layer</param>
        private void CreateSignalFEP(ISignal sig, string fepName, string description, bool isSourceFep, string[] fepPaths, List<IInitialValue> initValues, LayerType layer)
        {
            // Init values go onto the FEP, and one importer provider is added per path.
            var tFep = ModelFactory.CreateFEP<ISignalFEP>(sig, fepName, description, isSourceFep, layer, initValues, rFepStateDependingOnIsVttPro);
            foreach (var path in fepPaths)
            {
                ModelFactory.CreateAutosarImporterProviderForFEP(tFep, path, layer);
            }
        }

        /// <summary>
        /// Create service dummy fep
        /// </summary>
        /// <param name="service">Service</param>
        /// <param name="layer">Layer</param>
        private void CreateServiceDummyFEP(IService service, LayerType layer)
        {
            // Dummy FEPs are created only when the import option asks for them.
            if (!rCreateDummyServiceFEPs || service == null)
            {
                return;
            }

            // Dummy FEPs get the mode-dependent dummy state, which lets AddAbstractBinding bind
            // them in VTT Pro mode.
            ModelFactory.CreateDummyFEPs<IServiceFEP>(service, false, layer, null,rDummyFepStateDependingOnIsVttPro);
        }

        /// <summary>
        /// Create signal dummy fep
        /// </summary>
        /// <param name="sig">Signal</param>
        /// <param name="layer">Layer</param>
        private void CreateSignalDummyFEP(ISignal sig, LayerType layer)
        {
            // Dummy FEPs are created only when the import option asks for them.
            if (!rCreateDummyServiceFEPs || sig == null)
            {
                return;
            }

            ModelFactory.CreateDummyFEPs<ISignalFEP>(sig, false, layer, null, rDummyFepStateDependingOnIsVttPro);
        }
        
        /// <summary>
        /// Create namespace along PORT path
        /// </summary>
        /// <param name="port">Path of port</param>
        /// <param name="globalNamespace">Namespace on global level</param>
        /// <returns>Done namespace</returns>
        private INamespace CreateOrGetNamespace(PortInstance port, INamespace globalNamespace)
        {
            // Each "/" segment becomes one nested namespace, for example "Comp/Swc/Port" gives
            // Comp, then Swc, then Port.
            var tPortPath = port.GetPath("/").Split('/').ToArray();
            return CreateOrGetNamespace(tPortPath, globalNamespace);
        }

        /// <summary>
        /// Create namespace along SWC path
        /// </summary>
        /// <param name="swc">Swc</param>
        /// <param name="globalNamespace">Namespace on global level</param>
        /// <returns>Done namespace</returns>
        private INamespace CreateOrGetNamespace(SwcInstance swc, INamespace globalNamespace)
        {
            // Each "/" segment becomes one nested namespace, for example "Comp/Swc" gives Comp,
            // then Swc.
            var tSwcPath = swc.GetPath("/").Split('/').ToArray();
            return CreateOrGetNamespace(tSwcPath, globalNamespace);
        }

        /// <summary>
        /// Create namespace along specified path
        /// </summary>
        /// <param name="pathWay">Path</param>
        /// <param name="globalNamespace">Namespace on global level</param>
        /// <returns>Namespace of specified path</returns>
        private INamespace CreateOrGetNamespace(string[] pathWay, INamespace globalNamespace)
        {
          // An empty path returns the given namespace itself.
          if (pathWay == null || !pathWay.Any())
            return globalNamespace;

            var tReturnValue = globalNamespace;

            foreach (var t in pathWay)
            {
                // Each segment is created or reused under the previous one, so the same path
                // always leads to the same namespace.
                tReturnValue = ModelFactory.CreateOrGetNamespace(t, tReturnValue);
            }

            return tReturnValue;
        }

        /// <summary>
        /// Gets the provision fr om ports
        /// </summary>
        /// <param name="ports">The ports</param>
        /// <returns>The provision if one is provide, or all are required get required, otherwise request</returns>
        private PortProvision GetProvisionFromPorts(List<PortInstance> ports)
        {
            // A port list containing Both, or both Provide and Require, gives Both. Only Provide
            // gives Provide, and anything else, including an empty list, gives Require.
            var tProvisionTypes = ports.Select(x => x.PortProvision).Distinct();

            var tIsProvide = tProvisionTypes.Contains(PortProvision.Provide);
            var tIsRequire = tProvisionTypes.Contains(PortProvision.Require);
            var tIsBoth = tProvisionTypes.Contains(PortProvision.Both);

            if (tIsBoth || (tIsProvide && tIsRequire))
            {
                return PortProvision.Both;
            }

            return tIsProvide ? PortProvision.Provide : PortProvision.Require;
        }

        /// <summary>
        /// Gets the method parameters
        /// </summary>
        /// <param name="clientServerOperation">The client server operation</param>
        /// <returns>The method parameters</returns>
        internal IParameter[] GetMethodParameters(IClientServerOperation clientServerOperation)
        {
            // One parameter per operation argument, kept in argument order.
            var tReturnValue = new IParameter[clientServerOperation.ArgumentList.Count];

            for (var i = 0; i < clientServerOperation.ArgumentList.Count; i++)
            {
                var tArgument = clientServerOperation.ArgumentList.ElementAt(i);
                ParameterDirection tParameterDirection;

                if (tArgument.DirectionSpecified)
                {
                    tParameterDirection = EnumMapper.MapParameterDirection(tArgument.Direction);
                }
                else
                {
                    // Arguments without a direction are treated as inputs.
                    tParameterDirection = ParameterDirection.In;
                }

                var tFunctionParameterDataType = DataTypeConverter.GetType((IAutosarDataType)tArgument.Type.Object(), ModelFactory, ModelFactory.RootNsDataTypesSWC, false);

                if (tFunctionParameterDataType == null)
                {
                    // An argument type that cannot be converted becomes void instead of being
                    // dropped, so the parameter count still matches the argument list.
                    tFunctionParameterDataType = DataTypeConverter.CreateSemanticDataType(FBLibrary.PredefinedDataTypeFactory.GetVoidDataType());
                }
                
                var tParameter = ModelFactory.CreateFunctionParameter(tArgument.ShortName, tFunctionParameterDataType, tParameterDirection);

                tReturnValue[i] = tParameter;
            }

            return tReturnValue;
        }
    }
}
