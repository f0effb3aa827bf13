// Host stand-in for part 015: the host's configured event factory; a system variable symbol gets a configured
// system variable over the application's variables, any other symbol none.
using System;
using System.Linq;
using JaldaNex;
using ZenraRo.SystemVariables;

namespace HostStart.Mapping015
{
    public class MappingEventFactory015 : IConfiguredEventFactory
    {
        private readonly MappingApplication015 mApplication;

        public MappingEventFactory015(MappingApplication015 application)
        {
            mApplication = application;
        }

        public IConfiguredEvent Create(SymbolSelectionItem symbolicData)
        {
            if (symbolicData == null || symbolicData.ItemType != SymbolItemType.SysVar)
            {
                return null;
            }
            ISystemVariable variable = mApplication.SystemVariables.Variables.FirstOrDefault(v => v.FullName == symbolicData.FullName)
                ?? mApplication.SystemVariables.Variables.FirstOrDefault(v => v.FullName.EndsWith("::" + symbolicData.Name) || v.FullName == symbolicData.Name);
            return variable == null ? null : new ConfiguredSysVar015(symbolicData, variable);
        }

        public IAFDXConfiguredPacket CreateAFDXConfiguredPacket() { return null; }

        public IConfiguredEvent CreateIPConfiguredPacket(BusType busType) { return null; }

        public JaldaNex.Wlan.IConfiguredGeoCoordinate CreateConfiguredGeoCoordinate(JaldaNex.Wlan.IGeoNetworkingAddress address) { return null; }

        public IConfiguredEvent CreateCANConfiguredFrame(string name, string sendNode, string databaseName, string networkName) { return null; }

        public IConfiguredEvent CreateCANConfiguredFrame(uint id, uint channel) { return null; }

        public IConfiguredEvent CreateCANConfiguredIDRange(uint id1, uint id2, uint channel) { return null; }

        public IConfiguredEvent CreateCANConfiguredECU(string name, uint channel, string databaseName, string networkName) { return null; }

        public IConfiguredEvent CreateConfiguredEventType(int eventType, uint eventMask) { return null; }

        public IConfiguredEvent CreateFlexRayConfiguredFrame(int slotId, int baseCycle, int cycleRepetition, int channelMask, string databaseName, string networkName) { return null; }

        public IConfiguredEvent CreateFlexRayConfiguredFrame(int slotId, int baseCycle, int cycleRepetition, int channelMask, uint channel) { return null; }

        public IConfiguredEvent CreateFlexRayConfiguredSlotRange(int slotId1, int slotId2, int baseCycle, int cycleRepetition, int channelMask, uint channel) { return null; }

        public IConfiguredEvent CreateFlexRayConfiguredPDU(int pduId, string databaseName, string networkName) { return null; }

        public IConfiguredEvent CreateFlexRayConfiguredECU(string ecuName, string databaseName, string networkName) { return null; }

        public IConfiguredEvent CreateFlexRayConfiguredStartCycle() { return null; }

        public IConfiguredEvent CreateFlexRayConfiguredStatus() { return null; }

        public IConfiguredEvent CreateFlexRayConfiguredError() { return null; }

        public IConfiguredEvent CreateFlexRayConfiguredFrameError() { return null; }

        public IConfiguredEvent CreateJ1587ConfiguredParameter(string name, uint channel) { return null; }

        public IConfiguredEvent CreateJ1587ConfiguredParameter(uint pgn, uint sourceAddress, uint channel) { return null; }

        public IConfiguredEvent CreateJ1587ConfiguredParameterRange(uint pgn1, uint pgn2, uint sourceAddress, uint channel) { return null; }

        public IConfiguredEvent CreateJ1708ConfiguredNode(string name, uint channel) { return null; }

        public IConfiguredEvent CreateJ1708ConfiguredNode(uint address, uint channel) { return null; }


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
    }
}
