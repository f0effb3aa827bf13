// Stand-in for the host's global markers (namespace JaldaNex.GlobalMarkers): a marker at a time.
namespace JaldaNex.GlobalMarkers
{
    /// <summary>
    /// A marker at a point of time, shared by the host's windows.
    /// </summary>
    public interface IMarker
    {
        long Time { get; set; }

        IMarkerGroup Group { get; }

        bool Relocatable { get; }

        string DisplayName { get; }

        string ShortenedDisplayName { get; }
    }
}
