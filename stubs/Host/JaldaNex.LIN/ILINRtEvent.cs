// Stand-in for the host's LIN real-time event source (namespace JaldaNex.LIN).
using System;

namespace JaldaNex.LIN
{
    /// <summary>
    /// Reports what happens on the LIN channels during a measurement.
    /// </summary>
    public interface ILINRtEvent
    {
        event EventHandler<ILINRtEventArgs> LINEventHandler;
    }
}
