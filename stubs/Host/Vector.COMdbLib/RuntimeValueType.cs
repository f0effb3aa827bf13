// Stand-in for the host database COM interop type Vector.COMdbLib.RuntimeValueType.

namespace Vector.COMdbLib
{
    public enum RuntimeValueType
    {
        IntegerValue = 0,
        FloatValue = 1,
        StringValue = 2,
        RawArray = 3,
        R_VAL_FLOAT = 100,
        R_VAL_DOUBLE = 101,
        R_VAL_STRING = 102,
        R_VAL_INTEGER = 103,
        R_VAL_BYTEARRAY = 104,
        rvtUInt64 = 105,
        rvtText = 106,
        rvtState = 107,
        rvtRaw = 108,
        rvtPhys = 109,
        rvtInt64 = 110,
        rvtDouble = 111,
        rvtBit = 112,
        rvtArray = 113,
    }
}
