// Stand-in for the host database COM interop type Vector.COMdbLib.IMappedPDU.

namespace Vector.COMdbLib
{
    public interface IMappedPDU
    {
        IFrameOrPDU PDU { get; }

        uint Startbit { get; }

        IFrameOrPDU Frame { get; }
    }
}
