// Host stand-in: the configured events the host makes for symbols: system variables and database signals as the
// other windows' factory makes them, and frames (message symbols).
using JaldaNex;

namespace HostStart.VisualSequencer022
{
    public class SequencerEventFactory : StateMonitor021.HostConfiguredEventFactory
    {
        public override IConfiguredEvent Create(SymbolSelectionItem symbolicData)
        {
            switch (symbolicData.ItemType)
            {
                case SymbolItemType.Message:
                    return new ConfiguredFrame(symbolicData);
                case SymbolItemType.Signal:
                    return CreateConfiguredDBSignal(symbolicData);
                case SymbolItemType.SysVar:
                    return CreateConfiguredSysVar(symbolicData);
                default:
                    return null;
            }
        }
    }
}
