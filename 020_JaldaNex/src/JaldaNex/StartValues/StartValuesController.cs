using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using Microsoft.Win32;

using JaldaNex.BasicTypes;
using JaldaNex.Serialization;

using JaldaNex.StartValues.GUI;
using JaldaNex.StartValues.Model;
using JaldaNex.StartValues.Properties;
using JaldaNex.StartValues.Presenter;
using JaldaNex.StartValues.ImportExport;

using Vector.SymbolSelection.Controls;
using Vector.SymbolAccess; 

namespace JaldaNex.StartValues
{
  
  #region Enums

  /// <summary>
  /// Import modes
  /// </summary>
  public enum ImportMode
  {
    /// <summary>
    /// Load mode
    /// </summary>
    Load = 0,

    /// <summary>
    /// Append mode
    /// </summary>
    Append
  }
  #endregion

  /// <summary>
  /// Controller for StartValues
  /// </summary>
  [Serializable]
  [Versionable(1, 0, 1)]
  [RequiredApplicationVersion(76)]
  public class StartValuesController :
    ISerializable,
    IDeserializationCallback,
    IControlProvider,
    IMeasurementClient,
    IScreenshotProvider,
    StartValuesService.IStartValuesAdapter
  {

    #region Constants

    /// <summary>
    /// ID for the help page
    /// </summary>
    private const uint UsageHelpPageID = 207;

    #endregion

    #region Members

    /// <summary>
    /// Reference to CANalyzer / CANoe application
    /// </summary>
    IApplication mApplication;

    /// <summary>
    /// Reference to CANoe application
    /// </summary>
    ZenraRo.IApplication mCANoeApplication;

    /// <summary>
    /// Reference to StartValuesManager
    /// </summary>
    StartValuesService.IStartValuesManager mStartValuesManager;

    /// <summary>
    /// True if CANoe is running
    /// </summary>
    bool mIsCANoe;

    /// <summary>
    /// True if a measurement is currently running
    /// </summary>
    bool mIsMeasurementRunning;

    /// <summary>
    /// Reference to the MainControl
    /// </summary>
    [NonSerialized]
    MainStartValuesControl mTreeListControl;

    /// <summary>
    /// Model
    /// </summary>
    StartValuesModel mModel;

    /// <summary>
    /// Object holding GUI settings like colors and column position
    /// </summary>
    GUISettings mGUISettings;

    /// <summary>
    /// Context in which expansion state is transferred (copy/paste)
    /// </summary>
    private bool mCopyPasteContext;

    /// <summary>
    /// LRU list for ini file
    /// </summary>
    List<string> mLRUFiles = new List<string>() ;
    #endregion

    #region Constructors

    /// <summary>
    /// Default constructor
    /// </summary>
    /// <param name="application">CANalyzer / CANoe application</param>
    public StartValuesController(IApplication application)
    {
      mApplication = application;
      mModel = new StartValuesModel();
      Init(false);
    }

    /// <summary>
    /// OnDeserialization constructor
    /// </summary>
    /// <param name="info">The serialization info</param>
    /// <param name="context">The stagin streaming context</param>
    public StartValuesController(SerializationInfo info, StreamingContext context)
    {
      // Versions are read cumulatively: a 1.0.0 stream carries application and model only, so
      // GUISettings stays null here and Init creates a default one later.
      SerializationVersion version = (SerializationVersion) info.GetValue("SerializationVersion", typeof (SerializationVersion));

      if (version.IsGreaterOrEqualTo(1, 0, 0))
      {
        mApplication = (IApplication) info.GetValue("Application", typeof(IApplication));
        mModel = (StartValuesModel)info.GetValue("StartValuesModel", typeof(StartValuesModel));
      }
      // GUISettings was added with serialization version 1.0.1; older streams lack the entry and
      // GetValue would throw if it were read unconditionally.
      if (version.IsGreaterOrEqualTo(1, 0, 1))
      {
        mGUISettings = (GUISettings)info.GetValue("GUISettings", typeof(GUISettings));
      }
    }
    #endregion

    #region Import

    [DllImport("kernel32")]
    private static extern int GetPrivateProfileInt(string section, string key, int def, string filePath);

    #endregion

    #region Init
    /// <summary>
    /// Initializes all members
    /// </summary>
    /// <param name="onDeserialization">True if this function is called during OnDeserialization</param>
    private void Init(bool onDeserialization)
    {
      // ShowResetButton is reset before the copy/paste check, so a copy/paste instance always
      // hides the reset button.
      ShowResetButton = false;
      // A controller deserialized in a copy/paste context only transfers expansion state, so it
      // skips reading the ini file, creating the start values manager and registering events. The
      // flag is cleared so that the next Init runs fully.
      if (mCopyPasteContext)
      {
        mCopyPasteContext = false;
        return;
      }
      if (mGUISettings == null)
      {
        mGUISettings = new GUISettings();
      }

      ReadIniFile();

      // This is cached once here; IsCANoePEX instead checks the application type on every call.
      mIsCANoe = mApplication as ZenraRo.IApplication != null;
      mStartValuesManager = mApplication.CreateStartValuesManager();
      mIsMeasurementRunning = mApplication.IsMeasurementRunning;
      // The model is initialized last because it receives this controller and may use the manager
      // and application state set above.
      mModel.Init(onDeserialization, this);

      // Register global lock event to update values if necessary
      mApplication.GlobalGUILock.GlobalGUILockEnd += GlobalGUILock_GlobalGUILockEnd;
    }

    private void ReadIniFile()
    {
      if (mApplication == null)
      {
        return;
      }
      // The path is built by plain concatenation, so a settings folder that already ends in a
      // backslash gives a doubled separator, which Windows tolerates.
      string iniFilePath = mApplication.CANoeSettingsFolder;
      iniFilePath += "\\can.ini";

      const string section = "StartValues";
      const string key = "ShowResetSymbolsButton";

      // Only an ini value of exactly 1 shows the button. A missing file, a missing key (default 0)
      // or any other number hides it.
      ShowResetButton = GetPrivateProfileInt(section, key, 0, iniFilePath) == 1;
    }
    #endregion

    #region ISerializable Members

    /// <summary>
    /// Serializes this object
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // StoreGUISettings
      if (mTreeListControl != null)
      {
        // GUI settings are pulled from the open control right before writing, so column layout and
        // colors changed since the last save are persisted. If the window was never opened, the
        // stored settings are written unchanged.
        mTreeListControl.StoreGUISettings();
      }

      // Store values
      info.AddValue("Application", mApplication);

      info.AddValue("StartValuesModel", mModel);

      info.AddValue("GUISettings", mGUISettings);
    }
    #endregion
    #region IDeserializationCallback Members

