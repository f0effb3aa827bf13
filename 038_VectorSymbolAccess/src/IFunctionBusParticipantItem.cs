/*
 * Participant item offering All and Any checks against a functional end point filter, each
 * returned as a one-byte boolean.
 */
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	public interface IFunctionBusParticipantItem : ISymbolItem
	{
		[return: MarshalAs(UnmanagedType.U1)]
		bool  All(IFunctionBusFunctionalEndPointFilter  filter);
		[return: MarshalAs(UnmanagedType.U1)]
		bool  Any(IFunctionBusFunctionalEndPointFilter  filter);
	}
}
