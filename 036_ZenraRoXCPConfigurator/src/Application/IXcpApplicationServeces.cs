using System.Collections.Generic;
using JaldaNex.Serialization;
using ZenraRo.XCPConfigurator.Public;

/// @page cotask_application
/// \startdot
/// header = namespace ZenraRo.XCPConfigurator.Application
/// subgraph cluster_interfaces {
///        label="interfaces";
///        "@ref ZenraRo.XCPConfigurator.Application.IXcpApplicationServices" [label="IXcpApplicationServices", color="red", style="filled", URL="@ref ZenraRo.XCPConfigurator.Application.IXcpApplicationServices"];
/// }
/// "XCP Configurator Application" [label="XCP Configurator Application", color="orange", URL="@ref cotask_application", style="filled"];
/// "XCP Configurator Application" -> "@ref ZenraRo.XCPConfigurator.Application.IXcpApplicationServices" [constraint=no, style="dashed", arrowhead="open"];
/// \enddot


namespace ZenraRo.XCPConfigurator.Application
{
	/// <summary>
	/// Handler signatures for the events declared on IXcpApplicationServices below.
	/// </summary>
	public delegate void XcpSlaveRtActionHandler(object sender, XcpSlaveRtActionEventArgs e);
	public delegate void XcpDeviceAddedHandler(object sender, string deviceName);
	public delegate void XcpDeviceRemovedHandler(object sender, string deviceName);
	public delegate void XcpDeviceChangedHandler(object sender, XcpDeviceChangedEventArgs e);

	/// <summary>
	/// Services offered by a XCP slaves application
	/// </summary>
	public interface IXcpApplicationServices
	{
		/// <summary>
		/// This event occurs after the XCP device has connected to the slave
		/// </summary>
		event XcpSlaveRtActionHandler XcpSlaveRtAction;

		/// <summary>
		/// Raised when a new XCP device was added
		/// </summary>
		event XcpDeviceAddedHandler XcpDeviceAdded;
		/// <summary>
		/// Raised when a XCP device was removed
		/// </summary>
		event XcpDeviceRemovedHandler XcpDeviceRemoved;
		/// <summary>
		/// Raised when a XCP device changed
		/// </summary>
		event XcpDeviceChangedHandler XcpDeviceChanged;


		/// <summary>
		/// Import the configuration
		/// </summary>
		/// <param name="xmlCfg">The xml doc to import</param>
		/// <param name="merge">Import this configuration even if the data in the cfg is currently empty</param>
		void ImportData( string xmlCfg, bool merge);

		/// <summary>
		/// Export the configuration
		/// </summary>
		/// <param name="version">The CANape version number to be exported</param>
		/// <returns>The XML data (empty on error)</returns>
		string ExportData(ushort version);

		/// <summary>
		/// Get the list all configured devices
		/// </summary>
		List<IRuntimeDevice> RuntimeDeviceList
		{
			// The device list is exposed as a concrete List, so callers get the same collection
			// type back.
			get;
		}

		/// <summary>
		/// Get the list all configured devices
		/// </summary>
		List<IConfigurationDevice> ConfigurationDeviceList
		{
			// The same devices seen from the configuration side.
			get;
		}


		/// <summary>
		/// Retrieves a device specified by its device id
		/// </summary>
		/// <param name="ecuHandle">The device id of the device</param>
		/// <returns>The device or null</returns>
		IRuntimeDevice GetRuntimeDevice(int ecuHandle);


		/// <summary>
		/// Returns the list of databases
		/// </summary>
		List<IDatabase> DatabaseList
		{
			// The databases loaded for the configured devices.
			get;
		}

		/// <summary>
		/// Remove all devices
		/// </summary>
		void RemoveDevices();


		/// <summary>
		///	Checks whether at least one XCP slave is configured with
		///	a physical channel assignment.
		/// </summary>
		/// <returns></returns>
		bool IsFeatureRequired();


		/// <summary>
		/// Checks whether all XCP slaves have valid (= existent) channel assignments
		/// </summary>
		/// <returns>True if all channel assignments are valid</returns>
		bool CheckChannelAssignments();

		/// <summary>
		/// Adds a new XCP device to the application
		/// </summary>
		void AddDevice();

		/// <summary>
		/// Forces an update of dynamic internal data for database and device configuration
		/// </summary>
		/// <param name="ecuHandle">The ECU handle as given by ECU_add</param>
		void UpdateDatabaseDeviceConfiguration(uint ecuHandle);

		/// <summary>
		/// Function will be called from COM when a new database shall be added
		/// </summary>
		/// <param name="a2lPath">The database file to be added</param>
		void AddA2LFile(string a2lPath);

		/// <summary>
		/// Creates both XCPConfigurator configurations: device configuration stream
		/// and signal configuration stream.
		/// Both streams are created as serialized byte arrays.
		/// </summary>
		/// <param name="ecuHandle">The ECU handle as given by ECU_add</param>
		/// <param name="deviceConfigStream">The device configuration stream</param>
		/// <param name="signalDatabaseConfigStream">The signal configuration stream</param>
		void CreateStreamData(int ecuHandle, out byte[] deviceConfigStream, out byte[] signalDatabaseConfigStream);


		/// <summary>
		/// Disable or enable XCPConfigurator system variable updates on measurement values
		/// </summary>
		/// <param name="disableSysVarUpdates">Switch updates on/off</param>
		/// <param name="ecuHandle">The ECU handle as given by ECU_add</param>
		void DisableSysVarUpdates(bool disableSysVarUpdates, uint ecuHandle);

		/// <summary>
		/// Since Beta 5 we no longer write xcp configuration xml node if there are no XCP
		/// slaves in a configuration. However at some places we need to maintain compatibility
		/// to previous CANoe versions by means of writing that empty configuration, e.g. XTP
		/// Out of Testmodule Configuration (Write an empty configuration anyway)
		/// </summary>
		/// <param name="version">The serialization version</param>
		/// <returns>true if configuration should be written, only used for XTP COM API</returns>
		bool ShouldWriteXcpConfiguration(SerializationVersion version);

		/// <summary>
		/// Updates XCPConfigurator databases and devices after ethernet stack setting changed
		/// </summary>
		void NotifyEthernetStackSettingChanged();
	}
}
