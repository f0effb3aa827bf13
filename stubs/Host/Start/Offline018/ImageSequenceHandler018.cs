// Host stand-in for part 018: the host's handler of image sequence sources (a folder of images named by a pattern).
using System;
using System.Collections.Generic;
using JaldaNex.OfflineMode;

namespace HostStart.Offline018
{
    public class ImageSequenceHandler018 : IImageSequenceOfflineSourceHandler
    {
        public IEnumerable<Type> OfflineSourceTypes
        {
            get { return new[] { typeof(IImageSequenceOfflineSource) }; }
        }

        public IOfflineSource CreateOfflineSource(string directoryName, string pattern, string id)
        {
            return new ImageSequenceSource018(directoryName, pattern, id);
        }
    }
}
