using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Windows.Input;
using JaldaNex.A429.IG.Controller.GUICommands;
using JaldaNex.A429.IG.Controller.RuntimeCommands;
using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Model.FrameModel;
using JaldaNex.A429.IG.Model.Persistence.GUI;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Model.SignalModel;
using JaldaNex.A429.IG.Persistency;
using JaldaNex.A429.IG.Properties;
using JaldaNex.A429.IG.Util;
using JaldaNex.A429.IG.View.FrameSignalPayloadView;
using JaldaNex.A429.IG.View.Presenters;
using JaldaNex.A429.IG.View.SendItemGrid;
using JaldaNex.A429.IG.View.SendItemGrid.DragDropAndCopyPaste;
using JaldaNex.A429.IG.View.SignalGeneratorConfiguration;
using JaldaNex.Database;
using JaldaNex.Miscellaneous.InteractiveGenerator;
using JaldaNex.Serialization;
using JaldaNex.SignalGenerators;
using Vector.ValidationFramework;
using GeneratorType = JaldaNex.SignalGenerators.GeneratorType;
using ICommand = JaldaNex.Miscellaneous.InteractiveGenerator.ICommand;
namespace JaldaNex.A429.IG.Controller
{
    /// <summary>
    ///     This class holds the one and only one Controller instance. It handles communication between components of the
    ///     application and contains all logic to configurate and execute the application. It is persistent and serializable to
    ///     a *.cfg-file.
    /// </summary>
    [Serializable]
    [RequiredApplicationVersion(100)]
    [Versionable(1, 0, 3)]
    internal class Controller : DisposeCheckClass, IDisposable, ISerializable    
    {
        /// <summary>
        /// Commands enter this list only after running on the model without error and only if they
        /// modify the configuration. The redo list is cleared whenever a new command is recorded,
        /// so the two lists always describe one linear history.
        /// </summary>
        private UndoRedoList<IGUICommand> mUndoList = new UndoRedoList<IGUICommand>();
        private UndoRedoList<IGUICommand> mRedoList = new UndoRedoList<IGUICommand>();

        private MainControl mView;
        private CANwinCommunicator mCANoeCommunicator;
        private ConfigurationModel mModel;
        private IGDataExchangeClient mDataExchangeClient;
        private bool mMeasurementRunning;
        private Vector.SymbolSelection.Controls.SymbolSelectionDialog mSymbolSelectionDialog;

        private List<FramePresenter> mSelectedFramePresentersBackup;
        private FramePresenter mPreviouslyFocusedFramePresenter;

        private GridViewSettings mSendItemGridViewSettings;
        private GridViewSettings mFramePayloadViewSettings;
        private MainControlSettings mMainControlSettings;

        private bool mPayloadChangesSuspended;

        /// <summary>
        /// Defaults to true. While false, measurement state changes are still stored but are not
        /// pushed to the view.
        /// </summary>
        private bool mBlockActive = true;

        //Implementation of Requirement REQ_3556 Open create windows from selected row 

        private SendListItem mPersistentFocusedSendListItem;

        internal bool BlockActive
        {
            get { return mBlockActive; }
            set { mBlockActive = value; }
        }

        #region PersistenceNames

        /// <summary>
        /// These keys are part of the persisted configuration format. Renaming one, including the
        /// doubled "MainControlSettingsSettings", would stop existing files from loading that
        /// value.
        /// </summary>
        private static class PersistenceNames
        {
            internal static readonly string Model = "Model";
            internal static readonly string SendItemGridViewSettings = "SendItemGridViewSettings";
            internal static readonly string FrameSignalGridViewSettings = "FrameSignalGridViewSettings";
            internal static readonly string MainControlSettings = "MainControlSettingsSettings";
            internal static readonly string FocusedSendListItem = "FocusedSendListItem";
        }

        #endregion

        /// <summary>
        ///     Constructs a new controller with the given model, that will always be valid.
        /// </summary>
        /// <param name="model">the model</param>
        /// <exception cref="ArgumentNullException">If model is null.</exception>
        internal Controller(ConfigurationModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model must not be null.");
            }

            // Everything else in the controller relies on this model, so construction fails when
            // none is given.
            mModel = model;
            mDataExchangeClient = new IGDataExchangeClient(mModel);
            mSendItemGridViewSettings = new GridViewSettings();
            mFramePayloadViewSettings = new GridViewSettings();
            mMainControlSettings = new MainControlSettings();
        }

        /// <summary>
        ///     Deserialization Constructor
        /// </summary>
        /// <param name="info">Serialization Info</param>
        /// <param name="context">Serialization Context</param>
        protected Controller(SerializationInfo info, StreamingContext context)
        {
            // Field keys must match the ones written in GetObjectData. Missing keys make GetValue
            // throw a SerializationException.
            mModel = (ConfigurationModel)info.GetValue(PersistenceNames.Model, typeof(ConfigurationModel));
            mSendItemGridViewSettings =
                (GridViewSettings)info.GetValue(PersistenceNames.SendItemGridViewSettings, typeof(GridViewSettings));
            mFramePayloadViewSettings =
                (GridViewSettings)info.GetValue(PersistenceNames.FrameSignalGridViewSettings, typeof(GridViewSettings));
            mMainControlSettings =
                (MainControlSettings)info.GetValue(PersistenceNames.MainControlSettings, typeof(MainControlSettings));
            // The data exchange client is not persisted. It is rebuilt here around the
            // deserialized model, just as in the normal constructor.
            mDataExchangeClient = new IGDataExchangeClient(mModel);

            //Implementation of Requirement REQ_3556 Open create windows from selected row 

            //Test if there is already a persistent version of focused send list item
            if (((SerializationVersion)
                 info.GetValue("SerializationVersion", typeof(SerializationVersion))).IsGreaterOrEqualTo(
                     new SerializationVersion(1, 0, 1)))
            {
                // Files from versions before 1.0.1 have no focused item entry, so it is only read
                // for 1.0.1 and later. Otherwise it stays null and the view focuses the first
                // item.
                mPersistentFocusedSendListItem =
                    (SendListItem)
                    info.GetValue(PersistenceNames.FocusedSendListItem, typeof(SendListItem));
            }
        }

