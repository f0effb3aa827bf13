using System.Collections.Generic;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Application
{
	/// <summary>
	/// Device management through the COM interface. AddDevice has overloads for a bus transport
	/// chosen by XcpType and for an IP transport chosen by IPType.
	/// </summary>
	public interface IXcpCOMServices
	{
		/// <summary>
		/// Returns a list of all configured devices
		/// </summary>
		List<IConfigurationDevice> ConfigurationDeviceList
		{
			// Same device list as IXcpApplicationServices.ConfigurationDeviceList.
			get;
		}
		/// <summary>
		/// Get a configuration device by its handle
		/// </summary>
		/// <param name="ecuHandle">The device's handle</param>
		/// <returns>The device or null if not found</returns>
		IConfigurationDevice GetConfigurationDevice(int ecuHandle);

		/// <summary>
		/// This function adds a new database and device. Use this version for 
		/// COM interface access
		/// </summary>
		/// <param name="a2lPath">path to .a2l database</param>
		/// <param name="xcpType">type of XCP database description</param>
		/// <returns>The added configuration device; null if a device could not be added</returns>
		IConfigurationDevice AddDevice(string a2lPath, XcpType xcpType);
		/// <summary>
		/// This function adds a new database and device. Use this version for 
		/// COM interface access
		/// </summary>
		/// <param name="a2lPath">path to .a2l database</param>
		/// <param name="ipType">the IP type of the device</param>
		/// <returns>The added configuration device</returns>
		IConfigurationDevice AddDevice(string a2lPath, IPType ipType);
		/// <summary>
		/// Removes a device including its configuration
		/// </summary>
		/// <param name="deviceHandle">the device handle of the device to be removed</param>
		void RemoveDevice(uint deviceHandle);


		/// <summary>
		/// Loads the devices sand measurement groups in this object from 
		/// a config file smartly (partially and not global) updating the
		/// GUI synchronously
		/// </summary>
		/// <param name="cfgPath">The cfg file to load</param>
		void ImportData(string cfgPath);
	}
}
