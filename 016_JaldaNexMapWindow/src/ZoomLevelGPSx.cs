/*
 * Provides one shared string key, so callers avoid repeating the literal.
 */
namespace JaldaNex.MapWindow
{
    public static class ZoomLevelGPSx
    {
        public const string Name = "ZoomLevelGPSx";
    }
}
