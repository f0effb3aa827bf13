/*
 * Parameter-list filter whose only criterion is a settable parameter data type.
 */
namespace Vector.SymbolAccess
{
	public interface IParameterListFilter : ISymbolFilter
	{
		VParameterDataType  DataType { get; set;}
	}
}
