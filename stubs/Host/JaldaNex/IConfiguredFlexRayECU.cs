// Stand-in for the host's configured event IConfiguredFlexRayECU (namespace JaldaNex): the frames a database ECU sends, which the host filters on.
namespace JaldaNex
{
    public interface IConfiguredFlexRayECU : IConfiguredEvent
    {
        string Name { get; }

        string LongName { get; }

        string DatabaseName { get; }

        bool HasDBConnection { get; }

        int DirFlag { get; set; }

        int ChannelMask { get; set; }

        int ChannelNumber { get; set; }

        int ServiceType { get; set; }
    }
}
