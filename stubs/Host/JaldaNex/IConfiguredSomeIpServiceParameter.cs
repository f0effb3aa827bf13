// Stand-in for the host's configured SOME/IP service parameter (namespace JaldaNex).
namespace JaldaNex
{
    public interface IConfiguredSomeIpServiceParameter : IConfiguredValueObject
    {
        /// <summary>
        /// The data type of the parameter; null where it is not resolved.
        /// </summary>
        Vector.COMdbLib.IDataTypeDeclaration DataTypeDeclaration { get; }
    }
}
