// Host stand-in for part 009: the factory of configured events; FlexRay frames, PDUs and ECUs named by the block are
// looked up in the FlexRay database of the configuration.
using System;
using JaldaNex;
using JaldaNex.Database;
using Vector.COMdbLib;

namespace HostStart.FlexRay009
{
    public class FlexRayConfiguredEventFactory009 : ConfiguredEventFactoryBase
    {
        private readonly IDatabase mDatabase;

        public FlexRayConfiguredEventFactory009(IDatabase database)
        {
            mDatabase = database;
        }

        public override IConfiguredEvent CreateFlexRayConfiguredFrame(int slotId, int baseCycle, int cycleRepetition, int channelMask, string databaseName, string networkName)
        {
            FlexRayConfiguredFrame009 frame = (FlexRayConfiguredFrame009)CreateFlexRayConfiguredFrame(slotId, baseCycle, cycleRepetition, channelMask, 1u);
            frame.DatabaseName = databaseName;
            frame.NetworkName = networkName;
            FlexRayClusterData cluster = FlexRayDatabase.Find(mDatabase, databaseName);
            IFlexRayFrame dbFrame = cluster == null ? null : cluster.FlexRayFrames.GetFlexRayFrameByTiming(slotId, baseCycle, cycleRepetition, (FlexRayChannel)channelMask);
            if (dbFrame != null)
            {
                frame.Name = dbFrame.Name;
                frame.ServiceType = (int)dbFrame.ServiceType;
                frame.HasDBConnection = true;
            }
            return frame;
        }

        public override IConfiguredEvent CreateFlexRayConfiguredFrame(int slotId, int baseCycle, int cycleRepetition, int channelMask, uint channel)
        {
            FlexRayConfiguredFrame009 frame = new FlexRayConfiguredFrame009("Frame");
            frame.SlotID = slotId;
            frame.BaseCycle = baseCycle;
            frame.CycleRepetition = cycleRepetition;
            frame.ChannelMask = channelMask;
            frame.ChannelNumber = (int)channel;
            frame.ID = (slotId | (baseCycle << 16) | (channelMask << 22) | (cycleRepetition << 24));
            frame.Slots.Add(slotId);
            return frame;
        }

        public override IConfiguredEvent CreateFlexRayConfiguredSlotRange(int slotId1, int slotId2, int baseCycle, int cycleRepetition, int channelMask, uint channel)
        {
            FlexRayConfiguredSlotRange009 range = new FlexRayConfiguredSlotRange009();
            range.SlotID1 = slotId1;
            range.SlotID2 = slotId2;
            range.BaseCycle = baseCycle;
            range.CycleRepetition = cycleRepetition;
            range.ChannelMask = channelMask;
            range.ChannelNumber = (int)channel;
            return range;
        }

        public override IConfiguredEvent CreateFlexRayConfiguredPDU(int pduId, string databaseName, string networkName)
        {
            FlexRayConfiguredPDU009 pdu = new FlexRayConfiguredPDU009("PDU");
            pdu.ID = pduId;
            pdu.DatabaseName = databaseName;
            pdu.NetworkName = networkName;
            FlexRayClusterData cluster = FlexRayDatabase.Find(mDatabase, databaseName);
            FlexRayDataItem dbPdu = cluster == null ? null : cluster.PDUs.Find(p => p.ID == (uint)pduId);
            if (dbPdu != null)
            {
                pdu.Name = dbPdu.Name;
                pdu.ChannelMask = (int)dbPdu.ChannelMask;
                pdu.HasDBConnection = true;
            }
            return pdu;
        }

        public override IConfiguredEvent CreateFlexRayConfiguredECU(string ecuName, string databaseName, string networkName)
        {
            FlexRayConfiguredPDU009 ecu = new FlexRayConfiguredPDU009("ECU");
            ecu.Name = ecuName;
            ecu.DatabaseName = databaseName;
            ecu.NetworkName = networkName;
            FlexRayClusterData cluster = FlexRayDatabase.Find(mDatabase, databaseName);
            ecu.HasDBConnection = cluster != null && cluster.Nodes.Exists(n => n.Name == ecuName);
            return ecu;
        }

        public override IConfiguredEvent CreateFlexRayConfiguredStartCycle()
        {
            return new FlexRayConfiguredEvent009("StartCycle");
        }

        public override IConfiguredEvent CreateFlexRayConfiguredStatus()
        {
            return new FlexRayConfiguredEvent009("Status");
        }

        public override IConfiguredEvent CreateFlexRayConfiguredError()
        {
            return new FlexRayConfiguredEvent009("Error");
        }

        public override IConfiguredEvent CreateFlexRayConfiguredFrameError()
        {
            return new FlexRayConfiguredEvent009("FrameError");
        }
    }
}
