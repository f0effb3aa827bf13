/*
 * Predefined event item with a bus type, an unsigned ID and a parent name.
 */
namespace Vector.SymbolAccess
{
	public interface IPredefinedEventItem : ISymbolItem
	{
		VBusType  BusType { get; }
		uint  ID { get; }
		string  Parent { get; }
	}
}
