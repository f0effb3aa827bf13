/*
 * Drives the configuration dialog: hosts the embedded page view models, tracks window geometry and
 * the active tab, and exposes commands for help, commit, discard and exit requests.
 */
using System.Collections.Generic;
using Vector.WinFormsMvvm;
using ICommand = Vector.WinFormsMvvm.ICommand;

namespace JaldaNex.OfflineMode.GUI.ViewModels.Interfaces
{
    interface IConfigDialogViewModel : IEditableViewModel
    {
        IList<ViewModelBase> EmbeddedViewModels { get; }

        int? WindowLeft { get; set; }

        int? WindowTop { get; set; }

        int? WindowWidth { get; set; }

        int? WindowHeight { get; set; }

        int ActiveTabPageIndex { get; set; }

        bool CommitChanges { get; }

        bool HasExited { get; }

        /// <summary>
        /// Reports an exit refused because of validation, separately from HasExited.
        /// </summary>
        bool WasExitDeniedBecauseOfValidation { get; }


        ICommand ShowOnlineHelpTopicCommand { get; }

        ICommand CloseAndCommitChangesCommand { get; }

        ICommand CloseAndDiscardChangesCommand { get; }

        ICommand RequestExitCommand { get; }
    }
}
