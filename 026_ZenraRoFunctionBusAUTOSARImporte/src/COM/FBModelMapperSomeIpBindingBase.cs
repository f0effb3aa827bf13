using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.AUTOSARImporter.Common;

using GenTool_CsDataServerDomAsr4.Iface;
using Meta.Iface;

using ZenraRo.FunctionBus.AUTOSARImporter.COM;

namespace ZenraRo.FunctionBus.AUTOSARImporter.COM
{
    using ZenraRo.FunctionBus.Editing;
  /// <summary>
  /// Base class for all SomeIp Bindings.
  /// Contains all functionality which is the same for AUTOSAR 3.x and AUTOSAR 4.x.
  /// </summary>
  internal abstract class FBModelMapperSomeIpBindingBase
  {
    # region protected variables
    protected readonly List<IAUTOSAR> mAsrModels;
    protected readonly FBModelFactory mModelFactory;
    protected readonly IFunctionBusLibrary mFBLibrary;

    /// <summary>
    /// HashSet containing all ISecuredIPdus parsed in this import (this HashSet is NOT filled by the abstract base class).
    /// </summary>
    protected Dictionary<ISecOCProfile, List<ISecuredIPdu>> mSecuredPduToProfileMapping;

    /// <summary>
    /// Dictionary containing all IE2EProfile parsed in this import.
    /// </summary>
    protected readonly Dictionary<ITransformationTechnology, IE2EProfile> mTransTechToE2EProfileMapping;
    #endregion

    #region public variables 
    /// <summary>
    /// Property to access the SomeIP Binding in Function Bus
    /// </summary>
    protected ISOMEIPBinding mSomeIPBinding { get; set; }
    #endregion public variables 

    #region constructor
    public FBModelMapperSomeIpBindingBase(IFunctionBusLibrary fbLibrary, FBModelFactory modelFactory, List<IAUTOSAR> asrModels)
    {
      mAsrModels = asrModels;
      mFBLibrary = fbLibrary; ;
      mModelFactory = modelFactory;
      mTransTechToE2EProfileMapping = new Dictionary<ITransformationTechnology, IE2EProfile>();
    }
    #endregion

    internal void MapSomeIpBindingGlobalContext(ILibraryPart part)
    {
      mSomeIPBinding = SOMEIPBindingTagModelFactory.CreateSOMEIPBinding();
      mSomeIPBinding.Part = part;
      // The binding always uses simulation channel 1.
      mSomeIPBinding.SimulationChannel = 1;
      mSomeIPBinding.ProviderType = DefinitionProvider.SOMEIPAdapter;
      
      // The binding is registered with the library before any profiles are added.
      // DeleteEmptySomeIPBinding removes it again if it ends up with no content.
      mFBLibrary.AddProviderInfo(mSomeIPBinding);

      // Profiles are mapped first so later mapping steps can look them up through the two
      // dictionaries.
      MapSomeIpBindingE2EProfiles();
      MapSomeIpBindingSecOCProfiles();
    }

    #region SomeIp stuff

