// Stand-in for the database library's data type declaration of a service parameter (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IDataTypeDeclaration
    {
        string Name { get; }

        IDataType DataType { get; }

        ISignalEncodingAccess SignalEncodingAccess { get; }
    }
}
