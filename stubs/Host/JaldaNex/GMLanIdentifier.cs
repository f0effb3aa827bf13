// Stand-in for the host's GMLan identifier helper (namespace JaldaNex): a 29-bit ID holds priority (bits 26-28),
// parameter ID (bits 13-25) and source (bits 0-7).
namespace JaldaNex
{
    public static class GMLanIdentifier
    {
        public static bool IsValidPriority(uint priority)
        {
            return priority <= 7;
        }

        public static bool IsValidSource(uint source)
        {
            return source <= 0xFF;
        }

        public static uint GetPIDFromId(uint id)
        {
            return (id >> 13) & 0x1FFF;
        }
    }
}
