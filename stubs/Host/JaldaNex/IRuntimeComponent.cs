// Stand-in for the host's runtime component interface (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// A component that takes part in a measurement.
    /// </summary>
    public interface IRuntimeComponent
    {
    }
}
