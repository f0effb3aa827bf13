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
    }
}
