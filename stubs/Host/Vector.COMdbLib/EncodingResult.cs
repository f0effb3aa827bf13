// Stand-in for the database library's encoding results (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public enum EncodingResult
    {
        erOk = 0,
        erNoEncoding = 1
    }
}
