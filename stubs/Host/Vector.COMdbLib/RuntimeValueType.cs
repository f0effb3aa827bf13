// Stand-in for the host database COM interop type Vector.COMdbLib.RuntimeValueType.

namespace Vector.COMdbLib
{
    public enum RuntimeValueType
    {
        IntegerValue = 0,
        FloatValue = 1,
        StringValue = 2,
        RawArray = 3,
    }
}
