// Stand-in for the host symbol picker's list of picked symbols (namespace Vector.SymbolSelection.Controls).
using System.Collections;
using JaldaNex;

namespace Vector.SymbolSelection.Controls
{
    public class SelectedSymbolSelectionItemCollection : ArrayList
    {
        public SelectedSymbolSelectionItemCollection(ICollection items)
            : base(items)
        {
        }

        public new SymbolSelectionItem this[int index]
        {
            get { return (SymbolSelectionItem)base[index]; }
        }
    }
}
