// Host stand-in: the LIN runtime's event sources (real-time events, channel state changes) and the LIN network management
// window with the start-up sleep state of each channel.
using System;
using System.Collections.Generic;
using JaldaNex.LIN;

namespace HostStart.Lin
{
    /// <summary>
    /// Raises the LIN runtime's reports and keeps the channels' start-up states.
    /// </summary>
    public class HostLinEvents : ILINRtEvent, ILINChannelStateEvent, ILINNMWindow
    {
        private readonly Dictionary<uint, ChannelStartUpState> mStartUpStates = new Dictionary<uint, ChannelStartUpState>();

        public event EventHandler<ILINRtEventArgs> LINEventHandler;

        public event EventHandler<ILINChannelMasterModeEventArgs> LINChannelMasterModeChangedHandler;

        public event EventHandler<ILINMasterNodeEventArgs> LINMasterNodeChangedHandler;

        public event EventHandler<ILINBaudrateEventArgs> LINBaudrateChangedHandler;

        public event EventHandler<ILINBreakLengthEventArgs> LINBreakLengthChangedHandler;

        public event EventHandler<ILINScheduleTableEventArgs> LINScheduleTableChangedHandler;

        public event EventHandler<ILINSchedulerRunStateEventArgs> LINSchedulerRunStateChangedHandler;

        public event EventHandler<ChannelStartUpStateEventArgs> ChannelStartUpStateChanged;

        public ChannelStartUpState GetChannelStartUpState(uint channel)
        {
            ChannelStartUpState state;
            return mStartUpStates.TryGetValue(channel, out state) ? state : ChannelStartUpState.cssLINNLAwake;
        }

        public void SetChannelStartUpState(uint channel, ChannelStartUpState state)
        {
            mStartUpStates[channel] = state;
            if (ChannelStartUpStateChanged != null)
                ChannelStartUpStateChanged(this, new ChannelStartUpStateEventArgs(channel, state));
        }

        public void RaiseRtEvent(uint channel, LINRtEventType type)
        {
            if (LINEventHandler != null)
                LINEventHandler(this, new LinChannelStateEventArgs(channel) { Type = type });
        }

        public void RaiseMasterModeChanged(uint channel, bool masterMode)
        {
            if (LINChannelMasterModeChangedHandler != null)
                LINChannelMasterModeChangedHandler(this, new LinChannelStateEventArgs(channel) { MasterMode = masterMode });
        }

        public void RaiseMasterNodeChanged(uint channel, uint clientIndex)
        {
            if (LINMasterNodeChangedHandler != null)
                LINMasterNodeChangedHandler(this, new LinChannelStateEventArgs(channel) { ClientIndex = clientIndex });
        }

        public void RaiseBaudrateChanged(uint channel, uint baudrate)
        {
            if (LINBaudrateChangedHandler != null)
                LINBaudrateChangedHandler(this, new LinChannelStateEventArgs(channel) { Baudrate = baudrate });
        }

        public void RaiseBreakLengthChanged(uint channel, double syncBreakLength, double syncDelimiterLength)
        {
            if (LINBreakLengthChangedHandler != null)
                LINBreakLengthChangedHandler(this, new LinChannelStateEventArgs(channel) { SyncBreakLength = syncBreakLength, SyncDelimiterLength = syncDelimiterLength });
        }

        public void RaiseScheduleTableChanged(uint channel, int tableIndex)
        {
            if (LINScheduleTableChangedHandler != null)
                LINScheduleTableChangedHandler(this, new LinChannelStateEventArgs(channel) { NewTableIndex = tableIndex });
        }

        public void RaiseSchedulerRunStateChanged(uint channel, bool running)
        {
            if (LINSchedulerRunStateChangedHandler != null)
                LINSchedulerRunStateChangedHandler(this, new LinChannelStateEventArgs(channel) { Running = running });
        }
    }
}
