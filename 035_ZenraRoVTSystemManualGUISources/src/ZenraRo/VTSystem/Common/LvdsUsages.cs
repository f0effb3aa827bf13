/*
 * Lists the uses of an LVDS connector. Unused is the only member, is 0, and is therefore the
 * default.
 */
namespace ZenraRo.VTSystem.Common
{
    public enum LvdsUsages
    {
        Unused,
    }
}
