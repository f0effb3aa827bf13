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
        SVdtInvalid,
        SVdtDouble,
        SVdtDoubleArray,
        SVdtGenericArray,
        SVdtLong,
        SVdtLongArray,
        SVdtLongLong,
        SVdtString,
        SVdtStruct,
        SVdtData,
        AnlyzLocalType_Double,
        AnlyzLocalType_DoubleArray,
        AnlyzLocalType_GenericArray,
        AnlyzLocalType_Invalid,
        AnlyzLocalType_Stream,
        Unknown,
        Float,
        Int,
        UInt,
        Double,
        String,
        Curve,
        Map,
        Array,
        ValueBlock,
    }
}
