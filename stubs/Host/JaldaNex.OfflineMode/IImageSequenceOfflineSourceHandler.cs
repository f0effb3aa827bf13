// Stand-in for the host's handler that makes image-sequence sources from folders.
namespace JaldaNex.OfflineMode
{
    public interface IImageSequenceOfflineSourceHandler : IOfflineSourceHandler
    {
        IOfflineSource CreateOfflineSource(string directoryName, string pattern, string id);
    }
}
