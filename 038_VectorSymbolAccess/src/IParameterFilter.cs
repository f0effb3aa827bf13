/*
 * Parameter filter whose only criterion is a settable parameter data type.
 */
namespace Vector.SymbolAccess
{
	public interface IParameterFilter : ISymbolFilter
	{
		VParameterDataType  DataType { get; set;}
	}
}
