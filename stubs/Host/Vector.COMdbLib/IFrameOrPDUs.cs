// Stand-in for the host's frames or PDUs of a database network or node (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// Frames or PDUs of a database network or node.
    /// </summary>
    public interface IFrameOrPDUs
    {
        int Count { get; }

        global::COMdbLib.IFrameOrPDU GetFrameOrPDUByID(uint id);
    }
}
