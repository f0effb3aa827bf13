// Stand-in for the host's graphic settings shared with the native graphic (namespace JaldaNex): the display mode of the X axis: over time or X/Y.
namespace JaldaNex
{
    public enum EnumXAxisMode
    {
        eTimeDisplay,
        eXYDisplay
    }
}
