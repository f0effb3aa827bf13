/*
 * PDU item that extends the frame-or-PDU contract with a list of frames and a secured flag.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	public interface IPDUItem : IFrameOrPDUItem
	{
		IList<IFrameItem>  Frames { get; }
		bool  IsSecuredIPDU { [return: MarshalAs(UnmanagedType.U1)] get; }
	}
}
