/*
 * Presents the offline configuration's channel mappings for editing. It copies them into a
 * bindable list, and each add or remove goes both to that list and, through the channel mapping
 * service, to the configuration data model. Commands are created lazily and cached. Each is
 * enabled only while editing is allowed, except export. Import reads the whole file first, then
 * clears the existing mappings and re-adds each imported one. Validation through IDataErrorInfo
 * checks the list for source channels outside 1 to 255 and for duplicate pairs of bus type and
 * source channel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Data;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.ViewModels
{
    internal class ChannelMappingConfigViewModel : ViewModelBase, IChannelMappingConfigViewModel, IEditableViewModel, IDataErrorInfo
    {
        // Constants.
        private const int MinSourceChannel = 1;
        /// <summary>
        /// Together with MinSourceChannel this bounds valid source channels to 1..255 inclusive,
        /// and ContainsOutOfRangeSourceChannels checks against both.
        /// </summary>
        private const int MaxSourceChannel = 255;

        //
        // Members.
        //

        private readonly IOfflineConfigDataModel mOfflineConfigDataModel;
        private readonly IChannelMappingService mChannelMappingService;
        private readonly IChannelMappingFileChooserService mChannelMappingFileChooserService;
        private readonly IExportImportService<IEnumerable<IChannelMapping>> mChannelMappingExportFormatService;
        private readonly IMessageService mMessageService;

        /// <summary>
        /// This is the view's copy of the model's mappings, kept in step with the model by every
        /// add and remove below; validation and export read this list.
        /// </summary>
        private MvvmBindingList<IChannelMapping> mChannelMappings;
        /// <summary>
        /// This holds only bus types with a positive channel count, and AddNewMapping takes its bus
        /// type from the first entry.
        /// </summary>
        private Dictionary<BusType, int> mConfiguredChannels;
        private bool mIsEditable;

        private ICommand mRemoveMappingsCommand;
        private ICommand mRemoveMappingCommand;
        private ICommand mRemoveAllMappingsCommand;
        private ICommand mAddMappingCommand;
        private ICommand mAddNewMappingCommand;
        private ICommand mLetUserImportMappingsCommand;
        private ICommand mLetUserExportMappingsCommand;

        //
        // Constructor.
        //

        public ChannelMappingConfigViewModel(IOfflineConfigDataModel offlineConfigDataModel, IChannelMappingService channelMappingService,
            IChannelMappingFileChooserService channelMappingFileChooserService, IExportImportService<IEnumerable<IChannelMapping>> channelMappingExportFormatService,
            IMessageService messageService)
        {
            //
            // Arguments check.
            //

            if (offlineConfigDataModel == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineConfigDataModel));
            }

            if (channelMappingService == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => channelMappingService));
            }

            if (channelMappingFileChooserService == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => channelMappingFileChooserService));
            }

            if (channelMappingExportFormatService == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => channelMappingExportFormatService));
            }

            if (messageService == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => messageService));
            }

            //
            // Set members.
            //

            mOfflineConfigDataModel = offlineConfigDataModel;
            mChannelMappingService = channelMappingService;
            mChannelMappingFileChooserService = channelMappingFileChooserService;
            mChannelMappingExportFormatService = channelMappingExportFormatService;
            mMessageService = messageService;

            //
            // Initialize view-model.
            // 

            try
            {
                // Initialization must come after the fields are set, since it reads the data model
                // and the service; an InvalidOperationException from it is rethrown as an
                // ArgumentException carrying only its message.
                InitializeWithModel();
                // Editing starts enabled, and every Can... method except the export one checks
                // this flag.
                IsEditable = true;
            }
            catch (InvalidOperationException exc)
            {
                throw new ArgumentException(exc.Message);
            }
        }

        //
        // Properties.
        //

        /// <see cref="IChannelMappingConfigViewModel"/>
        public IBindingList ChannelMappings
        {
            get
            {
                return mChannelMappings;
            }

            set
            {
                // Because of the cast, only an MvvmBindingList<IChannelMapping> may be assigned;
                // any other IBindingList throws InvalidCastException.
                mChannelMappings = (MvvmBindingList<IChannelMapping>)value;
                NotifyPropertyChanged(() => ChannelMappings);
            }
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        public Dictionary<BusType, int> ConfiguredChannels
        {
            get
            {
                return mConfiguredChannels;
            }

            set
            {
                mConfiguredChannels = value;
                NotifyPropertyChanged(() => ConfiguredChannels);
            }
        }

        //
        // IEditableViewModel.
        //

        /// <see cref="IEditableViewModel"/>
        public bool IsEditable
        {
            get
            {
                return mIsEditable;
            }

            set
            {
                mIsEditable = value;
                NotifyPropertyChanged(() => IsEditable);
            }
        }

        //
        // Commands.
        //

        /// <see cref="IChannelMappingConfigViewModel"/>
        public ICommand RemoveMappingsCommand
        {
            get
            {
                // The command is built on first access and then reused; its parameter is expected
                // to be a sequence of mappings, which CanRemoveMappings checks.
                return mRemoveMappingsCommand ?? (mRemoveMappingsCommand =
                    new RelayCommand(parameter => RemoveMappings((IEnumerable<IChannelMapping>)parameter),
                        CanRemoveMappings));
            }
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        private bool CanRemoveMappings(object parameter)
        {
            // The command is enabled only while editing is allowed and the parameter is a
            // non-empty sequence of mappings, so null or an empty selection disables it.
            return IsEditable && (parameter is IEnumerable<IChannelMapping> && ((IEnumerable<IChannelMapping>)parameter).Any());
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        public void RemoveMappings(IEnumerable<IChannelMapping> mappingsToRemove)
        {
            foreach (IChannelMapping mapping in mappingsToRemove)
            {
                // Each mapping is removed from the data model first, then from the bound list so
                // that the view drops it too.
                mChannelMappingService.RemoveChannelMapping(mOfflineConfigDataModel, mapping);
                ChannelMappings.Remove(mapping); // Enough to remove from view-model members.
            }
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        public ICommand RemoveMappingCommand
        {
            get
            {
                return mRemoveMappingCommand ?? (mRemoveMappingCommand =
                    new RelayCommand(parameter => RemoveMapping((IChannelMapping)parameter),
                        CanRemoveMapping));
            }
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        private bool CanRemoveMapping(object parameter)
        {
            if (parameter is IChannelMapping)
            {
                // The single mapping is wrapped in a one-element array so that the same editable
                // and non-empty rules apply.
                return CanRemoveMappings(new[] { (IChannelMapping)parameter });
            }
            else
            {
                return false;
            }
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        public void RemoveMapping(IChannelMapping mapping)
        {
            RemoveMappings(new[] { mapping });
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        public ICommand RemoveAllMappingsCommand
        {
            get
            {
                return mRemoveAllMappingsCommand ?? (mRemoveAllMappingsCommand =
                    new RelayCommand(parameter =>
                        RemoveAllMappings(),
                        CanRemoveAllMappings));
            }
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        private bool CanRemoveAllMappings(object parameter)
        {
            // Besides editability, this needs at least one mapping in the list.
            return IsEditable && mChannelMappings.Any();
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        public void RemoveAllMappings()
        {
            // The data model is cleared through the service first, then the bound list, so both
            // end up empty.
            mChannelMappingService.RemoveAllChannelMappings(mOfflineConfigDataModel);
            mChannelMappings.Clear();
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        public ICommand AddMappingCommand
        {
            get
            {
                return mAddMappingCommand ?? (mAddMappingCommand =
                    new RelayCommand(parameter => AddMapping((IChannelMapping)parameter),
                        CanAddMapping));
            }
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        private bool CanAddMapping(object parameter)
        {
            // A null parameter fails the type test, so a null mapping is never added; this also
            // filters imported entries.
            return mIsEditable && parameter is IChannelMapping;
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        public void AddMapping(IChannelMapping mapping)
        {
            // Add to model.
            mChannelMappings.Add(mapping);
            // Unlike removal, the bound list is updated here before the data model.
            mChannelMappingService.AddChannelMapping(mOfflineConfigDataModel, mapping);
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        public ICommand AddNewMappingCommand
        {
            get
            {
                return mAddNewMappingCommand ?? (mAddNewMappingCommand =
                    new RelayCommand(parameter => AddNewMapping(),
                        CanAddNewMapping));
            }
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        private bool CanAddNewMapping(object parameter)
        {
            // This is enabled only if at least one bus type has a positive channel count, since
            // AddNewMapping needs a bus type to start from.
            return IsEditable && ConfiguredChannels.Any();
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        private void AddNewMapping()
        {
            // The service creates the mapping in the data model from the first configured bus
            // type, passing 1 for both channel arguments, and the returned mapping is added to the
            // bound list.
            mChannelMappings.Add(mChannelMappingService.AddNewChannelMapping(mOfflineConfigDataModel, ConfiguredChannels.First().Key,
                MinSourceChannel, MinSourceChannel));
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        public ICommand LetUserImportMappingsCommand
        {
            get
            {
                return mLetUserImportMappingsCommand ?? (mLetUserImportMappingsCommand =
                    new RelayCommand(parameter => LetUserImportMappings(),
                        CanLetUserImportMappings));
            }
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        private bool CanLetUserImportMappings(object parameter)
        {
            return IsEditable;
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        public void LetUserImportMappings()
        {
            string filePath = mChannelMappingFileChooserService.LetUserChooseChannelMappingFileToImport();
            // A null path skips the import and leaves the current mappings untouched.
            if (filePath != null)
            {
                try
                {
                    // The file is read before anything is cleared, so an InvalidOperationException
                    // from Import keeps the existing mappings.
                    IEnumerable<IChannelMapping> importedMappings = mChannelMappingExportFormatService.Import(filePath);
                    // Import replaces rather than merges, so every current mapping is removed from
                    // the model and the list first.
                    RemoveAllMappings();

                    foreach (IChannelMapping mapping in importedMappings)
                    {
                        // Entries that fail CanAddMapping, such as null ones, are skipped instead
                        // of stopping the import.
                        if (CanAddMapping(mapping))
                        {
                            AddMapping(mapping);
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    // Only InvalidOperationException is caught and shown as a warning; other
                    // exceptions propagate.
                    mMessageService.ShowMessage(Messages.ChannelMappingsCouldNotBeImported, MessageIntention.Warning);
                }
            }
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        public ICommand LetUserExportMappingsCommand
        {
            get
            {
                return mLetUserExportMappingsCommand ?? (mLetUserExportMappingsCommand =
                    new RelayCommand(parameter => LetUserExportMappings(),
                        CanLetUserExportMappings));
            }
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        private bool CanLetUserExportMappings(object parameter)
        {
            // Unlike the other commands, this ignores IsEditable, so export stays available
            // whenever there is at least one mapping.
            return mChannelMappings.Any();
        }

        /// <see cref="IChannelMappingConfigViewModel"/>
        public void LetUserExportMappings()
        {
            string filePath = mChannelMappingFileChooserService.LetUserChooseChannelMappingFileToExport();
            if (filePath != null)
            {
                try
                {
                    // The bound list is exported because every edit above keeps it matching the
                    // data model.
                    mChannelMappingExportFormatService.Export(mChannelMappings, filePath);
                }
                catch (InvalidOperationException)
                {
                    mMessageService.ShowMessage(Messages.ChannelMappingscouldNotBeExported, MessageIntention.Warning);
                }
            }
        }

        //
        // Methods.
        //

        private void InitializeWithModel()
        {
            // ToList copies the model's mappings so the bound list owns its own collection;
            // reading AddNewMappingCommand and RemoveMappingCommand here creates those commands
            // and hands them to the list.
            ChannelMappings = new MvvmBindingList<IChannelMapping>(mOfflineConfigDataModel.ChannelMappings.ToList(),
                AddNewMappingCommand, RemoveMappingCommand);

            // The counts are read once here, so later changes to them are not seen by this
            // view-model.
            ConfiguredChannels = GetConfiguredChannels();
        }

        private Dictionary<BusType, int> GetConfiguredChannels()
        {
            var allConfiguredChannels = mChannelMappingService.GetConfiguredChannels();

            // Filter all 0 counts; we dont want to get an index for that in the combobox.
            var filteredConfiguredChannels = new Dictionary<BusType, int>();
            foreach (var configuredChannel in allConfiguredChannels)
            {
                // Only positive counts are kept: a bus type with count 2 stays and one with count
                // 0 is dropped.
                if (configuredChannel.Value > 0)
                {
                    filteredConfiguredChannels.Add(configuredChannel.Key, configuredChannel.Value);
                }
            }

            return filteredConfiguredChannels;
        }

        private bool IsSpecifiedProperty(string propertyName, System.Linq.Expressions.Expression<Func<object>> propertyExpression)
        {
            // The requested name is compared with the name that GeneralUtil.GetMemberName returns
            // for the expression.
            return string.Equals(propertyName, GeneralUtil.GetMemberName(propertyExpression));
        }

        private bool AreChannelMappingsValid(IEnumerable<IChannelMapping> channelMappings)
        {
            // The sequence is materialized once, or reused if it is already a list, so the two
            // checks below do not enumerate it twice.
            var channelMappingsList = channelMappings as IList<IChannelMapping> ?? channelMappings.ToList();

            // An empty list is valid, because both checks find nothing in it.
            return !ContainsOutOfRangeSourceChannels(channelMappingsList)
                   && !ContainsDuplicateMappings(channelMappingsList);
        }

        private bool ContainsOutOfRangeSourceChannels(IEnumerable<IChannelMapping> channelMappings)
        {
            // This is true if any source channel is below 1 or above 255, for example 0 or 256.
            return channelMappings.Any(mapping => mapping.SourceChannel < MinSourceChannel || mapping.SourceChannel > MaxSourceChannel);
        }

        private bool ContainsDuplicateMappings(IEnumerable<IChannelMapping> channelMappings)
        {
            // Tuple compares by value, so two mappings with the same bus type and source channel 3
            // fall into one group, and Skip(1).Any() is true for any group of two or more.
            return channelMappings.GroupBy(mapping => new Tuple<BusType, int>(mapping.BusType, mapping.SourceChannel))
                                  .Any(group => group.Skip(1).Any());
        }

        //
        // IDataErrorInfo.
        //

        /// <see cref="IDataErrorInfo"/>
        public string Error
        {
            // An empty name makes the indexer validate the whole mapping list.
            get { return this[string.Empty]; }
        }

        /// <see cref="IDataErrorInfo"/>
        public string this[string propertyName]
        {
            get
            {
                bool noProperty = string.IsNullOrEmpty(propertyName);
                // Validation runs only for ChannelMappings or for no property name; any other name
                // gets an empty string.
                if (noProperty || IsSpecifiedProperty(propertyName, () => ChannelMappings))
                {
                    if (!AreChannelMappingsValid(mChannelMappings))
                    {
                        return Messages.ErrorsInChannelMappings;
                    }
                }

                // Under IDataErrorInfo, an empty string means no error.
                return string.Empty;
            }
        }
    }
}
