/*
 * Value-entity item contract whose only addition is read-only parameter directions.
 */
namespace Vector.SymbolAccess
{
	public interface IFunctionBusReturnValueValueEntityItem : IFunctionBusValueEntityItem
	{
		VParameterDirections  ParameterDirections { get; }
	}
}
