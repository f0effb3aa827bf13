/*
 * Translates the SOME/IP deployment data of an adaptive AUTOSAR model into the function-bus
 * SOME/IP binding that the base class holds in mSomeIPBinding. The cluster entry point works in
 * four steps. First, per channel, it maps MACs, Ethernet segments, application endpoints (AEPs)
 * and IP configs with network endpoints (NEPs), then AEP proxies for all channels. Second come
 * service, method, event, field and event-group configs with SD and FEP configs, third
 * serialization and default settings, and last DeleteEmptySomeIPBinding; the service-interface
 * entry point runs only the last three steps. State passes between steps through two dictionaries:
 * mAepMapping links each DS object owning AEPs to its FB AEPs, and mAepToNepMapping links each DS
 * NEP to the FB AEPs created on it. The overrides MapNEPToAEPs and MapVLANIpConfigCommonProps read
 * these, and FEP configs use mAepMapping to find their AEP proxy, so AEPs have to be mapped first.
 */
using GenTool_CsDataServerDomAsr4.Iface;
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.AUTOSARImporter.Common;

namespace ZenraRo.FunctionBus.AUTOSARImporter.COM
{
    using ZenraRo.FunctionBus.Editing;
    /// <summary>
    /// Adaptive-platform variant of the SOME/IP binding mapper: it reads DS objects such as
    /// service-instance-to-machine mappings and SOME/IP deployments and writes FB objects into
    /// mSomeIPBinding through mModelFactory and SOMEIPBindingTagModelFactory.
    /// </summary>
    internal class FBModelMapperSomeIpBindingAdaptive : FBModelMapperSomeIpBindingBase
    {
        /// <summary>
        /// A dictionary holding all mappings between DS AEPs and FB AEPs
        /// </summary>
        private Dictionary<IARObject, List<IAEP>> mAepMapping;

        /// <summary>
        /// A dictionary for caching the DS NEPs references to the FB AEPs mapped from the previous.
        /// </summary>
        private Dictionary<INetworkEndpoint, List<IAEP>> mAepToNepMapping;
        #region constructor

        public FBModelMapperSomeIpBindingAdaptive(IFunctionBusLibrary fbLibrary, FBModelFactory modelFactory, List<IAUTOSAR> asrModels)
            : base(fbLibrary, modelFactory, asrModels)
        {
            // Both dictionaries are filled only along the cluster entry point and never cleared,
            // so data from earlier calls on the same instance stays visible to later ones.
            mAepMapping = new Dictionary<IARObject, List<IAEP>>();
            mAepToNepMapping = new Dictionary<INetworkEndpoint, List<IAEP>>();
        }

        #endregion

        #region mapping methods

        #region mapping entry methods

        /// <summary>
        /// serviceMapping is grouped by physical channel so that service config names and dummy AEP
        /// proxy names carry the channel's short name. The order matters: FEP configs in step 2
        /// look up the AEP proxies built in step 1, and step 3 takes the first SD server and client
        /// configs that step 2 created as the default settings.
        /// </summary>
        internal void MapSomeIpBindingClusterContext(IEthernetCluster cluster, List<IEthernetPhysicalChannel> channels,
            Dictionary<IPhysicalChannel, Dictionary<ISomeipServiceInterfaceDeployment, IService>> serviceMapping,
            Dictionary<IFunction, ISomeipMethodDeployment> functionMapping,
            Dictionary<ISignal, ISomeipEventDeployment> eventMapping,
            Dictionary<ISomeipEventDeployment, ISignal> fieldNotifierMapping,
            Dictionary<ICOField, ISomeipFieldDeployment> fieldMapping,
            Dictionary<IFunctionalEndPoint, IAdaptivePlatformServiceInstance> fepToDsServiceMapping,
            uint? sdAepPort,
            bool importUnboundAEPs)
        {
            // 1) mapping: basic elements of the channels
            MapSomeIpBindingBasicElements(cluster, channels, sdAepPort, importUnboundAEPs);

            // 2) mapping: serviceinstance -> service
            MapSomeIpBindingServiceRelatedElements(serviceMapping, functionMapping, eventMapping,
                fieldNotifierMapping, fieldMapping, fepToDsServiceMapping);

            // 3) mapping: serialization&defaultsettings
            MapSomeIpBindingSerializationConfigsAndDefaultSettingsAdaptive();

            // 4) remove the binding if it stayed empty
            DeleteEmptySomeIPBinding();
        }

        /// <summary>
        /// Maps one service-interface context without channel data: MapSomeIpBindingAEPs is not
        /// run, so no AEPs or proxies are created here, service config names get no prefix, and
        /// FEPs missing from fepToDsServiceMapping share a dummy proxy named "AEP_Proxy".
        /// </summary>
        internal void MapSomeIpBindingServiceInterfaceContext(
            Dictionary<ISomeipServiceInterfaceDeployment, IService> serviceMapping,
            Dictionary<IFunction, ISomeipMethodDeployment> functionMapping,
            Dictionary<ISignal, ISomeipEventDeployment> eventMapping,
            Dictionary<ISomeipEventDeployment, ISignal> fieldNotifierMapping,
            Dictionary<ICOField, ISomeipFieldDeployment> fieldMapping,
            Dictionary<IFunctionalEndPoint, IAdaptivePlatformServiceInstance> fepToDsServiceMapping,
            uint? sdAepPort,
            bool importUnboundAEPs,
            List<IAUTOSAR> asrModels)
        {
            // mapping: serviceinstance -> service
            MapSomeIpBindingServiceRelatedElements(serviceMapping, functionMapping, eventMapping,
                                                fieldNotifierMapping, fieldMapping, fepToDsServiceMapping);

            // mapping: serialization&defaultsettings
            MapSomeIpBindingSerializationConfigsAndDefaultSettingsAdaptive();

            // remove the binding if it stayed empty
            DeleteEmptySomeIPBinding();
        }

