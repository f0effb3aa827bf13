// Stand-in for the host's configured event IConfiguredFlexRayFrame (namespace JaldaNex): a FlexRay frame (from the database or raw slot/cycle/channel) the host filters on.
namespace JaldaNex
{
    public interface IConfiguredFlexRayFrame : IConfiguredEvent
    {
        string Name { get; }

        string LongName { get; }

        string DatabaseName { get; }

        bool HasDBConnection { get; }

        int SlotID { get; set; }

        int BaseCycle { get; set; }

        int CycleRepetition { get; set; }

        int NullframeFlag { get; set; }

        int SyncFlag { get; set; }

        int StartupFlag { get; set; }

        int PPFlag { get; set; }

        int DirFlag { get; set; }

        int ChannelMask { get; set; }

        int ChannelNumber { get; set; }

        int ServiceType { get; }

        bool SingleSlot { get; set; }

        System.Collections.Generic.List<int> Slots { get; }
    }
}
