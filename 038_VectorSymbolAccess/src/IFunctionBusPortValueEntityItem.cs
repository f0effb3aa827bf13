/*
 * Value-entity item contract whose only addition is read-only parameter directions.
 */
namespace Vector.SymbolAccess
{
	public interface IFunctionBusPortValueEntityItem : IFunctionBusValueEntityItem
	{
		VParameterDirections  ParameterDirections { get; }
	}
}
