// Stand-in for the host's symbol reference of a generator (namespace JaldaNex.SignalGenerators).
namespace JaldaNex.SignalGenerators
{
    /// <summary>
    /// The symbol a generator writes.
    /// </summary>
    public interface ISymbolID
    {
        /// <summary>
        /// The symbol's name.
        /// </summary>
        string Name { get; }
    

        /// <summary>
        /// The kind of symbol.
        /// </summary>
        SymbolType Type { get; }

        /// <summary>
        /// The name as shown to the user.
        /// </summary>
        string GetDisplayName();
    }
}
