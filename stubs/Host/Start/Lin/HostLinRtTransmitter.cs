// Host stand-in: the LIN real-time transmitter; records the bit streams and responses it gets and prints them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using JaldaNex.LIN;

namespace HostStart.Lin
{
    /// <summary>
    /// Records what the blocks send on the LIN hardware.
    /// </summary>
    public class HostLinRtTransmitter : ILINRtTransmitter
    {
        private readonly Dictionary<ushort, bool> mMasterMode = new Dictionary<ushort, bool>();

        public HostLinRtTransmitter()
        {
            Records = new List<LinRtRecord>();
        }

        /// <summary>
        /// What was sent, in order.
        /// </summary>
        public List<LinRtRecord> Records { get; private set; }

        /// <summary>
        /// Sets whether the channel works as master (default: yes).
        /// </summary>
        public void SetMasterMode(ushort channel, bool isMaster)
        {
            mMasterMode[channel] = isMaster;
        }

        public bool IsMasterModeActivated(ushort channel)
        {
            bool isMaster;
            return !mMasterMode.TryGetValue(channel, out isMaster) || isMaster;
        }

        public void SendBitStream(ushort channel, ReadOnlyCollection<byte> bitStream, uint lengthInBits, int byteOffsetIndex)
        {
            Add(new LinRtRecord("SendBitStream", channel, -1, bitStream, lengthInBits));
        }

        public void SetRespBitStream(ushort channel, byte frameId, ReadOnlyCollection<byte> bitStream, uint lengthInBits, int byteOffsetIndex, int addResponseNodeAction)
        {
            Add(new LinRtRecord("SetRespBitStream", channel, frameId, bitStream, lengthInBits));
        }

        public void ResetRespBitStream(ushort channel, byte frameId)
        {
            Add(new LinRtRecord("ResetRespBitStream", channel, frameId, null, 0));
        }

        public void ChangeDLC(ushort channel, byte frameId, int dlc)
        {
            Add(new LinRtRecord("ChangeDLC " + dlc, channel, frameId, null, 0));
        }

        private void Add(LinRtRecord record)
        {
            Records.Add(record);
            Console.WriteLine("LIN RT: {0}", record);
        }
    }
}
