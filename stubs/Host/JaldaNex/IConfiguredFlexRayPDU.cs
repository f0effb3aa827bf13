// Stand-in for the host's configured event IConfiguredFlexRayPDU (namespace JaldaNex): a database PDU the host filters on.
namespace JaldaNex
{
    public interface IConfiguredFlexRayPDU : IConfiguredEvent
    {
        string Name { get; }

        string LongName { get; }

        string DatabaseName { get; }

        bool HasDBConnection { get; }

        int DirFlag { get; set; }

        int UpdateBit { get; set; }

        int ChannelNumber { get; set; }
    }
}
