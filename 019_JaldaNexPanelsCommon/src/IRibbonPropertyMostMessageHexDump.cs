/*
 * Exposes a settable hex dump string with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyMostMessageHexDump
    {
        string HexDump { get; set; }
        string HexDumpHint { get; }
    }
}
