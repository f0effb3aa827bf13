// Stand-in for the host's runtime bus event interface (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// A runtime event that happened on a bus.
    /// </summary>
    public interface IBusEvent : IEvent
    {
    }
}
