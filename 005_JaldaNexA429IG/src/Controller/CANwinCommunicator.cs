using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Windows.Forms;
using JaldaNex.A429.IG.Controller;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Util;
using JaldaNex.Database;
using JaldaNex.Miscellaneous.InteractiveGenerator;
using JaldaNex.SignalGenerators;
using JaldaNex.Serialization;
using JaldaNex.A429.IG.Model;
using Vector.SymbolSelection.Controls;

namespace JaldaNex.A429.IG.Controller
{
	[RequiredApplicationVersion((short)100)]
	[Versionable((ushort)1, (ushort)0, (ushort)0)]
	[Serializable()]
	public class CANwinCommunicator : DisposeCheckClass, IControlProvider, IInteractiveGenerator, ILogFileParserProvider, IUserDefinedSignalGeneratorImportProvider, ISignalExtractorLogFileServices, INativeSignalGeneratorAccess
	{
		#region Construction & Finalization
		public CANwinCommunicator(IApplication app)
		{
			this.mCANwinInterface = app;

			ConfigurationModel model = new ConfigurationModel();

			this.mController = new Controller(model);

			// The channel settings singleton is rebound to this application's system variables
			// manager. The as cast passes null when the manager is not a value manager.
			A429ChannelSettingsProvider.Instance.Initialize(app.GetSystemVariablesManager() as ZenraRo.SystemVariables.ISystemVariablesValueManager);
		}

		/// <summary>
		/// Deserialization restores only the application and the controller. Event subscriptions
		/// and controller initialization still happen through the first SetCommandInterface call.
		/// </summary>
		protected CANwinCommunicator(SerializationInfo info, StreamingContext context)
		{
			this.mCANwinInterface = (IApplication)info.GetValue(sApplicationPersistenceName, typeof(IApplication));
			this.mController = (Controller)info.GetValue(sControllerPersistenceName, typeof(Controller));
			A429ChannelSettingsProvider.Instance.Initialize(this.mCANwinInterface.GetSystemVariablesManager() as ZenraRo.SystemVariables.ISystemVariablesValueManager);
		}
		
		~CANwinCommunicator()
		{
		}

		/// <summary>
		/// These keys are part of the persisted format and must match in GetObjectData and in the
		/// deserialization constructor. Renaming them stops stored configurations from loading.
		/// </summary>
		static readonly string sApplicationPersistenceName = "Application";
		static readonly string sControllerPersistenceName = "Controller";
		#endregion
		#region Events
		/// <summary>
		/// Signals an CANwin hardware configuration change.
		/// </summary>
		internal event EventHandler CANwinHardwareConfigurationChanged;

		/// <summary>
		/// Signals an CANwin options (including hardware settings) change.
		/// </summary>
		internal event EventHandler<CANWinSettings> CANwinOptionsChanged;

		#endregion
		#region Properties
		/// <summary>
		/// Gets or sets a flag indicating whether the generator is activated.
		/// </summary>
		public bool Activated
		{
			get
			{
				return this.mActivated;
			}
			set
			{
				this.mActivated = value;
				// The controller's BlockActive always mirrors this flag. The flag starts as true,
				// but that initial value is not pushed to the controller until the setter runs.
				this.mController.BlockActive = this.mActivated;
			}
		}
		bool mActivated = true;

		public ILogFileParser LogFileParser { get; set; }

		/// <summary>
		/// Gets a flag indicating whether CANalyzer is running.
		/// </summary>
		internal bool IsCANalyzer
		{
			get
			{
				// This is true for any of the three CANalyzer editions.
				return this.mCANwinInterface.IsCANalyzerExpert || this.mCANwinInterface.IsCANalyzerFun || this.mCANwinInterface.IsCANalyzerPro;
			}
		}

		/// <summary>
		/// Gets or sets a flag indicating whether a measurement is running. Used to distinguish a 'real' measurement from
		/// an offline test run via the Graphical Configuration Editor.
		/// </summary>
		internal bool IsMeasurementRunning { get; set; }

