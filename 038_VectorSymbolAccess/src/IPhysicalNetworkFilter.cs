/*
 * Filter settable by bus type and a 16-bit physical channel number.
 */
namespace Vector.SymbolAccess
{
	public interface IPhysicalNetworkFilter : ISymbolFilter
	{
		VBusType  BusType { get; set;}
		short  ChannelNumber { get; set;}
	}
}
