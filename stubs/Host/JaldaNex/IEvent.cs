// Stand-in for the host's runtime event interface (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// A runtime event of the host.
    /// </summary>
    public interface IEvent
    {
    }
}
