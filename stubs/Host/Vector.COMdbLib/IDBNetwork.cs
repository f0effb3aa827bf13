// Stand-in for the host database COM interop interface Vector.COMdbLib.IDBNetwork.
namespace Vector.COMdbLib
{
    public interface IDBNetwork
    {
    }
}
