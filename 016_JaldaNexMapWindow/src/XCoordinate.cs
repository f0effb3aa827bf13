/*
 * Provides one shared string key, so callers avoid repeating the literal.
 */
namespace JaldaNex.MapWindow
{
    public static class XCoordinate
    {
        public const string Name = "XCoordinate";
    }
}
