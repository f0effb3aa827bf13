// Stand-in for the host database COM interop interface Vector.COMdbLib.IFrame.
namespace Vector.COMdbLib
{
    public interface IFrame
    {
    }
}