        /// <summary>
        /// Builds the per-channel transport layer: segment, AEPs and IP configs with NEPs for every
        /// channel, then AEP proxies once every channel is done, since proxies pair TCP and UDP
        /// AEPs found anywhere in the binding.
        /// </summary>
        private void MapSomeIpBindingBasicElements(IEthernetCluster cluster, IEnumerable<IEthernetPhysicalChannel> channels, uint? sdAepPort, bool importUnboundAEPs)
        {
            // MACs are mapped before the channel loop, over a one-element cluster list.
            MapSomeIpBindingMACs(new List<IEthernetCluster>() { cluster }, channels);


            // These lists hold DS AEP objects, not FB AEPs, whose NEP is multicast; AEPs in them
            // are left out of proxy creation. The channel lists are created once, outside the
            // loop, and filled by every channel in turn.
            var allMulticastAeps = new List<IARObject>();
            var channelMulticastAeps = new List<IARObject>();
            var channelSDMulticastAeps = new List<IARObject>();
            // Both dictionaries are shared by the whole loop, so the IP-config step of a later
            // channel sees what earlier channels stored in them.
            var dsNepToFbNameMapping = new Dictionary<INEP, Tuple<string, string>>();
            var commonIpAddressProperties = new Dictionary<Tuple<string, string, IEthernetSegment>, IIPConfig>();

            IEthernetSegment ntwSegment;
            foreach (var channel in channels)
            {
                // The segment is fetched first because the IP-config step below needs it.
                ntwSegment = CreateOrGetSomeIpBindingEthernetSegments(channel);
                // AEPs of this channel are mapped before its IP configs so that the multicast
                // lists passed on, and the mAepToNepMapping entries read by
                // MapVLANIpConfigCommonProps and MapNEPToAEPs, already hold this channel's AEPs.
                MapSomeIpBindingAEPs(channel, sdAepPort, importUnboundAEPs, channelMulticastAeps, channelSDMulticastAeps);
                MapSomeIpBindingIpConfigAndNEPs(channel, ntwSegment, channelMulticastAeps, channelSDMulticastAeps, dsNepToFbNameMapping, commonIpAddressProperties);
                // After the loop the multicast and SD multicast lists are merged with Union, which
                // drops duplicate DS objects, and handed to the proxy step as the set of AEPs to
                // skip.
                allMulticastAeps.AddRange(channelMulticastAeps);
            }

            // Map the proxy AEPs, skipping the multicast and SD multicast AEPs
            MapSomeIpBindingAEPProxies(allMulticastAeps.Union(channelSDMulticastAeps));
        }

        ///<summary>
        /// Maps AEPs from the given description sample ethernetClusterDS and adds them to the binding.
        /// The set of all created AEPs: System.MultipleBindings.Binding.SOMEIPBinding.AEPs
        /// Pre-condition: set sd AEPPort to Binding.Parameter.SD-Port (Specific FB Data)
        ///</summary>
        private void MapSomeIpBindingAEPs(IEthernetPhysicalChannel channel, uint? sdAepPort, bool importUnboundAEPs, List<IARObject> channelMulticastAEPs, List<IARObject> channelSDMulticastAEPs)
        {
            // Scoped to this one call, so AEPs are reused only within a channel; the same port on
            // NEPs of two channels yields two FB AEPs.
            var alreadyMappedUniqueAEPs = new List<Tuple<IARObject, bool, int, INetworkEndpoint>>(); // already mapped AEP, UDP flag, port and the NEP where the AEP is unique
            // Count before the connector pass; if it is unchanged afterwards, no connector
            // produced an SD multicast AEP and the SD fallback at the end runs.
            var sdMulticastCountBefore = channelSDMulticastAEPs.Count;

            // Get all communication connectors referencing this channel
            foreach (var channelRef in channel.CommConnectorList)
            {
                // Connector references that do not resolve to an Ethernet connector are skipped.
                var comCon = channelRef.CommunicationConnector.ResolveLink<IEthernetCommunicationConnector>();
                if (comCon is null) continue;

                // Collects the connector's NEP references without duplicates, compared by
                // reference Value, so a NEP listed twice is not mapped twice.
                var networkEndpointList = new List<INetworkEndpoint_Ref>();

                foreach (var dsNepRef in comCon.NetworkEndpointList)
                {
                    // Assure that every NEP is only resolved once
                    if (!networkEndpointList.Any(nr => nr.Value == dsNepRef.Value))
                    {
                        networkEndpointList.Add(dsNepRef);
                    }
                }

                // The unicast NEP is appended unless the list already holds it, so a connector
                // whose only NEP is the unicast one still gets AEPs.
                if (comCon.UnicastNetworkEndpointSpecified &&
                    !networkEndpointList.Any(nr => nr.Value == comCon.UnicastNetworkEndpoint.Value))
                {
                    networkEndpointList.Add(comCon.UnicastNetworkEndpoint);
                }

                foreach (var networkEndpointRef in networkEndpointList)
                {
                    var dsAepNep = networkEndpointRef.ResolveLink();
                    // Unresolvable NEP references are skipped.
                    if (dsAepNep is null) continue;

                    // Decides whether AEPs on this NEP go to the multicast or SD multicast lists
                    // inside MapSomeIpBindingAEP.
                    bool isMulticastNEP = dsAepNep.IsMulticastNEP();

                    // ApplicationEndpoint
                    foreach (var dsAepRef in comCon.ReferencedFromList)
                    {
                        // Every referrer of the connector is tried for every NEP, so one mapping
                        // produces AEPs on each NEP of the connector unless they are matched as
                        // duplicates.
                        var dsService2MachineMapping =
                            dsAepRef.Owner as ISomeipServiceInstanceToMachineMapping;

                        // Only mappings with a service instance and at least one of the UDP and
                        // TCP ports are used.
                        if (dsService2MachineMapping is null || !dsService2MachineMapping.ServiceInstanceSpecified) continue;
                        if (!dsService2MachineMapping.TcpPortSpecified && !dsService2MachineMapping.UdpPortSpecified) continue;

                        // The service instance, not the mapping, becomes the aepObject key in
                        // mAepMapping, so AEPs from several mappings of one instance gather under
                        // one key and FEP configs later find their proxy through it.
                        var dsServiceInstance = dsService2MachineMapping.ServiceInstance.ResolveLink<IAdaptivePlatformServiceInstance>();
                        if (dsServiceInstance is null || !dsServiceInstance.ServiceInterfaceSpecified) continue;

                        // A mapping with both ports yields two AEPs, the UDP one first; UDP 30501
                        // and TCP 30501 on one NEP give two AEPs with equal port that
                        // MapSomeIpBindingAEPProxies can join in one proxy once both carry the
                        // same FB NEP.
                        if (dsService2MachineMapping.UdpPortSpecified)
                        {
                            var udpPort = dsService2MachineMapping.UdpPort.GetAsrIntAsInt();
                            MapSomeIpBindingAEP(dsAepNep, isMulticastNEP, dsService2MachineMapping.ShortName, dsService2MachineMapping.GetDesc(), sdAepPort,
                                dsServiceInstance, true, udpPort, alreadyMappedUniqueAEPs, channelMulticastAEPs, channelSDMulticastAEPs);
                        }

                        if (dsService2MachineMapping.TcpPortSpecified)
                        {
                            var tcpPort = dsService2MachineMapping.TcpPort.GetAsrIntAsInt();
                            MapSomeIpBindingAEP(dsAepNep, isMulticastNEP, dsService2MachineMapping.ShortName, dsService2MachineMapping.GetDesc(), sdAepPort,
                                dsServiceInstance, false, tcpPort, alreadyMappedUniqueAEPs, channelMulticastAEPs, channelSDMulticastAEPs);
                        }
                    }
                }
            }

            // Handle SD PortAEPs referenced only by NEPs from the physical channel (no ServiceInstanceToMachineMapping for them)
            if (channelSDMulticastAEPs.Count == sdMulticastCountBefore && sdAepPort.HasValue)
            {
                // Fallback when the connectors gave no SD multicast AEP and an SD port is given:
                // each NEP of the channel is searched for an SD element referring to it.
                foreach (var dsNepOfChannel in channel.NetworkEndpointList)
                {
                    // Only referrers owned by a SOME/IP service discovery element count.
                    var sdDsList = dsNepOfChannel.ReferencedFromList
                                .Where(nepR => nepR.Owner is ISomeipServiceDiscovery)
                                .Select(nepR => nepR.Owner as ISomeipServiceDiscovery);

                    // The first SD element whose port equals sdAepPort is used; with sdAepPort
                    // 30490, an element with port 30490 is taken and one with 30491 is ignored.
                    var cp = sdDsList.Where(sd => sd.SomeipServiceDiscoveryPortSpecified &&
                                                  sd.SomeipServiceDiscoveryPort.GetAsrIntAsInt() == sdAepPort
                                           ).FirstOrDefault();

                    // NEPs without such an element get no SD AEP.
                    if (cp is null) continue;

                    // isMulticastNEP is passed as true and the port equals sdAepPort, so the SD
                    // element lands in the SD multicast list; the name is the channel short name
                    // plus "_SdAEP", e.g. "Eth0_SdAEP" before uniquing.
                    MapSomeIpBindingAEP(dsNepOfChannel, true, channel.ShortName + "_" + "SdAEP", "", sdAepPort,
                                        cp, true, (int)sdAepPort!, alreadyMappedUniqueAEPs, channelMulticastAEPs, channelSDMulticastAEPs);
                }
            }
        }

