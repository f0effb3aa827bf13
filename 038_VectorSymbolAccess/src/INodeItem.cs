using System;
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	/// <summary>
	/// Node symbol defined on a bus.
	/// </summary>
	public interface INodeItem : ISymbolItem
	{
		// Type of the bus for which the node was defined.
		VBusType  BusType { get; }
		// Line 1 of the tooltip text.
		string  GetTooltipLine1();
		// Line 2 of the tooltip text.
		string  GetTooltipLine2();
		/// <summary>
		/// Marshalled as a one-byte boolean across the interop boundary.
		/// </summary>
		bool  IsIndependentHelperNode { [return: MarshalAs(UnmanagedType.U1)] get; }
		bool  ContainsSomeIpApplicationEndPoints { [return: MarshalAs(UnmanagedType.U1)] get; }
		string  LongName { get; }
		uint  ChannelMask { get; }
		string  NetworkName { get; }
	}
}
