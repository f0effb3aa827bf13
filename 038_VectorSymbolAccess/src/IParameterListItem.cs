/*
 * Parameter-list item whose members match the parameter item contract one for one, though the two
 * share no base beyond the symbol item.
 */
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	public interface IParameterListItem : ISymbolItem
	{
		VParameterType  ParameterType { get; }
		VParameterDataType  DataType { get; }
		string  Namespace { get; }
		bool  IsMultiRecord { [return: MarshalAs(UnmanagedType.U1)] get; }
		string  GroupName { get; }
		string  ParameterFile { get; }
	}
}
