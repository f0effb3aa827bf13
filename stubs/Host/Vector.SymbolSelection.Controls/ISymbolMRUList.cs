// Stand-in for the host's list of the symbols used last (namespace Vector.SymbolSelection.Controls).
using System.Collections.Generic;

namespace Vector.SymbolSelection.Controls
{
    /// <summary>
    /// The symbols the user picked last, newest first.
    /// </summary>
    public interface ISymbolMRUList
    {
        IList<object> GetVisibleItems();

        void AddItem(object item);
    }
}