    /// <summary>
    /// Maps all IE2EProfile from the end-to-end transformation descriptions.
    /// </summary>
    private void MapSomeIpBindingE2EProfiles()
    {
      IEnumerable<IEndToEndTransformationDescription> e2eTrafos = ModelUtils.GetE2ETransformationDescs(mAsrModels);

      foreach (IEndToEndTransformationDescription e2eTrafo in e2eTrafos)
      {
        // Group them by ITransformationTechnogy
        ITransformationTechnology transTech = ((IMetaObjectInstance)e2eTrafo).Owner as ITransformationTechnology;

        {
          // Only the first end-to-end description under a given transformation technology is used.
          // Later descriptions with the same owner are skipped because the key already exists.
          if (!mTransTechToE2EProfileMapping.ContainsKey(transTech))
          {
            IE2EProfile newE2eProfile = SOMEIPBindingTagModelFactory.CreateE2EProfile();

            // Set the basic stuff
            newE2eProfile.Comment = ModelUtils.GetDesc(transTech);
            newE2eProfile.Name = transTech.ShortName;

            // Add the values
            if (e2eTrafo.CounterOffsetSpecified)
              newE2eProfile.ChangeCounterOffset(ModelUtils.GetAsrIntAsUInt(e2eTrafo.CounterOffset));

            if (e2eTrafo.CrcOffsetSpecified)
              newE2eProfile.ChangeCRCOffset(ModelUtils.GetAsrIntAsUInt(e2eTrafo.CrcOffset));

            if (e2eTrafo.DataIdModeSpecified)
              newE2eProfile.ChangeDataIdMode(EnumMapper.GetDsEnumDisplayName(e2eTrafo.DataIdMode));

            if (e2eTrafo.DataIdNibbleOffsetSpecified)
              newE2eProfile.ChangeDataIdNibbleOffset(ModelUtils.GetAsrIntAsUInt(e2eTrafo.DataIdNibbleOffset));

            if (e2eTrafo.MaxDeltaCounterSpecified)
              newE2eProfile.ChangeMaxDeltaCounter(ModelUtils.GetAsrIntAsUInt(e2eTrafo.MaxDeltaCounter));

            if (e2eTrafo.MaxErrorStateInitSpecified)
              newE2eProfile.ChangeMaxErrorStateInit(ModelUtils.GetAsrIntAsUInt(e2eTrafo.MaxErrorStateInit));

            if (e2eTrafo.MaxErrorStateInvalidSpecified)
              newE2eProfile.ChangeMaxErrorStateInvalid(ModelUtils.GetAsrIntAsUInt(e2eTrafo.MaxErrorStateInvalid));

            if (e2eTrafo.MaxErrorStateValidSpecified)
              newE2eProfile.ChangeMaxErrorStateValid(ModelUtils.GetAsrIntAsUInt(e2eTrafo.MaxErrorStateValid));

            if (e2eTrafo.MaxNoNewOrRepeatedDataSpecified)
              newE2eProfile.ChangeMaxNoNewOrRepeatedData(ModelUtils.GetAsrIntAsUInt(e2eTrafo.MaxNoNewOrRepeatedData));

            if (e2eTrafo.MinOkStateInitSpecified)
              newE2eProfile.ChangeMinOkStateInit(ModelUtils.GetAsrIntAsUInt(e2eTrafo.MinOkStateInit));

            if (e2eTrafo.MinOkStateInvalidSpecified)
              newE2eProfile.ChangeMinOkStateInvalid(ModelUtils.GetAsrIntAsUInt(e2eTrafo.MinOkStateInvalid));

            if (e2eTrafo.MinOkStateValidSpecified)
              newE2eProfile.ChangeMinOkStateValid(ModelUtils.GetAsrIntAsUInt(e2eTrafo.MinOkStateValid));

            if (e2eTrafo.OffsetSpecified)
              newE2eProfile.ChangeOffset(ModelUtils.GetAsrIntAsUInt(e2eTrafo.Offset));

            if (e2eTrafo.ProfileBehaviorSpecified)
              newE2eProfile.ChangeProfileBehavior(EnumMapper.GetDsEnumDisplayName(e2eTrafo.ProfileBehavior));

            if (e2eTrafo.ProfileNameSpecified)
              newE2eProfile.ChangeProfileName(e2eTrafo.ProfileName);

            if (e2eTrafo.SyncCounterInitSpecified)
              newE2eProfile.ChangeSyncCounterInit(ModelUtils.GetAsrIntAsUInt(e2eTrafo.SyncCounterInit));

            if (e2eTrafo.UpperHeaderBitsToShiftSpecified)
              newE2eProfile.ChangeUpperHeaderBitsToShift(ModelUtils.GetAsrIntAsUInt(e2eTrafo.UpperHeaderBitsToShift));

            if (e2eTrafo.WindowSizeSpecified)
              newE2eProfile.ChangeWindowSize(ModelUtils.GetAsrIntAsUInt(e2eTrafo.WindowSize));

            // Try to find an existing profile in FB

            IE2EProfile existingE2eProfile = mSomeIPBinding.E2EProfiles.FirstOrDefault(x => EqualityChecker.Compare(x,newE2eProfile));
            if (existingE2eProfile != null)
            {
              // We found an existing profile so we add this TransTech to the dictionary and dont create a new profile
              mTransTechToE2EProfileMapping.Add(transTech, existingE2eProfile);
            }
            else
            {
              // Same name but different content => new names
              newE2eProfile.Name = mModelFactory.CreateUniqueNameInSomeIPBinding(transTech.ShortName);
              mSomeIPBinding.AddE2EProfile(newE2eProfile);
              mTransTechToE2EProfileMapping.Add(transTech, newE2eProfile);
            }
          }
        }
      }
    }

