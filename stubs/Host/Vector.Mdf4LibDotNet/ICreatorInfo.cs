// Stand-in for the maker's MDF4 file library (namespace Vector.Mdf4LibDotNet), which wraps native code.
namespace Vector.Mdf4LibDotNet
{
    public interface ICreatorInfo
    {
        string GetToolName();

        string GetToolVersion();

        string GetUserName();
    }
}
