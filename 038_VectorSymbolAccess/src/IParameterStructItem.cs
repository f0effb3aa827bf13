/*
 * Parameter struct item exposing its parameter type, namespace, group name and parameter file.
 */
namespace Vector.SymbolAccess
{
	public interface IParameterStructItem : ISymbolItem
	{
		VParameterType  ParameterType { get; }
		string  Namespace { get; }
		string  GroupName { get; }
		string  ParameterFile { get; }
	}
}
