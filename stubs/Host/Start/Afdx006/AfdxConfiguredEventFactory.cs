// Host stand-in for part 006: creates the configured AFDX and IP packets that filter conditions describe.
using JaldaNex;

namespace HostStart.Afdx006
{
    public class AfdxConfiguredEventFactory : ConfiguredEventFactoryBase
    {
        public override IAFDXConfiguredPacket CreateAFDXConfiguredPacket()
        {
            return new AfdxConfiguredPacket();
        }

        public override IConfiguredEvent CreateIPConfiguredPacket(BusType busType)
        {
            return new IPConfiguredPacket();
        }
    }
}
