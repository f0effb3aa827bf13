// Stand-in for the host's system-variable data types (namespace ZenraRo.SystemVariables).

namespace ZenraRo.SystemVariables
{
    public enum SVDataType
    {
        SVDataTypeInteger,
        SVDataTypeDouble,
        SVDataTypeString,
        SVDataTypeData,
        SVDataTypeIntegerArray,
        SVDataTypeDoubleArray,
        SVDataTypeDataArray,
        INTEGER = SVDataTypeInteger,
        DOUBLE = SVDataTypeDouble,
        LONGLONG = 102,
        SVType_None = 103,
    }
}