		/// <summary>
		/// Gets the maximum number of signal generator data points which need to be supported.
		/// </summary>
		internal int MaximumAllowedPointsForUserDefinedSignalGenerator
		{
			get
			{
				// A missing entry yields the default "512", which gives 512. An entry that does
				// not parse (for example "abc") or exceeds Int32 yields 0, because TryParse
				// overwrites maxAsInt on failure.
				string max = this.mCANwinInterface.Options.GetSettingFileEntry(IGlobalOptions.SettingFile.ApplicationSettings, "SignalGenerators", "MaximalPointsNumber", "512");
				int maxAsInt = 512;
				Int32.TryParse(max, out maxAsInt);
				return maxAsInt;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether hexadecimal numbers must be used.
		/// </summary>
		internal bool UseHexadecimalFormat
		{
			get
			{
				this.ThrowDisposedExceptionIfNecessary();
				return this.mCANwinInterface.Options.HexadecimalNumberDisplay;
			}
		}
		#endregion
		#region IControlProvider Members

		/// <summary>
		/// Gets the <see cref="Control"/> object that serves as a property page in the Configuration dialog.
		/// </summary>
		/// <remarks>
		/// <note type="caution">
		/// <para>The control contained in this <see cref="Control"/> object will be disposed when the
		/// <see cref="CANwinCommunicator"/> object is disposed, so you must not dispose it yourself.</para>
		/// <para>The control must provide a public read/write property named <c>Generator</c> of type <see cref="ISignalGenerator"/>
		/// that specifies the signal generator object that should be configured. Whenever this property is changed, the control will
		/// update its display and reflect the new generator configuration.</para>
		/// </note>
		/// </remarks>
		/// <exception cref="System.ObjectDisposedException">This <see cref="CANwinCommunicator"/> object has already been
		/// disposed.</exception>
		public Control Control
		{
			get
			{
				this.ThrowDisposedExceptionIfNecessary();
				return this.mController.GetMainControl();
			}
		}

		#endregion
		#region IDisposable Members
		/// <summary>
		/// Disposes this object.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			// After an explicit Dispose the finalizer is not run.
			GC.SuppressFinalize(this);
		}
		#endregion
		#region Protected Methods
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The controller is disposed first, while the application interface is still set,
				// and only then are the references released.
				if (this.mController != null)
				{
					this.mController.Dispose();
					this.mController = null;
				}

				this.mCommandInterface = null;

				if (this.mCANwinInterface != null)
				{
					// Unsubscribing with a new delegate works because delegates compare by target
					// and method. This must happen before mCANwinInterface is set to null, while
					// the interface is still reachable.
					this.mCANwinInterface.Options.OptionsChanged -= new EventHandler(this.CANwinSettingsDidChange);
					this.mCANwinInterface.Configuration.ChannelConfigurationChanged -= new EventHandler(this.CANwinSettingsDidChange);
					this.mCANwinInterface = null;
				}
			}

			// The flag is set on both the disposing and the non-disposing path.
			this.Disposed = true;
		}

