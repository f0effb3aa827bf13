// Stand-in for the host database COM interop type Vector.COMdbLib.INodeSet.
using System.Collections;

namespace Vector.COMdbLib
{
    public interface INodeSet : IEnumerable
    {
        INode GetNodeByName(string name);

        int Count { get; }

        INode this[int index] { get; }
    }
}
