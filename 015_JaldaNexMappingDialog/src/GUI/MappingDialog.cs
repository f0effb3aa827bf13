/*
 * Hosts the mapping editor: the form owns one MainModel of RT groups, their logical groups and
 * their mapping relations, and wires factories, managers, a validation service and three view
 * models around it. The constructor builds the services that do not need the UI to be loaded, and
 * MappingDialog_Load later builds the view models and hands them to the MappingControl. The
 * IMappingDialog methods let a host fill, read, import, append, export or clear the model without
 * showing the form. Change events on every level of the model tree trigger revalidation, and a
 * change observer sets IsModified, which FormClosing uses to ask before discarding edits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.MappingDialog.ViewModel;
using JaldaNex.MappingDialog.Services;
using Vector.WinFormsMvvm;
using System.Collections.ObjectModel;
using JaldaNex.MappingDialog.DataModel;
using JaldaNex.MappingDialog.ImEx;
using Vector.Common.Forms;
using JaldaNex.MappingDialog.ViewModel.Helpers;
using JaldaNex.MappingDialog.Helpers;
using Vector.ValidationFramework;
using JaldaNex.MappingDialog.Validation;
using ValidationErrorClass = JaldaNex.MappingDialog.Validation.ValidationErrorClass;
using JaldaNex.CommonDialogs.WarnInfoDialog;
using JaldaNex.BasicTypes;

namespace JaldaNex.MappingDialog.GUI
{
    public partial class MappingDialog : DialogBaseForm, IMappingDialog
    {
        #region private fields

        /// <summary>
        /// The single model tree that the managers, view models, importer, exporter and validation
        /// service all work on; it is created with the form, so SetMappingGroups can fill it before
        /// the form is shown.
        /// </summary>
        private MainModel mMainModel = new MainModel();

        /// <summary>
        /// Built in MappingDialog_Load, not in the constructor, so they stay null until the form
        /// first loads.
        /// </summary>
        private GroupsViewModel mGroupsViewModel;
        private MappingsViewModel mMappingsViewModel;
        private SearchViewModel mSearchViewModel;

        /// <summary>
        /// The factories and managers are chained: the relation factory feeds the logical group
        /// manager, which feeds the logical group factory, and both feed the RT group manager.
        /// </summary>
        private IRtGroupFactory mRtGroupFactory;
        private ILogicalGroupFactory mLogicalGroupFactory;
        private IMappingRelationFactory mMappingRelationFactory;

        /// <summary>
        /// Watches mMainModel for edits and reports them through a callback that sets IsModified;
        /// it is paused while groups are added programmatically and after the first edit.
        /// </summary>
        private ObjectTreeChangeObserver mObserver;

        /// <summary>
        /// Set by SetMappingGroups and ORed with MappingHelper's ActivateRtGroupsAsDefault wherever
        /// an importer or view model needs to know whether new RT groups start active.
        /// </summary>
        private bool mActiveRtGroupsForConfig;

        /// <summary>
        /// Shows the message boxes, warning dialogs and validation results for this form and its
        /// view models.
        /// </summary>
        private IDialogService mDialogService;

        private ILogicalGroupManager mLogicalGroupManager;
        private IRtGroupManager mRtGroupManager;

        private IApplication mApplication;

        /// <summary>
        /// Both flags start false; mIsCANoePEX is only read from the application object when it is
        /// a ZenraRo.IApplication.
        /// </summary>
        private bool mIsCANoe;
        private bool mIsCANoePEX;

        /// <summary>
        /// Backing field for IsModified; the setter also switches the observer on or off, so set
        /// the property rather than this field.
        /// </summary>
        private bool mIsModified;

        /// <summary>
        /// Static, so splitter sizes carry over from one dialog instance to the next within the
        /// process.
        /// </summary>
        private static DialogSplitterPosition mDialogSplitterPosition = new DialogSplitterPosition();

        /// <summary>
        /// Static bounds saved in FormClosing; while still empty, the constructor keeps the
        /// designer's default start position.
        /// </summary>
        private static System.Drawing.Rectangle mDialogPosition = new System.Drawing.Rectangle(0, 0, 0, 0);

        /// <summary>
        /// Owns the tree and grid validators and reports problems through mWarningProvider and
        /// mErrorProvider; it also fills mModelState, which mBtnOK_Click reads for warning flags.
        /// </summary>
        private ValidationService mValidationService;

        /// <summary>
        /// Filled by validation with flags such as duplicate destinations or data type mismatches,
        /// which decide which warning dialogs OK shows.
        /// </summary>
        private ModelState mModelState = new ModelState();

        /// <summary>
        /// Holds the two splitter distances of the MappingControl between dialog instances; -1
        /// marks a value that was never saved.
        /// </summary>
        private class DialogSplitterPosition
        {
            internal DialogSplitterPosition()
            {
                // Both positions start at -1 until the first FormClosing stores real values.
                this.SymbolExplorerSplitterPosition = -1;//invalid
                this.GroupExplorerSplitterPosition = -1;//invalid
            }

            internal int SymbolExplorerSplitterPosition { get; set; }

            internal int GroupExplorerSplitterPosition { get; set; }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Builds only the non-visual services; the view models wait for MappingDialog_Load. The
        /// last step creates the change observer, whose callback marks the dialog modified on any
        /// edit of mMainModel.
        /// </summary>
        public MappingDialog(IApplication app, bool isFunctionBusAvailable)
        {
            DialogCommandName = "Configuration.MappingDialog";

            mApplication = app;

            // Only a ZenraRo.IApplication exposes IsCANoePex, so the type test decides both flags.
            if (mApplication is ZenraRo.IApplication)
            {
                mIsCANoe = true;

                //IApplication2 --> need for isCANoePEX --> does not exist in IApplication
                ZenraRo.IApplication CANoeApplication = (ZenraRo.IApplication)mApplication;
                mIsCANoePEX = CANoeApplication.IsCANoePex;
            }
            else
            {
                mIsCANoe = false;
            }

            IsFunctionBusAvailable = isFunctionBusAvailable;

            // Must run before ValidationService is created, because that service takes
            // mWarningProvider and mErrorProvider, which InitializeComponent creates.
            InitializeComponent();

            //preserve dialog position
            if (!mDialogPosition.IsEmpty)
            {
                // Manual start position is needed, otherwise the saved Bounds would be overridden
                // when the form is shown.
                this.StartPosition = FormStartPosition.Manual;
                this.Bounds = mDialogPosition;
            }

            // Adjust position so that the dialog (not partially) still shows on a monitor
            Vector.Common.DialogPositionValidation.AdjustDialogPosition(this, false);

            // In the designer the method stops here, so none of the services, factories or the
            // observer exist.
            if (DesignMode)
            {
                return;
            }

            // Registers the shared helper that the rest of the code reaches through
            // MappingHelper.GetInstance(); OnDispose removes it again.
            MappingHelper.CreateInstance(this, mApplication); 

            mDialogService = new DialogService(mApplication);

            // Created before the managers because they receive its GUIGridValidator and
            // GUITreeValidator.
            mValidationService = new ValidationService(mMainModel, mModelState, mWarningProvider, mErrorProvider);

            //factory / manager for groups and relations:
            mRtGroupFactory = new RtGroupFactory();
            // Creation order matters: each following constructor takes objects made in the lines
            // before it.
            mMappingRelationFactory = new MappingRelationFactory();

            mLogicalGroupManager = new LogicalGroupManager(mMappingRelationFactory, mValidationService.GUIGridValidator);
            mLogicalGroupFactory = new LogicalGroupFactory(mLogicalGroupManager);
            mRtGroupManager = new RtGroupManager(mMainModel, mRtGroupFactory, mLogicalGroupFactory, mValidationService.GUITreeValidator);

            //input field observer:
            mObserver = new ObjectTreeChangeObserver(mMainModel, delegate(string s) { this.IsModified = true; }, null);
        }

        internal bool IsCANoe
        {
            get
            {
                return mIsCANoe;
            }
        }

        internal bool IsCANoePEX
        {
            get
            {
                return mIsCANoePEX;
            }
        }

        /// <summary>
        /// Set in the constructor and passed to MappingControl.Initialize in MappingDialog_Load.
        /// </summary>
        public bool IsFunctionBusAvailable { get; set; }

        #endregion

        #region OnDispose

        /// <summary>
        /// Called from Dispose before the components are released; it tears down the validation
        /// service, the helper instance and every mapping relation, then drops the application
        /// reference.
        /// </summary>
        private void OnDispose(bool disposing)
        {
            mValidationService.Dispose();

            MappingHelper.DeleteInstance();

            DisposeDataModel();

            mApplication = null;
        }
        #endregion
        #region DisposeDataModel

        /// <summary>
        /// Walks the whole tree, RT group to logical group to mapping relation, and disposes only
        /// the relations; group objects are left as they are.
        /// </summary>
        private void DisposeDataModel()
        {
            foreach (IRtGroupModel rtGroup in this.mMainModel.Groups)
            {
                foreach (ILogicalGroupModel logicalGroup in rtGroup.LogicalGroupModelList)
                {
                    foreach (MappingRelationModel mapping in logicalGroup.MappingRelationModelList)
                    {
                        mapping.Dispose();
                    }
                }
            }
        }

        #endregion

        #region Implementation of IMappingDialog

        /// <summary>
        /// Fills mMainModel with groups supplied by the host. The observer is paused meanwhile so
        /// that loading does not mark the dialog modified, and the group counters are reset
        /// afterwards so newly created generic names continue after the highest existing number.
        /// </summary>
        public void SetMappingGroups(bool activeRtGroupsForConfig, ObservableCollection<IRtGroupModel> rtGroups)
        {
            mActiveRtGroupsForConfig = activeRtGroupsForConfig;

            if (mObserver != null)
            {
                mObserver.Deactivate();
            }

            // An empty collection adds nothing, but InitializeGroupIndices still runs and then
            // starts both counters at 1.
            if (rtGroups.Count > 0)
            {
                //don't use mMainModel.Groups = rtGroups; (see comment in GroupsViewModel : AddGroupCommand)
                foreach (IRtGroupModel rtGroup in rtGroups)
                {
                    // Each group goes through the RT group manager instead of being assigned to
                    // the model directly, so the manager can register it with its logical groups
                    // and validators.
                    mRtGroupManager.AddExistingRtGroup(rtGroup);
                }
            }

            if (mObserver != null)
            {
                mObserver.Activate();
            }

            InitializeGroupIndices(rtGroups);
        }

        /// <summary>
        /// Returns the live model collection, not a copy, so the caller sees later edits.
        /// </summary>
        public ObservableCollection<IRtGroupModel> GetMappingGroups()
        {
            return mMainModel.Groups;
        }

        /// <summary>
        /// Once set to true the observer is deactivated, since further edits cannot change the
        /// result; resetting to false reactivates it so the next edit is caught again.
        /// </summary>
        public bool IsModified
        {
            get
            {
                return mIsModified;
            }
            set
            {
                // Early return keeps repeated assignments from calling Activate or Deactivate
                // twice.
                if (mIsModified == value)
                {
                    return;
                }

                mIsModified = value;
                if (mIsModified)
                {
                    mObserver.Deactivate();
                }
                else
                {
                    mObserver.Activate();
                }
            }
        }

        public string Config { get; set; }

        private string DialogConfig { set; get; }

        /// <summary>
        /// The form itself is the control a host embeds or shows.
        /// </summary>
        public Control DialogControl
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Replaces the current groups with the content of a mapping file. Returns false with a
        /// message while a measurement runs or in PEX mode; on success validation messages for COM
        /// use are appended to errorMessage.
        /// </summary>
        public bool LoadMappingFile(string mappingFilePath, ref string errorMessage)
        {
            try
            {
                // Both guards reset errorMessage to a resource text and leave the model unchanged.
                if (MappingHelper.GetInstance().IsMeasurementRunning)
                {
                    errorMessage = Properties.Resources.Validation_Automation_Import;
                    return false;
                }

                if (MappingHelper.GetInstance().IsCANoePEX)
                {
                    errorMessage = Properties.Resources.Automation_Import_NotAllowed;
                    return false;
                }

                // Same combined activation flag as in MappingDialog_Load.
                bool activeRtGroupsAsDefault = MappingHelper.GetInstance().ActivateRtGroupsAsDefault || mActiveRtGroupsForConfig;
                Importer importer = new Importer(activeRtGroupsAsDefault, mRtGroupManager, mLogicalGroupManager);

                int originalRtGroupCount;
                // The false argument is what separates a load from AppendMappingFile, which passes
                // true; the returned original group count is not used here.
                if (importer.ImportGroups(mMainModel.Groups, false, mappingFilePath, out originalRtGroupCount, out errorMessage) == true)
                {
                    // ImportGroups has just overwritten errorMessage through its out parameter, so
                    // validation messages are appended to the import's own messages.
                    ValidateComMethod(ref errorMessage);

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Appends rather than replaces, so text already in errorMessage from the caller or
                // from ImportGroups stays in front of the exception text.
                errorMessage += ex.Message;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Validates quietly for automation callers: ShowAllErrors is switched off during
        /// validation and back on afterwards, and the collected ComErrorMessages are added to the
        /// message.
        /// </summary>
        private void ValidateComMethod(ref string errorMessage)
        {
            mValidationService.ResultCollector.ShowAllErrors = false;
            mValidationService.Validate(ValidationDisplayDepth.TreeElement, true);
            errorMessage = errorMessage + mValidationService.ResultCollector.ComErrorMessages;
            mValidationService.ResultCollector.ShowAllErrors = true;
        }

        /// <summary>
        /// Same guards and flow as LoadMappingFile, but the import keeps the existing groups and
        /// adds the file's groups to them.
        /// </summary>
        public bool AppendMappingFile(string mappingFilePath, ref string errorMessage)
        {
            try
            {
                if (MappingHelper.GetInstance().IsMeasurementRunning)
                {
                    errorMessage = Properties.Resources.Validation_Automation_Append;
                    return false;
                }

                if (MappingHelper.GetInstance().IsCANoePEX)
                {
                    errorMessage = Properties.Resources.Automation_Append_NotAllowed;
                    return false;
                }

                bool activeRtGroupsAsDefault = MappingHelper.GetInstance().ActivateRtGroupsAsDefault || mActiveRtGroupsForConfig;
                Importer importer = new Importer(activeRtGroupsAsDefault, mRtGroupManager, mLogicalGroupManager);

                int originalRtGroupCount;
                // True as the second argument selects appending to mMainModel.Groups.
                if (importer.ImportGroups(mMainModel.Groups, true, mappingFilePath, out originalRtGroupCount, out errorMessage) == true)
                {
                    ValidateComMethod(ref errorMessage);

                    return true;
                }
            }
            catch (Exception ex)
            {
                errorMessage += ex.Message;
                return false;
            }

            return false;
        }

        /// <summary>
        /// Writes the current groups to a file under the same measurement and PEX guards; no
        /// validation runs before the export.
        /// </summary>
        public bool SaveMappingFile(string mappingFilePath, ref string errorMessage)
        {
            try
            {
                if (MappingHelper.GetInstance().IsMeasurementRunning)
                {
                    errorMessage = Properties.Resources.Validation_Automation_Export;
                    return false;
                }

                if (MappingHelper.GetInstance().IsCANoePEX)
                {
                    errorMessage = Properties.Resources.Automation_Export_NotAllowed;
                    return false;
                }

                Exporter exporter = new Exporter();

                // The exporter sets errorMessage through its out parameter, replacing what the
                // caller passed in.
                return exporter.ExportGroups(mMainModel.Groups, mappingFilePath, out errorMessage);
            }
            catch (Exception ex)
            {
                errorMessage += ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Removes all mappings from the model through the importer, under the same guards as the
        /// file operations; returns true unless a guard or an exception stops it.
        /// </summary>
        public bool DeleteSymbolMappings(ref string errorMessage)
        {
            try
            {
                if (MappingHelper.GetInstance().IsMeasurementRunning)
                {
                    errorMessage = Properties.Resources.Validation_Automation_Delete;
                    return false;
                }

                if (MappingHelper.GetInstance().IsCANoePEX)
                {
                    errorMessage = Properties.Resources.Automation_Delete_NotAllowed;
                    return false;
                }

                bool activeRtGroupsAsDefault = MappingHelper.GetInstance().ActivateRtGroupsAsDefault || mActiveRtGroupsForConfig;
                Importer importer = new Importer(activeRtGroupsAsDefault, mRtGroupManager, mLogicalGroupManager);

                // Only the mapping relations are removed by this call, as its name says; the group
                // structure is passed as the live collection.
                importer.DeleteAllMappings(mMainModel.Groups);

                return true;
            }
            catch (Exception ex)
            {
                errorMessage += ex.Message;
                return false;
            }
        }

        #endregion // IMappingDialog

        #region private methods

        /// <summary>
        /// Validates all RT/Logical-Groups and directly Mapping-Groints.
        /// </summary>
        /// <param name="showErrorBox">Shows error-box if Validation failed.</param>
        /// <param name="handleAsError">Depends on value, Validation-error can trigger any action, e.g. close dialog.</param>
        /// <param name="validationDisplayDepth">depth of Validation of Groups/Cells.</param>
        internal void Validate(bool showErrorBox, bool handleAsError, ValidationDisplayDepth validationDisplayDepth)
        {
            // The result is stored in the service, so callers such as mBtnOK_Click read IsValid
            // afterwards instead of getting a return value.
            mValidationService.Validate(validationDisplayDepth, true);
            if (!mValidationService.IsValid)
            {
                if (showErrorBox)
                {
                    // handleAsError is only passed on to the result dialog; when showErrorBox is
                    // false an invalid model is reported only through the error and warning
                    // providers.
                    mDialogService.ShowValidationResultDialog(handleAsError, MappingHelper.GetInstance().ParentControl, Properties.Resources.Validation_ErrorHint_General);
                }
            }
        }
        #endregion

        #region event handling

        /// <summary>
        /// Passed to GroupsViewModel as a delegate so it can create logical group view models bound
        /// to this form's logical group manager.
        /// </summary>
        private LogicalGroupViewModel CreateLogicalViewModel(ILogicalGroupModel logicalGroupModel, BaseGroupViewModel parentGroupViewModel)
        {
            return new LogicalGroupViewModel(mLogicalGroupManager, logicalGroupModel, parentGroupViewModel);
        }

        /// <summary>
        /// Runs once when the form is first shown: builds the view models with the current
        /// measurement state, binds them to the MappingControl, validates the loaded groups without
        /// a message box, subscribes to change events on every level of the tree, and restores the
        /// saved splitter sizes.
        /// </summary>
        private void MappingDialog_Load(object sender, EventArgs e)
        {
            // are RT groups active for the connected bus?
            bool activeRtGroupsAsDefault = MappingHelper.GetInstance().ActivateRtGroupsAsDefault || mActiveRtGroupsForConfig;

            //view models:
            mGroupsViewModel = new GroupsViewModel(activeRtGroupsAsDefault, mRtGroupFactory, mRtGroupManager, mLogicalGroupManager, this.mMainModel, mDialogService, mApplication.IsMeasurementRunning, mIsCANoePEX, mValidationService, CreateLogicalViewModel);
            // mApplication.IsMeasurementRunning is read only here, so a measurement started while
            // the dialog is open is not reflected in these view models.
            mMappingsViewModel = new MappingsViewModel(activeRtGroupsAsDefault, mRtGroupManager, mLogicalGroupManager, this.mMainModel, mDialogService, mApplication.IsMeasurementRunning, mIsCANoe, mIsCANoePEX, mValidationService);
            mSearchViewModel = new SearchViewModel(mDialogService);

            // Initialize is called before the view models are assigned to the control.
            mMappingControl.Initialize(mIsCANoe, mIsCANoePEX, IsFunctionBusAvailable);
            mMappingControl.MappingsViewModel = mMappingsViewModel;
            mMappingControl.GroupsViewModel = mGroupsViewModel;
            mMappingControl.SearchViewModel = mSearchViewModel;

            //validate after loading cfg files:
            Validate(false, true, ValidationDisplayDepth.TreeElement);

            //check changings of collections and models:
            mMainModel.Groups.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Groups_CollectionChanged);

            // Groups loaded before Load raised no collection events, so their handlers are
            // attached here by hand; later additions are handled by the CollectionChanged handlers
            // subscribed above.
            foreach (IRtGroupModel rtGroup in mMainModel.Groups)
            {
                rtGroup.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Model_PropertyChanged);
                rtGroup.LogicalGroupModelList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(LogicalGroupModelList_CollectionChanged);

                foreach (ILogicalGroupModel logicalGroupModel in rtGroup.LogicalGroupModelList)
                {
                    logicalGroupModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Model_PropertyChanged);
                    logicalGroupModel.MappingRelationModelList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(MappingRelationModelList_CollectionChanged);

                    foreach (IMappingRelationModel mappingRelationModel in logicalGroupModel.MappingRelationModelList)
                    {
                        mappingRelationModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Model_PropertyChanged);
                    }
                }
            }

            //restore size of splitter panels
            mMappingControl.SymbolExplorerSplitterPosition = mDialogSplitterPosition.SymbolExplorerSplitterPosition;
            mMappingControl.GroupExplorerSplitterPosition = mDialogSplitterPosition.GroupExplorerSplitterPosition;
        }

        /// <summary>
        /// Asks before discarding edits when the dialog closes by any way other than OK; answering
        /// No cancels the close. Only a close that goes through stores the position and splitter
        /// sizes in the static fields.
        /// </summary>
        private void MappingDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // DialogResult is OK only after mBtnOK_Click accepted the input, so a successful OK
            // closes without asking even when the model was modified.
            if (IsModified && DialogResult != DialogResult.OK)
            {
                DialogResult result = mDialogService.ShowMessageBox(String.Format(Properties.Resources.DiscardHint), Properties.Resources.GeneralHint_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.No)
                {
                    // Returning early also skips saving the position, since the form stays open.
                    e.Cancel = true;
                    return;
                }
            }

            //preserve dialog position
            mDialogPosition = this.Bounds;

            //preserve size of splitter panels
            mDialogSplitterPosition.SymbolExplorerSplitterPosition = mMappingControl.SymbolExplorerSplitterPosition;
            mDialogSplitterPosition.GroupExplorerSplitterPosition = mMappingControl.GroupExplorerSplitterPosition;
        }

        private void MappingDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            MappingHelper.GetInstance().ShowHelp(MappingHelper.HelpContext.Main);
        }

        private void mBtnHelp_Click(object sender, EventArgs e)
        {
            // Only a click that focused the button opens help, matching the OK button's handling
            // of mnemonic keys.
            if (mBtnHelp.Focused)
            {
                MappingHelper.GetInstance().ShowHelp(MappingHelper.HelpContext.Main);
            }
        }

        /// <summary>
        /// The designer gives mBtnOK DialogResult OK, and the button assigns that to the form
        /// before Click is raised; this handler only closes the door again by setting None when
        /// validation fails or the user declines a warning.
        /// </summary>
        private void mBtnOK_Click(object sender, EventArgs e)
        {
            // A mnemonic such as Alt+O raises Click without moving focus, so such presses never
            // close the dialog.
            if (mBtnOK.Focused)
            {
                Validate(true, true, ValidationDisplayDepth.TreeElement);
                if (!mValidationService.IsValid)
                {
                    // Error already displayed inside validation, so just no OK for this dialog
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // Warning dialogs are only considered when the grid validator reports warnings;
                // without them the OK result set by the button stays and the dialog closes.
                if (mValidationService.GUIGridValidator.General.HasErrors(ValidationErrorClass.Warning))
                {
                    // Starts at Yes so that when every warning dialog is suppressed by its "do not
                    // show again" setting the dialog still closes.
                    DialogResult result = DialogResult.Yes;
                    bool doNotShowAgain = false;

                    // continue asking only if show again marker was not set
                    if (MappingHelper.GetInstance().WarnIfDuplicateDestination && mModelState.HasDuplicateDestinationSymbols)
                    {
                        // The first dialog's answer is taken directly; a checked "do not show
                        // again" box clears the helper flag so this warning is skipped next time.
                        result = mDialogService.ShowWarnInfoDialog(WarnInfoDialog.DlgStyles.DoNotShowAgain, "WarnIfSymbolSeveralTimesAsMappingTarget", Properties.Resources.WarningInfoDlg_CheckBox_Text, Properties.Resources.WarningInfoDlg_Text, this.Text, out doNotShowAgain);
                        MappingHelper.GetInstance().WarnIfDuplicateDestination = !doNotShowAgain;
                    }

                    if (MappingHelper.GetInstance().WarnIfDataTypeMismatch && mModelState.HasDataTypeWarning)
                    {
                        // Any answer other than Yes forces No, while Yes keeps the earlier result;
                        // so one refusal in any of the dialogs keeps the form open. Example: Yes,
                        // then No, then Yes gives No.
                        result = mDialogService.ShowWarnInfoDialog(WarnInfoDialog.DlgStyles.DoNotShowAgain, "WarnIfSymbolDataTypeMismatchFound", Properties.Resources.DatatypeMismatch_CheckBox_Text, Properties.Resources.DatatypeMismatch_WarningInfoDlg_Text, this.Text, out doNotShowAgain) != DialogResult.Yes ? DialogResult.No : result;
                        MappingHelper.GetInstance().WarnIfDataTypeMismatch = !doNotShowAgain;
                    }

                    if (MappingHelper.GetInstance().WarnIfSeparateTransmissionFlag && mModelState.HasSeparateTransmissionFlagWarning)
                    {
                        result = mDialogService.ShowWarnInfoDialog(WarnInfoDialog.DlgStyles.DoNotShowAgain, "WarnIfTransmissionFlagFound", Properties.Resources.SeparateTransmissionFlag_Checkbox_Text, Properties.Resources.SeparateTransmissionFlag_WarningInfoDlg_Text, this.Text, out doNotShowAgain) != DialogResult.Yes ? DialogResult.No : result;
                        MappingHelper.GetInstance().WarnIfSeparateTransmissionFlag = !doNotShowAgain;
                    }

                    // DialogResult.None keeps the form open so the user can correct the mappings.
                    if (result == DialogResult.Yes)
                    {
                        // OK to close dialog
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        // No OK yet , wait for user to correct the issues
                        this.DialogResult = DialogResult.None;
                    }
                }
                else
                {
                    // no warnings anymore, no more questions. Simply set the Dialog result.
                }
            }
            else
            {
                //OK-button was not focused, e.g. mnemonic ALT+O keys -> no closing dialog
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Every property change on a subscribed RT group, logical group or mapping relation
        /// revalidates at data grid row depth.
        /// </summary>
        private void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            mValidationService.Validate(ValidationDisplayDepth.DataGridRow, false);
        }

        /// <summary>
        /// Keeps the property subscriptions of mapping relations in step with their list: removed
        /// items are unsubscribed and added ones subscribed, followed by one revalidation.
        /// </summary>
        private void MappingRelationModelList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                // Removing with a new delegate instance works because delegates compare equal when
                // target and method match.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    {
                        foreach (object item in e.OldItems)
                        {
                            System.ComponentModel.INotifyPropertyChanged model = item as System.ComponentModel.INotifyPropertyChanged;
                            if (model != null)
                            {
                                model.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(Model_PropertyChanged);
                            }
                        }
                        mValidationService.Validate(ValidationDisplayDepth.DataGridRow, false);
                        break;
                    }
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    {
                        foreach (object item in e.NewItems)
                        {
                            System.ComponentModel.INotifyPropertyChanged model = item as System.ComponentModel.INotifyPropertyChanged;
                            if (model != null)
                            {
                                model.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Model_PropertyChanged);
                            }
                        }
                        mValidationService.Validate(ValidationDisplayDepth.DataGridRow, false);
                        break;
                    }
                // Replace, Move and Reset neither change subscriptions nor revalidate.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                default:
                    break;
            }
            
        }

        /// <summary>
        /// Handles logical groups added to or removed from an RT group, including the list and
        /// property handlers of their mapping relations, so one subscription covers the whole
        /// branch.
        /// </summary>
        private void LogicalGroupModelList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    {
                        foreach (object item in e.OldItems)
                        {
                            // Only items of the concrete LogicalGroupModel type are handled; other
                            // ILogicalGroupModel implementations are skipped.
                            LogicalGroupModel model = item as LogicalGroupModel;
                            if (model != null)
                            {
                                model.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(Model_PropertyChanged);
                                model.MappingRelationModelList.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(MappingRelationModelList_CollectionChanged);

                                foreach (IMappingRelationModel mappingModel in model.MappingRelationModelList)
                                {
                                    mappingModel.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(Model_PropertyChanged);
                                }
                            }
                        }
                        mValidationService.Validate(ValidationDisplayDepth.DataGridRow, false);
                        break;
                    }
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    {
                        foreach (object item in e.NewItems)
                        {
                            LogicalGroupModel model = item as LogicalGroupModel;
                            if (model != null)
                            {
                                model.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Model_PropertyChanged);
                                model.MappingRelationModelList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(MappingRelationModelList_CollectionChanged);

                                foreach (IMappingRelationModel mappingModel in model.MappingRelationModelList)
                                {
                                    mappingModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Model_PropertyChanged);
                                }

                            }
                        }
                        mValidationService.Validate(ValidationDisplayDepth.DataGridRow, false);
                        break;
                    }
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles RT groups added to or removed from the model: their own property handler, their
        /// logical group list handler and the property handlers of their logical groups.
        /// </summary>
        private void Groups_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    {
                        foreach (object item in e.OldItems)
                        {
                            // As in the handler above, only the concrete RtGroupModel type is
                            // wired or unwired.
                            RtGroupModel model = item as RtGroupModel;
                            if (model != null)
                            {
                                model.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(Model_PropertyChanged);
                                model.LogicalGroupModelList.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(LogicalGroupModelList_CollectionChanged);

                                foreach (ILogicalGroupModel logicalModel in model.LogicalGroupModelList)
                                {
                                    logicalModel.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(Model_PropertyChanged);
                                }
                            }
                        }
                        mValidationService.Validate(ValidationDisplayDepth.DataGridRow, false);
                        break;
                    }
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    {
                        foreach (object item in e.NewItems)
                        {
                            RtGroupModel model = item as RtGroupModel;
                            if (model != null)
                            {
                                model.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Model_PropertyChanged);
                                model.LogicalGroupModelList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(LogicalGroupModelList_CollectionChanged);

                                // Only logical group property handlers are attached here; the
                                // mapping relation lists of these logical groups are not
                                // subscribed by this handler.
                                foreach (ILogicalGroupModel logicalModel in model.LogicalGroupModelList)
                                {
                                    logicalModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Model_PropertyChanged);
                                }
                            }
                        }
                        mValidationService.Validate(ValidationDisplayDepth.DataGridRow, false);
                        break;
                    }
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                default:
                    break;
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Sets the next numbers MappingHelper uses for new generic group names to one above the
        /// highest found. Example: RT numbers 2 and 5 and logical numbers 1, 4 and 3 give 6 and 5;
        /// with no numbered groups both counters start at 1.
        /// </summary>
        private void InitializeGroupIndices(ObservableCollection<IRtGroupModel> rtGroups)
        {
            int highestRtGroupIndex = 0;
            int highestLogicalGroupIndex = 0;

            GetHighestGroupIndices(rtGroups, out highestRtGroupIndex, out highestLogicalGroupIndex);

            int rtGroupIndex = highestRtGroupIndex + 1;
            int logicalGroupIndex = highestLogicalGroupIndex + 1;

            MappingHelper.InitializeGroupIndices(rtGroupIndex, logicalGroupIndex);

        }

        /// <summary>
        /// RT numbers are only taken from groups whose name starts with the generic RT prefix;
        /// logical numbers are taken from every RT group.
        /// </summary>
        private void GetHighestGroupIndices(ObservableCollection<IRtGroupModel> rtGroups, out int highestRtGroupIndex, out int highestLogicalGroupIndex)
        {
            highestRtGroupIndex = 0;
            highestLogicalGroupIndex = 0;

            List<int> rtIndexNumberList = new List<int>();
            List<int> logicalIndexNumberList = new List<int>();

            foreach (IRtGroupModel rtGroup in rtGroups)
            {
                // Both branches collect logical numbers; the else branch additionally collects the
                // RT number, which is the only difference between them.
                if (rtGroup.Name.StartsWith(JaldaNex.MappingDialog.Properties.Resources.GenericRTGroupName) == false)
                {
                    //imported RT group (not starting with GenericRTGroupName)
                    GetLogicalIndexList(logicalIndexNumberList, rtGroup);
                }
                else
                {
                    GetLogicalIndexList(logicalIndexNumberList, rtGroup);
                    GetRtIndexList(rtIndexNumberList, rtGroup);
                }
            }

            highestRtGroupIndex = GetHighestIndex(rtIndexNumberList);
            highestLogicalGroupIndex = GetHighestIndex(logicalIndexNumberList);
        }

        /// <summary>
        /// Strips the generic or the imported logical prefix, whichever the name starts with, and
        /// keeps the rest only if it parses as an integer. Example: a generic prefix followed by
        /// "12" yields 12; a name with neither prefix is parsed whole, so "7" yields 7 while a name
        /// with letters adds nothing.
        /// </summary>
        private void GetLogicalIndexList(List<int> logNumberList, IRtGroupModel rtGroup)
        {
            foreach (ILogicalGroupModel logGroup in rtGroup.LogicalGroupModelList)
            {
                int offset = 0;
                if (logGroup.Name.StartsWith(JaldaNex.MappingDialog.Properties.Resources.GenericLogicalGroupName))
                {
                    // The generic prefix is tested first, so a name matching both prefixes loses
                    // only the generic one.
                    offset = JaldaNex.MappingDialog.Properties.Resources.GenericLogicalGroupName.Length;
                }
                else if (logGroup.Name.StartsWith(JaldaNex.MappingDialog.Properties.Resources.ImportedLogicalGroupName))
                {
                    offset = JaldaNex.MappingDialog.Properties.Resources.ImportedLogicalGroupName.Length;
                }

                string indexString = logGroup.Name.Substring(offset);
                int indexNumber = 0;
                if (Int32.TryParse(indexString, out indexNumber))
                {
                    logNumberList.Add(indexNumber);
                }
            }
        }

        private void GetRtIndexList(List<int> rtNumberList, IRtGroupModel rtGroup)
        {
            // Safe to cut the prefix off because callers only pass groups whose name starts with
            // GenericRTGroupName; a suffix that is not an integer adds nothing to the list.
            string indexString = rtGroup.Name.Substring(JaldaNex.MappingDialog.Properties.Resources.GenericRTGroupName.Length);
            int indexNumber = 0;
            if (Int32.TryParse(indexString, out indexNumber))
            {
                rtNumberList.Add(indexNumber);
            }
        }

        /// <summary>
        /// Returns the largest number in the list, or 0 for an empty list. Example: [4, 9, 2] is
        /// sorted to [2, 4, 9] and 9 is returned.
        /// </summary>
        private int GetHighestIndex(List<int> numberList)
        {
            int highestIndex = 0;
            if (numberList.Count > 0)
            {
                // Sorting changes the caller's list in place; only its last element is used.
                numberList.Sort();
                int[] numbers = numberList.ToArray();

                highestIndex = numbers[numbers.Length - 1];
            }
            return highestIndex;
        }

        #endregion
    }
}
