// Stand-in for the host's data type declaration of a service model (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// data type declaration of a service model
    /// </summary>
    public interface IDataTypeDeclaration
    {
        IDataType DataType { get; }

        ISignalEncodingAccess SignalEncodingAccess { get; }
    }
}