        /// <summary>
        /// Adds the given AEP to the system binding if it is unique and the system binding does not contain it already.
        /// Adds the pair of DS AEP and corresponding FB AEP to a local temporary mapping.
        /// </summary>
        /// <param name="dsAepNep">The NEP which is contained in the ApplicationEndpoint</param>
        /// <param name="portNumber">The port number</param>
        /// <param name="name">The name of the AEP to be mapped.</param>
        /// <param name="comment">The comment of the AEP to be mapped.</param>
        /// <param name="sdAepPort">SD AEP Port (Specific FB Data)</param>
        /// <param name="aepObject">The IARObject of the AEP defintion in DS, serves as a key for the dictionary aepMapping.</param>
        private void MapSomeIpBindingAEP(INetworkEndpoint dsAepNep, bool isMulticastNEP, string name, string comment, uint? sdAepPort, IARObject aepObject, bool isUdp, int portNumber,
            List<Tuple<IARObject, bool, int, INetworkEndpoint>> alreadyMappedUniqueAEPs,
            List<IARObject> channelMulticastAEPs, List<IARObject> channelSDMulticastAEPs)
        {
            // An earlier AEP is reused when port and protocol match and it lies on the same NEP or
            // on a NEP sharing at least one IP address. Example: UDP 30501 mapped on one NEP, then
            // UDP 30501 on another NEP sharing an address with it matches, while TCP 30501 there
            // does not.
            var matchingAEP = alreadyMappedUniqueAEPs.FirstOrDefault(aep => aep.Item3 == portNumber &&
                                                                     aep.Item2 == isUdp &&
                                                                     (aep.Item4 == dsAepNep
                                                                      || aep.Item4.GetNepIpAddresses().Intersect(dsAepNep.GetNepIpAddresses()).Count() > 0));
            if (matchingAEP is not null)
            {
                // The new key gets the very List of the matched key, which always exists because
                // every recorded tuple's key is added to mAepMapping when its AEP is created; a
                // key already present keeps its own list.
                if (!mAepMapping.ContainsKey(aepObject))
                {
                    mAepMapping.Add(aepObject, mAepMapping[matchingAEP.Item1]);
                }
                // The DS object is still classified as multicast or SD multicast so that proxy
                // creation skips it and IP configs can pick it.
                if (isMulticastNEP)
                {
                    if (portNumber == sdAepPort && sdAepPort.HasValue)
                    {
                        channelSDMulticastAEPs.Add(aepObject);
                    }
                    else
                    {
                        channelMulticastAEPs.Add(aepObject);
                    }
                }
                // Returns without touching mAepToNepMapping, so the reused FB AEP is not linked to
                // this NEP.
                return;
            }
            // Recorded before creation so later calls in this channel can match it.
            alreadyMappedUniqueAEPs.Add(Tuple.Create(aepObject, isUdp, portNumber, dsAepNep));

            // System binding 
            var uniqueName = mModelFactory.CreateUniqueNameInSomeIPBinding(name);
            // The port is cast to uint for the FB AEP, and the name is the given name passed
            // through CreateUniqueNameInSomeIPBinding.
            var fbAep = mModelFactory.CreateAEP(uniqueName, comment, isUdp, (uint)portNumber, mSomeIPBinding);
            if (isMulticastNEP)
            {
                // SD multicast only when an SD port is given and equals the AEP port; any other
                // multicast AEP goes to the plain multicast list.
                if (fbAep.Port == sdAepPort && sdAepPort.HasValue)
                {
                    channelSDMulticastAEPs.Add(aepObject);
                }
                else
                {
                    channelMulticastAEPs.Add(aepObject);
                }
            }

            // Records the new AEP under its DS NEP, creating the list on first use.
            if (!mAepToNepMapping.ContainsKey(dsAepNep))
            {
                mAepToNepMapping[dsAepNep] = new List<IAEP>();
            }
            mAepToNepMapping[dsAepNep].Add(fbAep);
            // Appends to an existing key's list, for example the TCP AEP after the UDP AEP of one
            // service instance; if that list is shared with aliased keys, they see the new AEP
            // too.
            if (mAepMapping.ContainsKey(aepObject))
            {
                mAepMapping[aepObject].Add(fbAep);
            }
            else
            {
                mAepMapping.Add(aepObject, new List<IAEP>() { fbAep });
            }
        }

        /// <summary>
        /// Moves every FB AEP created on the given DS NEP to the FB NEP; a NEP with no created AEPs
        /// is left alone.
        /// </summary>
        protected override void MapNEPToAEPs(INetworkEndpoint dsNep, INEP fbNep)
        {
            if (mAepToNepMapping.ContainsKey(dsNep))
                mAepToNepMapping[dsNep].ForEach(aep => aep.ChangeNEP(fbNep));
        }

