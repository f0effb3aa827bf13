/*
 * Value-entity filter settable by parameter directions, value-entity data types, display style and
 * value-entity types.
 */
namespace Vector.SymbolAccess
{
	public interface IFunctionBusValueEntityFilter : ISymbolFilter
	{
		VParameterDirections  ParameterDirections { get; set;}
		VVEDataTypes  DataTypes { get; set;}
		VDisplayStyle  DisplayStyle { get; set;}
		VValueEntityTypes  ValueEntityTypes { get; set;}
	}
}
