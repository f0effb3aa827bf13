// Stand-in for the host's data exchange signal description (namespace JaldaNex.DataExchange).
namespace JaldaNex.DataExchange
{
    /// <summary>
    /// The description of a signal handed over in a data exchange.
    /// </summary>
    public interface ISignalInfo
    {
    }
}
