// Stand-in for the host's global map window settings (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// The map settings shared by all map windows.
    /// </summary>
    public interface IGlobalMapWindowSettings
    {
        MapProvider MapProvider { get; }

        string OSMDirectory { get; }

        bool OSMIsOffline { get; }

        string ImageMapFile { get; }

        string MapPointFile { get; }

        void OpenGlobalMapSettings();
    }
}