    /// <summary>
    /// Maps all ISecOCProfiles.
    /// </summary>
    private void MapSomeIpBindingSecOCProfiles()
    {
      // This is rebuilt on every global-context mapping, so profiles from an earlier run are not
      // carried over.
      mSecuredPduToProfileMapping = new Dictionary<ISecOCProfile, List<ISecuredIPdu>>();

      List<ISecuredIPdu> allSecuredIPdus = new List<ISecuredIPdu>();

      foreach (IAUTOSAR model in mAsrModels)
      {
        ModelUtils.FindElementsRecursive<ISecuredIPdu>(model.ArPackageList, ref allSecuredIPdus);
      }

      // The same PDU can be found once per model or package. Distinct keeps each PDU to a single
      // entry so it is not added twice to its profile's list.
      allSecuredIPdus = allSecuredIPdus.Distinct().ToList();

      foreach (ISecuredIPdu dsSecuredIPdu in allSecuredIPdus)
      {
        if (dsSecuredIPdu.SecureCommunicationPropsSpecified)
        {
          // Create new profile
          ISecOCProfile newProfile = SOMEIPBindingTagModelFactory.CreateSecOCProfile();

          // Fill it  
          if (dsSecuredIPdu.SecureCommunicationProps.AuthAlgorithmSpecified)
            newProfile.ChangeAuthAlgorithm(dsSecuredIPdu.SecureCommunicationProps.AuthAlgorithm);

          if (dsSecuredIPdu.SecureCommunicationProps.AuthenticationRetriesSpecified)
            newProfile.ChangeAuthenticationRetries(ModelUtils.GetAsrIntAsUInt(dsSecuredIPdu.SecureCommunicationProps.AuthenticationRetries));

          if (dsSecuredIPdu.SecureCommunicationProps.AuthInfoTxLengthSpecified)
            newProfile.ChangeAuthInfoTxLength(ModelUtils.GetAsrIntAsUInt(dsSecuredIPdu.SecureCommunicationProps.AuthInfoTxLength));

          if (dsSecuredIPdu.SecureCommunicationProps.FreshnessTimestampTimePeriodFactorSpecified)
            newProfile.ChangeFreshnessTimeStampTimePeriodFactor(ModelUtils.GetAsrIntAsUInt(dsSecuredIPdu.SecureCommunicationProps.FreshnessTimestampTimePeriodFactor));

          if (dsSecuredIPdu.SecureCommunicationProps.FreshnessValueLengthSpecified)
            newProfile.ChangeFreshnessValueLength(ModelUtils.GetAsrIntAsUInt(dsSecuredIPdu.SecureCommunicationProps.FreshnessValueLength));

          if (dsSecuredIPdu.SecureCommunicationProps.FreshnessValueTxLengthSpecified)
            newProfile.ChangeFreshnessValueTxLength(ModelUtils.GetAsrIntAsUInt(dsSecuredIPdu.SecureCommunicationProps.FreshnessValueTxLength));

          if (dsSecuredIPdu.SecureCommunicationProps.UseFreshnessTimestampSpecified)
            newProfile.ChangeUseFreshnessTimeStamp(dsSecuredIPdu.SecureCommunicationProps.UseFreshnessTimestamp);

          // Check if the profile already exists

          var existingProfile = mSomeIPBinding.SecOCProfiles.FirstOrDefault(s => EqualityChecker.Compare(newProfile, s));

          // The name is taken from the binding's unique-name generator before the match check, so
          // a PDU that reuses an existing profile still uses up one generated name. Only a profile
          // that is actually added keeps its name.
          newProfile.Name = mModelFactory.CreateUniqueNameInSomeIPBinding("SecOC_Profile");

          if (existingProfile != null)
          {
            // The indexer assumes every profile already in the binding was added to this
            // dictionary during the current import. A matching profile that came from elsewhere
            // would have no entry here, and this lookup would throw KeyNotFoundException.
            mSecuredPduToProfileMapping[existingProfile].Add(dsSecuredIPdu);
          }
          else
          {
            // Each new profile gets its own key, and later PDUs with equal settings are added to
            // this list. The result is one profile for each distinct set of SecOC properties, with
            // all the PDUs that share it.
            mSecuredPduToProfileMapping.Add(newProfile, new List<ISecuredIPdu>() { dsSecuredIPdu });
            mSomeIPBinding.AddSecOCProfile(newProfile);
          }
        }
      }
    }

