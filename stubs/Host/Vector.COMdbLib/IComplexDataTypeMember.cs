// Stand-in for the database library's member of a complex data type (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IComplexDataTypeMember
    {
        IDataType DataType { get; }

        DataTypeAPIResultValue<int> GetIndex(ref uint evaluatedConstantValue);
    }
}
