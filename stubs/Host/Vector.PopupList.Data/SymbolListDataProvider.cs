// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): the source of the symbol names a
// popup list offers.
using System.Collections.Generic;

namespace Vector.PopupList.Data
{
    public class SymbolListDataProvider
    {
        private readonly List<PopupListItem> mItems = new List<PopupListItem>();

        public IList<PopupListItem> Items
        {
            get { return mItems; }
        }
    }
}
