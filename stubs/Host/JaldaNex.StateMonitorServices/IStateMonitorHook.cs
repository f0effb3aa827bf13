// Stand-in for the host's state monitor hook (namespace JaldaNex.StateMonitorServices): the data path of a state monitor window.
namespace JaldaNex.StateMonitorServices
{
    /// <summary>
    /// The hook the host creates for a state monitor window.
    /// </summary>
    public interface IStateMonitorHook
    {
        /// <summary>
        /// The host's buffer of recorded value changes.
        /// </summary>
        IStateMonitorBuffer Buffer { get; }
    }
}
