// Host stand-in: one call the LIN real-time transmitter got.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace HostStart.Lin
{
    /// <summary>
    /// A bit stream or response call on a channel.
    /// </summary>
    public class LinRtRecord
    {
        public LinRtRecord(string call, ushort channel, int frameId, ReadOnlyCollection<byte> bitStream, uint lengthInBits)
        {
            Call = call;
            Channel = channel;
            FrameId = frameId;
            BitStream = bitStream != null ? new List<byte>(bitStream).ToArray() : new byte[0];
            LengthInBits = lengthInBits;
        }

        public string Call { get; private set; }

        public ushort Channel { get; private set; }

        /// <summary>
        /// The frame id, -1 for a plain bit stream.
        /// </summary>
        public int FrameId { get; private set; }

        public byte[] BitStream { get; private set; }

        public uint LengthInBits { get; private set; }

        /// <summary>
        /// The bits in sending order ('0' dominant, '1' recessive).
        /// </summary>
        public string Bits
        {
            get
            {
                char[] bits = new char[LengthInBits];
                for (int i = 0; i < LengthInBits; i++)
                    bits[i] = ((BitStream[i >> 3] >> (i & 7)) & 1) != 0 ? '1' : '0';
                return new string(bits);
            }
        }

        public override string ToString()
        {
            return string.Format("{0} channel {1}{2} {3} bits {4}", Call, Channel, FrameId >= 0 ? " id 0x" + FrameId.ToString("X2") : "", LengthInBits, Bits);
        }
    }
}
