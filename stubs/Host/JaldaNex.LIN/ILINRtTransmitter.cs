// Stand-in for the host's LIN real-time transmitter (namespace JaldaNex.LIN).
using System.Collections.ObjectModel;

namespace JaldaNex.LIN
{
    /// <summary>
    /// Sends bit streams and sets slave responses on the LIN hardware during a measurement.
    /// </summary>
    public interface ILINRtTransmitter
    {
        /// <summary>
        /// True when the channel works as LIN master.
        /// </summary>
        bool IsMasterModeActivated(ushort channel);

        /// <summary>
        /// Sends the first lengthInBits bits of the stream (bit 0 of byte 0 first).
        /// </summary>
        void SendBitStream(ushort channel, ReadOnlyCollection<byte> bitStream, uint lengthInBits, int byteOffsetIndex);

        /// <summary>
        /// Sets the bit stream the slave answers with for the given frame id.
        /// </summary>
        void SetRespBitStream(ushort channel, byte frameId, ReadOnlyCollection<byte> bitStream, uint lengthInBits, int byteOffsetIndex, int addResponseNodeAction);

        /// <summary>
        /// Removes the response set for the given frame id.
        /// </summary>
        void ResetRespBitStream(ushort channel, byte frameId);

        /// <summary>
        /// Sets the data length of the given frame id.
        /// </summary>
        void ChangeDLC(ushort channel, byte frameId, int dlc);
    }
}
