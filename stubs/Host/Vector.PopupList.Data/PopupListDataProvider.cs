// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): the groups, recent entries and
// images a popup list shows, and its tool-tip request.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Vector.PopupList.Data
{
    public class PopupListDataProvider
    {
        private readonly List<PopupListGroup> mGroups = new List<PopupListGroup>();
        private readonly List<PopupListItem> mMRUItems = new List<PopupListItem>();

        public event System.EventHandler<PopupListItemToolTipTextNeededEventArgs> ItemToolTipTextNeeded;

        public ImageList ImageList { get; set; }

        public List<PopupListGroup> Groups
        {
            get { return mGroups; }
        }

        public List<PopupListItem> MRUItems
        {
            get { return mMRUItems; }
        }

        /// <summary>
        /// Asks for the tool tip of an entry.
        /// </summary>
        public string GetToolTipText(PopupListItem item)
        {
            PopupListItemToolTipTextNeededEventArgs args = new PopupListItemToolTipTextNeededEventArgs(item);
            OnItemToolTipTextNeeded(args);
            return args.ToolTipText;
        }

        protected virtual void OnItemToolTipTextNeeded(PopupListItemToolTipTextNeededEventArgs e)
        {
            if (ItemToolTipTextNeeded != null)
            {
                ItemToolTipTextNeeded(this, e);
            }
        }
    }
}
