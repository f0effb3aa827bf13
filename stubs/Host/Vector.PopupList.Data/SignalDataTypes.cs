// Stand-in for the maker's popup list library (namespace Vector.PopupList.Data): the signal data types a symbol list offers.
namespace Vector.PopupList.Data
{
    [System.Flags]
    public enum SignalDataTypes
    {
        None = 0,
        Int = 1,
        Float = 2,
        String = 4,
        Byte = 8,
        Double = 16,
        Int_Float_Logical_String_Table = Int | Float | String | Double,
        UInt = 32,
        Int64 = 64,
        UInt64 = 128,
        eNONE = None,
        eSTUPID_INT = Int,
        eSTUPID_UINT = UInt,
        eSTUPID_DOUBLE = Double,
        eSTUPID_INT64 = Int64,
        eSTUPID_UINT64 = UInt64,
        Integer = Int,
        Float64 = Double,
        Float32 = Double,
        Raw = Byte,
        VtPhysInt = Int,
        VtPhysFloat = Float,
        VtPhysUnknown = None,
    }
}
