// Stand-in for the host's configured diagnostic parameter (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// configured diagnostic parameter
    /// </summary>
    public interface IConfiguredDiagParameter : IConfiguredValueObject, IConfiguredEvent
    {
    }
}
