using System.Collections.Generic;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Delegate for any symbols was changed or accepted as the selection of symbols in the panel.
    /// </summary>
    /// <param name="args">
    /// The panel's <see cref="SymbolConfiguration">symbol configuration</see> that contains the symbols.
    /// </param>
    public delegate void SymbolSelectionChangedHandler(IList<SymbolConfiguration> args);


    /// <summary>
    /// Delegate used for <see cref="ISymbolControl.SymbolsChanged"/> event. This delegate is used for signaling
    /// system that at least one physical value changed in one of the symbols referenced by a <see cref="ISymbolControl">symbol control</see>.
    /// </summary>
    /// <param name="symbols">Collection of symbols changed</param>
    public delegate void SymbolsChangedHandler(ICollection<Symbol> symbols);
}
