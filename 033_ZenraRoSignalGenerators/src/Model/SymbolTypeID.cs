using JaldaNex.SignalGenerators;

namespace ZenraRo.SignalGenerators.Model
{
    /// <summary>
    /// Values of the SymbolType column that need a name of their own.
    /// </summary>
    internal static class SymbolTypeID
    {
        /// <summary>
        /// A variable symbol.
        /// </summary>
        internal const int VAR = (int)SymbolType.SYMBOLTYPE_VARIABLE;
    }
}
