// Stand-in for the host database COM interop interface Vector.COMdbLib.IAFDXPDU.
namespace Vector.COMdbLib
{
    public interface IAFDXPDU
    {
    }
}
