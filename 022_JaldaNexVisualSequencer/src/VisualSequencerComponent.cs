/*
 * Connects a sequence model to the host application: it creates a sequence stub and a model,
 * creates the main control lazily, and turns configuration, GUI lock, option, database and system
 * variable events into its own Update, MeasurementStateChanged and DeactivationChanged events. An
 * instance is built in one of two ways. The application constructor calls Init at once. The
 * deserializing constructor restores the application, the model and the column widths, and leaves
 * Init to OnDeserialization. A syntax refresh is deferred: RefreshSyntax only sets a flag, and
 * PerformUpdate applies it once no GUI lock, deactivation or model transaction blocks updates. The
 * edit and run checks also store a text explaining a refusal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;

using JaldaNex.Database;
using JaldaNex.DatabaseUtils;
using JaldaNex.LIN;
using JaldaNex.Serialization;
using JaldaNex.VisualSequencer.GUI;
using JaldaNex.VisualSequencer.Model;
using JaldaNex.VisualSequencer.Properties;
using JaldaNex.VisualSequencer.Syntax;
using JaldaNex.VisualSequencerServices;
using ZenraRo.SystemVariables;

namespace JaldaNex.VisualSequencer
{
    /// <summary>
    /// Saved through GetObjectData and restored through the SerializationInfo constructor, followed
    /// by OnDeserialization, which runs Init.
    /// </summary>
    [Serializable]
    [RequiredApplicationVersion(75)]
    [Versionable(1, 0, 1)]
    public class VisualSequencerComponent : IComponent, IControlProvider, IMeasurementClient, ISerializable, IDeserializationCallback, IDeactivatableComponent
    {
        #region fields
        /// <summary>
        /// Stays -1 until Init calls SetUniqueID, so a restored instance has no ID until
        /// OnDeserialization has run.
        /// </summary>
        private int mUniqueID = -1;
        /// <summary>
        /// Created in Init; it is null before that, which matters for an instance that is still
        /// being deserialized.
        /// </summary>
        private Syntax.Syntax mSyntax;
        /// <summary>
        /// A static counter shared by every instance, so IDs follow the order in which Init runs:
        /// the first component gets 0, the next gets 1.
        /// </summary>
        private static int sNextUniqueID = 0;

        private readonly IApplication mApplication;
        private readonly IConfiguration mConfiguration;
        /// <summary>
        /// Created on first read of the DBLibManager property and disposed in Dispose only if it
        /// was created.
        /// </summary>
        private DBLibManager mDBLibManager;
        private readonly ISequenceStub mSequenceStub;
        /// <summary>
        /// Stays 0xffffffff unless the initializer carries an integer; the deserializing
        /// constructor takes the handle from the stub it creates instead.
        /// </summary>
        private readonly uint mSequenceHandle = 0xffffffff;

        private readonly VisualSequencerModel mModel;
        /// <summary>
        /// Created on first read of Control, so it can be null; GetObjectData and Dispose check for
        /// that.
        /// </summary>
        private MainControl mMainControl;

        /// <summary>
        /// Written as a side effect of the IsEditAllowed getter and read by IsEditAllowedError.
        /// </summary>
        private string mEditAllowedError = String.Empty;
        /// <summary>
        /// Written as a side effect of the IsRunAllowed getter and read by IsRunAllowedError.
        /// </summary>
        private string mRunAllowedError = String.Empty;

        /// <summary>
        /// Cached measurement state: taken from the application in the constructor, false after
        /// deserialization, then changed by the Start, Stop and End measurement calls.
        /// </summary>
        private bool mMeasurementRunning;

        private bool mDeactivated;
        /// <summary>
        /// Pending syntax refresh, set by RefreshSyntax and cleared by PerformUpdate only once
        /// updates are allowed.
        /// </summary>
        private bool mSytaxRefreshRequired;
        /// <summary>
        /// Holds seven default widths from InitColumnWidths; a stored list from 1.0.1 data replaces
        /// it, and GetObjectData refreshes it from the live control.
        /// </summary>
        private List<int> mPersistentColumnWidths;
        #endregion

        #region ctor
        /// <summary>
        /// The model must exist before Init, because Init subscribes to the model's
        /// TransactionEnded event and then calls mModel.Init.
        /// </summary>
        public VisualSequencerComponent(IApplication application, IComponentInitializer compInit)
        {
            mApplication = application;
            mConfiguration = mApplication.Configuration;
            // Only an integer initializer supplies a sequence handle; any other initializer keeps
            // the default handle.
            if (compInit.Type == IComponentInitializer.ComponentInitializerType.Integer)
            {
                mSequenceHandle = (uint)compInit.IntegerValue;
            }
            mSequenceStub = mApplication.VisualSequencerService.CreateSequenceStub(mSequenceHandle);
            // IsCANoe depends only on mApplication, which is already assigned at this point.
            mModel = new VisualSequencerModel(IsCANoe);
            mMeasurementRunning = mApplication.IsMeasurementRunning;
            InitColumnWidths();
            Init(false);
        }

        /// <summary>
        /// Does not call Init, so the unique ID, the syntax and the event subscriptions are missing
        /// until OnDeserialization runs after the object graph is complete.
        /// </summary>
        public VisualSequencerComponent(SerializationInfo info, StreamingContext context)
        {
            SerializationVersion sv = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
            if (sv.IsGreaterOrEqualTo(1, 0, 0))
            {
                mApplication = (IApplication)info.GetValue("Application", typeof(IApplication));
                mConfiguration = mApplication.Configuration;
                // Always creates a new stub with the default handle, and then takes the handle
                // from that stub rather than from the stored data.
                mSequenceStub = mApplication.VisualSequencerService.CreateSequenceStub(0xffffffff);
                mSequenceHandle = mSequenceStub.Handle;
                mModel = (VisualSequencerModel)info.GetValue("VisualSequencerModel", typeof(VisualSequencerModel));
                // A loaded component starts with the measurement counted as not running.
                mMeasurementRunning = false;
                // Defaults come first, so 1.0.0 data, which stores no widths, keeps the seven
                // default widths.
                InitColumnWidths();
            }
            // new serialized data was introduced in version 1.0.1
            // old version just reads Sequence and will use default column widths for the columns
            if (sv.IsGreaterOrEqualTo(1, 0, 1))
            {
                mPersistentColumnWidths = (List<int>)info.GetValue("ColumnWidths", typeof(List<int>));
            }
        }

        /// <summary>
        /// onDeserialization is passed only to mModel.Init. SysVarManager must be set before
        /// RegisterEvents, because RegisterEvents subscribes to system variable changes only when
        /// it is non-null.
        /// </summary>
        private void Init(bool onDeserialization)
        {
            SetUniqueID();
            mSyntax = new Syntax.Syntax(this);
            // Hands this component's syntax, which was just created on the line above, to the
            // command popup provider.
            CommandPopupListDataProvider.Instance.Init(Syntax);
            SymbolPopupListDataProvider.Instance.Init(mApplication);
            // The 'as' cast leaves SysVarManager null when the returned manager lacks that
            // interface; RegisterEvents and UnregisterEvents check for that null.
            SysVarManager = mApplication.GetSystemVariablesManager() as ZenraRo.SystemVariables.ISystemVariablesManager;
            Options.GetSettingFileEntry(IGlobalOptions.SettingFile.Application, "VisualSequencer", "CompatibilityMode", "0");
            RegisterEvents();
            mModel.Init(this , onDeserialization);
        }

        /// <summary>
        /// Reuses the existing list by clearing it, or creates a new one, then adds seven widths in
        /// column order: index 0 gets 25 and index 6 gets 200.
        /// </summary>
        private void InitColumnWidths()
        {
            if (mPersistentColumnWidths == null)
            {
                mPersistentColumnWidths = new List<int>();
            }
            else
            {
                mPersistentColumnWidths.Clear();
            }
            mPersistentColumnWidths.Add(25);
            mPersistentColumnWidths.Add(140);
            mPersistentColumnWidths.Add(120);
            mPersistentColumnWidths.Add(80);
            mPersistentColumnWidths.Add(100);
            mPersistentColumnWidths.Add(60);
            mPersistentColumnWidths.Add(200);
        }
        #endregion

        #region event handler handling
        private void SetUniqueID()
        {
            // Takes the current counter value and then increments it, so consecutive calls give 0,
            // 1, 2 and so on.
            mUniqueID = sNextUniqueID;
            sNextUniqueID++;
        }

        private void Configuration_ConfigurationOpened(object sender, EventArgs e)
        {
            // Lets the sequence re-initialize whenever a configuration is opened.
            mModel.Sequence.InitOnConfigurationOpened();
        }

        /// <summary>
        /// Registered and unregistered together with ConfigurationOpened, but it does nothing.
        /// </summary>
        private void Configuration_ConfigurationClosing(object sender, EventArgs e)
        {

        }
        #endregion

        #region ISerializable
        public void OnDeserialization(object sender)
        {
            // Runs the Init steps that the deserializing constructor skipped, and marks the model
            // init as a deserialization.
            Init(true);
        }

        /// <summary>
        /// Writes the application, the model and the column widths under the names that the
        /// deserializing constructor reads back.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Application", mApplication);
            info.AddValue("VisualSequencerModel", mModel);
            if (mMainControl != null)
            {
                // Reads the current widths from the live control, so the saved list reflects any
                // resizing; without a control, the defaults or the loaded list are saved.
                mMainControl.GetColumnWidths(ref mPersistentColumnWidths);
            }
            info.AddValue("ColumnWidths", mPersistentColumnWidths);
        }
        #endregion

        #region IComponent  Members
        public void Dispose()
        {
            // Unsubscribes before disposing the model, so host and model events no longer reach
            // this component.
            UnregisterEvents();
            mModel.Dispose();
            if (mMainControl != null)
            {
                mMainControl.Dispose();
            }
            if (mDBLibManager != null)
            {
                mDBLibManager.Dispose();
            }

            // Runs on every component disposal, not only for the last component.
            SymbolPopupListDataProvider.DisposeSingleton();
        }

        public Control Control
        {
            get
            {
                // Creates the control on the first call and returns that same instance on every
                // later call.
                return mMainControl = mMainControl ?? new MainControl(this);
            }
        }

        public void InitMeasurement()
        { }

        public void StartMeasurement()
        {
            // The setter raises MeasurementStateChanged only on a real change, so EndMeasurement
            // after StopMeasurement raises nothing.
            MeasurementRunning = true;
        }
        public void StopMeasurement()
        {
            MeasurementRunning = false;
        }

        public void EndMeasurement()
        {
            MeasurementRunning = false;
        }

        public bool HelpRequested()
        {
            // Always opens the main help page and reports the request as handled.
            ShowHelpPage(HelpTopic.MainPage);
            return true;
        }

        public bool Deactivated
        {
            internal get
            {
                return mDeactivated;
            }
            set
            {
                // Setting the current value again neither raises DeactivationChanged nor runs an
                // update.
                if (mDeactivated == value)
                {
                    return;
                }
                mDeactivated = value;
                Fire_DeactivationChanged();
                // Reactivating can apply a deferred syntax refresh; when deactivating,
                // PerformUpdate returns early because UpdateAllowed is false.
                PerformUpdate();
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Returns early while updates are blocked and leaves mSytaxRefreshRequired set. The update
        /// is retried on GUI lock end, on transaction end or on reactivation. Example:
        /// RefreshSyntax during a transaction only sets the flag; at TransactionEnded the refresh
        /// runs and Update is raised.
        /// </summary>
        private void PerformUpdate()
        {
            if (!UpdateAllowed)
            {
                return;
            }

            if (mSytaxRefreshRequired)
            {
                mSytaxRefreshRequired = false;
                Syntax.Refresh(this);
                mModel.SetModifiedRecursive();
            }
            // Raised on every allowed update, whether or not a syntax refresh ran.
            Fire_Update();
        }
        #endregion

        #region events
        internal event EventHandler Update;

        /// <summary>
        /// The null check skips raising when there are no subscribers; each raise passes a new
        /// EventArgs.
        /// </summary>
        private void Fire_Update()
        {
            if (Update != null)
            {
                Update(this, new EventArgs());
            }
        }
        /// <summary>
        /// Raised only from the MeasurementRunning setter, and only when the value changes.
        /// </summary>
        internal event EventHandler MeasurementStateChanged;
        private void Fire_MeasurementStateChanged()
        {
            if (MeasurementStateChanged != null)
            {
                MeasurementStateChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raised only from the Deactivated setter on a real change, before PerformUpdate runs.
        /// </summary>
        internal event EventHandler DeactivationChanged;
        private void Fire_DeactivationChanged()
        {
            if (DeactivationChanged != null)
            {
                DeactivationChanged(this, new EventArgs());
            }
        }
        #endregion

        #region event registration/unregistration and handling
        /// <summary>
        /// Must stay paired with UnregisterEvents, handler for handler; it runs from Init, so each
        /// Init adds one set of subscriptions.
        /// </summary>
        private void RegisterEvents()
        {
            mConfiguration.ConfigurationOpened += new EventHandler(Configuration_ConfigurationOpened);
            mConfiguration.ConfigurationClosing += new EventHandler(Configuration_ConfigurationClosing);
            mApplication.GlobalGUILock.GlobalGUILockEnd += OnGlobalGuiLockEnd;
            mApplication.Options.OptionsChanged += OnConfigChanged;
            // OnDeatabaseChanged takes no arguments, so the DatabaseChanged event uses a
            // parameterless delegate type.
            mApplication.Database.DatabaseChanged += OnDatabaseChanged;
            if (SysVarManager != null)
            {
                SysVarManager.SVDefinitionsChanged += OnSysVarsChanged;
            }
            mModel.TransactionEnded += OnTransactionEnded;
        }

        private void UnregisterEvents()
        {
            // Removes exactly the handlers that RegisterEvents added, with the same null check for
            // SysVarManager.
            mConfiguration.ConfigurationOpened -= Configuration_ConfigurationOpened;
            mConfiguration.ConfigurationClosing -= Configuration_ConfigurationClosing;
            mApplication.GlobalGUILock.GlobalGUILockEnd -= OnGlobalGuiLockEnd;
            mApplication.Options.OptionsChanged -= OnConfigChanged;
            mApplication.Database.DatabaseChanged -= OnDatabaseChanged;
            if (SysVarManager != null)
            {
                SysVarManager.SVDefinitionsChanged -= OnSysVarsChanged;
            }
            mModel.TransactionEnded -= OnTransactionEnded;
        }

        private void OnGlobalGuiLockEnd(object sender, EventArgs e)
        {
            // Retry point for an update, or a syntax refresh, that was blocked while the GUI lock
            // was held.
            PerformUpdate();
        }

        private void OnTransactionEnded(object sender, EventArgs e)
        {
            // Retry point for an update that was blocked while a model transaction was in
            // progress.
            PerformUpdate();
        }

        private void OnConfigChanged(object sender, EventArgs e)
        {
            // The syntax of signals, IL vars and sysvars will change depending on the type of measurement (simulation / online & offline)
            // So we need to refresh the syntax. The actual refresh is delayed until the end of a transaction
            // or if no transaction is active, directly after unlocking the gui lock.
            RefreshSyntax();
        }

        internal void RefreshSyntax()
        {
            // Several calls made while updates are blocked collapse into a single refresh, because
            // only the flag is set.
            mSytaxRefreshRequired = true;
            PerformUpdate();
        }

        private void OnDatabaseChanged()
        {
            // Marks the model modified but neither refreshes the syntax nor raises Update.
            mModel.SetModifiedRecursive();
        }

        private void OnSysVarsChanged(object sender, EventArgs e)
        {
            // Same as a database change: it marks the model modified without a syntax refresh or
            // Update.
            mModel.SetModifiedRecursive();
        }
        #endregion

        #region properties
        /// <summary>
        /// Set in Init; it is null before Init and when the application's manager lacks the
        /// expected interface.
        /// </summary>
        internal ZenraRo.SystemVariables.ISystemVariablesManager SysVarManager
        {
            get;
            private set;
        }

        internal int UniqueID
        {
            get
            {
                // Returns -1 before Init has run.
                return mUniqueID;
            }
        }

        internal bool IsCANoe
        {
            get
            {
                // True when the host application implements ZenraRo.IApplication.
                return mApplication is ZenraRo.IApplication;
            }
        }

        internal Syntax.Syntax Syntax
        {
            get
            {
                // Null until Init has run.
                return mSyntax;
            }
        }

        internal MainControl MainControl
        {
            get
            {
                // Unlike Control, this never creates the control, so it stays null until Control
                // has been read.
                return mMainControl;
            }
        }

        internal ISequenceStub SequenceStub
        {
            get
            {
                return mSequenceStub;
            }
        }

        internal VisualSequencerModel Model
        {
            get
            {
                return mModel;
            }
        }

        internal IConfiguration Configuration
        {
            get
            {
                // Reads the configuration from the application on every call instead of using the
                // cached mConfiguration.
                return mApplication.Configuration;
            }
        }

        internal IReplayUtilities ReplayUtilities
        {
            get
            {
                return mApplication.ReplayUtilities;
            }
        }

        internal IGlobalOptions Options
        {
            get
            {
                return mApplication.Options;
            }
        }

        internal IApplication Application
        {
            get
            {
                return mApplication;
            }
        }

        internal List<int> ColumnWidths
        {
            get
            {
                // Returns the live list, not a copy, so changes made by a caller are saved by
                // GetObjectData.
                return mPersistentColumnWidths;
            }
        }

        internal string GetVisualSequencerOption(string name, string defaultValue)
        {
            // Reads an entry from the VisualSequencer section of the application setting file,
            // falling back to defaultValue.
            return Options.GetSettingFileEntry(IGlobalOptions.SettingFile.Application, "VisualSequencer", name, defaultValue);
        }
        #endregion

        #region editability
        /// <summary>
        /// Edit is not allowed in stand alone but allowed while the measurement is stopped or the simulation is running.
        /// </summary>
        internal bool IsEditAllowed
        {
            // The checks run in order, and the first one that fails stores its error text.
            // Example: a Paused sequence gives the SequenceRunning error; an OnBoard sequence is
            // refused while the measurement runs, even when it is Stopped.
            get
            {
                ZenraRo.IApplication canoe = mApplication as ZenraRo.IApplication;
                if (canoe != null && canoe.IsCANoePex)
                {
                    mEditAllowedError = TextResources.EditError_CANoePex;
                    return false;
                }
                if (mApplication.IsCANalyzerFun)
                {
                    mEditAllowedError = TextResources.EditError_CANalyzerFun;
                    return false;
                }
                if ((mModel.Sequence.RunState != RunState.NoMeasurement && mModel.Sequence.RunState != RunState.Stopped))
                {
                    mEditAllowedError = TextResources.EditError_SequenceRunning;
                    return false;
                }
                if ((mModel.Sequence.ExecMode == ISequenceStub.ExecMode.OnBoard && mMeasurementRunning))
                {
                    mEditAllowedError = TextResources.EditError_OnBoardMeasurementRunning;
                    return false;
                }
                mEditAllowedError = String.Empty;
                return true;
            }
        }

        internal string IsEditAllowedError
        {
            get
            {
                // Evaluates IsEditAllowed first, so the returned text always belongs to the
                // current state; it is empty when editing is allowed.
                return IsEditAllowed ? String.Empty : mEditAllowedError;
            }
        }

        internal bool IsRunAllowed
        {
            get
            {
                // Does not depend on the run state: only the CANalyzer Fun check and the online
                // mode check are applied, in that order.
                if (mApplication.IsCANalyzerFun)
                {
                    mRunAllowedError = TextResources.RunError_CANalyzerFun;
                    return false;
                }
                if (!mApplication.Options.IsOnline)
                {
                    mRunAllowedError = TextResources.RunError_OnlineMode;
                    return false;
                }
                mRunAllowedError = String.Empty;
                return true;
            }
        }

        internal string IsRunAllowedError
        {
            get
            {
                // Evaluates IsRunAllowed first, so the stored text is current; it is empty when
                // running is allowed.
                return IsRunAllowed ? String.Empty : mRunAllowedError;
            }
        }
        #endregion

        #region update and measurement handling
        internal bool UpdateAllowed
        {
            get
            {
                // All three conditions must hold; any one of them defers PerformUpdate.
                return (!mApplication.GlobalGUILock.Locked && !Deactivated && !mModel.TransactionInProgress);
            }
        }

        internal bool MeasurementRunning
        {
            get
            {
                return mMeasurementRunning;
            }
            private set
            {
                // Ignores setting the same value, so the event fires only when the state changes.
                if (mMeasurementRunning == value)
                {
                    return;
                }
                mMeasurementRunning = value;
                Fire_MeasurementStateChanged();
            }
        }
        #endregion

        // CAN
        #region DBLibManager related
        internal DBLibManager DBLibManager
        {
            get
            {
                // Created from the application database on the first read; Dispose releases it
                // only if it was created.
                return mDBLibManager = mDBLibManager ?? new DBLibManager(mApplication.Database);
            }
        }
        #endregion

        // LIN
        internal bool IsLinMasterModeActive(ApplicationChannel channel)
        {
            // Non-LIN channels throw an ArgumentException before any lookup is made.
            if (channel.BusType != BusType.BusType_LIN)
            {
                throw new ArgumentException("Error trying to determine if non-LIN channel " + channel.ChannelNumber + " has active Master Mode!");
            }
            ILINApplication linApp = mApplication as ILINApplication;
            // The network info is null when the application is not an ILINApplication or has no
            // info for this channel number.
            ILINNetworkInfo linNetwork = (linApp != null) ? linApp.GetLinNetworkInfo(channel.ChannelNumber)
                                                                    : null;
            if (linNetwork != null)
            {
                return linNetwork.IsMasterModeActivated();
            }
            else
            {
                // Throws instead of guessing false when no LIN network info is available.
                throw new ApplicationException("Could not determine Master Mode status for LIN channel " + channel.ChannelNumber + ", no information available!");
            }
        }

        internal void SetModified()
        {
            mApplication.Configuration.SetModified();
        }

        internal void ShowHelpPage(HelpTopic helpTopic)
        {
            mApplication.ShowHelp((uint)helpTopic);
        }

        internal IConfiguredEvent CreateConfiguredEvent(SymbolSelectionItem symbolicData)
        {
            // A null selection yields null without calling the factory.
            if (symbolicData == null)
            {
                return null;
            }
            return mApplication.ConfiguredEventFactory.Create(symbolicData);
        }

        /// <summary>
        /// Returns the channels of the first database whose name equals the event's database name,
        /// using a case-sensitive comparison; a null event, null symbolic data or no matching
        /// database gives a new empty list.
        /// </summary>
        internal IList<ApplicationChannel> GetApplicationChannels(IConfiguredEvent configEvent)
        {
            if (configEvent == null)
            {
                return new List<ApplicationChannel>();
            }
            SymbolSelectionItem symbolicData = configEvent.GetSymbolicData();
            if (symbolicData == null)
            {
                return new List<ApplicationChannel>();
            }
            IList<IDatabaseFile> allDbs = this.mApplication.Database.GetDatabaseFiles();
            foreach (IDatabaseFile db in allDbs)
            {
                if (db.Name.Equals(symbolicData.DatabaseName))
                {
                    return db.GetApplicationChannels();
                }
            }
            return new List<ApplicationChannel>();
        }

        internal System.Drawing.Color GetGridLineColor()
        {
            return mApplication.UtilityFunctions.GUIGridGetColorForGridLines();
        }


        internal int GetNumChannels(BusType busType)
        {
            // Returns 0 channels when no configuration exists.
            if (mApplication.Configuration != null)
            {
                return mApplication.Configuration.GetChannels(busType);
            }
            else
            {
                return 0;
            }
        }

        internal ApplicationChannel GetApplicationChannel(string networkName)
        {
            if (mApplication == null)
            {
                // Without an application, returns channel 0 with BusType_None instead of throwing.
                return new ApplicationChannel(0, BusType.BusType_None);
            }
            else
            {
                return mApplication.Configuration.GetApplicationChannel(networkName);
            }
        }
    }
}
