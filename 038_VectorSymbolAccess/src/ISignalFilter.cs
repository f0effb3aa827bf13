/*
 * Signal filter settable by channel, transmit direction, signal type, data type, receiving node,
 * frame formats and LIN slave response mode, plus two flags.
 */
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	public interface ISignalFilter : ISymbolFilter
	{
		ushort  Channel { get; set;}
		VTransmitDir  TransmitDir { get; set;}
		VSymbolType  SignalType { get; set;}
		VSignalDataType  DataType { get; set;}
		/// <summary>
		/// Takes a node item, so a caller filters by receiver through the node contract and not by
		/// a name string.
		/// </summary>
		INodeItem  RxNode { get; set;}
		/// <summary>
		/// This flag and the one below are each marshaled as a single byte in both directions.
		/// </summary>
		bool  ValueTableMode { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set;}
        VFrameFormats FrameFormats { get; set; }
		bool  ShowSymbolsWithoutTxNode { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set;}
		VLINSlaveResponseMode  LINSlaveResponseMode { get; set;}
	}
}
