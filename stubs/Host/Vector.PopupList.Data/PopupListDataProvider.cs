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
        /// The entries offered for the typed text (those whose text contains it, ignoring case): here the used ones
        /// and the unfiltered entries of the groups.
        /// </summary>
        public virtual IList<PopupListItem> GetItems(string text)
        {
            string filter = text ?? string.Empty;
            List<PopupListItem> items = new List<PopupListItem>(mMRUItems);
            foreach (PopupListGroup group in mGroups)
            {
                items.AddRange(group.Items.FindAll(item => !item.IsFiltered));
            }
            return items.FindAll(item => item.Text.IndexOf(filter, System.StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private readonly List<PopupListGroup> mGroups = new List<PopupListGroup>();

        /// <summary>
        /// The images of the entries (PopupListItem.ImageIndex).
        /// </summary>
        public System.Windows.Forms.ImageList ImageList { get; set; }

        /// <summary>
        /// The titled groups of entries.
        /// </summary>
        public List<PopupListGroup> Groups
        {
            get { return mGroups; }
        }

        /// <summary>
        /// The tool tip of an entry, as OnItemToolTipTextNeeded gives it.
        /// </summary>
        public string GetToolTipText(PopupListItem item)
        {
            PopupListItemToolTipTextNeededEventArgs args = new PopupListItemToolTipTextNeededEventArgs(item);
            OnItemToolTipTextNeeded(args);
            return args.ToolTipText;
        }

        protected virtual void OnItemToolTipTextNeeded(PopupListItemToolTipTextNeededEventArgs e)
        {
        }
    }
}