    /// <summary>
    /// Maps MAC informations from ETHERNET-PHYSICAL-CHANNELs to Function Bus
    /// </summary>
    /// <param name="clustersWithSameName">  List of all Vector.AUTOSARImporter.EthernetCluster which have the same shortname</param>   
    protected void MapSomeIpBindingMACs(IEnumerable<IEthernetCluster> clustersWithSameName,
                                        IEnumerable<IEthernetPhysicalChannel> channelsFromClustersWithSameName)
    {
      // Get the cluster name of multicast
      string clusterName = clustersWithSameName.First().ShortName;

      // MULTICAST
      IEnumerable<IMacMulticastGroup> multicastMacs = ModelUtils.GetMacMulticastGroups(clustersWithSameName);

      foreach (IMacMulticastGroup dsMac in multicastMacs)
      {
        // Create the name
        string newName = mModelFactory.CreateUniqueNameInSomeIPBinding(dsMac.ShortName);

        IMAC newMac = SOMEIPBindingTagModelFactory.CreateMAC();

        newMac.Name = newName;
        newMac.Comment = ModelUtils.GetDesc(dsMac);

        // Add all attributes
        if (dsMac.MacMulticastAddressSpecified)
        {
          newMac.ChangeAddress(dsMac.MacMulticastAddress);
        }

        // Structural equality is used here, and the name may differ because it was made unique. An
        // address that is already present is therefore not added a second time, although the name
        // generator has still used up one name for it.
        if (!mSomeIPBinding.MACs.Any(m => EqualityChecker.Compare(m, newMac)))
        {
          mSomeIPBinding.AddMAC(newMac);
        }
      }



      // UNICAST

      // Get all unicast addreses from the system connector      
      List<string> someipUnicastMacs = ModelUtils.GetMacUnicastAddresses(channelsFromClustersWithSameName);

      // All unicast MACs get names derived from the first cluster's short name plus "_UnicastMAC".
      // The unique-name generator keeps them apart.
      foreach (string macAddress in someipUnicastMacs)
      {
        // Create the name
        string newName = mModelFactory.CreateUniqueNameInSomeIPBinding(clusterName + "_UnicastMAC");

        // And the object
        IMAC newMac = SOMEIPBindingTagModelFactory.CreateMAC();
        newMac.Name = newName;

        // Add all attributes
        newMac.ChangeAddress(macAddress);

        if (!mSomeIPBinding.MACs.Any(m => EqualityChecker.Compare(m, newMac)))
        {
          mSomeIPBinding.AddMAC(newMac);
        }
      }
    }

