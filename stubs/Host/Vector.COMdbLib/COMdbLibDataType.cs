// Stand-in for the database library's data type of an attribute (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public enum COMdbLibDataType
    {
        COMdbLibDataType_Integer = 0,
        COMdbLibDataType_Float = 1,
        COMdbLibDataType_String = 2,
        COMdbLibDataType_Enum = 3
    }
}
