// Stand-in for the maker's MDF4 file library (namespace Vector.Mdf4LibDotNet), which wraps native code.
namespace Vector.Mdf4LibDotNet
{
    public interface IFormatInfo
    {
        uint GetVersionNumber();

        string GetVersionString();
    }
}
