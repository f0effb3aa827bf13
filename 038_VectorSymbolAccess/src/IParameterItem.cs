/*
 * Parameter item exposing its type, data type, namespace, multi-record flag, group name and
 * parameter file, the same members as the list item contract.
 */
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	public interface IParameterItem : ISymbolItem
	{
		VParameterType  ParameterType { get; }
		VParameterDataType  DataType { get; }
		string  Namespace { get; }
		bool  IsMultiRecord { [return: MarshalAs(UnmanagedType.U1)] get; }
		string  GroupName { get; }
		string  ParameterFile { get; }
	}
}
