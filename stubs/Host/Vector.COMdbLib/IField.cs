// Stand-in for the database library's bit field of a signal in a frame (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IField
    {
        bool IsMotorola { get; }

        uint Startbit { get; }
    }
}