		/// <summary>
		/// Raises the <see cref="CANwinHardwareConfigurationChanged"/> event.
		/// </summary>
		protected virtual void OnCANWinHardwareConfigurationChanged()
		{
			if (this.CANwinHardwareConfigurationChanged != null)
			{
				this.CANwinHardwareConfigurationChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Raises the <see cref="CANwinOptionsChanged"/> event.
		/// </summary>
		protected virtual void OnCANwinOptionsChanged()
		{
			if (this.CANwinOptionsChanged != null)
			{
				// The settings are rebuilt on every raise, so listeners always get the current hex
				// option and channel count.
				this.CANwinOptionsChanged(this, new CANWinSettings(this.UseHexadecimalFormat, this.GetNumberOfA429Channels()));
			}
		}

		#endregion
		#region IMeasurementClient Members
		/// <summary>
		/// Initializes the measurement.
		/// </summary>
		public void InitMeasurement()
		{
		}

		/// <summary>
		/// Starts the measurement.
		/// </summary>
		public void StartMeasurement()
		{
			this.IsMeasurementRunning = true;

			// The controller learns of the start only while activated. IsMeasurementRunning is set
			// regardless, so it reflects the real measurement state even for an inactive block.
			if (this.Activated)
			{
				this.mController.SetMeasurementIsRunning(true);
			}
		}

		/// <summary>
		/// Stops the measurement.
		/// </summary>
		public void StopMeasurement()
		{
			this.IsMeasurementRunning = false;
			// The stop is always forwarded, even when deactivated, so the controller never stays
			// in the running state after Activated was cleared mid-measurement.
			this.mController.SetMeasurementIsRunning(false);
		}

		/// <summary>
		/// Ends the measurement.
		/// </summary>
		public void EndMeasurement()
		{
			this.IsMeasurementRunning = false;
			this.mController.SetMeasurementIsRunning(false);
		}
		#endregion
		#region IInteractiveGenerator Members
		/// <summary>
		/// Gets a value indicating whether a help page is available for this control.
		/// </summary>
		/// <returns><see langword="true"/> if the help can be displayed, <see langword="false"/> otherwise.</returns>
		public bool HelpRequested()
		{
			return false;
		}
		#endregion
		#region ISerializable

		/// <summary>
		/// Populates the <see cref="SerializationInfo"/> with the data required to serialize this object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.ThrowDisposedExceptionIfNecessary();

			info.AddValue(sApplicationPersistenceName, this.mCANwinInterface);
			info.AddValue(sControllerPersistenceName, this.mController);
		}
		#endregion

		/// <summary>
		/// Sets the interface used for executing command by the CANCase runtime api (mainly setting alternative input/output ports)
		/// </summary>
		/// <param name="commandInterface"></param>
		public void SetCommandInterface(ICommandInterface commandInterface)
		{
			this.ThrowDisposedExceptionIfNecessary();

			// Initialize subscribes to the option and channel events, so it runs only when no
			// command interface was set before. Later calls just swap the interface and never
			// subscribe twice.
			if (this.mCommandInterface == null)
			{
				this.mCommandInterface = commandInterface;
				this.Initialize();
			}
			else
			{
				this.mCommandInterface = commandInterface;
			}
		}

		public IList<ICommand> GetInitialConfigurationCommands()
		{
			// A deactivated block hands the runtime an empty list, so no initial configuration is
			// sent. Each call returns a fresh list.
			if (this.Activated)
			{
				return this.mController.GetInitialConfigurationCommands();
			}
			else
			{
				return new List<ICommand>();
			}
		}

		public void RemoveGeneratorFromAnlyzPart(ISignalGenerator generator)
		{
			// mCommandInterface is assigned only in SetCommandInterface, so until then this call
			// throws NullReferenceException. The same holds for the other command interface calls.
			this.mCommandInterface.RemoveSignalGenerator(generator);
		}

		public string SerializeForRuntimePart(ISignalGenerator generator)
		{
			return this.mCommandInterface.SerializeSignalGeneratorForRT(generator);
		}

		public string SerializeForAnlyzPart(ISignalGenerator generator)
		{
			return this.mCommandInterface.SerializeSignalGeneratorForAnlyz(generator);
		}

		public SignalGeneratorWrapper LoadGeneratorIntoAnlyzPart(string serializedGenerator)
		{
			SignalGeneratorWrapper wrapper = null;
			ISignalGenerator generator = this.mCommandInterface.LoadSignalGeneratorForAnlyz(serializedGenerator);
			wrapper = new SignalGeneratorWrapper(generator, this);

			return wrapper;
		}

		public IList<EditPoint> ShowImportDialogForUserDefinedSignalGenerator(ref string lastUsedDirectoryPath)
		{
			IList<EditPoint> importedData = new List<EditPoint>();
			// The list created above is replaced by the out argument, so the caller receives
			// whatever the command interface produces.
			this.mCommandInterface.ShowImportDialogForUserDefinedSignalGenerator(ref lastUsedDirectoryPath, out importedData);
			return importedData;
		}

		public ISignalExtractor CreateSignalExtractor(ISignalIdentifier idForSignal, string mLogFilePath, ApplicationChannel channel, ISignalGenerator generator)
		{
			return this.mCommandInterface.CreateSignalExtractor(idForSignal, mLogFilePath, channel, generator);
		}

		public void SetLogFilePath(ISignalGenerator managedGenerator)
		{
			this.mCommandInterface.UpdateLogFileName(managedGenerator);
		}

		#region Internal Methods
		#region Methods used by the application (CANwin).

		/// <summary>
		/// Checks if a system variable exists at a given path.
		/// </summary>
		/// <param name="path">The system variable path.</param>
		/// <returns><see langword="true"/> if the system variable exists, <see langword="false"/> otherwise.</returns>
		/// <remarks>
		/// <para>This method checks only whether the system variable is available. If the system variable has an unsupported type, this method will return <see langword="true"/> nevertheless.</para>
		/// </remarks>
		internal bool DoesSystemVariableExist(string path)
		{
			// The explicit cast throws InvalidCastException if the writable manager does not
			// implement ISystemVariablesManager.
			return ((ZenraRo.SystemVariables.ISystemVariablesManager)this.mCANwinInterface.SystemVariableManagerWritable).GetSystemVariable(path) != null;
		}

		/// <summary>
		/// Checks if a system variable exists at a given path and has a supported data type.
		/// </summary>
		/// <param name="path">The system variable path.</param>
		/// <returns><see langword="true"/> if the system variable exists and has a supported data type, <see langword="false"/> otherwise.</returns>
		internal bool IsValidSystemVariable(string path)
		{
			ZenraRo.SystemVariables.ISystemVariable systemVariable = ((ZenraRo.SystemVariables.ISystemVariablesManager)this.mCANwinInterface.SystemVariableManagerWritable).GetSystemVariable(path);
			if (systemVariable == null)
			{
				return false;
			}
			// Only INTEGER, DOUBLE and LONGLONG count as supported. Any other type makes this
			// return false even though the variable exists.
			return systemVariable.DataType == ZenraRo.SystemVariables.SVDataType.INTEGER || systemVariable.DataType == ZenraRo.SystemVariables.SVDataType.DOUBLE ||
				systemVariable.DataType == ZenraRo.SystemVariables.SVDataType.LONGLONG;
		}

		/// <summary>
		/// Gets the value of a system variable as text, as the variable configuration shows it as init value.
		/// </summary>
		/// <param name="path">The system variable path.</param>
		/// <returns>The value as text; an empty string if the system variable does not exist or has no value.</returns>
		internal string GetSystemVariableInitValue(string path)
		{
			ZenraRo.SystemVariables.ISystemVariablesManager manager = this.mCANwinInterface.SystemVariableManagerWritable as ZenraRo.SystemVariables.ISystemVariablesManager;
			ZenraRo.SystemVariables.ISystemVariable systemVariable = manager != null ? manager.GetSystemVariable(path) : null;
			if (systemVariable == null || systemVariable.Value == null)
			{
				return string.Empty;
			}
			return Convert.ToString(systemVariable.Value, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Shows the online help page.
		/// </summary>
		internal void ShowOnlineHelpPage()
		{
			this.mCANwinInterface.ShowHelp(32253u);
		}

		internal string GetDefaultFilePath()
		{
			string configPath = mCANwinInterface.Configuration.ConfigurationPath;
			// This strips the file name from the configuration path, for example "C:\\cfg\\a.cfg"
			// becomes "C:\\cfg". A path without a backslash is returned unchanged.
			int dirIndex = configPath.LastIndexOf('\\');
			if ((dirIndex >= 0) && (dirIndex < configPath.Length))
			{
				configPath = configPath.Substring(0, dirIndex);
			}

			return configPath;
		}

		internal string GetSupportedLogFileTypesFilter()
		{
			// When no extractor is available, the filter stays an empty string.
			string filters = "";
			
			if(this.mCommandInterface.IsExtractorAvailable())
			{
				this.mCommandInterface.GetSupportedFormats(ref filters);
			}

			return filters;
		}

		#endregion
		#region Methods used by editor

		/// <summary>
		/// Gets the current database.
		/// </summary>
		internal IDatabase GetDatabase()
		{
			return this.mCANwinInterface.Database;
		}

		/// <summary>
		/// Gets a configuration object.
		/// </summary>
		/// <returns>The configuration object.</returns>
		internal IConfiguration GetConfiguration()
		{
			return this.mCANwinInterface.Configuration;
		}

		/// <summary>
		/// Gets the configured event factory of the application.
		/// </summary>
		/// <returns>The configured event factory.</returns>
		internal IConfiguredEventFactory GetConfiguredEventFactory()
		{
			return this.mCANwinInterface.ConfiguredEventFactory;
		}

		/// <summary>
		/// Marks the configuration as dirty.
		/// </summary>
		internal void SetConfigurationDirty()
		{
			this.mCANwinInterface.Configuration.SetModified();
		}

		/// <summary>
		/// Gets the current CANwin settings.
		/// </summary>
		internal CANWinSettings GetCANWinSettings()
		{
			return new CANWinSettings(this.UseHexadecimalFormat, this.GetNumberOfA429Channels());
		}

		/// <summary>
		/// This method checks if the CANoe version allows configuration changes at the moment.
		/// Because usually there is no possibility to inform the user about the reason for disallowing the change is can be done with a keyword in the block alignment codeblock.
		/// </summary>
		/// <returns>true if configuration changes are allowed</returns>
		internal bool AreConfigurationChangesAllowed()
		{
			ZenraRo.IApplication application = this.mCANwinInterface as ZenraRo.IApplication;

			// Changes are blocked only for a CANoe application reporting IsCANoePex. Any
			// application that is not a CANoe IApplication always allows them.
			return application == null || !application.IsCANoePex;

		}

		/// <summary>
		/// Gets the symbol selection dialog.
		/// </summary>
		/// <returns><see cref="SymbolSelectionDialog"/> object.</returns>
		internal SymbolSelectionDialog GetSymbolSelectionDialog()
		{
			// The assert fires only in debug builds. In release builds a dialog of another type
			// makes this method return null.
			Debug.Assert(this.mCANwinInterface.GetSymbolSelectionDialog() is SymbolSelectionDialog);
			return this.mCANwinInterface.GetSymbolSelectionDialog() as SymbolSelectionDialog;
		}

		/// <summary>
		/// Gets the number of A429 channels.
		/// </summary>
		/// <returns>Number of A429 channels.</returns>
		internal uint GetNumberOfA429Channels()
		{
			return (uint)this.mCANwinInterface.Configuration.GetChannels(BusType.A429);
		}

		internal ISerializationTargetChooser CreateSerializationTargetChooser(SerializationTarget target)
		{
			return this.mCANwinInterface.CreateSerializationTargetChooser(target);
		}

		internal ApplicationChannel GetApplicationChannelForNetworkName(string networkName)
		{
			return this.mCANwinInterface.Configuration.GetApplicationChannel(networkName);
		}

		internal bool ConfigureSignalGenerator(ISignalGenerator generator)
		{
			return this.mCommandInterface.ConfigureSignalGenerator(generator);
		}
		#endregion

		#region Methods for generator data retrieval (used by CANwinCommunicatorUI)

		internal SignalGeneratorWrapper CreateDefaultSignalGenerator(ISignalIdentifier idForSignal, GeneratorType type)
		{
			SignalGeneratorWrapper wrapper = null;
			ISignalGenerator generator = this.mCommandInterface.CreateDefaultSignalGenerator(idForSignal, type);
			wrapper = new SignalGeneratorWrapper(generator, this);

			return wrapper;
		}

		internal void UpdateUserDefinedSignalGenerator(ISignalGenerator generator, List<EditPoint> points,UserDefinedConfigInfo configInfo)
		{
			this.mCommandInterface.UpdateUserDefinedSignalGenerator(generator, points, configInfo);
		}

		internal void RetrieveUserDefinedSignalGeneratorData(ISignalGenerator generator, out IList<EditPoint> points, out UserDefinedConfigInfo configInfo)
		{
			this.mCommandInterface.RetrieveUserDefinedSignalGeneratorInfo(generator, out points, out configInfo);
		}

		internal void UpdateVariableSignalGenerator(ISignalGenerator generator, string name, string dbName, bool envVar)
		{
			this.mCommandInterface.UpdateVariableSignalGenerator(generator, name, dbName, envVar);
		}

		internal void RetrieveVariableSignalGenerator(ISignalGenerator generator, out string name, out string dbName, out bool envVar)
		{
			this.mCommandInterface.RetrieveVariableSignalGenerator(generator, out name, out dbName, out envVar);
		}

		#endregion
		
		#region Methods for bypass sending
		internal void ExecuteCommand(ICommand canoeCommand)
		{
			this.ThrowDisposedExceptionIfNecessary();

			// While deactivated, commands are dropped without notice.
			if (this.Activated)
			{
				this.mCommandInterface.ExecuteCommand(canoeCommand);
			}
		}

		internal void ExecuteMultipleCommands(IList<ICommand> canoeCommands)
		{
			this.ThrowDisposedExceptionIfNecessary();

			if (this.Activated)
			{
				this.mCommandInterface.ExecuteMultipleCommands(canoeCommands);
			}
		}

		#endregion
		#endregion

		#region Private Methods

		private void Initialize()
		{
			CANwinHelpProvider.SetCANwinApplication(this.mCANwinInterface);
			this.mCANwinInterface.Options.OptionsChanged += new EventHandler(this.CANwinSettingsDidChange);
			// Both events go to the same handler, so a channel configuration change also raises
			// CANwinOptionsChanged, carrying the updated A429 channel count.
			this.mCANwinInterface.Configuration.ChannelConfigurationChanged += new EventHandler(this.CANwinSettingsDidChange);
			CANWinSettings s = new CANWinSettings(this.UseHexadecimalFormat, this.GetNumberOfA429Channels());
			// The controller is initialized last, after the event handlers are in place, so a
			// change raised during its setup reaches this object.
			this.mController.Initialize(this);
		}

		private void CANwinSettingsDidChange(object sender, EventArgs e)
		{
			this.OnCANwinOptionsChanged();
		}

		private void CANWinHardwareConfigurationDidChange(object sender, EventArgs e)
		{
			this.OnCANWinHardwareConfigurationChanged();
		}
		#endregion

		#region Private Fields
		private IApplication mCANwinInterface;
		private Controller mController;
		private ICommandInterface mCommandInterface;
		#endregion
	}
}
