// Stand-in for the database library's collection of nodes (namespace Vector.COMdbLib).
using System.Collections;

namespace Vector.COMdbLib
{
    public interface INodeSet : IEnumerable
    {
        int Count { get; }

        INode this[int index] { get; }

        INode GetNodeByName(string name);
    }
}
