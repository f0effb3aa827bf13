// Stand-in for the host's LIN channel start-up state (namespace JaldaNex.LIN).
namespace JaldaNex.LIN
{
    /// <summary>
    /// Whether a LIN channel starts the measurement awake or asleep.
    /// </summary>
    public enum ChannelStartUpState
    {
        cssLINNLAwake = 0,
        cssLINNLAsleep = 1,
    }
}
