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

        /// <summary>
        /// True when the master mode of the channel may be switched while a measurement runs.
        /// </summary>
        bool CanSetMasterModeDuringMeasurement(ushort channel);

        /// <summary>
        /// Switches the master mode (and with it the master's responses) of the channel.
        /// </summary>
        void SetMasterMode(ushort channel, bool masterMode, bool masterResponses);

        void StartScheduler(ushort channel);

        void StopScheduler(ushort channel);

        /// <summary>
        /// Runs the schedule table with the given index from now on.
        /// </summary>
        void ChangeScheduleTable(ushort channel, uint tableIndex);

        /// <summary>
        /// Runs the schedule table with the given index once, then the previous one again.
        /// </summary>
        void SendScheduleTableOnce(ushort channel, uint tableIndex);

        void SendSleep(ushort channel, bool silent, bool restartScheduler, uint sleepFrameCount);

        void SendWakeup(ushort channel);

        void SendWakeup(ushort channel, uint retransmissionDelay, uint retransmissionCount, uint length);

        /// <summary>
        /// How many times the master answers the given frame id (255: always, 0: never).
        /// </summary>
        void SetResponseCounter(ushort channel, byte frameId, byte count);
    }
}
