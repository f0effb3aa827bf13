/*
 * Filter contract whose only criterion is a settable set of parameter directions.
 */
namespace Vector.SymbolAccess
{
	public interface IFunctionBusParameterFilter : ISymbolFilter
	{
		VParameterDirections  ParameterDirections { get; set;}
	}
}