    /// <summary>
    /// OnDeserialization
    /// </summary>
    /// <param name="sender"></param>
    public void OnDeserialization(object sender)
    {
      // Deserialization fills only the application, model and settings. The manager, measurement
      // state and event registrations are rebuilt here once the whole object graph exists.
      Init(true);
    }
    #endregion
    #region IDisposable Members

    /// <summary>
    /// Disposes this controller
    /// </summary>
    public void Dispose()
    {
      if (mTreeListControl != null)
      {
        mTreeListControl.Dispose();
      }

      // Remove global lock event
      mApplication.GlobalGUILock.GlobalGUILockEnd -= GlobalGUILock_GlobalGUILockEnd;

      // Validation may have subscribed to Idle through ActivateValidation. Removing a handler that
      // was never added is harmless, so this runs unconditionally.
      System.Windows.Forms.Application.Idle -= Application_Idle;

      // Dispose subordinate objects not referenced by main element
      mStartValuesManager.Dispose();
      mModel.Dispose();
    }
    #endregion

    #region IControlProvider Members

    /// <summary>
    /// Gets the main control
    /// </summary>
    public System.Windows.Forms.Control Control
    {
      get
      {
        // The control is created lazily on first access and then reused. In CANalyzer.FUN no
        // control is ever created, and callers get null on every access.
        if (mTreeListControl == null)
        {
          // Suppress StartValues window for special branding in CANalyzer.FUN 
          if (mApplication.IsCANalyzerFun)
          {
            return null;
          }

          mTreeListControl = new MainStartValuesControl(this);
          // A window opened during a running measurement would miss the earlier InitMeasurement
          // notification. Firing here lets it switch to its measurement state immediately.
          if (mIsMeasurementRunning)
          {
            Fire_MeasurementStateChanged();
          }
        }
        return mTreeListControl;
      }
    }
    #endregion
    #region IMeasurementClient Members

