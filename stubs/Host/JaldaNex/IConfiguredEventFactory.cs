// Stand-in for the host's factory of configured events (namespace JaldaNex).
namespace JaldaNex
{
    public interface IConfiguredEventFactory
    {
        IAFDXConfiguredPacket CreateAFDXConfiguredPacket();

        IConfiguredEvent CreateIPConfiguredPacket(BusType busType);
    }
}
