// Stand-in for the database library's structured or array data type of a service model (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IComplexDataType : IDataType
    {
        ComplexDataTypeClassType ComplexDataTypeClass { get; }

        IComplexDataTypeMembers Members { get; }
    }
}
