// Stand-in for the host's LIN channel state event data (namespace JaldaNex.LIN).
namespace JaldaNex.LIN
{
    /// <summary>
    /// A channel's schedule table switched.
    /// </summary>
    public interface ILINScheduleTableEventArgs
    {
        uint Channel { get; }

        int NewTableIndex { get; }
    }
}
