// Host stand-in for part 008: makes the CAN configured events (frames, ID ranges, ECUs, bus event types).
using JaldaNex;

namespace HostStart.CanFilter008
{
    public class CanConfiguredEventFactory : IConfiguredEventFactory
    {
        public IAFDXConfiguredPacket CreateAFDXConfiguredPacket()
        {
            return null;
        }

        public IConfiguredEvent CreateIPConfiguredPacket(BusType busType)
        {
            return null;
        }

        public IConfiguredEvent CreateCANConfiguredFrame(string name, string sendNode, string databaseName, string networkName)
        {
            return new CanConfiguredFrame { Name = name, SendNode = sendNode, DatabaseName = databaseName, NetworkName = networkName, ChannelNumber = 1 };
        }

        public IConfiguredEvent CreateCANConfiguredFrame(uint id, uint channel)
        {
            return new CanConfiguredFrame { ID = id, ChannelNumber = channel, Name = "" };
        }

        public IConfiguredEvent CreateCANConfiguredIDRange(uint id1, uint id2, uint channel)
        {
            CanConfiguredIDRange range = new CanConfiguredIDRange { ChannelNumber = channel };
            range.SetIDRange(id1, id2);
            return range;
        }

        public IConfiguredEvent CreateCANConfiguredECU(string name, uint channel, string databaseName, string networkName)
        {
            return new CanConfiguredECU { Name = name, ChannelNumber = channel, DatabaseName = databaseName, NetworkName = networkName };
        }

        public IConfiguredEvent CreateConfiguredEventType(int eventType, uint eventMask)
        {
            return new CanConfiguredEventType { EventType = eventType, EventMask = eventMask };
        }

        public JaldaNex.Wlan.IConfiguredGeoCoordinate CreateConfiguredGeoCoordinate(JaldaNex.Wlan.IGeoNetworkingAddress address)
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

        // The FlexRay configured events are made by part 009's stand-in factory; the CAN host has none.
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
