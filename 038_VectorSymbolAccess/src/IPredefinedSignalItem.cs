/*
 * Predefined signal item exposing its bus type and an unsigned ID.
 */
namespace Vector.SymbolAccess
{
	public interface IPredefinedSignalItem : ISymbolItem
	{
		VBusType  BusType { get; }
		uint  ID { get; }
	}
}
