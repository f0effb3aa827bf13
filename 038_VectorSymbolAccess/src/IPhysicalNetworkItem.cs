/*
 * Physical network item exposing its bus type, channel number and two tooltip text lines.
 */
namespace Vector.SymbolAccess
{
	public interface IPhysicalNetworkItem : ISymbolItem
	{
		VBusType  BusType { get; }
		short  ChannelNumber { get; }
		string  GetTooltipLine1();
		string  GetTooltipLine2();
	}
}
