// Stand-in for the host's factory of configured events (namespace JaldaNex).
namespace JaldaNex
{
    public interface IConfiguredEventFactory
    {
        IAFDXConfiguredPacket CreateAFDXConfiguredPacket();

        IConfiguredEvent CreateIPConfiguredPacket(BusType busType);

        JaldaNex.Wlan.IConfiguredGeoCoordinate CreateConfiguredGeoCoordinate(JaldaNex.Wlan.IGeoNetworkingAddress address);
        IConfiguredEvent CreateCANConfiguredFrame(string name, string sendNode, string databaseName, string networkName);

        IConfiguredEvent CreateCANConfiguredFrame(uint id, uint channel);

        IConfiguredEvent CreateCANConfiguredIDRange(uint id1, uint id2, uint channel);

        IConfiguredEvent CreateCANConfiguredECU(string name, uint channel, string databaseName, string networkName);

        IConfiguredEvent CreateConfiguredEventType(int eventType, uint eventMask);

        IConfiguredSysVar CreateConfiguredSysVar(SymbolSelectionItem item);

        IConfiguredEnvVar CreateConfiguredEnvVar(SymbolSelectionItem item);

        IConfiguredDBSignal CreateConfiguredDBSignal(SymbolSelectionItem item);

        IConfiguredCANFrame CreateConfiguredCANFrame(SymbolSelectionItem item);

        IConfiguredCANECU CreateConfiguredCANECU(SymbolSelectionItem item);

        IConfiguredCANIDRange CreateConfiguredCANIDRange(uint id1, uint id2, uint channel);

        IConfiguredEventType CreateConfiguredEventType(BusType busType, uint channel);

        /// <summary>
        /// Creates the configured object (signal, variable, frame, ...) of a symbol, null when the symbol is unknown.
        /// </summary>
        IConfiguredEvent Create(SymbolSelectionItem symbolicData);
    }
}
