// Stand-in for the database library's alias of a data type (a new name for another type) (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IAliasDataType : IDataType
    {
        IDataType TargetDataType { get; }
    }
}
