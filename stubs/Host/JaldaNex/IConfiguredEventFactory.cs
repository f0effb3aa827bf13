// Stand-in for the host's factory of configured events (namespace JaldaNex).
namespace JaldaNex
{
    public interface IConfiguredEventFactory
    {
        IAFDXConfiguredPacket CreateAFDXConfiguredPacket();

        IConfiguredEvent CreateIPConfiguredPacket(BusType busType);

        JaldaNex.Wlan.IConfiguredGeoCoordinate CreateConfiguredGeoCoordinate(JaldaNex.Wlan.IGeoNetworkingAddress address);

        /// <summary>
        /// Creates the configured object (signal, variable, frame, ...) of a symbol, null when the symbol is unknown.
        /// </summary>
        IConfiguredEvent Create(SymbolSelectionItem symbolicData);
    }
}
