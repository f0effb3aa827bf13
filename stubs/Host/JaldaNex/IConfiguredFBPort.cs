// Stand-in for the host's configured Function Bus port (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// configured Function Bus port
    /// </summary>
    public interface IConfiguredFBPort : IConfiguredValueObject, IConfiguredEvent
    {
        ZenraRo.FunctionBus.IPort Port { get; }
    }
}
