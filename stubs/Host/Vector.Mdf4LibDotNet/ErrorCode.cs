// Stand-in for the maker's MDF4 file library (namespace Vector.Mdf4LibDotNet), which wraps native code.
namespace Vector.Mdf4LibDotNet
{
    public enum ErrorCode
    {
        NoError = 0,
        GeneralError = 1,
        NotLicensed = 2
    }
}
