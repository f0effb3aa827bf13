// Stand-in for the host's configured SOME/IP service parameter (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// configured parameter of a SOME/IP service
    /// </summary>
    public interface IConfiguredSomeIpServiceParameter : IConfiguredValueObject, IConfiguredEvent
    {
        /// <summary>
        /// The data type of the parameter, null while it is not found.
        /// </summary>
        Vector.COMdbLib.IDataTypeDeclaration DataTypeDeclaration { get; }
    }
}
