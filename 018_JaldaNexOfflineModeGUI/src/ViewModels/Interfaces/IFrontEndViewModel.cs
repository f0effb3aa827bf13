/*
 * The main view model of the source list. It holds commands for adding sources by dialog, by
 * folder or by drop, for removing or replacing them, and for configuring, help and opening
 * folders. It also exposes the source view models, the available targets and summary state.
 */
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using Vector.WinFormsMvvm;
using ICommand = Vector.WinFormsMvvm.ICommand;

namespace JaldaNex.OfflineMode.GUI.ViewModels.Interfaces
{
    interface IFrontEndViewModel : IEditableViewModel
    {
        ICommand AddOfflineSourcesCommand { get; }

        ICommand AddOfflineSourceFolderCommand { get; }

        ICommand AddOfflineSourcesViaDropCommand { get; }

        ICommand RemoveOfflineSourcesCommand { get; }

        ICommand ReplaceAllOfflineSourcesCommand { get; }

        ICommand LetUserChooseOfflineSourcesCommand { get; }

        ICommand LetUserChooseDirectoryCommand { get; }

        ICommand LetUserConfigureOfflineModeCommand { get; }

        ICommand LetUserReplaceAllOfflineSourcesCommand { get; }

        ICommand ShowOnlineHelpCommand { get; }

        ICommand OpenContainingFolderCommand { get; }

        IEnumerable<IOfflineSourceViewModel> OfflineSources { get; }

        /// <summary>
        /// These three members have the same names and types as those of IFrontEndViewState.
        /// </summary>
        IList<IColumnState> ColumnStates { get; }

        int ExtensibleMetadataHeight { get; set; }

        bool IsExtensibleMetadataExpanded { get; set; }

        bool IsValidationRequired { get; set; }

        /// <summary>
        /// Read-only summary flags and text that describe the current configuration.
        /// </summary>
        bool HasChannelMappingsActive { get; }

        bool HasBreakPointsActive { get; }

        string IntervalDigest { get; }

        OfflineSourceMergeMode MergeMode { get; }

        IEnumerable<IOfflineTarget> AvailableTargets { get; }
    }
}
