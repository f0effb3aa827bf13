// Stand-in for the host database COM interop interface Vector.COMdbLib.IDBNetworkSet.
namespace Vector.COMdbLib
{
    public interface IDBNetworkSet
    {
    }
}
