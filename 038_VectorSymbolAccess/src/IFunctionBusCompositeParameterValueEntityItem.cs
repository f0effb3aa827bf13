/*
 * Value-entity item contract whose only addition is read-only parameter directions.
 */
namespace Vector.SymbolAccess
{
	public interface IFunctionBusCompositeParameterValueEntityItem : IFunctionBusValueEntityItem
	{
		VParameterDirections  ParameterDirections { get; }
	}
}
