// Stand-in for the host's deactivatable component interface (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// A component the user can deactivate in the measurement setup.
    /// </summary>
    public interface IDeactivatableComponent
    {
        bool Deactivated { set; }
    }
}
