// Stand-in for the host's interface of components that can be switched off (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// A component the host can deactivate.
    /// </summary>
    public interface IDeactivatableComponent
    {
        /// <summary>
        /// Set by the host when the component is switched off or on.
        /// </summary>
        bool Deactivated { set; }
    }
}
