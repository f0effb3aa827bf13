// Stand-in for the host's shared value types (namespace JaldaNex.SharedUtilsNET): the text format of the time axis.
namespace JaldaNex.SharedUtilsNET
{
    public enum XAxisMode
    {
        eSeconds,
        eLongTime,
        eAbsoluteTime,
        XAxisModeTimeAbsolute = 10,
        FractionalAbsTimeSeconds = 11
    }
}
