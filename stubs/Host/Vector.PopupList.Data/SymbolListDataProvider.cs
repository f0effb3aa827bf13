// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): the source of the symbol names a
// popup list offers.
using System.Collections.Generic;
using System.Linq;
using JaldaNex;
using Vector.SymbolSelection;

namespace Vector.PopupList.Data
{
    public class SymbolListDataProvider : PopupListDataProvider
    {
        private readonly List<PopupListItem> mItems = new List<PopupListItem>();

        public IList<PopupListItem> Items
        {
            get { return mItems; }
        }

        private readonly SymbolListDataSources mDataSources = new SymbolListDataSources();
        private readonly SymbolListOptions mOptions = new SymbolListOptions();
        private int mSuspendCount;

        /// <summary>
        /// Raised when the popup list needs the tool tip of an entry.
        /// </summary>
        public event System.EventHandler<PopupListItemToolTipTextNeededEventArgs> ItemToolTipTextNeeded;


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
        public SymbolTypes SelectableSymbolTypes { get; set; }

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
                MRUItems.Insert(0, new SymbolListItem(symbol));
            }
        }

        /// <summary>
        /// Gives the tool tip of an entry as the handlers of ItemToolTipTextNeeded give it (PopupListDataProvider.GetToolTipText).
        /// </summary>
        protected override void OnItemToolTipTextNeeded(PopupListItemToolTipTextNeededEventArgs e)
        {
            if (ItemToolTipTextNeeded != null)
            {
                ItemToolTipTextNeeded(this, e);
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            ItemToolTipTextNeeded = null;
            MRUItems.Clear();
        }

        private bool mFilled;

        /// <summary>
        /// The entries for the typed text: the used ones first, then the symbols of the advised symbol accesses
        /// (namespaces where SelectableSymbolTypes has VNamespace, other symbols where it has other kinds), or the
        /// Items given.
        /// </summary>
        public override IList<PopupListItem> GetItems(string text)
        {
            SymbolDataSources sources = new SymbolDataSources();
            foreach (Vector.SymbolAccess.ISymbolAccess source in mDataSources.Sources.OfType<Vector.SymbolAccess.ISymbolAccess>())
            {
                sources.AdviseDataSource(source);
            }
            if (!mFilled && !IsUpdateSuspended && sources.Count > 0)
            {
                mItems.Clear();
                bool namespaces = (SelectableSymbolTypes & SymbolTypes.VNamespace) != 0;
                bool symbols = (SelectableSymbolTypes & ~SymbolTypes.VNamespace) != 0;
                foreach (SymbolSelectionItem symbol in sources.ReadSymbols(namespaces))
                {
                    if ((symbol.ItemType == SymbolItemType.Namespace) ? namespaces : symbols)
                    {
                        mItems.Add(new SymbolListItem(symbol));
                    }
                }
                mFilled = true;
            }
            string filter = text ?? string.Empty;
            return MRUItems.Concat(mItems).Where(item => item.Text.IndexOf(filter, System.StringComparison.OrdinalIgnoreCase) >= 0).ToList();
        }
    }
}
