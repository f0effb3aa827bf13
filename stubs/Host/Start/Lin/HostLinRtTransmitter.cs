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

        /// <summary>
        /// Where the transmitter reports what the runtime did (as the LIN hardware would).
        /// </summary>
        public HostLinEvents Events { get; set; }

        public bool CanSetMasterModeDuringMeasurement(ushort channel)
        {
            return true;
        }

        public void SetMasterMode(ushort channel, bool masterMode, bool masterResponses)
        {
            SetMasterMode(channel, masterMode);
            Add(new LinRtRecord("SetMasterMode " + masterMode, channel, -1, null, 0));
            if (Events != null)
                Events.RaiseMasterModeChanged(channel, masterMode);
        }

        public void StartScheduler(ushort channel)
        {
            Add(new LinRtRecord("StartScheduler", channel, -1, null, 0));
            if (Events != null)
                Events.RaiseSchedulerRunStateChanged(channel, true);
        }

        public void StopScheduler(ushort channel)
        {
            Add(new LinRtRecord("StopScheduler", channel, -1, null, 0));
            if (Events != null)
                Events.RaiseSchedulerRunStateChanged(channel, false);
        }

        public void ChangeScheduleTable(ushort channel, uint tableIndex)
        {
            Add(new LinRtRecord("ChangeScheduleTable " + tableIndex, channel, -1, null, 0));
            if (Events != null)
                Events.RaiseScheduleTableChanged(channel, (int)tableIndex);
        }

        public void SendScheduleTableOnce(ushort channel, uint tableIndex)
        {
            Add(new LinRtRecord("SendScheduleTableOnce " + tableIndex, channel, -1, null, 0));
        }

        public void SendSleep(ushort channel, bool silent, bool restartScheduler, uint sleepFrameCount)
        {
            Add(new LinRtRecord("SendSleep", channel, -1, null, 0));
            if (Events != null)
                Events.RaiseRtEvent(channel, LINRtEventType.lrsTxSleepFrameSent);
        }

        public void SendWakeup(ushort channel)
        {
            SendWakeup(channel, 0, 0, 0);
        }

        public void SendWakeup(ushort channel, uint retransmissionDelay, uint retransmissionCount, uint length)
        {
            Add(new LinRtRecord("SendWakeup " + length, channel, -1, null, 0));
            if (Events != null)
                Events.RaiseRtEvent(channel, LINRtEventType.lrsTxWakeupSent);
        }

        public void SetResponseCounter(ushort channel, byte frameId, byte count)
        {
            Add(new LinRtRecord("SetResponseCounter " + count, channel, frameId, null, 0));
        }
    }
}
