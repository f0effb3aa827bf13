// Stand-in for the database library's CAN bus (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface ICANBus
    {
        string Name { get; }
    }
}
