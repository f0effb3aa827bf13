// Stand-in for the maker popup list's tool-tip request of an entry (namespace Vector.PopupList.Data).
using System;

namespace Vector.PopupList.Data
{
    public class PopupListItemToolTipTextNeededEventArgs : EventArgs
    {
        public PopupListItemToolTipTextNeededEventArgs(PopupListItem item)
        {
            Item = item;
        }

        public PopupListItem Item { get; private set; }

        public string ToolTipText { get; set; }
    }
}
