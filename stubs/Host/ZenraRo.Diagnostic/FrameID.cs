// Stand-in for the host diagnostic library's LIN frame ids (namespace ZenraRo.Diagnostic).
namespace ZenraRo.Diagnostic
{
    /// <summary>
    /// The ids of the LIN diagnostic frames.
    /// </summary>
    public enum FrameID
    {
        MsterReq = 0x3C,
        SlaveResp = 0x3D,
    }
}
