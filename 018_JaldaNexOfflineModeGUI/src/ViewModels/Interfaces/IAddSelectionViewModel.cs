/*
 * Backs the selection dialog for sources to import: a bindable list, an all-selected state,
 * commands to set the selection and to close with commit or discard, and an exit request.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Vector.WinFormsMvvm;
using ICommand = Vector.WinFormsMvvm.ICommand;

namespace JaldaNex.OfflineMode.GUI.ViewModels.Interfaces
{
    interface IAddSelectionViewModel
    {
        IBindingList OfflineSourcesToImport { get; }

        bool HasExited { get; }

        bool AllSourcesSelected { get; }

        /// <summary>
        /// Returns the selected sources as IOfflineSource models.
        /// </summary>
        IEnumerable<IOfflineSource> GetSelectedSources();

        ICommand SetSourcesSelectionCommand { get; }

        ICommand CloseAndCommitCommand { get; }

        ICommand CloseAndDiscardCommand { get; }

        ICommand RequestExitCommand { get; }
    }
}
