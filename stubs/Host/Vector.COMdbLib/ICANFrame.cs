// Stand-in for the database library's CAN frame (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface ICANFrame : IFrameOrPDU
    {
        int DLC { get; }

        IAttributes Attributes { get; }
    }
}