        /// <summary>
        /// Builds AEP proxies pairing a TCP and a UDP AEP, skipping any AEP whose DS object is in
        /// the given multicast set.
        /// </summary>
        private void MapSomeIpBindingAEPProxies(IEnumerable<IARObject> multicastAndSdMulticastAeps)
        {
            // Both are deferred queries over mSomeIPBinding.AEPs, evaluated anew on each
            // enumeration; the protocol string must be exactly "TCP" or "UDP", so an AEP with any
            // other value gets no proxy.
            var tcpAeps = mSomeIPBinding.AEPs.Where(aep => aep.Protocol == "TCP");
            var udpAeps = mSomeIPBinding.AEPs.Where(aep => aep.Protocol == "UDP");

            // Create a AEPProxy for each TCP AEP
            foreach (var tcpAEP in tcpAeps)
            {
                // Reverse lookup of the DS object by scanning every key's list; with shared lists
                // the first key holding the AEP is returned, and an AEP with no DS object is not
                // skipped.
                var tcpDsAep = mAepMapping.Keys.FirstOrDefault(k => mAepMapping[k].Contains(tcpAEP));
                if (tcpDsAep is not null && multicastAndSdMulticastAeps.Contains(tcpDsAep))
                {
                    continue;
                }

                var isProxyAepCreated = false;

                // Search for a matching UDP AEP
                foreach (var udpAEP in udpAeps)
                {
                    var udpDsAep = mAepMapping.Keys.FirstOrDefault(k => mAepMapping[k].Contains(udpAEP));
                    if (udpDsAep is not null && multicastAndSdMulticastAeps.Contains(udpDsAep))
                    {
                        continue;
                    }

                    // A UDP AEP pairs with this TCP AEP when both have the same NEP and port; only
                    // the first such UDP AEP is used.
                    if (tcpAEP.NEP == udpAEP.NEP && tcpAEP.Port == udpAEP.Port && tcpAEP.Protocol != udpAEP.Protocol)
                    {
                        mModelFactory.CreateAEPProxy(tcpAEP, udpAEP, null, mSomeIPBinding);
                        isProxyAepCreated = true;
                        break;
                    }
                }

                // AEPProxy with TCP AEP only
                if (isProxyAepCreated is false)
                {
                    // A TCP AEP with no partner gets a TCP-only proxy.
                    mModelFactory.CreateAEPProxy(tcpAEP, null, null, mSomeIPBinding); // No UDP AEP
                }
            }

            // Create a AEPProxy for each free UDP AEP
            foreach (var udpAEP in udpAeps)
            {
                // Second pass: every non-multicast UDP AEP not yet the UDP side of a proxy gets a
                // UDP-only proxy; that check compares AEP names, so it depends on names being
                // unique in the binding.
                var udpDsAep = mAepMapping.Keys.FirstOrDefault(k => mAepMapping[k].Contains(udpAEP));
                if (udpDsAep is not null && multicastAndSdMulticastAeps.Contains(udpDsAep))
                {
                    continue;
                }

                // Check if UDP AEP is already inside an AEPProxy
                if (mSomeIPBinding.AEPProxies.Any(p => p.UnreliableAEP is not null && p.UnreliableAEP.Name == udpAEP.Name) is false)
                {
                    mModelFactory.CreateAEPProxy(null, udpAEP, null, mSomeIPBinding); // No TCP AEP
                }
            }
        }

        /// <summary>
        /// Sets the multicast and SD multicast AEPs of an IP config from the DS objects collected
        /// in MapSomeIpBindingAEPs; it acts only when AEPType is IARObject, the element type of the
        /// lists this class builds, and returns for any other type.
        /// </summary>
        protected override void MapVLANIpConfigCommonProps<AEPType>(IIPConfig fbIpConfig, INetworkEndpoint dsNep, List<AEPType> channelMulticastAeps, List<AEPType> channelSDMulticastAeps)
        {
            if (typeof(AEPType) != typeof(IARObject))
            {
                return;
            }

            var channelMulticastAepsARObject = channelMulticastAeps.Cast<IARObject>();
            var channelSDMulticastAepsARObject = channelSDMulticastAeps.Cast<IARObject>();

            // Only an IP config without a multicast AEP is filled, so a value already set is kept.
            if (fbIpConfig.MulticastAEP is null)
            {
                // A DS object qualifies when its FB AEPs overlap the FB AEPs created on dsNep; the
                // first in list order is used. The indexer mAepMapping[dsAep] finds its key
                // because MapSomeIpBindingAEP adds every object it puts into these lists to
                // mAepMapping.
                var dsMulticastAepRef = channelMulticastAepsARObject.Where(dsAep => mAepToNepMapping.ContainsKey(dsNep)
                                                                                    && mAepToNepMapping[dsNep].Intersect(mAepMapping[dsAep]).Any());
                var dsMulticastAep = dsMulticastAepRef.FirstOrDefault();
                if(dsMulticastAep != null) {
                    if(mAepMapping.TryGetValue(dsMulticastAep, out List<IAEP> multicastAeps)) {
                        // The first FB AEP in that object's list is taken, the earliest one
                        // created or shared for it.
                        fbIpConfig.ChangeMulticastAEP(multicastAeps.First());
                    }
                }
            }

            // Same selection for the SD multicast AEP, drawn from the SD list.
            if (fbIpConfig.SDMulticastAEP is null)
            {
                var dsSDMulticastAepRef = channelSDMulticastAepsARObject.Where(dsAep => mAepToNepMapping.ContainsKey(dsNep)
                                                                                    && mAepToNepMapping[dsNep].Intersect(mAepMapping[dsAep]).Any());
                var dsSDMulticastAep = dsSDMulticastAepRef.FirstOrDefault();
                if (dsSDMulticastAep != null)
                {
                    if (mAepMapping.TryGetValue(dsSDMulticastAep, out List<IAEP> multicastAeps))
                    {
                        fbIpConfig.ChangeSDMulticastAEP(multicastAeps.First());
                    }
                }
            }
        }
        /// <summary>
        /// Builds one serialization config and the default settings for the binding. It runs after
        /// the service-related step so the SD client and server configs it picks up already exist;
        /// with none, FirstOrDefault leaves those defaults null.
        /// </summary>
        private void MapSomeIpBindingSerializationConfigsAndDefaultSettingsAdaptive()
        {
            var defaultSettings = SOMEIPBindingTagModelFactory.CreateDefaultSettings();
            defaultSettings.SDClientConfig = mSomeIPBinding.SDClientConfigs.FirstOrDefault();
            defaultSettings.SDServerConfig = mSomeIPBinding.SDServerConfigs.FirstOrDefault();

            var serializationConfig = SOMEIPBindingTagModelFactory.CreateSerializationConfig();
            // Item1 is the transformation element supplying name and description; Item2 holds the
            // entries read below.
            var props = mAsrModels.GetSOMEIPTransformationPropsAdaptive();

            // Without transformation props only a placeholder name based on "SerializationConfig"
            // is set and every other value stays at the factory default.
            if (props is not null)
            {
                var name = mModelFactory.CreateUniqueNameInSomeIPBinding(props.Item1.ShortName);

                serializationConfig.Name = name;
                serializationConfig.Comment = props.Item1.GetDesc();

                var alignmentSet = false;
                var byteOrderSet = false;

                foreach (var entry in props.Item2)
                {
                    // Alignment and byte order come from the first entry specifying each, and the
                    // loop stops once both are set. An entry with alignment 0 leaves Alignment at
                    // 0, so a later entry can still overwrite it.
                    if (entry.AlignmentSpecified && serializationConfig.Alignment == 0u)
                    {
                        serializationConfig.ChangeAlignment(entry.Alignment.GetAsrIntAsUInt());
                        alignmentSet = true;
                    }

                    if (entry.ByteOrderSpecified && serializationConfig.ByteOrder == ByteOrderType.Undefined)
                    {
                        serializationConfig.ChangeByteOrder(EnumMapper.MapByteOrder(entry.ByteOrder));
                        byteOrderSet = true;
                    }

                    if (alignmentSet && byteOrderSet) break;
                }

                // All three length-field sizes are gathered from every entry, not just the first.
                var arrayLengthFieldSizes = new List<uint>();
                var structLengthFieldSizes = new List<uint>();
                var unionLengthFieldSizes = new List<uint>();

                foreach (var entry in props.Item2)
                {
                    if (entry.SizeOfArrayLengthFieldSpecified)
                    {
                        arrayLengthFieldSizes.Add(entry.SizeOfArrayLengthField.GetAsrIntAsUInt());
                    }
                    if (entry.SizeOfStructLengthFieldSpecified)
                    {
                        structLengthFieldSizes.Add(entry.SizeOfStructLengthField.GetAsrIntAsUInt());
                    }

                    if (entry.SizeOfUnionLengthFieldSpecified)
                    {
                        unionLengthFieldSizes.Add(entry.SizeOfUnionLengthField.GetAsrIntAsUInt());
                    }
                }

                // A size is set only when all entries specifying it agree: sizes 4 and 4 give 4,
                // sizes 4 and 2 leave the factory value, and no entries leave it too.
                if (arrayLengthFieldSizes.Count > 0)
                {
                    if (arrayLengthFieldSizes.All(x => x == arrayLengthFieldSizes[0]))
                    {
                        serializationConfig.ChangeArrayLengthFieldSize(arrayLengthFieldSizes[0]);
                    }
                }

                if (structLengthFieldSizes.Count > 0)
                {
                    if (structLengthFieldSizes.All(x => x == structLengthFieldSizes[0]))
                    {
                        serializationConfig.ChangeStructLengthFieldSize(structLengthFieldSizes[0]);
                    }
                }

                if (unionLengthFieldSizes.Count > 0)
                {
                    if (unionLengthFieldSizes.All(x => x == unionLengthFieldSizes[0]))
                    {
                        serializationConfig.ChangeUnionLengthFieldSize(unionLengthFieldSizes[0]);
                    }
                }
            }
            else
            {
                //set a dummy name
                serializationConfig.Name = mModelFactory.CreateUniqueNameInSomeIPBinding("SerializationConfig");
            }

            // The same config becomes the default serialization config and an element of the
            // binding's list.
            defaultSettings.SerializationConfig = serializationConfig;

            mSomeIPBinding.AddSerializationConfig(serializationConfig);
            mSomeIPBinding.ChangeDefaultSettings(defaultSettings);
        }
        #region ServiceRelatedElements

