/*
 * Port filter contract settable by type, role, side, state, display style, participant name, an
 * opposite-side flag and a collection-port tri-state.
 */
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	public interface IFunctionBusPortFilter : ISymbolFilter
	{
		VFEPTypes  Types { get; set;}
		VFEPRoles  Roles { get; set;}
		VFEPSides  Sides { get; set;}
		VFEPStates  States { get; set;}
		VDisplayStyle  DisplayStyle { get; set;}
		string  Participant { get; set;}
		bool  OppositeSide { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set;}
		VTriState  CollectionPorts { get; set;}
	}
}
