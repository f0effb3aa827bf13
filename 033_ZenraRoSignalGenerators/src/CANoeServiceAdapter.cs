using System;
using System.Collections.Generic;
using JaldaNex;
using JaldaNex.SignalGenerators;
using ZenraRo.SignalGenerators.Model;
using ZenraRo.SignalGenerators.CANoeServices;
using ZenraRo.SystemVariables;

namespace ZenraRo.SignalGenerators
{
  /// <summary>
  /// Helper for all interaction with CANoe's environment.
  /// </summary>
  internal static class CANoeServiceAdapter
  {
    /// <summary>
    /// Raised, if a measurement has been started.
    /// </summary>
    internal static event EventHandler MeasurementStarted;

    /// <summary>
    /// Raised, if a measurement has been stopped.
    /// </summary>
    internal static event EventHandler MeasurementStopped;

    /// <summary>
    /// Sets the <see cref="ZenraRo.SignalGenerators.CANoeServices.ISignalGeneratorManager"/>.
    /// </summary>
    internal static ISignalGeneratorManager SignalGeneratorManager
    {
      set
      {
        // Assigning null throws on the next line. The license variant is read once here and is not
        // refreshed later.
        sCANoeSignalGeneratorManager = value;

        // set license variant for measurement
        sLicenseVariant = sCANoeSignalGeneratorManager.LicenseVariant;
      }
    }

    /// <summary>
    /// The current instance of CANoe.
    /// </summary>
    internal static JaldaNex.IApplication CANoeApplication
    {
      get
      {
        return sApplication;
      }

      set
      {
        sApplication = value;
      }
    }

    /// <summary>
    /// Returns the path of the configuration.
    /// </summary>
    internal static string CANoeConfigPath
    {
      get
      {
        // Throws if read before a manager has been assigned.
        return sCANoeSignalGeneratorManager.ConfigurationPath;
      }
    }

    /// <summary>
    /// Returns <b>true</b>, if the current CANoe variant is a CANoe.PEX.
    /// </summary>
    internal static bool IsCANoePex
    {
      get { return LicenseVariants.CANoe_PEX == sLicenseVariant; }
    }

    /// <summary>
    /// Returns <b>true</b>, if the current CANoe variant is a CANoe.RUN.
    /// </summary>
    internal static bool IsCANoeRun
    {
      get { return LicenseVariants.CANoe_RUN == sLicenseVariant; }
    }

    /// <summary>
    /// Returns <b>true</b>, if the current CANoe variant is a CANoe.PRO.
    /// </summary>
    internal static bool IsCANoePro
    {
      get { return LicenseVariants.CANoe_PRO == sLicenseVariant; }
    }

    /// <summary>
    /// Returns <b>true</b>, if CANoe is in online mode, otherwise <b>false</b> (offline).
    /// </summary>
    internal static bool IsOnlineMode
    {
      // Depends on CANoeApplication having been set, which the ComponentWrapper constructor does.
      get { return sApplication.Options.IsOnline; }
    }

    /// <summary>
    /// Returns, if a measurement is running. <b>true</b>, if a measurement is running, otherwise <b>false</b>.
    /// </summary>
    internal static bool IsMeasurementRunning
    {
      get
      {
        return sMeasurementRunning;
      }
      set
      {
        // store old value
        bool oldValue = sMeasurementRunning;

        sMeasurementRunning = value;

        // Events fire only on a real change, so setting the same state twice raises no second
        // start or stop.
        if (oldValue != sMeasurementRunning)
        {
          // event state changed raise event
          RaiseMeasurementStartedStopped();
        }
      }
    }

    internal static IElement GetSysVarElement(string path)
    {
      //system variables can be in sub systems or in a string, split the path to get the element and the subsystem or 
      //string member                      
      int pos = path.IndexOfAny(new char[] { '.', '[' }); //pos with first '.' or '['
      if (pos == -1)
      {
      	//no '.' or '[' found, return simple system variable
        return sApplication.GetSystemVariablesManager().GetSystemVariable(path);                
      }    
      // Resolves only the part before the first '.' or '[' as a root variable, so a path like
      // "A.B[2]" recurses once on "A" and hands "B[2]" on for member lookup.
      IElement sysVar = GetSysVarElement(path.Substring(0, pos));
      // An unknown root variable ends the lookup with null instead of trying to find a member on
      // it.
      if (sysVar == null)
      	return null;
      // A '.' separator is dropped before member lookup, while a '[' is kept so the member path
      // still starts with the index, e.g. "A[3].x" gives "[3].x".
      string memberPath = (path[pos] == '.') ? path.Substring(pos + 1) : path.Substring(pos);
    
      // The cast assumes the root element returned by the manager is a system variable; any other
      // element type throws here.
      return ((ISystemVariable)sysVar).FindMember(memberPath, sApplication.GetSystemVariablesManager());          
    }

