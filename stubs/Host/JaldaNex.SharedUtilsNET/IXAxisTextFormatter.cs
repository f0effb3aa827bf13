// Stand-in for the host's shared value types (namespace JaldaNex.SharedUtilsNET): writes and parses the texts of the time
// axis (times and differences in nanoseconds) in one display mode.
namespace JaldaNex.SharedUtilsNET
{
    public interface IXAxisTextFormatter
    {
        VString GetDialogTimeString(long time, ref VAbsoluteTime referenceDate);

        VString GetDialogDifferenceTimeString(long difference);

        /// <summary>
        /// Parses a time; the date (year, month, day) is used by the absolute mode.
        /// </summary>
        bool ParseDialogTimeString(ref long time, ref VString text, int year, int month, int day, ref VAbsoluteTime referenceDate);

        bool ParseDialogDifferenceTimeString(ref long difference, ref VString text);
    }
}
