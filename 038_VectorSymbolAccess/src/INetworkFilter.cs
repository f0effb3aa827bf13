/*
 * Network filter contract settable by a 16-bit channel plus protocol and format criteria.
 */
namespace Vector.SymbolAccess
{
	public interface INetworkFilter : ISymbolFilter
	{
		ushort  Channel { get; set;}
		// Criteria for J1939 networks.
		VProtocolFilter  J1939ProtocolFilter { get; set;}
		VFormatFilter  PDUStreamingFormatFilter { get; set;}
	}
}
