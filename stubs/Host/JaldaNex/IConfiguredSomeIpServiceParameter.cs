// Stand-in for the host's configured SOME/IP service parameter (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// configured SOME/IP service parameter
    /// </summary>
    public interface IConfiguredSomeIpServiceParameter : IConfiguredValueObject, IConfiguredEvent
    {
        Vector.COMdbLib.IDataTypeDeclaration DataTypeDeclaration { get; }
    }
}