        /// <summary>
        /// Channel variant: each service gets a config named with its channel's short name as
        /// prefix, then its FEP configs, whose dummy proxy is named after the same channel.
        /// </summary>
        private void MapSomeIpBindingServiceRelatedElements(Dictionary<IPhysicalChannel, Dictionary<ISomeipServiceInterfaceDeployment, IService>> serviceMapping,
                                                            Dictionary<IFunction, ISomeipMethodDeployment> functionMapping,
                                                            Dictionary<ISignal, ISomeipEventDeployment> eventMapping,
                                                            Dictionary<ISomeipEventDeployment, ISignal> fieldNotifierMapping,
                                                            Dictionary<ICOField, ISomeipFieldDeployment> fieldMapping,
                                                            Dictionary<IFunctionalEndPoint, IAdaptivePlatformServiceInstance> fepToDsServiceMapping)
        {
            foreach (var channelEntry in serviceMapping)
            {
                foreach (var dsServiceEntry in channelEntry.Value)
                {
                    var config = MapSomeIpBindingServiceConfig(dsServiceEntry.Value, dsServiceEntry.Key, functionMapping,
                                                                        eventMapping, fieldNotifierMapping, fieldMapping, channelEntry.Key.ShortName);

                    // FEP configs come after the service config because client FEPs subscribe to
                    // its event group configs.
                    MapSomeIpBindingFEPConfigs(dsServiceEntry.Value, dsServiceEntry.Key, config, fepToDsServiceMapping, channelEntry.Key.ShortName);
                }
            }
        }
        /// <summary>
        /// Interface variant: config names get no prefix, since null becomes an empty string in
        /// MapSomeIpBindingServiceConfig, and the dummy proxy prefix is "AEP".
        /// </summary>
        private void MapSomeIpBindingServiceRelatedElements(Dictionary<ISomeipServiceInterfaceDeployment, IService> serviceMapping,
                                                            Dictionary<IFunction, ISomeipMethodDeployment> functionMapping,
                                                            Dictionary<ISignal, ISomeipEventDeployment> eventMapping,
                                                            Dictionary<ISomeipEventDeployment, ISignal> fieldNotifierMapping,
                                                            Dictionary<ICOField, ISomeipFieldDeployment> fieldMapping,
                                                            Dictionary<IFunctionalEndPoint, IAdaptivePlatformServiceInstance> fepToDsServiceMapping)
        {
            foreach (var dsServiceEntry in serviceMapping)
            {
                var config = MapSomeIpBindingServiceConfig(dsServiceEntry.Value, dsServiceEntry.Key, functionMapping,
                                                                    eventMapping, fieldNotifierMapping, fieldMapping, null);
                MapSomeIpBindingFEPConfigs(dsServiceEntry.Value, dsServiceEntry.Key, config, fepToDsServiceMapping, "AEP");
            }
        }

