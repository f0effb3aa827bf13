// Stand-in for the host's node of a database (namespace COMdbLib).
namespace COMdbLib
{
    /// <summary>
    /// node of a database
    /// </summary>
    public interface INode
    {
        string Name { get; }

        Vector.COMdbLib.IFrameOrPDUs TxFrameOrPDUs { get; }
    }
}
