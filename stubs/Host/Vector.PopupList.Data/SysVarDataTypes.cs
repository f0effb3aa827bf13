// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): the system variable data types a symbol list offers.
namespace Vector.PopupList.Data
{
    [System.Flags]
    public enum SysVarDataTypes
    {
        None = 0,
        Integer = 1,
        Float = 2,
        String = 4,
        Data = 8,
        Enum = 16,
        LongData = 32,
        DataTypes = 64,
        All = 127,
        UInt = 128,
        Table = 256,
        ULongData = 512,
        eNONE = None,
        eSV_INT = Integer,
        eSV_UINT = UInt,
        eSV_DOUBLE = Float,
        eSV_STRING = String,
        eSV_TABLE = Table,
        eSV_INT64 = LongData,
        eSV_UINT64 = ULongData,
        Int64 = LongData,
        IntArray = Table,
        FloatArray = Table,
        Bytes = Table,
        VtSysInt = Integer,
        VtSysInt64 = LongData,
        VtSysDouble = Float,
        VtSysString = String,
        VtSysVarUnknown = None,
    }
}
