// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): a titled group of entries.
using System.Collections.Generic;

namespace Vector.PopupList.Data
{
    public class PopupListGroup
    {
        private readonly List<PopupListItem> mItems = new List<PopupListItem>();

        public PopupListGroup(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; private set; }

        public List<PopupListItem> Items
        {
            get { return mItems; }
        }
    }
}
