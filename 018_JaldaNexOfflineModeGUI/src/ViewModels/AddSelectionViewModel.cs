/*
 * Presents offline sources for the user to choose for import, grouping all log-file sources into
 * one selectable row and all video sources into another while each other source gets its own row.
 * Commands select or clear all rows, close with commit (only when at least one row is selected),
 * close with discard (clearing every selection first) or simply exit, and each command is disabled
 * once HasExited is true. AllSourcesSelected is recomputed whenever any row's Selected changes,
 * and GetSelectedSources flattens the selected rows back into the sources they hold.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.ViewModels
{
    internal class AddSelectionViewModel : ViewModelBase, IAddSelectionViewModel
    {
        public AddSelectionViewModel(IEnumerable<IOfflineSource> offlineSources)
        {
            if (offlineSources == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSources));
            }

            // The cast holds because InitializeWithOfflineSources always returns a BindingList of
            // exactly this element type.
            mOfflineSourcesToImport = (BindingList<ISelectableItemViewModel<IEnumerable<IOfflineSource>>>)
                InitializeWithOfflineSources(offlineSources);
        }

        #region Implementation of IAddSelectionViewModel

        public IBindingList OfflineSourcesToImport { get { return mOfflineSourcesToImport; } }

        public bool HasExited
        {
            get { return mHasExited; }
            set
            {
                mHasExited = value;
                NotifyPropertyChanged(() => HasExited);
            }
        }

        public bool AllSourcesSelected
        {
            get { return mAllSourcesSelected; }
            set
            {
                mAllSourcesSelected = value;
                NotifyPropertyChanged(() => AllSourcesSelected);
            }
        }

        public ICommand SetSourcesSelectionCommand
        {
            get
            {
                // Each command is created on first access and the same instance is returned
                // afterwards; this one casts its parameter to bool, so the binding must pass a
                // boolean.
                return mSelectAllSourcesForImportCommand ??
                       (mSelectAllSourcesForImportCommand = new RelayCommand(parameter => SetSourcesSelection((bool)parameter),
                                                                             parameter => CanSetSourcesSelection()));
            }
        }

        private bool CanSetSourcesSelection()
        {
            // Disabled when there are no rows at all.
            return !HasExited && mOfflineSourcesToImport.Any();
        }

        private void SetSourcesSelection(bool selectSources)
        {
            foreach (ISelectableItemViewModel<IEnumerable<IOfflineSource>> importableOfflineSource
                in mOfflineSourcesToImport)
            {
                importableOfflineSource.Selected = selectSources;
            }
        }

        public ICommand CloseAndCommitCommand
        {
            get
            {
                return mCloseAndCommitCommand ??
                       (mCloseAndCommitCommand = new RelayCommand(parameter => CloseAndCommit(), CanCloseAndCommit));
            }
        }

        private bool CanCloseAndCommit(object parameter)
        {
            // Commit needs at least one selected row, so closing with an empty selection has to go
            // through discard or plain exit.
            return !HasExited &&
                   mOfflineSourcesToImport.Any(item => item.Selected);
        }

        private void CloseAndCommit()
        {
            RequestExit();
        }

        public ICommand CloseAndDiscardCommand
        {
            get
            {
                return mCloseAndDiscardCommand ??
                       (mCloseAndDiscardCommand = new RelayCommand(parameter => CloseAndDiscard(),
                                                                   CanCloseAndDiscard));
            }
        }

        private bool CanCloseAndDiscard(object parameter)
        {
            return !HasExited;
        }

        private void CloseAndDiscard()
        {
            // Clearing the selections first means GetSelectedSources returns an empty list after a
            // discard.
            SetSourcesSelection(false);
            RequestExit();
        }

        public ICommand RequestExitCommand
        {
            get
            {
                return mRequestExitCommand ??
                       (mRequestExitCommand = new RelayCommand(parameter => RequestExit(), CanRequestExit));
            }
        }

        private bool CanRequestExit(object parameter)
        {
            return !HasExited;
        }

        private void RequestExit()
        {
            // Unlike CloseAndDiscard, this leaves the selections as they are.
            Exit();
        }

        #endregion Implementation of IAddSelectionViewModel

        public IEnumerable<IOfflineSource> GetSelectedSources()
        {
            var selectedOfflineSources = new List<IOfflineSource>();

            foreach (ISelectableItemViewModel<IEnumerable<IOfflineSource>> importableOfflineSource
                in OfflineSourcesToImport)
            {
                if (importableOfflineSource.Selected)
                {
                    // A selected group row contributes all its sources: a log row holding three
                    // files plus one selected single-source row yields four entries.
                    selectedOfflineSources.AddRange(importableOfflineSource.Item);
                }
            }

            return selectedOfflineSources;
        }

        private IBindingList InitializeWithOfflineSources(IEnumerable<IOfflineSource> offlineSources)
        {
            var offlineSourceImportItems = new List<ISelectableItemViewModel<IEnumerable<IOfflineSource>>>();
            var logOfflineSources = new List<ILogFileOfflineSource>();
            var videoOfflineSources = new List<IVideoOfflineSource>();

            foreach (IOfflineSource offlineSource in offlineSources)
            {
                // A source implementing both interfaces goes into the log group, since that check
                // comes first.
                if (offlineSource is ILogFileOfflineSource)
                {
                    logOfflineSources.Add((ILogFileOfflineSource)offlineSource);
                    continue;
                }

                if (offlineSource is IVideoOfflineSource)
                {
                    videoOfflineSources.Add((IVideoOfflineSource)offlineSource);
                    continue;
                }

                var item = new SelectableOfflineSourceImportViewModel(new IOfflineSource[] { offlineSource }, "");
                // Every row is wired to UpdateAllItemsSelected so toggling any row refreshes
                // AllSourcesSelected.
                PropertyChangedHelper.TrySubscribe(() => item.Selected, UpdateAllItemsSelected);
                offlineSourceImportItems.Add(item);
            }

            if (videoOfflineSources.Count > 0)
            {
                var item = new SelectableOfflineSourceImportViewModel(videoOfflineSources, Texts.AllVideoFiles);
                PropertyChangedHelper.TrySubscribe(() => item.Selected, UpdateAllItemsSelected);
                // Video is inserted at index 0 before log is, so the final order is the log row,
                // the video row, then single-source rows in input order.
                offlineSourceImportItems.Insert(0, item);
            }

            if (logOfflineSources.Count > 0)
            {
                var item = new SelectableOfflineSourceImportViewModel(logOfflineSources, Texts.AllLogFiles);
                PropertyChangedHelper.TrySubscribe(() => item.Selected, UpdateAllItemsSelected);
                offlineSourceImportItems.Insert(0, item);
            }

            return new BindingList<ISelectableItemViewModel<IEnumerable<IOfflineSource>>>(offlineSourceImportItems);
        }

        private void UpdateAllItemsSelected()
        {
            // The result is true only if every row, group rows included, is selected.
            AllSourcesSelected = mOfflineSourcesToImport.All(source => source.Selected);
        }

        private void Exit()
        {
            HasExited = true;
        }

        #region Private field

        private readonly BindingList<ISelectableItemViewModel<IEnumerable<IOfflineSource>>> mOfflineSourcesToImport;
        private bool mHasExited;
        /// <summary>
        /// Starts false and is only recomputed on a Selected change, so it is not derived from the
        /// initial row states.
        /// </summary>
        private bool mAllSourcesSelected;

        #region Commands

        private ICommand mSelectAllSourcesForImportCommand;
        private ICommand mCloseAndCommitCommand;
        private ICommand mCloseAndDiscardCommand;
        private ICommand mRequestExitCommand;

        #endregion Commands

        #endregion Private field
    }
}