    /// <summary>
    /// Maps all VLAN information from the ethernet channel to FunctionBus
    /// </summary>
    /// <param name="channel">System.ETHERNET-PHYSICAL-CHANNEL</param>
    protected IEthernetSegment CreateOrGetSomeIpBindingEthernetSegments(IEthernetPhysicalChannel channel)
    {
      uint vlanId;
      // Returns 'False' in case of 'NO-VLAN'
      ModelUtils.GetVLANId(channel, out vlanId);

      String newVlanName = mModelFactory.CreateUniqueNameInSomeIPBinding(channel.ShortName);

      IEthernetSegment ethernetSegment = SOMEIPBindingTagModelFactory.CreateEthernetSegment();

      // The segment keeps the channel's raw short name. The unique name computed above is not
      // used, and a new segment is added on every call, with no lookup of existing ones.
      ethernetSegment.Name = channel.ShortName;
      ethernetSegment.Comment = ModelUtils.GetDesc(channel);

      ethernetSegment.ChangeVLANId(vlanId);
      mSomeIPBinding.AddEthernetSegment(ethernetSegment);

      return ethernetSegment;

    }

    /// <summary>
    /// Maps all IpConfigs and corresponding NEPs.
    /// </summary>
    /// <param name="channel">The channel containing the IpConfig and NEPs.</param>
    /// <param name="channelEthernetSegment">The corresponding ethernet segment.</param>
    /// <param name="channelMulticastAeps">The aeps of the channel which are dedicated for mutlicast routing in FB.</param>    
    /// <param name="fbNepToVLANIpAddressMapping">Here the added NEP together with the VLAN name and IP address are stored.</param>
    /// <param name="ipConfigMapping">Here the added IpConfig are stored. When we have to create a new AEPProxy to multicast group this dictionary is used to retrieve the config.</param>
    protected void MapSomeIpBindingIpConfigAndNEPs<AEPType>(IEthernetPhysicalChannel channel,
                                 IEthernetSegment channelEthernetSegment,
                                 List<AEPType> channelMulticastAeps,
                                 List<AEPType> channelSDMulticastAeps,
                                 Dictionary<INEP, Tuple<string, string>> fbNepToVLANIpAddressMapping,
                                 Dictionary<Tuple<string, string, IEthernetSegment>, IIPConfig> ipConfigMapping)
    {
      IIPv4Config someIPIPv4Config = null;
      IIPv6Config someIPIPv6Config = null;
      
      // One IPv4 and one IPv6 config are collected across all endpoints of the channel. They are
      // created by the first endpoint address that carries an address and then reused by all later
      // ones.
      foreach (INetworkEndpoint dsNep in channel.NetworkEndpointList)
      {
        INEP someIPNep = null;
        foreach (INetworkEndpointAddress dsNepAddress in dsNep.NetworkEndpointAddressList)
        {
          this.MapVLANIpConfigs(channelEthernetSegment, dsNep, dsNepAddress, ref someIPIPv4Config, ref someIPIPv6Config, channelMulticastAeps, channelSDMulticastAeps);
          string nepIpAddress = ModelUtils.GetNepAddressIpAddress(dsNepAddress);

          // Only the first address of an endpoint that has an IP address produces a NEP. The later
          // addresses of that endpoint still contribute to the IP configs.
          if (someIPNep == null && nepIpAddress != null)
          {
            someIPNep = this.MapSomeIpBindingNep(channel.ShortName, dsNep, dsNepAddress, someIPIPv4Config, someIPIPv6Config, fbNepToVLANIpAddressMapping);
          }
        }
      }

      if (someIPIPv4Config != null)
      {
        Tuple<string, string, IEthernetSegment> key = Tuple.Create<string, string, IEthernetSegment>(someIPIPv4Config.SubNetAddress, someIPIPv4Config.SubNetMask, channelEthernetSegment);

        if (!ipConfigMapping.ContainsKey(key))
        {
          
          mSomeIPBinding.AddIPConfig(someIPIPv4Config);
          ipConfigMapping[key] = someIPIPv4Config;
        }
      }

      if (someIPIPv6Config != null)
      {
        // For IPv6 the prefix length stands in for the mask in the key, for example "64".
        Tuple<string, string, IEthernetSegment> key = Tuple.Create<string, string, IEthernetSegment>(someIPIPv6Config.SubNetAddress, someIPIPv6Config.Prefix.ToString(), channelEthernetSegment);

        if (!ipConfigMapping.ContainsKey(key))
        {
          
          mSomeIPBinding.AddIPConfig(someIPIPv6Config);
          ipConfigMapping[key] = someIPIPv6Config;
        }
      }
    }

