// Stand-in for the host's global marker dialogs (namespace JaldaNex.GlobalMarkers.Dialogs): an interval measured between two markers.
namespace JaldaNex.GlobalMarkers.Dialogs
{
    /// <summary>
    /// An interval measurement from a marker to another one.
    /// </summary>
    public class ConfiguredInterval
    {
        public IntervalType Type { get; set; }

        public IMarker Marker { get; set; }
    }
}
