// Stand-in for the host's channel limits (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// The highest channel number per bus type.
    /// </summary>
    public static class BusChannelsMax
    {
        public const uint MaxLinNo = 32;
    }
}
