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

        private readonly SymbolDataSources mDataSources = new SymbolDataSources();
        private readonly SymbolListOptions mOptions = new SymbolListOptions();
        private int mUpdateSuspended;
        private bool mFilled;

        public SymbolDataSources DataSources
        {
            get { return mDataSources; }
        }

        public SymbolTypes SelectableSymbolTypes { get; set; }

        public SymbolListOptions Options
        {
            get { return mOptions; }
        }

        /// <summary>
        /// The dialog the popup's "more" entry opens.
        /// </summary>
        public object SymbolSelectionDialog { get; private set; }

        public void SuspendUpdate()
        {
            mUpdateSuspended++;
        }

        public void ResumeUpdate()
        {
            if (mUpdateSuspended > 0)
            {
                mUpdateSuspended--;
            }
            mFilled = false;
        }

        public void AdviseSymbolSelectionDialog(object dialog)
        {
            SymbolSelectionDialog = dialog;
        }

        /// <summary>
        /// The recently used symbols come first in the list.
        /// </summary>
        public void InsertMRUSymbols(SymbolSelectionItem[] symbols)
        {
            ((List<PopupListItem>)MRUItems).InsertRange(0, symbols.Select(symbol => (PopupListItem)new SymbolListItem(symbol)));
        }

        public override IList<PopupListItem> GetItems(string text)
        {
            if (!mFilled && mUpdateSuspended == 0 && mDataSources.Count > 0)
            {
                mItems.Clear();
                bool namespaces = (SelectableSymbolTypes & SymbolTypes.VNamespace) != 0;
                bool symbols = (SelectableSymbolTypes & ~SymbolTypes.VNamespace) != 0;
                foreach (SymbolSelectionItem symbol in mDataSources.ReadSymbols(namespaces))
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
