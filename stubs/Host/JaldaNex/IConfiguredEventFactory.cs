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
        IConfiguredEvent CreateFlexRayConfiguredFrame(int slotId, int baseCycle, int cycleRepetition, int channelMask, string databaseName, string networkName);

        IConfiguredEvent CreateFlexRayConfiguredFrame(int slotId, int baseCycle, int cycleRepetition, int channelMask, uint channel);

        IConfiguredEvent CreateFlexRayConfiguredSlotRange(int slotId1, int slotId2, int baseCycle, int cycleRepetition, int channelMask, uint channel);

        IConfiguredEvent CreateFlexRayConfiguredPDU(int pduId, string databaseName, string networkName);

        IConfiguredEvent CreateFlexRayConfiguredECU(string ecuName, string databaseName, string networkName);

        IConfiguredEvent CreateFlexRayConfiguredStartCycle();

        IConfiguredEvent CreateFlexRayConfiguredStatus();

        IConfiguredEvent CreateFlexRayConfiguredError();

        IConfiguredEvent CreateFlexRayConfiguredFrameError();

        IConfiguredEvent CreateJ1587ConfiguredParameter(string fullName, uint channel);

        IConfiguredEvent CreateJ1587ConfiguredParameter(uint id, uint parameterType, uint channel);

        IConfiguredEvent CreateJ1587ConfiguredParameterRange(uint id1, uint id2, uint parameterType, uint channel);

        IConfiguredEvent CreateJ1708ConfiguredNode(string fullName, uint channel);

        IConfiguredEvent CreateJ1708ConfiguredNode(uint address, uint channel);
    }
}
