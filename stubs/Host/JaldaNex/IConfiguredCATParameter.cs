// Stand-in for the host's configured CAT parameter (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// configured CAT parameter
    /// </summary>
    public interface IConfiguredCATParameter : IConfiguredValueObject, IConfiguredEvent
    {
        Vector.COMdbLib.ISignal DBSignal { get; }
    }
}
