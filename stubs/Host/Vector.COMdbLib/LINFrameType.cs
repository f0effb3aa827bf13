// Stand-in for the database library's LIN frame kinds (namespace Vector.COMdbLib); the callers spell the
// event-triggered kind two ways, so both are declared.
namespace Vector.COMdbLib
{
    /// <summary>
    /// The kind of a LIN frame.
    /// </summary>
    public enum LINFrameType
    {
        LINFrameType_Unconditional = 0,
        LINFrameType_ETF = 1,
        LINFrameType_Sporadic = 2,
        LINFrameType_Diagnostic = 3,
        linFrameTypeEvent = LINFrameType_ETF,
    }
}
