// Stand-in for the maker popup list's symbol entry (namespace Vector.PopupList.Data).
using JaldaNex;

namespace Vector.PopupList.Data
{
    public class SymbolListItem : PopupListItem
    {
        public SymbolListItem(SymbolSelectionItem symbol)
            : base(symbol == null ? string.Empty : symbol.FullName)
        {
            Symbol = symbol;
        }

        public SymbolSelectionItem Symbol { get; private set; }

        /// <summary>
        /// The symbol of the entry (the name the callers use).
        /// </summary>
        public SymbolSelectionItem SymbolSelectionItem
        {
            get { return Symbol; }
        }

        public static SymbolListItem Create(SymbolSelectionItem symbol)
        {
            return new SymbolListItem(symbol);
        }

        public override PopupListItem Clone()
        {
            return new SymbolListItem(Symbol);
        }

        /// <summary>
        /// The entry of the symbol in the provider's list.
        /// </summary>
        public static SymbolListItem Create(SymbolListDataProvider provider, SymbolSelectionItem symbol)
        {
            return symbol == null ? null : new SymbolListItem(symbol);
        }

        /// <summary>
        /// The text the list and the cell show.
        /// </summary>
        public string DisplayText
        {
            get { return Text; }
        }
    }
}
