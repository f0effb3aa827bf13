// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): the source of the entries a popup
// list editor offers.
using System.Collections.Generic;

namespace Vector.PopupList.Data
{
    public abstract class PopupListDataProvider
    {
        private readonly List<PopupListItem> mMRUItems = new List<PopupListItem>();

        /// <summary>
        /// The entries used last; the popup offers them first.
        /// </summary>
        public IList<PopupListItem> MRUItems
        {
            get { return mMRUItems; }
        }

        /// <summary>
        /// The entries offered for the typed text (those whose text contains it, ignoring case).
        /// </summary>
        public abstract IList<PopupListItem> GetItems(string text);
    }
}
