/*
 * Base contract that every value-entity item interface in this namespace extends. It exposes a
 * path, entity type, data type, role and three flags, each marshaled as one byte.
 */
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	public interface IFunctionBusValueEntityItem : ISymbolItem
	{
		string  Path { get; }
		VValueEntityType  ValueEntityType { get; }
		VVEDataType  DataType { get; }
		VFEPRole  Role { get; }
		bool  IsServiceOriented { [return: MarshalAs(UnmanagedType.U1)] get; }
		bool  IsFieldOriented { [return: MarshalAs(UnmanagedType.U1)] get; }
		bool  IsMappedSemanticSignal { [return: MarshalAs(UnmanagedType.U1)] get; }
	}
}
