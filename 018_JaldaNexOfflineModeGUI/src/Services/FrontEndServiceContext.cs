using System.Linq;
using System.Reflection;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    ///<summary>
    ///Implementation of the <see cref="IFrontEndServiceContext"/> interface.
    ///</summary>
    internal class FrontEndServiceContext : IFrontEndServiceContext
    {
        #region Members

        #region Service properties

        /// <summary>
        /// Setter. Inject the <see cref="IOfflineSourceFileChooserService"/>.
        /// </summary>
        /// <remarks>
        /// <para>Open file dialog service to let the user choose file based offline sources.</para>
        /// </remarks>
        public IOfflineSourceFileChooserService OfflineSourceFileChooserService
        {
            // The getter just returns the field, so it yields null until the setter has run.
            // IsInitialized relies on that to spot services that were never injected.
            get { return mOfflineSourceFileChooserService; }
            set
            {
                // Every service setter here follows the same rule: null throws ArgumentException,
                // and a second assignment throws InvalidOperationException. So each service can be
                // injected exactly once and never replaced or cleared.
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                // The check for an existing value runs after the null check, so a null argument is
                // reported as ArgumentException even when a service is already set.
                if (null != mOfflineSourceFileChooserService)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                // The field is assigned only after both checks pass, so a rejected value never
                // overwrites the service that is already injected.
                mOfflineSourceFileChooserService = value;
            }
        }

        /// <summary>
        /// Setter. Inject the <see cref="IOfflineSourceConfigService"/>.
        /// </summary>
        /// <remarks>
        /// <para>Config serialization service to let the user open and save offline source configurations.</para>
        /// </remarks>
        public IOfflineSourceConfigService OfflineSourceConfigService
        {
            // Same set-once contract as OfflineSourceFileChooserService.
            get { return mOfflineSourceConfigService; }
            set
            {
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                if (null != mOfflineSourceConfigService)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                mOfflineSourceConfigService = value;
            }
        }

        /// <summary>
        /// Setter. Inject the <see cref="IMessageService"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Service to give the user error and/or warning messages.
        /// </para>
        /// </remarks>
        public IMessageService MessageService
        {
            // Same set-once contract as OfflineSourceFileChooserService.
            get { return mMessageService; }
            set
            {
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                if (null != mMessageService)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                mMessageService = value;
            }
        }

        /// <summary>
        /// Setter. Inject the <see cref="IOfflineSourceViewModelFactory"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Service to create the <see cref="IOfflineSourceViewModel"/>s.
        /// </para>
        /// </remarks>
        public IOfflineSourceViewModelFactory OfflineSourceViewModelFactory
        {
            // Same set-once contract as OfflineSourceFileChooserService.
            get { return mOfflineSourceViewModelFactory; }
            set
            {
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                if (null != mOfflineSourceViewModelFactory)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                mOfflineSourceViewModelFactory = value;
            }
        }

        /// <summary>
        /// Setter. Inject the <see cref="IFileBasedOfflineSourceHandler"/>.
        /// </summary>
        public IFileBasedOfflineSourceHandler FileBasedOfflineSourceHandler
        {
            // Same set-once contract as OfflineSourceFileChooserService.
            get { return mFileBasedOfflineSourceHandler; }
            set
            {
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                if (null != mFileBasedOfflineSourceHandler)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                mFileBasedOfflineSourceHandler = value;
            }
        }

        /// <summary>
        /// Setter. Inject the <see cref="IImageSequenceOfflineSourceHandler"/>.
        /// </summary>
        /// <remarks>
        /// <para>Handler that manages the handling of image sequences.</para>
        /// </remarks>
        public IImageSequenceOfflineSourceHandler ImageSequenceOfflineSourceHandler
        {
            // Same set-once contract as OfflineSourceFileChooserService.
            get { return mImageSequenceOfflineSourceHandler; }
            set
            {
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                if (null != mImageSequenceOfflineSourceHandler)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                mImageSequenceOfflineSourceHandler = value;
            }
        }

        /// <summary>
        /// Setter. Inject the <see cref="IOfflineTargetManager"/>.
        /// </summary>
        public IOfflineTargetManager OfflineTargetManager
        {
            // Same set-once contract as OfflineSourceFileChooserService.
            get { return mOfflineTargetManager; }
            set
            {
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                if (null != mOfflineTargetManager)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                mOfflineTargetManager = value;
            }
        }

        /// <summary>
        /// Setter. Inject the <see cref="IOfflineSourceWatcherService"/>.
        /// </summary>
        /// <remarks>
        /// <para>Watcher service responsible for watching offline sources.</para>
        /// </remarks>
        public IOfflineSourceWatcherService WatcherService
        {
            // Same set-once contract as OfflineSourceFileChooserService.
            get { return mWatcherService; }
            set
            {
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                if (null != mWatcherService)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                mWatcherService = value;
            }
        }

        /// <summary>
        /// Setter. Inject the <see cref="IMetadataGathererService{T}"/>.
        /// </summary>
        /// <remarks>
        /// <para>Service responsible for gathering metadata of a folder.</para>
        /// </remarks>
        public IMetadataGathererService<IOfflineSourceViewModel> MetadataGathererService
        {
            // Same set-once contract as OfflineSourceFileChooserService.
            get { return mMetadataGathererService; }
            set
            {
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                if (null != mMetadataGathererService)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                mMetadataGathererService = value;
            }
        }

        /// <summary>
        /// Setter. Inject the <see cref="IFolderParserService"/>.
        /// </summary>
        /// <remarks>
        /// <para>Service responsible for parsing folders and adding them to the 'offline source memory'.</para>
        /// </remarks>
        public IFolderParserService FolderParserService
        {
            // Same set-once contract as OfflineSourceFileChooserService.
            get { return mFolderParserService; }
            set
            {
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                if (null != mFolderParserService)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                mFolderParserService = value;
            }
        }

        /// <summary>
        /// Setter. Inject the <see cref="IConfigDialogService"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Service to display the standard CANalyzer config dialog.
        /// </para>
        /// </remarks>
        public IConfigDialogService ConfigDialogService
        {
            // Same set-once contract as OfflineSourceFileChooserService.
            get { return mConfigDialogService; }
            set
            {
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                if (null != mConfigDialogService)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                mConfigDialogService = value;
            }
        }

        /// <summary>
        /// Setter. Inject the <see cref="IOnlineHelpService"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Service to display CANalyzer online help.
        /// </para>
        /// </remarks>
        public IOnlineHelpService OnlineHelpService
        {
            // Same set-once contract as OfflineSourceFileChooserService.
            get { return mOnlineHelpService; }
            set
            {
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                if (null != mOnlineHelpService)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                mOnlineHelpService = value;
            }
        }

        /// <summary>
        /// Setter. Inject the <see cref="IWindowsExplorerService"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Service to access the Windows Explorer.
        /// </para>
        /// </remarks>
        public IWindowsExplorerService WindowsExplorerService
        {
            // Same set-once contract as OfflineSourceFileChooserService.
            get { return mWindowsExplorerService; }
            set
            {
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                if (null != mWindowsExplorerService)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                mWindowsExplorerService = value;
            }
        }

        /// <summary>
        /// Setter. Inject the <see cref="IOfflineSourceSelectionService"/>.
        /// </summary>
        /// <remarks>
        /// <para>Source Selection service to choose the currently selected offline sources.</para>
        /// </remarks>
        public IOfflineSourceSelectionService OfflineSourceSelectionService
        {
            // Same set-once contract as OfflineSourceFileChooserService.
            get { return mOfflineSourceSelectionService; }
            set
            {
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                if (null != mOfflineSourceSelectionService)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                mOfflineSourceSelectionService = value;
            }
        }

        /// <summary>
        /// Setter. Inject the <see cref="IOfflineSourceGroupViewModelFactory"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Service to create the <see cref="IOfflineSourceGroupViewModel"/>s
        /// </para>
        /// </remarks>
        public IOfflineSourceGroupViewModelFactory OfflineSourceGroupViewModelFactory
        {
            // Same set-once contract as OfflineSourceFileChooserService.
            get { return mOfflineSourceGroupViewModelFactory; }
            set
            {
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                if (null != mOfflineSourceGroupViewModelFactory)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                mOfflineSourceGroupViewModelFactory = value;
            }
        }

        /// <summary>
        /// Setter. Inject the <see cref="IMetadataProvider"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Service to provide interpreted metadata.
        /// </para>
        /// </remarks>
        public Metadata.Interfaces.IMetadataProvider MetadataProvider
        {
            // Same set-once contract as OfflineSourceFileChooserService.
            get { return mMetadataProvider; }
            set
            {
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                if (null != mMetadataProvider)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                mMetadataProvider = value;
            }
        }

        /// <summary>
        /// Setter. Inject the <see cref="ILegacyDataService"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Service to handle LegacyData, which is the data transmitted to and from BLF MT
        /// if the dialog is called normally from within CANalyzer.
        /// </para>
        /// </remarks>
        public ILegacyDataService LegacyDataService
        {
            // Same set-once contract as OfflineSourceFileChooserService.
            get { return mLegacyDataService; }
            set
            {
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                if (null != mLegacyDataService)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                mLegacyDataService = value;
            }
        }

        /// <summary>
        /// Setter. Inject the <see cref="IOfflineSourceDirectoryChooserService"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Offline source directory chooser service to display a dialog for the user to
        /// select a directory containing offline sources.
        /// </para>
        /// </remarks>
        public IOfflineSourceDirectoryChooserService OfflineSourceDirectoryChooserService
        {
            // Same set-once contract as OfflineSourceFileChooserService.
            get { return mOfflineSourceDirectoryChooserService; }
            set
            {
                if (null == value)
                    throw new System.ArgumentException(string.Format(ExceptionTexts.ServiceCannotBeNull, MethodBase.GetCurrentMethod().Name.Substring(4)));
                if (null != mOfflineSourceDirectoryChooserService)
                    throw new System.InvalidOperationException(string.Format(ExceptionTexts.ServiceAlreadyInitialized, MethodBase.GetCurrentMethod().Name.Substring(4)));
                mOfflineSourceDirectoryChooserService = value;
            }
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Check wheter all services are initialized.
        /// </summary>
        /// <returns>Returns true if all services are initialized, false otherwise.</returns>
        public bool IsInitialized()
        {
            // GetProperties() returns every public property of the runtime type, including those a
            // subclass adds. Any public property added to this class is therefore counted as a
            // required service, and if it may stay null, IsInitialized never returns true.
            var allProperties = GetType().GetProperties();

            // Each getter is invoked through reflection, and one null value makes the result
            // false. For example, with 17 of the 18 services injected, the result is false.
            return allProperties.All(propertyInfo => null != propertyInfo.GetValue(this, null));
        }

        #endregion

        #region Backing fields

        /// <summary>
        /// Each field stays null until its property setter runs once. No code here resets a field
        /// afterwards.
        /// </summary>
        private IOfflineSourceFileChooserService mOfflineSourceFileChooserService;
        private IOfflineSourceConfigService mOfflineSourceConfigService;
        private IMessageService mMessageService;
        private IOfflineSourceWatcherService mWatcherService;
        private IMetadataGathererService<IOfflineSourceViewModel> mMetadataGathererService;
        private IConfigDialogService mConfigDialogService;
        private IOnlineHelpService mOnlineHelpService;
        private IWindowsExplorerService mWindowsExplorerService;
        private IOfflineSourceViewModelFactory mOfflineSourceViewModelFactory;
        private IFileBasedOfflineSourceHandler mFileBasedOfflineSourceHandler;
        private IImageSequenceOfflineSourceHandler mImageSequenceOfflineSourceHandler;
        private IOfflineTargetManager mOfflineTargetManager;
        private IFolderParserService mFolderParserService;
        private IOfflineSourceSelectionService mOfflineSourceSelectionService;
        private IOfflineSourceGroupViewModelFactory mOfflineSourceGroupViewModelFactory;
        private Metadata.Interfaces.IMetadataProvider mMetadataProvider;
        private ILegacyDataService mLegacyDataService;
        private IOfflineSourceDirectoryChooserService mOfflineSourceDirectoryChooserService;

        #endregion
    }
}
