// Stand-in for the host database COM interop interface Vector.COMdbLib.IFrameSet.
namespace Vector.COMdbLib
{
    public interface IFrameSet
    {
    }
}
