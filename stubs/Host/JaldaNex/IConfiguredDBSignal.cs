// Stand-in for the host's configured database signal (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// configured database signal
    /// </summary>
    public interface IConfiguredDBSignal : IConfiguredValueObject, IConfiguredEvent
    {
        Vector.COMdbLib.ISignal DBSignal { get; }

        /// <summary>
        /// The network the signal's database belongs to.
        /// </summary>
        string NetworkName { get; }
    }
}
