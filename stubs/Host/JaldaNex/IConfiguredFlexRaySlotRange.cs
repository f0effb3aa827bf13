// Stand-in for the host's configured event IConfiguredFlexRaySlotRange (namespace JaldaNex): a range of FlexRay slots the host filters on.
namespace JaldaNex
{
    public interface IConfiguredFlexRaySlotRange : IConfiguredEvent
    {
        int SlotID1 { get; set; }

        int SlotID2 { get; set; }

        int BaseCycle { get; set; }

        int CycleRepetition { get; set; }

        int NullframeFlag { get; set; }

        int SyncFlag { get; set; }

        int StartupFlag { get; set; }

        int PPFlag { get; set; }

        int DirFlag { get; set; }

        int ChannelMask { get; set; }

        int ChannelNumber { get; set; }
    }
}
