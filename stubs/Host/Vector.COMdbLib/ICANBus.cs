// Stand-in for the database library's CAN bus (namespace Vector.COMdbLib): a CAN-type network (also J1708 databases).
namespace Vector.COMdbLib
{
    public interface ICANBus : IDBNetwork
    {
        string Name { get; }

        INodes Nodes { get; }

        ICANFrames CANFrames { get; }
    }
}
