/*
 * Filter for predefined symbols whose only criterion is a settable bus type.
 */
namespace Vector.SymbolAccess
{
	public interface IPredefinedSymbolFilter : ISymbolFilter
	{
		VBusType  BusType { get; set;}
	}
}
