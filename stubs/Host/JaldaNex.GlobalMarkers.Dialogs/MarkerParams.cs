// Stand-in for the host's global markers (namespace JaldaNex.GlobalMarkers.Dialogs): what a new marker and its group get.
using System.Drawing;

namespace JaldaNex.GlobalMarkers.Dialogs
{
    /// <summary>
    /// The settings of a marker to create.
    /// </summary>
    public class MarkerParams
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public Color BackgroundColor { get; set; }

        public Color ForegroundColor { get; set; }

        public long Time { get; set; }
    }
}