    /// <summary>
    /// Maps the IpConfig for a specific VLAN. The IpConfig are returned via 'ref'-parameter for later mapping (and retrieval) of
    ///  NEPs, because the objects need to be passed to the NEP constructor
    /// </summary>
    /// <param name="channelEthernetSegment">The ethernet segment corresponding to this network endpoint.</param>
    /// <param name="dsNep">An autosar network endpoint which utilize the current IPConfig</param>
    /// <param name="dsNepAddress">An autosar network endpoint which was selected to create the global VLAN IpConfig</param>
    /// <param name="channelMulticastAeps">The aeps of the channel which are dedicated for mutlicast routing in FB.</param>    
    private void MapVLANIpConfigs<AEPType>(IEthernetSegment channelEthernetSegment, 
                                INetworkEndpoint dsNep,
                                INetworkEndpointAddress dsNepAddress,
                                ref IIPv4Config fbVlanIpv4Config,
                                ref IIPv6Config fbVlanIpv6Config,
                                List<AEPType> channelMulticastAeps,
                                List<AEPType> channelSDMulticastAeps)
    {
      IIPConfig fbIpConfig = null;

      if (dsNepAddress is IIpv4Configuration)
      {
        IIpv4Configuration ipv4Config = dsNepAddress as IIpv4Configuration;

        // search for IPv4 address
        if (!ipv4Config.Ipv4AddressSpecified)
        {
          // AUTOSAR Specification: In case of IPv4 only one of the IP configurations shall contain an IP address.
          return; // something went wrong => leave immediately
        }

        if (fbVlanIpv4Config == null)
        {
          // currently unknown => create new IPv4Config
          
          fbVlanIpv4Config = SOMEIPBindingTagModelFactory.CreateIPv4Config();

          fbVlanIpv4Config.Name = mModelFactory.CreateUniqueNameInSomeIPBinding(channelEthernetSegment.Name + "_IPv4Config");
          fbVlanIpv4Config.ChangeEthernetSegment(channelEthernetSegment);         
        }

        if (ipv4Config.NetworkMaskSpecified)
        {
          
          // Mask and subnet are set only once. The first endpoint address that has a mask decides
          // them for the whole channel, and later differing masks are ignored.
          if (string.IsNullOrEmpty(fbVlanIpv4Config.SubNetMask))
          {
            fbVlanIpv4Config.ChangeSubNetMask(ipv4Config.NetworkMask);
          }

          if (string.IsNullOrEmpty(fbVlanIpv4Config.SubNetAddress))
          {
            fbVlanIpv4Config.ChangeSubNetAddress(ModelUtils.GetIPv4SubnetAddress(ipv4Config.Ipv4Address, ipv4Config.NetworkMask));
          }
        }

        fbIpConfig = fbVlanIpv4Config;
      }
      else if (dsNepAddress is IIpv6Configuration)
      {
        IIpv6Configuration ipv6Config = dsNepAddress as IIpv6Configuration;

        if (!ipv6Config.Ipv6AddressSpecified)
        {
          // No IPv6 address specified
          return; // something went wrong => leave immediately
        }

        if (fbVlanIpv6Config == null)
        {
          // currently unknown => create new IPv6Config
          
          fbVlanIpv6Config = SOMEIPBindingTagModelFactory.CreateIPv6Config();

          fbVlanIpv6Config.Name = mModelFactory.CreateUniqueNameInSomeIPBinding(channelEthernetSegment.Name + "_IPv6Config");
          fbVlanIpv6Config.ChangeEthernetSegment(channelEthernetSegment);          
        }

        if (ipv6Config.IpAddressPrefixLengthSpecified)
        {
          uint prefixLength = ModelUtils.GetAsrIntAsUInt(ipv6Config.IpAddressPrefixLength);
          // A prefix of 0 counts as unset, so only the first prefix length that is found is
          // applied.
          if (fbVlanIpv6Config.Prefix == 0)
          {
            fbVlanIpv6Config.ChangePrefix(prefixLength);
          }

          if (string.IsNullOrEmpty(fbVlanIpv6Config.SubNetAddress))
          {
            // The subnet address is computed from the address of this entry and its own prefix
            // length, even if a different prefix was stored earlier.
            fbVlanIpv6Config.ChangeSubNetAddress(ModelUtils.GetIPv6SubnetAddress(ipv6Config.Ipv6Address, prefixLength));
          }
        }

        fbIpConfig = fbVlanIpv6Config;
      }

      // This stays null when the address is neither IPv4 nor IPv6, and then the common properties
      // are not mapped.
      if (fbIpConfig != null)
      {
        this.MapVLANIpConfigCommonProps<AEPType>(fbIpConfig, dsNep, channelMulticastAeps, channelSDMulticastAeps);
      }
    }