    internal static bool IsSymbolAllowed(SymbolID symbol)
    {
      return sCANoeSignalGeneratorManager.IsSymbolAllowed(symbol);
    }

    /// <summary>
    /// Activates or deactivates the generator with <paramref name="uniqueID"/>.
    /// </summary>
    /// <param name="uniqueID">The unique ID of the generator.</param>
    /// <param name="active"><b>true</b>, if the generator should be activated; otherwise <b>false</b>.</param>
    internal static void ActivateGenerator(int uniqueID, bool active)
    {
      sCANoeSignalGeneratorManager.ActivateGenerator(uniqueID, active);
    }

    /// <summary>
    /// Adds a new generator to the environment.
    /// </summary>
    /// <param name="sgList">The generators to add.</param>
    internal static void AddGenerators(SignalGeneratorList sgList)
    {
      sCANoeSignalGeneratorManager.AddGenerators(sgList);
    }

    /// <summary>
    /// Duplicates generators in the environment.
    /// </summary>
    /// <param name="uniqueIDs">Pairs of unique IDs: origin ID as key and destination ID as value.</param>
    internal static void DuplicateGenerators(IDictionary<int, int> uniqueIDs)
    {
      sCANoeSignalGeneratorManager.DuplicateGenerators(uniqueIDs);
    }

    /// <summary>
    /// Removes the generator with <paramref name="uniqueID"/> from the environment.
    /// </summary>
    /// <param name="uniqueID">The generator ID.</param>
    internal static void RemoveGenerator(int uniqueID)
    {
      sCANoeSignalGeneratorManager.RemoveGenerator(uniqueID);
    }

    /// <summary>
    /// Updates a signal generator's settings in CANoe environment.
    /// </summary>
    /// <param name="sigGen">The generator to update.</param>
    internal static void UpdateGeneratorSettings(SignalGenerator sigGen)
    {
      // A null generator is ignored rather than forwarded.
      if (sigGen != null) sCANoeSignalGeneratorManager.UpdateGenerator(sigGen);
    }

    /// <summary>
    /// Resolves the network name based on a database file.
    /// </summary>
    /// <param name="database">The database file path.</param>
    /// <returns>The network name; otherwise <b>null</b> is returned.</returns>
    internal static string ResolveNetworkName(string database)
    {
      return sCANoeSignalGeneratorManager.ResolveNetworkName(database);
    }

    internal static SignalGenerator CreateDefaultGenerator(SymbolID symbol)
    {
      // A null symbol returns null without calling the manager.
      if (symbol == null) return null;
      return sCANoeSignalGeneratorManager.CreateDefaultGenerator(symbol);
    }

    internal static void StartStopGenerators(IList<int> generatorIDs)
    {
      sCANoeSignalGeneratorManager.StartStopGenerators(generatorIDs);
    }

    internal static void PauseContinueGenerators(IList<int> generatorIDs)
    {
      sCANoeSignalGeneratorManager.PauseContinueGenerators(generatorIDs);
    }

    /// <summary>
    /// Shows the native configuration dialog of a signal generator.
    /// </summary>
    /// <param name="sigGen"></param>
    internal static void ShowNativeConfigDialog(SignalGenerator sigGen)
    {
      if (sigGen == null) return;

      // create a clone and use it in the config dialog(this way we can check the return value and cancel properly(!))
      SignalGenerator sgClone = sigGen.Clone() as SignalGenerator;
      // The dialog edits a clone, so Cancel leaves the original untouched. Only an OK result
      // copies the clone's values back.
      int retVal = sCANoeSignalGeneratorManager.ShowConfigurationDialog(sgClone, true, false);
      if (retVal == (int)System.Windows.Forms.DialogResult.OK)
      {
        sigGen.Update(sgClone);
      }
    }

