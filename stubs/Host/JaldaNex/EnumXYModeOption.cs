// Stand-in for the host's graphic settings shared with the native graphic (namespace JaldaNex): which values the X/Y mode keeps.
namespace JaldaNex
{
    public enum EnumXYModeOption
    {
        eShowAllSignalValues,
        eDeleteEveryXSeconds,
        eShowLastXSeconds
    }
}
