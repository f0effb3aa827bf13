// Stand-in for the host's graphic settings shared with the native graphic (namespace JaldaNex): how marked and unmarked signals are drawn.
namespace JaldaNex
{
    public enum EnumSignalDisplayMode
    {
        eShowAllSignalsWithColor,
        eGrayUnmarkedSignals,
        eShowOnlyMarkedSignals
    }
}
