// Stand-in for the host's "new address seen" event data (namespace JaldaNex.Wlan).
using System;

namespace JaldaNex.Wlan
{
    /// <summary>
    /// A station address the buffer saw for the first time.
    /// </summary>
    public class GeoAddressArgs : EventArgs
    {
        public GeoAddressArgs(GeoNetworkingAddress address, GeoEventProtocolType protocolType, bool rFlag)
        {
            Address = address;
            ProtocolType = protocolType;
            RFlag = rFlag;
        }

        public GeoNetworkingAddress Address { get; private set; }

        public GeoEventProtocolType ProtocolType { get; private set; }

        public bool RFlag { get; private set; }
    }
}
