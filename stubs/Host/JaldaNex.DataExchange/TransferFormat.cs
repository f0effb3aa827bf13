// Stand-in for the host's data exchange transfer formats (namespace JaldaNex.DataExchange).
namespace JaldaNex.DataExchange
{
    /// <summary>
    /// The formats of dragged data.
    /// </summary>
    public static class TransferFormat
    {
        public const int EMPTY = 0;
        public const int LIST = 2;
        public const int UNKNOWN = -1;
        public const int USERDEFINED_SIGNAL = 10;
    }
}
