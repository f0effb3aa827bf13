// Stand-in for the host's configured predefined signal (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// configured predefined signal
    /// </summary>
    public interface IConfiguredPredefinedSignal : IConfiguredValueObject, IConfiguredEvent
    {
    }
}