        /// <summary>
        /// Creates a server FEP config for each target FEP and a client FEP config for each source
        /// FEP of the service, each tied to an AEP proxy.
        /// </summary>
        private void MapSomeIpBindingFEPConfigs(IService fbService, ISomeipServiceInterfaceDeployment dsService, IServiceConfig serviceConfig,
                                                Dictionary<IFunctionalEndPoint, IAdaptivePlatformServiceInstance> fepToDsServiceMapping, string dummyAepProxyPrefix)
        {
            // The instance id for server configs comes from the first provided SOME/IP service
            // instance referring to the deployment that specifies ServiceInstanceId, kept in
            // majorVersion; it stays 0 when none does.
            var majorVersion = 0u;
            foreach (var dsReferrer in dsService.ReferencedFromList)
            {
                var dsProv = dsReferrer.Owner as IProvidedSomeipServiceInstance;
                if (dsProv is not null && dsProv.ServiceInstanceIdSpecified)
                {
                     majorVersion = dsProv.ServiceInstanceId.GetAsrIntAsUInt();
                     break;
                }
            }

            foreach (var fbTargetFep in fbService.TargetFEPs)
            {
                var fbServerFepConfig = SOMEIPBindingTagModelFactory.CreateServerFEPConfig();
                // The cast yields null for a FEP that is not an IServiceFEP.
                fbServerFepConfig.FEP = fbTargetFep as IServiceFEP;

                // instanceid mapping (get from service -> fep)
                fbServerFepConfig.ChangeInstanceId(majorVersion);

                // mapping last: aepproxy
                if (fepToDsServiceMapping.TryGetValue(fbTargetFep, out IAdaptivePlatformServiceInstance? dsServiceInstance))
                {
                    // The proxy is the first one whose TCP or UDP AEP is among the instance's
                    // AEPs; if none is found the config gets no proxy. mAepMapping is filled only
                    // by the cluster entry point, so in the interface entry point a mapped FEP
                    // finds no AEPs unless a cluster mapping already ran on this instance.
                    if (mAepMapping.TryGetValue(dsServiceInstance, out var serviceAEPs))
                    {
                        var fbAEPProxy = mSomeIPBinding.AEPProxies.FirstOrDefault(p => serviceAEPs.Contains(p.ReliableAEP) ||
                                                                                     serviceAEPs.Contains(p.UnreliableAEP));
                        if (fbAEPProxy is not null)
                        {
                            fbServerFepConfig.ChangeAEPProxy(fbAEPProxy);
                        }
                    }
                }
                else
                {
                    // FEPs with no DS service instance share one dummy proxy named prefix plus
                    // "_Proxy", e.g. "Eth0_Proxy".
                    fbServerFepConfig.ChangeAEPProxy(mModelFactory.CreateOrGetDummyAEPProxy(dummyAepProxyPrefix + "_Proxy", mSomeIPBinding));
                }

                mSomeIPBinding.AddServerFEPConfig(fbServerFepConfig);
            }

            // Client configs use the same proxy lookup but get no instance id.
            foreach (var fbSourceFep in fbService.SourceFEPs)
            {
                var fbClientFepConfig = SOMEIPBindingTagModelFactory.CreateClientFEPConfig();
                fbClientFepConfig.FEP = fbSourceFep as IServiceFEP;


                if (fepToDsServiceMapping.TryGetValue(fbSourceFep, out IAdaptivePlatformServiceInstance? dsServiceInstance))
                {
                    if (mAepMapping.TryGetValue(dsServiceInstance, out var dsServiceAEPs))
                    {
                        var fbAEPProxy = mSomeIPBinding.AEPProxies.FirstOrDefault(p => dsServiceAEPs.Contains(p.ReliableAEP) ||
                                                                               dsServiceAEPs.Contains(p.UnreliableAEP));
                        if (fbAEPProxy is not null)
                        {
                            fbClientFepConfig.ChangeAEPProxy(fbAEPProxy);
                        }
                    }
                }
                else
                {
                    fbClientFepConfig.ChangeAEPProxy(mModelFactory.CreateOrGetDummyAEPProxy(dummyAepProxyPrefix + "_Proxy", mSomeIPBinding));
                }

                // A client subscribes to every event group config of the service; with no event
                // groups no subscription is set.
                if (serviceConfig.EventGroupConfigs.Count() > 0)
                {
                    var fbClientServerEgSubscription = SOMEIPBindingTagModelFactory.CreateClientServerEventGroupSubscription();
                    foreach (var eg in serviceConfig.EventGroupConfigs)
                    {
                        fbClientServerEgSubscription.AddSubscribedEventGroup(eg);
                    }

                    fbClientFepConfig.ClientServerEventGroupSubscription = fbClientServerEgSubscription;
                }

                mSomeIPBinding.AddClientFEPConfig(fbClientFepConfig);
            }
        }

        /// <summary>
        /// Creates the service config with its method, event, field and event group configs, plus
        /// the binding's first SD server and client configs if still missing, then adds it to the
        /// binding and returns it for FEP mapping.
        /// </summary>
        private IServiceConfig MapSomeIpBindingServiceConfig(IService fbService, ISomeipServiceInterfaceDeployment dsService, Dictionary<IFunction, ISomeipMethodDeployment> functionMapping,
                                        Dictionary<ISignal, ISomeipEventDeployment> eventMapping, Dictionary<ISomeipEventDeployment, ISignal> fieldNotifierMapping,
                                        Dictionary<ICOField, ISomeipFieldDeployment> fieldMapping, string namePrefix)
        {
            // services
            namePrefix = namePrefix is not null ? namePrefix + "_" : "";

            // Example: prefix "Eth0" and service "Seat" give "Eth0_Seat" before uniquing; a null
            // prefix gives "Seat".
            var name = mModelFactory.CreateUniqueNameInSomeIPBinding(namePrefix + fbService.Name);
            var fbServiceConfig = SOMEIPBindingTagModelFactory.CreateServiceConfig();
            fbServiceConfig.Service = fbService;
            fbServiceConfig.Name = name;
            // ServiceId stays at the factory value when the deployment has no interface id.
            if (dsService.ServiceInterfaceIdSpecified)
                fbServiceConfig.ServiceId = dsService.ServiceInterfaceId.GetAsrIntAsUInt();

            // methods
            fbServiceConfig.ReliableMethods = MapSomeIpBindingMethodConfigs(fbService, fbServiceConfig, functionMapping);

            // events
            fbServiceConfig.ReliableEvents = MapSomeIpBindingEventConfigs(fbService, fbServiceConfig, eventMapping);

            // fields
            MapSomeIpBindingFieldConfigs2(fbService, fbServiceConfig, fieldMapping);

            // event groups
            MapSomeIpBindingEventGroupConfig(fbService, fbServiceConfig, dsService.EventGroupList, eventMapping, fieldNotifierMapping);

            // The Count() < 1 checks look at the whole binding, so only the first SD server and
            // the first SD client config met across all services are created; later services get
            // none of their own.
            foreach (var dsReferrer in dsService.ReferencedFromList)
            {
                if (dsReferrer.Owner is IProvidedSomeipServiceInstance)
                {
                    var dsProv = dsReferrer.Owner as IProvidedSomeipServiceInstance;

                    if (dsProv.SdServerConfigSpecified && mSomeIPBinding.SDServerConfigs.Count() < 1)
                    {
                        MapSomeIpBindingSdServerConfig(dsProv.SdServerConfig, namePrefix);
                    }
                }
                else if (dsReferrer.Owner is IRequiredSomeipServiceInstance)
                {
                    var dsReq = dsReferrer.Owner as IRequiredSomeipServiceInstance;

                    if (dsReq.SdClientConfigSpecified && mSomeIPBinding.SDClientConfigs.Count() < 1)
                    {
                        MapSomeIpBindingSdClientConfig(dsReq.SdClientConfig, namePrefix);
                    }
                }
            }

            if (dsService.ServiceInterfaceVersionSpecified)
            {
                // Version strings are parsed as unsigned integers; a value that does not parse,
                // such as "1.0", leaves the version unchanged.
                if (dsService.ServiceInterfaceVersion.MajorVersionSpecified && UInt32.TryParse(dsService.ServiceInterfaceVersion.MajorVersion, out UInt32 majorVersion))
                {
                    fbServiceConfig.ChangeMajorVersion(majorVersion);
                }

                if (dsService.ServiceInterfaceVersion.MinorVersionSpecified && UInt32.TryParse(dsService.ServiceInterfaceVersion.MinorVersion, out UInt32 minorVersion))
                {
                    fbServiceConfig.ChangeMinorVersion(minorVersion);
                }
            }

            mSomeIPBinding.AddServiceConfig(fbServiceConfig);

            return fbServiceConfig;
        }

