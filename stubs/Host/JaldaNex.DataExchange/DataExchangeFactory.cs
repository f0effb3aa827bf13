// Stand-in for the host's data exchange factory (namespace JaldaNex.DataExchange).
namespace JaldaNex.DataExchange
{
    /// <summary>
    /// Creates exchange lists.
    /// </summary>
    public static class DataExchangeFactory
    {
        public static IExchangeDataList CreateExchangeDataList()
        {
            return new ExchangeDataList();
        }
    }
}
