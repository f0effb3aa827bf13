// Stand-in for the host's factory of configured events (namespace JaldaNex).
namespace JaldaNex
{
    public interface IConfiguredEventFactory
    {
        IAFDXConfiguredPacket CreateAFDXConfiguredPacket();

        IConfiguredEvent CreateIPConfiguredPacket(BusType busType);

        JaldaNex.Wlan.IConfiguredGeoCoordinate CreateConfiguredGeoCoordinate(JaldaNex.Wlan.IGeoNetworkingAddress address);

        /// <summary>
        /// Creates the configured object of a symbol (a configured value object for signals and variables); null where
        /// the symbol is unknown.
        /// </summary>
        IConfiguredEvent Create(SymbolSelectionItem symbolicData);
    }
}
