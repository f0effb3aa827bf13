// Stand-in for the host's component marker interface (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// Marks a class as a component the host creates and keeps in its configuration.
    /// </summary>
    public interface IComponent
    {
    }
}
