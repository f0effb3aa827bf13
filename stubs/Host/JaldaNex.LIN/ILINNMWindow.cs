// Stand-in for the host's LIN network management window (namespace JaldaNex.LIN).
using System;

namespace JaldaNex.LIN
{
    /// <summary>
    /// Keeps the start-up sleep state of each LIN channel.
    /// </summary>
    public interface ILINNMWindow
    {
        event EventHandler<ChannelStartUpStateEventArgs> ChannelStartUpStateChanged;

        ChannelStartUpState GetChannelStartUpState(uint channel);

        void SetChannelStartUpState(uint channel, ChannelStartUpState state);
    }
}
