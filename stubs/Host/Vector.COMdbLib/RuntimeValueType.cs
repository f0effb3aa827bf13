// Stand-in for the host database COM interop type Vector.COMdbLib.RuntimeValueType.

namespace Vector.COMdbLib
{
    public enum RuntimeValueType
    {
        IntegerValue = 0,
        FloatValue = 1,
        StringValue = 2,
        RawArray = 3,
        R_VAL_FLOAT = FloatValue,
        R_VAL_DOUBLE = rvtDouble,
        R_VAL_STRING = StringValue,
        R_VAL_INTEGER = IntegerValue,
        R_VAL_BYTEARRAY = RawArray,
        rvtUInt64 = 105,
        rvtText = 106,
        rvtState = 107,
        rvtRaw = 108,
        rvtPhys = 109,
        rvtInt64 = IntegerValue,
        rvtDouble = 4,
        rvtBit = 112,
        rvtArray = 113,
        rvtSingle = FloatValue,
        vInteger = rvtInt64,
        vFloat = rvtDouble,
        vPhysRange = 5,
        rtIntValue = rvtInt64,
        rtFloatValue = rvtSingle,
        rtDoubleValue = rvtDouble,
    }
}
