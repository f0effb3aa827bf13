// Stand-in for the database library's LIN checksum models (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// The checksum model of a LIN frame.
    /// </summary>
    public enum LinChecksumModel
    {
        LinChecksum_Classic = 0,
        LinChecksum_Enhanced = 1,
        LinChecksum_Invalid = 2,
    }
}
