// Host stand-in for part 018: a video file the host replays.
using JaldaNex.OfflineMode;

namespace HostStart.Offline018
{
    public class VideoSource018 : OfflineSource018, IVideoOfflineSource
    {
        public VideoSource018(string fileName, string id)
            : base(fileName, id)
        {
        }

        protected override OfflineSource018 CreateClone()
        {
            return new VideoSource018(FileName, Id);
        }
    }
}
