// Stand-in for the host's list of files a configuration uses (namespace JaldaNex).
namespace JaldaNex
{
    public interface IUsedFiles
    {
        void Register(string absoluteFileName);

        void Unregister(string absoluteFileName);
    }
}
