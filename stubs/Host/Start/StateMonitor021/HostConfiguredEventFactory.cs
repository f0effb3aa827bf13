// Host stand-in: the factory of configured events (measurement objects). It binds the system variables and the
// signals of the configuration's databases, and makes the CAN frames, ECUs, ID ranges and networks the user names.
using JaldaNex;

namespace HostStart.StateMonitor021
{
    /// <summary>
    /// Creates configured events for symbols.
    /// </summary>
    public class HostConfiguredEventFactory : ConfiguredEventFactoryBase
    {
        public override IConfiguredSysVar CreateConfiguredSysVar(SymbolSelectionItem item)
        {
            Lin.HostApplication application = Lin.HostApplication.Current;
            ZenraRo.SystemVariables.ISystemVariable sysVar = application == null ? null : application.SystemVariables.GetSystemVariable(item.FullName ?? item.Name);
            return sysVar == null ? null : new HostConfiguredSysVar(sysVar, item);
        }

        public override IConfiguredDBSignal CreateConfiguredDBSignal(SymbolSelectionItem item)
        {
            HostConfiguredDBSignal signal = new HostConfiguredDBSignal(item);
            return signal.DBSignal == null ? null : signal;
        }

        public override IConfiguredCANFrame CreateConfiguredCANFrame(SymbolSelectionItem item)
        {
            return new CanFilter008.CanConfiguredFrame { Name = item.MessageName ?? item.Name, SendNode = item.NodeName ?? "", DatabaseName = item.DatabaseName ?? "", NetworkName = item.NetworkName ?? "", ChannelNumber = 1 };
        }

        public override IConfiguredCANECU CreateConfiguredCANECU(SymbolSelectionItem item)
        {
            return new CanFilter008.CanConfiguredECU { Name = item.NodeName ?? item.Name, DatabaseName = item.DatabaseName ?? "", NetworkName = item.NetworkName ?? "", ChannelNumber = 1 };
        }

        public override IConfiguredCANIDRange CreateConfiguredCANIDRange(uint id1, uint id2, uint channel)
        {
            CanFilter008.CanConfiguredIDRange range = new CanFilter008.CanConfiguredIDRange { ChannelNumber = channel };
            range.SetIDRange(id1, id2);
            return range;
        }

        public override IConfiguredEventType CreateConfiguredEventType(BusType busType, uint channel)
        {
            return new CanFilter008.CanConfiguredEventType { ChannelNumber = channel, Name = busType + " " + channel };
        }
    }
}