    /// <summary>
    /// Creates a new NEP for the associated a network endpoint, if it is necessary. Therefore the assembled VLAN name, IP address and VLAN IPConfigs are tested if they already exist or special capabilities must be excluded.
    /// An existing NEP of this correct type always has priority over a newly created one.
    /// </summary>
    /// <param name="dsVlanName">The name of the channel the network endpoint belongs to</param>
    /// <param name="dsNep">An autosar network endpoint which utilize the current IPConfig</param>
    /// <param name="fbVlanIpv4Config">Function Bus object which represents the VLAN IPv4Config</param>
    /// <param name="fbVlanIpv6Config">Function Bus object which represents the VLAN IPv6Config</param>
    /// <param name="fbNepToVLANIpAddressMapping">Function Bus allows to connect a NEP only once to the same IPConfig. Therefore we store the IP and the VLAN name (= identifying the IPConfig) with the NEP to test in the next runs whether there is already such a NEP available.</param>
    private INEP MapSomeIpBindingNep(String dsVlanName,
                    INetworkEndpoint dsNep,
                    INetworkEndpointAddress dsNepAddress,
                    IIPv4Config fbVlanIpv4Config,
                    IIPv6Config fbVlanIpv6Config,
                    Dictionary<INEP, Tuple<string, string>> fbNepToVLANIpAddressMapping)
    {

      // create a new FB_NEP and its aeps for the endpoint, if neccessary...
      INEP someIPNep = null;
      {
        someIPNep = null;

        // determine ip address of current endpoint
        string ipAddress = ModelUtils.GetNepAddressIpAddress(dsNepAddress);

        if (ipAddress == null)
        {
          // No ip address specified
          return null;
        }


        if (dsNepAddress is IIpv4Configuration)
        {
          // If exists already => pass this endpoint
          INEP existingMatchingNep = fbNepToVLANIpAddressMapping.Keys.FirstOrDefault(k => fbNepToVLANIpAddressMapping[k].Item1 == ipAddress && fbNepToVLANIpAddressMapping[k].Item2 == dsVlanName);
          // Only one NEP is allowed per IP address and channel name. A repeated endpoint is linked
          // to the existing NEP's AEPs, and null is returned so the caller keeps looking.
          if (existingMatchingNep != null)
          {
            this.MapNEPToAEPs(dsNep, existingMatchingNep);
            return null; // No new nep created
          }

          IIPv4NEP newNep = SOMEIPBindingTagModelFactory.CreateIPv4NEP();

          newNep.ChangeIPv4Address(ipAddress);

          // A multicast NEP is attached directly to the Ethernet segment instead of an IP config,
          // so it stays out of the per-config limit of one NEP.
          if (ModelUtils.IsMulticastNEP(dsNep))
          {
            
            newNep.ChangeEthernetSegment(fbVlanIpv4Config.EthernetSegment);
          }
          else
          {
            newNep.ChangeIPv4Config(fbVlanIpv4Config);
          }

          someIPNep = newNep;
        }
        else if (dsNepAddress is IIpv6Configuration)
        {
          // If exists already => pass this endpoint
          INEP existingMatchingNep = fbNepToVLANIpAddressMapping.Keys.FirstOrDefault(k => fbNepToVLANIpAddressMapping[k].Item1 == ipAddress && fbNepToVLANIpAddressMapping[k].Item2 == dsVlanName);
          if (existingMatchingNep != null)
          {
            this.MapNEPToAEPs(dsNep, existingMatchingNep);
            return null; // No new nep created
          }

          IIPv6NEP newNep = SOMEIPBindingTagModelFactory.CreateIPv6NEP();

          newNep.ChangeIPv6Address(ipAddress);

          if (ModelUtils.IsMulticastNEP(dsNep))
          {
            
            newNep.ChangeEthernetSegment(fbVlanIpv6Config.EthernetSegment);
          }
          else
          {
            newNep.ChangeIPv6Config(fbVlanIpv6Config);
          }

          someIPNep = newNep;
        }

        // set other proberties of network endpoint and add the new FB_NEP to FunctionBus
        if (someIPNep != null)
        {
          // The name is built from the channel and endpoint names, for example "Chan_Ep1", and is
          // made unique within the binding.
          someIPNep.Name = mModelFactory.CreateUniqueNameInSomeIPBinding(dsVlanName + "_" + dsNep.ShortName);
          someIPNep.Comment = ModelUtils.GetDesc(dsNep);

          this.MapNEPToAEPs(dsNep, someIPNep);

          // The NEP is linked to its AEPs before it is added to the binding. It is then recorded
          // in the mapping so later duplicates can be detected.
          mSomeIPBinding.AddNEP(someIPNep);

          fbNepToVLANIpAddressMapping.Add(someIPNep, Tuple.Create<string, string>(ipAddress, dsVlanName));

        }
      }

      return someIPNep;
    }