        /// <summary>
        /// Creates a method config for every method, mapped or not, and returns the value stored as
        /// ReliableMethods: true unless some method deployment specifies a protocol other than TCP.
        /// TCP and UDP methods give false; methods without deployment or protocol, or no methods at
        /// all, give true.
        /// </summary>
        private bool MapSomeIpBindingMethodConfigs(IService fbService, IServiceConfig serviceConfig, Dictionary<IFunction, ISomeipMethodDeployment> functionMapping)
        {
            // for defining TransportProtocol in Service Config
            var isTcp = true;
            foreach (var fbFunction in fbService.Methods)
            {
                var fbMethodConfig = SOMEIPBindingTagModelFactory.CreateMethodConfig();
                fbMethodConfig.Method = fbFunction;
                fbMethodConfig.ChangeProviderType(DefinitionProvider.AUTOSARSomeIp);
                // Method id and protocol come from the DS method deployment when there is one.
                if (functionMapping.TryGetValue(fbFunction, out ISomeipMethodDeployment dsMtdProps))
                {
                    if (dsMtdProps.MethodIdSpecified)
                        fbMethodConfig.MethodId = dsMtdProps.MethodId.GetAsrIntAsUInt();

                    // specify ReliableMethods
                    if (dsMtdProps.TransportProtocolSpecified)
                    {
                        isTcp &= dsMtdProps.TransportProtocol == TransportLayerProtocolEnum.Tcp;
                    }
                }
                serviceConfig.AddMethodConfig(fbMethodConfig);
            }
            return isTcp;
        }

        /// <summary>
        /// Unlike methods, only events found in eventMapping get a config; the value returned for
        /// ReliableEvents follows the same all-TCP rule.
        /// </summary>
        private bool MapSomeIpBindingEventConfigs(IService fbService, IServiceConfig serviceConfig, Dictionary<ISignal, ISomeipEventDeployment> eventMapping)
        {
            // for defining TransportProtocol in Service Config
            var isTcp = true;
            foreach (var fbSignal in fbService.Events)
            {
                if (eventMapping.TryGetValue(fbSignal, out ISomeipEventDeployment dsEvtProps))
                {
                    IEventConfig fbEventConfig = SOMEIPBindingTagModelFactory.CreateEventConfig();
                    fbEventConfig.ChangeProviderType(DefinitionProvider.AUTOSARSomeIp);
                    fbEventConfig.Event = fbSignal;
                    // specify ReliableEvents
                    if (dsEvtProps.TransportProtocolSpecified)
                    {
                        isTcp &= dsEvtProps.TransportProtocol == TransportLayerProtocolEnum.Tcp;
                    }

                    if (dsEvtProps.EventIdSpecified)
                        fbEventConfig.EventId = dsEvtProps.EventId.GetAsrIntAsUInt();

                    serviceConfig.AddEventConfig(fbEventConfig);
                }
            }
            return isTcp;
        }

        /// <summary>
        /// Adds a field config for each field found in fieldMapping, with getter, setter and
        /// notification configs for the parts its property has; DS method and event ids are copied
        /// when specified, otherwise those configs keep no id.
        /// </summary>
        private void MapSomeIpBindingFieldConfigs2(IService fbService, IServiceConfig serviceConfig, Dictionary<ICOField, ISomeipFieldDeployment> fieldMapping)
        {

            foreach (var fbField in fbService.Fields)
            {
                if (fieldMapping.TryGetValue(fbField, out ISomeipFieldDeployment dsFieldProps))
                {
                    var fbFieldProperty = fbField.Property;
                    var fbFieldConfig = SOMEIPBindingTagModelFactory.CreateFieldConfig();
                    fbFieldConfig.ChangeProviderType(DefinitionProvider.AUTOSARSomeIp);
                    fbFieldConfig.ChangeField(fbField);
                    if (fbFieldProperty.HasGetter)
                    {
                        IMethodConfig fbGetterMethodConfig = SOMEIPBindingTagModelFactory.CreateMethodConfig();
                        fbGetterMethodConfig.ChangeProviderType(DefinitionProvider.AUTOSARSomeIp);
                        fbGetterMethodConfig.ChangeMethod(fbField.Getter);
                        if (dsFieldProps.GetSpecified && dsFieldProps.Get.MethodIdSpecified)
                        {
                            fbGetterMethodConfig.ChangeMethodId(dsFieldProps.Get.MethodId.GetAsrIntAsUInt());
                        }
                        fbFieldConfig.ChangeGetter(fbGetterMethodConfig);
                    }
                    if (fbFieldProperty.HasSetter)
                    {
                        IMethodConfig fbSetterMethodConfig = SOMEIPBindingTagModelFactory.CreateMethodConfig(); ;
                        fbSetterMethodConfig.ChangeProviderType(DefinitionProvider.AUTOSARSomeIp);
                        fbSetterMethodConfig.ChangeMethod(fbField.Setter);
                        if (dsFieldProps.SetSpecified && dsFieldProps.Set.MethodIdSpecified)
                        {
                            fbSetterMethodConfig.ChangeMethodId(dsFieldProps.Set.MethodId.GetAsrIntAsUInt());
                        }
                        fbFieldConfig.ChangeSetter(fbSetterMethodConfig);
                    }
                    if (fbFieldProperty.HasNotification)
                    {
                        IEventConfig fbNotificationEventConfig = SOMEIPBindingTagModelFactory.CreateEventConfig();
                        fbNotificationEventConfig.ChangeProviderType(DefinitionProvider.AUTOSARSomeIp);
                        fbNotificationEventConfig.ChangeEvent(fbField.Signal);
                        if (dsFieldProps.NotifierSpecified && dsFieldProps.Notifier.EventIdSpecified)
                        {
                            fbNotificationEventConfig.ChangeEventId(dsFieldProps.Notifier.EventId.GetAsrIntAsUInt());
                        }
                        fbFieldConfig.ChangeNotification(fbNotificationEventConfig);
                    }
                    serviceConfig.AddFieldConfig(fbFieldConfig);
                }
            }
        }

