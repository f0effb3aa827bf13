/*
 * Network item exposing bus type, format version, protocol flags, aliases, two tooltip lines,
 * channel mask, naming and PDU capabilities.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	public interface INetworkItem : ISymbolItem
	{
		VBusType  BusType { get; }
		VFormatVersion  FormatVersion { get; }
		// For FLEXRAY networks: the number of static slots.
		int  NumberOfStaticSlots { get; }
		/// <summary>
		/// These protocol flags and the two below are marshaled as one-byte booleans for unmanaged
		/// interop.
		/// </summary>
		bool  IsGMLan { [return: MarshalAs(UnmanagedType.U1)] get; }
		bool  IsJ1939 { [return: MarshalAs(UnmanagedType.U1)] get; }
		bool  IsNMEA { [return: MarshalAs(UnmanagedType.U1)] get; }
		bool  IsCaterpillar { [return: MarshalAs(UnmanagedType.U1)] get; }
		IList<string>  AliasList { get; }
		/// <summary>
		/// Tooltip text is fetched as two separate lines through methods rather than properties.
		/// </summary>
		string  GetTooltipLine1();
		string  GetTooltipLine2();
		/// <summary>
		/// The channel mask is an unsigned 32-bit value.
		/// </summary>
		uint  ChannelMask { get; }
		bool  SupportsPDUModel { [return: MarshalAs(UnmanagedType.U1)] get; }
		string  LongName { get; }
		string  NetworkName { get; }
		bool  ContainsSecuredIPDUs { [return: MarshalAs(UnmanagedType.U1)] get; }
	}
}
