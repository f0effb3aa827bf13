// Stand-in for the host database COM interop interface Vector.COMdbLib.IFrameOrPDUSet.
namespace Vector.COMdbLib
{
    public interface IFrameOrPDUSet
    {
    }
}
