// Stand-in for the database library's CAN FD capability of a frame (namespace Vector.COMdbLib): frames that may be sent as CAN FD implement it.
namespace Vector.COMdbLib
{
    public interface ICANFDSupport
    {
    }
}
