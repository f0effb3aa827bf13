/*
 * Backs a search box: it keeps the typed search text and a newest-first history of searched
 * strings, both raising property-change notifications. A lazily built command takes a tuple of
 * search helper, direction flag and search string. It records the string in the history, runs the
 * helper's search, and, when nothing is found, shows an information message through the dialog
 * service.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.MappingDialog.DataModel;
using System.Collections.ObjectModel;
using JaldaNex.MappingDialog.Helpers;
using Vector.WinFormsMvvm;
using JaldaNex.MappingDialog.Properties;

namespace JaldaNex.MappingDialog.ViewModel
{
    public class SearchViewModel : ModelBase
    {
        #region field

        IDialogService mDialogService;
        string mSearchText;
        ObservableCollection<string> mSearchItems = new ObservableCollection<string>();
        ICommand mSearchCommand;

        #endregion
       
        public SearchViewModel(IDialogService dialogService)
        {
            mDialogService = dialogService;
        }

        #region properties

        public string SearchText
        {
            get
            {
                return mSearchText;
            }
            set
            {
                mSearchText = value;
                this.NotifyPropertyChanged(() => SearchText);
            }
        }

        public ObservableCollection<string> SearchItems
        {
            get
            {
                return mSearchItems;
            }
            set
            {
                if (mSearchItems != value)
                {
                    mSearchItems = value;
                    this.NotifyPropertyChanged(() => SearchItems);
                }
            }
        }

        #endregion

        #region command

        public ICommand SearchCommand
        {
            get
            {
                // The command is created on first access and then reused. CanSearch enables it
                // only for the exact tuple type, so the casts in the body cannot fail when the
                // command runs.
                return mSearchCommand ?? (mSearchCommand = new RelayCommand(parameter =>
                {
                    Search(((Tuple<GridViewSearchHelper, bool, string>)parameter).Item1, ((Tuple<GridViewSearchHelper, bool, string>)parameter).Item2, ((Tuple<GridViewSearchHelper, bool, string>)parameter).Item3);
               }, CanSearch));
            }
        }

        private bool CanSearch(object parameter)
        {
            return (parameter is Tuple<GridViewSearchHelper, bool, string>);
        }

        public void Search(GridViewSearchHelper searchHelper, bool searchForward, string actualSearchString)
        {
            // The string enters the history before searching, so it is kept even when the search
            // finds nothing.
            AddSearchTextToSearchItems(actualSearchString);
            if (!searchHelper.PerformSearch(searchForward))
            {
                mDialogService.ShowMessageBox(string.Format(Resources.Search_TextNotFound, actualSearchString), Resources.Search_Result, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        #region help member

        private void AddSearchTextToSearchItems(string actualSearchText)
        {
            // Null strings and strings already in the list are skipped, and an existing entry is
            // not moved to the front.
            if (actualSearchText != null && !SearchItems.Contains(actualSearchText))
            {
                // The history holds at most ten entries. With ten, index 9 (the oldest) is removed
                // before inserting at index 0, so the count stays at ten.
                if (SearchItems.Count < 10)
                {
                    SearchItems.Insert(0, actualSearchText);
                }
                else
                {
                    SearchItems.RemoveAt(9);
                    SearchItems.Insert(0, actualSearchText);
                }
            }
        }
        #endregion
    }
}
