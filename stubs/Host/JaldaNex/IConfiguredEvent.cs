// Stand-in for the host's configured event interface (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// An event configured by the user, for example a packet to send or to filter.
    /// </summary>
    public interface IConfiguredEvent : System.IDisposable
    {
        /// <summary>
        /// The symbol the object stands for, or null for objects without one.
        /// </summary>
        SymbolSelectionItem GetSymbolicData();
    }
}
