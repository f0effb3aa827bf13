/*
 * Service item exposing names, network, transmitting node, interface and instance IDs, and major
 * and minor version numbers.
 */
namespace Vector.SymbolAccess
{
	public interface IServiceItem : ISymbolItem
	{
		string  LongName { get; }
		string  Network { get; }
		string  TxNodeName { get; }
		string  PackageAndServiceInterface { get; }
		uint  ServiceInterfaceId { get; }
		uint  ServiceInstanceId { get; }
		uint  MajorVersion { get; }
		uint  MinorVersion { get; }
		string  NetworkName { get; }
	}
}