    /// <summary>
    /// Writes the string to the CANoe write window(unformatted).
    /// </summary>
    /// <param name="msgID">Id for the string.</param>
    /// <param name="parameters">The parameters. Every parameter will be separated by a colon.</param>
    /// <remarks>This function is only for period messages.</remarks>
    internal static void OutputToWriteWindowRaw(int msgID, params String[] parameters)
    {
      // All output goes out under a single write-window message type. The msgID is cast to uint,
      // so negative IDs wrap.
      sApplication.WriteWindow.Write(cWriteMsgTypeSignalGenerators, (uint)msgID, parameters);
    }

    /// <summary>
    /// Shows online help for symbol.
    /// </summary>
    /// <param name="helpID"></param>
    internal static void ShowOnlineHelp(uint helpID)
    {
      sApplication.ShowHelp(helpID);
    }

    /// <summary>
    /// Retrieves the complete information from OSEK config file for a symbol. This information will be 
    /// used for an auto configuration for a signal generator.
    /// </summary>
    /// <param name="symbol">The ID of the symbol.</param>
    /// <param name="dbInfo">Out parameter; the complete database information for symbol <paramref name="symbol"/>.</param>
    /// <returns>0 for SUCCESS, <b>-1</b> for FAILED.</returns>
    internal static int RetrieveSymbolDBInfo(SymbolID symbol, out SymbolDBInfo dbInfo)
    {
      return sCANoeSignalGeneratorManager.RetrieveSymbolDBInfo(symbol, out dbInfo);
    }

    /// <summary>
    /// Retrieves the config for an user defined generator.
    /// </summary>
    /// <param name="genID">Unique ID for user defined generator.</param>
    /// <param name="configInfo">Out parameter; config for user defined generator.</param>
    /// <returns>0 if writing config successful, <b>-1</b> otherwise.</returns>
    internal static int GetConfigInfoForUDGen(int genID, out UserDefinedConfigInfo configInfo)
    {
      return sCANoeSignalGeneratorManager.GetConfigInfoForUDGen(genID, out configInfo);
    }

    /// <summary>
    /// Sets the config for an user defined generator.
    /// </summary>
    /// <param name="genID">Unique ID for user defined generator.</param>
    /// <param name="configInfo">Config for user defined generator.</param>
    /// <returns>0 if writing config successful, <b>-1</b> otherwise.</returns>
    internal static int SetConfigInfoForUDGen(int genID, UserDefinedConfigInfo configInfo)
    {
      return sCANoeSignalGeneratorManager.SetConfigInfoForUDGen(genID, configInfo);
    }

    /// <summary>
    /// Retrieves the edit points of user defined generator.
    /// </summary>
    /// <param name="genID">Unique ID for user defined generator.</param>
    /// <param name="points">Out parameter; the edit points of user defined generator.</param>
    /// <returns>0 if can retrieve the edit points successful, <b>-1</b> otherwise.</returns>
    internal static int GetEditPointsForUDGen(int genID, out IList<EditPoint> points)
    {
      return sCANoeSignalGeneratorManager.GetEditPointsForUDGen(genID, out points);
    }

    /// <summary>
    /// Sets the edit points of user defined generator.
    /// </summary>
    /// <param name="genID">Unique ID for user defined generator.</param>
    /// <param name="points">The edit points of user defined generator.</param>
    /// <returns>0 if can retrieve the edit points successful, <b>-1</b> otherwise.</returns>
    internal static int SetEditPointsForUDGen(int genID, IList<EditPoint> points)
    {
      return sCANoeSignalGeneratorManager.SetEditPointsForUDGen(genID, points);
    }

    /// <summary>
    /// Converts file specified by path in edit point list and returns it. 
    /// Following conversions are possible
    /// - *.chs to []EditPoint.
    /// </summary>
    /// <param name="values">Out parameter; the converted values.</param>
    /// <param name="path">path of file to convert; after call this parameter is set to choosen file name.</param>
    /// <returns>0 if successful, <b>-1</b> otherwise.</returns>
    internal static int ShowImportDlgAndGetValues(out IList<EditPoint> values, ref string path)
    {
      return sCANoeSignalGeneratorManager.ShowImportDlgAndGetValues(out values, ref path);
    }

    /// <summary>
    /// Gets an integer value from the CANoe configuration file.
    /// </summary>
    /// <param name="section">section name</param>
    /// <param name="parameterName">name of the int parameter</param>
    /// <param name="defaultValue">if the section or the parameter is not existing the default value is returned</param>
    /// <returns>parameter value or default value</returns>
    internal static int GetIniParameter(string section, string parameterName, int defaultValue)
    {
      return sCANoeSignalGeneratorManager.GetIniParameter(section, parameterName, defaultValue);
    }

