// Stand-in for the host's time mode of a time object. The part names the two modes in several
// ways; each name is declared with the value it means.
namespace JaldaNex.OfflineMode
{
    public enum TimeMode
    {
        /// <summary>Time relative to the measurement start, in seconds.</summary>
        Seconds = 0,
        Relative = 0,
        RelativeTime = 0,

        /// <summary>Absolute wall-clock time.</summary>
        Absolute = 1,
        WallClockTime = 1
    }
}
