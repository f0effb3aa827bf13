// Stand-in for the host's shared utilities (namespace JaldaNex.SharedUtilsNET): the absolute start time of a measurement.
namespace JaldaNex.SharedUtilsNET
{
    /// <summary>
    /// The absolute (wall clock) time of the measurement start.
    /// </summary>
    public struct VAbsoluteTime
    {
    }
}
