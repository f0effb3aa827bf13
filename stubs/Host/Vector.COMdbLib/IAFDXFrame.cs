// Stand-in for the host database COM interop interface Vector.COMdbLib.IAFDXFrame.
namespace Vector.COMdbLib
{
    public interface IAFDXFrame
    {
    }
}
