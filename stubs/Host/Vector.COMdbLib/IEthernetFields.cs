// Stand-in for the database library's fields of a service interface (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IEthernetFields
    {
        IDataTypeDeclaration GetFieldByName(string name);
    }
}
