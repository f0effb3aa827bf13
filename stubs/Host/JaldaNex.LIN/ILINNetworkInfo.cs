// Stand-in for the host's LIN network settings (namespace JaldaNex.LIN).
using System.Collections.ObjectModel;
using Vector.COMdbLib;

namespace JaldaNex.LIN
{
    /// <summary>
    /// Settings of the LIN network on one channel.
    /// </summary>
    public interface ILINNetworkInfo
    {
        /// <summary>
        /// The baudrate in bit/s.
        /// </summary>
        int GetBaudrate();

        LINBaseProtocolVersion GetProtocolVersion();

        LINProtocolVersion GetProtocolType();

        /// <summary>
        /// The checksum of the given frame's first length data bytes under the given model.
        /// </summary>
        int GetChecksumValue(byte frameId, ushort length, LinChecksumModel model, ReadOnlyCollection<byte> dataBytes);

        /// <summary>
        /// True when the channel works as LIN master.
        /// </summary>
        bool IsMasterModeActivated();
    }
}
