using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Database;
using COMdbLib16;
using JaldaNex.Utilities;
using ZenraRo.XCPConfigurator.Application;

namespace ZenraRo.XCPConfigurator.Persistency
{
	/// <summary>
	/// Interface, um einen Exporter der Ipconfiguration zu erlauben.
	/// </summary>
	interface IXcpConfigurationWriter
	{
		/// <summary>
		/// Export the data
		/// </summary>
		/// <param name="replaceA2l">Replace the a2l by the given a2l pathname string</param>
		/// <param name="a2lPath">The a2l path to be used instead of the complete path</param>
		/// <returns>Returns the xml data</returns>
		string WriteXcpConfigurationToString(bool replaceA2l, string a2lPath);
	}
}
