// Stand-in for the host's configured diagnostic DTC parameter (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// configured diagnostic DTC parameter
    /// </summary>
    public interface IConfiguredDiagDTCParameter : IConfiguredValueObject, IConfiguredEvent
    {
    }
}
