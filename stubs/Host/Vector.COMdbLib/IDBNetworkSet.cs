// Stand-in for the host database COM interop type Vector.COMdbLib.IDBNetworkSet.
using System.Collections;
namespace Vector.COMdbLib
{
    public interface IDBNetworkSet : IEnumerable, System.Collections.Generic.IEnumerable<IDBNetwork>
    {
        int Count { get; }
    }
}
