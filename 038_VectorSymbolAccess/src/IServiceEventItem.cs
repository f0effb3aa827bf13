/*
 * Service event item exposing names, network, transmitting node, service interface, instance ID,
 * major and minor version, and a list of event group names.
 */
using System.Collections.Generic;

namespace Vector.SymbolAccess
{
	public interface IServiceEventItem : ISymbolItem
	{
		string  LongName { get; }
		string  Network { get; }
		string  TxNodeName { get; }
		string  PackageAndServiceInterface { get; }
		uint  ServiceInstanceId { get; }
		uint  MajorVersion { get; }
		uint  MinorVersion { get; }
		string  NetworkName { get; }
		IList<string>  EventGroups { get; }
	}
}
