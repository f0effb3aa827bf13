// Stand-in for the database library's parameters of a service event (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IServiceParameters
    {
        IDataTypeDeclaration GetServiceParameterByName(string name);
    }
}