        /// <summary>
        /// Creates one event group config per DS event group, with a member for each of its events
        /// that can be matched.
        /// </summary>
        private void MapSomeIpBindingEventGroupConfig(IService fbService, IServiceConfig serviceConfig, IEnumerable<ISomeipEventGroup> dsServiceEventGroups,
                                                    Dictionary<ISignal, ISomeipEventDeployment> eventMapping,
                                                    Dictionary<ISomeipEventDeployment, ISignal> fieldNotifierMapping)
        {
            foreach (var dsEventGroup in dsServiceEventGroups)
            {
                var fbEventGroupConfig = SOMEIPBindingTagModelFactory.CreateEventGroupConfig();
                // The name is made unique against groups already added to this service config; the
                // current group is added only at the end.
                fbEventGroupConfig.Name = mModelFactory.CreateUniqueNameInFBObjectList(dsEventGroup.ShortName, serviceConfig.EventGroupConfigs);
                fbEventGroupConfig.Comment = dsEventGroup.GetDesc();

                if (dsEventGroup.EventGroupIdSpecified)
                    fbEventGroupConfig.ChangeEventGroupId(dsEventGroup.EventGroupId.GetAsrIntAsUInt());

                // The multicast threshold comes from the first provided event group referring to
                // this group that specifies one.
                foreach (var dsReferrer in dsEventGroup.ReferencedFromList)
                {
                    var dsProvEventGroup = dsReferrer.Owner as ISomeipProvidedEventGroup;
                    if (dsProvEventGroup is not null && dsProvEventGroup.MulticastThresholdSpecified)
                    {
                        fbEventGroupConfig.ChangeMulticastThreshold(dsProvEventGroup.MulticastThreshold.GetAsrIntAsUInt());
                        break;
                    }
                }

                foreach (var eventInEventGroup in dsEventGroup.EventList)
                {
                    // Unresolved event references are skipped.
                    var dsSomeIpEvent = eventInEventGroup.ResolveLink<ISomeipEventDeployment>();
                    if (dsSomeIpEvent is not null)
                    {
                        // Reverse lookup by value in eventMapping: the first signal whose
                        // deployment is this event becomes a plain event member.
                        var fbSignal = eventMapping.Keys.FirstOrDefault(k => eventMapping[k] == dsSomeIpEvent);

                        if (fbSignal is not null)
                        {
                            var eventGroupMember = SOMEIPBindingTagModelFactory.CreateEventGroupMember();
                            eventGroupMember.ChangeEvent(fbSignal);
                            fbEventGroupConfig.AddEventGroupMember(eventGroupMember);
                        }
                        else if (fieldNotifierMapping.TryGetValue(dsSomeIpEvent, out ISignal? fbCorrespondingFieldNotifSignal) &&
                            fbCorrespondingFieldNotifSignal.ParentCO is ICOField)
                        {
                            // Otherwise an event that is a field notifier becomes a field member
                            // whose field is the notifier signal's parent; events matching neither
                            // are left out.
                            var fbEventGroupFieldMember = SOMEIPBindingTagModelFactory.CreateEventGroupFieldMember();
                            fbEventGroupFieldMember.ChangeField(fbCorrespondingFieldNotifSignal.ParentCO as ICOField);

                            fbEventGroupConfig.AddEventGroupFieldMember(fbEventGroupFieldMember);
                        }
                    }
                }

                serviceConfig.AddEventGroupConfig(fbEventGroupConfig);
            }
        }

        /// <summary>
        /// Creates one SD server config from a DS SD server instance config, copying only specified
        /// values; the name is namePrefix, the parent's short name and "_SdServerConfig", e.g.
        /// "Eth0_Prov_SdServerConfig" before uniquing.
        /// </summary>
        private void MapSomeIpBindingSdServerConfig(ISomeipSdServerServiceInstanceConfig dsServerConfig, string namePrefix)
        {
            var dsParent = dsServerConfig.Parent as IReferrable;
            var name = mModelFactory.CreateUniqueNameInSomeIPBinding(namePrefix + dsParent.ShortName + "_SdServerConfig");

            var fbServerConfig = SOMEIPBindingTagModelFactory.CreateSDServerConfig();
            fbServerConfig.Name = name;

            // Initial delays and the repetitions base delay are passed as they are; only the
            // repetition count goes through GetAsrIntAsUInt.
            if (dsServerConfig.InitialOfferBehaviorSpecified)
            {
                var initialOfferBehavior = dsServerConfig.InitialOfferBehavior;

                if (initialOfferBehavior.InitialDelayMaxValueSpecified)
                {
                    fbServerConfig.ChangeInitialDelayMax(initialOfferBehavior.InitialDelayMaxValue);
                }
                if (initialOfferBehavior.InitialDelayMinValueSpecified)
                {
                    fbServerConfig.ChangeInitialDelayMin(initialOfferBehavior.InitialDelayMinValue);
                }
                if (initialOfferBehavior.InitialRepetitionsBaseDelaySpecified)
                {
                    fbServerConfig.ChangeInitialRepetitionsBaseDelay(initialOfferBehavior.InitialRepetitionsBaseDelay);
                }
                if (initialOfferBehavior.InitialRepetitionsMaxSpecified)
                {
                    fbServerConfig.ChangeInitialRepetitionsMax(initialOfferBehavior.InitialRepetitionsMax.GetAsrIntAsUInt());
                }
            }

            if (dsServerConfig.RequestResponseDelaySpecified)
            {
                if (dsServerConfig.RequestResponseDelay.MaxValueSpecified)
                {
                    fbServerConfig.ChangeResponseDelayMax(dsServerConfig.RequestResponseDelay.MaxValue);
                }
                if (dsServerConfig.RequestResponseDelay.MinValueSpecified)
                {
                    fbServerConfig.ChangeResponseDelayMin(dsServerConfig.RequestResponseDelay.MinValue);
                }
            }

            if (dsServerConfig.OfferCyclicDelaySpecified)
            {
                fbServerConfig.ChangeOfferCycleTime(dsServerConfig.OfferCyclicDelay);
            }

            if (dsServerConfig.ServiceOfferTimeToLiveSpecified)
            {
                fbServerConfig.ChangeTTL(dsServerConfig.ServiceOfferTimeToLive.GetAsrIntAsUInt());
            }

            // Once added, later services' checks in MapSomeIpBindingServiceConfig see it and
            // create no further SD server config.
            mSomeIPBinding.AddSDServerConfig(fbServerConfig);
        }

        /// <summary>
        /// Client counterpart of MapSomeIpBindingSdServerConfig, named with "_SdClientConfig",
        /// copying the initial find behaviour and the find time to live.
        /// </summary>
        private void MapSomeIpBindingSdClientConfig(ISomeipSdClientServiceInstanceConfig dsClientConfig, string namePrefix)
        {
            var dsParent = dsClientConfig.Parent as IReferrable;
            var name = mModelFactory.CreateUniqueNameInSomeIPBinding(namePrefix + dsParent.ShortName + "_SdClientConfig");

            var fbClientConfig = SOMEIPBindingTagModelFactory.CreateSDClientConfig();
            fbClientConfig.Name = name;

            if (dsClientConfig.InitialFindBehaviorSpecified)
            {
                var initialFindBehavior = dsClientConfig.InitialFindBehavior;

                if (initialFindBehavior.InitialDelayMaxValueSpecified)
                {
                    fbClientConfig.ChangeInitialDelayMax(initialFindBehavior.InitialDelayMaxValue);
                }
                if (initialFindBehavior.InitialDelayMinValueSpecified)
                {
                    fbClientConfig.ChangeInitialDelayMin(initialFindBehavior.InitialDelayMinValue);
                }
                if (initialFindBehavior.InitialRepetitionsBaseDelaySpecified)
                {
                    fbClientConfig.ChangeInitialRepetitionsBaseDelay(initialFindBehavior.InitialRepetitionsBaseDelay);
                }
                if (initialFindBehavior.InitialRepetitionsMaxSpecified)
                {
                    fbClientConfig.ChangeInitialRepetitionsMax(initialFindBehavior.InitialRepetitionsMax.GetAsrIntAsUInt());
                }
            }

            if (dsClientConfig.ServiceFindTimeToLiveSpecified)
            {
                fbClientConfig.ChangeTTL(dsClientConfig.ServiceFindTimeToLive.GetAsrIntAsUInt());
            }

            // Once added, later services create no further SD client config.
            mSomeIPBinding.AddSDClientConfig(fbClientConfig);
        }
        #endregion
        #endregion

        #endregion
    }
}
