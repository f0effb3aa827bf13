// Stand-in for the host database COM interop interface Vector.COMdbLib.IMappedPDU.
namespace Vector.COMdbLib
{
    public interface IMappedPDU
    {
    }
}
