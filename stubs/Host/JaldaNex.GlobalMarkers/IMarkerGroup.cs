// Stand-in for the host's global markers (namespace JaldaNex.GlobalMarkers): a named group of markers.
using System.Collections.Generic;
using System.Drawing;

namespace JaldaNex.GlobalMarkers
{
    /// <summary>
    /// A named group of markers with its colours.
    /// </summary>
    public interface IMarkerGroup
    {
        string Name { get; }

        string Description { get; }

        Color BackgroundColor { get; }

        Color ForegroundColor { get; }

        IList<IMarker> Markers { get; }

        IMarker CreateMarker(long time, bool relocatable);
    }
}
