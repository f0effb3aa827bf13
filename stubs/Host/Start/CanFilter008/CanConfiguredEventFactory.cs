// Host stand-in for part 008: makes the CAN configured events (frames, ID ranges, ECUs, bus event types); a frame
// named by the block takes its identifier and channel from the database.
using System.Linq;
using JaldaNex;
using JaldaNex.Database;
using JaldaNex.DatabaseUtils;
using Vector.COMdbLib;

namespace HostStart.CanFilter008
{
    public class CanConfiguredEventFactory : ConfiguredEventFactoryBase
    {
        private readonly IDatabase mDatabase;

        public CanConfiguredEventFactory(IDatabase database)
        {
            mDatabase = database;
        }

        public override IConfiguredEvent CreateCANConfiguredFrame(string name, string sendNode, string databaseName, string networkName)
        {
            CanConfiguredFrame frame = new CanConfiguredFrame { Name = name, SendNode = sendNode, DatabaseName = databaseName, NetworkName = networkName, ChannelNumber = 1 };
            using (DBLibManager manager = new DBLibManager(mDatabase))
            {
                DbcBus bus = manager.GetNetwork(databaseName) as DbcBus;
                DbcFrame dbFrame = bus?.AllFrames.FirstOrDefault(f => f.Name == name);
                if (dbFrame != null)
                {
                    frame.ID = dbFrame.ID;
                    frame.ChannelNumber = bus.AppChannel;
                }
            }
            return frame;
        }

        public override IConfiguredEvent CreateCANConfiguredFrame(uint id, uint channel)
        {
            return new CanConfiguredFrame { ID = id, ChannelNumber = channel, Name = "" };
        }

        public override IConfiguredEvent CreateCANConfiguredIDRange(uint id1, uint id2, uint channel)
        {
            CanConfiguredIDRange range = new CanConfiguredIDRange { ChannelNumber = channel };
            range.SetIDRange(id1, id2);
            return range;
        }

        public override IConfiguredEvent CreateCANConfiguredECU(string name, uint channel, string databaseName, string networkName)
        {
            return new CanConfiguredECU { Name = name, ChannelNumber = channel, DatabaseName = databaseName, NetworkName = networkName };
        }

        public override IConfiguredEvent CreateConfiguredEventType(int eventType, uint eventMask)
        {
            return new CanConfiguredEventType { EventType = eventType, EventMask = eventMask };
        }
    }
}
