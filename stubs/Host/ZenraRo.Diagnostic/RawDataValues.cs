// Stand-in for the host diagnostic library's fixed LIN data byte values (namespace ZenraRo.Diagnostic).
namespace ZenraRo.Diagnostic
{
    /// <summary>
    /// Fixed values of LIN diagnostic data bytes.
    /// </summary>
    public enum RawDataValues
    {
        /// <summary>
        /// The RSID byte of a negative response.
        /// </summary>
        NegativeFrameNAD = 0x7F,
    }
}
