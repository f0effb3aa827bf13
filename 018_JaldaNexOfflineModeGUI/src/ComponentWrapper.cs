/*
 * Hosts the offline-mode configuration GUI as a pluggable component: it builds the services,
 * metadata providers and DTO mappers, loads the saved configuration model and exposes it to the
 * host. Construction stores only the host application and an optional serialized model string.
 * CompleteInitialization then builds the object graph and, when a proxy is given, deserializes the
 * model and creates the front-end view model. The Control property creates the view on demand and
 * binds it to that view model. Measurement start and stop toggle editability, GetObjectData writes
 * the model back as a string, and CleanUp disposes every service registered while the graph was
 * built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using JaldaNex;
using JaldaNex.OfflineMode.GUI.Dto;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Helpers.Mvvm;
using JaldaNex.OfflineMode.GUI.Metadata;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using JaldaNex.OfflineMode.GUI.Views;
using JaldaNex.Serialization;
using Vector.Mdf4LibDotNet;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI
{
    /// <summary>
    /// Implements the IControlProvider and IComponent.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    [RequiredApplicationVersion(100)]
    public class ComponentWrapper : IControlProvider, IDisposable, IMeasurementClient, ISerializable, IConfigurationClient, IComponent, IOfflineConfigComponent
    {
        /// <summary>
        /// Key names shared by GetObjectData and the deserialization constructor; changing either
        /// one stops data written under the old name from being read back.
        /// </summary>
        private const string ApplicationSerializationName = "Application";
        private const string OverallModelSerializationName = "OverallModel";

        private FrontEndView mFrontEndView;
        private IFrontEndViewModel mFrontEndViewModel;
        private IOfflineConfigProxy mProxy;
        private IOfflineTargetManager mOfflineTargetManager;
        private IFileBasedOfflineSourceHandler mFileBasedOfflineSourceHandler;
        private IImageSequenceOfflineSourceHandler mImageSequenceOfflineSourceHandler;
        private IOfflineConfigOverallModel mOfflineConfigOverallModel;
        private IFrontEndServiceContext mFrontEndServiceContext;
        /// <summary>
        /// Set only in InitializePersistencyService during CompleteInitialization; GetObjectData
        /// depends on it, so serializing before that call fails.
        /// </summary>
        private IOverallModelSerializerService mPersistencyService;
        private IOfflineConfigDataModelFactory mDataModelFactory;
        private IFileTypeValidator mFileTypeProvider;
        /// <summary>
        /// Collects every IDisposable created while the object graph is built, so CleanUp can
        /// dispose them in reverse order of creation.
        /// </summary>
        private readonly Stack<IDisposable> mDisposableServices = new Stack<IDisposable>();

        private IApplication mHostApplication;
        /// <summary>
        /// Holds the model string from the serialization stream until CompleteInitialization
        /// deserializes it; null when the instance was created through the public constructor.
        /// </summary>
        private string mSerializedOverallModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentWrapper"/> class.
        /// </summary>
        /// <param name="hostApplication">The host application.</param>
        public ComponentWrapper(IApplication hostApplication)
        {
            Initialize(hostApplication, null);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentWrapper"/> class.
        /// </summary>
        /// <param name="info">
        /// The serialization info.
        /// </param>
        /// <param name="context">
        /// The streaming context.
        /// </param>
        protected ComponentWrapper(SerializationInfo info, StreamingContext context)
        {
            // Reads back the two values written by GetObjectData, using the same key names and
            // types.
            var hostApplication = (IApplication) info.GetValue(ApplicationSerializationName, typeof(IApplication));
            var serializedOverallModel = (string) info.GetValue(OverallModelSerializationName, typeof (string));
            Initialize(hostApplication, serializedOverallModel);
        }

        /// <summary>
        /// Both constructors funnel through here; it only stores state and configures the static
        /// DTO helper, while the object graph waits for CompleteInitialization.
        /// </summary>
        private void Initialize(IApplication hostApplication, string serializedOverallModel = null)
        {
            mHostApplication = hostApplication;
            mSerializedOverallModel = serializedOverallModel;
            // Hands the host configuration to the static OfflineSourceDtoHelper, so every instance
            // points that helper at its own host's configuration.
            OfflineSourceDtoHelper.SetConfig(mHostApplication.Configuration);
        }

        public Control Control
        {
            get
            {
                // The view is created once and cached; later reads return the same instance.
                if (mFrontEndView != null)
                {
                    return mFrontEndView;
                }
            
                // The view model bound is whatever mFrontEndViewModel holds at first access, and
                // it is not rebound afterwards, so the first read should come after
                // CompleteInitialization has built the view model.
                EstablishFrontEndView();
                return mFrontEndView;
            }
        }

        private void EstablishFrontEndView()
        {
            mFrontEndView = new FrontEndView {DataContext = mFrontEndViewModel, Text = Texts.ComponentTitle};
        }

        /// <summary>
        /// Disposes only the view; the services in mDisposableServices are released by CleanUp, not
        /// here.
        /// </summary>
        public void Dispose()
        {
            if ((mFrontEndView != null) && (!mFrontEndView.IsDisposed))
            {
                mFrontEndView.Dispose();
            }
        }

        public void EndMeasurement()
        {
        }

        public bool HelpRequested()
        {
            return false;
        }

        public void InitMeasurement()
        {
        }

        /// <summary>
        /// Locks editing in the front-end view model and the configuration dialog while a
        /// measurement runs. mFrontEndServiceContext is set in CompleteInitialization, so calling
        /// this earlier throws.
        /// </summary>
        public void StartMeasurement()
        {
            if (mFrontEndViewModel != null)
            {
                mFrontEndViewModel.IsEditable = false;
            }

            // Called even when no view model exists, because the dialog service is created in
            // every CompleteInitialization call, unlike the view model.
            mFrontEndServiceContext.ConfigDialogService.SetIsEditable(false);
        }

        /// <summary>
        /// Reverses StartMeasurement: editing is allowed again in both the view model and the
        /// configuration dialog.
        /// </summary>
        public void StopMeasurement()
        {
            if (mFrontEndViewModel != null)
            {
                mFrontEndViewModel.IsEditable = true;
            }

            mFrontEndServiceContext.ConfigDialogService.SetIsEditable(true);
        }

        /// <summary>
        /// Marks the compiler-generated delegate field as non-serialized, so subscribers are not
        /// written into the serialization stream.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler Modified;

        /// <summary>
        /// Saves the host application and the current model as a string under the shared key names;
        /// the deserialization constructor reads them back.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(ApplicationSerializationName, mHostApplication);
            // The model is stored as a string produced by the persistency service, not as an
            // object graph, and the constructor later passes that same string to
            // DeserializeAndCombineOverallModel.
            info.AddValue(OverallModelSerializationName, mPersistencyService.GetSerializedOverallModel(mOfflineConfigOverallModel));
        }

        /// <summary>
        /// Completes the initialization.
        /// Attention: if proxy is undefined, the component is assumed to be in copy
        /// creation mode.
        /// </summary>
        /// <param name="proxy">The proxy.</param>
        /// <param name="offlineTargetManager">The offline target manager.</param>
        /// <param name="fileBasedOfflineSourceHandler">The file based offline source handler.</param>
        /// <param name="imageSequenceOfflineSourceHandler">The image Sequence offline source handler</param>
        /// <exception cref="System.ArgumentNullException">offlineTargetManager</exception>
        public void CompleteInitialization(IOfflineConfigProxy proxy, IOfflineTargetManager offlineTargetManager, 
            IFileBasedOfflineSourceHandler fileBasedOfflineSourceHandler, IImageSequenceOfflineSourceHandler imageSequenceOfflineSourceHandler)
        {
            // The three handlers are mandatory and checked before any field is assigned, so a
            // failed call leaves the instance unchanged; proxy alone may be null.
            if (offlineTargetManager == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineTargetManager));
            }

            if (fileBasedOfflineSourceHandler == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => fileBasedOfflineSourceHandler));
            }

            if (imageSequenceOfflineSourceHandler == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => imageSequenceOfflineSourceHandler));
            }

            // The fields must be assigned before CreateObjectGraph, because the services it builds
            // read mProxy and the handler fields directly.
            mProxy = proxy;
            mOfflineTargetManager = offlineTargetManager;
            mFileBasedOfflineSourceHandler = fileBasedOfflineSourceHandler;
            mImageSequenceOfflineSourceHandler = imageSequenceOfflineSourceHandler;
            CreateObjectGraph();
            // Without a proxy, the model is not loaded and no view model is created, so the
            // getters return their null or default values and Control shows a view with no data
            // context.
            if (proxy != null)
            {
                // Turns the stored string into the overall model, which the getters and the config
                // dialog's model callbacks read; with the public constructor the string is null.
                var overallModel = mPersistencyService.DeserializeAndCombineOverallModel(mSerializedOverallModel);
                mOfflineConfigOverallModel = overallModel;
                // Initialize ViewModels
                InitializeFrontEndViewModel(overallModel);
            }
        }

        /// <summary>
        /// Creates the object graph.
        /// </summary>
        private void CreateObjectGraph()
        {
            // Initialize Composite Metadata Provider and File Type Provider
            IMetadataProvider metadataProvider = InitializeCompositeMetadataProviderAndFileTypeProvider();
            // Built first because both the front-end service context and the persistency service
            // receive the same legacy data service instance.
            var legacyDataService = RegisterForDisposeIfApplicable(new LegacyDataService(mProxy));

            // The metadata provider must already exist here: building it also sets
            // mFileTypeProvider, which InitializeMetadataGathererService passes to the dispatcher.
            InitializeFrontEndServiceContext(legacyDataService, metadataProvider);
            InitializePersistencyService(legacyDataService, metadataProvider);
        }

        /// <summary>
        /// Initializes the front end service context.
        /// </summary>
        /// <param name="legacyDataService">The legacy data service.</param>
        /// <param name="metadataProvider">The metadata provider.</param>
        private void InitializeFrontEndServiceContext(ILegacyDataService legacyDataService, IMetadataProvider metadataProvider)
        {
            // Message and help services are built before the dialog service because it receives
            // both; the same instances are also stored in the context below.
            var messageService = CreateAndRegisterForDisposeIfApplicable<MessageService>();
            var helpService = RegisterForDisposeIfApplicable(new OnlineHelpService(this.mHostApplication));
            IConfigDialogService configDialogService = InitializeConfigDialogService(messageService, helpService);
            IMetadataGathererService<IOfflineSourceViewModel> metadataGathererService = InitializeMetadataGathererService(metadataProvider);
            // The file filter is derived from the file-based source handler's formats and is used
            // only by the chooser service on the next line.
            IFileFormatsFilterService fileFilterService = RegisterForDisposeIfApplicable(new FileFormatsFilterService(mFileBasedOfflineSourceHandler));
            var chooserService = RegisterForDisposeIfApplicable(new OfflineSourceChooserService(fileFilterService));
            // The config service gets RaiseModified as a callback, so changes made through it fire
            // this component's Modified event.
            var configService = RegisterForDisposeIfApplicable(new OfflineSourceConfigService(RaiseModified));
            var windowsExplorerService = CreateAndRegisterForDisposeIfApplicable<WindowsExplorerService>();
            // The context is created empty and then filled property by property; it acts as the
            // single container the front-end view model receives.
            mFrontEndServiceContext = CreateAndRegisterForDisposeIfApplicable<FrontEndServiceContext>();
            mFrontEndServiceContext.FileBasedOfflineSourceHandler = mFileBasedOfflineSourceHandler;
            mFrontEndServiceContext.ImageSequenceOfflineSourceHandler = mImageSequenceOfflineSourceHandler;
            mFrontEndServiceContext.WatcherService = InitializeWatcherService();
            mFrontEndServiceContext.ConfigDialogService = configDialogService;
            mFrontEndServiceContext.OfflineSourceFileChooserService = chooserService;
            mFrontEndServiceContext.OfflineSourceConfigService = configService;
            mFrontEndServiceContext.OfflineSourceViewModelFactory = InitializeOfflineSourceViewModelFactories();
            mFrontEndServiceContext.MessageService = messageService;
            mFrontEndServiceContext.OnlineHelpService = helpService;
            mFrontEndServiceContext.WindowsExplorerService = windowsExplorerService;
            mFrontEndServiceContext.MetadataGathererService = metadataGathererService;
            mFrontEndServiceContext.OfflineTargetManager = mOfflineTargetManager;
            mFrontEndServiceContext.FolderParserService = RegisterForDisposeIfApplicable(new FolderParserService(mProxy));
            mFrontEndServiceContext.OfflineSourceSelectionService = CreateAndRegisterForDisposeIfApplicable<OfflineSourceSelectionService>();
            mFrontEndServiceContext.OfflineSourceGroupViewModelFactory = CreateAndRegisterForDisposeIfApplicable<OfflineSourceGroupViewModelFactory>();
            mFrontEndServiceContext.MetadataProvider = metadataProvider;
            mFrontEndServiceContext.LegacyDataService = legacyDataService;
            mFrontEndServiceContext.OfflineSourceDirectoryChooserService = CreateAndRegisterForDisposeIfApplicable<OfflineSourceDirectoryChooserService>();
        }

        private IOfflineSourceViewModelFactory InitializeOfflineSourceViewModelFactories()
        {
            IGuiStrings guiStrings = CreateAndRegisterForDisposeIfApplicable<GuiStrings>();
            // Maps each source interface type to its view-model factory; the three factories share
            // one GuiStrings instance.
            var factories = new OfflineSourceViewModelFactory(new Dictionary<Type, IOfflineSourceViewModelFactory>
            {
                {typeof (IFileBasedOfflineSource), RegisterForDisposeIfApplicable(new FileBasedOfflineSourceViewModelFactory(guiStrings))},
                {typeof (IImageSequenceOfflineSource), RegisterForDisposeIfApplicable(new ImageSequenceViewModelFactory(guiStrings))},
                {typeof (IUnknownOfflineSource), RegisterForDisposeIfApplicable(new UnknownOfflineSourceViewModelFactory(guiStrings))},
            });

            return factories;
        }

        private IOfflineSourceWatcherService InitializeWatcherService()
        {
            // Each watcher handles one source interface type, and the aggregate is what the
            // context stores; all three receive the same constructor argument.
            var watcherServices = new Dictionary<Type,IOfflineSourceWatcherService>();
            var logfileWatcherService = RegisterForDisposeIfApplicable(new LogFileWatcherService(100));
            watcherServices.Add(typeof(ILogFileOfflineSource), logfileWatcherService);
            var videoFileWatcherService = RegisterForDisposeIfApplicable(new VideoFileWatcherService(100));
            watcherServices.Add(typeof(IVideoOfflineSource), videoFileWatcherService);
            var imageSeqWatcherService = RegisterForDisposeIfApplicable(new ImageSequenceWatcherService(100));
            watcherServices.Add(typeof(IImageSequenceOfflineSource), imageSeqWatcherService);
            return RegisterForDisposeIfApplicable(new AggregatedOfflineSourceWatcherService(watcherServices));
        }

        private IMetadataGathererService<IOfflineSourceViewModel> InitializeMetadataGathererService(IMetadataProvider metadataProvider)
        {
            // Two separate gatherer instances built on the same metadata provider; the dispatcher
            // below chooses between them using the file type validator.
            IMetadataGathererService<IOfflineSourceViewModel> logfileMetadataGatherer = RegisterForDisposeIfApplicable(new OfflineSourceMetadataGathererService(metadataProvider));
            IMetadataGathererService<IOfflineSourceViewModel> unknownSourceMetadataGatherer = RegisterForDisposeIfApplicable(new OfflineSourceMetadataGathererService(metadataProvider));
            // Relies on mFileTypeProvider having been set earlier in CreateObjectGraph; if it were
            // not, the dispatcher would get null.
            return RegisterForDisposeIfApplicable(new DispatchingMetadataGathererService(logfileMetadataGatherer, unknownSourceMetadataGatherer, mFileTypeProvider));
        }

        private IMetadataProvider InitializeCompositeMetadataProviderAndFileTypeProvider()
        {
            // Storage keyed by source type: file-based sources go through the aggregated
            // per-extension provider, image sequences and unknown sources get their own providers.
            var builder = CreateAndRegisterForDisposeIfApplicable<MetadataProviderStorage>();
            IMetadataProvider fileBasedMetadataProvider = InitializeAggregatedFileBasedMetadataProviderAndFileTypeProvider();
            builder.AddProvider(typeof(IFileBasedOfflineSource), fileBasedMetadataProvider);
            builder.AddProvider(typeof (IImageSequenceOfflineSource),
                RegisterForDisposeIfApplicable(new ImageSequenceMetadataProvider(this.mProxy, Texts.ImageSequenceFormatName)));
            // This entry is keyed by the concrete UnknownOfflineSource type, while the other two
            // entries use interface types.
            builder.AddProvider(typeof(UnknownOfflineSource), RegisterForDisposeIfApplicable(new UnknownSourceMetadataProvider()));
            return RegisterForDisposeIfApplicable(new OfflineSourceMetadataProvider(builder));
        }

        private IMetadataProvider InitializeAggregatedFileBasedMetadataProviderAndFileTypeProvider()
        {
            // Storage keyed by file extension; every entry added below is wrapped by the
            // aggregated provider returned at the end.
            var fileBasedProviderStorage = CreateAndRegisterForDisposeIfApplicable<FileBasedMetadataProviderStorage>();

            // External providers keyed by extension; entries handled specially below are removed
            // so the final loop creates fallback providers only for the rest.
            var providers = mProxy.GetBinLogExternalProviders();
            var allSupported = mFileBasedOfflineSourceHandler.SupportedFormats.ToList();
            var blfDescription = string.Empty;
            // Takes the description of the first supported format listing "blf" and removes that
            // format from allSupported, so later scans over allSupported cannot reuse it.
            var blfFormat = allSupported.FirstOrDefault(format => format.Extensions.Contains("blf"));
            if (blfFormat != null)
            {
                blfDescription = blfFormat.Description;
                allSupported.Remove(blfFormat);
            }

            var logService = CreateAndRegisterForDisposeIfApplicable<BinLogService>();
            // The ASCII format is looked up in the full SupportedFormats list, and its description
            // is empty when no format lists "asc".
            var asciiFormat = mFileBasedOfflineSourceHandler.SupportedFormats.FirstOrDefault(format => format.Extensions.Contains("asc"));
            var asciiDescription = asciiFormat != null ? asciiFormat.Description : string.Empty;

            IMetadataProvider asciiProvider = RegisterForDisposeIfApplicable(new AsciiMetadataProvider(mProxy, asciiDescription));
            // Removing the ASCII format keeps the later external-provider and video scans from
            // matching it again.
            if (asciiFormat != null)
            {
                allSupported.Remove(asciiFormat);
            }

            // The BLF provider also backs the video providers registered below, so one instance
            // serves both extensions.
            var blfProvider = RegisterForDisposeIfApplicable(new BlfMetadataProvider(logService, blfDescription));
            fileBasedProviderStorage.AddProvider("blf", blfProvider);
            fileBasedProviderStorage.AddProvider("asc", asciiProvider);

            IMetadataProvider mdf4Provider = null;
            // The MDF library and its file manager are created only when the external providers
            // include "mf4" or "mdf"; otherwise mdf4Provider stays null.
            if (providers.ContainsKey("mf4") || providers.ContainsKey("mdf"))
            {
                var mdf4Lib = RegisterForDisposeIfApplicable(new VMdf4Lib());
                // The library is initialized before the file manager is requested from it, and
                // every MDF provider below shares that file manager.
                mdf4Lib.Init("Sample Vendor Inc", "<CUSTOMER_ID>", "<LICENSE_KEY>", null, true, true);
                var fileManager = RegisterForDisposeIfApplicable(mdf4Lib.GetFileManager());

                // determine description of mf4
                string mf4Description = string.Empty;
                // Descriptions come from allSupported, so a format already claimed for "blf" or
                // "asc" is not reused here; with no match the description is empty.
                var mdf4Format = allSupported.FirstOrDefault(format => format.Extensions.Contains("mf4"));
                if (mdf4Format != null)
                {
                    mf4Description = mdf4Format.Description;
                }
                // determine description of mdf
                string mdfDescription = string.Empty;
                var mdfFormat = allSupported.FirstOrDefault(format => format.Extensions.Contains("mdf"));
                if (mdfFormat != null)
                {
                    mdfDescription = mdfFormat.Description;
                }

                // When an external "mf4" entry exists, both "mf4" and "mdf" are bound to MDF4
                // providers backed by that entry, differing only in description.
                if (providers.ContainsKey("mf4"))
                {
                    // Add MDF4 Metadata Provider for internal mf4 Provider
                    mdf4Provider = RegisterForDisposeIfApplicable(new Mdf4MetadataProvider(logService, providers["mf4"], fileManager, mf4Description));
                    fileBasedProviderStorage.AddProvider("mf4", RegisterForDisposeIfApplicable(mdf4Provider));
                    // Add MDF4 Metadata Provider for internal mdf Provider too
                    fileBasedProviderStorage.AddProvider("mdf", RegisterForDisposeIfApplicable(new Mdf4MetadataProvider(logService, providers["mf4"], fileManager, mdfDescription)));
                    // Removing the key keeps the final loop from adding a fallback provider for
                    // "mf4".
                    providers.Remove("mf4");
                }
                // If both "mf4" and "mdf" exist, "mdf" is added a second time, now backed by the
                // external "mdf" entry; which registration wins depends on AddProvider.
                if (providers.ContainsKey("mdf"))
                {
                    // Add MDF4 Metadata Provider for internal mdf Provider
                    fileBasedProviderStorage.AddProvider("mdf", RegisterForDisposeIfApplicable(new Mdf4MetadataProvider(logService, providers["mdf"], fileManager, mdfDescription)));
                    providers.Remove("mdf");
                }
            }
            
            // The validator receives the ASCII, BLF and (possibly null) MDF4 providers; it is
            // created after the MDF block so it sees the final mdf4Provider.
            mFileTypeProvider = new FileTypeValidator(asciiProvider, blfProvider, mdf4Provider);
            // Each remaining external provider gets a fallback provider under its key. For
            // example, providers {"mf4", "xyz"} leaves only "xyz" here, whose description comes
            // from the first remaining format listing "xyz", or stays empty if none does.
            foreach (var externalProvider in providers)
            {
                var provideDescription = string.Empty;
                // A matched format is removed from allSupported, so the video lookup below cannot
                // claim it.
                var externalProviderFormat = allSupported.FirstOrDefault(item => item.Extensions.Contains(externalProvider.Key));
                if (externalProviderFormat != null)
                {
                    provideDescription = externalProviderFormat.Description;
                    allSupported.Remove(externalProviderFormat);
                }
                fileBasedProviderStorage.AddProvider(externalProvider.Key, RegisterForDisposeIfApplicable(new FallbackBinlogMetadataProvider(logService, externalProvider.Value, provideDescription)));
            }

            // Only the first remaining format whose description contains "Video" (case-sensitive)
            // is used; formats matched earlier were removed and cannot qualify.
            var videoFormat = allSupported.FirstOrDefault(item => item.Description.Contains("Video"));
            if (videoFormat != null)
            {
                // Every extension of that video format gets its own provider instance, all
                // wrapping the shared BLF provider.
                foreach (var extension in videoFormat.Extensions)
                {
                    fileBasedProviderStorage.AddProvider(extension, RegisterForDisposeIfApplicable(new VideoMetadataProvider(blfProvider, videoFormat.Description)));
                }
            }

            return RegisterForDisposeIfApplicable(new AggregatedFileBasedMetadataProvider(fileBasedProviderStorage));
        }

        private IConfigDialogService InitializeConfigDialogService(IMessageService messageService, IOnlineHelpService onlineHelpService)
        {
            // Services shared by the three config pages below; each page's view-model lambda
            // captures them.
            var breakConditionService = RegisterForDisposeIfApplicable(new BreakConditionService(mProxy));
            var channelMappingFactory = CreateAndRegisterForDisposeIfApplicable<ChannelMappingFactory>();
            var timeObjectFactory = CreateAndRegisterForDisposeIfApplicable<TimeObjectFactory>();
            var mappingExportformatService =
                RegisterForDisposeIfApplicable(new ChannelMappingExportImportService(channelMappingFactory));
            var mappingService = RegisterForDisposeIfApplicable(new ChannelMappingService(mProxy, channelMappingFactory));
            var mappingFileChooserService = CreateAndRegisterForDisposeIfApplicable<ChannelMappingFileChooserService>();
            
            // Each entry pairs a view factory with a view-model factory that takes a duplicated
            // data model, so a page edits a copy and not the live model.
            var defaultViewProviders = new List<ViewViewModelFactory<Func<IOfflineConfigDataModel, ViewModelBase>>>
            {
                new ViewViewModelFactory<Func<IOfflineConfigDataModel, ViewModelBase>>(()=>new FlowControlConfigView(), dupeDataModel => new FlowControlConfigViewModel(dupeDataModel, timeObjectFactory)),
                new ViewViewModelFactory<Func<IOfflineConfigDataModel, ViewModelBase>>(()=>new ChannelMappingConfigView(), dupeDataModel => new ChannelMappingConfigViewModel(dupeDataModel, mappingService, mappingFileChooserService, mappingExportformatService, messageService)),
                new ViewViewModelFactory<Func<IOfflineConfigDataModel, ViewModelBase>>(()=>new BreakConditionConfigView(), dupeDataModel => new BreakConditionConfigViewModel(dupeDataModel, breakConditionService)),
            };
            // The data model is read through a lambda because mOfflineConfigOverallModel is
            // assigned only after CreateObjectGraph returns; reading the field at this point would
            // capture null.
            var dataModelDuplicationService = RegisterForDisposeIfApplicable(new DataModelDuplicationService(() => mOfflineConfigOverallModel.DataModel, timeObjectFactory));
            // The overall model is likewise passed as a lambda for the same reason, and
            // RaiseModified lets dialog edits fire the Modified event.
            var configDialogService = RegisterForDisposeIfApplicable(new ConfigDialogService(dataModelDuplicationService,
                onlineHelpService, messageService, () => mOfflineConfigOverallModel, mProxy, RaiseModified, defaultViewProviders));
            return configDialogService;
        }

        private void InitializePersistencyService(ILegacyDataService legacyDataService, IMetadataProvider metadataProvider)
        {
            // DTO types handed to the serializer service, which it receives as its list of legacy
            // types.
            var legacyDtoTypes = new List<Type>
            {
                typeof(OfflineConfigDataModelDto), typeof(OfflineConfigGuiModelDto),
                typeof(FrontEndViewState), typeof(ConfigDialogState),
                typeof(ColumnState), typeof(LogFileOfflineSourceDto), typeof(VideoOfflineSourceDto),
                typeof(ImageSequenceOfflineSourceDto), typeof(OfflineConfigDataModelDto), 
                typeof(OfflineSourceGroupDto), typeof(OfflineSourceRootGroupDto)
            };

            var offlineSourceRootGroupFactory = CreateAndRegisterForDisposeIfApplicable<OfflineSourceRootGroupFactory>();
            var offlineSourceGroupModelFactory = CreateAndRegisterForDisposeIfApplicable<OfflineSourceGroupFactory>();

            // The composite maps each DTO interface type to a mapper; the group mappers receive
            // the composite and are then added to it, so the composite and the group mappers refer
            // to each other.
            var offlineSourceModelDtoMapper = CreateAndRegisterForDisposeIfApplicable<CompositeOfflineSourceModelDtoMapper>();
            offlineSourceModelDtoMapper.AddOfflineSourceMapper(typeof(ILogFileOfflineSourceDto), RegisterForDisposeIfApplicable(new FileBasedDtoMapper<ILogFileOfflineSource, LogFileOfflineSourceDto>(mFileBasedOfflineSourceHandler)));
            offlineSourceModelDtoMapper.AddOfflineSourceMapper(typeof(IVideoOfflineSourceDto), RegisterForDisposeIfApplicable(new FileBasedDtoMapper<IVideoOfflineSource, VideoOfflineSourceDto>(mFileBasedOfflineSourceHandler)));
            offlineSourceModelDtoMapper.AddOfflineSourceMapper(typeof(IImageSequenceOfflineSourceDto), RegisterForDisposeIfApplicable(new ImageSequenceDtoMapper(mImageSequenceOfflineSourceHandler)));
            offlineSourceModelDtoMapper.AddOfflineSourceMapper(typeof(IUnknownSourceDto), RegisterForDisposeIfApplicable(new NullOfflineSourceDtoMapper()));
            var offlineSourceGroupDtoMapper = RegisterForDisposeIfApplicable(new OfflineSourceGroupDtoMapper(offlineSourceModelDtoMapper, offlineSourceGroupModelFactory));
            offlineSourceModelDtoMapper.AddOfflineSourceMapper(typeof(IOfflineSourceGroupDto), offlineSourceGroupDtoMapper);
            var offlineSourceRootGroupModelDtoMapper = RegisterForDisposeIfApplicable(new OfflineSourceRootGroupDtoMapper(offlineSourceModelDtoMapper, offlineSourceRootGroupFactory));
            offlineSourceModelDtoMapper.AddOfflineSourceMapper(typeof(IOfflineSourceRootGroupDto), offlineSourceRootGroupModelDtoMapper);

            var guiModelMapper = CreateAndRegisterForDisposeIfApplicable<OfflineConfigGuiModelDtoMapper>();

            // The data model mapper uses the root-group mapper directly, not the composite.
            var dataModelMapper = RegisterForDisposeIfApplicable(new OfflineConfigDataModelDtoMapper(offlineSourceRootGroupModelDtoMapper, offlineSourceRootGroupFactory));

            var configModelMapper = RegisterForDisposeIfApplicable(new OfflineConfigOverallModelDtoMapper(dataModelMapper, guiModelMapper));
            var overallModelFactory = CreateAndRegisterForDisposeIfApplicable<OverallModelFactory>();
            mDataModelFactory = RegisterForDisposeIfApplicable(new OfflineConfigDataModelFactory(offlineSourceRootGroupFactory));
            // Built last because it needs the legacy data service, the overall-model mapper, the
            // data model factory and the metadata provider created earlier.
            mPersistencyService = RegisterForDisposeIfApplicable(new OverallModelSerializerService(legacyDataService, overallModelFactory, mDataModelFactory, legacyDtoTypes,
                configModelMapper, metadataProvider));
        }

        /// <summary>
        /// Needs a parameterless constructor; used for services whose construction takes no
        /// arguments.
        /// </summary>
        private TService CreateAndRegisterForDisposeIfApplicable<TService>() where TService : new()
        {
            var service = new TService();
            return RegisterForDisposeIfApplicable(service);
        }

        /// <summary>
        /// Returns its argument unchanged so it can wrap a constructor call inline; anything not
        /// implementing IDisposable is passed through without being tracked.
        /// </summary>
        private TService RegisterForDisposeIfApplicable<TService>(TService service)
        {
            var service1 = service as IDisposable;   
            if (service1 != null)
            {
                mDisposableServices.Push(service1);
            }

            return service;
        }

        private void InitializeFrontEndViewModel(IOfflineConfigOverallModel overallModel)
        {
            // Called only when a proxy is present; the front-end view state comes from the GUI
            // part of the model and the data from the data part.
            mFrontEndViewModel = new FrontEndViewModel(overallModel.DataModel, overallModel.GuiModel.FrontEndViewState,
                mFrontEndServiceContext);

        }

        /// <summary>
        /// Locks editing, then disposes the registered services; it relies on
        /// mFrontEndServiceContext being set, so it requires a prior CompleteInitialization.
        /// </summary>
        public void CleanUp()
        {
            if (mFrontEndViewModel != null)
            {
                mFrontEndViewModel.IsEditable = false;
            }
            mFrontEndServiceContext.ConfigDialogService.SetIsEditable(false);
            // Enumerating a Stack yields the most recently pushed item first, so services are
            // disposed in reverse order of creation; the stack itself is not emptied.
            foreach (var service in mDisposableServices)
            {
                service.Dispose();   
            }
            mProxy = null;
        }

        /// <summary>
        /// Gets the type of the offline source merge.
        /// </summary>
        /// <returns>the chosen offline source merge mode</returns>
        public OfflineSourceMergeMode GetOfflineSourceMergeMode()
        {
            // Reads the merge mode from the loaded data model when one exists.
            if (mOfflineConfigOverallModel != null && mOfflineConfigOverallModel.DataModel != null)
            {
                return mOfflineConfigOverallModel.DataModel.OfflineSourceMergeMode;
            }

            // Without a loaded model, FirstInFirstOut is returned as the default.
            return OfflineSourceMergeMode.FirstInFirstOut;
        }

        /// <summary>
        /// Shows the configuration dialog.
        /// </summary>
        public void ShowConfigurationDialog()
        {
            // Does nothing if the graph has not been built yet, instead of throwing.
            if ((mFrontEndServiceContext != null)
                && (mFrontEndServiceContext.ConfigDialogService != null))
            {
                mFrontEndServiceContext.ConfigDialogService.LetUserConfigureOfflineMode();
            }
        }

        /// <summary>
        /// Gets the OfflineSourceRootGroup.
        /// </summary>
        /// <returns>root group with all offlinesources</returns>
        public IOfflineSourceRootGroup GetOfflineSourceRootGroup()
        {
            // Null until a proxy-backed CompleteInitialization has loaded the model.
            if (mOfflineConfigOverallModel != null && mOfflineConfigOverallModel.DataModel != null)
            {
                return mOfflineConfigOverallModel.DataModel.RootGroup;
            }

            return null;
        }

        /// <summary>
        /// Gets the time range selection.
        /// </summary>
        /// <returns>ISingleTimeRangeSelection or null</returns>
        public ISingleTimeRangeSelection GetTimeRangeSelection()
        {
            if (mOfflineConfigOverallModel != null && mOfflineConfigOverallModel.DataModel != null)
            {
                // The root group is exposed through this interface only if it implements it;
                // otherwise the cast yields null.
                return mOfflineConfigOverallModel.DataModel.RootGroup as ISingleTimeRangeSelection;
            }

            return null;
        }

        /// <summary>
        /// Gets the channel mapping provider.
        /// </summary>
        /// <returns>the channel mapping provider or null</returns>
        public IChannelMappingProvider GetChannelMappingProvider()
        {
            if (mOfflineConfigOverallModel != null && mOfflineConfigOverallModel.DataModel != null)
            {
                return mOfflineConfigOverallModel.DataModel.RootGroup as IChannelMappingProvider;
            }

            return null;
        }

        /// <summary>
        /// Null until CompleteInitialization has built the metadata providers.
        /// </summary>
        public IFileTypeValidator GetFileTypeValidator()
        {
            return mFileTypeProvider;
        }

        public IBreakAtTimeProvider GetBreakAtTimeProvider()
        {
            if (mOfflineConfigOverallModel != null && mOfflineConfigOverallModel.DataModel != null)
            {
                // Returns the data model itself when it implements the interface, otherwise null.
                return mOfflineConfigOverallModel.DataModel as IBreakAtTimeProvider;
            }
            return null;
        }

        public ITimeRangeModeProvider GetTimeRangeModeProvider()
        {
            if (mOfflineConfigOverallModel != null)
            {
                // The as-cast also gives null when DataModel is null, so no separate check on
                // DataModel is made here.
                return mOfflineConfigOverallModel.DataModel as ITimeRangeModeProvider;
            }
            return null;
        }

        /// <summary>
        /// Passed as a callback to the config service and the config dialog service, so edits made
        /// through them fire Modified with this component as sender.
        /// </summary>
        private void RaiseModified()
        {
            if (Modified != null)
            {
               Modified(this, EventArgs.Empty); 
            }
        }
    }
}
