// Stand-in for the COM database library's signal value results (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public enum SigvalueResult
    {
        srOK = 0,
        SIGV_OK = srOK,
        srNO_MEANING = 1,
        srMinMaxOverflow = 2,
        SIGV_WARN_VALUE_TRUNCATED = 3,
        SIGV_WARN_PHYSVALUE_OUT_OF_RANGE = 4
    }
}
