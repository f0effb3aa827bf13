// Stand-in for the host database COM interop type Vector.COMdbLib.RuntimeValueType.

namespace Vector.COMdbLib
{
    public enum RuntimeValueType
    {
        IntegerValue = 0,
        FloatValue = 1,
        StringValue = 2,
        RawArray = 3,
        rvtInt64 = IntegerValue,
        rvtSingle = FloatValue,
        rvtDouble = 4,
        vInteger = rvtInt64,
        vFloat = rvtDouble,
        vPhysRange = 5,
        rtIntValue = rvtInt64,
        rtFloatValue = rvtSingle,
        rtDoubleValue = rvtDouble,
    }
}
