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

        private readonly List<PopupListItem> mMRUItems = new List<PopupListItem>();
        private readonly SymbolListDataSources mDataSources = new SymbolListDataSources();
        private readonly SymbolListOptions mOptions = new SymbolListOptions();
        private int mSuspendCount;

        /// <summary>
        /// Raised when the popup list needs the tool tip of an entry.
        /// </summary>
        public event System.EventHandler<PopupListItemToolTipTextNeededEventArgs> ItemToolTipTextNeeded;

        /// <summary>
        /// The entries used last, shown first.
        /// </summary>
        public IList<PopupListItem> MRUItems
        {
            get { return mMRUItems; }
        }

        /// <summary>
        /// The symbol sources the entries are read from.
        /// </summary>
        public SymbolListDataSources DataSources
        {
            get { return mDataSources; }
        }

        /// <summary>
        /// The filter of the entries.
        /// </summary>
        public SymbolListOptions Options
        {
            get { return mOptions; }
        }

        /// <summary>
        /// The kinds of symbols offered.
        /// </summary>
        public JaldaNex.CDBAccess.SymbolTypes SelectableSymbolTypes { get; set; }

        /// <summary>
        /// The symbol selection dialog the list's button opens.
        /// </summary>
        public Vector.SymbolSelection.Controls.SymbolSelectionDialog SymbolSelectionDialog { get; private set; }

        /// <summary>
        /// True while updates are suspended.
        /// </summary>
        public bool IsUpdateSuspended
        {
            get { return mSuspendCount > 0; }
        }

        public void SuspendUpdate()
        {
            mSuspendCount++;
        }

        public void ResumeUpdate()
        {
            if (mSuspendCount > 0)
            {
                mSuspendCount--;
            }
        }

        public void AdviseSymbolSelectionDialog(Vector.SymbolSelection.Controls.SymbolSelectionDialog dialog)
        {
            SymbolSelectionDialog = dialog;
        }

        /// <summary>
        /// Puts the symbols at the top of the entries used last.
        /// </summary>
        public void InsertMRUSymbols(JaldaNex.SymbolSelectionItem[] symbols)
        {
            foreach (JaldaNex.SymbolSelectionItem symbol in symbols)
            {
                mMRUItems.Insert(0, new SymbolListItem(symbol));
            }
        }

        /// <summary>
        /// The tool tip of an entry, as the handlers of ItemToolTipTextNeeded give it.
        /// </summary>
        public string GetToolTipText(PopupListItem item)
        {
            PopupListItemToolTipTextNeededEventArgs args = new PopupListItemToolTipTextNeededEventArgs(item);
            if (ItemToolTipTextNeeded != null)
            {
                ItemToolTipTextNeeded(this, args);
            }
            return args.ToolTipText;
        }

        public void Dispose()
        {
            ItemToolTipTextNeeded = null;
            mMRUItems.Clear();
        }
    }
}
