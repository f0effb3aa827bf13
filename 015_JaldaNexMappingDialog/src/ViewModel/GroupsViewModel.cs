// ReSharper disable once CheckNamespace
namespace JaldaNex.MappingDialog.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Vector.ValidationFramework;
    using JaldaNex.MappingDialog.Helpers;
    using JaldaNex.MappingDialog.ImEx;
    using JaldaNex.MappingDialog.Interfaces;
    using JaldaNex.MappingDialog.DataModel;
    using JaldaNex.MappingDialog.Properties;
    using Vector.WinFormsMvvm;

    /// <summary>
    /// ViewModel class for boundaries tab.
    /// </summary>
    public class GroupsViewModel : ViewModelBase
    {
        #region Members

        /// <summary>
        /// Model object of the mapping dialog.
        /// </summary>
        private IMainModel mMainModel;

        /// <summary>
        /// Dialog service class to use for showing dialogs.
        /// </summary>
        private IDialogService mDialogService;

        /// <summary>
        /// indicates, if a measurement is ongoing.
        /// </summary>
        private bool mMeasurementIsRunning;

        /// <summary>
        /// indicates, if CANoe PEX is running/configured, PEX detection is not 100% safe.
        /// </summary>
        private bool mIsCANoePEX;

        /// <summary>
        /// The validation service.
        /// </summary>
        private IValidationService mValidationService;

        /// <summary>
        /// The model used to list the rt groups.
        /// </summary>
        private BindingList<BaseGroupViewModel> mTreeListViewModelList = new BindingList<BaseGroupViewModel>();

        /// <summary>
        /// The rt group factory.
        /// </summary>
        private IRtGroupFactory mRtGroupFactory;
        /// <summary>
        /// The rt group manager.
        /// </summary>
        private IRtGroupManager mRtGroupManager;
        /// <summary>
        /// The logical group manager.
        /// </summary>
        private ILogicalGroupManager mLogicalGroupManager;

        /// <summary>
        /// Func to create LogicalGroupViewModel with correct value.
        /// </summary>
        private Func<ILogicalGroupModel, BaseGroupViewModel, LogicalGroupViewModel> mLogicalGroupViewModelCreator;

        /// <summary>
        /// Occurs when the validation service has validated the data.
        /// </summary>
        public event ValidatedEventHandler Validated;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupsViewModel"/> class.
        /// </summary>
        /// <param name="withRtGroups">indicator if rt groups are supported</param>
        /// <param name="rtGroupFactory">The rt group factory.</param>
        /// <param name="rtGroupManager">The rt group manager.</param>
        /// <param name="logicalGroupManager">The logical group manager.</param>
        /// <param name="mainModel">The main model.</param>
        /// <param name="dialogService">The dialog service.</param>
        /// <param name="measurementIsRunning">Indicates, if a measurement is ongoing.</param>
        /// <param name="isCANoePEX">Indicates, if CANoe PEX is running/configured.</param>
        /// <param name="validationService">The validation service.</param>
        /// <param name="logicalGroupViewModelCreator">The method to create suitable LogicalGroupViewModel.</param>
        public GroupsViewModel(bool withRtGroups, IRtGroupFactory rtGroupFactory, IRtGroupManager rtGroupManager, ILogicalGroupManager logicalGroupManager, IMainModel mainModel, IDialogService dialogService, bool measurementIsRunning, bool isCANoePEX, IValidationService validationService, Func<ILogicalGroupModel, BaseGroupViewModel, LogicalGroupViewModel> logicalGroupViewModelCreator)
        {
            mRtGroupFactory = rtGroupFactory;
            mRtGroupManager = rtGroupManager;
            mLogicalGroupManager = logicalGroupManager;
            mMainModel = mainModel;
            mDialogService = dialogService;
            mMeasurementIsRunning = measurementIsRunning;
            mIsCANoePEX = isCANoePEX;
            mValidationService = validationService;
            // Validation results are forwarded through this view model's own Validated event.
            mValidationService.Validated += new ValidatedEventHandler(mValidationService_Validated);
            mLogicalGroupViewModelCreator = logicalGroupViewModelCreator;
            mWithRtGroups = withRtGroups;

            FillTreeListViewModel();

            // Initial focus goes to the first logical group, not an rt group row. When the first
            // row is an rt group, the first row whose ParentID is that group is chosen; this is
            // null if the group has no logical groups.
            if (mTreeListViewModelList.Count > 0)
            {
                if (mTreeListViewModelList[0] is RtGroupViewModel)
                {
                    RtGroupViewModel firstRtView = mTreeListViewModelList[0] as RtGroupViewModel;
                    CurrentFocusedGroup = mTreeListViewModelList.FirstOrDefault(x => x.ParentID == firstRtView);
                }
                else
                {
                    CurrentFocusedGroup = mTreeListViewModelList[0];
                }
            }

            // add handler
            mMainModel.Groups.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Groups_CollectionChanged);
        }

        /// <summary>
        /// Handles the Validated event of MValidationService.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void mValidationService_Validated(object sender, ValidatedEventArgs e)
        {
            if (this.Validated != null)
            {
                this.Validated(this, e);
            }
        }

        #region EventHandler

        /// <summary>
        /// Event handler if any model-data within the main-model changes through the collectioneditor UI.
        /// Synchronizing the data to the TreeListViewModelList.
        /// </summary>
        /// <param name="sender">The notify collection changed event sender as object.</param>
        /// <param name="e">The notify collection changed event arguments.</param>
        private void Groups_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are mirrored into the tree list. Replace, Move and Reset are not
            // handled here.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (var newItem in e.NewItems)
                    {
                        // Items that are not RtGroupModel become null after the cast, and the
                        // insert method ignores null.
                        InsertRtGroupToViewModel(newItem as RtGroupModel);
                    }

                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (var oldItem in e.OldItems)
                    {
                        RemoveRtGroupFromViewModel(oldItem as RtGroupModel);
                    }

                    break;
            }
        }

            /// <summary>
            /// Event handler for logical group changes.
            /// </summary>
            /// <param name="sender">The notify collection changed event sender as object.</param>
            /// <param name="e">The notify collection changed event arguments.</param>
            private void LogicalGroupModelList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                switch (e.Action)
                {
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                        foreach (var newItem in e.NewItems)
                        {
                            // Each added logical group is placed using the event's starting index.
                            // This index is the group's position inside its rt group's list.
                            InsertLogicalGroupToViewModel(newItem as LogicalGroupModel, e.NewStartingIndex);
                        }

                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                        foreach (var oldItem in e.OldItems)
                        {
                            RemoveLogicalGroupFromViewModel(oldItem as LogicalGroupModel);
                        }

                        break;
                }
            }
            #endregion

        #region Properties
        /// <summary>
        /// Gets the GUI validator.
        /// </summary>
        internal GUIValidator GUIValidator
        {
            get
            {
                if (mValidationService == null)
                {
                    return null;
                }

                return mValidationService.GUITreeValidator;
            }
        }

        /// <summary>
        /// Gets or sets the list of rt groups.
        /// </summary>
        public BindingList<BaseGroupViewModel> TreeListViewModelList
        {
            get
            {
                return mTreeListViewModelList;
            }

            set
            {
                mTreeListViewModelList = value;
                this.NotifyPropertyChanged(() => this.TreeListViewModelList);
            }
        }

        private LogicalGroupViewModel mCurrentLogicalGroup;

        /// <summary>
        /// Gets or sets the selected logical group to show in the detail views.
        /// </summary>
        public LogicalGroupViewModel CurrentLogicalGroup
        {
            get
            {
                return mCurrentLogicalGroup;
            }

            set
            {
                if (mCurrentLogicalGroup == value)
                {
                    return;
                }

                mCurrentLogicalGroup = value;
                this.NotifyPropertyChanged(() => this.CurrentLogicalGroup);
            }
        }

        private BaseGroupViewModel mCurrentFocusedGroup;

        /// <summary>
        /// Gets or sets the selected group in group tree.
        /// </summary>
        public BaseGroupViewModel CurrentFocusedGroup
        {
            get
            {
                return mCurrentFocusedGroup;
            }

            set
            {
                if (mCurrentFocusedGroup == value)
                {
                    return;
                }

                mCurrentFocusedGroup = value;
                NotifyPropertyChanged(() => CurrentFocusedGroup);

                // will be null if no logical group is selected
                this.CurrentLogicalGroup = value as LogicalGroupViewModel;
            }
        }

        private bool mWithRtGroups = true;

        /// <summary>
        /// Gets or sets a value indicating whether rt groups are supported and visible.
        /// </summary>
        public bool WithRtGroups
        {
            get
            {
                return mWithRtGroups;
            }

            set
            {
                if (mWithRtGroups == value)
                {
                    return;
                }

                mWithRtGroups = value;
                NotifyPropertyChanged(() => WithRtGroups);
            }
        }

        private bool mIsFileDrag;

        /// <summary>
        /// Gets or sets a value indicating whether the drag command used a file drag.
        /// If this property is set to true then the treelistview should move the drag operation over to the control repsonsible for the FileDragCommand.
        /// </summary>
        public bool IsFileDrag
        {
            get
            {
                return mIsFileDrag;
            }

            set
            {
                if (mIsFileDrag == value)
                {
                    return;
                }

                mIsFileDrag = value;
                NotifyPropertyChanged(() => IsFileDrag);
            }
        }
        #endregion

        #region Remove

        private ICommand mRemoveGroupCommand;

        /// <summary>
        /// The command to remove the selected group from <see cref="TreeListViewModelList"/>.
        /// </summary>
        public ICommand RemoveGroupCommand
        {
            get
            {
                if (this.mRemoveGroupCommand == null)
                {
                    this.mRemoveGroupCommand = new RelayCommand(
                        parameter =>
                        {
                            RemoveGroup((BaseGroupViewModel)parameter);
                        },
                        this.CanRemoveGroup);
                }

                return this.mRemoveGroupCommand;
            }
        }

        private bool CanRemoveGroup(object parameter)
        {
            // While a measurement runs or PEX is configured, every editing command here is
            // disabled.
            if (mMeasurementIsRunning || mIsCANoePEX)
            {
                return false;
            }

            bool removePossible = true;
            // The default RtGroup can not be removed.
            var alteredData = parameter as BaseGroupViewModel;
            if (alteredData != null)
            {
                if (alteredData is RtGroupViewModel)
                {
                    var rtGroup = (alteredData as RtGroupViewModel).RtGroupModel;
                    // The default rt group must always remain.
                    removePossible = !rtGroup.IsDefaultRtGroup;
                }
                else if (alteredData is LogicalGroupViewModel)
                {
                    // A logical group can be removed only if its rt group still has at least one
                    // other logical group, so no rt group is left empty.
                    removePossible = (alteredData as LogicalGroupViewModel).LogicalGroupModel.ParentGroup.LogicalGroupModelList.Count > 1;
                }
            }

            return removePossible;
        }
        #endregion

        #region AddNewLogicalGroupToRtGroup
        private ICommand mAddNewLogicalGroupToRtGroupCommand;

        /// <summary>
        /// Gets the command to add a new logical group to a rt group.
        /// </summary>
        public ICommand AddNewLogicalGroupToRtGroupCommand
        {
            get
            {
                if (this.mAddNewLogicalGroupToRtGroupCommand == null)
                {
                    this.mAddNewLogicalGroupToRtGroupCommand = new RelayCommand(
                        parameter =>
                        {
                            AddNewLogicalGroupToRtGroup((BaseGroupViewModel)parameter);
                        },
                        this.CanAddNewLogicalGroupToRtGroup);
                }

                return this.mAddNewLogicalGroupToRtGroupCommand;
            }
        }

        private bool CanAddNewLogicalGroupToRtGroup(object parameter)
        {
            // the mIsCANoePEX check shall not be removed, otherwise the add button is visible in PEX config
            return !(mMeasurementIsRunning || mIsCANoePEX);
        }
        #endregion

        #region AddNewRtGroup
        private ICommand mAddNewRtGroupCommand;

        /// <summary>
        /// The command to add a new rt group to the measurement setup.
        /// </summary>
        public ICommand AddNewRtGroupCommand
        {
            get
            {
                if (this.mAddNewRtGroupCommand == null)
                {
                    this.mAddNewRtGroupCommand = new RelayCommand(
                        parameter =>
                        {
                            AddNewRtGroup(parameter, GetRtGroupName());
                        },
                        this.CanAddNewRtGroup);
                }

                return this.mAddNewRtGroupCommand;
            }
        }

        private bool CanAddNewRtGroup(object parameter)
        {
            if (mMeasurementIsRunning || mIsCANoePEX)
            {
                return false;
            }

            return mWithRtGroups;
        }

        #endregion

        #region MoveLogicalGroupsInternally
        private ICommand mMoveLogicalGroupsInternallyCommand;

        /// <summary>
        /// The command to move logical groups within the group tree.
        /// </summary>
        public ICommand MoveLogicalGroupsInternallyCommand
        {
            get
            {
                if (mMoveLogicalGroupsInternallyCommand == null)
                {
                    mMoveLogicalGroupsInternallyCommand = new RelayCommand(
                        parameter =>
                        {
                            MoveLogicalGroupsInternally((List<LogicalGroupViewModel>)((object[])parameter)[0], (BaseGroupViewModel)((object[])parameter)[1]);
                        },
                        this.CanAddLogicalGroupToGroup);
                }
                return mMoveLogicalGroupsInternallyCommand;
            }
        }
        #endregion

        #region CopyLogicalGroupsInternally
        private ICommand mCopyLogicalGroupsInternallyCommand;

        /// <summary>
        /// The command to copy logical groups within the group tree.
        /// </summary>
        public ICommand CopyLogicalGroupsInternallyCommand
        {
            get
            {
                if (mCopyLogicalGroupsInternallyCommand == null)
                {
                    mCopyLogicalGroupsInternallyCommand = new RelayCommand(
                        parameter =>
                        {
                            CopyLogicalGroupsInternally((List<LogicalGroupViewModel>)((object[])parameter)[0], (BaseGroupViewModel)((object[])parameter)[1]);
                        },
                        this.CanAddLogicalGroupToGroup);
                }
                return mCopyLogicalGroupsInternallyCommand;
            }
        }
        #endregion

        #region MoveMappingRelationsToGroup
        private ICommand mMoveMappingRelationsToGroupCommand;

        /// <summary>
        /// The command to move mapping relations to another group.
        /// </summary>
        public ICommand MoveMappingRelationsToGroupCommand
        {
            get
            {
                if (mMoveMappingRelationsToGroupCommand == null)
                {
                    mMoveMappingRelationsToGroupCommand = new RelayCommand(
                        parameter =>
                        {
                            MoveMappingRelationsToGroup((IList<MappingRelationViewModel>)((object[])parameter)[0], (LogicalGroupViewModel)((object[])parameter)[1]);
                        },
                        this.CanAddMappingRelationToGroup);
                }

                return mMoveMappingRelationsToGroupCommand;
            }
        }
        #endregion

        #region CopyMappingRelationsToGroup
        private ICommand mCopyMappingRelationsToGroupCommand;

        /// <summary>
        /// The command to copy a list of mapping relations to another group.
        /// </summary>
        public ICommand CopyMappingRelationsToGroupCommand
        {
            get
            {
                if (mCopyMappingRelationsToGroupCommand == null)
                {
                    mCopyMappingRelationsToGroupCommand = new RelayCommand(
                        parameter =>
                        {
                            AddMappingRelationToGroup((IList<MappingRelationViewModel>)((object[])parameter)[0], (LogicalGroupViewModel)((object[])parameter)[1], false);
                        },
                        this.CanAddMappingRelationToGroup);
                }

                return mCopyMappingRelationsToGroupCommand;
            }
        }
        #endregion

        #region ExportMappingGroups

        private ICommand mExportMappingGroupsCommand;

        /// <summary>
        /// Gets the command to export mapping groups (selected in GUI).
        /// </summary>
        public ICommand ExportMappingGroupsCommand
        {
            get
            {
                if (this.mExportMappingGroupsCommand == null)
                {
                    this.mExportMappingGroupsCommand = new RelayCommand(
                        parameter =>
                        {
                            ExportMappingGroups(parameter);
                        },
                        this.CanExportMappingGroups);
                }

                return this.mExportMappingGroupsCommand;
            }
        }

        private bool CanExportMappingGroups(object parameter)
        {
            return !(mMeasurementIsRunning || mIsCANoePEX);
        }

        /// <summary>
        /// Exports the groups to a vmap file.
        /// </summary>
        /// <param name="parameter">The command parameter (not used).</param>
        public void ExportMappingGroups(object parameter)
        {
            string fileName = "";
            string errMsg = "";
            string srchFilter = JaldaNex.MappingDialog.Properties.Resources.FileOpenFilter_MappingFiles;

            if (mDialogService.ShowSaveFileDialog(
                srchFilter,
                true,
                "vmap",
                out fileName
                ) == DialogResult.OK)
            {
                Exporter keepExpMaps = new Exporter();
                // Any error text from the export is shown to the user.
                keepExpMaps.ExportGroups(mMainModel.Groups, fileName, out errMsg);
                if (!string.IsNullOrEmpty(errMsg))
                {
                    mDialogService.ShowMessageBox(errMsg, JaldaNex.MappingDialog.Properties.Resources.GeneralError_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region ImportMappingGroups

        private ICommand mImportMappingGroupsCommand;

        /// <summary>
        /// Gets the command to import mapping groups.
        /// </summary>
        public ICommand ImportMappingGroupsCommand
        {
            get
            {
                if (this.mImportMappingGroupsCommand == null)
                {
                    this.mImportMappingGroupsCommand = new RelayCommand(
                        parameter =>
                        {
                            ImportMappingGroups(parameter);
                        },
                        this.CanImportMappingGroups);
                }

                return this.mImportMappingGroupsCommand;
            }
        }

        private bool CanImportMappingGroups(object parameter)
        {
            return !(mMeasurementIsRunning || mIsCANoePEX);
        }

        /// <summary>
        /// Imports a vmap file and loads all contained mapping groups.
        /// </summary>
        /// <param name="parameter">The command parameter (not used).</param>
        public void ImportMappingGroups(object parameter)
        {
            ImportOrAppendGroupsFromFile(false);
        }
        #endregion

        #region AppendMappingGroups
        private ICommand mAppendMappingGroupsCommand;

        /// <summary>
        /// Gets the command to append mapping groups.
        /// </summary>
        public ICommand AppendMappingGroupsCommand
        {
            get
            {
                if (this.mAppendMappingGroupsCommand == null)
                {
                    this.mAppendMappingGroupsCommand = new RelayCommand(
                        parameter =>
                        {
                            AppendMappingGroups(parameter);
                        },
                        this.CanAppendMappingGroups);
                }

                return this.mAppendMappingGroupsCommand;
            }
        }

        private bool CanAppendMappingGroups(object parameter)
        {
            return !(mMeasurementIsRunning || mIsCANoePEX);
        }

        /// <summary>
        /// Imports a vmap file and appends all contained mapping groups.
        /// </summary>
        /// <param name="parameter">The command parameter (not used).</param>
        public void AppendMappingGroups(object parameter)
        {
            ImportOrAppendGroupsFromFile(true);
        }
        #endregion

        #region DragFileCommand

        private ICommand mDragFileCommand;

        /// <summary>
        /// The command which is called when drag-drop action is completed.
        /// </summary>
        public ICommand DragFileCommand
        {
            get
            {
                if (this.mDragFileCommand == null)
                {
                    this.mDragFileCommand = new RelayCommand(
                        parameter =>
                        {
                            DragFile((string)((object[])parameter)[0], (Point)((object[])parameter)[1]);
                        },
                        this.CanDragFile);
                }

                return this.mDragFileCommand;
            }
        }

        private bool CanDragFile(object parameter)
        {
            if (mMeasurementIsRunning || mIsCANoePEX)
            {
                return false;
            }

            object[] parameters = parameter as object[];
            // Only an object array of exactly two entries, a string path followed by a Point, is
            // accepted as a file drop.
            if (parameters != null && parameters.Length == 2 && parameters[0] is string && parameters[1] is Point)
            {
                string filePath = (string)parameters[0];
                Point point = (Point)parameters[1];

                if (filePath != null)
                {
                    // set IsFileDrag to indicate to the TreeListView that we are using a file drag operation
                    IsFileDrag = true;
                    return true;
                }
            }

            // reset IsFileDrag to false in case a file drag operation was started but is aborted somehow.
            IsFileDrag = false;
            return false;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Removes the group.
        /// </summary>
        /// <param name="group">The group to remove.</param>
        public void RemoveGroup(BaseGroupViewModel group)
        {
            if (group != null)
            {
                IRtGroupModel parentRtGroup;
                if (group is RtGroupViewModel)
                {
                    parentRtGroup = (group as RtGroupViewModel).RtGroupModel;
                    // The model is removed from Groups before it is disposed. The Remove
                    // notification then removes its rows from the tree while the model is still
                    // intact.
                    mMainModel.Groups.Remove(parentRtGroup);

                    // Remove the indirect registered children objects.
                    parentRtGroup.Dispose();
                }
                else
                {
                    LogicalGroupViewModel lgViewModel = group as LogicalGroupViewModel;
                    ILogicalGroupModel logicalGroup = lgViewModel.LogicalGroupModel;
                    // The rt group is found through the tree row's parent, or through the default
                    // rt group when rt groups are hidden. If none is found, the logical group is
                    // still disposed but stays in its list.
                    parentRtGroup = GetParentRtGroup(lgViewModel);
                    if (parentRtGroup != null)
                    {
                        parentRtGroup.LogicalGroupModelList.Remove(logicalGroup);
                    }

                    // Remove the indirect registered children objects.
                    logicalGroup.Dispose();
                }
            }
        }

        /// <summary>
        /// Adds a new logical group with default name to a rt group.
        /// </summary>
        /// <param name="groupViewModel">The selected group to add the new group to</param>
        public void AddNewLogicalGroupToRtGroup(BaseGroupViewModel groupViewModel)
        {
            IRtGroupModel selectedGroup = null;

            if (WithRtGroups)
            {
                if (groupViewModel is RtGroupViewModel)
                {
                    selectedGroup = (groupViewModel as RtGroupViewModel).RtGroupModel;
                }
                else if (groupViewModel is LogicalGroupViewModel)
                {
                    selectedGroup = GetParentRtGroup(groupViewModel as LogicalGroupViewModel);
                }
            }
            else
            {
                // Without rt groups, every new logical group goes into the default rt group,
                // whatever row is selected.
                selectedGroup = mMainModel.DefaultRtGroup;
            }

            if (selectedGroup != null)
            {
                mRtGroupManager.AddNewLogicalGroup(selectedGroup, selectedGroup.GetNextLogicalGroupName());
            }
        }

        /// <summary>
        /// Adds a new rt group to the measurement setup.
        /// </summary>
        /// <param name="parameter">The parameter used to dispatch the command</param>
        /// <param name="groupName">The new name for the rt group.</param>
        public void AddNewRtGroup(object parameter, string groupName)
        {
            // A new rt group always gets one logical group at once, which keeps the rule that no
            // rt group is empty.
            IRtGroupModel newRtGroup = mRtGroupManager.AddNewRtGroup(groupName, false, false);
            mRtGroupManager.AddNewLogicalGroup(newRtGroup, newRtGroup.GetNextLogicalGroupName());
        }

        /// <summary>
        /// Moves the logical groups.
        /// </summary>
        /// <param name="dragSourceList">the list of selected logical groups</param>
        /// <param name="baseGroupViewModel">the target rt group.</param>
        public void MoveLogicalGroupsInternally(List<LogicalGroupViewModel> dragSourceList, BaseGroupViewModel baseGroupViewModel)
        {
            AddLogicalGroupToGroup(dragSourceList, baseGroupViewModel, true);
        }

        /// <summary>
        /// Copies the logical groups.
        /// </summary>
        /// <param name="dragSourceList">the list of selected logical groups</param>
        /// <param name="baseGroupViewModel">the target rt group.</param>
        public void CopyLogicalGroupsInternally(List<LogicalGroupViewModel> dragSourceList, BaseGroupViewModel baseGroupViewModel)
        {
            AddLogicalGroupToGroup(dragSourceList, baseGroupViewModel);
        }

        /// <summary>
        /// Moves the mapping relations to logical group specified by targetGroup.
        /// </summary>
        /// <param name="dragSourceList">The list of mapping relations which shall be moved.</param>
        /// <param name="targetGroup">The target group</param>
        public void MoveMappingRelationsToGroup(IList<MappingRelationViewModel> dragSourceList, LogicalGroupViewModel targetGroup)
        {
            this.AddMappingRelationToGroup(dragSourceList, targetGroup, true);
        }

        /// <summary>
        /// Copies the mapping relations to logical group specified by targetGroup.
        /// </summary>
        /// <param name="dragSourceList">The list of mapping relations which shall be copied.</param>
        /// <param name="targetGroup">The target group</param>
        public void CopyMappingRelationsToGroup(IList<MappingRelationViewModel> dragSourceList, LogicalGroupViewModel targetGroup)
        {
            this.AddMappingRelationToGroup(dragSourceList, targetGroup);
        }

        /// <summary>
        /// Fills the treelistview model with viewmodels.
        /// </summary>
        private void FillTreeListViewModel()
        {
            // Handlers from an earlier fill are removed first, so filling the list again does not
            // attach them twice and handle each model event twice.
            foreach (var rtGroupModel in this.mMainModel.Groups)
            {
                rtGroupModel.LogicalGroupModelList.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.LogicalGroupModelList_CollectionChanged);
                rtGroupModel.PropertyChanged -= this.ModelPropertyChanged;
            }

            this.mTreeListViewModelList.Clear();

            foreach (var rtGroup in this.mMainModel.Groups)
            {
                if (mWithRtGroups)
                {
                    this.InsertRtGroupToViewModel(rtGroup);
                }

                foreach (var logicalGroup in rtGroup.LogicalGroupModelList)
                {
                    this.InsertLogicalGroupToViewModel(logicalGroup, rtGroup.LogicalGroupModelList.IndexOf(logicalGroup));
                }
            }

            // Without rt groups no rt group rows are inserted, and InsertRtGroupToViewModel is
            // what subscribes to a group's logical group list. The default rt group's list is
            // therefore subscribed here directly.
            if (!this.mWithRtGroups)
            {
                this.mMainModel.DefaultRtGroup.LogicalGroupModelList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.LogicalGroupModelList_CollectionChanged);
            }
        }

        /// <summary>
        /// Searches the corresponding group in TreeListViewModelList whose Model property equals groupModel.
        /// </summary>
        /// <param name="groupModel">The corresponding rt group model</param>
        /// <returns>Returns null or a BaseGroupViewModel with the groupModel as a model</returns>
        private BaseGroupViewModel FindViewModelForGroupModel(IRtGroupModel groupModel)
        {
            foreach (var viewModel in this.mTreeListViewModelList)
            {
                if (viewModel is RtGroupViewModel && (viewModel as RtGroupViewModel).RtGroupModel == groupModel)
                {
                    return viewModel;
                }
            }

            return null;
        }

        /// <summary>
        /// Searches the corresponding group in TreeListViewModelList whose Model property equals groupModel.
        /// </summary>
        /// <param name="groupModel">The corresponding logical group model</param>
        /// <returns>Returns null or a BaseGroupViewModel with the groupModel as a model</returns>
        private BaseGroupViewModel FindViewModelForGroupModel(ILogicalGroupModel groupModel)
        {
            foreach (var viewModel in this.mTreeListViewModelList)
            {
                if (viewModel is LogicalGroupViewModel && (viewModel as LogicalGroupViewModel).LogicalGroupModel == groupModel)
                {
                    return viewModel;
                }
            }

            return null;
        }

        /// <summary>
        /// Inserts the given rt group into mTreeListViewModelList.
        /// </summary>
        /// <param name="newRtGroup">The new RT Group.</param>
        /// <param name="index">The index of the rt group.</param>
        /// <returns>RtGroupViewModel according to the given model</returns>
        private RtGroupViewModel InsertRtGroupToViewModel(IRtGroupModel newRtGroup, int index = -1)
        {
            if (newRtGroup == null)
            {
                return null;
            }

            RtGroupViewModel rtGroupViewModelNew = new RtGroupViewModel(newRtGroup);
            rtGroupViewModelNew.RtGroupModel.PropertyChanged += ModelPropertyChanged;

            if (index > -1 && index < this.mTreeListViewModelList.Count)
            {
                this.mTreeListViewModelList.Insert(index, rtGroupViewModelNew);
            }
            else
            {
                this.mTreeListViewModelList.Add(rtGroupViewModelNew);
            }

            newRtGroup.LogicalGroupModelList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.LogicalGroupModelList_CollectionChanged);

            return rtGroupViewModelNew;
        }

        /// <summary>
        /// Handles the Property /Active/ Changed event of the mRtGroupModel (changes from Groups)
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var groupModel = sender as RtGroupModel;
            if (groupModel == null)
            {
                return;
            }

            // Only a change of Active triggers the exclusive activation; all other property
            // changes of the rt group are ignored.
            if (e.PropertyName == NameOfHelper.GetNameOf(() => groupModel.Active))
            {
                // Activate the selected RtGroup in the GroupsViewModel and deactivate all others.
                var currentViewModel = FindViewModelForGroupModel(groupModel) as RtGroupViewModel;
                ActivateCurrentRtGroup(currentViewModel);
            }
        }

        /// <summary>
        /// Activates the current RtGroup in the ViewModel and deactivate all others.
        /// </summary>
        /// <param name="viewModel">The view model of the rt group that stays active.</param>
        private void ActivateCurrentRtGroup(RtGroupViewModel viewModel)
        {
            // All rt group rows other than the given one are deactivated. If viewModel is null, no
            // row equals it, so every non-default rt group is set inactive.
            foreach (var item in this.mTreeListViewModelList.Where(item => item is RtGroupViewModel && !(item == viewModel)))
            {
                RtGroupViewModel rtGroup = item as RtGroupViewModel;

                // The handler is detached while Active is reset, so setting Active to false on the
                // other groups does not raise ModelPropertyChanged again and start another
                // activation pass.
                rtGroup.RtGroupModel.PropertyChanged -= ModelPropertyChanged;

                // The default rt group is never deactivated here; it stays active next to
                // whichever group was activated.
                if (!rtGroup.RtGroupModel.IsDefaultRtGroup)
                {
                    rtGroup.Active = false;
                }

                rtGroup.RtGroupModel.PropertyChanged += ModelPropertyChanged;
            }
        }

        /// <summary>
        /// Removes the given rt group from mTreeListViewModelList.
        /// </summary>
        /// <param name="oldRtGroup">The rt group to be removed.</param>
        private void RemoveRtGroupFromViewModel(RtGroupModel oldRtGroup)
        {
            if (oldRtGroup == null)
            {
                return;
            }

            RtGroupViewModel groupViewModel = FindViewModelForGroupModel(oldRtGroup) as RtGroupViewModel;
            if (groupViewModel != null)
            {
                // The child logical group rows are collected before any removal, because they are
                // matched by ParentID against the rt group row that is about to be removed.
                List<BaseGroupViewModel> logicalGroups = this.mTreeListViewModelList.Where(g => g.ParentID == groupViewModel).ToList();
                groupViewModel.RtGroupModel.PropertyChanged -= ModelPropertyChanged;
                foreach (var viewModel in logicalGroups)
                {
                    this.mTreeListViewModelList.Remove(viewModel);
                }

                oldRtGroup.LogicalGroupModelList.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.LogicalGroupModelList_CollectionChanged);

                this.mTreeListViewModelList.Remove(groupViewModel);
            }
        }

        /// <summary>
        /// Inserts the given logical group into mTreeListViewModelList.
        /// </summary>
        /// <param name="newLgGroup">The new logical group.</param>
        /// <param name="index">The position of the logical group.</param>
        /// <returns>LogicalGroupViewModel according to the given model</returns>
        private LogicalGroupViewModel InsertLogicalGroupToViewModel(ILogicalGroupModel newLgGroup, int index)
        {
            if (newLgGroup == null)
            {
                return null;
            }

            LogicalGroupViewModel lgViewModelNew = null;
            IRtGroupModel rtGroupNew = newLgGroup.ParentGroup;
            if (rtGroupNew != null)
            {
                BaseGroupViewModel parentRtViewModel = this.FindViewModelForGroupModel(rtGroupNew);
                lgViewModelNew = this.mLogicalGroupViewModelCreator(newLgGroup, parentRtViewModel);

                // The flat list holds each rt group followed by its logical groups, so a child at
                // model index i sits at parentIndex + i + 1. Example: parent at 3, index 2 gives
                // 6. When the parent has no view model (rt groups hidden), IndexOf returns -1 and
                // the position is just the model index.
                int indexInTreelist = mTreeListViewModelList.IndexOf(parentRtViewModel) + index + 1;

                // An index equal to or past the end of the list is appended instead, since
                // BindingList.Insert only accepts positions up to Count.
                if (indexInTreelist > -1 && indexInTreelist < this.mTreeListViewModelList.Count)
                {
                    this.mTreeListViewModelList.Insert(indexInTreelist, lgViewModelNew);
                }
                else
                {
                    this.mTreeListViewModelList.Add(lgViewModelNew);
                }
            }

            return lgViewModelNew;
        }

        /// <summary>
        /// Removes the given logical group from mTreeListViewModelList.
        /// </summary>
        /// <param name="logicalGroupModel">The logical group to be removed.</param>
        private void RemoveLogicalGroupFromViewModel(LogicalGroupModel logicalGroupModel)
        {
            if (logicalGroupModel == null)
            {
                return;
            }

            BaseGroupViewModel logicalGroupViewModel = FindViewModelForGroupModel(logicalGroupModel);
            if (logicalGroupViewModel != null)
            {
                this.mTreeListViewModelList.Remove(logicalGroupViewModel);
            }
        }

        /// <summary>
        /// Determines whether mapping relations can be drag-dropped or copied to a group.
        /// </summary>
        /// <param name="parameter"><c>true</c> if mapping relations can be drag-dropped or copied; otherwise <c>false</c>.</param>
        private bool CanAddMappingRelationToGroup(object parameter)
        {
            if (mMeasurementIsRunning || mIsCANoePEX)
            {
                return false;
            }

            object[] parameters = parameter as object[];
            if (parameters != null && parameters.Length == 2 && parameters[0] is IList<MappingRelationViewModel>)
            {
                // Only a logical group is accepted as the target.
                if (parameters[1] is LogicalGroupViewModel)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Move/Copy selected mapping relations to given group.
        /// </summary>
        /// <param name="dragSourceList">List of mapping relations to move/copy.</param>
        /// <param name="targetGroup">The group to add mapping relations to.</param>
        /// <param name="removeRelationFromSource">if set to <c>true</c> a move operation will be performed. Corresponding relations will be removed from current selected group.</param>
        private void AddMappingRelationToGroup(IList<MappingRelationViewModel> dragSourceList, LogicalGroupViewModel targetGroup, bool removeRelationFromSource = false)
        {
            foreach (var dragSource in dragSourceList)
            {
                // Relations are added to the target first and removed from the source only
                // afterwards. This way a move never drops a relation before it exists in the
                // target.
                mLogicalGroupManager.AddNewMappingRelation(targetGroup.LogicalGroupModel, dragSource.Model);
            }

            if (removeRelationFromSource)
            {
                // For a move, the source is taken to be the currently shown logical group. The
                // dragged relations are expected to come from CurrentLogicalGroup.
                mLogicalGroupManager.RemoveAndDisposeMappingRelations(CurrentLogicalGroup.LogicalGroupModel, dragSourceList);
            }
        }

        /// <summary>
        /// Determines whether one or more logical groups can be drag-dropped or copied.
        /// </summary>
        /// <param name="parameter"><c>true</c> if one or more mapping relations can be drag-dropped or copied; otherwise <c>false</c>.</param>
        private bool CanAddLogicalGroupToGroup(object parameter)
        {
            if (mMeasurementIsRunning || mIsCANoePEX)
            {
                return false;
            }

            object[] parameters = parameter as object[];
            if (parameters != null && parameters.Length == 2 && parameters[0] is List<LogicalGroupViewModel> && parameters[1] is BaseGroupViewModel)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds a logical group to the same group.
        /// </summary>
        /// <param name="dragSourceList">The list of groups to add.</param>
        /// <param name="baseGroupViewModel">The group to contain the logical group.</param>
        private void AddLogicalGroupToGroup(List<LogicalGroupViewModel> dragSourceList, BaseGroupViewModel baseGroupViewModel, bool removeGroupFromSource = false)
        {
            var parentRtViewModel = baseGroupViewModel as RtGroupViewModel;
            var parentLgViewModel = baseGroupViewModel as LogicalGroupViewModel;
            IRtGroupModel parentRtModel = null;
            int position = -1;

            if (parentRtViewModel != null)
            {
                parentRtModel = parentRtViewModel.RtGroupModel;
                // Dropping on an rt group row inserts at the top of its list. Dropping on a
                // logical group row inserts directly after that group.
                position = 0;
            }
            else if (parentLgViewModel != null)
            {
                parentRtModel = this.GetParentRtGroup(parentLgViewModel);
                // If parentLgViewModel is given but no parent rt group is found, this line throws.
                // If the target is neither kind of row, parentRtModel stays null and the bounds
                // check below throws.
                position = parentRtModel.LogicalGroupModelList.IndexOf(parentLgViewModel.LogicalGroupModel) + 1;
            }

            if (position < 0)
            {
                position = 0;
            }

            // Example: with 3 logical groups, a position of 5 is reduced to 3, which is the end of
            // the list.
            if (position > parentRtModel.LogicalGroupModelList.Count + 1)
            {
                position = parentRtModel.LogicalGroupModelList.Count;
            }

            foreach (var logicalGroup in dragSourceList)
            {
                // Every copy is inserted at the same position, so the copied groups end up in
                // reverse order of dragSourceList.
                this.mRtGroupManager.CopyAndInsertLogicalGroup(position, parentRtModel, logicalGroup.LogicalGroupModel);
            }

            // For a move, the originals are removed only after all copies have been inserted, so
            // the source groups can still be read while copying.
            if (removeGroupFromSource)
            {
                RemoveLogicalGroups(dragSourceList);
            }
        }

        /// <summary>
        /// Removes the logical groups.
        /// </summary>
        /// <param name="groupsToRemove">The groups to remove.</param>
        private void RemoveLogicalGroups(List<LogicalGroupViewModel> groupsToRemove)
        {
            foreach (var groupToRemove in groupsToRemove)
            {
                IRtGroupModel parentRtGroup = GetParentRtGroup(groupToRemove);

                // Each group is removed from its parent list before it is disposed, so the tree
                // row is removed while the model is still valid.
                parentRtGroup.LogicalGroupModelList.Remove(groupToRemove.LogicalGroupModel);
                groupToRemove.LogicalGroupModel.Dispose();
            }
        }

        /// <summary>
        /// Imports mapping relations from a file.
        /// </summary>
        /// <param name="appendGroups">Wheather to append or replace the groups in mainModel</param>
        private void ImportOrAppendGroupsFromFile(bool appendGroups)
        {
            string availFilename = "";
            string errMsg = "";
            string srchFilter = JaldaNex.MappingDialog.Properties.Resources.FileOpenFilter_MappingFiles;
            srchFilter += "|";
            srchFilter += JaldaNex.MappingDialog.Properties.Resources.FileOpenFilter_AllFiles;
            DialogResult ret = mDialogService.ShowOpenFileDialog(
                srchFilter,
                true,
                "vmap",
                true,
                false,
                out availFilename
                );

            if (ret == DialogResult.OK)
            {
                // Append skips the overwrite question. Replace goes on only if the user answers
                // Yes in the warning.
                ret = DialogResult.Yes;

                if (!appendGroups)
                {
                    ret = mDialogService.ShowMessageBox(
                        JaldaNex.MappingDialog.Properties.Resources.Load_OverwriteWarning,
                        JaldaNex.MappingDialog.Properties.Resources.GeneralWarning_Title,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning
                        );
                }

                if (ret == DialogResult.Yes || ret == DialogResult.OK)
                {
                    int numMappingsLoaded = 0;
                    Importer newLogGrps = new Importer(this.mWithRtGroups, mRtGroupManager, mLogicalGroupManager);
                    // The error message is shown only when ImportGroups returns true and still
                    // reports text. A false result shows no error here, only the "no mappings
                    // loaded" warning below if the count is 0.
                    if (newLogGrps.ImportGroups(mMainModel.Groups, appendGroups, availFilename, out numMappingsLoaded, out errMsg) && errMsg != "")
                    {
                        mDialogService.ShowMessageBox(errMsg, JaldaNex.MappingDialog.Properties.Resources.GeneralError_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // A count of zero is reported as an erroneous file whether the action was
                    // replace or append. The number of lines is shown only for append.
                    if (numMappingsLoaded == 0)
                    {
                        mDialogService.ShowMessageBox(
                            string.Format(JaldaNex.MappingDialog.Properties.Resources.Import_ErroneousFile, availFilename),
                            JaldaNex.MappingDialog.Properties.Resources.GeneralWarning_Title,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning
                            );
                    }
                    else if (appendGroups)
                    {
                        mDialogService.ShowMessageBox(
                            string.Format(JaldaNex.MappingDialog.Properties.Resources.Import_LinesImported, numMappingsLoaded, availFilename),
                            JaldaNex.MappingDialog.Properties.Resources.GeneralHint_Title,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information
                            );
                    }

                    // Validation runs after every confirmed import, including imports that loaded
                    // nothing.
                    mValidationService.Validate(ValidationDisplayDepth.AllErrors, true);
                    if (!mValidationService.IsValid)
                    {
                        // yes, here we need the SYNCHRONOUS version! code continues after that, so all data displayed ...
                        mDialogService.ShowValidationResultDialog(false, MappingHelper.GetInstance().ParentControl, JaldaNex.MappingDialog.Properties.Resources.Validation_ErrorHint_General);
                    }
                }
            }
        }

        /// <summary>
        /// DragFile adds vmap file to mapping dialog with help of importer
        /// </summary>
        public void DragFile(string filePath, Point point)
        {
            var importer = new Importer(this.mWithRtGroups, this.mRtGroupManager, this.mLogicalGroupManager);
            // The dialog service chooses between import and append through a context menu at the
            // drop point. It also does the validation that ImportOrAppendGroupsFromFile would do.
            mDialogService.ImportMappingRelationsUsingFileDropContextMenu(mMainModel, importer, this.mValidationService, filePath, point);
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Gets the name of the rt group.
        /// </summary>
        /// <returns>A new generic name for an rt group.</returns>
        private string GetRtGroupName()
        {
            // The name is made of the resource prefix and the next index from MappingHelper, for
            // example "<prefix> 3".
            return string.Format("{0} {1}", Resources.GenericRTGroupName, MappingHelper.GetNextRtGroupIndex());
        }

        /// <summary>
        /// Gets the parent rt group of the given logical group.
        /// </summary>
        /// <param name="lgViewModel">The parent rt group of the logical group.</param>
        /// <returns>The parent rt group (model) of the logical group.</returns>
        private IRtGroupModel GetParentRtGroup(LogicalGroupViewModel lgViewModel)
        {
            IRtGroupModel parentRt = null;
            if (WithRtGroups)
            {
                // When rt groups are shown, a logical group row's ParentID is expected to be an
                // RtGroupViewModel. Otherwise this line throws.
                parentRt = (lgViewModel.ParentID as RtGroupViewModel).RtGroupModel;
            }
            else
            {
                if (this.mMainModel.DefaultRtGroup != null)
                {
                    parentRt = this.mMainModel.DefaultRtGroup;
                }
            }

            return parentRt;
        }
        #endregion
    }
}
