// Stand-in for the host's offline source read from a video file.
namespace JaldaNex.OfflineMode
{
    public interface IVideoOfflineSource : IFileBasedOfflineSource
    {
    }
}
