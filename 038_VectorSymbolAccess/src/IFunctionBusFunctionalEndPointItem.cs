/*
 * Functional end point item exposing a source flag, role, state, type, two qualifiers and its
 * communication object item.
 */
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	public interface IFunctionBusFunctionalEndPointItem : ISymbolItem
	{
		bool  IsSourceFEP { [return: MarshalAs(UnmanagedType.U1)] get; }
		VFEPRole  Role { get; }
		VFEPState  State { get; }
		VFEPType  ObjectType { get; }
		bool  HasParticipants { [return: MarshalAs(UnmanagedType.U1)] get; }
		string  CommunicationObjectQualifier { get; }
		string  NamespaceQualifier { get; }
		IFunctionBusCommunicationObjectItem  CommunicationObject { get; }
	}
}
