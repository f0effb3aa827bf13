// Stand-in for the host database COM interop interface Vector.COMdbLib.IFrameOrPDU.
namespace Vector.COMdbLib
{
    public interface IFrameOrPDU
    {
    }
}
