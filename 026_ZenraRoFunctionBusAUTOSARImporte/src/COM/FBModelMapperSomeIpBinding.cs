namespace ZenraRo.FunctionBus.AUTOSARImporter.COM
{
    using System.Collections.Generic;
    using System.Linq;
    using System;

    using GenTool_CsDataServerDomAsr4.Iface;
    using ZenraRo.FunctionBus.AUTOSARImporter.Common;
    using ZenraRo.FunctionBus.Editing;

    /// <summary>
    /// Mapping from data server AUTOSAR model SOME/IP-Binding to function bus SOME/IP-Binding.
    /// </summary>
    internal class FBModelMapperSomeIpBinding : FBModelMapperSomeIpBindingBase
    {
        #region Consts

        private const string cTCP = "TCP";

        private const string cUDP = "UDP";

        #endregion

        #region Private fields

        private Dictionary<IApplicationEndpoint, IAEP> mAepMapping;

        #endregion

        #region Constructors and destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FBModelMapperSomeIpBinding"/> class.
        /// </summary>
        /// <param name="fbLibrary">Function bus library</param>
        /// <param name="modelFactory">Function bus model elements creator</param>
        /// <param name="asrModels">Autosar models loaded from ARXML file(s)</param>
        public FBModelMapperSomeIpBinding(IFunctionBusLibrary fbLibrary, FBModelFactory modelFactory, List<IAUTOSAR> asrModels)
            : base(fbLibrary, modelFactory, asrModels)
        {
            this.mAepMapping = new Dictionary<IApplicationEndpoint, IAEP>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Mapping  model objects from AUTOSAR data server from each specified Ethernet cluster group (same Cluster name, i.e. on same node) to function bus model SOME/IP-Binding.
        /// </summary>
        /// <param name="clustersWithSameName">Ethernet cluster group that will be used for mapping</param>
        /// <param name="channelsFromClustersWithSameName">Ethernet channels existing in the Ethernet clusters group</param>
        /// <param name="serviceToRoutingGroupMapping">Dictionary, which maps the tuple of service objects in function bus and their corresponding data server services to their corresponding AUTOSAR soAdRoutingGroups</param>
        /// <param name="pduSysSigToRoutingGroupMapping">Dictionary, which maps express ID objects to their corresponding AUTOSAR frameRoutingGroups</param>
        /// <param name="pduSysSigToFirstScPduIDMapping">Dictionary, which maps system signal object with corresponding socket connection IPDU identifiers in AUTOSAR (one system signal may have multiple socket connection IPDU identifiers)</param>
        /// <param name="eventToSysSigMapping">Dictionary, which maps event objects in function bus with their corresponding AUTOSAR system signals</param>
        /// <param name="functionToScPduIDMapping">Dictionary, which maps function bus method objects with their corresponding socket connection IPDU identifiers in AUTOSAR</param>
        /// <param name="scPduIDToFbPduMapping">Dictionary, which maps function bus Pdu objects with their corresponding AUTOSAR socket connection IPDU identifiers</param>
        /// <param name="FEPtoDsServiceMapping">Dictionary, which maps FEP objects in function bus with their corresponding data server services in AUTOSAR</param>
        /// <param name="importUnboundAEPs">True, if unbound AEPs should also be imported</param>
        /// <param name="nmPduToChannelMapping">Dictionary, which maps the name of an Ethernet cluster to a dictionary grouping the channel PDUs of this cluster that are used for NM and their corresponding receiving and sending Pdu triggerings</param>
        /// <param name="nmPduDummyFEPs">List of Pdu functional endpoints that are mapped to a dummy AEP proxy</param>
        /// <param name="sdAepPort">Port number for the SD multicast AEP</param>
        internal void MapSomeIpBindingClusterContext(
            IEnumerable<IEthernetCluster> clustersWithSameName,
            IEnumerable<IEthernetPhysicalChannel> channelsFromClustersWithSameName,
            Dictionary<Tuple<IService, List<IAbstractServiceInstance>>, List<ISoAdRoutingGroup>> serviceToRoutingGroupMapping,
            Dictionary<ISystemSignal, List<ISoAdRoutingGroup>> pduSysSigToRoutingGroupMapping,
            Dictionary<ISystemSignal, ISocketConnectionIpduIdentifier> pduSysSigToFirstScPduIDMapping,
            Dictionary<ISignal, List<ISystemSignal>> eventToSysSigMapping,
            Dictionary<IFunction, ISocketConnectionIpduIdentifier> functionToScPduIDMapping,
            Dictionary<IPDU, List<ISocketConnectionIpduIdentifier>> scPduIDToFbPduMapping,
            Dictionary<IFunctionalEndPoint, IAbstractServiceInstance> FEPtoDsServiceMapping,
            Dictionary<string, Dictionary<IPDU, List<IPduTriggering>>> nmPduToChannelMapping,
            IEnumerable<IFunctionalEndPoint> nmPduDummyFEPs,
            uint? sdAepPort,
            bool importUnboundAEPs)
        {
            // Order matters: basic elements create the AEPs and proxies that NM and service
            // mapping look up through mAepMapping and AEPProxies. Default settings read the SD
            // configs created by service mapping, and the empty-binding cleanup must run last.
            this.MapSomeIpBindingBasicElements(clustersWithSameName, channelsFromClustersWithSameName, sdAepPort, importUnboundAEPs);
            this.MapSomeIpBindingNM(nmPduToChannelMapping, nmPduDummyFEPs);
            this.MapSomeIpBindingServiceRelatedElements(serviceToRoutingGroupMapping.Keys, pduSysSigToRoutingGroupMapping, pduSysSigToFirstScPduIDMapping, eventToSysSigMapping, functionToScPduIDMapping, FEPtoDsServiceMapping, scPduIDToFbPduMapping, importUnboundAEPs);
            this.MapSomeIpBindingSerializationConfigsAndDefaultSettings();
            this.DeleteEmptySomeIPBinding();
        }

        /// <summary>
        /// Performs the basic elements mapping of SOME/IP-Binding.
        /// </summary>
        /// <param name="clustersWithSameName">Ethernet cluster group that will be used for mapping</param>
        /// <param name="channelsFromClustersWithSameName">Ethernet channels existing in the Ethernet clusters group</param>
        /// <param name="sdAepPort">Port number for the SD multicast AEP</param>
        /// <param name="importUnboundAEPs">True, if unbound AEPs should also be imported</param>
        private void MapSomeIpBindingBasicElements(IEnumerable<IEthernetCluster> clustersWithSameName, IEnumerable<IEthernetPhysicalChannel> channelsFromClustersWithSameName, uint? sdAepPort, bool importUnboundAEPs)
        {
            this.MapSomeIpBindingMACs(clustersWithSameName, channelsFromClustersWithSameName);

            var allChannelAeps = new List<IApplicationEndpoint>();
            var channelMulticastAeps = new List<IApplicationEndpoint>();
            var channelSDMulticastAeps = new List<IApplicationEndpoint>();
            var fbEthSegments = new Dictionary<Tuple<string, uint>, IEthernetSegment>(); // name of the AUTOSAR channel, VLAN id
            var nepToChannelMapping = new Dictionary<INEP, Tuple<string, string>>();
            var addedNepToIpConfigMapping = new Dictionary<Tuple<string, string, IEthernetSegment>, IIPConfig>();

            // AEPs must exist before the per-channel loop, because the IP config mapping reads the
            // multicast lists filled here.
            MapSomeIpBindingAEPs(channelsFromClustersWithSameName, sdAepPort, importUnboundAEPs, channelMulticastAeps, channelSDMulticastAeps);

            IEthernetSegment fbGeneratedEthSegment;
            uint vlanId;

            foreach (var dsEthChannel in channelsFromClustersWithSameName)
            {
                ModelUtils.GetVLANId(dsEthChannel, out vlanId);
                var tuple = Tuple.Create<string, uint>(dsEthChannel.ShortName, vlanId);

                // Channels with the same short name and VLAN id share one Ethernet segment; the
                // first channel seen creates it.
                if (!fbEthSegments.ContainsKey(tuple))
                {
                    fbGeneratedEthSegment = this.CreateOrGetSomeIpBindingEthernetSegments(dsEthChannel);

                    fbEthSegments[tuple] = fbGeneratedEthSegment;
                }
                else
                {
                    fbGeneratedEthSegment = fbEthSegments[tuple];
                }

                this.MapSomeIpBindingIpConfigAndNEPs(dsEthChannel, fbGeneratedEthSegment, channelMulticastAeps, channelSDMulticastAeps, nepToChannelMapping, addedNepToIpConfigMapping);

                // channelMulticastAeps is filled once before the loop and never cleared, so it is
                // appended again for every channel. allChannelAeps can therefore hold duplicates,
                // which only affects Contains checks.
                allChannelAeps.AddRange(channelMulticastAeps);
            }

            // Proxies are built after all NEPs are assigned, because the proxy logic compares AEP
            // NEPs and reads the multicast AEP from each NEP's IP config.
            this.MapSomeIpBindingAEPProxies(allChannelAeps);
        }

        /// <summary>
        /// Performs the AEP objects mapping.
        /// </summary>
        /// <param name="channels">Available communication channels</param>
        /// <param name="sdAepPort">Port number for the SD multicast AEP</param>
        /// <param name="importUnboundAEPs">True, if unbound AEPs should also be imported</param>
        /// <param name="channelMulticastAeps">Multicast AEPs of actual channel</param>
        /// <param name="channelSDMulticastAeps">SD multicast AEPs of actual channel</param>
        private void MapSomeIpBindingAEPs(IEnumerable<IEthernetPhysicalChannel> channels, uint? sdAepPort, bool importUnboundAEPs, List<IApplicationEndpoint> channelMulticastAeps, List<IApplicationEndpoint> channelSDMulticastAeps)
        {
            var addedAEPs = new List<Tuple<string, string, int, List<string>, IAEP>>();

            // Only channels with a SoAd config carry socket addresses; without any, no AEPs are
            // created and the later proxy step finds an empty AEP list.
            var validChannels = channels.Where(c => c.SoAdConfigSpecified);

            if (!validChannels.Any())
            {
                return;
            }

            foreach (var channel in validChannels)
            {
                foreach (var sockAdr in channel.SoAdConfig.SocketAddressList)
                {
                    if (!sockAdr.ApplicationEndpointSpecified)
                    {
                        continue;
                    }

                    IApplicationEndpoint dsAEP = sockAdr.ApplicationEndpoint;
                    INetworkEndpoint dsAepNep = dsAEP.NetworkEndpoint.ResolveLink();

                    if (dsAepNep == null)
                    {
                        continue;
                    }

                    // Unbound socket addresses are skipped unless unbound import is requested, but
                    // NM socket addresses and multicast NEPs are always kept because NM PDUs and
                    // multicast AEP assignment depend on them.
                    if (!sockAdr.IsSocketAddressUsedForNM() && !importUnboundAEPs && sockAdr.IsSocketAddressUnbound() && !dsAepNep.IsMulticastNEP())
                    {
                        continue;
                    }

                    // the AEP is not yet mapped, if mapped, nothing to do.
                    if (!mAepMapping.ContainsKey(dsAEP))
                    {
                        var dsAEPPortInfo = ModelUtils.GetApplicationEndpointPort(dsAEP);

                        if (dsAEPPortInfo != null)
                        {
                            // An AEP counts as shared when protocol and port match and either the
                            // NEP object is the same, or both sit on the same channel and have at
                            // least one IP address in common. Shared AEPs map to the same function
                            // bus AEP instead of creating a duplicate.
                            var sharedAEP = addedAEPs.FirstOrDefault(
                                                            aep => aep.Item3 == dsAEPPortInfo.Item2
                                                            && aep.Item2 == dsAEPPortInfo.Item1
                                                            && ((object)aep.Item4 == (object)dsAepNep || (aep.Item1 == channel.ShortName && aep.Item4.Intersect(dsAepNep.GetNepIpAddresses()).Count() > 0)));

                            if (sharedAEP != null)
                            {
                                this.mAepMapping.Add(dsAEP, sharedAEP.Item5);

                                if (dsAepNep.IsMulticastNEP())
                                {
                                    // The sdAepPort null check matters because a multicast AEP
                                    // with no SD port configured must land in the plain multicast
                                    // list, not the SD list.
                                    if (dsAEPPortInfo.Item2 == sdAepPort && sdAepPort != null)
                                    {
                                        channelSDMulticastAeps.Add(dsAEP);
                                    }
                                    else
                                    {
                                        channelMulticastAeps.Add(dsAEP);
                                    }
                                }
                            }
                            else
                            {
                                string fbAepName = this.mModelFactory.CreateUniqueNameInSomeIPBinding(channel.ShortName + "_" + dsAEP.ShortName);

                                var fbAepObject = this.mModelFactory.CreateAEP(
                                    fbAepName,
                                    dsAEP.GetDesc(),
                                    dsAEPPortInfo.Item1 == cUDP,
                                    (uint)dsAEPPortInfo.Item2,
                                    this.mSomeIPBinding);

                                if (dsAepNep.IsMulticastNEP())
                                {
                                    if (fbAepObject.Port == sdAepPort && sdAepPort != null)
                                    {
                                        channelSDMulticastAeps.Add(dsAEP);
                                    }
                                    else
                                    {
                                        channelMulticastAeps.Add(dsAEP);
                                    }
                                }

                                this.mAepMapping.Add(dsAEP, fbAepObject);
                                addedAEPs.Add(Tuple.Create<string, string, int, List<string>, IAEP>(channel.ShortName, dsAEPPortInfo.Item1, dsAEPPortInfo.Item2, dsAepNep.GetNepIpAddresses(), fbAepObject));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Create proxies for all AEP objects
        /// </summary>
        /// <param name="multicastAeps">All mapped multicast AEP objects from data server model</param>
        private void MapSomeIpBindingAEPProxies(List<IApplicationEndpoint> multicastAeps)
        {
            // These are lazy queries over the binding's AEP list and are re-evaluated on every
            // enumeration.
            IEnumerable<IAEP> tcpAEPs = this.mSomeIPBinding.AEPs.Where(aep => aep.Protocol == cTCP);
            IEnumerable<IAEP> udpAEPs = this.mSomeIPBinding.AEPs.Where(aep => aep.Protocol == cUDP);

            foreach (IAEP tcpAEP in tcpAEPs)
            {
                var dsAEPKey = this.mAepMapping.Keys.FirstOrDefault(k => this.mAepMapping[k] == tcpAEP);

                // Data server multicast AEPs never become a proxy of their own; they are only
                // attached as the multicast AEP of another proxy.
                if (dsAEPKey != null && multicastAeps.Contains(dsAEPKey))
                {
                    // do not create FB proxy based on the dataserver multicast AEP
                    continue;
                }

                IAEP tcpMulticastAEP = null;

                // The NEP's IP config is used here without a null check, unlike the UDP loop
                // below.
                if (tcpAEP.NEP is IIPv4NEP)
                {
                    var ipv4NEP = tcpAEP.NEP as IIPv4NEP;
                    tcpMulticastAEP = ipv4NEP.IPv4Config.MulticastAEP;
                }
                else if (tcpAEP.NEP is IIPv6NEP)
                {
                    var ipv6NEP = tcpAEP.NEP as IIPv6NEP;
                    tcpMulticastAEP = ipv6NEP.IPv6Config.MulticastAEP;
                }

                // matching port and dataserver multicast AEP
                var udpMulticastAEP = this.GetMulticastAEPofAEP(dsAEPKey, multicastAeps);

                // matching port and NEP
                var bindFound = false;
                foreach (IAEP udpAEP in udpAEPs)
                {
                    // A TCP and a UDP AEP on the same NEP and port are combined into one proxy
                    // with both reliable and unreliable AEPs. Only the first match is taken.
                    if (tcpAEP.NEP == udpAEP.NEP && tcpAEP.Port == udpAEP.Port && tcpAEP.Protocol != udpAEP.Protocol)
                    {
                        var dsUdpAepKey = this.mAepMapping.Keys.FirstOrDefault(k => this.mAepMapping[k] == udpAEP);
                        if (dsUdpAepKey != null && multicastAeps.Contains(dsUdpAepKey))
                        {
                            continue;
                        }

                        if (udpMulticastAEP == null)
                        {
                            udpMulticastAEP = this.GetMulticastAEPofAEP(dsUdpAepKey, multicastAeps);
                        }

                        // When the bundle-derived multicast AEP equals the one already set on the
                        // NEP's IP config, it is not set on the proxy again; only a differing one
                        // is attached explicitly.
                        if (tcpMulticastAEP == udpMulticastAEP)
                        {
                            this.mModelFactory.CreateAEPProxy(tcpAEP, udpAEP, null, this.mSomeIPBinding);
                        }
                        else
                        {
                            this.mModelFactory.CreateAEPProxy(tcpAEP, udpAEP, udpMulticastAEP, this.mSomeIPBinding);
                        }

                        bindFound = true;
                        break;
                    }
                }

                if (!bindFound)
                {
                    if (tcpMulticastAEP == udpMulticastAEP)
                    {
                        this.mModelFactory.CreateAEPProxy(tcpAEP, null, null, this.mSomeIPBinding);
                    }
                    else
                    {
                        this.mModelFactory.CreateAEPProxy(tcpAEP, null, udpMulticastAEP, this.mSomeIPBinding);
                    }
                }
            }

            // create proxies for udp before merging
            foreach (var udpAEP in udpAEPs)
            {
                var dsUdpAepKey = this.mAepMapping.Keys.FirstOrDefault(k => this.mAepMapping[k] == udpAEP);
                if (dsUdpAepKey != null && multicastAeps.Contains(dsUdpAepKey))
                {
                    continue;
                }

                IAEP udpMulticastAEP = null;

                if (udpAEP.NEP is IIPv4NEP)
                {
                    var ipv4NEP = udpAEP.NEP as IIPv4NEP;
                    if (ipv4NEP.IPv4Config != null)
                    {
                        udpMulticastAEP = ipv4NEP.IPv4Config.MulticastAEP;
                    }
                }
                else if (udpAEP.NEP is IIPv6NEP)
                {
                    var ipv6NEP = udpAEP.NEP as IIPv6NEP;
                    if (ipv6NEP.IPv6Config != null)
                    {
                        udpMulticastAEP = ipv6NEP.IPv6Config.MulticastAEP;
                    }
                }

                var udpMulticastAEPofAEP = this.GetMulticastAEPofAEP(dsUdpAepKey, multicastAeps);

                // neighboring multicast AEP
                if (!this.mSomeIPBinding.AEPProxies.Any(p => p.UnreliableAEP != null && p.UnreliableAEP.Name == udpAEP.Name))
                {
                    if (udpMulticastAEP == udpMulticastAEPofAEP)
                    {
                        this.mModelFactory.CreateAEPProxy(null, udpAEP, null, this.mSomeIPBinding);
                    }
                    else
                    {
                        this.mModelFactory.CreateAEPProxy(null, udpAEP, udpMulticastAEPofAEP, this.mSomeIPBinding);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the multicast AEP of the given AEP.
        /// </summary>
        /// <param name="dsAEP">AUTOSAR AEP</param>
        /// <param name="multicastAeps">Mapped multicast AEPs</param>
        /// <returns>The corresponding multicast AEP</returns>
        private IAEP GetMulticastAEPofAEP(IApplicationEndpoint dsAEP, IEnumerable<IApplicationEndpoint> multicastAeps)
        {
            // needed to get appropriate multicast AEP, if one is defined
            // iterate through refererrers but just use socket connection bundles
            foreach (IARRef dsAepTarget in ((IReferrable)dsAEP.Parent as ISocketAddress).ReferencedFromList)
            {
                if (dsAepTarget.Owner is ISocketConnectionBundle bundle)
                {
                    foreach (ISocketConnection socketCon in bundle.BundledConnectionList)
                    {
                        if (socketCon.ClientPortSpecified)
                        {
                            ISocketAddress clientPort = socketCon.ClientPort.ResolveLink();

                            if (clientPort != null && clientPort.ApplicationEndpointSpecified)
                            {
                                // match the multicast AEP
                                if (multicastAeps.Contains(clientPort.ApplicationEndpoint))
                                {
                                    // spot on AEP found
                                    if (this.mAepMapping.TryGetValue(clientPort.ApplicationEndpoint, out IAEP dsMulticastAEP))
                                    {
                                        return dsMulticastAEP;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Performs the common VLAN IP configuration properties mapping.
        /// </summary>
        /// <typeparam name="AEPType">CANoe aEP object type (IApplicationEndpoint)</typeparam>
        /// <param name="fbIpConfig">CANoe IP configuration object to fill</param>
        /// <param name="dsNep">AUTOSAR network endpoint</param>
        /// <param name="channelMulticastAeps">All multicast AEPs of all channels</param>
        /// <param name="channelSDMulticastAeps">All SD multicast AEPs of all channels</param>
        protected override void MapVLANIpConfigCommonProps<AEPType>(IIPConfig fbIpConfig, INetworkEndpoint dsNep, List<AEPType> channelMulticastAeps, List<AEPType> channelSDMulticastAeps)
        {
            // Only the AUTOSAR AEP type is handled; other instantiations of the shared base logic
            // leave the IP config untouched.
            if (typeof(AEPType) != typeof(IApplicationEndpoint))
            {
                return;
            }

            var networkApplicationEnpoints = channelMulticastAeps.Cast<IApplicationEndpoint>();
            var sdApplicationEnpoints = channelSDMulticastAeps.Cast<IApplicationEndpoint>();

            // An existing multicast AEP is never overwritten, so the first matching channel wins.
            if (fbIpConfig.MulticastAEP == null)
            {
                // Candidates must have a port greater than 0 and reference this NEP by path.
                // Consumer AEPs are preferred; if none exist, all candidates are used.
                var dsTargets = networkApplicationEnpoints.Where(aep => aep.GetApplicationEndpointPort().Item2 > 0
                                            && aep.NetworkEndpointSpecified
                                            && aep.NetworkEndpoint.Value == dsNep.AsrPath);

                var dsTargetsConsumer = dsTargets.Where(aep => aep.IsConsumerAEP());

                if (dsTargetsConsumer.Count() == 0)
                {
                    dsTargetsConsumer = dsTargets;
                }

                // Among the candidates, the AEP whose socket address is referenced by the most
                // socket connection bundles is chosen.
                var dsTargetOrdered = dsTargetsConsumer.OrderByDescending(aep => ((IReferrable)aep.Parent as ISocketAddress).ReferencedFromList.Where(iarref => iarref.Owner is ISocketConnectionBundle).Count());

                var dsTarget = dsTargetOrdered.FirstOrDefault();
                if (dsTarget != null)
                {
                    if (this.mAepMapping.TryGetValue(dsTarget, out var fbAepObject))
                    {
                        fbIpConfig.ChangeMulticastAEP(fbAepObject);
                    }
                }
            }

            if (fbIpConfig.SDMulticastAEP == null)
            {
                var dsTarget = sdApplicationEnpoints.FirstOrDefault(aep => aep.NetworkEndpointSpecified
                                            && aep.NetworkEndpoint.Value == dsNep.AsrPath);

                if (dsTarget != null)
                {
                    if (this.mAepMapping.TryGetValue(dsTarget, out var fbAepObject))
                    {
                        fbIpConfig.ChangeSDMulticastAEP(fbAepObject);
                    }
                }
            }
        }

        /// <summary>
        /// Map NEP to endpoint
        /// </summary>
        /// <param name="dsNep">AUTOSAR network endpoint</param>
        /// <param name="fbNep">CANoe network endpoint object</param>
        protected override void MapNEPToAEPs(INetworkEndpoint dsNep, INEP fbNep)
        {
            // Every AEP that references this NEP and has already been mapped gets the function bus
            // NEP, which is why AEPs must be mapped before NEPs.
            foreach (var dsParentEP in dsNep.ReferencedFromList)
            {
                if (dsParentEP.Owner is IApplicationEndpoint)
                {
                    var dsEP = dsParentEP.Owner as IApplicationEndpoint;

                    if (this.mAepMapping.TryGetValue(dsEP, out IAEP fbAep))
                    {
                        fbAep.ChangeNEP(fbNep);
                    }
                }
            }
        }

        /// <summary>
        /// Mapping SerializationConfigs and DefaulSettings from  model objects from AUTOSAR data server to CANoe model SOME/IP-Binding.
        /// </summary>
        private void MapSomeIpBindingSerializationConfigsAndDefaultSettings()
        {
            IDefaultSettings serialAndSetting = SOMEIPBindingTagModelFactory.CreateDefaultSettings();

            // Takes the first SD configs only; the service mapping creates at most one of each.
            serialAndSetting.SDClientConfig = this.mSomeIPBinding.SDClientConfigs.FirstOrDefault();
            serialAndSetting.SDServerConfig = this.mSomeIPBinding.SDServerConfigs.FirstOrDefault();

            var someIpTransTechToSigPropsMapping = this.mAsrModels.GetSOMEIPTransformationTechnologyWithSignalProps();

            if (someIpTransTechToSigPropsMapping != null)
            {
                // There is a SOME/IP Transformation Technology Backbone DataTypeMap.
                // Create a single SerializationConfig object.
                var serialConfig = CreateSerializationConfig(someIpTransTechToSigPropsMapping);

                // An equal serialization config already present is not added again, and the
                // default settings then keep no serialization config.
                if (!this.mSomeIPBinding.SerializationConfigs.Any(x => EqualityChecker.Compare(x, serialConfig)))
                {
                    this.mSomeIPBinding.AddSerializationConfig(serialConfig);
                    serialAndSetting.SerializationConfig = serialConfig;
                }
            }

            this.mSomeIPBinding.ChangeDefaultSettings(serialAndSetting);
        }

        /// <summary>
        /// Create a new serialization config object and initializes its properties
        /// </summary>
        /// <param name="someIpTransTechToSigPropsMapping">SOME IP Transformation Technology with its signal Props</param>
        /// <returns>Filled serialization config object</returns>
        private static ISerializationConfig CreateSerializationConfig(Tuple<ITransformationTechnology, IEnumerable<ISOMEIPTransformationISignalPropsConditional>> someIpTransTechToSigPropsMapping)
        {
            string serializationConfigName = someIpTransTechToSigPropsMapping.Item1.ShortName;

            var serialConfig = SOMEIPBindingTagModelFactory.CreateSerializationConfig();
            serialConfig.Name = serializationConfigName;
            serialConfig.Comment = someIpTransTechToSigPropsMapping.Item1.GetDesc();

            // Only the first SOME/IP transformation description is used; its alignment and byte
            // order apply to the whole config.
            foreach (var transDesc in someIpTransTechToSigPropsMapping.Item1.TransformationDescriptionList)
            {
                if (!(transDesc is ISOMEIPTransformationDescription serDesc))
                {
                    continue;
                }

                if (serDesc.AlignmentSpecified)
                {
                    serialConfig.ChangeAlignment(serDesc.Alignment.GetAsrIntAsUInt());
                }

                if (serDesc.ByteOrderSpecified)
                {
                    serialConfig.ChangeByteOrder(EnumMapper.MapByteOrder(serDesc.ByteOrder));
                }

                break;
            }

            List<uint> arrayLengthFieldSizes = new List<uint>();
            List<uint> structLengthFieldSizes = new List<uint>();
            List<uint> unionLengthFieldSizes = new List<uint>();

            foreach (var sigProps in someIpTransTechToSigPropsMapping.Item2)
            {
                if (sigProps.SizeOfArrayLengthFieldsSpecified)
                {
                    arrayLengthFieldSizes.Add(sigProps.SizeOfArrayLengthFields.GetAsrIntAsUInt());
                }

                if (sigProps.SizeOfStructLengthFieldsSpecified)
                {
                    structLengthFieldSizes.Add(sigProps.SizeOfStructLengthFields.GetAsrIntAsUInt());
                }

                if (sigProps.SizeOfUnionLengthFieldsSpecified)
                {
                    unionLengthFieldSizes.Add(sigProps.SizeOfUnionLengthFields.GetAsrIntAsUInt());
                }
            }

            // A length field size is set only when all signal props agree on it. Mixed sizes, such
            // as 2 and 4, or no sizes at all leave the factory default in place.
            if (arrayLengthFieldSizes.Count > 0 && arrayLengthFieldSizes.All(x => x == arrayLengthFieldSizes[0]))
            {
                serialConfig.ChangeArrayLengthFieldSize(arrayLengthFieldSizes[0]);
            }

            if (structLengthFieldSizes.Count > 0 && structLengthFieldSizes.All(x => x == structLengthFieldSizes[0]))
            {
                serialConfig.ChangeStructLengthFieldSize(structLengthFieldSizes[0]);
            }

            if (unionLengthFieldSizes.Count > 0 && unionLengthFieldSizes.All(x => x == unionLengthFieldSizes[0]))
            {
                serialConfig.ChangeUnionLengthFieldSize(unionLengthFieldSizes[0]);
            }

            return serialConfig;
        }

        /// <summary>
        /// Performs the service related elements mapping.
        /// </summary>
        /// <param name="serviceMapping">Mapping from services in FB model to corresponding AUTOSAR service</param>
        /// <param name="pduSysSigToRoutingGroupMapping">Dictionary, which maps express ID objects to their corresponding AUTOSAR frameRoutingGroups</param>
        /// <param name="pduSysSigToFirstScPduIDMapping">Dictionary, which maps system signal object with corresponding socket connection IPDU identifiers in AUTOSAR (one system signal may have multiple socket connection IPDU identifiers)</param>
        /// <param name="eventToSysSigMapping">Dictionary, which maps event objects in function bus with their corresponding AUTOSAR system signals</param>
        /// <param name="functionToScPduIDMapping">Dictionary, which maps function bus method objects with their corresponding socket connection IPDU identifiers in AUTOSAR</param>
        /// <param name="FEPtoDsServiceMapping">Dictionary, which maps FEP objects in function bus with their corresponding data server services in AUTOSAR</param>
        /// <param name="scPduIDToFbPduMapping">Dictionary, which maps function bus Pdu objects with their corresponding AUTOSAR socket connection IPDU identifiers</param>
        /// <param name="importUnboundAEPs">True, if unbound AEPs should also be imported</param>
        private void MapSomeIpBindingServiceRelatedElements(IEnumerable<Tuple<IService, List<IAbstractServiceInstance>>> serviceMapping, Dictionary<ISystemSignal, List<ISoAdRoutingGroup>> pduSysSigToRoutingGroupMapping, Dictionary<ISystemSignal, ISocketConnectionIpduIdentifier> pduSysSigToFirstScPduIDMapping, Dictionary<ISignal, List<ISystemSignal>> eventToSysSigMapping, Dictionary<IFunction, ISocketConnectionIpduIdentifier> functionToScPduIDMapping, Dictionary<IFunctionalEndPoint, IAbstractServiceInstance> FEPtoDsServiceMapping, Dictionary<IPDU, List<ISocketConnectionIpduIdentifier>> scPduIDToFbPduMapping, bool importUnboundAEPs)
        {
            // Entries for the same function bus service are merged, so each service gets one
            // service config covering all of its AUTOSAR service instances.
            foreach (var fbService in serviceMapping.GroupBy(x => x.Item1))
            {
                var serviceTuple = Tuple.Create(fbService.Key, fbService.SelectMany(x => x.Item2).ToList());

                var serviceConfig = this.MapSomeIpBindingServiceConfig(serviceTuple, pduSysSigToRoutingGroupMapping, pduSysSigToFirstScPduIDMapping, eventToSysSigMapping, functionToScPduIDMapping, scPduIDToFbPduMapping, importUnboundAEPs);
                this.MapSomeIpBindingFEPConfigs(serviceTuple, serviceConfig, FEPtoDsServiceMapping);
            }
        }

        /// <summary>
        /// Performs the service FEP configs mapping.
        /// </summary>
        /// <param name="serviceTuple">Tuple of a CANoe service object and one or more AUTOSAR service object</param>
        /// <param name="serviceConfig">Function bus service config</param>
        /// <param name="FEPtoDsServiceMapping">Dictionary, which maps FEP objects in function bus with their corresponding data server services in AUTOSAR</param>
        private void MapSomeIpBindingFEPConfigs(Tuple<IService, List<IAbstractServiceInstance>> serviceTuple, IServiceConfig serviceConfig, Dictionary<IFunctionalEndPoint, IAbstractServiceInstance> FEPtoDsServiceMapping)
        {
            // there should only be one, but just to be sure, use the first one found.
            IProvidedServiceInstance serviceInstance = serviceTuple.Item2.FirstOrDefault(s => s is IProvidedServiceInstance && (s as IProvidedServiceInstance).InstanceIdentifierSpecified) as IProvidedServiceInstance;

            if (serviceInstance == null)
            {
                foreach (var serviceInst in serviceTuple.Item2)
                {
                    if (serviceInst is IConsumedServiceInstance cPS && cPS.ProvidedServiceInstanceSpecified)
                    {
                        var pPS = cPS.ProvidedServiceInstance.ResolveLink();

                        if (pPS != null && pPS.InstanceIdentifierSpecified)
                        {
                            serviceInstance = pPS;
                            break;
                        }
                    }
                }
            }

            uint serviceInstanceId = 0;
            if (serviceInstance != null && serviceInstance.InstanceIdentifierSpecified)
            {
                serviceInstanceId = serviceInstance.InstanceIdentifier.GetAsrIntAsUInt();
            }

            foreach (var fbServerFEP in serviceTuple.Item1.TargetFEPs)
            {
                var fbServerFEPConfig = SOMEIPBindingTagModelFactory.CreateServerFEPConfig();
                fbServerFEPConfig.FEP = fbServerFEP as IServiceFEP;
                fbServerFEPConfig.ChangeInstanceId(serviceInstanceId);

                if (FEPtoDsServiceMapping.TryGetValue(fbServerFEP, out var dsServiceMapping))
                {
                    fbServerFEPConfig.ChangeAEPProxy(this.GetAEPProxyOfService(dsServiceMapping));
                }
                else
                {
                    // FEPs without a known AUTOSAR instance are bound to a shared dummy proxy
                    // named after the channel. First() throws if the instance list is empty.
                    var serviceChannelName = ModelUtils.GetServiceChannelName(serviceTuple.Item2.First());
                    fbServerFEPConfig.ChangeAEPProxy(this.mModelFactory.CreateOrGetDummyAEPProxy(serviceChannelName + "_Proxy", this.mSomeIPBinding));
                }

                this.mSomeIPBinding.AddServerFEPConfig(fbServerFEPConfig);
            }

            foreach (var fbClientFEP in serviceTuple.Item1.SourceFEPs)
            {
                var fbClientFEPConfig = SOMEIPBindingTagModelFactory.CreateClientFEPConfig();
                fbClientFEPConfig.FEP = fbClientFEP as IServiceFEP;

                if (FEPtoDsServiceMapping.TryGetValue(fbClientFEP, out var dsServiceMapping))
                {
                    fbClientFEPConfig.ChangeAEPProxy(this.GetAEPProxyOfService(dsServiceMapping));
                }
                else
                {
                    var serviceChannelName = ModelUtils.GetServiceChannelName(serviceTuple.Item2.First());
                    fbClientFEPConfig.ChangeAEPProxy(this.mModelFactory.CreateOrGetDummyAEPProxy(serviceChannelName + "_Proxy", this.mSomeIPBinding));
                }

                // add event subscriptions
                if (serviceConfig.EventGroupConfigs.Count() > 0)
                {
                    // always add ClientServerEventGroupSubscription, if event groups are defined
                    var evtGrpSubsciption = SOMEIPBindingTagModelFactory.CreateClientServerEventGroupSubscription();

                    foreach (var evtGrp in serviceConfig.EventGroupConfigs)
                    {
                        evtGrpSubsciption.AddSubscribedEventGroup(evtGrp);
                    }

                    fbClientFEPConfig.ClientServerEventGroupSubscription = evtGrpSubsciption;
                }

                this.mSomeIPBinding.AddClientFEPConfig(fbClientFEPConfig);
            }
        }

        /// <summary>
        /// Gets an AEP proxy of a given AUTOSAR service
        /// </summary>
        /// <param name="dsService">AUTOSAR service</param>
        /// <returns>AEP proxy</returns>
        private IAEPProxy GetAEPProxyOfService(IAbstractServiceInstance dsService)
        {
            // A null instance yields no proxy, and the FEP config is stored with a null proxy.
            if (dsService == null)
            {
                return null;
            }

            // need to find the provider
            var dsAEP = dsService.Parent as IApplicationEndpoint;
            // Only instances whose parent is an AEP can be resolved. If dsAEP is null, no proxy
            // is returned.
            if (dsAEP != null && this.mAepMapping.TryGetValue(dsAEP, out IAEP fbAepObject))
            {
                return this.mSomeIPBinding.AEPProxies.FirstOrDefault(p =>
                    p.ReliableAEP == fbAepObject ||
                    p.UnreliableAEP == fbAepObject);
            }

            return null;
        }

        /// <summary>
        /// Performs the service elements mapping.
        /// </summary>
        /// <param name="serviceTuple">Tuple serving as a dictionary key consisting of a function bus service object as first element and an AUTOASAR service as the second element</param>
        /// <param name="sysSigToRoutingGroupMapping">Dictionary, which maps express ID objects to their corresponding AUTOSAR frameRoutingGroups</param>
        /// <param name="pduSysSigToFirstScPduIDMapping">Dictionary, which maps system signal object with corresponding socket connection IPDU identifiers in AUTOSAR (one system signal may have multiple socket connection IPDU identifiers)</param>
        /// <param name="eventToSysSigMapping">Dictionary, which maps event objects in function bus with their corresponding AUTOSAR system signals</param>
        /// <param name="functionToScPduIDMapping">Dictionary, which maps function bus method objects with their corresponding socket connection IPDU identifiers in AUTOSAR</param>
        /// <param name="scPduIDToFbPduMapping">Dictionary, which maps function bus Pdu objects with their corresponding AUTOSAR socket connection IPDU identifiers</param>
        /// <param name="importUnboundAEPs">True, if unbound AEPs should also be imported</param>
        /// <returns>First serviceConfig found</returns>
        private IServiceConfig MapSomeIpBindingServiceConfig(Tuple<IService, List<IAbstractServiceInstance>> serviceTuple, Dictionary<ISystemSignal, List<ISoAdRoutingGroup>> sysSigToRoutingGroupMapping, Dictionary<ISystemSignal, ISocketConnectionIpduIdentifier> pduSysSigToFirstScPduIDMapping, Dictionary<ISignal, List<ISystemSignal>> eventToSysSigMapping, Dictionary<IFunction, ISocketConnectionIpduIdentifier> functionToScPduIDMapping, Dictionary<IPDU, List<ISocketConnectionIpduIdentifier>> scPduIDToFbPduMapping, bool importUnboundAEPs)
        {
            var fbService = serviceTuple.Item1;

            // use first entry
            IAbstractServiceInstance dsService = serviceTuple.Item2.First();

            string serviceChannelName = ModelUtils.GetServiceChannelName(dsService);

            var serviceName = this.mModelFactory.CreateUniqueNameInSomeIPBinding(serviceChannelName + "_" + fbService.Name);

            // ServiceConfig
            IServiceConfig serviceConfig = SOMEIPBindingTagModelFactory.CreateServiceConfig();
            serviceConfig.Service = serviceTuple.Item1;
            serviceConfig.Name = serviceName;

            // SOME/IP serviceId
            int serviceId;
            foreach (var serv in serviceTuple.Item2)
            {
                // GetServiceID returns a negative value when no id is found; if no instance has
                // one, ServiceId keeps its default.
                if ((serviceId = ModelUtils.GetServiceID(serv)) >= 0)
                {
                    serviceConfig.ServiceId = (uint)serviceId;
                    break;
                }
            }

            // EventConfigs
            this.MapSomeIpBindingEventConfigs(fbService, serviceConfig, eventToSysSigMapping, pduSysSigToFirstScPduIDMapping);

            // MethodConfigs
            this.MapSomeIpBindingMethodConfigs(fbService, serviceConfig, functionToScPduIDMapping);

            // FieldConfigs
            this.MapSomeIpBindingFieldConfigs(fbService, serviceConfig);

            // PDUConfigs
            this.MapSomeIpBindingPduConfigs(fbService, serviceConfig, scPduIDToFbPduMapping);

            // ReliableEvents and ReliableMethods
            if (dsService.Parent is IApplicationEndpoint)
            {
                var appEndpoint = dsService.Parent as IApplicationEndpoint;
                var appEndpointPortInfo = appEndpoint.GetApplicationEndpointPort();
                if (appEndpointPortInfo != null)
                {
                    // Both methods and events are reliable only when the instance's AEP uses TCP;
                    // with no port info the defaults remain.
                    bool isTcp = appEndpointPortInfo.Item1 == cTCP;

                    serviceConfig.ReliableMethods = isTcp;
                    serviceConfig.ReliableEvents = isTcp;
                }
            }

            // VersionInformation
            bool isMajorVersionSpecified = false;
            bool isMinorVersionSpecified = false;

            var cEventGroups = new List<IConsumedEventGroup>();
            // outer loop to generate service configs and sd server/client configs for each service config
            foreach (var dataServiceInstance in serviceTuple.Item2)
            {
                if (dataServiceInstance is IProvidedServiceInstance pServiceInstance)
                {
                    foreach (var evtHandler in pServiceInstance.EventHandlerList)
                    {
                        // inner loop to generate event groups for each service config
                        foreach (var cEvtGroupRef in evtHandler.ConsumedEventGroupList)
                        {
                            var cEventGroup = cEvtGroupRef.ResolveLink();

                            if (cEventGroup == null)
                            {
                                continue; // should not happen
                            }

                            // An event group reached from several handlers or instances is mapped
                            // once per service config.
                            if (!cEventGroups.Contains(cEventGroup))
                            {
                                this.MapSomeIpBindingEventGroupConfig(
                                   serviceTuple,
                                   eventToSysSigMapping,
                                   sysSigToRoutingGroupMapping,
                                   scPduIDToFbPduMapping,
                                   serviceChannelName,
                                   serviceConfig,
                                   cEventGroup,
                                   importUnboundAEPs);

                                cEventGroups.Add(cEventGroup);
                            }
                        }

                        if (evtHandler.SdServerConfigSpecified)
                        {
                            // Only one SD server config exists in the whole binding, so the first
                            // service that has one defines it for all.
                            if (this.mSomeIPBinding.SDServerConfigs.Count() < 1)
                            {
                                this.MapSomeIpBindingSdServerConfig(evtHandler.SdServerConfig, serviceChannelName);
                            }

                            // Versions are taken from the first SD config that specifies them.
                            // Server configs can be reached before client configs depending on
                            // instance order.
                            if (!isMajorVersionSpecified && evtHandler.SdServerConfig.ServerServiceMajorVersionSpecified)
                            {
                                // Major version
                                serviceConfig.MajorVersion = evtHandler.SdServerConfig.ServerServiceMajorVersion.GetAsrIntAsUInt();
                                isMajorVersionSpecified = true;
                            }

                            if (!isMinorVersionSpecified && evtHandler.SdServerConfig.ServerServiceMinorVersionSpecified)
                            {
                                // Minor version
                                serviceConfig.MinorVersion = evtHandler.SdServerConfig.ServerServiceMinorVersion.GetAsrIntAsUInt();
                                isMinorVersionSpecified = true;
                            }
                        }
                    }
                }
                else if (dataServiceInstance is IConsumedServiceInstance cServiceInstance)
                {
                    foreach (var cEventGroup in cServiceInstance.ConsumedEventGroupList)
                    {
                        if (!cEventGroups.Contains(cEventGroup))
                        {
                            this.MapSomeIpBindingEventGroupConfig(
                            serviceTuple,
                            eventToSysSigMapping,
                            sysSigToRoutingGroupMapping,
                            scPduIDToFbPduMapping,
                            serviceChannelName,
                            serviceConfig,
                            cEventGroup,
                            importUnboundAEPs);

                            cEventGroups.Add(cEventGroup);
                        }

                        if (cEventGroup.SdClientConfigSpecified)
                        {
                            if (this.mSomeIPBinding.SDClientConfigs.Count() < 1)
                            {
                                this.MapSomeIpBindingSdClientConfig(cEventGroup.SdClientConfig, serviceChannelName);
                            }

                            if (!isMajorVersionSpecified && cEventGroup.SdClientConfig.ClientServiceMajorVersionSpecified)
                            {
                                // Major version
                                serviceConfig.MajorVersion = cEventGroup.SdClientConfig.ClientServiceMajorVersion.GetAsrIntAsUInt();
                                isMajorVersionSpecified = true;
                            }

                            if (!isMinorVersionSpecified && cEventGroup.SdClientConfig.ClientServiceMinorVersionSpecified)
                            {
                                // Minor version
                                serviceConfig.MinorVersion = cEventGroup.SdClientConfig.ClientServiceMinorVersion.GetAsrIntAsUInt();
                                isMinorVersionSpecified = true;
                            }
                        }
                    }
                }
            }

            // Default Major version is 1
            if (!isMajorVersionSpecified)
            {
                serviceConfig.MajorVersion = 1;
            }

            this.mSomeIPBinding.AddServiceConfig(serviceConfig);

            return serviceConfig;
        }

        /// <summary>
        /// Performs the method mapping in FB service config.
        /// </summary>
        /// <param name="fbService">Corresponding FB service</param>
        /// <param name="serviceConfig">FB service config to be filled</param>
        /// <param name="functionToScPduIDMapping">Dictionary, which maps function bus method objects with their corresponding socket connection IPDU identifiers in AUTOSAR</param>
        private void MapSomeIpBindingMethodConfigs(IService fbService, IServiceConfig serviceConfig, Dictionary<IFunction, ISocketConnectionIpduIdentifier> functionToScPduIDMapping)
        {
            foreach (var fbFunction in fbService.Methods)
            {
                var methodConfig = SOMEIPBindingTagModelFactory.CreateMethodConfig();
                methodConfig.ChangeMethod(fbFunction);
                // Method ids come from the lower id of the socket connection PDU identifier.
                // Methods with no identifier keep the default id.
                methodConfig.ChangeProviderType(DefinitionProvider.MIPP);

                if (functionToScPduIDMapping.TryGetValue(fbFunction, out var scPduID))
                {
                    methodConfig.MethodId = scPduID.GetSocketConnectionIPduIdentifierLowerID();
                }

                serviceConfig.AddMethodConfig(methodConfig);
            }
        }

        /// <summary>
        /// Performs the event mapping in FB service config.
        /// </summary>
        /// <param name="fbService">Corresponding FB service</param>
        /// <param name="serviceConfig">FB service config to be filled</param>
        /// <param name="eventToSysSigMapping">Dictionary, which maps event objects in function bus with their corresponding AUTOSAR system signals</param>
        /// <param name="pduSysSigToFirstScPduIDMapping">Dictionary, which maps system signal object with corresponding socket connection IPDU identifiers in AUTOSAR (one system signal may have multiple socket connection IPDU identifiers)</param>
        private void MapSomeIpBindingEventConfigs(IService fbService, IServiceConfig serviceConfig, Dictionary<ISignal, List<ISystemSignal>> eventToSysSigMapping, Dictionary<ISystemSignal, ISocketConnectionIpduIdentifier> pduSysSigToFirstScPduIDMapping)
        {
            foreach (var fbEvent in fbService.Events)
            {
                if (eventToSysSigMapping.TryGetValue(fbEvent, out var dsSysSigs))
                {
                    foreach (var dsSysSigs2 in dsSysSigs)
                    {
                        // One event config is created per system signal of the event. Duplicates
                        // that compare equal are dropped, so signals sharing an identifier yield
                        // one config.
                        IEventConfig serviceEventConfig = this.CreateSomeIpBindingEventConfig(dsSysSigs2, pduSysSigToFirstScPduIDMapping.ContainsKey(dsSysSigs2) ? pduSysSigToFirstScPduIDMapping[dsSysSigs2] : null);
                        serviceEventConfig.Event = fbEvent;

                        if (!serviceConfig.EventConfigs.Any(x => EqualityChecker.Compare(x, serviceEventConfig)))
                        {
                            serviceConfig.AddEventConfig(serviceEventConfig);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Performs the field mapping in FB service config.
        /// </summary>
        /// <param name="fbService">Corresponding FB service</param>
        /// <param name="serviceConfig">FB service config to be filled</param>
        private void MapSomeIpBindingFieldConfigs(IService fbService, IServiceConfig serviceConfig)
        {
            foreach (ICOField field in fbService.Fields)
            {
                IDataTypeProperty property = field.Property;
                var fieldConfig = SOMEIPBindingTagModelFactory.CreateFieldConfig();
                fieldConfig.ChangeProviderType(DefinitionProvider.MIPP);
                fieldConfig.ChangeField(field);

                // Getter and setter method configs are added to the service as well as linked from
                // the field config. The notification event config is linked only from the field.
                if (property.HasGetter)
                {
                    var getterMethodConfig = SOMEIPBindingTagModelFactory.CreateMethodConfig();
                    getterMethodConfig.ChangeProviderType(DefinitionProvider.MIPP);
                    getterMethodConfig.ChangeMethod(field.Getter);
                    serviceConfig.AddMethodConfig(getterMethodConfig);
                    fieldConfig.ChangeGetter(getterMethodConfig);
                }

                if (property.HasSetter)
                {
                    var setterMethodConfig = SOMEIPBindingTagModelFactory.CreateMethodConfig();
                    setterMethodConfig.ChangeProviderType(DefinitionProvider.MIPP);
                    setterMethodConfig.ChangeMethod(field.Setter);
                    serviceConfig.AddMethodConfig(setterMethodConfig);
                    fieldConfig.ChangeSetter(setterMethodConfig);
                }

                if (property.HasNotification)
                {
                    var notificationEventConfig = SOMEIPBindingTagModelFactory.CreateEventConfig();
                    notificationEventConfig.ChangeProviderType(DefinitionProvider.MIPP);
                    notificationEventConfig.ChangeEvent(field.Signal);
                    fieldConfig.ChangeNotification(notificationEventConfig);
                }

                serviceConfig.AddFieldConfig(fieldConfig);
            }
        }

        /// <summary>
        /// Create a new event config object and initializes its properties
        /// </summary>
        /// <param name="dsSysSignal">AUTOSAR SystemSignal object</param>
        /// <param name="scPduIdID">AUTOSAR SocketConnectionIpduIdentifier element</param>
        /// <returns>Filled event config object</returns>
        private IEventConfig CreateSomeIpBindingEventConfig(ISystemSignal dsSysSignal, ISocketConnectionIpduIdentifier scPduIdID = null)
        {
            var eventConfig = SOMEIPBindingTagModelFactory.CreateEventConfig();
            eventConfig.ChangeProviderType(DefinitionProvider.MIPP);

            if (scPduIdID != null)
            {
                // The event id is the lower id of the PDU identifier. SecOC is only taken when the
                // triggered PDU is a secured PDU.
                eventConfig.EventId = scPduIdID.GetSocketConnectionIPduIdentifierLowerID();

                var pduTrig = scPduIdID.PduTriggering.ResolveLink();
                if (pduTrig != null && pduTrig.IPduSpecified)
                {
                    var pdu = pduTrig.IPdu.ResolveLink();
                    if (pdu != null && pdu is ISecuredIPdu)
                    {
                        var fbSecOC = this.CreateSomeIpBindingSecOCConfig(pdu as ISecuredIPdu);

                        if (fbSecOC != null)
                        {
                            eventConfig.ChangeSecOC(fbSecOC);
                        }
                    }
                }
            }

            // The first ISignal of the system signal that yields an E2E config supplies it; later
            // ones are ignored.
            foreach (var iSignal in dsSysSignal.ReferencedFromList.Where(r => r.Owner is IISignal).Select(r => r.Owner as IISignal))
            {
                var fbE2EConfig = this.CreateSomeIpBindingE2EConfig(iSignal);
                if (fbE2EConfig != null)
                {
                    eventConfig.ChangeE2E(fbE2EConfig);
                    break;
                }
            }

            return eventConfig;
        }

        /// <summary>
        /// Performs the PDU mapping in FB service config.
        /// </summary>
        /// <param name="fbService">Corresponding FB service</param>
        /// <param name="serviceConfig">FB service config to be filled</param>
        /// <param name="scPduIDToFbPduMapping">Dictionary, which maps function bus Pdu objects with their corresponding AUTOSAR socket connection IPDU identifiers</param>
        private void MapSomeIpBindingPduConfigs(IService fbService, IServiceConfig serviceConfig, Dictionary<IPDU, List<ISocketConnectionIpduIdentifier>> scPduIDToFbPduMapping)
        {
            foreach (var fbPdu in fbService.PDUs)
            {
                var fbPduConfig = SOMEIPBindingTagModelFactory.CreatePDUConfig();
                fbPduConfig.PDU = fbPdu;
                fbPduConfig.ProviderType = DefinitionProvider.MIPP;
                // The indexer throws when a service PDU has no entry in the mapping; a null or
                // empty list just skips the PDU.
                var scPduIDList = scPduIDToFbPduMapping[fbPdu];
                if (scPduIDList != null && scPduIDList.Any())
                {
                    // Only the first identifier of a PDU decides its id, E2E data and SecOC.
                    var scPduID = scPduIDList.First();

                    var dsPduTrig = scPduID.PduTriggering.ResolveLink();
                    if (dsPduTrig != null && dsPduTrig.IPduSpecified)
                    {
                        var dsPdu = dsPduTrig.IPdu.ResolveLink();
                        if (dsPdu != null)
                        {
                            IPduTriggering dsFBPduTrig; // for computation of session id length

                            // For a secured PDU, E2E data comes from the payload's triggering. A
                            // secured PDU without a resolvable payload gets no PDU config at all.
                            if (dsPdu is ISecuredIPdu)
                            {
                                // secure the base PDU and not the SecuredIPdu for E2E computation of session id length
                                var dsSecuredIPdu = dsPdu as ISecuredIPdu;

                                if (!dsSecuredIPdu.PayloadSpecified)
                                {
                                    continue;
                                }
                                else
                                {
                                    var dsSecuredPdu = dsSecuredIPdu.Payload.ResolveLink();
                                    if (dsSecuredPdu == null)
                                    {
                                        continue;
                                    }

                                    dsFBPduTrig = dsSecuredPdu;
                                }
                            }
                            else
                            {
                                dsFBPduTrig = dsPduTrig;
                            }

                            fbPduConfig.PDUId = scPduID.GetSocketConnectionIPduIdentifierLowerID();

                            this.MapSomeIpBindingPduConfigE2EInfos(fbPduConfig, dsFBPduTrig);

                            if (dsPdu is ISecuredIPdu)
                            {
                                var fbSecOC = this.CreateSomeIpBindingSecOCConfig(dsPdu as ISecuredIPdu);
                                if (fbSecOC != null)
                                {
                                    fbPduConfig.ChangeSecOC(fbSecOC);
                                }
                            }

                            serviceConfig.AddPDUConfig(fbPduConfig);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Performs the event group members mapping in FB service config.
        /// </summary>
        /// <param name="serviceTuple">Tuple of a CANoe service object and one or more AUTOSAR service object</param>
        /// <param name="eventToSysSigMapping">Dictionary, which maps event objects in function bus with their corresponding AUTOSAR system signals</param>
        /// <param name="sysSigToRoutingGroupMapping">Dictionary, which maps express ID objects to their corresponding AUTOSAR frameRoutingGroups</param>
        /// <param name="scPduIDToFbPduMapping">Dictionary, which maps function bus Pdu objects with their corresponding AUTOSAR socket connection IPDU identifiers</param>
        /// <param name="serviceChannelName">AUTOSAR service channel name</param>
        /// <param name="serviceConfig">Function bus service config to be filled</param>
        /// <param name="cEventGrp">AUTOSAR consumed event group object</param>
        /// <param name="importUnboundAEPs">True, if unbound AEPs should also be imported</param>
        private void MapSomeIpBindingEventGroupConfig(Tuple<IService, List<IAbstractServiceInstance>> serviceTuple, Dictionary<ISignal, List<ISystemSignal>> eventToSysSigMapping, Dictionary<ISystemSignal, List<ISoAdRoutingGroup>> sysSigToRoutingGroupMapping, Dictionary<IPDU, List<ISocketConnectionIpduIdentifier>> scPduIDToFbPduMapping, string serviceChannelName, IServiceConfig serviceConfig, IConsumedEventGroup cEventGrp, bool importUnboundAEPs)
        {
            // Groups without an identifier are skipped because configs are matched by event group
            // id. The check inside the create branch is therefore always true.
            if (!cEventGrp.EventGroupIdentifierSpecified)
            {
                return;
            }

            uint cEventGrpID = cEventGrp.EventGroupIdentifier.GetAsrIntAsUInt();

            var eventGrpMulticastThreshold = cEventGrp.GetConsumedEventGroupMulticastThreshold(importUnboundAEPs);

            // search already created eventGroupConfig
            IEventGroupConfig eventGroupConfig = serviceConfig.EventGroupConfigs.FirstOrDefault(egc => egc.EventGroupId == cEventGrpID);

            string eventGroupName;

            if (eventGroupConfig == null)
            {
                eventGroupName = this.mModelFactory.CreateUniqueNameInFBObjectList(serviceChannelName + "_" + cEventGrp.ShortName, serviceConfig.EventGroupConfigs);

                eventGroupConfig = SOMEIPBindingTagModelFactory.CreateEventGroupConfig();
                eventGroupConfig.Name = eventGroupName;
                eventGroupConfig.Comment = cEventGrp.GetDesc();

                if (cEventGrp.EventGroupIdentifierSpecified)
                {
                    eventGroupConfig.EventGroupId = cEventGrpID;
                }

                serviceConfig.AddEventGroupConfig(eventGroupConfig);
            }

            // MulticastThreshold
            if (eventGroupConfig.MulticastThreshold == 0 && eventGrpMulticastThreshold != 0)
            {
                eventGroupConfig.MulticastThreshold = eventGrpMulticastThreshold;
            }

            var allEventGrpRoutingGroups = cEventGrp.RoutingGroupList.Select(x => x.ResolveLink()).Where(x => x != null).ToList();

            foreach (var serviceEvent in serviceTuple.Item1.Events)
            {
                if (!eventGroupConfig.EventGroupMembers.Any(egm => egm.Event == serviceEvent))
                {
                    // An event joins the group when the routing groups of its first system signal
                    // overlap the group's routing groups. Other system signals of the event are
                    // not considered.
                    if (eventToSysSigMapping.TryGetValue(serviceEvent, out var sysSigs) && sysSigToRoutingGroupMapping.TryGetValue(sysSigs.ElementAt(0), out var dsServRoutingGroups) && dsServRoutingGroups.Intersect(allEventGrpRoutingGroups).Any())
                    {
                        // add EventGroupMember
                        var eventGroupMember = SOMEIPBindingTagModelFactory.CreateEventGroupMember();
                        eventGroupMember.Event = serviceEvent;
                        eventGroupConfig.AddEventGroupMember(eventGroupMember);

                        // add EventGroupFieldMember
                        var fbField = serviceTuple.Item1.Fields.FirstOrDefault(f => f.Name == serviceEvent.Name + "_field");
                        if (fbField != null)
                        {
                            var eventGroupFieldMember = SOMEIPBindingTagModelFactory.CreateEventGroupFieldMember();
                            eventGroupFieldMember.ChangeField(fbField);
                            eventGroupConfig.AddEventGroupFieldMember(eventGroupFieldMember);
                        }
                    }
                }
            }

            foreach (var servicePdu in serviceTuple.Item1.PDUs)
            {
                if (!eventGroupConfig.EventGroupPDUMembers.Any(egpm => egpm.PDU == servicePdu))
                {
                    // The indexer throws for a PDU missing from the mapping.
                    var pduTrigs = scPduIDToFbPduMapping[servicePdu];
                    if (pduTrigs != null && pduTrigs.Any())
                    {
                        var dataRoutingGrps = pduTrigs.GetSocketConnectionIPduIdentifierRoutingGroups();

                        if (dataRoutingGrps.Intersect(allEventGrpRoutingGroups).Any())
                        {
                            var eventGroupPDUMember = SOMEIPBindingTagModelFactory.CreateEventGroupPDUMember();
                            eventGroupPDUMember.PDU = servicePdu;
                            eventGroupConfig.AddEventGroupPDUMember(eventGroupPDUMember);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Performs the SD server config mapping.
        /// </summary>
        /// <param name="dsServerConfig">AUTOSAR SdServerConfig</param>
        /// <param name="namePrefix">Actual channel name</param>
        private void MapSomeIpBindingSdServerConfig(ISdServerConfig dsServerConfig, string namePrefix)
        {
            var parentObj = dsServerConfig.Parent as IReferrable;
            // The SD config name is prefixed with the channel and the owner's short name and then
            // made unique within the binding.
            var sdServerConfigName = this.mModelFactory.CreateUniqueNameInSomeIPBinding(namePrefix + "_" + parentObj.ShortName + "_SdServerConfig");

            var fbSdServerConfig = SOMEIPBindingTagModelFactory.CreateSDServerConfig();
            fbSdServerConfig.Name = sdServerConfigName;

            if (dsServerConfig.InitialOfferBehaviorSpecified)
            {
                var initialSdDelayConfig = dsServerConfig.InitialOfferBehavior;

                if (initialSdDelayConfig.InitialDelayMaxValueSpecified)
                {
                    fbSdServerConfig.ChangeInitialDelayMax(initialSdDelayConfig.InitialDelayMaxValue);
                }

                if (initialSdDelayConfig.InitialDelayMinValueSpecified)
                {
                    fbSdServerConfig.ChangeInitialDelayMin(initialSdDelayConfig.InitialDelayMinValue);
                }

                if (initialSdDelayConfig.InitialRepetitionsBaseDelaySpecified)
                {
                    fbSdServerConfig.ChangeInitialRepetitionsBaseDelay(initialSdDelayConfig.InitialRepetitionsBaseDelay);
                }

                if (initialSdDelayConfig.InitialRepetitionsMaxSpecified)
                {
                    fbSdServerConfig.ChangeInitialRepetitionsMax(initialSdDelayConfig.InitialRepetitionsMax.GetAsrIntAsUInt());
                }
            }

            if (dsServerConfig.RequestResponseDelaySpecified)
            {
                if (dsServerConfig.RequestResponseDelay.MaxValueSpecified)
                {
                    fbSdServerConfig.ChangeResponseDelayMax(dsServerConfig.RequestResponseDelay.MaxValue);
                }

                if (dsServerConfig.RequestResponseDelay.MinValueSpecified)
                {
                    fbSdServerConfig.ChangeResponseDelayMin(dsServerConfig.RequestResponseDelay.MinValue);
                }
            }

            if (dsServerConfig.OfferCyclicDelaySpecified)
            {
                fbSdServerConfig.ChangeOfferCycleTime(dsServerConfig.OfferCyclicDelay);
            }

            if (dsServerConfig.TtlSpecified)
            {
                fbSdServerConfig.ChangeTTL(dsServerConfig.Ttl.GetAsrIntAsUInt());
            }

            this.mSomeIPBinding.AddSDServerConfig(fbSdServerConfig);
        }

        /// <summary>
        /// Performs the SD client config mapping.
        /// </summary>
        /// <param name="dsClientConfig">AUTOSAR SdClientConfig</param>
        /// <param name="namePrefix">Actual channel name</param>
        private void MapSomeIpBindingSdClientConfig(ISdClientConfig dsClientConfig, string namePrefix)
        {
            var parentObj = dsClientConfig.Parent as IReferrable;
            var sdClientConfigName = this.mModelFactory.CreateUniqueNameInSomeIPBinding(namePrefix + "_" + parentObj.ShortName + "_SdClientConfig");

            var fbSdClientConfig = SOMEIPBindingTagModelFactory.CreateSDClientConfig();
            fbSdClientConfig.Name = sdClientConfigName;

            if (dsClientConfig.InitialFindBehaviorSpecified)
            {
                var initialSdDelayConfig = dsClientConfig.InitialFindBehavior;

                if (initialSdDelayConfig.InitialDelayMaxValueSpecified)
                {
                    fbSdClientConfig.ChangeInitialDelayMax(initialSdDelayConfig.InitialDelayMaxValue);
                }

                if (initialSdDelayConfig.InitialDelayMinValueSpecified)
                {
                    fbSdClientConfig.ChangeInitialDelayMin(initialSdDelayConfig.InitialDelayMinValue);
                }

                if (initialSdDelayConfig.InitialRepetitionsBaseDelaySpecified)
                {
                    fbSdClientConfig.ChangeInitialRepetitionsBaseDelay(initialSdDelayConfig.InitialRepetitionsBaseDelay);
                }

                if (initialSdDelayConfig.InitialRepetitionsMaxSpecified)
                {
                    fbSdClientConfig.ChangeInitialRepetitionsMax(initialSdDelayConfig.InitialRepetitionsMax.GetAsrIntAsUInt());
                }
            }

            if (dsClientConfig.RequestResponseDelaySpecified)
            {
                if (dsClientConfig.RequestResponseDelay.MaxValueSpecified)
                {
                    fbSdClientConfig.ChangeResponseDelayMax(dsClientConfig.RequestResponseDelay.MaxValue);
                }

                if (dsClientConfig.RequestResponseDelay.MinValueSpecified)
                {
                    fbSdClientConfig.ChangeResponseDelayMin(dsClientConfig.RequestResponseDelay.MinValue);
                }
            }

            if (dsClientConfig.TtlSpecified)
            {
                fbSdClientConfig.ChangeTTL(dsClientConfig.Ttl.GetAsrIntAsUInt());
            }

            this.mSomeIPBinding.AddSDClientConfig(fbSdClientConfig);
        }

        /// <summary>
        /// Perform E2E mapping for the PDU configs.
        /// </summary>
        /// <param name="pduConfig">ISoAdPduConfig object</param>
        /// <param name="pduTrig">AUTOSAR IPdu object</param>
        private void MapSomeIpBindingPduConfigE2EInfos(IPDUConfig pduConfig, IPduTriggering pduTrig)
        {
            if (!pduTrig.IPduSpecified)
            {
                return;
            }

            var iPdu = pduTrig.IPdu.ResolveLink();

            if (iPdu == null)
            {
                return;
            }

            // Start positions are recorded first so the E2E start offset can be computed per
            // signal group; a signal mapped twice keeps its first position.
            var sigToPduMappings = iPdu.GetSignalToPduMappings();
            var sigToStartPosMapping = new Dictionary<IISignal, uint>();

            foreach (var isigToIPduMapping in sigToPduMappings)
            {
                if (isigToIPduMapping.ISignalSpecified && isigToIPduMapping.StartPositionSpecified)
                {
                    var sig = isigToIPduMapping.ISignal.ResolveLink();

                    if (sig != null)
                    {
                        if (!sigToStartPosMapping.ContainsKey(sig))
                        {
                            sigToStartPosMapping.Add(sig, isigToIPduMapping.StartPosition.GetAsrIntAsUInt());
                        }
                    }
                }
            }

            // first E2EProps configs that start with a 'CRC' or 'SQC'
            foreach (var isigToIPduMapping in sigToPduMappings)
            {
                if (isigToIPduMapping.ISignalGroupSpecified)
                {
                    var mappedSignalGroup = isigToIPduMapping.ISignalGroup.ResolveLink();

                    if (mappedSignalGroup != null)
                    {
                        var fbE2EConfig = this.CreateSomeIpBindingE2EConfig(mappedSignalGroup);

                        if (fbE2EConfig != null)
                        {
                            pduConfig.ChangeE2E(fbE2EConfig);
                        }

                        var sigToStartPosList = sigToStartPosMapping.Where(s => mappedSignalGroup.ISignalList.Any(s2 => s2.Value == s.Key.AsrPath));

                        if (sigToStartPosList.Any())
                        {
                            // The E2E start offset is the lowest start position among the group's
                            // signals. Example: positions 16, 8 and 24 give 8.
                            pduConfig.ChangeE2EStartBitOffset(sigToStartPosList.Min(s => s.Value));
                        }

                        // The header flag is set when any group signal is named with a CRC_ or
                        // SQC_ prefix.
                        pduConfig.ChangeE2EHeaderSignals(sigToStartPosList.Any(s => s.Key.ShortName.StartsWith("CRC_") || s.Key.ShortName.StartsWith("SQC_")));

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Create a new ISoAdE2EConfig object and initializes its properties according to the signalGroup parameter
        /// </summary>
        /// <param name="signalGroup">AUTOSAR SignalGroup type</param>
        /// <returns>Filled ISoAdE2EConfig object</returns>
        private IE2EConfig CreateSomeIpBindingE2EConfig(IISignalGroup signalGroup)
        {
            var e2eProps = signalGroup.TransformationISignalPropsList.FirstOrDefault(p => p is IEndToEndTransformationISignalProps) as IEndToEndTransformationISignalProps;

            if (e2eProps != null)
            {
                uint signalGroupLength = 0;

                foreach (var iSignalRef in signalGroup.ISignalList)
                {
                    var iSignal = iSignalRef.ResolveLink();
                    if (iSignal != null && iSignal.LengthSpecified)
                    {
                        // The group length is the sum of the lengths of its resolvable signals
                        // that specify a length. Example: 8 and 16 give 24.
                        signalGroupLength += iSignal.Length.GetAsrIntAsUInt();
                    }
                }

                return this.CreateSomeIpBindingE2EConfig(e2eProps, signalGroupLength);
            }

            return null;
        }

        /// <summary>
        /// Create a new ISoAdE2EConfig object and initializes its properties according to the signal parameter
        /// </summary>
        /// <param name="dsSignal">AUTOSAR Signal type</param>
        /// <returns>Filled ISoAdE2EConfig object</returns>
        private IE2EConfig CreateSomeIpBindingE2EConfig(IISignal dsSignal)
        {
            var e2eProps = dsSignal.TransformationISignalPropsList.FirstOrDefault(p => p is IEndToEndTransformationISignalProps) as IEndToEndTransformationISignalProps;

            if (e2eProps != null)
            {
                // Length is read without checking LengthSpecified.
                var signalGroupLength = dsSignal.Length.GetAsrIntAsUInt();
                return this.CreateSomeIpBindingE2EConfig(e2eProps, signalGroupLength);
            }

            return null;
        }

        /// <summary>
        /// Create a new ISoAdE2EConfig object and initializes its properties according to the signal parameter
        /// </summary>
        /// <param name="e2eProps">EndToEndTransformationISignalProps</param>
        /// <param name="minDataLength">Minimum e2e data length required</param>
        /// <returns>Filled ISoAdE2EConfig object</returns>
        private IE2EConfig CreateSomeIpBindingE2EConfig(IEndToEndTransformationISignalProps e2eProps, uint minDataLength)
        {
            // Only the first props variant is used; with none, no E2E config is produced.
            var contentVariant = e2eProps.EndToEndTransformationISignalPropsVariantList.FirstOrDefault();
            if (contentVariant != null)
            {
                var e2eConfig = SOMEIPBindingTagModelFactory.CreateE2EConfig();

                uint dataLength = 0;
                if (contentVariant.DataLengthSpecified)
                {
                    dataLength = contentVariant.DataLength.GetAsrIntAsUInt();
                }

                e2eConfig.ChangeDataLength(dataLength);

                if (contentVariant.MaxDataLengthSpecified)
                {
                    e2eConfig.ChangeMaxDataLength(contentVariant.MaxDataLength.GetAsrIntAsUInt());
                }

                if (contentVariant.MinDataLengthSpecified)
                {
                    e2eConfig.ChangeMinDataLength(contentVariant.MinDataLength.GetAsrIntAsUInt());
                }

                // The data length is raised to at least the signal length. A set maximum below the
                // resulting length is raised to it. Example: DataLength 16, signal length 24 and
                // max 20 give 24 and 24. A maximum of 0 means unset and stays 0.
                if (e2eConfig.DataLength < minDataLength)
                {
                    e2eConfig.ChangeDataLength(minDataLength);
                }

                if (e2eConfig.MaxDataLength > 0 && e2eConfig.MaxDataLength < e2eConfig.DataLength)
                {
                    e2eConfig.ChangeMaxDataLength(e2eConfig.DataLength);
                }

                foreach (var dataId in contentVariant.DataIdList)
                {
                    var fbDataId = SOMEIPBindingTagModelFactory.CreateDataId();
                    fbDataId.ChangeValue(dataId.GetAsrIntAsUInt());
                    e2eConfig.AddDataId(fbDataId);
                }

                if (contentVariant.TransformerSpecified)
                {
                    var transTech = contentVariant.Transformer.ResolveLink();

                    if (transTech != null && contentVariant.TransformerSpecified)
                    {
                        // The profile is set only when the transformer has a known profile
                        // mapping; otherwise the config has no profile.
                        if (this.mTransTechToE2EProfileMapping.TryGetValue(transTech, out IE2EProfile profile))
                        {
                            e2eConfig.ChangeProfile(profile);
                        }
                    }
                }

                return e2eConfig;
            }

            return null;
        }

        /// <summary>
        /// Create a new ISoAdSecOCConfig object and initializes its properties according to securedPdu param
        /// </summary>
        /// <param name="securedPdu">AUTOSAR SecuredIPdu</param>
        /// <returns>Filled ISoAdSecOCConfig object</returns>
        private ISecOCConfig CreateSomeIpBindingSecOCConfig(ISecuredIPdu securedPdu)
        {
            if (securedPdu.SecureCommunicationPropsSpecified)
            {
                // need to create the profile
                var fbSecOCProfile = this.mSecuredPduToProfileMapping.Keys.FirstOrDefault(k => this.mSecuredPduToProfileMapping[k].Contains(securedPdu));

                if (fbSecOCProfile != null)
                {
                    var fbSecOCConfig = SOMEIPBindingTagModelFactory.CreateSecOCConfig();
                    fbSecOCConfig.ChangeProfile(fbSecOCProfile);

                    if (securedPdu.SecureCommunicationProps.DataIdSpecified)
                    {
                        fbSecOCConfig.ChangeDataId(securedPdu.SecureCommunicationProps.DataId.GetAsrIntAsUInt());
                    }

                    if (securedPdu.SecureCommunicationProps.FreshnessValueIdSpecified)
                    {
                        fbSecOCConfig.ChangeFreshnessValueId(securedPdu.SecureCommunicationProps.FreshnessValueId.GetAsrIntAsUInt());
                    }

                    return fbSecOCConfig;
                }
            }

            return null;
        }

        /// <summary>
        /// Retrieve the corresponding udpNmNode of a pduTriggering
        /// </summary>
        /// <param name="pduTriggering">Pdu triggering</param>
        /// <returns>Corresponding udpNmNode object</returns>
        private IUdpNmNode GetNmPduNodeFromDsPduTriggering(IPduTriggering pduTriggering)
        {
            if (pduTriggering == null)
            {
                return null;
            }

            // Returns the first UDP NM node that references the triggered NM PDU, or null.
            var nmPdu = ModelUtils.ResolveLink<INmPdu>(pduTriggering.IPdu);
            if (nmPdu == null)
            {
                return null;
            }

            var nmNodeRef = nmPdu.ReferencedFromList.FirstOrDefault(iarref => iarref.Owner is IUdpNmNode);

            if (nmNodeRef != null)
            {
                return nmNodeRef.Owner as IUdpNmNode;
            }

            return null;
        }

        /// <summary>
        /// Map NM relevant data to the NMConfigs and NMPDUConfigs of the SOME/IP binding.
        /// </summary>
        /// <param name="nmPduToChannelMapping">Mapping form channel to NM Pdus</param>
        /// <param name="nmPduDummyFEPs">List of Pdu functional endpoints that are mapped to a dummy AEP proxy</param>
        private void MapSomeIpBindingNM(Dictionary<string, Dictionary<IPDU, List<IPduTriggering>>> nmPduToChannelMapping, IEnumerable<IFunctionalEndPoint> nmPduDummyFEPs)
        {
            var senderWithoutNodeId = new Dictionary<INMPDUSenderFEPConfig, IFunctionalEndPoint>();
            var receiverWithoutNodeId = new Dictionary<INMPDUReceiverFEPConfig, IFunctionalEndPoint>();

            foreach (var channelNmPduKV in nmPduToChannelMapping)
            {
                var clusterName = channelNmPduKV.Key;
                INMConfig nmConfigAdded = null;

                IUdpNmNode dsNmNode = null;

                // need to add nm config first, as needed for fep config

                foreach (var nmPdu in channelNmPduKV.Value)
                {
                    // The NM config for a cluster comes from the first NM PDU whose first
                    // triggering leads to a node. Clusters without such a node get no NM PDU
                    // configs.
                    dsNmNode = this.GetNmPduNodeFromDsPduTriggering(nmPdu.Value.First());

                    if (dsNmNode != null)
                    {
                        // only need a single nm node that references the pdu, to gather cluster information
                        nmConfigAdded = this.MapSomeIpBindingNmConfig(dsNmNode);
                        break;
                    }
                }

                if (nmConfigAdded == null || dsNmNode == null)
                {
                    continue;
                }

                foreach (var nmPdu in channelNmPduKV.Value)
                {
                    var fbNmPdu = nmPdu.Key;
                    var nmPduConfig = SOMEIPBindingTagModelFactory.CreateNMPDUConfig();

                    nmPduConfig.ChangeNMConfig(nmConfigAdded);
                    nmPduConfig.ChangePDU(fbNmPdu);
                    this.mSomeIPBinding.AddNMPDUConfig(nmPduConfig);

                    foreach (var ePdu in nmPdu.Value)
                    {
                        // Each triggering may resolve to a different proxy. Sender and receiver
                        // configs are built once per triggering, and equal ones are dropped before
                        // adding.
                        var fbAEPProxy = this.GetAEPProxyOfPdu(ePdu);

                        if (fbAEPProxy != null)
                        {
                            foreach (var sourcePdu in nmPdu.Key.SourceFEPs)
                            {
                                var nmPDUSenderFEPConfig = SOMEIPBindingTagModelFactory.CreateNMPDUSenderFEPConfig();
                                nmPDUSenderFEPConfig.ChangeFEP(sourcePdu as IPDUFEP);

                                // FEPs marked as dummy use the cluster's shared dummy proxy
                                // instead of the resolved one.
                                if (nmPduDummyFEPs.Contains(sourcePdu))
                                {
                                    var dummyAepProxy = this.mModelFactory.CreateOrGetDummyAEPProxy(clusterName + "_Proxy", this.mSomeIPBinding);
                                    nmPDUSenderFEPConfig.ChangeAEPProxy(dummyAepProxy);
                                }
                                else
                                {
                                    nmPDUSenderFEPConfig.ChangeAEPProxy(fbAEPProxy);
                                }

                                if (dsNmNode.NmMsgCycleOffsetSpecified)
                                {
                                    nmPDUSenderFEPConfig.ChangeMsgCycleOffset(dsNmNode.NmMsgCycleOffset);
                                }

                                if (dsNmNode.NmNodeIdSpecified)
                                {
                                    nmPDUSenderFEPConfig.ChangeNodeId(dsNmNode.NmNodeId.GetAsrIntAsUInt());
                                }
                                else
                                {
                                    // Node id is left unset here and assigned after all channels
                                    // are processed, once every explicitly used id is known.
                                    senderWithoutNodeId.Add(nmPDUSenderFEPConfig, sourcePdu);
                                }

                                if (!this.mSomeIPBinding.NMPDUSenderFEPConfigs.Any(x => EqualityChecker.Compare(x, nmPDUSenderFEPConfig)))
                                {
                                    this.mSomeIPBinding.AddNMPDUSenderFEPConfig(nmPDUSenderFEPConfig);
                                }
                            }

                            foreach (var targetPdu in nmPdu.Key.TargetFEPs)
                            {
                                var nmPDUReceiverFEPConfig = SOMEIPBindingTagModelFactory.CreateNMPDUReceiverFEPConfig();
                                nmPDUReceiverFEPConfig.ChangeFEP(targetPdu as IPDUFEP);

                                if (nmPduDummyFEPs.Contains(targetPdu))
                                {
                                    var dummyAepProxy = this.mModelFactory.CreateOrGetDummyAEPProxy(clusterName + "_Proxy", this.mSomeIPBinding);
                                    nmPDUReceiverFEPConfig.ChangeAEPProxy(dummyAepProxy);
                                }
                                else
                                {
                                    nmPDUReceiverFEPConfig.ChangeAEPProxy(fbAEPProxy);
                                }

                                if (dsNmNode.NmNodeIdSpecified)
                                {
                                    nmPDUReceiverFEPConfig.ChangeNodeId(dsNmNode.NmNodeId.GetAsrIntAsUInt());
                                }
                                else
                                {
                                    receiverWithoutNodeId.Add(nmPDUReceiverFEPConfig, targetPdu);
                                }

                                if (!this.mSomeIPBinding.NMPDUReceiverFEPConfigs.Any(x => EqualityChecker.Compare(x, nmPDUReceiverFEPConfig)))
                                {
                                    this.mSomeIPBinding.AddNMPDUReceiverFEPConfig(nmPDUReceiverFEPConfig);
                                }
                            }
                        }
                    }
                }
            }

            // Node ids already taken by configs that carry an explicit NmNodeId are collected
            // first, so generated ids never reuse them. Generated ids are then appended as they
            // are handed out so later FEPs skip them as well.
            var usedNodeIDs = this.mSomeIPBinding.NMPDUSenderFEPConfigs.Except(senderWithoutNodeId.Keys).Select(c => c.NodeId).Concat(this.mSomeIPBinding.NMPDUReceiverFEPConfigs.Except(receiverWithoutNodeId.Keys).Select(c => c.NodeId)).ToList();
            var fepNameToNodeIDMapping = new Dictionary<string, uint>();

            // Senders are filled before receivers and share one name-to-id map, so a FEP that is
            // both sender and receiver gets one id.
            for (int i = senderWithoutNodeId.Count - 1; i >= 0; i--)
            {
                var fepEntry = senderWithoutNodeId.ElementAt(i);
                var fepNodeId = this.GenerateOrGetNmPduFepNodeID(fepEntry.Value.Name, fepNameToNodeIDMapping, usedNodeIDs);
                fepEntry.Key.ChangeNodeId(fepNodeId);
                usedNodeIDs.Add(fepNodeId);
            }

            for (int i = receiverWithoutNodeId.Count - 1; i >= 0; i--)
            {
                var fepEntry = receiverWithoutNodeId.ElementAt(i);
                var fepNodeId = this.GenerateOrGetNmPduFepNodeID(fepEntry.Value.Name, fepNameToNodeIDMapping, usedNodeIDs);
                fepEntry.Key.ChangeNodeId(fepNodeId);
                usedNodeIDs.Add(fepNodeId);
            }
        }

        /// <summary>
        /// Generates and returns a nm pdu node id or returns the id from the given mapping
        /// </summary>
        /// <param name="fepName">FEP name</param>
        /// <param name="fepNameToNodeIDMapping">Mapping of FEP name to node id</param>
        /// <param name="usedValidIDs">Used node ids</param>
        /// <returns>New or previously used node id</returns>
        private uint GenerateOrGetNmPduFepNodeID(string fepName, Dictionary<string, uint> fepNameToNodeIDMapping, IEnumerable<uint> usedValidIDs)
        {
            // A FEP name that already received a generated id gets the same id again, so one FEP
            // keeps a single node id across its sender and receiver configs.
            if (fepNameToNodeIDMapping.ContainsKey(fepName))
            {
                return fepNameToNodeIDMapping[fepName];
            }

            // The loop bound is Count() inclusive, so among Count()+1 candidates at least one is
            // free and the trailing return 0 is not reached by this loop. Example: used {0,1,3}
            // gives 2; used {0,1,2} gives 3. Ids are handed out per FEP name, so the same name
            // always receives the same id within one run.
            for (uint nodeId = 0; nodeId <= usedValidIDs.Count(); nodeId++)
            {
                if (!usedValidIDs.Contains(nodeId))
                {
                    fepNameToNodeIDMapping.Add(fepName, nodeId);
                    return nodeId;
                }
            }

            return 0;
        }

        /// <summary>
        /// Map relevant NM data from the UDP NM node to the FB representation NMConfig
        /// </summary>
        /// <param name="udpNmNode">UDP NM node</param>
        /// <returns>FB associated nm config corresponding to the DS data</returns>
        private INMConfig MapSomeIpBindingNmConfig(IUdpNmNode udpNmNode)
        {
            // Cluster-wide settings are read from the node's owning cluster. The owner is assumed
            // to be a UDP NM cluster, so another owner type makes the cast null and the next
            // access throws.
            var udpNmCluster = udpNmNode.Owner as IUdpNmCluster;
            var fbNmConfig = SOMEIPBindingTagModelFactory.CreateNMConfig();
            fbNmConfig.Name = this.mModelFactory.CreateUniqueNameInSomeIPBinding(udpNmNode.ShortName);
            fbNmConfig.Comment = udpNmNode.GetDesc();

            // CBV and NID are enabled exactly when their position is specified.
            fbNmConfig.ChangeCBVEnabled(udpNmCluster.NmCbvPositionSpecified);

            if (udpNmCluster.NmCbvPositionSpecified)
            {
                fbNmConfig.ChangeCBVPosition(udpNmCluster.NmCbvPosition.GetAsrIntAsUInt());
            }

            if (udpNmCluster.NmChannelActiveSpecified)
            {
                fbNmConfig.ChangeChannelActive(udpNmCluster.NmChannelActive);
            }

            if (udpNmCluster.NmMessageTimeoutTimeSpecified)
            {
                fbNmConfig.ChangeMessageTimeoutTime(udpNmCluster.NmMessageTimeoutTime);
            }

            if (udpNmCluster.NmMsgCycleTimeSpecified)
            {
                fbNmConfig.ChangeMsgCycleTime(udpNmCluster.NmMsgCycleTime);
            }

            if (udpNmCluster.NmNetworkTimeoutSpecified)
            {
                fbNmConfig.ChangeNetworkTimeout(udpNmCluster.NmNetworkTimeout);
            }

            if (udpNmCluster.NmRemoteSleepIndicationTimeSpecified)
            {
                fbNmConfig.ChangeRemoteSleepIndicationTime(udpNmCluster.NmRemoteSleepIndicationTime);
            }

            if (udpNmCluster.NmRepeatMessageTimeSpecified)
            {
                fbNmConfig.ChangeRepeatMessageTime(udpNmCluster.NmRepeatMessageTime);
            }

            if (udpNmCluster.NmWaitBusSleepTimeSpecified)
            {
                fbNmConfig.ChangeWaitBusSleepTime(udpNmCluster.NmWaitBusSleepTime);
            }

            fbNmConfig.ChangeNIDEnabled(udpNmCluster.NmNidPositionSpecified);

            if (udpNmCluster.NmNidPositionSpecified)
            {
                fbNmConfig.ChangeNIDPosition(udpNmCluster.NmNidPosition.GetAsrIntAsUInt());
            }

            if (udpNmCluster.NmChannelIdSpecified)
            {
                fbNmConfig.ChangeChannelId(udpNmCluster.NmChannelId.GetAsrIntAsUInt());
            }

            this.mSomeIPBinding.AddNMConfig(fbNmConfig);

            return fbNmConfig;
        }

        /// <summary>
        /// Retrieve the corresponding aep proxy of a nm pdu from its pdu trig
        /// </summary>
        /// <param name="pduTrig">Pdu triggering owned by multiple pdu
        /// </param>
        /// <returns>Corresponding aep proxy</returns>
        private IAEPProxy GetAEPProxyOfPdu(IPduTriggering pduTrig)
        {
            if (pduTrig == null)
            {
                return null;
            }

            // The proxy is found through the first socket connection identifier referencing the
            // triggering. The server port's AEP is tried first, then each client port in the
            // bundle.
            var socketConnIPduIdRef = pduTrig.ReferencedFromList.FirstOrDefault(r => r.Owner is ISocketConnectionIpduIdentifier);
            if (socketConnIPduIdRef == null)
            {
                return null;
            }

            var scPduIdentifier = socketConnIPduIdRef.Owner as ISocketConnectionIpduIdentifier;
            // The owner chain is cast without null checks; an identifier outside a connection or
            // bundle throws here.
            var scConnection = scPduIdentifier.Owner as ISocketConnection;
            var scBundle = scConnection.Owner as ISocketConnectionBundle;

            // check whether server has a proxy
            if (scBundle.ServerPortSpecified)
            {
                var serverSocketAdd = scBundle.ServerPort.ResolveLink();

                if (serverSocketAdd != null && serverSocketAdd.ApplicationEndpointSpecified)
                {
                    if (this.mAepMapping.TryGetValue(serverSocketAdd.ApplicationEndpoint, out var fbAep))
                    {
                        var proxy = this.mSomeIPBinding.AEPProxies.FirstOrDefault(p =>
                            p.ReliableAEP == fbAep ||
                            p.UnreliableAEP == fbAep);

                        if (proxy != null)
                        {
                            return proxy;
                        }
                    }
                }
            }

            foreach (var sc in scBundle.BundledConnectionList)
            {
                // clientServer
                if (sc.ClientPortSpecified)
                {
                    var clientSocketAdd = sc.ClientPort.ResolveLink();

                    if (clientSocketAdd != null && clientSocketAdd.ApplicationEndpointSpecified)
                    {
                        if (this.mAepMapping.TryGetValue(clientSocketAdd.ApplicationEndpoint, out var fbAep))
                        {
                            var proxy = this.mSomeIPBinding.AEPProxies.FirstOrDefault(p =>
                                p.ReliableAEP == fbAep ||
                                p.UnreliableAEP == fbAep);

                            if (proxy != null)
                            {
                                return proxy;
                            }
                        }
                    }
                }
            }

            return null;
        }
        #endregion
    }
}
