// Stand-in for the host's merge mode of offline sources. The part names the two modes in several
// ways; each name is declared with the value it means.
namespace JaldaNex.OfflineMode
{
    public enum OfflineSourceMergeMode
    {
        /// <summary>Sources merged by their measurement (relative) time.</summary>
        RelativeTime = 0,
        MeasurementDataTime = 0,
        Unsorted = 0,
        FirstInFirstOut = 0,
        TimeStampSynchronized = 0,

        /// <summary>Sources merged by their wall-clock time stamps.</summary>
        WallClockTime = 1,
        Sorted = 1,
        MergeByTimeStamp = 1,
        Interleaved = 1
    }
}
