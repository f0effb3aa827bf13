// Stand-in for the host database COM interop type Vector.COMdbLib.AttributeResult.

namespace Vector.COMdbLib
{
    public enum AttributeResult
    {
        AR_OK = 0,
        AR_NOT_FOUND = 1,
        AttributeResult_NoError = AR_OK,
        AttributeResult_NotFound = AR_NOT_FOUND,
        Success = AR_OK,
        NotFound = AR_NOT_FOUND,
        ValueFound = AR_OK,
        ValueNotFound = AR_NOT_FOUND,
        AttributeResult_OK = AR_OK,
        ATTRIBUTE_NO_ERROR = AR_OK,
        AttributeResult_SUCCESS = AR_OK,
    }
}
