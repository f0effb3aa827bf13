// Host stand-in: a group of global markers.
using System.Collections.Generic;
using System.Drawing;
using JaldaNex.GlobalMarkers;

namespace HostStart.StateMonitor021
{
    /// <summary>
    /// A named group of markers with its colours.
    /// </summary>
    public class HostMarkerGroup : IMarkerGroup
    {
        private readonly List<IMarker> mMarkers = new List<IMarker>();

        public HostMarkerGroup(string name, string description, Color background, Color foreground)
        {
            Name = name;
            Description = description;
            BackgroundColor = background;
            ForegroundColor = foreground;
        }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public Color BackgroundColor { get; private set; }

        public Color ForegroundColor { get; private set; }

        public IList<IMarker> Markers
        {
            get { return mMarkers; }
        }

        public IMarker CreateMarker(long time, bool relocatable)
        {
            HostMarker marker = new HostMarker(this, time, relocatable);
            mMarkers.Add(marker);
            return marker;
        }
    }
}
