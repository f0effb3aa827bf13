// Stand-in for the host's frame or PDU of a database (namespace COMdbLib).
namespace COMdbLib
{
    /// <summary>
    /// Frame or PDU of a database.
    /// </summary>
    public interface IFrameOrPDU
    {
        string Name { get; }

        uint ID { get; }
    }
}
