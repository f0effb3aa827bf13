// Stand-in for the database library's LIN base protocol versions (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// The base protocol version of a LIN network.
    /// </summary>
    public enum LINBaseProtocolVersion
    {
        LINBaseProtocolVersion_1_3 = 0,
        LINBaseProtocolVersion_2_0 = 1,
        LINBaseProtocolVersion_2_1 = 2,
    }
}
