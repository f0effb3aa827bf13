// Stand-in for the host database COM interop type Vector.COMdbLib.IFrameOrPDU.

namespace Vector.COMdbLib
{
    public interface IFrameOrPDU
    {
        string Name { get; }

        uint ID { get; }
    }
}
