// Host stand-in: a global marker.
using JaldaNex.GlobalMarkers;

namespace HostStart.StateMonitor021
{
    /// <summary>
    /// A marker at a time, in a group.
    /// </summary>
    public class HostMarker : IMarker
    {
        public HostMarker(IMarkerGroup group, long time, bool relocatable)
        {
            Group = group;
            Time = time;
            Relocatable = relocatable;
        }

        public long Time { get; set; }

        public IMarkerGroup Group { get; private set; }

        public bool Relocatable { get; private set; }

        public string DisplayName
        {
            get { return Group.Name; }
        }

        public string ShortenedDisplayName
        {
            get { return Group.Name; }
        }
    }
}
