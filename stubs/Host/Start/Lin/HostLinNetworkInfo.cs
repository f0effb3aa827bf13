// Host stand-in: the LIN network settings of a channel, from its database (master mode: the real-time transmitter's); computes
// LIN checksums.
using System.Collections.ObjectModel;
using JaldaNex.LIN;
using Vector.COMdbLib;

namespace HostStart.Lin
{
    /// <summary>
    /// Baudrate and protocol of a channel's network.
    /// </summary>
    public class HostLinNetworkInfo : ILINNetworkInfo
    {
        private readonly LdfBus mBus;
        private readonly ILINRtTransmitter mTransmitter;
        private readonly ushort mChannel;

        public HostLinNetworkInfo(LdfBus bus, ILINRtTransmitter transmitter, ushort channel)
        {
            mBus = bus;
            mTransmitter = transmitter;
            mChannel = channel;
        }

        private string Version
        {
            get { return mBus != null ? mBus.ProtocolVersion : "2.1"; }
        }

        public int GetBaudrate()
        {
            return mBus != null ? mBus.Speed : 19200;
        }

        public LINBaseProtocolVersion GetProtocolVersion()
        {
            if (Version.StartsWith("1."))
                return LINBaseProtocolVersion.LINBaseProtocolVersion_1_3;
            return Version == "2.0" ? LINBaseProtocolVersion.LINBaseProtocolVersion_2_0 : LINBaseProtocolVersion.LINBaseProtocolVersion_2_1;
        }

        public LINProtocolVersion GetProtocolType()
        {
            switch (Version)
            {
                case "1.3": return LINProtocolVersion.ProtVers_1_3;
                case "2.0": return LINProtocolVersion.ProtVers_2_0;
                case "2.1": return LINProtocolVersion.ProtVers_2_1;
                case "2.2": return LINProtocolVersion.ProtVers_2_2;
                case "J2602_1_1.0": return LINProtocolVersion.ProtVers_J2602;
                case "ISO17987:2015": return LINProtocolVersion.ISO17897;
                default: return LINProtocolVersion.ProtVers_2_1;
            }
        }

        /// <summary>
        /// The inverted carry-added sum of the data bytes, with the protected id first for the enhanced model.
        /// </summary>
        public int GetChecksumValue(byte frameId, ushort length, LinChecksumModel model, ReadOnlyCollection<byte> dataBytes)
        {
            int sum = 0;
            if (model == LinChecksumModel.LinChecksum_Enhanced)
            {
                int id = frameId & 0x3F;
                int p0 = (id ^ (id >> 1) ^ (id >> 2) ^ (id >> 4)) & 1;
                int p1 = ~((id >> 1) ^ (id >> 3) ^ (id >> 4) ^ (id >> 5)) & 1;
                sum = id | (p0 << 6) | (p1 << 7);
            }
            for (int i = 0; i < length && i < dataBytes.Count; i++)
            {
                sum += dataBytes[i];
                if (sum > 0xFF)
                    sum -= 0xFF;
            }
            return (~sum) & 0xFF;
        }

        /// <summary>
        /// Whether the channel works as LIN master, as the real-time transmitter was last set (it starts as master).
        /// </summary>
        public bool IsMasterModeActivated()
        {
            return mTransmitter.IsMasterModeActivated(mChannel);
        }
    }
}
