// Stand-in for the maker's A2L (ASAP2) reader library: a predefined DAQ list of the A2L (namespace Vector.McModule).
namespace Vector.McModule
{
    public interface IDaqList
    {
        ushort DaqListId { get; }
        byte FirstPid { get; }
        bool IsEventChannelFixed { get; }
        ushort FixedEventChannel { get; }
        byte NumberOdts { get; }
        byte MaxOdtEntryIndex { get; }
        bool DaqSupported { get; }
        bool StimSupported { get; }
    }
}