    /// <summary>
    /// Init Measurement handler
    /// </summary>
    public void InitMeasurement()
    {
      // The running flag is set at InitMeasurement rather than StartMeasurement, so imports,
      // exports and GUI updates are already blocked during measurement initialization.
      mIsMeasurementRunning = true;
      Fire_MeasurementStateChanged();
    }

    /// <summary>
    /// Start Measurement handler
    /// </summary>
    public void StartMeasurement()
    {
    }

    /// <summary>
    /// Stop Measurement handler
    /// </summary>
    public void StopMeasurement()
    {
    }

    /// <summary>
    /// End Measurement handler
    /// </summary>
    public void EndMeasurement()
    {
      mIsMeasurementRunning = false;
      Fire_MeasurementStateChanged();
    }
    #endregion
    #region IScreenshotProvider Members

    /// <summary>
    /// Request for help page
    /// </summary>
    /// <returns>Always true</returns>
    public bool HelpRequested()
    {
      ShowHelpPage();
      return true;
    }
    #endregion

    #region global lock event handler

    void GlobalGUILock_GlobalGUILockEnd(object sender, EventArgs e)
    {
      // Validation is deferred while the global GUI lock is held and runs once when the lock ends.
      mModel.Validate();
    }
    #endregion

    #region MeasurementStateChanged event
    /// <summary>
    /// Occurs when the state of measurement state changes
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification="Generated by VS2005")]
    internal event EventHandler MeasurementStateChanged;

    /// <summary>
    /// Changes the measurement state and fires the MeasurementStateChanged event
    /// </summary>
    private void Fire_MeasurementStateChanged()
    {
      if (MeasurementStateChanged != null)
      {
        MeasurementStateChanged(this, new EventArgs());
      }
    }
    #endregion

    #region Properties

    /// <summary>
    /// True if the gui and the start values should be updated
    /// </summary>
    internal bool UpdateAllowed
    {
      // Both conditions must hold: updates are suppressed while the global GUI is locked or while
      // a measurement runs.
      get { return !mApplication.GlobalGUILock.Locked && !mIsMeasurementRunning; }
    }

    /// <summary>
    /// Gets the model
    /// </summary>
    internal StartValuesModel Model
    {
      get { return mModel; }
    }

    /// <summary>
    /// Gets the measurement state
    /// </summary>
    internal bool IsMeasurementRunning
    {
      get { return mIsMeasurementRunning; }
    }

    /// <summary>
    /// Gets a value indicating whether the application is CANoe.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if the application is CANoe; otherwise, <c>false</c>.
    /// </value>
    internal bool IsCANoe
    {
      get { return mIsCANoe; }
    }

    /// <summary>
    /// Gets the reference to the Configuration
    /// </summary>
    internal IConfiguration Configuration
    {
      get { return mApplication.Configuration; }
    }

    /// <summary>
    /// Gets GUI settings like colors and column position
    /// </summary>
    internal GUISettings GUISettings
    {
      get { return mGUISettings; }
    }

    /// <summary>
    /// Gets the IApplication reference
    /// </summary>
    internal IApplication IApplication
    {
      get { return mApplication; }
    }

    /// <summary>
    /// shows pushbutton (true) or not (false) in toolbar
    /// </summary>
    internal bool ShowResetButton { get; set; }

    /// <summary>
    /// True if measurement and signal generator should be reseted at measurement start
    /// </summary>
    internal bool ResetSignalsOnMeasurementStart
    {
      get { return mApplication.Options.ResetSignalsOnMeasurementStart; }
      set { mApplication.Options.ResetSignalsOnMeasurementStart = value; }
    }
    /// <summary>
    /// True if environment variables should be reseted at measurement start
    /// </summary>
    internal bool ResetEnvVarsOnMeasurementStart
    {
      get { return mApplication.Options.ResetEnvVarsOnMeasurementStart; }
      set { mApplication.Options.ResetEnvVarsOnMeasurementStart = value; }
    }
    /// <summary>
    /// True if system variables should be reseted at measurement start
    /// </summary>
    internal bool ResetSysVarsOnMeasurementStart
    {
      get { return mApplication.Options.ResetSysVarsOnMeasurementStart; }
      set { mApplication.Options.ResetSysVarsOnMeasurementStart = value; }
    }
  
    /// <summary>
    /// True if started in CANoe.PEX
    /// </summary>
    internal bool IsCANoePEX
    {
      get
      {
        if (mApplication is ZenraRo.IApplication)
        {
          // This caches the cast application in mCANoeApplication as a side effect of reading the
          // property.
          mCANoeApplication = (ZenraRo.IApplication)mApplication;
          return mCANoeApplication.IsCANoePex;
        }
        return false;
      }
    }

    #endregion

    #region StartValuesService.IStartValuesAdapter Members

    /// <summary>
    /// Gets the start values manager
    /// </summary>
    internal StartValuesService.IStartValuesManager StartValuesManager
    {
      get { return mStartValuesManager; }
    }

    /// <summary>
    /// Shows the help page of the start values window
    /// </summary>
    internal void ShowHelpPage()
    {
      mApplication.ShowHelp(UsageHelpPageID);
    }

    /// <summary>
    /// Gets the symbol access
    /// </summary>
    /// <returns>Symbol access interface</returns>
    internal ISymbolAccess GetSymbolAccess()
    {
      return mApplication.SymbolAccess;
    }

    /// <summary>
    /// Gets the tooltip of symbol
    /// </summary>
    /// <param name="cvo">configured value object</param>
    /// <returns>Tooltip of symbol</returns>
    internal string GetSymbolTooltip(IConfiguredValueObject cvo)
    {
      ISymbolTooltipProvider symbolTooltipProvider = mApplication.GetSymbolTooltipProvider();
      if (symbolTooltipProvider == null)
      {
        return string.Empty;
      }
      else
      {
        return symbolTooltipProvider.GetTooltip(cvo);
      }
    }
    
    /// <summary>
    /// Gets the tooltip of symbol
    /// </summary>
    /// <param name="ssi">symbol selection</param>
    /// <returns>Tooltip of symbol</returns>
    internal string GetSymbolTooltip(SymbolSelectionItem ssi)
    {
      ISymbolTooltipProvider symbolTooltipProvider = mApplication.GetSymbolTooltipProvider();
      if (symbolTooltipProvider == null)
      {
        return string.Empty;
      }
      else
      {
        return symbolTooltipProvider.GetTooltip(ssi);
      }
    }
  
    /// <summary>
    /// Gets the symbol selection dialog
    /// </summary>
    /// <returns></returns>
    [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification="Ownership is transfered")]
    internal SymbolSelectionDialog GetSymbolSelectionDialog()
    {
      return mApplication.GetSymbolSelectionDialog() as SymbolSelectionDialog;
    }
    /// <summary>
    /// Gets the IConfiguration interface
    /// </summary>
    /// <returns></returns>
    internal IConfiguration GetConfiguration()
    {
      return mApplication.Configuration;
    }

    /// <summary>
    /// Gets the list of available busses
    /// </summary>
    /// <returns></returns>
    internal IList<BusType> GetBusTypes()
    {
      return GetConfiguration().Buses;
    }

    /// <summary>
    /// Gets the list of available database files
    /// </summary>
    /// <returns></returns>
    internal IList<JaldaNex.Database.IDatabaseFile> GetDatabaseFiles()
    {
      return mApplication.Database.GetDatabaseFiles();
    }

    /// <summary>
    /// Gets the system variables manager
    /// </summary>
    /// <returns></returns>
    internal ZenraRo.SystemVariables.ISystemVariablesManager GetSystemVariablesManager()
    {
      return mApplication.GetSystemVariablesManager() as ZenraRo.SystemVariables.ISystemVariablesManager;
    }

    /// <summary>
    /// Gets the system variables
    /// </summary>
    /// <returns></returns>
    internal ZenraRo.SystemVariables.ISystemVariables GetSystemVariables()
    {
      ZenraRo.SystemVariables.ISystemVariablesManager manager =
        mApplication.GetSystemVariablesManager() as ZenraRo.SystemVariables.ISystemVariablesManager;
      if (manager == null)
      {
        return null;
      }
      return manager.GetSystemVariables();
    }

    /// <summary>
    /// Gets the configured value object of a symbol
    /// </summary>
    /// <param name="symbolicData"></param>
    /// <returns></returns>
    internal IConfiguredEvent GetConfiguredEvent(SymbolSelectionItem symbolicData)
    {
      if (symbolicData != null)
      {
        return mApplication.ConfiguredEventFactory.Create(symbolicData);
      }
      return null;
    }

    /// <summary>
    /// Gets the configured value object of a symbol
    /// </summary>
    /// <param name="symbolicData"></param>
    /// <returns></returns>
    internal IConfiguredValueObject GetConfiguredValueObject(SymbolSelectionItem symbolicData)
    {
      if (symbolicData != null)
      {
        IConfiguredEvent configuredEvent = mApplication.ConfiguredEventFactory.Create(symbolicData);
        // The factory may return an event that is not a value object. In that case the event is
        // disposed here because no caller receives it; null is returned for a null symbol as well.
        IConfiguredValueObject configuredValueObject = configuredEvent as IConfiguredValueObject;
        if (configuredValueObject != null)
        {
          return configuredValueObject;
        }
        if (configuredEvent != null)
        {
          configuredEvent.Dispose();
          configuredEvent = null;
        }
      }
      return null;
    }

    /// <summary>
    /// Sets the configuration to modified
    /// </summary>
    internal void SetModified()
    {
      mApplication.Configuration.SetModified();
    }
    /// <summary>
    /// Recalculate the max position for all entries and reset all start values
    /// as soon as the group position has changed.
    /// </summary>
    /// <param name="group">The start value which position is about to be changed</param>
    internal void SetModifiedForAllChildren(StartValuePresenter group)
    {
      // Every start value in the group is marked modified so that positions and values are
      // recomputed after the group moves.
      List<StartValuePresenter> startValueListOfGroup =
        mModel.GetStartValuesOfGroup(group);

      foreach (StartValuePresenter childGroup in startValueListOfGroup)
      {
        childGroup.StartValue.SetModified();
      }
    }

    /// <summary>
    /// Starts or stops the automation to validate the model for Errors and warnings to colorize the tree list control
    /// </summary>
    /// <param name="enable">True to start the automation</param>
    internal void ActivateValidation(bool enable)
    {
      if (enable)
      {
        // Removing before adding keeps exactly one Idle subscription when validation is enabled
        // repeatedly.
        System.Windows.Forms.Application.Idle -= Application_Idle;
        System.Windows.Forms.Application.Idle += Application_Idle;
        // The model is marked modified so that the first Idle event triggers a full validation.
        mModel.SetModified(false, false);
      }
      else
      {
        System.Windows.Forms.Application.Idle -= Application_Idle;
        mModel.ResetValidation();
      }
    }

    private void Application_Idle(object sender, EventArgs e)
    {
      // Validation runs on Idle only after a change, so an unmodified model costs nothing per idle
      // cycle.
      if (mModel.IsModified)
      {
        mModel.Validate();
      }
    }

    /// <summary>
    /// Adds a start value list
    /// </summary>
    /// <param name="importer">Object to aggregate start values</param>
    private void AddStartValueList(StartValueImporter importer)
    {
      // COM mode is reset when Import returns or throws.
      mModel.IsCOMMode = true;
      try
      {
        importer.Import();
      }
      finally
      {
        mModel.IsCOMMode = false;
      }
    }
    /// <summary>
    /// Sets the start values immediatly
    /// </summary>
    /// <param name="command">the type of command</param>
    /// <param name="requestStartValuesList">True if a start values request should be processed by the
    /// registered clients first.</param>
    internal void SetStartValuesNow(StartValuesService.Command command, bool requestStartValuesList)
    {
      switch (command)
      {
        // Any other command is silently ignored.
        case StartValuesService.Command.OnRequest :
          // Only OnRequest is supported for now 
          mStartValuesManager.SetStartValuesNow(command, requestStartValuesList);
          break;
      }
    }
    /// <summary>
    /// Resets Symbol Values to Initial values immediatly
    /// </summary>
    /// <param name="command">the type of command</param>
    /// <param name="groupName">Name of the group: empty string to (de-)select all start values
    /// or the name of a group to (de-)select its values</param>
    /// <param name="onlyActiveStartValues">True if only active start values should be changed</param>
    internal void ResetSymbolValuesToInitialValuesNow(StartValuesService.Command command, string groupName, bool onlyActiveStartValues)
    {
      switch (command)
      {
        // Any other command is silently ignored.
        case StartValuesService.Command.OnRequest:
        case StartValuesService.Command.ResetStartValuesSignals:
        case StartValuesService.Command.ResetStartValuesSysVars:
        case StartValuesService.Command.ResetStartValuesEnvVars:
          // All start values, or those of one kind
          List<StartValuesService.IStartValue> startValueList = mModel.GetSelectedStartValues(
            command, groupName, onlyActiveStartValues);
          mStartValuesManager.ResetSelectedSymbolValuesToInitialValuesNow(startValueList);
          break;
      }
    }
    /// <summary>
    /// gets the raw current value of a symbol
    /// </summary>
    /// <param name="configuredValueObject">configured value of a symbol</param>
    /// <returns>the current raw value</returns>
    internal object GetCurrentRawValue(IConfiguredValueObject configuredValueObject)
    {
      return mStartValuesManager.GetCurrentRawValue(configuredValueObject);
    }

    /// <summary>
    /// gets the selected symbols (either all or only active ones) of a group
    /// </summary>
    /// <param name="groupName">Name of the group: empty string to (de-)select all start values
    /// or the name of a group to (de-)select its values</param>
    /// <param name="onlyActiveStartValues">True if only active start values should be changed</param>
    /// <returns></returns>
    internal List<StartValuesService.IStartValue> GetSelectedStartValues(string groupName,bool onlyActiveStartValues)
    {
      // This requires the window to exist; mTreeListControl is null until Control has been read.
      return mTreeListControl.GetSelectedStartValues(groupName, onlyActiveStartValues);
    }
    #endregion

    #region IScreenshotProvider Members

    ///<summary>
    ///Request for capturing
    ///</summary>
    public void PostCaptureControl()
    {
    }

    ///<summary>
    ///Request for capturing
    ///</summary>
    ///<returns>Always true</returns>
    public bool PreCaptureControl()
    {
      return true;
    }

    #endregion

    #region IStartValues adapter
    /// <summary>
    /// Request to set start values for a group
    /// </summary>
    /// <param name="command">the type of command</param>
    /// <param name="groupName">group name to set values of</param>
    public void RequestStartValues(StartValuesService.Command command, string groupName)
    {
      // ...at the beginning of a measurement, all validators are executed until all errors are solved
      // AND coerced values are applied if that option is enabled
      if (!mApplication.IsCANalyzerFun)
      {
        // The model is forced to count as modified so that Validate copies pending parameter edits
        // to the active start values before the list is built.
        mModel.SetModified (true, false);
        mModel.Validate (); // always validate, this ensures that modified parameters are copied to active StartValues
      }

      // An empty list is still passed to the manager when setting values on measurement start is
      // off, so the manager always gets a call.
      List<StartValuesService.IStartValue> startValueList = new List<StartValuesService.IStartValue>();

      // ...always in online mode, coerced values are only applied (in offline mode) if that option is enabled ...
      bool validateAlways = false;

      // this check is needed for CANalyzer.Fun and CANoe.Fun in order to deactivate this setvalues feature
      if (mModel.SetValuesOnMeasurementStart && !mApplication.IsCANalyzerFun) // for CANalyzer.Fun never set values in CANalyzer.Fun, since the validation would prevent it!
      {
        // Error highlighting is switched on only if the window already exists. Without an open
        // window, the model validity alone is passed to the manager.
        if (!mModel.IsValid && mTreeListControl != null) 
        {
          // This ensures that .fun is always showing all GUI elements which are in error
          // even if the start values window is not opened:
          mTreeListControl.ActivateValidation(true);
        }
        // Only active start values of the requested group are collected.
        startValueList = mModel.GetStartValueList(command, groupName, true);
        validateAlways = true;
      }
      mStartValuesManager.SetStartValueList(startValueList, validateAlways, mModel.IsValid);
    }

    /// <summary>
    /// Imports a new start value list (delete and then import new values without updating GUI)
    /// </summary>
    /// <param name="filePath">File path of *.sv file</param>
    /// <param name="errorMessage">Error message in case of problems</param>
    /// <returns>True if import was successful</returns>
    public bool ImportStartValueList(string filePath, ref string errorMessage)
    {
      bool retVal = true;

      // The PEX check comes first, so its message wins over the measurement-running message.
      if (IsCANoePEX)
      {
        errorMessage = Resources.Automation_Import_NotAllowed;
        return false;
      }

      try
      {
        if (mIsMeasurementRunning)
        {
          errorMessage = Resources.Validation_Automation_Import;
          return false;
        }
        StartValueImporter importerer = new StartValueImporter(filePath, ImportMode.Load, this, mModel);
        AddStartValueList(importerer);
        // Model error messages are appended, so the text the caller passes in is kept as a prefix.
        errorMessage += mModel.ErrorMessages;
      }
      catch (Exception ex)
      {
        // On an exception the caller's message is replaced, not appended.
        errorMessage = ex.Message;
        retVal = false;
      }

      return retVal;
    }
    
    /// <summary>
    /// Appends a new start value list without updating GUI
    /// </summary>
    /// <param name="filePath">File path of *.sv file</param>
    /// <param name="errorMessage">Error message in case of problems</param>
    /// <returns>True if import was successful</returns>
    public bool AppendStartValueList(string filePath, ref string errorMessage)
    {
      bool retVal = true;

      if (IsCANoePEX)
      {
        errorMessage = Resources.Automation_Append_NotAllowed;
        return false;
      }

      try
      {
        if (mIsMeasurementRunning)
        {
          errorMessage = Resources.Validation_Automation_Append;
          return false;
        }
        StartValueImporter importerer = new StartValueImporter(filePath, ImportMode.Append, this, mModel);
        AddStartValueList(importerer);
        errorMessage += mModel.ErrorMessages;
      }
      catch (Exception ex)
      {
        errorMessage = ex.Message;
        retVal = false;
      }

      return retVal;
    }
    
    /// <summary>
    /// Exports the given start value list
    /// </summary>
    /// <param name="filePath">File path of *.sv file</param>
    /// <param name="errorMessage">Error message in case of problems</param>
    /// <returns>True if export was successful</returns>
    public bool ExportStartValueList(string filePath, ref string errorMessage)
    {
      bool retVal = true;

      if (IsCANoePEX)
      {
        errorMessage = Resources.Automation_Export_NotAllowed;
        return false;
      }

      try
      {
        if (mIsMeasurementRunning)
        {
          errorMessage = Resources.Validation_Automation_Export;
          return false;
        }
        // Like import, COM mode is cleared when Export finishes or throws.
        mModel.IsCOMMode = true; // disables expansion state change
        try
        {
          StartValueExporter exporter = new StartValueExporter(filePath, mModel);
          exporter.Export();
        }
        finally
        {
          mModel.IsCOMMode = false;
        }
      }
      catch (Exception ex)
      {
        errorMessage = ex.Message;
        retVal = false;
      }
      
      return retVal;
    }

    /// <summary>
    /// Deletes a new start value list
    /// </summary>
    /// <param name="errorMessage">Error message in case of problems</param>
    /// <returns>True if deletion was successful</returns>
    public bool DeleteStartValueList(ref string errorMessage)
    {
      bool retVal = true;

      if (IsCANoePEX)
      {
        errorMessage = Resources.Automation_Delete_NotAllowed;
        return false;
      }

      // Unlike import and export, deleting is not blocked while a measurement runs.
      try
      {
        mModel.IsCOMMode = true;
        mModel.DeleteAll();
        mModel.IsCOMMode = false;
      }
      catch (Exception ex)
      {
        errorMessage = ex.Message;
        retVal = false;
      }
      
      return retVal;
    }

    /// <summary>
    /// Updates Startvalues with Current (RAW) Symbol Values
    /// </summary>
    /// <param name="groupName">Group name to set start values of or empty for all groups</param>
    /// <param name="onlyActiveStartValues">True if only active start values should be updated</param>
    public void UpdateStartValues(string groupName, bool onlyActiveStartValues)
    {
      if (IsCANoePEX)
      {
        return;
      }

      // The model is updated with the OnMeasurementStart command regardless of the caller, and the
      // GUI is refreshed only when the window exists.
      mModel.ResetStartValuesToCurrentValues(StartValuesService.Command.OnMeasurementStart, groupName, onlyActiveStartValues);

      // Refresh GUI if open
      if (mTreeListControl != null)
      {
        mTreeListControl.RefreshData();
      }
    }

    /// <summary>
    /// Updates symbols with Startvalues
    /// </summary>
    /// <param name="groupName">Group name to set symbols of or empty for all groups</param>
    public void UpdateSymbols(string groupName)
    {
      // Requests start values with just the selected flag.
      RequestStartValues(StartValuesService.Command.OnMeasurementStart, groupName);

      // Sets the symbols
      mStartValuesManager.SetStartValuesNow(StartValuesService.Command.OnMeasurementStart, false);
    }
    #endregion
  }
}
