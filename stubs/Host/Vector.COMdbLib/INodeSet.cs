// Stand-in for the host database COM interop type Vector.COMdbLib.INodeSet.
namespace Vector.COMdbLib
{
    public interface INodeSet
    {
        INode GetNodeByName(string name);
    }
}
