// Stand-in for the host's nodes of a database network (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// Nodes of a database network.
    /// </summary>
    public interface INodes
    {
        global::COMdbLib.INode GetNodeByName(string name);
    }
}
