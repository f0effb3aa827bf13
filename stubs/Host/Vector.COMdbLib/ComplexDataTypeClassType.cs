// Stand-in for the database library's class of a complex data type (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public enum ComplexDataTypeClassType
    {
        STRUCT = 0,
        ARRAY = 1,
        UNION = 2
    }
}
