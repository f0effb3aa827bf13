/*
 * Value-entity item contract whose only addition is read-only parameter directions.
 */
namespace Vector.SymbolAccess
{
	public interface IFunctionBusValuePortValueEntityItem : IFunctionBusValueEntityItem
	{
		VParameterDirections  ParameterDirections { get; }
	}
}
