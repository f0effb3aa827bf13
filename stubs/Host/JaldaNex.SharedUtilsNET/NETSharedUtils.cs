// Stand-in for the host's shared utilities (namespace JaldaNex.SharedUtilsNET): the formatter of marker times.
namespace JaldaNex.SharedUtilsNET
{
    public static class NETSharedUtils
    {
        public static TimeTextFormatter GetGlobalMarkerTextFormatter()
        {
            return new TimeTextFormatter();
        }
    }
}
