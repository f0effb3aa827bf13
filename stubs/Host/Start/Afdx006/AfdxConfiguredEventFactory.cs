// Host stand-in for part 006: creates the configured AFDX and IP packets that filter conditions describe.
using JaldaNex;

namespace HostStart.Afdx006
{
    public class AfdxConfiguredEventFactory : IConfiguredEventFactory
    {
        public IAFDXConfiguredPacket CreateAFDXConfiguredPacket()
        {
            return new AfdxConfiguredPacket();
        }

        public IConfiguredEvent CreateIPConfiguredPacket(BusType busType)
        {
            return new IPConfiguredPacket();
        }

        public JaldaNex.Wlan.IConfiguredGeoCoordinate CreateConfiguredGeoCoordinate(JaldaNex.Wlan.IGeoNetworkingAddress address)
        {
            return null;
        }

        public IConfiguredEvent Create(SymbolSelectionItem symbolicData)
        {
            return null;
        }
    }
}
