// Stand-in for the database library's CAN frames of a CAN network (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface ICANFrames
    {
        global::COMdbLib.IFrameOrPDU GetCANFrameByID(uint id);
    }
}
