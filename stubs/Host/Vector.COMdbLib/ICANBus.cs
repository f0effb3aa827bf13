// Stand-in for the host database COM interop type Vector.COMdbLib.ICANBus: a CAN-type network (also J1708 databases).
namespace Vector.COMdbLib
{
    public interface ICANBus : IDBNetwork
    {
    }
}
