/*
 * Filter contract for functional end points, settable by type, role, side, state, a participants
 * tri-state and one participant name.
 */
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	public interface IFunctionBusFunctionalEndPointFilter : ISymbolFilter
	{
		VFEPTypes  Types { get; set;}
		VFEPRoles  Roles { get; set;}
		VFEPSides  Sides { get; set;}
		VFEPStates  States { get; set;}
		/// <summary>
		/// Marshaled as a one-byte boolean for the unmanaged side.
		/// </summary>
		bool  IsCommunicationObjectBranch { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set;}
		VTriState  Participants { get; set;}
		string  Participant { get; set;}
	}
}
