/*
 * Drives the offline mode window. It keeps one flat list of rows for the data model's offline
 * sources, in which a group row sits before the file rows of a split measurement. Commands add
 * files, folders or dropped paths, remove rows or replace everything. Each path goes through the
 * config service to change the model, then creates or drops rows and registers them with the
 * metadata gatherer and the file watcher. Metadata arriving for a row triggers grouping, and
 * watcher events make the gatherer read the metadata again. The status bar properties are computed
 * from the model and re-announced through NotifySettingsChanged whenever the model or the rows
 * change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Data;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using Vector.WinFormsMvvm;
using ICommand = Vector.WinFormsMvvm.ICommand;

namespace JaldaNex.OfflineMode.GUI.ViewModels
{
    /// <summary>
    /// The view model of the offline mode window: the list of the offline sources (files of one
    /// split measurement under a group row), the commands that add, replace and remove sources,
    /// and the digest of the settings shown in the status bar.
    /// </summary>
    internal class FrontEndViewModel : ViewModelBase, IFrontEndViewModel
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FrontEndViewModel"/> class.
        /// </summary>
        /// <param name="dataModel">The data model whose sources are shown.</param>
        /// <param name="viewState">The stored state of the window.</param>
        /// <param name="serviceContext">The services the view model works with.</param>
        public FrontEndViewModel(IOfflineConfigDataModel dataModel, IFrontEndViewState viewState, IFrontEndServiceContext serviceContext)
        {
            if (dataModel == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => dataModel));
            }

            if (viewState == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => viewState));
            }

            if (serviceContext == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => serviceContext));
            }

            mDataModel = dataModel;
            mViewState = viewState;
            mServices = serviceContext;
            // The exposed list is built over mRows; every row change in this class goes through
            // mRows.
            mOfflineSources = new SynchronizedBindingList<IOfflineSourceViewModel>(mRows);

            var notifyingModel = mDataModel as INotifyPropertyChanged;
            if (notifyingModel != null)
            {
                // Any model property change re-announces all four status bar properties, because
                // each of them is computed from the model.
                notifyingModel.PropertyChanged += (sender, e) => NotifySettingsChanged();
            }

            if (mServices.WatcherService != null)
            {
                mServices.WatcherService.UpdateSuggested += WatcherService_UpdateSuggested;
            }

            if (mServices.MetadataGathererService != null)
            {
                // A failed metadata read only marks the row invalid; the row stays in the list.
                mServices.MetadataGathererService.MetadataGatheringFailed += (sender, e) =>
                {
                    if (e.Item != null)
                    {
                        e.Item.IsInvalid = true;
                    }
                };
            }

            // Rows for sources already in the model are created at construction, so the window
            // starts out showing the current configuration.
            AddViewModelsForSources(mDataModel.RootGroup.OfflineSources.ToList());
        }

        #endregion

        #region IFrontEndViewModel

        /// <summary>
        /// Adds the files (an enumeration of file names) as sources.
        /// </summary>
        public ICommand AddOfflineSourcesCommand
        {
            get
            {
                // Each command is created on first access and cached, so the view always binds to
                // the same instance. CanExecute requires editing to be allowed and a non-empty
                // sequence of file names.
                return mAddOfflineSourcesCommand ?? (mAddOfflineSourcesCommand = new RelayCommand(
                    parameter => AddFiles((IEnumerable<string>)parameter),
                    parameter => IsEditable && parameter is IEnumerable<string> && ((IEnumerable<string>)parameter).Any()));
            }
        }

        /// <summary>
        /// Adds the sources the folder (a path) holds; the user selects them when they are of several kinds.
        /// </summary>
        public ICommand AddOfflineSourceFolderCommand
        {
            get
            {
                // Execution requires a path to a directory that exists when CanExecute is checked.
                return mAddOfflineSourceFolderCommand ?? (mAddOfflineSourceFolderCommand = new RelayCommand(
                    parameter => AddFolder((string)parameter),
                    parameter => IsEditable && parameter is string && Directory.Exists((string)parameter)));
            }
        }

        /// <summary>
        /// Adds the dropped files and folders (file names).
        /// </summary>
        public ICommand AddOfflineSourcesViaDropCommand
        {
            get
            {
                return mAddOfflineSourcesViaDropCommand ?? (mAddOfflineSourcesViaDropCommand = new RelayCommand(
                    parameter => AddDroppedPaths((IEnumerable<string>)parameter),
                    CanDropPaths));
            }
        }

        /// <summary>
        /// Removes the sources of the view models (an enumeration; a group row stands for its files).
        /// </summary>
        public ICommand RemoveOfflineSourcesCommand
        {
            get
            {
                return mRemoveOfflineSourcesCommand ?? (mRemoveOfflineSourcesCommand = new RelayCommand(
                    parameter => RemoveViewModels((IEnumerable<IOfflineSourceViewModel>)parameter),
                    parameter => IsEditable && parameter is IEnumerable<IOfflineSourceViewModel> && ((IEnumerable<IOfflineSourceViewModel>)parameter).Any()));
            }
        }

        /// <summary>
        /// Replaces all sources by the dropped files and folders (file names).
        /// </summary>
        public ICommand ReplaceAllOfflineSourcesCommand
        {
            get
            {
                return mReplaceAllOfflineSourcesCommand ?? (mReplaceAllOfflineSourcesCommand = new RelayCommand(
                    parameter =>
                    {
                        // Everything is removed first, so dropped files that were already sources
                        // are added again instead of being skipped as duplicates.
                        RemoveAll();
                        AddDroppedPaths((IEnumerable<string>)parameter);
                    },
                    CanDropPaths));
            }
        }

        public ICommand LetUserChooseOfflineSourcesCommand
        {
            get
            {
                return mLetUserChooseOfflineSourcesCommand ?? (mLetUserChooseOfflineSourcesCommand = new RelayCommand(
                    parameter =>
                    {
                        // A null result from the chooser is treated as no selection, and nothing
                        // happens.
                        List<string> files = (mServices.OfflineSourceFileChooserService.LetUserChooseOfflineSourceFiles() ?? new string[0]).ToList();
                        if (files.Any())
                        {
                            AddFiles(files);
                        }
                    },
                    parameter => IsEditable));
            }
        }

        public ICommand LetUserChooseDirectoryCommand
        {
            get
            {
                return mLetUserChooseDirectoryCommand ?? (mLetUserChooseDirectoryCommand = new RelayCommand(
                    parameter =>
                    {
                        // A null or empty result means the user cancelled, and nothing is added.
                        string directory = mServices.OfflineSourceDirectoryChooserService.LetUserChooseDirectory();
                        if (!string.IsNullOrEmpty(directory))
                        {
                            AddFolder(directory);
                        }
                    },
                    parameter => IsEditable));
            }
        }

        public ICommand LetUserConfigureOfflineModeCommand
        {
            get
            {
                return mLetUserConfigureOfflineModeCommand ?? (mLetUserConfigureOfflineModeCommand = new RelayCommand(
                    parameter =>
                    {
                        mServices.ConfigDialogService.LetUserConfigureOfflineMode();
                        // The dialog may have changed the model's settings, so the status bar
                        // properties are re-announced afterwards.
                        NotifySettingsChanged();
                    },
                    parameter => true));
            }
        }

        public ICommand LetUserReplaceAllOfflineSourcesCommand
        {
            get
            {
                return mLetUserReplaceAllOfflineSourcesCommand ?? (mLetUserReplaceAllOfflineSourcesCommand = new RelayCommand(
                    parameter =>
                    {
                        List<string> files = (mServices.OfflineSourceFileChooserService.LetUserChooseOfflineSourceFiles() ?? new string[0]).ToList();
                        if (files.Any())
                        {
                            // Sources are only removed once the user has actually chosen files, so
                            // cancelling the chooser keeps the current list.
                            RemoveAll();
                            AddFiles(files);
                        }
                    },
                    parameter => IsEditable));
            }
        }

        public ICommand ShowOnlineHelpCommand
        {
            get
            {
                return mShowOnlineHelpCommand ?? (mShowOnlineHelpCommand = new RelayCommand(
                    parameter => mServices.OnlineHelpService.ShowHelpTopic((uint)HelpTopicId.OfflineModeWindow),
                    parameter => true));
            }
        }

        /// <summary>
        /// Opens the folder of the source of the view model (a file is marked, a folder opened).
        /// </summary>
        public ICommand OpenContainingFolderCommand
        {
            get
            {
                // Disabled for group rows and for rows without a file name, since only a file or
                // folder path can be opened.
                return mOpenContainingFolderCommand ?? (mOpenContainingFolderCommand = new RelayCommand(
                    parameter => OpenContainingFolder((IOfflineSourceViewModel)parameter),
                    parameter => parameter is IOfflineSourceViewModel && !(parameter is IOfflineSourceGroupViewModel)
                                 && !string.IsNullOrEmpty(((IOfflineSourceViewModel)parameter).FileName)));
            }
        }

        /// <summary>
        /// All rows: group rows, the files under them and the files without a group.
        /// </summary>
        public IEnumerable<IOfflineSourceViewModel> OfflineSources
        {
            get { return mOfflineSources; }
        }

        public IList<IColumnState> ColumnStates
        {
            get { return mViewState.ColumnStates; }
        }

        public int ExtensibleMetadataHeight
        {
            get { return mViewState.ExtensibleMetadataHeight; }
            set
            {
                // The value is stored in the view state, so it survives with that state.
                mViewState.ExtensibleMetadataHeight = value;
                NotifyPropertyChanged(() => ExtensibleMetadataHeight);
            }
        }

        public bool IsExtensibleMetadataExpanded
        {
            get { return mViewState.IsExtensibleMetadataExpanded; }
            set
            {
                mViewState.IsExtensibleMetadataExpanded = value;
                NotifyPropertyChanged(() => IsExtensibleMetadataExpanded);
            }
        }

        /// <summary>
        /// Set when the rows changed so that the view checks them again.
        /// </summary>
        public bool IsValidationRequired
        {
            get { return mIsValidationRequired; }
            set
            {
                // The setter raises a change notification even when the value is unchanged, so
                // setting true again still makes the view re-check.
                mIsValidationRequired = value;
                NotifyPropertyChanged(() => IsValidationRequired);
            }
        }

        public bool HasChannelMappingsActive
        {
            // A null mappings collection counts as no active mapping.
            get { return mDataModel.ChannelMappings != null && mDataModel.ChannelMappings.Any(); }
        }

        public bool HasBreakPointsActive
        {
            // Break points count as active when the break condition is on or the offset mode is
            // anything but NoBreak.
            get { return mDataModel.BreakOnCondition || mDataModel.BreakpointOffsetMode != BreakpointHandlingMode.NoBreak; }
        }

        /// <summary>
        /// The time range replayed, or empty when the entire range is replayed.
        /// </summary>
        public string IntervalDigest
        {
            get
            {
                ISingleTimeRangeSelection range = mDataModel.TimeRange;
                if (mDataModel.TimeRangeMode == TimeRangeMode.EntireRange || range == null)
                {
                    return string.Empty;
                }

                // A start later than the end yields the invalid-range text instead of an interval.
                if (range.Start != null && range.End != null && range.Start.Time > range.End.Time)
                {
                    return Texts.InvalidTimeRangeString;
                }

                // A missing bound falls back to the measurement start or end text. For example,
                // with no start and a relative end of 50,000,000 ticks, the result is the interval
                // text, the start text, " - " and "00:00:05".
                string start = range.Start != null ? FormatTime(range.Start) : Texts.MeasurementStartString;
                string end = range.End != null ? FormatTime(range.End) : Texts.MeasurementEndString;
                return string.Format(CultureInfo.CurrentCulture, "{0} {1} - {2}", Texts.IntervalString, start, end);
            }
        }

        public OfflineSourceMergeMode MergeMode
        {
            get { return mDataModel.OfflineSourceMergeMode; }
        }

        public IEnumerable<IOfflineTarget> AvailableTargets
        {
            get
            {
                // With no target manager, or no target list, an empty sequence is returned rather
                // than null.
                return mServices.OfflineTargetManager != null && mServices.OfflineTargetManager.AvailableTargets != null
                    ? mServices.OfflineTargetManager.AvailableTargets
                    : Enumerable.Empty<IOfflineTarget>();
            }
        }

        /// <summary>
        /// False while a measurement runs: then no source can be added or removed.
        /// </summary>
        public bool IsEditable
        {
            get { return mIsEditable; }
            set
            {
                mIsEditable = value;
                NotifyPropertyChanged(() => IsEditable);
                // Forces CanExecute to be re-evaluated, because every add, remove and choose
                // command checks IsEditable.
                CommandManager.SuggestRequery();
            }
        }

        #endregion

        #region Adding and removing

        private void AddFiles(IEnumerable<string> fileNames)
        {
            var sources = new List<IOfflineSource>();
            // Skips null or empty names and names already in the model, compared
            // case-insensitively. Each remaining name gets a handler-created source with a new
            // GUID string as its second argument, and the handler's null results are dropped.
            foreach (string fileName in fileNames.Where(name => !string.IsNullOrEmpty(name)))
            {
                if (ContainsSource(fileName))
                {
                    continue;
                }

                IOfflineSource source = mServices.FileBasedOfflineSourceHandler.CreateOfflineSource(fileName, Guid.NewGuid().ToString());
                if (source != null)
                {
                    sources.Add(source);
                }
            }

            AddSources(sources);
        }

        private void AddFolder(string directory)
        {
            // A null result from the parser counts as an empty folder. Sources whose full name is
            // already in the model are filtered out before the user is asked.
            List<IOfflineSource> found = (mServices.FolderParserService.GetOfflineSourcesFromDirectory(directory) ?? Enumerable.Empty<IOfflineSource>())
                .Where(source => !ContainsSource(source.FullName))
                .ToList();
            // When nothing new was found, the selection dialog is never shown.
            if (!found.Any())
            {
                return;
            }

            IEnumerable<IOfflineSource> selected = mServices.OfflineSourceSelectionService.LetUserSelectOfflineSources(found);
            // A null selection, such as from a cancelled dialog, adds nothing.
            AddSources((selected ?? Enumerable.Empty<IOfflineSource>()).ToList());
        }

        private void AddDroppedPaths(IEnumerable<string> paths)
        {
            // The paths are materialized because they are enumerated twice. Existing files are
            // added as one batch, and then each existing directory goes through AddFolder, which
            // may ask the user once per folder.
            List<string> pathList = paths.ToList();
            AddFiles(pathList.Where(File.Exists));
            foreach (string directory in pathList.Where(Directory.Exists))
            {
                AddFolder(directory);
            }
        }

        private bool CanDropPaths(object parameter)
        {
            var paths = parameter as IEnumerable<string>;
            // Enabled when at least one dropped path exists as a file or directory; paths that
            // don't exist are ignored when adding.
            return IsEditable && paths != null && paths.Any(path => File.Exists(path) || Directory.Exists(path));
        }

        private void AddSources(IList<IOfflineSource> sources)
        {
            if (!sources.Any())
            {
                return;
            }

            // The config service puts the sources into the model first. Rows are then made only
            // for sources that actually ended up in the root group, so sources the service did not
            // take get no row.
            mServices.OfflineSourceConfigService.AddOfflineSources(mDataModel.RootGroup, sources);
            AddViewModelsForSources(sources.Where(source => mDataModel.RootGroup.OfflineSources.Contains(source)).ToList());
            // The model's time bounds are updated after the change, and the new settings are then
            // announced.
            mDataModel.UpdateEarliestMeasurementTimeAndUpdateTimeRangeIfAppropriate();
            NotifySettingsChanged();
        }

        private void AddViewModelsForSources(IList<IOfflineSource> sources)
        {
            foreach (IOfflineSource source in sources)
            {
                IOfflineSourceViewModel viewModel = mServices.OfflineSourceViewModelFactory.CreateOfflineSourceViewModel(source);
                // Sources for which the factory returns no view model get no row.
                if (viewModel == null)
                {
                    continue;
                }

                // The subscription lets metadata arrival trigger grouping; RemoveViewModels drops
                // it again.
                viewModel.PropertyChanged += ViewModel_PropertyChanged;
                mRows.Add(viewModel);
                if (mServices.MetadataGathererService != null)
                {
                    mServices.MetadataGathererService.AddItem(viewModel);
                }
            }

            if (mServices.WatcherService != null)
            {
                // The watcher is given the whole list passed in.
                mServices.WatcherService.AddOfflineSources(sources);
            }

            IsValidationRequired = true;
        }

        private void RemoveViewModels(IEnumerable<IOfflineSourceViewModel> viewModels)
        {
            // Group rows are replaced by their children, and Distinct makes a file that was
            // selected together with its own group be handled once.
            List<IOfflineSourceViewModel> files = viewModels
                .SelectMany(viewModel => viewModel is IOfflineSourceGroupViewModel
                    ? ((IOfflineSourceGroupViewModel)viewModel).Children
                    : new[] { viewModel })
                .Distinct()
                .ToList();

            foreach (IOfflineSourceViewModel file in files)
            {
                // The handler is detached first, so later events from a removed row cannot regroup
                // it.
                file.PropertyChanged -= ViewModel_PropertyChanged;
                var group = file.ParentId as IOfflineSourceGroupViewModel;
                if (group != null)
                {
                    group.Remove(file);
                    // A group row is removed as soon as its last child leaves.
                    if (!group.Children.Any())
                    {
                        mRows.Remove((IOfflineSourceViewModel)group);
                    }
                }

                mRows.Remove(file);
            }

            List<IOfflineSource> sources = files.Select(file => file.Model).ToList();
            if (mServices.MetadataGathererService != null)
            {
                mServices.MetadataGathererService.RemoveItems(files);
            }

            if (mServices.WatcherService != null)
            {
                mServices.WatcherService.RemoveOfflineSources(sources);
            }

            // Rows, gatherer and watcher are cleared before the model changes, then the time
            // bounds are recomputed and the settings re-announced.
            mServices.OfflineSourceConfigService.RemoveOfflineSources(mDataModel.RootGroup, sources);
            mDataModel.UpdateEarliestMeasurementTimeAndUpdateTimeRangeIfAppropriate();
            IsValidationRequired = true;
            NotifySettingsChanged();
        }

        private void RemoveAll()
        {
            // Only file rows are passed; every group row disappears once its last child has been
            // removed.
            RemoveViewModels(mRows.Where(row => !(row is IOfflineSourceGroupViewModel)).ToList());
        }

        private bool ContainsSource(string fullName)
        {
            // Ordinal and case-insensitive, so two names that differ only in letter case count as
            // the same source.
            return mDataModel.RootGroup.OfflineSources.Any(source => string.Equals(source.FullName, fullName, StringComparison.OrdinalIgnoreCase));
        }

        private void OpenContainingFolder(IOfflineSourceViewModel viewModel)
        {
            // An existing file is marked in its folder, and an existing directory is opened as is.
            // Otherwise the parent directory of the path is opened, so a file that has vanished
            // still leads to where it was.
            if (File.Exists(viewModel.FileName))
            {
                mServices.WindowsExplorerService.OpenDirectoryAndMarkFile(viewModel.FileName);
            }
            else
            {
                mServices.WindowsExplorerService.OpenDirectory(Directory.Exists(viewModel.FileName) ? viewModel.FileName : Path.GetDirectoryName(viewModel.FileName));
            }
        }

        #endregion

        #region Groups, metadata and watching

        /// <summary>
        /// Once the metadata tells that a file belongs to a split measurement, the file is put
        /// under the group row of that measurement (made when a second file of it is shown).
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var viewModel = (IOfflineSourceViewModel)sender;
            // A null or empty property name means that all properties changed, so it is handled
            // like a Metadata change; any other property is ignored.
            if (!string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != "Metadata")
            {
                return;
            }

            IsValidationRequired = true;
            NotifySettingsChanged();
            string groupId = viewModel.GroupId;
            // Rows without a group id, rows already under a group, and events raised while
            // grouping is in progress stop here. The guard keeps events raised by group.Add or the
            // factory from starting a nested regroup.
            if (string.IsNullOrEmpty(groupId) || viewModel.ParentId != null || mGrouping)
            {
                return;
            }

            mGrouping = true;
            try
            {
                // An existing group is found through the group id of its children. The new row
                // joins it, and ResetItem tells the bound view that the row changed.
                IOfflineSourceGroupViewModel group = mRows.OfType<IOfflineSourceGroupViewModel>()
                    .FirstOrDefault(item => item.Children.Any(child => child.GroupId == groupId));
                if (group != null)
                {
                    group.Add(viewModel);
                    mRows.ResetItem(mRows.IndexOf(viewModel));
                    return;
                }

                List<IOfflineSourceViewModel> members = mRows
                    .Where(row => !(row is IOfflineSourceGroupViewModel) && row.ParentId == null && row.GroupId == groupId)
                    .ToList();
                // A group row is made only once two ungrouped file rows share the id. For example,
                // when the metadata of A arrives first, A stays alone; when B's arrives, both A
                // and B become members.
                if (members.Count < 2)
                {
                    return;
                }

                group = mServices.OfflineSourceGroupViewModelFactory.CreateOfflineSourceGroupViewModel(members);
                // The group row is inserted at the position of the first member, so it appears
                // just above its files; each member row is then reset so the view redraws it.
                mRows.Insert(mRows.IndexOf(members[0]), (IOfflineSourceViewModel)group);
                foreach (IOfflineSourceViewModel member in members)
                {
                    mRows.ResetItem(mRows.IndexOf(member));
                }
            }
            finally
            {
                mGrouping = false;
            }
        }

        /// <summary>
        /// A watched file changed on disk: its metadata is read again.
        /// </summary>
        private void WatcherService_UpdateSuggested(object sender, WatcherEventArgs e)
        {
            foreach (Tuple<IOfflineSource, ChangeType> change in e.Changes)
            {
                // Rows are matched to changes by the reference of their source object.
                IOfflineSourceViewModel viewModel = mRows.FirstOrDefault(row => ReferenceEquals(row.Model, change.Item1));
                if (viewModel == null || mServices.MetadataGathererService == null)
                {
                    continue;
                }

                // The row is taken out of the gatherer and, unless the file was deleted or became
                // invalid, added back, which makes the gatherer read its metadata again.
                mServices.MetadataGathererService.RemoveItems(new[] { viewModel });
                viewModel.IsInvalid = change.Item2 == ChangeType.Deleted || change.Item2 == ChangeType.Invalid;
                if (!viewModel.IsInvalid)
                {
                    mServices.MetadataGathererService.AddItem(viewModel);
                }
            }

            IsValidationRequired = true;
        }

        private void NotifySettingsChanged()
        {
            // All four properties are derived from the model, so each is re-announced together
            // with the others.
            NotifyPropertyChanged(() => HasChannelMappingsActive);
            NotifyPropertyChanged(() => HasBreakPointsActive);
            NotifyPropertyChanged(() => IntervalDigest);
            NotifyPropertyChanged(() => MergeMode);
        }

        private static string FormatTime(ITimeObject time)
        {
            // Wall clock times are ticks of a date shown in the culture's general format; other
            // modes are offsets shown as a time span, for example 50,000,000 ticks as "00:00:05".
            return time.Mode == TimeMode.WallClockTime
                ? new DateTime(time.Time).ToString("G", CultureInfo.CurrentCulture)
                : TimeSpan.FromTicks(time.Time).ToString();
        }

        #endregion

        #region Fields

        private readonly IOfflineConfigDataModel mDataModel;
        private readonly IFrontEndViewState mViewState;
        private readonly IFrontEndServiceContext mServices;
        /// <summary>
        /// All rows in display order, with group rows and file rows mixed.
        /// </summary>
        private readonly BindingList<IOfflineSourceViewModel> mRows = new BindingList<IOfflineSourceViewModel>();
        private readonly SynchronizedBindingList<IOfflineSourceViewModel> mOfflineSources;
        /// <summary>
        /// Editing is allowed from construction until the setter turns it off.
        /// </summary>
        private bool mIsEditable = true;
        private bool mIsValidationRequired;
        /// <summary>
        /// Set only while ViewModel_PropertyChanged is grouping, to stop nested grouping.
        /// </summary>
        private bool mGrouping;
        private ICommand mAddOfflineSourcesCommand;
        private ICommand mAddOfflineSourceFolderCommand;
        private ICommand mAddOfflineSourcesViaDropCommand;
        private ICommand mRemoveOfflineSourcesCommand;
        private ICommand mReplaceAllOfflineSourcesCommand;
        private ICommand mLetUserChooseOfflineSourcesCommand;
        private ICommand mLetUserChooseDirectoryCommand;
        private ICommand mLetUserConfigureOfflineModeCommand;
        private ICommand mLetUserReplaceAllOfflineSourcesCommand;
        private ICommand mShowOnlineHelpCommand;
        private ICommand mOpenContainingFolderCommand;

        #endregion
    }
}
