// Host stand-in: the factory of configured events (measurement objects). It binds the system variables and the
// signals of the configuration's databases, and makes the CAN frames, ECUs, ID ranges and networks the user names.
using JaldaNex;

namespace HostStart.StateMonitor021
{
    /// <summary>
    /// Creates configured events for symbols.
    /// </summary>
    public class HostConfiguredEventFactory : IConfiguredEventFactory
    {
        public IConfiguredSysVar CreateConfiguredSysVar(SymbolSelectionItem item)
        {
            Lin.HostApplication application = Lin.HostApplication.Current;
            ZenraRo.SystemVariables.ISystemVariable sysVar = application == null ? null : application.SystemVariables.GetSystemVariable(item.FullName ?? item.Name);
            return sysVar == null ? null : new HostConfiguredSysVar(sysVar, item);
        }

        public IConfiguredEnvVar CreateConfiguredEnvVar(SymbolSelectionItem item)
        {
            return null;
        }

        public IConfiguredDBSignal CreateConfiguredDBSignal(SymbolSelectionItem item)
        {
            HostConfiguredDBSignal signal = new HostConfiguredDBSignal(item);
            return signal.DBSignal == null ? null : signal;
        }

        public IConfiguredCANFrame CreateConfiguredCANFrame(SymbolSelectionItem item)
        {
            return new CanFilter008.CanConfiguredFrame { Name = item.MessageName ?? item.Name, SendNode = item.NodeName ?? "", DatabaseName = item.DatabaseName ?? "", NetworkName = item.NetworkName ?? "", ChannelNumber = 1 };
        }

        public IConfiguredCANECU CreateConfiguredCANECU(SymbolSelectionItem item)
        {
            return new CanFilter008.CanConfiguredECU { Name = item.NodeName ?? item.Name, DatabaseName = item.DatabaseName ?? "", NetworkName = item.NetworkName ?? "", ChannelNumber = 1 };
        }

        public IConfiguredCANIDRange CreateConfiguredCANIDRange(uint id1, uint id2, uint channel)
        {
            CanFilter008.CanConfiguredIDRange range = new CanFilter008.CanConfiguredIDRange { ChannelNumber = channel };
            range.SetIDRange(id1, id2);
            return range;
        }

        public IConfiguredEventType CreateConfiguredEventType(BusType busType, uint channel)
        {
            return new CanFilter008.CanConfiguredEventType { ChannelNumber = channel, Name = busType + " " + channel };
        }

        public IAFDXConfiguredPacket CreateAFDXConfiguredPacket()
        {
            return null;
        }

        public IConfiguredEvent CreateIPConfiguredPacket(BusType busType)
        {
            return null;
        }

        public JaldaNex.Wlan.IConfiguredGeoCoordinate CreateConfiguredGeoCoordinate(JaldaNex.Wlan.IGeoNetworkingAddress address)
        {
            return null;
        }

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

        public IConfiguredEvent Create(SymbolSelectionItem symbolicData)
        {
            return null;
        }

        public IConfiguredEvent CreateFlexRayConfiguredECU(string ecuName, string databaseName, string networkName) { return null; }
        public IConfiguredEvent CreateFlexRayConfiguredError() { return null; }
        public IConfiguredEvent CreateFlexRayConfiguredFrame(int slotId, int baseCycle, int cycleRepetition, int channelMask, string databaseName, string networkName) { return null; }
        public IConfiguredEvent CreateFlexRayConfiguredFrame(int slotId, int baseCycle, int cycleRepetition, int channelMask, uint channel) { return null; }
        public IConfiguredEvent CreateFlexRayConfiguredFrameError() { return null; }
        public IConfiguredEvent CreateFlexRayConfiguredPDU(int pduId, string databaseName, string networkName) { return null; }
        public IConfiguredEvent CreateFlexRayConfiguredSlotRange(int slotId1, int slotId2, int baseCycle, int cycleRepetition, int channelMask, uint channel) { return null; }
        public IConfiguredEvent CreateFlexRayConfiguredStartCycle() { return null; }
        public IConfiguredEvent CreateFlexRayConfiguredStatus() { return null; }
        public IConfiguredEvent CreateJ1587ConfiguredParameter(string fullName, uint channel) { return null; }
        public IConfiguredEvent CreateJ1587ConfiguredParameter(uint id, uint parameterType, uint channel) { return null; }
        public IConfiguredEvent CreateJ1587ConfiguredParameterRange(uint id1, uint id2, uint parameterType, uint channel) { return null; }
        public IConfiguredEvent CreateJ1708ConfiguredNode(string fullName, uint channel) { return null; }
        public IConfiguredEvent CreateJ1708ConfiguredNode(uint address, uint channel) { return null; }
    }
}