        /// <summary>
        ///     Releases the resources of this Controller instance and supresses the finalizer of this instance.
        /// </summary>
        public void Dispose()
        {
            // The finalizer does nothing, so suppressing it only avoids a needless finalization
            // pass.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Releases the managed and unmanaged resources of this Controller instance if it owns any. If it is overwritten
        ///     it has to be ensured that the parent always gets called.
        /// </summary>
        /// <param name="disposing"><c>True</c> if the Dispose(bool) method was called directly, <c>false</c> otherwise.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers are detached before the model is disposed, so a disposed model cannot
                // call back into this controller.
                if (mModel != null)
                {
                    mModel.ItemCountChanged -= ItemCountChanged;
                    if (mModel.DataBaseAdapter != null)
                    {
                        mModel.DataBaseAdapter.DatabaseChanged -= DatabaseChanged;
                    }

                    mModel.Dispose();
                    mModel = null;
                }

                if (mCANoeCommunicator != null)
                {
                    mCANoeCommunicator.CANwinOptionsChanged -= CANWinSettingsDidChange;
                    mCANoeCommunicator.CANwinHardwareConfigurationChanged -= CANWinHardwareConfigurationChanged;
                    mCANoeCommunicator = null;
                }

                if (mView != null)
                {
                    mView.CANoeHelpRequested -= OnlineHelpRequested;
                    mView.UndoTriggeredInGUI -= UndoTriggeredInGUI;
                    mView.RedoTriggeredInGUI -= RedoTriggeredInGUI;
                    mView.SuspendPayloadChangesToggledInGUI -= SuspendPayloadChangesToggledInGUI;

                    mView.SendItemGridControl.RawFrameAdded -= RawFrameAdded;
                    mView.SendItemGridControl.DbFrameAdded -= DbFrameAdded;
                    mView.SendItemGridControl.FramePropertiesChanged -= FramePropertiesModifiedInGUI;
                    mView.SendItemGridControl.UserCommentChanged -= UserCommentChangedInGUI;
                    mView.SendItemGridControl.TriggerConditionChanged -= TriggerConditionModifiedInGUI;
                    mView.SendItemGridControl.ToggleSendItemCommandIssued -= ToggleSendCommandIssuedInGUI;
                    mView.SendItemGridControl.SendItemSelectionChanged -= SendItemSelectionChangedInGUI;
                    mView.SendItemGridControl.DeleteSendItemCommandIssued -= DeleteItemCommandIssuedInGUI;
                    mView.SendItemGridControl.ItemPositionChanged -= PositionOfListItemChanged;
                    mView.SendItemGridControl.SendItemCopy -= CopyItemsToClipboard;
                    mView.SendItemGridControl.SendItemDropOrPaste -= SendItemDropOrPaste;
                    mView.SendItemGridControl.ItemDragOverSendList -= DragOver;
                    mView.SendItemGridControl.SelectDatabaseItemTriggered -= SelectDatabaseItemTriggeredInGUI;
                    mView.SendItemGridControl.UndoTriggeredInSendList -= UndoTriggeredInGUI;
                    mView.SendItemGridControl.RedoTriggeredInSendList -= RedoTriggeredInGUI;
                    mView.SendItemGridControl.DragAndDropTriggered -= DragAndDropTriggeredInGUI;
                    mView.SendItemGridControl.A429XDataImportTriggeredInGui -= A429XDataImportTriggeredInGui;


                    mView.FramePayloadViewControl.FramePayloadChangedInGUI -= FramePayloadChangedInGUI;
                    mView.FramePayloadViewControl.PropertiesOfSignalChangedInGUI -= SignalPropertiesChangedInGUI;
                    mView.FramePayloadViewControl.SignalGeneratorConfigurationOpened -=
                        SignalGeneratorConfigurationOpened;
                    mView.FramePayloadViewControl.SignalGeneratorStateChanged -= SignalGeneratorStateChangedInGUI;

                    // The view may already have been disposed by its parent form, so it is only
                    // disposed here if it is still alive.
                    if (!mView.IsDisposed)
                    {
                        mView.Dispose();
                    }
                    mView = null;
                }

                if (mUndoList != null)
                {
                    mUndoList.Dispose();
                    mUndoList = null;
                }

                if (mRedoList != null)
                {
                    mRedoList.Dispose();
                    mRedoList = null;
                }
            }

            // Marks the instance as disposed even when called with disposing false. After this,
            // ThrowDisposedExceptionIfNecessary rejects serialization and configuration queries.
            Disposed = true;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~Controller()
        {
        }

        /// <summary>
        ///     Method overwritten by ISerializable that is called when this object is to be serialized. The stored elements can
        ///     be restored in the class constructor with the same parameters, that were used to store the data.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        /// <exception cref="InvalidOperationException">If mModel is null, because persisting the model is essential.</exception>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            ThrowDisposedExceptionIfNecessary();

            if (mModel == null)
            {
                throw new InvalidOperationException("mModel must not be null when serializing.");
            }

            // The model is always written. The view settings below are only refreshed when a view
            // exists.
            info.AddValue(PersistenceNames.Model, mModel);

            //Implementation of Requirement REQ_3556 Open create windows from selected row

            SendListItem currentSendListItem = null;

            // Without a view, the settings loaded at deserialization or created by the constructor
            // are written back unchanged.
            if (mView != null)
            {
                mSendItemGridViewSettings.Clear();
                mView.SendItemGridControl.FillSettingsInto(mSendItemGridViewSettings);
                mFramePayloadViewSettings.Clear();
                mView.FramePayloadViewControl.FillSettingsInto(mFramePayloadViewSettings);
                mView.FillSettingsInto(mMainControlSettings);

                //Implementation of Requirement REQ_3556 Open create windows from selected row

                var currentFocusedPresenterGUI = mView.GetFocusedPresenter();

                // The focused item stays null when nothing is focused, and a null entry is still
                // written so the key always exists.
                if (currentFocusedPresenterGUI != null)
                {
                    currentSendListItem = currentFocusedPresenterGUI.GetSendListItem();
                }
            }

            //Implementation of Requirement REQ_3556 Open create windows from selected row
            info.AddValue(PersistenceNames.FocusedSendListItem, currentSendListItem);

