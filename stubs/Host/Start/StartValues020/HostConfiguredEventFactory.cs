// Host stand-in for part 020: creates the configured signals and system variables of symbols.
using JaldaNex;
using JaldaNex.Wlan;

namespace HostStart.StartValues020
{
    public class HostConfiguredEventFactory : IConfiguredEventFactory
    {

        /// <summary>
        /// A configured signal or system variable for the symbol (bound when found), null for other kinds.
        /// </summary>
        public IConfiguredEvent Create(SymbolSelectionItem symbolicData)
        {
            if (symbolicData == null)
            {
                return null;
            }
            switch (symbolicData.ItemType)
            {
                case SymbolItemType.Signal:
                    return new HostConfiguredDBSignal(symbolicData);
                case SymbolItemType.SysVar:
                    return new HostConfiguredSysVar(symbolicData);
                default:
                    return null;
            }
        }

        public IAFDXConfiguredPacket CreateAFDXConfiguredPacket()
        {
            return null;
        }

        public IConfiguredEvent CreateIPConfiguredPacket(BusType busType)
        {
            return null;
        }

        public IConfiguredGeoCoordinate CreateConfiguredGeoCoordinate(IGeoNetworkingAddress address)
        {
            return null;
        }

        // No frames, ranges, nodes or FlexRay events for the start values window.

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

        public IConfiguredCANECU CreateConfiguredCANECU(SymbolSelectionItem item) { return null; }
        public IConfiguredCANFrame CreateConfiguredCANFrame(SymbolSelectionItem item) { return null; }
        public IConfiguredCANIDRange CreateConfiguredCANIDRange(uint id1, uint id2, uint channel) { return null; }
        public IConfiguredDBSignal CreateConfiguredDBSignal(SymbolSelectionItem item) { return null; }
        public IConfiguredEnvVar CreateConfiguredEnvVar(SymbolSelectionItem item) { return null; }
        public IConfiguredEventType CreateConfiguredEventType(BusType busType, uint channel) { return null; }
        public IConfiguredSysVar CreateConfiguredSysVar(SymbolSelectionItem item) { return null; }
    }
}
