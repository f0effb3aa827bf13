// Stand-in for the host's database library (namespace Vector.COMdbLib): a data type declaration a value object can stand on.
namespace Vector.COMdbLib
{
    public interface IDataTypeDeclaration
    {
    }
}
