// Stand-in for the host's offline target (a window or device that replays a video or image-sequence source).
using System.Collections.Generic;

namespace JaldaNex.OfflineMode
{
    public interface IOfflineTarget
    {
        string Id { get; }

        string ReadableName { get; }

        ICollection<IOfflineSource> OfflineSources { get; }

        bool IsSourceSupported(IOfflineSource source);
    }
}