            info.AddValue(PersistenceNames.SendItemGridViewSettings, mSendItemGridViewSettings);
            info.AddValue(PersistenceNames.FrameSignalGridViewSettings, mFramePayloadViewSettings);
            info.AddValue(PersistenceNames.MainControlSettings, mMainControlSettings);
        }

        /// <summary>
        ///     Initializes this controller by taking an instance of an CANoe communicator set up with a CANoe/CANwin instance and
        ///     keeping it as reference for output, as well as subscribing to events of this and sub-components. Has to be called
        ///     after this controller has been constructed.
        /// </summary>
        /// <param name="canoeCommunicator">An instance of the CANoe Communicator. Has to be set un using a CANwin instance.</param>
        internal void Initialize(CANwinCommunicator canoeCommunicator)
        {
            // Must run before GetMainControl, because InitializeView uses the communicator stored
            // here.
            ThrowDisposedExceptionIfNecessary();

            mCANoeCommunicator = canoeCommunicator;
            mCANoeCommunicator.CANwinOptionsChanged += CANWinSettingsDidChange;
            mCANoeCommunicator.CANwinHardwareConfigurationChanged += CANWinHardwareConfigurationChanged; 

            mDataExchangeClient.CANwinController = mCANoeCommunicator;
            mModel.ItemCountChanged += ItemCountChanged;
            // The model is wired to the database, event factory and configuration of the
            // communicator. The ItemCountChanged handler is attached first so that any item change
            // raised during initialization already reaches this controller.
            mModel.Initialize(canoeCommunicator.GetDatabase(), canoeCommunicator.GetConfiguredEventFactory(),
                              canoeCommunicator.GetConfiguration(), canoeCommunicator);

            UserDefinedConfig.DefaultSignalImportAndExportFilePath = mCANoeCommunicator.GetDefaultFilePath();
        }

        /// <summary>
        ///     Gets the main control UI component of this controller.
        /// </summary>
        /// <returns>The main control UI component.</returns>
        internal Control GetMainControl()
        {
            // The view is created lazily, once, on first request. Later calls return the same
            // instance.
            if (mView != null)
            {
                return mView;
            }

            InitializeView();

            return mView;
        }

        /// <summary>
        ///     Creates the main control, applies the stored GUI settings, subscribes to the events of the view and fills it
        ///     with the items of the model.
        /// </summary>
        private void InitializeView()
        {
            // Requires Initialize to have run, since the communicator supplies the dialog and
            // settings.
            mSymbolSelectionDialog = mCANoeCommunicator.GetSymbolSelectionDialog();
            mView = new MainControl(mCANoeCommunicator.GetCANWinSettings());

            // Empty settings are skipped, so a new configuration keeps the default layout of each
            // grid.
            if (!mSendItemGridViewSettings.IsEmpty())
            {
                mView.SendItemGridControl.ApplySettings(mSendItemGridViewSettings);
            }

            if (!mFramePayloadViewSettings.IsEmpty())
            {
                mView.FramePayloadViewControl.ApplySignalGridSettings(mFramePayloadViewSettings);
            }

            if (!mMainControlSettings.IsEmpty())
            {
                mView.ApplySettings(mMainControlSettings);
            }

            mView.CANoeHelpRequested += OnlineHelpRequested;
            mView.UndoTriggeredInGUI += UndoTriggeredInGUI;
            mView.RedoTriggeredInGUI += RedoTriggeredInGUI;
            mView.SuspendPayloadChangesToggledInGUI += SuspendPayloadChangesToggledInGUI;

            mView.SendItemGridControl.RawFrameAdded += RawFrameAdded;
            mView.SendItemGridControl.DbFrameAdded += DbFrameAdded;
            mView.SendItemGridControl.FramePropertiesChanged += FramePropertiesModifiedInGUI;
            mView.SendItemGridControl.UserCommentChanged += UserCommentChangedInGUI;
            mView.SendItemGridControl.TriggerConditionChanged += TriggerConditionModifiedInGUI;
            mView.SendItemGridControl.ToggleSendItemCommandIssued += ToggleSendCommandIssuedInGUI;
            mView.SendItemGridControl.SendItemSelectionChanged += SendItemSelectionChangedInGUI;
            mView.SendItemGridControl.DeleteSendItemCommandIssued += DeleteItemCommandIssuedInGUI;
            mView.SendItemGridControl.ItemPositionChanged += PositionOfListItemChanged;
            mView.SendItemGridControl.SendItemCopy += CopyItemsToClipboard;
            mView.SendItemGridControl.SendItemDropOrPaste += SendItemDropOrPaste;
            mView.SendItemGridControl.ItemDragOverSendList += DragOver;
            mView.SendItemGridControl.SelectDatabaseItemTriggered += SelectDatabaseItemTriggeredInGUI;
            mView.SendItemGridControl.UndoTriggeredInSendList += UndoTriggeredInGUI;
            mView.SendItemGridControl.RedoTriggeredInSendList += RedoTriggeredInGUI;
            mView.SendItemGridControl.DragAndDropTriggered += DragAndDropTriggeredInGUI;
            mView.SendItemGridControl.A429XDataImportTriggeredInGui += A429XDataImportTriggeredInGui;

            mView.FramePayloadViewControl.FramePayloadChangedInGUI += FramePayloadChangedInGUI;
            mView.FramePayloadViewControl.PropertiesOfSignalChangedInGUI += SignalPropertiesChangedInGUI;
            mView.FramePayloadViewControl.SignalGeneratorConfigurationOpened +=
                SignalGeneratorConfigurationOpened;
            mView.FramePayloadViewControl.SignalGeneratorStateChanged += SignalGeneratorStateChangedInGUI;

            // This is attached here rather than in Initialize. Without a view, database changes
            // therefore do not update the undo and redo commands.
            mModel.DataBaseAdapter.DatabaseChanged += DatabaseChanged;

            // Items are added before focusing, because focusing by ID needs the presenters to
            // exist.
            mView.SendItemGridControl.AddItems(mModel.SendListItems);
            mView.SendItemGridControl.SetSelectedItemByIndex(0);

            if (mModel.SendListItems.Count > 0)
            {
                //Implementation of Requirement REQ_3556 Open create windows from selected row
                if (mPersistentFocusedSendListItem == null)
                {
                    // A restored focused item takes precedence over the first row. Its ID must
                    // still exist in the list for the focus to land on it.
                    mView.SendItemGridControl.FocusSendItemByID(mModel.SendListItems[0].ItemID);
                }
                else
                {
                    mView.SendItemGridControl.FocusSendItemByID(mPersistentFocusedSendListItem.ItemID);
                }

                mView.FramePayloadViewControl.ActivateTabPages(mView.GetFocusedPresenter());
            }
            else
            {
                // With an empty list, focus and selection are cleared explicitly so the payload
                // view shows no stale item.
                mView.SendItemGridControl.FocusedPresenter = null;
                mView.SendItemGridControl.SelectedPresenters = null;
            }

            UpdateAllButtonStates();

            // If the host does not allow configuration changes, the view is switched to read-only
            // after all items are in place.
            if (!mCANoeCommunicator.AreConfigurationChangesAllowed())
            {
                mView.DisableConfigurationChanges();
            }

            // Runs last so every presenter added above gets its error marks against the current
            // number of A429 channels.
            ValidateAllFramePresenters();
        }

        /// <summary>
        /// This function is to trigger import flow
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void A429XDataImportTriggeredInGui(Object sender, EventArgs e)
        {

            // A cancelled file dialog, a failed load or a file with no words ends the import
            // without creating a command. Nothing then reaches the undo list.
            A429IGConfigFileExport import = new A429IGConfigFileExport();
            string fileName = import.GetOpenFileName();

            if (string.IsNullOrWhiteSpace(fileName))
            {
                return;
            }

            A429IGWordDefinitions fileImportData = import.Load(fileName);

            if (null == fileImportData)
            {
                return;
            }

            if (fileImportData.A429IGWordSequence.Count == 0)
            {
                return;
            }
            // Imported words are appended after the current last row. A gap time of 0 is passed,
            // so no spacing is added by this caller.
            decimal importFromRowIndex = mView.SendItemGridControl.GetXtraGridView().RowCount;
            decimal gapTime = 0;

            ImportAndAppendItems importAndAppendItems = new ImportAndAppendItems(fileImportData, importFromRowIndex, gapTime, mModel);

            ExecuteCommand(importAndAppendItems);
        }

        #region UndoRedoandPausePayload Button State Methods

        /// <summary>
        /// Updates if the buttons for pausing the payload changes and sending cyclic frames are enabled.
        /// </summary>
        private void UpdateAllButtonStates()
        {
            UpdatePausePayloadChangesButtonState();
            UpdateUndoRedoButtonState();
            UpdateDeleteButtonState();
            UpdateSendButtonState();
        }

        private void UpdatePausePayloadChangesButtonState()
        {
            // When measurement stops, payload suspension is lifted, because pausing is only
            // offered while measurement runs.
            if (!mMeasurementRunning && mPayloadChangesSuspended)
            {
                SetPayloadChangesSuspension(false);
            }

            mView.IsPausePayloadChangesAllowed = mMeasurementRunning;
        }

        /// <summary>
        ///     Enables the manual sending buttons of the send item grid if measurement is running and disables them if no
        ///     measurement is running.
        /// </summary>
        private void UpdateSendButtonState()
        {
            // Manual send buttons are usable only during measurement, because there is nothing to
            // send to otherwise.
            mView.SendItemGridControl.EnableManualSendingButtons = mMeasurementRunning;
        }

        #endregion UndoRedoandPausePayload Button State Methods

        #region SetMeasurementIsRunning

        /// <summary>
        ///     Informs the controller about changes in the measurement that is running in CANoe
        /// </summary>
        /// <param name="measurementIsRunning">Set to <c>true</c> if measurement is running, <c>false</c> otherwise.</param>
        internal void SetMeasurementIsRunning(bool measurementIsRunning)
        {
            // The flag is kept even without a view or while BlockActive is false. InitializeView
            // and later updates then read the current state.
            mMeasurementRunning = measurementIsRunning;

            if (mView != null && BlockActive)
            {
                UpdatePausePayloadChangesButtonState();
                UpdateSendButtonState();
                mView.FramePayloadViewControl.SetIsMeasurementRunning(measurementIsRunning);
            }
        }

        #endregion SetMeasurementIsRunning

        #region GetConfigurationCommands

        /// <summary>
        /// Invalid items are skipped entirely. For each valid item the order is message, then
        /// trigger, then signal generators, so triggers and generators refer to a message that is
        /// already defined.
        /// </summary>
        internal IList<ICommand> GetInitialConfigurationCommands()
        {
            ThrowDisposedExceptionIfNecessary();

            var commands = new List<ICommand>();
            ICommand command;

            foreach (SendListItem sendItem in mModel.SendListItems)
            {
                if (sendItem.IsValid())
                {
                    command = null;
                    var frame = sendItem.Frame;

                    // Since only valid items get here, isItemActive is always true in this loop.
                    command = GetAddMessageCommandForFrame(frame, sendItem.ItemID, sendItem.IsValid());

                    if (command != null)
                    {
                        commands.Add(command);
                        command = null;
                    }

                    // A manual trigger without a key yields no command. The message is then added
                    // without any automatic trigger.
                    command = GetAddTriggerTypeCommandForItem(sendItem);

                    if (command != null)
                    {
                        commands.Add(command);
                        command = null;
                    }

                    var signalGenerators = SignalGeneratorHelper.CreateSignalGeneratorConfigurationCommands(
                        sendItem,
                        mCANoeCommunicator);
                    commands.AddRange(signalGenerators);
                }
            }

            return commands;
        }

        /// <summary>
        ///     Gets a command, that creates a simulated CAN message that is to be sent by the IG. The parameters are extracted
        ///     from the frame that is given.
        /// </summary>
        /// <param name="frame">The frame with the parameters for the CAN message.</param>
        /// <returns>The command that has not been executed yet.</returns>
        private ICommand GetAddMessageCommandForFrame(ARINC429Word frame, uint itemID, bool isItemActive)
        {
            // Channel, label, parity and both gap time parts go into the properties. The payload
            // is carried separately.
            var properties = new CANMessageProperties(frame.Channel, frame.Label, frame.Parity, frame.GapTime, frame.GapTimeNano);
            var payload = new CANMessagePayload(frame.FramePayload);
            return new AddCANMessage(itemID, properties, payload, isItemActive);
        }

        private ICommand GetAddTriggerTypeCommandForItem(SendListItem item)
        {
            ICommand command = null;

            switch (item.TriggerCondition.Type)
            {
                // Exactly one of the two concrete trigger types is expected per type value. A
                // mismatched TriggerCondition instance would make the cast yield null.
                case TriggerType.Manual:
                    var manualTrigger = item.TriggerCondition as ManualTrigger;
                    if (manualTrigger.HasTriggerKey)
                    {
                        command = new TriggerOnKey(item.ItemID, (uint)manualTrigger.KeyCode, manualTrigger.IsActive, item.IsValid());
                    }
                    break;
                case TriggerType.Periodic:
                    var periodicTrigger = item.TriggerCondition as PeriodicTrigger;
                    command = new TriggerCyclic(item.ItemID, periodicTrigger.PeriodInMilliseconds, periodicTrigger.IsActive, item.IsValid());
                    break;
                // An Invalid trigger on a valid item throws, which aborts building the whole
                // command list, not just this item.
                case TriggerType.Invalid:
                default:
                    throw new InvalidOperationException(
                        "Invalid trigger type cannot be transformed to a configuration command!");
            }

            return command;
        }
        #endregion GetConfigurationCommands

        #region UNDO/REDO

        /// <summary>
        ///     Enables or disables the undo and redo commands of the GUI depending on if the Undo or Redo list has
        ///     commands or not and updates their descriptions.
        /// </summary>
        private void UpdateUndoRedoButtonState()
        {
            if (mView != null)
            {
                // While payload changes are suspended, undo and redo stay disabled even when the
                // lists have entries.
                if (mUndoList.Any() && !mPayloadChangesSuspended)
                {
                    mView.EnableUndoCommand();
                    // The description shown comes from the top entry, the one the next undo or
                    // redo would act on.
                    mView.SetUndoCommandDescription(Resources.UndoCommandPrefix + mUndoList.Peek().GetUndoDescription());
                }
                else
                {
                    mView.DisableUndoCommand();
                    mView.SetUndoCommandDescription(Resources.UndoCommand);
                }
                if (mRedoList.Any() && !mPayloadChangesSuspended)
                {
                    mView.EnableRedoCommand();
                    mView.SetRedoCommandDescription(Resources.RedoCommandPrefix + mRedoList.Peek().GetRedoDescription());
                }
                else
                {
                    mView.DisableRedoCommand();
                    mView.SetRedoCommandDescription(Resources.RedoCommand);
                }
            }
        }

        /// <summary>
        ///     Updates the Delete Item CommandIssue state of the View to whether items are present in the model.
        /// </summary>
        private void UpdateDeleteButtonState()
        {
            if (mView != null)
            {
                if (mModel.SendListItems.Any())
                {
                    mView.EnableDeleteItemCommand();
                }
                else
                {
                    mView.DisableDeleteItemCommand();
                }
            }
        }

        /// <summary>
        ///     Sets all necessary properties of the GUI to pause or unpause the payload changes.
        /// </summary>
        /// <param name="suspended">If <c>true</c> payload changes will be suspended.</param>
        private void SetPayloadChangesSuspension(bool suspended)
        {
            // Without a view, the suspension flag is not changed at all.
            if (mView != null)
            {
                mPayloadChangesSuspended = suspended;
                mView.FramePayloadViewControl.PayloadChangesSuspended = mPayloadChangesSuspended;
                UpdateToolbarForPayloadChangesSuspension(mPayloadChangesSuspended);
            }
        }

        private void UpdateToolbarForPayloadChangesSuspension(bool changesSuspended)
        {
            // Suspension overrides the normal undo and redo state. Lifting it recomputes that
            // state from the lists.
            if (changesSuspended)
            {
                mView.SetPayloadSuspensionButtonChecked(true);
                mView.DisableRedoCommand();
                mView.SetRedoCommandDescription(Resources.UndoRedoDisabledBecauseOfPayloadChangeSuspension);
                mView.DisableUndoCommand();
                mView.SetUndoCommandDescription(Resources.UndoRedoDisabledBecauseOfPayloadChangeSuspension);
            }
            else
            {
                mView.SetPayloadSuspensionButtonChecked(false);
                UpdateUndoRedoButtonState();
            }
        }

        /// <summary>
        ///     Executes the given command on the model by calling its respective method, which also adds it internally to the undo
        ///     list. The command is also executed on the CANoe communicator to apply the changes.
        ///     Making also sure that the configuration is set dirty if a modifying command is applied.
        /// </summary>
        /// <param name="command">The command to execute.</param>
        private void ExecuteCommand(IGUICommand command)
        {
            // The dirty flag is set before execution and is not reset if the communicator step
            // fails and the model change is rolled back.
            bool shouldBeAddedToUndoList = true;

            if (command.ModifiesConfiguration())
            {
                mCANoeCommunicator.SetConfigurationDirty();
            }

            // The model is always changed first. The communicator only receives the command while
            // a measurement is running, otherwise it picks up the state later from
            // GetInitialConfigurationCommands.
            command.ExecuteOnModel();

            if (mCANoeCommunicator.IsMeasurementRunning)
            {
                try
                {
                    command.ExecuteOnCommunicator(mCANoeCommunicator);
                }
                catch (Exception)
                {
                    // On a communicator failure the model change is undone, so model and running
                    // measurement stay consistent. The command is not recorded.
                    MessageBox.Show(Resources.ExecutingCommandErrorMessage, Resources.IGCommandErrorCaption);
                    command.UndoOnModel();
                    shouldBeAddedToUndoList = false;
                }
            }

            // Commands that do not modify the configuration never enter the undo list, and they
            // leave the redo list intact.
            if (shouldBeAddedToUndoList && command.ModifiesConfiguration())
            {
                mUndoList.Add(command);
                mRedoList.Clear();
            }

            UpdateUndoRedoButtonState();
        }

        /// <summary>
        ///     Undoes the last command that was executed on the model.
        /// </summary>
        private void UndoLastCommand()
        {
            if (mUndoList.Any())
            {
                // Undo reverses the order of ExecuteCommand: model first, then the communicator if
                // a measurement is running. The command then moves to the redo list.
                IGUICommand command = mUndoList.Pop();

                if (command.ModifiesConfiguration())
                {
                    mCANoeCommunicator.SetConfigurationDirty();
                }

                command.UndoOnModel();

                if (mCANoeCommunicator.IsMeasurementRunning)
                {
                    command.UndoOnCommunicator(mCANoeCommunicator);
                }

                mRedoList.Add(command);
                UpdateUndoRedoButtonState();

                // Undo and redo can change items other than the focused one, so all presenters are
                // revalidated and the tab control is refreshed.
                ValidateAllFramePresentersAndUpdateTabControl();
            }
        }

        /// <summary>
        ///     Redoes the last command that was executed on the model.
        /// </summary>
        private void RedoLastCommand()
        {
            if (mRedoList.Any())
            {
                // Redo runs the same model-then-communicator sequence as ExecuteCommand, but
                // without the error rollback, and it does not clear the redo list.
                IGUICommand command = mRedoList.Pop();

                if (command.ModifiesConfiguration())
                {
                    mCANoeCommunicator.SetConfigurationDirty();
                }

                command.ExecuteOnModel();

                if (mCANoeCommunicator.IsMeasurementRunning)
                {
                    command.ExecuteOnCommunicator(mCANoeCommunicator);
                }

                mUndoList.Add(command);
                UpdateUndoRedoButtonState();

                ValidateAllFramePresentersAndUpdateTabControl();
            }
        }

        /// <summary>
        ///     Validates all FramePresenters and updates the TabControl.
        /// </summary>
        private void ValidateAllFramePresentersAndUpdateTabControl()
        {
            ValidateAllFramePresenters();
            FramePresenter presenter = mView.GetFocusedPresenter();

            if (presenter != null)
            {
                mView.UpdateTabControl(presenter);
            }
        }

        /// <summary>
        ///     Validate all FramePresenters.
        /// </summary>
        private void ValidateAllFramePresenters()
        {
            // Error marks are cleared first, so marks from items that are now valid do not remain.
            mView.ResetAllErrorProvider();

            var framePresenters = mView.SendItemGridControl.Items;

            foreach (FramePresenter framePresenter in framePresenters)
            {
                // Validation depends on the configured number of A429 channels, which is why a
                // change of that number triggers revalidation elsewhere.
                ModelValidator.ValidateFramePresenter(framePresenter, false, framePresenter.ValidationResultContainer, mView.GetCANoeSettings().NumberOfA429Channels);
            }
        }

        #endregion UNDO/REDO

        #region Commands on Model

        /// <summary>
        ///     Adds the specified frame with the specified TriggerCondition and position to the Model and creates a corresponding
        ///     command.
        /// </summary>
        /// <param name="frame">Frame to add to the Model.</param>
        /// <param name="triggerCondition">TriggerCondition to use for the FramePresenter.</param>
        /// <param name="positionNumber">Position of the new SendListItem in the ConfigurationModel's list.</param>
        private void AddFrameToModel(ARINC429Word frame, TriggerConditionBase triggerCondition, decimal positionNumber)
        {
            AddOrDeleteItem(new AddFrame(frame, positionNumber, triggerCondition, mModel));
        }

        /// <summary>
        ///     Executes a Command to add or delete an Item from the Model.
        /// </summary>
        /// <param name="addOrDeleteCommand">The given Command to add or delete a SendListItem.</param>
        private void AddOrDeleteItem(IGUICommand addOrDeleteCommand)
        {
            // The selection and focus are saved before the command runs, because the resulting
            // ItemCountChanged event changes the grid selection.
            mSelectedFramePresentersBackup = new List<FramePresenter>(mView.SendItemGridControl.SelectedPresenters);
            mPreviouslyFocusedFramePresenter = mView.SendItemGridControl.FocusedPresenter;
            ExecuteCommand(addOrDeleteCommand);
            UpdateDeleteButtonState();
        }

        private void ChangeSignalGenerator(SignalPresenter presenterForSignal)
        {
            // GeneratorType.None removes the generator. The same type as the existing generator
            // opens its configuration. Any other type replaces the generator.
            GeneratorType desiredGenerator = presenterForSignal.ValueGeneratorType.Value;
            SendListItem item = presenterForSignal.GetSendListItem();
            FrameSignalBase signal = presenterForSignal.SignalInModel;

            if (desiredGenerator == GeneratorType.None)
            {
                //if new generator is none, just remove the old one and be done with it
                var removeCommand = new RemoveSignalGenerator(item, signal, mCANoeCommunicator);
                ExecuteCommand(removeCommand);
                return;
            }
            else if (presenterForSignal.SignalInModel.ValueGenerator != null && desiredGenerator == signal.ValueGeneratorType)
            {
                //open signal generator configuration dialog for the selected generator
                var configureCommand = new ConfigureSignalGenerator(item, signal, mCANoeCommunicator, mModel.DataBaseAdapter);
                ExecuteCommand(configureCommand);
                if (configureCommand.ConfigurationCanceled)
                {
                    // A cancelled dialog removes the top undo entry, so cancelling configuration
                    // leaves no undo step.
                    mUndoList.Pop();
                }
            }
            else
            {
                //create a new generator and configure it with the desired properties from the config dialog
                var changeCommand = new ChangeSignalGeneratorType(item, signal, desiredGenerator, mCANoeCommunicator);
                ExecuteCommand(changeCommand);
            }
        }

        private void ChangeSignalGeneratorState(SignalPresenter presenter)
        {
            var command = new GUICommands.ChangeSignalGeneratorState(presenter, mMeasurementRunning);
            ExecuteCommand(command);
        }

        private void ChangeSignalPropertiesInModel(SignalPresenter presenter)
        {
            // A state change takes priority over a type change, and only one of them is handled
            // per event. Plain property changes are applied only when neither differs from the
            // model.
            if (presenter.ValueGeneratorState != presenter.SignalInModel.ValueGeneratorState)
            {
                ChangeSignalGeneratorState(presenter);
                return;
            }

            if (presenter.ValueGeneratorType.Value != presenter.SignalInModel.ValueGeneratorType)
            {
                ChangeSignalGenerator(presenter);
                return;
            }

            GUIValidator signalValidator = presenter.ValidationResultContainer;
            // Earlier results are reset before validating. An invalid signal produces no command
            // and leaves the model unchanged.
            signalValidator.General.Reset(true, true);
            bool valid = ModelValidator.ValidateSignalPresenter(presenter, signalValidator);

            if (valid)
            {
                ExecuteCommand(new ChangeSignalProperties(presenter.GetSendListItem(), presenter));
            }
        }

        #endregion Commands on Model

        #region Events from View

        /// <summary>
        ///     Event handling method for a raw Frame that is to be added to the model. Adds it to the model and syncs it to the
        ///     CANoe communicator, if measurement is running.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void RawFrameAdded(object sender, RawFrameAddedEventArgs e)
        {
            var frame = e.Frame;
            // The frame is linked to its database entry by label before it is added. New raw
            // frames always start with a manual trigger.
            DatabaseFrameEntry dataBaseEntry = mModel.GetDBEntryForFrame(frame, frame.Label);

            frame.SetFrameDBEntry(dataBaseEntry);

            AddFrameToModel(frame, new ManualTrigger(), e.PositionNumber);
        }

        private ARINC429Word GetDbFrame(DatabaseFrameID dataBaseFrameId)
        {
            // Returns null when the database ID has no entry, and the caller then adds nothing.
            ARINC429Word returnFrame = null;
            DatabaseFrameEntry dbEntry = mModel.GetDBEntryForFrame(dataBaseFrameId);

            if (dbEntry != null)
            {
                returnFrame = FrameFactory.CreateFrame(dbEntry);
                ApplicationChannel appChannel =
                     new ApplicationChannel(ApplicationChannel.CHANNEL_WILDCARD, default(BusType));

                // Without a network name the channel comes from the database adapter. Otherwise
                // the communicator resolves it by network name.
                if (string.IsNullOrEmpty(dataBaseFrameId.NetworkName))
                {
                    appChannel = mModel.DataBaseAdapter.GetApplicationChannel(dataBaseFrameId);
                }
                else
                {
                    appChannel = mCANoeCommunicator.GetApplicationChannelForNetworkName(dataBaseFrameId.NetworkName);
                }

                // The channel is only taken over if it is an A429 channel within the configured
                // count. For example, with 2 channels configured, channel 3 is ignored and the
                // frame keeps the channel set by FrameFactory.
                if (appChannel.BusType == BusType.BusType_A429 && appChannel.ChannelNumber <= mCANoeCommunicator.GetNumberOfA429Channels())
                {
                    returnFrame.Channel = appChannel;
                }
            }

            return returnFrame;
        }

        /// <summary>
        ///     Event handling method for a database frame that is to be added to the model. Adds it to the model and syncs it to
        ///     the CANoe communicator, if measurement is running.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void DbFrameAdded(object sender, DbFrameAddedEventArgs e)
        {
            try
            {
                var frame = GetDbFrame(e.DatabaseID);

                if (frame != null)
                {
                    TriggerConditionBase triggerCondition = null;

                    Vector.COMdbLib.IFrameOrPDU databaseObject = mModel.DataBaseAdapter.GetCOMdbLibEntryForDatabaseID(e.DatabaseID);
                    if (databaseObject != null)
                    {
                        double? cycleAttributeValue = databaseObject.Attributes.GetDBAttributeByName("A429Cycle");
                        // Only a cycle of at least 1 creates a periodic trigger. The value is
                        // truncated when converted, so 12.7 becomes a period of 12, and the
                        // trigger starts active.
                        if (cycleAttributeValue != null && cycleAttributeValue.HasValue && cycleAttributeValue.Value >= 1)
                        {
                            triggerCondition = new PeriodicTrigger();
                            (triggerCondition as PeriodicTrigger).PeriodInMilliseconds = (uint)cycleAttributeValue.Value;
                            (triggerCondition as PeriodicTrigger).IsActive = true;
                            frame.DBCSendCycleMin = databaseObject.Attributes.GetDBAttributeByName("A429CycleMin");

                            if (frame.DBCSendCycleMin != null)
                            {
                                // The database cycle bounds are divided by 1000, so a stored 50
                                // becomes 0.05.
                                frame.DBCSendCycleMin = frame.DBCSendCycleMin / 1000;
                            }

                            frame.DBCSendCycleMax = databaseObject.Attributes.GetDBAttributeByName("A429CycleMax");

                            if (frame.DBCSendCycleMax != null)
                            {
                                frame.DBCSendCycleMax = frame.DBCSendCycleMax / 1000;
                            }

                            // Bounds that are both 0 are cleared to null, so they count as absent
                            // rather than as a 0 to 0 range.
                            if (frame.DBCSendCycleMin != null
                                && frame.DBCSendCycleMax != null
                                && frame.DBCSendCycleMin == 0
                                && frame.DBCSendCycleMax == 0)
                            {
                                frame.DBCSendCycleMin = null;
                                frame.DBCSendCycleMax = null;
                            }
                        }
                    }

                    // Frames with no database object or no usable cycle attribute get a manual
                    // trigger.
                    if (triggerCondition == null)
                    {
                        triggerCondition = new ManualTrigger();
                    }

                    AddFrameToModel(frame, triggerCondition, e.PositionNumber);
                    //Check if database data lenght is not 32. 
                    //It flags as invalid but not resetting the actual data lenght in UI as it is required for user editing
                    if (frame.FrameDBEntry != null && frame.FrameDBEntry.InvalidDatabaseDataLength)
                    {
                        // The warning comes after the frame is added. The frame stays in the list
                        // with its data length unchanged so the user can edit it.
                        CANwinHelpProvider.ShowWarnInfoDialog("WarnOnIvalidDataLengthOfDatabaseFrame", string.Format(Resources.DatabaseFrameInvalidDataLength, e.DatabaseID.FrameName));

                    }                
                }
            }
            catch (FrameFormatNotSupportedException)
            {
                // An unsupported database frame format adds nothing and only shows a warning.
                CANwinHelpProvider.ShowWarnInfoDialog("WarnOnUnsupportedDatabaseFrame", string.Format(Resources.DatabaseFrameNotSupported, e.DatabaseID.FrameName));
            }
        }

        /// <summary>
        ///     Event handling method for the send list remove command. Removes the item from the model and syncs it to the CANoe
        ///     communicator, if measurement is running.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void DeleteItemCommandIssuedInGUI(object sender, MultipleSendItemChangedEventArgs e)
        {
            var itemsToDelete = new List<SendListItem>();
            foreach (var presenter in e.ItemPresenters)
            {
                itemsToDelete.Add(presenter.GetSendListItem());
            }

            // All selected items are deleted by one command, so a single undo restores all of
            // them.
            var command = new DeleteMultipleItems(itemsToDelete, mModel);

            ExecuteCommand(command);
        }

        /// <summary>
        ///     Event handling method for the position change send list command. Changes the position and syncs it to the CANoe
        ///     communicator if measurement is running.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void PositionOfListItemChanged(object sender, SendItemChangedEventArgs e)
        {
            ExecuteCommand(new ChangeItemPosition(e.ItemPresenter.GetSendListItem(), e.ItemPresenter.PositionInList));
        }

        /// <summary>
        ///     Event handling method for the frame payload changed command. Changes the payload and syncs it to the CANoe
        ///     communicator, if measurement is running.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void FramePayloadChangedInGUI(object sender, FramePayloadChangedEventArgs e)
        {
            ExecuteCommand(new ChangeCANPayload(e.ChangedItem, e.NewPayload));
        }

        /// <summary>
        ///     Event handling method for the frame signal properties changed command. Changes the properties of the signal and
        ///     validates the signal presenter's data afterwards.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void SignalPropertiesChangedInGUI(object sender, SignalPresenterEventArgs e)
        {
            ChangeSignalPropertiesInModel(e.ChangedPresenter);
        }

        /// <summary>
        ///     Event handling method for opening the signal generator configuration. Changes or configures the signal
        ///     generator of the signal.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void SignalGeneratorConfigurationOpened(object sender, SignalPresenterEventArgs e)
        {
            ChangeSignalGenerator(e.ChangedPresenter);
        }

        /// <summary>
        ///     Event handling method for the signal generator state changed command. Changes the state of the signal
        ///     generator.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void SignalGeneratorStateChangedInGUI(object sender, SignalPresenterEventArgs e)
        {
            ChangeSignalGeneratorState(e.ChangedPresenter);
        }

        /// <summary>
        ///     Event handling method for the frame properties changed command. Validation of the frame and changes flags.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void FramePropertiesModifiedInGUI(object sender, SendItemChangedEventArgs e)
        {
            FramePresenter framePresenter = e.ItemPresenter;
            GUIValidator validationResultContainer = framePresenter.ValidationResultContainer;
            SendListItem item = framePresenter.GetSendListItem();
            validationResultContainer.General.Reset(true, true);
            // Unlike signal properties, the frame properties command runs even when validation
            // finds errors. Validation only sets the error marks shown in the grid.
            ModelValidator.ValidateFramePresenter(framePresenter, false, validationResultContainer, mView.GetCANoeSettings().NumberOfA429Channels);
            IGUICommand command = new GUICommands.ChangeCANFrameProperties(
                item.Frame,
                framePresenter,
                mModel);
            if (command != null)
            {
                ExecuteCommand(command);
            }
            
            // The tab control is refreshed for the focused presenter, which may differ from the
            // edited one.
            mView.UpdateTabControl(mView.GetFocusedPresenter());
        }

        /// <summary>
        ///     Event handling method for the user comment changed command. Saves the changed User Comment.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void UserCommentChangedInGUI(object sender, SendItemChangedEventArgs e)
        {
            var framePresenter = e.ItemPresenter;
            var item = framePresenter.GetSendListItem();
            ExecuteCommand(new ChangeUserComment(item, framePresenter));
        }

        /// <summary>
        ///     Event handling method for the trigger condition changed command. Saves the changed TriggerCondition.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void TriggerConditionModifiedInGUI(object sender, SendItemChangedEventArgs e)
        {
            FramePresenter framePresenter = e.ItemPresenter;
            SendListItem item = framePresenter.GetSendListItem();
            ExecuteCommand(new ChangeTriggerType(item, framePresenter.TriggerCondition));
        }

        /// <summary>
        ///     Event handling method for the send flag command. Negates the value of the selected item and syncs it to CANoe
        ///     communicator if measurement is running.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void ToggleSendCommandIssuedInGUI(object sender, SendItemChangedEventArgs e)
        {
            var framePresenter = e.ItemPresenter;
            var itemToToggle = framePresenter.GetSendListItem();
            ExecuteCommand(new ToggleTrigger(itemToToggle));
        }

        /// <summary>
        ///     Event handling method for the selection event. Sets the currently selected item.
        /// </summary>
        /// <param name="sender">Sender of the event (here sendItemGrid)</param>
        /// <param name="e">Properties</param>
        private void SendItemSelectionChangedInGUI(object sender, MultipleSendItemChangedEventArgs e)
        {
            // Changing the selection always lifts payload suspension.
            if (mPayloadChangesSuspended)
            {
                SetPayloadChangesSuspension(false);
            }
            // This backup is the same one AddOrDeleteItem sets before it adds or deletes items.
            mPreviouslyFocusedFramePresenter = e.FocusedPresenter;
            mSelectedFramePresentersBackup = new List<FramePresenter>(e.ItemPresenters);
            mView.SetFocusedItem(mPreviouslyFocusedFramePresenter);
            mView.SetSelectedItems(e.ItemPresenters);
            mView.UpdateTabControl(mPreviouslyFocusedFramePresenter);
        }

        /// <summary>
        ///     Event Handling method for changes to the number of items achieved by adding or removing Items.
        ///     Adds a given SendListItem to the SendListItemGrid or deletes it.
        /// </summary>
        /// <param name="sender">Class that raised the event.</param>
        /// <param name="e">Event Arguments.</param>
        private void ItemCountChanged(object sender, ConfigurationModel.ItemCountChangedEventArgs e)
        {
            // Without a view, only the delete button state is updated, which itself does nothing
            // without a view.
            if (mView != null)
            {
                if (e.TypeOfCountChange == ConfigurationModel.ItemCountChangedEventArgs.ItemCountChangeType.Add)
                {
                    mView.SendItemGridControl.AddItems(e.SendListItems);
                }
                else if (e.TypeOfCountChange == ConfigurationModel.ItemCountChangedEventArgs.ItemCountChangeType.Remove)
                {
                    mView.SendItemGridControl.RemoveItems(e.SendListItems);
                }

                // The new item count is passed, which is one past the last zero-based row index.
                mView.SendItemGridControl.SetSelectedItemByIndex(mModel.SendListItems.Count);
            }
            UpdateDeleteButtonState();
        }

        /// <summary>
        ///     Copies the selected Items to a clipboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyItemsToClipboard(object sender, SendListItemCopyEventArgs e)
        {
            // An empty copy request leaves the clipboard untouched.
            if (e.PresentersToCopy.Count > 0)
            {
                var clipboardData = new IGClipboardDataContainer(e.DataSourceHashCode, e.PresentersToCopy);

                ISerializationTargetChooser chooser =
                    mCANoeCommunicator.CreateSerializationTargetChooser(SerializationTarget.IntraProcessCopyPaste);

                // The chooser is kept alive only for the copy, so the intra-process serialization
                // target applies to this copy alone.
                using (chooser)
                {
                    DataExchange.Clipboard.CopyControlData(clipboardData);
                }
            }
        }

        /// <summary>
        ///     Handles when the Data is dropped and paste and drop functionality
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendItemDropOrPaste(object sender, DropOrPasteEventArgs e)
        {
            IGClipboardDataContainer clipboardSendItemContainer = null;
            // A null or empty result from the drop handler leaves the model unchanged.
            clipboardSendItemContainer = mDataExchangeClient.HandleDropEvent(e);

            if (clipboardSendItemContainer != null && clipboardSendItemContainer.Items.Count > 0)
            {
                decimal distanceBetweenRows = 0;
                decimal currentRow = 0;

                // New positions are spread strictly between the start and end rows. For example,
                // start 2, end 5 and 2 items give a step of 3 / 4 = 0.75, so the rows are 2.75 and
                // 3.5.
                distanceBetweenRows = (e.mRowIndexEnd - e.mRowIndexStart) / (clipboardSendItemContainer.Items.Count + 2);

                currentRow = e.mRowIndexStart + distanceBetweenRows;
                // With start equal to end the step would be 0. For more than one item it becomes
                // 1, so the items get distinct positions. For example, start 4 with 3 items gives
                // 4, 5 and 6 when moving.
                if (clipboardSendItemContainer.Items.Count > 1 && distanceBetweenRows == 0)
                {
                    distanceBetweenRows = 1;
                }
                
                //one or more items must be copied or moved to the new position
                if (distanceBetweenRows < 0)
                {
                    // With a negative step, positions are assigned from high to low. Reversing the
                    // items keeps their original order in the list.
                    clipboardSendItemContainer.Items.Reverse();
                }

                // Move is set by DragOver only when the drop source is this same grid. A paste has
                // no drag arguments and is handled as a copy.
                if (e.DragEventArgs != null && e.DragEventArgs.Effect == DragDropEffects.Move)
                {
                    //change positions in send list item model

                    new List<FramePresenter>(mView.GetSelectedPresenters());
                    // The focus is saved before the position change, because the grid refocuses
                    // when rows move.
                    mPreviouslyFocusedFramePresenter = mView.GetFocusedPresenter();

                    var command = new ChangePositionOfMultipleItems();
                    foreach (ClipboardSendListItemContainer container in clipboardSendItemContainer.Items)
                    {
                        SendListItem itemToChange = null;

                        foreach (SendListItem modelItem in mModel.SendListItems)
                        {
                            // Moved items are found by their original ID. IDs no longer in the
                            // model are skipped and do not consume a position.
                            if (modelItem.ItemID == container.OriginalItemID)
                            {
                                itemToChange = modelItem;
                                break;
                            }
                        }

                        if (itemToChange != null)
                        {
                            command.AddSendListItemPositionChange(itemToChange, currentRow);
                            currentRow += distanceBetweenRows;
                        }
                    }

                    // The command keeps the live model items and their positions, so the clipboard
                    // copies are released before it runs.
                    clipboardSendItemContainer.DisposeData();

                    ExecuteCommand(command);

                    // A move always leaves payload changes unsuspended.
                    SetPayloadChangesSuspension(false);
                }
                else if (e.DragEventArgs == null || e.DragEventArgs.Effect == DragDropEffects.Copy)
                {
                    // The item count before the paste is kept so that the same index can be
                    // selected after the paste.
                    var itemCount = mModel.SendListItems.Count;
                    foreach (var containter in clipboardSendItemContainer.Items)
                    {
                        // Pasted periodic items start inactive, so a paste does not start cyclic
                        // sending.
                        if ((containter.Item != null) && (containter.Item.TriggerCondition is PeriodicTrigger))
                        {
                            (containter.Item.TriggerCondition as PeriodicTrigger).IsActive = false;
                        }

                        // Pasted items whose database link is not OK are rebound to the database
                        // adapter of this model.
                        if (containter.Item != null && containter.Item.Frame != null && !containter.Item.IsDatabaseConnectionOk())
                        {
                            containter.Item.UpdateDBConnection(mModel.DataBaseAdapter);
                        }
                    }
                    //copy and paste
                    var command = new PasteOrDropItems(clipboardSendItemContainer, currentRow, distanceBetweenRows,
                                                       mModel);
                    // Pasted items are placed starting at currentRow with the computed step.
                    ExecuteCommand(command);

                    mView.SendItemGridControl.SetSelectedItemByIndex(itemCount);
                }

                // current row should end up like end value
                e.mRowIndexEnd = currentRow;
                // The end index is written back to the event arguments. After a move it is the
                // position after the last placed item. After a copy it is the first position.
                ValidateAllFramePresenters();
            }
        }

        /// <summary>
        ///     Checks if it is allowed to drop the dragged item at position where it was dropped
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DragOver(object sender, ItemDragOverSendListItemEventArgs e)
        {
            // Only the decision is made here. The data is dropped into the exchange client just to
            // inspect it and is released right away.
            DragEventArgs dragArgs = e.DragArgs;

            //select all data
            IDataObject data = dragArgs.Data;

            //extract the transfer format
            int transferFormat = JaldaNex.DataExchange.DragAndDrop.ExtractTransferFormat(data);

            //is a supported transfer format?
            if (IGDataExchangeClient.IsSupportedDropFormat(transferFormat))
            {                
                //trigger the drop in the drop target
                DataExchange.DragAndDrop.Drop(data, mDataExchangeClient);

                //data is available after the drop target's operation is completed
                if (mDataExchangeClient.HasDropData)
                {
                    //This disposes the clipboard data but we don't need it in this case!
                    mDataExchangeClient.DisposeData();

                    //copy between different GUI components or moving in one?
                    if (e.DatasourceHashCode != mDataExchangeClient.GetDropDataSourceHashCode())
                    {
                        // A different source hash code means the drag came from another component,
                        // so it is a copy.
                        dragArgs.Effect = DragDropEffects.Copy;
                    }
                    else
                    {
                        // The same hash code as the grid used in DragAndDropTriggeredInGUI marks a
                        // drag within this list, which becomes a move.
                        dragArgs.Effect = DragDropEffects.Move;
                    }
                }
                else
                {
                    // Supported format but no data, or an unsupported format: dropping is refused.
                    dragArgs.Effect = DragDropEffects.None;
                }
            }
            else
            {
                dragArgs.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        ///     Event handler for undo command in GUI.
        /// </summary>
        /// <param name="sender">not of importance.</param>
        /// <param name="e">not of importance.</param>
        private void UndoTriggeredInGUI(object sender, EventArgs e)
        {
            UndoLastCommand();
        }

        /// <summary>
        ///     Event handler for redo command in GUI.
        /// </summary>
        /// <param name="sender">not of importance.</param>
        /// <param name="e">not of importance.</param>
        private void RedoTriggeredInGUI(object sender, EventArgs e)
        {
            RedoLastCommand();
        }

        private void DragAndDropTriggeredInGUI(object sender, EventArgs e)
        {
            // The grid's hash code is stored with the data so DragOver can tell a drag within this
            // list from one coming from elsewhere.
            using (ISerializationTargetChooser chooser = mCANoeCommunicator.CreateSerializationTargetChooser(
                SerializationTarget.IntraProcessCopyPaste))
            {
                var clipboardData =
                    new IGClipboardDataContainer(mView.SendItemGridControl.GetHashCode(), mView.SendItemGridControl.GetSelectedPresenters());

                DataExchange.DragAndDrop.DragControlData(clipboardData);
            }
        }

        private void OnlineHelpRequested(object sender, HelpEventArgs e)
        {
            mCANoeCommunicator.ShowOnlineHelpPage();
        }

        private void SuspendPayloadChangesToggledInGUI(object sender, EventArgs e)
        {
            // Toggles the current suspension. SetPayloadChangesSuspension also updates the toolbar
            // and the undo and redo state.
            SetPayloadChangesSuspension(!mPayloadChangesSuspended);
        }

        private void SelectDatabaseItemTriggeredInGUI(object sender, EventArgs e)
        {
            // The dialog only exists after the view has been created. Without it the request is
            // ignored.
            if (mSymbolSelectionDialog == null)
            {
                return;
            }

            mSymbolSelectionDialog.Options.VisibleBusTypes = Vector.SymbolSelection.Controls.BusTypes.BusType_A429;
            mSymbolSelectionDialog.SelectableSymbolTypes = Vector.SymbolSelection.Controls.SymbolTypes.Message;
            mSymbolSelectionDialog.Options.MultiSelect = true;
            mSymbolSelectionDialog.Options.Hexadecimal = mCANoeCommunicator.UseHexadecimalFormat;
            // The Apply handler is attached only while the dialog is open. Items are added on
            // every Apply and again for the selection present when OK closes the dialog.
            mSymbolSelectionDialog.DialogApplied += SymbolSelectionDialog_FormApplied;

            if (mSymbolSelectionDialog.ShowDialog() == DialogResult.OK)
            {
                OnSelectionApplied(mSymbolSelectionDialog.SelectedItems);
            }

            // Detached again so later uses of the shared dialog do not add items through this
            // controller.
            mSymbolSelectionDialog.DialogApplied -= SymbolSelectionDialog_FormApplied;
        }

        private void SymbolSelectionDialog_FormApplied(object sender,
                                                       Vector.SymbolSelection.Controls.DialogAppliedEventArgs e)
        {
            var currentSymbolSelectionDialog = sender as Vector.SymbolSelection.Controls.SymbolSelectionDialog;

            if (currentSymbolSelectionDialog == null)
            {
                return;
            }

            OnSelectionApplied(currentSymbolSelectionDialog.SelectedItems);
        }

        private void OnSelectionApplied(IEnumerable list)
        {
            foreach (SymbolSelectionItem item in list)
            {
                // Each item goes through the grid, which raises DbFrameAdded and so runs the
                // normal add and undo path.
                mView.SendItemGridControl.AddFrameFromSymbolSelectionItem(item);
            }
        }

        #endregion Events from View

        #region Events From CANoe Communicator

        /// <summary>
        ///     Event handling method for setting the current CANoe settings.
        /// </summary>
        /// <param name="sender">The object that sent this event.</param>
        /// <param name="newSettings">The new settings after update.</param>
        private void CANWinSettingsDidChange(object sender, CANWinSettings newSettings)
        {
            if (mView != null)
            {
                var oldSettings = mView.GetCANoeSettings();
                mView.SetCANoeSettings(newSettings);
                // Only a change in the number of A429 channels affects validation, so other
                // settings changes skip revalidation.
                if (oldSettings != null && oldSettings.NumberOfA429Channels != newSettings.NumberOfA429Channels)
                {
                    ValidateAllFramePresenters();
                }
            }
        }

        #endregion Events From CANoe Communicator

        #region Events from sub-components

        /// <summary>
        ///     Handles the database changed event that occurred when the user changed bus properties of the currently selected
        ///     configuration.
        /// </summary>
        private void DatabaseChanged()
        {
            // Every stored command in both lists is told about the new database adapter, so a
            // later undo or redo uses current database entries.
            foreach (IGUICommand undoCommand in mRedoList.GetItems())
            {
                undoCommand.DataBaseChanged(mModel.DataBaseAdapter);
            }

            foreach (IGUICommand redoCommand in mUndoList.GetItems())
            {
                redoCommand.DataBaseChanged(mModel.DataBaseAdapter);
            }
        }

        #endregion Events from sub-components

        /// <summary>
        /// Event Handler when hardware configuration changed in communicator
        /// </summary>
        /// <param name="sender">The object that sent this event</param>
        /// <param name="e">Event of type System.Event args</param>
        private void CANWinHardwareConfigurationChanged(object sender, EventArgs e)
        {
        }
    }
}
