/*
 * Provides one shared string key, so callers avoid repeating the literal.
 */
namespace JaldaNex.MapWindow
{
    public static class YCoordinate
    {
        public const string Name = "YCoordinate";
    }
}
