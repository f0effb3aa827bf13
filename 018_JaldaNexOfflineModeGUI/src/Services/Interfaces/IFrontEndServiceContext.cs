/*
 * A central collection of the services the front end uses: file and directory choosers, source
 * configuration, view model factories, file and image-sequence handlers, a watcher, metadata
 * gathering and provider, the dialog, help, the explorer, messages, the target manager, folder
 * parsing, source selection and legacy data. Every member has a public setter, so implementers are
 * filled one property at a time. IsInitialized lets callers check the result before they use it.
 */
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    interface IFrontEndServiceContext
    {
        IOfflineSourceFileChooserService OfflineSourceFileChooserService { get; set; }

        IOfflineSourceConfigService OfflineSourceConfigService { get; set; }

        IOfflineSourceViewModelFactory OfflineSourceViewModelFactory { get; set; }

        IFileBasedOfflineSourceHandler FileBasedOfflineSourceHandler { get; set; }

        IImageSequenceOfflineSourceHandler ImageSequenceOfflineSourceHandler { get; set; }

        IOfflineSourceWatcherService WatcherService { get; set; }

        /// <summary>
        /// The gatherer is typed on IOfflineSourceViewModel, so it collects metadata per source
        /// view model.
        /// </summary>
        IMetadataGathererService<IOfflineSourceViewModel> MetadataGathererService { get; set; }

        IConfigDialogService ConfigDialogService { get; set; }

        IOnlineHelpService OnlineHelpService { get; set; }

        IWindowsExplorerService WindowsExplorerService { get; set; }

        IMessageService MessageService { get; set; }

        IOfflineTargetManager OfflineTargetManager { get; set; }

        IFolderParserService FolderParserService { get; set; }

        IOfflineSourceSelectionService OfflineSourceSelectionService { get; set; }

        IOfflineSourceGroupViewModelFactory OfflineSourceGroupViewModelFactory { get; set; }

        IMetadataProvider MetadataProvider { get; set; }

        ILegacyDataService LegacyDataService { get; set; }

        IOfflineSourceDirectoryChooserService OfflineSourceDirectoryChooserService { get; set; }

        bool IsInitialized();
    }
}
