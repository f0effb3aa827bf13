// Stand-in for the host's LIN channel state event source (namespace JaldaNex.LIN).
using System;

namespace JaldaNex.LIN
{
    /// <summary>
    /// Reports changes of the state of the LIN channels.
    /// </summary>
    public interface ILINChannelStateEvent
    {
        event EventHandler<ILINChannelMasterModeEventArgs> LINChannelMasterModeChangedHandler;

        event EventHandler<ILINMasterNodeEventArgs> LINMasterNodeChangedHandler;

        event EventHandler<ILINBaudrateEventArgs> LINBaudrateChangedHandler;

        event EventHandler<ILINBreakLengthEventArgs> LINBreakLengthChangedHandler;

        event EventHandler<ILINScheduleTableEventArgs> LINScheduleTableChangedHandler;

        event EventHandler<ILINSchedulerRunStateEventArgs> LINSchedulerRunStateChangedHandler;
    }
}
