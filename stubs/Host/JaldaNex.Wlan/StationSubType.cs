// Stand-in for the host's ITS station sub types (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// The ITS station sub types.
    /// </summary>
    public enum StationSubType
    {
        PRIVATE = 0,
        PUBLIC = 1
    }
}
