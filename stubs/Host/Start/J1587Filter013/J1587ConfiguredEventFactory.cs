// Host stand-in for part 013: creates the configured J1587 parameters, parameter ranges and J1708 nodes the filters
// describe, looking database symbols up in the application's databases.
using JaldaNex;
using Vector.COMdbLib;

namespace HostStart.J1587Filter013
{
    public class J1587ConfiguredEventFactory : IConfiguredEventFactory
    {
        private readonly J1587Application mApplication;

        public J1587ConfiguredEventFactory(J1587Application application)
        {
            mApplication = application;
        }

        public IConfiguredEvent CreateJ1587ConfiguredParameter(string fullName, uint channel)
        {
            string databaseName;
            DbcFrame frame = mApplication.GetMessage(fullName, out databaseName);
            J1587ConfiguredParameter parameter = new J1587ConfiguredParameter { Channel = (int)channel, DatabaseName = databaseName };
            if (frame != null)
            {
                parameter.Name = frame.Name;
                parameter.Parameter = (int)frame.ID;
            }
            return parameter;
        }

        public IConfiguredEvent CreateJ1587ConfiguredParameter(uint id, uint parameterType, uint channel)
        {
            return new J1587ConfiguredParameter { Parameter = (int)id, ParameterType = (int)parameterType, Channel = (int)channel };
        }

        public IConfiguredEvent CreateJ1587ConfiguredParameterRange(uint id1, uint id2, uint parameterType, uint channel)
        {
            J1587ConfiguredParameterRange range = new J1587ConfiguredParameterRange { ParameterType = (int)parameterType, Channel = (int)channel };
            range.SetParameters((int)id1, (int)id2);
            return range;
        }

        public IConfiguredEvent CreateJ1708ConfiguredNode(string fullName, uint channel)
        {
            string[] parts = fullName.Split(new[] { "::" }, System.StringSplitOptions.None);
            J1708ConfiguredNode node = new J1708ConfiguredNode { Channel = (int)channel };
            node.DatabaseName = parts.Length == 2 ? parts[0] : "";
            node.Name = parts[parts.Length - 1];
            node.Disp = fullName == "*" ? "*" : node.Name;
            return node;
        }

        public IConfiguredEvent CreateJ1708ConfiguredNode(uint address, uint channel)
        {
            return new J1708ConfiguredNode { Addr = (int)address, Channel = (int)channel };
        }

        // The other buses' configured events are made by their parts' stand-in factories.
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

        /// <summary>
        /// No configured objects of symbols here.
        /// </summary>
        public IConfiguredEvent Create(SymbolSelectionItem symbolicData)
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

        public IConfiguredCANECU CreateConfiguredCANECU(SymbolSelectionItem item) { return null; }
        public IConfiguredCANFrame CreateConfiguredCANFrame(SymbolSelectionItem item) { return null; }
        public IConfiguredCANIDRange CreateConfiguredCANIDRange(uint id1, uint id2, uint channel) { return null; }
        public IConfiguredDBSignal CreateConfiguredDBSignal(SymbolSelectionItem item) { return null; }
        public IConfiguredEnvVar CreateConfiguredEnvVar(SymbolSelectionItem item) { return null; }
        public IConfiguredEventType CreateConfiguredEventType(BusType busType, uint channel) { return null; }
        public IConfiguredSysVar CreateConfiguredSysVar(SymbolSelectionItem item) { return null; }
    }
}
