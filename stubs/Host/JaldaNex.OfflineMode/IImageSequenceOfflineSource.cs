// Stand-in for the host's offline source read from a folder of images.
namespace JaldaNex.OfflineMode
{
    public interface IImageSequenceOfflineSource : IOfflineSource
    {
        string DirectoryName { get; }

        string Pattern { get; }
    }
}
