// Host stand-in for part 006: creates the configured AFDX and IP packets that filter conditions describe.
using JaldaNex;

namespace HostStart.Afdx006
{
    public class AfdxConfiguredEventFactory : IConfiguredEventFactory
    {
        public IAFDXConfiguredPacket CreateAFDXConfiguredPacket()
        {
            return new AfdxConfiguredPacket();
        }

        public IConfiguredEvent CreateIPConfiguredPacket(BusType busType)
        {
            return new IPConfiguredPacket();
        }

        public JaldaNex.Wlan.IConfiguredGeoCoordinate CreateConfiguredGeoCoordinate(JaldaNex.Wlan.IGeoNetworkingAddress address)
        {
            return null;
        }

        // The CAN configured events are made by part 008's stand-in factory; the AFDX host has none.
        public IConfiguredEvent CreateCANConfiguredFrame(string name, string sendNode, string databaseName, string networkName)
        {
            return null;
        }

        public IConfiguredEvent CreateCANConfiguredFrame(uint id, uint channel)
        {
            return null;
        }

        public IConfiguredEvent CreateCANConfiguredIDRange(uint id1, uint id2, uint channel)
        {
            return null;
        }

        public IConfiguredEvent CreateCANConfiguredECU(string name, uint channel, string databaseName, string networkName)
        {
            return null;
        }

        public IConfiguredEvent CreateConfiguredEventType(int eventType, uint eventMask)
        {
            return null;
        }

        public IConfiguredSysVar CreateConfiguredSysVar(SymbolSelectionItem item)
        {
            return null;
        }

        public IConfiguredEnvVar CreateConfiguredEnvVar(SymbolSelectionItem item)
        {
            return null;
        }

        public IConfiguredDBSignal CreateConfiguredDBSignal(SymbolSelectionItem item)
        {
            return null;
        }

        public IConfiguredCANFrame CreateConfiguredCANFrame(SymbolSelectionItem item)
        {
            return null;
        }

        public IConfiguredCANECU CreateConfiguredCANECU(SymbolSelectionItem item)
        {
            return null;
        }

        public IConfiguredCANIDRange CreateConfiguredCANIDRange(uint id1, uint id2, uint channel)
        {
            return null;
        }

        public IConfiguredEventType CreateConfiguredEventType(BusType busType, uint channel)
        {
            return null;
        }

        /// <summary>
        /// No configured objects of symbols here.
        /// </summary>
        public IConfiguredEvent Create(SymbolSelectionItem symbolicData)
        {
            return null;
        }

        // The FlexRay configured events are made by part 009's stand-in factory; the AFDX host has none.
        public IConfiguredEvent CreateFlexRayConfiguredFrame(int slotId, int baseCycle, int cycleRepetition, int channelMask, string databaseName, string networkName)
        {
            return null;
        }

        public IConfiguredEvent CreateFlexRayConfiguredFrame(int slotId, int baseCycle, int cycleRepetition, int channelMask, uint channel)
        {
            return null;
        }

        public IConfiguredEvent CreateFlexRayConfiguredSlotRange(int slotId1, int slotId2, int baseCycle, int cycleRepetition, int channelMask, uint channel)
        {
            return null;
        }

        public IConfiguredEvent CreateFlexRayConfiguredPDU(int pduId, string databaseName, string networkName)
        {
            return null;
        }

        public IConfiguredEvent CreateFlexRayConfiguredECU(string ecuName, string databaseName, string networkName)
        {
            return null;
        }

        public IConfiguredEvent CreateFlexRayConfiguredStartCycle()
        {
            return null;
        }

        public IConfiguredEvent CreateFlexRayConfiguredStatus()
        {
            return null;
        }

        public IConfiguredEvent CreateFlexRayConfiguredError()
        {
            return null;
        }

        public IConfiguredEvent CreateFlexRayConfiguredFrameError()
        {
            return null;
        }

        // The J1587 configured events are made by part 013's stand-in factory.
        public IConfiguredEvent CreateJ1587ConfiguredParameter(string fullName, uint channel)
        {
            return null;
        }

        public IConfiguredEvent CreateJ1587ConfiguredParameter(uint id, uint parameterType, uint channel)
        {
            return null;
        }

        public IConfiguredEvent CreateJ1587ConfiguredParameterRange(uint id1, uint id2, uint parameterType, uint channel)
        {
            return null;
        }

        public IConfiguredEvent CreateJ1708ConfiguredNode(string fullName, uint channel)
        {
            return null;
        }

        public IConfiguredEvent CreateJ1708ConfiguredNode(uint address, uint channel)
        {
            return null;
        }
    }
}
