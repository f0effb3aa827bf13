// Host stand-in for part 018: an image sequence (a folder of images named by a pattern) the host replays.
using JaldaNex.OfflineMode;

namespace HostStart.Offline018
{
    public class ImageSequenceSource018 : OfflineSource018, IImageSequenceOfflineSource
    {
        public ImageSequenceSource018(string directoryName, string pattern, string id)
            : base(directoryName, pattern, id)
        {
        }

        protected override OfflineSource018 CreateClone()
        {
            return new ImageSequenceSource018(DirectoryName, Pattern, Id);
        }
    }
}
