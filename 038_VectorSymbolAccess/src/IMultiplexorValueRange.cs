/*
 * Symbol item holding an unsigned lower and upper bound for a multiplexor value range.
 */
namespace Vector.SymbolAccess
{
	public interface IMultiplexorValueRange : ISymbolItem
	{
		uint  LowerBound { get; }
		uint  UpperBound { get; }
	}
}
