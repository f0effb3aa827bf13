// Stand-in for the host's list of the symbols picked last (namespace JaldaNex).
using System.Collections;

namespace JaldaNex
{
    public interface ISymbolMRUList
    {
        void AddItem(SymbolSelectionItem item);

        /// <summary>
        /// The symbols shown, oldest first.
        /// </summary>
        IList GetVisibleItems();
    }
}
