// Stand-in for the host's ITS station manager window access (namespace JaldaNex.Wlan).
namespace JaldaNex.Wlan
{
    /// <summary>
    /// Opens the host's ITS station manager.
    /// </summary>
    public interface IITSStationManagerAccess
    {
        void OpenWindow(uint deviceId);
    }
}
