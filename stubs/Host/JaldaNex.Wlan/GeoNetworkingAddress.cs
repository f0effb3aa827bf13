// Stand-in for the host's GeoNetworking address (namespace JaldaNex.Wlan): the 64-bit address (manual flag in bit 63,
// station type in bits 58-62, station sub type in bit 57 (1 = private), the MAC address in the low 48 bits) and the
// device id. Two addresses are equal when their raw values are.
using System;

namespace JaldaNex.Wlan
{
    /// <summary>
    /// The address of an ITS station.
    /// </summary>
    [Serializable]
    public class GeoNetworkingAddress : IGeoNetworkingAddress
    {
        public GeoNetworkingAddress(ulong raw, uint deviceId)
        {
            Raw = raw;
            DeviceId = deviceId;
        }

        public ulong Raw { get; set; }

        public uint DeviceId { get; set; }

        public ManuallyFlag Manually
        {
            get { return (Raw >> 63) != 0 ? ManuallyFlag.MANUALLY : ManuallyFlag.NON_MANUALLY; }
        }

        public StationSubType StationSub
        {
            get { return ((Raw >> 57) & 1) != 0 ? StationSubType.PRIVATE : StationSubType.PUBLIC; }
        }

        public byte[] MacLayerAddress
        {
            get
            {
                byte[] mac = new byte[6];
                for (int i = 0; i < 6; i++)
                {
                    mac[i] = (byte)(Raw >> (40 - 8 * i));
                }
                return mac;
            }
        }

        public StationType GetStationType(GeoEventProtocolType protocolType)
        {
            switch ((Raw >> 58) & 0x1F)
            {
                case 0:
                    return StationType.Unknown;
                case 15:
                    return StationType.RoadSideUnit;
                default:
                    return StationType.VehicleStation;
            }
        }

        public override bool Equals(object obj)
        {
            GeoNetworkingAddress other = obj as GeoNetworkingAddress;
            return other != null && other.Raw == Raw;
        }

        public override int GetHashCode()
        {
            return Raw.GetHashCode();
        }

        public override string ToString()
        {
            return Raw.ToString("X16");
        }
    }
}
