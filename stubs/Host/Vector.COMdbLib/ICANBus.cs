// Stand-in for the host's CAN network of a database (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// CAN network of a database
    /// </summary>
    public interface ICANBus : IDBNetwork
    {
        INodes Nodes { get; }
        ICANFrames CANFrames { get; }
    }
}
