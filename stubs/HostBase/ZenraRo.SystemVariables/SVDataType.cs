// Stand-in for the host's system-variable data types (namespace ZenraRo.SystemVariables). 036's data type handlers made
// for SVdtDouble, SVdtDoubleArray, SVdtGenericArray, SVdtInvalid and SVdtData report AnlyzLocalType_Double, _DoubleArray,
// _GenericArray, _Invalid and _Stream: aliases (the members after them keep their numbers).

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
        AnlyzLocalType_Double = SVdtDouble,
        AnlyzLocalType_DoubleArray = SVdtDoubleArray,
        AnlyzLocalType_GenericArray = SVdtGenericArray,
        AnlyzLocalType_Invalid = SVdtInvalid,
        AnlyzLocalType_Stream = SVdtData,
        Unknown = 119,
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
