using System.Collections.Generic;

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

/// @page cotask_callbackprovider
/// \startdot
/// header = namespace ZenraRo.XCPConfigurator.Application
/// subgraph cluster_interfaces {
///        label="interfaces";
///        "@ref ZenraRo.XCPConfigurator.Application.IXcpCallbackProvider" [label="IXcpCallbackProvider", color="red", style="filled", URL="@ref ZenraRo.XCPConfigurator.Application.IXcpCallbackProvider"];
/// }
/// subgraph cluster_CallbackProvider {
///        label="CANoe.NET Callback Provider";
///        "CallbackProvider" [label="CallbackProvider", color="orange", style="filled", URL="@ref CallbackProviderContainer.CallbackProvider"];
/// }
/// "CallbackProvider" -> "@ref ZenraRo.XCPConfigurator.Application.IXcpCallbackProvider" [style="dashed", arrowhead="open"];
/// \enddot

using JaldaNex;
using JaldaNex.IP.NetworkStack;
using ZenraRo.XCPConfigurator.Public;
namespace ZenraRo.XCPConfigurator.Application
{
	/// <summary>
	/// Services reqired by the XCP Application to access CANape services
	/// </summary>
	public interface IXcpCallbackProvider
	{
		/// <summary>
		/// Returns the database filename depending on the CANape's configured project path.
		/// Returns a extension-less-filename when the file is in the project path or a absolute 
		/// filename when the file is not in the project path
		/// </summary>
		/// <param name="absoluteFileName"></param>
		/// <returns></returns>
		string GetBasedFileName(string absoluteFileName);
		/// <summary>
		/// Returns a absolute database filename depending on the CANape's configured project path.
		/// </summary>
		/// <param name="basedFileName"></param>
		/// <returns></returns>
		string GetAbsoluteFileName(string basedFileName);


		/// <summary>
		/// Converts any path to an absolute path
		/// </summary>
		/// <param name="path">any path including relative paths</param>
		/// <param name="basePath">base path for relative pathes</param>
		/// <returns>an absolute pathname for the file</returns>
		string GetAbsoluteFileName(string path, string basePath);


		/// <summary>
		/// Returns a extension-less-filename when this file is in the project path or a absolute 
		/// filename when the file is not in the project path
		/// </summary>
		/// <returns></returns>
		string GetBaseDir();

		/// <summary>
		/// Sets the project pathname
		/// </summary>
		/// <param name="path">The new project pathname</param>
		void SetBaseDir(string path);

		/// <summary>
		/// Returns a filename with extension (without pathnames)
		/// Example: "c:\Temp\abc.c" -> "abc.c"
		/// </summary>
		/// <param name="pathname"></param>
		string GetFileNameWithExtension(string pathname);

		/// <summary>
		/// Checks whether an appplication (= bus transport layer) is on a CAN FD channel
		/// </summary>
		/// <param name="appChannel">the app channel id</param>
		/// <returns>true if channel is CAN FD</returns>
		bool IsCANFDChannel(int appChannel);

		/// <summary>
		/// Returns the list of configured busses
		/// </summary>
		/// <returns>all configured busses (case insensitive list)</returns>
		IList<string> GetAllBuses();

		/// <summary>
		/// Get the application channel for the requested bus
		/// </summary>
		/// <param name="busName">the name of the bus</param>
		/// <returns>the app channel object</returns>
		ApplicationChannel GetBusAppChannel(string busName);

		/// <summary>
		/// Is the bus active?
		/// </summary>
		/// <param name="busName">The bus name</param>
		/// <returns>true if active, false otherwise</returns>
		bool IsBusActive(string busName);

		/// <summary>
		/// Registeres a XCPConfigurator instance to CANape's RealTimeProcessing
		/// handling
		/// </summary>
		void RegisterRtNotifications();

		/// <summary>
		/// Unregisters a XCPConfigurator instance to CANape's RealTimeProcessing
		/// handling
		/// </summary>
		void UnregisterRtNotifications();

		/// <summary>
		/// Opens a A2L Viewer window
		/// </summary>
		/// <param name="databaseName">The name of the database to be shown. This must be the name of a loaded database</param>
		void OpenA2LViewer(string databaseName);

		/// <summary>
		/// Retrieves the feature level (e.x. for the display of the XCP transport layer)
		/// </summary>
		/// <returns></returns>
		int GetFeatureMode();

		/// <summary>
		/// Acquires a port
		/// </summary>
		/// <param name="serviceName">Name of service. This string shall determine autostart service (names may not be free!)</param>
		/// <param name="port">The port to acquire</param>
		/// <param name="ipType">the type of ip stack</param>
		void AcquireRTPort(string serviceName, int port, IPType ipType);
		
		/// <summary>
		/// Acquires ports
		/// </summary>
		/// <param name="serviceName">Name of service. This string shall determine autostart service (names may not be free!)</param>
		/// <param name="ports">The port list to acquire</param>
		/// <param name="ipType">the type of ip stack</param>
		void AcquireRTPorts(string serviceName, List<int> ports, IPType ipType);
		
		/// <summary>
		/// Releases an ports
		/// </summary>
		/// <param name="serviceName">Name of service. This string determines the service where the port was acquired</param>
		/// <param name="port"></param>
		/// <param name="ipType">the type of ip stack</param>
		void ReleaseRTPort(string serviceName, int port, IPType ipType);
		/// <summary>
		/// Releases ports
		/// </summary>
		/// <param name="serviceName">Name of service. This string determines the service where the ports were acquired</param>
		/// <param name="ports">The port list to release</param>
		/// <param name="ipType">the type of ip stack</param>
		void ReleaseRTPorts(string serviceName, List<int> ports, IPType ipType);

		/// <summary>
		/// Retrieves the primary (static part) FlexRay database name
		/// Returns the localized string passed in ini-file (-> LOC_SECTION). Localized Strings in INI
		/// </summary>
		/// <param name="appChannel">The application channel</param>
		/// <returns>the database name or an empty string</returns>
		string GetPrimaryFlexRayDatabaseName(int appChannel);

		/// <summary>
		/// Retrieves the FlexRay parameters for the cluster of the specified application channel
		/// </summary>
		/// <param name="appChannel">The application channel</param>
		/// /// <param name="payloadLengthStatic">The static payload length</param>
		/// <param name="numberOfStaticSlots">The number of static slots</param>
		/// <param name="gdCycle">Is the bit time in nanoseconds and the NIT start time</param>
		void GetFlexRayParameters(int appChannel, out int payloadLengthStatic, out int numberOfStaticSlots, out int gdCycle);

		/// <summary>
		/// returns the absolute effective filename (relative filenames are printed relative to .cfg location)
		/// </summary>
		/// <param name="absoluteFileName">file to be converted</param>
		/// <returns>effective path, relative paths are relative to .cfg location</returns>
		string GetEffectiveFileName(string absoluteFileName);

		/// <summary>
		/// Retrieves the CANoe version
		/// </summary>
		/// <returns>The CANoe version</returns>
		string GetCANoeVersion();

		/// <summary>
		/// Retrieves the CANetFilterGate network stack configuration configuration
		/// </summary>
		/// <returns>The configuration or null in case of error</returns>
		NetworkStackConfiguration[] GetNetworkStackConfigurations();
	}
}