    /// <summary>
    /// Reads for all converter plugins the supported formats.
    /// </summary>
    /// <param name="filterFormatStr">Filter supported formats.</param>
    internal static void GetSupportedFormats(ref string filterFormatStr)
    {
      sCANoeSignalGeneratorManager.GetSupportedFormats(ref filterFormatStr);
    }

    internal static void CreateSignalExtractor(string file, Model.Channel channel, SignalGeneratorList sgList , bool all)
    {
      // store for use in native SignalGeneratorManager
      JaldaNex.BusType busType;
      switch (channel.Type)
      {
        case Model.ChannelType.ctCAN:
          busType = JaldaNex.BusType.bt_CAN;
          break;
        case Model.ChannelType.ctLIN:
          busType = JaldaNex.BusType.bt_LIN;
          break;
        case Model.ChannelType.ctFlexRay:
          busType = JaldaNex.BusType.bt_FlexRay;
          break;
        // Undefined and any unknown channel type are both passed to the native side as bt_None.
        case Model.ChannelType.ctUndefined:
        default:
          busType = JaldaNex.BusType.bt_None;
          break;
      }
      // The channel number is cast to uint, so a negative number wraps to a large value.
      ApplicationChannel vectorChannel = new ApplicationChannel((uint)channel.Number, busType);

      var list = new List<ISignalGenerator>();

      //all = true -> Extract Tick will ignore Generators,
      if (sgList != null)
      {
        list.AddRange(sgList);
      }
     
      // Replaces any previous extractor without disposing it, so call DestroySignalExtractor first
      // to release the old one.
      mSignalExtractor = sCANoeSignalGeneratorManager.CreateSignalExtractor(file, vectorChannel, list, all);
    }

    internal static void RemoveGeneratorsFromSignalExtractor(SignalGeneratorList sgList)
    {
      // Requires CreateSignalExtractor to have run; the extractor field is null before that and
      // after DestroySignalExtractor.
      mSignalExtractor.RemoveOldGenerators(sgList);
    }

    internal static void DestroySignalExtractor()
    {
      if (mSignalExtractor != null)
      {
        mSignalExtractor.Dispose();
        // Clearing the field makes a repeated destroy call a no-op.
        mSignalExtractor = null;
      }
    }

    internal static void StartSignalExtractor()
    {
      // The same precondition applies to start, pause and continue: an extractor must exist.
      mSignalExtractor.Start();
    }

    internal static void PauseSignalExtractor()
    {
      mSignalExtractor.Pause();
    }

    internal static void ContinueSignalExtractor()
    {
      mSignalExtractor.Continue();
    }

    #region private
    /// <summary>
    /// Returns the <see cref="Channel"/>s depending on the symbol set used in the configuration.
    /// </summary>
    internal static List<Channel> SignalExtractorChannels
    {
      get
      {
        return sCANoeSignalGeneratorManager.GetChannels();
      }
    }

    /// <summary>
    /// Calls the event handler method if the event is not <b>null</b>.
    /// </summary>
    private static void RaiseMeasurementStartedStopped()
    {
      // The running flag is already updated when this runs, so handlers see the new state through
      // IsMeasurementRunning. The sender is null because the class is static.
      if (sMeasurementRunning && MeasurementStarted != null)
        MeasurementStarted(null, new EventArgs());
      else if (!sMeasurementRunning && MeasurementStopped != null)
        MeasurementStopped(null, new EventArgs());
    }
    #endregion

    #region Member
    private static JaldaNex.IApplication sApplication;
    /// <summary>
    /// Reference to the ISignalGeneratorManager. Holds all informations from CANoe
    /// </summary>
    private static ISignalGeneratorManager sCANoeSignalGeneratorManager;
    /// <summary>
    /// Until a manager is assigned, the variant checks report CANoe.RUN.
    /// </summary>
    private static LicenseVariants sLicenseVariant = LicenseVariants.CANoe_RUN;  // default
    private static bool sMeasurementRunning = false;
    private static IGlobalSignalExtractor mSignalExtractor;
    private const uint cWriteMsgTypeSignalGenerators = 11;
    #endregion
  }
}
