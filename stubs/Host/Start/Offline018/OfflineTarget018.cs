// Host stand-in for part 018: an offline target of the host (a video window) that replays one video or image sequence.
using System.Collections.Generic;
using System.Linq;
using JaldaNex.OfflineMode;

namespace HostStart.Offline018
{
    public class OfflineTarget018 : IOfflineTarget
    {
        public OfflineTarget018(string id, string readableName)
        {
            Id = id;
            ReadableName = readableName;
        }

        public string Id { get; }

        public string ReadableName { get; }

        public ICollection<IOfflineSource> OfflineSources { get; } = new List<IOfflineSource>();

        public bool IsSourceSupported(IOfflineSource source)
        {
            return source is IImageSequenceOfflineSource && ((IImageSequenceOfflineSource)source).DirectoryName != null
                   || source is IFileBasedOfflineSource && FileSourceHandler018.Video.Extensions.Contains(System.IO.Path.GetExtension(((IFileBasedOfflineSource)source).FileName).TrimStart('.').ToLowerInvariant());
        }
    }
}
