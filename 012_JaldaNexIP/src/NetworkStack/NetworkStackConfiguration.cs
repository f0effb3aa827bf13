/*
 * Holds the editable network stack settings: a stack configuration owns a list of channel
 * configurations, and each channel owns IPv4 and IPv6 address lists plus a list of VLAN
 * configurations, which are themselves channel configurations with an identifier and priority. The
 * duplicate checks run from the stack down through every channel and its VLANs, and they stop at
 * the first hit. Each check skips the very object instance being tested, by reference, so an
 * address taken from one of these lists never matches itself. VlanName and IsVlanIdUnique read
 * ParentChannel, which CreateVlanConfigration does not assign, so the caller must set it before a
 * VLAN is named or validated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace JaldaNex.IP.NetworkStack
{
	/// <summary>
	/// Pairs a value with a flag saying whether the database supplied it; a new instance holds
	/// default(T), which is 0 for the uint Mtu, and false.
	/// </summary>
	public class VDatabaseConfigurableValue<T>
	{
   		public bool ConfiguredByDatabase { get; set; }
      	public T Value { get; set; }
	}

	public class NetworkStackChannelConfiguration
	{
		/// <summary>
		/// Fixed at construction; Name, GetChannelName and the VLANs created here all read this
		/// channel.
		/// </summary>
		private ApplicationChannel mAppChannel;

    public bool UseHardwareMacAddress { get; set; }

    public Address HardwareMacAddress { get; set; }

		public MacAddress MacAddress { get; set; }
		public BindingList<NetworkStackAddress> IPv4Addresses { get; set; }
        public BindingList<NetworkStackAddress> IPv6Addresses { get; set; }
		public string BusName { get; set; }
		public bool IPv4Enabled { get; set; }
		public bool IPv6Enabled { get; set; }
        public BindingList<VlanConfiguration> Vlans { get; set; }
        public bool ConfiguredByDatabase { get; set; }
        public VAdapterConfigMethod AdapterConfigMethod { get; set; }
        public VAdapterConfigMethodV6 AdapterConfigMethodV6 { get; set; }
        public VDatabaseConfigurableValue<uint> Mtu { get; set; }

		/// <summary>
		/// IPv4Enabled and IPv6Enabled are left false, so the address and subnet checks ignore this
		/// channel's own lists until a stack is enabled.
		/// </summary>
		public NetworkStackChannelConfiguration(ApplicationChannel appChannel)
		{
			mAppChannel = appChannel;

      HardwareMacAddress = new MacAddress(0x80,0,0,0,0,0);
			MacAddress = new MacAddress(0x80,0,0,0,0,0);
			IPv4Addresses = new BindingList<NetworkStackAddress>();
			IPv6Addresses = new BindingList<NetworkStackAddress>();
      // An empty bus name makes Name fall back to the plain channel label.
      BusName = new string("".ToCharArray());
      Vlans = new BindingList<VlanConfiguration>();
      AdapterConfigMethod = VAdapterConfigMethod.kManual;
      AdapterConfigMethodV6 = VAdapterConfigMethodV6.kManual;
      Mtu = new VDatabaseConfigurableValue<uint>();
		}

		public ApplicationChannel ApplicationChannel
		{
			get { return mAppChannel; }
		}

		/// <summary>
		/// For example, BusName "Backbone" on Ethernet channel 3 gives "Backbone (Eth 3)", while an
		/// empty BusName gives just "Eth 3".
		/// </summary>
		public string Name
		{
			get
			{
				if(BusName.Length > 0)
				{
					StringBuilder sb = new StringBuilder(BusName);
					sb.AppendFormat(" ({0})", GetChannelName());
					return sb.ToString();
				}
				else
				{
					return GetChannelName();
				}
			}
		}

		/// <summary>
		/// Ethernet, AFDX and MOST channels get a bus prefix; any other bus type shows the bare
		/// number, or "No Channel" when the number is 0.
		/// </summary>
		private string GetChannelName()
		{
			switch (mAppChannel.BusType)
    		{
    			case BusType.kBusType_Ethernet:
					return string.Format("Eth {0}", mAppChannel.ChannelNumber);
    			case BusType.kBusType_AFDX:
					return string.Format("AFDX {0}", mAppChannel.ChannelNumber);
    			case BusType.kBusType_MOST:
    				return string.Format("MOST {0}", mAppChannel.ChannelNumber); 
    			default:
					if(mAppChannel.ChannelNumber == 0)
					{
						return "No Channel";
					}
					else
					{
						return string.Format("{0}", mAppChannel.ChannelNumber);
					}
			}
		}

    /// <summary>
    /// Returns true when a different Address object with an equal value sits in this channel's list
    /// of the same type or, for IP types, in any VLAN's list.
    /// </summary>
    public bool AddressAlreadyInUse(Address address)
    {
      AddressType addrType = address.Type;
      switch (addrType)
      {
        case AddressType.IPv4:
			// Under DHCP the channel's IPv4 list is not compared at all, because those entries are
			// not fixed addresses.
			if (IPv4Enabled && AdapterConfigMethod != VAdapterConfigMethod.kDHCP)
			{
				uint addrCnt = 0;
				foreach (NetworkStackAddress a in IPv4Addresses)
				{
					// With kDHCPPreassigned only the first entry counts; for three entries,
					// addrCnt reaches 1 after the first, so the second and third are skipped.
					if (AdapterConfigMethod != VAdapterConfigMethod.kDHCPPreassigned || addrCnt < 1)
					{
						addrCnt++;
						// address is already in use if both are equal but not the same object instance
						if ((a.Address != address) && (a.Address.AddressEquals(address)))
						{
							return true;
						}
					}
				}
			}

	          // VLANs are scanned even when the channel's own IPv4 stack is disabled or uses DHCP.
	          foreach (VlanConfiguration v in Vlans)
			  {
			    if (v.IPv4Enabled && v.AdapterConfigMethod != VAdapterConfigMethod.kDHCP)
			    {
					uint addrCnt = 0;
					foreach (NetworkStackAddress a in v.IPv4Addresses)
					{
						if (v.AdapterConfigMethod != VAdapterConfigMethod.kDHCPPreassigned || addrCnt < 1)
						{
							addrCnt++;
							// address is already in use if both are equal but not the same object instance
							if ((a.Address != address) && (a.Address.AddressEquals(address)))
							{
								return true;
							}
						}
					}
			    }
			  }

	          break;
        case AddressType.IPv6:
	          // IPv6 ignores the configuration method, so every listed address is compared once
	          // the stack is enabled.
	          if (IPv6Enabled)
			  {
	            foreach (NetworkStackAddress a in IPv6Addresses)
	            {
	              // address is already in use if both are equal but not the same object instance
	              if ((a.Address != address) && (a.Address.AddressEquals(address)))
	              {
	                return true;
	              }
	            }
	          }
	          foreach (VlanConfiguration v in Vlans)
	          {
	            if (v.IPv6Enabled)
	            {
		            foreach (NetworkStackAddress a in v.IPv6Addresses)
		            {
		              // address is already in use if both are equal but not the same object instance
		              if ((a.Address != address) && (a.Address.AddressEquals(address)))
		              {
		                return true;
		              }
		            }
	            }
	          }
	          break;
	    // A MAC is only compared with this channel's MacAddress, not HardwareMacAddress and not
	    // the VLANs.
	    case AddressType.MacId:
	          // address is already in use if both are equal but not the same object instance
	          if ((MacAddress != address) && (MacAddress.AddressEquals(address)))
	          {
	            return true;
	          }
	          break;
        // Other address types never count as in use.
        default:
          return false;
      }
      // if we come here, the address wasnt found -> not in use
      return false;
    }

    /// <summary>
    /// Unlike AddressAlreadyInUse, this does not look at VLANs and does not apply the one-entry
    /// limit for kDHCPPreassigned; on a hit it writes the colliding entry to collidingAddress,
    /// otherwise it leaves that argument unchanged.
    /// </summary>
    public bool SubnetAlreadyInUse(Address address, ref Address collidingAddress)
    {
      switch (address.Type)
      {
        case AddressType.IPv4:
          // only check enabled stacks
          if (IPv4Enabled && AdapterConfigMethod != VAdapterConfigMethod.kDHCP)
          {
            foreach (NetworkStackAddress a in IPv4Addresses)
            {
              // address is already in use if both are equal but not the same object instance
              if ((a.Address != address) && (a.Address.SubnetCollides(address)))
              {
                collidingAddress = a.Address;
                return true;
              }
            }
          }
          break;
        case AddressType.IPv6:
          // only check enabled stacks
          if (!address.IsLinkLocal() && IPv6Enabled)
          {
            foreach (NetworkStackAddress a in IPv6Addresses)
            {
              // address is already in use if both are equal but not the same object instance
              if ((a.Address != address) && (a.Address.SubnetCollides(address)))
              {
                collidingAddress = a.Address;
                return true;
              }
            }
          }
          break;
        default:
          return false;
      }
      // if we come here, the address wasnt found -> not in use
      return false;
    }

    public override string ToString()
    {
      return Name;
    }

	/// <summary>
	/// The new VLAN shares this channel's ApplicationChannel and is appended to Vlans.
	/// </summary>
	public VlanConfiguration CreateVlanConfigration()
    {
      VlanConfiguration vlanConfiguration = new VlanConfiguration(mAppChannel);
      Vlans.Add(vlanConfiguration);
      return vlanConfiguration;
    }
  }

	/// <summary>
	/// Owns the channel configurations of one stack type and answers duplicate queries across all
	/// of them.
	/// </summary>
	public class NetworkStackConfiguration
    {
		private StackType mStackType;
		private List<NetworkStackChannelConfiguration> mChannels;

		public StackSelection StackSelection { get; set; }
		public string Name { get; set; }
		public bool RoutingEnabled { get; set; }
        public bool IsVlanSupported { get; set; }
        public bool IsConfiguredByDatabase { get; set; }
        public int InitialVisible { get; set; }

        public bool TcpDelayedAckEnabled { get; set; }
        public IPv4Address IPv4StandardGatewayAddress { get; set; }
        public IPv6Address IPv6StandardGatewayAddress { get; set; }

		public NetworkStackConfiguration(StackType stackType)
		{
			mStackType = stackType;
            IsVlanSupported = false;
            IsConfiguredByDatabase = false;
            InitialVisible = -1;
			mChannels = new List<NetworkStackChannelConfiguration>();
		}

		public List<NetworkStackChannelConfiguration> Channels
		{
			get { return mChannels; }
		}

		public StackType StackType
		{
			get { return mStackType; }
		}

		/// <summary>
		/// Plain list indexing, so an index outside 0 to Count-1 throws.
		/// </summary>
		public NetworkStackChannelConfiguration this[int channelIndex]
		{
			get { return mChannels[channelIndex]; }
		}
		/// <summary>
		/// Linear search using Equals; it returns the first match, or null when no channel matches.
		/// </summary>
		public NetworkStackChannelConfiguration this[ApplicationChannel channel]
		{
			get
			{
				foreach (NetworkStackChannelConfiguration s in mChannels)
				{
					if(s.ApplicationChannel.Equals(channel))
					{
						return s;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Nothing stops a second configuration for the same ApplicationChannel; the channel
		/// indexer would then return the earlier one.
		/// </summary>
		public NetworkStackChannelConfiguration CreateChannelConfigration(ApplicationChannel appChannel)
		{
			NetworkStackChannelConfiguration stackChannel = new NetworkStackChannelConfiguration(appChannel);
			mChannels.Add(stackChannel);
			return stackChannel;
		}

		public int ApplicationChannelCount
		{
			get { return mChannels.Count; }
		}

		/// <summary>
		/// Each channel also checks its own VLANs, so the whole stack is covered; the result is
		/// true on the first channel that reports a duplicate.
		/// </summary>
		public bool AddressAlreadyInUse(Address address)
		{
			foreach(NetworkStackChannelConfiguration config in mChannels)
            {
                if (config.AddressAlreadyInUse(address))
				{
					return true;
				}
            }
            return false;
		}

        /// <summary>
        /// channel is the configuration being edited and may be a VlanConfiguration, since VLANs
        /// derive from the channel type; it is excluded by reference. A config's VLANs are scanned
        /// only when the config itself reports no collision, and they are scanned even when the
        /// config is the excluded one.
        /// </summary>
        public bool SubnetAlreadyInUse(Address address, NetworkStackChannelConfiguration channel, ref Address collidingAddress, ref string collidingChannelName)
        {
            // Are we using the primary stack (AppChannel valid) or the vlan stack (channel is vlanConfiguration)?
            foreach (NetworkStackChannelConfiguration config in mChannels)
            {
                // check if any channels primary network has a colliding address
               if ((config != channel) && (config.SubnetAlreadyInUse(address, ref collidingAddress)))
               {
                   // For a colliding VLAN, the name below reads, for example, "Eth 1 / VLAN 1.10".
                   collidingChannelName = config.Name;
                   return true;
               }
               else
               {
                  // check if any channel vlans have a colliding address
                  foreach(VlanConfiguration vlan in config.Vlans)
                  {
                    if ((vlan != channel) && (vlan.SubnetAlreadyInUse(address, ref collidingAddress)))
                    {
                      collidingChannelName = String.Format("{0} / {1}", config.Name, vlan.VlanName);
                      return true;
                    }              
                  }
               }
            }
            return false;
        }

		}

  /// <summary>
  /// Implements the DevExpress data error interface so that editors bound to a VLAN show validation
  /// messages per property.
  /// </summary>
  public class VlanConfiguration : NetworkStackChannelConfiguration, DevExpress.XtraEditors.DXErrorProvider.IDXDataErrorInfo
  {
        private int mIdentifier;
        private int mPriority;
        public NetworkStackChannelConfiguration ParentChannel { get; set; }

        /// <summary>
        /// For example, a parent channel number of 2 and identifier 10 give "VLAN 2.10"; a null
        /// ParentChannel throws.
        /// </summary>
        public string VlanName
        {
          get
          {
            return string.Format("VLAN {0:d}.{1:d}", ParentChannel.ApplicationChannel.ChannelNumber, mIdentifier);
          }
        }

        public int Priority
        {
          get {return mPriority;}
          set {mPriority = value;}
        }

        public int Identifier
        {
          get {return mIdentifier;}
          set {mIdentifier = value;}
        }

        /// <summary>
        /// The flag is reset here so that a newly created VLAN starts as user-defined.
        /// </summary>
        public VlanConfiguration(ApplicationChannel appChannel)
            : base(appChannel)
        {
          ConfiguredByDatabase = false;
        }

        /// <summary>
        /// Compares only with sibling VLANs in the parent's list, skipping itself by reference; an
        /// identifier matching another channel's VLAN does not count.
        /// </summary>
        public bool IsVlanIdUnique()
        {
          foreach (VlanConfiguration conf in ParentChannel.Vlans)
          {

              if ((conf != this) && (conf.Identifier == Identifier))
              {
                  return false;
              }
          }
          return true;
        }

        /// <summary>
        /// A duplicate identifier produces a Critical error, a VLAN supplied by the database gets
        /// an Information note on its name, and any other property leaves info untouched.
        /// </summary>
        public void GetPropertyError(string propertyName, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {

            if (propertyName == "Identifier")
            {
              if (!IsVlanIdUnique())
              {
                  info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                  info.ErrorText = Properties.Resources.VlanAlreadyAssigned;
              }
            }
            else if (propertyName == "VlanName")
            {
                if (ConfiguredByDatabase)
                {
                    info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Information;
                    info.ErrorText = Properties.Resources.VlanConfiguredByDatabase;
                }
            }
            
 
        }

        /// <summary>
        /// No error is set for the object as a whole, so only the per-property results above are
        /// shown.
        /// </summary>
        public void GetError(DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {

        }
    }
  }
