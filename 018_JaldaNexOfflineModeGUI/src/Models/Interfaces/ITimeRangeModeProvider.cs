/*
 * Exposes a time range mode that implementers let callers read and write.
 */
namespace JaldaNex.OfflineMode.GUI.Models.Interfaces
{
    public interface ITimeRangeModeProvider
    {
        TimeRangeMode TimeRangeMode { get; set; }
    }
}
