/*
 * Filter contract selecting by data type kind and value data type, both settable.
 */
namespace Vector.SymbolAccess
{
	public interface IFunctionBusDataTypeFilter : ISymbolFilter
	{
		VDataTypeTypes  DataTypeTypes { get; set;}
		VValueDataTypes  ValueDataTypes { get; set;}
	}
}
