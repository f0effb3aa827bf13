/*
 * Holds one editable step list and its run and export settings, and keeps the list in step with an
 * external sequence stub that actually runs it. A new sequence calls Init once. A deserialized one
 * gets its settings and steps from the serialization constructor, then calls Init with
 * onDeserialization true, then InitOnConfigurationOpened, which moves the saved steps into the
 * live list and hooks up events. After that, stub and component events drive RunState, CurrentStep
 * and the cached config values, and the editing methods change the list. ValidationGroup, at the
 * end, is a separate base class with a strong/weak validity state machine.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Xml;
using System.Runtime.Serialization;
using System.ComponentModel;
using JaldaNex;
using JaldaNex.VisualSequencerServices;
using JaldaNex.Serialization;

namespace JaldaNex.VisualSequencer.Model
{
    /// <summary>
    /// Versionable 1.0.5 matches the highest version the deserialization constructor reads, so the
    /// stored version decides which blocks of fields are present.
    /// </summary>
    [Serializable]
    [Versionable( 1, 0, 5 )]
    class Sequence : ISerializable, IDisposable
    {
        #region constructors
        public Sequence( bool isCanoe )
        {
            // When the host is not the one flagged by isCanoe, the signal layer is forced off no
            // matter what the default or the stored setting says.
            if( !isCanoe )
            {
                mUseSignalLayer = false;
            }
        }

        /// <summary>
        /// Each version block reads only the keys that version wrote; later fields keep their
        /// initializers. For example, data saved as 1.0.3 leaves WaitForKeyKey empty, the CSV
        /// separator ",", the decimal symbol "." and 6 decimal places. Nothing is wired up here:
        /// Init and InitOnConfigurationOpened must follow.
        /// </summary>
        public Sequence( SerializationInfo info, StreamingContext context )
        {
            SerializationVersion version = (SerializationVersion)info.GetValue( "SerializationVersion", typeof( SerializationVersion ) );

            if( version.IsGreaterOrEqualTo( 1, 0, 0 ) )
            {
                // Steps go into mPersistentSteps, not mSteps. InitOnConfigurationOpened later
                // inits them against the component and moves them into the bound list.
                mPersistentSteps = (List<Step>)info.GetValue( "Steps", typeof( List<Step> ) );
                mUseSignalLayer  = info.GetBoolean( "UseSignalLayer" );
                mLogToWrite      = info.GetBoolean( "LogToWrite" );
                mLogToFile       = info.GetBoolean( "LogToFile" );
                mLogFile         = info.GetString ( "LogFile" );
            }

            if( version.IsGreaterOrEqualTo( 1, 0, 1 ) )
            {
                mShowCommentColumn = info.GetBoolean( "ShowCommentColumn" );
            }

            if( version.IsGreaterOrEqualTo( 1, 0, 2 ) )
            {
                mDebugMode               = info.GetBoolean( "DebugMode" );
                mRunUntilMeasurementStop = info.GetBoolean( "RunUntilMeasurementStop" );
            }

            if( version.IsGreaterOrEqualTo( 1, 0, 3 ) )
            {
                mLogTimeStamp = info.GetBoolean( "LogTimeStamp" );
            }

            if( version.IsGreaterOrEqualTo( 1, 0, 4 ) )
            {
                mWaitForKeyKey = info.GetString( "WaitForKeyKey" );

                // A stored trigger key that IsLegalTriggerKey rejects, such as "F7", is reset to
                // empty rather than kept.
                if ( !IsLegalTriggerKey( mWaitForKeyKey ) )
                {
                    mWaitForKeyKey = string.Empty;
                }
            }

            if( version.IsGreaterOrEqualTo( 1, 0, 5 ) )
            {
                mCSVColumnSeparator  = info.GetString( "CSVColumnSeparator" );
                mCSVDecimalSymbol    = info.GetString( "CSVDecimalSymbol" );
                mCSVDecimalPlaces    = info.GetUInt32( "CSVDecimalPlaces" );
                // The stored int goes through the int overload of GetPersistentNameDisplay, so any
                // unknown number loads as UserName.
                mSymbolNameDisplay   = GetPersistentNameDisplay( info.GetInt32( "SymbolNameDisplay" ) );
                mCheckOutputFailedOnly = info.GetBoolean( "CheckOutputFailedOnly" );
            }
        }

        /// <summary>
        /// Deep-copies each step through Step's copy constructor. Every other setting, and the
        /// component and stub links, keep their field defaults until Init is called.
        /// </summary>
        public Sequence( Sequence other )
        {
            foreach( Step step in other.mSteps )
            {
                mSteps.Add( new Step( step ) );
            }
        }

        // a low level clone function, used by model change undo / redo functionality
        public void CloneTo( Sequence other )
        {
            // get rid of all steps in other sequence
            foreach( Step step in other.mSteps )
            {
                // The target's old steps are disposed before the list is cleared, so they release
                // whatever Step.Dispose frees, because the list no longer owns them.
                step.Dispose();
            }
            other.mSteps.Clear();

            // clone this sequence's steps into other sequence
            foreach( Step step in mSteps )
            {
                Step cloneStep = new Step( step );
                // Each clone is refreshed before it goes into the target list, the same way
                // PasteSteps refreshes pasted steps.
                cloneStep.Refresh();
                other.mSteps.Add( cloneStep );
            }
        }

        // general initialization that must be performed in any case,
        // also when Sequence was recreated by deserialization
        public void Init( VisualSequencerComponent component, bool onDeserialization )
        {
            // Name, handle, repetitions, start flag, active flag and execution mode are cached
            // from the stub here. After this, the stub is the owner and
            // SequenceStub_SequenceConfigChanged copies later changes back.
            mComponent    = component;
            mModel        = mComponent.Model;
            mSequenceStub = mComponent.SequenceStub;
            mName         = mSequenceStub.Name;
            mHandle       = mSequenceStub.Handle;
            mNumberOfRepetitions = mSequenceStub.NumberOfRepetitions;
            mStartOnMeasurementStart = mSequenceStub.StartOnMeasurementStart;
            mIsActive     = mSequenceStub.IsActive;
            mExecMode     = mSequenceStub.ExecutionMode;

            // Applies the same rule as the bool constructor, using the component's IsCANoe flag,
            // because deserialization may have loaded true.
            if( !mComponent.IsCANoe )
            {
                mUseSignalLayer = false;
            }

            // Starting state follows the measurement: Stopped while it runs, NoMeasurement
            // otherwise. CanStart later depends on this.
            mRunState     = mComponent.MeasurementRunning ? RunState.Stopped : RunState.NoMeasurement; 

            // perform special initialization when object was not set up by deserialization
            if( !onDeserialization )
            {
                // ensure that new sequence name is a valid file name
                if( -1 != mName.IndexOfAny( Path.GetInvalidFileNameChars() ) )
                {
                    // A stub name that holds any invalid file-name character is swapped for a
                    // fixed name, because it is used as the log file name next.
                    mName = "Sequence";
                }

                // log to file by default
                mLogFile = mName + ".csv";

                // register for events
                RegisterEvents();

                // update nesting level display
                UpdateNestingLevel();

                // initial call to ensure model consistency with system's sequence state
                SequenceStub_SequenceConfigChanged( this, new EventArgs() );
            }
        }

        /// <summary>
        /// Subscribes to component measurement changes and to three stub events. Init runs this for
        /// new sequences and InitOnConfigurationOpened runs it for loaded ones, so each path
        /// subscribes once.
        /// </summary>
        private void RegisterEvents()
        {
            if( mComponent != null )
            {
                mComponent.MeasurementStateChanged += new EventHandler( Component_MeasurementStateChanged );
            }

            if( mSequenceStub != null )
            {
                mSequenceStub.StatusChanged        += new ISequenceStub.StatusEventHandler( SequenceStub_StatusChanged );
                mSequenceStub.SequenceConfigChanged += new EventHandler( SequenceStub_SequenceConfigChanged );
                mSequenceStub.PreStart             += new EventHandler( SequenceStub_PreStart );
            }
        }

        // initialize when sequence configuration was loaded
        public void InitOnConfigurationOpened()
        {
            // fill steps list
            foreach( Step step in mPersistentSteps )
            {
                // Steps restored from storage are tied to the component before they join the live
                // list.
                step.Init( mComponent );
                mSteps.Add( step );
            }

            // clear temporary list
            mPersistentSteps.Clear();

            // register for events
            RegisterEvents();

            // update nesting level display
            UpdateNestingLevel();

            // initial call to ensure model consistency with system's sequence state
            SequenceStub_SequenceConfigChanged( this, new EventArgs() );
        }

        // use mPersistentSteps as temporary storage
        public void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // The live BindingList is copied into the plain List that is written under "Steps",
            // the same type the constructor reads back.
            mPersistentSteps.Clear();
            mPersistentSteps.AddRange( mSteps );
            info.AddValue( "Steps",       mPersistentSteps, typeof( List<Step> ) );
            info.AddValue( "UseSignalLayer", mUseSignalLayer );
            info.AddValue( "LogToWrite",  mLogToWrite );
            info.AddValue( "LogToFile",   mLogToFile );
            info.AddValue( "LogFile",     mLogFile );
            // Written for every save but never read by the deserialization constructor.
            info.AddValue( "LogDetails",  false );         // obsolete: always set to false
            info.AddValue( "ShowCommentColumn", mShowCommentColumn );
            info.AddValue( "DebugMode",   mDebugMode );
            info.AddValue( "RunUntilMeasurementStop", mRunUntilMeasurementStop );
            info.AddValue( "LogTimeStamp", mLogTimeStamp );
            info.AddValue( "WaitForKeyKey", mWaitForKeyKey );
            info.AddValue( "CSVColumnSeparator", mCSVColumnSeparator );
            info.AddValue( "CSVDecimalSymbol", mCSVDecimalSymbol );
            info.AddValue( "CSVDecimalPlaces", mCSVDecimalPlaces );
            // Stored as an int through the enum overload, so values other than PhysicalName and
            // SymbolicName are saved as UserName.
            info.AddValue( "SymbolNameDisplay", GetPersistentNameDisplay( mSymbolNameDisplay ) );
            info.AddValue( "CheckOutputFailedOnly", mCheckOutputFailedOnly );
        }

        /// <summary>
        /// Enum-to-int direction of the persistence mapping: PhysicalName and SymbolicName pass
        /// through, and everything else becomes UserName.
        /// </summary>
        private int GetPersistentNameDisplay( IConfiguredValueObject.NameDisplay nameDisplay )
        {
            switch( nameDisplay )
            {
            case IConfiguredValueObject.NameDisplay.PhysicalName: 
                return (int)IConfiguredValueObject.NameDisplay.PhysicalName;
            case IConfiguredValueObject.NameDisplay.SymbolicName: 
                return (int)IConfiguredValueObject.NameDisplay.SymbolicName;
            default:
                return (int)IConfiguredValueObject.NameDisplay.UserName;
            }
        }

        /// <summary>
        /// Int-to-enum direction. Casting first lets an int that matches no named member still fall
        /// into the UserName default.
        /// </summary>
        private IConfiguredValueObject.NameDisplay GetPersistentNameDisplay( int nameDisplay )
        {
            switch( (IConfiguredValueObject.NameDisplay)nameDisplay )
            {
            case IConfiguredValueObject.NameDisplay.PhysicalName:
                return IConfiguredValueObject.NameDisplay.PhysicalName;
            case IConfiguredValueObject.NameDisplay.SymbolicName:
                return IConfiguredValueObject.NameDisplay.SymbolicName;
            default:
                return IConfiguredValueObject.NameDisplay.UserName;
            }
        }

        /// <summary>
        /// Unhooks the events first so no handler runs on disposed steps, then disposes both the
        /// live and the serialization step lists.
        /// </summary>
        public void Dispose()
        {
            UnregisterEvents();

            foreach( Step step in mSteps )
            {
                step.Dispose();
            }

            foreach( Step step in mPersistentSteps )
            {
                step.Dispose();
            }
        }

        /// <summary>
        /// Removing a new delegate instance works because delegates compare equal when target and
        /// method match. The null checks cover a sequence that never went through Init.
        /// </summary>
        private void UnregisterEvents()
        {
            if( mComponent != null )
            {
                mComponent.MeasurementStateChanged -= new EventHandler( Component_MeasurementStateChanged );
            }

            if( mSequenceStub != null )
            {
                mSequenceStub.StatusChanged        -= new ISequenceStub.StatusEventHandler( SequenceStub_StatusChanged );
                mSequenceStub.SequenceConfigChanged -= new EventHandler( SequenceStub_SequenceConfigChanged );
                mSequenceStub.PreStart             -= new EventHandler( SequenceStub_PreStart );
            }
        }
        #endregion

        #region EventHandler SequenceStub_PreStart
        /// <summary>
        /// Before the stub starts a run, every step gets its PreStart call in list order.
        /// </summary>
        private void SequenceStub_PreStart( object sender, EventArgs e )
        {
            foreach( Step step in Steps )
            {
                step.PreStart();
            }
        }
        #endregion

        #region EventHandler Component_MeasurementStateChanged
        /// <summary>
        /// When measurement stops, Stop() runs before RunState becomes NoMeasurement, because
        /// CanStop is false in NoMeasurement and the stop command would then be skipped.
        /// </summary>
        private void Component_MeasurementStateChanged( object sender, EventArgs e )
        {
            if( mComponent.MeasurementRunning )
            {
                this.RunState = RunState.Stopped;
            }
            else
            {
                Stop();

                this.RunState = RunState.NoMeasurement;
            }
        }
        #endregion

        #region EventHandler SequenceStub_StatusChanged
        /// <summary>
        /// Maps the stub's status onto RunState. Any other status value leaves RunState unchanged,
        /// but the text and CurrentStep are still updated.
        /// </summary>
        private void SequenceStub_StatusChanged( ISequenceStub sequence, int step, ISequenceStub.Status status, string text )
        {
            if( status == ISequenceStub.Status.Running )
            {
                this.RunState = RunState.Running;
            }
            else if( status == ISequenceStub.Status.Paused )
            {
                this.RunState = RunState.Paused;
            }
            else if( status == ISequenceStub.Status.Stopped )
            {
                this.RunState = RunState.Stopped;
            }

            // RunStateText only fires RunStateChanged when the text differs. The RunState setter
            // above has already fired once regardless.
            this.RunStateText = text;

            // This reads the RunState just set, so Stopped, or NoMeasurement kept from before,
            // clears the highlighted step.
            if( RunState == RunState.NoMeasurement
                || RunState == RunState.Stopped )
            {
                CurrentStep = -1;
            }
            else
            {
                // The stub counts steps from 1, the same as GetBreakpoints, so stub step 3
                // highlights list index 2.
                CurrentStep = step - 1; // step index column starts counting with 1
            }
        }
        #endregion

        #region EventHandler SequenceStub_SequenceConfigChanged
        /// <summary>
        /// Copies each stub setting that differs into its cached field and raises ConfigChanged at
        /// most once. It also serves as the write-back path for the ExecMode, NumberOfRepetitions
        /// and StartOnMeasurementStart setters, which write only to the stub.
        /// </summary>
        public void SequenceStub_SequenceConfigChanged( object sender, EventArgs e )
        {
            bool modelChanged = false;
            bool execModeChanged = false;

            if( mName != mSequenceStub.Name )
            {
                mName = mSequenceStub.Name;
                modelChanged = true;
            }

            if( mNumberOfRepetitions != mSequenceStub.NumberOfRepetitions )
            {
                mNumberOfRepetitions = mSequenceStub.NumberOfRepetitions;
                modelChanged = true;
            }

            if( mStartOnMeasurementStart != mSequenceStub.StartOnMeasurementStart )
            {
                mStartOnMeasurementStart = mSequenceStub.StartOnMeasurementStart;
                modelChanged = true;
            }

            if( mIsActive != mSequenceStub.IsActive )
            {
                mIsActive = mSequenceStub.IsActive;
                modelChanged = true;
            }

            // Only the host with the IsCANoe flag may use a mode other than Timer. Elsewhere Timer
            // is forced on both the cache and the stub, which also counts as a change.
            if( mComponent.IsCANoe )
            {
                if( mExecMode != mSequenceStub.ExecutionMode )
                {
                    mExecMode = mSequenceStub.ExecutionMode;
                    modelChanged = true;
                    execModeChanged = true;
                }
            }
            else
            {
                if( mExecMode != ( ISequenceStub.ExecMode.Timer ) )
                {
                    mExecMode = ( ISequenceStub.ExecMode.Timer );
                    mSequenceStub.ExecutionMode = ( ISequenceStub.ExecMode.Timer );
                    modelChanged = true;
                    execModeChanged = true;
                }
            }

            if( execModeChanged )
            {
                // A mode change alters which steps are valid, so syntax is refreshed before
                // listeners hear ConfigChanged.
                mComponent.RefreshSyntax();
            }

            if( modelChanged )
            {
                Fire_ConfigChanged();
            }
        }
        #endregion

        #region properties
        public bool IsActive
        {
            get
            {
                return mIsActive;
            }
        }

        public bool IsValid
        {
            get
            {
                // False when Init has not set a stub yet, and otherwise whatever the stub reports.
                return mSequenceStub != null && mSequenceStub.IsValid;
            }
        }

        private bool CanStart
        {
            get
            {
                // && binds tighter than ||: starting is allowed from Stopped only when the
                // component allows running, while resuming from Paused is always allowed.
                return mRunState == RunState.Stopped && mComponent.IsRunAllowed
                    || mRunState == RunState.Paused;
            }
        }

        private bool CanPause
        {
            get
            {
                return mRunState == RunState.Running;
            }
        }

        private bool CanStop
        {
            get
            {
                // Stop has an effect only while a run is active or paused. This is also why the
                // measurement-stop handler calls Stop before changing RunState.
                return mRunState == RunState.Paused
                    || mRunState == RunState.Running;
            }
        }

        private string mName = string.Empty;
        public string Name
        {
            get
            {
                return mName;
            }
        }

        private uint mHandle;
        public uint Handle
        {
            get
            {
                return mHandle;
            }
        }

        /// <summary>
        /// BindingList, so bound grids see inserts and removals. The edit methods below work on it
        /// by index.
        /// </summary>
        private BindingList<Step> mSteps = new BindingList<Step>();
        public BindingList<Step> Steps
        {
            get
            {
                return mSteps;
            }
        }

        /// <summary>
        /// -1 means no step is highlighted. Otherwise it is a zero-based index into Steps.
        /// </summary>
        private int mCurrentStep = -1;
        public int CurrentStep
        {
            get
            {
                return mCurrentStep;
            }

            // Fires CurrentStepChanged only on an actual change.
            private set
            {
                if( mCurrentStep != value )
                {
                    mCurrentStep = value;
                    Fire_CurrentStepChanged();
                }
            }
        }

        public RunState RunState
        {
            get
            {
                return mRunState;
            }

            // Not guarded by a change check. Each stub status report fires RunStateChanged even
            // when the state repeats.
            private set
            {
                // always fire
                mRunState = value;
                Fire_RunStateChanged();
            }
        }

        private string mRunStateText = string.Empty;
        public string RunStateText
        {
            get
            {
                return mRunStateText;
            }

            private set
            {
                if( mRunStateText != value )
                {
                    mRunStateText = value;
                    Fire_RunStateChanged();
                }
            }
        }

        public bool UseSignalLayer
        {
            get
            {
                return mUseSignalLayer;
            }

            // Changing the signal layer marks the configuration modified and refreshes syntax,
            // because step syntax depends on it.
            set
            {
                if( mUseSignalLayer != value )
                {
                    mUseSignalLayer = value;
                    mComponent.SetModified();
                    mComponent.RefreshSyntax();
                }
            }
        }

        public ISequenceStub.ExecMode ExecMode
        {
            get
            {
                return mExecMode;
            }

            // Compares against and writes to the stub, not mExecMode. The getter reflects the new
            // mode only after SequenceStub_SequenceConfigChanged copies it back, and on a host
            // without the IsCANoe flag that handler forces Timer again.
            set
            {
                if( mSequenceStub.ExecutionMode != value )
                {
                    mSequenceStub.ExecutionMode = value;
                    mComponent.SetModified();
                    mComponent.RefreshSyntax();
                }
            }
        }

        public bool LogToWrite
        {
            get
            {
                return mLogToWrite;
            }

            set
            {
                if( mLogToWrite != value )
                {
                    mLogToWrite = value;
                    mComponent.SetModified();
                }
            }
        }

        public bool LogToFile
        {
            get
            {
                return mLogToFile;
            }

            set
            {
                if( mLogToFile != value )
                {
                    mLogToFile = value;
                    mComponent.SetModified();
                }
            }
        }

        public string LogFile
        {
            get
            {
                return mLogFile;
            }

            set
            {
                if( mLogFile != value )
                {
                    mLogFile = value;
                    mComponent.SetModified();
                }
            }
        }

        public bool LogTimeStamp
        {
            get
            {
                return mLogTimeStamp;
            }

            set
            {
                if( mLogTimeStamp != value )
                {
                    mLogTimeStamp = value;
                    mComponent.SetModified();
                }
            }
        }

        internal string WaitForKeyKey
        {
            get
            {
                return mWaitForKeyKey;
            }

            // A new trigger key also triggers a syntax refresh. No check against IsLegalTriggerKey
            // is made here.
            set
            {
                if( mWaitForKeyKey != value )
                {
                    mWaitForKeyKey = value;
                    mComponent.SetModified();
                    mComponent.RefreshSyntax();
                }
            }
        }

        public uint NumberOfRepetitions
        {
            get
            {
                return mNumberOfRepetitions;
            }

            // As with ExecMode, the value goes to the stub and reaches the getter through
            // SequenceStub_SequenceConfigChanged.
            set
            {
                if( mSequenceStub.NumberOfRepetitions != value )
                {
                    mSequenceStub.NumberOfRepetitions = value;
                    mComponent.SetModified();
                }
            }
        }

        public bool StartOnMeasurementStart
        {
            get
            {
                return mStartOnMeasurementStart;
            }

            // Written to the stub only; the cached value follows through the config-changed
            // handler.
            set
            {
                if( mSequenceStub.StartOnMeasurementStart != value )
                {
                    mSequenceStub.StartOnMeasurementStart = value;
                    mComponent.SetModified();
                }
            }
        }

        public bool RunUntilMeasurementStop
        {
            get { return mRunUntilMeasurementStop; }

            set 
            {
                if( mRunUntilMeasurementStop != value )
                {
                    mRunUntilMeasurementStop = value;
                    mComponent.SetModified();
                }
            }
        }

        public bool DebugMode
        {
            get { return mDebugMode; }

            set 
            {
                if( mDebugMode != value )
                {
                    mDebugMode = value;
                    mComponent.SetModified();
                }
            }
        }

        public bool ShowCommentColumn
        {
            get { return mShowCommentColumn; }

            // Unlike the other setters, this one does not call SetModified, though the value is
            // still saved by GetObjectData.
            set
            {
                if( mShowCommentColumn != value )
                {
                    mShowCommentColumn = value;
                }
            }
        }

        public string CSVColumnSeparator
        {
            get
            {
                return mCSVColumnSeparator;
            }

            set
            {
                if( mCSVColumnSeparator != value )
                {
                    mCSVColumnSeparator = value;
                    mComponent.SetModified();
                }
            }
        }

        public string CSVDecimalSymbol
        {
            get
            {
                return mCSVDecimalSymbol;
            }

            set
            {
                if( mCSVDecimalSymbol != value )
                {
                    mCSVDecimalSymbol = value;
                    mComponent.SetModified();
                }
            }
        }

        /// <summary>
        /// Upper bound for CSV decimal places, also exposed through CSVDecimalPlacesMax.
        /// </summary>
        private const uint mCSVDecimalPlacesMax = 14;

        public uint CSVDecimalPlaces
        {
            get
            {
                return mCSVDecimalPlaces;
            }

            set
            {
                // Values above the maximum are clamped instead of rejected: setting 20 stores 14,
                // and if 14 was already stored nothing is marked modified.
                uint val = ( value > mCSVDecimalPlacesMax ) ? mCSVDecimalPlacesMax : value;
                if( mCSVDecimalPlaces != val )
                {
                    mCSVDecimalPlaces = val;
                    mComponent.SetModified();
                }
            }
        }

        public uint CSVDecimalPlacesMax
        {
            get
            {
                return mCSVDecimalPlacesMax;
            }
        }

        public IConfiguredValueObject.NameDisplay SymbolNameDisplay
        {
            get 
            {
                return mSymbolNameDisplay;
            }

            set 
            {
                // Only SymbolicName and PhysicalName are kept. Any other value stores UserName,
                // matching the persistence mapping.
                IConfiguredValueObject.NameDisplay nameDisplay = IConfiguredValueObject.NameDisplay.UserName;
                if( value == IConfiguredValueObject.NameDisplay.SymbolicName
                    || value == IConfiguredValueObject.NameDisplay.PhysicalName )
                {
                    nameDisplay = value;
                }                 

                if( mSymbolNameDisplay != nameDisplay )
                {
                    mSymbolNameDisplay = nameDisplay;
                    mComponent.SetModified();
                }
            }
        }


        public bool CheckOutputFailedOnly
        {
            get
            {
                return mCheckOutputFailedOnly;
            }
            set
            {
                if ( mCheckOutputFailedOnly != value )
                {
                    mCheckOutputFailedOnly = value;
                    mComponent.SetModified();
                }
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Shorthand for a weak validation request that also sets the configuration dirty flag.
        /// </summary>
        public void SetModified()
        {
            SetModified( ValidationType.Weak, true, true );
        }

        /// <summary>
        /// Nesting levels are recomputed on every call, so indentation always matches the list
        /// before the model validates. updateNestingLevel is not consulted.
        /// </summary>
        public void SetModified( ValidationType requestedValidationType, bool updateNestingLevel, bool setConfigurationDirtyFlag )
        {
            UpdateNestingLevel();
            mModel.SetModified( requestedValidationType, setConfigurationDirtyFlag );
        }

        /// <summary>
        /// Passes the recursive modify call to each step. The sequence itself is not marked here.
        /// </summary>
        public void SetModifiedRecursive()
        {
            foreach( Step step in mSteps )
            {
                step.SetModifiedRecursive();
            }
        }

        // refresh all steps
        public void Refresh()
        {
            foreach( Step step in mSteps )
            {
                step.Refresh();
            }
        }

        /// <summary>
        /// Start, StartStepwise, Pause and Stop only send a command to the stub. RunState changes
        /// later, when the stub reports status through SequenceStub_StatusChanged.
        /// </summary>
        public void Start()
        {
            if( CanStart )
            {
                mSequenceStub.SetCommand( ISequenceStub.Command.StartRun );
            }
        }

        public void StartStepwise()
        {
            if( CanStart )
            {
                mSequenceStub.SetCommand( ISequenceStub.Command.StartStepwise );
            }
        }

        public void Pause()
        {
            if( CanPause )
            {
                mSequenceStub.SetCommand( ISequenceStub.Command.Pause );
            }
        }

        public void Stop()
        {
            if( CanStop )
            {
                mSequenceStub.SetCommand( ISequenceStub.Command.Stop );
            }
        }

        // get list of rows where breakpoints are set
        public List<int> GetBreakpoints()
        {
            List<int> breakpointRows = new List<int>();
            int rowIndex = 1;

            foreach( Step step in mSteps )
            {
                if( step.Breakpoint )
                {
                    breakpointRows.Add( rowIndex );
                }

                rowIndex++;
            }

            return breakpointRows;
        }

        /// <summary>
        /// Active steps that close a block are outdented before they get their level, and steps
        /// that open a block indent the steps after them. The minimum level reached is then
        /// subtracted so the smallest becomes 0. Example with steps opening, plain, closing,
        /// closing: the first pass gives 0, 1, 0, -1 with maxDecrement -1, and the shift gives 1,
        /// 2, 1, 0.
        /// </summary>
        public void UpdateNestingLevel()
        {
            int indention = 0;
            int maxDecrement = 0;

            // determine indention value for each line
            foreach( Step step in mSteps )
            {
                if( step.Active )
                {
                    if( step.CausesIndentionDecrement )
                    {
                        indention--;
                    }

                    step.NestingLevel = indention;

                    // maxDecrement starts at 0, so it only records negative levels, and
                    // well-nested lists are not shifted.
                    if( maxDecrement > indention )
                    {
                        maxDecrement = indention;
                    }

                    if( step.CausesIndentionIncrement )
                    {
                        indention++;
                    }
                }
                else
                {
                    // inactive lines are meant to be commented; 
                    // this means that their cells should be empty
                    step.NestingLevel = 0;
                }
            }

            // When nesting levels are disturbed (e.g. a "continue" outside a loop),
            // the nesting level may become negative.
            // Therefore we determine the minimum nesting level and shift all
            // nesting levels in a way, so that this minimum nesting level becomes 0.

            // adjust indention so that minimum becomes zero
            foreach( Step step in mSteps )
            {
                // Inactive steps were pinned to 0 and are left out of the shift.
                if( step.Active )
                {
                    step.NestingLevel -= maxDecrement;
                }
            }
        }

        /// <summary>
        /// Out-of-range indices are ignored. The step is disposed before it leaves the list, and
        /// the remove is done by index so the exact disposed object is removed.
        /// </summary>
        private void RemoveStepAt( int index )
        {
            if( index < 0 || index >= mSteps.Count )
            {
                return;
            }

            mSteps[index].Dispose();

            // remove via index for dispose purposes
            mSteps.RemoveAt( index );
        }

        /// <summary>
        /// Sets Active on each valid row inside one model transaction, skipping indices outside the
        /// list, then recomputes nesting and marks modified. A null array does nothing.
        /// </summary>
        public void ActivateRows( bool bActivate, int[] rowsToProcess )
        {
            if( rowsToProcess != null )
            {
                mModel.BeginTransaction();

                foreach( int i in rowsToProcess )
                {
                    if( i >= 0 && i < mSteps.Count )
                    {
                        mSteps[i].Active = bActivate;
                    }
                }

                mComponent.Model.EndTransaction();

                SetModified();
            }
        }

        public void InsertNewRow( int pos )
        {
            // pos may equal Count, which appends. The undo snapshot is taken before the insert so
            // undo restores the earlier list.
            if( pos >= 0 && pos <= mSteps.Count )
            {
                mModel.AddUndoStep();

                Step step = new Step( mComponent );
                mSteps.Insert( pos, step );

                SetModified();
            }
        }

        public void DeleteRows( int[] rowsToProcess )
        {
            if( rowsToProcess != null )
            { 
                // An undo snapshot is taken even if every index turns out to be out of range.
                mModel.AddUndoStep();

                // remove indexed rows backwards
                for( int i = rowsToProcess.Length-1; i >= 0; --i )
                {
                    // Walking the array from its end keeps lower indices valid when the rows
                    // arrive in ascending order; for example, with rows {1, 3}, row 3 is removed
                    // before row 1 shifts anything.
                    RemoveStepAt( rowsToProcess[i] );
                }

                SetModified();
            }
        }

        public void PasteSteps( int pos, Step[] steps )
        {
            // The transaction wraps the whole call, so it is opened and closed even when pos or
            // steps are invalid and nothing is inserted.
            mModel.BeginTransaction();

            if( pos >= 0 && pos <= mSteps.Count && steps != null )
            {
                mModel.AddUndoStep();

                // insert backwards
                for( int i = steps.Length-1; i >= 0; --i )
                {
                    // all pasted steps require reference refreshment
                    steps[i].Refresh();
                    // Inserting the last step first at the same pos leaves the pasted block in its
                    // original order: pasting X, Y at 2 inserts Y at 2 and then X at 2, giving X,
                    // Y.
                    mSteps.Insert( pos, steps[i] );
                }

                SetModified();
            }

            mModel.EndTransaction();
        }

        /// <summary>
        /// Two- or three-character keys must be 'F' followed by a number 2 to 6 or 10 to 12, so
        /// "F5" and "F11" pass while "F1", "F7" and "G5" fail. A single character must be one of
        /// cTriggerKeys. Any other length, including empty, fails.
        /// </summary>
        public bool IsLegalTriggerKey( string key )
        {
            // allow only characters and function keys from F2 to F6 and F10 to F12
            if( key.Length == 2 || key.Length == 3 )
            {
                if( key[0] != 'F' )
                {
                    return false;
                }

                uint fktId;

                // The rest of the key must parse as an unsigned number; "Fx" fails the parse and
                // returns false.
                if( UInt32.TryParse( key.Substring(1), out fktId ) )
                {
                    if( (fktId >= 2 && fktId <= 6) || (fktId >= 10 && fktId <= 12 ) )
                    {
                        return (true);
                    }
                }

                return false;
            }

            if( key.Length != 1 )
            {
                return false;
            }

            if( -1 == key.IndexOfAny( mTriggerKeysChars ) )
            {
                return false;
            }

            return true;
        }

        // returns false if the sequence is not executed in on-board mode
        public bool CollectApplicationChannelsForOnBoardMode( List<ApplicationChannel> applicationChannelList )
        {
            // Returns false without touching the list when not in OnBoard mode, so callers can
            // tell "not on-board" apart from "no channels".
            if( ExecMode != ISequenceStub.ExecMode.OnBoard )
            {
                return false;
            }

            foreach( Step step in mSteps )
            {
                if( step.Active )
                {
                    // Each active step fills a fresh list, and only channels not yet in the shared
                    // list are added. The result is a list without duplicates, in first-seen
                    // order, across all steps.
                    List<ApplicationChannel> applicationChannels = new List<ApplicationChannel>();

                    if( step.GetApplicationChannels( applicationChannels ) )
                    {
                        foreach( ApplicationChannel applicationChannel in applicationChannels )
                        {
                            if( !applicationChannelList.Contains( applicationChannel ) )
                            {
                                applicationChannelList.Add( applicationChannel );
                            }
                        }
                    }
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// The allowed single-character trigger keys: space, digits and ASCII letters in both
        /// cases.
        /// </summary>
        private const string cTriggerKeys = " 0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private readonly char[] mTriggerKeysChars = cTriggerKeys.ToCharArray();

        #region instance variables
        private VisualSequencerComponent mComponent = null;
        private VisualSequencerModel mModel = null;
        private ISequenceStub mSequenceStub = null;

        private uint mNumberOfRepetitions = 1;
        private bool mStartOnMeasurementStart = false;
        private bool mIsActive = true;
        private bool mUseSignalLayer = false;
        private ISequenceStub.ExecMode mExecMode = ISequenceStub.ExecMode.Timer;

        private bool mLogToFile = false;
        private bool mShowCommentColumn = false;
        private bool mDebugMode = false;
        private bool mRunUntilMeasurementStop = false;
        private bool mLogTimeStamp = false;
        private bool mCheckOutputFailedOnly = false;

        private RunState mRunState = RunState.NoMeasurement;
        
        /// <summary>
        /// Filled by the serialization constructor and by GetObjectData, emptied by
        /// InitOnConfigurationOpened, and disposed along with the live steps.
        /// </summary>
        private List<Step> mPersistentSteps = new List<Step>();    // used for serialization only
        #endregion

        #region events
        public event EventHandler RunStateChanged;
        public event EventHandler CurrentStepChanged;
        public event EventHandler ConfigChanged;

        /// <summary>
        /// The three Fire_ methods raise their event only when at least one handler is attached,
        /// always with this sequence as sender.
        /// </summary>
        protected virtual void Fire_RunStateChanged()
        {
            if( RunStateChanged != null )
            {
                RunStateChanged( this, new EventArgs() );
            }
        }

        protected virtual void Fire_CurrentStepChanged()
        {
            if( CurrentStepChanged != null )
            {
                CurrentStepChanged( this, new EventArgs() );
            }
        }

        protected virtual void Fire_ConfigChanged()
        {
            if( ConfigChanged != null )
            {
                ConfigChanged( this, new EventArgs() );
            }
        }
        #endregion

        // private copies of properties
        private bool mLogToWrite = true;
        private string mLogFile = string.Empty;
        private string mWaitForKeyKey = string.Empty;

        // CSV export settings
        private string mCSVColumnSeparator = ",";
        private string mCSVDecimalSymbol = ".";
        private uint mCSVDecimalPlaces = 6;

        // default format for symbol name output is user name
        private IConfiguredValueObject.NameDisplay mSymbolNameDisplay = IConfiguredValueObject.NameDisplay.UserName;
    }

    /// <summary>
    /// Base class for validatable items that tracks whether the last validation passed and whether
    /// it was strong or weak. Subclasses provide PerformValidation, and Validate runs it through
    /// the override and transition rules below.
    /// </summary>
    abstract class ValidationGroup
    {
        #region construction decl.
        protected ValidationGroup()
        {
            // A new group starts weak and invalid, so any validation type can set its state on the
            // first run.
            mValidationType = ValidationType.Weak;
            mIsValid = false;
        }

        protected ValidationGroup( ValidationGroup other )
        {
            mValidationType = other.mValidationType;
            mIsValid = other.mIsValid;
        }

        protected ValidationGroup( SerializationInfo info, StreamingContext context )
        {
            // A deserialized group starts strong and invalid, so through Validate its next
            // validations run as strong until one passes.
            mValidationType = ValidationType.Strong;
            mIsValid = false;
        }
        #endregion

        #region properties
        public ValidationType ValidationType
        {
            get
            {
                return mValidationType;
            }
        }

        public bool IsValid
        {
            get
            {
                return mIsValid;
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// The caller's validationType is a ref and may be raised to Strong; the caller sees the
        /// type that was actually used. The return value is the group's validity after the
        /// transition, not just the raw result.
        /// </summary>
        public bool Validate( Vector.ValidationFramework.IModelValidationResultCollector resultCollector, ref ValidationType validationType, 
            object document, ref bool dataRefreshRequired )
        {
            // validation may be enforced by model, e.g. for "edit mode" purposes
            validationType = GetValidationTypeOverride( validationType );

            // perform actual validation
            bool isValid = PerformValidation( resultCollector, validationType, document, ref dataRefreshRequired );

            // update validation state and type
            return TransitState( isValid, validationType );
        }

        private ValidationType GetValidationTypeOverride( ValidationType validationType )
        {
            // if group requires strong validation and is not yet valid, perform strong validation always
            if( mValidationType == ValidationType.Strong
                && mIsValid == false )
            {
                // In the strong-and-invalid state, weak requests are upgraded. For example, a Weak
                // request on such a group validates strongly, and a pass leaves the group valid.
                return ValidationType.Strong;
            }

            return validationType;
        }

        // determine new validity state according to strong/weak state machine
        private bool TransitState( bool isValid, ValidationType validationType )
        {
            if( mValidationType == ValidationType.Strong
                && mIsValid == false )
            {
                // state is blocking for weak validations. Only strong validations are allowed.

                if( validationType == ValidationType.Strong )
                {
                    // Only a passing strong validation leaves the blocking state. mValidationType
                    // stays Strong, so a later failure, weak or strong, sets the group back into
                    // the blocking state.
                    if( isValid )
                    {
                        // strong validations may acknowledge the new valid state 
                        mIsValid = true;
                    }
                    // otherwise remain in invalid state
                }
                // otherwise remain in invalid state
            }
            else
            {
                // arbitrary transitions allowed

                mIsValid = isValid;
                // Outside the blocking state both the validity and the type take the latest
                // result; a failing strong validation here is what enters the blocking state.
                mValidationType = validationType;
            }

            return mIsValid;
        }

        protected abstract bool PerformValidation( Vector.ValidationFramework.IModelValidationResultCollector resultCollector, ValidationType validationType,
            object document, ref bool dataRefreshRequired );
        #endregion

        #region instance variables
        private ValidationType mValidationType;
        private bool mIsValid;
        #endregion
    }
}
