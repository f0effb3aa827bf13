// Stand-in for the host database COM interop type Vector.COMdbLib.FlexRayChannel: the FlexRay channel(s) of a frame: the channel-mask bits.

namespace Vector.COMdbLib
{
    public enum FlexRayChannel
    {
        None = 0,
        A = 1,
        B = 2,
        AB = 3,
    }
}