    protected abstract void MapVLANIpConfigCommonProps<AEPType>(IIPConfig fbIpConfig, 
                                                                INetworkEndpoint dsNep, 
                                                                List<AEPType> channelMulticastAeps,
                                                                List<AEPType> channelSDMulticastAeps);

    protected abstract void MapNEPToAEPs(INetworkEndpoint dsNep, INEP fbNep);

    #endregion

    /// <summary>
    /// Deletes the current SomeIP Binding if it is empty
    /// </summary>
    protected void DeleteEmptySomeIPBinding()
    {
      // The binding is removed only when every collection is empty. A single item of any kind
      // keeps it in the library.
      if (mSomeIPBinding != null && mSomeIPBinding.AEPProxies.Count() == 0 && mSomeIPBinding.AEPs.Count() == 0
                                  && mSomeIPBinding.ClientFEPConfigs.Count() == 0 && mSomeIPBinding.E2EProfiles.Count() == 0
                                  && mSomeIPBinding.EthernetSegments.Count() == 0 && mSomeIPBinding.IPConfigs.Count() == 0
                                  && mSomeIPBinding.ISignalPDUConfigs.Count() == 0 && mSomeIPBinding.MACs.Count() == 0
                                  && mSomeIPBinding.NEPs.Count() == 0 && mSomeIPBinding.NMConfigs.Count() == 0 && mSomeIPBinding.NMPDUConfigs.Count() == 0
                                  && mSomeIPBinding.NMPDUReceiverFEPConfigs.Count() == 0 && mSomeIPBinding.NMPDUSenderFEPConfigs.Count() == 0
                                  && mSomeIPBinding.SDClientConfigs.Count() == 0 && mSomeIPBinding.SDServerConfigs.Count() == 0 && mSomeIPBinding.SecOCProfiles.Count() == 0
                                  && mSomeIPBinding.ServerFEPConfigs.Count() == 0 && mSomeIPBinding.ServiceConfigs.Count() == 0
                                  && mSomeIPBinding.SignalPDUConfigs.Count() == 0 && mSomeIPBinding.SignalPDUReceiverFEPConfigs.Count() == 0
                                  && mSomeIPBinding.SignalPDUSenderFEPConfigs.Count() == 0 && mSomeIPBinding.TLVMethodConfigs.Count() == 0
                                  && mSomeIPBinding.TLVStructConfigs.Count() == 0)
      {
        mFBLibrary.RemoveProviderInfo(mSomeIPBinding);
      }
    }

  }
}
