// Stand-in for the host's LIN channel start-up state event data (namespace JaldaNex.LIN).
using System;

namespace JaldaNex.LIN
{
    /// <summary>
    /// The start-up state of a channel changed.
    /// </summary>
    public class ChannelStartUpStateEventArgs : EventArgs
    {
        public ChannelStartUpStateEventArgs(uint channel, ChannelStartUpState channelStartUpState)
        {
            Channel = channel;
            ChannelStartUpState = channelStartUpState;
        }

        public uint Channel { get; private set; }

        public ChannelStartUpState ChannelStartUpState { get; private set; }
    }
}
