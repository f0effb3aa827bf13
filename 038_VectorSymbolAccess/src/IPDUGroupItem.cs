/*
 * PDU group item exposing its bus type and the name of its network.
 */
namespace Vector.SymbolAccess
{
	public interface IPDUGroupItem : ISymbolItem
	{
		VBusType  BusType { get; }

		string  NetworkName { get; }
	}
}
