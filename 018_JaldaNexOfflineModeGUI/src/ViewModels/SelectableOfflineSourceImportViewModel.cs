using System.Collections.Generic;
using System.Linq;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.ViewModels
{
    /// <summary>
    /// One line of the selection dialog: one source, or all sources of a kind, which the user
    /// selects for import.
    /// </summary>
    internal class SelectableOfflineSourceImportViewModel : ViewModelBase, ISelectableItemViewModel<IEnumerable<IOfflineSource>>
    {
        /// <param name="offlineSources">The sources of the line.</param>
        /// <param name="itemText">The text of the line; empty shows the name of the (single) source.</param>
        public SelectableOfflineSourceImportViewModel(IEnumerable<IOfflineSource> offlineSources, string itemText)
        {
            Item = offlineSources.ToList();
            mItemText = itemText;
        }

        public IEnumerable<IOfflineSource> Item { get; private set; }

        public string ItemText
        {
            get
            {
                if (!string.IsNullOrEmpty(mItemText))
                {
                    return mItemText;
                }

                return string.Join(", ", Item.Select(source => source.DisplayName ?? source.FullName));
            }
        }

        public bool Selected
        {
            get { return mSelected; }
            set
            {
                mSelected = value;
                NotifyPropertyChanged(() => Selected);
            }
        }

        private readonly string mItemText;
        private bool mSelected;
    }
}
