// Stand-in for the host's shared utilities (namespace JaldaNex.SharedUtilsNET): how a time axis shows times.
namespace JaldaNex.SharedUtilsNET
{
    /// <summary>
    /// How times are shown.
    /// </summary>
    public enum XAxisMode
    {
        XAxisModeTimeAbsolute = 0,
        FractionalAbsTimeSeconds = 1
    }
}
