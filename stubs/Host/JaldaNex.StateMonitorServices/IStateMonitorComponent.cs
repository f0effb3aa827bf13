// Stand-in for the host's state monitor component interface (namespace JaldaNex.StateMonitorServices).
namespace JaldaNex.StateMonitorServices
{
    /// <summary>
    /// A state monitor window as the host sees it.
    /// </summary>
    public interface IStateMonitorComponent
    {
    }
}
