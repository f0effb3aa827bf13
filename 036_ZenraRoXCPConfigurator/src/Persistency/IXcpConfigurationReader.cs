using COMdbLib16;

using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Database;
using JaldaNex.DatabaseUtils;
using JaldaNex.Utilities;
using ZenraRo.XCPConfigurator.Public;
using JaldaNex;
using ZenraRo.XCPConfigurator.Properties;
using JaldaNex.Serialization;
using ZenraRo.XCPConfigurator.Application;

namespace ZenraRo.XCPConfigurator.Persistency
{
	/// <summary>
	/// Interface, um einen Importer einer XCP Slave Configuration zu erlauben
	/// </summary>
	interface IXcpConfigurationReader
	{
		/// <summary>
		/// Importiert eine XCPConfigurator Slave Configuration
		/// <br></br>
		/// If the import fails no default data is assigned and the import
		/// is undefined, therefore no additional data may be assigned to
		/// this object! Create a new object instead!
		/// </summary>
		/// <param name="merge">if data is merged (Item not in config will not
		/// be removed but added. False if the data is to be really overwritten.</param>
		void ReadXcpConfigurationFromString(string xmlCfg, bool merge);
	}
}
