/*
 * Parameter filter settable by both parameter data type and parameter item type.
 */
namespace Vector.SymbolAccess
{
	public interface IParameterCommonFilter : ISymbolFilter
	{
		VParameterDataType  DataType { get; set;}
		VParameterItemType  ItemType { get; set;}
	}
}
