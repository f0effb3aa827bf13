// Stand-in for the host's offline-mode time range selection.
namespace JaldaNex.OfflineMode
{
    public interface ISingleTimeRangeSelection
    {
        ITimeObject Start { get; set; }

        ITimeObject End { get; set; }
    }
}
