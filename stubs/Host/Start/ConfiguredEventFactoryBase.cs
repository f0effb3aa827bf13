// The host stand-in's default configured-event factory: every member makes nothing (null); the parts' host
// stand-ins derive from it and override the events their bus has.
using JaldaNex;

namespace HostStart
{
    /// <summary>
    /// Makes no configured events; each part's factory overrides the ones its host makes.
    /// </summary>
    public class ConfiguredEventFactoryBase : IConfiguredEventFactory
    {
        public virtual IAFDXConfiguredPacket CreateAFDXConfiguredPacket() { return null; }
        public virtual IConfiguredEvent CreateIPConfiguredPacket(BusType busType) { return null; }
        public virtual JaldaNex.Wlan.IConfiguredGeoCoordinate CreateConfiguredGeoCoordinate(JaldaNex.Wlan.IGeoNetworkingAddress address) { return null; }
        public virtual IConfiguredEvent CreateCANConfiguredFrame(string name, string sendNode, string databaseName, string networkName) { return null; }
        public virtual IConfiguredEvent CreateCANConfiguredFrame(uint id, uint channel) { return null; }
        public virtual IConfiguredEvent CreateCANConfiguredIDRange(uint id1, uint id2, uint channel) { return null; }
        public virtual IConfiguredEvent CreateCANConfiguredECU(string name, uint channel, string databaseName, string networkName) { return null; }
        public virtual IConfiguredEvent CreateConfiguredEventType(int eventType, uint eventMask) { return null; }
        public virtual IConfiguredSysVar CreateConfiguredSysVar(SymbolSelectionItem item) { return null; }
        public virtual IConfiguredEnvVar CreateConfiguredEnvVar(SymbolSelectionItem item) { return null; }
        public virtual IConfiguredDBSignal CreateConfiguredDBSignal(SymbolSelectionItem item) { return null; }
        public virtual IConfiguredCANFrame CreateConfiguredCANFrame(SymbolSelectionItem item) { return null; }
        public virtual IConfiguredCANECU CreateConfiguredCANECU(SymbolSelectionItem item) { return null; }
        public virtual IConfiguredCANIDRange CreateConfiguredCANIDRange(uint id1, uint id2, uint channel) { return null; }
        public virtual IConfiguredEventType CreateConfiguredEventType(BusType busType, uint channel) { return null; }
        public virtual IConfiguredEvent Create(SymbolSelectionItem symbolicData) { return null; }
        public virtual IConfiguredEvent CreateFlexRayConfiguredFrame(int slotId, int baseCycle, int cycleRepetition, int channelMask, string databaseName, string networkName) { return null; }
        public virtual IConfiguredEvent CreateFlexRayConfiguredFrame(int slotId, int baseCycle, int cycleRepetition, int channelMask, uint channel) { return null; }
        public virtual IConfiguredEvent CreateFlexRayConfiguredSlotRange(int slotId1, int slotId2, int baseCycle, int cycleRepetition, int channelMask, uint channel) { return null; }
        public virtual IConfiguredEvent CreateFlexRayConfiguredPDU(int pduId, string databaseName, string networkName) { return null; }
        public virtual IConfiguredEvent CreateFlexRayConfiguredECU(string ecuName, string databaseName, string networkName) { return null; }
        public virtual IConfiguredEvent CreateFlexRayConfiguredStartCycle() { return null; }
        public virtual IConfiguredEvent CreateFlexRayConfiguredStatus() { return null; }
        public virtual IConfiguredEvent CreateFlexRayConfiguredError() { return null; }
        public virtual IConfiguredEvent CreateFlexRayConfiguredFrameError() { return null; }
        public virtual IConfiguredEvent CreateJ1587ConfiguredParameter(string fullName, uint channel) { return null; }
        public virtual IConfiguredEvent CreateJ1587ConfiguredParameter(uint id, uint parameterType, uint channel) { return null; }
        public virtual IConfiguredEvent CreateJ1587ConfiguredParameterRange(uint id1, uint id2, uint parameterType, uint channel) { return null; }
        public virtual IConfiguredEvent CreateJ1708ConfiguredNode(string fullName, uint channel) { return null; }
        public virtual IConfiguredEvent CreateJ1708ConfiguredNode(uint address, uint channel) { return null; }
    }
}
