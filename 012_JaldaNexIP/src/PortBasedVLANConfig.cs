/*
 * Holds port-based VLAN settings as a bindable list of records, each pairing a channel number,
 * node name and VLAN number with a MAC address that also carries a flag for whether its TCP/IP
 * stack is configured.
 */
using System;
using System.ComponentModel;
using System.Net.NetworkInformation;
using NIPB.NET;

namespace JaldaNex.IP
{
  /// <summary>
  /// As a BindingList, it lets bound controls see records being added or removed.
  /// </summary>
  internal class PortBasedVLANConfig : BindingList<PortBasedVLANConfigDataRecord>
  {
    public PortBasedVLANConfig()
      : base()
    { }

  }

  public class PortBasedVLANConfigDataRecord
  {
    public UInt16 ChannelNumber { get; set; }
    public string NodeName { get; set; }
    public MACAddress MACAddress { get; set; }
    public UInt16 PortBasedVLANNumber { get; set; }

    public PortBasedVLANConfigDataRecord()
      :base()
    { }

  }
  public class MACAddress : NIPB.NET.MACAddress
  {
    public MACAddress(NIPB.NET.MACAddress rMACAddress, bool bIsTCPIPStackConfigured)
    : base(rMACAddress)
    {
      this.IsTCPIPStackConfigured = bIsTCPIPStackConfigured;
    }

    /// <summary>
    /// Set only by the constructor, so the flag stays fixed for the object's lifetime.
    /// </summary>
    public bool IsTCPIPStackConfigured { get; private set; }
  }
}
