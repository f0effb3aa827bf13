/*
 * Signal item that links a signal to its frame or PDU and to its nodes. It exposes bus and data
 * type, direction, start bit, tooltips, value table access, CAT parameter IDs, multiplexing and
 * array details.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	public interface ISignalItem : ISymbolItem
	{
		IFrameOrPDUItem  FrameOrPDU { get; }
		VBusType  BusType { get; }
		VSignalDataType  DataType { get; }
		VTransmitDir  TransmitDir { get; }
		/// <summary>
		/// Start bit has two overloads: this one takes a one-byte marshaled flag for Intel format,
		/// and the one below takes no argument.
		/// </summary>
		uint  GetStartBit([MarshalAs(UnmanagedType.U1)]bool intelFormat);
		uint  GetStartBit();
		/// <summary>
		/// The first tooltip line takes network and transmitting node names as inputs, while the
		/// second line takes none.
		/// </summary>
		string  GetTooltipLine1(string network, string txNode);
		string  GetTooltipLine2();
		IValueTableAccess  ValueTableAccess { get; }
		bool  IsCATParameter { [return: MarshalAs(UnmanagedType.U1)] get; }
		uint  CATParameterId { get; }
		uint  DisplayCATParameterId { get; }
		string  LongName { get; }
		bool  IsMotorola { [return: MarshalAs(UnmanagedType.U1)] get; }
		string  NetworkName { get; }
		bool  IsMultiplexed { [return: MarshalAs(UnmanagedType.U1)] get; }
		bool  IsMultiplexor { [return: MarshalAs(UnmanagedType.U1)] get; }
		/// <summary>
		/// The multiplexor is itself a signal item, and its value ranges carry unsigned lower and
		/// upper bounds.
		/// </summary>
		ISignalItem  Multiplexor { get; }
		IList<IMultiplexorValueRange>  MultiplexorValueRanges { get; }
		uint  ArrayLength { get; }
		int  ArrayIndex { get; }
		/// <summary>
		/// Transmitting nodes are offered both as a single node and as a list, and the text forms
		/// of both node lists follow.
		/// </summary>
		INodeItem  TxNode { get; }
		IList<INodeItem>  TxNodes { get; }
		IList<INodeItem>  RxNodes { get; }
		string  TxNodesText { get; }
		string  RxNodesText { get; }
	}
}
