using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JaldaNex;
using JaldaNex.SignalGenerators;
using JaldaNex.Serialization;
using JaldaNex.BasicTypes;
using ZenraRo.SignalGenerators.GUI;
using ZenraRo.SignalGenerators.Model;
using ZenraRo.SignalGenerators.CANoeServices;
using System.Windows.Forms;

namespace ZenraRo.SignalGenerators
{
  /// <summary>
  /// This class is the only interface between CANoe and SignalGeneratorsMain. All functions
  /// that needed from CANoe are called here. The class has to be derived from 'IControl' and
  /// 'IMeasurementClient'.
  /// IControl: Needed for CANoe to display the user interface
  /// IMeasurementClient: Provides events for measurement and simulation start/stop and simulation step.
  /// </summary>
  [Versionable(1, 0, 1)]
  [RequiredApplicationVersion(71)]
  [Serializable()]
  public class ComponentWrapper : IControlProvider, IMeasurementClient, ISignalGeneratorComponent, ILogFileParserProvider
  {

    /// <summary>
    /// Basic constructor.
    /// </summary>
    /// <param name="app">Instance of an application object.</param>
    public ComponentWrapper(IApplication app)
    {
      // The application is held in a static field, so the most recently constructed wrapper sets
      // it for every user of the adapter.
      CANoeServiceAdapter.CANoeApplication = app;
    }

    //==============================================================================
    #region IComponentControl Members

    /// <summary>
    /// Get the control <see cref="ZenraRo.SignalGenerators.GUI.GlobalView"/>.
    /// </summary>
    public Control Control
    {
      get
      {
        // The view is created lazily on first access and then kept for the wrapper's lifetime;
        // later calls return the same instance.
        if (mGlobalView == null)
        {
          mGlobalView = new GlobalView();
        }
        return mGlobalView;
      }
    }
    /// <summary>
    /// Disposes all resources
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
    }

    /// <summary>
    /// Stores all attributes of this class.
    /// </summary>
    /// <param name="info">Strore some informations.</param>
    /// <param name="context">Top level information for serialization.</param>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Only the application reference is serialized. The view and the manager are not stored.
      info.AddValue("Application", CANoeServiceAdapter.CANoeApplication);
    }

    #endregion

    //==============================================================================
    #region IMeasurementClient Members

    /// <summary>
    /// Signal Generators component needs to initialize its member.
    /// </summary>
    public void InitMeasurement()
    {
      SignalGeneratorModel.Instance.MeasurementInit();
    }

    /// <summary>
    /// Measurement starts.
    /// </summary>
    public void StartMeasurement()
    {
      // Setting the flag raises MeasurementStarted through the adapter, and only when the state
      // actually changes.
      CANoeServiceAdapter.IsMeasurementRunning = true;
    }

    /// <summary>
    /// Measurement stops.
    /// </summary>
    public void StopMeasurement()
    {
      // This setter raises MeasurementStopped only if a measurement was marked running.
      CANoeServiceAdapter.IsMeasurementRunning = false;
    }

    /// <summary>
    /// Measurement ends.
    /// </summary>
    public void EndMeasurement()
    {
    }

    #endregion


    //==============================================================================
    #region IControl Members

    /// <summary>
    /// Method called if the user presses function key F1.
    /// </summary>
    /// <returns></returns>
    public bool HelpRequested()
    {
      CANoeServiceAdapter.ShowOnlineHelp(cHelpIdSignalGenerators);
      // Returning true reports F1 as handled after the help is shown.
      return true;
    }

    #endregion

    //==============================================================================
    #region ISignalGeneratorComponent Members

    /// <summary>
    /// Set to <b>true</b> if network name is needed; otherwise set to <b>false</b>.
    /// </summary>
    public bool IsNetworkNameNeeded
    {
      set
      {
        SignalGeneratorModel.IsNetworkNameNeeded = value;
      }
    }

    /// <summary>
    /// Set Signal Generator Manager of CANoe.
    /// </summary>
    public ISignalGeneratorManager SignalGeneratorManager
    {
      set
      {
        // Must be set before any adapter call that uses the manager, because that call reads the
        // license variant immediately.
        CANoeServiceAdapter.SignalGeneratorManager = value;
      }
    }

    /// <summary>
    /// Gets the <see cref="ISignalGeneratorServices"/>.
    /// </summary>
    public ISignalGeneratorServices SignalGeneratorServices
    {
      get
      {
        return Model.SignalGeneratorServices.Instance;
      }
    }

    /// <summary>
    /// Initializes generator property members.
    /// </summary>
    /// <param name="sgList"></param>
    public void InitializeGeneratorData(SignalGeneratorList sgList)
    {
      SignalGeneratorModel.Instance.ModelData.InitilizeDataTable(sgList);
    }

    /// <summary>
    /// Updates the states of generators in environment with current value from CANoe.
    /// </summary>
    /// <param name="generatorStates"></param>
    public void UpdateGeneratorStates(IList<StateInfo> generatorStates)
    {
      SignalGeneratorModel.Instance.ModelData.UpdateGeneratorsState(generatorStates);
    }

    /// <summary>
    /// Informs SignalGeneratorsMain that the generator with id is found.
    /// </summary>
    /// <param name="uniqueID"></param>
    public void UpdateGeneratorFound(int uniqueID)
    {
      SignalGeneratorModel.Instance.ModelData.UpdateGeneratorFound(uniqueID);
    }

    /// <summary>
    /// Updates a generator's settings from CANoe environment.
    /// </summary>
    /// <param name="uniqueID">ID of the generator.</param>
    /// <param name="sigGen">The generator to update.</param>
    public void UpdateGeneratorSettings(int uniqueID, SignalGenerator sigGen)
    {
      SignalGeneratorModel.Instance.ModelData.UpdateGeneratorSettings(uniqueID, sigGen);
    }

    /// <summary>
    /// IDisposable implementation
    /// </summary>
    /// <param name="disposing"></param>
    private void Dispose(bool disposing)
    {
      // Only the view is released here. A view that was never requested is skipped, and the field
      // is not cleared afterwards.
      if(disposing)
        if(mGlobalView != null)
          mGlobalView.Dispose();
    }
    #endregion

    //==============================================================================
    #region Members
    /// <summary>
    /// We need to keep the form alive, because it is needed when the user pressed F1.
    /// </summary>
    private GlobalView mGlobalView = null;

    private const uint cHelpIdSignalGenerators = 13963;

    #endregion

    #region ILogFileParserProvider

    /// <summary>
    /// Gets the log file parser used in signal generators.
    /// </summary>
    public ILogFileParser LogFileParser
    {
      get { return SignalGeneratorDialogs.LogFileParser; }
    }

    #endregion
  }
}
