// Stand-in for the host's graphic settings shared with the native graphic (namespace JaldaNex): how the time axis follows the measurement.
namespace JaldaNex
{
    public enum EnumXScrollMode
    {
        eScroll_Auto,
        eScroll_Shift
    }
}
