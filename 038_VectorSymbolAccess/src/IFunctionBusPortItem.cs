/*
 * Port item exposing collection and source flags, role, side, state and type, plus the qualifier
 * and item of its communication object.
 */
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	public interface IFunctionBusPortItem : ISymbolItem
	{
		bool  IsCollectionPort { [return: MarshalAs(UnmanagedType.U1)] get; }
		bool  IsSourcePort { [return: MarshalAs(UnmanagedType.U1)] get; }
		VFEPRole  Role { get; }
		VFEPSide  Side { get; }
		VFEPState  State { get; }
		VFEPType  ObjectType { get; }
		string  CommunicationObjectQualifier { get; }
		IFunctionBusCommunicationObjectItem  CommunicationObject { get; }
	}
}
