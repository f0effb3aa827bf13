// Stand-in for the host's offline source read from one file.
namespace JaldaNex.OfflineMode
{
    public interface IFileBasedOfflineSource : IOfflineSource
    {
        string FileName { get; }
    }
}
